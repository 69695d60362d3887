/*
 * Connects the multiview SpO2 screen to shared transfer singletons. Command methods pass start,
 * stop, calibration, sample-rate, configuration and status requests to the multiview or PSM
 * handler and write failures to the console. PacketizeMAX86178Data turns one MAX86178 packet into
 * three per-slot records in four steps: it flags the present samples, GetADPDCLData copies the
 * values into the shared max86178_settings buffers, GetSlotData reads them back, and then the
 * buffers are zeroed. Most Get...Data readers take at most one item per call from a concurrent
 * queue on the transfer object, while GetTempData takes one from each temperature queue.
 * Timestamp-validation state sits in public fields that OnStopMultimode resets.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.Util;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace DataHandler.MultiViewSpO2
{
    /// <summary>
    /// Each instance keeps only the presence flags and the timestamp-validation fields. The sample
    /// buffers and stream queues belong to the transfer singleton, so every parser instance reads
    /// and clears the same ones.
    /// </summary>
    internal class MultiviewSpO2DataParser
    {
        /// <summary>
        /// These are references to process-wide singletons. The constructor changes their mode, and
        /// every data method reads or writes their shared buffers and queues.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        DriverClass m_driver = DriverClass.Instance;
        bool coolidgeReadStatus = false;
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();
        private int TotalNumberOfBytesIn_ADPDCLQueue = 0;
        private bool isCH1Available;
        private bool isAllDataAvailable;
        private List<object> lst_psmInfo { get; set; }
        private List<object> lst_dataRateInfo { get; set; }
        /// <summary>
        /// Starts with 48 entries, but PacketizeMAX86178Data replaces it with one flag per packet
        /// sample on every call.
        /// </summary>
        private bool[] Multi_plotData = new bool[48];
        /// <summary>
        /// A new instance is created on every PacketizeMAX86178Data call.
        /// </summary>
        private MAX86178DataPacket CL_datasamples;
        /// <summary>
        /// These four fields form a two-step latch driven by GetSlotData for slot 0xB002. isTS1_set
        /// marks TS1 as captured and isTS_validation_completed marks TS2 as captured; after that
        /// the fields stay fixed until OnStopMultimode resets all four.
        /// </summary>
        public bool isTS_validation_completed = false;
        public bool isTS1_set = false;
        public double TS1 = 0;
        public double TS2 = 0;

        /// <summary>
        /// Constructing a parser switches the shared serializer to the ADPD/BIOZ application type
        /// and the shared driver to the multiview SpO2 view, which affects every other user of
        /// those singletons.
        /// </summary>
        public MultiviewSpO2DataParser()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_BIOZ_APP_SELECT;
            m_driver.m_currentview = DriverClass.CurrentView.MultiviewSpO2;
        }


        /// <summary>
        /// Sets the driver's pattern flag and zeroes every element of the previous-timestamp array
        /// before asking the multiview handler to subscribe and start the given apps. Returns the
        /// handler's result, or false if any step throws.
        /// </summary>
        public bool OnStartMultimode(Dictionary<AppName, StreamInfo[]> dict_ActiveApps)
        {
            bool apiResult = false;
            try
            {
                m_driver.IsGetPattern = true;
                Array.Clear(uarttransferclass.coolidgePrevious_ts, 0, uarttransferclass.coolidgePrevious_ts.Length);
                {
                    apiResult = uarttransferclass.multiviewHandler_Inst.Subscribe_Start_Apps(dict_ActiveApps);
                    if (apiResult == false)
                        Console.WriteLine("Start_RawData API Result Failed");
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return apiResult;
        }

        public bool OnStopMultimode(Dictionary<AppName, StreamInfo[]> dict_ActiveApps)
        {
            bool apiResult = false;
            try
            {
                {
                    // Returns the handler's unsubscribe-and-stop result, or false when the call
                    // throws.
                    apiResult = uarttransferclass.multiviewHandler_Inst.Unsubscribe_Stop_Apps(dict_ActiveApps);

                    if (apiResult == false)
                        Console.WriteLine("Stop_RawData API Result Failed");
                }

                // This reset runs whether the unsubscribe call returned true or false, so the next
                // session captures TS1 and TS2 afresh. If the call throws, the reset is skipped
                // and the old values remain.
                isTS_validation_completed = false;
                isTS1_set = false;
                TS1 = 0;
                TS2 = 0;
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStopMultimode API = " + ex);
            }
            return apiResult;
        }

        /// <summary>
        /// Returns what the calibration call reports; a failure is also written to the console.
        /// </summary>
        public bool DoClockCalibration_Multimode(ushort clk_input)
        {
            bool apiResult = false;
            try
            {
                {
                    // clk_input is passed to the handler unchanged, with no range check here.
                    apiResult = uarttransferclass.multiviewHandler_Inst.Do_Clock_Calibration(clk_input);
                    if (apiResult == false)
                        Console.WriteLine("DoClockCalibration_Multimode API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex);
            }
            return apiResult;
        }


        public bool SetSysSampleMultimode(int SysFreq)
        {
            try
            {
                {
                    // SysFreq goes to the PSM handler's host-frequency setter unchanged; a false
                    // result only produces a console line.
                    if (uarttransferclass.psmHandler_Inst.SetHostFreq_PSM(SysFreq) == false)
                        Console.WriteLine("Unsubscribe_Stop_All_PSM API Result Failed");
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return false;
        }

        public bool OnLogMultiviewmode()
        {
            bool apiResult = false;

            try
            {
                {
                    // Unlike the other command methods, a false result from LogSettings is
                    // returned without a console line; only exceptions are logged.
                    apiResult = uarttransferclass.multiviewHandler_Inst.LogSettings();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);

            }
            return apiResult;
        }

        public bool Get_DCB_Status()
        {
            try
            {
                {
                    // The handler's status result is only used to decide whether to print a
                    // console line.
                    if (uarttransferclass.multiviewHandler_Inst.Get_DCB_Status() == false)
                        Console.WriteLine("Get_DCB_Status API Result Failed");
                }
               

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_DCB_Status API = " + ex);
            }
            return false;
        }

        public bool WriteSampleRate(SampleRate_Params samplerate_info)
        {
            bool apiResult = false;
            try
            {
                // samplerate_info is passed through unchanged. The method returns the handler's
                // result, or false when it throws.
                apiResult = uarttransferclass.multiviewHandler_Inst.WriteSampleRate(samplerate_info);
                if (apiResult == false)
                    Console.WriteLine("WriteSampleRate API Result Failed");
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return apiResult;
        }

        /// <summary>
        /// Returns what the default configuration call reports; a failure is also logged.
        /// </summary>
        public bool Set_Default_DCFG()
        {
            bool apiResult = false;
            try
            {
                apiResult = uarttransferclass.multiviewHandler_Inst.SetDefaultDCFG();
                if (apiResult == false)
                    Console.WriteLine("Set_Default_DCFG API Result Failed");
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in Set_Default_DCFG API = " + ex);
            }
            return apiResult;
        }

        /// <summary>
        /// Returns null when no sample in the packet is present, which includes an empty
        /// MAX86178_DATA. Otherwise it returns three entries for slots 0xB000 to 0xB002, and any of
        /// them may be null if GetSlotData failed. For the packet {5, -1, -1, -1, -1, -1} only flag
        /// 0 is true, so slot A gets CH1 = 5 with isDataAvailable true, while slots B and C report
        /// no data.
        /// </summary>
        public List<object> PacketizeMAX86178Data(DataPacketClass datapacket_CL)
        {
            List<object> lst_MultiData = new List<object>();

            try
            {

                // A new instance is created for each packet.
                CL_datasamples = new MAX86178DataPacket();
               
                    // Presence flags are sized to the incoming packet. A sample counts as present
                    // when it is zero or above, and negative values mark it absent. GetSlotData
                    // reads flags up to index 5 (slot C's channel 2), so a shorter packet throws
                    // there and GetSlotData returns null for that slot.
                    Multi_plotData = new bool[datapacket_CL.MAX86178_DATA.Length];
                    for (int i = 0; i < datapacket_CL.MAX86178_DATA.Length; i++)
                    {
                        if (datapacket_CL.MAX86178_DATA[i] >= 0)
                            Multi_plotData[i] = true;
                        else
                            Multi_plotData[i] = false;
                    }

                    // Contains on an all-false or empty flag array returns false, so the method
                    // exits before touching the shared buffers and returns null rather than an
                    // empty list.
                    if (!Multi_plotData.Contains(true))
                        return null;

                    // This call must come before the slot loop, because GetSlotData reads only the
                    // shared buffers that it fills, not the packet.
                    GetADPDCLData(datapacket_CL);

                // The ushort loop runs three times. Each result is added even when it is null, so
                // list positions 0, 1 and 2 always match slots A, B and C.
                for (ushort slot = 0xB000; slot <= 0xB002; slot++)
                    {
                        MAX86178DataModel slotpacket = GetSlotData(
                            uarttransferclass.max86178_settings.data_CH1,
                            uarttransferclass.max86178_settings.data_CH2,
                            uarttransferclass.max86178_settings.timeStamp,
                            Multi_plotData, slot);
                        lst_MultiData.Add(slotpacket);
                    }

                // Zeroing after the slots are read means a value the next packet does not write,
                // such as CH2 of a slot with CH2 disabled, reads as 0 instead of the previous
                // packet's value. If an exception escapes before this point, the buffers keep
                // their current values.
                ClearDataPackets();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PacketizeMultimodeData API = " + ex);
            }
            return lst_MultiData;
        }

        /// <summary>
        /// Ignores its argument and returns a new empty list.
        /// </summary>
        public List<object> PacketizeADPDData(DataPacketClass datapacket_CL)
        {
            return new List<object>();
        }

        /// <summary>
        /// Searches each PSMInfo in lst_psmInfo in order and returns the first slot whose Slot_UID
        /// matches, or null when none does. The foreach casts each item to PSMInfo, so any other
        /// item type throws InvalidCastException.
        /// </summary>
        private SlotInfo GetSlotInfo(ushort Slot_uid)
        {
            foreach (PSMInfo psm in lst_psmInfo)
            {
                foreach (SlotInfo slot in psm.lst_slotinfo)
                {
                    if (slot.Slot_UID == Slot_uid)
                        return slot;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears each buffer over its full length in turn. If one of them is null, the exception
        /// stops the remaining clears and is only logged.
        /// </summary>
        private void ClearDataPackets()
        {
            try
            {
                Array.Clear(uarttransferclass.max86178_settings.data_CH1, 0, uarttransferclass.max86178_settings.data_CH1.Length);
                Array.Clear(uarttransferclass.max86178_settings.data_CH2, 0, uarttransferclass.max86178_settings.data_CH2.Length);
                Array.Clear(uarttransferclass.max86178_settings.timeStamp, 0, uarttransferclass.max86178_settings.timeStamp.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ClearDataPackets API = " + ex);
            }
        }

        /// <summary>
        /// Builds one record from the shared buffers. The slot index is the low four bits of the
        /// UID: 0xB000 gives 0, 0xB001 gives 1, 0xB002 gives 2. Presence flags follow the packet,
        /// two a slot: for 0xB001, CH1 checks flag 2 and CH2 checks flag 3, while both channel
        /// values come from buffer index 1. Returns null on any exception.
        /// </summary>
        private MAX86178DataModel GetSlotData(double[] CL_data_CH1,
            double[] CL_data_CH2,
            double[] CL_timeStamp,
            bool[] Multi_plotData,
            ushort Slot_UID)
        {

            int data_index = 0;
            int channel_index = 0;
            int slotindex = 0;
            double ts = 0;
            bool isSomeSamples = false;
            try
            {
                MAX86178DataModel slotdataModel = new MAX86178DataModel();
                slotdataModel.Slot_UID = Slot_UID;
                slotindex = 0b00001111 & Slot_UID;

                #region "CH1"

                // GetIndex sets channel_index to 0 for both S1 and S2, so the buffer index is
                // always the slot index. The presence flags hold two samples a slot, so the slot's
                // flags start at twice its index; the channel offset is 0 or 1.
                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.S1);
                if (Multi_plotData[2 * slotindex + data_index])
                {
                    isSomeSamples = true;

                    #region Fill Data

                    // The buffer index is slotindex plus channel_index, and channel_index is 0
                    // here. So slot B reads data_CH1[1] and timeStamp[1], which is where
                    // GetADPDCLData stored them.
                    slotdataModel.CH1_data.Signal = CL_data_CH1[slotindex + channel_index];
                    ts = CL_timeStamp[slotindex + channel_index];
                    // A zero timestamp, which is what ClearDataPackets leaves behind, does not
                    // overwrite the model's TimeStamp.
                    if (ts > 0)
                        slotdataModel.TimeStamp = ts;

                    // Prints a console marker when slot A's CH1 signal is zero or below. Because
                    // slot A's flag needs a sample of zero or above, this fires for a zero sample.
                    if(slotindex == 0 && slotdataModel.CH1_data.Signal <= 0)
                        Console.WriteLine("Error 1");

                    #endregion
                }

                // Runs for every slot but acts only on 0xB002 records with a nonzero TimeStamp.
                // The first such record sets TS1, and because the else-if is skipped on that call,
                // TS2 always comes from a later record. Slot C timestamps 1000 and then 1032 give
                // TS1 = 1000 and TS2 = 1032; after that nothing changes until OnStopMultimode.
                if (isTS_validation_completed == false)
                {
                    if (isTS1_set == false && slotdataModel.Slot_UID == 0xB002)
                    {
                        if (slotdataModel.TimeStamp != 0)
                        {
                            TS1 = slotdataModel.TimeStamp;
                            isTS1_set = true;

                            Console.WriteLine("TS1 = " + TS1.ToString());

                        }
                    }
                    else if (isTS1_set == true && slotdataModel.Slot_UID == 0xB002 && slotdataModel.TimeStamp != 0)
                    {
                        TS2 = slotdataModel.TimeStamp;
                        var step_ts = TS1 - TS2;

                        Console.WriteLine("TS2 = " + TS2.ToString());

                        isTS_validation_completed = true;
                    }
                }
                #endregion

                #region "CH2"
                // Set to true for every slot, whatever is_ch2_enabled holds for it in
                // GetADPDCLData.
                slotdataModel.isCh2Enabled = true;
                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.S2);
                // Uses flag 2 * slotindex + 1, the packet position of the slot's second sample.
                if (Multi_plotData[2 * slotindex + data_index])
                {
                    // If GetADPDCLData skipped this slot's CH2, the entry still holds what the
                    // last clear left, so a true flag can yield 0 here.
                    slotdataModel.CH2_data.Signal = CL_data_CH2[slotindex + channel_index];
                }
                #endregion
                // Reflects only CH1 presence. A slot whose only present sample is CH2 reports
                // isDataAvailable false while still carrying its CH2 signal.
                slotdataModel.isDataAvailable = isSomeSamples;

                return slotdataModel;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSlotData API = " + ex);
            }
            return null;
        }

        /// <summary>
        /// Maps S1 to flag offset 0 and S2 to flag offset 1, with channel offset 0 for both. Any
        /// other channel type leaves both ref values unchanged.
        /// </summary>
        private void GetIndex(ref int data_index, ref int channel_index, Analog.Views.SLOT_CHANNEL_TYPE e_channelType)
        {
            if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.S1)
            {
                data_index = 0;
                channel_index = (int)0;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.S2)
            {
                data_index = 1;
                channel_index = (int)0;
            }

        }

        /// <summary>
        /// Copies each slot's samples from the packet into the shared buffers at that slot's
        /// channel index. The slot type is the low nibble counted from SLOTA, giving SLOTA to SLOTC. If that cast
        /// yields SLOTB, CH1 and its timestamp come from MAX86178_DATA[2] and MAX86178_TS[2], CH2
        /// comes from MAX86178_DATA[3], and both are stored at index 1. Any slot type the mappers
        /// do not handle maps to index 0 and overwrites slot A's entries.
        /// </summary>
        private void GetADPDCLData(DataPacketClass datapacket_CL)
        {
            int data_index = 0;
            int channel_index = 0;
            try
            {
                SlotType slotType;
                for (ushort slot = 0xB000; slot <= 0xB002; slot++)
                {
                    slotType = (SlotType)((0b00001111 & slot) + (int)SlotType.SLOTA);

                    data_index = GetCoolidgeSampleIndex(slotType);
                    channel_index = GetCoolidgeChannelIndex(slotType);

                    uarttransferclass.max86178_settings.data_CH1[channel_index] = datapacket_CL.MAX86178_DATA[data_index];
                    // The post-increment moves data_index to the slot's second packet entry for
                    // CH2. For SLOTC, CH1 and its timestamp come from index 4 and CH2 from index
                    // 5, and all three are stored at buffer index 2.
                    uarttransferclass.max86178_settings.timeStamp[channel_index] = datapacket_CL.MAX86178_TS[data_index++];

                    // Checks buffer index 0 on all three iterations, so a slot A value of zero or
                    // below prints the line up to three times per packet.
                    if (uarttransferclass.max86178_settings.data_CH1[0] <= 0)
                    {
                        Console.WriteLine("Error");
                    }

                    // is_ch2_enabled is indexed 0 to 2 by slot type minus SLOTA. When CH2 is
                    // disabled, that slot's CH2 buffer entry keeps whatever it held, which is 0
                    // after a clear.
                    if(uarttransferclass.max86178_settings.is_ch2_enabled[((int)slotType - (int)SlotType.SLOTA)])
                        uarttransferclass.max86178_settings.data_CH2[channel_index] = datapacket_CL.MAX86178_DATA[data_index++];
                }
            }
            catch (Exception ex)
            {
                // A packet shorter than a slot's indices throws inside the loop. Slots already
                // copied keep their values, and later slots are not written for this packet.
                Console.WriteLine("Exception in GetADPDCLData API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Takes at most one array per call and unpacks it by position: 0 timestamp, 1 library
        /// state, 2 HR, 3 confidence, 4 HR type, 5 RR interval, and 6 to 15 the ten debug values.
        /// The array therefore needs at least 16 elements. Returns null when the queue is null or
        /// empty.
        /// </summary>
        public List<object> GetPPG_DebugInfo()
        {
            List<object> PPG_DebugInfo = null;
            PPG_DebugStream strPPG_DebugInfo = null;
            try
            {
                if (uarttransferclass.PPG_DebugInfo_Queue != null && !uarttransferclass.PPG_DebugInfo_Queue.IsEmpty)
                {
                    double[] arrayValue;

                    // When TryDequeue yields no array, arrayValue is null. The accesses below then
                    // throw, the exception is logged, and the method returns the empty list
                    // created on the next line.
                    uarttransferclass.PPG_DebugInfo_Queue.TryDequeue(out arrayValue);
                    PPG_DebugInfo = new List<object>();
                    strPPG_DebugInfo = new PPG_DebugStream();
                    // Casts from double drop any fractional part, while HR and confidence keep the
                    // double value.
                    strPPG_DebugInfo.TIMESTAMP = (uint)arrayValue[0];
                    strPPG_DebugInfo.ADPD_LIBSTATE = (ushort)arrayValue[1];
                    strPPG_DebugInfo.HR = (double)arrayValue[2];
                    strPPG_DebugInfo.CONFIDENCE = (double)arrayValue[3];
                    strPPG_DebugInfo.HR_TYPE = (ushort)arrayValue[4];
                    strPPG_DebugInfo.RR_INTERVEL = (ushort)arrayValue[5];
                    for (int i = 0; i < 10; i++)
                    {
                        strPPG_DebugInfo.DEBUG_INFO[i] = (ushort)arrayValue[(i + 6)];
                    }
                    PPG_DebugInfo.Add(strPPG_DebugInfo);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + ex);
            }
            return PPG_DebugInfo;
        }

        /// <summary>
        /// Follows the same single-item pattern as the PPG debug reader, with four positions:
        /// timestamp, HR, SpO2 and ROR. Here HR is truncated to ushort rather than kept as a
        /// double.
        /// </summary>
        public List<object> GetSpo2_DebugInfo()
        {
            List<object> SPO2_DebugInfo = null;
            Spo2_DebugStream strSPO2_DebugInfo = null;
            try
            {
                if (uarttransferclass.SPO2_DEBUGQueue_Multimode != null && !uarttransferclass.SPO2_DEBUGQueue_Multimode.IsEmpty)
                {
                    double[] arrayValue;

                    uarttransferclass.SPO2_DEBUGQueue_Multimode.TryDequeue(out arrayValue);
                    SPO2_DebugInfo = new List<object>();
                    strSPO2_DebugInfo = new Spo2_DebugStream();
                    strSPO2_DebugInfo.TIMESTAMP = (uint)arrayValue[0];
                    strSPO2_DebugInfo.HR = (ushort)arrayValue[1];
                    strSPO2_DebugInfo.SPO2 = (ushort)arrayValue[2];
                    strSPO2_DebugInfo.ROR = (ushort)arrayValue[3];
                    SPO2_DebugInfo.Add(strSPO2_DebugInfo);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSpo2_DebugInfo API = " + ex);
            }
            return SPO2_DebugInfo;
        }

        /// <summary>
        /// Reads the same ADXL367_DataQueue as GetADXL367Data, and each call removes the item it
        /// returns, so calling both splits the stream between them. Returns null when the queue is
        /// null, empty or yields nothing; otherwise returns a one-element list.
        /// </summary>
        public List<object> GetADXLData()
        {
            List<object> ADXLDataInfo = null;
            ADXLStreamData Info_ADXLStreamData = null;
            try
            {
                if (uarttransferclass.ADXL367_DataQueue != null && !uarttransferclass.ADXL367_DataQueue.IsEmpty && uarttransferclass.ADXL367_DataQueue.TryDequeue(out Info_ADXLStreamData))
                {
                    ADXLDataInfo = new List<object>();
                    ADXLDataInfo.Add(Info_ADXLStreamData);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + ex);
            }
            return ADXLDataInfo;
        }

        /// <summary>
        /// Identical to GetADXLData and shares its queue.
        /// </summary>
        public List<object> GetADXL367Data()
        {
            List<object> ADXLDataInfo = null;
            ADXLStreamData Info_ADXLStreamData = null;
            try
            {
                if (uarttransferclass.ADXL367_DataQueue != null && !uarttransferclass.ADXL367_DataQueue.IsEmpty && uarttransferclass.ADXL367_DataQueue.TryDequeue(out Info_ADXLStreamData))
                {
                    ADXLDataInfo = new List<object>();
                    ADXLDataInfo.Add(Info_ADXLStreamData);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + ex);
            }
            return ADXLDataInfo;
        }

        /// <summary>
        /// The null and IsEmpty checks short-circuit before TryDequeue, and a failed dequeue also
        /// leaves the result null.
        /// </summary>
        public List<object> GetAMAData()
        {
            List<object> AMADataInfo = null;
            AMAStreamData Info_AMAStreamData = null;
            try
            {
                if (uarttransferclass.AMA_DataQueue != null && !uarttransferclass.AMA_DataQueue.IsEmpty && uarttransferclass.AMA_DataQueue.TryDequeue(out Info_AMAStreamData))
                {
                    AMADataInfo = new List<object>();
                    AMADataInfo.Add(Info_AMAStreamData);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetAMAInfo API = " + ex);
            }
            return AMADataInfo;
        }

        /// <summary>
        /// Returns one ECG item per call, or null; a caller that polls faster than items arrive
        /// gets null, not an empty list.
        /// </summary>
        public List<object> GetSH_ECGData()
        {
            List<object> ECGDataInfo = null;
            SH_ECGStreamData Info_SHECGStreamData = null;
            try
            {
                if (uarttransferclass.SH_ECG_DataQueue != null && !uarttransferclass.SH_ECG_DataQueue.IsEmpty && uarttransferclass.SH_ECG_DataQueue.TryDequeue(out Info_SHECGStreamData))
                {
                    ECGDataInfo = new List<object>();
                    ECGDataInfo.Add(Info_SHECGStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSH_ECGData API = " + ex);
            }
            return ECGDataInfo;
        }

        /// <summary>
        /// Returns one BIOZ item per call from SH_BIOZ_DataQueue, or null.
        /// </summary>
        public List<object> GetSH_BIOZData()
        {
            List<object> BIOZDataInfo = null;
            SH_BIOZStreamData Info_SHBIOZStreamData = null;
            try
            {
                if (uarttransferclass.SH_BIOZ_DataQueue != null && !uarttransferclass.SH_BIOZ_DataQueue.IsEmpty && uarttransferclass.SH_BIOZ_DataQueue.TryDequeue(out Info_SHBIOZStreamData))
                {
                    BIOZDataInfo = new List<object>();
                    BIOZDataInfo.Add(Info_SHBIOZStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSH_BIOZData API = " + ex);
            }
            return BIOZDataInfo;
        }

        /// <summary>
        /// Takes one item per call, so a backlog in PPG_Queue clears only as fast as this method is
        /// polled.
        /// </summary>
        public List<object> GetPPGData()
        {
            List<object> PPGDataInfo = null;
            PPGStreamData Info_PPGData = null;
            try
            {
                if (uarttransferclass.PPG_Queue != null && !uarttransferclass.PPG_Queue.IsEmpty && uarttransferclass.PPG_Queue.TryDequeue(out Info_PPGData))
                {
                    PPGDataInfo = new List<object>();
                    PPGDataInfo.Add(Info_PPGData);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPPGData API = " + ex);
            }
            return PPGDataInfo;
        }


        /// <summary>
        /// Unlike the other readers, this returns one entry per non-null temperature queue whenever
        /// any of them holds data, in the fixed order slot C queue, Temp_Queue, J, K, L. Empty
        /// queues add zero placeholders, so if only the J queue holds an item the result is [zero,
        /// zero, J item, zero, zero]. Returns null when all five are empty.
        /// </summary>
        public List<object> GetTempData()
        {
            List<object> TEMPInfo = null;
            try
            {
                // These IsEmpty checks run before the null guards below. A null queue reached by
                // the || chain throws, the exception is logged, and null is returned.
                if (!uarttransferclass.Temp_Queue.IsEmpty || !uarttransferclass.Temp_Queue_SlotC.IsEmpty || !uarttransferclass.Temp_Queue_SlotJ.IsEmpty || !uarttransferclass.Temp_Queue_SlotK.IsEmpty || !uarttransferclass.Temp_Queue_SlotL.IsEmpty)
                {
                    if (uarttransferclass.Temp_Queue_SlotC != null)
                    {
                        GetTemperatureData(ref TEMPInfo, uarttransferclass.Temp_Queue_SlotC);
                    }
                    if (uarttransferclass.Temp_Queue != null)
                    {
                        GetTemperatureData(ref TEMPInfo, uarttransferclass.Temp_Queue);

                    }
                    if (uarttransferclass.Temp_Queue_SlotJ != null)
                    {
                        GetTemperatureData(ref TEMPInfo, uarttransferclass.Temp_Queue_SlotJ);

                    }
                    if (uarttransferclass.Temp_Queue_SlotK != null)
                    {
                        GetTemperatureData(ref TEMPInfo, uarttransferclass.Temp_Queue_SlotK);

                    }
                    if (uarttransferclass.Temp_Queue_SlotL != null)
                    {
                        GetTemperatureData(ref TEMPInfo, uarttransferclass.Temp_Queue_SlotL);

                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetTempData API = " + ex);
            }
            return TEMPInfo;
        }
        /// <summary>
        /// The ref parameter lets the first call create the list and later calls append to it. An
        /// empty queue adds a TempStreamData(0, 0, 0) placeholder. If the queue empties between the
        /// IsEmpty check and TryDequeue, nothing is added and later positions shift.
        /// </summary>
        public void GetTemperatureData(ref List<object> lst_TempData, ConcurrentQueue<TempStreamData> Temp_Queue)
        {
            TempStreamData TempData = null;

            try
            {
                if (lst_TempData == null)
                    lst_TempData = new List<object>();

                if (Temp_Queue.IsEmpty)
                    lst_TempData.Add(new TempStreamData(0, 0, 0));
                else if (Temp_Queue.TryDequeue(out TempData))
                    lst_TempData.Add(TempData);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetTemperatureData : " + ex.Message);
            }

        }

        /// <summary>
        /// Returns one pedometer item per call, or null.
        /// </summary>
        public List<object> GetPedometerData()
        {
            List<object> PedometerInfo = null;
            PedoStreamData Info_PedoStreamData = null;
            try
            {
                if (uarttransferclass.Pedo_Queue != null && !uarttransferclass.Pedo_Queue.IsEmpty && uarttransferclass.Pedo_Queue.TryDequeue(out Info_PedoStreamData))
                {
                    PedometerInfo = new List<object>();
                    PedometerInfo.Add(Info_PedoStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSQIData API = " + ex);
            }
            return PedometerInfo;
        }

        /// <summary>
        /// Returns one SQI item per call, or null.
        /// </summary>
        public List<object> GetSQIData()
        {
            List<object> SqiInfo = null;
            SQIStreamData Info_SQIStreamData = null;
            try
            {
                if (uarttransferclass.SQI_Queue != null && !uarttransferclass.SQI_Queue.IsEmpty && uarttransferclass.SQI_Queue.TryDequeue(out Info_SQIStreamData))
                {
                    SqiInfo = new List<object>();
                    SqiInfo.Add(Info_SQIStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSQIData API = " + ex);
            }
            return SqiInfo;
        }

        /// <summary>
        /// Returns one EDA item per call, or null when the queue is null, empty or yields nothing.
        /// </summary>
        public List<object> GetEdaData()
        {
            List<object> EDA_List = null;
            EDAStreamData Info_EDAStreamData = null;
            try
            {
                if (uarttransferclass.EDA_Queue != null && !uarttransferclass.EDA_Queue.IsEmpty && uarttransferclass.EDA_Queue.TryDequeue(out Info_EDAStreamData))
                {
                    EDA_List = new List<object>();
                    EDA_List.Add(Info_EDAStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetEdaData API = " + ex);
            }
            return EDA_List;
        }

        /// <summary>
        /// Returns one MD item per call, or null.
        /// </summary>
        public List<object> GetMDData()
        {
            List<object> MD_List = null;
            MDStreamData Info_MDStreamData = null;
            try
            {
                if (uarttransferclass.MD_Queue != null && !uarttransferclass.MD_Queue.IsEmpty && uarttransferclass.MD_Queue.TryDequeue(out Info_MDStreamData))
                {
                    MD_List = new List<object>();
                    MD_List.Add(Info_MDStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetMDData API = " + ex);
            }
            return MD_List;
        }

        /// <summary>
        /// Returns one SWO2 item per call, or null.
        /// </summary>
        public List<object> GetSWO2Data()
        {
            List<object> SWO2_List = null;
            SWO2StreamData Info_SWO2StreamData = null;
            try
            {
                if (uarttransferclass.SWO2_Queue != null && !uarttransferclass.SWO2_Queue.IsEmpty && uarttransferclass.SWO2_Queue.TryDequeue(out Info_SWO2StreamData))
                {
                    SWO2_List = new List<object>();
                    SWO2_List.Add(Info_SWO2StreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSWO2Data API = " + ex);
            }
            return SWO2_List;
        }

        /// <summary>
        /// Returns one RR item per call from RR_Queue, or null.
        /// </summary>
        public List<object> GetRRData()
        {
            List<object> RR_List = null;
            RRStreamData Info_RRStreamData = null;
            try
            {
                if (uarttransferclass.RR_Queue != null && !uarttransferclass.RR_Queue.IsEmpty && uarttransferclass.RR_Queue.TryDequeue(out Info_RRStreamData))
                {
                    RR_List = new List<object>();
                    RR_List.Add(Info_RRStreamData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSWO2Data API = " + ex);
            }
            return RR_List;
        }

        /// <summary>
        /// Each slot takes two consecutive packet entries, CH1 then CH2, so a slot's start is twice
        /// its position and SLOTB starts at 2. Any other slot type falls to the default and returns
        /// 0, the same as SLOTA.
        /// </summary>
        public int GetCoolidgeSampleIndex(Analog.Generic.SlotType streamType)
        {
            int SampleIndex = 0;
            try
            {
                switch (streamType)
                {
                    case Analog.Generic.SlotType.SLOTA:
                        SampleIndex = 0;
                        break;
                    case Analog.Generic.SlotType.SLOTB:
                        SampleIndex = 2;
                        break;
                    case Analog.Generic.SlotType.SLOTC:
                        SampleIndex = 4;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }
            return SampleIndex;
        }

        /// <summary>
        /// Returns half of GetCoolidgeSampleIndex for the same slot, because the shared buffers
        /// hold one value per slot in each channel array rather than two.
        /// </summary>
        public int GetCoolidgeChannelIndex(Analog.Generic.SlotType streamType)
        {
            int channelIndex = 0;
            try
            {
                switch (streamType)
                {
                    case Analog.Generic.SlotType.SLOTA:
                        channelIndex = 0;
                        break;
                    case Analog.Generic.SlotType.SLOTB:
                        channelIndex = 1;
                        break;
                    case Analog.Generic.SlotType.SLOTC:
                        channelIndex = 2;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }
            return channelIndex;
        }
    }
}

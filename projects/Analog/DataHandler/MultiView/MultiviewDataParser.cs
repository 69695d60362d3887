/*
 * Connects the multiview screen to a shared UART transfer object. Thin wrapper methods pass start,
 * stop and configuration commands to its multiview and PSM handlers, log failures to the console
 * and return a bool or value. Most getter methods dequeue one item from one of its concurrent
 * queues and wrap it in a new list. PacketizeADPDData is the one heavier path: GetADPDCLData
 * copies a raw sample packet into the transfer object's per-slot CH1, CH2 and timestamp arrays,
 * GetSlotData and GetIndex build one model per active slot, and ClearDataPackets then zeroes those
 * arrays. The start and stop methods set the serializer's application type, and the stop method
 * also resets the TS1/TS2 capture that GetSlotData fills. Most methods catch every exception and
 * log it, so callers get false, 0, null or a partial list instead of an exception.
 */
using System;
using System.Collections.Generic;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Generic;
using DataHandler.Util;
using System.Linq;
using System.Collections.Concurrent;

namespace DataHandler.MultiView
{
    internal class MultiviewDataParser
    {
        /// <summary>
        /// Every command wrapper, getter and the packetize path go through this object. Its
        /// handlers carry the commands, its queues hold the stream items the getters drain, and its
        /// cl_settings arrays are filled and then cleared by PacketizeADPDData.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Only ApplicationType is touched here. The constructor sets it, and OnStartMultimode and
        /// OnStopMultimode set it again.
        /// </summary>
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        /// <summary>
        /// The constructor sets m_currentview and OnStartMultimode sets IsGetPattern; nothing else
        /// here uses the driver.
        /// </summary>
        private DriverClass m_driver = DriverClass.Instance;
        private bool coolidgeReadStatus;
        private int TotalNumberOfBytesIn_ADPDCLQueue;

        private bool isCH1Available;
        private bool isAllDataAvailable;
        private CoolidgeDataPacket CL_datasamples;

        public DataPacketClass m_datapacket_CL=new DataPacketClass();

        public DataPacketClass m_datapacket_I=new DataPacketClass();

        /// <summary>
        /// Holds one presence flag per raw sample entry. PacketizeADPDData replaces this array with
        /// one sized to each packet, so these initial 48 entries matter only until the first
        /// packet. GetSlotData reads a slot's flags at slot * 6 plus 0 to 5, and twelve slots of
        /// six flags match this initial size.
        /// </summary>
        private bool[] Multi_plotData = new bool[24 * 2] { false, false, false, false, false, false, false, false, false, false, false, false
                                                            , false, false, false, false, false, false, false, false, false, false, false, false
                                                            , false, false, false, false, false, false, false, false, false, false, false, false
                                                            , false, false, false, false, false, false, false, false, false, false, false, false};



        /// <summary>
        /// Becomes true once GetSlotData has captured both TS1 and TS2, after which GetSlotData
        /// skips the capture block entirely. Only OnStopMultimode sets it back to false.
        /// </summary>
        public bool isTS_validation_completed = false;

        public bool isTS1_set = false;
        /// <summary>
        /// TS1 is the first nonzero timestamp that passes GetSlotData's Slot_UID check, and TS2 is
        /// the next one after it. Both are written to the console when captured and reset to 0 by
        /// OnStopMultimode.
        /// </summary>
        public double TS1 = 0, TS2 = 0;

        /// <summary>
        /// Puts the serializer into the raw multiview application type and the driver into the
        /// multiview view as soon as the parser is built. OnStartMultimode and OnStopMultimode
        /// later switch the serializer to APP_COOL_MULTIVIEW.
        /// </summary>
        public MultiviewDataParser()
        {
           
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.COOLIDGE_RAW_MULTIVIEW;
            m_driver.m_currentview = DriverClass.CurrentView.MULTIVIEW;

        }


        /// <summary>
        /// GetSlotInfo walks this list. Its foreach casts every element to PSMInfo, so an element
        /// of any other type throws InvalidCastException, and a null list throws before the loop
        /// starts.
        /// </summary>
        private List<object> lst_psmInfo { get; set; }
        private List<object> lst_dataRateInfo { get; set; }

        /// <summary>
        /// Returns the result of Subscribe_Start_Apps. It returns false both when the handler
        /// reports failure and when any step in the try block throws. The dictionary of apps and
        /// their slots is handed to the handler as it is.
        /// </summary>
        public bool OnStartMultimode(Dictionary<AppName, SlotType[]> dict_ActiveApps)
        {
            bool returnResult = false;
            try
            {

                // These three steps run before Subscribe_Start_Apps, so the driver flag, the
                // application type and the zeroed previous-timestamp array are all in place when
                // the subscribe call is made.
                m_driver.IsGetPattern = true;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_COOL_MULTIVIEW;

                // Zeroes coolidgePrevious_ts in place over its whole length and keeps the same
                // array. If the array is null, the clear throws, the exception is caught and
                // logged, and the subscribe call never runs.
                Array.Clear(uarttransferclass.coolidgePrevious_ts, 0, uarttransferclass.coolidgePrevious_ts.Length);


                returnResult = uarttransferclass.multiviewHandler_Inst.Subscribe_Start_Apps(dict_ActiveApps);
                if (!returnResult)
                {
                    Console.WriteLine("Start_RawData API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }
        /// <summary>
        /// Mirrors OnStartMultimode: it returns the unsubscribe result, or false when anything
        /// throws.
        /// </summary>
        public bool OnStopMultimode(Dictionary<AppName, SlotType[]> dict_ActiveApps)
        {
            bool returnResult = false;
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_COOL_MULTIVIEW;
                returnResult = uarttransferclass.multiviewHandler_Inst.Unsubscribe_Stop_Apps(dict_ActiveApps);
                if (!returnResult)
                {
                    Console.WriteLine("Stop_RawData API Result Failed");
                }

                // Resets the timestamp capture so the next session's GetSlotData records a fresh
                // TS1 and TS2. The reset runs even when the unsubscribe reports failure. It is
                // skipped when the handler throws, because it comes after that call inside the
                // same try block.
                isTS_validation_completed = false;
                isTS1_set = false;
                TS1 = 0;
                TS2 = 0;

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStopMultimode API = " + e);
            }

            return returnResult;

        }

        /// <summary>
        /// Returns the handler's result. The other command wrappers that end in "return false" only
        /// log it: callers get false whether or not the command succeeded.
        /// </summary>
        public bool DoClockCalibration_Multimode(UInt16 clk_input)
        {
            bool returnResult = false;
            try
            {
                returnResult = uarttransferclass.multiviewHandler_Inst.Do_Clock_Calibration(clk_input);
                if(!returnResult)
                {
                    Console.WriteLine("DoClockCalibration_Multimode API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + e); ;
            }
            return returnResult;
        }

        public bool Get_DCB_Status()
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.Get_DCB_Status())
                {
                    Console.WriteLine("Get_DCB_Status API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_DCB_Status API = " + e); ;
            }
            return false;
        }

        public bool Set_PPG_Lcfg()
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.Set_PPG_Lcfg())
                {
                    Console.WriteLine("Set_PPG_Lcfg API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Set_PPG_Lcfg API = " + e); ;
            }
            return false;
        }

        /// <summary>
        /// Goes to psmHandler_Inst rather than multiviewHandler_Inst, as SetSysSampleMultimode also
        /// does. settingParam is forwarded as it is.
        /// </summary>
        public bool SetDecMultimode(SettingsParam settingParam)
        {
            try
            {
                if (!uarttransferclass.psmHandler_Inst.SetDecimation_PSM(settingParam))
                {
                    Console.WriteLine("SetDecMultimode API  Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetDecMultimode API = " + e);
            }
            return false;
        }

        public bool SetSysSampleMultimode(int SysFreq)
        {
            try
            {
                // SysFreq goes to the PSM handler's host-frequency setter without any range check
                // here.
                if (!uarttransferclass.psmHandler_Inst.SetHostFreq_PSM(SysFreq))
                {
                    Console.WriteLine("Unsubscribe_Stop_All_PSM API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e);
            }
            return false;
        }

        /// <summary>
        /// Unlike the other wrappers, this one does not log a false result; it logs only an
        /// exception.
        /// </summary>
        public bool OnLogMultiviewmode()
        {
            bool returnResult = false;
            try
            {
                returnResult = uarttransferclass.multiviewHandler_Inst.LogSettings();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }

        public bool Set_AGC(AGC_Params agc_setting_info)
        {
            bool returnResult = false;
            try
            {

                // PSM_ID selects the target, and agcStatusByte is cast straight to AGC_STATUS. A
                // byte value with no matching enum member still passes through as that raw number,
                // because C# enum casts do not validate.
                returnResult = uarttransferclass.multiviewHandler_Inst.Control_AGC(agc_setting_info.PSM_ID, CONFIG_ACTION.CFG_SET, (AGC_STATUS)agc_setting_info.agcStatusByte);
                if (!returnResult)
                {
                    Console.WriteLine("EnDis_AGC API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }

        /// <summary>
        /// Makes the same call as Set_AGC but with CFG_GET. agcStatusByte is still cast and sent,
        /// and the method's return value is only the handler's bool.
        /// </summary>
        public bool Get_AGC(AGC_Params agc_setting_info)
        {
            bool returnResult = false;
            try
            {
                

                    returnResult = uarttransferclass.multiviewHandler_Inst.Control_AGC(agc_setting_info.PSM_ID, CONFIG_ACTION.CFG_GET, (AGC_STATUS)agc_setting_info.agcStatusByte);
                if (!returnResult)
                {
                    Console.WriteLine("EnDis_AGC API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }

        /// <summary>
        /// Unpacks Address and Value from the parameter object and sends them as two arguments.
        /// Write_LCFG_MD and Write_LCFG_SWO2 follow the same shape with their own handler calls.
        /// </summary>
        public bool Write_LCFG_PPG(PPG_LCFGWriteParams lcfg_write_info)
        {
            bool returnResult = false;
            try
            {


                returnResult = uarttransferclass.multiviewHandler_Inst.Write_LCFG_PPG(lcfg_write_info.Address, lcfg_write_info.Value);
                if (!returnResult)
                {
                    Console.WriteLine("Write_LCFG_PPG API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e);
            }
            return returnResult;

        }
        /// <summary>
        /// Returns the handler's value, or 0 when the call throws, so from here a failed read looks
        /// the same as a read that returned 0.
        /// </summary>
        public uint Read_LCFG_PPG(PPG_LCFGReadParams lcfg_write_info)
        {
            uint returnResult = 0;
            try
            {
                returnResult = uarttransferclass.multiviewHandler_Inst.Read_LCFG_PPG(lcfg_write_info.Address, lcfg_write_info.Value);
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }

        public bool Write_LCFG_MD(MD_LCFGWriteParams lcfg_write_info)
        {
            bool returnResult = false;
            try
            {


                returnResult = uarttransferclass.multiviewHandler_Inst.Write_LCFG_MD(lcfg_write_info.Address, lcfg_write_info.Value);
                if (!returnResult)
                {
                    Console.WriteLine("Write_LCFG_PPG API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }

        public bool Write_LCFG_SWO2(SWO2_LCFGWriteParams lcfg_write_info)
        {
            bool returnResult = false;
            try
            {


                returnResult = uarttransferclass.multiviewHandler_Inst.Write_LCFG_SWO2(lcfg_write_info.Address, lcfg_write_info.Value);
                if (!returnResult)
                {
                    Console.WriteLine("Write_LCFG_PPG API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e); ;
            }
            return returnResult;

        }

        /// <summary>
        /// Passes the whole parameter object to the handler, unlike the LCFG writers, which unpack
        /// Address and Value first.
        /// </summary>
        public bool WriteSampleRate(SampleRate_Params samplerate_info)
        {
            bool returnResult = false;

            try
            {
                returnResult = uarttransferclass.multiviewHandler_Inst.WriteSampleRate(samplerate_info);
                if (!returnResult)
                {
                    Console.WriteLine("WriteSampleRate API Result Failed");
                }
            }

            catch (Exception e)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + e);
            }
            return returnResult;
        }

        public bool Temperature_Write_LCFG_Regiser(byte[] reg_info)
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.Temperature_Write_LCFG_Regiser(reg_info))
                {
                    Console.WriteLine("Temperature_Write_LCFG_Regiser API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Temperature_Write_LCFG_Regiser API = " + e);
            }
            return false;
        }

        public bool Temperature_Read_LCFG_Regiser(byte reg_Address)
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.Temperature_Lcfg_ReadRegiser(reg_Address))
                {
                    Console.WriteLine("Temperature_Read_LCFG_Regiser API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Temperature_Read_LCFG_Regiser API = " + e);
            }
            return false;
        }

        /// <summary>
        /// Returns the handler's real result, like DoClockCalibration_Multimode.
        /// </summary>
        public bool Set_Default_DCFG()
        {
            bool returnResult = false;
            try
            {
                returnResult = uarttransferclass.multiviewHandler_Inst.SetDefaultDCFG();
                if (!returnResult)
                {
                    Console.WriteLine("Set_Default_DCFG API Result Failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Set_Default_DCFG API = " + e);
            }
            return returnResult;
        }

        /// <summary>
        /// Returns null when no sample in the packet is present, and an empty list when samples
        /// exist but no slot is active. Otherwise it returns one ADPD4x00DataModel per active slot,
        /// in slot order from SLOT_A. If a step throws partway through, the list built so far is
        /// returned and ClearDataPackets does not run.
        /// </summary>
        public List<object> PacketizeADPDData(DataPacketClass datapacket_CL)
        {
            List<object> lst_ADPD_Subscribed_Data = new List<object>();
            try
            {
                CL_datasamples = new CoolidgeDataPacket();

                // Rebuilt for each packet so its length always matches ADPDCL_DATA. A value of 0
                // or more marks a present sample and a negative value marks an absent one. For
                // example, SLOT_A entries 10, -1, 7, -1, -1, -1 give the flags true, false, true,
                // false, false, false.
                Multi_plotData = new bool[datapacket_CL.ADPDCL_DATA.Length];

                for (int y = 0; y < datapacket_CL.ADPDCL_DATA.Length; y++)
                {
                    if (datapacket_CL.ADPDCL_DATA[y] >= 0)
                    {
                        Multi_plotData[y] = true;
                    }
                    else
                    {
                        Multi_plotData[y] = false;
                    }
                }
                // Uses Linq Contains over the flags. An all-absent packet, or an empty one whose
                // flag array has length 0, stops here with null before the shared arrays are
                // touched.
                if (!Multi_plotData.Contains(true))
                {
                    return null;
                }

                // Must run before the slot loop, because GetSlotData reads the cl_settings arrays
                // that this call fills.
                GetADPDCLData(datapacket_CL);

                // Covers twelve slots, SLOT_A through SLOT_L, matching the twelve cases in
                // GetCoolidgeSampleIndex and GetCoolidgeChannelIndex.
                for (int i = 0; i < 12; ++i)
                {
                    // SlotType counts from SLOT_A, while active_slot is 0-based, so slot - SLOT_A
                    // equals i.
                    SlotType slot = (SlotType)(i + (int)SlotType.SLOT_A);

                    if (uarttransferclass.cl_settings.active_slot[(int)slot - (int)SlotType.SLOT_A] == true)
                    {

                        // Passes the shared cl_settings arrays that were just filled. The flags
                        // are indexed by packet position, so slot i's flags sit at i * 6 through i
                        // * 6 + 5.
                        ADPD4x00DataModel data_model_obj = GetSlotData(uarttransferclass.cl_settings.data_CH1, uarttransferclass.cl_settings.data_CH2, uarttransferclass.cl_settings.timeStamp, Multi_plotData, i);

                        // GetSlotData returns null after an internal exception, and that null is
                        // added here like any other entry.
                        lst_ADPD_Subscribed_Data.Add(data_model_obj);
                    }

                }

                // Zeroes the shared arrays only after every model is built. The models already
                // hold their own copies of the double values, so clearing the arrays does not
                // change them.
                ClearDataPackets();
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in PacketizeMultimodeData API = " + ex);
            }

            return lst_ADPD_Subscribed_Data;
        }

        /// <summary>
        /// To get SLOT uid from PSM Infirmation
        /// </summary>
        /// <param name="Slot_uid"></param>
        /// <returns></returns>
        private SlotInfo GetSlotInfo(UInt16 Slot_uid)
        {
            // Searches PSMs in list order, then the slots within each PSM, and returns the first
            // slot whose Slot_UID matches, or null when none matches.
            foreach (PSMInfo psm in lst_psmInfo)
            {
                foreach (SlotInfo slot in psm.lst_slotinfo)
                {
                    if (slot.Slot_UID == Slot_uid)
                    {
                        return slot;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// To Reset Data at the End of Packetisation
        /// </summary>
        private void ClearDataPackets()
        {
            try
            {
                // Clears each array over its full length, not only the entries of the active
                // slots.
                Array.Clear(uarttransferclass.cl_settings.data_CH1, 0, uarttransferclass.cl_settings.data_CH1.Length);
                Array.Clear(uarttransferclass.cl_settings.data_CH2, 0, uarttransferclass.cl_settings.data_CH2.Length);
                Array.Clear(uarttransferclass.cl_settings.timeStamp, 0, uarttransferclass.cl_settings.timeStamp.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ClearDataPackets API = " + e);
            }
        }

        /// <summary>
        /// Builds the model for one slot using two index schemes. Flags sit at slotIndex * 6 plus 0
        /// to 5 (D1, S1, L1, D2, S2, L2), while values and timestamps sit at slotIndex * 3 plus 0
        /// to 2 in the CH1 or CH2 array. For slotIndex 2, S2 checks flag 16 and reads CH2 entry 7.
        /// Returns null if anything throws.
        /// </summary>
        private ADPD4x00DataModel GetSlotData(double[] CL_data_CH1, double[] CL_data_CH2, double[] CL_timeStamp, bool[] Multi_plotData, int slotIndex)
        {
            int data_index = 0;
            int channel_index = 0;
            double TimeStamp = 0;
            // This local hides the field of the same name, so the isCH1Available field is never
            // changed by this method.
            bool isCH1Available = false;
            try
            {
                ADPD4x00DataModel adpdDatamodel = new ADPD4x00DataModel();

                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.D1);

                // A value is copied only when its flag is true, so an absent Dark, Signal or Lit
                // keeps whatever default the new model gives it.
                if (Multi_plotData[(slotIndex * 6) + data_index] == true)
                {
                    isCH1Available = true;
                    adpdDatamodel.CH1_data.Dark = CL_data_CH1[(slotIndex * 3) + channel_index];
                    // The slot's timestamp comes from each present CH1 value in turn, Dark, then
                    // Signal, then Lit, and is kept only if it is above 0, so the last positive
                    // one wins. CH2 values never set it, because GetADPDCLData stores no CH2
                    // timestamps.
                    TimeStamp = CL_timeStamp[(slotIndex * 3) + channel_index];

                    if (TimeStamp > 0)
                    {
                        adpdDatamodel.TimeStamp = TimeStamp;
                    }
                }

                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.S1);

                if (Multi_plotData[(slotIndex * 6) + data_index] == true)
                {
                    isCH1Available = true;
                    adpdDatamodel.CH1_data.Signal = CL_data_CH1[(slotIndex * 3) + channel_index];
                    TimeStamp = CL_timeStamp[(slotIndex * 3) + channel_index];

                    if (TimeStamp > 0)
                    {
                        adpdDatamodel.TimeStamp = TimeStamp;
                    }
                }

                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.L1);

                if (Multi_plotData[(slotIndex * 6) + data_index] == true)
                {
                    isCH1Available = true;
                    adpdDatamodel.CH1_data.Lit = CL_data_CH1[(slotIndex * 3) + channel_index];
                    TimeStamp = CL_timeStamp[(slotIndex * 3) + channel_index];

                    if (TimeStamp > 0)
                    {
                        adpdDatamodel.TimeStamp = TimeStamp;
                    }
                }

                // Runs a one-time capture that spans calls. While validation is incomplete, the
                // first nonzero timestamp on a model whose Slot_UID equals the fixed value becomes
                // TS1, and the next such timestamp becomes TS2. After that the whole block is
                // skipped until OnStopMultimode clears the flags.
                if(isTS_validation_completed == false)
                {
                    if(isTS1_set == false && adpdDatamodel.Slot_UID == 45058)
                    {
                        if(adpdDatamodel.TimeStamp != 0)
                        {
                            TS1 = adpdDatamodel.TimeStamp;
                            isTS1_set = true;
                            Console.WriteLine("TS1 = " + TS1.ToString());
                        }
                    }
                    else if(isTS1_set == true && adpdDatamodel.Slot_UID == 45058)
                    {
                        if (adpdDatamodel.TimeStamp != 0)
                        {
                            TS2 = adpdDatamodel.TimeStamp;
                            
                            Console.WriteLine("TS2 = " + TS2.ToString());

                            isTS_validation_completed = true;
                        }
                    }
                }

                // Channel 2 is read only when this slot's channel_num is 3, the same test
                // GetADPDCLData uses before it fills CH2. isCh2Enabled is set to true whether or
                // not any CH2 flag is true.
                if (uarttransferclass.cl_settings.channel_num[slotIndex] == 3)
                {
                    adpdDatamodel.isCh2Enabled = true;
                    GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.D2);
                    if (Multi_plotData[(slotIndex * 6) + data_index] == true)
                    {
                        adpdDatamodel.CH2_data.Dark = CL_data_CH2[(slotIndex * 3) + channel_index];
                    }
                    GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.S2);
                    if (Multi_plotData[(slotIndex * 6) + data_index] == true)
                    {
                        adpdDatamodel.CH2_data.Signal = CL_data_CH2[(slotIndex * 3) + channel_index];
                    }
                    GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.L2);
                    if (Multi_plotData[(slotIndex * 6) + data_index] == true)
                    {
                        adpdDatamodel.CH2_data.Lit = CL_data_CH2[(slotIndex * 3) + channel_index];
                    }
                }

                // Reflects channel 1 only, so a slot whose only present values are on CH2 still
                // reports false.
                adpdDatamodel.isDataAvailable = isCH1Available;
                // Holds the 0-based slot position, from 0 for SLOT_A to 11 for SLOT_L, not a
                // SlotType value.
                adpdDatamodel.Slot_UID = (UInt16)slotIndex;

                return adpdDatamodel;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetSlotData API = " + e);
            }
            return null;

        }

        /// <summary>
        /// Maps a channel type to two offsets: its place among a slot's six flags (data_index 0 to
        /// 5) and its place among a channel's three values (channel_index 0 to 2). D, S and L take
        /// 0, 1 and 2 on both channels, and channel 2 adds 3 to data_index only. A type that
        /// matches none of the six cases leaves both ref values as they were.
        /// </summary>
        private void GetIndex(ref int data_index, ref int channel_index, Analog.Views.SLOT_CHANNEL_TYPE e_channelType)
        {
            if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.D1)
            {
                data_index = 0;
                channel_index = 0;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.S1)
            {
                data_index = 1;
                channel_index = 1;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.L1)
            {
                data_index = 2;
                channel_index = 2;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.D2)
            {
                data_index = 3;
                channel_index = 0;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.S2)
            {
                data_index = 4;
                channel_index = 1;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.L2)
            {
                data_index = 5;
                channel_index = 2;
            }
        }

        /// <summary>
        /// Unpacks the raw packet into the shared arrays for each active slot. It copies three CH1
        /// samples and their timestamps starting at the slot's sample index, then, when channel_num
        /// is 3, the next three samples into CH2 with no timestamps. For SLOT_C, entries 12 to 14
        /// go to CH1 and timeStamp 6 to 8, and entries 15 to 17 go to CH2 6 to 8. Inactive slots
        /// are left untouched.
        /// </summary>
        private void GetADPDCLData(DataPacketClass datapacket_CL)
        {
            int streamSampleIndex = 0;
            int streamChannelIndex = 0;

            try
            {
                for (int i = 0; i < 12; i++)
                {
                    SlotType slot = (SlotType)(i + (int)SlotType.SLOT_A);

                    if (uarttransferclass.cl_settings.active_slot[(int)slot - (int)SlotType.SLOT_A] == true)
                    {
                        streamSampleIndex = GetCoolidgeSampleIndex(slot);
                        streamChannelIndex = GetCoolidgeChannelIndex(slot);
                        
                        // streamSampleIndex advances only after each timestamp read, so every
                        // ADPDCL_DATA entry is paired with the ADPDCL_TS entry at the same
                        // position.
                        uarttransferclass.cl_settings.data_CH1[streamChannelIndex + 0] = datapacket_CL.ADPDCL_DATA[streamSampleIndex];
                        uarttransferclass.cl_settings.timeStamp[streamChannelIndex + 0] = datapacket_CL.ADPDCL_TS[streamSampleIndex++];
                        uarttransferclass.cl_settings.data_CH1[streamChannelIndex + 1] = datapacket_CL.ADPDCL_DATA[streamSampleIndex];
                        uarttransferclass.cl_settings.timeStamp[streamChannelIndex + 1] = datapacket_CL.ADPDCL_TS[streamSampleIndex++];
                        uarttransferclass.cl_settings.data_CH1[streamChannelIndex + 2] = datapacket_CL.ADPDCL_DATA[streamSampleIndex];
                        uarttransferclass.cl_settings.timeStamp[streamChannelIndex + 2] = datapacket_CL.ADPDCL_TS[streamSampleIndex++];

                        // channel_num is indexed by slot - SLOT_A, the same 0-based index used for
                        // active_slot.
                        if (uarttransferclass.cl_settings.channel_num[(int)slot - (int)SlotType.SLOT_A] == 3)
                        {
                            // Continues from where the CH1 reads stopped, at the slot's sample
                            // index plus 3.
                            uarttransferclass.cl_settings.data_CH2[streamChannelIndex + 0] = datapacket_CL.ADPDCL_DATA[streamSampleIndex++];
                            uarttransferclass.cl_settings.data_CH2[streamChannelIndex + 1] = datapacket_CL.ADPDCL_DATA[streamSampleIndex++];
                            uarttransferclass.cl_settings.data_CH2[streamChannelIndex + 2] = datapacket_CL.ADPDCL_DATA[streamSampleIndex++];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An out-of-range index, such as a packet shorter than the active slots need, ends
                // the copy here. Slots already copied keep their values, and PacketizeADPDData
                // goes on to build models from the arrays as they stand.
                Console.WriteLine("Exception in GetADPDCLData API = " + ex);
            }
        }

        /// <summary>
        /// Get PPG Debug Info
        /// </summary>
        /// <returns></returns>
        public List<object> GetPPG_DebugInfo()
        {
            List<object> lst = null;
            PPG_DebugStream obj = null;
            try
            {

                // Returns at most one dequeued record per call, wrapped in a new list, or null
                // when the queue is missing or empty.
                if (uarttransferclass.PPG_DebugInfo_Queue != null && !uarttransferclass.PPG_DebugInfo_Queue.IsEmpty)
                {
                    double[] DEBUG_INFO;
                    // Each record must hold at least 16 doubles: six named fields at 0 to 5 and
                    // ten debug words at 6 to 15. A shorter array throws an exception, which is
                    // caught and logged.
                    uarttransferclass.PPG_DebugInfo_Queue.TryDequeue(out DEBUG_INFO);

                    lst = new List<object>();
                    obj = new PPG_DebugStream();

                    // Casts to integer types drop the fraction, so a stored 1234.9 becomes 1234.
                    // HR and CONFIDENCE stay double.
                    obj.TIMESTAMP = (UInt32)DEBUG_INFO[0];
                    obj.ADPD_LIBSTATE = (UInt16)DEBUG_INFO[1];
                    obj.HR = (double)DEBUG_INFO[2];
                    obj.CONFIDENCE = (double)DEBUG_INFO[3];
                    obj.HR_TYPE = (UInt16)DEBUG_INFO[4];
                    obj.RR_INTERVEL = (UInt16)DEBUG_INFO[5];

                    for (int i = 0; i < 10; i++)
                    {
                        // Writes into obj.DEBUG_INFO by index rather than replacing it, so that
                        // array must already hold at least ten entries.
                        obj.DEBUG_INFO[i] = (UInt16)DEBUG_INFO[i + 6];
                    }


                    lst.Add(obj);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Get SpO2 Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetSpo2_DebugInfo()
        {
            List<object> lst = null;
            Spo2_DebugStream obj = null;
            try
            {

                // Follows the same one-record pattern as GetPPG_DebugInfo, using the first four
                // doubles. Here HR is cast to UInt16, so a fractional heart rate is truncated,
                // unlike the double HR in the PPG record.
                if (uarttransferclass.SPO2_DEBUGQueue_Multimode != null && !uarttransferclass.SPO2_DEBUGQueue_Multimode.IsEmpty)
                {
                    double[] DEBUG_INFO;
                    uarttransferclass.SPO2_DEBUGQueue_Multimode.TryDequeue(out DEBUG_INFO);

                    lst = new List<object>();
                    obj = new Spo2_DebugStream();

                    obj.TIMESTAMP = (UInt32)DEBUG_INFO[0];
                    obj.HR = (UInt16)DEBUG_INFO[1];
                    obj.SPO2 = (UInt16)DEBUG_INFO[2];
                    obj.ROR = (UInt16)DEBUG_INFO[3];

                    lst.Add(obj);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetSpo2_DebugInfo API = " + e);
            }

            return lst;
        }

        public List<object> GetADXLData()
        {
            List<object> lstADXLData = null;
            ADXLStreamData obj = null;
            try
            {

                // The dequeue's bool decides whether a list is made. Null comes back when the
                // queue is null, empty, or emptied between the IsEmpty check and the dequeue.
                if (uarttransferclass.ADXL_DataQueue != null && !uarttransferclass.ADXL_DataQueue.IsEmpty)
                {
                    if (uarttransferclass.ADXL_DataQueue.TryDequeue(out obj))
                    {
                        lstADXLData = new List<object>();
                        lstADXLData.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + e);
            }

            return lstADXLData;
        }

        /// <summary>
        /// Get ADXL 367 Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetADXL367Data() // Changes related to ADXL 367
        {
            List<object> lstADXLData = null;
            ADXLStreamData obj = null;
            try
            {
                // Works like GetADXLData but drains ADXL367_DataQueue; both queues yield
                // ADXLStreamData.
                if (uarttransferclass.ADXL367_DataQueue != null && !uarttransferclass.ADXL367_DataQueue.IsEmpty)
                {
                    if (uarttransferclass.ADXL367_DataQueue.TryDequeue(out obj))
                    {
                        lstADXLData = new List<object>();
                        lstADXLData.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + e);
            }

            return lstADXLData;
        }

        /// <summary>
        /// Get PPG Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetPPGData()
        {
            List<object> lstPPGData = null;
            PPGStreamData obj = null;
            try
            {
                // Each call removes one item, so a caller that polls faster than the queue fills
                // gets null on the idle polls.
                if (uarttransferclass.PPG_Queue != null && !uarttransferclass.PPG_Queue.IsEmpty)
                {
                    if (uarttransferclass.PPG_Queue.TryDequeue(out obj))
                    {
                        lstPPGData = new List<object>();
                        lstPPGData.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetPPGData API = " + e);
            }

            return lstPPGData;
        }

        /// <summary>
        /// Get ECG Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetECGData()
        {
            List<object> lst = null;
            ECGStreamData obj = null;
            try
            {
                // Gives ECG items the same one-item-per-call behaviour; an item that has been
                // returned is gone from the queue.
                if (uarttransferclass.ECG_Queue != null && !uarttransferclass.ECG_Queue.IsEmpty)
                {
                    if (uarttransferclass.ECG_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetECGData API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Get EDA Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetEdaData()
        {
            List<object> lst = null;
            EDAStreamData obj = null;
            try
            {
                // Follows the same pattern for EDA items: a list with one item, or null.
                if (uarttransferclass.EDA_Queue != null && !uarttransferclass.EDA_Queue.IsEmpty)
                {
                    if (uarttransferclass.EDA_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetEdaData API = " + e);
            }

            return lst;
        }

        //changes related to BCM
        public List<object> GetBCMData()
        {
            List<object> lst = null;
            // BCMData is declared inside DataPacketClass and starts as default rather than null;
            // only a successful dequeue puts it in the list.
            DataPacketClass.BCMData obj = default(DataPacketClass.BCMData);
            try
            {
                if (uarttransferclass.BCMData_Queue != null && !uarttransferclass.BCMData_Queue.IsEmpty)
                {
                    if (uarttransferclass.BCMData_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetEdaData API = " + e);
            }

            return lst;
        }

        //changes related to BIAAlgo
        public List<object> GetBIAAlgoData()
        {
            List<object> lst = null;
            DataPacketClass.BIAAlgoStreamData obj = null;
            try
            {
                // Follows the same single-dequeue pattern; BIAAlgoStreamData is also nested in
                // DataPacketClass.
                if (uarttransferclass.BIAAlgoData_Queue != null && !uarttransferclass.BIAAlgoData_Queue.IsEmpty)
                {
                    if (uarttransferclass.BIAAlgoData_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetBIAAlgoData API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Get Temp Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetTempData()
        {
            List<object> lstTempData = null;

            try
            {
                // If all five queues are empty, the result is null. If any queue has data, every
                // non-null queue below adds exactly one entry, either its next item or a zero
                // placeholder.
                if (!uarttransferclass.Temp_Queue.IsEmpty || !uarttransferclass.Temp_Queue_SlotC.IsEmpty || !uarttransferclass.Temp_Queue_SlotJ.IsEmpty || !uarttransferclass.Temp_Queue_SlotK.IsEmpty || !uarttransferclass.Temp_Queue_SlotL.IsEmpty)
                {
                    // The fixed order SlotC, default queue, SlotJ, SlotK, SlotL keeps list
                    // positions stable. For example, if only SlotJ holds data, the list is
                    // placeholder, placeholder, SlotJ item, placeholder, placeholder.
                    if (uarttransferclass.Temp_Queue_SlotC != null)
                    {
                        GetTemperatureData(ref lstTempData, uarttransferclass.Temp_Queue_SlotC);
                    }
                    if (uarttransferclass.Temp_Queue != null)
                    {
                        GetTemperatureData(ref lstTempData, uarttransferclass.Temp_Queue);

                    }
                    if (uarttransferclass.Temp_Queue_SlotJ != null)
                    {
                        GetTemperatureData(ref lstTempData, uarttransferclass.Temp_Queue_SlotJ);
                    }

                    if (uarttransferclass.Temp_Queue_SlotK != null)
                    {
                        GetTemperatureData(ref lstTempData, uarttransferclass.Temp_Queue_SlotK);
                    }
                    if (uarttransferclass.Temp_Queue_SlotL != null)
                    {
                        GetTemperatureData(ref lstTempData, uarttransferclass.Temp_Queue_SlotL);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetTempData API = " + e);
            }

            return lstTempData;
        }

        /// <summary>
        /// Appends one entry for the given queue and creates the caller's list through the ref
        /// parameter on first use. An empty queue yields new TempStreamData(0, 0, 0) so its
        /// position is still filled. If the queue empties between the IsEmpty test and the dequeue,
        /// nothing is appended and later entries shift down one place.
        /// </summary>
        public void GetTemperatureData(ref List<object> lst_TempData, ConcurrentQueue<TempStreamData> Temp_Queue)
        {
            TempStreamData lstTempData = null;
            try
            {
                if (lst_TempData == null)
                {
                    lst_TempData = new List<object>();
                }

                if (Temp_Queue.IsEmpty == true)
                {
                    lst_TempData.Add(new TempStreamData(0, 0, 0));
                }
                else if (Temp_Queue.TryDequeue(out lstTempData) == true)
                {
                    lst_TempData.Add(lstTempData);
                }

            }
            catch (Exception e)
            {
                // Logs only the exception message, unlike the other handlers here, which log the
                // whole exception.
                Console.WriteLine("Exception in GetTemperatureData : " + e.Message);
            }
        }

        //changes related to pedometer

        /// <summary>
        /// Get Pedometer Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetPedometerData()
        {
            List<object> lst = null;
            PedoStreamData obj = null;
            try
            {
                // Follows the same pattern for pedometer items: one item per call, or null.
                if (uarttransferclass.Pedo_Queue != null && !uarttransferclass.Pedo_Queue.IsEmpty)
                {
                    if (uarttransferclass.Pedo_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetSQIData API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Get SQI Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetSQIData()
        {
            List<object> lst = null;
            SQIStreamData obj = null;
            try
            {
                // Returns SQI items the same way: a new single-item list, or null when nothing was
                // dequeued.
                if (uarttransferclass.SQI_Queue != null && !uarttransferclass.SQI_Queue.IsEmpty)
                {
                    if (uarttransferclass.SQI_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetSQIData API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Get HRV Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetHRVData()
        {
            List<object> lst = null;
            HRVStreamData obj = null;
            try
            {
                // Returns HRV items one per call, in the order the queue received them.
                if (uarttransferclass.HRV_Queue != null && !uarttransferclass.HRV_Queue.IsEmpty)
                {
                    if (uarttransferclass.HRV_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetECGData API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Retrieve the MD Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetMDData()
        {
            List<object> lst = null;
            MDStreamData obj = null;
            try
            {
                // Follows the same pattern for MD items; null means no item was available at the
                // moment of the call.
                if (uarttransferclass.MD_Queue != null && !uarttransferclass.MD_Queue.IsEmpty)
                {
                    if (uarttransferclass.MD_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetMDData API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// Get SWO2 Stream Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetSWO2Data()
        {
            List<object> lst = null;
            SWO2StreamData obj = null;
            try
            {
                // Returns SWO2 items one per call; the method makes no check on what an item
                // contains.
                if (uarttransferclass.SWO2_Queue != null && !uarttransferclass.SWO2_Queue.IsEmpty)
                {
                    if (uarttransferclass.SWO2_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetSWO2Data API = " + e);
            }

            return lst;
        }
        /// <summary>
        /// Retrieve the RR Data
        /// </summary>
        /// <returns></returns>
        public List<object> GetRRData()
        {
            List<object> lst = null;
            RRStreamData obj = null;
            try
            {
                // Follows the same single-dequeue pattern for RR items.
                if (uarttransferclass.RR_Queue != null && !uarttransferclass.RR_Queue.IsEmpty)
                {
                    if (uarttransferclass.RR_Queue.TryDequeue(out obj))
                    {
                        lst = new List<object>();
                        lst.Add(obj);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetSWO2Data API = " + e);
            }

            return lst;
        }

        /// <summary>
        /// This function returns the coolidge sample data byte array index for the specified slot and channel.
        /// </summary>
        /// <param name="streamType">The stream type of the interested data.</param>
        /// <returns>The coolidge raw byte array index.</returns>
        public int GetCoolidgeSampleIndex(SlotType streamType)
        {
            int sampleIndex = 0;

            try
            {
                // Each slot owns six consecutive raw entries, three for CH1 then three for CH2, so
                // the index is 6 times the slot's 0-based position: SLOT_A 0, SLOT_B 6, up to
                // SLOT_L 66. ADPDCL_DATA therefore needs at least 72 entries when SLOT_L is active
                // with two channels. A value outside the twelve cases returns 0, the same as
                // SLOT_A.
                switch (streamType)
                {
                    case SlotType.SLOT_A:
                        sampleIndex = 0;
                        break;
                    case SlotType.SLOT_B:
                        sampleIndex = 3 * 2;
                        break;
                    case SlotType.SLOT_C:
                        sampleIndex = 3 * 4;
                        break;
                    case SlotType.SLOT_D:
                        sampleIndex = 3 * 6;
                        break;
                    case SlotType.SLOT_E:
                        sampleIndex = 3 * 8;
                        break;
                    case SlotType.SLOT_F:
                        sampleIndex = 3 * 10;
                        break;
                    case SlotType.SLOT_G:
                        sampleIndex = 3 * 12;
                        break;
                    case SlotType.SLOT_H:
                        sampleIndex = 3 * 14;
                        break;
                    case SlotType.SLOT_I:
                        sampleIndex = 3 * 16;
                        break;
                    case SlotType.SLOT_J:
                        sampleIndex = 3 * 18;
                        break;
                    case SlotType.SLOT_K:
                        sampleIndex = 3 * 20;
                        break;
                    case SlotType.SLOT_L:
                        sampleIndex = 3 * 22;
                        break;
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + e);
            }

            return sampleIndex;
        }

        public int GetCoolidgeChannelIndex(SlotType streamType)
        {
            int channelIndex = 0;

            try
            {
                // Each slot owns three entries in each channel array, so the index is 3 times the
                // 0-based position: SLOT_B 3, up to SLOT_L 33. The CH1, CH2 and timeStamp arrays
                // therefore need at least 36 entries when SLOT_L is active. Unmatched values
                // return 0.
                switch (streamType)
                {
                    case SlotType.SLOT_A:
                        channelIndex = 0;
                        break;
                    case SlotType.SLOT_B:
                        channelIndex = (3 * 1);
                        break;
                    case SlotType.SLOT_C:
                        channelIndex = (3 * 2);
                        break;
                    case SlotType.SLOT_D:
                        channelIndex = (3 * 3);
                        break;
                    case SlotType.SLOT_E:
                        channelIndex = (3 * 4);
                        break;
                    case SlotType.SLOT_F:
                        channelIndex = (3 * 5);
                        break;
                    case SlotType.SLOT_G:
                        channelIndex = (3 * 6);
                        break;
                    case SlotType.SLOT_H:
                        channelIndex = (3 * 7);
                        break;
                    case SlotType.SLOT_I:
                        channelIndex = (3 * 8);
                        break;
                    case SlotType.SLOT_J:
                        channelIndex = (3 * 9);
                        break;
                    case SlotType.SLOT_K:
                        channelIndex = (3 * 10);
                        break;
                    case SlotType.SLOT_L:
                        channelIndex = (3 * 11);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + e);
            }

            return channelIndex;
        }


    }
}

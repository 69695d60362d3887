using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using DataHandler.Util;

namespace DataHandler.Multimode
{
    /// <summary>
    /// All queue, settings and command access goes through the three singletons captured in the
    /// fields below. The instance itself keeps only the reusable packets, scratch flags from the
    /// most recent slot read, the per-entry plot flags and the slot C timestamp capture state.
    /// </summary>
    class MultimodeDataParser
    {
        /// <summary>
        /// Read status of the last slot sample read
        /// </summary>
        private Boolean coolidgeReadStatus;

        /// <summary>
        /// Number of samples in the checked slot queue
        /// </summary>
        private Int32 TotalNumberOfBytesIn_ADPDCLQueue;

        /// <summary>
        /// Scratch flag for ReadSlotXCoolidgeSamples, reset at the start of every call. It ends
        /// true once channel one has been found with a full sample set or has been read, and the
        /// channel-two wait depends on it.
        /// </summary>
        private Boolean isCH1Available;
        /// <summary>
        /// Gate for ReadSlotXCoolidgeSamples, reset at every call. Nothing is dequeued unless it is
        /// true after the pre-check of both channels.
        /// </summary>
        private Boolean isAllDataAvailable;

        private CoolidgeDataPacket CL_datasamples;

        /// <summary>
        /// DataPacketClass object
        /// </summary>
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        /// <summary>
        /// Passed together with m_datapacket_CL into every slot read as the second packet argument.
        /// GetMultimode_DataPacket only ever returns m_datapacket_CL.
        /// </summary>
        public DataPacketClass m_datapacket_I = new DataPacketClass();

        /// <summary>
        /// AAY psm info list
        /// </summary>
        private List<object> lst_psmInfo { get; set; }

        /// <summary>
        /// data rate list
        /// </summary>
        private List<object> lst_dataRateInfo { get; set; }

        /// <summary>
        /// UART transfer class instance
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// M2M2 serializer class instance
        /// </summary>
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;

        /// <summary>
        /// driver class instance
        /// </summary>
        private DriverClass driverclass_inst = DriverClass.Instance;

        /// <summary>
        /// option byte defined as a bool array 
        /// </summary>
        private Boolean[] Multi_plotData = new Boolean[48];

        /// <summary>
        /// Building a parser sets the shared serializer to the ADPD4x00 application type and the
        /// shared driver view to Multimode. Both are singletons, so every other holder of them sees
        /// the change.
        /// </summary>
        public MultimodeDataParser()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00;
            driverclass_inst.m_currentview = DriverClass.CurrentView.Multimode;
        }

        /// <summary>
        /// Gets the Multimode Datapacket Class
        /// </summary>
        /// <returns></returns>
        public DataPacketClass GetMultimode_DataPacket()
        {
            // isDataAvailable is not reset between PSMs, so its final value depends on the ECG and
            // non-ECG rules applied to each PSM in turn.
            Boolean isSlotAvailable = false;
            Boolean isDataAvailable = false;


            try
            {
                // Both lists are fetched only while still null, which in practice means on the
                // first call. GetSlotInfo, and through it PacketizeMultimodeData, walks
                // lst_psmInfo as well, so those calls depend on this method having run at least
                // once.
                if (lst_psmInfo == null)
                {
                    lst_psmInfo = uarttransferclass.psmHandler_Inst.lst_PSMinfo;
                }
                if (lst_dataRateInfo == null)
                {
                    lst_dataRateInfo = uarttransferclass.psmHandler_Inst.lst_DataRate;
                }

                //Init Datapacket
                InitDataPacket(m_datapacket_CL);

                // Each PSM gets two passes over its slots: a readiness check that only looks at
                // queue counts, then, if that check passes, a dequeue of every slot of that PSM.
                foreach (var psmlistitem in lst_psmInfo)
                {
                    // get unique slot info
                    foreach (SlotInfo slotinfo in ((PSMInfo)psmlistitem).lst_slotinfo)
                    {
                        isSlotAvailable = IsSlotDataAvailable(slotinfo);


                        // A PSM counts as ECG when its name contains the substring ECG.
                        // String.Contains with one string argument compares ordinally, so the
                        // match is case-sensitive.
                        var e = ((PSMInfo)psmlistitem).PSM_Name.Contains("ECG");

                        // Non-ECG PSMs need every slot ready, so the scan stops at the first slot
                        // that is not ready. ECG PSMs need only one, so the scan stops at the
                        // first slot that is ready. For slots A and B with A ready and B not, a
                        // non-ECG PSM ends with false and an ECG PSM with true.
                        if (e == false)
                        {
                            if (isSlotAvailable == false)
                                break;
                        }
                        else
                        {
                            if (isSlotAvailable == true)
                                break;

                        }
                    }

                    // For an ECG PSM every slot is still passed to the dequeue, including those
                    // that were not ready. For those, ReadSlotXCoolidgeSamples finds too few
                    // samples, leaves the queues untouched and returns false.
                    if (isSlotAvailable)
                    {
                        // get unique slot info
                        foreach (SlotInfo slotinfo in ((PSMInfo)psmlistitem).lst_slotinfo)
                        {
                            Boolean iSDataAvailable = DequeueCoolidgeSlotSamples(slotinfo, ref m_datapacket_CL, ref m_datapacket_I);
                            var e = ((PSMInfo)psmlistitem).PSM_Name.Contains("ECG");
                            // For ECG PSMs the flag latches: once any slot has been read it stays
                            // true. For other PSMs each slot overwrites it, so the value after the
                            // PSM comes from its last slot and can replace a true left by an
                            // earlier PSM.
                            if (e == true)
                            {
                                if (isDataAvailable == false)
                                    isDataAvailable = iSDataAvailable;
                            }
                            else
                            {
                                isDataAvailable = iSDataAvailable;
                                if (iSDataAvailable == false)
                                    Console.WriteLine("Should not come here..-----> Data Read failed for Slot = " + slotinfo.ToString());

                            }

                        }
                    }
                    // Sets the readiness flag to true before the next PSM. A PSM whose slot list
                    // is empty then runs its empty dequeue pass instead of inheriting the previous
                    // PSM's result.
                    isSlotAvailable = true;
                }

                // The same m_datapacket_CL object is returned on every call, and InitDataPacket
                // overwrites it at the start of the next call. A caller must finish with it, for
                // example in PacketizeMultimodeData, before calling again. Null means no PSM
                // produced data or an exception was caught.
                if (isDataAvailable == true)
                    return m_datapacket_CL;
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetDatapacket API = " + ex); return null; }
            return null;
        }

        /// <summary>
        /// Init the Datapacket Structure
        /// </summary>
        /// <returns></returns>
        private void InitDataPacket(DataPacketClass datapacket)
        {
            // -1 marks every sample and per-slot timestamp as absent. PacketizeMultimodeData
            // treats any negative entry as no data, so only entries written by a slot read count.
            // ADPDCL_TS is not reset here.
            double initvalue = -1;
            for (int i = 0; i < datapacket.ADPDCL_DATA.Length; i++)
            {
                datapacket.ADPDCL_DATA[i] = initvalue;
            }
            for (int ii = 0; ii < datapacket.CoolidgeTimestamp.Length; ii++)
            {
                datapacket.CoolidgeTimestamp[ii] = initvalue;
            }
        }

        /// <summary>
        /// Check Slot data available
        /// </summary>
        /// <returns></returns>
        private Boolean IsSlotDataAvailable(SlotInfo slotInfo)
        {
            // Returns true only when channel one holds a full sample set and, if channel two is
            // enabled, channel two holds one too. A slot ID outside A to L, or a caught exception,
            // gives false.
            Boolean isSamplesCH1Available = false;
            Boolean isSamplesCH2Available = false;

            try
            {
                switch (slotInfo.Slot_UID)
                {
                    #region --- DequeueSlotXCoolidge

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_A:
                        // CheckSlotXCoolidgeStream only compares queue counts with the slot's
                        // sizes. Nothing is dequeued while checking.
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_A_Ch1, ref uarttransferclass.ADPDCL_Slot_A_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        // With channel two enabled, exactly one ready channel returns false, so
                        // neither queue is drained while the other lags. Both ready falls through
                        // to the channel-one test and returns true. Neither ready breaks out and
                        // returns false at the end.
                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    // Slots B to L repeat the slot A logic, each with its own pair of channel
                    // queues on the transfer class.
                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_B:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_B_Ch1, ref uarttransferclass.ADPDCL_Slot_B_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_C:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_C_Ch1, ref uarttransferclass.ADPDCL_Slot_C_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_D:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_D_Ch1, ref uarttransferclass.ADPDCL_Slot_D_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_E:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_E_Ch1, ref uarttransferclass.ADPDCL_Slot_E_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_F:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_F_Ch1, ref uarttransferclass.ADPDCL_Slot_F_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_G:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_G_Ch1, ref uarttransferclass.ADPDCL_Slot_G_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_H:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_H_Ch1, ref uarttransferclass.ADPDCL_Slot_H_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_I:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_I_Ch1, ref uarttransferclass.ADPDCL_Slot_I_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_J:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_J_Ch1, ref uarttransferclass.ADPDCL_Slot_J_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_K:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_K_Ch1, ref uarttransferclass.ADPDCL_Slot_K_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_L:
                        CheckSlotXCoolidgeStream(ref uarttransferclass.ADPDCL_Slot_L_Ch1, ref uarttransferclass.ADPDCL_Slot_L_Ch2,
                            ref isSamplesCH1Available, ref isSamplesCH2Available, slotInfo);

                        if (true == slotInfo.IsChannel2Enabled && (isSamplesCH1Available ^ isSamplesCH2Available))
                        {
                            return false;
                        }
                        if (isSamplesCH1Available == true)
                        {
                            return true;
                        }

                        break;
                    #endregion
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in IsSlotDataAvailable API = " + ex); }
            // Reached when channel one is short, when the slot ID matches no case, or after a
            // caught exception.
            return false;
        }

        /// <summary>
        /// Subscribe coolidge slot samples
        /// </summary>
        /// <returns></returns>
        private Boolean DequeueCoolidgeSlotSamples(SlotInfo slotInfo, ref DataPacketClass datapacket, ref DataPacketClass datapacketI)
        {
            // Each case passes the shared ADPDCL_Queue_I, the slot's own two channel queues and
            // the SlotType that fixes where in the packet the slot's six entries go. A slot ID
            // matching no case leaves the result false.
            Boolean isDataAvailable = false;

            try
            {
                switch (slotInfo.Slot_UID)
                {
                    #region --- DequeueSlotXCoolidge

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_A:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_A_Ch1, ref uarttransferclass.ADPDCL_Slot_A_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_A, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_B:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_B_Ch1, ref uarttransferclass.ADPDCL_Slot_B_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_B, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_C:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_C_Ch1, ref uarttransferclass.ADPDCL_Slot_C_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_C, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_D:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_D_Ch1, ref uarttransferclass.ADPDCL_Slot_D_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_D, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_E:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_E_Ch1, ref uarttransferclass.ADPDCL_Slot_E_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_E, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_F:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_F_Ch1, ref uarttransferclass.ADPDCL_Slot_F_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_F, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_G:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_G_Ch1, ref uarttransferclass.ADPDCL_Slot_G_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_G, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_H:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_H_Ch1, ref uarttransferclass.ADPDCL_Slot_H_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_H, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_I:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_I_Ch1, ref uarttransferclass.ADPDCL_Slot_I_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_I, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_J:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_J_Ch1, ref uarttransferclass.ADPDCL_Slot_J_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_J, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_K:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_K_Ch1, ref uarttransferclass.ADPDCL_Slot_K_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_K, slotInfo);
                        break;

                    case ADPD4k_SLOT_ID.ADPD4K_SLOT_L:
                        isDataAvailable = ReadSlotXCoolidgeSamples(ref uarttransferclass.ADPDCL_Queue_I, ref uarttransferclass.ADPDCL_Slot_L_Ch1, ref uarttransferclass.ADPDCL_Slot_L_Ch2
                        , ref datapacket, ref datapacketI, SlotType.Slot_L, slotInfo);
                        break;

                        #endregion
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in DeueueCoolidgeSamples API = " + ex); }
            return isDataAvailable;
        }

        /// <summary>
        /// Multimodes the start.
        /// </summary>
        /// <param name="lst_active_psm_id">The lst active PSM id.</param>
        /// <returns></returns>
        public Boolean OnStartMultimode(IList<int> lst_active_psm_id)
        {
            // The previous-timestamp array on the transfer class is cleared whether or not the
            // start command succeeded, but not when that command threw.
            Boolean isDataAvailable = false;

            try
            {
                isDataAvailable = uarttransferclass.psmHandler_Inst.Subscribe_Start_All_PSM(lst_active_psm_id);
                if (false == isDataAvailable) { Console.WriteLine("Start_PSM API Result Failed"); }

                Array.Clear(uarttransferclass.coolidgePrevious_ts, 0, uarttransferclass.coolidgePrevious_ts.Length);
            }
            catch (Exception ex) { Console.WriteLine("Exception in OnStartMultimode API = " + ex); }
            return isDataAvailable;
        }

        /// <summary>
        /// Slot C timestamp capture. GetSlotData stores the first nonzero slot C timestamp in TS1
        /// and the next one, which comes from a later packet, in TS2, then sets
        /// isTS_validation_completed so that no more are taken. OnStopMultimode resets all four
        /// fields.
        /// </summary>
        public bool isTS_validation_completed = false;
        public bool isTS1_set;
        public double TS1, TS2;

        /// <summary>
        /// Multimodes the stop.
        /// </summary>
        /// <param name="lst_active_psm_id">The lst active PSM id.</param>
        /// <returns></returns>
        public Boolean OnStopMultimode(IList<int> lst_active_psm_id)
        {
            Boolean isDataAvailable = false;

            try
            {
                // The timestamp-capture reset and the buffer clearing below run even when the stop
                // command reports false. They are skipped only if the call throws.
                isDataAvailable = uarttransferclass.psmHandler_Inst.Unsubscribe_Stop_All_PSM(lst_active_psm_id);
                if (false == isDataAvailable) { Console.WriteLine("Unsubscribe_Stop_All_PSM API Result Failed"); }

                isTS_validation_completed = false;
                
                isTS1_set = false;
                TS1= 0;
                TS2 = 0;

                //Clear Data Queues and other buffers 

                uarttransferclass.Discard_serialports();
                uarttransferclass.ClearDataQueue_Buffers();

            }
            catch (Exception ex) { Console.WriteLine("Exception in OnStartMultimode API = " + ex); }
            return isDataAvailable;
        }

        /// <summary>
        /// Multimodes the do clock calibration.
        /// </summary>
        /// <param name="clk_input">The CLK input.</param>
        /// <returns></returns>
        public Boolean DoClockCalibration_Multimode(ushort clk_input)
        {
            Boolean isCalibrated = false;
            try
            {
                // The command result is logged when it failed, and returned.
                isCalibrated = uarttransferclass.psmHandler_Inst.Do_Clock_Calibration(clk_input);
                if (false == isCalibrated) { Console.WriteLine("DoClockCalibration_Multimode API Result Failed"); }
            }
            catch (Exception ex) { Console.WriteLine("Exception in DoClockCalibration API = " + ex); }
            return isCalibrated;
        }

        /// <summary>
        /// Multimodes the set decimation.
        /// </summary>
        /// <param name="settingParam">The setting parameter.</param>
        /// <returns></returns>
        public Boolean SetDecMultimode(SettingsParam settingParam)
        {
            // The method returns false whatever the handler reports. A failure shows only as
            // console output.
            try
            {
                if (false == uarttransferclass.psmHandler_Inst.SetDecimation_PSM(settingParam)) { Console.WriteLine("SetDecMultimode API  Failed"); }
            }
            catch (Exception ex) { Console.WriteLine("Exception in SetDecMultimode API = " + ex); }
            return false;
        }

        /// <summary>
        /// Multimodes the set sys sample.
        /// </summary>
        /// <param name="SysFreq">The sys frequency.</param>
        /// <returns></returns>
        public Boolean SetSysSampleMultimode(int SysFreq)
        {
            // The frequency is passed to the handler unchanged. As with SetDecMultimode, the
            // return value is false in every case and a failure shows only on the console.
            try
            {
                if (false == uarttransferclass.psmHandler_Inst.SetHostFreq_PSM(SysFreq)) { Console.WriteLine("Unsubscribe_Stop_All_PSM API Result Failed"); }
            }
            catch (Exception ex) { Console.WriteLine("Exception in OnStartMultimode API = " + ex); }
            return false;
        }

        /// <summary>
        /// Multimodes the log.
        /// </summary>
        /// <returns></returns>
        public Boolean OnLogMultimode()
        {
            // Asks the handler to log its settings. The return value is always false, whether or
            // not logging worked.
            try
            {
                uarttransferclass.psmHandler_Inst.LogSettings();
            }
            catch (Exception ex) { Console.WriteLine("Exception in OnStartMultimode API = " + ex); }
            return false;
        }

        /// <summary>
        /// Sets the agc.
        /// </summary>
        /// <param name="agc_setting_info">The agc setting information.</param>
        /// <returns></returns>
        public Boolean Set_AGC(AGC_Params agc_setting_info)
        {
            try
            {
                // The status byte is cast straight to AGC_STATUS with no range check and sent with
                // SET_CONFIG for the given PSM. The method returns false in every case.
                if (false == uarttransferclass.psmHandler_Inst.Control_AGC(agc_setting_info.PSM_ID, CONFIG_ACTION.SET_CONFIG, (AGC_STATUS)agc_setting_info.agcStatusByte))
                    Console.WriteLine("EnDis_AGC API Result Failed");
            }
            catch (Exception ex) { Console.WriteLine("Exception in OnStartMultimode API = " + ex); }
            return false;
        }

        /// <summary>
        /// Sets the default dcfg.
        /// </summary>
        /// <returns></returns>
        public Boolean Set_Default_DCFG()
        {
            Boolean isSet = false;
            try
            {
                // Unlike the setters above, this one returns the handler's result, so a caller can
                // tell success from failure.
                isSet = uarttransferclass.psmHandler_Inst.SetDefaultDCFG();
                if (false == isSet) { Console.WriteLine("Set_Default_DCFG API Result Failed"); }
            }
            catch (Exception ex) { Console.WriteLine("Exception in Set_Default_DCFG API = " + ex); }
            return isSet;
        }

        /// <summary>
        /// Gets the agc.
        /// </summary>
        /// <param name="agc_setting_info">The agc setting information.</param>
        /// <returns></returns>
        public Boolean Get_AGC(AGC_Params agc_setting_info)
        {
            try
            {
                // Reads the AGC setting with GET_CONFIG. AGC_STATUS.DISABLE fills the status
                // argument, and nothing read is returned from here; the result is always false.
                if (false == uarttransferclass.psmHandler_Inst.Control_AGC(agc_setting_info.PSM_ID, CONFIG_ACTION.GET_CONFIG, AGC_STATUS.DISABLE))
                    Console.WriteLine("EnDis_AGC API Result Failed");
            }
            catch (Exception ex) { Console.WriteLine("Exception in OnStartMultimode API = " + ex); }
            return false;
        }

        /// <summary>
        /// Multimodes the packetize data.
        /// </summary>
        /// <param name="datapacket_CL">The datapacket cl.</param>
        /// <returns></returns>
        public List<object> PacketizeMultimodeData(DataPacketClass datapacket_CL)
        {
            // Returns null when the packet has no entry at or above zero. Otherwise it returns one
            // entry per slot ID from A to L that some PSM configures, in slot order. After a
            // caught exception the list holds whatever was added before it.
            List<object> lst_obj = new List<object>();

            try
            {
                CL_datasamples = new CoolidgeDataPacket();
                // The flag array is rebuilt at the packet's length, one flag per packet entry, so
                // it shares the six-per-slot layout that ReadSlotXCoolidgeSamples writes. Entries
                // left at -1 by InitDataPacket, or written as -1 for a zero size, give false. A
                // reading of 0 or more gives true.
                Multi_plotData = new Boolean[datapacket_CL.ADPDCL_DATA.Length];
                for (int i = 0; i < datapacket_CL.ADPDCL_DATA.Length; i++)
                {
                    if (datapacket_CL.ADPDCL_DATA[i] >= 0)
                        Multi_plotData[i] = true;
                    else
                        Multi_plotData[i] = false;
                }

                // With no readable entry, nothing is copied into cl_settings and those arrays are
                // left as they were.
                if (Multi_plotData.Contains(true) == false)
                    return null;

                //Convert Packet based on Slot Info
                GetADPDCLData(datapacket_CL);

                // Slot IDs are walked as consecutive ushort values from A to L. GetSlotInfo
                // filters out slots that no PSM uses, so unused slots produce no entry.
                for (ushort Slot_id = ADPD4k_SLOT_ID.ADPD4K_SLOT_A; Slot_id <= ADPD4k_SLOT_ID.ADPD4K_SLOT_L; Slot_id++)
                {
                    SlotInfo slotinfo = GetSlotInfo(Slot_id);

                    if (slotinfo != null)
                    {
                        // GetSlotData reads the cl_settings arrays that GetADPDCLData has just
                        // filled, not the packet itself. The positions written there and read here
                        // must stay in step.
                        ADPD4x00DataModel cl_model = GetSlotData(uarttransferclass.cl_settings.data_CH1
                            , uarttransferclass.cl_settings.data_CH2
                            , uarttransferclass.cl_settings.timeStamp
                            , Multi_plotData
                            , slotinfo);

                        // A null returned by GetSlotData after a caught exception is still added,
                        // so callers can meet null entries in the list.
                        lst_obj.Add(cl_model);
                    }

                }
                // Zeroes the three cl_settings arrays once all models are built. The models hold
                // their own copies of the double values, so they are unaffected.
                ClearDataPackets();
            }
            catch (Exception ex) { Console.WriteLine("Exception in PacketizeMultimodeData API = " + ex); }
            return lst_obj;
        }

        /// <summary>
        /// Gets the slot information.
        /// </summary>
        /// <param name="Slot_uid">The slot uid.</param>
        /// <returns></returns>
        private SlotInfo GetSlotInfo(ushort Slot_uid)
        {
            // Linear search through every PSM's slot list in order. If more than one PSM lists the
            // same UID, the first match wins, and null means no PSM uses the slot. If lst_psmInfo
            // has not yet been set by GetMultimode_DataPacket, the foreach throws and the caller's
            // catch handles it.
            List<SlotInfo> lst_slotinfo;
            foreach (var psmlistitem in lst_psmInfo)
            {
                lst_slotinfo = ((PSMInfo)psmlistitem).lst_slotinfo;
                foreach (SlotInfo slotinfoitem in lst_slotinfo)
                {
                    if (slotinfoitem.Slot_UID == Slot_uid)
                    {
                        return slotinfoitem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the data packets.
        /// </summary>
        private void ClearDataPackets()
        {
            try
            {
                Array.Clear(uarttransferclass.cl_settings.data_CH1, 0, uarttransferclass.cl_settings.data_CH1.Length);
                Array.Clear(uarttransferclass.cl_settings.data_CH2, 0, uarttransferclass.cl_settings.data_CH2.Length);
                Array.Clear(uarttransferclass.cl_settings.timeStamp, 0, uarttransferclass.cl_settings.timeStamp.Length);
            }
            catch (Exception ex) { Console.WriteLine("Exception in ClearDataPackets API = " + ex); }
        }

        /// <summary>
        /// Gets the slot data.
        /// </summary>
        /// <param name="CL_data_CH1">The cl data ch1.</param>
        /// <param name="CL_data_CH2">The cl data ch2.</param>
        /// <param name="CL_timeStamp">The cl time stamp.</param>
        /// <param name="Multi_plotData">The multi plot data.</param>
        /// <param name="slotInfo">The slot information.</param>
        /// <returns></returns>
        private ADPD4x00DataModel GetSlotData(double[] CL_data_CH1, double[] CL_data_CH2, double[] CL_timeStamp, Boolean[] Multi_plotData, SlotInfo slotInfo)
        {
            // GetIndex sets data_index and channel_index before each use. slot_index selects the
            // slot's block in both the flag layout and the value layout.
            Int32 data_index = 0, channel_index = 0, slot_index = 0;
            double current_ts = 0;
            bool isDataValid = false;
            try
            {
                ADPD4x00DataModel cl_model = new ADPD4x00DataModel();
                cl_model.Slot_UID = slotInfo.Slot_UID;

                // slot_index is the low four bits of the slot ID. Flags sit six per slot and
                // values three per slot per channel. For slot_index 2 and S1 (data_index 1,
                // channel_index 1), the flag is Multi_plotData[13] and the value is
                // CL_data_CH1[7].
                slot_index = (0xf & slotInfo.Slot_UID);

                #region Slot Channel 1 Data
                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.D1);
                // Each Analog.Views.SLOT_CHANNEL_TYPE gives two offsets. data_index (0 to 5) selects the flag
                // within the slot's six entries. channel_index (0 to 2) selects the value within
                // that channel's three entries.
                if (Multi_plotData[(slot_index * 6) + data_index])
                {
                    // Only channel-one entries set isDataValid and the timestamp; channel two
                    // changes neither. Each present channel-one entry whose timestamp is above
                    // zero overwrites TimeStamp, so lit takes precedence over signal, and signal
                    // over dark.
                    isDataValid = true;
                    cl_model.CH1_data.Dark = CL_data_CH1[(slot_index) * 3 + channel_index];
                    current_ts = CL_timeStamp[(slot_index) * 3 + channel_index];
                    if (current_ts > 0)
                        cl_model.TimeStamp = current_ts;
                }

                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.S1);
                if (Multi_plotData[(slot_index * 6) + data_index])
                {
                    isDataValid = true;
                    cl_model.CH1_data.Signal = CL_data_CH1[(slot_index) * 3 + channel_index];
                    current_ts = CL_timeStamp[(slot_index) * 3 + channel_index];
                    if (current_ts > 0)
                    {
                        cl_model.TimeStamp = current_ts;
                    }
                }

                GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.L1);
                if (Multi_plotData[(slot_index * 6) + data_index])
                {
                    isDataValid = true;
                    cl_model.CH1_data.Lit = CL_data_CH1[(slot_index) * 3 + channel_index];
                    current_ts = CL_timeStamp[(slot_index) * 3 + channel_index];
                    if (current_ts > 0)
                    {
                        cl_model.TimeStamp = current_ts;
                    }
                }
                #endregion

                #region TS Validation

                // Only slot C feeds the capture. A TimeStamp still equal to zero is skipped, so
                // TS1 and TS2 are the first two nonzero slot C timestamps. They come from two
                // separate packets, because each packet builds the slot C model once.
                if (isTS_validation_completed == false)
                {
                    if (isTS1_set == false && cl_model.Slot_UID == ADPD4k_SLOT_ID.ADPD4K_SLOT_C)
                    {
                        if (cl_model.TimeStamp != 0)
                        {
                            TS1 = cl_model.TimeStamp;
                            isTS1_set = true;
                            Console.WriteLine("TS1 = " + TS1);
                        }

                    }
                    else if (isTS1_set == true && cl_model.Slot_UID == ADPD4k_SLOT_ID.ADPD4K_SLOT_C)
                    {
                        if (cl_model.TimeStamp != 0)
                        {
                            TS2 = cl_model.TimeStamp;
                            Console.WriteLine("TS2 = " + TS2);
                            // Once this is set, the whole capture block is skipped for every later
                            // model until OnStopMultimode clears it.
                            isTS_validation_completed = true;
                        }
                    }

                }


                #endregion



                /********Second CH Data*******/
                if (slotInfo.IsChannel2Enabled == true)
                {
                    // Channel-two values are copied only for slots with channel two enabled.
                    // Otherwise the model's CH2_data keeps whatever it starts with, and
                    // isCh2Enabled is not set here.
                    cl_model.isCh2Enabled = true;
                    GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.D2);
                    if (Multi_plotData[(slot_index * 6) + data_index])
                    {
                        cl_model.CH2_data.Dark = CL_data_CH2[(slot_index) * 3 + channel_index];
                    }

                    GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.S2);
                    if (Multi_plotData[(slot_index * 6) + data_index])
                    {
                        cl_model.CH2_data.Signal = CL_data_CH2[(slot_index) * 3 + channel_index];
                    }

                    GetIndex(ref data_index, ref channel_index, Analog.Views.SLOT_CHANNEL_TYPE.L2);
                    if (Multi_plotData[(slot_index * 6) + data_index])
                    {
                        cl_model.CH2_data.Lit = CL_data_CH2[(slot_index) * 3 + channel_index];
                    }
                }

                // The model's availability flag reflects channel one only. A slot whose
                // channel-one entries are all absent is still returned, flagged false.
                cl_model.isDataAvailable = isDataValid;

                return cl_model;
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetSlotData API = " + ex); }
            return null;
        }

        /// <summary>
        /// Gets the index from slot channel.
        /// </summary>
        /// <param name="data_index">Index of the data.</param>
        /// <param name="channel_index">Index of the channel.</param>
        /// <param name="e_channelType">Type of the e channel.</param>
        private void GetIndex(ref int data_index, ref int channel_index, Analog.Views.SLOT_CHANNEL_TYPE e_channelType)
        {
            // Channel two uses the same channel_index as channel one because its values sit in a
            // separate array. Its flags follow channel one's in the same six-flag block, hence
            // data_index equals channel_index plus 3. Any other type leaves both ref arguments
            // unchanged, so the previous offsets would be reused.
            switch (e_channelType)
            {
                case Analog.Views.SLOT_CHANNEL_TYPE.D1:
                    {
                        data_index = 0;
                        channel_index = 0;
                    }
                    break;
                case Analog.Views.SLOT_CHANNEL_TYPE.S1:
                    {
                        data_index = 1;
                        channel_index = 1;
                    }
                    break;
                case Analog.Views.SLOT_CHANNEL_TYPE.L1:
                    {
                        data_index = 2;
                        channel_index = 2;
                    }
                    break;

                case Analog.Views.SLOT_CHANNEL_TYPE.D2:
                    {
                        data_index = 3;
                        channel_index = 0;
                    }
                    break;
                case Analog.Views.SLOT_CHANNEL_TYPE.S2:
                    {
                        data_index = 4;
                        channel_index = 1;
                    }
                    break;
                case Analog.Views.SLOT_CHANNEL_TYPE.L2:
                    {
                        data_index = 5;
                        channel_index = 2;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the coolidge data.
        /// </summary>
        /// <param name="datapacket_CL">The datapacket cl.</param>
        private void GetADPDCLData(DataPacketClass datapacket_CL)
        {
            // Copies each configured slot's packet block into cl_settings. For a slot whose
            // SlotType gives sample index 6 and channel index 3 (slot B in those tables), packet
            // entries 6 to 8 go to data_CH1 3 to 5 with their ADPDCL_TS timestamps. If channel two
            // is enabled, packet entries 9 to 11 go to data_CH2 3 to 5, without timestamps.
            int cur_index = 0, cur_index2 = 0;

            try
            {
                // Uses the same A-to-L walk as PacketizeMultimodeData. Entries of unused slots
                // keep what they held, which is zero after a previous PacketizeMultimodeData.
                for (ushort i = ADPD4k_SLOT_ID.ADPD4K_SLOT_A; i <= ADPD4k_SLOT_ID.ADPD4K_SLOT_L; i++)
                {
                    SlotInfo slotinfo = GetSlotInfo(i);

                    if (slotinfo != null)
                    {
                        // Low nibble 0 (slot A) maps to Slot_A, and the other sample code subtracts
                        // Slot_A to get back the zero-based index.
                        SlotType slotType = (SlotType)((0xf & i) + (int)SlotType.Slot_A);
                        cur_index = GetCoolidgeSampleIndex(slotType);
                        cur_index2 = GetCoolidgeChannelIndex(slotType);

                        // cur_index advances after each read, so channel one takes the first three
                        // packet entries of the block and channel two the next three. When channel
                        // two is off, those three entries are not read.
                        uarttransferclass.cl_settings.data_CH1[cur_index2] = datapacket_CL.ADPDCL_DATA[cur_index];
                        uarttransferclass.cl_settings.timeStamp[cur_index2] = datapacket_CL.ADPDCL_TS[cur_index++];
                        uarttransferclass.cl_settings.data_CH1[1 + cur_index2] = datapacket_CL.ADPDCL_DATA[cur_index];
                        uarttransferclass.cl_settings.timeStamp[1 + cur_index2] = datapacket_CL.ADPDCL_TS[cur_index++];
                        uarttransferclass.cl_settings.data_CH1[2 + cur_index2] = datapacket_CL.ADPDCL_DATA[cur_index];
                        uarttransferclass.cl_settings.timeStamp[2 + cur_index2] = datapacket_CL.ADPDCL_TS[cur_index++];

                        if (slotinfo.IsChannel2Enabled)
                        {
                            uarttransferclass.cl_settings.data_CH2[cur_index2] = datapacket_CL.ADPDCL_DATA[cur_index++];
                            uarttransferclass.cl_settings.data_CH2[1 + cur_index2] = datapacket_CL.ADPDCL_DATA[cur_index++];
                            uarttransferclass.cl_settings.data_CH2[2 + cur_index2] = datapacket_CL.ADPDCL_DATA[cur_index++];
                        }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetADPDCLData API = " + ex.ToString()); }
        }

        /// <summary>
        /// Gets the PPG debug information.
        /// </summary>
        /// <returns></returns>
        public List<object> GetPPG_DebugInfo()
        {
            // Takes at most one record per call. It returns null when the queue is missing or
            // empty, and otherwise a one-element list.
            List<object> lst_obj = null;
            PPG_DebugStream data_model = null;
            try
            {
                if (uarttransferclass.PPG_DebugInfo_Queue != null)
                {
                    if (uarttransferclass.PPG_DebugInfo_Queue.IsEmpty == false)
                    {
                        double[] PPGDebugInfo;

                        uarttransferclass.PPG_DebugInfo_Queue.TryDequeue(out PPGDebugInfo);

                        lst_obj = new List<object>();
                        data_model = new PPG_DebugStream();
                        // The record is a flat double array: timestamp, library state, heart rate,
                        // confidence, HR type and RR interval, then ten debug words at indices 6
                        // to 15, so it must hold at least 16 values. Integer fields are filled by
                        // casting, which drops any fractional part.
                        data_model.TIMESTAMP = (UInt32)PPGDebugInfo[0];
                        data_model.ADPD_LIBSTATE = (UInt16)PPGDebugInfo[1];
                        data_model.HR = PPGDebugInfo[2];
                        data_model.CONFIDENCE = PPGDebugInfo[3];
                        data_model.HR_TYPE = (UInt16)PPGDebugInfo[4];
                        data_model.RR_INTERVEL = (UInt16)PPGDebugInfo[5];
                        for (int i = 0; i < 10; i++)
                        {
                            data_model.DEBUG_INFO[i] = (UInt16)PPGDebugInfo[i + 6];
                        }
                        lst_obj.Add(data_model);
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetPPG_DebugInfo API = " + ex); }
            return lst_obj;

        }
        /// <summary>
        /// Gets the spo2 debug information.
        /// </summary>
        /// <returns></returns>
        public List<object> GetSpo2_DebugInfo()
        {
            // Same one-record pattern as GetPPG_DebugInfo: null when the queue is missing or
            // empty, otherwise a one-element list.
            List<object> lst_obj = null;
            Spo2_DebugStream data_model = null;
            try
            {
                if (uarttransferclass.SPO2_DEBUGQueue_Multimode != null)
                {
                    if (uarttransferclass.SPO2_DEBUGQueue_Multimode.IsEmpty == false)
                    {
                        double[] Spo2DebugInfo;

                        uarttransferclass.SPO2_DEBUGQueue_Multimode.TryDequeue(out Spo2DebugInfo);

                        lst_obj = new List<object>();
                        data_model = new Spo2_DebugStream();
                        // The record holds timestamp, HR, SpO2 and ROR at indices 0 to 3. Each is
                        // cast to an integer type, so fractions are dropped.
                        data_model.TIMESTAMP = (UInt32)Spo2DebugInfo[0];
                        data_model.HR = (UInt16)Spo2DebugInfo[1];
                        data_model.SPO2 = (UInt16)Spo2DebugInfo[2];
                        data_model.ROR = (UInt16)Spo2DebugInfo[3];

                        lst_obj.Add(data_model);
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetSpo2_DebugInfo API = " + ex); }
            return lst_obj;

        }

        /// <summary>
        /// Gets the adxl data.
        /// </summary>
        /// <returns></returns>
        public List<object> GetADXLData()
        {
            // Returns a one-element list only when TryDequeue actually yields a record, and null
            // otherwise. The record is passed on exactly as dequeued.
            List<object> lst_obj = null;
            ADXLStreamData data_model = null;
            try
            {
                if (uarttransferclass.ADXL_DataQueue != null)
                {
                    if (uarttransferclass.ADXL_DataQueue.IsEmpty == false)
                    {
                        if (uarttransferclass.ADXL_DataQueue.TryDequeue(out data_model))
                        {
                            lst_obj = new List<object>();
                            lst_obj.Add(data_model);
                        }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetPPG_DebugInfo API = " + ex); }
            return lst_obj;
        }

        /// <summary>
        /// Coolidge Dequeue
        /// </summary>
        /// <param name="ADPDCL_Slot"></param>
        /// <param name="data_length"></param>
        /// <param name="datapacket"></param>
        /// <param name="position"></param>
        public void Cl_data_Dequeue(ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot, Int32 data_length, ref DataPacketClass datapacket
            , Int32 position, Int32 slotIndex)
        {
            // Each call takes at most one element from the queue and writes its value and
            // timestamp at the given packet position. It also stores that timestamp in
            // CoolidgeTimestamp[slotIndex], so after a slot read that entry holds the timestamp of
            // the last element taken for the slot.
            DataPacketClass.CoolidgeData data;

            double data_adpd = 0;
            double dTimestamp = 0;

            ADPDCL_Slot.TryDequeue(out data);

            data_adpd = data.adpd_data;
            dTimestamp = data.Timestamp;

            datapacket.ADPDCL_DATA[position] = data_adpd;
            datapacket.ADPDCL_TS[position] = dTimestamp;
            datapacket.CoolidgeTimestamp[slotIndex] = dTimestamp;
        }

        /// <summary>
        /// Check Slot Xcoolidge stream to validate the avaliability of samples to dequeue
        /// </summary>
        /// <param name="ADPDCL_Slot_X_Ch1"></param>
        /// <param name="ADPDCL_Slot_X_Ch2"></param>
        /// <param name="isSamplesCH1Available"></param>
        /// <param name="isSamplesCH2Available"></param>
        /// <param name="slotInfo"></param>
        private void CheckSlotXCoolidgeStream(ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch1
            , ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch2
            , ref Boolean isSamplesCH1Available, ref Boolean isSamplesCH2Available, SlotInfo slotInfo)
        {
            // Both flags start false, so a null queue, or a disabled channel two, reports not
            // ready. A channel is ready when its queue count reaches DarkSize + SignalSize +
            // LitSize. With sizes 1, 1 and 1, a queue of 2 is not ready and a queue of 3 is.
            try
            {
                isSamplesCH1Available = false;
                isSamplesCH2Available = false;

                if (ADPDCL_Slot_X_Ch1 != null)
                {
                    // The field keeps only the most recent count, which is channel two's whenever
                    // that channel is checked.
                    TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch1.Count;
                    if (TotalNumberOfBytesIn_ADPDCLQueue >= (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                    {
                        isSamplesCH1Available = true;
                    }
                    else
                    {
                        isSamplesCH1Available = false;
                    }
                }

                // Channel two is examined only when the slot has it enabled. Otherwise its flag
                // stays false, and IsSlotDataAvailable then ignores it.
                if (true == slotInfo.IsChannel2Enabled)
                {
                    if (ADPDCL_Slot_X_Ch2 != null)
                    {
                        TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch2.Count;
                        if (TotalNumberOfBytesIn_ADPDCLQueue >= (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                        {
                            isSamplesCH2Available = true;
                        }
                        else
                        {
                            isSamplesCH2Available = false;
                        }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in SlotXCoolidgeStream API = " + ex.ToString()); }
        }

        /// <summary>
        /// Read slot Xontinous samples
        /// </summary>
        /// <param name="ADPDCL_Queue_I"></param>
        /// <param name="ADPDCL_Slot_X_Ch1"></param>
        /// <param name="ADPDCL_Slot_X_Ch2"></param>
        /// <param name="datapacket"></param>
        /// <param name="StreamType"></param>
        /// <returns></returns>
        private Boolean ReadSlotXCoolidgeSamples(ref ConcurrentQueue<double> ADPDCL_Queue_I, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch1
            , ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch2
            , ref DataPacketClass datapacket
            , ref DataPacketClass datapacketI
            , SlotType StreamType
            , SlotInfo slotInfo)
        {
            // The three state fields are reset on every call, so the return value reflects this
            // slot only.
            isCH1Available = false;
            isAllDataAvailable = false;
            coolidgeReadStatus = false;

            int ADPDqueue_index = 0;
            
            try
            {
                // ADPDqueue_index starts at the slot's six-entry block. Channel one fills its
                // first three entries and channel two the next three, in dark, signal, lit order.
                ADPDqueue_index = GetCoolidgeSampleIndex(StreamType);

                // Pre-check: data is read only when channel one has a full set and, if channel two
                // is enabled with a non-null queue, channel two has one too. A null channel-two
                // queue does not block reading channel one, but a null channel-one queue blocks
                // both.
                if (ADPDCL_Slot_X_Ch1 != null)
                {
                    if (ADPDCL_Slot_X_Ch1.Count >= (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                    {
                        isCH1Available = true;
                        isAllDataAvailable = true;
                    }
                    if (true == slotInfo.IsChannel2Enabled)
                    {
                        if (ADPDCL_Slot_X_Ch2 != null)
                        {
                            if (ADPDCL_Slot_X_Ch2.Count >= (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                            {
                                if (isCH1Available == true)
                                    isAllDataAvailable = true;
                            }
                            else
                            {
                                // A short channel two clears the flag that channel one set, so
                                // neither channel is read on this call and both queues keep their
                                // samples.
                                isAllDataAvailable = false;
                            }
                        }
                    }
                }

                if (isAllDataAvailable == true)
                {
                    if (ADPDCL_Slot_X_Ch1 != null)
                    {
                        // Each non-zero size takes one element, in dark, signal, lit order, so the
                        // first element dequeued is stored as dark. A zero size consumes nothing
                        // and writes -1 with timestamp 0, which PacketizeMultimodeData treats as
                        // absent. With DarkSize 0 and the other sizes non-zero, slot A's block
                        // gets -1 at entry 0 and queue elements at entries 1 and 2.
                        if (ADPDCL_Slot_X_Ch1.Count >= (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                        {
                            if (slotInfo.DarkSize > 0)
                            {
                                Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch1
                                , slotInfo.DarkSize, ref datapacket
                                , ADPDqueue_index++, ((int)StreamType - (int)SlotType.Slot_A));
                            }
                            else
                            {
                                datapacket.ADPDCL_DATA[ADPDqueue_index] = -1;
                                datapacket.ADPDCL_TS[ADPDqueue_index++] = 0;
                            }


                            if (slotInfo.SignalSize > 0)
                            {
                                Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch1
                                , slotInfo.SignalSize, ref datapacket
                                , ADPDqueue_index++, ((int)StreamType - (int)SlotType.Slot_A));
                            }
                            else
                            {
                                datapacket.ADPDCL_DATA[ADPDqueue_index] = -1;
                                datapacket.ADPDCL_TS[ADPDqueue_index++] = 0;
                            }


                            if (slotInfo.LitSize > 0)
                            {
                                Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch1
                                , slotInfo.LitSize, ref datapacket
                                , ADPDqueue_index++, ((int)StreamType - (int)SlotType.Slot_A));
                            }
                            else
                            {
                                datapacket.ADPDCL_DATA[ADPDqueue_index] = -1;
                                datapacket.ADPDCL_TS[ADPDqueue_index++] = 0;
                            }

                            // Marks channel one as read. The short wait for channel two below
                            // depends on this flag.
                            isCH1Available = true;
                            coolidgeReadStatus = true;
                        }
                        else
                        {
                            // If channel one is short at this point, its three entries are skipped
                            // and the slot's latest timestamp is set to 0.
                            ADPDqueue_index += 3;
                            datapacket.CoolidgeTimestamp[((int)StreamType - (int)SlotType.Slot_A)] = 0;
                        }
                    }

                    // Channel two is read whenever it is enabled and its queue exists, whether or
                    // not channel one's recheck passed.
                    if (true == slotInfo.IsChannel2Enabled)
                    {
                        if (ADPDCL_Slot_X_Ch2 != null)
                        {
                            Int32 size = ADPDCL_Slot_X_Ch2.Count;

                            // When channel one was read but channel two is still short, the reader
                            // sleeps 3 ms once and counts again. If channel two is still short,
                            // its entries are skipped even though channel one's samples have
                            // already been taken.
                            if (isCH1Available == true)
                            {
                                if (size < (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                                {
                                    Thread.Sleep(3);
                                }
                            }

                            size = ADPDCL_Slot_X_Ch2.Count;

                            if (size >= (slotInfo.DarkSize + slotInfo.SignalSize + slotInfo.LitSize))
                            {
                                if (slotInfo.DarkSize > 0)
                                {
                                    Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch2
                                    , slotInfo.DarkSize, ref datapacket
                                    , ADPDqueue_index++, ((int)StreamType - (int)SlotType.Slot_A));
                                }
                                else
                                {
                                    // Unlike channel one, a zero size here writes only -1. The
                                    // matching ADPDCL_TS entry is left as it was.
                                    datapacket.ADPDCL_DATA[ADPDqueue_index++] = -1;
                                }


                                if (slotInfo.SignalSize > 0)
                                {
                                    Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch2
                                    , slotInfo.SignalSize, ref datapacket
                                    , ADPDqueue_index++, ((int)StreamType - (int)SlotType.Slot_A));
                                }
                                else
                                {
                                    datapacket.ADPDCL_DATA[ADPDqueue_index++] = -1;
                                }


                                if (slotInfo.LitSize > 0)
                                {
                                    Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch2
                                    , slotInfo.LitSize, ref datapacket
                                    , ADPDqueue_index++, ((int)StreamType - (int)SlotType.Slot_A));
                                }
                                else
                                {
                                    datapacket.ADPDCL_DATA[ADPDqueue_index++] = -1;
                                }

                                // The read status becomes true when either channel was read, so a
                                // true result does not mean both channels were read.
                                coolidgeReadStatus = true;

                            }
                            else
                            {
                                // Same skip as channel one: three entries are passed over and the
                                // slot's latest timestamp is set to 0, overwriting any value
                                // channel one just stored.
                                ADPDqueue_index += 3;
                                datapacket.CoolidgeTimestamp[((int)StreamType - (int)SlotType.Slot_A)] = 0;
                            }
                        }
                    }

                }

            }
            catch (Exception ex) { Console.WriteLine("Exception in ReadSlotXCoolidgeSamples API = " + ex.ToString()); }
            return coolidgeReadStatus;
        }

        /// <summary>
        /// Gets the coolidge sample index.
        /// </summary>
        /// <param name="streamType">Type of the stream.</param>
        /// <returns></returns>
        public Int32 GetCoolidgeSampleIndex(SlotType streamType)
        {
            // Start of a slot's block in the packet, at six entries per slot, so slot A starts at
            // 0 and slot L at 66 (11 × 6). Any SlotType outside A to L gives 0, the same as slot
            // A.
            Int32 cl_index = 0;

            try
            {
                switch (streamType)
                {
                    case SlotType.Slot_A:
                        {
                            cl_index = 0;
                        }
                        break;
                    case SlotType.Slot_B:
                        {
                            cl_index = 6;
                        }
                        break;
                    case SlotType.Slot_C:
                        {
                            cl_index = 12;
                        }
                        break;
                    case SlotType.Slot_D:
                        {
                            cl_index = 18;
                        }
                        break;
                    case SlotType.Slot_E:
                        {
                            cl_index = 24;
                        }
                        break;
                    case SlotType.Slot_F:
                        {
                            cl_index = 30;
                        }
                        break;
                    case SlotType.Slot_G:
                        {
                            cl_index = 36;
                        }
                        break;
                    case SlotType.Slot_H:
                        {
                            cl_index = 42;
                        }
                        break;
                    case SlotType.Slot_I:
                        {
                            cl_index = 48;
                        }
                        break;
                    case SlotType.Slot_J:
                        {
                            cl_index = 54;
                        }
                        break;
                    case SlotType.Slot_K:
                        {
                            cl_index = 60;
                        }
                        break;
                    case SlotType.Slot_L:
                        {
                            cl_index = 66;
                        }
                        break;
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString()); }
            return cl_index;
        }

        /// <summary>
        /// Gets the coolidge channel index.
        /// </summary>
        /// <param name="streamType">Type of the stream.</param>
        /// <returns></returns>
        public Int32 GetCoolidgeChannelIndex(SlotType streamType)
        {
            // Start of a slot's three entries in each cl_settings channel array. At three entries
            // per slot this is half the packet offset, so slot L starts at 33. Any other SlotType
            // gives 0.
            Int32 cl_index = 0;

            try
            {
                switch (streamType)
                {
                    case SlotType.Slot_A:
                        {
                            cl_index = 0;
                        }
                        break;
                    case SlotType.Slot_B:
                        {
                            cl_index = 3;
                        }
                        break;
                    case SlotType.Slot_C:
                        {
                            cl_index = 6;
                        }
                        break;
                    case SlotType.Slot_D:
                        {
                            cl_index = 9;
                        }
                        break;
                    case SlotType.Slot_E:
                        {
                            cl_index = 12;
                        }
                        break;
                    case SlotType.Slot_F:
                        {
                            cl_index = 15;
                        }
                        break;
                    case SlotType.Slot_G:
                        {
                            cl_index = 18;
                        }
                        break;
                    case SlotType.Slot_H:
                        {
                            cl_index = 21;
                        }
                        break;
                    case SlotType.Slot_I:
                        {
                            cl_index = 24;
                        }
                        break;
                    case SlotType.Slot_J:
                        {
                            cl_index = 27;
                        }
                        break;
                    case SlotType.Slot_K:
                        {
                            cl_index = 30;
                        }
                        break;
                    case SlotType.Slot_L:
                        {
                            cl_index = 33;
                        }
                        break;
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString()); }
            return cl_index;
        }
    }
}

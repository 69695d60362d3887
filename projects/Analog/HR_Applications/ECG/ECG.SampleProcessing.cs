/*
 * Per-sample processing for the ECG view: it pulls one slot's values out of incoming data packets,
 * converts them to microvolts when that unit is on, subtracts a Q-offset baseline, and passes ECG
 * values to the current QRS detector plugin to get a heart rate. It also decodes interrupt-status
 * words into a lead-on/lead-off flag and drives the lead indicator and heart-rate labels. The
 * remaining members are handlers for the slot and filter combo boxes and for the graph context
 * menu. State is shared through uarttransferclass, highlevelwindow and m_driverclass, and through
 * fields such as icount and is_QoffsetOFF, which the filter handler resets and ApplyQOffset
 * advances. The plugin must be configured with Init_ECG_ALGO before GetHR_AlgoECG is fed samples,
 * and choosing a slot clears the uV-initialised flag until UpdateUVParameter succeeds again.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.QRSDetector;
using Analog.Views;
using static Analog.Views.HR_Applications;
using static Analog.Views.TemplateViewClass;
using MetroFramework;
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace HR_Applications.ECG
{
    public partial class ECG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        /// <summary>
        /// Sets up uV conversion parameters for all twelve slots and reports whether that worked.
        /// Both branches of the tab-name check run the same loop and differ only in the text they
        /// log. The return value and UVCalculation.isuVInitDone come from the last inituVParameters
        /// call, which is the one for SLOT_L. After the setup, the ADPDCL settings are logged
        /// whenever a raw-data file writer exists, whether or not the setup succeeded.
        /// </summary>
        private bool UpdateUVParameter()
        {
            bool bInitDone = false;
            try
            {
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    try
                    {
                        bool bSlotDone = false;
                        // Incrementing the char twelve times gives 'A' through 'L', so the calls
                        // use the names "SLOT_A" to "SLOT_L".
                        char chrSlotStart = 'A';
                        for (int i = 1; i <= 12; i++)
                        {
                            bSlotDone = m_UVCalc.inituVParameters(("SLOT_" + chrSlotStart));
                            chrSlotStart++;
                        }

                        // bSlotDone is overwritten on each pass, so only the final slot's result
                        // reaches this check.
                        if (bSlotDone)
                        {
                            // The static flag is shared with every user of UVCalculation, and it
                            // is set only here and in the matching branch below.
                            UVCalculation.isuVInitDone = true;
                            bInitDone = true;
                        }
                        else
                        {
                            Console.WriteLine("uV Init Failed in UpdateUVParameter API in smoke.cs ");
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + ex);
                    }
                }
                else
                {
                    try
                    {
                        bool bSlotDone = false;
                        char chrSlotStart = 'A';
                        for (int i = 1; i <= 12; i++)
                        {
                            bSlotDone = m_UVCalc.inituVParameters(("SLOT_" + chrSlotStart));
                            chrSlotStart++;
                        }
                        if (bSlotDone)
                        {
                            UVCalculation.isuVInitDone = true;
                            bInitDone = true;
                        }
                        else
                        {
                            Console.WriteLine("CTR Init Failed in UpdateCTRParameter API in smoke.cs ");
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in UpdateCTRParameter API in Smoke view class " + ex);
                    }
                }
                // Settings are logged only while raw data is being recorded, and this step runs
                // after the parameter setup.
                if (uarttransferclass.rawdataFileWriter != null)
                {
                    uarttransferclass.ADPDCL_Log_Settings();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + ex);
            }
            return bInitDone;
        }


        /// <summary>
        /// Handles a new slot choice. The uV flag is cleared first, so no conversion runs with the
        /// old slot's parameters until UpdateUVParameter finishes. Slot B is forced to "PLOT_OFF",
        /// so only one slot is plotted. The graphs are rebuilt before the parameters are set up
        /// again, and the high-level window learns the active slot last.
        /// </summary>
        private void cmb_getSlot_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UVCalculation.isuVInitDone = false;

                // On VSM2 hardware the command generator is pointed at the ADPD sensor application
                // before the slot settings are stored.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM2)
                {
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                }

                uarttransferclass.SlotA_Adpdcl = cmb_getSlot_A.Text;
                uarttransferclass.SlotB_Adpdcl = "PLOT_OFF";
                slot_Graph_Disp();
                GraphGUI_Update(cmb_getSlot_A.Text, "PLOT_OFF");
                GraphRedraw();

                // plot_a and plot_b repeat the slot choice already stored in SlotA_Adpdcl and
                // SlotB_Adpdcl.
                uarttransferclass.plot_a = cmb_getSlot_A.Text.ToString();
                uarttransferclass.plot_b = "PLOT_OFF";

                UpdateUVParameter();
                highlevelwindow.UpdateActiveSlot();

            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }

        /// <summary>
        /// Applies the chosen filter to the live stream. It stores the pass type, rebuilds the
        /// shared MathOperation.activeFilterInst with the tap count from nud_filtertap, and
        /// restarts the warm-up count.
        /// </summary>
        private void cmb_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Analog.Views.TemplateViewClass.eFilter_PassType = mathOperationInst.GetFilterType(cmb_Filter.Text);
                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInst, MathOperation.MathSourceType.Source_LiveStreaming);
                // Resetting icount restarts ApplyQOffset's count of samples used to let the filter
                // settle.
                icount = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void DebugOpen()
        {
        }

        /// <summary>
        /// Turns the ECG setup controls back on unless a log file is open and the ECG application
        /// is in the subscriber list; both must hold to keep them disabled. The waiting indicator
        /// and the electrode hint are hidden in every case.
        /// </summary>
        public void Enable_UI_Control()
        {
            try
            {
                if (!uarttransferclass.is_LogfileOpen || !uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    cb_ECG_ADC_Selection.Enabled = true;
                    cb_fs_selection.Enabled = true;
                    cb_ecgtype.Enabled = true;
                    cmb_electrode_type.Enabled = true;
                }

                pb_hr_waiting.Visible = false;
                lbl_electrode_info.Visible = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Copies one slot's values from the packets into CLsample, at the position m_driverclass
        /// gives for SLOTX. When GetI_X is positive, a single impulse value is read from
        /// ADPDCL_DATA_I at index/4; for example, index 12 reads element 3. Otherwise six values in
        /// a row are read from ADPDCL_DATA, in the order D1, S1, L1, D2, S2, L2. The method returns
        /// false when the packet needed for that mode is null.
        /// </summary>
        private bool GetSlotA_TimeView(ref CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I, int GetI_X, M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX)
        {
            bool bGotSample = true;
            int index = 0;
            try
            {
                index = m_driverclass.GetCoolidgeSampleIndex((SLOTX));
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                    {
                        CLsample.Impulse1 = datapacket_I.ADPDCL_DATA_I[((index) / 4)];
                    }
                    else
                    {
                        bGotSample = false;
                    }
                }
                else
                {
                    if (datapacket_CL != null)
                    {
                        // The post-increments walk six consecutive entries, so the packet must
                        // hold at least index+6 values for this slot.
                        CLsample.strm1_D1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_S1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_L1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_D2 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_S2 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_L2 = datapacket_CL.ADPDCL_DATA[index++];
                    }
                    else
                    {
                        bGotSample = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // When an exception is caught, bGotSample keeps its current value, so the method
                // can still return true after logging.
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }

            return bGotSample;
        }


        /// <summary>
        /// Dispatches a slot name from "SLOT_A" to "SLOT_L" to GetSlotA_TimeView, passing that
        /// slot's impulse setting from the command serializer and its COOLIDGE_SLOT value. The
        /// method returns false only when the extraction reports a missing packet. An unknown name
        /// matches no case and returns true without touching CL_datasamples.
        /// </summary>
        private bool GetCoolidgeParameters_SlotA(string SlotName, ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            try
            {
                switch (SlotName)
                {
                    case "SLOT_A":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_A, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_B":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_B, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_C":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_C, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_D":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_D, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_E":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_E, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_F":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_F, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_G":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_G, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_H":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_H, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_I":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_I, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I))
                            {
                                return false;
                            }
                        }
                        break;

                    case "SLOT_J":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_J, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_K":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_K, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K))
                            {
                                return false;
                            }
                        }
                        break;
                    case "SLOT_L":
                        {
                            if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_L, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L))
                            {
                                return false;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeParameters_SlotA API = " + ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Feeds one ECG sample to the QRS detector for the selected ECG type and returns the heart
        /// rate it reports. The sample counter the detector fills in is thrown away. The result is
        /// 0 when no plugin is loaded, when cb_ecgtype matches neither the Sport nor the Monitor
        /// constant, or when the plugin throws.
        /// </summary>
        private uint GetHR_AlgoECG(uint value)
        {
            /* for ECG */
            uint SampleCount = 0, HR = 0;
            try
            {
                if (currentEcgPlugin == null)
                {
                    return 0;
                }


                if (cb_ecgtype.Text == ECG_TYPE_SPORT)
                {
                    currentEcgPlugin.ecg_QRSdetector_Sport(value, ref SampleCount, ref HR);
                }
                else if (cb_ecgtype.Text == ECG_TYPE_MONITOR)
                {
                    currentEcgPlugin.ecg_QRSdetector_Monitor(value, ref SampleCount, ref HR);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return (HR);
        }

        

        /// <summary>
        /// Configures the current ECG plugin. Config slot 0 gets the frequency and slot 1 gets the
        /// median, and both writes must come before ecg_Init. The values are passed by reference,
        /// so the caller's variables reflect anything the plugin writes back.
        /// </summary>
        private void Init_ECG_ALGO(ref uint frequency, ref uint median)
        {
            try
            {
                currentEcgPlugin.ecg_ConfigWrite(0, ref frequency);
                currentEcgPlugin.ecg_ConfigWrite(1, ref median);
                currentEcgPlugin.ecg_Init();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Converts Sample in place to microvolts when isUVEnabled is true, using the active slot,
        /// the enabled channel and the high-level window's constant capacitance. The CTR and PTR
        /// flags are accepted but not read, so with uV off the sample is returned unchanged.
        /// </summary>
        private void CalculateUNIT(ref double Sample, bool isCTREnabled, bool isPTREnabled, bool isUVEnabled, string ActiveSlot, UVCalculation.ENABLED_CHANNEL enabledChannel)
        {
            try
            {
                if (isUVEnabled)
                {
                    Sample = UVCalculation.CalculateuVParameters(Sample, ActiveSlot, enabledChannel, highlevelwindow.constantCap);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + ex);
            }

        }
        /// <summary>
        /// Subtracts a baseline from an ECG sample. Returns false when the sample should be dropped
        /// while the baseline is still being collected, and true otherwise. With a filter active,
        /// the first filterTapECG samples after a reset only advance icount, and the sample passes
        /// through unchanged until is_QoffsetOFF is cleared. After that, dark/signal/lit triples
        /// are stored until the slot's dark list holds sampleQOffset entries. From then on, the
        /// mean of the stored signal values, scaled back up by the pulse count, is subtracted from
        /// each sample.
        /// </summary>
        protected bool ApplyQOffset(ref double ECG)
        {
            M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
            int index = 0;
            int num_of_pulse = 0;
            try
            {
                // The warm-up count applies only when a filter is set. With no filter,
                // is_QoffsetOFF is never cleared here.
                if (uarttransferclass.filterTypeECG != (int)FILTER_TYPE.NONE)
                {
                    if (is_QoffsetOFF)
                    {
                        if (icount < uarttransferclass.filterTapECG)
                        {
                            icount++;
                        }
                        else
                        {
                            is_QoffsetOFF = false;
                        }
                    }

                }

                if (!is_QoffsetOFF)
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM2)
                    {
                        // CoolidgeStream1_SlotNum is 1-based, and GetSlot and numOfPulse use
                        // 0-based positions, hence the -1.
                        SLOTX = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                        index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                        num_of_pulse = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream1_SlotNum - 1];
                        // listX_slot holds three lists per slot starting at index: dark, signal,
                        // lit. The count check reads the dark list, and the post-increment moves
                        // index so the average is taken over the signal list.
                        if (uarttransferclass.listX_slot[index++].Count == sampleQOffset)
                        {
                            // Worked example: signal averages of 250 stored per pulse with
                            // num_of_pulse 4 give tempX1 = 1000, which is subtracted from ECG.
                            CL_datasamples.tempX1 = (double)(uarttransferclass.listX_slot[index].Average() * num_of_pulse);
                            ECG = ECG - CL_datasamples.tempX1;
                        }
                    }
                    else
                    {
                        // Without VSM2, slot A is always used and the pulse count is taken as 1,
                        // so stored values are not rescaled.
                        SLOTX = GetSlot(0);
                        index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                        num_of_pulse = 1;
                        if (uarttransferclass.listX_slot[index++].Count == sampleQOffset)
                        {
                            ECG = ECG - (uarttransferclass.listX_slot[index].Average() * num_of_pulse);
                        }
                    }
                    // index is reset because the branches above moved it past the dark list.
                    index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                    // This check comes after the subtraction check, so the sample that fills the
                    // buffer is also stored and dropped; offset subtraction starts with the next
                    // call.
                    if (uarttransferclass.listX_slot[index].Count < sampleQOffset)
                    {
                        // Values are stored divided by the pulse count, which is why the average
                        // is multiplied by num_of_pulse when it is applied.
                        qdataDark1 = (double)(dataDark1 / num_of_pulse);
                        qdataSignal1 = (double)(ECG / num_of_pulse);
                        qdataLit1 = (double)(dataLit1 / num_of_pulse);

                        uarttransferclass.listX_slot[index++].Add(qdataDark1);
                        uarttransferclass.listX_slot[index++].Add(qdataSignal1);
                        uarttransferclass.listX_slot[index++].Add(qdataLit1);
                        index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                        if (isLogEnabled)
                        {
                            // The Q-offset settings are logged once, on the sample that brings the
                            // dark list to exactly sampleQOffset.
                            if (uarttransferclass.listX_slot[index].Count == sampleQOffset)
                            {
                                uarttransferclass.QOffset_SettingsADPDCL();
                            }
                        }
                        return false;
                        /* inits throw away data until filter values are obtained */
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in applyQOffset API = " + ex);
            }
            return true;
        }


        /// <summary>
        /// Reads the seven interrupt-status words from the front of ADPDCL_INT_STATUS into both
        /// CL_datasamples and intStatusData. It then lets the high-level window decide whether they
        /// are a valid status update and, if so, derives isLeadON from the level bits. The result
        /// is kept in the isIntStatus field and returned. A null packet gives false and leaves
        /// isLeadON unchanged.
        /// </summary>
        public bool GetCoolidgeParameters_IntStatus(ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, ref IntStatusData intStatusData, ref bool isLeadON)
        {
            int index = 0;
            int maskedResult0;
            int maskedResult1;
            try
            {
                // The singleton is fetched lazily, so the method works even if no other path has
                // set highlevelwindow yet.
                if (highlevelwindow == null)
                {
                    highlevelwindow = HighLevelADPDCL.Instance;
                }
                if (datapacket_CL != null)
                {
                    CL_datasamples.intStatus_timestamp = datapacket_CL.ADPDCL_INT_STATUS[index++];
                    CL_datasamples.intStatus_seq = datapacket_CL.ADPDCL_INT_STATUS[index++];
                    CL_datasamples.intStatus_data = datapacket_CL.ADPDCL_INT_STATUS[index++];
                    CL_datasamples.intStatus_lv0 = datapacket_CL.ADPDCL_INT_STATUS[index++];
                    CL_datasamples.intStatus_lv1 = datapacket_CL.ADPDCL_INT_STATUS[index++];
                    CL_datasamples.intStatus_ts1 = datapacket_CL.ADPDCL_INT_STATUS[index++];
                    CL_datasamples.intStatus_ts2 = datapacket_CL.ADPDCL_INT_STATUS[index++];

                    intStatusData.intStatus_timestamp = CL_datasamples.intStatus_timestamp;
                    intStatusData.intStatus_seq = CL_datasamples.intStatus_seq;
                    intStatusData.intStatus_data = CL_datasamples.intStatus_data;
                    intStatusData.intStatus_lv0 = CL_datasamples.intStatus_lv0;
                    intStatusData.intStatus_lv1 = CL_datasamples.intStatus_lv1;
                    intStatusData.intStatus_ts1 = CL_datasamples.intStatus_ts1;
                    intStatusData.intStatus_ts2 = CL_datasamples.intStatus_ts2;
                    isIntStatus = highlevelwindow.UpdateInterruptStatus(intStatusData);
                    if (isIntStatus)
                    {
                        // Only the bits in setLeadSlot are compared. For example, lv0 = 0x5 with
                        // setLeadSlot = 0x3 gives 0x1, and if slotLeadStatus is 0x1 the lead
                        // counts as off.
                        maskedResult0 = (int)intStatusData.intStatus_lv0 & setLeadSlot;
                        maskedResult1 = (int)intStatusData.intStatus_lv1 & setLeadSlot;
                        Console.WriteLine($"lvl0 = { maskedResult0 }\tlvl1 = { maskedResult1 }");
                        // If either level word matches the lead status pattern the lead is off.
                        // The else-if condition is exactly the opposite of this test, so any other
                        // outcome sets the lead on.
                        if (maskedResult0 == slotLeadStatus || maskedResult1 == slotLeadStatus)
                        {
                            isLeadON = false;
                        }
                        else
                        if (maskedResult0 != slotLeadStatus && !(maskedResult1 == slotLeadStatus))
                        {
                            isLeadON = true;
                        }
                    }
                }
                else
                {
                    isIntStatus = false;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return isIntStatus;
        }

        /// <summary>
        /// Maps a 0-based slot number to COOLIDGE_SLOT: 0 is SLOT_A and so on up to 11, which is
        /// SLOT_L. Any value outside 0..11, such as -1 when CoolidgeStream1_SlotNum is 0, falls
        /// back to SLOT_A.
        /// </summary>
        public M2M2UARTTransferClass.COOLIDGE_SLOT GetSlot(int slot)
        {
            M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
            switch (slot)
            {
                case 0:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
                    }
                    break;
                case 1:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B;
                    }
                    break;
                case 2:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C;
                    }
                    break;
                case 3:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D;
                    }
                    break;
                case 4:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E;
                    }
                    break;
                case 5:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F;
                    }
                    break;
                case 6:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G;
                    }
                    break;
                case 7:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H;
                    }
                    break;
                case 8:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I;
                    }
                    break;
                case 9:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J;
                    }
                    break;
                case 10:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K;
                    }
                    break;
                case 11:
                    {
                        SLOTX = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L;
                    }
                    break;
            }
            return SLOTX;
        }

        #region Event Handlers of Context Menu

        private void zedGraph_ECG_ContextMenuCapacitance(object sender, EventArgs e)
        {
            var dm = (sender as System.Windows.Forms.NumericUpDown).Value;
            try
            {
                // The singleton is read again here instead of relying on the field, so the value
                // is written to the live instance.
                highlevelwindow = HighLevelADPDCL.Instance;
                highlevelwindow.constantCap = (double)(decimal)dm;
                uarttransferclass.uVCap = highlevelwindow.constantCap;

                strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
                uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);

                zedGraph_ECG.CapacitanceValue = dm;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the rolling buffer length from the NumericUpDown. When the x axis is in seconds,
        /// the count must be greater than highlevelwindow.datarate. For example, with a rate of
        /// 100, a value of 100 is rejected and the previous RollingBufferSize is kept, while 101 is
        /// accepted.
        /// </summary>
        private void zedGraph_ECG_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int val = (int)(sender as System.Windows.Forms.NumericUpDown).Value;
                if (zedGraph_ECG.IsScaleSeconds)
                {
                    if (val <= highlevelwindow.datarate)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        val = RollingBufferSize;
                    }
                }
                RollingBufferSize = val;
                zedGraph_ECG.SampleCountValue = RollingBufferSize;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// A checkbox named "Qoffset" sets the graph's Q-offset flag to its checked state and calls
        /// QOffsetEnabled with it. A checkbox with any other name only clears the flag.
        /// </summary>
        private void zedGraph_ECG_ContextMenuQoffset(object sender, EventArgs e)
        {
            var tmp = (System.Windows.Forms.CheckBox)sender;
            try
            {
                if (tmp.Name == "Qoffset")
                {
                    if (tmp.Checked)
                    {
                        zedGraph_ECG.IsQoffset = true;
                    }
                    else
                    {
                        zedGraph_ECG.IsQoffset = false;
                    }

                    QOffsetEnabled(tmp.Checked);
                }
                else
                {
                    zedGraph_ECG.IsQoffset = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Switches the x axis between seconds and samples. Seconds are allowed only when
        /// RollingBufferSize is greater than the data rate; otherwise the graph goes back to
        /// samples and the handler returns early. In the normal path the axis title follows the
        /// graph's IsScaleSeconds flag, and is_SecondsClickedA records which button was clicked.
        /// </summary>
        private void zedGraph_ECG_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            var tmp = (System.Windows.Forms.RadioButton)sender;

            if (tmp.Name == "Seconds")
            {
                if (RollingBufferSize <= highlevelwindow.datarate)
                {
                    MetroMessageBox.Show(this, "Sample Count should be higher than datarate", "Limitation");
                    zedGraph_ECG.IsScaleSeconds = false;
                    zedGraph_ECG.IsScaleSamples = true;
                    DataXYPane.XAxis.Title.Text = strSamples;
                    is_SecondsClickedA = false;
                    return;
                }
                else
                {
                    is_SecondsClickedA = true;
                }
            }
            else if (tmp.Name == "Samples")
            {
                is_SecondsClickedA = false;
            }
            if (zedGraph_ECG.IsScaleSeconds)
            {
                DataXYPane.XAxis.Title.Text = strSeconds;
            }
            else
            {
                DataXYPane.XAxis.Title.Text = strSamples;
            }
        }

        /// <summary>
        /// Handles the unit radio buttons with a wait cursor. The cursor is restored after the
        /// try/catch, so it comes back even if a step throws. Choosing CTR or uV runs
        /// initOnUnitSelectEvent, and when that returns false the graph flags fall back to counts.
        /// Count sets unitTypeECG to COUNT, uV sets it to UV in both outcomes of the check, and CTR
        /// and PTR leave it unchanged.
        /// </summary>
        private void zedGraph_ECG_ContextMenuUnitCount(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                var tmp = (System.Windows.Forms.RadioButton)sender;
                string strSlotName = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");

                if (tmp.Name == "CTR")
                {
                    if (tmp.Checked)
                    {
                        SetGraphTitle();
                        var result = initOnUnitSelectEvent();
                        if (!result)
                        {
                            zedGraph_ECG.IsUnitCount = true;
                            zedGraph_ECG.IsUnitCTR = false;
                            zedGraph_ECG.IsUnitPTR = false;
                            zedGraph_ECG.IsUnituV = false;
                        }
                    }
                }
                else if (tmp.Name == "Count")
                {
                    if (tmp.Checked)
                    {
                        SetGraphTitle();
                        uarttransferclass.unitTypeECG = ((int)UNIT_TYPE.COUNT);
                    }

                }
                else if (tmp.Name == "PTR")
                {
                    if (tmp.Checked)
                    {
                        SetGraphTitle();
                    }
                }
                else if (tmp.Name == "uV")
                {
                    if (tmp.Checked)
                    {
                        SetGraphTitle();
                        var result = initOnUnitSelectEvent();
                        if (!result)
                        {
                            zedGraph_ECG.IsUnitCount = true;
                            zedGraph_ECG.IsUnitCTR = false;
                            zedGraph_ECG.IsUnitPTR = false;
                            zedGraph_ECG.IsUnituV = false;
                        }

                        uarttransferclass.unitTypeECG = ((int)UNIT_TYPE.UV);
                    }
                    else
                    {
                        if (zedGraph_ECG.IsUnitCount)
                        {
                            SetGraphTitle();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + ex);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Starts a clipboard export of the ECG curve. The export flag is set only while playback
        /// is running and not paused, and datatoexport is reset to a header row that depends on the
        /// ECG type index: 0 is Sport, 1 is Monitor, 2 is plain ECG data. Any other index gives a
        /// header made only of a newline.
        /// </summary>
        private void zedGraph_ECG_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ecg_playclicked && !m_Pause) exporttoclipboard = true;

                datatoexport = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport += "Time\t ECG(Sport)\t";
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport += "Time\t ECG(Monitor)\t";
                }
                else if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport += "Time\t ECG Data\t";
                }
                datatoexport += Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// Same as the ECG export but for the heart-rate curve. Index 2 writes column pairs for
        /// both Sport and Monitor.
        /// </summary>
        private void zedGraph_HR_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ecg_playclicked && !m_Pause) exporttoclipboard_HR = true;

                datatoexport_HR = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport_HR += "Time(Sport)\t HR (Sport)\t";
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport_HR += "Time(Monitor)\tHR (Monitor)\t";
                }
                else if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport_HR += "Time(Sport)\tHR (Sport)\t";
                    datatoexport_HR += "Time(Monitor)\tHR (Monitor)\t";
                }
                datatoexport_HR += Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

       

        /// <summary>
        /// Makes the line-width options exclusive by clearing the thin, medium and thick flags on
        /// both graphs first. It then sets the chosen one on both and applies a width of 1, 2 or 3.
        /// Any button name other than "Thin" or "Medium" counts as thick. If the button that raised
        /// the event is unchecked, every flag stays false and width 0 is passed on.
        /// </summary>
        private void zedGraph_ContextMenuLineWidth(object sender, EventArgs e)
        {
            var tmp = (System.Windows.Forms.RadioButton)sender;
            int temp = 0;
            try
            {
                zedGraph_ECG.IsLineThin = false;
                zedGraph_ECG.IsLineMedium = false;
                zedGraph_ECG.IsLineThick = false;

                zedGraph_HR.IsLineThin = false;
                zedGraph_HR.IsLineMedium = false;
                zedGraph_HR.IsLineThick = false;

                if (tmp.Name == "Thin")
                {
                    if (tmp.Checked)
                    {
                        temp = 1;
                        zedGraph_ECG.IsLineThin = true;
                        zedGraph_HR.IsLineThin = true;
                    }
                }
                else if (tmp.Name == "Medium")
                {
                    if (tmp.Checked)
                    {
                        temp = 2;
                        zedGraph_ECG.IsLineMedium = true;
                        zedGraph_HR.IsLineMedium = true;
                    }
                }
                else
                {
                    if (tmp.Checked)
                    {
                        temp = 3;
                        zedGraph_ECG.IsLineThick = true;
                        zedGraph_HR.IsLineThick = true;
                    }
                }
                ChangeLineWidth(temp);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Applies the width to the four ECG and HR curves, but only while ECG playback is running.
        /// At other times the call has no effect.
        /// </summary>
        private void ChangeLineWidth(int cmbThicknessIndex)
        {
            try
            {
                if (m_driverclass.is_ecg_playclicked)
                {
                    ECGLine.Line.Width = cmbThicknessIndex;
                    ECGLine_SPORT.Line.Width = cmbThicknessIndex;
                    HRLine.Line.Width = cmbThicknessIndex;
                    HRLine_1.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ChangeLineWidth API = " + ex);
            }
        }

        #endregion


        #region HR Info when leads are on or not

        /// <summary>
        /// Updates the lead indicator on the UI thread. Invoke blocks the caller until the update
        /// has run. A value of 0 shows the unselected lead image and 1 shows the selected one;
        /// other values only update Prev_HR_Info and refresh the picture. The waiting and
        /// heart-rate labels are switched only in Sport mode, or in Monitor mode on sensor board 3
        /// or an ADPD188 device.
        /// </summary>
        public void SetZeroCount_ECG_Info(uint info)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    Prev_HR_Info = info;

                    if (info == 0)
                    {
                        pb_Lead.Image = Properties.Resources.ecgUnselected;
                        if (cb_ecgtype.SelectedIndex == 0 || (cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)))
                        {
                            lbl_electrode_info.Visible = true;
                            pb_hr_waiting.Visible = true;
                            lbl_hr.Visible = false;
                        }
                    }
                    else if (info == 1)
                    {
                        pb_Lead.Image = Properties.Resources.ecgSelected;
                        if (cb_ecgtype.SelectedIndex == 0 || (cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)))
                        {
                            lbl_electrode_info.Visible = false;
                            lbl_hr.Visible = true;
                            pb_hr_waiting.Visible = false;
                        }
                    }
                    pb_Lead.Refresh();
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in SetZeroCount_ECG_Info ****" + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Frees the designer components only on an explicit dispose, then lets the base
        /// UserControl release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

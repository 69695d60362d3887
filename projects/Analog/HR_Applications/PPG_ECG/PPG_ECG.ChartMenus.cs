/*
 * Serves the context menus and per-sample helpers of a UserControl that plots PPG, ECG,
 * accelerometer, temperature and HR curves in ZedGraph panes. On the data path, a slot name is
 * mapped to a per-slot sample fetch. Each ECG value can then be fed to the loaded QRS-detector
 * plugin for a heart rate, converted to µV with the current constant capacitance, or shifted by a
 * baseline averaged from its first samples. Interrupt-status words are unpacked into lead-on/off
 * state, and packed doubles can be sent over UDP. Context-menu handlers change rolling buffer
 * sizes, seconds-or-samples scaling (refused while the buffer does not exceed the data rate), line
 * widths (pushed to live curves only while playing), capacitance and PPG filter settings. Several
 * of them share fields with the data path: is_QoffsetOFF, icount, qoffsetECG, the
 * RollingBufferSize fields and the highlevelwindowCL singleton.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Views;
using static Analog.Views.HR_Applications;
using Analog.Generic;
using BiQuadFilter;
using MetroFramework;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// this method is used to retrieve Coolidge API samples for Slot_A
        /// </summary>
        private bool GetCoolidgeParameters_SlotA(string SlotName, ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            // Every branch calls the same GetSlotA_TimeView, passing the matching GetI_ member and
            // COOLIDGE_SLOT value. A name matching none of the cases leaves CL_datasamples
            // untouched, and the method still returns true.
            try
            {
                // The match is exact and case-sensitive, so "SLOT_A" is handled and "Slot A" falls
                // through every case.
                switch (SlotName)
                {
                    case "SLOT_A":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_A, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A))
                            return false;

                        break;
                    case "SLOT_B":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_B, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B))
                            return false;

                        break;
                    case "SLOT_C":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_C, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C))
                            return false;

                        break;
                    case "SLOT_D":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_D, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D))
                            return false;

                        break;
                    case "SLOT_E":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_E, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E))
                            return false;

                        break;
                    case "SLOT_F":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_F, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F))
                            return false;

                        break;
                    case "SLOT_G":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_G, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G))
                            return false;

                        break;
                    case "SLOT_H":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_H, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H))
                            return false;

                        break;
                    case "SLOT_I":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_I, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I))
                            return false;

                        break;
                    case "SLOT_J":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_J, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J))
                            return false;

                        break;
                    case "SLOT_K":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_K, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K))
                            return false;

                        break;
                    case "SLOT_L":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_L, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L))
                            return false;

                        break;
                }
            }
            catch (Exception e)
            {
                // After logging, control falls through to the final return true, so a thrown
                // exception reports the same result as success.
                Console.WriteLine("Exception in GetCoolidgeParameters_SlotA API = " + e.ToString());
            }

            // Reached on success, on an unmatched slot name and after a caught exception. Only a
            // false from GetSlotA_TimeView makes this method return false.
            return true;
        }

        /// <summary>
        /// this method is used to get the HR value calculated in monitor/sport mode of ECG HR Algorithm
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private uint GetHR_AlgoECG(uint value)
        {
            // hrvalue receives the plugin's other ref output, but only currentHR is returned to
            // the caller.
            uint hrvalue = 0;
            uint currentHR = 0;

            try
            {
                // With no ECG plugin loaded, the HR is reported as 0 and no detector state is
                // touched.
                if (currentEcgPlugin == null)
                    return 0;

                // The detector is chosen by the combo box text. If the text equals neither
                // ECG_TYPE_SPORT nor ECG_TYPE_MONITOR, no detector runs and 0 is returned.
                if (cb_ecgtype.Text == ECG_TYPE_SPORT)
                    currentEcgPlugin.ecg_QRSdetector_Sport(value, ref hrvalue, ref currentHR);
                else if (cb_ecgtype.Text == ECG_TYPE_MONITOR)
                    currentEcgPlugin.ecg_QRSdetector_Monitor(value, ref hrvalue, ref currentHR);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            // currentHR stays 0 unless a detector call wrote it, which includes the case where the
            // call threw before writing.
            return currentHR;
        }

        /// <summary>
        /// Initialize the ECG HR Algorithm
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="median"></param>
        private void Init_ECG_ALGO(ref uint frequency, ref uint median)
        {
            // Config index 0 receives the frequency and index 1 the median. Both are written
            // before ecg_Init runs. They are passed by ref, so the plugin may write back into the
            // caller's variables.
            currentEcgPlugin.ecg_ConfigWrite(0, ref frequency);
            currentEcgPlugin.ecg_ConfigWrite(1, ref median);
            currentEcgPlugin.ecg_Init();
        }

        /// <summary>
        /// this method is used to calculate CTR, PTR, uV data of ECG Parameters plotted in graph
        /// </summary>
        /// <param name="Sample"></param>
        /// <param name="isCTREnabled"></param>
        /// <param name="isPTREnabled"></param>
        /// <param name="isUVEnabled"></param>
        /// <param name="ActiveSlot"></param>
        /// <param name="enabledChannel"></param>
        private void CalculateUNIT(ref double Sample, bool isCTREnabled, bool isPTREnabled, bool isUVEnabled, string ActiveSlot, UVCalculation.ENABLED_CHANNEL enabledChannel)
        {
            try
            {
                // Sample is converted in place only when isUVEnabled is set. Otherwise the value
                // comes back exactly as passed in.
                if (isUVEnabled)
                {
                    // The conversion reads highlevelwindowCL.constantCap, which
                    // zedGraph_ECG_ContextMenuCapacitance updates from the context menu. A new
                    // capacitance therefore affects the next sample that passes through here.
                    Sample = UVCalculation.CalculateuVParameters(Sample, ActiveSlot, enabledChannel, highlevelwindowCL.constantCap);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + e);
            }
        }

        /// <summary>
        /// this method is used to apply QOffset for ECG raw data
        /// </summary>
        /// <param name="ECG"></param>
        protected bool ApplyQOffset(ref double ECG)
        {
            // Returns false while the baseline is still being collected and true otherwise,
            // including while Q-offset is off and after a caught exception.
            try
            {
                //if filter is applied, then Q-offset should not be applied to filtered data.
                //if filter applied, it will get un-applied after "Tap count" numbers of data. 
                //then only Q-offset should be applied.
                if (uarttransferclass.filterTypeECG != (int)BIQUAD_FILTERS.NONE)
                {
                    // Warm-up count: icount rises once per call until it reaches filterTapECG. The
                    // next call clears is_QoffsetOFF. For example, with a tap count of 8 and
                    // icount at 0, calls 1 to 8 raise icount to 8, and call 9 switches Q-offset on
                    // and is processed by the block below in that same call.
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

                // When no ECG filter is active and is_QoffsetOFF is still true, nothing above
                // clears it, so Q-offset stays off for every sample.
                if (is_QoffsetOFF == false)
                {
                    // The VSM_14 path also keeps the computed baseline in CL_datasamples.tempX1.
                    // Both paths subtract the same average.
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_14)
                    {
                        // The average is subtracted only once the list holds exactly sampleQOffset
                        // values. The list is never added to after that, so the baseline stays
                        // fixed to the first samples and is recomputed from them on every call.
                        if (qoffsetECG.Count == sampleQOffset)
                        {
                            CL_datasamples.tempX1 = qoffsetECG.Average();
                            ECG -= CL_datasamples.tempX1;
                        }
                    }
                    else
                    {
                        if (qoffsetECG.Count == sampleQOffset)
                        {
                            ECG -= qoffsetECG.Average();
                        }
                    }

                    // Collection phase: the unshifted sample is stored and the caller is told to
                    // skip it. For example, with sampleQOffset 4 and samples 100, 102, 98, 100,
                    // the first four calls return false. A fifth sample of 105 then becomes 5 and
                    // returns true.
                    if (qoffsetECG.Count < sampleQOffset)
                    {
                        qoffsetECG.Add(ECG);
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in applyQOffset API = " + e);
            }
            return true;
        }

        /// <summary>
        /// Reads seven consecutive words of ADPDCL_INT_STATUS, in the order timestamp, sequence,
        /// data, lv0, lv1, ts1, ts2. It copies them into both CL_datasamples and intStatusData and
        /// hands them to UpdateInterruptStatus. When that accepts them, lv0 and lv1 are masked with
        /// setLeadSlot. If either masked value equals slotLeadStatus, the lead is off; only when
        /// both differ is it on. The result is kept in the isIntStatus field. A null packet sets it
        /// false and leaves isLeadON unchanged. After an exception, the field's earlier value is
        /// returned.
        /// </summary>
        public bool GetCoolidgeParameters_IntStatus(ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, ref TemplateViewClass.IntStatusData intStatusData, ref bool isLeadON)
        {
            int count = 0;

            try
            {
                // The singleton is fetched lazily, so the first call works even if no other
                // handler has set highlevelwindowCL.
                if (highlevelwindowCL == null)
                    highlevelwindowCL = HighLevelADPDCL.Instance;

                if (datapacket_CL != null)
                {
                    // The packet needs at least seven entries. A shorter array throws partway
                    // through; the handler catches it, and the fields read so far keep their new
                    // values.
                    CL_datasamples.intStatus_timestamp = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    CL_datasamples.intStatus_seq = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    CL_datasamples.intStatus_data = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    CL_datasamples.intStatus_lv0 = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    CL_datasamples.intStatus_lv1 = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    CL_datasamples.intStatus_ts1 = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    CL_datasamples.intStatus_ts2 = datapacket_CL.ADPDCL_INT_STATUS[count++];
                    intStatusData.intStatus_timestamp = CL_datasamples.intStatus_timestamp;
                    intStatusData.intStatus_seq = CL_datasamples.intStatus_seq;
                    intStatusData.intStatus_data = CL_datasamples.intStatus_data;
                    intStatusData.intStatus_lv0 = CL_datasamples.intStatus_lv0;
                    intStatusData.intStatus_lv1 = CL_datasamples.intStatus_lv1;
                    intStatusData.intStatus_ts1 = CL_datasamples.intStatus_ts1;
                    intStatusData.intStatus_ts2 = CL_datasamples.intStatus_ts2;
                    isIntStatus = highlevelwindowCL.UpdateInterruptStatus(intStatusData);
                    if (isIntStatus)
                    {
                        // Example: with setLeadSlot 0x3 and slotLeadStatus 0x1, an lv0 of 0x5
                        // masks to 0x1, which matches, so the lead is reported off whatever lv1
                        // holds.
                        Int32 slotALead = (int)intStatusData.intStatus_lv0 & setLeadSlot;
                        Int32 slotBLead = (int)intStatusData.intStatus_lv1 & setLeadSlot;

                        if (slotALead == slotLeadStatus || slotBLead == slotLeadStatus)
                        {
                            isLeadON = false;
                        }
                        else if ((slotALead != slotLeadStatus) && (slotBLead != slotLeadStatus))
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
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return isIntStatus;
        }
        /// <summary>
        /// This method to used to host the ECG_PPG data using UDP
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="data_ADPD"></param>
        /// <param name="data_x"></param>
        /// <param name="data_y"></param>
        /// <param name="data_z"></param>
        /// <param name="dataHR"></param>
        private void UDPtransfer(double ts, double data_ADPD, int data_x, int data_y, int data_z, int dataHR)
        {
            try
            {
                byte[] dataBuffer = null;
                // The HR arrives as a fixed-point value and is turned into a float here, before
                // being widened to double with the other fields.
                float hr = FIXED16Q4_TO_FLOAT(dataHR);
                List<double> list = new List<double>();

                // The fixed field order is PPG value, x, y, z, then HR. The receiver reads the
                // buffer in this order.
                list.Add(data_ADPD);
                list.Add(data_x);
                list.Add(data_y);
                list.Add(data_z);
                list.Add(hr);

                int totalBytes = 0;
                // Five values at 8 bytes each give a 40-byte buffer.
                totalBytes = list.Count * sizeof(double);
                dataBuffer = new byte[totalBytes];
                for (int idx = 0; idx < list.Count; idx++)
                {
                    // Value idx occupies bytes idx*8 to idx*8+7, in BitConverter's machine byte
                    // order. The HR therefore lands at bytes 32 to 39.
                    Array.Copy(BitConverter.GetBytes(list[idx]), 0, dataBuffer, idx * 8, 8);
                }
                // With no UDP object, the buffer is built and then dropped without error.
                if (m_udp != null)
                {
                    // The timestamp travels beside the payload rather than inside it. The
                    // FORMAT_DOUBLE and GREENECGHR tags label the 40 bytes for the receiving side.
                    m_udp.SendPacketThroughUDP(dataBuffer, ts, UDPTransferClass.DataFormat.FORMAT_DOUBLE, UDPTransferClass.ViewHeader.GREENECGHR);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in PPG UDP Trasnfer : " + e.Message);
            }
        }

        /// <summary>
        /// this API is used to update the HR algo registers
        /// </summary>
        public void Update_HRState_Registers()
        {
            try
            {
                // By De Morgan, this holds when chipid equals CHIP400x or CHIP410x, or equals
                // CHIP410x_0xc1. Every other chip skips the update entirely.
                if (!(driverclass.chipid != uarttransferclass.CHIP400x && driverclass.chipid != uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                    // The serializer's application type is set for the register read and the ECG
                    // stream subscription below. It is put back to NONE at the end of the block.
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;

                    // Register 1's value is reduced to the 1-based position of its lowest set bit.
                    // For example, 0x18 gives 4.
                    uint reg_field_val = GetRegisterValue(1);
                    int val = (int)reg_field_val;
                    // The zero guard is required because FindBitPosition never terminates for 0.
                    // Once its probe bit has been shifted out, (i & 0) stays 0 forever. Mapping 0
                    // to 1 yields position 1.
                    if (val == 0)
                    {
                        val = 1;
                    }
                    val = FindBitPosition(val);
                    // Positions above 12 are clamped to 1, so the value passed on is always
                    // between 1 and 12.
                    if (val > 12)
                    {
                        val = 1;
                    }
                    // Invoke runs the register update on the control's UI thread, so this method
                    // can be called from a worker thread.
                    this.Invoke(new Action(() =>
                    {
                        highlevelwindowCL.Update_PPGHR_Registers(val);
                    }));
                    // The flag is set only after the UI update returns and before the ECG stream
                    // subscription is issued.
                    is_HRStage_registers_updated = true;
                    uarttransferclass.Stream_Sub_ECG();
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.NONE;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("exception in Update_HRState_Registers : " + e.Message);
            }
        }

        /// <summary>
        /// Returns the 1-based index of the lowest set bit of n. For example, n = 12 (binary 1100)
        /// fails at probes 1 and 2 and stops at 4, returning 3. Callers must not pass 0.
        /// </summary>
        private static int FindBitPosition(int n)
        {
            int i = 1, pos = 1;

            while ((i & n) == 0)
            {
                i = i << 1;
                ++pos;
            }
            return pos;
        }

        /// <summary>
        /// This method reads the registers on the RPDs
        /// </summary>
        /// <param name="regAddress">address of the register</param>
        /// <returns>returns the register value</returns>
        public UInt32 GetRegisterValue(Byte regAddress)
        {
            // If the read throws, the initial 0 is returned. Update_HRState_Registers then treats
            // that as bit position 1.
            UInt32 regValue = 0;

            try
            {
                // The value is filled through the ref argument, so regValue holds whatever the
                // read call leaves in it.
                uarttransferclass.Read_lcfgRegister(regAddress, ref regValue);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return regValue;
        }

        /// <summary>
        /// This method is used for exporting data to clipboard
        /// </summary>
        private void zedGraph_TEMP_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");

                // Export is armed only while streaming is playing and not paused. The header below
                // is rebuilt on every call, even when export is not armed.
                if (m_driverclass.is_ppg_ecg_playclicked == true && m_Pause == false)
                {
                    exporttoclipboard_TEMP = true;
                }
                // Any earlier export text is discarded, and the buffer restarts with a
                // tab-separated "Time" and "Body Temperature" header line.
                datatoexport_TEMP = "";
                datatoexport_TEMP += "Time\tBody Temperature\t";
                datatoexport_TEMP += Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// this event fires when constant cap value is changed from the zedgraph context menu
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ECG_ContextMenuCapacitance(object sender, EventArgs e)
        {
            // The new capacitance comes from the NumericUpDown that raised the event. The cast
            // sits outside the try block.
            decimal dCapacitanceValue = ((NumericUpDown)sender).Value;

            try
            {
                highlevelwindowCL = HighLevelADPDCL.Instance;
                // This singleton value is the one CalculateUNIT reads for µV conversion. It is
                // also copied to uarttransferclass.uVCap so both sides use the same capacitance.
                highlevelwindowCL.constantCap = (double)dCapacitanceValue;
                uarttransferclass.uVCap = highlevelwindowCL.constantCap;
                strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
                uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);
                zedGraph_ECG.CapacitanceValue = dCapacitanceValue;
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This event fires when Sample count is changed from the zedgraph context menu
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ECG_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int iSampleCountValue = (int)((NumericUpDown)sender).Value;
                if (zedGraph_ECG.IsScaleSeconds == true)
                {
                    // In seconds scale, the sample count must exceed the data rate. For example,
                    // at 500 Hz an entry of 400 is refused and the previous RollingBufferSize is
                    // written back to the graph. The NumericUpDown itself keeps showing 400.
                    if (iSampleCountValue <= highlevelwindowCL.datarate)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        iSampleCountValue = RollingBufferSize;
                    }
                }
                RollingBufferSize = iSampleCountValue;
                zedGraph_ECG.SampleCountValue = RollingBufferSize;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when measurement scale option is changed from the zedgraph context menu
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_HR_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            // For every variant except VSM_17, the shared axis-initialisation routine does the
            // work. VSM_17 only flips the HR graph's flags and title.
            if (uarttransferclass.e_vsmtype != M2M2UARTTransferClass.VSM_TYPE.VSM_17)
            {
                initXAxisOnzedgraphMenuClicked(sender, zedGraph_HR, DataXYPane_HR, TemplateViewClass.GraphType.HR);
            }
            else
            {
                RadioButton rbutton = sender as RadioButton;
                // The radio button's Name selects the mode. Any other name changes nothing.
                if (rbutton.Name == "Seconds")
                {
                    zedGraph_HR.IsScaleSamples = false;
                    zedGraph_HR.IsScaleSeconds = true;
                    DataXYPane_HR.XAxis.Title.Text = strSeconds;
                }
                else if (rbutton.Name == "Samples")
                {
                    zedGraph_HR.IsScaleSamples = true;
                    zedGraph_HR.IsScaleSeconds = false;
                    DataXYPane_HR.XAxis.Title.Text = strSamples;
                }
            }
        }

        /// <summary>
        /// This event fires when Qoffset option is changed from zedgraphmenu context menu
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event type</param>
        private void zedGraph_ECG_ContextMenuQoffset(object sender, EventArgs e)
        {
            CheckBox menuItem = (CheckBox)sender;
            // IsQoffset follows the checkbox, and QOffsetEnabled receives the same state. A
            // checkbox with any other name clears IsQoffset without calling QOffsetEnabled.
            if (menuItem.Name == "Qoffset")
            {
                if (menuItem.Checked)
                {
                    zedGraph_ECG.IsQoffset = true;
                }
                else
                {
                    zedGraph_ECG.IsQoffset = false;
                }

                QOffsetEnabled(menuItem.Checked);
            }
            else
            {
                zedGraph_ECG.IsQoffset = false;
            }
        }

        /// <summary>
        /// This event fires when Sample count is changed
        /// from the zedgraph context menu.
        /// This event is applicable only for ADXL.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ADXL_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                // Unlike the ECG and PPG handlers, this one does no data-rate check, so any value
                // from the control is accepted.
                int iSampleCountValue = (int)((NumericUpDown)sender).Value;
                RollingBufferSize_ADXL = iSampleCountValue;
                zedGraph_ADXL.SampleCountValue = RollingBufferSize_ADXL;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This event fires when Sample count is changed
        /// from the zedgraph context menu.
        /// This event is applicable only for Temperature.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_TEMP_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                // As with the ADXL handler, no data-rate check is made before the value is applied
                // to the temperature buffer and graph.
                int iSampleCountValue = (int)((NumericUpDown)sender).Value;
                RollingBufferSize_TEMP = iSampleCountValue;
                zedGraph_TEMP.SampleCountValue = RollingBufferSize_TEMP;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This event fires when Sample count is changed
        /// from the zedgraph context menu.
        /// This event is applicable only for HR.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_HR_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                // The new value is applied to the HR buffer and graph without a data-rate check.
                int iSampleCountValue = (int)((NumericUpDown)sender).Value;
                RollingBufferSizePPG_HR = iSampleCountValue;
                zedGraph_HR.SampleCountValue = RollingBufferSizePPG_HR;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when filter tap count is changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void nud_filtertapPPG_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The active PPG filter is rebuilt from the current combo text and tap/order
                // value. This handler also runs when cmb_FilterPPG_SelectedIndexChanged assigns a
                // different Value.
                mathOperationInst.CreateFilter_SingleSource(cmb_FilterPPG.Text, (int)nud_filtertapPPG.Value, ref MathOperation.activeFilterInstPPG, MathOperation.MathSourceType.SOURCE_PPG);

                // Clearing this flag marks the biquad as not initialised after the filter instance
                // has been replaced.
                uarttransferclass.isBiquadInitialized = false;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when selected filter is changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void cmb_FilterPPG_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // PPG filtering is switched to NONE first, before the new filter type and limits
                // are set up.
                uarttransferclass.filterTypePPG = (int)BIQUAD_FILTERS.NONE;

                TemplateViewClass.eFilter_PassTypePPG = mathOperationInst.GetFilterType(cmb_FilterPPG.Text);

                // Band-pass filters take an order of 1 or 2, defaulting to 2. All other types take
                // a tap count from 5 to 255, defaulting to 8. The limits are set before Value, so
                // the new default lies inside the range.
                if (TemplateViewClass.eFilter_PassTypePPG == FILTER_PASSTYPE.BPF)
                {
                    nud_filtertapPPG.Minimum = 1;
                    nud_filtertapPPG.Maximum = 2;
                    nud_filtertapPPG.Value = 2;
                    lbl_TabCountPPG.Text = "   Order";
                }
                else
                {
                    nud_filtertapPPG.Minimum = 5;
                    nud_filtertapPPG.Maximum = 255;
                    nud_filtertapPPG.Value = 8;
                    lbl_TabCountPPG.Text = "Tap count";
                }

                // The shared routine receives the control itself, so it can read or adjust the
                // tap/order value for the chosen filter.
                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_FilterPPG.Text,
                   nud_filtertapPPG, ref MathOperation.activeFilterInstPPG, MathOperation.MathSourceType.SOURCE_PPG);

                // icount is the same counter ApplyQOffset uses for its filter warm-up, so the
                // warm-up count starts again from zero.
                icount = 0;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this method is for changing the measurmenet scale of the zed graph
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zedGraph_TEMP_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            RadioButton rbutton = sender as RadioButton;
            // Only the buttons named "Seconds" and "Samples" change the temperature axis. Unlike
            // the ECG and PPG paths, no data-rate check is made.
            if (rbutton.Name == "Seconds")
            {
                zedGraph_TEMP.IsScaleSamples = false;
                zedGraph_TEMP.IsScaleSeconds = true;
                DataXYPane_TEMP.XAxis.Title.Text = strSeconds;
            }
            else if (rbutton.Name == "Samples")
            {
                zedGraph_TEMP.IsScaleSamples = true;
                zedGraph_TEMP.IsScaleSeconds = false;
                DataXYPane_TEMP.XAxis.Title.Text = strSamples;
            }

        }

        private void cb_Filter_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// this event fires when measurement unit is changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ECG_ContextMenuUnitCount(object sender, EventArgs e)
        {
            // The wait cursor is restored at the end even when an exception occurs, because the
            // catch block does not rethrow.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RadioButton menuItem = (RadioButton)sender;
                string SlotSelected = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
                // The handler acts only for a checked item, except in the uV branch. There,
                // unchecking retitles the graph only if it has fallen back to count units.
                if (menuItem.Name == "CTR")
                {
                    if (menuItem.Checked)
                    {
                        SetGraphTitle();
                        // If unit initialisation fails, the graph flags are reset so that only
                        // count units are shown.
                        bool result = initOnUnitSelectEvent();
                        if (result == false)
                        {
                            zedGraph_ECG.IsUnitCount = true;
                            zedGraph_ECG.IsUnitCTR = false;
                            zedGraph_ECG.IsUnitPTR = false;
                            zedGraph_ECG.IsUnituV = false;
                        }
                    }
                }
                else if (menuItem.Name == "Count")
                {
                    if (menuItem.Checked)
                    {
                        SetGraphTitle();
                        // Only Count and uV change unitTypeECG. CTR and PTR leave the streaming
                        // unit as it was.
                        uarttransferclass.unitTypeECG = (int)UNIT_TYPE.COUNT;
                    }
                }
                else if (menuItem.Name == "PTR")
                {
                    if (menuItem.Checked)
                    {
                        SetGraphTitle();
                    }
                }
                else if (menuItem.Name == "uV")
                {
                    if (menuItem.Checked)
                    {
                        SetGraphTitle();
                        bool result = initOnUnitSelectEvent();
                        if (result == false)
                        {
                            zedGraph_ECG.IsUnitCount = true;
                            zedGraph_ECG.IsUnitCTR = false;
                            zedGraph_ECG.IsUnitPTR = false;
                            zedGraph_ECG.IsUnituV = false;
                        }
                        // MICROVOLT is assigned even when initOnUnitSelectEvent returned false and
                        // the graph flags were reset to count.
                        uarttransferclass.unitTypeECG = (int)UNIT_TYPE.MICROVOLT;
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
        /// this method fires when measuremnet scale is changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ECG_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            double ODR = 0;
            RadioButton rbutton = sender as RadioButton;
            if (rbutton.Name == "Seconds")
            {
                // The limit for VSM_17 is the fixed SAMP_FREQUENCY; other variants use the live
                // data rate.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_17)
                {
                    ODR = SAMP_FREQUENCY;
                }
                else
                {
                    ODR = highlevelwindowCL.datarate;
                }

                // Seconds scale needs more buffered samples than one second of data. For example,
                // at an ODR of 250, a buffer of 200 is refused and the graph is forced back to
                // samples.
                if (RollingBufferSize <= ODR)
                {
                    MetroMessageBox.Show(this, "Sample Count should be higher than datarate", "Limitation");
                    zedGraph_ECG.IsScaleSeconds = false;
                    zedGraph_ECG.IsScaleSamples = true;
                    DataXYPane.XAxis.Title.Text = strSamples;
                    is_SecondsClickedA = false;
                    System.Threading.Thread.Sleep(5);
                    return;
                }

                // is_SecondsClickedA records the user's accepted choice. The refusal path above
                // clears it before returning early.
                is_SecondsClickedA = true;
            }
            else if (rbutton.Name == "Samples")
            {
                is_SecondsClickedA = false;
            }

            // The title follows the graph's current IsScaleSeconds flag, not the Name of the
            // clicked button.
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
        /// This event fires when Sample count is changed
        /// from the zedgraph context menu.
        /// This event is applicable only for PPG.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int iSampleCountValue = (int)((NumericUpDown)sender).Value;

                if (zedGraph_PPG.IsScaleSeconds == true)
                {
                    double ODR = 0;
                    // Data-rate source by chip: CHIP400x, CHIP410x and CHIP410x_0xc1 use
                    // highlevelwindowCL. Every other chip uses highlevelwindow.
                    if (!(driverclass.chipid != uarttransferclass.CHIP400x && driverclass.chipid != uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                    {
                        ODR = highlevelwindowCL.datarate;
                    }
                    else
                        ODR = highlevelwindow.datarate;

                    // A count at or below the ODR is refused, and the previous
                    // RollingBufferSize_ADPD is written back to the graph.
                    if (iSampleCountValue <= ODR)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        iSampleCountValue = RollingBufferSize_ADPD;
                    }
                }
                RollingBufferSize_ADPD = iSampleCountValue;
                zedGraph_PPG.SampleCountValue = RollingBufferSize_ADPD;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when line width changed in zedgraph context menu
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ContextMenuLineWidth(object sender, EventArgs e)
        {
            RadioButton menuItem = (RadioButton)sender;
            int cmbThicknessIndex = 0;
            // All three flags are cleared first, so at most one is true afterwards.
            zedGraph_ECG.IsLineThin = false;
            zedGraph_ECG.IsLineMedium = false;
            zedGraph_ECG.IsLineThick = false;
            // Index 1, 2 or 3 means thin, medium or thick. Any name other than Thin or Medium is
            // treated as thick. An unchecked sender leaves index 0 and all flags cleared.
            if (menuItem.Name == "Thin")
            {
                if (menuItem.Checked)
                {
                    cmbThicknessIndex = 1;
                    zedGraph_ECG.IsLineThin = true;
                }
            }
            else if (menuItem.Name == "Medium")
            {
                if (menuItem.Checked)
                {
                    cmbThicknessIndex = 2;
                    zedGraph_ECG.IsLineMedium = true;
                }
            }
            else
            {
                if (menuItem.Checked)
                {
                    cmbThicknessIndex = 3;
                    zedGraph_ECG.IsLineThick = true;
                }
            }
            // The index is used directly as the pen width, so an unchecked sender passes width 0.
            ChangeLineWidth(cmbThicknessIndex);
        }

        /// <summary>
        /// this method is used to change the line width
        /// </summary>
        /// <param name="cmbThicknessIndex"></param>
        private void ChangeLineWidth(int cmbThicknessIndex)
        {
            try
            {
                // Live curves exist only while streaming is playing. Otherwise only the graph's
                // flags change, and the curves pick up nothing here.
                if (driverclass.is_ppg_ecg_playclicked == true)
                {
                    // The monitor and sport ECG curves always receive the same width.
                    ECGLine.Line.Width = cmbThicknessIndex;
                    ECGLine_SPORT.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ChangeLineWidth API = " + ex);
            }
        }

        /// <summary>
        /// this event fires when line width changed in zedgraph context menu for ADPD datasamples graph
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ContextMenuLineWidth_ADPD(object sender, EventArgs e)
        {
            try
            {
                RadioButton menuItem = (RadioButton)sender;
                int cmbThicknessIndex = 0;
                zedGraph_PPG.IsLineThin = false;
                zedGraph_PPG.IsLineMedium = false;
                zedGraph_PPG.IsLineThick = false;
                // The same thin/medium/thick mapping as the ECG handler applies, here to the PPG
                // graph.
                if (menuItem.Name == "Thin")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 1;
                        zedGraph_PPG.IsLineThin = true;
                    }
                }
                else if (menuItem.Name == "Medium")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 2;
                        zedGraph_PPG.IsLineMedium = true;
                    }
                }
                else
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 3;
                        zedGraph_PPG.IsLineThick = true;
                    }
                }
                // Only the PPG curve lineA is resized, and only while playing.
                if (driverclass.is_ppg_ecg_playclicked == true)
                {
                    lineA.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when line width changed in zedgraph context menu for ADXL graph
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ContextMenuLineWidth_ADXL(object sender, EventArgs e)
        {
            try
            {
                RadioButton menuItem = (RadioButton)sender;
                int cmbThicknessIndex = 0;
                zedGraph_ADXL.IsLineThin = false;
                zedGraph_ADXL.IsLineMedium = false;
                zedGraph_ADXL.IsLineThick = false;
                if (menuItem.Name == "Thin")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 1;
                        zedGraph_ADXL.IsLineThin = true;
                    }
                }
                else if (menuItem.Name == "Medium")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 2;
                        zedGraph_ADXL.IsLineMedium = true;
                    }
                }
                else
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 3;
                        zedGraph_ADXL.IsLineThick = true;
                    }
                }
                // All three accelerometer axis curves receive the same width.
                if (driverclass.is_ppg_ecg_playclicked == true)
                {
                    lineXdata.Line.Width = cmbThicknessIndex;
                    lineYdata.Line.Width = cmbThicknessIndex;
                    lineZdata.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when line width changed in zedgraph context menu for temperature graph
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ContextMenuLineWidth_TEMPERATURE(object sender, EventArgs e)
        {
            try
            {
                RadioButton menuItem = (RadioButton)sender;
                int cmbThicknessIndex = 0;
                zedGraph_TEMP.IsLineThin = false;
                zedGraph_TEMP.IsLineMedium = false;
                zedGraph_TEMP.IsLineThick = false;
                if (menuItem.Name == "Thin")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 1;
                        zedGraph_TEMP.IsLineThin = true;
                    }
                }
                else if (menuItem.Name == "Medium")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 2;
                        zedGraph_TEMP.IsLineMedium = true;
                    }
                }
                else
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 3;
                        zedGraph_TEMP.IsLineThick = true;
                    }
                }
                // Only the body-temperature curve is resized, and only while playing.
                if (driverclass.is_ppg_ecg_playclicked == true)
                {
                    TempBody_Line.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when line width changed in zedgraph context menu for HR graph
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraph_ContextMenuLineWidth_HR(object sender, EventArgs e)
        {
            try
            {
                RadioButton menuItem = (RadioButton)sender;
                int cmbThicknessIndex = 0;
                zedGraph_HR.IsLineThin = false;
                zedGraph_HR.IsLineMedium = false;
                zedGraph_HR.IsLineThick = false;
                if (menuItem.Name == "Thin")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 1;
                        zedGraph_HR.IsLineThin = true;
                    }
                }
                else if (menuItem.Name == "Medium")
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 2;
                        zedGraph_HR.IsLineMedium = true;
                    }
                }
                else
                {
                    if (menuItem.Checked)
                    {
                        cmbThicknessIndex = 3;
                        zedGraph_HR.IsLineThick = true;
                    }
                }
                // The PPG-derived and ECG-derived HR curves share one width setting.
                if (driverclass.is_ppg_ecg_playclicked == true)
                {
                    ppgHRLine.Line.Width = cmbThicknessIndex;
                    ecgHRLine.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// this event fires when change of scale (in Seconds or Samples) is clicked from the zedgraph context menu
        /// this event is applicable only for ADPD.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event type</param>
        private void zedGraphADPD_ContextMenuScale(object sender, EventArgs e)
        {
            // Scale changes for the PPG graph are handled by the shared axis-initialisation
            // routine, using the ADPD pane and graph type.
            initXAxisOnzedgraphMenuClicked(sender, zedGraph_PPG, dataXYPaneADPD, TemplateViewClass.GraphType.ADPD);
        }

        private void zedGraphHR_ContextMenuScale(object sender, EventArgs e)
        {
        }
    }
}

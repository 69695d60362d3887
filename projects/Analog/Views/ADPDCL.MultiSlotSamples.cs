/*
 * Collects per-slot samples to work out offsets and subtracts them from channel data, gates the
 * statistics queues, refreshes the view's UI state, builds log file paths and computes the sample
 * rate from device registers. Offsets flow in one order: ApplyMultiQOffset buffers each packet
 * through AddCoolidgedataToList, and once a slot's buffer is full it calls
 * AveragingCoolidgeSamples and then UpdateCoolidgeChannelData. Those three share
 * uarttransferclass.listX_slot, where each slot owns six consecutive lists (CH1 then CH2), and
 * write into uarttransferclass.cl_settings. SweepOperation sets m_driverclass.nSampleUpdate once a
 * watched queue reaches maxElementsForSNR. Update runs on the UI thread and also refreshes the
 * multi-slot grid.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.ComponentModel.Composition;
using MetroFramework.Controls;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;

using Analog.DriverClasses;
using Analog.Generic;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// ADPD DCL information
    /// </summary>
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region Methods
        /// <summary>
        /// Add Coolidge data to List when multiple no qoffset applied
        /// </summary>
        /// <param name="datapacket_CL"></param>
        /// <param name="Multi_plotData"></param>
        /// <param name="slotIndex"></param>
        private void AddCoolidgedataToList(DataPacketClass datapacket_CL, bool[] Multi_plotData, int slotIndex)
        {
            // Buffers one packet's six values for a slot. Each is divided by the slot's pulse
            // count so lists hold per-pulse values. A channel's lists stop growing once they reach
            // sampleQOffset entries.
            int sampleIndex = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT slot;
            int numPulse = 0;
            try
            {
                slot = GetSlot(slotIndex);
                // sampleIndex is the slot's first of six entries: +0..+2 are CH1 (dark, signal,
                // lit) and +3..+5 are CH2 in the same order.
                sampleIndex = m_driverclass.GetCoolidgeSampleIndex(slot);
                numPulse = highlevelwindow.numOfPulse[slotIndex];

                // CH1 is gated by its plot flag at sampleIndex; its length check on the dark list
                // also governs the signal and lit lists, which are always filled together.
                if (Multi_plotData[sampleIndex] && uarttransferclass.listX_slot[sampleIndex].Count < sampleQOffset)
                {
                    qdataDarkCH1 = datapacket_CL.ADPDCL_DATA[sampleIndex] / numPulse;
                    uarttransferclass.listX_slot[sampleIndex].Add(qdataDarkCH1);

                    qdataSignalCH1 = datapacket_CL.ADPDCL_DATA[sampleIndex + 1] / numPulse;
                    uarttransferclass.listX_slot[sampleIndex + 1].Add(qdataSignalCH1);

                    qdataLitCH1 = datapacket_CL.ADPDCL_DATA[sampleIndex + 2] / numPulse;
                    uarttransferclass.listX_slot[sampleIndex + 2].Add(qdataLitCH1);
                }

                // CH2 has its own flag and length check, so one channel can fill while the other
                // stays empty.
                if (Multi_plotData[sampleIndex + 3] && uarttransferclass.listX_slot[sampleIndex + 3].Count < sampleQOffset)
                {
                    qdataDarkCH2 = datapacket_CL.ADPDCL_DATA[sampleIndex + 3] / numPulse;
                    qdataSignalCH2 = datapacket_CL.ADPDCL_DATA[sampleIndex + 4] / numPulse;
                    qdataLitCH2 = datapacket_CL.ADPDCL_DATA[sampleIndex + 5] / numPulse;

                    uarttransferclass.listX_slot[sampleIndex + 3].Add(qdataDarkCH2);
                    uarttransferclass.listX_slot[sampleIndex + 4].Add(qdataSignalCH2);
                    uarttransferclass.listX_slot[sampleIndex + 5].Add(qdataLitCH2);
                }
            }
            catch (Exception e)
            {
                // A failure such as an index outside the packet or list array is only logged, so
                // the packet is dropped for this slot.
                Console.WriteLine("Exception in AddCoolidgedataToList API = " + e.ToString());
            }
        }

        /// <summary>
        /// Averaging the data samples for each coolidge out by qsamples 
        /// </summary>
        /// <param name="CL_datasamples"></param>
        /// <param name="slotIndex"></param>
        private void AveragingCoolidgeSamples(ref CoolidgeDataPacket CL_datasamples, int slotIndex)
        {
            // Turns full buffers into offsets. Each channel's three lists are averaged and
            // multiplied back by the pulse count, which undoes the division done when buffering.
            // Example with sampleQOffset 2 and numPulse 4: raw 400 and 404 are stored as 100 and
            // 101, averaged to 100.5 and written as 402.
            int sampleIndex = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT slot;
            int numPulse = 0;
            try
            {
                slot = GetSlot(slotIndex);
                sampleIndex = m_driverclass.GetCoolidgeSampleIndex(slot);
                numPulse = highlevelwindow.numOfPulse[slotIndex];

                // A channel whose lists are not exactly full leaves its TEMP_ADPDCL_DATA entries
                // untouched.
                if (uarttransferclass.listX_slot[sampleIndex].Count == sampleQOffset)
                {
                    CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex] = uarttransferclass.listX_slot[sampleIndex].Average() * numPulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 1] = uarttransferclass.listX_slot[sampleIndex + 1].Average() * numPulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 2] = uarttransferclass.listX_slot[sampleIndex + 2].Average() * numPulse;
                }
                if (uarttransferclass.listX_slot[sampleIndex + 3].Count == sampleQOffset)
                {
                    CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 3] = uarttransferclass.listX_slot[sampleIndex + 3].Average() * numPulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 4] = uarttransferclass.listX_slot[sampleIndex + 4].Average() * numPulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 5] = uarttransferclass.listX_slot[sampleIndex + 5].Average() * numPulse;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddCoolidgedataToList API = " + e.ToString());
            }
        }

        /// <summary>
        /// Update Coolidge Channel data 
        /// </summary>
        /// <param name="CL_datasamples"></param>
        /// <param name="slotIndex"></param>
        private void UpdateCoolidgeChannelData(ref CoolidgeDataPacket CL_datasamples, int slotIndex)
        {
            // Subtracts the averaged offsets from the shared channel buffers in place. The slot's
            // six sample entries map onto three consecutive buffer positions in each of data_CH1
            // and data_CH2.
            try
            {
                int sampleIndex = 0;
                int channelBufferIndex = 0;
                M2M2UARTTransferClass.COOLIDGE_SLOT slot;

                slot = GetSlot(slotIndex);

                sampleIndex = m_driverclass.GetCoolidgeSampleIndex(slot);
                // channelBufferIndex places the slot in the per-channel buffers and differs from
                // sampleIndex, which indexes the six-wide sample layout.
                channelBufferIndex = m_driverclass.GetCoolidgeChannelIndex(slot);

                //Update channel data after averaging
                uarttransferclass.cl_settings.data_CH1[channelBufferIndex] -= CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex];
                uarttransferclass.cl_settings.data_CH1[channelBufferIndex + 1] -= CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 1];
                uarttransferclass.cl_settings.data_CH1[channelBufferIndex + 2] -= CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 2];
                uarttransferclass.cl_settings.data_CH2[channelBufferIndex] -= CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 3];
                uarttransferclass.cl_settings.data_CH2[channelBufferIndex + 1] -= CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 4];
                uarttransferclass.cl_settings.data_CH2[channelBufferIndex + 2] -= CL_datasamples.TEMP_ADPDCL_DATA[sampleIndex + 5];

                // The SPO2 buffers are reduced by the TEMP_ADPDCL_DATA_SPO2 values at the same
                // positions; this file writes those values nowhere.
                uarttransferclass.cl_settings.data_CH1_SPO2[channelBufferIndex] -= CL_datasamples.TEMP_ADPDCL_DATA_SPO2[sampleIndex];
                uarttransferclass.cl_settings.data_CH1_SPO2[channelBufferIndex + 1] -= CL_datasamples.TEMP_ADPDCL_DATA_SPO2[sampleIndex + 1];
                uarttransferclass.cl_settings.data_CH1_SPO2[channelBufferIndex + 2] -= CL_datasamples.TEMP_ADPDCL_DATA_SPO2[sampleIndex + 2];
                uarttransferclass.cl_settings.data_CH2_SPO2[channelBufferIndex] -= CL_datasamples.TEMP_ADPDCL_DATA_SPO2[sampleIndex + 3];
                uarttransferclass.cl_settings.data_CH2_SPO2[channelBufferIndex + 1] -= CL_datasamples.TEMP_ADPDCL_DATA_SPO2[sampleIndex + 4];
                uarttransferclass.cl_settings.data_CH2_SPO2[channelBufferIndex + 2] -= CL_datasamples.TEMP_ADPDCL_DATA_SPO2[sampleIndex + 5];
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateCoolidgeChannelData API = " + e.ToString());
            }
        }

        /// <summary>
        /// Apply multiple qoffset to the Coolidge out
        /// </summary>
        /// <param name="isMultiQOffsetChecked"></param>
        /// <param name="CL_datasamples"></param>
        /// <param name="datapacket_CL"></param>
        /// <param name="Multi_plotData"></param>
        /// <param name="slotIndex"></param>
        /// <returns></returns>
        private bool ApplyMultiQOffset(bool isMultiQOffsetChecked, CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, bool[] Multi_plotData, int slotIndex)
        {
            // Returns false while the slot's CH1 dark list is still short of sampleQOffset, and
            // true once it is full or after a logged exception. If the CH1 plot flag is off, that
            // list never grows, so the result stays false.
            int sampleIndex = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT slot;
            try
            {
                // Buffering runs first so that the length check below already counts this packet.
                AddCoolidgedataToList(datapacket_CL, Multi_plotData, slotIndex);
                slot = GetSlot(slotIndex);
                sampleIndex = m_driverclass.GetCoolidgeSampleIndex(slot);

                if (uarttransferclass.listX_slot[sampleIndex].Count < sampleQOffset)
                {
                    return false;
                }
                else if (uarttransferclass.listX_slot[sampleIndex].Count == sampleQOffset)
                {
                    AveragingCoolidgeSamples(ref CL_datasamples, slotIndex);
                    UpdateCoolidgeChannelData(ref CL_datasamples, slotIndex);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ApplyMultiQOffset API = " + e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Sweep Operation for qsum and qdiff calculation
        /// </summary>
        /// <param name="CL_datasamples"></param>
        /// <param name="Multi_plotData"></param>
        /// <param name="plotData"></param>
        private void SweepOperation(CoolidgeDataPacket CL_datasamples, bool[] Multi_plotData, PlotData plotData)
        {
            // Feeds the sum queues until enough samples exist for SNR statistics. Each call while
            // statistics are active and nSampleUpdate is clear adds one sum of the six stream-1
            // values to cqSumA and one of the stream-2 values to cqSumB. Once the queues for the
            // watched slot reach maxElementsForSNR, nSampleUpdate is set and enqueuing stops.
            try
            {
                // Sweep skipping: nothing is enqueued until view_sweep_skip_count reaches
                // sweep_skip_value. OnClosing resets the count to 1, so a skip value of 1 or less
                // passes at once.
                if (uarttransferclass.view_sweep_skip_count >= uarttransferclass.sweep_skip_value)
                {
                    if (uarttransferclass.sboolUpdateStats == true || uarttransferclass.c_update == true)
                    {
                        if (!m_driverclass.nSampleUpdate)
                        {
                            cqSumA.Enqueue(CL_datasamples.strm1_D1 + CL_datasamples.strm1_S1 + CL_datasamples.strm1_L1 +
                                    CL_datasamples.strm1_D2 + CL_datasamples.strm1_S2 + CL_datasamples.strm1_L2);

                            cqSumB.Enqueue(CL_datasamples.strm2_D1 + CL_datasamples.strm2_S1 + CL_datasamples.strm2_L1 +
                                            CL_datasamples.strm2_D2 + CL_datasamples.strm2_S2 + CL_datasamples.strm2_L2);
                            // In MultiSlot View the watched slot is higherdataSlot and its counts
                            // come from the per-slot queues A to L.
                            if (m_driverclass.is_adpdclopen && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                            {
                                GetStatisticsHighRateQueue(higherdataSlot, ref StatCH1Count, ref StatCH2Count);
                                // Each slot owns six plot flags, so slot 2 checks indices 12 (CH1)
                                // and 15 (CH2).
                                if (Multi_plotData[higherdataSlot * 6] || Multi_plotData[higherdataSlot * 6 + 3]) // CH1 Enable or CH2 Enable
                                {
                                    if (StatCH1Count == maxElementsForSNR || StatCH2Count == maxElementsForSNR)
                                    {
                                        m_driverclass.nSampleUpdate = true;
                                    }
                                }
                            }
                            else
                            {
                                // In other tabs only the two plot queues exist: the A queues when
                                // higherdataSlot equals plot1, otherwise the B queues.
                                if (higherdataSlot == plot1)
                                {
                                    if (plotData.isPlotA_CH1 || plotData.isPlotA_CH2)
                                    {
                                        if (cqA_D1.Count == maxElementsForSNR || cqA_D2.Count == maxElementsForSNR)
                                        {
                                            m_driverclass.nSampleUpdate = true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                                    {
                                        if (cqB_D1.Count == maxElementsForSNR || cqB_D2.Count == maxElementsForSNR)
                                        {
                                            m_driverclass.nSampleUpdate = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The skip counter advances only when skipping is in use (value above 1) and
                // statistics are active; this file never resets it.
                if (uarttransferclass.sweep_skip_value > 1 && (uarttransferclass.sboolUpdateStats == true || uarttransferclass.c_update == true))
                {
                    uarttransferclass.view_sweep_skip_count++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SweepOperation API = " + e.ToString());
            }
        }

        /// <summary>
        /// Zeroes only data_CH1 and data_CH2; the SPO2 buffers keep their contents.
        /// </summary>
        private void ClearDataPackets()
        {
            try
            {
                Array.Clear(uarttransferclass.cl_settings.data_CH1, 0, uarttransferclass.cl_settings.data_CH1.Length);
                Array.Clear(uarttransferclass.cl_settings.data_CH2, 0, uarttransferclass.cl_settings.data_CH2.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ClearDataPackets API = " + e);
            }
        }
        #endregion

        #region Function

        /// <summary>
        /// Maps slot numbers 0 to 11 onto the queue pairs A to L and reports their counts. Any
        /// other slot leaves both ref values as they were, so callers keep the previous counts.
        /// </summary>
        public void GetStatisticsHighRateQueue(int slot, ref int CH1Count, ref int CH2Count)
        {
            switch (slot)
            {
                case 0: CH1Count = cqA_D1.Count; CH2Count = cqA_D2.Count; break;
                case 1: CH1Count = cqB_D1.Count; CH2Count = cqB_D2.Count; break;
                case 2: CH1Count = cqC_D1.Count; CH2Count = cqC_D2.Count; break;
                case 3: CH1Count = cqD_D1.Count; CH2Count = cqD_D2.Count; break;
                case 4: CH1Count = cqE_D1.Count; CH2Count = cqE_D2.Count; break;
                case 5: CH1Count = cqF_D1.Count; CH2Count = cqF_D2.Count; break;
                case 6: CH1Count = cqG_D1.Count; CH2Count = cqG_D2.Count; break;
                case 7: CH1Count = cqH_D1.Count; CH2Count = cqH_D2.Count; break;
                case 8: CH1Count = cqI_D1.Count; CH2Count = cqI_D2.Count; break;
                case 9: CH1Count = cqJ_D1.Count; CH2Count = cqJ_D2.Count; break;
                case 10: CH1Count = cqK_D1.Count; CH2Count = cqK_D2.Count; break;
                case 11: CH1Count = cqL_D1.Count; CH2Count = cqL_D2.Count; break;
            }
        }

        #endregion
        /// <summary>
        /// Accepts every packet without using it.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            return true;
        }
        #region Updater
        /// <summary>
        /// Update methods - to update datarate, graphs only if available
        /// </summary>
        /// <param name="obj"></param>
        public void Update(Object obj)
        {
            // Applies a state change to the view on the UI thread through Invoke. A true flag
            // advances the logging status text and restores visibility. It pauses or resumes
            // playback around get/set control, and pushes slot output formats. A false flag hides
            // the view. The remaining steps run for both flags.
            highlevelwindow = HighLevelADPDCL.Instance;
            // Convert.ToBoolean gives false for a null object, which hides the view.
            bool flagValue = Convert.ToBoolean(obj);
            try
            {
                this.Invoke(new Action(() =>
                {
                    if (flagValue == true)
                    {
                        // The status moves one step per true call: in-progress becomes
                        // conversion-completed, and conversion-completed is cleared on the next
                        // call.
                        if (uarttransferclass.adpd_logStatus == "Adxl logging in progress")
                        {
                            uarttransferclass.adpd_logStatus = "JSON TO CSV Conversion Completed.";
                            this.toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                        }
                        else if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                        {
                            uarttransferclass.adpd_logStatus = "";
                            this.toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                        }
                        if (uarttransferclass.is_reconnect_device)
                        {
                            this.Visible = true;
                        }
                        if (uarttransferclass.is_adpd_highlevel_opened)
                        {
                            highlevelwindow.Visible = true;
                        }
                        // On get control, a running stream is stopped and the app mode is recorded
                        // in viewplayList, so the set-control branch below knows to restart it.
                        if (uarttransferclass.isGetControl)
                        {
                            if (m_driverclass.is_adpd_playclicked)
                            {
                                InvokeStop();
                                uarttransferclass.viewplayList.Add(M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_MODE_ADPD_DCL.ToString());
                                this.toolStripLoggingStatus.Text = "";
                                this.toolStripLoggingOpen.Text = "";
                            }
                        }
                        if (uarttransferclass.isSetControl)
                        {
                            // Slots are numbered from 1 here and sent as lowercase hex strings, so
                            // slot 10 goes out as "a". The 2 ms sleep after each command runs
                            // inside Invoke, so the UI thread waits about 2 ms per slot.
                            for (int i = 1; i <= NO_OF_SLOTS; i++)
                            {
                                string val = highlevelwindow.check_slotEnable(i);
                                uarttransferclass.setSlot_outputFormat(i.ToString("x"), val);
                                Thread.Sleep(2);
                            }
                            // Playback resumes only if the get-control branch recorded this app
                            // mode earlier.
                            if (uarttransferclass.viewplayList.Contains(M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_MODE_ADPD_DCL.ToString()))
                            {
                                InvokePlay();
                            }
                        }
                    }
                    else
                    {
                        this.Visible = false;
                    }
                    if (uarttransferclass.LogStopLocal.IsADPD == true)
                    {
                        uarttransferclass.LogStopLocal.IsADPD = false;
                        toolStripLog.BackColor = System.Drawing.Color.White;
                    }
                    // Slot mode changes are blocked while the ADPD sensor is subscribed to
                    // file-system logging with a log file open.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") && uarttransferclass.is_LogfileOpen)
                    {
                        btn_setslotmode.Enabled = false;
                    }
                    else
                    {
                        btn_setslotmode.Enabled = true;
                        highlevelwindow.num_sampfrequency.Enabled = true;
                    }

                    if (highlevelwindow.is_operatingmode_change)
                    {
                        highlevelwindow.is_operatingmode_change = false;
                    }

                    if (highlevelwindow.is_fft_sample_changed)
                    {
                        highlevelwindow.is_fft_sample_changed = false;
                        // The RadioButton is never shown; it only carries the name "Seconds" that
                        // initXAxisOnzedgraphMenuClicked receives. Each graph already scaled in
                        // seconds rebuilds its x axis for the new FFT sample setting.
                        RadioButton radioSeconds = new RadioButton();
                        radioSeconds.Name = "Seconds";
                        if (zedGraph_ADPD.IsScaleSeconds)
                        {
                            initXAxisOnzedgraphMenuClicked(radioSeconds, GraphType.SlotA_NoOverlap);
                        }
                        if (zedGraph_double_slot.IsScaleSeconds)
                        {
                            initXAxisOnzedgraphMenuClicked(radioSeconds, GraphType.SlotB_NoOverlap);
                        }
                    }
                    // The grid and multi-slot buffer refresh on every update, whatever the flag.
                    RefreshMultiSlotODRTable();
                    if (uarttransferclass.is_log_stop_btn_A)
                    {
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            InvokeStop();
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        #endregion

        #region Override
        public ClosingView ClosingDelegate { get { return m_closingDelegate; } set { m_closingDelegate = value; } }
        // override - to close the tab
        protected override bool OnClosing()
        {
            try
            {
                if (m_closingDelegate != null)
                { m_closingDelegate(m_viewName); }
                if (Stats != null)
                {
                    Stats.Hide();
                    Stats.Close();
                }
                if (m_calibration != null)
                {
                    m_calibration.Hide();
                    m_driverclass.is_calibrationopen = false;
                }
                if (m_Operation != null)
                {
                    m_Operation.Hide();
                    m_driverclass.is_operationopen = false;
                }
                if (m_TestCommand != null)
                {
                    m_TestCommand.SandBox_Off();
                    m_TestCommand.Hide();
                    m_driverclass.is_testcommandopen = false;
                }

                // Resetting to 1 means the next session's sweep gate in SweepOperation starts from
                // the same point.
                uarttransferclass.view_sweep_skip_count = 1;
                toolStripLoggingStatus.Text = "";
                toolStripLoggingOpen.Text = "";
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Builds the log file name and folder layout and enables raw-data saving. On a board with
        /// PS it then subscribes to the file-system stream. The name is MMdd followed by four hex
        /// digits encoding HHmm plus the tens digit of the seconds.
        /// </summary>
        private void AdpdLogCheck()
        {
            try
            {
                if (m_driverclass.is_adpd_playclicked)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                }
                // The name is built from the PC's clock, or on a board with PS from the board's clock as the log
                // button has just read it (GET_DATE_TIME reply: year u16 at 10, month, day, hour, minute, second):
                // the board names the log the FS subscribe below starts from its clock the same way.
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    byte[] bt = uarttransferclass.reg_date_time;
                    DateTime curTime = uarttransferclass.is_no_ps ? DateTime.Now : new DateTime(bt[10] | bt[11] << 8, bt[12], bt[13], bt[14], bt[15], bt[16]);
                    string currentMMDD = curTime.ToString("MMdd");
                    // For time format is HHmm
                    string currentHHMM = curTime.ToString("HHmm");
                    // For seconds only 2 digits, skipping last digit
                    string currentSS = curTime.ToString("ss");
                    // Only the tens digit of the seconds is kept: 14:37:52 gives "1437" plus 5, so
                    // "14375".
                    int result = Convert.ToInt16(currentSS); result = result / 10;
                    currentHHMM = currentHHMM + result;
                    long ll = Convert.ToInt64(currentHHMM);

                    // "14375" is read as decimal 14375 and written as hex 3827, so the name
                    // becomes MMdd + "3827" + ".m2m2". The largest value, 23595, is 5C2B, which
                    // still fits in four digits.
                    string tempStr = ll.ToString("X").PadLeft(4, '0');
                    tempStr = currentMMDD + tempStr;
                    tempStr = Path.ChangeExtension(tempStr, ".m2m2");
                    current_FSfilename = tempStr;
                    TempDir = Path.GetTempPath();
                    LogDir = uarttransferclass.LogDir;
                }
                // Stray null characters are removed, and a .LOG extension becomes .m2m2, before
                // the name is split into its date and time parts.
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                time = current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + time);
                // The reverse of the encoding above: hex 3827 becomes 14375, padded to five digits
                // and parsed as HHmms, so 14:37 with 5 in the seconds field. Early times need the
                // padding: 00:05:03 is encoded as 50 and comes back as "00050".
                int year = Convert.ToInt32(time, 16);
                time = year.ToString().PadLeft(5, '0');
                DateTime dt = DateTime.ParseExact(time, "HHmms", CultureInfo.InstalledUICulture);
                // hhmmtt uses a 12-hour clock with the installed UI culture's AM/PM designator, so
                // 14:37 becomes 0237 plus the PM designator.
                string mmss = dt.ToString("hhmmtt");

                date = current_FSfilename.Substring(0, 4);
                DateTime date1 = DateTime.ParseExact(date, "MMdd", CultureInfo.InstalledUICulture);
                string currdate = date1.ToString("yyMMdd");
                // The folder name joins the yyMMdd date, the 12-hour time and the encoded file
                // name, e.g. yyMMdd_0237PM_MMdd3827.
                FolderName = currdate + "_" + mmss + "_" + current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                // Layout: the raw file goes under the log folder, converted JSON goes in a JSON
                // subfolder, CSV goes in a CSV subfolder, and a working copy goes under VSM_LOGS
                // in the system temp folder.
                FS_In_tempFilePath = TempDir + @"VSM_LOGS\" + current_FSfilename;
                FS_In_FilePath = LogDir + @"\" + FolderName + @"\" + current_FSfilename;
                logFolder = LogDir + @"\" + FolderName;
                FS_Out_FilePath = LogDir + @"\" + FolderName + @"\JSON\" + current_FSfilename;
                fsout = LogDir + @"\" + FolderName + @"\CSV\";
                FS_In_FilePath_Cancel = FS_In_FilePath;
                // All three directories are created before raw-data saving is switched on, so the
                // first write finds its folder.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_tempFilePath));
                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsADPD = true;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // On a board with PS the file-system stream is subscribed only after the paths are ready.
                if (!uarttransferclass.is_no_ps)
                {
                    uarttransferclass.FS_Subscribe();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        #endregion
        #region Function
        /// <summary>
        /// Parses a hex string, so "000D" gives 13 and "0112" gives 274. Bad input is logged and
        /// gives 0.
        /// </summary>
        public int ConvertStringToInt(string strVal)
        {
            int value = 0;
            try
            {
                value = Convert.ToInt32(strVal, 16);
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return value;
        }

        /// <summary>
        /// Returns 0 when the address is absent, because TryGetValue sets the out value to its
        /// default. A null dictionary throws inside the try, so it also gives 0.
        /// </summary>
        public int GetRegValue(Dictionary<int, int> regResult, int regAddr)
        {
            int regvalue = 0;
            try
            {
                regResult.TryGetValue(regAddr, out regvalue);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return regvalue;
        }

        /// <summary>
        /// Reads the slot timing and clock registers and stores the resulting per-slot sample rate
        /// in highlevelwindow.datarate and, truncated to uint, in sampling_frequency_rate.
        /// VerifyChildObject runs first because the result is written into the high-level window.
        /// </summary>
        private void Update_Datarate()
        {
            try
            {
                VerifyChildObject();
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_MODE_ADPD_DCL;
                int INT_TIME_H = 0, INT_TIME_L = 0;
                int ctrl1_reg = 0;
                int opmode_reg = 0;
                int sampfreq_value = 0;
                double datarate = 0.0;
                bool result = false;
                Dictionary<int, int> regResult = new Dictionary<int, int>();
                List<int> reglist = new List<int>();

                reglist.Add(ConvertStringToInt("000D")); // ADPD4000_REG_TS0_FREQUENCY_H         //ADPD4000_REG_TS0_FREQ_H
                reglist.Add(ConvertStringToInt("000E")); // ADPD4000_REG_TS0_FREQUENCY_L        // ADPD4000_REG_TS0_FREQ_L
                reglist.Add(ConvertStringToInt("000F"));  // ADPD4000_REG_PERIOD_CLOCK_CFG1        // ADPD4000_REG_CLOCK_CTRL2_CFG1
                reglist.Add(ConvertStringToInt("0112")); // ADPD4000_REG_SLOT_TIMER_CTRL_F       // ADPD4000_REG_SLOT_TIMER_CTRL_FA  
                // The read's success flag is not checked; any register missing from regResult
                // reads as 0 through GetRegValue.
                result = uarttransferclass.ReadMultiRegister(reglist, 2, out regResult);

                INT_TIME_H = GetRegValue(regResult, ConvertStringToInt("000D"));
                INT_TIME_L = GetRegValue(regResult, ConvertStringToInt("000E"));
                ctrl1_reg = GetRegValue(regResult, ConvertStringToInt("000F"));
                sampfreq_value = GetRegValue(regResult, ConvertStringToInt("0112"));

                // The value read from 000D forms the low 16 bits of the period and the one from
                // 000E the bits above them.
                int actual_ts_period = INT_TIME_H | INT_TIME_L << 16;
                int sampfreq = m_bvc.getBitValues(sampfreq_value, 4, 10);
                int osc32k_en = m_bvc.getBitValues(ctrl1_reg, 2, 2);
                int osc1m_vld = m_bvc.getBitValues(ctrl1_reg, 1, 1);
                int osc1m_en = m_bvc.getBitValues(ctrl1_reg, 0, 0);
                int clk_freq = 0;

                // Clock choice: 32000 when the 32k enable field is 0 and the 1M enable field is 1,
                // and 1000000 when the 32k enable and 1M valid fields are both 1. Any other
                // combination leaves 0, so the rate comes out 0 (or NaN if the period is also 0).
                if (osc32k_en == 0 && osc1m_en == 1)
                {
                    clk_freq = 32000;
                }
                else if (osc32k_en == 1 && osc1m_vld == 1)
                {
                    clk_freq = 1000000;
                }

                datarate = ((double)clk_freq / actual_ts_period);
                // Example: a 32000 clock with a period of 32 gives 1000; a divider field of 9 then
                // gives 1000 / (9 + 1) = 100. A non-integer rate such as 33.3 is stored as 33 in
                // sampling_frequency_rate.
                highlevelwindow.datarate = datarate / (sampfreq + 1);
                uarttransferclass.sampling_frequency_rate = (uint)highlevelwindow.datarate;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Reads one register through the high-level window and returns its bytes as an integer.
        /// The first two and last two characters of the address become the two address bytes, so
        /// "0112" gives {0x01, 0x12}. A null or empty reply gives 0.
        /// </summary>
        private int ReadRegisteValue(string address)
        {
            int value = 0;
            byte[] registerdata;
            string hexstring = "";
            byte[] registeraddress = new byte[2];
            string tempaddr = "";
            string tempaddr1 = "";
            byte regaddr;
            byte regaddr1;
            short result;
            tempaddr1 = address.Substring(0, 2);
            tempaddr = address.Substring((address.Length - 2)); //taking last 2nd to Last.
            regaddr = Convert.ToByte(tempaddr, 16);
            registeraddress[1] = regaddr;
            regaddr1 = Convert.ToByte(tempaddr1, 16);
            registeraddress[0] = regaddr1;
            result = (short)(((regaddr1 & 0xff) | ((regaddr << 8) & 0xff00)));
            registerdata = highlevelwindow.GetRegisterValue_dcfg(registeraddress);
            if (registerdata != null && registerdata.Length != 0)
            {
                // The reply bytes are always reversed before formatting, so the last byte received
                // becomes the most significant: {0x34, 0x12} gives "1234", which is 4660. More
                // than four bytes overflow int.Parse, and nothing here catches it.
                if (BitConverter.IsLittleEndian || !BitConverter.IsLittleEndian) Array.Reverse(registerdata);
                StringBuilder hex = new StringBuilder(registerdata.Length);
                foreach (byte b in registerdata)
                {
                    hex.Append(String.Format("{0:x2}", b));
                }
                hexstring = hex.ToString();
                value = int.Parse(hexstring, System.Globalization.NumberStyles.HexNumber);
            }
            return value;
        }
        #endregion

        /// <summary>
        /// Refreshing the Multislot Mode grid for 12slots
        /// </summary>
        public void RefreshMultiSlotODRTable()
        {
            // On the MultiSlot View tab, rows of active slots are drawn black and inactive ones
            // gray; the grid needs at least NO_OF_SLOTS rows. The multi-slot buffer is updated
            // whichever tab is showing.
            try
            {
                if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    for (int i = 0; i < NO_OF_SLOTS; i++)
                    {
                        if (uarttransferclass.cl_settings.active_slot[i])
                        {
                            dgODRStatus.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        }
                        else
                        {
                            dgODRStatus.Rows[i].DefaultCellStyle.ForeColor = Color.Gray;
                        }
                    }
                }
                UpdateMultiSlotBuffer();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void dgODRStatus_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting an inactive slot's row clears the selection, so only active slots stay
                // selected. A missing current row throws and is only logged.
                if (!uarttransferclass.cl_settings.active_slot[dgODRStatus.CurrentRow.Index])
                    dgODRStatus.ClearSelection();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void VerifyChildObject()
        {
            // Replaces the reference with the current HighLevelADPDCL instance when the window is
            // gone or disposed, so later writes such as datarate reach a live window.
            if ((highlevelwindow == null) || highlevelwindow.IsDisposed)
            {
                highlevelwindow = HighLevelADPDCL.Instance;
            }
        }
    }
}

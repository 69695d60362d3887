/*
 * Manages part of the SpO2 view: it averages buffered samples to correct per-slot channel offsets,
 * decides when enough samples have queued for statistics, and works out file and folder names for
 * a log session. It also refreshes the view when its visibility changes and reads the sample rate
 * from device registers. ApplyMultiQOffset first buffers a packet, then calls
 * AveragingCoolidgeSamples and then UpdateCoolidgeChannelData, and it does so only on the call
 * where the slot's first buffer holds exactly sampleQOffset samples. The offset arrays in
 * uarttransferclass.cl_settings are shared state: UpdateCoolidgeChannelData subtracts from them
 * and ClearDataPackets zeroes them. The statistics and sweep flags live on uarttransferclass and
 * m_driverclass, so other views see the same values.
 */
using Analog.Generic;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using ZedGraph;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Globalization;
using System.IO;
using MetroFramework.Controls;
using System.Linq;
using System.Text;
using System.Threading;
using static System.Globalization.CultureInfo;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region Multislot AGC
        /// <summary>
        /// Averages the six sample buffers that belong to a slot and scales each average by that
        /// slot's pulse count. The buffers start at the slot's sample index: the first three are
        /// averaged only when the first buffer holds exactly sampleQOffset samples, and the last
        /// three only when the fourth buffer does. For example, samples 10, 12, 14 and 16 with
        /// sampleQOffset 4 and 2 pulses give (13 × 2) = 26. Any TEMP entry whose group is not ready
        /// keeps its earlier value.
        /// </summary>
        private void AveragingCoolidgeSamples(ref Analog.Generic.CoolidgeDataPacket CL_datasamples, int slotIndex)
        {
            int coolidgebufferindex = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeslotindex;
            int Num_Pulse = 0;

            try
            {
                // The slot index is turned into a slot enum and then into the slot's first buffer
                // position; entries +0 to +5 from that position belong to this slot.
                coolidgeslotindex = GetSlot(slotIndex);
                coolidgebufferindex = m_driverclass.GetCoolidgeSampleIndex(coolidgeslotindex);
                Num_Pulse = highlevelwindow.numOfPulse[slotIndex];
                // An exact count is required, so a buffer holding more than sampleQOffset samples
                // is not averaged again here.
                if (uarttransferclass.listX_slot[coolidgebufferindex].Count == sampleQOffset)
                {
                    // Each regular-stream average has a matching SpO2-stream average stored at the
                    // same offset in TEMP_ADPDCL_DATA_SPO2.
                    CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex] = uarttransferclass.listX_slot[coolidgebufferindex].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 1] = uarttransferclass.listX_slot[coolidgebufferindex + 1].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 2] = uarttransferclass.listX_slot[coolidgebufferindex + 2].Average() * Num_Pulse;

                    CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex] = uarttransferclass.listX_slotSpO2[coolidgebufferindex].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 1] = uarttransferclass.listX_slotSpO2[coolidgebufferindex + 1].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 2] = uarttransferclass.listX_slotSpO2[coolidgebufferindex + 2].Average() * Num_Pulse;
                }
                if (uarttransferclass.listX_slot[coolidgebufferindex + 3].Count == sampleQOffset)
                {
                    CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 3] = uarttransferclass.listX_slot[coolidgebufferindex + 3].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 4] = uarttransferclass.listX_slot[coolidgebufferindex + 4].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 5] = uarttransferclass.listX_slot[coolidgebufferindex + 5].Average() * Num_Pulse;

                    CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 3] = uarttransferclass.listX_slotSpO2[coolidgebufferindex + 3].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 4] = uarttransferclass.listX_slotSpO2[coolidgebufferindex + 4].Average() * Num_Pulse;
                    CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 5] = uarttransferclass.listX_slotSpO2[coolidgebufferindex + 5].Average() * Num_Pulse;
                }
            }
            catch (Exception e) { Console.WriteLine("Exception in AddCoolidgedataToList API = " + e.ToString()); }
        }

        /// <summary>
        /// Subtracts the averaged values from the stored channel data for one slot. It relies on
        /// AveragingCoolidgeSamples having filled the TEMP arrays first. Buffers +0 to +2 are taken
        /// from three consecutive data_CH1 entries starting at the slot's channel index, and
        /// buffers +3 to +5 from the matching data_CH2 entries. Because each call subtracts again,
        /// running it twice with the same averages removes the offset twice.
        /// </summary>
        private void UpdateCoolidgeChannelData(ref Analog.Generic.CoolidgeDataPacket CL_datasamples, int slotIndex)
        {
            try
            {
                int coolidgebufferindex = 0, channelindex = 0;
                M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeslotindex = GetSlot(slotIndex);
                coolidgebufferindex = m_driverclass.GetCoolidgeSampleIndex(coolidgeslotindex);
                // The channel index and the sample index are looked up separately, because the
                // cl_settings arrays and the TEMP arrays are laid out differently.
                channelindex = m_driverclass.GetCoolidgeChannelIndex(coolidgeslotindex);
                uarttransferclass.cl_settings.data_CH1[channelindex] = uarttransferclass.cl_settings.data_CH1[channelindex] - CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex];
                uarttransferclass.cl_settings.data_CH1[channelindex + 1] = uarttransferclass.cl_settings.data_CH1[channelindex + 1] - CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 1];
                uarttransferclass.cl_settings.data_CH1[channelindex + 2] = uarttransferclass.cl_settings.data_CH1[channelindex + 2] - CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 2];

                uarttransferclass.cl_settings.data_CH2[channelindex] = uarttransferclass.cl_settings.data_CH2[channelindex] - CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 3];
                uarttransferclass.cl_settings.data_CH2[channelindex + 1] = uarttransferclass.cl_settings.data_CH2[channelindex + 1] - CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 4];
                uarttransferclass.cl_settings.data_CH2[channelindex + 2] = uarttransferclass.cl_settings.data_CH2[channelindex + 2] - CL_datasamples.TEMP_ADPDCL_DATA[coolidgebufferindex + 5];

                // The SpO2 arrays follow the same mapping: TEMP_ADPDCL_DATA_SPO2 +0 to +2 go to
                // data_CH1_SPO2 and +3 to +5 go to data_CH2_SPO2.
                uarttransferclass.cl_settings.data_CH1_SPO2[channelindex] = uarttransferclass.cl_settings.data_CH1_SPO2[channelindex] - CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex];
                uarttransferclass.cl_settings.data_CH1_SPO2[channelindex + 1] = uarttransferclass.cl_settings.data_CH1_SPO2[channelindex + 1] - CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 1];
                uarttransferclass.cl_settings.data_CH1_SPO2[channelindex + 2] = uarttransferclass.cl_settings.data_CH1_SPO2[channelindex + 2] - CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 2];

                uarttransferclass.cl_settings.data_CH2_SPO2[channelindex] = uarttransferclass.cl_settings.data_CH2_SPO2[channelindex] - CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 3];
                uarttransferclass.cl_settings.data_CH2_SPO2[channelindex + 1] = uarttransferclass.cl_settings.data_CH2_SPO2[channelindex + 1] - CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 4];
                uarttransferclass.cl_settings.data_CH2_SPO2[channelindex + 2] = uarttransferclass.cl_settings.data_CH2_SPO2[channelindex + 2] - CL_datasamples.TEMP_ADPDCL_DATA_SPO2[coolidgebufferindex + 5];
            }
            catch (Exception e) { Console.WriteLine("Exception in UpdateCoolidgeChannelData API = " + e.ToString()); }
        }


        /// <summary>
        /// Buffers the incoming packet for the slot and reports whether enough samples have been
        /// collected. It returns false while the slot's first buffer holds fewer than sampleQOffset
        /// samples. When the buffer holds exactly that many, it averages and subtracts once. When
        /// the buffer holds more, nothing is applied and it returns true. A caught exception also
        /// leads to true.
        /// </summary>
        private bool ApplyMultiQOffset(bool isMultiQOffsetChecked, Analog.Generic.CoolidgeDataPacket CL_datasamples, Analog.Generic.DataPacketClass datapacket_CL, bool[] Multi_plotData, int slotIndex)
        {
            int coolidgebufferindex = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeslotindex = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
            try
            {
                // The packet must be added before the count is checked; otherwise the call that
                // completes the buffer would not be seen until the next packet arrives.
                AddCoolidgedataToList(datapacket_CL, Multi_plotData, slotIndex);
                coolidgeslotindex = GetSlot(slotIndex);
                coolidgebufferindex = m_driverclass.GetCoolidgeSampleIndex(coolidgeslotindex);
                if (uarttransferclass.listX_slot[coolidgebufferindex].Count < sampleQOffset)
                {
                    return false;
                }
                else if (uarttransferclass.listX_slot[coolidgebufferindex].Count == sampleQOffset)
                {
                    // Averaging must run before the update, because UpdateCoolidgeChannelData
                    // reads the TEMP arrays that this call fills.
                    AveragingCoolidgeSamples(ref CL_datasamples, slotIndex);
                    UpdateCoolidgeChannelData(ref CL_datasamples, slotIndex);
                }
            }
            catch (Exception e) { Console.WriteLine("Exception in ApplyMultiQOffset API = " + e.ToString()); }
            return true;
        }
        #endregion

        /// <summary>
        /// Feeds the statistics queues and sets m_driverclass.nSampleUpdate once the queue of the
        /// slot with the higher data rate reaches maxElementsForSNR. Nothing is queued until
        /// view_sweep_skip_count reaches sweep_skip_value. Nothing is queued either while stats
        /// updating is off or after nSampleUpdate is already set.
        /// </summary>
        private void SweepOperation(Analog.Generic.CoolidgeDataPacket CL_datasamples, bool[] Multi_plotData, PlotData plotData)
        {
            try
            {
                // OnClosing resets the counter to 1, so with sweep_skip_value 3 the first two
                // calls skip queueing and the third passes. Nothing in this method resets the
                // counter, so every later call passes as well.
                if (uarttransferclass.view_sweep_skip_count >= uarttransferclass.sweep_skip_value)
                {
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        if (!m_driverclass.nSampleUpdate)
                        {
                            // cqSumA receives the sum of the six stream-1 values and cqSumB the
                            // sum of the six stream-2 values.
                            cqSumA.Enqueue(CL_datasamples.strm1_D1 + CL_datasamples.strm1_S1 + CL_datasamples.strm1_L1 + CL_datasamples.strm1_D2 + CL_datasamples.strm1_S2 + CL_datasamples.strm1_L2);
                            cqSumB.Enqueue(CL_datasamples.strm2_D1 + CL_datasamples.strm2_S1 + CL_datasamples.strm2_L1 + CL_datasamples.strm2_D2 + CL_datasamples.strm2_S2 + CL_datasamples.strm2_L2);

                            // In the multi-slot tab the slot's channel counts are read through
                            // GetStatisticsHighRateQueue. Multi_plotData holds six flags per slot,
                            // and entries slot*6 and slot*6+3 mark whether CH1 and CH2 are
                            // plotted.
                            if (m_driverclass.is_adpdclopen && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                            {
                                GetStatisticsHighRateQueue(higherdataSlot, ref StatCH1Count, ref StatCH2Count);
                                // The flag is set only when at least one channel of that slot is
                                // plotted, so an unplotted slot never ends the sample collection.
                                if (Multi_plotData[higherdataSlot * 6] || Multi_plotData[(higherdataSlot * 6) + 3])
                                {
                                    // An equality test is used, so the flag is set on the call
                                    // where a queue count is exactly maxElementsForSNR.
                                    if (StatCH1Count == maxElementsForSNR || StatCH2Count == maxElementsForSNR)
                                    {
                                        m_driverclass.nSampleUpdate = true;
                                    }
                                }
                            }
                            else
                            {
                                // Outside the multi-slot tab only two graphs exist: the plot A
                                // queues are used when higherdataSlot equals plot1, and the plot B
                                // queues are used otherwise.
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
                // The counter advances only when skipping is configured (a value above 1) and
                // stats updating is on. With a value of 1 the counter stays where it is.
                if (uarttransferclass.sweep_skip_value > 1 && (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update))
                {
                    uarttransferclass.view_sweep_skip_count = uarttransferclass.view_sweep_skip_count + 1;
                }
            }
            catch (Exception e) { Console.WriteLine("Exception in SweepOperation API = " + e.ToString()); }
        }

        /// <summary>
        /// Zeroes the four offset arrays that UpdateCoolidgeChannelData subtracts from, so later
        /// subtractions start again from zero.
        /// </summary>
        private void ClearDataPackets(Analog.Generic.DataPacketClass datapacket_CL)
        {
            try
            {
                Array.Clear(uarttransferclass.cl_settings.data_CH1, 0, uarttransferclass.cl_settings.data_CH1.Length);
                Array.Clear(uarttransferclass.cl_settings.data_CH2, 0, uarttransferclass.cl_settings.data_CH2.Length);
                Array.Clear(uarttransferclass.cl_settings.data_CH1_SPO2, 0, uarttransferclass.cl_settings.data_CH1_SPO2.Length);
                Array.Clear(uarttransferclass.cl_settings.data_CH2_SPO2, 0, uarttransferclass.cl_settings.data_CH2_SPO2.Length);
            }
            catch (Exception e) { Console.WriteLine("Exception in ClearDataPackets API = " + e); }
        }
        /// <summary>
        /// Returns the current CH1 and CH2 queue lengths for slot numbers 0 to 11, which map to
        /// queues A to L. For any other slot number the ref arguments keep the values the caller
        /// passed in.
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

        /// <summary>
        /// Always reports success and does no packet handling of its own.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket) { return true; }

        /// <summary>
        /// Refreshes the view's controls, log status and play state when the view is shown or
        /// hidden. obj is converted with Convert.ToBoolean to decide between the two. The work runs
        /// inside Invoke so that it runs on the form's UI thread. An exception thrown inside the
        /// delegate comes back through Invoke and is caught below.
        /// </summary>
        public void Update(object obj)
        {
            // The singleton is fetched again on every update, so a high-level window that was
            // recreated is picked up.
            highlevelwindow = HighLevelADPDCL.Instance;
            bool isVisible = Convert.ToBoolean(obj);
            try
            {
                Invoke(new Action(() =>
                {
                    if (isVisible)
                    {
                        // The log status moves forward one step per visible update: "Adxl logging
                        // in progress" becomes the conversion-completed message, and the next
                        // visible update clears that message to an empty string.
                        if (uarttransferclass.adpd_logStatus == "Adxl logging in progress")
                        {
                            uarttransferclass.adpd_logStatus = "JSON TO CSV Conversion Completed.";
                            toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;

                        }
                        else
                        {
                            if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                            {
                                uarttransferclass.adpd_logStatus = "";
                                toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                            }
                        }
                        if (uarttransferclass.is_reconnect_device)
                        {
                            Visible = true;
                        }
                        if (uarttransferclass.is_adpd_highlevel_opened)
                        {
                            highlevelwindow.Visible = true;
                        }
                        // When another view takes control, a running SpO2 stream is stopped and
                        // recorded in viewplayList, so it can be restarted once control returns.
                        if (uarttransferclass.isGetControl)
                        {
                            
                            if (m_driverclass.is_spo2_playclicked)
                            {
                                InvokeStop();
                                uarttransferclass.viewplayList.Add(M2M2CommandSerializer.APPLICATION_TYPE.SPO2_APP.ToString());
                                toolStripLoggingStatus.Text = "";
                                toolStripLoggingOpen.Text = "";
                            }
                        }
                        if (uarttransferclass.isSetControl)
                        {
                            // Slot numbers 1 to NO_OF_SLOTS are sent in lowercase hex, so slot 10
                            // is sent as "a". A 2 ms pause is made between each slot's
                            // output-format request.
                            for (int slotNum = 1; slotNum <= NO_OF_SLOTS; slotNum++)
                            {
                                string isenableslot = highlevelwindow.check_slotEnable(slotNum);
                                uarttransferclass.setSlot_outputFormat(slotNum.ToString("x"), isenableslot);
                                Thread.Sleep(2);
                            }
                            // Playback resumes only if this view was recorded as playing when
                            // control was taken away.
                            if (uarttransferclass.viewplayList.Contains(M2M2CommandSerializer.APPLICATION_TYPE.SPO2_APP.ToString()))
                            {
                                InvokePlay();
                            }
                        }
                        // isGraphControlNull is cleared before stopping, so the stop happens once
                        // for each time the flag is set.
                        if (isGraphControlNull)
                        {
                            isGraphControlNull = false;
                            if (m_driverclass.is_spo2_playclicked)
                            {
                                InvokeStop();
                            }
                        }
                    }//end if(isVisible)
                    else
                    {
                        Visible = false;
                    }
                    // The log button colour is reset once, and the IsADPD flag is cleared so later
                    // updates leave the colour alone.
                    if (uarttransferclass.LogStopLocal.IsADPD)
                    {
                        uarttransferclass.LogStopLocal.IsADPD = false;
                        toolStripLog.BackColor = Color.White;
                    }
                    // The slot-mode button stays disabled while the ADPD file-system stream is
                    // subscribed and a log file is open.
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
                    // A temporary radio button named "Seconds" is passed to the X-axis menu
                    // handler, so each graph that is in seconds mode rebuilds its axis for the new
                    // FFT sample setting.
                    if (highlevelwindow.is_fft_sample_changed)
                    {
                        highlevelwindow.is_fft_sample_changed = false;
                        RadioButton rdb = new RadioButton();
                        rdb.Name = "Seconds";
                        if (zedGraph_ADPD.IsScaleSeconds)
                        {
                            initXAxisOnzedgraphMenuClicked(rdb, GraphType.SlotA_NoOverlap);
                        }
                        if (zedGraph_double_slot.IsScaleSeconds)
                        {
                            initXAxisOnzedgraphMenuClicked(rdb, GraphType.SlotB_NoOverlap);
                        }
                    }
                    // The ODR table and slot buffers are refreshed on every update, whether the
                    // view is being shown or hidden.
                    RefreshMultiSlotODRTable();
                    if (uarttransferclass.is_log_stop_btn_A)
                    {
                        if (m_driverclass.is_spo2_playclicked)
                        {
                            InvokeStop();
                        }
                    }
                }));
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Holds the callback that OnClosing calls with the view's name.
        /// </summary>
        public ClosingView ClosingDelegate
        {
            get
            {
                return m_closingDelegate;
            }
            set
            {
                m_closingDelegate = value;
            }
        }

        /// <summary>
        /// Notifies the closing callback, then hides the view's child windows and clears their open
        /// flags in m_driverclass, so they are reported as closed. The sweep skip counter is reset
        /// to 1, which makes SweepOperation wait again on the next run. It returns true even when a
        /// step throws.
        /// </summary>
        protected override bool OnClosing()
        {
            try
            {
                if (m_closingDelegate != null)
                    m_closingDelegate.Invoke(m_viewName);

                if (Stats != null)
                {
                    // Stats is closed as well as hidden, while the other child windows are only
                    // hidden.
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
                    // The test command window has its sandbox switched off before it is hidden.
                    m_TestCommand.SandBox_Off();
                    m_TestCommand.Hide();
                    m_driverclass.is_testcommandopen = false;
                }
                uarttransferclass.view_sweep_skip_count = 1;
                toolStripLoggingStatus.Text = "";
                toolStripLoggingOpen.Text = "";
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return true;
        }
        //-------------logging-----------------------
        private void AdpdLogCheck()
        {
            // Builds the log file name from a clock reading and creates the folders for the raw,
            // JSON and CSV output. It stores the raw path on uarttransferclass and enables raw
            // saving. On a board with PS it then subscribes to the file-system stream.
            try
            {
                if (m_driverclass.is_spo2_playclicked)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                }

                int decVal;
                DateTime date_time;
                string _time;
                DateTime date_time1;
                string _date;


                // The name is built from the PC's clock, or on a board with PS from the board's clock as the log
                // button has just read it (GET_DATE_TIME reply: year u16 at 10, month, day, hour, minute, second):
                // the board names the log the FS subscribe below starts from its clock the same way.
                {
                    // The cursor shows as busy until the paths are set up.
                    Cursor.Current = Cursors.WaitCursor;
                    byte[] bt = uarttransferclass.reg_date_time;
                    DateTime timeuwonix = uarttransferclass.is_no_ps ? DateTime.Now : new DateTime(bt[10] | bt[11] << 8, bt[12], bt[13], bt[14], bt[15], bt[16]);
                    string date_UNIXT = timeuwonix.ToString("MMdd");
                    string time_UNIXT = timeuwonix.ToString("HHmm");
                    string sec_UNIXT = timeuwonix.ToString("ss");
                    // Only the tens digit of the seconds is kept, so at 14:37:25 time_UNIXT
                    // becomes "14372". As a number that is 14372, which is 3824 in hex, and the
                    // name becomes "MMdd3824.m2m2". The largest time, 23:59:5, gives 5C2B, so four
                    // hex digits are always enough.
                    int sec_UNIXT_int = Convert.ToInt16(sec_UNIXT);
                    sec_UNIXT_int = sec_UNIXT_int / 10;
                    time_UNIXT += sec_UNIXT_int.ToString();
                    long time_UNIXT_l = Convert.ToInt64(time_UNIXT);
                    string time_UNIXT_HEX = time_UNIXT_l.ToString("X").PadLeft(4, '0');
                    time_UNIXT_HEX = date_UNIXT + time_UNIXT_HEX;
                    time_UNIXT_HEX = Path.ChangeExtension(time_UNIXT_HEX, ".m2m2");
                    current_FSfilename = time_UNIXT_HEX;
                    TempDir = Path.GetTempPath();
                    LogDir = (uarttransferclass.LogDir);
                }
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");

                // Characters 4 to 7 hold the hex time. This step reverses the encoding: "3824"
                // gives 14372, padded to "14372", parsed with "HHmms" as 14:37, and formatted as
                // "0237PM".
                time = current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + time);

                decVal = Convert.ToInt32(time, 16);
                // The padding to five digits restores the leading zero of morning hours; for
                // example, 9053 becomes "09053", which is 09:05.
                time = decVal.ToString().PadLeft(5, '0');
                date_time = DateTime.ParseExact(time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                _time = date_time.ToString("hhmmtt");

                date = current_FSfilename.Substring(0, 4);
                // Parsing "MMdd" with no year takes the current year, which then appears in the
                // "yyMMdd" folder prefix.
                date_time1 = DateTime.ParseExact(date, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                _date = date_time1.ToString("yyMMdd");
                // The folder name is built as date_time_name, for example yyMMdd_0237PM_MMdd3824.
                FolderName = (_date + "_" + _time + "_" + current_FSfilename.Replace(".m2m2", ""));
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                // The raw file goes to LogDir\FolderName, the JSON output to its JSON subfolder,
                // and the CSV output to its CSV subfolder. A copy of the file name is also placed
                // under the temp VSM_LOGS folder.
                FS_In_tempFilePath = TempDir + @"VSM_LOGS\" + current_FSfilename;
                FS_In_FilePath = LogDir + @"\" + FolderName + @"\" + current_FSfilename;
                logFolder = LogDir + @"\" + FolderName;
                FS_Out_FilePath = LogDir + @"\" + FolderName + @"\JSON\" + current_FSfilename;
                fsout = LogDir + @"\" + FolderName + @"\CSV\";

                FS_In_FilePath_Cancel = FS_In_FilePath;

                // Directory.CreateDirectory does nothing when a folder already exists, so running
                // this again for the same name does not fail.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_tempFilePath));

                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsADPD = true;
                Cursor.Current = Cursors.Default;
                // On a board with PS the file-system stream is subscribed only after the paths are ready.
                if (!uarttransferclass.is_no_ps)
                {
                    uarttransferclass.FS_Subscribe();
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Parses a hex string, so "000D" gives 13 and "0112" gives 274. It returns 0 when the text
        /// cannot be parsed.
        /// </summary>
        public int ConvertStringToInt(string strVal)
        {
            int result = 0;
            try
            {
                result = Convert.ToInt32(strVal, 16);
            }
            catch (Exception e)
            { Console.WriteLine(e.Message); }
            return result;
        }
        /// <summary>
        /// Returns the value read for a register address. TryGetValue sets readVal to 0 when the
        /// address is absent, so a missing register reads as 0.
        /// </summary>
        public int GetRegValue(Dictionary<int, int> regResult, int regAddr)
        {
            int readVal = 0;
            try
            {
                regResult.TryGetValue(regAddr, out readVal);
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return readVal;
        }

        /// <summary>
        /// Reads four rate registers, combines them into a sample rate, and stores it both on the
        /// high-level window and as an unsigned value on uarttransferclass.
        /// </summary>
        private void Update_Datarate()
        {
            try
            {
                VerifyChildObject();
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP;

                int PPG_FS_BASE_CLOCK = 0;
                int HIGH_FREQ_BASE_CLOCK = 0;
                int REPEAT_CNT = 0;
                int PPG_FS_N = 0;
                double datarate = 0;

                bool read_status;

                Dictionary<int, int> RegResult = new Dictionary<int, int>();
                List<int> List = new List<int>();
                List.Add(ConvertStringToInt("000D"));
                List.Add(ConvertStringToInt("000E"));
                List.Add(ConvertStringToInt("000F"));
                List.Add(ConvertStringToInt("0112"));
                read_status = uarttransferclass.ReadMultiRegister(List, 2, out RegResult);

                PPG_FS_BASE_CLOCK = GetRegValue(RegResult, ConvertStringToInt("000D"));
                HIGH_FREQ_BASE_CLOCK = GetRegValue(RegResult, ConvertStringToInt("000E"));
                REPEAT_CNT = GetRegValue(RegResult, ConvertStringToInt("0112"));
                PPG_FS_N = GetRegValue(RegResult, ConvertStringToInt("000F"));

                // Register 0x0D supplies the low part of the clock value and 0x0E the part shifted
                // up by 16 bits.
                int local_PPG_FS_BASE_CLOCK = PPG_FS_BASE_CLOCK | (HIGH_FREQ_BASE_CLOCK << 16);
                int key1 = m_bvc.getBitValues(REPEAT_CNT, 4, 10);
                int ppg_fs_n_ll = m_bvc.getBitValues(PPG_FS_N, 2, 2);
                int ADPDx_FIFO_FMT_DATA_TYPE_B1 = m_bvc.getBitValues(PPG_FS_N, 1, 1);
                int HS_OSC_1M = m_bvc.getBitValues(PPG_FS_N, 0, 0);
                int key2 = 0;
                // The base frequency is 32000 when ppg_fs_n_ll is 0 and HS_OSC_1M is 1, and
                // 1000000 when ppg_fs_n_ll is 1 and the data-type bit is 1. In every other case it
                // is 0, which makes the rate 0.
                if ((ppg_fs_n_ll == 0) && (HS_OSC_1M == 1))
                {
                    key2 = 32000;
                }
                else if ((ppg_fs_n_ll == 1) && (ADPDx_FIFO_FMT_DATA_TYPE_B1 == 1))
                {
                    key2 = 1000000;
                }
                // For example, key2 32000 with a clock value of 32 gives 1000, and with key1 0 the
                // stored rate is 1000. Because the division is done in double, a zero clock value
                // gives infinity or NaN instead of throwing an exception.
                datarate = (double)key2 / (double)local_PPG_FS_BASE_CLOCK;
                highlevelwindow.datarate = datarate / (key1 + 1);
                uarttransferclass.sampling_frequency_rate = (uint)highlevelwindow.datarate;

            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Reads one register through the high-level window and returns its value as an int. The
        /// first two hex characters of the address go to regVal[0] and the last two to regVal[1].
        /// The reply bytes are reversed and joined as hex, so a reply of { 0x34, 0x12 } reads as
        /// 0x1234. A null or empty reply returns 0.
        /// </summary>
        private int ReadRegisteValue(string address)
        {
            int output = 0x0;

            byte[] value;
            string hexValue = "";
            byte[] regVal = new byte[2];

            string leCode = "";
            string _hexValue = "";
            byte temp;
            byte hexCode;
            short hexCode_short = 0;
            _hexValue = address.Substring(0, 2);
            leCode = address.Substring((address.Length) - 2);
            temp = Convert.ToByte(leCode, 16);
            regVal[1] = (byte)(temp);
            hexCode = Convert.ToByte(_hexValue, 16);
            regVal[0] = (byte)(hexCode);
            hexCode_short = (short)(((hexCode & 0xFF) | (temp << 8) & 0xFF00));

            value = highlevelwindow.GetRegisterValue_dcfg(regVal);
            if ((value != null) && (value.Length > 0))
            {
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(value);
                else
                    Array.Reverse(value);

                StringBuilder hex = new StringBuilder(value.Length);
                foreach (byte b in value)
                {
                    hex.AppendFormat("{0:x2}", b);
                }
                hexValue = hex.ToString();

                // The joined hex string is parsed as a whole, so at most four reply bytes fit in
                // the int result.
                output = int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
            }

            return output;
        }

        /// <summary>
        /// In the multi-slot tab, each table row is drawn black if its slot is active and gray if
        /// it is not. This expects the table to have at least NO_OF_SLOTS rows. The multi-slot
        /// buffer is updated whatever tab is shown.
        /// </summary>
        public void RefreshMultiSlotODRTable()
        {
            try
            {
                if (m_CurrentTabName != null && m_CurrentTabName.Equals("MultiSlot View"))
                {
                    for (int slotNum = 0; slotNum < NO_OF_SLOTS; slotNum++)
                    {
                        if (uarttransferclass.cl_settings.active_slot[slotNum] == true)
                        {
                            dgODRStatus.Rows[slotNum].DefaultCellStyle.ForeColor = Color.Black;
                        }
                        else
                        {
                            dgODRStatus.Rows[slotNum].DefaultCellStyle.ForeColor = Color.Gray;
                        }
                    }
                }
                UpdateMultiSlotBuffer();
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Clears the selection when the row the user picked belongs to an inactive slot, so only
        /// active slots can stay selected. If CurrentRow is null, the exception is caught and
        /// printed.
        /// </summary>
        private void dgODRStatus_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.cl_settings.active_slot[dgODRStatus.CurrentRow.Index] == false)
                {
                    dgODRStatus.ClearSelection();
                }
            }
            catch (Exception er) { Console.WriteLine(er.Message); }
        }

        /// <summary>
        /// Gets the high-level window again when the reference is missing or the window has been
        /// disposed, so callers such as Update_Datarate do not use a closed form.
        /// </summary>
        private void VerifyChildObject()
        {
            if (highlevelwindow == null || highlevelwindow.IsDisposed)
            {
                highlevelwindow = HighLevelADPDCL.Instance;
            }
        }
    }
}

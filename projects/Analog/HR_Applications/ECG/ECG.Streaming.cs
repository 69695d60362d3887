/*
 * Drives the ECG view's streaming session: starting it, turning each incoming packet into plot
 * points, stopping it, and handling the calibration and ODR-readout buttons. OnClickStart first
 * runs guard checks that return false before anything changes. It then writes the ECG
 * configuration registers for the active transport (USB standard, USB E4 streaming or UART
 * Coolidge), builds fresh plot curves, creates the live filter and sets is_play_started.
 * DataHandler runs for each packet while streaming is on. It takes out signal and heart-rate
 * values, filters and scales them on the Coolidge path, and plots them. OnClickStop re-enables the
 * controls, clears the plots and sets MathOperation.activeFilterInst to null, which DataHandler
 * checks before filtering.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Views;
using static Analog.Views.HR_Applications;
using MetroFramework;
using Analog.Generic;
using System.Threading;
using ZedGraph;

namespace HR_Applications.ECG
{
    public partial class ECG : UserControl, HRApplicationsInterface
    {
        #region ON-CLICK

        /// <summary>
        /// Returns false without starting if a guard fails, if a step throws, or after OnClickStop
        /// has run. It returns true once the device is configured, raw data has started and the
        /// plot curves exist. The caller's currentview is set to HR_VIEW through the ref argument.
        /// </summary>
        public bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                // The logging guard applies only to non-ADPD185/188 devices that are not already
                // running the ECG application. On those devices ECG cannot start while EDA or
                // temperature is in the sensor list and the log file is open.
                if (!(uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device))
                {
                    if (!(uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION")))
                    {
                        // The && inside the first bracket and the one outside it both require
                        // is_LogfileOpen. So an EDA or temperature entry alone, with no open log,
                        // does not block the start.
                        if ((uarttransferclass.sensorList.Contains("SENSOREDA_APPLICATION") && uarttransferclass.is_LogfileOpen) || (uarttransferclass.sensorList.Contains("TEMPERATURE_APPLICATION"))
                        && uarttransferclass.is_LogfileOpen)
                        {
                            MetroMessageBox.Show(this, "Please stop the EDA and Temperature logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                

                // E4 streaming skips the slot check. Every other transport needs a valid stream-1
                // slot, because later slot lookups subtract one from CoolidgeStream1_SlotNum.
                if (uarttransferclass.e_vsmtype != M2M2UARTTransferClass.VSM_TYPE.USB_E4_STREAMING)
                {
                    if (uarttransferclass.CoolidgeStream1_SlotNum == (int)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_INVALID)
                    {
                        MetroMessageBox.Show(this, "Please select a slot in slot selection to view graph", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // From here on the session is in progress; any exception below goes to the catch,
                // which calls OnClickStop to roll the UI back.
                uarttransferclass.is_ecg_enable = true;
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                currentview = DriverClass.CurrentView.HR_VIEW;

                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.UART_COOLIDGE_SSAGE3)
                    highlevelwindow.RefreshCopyPasteEvent();

                Disable_Controls();
                m_driverclass.is_ecg_playclicked = true;
                // && binds tighter than ||, so ECG type index 0 always shows the electrode hint.
                // Index 1 shows it only on sensor board 3 or an ADPD188 device.
                if (cb_ecgtype.SelectedIndex == 0 || cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device))
                {
                    lbl_electrode_info.Visible = true;
                }
                cmb_getSlot_A.Enabled = false;
                // Old curves are removed so the AddCurve calls below do not pile new curves on top
                // of the previous session's.
                zedGraph_ECG.GraphPane.CurveList.Clear();
                zedGraph_HR.GraphPane.CurveList.Clear();
                zedGraph_ECG.IsSampleCountEnabled = false;
                // With Q-offset enabled, the Q-offset buffer and the per-slot sample lists for
                // stream 1 are emptied. The filter and tap controls are also locked so they cannot
                // change mid-stream.
                if (uarttransferclass.isQOffsetEnabled)
                {
                    qoffsetECG.Clear();
                    int index = 0;
                    M2M2UARTTransferClass.COOLIDGE_SLOT strm1_slot = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
                    // CoolidgeStream1_SlotNum is one-based, while GetSlot receives it minus one.
                    // For example, stored slot 1 is passed as 0.
                    strm1_slot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);

                    // GetCoolidgeSampleIndex gives the first of six consecutive listX_slot entries
                    // for this slot. Each Clear below moves index forward by one, so all six lists
                    // for the slot are emptied.
                    index = m_driverclass.GetCoolidgeSampleIndex(strm1_slot);
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    cmb_Filter.Enabled = false;
                    nud_filtertap.Enabled = false;
                    zedGraph_ECG.IsUnitEnabled = false;
                    // Filter index 0 leaves is_QoffsetOFF false; any other filter selection sets
                    // it true.
                    if (cmb_Filter.SelectedIndex == 0)
                    {
                        is_QoffsetOFF = false;
                    }
                    else
                    {
                        is_QoffsetOFF = true;
                    }
                }

                // Each curve gets its own rolling list capped at RollingBufferSize points, so the
                // plot keeps only the newest samples. The two ECG curves go on DataXYPane and the
                // two HR curves on DataXYPane_HR.
                RollingPointPairList list1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list2 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list3 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list4 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list5 = new RollingPointPairList(RollingBufferSize);
                ECGLine = DataXYPane.AddCurve("", list1, System.Drawing.Color.SaddleBrown, ZedGraph.SymbolType.None);
                ECGLine_SPORT = DataXYPane.AddCurve("", list2, System.Drawing.Color.Tomato, ZedGraph.SymbolType.None);
                HRLine = DataXYPane_HR.AddCurve("", list3, System.Drawing.Color.DarkCyan, ZedGraph.SymbolType.None);
                HRLine_1 = DataXYPane_HR.AddCurve("", list4, System.Drawing.Color.RoyalBlue, ZedGraph.SymbolType.None);
                ECGLine.Line.Width = line_width;
                ECGLine_SPORT.Line.Width = line_width;
                HRLine.Line.Width = line_width;
                HRLine_1.Line.Width = line_width;
                zedGraph_ECG.IsLineWidthEnabled = true;
                zedGraph_HR.IsLineWidthEnabled = true;
                ZedGraph_Setting();
                // On USB standard, an ADPD stream that the user started is unsubscribed and
                // stopped first. The ECG registers are written next, and the ADPD stream is
                // resubscribed and restarted further down, with ApplicationType set back to
                // APP_HRM after each ADPD command.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_STANDARD)
                {
                    if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                    {
                        // ADPD commands are sent unless ADPD is being logged, that is, unless it
                        // is in the sensor list with the log file open. They are also sent only if
                        // the ADPD play button is active.
                        if (!(uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION")) || !(uarttransferclass.is_LogfileOpen))
                        {
                            if (m_driverclass.is_adpd_playclicked)
                            {
                                // ApplicationType is a shared setting that tells the command
                                // generator which application a command targets. It is switched to
                                // ADPD just for the unsubscribe and stop calls, then restored to
                                // APP_HRM before the PPG initialisation.
                                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                                uarttransferclass.Stream_UnSub();
                                uarttransferclass.Sensor_Stop();
                                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                                uarttransferclass.PPG_INITIALIZE();
                                System.Threading.Thread.Sleep(20);
                                uarttransferclass.set_slot();
                                Console.WriteLine("A ==== " + uarttransferclass.current_modeA);
                                Console.WriteLine("B ==== " + uarttransferclass.current_modeB);
                            }
                        }
                    }
                    // ECG registers are written only when the ECG application is not already
                    // listed as running, so a running ECG session keeps its configuration. Each
                    // write stores its result in WriteStatus, which this method does not check.
                    if (!(uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION")))
                    {
                        RegAddr = (byte)ECG_REGISTER.LadOff;
                        WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, ADC);

                        RegAddr = (byte)ECG_REGISTER.FS;
                        WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, FS);
                        // The sampling rate written to the device is also saved in the config
                        // manager, so that later reads use the same value.
                        m_configmanager.ECG_FS = FS;

                        // ECG type index 0 writes basic mode and records the type as ECG. Index 1
                        // writes advanced mode and records ECG_AD8233. Index 2 writes no mode
                        // register here.
                        if (cb_ecgtype.SelectedIndex == 0)
                        {
                            RegAddr = (byte)ECG_REGISTER.EcgMode;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, (ushort)(ECG_MODE.ECG_BASIC_MODE));
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG;
                        }
                        else if (cb_ecgtype.SelectedIndex == 1)
                        {
                            RegAddr = (byte)ECG_REGISTER.EcgMode;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, (ushort)(ECG_MODE.ECG_ADVANCED_MODE));
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_AD8233;
                        }
                        // Electrode index 0 selects the dry electrode; any other index selects
                        // gel.
                        if (cmb_electrode_type.SelectedIndex == 0)
                        {
                            RegAddr = (byte)ECG_REGISTER.ELECTRODE_TYPE;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, (ushort)(ECG_ELECTRODE_TYPE.Eletrode_Dry));
                        }
                        else
                        {
                            RegAddr = (byte)ECG_REGISTER.ELECTRODE_TYPE;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, (ushort)(ECG_ELECTRODE_TYPE.Electode_Gel));
                        }
                    }

                    // This undoes the unsubscribe done above, so the ADPD stream is subscribed
                    // again once the ECG registers are in place.
                    if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                    {
                        if (!(uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION")) || !(uarttransferclass.is_LogfileOpen))
                        {
                            if (m_driverclass.is_adpd_playclicked)
                            {
                                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                                uarttransferclass.Stream_Sub();
                                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                            }
                        }
                    }
                    {
                        // The hint text follows the electrode type: dry electrodes ask the user to
                        // touch them, gel asks for the side connector.
                        if (cmb_electrode_type.SelectedIndex == 0)
                        {
                            lbl_electrode_info.Text = "Touch electrode to get data";
                        }
                        else
                        {
                            lbl_electrode_info.Text = "Plug side connector to get data";
                        }
                        // Reg_ECG is set and the ECG info counter is zeroed before raw data
                        // starts. The 20 ms sleep gives a short pause before the next command.
                        uarttransferclass.Reg_ECG = true;
                        SetZeroCount_ECG_Info(0);
                        Thread.Sleep(20);
                    }
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_E4_STREAMING)
                {
                    // E4 streaming writes only the sampling-rate register. It does not write the
                    // lead-off, mode or electrode-type registers.
                    RegAddr = (byte)ECG_REGISTER.FS;
                    WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, FS);
                    m_configmanager.ECG_FS = FS;
                    if (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)
                    {
                        if (cmb_electrode_type.SelectedIndex == 0)
                        {
                            lbl_electrode_info.Text = "Touch electrode to get data";
                        }
                        else
                        {
                            lbl_electrode_info.Text = "Plug side connector to get data";
                        }
                    }
                    uarttransferclass.Reg_ECG = true;
                    SetZeroCount_ECG_Info(0);
                    Thread.Sleep(20);
                }
                // Raw data is started only after all register writes and subscriptions above have
                // been done.
                m_driverclass.Start_RawData();
                is_play_started = true;
                m_Pause = false;
                pb_Lead.Visible = true;
                // ECG type index 2 shows the heart-rate label straight away. The other types show
                // the waiting image in its place.
                if (cb_ecgtype.SelectedIndex == 2)
                {
                    pb_hr_waiting.Visible = false;
                    lbl_hr.Visible = true;
                }
                else
                {
                    pb_hr_waiting.Visible = true;
                    lbl_hr.Visible = false;
                }
                // The heart rate is reset to zero so that the first readout of this session does
                // not show the previous session's value.
                uarttransferclass.ECGHR = 0;
                if (cb_ecgtype.SelectedIndex == 0 || cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device))
                {
                    pb_Lead.Visible = true;
                    lbl_electrode_info.Visible = true;
                }

                // The stopped ADPD sensor is started again under the ADPD application type, and
                // the HRM type is restored afterwards.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (!(uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION")) || !(uarttransferclass.is_LogfileOpen))
                    {
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;

                            uarttransferclass.Sensor_Start();
                            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                        }
                    }
                    // When the ADPD view is open, it is flagged for a config change and told to
                    // update.
                    if (m_driverclass.is_adpdopen)
                    {
                        uarttransferclass.Is188ConfigChange = true;
                        m_views = ViewsMEFHandler.Instance;
                        m_views.Update("ADPD Device", true);
                    }
                }
                // On the UART Coolidge transport, ODR measurement is restarted and the device data
                // rate is copied into sampling_frequency_rate. That value is passed by ref to
                // Init_ECG_ALGO below, so it has to be set first. The current sequence numbers are
                // saved as the starting point for the high-level window.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.UART_COOLIDGE_SSAGE3)
                {
                    highlevelwindow.StartOdRCount();
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.UpdateSamplingFrequency();
                    uarttransferclass.sampling_frequency_rate = (UInt32)highlevelwindow.datarate;
                    highlevelwindow.RefreshViewControl();
                    highlevelwindow.prev_seqN_A = uarttransferclass.SeqNum_A;
                    highlevelwindow.prev_seqN_B = uarttransferclass.SeqNum_B;
                }
                // A filter is built from the selected filter name and tap count and stored in the
                // shared activeFilterInst, which DataHandler reads for each sample.
                mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInst, MathOperation.MathSourceType.Source_LiveStreaming);
                if (currentEcgPlugin != null)
                {
                    ECG_MEDIAN = (UInt32)nud_median_avg.Value;
                    // The ECG algorithm is set up only when an ECG plugin is loaded. It receives
                    // the sampling rate and the median-average count from the numeric control.
                    Init_ECG_ALGO(ref uarttransferclass.sampling_frequency_rate,ref ECG_MEDIAN);
                }
                if (highlevelwindow != null)
                {
                    highlevelwindow.num_sampfrequency.Enabled = false;
                    highlevelwindow.num_internalAvg.Enabled = false;
                }

                // Scaling by seconds needs more buffered samples than one second of data. For
                // example, a buffer of 500 with a data rate of 500 fails the check, and the axis
                // falls back to sample units.
                if (zedGraph_ECG.IsScaleSeconds)
                {
                    if (RollingBufferSize <= highlevelwindow.datarate)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        zedGraph_ECG.IsScaleSeconds = false;
                        zedGraph_ECG.IsScaleSamples = true;
                        is_SecondsClickedA = false;
                        DataXYPane.XAxis.Title.Text = strSamples;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // A failed start is rolled back through OnClickStop, so the controls are usable
                // again.
                OnClickStop();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the view back to idle: HR_VIEW, ECG play flag off, both time counters at zero,
        /// controls enabled and the heart rate shown as "---". The ODR counters are stopped and the
        /// plots cleared only if a start had reached is_play_started. The method always returns
        /// true; exceptions are only written to the console.
        /// </summary>
        public bool OnClickStop()
        {
            try
            {
   
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                m_driverclass.m_currentview = DriverClass.CurrentView.HR_VIEW;
                m_driverclass.is_ecg_playclicked = false;
                timeX1X2Y1Y2 = 0;
                time_HR = 0;
                Enable_UI_Control();
                lbl_hr.Visible = true;
                lbl_hr.Text = "---";
                zedGraph_ECG.IsSampleCountEnabled = true;
                zedGraph_ECG.IsLineWidthEnabled = false;
                zedGraph_HR.IsLineWidthEnabled = false;
                pb_Lead.Visible = false;
                if (is_play_started)
                {
                    highlevelwindow.StopOdRCount();
                    highlevelwindow.Reset_ODRMeasurement();
                    clearZedgraphListItems();
                    zedGraph_ECG.Invalidate();
                    zedGraph_HR.Invalidate();
                }
                cmb_getSlot_A.Enabled = true;
                is_play_started = false;
                // With no active filter, DataHandler skips filtering until the next start builds a
                // new one.
                MathOperation.activeFilterInst = null;

                // Unlocks the filter and unit controls that OnClickStart locked in Q-offset mode.
                // It empties the Q-offset buffer, clears three consecutive sample lists from the
                // stream-1 slot index onward and resets icount.
                if (uarttransferclass.isQOffsetEnabled)
                {
                    nud_filtertap.Enabled = true;
                    cmb_Filter.Enabled = true;
                    zedGraph_ECG.IsUnitEnabled = true;
                    qoffsetECG.Clear();
                    int index = 0;
                    M2M2UARTTransferClass.COOLIDGE_SLOT strm1_slot = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
                    strm1_slot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);

                    index = m_driverclass.GetCoolidgeSampleIndex(strm1_slot);
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    uarttransferclass.listX_slot[index++].Clear();
                    icount = 0;
                }
                if (highlevelwindow != null )
                {
                    highlevelwindow.num_sampfrequency.Enabled = true;
                    highlevelwindow.num_internalAvg.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Called from a worker thread, this re-enters itself on the UI thread through Invoke. The
        /// ODR strings are then read for the slot selected in the combo box.
        /// </summary>
        private void CalculateODR()
        {
            try
            {
                if (highlevelwindow.InvokeRequired)
                {
                    CalculateODRCallback calculateODR = new CalculateODRCallback(CalculateODR);
                    this.Invoke(calculateODR);
                }
                else
                {
                    try
                    {
                        GetODRValue(cmb_getSlot_A.Text, ref measuredODR, ref calcODR, ref droppedSamples);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Copies the measured and calculated ODR strings for slots A to L. The dropped-sample
        /// count comes from one window-wide value, so it is the same for every slot. A slot name
        /// outside A to L leaves all three ref arguments unchanged.
        /// </summary>
        public void GetODRValue(String SlotName, ref String measuredODR, ref String calcODR, ref String droppedSamples)
        {
            try
            {
                switch (SlotName)
                {
                    case "SLOT_A":
                        measuredODR = highlevelwindow.measuredODR_A;
                        calcODR = HighLevelADPDCL.calcODR_A;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_B":
                        measuredODR = highlevelwindow.measuredODR_B;
                        calcODR = HighLevelADPDCL.calcODR_B;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_C":
                        measuredODR = highlevelwindow.measuredODR_C;
                        calcODR = HighLevelADPDCL.calcODR_C;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_D":
                        measuredODR = highlevelwindow.measuredODR_D;
                        calcODR = HighLevelADPDCL.calcODR_D;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_E":
                        measuredODR = highlevelwindow.measuredODR_E;
                        calcODR = HighLevelADPDCL.calcODR_E;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_F":
                        measuredODR = highlevelwindow.measuredODR_F;
                        calcODR = HighLevelADPDCL.calcODR_F;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_G":
                        measuredODR = highlevelwindow.measuredODR_G;
                        calcODR = HighLevelADPDCL.calcODR_G;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_H":
                        measuredODR = highlevelwindow.measuredODR_H;
                        calcODR = HighLevelADPDCL.calcODR_H;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_I":
                        measuredODR = highlevelwindow.measuredODR_I;
                        calcODR = HighLevelADPDCL.calcODR_I;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_J":
                        measuredODR = highlevelwindow.measuredODR_J;
                        calcODR = HighLevelADPDCL.calcODR_J;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_K":
                        measuredODR = highlevelwindow.measuredODR_K;
                        calcODR = HighLevelADPDCL.calcODR_K;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                    case "SLOT_L":
                        measuredODR = highlevelwindow.measuredODR_L;
                        calcODR = HighLevelADPDCL.calcODR_L;
                        droppedSamples = highlevelwindow.droppedSamples;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Locks the ADC, sampling-rate, ECG-type and electrode-type selectors so the configuration
        /// written at start cannot change while streaming.
        /// </summary>
        public void Disable_Controls()
        {
            try
            {
                cb_ECG_ADC_Selection.Enabled = false;
                cb_fs_selection.Enabled = false;
                cb_ecgtype.Enabled = false;
                cmb_electrode_type.Enabled = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Always returns true. The status from individual calibration steps only decides which
        /// follow-up actions run.
        /// </summary>
        public bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            bool status = false;
            int clktype = 0;
            try
            {
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                // Each clock checkbox has a code, and later checks overwrite earlier ones. With
                // only 32k checked the code is 1, with only 1M it is 2, with only 32M it is 4. 32k
                // plus 32M gives 5 and 32M plus 1M gives 6. 32k plus 1M gives 2. With all three
                // checked the value passes 1, 2, 4 and 5 and ends at 6.
                if (m_driverclass.is_32kclockchecked || m_driverclass.is_32Mclockchecked || m_driverclass.is_1Mclockchecked)
                {
                    if (m_driverclass.is_32kclockchecked)
                    {
                        clktype = 1;
                    }
                    if (m_driverclass.is_1Mclockchecked)
                    {
                        clktype = 2;
                    }
                    if (m_driverclass.is_32Mclockchecked)
                    {
                        clktype = 4;
                    }
                    if (m_driverclass.is_32kclockchecked && m_driverclass.is_32Mclockchecked)
                    {
                        clktype = 5;
                    }
                    if (m_driverclass.is_32Mclockchecked && m_driverclass.is_1Mclockchecked)
                    {
                        clktype = 6;
                    }
                    m_driverclass.clock_status(clktype);
                }
                // This block runs only when ApplicationType equals SENSORADPD_APPLICATION at this
                // point.
                if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION)
                {
                    if (m_driverclass.is_ZerooffsetSlotAchecked)
                    {
                        m_driverclass.clockoffsetA_status();
                    }
                    if (m_driverclass.is_ZerooffsetSlotBchecked)
                    {
                        m_driverclass.clockoffsetB_status();
                    }
                    if (m_driverclass.is_Usercalchecked)
                    {
                    }
                    if (m_driverclass.is_ZeroNosignaloffsetchecked)
                    {
                        status = m_driverclass.ZeroNosignaloffset_status();
                        // When the no-signal zero-offset step succeeds, the four slot-B channel
                        // offsets are read again. If the high-level window is open, its fields are
                        // refreshed as well.
                        if (status)
                        {
                            m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);
                            if (is_highlevelopen)
                            {
                                highlevelwindow.SelectedFieldViewUpdate("CH1_OFFSET_B");
                                highlevelwindow.SelectedFieldViewUpdate("CH2_OFFSET_B");
                                highlevelwindow.SelectedFieldViewUpdate("CH3_OFFSET_B");
                                highlevelwindow.SelectedFieldViewUpdate("CH4_OFFSET_B");
                            }
                        }
                    }
                    if (m_driverclass.is_Floatchecked)
                    {
                        // The current values of every register in m_registersToupdate are saved
                        // before float calibration runs.
                        int[] value = new int[m_driverclass.m_registersToupdate.Length];
                        for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                        {
                            value[i] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], false);
                        }
                        status = uarttransferclass.Mode_calibration();
                        // On success the registers are read again from the device and the views
                        // refreshed. On failure each saved value is written back, so the registers
                        // end up as they were before the attempt.
                        if (status)
                        {
                            highlevelwindow.is_operatingmode_change = true;
                            m_driverclass.calfloat_status = "";
                            for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                            {
                                m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], true);
                                if (is_highlevelopen)
                                {
                                    highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                                    highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                                }

                            }
                        }
                        else
                        {
                            m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                            m_driverclass.calfloat_status = "Float calibration Failure" + "\t";
                            for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                            {
                                m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[i], value[i]);
                                if (is_highlevelopen)
                                {
                                    highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                                    highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                                }
                            }
                        }
                    }
                }
                m_driverclass.update_status();
                m_driverclass.calclock_status = "";
                // After a 32k or 32M clock calibration, slots are set again, but only under the
                // ADPD application type.
                if (m_driverclass.is_32kclockchecked || m_driverclass.is_32Mclockchecked)
                {
                    if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION) uarttransferclass.set_slot();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Returns false when a Coolidge packet cannot be parsed or its first signal value is
        /// negative. Every other case returns true, including samples that Q-offset holds back,
        /// paused or empty packets, and caught exceptions.
        /// </summary>
        public bool DataHandler(DataPacketClass datapacket, bool Pause)
        {
            try
            {
                if (datapacket != null)
                {

                    double ecg_data_hr = 0;
                    double ecg_data_sport_hr = 0;
                    // -1 marks "no ECG sample" and 0 marks "no heart rate". The check below uses
                    // these markers to tell whether the packet carried any data.
                    double signal_eca = -1;
                    double signal_sport_eca = -1;
                    ushort ecg_info_hr = 0;
                    

                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.UART_COOLIDGE_SSAGE3)
                    {
                        // On UART Coolidge the ECG value is the first stream-1 signal, and the
                        // sport signal stays -1. The interrupt-status data decides whether the
                        // lead indicator is updated.
                        CL_datasamples = new CoolidgeDataPacket();

                        if(!GetCoolidgeParameters_SlotA(cmb_getSlot_A.Text, ref CL_datasamples,datapacket,datapacket))
                        {
                            return false;
                        }
                        dataDark1 = CL_datasamples.strm1_D1;
                        dataSignal1 = CL_datasamples.strm1_S1;
                        dataDark2 = CL_datasamples.strm1_D2;
                        dataSignal2 = CL_datasamples.strm1_S2;

                        bool ecgstatus = GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket, ref intStatusData, ref isLeadON);       // Fills Interrupt Status data
                        if (ecgstatus)
                        {
                            SetLeadStatus(isLeadON);     // Set/Reset Lead Grey/Red
                        }
                        if (dataSignal1 < 0)
                        {
                            return false;
                        }
                        ecg_data_hr = datapacket.ECG_HR_DATA;
                        ecg_data_sport_hr = datapacket.ECG_HR_DATA_SPORT;
                            double temp1 = dataSignal1;
                            signal_eca = temp1;
                            
                        ecg_info_hr = (ushort)datapacket.ECG_INFO;
                    }
                    // USB standard and E4 streaming take the ECG, sport ECG, both heart rates and
                    // the info word straight from the packet fields.
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_STANDARD || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_E4_STREAMING)
                    {
                        ecg_data_hr = datapacket.ECG_HR_DATA;
                        ecg_data_sport_hr = datapacket.ECG_HR_DATA_SPORT;
                        signal_eca = datapacket.ECG_DATA;
                        signal_sport_eca = datapacket.ECG_DATA_SPORT;
                        ecg_info_hr = (ushort)datapacket.ECG_INFO;
                    }
                    // Reset before new values are assigned
                    datapacket.ECG_DATA = -1;
                    // Resetting the fields to the empty markers means a later call with the same
                    // packet object finds no data unless new values have been written.
                    datapacket.ECG_DATA_SPORT = -1;
                    datapacket.ECG_HR_DATA = 0;
                    datapacket.ECG_HR_DATA_SPORT = 0;
                    datapacket.ECG_INFO = 0;

                    m_Pause = Pause;
                    if (!m_Pause)
                    {
                        // The sample is plotted if any value differs from its empty marker. For
                        // example, signal -1, sport signal -1, sport HR 0 and HR 72 still gets
                        // plotted, because HR is not 0. If all four are empty, the handler sleeps
                        // 2 ms instead.
                        if (!(signal_eca == -1 && signal_sport_eca == -1 && ecg_data_sport_hr == 0) || !(ecg_data_hr == 0))
                        {
                            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.UART_COOLIDGE_SSAGE3)
                            {
                                // Coolidge samples go through the live filter first, when a pass
                                // type is set and a filter exists. The heart rate then comes from
                                // the ECG algorithm using the filtered value, replacing the
                                // packet's HR, and is also stored in ECGHR.
                                if (TemplateViewClass.eFilter_PassType != FILTER_PASSTYPE.NONE)
                                {
                                    if (MathOperation.activeFilterInst != null)
                                    {
                                        signal_eca = MathOperation.activeFilterInst.ProcessSample(signal_eca);
                                    }
                                }
                                ecg_data_hr = GetHR_AlgoECG((UInt32)signal_eca);
                                uarttransferclass.ECGHR = (int)ecg_data_hr;
                                if (!zedGraph_ECG.IsUnitCount)
                                {
                                    // When the axis unit is not raw counts, the sample is
                                    // converted by reference into the selected CTR, PTR or
                                    // microvolt unit before plotting.
                                    CalculateUNIT(ref signal_eca, zedGraph_ECG.IsUnitCTR, zedGraph_ECG.IsUnitPTR, zedGraph_ECG.IsUnituV, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.NONE);
                                }
                                if (zedGraph_ECG.IsQoffset)
                                {
                                    // If ApplyQOffset returns false, the sample is not plotted,
                                    // but the handler still returns true.
                                    if(!ApplyQOffset(ref signal_eca))
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                if (zedGraph_ECG.IsQoffset)
                                {
                                    // When ecgType is 1, Q-offset is applied to the sport signal;
                                    // otherwise it is applied to the main signal.
                                    if (uarttransferclass.ecgType == 1)   // ECG_DERIVED_MODE only
                                    {
                                        if (!ApplyQOffset(ref signal_sport_eca))
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        if(!ApplyQOffset(ref signal_eca))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }

                            UpdateGraphView_ECG(signal_eca, signal_sport_eca, ecg_data_sport_hr, ecg_data_hr, ecg_info_hr);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in DataHandler ****"+ex.Message);
            }
            return true;
        }
        /// <summary>
        /// Sets the ECG plot's defaults: microvolt units, autoscale, seconds on the X axis, and
        /// scale limits of 500 to 10000 on both plots. RestoreScale is then called on both panes,
        /// and the Q-offset and stats-offset options are turned off.
        /// </summary>
        public void ZedgraphScaleUnitInitialize()
        {
            
            zedGraph_ECG.IsUnitEnabled = true;
            zedGraph_ECG.IsAutoScaleEnabled = true;
            zedGraph_ECG.IsManualScaleEnabled = false;

            zedGraph_ECG.IsUnitCount = false;
            zedGraph_ECG.IsUnitCTR = false;
            zedGraph_ECG.IsUnitPTR = false;
            zedGraph_ECG.IsUnituV = true;

            zedGraph_ECG.IsScaleSamples = false;
            zedGraph_ECG.IsScaleSeconds = true;
            zedGraph_ECG.ScaleMinValue = 500;
            zedGraph_ECG.ScaleMaxValue = 10000;
            zedGraph_HR.IsXAxisEnabled = false;
            zedGraph_HR.ScaleMinValue = 500;
            zedGraph_HR.ScaleMaxValue = 10000;
            zedGraph_ECG.RestoreScale(DataXYPane);
            zedGraph_HR.RestoreScale(DataXYPane_HR);

            zedGraph_ECG.IsMoreOptionEnabled = true;
            zedGraph_ECG.IsSampleCountEnabled = true;
            zedGraph_ECG.IsLineWidthEnabled = false;
            zedGraph_ECG.IsCapOptionEnabled = true;
            zedGraph_ECG.IsCapacitanceEnabled = true;
            zedGraph_ECG.IsStatsOffsetEnabled = false;
            zedGraph_ECG.IsQoffset = false;
        }

        /// <summary>
        /// Called off the UI thread, this invokes the high-level window's update delegate and then
        /// returns false. Only a call on the UI thread returns the result of UpdateUVParameter.
        /// </summary>
        private bool ECG_UpdateUVParameter()
        {
            try
            {
                if (m_instance.InvokeRequired)
                {
                    this.Invoke(highlevelwindow.UpdateUVParameterDelValue);
                }
                else
                {
                    return UpdateUVParameter();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        #endregion
    }
}

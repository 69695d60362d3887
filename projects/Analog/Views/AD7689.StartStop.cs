/*
 * Starts and stops live ECG, EDA and temperature streaming for this view and builds the plots that
 * show it. OnClickStart checks that a stream is ticked, locks the stream controls, writes device
 * registers when needed, creates fresh rolling curves, styles them through ZedGraph_Setting and
 * then asks the driver for raw data. OnClickStop undoes this: it stops power calculation, unticks
 * and re-enables the stream controls according to device type and log-file state, and clears the
 * plots. The two share is_play_started, which tells OnClickStop whether curves exist to clear. The
 * saverawdata_slotnames helpers build tab-separated column headers for saved raw data.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;
using System.Threading;
using ZedGraph;
using System.Configuration;
using MetroFramework;
using System.ComponentModel.Composition;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.Generic;

namespace Analog.Views
{
    public partial class AD7689 : TemplateViewClass
    {
        #region Functions

        /// <summary>
        /// Begins streaming. It returns false without touching the device when no stream box is
        /// ticked. Any exception inside is written to the console, the view is returned to its
        /// stopped state and false is returned, so a failed setup does not count as started.
        /// </summary>
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)/*to start reading data from the hardware*/
        {
            try
            {
                if (cb_ecg.Checked == false && cb_eda.Checked == false && cb_temp.Checked == false)
                {
                    MetroMessageBox.Show(this, "Enable atleast one stream to start", "No stream enabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // The wait cursor stays on through the register writes and plot setup that follow.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // The application type is set and the caller's current view is set through the ref
                // parameter before any device traffic, so later commands go to the ECG/EDA
                // context.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7689_APPLICATION;
                currentview = DriverClass.CurrentView.ECG_EDA;
                // Stream and filter choices are locked while streaming. OnClickStop re-enables
                // cb_ECG_ADC_Selection and the three stream boxes, and it clears
                // is_ecg_eda_playclicked again.
                cb_ECG_ADC_Selection.Enabled = false;
                cb_ecg.Enabled = false;
                cb_eda.Enabled = false;
                cb_temp.Enabled = false;
                cmb_eda_filter.Enabled = false;
                m_driverclass.is_ecg_eda_playclicked = true;

                cb_EDAscaling.Enabled = false;
                /*Power Calculation*/
                PowerCalculationThreadStart();
                // Each RollingPointPairList keeps only its newest N points and drops the oldest
                // once full. ECG holds 500 points, EDA and heart rate hold 100 each, and
                // temperature holds 25. For example, the 501st ECG sample pushes out the first
                // one.
                RollingBufferSize = 500;
                string color = "white";
                RollingPointPairList rpPointList_ECG = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList rpPointList_ECG_SPORT = new RollingPointPairList(RollingBufferSize);

                RollingPointPairList rpPointList_EDA_Module = new RollingPointPairList(100);
                RollingPointPairList rpPointList_EDA_Phase = new RollingPointPairList(100);

                RollingPointPairList rpPointList_TEMP = new RollingPointPairList(25);
                RollingPointPairList rpPointList_TEMP_1 = new RollingPointPairList(25);

                RollingPointPairList rpPointList_ECG_HR = new RollingPointPairList(100);
                RollingPointPairList rpPointList_ECG_HR_SPORT = new RollingPointPairList(100);

                // New curves are added to the panes on every start. OnClickStop clears the panes'
                // curve lists, so curves do not pile up across runs.
                ECG_Line = DataXYPane_ECG.AddCurve("", rpPointList_ECG, Color.SaddleBrown, SymbolType.None);
                ECG_Line_SPORT = DataXYPane_ECG.AddCurve("", rpPointList_ECG_SPORT, Color.Tomato, SymbolType.None);

                EDA_Line_Module = DataXYPane_EDA_Module.AddCurve("", rpPointList_EDA_Module, Color.Coral, SymbolType.None);
                EDA_Line_Phase = DataXYPane_EDA_Phase.AddCurve("", rpPointList_EDA_Phase, Color.DarkViolet, SymbolType.None);

                TEMP_Line = DataXYPane_TEMP.AddCurve("", rpPointList_TEMP, Color.DarkCyan, SymbolType.None);
                TEMP_Line_1 = DataXYPane_TEMP.AddCurve("", rpPointList_TEMP_1, Color.RoyalBlue, SymbolType.None);
                // The temperature point lists are kept in fields so OnClickStop can empty them
                // later.
                pList_TEMP = rpPointList_TEMP;
                pList_TEMP_1 = rpPointList_TEMP_1;
                ECG_HR_Line = DataXYPane_ECG_HR.AddCurve("", rpPointList_ECG_HR, Color.Plum, SymbolType.None);
                ECG_HR_Line_SPORT = DataXYPane_ECG_HR.AddCurve("", rpPointList_ECG_HR_SPORT, Color.YellowGreen, SymbolType.None);
                // Must run after the curves above exist, because ZedGraph_Setting sets properties
                // on every curve field. If one were null, the rest of its styling would be skipped
                // and only a console message would appear.
                ZedGraph_Setting();

                // AxisChange recalculates each graph's axis ranges for the new, empty curves.
                zedGraph_ECG.AxisChange();
                zedGraph_EDA_Module.AxisChange();
                zedGraph_EDA_Phase.AxisChange();
                zedGraph_TEMP.AxisChange();
                zedGraph_ECG_HR.AxisChange();
                // Read by OnClickStop to decide whether the graph curve lists and temperature
                // lists need clearing.
                is_play_started = true;

                // When the file-system subscriber list holds both the EDA and the ECG sensor
                // entries, the ECG type is forced to index 1, which the register write below
                // treats as MONITOR.
                if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")
                    && uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    cb_ecgtype.SelectedIndex = 1;
                }

                // Register setup is skipped entirely when sensorList already contains the AD7689
                // entry. In that case only the flags and UI below are updated.
                if (!uarttransferclass.sensorList.Contains("AD7689_APPLICATION"))
                {
                    if (cb_ecg.Checked == true)
                    {
                        // ECG register 0x02 selects the ECG type: 0x01 for index 0 (SPORT) and
                        // 0x02 for index 1 (MONITOR). Any other index writes nothing and leaves
                        // m_ecgtype unchanged.
                        if (cb_ecgtype.SelectedIndex == 0)
                        {
                            RegAddr = 0x02;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, 0x01);   //SPORT  
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.SPORT;
                        }
                        else if (cb_ecgtype.SelectedIndex == 1)
                        {
                            RegAddr = 0x02;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, 0x02);   //MONITOR  
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.MONITOR;
                        }

                        // Register 0x0 receives the current FS value, and the same value is stored
                        // in the config manager.
                        RegAddr = 0x0;
                        WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, FS);
                        m_configmanager.ECG_FS = FS;
                        // The electrode type goes to register 0x05 only on sensor board 3 or
                        // ADPD188 devices. Index 0 writes 0x0 and any other index writes 0x1.
                        if ((uarttransferclass.is_sensorboard3 == true) || (uarttransferclass.is_ADPD188_device == true))//electrode type selection
                        {
                            if (cmb_electrode_type.SelectedIndex == 0)
                            {
                                RegAddr = 0x05;
                                WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, 0x0);
                            }
                            else
                            {
                                RegAddr = 0x05;
                                WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, 0x1);
                            }
                        }
                    }

                    /*EDA Filter*/
                    if (cb_eda.Checked == false)
                    {
                        // With EDA off, the filter selection is reset to its first entry.
                        cmb_eda_filter.SelectedIndex = 0;
                    }
                    if (uarttransferclass.is_ADPD107_device)
                    {
                        // The current EDA_Filter_Byte is sent to the device and mirrored in the
                        // config: 0 records 50 Hz and 1 records 60 Hz. Other values leave
                        // m_edafilter as it was.
                        uarttransferclass.EDA_Filter(EDA_Filter_Byte);
                        {
                            if (EDA_Filter_Byte == 0)
                            {
                                m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.FREQ_50HZ;
                            }
                            else if (EDA_Filter_Byte == 1)
                            {
                                m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.FREQ_60HZ;
                            }
                        }
                    }
                }
                // For sensor board 3, ADPD188 or a 3-lead VSM, the label tells the user how to get
                // data. Index 0 asks them to touch the electrode, and other indexes ask them to
                // plug in the side connector.
                if (((uarttransferclass.is_sensorboard3 == true) || (uarttransferclass.is_ADPD188_device == true)) || (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_3_LEAD))
                {
                    if (cmb_electrode_type.SelectedIndex == 0)//electrode type selection
                    {
                        lbl_electrode_info.Text = "Touch electrode to get data";
                    }
                    else
                    {
                        lbl_electrode_info.Text = "Plug side connector to get data";
                    }
                }
                if (cb_eda.Checked == true)
                {
                    // The wait cursor is set again after the dynamic-scaling notice is dismissed,
                    // so it stays on for the rest of the start sequence.
                    if (cb_EDAscaling.Checked == true)
                    {
                        MetroMessageBox.Show(this, "EDA sensor may take around 10 sec to start in dynamic scaling", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    }
                }
                if (cb_ecg.Checked == true)
                {
                    // The lead group box appears for SPORT on any device. For MONITOR, it appears
                    // only on sensor board 3, ADPD188 or a 3-lead VSM.
                    if ((cb_ecgtype.SelectedIndex == 0) || ((cb_ecgtype.SelectedIndex == 1) && ((uarttransferclass.is_sensorboard3 == true) || (uarttransferclass.is_ADPD188_device == true) || (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_3_LEAD))) )
                    {
                        gb_lead.Visible = true;
                    }
                }
                // The transfer class's stream-enable flags mirror the three check boxes, so
                // unticked streams are switched off explicitly rather than left over from a
                // previous run.
                if (cb_ecg.Checked == true)
                {
                    uarttransferclass.is_ecg_enable = true;
                }
                else
                {
                    uarttransferclass.is_ecg_enable = false;
                }
                if (cb_eda.Checked == true)
                {
                    uarttransferclass.is_eda_enable = true;
                }
                else
                {
                    uarttransferclass.is_eda_enable = false;
                }
                if (cb_temp.Checked == true)
                {
                    uarttransferclass.is_temp_enable = true;
                }
                else
                {
                    uarttransferclass.is_temp_enable = false;
                }
                // Logging control is called only when logging is enabled here. Nothing is called
                // to turn logging off on this path.
                if (isLogEnabled == true)
                {
                    LogControl(isLogEnabled);
                }
                /*Read Register*/
                uarttransferclass.Reg_ECG = true;
                uarttransferclass.Reg_EDA = true;
                
                SetZeroCount_ECG_Info(0);

                // Blocks the UI thread for 20 ms before the driver is asked to start raw data.
                Thread.Sleep(20);
                m_driverclass.Start_RawData();
                m_Pause = false;
                // The ECG group box and electrode selection stay locked while streaming.
                // OnClickStop re-enables the electrode combo box.
                gb_Ecg.Enabled = false;
                cmb_electrode_type.Enabled = false;
                // The cursor is restored here on the success path. After an exception it is
                // restored in the catch below.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception er)
            {
                // On any failure OnClickStop runs to undo partial setup, such as locked controls,
                // added curves and the power thread. Because OnClickStop catches its own
                // exceptions, this cleanup cannot throw out of the catch.
                Console.WriteLine(er.Message);
                OnClickStop();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return false;
            }
            // The base implementation runs only on the success path, and its result becomes the
            // return value.
            return base.OnClickStart(ref currentview);
        }
        /// <summary>
        /// Applies the same styling to the five graph panes and their curves: line width, tic
        /// placement, white fills and automatic Y-axis scaling. Any exception is written to the
        /// console and stops the remaining settings, with no effect on the caller.
        /// </summary>
        public void ZedGraph_Setting()/*This function sets line widths, grids, tics, fills and y axis auto scaling of all graphs*/
        {
            try
            {
                string color = "white";
                /******************************   LINE ECG   ***********************************/
                ECG_Line.Line.Width = line_width;
                ECG_Line_SPORT.Line.Width = line_width;

                EDA_Line_Module.Line.Width = line_width;
                EDA_Line_Phase.Line.Width = line_width;

                TEMP_Line.Line.Width = line_width;
                TEMP_Line_1.Line.Width = line_width;

                ECG_HR_Line.Line.Width = line_width;
                ECG_HR_Line_SPORT.Line.Width = line_width;

                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane_ECG.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_ECG_HR.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG_HR.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG_HR.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_EDA_Module.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_EDA_Module.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_EDA_Module.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_TEMP.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_TEMP.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_TEMP.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_EDA_Phase.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_EDA_Phase.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_EDA_Phase.XAxis.MinorGrid.IsVisible = true;
                }
                // Tics are placed only on the main axis side and are not mirrored on the opposite
                // side. The X axis draws fewer tic marks than the Y axis.
                DataXYPane_ECG.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_ECG.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_ECG.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_ECG.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_ECG.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_ECG.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_ECG.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_ECG.YAxisList[0].MinorTic.IsAllTics = true;
                // Y limits are recalculated from the data, so ECG values of any amplitude stay in
                // view without manual ranges.
                DataXYPane_ECG.YAxis.Scale.MaxAuto = true;
                DataXYPane_ECG.YAxis.Scale.MinAuto = true;

                // Color.FromName("white") gives the same white as the outer pane fill, so the
                // chart area and the border area match.
                DataXYPane_ECG.Chart.Fill = new ZedGraph.Fill(Color.FromName(color), Color.FromName(color), 50f);
                DataXYPane_ECG.Fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);

                /****************Line ECG_HR***************/
                DataXYPane_ECG_HR.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_ECG_HR.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_ECG_HR.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_ECG_HR.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_ECG_HR.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_ECG_HR.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_ECG_HR.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_ECG_HR.YAxisList[0].MinorTic.IsAllTics = true;
                DataXYPane_ECG_HR.YAxis.Scale.MaxAuto = true;
                DataXYPane_ECG_HR.YAxis.Scale.MinAuto = true;

                DataXYPane_ECG_HR.Chart.Fill = new ZedGraph.Fill(Color.FromName(color), Color.FromName(color), 50f);
                DataXYPane_ECG_HR.Fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);

                /****************Line EDA_Module***************/
                DataXYPane_EDA_Module.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_EDA_Module.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_EDA_Module.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_EDA_Module.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_EDA_Module.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_EDA_Module.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_EDA_Module.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_EDA_Module.YAxisList[0].MinorTic.IsAllTics = true;

                DataXYPane_EDA_Module.Chart.Fill = new ZedGraph.Fill(Color.FromName(color), Color.FromName(color), 50f);
                DataXYPane_EDA_Module.Fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);
                DataXYPane_EDA_Module.YAxis.Scale.MaxAuto = true;
                DataXYPane_EDA_Module.YAxis.Scale.MinAuto = true;

                /****************Line EDA_Phase***************/
                DataXYPane_EDA_Phase.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_EDA_Phase.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_EDA_Phase.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_EDA_Phase.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_EDA_Phase.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_EDA_Phase.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_EDA_Phase.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_EDA_Phase.YAxisList[0].MinorTic.IsAllTics = true;

                DataXYPane_EDA_Phase.Chart.Fill = new ZedGraph.Fill(Color.FromName(color), Color.FromName(color), 50f);
                DataXYPane_EDA_Phase.Fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);
                DataXYPane_EDA_Phase.YAxis.Scale.MaxAuto = true;
                DataXYPane_EDA_Phase.YAxis.Scale.MinAuto = true;

                /****************Line TEMP***************/
                DataXYPane_TEMP.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_TEMP.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_TEMP.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_TEMP.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_TEMP.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_TEMP.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_TEMP.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_TEMP.YAxisList[0].MinorTic.IsAllTics = true;

                DataXYPane_TEMP.Chart.Fill = new ZedGraph.Fill(Color.FromName(color), Color.FromName(color), 50f);
                DataXYPane_TEMP.Fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);
                DataXYPane_TEMP.YAxis.Scale.MaxAuto = true;
                DataXYPane_TEMP.YAxis.Scale.MinAuto = true;

                /*Fill area color*/
                EDA_Line_Module.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);
                EDA_Line_Phase.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);
                ECG_Line.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);
                ECG_HR_Line.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);
                ECG_HR_Line_SPORT.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);
                TEMP_Line.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);
                TEMP_Line_1.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);

            }
            catch (Exception er)
            {
                Console.WriteLine(er.Message);
            }
        }

        /// <summary>
        /// Returns the view to its stopped state. OnClickStart also calls it after a failed start,
        /// so it must cope with partial setup. Exceptions are only written to the console, and true
        /// is returned in every case.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                // Records the stop request and restores the ECG/EDA application and view context
                // before the controls are reset.
                IsStopClicked = true;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7689_APPLICATION;
                m_driverclass.m_currentview = DriverClass.CurrentView.ECG_EDA;
                m_driverclass.is_ecg_eda_playclicked = false;
                /*Stop Calculating Power*/
                PowerCalculationThreadStop();
                // The plot time counters restart at zero, so the next run's X values begin again
                // from the left.
                time_ECG = 0;
                time_ECG_HR = 0;
                time_EDA_Module = 0;
                time_TEMP = 0;
                cb_ECG_ADC_Selection.Enabled = true;
                lbl_electrode_info.Visible = false;
                lbl_electrode_type.Enabled = true;
                cmb_electrode_type.Enabled = true;
                toolStripLoggingOpen.Text = "";
                toolStripLoggingStatus.Text = "";

                // All stream boxes are unticked, so the next start requires the user to choose
                // streams again.
                if (cb_ecg.Checked == true)
                {
                    cb_ecg.Checked = false;
                }
                if (cb_eda.Checked == true)
                {
                    cb_eda.Checked = false;
                }
                if (cb_temp.Checked == true)
                {
                    cb_temp.Checked = false;
                }
                cb_ecg.Enabled = true;
                cb_eda.Enabled = true;
                cb_temp.Enabled = true;
                gb_lead.Visible = false;
                toolStripProgressBar1.Value = 0;
                // Device-specific limits applied after the general re-enable. On a chest strap,
                // temperature, EDA and the EDA filter stay disabled. On ADPD185 or ADPD188, EDA
                // stays disabled.
                if (uarttransferclass.is_Cheststrap_device)
                {
                    cb_temp.Enabled = false;
                    cb_eda.Enabled = false;
                    cmb_eda_filter.Enabled = false;
                }
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    cb_eda.Enabled = false;
                   
                }
                // Clearing runs only after a successful OnClickStart has created the curves and
                // set pList_TEMP and pList_TEMP_1. Invalidate makes each graph repaint empty.
                if (is_play_started)
                {
                    zedGraph_EDA_Module.GraphPane.CurveList.Clear();
                    zedGraph_EDA_Module.Invalidate();

                    zedGraph_EDA_Phase.GraphPane.CurveList.Clear();
                    zedGraph_EDA_Phase.Invalidate();

                    zedGraph_ECG.GraphPane.CurveList.Clear();
                    zedGraph_ECG.Invalidate();

                    zedGraph_ECG_HR.GraphPane.CurveList.Clear();
                    zedGraph_ECG_HR.Invalidate();

                    zedGraph_TEMP.GraphPane.CurveList.Clear();
                    zedGraph_TEMP.Invalidate();

                    pList_TEMP_1.Clear();
                    pList_TEMP.Clear();     
                }
                is_play_started = false;
                // FS selection is re-enabled unless a log file is open with the ECG sensor
                // subscribed.
                if (((uarttransferclass.is_LogfileOpen) == false) ||
                    (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") == false))
                {
                    cb_fs_selection.Enabled = true;
                    if (cb_eda.Checked == false)
                    {
                        cb_ecgtype.Enabled = true;
                    }
                }
                // While a log file is open, only streams with a file-system subscription stay
                // selectable. If none of the three is subscribed, all of them are re-enabled,
                // except temperature on a chest strap device.
                if (uarttransferclass.is_LogfileOpen)
                {
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") == false)
                    {
                        cb_ecg.Enabled = false;
                    }
                    if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") == false)
                    {
                        cb_eda.Enabled = false;
                    }
                    if (uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION") == false)
                    {
                        cb_temp.Enabled = false;
                    }
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") == false &&
                        uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") == false &&
                        uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION") == false)
                    {
                        cb_ecg.Enabled = true;
                        cb_eda.Enabled = true;
                        if (uarttransferclass.is_Cheststrap_device == false)
                        {
                            cb_temp.Enabled = true;
                        }
                    }
                }
                // Registers are read back when either ECG or EDA has a file-system subscription.
                if ((uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION")) || 
                    (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")))
                {
                    EDA_ReadReg();
                    ECG_ReadReg();
                }

            }
            catch (Exception er)
            {
                Console.WriteLine("Exception in AD7689 onclick stop\n" + er);
            }
            
            return true;
        }

        /*Column headers for the saved raw data*/
        
        public void saverawdata_slotnames(ref string rawdata, int ecg_type)
        {
            if (ecg_type == 0)
            {
                rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}", "ECG_SPORT", "HR_SPORT", "LEAD_ON", "SAMPLE COUNT", "TIMESTAMP");
            }
            else
            {
                rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}", "ECG_MONITOR", "HR_MONITOR", "LEAD_ON", "SAMPLE COUNT", "TIMESTAMP");
            }
        }
        
        /// <summary>
        /// Builds the eight-column EDA header: real and imaginary parts, impedance and admittance
        /// module and phase, then sample count and timestamp.
        /// </summary>
        public void saverawdata_slotnames_EDA(ref string rawdata)
        {
            rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}", "REAL", "IMG", "IMP_MODULE", " IMP_PHASE", "ADMIT_MODULE",
                "ADMIT_PHASE", "SAMPLE COUNT", "TIMESTAMP");
        }

        /// <summary>
        /// Builds the four-column temperature header with two NTC readings, followed by sample
        /// count and timestamp.
        /// </summary>
        public void saverawdata_slotnames_TEMP(ref string rawdata)
        {
            rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}", "NTC_1", "NTC_2", "SAMPLE COUNT", "TIMESTAMP");
        }

        #endregion
    }
}

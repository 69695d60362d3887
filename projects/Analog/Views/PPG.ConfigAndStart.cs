/*
 * Drives the PPG view's side of the ADPD high-level windows, its response to being selected or
 * deselected, the start of streaming and plotting, and the loading of device configuration files.
 * The methods coordinate through the shared uarttransferclass, driverclass and
 * generateM2M2Commands objects. Most of them set generateM2M2Commands.ApplicationType just before
 * talking to the device and set it back to APPLICATION_NONE afterwards. OnClickStart builds the
 * ZedGraph curves, starts raw data and a 4-second data-check timer, then hands off to the base
 * class. OnLoadCfg and OnLojalnoVikConfig both build a path under the application's cfg folder and
 * share loadDcfgFile, which checks the file's first line and validity before applying it.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using ZedGraph;
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using MetroFramework;
using MetroFramework.Controls;
using Analog.CfgSupport;
using Analog.Register;

namespace Analog.Views
{
    public partial class PPG: TemplateViewClass, IViewsInterface
    {
        
        /// <summary>
        /// Sets up the high-level ADPD window only once: the is_adpd_highlevel_opened flag guards
        /// the whole setup, so a later call only restores the cursor, focuses panel1 and brings the
        /// existing window to the front. The window is the HighLevelADPDCL.Instance singleton, and
        /// its slot callback is pointed at Coolidge_getSlotUpdateUi before it is shown.
        /// </summary>
        public void OpenConfiguration_CL()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (uarttransferclass.is_adpd_highlevel_opened == false)
                {
                    // Commands sent while the window loads are serialized for the ADPD sensor
                    // application.
                    generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.TINY_SENSOR_APP_ADPD;
                    highlevelwindow_CL = HighLevelADPDCL.Instance;
                    // Refresh forces the status bar to repaint before the 500 ms sleep blocks the
                    // UI thread; without it "Loading...." would not appear.
                    ssTemplateViewText.Text = "Loading....";
                    ssTemplateView.Refresh();
                    Thread.Sleep(500);
                    highlevelwindow_CL.ADPD_ViewgetSlotDelValue = Coolidge_getSlotUpdateUi;
                    // The register load and opmode update run only when the VSM_TYPE app setting
                    // is exactly "OPTICAL" and is_AdpdCl_Highlevel is set. A missing setting reads
                    // as null and skips this block.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (driverclass.is_AdpdCl_Highlevel)
                        {
                            // A failed register load only shows a message box, and the setup
                            // carries on.
                            if (!initXMLRegData())
                            {
                                MetroMessageBox.Show(this, "Register Load Failed");
                            }
                            if (!highlevelwindow_CL.IsDisposed)
                            {
                                generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.TINY_SENSOR_APP_ADPD;
                                highlevelwindow_CL.updateOpmodeCoolidge();
                            }
                        }
                    }
                    highlevelwindow_CL.Show();
                    // is_AdpdCl_Highlevel is cleared right after CreateView, so the view is built
                    // once for each time the flag is raised. The register load above reads the
                    // same flag, so it has to run before the flag is cleared here.
                    if (driverclass.is_AdpdCl_Highlevel)
                    {
                        driverclass.is_AdpdCl_Highlevel = false;
                        highlevelwindow_CL.CreateView();
                    }
                    highlevelwindow_CL.Reset_ODRMeasurement();
                    highlevelwindow_CL.SlotMode_Refresh(null, null);
                    // Shows the configuration file name that loadDcfgFile stored in cfg_file while
                    // this window was closed.
                    highlevelwindow_CL.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow_CL.lbl_cfg.Refresh();
                    highlevelwindow_CL.Highlevel_Grid_Color_Change();
                    // isHighlevelopen tells loadDcfgFile to update this window directly instead of
                    // only storing the file name.
                    isHighlevelopen = true;
                    uarttransferclass.is_adpd_highlevel_opened = true;
                    if (isPlayStarted)
                    {
                        ssTemplateViewText.Text = "Playing...";
                    }
                    else
                    {
                        ssTemplateViewText.Text = "";
                    }
                }
                // These steps run on every call, including when the window was already open.
                Cursor.Current = Cursors.Default;
                panel1.Select();
                highlevelwindow_CL.BringToFront();
            }
            catch (Exception ex)
            {
                // If setup fails before the open flags are set, the next call goes through the
                // whole setup again.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Clears the cached slot settings for all 12 slots, indices 0 to 11. Only when
        /// GetSlot_List exists, it also empties that list, zeroes the static GetD_, GetS_ and
        /// GetCH_ fields for slots A to L, queries slot and power state from the device, and
        /// refreshes the window's slot-enable and low-power controls.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            try
            {
                // The bound of 12 matches the twelve letters A to L below. If any cl_settings
                // array is shorter, the IndexOutOfRangeException is caught and logged, and the
                // list reset is skipped.
                for (int j = 0; j < 12; j++)
                {
                    uarttransferclass.cl_settings.active_slot[j] = false;
                    uarttransferclass.cl_settings.dark_size[j] = 0;
                    uarttransferclass.cl_settings.signal_size[j] = 0;
                    uarttransferclass.cl_settings.lit_size[j] = 0;
                    uarttransferclass.cl_settings.impulse[j] = 0;
                    uarttransferclass.cl_settings.channel_num[j] = 0;
                }
                // With a null GetSlot_List, only cl_settings is cleared and the device is not
                // queried.
                if (GenerateM2M2Commands.GetSlot_List != null)
                {
                    // Zeroing these counters first keeps values from an earlier query from
                    // carrying into this one.
                    GenerateM2M2Commands.GetSlot_List.Clear();
                    GenerateM2M2Commands.GetD_A = 0;
                    GenerateM2M2Commands.GetD_B = 0;
                    GenerateM2M2Commands.GetD_C = 0;
                    GenerateM2M2Commands.GetD_D = 0;
                    GenerateM2M2Commands.GetD_E = 0;
                    GenerateM2M2Commands.GetD_F = 0;
                    GenerateM2M2Commands.GetD_G = 0;
                    GenerateM2M2Commands.GetD_H = 0;
                    GenerateM2M2Commands.GetD_I = 0;
                    GenerateM2M2Commands.GetD_J = 0;
                    GenerateM2M2Commands.GetD_K = 0;
                    GenerateM2M2Commands.GetD_L = 0;
                    GenerateM2M2Commands.GetS_A = 0;
                    GenerateM2M2Commands.GetS_B = 0;
                    GenerateM2M2Commands.GetS_C = 0;
                    GenerateM2M2Commands.GetS_D = 0;
                    GenerateM2M2Commands.GetS_E = 0;
                    GenerateM2M2Commands.GetS_F = 0;
                    GenerateM2M2Commands.GetS_G = 0;
                    GenerateM2M2Commands.GetS_H = 0;
                    GenerateM2M2Commands.GetS_I = 0;
                    GenerateM2M2Commands.GetS_J = 0;
                    GenerateM2M2Commands.GetS_K = 0;
                    GenerateM2M2Commands.GetS_L = 0;
                    GenerateM2M2Commands.GetCH_A = 0;
                    GenerateM2M2Commands.GetCH_B = 0;
                    GenerateM2M2Commands.GetCH_C = 0;
                    GenerateM2M2Commands.GetCH_D = 0;
                    GenerateM2M2Commands.GetCH_E = 0;
                    GenerateM2M2Commands.GetCH_F = 0;
                    GenerateM2M2Commands.GetCH_G = 0;
                    GenerateM2M2Commands.GetCH_H = 0;
                    GenerateM2M2Commands.GetCH_I = 0;
                    GenerateM2M2Commands.GetCH_J = 0;
                    GenerateM2M2Commands.GetCH_K = 0;
                    GenerateM2M2Commands.GetCH_L = 0;
                    // The order is a slot query, then a power query, then the two UI updates. A
                    // fixed 20 ms pause on the calling thread comes before each UI update.
                    uarttransferclass.Coolidge_getSlot();
                    uarttransferclass.get_Slot_Power();
                    Thread.Sleep(20);
                    highlevelwindow_CL.Update_SlotEnable();
                    Thread.Sleep(20);
                    highlevelwindow_CL.Update_SlotLowPower();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Slot" + ex);
            }
        }

        //Switch high level window
        void OnSwitchView_Click(object sender, EventArgs e)
        {
            try
            {
                // VerifyChildObject runs before IsWindowOpen is read, and again after the
                // application type changes. When the window is already flagged open, the setup is
                // skipped and only the cursor reset and BringToFront run.
                Cursor.Current = Cursors.WaitCursor;
                VerifyChildObject();
                if (highlevelwindow.IsWindowOpen == false)
                {
                    generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.TINY_SENSOR_APP;
                    VerifyChildObject();
                    ssTemplateViewText.Text = "Loading....";
                    ssTemplateView.Refresh();
                    Thread.Sleep(500);
                    // In OPTICAL mode RefreshViewControl runs here only on a window that is not
                    // disposed. IsWindowOpen is set true in this block and again unconditionally
                    // just below, so both paths leave the window flagged open.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (highlevelwindow.IsWindowOpen == false)
                        {
                            if (!highlevelwindow.IsDisposed)
                            {
                                highlevelwindow.RefreshViewControl();
                            }
                            highlevelwindow.IsWindowOpen = true;
                        }
                    }
                    highlevelwindow.IsWindowOpen = true;
                    // Both slot-format group boxes are made visible each time the window opens.
                    highlevelwindow.gb_SlotFormatA.Visible = true;
                    highlevelwindow.gb_SlotFormatB.Visible = true;
                    isHighlevelopen = true;
                    highlevelwindow.Show();
                    // On sensorboard3 the ODR reset, slot-mode refresh, view refresh, delegate
                    // assignment, colour change and status reset are all skipped, so the status
                    // text keeps "Loading....".
                    if (uarttransferclass.is_sensorboard3 == false)
                    {
                        highlevelwindow.Reset_ODRMeasurement();
                        highlevelwindow.SlotMode_Refresh(null, null);
                    }
                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();
                    if (uarttransferclass.is_sensorboard3 == false)
                    {
                        highlevelwindow.RefreshViewControl();
                        // UpdateSettings is handed to the window as its callback.
                        highlevelwindow.AssignDelegate(UpdateSettings);
                        highlevelwindow.Highlevel_color_change();
                        if (isPlayStarted)
                        {
                            ssTemplateViewText.Text = "Playing...";
                        }
                        else
                        {
                            ssTemplateViewText.Text = "";
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Reapplies slot settings through set_slot. While playing, streaming is stopped first and
        /// restarted afterwards, with a wait of five times FrameUpdateRate milliseconds on each
        /// side of set_slot. For example, a FrameUpdateRate of 50 gives 250 ms before and 250 ms
        /// after. When not playing, each wait is a single FrameUpdateRate. The int cast drops any
        /// fraction.
        /// </summary>
        private void adpd_ViewRefreshUpdate()
        {
            try
            {
                VerifyChildObject();
                if (isPlayStarted == true)
                {
                    // The stop, set and start commands are sent with no application type selected.
                    generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE;
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.COMMAND_STOP_STREAMING);
                    Thread.Sleep((int)FrameUpdateRate * 5);
                    uarttransferclass.set_slot();
                    Thread.Sleep((int)FrameUpdateRate * 5);
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.COMMAND_START_STREAMING);
                }
                else
                {
                    Thread.Sleep((int)FrameUpdateRate);
                    uarttransferclass.set_slot();
                    Thread.Sleep((int)FrameUpdateRate);
                }
                // After set_slot, Reg_ADPD is raised, the application type switches to
                // TINY_SENSOR_APP and the window's ODR measurement and state are reset.
                uarttransferclass.Reg_ADPD = true;
                generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.TINY_SENSOR_APP;
                highlevelwindow.Reset_ODRMeasurement();
                highlevelwindow.Reset();
                //Reset the Mean and SD calculations,
                uarttransferclass.SlotA_SD_Mean_Updated = false;
                uarttransferclass.SlotB_SD_Mean_Updated = false;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        // Updates the UI for selected view
        // Parameter: bool
        // True - Selected View
        // False - View Deselected
        public void Update(object obj)
        {
            try
            {
                // Convert.ToBoolean turns null into false and accepts "True"/"False" strings and
                // numbers, where nonzero means true. Any other value throws, and the catch below
                // logs it.
                bool bReturn = Convert.ToBoolean(obj);
                if (bReturn == true)
                {
                    //if UART reconnected
                    if (uarttransferclass.is_reconnect_device == true)
                    {
                        this.Visible = true;
                    }
                    // The debug view is shown again only if the PPG high-level window was opened
                    // earlier.
                    if (uarttransferclass.is_ppg_highlevel_opened == true)
                    {
                        ppgDebugview.Visible = true;
                    }
                    // A get-control request stops PPG playback and records the APPLICATION_NONE
                    // name in viewplayList. A later set-control request uses that entry to resume
                    // playback.
                    if (uarttransferclass.isGetControl == true)
                    {
                        if (driverclass.is_ppg_playclicked == true)
                        {
                            generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE;
                            InvokeStop();
                            uarttransferclass.viewplayList.Add(NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE.ToString());
                        }

                    }
                    if (uarttransferclass.isSetControl == true)
                    {
                        // The three chip IDs select the REFDES application, the ADPD4000 device ID
                        // and a clock of 6. Any other chip gets TINY_SENSOR_APP, ADPD4000_0xa0 and
                        // a clock of 5.
                        if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                        {
                            generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.REFDES;
                            GenerateM2M2Commands.Dev_ID = NetworkTransferClass.M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD4000;
                            clock = 6;
                        }
                        else
                        {
                            generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.TINY_SENSOR_APP;
                            GenerateM2M2Commands.Dev_ID = NetworkTransferClass.M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD4000_0xa0;
                            clock = 5;
                        }
                        // Defaults are loaded first, then loadLCFG, both under the application
                        // type chosen above.
                        LoadDefaultConfiguration();
                        //Load Configuration
                        loadLCFG();
                        generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE;
                        // Playback resumes only when an earlier get-control stop added the
                        // APPLICATION_NONE name to viewplayList.
                        if (uarttransferclass.viewplayList.Contains(NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE.ToString()))
                        {
                            InvokePlay();
                        }
                    }
                }
                else
                {
                    // A deselected view hides itself and its debug view. The steps after the
                    // if/else still run for both selection states.
                    this.Visible = false;
                    ppgDebugview.Visible = false;
                }
                Read_PPG();
                // While a PPG_APPLICATION subscription is logging to an open file and play is not
                // active, the input-rate combo is disabled.
                if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION") && uarttransferclass.is_LogfileOpen == true)
                {
                    if (driverclass.is_ppg_playclicked == false)
                    {
                        cmbHrmInputRate.Enabled = false;
                    }
                }
                if (showconsolewindow == false)
                {
                    ppgDebugview.Hide();
                }

                // The log-stop flag ends PPG playback if it is running.
                if (uarttransferclass.is_log_stop_btn_A == true)
                {
                    if (driverclass.is_ppg_playclicked == true)
                    {
                        generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE;
                        InvokeStop();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + e.Message);
            }
        }

        //Gets the current view name
        public string GetName
        {
            get { return ViewName; }
        }
        //Gets the ViewsMEFHandler object
        public ViewsMEFHandler ViewHandler
        {
            get;
            set;
        }
        //Gets the current viewtype
        // 0 - Main View
        // 1 - High level sub view
        public ViewType GetViewType
        {
            get { return ViewType.MainView; }
        }

        // Gets/Sets the ClosingView method delegate
        public ClosingView ClosingDelegate
        {
            get
            {
                return closingDelegate;
            }
            set
            {
                closingDelegate = value;
            }
        }
        /// <summary>
        /// Prev_HRVdata is static, so all PPG instances share it. OnClickStart resets both values
        /// to 0.
        /// </summary>
        private static short Prev_HRVdata { get; set; }
        private short Current_HRVdata { get; set; }

        /// <summary>
        /// Resets the PPG start flags and, on sensorboard3, picks the device ID. It then builds
        /// fresh plot curves, starts raw data, starts ODR tracking on the matching high-level
        /// window, checks that seconds scaling fits the ODR and arms the data-check timer.
        /// base.OnClickStart is called even if one of these steps throws.
        /// </summary>
        protected override bool OnClickStart(ref DriverClasses.DriverClass.CurrentView currentview)
        {
            try
            {
                uarttransferclass.IsADXLStopped = false;
                generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE;
                driverclass.is_ppg_playclicked = true;
                is_HRStage_registers_updated = false;
                Prev_HRVdata = 0;
                Current_HRVdata = 0;
                lblHrvstatus.Visible = true;
                // On sensorboard3, chip 2582 selects ADPD4000_0xa0 and every other chip, 1302
                // included, selects ADPD107. Defaults are then loaded, followed by a 300 ms wait.
                if (uarttransferclass.is_sensorboard3 == true)
                {
                    if(driverclass.chipid == 2582)
                    {
                        generateM2M2Commands.Dev_ID = NetworkTransferClass.M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD4000_0xa0;
                    }
                    else if(driverclass.chipid == 1302)
                    {
                        generateM2M2Commands.Dev_ID = NetworkTransferClass.M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD107;
                    }
                    else
                    {
                        generateM2M2Commands.Dev_ID = NetworkTransferClass.M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD107;
                    }
                    LoadDefaultConfiguration();
                    Thread.Sleep(300);
                }
                // currentview is a ref parameter, so the caller sees PPG even if a later step
                // throws.
                currentview = DriverClasses.DriverClass.CurrentView.PPG;
                PowerCalculationThreadStart();
                Thread.Sleep(1);
                lblHr.Visible = false;
                pbHrWaiting.Visible = true;
                // RollingPointPairList keeps only its last N points. The four ADPD traces hold
                // rollingBufferSize points, the HR, Poincaré and HR-HRV traces hold
                // FrameUpdateRate points, and the BHRV trace is fixed at 300.
                RollingPointPairList listA = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList listA2 = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList listA3 = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList listA4 = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList listHR = new RollingPointPairList((int)FrameUpdateRate);
                rplistPoincare = new RollingPointPairList((int)FrameUpdateRate);
                RollingPointPairList listBHRV = new RollingPointPairList((int)300);
                RollingPointPairList listHRHRV = new RollingPointPairList((int)FrameUpdateRate);
                // New curves are added on every start, each with an empty label. lineA is drawn
                // against Y axis 2 and the X, Y and Z traces against Y axis 1.
                lineA = dataXYPaneADPD.AddCurve(string.Empty, listA, System.Drawing.Color.RoyalBlue, SymbolType.None);
                lineXdata = dataXYPaneADPD.AddCurve(string.Empty, listA2, System.Drawing.Color.Tomato, SymbolType.None);
                lineYdata = dataXYPaneADPD.AddCurve(string.Empty, listA3, System.Drawing.Color.YellowGreen, SymbolType.None);
                lineZdata = dataXYPaneADPD.AddCurve(string.Empty, listA4, System.Drawing.Color.Violet, SymbolType.None);
                hRLine = dataXYPaneHR.AddCurve(string.Empty, listHR, System.Drawing.Color.Green, SymbolType.None);
                lineRRinterval = dataXYPaneHRVdata.AddCurve(string.Empty, rplistPoincare, System.Drawing.Color.DarkViolet, SymbolType.Circle);
                lineBHRV = dataXYPaneADPDHRV.AddCurve(string.Empty, listBHRV, System.Drawing.Color.Brown, SymbolType.None);
                hRLineHRV = dataXYPaneHRHRV.AddCurve(string.Empty, listHRHRV, System.Drawing.Color.DarkCyan, SymbolType.None);
                lineA.Line.Width = lineWidth;
                lineXdata.Line.Width = lineWidth;
                lineYdata.Line.Width = lineWidth;
                lineZdata.Line.Width = lineWidth;

                hRLine.Line.Width = lineWidth;
                lineRRinterval.Line.Width = lineWidth;
                lineBHRV.Line.Width = lineWidth;
                hRLineHRV.Line.Width = lineWidth;
                lineA.YAxisIndex = 2;
                lineXdata.YAxisIndex = 1;
                lineYdata.YAxisIndex = 1;
                lineZdata.YAxisIndex = 1;
                zedGraphADPD.IsSampleCountEnabled = false;

                ZedGraph_Setting();
                // ChangeLineWidth(2) runs after ZedGraph_Setting, so it sets the final widths.
                ChangeLineWidth(2);
                if (isLogEnabled == true)
                {
                    LogControl(isLogEnabled);
                }
                // Raw data starts before isPlayStarted and is_ppg_started are raised.
                driverclass.Start_RawData();
                cmbHrmInputRate.Enabled = false;
                isPlayStarted = true;
                uarttransferclass.is_ppg_started = true;

                generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.TINY_SENSOR_APP;

                // The three chip IDs use the high-level ADPD window's ODR counter, and other chips
                // use highlevelwindow's timer1. In both cases the current sequence numbers are
                // saved so the ODR is measured from this start onward.
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                    highlevelwindow_CL.StartOdRCount();
                    highlevelwindow_CL.Reset_ODRMeasurement();
                    highlevelwindow_CL.UpdateSamplingFrequency();
                    highlevelwindow_CL.RefreshViewControl();
                    highlevelwindow_CL.prev_seqN_A = uarttransferclass.SeqNum_A;
                    highlevelwindow_CL.prev_seqN_B = uarttransferclass.SeqNum_B;
                }
                else
                {
                    highlevelwindow.timer1.Start();
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.UpdateSamplingFrequency();
                    highlevelwindow.RefreshViewControl();
                    highlevelwindow.prev_seqN_A = uarttransferclass.SeqNum_A;
                    highlevelwindow.prev_seqN_B = uarttransferclass.SeqNum_B;
                }

                // The ODR is read from whichever window was just updated by
                // UpdateSamplingFrequency.
                double ODR = 0;
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                    ODR = highlevelwindow_CL.datarate; //Calculate ODR to validation of Rolling buffer.
                }
                else
                {
                    ODR = highlevelwindow.datarate; //Calculate ODR to validation of Rolling buffer.
                }
                generateM2M2Commands.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_NONE;

                if (isLogEnabled == true)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                }
                // Seconds scaling needs more buffered samples than the ODR. With rollingBufferSize
                // 100 and ODR 100, 100 <= 100 fails the check and both graphs fall back to
                // samples, while a size of 500 passes. When only the HR graph is set to seconds,
                // no check is made.
                if (zedGraphADPD.IsScaleSeconds && zedGraphHR.IsScaleSeconds)
                {
                    if (rollingBufferSize <= ODR)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        zedGraphADPD.IsScaleSeconds = false;
                        zedGraphADPD.IsScaleSamples = true;
                        is_SecondsClickedA = false;
                        dataXYPaneADPD.XAxis.Title.Text = strSamples;

                        zedGraphHR.IsScaleSeconds = false;
                        zedGraphHR.IsScaleSamples = true;
                        is_SecondsClickedB = false;
                        dataXYPaneHR.XAxis.Title.Text = strSamples;
                    }
                }
                else if (zedGraphADPD.IsScaleSeconds)
                {
                    if (rollingBufferSize <= ODR)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        zedGraphADPD.IsScaleSeconds = false;
                        zedGraphADPD.IsScaleSamples = true;
                        is_SecondsClickedA = false;
                        dataXYPaneADPD.XAxis.Title.Text = strSamples;
                    }
                }
                // The Tick handler is removed before it is added, so repeated starts leave exactly
                // one handler attached. The timer fires every 4000 ms.
                isDataAvailable = false;
                dataCheckTimer.Stop();
                dataCheckTimer.Tick -= new EventHandler(datatChecker_Tick);
                dataCheckTimer.Tick += new EventHandler(datatChecker_Tick);
                dataCheckTimer.Interval = 4000;
                dataCheckTimer.Start();
                m_Pause = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ppg onclickstart = " + ex);
            }

            // Any exception above is only logged, and this call still happens.
            return base.OnClickStart(ref currentview);
        }

        protected override bool OnLoadCfg(ref DriverClasses.DriverClass.CurrentView currentview, string filename)
        {
            bool dcfgStatus = false;
            try
            {
                // AppContext.BaseDirectory ends with a separator, so "a.dcfg" resolves to the
                // cfg\a.dcfg file beside the executable.
                string path = AppContext.BaseDirectory + @"cfg\" + filename;
                dcfgStatus = loadDcfgFile(path);
            } catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return dcfgStatus;
        }

        protected override string[] OnListCloudConfig(ref DriverClasses.DriverClass.CurrentView currentview)
        {
            // An empty array is returned if VerifyChildObject or getCloudDcfgList throws.
            string[] listname = { };
            try
            {
                VerifyChildObject();
                listname = highlevelwindow_CL.getCloudDcfgList();
            } catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return listname;
        }
        protected override bool OnLojalnoVikConfig(ref DriverClasses.DriverClass.CurrentView currentview, string filename)
        {
            bool cloudStatus = false;
            try
            {

                // The remote file lives in a RemoteConfigs folder under cfg.
                string path = AppContext.BaseDirectory + @"cfg\" + @"RemoteConfigs\" + filename;
                bool cfgStatus = highlevelwindow_CL.getCloudDcfgFile(path, filename);
                // Because && short-circuits, loadDcfgFile runs only when getCloudDcfgFile returns
                // true.
                cloudStatus = cfgStatus && loadDcfgFile(path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return cloudStatus;
        }
        /// <summary>
        /// Loads a .dcfg device configuration. The extension is compared in lower case, so "X.DCFG"
        /// is accepted and "x.lcfg" gets an error message and false. A first line containing "#PPG"
        /// or "#ADXL" is rejected unless it also contains "#ADPD", which is checked first. An empty
        /// file skips the header check. The file must then pass IsValidFile and LoadDevCfg before
        /// it is applied.
        /// </summary>
        private bool loadDcfgFile(string path)
        {
            bool OnLoadDcfg = false;
            string extension = Path.GetExtension(path);
            if (extension.ToLower() == ".dcfg")
            {
                Cursor.Current = Cursors.WaitCursor;
                // The using block closes the reader, even on the early return, before cfgSupport
                // opens the file again.
                using (StreamReader reader = new StreamReader(path))
                {
                    string line;
                    if ((line = reader.ReadLine()) != null)
                    {
                        if (line.Contains("#ADPD"))
                        {
                            Console.WriteLine("##########################");
                        }
                        else if (line.Contains("#PPG") || line.Contains("#ADXL"))
                        {
                            MetroMessageBox.Show(this, "Invalid Configuration File");
                            return OnLoadDcfg = false;
                        }
                        else
                        {
                            Console.WriteLine("##########################");
                        }
                    }
                }
                if (cfgSupport.IsValidFile(path) == false)
                {
                    MetroMessageBox.Show(this, "Invalid Configuration File");
                    return OnLoadDcfg = false;
                }
                // ApplyDevCfg runs only after LoadDevCfg succeeds, and the label turns dark blue
                // to mark the load.
                if (cfgSupport.LoadDevCfg(path))
                {
                    cfgSupport.ApplyDevCfg(m_rc);
                    highlevelwindow_CL.lbl_cfg.ForeColor = Color.DarkBlue;
                    OnLoadDcfg = true;
                }
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                    OnLoadDcfg = false;
                }

                // The file name is recorded whether or not the load succeeded. An open window is
                // updated directly; otherwise the name is stored in cfg_file for
                // OpenConfiguration_CL to show.
                string cfgFile = Path.GetFileName(path);
                if (isHighlevelopen)
                {
                    highlevelwindow_CL.udp_load_UI_Update(cfgFile);
                }
                else
                {
                    uarttransferclass.cfg_file = cfgFile;
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                MetroMessageBox.Show(this, "Unable to load " + extension + " file.\nPlease select .dcfg file", "Invalid File");
                OnLoadDcfg = false;
            }
            return OnLoadDcfg;
        }
       
        protected override bool OnReset()
        {
            // There is no try here, so an exception from softwareReset reaches the caller.
            bool isReset = highlevelwindow_CL.softwareReset();
            return isReset;
        }
    }
    
}

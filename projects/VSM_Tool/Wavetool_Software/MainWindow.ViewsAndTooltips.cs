/*
 * Runs the main window's connection lifecycle and its view setup. re_init_mainwindow waits for a
 * firmware flash to end, then either clears the port or resets the UI. firmware_failed reconnects
 * to a port that is still recorded. The turn-off handler tears down threads, windows and flags,
 * and EnableOptions runs the connect sequence: chip check, DisableViews, device initialization,
 * Getting_Valid_Views, then timers and threads. Tooltips are looked up by control name for every
 * category and applied across the whole control tree. Most of the shared state is flags on
 * m2m2UartTransferClass and driverClass, and most handlers log exceptions through ExceptionPrint
 * instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using Analog.Generic;
using Analog.AWSCloud;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using MetroFramework;
using MetroFramework.Forms;
using VSM_TYPE = Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Polls the FlashProgrammer flags and sends all UI work through Invoke, so it can run on a
        /// worker thread. The one-second Sleep blocks whichever thread calls it.
        /// </summary>
        private void re_init_mainwindow()
        {
            try
            {
                // The loop ends in one of three ways: the completion flag is set, boot mode is
                // reported as not set, or a command fails. Until one of these happens it keeps
                // polling once per second.
                while (!FlashProgrammer.is_firmwareUpgrade_completed)
                {
                    System.Threading.Thread.Sleep(1000);
                    Console.WriteLine("Waiting for Flash Finished");
                    if (FlashProgrammer.is_bootmode_notset)
                    {
                        break;
                    }
                    if (FlashProgrammer.is_CommandExecutionFailed)
                    {
                        // Invoke runs the modal box on the UI thread and does not return until it
                        // is dismissed, so this thread waits for the user before it breaks out.
                        this.Invoke(new Action(() => MetroMessageBox.Show(this, "Unable to perform firmware upgrade", "Firmware Upgrade Failed", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                        break;
                    }
                }

                // Success path: taken only when neither failure flag is set. This covers the case
                // where the loop ended because the upgrade completed.
                if (FlashProgrammer.is_bootmode_notset == false && FlashProgrammer.is_CommandExecutionFailed == false)
                {
                    // Resets the completion flag so that the next upgrade wait starts from false
                    // again.
                    FlashProgrammer.is_firmwareUpgrade_completed = false;
                    Console.WriteLine("Exiting for Flash Finished");
                    // Clears the recorded port. firmware_failed reconnects only when this is
                    // non-empty, so after a successful flash it does nothing.
                    Analog.ASICBridge.UartBridge.Connect.connectedComport = "";
                    this.Invoke(new Action(() =>
                    {
                        update_connectionstatus();
                    }));
                }
                else
                {
                    // Failure path: marks the power-management failure, runs PS_Failed, then
                    // resets and refreshes the UI on the UI thread.
                    is_pm_failed = true;
                    PS_Failed();
                    this.Invoke(new Action(() =>
                    {
                        Reset_disconnect();
                        update_connectionstatus();
                    }));
                    // Both failure flags are cleared only after the synchronous Invoke has
                    // finished, so the next upgrade starts with clean flags.
                    FlashProgrammer.is_CommandExecutionFailed = false;
                    FlashProgrammer.is_bootmode_notset = false;
                }
            }
            catch (Exception ee)
            {
                // Exceptions are only logged, so the caller never learns that re-initialization
                // stopped partway.
                LogMsg = "Exception in reinit mainwindow";
                Console.WriteLine(LogMsg + ": {0}", ee.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Restores the UART link after a failed upgrade, but only while a port is still recorded.
        /// </summary>
        public void firmware_failed()
        {
            try
            {
                // The port is cleared on the success path of re_init_mainwindow and during
                // turn-off. In either case nothing is reconnected here.
                if (Analog.ASICBridge.UartBridge.Connect.connectedComport != "")
                {
                    // Start the blocking operation
                    Cursor.Current = Cursors.WaitCursor;
                    // The steps run in a fixed order: select the application type, run the connect
                    // dialog, attach the bridge, reopen the port, then start the event-queue
                    // thread and the UART alive thread. The threads start only after the port is
                    // back.
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ANALOG_APP;
                    toolStripStatusLabel1.Text = "Initializing...";
                    m2m2UartTransferClass.connectdialog();

                    m_rc.ConnectBridge(bridgeName);

                    connect.Port_reconnect();

                    m2m2UartTransferClass.EQ_Thread_start();
                    UARTIsAliveThreadStart();
                    // The default cursor is restored only on the success path. An exception skips
                    // this line.
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ee)
            {
                LogMsg = "Exception in Firmware Failed";
                Console.WriteLine(LogMsg + ": {0}", ee.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        private void OnUDPOptionsToolStripMenuItemClicked()
        {
            try
            {
                // Takes the shared OptionsWindowClass instance. It copies the current UART
                // connection state into the window before opening it, so the window sees whether a
                // board is attached.
                m_udpoptions = OptionsWindowClass.Instance;
                m_udpoptions.isBoardConnected = m2m2UartTransferClass.is_UART_connected;
                m_udpoptions.Open(this);
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
                LogMsg = "Exception in UDP Options ToolStrip MenuItem Click";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        private void OnOptionsToolStripMenuItemClicked()
        {
            try
            {

            }
            catch (Exception ee)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", ee.Message);
            }
        }


        private void OnReleaseNoteToolStripMenuItemClicked()
        {
            try
            {
                // BringToFront raises the window even if it was already shown. The flag lets the
                // turn-off path know it must hide this window.
                releasenote.Show();
                releasenote.BringToFront();
                m2m2UartTransferClass.is_releaseNote_Opened = true;
            }
            catch (Exception ee)
            {
                LogMsg = "Exception in Release Notes ToolStrip MenuItem Click";
                Console.WriteLine(LogMsg + ": {0}", ee.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        private void OnConsoleViewToolStripMenuItemClicked()
        {
            try
            {
                m2m2UartTransferClass.open_consolewindow();
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }


        /// <summary>
        /// Lets the handler call itself again on the UI thread when it is entered from another
        /// thread.
        /// </summary>
        delegate void TurnOFFCallback();
        private void OnTurnOFFWatchToolStripMenuItemClicked()
        {
            // statusStrip1 stands in for the form's thread affinity. Off the UI thread, the
            // handler runs itself synchronously through Invoke and the else branch does nothing in
            // the calling thread.
            if (statusStrip1.InvokeRequired)
            {
                TurnOFFCallback d = new TurnOFFCallback(OnTurnOFFWatchToolStripMenuItemClicked);
                this.Invoke(d, new object[] { });
            }
            else
            {
                try
                {
                    // The flag is cleared before the user is asked. If the user cancels, this is
                    // the only state that has changed.
                    m2m2UartTransferClass.IsTurnOFFWatch = false;
                    DialogResult turnOffWatchResult = MetroMessageBox.Show(this, "Are you sure, Do you want to turn off the watch", "Turn-OFF Watch", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (turnOffWatchResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    m2m2UartTransferClass.IsTurnOFFWatch = false;
                    toolStripStatusLabel1.Text = "Turning OFF...";
                    // From here on, the device-side state is dropped. The view list and battery
                    // level are cleared (-1 stands for unknown), and the connection is marked as
                    // not established before any thread or window is stopped.
                    m2m2UartTransferClass.viewlist.Clear();
                    m2m2UartTransferClass._currentbatterylevel = -1;
                    m2m2UartTransferClass.Connection_Established = false;
                    // The pedometer window is closed only if it was open, and its flag is reset so
                    // a later open starts fresh.
                    if (m2m2UartTransferClass.is_pedo_opened)
                    {
                        m2m2UartTransferClass.close_pedometerwindow();
                        m2m2UartTransferClass.is_pedo_opened = false;
                    }
                    string logfolder1 = ApplicationDirectory + "log";
                    m2m2UartTransferClass.is_remove_initiated = false;
                    m2m2UartTransferClass.isForceClosed = true;
                    m2m2UartTransferClass.is_ppg_started = false;
                    m2m2UartTransferClass.is_Disconnect = false;
                    m2m2UartTransferClass.is_low_touch = false;
                    m2m2UartTransferClass.is_low_touch_support = false;
                    m2m2UartTransferClass.is_max_file_create = false;
                    m2m2UartTransferClass.is_lt_started = false;
                    m2m2UartTransferClass.is_lt_file_found = false;

                    // Logging is stopped inside its own try, so a failure here does not stop the
                    // rest of the teardown.
                    if (m2m2UartTransferClass.is_LogfileOpen)
                    {
                        try
                        {
                            loggingWindow.UnSub_FS();
                            loggingWindow.Stop_Logging();
                        }
                        catch (Exception ex1)
                        {
                            Console.WriteLine("Exception: " + ex1);
                        }
                    }

                    // The file-system subscription is removed whenever at least one subscriber
                    // remains. This check does not depend on the log-file branch above.
                    if (!(m2m2UartTransferClass.fsSubscriberList.Count < 1))
                    {
                        loggingWindow.UnSub_FS();
                    }
                    if (m2m2UartTransferClass.is_Logging_opened)
                    {
                        loggingWindow.UI_UnCheck_FS();
                        loggingWindow.Hide();
                    }
                    // The target is reset before the firmware version fields are zeroed. Version
                    // 0.0.0 then stands for no connected device.
                    m2m2UartTransferClass.ResetTarget();
                    Major = 0;
                    Minor = 0;
                    Patch = 0;
                    m2m2UartTransferClass.collectRawData = false;
                    m2m2UartTransferClass.is_xmlinitialized = false;
                    Cursor.Current = Cursors.WaitCursor;
                    if (DataTrack.is_debug_open)
                    {
                        try
                        {
                            m2m2UartTransferClass.close_consolewindow();
                        }
                        catch (Exception m2Merr)
                        {
                            Console.WriteLine("Exception in Disconnect while closing console window " + m2Merr);
                        }
                    }
                    // DisableViews hides every sensor button and shows the connect panel. The two
                    // lines after it force the Connect label even when DisableViews skipped it
                    // because a reconnect was underway.
                    DisableViews();
                    toolStrip_Connect_Disconnect.Text = "Connect";
                    toolStrip_Connect_Disconnect.Image = global::Wavetool_Software.Properties.Resources.ToolStrip_Connect;
                    m_views.CleanUp();

                    if (m2m2UartTransferClass.is_save_rawdata == true)
                    {
                        // Raw-data logging is stopped while the event-queue thread is still
                        // running. The thread is stopped on the next line.
                        No_ps_stoplogging();
                    }
                    m2m2UartTransferClass.EQ_Thread_stop();
                    m2m2UartTransferClass.is_Logging_opened = false;
                    m2m2UartTransferClass.is_not_responding = false;
                    m2m2UartTransferClass.m_Response = "";
                    m2m2UartTransferClass.cfg_file = "No File Selected";
                    Analog.ASICBridge.UartBridge.Connect.connectedComport = "";
                    lblSensorMsg.Text = "Connect device to get sensors and applications";
                    // The UI is reset to disconnected only if the bridge reports that it
                    // disconnected. If DisconnectBridge returns false, the battery timer keeps
                    // running and debug info is not cleared, but the status still ends as "Turned
                    // OFF".
                    if (m_rc.DisconnectBridge())
                    {
                        timerBatteryMonitor.Stop();
                        // Sets the timer interval to 5 ms, the value used when the timer is
                        // started again.
                        timerBatteryMonitor.Interval = 5;
                        m2m2UartTransferClass.Clear_ResponseQueue();
                        // Fetches the DebugInfo instance on first use, so Clear_Info never runs on
                        // a null reference.
                        if (debugInfo == null)
                        {
                            debugInfo = VSM_Tool.DebugInfo.Instance;
                        }
                        debugInfo.Clear_Info();
                        debugInfo.Enable_CopyUI(false);
                        Watch_name_PM = "";
                        errorProvider_Bat_Full.Clear();
                        errorProvider_Bat_Critical.Clear();
                        errorProvider_Bat_Low.Clear();
                        Connected_String = "Disconnected";
                        toolStripStatusLabel1.Text = Connected_String;
                        m2m2UartTransferClass.cfg_file = "No File Selected";
                    }
                    if (!adxlView.isHighlevelopen)
                    {
                       adxlHighLevel.Hide();
                    }
                    if (m2m2UartTransferClass.is_releaseNote_Opened)
                    {
                        releasenote.Hide();
                    }
                    // The settings, EEPROM and efuse windows are hidden and closed only when their
                    // opened flags say they are open.
                    if (m2m2UartTransferClass.is_Settingswindow_Opened)
                    {
                        settings.Hide();
                        settings.Close();
                    }
                    if (m2m2UartTransferClass.is_EEPROMwindow_Opened)
                    {
                        eepromInfoClass.Hide();
                        eepromInfoClass.Close();
                    }
                    if (m2m2UartTransferClass.is_Efusewindow_opened)
                    {
                        m_efuse.Hide();
                        m_efuse.Close();
                    }
                    // Hides every form owned by this window, whatever its flag says. This catches
                    // windows that the checks above do not cover.
                    foreach (Form ff in this.OwnedForms)
                        ff.Hide();

                    // After turn-off, the firmware update button is shown and enabled again, so a
                    // flash can be started without a connection.
                    toolStrip_FirmwareUpdate.Visible = true;
                    toolStrip_FirmwareUpdate.Enabled = true;
                    m2m2UartTransferClass.playList.Clear();
                    m2m2UartTransferClass.sensorList.Clear();
                    m2m2UartTransferClass.is_not_responding = false;

                    // Resets every driverClass view-open flag, so each sensor view opens as new on
                    // the next connection.
                    driverClass.is_adpdopen = false;
                    driverClass.is_smokeopen = false;
                    driverClass.is_lrpopen = false;
                    driverClass.is_angleopen = false;
                    driverClass.is_adxlopen = false;
                    driverClass.is_ecgopen = false;
                    driverClass.is_ppgopen = false;
                    driverClass.is_edaopen = false;
                    driverClass.is_ppg_ecgopen = false;
                    driverClass.is_ecg_edaopen = false;
                    driverClass.is_gestureopen = false;
                    driverClass.is_bcmopen = false;

                    // Clears the window, logging, device-type and register flags, so the next
                    // EnableOptions starts from a known state.
                    m2m2UartTransferClass.is_bcm_config_opened = false;
                    m2m2UartTransferClass.is_ppg_highlevel_opened = false;
                    m2m2UartTransferClass.is_releaseNote_Opened = false;
                    m2m2UartTransferClass.is_EEPROMwindow_Opened = false;
                    m2m2UartTransferClass.is_Efusewindow_opened = false;
                    m2m2UartTransferClass.is_GetLogOpen = false;
                    m2m2UartTransferClass.is_LogfileOpen = false;
                    m2m2UartTransferClass.is_save_rawdata = false;
                    m2m2UartTransferClass.is_adxl_highlevel_opened = false;
                    m2m2UartTransferClass.firmware_status = false;
                    m2m2UartTransferClass.is_BLE_connected = false;
                    m2m2UartTransferClass.is_ADPD185_device = false;
                    m2m2UartTransferClass.is_ADPD107_device = false;
                    m2m2UartTransferClass.is_ADPD185_device = false;
                    m2m2UartTransferClass.is_sensorboard3 = false;
                    m2m2UartTransferClass.Reg_ADPD = false;
                    m2m2UartTransferClass.Reg_ADXL = false;
                    m2m2UartTransferClass.Reg_ECG = false;
                    m2m2UartTransferClass.Reg_EDA = false;
                    m2m2UartTransferClass.Reg_PPG = false;
                    // Empties both subscriber lists. Without this, the fsSubscriberList check
                    // above could unsubscribe again on a later turn-off.
                    m2m2UartTransferClass.fsSubscriberList.Clear();
                    m2m2UartTransferClass.subscriberList.Clear();

                    driverClass.is_testcommandopen = false;
                    driverClass.is_operationopen = false;
                    // OnUDPOptionsToolStripMenuItemClicked reads this flag, so the options window
                    // will report no board from now on.
                    m2m2UartTransferClass.is_UART_connected = false;
                    m2m2UartTransferClass.registersToSave.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    if (DataTrack.is_debug_open)
                    {
                        try
                        {
                            m2m2UartTransferClass.close_consolewindow();
                        }
                        catch (Exception m2merr)
                        {
                            Console.WriteLine("Exception in Disconnect " + m2merr);
                        }
                    }
                    if (m2m2UartTransferClass.is_releaseNote_Opened)
                    {
                        releasenote.Hide();
                    }


                    toolStripStatusLabel1.Text = "Turned OFF";
                    // The register and field binding lists are cleared before the alive thread is
                    // stopped, which is the last step of the teardown.
                    m_rc.m_regBindingList.Clear();
                    m_rc.m_fieldBindingList.Clear();
                    UARTIsAliveThreadStop();
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ee)
                {
                    // Any exception in the teardown is logged here. Every step after the one that
                    // failed is skipped.
                    LogMsg = "Exception in TurnOFF Watch ToolStrip MenuItem Click";
                    Console.WriteLine(LogMsg + ": {0}", ee.Message);
                    ExceptionPrint.PrintInfo(LogMsg);
                }
            }

        }

        private void OnStartDebugDataToolStripMenuItemClicked()
        {
            try
            {
            }
            catch (Exception ee)
            {
                LogMsg = "Exception in Start DebugData ToolStrip MenuItem Click";
                Console.WriteLine(LogMsg + ": {0}", ee.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Looks up a tooltip in two steps within one category. The control name is first mapped to
        /// a key through CONTROL_NAMEMAP, and that key is then turned into text through
        /// CONTROL_TOOLTIP. The intermediate key and the result are stored in the static fields
        /// ControlMapName and ToolTipName, which every call overwrites.
        /// </summary>
        public static string GetToolTipName(string ControlName, ToolTipHandler.CATEGORY category)
        {
            // ToolTipName is reset before the lookups. Callers treat string.Empty as meaning no
            // tooltip.
            ToolTipName = string.Empty;
            ControlMapName = ToolTipHandler.GetToolTipInfo(ControlName, ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP, category);
            ToolTipName = ToolTipHandler.GetToolTipInfo(ControlMapName, ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP, category);
            return ToolTipName;
        }

        /// <summary>
        /// Walks the whole control tree once for every CATEGORY value. A later category replaces
        /// the text only when its lookup is not empty, so a control that matches several categories
        /// keeps the text from the last matching category.
        /// </summary>
        public void ApplyToolTips()
        {
            foreach (ToolTipHandler.CATEGORY item in Enum.GetValues(typeof(ToolTipHandler.CATEGORY)))
            {
                ApplyTooltips(this, item);
            }
        }

        /// <summary>
        /// Unnamed controls are skipped because both lookups are keyed by name.
        /// </summary>
        private void ApplyTooltips(Control form, ToolTipHandler.CATEGORY category)
        {
            var allControls = GetControls(form);
            foreach (Control getctrl in allControls)
            {
                if(getctrl.Name != string.Empty)
                {
                    // ToolStrip items are not Controls and carry their own ToolTipText, so strips
                    // (including MenuStrip and StatusStrip, which derive from ToolStrip) take a
                    // separate path.
                    if (getctrl is ToolStrip)
                    {
                        SetToolTip_ToolStrip(getctrl, category);
                    }
                    else
                    {
                        SetToolTip_Controls(getctrl, category);
                    }
                }
            }
        }

        private void SetToolTip_ToolStrip(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            // The test compares exact types. A strip of another ToolStrip-derived type, such as a
            // ContextMenuStrip, passes the check above but gets no item tooltips here.
            if ((ctrl.GetType() == typeof(System.Windows.Forms.ToolStrip) || ctrl.GetType() == typeof(System.Windows.Forms.MenuStrip)) || (ctrl.GetType() == typeof(System.Windows.Forms.StatusStrip)))
            {
                // Only the top-level Items are visited. Drop-down items nested under menu entries
                // are not looked up.
                foreach (ToolStripItem tctrl in ((ToolStrip)ctrl).Items)
                {
                    string toolTipInfo = GetToolTipName(tctrl.Name, category);
                    if (toolTipInfo != string.Empty)
                    {
                        tctrl.ToolTipText = toolTipInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Ordinary controls share the form's single ToolTip component. SetToolTip replaces any
        /// text set earlier for the same control.
        /// </summary>
        private void SetToolTip_Controls(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            string toolTipInfo = GetToolTipName(ctrl.Name, category);
            if (toolTipInfo != string.Empty)
            {
                toolTip_MainWindow.SetToolTip(ctrl, toolTipInfo);
            }
        }


        /// <summary>
        /// Lazy depth-first walk in post-order: all descendants of a child are yielded before the
        /// child itself. Example: a panel P that holds a button B yields B, then P.
        /// </summary>
        public static IEnumerable<Control> GetControls(Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                foreach (Control grandChild in GetControls(childControl))
                {
                    yield return grandChild;
                }
                yield return childControl;
            }
        }

        /// <summary>
        /// Gives the same post-order as GetControls, but builds the list eagerly, so the result is
        /// a snapshot taken at call time.
        /// </summary>
        public static List<Control> GetListControls(Control form)
        {
            List<Control> conList = new List<Control>();
            foreach (Control childControl in form.Controls)
            {
                conList.AddRange(GetListControls(childControl));
                conList.Add(childControl);
            }
            return conList;
        }

        /// <summary>
        /// Turns the device's list of views into visible sensor buttons. A button is shown only
        /// when the device reports the item and Viewnamelist also holds the matching view name.
        /// Names are also added to m_udp.Viewslist.
        /// </summary>
        public void Getting_Valid_Views()
        {
            try
            {
                Console.WriteLine("exiting from gettingview......");
                // Hides the connect panel. The firmware update button stays visible but disabled
                // while the device is connected.
                pnlConnectStatus.Visible = false;
                toolStrip_FirmwareUpdate.Visible = true;
                toolStrip_FirmwareUpdate.Enabled = false;
                int McuType = 0;
                viewlist = m2m2UartTransferClass.GetValidViews();
                // The MCU type is queried only when the VSM_TYPE app setting is "OPTICAL". If
                // GetMcuType returns false, McuType stays 0, and the PPG check below treats 0 as
                // not suppressed.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                   McuType = m2m2UartTransferClass.GetMcuType() ? m2m2UartTransferClass.MCU_Type : 0;
                }
                foreach (string item in viewlist)
                {
                    // The VSM type does not change inside the loop, so every item goes through the
                    // same branch.
                    if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.APOLLO3_OPTICAL)
                    {
                        // In the APOLLO3 branch the ADPD button gets the fixed label "ADPD" rather
                        // than ADPDView_Text, and it is not added to m_udp.Viewslist.
                        if (item == "ADPD")
                        {
                            string adpdViewName = "ADPD Device";
                            if (Viewnamelist.Contains(adpdViewName))
                            {
                                btn_ADPD.Text = "ADPD";
                                btn_ADPD.Tag = adpdViewName;
                                btn_ADPD.Enabled = true;
                                btn_ADPD.Visible = true;
                            }
                        }
                        if (item == "ADXL")
                        {
                            if (Viewnamelist.Contains("ADXL Device"))
                            {
                                btn_ADXL.Enabled = true;
                                btn_ADXL.Visible = true;
                                m_udp.Viewslist.Add("ADXL Device");
                            }
                        }
                        if (item == "ECG")
                        {
                            if (Viewnamelist.Contains("ECG App"))
                            {
                                btn_ECG.Enabled = true;
                                btn_ECG.Visible = true;
                                m_udp.Viewslist.Add("ECG App");
                            }
                            // Sensor board 3 also enables the BCM and AD5940 buttons, provided the
                            // matching view names exist. Without it, the BCM button is hidden.
                            if (m2m2UartTransferClass.is_sensorboard3)
                            {
                                if (Viewnamelist.Contains("BCM View"))
                                {
                                    btn_BCM.Enabled = true;
                                    btn_BCM.Visible = true;
                                }

                                if (Viewnamelist.Contains("ECG App"))
                                {
                                    btn_AD5940.Enabled = true;
                                    btn_AD5940.Visible = true;
                                }

                            }
                            else
                            {
                                if (Viewnamelist.Contains("BCM View"))
                                {
                                    btn_BCM.Visible = false;
                                }

                            }
                        }
                        if (item == "PPG")
                        {
                            if (Viewnamelist.Contains("PPG View"))
                            {
                                btn_ppg.Enabled = true;
                                btn_ppg.Visible = true;
                                m_udp.Viewslist.Add("PPG View");
                            }

                            // A "PPG ECG View" entry enables the HR button and adds "ECG App" to
                            // the UDP list.
                            if (Viewnamelist.Contains("PPG ECG View"))
                            {
                                btn_HR.Enabled = true;
                                btn_HR.Visible = true;
                                m_udp.Viewslist.Add("ECG App");
                            }
                        }

                        // AD7689 reuses the AD5940 button under a new label. DisableViews sets the
                        // label back to "AD5940".
                        if (item == "AD7689")
                        {
                            if (Viewnamelist.Contains("ECG App"))
                            {
                                btn_AD5940.Enabled = true;
                                btn_AD5940.Visible = true;
                                btn_AD5940.Text = "AD7689";

                            }
                        }

                    }
                    else
                    {
                        if (item == "ADPD")
                        {
                            string adpdViewName = "ADPD Device";
                            if (Viewnamelist.Contains(adpdViewName))
                            {
                                // ADPD and ADPDCL share one button. If both appear, the later item
                                // in viewlist decides the Tag and current_view; for example,
                                // ["ADPD","ADPDCL"] leaves the Tag as "ADPDCL Device".
                                btn_ADPD.Text = ADPDView_Text;
                                btn_ADPD.Tag = adpdViewName;
                                m_udp.current_view = adpdViewName;
                                btn_ADPD.Enabled = true;
                                btn_ADPD.Visible = true;
                                m_udp.Viewslist.Add(adpdViewName);
                            }
                        }

                        if (item == "ADPDCL")
                        {
                            string adpdviewName = "ADPDCL Device";
                            if (Viewnamelist.Contains(adpdviewName))
                            {
                                btn_ADPD.Text = ADPDView_Text;
                                btn_ADPD.Tag = adpdviewName;
                                m_udp.current_view = adpdviewName;
                                btn_ADPD.Enabled = true;
                                btn_ADPD.Visible = true;
                                m_udp.Viewslist.Add(adpdviewName);
                            }
                        }
                        // SPO2 depends on the ADPDCL view name being known, not on an SPO2 name,
                        // and it is never enabled on AD5940.
                        if (item == "SPO2")
                        {
                            string adpdviewName = "ADPDCL Device";
                            if (Viewnamelist.Contains(adpdviewName))
                            {
                                if (m2m2UartTransferClass.e_vsmtype != VSM_TYPE.AD5940)
                                {
                                    btn_SPO2.Enabled = true;
                                    btn_SPO2.Visible = true;
                                    m_udp.Viewslist.Add("SPO2");
                                }
                            }
                        }

                        if (item == "SMOKE")
                        {
                            if (Viewnamelist.Contains("Smoke Device"))
                            {
                                btn_Smoke.Enabled = true;
                                btn_Smoke.Visible = true;
                                m_udp.Viewslist.Add("Smoke Device");
                            }
                        }

                        if (item == "LRP")
                        {
                            if (Viewnamelist.Contains("Long Range Proximity"))
                            {
                                btn_proximity.Enabled = true;
                                btn_proximity.Visible = true;
                                m_udp.Viewslist.Add("Long Range Proximity");
                            }
                        }

                        if (item == "ANGLE")
                        {
                            if (Viewnamelist.Contains("Angle Device"))
                            {
                                btn_angle.Enabled = true;
                                btn_angle.Visible = true;
                                m_udp.Viewslist.Add("Angle Device");
                            }
                        }

                        if (item == "GESTURE")
                        {
                            if (Viewnamelist.Contains("Gesture Device"))
                            {
                                btn_Gesture.Enabled = true;
                                btn_Gesture.Visible = true;
                                m_udp.Viewslist.Add("Gesture Device");
                            }
                        }

                        if (item == "ADXL")
                        {
                            if (Viewnamelist.Contains("ADXL Device"))
                            {
                                btn_ADXL.Enabled = true;
                                btn_ADXL.Visible = true;
                                m_udp.Viewslist.Add("ADXL Device");
                            }
                        }
                        if (item == "ECG")
                        {
                            if (Viewnamelist.Contains("ECG App"))
                            {
                                btn_ECG.Enabled = true;
                                btn_ECG.Visible = true;
                                // The HR button needs one of the three chip IDs and both ECG and
                                // PPG in viewlist. The same check sits in the PPG branch, so the
                                // order of the two items does not matter.
                                if ((driverClass.chipid == m2m2UartTransferClass.CHIP400x || driverClass.chipid == m2m2UartTransferClass.CHIP410x) || driverClass.chipid == m2m2UartTransferClass.CHIP410x_0xc1)
                                {
                                    if (viewlist.Contains("PPG"))
                                    {
                                        btn_HR.Enabled = true;
                                        btn_HR.Visible = true;
                                    }
                                }
                                m_udp.Viewslist.Add("ECG App");
                            }
                         }
                        if (item == "PPG")
                        {
                            // An MCU type of 1 hides the PPG button entirely, along with the HR
                            // path inside this branch.
                            if (McuType != 1)
                            {
                                if (Viewnamelist.Contains("PPG View"))
                                {
                                    if ((driverClass.chipid == m2m2UartTransferClass.CHIP400x || driverClass.chipid == m2m2UartTransferClass.CHIP410x) ||
                                        driverClass.chipid == m2m2UartTransferClass.CHIP410x_0xc1)
                                    {
                                        if (viewlist.Contains("ECG"))
                                        {
                                            btn_HR.Enabled = true;
                                            btn_HR.Visible = true;
                                        }
                                    }
                                    btn_ppg.Enabled = true;
                                    btn_ppg.Visible = true;
                                    m_udp.Viewslist.Add("PPG View");
                                }
                            }
                        }
                        // This check is not tied to any item name, so it runs on every pass. For
                        // an AD5940 device these buttons appear once viewlist has at least one
                        // item, and never when viewlist is empty.
                        if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.AD5940)
                        {
                            btn_Temp.Enabled = true;
                            btn_Temp.Visible = true;
                            btn_ECG.Enabled = true;
                            btn_ECG.Visible = true;
                            btn_AD5940.Enabled = true;
                            btn_AD5940.Visible = true;
                            m_udp.Viewslist.Add("ECG App");
                            btn_HR.Enabled = true;
                            btn_HR.Visible = true;

                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Buttons enabled before an exception stay enabled. The exception is only logged.
                Console.WriteLine("Inside catch block. Exception: {0}", ee.Message);
                LogMsg = "Exception in Getting Valid Views";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }




        /// <summary>
        /// Resets the sensor area to its disconnected look. It is called before view discovery in
        /// EnableOptions and during turn-off, so Getting_Valid_Views starts from all buttons
        /// hidden.
        /// </summary>
        public void DisableViews()
        {
            btn_ADPD.Visible = false;
            btn_ADXL.Visible = false;
            btn_angle.Visible = false;
            btn_ECG.Visible = false;
            btn_Gesture.Visible = false;
            btn_proximity.Visible = false;
            btn_Smoke.Visible = false;
            btn_ppg.Visible = false;
            btn_HR.Visible = false;
            btn_AD5940.Visible = false;
            // Restores the label that the AD7689 case in Getting_Valid_Views may have changed.
            btn_AD5940.Text = "AD5940";
            btn_Temp.Visible = false;
            btn_BCM.Visible = false;
            btn_SPO2.Visible = false;
            pnlConnectStatus.Visible = true;
            // The Connect label is not reset while an LT file deletion or a reconnect is in
            // progress, so the current button state stays as it is.
            if (!m2m2UartTransferClass.is_LTFileDeleted)
            {
                if (!isReconnectInitiated)
                {
                    toolStrip_Connect_Disconnect.Text = "Connect";
                    toolStrip_Connect_Disconnect.Image = global::Wavetool_Software.Properties.Resources.ToolStrip_Connect;
                }
            }
            toolStrip_FirmwareUpdate.Visible = true;
            toolStrip_FirmwareUpdate.Enabled = true;
            lblPlatform.Text = "";
            toolStrip_Reconnect.Visible = false;
            // Also hides the settings logging controls, clears the force-stop flag, and blanks the
            // battery display to "--".
            settings.set_LoggingControlsVisible(false);
            m2m2UartTransferClass.isForceStopView = false;
            toolStripBattery.Visible = false;
            toolStripBattery.Text = "--";

        }





        /// <summary>
        /// Closes a view by name. A null argument is ignored. A non-string argument fails the cast,
        /// and the exception is logged.
        /// </summary>
        private void CloseViewHandler(object data)
        {
            try
            {
                if (data == null) return;
                string message = (string)data;
                m_views.CloseView(message, false);
            }
            catch (Exception ee)
            {
                LogMsg = "Exception in CloseSelectHandler";
                Console.WriteLine(LogMsg + ": {0}", ee.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }




        /// <summary>
        /// A failed chip ID check returns false. Any exception is logged and the method also
        /// returns false, so callers can tell a completed setup from one that stopped partway.
        /// </summary>
        public bool EnableOptions()
        {
            try
            {
                // Stores the connected port name in portname, then clears the 188 config flags
                // before any device traffic.
                portname = Analog.ASICBridge.UartBridge.Connect.connectedComport;
                m2m2UartTransferClass.Is188ConfigChange = false;
                m2m2UartTransferClass.Is188EnableConfig = false;
                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ANALOG_APP;
                if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.APOLLO3_OPTICAL)
                {
                    // APOLLO3 devices subscribe to battery info before the chip check, so this
                    // subscription stays even when the check fails.
                    m2m2UartTransferClass.Bat_Info_Subscribe();
                }


                // A failed chip check returns before any UDP flag, button or timer is changed.
                bool chipidcheck = CheckChipID();
                if (chipidcheck == false)
                {
                    return false;
                }
                // The UDP side is marked as connected before view discovery, because
                // Getting_Valid_Views fills m_udp.Viewslist.
                m_udp.isconnected = true;
                m_udp.is_TargetConnected = true;
                m_udp.is_connection_completed = true;
                // The steps run in order: hide all buttons, initialize the device, then run view
                // discovery to show only the supported subset.
                DisableViews();
                Device_Intialization();
                //set enc password

                obj = Guid.NewGuid();
                // Each connection gets a new random GUID string as the encryption password.
                m2m2UartTransferClass.Enc_Password = obj.ToString();

                // is_getview_valid is true only while view discovery runs here, and is set back to
                // false once it finishes.
                is_getview_valid = true;
                // The handler is removed before it is added, so repeated calls to EnableOptions
                // leave it attached once. Removing a delegate that is not attached does nothing.
                getview_timer.Tick -= new EventHandler(GettingViews_Thread);
                getview_timer.Tick += new EventHandler(GettingViews_Thread);
                getview_timer.Start();
                toolStripStatusLabel1.Text = "Getting valid views...";
                Getting_Valid_Views();
                // The power boost is set only for the BETABOX device type, after the views are
                // known.
                if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.APOLLO2_OPTICAL_BETABOX_BEETLE)
                {
                    m2m2UartTransferClass.set_powerboost();
                }

                is_getview_valid = false;

                statusStrip1.Refresh();
                lblSensorMsg.Text = "Connect device to get sensors and applications";
                toolStripStatusLabel1.Text = "Connected";
                statusStrip1.Refresh();
                m2m2UartTransferClass.is_no_ps = false;
                // BETABOX and AD5940 devices start with the no-ps flags set, unless the UART form
                // has been closed.
                if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.APOLLO2_OPTICAL_BETABOX_BEETLE || m2m2UartTransferClass.e_vsmtype == VSM_TYPE.AD5940)
                {
                    if (!m2m2UartTransferClass.is_UartFormClosed)
                    {
                        m2m2UartTransferClass.is_no_ps = true;
                        m2m2UartTransferClass.isADXL_no_ps = true;
                    }
                }
                m_connectedBridgeName = bridgeName;
                // The device clock is set and read back only when file streaming has not started.
                if (!m2m2UartTransferClass.is_fs_started)
                {
                    m2m2UartTransferClass.Set_DateTime();
                    m2m2UartTransferClass.Get_DateTime();
                }
                m2m2UartTransferClass.Discard_serialports();
                // The alive thread is started only when no instance exists, so a reconnect does
                // not start a second one.
                if (uartIsAliveThreadInstance == null)
                {
                    UARTIsAliveThreadStart();
                }
                errorProvider_Bat_Full.Clear();
                errorProvider_Bat_Critical.Clear();
                errorProvider_Bat_Low.Clear();
                // Same remove-then-add pattern as above, so the battery timer has exactly one Tick
                // handler.
                timerBatteryMonitor.Tick -= new EventHandler(timer_Tick);
                timerBatteryMonitor.Tick += new EventHandler(timer_Tick);
                timerBatteryMonitor.Start();
                // Marks the connection as established. The turn-off handler clears this again.
                m2m2UartTransferClass.Connection_Established = true;
                // Logging controls and the battery label are shown only for APOLLO3 devices. All
                // other devices have the logging controls hidden.
                if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.APOLLO3_OPTICAL)
                {
                    settings.set_LoggingControlsVisible(true);
                    settings.set_LoggingControlsEnable(true);
                    toolStripBattery.Visible = true;
                    toolStripBattery.Text = "--";
                }
                else
                {
                    settings.set_LoggingControlsVisible(false);
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in Enable Options. Exception: {0}", ee.Message);

                // Null-reference and disposed-object exceptions each get their own log line. Log
                // type "v2" adds a general one.
                if (ee is System.NullReferenceException)
                {
                    LogMsg = "NullReference Exception in Enable Options";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (ee is System.ObjectDisposedException)
                {
                    LogMsg = "ObjectDisposed Exception in Enable Options";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (LoggingFileClass.LogType == "v2")
                {
                    string logmsg = "Exception in Enable Options";
                    ExceptionPrint.PrintInfo(logmsg);
                }
                // The last frame of the exception's trace is the frame in this method, so the
                // logged line is the line in EnableOptions where the failing call was made. The
                // file and line are only filled in when debug symbols are present.
                StackTrace st = new StackTrace(ee, true);
                var frame = st.GetFrames().Last();
                var line = frame.GetFileLineNumber();
                var fileName = frame.GetFileName();
                string exception = "Exception in " + fileName + " and Linenumber: " + line + "\n";
                ExceptionPrint.PrintException(exception, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ee.Message, false);
                // Any exception makes the method return false, the same result as a failed chip
                // check.
                return false;
            }
            return true;
        }
    }
}

/*
 * Handles the main window's menu, toolbar, timer and closing events. It also provides Auto* and
 * Invoke* entry points that let the UDP channel in m_udp connect, disconnect, load .dcfg
 * configurations, open views and change settings. When called off the UI thread, each UDP entry
 * point passes itself through a delegate held by m_udp or m2m2UartTransferClass, and the real work
 * runs on the UI thread. Results come back through shared fields such as IsConfigFileAvailable and
 * IsViewPluginAvailable, not through the delegate's return value. Other handlers run device
 * sequences through m2m2UartTransferClass and driverClass: battery polling, view compatibility
 * checks, the help-document download flow and a power-cycle sensor swap. Most handlers catch
 * exceptions and report them through ExceptionPrint or the console rather than letting them reach
 * the message loop.
 */
using Analog.ASICBridge;
using Analog.AWSCloud;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Nordic.nRF.DFU;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Wavetool_Software.Properties;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm, IDisposable
    {
        #region Delegate function for Log control

        /// <summary>
        /// Delegate target for CSV logging control. A call from a worker thread is sent to the UI
        /// thread by invoking the delegate stored in m2m2UartTransferClass.csv_AdpdclDelValue, and
        /// only the UI-thread branch inspects LogNAND.IsADPD.
        /// </summary>
        private void Csv_Control()
        {
            try
            {
                // Invoke is synchronous, so the calling thread waits until the delegate has run on
                // the UI thread.
                if (InvokeRequired)
                {
                    Invoke(m2m2UartTransferClass.csv_AdpdclDelValue);
                }
                else
                {
                    if (m2m2UartTransferClass.LogNAND.IsADPD)
                    { // ReSharper disable once RedundantJumpStatement
                        return;
                    }
                    else
                    {
                    }
                }
            }
            catch (System.Exception)
            {
                // A failure is reported with a fixed message and the exception details are
                // dropped, so the exception never reaches the calling thread.
                LogMsg = "Exception in CSV Control delegate";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Same marshalling pattern as Csv_Control, but it uses csv_AdpdDelValue and has no
        /// try/catch, so an exception thrown by Invoke reaches the caller.
        /// </summary>
        private void Adpd_Csv_Control()
        {
            if (InvokeRequired)
            {
                Invoke(m2m2UartTransferClass.csv_AdpdDelValue);
            }
            else
            {
                if (m2m2UartTransferClass.LogNAND.IsADPD)
                { // ReSharper disable once RedundantJumpStatement
                    return;
                }
                else
                {
                }
            }
        }
        #endregion

        #region Invoke Commands for UDP

        /// <summary>
        /// UDP request to load a configuration file by name. The value returned is the shared
        /// IsConfigFileAvailable field, not a local result. On a worker thread the bool is
        /// therefore whatever the marshalled delegate left in that field once the synchronous
        /// Invoke returns.
        /// </summary>
        bool AutoLoadConfig(string filename)
        {
            if (InvokeRequired)
            {
                // The file name is wrapped in an object array because Control.Invoke passes
                // delegate arguments as params object[].
                Invoke(m_udp.LoadConfigDelValue, new Object[] { filename });
            }
            else
            {
                // The result is stored in the field so the worker-thread path above can read it
                // after Invoke.
                IsConfigFileAvailable = InvokeLoadConfig(filename);
            }

            return IsConfigFileAvailable;
        }

        /// <summary>
        /// Resolves the file name against the cfg folder under the application base directory and
        /// accepts only the .dcfg extension. It loads the file, applies it to the register
        /// controller m_rc, and records the outcome in IsConfigFileAvailable. Every path, including
        /// the catch, ends by returning that field.
        /// </summary>
        bool InvokeLoadConfig(string filename)
        {
            try
            {
                // Example: filename "demo.dcfg" gives "<BaseDirectory>cfg\demo.dcfg".
                // BaseDirectory normally ends in a separator, so plain concatenation is used.
                String cfgDir = AppContext.BaseDirectory + @"cfg\";
                String file = cfgDir + filename;
                string curFileExtension = Path.GetExtension(file);

                // The comparison is case-insensitive through ToLower, so ".DCFG" is accepted as
                // well. A name with no extension gives an empty extension and falls to the
                // rejection branch.
                if (curFileExtension.ToLower() == ".dcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The structural check runs before LoadDevCfg, so an invalid file is rejected
                    // with a dialog and never reaches ApplyDevCfg.
                    if (!m_cfgsupport.IsValidFile(file))
                    {
                        MetroMessageBox.Show(this, "Invalid Configuration File");
                        IsConfigFileAvailable = false;
                        // The wait cursor is reset before the early return because the reset at
                        // the end of this block would be skipped.
                        Cursor.Current = Cursors.Default;
                        return IsConfigFileAvailable;
                    }

                    // The configuration is pushed to m_rc only after LoadDevCfg reports success. A
                    // load failure is logged through PrintError and leaves the device untouched.
                    if (m_cfgsupport.LoadDevCfg(file))
                    {
                        m_cfgsupport.ApplyDevCfg(m_rc);
                        IsConfigFileAvailable = true;
                    }
                    else
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        IsConfigFileAvailable = false;
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // The rejected extension goes into the message. For example, "demo.lcfg"
                    // produces "Unable to load .lcfg file." followed by the .dcfg hint.
                    LogMsg = "Unable to load " + curFileExtension + " file.\nPlease select .dcfg file";
                    MetroMessageBox.Show(this, LogMsg, "Invalid File");
                    ExceptionPrint.PrintInfo(LogMsg);
                    IsConfigFileAvailable = false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception : " + ex);
                LogMsg = "Exception in UDP load config";
                ExceptionPrint.PrintInfo(LogMsg);
                IsConfigFileAvailable = false;
            }
            return IsConfigFileAvailable;
        }

        /// <summary>
        /// UDP request to open a view by name. It returns the shared IsViewPluginAvailable field,
        /// which the UI-thread branch sets. If an exception is caught, the field keeps its previous
        /// value and that value is returned.
        /// </summary>
        private bool AutoViewSelect(string viewname)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(m_udp.OpenViewDelValue, new Object[] { viewname });
                }
                else
                {
                    // Only names that m_views reports as available are passed to InvokeViewSelect.
                    // Any other name sets the flag to false without trying to open anything.
                    if (m_views.IsViewAvailable(viewname))
                    {
                        IsViewPluginAvailable = InvokeViewSelect(viewname);
                    }
                    else
                    {
                        IsViewPluginAvailable = false;
                    }
                }
            }
            catch (Exception)
            {
                LogMsg = "Exception in UDP Openview delegate";
                ExceptionPrint.PrintInfo(LogMsg);
            }
            return IsViewPluginAvailable;
        }

        /// <summary>
        /// Opens a view for the UDP path and returns true only when m_views.OpenView succeeds. On
        /// success it stores the view name both locally and in m_udp.CurrentViewName, so the UDP
        /// side knows which view is active.
        /// </summary>
        public bool InvokeViewSelect(string viewname)
        {
            bool status = false;

            try
            {
                string selectedView = viewname;
                // A null name is logged with the "Err (3)" format and returns false before
                // OpenView is called.
                if (selectedView == null)
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (3): {0}", selectedView), false);
                    return status;
                }

                // The x position is the main window's left edge plus its width plus 10 pixels. For
                // example, X=100 and Width=800 place the view at x=910, just clear of the right
                // border, at the same y.
                if (m_views.OpenView(selectedView, this, m_rc, CloseViewHandler, (DesktopLocation.X + Width + 10), DesktopLocation.Y)) // Setting the view location to the right of the main window
                {
                    m_currentView = selectedView;
                    m_udp.CurrentViewName = m_currentView;
                    status = true;
                }
                else
                {
                    status = false;
                    System.Console.WriteLine("Unable to open view");
                }
            }
            catch (Exception)
            {
                LogMsg = "Exception in Openig view through UDP";
                ExceptionPrint.PrintInfo(LogMsg);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// UDP disconnect. It clears UDP_Connect before running the normal disconnect handler, then
        /// resets the toolbar button to its Connect state and empties registersToSave.
        /// </summary>
        void AutoDisConnect()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(m_udp.DisConnectDelValue);
                }
                else
                {
                    m2m2UartTransferClass.UDP_Connect = false;
                    OnDisconnectToolStripMenuItemClicked(this);
                    // The text must be exactly "Connect" (case aside) because
                    // toolStrip_Connect_Disconnect_Click chooses between connect and disconnect by
                    // comparing this text.
                    toolStrip_Connect_Disconnect.Text = "Connect";
                    toolStrip_Connect_Disconnect.Image = Resources.ToolStrip_Connect;

                    m2m2UartTransferClass.registersToSave.Clear();

                }
            }
            catch (Exception)
            {
                LogMsg = "Exception UDP Disconnect delegate";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// UDP connect. It sets UDP_Connect before calling the ordinary bridge connect handler with
        /// null sender and arguments, so the connect logic can tell the request came over UDP.
        /// </summary>
        void AutoConnect()
        {
            if (InvokeRequired)
            {
                Invoke(m_udp.ConnectDelValue);
            }
            else
            {
                m2m2UartTransferClass.UDP_Connect = true;
                BridgeConnectHandler(null, null);
            }
        }

        /// <summary>
        /// UDP settings change. It stores the M2M2 packets flag in settings and then runs
        /// ConfigureSettings so the new value takes effect.
        /// </summary>
        void AutoViewSettings(bool m2m2PacketsEnable)
        {
            if (InvokeRequired)
            {
                Invoke(m_udp.m2m2PacketsDelValue, new Object[] { m2m2PacketsEnable });
            }
            else
            {
                settings.Set_M2M2PacketsEnable(m2m2PacketsEnable);
                ConfigureSettings();
            }
        }

        /// <summary>
        /// UDP toggle for register operations. It forwards the state to settings on the UI thread,
        /// using the same marshalling pattern as the other UDP entry points.
        /// </summary>
        void Enable_Reg_Operations(bool state)
        {
            if (InvokeRequired)
            {
                Invoke(m_udp.RegoperationsDelValue, new object[] { state });
            }
            else
            {
                settings.Update_RegisterOperations_State(state);
            }
        }
        #endregion

        /// <summary>
        /// Fills Viewnamelist from every name in m_views.ViewModeNames by passing each name to the
        /// per-name overload, which applies the exclusion rules. A null name list is logged and
        /// nothing is added.
        /// </summary>
        private void AddToViewsList()
        {
            try
            {
                if (m_views.ViewModeNames == null)
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "m_views.ViewModeNames == null", false);
                }
                else
                {
                    foreach (string view in m_views.ViewModeNames)
                    {
                        AddToViewsList(view);
                    }
                }
                using (new ToolStripMenuItem())
                {
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", e.Message);
                LogMsg = "Exception in Adding Views List";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Adds one view name to Viewnamelist if m_views reports it as available and the name
        /// passes the exclusion rules below. Any exception is caught and logged, so one bad name
        /// does not stop the loop in the caller.
        /// </summary>
        private void AddToViewsList(string viewname)
        {
            try
            {
                if (m_views.IsViewAvailable(viewname))
                {
                    #region ViewExclusion
                    // "Keyfob View" is excluded whatever the VSM_TYPE setting.
                    if (viewname == "Keyfob View")
                    {
                        return;
                    }
                    // The filter depends on the VSM_TYPE app setting. "OPTICAL" keeps only the
                    // whitelisted names listed below. Any other value, including a missing key
                    // (null falls to default in a string switch), keeps everything except the four
                    // names listed under default.
                    switch (ConfigurationManager.AppSettings["VSM_TYPE"])
                    {
                        case "OPTICAL":
                            switch (viewname)
                            {
                                case "ADPD Device":
                                case "ADPDCL Device":
                                case "Angle Device":
                                case "Long Range Proximity":
                                case "Gesture Device":
                                case "Smoke Device":
                                case "ADXL Device":
                                case "PPG View":
                                case "ECG App":
                                case "BCM View":
                                case "PPG ECG View":
                                    {
                                        // In the OPTICAL build an available view that is not in
                                        // this case list, such as any other name, is silently left
                                        // out of Viewnamelist.
                                        Viewnamelist.Add(viewname); //Add View names to the list only if the viewname is Available
                                        ToolStripMenuItem item = new ToolStripMenuItem
                                        {
                                            Enabled = false,
                                            Name = viewname,
                                            Text = viewname
                                        };
                                        break;
                                    }
                            }
                            break;
                        default:
                            switch (viewname)
                            {
                                case "Angle Device":
                                case "Long Range Proximity":
                                case "Gesture Device":
                                case "Smoke Device":
                                    // These four views are hidden in every non-OPTICAL
                                    // configuration.
                                    break;
                                default:
                                    Viewnamelist.Add(viewname); //Add View names to the list only if the viewname is Available
                                    ToolStripMenuItem item = new ToolStripMenuItem
                                    {
                                        Enabled = false,
                                        Name = viewname,
                                        Text = viewname
                                    };
                                    break;
                            }
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", e.Message);
                LogMsg = "Exception in Adding Views List";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Decides whether the window may close. The checks run in order: a pending document
        /// download asks for confirmation, active logging or raw-data saving blocks the close, and
        /// a running log-file transfer asks for confirmation and then ends the process. Only when
        /// all checks pass does ExitApplication run.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Choosing OK marks the download as finished so the later checks and the help flow
                // stop treating it as in progress. Cancel keeps the form open.
                if (UserManualUpdateClass.is_DocDownloaded == false)
                {
                    DialogResult dr = MetroMessageBox.Show(this, "Do you want to close the Application", "Document Download in Progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.OK)
                    {
                        UserManualUpdateClass.is_DocDownloaded = true;
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Logging to file and raw-data saving both block closing outright. The user must
                // stop them first because e.Cancel is set and no confirmation is offered.
                if (m2m2UartTransferClass.is_LogfileOpen)
                {
                    MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    return;
                }
                else if (m2m2UartTransferClass.is_save_rawdata)
                {
                    MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    return;
                }
                else if (m2m2UartTransferClass.is_GetLogOpen)
                {
                    // A Get Log File transfer can be abandoned. After confirmation the user is
                    // told to reset the target, because the transfer is cut off mid-stream.
                    DialogResult result = MetroMessageBox.Show(this, "Are you sure, Do you want to close the VSM WaveTool", "Get log file is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    MetroMessageBox.Show(this, "Please reset the target after closing the application", "Quit VSM WaveTool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Environment.Exit ends the process immediately, so ExitApplication below is
                    // not reached on this path.
                    Environment.Exit(0);
                }
                e.Cancel = false;
                // ExitApplication has its own try/catch so a failure during shutdown is only
                // written to the console and does not cancel the close.
                try
                {
                    ExitApplication();
                }
                catch (Exception exc) { System.Console.WriteLine(exc.Message); }
            }
            catch (Exception f)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", f.Message);
                LogMsg = "Exception in Mainwindow Form Closing";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region ToolStrip Handlers

        /// <summary>
        /// Each menu Click handler in this region forwards to a matching On...Clicked method and
        /// ignores the event arguments. The disconnect handler is the only one that passes its
        /// sender along.
        /// </summary>
        void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnFirmwareUpdateToolStripMenuItemClicked();
        }

        void consoleViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnConsoleViewToolStripMenuItemClicked();
        }

        void turnOFFWatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        void debugInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnDebugInfoToolStripMenuItemClicked();
        }

        void releaseNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnReleaseNoteToolStripMenuItemClicked();
        }

        void startDebugDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnStartDebugDataToolStripMenuItemClicked();
        }

        void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OnOptionsToolStripMenuItemClicked();
        }

        void UDPOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnUDPOptionsToolStripMenuItemClicked();
        }

        void EEPROMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnEEPROMToolStripMenuItemClicked();
        }

        void load_107_dcfg_Click(object sender, EventArgs e)
        {
            OnLoad107DcfgClicked();
        }

        void load_185_dcfg_Click(object sender, EventArgs e)
        {
            OnLoad185DcfgClicked();
        }

        void load_1851_dcfg_Click(object sender, EventArgs e)
        {
            OnLoad1851DcfgClicked();
        }
        void load_1852_dcfg_Click(object sender, EventArgs e)
        {
            OnLoad1852DcfgClicked();
        }

        void load_107_lcfg_Click(object sender, EventArgs e)
        {
            OnLoad107LcfgClicked();
        }

        void load_185_lcfg_Click(object sender, EventArgs e)
        {
            OnLoad185LcfgClicked();
        }

        void load_108_dcfg_Click(object sender, EventArgs e)
        {
            OnLoad108DcfgClicked();
        }

        void load_188_dcfg_Click(object sender, EventArgs e)
        {
            OnLoad188DcfgClicked();
        }

        void load_108_lcfg_Click(object sender, EventArgs e)
        {
            OnLoad108LcfgClicked();
        }

        void load_188_lcfg_Click(object sender, EventArgs e)
        {
            OnLoad188LcfgClicked();
        }

        void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnDisconnectToolStripMenuItemClicked(sender);
        }

        void removeCableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnRemoveCableToolStripMenuItemClicked();
        }

        void reconnectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnReconnectDeviceToolStripMenuItemClicked();
        }

        void startLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnStartLoggingToolStripMenuItemClicked();
        }

        void stopLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnStopLoggingToolStripMenuItemClicked();
        }


        void getLogFileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OnGetLogFileToolStripMenuItemClicked();

        }

        void logConverterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnLogConverterToolStripMenuItemClicked();
        }

        void fSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnFSToolStripMenuItemClicked();
        }

        void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnOpenToolStripMenuItemClicked();
        }
        #endregion

        #region Timer
        /// <summary>
        /// Battery poll for the wrist device; it does nothing for any other e_vsmtype. It reads the
        /// level and shows the matching icon and text. While a Get Log File transfer is running it
        /// skips the read, so battery traffic does not interleave with the log transfer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            switch (m2m2UartTransferClass.e_vsmtype)
            {
                case M2M2UARTTransferClass.VSM_TYPE.WRIST_VSM:
                    try
                    {
                        if (!m2m2UartTransferClass.is_GetLogOpen) //Executed only if "Get Log File" is not running - logfile 4KB data transfer
                        {
                            // A negative value from getBattery is treated as no reading. The
                            // method returns and the icon and text keep their last values.
                            Bat_level = m2m2UartTransferClass.getBattery();
                            if (Bat_level < 0)
                            {
                                return;
                            }
                            if (m2m2UartTransferClass.is_BLE_connected)
                            {
                                // With BLE connected, a level of 0 shows the low-battery dialog
                                // once, guarded by is_bat_alert. The return keeps the flag set, so
                                // the dialog does not repeat on every tick until a later nonzero
                                // reading reaches the reset at the end.
                                if (Bat_level == 0)
                                {
                                    if (!is_bat_alert)
                                    {
                                        is_bat_alert = true;
                                        MetroMessageBox.Show(this, "Battery is too low.\nPlease charge the watch",
                                           "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                    return;
                                }
                            }
                            String B_level = Bat_level.ToString();
                            const string percentage = "%";
                            const string batteryMsg = "Battery: ";
                            // Icon choice: 100 shows full, 0 to 10 shows critical, and everything
                            // else (11 to 99) shows low. Example: 57 gives the low icon and the
                            // text "Battery: 57%".
                            if (Bat_level == 100)
                            {
                                toolStripBattery.Image = Resources.battery_full;
                            }
                            else if (Bat_level <= 10)
                            {
                                toolStripBattery.Image = Resources.battery_critical;
                            }
                            // ReSharper disable once RedundantIfElseBlock
                            else
                            {
                                toolStripBattery.Image = Resources.battery_low;
                            }
                            // The full and critical error providers are cleared only for 10 to 99.
                            // Example: a reading of 8 leaves them as they were, while 12 clears
                            // both.
                            if (Bat_level >= 10 && Bat_level <= 99)
                            {
                                errorProvider_Bat_Full.Clear();
                                errorProvider_Bat_Critical.Clear();
                            }

                            // The low error provider is cleared for 1 to 9 and for 16 to 98.
                            // Example: 8 clears it, but 12 and 99 do not.
                            if (((Bat_level > 0) && (Bat_level < 10)) || ((Bat_level > 15) && (Bat_level < 99)))
                            {
                                errorProvider_Bat_Low.Clear();
                            }

                            toolStripBattery.Text = batteryMsg + B_level + percentage;
                            // After a reading has been shown, polling continues every 7000 ms.
                            if (B_level != "-1") timerBatteryMonitor.Interval = 7000;
                            else toolStripBattery.Text = "..";
                            // Clearing the flag here re-arms the zero-battery dialog for the next
                            // time the level drops to 0.
                            is_bat_alert = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("Exception in GetBatteryInfo = " + ex);
                        LogMsg = "Exception in Timer_Tick";
                        ExceptionPrint.PrintInfo(LogMsg);
                    }
                    break;
            }
        }
        #endregion

        #region Animate
        /// <summary>
        /// Fade-in step. Each tick raises the form opacity by 0.3, so from 0 it takes four ticks
        /// (0.3, 0.6, 0.9, then clamped to 1.0) to become fully opaque.
        /// </summary>
        private void animate_timer_Tick(object sender, EventArgs e)
        {
            Opacity += 0.3;
        }

        private void MainWindow_Resize(object sender, EventArgs e)
        {
            // Only a change back to the Normal state restarts the fade. Minimizing or maximizing
            // leaves the opacity alone.
            if (WindowState == FormWindowState.Normal)
            {
                Console.WriteLine("Normal");
                Opacity = 0;
                animate_timer.Enabled = true;
            }
        }
        #endregion

        private void ts_copy_Click(object sender, EventArgs e)
        {
            using (new ToolTip())
            {
            }
        }

        /// <summary>
        /// Restart from the menu runs Disconnect. Exceptions are caught and logged.
        /// </summary>
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                bool status = Disconnect();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in restartToolStrip MenuItem Click";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region Disposable functions
        /// <summary>
        /// Disposes the converter, the three timers and the release-note object, then suppresses
        /// finalization. The calls run in order, so an exception in one skips the disposals after
        /// it and is only logged.
        /// </summary>
        public void Dispose()
        {
            try
            {
                converter.Dispose();
                timerBatteryMonitor.Dispose();
                getview_timer.Dispose();
                releasenote.Dispose();
                timerFSVolumeMonitor.Dispose();
                GC.SuppressFinalize(this);
            }
            catch (Exception)
            {
                LogMsg = "Exception in Dispose";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        #endregion

        #region Native ToolStrip Handler Functions

        //Connect or Disconnect Sensor on ToolStrip
        private void toolStrip_Connect_Disconnect_Click(object sender, EventArgs e)
        {
            // The button text records the connection state. "Connect" in any case starts the
            // bridge connection, and any other text disconnects.
            if (toolStrip_Connect_Disconnect.Text.ToUpper() == "Connect".ToUpper())
            {
                BridgeConnectHandler(sender, e);
            }
            else
            {
                OnDisconnectToolStripMenuItemClicked(sender);
            }
        }

        //Navigate to Firmware page to update the versins of firmware and dcb
        private void toolStrip_FirmwareUpdate_Click(object sender, EventArgs e)
        {
            OnFirmwareUpdateToolStripMenuItemClicked();
        }

        //Navigate to Settings page
        private void toolStrip_Settings_Click(object sender, EventArgs e)
        {
            // The Settings button opens the same dialog that the UDP settings path applies.
            ConfigureSettings();
        }

        //Navigate to About page
        private void toolStrip_About_Click(object sender, EventArgs e)
        {
            OnDebugInfoToolStripMenuItemClicked();
        }

        /// <summary>
        /// Press and release on a view button both go to ChangeControlLocation, with the event type
        /// telling it which half of the click occurred.
        /// </summary>
        private void btn_ViewItem_MouseDown(object sender, MouseEventArgs e)
        {
            ChangeControlLocation(sender, EVENT_TYPE.MOUSE_DOWN);
        }

        private void btn_ViewItem_MouseUp(object sender, MouseEventArgs e)
        {
            ChangeControlLocation(sender, EVENT_TYPE.MOUSE_UP);
        }

        //Select View
        private void ViewSelectHandler(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;
                // The sender is assumed to be a Button. The view name comes from its Tag, so a
                // button with no Tag throws here, and the catch below logs the exception and opens
                // no view.
                var viewButton = (Button)sender;
                string selectedView = viewButton.Tag.ToString();

                #region Set incompatible code here
                // PPG, ECG and PPG+ECG views exclude one another. The heart-rate mode in e_HRview
                // is set from the button text before the check, so it changes even when the open
                // is refused because an incompatible view is already open.
                if (viewButton.Text == "PPG")
                {
                    m2m2UartTransferClass.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.PPG;
                    if (driverClass.is_ecgopen || driverClass.is_ppg_ecgopen)
                    {
                        string openedView = null;
                        // GetOpenedView supplies the name of the conflicting view for the message
                        // telling the user what to close.
                        openedView = driverClass.GetOpenedView();
                        MetroMessageBox.Show(this, openedView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                if (viewButton.Text == "ECG")
                {
                    m2m2UartTransferClass.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.ECG;
                    if (driverClass.is_ppgopen || driverClass.is_ppg_ecgopen)
                    {
                        string openedView = null;
                        openedView = driverClass.GetOpenedView();
                        MetroMessageBox.Show(this, openedView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                if (viewButton.Text == "PPG+ECG")
                {
                    m2m2UartTransferClass.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.PPG_ECG;
                    if (driverClass.is_ppgopen || driverClass.is_ecgopen)
                    {
                        string openedView = null;
                        openedView = driverClass.GetOpenedView();
                        MetroMessageBox.Show(this, openedView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                #endregion

                if (selectedView == null)
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (3): {0}", selectedView), false);
                    return;
                }
                // Views opened from these buttons are placed at the main window's own location,
                // unlike the UDP path, which offsets them to the right. On success the name is
                // also stored in m_udp.CurrentViewName.
                if (m_views.OpenView(selectedView, this, m_rc, CloseViewHandler, DesktopLocation.X, DesktopLocation.Y))
                {
                    m_currentView = selectedView;
                    m_udp.CurrentViewName = m_currentView;
                }
            }
            catch (Exception ex)
            {
                LogMsg = "Exception in ViewSelectHandler";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }


        /// <summary>
        /// Help handling
        /// Aim: Check the help document availability and act according to the document status
        /// </summary>
        private async void toolStrip_Help_Click(object sender, EventArgs e)
        {
            try
            {
                //Disable ToolStrip buttons to avoid all accidental changes during Document updation
                MainToolStrip.Enabled = false;

                // When an updated document is known and no download is running, the toolbar is
                // re-enabled before the download prompt is awaited.
                if (isUpdatedDocumentAvailable && UserManualUpdateClass.is_DocDownloaded)
                {
                    MainToolStrip.Enabled = true;
                    await DownloadAWtDocument();
                }
                else 
                {
                    //Check if the document(AWt Document) is available in local hard drive
                    bool isDocumentAvailable = UserManualUpdateClass.isDocDirExist();

                    // While a download is still running, the user gets a wait message (shown with
                    // a 3000 argument) instead of a second download.
                    if(!(UserManualUpdateClass.is_DocDownloaded))
                    {
                        driverClass.calibrationStatus("Document download is in progress. \nPlease wait for few minutes", "Please Wait...", 3000);
                        MainToolStrip.Enabled = true;
                    }
                    //If available then Open in the default pdf Reader
                    else if (isDocumentAvailable)
                    {
                        LaunchDocumentInBrowser();
                        MainToolStrip.Enabled = true ;
                    }
                    //Else Check if any new document is availale in AWS, update the document
                    else
                    {
                        // The status bar shows the update check while the check is awaited and
                        // then goes back to Connected_String. A download is offered only if
                        // GetDocumentStatus reports one.
                        toolStripStatusLabel1.Text = "Checking for document update...";
                        var DocStatusTask = UserManualUpdateClass.GetDocumentStatus();
                        bool isDocDownloadable = await DocStatusTask;
                        toolStripStatusLabel1.Text = Connected_String;
                        MainToolStrip.Enabled = true;
                        if (isDocDownloadable)
                        {
                            await DownloadAWtDocument();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("EXception in toolStrip_Help_Click Event = " + ex);
            }
            // Focus goes back to the toolbar on every path, including after an exception.
            MainToolStrip.Select();
        }

        /// <summary>
        /// Asks the user to confirm, then awaits the download. It returns true only when the
        /// download succeeded and the document was opened. Declining or failing returns false.
        /// </summary>
        private async Task<bool> DownloadAWtDocument()
        {
            bool status = false;
            try
            {
                DialogResult dr = MetroMessageBox.Show(this, "Do you want to download the user guide document", "AWT Document Download", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    var docDownloadTask = UserManualUpdateClass.Download_AWT_Documents();
                    bool docDownloadTask_status = await docDownloadTask;
                    if (docDownloadTask_status)
                    {
                        Console.WriteLine("Document Downloaded");
                        // Clearing this flag sends the next Help click to the locally stored
                        // document instead of offering the download again.
                        isUpdatedDocumentAvailable = false;
                        MetroMessageBox.Show(this, "Document download completed.", "Document Downloaded", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LaunchDocumentInBrowser();
                        status = true;
                    }
                    else
                    {
                        Console.WriteLine("Document Download cancelled");
                        // A failed download is marked as finished so closing the window and the
                        // Help button stop treating it as still in progress.
                        UserManualUpdateClass.is_DocDownloaded = true;
                        MetroMessageBox.Show(this, "Unable to download the user guide document. Please check your network connection", "Document Download Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch(Exception ex)
            {
                System.Console.WriteLine("Exception in DownloadAWtDocument APi in Mainwindow class = " + ex);
            }
            return status;
        }
        /// <summary>
        /// Opens the stored document through UserManualUpdateClass. A false result or an exception
        /// is only written to the console.
        /// </summary>
        private void LaunchDocumentInBrowser()
        {
            try
            {
                bool isDocumentOpened = UserManualUpdateClass.LaunchDocumentInBrowser();
                if (!isDocumentOpened)
                {
                    Console.WriteLine("Unable to open the document");
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in LaunchDocumentInBrowser = " + e);
            }
        }

        /// <summary>
        /// Starts the file at gettingStartedGuidePath with Process.Start. It returns true only if
        /// the file exists and starting it does not throw.
        /// </summary>
        private bool OpenGettingStartedGuide()
        {
            try
            {
                if (File.Exists(gettingStartedGuidePath))
                {
                    Process.Start(gettingStartedGuidePath);
                    return true;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in OpenGettingStartedGuide API = " + e);
            }
            return false;
        }

        //Swap sensor even when connected
        private void toolStrip_SwapSensor_Click(object sender, EventArgs e)
        {
            // Sensor swap sequence: save the current controls and configuration, power the sensor
            // off, wait for the user, power it on and reset the system. The tool then either
            // reconfigures in place or, if a different device answers, disconnects and reconnects
            // on the same COM port. The get/set control flags are cleared again at the end.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                const int setDevicePower = 1, clearDevicePower = 0;
                m2m2UartTransferClass.viewplayList.Clear();
                // isGetControl is set before Retrieve_Controls so the control values are read from
                // the device, not written to it.
                m2m2UartTransferClass.isGetControl = true;
                m2m2UartTransferClass.isSetControl = false;
                Retrieve_Controls();
                // Chip IDs 400x, 410x and 410x (0xc1) run as the ADPD application. Every other
                // chip is driven in standalone mode.
                if ((driverClass.chipid == m2m2UartTransferClass.CHIP400x) ||
                    (driverClass.chipid == m2m2UartTransferClass.CHIP410x) ||
                    (driverClass.chipid == m2m2UartTransferClass.CHIP410x_0xc1))
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPDAPP;
                }
                else
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.STANDALONE;
                }
                SaveConfiguration();
                // DUT_PowerControl takes 0 to power the sensor off and 1 to power it on, named by
                // the two constants above.
                m2m2UartTransferClass.DUT_PowerControl(clearDevicePower);
                DialogResult dr = MetroMessageBox.Show(this, "Please make sure the sensor has been swapped, before clicking 'OK'", "Sensor swap instruction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    m2m2UartTransferClass.DUT_PowerControl(setDevicePower);
                    m2m2UartTransferClass.SystemReset();
                    // The UI thread blocks for 5000 ms after the reset so the device can restart
                    // before IsSameDevice queries it.
                    Thread.Sleep(5000);

                    bool sameDevice = IsSameDevice();
                    if (sameDevice)
                    {
                        toolStripStatusLabel1.Text = "Sensor swapping...";
                        Reconfiguration();
                    }
                    else
                    {
                        isReconnectInitiated = true;
                        // The COM port is saved before Disconnect and written back before
                        // BridgeConnectHandler, so the reconnect uses the port the device was on.
                        string savedComport = Analog.ASICBridge.UartBridge.Connect.connectedComport;
                        Disconnect();
                        // SendKeys sends an Escape keystroke to the active window before the
                        // reconnect starts.
                        SendKeys.Send("{ESC}");
                        toolStripStatusLabel1.Text = "Reconnecting...";
                        lblSensorMsg.Text = "      Reconnecting device to get the sensor";
                        Analog.ASICBridge.UartBridge.Connect.connectedComport = savedComport;
                        Cursor.Current = Cursors.WaitCursor;
                        BridgeConnectHandler(null, null);
                    }
                    // Success is judged from the status text. If the label still shows
                    // Disconnecting or Disconnected, the swap is reported as failed.
                    if ((toolStripStatusLabel1.Text == "Disconnecting...") || (toolStripStatusLabel1.Text == "Disconnected"))
                    {
                        driverClass.calibrationStatus("Sensor swap failed", "", driverClass.MESSAGE_PAUSE);
                    }
                    else
                    {
                        driverClass.calibrationStatus("Sensor swap completed", "", driverClass.MESSAGE_PAUSE);
                    }
                }
                else
                {
                    // If the prompt does not return OK, the sensor is still powered back on, reset
                    // and reconfigured, so the device is not left unpowered.
                    Cursor.Current = Cursors.WaitCursor;
                    m2m2UartTransferClass.DUT_PowerControl(setDevicePower);
                    m2m2UartTransferClass.SystemReset();
                    Thread.Sleep(5000);

                    Reconfiguration();
                    driverClass.calibrationStatus("Sensor swap cancelled", "", driverClass.MESSAGE_PAUSE);
                }

                // Both control flags are cleared and btn_HR is hidden whichever branch ran, but
                // not if an exception is caught, since the catch only prints the message.
                m2m2UartTransferClass.isGetControl = false;
                m2m2UartTransferClass.isSetControl = false;
                btn_HR.Visible = false;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }
        #endregion

    }

}

/*
 * Watches the UART link to the connected watch from a background thread and tears down the
 * connection state when the link is closed. UARTIsAliveThreadStart launches UARTIsAliveMainThread,
 * which pings the link once a second, publishes the result and reacts to status flags on
 * m2m2UartTransferClass that other code sets. Depending on those flags it enables or disables
 * controls, refreshes the logging window, shows message boxes or calls Disconnect. Most of those
 * flags are cleared here once handled. UARTIsAliveThreadStop ends the loop by clearing
 * uartIsAliveThreadActive and joining the thread. disconnect() closes windows and subscriptions,
 * stops the polling thread, releases the bridge and returns every flag and toolbar button to the
 * not-connected state.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using MetroFramework;
using MetroFramework.Forms;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.IO;
using Analog;
using Analog.AWSCloud;
using Analog.NetworkTransferClass;
using Analog.Views;
using Analog.Generic;
using Analog.ASICBridge.UartBridge;
using Analog.Register;
using Analog.NetworkDataTransfer;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm, IDisposable
    {
        /// <summary>
        /// Polling thread running UARTIsAliveMainThread. It is created by UARTIsAliveThreadStart
        /// and set back to null by UARTIsAliveThreadStop after it has been joined or aborted, so
        /// each start builds a fresh thread.
        /// </summary>
        private Thread uartIsAliveThreadInstance;
        /// <summary>
        /// Loop condition of the polling thread, checked once per pass. Clearing it lets the loop
        /// finish its current pass and its one-second sleep before it exits.
        /// </summary>
        private bool uartIsAliveThreadActive;

        public string m_connectedBridgeName;
        private OptionsWindowClass m_udpoptions;
        private FlashProgrammer mFlashProgrammerInst;
        FlashPlatformSelection mFlashPlatformSelectionInst;

        public const ToolTipHandler.JSON_TYPE controlNameMap = ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP;
        public const ToolTipHandler.JSON_TYPE controlToolTip = ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP;

        public const ToolTipHandler.CATEGORY GENERIC = ToolTipHandler.CATEGORY.GenericControl;//0
        public const ToolTipHandler.CATEGORY CONFIG = ToolTipHandler.CATEGORY.ConfigurationControl;//1
        Guid obj;
        private string m_currentView = "";
        string LogMsg;

        private VSM_Tool.DebugInfo debugInfo;
        private VSM_Tool.LoggingWindow loggingWindow;
        /// <summary>
        /// Version parts start at zero until they are assigned.
        /// </summary>
        long Major = 0, Minor = 0, Patch = 0;
        int CHIP_ID, HW_ID, BOM_ID, BATCH, ResetTime;

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnection;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusPort;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusSensor;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ErrorProvider errorProvider_Bat_Low;
        private System.Windows.Forms.ErrorProvider errorProvider_Bat_Critical;
        private System.Windows.Forms.ErrorProvider errorProvider_Bat_Full;
        private System.Windows.Forms.Timer animate_timer;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton toolStrip_Connect_Disconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStrip_FirmwareUpdate;
        private System.Windows.Forms.ToolStripButton toolStrip_Settings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStrip_About;
        private MetroFramework.Controls.MetroPanel TopPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayout_outer;
        private System.Windows.Forms.TableLayoutPanel tableLayout_sensors;
        private System.Windows.Forms.Panel panel2;
        private MetroFramework.Controls.MetroLabel lbl_Sensors;
        private System.Windows.Forms.FlowLayoutPanel FlowPanel_Sensors;
        private System.Windows.Forms.Panel panel_SensorApplicationSeparator;
        private System.Windows.Forms.TableLayoutPanel tableLayout_Application;
        private System.Windows.Forms.Panel panel_Application;
        private MetroFramework.Controls.MetroLabel lbl_Applications;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btn_ADXL;
        private System.Windows.Forms.Button btn_ECG;
        private System.Windows.Forms.Button btn_ppg;
        private System.Windows.Forms.Button btn_proximity;
        private System.Windows.Forms.Button btn_angle;
        private System.Windows.Forms.Button btn_Gesture;
        private System.Windows.Forms.Button btn_Smoke;
        private System.Windows.Forms.Button btn_ADPD;
        private System.Windows.Forms.ToolStripButton toolStrip_Help;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private System.Windows.Forms.ToolTip toolTip_MainWindow;
        private System.Windows.Forms.Label lblSensorMsg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutHeader;
        private System.Windows.Forms.Panel pnlConnectStatus;
        private System.Windows.Forms.PictureBox pbConnect;
        private System.Windows.Forms.Panel panel3;
        private MetroFramework.Controls.MetroLabel lblPlatform;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.ToolStripButton toolStrip_Reconnect;
        private System.Windows.Forms.Button btn_HR;
        private System.Windows.Forms.Button btn_AD5940;
        private System.Windows.Forms.Button btn_BCM;
        private System.Windows.Forms.Button btn_Temp;
        private System.Windows.Forms.Button btn_SPO2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSpring;
        private System.Windows.Forms.ToolStripStatusLabel toolStripBattery;

        /// <summary>
        /// Starts the link monitor. The thread is a background thread, so it does not keep the
        /// process alive when the window closes.
        /// </summary>
        public void UARTIsAliveThreadStart()
        {
            try
            {
                uartIsAliveThreadInstance = new Thread(() => UARTIsAliveMainThread());
                uartIsAliveThreadInstance.Name = "uartIsAliveThreadInstance";
                uartIsAliveThreadInstance.IsBackground = true;
                // The flag must be true before Start. The new thread tests it at once, and the
                // field's default false would end the loop before its first pass.
                uartIsAliveThreadActive = true;
                uartIsAliveThreadInstance.Start();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                // A null reference gets its own info line. Every other exception type only reaches
                // the generic line when LogType is "v2".
                if (exc is NullReferenceException)
                {
                    LogMsg = "NullReference Exception in Starting UART Alive Thread";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (LoggingFileClass.LogType == "v2")
                {
                    LogMsg = "Exception in Starting UART Alive Thread ";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                // The last frame of the exception's trace is the outermost recorded frame, which
                // here is this method. Without debug symbols the file name is null and the line
                // number is 0.
                StackTrace trace = new StackTrace(exc, true);
                StackFrame lastFrame = trace.GetFrames().Last();
                int lineNumber = lastFrame.GetFileLineNumber();
                string sourceFileName = lastFrame.GetFileName();
                string message = "Exception in " + sourceFileName + " and Linenumber: " + lineNumber + "\n";
                ExceptionPrint.PrintException(message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
            }
        }

        /// <summary>
        /// Stops the link monitor. It only acts while the active flag is set, so a second call does
        /// nothing. The flag is not cleared when the loop ends by itself through break, so a later
        /// call still joins the finished thread and releases it.
        /// </summary>
        private void UARTIsAliveThreadStop()
        {
            try
            {
                // The wait can be shorter than the loop's own one-second sleep. In that case Join
                // times out and the thread is aborted instead of ending by itself.
                int timeToWait = 1000;
                if (uartIsAliveThreadActive)
                {

                    uartIsAliveThreadActive = false;
                    try
                    {
                        // Join returns false if the thread has not finished within the timeout,
                        // and only then is Abort called.
                        if (!uartIsAliveThreadInstance.Join(timeToWait))
                        {
                            uartIsAliveThreadInstance.Abort();
                        }

                        uartIsAliveThreadInstance = null;
                    }
                    catch (Exception exc)
                    {
                        if (exc is NullReferenceException)
                        {
                            LogMsg = "NullReference Exception in Stopping UART Alive Thread";
                            ExceptionPrint.PrintInfo(LogMsg);
                        }
                        if (exc is ObjectDisposedException)
                        {
                            LogMsg = "ObjectDisposed Exception in Stopping UART Alive Thread";
                            ExceptionPrint.PrintInfo(LogMsg);
                        }
                        if (LoggingFileClass.LogType == "v2")
                        {
                            LogMsg = "Exception in Stopping UART Alive Thread ";
                            ExceptionPrint.PrintInfo(LogMsg);
                        }
                        StackTrace trace = new StackTrace(exc, true);
                        StackFrame lastFrame = trace.GetFrames().Last();
                        int lineNumber = lastFrame.GetFileLineNumber();
                        string sourceFileName = lastFrame.GetFileName();
                        string message = "Exception in " + sourceFileName + " and Linenumber: " + lineNumber + "\n";
                        ExceptionPrint.PrintException(message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
                    }
                }
            }
            catch (Exception exc)
            {
                // The outer catch only writes to the console, so a failure here is not sent to the
                // exception log.
                Console.WriteLine(exc.Message);
            }
        }

        List<string> port_list = new List<string>();

        /// <summary>
        /// Polling loop, one pass per second. Each pass pings the link and then checks a fixed
        /// series of flags on m2m2UartTransferClass, in order. Several branches end the thread with
        /// break: an unplanned cable loss, an FS error, or the first "target not found" case. After
        /// a break the thread has exited, but uartIsAliveThreadActive is still true.
        /// </summary>
        private void UARTIsAliveMainThread()
        {
            try
            {
                while (uartIsAliveThreadActive)
                {
                    bool isUARTAlive = m2m2UartTransferClass.UART_IsAlive_Thread();

                    m_cfgsupport.BridgeConnectionStatus = isUARTAlive;//To Check the status of the connection
                    // is_cable_removed follows the latest ping on every pass. It is true exactly
                    // when the last ping failed, and the later branches test it that way.
                    if (!isUARTAlive)
                    {
                        m2m2UartTransferClass.is_cable_removed = true;

                        string[] port;
                        port = SerialPort.GetPortNames();
                    }
                    else
                    {
                        m2m2UartTransferClass.is_cable_removed = false;
                    }

                    if (!isUARTAlive && !isFWUpdateSelected && !m2m2UartTransferClass.is_cable_removed)
                    {
                        string message = "Target not found" + "\n" + "Check connections or Reset target";
                        MetroMessageBox.Show(this, message, "Target not found", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        ExceptionPrint.PrintInfo(message);

                        break;
                    }
                    // The logging window is refreshed on every pass while logging is open or a
                    // forced stop is flagged.
                    if (m2m2UartTransferClass.is_Logging_opened || m2m2UartTransferClass.is_force_stop)
                    {
                        loggingWindow.Logging_Update();
                    }

                    // is_reconnect_device is not cleared in this loop, so controls are re-enabled
                    // on every pass while the link is up and the flag stays set.
                    if (isUARTAlive && m2m2UartTransferClass.is_reconnect_device)
                    {
                        Enable_Controls();
                    }
                    else if (!isUARTAlive && m2m2UartTransferClass.is_cable_removed)
                    {
                        // Controls are disabled only when the removal was started on purpose
                        // (is_remove_initiated) and the cable_removed field is false.
                        if (!cable_removed && m2m2UartTransferClass.is_remove_initiated)
                        {
                            Disable_Controls();
                        }
                        // is_initial makes the cable-removed message appear only once, because it
                        // is cleared after the message. The break paths exit before reaching that
                        // line and leave it set.
                        if (is_initial)
                        {
                            if (m2m2UartTransferClass.is_LogfileOpen)//check Tracking_logging is enabled
                            {
                                // If is_remove_initiated is false, the cable loss was not started
                                // through the remove action. It is then handled as a failed
                                // target: is_pm_failed is set, Disconnect is called and the
                                // monitor thread exits.
                                if (!m2m2UartTransferClass.is_remove_initiated)
                                {
                                    m2m2UartTransferClass.is_not_responding = false;
                                    is_pm_failed = true;
                                    Disconnect();
                                    break;
                                }
                                // A removal started on purpose while tracking logging is open only
                                // shows a message. Logging goes on without the cable.
                                string message = "Cable has been removed. The system will keep logging. To stop logging, reconnect the cable again";
                                MetroMessageBox.Show(this, message, "Cable Removed", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                                ExceptionPrint.PrintInfo(message);
                            }
                            else
                            {
                                // Same decision as in the logging branch. Only the message
                                // differs, because no logging continues here.
                                if (!m2m2UartTransferClass.is_remove_initiated)
                                {
                                    m2m2UartTransferClass.is_not_responding = false;
                                    is_pm_failed = true;
                                    Disconnect();
                                    break;
                                }
                                string message = "Cable has been removed. Reconnect the cable to take the control again ";
                                MetroMessageBox.Show(this, message, "Cable Removed", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                                ExceptionPrint.PrintInfo(message);
                            }
                            is_initial = false;
                        }
                    }

                    // is_retry is only logged and cleared here. Nothing else is done with it.
                    if (m2m2UartTransferClass.is_retry)
                    {
                        Console.WriteLine("is_retry");
                        m2m2UartTransferClass.is_retry = false;
                    }
                    // An FS error shows one message, clears its flag and ends the monitor thread
                    // without calling Disconnect.
                    if (m2m2UartTransferClass.is_FS_error)
                    {
                        Console.WriteLine("is_FS_error");
                        m2m2UartTransferClass.is_FS_error = false;
                        MetroMessageBox.Show(this, "FS Error" + "\n" + "Check connections or Reset target", "FS Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
                    // The "A" button stopping a log re-enables the controls and shows a short
                    // alert through driverClass.calibrationStatus.
                    if (m2m2UartTransferClass.is_log_stop_btn_A)
                    {
                        Enable_Controls();
                        m2m2UartTransferClass.is_log_stop_btn_A = false;
                        driverClass.calibrationStatus("\"A\" button pressed", "Alert", 3000);
                    }
                    if (m2m2UartTransferClass.is_LT_Enabled)
                    {
                        Enable_Controls();
                        m2m2UartTransferClass.is_LT_Enabled = false;
                    }
                    // The logging window is fetched again through its Instance before each
                    // refresh, so a window that was never opened here is still available. The
                    // cursor is reset because the low-touch start is reported here instead of at
                    // the place that started it.
                    if (m2m2UartTransferClass.is_lt_auto_started)
                    {
                        loggingWindow = VSM_Tool.LoggingWindow.Instance;
                        loggingWindow.Logging_Update();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        m2m2UartTransferClass.is_lt_auto_started = false;
                        driverClass.calibrationStatus("Low touch logging is started", "Low Touch Info", 3000);
                    }
                    if (m2m2UartTransferClass.is_lt_auto_stopped)
                    {
                        loggingWindow = VSM_Tool.LoggingWindow.Instance;
                        loggingWindow.Logging_Update();
                        m2m2UartTransferClass.is_lt_auto_stopped = false;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        driverClass.calibrationStatus("Low touch logging is stopped", "Low Touch Info", 3000);
                    }
                    // Deleting the low-touch file returns the watch to normal mode. Controls and
                    // the logging window are refreshed, and a status message is shown.
                    if (m2m2UartTransferClass.is_LTFileDeleted)
                    {
                        Enable_Controls();
                        loggingWindow = VSM_Tool.LoggingWindow.Instance;
                        loggingWindow.Logging_Update();
                        m2m2UartTransferClass.is_LTFileDeleted = false;
                        driverClass.calibrationStatus("Watch is in normal mode", "Normal Mode", 3000);
                    }
                    // None of these log and pedometer flags is cleared in this loop. Controls are
                    // therefore re-enabled on every pass while any of them remains set.
                    if ((m2m2UartTransferClass.is_pedometer_close || m2m2UartTransferClass.is_log_stopped || m2m2UartTransferClass.is_log_started) || m2m2UartTransferClass.is_log_stop_btn_A)
                    {
                        Enable_Controls();
                    }

                    // is_replay_clicked is a request code: 1 disables the controls and 2 enables
                    // them. It goes back to 0 after either one, so each request is handled once,
                    // and any other value is ignored.
                    if (m2m2UartTransferClass.is_replay_clicked == 1)
                    {
                        Disable_Controls();
                        m2m2UartTransferClass.is_replay_clicked = 0;
                    }
                    else if (m2m2UartTransferClass.is_replay_clicked == 2)
                    {
                        Enable_Controls();
                        m2m2UartTransferClass.is_replay_clicked = 0;
                    }

                    // Handles an unresponsive watch. The window is brought to the front first. The
                    // dialog is shown through Invoke so that it runs on the UI thread and this
                    // thread waits until OK is pressed. is_turnedoff selects between the reset
                    // text (m_Response plus a reset hint) and the shutdown text.
                    if (m2m2UartTransferClass.is_not_responding)
                    {
                        BringToFrontMainWindow();
                        if (!m2m2UartTransferClass.is_turnedoff)
                        {
                            DialogResult resultMessage = (DialogResult)Invoke(new Func<DialogResult>(() => MetroMessageBox.Show(this, m2m2UartTransferClass.m_Response + '\n' + "Please Reset the Watch", "Reset and Connect the Watch",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand)));
                        }
                        else
                        {
                            DialogResult resultMessage = (DialogResult)Invoke(new Func<DialogResult>(() => MetroMessageBox.Show(this, "Watch will be disconnected as it went to shutdown", "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation)));
                        }
                        // The flags are reset around Disconnect. is_pm_failed is set before the
                        // call, and is_not_responding and m_Response are cleared afterwards, so
                        // the same failure is not reported again on the next pass.
                        m2m2UartTransferClass.is_turnedoff = false;
                        m2m2UartTransferClass.is_retry = false;
                        is_pm_failed = true;
                        Disconnect();
                        m2m2UartTransferClass.is_not_responding = false;
                        m2m2UartTransferClass.m_Response = "";
                    }

                    // The turn-off request is cleared before its handler runs, so it is handled
                    // only once even if the handler takes long.
                    if (m2m2UartTransferClass.IsTurnOFFWatch)
                    {
                        m2m2UartTransferClass.IsTurnOFFWatch = false;
                        OnTurnOFFWatchToolStripMenuItemClicked();
                    }
                    // Poll period. It also sets how quickly a cleared active flag is noticed.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception exc)
            {
                if (exc is NullReferenceException)
                {
                    LogMsg = "NullReference Exception in UART Alive Main Thread";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (exc is ObjectDisposedException)
                {
                    LogMsg = "ObjectDisposed Exception in UART Alive Main Thread";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (LoggingFileClass.LogType == "v2")
                {
                    LogMsg = "Exception in UART Alive Main Thread ";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                StackTrace trace = new StackTrace(exc, true);
                StackFrame lastFrame = trace.GetFrames().Last();
                int lineNumber = lastFrame.GetFileLineNumber();
                string sourceFileName = lastFrame.GetFileName();
                string message = "Exception in " + sourceFileName + " and Linenumber: " + lineNumber + "\n";
                ExceptionPrint.PrintException(message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
            }
        }

        /// <summary>
        /// Reconnects after a cable removal. It only works when the monitor has flagged the cable
        /// as removed; otherwise it just reports that the device is already connected.
        /// </summary>
        private void OnReconnectDeviceToolStripMenuItemClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (m2m2UartTransferClass.is_cable_removed)
                {
                    connect.Port_reconnect();
                    // is_cable_connected is checked after Port_reconnect to tell whether the port
                    // could be reopened. If not, the user is told to plug in the cable and nothing
                    // else is done.
                    if (!m2m2UartTransferClass.is_cable_connected)
                    {
                        MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The method waits 500 ms after reopening the port before the first ping.
                    Thread.Sleep(500);

                    //To check is pm is responding
                    bool pm_status = m2m2UartTransferClass.PM_Ping();
                    // A failed PM ping ends the session. is_pm_failed is true only for the
                    // Disconnect call and is reset to false afterwards.
                    if (!pm_status)
                    {
                        is_pm_failed = true;
                        MetroMessageBox.Show(this, "PM is not responding", "Warning", MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                        Disconnect();
                        is_pm_failed = false;
                        return;
                    }
                    //To check is ps is responding or Not
                    bool ps_status = m2m2UartTransferClass.PS_Ping();
                    // A failed PS ping only shows a warning, and the reconnect goes on.
                    if (!ps_status)
                    {
                        MetroMessageBox.Show(this, "PS is not responding", "Warning", MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                    }
                    //ClearQueue
                    if (m2m2UartTransferClass.is_cable_connected)
                    {
                        // Setting is_reconnect_device makes the monitor loop re-enable the
                        // controls on its next passes. The data queues are emptied before traffic
                        // resumes.
                        m2m2UartTransferClass.is_reconnect_device = true;
                        m2m2UartTransferClass.ClearDataQueue_Buffers();
                        if (m2m2UartTransferClass.is_GetLogOpen)//reconnect GetLog Window when get log window is open
                        {
                            m2m2UartTransferClass.log_window_unhide();
                        }
                        // Clearing is_remove_initiated means a later unplanned cable loss takes
                        // the Disconnect path in the monitor loop instead of only showing a
                        // message.
                        if (m2m2UartTransferClass.is_remove_initiated)
                        {
                            m2m2UartTransferClass.is_remove_initiated = false;
                            //subscribe cable removed(Unsubscribe happens in remove cable function)
                            subscribe_reconnect_cable();
                        }
                    }
                    else
                    {
                        MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    MetroMessageBox.Show(this, "Device already in connected state", "Remove Cable", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", exc.Message);

                if (LoggingFileClass.LogType == "v2")
                {
                    LogMsg = "Exception in Reconnect ToolStrip MenuItem";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                StackTrace trace = new StackTrace(exc, true);
                StackFrame lastFrame = trace.GetFrames().Last();
                int lineNumber = lastFrame.GetFileLineNumber();
                string sourceFileName = lastFrame.GetFileName();
                string message = "Exception in " + sourceFileName + " and Linenumber: " + lineNumber + "\n";
                ExceptionPrint.PrintException(message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
            }
        }

        private void OnRemoveCableToolStripMenuItemClicked()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", exc.Message);
                LogMsg = "Exception in RemoveCable ToolStrip MenuItem";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Tears down the connection step by step. Optional features are closed first, then the
        /// views, the link monitor and the EQ thread, then the bridge. If the bridge disconnect
        /// succeeds, the battery monitor, debug info and UDP state are reset. Finally all view
        /// flags and the toolbar are returned to the not-connected state. Any exception stops the
        /// sequence at that step and is only logged, so the steps after it do not run.
        /// </summary>
        private void disconnect()
        {
            try
            {
                string log_path = ApplicationDirectory + "log";
                toolStripStatusLabel1.Text = "Disconnecting...";
                m2m2UartTransferClass.viewlist.Clear();

                // The battery unsubscribe is sent only when the target is not flagged as
                // unresponsive.
                if (!m2m2UartTransferClass.is_not_responding)
                    m2m2UartTransferClass.Bat_UnSub();

                // Logging shutdown has its own try block. A failure while disabling logging or
                // unsubscribing the file system task does not stop the rest of the disconnect.
                if (m2m2UartTransferClass.is_LogfileOpen)
                {
                    try
                    {
                        Disable_Logging();
                        //unsubscribe filesystem task
                        m2m2UartTransferClass.Force_Unsub_FilesystemTask();
                        m2m2UartTransferClass.Stop_LogFile();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception: " + e);
                    }
                }

                if (m2m2UartTransferClass.is_pedo_opened)
                {
                    m2m2UartTransferClass.Pedometer_Stop();
                    m2m2UartTransferClass.close_pedometerwindow();
                    m2m2UartTransferClass.is_pedo_opened = false;
                }
                // The detected board and XML flags are cleared, so the next connection detects
                // them again.
                m2m2UartTransferClass.is_ADPD185_device = false;
                m2m2UartTransferClass.is_sensorboard3 = false;
                m2m2UartTransferClass.is_xmlinitialized = false;

                m2m2UartTransferClass.Connection_Established = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Closing the debug console is also wrapped on its own, for the same reason as the
                // logging shutdown.
                if (DataTrack.is_debug_open == true)
                {
                    try
                    {
                        m2m2UartTransferClass.close_consolewindow();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception in Disconnect " + e);
                    }
                }
                
                // Views are disabled and cleaned up before the monitor thread is stopped and
                // before the bridge is closed.
                DisableViews();

                m_views.CleanUp();

                // The monitor loop is stopped before the bridge goes down, so it is not polling a
                // link that is closing.
                UARTIsAliveThreadStop();
                m2m2UartTransferClass.EQ_Thread_stop();
                Connect.connectedComport = "";
                lblPlatform.Text = "";
                // The timer, response queue, debug info, battery icons and UDP fields are reset
                // only when DisconnectBridge reports success. On failure they keep their values.
                if (m_rc.DisconnectBridge())
                {
                    timerBatteryMonitor.Stop();
                    // The new interval only takes effect when the timer is started again.
                    timerBatteryMonitor.Interval = 5;
                    m2m2UartTransferClass.Clear_ResponseQueue();
                    // DebugInfo is fetched from its Instance the first time it is needed.
                    if (debugInfo == null)
                    {
                        debugInfo = VSM_Tool.DebugInfo.Instance;
                    }
                    debugInfo.Clear_Info();
                    debugInfo.Enable_CopyUI(false);
                    //Clear Battery View Error Icon
                    errorProvider_Bat_Full.Clear();
                    errorProvider_Bat_Critical.Clear();
                    errorProvider_Bat_Low.Clear();
                    toolStripStatusLabel1.Text = "Disconnected";
                    Watch_name_PM = "";
                    m2m2UartTransferClass.cfg_file = "No File Selected";
                    m_udp.CurrentViewName = "No View";
                    m_udp.isconnected = false;
                    m_udp.is_TargetConnected = false;
                    m_udp.Viewslist.Clear();
                    m2m2UartTransferClass.UDP_Connect = false;
                }
                // The ADXL high-level window is hidden only when adxlView.isHighlevelopen is
                // false.
                if (adxlView.isHighlevelopen == false)
                {
                    adxlHighLevel.Hide();
                }
                if (m2m2UartTransferClass.is_releaseNote_Opened)
                {
                    releasenote.Hide();
                }

                // The EEPROM and eFuse windows are hidden only when their open flags are set. All
                // owned forms are then hidden anyway, whatever their flags say.
                if (m2m2UartTransferClass.is_EEPROMwindow_Opened)
                    eepromInfoClass.Hide();
                if (m2m2UartTransferClass.is_Efusewindow_opened)
                    m_efuse.Hide();
                foreach(var form in OwnedForms)
                {
                    form.Hide();
                }


                // Raw data collection stops, and every open flag of the sensor views is cleared,
                // so each view starts closed on the next connection.
                m2m2UartTransferClass.collectRawData = false;
                driverClass.is_adpdopen = false;
                driverClass.is_smokeopen = false;
                driverClass.is_angleopen = false;
                driverClass.is_lrpopen = false;
                driverClass.is_adxlopen = false;
                driverClass.is_bcmopen = false;
                driverClass.is_ecgopen = false;
                driverClass.is_ppgopen = false;
                driverClass.is_edaopen = false;
                driverClass.is_ppg_ecgopen = false;
                driverClass.is_ecg_edaopen = false;
                driverClass.is_gestureopen = false;
                m2m2UartTransferClass.is_ppg_highlevel_opened = false;

                m2m2UartTransferClass.is_GetLogOpen = false;
                m2m2UartTransferClass.is_LogfileOpen = false;
                m2m2UartTransferClass.is_adxl_highlevel_opened = false;
                m2m2UartTransferClass.is_not_responding = false;
                // The toolbar returns to the not-connected layout: the button reads Connect,
                // firmware update is visible and enabled, and Reconnect is hidden.
                toolStrip_Connect_Disconnect.Text = "Connect";
                toolStrip_Connect_Disconnect.Image = Wavetool_Software.Properties.Resources.ToolStrip_Connect;
                toolStrip_FirmwareUpdate.Visible = true;
                toolStrip_FirmwareUpdate.Enabled = true;
                toolStrip_Reconnect.Visible = false;
                m2m2UartTransferClass.firmware_status = false;
                m2m2UartTransferClass.is_UART_connected = false;
                // The register and field binding lists are emptied, so register data from this
                // session does not carry over.
                m_rc.m_regBindingList.Clear();
                m_rc.m_fieldBindingList.Clear();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            catch (Exception exc)
            {
                // Exceptions are only logged. Steps after the one that threw do not run, so the
                // not-connected state may be only partly restored.
                Console.WriteLine("Inside catch block. Exception: {0}", exc.Message);
                LogMsg = "Exception in disconnect function";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }
    }
}

/*
 * Handles the device session life cycle for the main window: tearing a session down, recovering
 * after the USB cable is pulled and plugged back in, reopening a session on the remembered COM
 * port, and loading ADPD configurations for particular parts. Most state lives in flags and lists
 * on m2m2UartTransferClass, plus Connect.connectedComport. Disconnect clears that state, closes
 * windows and disconnects the bridge. Reset_disconnect then clears the remaining lists and flags.
 * Remove_Cable unsubscribes the running streams and sets is_remove_initiated. Reconnect_Watch
 * later checks that flag and resubscribes through subscribe_reconnect_cable. Because Disconnect
 * empties connectedComport, a later call to reconnect only refreshes the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Analog.ASICBridge.UartBridge;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;

using MetroFramework;

using Nordic.nRF.DFU;

using VSM_Tool;


namespace Wavetool_Software
{
    public partial class MainWindow
    {
        /// <summary>
        /// Performs when the Disconnect button is pressed from UI or on any exception occured during Application running, Disconnect button is called.
        /// </summary>
        /// <returns> bool                                      - returns true, after performing the Disconnect functionality.
        /// </returns>
        public bool Disconnect()
        {
            // InvokeRequired is true when a worker thread calls in, for example on an error during
            // streaming. All of the teardown below touches controls, so it has to run on the UI
            // thread.
            if (this.statusStrip1.InvokeRequired)
            {
                DisconnectCallback d = new DisconnectCallback(Disconnect);
                // Control.Invoke is synchronous. The UI-thread run of Disconnect does all of the
                // teardown, and this call then falls through to the cursor reset and the return at
                // the end.
                this.Invoke(d);
            }
            else
            {
                try
                {
                    // The status text is set first so it shows while the steps below run.
                    // Reset_disconnect replaces it with "Disconnected".
                    toolStripStatusLabel1.Text = "Disconnecting...";

                    // Close the log window, if it is opened
                    if (m2m2UartTransferClass.is_log_window_open)
                    {
                        // This message box is modal, so teardown waits until the user dismisses
                        // it. The log window itself is closed further down through
                        // Close_Getlog_window.
                        MetroMessageBox.Show(this, "Log retreival is interrupted.\nPlease Reset the Watch", "Reset and Connect the Watch", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // exit EQ command running in local thread
                    SendKeys.Send("{ESC}");
                    // SendKeys.Send sends keystrokes to whichever window has focus at that moment,
                    // so what these two Escape presses reach depends on focus, not on this method.
                    SendKeys.Send("{ESC}");

                    // Initiate closing of log window
                    if (!isReconnectInitiated)
                    {
                        // The Enter presses are sent only on a plain disconnect. While
                        // isReconnectInitiated is set they are held back, the same flag that later
                        // keeps the Connect button text from being reset.
                        SendKeys.Send("{ENTER}");
                        SendKeys.Send("{ENTER}");
                    }

                    // The force-closed flag is raised before the keep-alive polling thread stops
                    // and before any session state is cleared. reconnect restarts that thread with
                    // UARTIsAliveThreadStart.
                    m2m2UartTransferClass.isForceClosed = true;

                    UARTIsAliveThreadStop();

                    // The parsed view list and the capability flags are cleared so that the next
                    // connection has to detect them again. The battery level goes back to -1, its
                    // value before any reading.
                    m2m2UartTransferClass.viewlist.Clear();
                    m2m2UartTransferClass.is_xmlinitialized = false;
                    m2m2UartTransferClass.is_low_touch = false;
                    m2m2UartTransferClass.is_low_touch_support = false;
                    m2m2UartTransferClass.is_lt_started = false;
                    m2m2UartTransferClass.is_lt_file_found = false;
                    m2m2UartTransferClass.is_max_file_create = false;
                    m2m2UartTransferClass._currentbatterylevel = -1;

                    // Set Connection established as false to restart the connection handshake process
                    m2m2UartTransferClass.Connection_Established = false;

                    // close_consolewindow has its own try/catch, so a failure there is only
                    // written to the console and the rest of the teardown still runs.
                    if (DataTrack.is_debug_open)
                    {
                        try
                        {
                            m2m2UartTransferClass.close_consolewindow();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in Disconnect " + ex);
                        }
                    }

                    // A command goes to the device only when it is not flagged as not responding
                    // and the PM ping has not failed. Reconnect_Watch sets is_pm_failed around its
                    // own call to Disconnect, so Bat_UnSub is skipped when the motherboard did not
                    // answer.
                    if (!m2m2UartTransferClass.is_not_responding)
                    {
                        if (!is_pm_failed)
                        {
                            // UnSubscribe battery info app
                            m2m2UartTransferClass.Bat_UnSub();
                        }
                    }
                    // Logging is stopped inside its own try/catch, so an exception from the
                    // logging window does not abort the disconnect.
                    if (m2m2UartTransferClass.is_LogfileOpen)
                    {
                        try
                        {
                            loggingWindow.UnSub_FS();
                            loggingWindow.Stop_Logging();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception: " + ex);
                        }
                    }
                    // This check does not depend on the log-file branch above. Any entry still
                    // left in fsSubscriberList triggers UnSub_FS.
                    if (!(m2m2UartTransferClass.fsSubscriberList.Count < 1))
                    {
                        loggingWindow.UnSub_FS();
                    }
                    // The logging window is unchecked and hidden, not closed. Reconnect_Watch
                    // later takes the same singleton again through LoggingWindow.Instance.
                    if (m2m2UartTransferClass.is_Logging_opened)
                    {
                        loggingWindow.UI_UnCheck_FS();
                        loggingWindow.Hide();
                    }
                    // Close_Getlog_window runs only when the open-flag is set. The user has
                    // already been warned about the interruption by the modal message at the top.
                    if (m2m2UartTransferClass.is_log_window_open)
                    {
                        m2m2UartTransferClass.Close_Getlog_window();
                    }
                    // The about window is closed and its flag cleared. Reset_disconnect later
                    // reuses debugInfo, or takes DebugInfo.Instance again when debugInfo is null.
                    if (m2m2UartTransferClass.is_about_window_open)
                    {
                        debugInfo.Close();
                        m2m2UartTransferClass.is_about_window_open = false;
                    }
                    // The pedometer stop command follows the same rule as the battery unsubscribe:
                    // it is sent only when the device responds and the PM ping has not failed.
                    if (!m2m2UartTransferClass.is_not_responding)
                    {
                        if (m2m2UartTransferClass.is_pedo_opened)
                        {
                            if (!is_pm_failed)
                            {
                                m2m2UartTransferClass.Pedometer_Stop();
                            }
                        }
                    }
                    // The pedometer window is closed whether or not the stop command was sent, so
                    // the UI is cleared even for a device that has stopped responding.
                    if (m2m2UartTransferClass.is_pedo_opened)
                    {
                        m2m2UartTransferClass.close_pedometerwindow();
                        m2m2UartTransferClass.is_pedo_opened = false;
                    }
                    // The firmware version fields are zeroed so that no stale version is shown
                    // after the disconnect.
                    Major = 0;
                    Minor = 0;
                    Patch = 0;
                    m2m2UartTransferClass.collectRawData = false;
                    m2m2UartTransferClass.is_Logging_opened = false;


                    m2m2UartTransferClass.is_sensorboard3 = false;
                    m2m2UartTransferClass.is_ADPD185_device = false;
                    // Clear the previous response
                    m2m2UartTransferClass.m_Response = "";
                    // "No File Selected" is the text used when no configuration file has been
                    // chosen. Both the PPG and ADXL paths go back to it.
                    m2m2UartTransferClass.cfg_file = "No File Selected";
                    m2m2UartTransferClass.adxlCfgFile = "No File Selected";
                    m2m2UartTransferClass.is_ppg_started = false;

                    //reset connectedComport after pressing disconnect        
                    Connect.connectedComport = "";
                    m2m2UartTransferClass.is_BLE_connected = false;
                    lblSensorMsg.Text = "Connect device to get sensors and applications";
                    // isReconnectInitiated is the same flag that held back the Enter presses
                    // above. Here it keeps the button label and image during a
                    // remove-and-reconnect.
                    if (!isReconnectInitiated)
                    {
                        //To Avoid reset of Connect button text while performing Remove and Reconnect functionality
                        toolStrip_Connect_Disconnect.Text = "Connect";
                        toolStrip_Connect_Disconnect.Image = Wavetool_Software.Properties.Resources.ToolStrip_Connect;
                    }
                    // The firmware update button is shown and enabled, and the reconnect button
                    // hidden, to give the toolbar its disconnected layout.
                    toolStrip_FirmwareUpdate.Visible = true;
                    toolStrip_FirmwareUpdate.Enabled = true;
                    toolStrip_Reconnect.Visible = false;
                    lblPlatform.Text = "";

                    // The views are cleaned up before the bridge is disconnected.
                    m_views.CleanUp();


                    // When raw data is being saved, No_ps_stoplogging ends that capture before the
                    // session goes away.
                    if (m2m2UartTransferClass.is_save_rawdata)
                    {
                        No_ps_stoplogging();
                    }
                    // is_not_responding is cleared only at this point. The earlier checks needed
                    // its value to decide whether to send commands to the device.
                    m2m2UartTransferClass.is_not_responding = false;
                    // Stop the EQ command
                    m2m2UartTransferClass.EQ_Thread_stop();
                    // is_remove_initiated is cleared so that a later Reconnect_Watch does not
                    // resubscribe from subscription lists that belong to this session. reconnect
                    // restarts the EQ thread stopped just above.
                    m2m2UartTransferClass.is_remove_initiated = false;
                    //reset current page name when reconnect watch
                    timerBatteryMonitor.Stop();//Monitoring battery stopped
                    m_udp.CurrentViewName = "No View";

                    //Disconnect Bridge
                    if (m_rc.DisconnectBridge())
                    {
                        // This block runs only when DisconnectBridge reports success. Otherwise
                        // Reset_disconnect and the UDP resets are not reached on this path, only
                        // from the catch. Timer.Interval is in milliseconds.
                        timerBatteryMonitor.Interval = 5;
                        Reset_disconnect();

                        // The UDP side is marked disconnected, and its view list is cleared as the
                        // UART view list was earlier.
                        m_udp.CurrentViewName = "No View";
                        m_udp.isconnected = false;
                        m_udp.is_TargetConnected = false;
                        /// UDP views list.
                        m_udp.Viewslist.Clear();
                        m2m2UartTransferClass.UDP_Connect = false;
                    }

                    // Owned forms are only hidden, not closed, so the same instances stay
                    // available.
                    foreach (Form ownedForm in OwnedForms)
                        ownedForm.Hide();

                    if (!adxlView.isHighlevelopen)
                    {
                        adxlHighLevel.Hide();
                    }

                    // The release-note window is hidden. The settings, EEPROM and eFuse windows
                    // below are both hidden and closed.
                    if (m2m2UartTransferClass.is_releaseNote_Opened)
                    {
                        releasenote.Hide();
                    }

                    // Each window is handled only when its own open-flag is set, so a window that
                    // was never opened is left alone.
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

                }
                catch (Exception ex)
                {
                    // The catch still calls Reset_disconnect, so the UI shows "Disconnected" even
                    // after a teardown that failed partway. Flags set before the exception keep
                    // their new values, and the later ones keep their old values.
                    Reset_disconnect();
                    Console.WriteLine(ex.Message);
                    LogMsg = "Exception in Disconnect functionaity";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
            }
            //-----------------------------Reset the UI to normal cursor and Display the status of Disconnect------------------------------ //
            Cursor.Current = Cursors.Default;
            // The result is true on every path, including the marshalled call and the catch, so it
            // carries no success information.
            return true;//Disconnected
        }
        /// <summary>
        /// Clears the remaining session state. Disconnect calls it after a successful bridge
        /// disconnect and also from its catch, so it must work on partly torn-down state. Each
        /// failure is caught and logged, which leaves any later resets undone.
        /// </summary>
        private void Reset_disconnect()
        {
            try
            {
                //reset connectedComport after pressing disconnect        
                if (FlashProgrammer.is_bootmode_notset)
                {
                    // The normal Disconnect path has already emptied the port. From the catch
                    // path, the port is emptied only when FlashProgrammer.is_bootmode_notset is
                    // true.
                    Connect.connectedComport = "";
                }
                m2m2UartTransferClass.is_BLE_connected = false;
                // The response queue, playback list and sensor list are emptied. The
                // configuration-loading handlers check sensorList for "SENSORADPD_APPLICATION", so
                // clearing it lets a configuration load on the next session.
                m2m2UartTransferClass.Clear_ResponseQueue();
                m2m2UartTransferClass.playList.Clear();
                m2m2UartTransferClass.sensorList.Clear();
                //Call disable resource function
                DisableViews();
                //clear debug info window when disconnected
                if (debugInfo == null)
                { debugInfo = VSM_Tool.DebugInfo.Instance; }
                // debugInfo cannot be null here because of the singleton fallback just above. Its
                // text is cleared and copying is disabled until the next connection.
                debugInfo.Clear_Info();
                debugInfo.Enable_CopyUI(false);
                // The battery indicator is hidden and reset to "--", and all three battery error
                // icons are cleared.
                toolStripBattery.Visible = false;
                toolStripBattery.Text = "--";
                errorProvider_Bat_Full.Clear();
                errorProvider_Bat_Critical.Clear();
                errorProvider_Bat_Low.Clear();

                // The timer is stopped here again because this method can be reached from
                // Disconnect's catch, before Disconnect's own Stop call has run.
                timerBatteryMonitor.Stop();         //Battery Monitoring Stopped
                toolStripStatusLabel1.Text = "Disconnected";

                // The driverClass panel flags are all lowered so that no sensor panel counts as
                // open on the next connection.
                m2m2UartTransferClass.is_not_responding = false;
                //Reset panel
                driverClass.is_adpdopen = false;
                driverClass.is_gestureopen = false;
                driverClass.is_smokeopen = false;
                driverClass.is_lrpopen = false;
                driverClass.is_adxlopen = false;
                driverClass.is_angleopen = false;
                driverClass.is_ecgopen = false;
                driverClass.is_bcmopen = false;
                driverClass.is_ppgopen = false;
                driverClass.is_edaopen = false;
                driverClass.is_ppg_ecgopen = false;
                driverClass.is_ecg_edaopen = false;
                m2m2UartTransferClass.is_ppg_highlevel_opened = false;
                m2m2UartTransferClass.is_GetLogOpen = false;
                m2m2UartTransferClass.is_LogfileOpen = false;
                m2m2UartTransferClass.is_adxl_highlevel_opened = false;

                // The device-variant flags are cleared so that stale values cannot steer
                // reconnect's choice between loading a configuration and skipping it.
                m2m2UartTransferClass.is_ADPD185_device = false;
                m2m2UartTransferClass.is_ADPD107_device = false;
                m2m2UartTransferClass.is_Cheststrap_device = false;
                m2m2UartTransferClass.is_sensorboard3 = false;
                m2m2UartTransferClass.firmware_status = false;

                // The per-sensor register flags are cleared together.
                m2m2UartTransferClass.Reg_ADPD = false;
                m2m2UartTransferClass.Reg_ADXL = false;
                m2m2UartTransferClass.Reg_ECG = false;
                m2m2UartTransferClass.Reg_EDA = false;
                m2m2UartTransferClass.Reg_PPG = false;

                // These two lists drive the stream unsubscribe on Remove_Cable and the resubscribe
                // on Reconnect_Watch. Emptying them ends any pending resubscription from the old
                // session.
                m2m2UartTransferClass.fsSubscriberList.Clear();
                m2m2UartTransferClass.subscriberList.Clear();

                // Marks the UART link as down.
                m2m2UartTransferClass.is_UART_connected = false;

                // The register and field binding lists are emptied so that the register views
                // start without bindings on the next connection.
                m_rc.m_regBindingList.Clear();
                m_rc.m_fieldBindingList.Clear();
            }
            catch (Exception ex)
            {
                // Only the message is logged. Any resets after the failing step are not retried.
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in Reset disconnect functionality";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Performs device reconnect functionality.
        /// </summary>
        public void Reconnect_Watch()
        {
            // Recovers a session after Remove_Cable. It checks for the cable, powers USB, pings
            // the motherboard (PM) and the sensor board (PS), then resubscribes the streams that
            // were running.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                toolStripStatusLabel1.Text = "Reconnecting...";
                // Acts only when a cable removal is recorded. Otherwise it only reports that the
                // device is already connected.
                if (m2m2UartTransferClass.is_cable_removed)
                {
                    //Invoking Port_reconnect function to check the uart port availability ,only when cable is removed
                    connect.Port_reconnect();

                    // is_cable_connected is read right after Port_reconnect. If it is false, the
                    // user is asked to reconnect the cable and the method returns at once.
                    if (!m2m2UartTransferClass.is_cable_connected)
                    {
                        toolStripStatusLabel1.Text = "Reconnect Cable";
                        MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Thread.Sleep blocks the calling thread, here the UI, for 3000 ms before USB
                    // power is enabled.
                    System.Threading.Thread.Sleep(3000);
                    //Pmboard USB power enable
                    m2m2UartTransferClass.USB_pwr_enable();

                    //Check for PM Presence
                    bool is_pmprs = m2m2UartTransferClass.PM_Ping();
                    // If the PM ping fails, is_pm_failed is raised around the call to Disconnect
                    // so that Disconnect skips its battery and pedometer commands. The flag is
                    // lowered again before returning.
                    if (!is_pmprs)
                    {
                        is_pm_failed = true;
                        MetroMessageBox.Show(this, "Motherboard is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //When PM ping fails
                        Disconnect();
                        is_pm_failed = false;
                        return;
                    }
                    //Check for ps prsence
                    bool is_psprs = m2m2UartTransferClass.PS_Ping();
                    // A failed PS ping only shows a warning and does not stop the reconnect.
                    if (!is_psprs)
                    {
                        MetroMessageBox.Show(this, "Sensor board is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Because of the earlier return, this is true unless the flag changed during
                    // the wait and the pings. The else branch covers that case.
                    if (m2m2UartTransferClass.is_cable_connected)
                    {
                        // The reconnect flag is set and the data queues are flushed before any
                        // resubscription, so data from before the removal is dropped.
                        m2m2UartTransferClass.is_reconnect_device = true;
                        m2m2UartTransferClass.ClearDataQueue_Buffers();
                        //Unhide the file system window
                        if (m2m2UartTransferClass.is_GetLogOpen)
                        {
                            // The get-log window is shown again only when the is_GetLogOpen flag
                            // is set.
                            m2m2UartTransferClass.log_window_unhide();
                        }

                        // Resubscription happens only when Remove_Cable ran first. The flag is
                        // cleared at once so that a second Reconnect_Watch does not subscribe
                        // again.
                        if (m2m2UartTransferClass.is_remove_initiated)
                        {
                            m2m2UartTransferClass.is_remove_initiated = false;

                            //Subscribe respective apps
                            subscribe_reconnect_cable();
                            // loggingWindow is set to the singleton before the file system check,
                            // because FS_Size_Check and Force_Stop are called on it.
                            loggingWindow = VSM_Tool.LoggingWindow.Instance;

                            //Check FS Status .if File system not started, then stop all logging activity and revert UI portion
                            bool fs_status = m2m2UartTransferClass.FS_Status();
                            // The branch reads is_fs_not_started, which comes after the FS_Status
                            // call. Force_Stop runs with is_force_stop raised and lowered around
                            // it.
                            if (m2m2UartTransferClass.is_fs_not_started)
                            {
                                loggingWindow.FS_Size_Check();
                                m2m2UartTransferClass.is_force_stop = true;
                                loggingWindow.Force_Stop();
                                m2m2UartTransferClass.is_force_stop = false;
                            }
                        }

                    }
                    else
                    {
                        //When removed cable is not connected back
                        MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        LogMsg = "Please connect the cable to reconnect the device";
                        ExceptionPrint.PrintInfo(LogMsg);
                    }

                }
                else
                {
                    // Shown when no cable removal is recorded. It is logged the same way as the
                    // error paths.
                    MetroMessageBox.Show(this, "Device already in connected state", "Remove Cable", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LogMsg = "Device already in connected state";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                // The cursor is reset only on paths that reach the end. The early returns leave
                // this reset out.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Only the message is logged. The status label may still show "Reconnecting...".
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in Reconnect watch functionality";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }


        /// <summary>
        /// Resubscribes to battery info and then to each stream recorded in fsSubscriberList whose
        /// application name also appears in unsubscriberList. Stream_Sub takes no argument, so each
        /// match first sets m2m2CommandSerializer.ApplicationType.
        /// </summary>
        private void subscribe_reconnect_cable()
        {
            try
            {
                //Subscribe battery info
                m2m2UartTransferClass.Bat_Info_Subscribe();

                // The list is copied into an array before the loop. A foreach over a List throws
                // InvalidOperationException if the list changes during the loop, which the copy
                // avoids.
                string[] unsubArray = new string[m2m2UartTransferClass.fsSubscriberList.Count];
                m2m2UartTransferClass.fsSubscriberList.CopyTo(unsubArray);

                // If the list is empty the loop is skipped, and unsubscriberList is left as it
                // was.
                if (!(unsubArray.Length < 1))
                {
                    foreach (string sensor_app in unsubArray)
                    {
                        // The checks are separate ifs, not a chain, and at most one matches a
                        // given name. A name that matches none of them leaves ApplicationType as
                        // the previous iteration, or earlier code, set it.
                        if (sensor_app == "SENSORADPD_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        }
                        if (sensor_app == "SENSORADXL_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                        }
                        if (sensor_app == "SYNC_DATA_ADXL_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                        }
                        if (sensor_app == "PPG_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                        }
                        if (sensor_app == "SENSORECG_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION;
                        }
                        if (sensor_app == "SENSOREDA_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                        }
                        if (sensor_app == "TEMPERATURE_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        }
                        if (sensor_app == "PEDO_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION;
                        }
                        // ADP and AGC entries are skipped. For example, "PPG_APPLICATION" sets the
                        // PPG_APPLICATION type. Its ToString is the enum member name
                        // "PPG_APPLICATION", and Stream_Sub runs only if unsubscriberList contains
                        // that name.
                        if (sensor_app != "ADP_APPLICATION" && sensor_app != "AGC_APPLICATION")
                        {
                            if (m2m2UartTransferClass.unsubscriberList.Contains(m2m2CommandSerializer.ApplicationType.ToString()))
                            {
                                m2m2UartTransferClass.Stream_Sub();
                            }
                        }
                    }
                    // unsubscriberList is cleared after the loop so that a later reconnect does
                    // not subscribe to the same streams again.
                    m2m2UartTransferClass.unsubscriberList.Clear();
                }
                unsubArray = null;
            }
            catch (Exception ex)
            {
                // Only the message is logged, and any remaining subscriptions in the loop are
                // skipped.
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in Subscribe Reconnect Cable";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Reopens a session on the COM port remembered in Connect.connectedComport. With no port,
        /// it only refreshes the window. Steps run in this order: bridge, port, EQ thread, time,
        /// polling thread, then configuration and battery setup that depends on the device variant.
        /// </summary>
        public void reconnect()
        {
            try
            {
                // An empty string means no remembered port, which is the case after Disconnect.
                if (Connect.connectedComport != "")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // ApplicationType starts as the ADPD application before any command is issued
                    // in this session.
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    toolStripStatusLabel1.Text = "Initializing...";

                    // connectdialog runs before ConnectBridge and Port_reconnect are called.
                    m2m2UartTransferClass.connectdialog();

                    // Connect to UART
                    m_rc.ConnectBridge(bridgeName);
                    //Get port for uart device
                    connect.Port_reconnect();

                    //Restart the EQ command after connection is re-established
                    m2m2UartTransferClass.EQ_Thread_start();

                    // After the EQ thread starts, the calling thread blocks for 1000 ms before
                    // Set_DateTime is called.
                    System.Threading.Thread.Sleep(1000);

                    //Set date and time
                    m2m2UartTransferClass.Set_DateTime();

                    //If device not connected
                    if (m2m2UartTransferClass.is_not_responding)
                    {
                        //Restart the poling thread
                        UARTIsAliveThreadStart();
                        // When the device does not respond, only the polling thread is restarted.
                        // Configuration, battery monitoring and the window refresh are all
                        // skipped.
                        return;
                    }

                    //discard serial port for first time
                    m2m2UartTransferClass.Discard_serialports();

                    //Restart the poling thread
                    UARTIsAliveThreadStart();
                    // The default configuration is loaded only when the device is neither a chest
                    // strap nor sensor board 3. The PPG LED slot setup further needs
                    // VSM_VERSION_1.
                    if (!m2m2UartTransferClass.is_Cheststrap_device)
                    {
                        if (!m2m2UartTransferClass.is_sensorboard3)
                        {
                            //Load default config
                            m2m2UartTransferClass.Load_configuration();
                            // Clock_calibration follows Load_configuration, the same order used by
                            // the configuration-loading handlers below.
                            m2m2UartTransferClass.Clock_calibration();

                            //send PPG Ledslot
                            if (m2m2UartTransferClass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_VERSION_1)
                            {
                                m2m2UartTransferClass.SetPpgLcfg();
                            }
                        }
                    }

                    // Battery subscription and the monitoring timer are set up only for
                    // VSM_VERSION_1.
                    if (m2m2UartTransferClass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_VERSION_1)
                    {
                        //subscribe battery info
                        m2m2UartTransferClass.Bat_Info_Subscribe();

                        //Invoke tick event to continously read battery info from device
                        timerBatteryMonitor.Tick -= new EventHandler(timer_Tick);           // First Unregister the event to avoids multiple subscriptions..
                        // Removing a delegate that is not attached does nothing, so this pair
                        // leaves exactly one timer_Tick handler no matter how many times reconnect
                        // runs.
                        timerBatteryMonitor.Tick += new EventHandler(timer_Tick);           // Second, register the event..
                        // Interval is not assigned in this method, so the timer keeps whatever
                        // value it last had.
                        timerBatteryMonitor.Start();

                        // When low-touch support is flagged, three status queries are sent in this
                        // fixed order. Their return values stay in local variables.
                        if (m2m2UartTransferClass.is_low_touch_support)
                        {
                            //Check for FS Running status..
                            //to dispaly err msg
                            bool fs_status = m2m2UartTransferClass.FS_Status();
                            //Check for Low touch support present in firmware
                            bool is_ltfilecountsupported = m2m2UartTransferClass.FS_LT_File_Found();

                            //check for Low touch started or not..
                            bool is_ltStarted = m2m2UartTransferClass.Get_Low_Touch_Status();
                        }
                    }
                    //Refresh the Mainwindow to display connect device info
                    Refresh_mainwindow();
                    // is_ppg_started is cleared after the window is refreshed.
                    m2m2UartTransferClass.is_ppg_started = false;
                    //Wait cusror
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    //Wait cusror
                    Cursor.Current = Cursors.WaitCursor;
                    // No port is remembered, so the cursor only flickers to the wait cursor and
                    // back before the refresh.
                    toolStripStatusLabel1.Text = "Initializing...";
                    //Wait cusror
                    Cursor.Current = Cursors.Default;
                    //Refresh the Mainwindow to display connect device info
                    Refresh_mainwindow();
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged. The polling thread may or may not have restarted,
                // depending on where the failure happened.
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in the reconnect functionality";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Gets the device ready to be unplugged. It unsubscribes the streams and sets
        /// is_remove_initiated, which Reconnect_Watch needs before it resubscribes.
        /// unsubscribe_remove_cable catches its own exceptions, so the flag is set even when that
        /// step fails.
        /// </summary>
        public void Remove_Cable()
        {
            try
            {
                Console.WriteLine("remove Cable");
                //below method unsubscribes all the apps
                unsubscribe_remove_cable();
                m2m2UartTransferClass.is_remove_initiated = true;
                // The modal message comes after the flag is set, so the removal is already
                // recorded while the user reads it.
                MetroMessageBox.Show(this, "The USB cable can be removed.", "Remove Cable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                toolStripStatusLabel1.Text = "CABLE CAN BE REMOVED";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in remove cable functionality";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        /// <summary>
        /// Unsubscribes battery info and every active stream listed in fsSubscriberList, then turns
        /// off USB power. Reconnect_Watch turns it back on with USB_pwr_enable.
        /// </summary>
        private void unsubscribe_remove_cable()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //Prepare for Remove cable..Stop the file system and unsubscribe for the running app
                //unsubscribe for battery info
                m2m2UartTransferClass.Bat_UnSub();

                //to unusbscribe all the subscribed sensor apps while removing cable
                m2m2UartTransferClass.unsubscriberList.Clear();

                // unsubscriberList was emptied just before this, so the resubscribe step in
                // Reconnect_Watch sees only entries added from here on.
                if (!(m2m2UartTransferClass.fsSubscriberList.Count < 1))
                {
                    foreach (string sensor_app in m2m2UartTransferClass.fsSubscriberList)
                    {
                        if (sensor_app == "SENSORADPD_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        }

                        // This display-style name, including its leading space, also maps to the
                        // ADPD application type. subscribe_reconnect_cable has no matching case
                        // for it.
                        if (sensor_app == " LONG RANGE PROXIMITY")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        }
                        if (sensor_app == "SENSORADXL_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                        }
                        if (sensor_app == "SYNC_DATA_ADXL_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                        }
                        if (sensor_app == "PPG_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                        }
                        if (sensor_app == "SENSORECG_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION;
                        }
                        if (sensor_app == "SENSOREDA_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                        }
                        if (sensor_app == "TEMPERATURE_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        }
                        if (sensor_app == "PEDO_APPLICATION")
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION;
                        }
                        // ADP and AGC entries are skipped. For example, "SENSOREDA_APPLICATION"
                        // leads to Stream_UnSub only if subscriberList contains
                        // "SENSOREDA_APPLICATION", the ToString of that enum member.
                        if (sensor_app != "ADP_APPLICATION" && sensor_app != "AGC_APPLICATION")
                        {
                            if (m2m2UartTransferClass.subscriberList.Contains(m2m2CommandSerializer.ApplicationType.ToString()))
                            {
                                m2m2UartTransferClass.Stream_UnSub();
                            }
                        }
                    }
                }
                //Disable PM power to remove the USB Cable
                m2m2UartTransferClass.USB_pwr_disable();
                //Reset wait cusror to default
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // An exception here skips the rest of the loop and the USB power-off.
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in unsubscribe remove cable functionality";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }
        /// <summary>
        /// Loads the ADPD configuration for the 1851 part. It is refused while the ADPD stream is
        /// listed in sensorList. On success, clock calibration and slot setup follow.
        /// </summary>
        private void OnLoad1851DcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A running ADPD stream blocks the load. This early return leaves the wait cursor
                // set.
                if (m2m2UartTransferClass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    //When streaming is on,Do not allow to load cfg
                    MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                bool is_load = false;

                // Load_configuration takes no argument, so Dev_ID must be assigned before it is
                // called.
                m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ECG_PPG_185;
                //set device id byte as 4 in the given packet and send to communicate with system components
                is_load = m2m2UartTransferClass.Load_configuration();

                //check for load configuration success/failure status and display Message Box UI
                if (!is_load)
                {
                    toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroMessageBox.Show(this, "Load 1851 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Clock_calibration and then set_slot run only after a successful load.
                    m2m2UartTransferClass.Clock_calibration();
                    m2m2UartTransferClass.set_slot();
                    // Success is reported through driverClass.calibrationStatus with
                    // MESSAGE_PAUSE, not through a message box as in the 108 and 188 handlers.
                    driverClass.calibrationStatus("Loaded 1851 DCFG successfully ", "Load DCFG Success", driverClass.MESSAGE_PAUSE);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the cursor is not reset here.
                Console.WriteLine("Exception in loading 1851dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 1851dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Same steps as the 1851 handler, but with the ECG-only 185 device ID.
        /// </summary>
        private void OnLoad1852DcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (m2m2UartTransferClass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    //When streaming is on,Do not allow to load cfg
                    MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }
                bool is_load = false;

                // The device ID differs from the 1851 handler only in this enum value.
                m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ECG_185;
                is_load = m2m2UartTransferClass.Load_configuration();
                if (!is_load)
                {
                    toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroMessageBox.Show(this, "Load 1852 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    m2m2UartTransferClass.Clock_calibration();
                    m2m2UartTransferClass.set_slot();
                    // Success is reported through calibrationStatus, as in the 1851 handler.
                    driverClass.calibrationStatus("Loaded 1852 DCFG successfully ", "Load DCFG Success", driverClass.MESSAGE_PAUSE);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in loading 1852dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 1852dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Loads the 108 configuration. Unlike the 185x handlers, it reports success in a modal
        /// MetroMessageBox.
        /// </summary>
        private void OnLoad108DcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool is_load = false;
                if (m2m2UartTransferClass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    //When streaming is on,Do not allow to load cfg
                    MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }
                // Dev_ID is set just before Load_configuration, which reads it.
                m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                is_load = m2m2UartTransferClass.Load_configuration();
                if (!is_load)
                {
                    toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroMessageBox.Show(this, "Load 108 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Clock calibration and slot setup run only after a successful load.
                    m2m2UartTransferClass.Clock_calibration();
                    m2m2UartTransferClass.set_slot();
                    MetroMessageBox.Show(this, "Loaded 108 DCFG successfully ", "Load DCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in loading 108dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 108dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Loads the 188 configuration using the same steps as the 108 handler with a different
        /// device ID.
        /// </summary>
        private void OnLoad188DcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool is_load = false;
                if (m2m2UartTransferClass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    //When streaming is on,Do not allow to load cfg
                    MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }
                // Dev_ID is set just before Load_configuration, which reads it.
                m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_188;
                is_load = m2m2UartTransferClass.Load_configuration();
                if (!is_load)
                {
                    toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroMessageBox.Show(this, "Load 188 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Clock calibration and slot setup run only after a successful load.
                    m2m2UartTransferClass.Clock_calibration();
                    m2m2UartTransferClass.set_slot();
                    MetroMessageBox.Show(this, "Loaded 188 DCFG successfully ", "Load DCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in loading 188dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 188dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }
    }
}

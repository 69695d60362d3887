/*
 * Polls the bridge on a background thread about once a second, publishes each result to the
 * config-support object, and reacts to flags that other code sets on uarttransferclass: cable
 * removal, FS errors, log start and stop, the "A" button and an unresponding target.
 * Enable_Controls and Disable_Controls move onto the UI thread and switch menus and external views
 * according to the open-view flags on m_driverclass. Disable_Controls sets cable_removed, which
 * the loop reads so it does not disable twice, and which Enable_Controls reads to restore the
 * status text after a reconnect. Disconnect stops polling and tears down subscriptions, logging
 * and windows. It then calls Reset_disconnect, which clears queues, labels, menus and the open and
 * high-level flags so that the next connection starts from defaults.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using System.Management;
using MetroFramework;
using MetroFramework.Forms;
using System.IO.Ports;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.Register;
using Analog.ASICBridge.UartBridge;
using Analog.CfgSupport;
using Analog.NetworkDataTransfer;
using Analog.Views;

namespace VSM_Tool
{
    /// <summary>
    /// Main UI Window
    /// </summary>
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Thread to detect the Hardware status
        /// </summary>
        private void UART_IsAlive_Thread_Main()
        {
            // The loop ends when UART_IsAlive_ThreadActive is false at the top of a pass, or when
            // a branch below returns. Because every full pass ends with a one-second sleep, a flag
            // set elsewhere is acted on up to about a second later.
            while (UART_IsAlive_ThreadActive)
            {
                
                // True means the bridge answered this probe. The value drives every branch of this
                // pass.
                bool UARTResp = uarttransferclass.UART_IsAlive_Thread();
              
                // Publishes the probe result so that code holding m_cfgsupport sees the current
                // link state.
                m_cfgsupport.BridgeConnectionStatus = UARTResp;

                // A failed probe is treated as cable removal. The flag set here is read later in
                // this pass and by Disable_Controls to choose the status text.
                if (!UARTResp)
                {
                    
                    uarttransferclass.is_cable_removed = true;

                    var temp = SerialPort.GetPortNames();
                }
                else
                {
                    uarttransferclass.is_cable_removed = false;
                }

                // Returning here ends the polling thread, so no later check in this method runs
                // until polling is started again.
                if ((!UARTResp && !is_FWupdate_selected) && (uarttransferclass.is_cable_removed == false))
                {
                   
                    MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target", "Target not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }

                // While the logging window is open, its view is refreshed on every pass.
                if (uarttransferclass.is_Logging_opened == true)
                {
                    FS_Sub.Logging_Update();
                }

                // After a reconnect with a good probe, the UI is re-enabled on every pass until
                // Enable_Controls clears is_reconnect_device. It does that only when cable_removed
                // is set and no Get Log is open.
                if (UARTResp == true && uarttransferclass.is_reconnect_device == true)
                {
                    Enable_Controls();
                    
                }

                else if (UARTResp == false && uarttransferclass.is_cable_removed == true)
                {
                    // Controls are disabled only for a removal the user started, and only once.
                    // Disable_Controls sets cable_removed to true, so later passes skip this call
                    // until Enable_Controls clears cable_removed again.
                    if (cable_removed == false && uarttransferclass.is_remove_initiated == true)
                    {
                        Disable_Controls();
                    }
                    // is_initial gates a one-time reaction to a removal. It is cleared at the end
                    // of this block and set again by Enable_Controls after a reconnect.
                    if (is_initial)
                    {
                        if (uarttransferclass.is_LogfileOpen == true)
                        {
                            // A removal the user did not start leads to a full disconnect. With
                            // is_pm_failed true, Disconnect skips the battery unsubscribe and the
                            // pedometer stop, both of which send commands to the target.
                            if (uarttransferclass.is_remove_initiated == false)
                            {
                                uarttransferclass.is_not_responding = false;
                                is_pm_failed = true;
                                Disconnect();
                                // Returning ends this polling thread. Disconnect has already
                                // called UART_IsAlive_ThreadStop.
                                return;
                            }
                            else
                                MetroMessageBox.Show(new MainWindow(), "Cable has been removed. The system will keep logging. To stop logging, reconnect the cable again", "Cable Removed", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }

                        else
                        {
                            // This is the same rule as the logging case above: an unplanned loss
                            // disconnects, while a planned removal only informs the user.
                            if (uarttransferclass.is_remove_initiated == false)
                            {
                                uarttransferclass.is_not_responding = false;
                                is_pm_failed = true;
                                Disconnect();
                                return;
                            }
                            else
                                MetroMessageBox.Show(new MainWindow(), "Cable has been removed. Reconnect the cable to take the control again", "Cable Removed", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                        // This is reached only on the information path, so the message box is
                        // shown once per removal.
                        is_initial = false;
                    }
                }

                // is_retry is only logged and cleared here. No other action in this method depends
                // on it.
                if (uarttransferclass.is_retry == true)
                {
                    Console.WriteLine("is_retry");
                    uarttransferclass.is_retry = false;  
                }

                // The flag is cleared before the box is shown, so the error is reported once. The
                // box is shown on the UI thread through Invoke. The return then ends polling
                // without disconnecting.
                if (uarttransferclass.is_FS_error == true)
                {
                    Console.WriteLine("is_FS_error");
                    uarttransferclass.is_FS_error = false;
                    Invoke(new MethodInvoker(() => MetroMessageBox.Show(this, "FS Error\nCheck connections or Reset target", "FS Error", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                    return;
                }

                // Enable_Controls runs while the flag is still true, so its last block refreshes
                // the logging view and clears the flag. The flag is cleared again here, and the
                // information box follows.
                if (uarttransferclass.is_log_stop_btn_A == true)
                {

                    Enable_Controls();
                    uarttransferclass.is_log_stop_btn_A = false;
                    MetroMessageBox.Show(this, "\"A\" button pressed", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // if pedometer is closed
               
                if (uarttransferclass.is_pedometer_close || uarttransferclass.is_log_stopped || uarttransferclass.is_log_started || uarttransferclass.is_log_stop_btn_A)
                {
                    // Any of these events re-enables the UI. Enable_Controls clears is_log_started
                    // and is_log_stopped after updating the Remove Cable item, so those two
                    // trigger once. is_pedometer_close is not cleared in the shown code, so while
                    // it stays set the UI is re-enabled on every pass.
                    Enable_Controls();
                }
        

                // The target stopped responding. The message shows the last response text, or a
                // shutdown notice when is_turnedoff is set, and the watch is then disconnected.
                if (uarttransferclass.is_not_responding == true)
                {
                    DialogResult dialogResult;
                    if (uarttransferclass.is_turnedoff == false)
                    {
                        // The box is shown on the window's thread (Invoke, as Disconnect does); a new
                        // TopMost form is used as the owner so the box shows above every window.
                        dialogResult = (DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show(new Form { TopMost = true }, uarttransferclass.m_Response + "\nPlease Reset the Watch", "Reset & Connect the Watch", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    }
                    else
                    {
                        dialogResult = (DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show(new Form { TopMost = true }, "Watch will be disconnected as it went to shutdown", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation)));

                    }
                    // is_pm_failed is set before Disconnect, and is_not_responding is still true
                    // during the call. So Disconnect's checks skip the battery unsubscribe and the
                    // pedometer stop, which would otherwise address a target that does not answer.
                    uarttransferclass.is_turnedoff = false;
                    uarttransferclass.is_retry = false;
                    is_pm_failed = true;
                    Disconnect();
              
                    // Cleared again after Disconnect returns. Disconnect also clears it, so the
                    // next pass starts without the error state.
                    uarttransferclass.is_not_responding = false;
                    uarttransferclass.m_Response = "";
                }
               
                // Sets the one-second interval between probes and flag checks.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Enable Control based on the flags set
        /// </summary>
        public void Enable_Controls()
        {
            // Calls from the polling thread are re-run on the UI thread. Invoke waits until the UI
            // update finishes, so the caller sees the controls already enabled.
            if (InvokeRequired)
            {
                var d = new Enable_ControlsCallback(Enable_Controls);
              
                Invoke(d, new object[] { });
            }
            else
            {
                // The views singleton is fetched again on each call before any external view is
                // updated.
                m_views = ViewsMEFHandler.Instance;
                
                exitToolStripMenuItem.Enabled = true;
                viewToolStripMenuItem.Enabled = true;
                logToolStripMenuItem.Enabled = true;
                toolsToolStripMenuItem.Enabled = true;

                // Loading a DCFG is offered only when the connected device is not a chest strap.
                if (!uarttransferclass.is_Cheststrap_device)
                {
                    loadDCFGToolStripMenuItem.Enabled = true;
                }

                else
                {
                    loadDCFGToolStripMenuItem.Enabled = false;
                }

                // Each open view is switched back on by name. These names must match the ones
                // Disable_Controls passes with false, or a view stays disabled after a reconnect.
                if (m_driverclass.is_adpdopen)
                {
                    // To update external view
                    m_views.Update("ADPD Device", true);
                    
                }

                if (m_driverclass.is_lrpopen)
                {
                    // To update external view
                    m_views.Update("Long Range Proximity", true);
                }

                if (m_driverclass.is_angleopen)
                {
                    // To update external view
                    m_views.Update("Angle Device", true);
                }

                if (m_driverclass.is_smokeopen)
                {
                    // To update external view
                    m_views.Update("Smoke Device", true);
                }

                if (m_driverclass.is_gestureopen)
                {
                    // To update external view
                    m_views.Update("Gesture Device", true);
                }

                if (m_driverclass.is_adxlopen)
                {
                    // To update external view
                    m_views.Update("ADXL Device", true);
                    // The pedometer view is shown again when it was opened and either the ADXL or
                    // the PPG view is open. Disable_Controls hides it only from the PPG branch.
                    if (uarttransferclass.is_pedo_opened == true)
                    {
                        uarttransferclass.visible_on_pedometer();
                    }
                }

                if (m_driverclass.is_ecgopen)
                {
                    // To update external view
                    m_views.Update("AD8233 ECG App", true);

                }

                if (m_driverclass.is_edaopen)
                {
                    // To update external view
                    m_views.Update("EDA App", true);
                }

                if (m_driverclass.is_ppgopen)
                {
                    // To update external view
                    m_views.Update("PPG View", true);
                    if (uarttransferclass.is_pedo_opened == true)
                    {
                        uarttransferclass.visible_on_pedometer();
                    }
            
                }

                if (m_driverclass.is_ppg_ecgopen)
                {
                    // To update external view
                    m_views.Update("PPG ECG View", true);

                }
                if (m_driverclass.is_ecg_edaopen)
                {
                    // To update external view
                    m_views.Update("AD7689 View", true);

                }
                // Shows the logging window again. Disable_Controls hides it but leaves
                // is_Logging_opened set.
                if (uarttransferclass.is_Logging_opened == true)
                {
                    FS_Sub.Show();
                }

                if (uarttransferclass.is_releaseNote_Opened == true)
                {
                    // An exception from showing the release note is logged and swallowed, so the
                    // remaining steps still run.
                    try
                    {
                        releasenote.Show();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception in release note " + e);
                    }
                }

                // Starting a log enables Remove Cable, and stopping a log disables it. Each flag
                // is one-shot and is cleared once it has been handled.
                if (uarttransferclass.is_log_started == true)
                {
                    removeCableToolStripMenuItem.Enabled = true;
                    uarttransferclass.is_log_started = false;
                }

                if (uarttransferclass.is_log_stopped == true)
                {
                    removeCableToolStripMenuItem.Enabled = false;
                    uarttransferclass.is_log_stopped = false;
                }

                // cable_removed is set by Disable_Controls, so this block runs only when a call to
                // Disable_Controls preceded this one.
                if (cable_removed == true)
                {
                    // When ps_version is not "0.0.0", the status reads Connected. When it is
                    // "0.0.0" and the VSM_TYPE setting is "HC", the status reports that the sensor
                    // board processor is not connected. Otherwise the text is left as it is.
                    if (ps_version != "0.0.0")
                    {
                        toolStripStatusLabel1.Text = "Connected";
                    }

                    else
                    {
                        if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                        {
                            toolStripStatusLabel1.Text = "Sensor board processor is not connected";

                        }
                    }


                    turnOFFWatchToolStripMenuItem.Enabled = true;
                    disconnectToolStripMenuItem.Enabled = true;
                    // While Get Log is open, the removal state is kept, so this restore runs again
                    // on a later call. Otherwise is_initial is re-armed for the next removal, and
                    // clearing is_reconnect_device stops the loop's repeated re-enable.
                    if (!uarttransferclass.is_GetLogOpen)
                    {
                        is_initial = true;
                        cable_removed = false;
                        uarttransferclass.is_reconnect_device = false;
                    }
                }

                // The logging view is refreshed for an "A" button stop only when a log file is
                // open, and the flag is cleared either way.
                if (uarttransferclass.is_log_stop_btn_A == true)
                {
                    if (uarttransferclass.is_LogfileOpen == true)
                    {
                        FS_Sub.Logging_Update();
                    }
                    uarttransferclass.is_log_stop_btn_A = false;
                }
            }


        }

        /// <summary>
        /// Controls to be disabled when cable removed, Get Log is going on etc..
        /// </summary>
        public void Disable_Controls()
        {
            // Same marshalling as Enable_Controls: a call from the polling thread blocks until the
            // UI thread has applied the changes.
            if (InvokeRequired)
            {
                var d = new Disable_ControlsCallback(Disable_Controls);
                Invoke(d, new object[] { });
            }
            else
            {
                m_views = ViewsMEFHandler.Instance;
                // The top-level menus are disabled whatever the reason. Reset_disconnect or
                // Enable_Controls turns them back on.
                disconnectToolStripMenuItem.Enabled = false;
                turnOFFWatchToolStripMenuItem.Enabled = false;
                disconnectToolStripMenuItem.Enabled = false;
                exitToolStripMenuItem.Enabled = false;
                viewToolStripMenuItem.Enabled = false;
                logToolStripMenuItem.Enabled = false;
                toolsToolStripMenuItem.Enabled = false;
                loadDCFGToolStripMenuItem.Enabled = false;
                


                // Cable removal takes precedence over Get Log for the status text. BLE wording is
                // used when the link is over BLE.
                if (uarttransferclass.is_cable_removed)
                {
                    
                    if (!uarttransferclass.is_BLE_connected)
                    {
                        toolStripStatusLabel1.Text = "CABLE REMOVED";
                    }

                    else
                    {
                        toolStripStatusLabel1.Text = "BLE Dongle REMOVED";
                    } 
                    
  

                    // Remove Cable stays enabled while the cable is removed, unlike the other
                    // menus.
                    removeCableToolStripMenuItem.Enabled = true;

                    // The NAND flash size timer is stopped while the target is unreachable or Get
                    // Log is busy, and it is stopped only if it is running.
                    if (nand_flash_size_check_timer.Enabled)
                    {
                        nand_flash_size_check_timer.Stop();
                        Console.WriteLine("Disable_Controls 1");
                    }

                }

                else if (uarttransferclass.is_GetLogOpen)
                {
                    toolStripStatusLabel1.Text = "Get log is in progress";
                    if (nand_flash_size_check_timer.Enabled)
                    {
                        nand_flash_size_check_timer.Stop();
                        Console.WriteLine("Disable_Controls 2");
                    }

                }

                // Only when both hold does reconnecting become possible, and the log window is
                // hidden.
                if (uarttransferclass.is_cable_removed && uarttransferclass.is_GetLogOpen)
                {
                    reconnectDeviceToolStripMenuItem.Enabled = true;
                    uarttransferclass.log_window_hide();
                }

                if (uarttransferclass.is_releaseNote_Opened == true)
                {
                    try
                    {
                        releasenote.Hide();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception in release note " + e);
                    }
                }

                // Marks controls as disabled. The loop uses this flag to avoid disabling again,
                // and Enable_Controls uses it to restore the status text and reset the removal
                // state.
                cable_removed = true;
                 
                // Example: if is_adpdopen is true and the ADPD view's is_highlevelopen is false,
                // the ADPD external view is switched off and highlevelwindow is hidden. If
                // is_highlevelopen is true, the view is switched off but its window stays visible.
                if (m_driverclass.is_adpdopen)
                {
                    // To update external view
                    m_views.Update("ADPD Device", false);
                    if (m_adpdView.is_highlevelopen == false)
                    {
                        highlevelwindow.Visible = false;
                    }
                }

                if (m_driverclass.is_smokeopen)
                {
                    // To update external view
                    m_views.Update("Smoke Device", false);
                    if (m_smokeView.is_highlevelopen == false)
                    {
                        highlevelwindow_smoke.Visible = false;
                    }
                }
                

                if (m_driverclass.is_gestureopen)
                {
                    // To update external view
                    m_views.Update("Gesture Device", false);
                    if (uarttransferclass.is_gesture_highlevel_opened == false)
                    {
                        highlevelwindow_gesture.Visible = false;
                    }
                }

                if (m_driverclass.is_ecgopen)
                {
                    // To update external view
                    m_views.Update("AD8233 ECG App", false);

                }

                if (m_driverclass.is_edaopen)
                {
                    // To update external view
                    m_views.Update("EDA App", false);
                }

                // The pedometer is hidden only from the PPG branch. Enable_Controls shows it again
                // from either the ADXL or the PPG branch.
                if (m_driverclass.is_ppgopen)
                {
                    // To update external view
                    m_views.Update("PPG View", false);
                    if (uarttransferclass.is_pedo_opened == true)
                    {
                        uarttransferclass.visible_off_pedometer();
                    }
                }

                if (m_driverclass.is_ppg_ecgopen)
                {
                    // To update external view
                    m_views.Update("PPG ECG View", false);

                }
                if (m_driverclass.is_ecg_edaopen)
                {
                    // To update external view
                    m_views.Update("AD7689 View", false);

                }
                // Hides the logging window. is_Logging_opened stays true, so Enable_Controls shows
                // it again.
                if (uarttransferclass.is_Logging_opened == true)
                {
                    FS_Sub.Hide();
                }
            }
        }
        /// <summary>
        /// Disconnect the UART bridge
        /// </summary>
        public bool Disconnect()
        {
            // statusStrip1 decides whether to marshal. The invoked call's return value is
            // discarded. Once the Invoke returns, the calling thread still resets the cursor and
            // returns true.
            if (statusStrip1.InvokeRequired)
            {
                var d = new DisconnectCallback(Disconnect);

                Invoke(d, new object[] { });
            }
            else
            {
                toolStripStatusLabel1.Text = "Disconnecting...";

                // Sends Escape twice to the active window before teardown. This can dismiss up to
                // two open drop-downs or dialogs.
                SendKeys.Send("{ESC}");
                SendKeys.Send("{ESC}");

                // Polling is stopped before the shared state below is cleared.
                UART_IsAlive_ThreadStop();
                uarttransferclass.viewlist.Clear();
                uarttransferclass.is_low_touch = false;
                uarttransferclass.is_low_touch_support = false;
                uarttransferclass._currentbatterylevel = -1;

                Connection_Established = false;

                // The console window is closed only if it is open. Failures are logged so the
                // disconnect continues.
                if (DataTrack.is_debug_open == true)
                {
                    try
                    {
                        uarttransferclass.close_consolewindow();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception in Disconnect " + e);
                    }
                }

                // The test command window is reset to defaults, closed, and marked closed, so a
                // later connection opens it fresh.
                if (m_driverclass.is_testcommandopen)
                {
                    m_TestCommand.Reset_Default_settings();
                    m_TestCommand.Hide();
                    m_TestCommand.Close();
                    m_driverclass.is_testcommandopen = false;
                }

                // If raw data is being saved, that logging is stopped before the link state is
                // cleared.
                if (uarttransferclass.is_save_rawdata)
                {
                    No_ps_stoplogging();
                }

                // The battery unsubscribe command is sent only when the target still responds and
                // no power-management failure was flagged. The polling loop sets one or both flags
                // when the target is lost.
                if (!uarttransferclass.is_not_responding)
                {
                    if (!is_pm_failed)
                    {
                        uarttransferclass.Bat_UnSub();
                    }
                }

                // With a log file open, the FS stream is unsubscribed and logging is stopped.
                // Failures are logged so the remaining teardown still runs.
                if (uarttransferclass.is_LogfileOpen)
                {
                    try
                    {
                        FS_Sub.UnSub_FS();
                        FS_Sub.Stop_Logging();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception: " + e);
                    }
                }

                // Any FS subscription still listed is unsubscribed. When a log file was open, this
                // calls UnSub_FS a second time.
                if (uarttransferclass.FS_SUB_List.Count >= 1)
                {
                    FS_Sub.UnSub_FS();
                }

                if (uarttransferclass.is_Logging_opened == true)
                {
                    FS_Sub.UI_UnCheck_FS();
                    FS_Sub.Hide();
                }

                if (uarttransferclass.is_log_window_open == true)
                {
                    uarttransferclass.Close_Getlog_window();
                }

                if (uarttransferclass.is_about_window_open == true)
                {
                    Debuginfo.Close();
                    uarttransferclass.is_about_window_open = false;
                }

                // Marks the ADPD form as closed when the ADPD view was open.
                if (m_driverclass.is_adpdopen == true)
                {
                    uarttransferclass.is_adpd_formclosed = true;
                }
                // The pedometer stop command follows the same rule as the battery unsubscribe. The
                // pedometer window is closed below in every case.
                if (!uarttransferclass.is_not_responding)
                {
                    if (uarttransferclass.is_pedo_opened == true)
                    {
                        if (!is_pm_failed)
                        {
                            uarttransferclass.Pedometer_Stop();
                        }
                    }
                }

                if (uarttransferclass.is_pedo_opened == true)
                {
                    uarttransferclass.close_pedometerwindow();
                    uarttransferclass.is_pedo_opened = false;
                }

                // Firmware version parts are zeroed and the firmware update menu is re-enabled for
                // the disconnected state.
                Major = 0; Minor = 0; Patch = 0;
                firmwareUpdateToolStripMenuItem.Enabled = true;
                uarttransferclass.is_not_responding = false;
                uarttransferclass.is_Logging_opened = false;
                uarttransferclass.m_Response = "";
                Connect.Connected_comport = "";
                // External views are cleaned up and the EQ thread is stopped before
                // Reset_disconnect clears the lists and flags those parts used.
                m_views.CleanUp();
                uarttransferclass.EQ_Thread_stop();
                uarttransferclass.is_remove_initiated = false;
                t.Stop();
                m_udp.CurrentViewName = "No View";
                t.Interval = 5;
                m_udp.isconnected = false;
                // Reset_disconnect clears the high-level flags read below, so the checks after
                // this call see the reset values.
                Reset_disconnect();
                // Every form owned by the main window is hidden, not closed.
                foreach (System.Windows.Forms.Form frm in OwnedForms)
                {
                    frm.Hide();
                }
                // The ADPD window group is hidden unless the ADPD view's high-level flag is set.
                // Reset_disconnect does not clear that flag. Failures hiding powercalc or Reg_Dump
                // are logged.
                if (m_adpdView.is_highlevelopen == false)
                {
                    highlevelwindow.Hide();
                    highlevelwindow_LRP.Hide();
                    try
                    {
                        powercalc.Hide();
                        Reg_Dump.Hide();
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Exception in ADPD ");
                    }

                }

                // Reset_disconnect has just cleared this flag and the angle, smoke and gesture
                // flags, so these four window groups are hidden on every disconnect.
                if (uarttransferclass.is_lrp_highlevelopen == false)
                {
                    highlevelwindow_LRP.Hide();
                    powercalc_LRP.Hide();
                    reg_dump_lrp.Hide();
                }
                if (uarttransferclass.is_Angle_highlevelopen == false)
                {
                    AngleHighlevel.Hide();
                    powercalc_angle.Hide();
                    reg_dump_angle.Hide();
                }
                if (uarttransferclass.is_smoke_highlevel_opened == false)
                {
                    SmokeHighlevel.Hide();
                    powercalc_smoke.Hide();
                    reg_dump_smoke.Hide();
                }

                if (uarttransferclass.is_gesture_highlevel_opened == false)
                {
                    highlevelwindow_gesture.Hide();
                    powercalc_gesture.Hide();
                    reg_dump_gesture.Hide();
                }

                // The ADXL high-level window is hidden unless its own flag is set.
                // Reset_disconnect does not change that flag.
                if (m_adxlView_is_highlevelopen == false)
                {
                    ADXL_highlevel.Hide();
                }

                if (uarttransferclass.is_releaseNote_Opened == true)
                {
                    releasenote.Hide();
                }

                // The EEPROM window is hidden and closed only when it is marked open.
                if (uarttransferclass.is_EEPROMwindow_Opened)
                {
                    m_EEPROM.Hide();
                    m_EEPROM.Close();
                }

                // The cloud options instance is fetched only if none is held yet. Its credentials
                // are then cleared with false.
                if (m_options == null)
                {
                    m_options = CloudOption.Instance;
                }
                m_options.clear_credentials(false);

                // The stats window is reset, hidden and closed. Its open flag is not cleared in
                // this method.
                if (m_driverclass.is_statsopen == true)
                {
                    Stats.DefaultSettings();
                    Stats.Hide();
                    Stats.Close();
                }

                // The calibration window is reset and hidden rather than closed, and its flag is
                // cleared.
                if (m_driverclass.is_calibrationopen == true)
                {
                    Console.WriteLine("Calibration window closed");
                    m_calibration.calib_default_settings();
                    m_calibration.Hide();
                    m_driverclass.is_calibrationopen = false;
                }

                // The operation window is reset to default math settings, closed, and its flag is
                // cleared.
                if (m_driverclass.is_operationopen == true)
                {
                    m_operation.Default_MathSettings();
                    m_operation.Hide();
                    m_operation.Close();
                    m_driverclass.is_operationopen = false;
                }
            }
            // Runs on both the marshalled and the direct path, and the method returns true in
            // either case.
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Reset to default when disconnected.
        /// </summary>
        private void Reset_disconnect()
        {
            // The COM port is cleared here when boot mode is not set. Disconnect has already
            // cleared it before this call.
            if(FlashProgrammer.is_bootmode_notset)
            {
                Connect.Connected_comport = "";

            }
            // Responses, play lists and sensor lists are emptied so that a new connection does not
            // read entries from the last one.
            uarttransferclass.Clear_ResponseQueue();
            uarttransferclass.Play_List.Clear();
            uarttransferclass.sensor_list.Clear();

            // Device information labels return to their placeholder text, and copying is disabled
            // until a device is connected.
            lbl_Bridge.Text = "";
            lbl_Comport.Text = "--";
            lbl_Sensor.Text = "";
            lbl_Bat_lvl.Text = "--";
            lbl_fw_version.Text = "--";
            lbl_PS_Version.Text = "--";
            lbl_hardwareID.Text = "--";
            ts_lbldeviceID.Text = "--";
            lbl_Evalboard.Text = "--";
            ts_copy.Enabled = false;
            lbl_bomID.Text = "--";
            lbl_batch.Text = "--";
            lbl_batterystatus.Text = "";
            lbl_sensorname.Text = "";
            // Battery indicators are cleared together with the battery labels.
            errorProvider_Bat_Full.Clear();
            errorProvider_Bat_Critical.Clear();
            errorProvider_Bat_Low.Clear();

            t.Stop();

            // Menus are put into the disconnected state: Connect is enabled, and the commands that
            // need a target are disabled.
            toolStripStatusLabel1.Text = "Disconnected";
            removeCableToolStripMenuItem.Text = "Remove Cable";
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            cloudUploadToolStripMenuItem.Enabled = false;
            optionsToolStripMenuItem1.Enabled = false;

            // The View drop-down stays usable, but every entry in it is disabled until a new
            // connection enables them.
            viewToolStripMenuItem.DropDown.Enabled = true;
            foreach (ToolStripItem menu in viewToolStripMenuItem.DropDownItems)
            {
                menu.Enabled = false;
            }
            pb_bat.Visible = false;
            uarttransferclass.is_not_responding = false;
            fSToolStripMenuItem.Enabled = false;
            startDebugDataToolStripMenuItem.Text = "Start Debug Record";
            consoleViewToolStripMenuItem.Enabled = false;
            EEPROMToolStripMenuItem.Enabled = false;
            debugInfoToolStripMenuItem.Enabled = false;
            turnOFFWatchToolStripMenuItem.Enabled = false;
            startLoggingToolStripMenuItem.Text = "Start Logging";
            startLoggingToolStripMenuItem.Enabled = false;
            stopLoggingToolStripMenuItem.Enabled = false;
            getLogFileToolStripMenuItem1.Enabled = false;
            removeCableToolStripMenuItem.Enabled = false;
            disconnectToolStripMenuItem.Enabled = false;
            cloudUploadToolStripMenuItem.Enabled = false;
            optionsToolStripMenuItem1.Enabled = false;
            reconnectDeviceToolStripMenuItem.Enabled = false;
            loadDCFGToolStripMenuItem.Enabled = false;

            // The view-open flags are cleared. Enable_Controls and Disable_Controls read these
            // flags, so after a disconnect they update no external views.
            m_driverclass.is_adpdopen = false;
            
            m_driverclass.is_smokeopen = false;
            m_driverclass.is_lrpopen = false;
            m_driverclass.is_adxlopen = false;
            m_driverclass.is_angleopen = false;
            m_driverclass.is_ecgopen = false;
            m_driverclass.is_ppgopen = false;
            m_driverclass.is_edaopen = false;
            m_driverclass.is_ppg_ecgopen = false;
            m_driverclass.is_ecg_edaopen = false;
            uarttransferclass.is_ppg_highlevel_opened = false;
            uarttransferclass.is_GetLogOpen = false;
            uarttransferclass.is_LogfileOpen = false;
            uarttransferclass.is_Remove_Log = false;
            uarttransferclass.is_Remove_Log = false;

            // The high-level window flags are cleared here. Disconnect's later checks on the LRP,
            // angle, smoke and gesture flags therefore always hide those windows.
            uarttransferclass.is_adxl_highlevel_opened = false;
            uarttransferclass.is_adpd_highlevel_opened = false;
            uarttransferclass.is_lrp_highlevelopen = false;
            uarttransferclass.is_Angle_highlevelopen = false;
            uarttransferclass.is_smoke_highlevel_opened = false;
            uarttransferclass.is_gesture_highlevel_opened = false;
            uarttransferclass.is_ADPD185_device = false;
            uarttransferclass.is_ADPD107_device = false;
            // Firmware status and the register and register-logging flags for each sensor are
            // reset.
            uarttransferclass.firmware_status = false;
            uarttransferclass.Log_Reg_ADPD = false;
            uarttransferclass.Log_Reg_ADXL = false;
            uarttransferclass.Log_Reg_ECG = false;
            uarttransferclass.Log_Reg_EDA = false;
            uarttransferclass.Log_Reg_PPG = false;
            uarttransferclass.Reg_ADPD = false;
            uarttransferclass.Reg_ADXL = false;
            uarttransferclass.Reg_ECG = false;
            uarttransferclass.Reg_EDA = false;
            uarttransferclass.Reg_PPG = false;
            // The top-level menus are re-enabled, since Disable_Controls may have turned them off
            // during a removal.
            viewToolStripMenuItem.Enabled = true;
            logToolStripMenuItem.Enabled = true;
            toolsToolStripMenuItem.Enabled = true;
            // Clearing FS_SUB_List means a later Disconnect finds no FS subscriptions left to
            // unsubscribe.
            uarttransferclass.FS_SUB_List.Clear();
            uarttransferclass.Subscribe_List.Clear();
            uarttransferclass.is_UART_connected = false;
           
            // When a power calculator is marked open, its width shrinks by its boost group box
            // width, and the flag is then cleared. Example: a width of 800 with a 200-wide box
            // becomes 600, and only once per open.
            if (powercalc.is_opened)
            {
                if (powercalc != null)
                    powercalc.Width -= powercalc.groupBox_Boost.Width;
            }
            powercalc.is_opened = false;
            // Only the LRP view's own high-level flag is reset here. The ADPD view's flag is left
            // as it is.
            m_lrpView.is_highlevelopen = false;
            if (powercalc_LRP.is_opened)
            {
                if (powercalc_LRP != null)
                    powercalc_LRP.Width -= powercalc_LRP.groupBox_Boost.Width;
            }
            powercalc_LRP.is_opened = false;

        
            
            
            if (powercalc_angle.is_opened)
            {
                if (powercalc_angle != null)
                    powercalc_angle.Width -= powercalc_angle.groupBox_Boost.Width;
            }
            powercalc_angle.is_opened = false;
           
            // The register and field binding lists are emptied so that register views bound to
            // them show no stale rows.
            m_rc.m_regBindingList.Clear();
            m_rc.m_fieldBindingList.Clear();
        }
    }
}

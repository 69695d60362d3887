/*
 * Tears down a device session when the user picks Disconnect from the tool strip, and wraps the
 * firmware-update menu action. The disconnect handler runs as one ordered sequence. It confirms
 * with the user if logging or raw-data saving is active, winds down logging and subscriptions
 * while the flags describing them are still set, then releases the bridge. Last, it resets the
 * many shared flags and lists on m2m2UartTransferClass, driverClass and the UDP object so a later
 * connect starts from a blank state. Any exception ends the sequence early, is logged with its
 * location, and still restores the Connect button.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Analog;
using Analog.ASICBridge.UartBridge;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using MetroFramework.Forms;
using MetroFramework;
using System.Runtime.Remoting.Channels;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm
    {
        #region Tool strip connect / disconnect
        /// <summary>
        /// disconnect tool strip item click
        /// </summary>
        /// <param name="sender">Object.</param>
        private void OnDisconnectToolStripMenuItemClicked(object sender)
        {
            try
            {
                // A null sender ends the handler before any prompt or state change, so callers
                // must pass a non-null object to trigger a disconnect.
                if (sender == null)
                {
                    return;
                }
             
            if (m2m2UartTransferClass.is_LogfileOpen == true)
            {
                // Here the warning omits "Logging will be stopped". When BLE is connected or the
                // lt file was found, the teardown below does not call Stop_Logging, so logging is
                // not actually halted by this disconnect.
                if (m2m2UartTransferClass.is_BLE_connected == true || m2m2UartTransferClass.is_lt_file_found == true)
                {
                    DialogResult msg = MetroMessageBox.Show(this, "Are you sure, Do you want to disconnect the wavetool", "Logging is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (msg == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    // This is the case where both is_BLE_connected and is_lt_file_found are false.
                    // The logging teardown below then calls UnSub_FS and Stop_Logging, hence the
                    // stronger warning.
                    DialogResult msg = MetroMessageBox.Show(this, "Are you sure, Logging will be stopped.\n Do you want to disconnect the wavetool", "Logging is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (msg == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
                // This check is separate from the log-file one, so with both a log file open and
                // raw-data saving on, the user sees two dialogs in a row, and Cancel on either
                // aborts with nothing changed.
                if(m2m2UartTransferClass.is_save_rawdata == true)
                {
                    DialogResult msg = MetroMessageBox.Show(this, "Are you sure, Do you want to disconnect the wavetool", "Logging is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (msg == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            Cursor.Current = Cursors.WaitCursor;
                // Two Escape keystrokes are queued to whichever window has focus before the
                // teardown starts.
                SendKeys.Send("{ESC}");
                SendKeys.Send("{ESC}");
            UARTIsAliveThreadStop();
            m2m2UartTransferClass._currentbatterylevel = -1;
                // is_Disconnect stays true only while the logging and file-system unsubscribe
                // steps below run; it is cleared again once they finish.
                m2m2UartTransferClass.is_Disconnect = true;
                m2m2UartTransferClass.Connection_Established = false;
            string LogPath = ApplicationDirectory + "log";
                toolStripStatusLabel1.Text = "Disconnecting...";
                lblPlatform.Text = "";
                m2m2UartTransferClass.viewlist.Clear();
                m2m2UartTransferClass.is_remove_initiated = false;
                m2m2UartTransferClass.isForceClosed = true;
                m2m2UartTransferClass.is_ppg_started = false;
                int ret = 0;
                // The optical/M3 check reads the VSM_TYPE app setting as a string, while the
                // branch further down reads the e_vsmtype enum; the two are separate sources.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" && m2m2UartTransferClass.MCU_Type == MCU_M3)
                {
                    m2m2CommandSerializer.Boost_status = 1;
                    m2m2UartTransferClass.ADPD_BOOST();
                }
                // Logging is wound down before the lt and BLE flags are cleared further down,
                // because each branch here depends on their current values.
                if (m2m2UartTransferClass.is_LogfileOpen)
                {
                    // A failure while stopping logging is only written to the console, so the rest
                    // of the disconnect still runs.
                    try
                    {
                        if (!m2m2UartTransferClass.is_lt_file_found)
                        {
                            if (m2m2UartTransferClass.is_BLE_connected == false)
                            {
                                this.loggingWindow.UnSub_FS();
                                this.loggingWindow.Stop_Logging();
                            }
                            else
                            {
                                this.loggingWindow.UI_UnCheck_FS();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception: " + ex);
                    }

                }
                else
                {
                    if (m2m2UartTransferClass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OPTICAL)
                    {
                        m2m2UartTransferClass.Bat_UnSub();
                    }
                }

                // This runs whether or not a log file was open, so UnSub_FS can be reached here
                // even after the logging branch above already called it.
                if (!m2m2UartTransferClass.is_lt_file_found)
                {
                    if (m2m2UartTransferClass.fsSubscriberList.Count >= 1)
                    {
                        loggingWindow.UnSub_FS();
                    }
                }

                if (m2m2UartTransferClass.is_Logging_opened == true)
                {
                    if (!m2m2UartTransferClass.is_lt_file_found)
                    {
                        loggingWindow.UI_UnCheck_FS();
                    }
                    loggingWindow.Hide();
                }
               
                // The low-touch flags, including is_lt_file_found, are reset only now because
                // every earlier branch still had to read them.
                m2m2UartTransferClass.is_Disconnect = false;
                m2m2UartTransferClass.is_low_touch = false;
                m2m2UartTransferClass.is_low_touch_support = false;
                m2m2UartTransferClass.is_max_file_create = false;
                m2m2UartTransferClass.is_lt_started = false;
                m2m2UartTransferClass.is_lt_file_found = false;
                if (m2m2UartTransferClass.is_pedo_opened)
                {
                    m2m2UartTransferClass.Pedometer_Stop();
                    m2m2UartTransferClass.close_pedometerwindow();
                    m2m2UartTransferClass.is_pedo_opened = false;
                }
                // Clearing the version numbers means firmware details from this device are not
                // carried into the next connection.
                Major = 0;
                Minor = 0;
                Patch = 0;
                m2m2UartTransferClass.collectRawData = false;
                m2m2UartTransferClass.is_xmlinitialized = false;

                Cursor.Current = Cursors.WaitCursor;
                if (DataTrack.is_debug_open)
                {
                    // Closing the debug console is guarded on its own so a failure there does not
                    // skip view cleanup and the bridge release.
                    try
                    {
                        m2m2UartTransferClass.close_consolewindow();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in Disconnect while closing console window " + ex);
                    }
                }

                DisableViews();
                toolStrip_Connect_Disconnect.Text = "Connect";
                toolStrip_Connect_Disconnect.Image = Properties.Resources.ToolStrip_Connect;
                m_views.CleanUp();
                // is_save_rawdata is still true at this point because it is only cleared much
                // later, so raw-data saving is stopped here when it was active.
                if (m2m2UartTransferClass.is_save_rawdata == true)
                {
                    No_ps_stoplogging();
                }
                m2m2UartTransferClass.EQ_Thread_stop();
                m2m2UartTransferClass.is_Logging_opened = false;
                m2m2UartTransferClass.is_not_responding = false;
                m2m2UartTransferClass.m_Response = "";
                m2m2UartTransferClass.cfg_file = "No File Selected";
                Analog.ASICBridge.UartBridge.Connect.connectedComport = "";
                lblSensorMsg.Text = "Connect device to get sensors and applications";
                // The bridge result decides only the block below. If DisconnectBridge returns
                // false, the battery timer, debug info and UDP state are left as they are, but
                // every later reset still runs.
                bool bStatus = m_rc.DisconnectBridge();
                if (bStatus)
                {
                    timerBatteryMonitor.Stop();
                    // The battery monitor is stopped and its interval set back to 5 ms before the
                    // next connection.
                    timerBatteryMonitor.Interval = 5;
                    m2m2UartTransferClass.Clear_ResponseQueue();
                    if (debugInfo == null)
                    {
                        // The debug-info singleton is fetched lazily if this window never obtained
                        // it, so Clear_Info can always be called.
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
                    m_udp.CurrentViewName = "No View";
                    m_udp.isconnected = false;
                    m_udp.is_TargetConnected = false;
                    m_udp.Viewslist.Clear();
                    m2m2UartTransferClass.UDP_Connect = false;
                }
                else
                {

                }

                // The ADXL high-level window is hidden only when the view reports it is not open.
                if (!adxlView.isHighlevelopen)
                {
                    adxlHighLevel.Hide();
                }
                if (m2m2UartTransferClass.is_releaseNote_Opened)
                {
                    releasenote.Hide();
                }
                // The settings, EEPROM and eFuse windows are both hidden and closed, whereas the
                // release-note window above is only hidden.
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
                // Every remaining window owned by this form is hidden, whatever its type.
                foreach (Form form in this.OwnedForms)
                {
                    form.Hide();
                }

                // Firmware update is shown and enabled again, since it is offered while no device
                // session is active.
                toolStrip_FirmwareUpdate.Visible = true;
                toolStrip_FirmwareUpdate.Enabled = true;
                m2m2UartTransferClass.playList.Clear();
                m2m2UartTransferClass.sensorList.Clear();
                m2m2UartTransferClass.is_not_responding = false;
                // Every driver view's open flag is cleared, so reopening a view after the next
                // connect is not blocked by stale state.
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
                // Clearing both subscriber lists here means the earlier UnSub_FS decisions must
                // run first, as they read fsSubscriberList.Count.
                m2m2UartTransferClass.fsSubscriberList.Clear();
                m2m2UartTransferClass.subscriberList.Clear();
                Console.WriteLine("Disable the Load cfg tool strip item");
                driverClass.is_testcommandopen = false;
                driverClass.is_operationopen = false;
                m2m2UartTransferClass.is_UART_connected = false;
                // Register and field binding lists are emptied so register views repopulate from
                // the next device.
                m_rc.m_regBindingList.Clear();
                m_rc.m_fieldBindingList.Clear();
                m2m2UartTransferClass.registersToSave.Clear();
                // clear graph template
                IViewsInterface viewInterface = m_views.GetLoadedView("ADPDCL Device");
                if (viewInterface != null)
                {
                    // The cast assumes the view loaded under "ADPDCL Device" is an ADPDCL. Any
                    // other type throws InvalidCastException, which is handled by the catch below
                    // after the graph controls are left in place.
                    Analog.Views.ADPDCL curview = (Analog.Views.ADPDCL)viewInterface;
                    curview.graphcontrol_list.Clear();
                    curview.RemoveflowLayout_GraphControls();
                }
                // The wait cursor set earlier is put back only on the success path.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                // NullReferenceException and ObjectDisposedException each get their own log line,
                // and the v2 message is added on top, so one exception can produce several
                // entries.
                if (ex is NullReferenceException)
                {
                    LogMsg = "NullReference Exception in Disconnect ToolStrip MenuItemClick";
                    ExceptionPrint.PrintInfo(LogMsg);
                }

                if (ex is ObjectDisposedException)
                {
                    LogMsg = "ObjectDisposed Exception in Disconnect ToolStrip MenuItemClick";
                    ExceptionPrint.PrintInfo(LogMsg);
                }

                if (LoggingFileClass.LogType == "v2")
                {
                    string infoMsg = "Exception in Disconnect ToolStrip MenuItemClick";
                    ExceptionPrint.PrintInfo(infoMsg);
                }

                StackTrace st = new StackTrace(ex, true);

                // Frames of an exception's stack trace run from the throw site to the method that
                // caught it, so the last frame is this handler's own frame and its line shows
                // where the exception left this method.
                StackFrame frame = st.GetFrames().Last();

                // GetFileLineNumber returns 0 and GetFileName returns null when no debug symbols
                // are available, so the message can read "Exception in  and Linenumber: 0".
                int line = frame.GetFileLineNumber();

                string filename = frame.GetFileName();

                string Exception_Msg = "Exception in " + filename + " and Linenumber: " + line + "\n";

                ExceptionPrint.PrintException(Exception_Msg, GetType().Name, MethodBase.GetCurrentMethod().Name,
                                                                    ex.Message, false);
                // The button is reset to Connect even though the teardown stopped partway, so
                // flags after the failing step may still hold their connected values.
                toolStrip_Connect_Disconnect.Text = "Connect";
                toolStrip_Connect_Disconnect.Image = Properties.Resources.ToolStrip_Connect;
            }
        }


        #endregion

        #region Tool strip Firmware update
        /// <summary>
        /// firmware update tool strip item click
        /// </summary>
        private void OnFirmwareUpdateToolStripMenuItemClicked()
        {
            try
            {

                // Any exception from the firmware upgrade is only written to the console, so the
                // user gets no dialog from this handler.
                upgradeGen3firmware();

            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

        }

        #endregion

    }

}

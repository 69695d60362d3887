/*
 * Partial piece of the main window that handles the menu actions for turning the watch off,
 * starting and stopping logging, opening the log window, and removing or reconnecting the USB
 * cable. Logging runs in one of two modes, chosen by uarttransferclass.is_no_ps: either a raw
 * .m2m2 file is written on the PC, or the device's own file system logs and a one-minute timer
 * watches its free space. Almost all state lives in flags and lists on uarttransferclass, which
 * these methods set and clear. m2m2_cmd.ApplicationType is always assigned just before each
 * subscribe or unsubscribe call, so those pairs must stay in order.
 */
using System;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Security.Cryptography;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using System.Configuration;
using System.Management;
using Analog.NetworkTransferClass;
using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
namespace VSM_Tool
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Asks for confirmation, then tears down the connection. Logging, subscriptions, cloud
        /// credentials and the target are reset before the sender check. A call with a null sender
        /// stops there; a menu click goes on to reset every label, menu item, open window, register
        /// list and per-sensor flag, so the next connect starts from an empty state.
        /// </summary>
        private void turnOFFWatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult EvalResult = MetroMessageBox.Show(this, "Are you sure, Do you want to turn off the watch", "Turn-OFF Watch", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

            if (EvalResult == DialogResult.Cancel)
            {
                return;
            }

            // Cancel returns before anything changes; from here on the status label and the shared
            // state are being reset.
            toolStripStatusLabel1.Text = "Turning OFF...";
            uarttransferclass.viewlist.Clear();
            // The keep-alive thread is stopped and Connection_Established cleared before any
            // further traffic. -1 is the battery level value the rest of the window sees while no
            // reading is available.
            UART_IsAlive_ThreadStop();
            uarttransferclass._currentbatterylevel = -1;
            Connection_Established = false;
            
            if (uarttransferclass.is_pedo_opened == true)
            {
                uarttransferclass.close_pedometerwindow();
                uarttransferclass.is_pedo_opened = false;
            }
            // When a device-side log file is open, the file-system streams are unsubscribed and
            // logging is stopped. A failure is only written to the console, so turning off still
            // completes.
            if (uarttransferclass.is_LogfileOpen == true)
            {
                try
                {
                    FS_Sub.UnSub_FS();
                    FS_Sub.Stop_Logging();
                }
                catch (Exception edf)
                {
                    Console.WriteLine("Exception: " + edf);
                }
            }
            // Unsubscribes any file-system streams still listed even when no log file is open; the
            // list itself is emptied at the end of the method.
            if (uarttransferclass.FS_SUB_List.Count >= 1)
            {
                FS_Sub.UnSub_FS();
                
            }
            if (uarttransferclass.is_Logging_opened == true)
            {
                FS_Sub.UI_UnCheck_FS();
                FS_Sub.Hide();
            }
            // CloudOption.Instance is fetched lazily here, so m_options is never null when the
            // credentials are cleared.
            if (m_options == null)
            {
                m_options = CloudOption.Instance;
            }

            m_options.clear_credentials(false);
            uarttransferclass.ResetTarget();
            // A null sender ends the method at this point, so such a caller gets the device-side
            // teardown only, with none of the UI reset below.
            if (sender == null)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // Closing the console window is wrapped so that an error there cannot stop the rest of
            // the reset.
            if (DataTrack.is_debug_open == true)
            {
                try
                {
                    uarttransferclass.close_consolewindow();
                }
                catch (Exception abc)
                {
                    Console.WriteLine("Exception in Disconnect " + abc);
                }
            }
            if (uarttransferclass.is_releaseNote_Opened == true)
            {
                releasenote.Hide();
            }
            m_views.CleanUp();
            // The firmware version triple is zeroed here so that stale numbers from the last
            // device are never shown.
            Major = 0;
            Minor = 0;
            Patch = 0;
            uarttransferclass.is_Logging_opened = false;
            uarttransferclass.is_not_responding = false;
            uarttransferclass.m_Response = "";
            Analog.ASICBridge.UartBridge.Connect.Connected_comport = "";
            // The timer is stopped and its interval put back to 5 ms, ready for the next
            // connection to restart it.
            t.Stop();
            t.Interval = 5;
            uarttransferclass.Clear_ResponseQueue();
            lbl_Bridge.Text = "";
            lbl_Comport.Text = "--";
            lbl_Sensor.Text = "";
            lbl_Bat_lvl.Text = "--";
            lbl_fw_version.Text = "--";
            lbl_PS_Version.Text = "--";
            lbl_hardwareID.Text = "--";
            lbl_Evalboard.Text = "--";
            ts_lbldeviceID.Text = "--";
            ts_copy.Enabled = false;
            lbl_sensorname.Text = "";
            lbl_bomID.Text = "--";
            lbl_batch.Text = "--";
            errorProvider_Bat_Full.Clear();
            errorProvider_Bat_Critical.Clear();
            errorProvider_Bat_Low.Clear();
            toolStripStatusLabel1.Text = "Turned OFF";
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            viewToolStripMenuItem.DropDown.Enabled = true;
            startLoggingToolStripMenuItem.Enabled = false;
            getLogFileToolStripMenuItem1.Enabled = false;
            loadDCFGToolStripMenuItem.Enabled = false;
            removeCableToolStripMenuItem.Enabled = false;
            disconnectToolStripMenuItem.Enabled = false;
            reconnectDeviceToolStripMenuItem.Enabled = false;
            uarttransferclass.firmware_status = false;

            // If the bridge disconnects, every View submenu item is disabled. If it does not, only
            // the turn-off item is disabled here; that item is disabled again further down in
            // either case.
            if (m_rc.DisconnectBridge())
            {
                foreach (ToolStripItem item in viewToolStripMenuItem.DropDownItems)
                    item.Enabled = false;
            }
            else
            {
                turnOFFWatchToolStripMenuItem.Enabled = false;
            }

            // Every form owned by this window is hidden, not disposed, so it can be shown again
            // after a reconnect.
            foreach (Form form in this.OwnedForms)
                form.Hide();

            // The high-level, power-calculator and register-dump windows are hidden only when the
            // ADPD view does not report its high-level window as open. Errors from the last two
            // are swallowed.
            if (m_adpdView.is_highlevelopen == false)
            {
                highlevelwindow.Hide();
                try
                {
                    powercalc.Hide();
                    Reg_Dump.Hide();
                }
                catch
                {
                }
            }

            // is_adpd_formclosed is set from is_adpdopen here, before all the driver open flags
            // are cleared below. Moving this after that block would leave it unset.
            if (m_driverclass.is_adpdopen == true)
            {
                uarttransferclass.is_adpd_formclosed = true;
            }

            if (uarttransferclass.is_releaseNote_Opened == true)
            {
                releasenote.Hide();
            }

            pb_bat.Visible = false;
            uarttransferclass.Play_List.Clear();
            uarttransferclass.sensor_list.Clear();
            fSToolStripMenuItem.Enabled = false;
            startDebugDataToolStripMenuItem.Text = "Start Debug Record";
            startLoggingToolStripMenuItem.Text = "Start Logging";
            consoleViewToolStripMenuItem.Enabled = false;
            EEPROMToolStripMenuItem.Enabled = false;
            debugInfoToolStripMenuItem.Enabled = false;
            turnOFFWatchToolStripMenuItem.Enabled = false;
            cloudUploadToolStripMenuItem.Enabled = false;
            optionsToolStripMenuItem1.Enabled = false;
            loadDCFGToolStripMenuItem.Enabled = false;
            // The register and field binding lists are emptied so the register views bind to
            // nothing until a device is read again.
            m_rc.m_regBindingList.Clear();
            m_rc.m_fieldBindingList.Clear();
            m_driverclass.is_adpdopen = false;
            m_driverclass.is_smokeopen = false;
            m_driverclass.is_angleopen = false;
            m_driverclass.is_lrpopen = false;
            m_driverclass.is_adxlopen = false;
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
            uarttransferclass.is_adxl_highlevel_opened = false;
            uarttransferclass.is_smoke_highlevel_opened = false;
            uarttransferclass.is_adpd_highlevel_opened = false;
            uarttransferclass.is_lrp_highlevelopen = false;
            uarttransferclass.is_ADPD185_device = false;
            uarttransferclass.is_ADPD107_device = false;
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
            uarttransferclass.FS_SUB_List.Clear();
            uarttransferclass.Subscribe_List.Clear();
            // Stops the EQ thread last, after the queues, lists and flags it may use have already
            // been reset.
            uarttransferclass.EQ_Thread_stop();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Empty handler; checking the ADPD log item does nothing.
        /// </summary>
        private void logADPDToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sets each application type and unsubscribes it from device-side file logging. The data
        /// logger is done first. After that, only sensors whose is_Log*Enable flag is set are
        /// handled, and each of those also gets its matching _Stop flag set.
        /// </summary>
        public void Disable_Logging()
        {
            // The data logger application is unsubscribed first, whatever sensor flags are set.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DATA_LOGGER_APPLICATION;

            uarttransferclass.FS_UnSubscribe();


            if (uarttransferclass.is_LogADPDEnable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                uarttransferclass.is_LogADPDEnable = false;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogADPDEnable_Stop = true;
            }

            if (uarttransferclass.is_LogADXLEnable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                uarttransferclass.is_LogADXLEnable = false;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogADXLEnable_Stop = true;
            }

            if (uarttransferclass.is_LogPPGEnable == true)
            {
                // PPG logging also uses the synchronized ADXL stream, so that stream is
                // unsubscribed before the PPG application itself.
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                uarttransferclass.FS_UnSubscribe();

                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                uarttransferclass.is_LogPPGEnable = false;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogPPGEnable_Stop = true;
            }
            if (uarttransferclass.is_LogECGEnable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                uarttransferclass.is_LogECGEnable = false;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogECGEnable_Stop = true;
            }
            if (uarttransferclass.is_LogEDAEnable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                uarttransferclass.is_LogEDAEnable = false;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogEDAEnable_Stop = true;
            }
            // AD7689 logging is unsubscribed through the ECG application type. On ADPD107 devices,
            // the EDA and temperature applications are unsubscribed as well.
            if (uarttransferclass.is_LogAD7689Enable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                uarttransferclass.is_LogECGEnable = false;
                uarttransferclass.FS_UnSubscribe();
                if (uarttransferclass.is_ADPD107_device)
                {
                    m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    uarttransferclass.FS_UnSubscribe();
                    m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    uarttransferclass.FS_UnSubscribe();
                }

                uarttransferclass.is_LogAD7689Enable = false;
                uarttransferclass.is_LogAD7689Enable_Stop = true;
            }
            if (uarttransferclass.is_LogPEDOEnable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogPEDOEnable_Stop = true;
            }

            if (uarttransferclass.is_LogAGCEnable == true)
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION;
                uarttransferclass.is_LogAGCEnable = false;
                uarttransferclass.FS_UnSubscribe();
                uarttransferclass.is_LogAGCEnable_Stop = true;
            }

        }
        /// <summary>
        /// Empty handler; clicking the PPG log item does nothing.
        /// </summary>
        private void logPPGToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Menu entry for starting a PC-side raw recording. It acts only when is_no_ps is set and
        /// does nothing otherwise. The path it builds is kept in LogDir, and No_ps_stoplogging
        /// later reads that path back.
        /// </summary>
        private void startLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_views = Analog.Views.ViewsMEFHandler.Instance;
            if (uarttransferclass.is_no_ps)
            {
                /** PID (1 byte) –
                   Kit ID (2 bytes) –
                   Device ID (4 bytes – – Start Time (4 bytes) –
                   YearMonthDayHourMinuteSecond Create a file with .m2m2 extension and save the data
                   IN 07 byte 25 byte
                   Time format = MMdd+HHmm+ss/10;

                */

                DateTime _now = DateTime.Now;

                // The name is made from the host clock. Example: July 15 at 14:25:39 gives "0715",
                // then "1425" plus 39/10 = 3, which is "14253".
                string _EnterDateMonth = _now.ToString("MMdd"); //-- 071502 format
                string _EnterTime = _now.ToString("HHmm"); //04202539;
                string secs = _now.ToString("ss");
                int ms = Convert.ToInt16(secs);
                ms = ms / 10;
                _EnterTime = _EnterTime + ms.ToString();

                uarttransferclass.GetMcuType();
                uarttransferclass.Get_DateTime();

                // 14253 becomes hex "37AD". PadLeft keeps at least four digits; for example,
                // 00:05:09 gives 50, which is "0032". The largest value, 23595, is "5C2B", so the
                // name is always eight characters.
                Int64 _Time = Convert.ToInt64(_EnterTime);
                string _hextime = _Time.ToString("X").PadLeft(4, '0');
                _hextime = _EnterDateMonth + _hextime;

                // ChangeExtension appends ".m2m2" because the name has no dot, giving for example
                // "071537AD.m2m2" inside the log folder next to the executable. Two starts within
                // the same ten seconds produce the same name.
                _hextime = System.IO.Path.ChangeExtension(_hextime, ".m2m2");
                LogDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\log\\" + _hextime;
                uarttransferclass.save_rawdata_path = LogDir;
                uarttransferclass.is_save_rawdata = true;
                startLoggingToolStripMenuItem.Enabled = false;
                stopLoggingToolStripMenuItem.Enabled = true;
                // The ADPD and smoke views are refreshed only when open, so they pick up the new
                // recording state.
                if (m_driverclass.is_adpdopen == true)
                {
                    m_views.Update("ADPD Device", true);
                }
                if (m_driverclass.is_smokeopen == true)
                {
                    m_views.Update("Smoke Device", true);
                }
                
            }

        }
        /// <summary>
        /// Stop menu item; it delegates to No_ps_stoplogging, which also does nothing unless
        /// is_no_ps is set.
        /// </summary>
        private void stopLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
                    No_ps_stoplogging();
        }
        /// <summary>
        /// Ends a PC-side raw recording, then converts it. The .m2m2 file at LogDir is parsed to
        /// JSON using the stored password and versions, and that JSON is then processed by a new
        /// csv_writerClass.
        /// </summary>
        public void No_ps_stoplogging()
        {
            m_views = Analog.Views.ViewsMEFHandler.Instance;
            if (uarttransferclass.is_no_ps)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Raw saving is turned off and the file closed before parsing, so the parser reads
                // a finished file.
                uarttransferclass.is_save_rawdata = false;
                stopLoggingToolStripMenuItem.Enabled = false;
                startLoggingToolStripMenuItem.Enabled = true;
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                uarttransferclass.is_LogADPDEnable = false;
                uarttransferclass.is_LogADPDEnable_Stop = true;
                uarttransferclass.closerawdata();
                if (m_driverclass.is_adpdopen == true)
                {
                    m_views.Update("ADPD Device", true);
                }
                if (m_driverclass.is_smokeopen == true)
                {
                    m_views.Update("Smoke Device", true);
                }

                // LogDir is used as both the source and the output base. The JSON path is the same
                // name with ".json" appended, e.g. "071537AD.m2m2.json". LogDir must have been set
                // by startLoggingToolStripMenuItem_Click, because Start_Logging does not write it.
                uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, LogDir, LogDir, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                m_csvwriter = new M2M2toJSON.csv_writerClass();
                m_csvwriter.Compute_Json(LogDir + ".json");
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Starts logging in one of two modes. With is_no_ps set, it builds the same timestamped
        /// .m2m2 path as the menu handler but stores it only in save_rawdata_path. Otherwise it
        /// starts device-side file logging after checking the device's free space. That second mode
        /// is refused while the Get Log window is in use.
        /// </summary>
        public void Start_Logging()
        {
            if (uarttransferclass.is_no_ps)
            {
                /** PID (1 byte) –
                   Kit ID (2 bytes) –
                   Device ID (4 bytes – – Start Time (4 bytes) –
                   YearMonthDayHourMinuteSecond Create a file with .m2m2 extension and save the data
                   IN 07 byte 25 byte
                   Time format = MMdd+HHmm+ss/10;

                */

                DateTime _now = DateTime.Now;

                string _EnterDateMonth = _now.ToString("MMdd"); //-- 071502 format
                string _EnterTime = _now.ToString("HHmm"); //04202539;
                string secs = _now.ToString("ss");
                int ms = Convert.ToInt16(secs);
                ms = ms / 10;
                _EnterTime = _EnterTime + ms.ToString();

                uarttransferclass.GetMcuType();
                uarttransferclass.Get_DateTime();

                Int64 _Time = Convert.ToInt64(_EnterTime);
                string _hextime = _Time.ToString("X").PadLeft(4, '0');
                _hextime = _EnterDateMonth + _hextime;
             
                // Unlike the menu handler, this path goes into a local variable only, so LogDir
                // keeps whatever value it had before.
                string tempfilename = null;
                _hextime = System.IO.Path.ChangeExtension(_hextime, ".m2m2");
                tempfilename = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\log\\" + _hextime;
                uarttransferclass.save_rawdata_path = tempfilename;
                uarttransferclass.is_save_rawdata = true;
            }
            else
            {

                if (uarttransferclass.is_GetLogOpen == false)
                {
                    // Removing the handler before adding it leaves exactly one subscription,
                    // however often logging is started. The 60000 ms interval checks free space
                    // once a minute.
                    nand_flash_size_check_timer.Tick -= new EventHandler(nand_flash_size_check);
                    nand_flash_size_check_timer.Tick += new EventHandler(nand_flash_size_check);
                    nand_flash_size_check_timer.Interval = 60000;
                    nand_flash_size_check_timer.Start();
                    Cursor.Current = Cursors.WaitCursor;
                    uarttransferclass.is_LogfileOpen = true;
                    startLoggingToolStripMenuItem.ToolTipText = "";
                    try
                    {
                        // A failed volume query is only written to the console. The decision below
                        // then uses the FS_FREE_MEMORY value from the last successful query.
                        uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Ex: " + ex);
                    }
                    // The message below treats this value as a percentage. At 25 or above, logging
                    // starts at once. At 0 it is refused and the timer is stopped. Any other value
                    // below 25, such as 10, asks the user first.
                    if (FS_FREE_MEMORY >= 25)
                    {
                        // The data logger application type must be set before FS_Subscribe.
                        // Start_LogFile and Enable_Controls follow in that order.
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DATA_LOGGER_APPLICATION;
                        uarttransferclass.FS_Subscribe();
                        uarttransferclass.Start_LogFile();
                        Enable_Controls();
                    }
                    else
                    {
                        if (FS_FREE_MEMORY == 0)
                        {

                            nand_flash_size_check_timer.Stop();
                            uarttransferclass.is_LogfileOpen = false;
                            MetroMessageBox.Show(this, "Please remove the log files", "Memory Full", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        }
                        else
                        {
                            DialogResult _app33 = MetroMessageBox.Show(this, "NandFlash has " + FS_FREE_MEMORY + "% free space, Remove some files to create additional free space." + "\n" + "Do you want to continue", "Memory Limit Reached", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                            // On Cancel, the timer is stopped, the log-open flag is cleared and
                            // the free space is recorded as 0 before returning, which also skips
                            // the cursor reset.
                            if (_app33 == DialogResult.Cancel)
                            {
                                nand_flash_size_check_timer.Stop();
                                uarttransferclass.is_LogfileOpen = false;
                                FS_FREE_MEMORY = 0;
                                return;
                            }

                            
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DATA_LOGGER_APPLICATION;
                            uarttransferclass.FS_Subscribe();
                            uarttransferclass.Start_LogFile();
                            Enable_Controls();
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Get Log File is in progress.", "Cannot Start Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }

        }
        /// <summary>
        /// Stops whichever logging mode is active. The PC-side mode just closes the raw file. The
        /// device-side mode stops the free-space timer, unsubscribes every sensor, stops the device
        /// log file and empties both subscription lists. The stop is refused while the Get Log
        /// window is in use.
        /// </summary>
        public void Stop_Logging()
        {
            if (uarttransferclass.is_no_ps)
            {
                // Raw saving is turned off before the file is closed, so nothing is written after
                // closerawdata.
                uarttransferclass.is_save_rawdata = false;
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                uarttransferclass.is_LogADPDEnable = false;
                uarttransferclass.is_LogADPDEnable_Stop = true;
                uarttransferclass.closerawdata();
            }
            else
            {
                if (uarttransferclass.is_GetLogOpen == false)
                {


                    startLoggingToolStripMenuItem.ToolTipText = "Please check the Logging option in required view";
                    Cursor.Current = Cursors.WaitCursor;
                    // The timer is stopped first so that a tick cannot start a second stop while
                    // this one runs. The 500 ms pause blocks the UI thread before the unsubscribe
                    // commands.
                    nand_flash_size_check_timer.Stop();
                    Thread.Sleep(500);
                    // Unsubscribing comes before Stop_LogFile, and the lists are cleared only
                    // afterwards, because Disable_Logging still reads the per-sensor flags.
                    Disable_Logging();
                    uarttransferclass.is_LogfileOpen = false;
                    uarttransferclass.Stop_LogFile();
                    uarttransferclass.Subscribe_List.Clear();
                    uarttransferclass.FS_SUB_List.Clear();
                    Enable_Controls();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Get Log File is in progress.", "Cannot Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
        }
        /// <summary>
        /// Timer tick that runs once a minute while device logging is active. It does anything only
        /// when the app setting CHECK_FS_VOL_INFO is exactly "ENABLE" (case-sensitive), and any
        /// exception is silently dropped.
        /// </summary>
        private void nand_flash_size_check(object sender, EventArgs e)
        {
            string FLAG = ConfigurationManager.AppSettings["CHECK_FS_VOL_INFO"];
            if (FLAG == "ENABLE")
            {
                try
                {
                    // The time is taken before the volume query, so the message reports the moment
                    // of the check.
                    DateTime now = DateTime.Now;
                    // The device is queried only while a log file is open. Otherwise the last
                    // stored FS_FREE_MEMORY is compared.
                    if (uarttransferclass.is_LogfileOpen == true)
                    {
                        uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
                    }
                    // At 2 or less, the timer is stopped and logging is ended. For example, a
                    // reading of 2 stops logging, while 3 lets it run until the next tick.
                    if (FS_FREE_MEMORY <= 2)
                    {
                        nand_flash_size_check_timer.Stop();
                        // Logging is stopped through the same path used for a normal stop.
                        Stop_Logging();
                        MetroMessageBox.Show(this, "Memory limit reached at:  " + now.ToString("HH:mm:ss") + " On " + now.ToString("MM/dd"), "Memory Full", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Opens the device log window only over a cable connection. When cloud use is enabled, a
        /// cloud login is also required.
        /// </summary>
        private void getLogFileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (uarttransferclass.is_BLE_connected)
            {
                MetroMessageBox.Show(this, "Connect using cable option to open log window", "Log Window", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // With cloud use disabled, the login check is skipped entirely.
                if (!uarttransferclass.DisableCloud)
                {
                    if (m_jalnovik.is_loggedin == true)
                    {
                        logwindow_operation();
                    }
                    else
                    {
                        MetroMessageBox.Show(this, "Please Login to cloud using Tools -> Cloud Options", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    logwindow_operation();
                }
                Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// Opens the Get Log window only if no log file is open, the file system is not started and
        /// no stream is subscribed. Each failed check shows a message instead.
        /// </summary>
        private void logwindow_operation()
        {
            if ((uarttransferclass.is_LogfileOpen == false) && (uarttransferclass.is_fs_started == false))
            {

                if (uarttransferclass.m_no_of_subscribe == 0)
                {
                    // The battery stream is unsubscribed first. The window opens only if the
                    // device has not been marked as not responding, and in that case no message is
                    // shown.
                    uarttransferclass.Bat_UnSub();
                    if (uarttransferclass.is_not_responding == false)
                    {
                        // is_GetLogOpen set here is what makes Start_Logging and Stop_Logging
                        // refuse to run while the window is in use.
                        uarttransferclass.is_log_window_open = true;
                        uarttransferclass.is_GetLogOpen = true;
                        uarttransferclass.open_Getlog_window();
                    }
                }
                else
                {
                    MetroMessageBox.Show(this, "Stop Playing to open log window", "Get Log", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MetroMessageBox.Show(this, "Stop Logging to open log window", "Log Window", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// The menu item's text serves as its state. "Remove Cable" triggers the removal; any other
        /// text, such as "Reconnect Device", triggers Reconnect_Watch.
        /// </summary>
        private void removeCableToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (removeCableToolStripMenuItem.Text == "Remove Cable")
            {
                Remove_Cable();
                // After a removal has started, the menus that would send commands are disabled
                // until the device is reconnected.
                if (uarttransferclass.is_remove_initiated == true)
                {
                    removeCableToolStripMenuItem.Text = "Reconnect Device";
                    viewToolStripMenuItem.Enabled = false;
                    logToolStripMenuItem.Enabled = false;
                    toolsToolStripMenuItem.Enabled = false;
                    loadDCFGToolStripMenuItem.Enabled = false;
                    turnOFFWatchToolStripMenuItem.Enabled = false;
                }
            }

            else
            {
                Reconnect_Watch();
            }
        }
        /// <summary>
        /// Unsubscribes the streams and cuts USB power, marks the removal as started, then tells
        /// the user the cable can be pulled.
        /// </summary>
        public void Remove_Cable()
        {
            Console.WriteLine("remove Cable");
            unsubscribe_remove_cable();
            uarttransferclass.is_remove_initiated = true;
            MetroMessageBox.Show(this, "The USB cable can be removed.", "Remove Cable", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            toolStripStatusLabel1.Text = "CABLE CAN BE REMOVED";
        }
        /// <summary>
        /// Empty; calling it has no effect.
        /// </summary>
        public void Remove_Cable_Disable_Logging()
        {

        }
        /// <summary>
        /// Empty; calling it has no effect.
        /// </summary>
        public void Reconnect_Cable_Disable_Logging()
        {

        }
        /// <summary>
        /// Walks FS_SUB_List and maps each name to an application type. A stream is unsubscribed
        /// only if that type's enum name is also in Subscribe_List. USB power is disabled after the
        /// loop, even when the list is empty.
        /// </summary>
        private void unsubscribe_remove_cable()
        {
            Cursor.Current = Cursors.WaitCursor;
            uarttransferclass.Bat_UnSub();
            uarttransferclass.UnSub_List.Clear();
            if (uarttransferclass.FS_SUB_List.Count >= 1)
            {
                foreach (string item in uarttransferclass.FS_SUB_List)
                {
                    if (item == "SENSORADPD_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    }
                    // This entry carries a leading space and maps to the ADPD application type.
                    if (item == " LONG RANGE PROXIMITY")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    }
                    if (item == "SENSORADXL_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                    }
                    if (item == "SYNC_DATA_ADXL_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                    }
                    if (item == "PPG_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                    }
                    if (item == "SENSORECG_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                    }
                    if (item == "SENSOREDA_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    }
                    if (item == "TEMPERATURE_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    }
                    if (item == "PEDO_APPLICATION")
                    {
                        m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                    }
                    // ADP and AGC entries are skipped. A name matching none of the cases above
                    // keeps the type left by the previous item. Example:
                    // ["SENSORADXL_APPLICATION", "AGC_APPLICATION"] unsubscribes ADXL only, and
                    // only if "SENSORADXL_APPLICATION" is in Subscribe_List.
                    if (item != "ADP_APPLICATION" && item != "AGC_APPLICATION")
                    {

                        if (uarttransferclass.Subscribe_List.Contains(m2m2_cmd.ApplicationType.ToString()))
                        {
                            uarttransferclass.Stream_UnSub();
                        }
                    }
                }
            }
            uarttransferclass.USB_pwr_disable();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Reconnects after a cable removal. It reopens the port, pings PM and PS, clears the
        /// buffers, and restores the log window, the free-space timer and the stream subscriptions
        /// that the removal had stopped.
        /// </summary>
        private void reconnectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (uarttransferclass.is_cable_removed == true)
            {
                // If the port does not report a connected cable, the method returns right after
                // the message, so the later pings are never sent.
                connect.port_reconnect();
                if (uarttransferclass.is_cable_connected != true)
                {
                    MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The 500 ms pause comes before the first ping on the reopened port. A PM ping
                // failure disconnects and returns; is_pm_failed is true only while Disconnect
                // runs.
                Thread.Sleep(500);
                bool pm_status = uarttransferclass.PM_Ping();
                if (pm_status == false)
                {
                    is_pm_failed = true;
                    MetroMessageBox.Show(this, "PM is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Disconnect();
                    is_pm_failed = false;
                    return;
                }
                // A PS ping failure only warns, and the reconnect continues.
                bool ps_status = uarttransferclass.PS_Ping();
                if (ps_status == false)
                { 
                    MetroMessageBox.Show(this, "PS is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                if (uarttransferclass.is_cable_connected)
                {
                    uarttransferclass.is_reconnect_device = true;
                    uarttransferclass.clear_buffers();
                    if (uarttransferclass.is_GetLogOpen == true)
                    {
                        uarttransferclass.log_window_unhide();
                    }
                    // When the logging item reads "Stop Logging", the free-space timer is
                    // restarted, but only if it is not already running, so it is never started
                    // twice.
                    if (startLoggingToolStripMenuItem.Text == "Stop Logging")
                    {
                        if (nand_flash_size_check_timer.Enabled == false)
                        {
                            nand_flash_size_check_timer.Start();
                        }
                    }
                    // Subscriptions are restored only for a removal started through Remove_Cable,
                    // and the flag is cleared before resubscribing.
                    if (uarttransferclass.is_remove_initiated == true)
                    {
                        uarttransferclass.is_remove_initiated = false;
                        subscribe_reconnect_cable();
                    }
                }
                else
                {
                    removeCableToolStripMenuItem.Text = "Remove Cable";
                    MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                // Without is_cable_removed set, nothing is reconnected and only this message is
                // shown.
                MetroMessageBox.Show(this, "Device already in connected state", "Remove Cable", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            Cursor.Current = Cursors.Default;

        }

    }
}

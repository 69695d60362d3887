/*
 * Handles the main window's menu actions for loading LCFG and DCFG configurations, starting,
 * stopping and disabling data logging, opening the log, file-system, converter and EEPROM windows,
 * and flashing PM firmware. Most actions first check shared flags on m2m2UartTransferClass and
 * driverClass, such as sensorList, the open-view flags and the logging flags, and refuse with a
 * message box while a stream or view is still active. Device commands are routed by setting
 * m2m2CommandSerializer.ApplicationType, and sometimes Dev_ID, before each transfer call, so those
 * assignments must come first. Firmware flashing tears down the serial link and then starts a
 * background thread that polls FlashProgrammer status flags and resets the window after a failed
 * upgrade. Most handlers catch their own exceptions and report them through the console and
 * ExceptionPrint rather than passing them on.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MetroFramework;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroFramework.Forms.MetroForm
    {
        #region DESCRIPTION
        /********************************************************************
         * API: void OnLoad107LcfgClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when load 107 lcfg clicked from LCFG menu.
        *********************************************************************/
        #endregion
        private void OnLoad107LcfgClicked()
        {
            // Any exception thrown during the load is caught below and only logged to the console
            // and ExceptionPrint; the user is shown no message box for it.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // On sensor board 3 the load is refused while the BCM, ECG/EDA or ECG view is
                // open; on other boards this check is skipped entirely.
                if (m2m2UartTransferClass.is_sensorboard3)
                {
                    if (driverClass.is_bcmopen || driverClass.is_ecg_edaopen || driverClass.is_ecgopen)
                    {
                        MetroMessageBox.Show(this, "Close BCM/ECG/AD5940 View and then try Load Configuration");
                        return;
                    }
                }

                // A PPG_APPLICATION entry in sensorList is treated as PPG playback still running,
                // so the load is refused until the user stops it.
                if (m2m2UartTransferClass.sensorList.Contains("PPG_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                // The device number of the menu item appears only in the status text; the load
                // itself is the same argument-less SetPpgLcfg call used by the 185, 108 and 188
                // handlers.
                m2m2UartTransferClass.SetPpgLcfg();

                // Success is reported through driverClass.calibrationStatus with MESSAGE_PAUSE,
                // whereas the 108 and 188 handlers show a MetroMessageBox directly.
                driverClass.calibrationStatus("Loaded 107 LCFG successfully ", "Load LCFG Success", driverClass.MESSAGE_PAUSE);

                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                // Only the exception message is written to the console; ExceptionPrint receives a
                // fixed text without the exception details.
                System.Console.WriteLine("Exception in loading 107dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 107dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnLoad185LcfgClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when load 185 lcfg clicked from LCFG menu.
        *********************************************************************/
        #endregion
        private void OnLoad185LcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Unlike the 107 handler there is no sensor board 3 open-view check here; only
                // active PPG playback blocks the load.
                if (m2m2UartTransferClass.sensorList.Contains("PPG_APPLICATION"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                m2m2UartTransferClass.SetPpgLcfg();

                // Reports success the same way as the 107 LCFG handler, through calibrationStatus
                // with MESSAGE_PAUSE.
                driverClass.calibrationStatus("Loaded 185 LCFG successfully ", "Load LCFG Success", driverClass.MESSAGE_PAUSE);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in loading 185dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 185dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnLoad108LcfgClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when load 108 lcfg clicked from LCFG menu.
        *********************************************************************/
        #endregion
        private void OnLoad108LcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (m2m2UartTransferClass.sensorList.Contains("PPG_APPLICATION"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                m2m2UartTransferClass.SetPpgLcfg();

                // The success box is modal, so execution waits here until the user closes it
                // before the cursor is reset.
                MetroMessageBox.Show(this, "Loaded 108 LCFG successfully ", "Load LCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in loading 108dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 108dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region DESCRIPTION
        /********************************************************************
        * API: void OnLoad188LcfgClicked()
        * Input arguments: none.
        * Returns: void
        * Description: Used when load 188 lcfg clicked from LCFG menu.
        *********************************************************************/
        #endregion
        private void OnLoad188LcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (m2m2UartTransferClass.sensorList.Contains("PPG_APPLICATION"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                m2m2UartTransferClass.SetPpgLcfg();

                // Same flow as the 108 handler; only the message text differs.
                MetroMessageBox.Show(this, "Loaded 188 LCFG successfully ", "Load LCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in loading 188dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 188dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnLoad185DcfgClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when load 185 dcfg clicked from DCFG menu.
        *********************************************************************/
        #endregion
        private void OnLoad185DcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // sub holds the result of Load_configuration and selects either the failure branch
                // or the calibration branch below.
                bool sub = false;

                // Active ADPD playback, seen as SENSORADPD_APPLICATION in sensorList, blocks a
                // DCFG load, while the LCFG handlers check for PPG_APPLICATION instead.
                if (m2m2UartTransferClass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                // ApplicationType and Dev_ID are both set before Load_configuration uses them.
                // Clock calibration and slot setup run only after the load succeeds.
                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_185;
                sub = m2m2UartTransferClass.Load_configuration();
                if (!sub)
                {
                    // On failure the status strip and a warning box both report it, and neither
                    // Clock_calibration nor set_slot is called.
                    toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroMessageBox.Show(this, "Load 185 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {

                    m2m2UartTransferClass.Clock_calibration();
                    m2m2UartTransferClass.set_slot();

                    // The success status appears only after both the clock calibration and the
                    // slot setup calls have returned.
                    driverClass.calibrationStatus("Loaded 185 DCFG successfully ", "Load DCFG Success", driverClass.MESSAGE_PAUSE);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in loading 185dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 185dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnLoad107DcfgClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when load 107 dcfg clicked from DCFG menu.
        *********************************************************************/
        #endregion
        private void OnLoad107DcfgClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool sub = false;

                // This handler combines both guards: the sensor board 3 open-view check of the 107
                // LCFG handler and the ADPD playback check of the 185 DCFG handler.
                if (m2m2UartTransferClass.is_sensorboard3)
                {
                    if (driverClass.is_bcmopen || driverClass.is_ecg_edaopen || driverClass.is_ecgopen)
                    {
                        MetroMessageBox.Show(this, "Close BCM/ECG/AD5940 View and then try Load Configuration");
                        return;
                    }
                }

                if (m2m2UartTransferClass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
                    return;
                }

                // Routes the following Load_configuration to the ADPD application with device 107;
                // apart from the extra board check and the message texts, only Dev_ID differs from
                // the 185 DCFG handler.
                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                sub = m2m2UartTransferClass.Load_configuration();
                if (!sub)
                {
                    toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroMessageBox.Show(this, "Load 107 DCFG failed", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    m2m2UartTransferClass.Clock_calibration();
                    m2m2UartTransferClass.set_slot();

                    driverClass.calibrationStatus("Loaded 107 DCFG successfully ", "Load DCFG Success", driverClass.MESSAGE_PAUSE);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in loading 107dcfg: {0}", ex.Message);
                LogMsg = "Exception in loading 107dcfg";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region DESCRIPTION
        /********************************************************************
         * API: void logwindow_operation()
         * Input arguments: none.
         * Returns: void
         * Description: Used to open log window.
        *********************************************************************/
        #endregion
        private void logwindow_operation()
        {
            try
            {
                // The log window is offered only when no log file is open and no file-system
                // stream has started; otherwise the outer else asks the user to stop logging.
                if ((!m2m2UartTransferClass.is_LogfileOpen) && (!m2m2UartTransferClass.is_fs_started))
                {
                    // Only a zero m_no_of_subscribe proceeds; any other value leads to the "Stop
                    // Playing" message and nothing is unsubscribed.
                    if (m2m2UartTransferClass.m_no_of_subscribe == 0)
                    {

                        // A getBattery status of 0 is treated as low battery and aborts before the
                        // battery unsubscribe or any flag change.
                        int status = m2m2UartTransferClass.getBattery();
                        if (status == 0)
                        {
                            MetroMessageBox.Show(this, "Cannot open log window due to low battery", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }


                        // Bat_UnSub runs before the window opens; if is_not_responding is set
                        // afterwards, the window is not opened and neither open flag is raised.
                        m2m2UartTransferClass.Bat_UnSub();
                        if (!m2m2UartTransferClass.is_not_responding)
                        {
                            // Both open flags are raised before open_Getlog_window is called.
                            m2m2UartTransferClass.is_log_window_open = true;
                            m2m2UartTransferClass.is_GetLogOpen = true;
                            m2m2UartTransferClass.open_Getlog_window();
                        }
                    }

                    else
                    {
                        MetroMessageBox.Show(this, "Stop Playing to open log window", "Get Log", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                else
                {
                    MetroMessageBox.Show(this, "Stop Logging to open log window", "Log Window", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogMsg = "Exception in logwindow operaation";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region DESCRIPTION
        /********************************************************************
         * API: public void Set_SensorType()
         * Input arguments: none.
         * Returns: void
         * Description: Used to set sensortype for writing / monitor csv log files.
        *********************************************************************/
        #endregion
        public void Set_SensorType()
        {
            try
            {
                // Refreshes m_csvwriter to the shared csv_writerClass.Instance, so the Sensor_Type
                // chosen below is set on that singleton writer.
                m_csvwriter = M2M2toJSON.csv_writerClass.Instance;

                // CHIP400x, CHIP410x and CHIP410x_0xc1 all map to "ADPDCL", the last through its
                // own branch with the same result; any other chipid gets "ADPD".
                if ((driverClass.chipid == m2m2UartTransferClass.CHIP400x) || (driverClass.chipid == m2m2UartTransferClass.CHIP410x))
                {
                    m_csvwriter.Sensor_Type = "ADPDCL";
                }
                else if (driverClass.chipid == m2m2UartTransferClass.CHIP410x_0xc1)
                {
                    m_csvwriter.Sensor_Type = "ADPDCL";
                }
                else
                {
                    m_csvwriter.Sensor_Type = "ADPD";
                }
            }
            catch (Exception)
            {
                LogMsg = "Exception in Setting SensorType";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void Set_View_Csv_Control(string view)
         * Input arguments: 
         * ->view - db3_app csv ViewType.
         * Returns: void
         * Description: used to set view for writing / monitor csv log files.
        *********************************************************************/
        #endregion
        public void Set_View_Csv_Control(string view)
        {
            // Off the UI thread the call is marshalled by invoking the csv_AdxlDelValue delegate
            // with view as its only argument, and Invoke blocks until that has run; on the UI
            // thread View_Type is set directly, so m_csvwriter must already be assigned.
            if (this.InvokeRequired)
            {
                this.Invoke(this.m2m2UartTransferClass.csv_AdxlDelValue, new Object[] { view });

            }
            else
            {
                m_csvwriter.View_Type = view;
            }
        }


        #region DESCRIPTION
        /********************************************************************
         * API: void Disable_Logging()
         * Input arguments: none.
         * Returns: void
         * Description: used to disable logging.
        *********************************************************************/
        #endregion
        public void Disable_Logging()
        {
            try
            {
                // Each FS_UnSubscribe acts on whatever ApplicationType is set at the moment of the
                // call, so every branch sets the type first; this first call, under
                // OFF_MODE_PS_APPLICATION, runs whichever logs were active.
                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.OFF_MODE_PS_APPLICATION;

                m2m2UartTransferClass.FS_UnSubscribe();

                // In each branch a set LogNAND flag leads to an unsubscribe and to the matching
                // LogStopNAND flag being raised, which records which streams were stopped.
                // Example: with only IsADPD and IsECG set, three unsubscribes go out, for off
                // mode, ADPD and ECG.
                if (m2m2UartTransferClass.LogNAND.IsADPD)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsADPD = false;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsADPD = true;
                }

                if (m2m2UartTransferClass.LogNAND.IsADXL)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsADXL = false;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsADXL = true;
                }

                // PPG logging needs two unsubscribes, first under PPG_APPLICATION and then under
                // GENERIC_APPLICATION, before the flag moves to LogStopNAND.
                if (m2m2UartTransferClass.LogNAND.IsPPG)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.GENERIC_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsPPG = false;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsPPG = true;
                }

                if (m2m2UartTransferClass.LogNAND.IsECG)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsECG = false;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsECG = true;
                }
                if (m2m2UartTransferClass.LogNAND.IsEDA)
                {
                    // EDA logging is stopped through BCM_APPLICATION.
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsEDA = false;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsEDA = true;
                }
                // AD7689 logging is stopped through ECG_APPLICATION; on an ADPD107 device the BCM
                // and AD5940 streams are unsubscribed as well.
                if (m2m2UartTransferClass.LogNAND.IsAD7689)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsECG = false;
                    m2m2UartTransferClass.FS_UnSubscribe();

                    if (m2m2UartTransferClass.is_ADPD107_device) //EDA Channel log off
                    {
                        m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                        m2m2UartTransferClass.FS_UnSubscribe();
                        m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD5940_APPLICATION;
                        m2m2UartTransferClass.FS_UnSubscribe();
                    }
                    m2m2UartTransferClass.LogNAND.IsAD7689 = false;
                    m2m2UartTransferClass.LogStopNAND.IsAD7689 = true;
                }

                // Pedometer logging is unsubscribed under PEDO_APPLICATION and recorded in
                // LogStopNAND.IsPEDO.
                if (m2m2UartTransferClass.LogNAND.IsPEDO)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsPEDO = true;
                }

                // The AGC flag is stopped through HRV_APPLICATION.
                if (m2m2UartTransferClass.LogNAND.IsAGC)
                {
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.HRV_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsAGC = false;
                    m2m2UartTransferClass.FS_UnSubscribe();
                    m2m2UartTransferClass.LogStopNAND.IsAGC = true;
                }

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in Disable Logging";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }



        #region DESCRIPTION

        /********************************************************************
        * API: void Verbose_setting()
        * Input arguments: none.
        * Returns: void
        * Description: Used to set Verbose setting for monitor csv log file header.
        *********************************************************************/
        #endregion
        public void Verbose_setting()
        {
            try
            {
                // Only refreshes m_csvwriter to the shared singleton writer; no header or verbose
                // field is set here.
                m_csvwriter = M2M2toJSON.csv_writerClass.Instance;
            }
            catch (Exception)
            {
                LogMsg = "Exception in Verbose setting";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
        * API: void No_ps_stoplogging()
        * Input arguments: none.
        * Returns: void
        * Description: Used to stop logging while playing application for verbose view. 
        *********************************************************************/
        #endregion
        public void No_ps_stoplogging()
        {
            try
            {
                // m_views is refreshed from ViewsMEFHandler.Instance on every call, even when
                // is_no_ps is false.
                m_views = Analog.Views.ViewsMEFHandler.Instance;
                // Nothing is stopped unless is_no_ps is set, the same guard the start-logging
                // handler uses.
                if (m2m2UartTransferClass.is_no_ps)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Raw-data saving is switched off first, then the ADPD log flags move to the
                    // stopped state and closerawdata is called.
                    m2m2UartTransferClass.is_save_rawdata = false;

                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    m2m2UartTransferClass.LogNAND.IsADPD = false;
                    m2m2UartTransferClass.LogStopNAND.IsADPD = true;
                    m2m2UartTransferClass.closerawdata();
                    // Open ADPD and Smoke views are told to update so they reflect the stopped
                    // logging.
                    if (driverClass.is_adpdopen) { m_views.Update("ADPD Device", true); }
                    if (driverClass.is_smokeopen) { m_views.Update("Smoke Device", true); }

                    // The JSON is computed by a fresh csv_writerClass instance, not the shared
                    // Instance, using LogDir plus ".json".
                    m_csvwriter = new M2M2toJSON.csv_writerClass();
                    m_csvwriter.Compute_Json(LogDir + ".json");

                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                LogMsg = "Exception in Stop logging";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: private void OnStartLoggingToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when start logging menu item clicked in File menu.
        *********************************************************************/
        #endregion
        private void OnStartLoggingToolStripMenuItemClicked()
        {
            try
            {
                // Logging starts only in the is_no_ps state; in any other state the click does
                // nothing.
                if (m2m2UartTransferClass.is_no_ps)
                {
                    // The file name packs the date and time: MMdd, then HHmm followed by the tens
                    // digit of the seconds, with that time part written in hexadecimal. Example: 5
                    // March at 14:37:25 gives date 0305, time 14372, hex 3824 and the file
                    // 03053824.m2m2.
                    DateTime dt1 = DateTime.Now;
                    string date = dt1.ToString("MMdd");
                    string time = dt1.ToString("HHmm");
                    string seconds = dt1.ToString("ss");
                    int sec = Convert.ToInt16(seconds);
                    // Integer division keeps only the tens digit of the seconds, so 25 becomes 2
                    // and 59 becomes 5.
                    sec = sec / 10;
                    time += sec.ToString();

                    // Both device queries are made before the path is built; nothing they return
                    // is used in the name.
                    m2m2UartTransferClass.GetMcuType();
                    m2m2UartTransferClass.Get_DateTime();

                    Int64 tm = Convert.ToInt64(time);
                    // PadLeft keeps the hex part at least four digits wide: the largest time,
                    // 23595, is 5C2B, and an early time such as 00153 parses to 153 and becomes
                    // 0099.
                    string tmp = tm.ToString("X").PadLeft(4, '0');
                    tmp = date + tmp;
                    string m_file = null;
                    // The name has no extension yet, so ChangeExtension simply appends .m2m2.
                    tmp = Path.ChangeExtension(tmp, ".m2m2");
                    m_file = ApplicationDirectory + "log\\" + tmp;
                    // The path is stored before is_save_rawdata is raised, then open ADPD, Smoke
                    // and HR Apps views are told to update.
                    m2m2UartTransferClass.save_rawdata_path = m_file;
                    m2m2UartTransferClass.is_save_rawdata = true;
                    if (driverClass.is_adpdopen) { m_views.Update("ADPD Device", true); }
                    if (driverClass.is_smokeopen) { m_views.Update("Smoke Device", true); }
                    if (driverClass.is_ppgopen) { m_views.Update("HR Apps", true); }

                }

            }
            catch (System.Exception ex)
            {
                LogMsg = "Exception in Start logging Toolstrip";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }

        #region DESCRIPTION
        /********************************************************************
         * API: private void OnStopLoggingToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when stop logging menu item clicked in Stop menu.
        *********************************************************************/
        #endregion
        private void OnStopLoggingToolStripMenuItemClicked()
        {
            try
            {
                // No_ps_stoplogging catches its own exceptions, so this catch only sees failures
                // raised by the call itself.
                No_ps_stoplogging();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnGetLogFileToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when get log file menu item clicked in Get menu.
        *********************************************************************/
        #endregion
        private void OnGetLogFileToolStripMenuItemClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Downloading logs needs a cable connection; over BLE the request is refused
                // before any of the log window checks run.
                if (m2m2UartTransferClass.is_BLE_connected)
                {
                    MetroMessageBox.Show(this, "Connect using cable option to open download logs", "Download Logs", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // open log window
                logwindow_operation();
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                LogMsg = "Exception in GetLogFile ToolStrip";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnLogConverterToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when log converter menu item clicked in option menu.
        *********************************************************************/
        #endregion
        private void OnLogConverterToolStripMenuItemClicked()
        {
            try
            {
                // Reuses the existing converter form: it is shown, raised, and restored if it was
                // minimized.
                converter.Show();
                converter.BringToFront();
                if (converter.WindowState == FormWindowState.Minimized) converter.WindowState = FormWindowState.Normal;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                LogMsg = "Exception in LOgConverter ToolStrip";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnFSToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when FS menu item clicked in File System menu.
        *********************************************************************/
        #endregion
        private void OnFSToolStripMenuItemClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // On sensor board 3 every data view must be closed before logging opens, and
                // Dev_ID is then set to the 107 ADPD device.
                if (m2m2UartTransferClass.is_sensorboard3)
                {
                    if (driverClass.is_adpdopen || driverClass.is_adxlopen || driverClass.is_bcmopen || driverClass.is_ecgopen || driverClass.is_ppgopen|| driverClass.is_ecg_edaopen)
                    {
                        MetroMessageBox.Show(this, "View should be closed to open logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    m2m2CommandSerializer.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;

                }

                // The window from LoggingWindow.Instance is shown, restored if minimized, and
                // raised.
                loggingWindow = VSM_Tool.LoggingWindow.Instance;
                loggingWindow.Show();

                if (loggingWindow.WindowState == FormWindowState.Minimized) loggingWindow.WindowState = FormWindowState.Normal;
                loggingWindow.BringToFront();
                // Register read-back and marking the config settings as applied happen only on the
                // first opening, tracked by is_Logging_opened.
                if (!m2m2UartTransferClass.is_Logging_opened)
                {
                    loggingWindow.ReadRegister();
                    m_configsetting.is_configSettings_applied = true;
                }
                m2m2UartTransferClass.is_Logging_opened = true;

                // Connection_Established is consumed once: the file system contents are retrieved
                // and the flag cleared, so later openings skip FS_Retrieve while it stays false.
                if (m2m2UartTransferClass.Connection_Established)
                {
                    loggingWindow.FS_Retrieve();
                    m2m2UartTransferClass.Connection_Established = false;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                LogMsg = "Exception in FS ToolStrip Menu Click";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: private void OnOpenToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when One can open menu item clicked in File menu.
        *********************************************************************/
        #endregion
        private void OnOpenToolStripMenuItemClicked()
        {
            try
            {
                // The log folder path is rebuilt from the executable's base directory on each
                // click and created if missing; Process.Start on a folder path opens it in the
                // Windows shell.
                m2m2UartTransferClass.LogDir = AppDomain.CurrentDomain.BaseDirectory + "log";
                if (!Directory.Exists(m2m2UartTransferClass.LogDir))
                {
                    Directory.CreateDirectory(m2m2UartTransferClass.LogDir);
                }
                System.Diagnostics.Process.Start(m2m2UartTransferClass.LogDir);
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, the full exception text is shown to the user as well
                // as logged.
                MetroMessageBox.Show(this, ex.ToString());
                LogMsg = "Exception in Open ToolStrip Menu Click = " + ex;
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void OnEEPROMToolStripMenuItemClicked()
         * Input arguments: none.
         * Returns: void
         * Description: Used when EEPROM menu item clicked in Query Device menu.
        *********************************************************************/
        #endregion
        private void OnEEPROMToolStripMenuItemClicked()
        {
            try
            {
                // KeyPreview lets the EEPROM form receive key events before its controls do; the
                // opened flag is raised after the form is shown.
                eepromInfoClass.KeyPreview = true;
                eepromInfoClass.Show();
                eepromInfoClass.BringToFront();
                m2m2UartTransferClass.is_EEPROMwindow_Opened = true;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                LogMsg = "Exception in EEPROM ToolStrip MenuItem Click";
                ExceptionPrint.PrintInfo(LogMsg);
            }

        }


        #region DESCRIPTION
        /********************************************************************
         * API: bool Invoke_PM_FirmwareFlash(FlashProgrammer mFlashProgrammerInst, FlashPlatformSelection m_TargetPlatformInst)
         * Input arguments:
         * ->mFlashProgrammerInst - FlashProgrammer object.
         * ->m_TargetPlatformInst - FlashPlatformSelection object.
         * Returns: true/false.
         * Description: Used to invoke firmware flash function from flash programmer.
        *********************************************************************/
        #endregion
        private bool Invoke_PM_FirmwareFlash(FlashProgrammer mFlashProgrammerInst, FlashPlatformSelection m_TargetPlatformInst)
        {
            try
            {
                // Both platforms release the serial link in a fixed order before flashing: close
                // the port, clean up views, stop the UART alive thread, disconnect the bridge,
                // discard serial ports and stop the EQ thread.
                if (m_TargetPlatformInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M4)
                {
                    connect.PortClose();

                    m_views.CleanUp();
                    // The M4 path pauses 100 ms after view cleanup, while the M3 path pauses after
                    // stopping the EQ thread instead.
                    Thread.Sleep(100);
                    UARTIsAliveThreadStop();

                    m_rc.DisconnectBridge();

                    m2m2UartTransferClass.Discard_serialports();
                    m2m2UartTransferClass.EQ_Thread_stop();
                    mFlashProgrammerInst.firmware_pm(portname, serial_ID, this, FlashPlatformSelection.TARGET_PLATFORM.M4);
                }
                else if (m_TargetPlatformInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M3)
                {
                    // M3 flashing needs a port name; with an empty portname the method returns
                    // false before anything is torn down, the only path that yields false.
                    if (portname != string.Empty)
                    {
                        connect.PortClose();

                        m_views.CleanUp();
                        UARTIsAliveThreadStop();

                        m_rc.DisconnectBridge();

                        m2m2UartTransferClass.Discard_serialports();

                        // connectedComport is overwritten with portname only when it already holds
                        // a value; after flashing it is cleared to empty below.
                        if (Analog.ASICBridge.UartBridge.Connect.connectedComport != "")
                        {
                            Analog.ASICBridge.UartBridge.Connect.connectedComport = portname;
                        }

                        m2m2UartTransferClass.EQ_Thread_stop();
                        System.Threading.Thread.Sleep(100);
                        mFlashProgrammerInst.firmware_pm(portname, serial_ID, this, FlashPlatformSelection.TARGET_PLATFORM.M3);

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // With no platform selected nothing is flashed, and the reconnect watcher
                    // below is still started.
                    Console.WriteLine("No Platform Selected");
                }
                

                // The watcher runs re_init_mainwindow_notconnect in parallel while this method
                // finishes, polling the flash result.
                reconnect_Thread = new Thread(new ThreadStart(re_init_mainwindow_notconnect));
                reconnect_Thread.Start();

                reconnect_ThreadActive = true;
                reconnect_Thread.IsBackground = true;

                Console.WriteLine("PM Flash Invoke Finished");

                Analog.ASICBridge.UartBridge.Connect.connectedComport = "";

                // update_connectionstatus is run on the UI thread through Invoke.
                this.Invoke(new System.Action(() =>
                {
                    update_connectionstatus();
                }));

            }
            catch (Exception ex)
            {
                string LogMsg = "Exception in InvokeFirmwareFlash API";
                System.Console.WriteLine(LogMsg + " = " + ex);
                ExceptionPrint.PrintInfo(LogMsg);
            }


            // true is returned whenever the M3 empty-port check did not return earlier, including
            // after a caught exception.
            return true;
        }

        #region DESCRIPTION
        /********************************************************************
         * API: void PS_Failed()
         * Input arguments: none.
         * Returns: void
         * Description: Used when PS failed occurs in firmware pm flash.
        *********************************************************************/
        #endregion
        public void PS_Failed()
        {
            try
            {
                // Works on the FTDI chip opened by serial_ID: it makes sure the stored Cbus0
                // setting is 8, then sets CBUS pin states in bit-bang mode.
                Cursor.Current = Cursors.WaitCursor;

                ftdi_cbus.OpenBySerialNumber(serial_ID);

                if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
                }

                // When the stored Cbus0 setting differs from 8 it is rewritten and the port cycled
                // so the device restarts with the new EEPROM contents; when it already holds 8
                // both steps are skipped. The read status only gates the console message, so the
                // comparison uses whatever eeprom_data holds.
                if (8 != eeprom_data.Cbus0) // CBUS not set to GPIO
                {
                    eeprom_data.Cbus0 = (byte)8; //Dev board 1.1 version CBUS0 is connected to open switch.

                    if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("EEPROM status CBUS updated to GPIO");
                    }

                    if (ftdi_cbus.CyclePort() == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("FTDI cycle ports succesfull");
                    }

                }

                // The current pin states are read into m_mask, bit 0x10 is set and bit 0x01
                // cleared, and the result is applied with SetBitMode mode 0x20. Example: pins read
                // as 0x03 become 0x13 and then 0x12. If GetPinStates fails, the bit mode is left
                // unchanged.
                byte m_mask = 0x00;

                if (ftdi_cbus.GetPinStates(ref m_mask) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    m_mask |= 0x10; //Dev board 1.1 version PM RESET connected to CBUS4
                    m_mask &= 0xFE; //Dev board 1.1 version HMD ON connected to CBUS0.

                    if (ftdi_cbus.SetBitMode(m_mask, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PM");
                    }
                    else
                    {
                        Console.WriteLine("Bit Mode:" + m_mask.ToString("x"));
                    }

                    Console.WriteLine("Get Bit Mode:" + m_mask.ToString("x"));

                }

                // Close is reached only when nothing above threw; an exception skips it along with
                // the cursor reset.
                ftdi_cbus.Close();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                LogMsg = "Exception in PS failed";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Runs on the reconnect thread, polling once a second until is_firmwareUpgrade_completed
        /// is set, or leaving early when the boot mode was not set or a command failed; the failure
        /// box is shown on the UI thread through Invoke.
        /// </summary>
        private void re_init_mainwindow_notconnect()
        {
            try
            {

                while (!FlashProgrammer.is_firmwareUpgrade_completed)
                {
                    Thread.Sleep(1000);
                    Console.WriteLine("Waiting for Flash Finished");
                    if (FlashProgrammer.is_bootmode_notset)
                    {
                        break;
                    }

                    if (FlashProgrammer.is_CommandExecutionFailed)
                    {
                        this.Invoke(new System.Action(() => MetroMessageBox.Show(this, "Unable to perform firmware upgrade", "Firmware Upgrade Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                        break;
                    }
                }

                // Success means neither failure flag is set; then only
                // is_firmwareUpgrade_completed is reset, ready for the next flash.
                if ((FlashProgrammer.is_bootmode_notset == false) && (FlashProgrammer.is_CommandExecutionFailed == false))
                {
                    FlashProgrammer.is_firmwareUpgrade_completed = false;
                    Console.WriteLine("Exiting for Flash Finished");
                }

                else
                {
                    // On either failure is_pm_failed is set, the window is reset and its status
                    // refreshed on the UI thread, and both failure flags are cleared so the next
                    // attempt starts from a clear state.
                    is_pm_failed = true;
                    this.Invoke(new System.Action(() =>
                    {
                        Reset_disconnect();
                        update_connectionstatus();
                    }));

                    FlashProgrammer.is_bootmode_notset = false;
                    FlashProgrammer.is_CommandExecutionFailed = false;


                }

            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
                LogMsg = "Exception in re init mainwindow notconnect functionality";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }
    }
}

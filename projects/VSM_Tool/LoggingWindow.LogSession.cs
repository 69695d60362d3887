/*
 * Turns the logging panel's checkboxes into device work through the shared uarttransferclass
 * object. The application checkbox handlers add or remove application names in fsSubscriberList.
 * Load_Config_185 and ADPD_Set_Slot push sensor settings for the connected board. Start_Logging,
 * Stop_Logging and Force_Stop run a log session, either to a local .m2m2 raw-data file when
 * is_no_ps is set or to the device's flash file system. FS_Size_Check sets is_fs_not_started or
 * is_fs_stopped_reconnect, which Force_Stop later reads and clears. Closing the window only hides
 * it, and each public method catches its own exceptions and writes them to the console.
 */
using System;
using Analog.NetworkTransferClass;
using Analog.CfgSupport;
using Analog.Views;
using System.Windows.Forms;
using System.Drawing;
using MetroFramework.Forms;
using System.IO;
using Analog.DriverClasses;
using System.Threading;
using System.Configuration;
using MetroFramework;
namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm, IDisposable
    {
        private void cb_pedo_CheckedChanged(object sender, EventArgs e)
        {
            
            try
            {
                // The warning appears only when the pedometer box is checked while the ADXL view
                // is open. No return follows it, so the ODR check and the subscription below still
                // run.
                if (cb_pedo.Checked)
                    if (m_driverclass.is_adxlopen)
                {
                    MetroMessageBox.Show(this, "Cannot edit Config Setting since corresponding view is opened", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                

                    if (cb_pedo.Checked)
                    {
                        if (cb_pedo.Checked)
                        {
                            // Any ODR selection at index 4 or above is pulled back to index 3
                            // before the warning, so index 5, for example, becomes 3. The order of
                            // the ODR list is what makes this a rate cap.
                            if (cb_odr.SelectedIndex >= 4)
                            {
                                cb_odr.SelectedIndex = 3;
                                MetroMessageBox.Show(this, "Pedometer algorithm won´t work properly.\nODR should not be higher rates than 100hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        // The subscriber key is the enum name from ToString, so the Add here and
                        // the Remove in the else branch use the same string. ApplicationType is
                        // left set to PEDOMETER in both branches.
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDOMETER;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDOMETER;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                
                
                // Moves focus from the checkbox to the options panel after each toggle, the same
                // as the other handlers do.
                pnl_log_option.Select();
            }

            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_pedo_CheckedChanged****" + ex);
            }
        }

        private void cb_temp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
               
                    // Same add/remove pattern as the pedometer handler, keyed by the TEMPERATURE
                    // enum name, with no extra checks.
                    if (cb_temp.Checked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                
                
                pnl_log_option.Select();
            }

            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_temp_CheckedChanged****" + ex);
            }
        }

        private void cb_agc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // While ADPD or ADXL logging is selected, AGC cannot be switched on. When the box
                // is being unchecked, the handler just returns.
                if (cb_adpd.Checked|| cb_adxl.Checked)
                {
                    if (!cb_agc.Checked)
                    {
                        return;
                    }
                    // Clearing Checked raises this handler again with the box unchecked, and that
                    // pass ends at the early return above. Only the outer call shows the message.
                    cb_agc.Checked = false;
                    MetroMessageBox.Show(this, "ADPD/ADXL should be unchecked and ADPD/ADXL view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pnl_log_option.Select();
                    return;
                }
                else
                {
                    if (cb_agc.Checked)
                    {
                        // The AGC name is added before the device is read. If the mode check below
                        // rejects AGC, unchecking the box re-enters this handler's else branch,
                        // which removes the name again and re-enables cmb_agc.
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AGC;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());

                        byte Addr = 0x03;
                        uint uData = 0;
                        // Reads configuration register 0x03 into uData. AGC_Mode is taken from
                        // that value with both bit arguments set to 7.
                        uarttransferclass.Read_lcfgRegister(Addr, ref uData);
                        int AGC_Mode = m_bvc.getBitValues((int)uData, 7, 7);

                        // A mode of 0 selects combo index 0 and 1 selects index 1. Any other value
                        // falls back to index 0, so only a mode of 1 leads to the refusal below.
                        if (AGC_Mode == 0)
                        {
                            cmb_agc.SelectedIndex = 0;
                        }
                        else if (AGC_Mode == 1)
                        {
                            cmb_agc.SelectedIndex = 1;
                        }
                        else
                        {
                            cmb_agc.SelectedIndex = 0;
                        }

                        // Combo index 1 means AGC logging is refused, and the message asks the
                        // user to turn AGC on. Unchecking the box here re-enters the handler,
                        // which undoes the subscription added above.
                        if (cmb_agc.SelectedIndex == 1)
                        {

                            MetroMessageBox.Show(this, "Turn AGC ON to log AGC", "Turn ON AGC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_agc.Checked = false;
                            return;
                        }
                        // The AGC combo stays locked while AGC logging is selected. The else
                        // branch unlocks it again.
                        cmb_agc.Enabled = false;
                    }
                    else
                    {
                        cmb_agc.Enabled = true;
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AGC;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                }
                pnl_log_option.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }
        }

        /// <summary>
        /// Cancelling the close and hiding the form keeps the same instance and its control state
        /// for the next time it is shown. is_Logging_opened is cleared on every close.
        /// </summary>
        private void FS_Sub_Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                uarttransferclass.is_Logging_opened = false;
                // The subject ID is cleared and all checkboxes are reset only when no logging
                // session is checked, so an active session keeps its selections while the window
                // is hidden.
                if (cb_logging.Checked == false)
                {
                    tb_subjectID.Text = "";
                    pnl_log_option.Select();
                    UI_UnCheck_FS();
                }
                // Without Cancel = true the form would close and be disposed instead of only being
                // hidden.
                e.Cancel = true;
                lnkSettings.Text = "Config Settings";
                lnkSettings_Click(null, null);
                this.Hide();
            }

            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_Sub_Window_FormClosing****" + ex);
            }
        }

        public void Load_Config_185()
        {
            try
            {
                // ADPD185/188 path. The application type follows the checkbox combination: ECG
                // plus PPG wins over ECG alone, which wins over the PPG family (PPG, AGC, HRV,
                // ADPD). Each branch skips initialization when its view is already open.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (cb_ppg.Checked && cb_ecg.Checked)
                    {
                        if (!m_driverclass.is_ppg_ecgopen)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_PPG_APPLICATION;
                            uarttransferclass.PPG_INITIALIZE();
                            bool status = uarttransferclass.ECG_WriteRegiser(0x01, 0x02);
                            // After the combined ECG+PPG initialization, the HRM input rate combo
                            // is reset to index 1 and the ECG type combo to index 0.
                            cmb_hrm_InputRate.SelectedIndex = 1;
                            cb_ecgtype.SelectedIndex = 0;
                        }

                    }
                    else if (cb_ecg.Checked)
                    {
                        if (!m_driverclass.is_ecgopen)
                        {
                            m2m2_class.ApplicationType =
                            M2M2CommandSerializer.APPLICATION_TYPE.ECG_APPLICATION;

                            uarttransferclass.PPG_INITIALIZE();

                            bool status = uarttransferclass.ECG_WriteRegiser(0x01, 0x02);
                        }

                    }
                    else if (cb_ppg.Checked || cb_agc.Checked || cb_hrv.Checked || cb_adpd.Checked)
                    {
                        // Initialization for the PPG family is skipped if any of the PPG, PPG+ECG
                        // or ADPD views is open.
                        if (!m_driverclass.is_ppgopen && !m_driverclass.is_ppg_ecgopen && !m_driverclass.is_adpdopen)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                            uarttransferclass.PPG_INITIALIZE();
                        }
                    }


                    /* ADPD Algorithm Load config */
                    if (cb_adpd.Checked)
                    {
                        // When the ADPD view is closed, the slot modes, sampling frequency and FS
                        // settings are all sent. When it is open, slot modes are re-sent only if
                        // ECG is in use and the ADPD application is not yet in sensorList, and the
                        // ADPD view is refreshed in either case.
                        if (!m_driverclass.is_adpdopen)
                        {
                            
                            ADPD_Set_Slot();

                            ADPD_Samp_Freq();
                            ADPD_FS();
                        }
                        else
                        {
                            if (cb_ecg.Checked || m_driverclass.is_ecgopen)
                            {
                                if (!uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                                {
                                    ADPD_Set_Slot();
                                }
                            }
                            
                            m_views.Update("ADPD Device", true);
                        }


                    }

                    /* Only Child Windows */
                    if (cb_ppg.Checked || cb_agc.Checked)
                    {
                        // PPG_HRM runs after the ADPD settings, and only for PPG or AGC
                        // selections.
                        PPG_HRM();
                    }
                   
                    // ReadRegister runs on every ADPD185/188 load, whatever boxes are checked.
                    ReadRegister();



                }

                // Sensor board 3 path. If a config has been applied it is sent and the ECG
                // register write is skipped; otherwise ECG registers are written when ECG is
                // checked.
                if (uarttransferclass.is_sensorboard3)
                {

                    if (is_config_applied)
                    {
                        ApplyConfig();
                    }
                    else
                    {
                        if (cb_ecg.Checked)
                        {
                            // The condition is true as soon as either view is closed. ECGWriteReg
                            // is skipped only when both the ECG/EDA view and the ECG view are
                            // open.
                            if (!m_driverclass.is_ecg_edaopen || !m_driverclass.is_ecgopen)
                            {

                                ECGWriteReg();
                            }
                        }
                    }


                    // The EDA scaling step runs only when the LOG_DYNAMIC_SCALING app setting
                    // equals this exact string. A missing setting reads as null and skips the
                    // block.
                    if(ConfigurationManager.AppSettings["LOG_DYNAMIC_SCALING"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b79")
                    {
                        if (cb_eda.Checked)
                        {
                            if (!m_driverclass.is_ecg_edaopen)
                            {
                                // Dynamic scaling is switched on or off to match cb_EDAscaling
                                // only while the ECG/EDA view is closed. An open view keeps its
                                // current mode.
                                if (cb_EDAscaling.Checked)
                                {
                                    uarttransferclass.edaDynamicScalingEnable();
                                    MetroMessageBox.Show(this, "EDA sensor may take around 10 sec to start in dynamic scaling", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    uarttransferclass.edaDynamicScalingDisable();
                                }
                            }
                        }
                    }
                    

                }
                else
                {
                    // On other boards ApplyConfig runs once per applied config, because the flag
                    // is cleared right after it runs.
                    if (is_config_applied)
                    {

                        ApplyConfig();
                        is_config_applied = false;
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Load_Config_185****" + ex);
            }
        }

        private bool Set_SubjectID(byte[] b_subID)
        {
            // Passes the subject ID bytes to the transfer object and returns its status unchanged.
            bool status = uarttransferclass.Set_SubjectID(b_subID);
            return status;
        }

        public void UnSub_FS()
        {
            try
            {
                /***** File System Part Logging Unsubscribe *******/
                Send_FS_UnSubcribe();
                /* Unsubscribing FS Packet type*/
                if (!uarttransferclass.is_Disconnect && !uarttransferclass.is_BLE_connected)
                {
                    // The three conditions exclude each other, so at most one unsubscribe is sent.
                    // Both flags false takes the first branch. Both flags true matches none, and
                    // then only the earlier Send_FS_UnSubcribe call runs.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FLASH_LOGGING_SUBSCRIBE;
                    uarttransferclass.FS_UnSubscribe();


                }
                if (uarttransferclass.is_BLE_connected && !uarttransferclass.is_Disconnect)
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FLASH_LOGGING_SUBSCRIBE;
                    uarttransferclass.FS_UnSubscribe();


                }
                if (uarttransferclass.is_Disconnect && !uarttransferclass.is_BLE_connected)
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FLASH_LOGGING_SUBSCRIBE;
                    uarttransferclass.FS_UnSubscribe();
                }

            }

            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at UnSub_FS****" + ex);
            }
        }

        /// <summary>
        /// Unchecking a box raises its CheckedChanged handler, so the subscription removal in those
        /// handlers runs from here. The checks skip boxes that are already clear, and cb_logging is
        /// cleared last.
        /// </summary>
        public void UI_UnCheck_FS()
        {
            try
            {
                /* Unchecking FS Gui */
                if (cb_adpd.Checked)
                {
                    cb_adpd.Checked = false;

                }
                if (cb_adxl.Checked)
                {
                    cb_adxl.Checked= false;
                }
                if (cb_ecg.Checked)
                {
                    cb_ecg.Checked = false;
                }
                if (cb_eda.Checked)
                {
                    cb_eda.Checked = false;
                }
                if (cb_ppg.Checked)
                {
                    cb_ppg.Checked = false;
                }
                if (cb_pedo.Checked)
                {
                    cb_pedo.Checked = false;
                }
                if (cb_temp.Checked)
                {
                    cb_temp.Checked = false;
                }
                // ADPD and ADXL are already unchecked at this point, so the AGC handler takes its
                // normal else branch: it re-enables cmb_agc and removes AGC from fsSubscriberList.
                if (cb_agc.Checked)
                {
                    cb_agc.Checked = false;
                }
                if (cb_bcm.Checked)
                {
                    cb_bcm.Checked = false;
                }
                if (cb_hrv.Checked)
                {
                    cb_hrv.Checked = false;
                }
                if (cb_logging.Checked)
                {
                    cb_logging.Checked = false;
                }



            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at UI_UnCheck_FS****" + ex);
            }
        }

        public void Start_Logging()
        {
            try
            {
                // In is_no_ps mode nothing is started on the device. Incoming data is saved to a
                // local file whose name is built from the current time.
                if (uarttransferclass.is_no_ps)
                {
                    long time_stamp = 0;
                    // For a clock time of 14:27:38, Time_Stamp becomes "1427", the seconds become
                    // 38 / 10 = 3, and the result is "14273". The seconds are thus kept only to
                    // tens.
                    DateTime _time_stamp = DateTime.Now;
                    /* Getting Date and Month together */
                    string Date_Month = _time_stamp.ToString("MMdd");
                    /* Getting time in hour, min and sec */
                    string Time_Stamp = _time_stamp.ToString("HHmm");
                    string Seconds = _time_stamp.ToString("ss");
                    int _sec = Convert.ToInt16(Seconds);
                    _sec = _sec / 10;
                    Time_Stamp += _sec.ToString();

                    time_stamp = Convert.ToInt64(Time_Stamp);
                    // Continuing the example, 14273 is 0x37C1, so the hex part is "37C1". The
                    // largest possible value, 23595, is 0x5C2B, so four digits always fit and
                    // PadLeft only fills in small early-morning values.
                    string _sTimeStamp = time_stamp.ToString("X").PadLeft(4, '0');//converting decimal to hex

                    // The final name is the four MMdd digits followed by the four hex digits,
                    // giving eight characters before the extension.
                    _sTimeStamp = Date_Month + _sTimeStamp;

                    string sMapPath;

                    // The name contains no dot, so ChangeExtension just appends ".m2m2", for
                    // example "<MMdd>37C1.m2m2".
                    _sTimeStamp = Path.ChangeExtension(_sTimeStamp, ".m2m2");

                    // The file goes in a log folder next to the executable. The folder is not
                    // created here.
                    sMapPath = Path.GetDirectoryName(Application.ExecutablePath) +
                               "\\log\\" + _sTimeStamp;

                    uarttransferclass.save_rawdata_path = sMapPath;

                    uarttransferclass.is_save_rawdata = true;

                }
                else
                {
                    // Flash logging is refused while a log download (is_GetLogOpen) is running,
                    // and only an information message is shown.
                    if (uarttransferclass.is_GetLogOpen == false)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // is_LogfileOpen is set before the battery and memory checks, and each
                        // path that refuses logging sets it back to false.
                        uarttransferclass.is_LogfileOpen = true;

                        int bat = uarttransferclass.getBattery();
                        // Only a battery reading of exactly 0 blocks logging; any other value
                        // continues to the memory check.
                        if (bat == 0)
                        {
                            MetroMessageBox.Show(this, "Logging cannot started due to battery is low", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            uarttransferclass.is_LogfileOpen = false;
                            this.FS_FREE_MEMORY = 0;
                            cb_logging.Checked = false;
                            return;
                        }
                        try
                        {

                            // If the volume query throws, the error is only printed, and the
                            // checks below use whatever FS_FREE_MEMORY holds at that point.
                            uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);

                        }
                        catch (Exception exex)
                        {
                            Console.WriteLine("Ex: " + exex);
                        }

                        // FS_FREE_MEMORY is shown to the user as a percentage. 30 starts logging
                        // at once, 0 refuses, and a value such as 10 asks the user whether to go
                        // on.
                        if (this.FS_FREE_MEMORY >= 25)
                        {

                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FLASH_LOGGING_STATUS;
                            uarttransferclass.Start_LogFile();



                        }
                        else if (this.FS_FREE_MEMORY == 0)
                        {

                            // The memory-full message and the resets happen only when the device
                            // is not flagged as not responding. Otherwise this branch leaves
                            // everything as it is.
                            if (uarttransferclass.is_not_responding == false)
                            {
                                uarttransferclass.is_LogfileOpen = false;
                                cb_logging.Checked = false;

                                MetroMessageBox.Show(this, "Clear the storage to start logging.", "Memory is Full", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            DialogResult result = MetroMessageBox.Show(this, "NandFlash has " + this.FS_FREE_MEMORY + "% free space.\nDo you want to continue", "Memory Limit Reached", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (result == DialogResult.Cancel)
                            {
                                uarttransferclass.is_LogfileOpen = false;
                                // Cancelling zeroes the stored free-memory value and unchecks the
                                // logging box, so the session stays off.
                                FS_FREE_MEMORY = 0;
                                cb_logging.Checked = false;

                                return;
                            }
                            else
                            {
                                uarttransferclass.Start_LogFile();
                            }
                        }

                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {

                        MetroMessageBox.Show(this, "Get Log File is in progress.", "Cannot Start Logging", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }



            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Start_Logging****" + ex);
            }
        }
        public void Dispose()
        {
            // Releases the error provider and suppresses finalization for this form.
            errorprovider.Dispose();
            GC.SuppressFinalize(this);
        }
        public void Stop_Logging()
        {
            try
            {
                // Local raw-data mode: saving is switched off, the LogNAND and LogStopNAND ADPD
                // flags are set to opposite values, and the raw file is closed.
                if (uarttransferclass.is_no_ps)
                {
                    uarttransferclass.is_save_rawdata = false;

                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.VSM;
                    uarttransferclass.LogNAND.IsADPD = false;
                    uarttransferclass.LogStopNAND.IsADPD = true;
                    uarttransferclass.closerawdata();
                }
                else
                {
                    if (uarttransferclass.is_GetLogOpen == false)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The logging box is unchecked before the device stop is sent. The plain
                        // subscriberList is cleared afterwards, while fsSubscriberList keeps its
                        // entries.
                        cb_logging.Checked = false;
                        uarttransferclass.Stop_LogFile();
                        uarttransferclass.subscriberList.Clear();
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {

                        MetroMessageBox.Show(this, "Get Log File is in progress.", "Cannot Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Stop_Logging****" + ex);
            }
        }

        private void nand_flash_size_check(Object sender, EventArgs e)
        {

        }

        /* FS size Check */
        public void FS_Size_Check()
        {
            try
            {
                DateTime current_time = DateTime.Now;


                /***File System Memory Check***/
                uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);


                // A free value of 2 or less (for example 2 or 0) marks the flash session as not
                // started. Anything above 2 sets is_fs_stopped_reconnect, which Force_Stop reports
                // as a likely low-battery stop.
                if (this.FS_FREE_MEMORY <= 2)
                {
                    uarttransferclass.is_fs_not_started = true;
                }
                else
                {
                    is_fs_stopped_reconnect = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_Size_Check****" + ex);
            }
        }
        public void Force_Stop()
        {
            try
            {
                // Waits three seconds on the calling thread under a wait cursor, then unchecks
                // logging and clears is_force_stop before choosing a message.
                Cursor.Current = Cursors.WaitCursor;
                Thread.Sleep(3000);
                cb_logging.Checked = false;
                DateTime current_time = DateTime.Now;
                uarttransferclass.is_force_stop = false;


                // is_lt_file_found selects the low-touch wording. Within each group the flags are
                // checked in a fixed order, so max-file beats memory-full, which beats low
                // battery, and only the first match is reported.
                if (uarttransferclass.is_lt_file_found == false)
                {
                    if (uarttransferclass.is_max_file_create == true)
                    {
                        MetroMessageBox.Show(this, "Clear the storage to start logging", "Maximum file limit reached", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uarttransferclass.is_mem_full == true)
                    {
                        MetroMessageBox.Show(this, "Logging stopped due to Memory is full", "Force Stop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uarttransferclass.is_bat_low == true)
                    {
                        MetroMessageBox.Show(this, "Logging stopped due to Battery is Low", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // After a low-battery stop, the device date and time are set again. Except
                        // on chest-strap devices, configuration is then reloaded, the clock
                        // calibrated and the PPG lcfg sent. The battery-info subscription is
                        // renewed last.
                        uarttransferclass.Set_DateTime();
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            bool status = uarttransferclass.Load_configuration();
                            uarttransferclass.Clock_calibration();
                            uarttransferclass.SetPpgLcfg();
                        }

                        uarttransferclass.Bat_Info_Subscribe();
                    }
                    else if (is_fs_stopped_reconnect)
                    {
                        // is_fs_stopped_reconnect comes from FS_Size_Check seeing more than 2
                        // free, so a stop with free space left is put down to the battery,
                        // followed by the same recovery steps as a low-battery stop.
                        MetroMessageBox.Show(this, "Logging may stopped due to battery is low", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        uarttransferclass.Set_DateTime();
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            bool status = uarttransferclass.Load_configuration();
                            uarttransferclass.Clock_calibration();
                            uarttransferclass.SetPpgLcfg();
                        }

                        uarttransferclass.Bat_Info_Subscribe();
                    }
                    else
                    {
                        if (uarttransferclass.is_fs_not_started == true)
                        {
                            MetroMessageBox.Show(this, "Logging stopped due to Memory is full", "Force Stop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    // The auto-stopped variants are checked first, so a low-touch session that
                    // stopped itself gets the "was stopped" wording instead of "is not started".
                    if (uarttransferclass.is_mem_full == true && uarttransferclass.is_lt_auto_stopped == true)
                    {
                        MetroMessageBox.Show(this, "Low touch logging was stopped due to to memory is full", "Memory is full", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uarttransferclass.is_bat_low == true && uarttransferclass.is_lt_auto_stopped == true)
                    {
                        MetroMessageBox.Show(this, "Low touch logging was stopped due to Battery is Low", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uarttransferclass.is_max_file_create == true)
                    {
                        MetroMessageBox.Show(this, "Low touch logging is not started due to maximum file limit reached", "Maximum file limit reached", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uarttransferclass.is_mem_full == true)
                    {
                        MetroMessageBox.Show(this, "Low touch logging is not started due to memory is full", "Memory is full", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uarttransferclass.is_bat_low == true)
                    {
                        MetroMessageBox.Show(this, "Low touch logging was stopped due to Battery is Low", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Same recovery sequence as the non-low-touch low-battery branch.
                        uarttransferclass.Set_DateTime();
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            bool status = uarttransferclass.Load_configuration();
                            uarttransferclass.Clock_calibration();
                            uarttransferclass.SetPpgLcfg();
                        }

                        uarttransferclass.Bat_Info_Subscribe();
                    }
                    else
                    {
                        if (uarttransferclass.is_fs_not_started == true)
                        {
                            MetroMessageBox.Show(this, "Low touch logging stopped due to Memory is full", "Memory is full", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                // All report flags are cleared, so each flag drives only one Force_Stop message.
                is_fs_stopped_reconnect = false;
                uarttransferclass.is_max_file_create = false;
                uarttransferclass.is_mem_full = false;
                uarttransferclass.is_bat_low = false;
                uarttransferclass.is_fs_not_started = false;
                Cursor.Current = Cursors.Default;
            }

            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Force_Stop****" + ex);
            }
        }

        private void FS_Sub_Window_Load(object sender, EventArgs e)
        {
            try
            {
                // Logging_Access runs only when no session is checked. The combo defaults below
                // are applied on every load, whatever the logging state.
                if (cb_logging.Checked == false)
                {

                    Logging_Access();
                }

                cb_lowtouch.Checked = false;
                cmb_SlotModeA.SelectedIndex = 4;
                cmb_SlotModeB.SelectedIndex = 4;
                tb_RegValue.Text = "50";
                cb_odr.SelectedIndex = 2;
                cb_ecgtype.SelectedIndex = 0;
                cmb_eda_filter.SelectedIndex = 0;
                cmb_hrm_InputRate.SelectedIndex = 1;
                // The client area is sized to the two layout panels plus fixed padding of 18 px in
                // width and 50 px in height.
                ClientSize = new Size(tableLayoutPanel5.Width + 18,
                 tableLayoutPanel7.Height + 50);
                is_ecgtype_changed = false;
                btn_apply.ForeColor = Color.Black;

            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_Sub_Window_Load****" + ex);
            }
        }

        private void cmb_SlotModeA_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any slot A change sets the apply button's text back to black, the same color the
                // load handler sets.
                btn_apply.ForeColor = Color.Black;

            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cmb_SlotModeA_SelectedIndexChanged****" + ex);
            }
        }

        public void ADPD_Set_Slot()
        {
            try
            {
                
                // Each combo text maps to an enum value and a driver mode name; for example,
                // "SUM_32" gives SUM_A_32 and "ADPDDrv_SUM_32". Text that matches none of the four
                // leaves the previous mode in place.
                if (cmb_SlotModeA.Text == "4CH_16")
                {
                    uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOT_A_16;
                    uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                }
                else if (cmb_SlotModeA.Text == "SUM_16")
                {
                    uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SUM_A_16;
                    uarttransferclass.current_modeA = "ADPDDrv_SUM_16";
                }
                else if (cmb_SlotModeA.Text == "SUM_32")
                {
                    uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SUM_A_32;
                    uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
                }
                else if (cmb_SlotModeA.Text == "SLOT_OFF")
                {
                    uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOT_A_OFF;
                    uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                }
                if (cmb_SlotModeB.Text == "4CH_16")
                {
                    uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOT_B_16;
                    uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                }
                else if (cmb_SlotModeB.Text == "SUM_16")
                {
                    uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SUM_B_16;
                    uarttransferclass.current_modeB = "ADPDDrv_SUM_16";
                }
                else if (cmb_SlotModeB.Text == "SUM_32")
                {
                    uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SUM_B_32;
                    uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
                }
                else if (cmb_SlotModeB.Text == "SLOT_OFF")
                {
                    uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOT_B_OFF;
                    uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                }

                // If ADPD streaming is running, it is stopped, the slots are sent and streaming is
                // restarted with ApplicationType VSM. Otherwise set_slot is sent on its own.
                if (m_driverclass.is_adpd_playclicked)
                {
                    
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.VSM;
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.STOP);

                    
                        uarttransferclass.set_slot();
                    

                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.GO);
                }
                else
                {
                    
                        uarttransferclass.set_slot();
                    
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("****Exception occurred at ADPD_Set_Slot****" + ex);
            }
        }
    }
}

/*
 * Runs file-system logging on the connected device from the logging checkbox. Ticking the box with
 * a participant ID does the following in order: it settles any unapplied configuration, writes the
 * ID, subscribes each listed application stream plus a final AEC stream, starts logging and then
 * the sensors, and locks the configuration controls. Unticking the box reverses this.
 * Send_FS_Subcribe_Status queries subscription status for a fixed list of streams per device
 * family. Retreive_FS_SUB_List turns the returned status names back into ticked sensor boxes and
 * play/sensor list entries, then ticks logging. Every subscribe or status call is preceded by
 * setting the shared m2m2_class.ApplicationType. The flags is_retrieve_fs, isParticipantID and
 * FS_FREE_MEMORY steer which branch the handler takes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MetroFramework.Forms;
using Analog.DataClass;
using System.Management;
using System.Configuration;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;


namespace VSM_Tool
{
	public partial class LoggingWindow : MetroForm
	{
        /// <summary>
        /// Setting cb_logging.Checked from inside this handler raises CheckedChanged again, so each
        /// untick below re-enters the handler and runs one of the stop branches.
        /// </summary>
        private void cb_logging_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The subject ID always goes out as a fixed 16-byte buffer, zero-filled by the
                // allocation.
                byte[] new_sub = new byte[16];
                // With an ID typed, the full start and stop paths run. With the box empty, the
                // handler only handles retrieval, cleanup or the missing-ID warning.
                if (tb_subjectID.Text != "")
                {
                    if (cb_logging.Checked)
                    {
                        // PlayClicked is set before any check can fail. The failure paths untick
                        // the box, which re-enters the handler and clears it again at the unticked
                        // branch.
                        uarttransferclass.PlayClicked = true;
                        // A red Apply button marks configuration edits that have not been applied
                        // yet.
                        if (btn_apply.ForeColor == Color.Red)
                        {
                            // OK runs the Apply button's handler directly with null sender and
                            // event args. Cancel calls ReadRegister instead of applying the edits.
                            DialogResult choice = MetroFramework.MetroMessageBox.Show(this, "Changes are made in configuration settings.\nClick 'OK' to apply changes", "Apply changes", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                            if (choice == DialogResult.OK)
                            {
                                btn_apply_Click(null, null);
                            }
                            else
                            {
                                ReadRegister();
                            }
                        }                        

                        btn_lowtouch_savecfg.Enabled = false;

                        // Characters outside ASCII are encoded as '?'. An ID longer than 16 bytes
                        // is cut to the first 16 bytes of the buffer.
                        byte[] ascii = System.Text.Encoding.ASCII.GetBytes(tb_subjectID.Text);
                        // A shorter ID leaves the trailing bytes zero. For example, "P7" fills
                        // bytes 0 and 1, and bytes 2 to 15 stay 0.
                        Array.Copy(ascii, new_sub, Math.Min(ascii.Length, new_sub.Length));
                        // A false result shows an error and unticks the box, which re-enters the
                        // handler and runs the stop path.
                        bool result = Set_SubjectID(new_sub);

                        if (result == true)
                        {
                            // Subscriptions are sent before Start_Logging and Sensor_Start, so
                            // they are in place when logging begins.
                            Send_FS_Subcribe();
                            Disable_Config_Controls();
                            if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                            {
                                if (m_driverclass.is_ppg_ecgopen)
                                {
                                    // The XOR is true when exactly one of ECG and PPG is ticked.
                                    // For example, ECG on and PPG off aborts here, while both on
                                    // or both off continue. By this point the ID, the
                                    // subscriptions and the disabled groups have already been
                                    // applied.
                                    if (cb_ecg.Checked ^ cb_ppg.Checked)
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "PPG and ECG will be started together as the view is in PPG+ECG mode", "Info", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                                        // Zeroing FS_FREE_MEMORY before unticking makes the
                                        // re-entered stop branch skip Sensor_Stop, because sensors
                                        // were never started on this path.
                                        FS_FREE_MEMORY = 0;
                                        cb_logging.Checked = false;
                                        return;
                                    }
                                }
                            }
                            // On these boards the ECG prompt depends on the electrode type. Index
                            // 0 asks for touching the electrode, and any other index asks for the
                            // side connector.
                            if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device || uarttransferclass.is_sensorboard3)
                            {
                                if (cb_ecg.Checked)
                                {
                                    if (cmb_electrode_type.SelectedIndex == 0)
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "Touch the electrode to log ECG data", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "Plug the side connector to log ECG data", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }
                            else
                            {
                                // On other devices a prompt appears only when ECG is ticked and
                                // ECG type index 0 is selected. Chest-strap devices get their own
                                // wording.
                                if (cb_ecg.Checked && cb_ecgtype.SelectedIndex == 0)
                                {

                                    if (uarttransferclass.is_Cheststrap_device)
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "Wear the chest strap to log ECG data", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "Touch the electrode to log ECG data", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }

                            // Load_Config_185 runs on this path for every device type, not only
                            // the ones tested above.
                            Load_Config_185();
                            Start_Logging();

                            // If FS_FREE_MEMORY is zero here, the handler returns before
                            // Sensor_Start and before the panels below are locked.
                            if (FS_FREE_MEMORY == 0)
                            { return; }

                            // When is_max_file_create is set, logging is started but Sensor_Start
                            // is not called.
                            if (!(uarttransferclass.is_max_file_create))
                            {
                                Sensor_Start();
                            }

                            if (uarttransferclass.is_low_touch_support)
                            {
                                gb_lowtouch.Enabled = false;
                            }

                            // Only on ADPD188 with ECG ticked are ADPD registers read back after
                            // the start.
                            if (uarttransferclass.is_ADPD188_device)
                            {
                                if (cb_ecg.Checked)
                                {
                                    ADPD_ReadReg();
                                }
                            }

                            // These locks are applied only after a successful start. The stop
                            // branches re-enable them.
                            pnl_log_option.Enabled = false;
                            tb_subjectID.Enabled = false;
                            btn_apply.Enabled = false;
                            gb_ADPD_CFG.Enabled = false;
                            gb_adxl_cfg.Enabled = false;
                            gb_ppg_cfg.Enabled = false;
                        }
                        else
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Setting participant ID Failed.Please Try Again", "Error",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cb_logging.Checked = false;
                        }
                    }
                    else
                    {
                        // Stop path when the box is unticked with an ID present. Failed starts
                        // also reach it through re-entry.
                        uarttransferclass.PlayClicked = false;
                        if (uarttransferclass.is_low_touch_support)
                        {
                            gb_lowtouch.Enabled = true;
                        }
                        // Sensor_Stop is skipped when FS_FREE_MEMORY is zero, matching the start
                        // path, which returns before Sensor_Start in that case.
                        if(FS_FREE_MEMORY != 0)
                            Sensor_Stop();
                        UnSub_FS();
                        Stop_Logging();
                        // The low-touch save button ends up enabled exactly when BLE is connected.
                        if(uarttransferclass.is_BLE_connected == false)
                        {
                            btn_lowtouch_savecfg.Enabled = false;
                        }
                        else
                        {
                            btn_lowtouch_savecfg.Enabled = true;
                        }
                        uarttransferclass.is_LogfileOpen = false;
                        m_views.Update("AD7689 View", true);
                        pnl_log_option.Enabled = true;
                        tb_subjectID.Enabled = true;
                        btn_apply.Enabled = true;
                        // Clearing the ID means the next tick needs a new participant ID. If this
                        // field stays empty, later ticks go through the empty-ID branches.
                        tb_subjectID.Text = "";
                        // Configuration groups are re-enabled only for sensors that are still
                        // ticked. The ADPD and PPG groups stay disabled on chest-strap devices.
                        if (cb_adxl.Checked)
                        {
                            gb_adxl_cfg.Enabled = true;
                        }
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            if (cb_adpd.Checked)
                            {
                                gb_ADPD_CFG.Enabled = true;
                            }
                            if (cb_ppg.Checked)
                            {
                                gb_ppg_cfg.Enabled = true;
                            }
                        }
                        if (uarttransferclass.is_sensorboard3)
                        {
                            if (cb_eda.Checked)
                            {
                                // The EDA group is re-enabled only on sensorboard3 with EDA ticked
                                // and the LOG_DYNAMIC_SCALING app setting equal to this exact
                                // string. A missing key reads as null and fails the test. When it
                                // passes, the filter combo stays disabled while the scaling
                                // checkbox is enabled.
                                if (ConfigurationManager.AppSettings["LOG_DYNAMIC_SCALING"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b79")
                                {
                                    gb_eda.Enabled = true;
                                    cmb_eda_filter.Enabled = false;
                                    cb_EDAscaling.Enabled = true;
                                }
                            }
                        }
                        // Resets the unapplied-changes marker tested at the start of the tick
                        // path.
                        btn_apply.ForeColor = Color.Black;
                    }
                    // Moves focus off the checkbox onto the options panel.
                    pnl_log_option.Select();
                }
                else
                {
                    // Reached when the box is ticked with no ID while is_retrieve_fs is set, as
                    // when Retreive_FS_SUB_List ticks it. Only the controls are locked and no
                    // device commands are sent. The flag is then cleared, so a later empty-ID tick
                    // falls through to the warning branch instead.
                    if (cb_logging.Checked && is_retrieve_fs)
                    {
                        Disable_Config_Controls();
                        pnl_log_option.Enabled = false;
                        tb_subjectID.Enabled = false;
                        btn_apply.Enabled = false;
                        gb_ADPD_CFG.Enabled = false;
                        gb_adxl_cfg.Enabled = false;
                        gb_ppg_cfg.Enabled = false;
                        is_retrieve_fs = false;
                    }
                    else if (!cb_logging.Checked && !isParticipantID)
                    {                       

                        // Runs when the box is unticked with no ID and no missing-ID warning
                        // pending. Here the save button also requires that is_lt_file_found is
                        // false.
                        if (uarttransferclass.is_low_touch_support)
                        {
                            gb_lowtouch.Enabled = true;
                            if (uarttransferclass.is_BLE_connected && !uarttransferclass.is_lt_file_found)
                            {
                                btn_lowtouch_savecfg.Enabled = true;
                            }
                        }

                        // Unlike the stop path above, Sensor_Stop is called here regardless of
                        // FS_FREE_MEMORY.
                        Sensor_Stop();
                        UnSub_FS();
                        Stop_Logging();
                        uarttransferclass.is_LogfileOpen = false;

                        pnl_log_option.Enabled = true;
                        tb_subjectID.Enabled = true;
                        btn_apply.Enabled = true;
                        tb_subjectID.Text = "";

                        if (cb_adxl.Checked)
                        {
                            gb_adxl_cfg.Enabled = true;
                        }
                        btn_apply.ForeColor = Color.Black;
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            if (cb_adpd.Checked)
                            {
                                gb_ADPD_CFG.Enabled = true;
                            }

                            if (cb_ppg.Checked)
                            {
                                gb_ppg_cfg.Enabled = true;
                            }
                        }
                        pnl_log_option.Select();
                    }
                    else if (cb_logging.Checked && tb_subjectID.Text == "")
                    {
                        // Setting the flag before unticking makes the re-entered handler skip the
                        // cleanup branch above. In that re-entry the box is unticked, the ID is
                        // empty and isParticipantID is true, so no branch runs.
                        isParticipantID = true;
                        MetroFramework.MetroMessageBox.Show(this, "Please enter the Participant ID to start logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cb_logging.Checked = false;
                        pnl_log_option.Select();
                    }
                }
                
                pnl_log_option.Select();
            }
            catch (Exception ED)
            {

                // Any exception ends the handler and only its message goes to the console. Steps
                // already taken, such as sent subscriptions or disabled groups, are not undone.
                Console.WriteLine(ED.Message);
            }
        }

        /// <summary>
        /// Disables the five sensor-selection group boxes. Both the full start path and the
        /// retrieval branch of the logging handler call it.
        /// </summary>
        public void Disable_Config_Controls()
        {
            gb_ecg.Enabled = false;
            gb_eda.Enabled = false;
            gb_ppg.Enabled = false;
            gb_adpd.Enabled = false;
            gb_adxl.Enabled = false;
        }

        /// <summary>
        /// Acts only on sensorboard3 with ADPD, PPG or HRV ticked, otherwise it just toggles the
        /// wait cursor. It picks the ADPD device ID from the chip ID, loads the configuration and
        /// runs clock calibration. When PPG and AGC are both ticked, it also runs calibration
        /// again, sets the PPG LCFG and calls PPG_HRM.
        /// </summary>
        public void Load_Config_Muska()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (uarttransferclass.is_sensorboard3)
            {
                if (cb_adpd.Checked || cb_ppg.Checked || cb_hrv.Checked)
                {
                    // Chip ID 2582 selects the ADPD4100 device. 1302 and every other value, for
                    // example 0, select the ADPD4000 device.
                    if(m_driverclass.chipid == 2582)
                    {
                        m2m2_class.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.DCB0_ADPD4100_DEVICE;
                    }
                    else if (m_driverclass.chipid == 1302)
                    {
                        m2m2_class.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.DCB0_ADPD4000_DEVICE;
                    }
                    else
                    {
                        m2m2_class.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.DCB0_ADPD4000_DEVICE;
                    }
                    Boolean isConfigLoaded = false;
                    isConfigLoaded = uarttransferclass.Load_configuration();

                    uarttransferclass.Clock_calibration();
                    if (cb_ppg.Checked)
                    {
                        if (cb_agc.Checked)
                        {
                            //AGC and HRM based on mode
                            uarttransferclass.Clock_calibration();
                            uarttransferclass.SetPpgLcfg();
                            PPG_HRM();
                        }
                    }
                }                
            }
            // The default cursor is restored only when no exception escapes the calls above.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Subscribes each name in fsSubscriberList to the file system by setting ApplicationType
        /// and then calling FS_Subscribe. A name that matches none of the cases leaves
        /// ApplicationType at its previous value and still triggers FS_Subscribe. For example,
        /// ["SENSORADXL_APPLICATION", "X"] sends ADXL twice.
        /// </summary>
        private void Send_FS_Subcribe()
        {
            try
            {
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    foreach (string sensorstring in uarttransferclass.fsSubscriberList)
                    {
                        string appName = sensorstring.ToString();
                        if (appName == "SENSORADPD_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP_EN;
                        }
                        else if (appName == "SENSORADXL_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL_APP_EN;
                        }
                        else if (appName == "SENSORECG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_APP_EN;
                        }
                        else if (appName == "SENSOREDA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.EDA_APP_EN;
                        }
                        else if (appName == "SYNC_DATA_ADXL_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_EN;
                        }
                        else if (appName == "PPG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APP_EN;
                        }
                        else if (appName == "AGC_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AGC_APP_EN;
                        }
                        else if (appName == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APP_EN;
                        }
                        else if (appName == "TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APP_EN;
                        }
                        else if (appName == "BCM_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APP_EN;
                        }
                        else if (appName == "HRV_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.HRV_APP_EN;
                        }
                        uarttransferclass.FS_Subscribe();
                    }

                }

                // The AEC data stream is subscribed after the loop in every case, even when the
                // list is empty.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AEC_DATA_APP_EN;



                uarttransferclass.FS_Subscribe();


            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console, and the logging handler continues
                // with the next step regardless.
                Console.WriteLine("****Exception occurred at Send_FS_Subcribe****" + ex);
            }
        }

        /// <summary>
        /// Rebuilds SUB_Status_List for the detected device family and sends one status query per
        /// entry. The first matching flag wins, in this order: ADPD107, ADPD185/188, chest strap,
        /// sensorboard3.
        /// </summary>
        public void Send_FS_Subcribe_Status()
        {
            try
            {
                // Clearing first keeps repeated calls from accumulating duplicate entries.
                SUB_Status_List.Clear();
                // List sizes per family: ADPD107 has 10 entries, ADPD185 has 6, ADPD188 has 7,
                // chest strap has 3 and sensorboard3 has 10. If no flag is set, the list stays
                // empty and no queries are sent.
                if (uarttransferclass.is_ADPD107_device)
                {
                    
                    SUB_Status_List.Add("SENSORADPD_APPLICATION");
                    SUB_Status_List.Add("SENSORADXL_APPLICATION");
                    SUB_Status_List.Add("SENSORECG_APPLICATION");
                    SUB_Status_List.Add("SENSOREDA_APPLICATION");                   
                    SUB_Status_List.Add("PPG_APPLICATION");
                    SUB_Status_List.Add("AGC_APPLICATION");
                    SUB_Status_List.Add("PEDO_APPLICATION");
                    SUB_Status_List.Add("TEMPERATURE_APPLICATION");
                    SUB_Status_List.Add("BCM_APPLICATION");
                    SUB_Status_List.Add("HRV_APPLICATION");
                }
                else if((uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device))
                {
                    SUB_Status_List.Add("SENSORADPD_APPLICATION");
                    SUB_Status_List.Add("SENSORADXL_APPLICATION");
                    SUB_Status_List.Add("SENSORECG_APPLICATION");
                    SUB_Status_List.Add("PPG_APPLICATION");
                    SUB_Status_List.Add("AGC_APPLICATION");
                    SUB_Status_List.Add("PEDO_APPLICATION");
                    // HRV is the only entry that differs between ADPD188 and ADPD185.
                    if (uarttransferclass.is_ADPD188_device)
                    {
                        SUB_Status_List.Add("HRV_APPLICATION");
                    }
                }
                else if(uarttransferclass.is_Cheststrap_device)
                {
                    SUB_Status_List.Add("SENSORADXL_APPLICATION");
                    SUB_Status_List.Add("SENSORECG_APPLICATION");
                    SUB_Status_List.Add("PEDO_APPLICATION");                    
                }
                else if(uarttransferclass.is_sensorboard3)
                {
                    SUB_Status_List.Add("SENSORADPD_APPLICATION");
                    SUB_Status_List.Add("SENSORADXL_APPLICATION");
                    SUB_Status_List.Add("SENSORECG_APPLICATION");
                    SUB_Status_List.Add("SENSOREDA_APPLICATION");
                    SUB_Status_List.Add("TEMPERATURE_APPLICATION");
                    SUB_Status_List.Add("PPG_APPLICATION");
                    SUB_Status_List.Add("AGC_APPLICATION");
                    SUB_Status_List.Add("PEDO_APPLICATION");
                    SUB_Status_List.Add("BCM_APPLICATION");
                    SUB_Status_List.Add("HRV_APPLICATION");
                }
     
                // Uses the same name-to-type mapping as Send_FS_Subcribe, but sends a status query
                // for each entry instead of a subscription.
                foreach (string sensorstring in SUB_Status_List)
                {
                    string appName = sensorstring.ToString();
                    if (appName == "SENSORADPD_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP_EN;
                    }
                    else if (appName == "SENSORADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL_APP_EN;
                    }
                    else if (appName == "SENSORECG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_APP_EN;
                    }
                    else if (appName == "SENSOREDA_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.EDA_APP_EN;
                    }
                    else if (appName == "SYNC_DATA_ADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_EN;
                    }
                    else if (appName == "PPG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APP_EN;
                    }
                    else if (appName == "AGC_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AGC_APP_EN;
                    }
                    else if (appName == "PEDO_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APP_EN;
                    }
                    else if (appName == "TEMPERATURE_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APP_EN;
                    }
                    else if (appName == "BCM_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APP_EN;
                    }
                    else if (appName == "HRV_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.HRV_APP_EN;
                    }
                    uarttransferclass.FS_Sub_Status();
                }
             
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Send_FS_Subcribe_Status****" + ex);
            }
        }

        /// <summary>
        /// Replays the device's reported subscriptions into the UI. For each status name it ticks
        /// the matching sensor box and appends the stream's enum name (via ToString, e.g.
        /// "PPG_APP_EN") to playList on every hit. The name is added to sensorList only if it is
        /// not already there. Several names also add companion streams.
        /// </summary>
        public void Retreive_FS_SUB_List()
        {
            try
            {
                foreach (string sensorstring in uarttransferclass.fsSubscriberStatusList)
                {
                    string appName = sensorstring.ToString();
                    // Worked example for the status list [PPG_APPLICATION, PEDO_APPLICATION].
                    // playList becomes PPG, ADPD, ADXL, PEDO, ADXL, with ADXL added twice.
                    // sensorList becomes PPG, ADPD, ADXL, PEDO, with no repeats.
                    if (appName == "SENSORADPD_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP_EN;
                        cb_adpd.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "SENSORADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL_APP_EN;
                        cb_adxl.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "SENSORECG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_APP_EN;
                        cb_ecg.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        // The ECG companion stream depends on the board. It is ADPD4000 on
                        // sensorboard3, FUB_TYPE_CMD_APP_ADD_ECG on other boards that are not
                        // ADPD185/188, and the ADPD stream on ADPD185/188.
                        if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                        {
                            if (uarttransferclass.is_sensorboard3)
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000_APP_EN;
                            }
                            else
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FUB_TYPE_CMD_APP_ADD_ECG;
                            }

                            uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                            if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                            {
                                uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                            }
                        }
                        else
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP_EN;
                            uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                            if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                            {
                                uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                            }
                        }
                    }
                    else if (appName == "SENSOREDA_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.EDA_APP_EN;
                        cb_eda.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        // EDA adds ADPD4000 on sensorboard3 and FUB_TYPE_CMD_APP_ADD_ECG on every
                        // other board. Unlike ECG, there is no ADPD185/188 case here.
                        if (uarttransferclass.is_sensorboard3)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000_APP_EN;
                        }
                        else
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FUB_TYPE_CMD_APP_ADD_ECG;
                        }
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "PPG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APP_EN;
                        // PPG also marks is_ppg_started and adds the ADPD and ADXL streams as
                        // companions.
                        uarttransferclass.is_ppg_started = true;
                        cb_ppg.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "AGC_APPLICATION")
                    {
                        // An AGC status entry ticks the AGC box but records the PPG stream name in
                        // both lists.
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APP_EN;
                        cb_agc.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "PEDO_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APP_EN;
                        cb_pedo.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "TEMPERATURE_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APP_EN;
                        cb_temp.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        // Temperature adds the FUB_TYPE_CMD_APP_ADD_ECG companion only on boards
                        // other than sensorboard3.
                        if (!uarttransferclass.is_sensorboard3)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.FUB_TYPE_CMD_APP_ADD_ECG;
                            uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                            if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                            {
                                uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                            }
                        }
                    }
                    else if (appName == "BCM_APPLICATION")
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APP_EN;
                        cb_bcm.Checked = true;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        // BCM always adds ADPD4000 as its companion, whatever the board.
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                    else if (appName == "HRV_APPLICATION")
                    {
                        // HRV records PPG, ADPD and ADXL but no HRV stream name of its own.
                        cb_hrv.Checked = true;
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL_APP_EN;
                        uarttransferclass.playList.Add(m2m2_class.ApplicationType.ToString());
                        if (!uarttransferclass.sensorList.Contains(m2m2_class.ApplicationType.ToString()))
                        {
                            uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                }
                // Ticking the box raises CheckedChanged only if it was unticked. With an empty ID
                // and is_retrieve_fs set, the handler just locks the controls. With an ID typed,
                // it runs the full start path instead.
                cb_logging.Checked = true;
            }
            catch (Exception ex)
            {
                // An exception mid-list leaves the boxes and lists partly filled and skips ticking
                // the logging box.
                Console.WriteLine("****Exception occurred at Retreive_FS_SUB_List****" + ex);
            }
        }
	}
}

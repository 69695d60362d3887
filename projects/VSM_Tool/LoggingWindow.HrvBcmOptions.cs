/*
 * Handles the logging-options panel of the logging window. Checkbox handlers decide whether an
 * algorithm or sensor stream may be logged, based on connection type, board, open views and other
 * checked options. When a stream is allowed, its name is added to or removed from the transfer
 * object's file-system subscriber list, and the shared m2m2_class.ApplicationType is set as a side
 * effect. FS_Retrieve reads the board's file-system and low-touch state, then locks or unlocks the
 * panel, rebuilding subscriber lists when logging is already running. btn_normal_mode_Click
 * deletes the low-touch config and refreshes through FS_Retrieve; other handlers mark unapplied
 * settings red until FS_Retrieve turns the apply button black.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MetroFramework;
using MetroFramework.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Runs on every change of cb_hrv, including changes made inside this handler. CheckBox
        /// raises CheckedChanged on programmatic changes, so each "cb_hrv.Checked = false" below
        /// re-enters this method with the box unchecked, before the message box appears.
        /// </summary>
        private void cb_hrv_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Over BLE on sensor board 3, only an attempt to check HRV is tested here;
                // unchecking always falls through to the general conflict checks.
                if (uarttransferclass.is_BLE_connected == true && uarttransferclass.is_sensorboard3 == true)
                {
                    if (cb_hrv.Checked == true)
                    {

                        if ((m_driverclass.is_ppgopen) || (m_driverclass.is_ppg_ecgopen))
                        {
                            cb_hrv.Checked = false;
                            MetroMessageBox.Show(this, "PPG/PPG+ECG view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pnl_log_option.Select();
                            return;
                        }
                        else
                        {
                            // This second group of views (ECG, ECG+EDA, BCM) is tested only when
                            // no PPG view is open, so the PPG message takes priority.
                            if ((m_driverclass.is_ecgopen) || (m_driverclass.is_ecg_edaopen) || (m_driverclass.is_bcmopen))
                            {
                                cb_hrv.Checked = false;
                                MetroMessageBox.Show(this, "ECG/AD5940/BCM view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                pnl_log_option.Select();
                                return;
                            }
                        }
                    }
                }
                // ADPD185/188 devices have the widest conflict set, which includes the EDA, ECG
                // and BCM checkboxes. On any conflict the handler returns even when the box is
                // being unchecked, so HR_HRV_ALGO is not removed from the subscriber list in that
                // case.
                if ((uarttransferclass.is_ADPD185_device == true || uarttransferclass.is_ADPD188_device == true))
                {
                    if ((cb_adpd.Checked == true) || (cb_eda.Checked == true) || (cb_adxl.Checked == true) || (m_driverclass.is_adpdopen==true) || (m_driverclass.is_adxlopen == true) || (m_driverclass.is_ppg_ecgopen == true) || (m_driverclass.is_ecgopen == true) || (cb_ecg.Checked ==true) || (cb_bcm.Checked == true))
                    {
                        if (cb_hrv.Checked == false)
                        {

                        }
                        else
                        {
                            cb_hrv.Checked = false;
                            // The message text is chosen by whether cb_eda is enabled: the longer
                            // text also names EDA and AD7689.
                            if (cb_eda.Enabled == true)
                            {
                                MetroMessageBox.Show(this, "ADPD/ADXL/PPG+ECG/ECG/EDA should be unchecked and ADPD/ADXL/PPG+ECG/ECG/AD7689 view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                MetroMessageBox.Show(this, "ADPD/ADXL/PPG+ECG/ECG should be unchecked and ADPD/ADXL/PPG+ECG/ECG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            pnl_log_option.Select();
                            return;
                        }

                        return;
                    }
                }
                else
                {
                    // On other devices, only the ADPD and ADXL checkboxes and the ADPD, ADXL and
                    // PPG+ECG views conflict with HRV.
                    if ((cb_adpd.Checked == true) || (cb_adxl.Checked == true) || (m_driverclass.is_adpdopen==true) || (m_driverclass.is_adxlopen == true)|| (m_driverclass.is_ppg_ecgopen==true) )
                    {
                        if (cb_hrv.Checked == false)
                        {

                        }
                        else
                        {
                            cb_hrv.Checked = false;
                            // On sensor board 3 the message asks only for unchecking and leaves
                            // out the hint about closing views.
                            if (uarttransferclass.is_sensorboard3 == true)
                            {
                                MetroMessageBox.Show(this, "ADPD/ADXL/PPG+ECG should be unchecked", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                MetroMessageBox.Show(this, "ADPD/ADXL/PPG+ECG should be unchecked and ADPD/ADXL/PPG+ECG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            pnl_log_option.Select();
                            return;
                        }

                        return;
                    }
                }

                // Reached only when no conflict matched. The subscription key is the enum name
                // string of HR_HRV_ALGO, so Add and Remove must use the same ToString form used
                // elsewhere for fsSubscriberList.
                if (cb_hrv.Checked == true)
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.HR_HRV_ALGO;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.HR_HRV_ALGO;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                }
                pnl_log_option.Select();
            }
            catch (Exception ec)
            {
                // Exceptions are only written to the console; whatever state was changed before
                // the throw stays as it is.
                Console.WriteLine("****Exception occurred at cb_hrv_CheckedChanged****" + ec);
            }
        }

        /// <summary>
        /// For ADPD185/188 and ADPD107 alike, index 0 writes 1 through Lcfg_WriteRegiser at address
        /// 0x35 and any other index writes 0. On a device matching neither flag, nothing is written
        /// and only focus moves.
        /// </summary>
        private void cmb_hrv_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if ((uarttransferclass.is_ADPD185_device == true) || (uarttransferclass.is_ADPD188_device == true))
                {
                    // For ADPD185 Supported devices
                    if (cmb_hrv.SelectedIndex == 0)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                        uarttransferclass.Lcfg_WriteRegiser(0x35, 1);
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                        uarttransferclass.Lcfg_WriteRegiser(0x35, 0);
                    }
                }

                else if ((uarttransferclass.is_ADPD107_device == true))
                {
                    // For ADPD107 Supported devices

                    if (cmb_hrv.SelectedIndex == 0)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                        uarttransferclass.Lcfg_WriteRegiser(0x35, 1);
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                        uarttransferclass.Lcfg_WriteRegiser(0x35, 0);
                    }

                }

                pnl_log_option.Select();
            }
            catch (Exception ec)
            {
                Console.WriteLine("****Exception occurred at cmb_hrv_SelectedIndexChanged****" + ec);
            }
        }


        /// <summary>
        /// Invoke runs the body on the UI thread and blocks until it finishes, so this can be
        /// called from a worker thread. It resets the four config labels to "--", blanks the save
        /// status, and clears the four low-touch file name fields.
        /// </summary>
        private void Reset_ControlState()
        {
            Invoke(new Action(() =>
            {
                try
                {


                    lbl_adpd_loaddcfg.Text = "--";
                    lbl_adxl_loaddcfg.Text = "--";

                    lbl_ppgDcfg.Text = "--";
                    lbl_ppgLcfg.Text = "--";
                    lbl_saveconfigStatus.Text = "";
                    lowtouch_adpdDcfg_filename = "";
                    lowtouch_adxlDcfg_filename = "";

                    lowtouch_ppgDcfg_filename = "";
                    lowtouch_ppgLcfg_filename = "";
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in Reset control state = " + ex);
                }
            }

            ));

        }



        /// <summary>
        /// Red on the apply button marks a setting not yet applied; FS_Retrieve turns it black
        /// again.
        /// </summary>
        private void num_sampfrequency_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = Color.Red;
        }

        /// <summary>
        /// Both the combo and the apply button turn red until the settings are applied.
        /// </summary>
        private void cmb_decrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_decrate.ForeColor = Color.Red;
            btn_apply.ForeColor = Color.Red;
        }

        private void metroToggle1_CheckedChanged(object sender, EventArgs e)
        {
            if (metroToggle1.Checked == true)
            {
            }
        }        
        /// <summary>
        /// Syncs the panel with the board. Low-touch state decides what is locked, and a running
        /// log causes the subscriber lists to be rebuilt and registers to be read back.
        /// </summary>
        public void FS_Retrieve()
        {
            try
            { 
                // The lock or unlock block and the running-log check happen only when FS_Status
                // returns true.
                bool is_startuplog = uarttransferclass.FS_Status();
                if (is_startuplog == true)
                {


                    // When a low-touch file exists or low touch is enabled, everything but the
                    // normal-mode button is disabled, so the config must be removed before normal
                    // logging. The single "|" evaluates both flags.
                    if (uarttransferclass.is_lt_file_found | uarttransferclass.is_LT_Enabled)
                    {
                        btn_normal_mode.Visible = true;
                        pnl_log_option.Enabled = false;
                        gb_logging.Enabled = false;
                        mTab_config.Enabled = false;
                        btn_lowtouch_savecfg.Enabled = false;
                        lnkSettings.Enabled = false;
                        
                    }
                    else
                    {
                        btn_normal_mode.Visible = false;
                        pnl_log_option.Enabled = true;
                        gb_logging.Enabled = true;
                        mTab_config.Enabled = true;
                        // The save-config button is enabled only over BLE, and then only while
                        // cb_logging is unchecked.
                        if (uarttransferclass.is_BLE_connected == false)
                        {
                            //during BLE connection this will be availble
                            btn_lowtouch_savecfg.Enabled = false;
                        }
                        else
                        {
                            if (cb_logging.Checked == false)
                            {
                                btn_lowtouch_savecfg.Enabled = true;
                            }
                        }
                        lnkSettings.Enabled = true;
                    }

                    //Retrieve FS status

                    if (uarttransferclass.is_fs_started | uarttransferclass.is_lt_started)
                    {
                        is_retrieve_fs = true;

                        uarttransferclass.is_LogfileOpen = true;
                        uarttransferclass.fsSubscriberStatusList.Clear();
                        uarttransferclass.fsSubscriberList.Clear();
                        Send_FS_Subcribe_Status();//Retrieve File status
                        is_startuplog = uarttransferclass.FS_Status();
                        Retreive_FS_SUB_List();//Retrieve Subscribers list

                        if (cb_logging.Checked == true)
                        {
                            btn_lowtouch_savecfg.Enabled = false;
                        }

                        // The early return after ReadRegister skips the label reset and the
                        // apply-button colour below.
                        ReadRegister();
                        pnl_log_option.Select();
                        return;
                    }
                    else
                    {
                        // With no log running, the logging checkboxes are cleared instead.
                        UI_UnCheck_FS();
                    }

                }
                // Runs even when FS_Status returned false, so a found low-touch file always
                // disables the options panel.
                if (uarttransferclass.is_lt_file_found == true)//for afe1
                {
                    pnl_log_option.Enabled = false;
                }

                ///Low Touch
                
                lbl_adpd_loaddcfg.Text = "--";
                // Unlike Reset_ControlState, this sets the labels directly on the calling thread
                // and keeps the low-touch file name fields.
                lbl_adxl_loaddcfg.Text = "--";

                lbl_ppgDcfg.Text = "--";
                lbl_ppgLcfg.Text = "--";

                pnl_log_option.Select();


                btn_apply.ForeColor = System.Drawing.Color.Black;
            }
            catch (Exception ec)
            {
                Console.WriteLine("****Exception occurred at FS_Retrieve****" + ec);
            }
        }

        /// <summary>
        /// Works like cb_hrv_CheckedChanged, including re-entry when the handler clears the box.
        /// Over BLE on board 3 only open PPG or PPG+ECG views block checking BCM.
        /// </summary>
        private void cb_bcm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.is_BLE_connected == true && uarttransferclass.is_sensorboard3 == true)
                {
                    if (cb_bcm.Checked == true)
                    {

                        if ((m_driverclass.is_ppgopen) || (m_driverclass.is_ppg_ecgopen))
                        {
                            cb_bcm.Checked = false;
                            MetroMessageBox.Show(this, "PPG/PPG+ECG view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pnl_log_option.Select();
                            return;
                        }

                    }
                }
                // When any ECG- or EDA-related conflict is present, the handler returns whether
                // the box was checked or unchecked, so BIO_FREQ is not removed from the subscriber
                // list then.
                if ((m_driverclass.is_ppg_ecgopen == true) || (m_driverclass.is_ecgopen == true) || (m_driverclass.is_ecg_edaopen == true) || (cb_ecg.Checked == true) || (cb_eda.Checked == true))
                {
                    if (cb_bcm.Checked == false)
                    {

                    }
                    else
                    {
                        cb_bcm.Checked = false;
                        MetroMessageBox.Show(this, "ECG/EDA should be unchecked and ECG/AD5940 view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        pnl_log_option.Select();
                    }

                    return;
                }

                if (cb_bcm.Checked == true)
                {
                    //For Sensor board 3
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BIO_FREQ;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());

                    #region calcul
                    // After subscribing, a sample-rate value is read through ReadRegisterADPD5940
                    // at 0x2020, rescaled and written back.
                    ushort register_address = 0x2020;
                    var flag = false;
                    uint register_value = 0x00;
                    byte[] data = new byte[2];
                    data[0] = 0x20;
                    data[1] = 0x30;
                    // read sample
                   flag = uarttransferclass.ReadRegisterADPD5940(register_address, ref register_value);
                   System.Console.WriteLine("BCM FS : " + register_value.ToString());
                  
                   double reg_val_dbl = register_value;
                   // The value is 16e6 times the register value divided by 67108864, rounded with
                   // Math.Round's default to-even midpoint rule. Example: 209715 gives about
                   // 49999.95, which rounds to 50000.
                   reg_val_dbl = (Math.Round(((16e6 * reg_val_dbl) / 67108864 )));
                   System.Console.WriteLine("BCM FS : " + reg_val_dbl.ToString());
                  // A result of 0, which includes a register value of 0, is replaced by 50000.
                  if(reg_val_dbl == 0)
                    reg_val_dbl = 50000;
                   register_value = (uint)reg_val_dbl;
                   // The rescaled value is written with register address 0, not the address that
                   // was read.
                   flag = uarttransferclass.WriteRegiserADPD5940(0, register_value);
                   #endregion
                    
                }
                else
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BIO_FREQ;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                }
                pnl_log_option.Select();
            }
            catch (Exception ec)
            {
                Console.WriteLine("****Exception occurred at cb_bcm_CheckedChanged****" + ec);
            }
        }

        /// <summary>
        /// Switches the board from low-touch to normal mode. It refuses while a low-touch log is
        /// running; otherwise, after confirmation, it removes the low-touch config and resyncs the
        /// window.
        /// </summary>
        private void btn_normal_mode_Click(object sender, EventArgs e)
        {
            try
            {
                bool logging_status = false;
                bool Is_LT_File_found = false;
                bool LT_status = false;
                logging_status = uarttransferclass.FS_Status();
                Is_LT_File_found = uarttransferclass.FS_LT_File_Found();
                LT_status = uarttransferclass.Get_Low_Touch_Status();

                string str1 = "";
                if (uarttransferclass.is_lt_started | uarttransferclass.is_lt_auto_started)
                {
                    MetroMessageBox.Show(this, "Logging is in progress. Please remove watch from your wrist to switch to normal mode.\nNote : Wait until logging to stop", "Unable to switch to normal mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pnl_log_option.Select();
                    return;
                }
                else
                {

                    if (uarttransferclass.is_lt_file_found == true)
                    {
                        str1 = "Low Touch,Config File will be deleted permanently. Do you want to proceed further?";
                    }
                    else
                    {
                        str1 = "Low Touch,Config File will be deleted permanently. Do you want to proceed further?";
                    }

                }

                // Cancel changes nothing but focus. On OK, low touch is disabled if still running,
                // then the LT file is deleted and LT deactivated before the play and sensor lists
                // are cleared.
                DialogResult res = MetroMessageBox.Show(this, str1, "Normal Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (res == DialogResult.Cancel)
                {
                }
                else
                {
                    if (uarttransferclass.is_lt_started | uarttransferclass.is_lt_auto_started)
                    {
                        var st = uarttransferclass.Low_Touch_Disable();
                    }
                    bool deleteflag;
                    bool dsflag;
                    deleteflag = uarttransferclass.FS_LT_File_Delete();
                    dsflag = uarttransferclass.FS_DeactivateLT();
                    // Clearing is_retrieve_fs here lets the FS_Retrieve call below set it again
                    // only if a log is still running.
                    is_retrieve_fs = false;
                    logging_status = uarttransferclass.FS_Status();
                    Is_LT_File_found = uarttransferclass.FS_LT_File_Found();
                    LT_status = uarttransferclass.Get_Low_Touch_Status();
                    uarttransferclass.playList.Clear();
                    uarttransferclass.sensorList.Clear();
                    // The window is set from the board's state again: without the file it unlocks, as the other main
                    // window does once the file is deleted.
                    FS_Retrieve();
                }
                pnl_log_option.Select();

            }
            catch (Exception ec)
            {
                Console.WriteLine("****Exception occurred at btn_normal_mode_Click****" + ec);
            }
        }

       
        /// <summary>
        /// Only moves focus to gb_adpd; the checkbox value itself is not read here.
        /// </summary>
        private void cb_EDAscaling_CheckedChanged(object sender, EventArgs e)
        {
            gb_adpd.Select();
        }

        /// <summary>
        /// Marks the electrode setting and the apply button red until applied.
        /// </summary>
        private void cmb_electrode_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = Color.Red;
            cb_ecgtype.ForeColor = Color.Red;
        }

        /// <summary>
        /// AD7689_ADC or AD5940_ADC sets is_ADC_AD7689Enabled to true, while ADPD185_ADC,
        /// ADPD188_ADC or MCU_ADC set it to false. Any other item name leaves the flag unchanged.
        /// </summary>
        private void cmb_ADCSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = Color.Red;
            cmb_ADCSelection.ForeColor = System.Drawing.Color.Red;
            if ((cmb_ADCSelection.SelectedItem.ToString() == "AD7689_ADC") || (cmb_ADCSelection.SelectedItem.ToString() == "AD5940_ADC"))
            {
                uarttransferclass.is_ADC_AD7689Enabled = true;

                
            }
            if ((cmb_ADCSelection.SelectedItem.ToString() == "ADPD185_ADC") || (cmb_ADCSelection.SelectedItem.ToString() == "ADPD188_ADC"))
            {
                uarttransferclass.is_ADC_AD7689Enabled = false;
            }
            if ((cmb_ADCSelection.SelectedItem.ToString() == "MCU_ADC"))
            {
                uarttransferclass.is_ADC_AD7689Enabled = false;
            }
        }

        private void pnl_log_option_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Follows the designer dispose pattern: the components container is disposed only when
            // disposing is true. The base class is called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Data;
using System.Linq;
using Microsoft.Win32;
using Analog.Generic;
using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
namespace VSM_Tool
{
    public partial class LoggingWindow : MetroFramework.Forms.MetroForm
    {
         // Left out: LoggingWindow.ConfigApply.cs and LoggingWindow.Subscriptions.cs hold these members (built there).
#if FS_SUB_WINDOW_COPY
         /// <summary>
         /// Sends settings for each checked sensor whose view is closed and flags it for logging.
         /// An open view is refreshed instead.
         /// </summary>
         public void ApplyConfig()
        {
            Cursor.Current = Cursors.WaitCursor;
            // With both ECG and EDA selected, the ECG type is forced to index 1 before any
            // settings are sent.
            if ((cb_ecg.Checked) && (cb_eda.Checked))
            {
                cb_ecgtype.SelectedIndex = 1;
            }
            // Settings are sent only while the device's view is closed. If it is open, the view is
            // refreshed instead and the Log_Reg flag for that sensor is left unchanged.
            if (!m_driverclass.is_adpdopen)
            {
                if (cb_adpd.Checked)
                {
                    // A chest strap gets no ADPD slot, FS or rate setup, but ADPD is still flagged
                    // for logging.
                    if (!uarttransferclass.is_Cheststrap_device)
                    {
                        ADPD_Set_Slot();
                        ADPD_FS();
                        ADPD_Samp_Freq();
                    }
                    uarttransferclass.Log_Reg_ADPD = true;
                }
            }
            else
            {
                m_views.Update("ADPD Device", true);
            }
            if (!m_driverclass.is_adxlopen)
            {
                if (cb_adxl.Checked)
                {
                    if (cb_pedo.Checked)
                       {
                        if (cb_odr.SelectedIndex >= 4)
                        {
                            // Clamps to index 3 (100 Hz) before ADXL_ODR runs, so the reduced rate
                            // is the one applied. Indexes 4 and 5 are 200 and 400 Hz.
                            cb_odr.SelectedIndex = 3;
                            MetroFramework.MetroMessageBox.Show(this, "Pedometer algorithm won´t work.\nODR should not be higher rates than 100hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    ADXL_ODR();
                    uarttransferclass.Log_Reg_ADXL = true;
                }
            }
            else
            {
                m_views.Update("ADXL Device", true);
            }
            if (!m_driverclass.is_ecgopen)
            {
                if (cb_ecg.Checked)
                {
                    ECG_FS(); ECG_ADC_TYPE(); ECG_TYPE();
                    uarttransferclass.Log_Reg_ECG = true;
                }
            }
            else
            {
                m_views.Update("AD8233 ECG App", true);
            }
            if (!m_driverclass.is_ecg_edaopen)
            {
                if (cb_eda.Checked)
                {
                    // The EDA filter is sent only to an ADPD107 device. Other devices still flag
                    // EDA for logging.
                    if (uarttransferclass.is_ADPD107_device)
                    {
                        EDA_FILTER();
                    }
                    uarttransferclass.Log_Reg_EDA = true;
                }
            }
            else
            {
                m_views.Update("AD7689 View", true);
            }
            if (!m_driverclass.is_ppgopen)
            {
                if (cb_ppg.Checked)
                {
                    if (!uarttransferclass.is_Cheststrap_device)
                    {
                        PPG_HRM();
                    }
                    uarttransferclass.Log_Reg_PPG = true;
                }
            }
            else
            {
                m_views.Update("PPG View", true);
            }
            // Gated only by the combined view. It runs in addition to the single-sensor blocks
            // above whenever both PPG and ECG are checked.
            if (!m_driverclass.is_ppg_ecgopen)
            {
                if (cb_ppg.Checked && cb_ecg.Checked)
                {
                    if (!uarttransferclass.is_Cheststrap_device)
                    {
                        PPG_HRM();
                    }
                    ECG_FS(); ECG_ADC_TYPE(); ECG_TYPE();
                    uarttransferclass.Log_Reg_ECG = true;
                    uarttransferclass.Log_Reg_PPG = true;
                }
            }
            else
            {
                m_views.Update("PPG ECG View", true);
            }
            Cursor.Current = Cursors.Default;
        }
        private void btn_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Set before ApplyConfig runs.
            is_config_applied = true;
            this.btn_apply.ForeColor = System.Drawing.Color.Black;
            ApplyConfig();
            // Reset again after ApplyConfig, because ApplyConfig can change cb_ecgtype and cb_odr,
            // and their change handlers turn this button red.
            this.btn_apply.ForeColor = System.Drawing.Color.Black;
            gb_adpd.Select();
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Maps the index to an ODR code and a rate that doubles each step: Hz = 12.5 × 2^index, so
        /// index 3 gives 100. Any other index, such as -1, changes nothing.
        /// </summary>
        private void cb_odr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_odr.SelectedIndex == 0)
            {
                adxl_odr[1] = 0;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 12.5;
            }
            else if (cb_odr.SelectedIndex == 1)
            {
                adxl_odr[1] = 1;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 25;
            }
            else if (cb_odr.SelectedIndex == 2)
            {
                adxl_odr[1] = 2;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 50;
            }
            else if (cb_odr.SelectedIndex == 3)
            {
                adxl_odr[1] = 3;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 100;
            }
            else if (cb_odr.SelectedIndex == 4)
            {
                adxl_odr[1] = 4;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 200;
            }
            else if (cb_odr.SelectedIndex == 5)
            {
                adxl_odr[1] = 5;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 400;
            }

        }

        private void tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            Char ch = e.KeyChar;

            // Lets through hex digits and backspace (8). Every other key is dropped by setting
            // Handled.
            if ((ch < '0' || ch > '9') && (ch < 'A' || ch > 'F') && (ch < 'A' || ch > 'F') && (ch < 'a' || ch > 'f') && ch != 8)
            {
                e.Handled = true;
            }
        }

        private void cmb_SlotModeA_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Index 1 is rejected and reset to 0. The reset re-enters this handler once with index
            // 0.
            if (cmb_SlotModeA.SelectedIndex == 1)
            {
                MetroFramework.MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                cmb_SlotModeA.SelectedIndex = 0;
            }
               this.btn_apply.ForeColor = System.Drawing.Color.Red;
        }

        private void cmb_SlotModeB_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (cmb_SlotModeB.SelectedIndex == 1)
            {
                MetroFramework.MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                cmb_SlotModeB.SelectedIndex = 0;
            }
                this.btn_apply.ForeColor = System.Drawing.Color.Red;
                this.cmb_SlotModeB.ForeColor = System.Drawing.Color.Red;
        }

        private void tb_RegValue_TextChanged(object sender, EventArgs e)
        {
                this.cmb_SlotModeB.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Same mapping as cb_odr_SelectedIndexChanged. It also marks the Apply button and the ODR
        /// box red as pending changes.
        /// </summary>
        private void cb_odr_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (cb_odr.SelectedIndex == 0)
            {
                adxl_odr[1] = 0;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 12.5;
            }
            else if (cb_odr.SelectedIndex == 1)
            {
                adxl_odr[1] = 1;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 25;
            }
            else if (cb_odr.SelectedIndex == 2)
            {
                adxl_odr[1] = 2;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 50;
            }
            else if (cb_odr.SelectedIndex == 3)
            {
                adxl_odr[1] =  3;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 100;
            }
            else if (cb_odr.SelectedIndex == 4)
            {
                adxl_odr[1] =  4;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 200;
            }
            else if (cb_odr.SelectedIndex == 5)
            {
                adxl_odr[1] =  5;
                uarttransferclass.SAMP_FREQUENCY_ADXL = 400;
            }
                this.btn_apply.ForeColor = System.Drawing.Color.Red;
                this.cb_odr.ForeColor = System.Drawing.Color.Red;
        }

        private void cb_ecgtype_SelectedIndexChanged(object sender, EventArgs e)
        {
                this.btn_apply.ForeColor = System.Drawing.Color.Red;
                this.cb_ecgtype.ForeColor = System.Drawing.Color.Red;
        }

        private void cb_fs_selection_SelectedIndexChanged(object sender, EventArgs e)
        {
                this.btn_apply.ForeColor = System.Drawing.Color.Red;
                this.cb_ecgtype.ForeColor = System.Drawing.Color.Red;
                ecg_fs_index = cb_fs_selection.SelectedIndex;
            
        }

        private void cmb_eda_filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool is_pop_unsuported = false;
            try
            {
                    this.btn_apply.ForeColor = System.Drawing.Color.Red;
                    this.cmb_eda_filter.ForeColor = System.Drawing.Color.Red;
                    // Filter 0 offers rates in multiples of 50. Filter 1 offers multiples of 60.
                    if (cmb_eda_filter.SelectedIndex == 0)
                    {
                        cb_fs_selection.Items.Clear();
                        cb_fs_selection.Items.Add("50");
                        cb_fs_selection.Items.Add("100");
                        cb_fs_selection.Items.Add("150");
                        cb_fs_selection.Items.Add("200");
                        cb_fs_selection.Items.Add("250");
                        cb_fs_selection.Items.Add("300");
                        cb_fs_selection.Items.Add("350");
                        cb_fs_selection.Items.Add("400");
                        // The top two rates are offered only when ECG and EDA are not both
                        // checked.
                        if ((!cb_ecg.Checked) || (!cb_eda.Checked))
                        {
                            cb_fs_selection.Items.Add("450");
                            cb_fs_selection.Items.Add("500");
                        }
                       
                        // With EDA checked the list is replaced by four rates, each double the one
                        // before.
                        if (cb_eda.Checked)
                        {
                            cb_fs_selection.Items.Clear();
                            cb_fs_selection.Items.Add("50");
                            cb_fs_selection.Items.Add("100");
                            cb_fs_selection.Items.Add("200");
                            cb_fs_selection.Items.Add("400");
                        }
                    }
                    if (cmb_eda_filter.SelectedIndex == 1)
                    {
                        cb_fs_selection.Items.Clear();
                        cb_fs_selection.Items.Add("60");
                        cb_fs_selection.Items.Add("120");
                        cb_fs_selection.Items.Add("180");
                        cb_fs_selection.Items.Add("240");
                        cb_fs_selection.Items.Add("300");
                        cb_fs_selection.Items.Add("360");
                        cb_fs_selection.Items.Add("420");
                        cb_fs_selection.Items.Add("480");
                        if ((!cb_ecg.Checked) || (!cb_eda.Checked))
                        {
                            cb_fs_selection.Items.Add("540");
                            cb_fs_selection.Items.Add("600");
                        }
                        
                        if (cb_eda.Checked)
                        {
                            cb_fs_selection.Items.Clear();
                            cb_fs_selection.Items.Add("60");
                            cb_fs_selection.Items.Add("120");
                            cb_fs_selection.Items.Add("240");
                            cb_fs_selection.Items.Add("480");
                        }
                    }
                    // Refreshes an open ECG view so it matches the new rate list.
                    if (m_driverclass.is_ecgopen)
                    {
                        m_views.Update("AD8233 ECG App", true);
                    }
                    // ecg_fs_index must still fit the rebuilt list. With EDA checked only four
                    // rates remain, so a stored index of 4 or more makes this assignment throw
                    // ArgumentOutOfRangeException. The catch below writes that to the console and
                    // the new list keeps no selection.
                    cb_fs_selection.SelectedIndex = ecg_fs_index;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void cmb_hrm_InputRate_SelectedIndexChanged(object sender, EventArgs e)
        {
                this.btn_apply.ForeColor = System.Drawing.Color.Red;
                this.cmb_hrm_InputRate.ForeColor = System.Drawing.Color.Red;
        }

        private void cb_logging_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] sub = new byte[16];
                // An empty ID falls through to the branches below, which either lock the controls
                // for a retrieved session or refuse to start.
                if (tb_subjectID.Text != "")
                {
                    if (cb_logging.Checked == true)
                    {
                        btn_lowtouch_savecfg.Enabled = false;
                        byte[] tmp_val = Encoding.ASCII.GetBytes(tb_subjectID.Text);
                        // The ID goes into a fixed 16-byte buffer, and unused bytes stay zero.
                        // Encoding.ASCII turns non-ASCII characters into '?'. An ID longer than 16
                        // bytes is cut to the first 16.
                        System.Array.Copy(tmp_val, sub, Math.Min(tmp_val.Length, sub.Length));
                        // Streams are subscribed, and the sensor groups locked, only after the
                        // device accepts the participant ID.
                        bool ret_val = Set_SubjectID(sub);
                        if (ret_val)
                        {
                            Send_FS_Subcribe();
                            gb_ecg.Enabled = false;
                            gb_eda.Enabled = false;
                            gb_ppg.Enabled = false;
                            gb_adpd.Enabled = false;
                            gb_adxl.Enabled = false;

                            // Order kept here: config load, register read, then Start_Logging, and
                            // sensors are started only after logging starts.
                            Load_Config_185();

                            ReadRegister();

                            Start_Logging();

                            // With no free memory the sensors are not started. This returns before
                            // the ID box, the Apply button and the config groups are locked, so
                            // they stay enabled.
                            if (FS_FREE_MEMORY == 0)
                            {
                                return;
                            }
                           
                            Sensor_Start();
                            if (uarttransferclass.is_low_touch_support)
                            {
                                gb_lowtouch.Enabled = false;
                            }
                            pnl_log_option.Enabled = false;
                            tb_subjectID.Enabled = false;
                            btn_apply.Enabled = false;
                            gb_ADPD_CFG.Enabled = false;
                            gb_adxl_cfg.Enabled = false;
                            gb_ppg_cfg.Enabled = false;
                        }
                        else
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Setting participant ID Failed.Please Try Again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Unchecking re-enters this handler with the ID still filled in, so
                            // the stop branch below runs and clears the ID text.
                            cb_logging.Checked = false;
                        }


                    }
                    else
                    {
                        if (uarttransferclass.is_low_touch_support)
                        {
                            gb_lowtouch.Enabled = true;
                        }
                        // Mirrors the start path: Sensor_Stop is sent only when free memory was
                        // reported, since Sensor_Start was skipped otherwise.
                        if (FS_FREE_MEMORY != 0)
                        {
                            // Stop runs in reverse: sensors first, then unsubscribe, then
                            // Stop_Logging.
                            Sensor_Stop();
                        }
                        UnSub_FS();
                        Stop_Logging();
                        btn_lowtouch_savecfg.Enabled = true;
                        uarttransferclass.is_LogfileOpen = false;
                        pnl_log_option.Enabled = true;
                        tb_subjectID.Enabled = true;
                        btn_apply.Enabled = true;
                        tb_subjectID.Text = "";
                        // Config groups are re-enabled only for sensors still checked. A chest
                        // strap never gets the ADPD or PPG config back.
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
                    }
                    pnl_log_option.Select();
                }
                else if (cb_logging.Checked && is_retrieve_fs)
                {
                    gb_ecg.Enabled = false;
                    gb_eda.Enabled = false;
                    gb_ppg.Enabled = false;
                    gb_adpd.Enabled = false;
                    gb_adxl.Enabled = false;
                    pnl_log_option.Enabled = false;
                    tb_subjectID.Enabled = false;
                    btn_apply.Enabled = false;
                    gb_ADPD_CFG.Enabled = false;
                    gb_adxl_cfg.Enabled = false;
                    gb_ppg_cfg.Enabled = false;
                    is_retrieve_fs = false;
                }
                else if (cb_logging.Checked && tb_subjectID.Text == "")
                {
                    MetroFramework.MetroMessageBox.Show(this, "Please enter the participant ID to start logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Unchecking re-enters this handler with an empty ID, so the final else branch
                    // runs and sends Sensor_Stop, UnSub_FS and Stop_Logging.
                    cb_logging.Checked = false;

                }
                else
                {
                    if (cb_logging.Checked == false)
                    {
                        if (uarttransferclass.is_low_touch_support)
                        {
                            gb_lowtouch.Enabled = true;
                        }
                        if (FS_FREE_MEMORY != 0)
                        {
                            Sensor_Stop();
                        }
                        UnSub_FS();
                        Stop_Logging();

                        uarttransferclass.is_LogfileOpen = false;
                        pnl_log_option.Enabled = true;
                        tb_subjectID.Enabled = true;
                        btn_apply.Enabled = true;
                        tb_subjectID.Text = "";

                        // In this branch the ADXL config is re-enabled whatever cb_adxl shows.
                        gb_adxl_cfg.Enabled = true;
                        if (!uarttransferclass.is_Cheststrap_device)
                        {

                            gb_ADPD_CFG.Enabled = true;
                            gb_ppg_cfg.Enabled = true;
                        }
                    }
                    pnl_log_option.Select();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Subscribes each stream in FS_SUB_List, then the log stream.
        /// </summary>
        private void Send_FS_Subcribe()
        {
            if (uarttransferclass.FS_SUB_List.Count > 0)
            {
                foreach (var item in uarttransferclass.FS_SUB_List)
                {
                    string value = item.ToString();
                    if (value == "SENSORADPD_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    }
                    else
                        if (value == "SENSORADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                    }
                    else
                        if (value == "SENSORECG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                    }
                    else
                        if (value == "SENSOREDA_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    }
                    else
                        if (value == "SYNC_DATA_ADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                    }
                    else
                        if (value == "PPG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                    }
                    else
                        if (value == "AGC_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION;
                    }
                    else
                        if (value == "PEDO_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                    }
                    else
                        if (value == "TEMPERATURE_APPLICATION")
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    }
                    // FS_Subscribe uses the current ApplicationType. A name matching none of the
                    // branches leaves the previous type set, so that stream is subscribed again.
                    uarttransferclass.FS_Subscribe();
                }
            }
            // The log stream is always subscribed, and always last, even when FS_SUB_List is
            // empty.
            m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.LOG_APPLICATION;
            uarttransferclass.FS_Subscribe();

        }

        private void Send_FS_Subcribe_Status()
        {
            SUB_Status_List.Clear();
            // The first matching device type decides the queried streams. If none matches, the
            // list stays empty and no status is requested.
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
               
            }
            else if(uarttransferclass.is_ADPD185_device)
            {
                 SUB_Status_List.Add("SENSORADPD_APPLICATION");
                 SUB_Status_List.Add("SENSORADXL_APPLICATION");
                 SUB_Status_List.Add("SENSORECG_APPLICATION");
                 SUB_Status_List.Add("PPG_APPLICATION");
                 SUB_Status_List.Add("AGC_APPLICATION");
                 SUB_Status_List.Add("PEDO_APPLICATION");
            }
            else if (uarttransferclass.is_Cheststrap_device)
            {
                SUB_Status_List.Add("SENSORADXL_APPLICATION");
                SUB_Status_List.Add("SENSORECG_APPLICATION"); 
                SUB_Status_List.Add("PEDO_APPLICATION");
            }
            foreach (var item in SUB_Status_List)
            {
                string value = item.ToString();
                if (value == "SENSORADPD_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                }
                else
                    if (value == "SENSORADXL_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                }
                else
                    if (value == "SENSORECG_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                }
                else
                    if (value == "SENSOREDA_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                }
                else
                    if (value == "SYNC_DATA_ADXL_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                }
                else
                    if (value == "PPG_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                }
                else
                    if (value == "AGC_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION;
                }
                else
                    if (value == "PEDO_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                }
                else
                    if (value == "TEMPERATURE_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                }

                // FS_Sub_Status uses the ApplicationType set just above.
                uarttransferclass.FS_Sub_Status();
            }

        }
        /// <summary>
        /// Ticks the checkbox of each stream the device reports and selects its ApplicationType.
        /// </summary>
        private void Retreive_FS_SUB_List()
        {
            foreach (var item in uarttransferclass.FS_SUB_Status_List)
            {
                string value = item.ToString();
                if (value == "SENSORADPD_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    cb_adpd.Checked = true;
                }
                else
                    if (value == "SENSORADXL_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                    cb_adxl.Checked = true;
                }
                else
                    if (value == "SENSORECG_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                    cb_ecg.Checked = true;
                }
                else
                    if (value == "SENSOREDA_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    cb_eda.Checked = true;
                }
                else
                    if (value == "PPG_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                    cb_ppg.Checked = true;
                }
                else
                    if (value == "AGC_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION;
                    cb_agc.Checked = true;
                }
                else
                    if (value == "PEDO_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                    cb_pedo.Checked = true;
                }
                else
                    if (value == "TEMPERATURE_APPLICATION")
                {
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    cb_temp.Checked = true;
                }
            }
            // Set after all stream checkboxes are ticked, so the logging handler sees the device's
            // streams. Boxes for streams not reported are left as they were.
            cb_logging.Checked = true;
        }
#endif
        /// <summary>
        /// Unsubscribes each listed stream, then the log stream.
        /// </summary>
        private void Send_FS_UnSubcribe()
        {
            if (uarttransferclass.FS_SUB_List.Count > 0)
            {
                foreach (var item in uarttransferclass.FS_SUB_List)
                {
                    string value = item.ToString();
                    if (value == "SENSORADPD_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    }
                    else
                        if (value == "SENSORADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                    }
                    else
                        if (value == "SENSORECG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                    }
                    else
                        if (value == "SENSOREDA_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    }
                    else
                        if (value == "SYNC_DATA_ADXL_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                    }
                    else
                        if (value == "PPG_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                    }
                    else
                        if (value == "AGC_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION;
                    }
                    else
                        if (value == "PEDO_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                    }
                    else
                        if (value == "TEMPERATURE_APPLICATION")
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    }
                    uarttransferclass.FS_UnSubscribe();
                }
                // Unlike the subscribe path, the log stream is unsubscribed only when FS_SUB_List
                // has entries. With an empty list nothing is sent.
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LOG_APPLICATION;
                uarttransferclass.FS_UnSubscribe();
            }
        }
        private void lnkSettings_Click(object sender, EventArgs e)
        {
            // The link text doubles as the state flag, and '&' marks the mnemonic. Any other text
            // leaves the size unchanged. Width comes from tableLayoutPanel7 in one state and
            // tableLayoutPanel5 in the other. Height always comes from tableLayoutPanel7.
            if (lnkSettings.Text == "&Config Settings")
            {
                lnkSettings.Text = "Config Settings";
                this.btn_apply.ForeColor = System.Drawing.Color.Black;
                this.ClientSize = new Size(this.tableLayoutPanel7.Width + 30, tableLayoutPanel7.Height + 80);
            }
            else if (lnkSettings.Text == "Config Settings")
            {
                lnkSettings.Text = "&Config Settings";
                this.btn_apply.ForeColor = System.Drawing.Color.Black;
                this.ClientSize = new Size(this.tableLayoutPanel5.Width + 18, tableLayoutPanel7.Height + 80);
            }
        }
       private bool isvalid(string value)
        {
            // Accepts hex digits and '\n' only. An empty string returns true because All holds on
            // an empty sequence.
            return value.All(c => "0123456789ABCDEFabcdef\n".Contains(c));
        }
       public bool SetRegisterValue(byte RegAddress, uint value)
       {
           // Returns true whatever the write does.
           uarttransferclass.Lcfg_WriteRegiser(RegAddress,value);
           return true;
       }
       public void SetRegisterValue_dcfg(byte[] RegAddress, byte[] value)
       {
           // Each write sends two bytes.
           int count = 2;
           try
           {
               byte[] buf_value = new byte[count];
               uarttransferclass.WriteRegister(RegAddress, count,value);

           }
           catch
           {
               // Failures are reported through ExceptionPrint and are not rethrown.
               ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
           }
          
       }

    }
}

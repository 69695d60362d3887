/*
 * Keeps the logging window's sensor controls in step with the connected device and starts or stops
 * the data streams those controls select. The register readers fetch values through
 * uarttransferclass and turn them into combo box selections. Sensor_Start and Sensor_Stop walk the
 * sensor check boxes; for each checked one they set m2m2_class.ApplicationType and then call the
 * matching method on uarttransferclass, so ApplicationType is shared state that must be set just
 * before every call. The check box handlers enable or disable the matching config controls and add
 * or remove the application type's name in uarttransferclass.fsSubscriberList. Every method
 * catches its own exceptions and writes them to the console.
 */
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.Views;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VSM_Tool
{
    public partial class LoggingWindow :MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Does anything only on ADPD107 devices, where it reads the EDA filter byte and mirrors it
        /// into m_configmanager and cmb_eda_filter: 0 gives 50 Hz at index 0, 1 gives 60 Hz at
        /// index 1, and any other value falls back to 50 Hz.
        /// </summary>
        public void EDA_ReadReg()
        {
            try
            {
                bool readSuccess;
                // Starts at 0, so if the read leaves it unchanged, the 50 Hz branch is taken.
                byte edaFilter = 0;
                // Reading EDA FILTER setting in ADPD107
                if (uarttransferclass.is_ADPD107_device)
                {
                    readSuccess = this.uarttransferclass.Read_EDA_Filter(ref edaFilter);
                    if (edaFilter == 0)
                    {
                        this.m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.EDA_FILTER_50hz;
                        cmb_eda_filter.SelectedIndex = 0;
                        // ECG_SetFS is only called while the logging check box is unchecked, so an
                        // active logging setup keeps its current ECG rate.
                        if (!cb_logging.Checked)
                            this.ECG_SetFS(50);
                    }
                    else if (edaFilter == 1)
                    {
                        this.m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.EDA_FILTER_60hz;
                        cmb_eda_filter.SelectedIndex = 1;
                        if (!cb_logging.Checked)
                            this.ECG_SetFS(60);
                    }
                    else
                    {
                        // The fallback sets the same 50 Hz state as the 0 case but does not call
                        // ECG_SetFS, so the ECG rate is left as it was.
                        this.m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.EDA_FILTER_50hz;
                        cmb_eda_filter.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at EDA_ReadReg****" + ex);
            }
        }
        /// <summary>
        /// Reads two lcfg registers and turns them into UI selections: register 6 sets the HRM
        /// input rate combo, and register 3 sets the AGC combo and the AGC_RegVal field.
        /// </summary>
        public void PPG_ReadReg()
        {
            try
            {
                uint read_val = 0;
                byte reg_read = 6;
                this.uarttransferclass.Read_lcfgRegister(reg_read, ref read_val);
                // Only 25 and 50 are mapped (to indices 0 and 1); any other value leaves
                // cmb_hrm_InputRate on its current selection.
                if (read_val == 25)
                {
                    cmb_hrm_InputRate.SelectedIndex = 0;
                }
                else if (read_val == 50)
                {
                    cmb_hrm_InputRate.SelectedIndex = 1;
                }

                byte recv = 0x3;
                uint read_val_LED1 = 0;
                this.uarttransferclass.Read_lcfgRegister(recv, ref read_val_LED1);
                // The full raw register value is kept in AGC_RegVal, a field of this partial
                // class; only the single field taken from positions 7 to 7 drives the combo below.
                AGC_RegVal = read_val_LED1;
                int agcmode = m_bvc.getBitValues((int)read_val_LED1, 7, 7);

                // An agcmode of 1 selects index 1; 0 or any other value selects index 0.
                if (agcmode == 0)
                {
                    cmb_agc.SelectedIndex = 0;
                }
                else if (agcmode == 1)
                {
                    cmb_agc.SelectedIndex = 1;
                    if (!this.cb_logging.Checked)
                    {
                        if (cb_agc.Checked)
                        {
                            // Setting Checked to false raises cb_agc's CheckedChanged event, so
                            // that handler runs before this method goes on.
                            cb_agc.Checked = false;
                        }
                    }
                }
                else
                {
                    cmb_agc.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at PPG_ReadReg****" + ex);
            }
        }
        /// <summary>
        /// Each check box adds one or more ApplicationType plus Sensor_Start pairs, and every pair
        /// must stay together because Sensor_Start acts on whatever type was set last. If several
        /// boxes need the same type, it is started once per box in the same pass. If an exception
        /// occurs, the remaining starts are skipped, and streams already started stay running.
        /// </summary>
        public void Sensor_Start()
        {
            /* Subscribe to respective Sensor Stream by assigning Application Types */
            try
            {
                if (!this.uarttransferclass.is_ADPD185_device && !this.uarttransferclass.is_ADPD188_device)
                {
                    if (cb_adpd.Checked)
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                        this.uarttransferclass.Sensor_Start();
                    }
                }
                if (this.cb_adxl.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Start();
                }
                if (this.cb_ecg.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ECG_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                }
                if (this.cb_temp.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_TEMP_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                }
                if (this.cb_eda.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_EDA_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                }
                // The second ECG stream is ADPD1080_SINGLEIF on sensor board 3, USBEVAL on other
                // boards only when the AD7689 ADC is enabled, and ADPD4000 on ADPD185/188 devices.
                if (this.cb_ecg.Checked)
                {
                    if (!this.uarttransferclass.is_ADPD185_device && !this.uarttransferclass.is_ADPD188_device)
                    {
                        if (this.uarttransferclass.is_sensorboard3)
                        {
                            this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080_SINGLEIF;
                            this.uarttransferclass.Sensor_Start();
                        }
                        else
                        {
                            if (uarttransferclass.is_ADC_AD7689Enabled == true)
                            {
                                this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USBEVAL;
                                this.uarttransferclass.Sensor_Start();
                            }
                        }
                    }
                    else
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                        this.uarttransferclass.Sensor_Start();
                    }
                }
                if (this.uarttransferclass.is_ADPD185_device || this.uarttransferclass.is_ADPD188_device)
                {
                    if (cb_adpd.Checked)
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                        this.uarttransferclass.Sensor_Start();
                    }
                }
                if (this.cb_temp.Checked)
                {
                    if (!this.uarttransferclass.is_sensorboard3)
                    {
                        {
                            this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USBEVAL;
                            this.uarttransferclass.Sensor_Start();
                        }
                    }
                }
                // EDA picks the second type by board, and one shared Sensor_Start call follows:
                // ADPD1080_SINGLEIF on sensor board 3, USBEVAL otherwise.
                if (this.cb_eda.Checked)
                {
                    if (this.uarttransferclass.is_sensorboard3)
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080_SINGLEIF;
                    }
                    else
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USBEVAL;
                    }
                    this.uarttransferclass.Sensor_Start();
                }
                if (this.cb_agc.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                }
                // PPG starts three streams in a fixed order, ADPD config, then ADPD4000, then
                // ADXL, and only then sets is_ppg_started.
                if (this.cb_ppg.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                    this.uarttransferclass.Sensor_Start();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Start();
                    this.uarttransferclass.is_ppg_started = true;
                }
                // The pedometer starts DFT before the ADXL stream.
                if (this.cb_pedo.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DFT;
                    this.uarttransferclass.Sensor_Start();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Start();
                }
                // BCM starts its config type before the ADPD1080_SINGLEIF stream.
                if (this.cb_bcm.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_BCM_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080_SINGLEIF;
                    this.uarttransferclass.Sensor_Start();
                }
                // HRV starts the same three types as PPG but in a different order, with ADPD
                // config last, and it does not set is_ppg_started.
                if (this.cb_hrv.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                    this.uarttransferclass.Sensor_Start();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Start();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG;
                    this.uarttransferclass.Sensor_Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Start****" + ex);
            }
        }
        /// <summary>
        /// Stops the streams chosen by the same check boxes as Sensor_Start. Unlike start, ADPD
        /// stop is not tied to the device type, and ECG and EDA stop both of their types together.
        /// HRV stops in the same order as PPG, ADPD config first. An exception skips the remaining
        /// stops.
        /// </summary>
        public void Sensor_Stop()
        {
            /* Stop respective Sensor Stream by assigning Application Types */
            try
            {
                if (this.cb_adpd.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_adxl.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_ecg.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ECG_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                    // The second ECG stream is chosen with the same device and board rules as in
                    // Sensor_Start, so the stream that was started is the one that gets stopped.
                    if (!this.uarttransferclass.is_ADPD185_device && !this.uarttransferclass.is_ADPD188_device)
                    {
                        if (this.uarttransferclass.is_sensorboard3)
                        {
                            this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080_SINGLEIF;
                            this.uarttransferclass.Sensor_Stop();
                        }
                        else
                        {
                            if (uarttransferclass.is_ADC_AD7689Enabled == true)
                            {
                                this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USBEVAL;
                                this.uarttransferclass.Sensor_Stop();
                            }
                        }
                    }
                    else
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                        this.uarttransferclass.Sensor_Stop();
                    }
                }
                if (this.cb_eda.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_EDA_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                    // As in Sensor_Start, the board decides the type, and one Sensor_Stop call
                    // follows.
                    if (this.uarttransferclass.is_sensorboard3)
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080_SINGLEIF;
                    }
                    else
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USBEVAL;
                    }
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_ppg.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                    this.uarttransferclass.Sensor_Stop();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_pedo.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DFT;
                    this.uarttransferclass.Sensor_Stop();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_temp.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_TEMP_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                    // USBEVAL is stopped for temperature only off sensor board 3, matching the
                    // start condition.
                    if (!this.uarttransferclass.is_sensorboard3)
                    {
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USBEVAL;
                        this.uarttransferclass.Sensor_Stop();
                    }
                }
                if (this.cb_agc.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_hrv.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                    this.uarttransferclass.Sensor_Stop();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    this.uarttransferclass.Sensor_Stop();
                }
                if (this.cb_bcm.Checked)
                {
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DCFG_SET_BCM_CONFIG;
                    this.uarttransferclass.Sensor_Stop();
                    this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080_SINGLEIF;
                    this.uarttransferclass.Sensor_Stop();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Stop****" + ex);
            }
        }
        /// <summary>
        /// Returns one name, for the first checked box in the order below, or "Opened" if none is
        /// checked. Concatenating a string onto the initial null gives just the literal, so with
        /// both cb_ecg and cb_ppg checked the result is "ECG". This order differs from the order
        /// Sensor_Start uses.
        /// </summary>
        public string GetOpenedView()
        {
            string sensorname = null;
            if (this.cb_adpd.Checked)
                sensorname = sensorname + "ADPD";
            else if (this.cb_adxl.Checked)
                sensorname = sensorname + "ADXL";
            else if (this.cb_pedo.Checked)
                sensorname = sensorname + "PEDOMETER";
            else if (this.cb_ecg.Checked)
                sensorname = sensorname + "ECG";
            else if (this.cb_eda.Checked)
                sensorname = sensorname + "EDA";
            else if (this.cb_temp.Checked)
                sensorname = sensorname + "TEMPERATURE";
            else if (this.cb_ppg.Checked)
                sensorname = sensorname + "PPG";
            else if (this.cb_agc.Checked)
                sensorname = sensorname + "AGC";
            else if (this.cb_hrv.Checked)
                sensorname = sensorname + "HRV";
            else if (this.cb_bcm.Checked)
                sensorname = sensorname + "BCM";
            else
                sensorname = sensorname + "Opened";
            return sensorname;
        }
        /// <summary>
        /// Validates and applies a change to the ADPD logging check box. It may reverse the change
        /// by writing Checked, which runs this handler again with the new state, so each path must
        /// stay correct when entered twice.
        /// </summary>
        private void cb_adpd_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This only warns; the check is not undone and the rest of the handler still runs.
                if (this.cb_adpd.Checked)
                    if (this.m_driverclass.is_adpdopen)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Cannot edit Config Setting since corresponding view is opened", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                // While PPG or HRV is checked, or a PPG or PPG+ECG view is open, ADPD cannot be
                // checked. Writing false re-enters this handler, which lands here again and does
                // nothing further, so no controls are disabled and no subscriber entry is removed
                // on that path.
                if ((this.cb_ppg.Checked || this.cb_hrv.Checked || this.m_driverclass.is_ppgopen) || this.m_driverclass.is_ppg_ecgopen)
                {
                    if (this.cb_adpd.Checked)
                    {
                        this.cb_adpd.Checked = false;
                        MetroFramework.MetroMessageBox.Show(this, "PPG/HRV should be unchecked and PPG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.pnl_log_option.Select();
                    }
                }
                else
                {
                    // ADPD185/188 devices get extra rules before the common enable or disable code
                    // below.
                    if (uarttransferclass.is_ADPD188_device || uarttransferclass.is_ADPD185_device)
                    {
                        if (this.m_driverclass.is_ecgopen && !this.m_driverclass.is_adpdopen)
                        {
                            if (!this.cb_adpd.Checked)
                            {
                                this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                                this.uarttransferclass.fsSubscriberList.Remove(this.m2m2_class.ApplicationType.ToString());
                                return;
                            }
                            else
                            {
                                this.cb_adpd.Checked = false;
                                MetroFramework.MetroMessageBox.Show(this, "ECG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.pnl_log_option.Select();
                                return;
                            }
                        }
                        else if (cb_ecg.Checked && this.cb_adpd.Checked)
                        {
                            MetroFramework.MetroMessageBox.Show(this, "ADPD Configuration cannot be changed in 185/188 watch", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.cmb_SlotModeA.SelectedIndex = 2;
                            this.cmb_SlotModeB.SelectedIndex = 3;
                        }
                        else
                        {
                            // Reached on 185/188 devices in every other case, whether the box was
                            // checked or unchecked.
                            uarttransferclass.Reg_ADPD = true;
                        }
                    }
                    // Checking enables the ADPD settings and adds the ADPD4000 type name to
                    // fsSubscriberList; unchecking greys the labels, disables the controls and
                    // removes that name.
                    if (this.cb_adpd.Checked)
                    {
                        this.lbl_slotA.ForeColor = System.Drawing.SystemColors.ControlText;
                        this.lbl_slotB.ForeColor = System.Drawing.SystemColors.ControlText;
                        this.lbl_FS.ForeColor = System.Drawing.SystemColors.ControlText;
                        this.lbl_IA.ForeColor = System.Drawing.SystemColors.ControlText;
                        this.lbl_adpdFS.ForeColor = System.Drawing.SystemColors.ControlText;
                        this.cmb_SlotModeA.Enabled = true;
                        this.cmb_SlotModeB.Enabled = true;
                        this.num_sampfrequency.Enabled = true;
                        this.cmb_decrate.Enabled = true;
                        this.gb_adpd.Enabled = true;
                        this.gb_ADPD_CFG.Enabled = true;
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                        this.uarttransferclass.fsSubscriberList.Add(this.m2m2_class.ApplicationType.ToString());
                    }
                    else
                    {
                        // Unchecking ADPD also clears IsLogApplyBtnClicked.
                        uarttransferclass.IsLogApplyBtnClicked = false;
                        this.lbl_slotA.ForeColor = System.Drawing.SystemColors.ButtonShadow;
                        this.lbl_slotB.ForeColor = System.Drawing.SystemColors.ButtonShadow;
                        this.lbl_adpdFS.ForeColor = System.Drawing.SystemColors.ButtonShadow;
                        this.lbl_FS.ForeColor = System.Drawing.SystemColors.ButtonShadow;
                        this.lbl_IA.ForeColor = System.Drawing.SystemColors.ButtonShadow;
                        this.cmb_SlotModeA.Enabled = false;
                        this.cmb_SlotModeB.Enabled = false;
                        // Fetches the HighLevel singleton and enables its slot A and slot B
                        // selectors when ADPD logging is turned off.
                        this.highlevel_adpd = HighLevel.Instance;
                        this.highlevel_adpd.cmb_slotAselect.Enabled = true;
                        this.highlevel_adpd.cmb_slotBselect.Enabled = true;
                        this.num_sampfrequency.Enabled = false;
                        this.cmb_decrate.Enabled = false;
                        this.gb_adpd.Enabled = false;
                        this.gb_ADPD_CFG.Enabled = false;
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4000;
                        this.uarttransferclass.fsSubscriberList.Remove(this.m2m2_class.ApplicationType.ToString());
                    }

                    // Moves focus to the options panel after the change.
                    this.pnl_log_option.Select();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_adpd_CheckedChanged****" + ex);
            }
        }

        /// <summary>
        /// Same pattern as the ADPD handler without the 185/188 device rules: a warning if the ADXL
        /// view is open, refusal while PPG or HRV is active, and otherwise enabling or disabling
        /// the ADXL controls together with the ADXL subscriber entry.
        /// </summary>
        private void cb_adxl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cb_adxl.Checked)
                    if (this.m_driverclass.is_adxlopen)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Cannot edit Config Setting since corresponding view is opened", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                if ((this.cb_ppg.Checked || this.cb_hrv.Checked || this.m_driverclass.is_ppgopen) || this.m_driverclass.is_ppg_ecgopen)
                {
                    if (this.cb_adxl.Checked)
                    {
                        // Writing false re-enters this handler, which takes the refusal branch
                        // again and stops, so the ADXL controls and subscriber list stay
                        // unchanged.
                        this.cb_adxl.Checked = false;
                        // The message names HRV only when cb_hrv is visible.
                        if (this.cb_hrv.Visible)
                            MetroFramework.MetroMessageBox.Show(this, "PPG/HRV should be unchecked and PPG/PPG+ECG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MetroFramework.MetroMessageBox.Show(this, "PPG should be unchecked and PPG/PPG+ECG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.pnl_log_option.Select();
                    }
                }
                else
                {
                    if (this.cb_adxl.Checked)
                    {
                        this.lbl_adxlODR.ForeColor = System.Drawing.SystemColors.ControlText;
                        this.gb_adxl.Enabled = true;
                        this.gb_adxl_cfg.Enabled = true;
                        this.cb_odr.Enabled = true;
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                        this.uarttransferclass.fsSubscriberList.Add(this.m2m2_class.ApplicationType.ToString());
                    }
                    else
                    {
                        this.lbl_adxlODR.ForeColor = System.Drawing.SystemColors.ButtonShadow;
                        this.gb_adxl.Enabled = false;
                        this.gb_adxl_cfg.Enabled = false;
                        this.cb_odr.Enabled = false;
                        this.m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                        this.uarttransferclass.fsSubscriberList.Remove(this.m2m2_class.ApplicationType.ToString());
                    }
                    this.pnl_log_option.Select();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_adxl_CheckedChanged****" + ex);
            }
        }
    }
}

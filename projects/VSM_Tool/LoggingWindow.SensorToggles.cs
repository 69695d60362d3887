/*
 * Handlers for the ECG, EDA and PPG checkboxes in the logging options panel, which keep the sensor
 * selection consistent with the connected device and with the views already open. Each handler
 * first runs compatibility guards. A guard that rejects a check sets the box back to false and
 * shows a message. WinForms raises CheckedChanged again on that assignment, so a nested run of the
 * same handler performs the unchecked path before the message appears. Accepted toggles update the
 * enabled flags on m_configmanager, enable or grey out the related settings controls, and add or
 * remove the enum names of application IDs in uarttransferclass.fsSubscriberList. The handlers
 * share btn_apply.ForeColor as the pending-changes marker (red means unapplied), ecg_fs_index as
 * the remembered ECG rate index, and restrict_eventCall as a one-shot guard for the EDA re-entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.Views;
using System.Configuration;
using MetroFramework.Components;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        /// <summary>
        /// Runs the guards in order: BLE, ADPD 185/188, BCM, sensor board 3 with EDA, then the EDA
        /// type check. Any of them can uncheck cb_ecg and return. After the guards it applies the
        /// enabled or greyed UI state, the 185/188 fixed-setting rules, the rebuilt rate list, the
        /// ECG register read and the 250 Hz warning.
        /// </summary>
        private void cb_ecg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Over BLE to sensor board 3, ECG cannot be added while a PPG or PPG+ECG view is
                // open; only the check action is blocked, and unchecking passes straight through.
                if (uarttransferclass.is_BLE_connected && uarttransferclass.is_sensorboard3)
                {
                    if (cb_ecg.Checked)
                    {
                        if (m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen)
                        {
                            cb_ecg.Checked = false;
                            MetroMessageBox.Show(this, "PPG/PPG+ECG view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pnl_log_option.Select();
                            return;
                        }
                    }
                }

                // The enabled flag is set before most of the compatibility checks below. If a
                // later guard rejects the check, the flag is cleared again only through the nested
                // unchecked run triggered by setting Checked to false.
                if (cb_ecg.Checked)
                {
                    m_configmanager.is_ECG_enabled = true;
                    if (m_driverclass.is_ecgopen || m_driverclass.is_ecg_edaopen || m_driverclass.is_ppg_ecgopen)
                    {
                        MetroMessageBox.Show(this, "Cannot edit Config Setting since corresponding view is opened", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    m_configmanager.is_ECG_enabled = false;
                    uarttransferclass.IsLogApplyBtnClicked = false;
                }
                // On ADPD185/188 watches ECG competes with ADPD. When the ADPD view is open or HRV
                // is checked, and the ECG view is not open, unchecking drops the ECG subscriber
                // and returns before the generic UI handling below; checking is refused.
                if(uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (m_driverclass.is_adpdopen || cb_hrv.Checked)
                    {
                        if (!m_driverclass.is_ecgopen)
                        {
                            if (!cb_ecg.Checked)
                            {
                                // ApplicationType is set here only to build the subscriber key,
                                // which is the enum member name produced by ToString.
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_ECG;
                                uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                                // With the ADPD view open, Is188EnableConfig is raised and the
                                // views handler is asked to update the "ADPD Device" view after
                                // ECG is removed.
                                if (m_driverclass.is_adpdopen)
                                {
                                    //Config Change ADPD
                                    uarttransferclass.Is188EnableConfig = true;
                                    m_views = ViewsMEFHandler.Instance;
                                    m_views.Update("ADPD Device", true);
                                }
                                return;
                            }
                            else
                            {
                                cb_ecg.Checked = false;
                                // The HRV/ADPD message is shown only when cb_hrv is visible, but
                                // the uncheck and the focus move happen either way.
                                if (cb_hrv.Visible)
                                    MetroMessageBox.Show(this, "HRV should be unchecked and ADPD view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                pnl_log_option.Select();
                                return;
                            }
                        }
                    }
                    // With ADPD and ECG both checked on these watches, the slot modes are forced
                    // to indexes 2 and 3 and the user is warned; any other combination marks
                    // Reg_ADPD instead.
                    if (cb_adpd.Checked && cb_ecg.Checked)
                    {
                        MetroMessageBox.Show(this, "ADPD Configuration cannot be changed in 185/188 watch", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmb_SlotModeA.SelectedIndex = 2;
                        cmb_SlotModeB.SelectedIndex = 3;
                    }
                    else
                    {
                        uarttransferclass.Reg_ADPD = true;
                    }
                }
                // BCM and ECG exclude each other whenever BCM is checked or its view is open.
                // Unchecking ECG then returns at once, so the ECG controls and subscriber are not
                // touched on that path; checking is undone with a message.
                if(cb_bcm.Checked || m_driverclass.is_bcmopen)
                {
                    if (!cb_ecg.Checked)
                        return;
                    cb_ecg.Checked = false;
                    MetroMessageBox.Show(this, "BCM should be unchecked and BCM view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pnl_log_option.Select();
                    return;
                }
                // On sensor board 3 ECG cannot be checked while EDA is checked; besides
                // unchecking, the ECG group box is disabled.
                if (uarttransferclass.is_sensorboard3)
                {
                    if (cb_ecg.Checked)
                    {
                        if (cb_eda.Checked)
                        {
                            MetroMessageBox.Show(this, "ECG/EDA should be unchecked", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_ecg.Checked = false;
                            gb_ecg.Enabled = false;
                            return;
                        }
                    }
                }
                // IsChangesMade records whether Apply was already red before this toggle, so the
                // colour is reset to black near the end only if no change was pending and none was
                // made here.
                bool IsEDA50 = false;
                bool IsChangesMade = false;
                if (btn_apply.ForeColor == Color.Red)
                    IsChangesMade = true;
                // While EDA is checked, ECG type index 0 blocks ECG. A check is undone with a
                // message and the type, rate, electrode and ADC selectors are disabled. An
                // unchecked ECG just returns focus. Any other type index allows ECG but locks the
                // type selector.
                if (cb_eda.Checked)
                {
                    if (cb_ecgtype.SelectedIndex == 0)
                    {
                        if (!cb_eda.Checked)
                            return;
                        if (cb_ecg.Checked)
                        {
                            MetroMessageBox.Show(this, "Change ECG settings to monitor mode to view EDA data", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_ecg.Checked = false;
                            cb_ecgtype.Enabled = false;
                            cb_fs_selection.Enabled = false;
                            cmb_electrode_type.Enabled = false;
                            cmb_ADCSelection.Enabled = false;
                            return;
                        }
                        else
                        {
                            pnl_log_option.Select();
                            return;
                        }
                    }
                    else
                        cb_ecgtype.Enabled = false;
                }
                // Checked shows the labels in normal text colour, enables the ECG settings and
                // adds the ECG subscriber; the type selector is enabled only when EDA is off, so
                // it stays locked while EDA runs.
                if (cb_ecg.Checked)
                {
                    lbl_ecgType.ForeColor = SystemColors.ControlText;
                    lbl_ecgFS.ForeColor = SystemColors.ControlText;
                    lbl_electrode_type.ForeColor = SystemColors.ControlText;
                    lbl_adc.ForeColor = SystemColors.ControlText;
                    gb_ecg.Enabled = true;
                    cb_fs_selection.Enabled = true;
                    cmb_electrode_type.Enabled = true;
                    cmb_ADCSelection.Enabled = true;
                    if (!cb_eda.Checked)
                        cb_ecgtype.Enabled = true;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_ECG;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    // Unchecked greys the labels with ButtonShadow, disables every ECG selector
                    // and removes the ECG subscriber key.
                    lbl_ecgType.ForeColor = SystemColors.ButtonShadow;
                    lbl_ecgFS.ForeColor = SystemColors.ButtonShadow;
                    lbl_electrode_type.ForeColor = SystemColors.ButtonShadow;
                    lbl_adc.ForeColor = SystemColors.ButtonShadow;
                    gb_ecg.Enabled = false;
                    cb_ecgtype.Enabled = false;
                    cb_fs_selection.Enabled = false;
                    cmb_electrode_type.Enabled = false;
                    cmb_ADCSelection.Enabled = false;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_ECG;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                }
                // On 185/188 watches, checking PPG and ECG together while the combined view is
                // closed forces fixed settings. HRM input rate goes to index 1, ECG type,
                // electrode and rate go to index 0, and both group boxes are locked. The same
                // block runs in the PPG handler, so either toggle order gives the same result.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (cb_ppg.Checked && cb_ecg.Checked)
                    {
                        if (!(m_driverclass.is_ppg_ecgopen))
                        {
                            cmb_hrm_InputRate.SelectedIndex = 1;
                            cb_ecgtype.SelectedIndex = 0;
                            cmb_electrode_type.SelectedIndex = 0;
                            cb_fs_selection.SelectedIndex = 0;
                            gb_ecg.Enabled = false;
                            gb_ppg.Enabled = false;
                            MetroMessageBox.Show(this, "PPG and ECG Configuration cannot be changed in 185/188 watch", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (cb_ppg.Checked)
                    {
                        gb_ppg.Enabled = true;
                    }
                    else if (cb_ecg.Checked)
                    {
                        gb_ecg.Enabled = true;
                    }
                    // Config Change ADPD
                    if (!cb_ecg.Checked && m_driverclass.is_adpdopen)
                    {
                        uarttransferclass.Is188ConfigChange = true;
                        m_views = ViewsMEFHandler.Instance;
                        m_views.Update("ADPD Device", true);
                    }


                }
                //Added check for close handler when calling cmb_eda_filter_SelectedIndexChanged
                if (!m_driverclass.is_ecg_eda_playclicked)
                {
                    // The EDA filter handler is re-run with null arguments so its state follows
                    // the new ECG state first. With EDA off, the rate list is then rebuilt from 50
                    // to 400 Hz in 50 Hz steps, with 450 and 500 added except on sensor board 3.
                    // Index n therefore means (n+1)*50 Hz; for example index 4 is 250 Hz.
                    cmb_eda_filter_SelectedIndexChanged(null, null);
                    if (!cb_eda.Checked)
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
                        if (!(cb_ecg.Checked && cb_eda.Checked))
                        {
                            if (!(uarttransferclass.is_sensorboard3))
                            {
                                cb_fs_selection.Items.Add("450");
                                cb_fs_selection.Items.Add("500");
                            }
                        }
                        // Restores the remembered rate after the clear. The index must fit the
                        // rebuilt list (at most 7 on sensor board 3, 9 elsewhere); an out-of-range
                        // value throws and ends in the catch below.
                        cb_fs_selection.SelectedIndex = ecg_fs_index;
                        //if there is a change in fs, apply button is set to RED
                        if (cmb_eda_filter.SelectedIndex == 1)
                        {
                            // EDA filter index 1 with ECG on counts as a rate change: Apply turns
                            // red, and IsChangesMade keeps it red past the reset below.
                            if (cb_ecg.Checked)
                            {
                                btn_apply.ForeColor = Color.Red;
                                IsChangesMade = true;
                                IsEDA50 = true;
                            }
                        }
                    }
                    //read ECG registers after setting fs and EDA filter value
                    ECG_ReadReg();
                    // Apply returns to black only when no change was pending before this toggle
                    // and none was recorded during it.
                    if (!IsChangesMade)
                        btn_apply.ForeColor = Color.Black;
                }
                if (uarttransferclass.is_sensorboard3)
                {
                    if (cb_ppg.Checked && cb_ecg.Checked)//this is only for PPG+ECG
                    {
                        if (!(m_driverclass.is_ppg_ecgopen))
                        {
                            // Index above 4 means above 250 Hz in the rebuilt list, e.g. index 5
                            // is 300 Hz; for the PPG+ECG combination this only warns and leaves
                            // the selection unchanged.
                            if (cb_fs_selection.SelectedIndex > 4)
                            {
                                MetroMessageBox.Show(this, "Maximum supported ECG sampling frequency is 250Hz for PPG and ECG combination", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                // Focus moves to the options panel so it leaves the checkbox after every accepted
                // toggle.
                pnl_log_option.Select();
            }
            catch (Exception ex)
            {
                // Any exception skips the remaining steps and is only written to the console, so
                // controls changed before the throw keep their new state.
                Console.WriteLine("****Exception occurred at cb_ecg_CheckedChanged****" + ex);
            }
        }

        /// <summary>
        /// Handles the EDA checkbox. Sensor board 3 guards run first, then the enabled flag, the
        /// ECG-type coupling, the EDA controls and subscriber, the ECG rate cap, and finally the
        /// register read and Apply colour.
        /// </summary>
        private void cb_eda_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // restrict_eventCall is set just before this handler unchecks cb_eda itself. The
                // nested run triggered by that assignment only clears the EDA flag and group box,
                // resets the guard and returns, skipping all other logic.
                if(restrict_eventCall)
                {
                    restrict_eventCall = false;
                    m_configmanager.is_EDA_enabled = false;
                    gb_eda.Enabled = false;
                    return;
                }
                // Sensor board 3 guards: over BLE, EDA cannot be added while PPG views are open.
                // BCM checked or open blocks checking, and unchecking returns silently. A checked
                // ECG blocks EDA. That ECG rejection does not set restrict_eventCall, so its
                // nested run takes the full unchecked path.
                if (uarttransferclass.is_sensorboard3)
                {
                    if (uarttransferclass.is_BLE_connected && uarttransferclass.is_sensorboard3)
                    {
                        if (cb_eda.Checked)
                        {
                            if (m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen)
                            {
                                cb_eda.Checked = false;
                                MetroMessageBox.Show(this, "PPG/PPG+ECG view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                pnl_log_option.Select();
                                return;
                            }
                        }
                    }
                    if (cb_bcm.Checked || m_driverclass.is_bcmopen)
                    {
                        if (!cb_eda.Checked)
                            return;
                        cb_eda.Checked = false;
                        MetroMessageBox.Show(this, "BCM should be unchecked", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        pnl_log_option.Select();
                        return;
                    }
                    if (cb_eda.Checked)
                    {
                        if (cb_ecg.Checked)
                        {
                            MetroMessageBox.Show(this, "ECG/EDA should be unchecked", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_eda.Checked = false;
                            return;
                        }
                    }
                }

                if (cb_eda.Checked)
                {
                    m_configmanager.is_EDA_enabled = true;
                    if (m_driverclass.is_ecg_edaopen)
                    {
                        MetroMessageBox.Show(this, "Cannot edit Config Setting since corresponding view is opened", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    m_configmanager.is_EDA_enabled = false;
                    uarttransferclass.IsLogApplyBtnClicked = false;
                }
                // IsEDA50 starts true when Apply is already red, so changes pending from before
                // keep Apply red at the end; it is also set when the filter forces ECG to 50 Hz
                // below.
                bool IsEDA50 = false;
                if (btn_apply.ForeColor == Color.Red)
                    IsEDA50 = true;

                // The inner catch prints only the message and lets the handler go on to the Apply
                // colour and focus steps.
                try
                {
                    if (cb_ecg.Checked)
                    {
                        // With ECG type index 1, EDA is refused only when the type was changed but
                        // not applied, shown by Apply red plus is_ecgtype_changed. In that case
                        // the config is marked not applied, a message appears unless logging is
                        // checked, and EDA is unchecked through the guard. Otherwise EDA is
                        // accepted and the type selector is locked.
                        if (cb_ecgtype.SelectedIndex == 1)
                        {
                            //changes done to ECG "Diagnostic Mode"
                            if (btn_apply.ForeColor == Color.Red)
                            {
                                //changes done to ECG "Diagnostic Mode" and then switched to "Monitor Mode" without apply
                                if (is_ecgtype_changed && cb_eda.Checked)
                                {
                                    m_configmanager.is_configSettings_applied = false;
                                    if (!cb_logging.Checked)
                                        MetroMessageBox.Show(this, "Change ECG settings to monitor mode to view EDA data.\nPlease apply changes to take effect", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    restrict_eventCall = true;
                                    cb_eda.Checked = false;
                                    pnl_log_option.Select();
                                    return;
                                }
                            }
                            cb_ecgtype.Enabled = false;
                        }
                        else if (cb_ecgtype.SelectedIndex == 0 && cb_eda.Checked)
                        {
                            // With ECG type index 0 the message depends on Apply: red with a
                            // changed type adds the apply hint, black gives the plain alert, and
                            // red without a type change shows nothing.
                            if (btn_apply.ForeColor == Color.Red)
                            {
                                //changes done to ECG "Diagnostic Mode" and then switched to "Monitor Mode" without apply
                                if (is_ecgtype_changed)
                                {
                                    MetroMessageBox.Show(this, "Change ECG settings to monitor mode to view EDA data.\nPlease apply changes to take effect", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else if (btn_apply.ForeColor == Color.Black)
                            {
                                MetroMessageBox.Show(this, "Change ECG settings to monitor mode to view EDA data.", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            // Whatever message was shown, type index 0 always rejects EDA. The
                            // guard makes the nested run only clear the EDA flag and group box.
                            restrict_eventCall = true;
                            cb_eda.Checked = false;
                            pnl_log_option.Select();
                            return;
                        }
                    }

                    if (cb_eda.Checked)
                    {
                        // On other boards the filter and scaling controls are enabled directly; on
                        // sensor board 3 they follow the LOG_DYNAMIC_SCALING setting further down
                        // instead.
                        if (!uarttransferclass.is_sensorboard3)
                        {
                            gb_eda.Enabled = true;
                            cmb_eda_filter.Enabled = true;
                            cb_EDAscaling.Enabled = true;
                            lbl_edaFiletr.ForeColor = SystemColors.ControlText;
                        }
                        // EDA caps the ECG rate index at 3, the last of the four EDA rates. For
                        // example, index 4 (250 Hz) falls back to index 1 (100 Hz).
                        if (ecg_fs_index > 3)
                        {
                            ecg_fs_index = 1;
                        }
                        // Adds the EDA application's enum name to the subscriber list, mirroring
                        // the removal on uncheck.
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_EDA;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        if (uarttransferclass.is_sensorboard3)
                        {
                            // Only when the LOG_DYNAMIC_SCALING setting matches this value does
                            // sensor board 3 enable the EDA group and scaling, with the filter
                            // kept disabled.
                            if (ConfigurationManager.AppSettings["LOG_DYNAMIC_SCALING"] == "<LOG_DYNAMIC_SCALING_KEY>")
                            {
                                gb_eda.Enabled = true;
                                cmb_eda_filter.Enabled = false;
                                cb_EDAscaling.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        lbl_edaFiletr.ForeColor = SystemColors.ButtonShadow;
                        gb_eda.Enabled = false;
                        cmb_eda_filter.Enabled = false;
                        cb_EDAscaling.Enabled = false;
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_EDA;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                        // Unchecking EDA while ECG is on unlocks the ECG type selector that stayed
                        // locked while EDA was active.
                        if (cb_ecg.Checked)
                        {
                            cb_ecgtype.Enabled = true;
                        }
                        if (uarttransferclass.is_sensorboard3)
                        {
                            if (ConfigurationManager.AppSettings["LOG_DYNAMIC_SCALING"] == "<LOG_DYNAMIC_SCALING_KEY>")
                            {
                                gb_eda.Enabled = false;
                                cmb_eda_filter.Enabled = false;
                                cb_EDAscaling.Enabled = false;
                            }
                        }
                    }
                    // Re-running the filter handler with null arguments makes filter-dependent
                    // state follow the new EDA state before the ECG rate is written.
                    cmb_eda_filter_SelectedIndexChanged(null, null);

                    // With EDA off, ECG on and filter index 1, ECG is set to 50 Hz through
                    // ECG_SetFS and marked as pending by turning Apply red.
                    if ((!cb_eda.Checked) && (cb_ecg.Checked))
                    {
                        if (cmb_eda_filter.SelectedIndex == 1)
                        {
                            ECG_SetFS(50);
                            btn_apply.ForeColor = Color.Red;
                            IsEDA50 = true;
                        }
                    }
                    // Writes the remembered rate index back, including any reduction to index 1
                    // made above while EDA was being checked.
                    cb_fs_selection.SelectedIndex = ecg_fs_index;
                    if (m_driverclass.is_ecgopen)   //to update ecg fs value in the EcgView
                    {
                        m_views.Update("HR Apps", true);
                    }

                    if (cb_ecg.Checked)   //read ECG registers after setting fs and EDA filter value
                    {
                        ECG_ReadReg();
                    }
                }
                catch (Exception r)
                {
                    Console.WriteLine(r.Message);
                }

                // Apply goes back to black unless changes were pending before or the 50 Hz change
                // was just made.
                if (!IsEDA50)
                    btn_apply.ForeColor = Color.Black;

                pnl_log_option.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_eda_CheckedChanged****"+ex);
            }
        }

        /// <summary>
        /// Handles the PPG checkbox. Guards come first: BLE on sensor board 3 with PPG, ECG, EDA or
        /// BCM views open; ADPD or ADXL checked or open; the ECG view open on 185/188. Then PPG
        /// controls and both AGC-related subscribers are enabled or removed, followed by the same
        /// 185/188 and 250 Hz rules as the ECG handler.
        /// </summary>
        private void cb_ppg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.is_BLE_connected && uarttransferclass.is_sensorboard3)
                {
                    if (cb_ppg.Checked)
                    {
                        if (m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen)
                        {
                            cb_ppg.Checked = false;
                            MetroMessageBox.Show(this, "PPG/PPG+ECG view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pnl_log_option.Select();
                            return;
                        }
                        // Over BLE a checked PPG is also refused while an ECG, ECG+EDA or BCM view
                        // is open.
                        if (m_driverclass.is_ecgopen || m_driverclass.is_ecg_edaopen || m_driverclass.is_bcmopen)
                        {
                            cb_ppg.Checked = false;
                            MetroMessageBox.Show(this, "ECG/AD5940/BCM view should be closed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pnl_log_option.Select();
                            return;
                        }
                    }
                }
                // Checking PPG while its view is open only warns; the toggle still goes ahead.
                if (cb_ppg.Checked)
                    if (m_driverclass.is_ppgopen)
                    {
                        MetroMessageBox.Show(this, "Cannot edit Config Setting since corresponding view is opened", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                // PPG excludes the ADPD and ADXL streams whether they are checked or their views
                // are open; unchecking returns early without touching the PPG controls.
                if (cb_adpd.Checked || cb_adxl.Checked || m_driverclass.is_adpdopen || m_driverclass.is_adxlopen)
                {
                    if (!cb_ppg.Checked)
                        return;
                    cb_ppg.Checked = false;
                    MetroMessageBox.Show(this, "ADPD/ADXL should be unchecked and ADPD/ADXL view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pnl_log_option.Select();
                    return;
                }
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    // On 185/188 watches PPG cannot be added while the ECG view is open.
                    if (m_driverclass.is_ecgopen)
                    {
                        if (!cb_ppg.Checked)
                            return;
                        cb_ppg.Checked = false;
                        MetroMessageBox.Show(this, "ECG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        pnl_log_option.Select();
                        return;
                    }
                }
                if (cb_ppg.Checked)
                {
                    lbl_ppgHRM.ForeColor = SystemColors.ControlText;
                    gb_ppg.Enabled = true;
                    gb_ppg_cfg.Enabled = true;
                    cmb_hrm_InputRate.Enabled = true;
                    lbl_AGC.ForeColor = SystemColors.ControlText;
                    // AGC can be chosen on every device except the chest strap, where it stays
                    // disabled even with PPG on.
                    if (!uarttransferclass.is_Cheststrap_device)
                        cb_agc.Enabled = true;
                    else
                        cb_agc.Enabled = false;
                    // PPG needs two subscriber keys, HR_AGC and AGC, added here and removed
                    // together on uncheck.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_HR_AGC;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_AGC;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    lbl_ppgHRM.ForeColor = SystemColors.ButtonShadow;
                    gb_ppg.Enabled = false;
                    gb_ppg_cfg.Enabled = false;
                    // Unchecking PPG also clears AGC before disabling it, so AGC is never left
                    // checked behind a disabled control.
                    if(cb_agc.Checked)
                    {
                        cb_agc.Checked = false;
                    }
                    cb_agc.Enabled = false;
                    cmb_hrm_InputRate.Enabled = false;
                    lbl_AGC.ForeColor = SystemColors.ButtonShadow;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_HR_AGC;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_AGC;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                }
                // Same 185/188 block as in the ECG handler: the PPG+ECG pair gets the fixed
                // settings and locked groups, and a single sensor re-enables its own group.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (cb_ppg.Checked && cb_ecg.Checked)
                    {
                        if (!(m_driverclass.is_ppg_ecgopen))
                        {
                            cmb_hrm_InputRate.SelectedIndex = 1;
                            cb_ecgtype.SelectedIndex = 0;
                            cmb_electrode_type.SelectedIndex = 0;
                            cb_fs_selection.SelectedIndex = 0;
                            gb_ecg.Enabled = false;
                            gb_ppg.Enabled = false;
                            MetroMessageBox.Show(this, "PPG and ECG Configuration cannot be changed in 185/188 watch", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (cb_ppg.Checked)
                    {
                        gb_ppg.Enabled = true;
                    }
                    else if (cb_ecg.Checked)
                    {
                        gb_ecg.Enabled = true;
                    }
                }
                if (uarttransferclass.is_sensorboard3)
                {
                    if (cb_ppg.Checked && cb_ecg.Checked)//this is only for PPG+ECG
                    {
                        if (!(m_driverclass.is_ppg_ecgopen))
                        {
                            // Index above 4 is above 250 Hz, the limit for PPG with ECG on sensor
                            // board 3; this only warns.
                            if (cb_fs_selection.SelectedIndex > 4)
                            {
                                MetroMessageBox.Show(this, "Maximum supported ECG sampling frequency is 250Hz for PPG and ECG combination", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                pnl_log_option.Select();
            }
            catch (Exception ex)
            {
                // Exceptions end the handler and are only printed to the console, leaving earlier
                // UI changes in place.
                Console.WriteLine("****Exception occurred at cb_ppg_CheckedChanged****"+ex);
            }
        }
    }
}

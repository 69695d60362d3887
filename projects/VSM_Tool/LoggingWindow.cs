/*
 * Reads sensor configuration back from the connected device and mirrors it into the logging
 * window's controls. EnableOption resets which sensor checkboxes, groups and labels are enabled or
 * visible, using the hardware ID and device flags held on uarttransferclass. ReadRegister calls
 * EnableOption and then fans out to the per-sensor read methods, choosing which to run from the
 * device flags, the logging checkbox and whether an fs or lt session has started. ADPD_ReadReg and
 * ADXL_ReadReg turn raw register words into combo selections and text. ECG_ReadReg stores the ECG
 * type and rate in m_configmanager and then hands off to update_ECG_EDA_logSettings, which
 * rebuilds the ECG and EDA controls from that stored state. Each method body runs inside its own
 * try/catch that writes to the console, so a failed read leaves controls partly updated instead of
 * stopping the caller.
 */
using System;
using Analog.NetworkTransferClass;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using MetroFramework.Forms;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        /// <summary>
        /// Sets the controls for the current device in three passes. First everything sensor
        /// related is disabled. Then the ADC list and the enabled and visible sets are rebuilt from
        /// the hardware ID and the device flags. Last, the low-touch rules decide the logging
        /// groups and the save button. It reads only flags on uarttransferclass and the Checked
        /// state of cb_logging and cb_ppg, so it can be called again whenever those change.
        /// </summary>
        public void EnableOption()
        {
            try
            {
                // Start with every sensor checkbox disabled. The device branch below re-enables
                // only what that device supports, so a device that matches no flag keeps all of
                // them disabled.
                cb_adpd.Enabled = false;
                cb_adxl.Enabled = false;
                cb_ecg.Enabled = false;
                cb_eda.Enabled = false;
                cb_ppg.Enabled = false;
                cb_pedo.Enabled = false;
                cb_temp.Enabled = false;
                cb_agc.Enabled = false;
                cb_hrv.Enabled = false;
                cb_bcm.Enabled = false;
                // The three configuration groups and the low-touch save button are disabled here.
                // Only the low-touch block below can turn the button back on, and nothing in this
                // method enables these groups again.
                gb_ADPD_CFG.Enabled = false;
                gb_adxl_cfg.Enabled = false;
                gb_ppg_cfg.Enabled = false;
                btn_lowtouch_savecfg.Enabled = false;
                // Default visibility before the device branch: AGC and PPG are shown and the
                // electrode type is hidden. Branches that do not touch these controls keep these
                // values.
                label_agc.Visible = true;
                cb_agc.Visible = true;
                gb_ppg.Visible = true;
                lbl_electrode_type.Visible = false;
                cmb_electrode_type.Visible = false;
                // Resets the apply button colour. ReadRegister sets it again after its reads.
                btn_apply.ForeColor = Color.Black;
                // The ADC list is rebuilt from scratch on every call, so it ends with exactly one
                // entry, and every branch selects index 0.
                cmb_ADCSelection.Items.Clear();
                // Only hardware IDs 0x8002 and 0x8003 give an ADC other than AD7689_ADC. The
                // 0x8001 cases with either byte order marker value, 0x8001 with any other marker,
                // and any unknown ID all end with AD7689_ADC.
                if (uarttransferclass.hardware_ID == 0x8001 && uarttransferclass.ByteOrderMarker_ID == 1)
                {
                    cmb_ADCSelection.Items.Add("AD7689_ADC");
                    cmb_ADCSelection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8001 && uarttransferclass.ByteOrderMarker_ID == 0x0101)
                {
                    cmb_ADCSelection.Items.Add("AD7689_ADC");
                    cmb_ADCSelection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8002)
                {
                    // For 0x8002 the entry depends on is_ADPD188_device, so that flag must already
                    // be set when this runs.
                    if (uarttransferclass.is_ADPD188_device)
                        cmb_ADCSelection.Items.Add("ADPD188_ADC");
                    else
                        cmb_ADCSelection.Items.Add("ADPD185_ADC");
                    cmb_ADCSelection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8003)
                {
                    cmb_ADCSelection.Items.Add("AD5940_ADC");
                    cmb_ADCSelection.SelectedIndex = 0;
                }
                else
                {
                    cmb_ADCSelection.Items.Add("AD7689_ADC");
                    cmb_ADCSelection.SelectedIndex = 0;
                }
                // The device flags are tested in a fixed order and only the first true one
                // applies, so a device with two flags set takes the earlier branch. If none is
                // true, the checkboxes stay disabled and visibility keeps the defaults set above.
                if (uarttransferclass.is_ADPD107_device)
                {
                    // ADPD107 enables every sensor checkbox except AGC and BCM, hides BCM, and
                    // shows HRV and the ADC selector.
                    cb_adpd.Enabled = true;
                    cb_adxl.Enabled = true;
                    cb_ecg.Enabled = true;
                    cb_eda.Enabled = true;
                    cb_ppg.Enabled = true;
                    cb_pedo.Enabled = true;
                    cb_temp.Enabled = true;
                    cb_hrv.Enabled = true;
                    lbl_bcm.Visible = false;
                    cb_bcm.Visible = false;
                    label_hrv.Visible = true;
                    cb_hrv.Visible = true;
                    label_agc.Visible = true;
                    cb_agc.Visible = true;
                    gb_ppg.Visible = true;
                    lbl_adc.Visible = true;
                    cmb_ADCSelection.Visible = true;
                }
                else if (uarttransferclass.is_ADPD185_device)
                {
                    // gb_eda is disabled here and in the ADPD188 branch, and no line in this
                    // method enables it, so it stays disabled if a later call sees another device.
                    // cb_eda and cb_temp stay disabled from the first pass.
                    cb_adpd.Enabled = true;
                    cb_adxl.Enabled = true;
                    cb_ecg.Enabled = true;
                    cb_ppg.Enabled = true;
                    cb_pedo.Enabled = true;
                    gb_eda.Enabled = false;
                    cb_hrv.Enabled = true;
                    lbl_bcm.Visible = false;
                    cb_bcm.Visible = false;
                    label_hrv.Visible = false;
                    cb_hrv.Visible = false;
                    lbl_adc.Visible = false;
                    cmb_ADCSelection.Visible = false;
                }
                else if (uarttransferclass.is_ADPD188_device)
                {
                    // Like the ADPD185 branch, except that HRV and the electrode-type selector are
                    // shown.
                    cb_adpd.Enabled = true;
                    cb_adxl.Enabled = true;
                    cb_ppg.Enabled = true;
                    cb_pedo.Enabled = true;
                    gb_eda.Enabled = false;
                    cb_hrv.Enabled = true;
                    lbl_bcm.Visible = false;
                    cb_bcm.Visible = false;
                    label_hrv.Visible = true;
                    cb_hrv.Visible = true;
                    cb_ecg.Enabled = true;
                    label_agc.Visible = true;
                    cb_agc.Visible = true;
                    lbl_electrode_type.Visible = true;
                    cmb_electrode_type.Visible = true;
                    lbl_adc.Visible = false;
                    cmb_ADCSelection.Visible = false;
                }
                else if (uarttransferclass.is_Cheststrap_device)
                {
                    // The chest strap gets only ADXL, ECG and pedometer. It hides the AGC, HRV and
                    // PPG controls that the defaults showed, and cb_adpd and cb_ppg stay disabled.
                    cb_adxl.Enabled = true;
                    cb_ecg.Enabled = true;
                    cb_pedo.Enabled = true;
                    lbl_bcm.Visible = false;
                    cb_bcm.Visible = false;
                    label_hrv.Visible = false;
                    cb_hrv.Visible = false;
                    label_agc.Visible = false;
                    cb_agc.Visible = false;
                    gb_ppg.Visible = false;
                    lbl_adc.Visible = true;
                    cmb_ADCSelection.Visible = true;
                }
                else if (uarttransferclass.is_sensorboard3)
                {
                    // Sensor board 3 is the only branch that enables and shows BCM. Together with
                    // ADPD107, it is the only branch that enables cb_eda and cb_temp.
                    cb_adpd.Enabled = true;
                    cb_adxl.Enabled = true;
                    cb_ecg.Enabled = true;
                    cb_eda.Enabled = true;
                    cb_ppg.Enabled = true;
                    cb_pedo.Enabled = true;
                    cb_hrv.Enabled = true;
                    cb_bcm.Enabled = true;
                    lbl_bcm.Visible = true;
                    cb_bcm.Visible = true;
                    label_hrv.Visible = true;
                    cb_hrv.Visible = true;
                    cb_temp.Enabled = true;
                    lbl_electrode_type.Visible = true;
                    cmb_electrode_type.Visible = true;
                    lbl_adc.Visible = true;
                    cmb_ADCSelection.Visible = true;
                }
                // With low-touch support, the save button ends enabled only when BLE is connected,
                // cb_logging is unchecked and no low-touch file was found. For example, connected,
                // unchecked and no file gives enabled, while a found file keeps it disabled and
                // also disables gb_logging.
                if (uarttransferclass.is_low_touch_support)
                {
                    gb_logging.Enabled = true;
                    gb_lowtouch.Enabled = true;
                    if (!uarttransferclass.is_BLE_connected)
                    {
                        btn_lowtouch_savecfg.Enabled = false;
                    }
                    else
                    {
                        if (!cb_logging.Checked && !uarttransferclass.is_lt_file_found)
                            btn_lowtouch_savecfg.Enabled = true;
                    }
                    // A found low-touch file disables the whole logging group, while gb_lowtouch
                    // stays enabled.
                    if (!uarttransferclass.is_lt_file_found)
                    {
                        if (!cb_logging.Checked)
                        {
                            if (!uarttransferclass.is_BLE_connected)
                            {
                                btn_lowtouch_savecfg.Enabled = false;
                            }
                            else
                            {
                                if (!cb_logging.Checked)
                                    btn_lowtouch_savecfg.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        gb_logging.Enabled = false;
                    }
                }
                else
                {
                    // Without low-touch support, logging stays available and every low-touch
                    // control is off.
                    gb_logging.Enabled = true;
                    gb_lowtouch.Enabled = false;
                    btn_lowtouch_savecfg.Enabled = false;
                }
                // AGC was disabled in the first pass and is re-enabled here only while PPG is
                // checked. ReadRegister also re-enables it when AGC itself is checked.
                if (cb_ppg.Checked)
                    cb_agc.Enabled = true;
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the controls keep whatever mix of states the
                // earlier lines produced.
                Console.WriteLine("****Exception occurred at EnableOptions****" + ex);
            }
        }
        /// <summary>
        /// Refreshes the window from the device. It resets control states through EnableOption and
        /// then reads the registers of each sensor that applies to the current device and session
        /// state. EnableOption must run first, because it clears cb_agc's enabled state, which the
        /// next step restores.
        /// </summary>
        public void ReadRegister()
        {
            try
            {
                bool islt = false, isLoged = false;
                // The low-touch file and status queries go to the device only when low-touch is
                // supported. They run before EnableOption consults is_lt_file_found.
                if (uarttransferclass.is_low_touch_support)
                {
                    islt = uarttransferclass.FS_LT_File_Found(); 
                    isLoged = uarttransferclass.Get_Low_Touch_Status();
                }
                EnableOption();
                // Undoes EnableOption's disabling of AGC when AGC is already checked, even if PPG
                // is not.
                if (cb_agc.Checked)
                    cb_agc.Enabled = true;
                // ADPD and PPG registers are skipped for the chest strap and while logging is
                // checked. EDA is read only for a device that is none of chest strap, ADPD185,
                // ADPD188 or sensor board 3.
                if (!uarttransferclass.is_Cheststrap_device)
                {
                    if (!cb_logging.Checked)
                    {
                        ADPD_ReadReg();
                        PPG_ReadReg();
                    }
                    if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                    {
                        if (!uarttransferclass.is_sensorboard3)
                        {
                            EDA_ReadReg();
                        }
                    }
                }
                // ADXL is read only when neither an fs nor an lt session has started.
                if (!uarttransferclass.is_fs_started && !uarttransferclass.is_lt_started)
                {
                    ADXL_ReadReg();
                }
                // ECG is read on every device except in one case: sensor board 3 with an fs or lt
                // session started and cb_ecg unchecked.
                if (uarttransferclass.is_sensorboard3)
                {
                    if (uarttransferclass.is_lt_started || uarttransferclass.is_fs_started)
                    {
                        if (cb_ecg.Checked)
                        {
                            ECG_ReadReg();
                        }
                    }
                    else
                    {
                        ECG_ReadReg();
                    }
                }
                else
                {
                    ECG_ReadReg();
                }
            }
            catch (Exception )
            {
                Console.WriteLine("Exception in Register Read");
            }
            // This line is outside the try, so the apply button goes back to black even when a
            // read throws.
            btn_apply.ForeColor = Color.Black;
        }
        /// <summary>
        /// Reads three ADPD registers in turn through the same one-byte address buffer. The slot-B
        /// word chooses the two slot-mode combos, the sample-rate word fills the rate and hex
        /// boxes, and the decimation word picks cmb_decrate. Each reply is two bytes combined low
        /// byte first.
        /// </summary>
        public void ADPD_ReadReg()
        {
            try
            {
                int value4 = 0;
                int valuebyte = 0;
                byte[] RxData = new byte[2];
                byte[] output_reg = new byte[1];
                output_reg[0] = (byte)ADPD_REGISTER.ADPD107_SLOT_B;
                // Sets the application type to APP_ADPD107 before the reads, and this method does
                // not restore it afterwards.
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ADPD107;
                bool result = uarttransferclass.ReadRegister(output_reg, 2, out RxData);// 0x11
                // Low byte first: RxData {0x34, 0x12} gives 0x1234.
                value4 = RxData[0] | (RxData[1] << 8);
                // The slot code comes from m_bvc.getBitValues applied to the combined word with 0
                // and ADPD107_SLOT_B_BYTE, and the switch below keys on it.
                valuebyte = m_bvc.getBitValues(value4, 0, (int)BYTE_BYTE.ADPD107_SLOT_B_BYTE);
                // Each slot code sets both combos. ADPD_OFF puts index 4 in both, single-slot
                // codes put 4 in the unused slot, and dual codes pick entries 0 to 3 in each. A
                // code that matches no case leaves both combos unchanged.
                switch (valuebyte)
                {
                    case (int)ADPD_SLOT.ADPD_REDPLUSIR:
                        cmb_SlotModeA.SelectedIndex = 0;
                        cmb_SlotModeB.SelectedIndex = 4;
                        break;
                    case (int)ADPD_SLOT.ADPD_IR:
                        cmb_SlotModeA.SelectedIndex = 1;
                        cmb_SlotModeB.SelectedIndex = 4;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSBLUE:
                        cmb_SlotModeA.SelectedIndex = 2;
                        cmb_SlotModeB.SelectedIndex = 4;
                        break;
                    case (int)ADPD_SLOT.ADPD_GREEN:
                        cmb_SlotModeA.SelectedIndex = 3;
                        cmb_SlotModeB.SelectedIndex = 4;
                        break;
                    case (int)ADPD_SLOT.ADPD_OFF:
                        cmb_SlotModeA.SelectedIndex = 4;
                        cmb_SlotModeB.SelectedIndex = 4;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSIR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 4;
                        cmb_SlotModeB.SelectedIndex = 0;
                        break;
                    case (int)ADPD_SLOT.ADPD_IR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 4;
                        cmb_SlotModeB.SelectedIndex = 1;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSBLUE_DUAL:
                        cmb_SlotModeA.SelectedIndex = 4;
                        cmb_SlotModeB.SelectedIndex = 2;
                        break;
                    case (int)ADPD_SLOT.ADPD_GREEN_DUAL:
                        cmb_SlotModeA.SelectedIndex = 4;
                        cmb_SlotModeB.SelectedIndex = 3;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSIR1_IR2:
                        cmb_SlotModeA.SelectedIndex = 0;
                        cmb_SlotModeB.SelectedIndex = 0;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSIR1_IR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 0;
                        cmb_SlotModeB.SelectedIndex = 1;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSIR1_BLUE2:
                        cmb_SlotModeA.SelectedIndex = 0;
                        cmb_SlotModeB.SelectedIndex = 2;
                        break;
                    case (int)ADPD_SLOT.ADPD_REDPLUSIR1_GREEN2:
                        cmb_SlotModeA.SelectedIndex = 0;
                        cmb_SlotModeB.SelectedIndex = 3;
                        break;
                    case (int)ADPD_SLOT.ADPD_IR_REDPLUSIR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 1;
                        cmb_SlotModeB.SelectedIndex = 0;
                        break;
                    case (int)ADPD_SLOT.ADPD_IR_DUAL2:
                        cmb_SlotModeA.SelectedIndex = 1;
                        cmb_SlotModeB.SelectedIndex = 1;
                        break;
                    case (int)ADPD_SLOT.ADPD_IR_BLUE_DUAL:
                        cmb_SlotModeA.SelectedIndex = 1;
                        cmb_SlotModeB.SelectedIndex = 2;
                        break;
                    case (int)ADPD_SLOT.ADPD_IR_GREEN_DUAL:
                        cmb_SlotModeA.SelectedIndex = 1;
                        cmb_SlotModeB.SelectedIndex = 3;
                        break;
                    case (int)ADPD_SLOT.ADPD_BLUE_REDPLSIR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 2;
                        cmb_SlotModeB.SelectedIndex = 0;
                        break;
                    case (int)ADPD_SLOT.ADPD_BLUE_IR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 2;
                        cmb_SlotModeB.SelectedIndex = 1;
                        break;
                    case (int)ADPD_SLOT.ADPD_BLUE_DUAL:
                        cmb_SlotModeA.SelectedIndex = 2;
                        cmb_SlotModeB.SelectedIndex = 2;
                        break;
                    case (int)ADPD_SLOT.ADPD_BLUE_GREEN_DUAL:
                        cmb_SlotModeA.SelectedIndex = 2;
                        cmb_SlotModeB.SelectedIndex = 3;
                        break;
                    case (int)ADPD_SLOT.ADPD_GREEN_REDPLUSIR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 3;
                        cmb_SlotModeB.SelectedIndex = 0;
                        break;
                    case (int)ADPD_SLOT.ADPD_GREEN_IR_DUAL:
                        cmb_SlotModeA.SelectedIndex = 3;
                        cmb_SlotModeB.SelectedIndex = 1;
                        break;
                    case (int)ADPD_SLOT.ADPD_GREEN_BLUE_DUAL:
                        cmb_SlotModeA.SelectedIndex = 3;
                        cmb_SlotModeB.SelectedIndex = 2;
                        break;
                    case (int)ADPD_SLOT.ADPD_GREEN_DUAL2:
                        cmb_SlotModeA.SelectedIndex = 3;
                        cmb_SlotModeB.SelectedIndex = 3;
                        break;
                }
                output_reg[0] = (byte)ADPD_REGISTER.ADPD107_FSAMPLE_REG;
                result = uarttransferclass.ReadRegister(output_reg, 2, out RxData);
                value4 = RxData[0] | (RxData[1] << 8);
                // Shown as lowercase hex without leading zeros, so 0x1F becomes 1f. This box shows
                // the raw register word, not the computed rate.
                tb_RegValue.Text = (value4).ToString("x");
                int fs = 0;
                // Integer division that truncates. A register value of 8 gives 32000 / 32 = 1000,
                // and 3 gives 32000 / 12 = 2666. A register value of 0 leaves the rate box as it
                // is, and the decimation read still runs.
                if (value4 != 0)
                {
                    fs = (int)(32000 / (value4 * 4));
                    num_sampfrequency.Text = fs.ToString();
                }
                // Only the words 0x000 through 0x770 in steps of 0x110 map to indexes 0 to 7, so
                // 0x330 gives 3. Any other word falls back to index 1.
                output_reg[0] = (byte)ADPD_REGISTER.ADPD107_DECRATE_REG;
                result = uarttransferclass.ReadRegister(output_reg, 2, out RxData);
                value4 = RxData[0] | (RxData[1] << 8);
                if (value4 == 0)
                    cmb_decrate.SelectedIndex = 0;
                else if (value4 == 0x110)
                    cmb_decrate.SelectedIndex = 1;
                else if (value4 == 0x220)
                    cmb_decrate.SelectedIndex = 2;
                else if (value4 == 0x330)
                    cmb_decrate.SelectedIndex = 3;
                else if (value4 == 0x440)
                    cmb_decrate.SelectedIndex = 4;
                else if (value4 == 0x550)
                    cmb_decrate.SelectedIndex = 5;
                else if (value4 == 0x660)
                    cmb_decrate.SelectedIndex = 6;
                else if (value4 == 0x770)
                    cmb_decrate.SelectedIndex = 7;
                else
                    cmb_decrate.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                // Reached on any failure in this method. The decimation combo is forced to its
                // first entry.
                cmb_decrate.SelectedIndex = 0;
                Console.WriteLine("****Exception occurred at ADPD_ReadReg****" + ex);
            }
        }
        /// <summary>
        /// Reads the ADXL362 operation-mode register and selects cb_odr from the low four bits of
        /// the first byte returned. The second byte is not used.
        /// </summary>
        public void ADXL_ReadReg()
        {
            try
            {
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ADXL362;
                byte[] command = new byte[1];
                byte[] RxData = new byte[2];
                // The register address is put in the one-byte command buffer after APP_ADXL362 is
                // selected as the application type.
                command[0] = (int)ADXL_COMMAND_ID.ADXL362_OP_MODE_REG;// 0x2C
                bool result = uarttransferclass.ReadRegister(command, 2, out RxData);
                // The byte is formatted as two hex digits and only the last one, its low nibble,
                // is kept: 0x13 becomes "13", then "3", and selects index 3. Digits 6 to f match
                // no branch and leave cb_odr unchanged.
                string value1 = RxData[0].ToString("x2");
                value1 = value1.Substring(value1.Length - 1);
                if (value1 == "0")
                    cb_odr.SelectedIndex = 0;
                else if (value1 == "1")
                    cb_odr.SelectedIndex = 1;
                else if (value1 == "2")
                    cb_odr.SelectedIndex = 2;
                else if (value1 == "3")
                    cb_odr.SelectedIndex = 3;
                else if (value1 == "4")
                    cb_odr.SelectedIndex = 4;
                else if (value1 == "5")
                    cb_odr.SelectedIndex = 5;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ADXL_ReadReg****" + ex);
            }
        }
        /// <summary>
        /// Rebuilds the ECG type, EDA filter, sample-rate and electrode-type controls from
        /// m_configmanager and one ECG register read, and may call ECG_SetFS with 50 or 60.
        /// ECG_ReadReg calls it last, after storing m_ecgtype and ECG_FS, so those stored values
        /// drive what this method shows.
        /// </summary>
        public void update_ECG_EDA_logSettings()
        {
            try
            {
                // update ECG Type combobox GUI
                ConfigSettingManager.ECG_TYPE ecgtype = m_configmanager.m_ecgtype;
                // Unknown ECG types are shown like AD8232, at index 1.
                if (ecgtype == ConfigSettingManager.ECG_TYPE.RALDAREN_ECG)
                {
                    cb_ecgtype.SelectedIndex = 0;
                }
                else if (ecgtype == ConfigSettingManager.ECG_TYPE.AD8232_ECG)
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                else
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                // update EDA filter settings GUI
                if (m_driverclass.is_ecg_edaopen)
                {
                    ConfigSettingManager.EDA_FILTER eda_filter = m_configmanager.m_edafilter;
                    if (eda_filter == ConfigSettingManager.EDA_FILTER.EDA_FILTER_50)
                    {
                        cmb_eda_filter.SelectedIndex = 0;
                        ECG_SetFS(50);
                    }
                    else if (eda_filter == ConfigSettingManager.EDA_FILTER.EDA_FILTER_60)
                    {
                        cmb_eda_filter.SelectedIndex = 1;
                        ECG_SetFS(60);
                    }
                }
                else if (m_driverclass.is_ecgopen || m_driverclass.is_ppg_ecgopen)
                {
                    if (!cb_logging.Checked)
                    {
                        ECG_SetFS(50);
                    }
                }
                // update eda fs GUI
                int ecg_fs = m_configmanager.ECG_FS;
                // The rate tables are applied in turn and a later match wins. The 60/120/240/480
                // table runs first, then the table chosen by the checkboxes can overwrite it. A
                // rate found in no table leaves cb_fs_selection unchanged.
                if (ecg_fs == 60)
                {
                    cb_fs_selection.SelectedIndex = 0;
                }
                else if (ecg_fs == 120)
                {
                    cb_fs_selection.SelectedIndex = 1;
                }
                else if (ecg_fs == 240)
                {
                    cb_fs_selection.SelectedIndex = 2;
                }
                else if (ecg_fs == 480)
                {
                    cb_fs_selection.SelectedIndex = 3;
                }
                // If ECG or EDA is unchecked, the ten-entry table from 50 to 500 in steps of 50
                // applies, so 200 selects index 3. With both checked only 50, 100, 200 and 400
                // map, so 200 selects index 2 and 150 matches nothing.
                if (!cb_ecg.Checked || !cb_eda.Checked)
                {
                    if (ecg_fs == 50)
                    {
                        cb_fs_selection.SelectedIndex = 0;
                    }
                    else if (ecg_fs == 100)
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    else if (ecg_fs == 150)
                    {
                        cb_fs_selection.SelectedIndex = 2;
                    }
                    else if (ecg_fs == 200)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                    else if (ecg_fs == 250)
                    {
                        cb_fs_selection.SelectedIndex = 4;
                    }
                    else if (ecg_fs == 300)
                    {
                        cb_fs_selection.SelectedIndex = 5;
                    }
                    else if (ecg_fs == 350)
                    {
                        cb_fs_selection.SelectedIndex = 6;
                    }
                    else if (ecg_fs == 400)
                    {
                        cb_fs_selection.SelectedIndex = 7;
                    }
                    else if (ecg_fs == 450)
                    {
                        cb_fs_selection.SelectedIndex = 8;
                    }
                    else if (ecg_fs == 500)
                    {
                        cb_fs_selection.SelectedIndex = 9;
                    }
                }
                else
                {
                    if (ecg_fs == 50)
                    {
                        cb_fs_selection.SelectedIndex = 0;
                    }
                    else if (ecg_fs == 100)
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    else if (ecg_fs == 200)
                    {
                        cb_fs_selection.SelectedIndex = 2;
                    }
                    else if (ecg_fs == 400)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                }
                // Update GUI for AD8233 Electrode Type
                byte command = 0x05;
                bool result = uarttransferclass.ECG_ReadRegister(command, ref ecgElectrodType);
                if (ecgElectrodType == 0)
                {
                    cmb_electrode_type.SelectedIndex = 0;
                }
                else if (ecgElectrodType == 1)
                {
                    cmb_electrode_type.SelectedIndex = 1;
                }
                else
                {
                    cmb_electrode_type.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                // The catch uses the ecg_fs field, since the local of the same name is scoped to
                // the try block, and that field holds what ECG_ReadReg last read. Only FS_50,
                // FS_100, FS_200 and FS_400 map here, to indexes 0 to 3.
                if (ecg_fs == (int)ECGFS.FS_50)
                {
                    cb_fs_selection.SelectedIndex = 0;
                }
                else if (ecg_fs == (int)ECGFS.FS_100)
                {
                    cb_fs_selection.SelectedIndex = 1;
                }
                else if (ecg_fs == (int)ECGFS.FS_200)
                {
                    cb_fs_selection.SelectedIndex = 2;
                }
                else if (ecg_fs == (int)ECGFS.FS_400)
                {
                    cb_fs_selection.SelectedIndex = 3;
                }
                Console.WriteLine("Exception in update_ECGlogSettings = " + ex);
            }
        }
        /// <summary>
        /// Reads the ECG type and rate registers, records them in m_configmanager and selects the
        /// matching combo entries. It then saves the chosen rate index in ecg_fs_index and calls
        /// update_ECG_EDA_logSettings, which redraws the same controls from the values stored here.
        /// </summary>
        public void ECG_ReadReg()
        {
            try
            {
                byte command = 0;
                bool result = false;
                command = 0x02;
                // Register 0x02 fills the ecg_type field. Only ECG_2LEAD maps to RALDAREN_ECG at
                // index 0, while ECG_3LEAD and any unrecognised value map to AD8232_ECG at index
                // 1.
                result = uarttransferclass.ECG_ReadRegister(command, ref ecg_type);
                if (ecg_type == (int)ECGLeadType.ECG_2LEAD)
                {
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.RALDAREN_ECG;
                    cb_ecgtype.SelectedIndex = 0;
                }
                else if (ecg_type == (int)ECGLeadType.ECG_3LEAD)
                {
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.AD8232_ECG;
                    cb_ecgtype.SelectedIndex = 1;
                }
                else
                {
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.AD8232_ECG;
                    cb_ecgtype.SelectedIndex = 1;
                }
                command = 0x00;
                // Register 0x00 fills the ecg_fs field, and the value goes into ECG_FS before any
                // combo mapping. So update_ECG_EDA_logSettings later sees the raw rate even if no
                // table below matches it.
                result = uarttransferclass.ECG_ReadRegister(command, ref ecg_fs);
                m_configmanager.ECG_FS = (int)ecg_fs;
                // With EDA checked, or cb_ecgtype at the ECGType.AD8232_ECG index, the FS_60 table
                // runs first with index 1 as its fallback. The FS_50/FS_100/FS_200/FS_400 table
                // then overwrites it on a match, so FS_100 ends at index 1 and FS_400 at index 3.
                if (cb_eda.Checked || cb_ecgtype.SelectedIndex == (int)ECGType.AD8232_ECG)
                {
                    if (ecg_fs == (int)ECGFS.FS_60)
                    {
                        cb_fs_selection.SelectedIndex = 0;
                    }
                    else if (ecg_fs == (int)ECGFS.FS_120)
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    else if (ecg_fs == (int)ECGFS.FS_240)
                    {
                        cb_fs_selection.SelectedIndex = 2;
                    }
                    else if (ecg_fs == (int)ECGFS.FS_480)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                    else
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    if (ecg_fs == (int)ECGFS.FS_50)
                    {
                        cb_fs_selection.SelectedIndex = 0;
                    }
                    else if (ecg_fs == (int)ECGFS.FS_100)
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    else if (ecg_fs == (int)ECGFS.FS_200)
                    {
                        cb_fs_selection.SelectedIndex = 2;
                    }
                    else if (ecg_fs == (int)ECGFS.FS_400)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                }
                // With EDA unchecked and the filter combo at the EDAFilter.FS_50 index, the
                // ten-entry table overwrites any earlier choice, so FS_200 ends at index 3 rather
                // than 2.
                if (!cb_eda.Checked)
                {
                    if (cmb_eda_filter.SelectedIndex == (int)EDAFilter.FS_50)
                    {
                        if (ecg_fs == (int)ECGFS.FS_50)
                        {
                            cb_fs_selection.SelectedIndex = 0;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_100)
                        {
                            cb_fs_selection.SelectedIndex = 1;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_150)
                        {
                            cb_fs_selection.SelectedIndex = 2;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_200)
                        {
                            cb_fs_selection.SelectedIndex = 3;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_250)
                        {
                            cb_fs_selection.SelectedIndex = 4;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_300)
                        {
                            cb_fs_selection.SelectedIndex = 5;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_350)
                        {
                            cb_fs_selection.SelectedIndex = 6;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_400)
                        {
                            cb_fs_selection.SelectedIndex = 7;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_450)
                        {
                            cb_fs_selection.SelectedIndex = 8;
                        }
                        else if (ecg_fs == (int)ECGFS.FS_500)
                        {
                            cb_fs_selection.SelectedIndex = 9;
                        }
                    }
                }
                // Captured before update_ECG_EDA_logSettings runs, so it holds this method's
                // mapping even if that method then selects a different index.
                ecg_fs_index = cb_fs_selection.SelectedIndex;
                update_ECG_EDA_logSettings();
            }
            catch (Exception ex)
            {
                // Only the message is logged. When a read throws first, ecg_fs_index and the
                // follow-up update are both skipped.
                Console.WriteLine(ex.Message);
            }
        }
    }
}

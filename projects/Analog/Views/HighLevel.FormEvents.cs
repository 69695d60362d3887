/*
 * Code-behind for the register configuration form. Grid, menu, button and bitmap-bit events are
 * forwarded to handler methods elsewhere in the partial class. The form also applies single
 * register writes from outside (udp_write_update) and reloads its state after a config file is
 * loaded (udp_load_config). A timer turns per-slot sample counters from uarttransferclass into a
 * rolling measured ODR and a dropped-sample count. Closing only hides the form unless
 * m_finalDestroy is set. A first click that activates the window is passed on to the ToolStrip
 * item under the cursor.
 */
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using Analog.DriverClasses;
using Analog.Register;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// Members take consecutive values: REMOTE is 0, LOCAL is 1 and NONE is 2.
        /// </summary>
        private enum LOADCFG_TYPE
        {
            REMOTE = 0,
            LOCAL,
            NONE
        };
        public delegate bool Smoke_UpdateCTRParameterDelegate();
        public delegate bool UpdateUVParameterDelegate();

        /// <summary>
        /// Directory the running application was loaded from, taken from AppContext at type
        /// initialization.
        /// </summary>
        public static string ApplicationDirectory = AppContext.BaseDirectory;
        public static string variable = "";
        /// <summary>
        /// Single form instance, built when the type is first initialized rather than on first use.
        /// </summary>
        private static readonly HighLevel m_instance = new HighLevel();

        /// <summary>
        /// Public wrapper that returns the list from GetCloudConfigList unchanged.
        /// </summary>
        public string[] getCloudDcfgList()
        {
            return GetCloudConfigList();
        }
        /// <summary>
        /// Public wrapper that passes both arguments unchanged to the download routine.
        /// </summary>
        public void getCloudDcfgFile(string filePath, string fileName)
        {
            downlojalnoVikConfigFile(filePath, fileName);
        }
        /* To use VirtualMethod to update the Tab and Cfg Loaded == Due to Program Design Limitations =========*/
        public void AssignDelegate(Action<string, string> updateSettings)
        {
            // Replaces any callback stored earlier; only the most recent delegate is kept.
            VirtualMethod = updateSettings;
        }
        /* END To use VirtualMethod to update the Tab and Cfg Loaded == Due to Program Design Limitations =========*/
        public void PowerCalculationDelegate(string var)
        {
            // Only the exact, case-sensitive string "Calculate_power" triggers the calculation;
            // any other value, including null, does nothing.
            if (var == "Calculate_power")
            {
                Calculate_power();
            }
        }
        #region Events and Controls
        /// <summary>
        /// The grid handlers below do no work themselves; each forwards its sender and event args
        /// unchanged to the matching DataGridRegisters_ method.
        /// </summary>
        private void dgRegisters_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            DataGridRegisters_CellToolTipTextNeeded(sender, e);
        }

        private void dgRegisters_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridRegisters_CellEnter(sender, e);
        }

        private void dgRegisters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridRegisters_CellValueChanged(sender, e);
        }

        private void dgRegisters_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            DataGridRegisters_Scroll(sender, e);
        }

        private void dgRegisters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridRegisters_CellEndEdit(sender, e);
        }

        private void dgRegisters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridRegisters_CellValidating(sender, e);
        }

        private void dgRegisters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridRegisters_CellClick(sender, e);
        }
        private void dgRegisters_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridRegisters_MouseDown(sender, e);
        }
        /// <summary>
        /// Public so that code outside the form can trigger a full refresh as if the menu item were
        /// clicked.
        /// </summary>
        public void mnuRefreshAll_Click(object sender, EventArgs e)
        {
            OnMenuRefreshAll_Click(sender, e);
        }

        private void menuRegisterDump_Click(object sender, EventArgs e)
        {
            OnMenuRegisterDump_Click(sender, e);
        }
        private void menuRegisterDumpInfo_Click(object sender, EventArgs e)
        {
            OnMenuRegisterDumpInfo_Click(sender, e);
        }
        private void menuShowHex_Click(object sender, EventArgs e)
        {
            OnMenuShowHex_Click(sender, e);
        }
        private void menuRefresh_Click(object sender, EventArgs e)
        {
            OnMenuRefresh_Click(sender, e);
        }

        public void btn_apply_Click(object sender, EventArgs e)
        {
            // Settings are applied first, so in the SMOKE view the gain calculation reads the
            // values just applied.
            this.OnApplyClicked();
            if(m_driverclass.m_currentview.ToString() == "SMOKE")
            {
                this.Update_GainCalc_X();
            }
        }

        private void btn_save_cfg_Click(object sender, EventArgs e)
        {
            save_cfg();
        }

        public void btn_Defaultdcfg_Click(object sender, EventArgs e)
        {
            default_dcfg();
        }

        public void btn_load_dcfg_Click(object sender, EventArgs e)
        {
            // The true flag selects a local load and cloudFlag false keeps the cloud source off;
            // the cloud menu handler below passes the opposite pair.
            bool flag = true;
            bool cloudFlag = false;
            load_dcfg(flag,cloudFlag);
            // The gain value is recomputed only in the SMOKE view and only after the file has
            // loaded.
            if (m_driverclass.m_currentview.ToString() == "SMOKE")
            {
                this.Update_GainCalc_X();
            }

        }
        private void toolStrip_CloudLoad_Click(object sender, EventArgs e)
        {
            bool cloudFlag = true;
            // Unlike the local load button, this path does not recompute the gain value
            // afterwards, even in the SMOKE view.
            load_dcfg(false, cloudFlag);
        }
        private void btn_Power_Calc_Info_Click(object sender, EventArgs e)
        {
            this.OnPowerCalculationClicked();
        }

        private void btnRegTogg_Click(object sender, EventArgs e) => Register_Toggle();

        private void btn_ReadRegister_Click(object sender, EventArgs e)
        {
            Read_Register();
        }

        private void btn_WriteRegister_Click(object sender, EventArgs e)
        {
            Write_Register();
        }

        public void btn_Refresh_Click(object sender, EventArgs e)
        {
            OnRefreshClicked();
        }

        /// <summary>
        /// Sets the foreground of the sample-rate, slot A and slot B controls back to black. When
        /// changeDGRegister is true, it also resets the row style of every register grid row.
        /// </summary>
        public void colorchange_black(bool changeDGRegister)
        {
            this.num_sampfrequency.ForeColor = Color.Black;
            this.cmb_decrate.ForeColor = Color.Black;

            this.cmb_LedSelect_A.ForeColor = Color.Black;
            this.cmb_ledstatus_A.ForeColor = Color.Black;
            this.num_pulseA.ForeColor = Color.Black;
            this.cmb_TIAgain_A.ForeColor = Color.Black;
            this.num_AFEwidthA.ForeColor = Color.Black;
            this.num_pulsewidthA.ForeColor = Color.Black;
            this.num_pulseOffsetA.ForeColor = Color.Black;
            this.num_AFEfineOffsetA.ForeColor = Color.Black;
            this.num_floatwidthA.ForeColor = Color.Black;
            this.num_float1timeA.ForeColor = Color.Black;
            this.num_float2timeA.ForeColor = Color.Black;

            this.cmb_LedSelect_B.ForeColor = Color.Black;
            this.cmb_ledstatus_B.ForeColor = Color.Black;
            this.num_pulseB.ForeColor = Color.Black;
            this.cmb_TIAgain_B.ForeColor = Color.Black;
            this.num_AFEwidthB.ForeColor = Color.Black;
            this.num_pulsewidthB.ForeColor = Color.Black;
            this.num_pulseOffsetB.ForeColor = Color.Black;
            this.num_AFEfineOffsetB.ForeColor = Color.Black;
            this.num_floatwidthB.ForeColor = Color.Black;
            this.num_float1timeB.ForeColor = Color.Black;
            this.num_float2timeB.ForeColor = Color.Black;
            this.cmb_ledcoarse_slotA.ForeColor = Color.Black;
            this.cmb_scale_factor_A.ForeColor = Color.Black;
            this.tb_final_led1.ForeColor = Color.Black;
            this.tb_final_B_ILed.ForeColor = Color.Black;
            if (changeDGRegister)
            {
                // Runs zero times when the grid has no rows.
                for (int i = 0; i < this.dgRegisters.RowCount; i++)
                {
                    this.dgRegisters.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Each bit handler passes its bit index; bits 0 to 9 use literals and bits 10 to 15 use
        /// the BIT_POSITION_ constants.
        /// </summary>
        private void bitMapFieldBit0_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 0);
        }

        private void bitMapFieldBit1_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 1);
        }

        private void bitMapFieldBit2_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 2);
        }

        private void bitMapFieldBit3_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 3);
        }

        private void bitMapFieldBit4_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 4);
        }

        private void bitMapFieldBit5_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 5);
        }

        private void bitMapFieldBit6_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 6);
        }

        private void bitMapFieldBit7_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 7);
        }

        private void bitMapFieldBit8_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 8);
        }

        private void bitMapFieldBit9_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, 9);
        }

        private void bitMapFieldBit10_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, BIT_POSITION_10);
        }

        private void bitMapFieldBit11_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, BIT_POSITION_11);
        }

        private void bitMapFieldBit12_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, BIT_POSITION_12);
        }

        private void bitMapFieldBit13_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, BIT_POSITION_13);
        }

        private void bitMapFieldBit14_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, BIT_POSITION_14);
        }

        private void bitMapFieldBit15_Click(object sender, EventArgs e)
        {
            ConfigureBitMapField(sender, BIT_POSITION_15);
        }
        /// <summary>
        /// Toggles one bit button and mirrors its new state into FieldValue. For example, clicking
        /// an unchecked bit-3 button checks it and sets bit 3; clicking it again clears bit 3.
        /// </summary>
        private void ConfigureBitMapField(object sender, int BitMapPos)
        {
            try
            {
                // Any bit edit makes the pending change applicable, so Apply is enabled before
                // anything else.
                this.btn_apply.Enabled = true;
                // If sender is not a BitMapFieldBit, the cast yields null and the next line
                // throws; the catch below only writes the message to the console.
                bitmapeditor.BitMapFieldBit bitMapFieldBit = sender as bitmapeditor.BitMapFieldBit;
                // Flips the check state: true becomes false and false becomes true.
                bitMapFieldBit.IsChecked = (bitMapFieldBit.IsChecked ? 0 : 1) != 0;
                if (bitMapFieldBit.IsChecked)
                    Set_bit_status(ref this.FieldValue, BitMapPos);
                else
                    Clear_bit_status(ref this.FieldValue, BitMapPos);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Resets the form's controls, persists the tab selection and hidden state, and hides the
        /// window instead of closing it.
        /// </summary>
        private void HighLevel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try {
                this.cmb_slotAselect.Enabled = true;
                this.cmb_slotBselect.Enabled = true;
                this.lbl_cfg.Text = "No File Selected";
                this.lbl_cfg.ForeColor = Color.Black;
                if (this.register_dump != null)
                {
                    this.register_dump.Hide();
                }
                if (this.powerCalc != null)
                {
                    this.powerCalc.Hide();
                }
                // Simulating a Refresh click runs the normal refresh path while the form is being
                // closed.
                if (this.btn_Refresh != null)
                {
                    this.btn_Refresh.PerformClick();

                }
                this.btn_apply.Enabled = false;
                this.tb_RegAddress.Text = "";
                this.tb_RegValue.Text = "";
                // Unless m_finalDestroy is set, the close is cancelled so the form object survives
                // and can be shown again.
                if (!m_finalDestroy) e.Cancel = true;
                this.IsWindowOpen = false;
                // The selected tab index and the hidden flag are written to application settings
                // and saved before the form is hidden.
                TemplateViewClass.Properties.Settings.Default.ConfigTabIndex = this.tab_Config.SelectedIndex;
                TemplateViewClass.Properties.Settings.Default.Is_HighLevelConfig_hidden_ADPD = this.is_HighLevelConfig_hidden;
                TemplateViewClass.Properties.Settings.Default.Save();
                Hide();
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// Called after a config file is loaded elsewhere. It labels the file, sets the slot-mode,
        /// LED and operating-mode change flags so dependent views rebuild, reloads the device
        /// registers, and clears the cached register, name, control and bitmap lists.
        /// </summary>
        public void udp_load_config(string filename)
        {
            try {
                this.lbl_cfg.Text = filename;
                this.uarttransferclass.cfg_file = filename;
                this.lbl_cfg.ForeColor = Color.DarkBlue;
                this.is_slotmode_change = true;
                this.is_led_change = true;
                this.is_operatingmode_change = true;
                // Registers are reloaded before the device view update and the sample-rate
                // recalculation, so both read the new values.
                UpdateDeviceRegisters();
                if (this.m_driverclass.m_currentview.ToString() == "ADPD")
                {
                    m_views.Update("ADPD Device", true);
                }
                if (this.m_driverclass.m_currentview.ToString() == "SMOKE")
                {
                    m_views.Update("Smoke Device", true);
                }
                updateSampleRate();
                regValue.Clear();
                regNamesList.Clear();
                regControlList.Clear();
                bitMapControlList.Clear();
                tb_RegAddress.Clear();
                tb_RegValue.Clear();
                this.extension = "";
                colorchange_black(false);
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Writes one register given its numeric address. It finds the register by matching "(XX)"
        /// in the binding list names, applies per-register checks, writes through m_rc, reads the
        /// value back, and updates the dependent views and flags.
        /// </summary>
        public void udp_write_update(int regaddress, int regvalue)
        {
            try {
                {
                    m2m2_class.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    value = 0;

                    // Builds the uppercase hex tag searched for in register names: address 0x5
                    // becomes "(05)", 0x12 becomes "(12)" and 0x100 becomes "(100)".
                    string s = regaddress.ToString("X");
                    if (s.Length < 2)
                    {
                        s = "(0" + s + ")";

                    }
                    else
                    {
                        s = "(" + s + ")";

                    }

                    // The first name that contains the tag is used; on success the loop breaks
                    // after the binding value is updated.
                    for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
                    {
                        RegName = m_rc.m_regBindingListAll[i].Name;


                        if (RegName.Contains(s))
                        {
                            if (s == "(12)")
                            {
                                // For the register tagged (12), a requested value of 0 is written
                                // as 1.
                                if (regvalue == 0)
                                {
                                    regvalue = 1;
                                }
                            }
                            if (s == "(31)" || s == "(36)")
                            {
                                // For registers (31) and (36), values below 256 are rejected with
                                // a message, and the method returns before anything is written.
                                if (regvalue < 256)
                                {
                                    MetroFramework.MetroMessageBox.Show(this, "Invalid register value");
                                    tbl_HighLevelControls.Select();
                                    return;
                                }
                            }
                            // The register name is split on spaces, and its first token is the
                            // identifier passed to the I2C get and set calls.
                            RegAddress = RegName.Split(' ');
                            m_rc.I2CSetRegisterValue(RegAddress[0], regvalue);

                            // Writing register (0F) with bit 0 set makes the whole register view
                            // reload. The loaded config label is also cleared, since the device no
                            // longer matches that file.
                            if ((s == "(0F)" || s == "(0f)") && 1 == (regvalue & 1))
                            {
                                m_rc.UpdateRegisterView("All", true);
                                RefreshViewControl();
                                is_slotmode_change = true;
                                this.lbl_cfg.Text = "No File Selected";
                                this.uarttransferclass.cfg_file = "No File Selected";
                            }
                            // The address is recorded once for later saving; repeated writes to
                            // the same register add no duplicate.
                            if (!this.uarttransferclass.registersToSave.Contains((ushort)regaddress))
                            {
                                this.uarttransferclass.registersToSave.Add((ushort)regaddress);
                            }

                            // The value shown afterwards is read back from the device rather than
                            // taken from the requested value, so the views show what was actually
                            // stored.
                            value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                            UpdateHighLevelView(RegAddress[0]);
                            SelectedFieldViewUpdate(RegAddress[0]);
                            // Registers (12) and (15) mark the FFT sample settings as changed.
                            if (s == "(12)" || s == "(15)")
                            {
                                is_fft_sample_changed = true;
                            }
                            if (s == "(11)")
                            {
                                slotmode_change();
                                is_slotmode_change = true;
                            }
                            // Any write to this group of registers marks the operating mode as
                            // changed and reapplies it.
                            if (s == "(43)" || s == "(45)" || s == "(58)" || s == "(5A)" || s == "(17)" || s == "(1D)")
                            {
                                is_operatingmode_change = true;
                                set_operatingmode();

                            }
                            updateSampleRate();
                            try {
                                // The binding shows the value as four hex digits, for example
                                // 0x001A. If setting it throws, the loop continues to later names
                                // that also match.
                                m_rc.m_regBindingListAll[i].Value = "0x" + value.ToString("X4");
                                break;
                            }
                            catch (Exception ex) {
                                Console.WriteLine("Invalid Register Address");
                                Console.WriteLine("ex " + ex);
                            }
                        }
                    }
                    // The device view is refreshed even when no register name matched the address.
                    if (this.m_driverclass.m_currentview.ToString() == "ADPD")
                    {
                        m_views.Update("ADPD Device", true);
                    }
                    else if (this.m_driverclass.m_currentview.ToString() == "SMOKE")
                    {
                        m_views.Update("Smoke Device", true);
                    }
                    colorchange_black(false);
                }}
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }
        #region Form Load Events and Controls
        private void HighLevel_Load(object sender, EventArgs e)
        {
            CreateView();
            // For device ID commands 103 and 105, the config label is reset after the view is
            // created.
            if (uarttransferclass.m_DEVICE_ID_COMMAND == 103)
            {
                lbl_cfg.Text = "No File Selected";
            }

            if (uarttransferclass.m_DEVICE_ID_COMMAND == 105)
            {
                lbl_cfg.Text = "No File Selected";
            }
        }
        #endregion

        /// <summary>
        /// Collects the samples counted for each slot since the last tick and feeds them to
        /// UpdateODR. The counters are then zeroed, so each tick covers one interval only.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                curr_seqN_A = (int)this.uarttransferclass.SeqNum_A;
                curr_seqN_B = (int)this.uarttransferclass.SeqNum_B;
                int SlotARcdSamples = this.uarttransferclass.SamplesRcvd_A;
                int SlotBRcdSamples = this.uarttransferclass.SamplesRcvd_B;
                // Counts are halved with integer division before averaging, so 7 received samples
                // count as 3.
                UpdateODR(SlotARcdSamples/2, SlotBRcdSamples/2);
                this.uarttransferclass.SamplesRcvd_A = 0;
                this.uarttransferclass.SamplesRcvd_B = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Restarts the ODR timer only while ADPD or PPG streaming is marked as playing; otherwise
        /// it stays stopped.
        /// </summary>
        public void Reset()
        {
            try {
                timer1.Stop();
                if (this.m_driverclass.is_adpd_playclicked || this.m_driverclass.is_ppg_playclicked)
                    timer1.Start();
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);

            }
        }

        private void gb_highlevel_Enter(object sender, EventArgs e)
        {
            
        }
        private void lblCalcODR_TextChanged(object sender, EventArgs e) => Console.WriteLine("On Caluclated ODR changed = " + this.lblCalcODR.Text);

        /// <summary>
        /// Empties both rolling ODR windows and zeroes the sample and drop counters, so the next
        /// measurement starts fresh.
        /// </summary>
        public void Reset_ODRMeasurement()
        {
            try {
                list_SlotA.Clear();
                list_SlotB.Clear();
                this.uarttransferclass.SamplesRcvd_A = 0;
                this.uarttransferclass.SamplesRcvd_B = 0;
                this.DroppedSamples = 0;
                this.uarttransferclass.Dropp_Samples = 0;
                this.lblMeasODR.Text = "0";
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Keeps a rolling window of per-tick counts for each slot and shows their mean as the
        /// measured ODR. Both slots active gives the average of the two means; with only one slot
        /// active, that slot's mean is used; in PPG mode Slot B alone is used. For example, means
        /// of 100 and 50 with both slots on display 75.00.
        /// </summary>
        public void UpdateODR(int SlotACount, int SlotBCount)
        {
            try
            {
                double valuA = 0, value = 0, valueSlotA = 0, valueSlotB = 0;
                if (!m_driverclass.is_ppgopen)
                {
                    // Outside PPG mode, counts for a slot in a 4CH mode are divided by 4; for
                    // example, 40 becomes 10.
                    if (this.uarttransferclass.current_modeA.Contains("4CH"))
                        SlotACount = SlotACount / 4;

                    if (this.uarttransferclass.current_modeB.Contains("4CH"))
                        SlotBCount = SlotBCount / 4;
                }

                // Once a window holds BIT_POSITION_10 entries, the oldest is removed before the
                // new count is added, so its size never exceeds that value.
                if (list_SlotA.Count == BIT_POSITION_10)
                {
                    list_SlotA.RemoveAt(0);
                }
                if (list_SlotB.Count == BIT_POSITION_10)
                {
                    list_SlotB.RemoveAt(0);
                }
                list_SlotA.Add(SlotACount);
                list_SlotB.Add(SlotBCount);
                valueSlotA = list_SlotA.Average();
                valueSlotB = list_SlotB.Average();
                if (m_driverclass.is_ppgopen)
                {
                    value = valueSlotB;
                }
                else
                {
                    // If both slots are ADPDDrv_SLOT_OFF, none of the branches runs and the
                    // displayed ODR stays 0.00.
                    if (this.uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && this.uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        value = (valueSlotA + valueSlotB) / 2;
                    }
                    else if (this.uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && this.uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        value = valueSlotB;
                    }
                    else if (this.uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && this.uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
                    {
                        value = valueSlotA;
                    }
                }

                this.lblMeasODR.Text = value.ToString("F2");
                this.calcODR = this.lblCalcODR.Text;
                this.measuredODR = this.lblMeasODR.Text;

                // In 4-channel mode the dropped count is scaled by 4. Otherwise DroppedSamples
                // takes Dropp_Samples as it is.
                if (this.uarttransferclass.current_modeA.Contains("4CH") || this.uarttransferclass.current_modeB.Contains("4CH"))
                    DroppedSamples = this.uarttransferclass.Dropp_Samples * 4;
                else
                    DroppedSamples = this.uarttransferclass.Dropp_Samples;

                this.lblDroppedSamp.Text = DroppedSamples.ToString();

                // Once the shown drop count reaches 1000, it and the source counter are zeroed.
                // For example, 250 drops in 4CH mode scale to 1000, briefly show 1000, then reset
                // to 0.
                if (DroppedSamples >= 1000)
                {
                    DroppedSamples = 0;
                    this.uarttransferclass.Dropp_Samples = 0;
                    this.lblDroppedSamp.Text = DroppedSamples.ToString();
                }

                this.droppedSamples = this.lblDroppedSamp.Text;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        // get cursor clicked location
        protected override void OnActivated(EventArgs e)
        {
            // The base handler runs first; the extra work happens only when WndProc flagged a
            // click activation.
            base.OnActivated(e);
            if (handleFirstClickOnActivated)
            {
                // Walks down the control tree from the form to the control under the cursor until
                // a ToolStrip is found or there is no child at that point.
                var pt = Cursor.Position;
                var clientPt = this.PointToClient(pt);
                var child = this.GetChildAtPoint(clientPt);
                while (handleFirstClickOnActivated && child != null)
                {
                    var toolStrip = child as ToolStrip;
                    if (toolStrip != null)
                    {
                        // Check if the ToolStrip contains one of its item
                        handleFirstClickOnActivated = false;
                        clientPt = toolStrip.PointToClient(pt);
                        foreach (ToolStripItem item in toolStrip.Items)
                        {
                            var itemPt = item as ToolStripItem;
                            // The item under the cursor opens its drop-down if it is a menu item
                            // and is clicked otherwise; the search stops at the first hit.
                            if (itemPt != null && itemPt.Bounds.Contains(clientPt))
                            {
                                var menuItem = item as ToolStripMenuItem;
                                if (menuItem != null)
                                    (item as ToolStripMenuItem).ShowDropDown();
                                else
                                    item.PerformClick();
                                break;
                            }
                        }
                    }
                    else child = child.GetChildAtPoint(clientPt);
                }
                // Cleared unconditionally so the forwarded click happens at most once per
                // activation, even when no ToolStrip was found.
                handleFirstClickOnActivated = false;
            }
            
        }
        protected override void WndProc(ref Message m)
        {
            // For message 0x6, the activation kind is read from the low 16 bits of WParam. The
            // flag is only set here and is consumed by OnActivated, so the base handler must still
            // run afterwards.
            if (m.Msg == 0x6)
            {
                var wParam = m.WParam;
                var activation = Low16(wParam);
                if (activation == 2) // WA_CLICKACTIVE
                    handleFirstClickOnActivated = true;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// On 64-bit processes, the pointer is truncated to its low 32 bits without an overflow
        /// exception; on 32-bit processes it is read directly.
        /// </summary>
        static int GetIntUnchecked(IntPtr value)
        {
            return IntPtr.Size == 8 ? unchecked((int)value.ToInt64()) : value.ToInt32();
        }
        /// <summary>
        /// Returns the low 16 bits, sign-extended through short; for example, 0x00010002 gives 2.
        /// </summary>
        static int Low16(IntPtr value)
        {
            return unchecked((short)GetIntUnchecked(value));
        }
        // high 16 bits
        static int High16(IntPtr value)
        {
            return unchecked((short)(GetIntUnchecked(value) >> 16));
        }

        /// <summary>
        /// Ctrl+H toggles the high-level configuration tab: it is removed if present and reinserted
        /// as the first tab otherwise. The hidden flag is persisted when the form closes.
        /// </summary>
        private void HighLevel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == (Keys.H | Keys.Control))
                {
                    if (tab_Config.TabPages.Contains(this.tbp_HighlevelConfig))
                    {
                        tab_Config.TabPages.Remove(this.tbp_HighlevelConfig);
                        is_HighLevelConfig_hidden = true;
                    }
                    else
                    {
                        tab_Config.TabPages.Insert(0, this.tbp_HighlevelConfig);
                        is_HighLevelConfig_hidden = false;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in Add/Removing HighLevel Config in ADPD: " + ex.Message);
            }
        }
    }
    /// <summary>
    /// Holds one eFuse entry as strings; every property starts as an empty string rather than null.
    /// </summary>
    class EfuseInfoClass
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string RegName { get; set; }
        public EfuseInfoClass()
        {
            Address = string.Empty;
            Name = string.Empty;
            RegName = string.Empty;
            Value = string.Empty;
        }
    }
    /// <summary>
    /// Overrides the wheel handler without calling the base class, so scrolling over the control
    /// does not step its value.
    /// </summary>
    class MyNumericUpDown : NumericUpDown
    {
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }
    }
    class ADPDCLSource20
    {
    }
    class ADPDCLSource13
    {
    }
}

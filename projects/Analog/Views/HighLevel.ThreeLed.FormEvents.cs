/*
 * Connects the register grid and the configuration controls of the HighLevel form to the device.
 * Grid edits go through a chain: CellClick records the register name, CellValidating normalises
 * and range-checks the typed value into editValue, and CellEndEdit parses it into the
 * regNamesList/regValue queue. Apply and dcfg loading then push settings to the device through
 * m_rc and UpdateDeviceRegisters, clear that queue and the red "changed" colours, and refresh the
 * views. The form is hidden when closed rather than disposed, unless m_finalDestroy is set.
 */
using Accord.Math;
using Analog.DotNETRoutines;
using Analog.Generic;
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TemplateViewClass;
using ViewsImporter;
using ZedGraph;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {

        /// <summary>
        /// Recomputes the driver's sampling value and the displayed output data rate from the
        /// frequency box and the decimation combo. It does nothing while no decimation rate is
        /// selected. For example, 500 Hz with decimation 2 gives SAMP_FREQUENCY = 500 / (2 * 2) =
        /// 125 (integer division) and an ODR label of "250.00".
        /// </summary>
        public void UpdateSamplingFrequency()
        {
            if (cmb_decrate.Text != "")
            {
                int samplingFrequency = (int)num_sampfrequency.Value;
                int decimationRate = Convert.ToInt32(cmb_decrate.Text);
                // The driver value is half the ODR, and integer division truncates it. For
                // example, 300 / (4 * 2) gives 37, not 37.5.
                m_driverclass.SAMP_FREQUENCY = samplingFrequency / (decimationRate * 2);

                double calculatedODR = (double)samplingFrequency / decimationRate;
                lblCalcODR.Text = calculatedODR.ToString("F2"); 
            }
        }
        /// <summary>
        /// Writes a divider of 8000 to SAMPLING_FREQ and then snaps the frequency box to the rate
        /// that divider actually gives. For example, 300 Hz gives 8000 / 300 = 26.67, rounded up to
        /// 27, and the box becomes 8000 / 27 = 296.
        /// </summary>
        private void Write_Sampling_Frequency()
        {
            float value =0;
            try {
                Samp_Frequency = (int)num_sampfrequency.Value;
                value = 8000 / (float)Samp_Frequency;
                // Rounding up makes the achieved rate equal to or just below the requested one,
                // never above it.
                value = (int)Math.Ceiling(value);
            }
            catch (Exception e) {
                Console.WriteLine($"Exception  = {e}");
                value = 0;
            }
           
            m_rc.I2CSetRegisterValue("SAMPLING_FREQ", (int)value);
            // Integer division here means the box shows only rates that can be reached with a
            // whole divider.
            num_sampfrequency.Value = 8000 / (int)value;
            Samp_Frequency = (int)num_sampfrequency.Value;
        }
        /// <summary>
        /// Any edit enables Apply and paints the row red. colorchange_black and the apply and load
        /// handlers paint it black again.
        /// </summary>
        private void dgRegisters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            btn_apply.Enabled = true;
            dgRegisters.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;          
        }

        private void dgRegisters_Scroll(object sender, ScrollEventArgs e)
        {
            // Forces a repaint so the per-row colours stay correct after scrolling.
            dgRegisters.Invalidate();
        }

        /// <summary>
        /// Runs after CellValidating. It uses editValue, which is left null when validation
        /// rejected the value, and queues the register and its value to be written when Apply is
        /// clicked.
        /// </summary>
        private void dgRegisters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (editValue == null)
                return;

            string columnName = dgRegisters.Columns[e.ColumnIndex].HeaderText;
            if (!columnName.Equals("Value"))
                return;

            string strEditValue = editValue;
            if (strEditValue.StartsWith("0x"))
            {
                // The "0x" prefix selects hex parsing of the remaining digits. If parsing fails,
                // nothing is queued.
                if (!int.TryParse(strEditValue.Substring(2), NumberStyles.HexNumber, null, out intValue))
                    return;
            }
            else
            {
                if (!int.TryParse(strEditValue, NumberStyles.Integer, null, out intValue))
                    return;
            }

            // m_currentRegName comes from the last CellClick. Editing the same register twice
            // queues two entries, and Apply writes them in order, so the later one wins.
            if (m_rc != null && m_currentRegName != null)
            {
                regNamesList.Add(m_currentRegName);
                regValue.Add(intValue);
            }
            else
                Generic.ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", m_rc, m_currentRegName), false);
        }

        /// <summary>
        /// Returns every configuration control and grid row to black and disables Apply. It marks
        /// the state where no change is pending and matches the cleanup at the end of the apply and
        /// load handlers.
        /// </summary>
        public void colorchange_black()
        {
            num_sampfrequency.ForeColor = System.Drawing.Color.Black;
            cmb_decrate.ForeColor = System.Drawing.Color.Black;
            cmb_LedSelect_A.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_A.ForeColor = System.Drawing.Color.Black;
            num_pulseA.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_A.ForeColor = System.Drawing.Color.Black;
            numAFEwidth_A.ForeColor = System.Drawing.Color.Black;
            numpulsewidth_A.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetA.ForeColor = System.Drawing.Color.Black;
            num_floatwidthA.ForeColor = System.Drawing.Color.Black;
            num_float1timeA.ForeColor = System.Drawing.Color.Black;
            num_float2timeA.ForeColor = System.Drawing.Color.Black;

            cmb_LedSelect_B.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_B.ForeColor = System.Drawing.Color.Black;
            num_pulseB.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_B.ForeColor = System.Drawing.Color.Black;
            num_AFEwidthB.ForeColor = System.Drawing.Color.Black;
            num_PulsewidthB.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetB.ForeColor = System.Drawing.Color.Black;
            num_floatwidthB.ForeColor = System.Drawing.Color.Black;
            num_float1timeB.ForeColor = System.Drawing.Color.Black;
            num_float2timeB.ForeColor = System.Drawing.Color.Black;

            cmb_ledcoarse1.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor1.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse2.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor2.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse3.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor3.ForeColor = System.Drawing.Color.Black;
            btn_apply.Enabled = false;
            tb_final_led1.ForeColor = System.Drawing.Color.Black;
            tb_final_led2.ForeColor = System.Drawing.Color.Black;
            tb_final_led3.ForeColor = System.Drawing.Color.Black;

            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }

        }
        /// <summary>
        /// Writes all pending changes. First the float timing for the current slot modes is
        /// written, then the control values go out via UpdateDeviceRegisters, then each queued grid
        /// edit is written, read back and reflected in the high-level view. Afterwards the queue,
        /// the red highlights and the apply flags are reset, and the ADPD views are refreshed.
        /// </summary>
        private void btn_apply_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
            Cursor.Current = Cursors.WaitCursor;
            is_applyclick = true;
            uarttransferclass.is_applyclicked = true;

            // Float timing is written before the other registers. Only the "Float Amb" and "Float
            // LED" modes have a write step here.
            if (operating_modeA == "Float Amb")
            {
                write_Float1timeA();
            }
            else if (operating_modeA == "Float LED")
            {
                write_FloatWidthA();
            }
            if (operating_modeB == "Float Amb")
            {
                write_Float1timeB();
            }
            else if (operating_modeB == "Float LED")
            {
                write_FloatWidthB();
            }
     
            UpdateDeviceRegisters();
            Reset_ODRMeasurement();
                  
            // The queued edits are processed in the order they were made. Some registers get
            // special handling before or after their write.
            for (int i = 0; i < regNamesList.Count; i++)
            {
                if (regNamesList[i] == "SAMPLING_FREQ")
                {
                    // A zero sampling divider is replaced by 1 before it is written, and the user
                    // is told.
                    if (regValue[i] == 0)
                    {
                        regValue[i] = 1;
                        MetroMessageBox.Show(this, "Do not set SAMPLING_FREQ Register to ZERO");
                    }
                }
                if (regNamesList[i] == "OP_MODE_CFG")
                {
                    // While a log file is open that includes the ADPD sensor, an OP_MODE_CFG edit
                    // is skipped and the grid is refreshed from the device. The other queued edits
                    // still go through.
                    if(uarttransferclass.is_LogfileOpen && uarttransferclass.sensor_list.Contains("SENSORADPD_APPLICATION"))
                    {                 
                        MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        btn_Refresh_Click(null, null);
                        tableLayoutPanel1.Select();
                        continue;
                    }
                }

                if (regNamesList[i] == "PULSE_PERIOD_A"  || regNamesList[i] =="PULSE_PERIOD_B")
                {
                    // A pulse period under 256 aborts the whole apply. Entries earlier in the
                    // queue have already been written, while this entry and the ones after it are
                    // dropped with the queue. The return also skips the closing steps below,
                    // including the reset of is_applyclicked and the cursor.
                    if (regValue[i] < 256)
                    {
                        regValue.Clear();
                        regNamesList.Clear();
                        regControlList.Clear();
                        MetroMessageBox.Show(this, "Do not set PULSE_PERIOD Register to below HUNDRED");
                        return;
                    }
                }

                // These registers affect the operating mode, so the flag is raised and
                // set_operatingmode runs before the write.
                if ( regNamesList[i] == "AFE_TEST_A" || regNamesList[i] == "AFE_TEST_B" || regNamesList[i] == "CALIBRATE" || regNamesList[i] == "TIMING_OPTIONS" || regNamesList[i] == "CH_GAIN34_A" || regNamesList[i] == "CH_GAIN34_B")
                {
                    is_operatingmode_change = true;
                    set_operatingmode();
                }			

                m_rc.I2CSetRegisterValue(regNamesList[i], regValue[i]);
                // The register is read back right after the write, so the view shows the value the
                // device holds and not just the value typed.
                m_rc.I2CGetRegisterValue(regNamesList[i], true);
                UpdateHighLevelView(regNamesList[i]);

                // A new pulse offset changes the float timing, so it is recomputed after the
                // offset has been written.
                if (regNamesList[i] == "PULSE_OFFSET_A")
                {
                    set_Float1TimeA();
                }
                if(regNamesList[i] == "PULSE_OFFSET_B")
                {                    set_Float1TimeB();
                }
            }

            uarttransferclass.Reg_ADPD = true;
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
            Calculate_power();

            if (regNamesList.Contains("OP_MODE_CFG"))
            {
                is_slotmode_change = true;
            }
            if (regNamesList.Contains("OP_MODE_CFG") || regNamesList.Contains("INT_AVG_MODE"))
            {
                is_fft_sample_changed = true;
            }

            // Both operands are integers, so the ODR is truncated before the comparison. For
            // example, 1000 / 2 = 500 gives no warning and 1002 / 2 = 501 does. The values have
            // already been applied at this point, so the warning is only advisory.
            double odr = (int)(num_sampfrequency.Value) / Convert.ToInt32(cmb_decrate.SelectedItem);
            if (odr > 500)
            {
                MetroMessageBox.Show(this, "Sampling frequency should not higher than 500Hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The queues must be emptied so the next Apply does not write these edits again.
            regValue.Clear();
            regNamesList.Clear();
            regControlList.Clear();

            tb_RegAddress.Clear();
            tb_RegValue.Clear();
            extension = "";

            num_sampfrequency.ForeColor = System.Drawing.Color.Black;
            cmb_decrate.ForeColor = System.Drawing.Color.Black;
            cmb_LedSelect_A.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_A.ForeColor = System.Drawing.Color.Black;
            num_pulseA.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_A.ForeColor = System.Drawing.Color.Black;
            numAFEwidth_A.ForeColor = System.Drawing.Color.Black;
            numpulsewidth_A.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetA.ForeColor = System.Drawing.Color.Black;
            num_floatwidthA.ForeColor = System.Drawing.Color.Black;
            num_float1timeA.ForeColor = System.Drawing.Color.Black;
            num_float2timeA.ForeColor = System.Drawing.Color.Black;

            cmb_LedSelect_B.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_B.ForeColor = System.Drawing.Color.Black;
            num_pulseB.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_B.ForeColor = System.Drawing.Color.Black;
            num_AFEwidthB.ForeColor = System.Drawing.Color.Black;
            num_PulsewidthB.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetB.ForeColor = System.Drawing.Color.Black;
            num_floatwidthB.ForeColor = System.Drawing.Color.Black;
            num_float1timeB.ForeColor = System.Drawing.Color.Black;
            num_float2timeB.ForeColor = System.Drawing.Color.Black;

            cmb_ledcoarse1.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor1.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse2.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor2.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse3.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor3.ForeColor = System.Drawing.Color.Black;

            tb_final_led1.ForeColor = System.Drawing.Color.Black;
            tb_final_led2.ForeColor = System.Drawing.Color.Black;
            tb_final_led3.ForeColor = System.Drawing.Color.Black;

            uarttransferclass.is_applyclicked = false;
            btn_apply.Enabled = false;
            btn_apply.BackColor = SystemColors.Control;
            btn_apply.UseVisualStyleBackColor = true;
            m_views.Update("ADPD Device", true);
            Reset();
            // The sequence counter restarts after the device has been reconfigured.
            uarttransferclass.preSeqNum = 0;
            tableLayoutPanel1.Select();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Accepts a register value as four-digit hex with a prefix ("0x1A2B"), a nonzero decimal
        /// that fits in 16 bits, or a decimal zero; every other value is
        /// rejected and the cell is reset.
        /// </summary>
        private void dgRegisters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cleared first so that CellEndEdit ignores the edit unless a branch below accepts it.
            editValue = null;
            btn_apply.Enabled = true;
            string columnName = dgRegisters.Columns[e.ColumnIndex].HeaderText;
            string formattedValue = e.FormattedValue.ToString();
            int formattedValueAsInt;

            // Column 1 holds the value that was in the cell before the edit. Every rejecting path
            // writes it back.
            string addr = dgRegisters.Rows[e.RowIndex].Cells[1].Value.ToString();  //This is to revert back the value to previous
            try
            {
                foreach (DataGridViewRow Row in dgRegisters.SelectedRows)
                {
                    // In hex display mode, a decimal entry is turned into "0x" plus four hex
                    // digits, so "4660" becomes "0x1234". An entry that already has the prefix
                    // fails Convert.ToInt32, the exception is caught, and the text is kept.
                    if (mnuShowHex.Checked)
                    {
                        int formattedValueInt = Convert.ToInt32(formattedValue);
                        formattedValue = formattedValueInt.ToString("x4");
                        formattedValue = "0x" + formattedValue;
                    }
                }
            }
            catch (Exception ee)
            {
                System.Console.WriteLine(ee.Message);
            }

            // Only the Value column is validated. Other columns are accepted as typed.
            if (!columnName.Equals("Value"))
                return;

            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                dgRegisters.Rows[e.RowIndex].Cells[1].Value = addr;
                e.Cancel = true;
                return;
            }

            // Only the six-character "0xNNNN" form goes down the hex path. Text such as "0x12" is
            // not valid decimal either, so it is rejected below.
            if (formattedValue.StartsWith("0x") && formattedValue.Length == 6)
            {
                if (!int.TryParse(formattedValue.Substring(2), NumberStyles.HexNumber, null, out formattedValueAsInt))
                {
                    e.Cancel = true;
                    MetroMessageBox.Show(this, "Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = addr;
                    return;
                }
                // The mask is a uint, so the test is done in long. A negative int keeps its high
                // bits set and is rejected, along with anything above 0xFFFF. For example, 70000
                // is 0x11170 and fails.
                if ((formattedValueAsInt & 0xFFFF0000) != 0)
                {
                    e.Cancel = true;
                    MetroMessageBox.Show(this, "Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = addr;
                    return;
                }
                else
                {
                    editValue = formattedValue;
                }
            }
            else
            {
                // Decimal path: a non-number is rejected, a nonzero value must pass the same
                // 16-bit test, and zero is accepted separately.
                if (!int.TryParse(formattedValue, NumberStyles.Integer, null, out formattedValueAsInt))
                {
                    e.Cancel = true;
                    MetroMessageBox.Show(this, "Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = addr;
                    return;
                }
                else if (formattedValueAsInt != 0)
                {
                    if ((formattedValueAsInt & 0xFFFF0000) != 0)
                    {
                        e.Cancel = true;
                        MetroMessageBox.Show(this, "Invalid Register Value");
                        dgRegisters.Rows[e.RowIndex].Cells[1].Value = addr;
                        return;
                    }
                    else
                    {
                        editValue = formattedValue;
                    }
                }
                else
                {
                    if (formattedValueAsInt == 0)
                    {
                        // Zero is shown in the canonical hex form, while editValue keeps the text
                        // as it was typed.
                        dgRegisters.Rows[e.RowIndex].Cells[1].Value = "0x0000";
                        editValue = formattedValue;
                    }
                    else
                    {
                        e.Cancel = true;
                        MetroMessageBox.Show(this, "Invalid Register Value");
                        dgRegisters.Rows[e.RowIndex].Cells[1].Value = addr;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Records which register the next edit belongs to, using the first space-separated word of
        /// the Name cell. A click on the header row has RowIndex -1, which throws, and the
        /// exception is only printed, so m_currentRegName keeps its previous value.
        /// </summary>
        private void dgRegisters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow selectedRow = dgRegisters.Rows[e.RowIndex];
                char[] div = new char[] { ' ' };
                string registerName = selectedRow.Cells["Name"].Value.ToString().Split(div)[0];
                m_currentRegName = registerName;
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exeption: " + ee);
            }
        }
        /// <summary>
        /// On a right click, the hex menu check follows the register format of the selected rows.
        /// With several rows selected, the last row in SelectedRows decides.
        /// </summary>
        private void dgRegisters_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                foreach (DataGridViewRow Row in dgRegisters.SelectedRows)
                {
                    if (m_rc.isFormatHex(Row.Index))
                    {
                        mnuShowHex.Checked = true;
                    }
                    else
                    {
                        mnuShowHex.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the LED1 final current and shows it in red on white as a pending change,
        /// until Apply or a dcfg load paints it black. The LED2 and LED3 handlers below do the same
        /// for their LEDs.
        /// </summary>
        private void trb_led1_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            led1_final_current_change();
            tb_final_led1.BackColor = System.Drawing.Color.White;
            tb_final_led1.ForeColor = System.Drawing.Color.Red;
        }

        private void trb_led2_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            led2_final_current_change();
            tb_final_led2.BackColor = System.Drawing.Color.White;
            tb_final_led2.ForeColor = System.Drawing.Color.Red;
        }

        private void trb_led3_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            led3_final_current_change();
            tb_final_led3.BackColor = System.Drawing.Color.White;
            tb_final_led3.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Resets the form state and re-reads the registers through the Refresh button. It clears
        /// the open flags that other classes check, and cancels the close unless m_finalDestroy is
        /// set, so the same form instance is hidden and shown again later.
        /// </summary>
        private void HighLevel_FormClosing(object sender, FormClosingEventArgs e)
        {
            lbl_cfg.Text = "No File Selected";
            lbl_cfg.ForeColor = Color.Black;
            if (reg_dump != null) { reg_dump.Hide(); }
            if (powercalc != null) { powercalc.Hide(); }
            if (btn_Refresh != null) { btn_Refresh.PerformClick(); }
            btn_apply.Enabled = false;
            tb_RegAddress.Text = "";
            tb_RegValue.Text = ""; 
            ADPDviewclass.is_highlevelopen = false;
            ADPDviewclass.is_formclosed = true;
            uarttransferclass.is_adpd_highlevel_opened = false;
            if (m_finalDestroy == false)
                e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Loads a .dcfg file and applies it to the device. Loading is refused during playback, and
        /// also while logging includes the ADPD sensor. The file's first line must be the right
        /// kind of header, and the file must pass IsValidFile and LoadDevCfg. After that the same
        /// register update and cleanup as Apply run.
        /// </summary>
        public void btn_load_dcfg_Click(object sender, EventArgs e)
        {
            if (m_driverclass.is_playclicked)
            {
                MetroMessageBox.Show(this, "Stop Playback and then try Loading Configuration");
                this.tableLayoutPanel1.Select();
            }
            else if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensor_list.Contains("SENSORADPD_APPLICATION"))
            {
                MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tableLayoutPanel1.Select();
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                OpenFileDialog openfile = new OpenFileDialog();
                openfile.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                openfile.FilterIndex = 1;
                openfile.RestoreDirectory = true;
                openfile.DefaultExt = "dcfg";
                // The ".\\cfg" text is appended directly to the executable's directory name.
                openfile.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + ".\\cfg";
                // sensor_name is true only while a dialog result is being handled. A second click
                // in that window returns without opening another dialog.
                if (sensor_name == true) //This flag is for when Load config option is clicked twice
                    return;
                if (openfile.ShowDialog() == DialogResult.OK)
                {
                    sensor_name = true;
                    btn_apply.Enabled = true;
                    path = openfile.FileName;
                    variable = Path.GetFileName(path);
                    extension = Path.GetExtension(path);
                    // The filter pattern "*.dcfg*" also matches longer extensions, so the
                    // extension is checked exactly.
                    if (extension.ToLower() != ".dcfg")
                    {
                        MetroMessageBox.Show(this, "Select the proper Configuration File");
                        sensor_name = false;
                        return;
                    }
                    lbl_cfg.Text = variable;
                    uarttransferclass.cfg_file = variable;
                    sensor_name = false;
                    is_slotmode_change = true;
                    is_operatingmode_change = true;
                    if (extension.ToLower() == ".dcfg")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        string curLineString;
                        using (var reader = new StreamReader(path))
                        {
                            // The first line is the header. An empty file skips this check and
                            // goes straight to IsValidFile.
                            if ((curLineString = reader.ReadLine()) != null)
                            {
                                // With VSM_TYPE set to OPTICAL, only a #PPG or #ADXL header is
                                // rejected, and #ADPD or any other first line is accepted. For
                                // every other setting, the first line must contain #ADPD.
                                if (ConfigurationManager.AppSettings.Get("VSM_TYPE")== "OPTICAL")
                                {
                                    if (curLineString.Contains("#ADPD"))
                                    {
                                        //file check ok
                                        Console.WriteLine("##########################");
                                    }

                                    else if (curLineString.Contains("#PPG") || curLineString.Contains("#ADXL"))
                                    {
                                        lbl_cfg.Text = "--";
                                        uarttransferclass.cfg_file = "--";
                                        sensor_name = false;
                                        MetroMessageBox.Show(this, "Invalid Configuration File");
                                        return;
                                    }
                                    else
                                    {
                                        Console.WriteLine("##########################");
                                    }
                                }
                                else if (curLineString.Contains("#ADPD"))
                                {
                                    Console.WriteLine("##########################");
                                }
                                else
                                {
                                    lbl_cfg.Text = "--";
                                    uarttransferclass.cfg_file = "--";
                                    sensor_name = false;
                                    MetroMessageBox.Show(this, "Invalid Configuration File");
                                    return;
                                }
                            }
                        }
                        // This rejection path does not reset sensor_name; it was already cleared
                        // above. The label and cfg_file are set to "--", as on the other
                        // invalid-file paths.
                        if (!m_cfgsupport.IsValidFile(path))
                        {
                            lbl_cfg.Text = "--";
                            uarttransferclass.cfg_file = "--";
                            MetroMessageBox.Show(this, "Invalid Configuration File");
                            return;
                        }
                        // ApplyDevCfg and the view refresh run only after the load has succeeded;
                        // a failed load is reported and the steps after it are skipped.
                        if (m_cfgsupport.LoadDevCfg(path))
                        {
                            m_cfgsupport.ApplyDevCfg(m_rc);
                            RefreshViewControl();
                            // The red label shows that the device configuration now comes from the
                            // loaded file.
                            lbl_cfg.ForeColor = Color.Red;
                        }
                        else
                        {
                            Generic.ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    // The values loaded into the controls are written out, then the pending queue
                    // and the red highlights are cleared, in the same way as after Apply.
                    UpdateDeviceRegisters();
                    uarttransferclass.Reg_ADPD = true;
                    // Integer division, as in Apply. The warning is shown only when the truncated
                    // rate is above 500.
                    double odr = (int)(num_sampfrequency.Value) / Convert.ToInt32(cmb_decrate.SelectedItem);
                    if (odr > 500)
                    {
                        MetroMessageBox.Show(this, "Maximum supported Sampling frequency is 500Hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    regValue.Clear();
                    regNamesList.Clear();
                    regControlList.Clear();

                    tb_RegAddress.Clear();
                    tb_RegValue.Clear();
                    extension = "";

                    num_sampfrequency.ForeColor = System.Drawing.Color.Black;
                    cmb_decrate.ForeColor = System.Drawing.Color.Black;
                    cmb_LedSelect_A.ForeColor = System.Drawing.Color.Black;
                    cmb_ledstatus_A.ForeColor = System.Drawing.Color.Black;
                    num_pulseA.ForeColor = System.Drawing.Color.Black;
                    cmb_TIAgain_A.ForeColor = System.Drawing.Color.Black;
                    numAFEwidth_A.ForeColor = System.Drawing.Color.Black;
                    numpulsewidth_A.ForeColor = System.Drawing.Color.Black;
                    num_pulseOffsetA.ForeColor = System.Drawing.Color.Black;
                    num_AFEoffsetA.ForeColor = System.Drawing.Color.Black;
                    num_AFEfineOffsetA.ForeColor = System.Drawing.Color.Black;
                    num_floatwidthA.ForeColor = System.Drawing.Color.Black;
                    num_float1timeA.ForeColor = System.Drawing.Color.Black;
                    num_float2timeA.ForeColor = System.Drawing.Color.Black;

                    cmb_LedSelect_B.ForeColor = System.Drawing.Color.Black;
                    cmb_ledstatus_B.ForeColor = System.Drawing.Color.Black;
                    num_pulseB.ForeColor = System.Drawing.Color.Black;
                    cmb_TIAgain_B.ForeColor = System.Drawing.Color.Black;
                    num_AFEwidthB.ForeColor = System.Drawing.Color.Black;
                    num_PulsewidthB.ForeColor = System.Drawing.Color.Black;
                    num_pulseOffsetB.ForeColor = System.Drawing.Color.Black;
                    num_AFEoffsetB.ForeColor = System.Drawing.Color.Black;
                    num_AFEfineOffsetB.ForeColor = System.Drawing.Color.Black;
                    num_floatwidthB.ForeColor = System.Drawing.Color.Black;
                    num_float1timeB.ForeColor = System.Drawing.Color.Black;
                    num_float2timeB.ForeColor = System.Drawing.Color.Black;

                    cmb_ledcoarse1.ForeColor = System.Drawing.Color.Black;
                    cmb_ledscalefactor1.ForeColor = System.Drawing.Color.Black;
                    cmb_ledcoarse2.ForeColor = System.Drawing.Color.Black;
                    cmb_ledscalefactor2.ForeColor = System.Drawing.Color.Black;
                    cmb_ledcoarse3.ForeColor = System.Drawing.Color.Black;
                    cmb_ledscalefactor3.ForeColor = System.Drawing.Color.Black;

                    tb_final_led1.ForeColor = System.Drawing.Color.Black;
                    tb_final_led2.ForeColor = System.Drawing.Color.Black;
                    tb_final_led3.ForeColor = System.Drawing.Color.Black;
                    Cursor.Current = Cursors.Default;
                    m_driverclass.calibrationStatus("Dcfg Loaded Successfully", "", m_driverclass.MESSAGE_PAUSE);
                    m_views.Update("ADPD Device", true);
                }
                else
                {
                    // Cancelling the dialog clears the shown file name and the one held in
                    // uarttransferclass.
                    lbl_cfg.Text = "No File Selected";
                    uarttransferclass.cfg_file = "No File Selected";
                }
                this.tableLayoutPanel1.Select();
            }
        }
    }
}

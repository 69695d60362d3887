/*
 * Writes register values and handles user input for the smoke-application view of this form.
 * udp_write_update turns an integer address into a hex tag such as "(1A)" and finds the first
 * entry in m_rc's binding list whose name contains it. It writes the value through
 * I2CSetRegisterValue, reads it back, refreshes the views and raises flags for other state that
 * depends on it. dump_reg reads addresses 0 through 0x7F through GetRegisterValue_dcfg and writes
 * them to a file and to DumpInfo, which btn_reg_dump_Click then shows. timer1_Tick passes per-slot
 * sample counters to UpdateODR and then zeroes them, so each tick covers only the samples since
 * the last tick. The remaining handlers block unwanted keys, enable btn_apply and put each numeric
 * box's text back in line with its Value.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace Analog.Views
{
    public partial class HighLevel_Smoke : MetroForm
    {
        public static string variable = "";
        /// <summary>
        /// A static readonly instance, created when the type is first initialized rather than on
        /// demand.
        /// </summary>
        private static readonly HighLevel_Smoke m_instance = new HighLevel_Smoke();

        /// <summary>
        /// Method to update the LED & TIA values when Register value is changed 
        /// </summary>
        /// <param name="regaddress">Address of the register passed</param>
        /// <param name="regvalue">Value to be updated</param>
        public void udp_write_update(int regaddress, int regvalue)
        {
            // Selects the SMOKE application type on the shared command object before any register
            // access in this method.
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SMOKE;
            //Get the Value from register binding list based on Address
            value = 0;

            string address;
            // Formats as uppercase hex with no padding: 0x5A gives "5A", 0x12 gives "12" and 0x5
            // gives "5". The parentheses added next let tag "(5)" match only names that hold
            // "(5)", not names that hold "(15)".
            address = regaddress.ToString("X");
            address = "(" + address + ")";

            // Linear search over every binding entry. The first name containing the tag is the one
            // written, and the break at the end of the body stops the search there.
            for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
            {
                RegName = m_rc.m_regBindingListAll[i].Name;
                if (RegName.Contains(address))
                {
                    // For tag "(12)" a requested 0 is replaced by 1 before writing, so this method
                    // never writes 0 to that register.
                    if (address == "(12)")
                    {
                        if (regvalue == 0)
                        { regvalue = 1; }
                    }
                    // For tags "(31)" and "(36)", values below 256 are refused with a message box.
                    // The method returns before any write, so no flags are set and the control
                    // colours below are not reset to black.
                    if (address == "(31)" || address == "(36)")
                    {
                        if (regvalue < 256)
                        {
                            MetroMessageBox.Show(this, "Invalid register value");
                            return;
                        }
                    }

                    // RegAddress is a field. The text before the first space in the entry's name
                    // is the key used for the m_rc calls and both view refreshes.
                    RegAddress = RegName.Split(' ');
                    m_rc.I2CSetRegisterValue(RegAddress[0], regvalue);//Set the register bit field value
                    // Reading the register back after the write means the grid shows what m_rc now
                    // holds, not what was asked for. For example, a requested 0 on "(12)" shows as
                    // 1.
                    value = (UInt16)m_rc.I2CGetRegisterValue(RegAddress[0], true);//Update the field view with its corresponding register value

                    // The high-level view is refreshed first. The field view is refreshed only if
                    // this register's grid row is currently selected, as SelectedFieldViewUpdate
                    // checks.
                    UpdateHighLevelView(RegAddress[0]);

                    SelectedFieldViewUpdate(RegAddress[0]);
                    // These flags are only set here, never cleared. Other code in the form must
                    // look at them and reset them.
                    if (address == "(12)" || address == "(15)")
                    {
                        is_fft_sample_changed = true;
                    }
                    if (address == "(11)")
                    {
                        is_slotmode_change = true;
                    }
                    if (address == "(43)" || address == "(45)" || address == "(58)" || address == "(5A)" || address == "(17)" || address == "(1D)")
                    {
                        // For these six tags the operating mode is also applied at once through
                        // set_operatingmode, not just flagged.
                        is_operatingmode_change = true;
                        set_operatingmode();
                    }
                    // If writing the display value throws, the loop continues to later entries
                    // instead of breaking, so another entry containing the same tag may be written
                    // instead.
                    try
                    {
                        // Display format is "0x" plus at least four uppercase hex digits; for
                        // example 0x3A is shown as "0x003A".
                        m_rc.m_regBindingListAll[i].Value = "0x" + value.ToString("X4");
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Invalid Register Address");
                        Console.WriteLine("ex " + e);
                        continue;
                    }
                    break;//search completed
                }
            }

            // All these controls return to black whenever the method gets past the search, even if
            // no entry matched. Only the refusal for "(31)"/"(36)" skips this step. This undoes
            // the red colour that trb_led1_Scroll sets on tb_final_led1.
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

        }

        /// <summary>
        /// To set register value.
        /// </summary>
        /// <param name="RegAddress">Address of the register passed</param>
        /// <param name="value">Value to be updated</param>
        public void SetRegisterValue_dcfg(byte[] RegAddress, byte[] value)
        {
            // Two-byte register addresses are passed to WriteRegister. Any exception is caught and
            // only logged to the console, so the caller cannot tell a failed write from a
            // successful one.
            int AddressLength = 2;
            try
            {
                uarttransferclass.WriteRegister(RegAddress, AddressLength, value);
            }
            catch
            {
                Console.WriteLine("ERROR IN WRITING");
            }
        }

        /// <summary>
        /// Used to update the field view with its corresponding register value
        /// </summary>
        /// <param name="RegName">Name of the register passed</param>

        public void SelectedFieldViewUpdate(string RegName)
        {
            // Rows are matched by substring on the first cell's text. The first row containing
            // RegName ends the scan whether or not it is selected, and only a selected match
            // triggers UpdateFieldView.
            for (int RowCount = 0; RowCount < dgRegisters.RowCount; RowCount++)
            {
                if (dgRegisters.Rows[RowCount].Cells[0].Value.ToString().Contains(RegName))
                {
                    if (dgRegisters.Rows[RowCount].Selected)
                    {
                        m_rc.UpdateFieldView(RegName);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Editing the address box, the value box or clicking the sampling-frequency box each
        /// enable btn_apply, so a change can be applied.
        /// </summary>
        private void tb_RegAddress_TextChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
        }

        private void tb_RegValue_TextChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
        }

        private void num_sampfrequency_Click(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Only the digits 0–9, the letters A–F and a–f, and Backspace get through. Setting Handled
        /// on any other key stops it from reaching the text box.
        /// </summary>
        private void tb_RegAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f') || c == (char)Keys.Back))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Same hex-only key filter as the address box, so register values are typed in hex.
        /// </summary>
        private void tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f') || c == (char)Keys.Back))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Used to dump entire register map and the values will be stored in a file.
        /// </summary>
        public void dump_reg(string cfgpath)
        {
            // The bound is inclusive, so up to 128 addresses (0x00–0x7F) are read.
            const int end_addr = 0x7F;
            byte[] bBuf;
            string _buf = "";
            byte[] addr = new byte[1];
            byte add1;
            String hex_value = "";
            String val = "";
            // The writer creates the file at cfgpath, or overwrites it if it already exists.
            StreamWriter dump_reg = new StreamWriter(cfgpath);

            if (dump_reg == null)
            {
                Console.WriteLine("Cannot open file");
            }
            else
            {
                //Header 
                dump_reg.WriteLine("<{0}>\t{1}", "<Addr>", "Value");
                for (int i = 0; i <= end_addr; i++)//pgm mem
                {
                    // The loop index is formatted as hex and parsed back, so add1 always equals i.
                    // It becomes the single address byte sent to the read.
                    hex_value = i.ToString("X");
                    add1 = Convert.ToByte(hex_value, 16);
                    addr[0] = add1;

                    if (add1 >= 0 && add1 <= 0x7f)
                    {
                        // If the read returns null or an empty array, the address is skipped, with
                        // no line in the file and none in DumpInfo.
                        bBuf = GetRegisterValue_dcfg(addr);
                        if (bBuf != null && bBuf.Length > 0)
                        {
                            // The bytes are reversed before formatting, so the last returned byte
                            // prints first; {0x34, 0x12} becomes "1234".
                            Array.Reverse(bBuf);

                            StringBuilder sb = new StringBuilder(bBuf.Length);
                            foreach (byte b in bBuf)
                            {
                                sb.Append(string.Format("{0:X2}", b));
                            }
                            _buf = sb.ToString();



                            // The file line uses two tabs between the fields. The DumpInfo copy
                            // uses two spaces and a tab. Both pad the address to two hex digits,
                            // so 10 is written as "0A".
                            dump_reg.WriteLine("<{0}>\t\t{1}", i.ToString("X2"), _buf);
                            val = "<" + i.ToString("X2") + ">  \t" + _buf;
                            // DumpInfo is only appended to here. Callers clear it first, as
                            // btn_reg_dump_Click does.
                            DumpInfo.Add(val);
                        }

                    }
                }
                // Closing flushes the buffered lines to disk. Without it the file could be left
                // empty or cut short.
                dump_reg.Close();
            }
        }

        /// <summary>
        /// Used to dump entire register map and the values will be stored in a file
        /// </summary>
        private void btn_reg_dump_Click(object sender, System.EventArgs e)
        {
            // Sets the SMOKE application type before the dump triggers any register reads.
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SMOKE;
            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = "txt";//*.txt
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + ".\\cfg";
            // Nothing is dumped or cleared if the dialog is cancelled.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                btn_Reg_Dump_Info.Enabled = true;
                rtb_dumpinfo.Clear();
                // Both the text box and DumpInfo are cleared before the dump, so the display shows
                // only this run's lines.
                DumpInfo.Clear();
                btn_apply.Enabled = true;
                // The dump runs on the UI thread, so the wait cursor is set for its length and
                // restored afterwards.
                Cursor.Current = Cursors.WaitCursor;
                dump_reg(saveFileDialog1.FileName);
                Cursor.Current = Cursors.Default;
                // Copies each collected line into the text box, with a newline after each one.
                foreach (string str in DumpInfo)
                {
                    rtb_dumpinfo.AppendText(str);
                    rtb_dumpinfo.AppendText("\n");
                }
                // The success status is shown once the dump returns, whatever number of addresses
                // actually yielded data.
                m_driverclass.calibrationStatus("Register Dumped Successfully", "", m_driverclass.MESSAGE_PAUSE);
            }
            // Moves focus to the layout panel so the clicked button does not keep it.
            tableLayoutPanel1.Select();
        }

        private void label1_MouseHover(object sender, EventArgs e)
        {

        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The first click fetches the singleton, computes, shows it and sets
            // is_PowerCalcInfo_open. Later clicks reuse powercalc, recompute and bring it to the
            // front. If the first branch throws before the flag is set, the flag stays false and
            // the next click tries the first branch again.
            if (!is_PowerCalcInfo_open)
            {
                try
                {
                    powercalc = PowerCalculation_Smoke.Instance;
                    powercalc.KeyPreview = true;
                    powercalc.PowerCalc();
                    powercalc.Show();
                    // The Boost group box is shown exactly when the power-calculation form reports
                    // is_opened.
                    if (!powercalc.is_opened)
                    {
                        powercalc.groupBox_Boost.Visible = false;
                    }
                    else
                    {
                        powercalc.groupBox_Boost.Visible = true;
                    }
                    is_PowerCalcInfo_open = true;
                }
                catch { };
            }
            else
            {
                try
                {
                    // Here PowerCalc runs before KeyPreview is set, the reverse of the first-open
                    // branch. Exceptions are logged instead of silently dropped.
                    powercalc.PowerCalc();
                    powercalc.KeyPreview = true;
                    powercalc.BringToFront();
                    powercalc.Show();
                    if (!powercalc.is_opened)
                    {
                        powercalc.groupBox_Boost.Visible = false;
                    }
                    else
                    {
                        powercalc.groupBox_Boost.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ex " + ex);
                }
            }
            this.tableLayoutPanel1.Select();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Same open-once pattern as the power-calculation window: fetch the singleton and show
            // it the first time, then refresh and bring it forward. Exceptions in both branches
            // are swallowed.
            if (!is_DumpRegInfo_open)
            {
                try
                {
                    reg_dump = Register_Dump_Smoke.Instance;
                    reg_dump.Reg_Dump();
                    reg_dump.Show();
                    is_DumpRegInfo_open = true;
                }
                catch { };
            }
            else
            {
                try
                {
                    reg_dump.Reg_Dump();
                    reg_dump.BringToFront();
                    reg_dump.Show();
                }
                catch { };
            }
            this.tableLayoutPanel1.Select();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            // Sequence numbers from the transfer object are copied into form fields on each tick.
            curr_seqN_A = uarttransferclass.SeqNum_A;
            curr_seqN_B = uarttransferclass.SeqNum_B;
            Console.WriteLine(DateTime.Now.Second.ToString());
            // Raw sample counts are halved before UpdateODR sees them. UpdateODR then divides by 4
            // again for a slot whose mode contains "4CH".
            int SlotACount = uarttransferclass.SamplesRcvd_A / 2;
            int SlotBCount = uarttransferclass.SamplesRcvd_B / 2;

            UpdateODR(SlotACount, SlotBCount);
            // The counters are zeroed right after they are read, so the next tick counts only new
            // samples. UpdateODR therefore receives one interval's count per call.
            uarttransferclass.PacketsRcvd_A = 0;
            uarttransferclass.PacketsRcvd_B = 0;
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;



        }
        /// <summary>
        /// To reset Timer 
        /// </summary>
        public void Reset()
        {
            // Stopping and starting the timer restarts its interval. The timer runs again only
            // while m_driverclass.is_adpd_playclicked is true; otherwise it stays stopped.
            timer1.Stop();
            if (m_driverclass.is_adpd_playclicked)
                timer1.Start();
        }

        /// <summary>
        /// To reset ODR measurement
        /// </summary>
        public void Reset_ODRMeasurement()
        {
            // Empties both averaging windows and zeroes the sample, dropped-sample and preSeqNum
            // counters. The measured ODR label is set to "0", so the next average starts from
            // scratch.
            list_SlotA.Clear();
            list_SlotB.Clear();
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;
            uarttransferclass.preSeqNum = 0;
            lblMeasODR.Text = "0";
        }

        /// <summary>
        /// Updates ODR of Slots A and B and dropped samples
        /// </summary>
        /// <param name="SlotACount">Slot A sample count</param>
        /// <param name="SlotBCount">Slot B sample count</param>
        public void UpdateODR(int SlotACount, int SlotBCount)
        {
            double ODR_Slot = 0;
            double ODR_SlotA = 0;
            double ODR_SlotB = 0;
            // In a "4CH" mode the count is divided by 4 with integer division. A raw 80 becomes 40
            // after the tick's halving and 10 here, while 38 would become 9.
            if (uarttransferclass.current_modeA.Contains("4CH"))
                SlotACount = SlotACount / 4;
            if (uarttransferclass.current_modeB.Contains("4CH"))
                SlotBCount = SlotBCount / 4;
            SamplesA.Text = SlotACount.ToString();
            SamplesB.Text = SlotBCount.ToString();
            //Get current ODR value
            double CurrODR = Convert.ToDouble(lblCalcODR.Text);
            //Updating list_SlotA andlist_SlotB   
            if (list_SlotA.Count == 10)
            {
                list_SlotA.RemoveAt(0);
            }
            if (list_SlotB.Count == 10)
            {
                list_SlotB.RemoveAt(0);
            }
            list_SlotA.Add(SlotACount);
            list_SlotB.Add(SlotBCount);

            //Average Slot ODR
            ODR_SlotA = list_SlotA.Average();
            ODR_SlotB = list_SlotB.Average();

            //Calculating ODR for two Slots
            if ((uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF") && (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF"))
            {
                ODR_Slot = (ODR_SlotA + ODR_SlotB) / 2;
            }
            else if ((uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF") && (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF"))
            {
                ODR_Slot = ODR_SlotB;
            }
            else if ((uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF") && (uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF"))
            {
                ODR_Slot = ODR_SlotA;
            }
            // Shown with two decimals.
            lblMeasODR.Text = ODR_Slot.ToString("F2");
            // DroppedSamples is recomputed only when either slot mode contains "4CH". It is then
            // four times the transfer object's count; otherwise it keeps its previous value.
            if (uarttransferclass.current_modeA.Contains("4CH") || uarttransferclass.current_modeB.Contains("4CH"))
            {
                DroppedSamples = uarttransferclass.Dropp_Samples * 4;
            }
            // x1 and x2 are converted to Int64 and shown as hex, padded to at least four digits.
            PacketsA.Text = Convert.ToInt64(uarttransferclass.x1).ToString("X4");
            PacketsB.Text = Convert.ToInt64(uarttransferclass.x2).ToString("X4");
            lblDroppedSamp.Text = DroppedSamples.ToString();
            // At 1000 or more, both dropped counters are zeroed and the label is overwritten with
            // 0 in this same call, so a value of 1000 or more is never left showing.
            if (DroppedSamples >= 1000)
            {
                DroppedSamples = 0;
                uarttransferclass.Dropp_Samples = 0;
                lblDroppedSamp.Text = DroppedSamples.ToString();
            }
        }

        /// <summary>
        /// Resetting dropped samples
        /// </summary>
        private void lblDroppedSamp_Click(object sender, EventArgs e)
        {
            // Clicking the label is a manual reset of the displayed count and of both the form's
            // and the transfer object's dropped counters.
            lblDroppedSamp.Text = "0";
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;
        }

        #region Numeric Updown
        private void num_sampfrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocking '-' means a negative value cannot be typed. Any key, even a blocked '-',
            // enables btn_apply. Enter also applies the sampling frequency at once through
            // UpdateSamplingFrequency.
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
            if (e.KeyChar == '\r')
            {
                UpdateSamplingFrequency();
            }
        }
        /// <summary>
        /// Each numeric box below uses the same rule: '-' is suppressed and btn_apply is enabled.
        /// None of them react to Enter.
        /// </summary>
        private void num_pulseA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void numAFEwidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void numpulsewidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_pulseOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_AFEoffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_AFEfineOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_pulseB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_AFEwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_PulsewidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_pulseOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_AFEoffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_AFEfineOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_floatwidthA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_floatwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_float1timeA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_float2timeA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_float1timeB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        private void num_float2timeB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        #endregion
        #region VALIDATING
        private void num_sampfrequency_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the box loses focus with empty text, or text that differs from its Value's
            // string form, the text is replaced by Value. For example, Value 25 with text ""
            // becomes "25". The event is never cancelled, so focus always moves on.
            if (num_sampfrequency.Text == "" || num_sampfrequency.Text != num_sampfrequency.Value.ToString())
            {
                num_sampfrequency.Text = num_sampfrequency.Value.ToString();
            }
        }

        private void num_sampfrequency_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every handler in this region follows the same rule as the sampling-frequency box: the
        /// text is put back to the control's current Value.
        /// </summary>
        private void num_pulseA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseA.Text == "" || num_pulseA.Text != num_pulseA.Value.ToString())
            {
                num_pulseA.Text = num_pulseA.Value.ToString();
            }
        }

        private void numAFEwidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (numAFEwidth_A.Text == "" || numAFEwidth_A.Text != numAFEwidth_A.Value.ToString())
            {
                numAFEwidth_A.Text = numAFEwidth_A.Value.ToString();
            }
        }

        private void num_pulseB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseB.Text == "" || num_pulseB.Text != num_pulseB.Value.ToString())
            {
                num_pulseB.Text = num_pulseB.Value.ToString();
            }
        }

        private void numpulsewidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (numpulsewidth_A.Text == "" || numpulsewidth_A.Text != numpulsewidth_A.Value.ToString())
            {
                numpulsewidth_A.Text = numpulsewidth_A.Value.ToString();
            }
        }

        private void num_pulseOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetA.Text == "" || num_pulseOffsetA.Text != num_pulseOffsetA.Value.ToString())
            {
                num_pulseOffsetA.Text = num_pulseOffsetA.Value.ToString();
            }
        }

        private void num_AFEoffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEoffsetA.Text == "" || num_AFEoffsetA.Text != num_AFEoffsetA.Value.ToString())
            {
                num_AFEoffsetA.Text = num_AFEoffsetA.Value.ToString();
            }
        }

        private void num_AFEfineOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetA.Text == "" || num_AFEfineOffsetA.Text != num_AFEfineOffsetA.Value.ToString())
            {
                num_AFEfineOffsetA.Text = num_AFEfineOffsetA.Value.ToString();
            }
        }

        private void num_AFEwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEwidthB.Text == "" || num_AFEwidthB.Text != num_AFEwidthB.Value.ToString())
            {
                num_AFEwidthB.Text = num_AFEwidthB.Value.ToString();
            }
        }

        private void num_PulsewidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_PulsewidthB.Text == "" || num_PulsewidthB.Text != num_PulsewidthB.Value.ToString())
            {
                num_PulsewidthB.Text = num_PulsewidthB.Value.ToString();
            }
        }

        private void num_pulseOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetB.Text == "" || num_pulseOffsetB.Text != num_pulseOffsetB.Value.ToString())
            {
                num_pulseOffsetB.Text = num_pulseOffsetB.Value.ToString();
            }
        }

        private void num_AFEoffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEoffsetB.Text == "" || num_AFEoffsetB.Text != num_AFEoffsetB.Value.ToString())
            {
                num_AFEoffsetB.Text = num_AFEoffsetB.Value.ToString();
            }
        }

        private void num_AFEfineOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetB.Text == "" || num_AFEfineOffsetB.Text != num_AFEfineOffsetB.Value.ToString())
            {
                num_AFEfineOffsetB.Text = num_AFEfineOffsetB.Value.ToString();
            }
        }

        private void num_floatwidthA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthA.Text == "" || num_floatwidthA.Text != num_floatwidthA.Value.ToString())
            {
                num_floatwidthA.Text = num_floatwidthA.Value.ToString();
            }
        }

        private void num_floatwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthB.Text == "" || num_floatwidthB.Text != num_floatwidthB.Value.ToString())
            {
                num_floatwidthB.Text = num_floatwidthB.Value.ToString();
            }
        }

        private void num_float1timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeA.Text == "" || num_float1timeA.Text != num_float1timeA.Value.ToString())
            {
                num_float1timeA.Text = num_float1timeA.Value.ToString();
            }
        }

        private void num_float2timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeA.Text == "" || num_float2timeA.Text != num_float2timeA.Value.ToString())
            {
                num_float2timeA.Text = num_float2timeA.Value.ToString();
            }
        }

        private void num_float2timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeB.Text == "" || num_float2timeB.Text != num_float2timeB.Value.ToString())
            {
                num_float2timeB.Text = num_float2timeB.Value.ToString();
            }
        }

        private void num_float1timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeB.Text == "" || num_float1timeB.Text != num_float1timeB.Value.ToString())
            {
                num_float1timeB.Text = num_float1timeB.Value.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Moving the slider marks the final LED 1 box red. udp_write_update sets it back to black
        /// after the next register write that gets past its value check.
        /// </summary>
        private void trb_led1_Scroll(object sender, ScrollEventArgs e)
        {
            tb_final_led1.ForeColor = System.Drawing.Color.Red;
        }


    }
}

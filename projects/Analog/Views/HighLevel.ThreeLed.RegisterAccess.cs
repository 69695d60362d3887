/*
 * Writes and reads ADPD device registers for the form, and opens the power-calculation and
 * register-dump windows. btn_WriteRegister_Click checks the hex address and value typed by the
 * user, then finds the register whose name in m_rc.m_regBindingListAll contains the "(XX)" tag. It
 * sends the two value bytes through SetRegisterValue_dcfg to uarttransferclass.WriteRegister,
 * mirrors the value into m_rc and refreshes the views. For some addresses it also sets
 * is_fft_sample_changed, is_slotmode_change or is_operatingmode_change. udp_write_update performs
 * the same lookup, checks and flag setting for a value passed in by code, but updates only m_rc
 * and the views without calling SetRegisterValue_dcfg. dump_reg reads addresses 0x00 to 0x7F into
 * a text file and into DumpInfo, which btn_reg_dump_Click then copies into rtb_dumpinfo.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using Analog;
using Analog.NetworkTransferClass;
using Analog.CfgFileClass;
using Analog.DriverClass;
using Analog.Register;

using ViewsImporter = Analog.ViewsImporterClass.ViewsImporter;
using System.Security.Cryptography;
using ZedGraph;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Analog.Control;
namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {

        private void btn_WriteRegister_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.APP_TYPE_ADPD;
            value = 0;
            string regaddr = "";
            bool is_register_found = false;
            // An empty address shows a warning and does nothing more, because all remaining work
            // sits in the else branch.
            if (tb_RegAddress.Text == "")
                {
                    MetroMessageBox.Show(this, "Register address is empty", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tableLayoutPanel1.Select();
            }
                else
                {
                    // Address 11 is refused only while a log file is open and its sensor list
                    // contains the ADPD application. The text is compared as typed, so "11"
                    // matches but "011" does not.
                    if (tb_RegAddress.Text == "11")
                    {
                        if (uarttransferclass.is_LogfileOpen == true && (uarttransferclass.sensor_list.Contains("SENSORADPD_APPLICATION")))
                        {
                            MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            tableLayoutPanel1.Select();
                            return;

                        }

                    }
                    // Unless VSM_TYPE in the application settings is "OPTICAL", addresses 36 and
                    // 31 get an early value check: the value must parse as a 16-bit hex number of
                    // at least 100 (0x64), so "63" is rejected and "64" passes.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] != "OPTICAL")
                    {
                        if ((tb_RegAddress.Text == "36" || tb_RegAddress.Text == "31") && tb_RegValue.Text != "")
                        {
                            No_Pulse_RegValue = tb_RegValue.Text;
                            try
                            {
                                // With base 16, Convert.ToInt16 reads up to four hex digits as a
                                // two's-complement value, so "FFFF" gives -1 and then fails the
                                // 100 check, while five significant digits overflow and show the
                                // warning.
                                convert = Convert.ToInt16(No_Pulse_RegValue, 16);
                            }
                            catch (OverflowException)
                            {
                                MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tableLayoutPanel1.Select();
                                return;
                            }

                            UserRegValue = "(" + tb_RegAddress.Text.ToUpper() + ")";
                            regaddr = tb_RegAddress.Text.ToUpper();
                            if (convert < 100)
                            {
                                MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tableLayoutPanel1.Select();
                                return;
                            }
                        }
                    }
                    // A one-character address is padded with a leading zero to match the two-digit
                    // tag in register names, so "5" becomes "(05)". Longer text is only
                    // upper-cased.
                    if (tb_RegAddress.Text.Length < 2)
                    {
                        UserRegValue = "(" + "0" + tb_RegAddress.Text.ToUpper() + ")";
                        regaddr = "0" + tb_RegAddress.Text.ToUpper();
                    }
                    else
                    {
                        UserRegValue = "(" + tb_RegAddress.Text.ToUpper() + ")";
                        regaddr = tb_RegAddress.Text.ToUpper();
                    }
                    // regadd is the numeric address later recorded in RegistersToSave.
                    int regadd = Convert.ToInt16(regaddr, 16);

                    // An empty value shows a warning and nothing is written, but focus still
                    // returns to the panel below.
                    if (tb_RegValue.Text == "")

                    {
                        MetroMessageBox.Show(this, "Register Value is empty", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.APP_TYPE_ADPD;
                        byte[] RegAddressBytes = new byte[1];  
						
						byte[] RegValueBytes;
						
                        int registervalue;
                        string reg = "";
                        reg = tb_RegAddress.Text;
                        // The value is parsed as hex. The address is converted to a single byte,
                        // so address text above FF makes Convert.ToByte throw an
                        // OverflowException.
                        registervalue = Convert.ToInt32(tb_RegValue.Text, 16);
                        byte val = Convert.ToByte(reg, 16);
                        RegAddressBytes[0] = val;

                        // Only addresses 0x00 to 0x7F are written; any higher address shows an
                        // invalid-address warning and clears the value box.
                        if (val >= 0x00 && val <= 0x7F)
                        {

                            // BitConverter.GetBytes on a short gives two bytes in machine order,
                            // low byte first on little-endian hardware. Reversing them later puts
                            // the high byte first, so 0x1234 is sent as 0x12, 0x34.
                            RegValueBytes = System.BitConverter.GetBytes((short)registervalue);

                            // The first binding whose name contains the tag receives the full
                            // write and refresh, and the break then ends the search.
                            for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
                            {
                                RegName = m_rc.m_regBindingListAll[i].Name;
                                if (RegName.Contains(UserRegValue))
                                {
                                    if (UserRegValue == "(12)")//Ver
                                    {
                                        // The text is rewritten here and reparsed below. 0 becomes
                                        // 0x0001, and anything above decimal 500 ("01F5" and up)
                                        // becomes 0x01F4.
                                        if (registervalue == 0)
                                            tb_RegValue.Text = "0001";
                                        else if (registervalue > 500)
                                        {
                                            MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            tb_RegValue.Text = "01F4";
                                        }
                                    }
                                    // The value is parsed again from the text box so that any
                                    // rewrite for register 12 takes effect. For every other
                                    // register, the result is the same as the first parse.
                                    registervalue = Convert.ToInt32(tb_RegValue.Text, 16);
                                    RegValueBytes = System.BitConverter.GetBytes((short)registervalue);

                                    // Addresses 31 and 36 must also be at least 256 (0x100) here,
                                    // whatever VSM_TYPE is. A smaller value shows a message and
                                    // returns before anything is written or recolored.
                                    if (tb_RegAddress.Text == "31" || tb_RegAddress.Text == "36")
                                    {
                                        if (registervalue < 256)
                                        {
                                            MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            return;
                                        }
                                    }

                                    // Reversing puts the high byte first before the address and
                                    // both value bytes go to SetRegisterValue_dcfg.
                                    Array.Reverse(RegValueBytes);
                                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.APP_TYPE_ADPD;
                                    SetRegisterValue_dcfg(RegAddressBytes, RegValueBytes);
                                    Console.WriteLine(RegAddressBytes + "  " + RegValueBytes);
                                    // The first space-separated word of the binding name is the
                                    // key that m_rc uses for that register.
                                    RegAddress = RegName.Split(' ');
                                    value = Convert.ToInt32(tb_RegValue.Text, 16);
                                    m_rc.I2CSetRegisterValue(RegAddress[0], value);
                                    is_register_found = true;

                                    // Each address is added to RegistersToSave only once, so
                                    // writing the same register again adds no duplicate.
                                    if (!uarttransferclass.RegistersToSave.Contains((UInt16)regadd))
                                    {
                                        uarttransferclass.RegistersToSave.Add((ushort)regadd);
                                    }
                                    // value is read back from m_rc after the set, so the table row
                                    // and views show what m_rc holds rather than the typed text.
                                    value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                                    UpdateHighLevelView(RegAddress[0]);
                                    SelectedFieldViewUpdate(RegAddress[0]);
                                    // Writes to 12 or 15 set is_fft_sample_changed, writes to 11
                                    // set is_slotmode_change, and writes to 43, 45, 58, 5A, 17 or
                                    // 1D set is_operatingmode_change and call set_operatingmode at
                                    // once.
                                    if ((UserRegValue == "(12)") || (UserRegValue == "(15)"))
                                    {
                                        is_fft_sample_changed = true;
                                    }
                                    if (UserRegValue == "(11)")
                                    {
                                        is_slotmode_change = true;
                                    }

                                    if ((UserRegValue == "(43)") || (UserRegValue == "(45)") || (UserRegValue == "(58)") || (UserRegValue == "(5A)") || (UserRegValue == "(17)") || (UserRegValue == "(1D)"))
                                    {
                                        is_operatingmode_change = true;
                                        set_operatingmode();
                                    }
                                    // If storing the read-back value in the table throws, the
                                    // error is logged and the search continues with the next
                                    // entry, which can match the same tag and repeat the write.
                                    try
                                    {
                                        m_rc.m_regBindingListAll[i].Value = "0x" + value.ToString("X4");
                                    }
                                    catch (System.Exception ex)
                                    {
                                        Console.WriteLine("Invalid Register Address");
                                        Console.WriteLine("ex " + ex);
                                        continue;
                                    }
                                    break;
                                }
                            }

                            // When no binding name contains the tag, the bytes from the first
                            // parse are still reversed and sent, but m_rc, RegistersToSave and the
                            // flags are left untouched.
                            if (!is_register_found)
                            {
                                Array.Reverse(RegValueBytes);
                                SetRegisterValue_dcfg(RegAddressBytes, RegValueBytes); //Added for NOT defined registers
                            }
                            // For every address in range, Reg_ADPD is set, the register table is
                            // refreshed, the "ADPD Device" view is updated and all setting
                            // controls get black text again.
                            uarttransferclass.Reg_ADPD = true;
                            btn_Refresh_Click(null, null);
                            m_views.Update("ADPD Device", true);
                            num_sampfrequency.ForeColor = Color.Black;
                            cmb_decrate.ForeColor = Color.Black;
                            cmb_LedSelect_A.ForeColor = Color.Black;
                            cmb_ledstatus_A.ForeColor = Color.Black;
                            num_pulseA.ForeColor = Color.Black;
                            cmb_TIAgain_A.ForeColor = Color.Black;
                            numAFEwidth_A.ForeColor = Color.Black;
                            numpulsewidth_A.ForeColor = Color.Black;
                            num_pulseOffsetA.ForeColor = Color.Black;
                            num_AFEoffsetA.ForeColor = Color.Black;
                            num_AFEfineOffsetA.ForeColor = Color.Black;
                            num_floatwidthA.ForeColor = Color.Black;
                            num_float1timeA.ForeColor = Color.Black;
                            num_float2timeA.ForeColor = Color.Black;

                            cmb_LedSelect_B.ForeColor = Color.Black;
                            cmb_ledstatus_B.ForeColor = Color.Black;
                            num_pulseB.ForeColor = Color.Black;
                            cmb_TIAgain_B.ForeColor = Color.Black;
                            num_AFEwidthB.ForeColor = Color.Black;
                            num_PulsewidthB.ForeColor = Color.Black;
                            num_pulseOffsetB.ForeColor = Color.Black;
                            num_AFEoffsetB.ForeColor = Color.Black;
                            num_AFEfineOffsetB.ForeColor = Color.Black;
                            num_floatwidthB.ForeColor = Color.Black;
                            num_float1timeB.ForeColor = Color.Black;
                            num_float2timeB.ForeColor = Color.Black;

                            cmb_ledcoarse1.ForeColor = Color.Black;
                            cmb_ledscalefactor1.ForeColor = Color.Black;
                            cmb_ledcoarse2.ForeColor = Color.Black;
                            cmb_ledscalefactor2.ForeColor = Color.Black;
                            cmb_ledcoarse3.ForeColor = Color.Black;
                            cmb_ledscalefactor3.ForeColor = Color.Black;

                            tb_final_led1.ForeColor = Color.Black;
                            tb_final_led2.ForeColor = Color.Black;
                            tb_final_led3.ForeColor = Color.Black;
                        }
                        else
                        {
                            // For an address above 0x7F, nothing is sent and only the value box is
                            // cleared.
                            MetroMessageBox.Show(this, "Invalid register address", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tb_RegValue.Text = "";
                        }
                        // Focus goes back to tableLayoutPanel1 after every attempt that gets past
                        // the empty-address check.
                        tableLayoutPanel1.Select();
                    }
                }
            
            
        }

        //UDP CAP CONTROLS
        public void udp_write_update(int regaddress, int regvalue)
        {
            // Unlike btn_WriteRegister_Click, no empty, range or VSM_TYPE checks are made and no
            // bytes go to uarttransferclass; the value only reaches m_rc and the views.
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.APP_TYPE_ADPD;
            value = 0;            
            // ToString("X2") pads to two digits, so 0x05 gives "(05)" and 0x5A gives "(5A)".
            string regadd = regaddress.ToString("X2");
            regadd = ("(" + regadd + ")");
           

            for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
            {
                RegName = m_rc.m_regBindingListAll[i].Name;
                if (RegName.Contains(regadd))
                {
                    // For register 12, a value of 0 is raised to 1. No upper cap is applied here,
                    // unlike the 500 limit in the button handler.
                    if (regadd == "(12)") //FFT SAMPLE
                    {
                        if (regvalue == 0)
                            regvalue = 1;
                    }
                    // Registers 31 and 36 below 256 show a message and return before any change,
                    // so the controls keep their current text colours.
                    if (regadd == "(31)" || regadd == "(36)") //PULSE
                    {
                        if (regvalue < 256)
                        {
                            MetroMessageBox.Show(this, "Invalid register value");
                            return;
                        }
                    }

                    RegAddress = RegName.Split(' ');                   
                    m_rc.I2CSetRegisterValue(RegAddress[0], regvalue);
                            // The read-back value, not regvalue, is what goes into the table row
                            // below.
                            value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                    UpdateHighLevelView(RegAddress[0]);
                    SelectedFieldViewUpdate(RegAddress[0]);
                    if ((regadd == "(12)") || (regadd == "(15)"))
                    {
                        is_fft_sample_changed = true;
                    }

                    if (regadd == "(11)")
                    {
                        is_slotmode_change = true;
                    }

                    if ((regadd == "(43)") || (regadd == "(45)") || (regadd == "(58)") || (regadd == "(5A)") || (regadd == "(17)") || (regadd == "(1D)"))
                    {
                        is_operatingmode_change = true;
                        set_operatingmode();
                    }

                    // On failure, the loop moves to the next binding entry instead of stopping.
                    try
                    {
                        m_rc.m_regBindingListAll[i].Value = "0x" + value.ToString("X4");
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("Invalid Register Address");
                        Console.WriteLine("ex " + ex);
                        continue;
                    }

                    break;
                }
            }
            // The controls get black text even when no register name matched the tag.
            num_sampfrequency.ForeColor = Color.Black;
            cmb_decrate.ForeColor = Color.Black;
            cmb_LedSelect_A.ForeColor = Color.Black;
            cmb_ledstatus_A.ForeColor = Color.Black;
            num_pulseA.ForeColor = Color.Black;
            cmb_TIAgain_A.ForeColor = Color.Black;
            numAFEwidth_A.ForeColor = Color.Black;
            numpulsewidth_A.ForeColor = Color.Black;
            num_pulseOffsetA.ForeColor = Color.Black;
            num_AFEoffsetA.ForeColor = Color.Black;
            num_AFEfineOffsetA.ForeColor = Color.Black;
            num_floatwidthA.ForeColor = Color.Black;
            num_float1timeA.ForeColor = Color.Black;
            num_float2timeA.ForeColor = Color.Black;

            cmb_LedSelect_B.ForeColor = Color.Black;
            cmb_ledstatus_B.ForeColor = Color.Black;
            num_pulseB.ForeColor = Color.Black;
            cmb_TIAgain_B.ForeColor = Color.Black;
            num_AFEwidthB.ForeColor = Color.Black;
            num_PulsewidthB.ForeColor = Color.Black;
            num_pulseOffsetB.ForeColor = Color.Black;
            num_AFEoffsetB.ForeColor = Color.Black;
            num_AFEfineOffsetB.ForeColor = Color.Black;
            num_floatwidthB.ForeColor = Color.Black;
            num_float1timeB.ForeColor = Color.Black;
            num_float2timeB.ForeColor = Color.Black;

            cmb_ledcoarse1.ForeColor = Color.Black;
            cmb_ledscalefactor1.ForeColor = Color.Black;
            cmb_ledcoarse2.ForeColor = Color.Black;
            cmb_ledscalefactor2.ForeColor = Color.Black;
            cmb_ledcoarse3.ForeColor = Color.Black;
            cmb_ledscalefactor3.ForeColor = Color.Black;

            tb_final_led1.ForeColor = Color.Black;
            tb_final_led2.ForeColor = Color.Black;
            tb_final_led3.ForeColor = Color.Black;
        }
        
        /// <summary>
        /// The address and value bytes are sent with a fixed size of two to
        /// uarttransferclass.WriteRegister. Any exception is caught and only logged to the console,
        /// so callers cannot tell whether the write failed.
        /// </summary>
        public void SetRegisterValue_dcfg(byte[] RegAddress, byte[] value)
        {
            int RegSize = 2;            
            try
            {
                uarttransferclass.WriteRegister(RegAddress, RegSize, value);
            }
            catch
            {
                Console.WriteLine("ERROR IN WRITING");
            }

        }

        /// <summary>
        /// The search stops at the first row whose first cell contains RegName. The field view is
        /// refreshed only if that row is selected; otherwise nothing happens.
        /// </summary>
        public void SelectedFieldViewUpdate(String RegName)
        {
            // if the selected register is the same as the one written to, then we
            // need to update the field(s) view contents as well
            //
            for (int Row = 0; Row < dgRegisters.RowCount; Row++)
            {
                if (dgRegisters.Rows[Row].Cells[0].Value.ToString().Contains(RegName))
                {
                    if (dgRegisters.Rows[Row].Selected)
                        m_rc.UpdateFieldView(RegName);
                    return;
                }
            }

        }

        /// <summary>
        /// Any edit to the address box enables btn_apply, even if the text becomes empty.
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
        /// Only hex digits in either case and backspace (0x8) get through; any other key is marked
        /// handled so it never reaches the box.
        /// </summary>
        private void tb_RegAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c < '0' || c > '9')
                if (c < 'A' || c > 'F')
                if (c < 'A' || c > 'F')
                if (c < 'a' || c > 'f')
                if (c != 0x8)
                {
                    e.Handled = true;
                }
        }

        /// <summary>
        /// Applies the same hex-digit and backspace filter to the value box.
        /// </summary>
        private void tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c < '0' || c > '9')
                if (c < 'A' || c > 'F')
                if (c < 'A' || c > 'F')
                if (c < 'a' || c > 'f')
                if (c != 0x8)
                {
                    e.Handled = true;
                }
        }

        /// <summary>
        /// Reads each address from 0x00 to 0x7F in turn through GetRegisterValue_dcfg, waiting 10
        /// ms after every read, and writes each answer both to the file and to DumpInfo. An address
        /// whose read returns null or no bytes is left out of both.
        /// </summary>
        public void dump_reg(String cfgpath)
        {
            int maxaddr = 0x7F;
            
            byte[] value;
            String Result = "";
            String Result2 = "";
            byte[] RegAddress = new byte[1];
            int index;
            byte val;
            string reg = "";

            // Creates the file at cfgpath, or overwrites an existing one.
            StreamWriter sw = new StreamWriter(cfgpath);

            if (sw == null)
            {
                Console.WriteLine("Cannot open file");
                return;
            }
            sw.WriteLine("<{0}>\t{1}", "<Addr>", "Value");
            for (index = 0x00; index <= maxaddr; index++)
            {
                // The index goes to hex text and back to a byte with the same value, so 0x3A
                // becomes "3A" and then 0x3A again.
                reg = index.ToString("X");
                val = Convert.ToByte(reg, 16);
                RegAddress[0] = val;

                if (val >= 0x00 && val <= 0x7F)
                {
                    value = GetRegisterValue_dcfg(RegAddress);
                    Thread.Sleep(10);
                    if (value != null && value.Length > 0)
                    {
                        // The returned bytes are reversed before printing and each is written as
                        // two hex digits, so a reply of 0x34, 0x12 prints as "1234".
                        Array.Reverse(value);
                        StringBuilder sb = new StringBuilder(value.Length);
                        foreach (byte b in value)
                            sb.Append(string.Format("{0:X2}", b));
                        Result = sb.ToString();
                        // A file line holds the two-digit address in angle brackets, then two tabs
                        // and the value; the DumpInfo entry holds the same pair joined by two
                        // spaces and a tab.
                        sw.WriteLine("<{0}>\t\t{1}", index.ToString("X2"), Result);
                        Result2 = "<" + index.ToString("X2") + ">  \t" + Result;
                        DumpInfo.Add(Result2);
                    }
                }
            }

            // Closing the writer flushes the buffered lines to disk.
            sw.Close();
        }
        /// <summary>
        /// The dump runs only if the user confirms a file name. DumpInfo and rtb_dumpinfo are
        /// cleared first, so the box shows only this dump, one address per line.
        /// </summary>
        private void btn_reg_dump_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.APP_TYPE_ADPD;


            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = "txt";
            // ".\\cfg" is appended directly to the executable's folder without a separating
            // backslash.
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + ".\\cfg";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                btn_Reg_Dump_Info.Enabled = true;
                rtb_dumpinfo.Clear();
                DumpInfo.Clear();
                btn_apply.Enabled = true;
                // The wait cursor stays up while dump_reg runs on the UI thread, which takes at
                // least 128 × 10 ms because of the pauses.
                Cursor.Current = Cursors.WaitCursor;

                dump_reg(saveFileDialog1.FileName);

                Cursor.Current = Cursors.Default;

                foreach (string item in DumpInfo)
            {
                rtb_dumpinfo.AppendText(item);
                rtb_dumpinfo.AppendText("\n");
            }
                m_driverclass.calibrationStatus("Register Dumped Successfully", "", m_driverclass.MESSAGE_PAUSE);
            }
            tableLayoutPanel1.Select();
        }

        private void label1_MouseHover(object sender, EventArgs e)
        {
           
        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }

        #region Power Calculation
        /// <summary>
        /// The first click takes PowerCalculation.Instance, runs PowerCalc, shows the window and
        /// marks it open; later clicks reuse the stored window and bring it to the front. The boost
        /// group is visible only when is_opened is true. Errors on the first path are swallowed, so
        /// is_PowerCalcInfo_open stays false and the next click tries again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (is_PowerCalcInfo_open == false)
            {
                try
                {
                    powercalc = PowerCalculation.Instance;
                    powercalc.KeyPreview = true;
                    powercalc.PowerCalc();
                    powercalc.Show();
                    if (powercalc.is_opened == false)
                    {
                        powercalc.groupBox_Boost.Visible = false;
                    }
                    else
                    {
                        powercalc.groupBox_Boost.Visible = true;
                    }
                    is_PowerCalcInfo_open = true;
                }
                catch { }

            }
            else
            {
                try
                {
                    powercalc.PowerCalc();
                    powercalc.KeyPreview = true;
                    powercalc.BringToFront();
                    powercalc.Show();

                    if (powercalc.is_opened == false)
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
            tableLayoutPanel1.Select();
        }
        #endregion

        /// <summary>
        /// Follows the same open-once pattern for Register_Dump.Instance: Reg_Dump runs before
        /// every show, and errors on both paths are swallowed without any message.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (is_DumpRegInfo_open == false)
            {
                try
                {
                    reg_dump = Register_Dump.Instance;
                    reg_dump.Reg_Dump();
                    reg_dump.Show();
                    is_DumpRegInfo_open = true;
                }
                catch { }
            }
            else
            {
                try
                {
                    reg_dump.Reg_Dump();
                    reg_dump.BringToFront();
                    reg_dump.Show();
                }
                catch { }
            }
            tableLayoutPanel1.Select();
        }
      
     }
}

using System;
using System.IO;
using System.ComponentModel;
using System.Text;

using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Linq;
using System.Data;

using System.Security.Cryptography;


using Analog.NetworkTransferClass;
using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.DataClass;

using Analog.Views;


using LiteDB;
using System.Reflection;
using MetroFramework.Forms;
using MetroFramework;
using MetroFramework.Controls;
using System.Management;
using VSM_Tool.Properties;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        /// <summary>
        /// Writes each "register value" pair in a .dcfg file to the device, both fields read as
        /// hex. Blank lines, text after '#', lines with fewer than two words and words that fail
        /// isvalid are skipped. A line that throws while parsing or writing is logged, and the
        /// remaining lines are still processed.
        /// </summary>
        public bool ExecuteLoadConfig_DCFG(string cfgpath)
        {
            using (StreamReader reader = new StreamReader(cfgpath))
            {
                // A StreamReader constructor either returns an object or throws, so this check
                // never fires. A missing or unreadable file surfaces as an exception to the caller
                // rather than as false.
                if (reader == null)
                {
                    Console.WriteLine("Cannot open file");
                    return false;
                }

                // Read the lines from the file until the end of the file is reached.
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Replace('\t', ' ');
                    line = line.Trim();
                    if (line.Length == 0) // Empty line
                    {
                        continue;
                    }
                    // Strip comments
                    byte[] reg;
                    byte[] val;
                    int index = line.IndexOf('#');
                    if (index != -1) line = line.Substring(0, index);
                    line = line.Trim();

                    // Split on spaces: after tabs are replaced, runs of spaces would create
                    // empty words, so these are dropped. "10  0100" therefore yields "10", "0100".
                    string[] splitted_words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitted_words.Count() >= 2)
                    {
                        if (isvalid(splitted_words[0]) && isvalid(splitted_words[1]))
                        {
                            try
                            {
                                // Parse registers integers
                                // ex) 0x10 0100
                                string register = splitted_words[0];
                                string values = splitted_words[1];

                                Int32 register1 = 0;
                                Int32 values1 = 0;

                                //1)string to int convert

                                register1 = Convert.ToInt32(register, 16);
                                // The address is cast to Int16 and sent in host byte order without
                                // reversal, unlike the value. Only the low 16 bits of each parsed
                                // number reach the device, so 0x12345 becomes 0x2345.
                                reg = System.BitConverter.GetBytes((Int16)(register1));
                                values1 = Convert.ToInt32(values, 16);
                                val = System.BitConverter.GetBytes((Int16)(values1));
                                // Both branches of this condition hold on every platform, so the
                                // value bytes are always reversed: a little-endian host produces
                                // the big-endian order the register write receives. Example:
                                // "0100" parses to 0x100, GetBytes gives {00, 01}, and after the
                                // reversal {01, 00} is sent.
                                if (BitConverter.IsLittleEndian == true || BitConverter.IsLittleEndian == false)
                                {
                                    Array.Reverse(val); // big endian conversion  
                                }

                                SetRegisterValue_dcfg(reg, val);
                                // Each register write is followed by a 10 ms pause, so the load
                                // time grows linearly with the number of lines in the file.
                                Thread.Sleep(10);
                                string hex = register1.ToString("X");
                                string hex1 = values1.ToString("X");
                                Console.WriteLine(hex + "  " + hex1);
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(this.GetType().Name, MethodBase.GetCurrentMethod().Name,ex.Message,false);

                            }
                        }
                        else
                        {
                            Console.WriteLine("Error in values... skipping");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in values... skipping");
                    }
                }
            }
            // The method returns true even when every line was skipped or failed, so callers only
            // see false from the unreachable null branch.
            return true;
        }

        private void btn_ldcfg_adpd_Click(object sender, EventArgs e)
        {
            // Loading is refused while "PPG_APPLICATION" is in the sensor list, which the message
            // describes as PPG not being stopped.
            if ((uarttransferclass.sensor_list.Contains("PPG_APPLICATION")) == false)
            {
                gb_adpd.Select();

                // When the high-level ADPD window is open, the load is delegated to its own
                // handler, and none of this window's checks apply.
                if (uarttransferclass.is_adpd_highlevel_opened)
                {
                    highlevel_adpd = HighLevel.Instance;
                    highlevel_adpd.btn_load_dcfg_Click(null, null);
                }
                else
                {
                    if (dcfg_access == false)
                    {
                        OpenFileDialog fileload = new OpenFileDialog();
                        // The "*.dcfg*" pattern also lists longer extensions such as ".dcfgx".
                        // These are rejected by the exact extension check below.
                        fileload.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                        fileload.FilterIndex = 1;
                        fileload.RestoreDirectory = true;
                        fileload.DefaultExt = "dcfg";
                        // The "\.\cfg" suffix is appended directly to the directory name, with no
                        // separator.
                        fileload.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @".\cfg";
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            if (fileload.ShowDialog() == DialogResult.OK)
                            {
                                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_APP;
                                string filename = fileload.FileName;
                                extension = Path.GetExtension(filename);
                                variable = Path.GetFileName(filename);

                                {
                                    if (extension.ToLower() == ".dcfg")
                                    {
                                        Cursor.Current = Cursors.WaitCursor;

                                        // Only the first line of the file is checked for the
                                        // "#ADPD" tag. An empty file passes this check and is
                                        // loaded anyway.
                                        using (System.IO.StreamReader file = new System.IO.StreamReader(filename))
                                        {
                                            string line;
                                            if ((line = file.ReadLine()) != null)
                                            {
                                                if (line.Contains("#ADPD"))
                                                {
                                                    Console.WriteLine("##########################");
                                                }
                                                else
                                                {
                                                    MetroMessageBox.Show(this as IWin32Window, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    // This early return skips the cursor reset that
                                                    // follows, so the wait cursor stays set until
                                                    // Windows Forms resets it.
                                                    return;
                                                }
                                            }
                                        }

                                        // In low-touch mode the file is only remembered and shown
                                        // in the label, not written to the device, so that it can
                                        // be used later by the low-touch save.
                                        if (uarttransferclass.is_low_touch == false)
                                        {
                                            lowtouch_adpdDcfg_filename = fileload.FileName;
                                            lbl_adpd_loaddcfg.Text = Path.GetFileName(lowtouch_adpdDcfg_filename);

                                            // The label is set before the load and again after a
                                            // successful load, so it shows the chosen file even if
                                            // loading fails.
                                            if (ExecuteLoadConfig_DCFG(fileload.FileName))
                                            {
                                                lbl_adpd_loaddcfg.Text = Path.GetFileName(fileload.FileName);
                                                // This confirmation is always shown after any load,
                                                // because ExecuteLoadConfig_DCFG never returns false
                                                // once the file has opened.
                                                MetroMessageBox.Show(this as IWin32Window, "Dcfg Loaded Successfully", "DCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                            else
                                            {
                                                ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                                            }
                                        }
                                        else
                                        {
                                            lowtouch_adpdDcfg_filename = fileload.FileName;
                                            lbl_adpd_loaddcfg.Text = Path.GetFileName(lowtouch_adpdDcfg_filename);
                                        }
                                        Cursor.Current = Cursors.Default;
                                    }
                                    else
                                    {
                                        MetroMessageBox.Show(this as IWin32Window, "Unable to load " + extension + " file.\nPlease select .dcfg file", "Invalid File");
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("exception = " + ex);
                        }
                    }
                    else
                    {
                        MetroMessageBox.Show(this as IWin32Window, "To Load the DCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MetroMessageBox.Show(this as IWin32Window, "To Load the DCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Restores the default PPG device configuration by re-initialising the PPG application.
        /// This is refused while PPG is playing.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            gb_ppg.Select();

            #region Get the defaut Dcfglib and load it into driver
            if (m_driverclass.is_ppg_playclicked == false)
            {
                Cursor.Current = Cursors.WaitCursor;

                if (uarttransferclass.is_low_touch == false)
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APP;
                    uarttransferclass.PPG_INITIALIZE();
                    m_views = ViewsMEFHandler.Instance;
                    is_algo_enabled = true;
                    is_noalgo_enabled = false;
                    m_views.Update("PPG View", true);

                    MetroMessageBox.Show(this as IWin32Window, "Default Dcfg Loaded Successfully", "DCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // In low-touch mode, "default" means clearing the remembered file, so that no
                    // custom file is used.
                    lowtouch_ppgDcfg_filename = "";
                    lbl_ppgDcfg.Text = "--";
                }
            }
            else
            {
                MetroMessageBox.Show(this as IWin32Window, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Cursor.Current = Cursors.Default;
            #endregion


        }

        /// <summary>
        /// Loads an algorithm .lcfg file with the same line rules as ExecuteLoadConfig_DCFG. Here
        /// the register is parsed as a byte, so an address above 0xFF throws and that line is
        /// skipped, while the value is parsed as a 32-bit unsigned integer.
        /// </summary>
        public bool ExecuteLoadConfig(string cfgpath)
        {
            using (StreamReader reader = new StreamReader(cfgpath))
            {
                if (reader == null)
                {
                    Console.WriteLine("Cannot open file");
                    return false;
                }

                // Read the lines from the file until the end of the file is reached.
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Replace('\t', ' ');
                    line = line.Trim();
                    if (line.Length == 0) // Empty line
                    {
                        continue;
                    }
                    // Strip comments
                    byte reg;
                    uint val;
                    int index = line.IndexOf('#');
                    if (index != -1) line = line.Substring(0, index);
                    line = line.Trim();

                    string[] splitted_words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitted_words.Count() >= 2)
                    {
                        if (isvalid(splitted_words[0]) && isvalid(splitted_words[1]))
                        {
                            try
                            {
                                // Parse registers integers
                                // ex) 0x10 0100
                                reg = Convert.ToByte(splitted_words[0], 16);
                                val = Convert.ToUInt32(splitted_words[1], 16);

                                // Register 6 is parsed and echoed but is never written to the
                                // device.
                                if (reg != 6)
                                {
                                    SetRegisterValue(reg, val);
                                }

                                // This 20 ms pause also runs for register 6, even though nothing
                                // was written for it.
                                Thread.Sleep(20);
                                Console.WriteLine(reg + "  " + val);

                                // Register 8 mirrors the algorithm switch into the form's flags: 0
                                // selects no-algorithm, 1 selects algorithm, and any other value
                                // leaves both flags as they were.
                                if (reg == 8)
                                {
                                    if (val == 0)
                                    {
                                        Console.WriteLine("0");
                                        is_noalgo_enabled = true;
                                        is_algo_enabled = false;
                                    }
                                    else if (val == 1)
                                    {
                                        Console.WriteLine("1");
                                        is_algo_enabled = true;
                                        is_noalgo_enabled = false;
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(this.GetType().Name, MethodBase.GetCurrentMethod().Name,ex.Message,false);
                            }
                        }
                        else
                        {
                            Console.WriteLine("Error in values... skipping");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in values... skipping");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads lcfg registers 1, 3, 0x1A, 0x1B and 8 from the PPG application. Only the result
        /// for register 8 is used, and it updates the algorithm flags the same way
        /// ExecuteLoadConfig does.
        /// </summary>
        public void refresh_LCFGcontrol()
        {
            
            #region algo lcfg placement check

            // The application type is set first so that the following register reads are addressed
            // to the PPG application.
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APP;
            byte reg = 1;
            uint val = 0, hex = 0;
            uarttransferclass.Read_lcfgRegister(reg, ref val);

            reg = 3;
            val = 0;
            hex = 0;
            uarttransferclass.Read_lcfgRegister(reg, ref val);

            reg = 0x1A;
            val = 0;

            uarttransferclass.Read_lcfgRegister(reg, ref val);

            reg = 0x1B;
            val = 0;
           

            uarttransferclass.Read_lcfgRegister(reg, ref val);

            reg = 0x8;
            val = 0;

            uarttransferclass.Read_lcfgRegister(reg, ref val);
            if (val == 0)
            {
                Console.WriteLine("0");
                is_noalgo_enabled = true;
                is_algo_enabled = false;
            }
            else if (val == 1)
            {
                Console.WriteLine("1");
                is_algo_enabled = true;
                is_noalgo_enabled = false;
            }
            #endregion
        }

        /// <summary>
        /// Loads a PPG .lcfg file. The first line must contain "#PPG". The PPG view is refreshed
        /// after any file choice, including a rejected extension.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            gb_ppg.Select();
            
            if ((uarttransferclass.sensor_list.Contains("PPG_APPLICATION")) == false)
            {
                OpenFileDialog fileload = new OpenFileDialog();
                fileload.Filter = "Device Cfg files (*.lcfg)|*.lcfg*";
                fileload.FilterIndex = 1;
                fileload.RestoreDirectory = true;
                fileload.DefaultExt = "lcfg";
                fileload.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @".\cfg";
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (fileload.ShowDialog() == DialogResult.OK)
                    {
                        string filename = fileload.FileName;
                        extension = Path.GetExtension(filename);
                        variable = Path.GetFileName(filename);

                        {
                            if (extension.ToLower() == ".lcfg")
                            {
                                Cursor.Current = Cursors.WaitCursor;

                                using (System.IO.StreamReader file = new System.IO.StreamReader(filename))
                                {
                                    string line;
                                    if ((line = file.ReadLine()) != null)
                                    {
                                        if (line.Contains("#PPG"))
                                        {
                                            Console.WriteLine("##########################");
                                        }
                                        else
                                        {
                                            MetroMessageBox.Show(this as IWin32Window, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }

                                if (uarttransferclass.is_low_touch == false)
                                {
                                    lowtouch_ppgLcfg_filename = fileload.FileName;
                                    lbl_ppgLcfg.Text = Path.GetFileName(lowtouch_ppgLcfg_filename);
                                    if (ExecuteLoadConfig(fileload.FileName))
                                    {
                                        lbl_ppgLcfg.Text = Path.GetFileName(fileload.FileName);
                                        MetroMessageBox.Show(this as IWin32Window, "Lcfg Loaded Successfully", "LCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                                    }

                                }
                                else
                                {
                                    lowtouch_ppgLcfg_filename = fileload.FileName;
                                    lbl_ppgLcfg.Text = Path.GetFileName(lowtouch_ppgLcfg_filename);
                                }

                                Cursor.Current = Cursors.Default;
                            }
                            else
                            {
                                MetroMessageBox.Show(this as IWin32Window, "Unable to load " + extension + " file.\nPlease select .lcfg file", "Invalid File");
                            }
                            // This line runs after both a successful load and the
                            // invalid-extension message. It does not run after the early return
                            // for a bad header line.
                            m_views = ViewsMEFHandler.Instance;
                            m_views.Update("PPG View", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("exception = " + ex);
                }
            }
            else
            {
                MetroMessageBox.Show(this as IWin32Window, "To Load the LCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Restores the default PPG algorithm configuration. Only is_algo_enabled is set here;
        /// is_noalgo_enabled keeps its previous value.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            gb_ppg.Select();
            #region Get the defaut Lcfglib and load it into driver
            if (m_driverclass.is_ppg_playclicked == false)
            {
                Cursor.Current = Cursors.WaitCursor;

                if (uarttransferclass.is_low_touch == false)
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APP;
                    uarttransferclass.PPG_INITIALIZE();
                    is_algo_enabled = true;
                    m_views = ViewsMEFHandler.Instance;
                    m_views.Update("PPG View", true);
                    Cursor.Current = Cursors.Default;

                    MetroMessageBox.Show(this as IWin32Window, "Default Lcfg Loaded Successfully", "LCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    lowtouch_ppgLcfg_filename = "";
                    lbl_ppgLcfg.Text = "--";
                }
            }
            else
            {
                MetroMessageBox.Show(this as IWin32Window, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            #endregion
        }

        /// <summary>
        /// An empty sample-frequency box is replaced with "1" so that it never holds empty text.
        /// The Apply button is turned red to show that there are unapplied changes.
        /// </summary>
        private void num_sampfrequency_Validating(object sender, CancelEventArgs e)
        {
            if (num_sampfrequency.Text == "")
            {
                num_sampfrequency.Text = "1";
            }

            btn_apply.ForeColor = Color.Red;
        }

        /// <summary>
        /// Loads an ADXL .dcfg file. This path is blocked by dcfg_access rather than by the PPG
        /// sensor list check used for ADPD. The first line must contain "#ADXL".
        /// </summary>
        private void btn_ldcfg_adxl_Click(object sender, EventArgs e)
        {
            gb_adxl.Select();
            if (uarttransferclass.is_adxl_highlevel_opened)
            {
                highlevel_adxl = ADXL_Highlevel.Instance;
                highlevel_adxl.Btn_loadcfg_Click(null, null);
            }
            else
            {
                if (dcfg_access == false)
                {
                    OpenFileDialog fileload = new OpenFileDialog();
                    fileload.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                    fileload.FilterIndex = 1;
                    fileload.RestoreDirectory = true;
                    fileload.DefaultExt = "dcfg";
                    fileload.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @".\cfg";
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        if (fileload.ShowDialog() == DialogResult.OK)
                        {
                            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL_APP;
                            string filename = fileload.FileName;
                            extension = Path.GetExtension(filename);
                            variable = Path.GetFileName(filename);

                            {
                                if (extension.ToLower() == ".dcfg")
                                {
                                    Cursor.Current = Cursors.WaitCursor;


                                    using (System.IO.StreamReader file = new System.IO.StreamReader(filename))
                                    {
                                        string line;
                                        if ((line = file.ReadLine()) != null)
                                        {
                                            if (line.Contains("#ADXL"))
                                            {
                                                Console.WriteLine("##########################");
                                            }
                                            else
                                            {
                                                MetroMessageBox.Show(this as IWin32Window, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }
                                    }

                                    if (uarttransferclass.is_low_touch == false)
                                    {
                                        lowtouch_adxlDcfg_filename = fileload.FileName;
                                        lbl_adxl_loaddcfg.Text = Path.GetFileName(lowtouch_adxlDcfg_filename);

                                        if (ExecuteLoadConfig_DCFG(fileload.FileName))
                                        {
                                            lbl_adxl_loaddcfg.Text = Path.GetFileName(fileload.FileName);
                                            MetroMessageBox.Show(this as IWin32Window, "Dcfg Loaded Successfully", "DCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }

                                        else
                                        {
                                            ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                                        }
                                    }
                                    else
                                    {
                                        lowtouch_adxlDcfg_filename = fileload.FileName;
                                        lbl_adxl_loaddcfg.Text = Path.GetFileName(lowtouch_adxlDcfg_filename);
                                    }
                                    Cursor.Current = Cursors.Default;
                                }
                                else
                                {
                                    MetroMessageBox.Show(this as IWin32Window, "Unable to load " + extension + " file.\nPlease select .dcfg file", "Invalid File");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("exception = " + ex);
                    }
                }
                else
                {
                    MetroMessageBox.Show(this as IWin32Window, "To Load the DCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Restores the default ADPD configuration. A clock calibration follows the configuration
        /// load, in that order.
        /// </summary>
        private void btn_default_adpd_Click(object sender, EventArgs e)
        {
            gb_adpd.Select();

            if (uarttransferclass.is_adpd_highlevel_opened)
            {
                highlevel_adpd = HighLevel.Instance;
                highlevel_adpd.btn_Defaultdcfg_Click(null, null);
            }
            else
            {
                if (m_driverclass.is_adpd_playclicked == false)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (uarttransferclass.is_low_touch == false)
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_APP;
                        uarttransferclass.Load_configuration();
                        uarttransferclass.Clock_calibration();
                        m_views = ViewsMEFHandler.Instance;
                        is_algo_enabled = true;
                        is_noalgo_enabled = false;
                        m_views.Update("ADPD Device", true);

                        MetroMessageBox.Show(this as IWin32Window, " Default Dcfg Loaded Successfully", "DCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        lowtouch_adpdDcfg_filename = "";
                        lbl_adpd_loaddcfg.Text = "--";
                    }
                }
                else
                {
                    MetroMessageBox.Show(this as IWin32Window, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads a .dcfg file for the PPG group. The ADPD application type and the "#ADPD" header
        /// are used, and the file name is stored in the PPG dcfg slot.
        /// </summary>
        private void btn_ldcfg_ppg_Click(object sender, EventArgs e)
        {
            gb_ppg.Select();
            if ((uarttransferclass.sensor_list.Contains("PPG_APPLICATION")) == false)
            {
                OpenFileDialog fileload = new OpenFileDialog();
                fileload.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                fileload.FilterIndex = 1;
                fileload.RestoreDirectory = true;
                fileload.DefaultExt = "dcfg";
                fileload.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @".\cfg";
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (fileload.ShowDialog() == DialogResult.OK)
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_APP;
                        string filename = fileload.FileName;
                        extension = Path.GetExtension(filename);
                        variable = Path.GetFileName(filename);

                        {
                            if (extension.ToLower() == ".dcfg")
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                using (System.IO.StreamReader file = new System.IO.StreamReader(filename))
                                {
                                    string line;
                                    if ((line = file.ReadLine()) != null)
                                    {
                                        if (line.Contains("#ADPD"))
                                        {
                                            Console.WriteLine("##########################");
                                        }
                                        else
                                        {
                                            MetroMessageBox.Show(this as IWin32Window, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }

                                if (uarttransferclass.is_low_touch == false)
                                {
                                    lowtouch_ppgDcfg_filename = fileload.FileName;
                                    lbl_ppgDcfg.Text = Path.GetFileName(lowtouch_ppgDcfg_filename);

                                    if (ExecuteLoadConfig_DCFG(fileload.FileName))
                                    {
                                        lbl_ppgDcfg.Text = Path.GetFileName(fileload.FileName);
                                        MetroMessageBox.Show(this as IWin32Window, "Dcfg Loaded Successfully", "DCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                                    }
                                }
                                else
                                {
                                    lowtouch_ppgDcfg_filename = fileload.FileName;
                                    lbl_ppgDcfg.Text = Path.GetFileName(lowtouch_ppgDcfg_filename);
                                }
                                Cursor.Current = Cursors.Default;
                            }
                            else
                            {
                                MetroMessageBox.Show(this as IWin32Window, "Unable to load " + extension + " file.\nPlease select .dcfg file", "Invalid File");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("exception = " + ex);
                }
            }
            else
            {
                MetroMessageBox.Show(this as IWin32Window, "To Load the DCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
// Left out: LoggingWindow.SaveConfig.cs holds these members (built there).
#if FS_SUB_WINDOW_COPY

        private void btn_default_adxl_Click(object sender, EventArgs e)
        {
            gb_adxl.Select();

            if (uarttransferclass.is_adxl_highlevel_opened)
            {
                highlevel_adxl = ADXL_Highlevel.Instance;
                highlevel_adxl.btn_Defaultdcfg_Click_1(null, null);
            }
            else
            {
                // This guard checks the ADPD play flag, not an ADXL one, before restoring the ADXL
                // defaults.
                if (m_driverclass.is_adpd_playclicked == false)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (uarttransferclass.is_low_touch == false)
                    {
                        m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL_APP;
                        uarttransferclass.Load_configuration_ADXL();
                        m_views = ViewsMEFHandler.Instance;
                        is_algo_enabled = true;
                        is_noalgo_enabled = false;
                        m_views.Update("ADXL Device", true);

                        MetroMessageBox.Show(this as IWin32Window, "Default Dcfg Loaded Successfully", "DCFG Load Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        lowtouch_adxlDcfg_filename = "";
                        lbl_adxl_loaddcfg.Text = "--";
                    }
                }
                else
                {
                    MetroMessageBox.Show(this as IWin32Window, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Before saving, checks the flash free space (a percentage) and the file count, then
        /// writes the configuration on a thread-pool thread through the delegate's BeginInvoke.
        /// </summary>
        private void btn_Savecfg_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;

            #region Memory Check
            int val = 0;
            try
            {
                // If the query throws, the FS_* fields keep their previous values, so the checks
                // below use stale figures.
                uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Ex: " + ex);
            }

            // Between 5% and 25% free space, the user may choose to continue. At exactly 5%, this
            // branch is taken before the "full" branch is reached.
            if (FS_FREE_MEMORY <= 25 && FS_FREE_MEMORY >= 5)
            {
                var result = MetroMessageBox.Show(this as IWin32Window, "NandFlash has " + FS_FREE_MEMORY + "% free space, Memory is almost reached.\nDo you want to still continue Logging", "Memory Limit Reached", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel)
                {
                    pnl_log_option.Select();
                    return;
                }
            }
            else if (FS_FREE_MEMORY <= 5)
            {
                if (uarttransferclass.is_not_responding == false)
                {
                    MetroMessageBox.Show(this as IWin32Window, "Clear the storage to save configuration", "Memory is Full", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pnl_log_option.Select();
                    return;
                }
            }

            #endregion

            uarttransferclass.Get_FS_FileCount(ref val);
            // 64 or more files blocks the save.
            if (val >= 64)
            {
                MetroMessageBox.Show(this as IWin32Window, "Clear the storage to save configuration", "Maximum file limit reached", MessageBoxButtons.OK, MessageBoxIcon.Information);
                pnl_log_option.Select();
            }
            else
            {
                gb_logging.Enabled = false;
                pnl_log_option.Enabled = false;
                // Low-touch mode is turned on for the duration of the background write and turned
                // off in the completion callback. The controls disabled here are not re-enabled in
                // this callback.
                uarttransferclass.is_low_touch = true;
                lbl_saveconfigStatus.Text = "Saving configuration...";

                d_filewrite = new SaveConfig_filewrite_Delegate(saveconfig_filewrite);
                R = d_filewrite.BeginInvoke(new AsyncCallback(ConfigFilewrite_TaskCompleted), null);

                pnl_log_option.Select();
                Cursor.Current = Cursors.Default;
            }
        }
        #region saveconfig backgroundworker operations

        /* Below callback is associated with FileWrite delegate thread */
        public void ConfigFilewrite_TaskCompleted(IAsyncResult R)
        {
            uarttransferclass.is_low_touch = false;
            create_m2m2_CmdFile();
            Close_M2M2_cmd();

            d_fileread = new SaveConfig_fileread_Delegate(saveconfig_fileread);
            R = d_fileread.BeginInvoke(new AsyncCallback(ConfigFileread_TaskCompleted), null);
        }
        #endregion
#endif
    }
}

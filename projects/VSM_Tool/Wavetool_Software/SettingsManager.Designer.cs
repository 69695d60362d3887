using Analog.AWSCloud;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace Wavetool_Software
{
    partial class SettingsManager : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Reading Data from EEPROM
        /// </summary>
        private void OnReadClicked()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            byte[] returned_bytes = new byte[27];
            string hex_val = "";
            string char_val = "";
            if (tb_bytes.Text=="")
            {
                tb_bytes.Text = prev_bytelength.ToString();
            }
           
            UInt16 eeprom_length=  Convert.ToUInt16(byte_length);
            byte[] byte_array = BitConverter.GetBytes(eeprom_length);
            bool ret_status = uarttransferclass.EEPROM_read(byte_array,ref returned_bytes);
            if (!ret_status)
            {
                MetroFramework.MetroMessageBox.Show(this, "EEPROM read Failed");
            }
            else
            {
                StringBuilder hexascii = new StringBuilder(returned_bytes.Length);
                StringBuilder hex = new StringBuilder(returned_bytes.Length);

                for (int i=0;i<16;i++)
                {
                    if (bool_binary)
                    {
                        hexascii.Append(string.Format("{0:x2}", returned_bytes[i + 11]));
                        
                        hex.Append(string.Format("{0:x2}", returned_bytes[i + 11]));
                        if (i==2)
                        {
                            tb_manufacturar.Text = "0x" + hex.ToString();
                            hex.Clear();
                        }
                        if (i == 4)
                        {
                            tb_HW_ID.Text =  "0x" + hex.ToString();
                            hex.Clear();
                        }
                        if (i == 6)
                        {
                            tb_BOM_ID.Text =  "0x" + hex.ToString();
                            hex.Clear();
                        }
                        if (i == 7)
                        {
                            tb_batch.Text = "0x" + hex.ToString();
                            hex.Clear();
                        }
                        if (i == 11)
                        {
                            tb_date.Text = "0x" + hex.ToString();
                            hex.Clear();
                        }
                        if(i == 15)
                        {
                            tb_additional.Text =  "0x" + hex.ToString();
                            hex.Clear();
                        }

                    }
                    else
                    {
                        char c = Convert.ToChar(returned_bytes[i + 11]);
                        hex_val += c.ToString();
                        char_val += c.ToString();
                        if (i==2)
                        {
                            tb_manufacturar.Text = char_val;
                            char_val = "";
                        }
                        if(i == 4)
                        {
                            tb_HW_ID.Text = char_val;
                            char_val = "";
                        }
                        if(i==6)
                        {
                            tb_BOM_ID.Text = char_val;
                            char_val = "";
                        }
                        if (i == 7)
                        {
                            tb_batch.Text = char_val;
                            char_val = "";
                        }
                        if(i == 11)
                        {
                            tb_date.Text = char_val;
                            char_val = "";
                        }
                        if (i == 15)
                        {
                            tb_additional.Text = char_val;
                            char_val = "";
                        }
                    }
                }
                if (bool_binary)
                {
                    tb_readEEPROM.Text = hexascii.ToString();
                }
                else
                {
                    tb_readEEPROM.Text = hex_val;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
              
            }

        }
        /// <summary>
        /// Writing EEPROM
        /// </summary>
        private void OnWriteClicked()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (tb_bytes.Text == "")
            {
                tb_bytes.Text = prev_bytelength.ToString();
            }
            if (tb_writeEEPROM.Text=="")
            {
                MetroFramework.MetroMessageBox.Show(this, "Enter the value to be written to EEPROM", "Waring", System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {
                UInt16 eeprom_length = Convert.ToUInt16(byte_length);
                byte[] byte_array;                
                if (bool_binary)
                {
                    byte_array = BitConverter.GetBytes(eeprom_length * 2);
                }
                else
                {
                    byte_array = BitConverter.GetBytes(eeprom_length);
                }
                string input_value = tb_writeEEPROM.Text.ToString();
                bool hex_regular = System.Text.RegularExpressions.Regex.IsMatch(input_value, @"\A\b[0-9a-fA-F]+\b\Z");
                byte[] input_bytes = System.Text.Encoding.ASCII.GetBytes(input_value);
                bool ret_status;
                if (bool_binary)
                {
                    if (hex_regular) 
                    {
                        if (input_value.Length % 2 == 1)
                        {
                            string val = input_value.Substring(input_value.Length - 1);
                            input_value = input_value.Remove(input_value.Length - 1);
                            input_value = input_value + "0" + val;
                        }
                        input_bytes = StringToByteArrayFastest(input_value);

                    }
                    else {
                        MetroFramework.MetroMessageBox.Show(this, "Invalid Binary data");
                        return;
                    }
                }
                else
                {
                    if (input_value.Length != eeprom_length) {
                        string remain_val = "";
                        for (int i = 0; i < eeprom_length - input_value.Length;i++)
                        {
                            remain_val += "0";
                        }
                        input_value += remain_val;
                        input_bytes = System.Text.Encoding.ASCII.GetBytes(input_value);
                    }
                }

                ret_status= uarttransferclass.EEPROM_write(byte_array, input_bytes);                
                if (!ret_status)
                {
                    MetroFramework.MetroMessageBox.Show(this, "EEPROM write Failed");
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

            }
        }
        public byte[] StringToByteArrayFastest(string hex)
        {
            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");

            byte[] arr = new byte[hex.Length >> 1];

            for (int i = 0; i < hex.Length >> 1; ++i)
            {
                arr[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }

            return arr;
        }

        public int GetHexVal(char hex)
        {
            int val = (int)hex;
            // Handles digits, uppercase and lowercase hex letters
            return val - (val < 58 ? 48 : (val < 97 ? 55 : 87));
        }

        private void OnWriteTextboxKeyPressed(KeyPressEventArgs e)
        {
            Console.WriteLine("tb_KeyPress");
            char c = e.KeyChar;
            if (bool_binary)
            {
                if ((c < 48 || c > 57) && (c < 65 || c > 70) && (c < 97 || c > 102))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

            else
            {
                e.Handled = false;
            }
            if (c == (char)8)
            {
                e.Handled = false;
            }
            if(bool_binary)
            {
                if(c!=(char)8 && tb_writeEEPROM.Text.Length>=byte_length*2 && tb_writeEEPROM.SelectionLength==0)
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (c != (char)8 && tb_writeEEPROM.Text.Length >= byte_length && tb_writeEEPROM.SelectionLength == 0)
                {
                    e.Handled = true;
                }
            }

            tb_writeEEPROM.ForeColor = System.Drawing.Color.Red;
            if (c == 13)
            {
                if (tb_writeEEPROM.Text == "")
                {
                    MetroFramework.MetroMessageBox.Show(this, "Enter a valid EEPROM value");
                }
                else 
                {
                    EEPROM_write = tb_writeEEPROM.Text.ToString();
                    tb_writeEEPROM.ForeColor = System.Drawing.Color.Black;
                    e.Handled = false;
                }
            }
        }

        private void OnCheckboxBinaryChanged()
        {
            if (cb_binary.Checked)
            {
                bool_binary = true;
                tb_writeEEPROM.MaxLength = 32;
                tb_writeEEPROM.Text = "";
            }
            else
            {
                bool_binary = false;
                tb_writeEEPROM.MaxLength = 16;
            }
        }
        private void OnByteTextBoxKeyPress(KeyPressEventArgs e)
        {            
            if (!Char.IsDigit(e.KeyChar) || e.KeyChar == (char)8)
            {
                if (e.KeyChar == (char)8)
                {
                    tb_bytes.ForeColor = System.Drawing.Color.Red;
                    e.Handled = false;
                }
                else if (e.KeyChar == (char)13)
                {
                    if (tb_bytes.Text == "" ||tb_bytes.Text =="0")
                    {
                        tb_bytes.Text = prev_bytelength.ToString();
                        return;
                    }
                    string text = tb_bytes.Text;
                    if(Convert.ToInt16(text)<=16)
                    {
                        byte_length = Convert.ToInt16(text);                     
                        prev_bytelength = byte_length;
                        tb_bytes.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        byte_length = prev_bytelength;
                        tb_bytes.Text = prev_bytelength.ToString();
                    }
                    

                }
                else
                {
                    e.Handled = true;
                }

            }
            if (Char.IsDigit(e.KeyChar)) {
                tb_bytes.ForeColor = System.Drawing.Color.Red;
                string val = tb_bytes.Text + e.KeyChar.ToString();
                if (!(tb_bytes.SelectionLength < 1))
                { e.Handled = false; }
            }

        }
        
        private void OnByteTextBoxValidating()
        {
            if (tb_bytes.Text == "")
            {
                
              
                    MetroFramework.MetroMessageBox.Show(this, "Bytes value should not be Empty");
                    tb_bytes.Text = prev_bytelength.ToString();
                
            }
        }
        private void OnWriteTextboxKeyUp(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                string text = Clipboard.GetText();
                bool paste = true;
                if(bool_binary)
                {
                    if(tb_writeEEPROM.Text.Length+text.Length>byte_length*2)
                    {
                        paste = false;
                    }
                }
                else
                {
                    if (tb_writeEEPROM.Text.Length + text.Length > byte_length)
                    {
                        paste = false;
                    }
                }
                
                if(paste)
                {
                    if (tb_writeEEPROM.SelectionLength != 0)
                    {
                        tb_writeEEPROM.Text = tb_writeEEPROM.Text.Replace(
                        tb_writeEEPROM.Text.Substring(tb_writeEEPROM.SelectionStart, tb_writeEEPROM.SelectionLength),
                            text
                        );
                    }
                    else
                    {
                        tb_writeEEPROM.Text = tb_writeEEPROM.Text.Insert(tb_writeEEPROM.SelectionStart, text);
                    }
                }
              
            }
            if (e.Control && e.KeyCode == Keys.C && !string.IsNullOrEmpty(tb_writeEEPROM.SelectedText))
            {
                Clipboard.SetText(tb_writeEEPROM.SelectedText);
            }

            if (e.Control && e.KeyCode == Keys.X && !string.IsNullOrEmpty(tb_writeEEPROM.SelectedText))
            {
                Clipboard.SetText(tb_writeEEPROM.SelectedText);
                tb_writeEEPROM.SelectedText = string.Empty;
            }
        }

        private string EEPROM_write = "";
        private bool bool_binary = true;
        private short byte_length = 16;
        private short prev_bytelength = 16;
        public bool is_writeenabled = false;
        private M2M2toJSONForm converter = new M2M2toJSONForm();

        private readonly Analog.NetworkTransferClass.ConfigSettingManager m_configsetting = Analog.NetworkTransferClass.ConfigSettingManager.Instance;
        private void btnOk_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (!uarttransferclass.is_UDPstreamEnable)
            {
                try
                {
                    m_udp.PortRawData = Convert.ToInt32(mtbRawDataPort.Text);
                    m_udp.PortCommand = Convert.ToInt32(mtbCmdPort.Text);
                    m_udp.PortResponse = Convert.ToInt32(mtbRespPort.Text);
                }

                catch
                {
                    MetroFramework.MetroMessageBox.Show(this, "Port number(s) should not be empty");
                    return;
                }
            }
            try
            {
                bool ret_val = IsTextAValidIPAddress(tb_IpAddress.Text.ToString());
                if (ret_val)
                {
                    m_udp.remoteIP = IPAddress.Parse(tb_IpAddress.Text.ToString());
                    IPaddress = m_udp.remoteIP.ToString();
                }
                else
                {
                    m_udp.remoteIP = GetIPAddress(); ;
                    tb_IpAddress.Text = localhost;
                    IPaddress = tb_IpAddress.Text;
                }

            }
            catch
            {
                m_udp.remoteIP = GetIPAddress(); ;
                tb_IpAddress.Text = localhost;
                IPaddress = tb_IpAddress.Text;
            }
            LblIpAddr.Select();
            System.Threading.Thread.Sleep(200);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }//btnOk_Click

        public bool IsTextAValidIPAddress(System.String text)
        {
            Boolean isValid = (true);
            byte testByte;
            string[] testStrings = text.Split(new string[] { "." }, StringSplitOptions.None);

            isValid &= (testStrings.Length == 4);
            if (isValid)
            {
                for (int i = 0; i < 4; i++)
                    isValid &= Byte.TryParse(testStrings[i], out testByte);
            }
            return isValid;
        }

        public IPAddress GetIPAddress()
        {
            IPAddress[] host = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            foreach (var ip in host)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip;
                }
            }

            return IPAddress.Any;
        }
        private void tb_IpAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }//tb_IpAddress_KeyPress

        private void cb_enableUDP_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_enableUDP.Checked)
            {
                uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;              
                
                if (!uarttransferclass.is_UDPstreamEnable)
                {
                    try
                    {
                        m_udp.PortRawData = Convert.ToInt32(mtbRawDataPort.Text);
                        m_udp.PortCommand = Convert.ToInt32(mtbCmdPort.Text);
                        m_udp.PortResponse = Convert.ToInt32(mtbRespPort.Text);
                    }

                    catch
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Port number(s) should not be empty");
                        return;
                    }
                }
                cb_enableUDP.Text = "Connected";
                bool ret_val =  m_udp.Start();
                if(!ret_val)
                {
                    cb_enableUDP.Checked = false;
                }

            }

            else
            {
                cb_enableUDP.Text = "Disconnected";                
                m_udp.Shutdown();
                
                
            }
        }//cb_enableUDP_CheckedChanged

        /// <summary>
        /// This method resets the port numbers to the current open connection on main UI screen, incase the user
        /// tries to change the value of port numbers in the tooltip settings menu
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            set_PortsUITexts();
            LblIpAddr.Select();
        }//btnCancel_Click


        /// <summary>
        /// This Method sets the port numbers of the UI control to the actual current open connections ports
        /// </summary>
        public void set_PortsUITexts()
        {
            mtbRawDataPort.Text = m_udp.PortRawData.ToString();
            mtbCmdPort.Text = m_udp.PortCommand.ToString();
            mtbRespPort.Text = m_udp.PortResponse.ToString();
            tb_IpAddress.Text = IPaddress;

        }

        public string localhost = "127.0.0.1"; //localhost
        public string IPaddress = "";
        public bool is_logfolder_changed = false;
        public string EEPROM_status = "";
        private int FormCloseClick = -1;
        /// <summary>
        /// This Method resets the UDP ports to the earlier connection, clears the EEPROM fields
        /// and hides the settings window instead of closing it
        /// </summary>
        private void SettingsManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            set_PortsUITexts();

            if (FormCloseClick == 1)
            {
                e.Cancel = true;
                FormCloseClick = -1;
            }
            else
            {
                tb_readEEPROM.Text = "";
                tb_writeEEPROM.Text = "";
                tb_manufacturar.Text = "";
                tb_HW_ID.Text = "";
                tb_BOM_ID.Text = "";
                tb_batch.Text = "";
                tb_date.Text = "";
                tb_additional.Text = "";

                this.Hide();
                uarttransferclass.is_Settingswindow_Opened = false;
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Method called when Settings Window is Loaded.
        /// </summary>
        private void SettingsManager_Load(object sender, EventArgs e)
        {
            uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
            if (uarttransferclass.is_UDPstreamEnable || (uarttransferclass.is_UDPstreamEnable_ADXL) || uarttransferclass.is_UDPstreamEnable_ECG)
            {
                Set_TransferControlsEnable(false);
            }
            else
            {
                Set_TransferControlsEnable(true);
            }
            string value = System.Configuration.ConfigurationManager.AppSettings["INTERNAL_ONLY"];
            if (value != INTERNAL_ONLY_KEY) { gb_Regdebug.Visible = false; }
            LblIpAddr.Select();
        }
        public void Enable_EEPROM()
        {
            string value = System.Configuration.ConfigurationManager.AppSettings["INTERNAL_ONLY"];
            if (value != INTERNAL_ONLY_KEY)
            {
                tab_settings.TabPages.Remove(tab_EEPROM);                
            }
        }        
        private void btn_read_Click(object sender, EventArgs e)
        {
            OnReadClicked();
        }

        private void btn_write_Click(object sender, EventArgs e)
        {                       
            OnWriteClicked();
            tb_writeEEPROM.Clear();            
        }        
        private void tb_writeEEPROM_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnWriteTextboxKeyPressed(e);           
        }
        private void tb_writeEEPROM_KeyUp(object sender, KeyEventArgs e)
        {
            OnWriteTextboxKeyUp(e);
        }
        private void tb_bytes_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnByteTextBoxValidating();
        }

        private void tb_bytes_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnByteTextBoxKeyPress(e);
        }
        private void cb_binary_CheckedChanged(object sender, EventArgs e)
        {
            OnCheckboxBinaryChanged();
        }
        private void btn_OpenLogs_Click(object sender, EventArgs e)
        {
            try
            {
                if (is_logfolder_changed == false)
                {
                    uarttransferclass.LogDir = Wavetool_Software.Properties.Settings.Default.LogPath;
                    if (!System.IO.Directory.Exists(uarttransferclass.LogDir))
                    {
                        System.IO.Directory.CreateDirectory(uarttransferclass.LogDir);
                    }
                }
                System.Diagnostics.Process.Start(uarttransferclass.LogDir);
                tb_logpath.Select();
            }
            catch (Exception ex)
            {
                MetroFramework.MetroMessageBox.Show(this,ex.ToString());
                string LogMsgopenfile = "Exception in Open Logs Click = " + ex;
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsgopenfile);

            }
        }

        private void btn_ChangeFolder_Click(object sender, EventArgs e)
        {
            try
            {
                using (var fbd = new FolderBrowserDialog())
                {
                    DialogResult result = fbd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        tb_logpath.Text = fbd.SelectedPath;
                        uarttransferclass.LogDir = fbd.SelectedPath;
                        Wavetool_Software.Properties.Settings.Default.LogPath = uarttransferclass.LogDir;
                        Wavetool_Software.Properties.Settings.Default.Save();
                        is_logfolder_changed = true;
                    }
                }
                tb_logpath.Select();
            }
            catch (Exception chngfoldexcept)
            {
               
                Console.WriteLine("Exception in Chnage LogFolder : " + chngfoldexcept.Message);
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in Chnage LogFolder");
            }
        }


        private void cb_KeepCSV_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_KeepCSV.Checked)
            {
                uarttransferclass.Keep_CSVSubFiles = true;
            }
            else
            {
                uarttransferclass.Keep_CSVSubFiles = false;
            }
        }

        public M2M2toJSON.csv_writerClass m_csvwriter = null;
        private void cb_VerboseCSV_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_csvwriter == null)
                {
                    m_csvwriter = M2M2toJSON.csv_writerClass.Instance;
                }
                if (cb_VerboseCSV.Checked)
                {
                    m_csvwriter.verbose_true();
                }
                
                else
                {
                   
                    m_csvwriter.verbose_false();
                }
            }
            catch (Exception)
            {
                string verboseerrormsg = "Exception in Verbose setting";
                Analog.Generic.ExceptionPrint.PrintInfo(verboseerrormsg);
            }
        }

        /// <summary>
        /// Connect/Disconnect Button which establishes/Disconnects the Controller Ports specified
        /// </summary>
        private void btn_connect_Click(object sender, EventArgs e)
        {
            if (btn_connect.Text == "Connect")
            {
                uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
               
                try
                {
                    m_udp.PortCommand = Convert.ToInt32(mtbCmdPort.Text);
                    m_udp.PortResponse = Convert.ToInt32(mtbRespPort.Text);
                }

                catch
                {
                    MetroFramework.MetroMessageBox.Show(this, "Port number(s) should not be empty");
                    return;
                }
                Set_ControllerportsEnable(false);
                btn_connect.Text = "Disconnect";
                bool ret_val =  m_udp.Start();
                if(!ret_val)
                {
                    btn_connect.Text = "Connect";
                    Set_ControllerportsEnable(true);
                }
                
            }
            else
            {
                Set_ControllerportsEnable(true);
                btn_connect.Text = "Connect";                
                m_udp.Shutdown();
            }
            lbl_CommandPort.Select();
        }
        public void Set_TransferControlsEnable(bool state)
        {
            mtbRawDataPort.Enabled = state;
            tb_IpAddress.Enabled = state;
            btnOk.Enabled = state;
        }
        public void Set_ControllerportsEnable(bool state)
        {            
            mtbCmdPort.Enabled = state;
            mtbRespPort.Enabled = state;
        }

        public void Set_M2M2PacketsEnable(bool state)
        {
            cb_sendM2M2.Checked = state;
            uarttransferclass.is_UDPSendM2M2 = state;
        }

        private void tab_settings_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tab_EEPROM)
            {
                if (!m_udp.isconnected || EEPROM_status == "No EEPROM")
                {
                    if (!m_udp.isconnected)
                    {                        
                        MetroFramework.MetroMessageBox.Show(this, "Connect the device to access the EEPROM", "EEPROM Details");
                    }
                    else if (EEPROM_status == "No EEPROM")
                    {
                        MetroFramework.MetroMessageBox.Show(this, "No EEPROM in the Sensor", "EEPROM Details");
                    }
                    e.Cancel = true;
                }
                else {
                    e.Cancel = false;
                }
            }
        }

        private void cb_registerlogging_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_registerlogging.Checked)
            {
                Analog.Generic.RegisterLoggingClass.CreateSystemLogFile();
                Analog.Generic.RegisterLoggingClass.ChangeLoggingStatus(true);
            }
            else
            {
                Analog.Generic.RegisterLoggingClass.ChangeLoggingStatus(false);
            }

        }

        public void Update_RegisterOperations_State(bool state)
        {
            cb_registerlogging.Checked = state;
        }

        private void btn_Openregdebugfolder_Click(object sender, EventArgs e)
        {
            try
            {
                string userfolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                string logfilepath = @"AppData\Local\Vendor Labs\Register Debug Trace";
                string totalpath = System.IO.Path.Combine(userfolder, logfilepath);
                if (!System.IO.Directory.Exists(totalpath))
                {
                    System.IO.Directory.CreateDirectory(totalpath);
                }
                System.Diagnostics.Process.Start(totalpath);
                gb_Regdebug.Select();
            }
            catch (Exception ex)
            {
                MetroFramework.MetroMessageBox.Show(this, ex.ToString());
                string LogMsgopenfile = "Exception in Open Logs Click = " + ex;
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsgopenfile);
            }
        }

        private void btn_LogConvert_Click(object sender, EventArgs e)
        {

            if (converter == null)
            {
                converter = new M2M2toJSONForm();
            }
            converter.Show();
            if (m_csvwriter == null)
            {
                m_csvwriter = M2M2toJSON.csv_writerClass.Instance;
            }
            m_csvwriter.isConvertorEnabled = false;
            converter.BringToFront();
            if (converter.WindowState == FormWindowState.Minimized)
                converter.WindowState = FormWindowState.Normal;
            tb_logpath.Select();
        }
        private void cb_sendM2M2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_sendM2M2.Checked)
            {
                uarttransferclass.is_UDPSendM2M2 = true;
            }
            else
            {
                uarttransferclass.is_UDPSendM2M2 = false;

            }
        }
        string LogMsg;
        private void btn_logging_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                loggingWindow = VSM_Tool.LoggingWindow.Instance;
                loggingWindow.Show();
                if (loggingWindow.WindowState == FormWindowState.Minimized)
                    loggingWindow.WindowState = FormWindowState.Normal;
                loggingWindow.BringToFront();
                if (!uarttransferclass.is_Logging_opened)
                {
                    loggingWindow.ReadRegister();
                    m_configsetting.is_configSettings_applied = true;
                }
                uarttransferclass.is_Logging_opened = true;
                if(uarttransferclass.Connection_Established == true)
                {
                    loggingWindow.FS_Retrieve();
                    uarttransferclass.Connection_Established = false;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                tb_logpath.Select();
            }
            catch (Exception ex)
            {                
                LogMsg = "Exception in FS ToolStrip Menu Click";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        private void btn_downloadlogs_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (uarttransferclass.is_BLE_connected)
                {
                    MetroFramework.MetroMessageBox.Show(this, "Connect using cable option to open download logs", "Download Logs", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                logwindow_operation();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                tb_logpath.Select();
            }
            catch (Exception ex)
            {                
                LogMsg = "Exception in GetLogFile ToolStrip";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        private void logwindow_operation()
        {
            
            try
            {
                if (!uarttransferclass.is_LogfileOpen && !uarttransferclass.is_fs_started)
                {
                    if (uarttransferclass.m_no_of_subscribe == 0)
                    {
                        int battery = uarttransferclass.getBattery();
                        if (battery == 0)
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Cannot open log window due to low battery", "Low Battery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        uarttransferclass.Bat_UnSub();
                        if (!uarttransferclass.is_not_responding)
                        {
                            uarttransferclass.is_log_window_open = true;
                            uarttransferclass.is_GetLogOpen = true;
                            uarttransferclass.open_Getlog_window();
                        }
                    }
                    else
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Stop Playing to open log window", "Log Window", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop Logging to open log window", "Log Window", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {                
                LogMsg = "Exception in logwindow operaation";
                System.Console.WriteLine(LogMsg + ": {0}", ex.Message);
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        public void set_LoggingControlsEnable(bool state)
        {
            btn_logging.Visible = state;
            btn_downloadlogs.Visible = state;
            btn_logging.Enabled = state;
            btn_downloadlogs.Enabled = state;
        }
        public void set_LoggingControlsVisible(bool state)
        {
            btn_logging.Visible = state;
            btn_downloadlogs.Visible = state;
            btn_TurnOff.Visible = state;
        }
        private void btn_TurnOff_Click(object sender, EventArgs e)
        {
            try
            {
                uarttransferclass.IsTurnOFFWatch = true;
                tb_logpath.Select();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Inside catch block. Exception: {0}", ex.Message);
            }
        }


        /// <summary>
        /// Disposing designer components
        /// </summary>
        /// <param name="disposing">value indicating wheter we need to dispose or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tab_settings = new MetroFramework.Controls.MetroTabControl();
            this.tab_UDP = new MetroFramework.Controls.MetroTabPage();
            this.gb_Controller = new System.Windows.Forms.GroupBox();
            this.lbl_CommandPort = new MetroFramework.Controls.MetroLabel();
            this.cb_enableUDP = new MetroFramework.Controls.MetroCheckBox();
            this.lbl_ResponsePort = new MetroFramework.Controls.MetroLabel();
            this.mtbCmdPort = new System.Windows.Forms.MaskedTextBox();
            this.btn_connect = new MetroFramework.Controls.MetroButton();
            this.mtbRespPort = new System.Windows.Forms.MaskedTextBox();
            this.gb_UDPTrasnfer = new System.Windows.Forms.GroupBox();
            this.cb_sendM2M2 = new MetroFramework.Controls.MetroCheckBox();
            this.LblIpAddr = new MetroFramework.Controls.MetroLabel();
            this.mtbRawDataPort = new System.Windows.Forms.MaskedTextBox();
            this.lbl_Rawdataport = new MetroFramework.Controls.MetroLabel();
            this.btnOk = new MetroFramework.Controls.MetroButton();
            this.tb_IpAddress = new MetroFramework.Controls.MetroTextBox();
            this.tab_Log = new MetroFramework.Controls.MetroTabPage();
            this.btn_TurnOff = new MetroFramework.Controls.MetroButton();
            this.btn_downloadlogs = new MetroFramework.Controls.MetroButton();
            this.btn_logging = new MetroFramework.Controls.MetroButton();
            this.btn_ChangeFolder = new MetroFramework.Controls.MetroButton();
            this.btn_LogConvert = new MetroFramework.Controls.MetroButton();
            this.btn_OpenLogs = new MetroFramework.Controls.MetroButton();
            this.gb_Regdebug = new System.Windows.Forms.GroupBox();
            this.btn_Openregdebugfolder = new MetroFramework.Controls.MetroButton();
            this.cb_registerlogging = new MetroFramework.Controls.MetroCheckBox();
            this.gb_LogOptions = new System.Windows.Forms.GroupBox();
            this.cb_VerboseCSV = new MetroFramework.Controls.MetroCheckBox();
            this.cb_KeepCSV = new MetroFramework.Controls.MetroCheckBox();
            this.tb_logpath = new MetroFramework.Controls.MetroTextBox();
            this.tab_EEPROM = new MetroFramework.Controls.MetroTabPage();
            this.pl_EEPROM = new MetroFramework.Controls.MetroPanel();
            this.tab_eepromReadWrite = new MetroFramework.Controls.MetroTabControl();
            this.tab_EEPROMRead = new MetroFramework.Controls.MetroTabPage();
            this.cb_binary = new MetroFramework.Controls.MetroCheckBox();
            this.btn_read = new MetroFramework.Controls.MetroButton();
            this.tbl_EEPROMRead = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_manufacturar = new MetroFramework.Controls.MetroLabel();
            this.tb_additional = new MetroFramework.Controls.MetroTextBox();
            this.lbl_batch = new MetroFramework.Controls.MetroLabel();
            this.tb_manufacturar = new MetroFramework.Controls.MetroTextBox();
            this.lbl_date = new MetroFramework.Controls.MetroLabel();
            this.lbl_additional = new MetroFramework.Controls.MetroLabel();
            this.tb_date = new MetroFramework.Controls.MetroTextBox();
            this.tb_batch = new MetroFramework.Controls.MetroTextBox();
            this.lbl_HW_ID = new MetroFramework.Controls.MetroLabel();
            this.tb_HW_ID = new MetroFramework.Controls.MetroTextBox();
            this.lbl_BOM_ID = new MetroFramework.Controls.MetroLabel();
            this.tb_BOM_ID = new MetroFramework.Controls.MetroTextBox();
            this.tb_readEEPROM = new MetroFramework.Controls.MetroTextBox();
            this.tab_EEPROMWrite = new MetroFramework.Controls.MetroTabPage();
            this.tb_writeEEPROM = new MetroFramework.Controls.MetroTextBox();
            this.tb_bytes = new MetroFramework.Controls.MetroTextBox();
            this.lbl_bytes = new MetroFramework.Controls.MetroLabel();
            this.btn_write = new MetroFramework.Controls.MetroButton();
            this.toolTip_Settings = new System.Windows.Forms.ToolTip(this.components);
            this.tab_settings.SuspendLayout();
            this.tab_UDP.SuspendLayout();
            this.gb_Controller.SuspendLayout();
            this.gb_UDPTrasnfer.SuspendLayout();
            this.tab_Log.SuspendLayout();
            this.gb_Regdebug.SuspendLayout();
            this.gb_LogOptions.SuspendLayout();
            this.tab_EEPROM.SuspendLayout();
            this.pl_EEPROM.SuspendLayout();
            this.tab_eepromReadWrite.SuspendLayout();
            this.tab_EEPROMRead.SuspendLayout();
            this.tbl_EEPROMRead.SuspendLayout();
            this.tab_EEPROMWrite.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_settings
            // 
            this.tab_settings.Controls.Add(this.tab_UDP);
            this.tab_settings.Controls.Add(this.tab_Log);
            this.tab_settings.Controls.Add(this.tab_EEPROM);
            this.tab_settings.Location = new System.Drawing.Point(6, 50);
            this.tab_settings.Name = "tab_settings";
            this.tab_settings.SelectedIndex = 1;
            this.tab_settings.Size = new System.Drawing.Size(370, 308);
            this.tab_settings.TabIndex = 0;
            this.tab_settings.UseSelectable = true;
            this.tab_settings.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tab_settings_Selecting);
            // 
            // tab_UDP
            // 
            this.tab_UDP.Controls.Add(this.gb_Controller);
            this.tab_UDP.Controls.Add(this.gb_UDPTrasnfer);
            this.tab_UDP.HorizontalScrollbarBarColor = true;
            this.tab_UDP.HorizontalScrollbarHighlightOnWheel = false;
            this.tab_UDP.HorizontalScrollbarSize = 10;
            this.tab_UDP.Location = new System.Drawing.Point(4, 38);
            this.tab_UDP.Name = "tab_UDP";
            this.tab_UDP.Size = new System.Drawing.Size(362, 266);
            this.tab_UDP.TabIndex = 0;
            this.tab_UDP.Text = "UDP";
            this.tab_UDP.VerticalScrollbarBarColor = true;
            this.tab_UDP.VerticalScrollbarHighlightOnWheel = false;
            this.tab_UDP.VerticalScrollbarSize = 10;
            // 
            // gb_Controller
            // 
            this.gb_Controller.BackColor = System.Drawing.Color.White;
            this.gb_Controller.Controls.Add(this.lbl_CommandPort);
            this.gb_Controller.Controls.Add(this.cb_enableUDP);
            this.gb_Controller.Controls.Add(this.lbl_ResponsePort);
            this.gb_Controller.Controls.Add(this.mtbCmdPort);
            this.gb_Controller.Controls.Add(this.btn_connect);
            this.gb_Controller.Controls.Add(this.mtbRespPort);
            this.gb_Controller.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Controller.Location = new System.Drawing.Point(7, 134);
            this.gb_Controller.Name = "gb_Controller";
            this.gb_Controller.Size = new System.Drawing.Size(348, 115);
            this.gb_Controller.TabIndex = 2;
            this.gb_Controller.TabStop = false;
            this.gb_Controller.Text = "Controller";
            // 
            // lbl_CommandPort
            // 
            this.lbl_CommandPort.AutoSize = true;
            this.lbl_CommandPort.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_CommandPort.Location = new System.Drawing.Point(6, 20);
            this.lbl_CommandPort.Name = "lbl_CommandPort";
            this.lbl_CommandPort.Size = new System.Drawing.Size(138, 19);
            this.lbl_CommandPort.TabIndex = 37;
            this.lbl_CommandPort.Text = "UDP Command Port ";
            // 
            // cb_enableUDP
            // 
            this.cb_enableUDP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_enableUDP.AutoSize = true;
            this.cb_enableUDP.BackColor = System.Drawing.Color.White;
            this.cb_enableUDP.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_enableUDP.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_enableUDP.Location = new System.Drawing.Point(7, 88);
            this.cb_enableUDP.Name = "cb_enableUDP";
            this.cb_enableUDP.Size = new System.Drawing.Size(114, 19);
            this.cb_enableUDP.TabIndex = 54;
            this.cb_enableUDP.Text = "Disconnected";
            this.cb_enableUDP.UseCustomBackColor = true;
            this.cb_enableUDP.UseCustomForeColor = true;
            this.cb_enableUDP.UseSelectable = true;
            this.cb_enableUDP.Visible = false;
            this.cb_enableUDP.CheckedChanged += new System.EventHandler(this.cb_enableUDP_CheckedChanged);
            // 
            // lbl_ResponsePort
            // 
            this.lbl_ResponsePort.AutoSize = true;
            this.lbl_ResponsePort.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ResponsePort.Location = new System.Drawing.Point(6, 50);
            this.lbl_ResponsePort.Name = "lbl_ResponsePort";
            this.lbl_ResponsePort.Size = new System.Drawing.Size(132, 19);
            this.lbl_ResponsePort.TabIndex = 38;
            this.lbl_ResponsePort.Text = "UDP Response Port ";
            // 
            // mtbCmdPort
            // 
            this.mtbCmdPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbCmdPort.Location = new System.Drawing.Point(204, 20);
            this.mtbCmdPort.Mask = "00000";
            this.mtbCmdPort.Name = "mtbCmdPort";
            this.mtbCmdPort.Size = new System.Drawing.Size(135, 20);
            this.mtbCmdPort.TabIndex = 34;
            this.mtbCmdPort.Text = "50001";
            this.mtbCmdPort.ValidatingType = typeof(int);
            // 
            // btn_connect
            // 
            this.btn_connect.BackColor = System.Drawing.Color.White;
            this.btn_connect.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_connect.Location = new System.Drawing.Point(259, 80);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new System.Drawing.Size(80, 28);
            this.btn_connect.TabIndex = 40;
            this.btn_connect.Text = "Connect";
            this.btn_connect.UseSelectable = true;
            this.btn_connect.Click += new System.EventHandler(this.btn_connect_Click);
            // 
            // mtbRespPort
            // 
            this.mtbRespPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbRespPort.Location = new System.Drawing.Point(204, 50);
            this.mtbRespPort.Mask = "00000";
            this.mtbRespPort.Name = "mtbRespPort";
            this.mtbRespPort.Size = new System.Drawing.Size(135, 20);
            this.mtbRespPort.TabIndex = 36;
            this.mtbRespPort.Text = "50002";
            this.mtbRespPort.ValidatingType = typeof(int);
            // 
            // gb_UDPTrasnfer
            // 
            this.gb_UDPTrasnfer.BackColor = System.Drawing.Color.White;
            this.gb_UDPTrasnfer.Controls.Add(this.cb_sendM2M2);
            this.gb_UDPTrasnfer.Controls.Add(this.LblIpAddr);
            this.gb_UDPTrasnfer.Controls.Add(this.mtbRawDataPort);
            this.gb_UDPTrasnfer.Controls.Add(this.lbl_Rawdataport);
            this.gb_UDPTrasnfer.Controls.Add(this.btnOk);
            this.gb_UDPTrasnfer.Controls.Add(this.tb_IpAddress);
            this.gb_UDPTrasnfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_UDPTrasnfer.Location = new System.Drawing.Point(7, 13);
            this.gb_UDPTrasnfer.Name = "gb_UDPTrasnfer";
            this.gb_UDPTrasnfer.Size = new System.Drawing.Size(348, 115);
            this.gb_UDPTrasnfer.TabIndex = 1;
            this.gb_UDPTrasnfer.TabStop = false;
            this.gb_UDPTrasnfer.Text = "Raw Data Transfer";
            // 
            // cb_sendM2M2
            // 
            this.cb_sendM2M2.AutoSize = true;
            this.cb_sendM2M2.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_sendM2M2.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_sendM2M2.Location = new System.Drawing.Point(7, 85);
            this.cb_sendM2M2.Name = "cb_sendM2M2";
            this.cb_sendM2M2.Size = new System.Drawing.Size(104, 19);
            this.cb_sendM2M2.TabIndex = 45;
            this.cb_sendM2M2.Text = "Send M2M2";
            this.cb_sendM2M2.UseCustomBackColor = true;
            this.cb_sendM2M2.UseCustomForeColor = true;
            this.cb_sendM2M2.UseSelectable = true;
            this.cb_sendM2M2.CheckedChanged += new System.EventHandler(this.cb_sendM2M2_CheckedChanged);
            // 
            // LblIpAddr
            // 
            this.LblIpAddr.AutoSize = true;
            this.LblIpAddr.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.LblIpAddr.Location = new System.Drawing.Point(7, 20);
            this.LblIpAddr.Name = "LblIpAddr";
            this.LblIpAddr.Size = new System.Drawing.Size(158, 19);
            this.LblIpAddr.TabIndex = 43;
            this.LblIpAddr.Text = "UDP Transfer IP Address";
            this.LblIpAddr.UseCustomForeColor = true;
            // 
            // mtbRawDataPort
            // 
            this.mtbRawDataPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbRawDataPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mtbRawDataPort.Location = new System.Drawing.Point(204, 50);
            this.mtbRawDataPort.Mask = "00000";
            this.mtbRawDataPort.Name = "mtbRawDataPort";
            this.mtbRawDataPort.Size = new System.Drawing.Size(135, 20);
            this.mtbRawDataPort.TabIndex = 32;
            this.mtbRawDataPort.Text = "50007";
            this.mtbRawDataPort.ValidatingType = typeof(int);
            // 
            // lbl_Rawdataport
            // 
            this.lbl_Rawdataport.AutoSize = true;
            this.lbl_Rawdataport.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_Rawdataport.Location = new System.Drawing.Point(7, 50);
            this.lbl_Rawdataport.Name = "lbl_Rawdataport";
            this.lbl_Rawdataport.Size = new System.Drawing.Size(171, 19);
            this.lbl_Rawdataport.TabIndex = 34;
            this.lbl_Rawdataport.Text = "Sample Data Transmit Port";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btnOk.Location = new System.Drawing.Point(259, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 28);
            this.btnOk.TabIndex = 39;
            this.btnOk.Text = "Apply";
            this.btnOk.UseSelectable = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tb_IpAddress
            // 
            this.tb_IpAddress.CustomButton.Image = null;
            this.tb_IpAddress.CustomButton.Location = new System.Drawing.Point(113, 1);
            this.tb_IpAddress.CustomButton.Name = "";
            this.tb_IpAddress.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_IpAddress.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_IpAddress.CustomButton.TabIndex = 1;
            this.tb_IpAddress.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_IpAddress.CustomButton.UseSelectable = true;
            this.tb_IpAddress.CustomButton.Visible = false;
            this.tb_IpAddress.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_IpAddress.Lines = new string[0];
            this.tb_IpAddress.Location = new System.Drawing.Point(204, 17);
            this.tb_IpAddress.MaxLength = 32767;
            this.tb_IpAddress.Name = "tb_IpAddress";
            this.tb_IpAddress.PasswordChar = '\0';
            this.tb_IpAddress.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_IpAddress.SelectedText = "";
            this.tb_IpAddress.SelectionLength = 0;
            this.tb_IpAddress.SelectionStart = 0;
            this.tb_IpAddress.ShortcutsEnabled = true;
            this.tb_IpAddress.Size = new System.Drawing.Size(135, 23);
            this.tb_IpAddress.TabIndex = 44;
            this.tb_IpAddress.UseSelectable = true;
            this.tb_IpAddress.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_IpAddress.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_IpAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_IpAddress_KeyPress);
            // 
            // tab_Log
            // 
            this.tab_Log.Controls.Add(this.btn_TurnOff);
            this.tab_Log.Controls.Add(this.btn_downloadlogs);
            this.tab_Log.Controls.Add(this.btn_logging);
            this.tab_Log.Controls.Add(this.btn_ChangeFolder);
            this.tab_Log.Controls.Add(this.btn_LogConvert);
            this.tab_Log.Controls.Add(this.btn_OpenLogs);
            this.tab_Log.Controls.Add(this.gb_Regdebug);
            this.tab_Log.Controls.Add(this.gb_LogOptions);
            this.tab_Log.Controls.Add(this.tb_logpath);
            this.tab_Log.HorizontalScrollbarBarColor = true;
            this.tab_Log.HorizontalScrollbarHighlightOnWheel = false;
            this.tab_Log.HorizontalScrollbarSize = 10;
            this.tab_Log.Location = new System.Drawing.Point(4, 38);
            this.tab_Log.Name = "tab_Log";
            this.tab_Log.Size = new System.Drawing.Size(362, 266);
            this.tab_Log.TabIndex = 1;
            this.tab_Log.Text = "Log";
            this.tab_Log.VerticalScrollbarBarColor = true;
            this.tab_Log.VerticalScrollbarHighlightOnWheel = false;
            this.tab_Log.VerticalScrollbarSize = 10;
            // 
            // btn_TurnOff
            // 
            this.btn_TurnOff.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_TurnOff.Location = new System.Drawing.Point(234, 9);
            this.btn_TurnOff.Name = "btn_TurnOff";
            this.btn_TurnOff.Size = new System.Drawing.Size(120, 40);
            this.btn_TurnOff.TabIndex = 12;
            this.btn_TurnOff.Text = "Turn OFF Watch";
            this.btn_TurnOff.UseSelectable = true;
            this.btn_TurnOff.Click += new System.EventHandler(this.btn_TurnOff_Click);
            // 
            // btn_downloadlogs
            // 
            this.btn_downloadlogs.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_downloadlogs.BackColor = System.Drawing.Color.White;
            this.btn_downloadlogs.Enabled = false;
            this.btn_downloadlogs.Location = new System.Drawing.Point(132, 9);
            this.btn_downloadlogs.Name = "btn_downloadlogs";
            this.btn_downloadlogs.Size = new System.Drawing.Size(93, 40);
            this.btn_downloadlogs.TabIndex = 11;
            this.btn_downloadlogs.Text = "Download Logs";
            this.btn_downloadlogs.UseSelectable = true;
            this.btn_downloadlogs.Click += new System.EventHandler(this.btn_downloadlogs_Click);
            // 
            // btn_logging
            // 
            this.btn_logging.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_logging.BackColor = System.Drawing.Color.White;
            this.btn_logging.Enabled = false;
            this.btn_logging.Location = new System.Drawing.Point(10, 8);
            this.btn_logging.Name = "btn_logging";
            this.btn_logging.Size = new System.Drawing.Size(113, 40);
            this.btn_logging.TabIndex = 10;
            this.btn_logging.Text = "Logging";
            this.btn_logging.UseSelectable = true;
            this.btn_logging.Click += new System.EventHandler(this.btn_logging_Click);
            // 
            // btn_ChangeFolder
            // 
            this.btn_ChangeFolder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ChangeFolder.BackColor = System.Drawing.Color.White;
            this.btn_ChangeFolder.Location = new System.Drawing.Point(234, 55);
            this.btn_ChangeFolder.Name = "btn_ChangeFolder";
            this.btn_ChangeFolder.Size = new System.Drawing.Size(120, 40);
            this.btn_ChangeFolder.TabIndex = 3;
            this.btn_ChangeFolder.Text = "Change Logs Folder";
            this.btn_ChangeFolder.UseSelectable = true;
            this.btn_ChangeFolder.Click += new System.EventHandler(this.btn_ChangeFolder_Click);
            // 
            // btn_LogConvert
            // 
            this.btn_LogConvert.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_LogConvert.BackColor = System.Drawing.Color.White;
            this.btn_LogConvert.Location = new System.Drawing.Point(132, 55);
            this.btn_LogConvert.Name = "btn_LogConvert";
            this.btn_LogConvert.Size = new System.Drawing.Size(93, 40);
            this.btn_LogConvert.TabIndex = 9;
            this.btn_LogConvert.Text = "Log Convertor";
            this.btn_LogConvert.UseSelectable = true;
            this.btn_LogConvert.Click += new System.EventHandler(this.btn_LogConvert_Click);
            // 
            // btn_OpenLogs
            // 
            this.btn_OpenLogs.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_OpenLogs.BackColor = System.Drawing.Color.White;
            this.btn_OpenLogs.Location = new System.Drawing.Point(10, 55);
            this.btn_OpenLogs.Name = "btn_OpenLogs";
            this.btn_OpenLogs.Size = new System.Drawing.Size(113, 40);
            this.btn_OpenLogs.TabIndex = 2;
            this.btn_OpenLogs.Text = "Open Logs Folder";
            this.btn_OpenLogs.UseSelectable = true;
            this.btn_OpenLogs.Click += new System.EventHandler(this.btn_OpenLogs_Click);
            // 
            // gb_Regdebug
            // 
            this.gb_Regdebug.BackColor = System.Drawing.Color.White;
            this.gb_Regdebug.Controls.Add(this.btn_Openregdebugfolder);
            this.gb_Regdebug.Controls.Add(this.cb_registerlogging);
            this.gb_Regdebug.Location = new System.Drawing.Point(9, 197);
            this.gb_Regdebug.Name = "gb_Regdebug";
            this.gb_Regdebug.Size = new System.Drawing.Size(346, 56);
            this.gb_Regdebug.TabIndex = 8;
            this.gb_Regdebug.TabStop = false;
            this.gb_Regdebug.Text = "Register Debug Trace";
            // 
            // btn_Openregdebugfolder
            // 
            this.btn_Openregdebugfolder.BackColor = System.Drawing.Color.White;
            this.btn_Openregdebugfolder.Location = new System.Drawing.Point(209, 10);
            this.btn_Openregdebugfolder.Name = "btn_Openregdebugfolder";
            this.btn_Openregdebugfolder.Size = new System.Drawing.Size(132, 40);
            this.btn_Openregdebugfolder.TabIndex = 8;
            this.btn_Openregdebugfolder.Text = "Open Reg Log";
            this.btn_Openregdebugfolder.UseSelectable = true;
            this.btn_Openregdebugfolder.Click += new System.EventHandler(this.btn_Openregdebugfolder_Click);
            // 
            // cb_registerlogging
            // 
            this.cb_registerlogging.AutoSize = true;
            this.cb_registerlogging.BackColor = System.Drawing.Color.White;
            this.cb_registerlogging.Location = new System.Drawing.Point(9, 24);
            this.cb_registerlogging.Name = "cb_registerlogging";
            this.cb_registerlogging.Size = new System.Drawing.Size(127, 15);
            this.cb_registerlogging.TabIndex = 7;
            this.cb_registerlogging.Text = "Log Reg Operations";
            this.cb_registerlogging.UseCustomBackColor = true;
            this.cb_registerlogging.UseCustomForeColor = true;
            this.cb_registerlogging.UseSelectable = true;
            this.cb_registerlogging.CheckedChanged += new System.EventHandler(this.cb_registerlogging_CheckedChanged);
            // 
            // gb_LogOptions
            // 
            this.gb_LogOptions.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gb_LogOptions.Controls.Add(this.cb_VerboseCSV);
            this.gb_LogOptions.Controls.Add(this.cb_KeepCSV);
            this.gb_LogOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_LogOptions.Location = new System.Drawing.Point(272, 9);
            this.gb_LogOptions.Name = "gb_LogOptions";
            this.gb_LogOptions.Size = new System.Drawing.Size(83, 18);
            this.gb_LogOptions.TabIndex = 4;
            this.gb_LogOptions.TabStop = false;
            this.gb_LogOptions.Text = "Options";
            this.gb_LogOptions.Visible = false;
            // 
            // cb_VerboseCSV
            // 
            this.cb_VerboseCSV.AutoSize = true;
            this.cb_VerboseCSV.Location = new System.Drawing.Point(27, 66);
            this.cb_VerboseCSV.Name = "cb_VerboseCSV";
            this.cb_VerboseCSV.Size = new System.Drawing.Size(147, 15);
            this.cb_VerboseCSV.TabIndex = 1;
            this.cb_VerboseCSV.Text = "Combined Verbose CSV";
            this.cb_VerboseCSV.UseCustomBackColor = true;
            this.cb_VerboseCSV.UseCustomForeColor = true;
            this.cb_VerboseCSV.UseSelectable = true;
            this.cb_VerboseCSV.CheckedChanged += new System.EventHandler(this.cb_VerboseCSV_CheckedChanged);
            // 
            // cb_KeepCSV
            // 
            this.cb_KeepCSV.AutoSize = true;
            this.cb_KeepCSV.Location = new System.Drawing.Point(27, 32);
            this.cb_KeepCSV.Name = "cb_KeepCSV";
            this.cb_KeepCSV.Size = new System.Drawing.Size(117, 15);
            this.cb_KeepCSV.TabIndex = 0;
            this.cb_KeepCSV.Text = "Keep CSV Subfiles";
            this.cb_KeepCSV.UseCustomBackColor = true;
            this.cb_KeepCSV.UseCustomForeColor = true;
            this.cb_KeepCSV.UseSelectable = true;
            this.cb_KeepCSV.CheckedChanged += new System.EventHandler(this.cb_KeepCSV_CheckedChanged);
            // 
            // tb_logpath
            // 
            this.tb_logpath.CustomButton.Image = null;
            this.tb_logpath.CustomButton.Location = new System.Drawing.Point(268, 1);
            this.tb_logpath.CustomButton.Name = "";
            this.tb_logpath.CustomButton.Size = new System.Drawing.Size(77, 77);
            this.tb_logpath.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_logpath.CustomButton.TabIndex = 1;
            this.tb_logpath.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_logpath.CustomButton.UseSelectable = true;
            this.tb_logpath.CustomButton.Visible = false;
            this.tb_logpath.Enabled = false;
            this.tb_logpath.Lines = new string[] {
        "Log path"};
            this.tb_logpath.Location = new System.Drawing.Point(9, 108);
            this.tb_logpath.MaxLength = 32767;
            this.tb_logpath.Multiline = true;
            this.tb_logpath.Name = "tb_logpath";
            this.tb_logpath.PasswordChar = '\0';
            this.tb_logpath.ReadOnly = true;
            this.tb_logpath.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_logpath.SelectedText = "";
            this.tb_logpath.SelectionLength = 0;
            this.tb_logpath.SelectionStart = 0;
            this.tb_logpath.ShortcutsEnabled = true;
            this.tb_logpath.Size = new System.Drawing.Size(346, 79);
            this.tb_logpath.TabIndex = 5;
            this.tb_logpath.Text = "Log path";
            this.tb_logpath.UseSelectable = true;
            this.tb_logpath.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_logpath.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tab_EEPROM
            // 
            this.tab_EEPROM.Controls.Add(this.pl_EEPROM);
            this.tab_EEPROM.HorizontalScrollbarBarColor = false;
            this.tab_EEPROM.HorizontalScrollbarHighlightOnWheel = false;
            this.tab_EEPROM.HorizontalScrollbarSize = 0;
            this.tab_EEPROM.Location = new System.Drawing.Point(4, 38);
            this.tab_EEPROM.Name = "tab_EEPROM";
            this.tab_EEPROM.Size = new System.Drawing.Size(362, 266);
            this.tab_EEPROM.TabIndex = 2;
            this.tab_EEPROM.Text = "EEPROM";
            this.tab_EEPROM.VerticalScrollbarBarColor = false;
            this.tab_EEPROM.VerticalScrollbarHighlightOnWheel = false;
            this.tab_EEPROM.VerticalScrollbarSize = 0;
            // 
            // pl_EEPROM
            // 
            this.pl_EEPROM.AutoSize = true;
            this.pl_EEPROM.Controls.Add(this.tab_eepromReadWrite);
            this.pl_EEPROM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_EEPROM.HorizontalScrollbarBarColor = false;
            this.pl_EEPROM.HorizontalScrollbarHighlightOnWheel = false;
            this.pl_EEPROM.HorizontalScrollbarSize = 0;
            this.pl_EEPROM.Location = new System.Drawing.Point(0, 0);
            this.pl_EEPROM.Name = "pl_EEPROM";
            this.pl_EEPROM.Size = new System.Drawing.Size(362, 266);
            this.pl_EEPROM.TabIndex = 2;
            this.pl_EEPROM.VerticalScrollbarBarColor = false;
            this.pl_EEPROM.VerticalScrollbarHighlightOnWheel = false;
            this.pl_EEPROM.VerticalScrollbarSize = 0;
            // 
            // tab_eepromReadWrite
            // 
            this.tab_eepromReadWrite.Controls.Add(this.tab_EEPROMRead);
            this.tab_eepromReadWrite.Controls.Add(this.tab_EEPROMWrite);
            this.tab_eepromReadWrite.Location = new System.Drawing.Point(5, 7);
            this.tab_eepromReadWrite.Name = "tab_eepromReadWrite";
            this.tab_eepromReadWrite.SelectedIndex = 0;
            this.tab_eepromReadWrite.Size = new System.Drawing.Size(352, 252);
            this.tab_eepromReadWrite.TabIndex = 2;
            this.tab_eepromReadWrite.UseSelectable = true;
            // 
            // tab_EEPROMRead
            // 
            this.tab_EEPROMRead.Controls.Add(this.cb_binary);
            this.tab_EEPROMRead.Controls.Add(this.btn_read);
            this.tab_EEPROMRead.Controls.Add(this.tbl_EEPROMRead);
            this.tab_EEPROMRead.Controls.Add(this.tb_readEEPROM);
            this.tab_EEPROMRead.HorizontalScrollbarBarColor = false;
            this.tab_EEPROMRead.HorizontalScrollbarHighlightOnWheel = false;
            this.tab_EEPROMRead.HorizontalScrollbarSize = 0;
            this.tab_EEPROMRead.Location = new System.Drawing.Point(4, 38);
            this.tab_EEPROMRead.Name = "tab_EEPROMRead";
            this.tab_EEPROMRead.Size = new System.Drawing.Size(344, 210);
            this.tab_EEPROMRead.TabIndex = 0;
            this.tab_EEPROMRead.Text = "Read";
            this.tab_EEPROMRead.VerticalScrollbarBarColor = false;
            this.tab_EEPROMRead.VerticalScrollbarHighlightOnWheel = false;
            this.tab_EEPROMRead.VerticalScrollbarSize = 0;
            // 
            // cb_binary
            // 
            this.cb_binary.AutoSize = true;
            this.cb_binary.BackColor = System.Drawing.Color.White;
            this.cb_binary.Checked = true;
            this.cb_binary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_binary.Location = new System.Drawing.Point(12, 192);
            this.cb_binary.Name = "cb_binary";
            this.cb_binary.Size = new System.Drawing.Size(56, 15);
            this.cb_binary.TabIndex = 45;
            this.cb_binary.Text = "Binary";
            this.cb_binary.UseCustomBackColor = true;
            this.cb_binary.UseCustomForeColor = true;
            this.cb_binary.UseSelectable = true;
            this.cb_binary.Visible = false;
            this.cb_binary.CheckedChanged += new System.EventHandler(this.cb_binary_CheckedChanged);
            // 
            // btn_read
            // 
            this.btn_read.BackColor = System.Drawing.Color.White;
            this.btn_read.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_read.Location = new System.Drawing.Point(257, 172);
            this.btn_read.Name = "btn_read";
            this.btn_read.Size = new System.Drawing.Size(75, 38);
            this.btn_read.TabIndex = 43;
            this.btn_read.Text = "Read";
            this.btn_read.UseSelectable = true;
            this.btn_read.Click += new System.EventHandler(this.btn_read_Click);
            // 
            // tbl_EEPROMRead
            // 
            this.tbl_EEPROMRead.BackColor = System.Drawing.Color.White;
            this.tbl_EEPROMRead.ColumnCount = 4;
            this.tbl_EEPROMRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tbl_EEPROMRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26F));
            this.tbl_EEPROMRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tbl_EEPROMRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26F));
            this.tbl_EEPROMRead.Controls.Add(this.lbl_manufacturar, 0, 0);
            this.tbl_EEPROMRead.Controls.Add(this.tb_additional, 3, 2);
            this.tbl_EEPROMRead.Controls.Add(this.lbl_batch, 2, 1);
            this.tbl_EEPROMRead.Controls.Add(this.tb_manufacturar, 1, 0);
            this.tbl_EEPROMRead.Controls.Add(this.lbl_date, 0, 2);
            this.tbl_EEPROMRead.Controls.Add(this.lbl_additional, 2, 2);
            this.tbl_EEPROMRead.Controls.Add(this.tb_date, 1, 2);
            this.tbl_EEPROMRead.Controls.Add(this.tb_batch, 3, 1);
            this.tbl_EEPROMRead.Controls.Add(this.lbl_HW_ID, 2, 0);
            this.tbl_EEPROMRead.Controls.Add(this.tb_HW_ID, 3, 0);
            this.tbl_EEPROMRead.Controls.Add(this.lbl_BOM_ID, 0, 1);
            this.tbl_EEPROMRead.Controls.Add(this.tb_BOM_ID, 1, 1);
            this.tbl_EEPROMRead.Location = new System.Drawing.Point(9, 81);
            this.tbl_EEPROMRead.Name = "tbl_EEPROMRead";
            this.tbl_EEPROMRead.RowCount = 3;
            this.tbl_EEPROMRead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_EEPROMRead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_EEPROMRead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_EEPROMRead.Size = new System.Drawing.Size(326, 82);
            this.tbl_EEPROMRead.TabIndex = 46;
            // 
            // lbl_manufacturar
            // 
            this.lbl_manufacturar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_manufacturar.AutoSize = true;
            this.lbl_manufacturar.Location = new System.Drawing.Point(3, 4);
            this.lbl_manufacturar.Name = "lbl_manufacturar";
            this.lbl_manufacturar.Size = new System.Drawing.Size(40, 19);
            this.lbl_manufacturar.TabIndex = 0;
            this.lbl_manufacturar.Text = "MFG:";
            // 
            // tb_additional
            // 
            this.tb_additional.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_additional.CustomButton.Image = null;
            this.tb_additional.CustomButton.Location = new System.Drawing.Point(62, 2);
            this.tb_additional.CustomButton.Name = "";
            this.tb_additional.CustomButton.Size = new System.Drawing.Size(15, 15);
            this.tb_additional.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_additional.CustomButton.TabIndex = 1;
            this.tb_additional.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_additional.CustomButton.UseSelectable = true;
            this.tb_additional.CustomButton.Visible = false;
            this.tb_additional.Enabled = false;
            this.tb_additional.Lines = new string[0];
            this.tb_additional.Location = new System.Drawing.Point(243, 58);
            this.tb_additional.MaxLength = 32767;
            this.tb_additional.Name = "tb_additional";
            this.tb_additional.PasswordChar = '\0';
            this.tb_additional.ReadOnly = true;
            this.tb_additional.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_additional.SelectedText = "";
            this.tb_additional.SelectionLength = 0;
            this.tb_additional.SelectionStart = 0;
            this.tb_additional.ShortcutsEnabled = true;
            this.tb_additional.Size = new System.Drawing.Size(80, 20);
            this.tb_additional.TabIndex = 41;
            this.tb_additional.UseSelectable = true;
            this.tb_additional.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_additional.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_batch
            // 
            this.lbl_batch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_batch.AutoSize = true;
            this.lbl_batch.Location = new System.Drawing.Point(165, 31);
            this.lbl_batch.Name = "lbl_batch";
            this.lbl_batch.Size = new System.Drawing.Size(69, 19);
            this.lbl_batch.TabIndex = 2;
            this.lbl_batch.Text = "BATCH_ID:";
            // 
            // tb_manufacturar
            // 
            this.tb_manufacturar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_manufacturar.CustomButton.Image = null;
            this.tb_manufacturar.CustomButton.Location = new System.Drawing.Point(60, 2);
            this.tb_manufacturar.CustomButton.Name = "";
            this.tb_manufacturar.CustomButton.Size = new System.Drawing.Size(15, 15);
            this.tb_manufacturar.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_manufacturar.CustomButton.TabIndex = 1;
            this.tb_manufacturar.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_manufacturar.CustomButton.UseSelectable = true;
            this.tb_manufacturar.CustomButton.Visible = false;
            this.tb_manufacturar.Enabled = false;
            this.tb_manufacturar.Lines = new string[0];
            this.tb_manufacturar.Location = new System.Drawing.Point(81, 3);
            this.tb_manufacturar.MaxLength = 32767;
            this.tb_manufacturar.Name = "tb_manufacturar";
            this.tb_manufacturar.PasswordChar = '\0';
            this.tb_manufacturar.ReadOnly = true;
            this.tb_manufacturar.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_manufacturar.SelectedText = "";
            this.tb_manufacturar.SelectionLength = 0;
            this.tb_manufacturar.SelectionStart = 0;
            this.tb_manufacturar.ShortcutsEnabled = true;
            this.tb_manufacturar.Size = new System.Drawing.Size(78, 20);
            this.tb_manufacturar.TabIndex = 36;
            this.tb_manufacturar.UseSelectable = true;
            this.tb_manufacturar.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_manufacturar.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_date
            // 
            this.lbl_date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_date.AutoSize = true;
            this.lbl_date.Location = new System.Drawing.Point(3, 58);
            this.lbl_date.Name = "lbl_date";
            this.lbl_date.Size = new System.Drawing.Size(42, 19);
            this.lbl_date.TabIndex = 3;
            this.lbl_date.Text = "DATE:";
            // 
            // lbl_additional
            // 
            this.lbl_additional.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_additional.AutoSize = true;
            this.lbl_additional.Location = new System.Drawing.Point(165, 58);
            this.lbl_additional.Name = "lbl_additional";
            this.lbl_additional.Size = new System.Drawing.Size(45, 19);
            this.lbl_additional.TabIndex = 5;
            this.lbl_additional.Text = "ADDT:";
            // 
            // tb_date
            // 
            this.tb_date.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_date.CustomButton.Image = null;
            this.tb_date.CustomButton.Location = new System.Drawing.Point(60, 2);
            this.tb_date.CustomButton.Name = "";
            this.tb_date.CustomButton.Size = new System.Drawing.Size(15, 15);
            this.tb_date.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_date.CustomButton.TabIndex = 1;
            this.tb_date.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_date.CustomButton.UseSelectable = true;
            this.tb_date.CustomButton.Visible = false;
            this.tb_date.Enabled = false;
            this.tb_date.Lines = new string[0];
            this.tb_date.Location = new System.Drawing.Point(81, 58);
            this.tb_date.MaxLength = 32767;
            this.tb_date.Name = "tb_date";
            this.tb_date.PasswordChar = '\0';
            this.tb_date.ReadOnly = true;
            this.tb_date.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_date.SelectedText = "";
            this.tb_date.SelectionLength = 0;
            this.tb_date.SelectionStart = 0;
            this.tb_date.ShortcutsEnabled = true;
            this.tb_date.Size = new System.Drawing.Size(78, 20);
            this.tb_date.TabIndex = 40;
            this.tb_date.UseSelectable = true;
            this.tb_date.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_date.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tb_batch
            // 
            this.tb_batch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_batch.CustomButton.Image = null;
            this.tb_batch.CustomButton.Location = new System.Drawing.Point(62, 2);
            this.tb_batch.CustomButton.Name = "";
            this.tb_batch.CustomButton.Size = new System.Drawing.Size(15, 15);
            this.tb_batch.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_batch.CustomButton.TabIndex = 1;
            this.tb_batch.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_batch.CustomButton.UseSelectable = true;
            this.tb_batch.CustomButton.Visible = false;
            this.tb_batch.Enabled = false;
            this.tb_batch.Lines = new string[0];
            this.tb_batch.Location = new System.Drawing.Point(243, 30);
            this.tb_batch.MaxLength = 32767;
            this.tb_batch.Name = "tb_batch";
            this.tb_batch.PasswordChar = '\0';
            this.tb_batch.ReadOnly = true;
            this.tb_batch.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_batch.SelectedText = "";
            this.tb_batch.SelectionLength = 0;
            this.tb_batch.SelectionStart = 0;
            this.tb_batch.ShortcutsEnabled = true;
            this.tb_batch.Size = new System.Drawing.Size(80, 20);
            this.tb_batch.TabIndex = 39;
            this.tb_batch.UseSelectable = true;
            this.tb_batch.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_batch.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_HW_ID
            // 
            this.lbl_HW_ID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_HW_ID.AutoSize = true;
            this.lbl_HW_ID.Location = new System.Drawing.Point(165, 4);
            this.lbl_HW_ID.Name = "lbl_HW_ID";
            this.lbl_HW_ID.Size = new System.Drawing.Size(52, 19);
            this.lbl_HW_ID.TabIndex = 1;
            this.lbl_HW_ID.Text = "HW_ID:";
            // 
            // tb_HW_ID
            // 
            this.tb_HW_ID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_HW_ID.CustomButton.Image = null;
            this.tb_HW_ID.CustomButton.Location = new System.Drawing.Point(62, 2);
            this.tb_HW_ID.CustomButton.Name = "";
            this.tb_HW_ID.CustomButton.Size = new System.Drawing.Size(15, 15);
            this.tb_HW_ID.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_HW_ID.CustomButton.TabIndex = 1;
            this.tb_HW_ID.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_HW_ID.CustomButton.UseSelectable = true;
            this.tb_HW_ID.CustomButton.Visible = false;
            this.tb_HW_ID.Enabled = false;
            this.tb_HW_ID.Lines = new string[0];
            this.tb_HW_ID.Location = new System.Drawing.Point(243, 3);
            this.tb_HW_ID.MaxLength = 32767;
            this.tb_HW_ID.Name = "tb_HW_ID";
            this.tb_HW_ID.PasswordChar = '\0';
            this.tb_HW_ID.ReadOnly = true;
            this.tb_HW_ID.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_HW_ID.SelectedText = "";
            this.tb_HW_ID.SelectionLength = 0;
            this.tb_HW_ID.SelectionStart = 0;
            this.tb_HW_ID.ShortcutsEnabled = true;
            this.tb_HW_ID.Size = new System.Drawing.Size(80, 20);
            this.tb_HW_ID.TabIndex = 37;
            this.tb_HW_ID.UseSelectable = true;
            this.tb_HW_ID.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_HW_ID.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_BOM_ID
            // 
            this.lbl_BOM_ID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_BOM_ID.AutoSize = true;
            this.lbl_BOM_ID.Location = new System.Drawing.Point(3, 31);
            this.lbl_BOM_ID.Name = "lbl_BOM_ID";
            this.lbl_BOM_ID.Size = new System.Drawing.Size(61, 19);
            this.lbl_BOM_ID.TabIndex = 4;
            this.lbl_BOM_ID.Text = "BOM_ID:";
            // 
            // tb_BOM_ID
            // 
            this.tb_BOM_ID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_BOM_ID.CustomButton.Image = null;
            this.tb_BOM_ID.CustomButton.Location = new System.Drawing.Point(60, 2);
            this.tb_BOM_ID.CustomButton.Name = "";
            this.tb_BOM_ID.CustomButton.Size = new System.Drawing.Size(15, 15);
            this.tb_BOM_ID.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_BOM_ID.CustomButton.TabIndex = 1;
            this.tb_BOM_ID.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_BOM_ID.CustomButton.UseSelectable = true;
            this.tb_BOM_ID.CustomButton.Visible = false;
            this.tb_BOM_ID.Enabled = false;
            this.tb_BOM_ID.Lines = new string[0];
            this.tb_BOM_ID.Location = new System.Drawing.Point(81, 30);
            this.tb_BOM_ID.MaxLength = 32767;
            this.tb_BOM_ID.Name = "tb_BOM_ID";
            this.tb_BOM_ID.PasswordChar = '\0';
            this.tb_BOM_ID.ReadOnly = true;
            this.tb_BOM_ID.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_BOM_ID.SelectedText = "";
            this.tb_BOM_ID.SelectionLength = 0;
            this.tb_BOM_ID.SelectionStart = 0;
            this.tb_BOM_ID.ShortcutsEnabled = true;
            this.tb_BOM_ID.Size = new System.Drawing.Size(78, 20);
            this.tb_BOM_ID.TabIndex = 38;
            this.tb_BOM_ID.UseSelectable = true;
            this.tb_BOM_ID.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_BOM_ID.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tb_readEEPROM
            // 
            this.tb_readEEPROM.CustomButton.Image = null;
            this.tb_readEEPROM.CustomButton.Location = new System.Drawing.Point(272, 1);
            this.tb_readEEPROM.CustomButton.Name = "";
            this.tb_readEEPROM.CustomButton.Size = new System.Drawing.Size(53, 53);
            this.tb_readEEPROM.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_readEEPROM.CustomButton.TabIndex = 1;
            this.tb_readEEPROM.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_readEEPROM.CustomButton.UseSelectable = true;
            this.tb_readEEPROM.CustomButton.Visible = false;
            this.tb_readEEPROM.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_readEEPROM.Lines = new string[0];
            this.tb_readEEPROM.Location = new System.Drawing.Point(9, 14);
            this.tb_readEEPROM.MaxLength = 32767;
            this.tb_readEEPROM.Multiline = true;
            this.tb_readEEPROM.Name = "tb_readEEPROM";
            this.tb_readEEPROM.PasswordChar = '\0';
            this.tb_readEEPROM.ReadOnly = true;
            this.tb_readEEPROM.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_readEEPROM.SelectedText = "";
            this.tb_readEEPROM.SelectionLength = 0;
            this.tb_readEEPROM.SelectionStart = 0;
            this.tb_readEEPROM.ShortcutsEnabled = true;
            this.tb_readEEPROM.Size = new System.Drawing.Size(326, 55);
            this.tb_readEEPROM.TabIndex = 44;
            this.tb_readEEPROM.UseSelectable = true;
            this.tb_readEEPROM.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_readEEPROM.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tab_EEPROMWrite
            // 
            this.tab_EEPROMWrite.Controls.Add(this.tb_writeEEPROM);
            this.tab_EEPROMWrite.Controls.Add(this.tb_bytes);
            this.tab_EEPROMWrite.Controls.Add(this.lbl_bytes);
            this.tab_EEPROMWrite.Controls.Add(this.btn_write);
            this.tab_EEPROMWrite.HorizontalScrollbarBarColor = false;
            this.tab_EEPROMWrite.HorizontalScrollbarHighlightOnWheel = false;
            this.tab_EEPROMWrite.HorizontalScrollbarSize = 10;
            this.tab_EEPROMWrite.Location = new System.Drawing.Point(4, 38);
            this.tab_EEPROMWrite.Name = "tab_EEPROMWrite";
            this.tab_EEPROMWrite.Size = new System.Drawing.Size(344, 210);
            this.tab_EEPROMWrite.TabIndex = 1;
            this.tab_EEPROMWrite.Text = "Write";
            this.tab_EEPROMWrite.VerticalScrollbarBarColor = false;
            this.tab_EEPROMWrite.VerticalScrollbarHighlightOnWheel = false;
            this.tab_EEPROMWrite.VerticalScrollbarSize = 0;
            // 
            // tb_writeEEPROM
            // 
            this.tb_writeEEPROM.CustomButton.Image = null;
            this.tb_writeEEPROM.CustomButton.Location = new System.Drawing.Point(272, 1);
            this.tb_writeEEPROM.CustomButton.Name = "";
            this.tb_writeEEPROM.CustomButton.Size = new System.Drawing.Size(53, 53);
            this.tb_writeEEPROM.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_writeEEPROM.CustomButton.TabIndex = 1;
            this.tb_writeEEPROM.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_writeEEPROM.CustomButton.UseSelectable = true;
            this.tb_writeEEPROM.CustomButton.Visible = false;
            this.tb_writeEEPROM.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_writeEEPROM.Lines = new string[0];
            this.tb_writeEEPROM.Location = new System.Drawing.Point(9, 14);
            this.tb_writeEEPROM.MaxLength = 32;
            this.tb_writeEEPROM.Multiline = true;
            this.tb_writeEEPROM.Name = "tb_writeEEPROM";
            this.tb_writeEEPROM.PasswordChar = '\0';
            this.tb_writeEEPROM.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_writeEEPROM.SelectedText = "";
            this.tb_writeEEPROM.SelectionLength = 0;
            this.tb_writeEEPROM.SelectionStart = 0;
            this.tb_writeEEPROM.ShortcutsEnabled = true;
            this.tb_writeEEPROM.Size = new System.Drawing.Size(326, 55);
            this.tb_writeEEPROM.TabIndex = 12;
            this.tb_writeEEPROM.UseSelectable = true;
            this.tb_writeEEPROM.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_writeEEPROM.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_writeEEPROM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_writeEEPROM_KeyPress);
            this.tb_writeEEPROM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_writeEEPROM_KeyUp);
            // 
            // tb_bytes
            // 
            this.tb_bytes.BackColor = System.Drawing.Color.White;
            this.tb_bytes.CustomButton.Image = null;
            this.tb_bytes.CustomButton.Location = new System.Drawing.Point(12, 1);
            this.tb_bytes.CustomButton.Name = "";
            this.tb_bytes.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_bytes.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_bytes.CustomButton.TabIndex = 1;
            this.tb_bytes.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_bytes.CustomButton.UseSelectable = true;
            this.tb_bytes.CustomButton.Visible = false;
            this.tb_bytes.Lines = new string[] {
        "16"};
            this.tb_bytes.Location = new System.Drawing.Point(80, 127);
            this.tb_bytes.MaxLength = 2;
            this.tb_bytes.Name = "tb_bytes";
            this.tb_bytes.PasswordChar = '\0';
            this.tb_bytes.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_bytes.SelectedText = "";
            this.tb_bytes.SelectionLength = 0;
            this.tb_bytes.SelectionStart = 0;
            this.tb_bytes.ShortcutsEnabled = true;
            this.tb_bytes.Size = new System.Drawing.Size(34, 23);
            this.tb_bytes.TabIndex = 11;
            this.tb_bytes.Text = "16";
            this.tb_bytes.UseCustomBackColor = true;
            this.tb_bytes.UseCustomForeColor = true;
            this.tb_bytes.UseSelectable = true;
            this.tb_bytes.Visible = false;
            this.tb_bytes.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_bytes.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_bytes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_bytes_KeyPress);
            this.tb_bytes.Validating += new System.ComponentModel.CancelEventHandler(this.tb_bytes_Validating);
            // 
            // lbl_bytes
            // 
            this.lbl_bytes.AutoSize = true;
            this.lbl_bytes.BackColor = System.Drawing.Color.White;
            this.lbl_bytes.Location = new System.Drawing.Point(18, 127);
            this.lbl_bytes.Name = "lbl_bytes";
            this.lbl_bytes.Size = new System.Drawing.Size(56, 19);
            this.lbl_bytes.TabIndex = 10;
            this.lbl_bytes.Text = "W Bytes";
            this.lbl_bytes.Visible = false;
            // 
            // btn_write
            // 
            this.btn_write.BackColor = System.Drawing.Color.White;
            this.btn_write.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_write.Location = new System.Drawing.Point(260, 75);
            this.btn_write.Name = "btn_write";
            this.btn_write.Size = new System.Drawing.Size(75, 38);
            this.btn_write.TabIndex = 9;
            this.btn_write.Text = "Write";
            this.btn_write.UseSelectable = true;
            this.btn_write.Click += new System.EventHandler(this.btn_write_Click);
            // 
            // toolTip_Settings
            // 
            this.toolTip_Settings.ShowAlways = true;
            // 
            // SettingsManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(382, 365);
            this.Controls.Add(this.tab_settings);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsManager";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsManager_FormClosing);
            this.Load += new System.EventHandler(this.SettingsManager_Load);
            this.tab_settings.ResumeLayout(false);
            this.tab_UDP.ResumeLayout(false);
            this.gb_Controller.ResumeLayout(false);
            this.gb_Controller.PerformLayout();
            this.gb_UDPTrasnfer.ResumeLayout(false);
            this.gb_UDPTrasnfer.PerformLayout();
            this.tab_Log.ResumeLayout(false);
            this.gb_Regdebug.ResumeLayout(false);
            this.gb_Regdebug.PerformLayout();
            this.gb_LogOptions.ResumeLayout(false);
            this.gb_LogOptions.PerformLayout();
            this.tab_EEPROM.ResumeLayout(false);
            this.tab_EEPROM.PerformLayout();
            this.pl_EEPROM.ResumeLayout(false);
            this.tab_eepromReadWrite.ResumeLayout(false);
            this.tab_EEPROMRead.ResumeLayout(false);
            this.tab_EEPROMRead.PerformLayout();
            this.tbl_EEPROMRead.ResumeLayout(false);
            this.tbl_EEPROMRead.PerformLayout();
            this.tab_EEPROMWrite.ResumeLayout(false);
            this.tab_EEPROMWrite.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private MetroFramework.Controls.MetroTabControl tab_settings;
        private MetroFramework.Controls.MetroTabPage tab_UDP;
        private MetroFramework.Controls.MetroTabPage tab_Log;
        private MetroFramework.Controls.MetroTabPage tab_EEPROM;
        private Analog.NetworkDataTransfer.UDPTransferClass m_udp;
        public MetroFramework.Controls.MetroCheckBox cb_enableUDP;
        private MetroFramework.Controls.MetroLabel lbl_ResponsePort;
        private MetroFramework.Controls.MetroLabel lbl_CommandPort;
        public System.Windows.Forms.MaskedTextBox mtbRespPort;
        public System.Windows.Forms.MaskedTextBox mtbCmdPort;
        private MetroFramework.Controls.MetroLabel lbl_Rawdataport;
        public System.Windows.Forms.MaskedTextBox mtbRawDataPort;
        public MetroFramework.Controls.MetroTextBox tb_IpAddress;
        private MetroFramework.Controls.MetroLabel LblIpAddr;
        private MetroFramework.Controls.MetroButton btnOk;
        private Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass;
        private VSM_Tool.LoggingWindow loggingWindow;
        private System.Windows.Forms.GroupBox gb_LogOptions;
        private MetroFramework.Controls.MetroCheckBox cb_VerboseCSV;
        private MetroFramework.Controls.MetroCheckBox cb_KeepCSV;
        private MetroFramework.Controls.MetroButton btn_ChangeFolder;
        private MetroFramework.Controls.MetroButton btn_OpenLogs;
        private MetroFramework.Controls.MetroTabControl tab_eepromReadWrite;
        private MetroFramework.Controls.MetroTabPage tab_EEPROMRead;
        private MetroFramework.Controls.MetroTabPage tab_EEPROMWrite;
        private System.Windows.Forms.TableLayoutPanel tbl_EEPROMRead;
        private MetroFramework.Controls.MetroTextBox tb_BOM_ID;
        private MetroFramework.Controls.MetroLabel lbl_manufacturar;
        private MetroFramework.Controls.MetroTextBox tb_additional;
        private MetroFramework.Controls.MetroTextBox tb_manufacturar;
        private MetroFramework.Controls.MetroTextBox tb_date;
        private MetroFramework.Controls.MetroLabel lbl_additional;
        private MetroFramework.Controls.MetroLabel lbl_HW_ID;
        private MetroFramework.Controls.MetroTextBox tb_HW_ID;
        private MetroFramework.Controls.MetroLabel lbl_BOM_ID;
        private MetroFramework.Controls.MetroLabel lbl_date;
        private MetroFramework.Controls.MetroLabel lbl_batch;
        private MetroFramework.Controls.MetroTextBox tb_batch;
        private MetroFramework.Controls.MetroCheckBox cb_binary;
        private MetroFramework.Controls.MetroTextBox tb_readEEPROM;
        private MetroFramework.Controls.MetroButton btn_read;
        private MetroFramework.Controls.MetroTextBox tb_writeEEPROM;
        private MetroFramework.Controls.MetroTextBox tb_bytes;
        private MetroFramework.Controls.MetroLabel lbl_bytes;
        private MetroFramework.Controls.MetroButton btn_write;
        private MetroFramework.Controls.MetroTextBox tb_logpath;
        private System.Windows.Forms.ToolTip toolTip_Settings;
        public MetroFramework.Controls.MetroButton btn_connect;
        private System.Windows.Forms.GroupBox gb_UDPTrasnfer;
        private System.Windows.Forms.GroupBox gb_Controller;
        private MetroFramework.Controls.MetroPanel pl_EEPROM;
        private MetroFramework.Controls.MetroCheckBox cb_registerlogging;
        private System.Windows.Forms.GroupBox gb_Regdebug;
        private MetroFramework.Controls.MetroButton btn_Openregdebugfolder;
        private MetroFramework.Controls.MetroButton btn_LogConvert;
        public MetroFramework.Controls.MetroCheckBox cb_sendM2M2;
        private MetroFramework.Controls.MetroButton btn_logging;
        private MetroFramework.Controls.MetroButton btn_downloadlogs;
        private MetroFramework.Controls.MetroButton btn_TurnOff;
    }
}

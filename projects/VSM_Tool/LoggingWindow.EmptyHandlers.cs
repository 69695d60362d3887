using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Analog.NetworkTransferClass;
using System.IO.Ports;
using MetroFramework.Forms;
using MetroFramework.Interfaces;
using System.Management;
using System.Reflection;
using Analog.DriverClasses;
using Analog.Generic;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        // Left out: LoggingWindow.SaveConfig.cs and LoggingWindow.HrvBcmOptions.cs hold these members (built there).
#if FS_SUB_WINDOW_COPY
        #region M2M2 COMMAND log File creation
        public void open_M2M2_Configfile(string save_m2m2cmd_path)
        {
            byte[] temp_bytearry; int start_Position = 0;
            short Total_sampleBytes = 0, start_noofcommnad = 0, stop_Totalsamplebytes = 0, stop_noofcmd = 0;
            try
            {
                // An already open writer is reused, and its path is not checked against
                // save_m2m2cmd_path.
                if (M2M2_CMD_FileWriter == null)
                {
                    M2M2_CMD_FileWriter = new BinaryWriter(File.Open(save_m2m2cmd_path, FileMode.Create));
                }
                // The summary holds four shorts at offsets 0, 2, 4 and 6: total start-command
                // bytes, start-command count, total stop-command bytes and stop-command count.
                // Bytes 8 and 9 stay zero. BitConverter writes them in the machine's byte order.
                user_configsummary = new byte[10];
                foreach (byte[] bytearr in uarttransferclass.list_config_startcommands)
                {
                    temp_bytearry = bytearr;
                    // The sum is kept in a short, so totals above 32767 bytes wrap to negative
                    // values.
                    Total_sampleBytes += (short)temp_bytearry.Length;
                }
                temp_bytearry = BitConverter.GetBytes(Total_sampleBytes);
                Array.Copy(temp_bytearry, 0, user_configsummary, start_Position, temp_bytearry.Length);
                start_Position += 2;

                start_noofcommnad = (short)uarttransferclass.list_config_startcommands.Count;
                temp_bytearry = BitConverter.GetBytes(start_noofcommnad);
                Array.Copy(temp_bytearry, 0, user_configsummary, start_Position, temp_bytearry.Length);
                start_Position += 2;

                foreach (byte[] bytearr in uarttransferclass.list_config_stopcommands)
                {
                    temp_bytearry = bytearr;
                    stop_Totalsamplebytes += (short)temp_bytearry.Length;
                }
                temp_bytearry = BitConverter.GetBytes(stop_Totalsamplebytes);
                Array.Copy(temp_bytearry, 0, user_configsummary, start_Position, temp_bytearry.Length);
                start_Position += 2;

                stop_noofcmd = (short)uarttransferclass.list_config_stopcommands.Count;
                temp_bytearry = BitConverter.GetBytes(stop_noofcmd);
                Array.Copy(temp_bytearry, 0, user_configsummary, start_Position, temp_bytearry.Length);

                byte[] configsummaryArray = m2m2_inst.m2m_PM_SYS_CMD_USER_CONFIG_SUMMARY_REQ(user_configsummary);
                // The file layout is the summary request first, then every start command, then
                // every stop command, each in list order. The counts in the summary must match
                // these lists.
                M2M2_CMD_FileWriter.Write(configsummaryArray);
                foreach (byte[] bytearr in uarttransferclass.list_config_startcommands)
                {
                    temp_bytearry = bytearr;
                    M2M2_CMD_FileWriter.Write(temp_bytearry);
                }
                foreach (byte[] bytearr in uarttransferclass.list_config_stopcommands)
                {
                    temp_bytearry = bytearr;
                    M2M2_CMD_FileWriter.Write(temp_bytearry);
                }

            }
            catch (Exception e)
            {
                // Failures are only logged, so the caller gets no signal that the file is
                // incomplete.
                Console.WriteLine("File Write: " + e);
            }
            if (M2M2_CMD_FileWriter == null) Console.WriteLine("Cannot open file");

        }

        private void Write_InitCommands()
        {
            try
            {
                if (!uarttransferclass.is_Cheststrap_device)
                {
                    // These two requests are added to the start list before anything queued later
                    // in the same save, so they lead it. Chest-strap devices get neither of them.
                    byte[] loadcfgreqarray = m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ();
                    uarttransferclass.list_config_startcommands.Add(loadcfgreqarray);
                    byte[] clockcalreqarray = m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ();
                    uarttransferclass.list_config_startcommands.Add(clockcalreqarray);
                    uarttransferclass.SetPpgLcfg();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in write initcommands = " + e);
            }
        }

        public void Close_M2M2_cmd()
        {
            // In low-touch mode the command file stays open. It is closed only once is_low_touch
            // is false.
            if (!uarttransferclass.is_low_touch)
            {
                if (M2M2_CMD_FileWriter != null)
                {
                    M2M2_CMD_FileWriter.Close();
                    M2M2_CMD_FileWriter = null;
                }
            }
        }

        private void saveconfig_fileread()
        {
            short noofbytes_now = (short)80;
            byte[] listentries = new byte[noofbytes_now];

            bool ret = FS_ConfigLogStart();
            if (ret == false)
            {
                Console.WriteLine("Failed to start Config Log in FS");
                Invoke(new Action(() => MetroFramework.MetroMessageBox.Show(this, "Saving Lowtouch Configuration Failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            else if (save_m2m2cmd_path != "" && File.Exists(save_m2m2cmd_path))
            {
                using (Stream stream = File.Open(save_m2m2cmd_path, FileMode.Open))
                {
                    using (BinaryReader b = new BinaryReader(stream))
                    {
                        // The file goes out in chunks of 80 bytes, each sent after a 2-byte
                        // length. Only the last chunk is shorter. For example, a 200-byte file is
                        // sent as 80, 80 and 40 data bytes, which is 82, 82 and 42 bytes on the
                        // wire.
                        while (!(b.BaseStream.Position == b.BaseStream.Length))
                        {
                            if ((b.BaseStream.Length - b.BaseStream.Position) < noofbytes_now)
                            {
                                noofbytes_now = (short)(b.BaseStream.Length - b.BaseStream.Position);
                                listentries = new byte[noofbytes_now];
                            }

                            byte[] Send_length = BitConverter.GetBytes(noofbytes_now);
                            // The buffer is zeroed first, so a short ReadBytes leaves zeros in the
                            // tail while the length field still states noofbytes_now.
                            Array.Clear(listentries, 0, listentries.Length);
                            byte[] tempbytearray = b.ReadBytes(noofbytes_now);
                            Array.Copy(tempbytearray, listentries, tempbytearray.Length);

                            byte[] finalsendbytearray = concatbytearray(Send_length, listentries);
                            bool retval = FS_ConfigLog_stream(finalsendbytearray);
                            if (retval == false)
                            {
                                Invoke(new Action(() => MetroFramework.MetroMessageBox.Show(this, "Saving Lowtouch Configuration Failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                // Sending stops at the first chunk the device rejects, and no
                                // later chunk is sent.
                                break;
                            }
                        }
                    }
                }
            }


        }

        public byte[] concatbytearray(byte[] a, byte[] b)
        {
            // c is sized up front, so if the copy throws, a zero-filled array of the combined
            // length is returned.
            byte[] c = new byte[a.Length + b.Length];
            try
            {

                MemoryStream stream = new MemoryStream();
                stream.Write(a, 0, a.Length);
                stream.Write(b, 0, b.Length);
                c = stream.ToArray();

            }
            catch (Exception e)
            {
                Console.WriteLine(" Error in concat byte array = " + e);
            }
            return c;
        }

        public void ConfigFileread_TaskCompleted(IAsyncResult R)
        {
            // The stop request is sent whatever the streaming result was. The success message
            // below is shown even when the stop request fails.
            bool y = FS_ConfigLogStop();
            if (!y)
                Console.WriteLine("FS_ConfigLogStop Failed");
            Reset_ControlState();
            uarttransferclass.list_config_startcommands.Clear();
            uarttransferclass.list_config_stopcommands.Clear();   //Need to clear stopcommand as loading stopcommand twice in case of hear rate ON/OFF
            // This runs as an async completion callback, so the controls are changed through
            // Invoke.
            Invoke(new Action(() =>
            {
                // Clearing the box also fires cb_lowtouch_CheckedChanged if it was checked, which
                // repeats the reset and re-enables logging.
                cb_lowtouch.Checked = false;
                gb_logging.Enabled = true;
                pnl_log_option.Enabled = true;
                uarttransferclass.is_low_touch = false;
            }));
            MetroFramework.MetroMessageBox.Show(this, "LowTouch Configuration successfully saved to the device", "Config Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void saveconfig_filewrite()
        {
            Invoke(new Action(() =>
           {
               btn_apply.ForeColor = System.Drawing.Color.Black;
               gb_adpd.Select();            // Setting sensor options to focus
               Cursor.Current = Cursors.WaitCursor;

               // Init commands go in before the configuration files are loaded, and both happen
               // before the per-sensor setters below.
               Write_InitCommands();
               Lowtouch_Saveldcfg();

               if (!m_driverclass.is_adpdopen)
               {
                   if (cb_adpd.Checked)
                   {
                       if (lowtouch_adpdDcfg_filename != "")
                       {
                           // Apply UI settings to ADPD driver file  
                           if (!uarttransferclass.is_Cheststrap_device)
                           {
                               ADPD_Set_Slot();
                               ADPD_Samp_Freq();
                               ADPD_FS();
                           }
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
                           // With the pedometer on, ODR indexes 4 and above are forced to index 3,
                           // which the warning ties to 100 Hz.
                           if (cb_odr.SelectedIndex >= 4)
                           {
                               cb_odr.SelectedIndex = 3;
                               MetroFramework.MetroMessageBox.Show(this, "Pedometer algorithm won´t work.\nODR should not be higher rates than 100hz",
                                   "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                           }
                       }

                       if (lowtouch_adxlDcfg_filename != "")
                       {
                           ADXL_ODR();
                       }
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
                       ECG_FS();
                       ECG_ADC_TYPE();
                       ECG_TYPE();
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
                       if (uarttransferclass.is_ADPD107_device)
                           EDA_FILTER();
                       uarttransferclass.Log_Reg_EDA = true;
                   }
               }
               else
               {
                   m_views.Update("AD7689 View", true);
               }

               if (!m_driverclass.is_ppgopen)
               {
                   if (lowtouch_ppgLcfg_filename != "")
                   {
                       if (cb_ppg.Checked)
                       {
                           if (!uarttransferclass.is_Cheststrap_device)
                               PPG_HRM();
                           uarttransferclass.Log_Reg_PPG = true;
                       }
                   }
               }
               else
               {
                   m_views.Update("PPG View", true);
               }

               if (!m_driverclass.is_ppg_ecgopen)
               {
                   // When both PPG and ECG are checked, the ECG setters run a second time after
                   // the ECG block above.
                   if (cb_ppg.Checked && cb_ecg.Checked)
                   {
                       if (lowtouch_ppgLcfg_filename != "")
                       {
                           if (!uarttransferclass.is_Cheststrap_device)
                               PPG_HRM();
                       }
                       ECG_FS();
                       ECG_ADC_TYPE();
                       ECG_TYPE();
                       uarttransferclass.Log_Reg_ECG = true;
                       uarttransferclass.Log_Reg_PPG = true;
                   }
               }
               else
               {
                   m_views.Update("PPG ECG View", true);
               }

               Send_FS_Subcribe();// Subscribe to fs streams

               uarttransferclass.Start_LogFile();
               Sensor_Start();
               uarttransferclass.is_config_startcommand = false;   // cfg start commands are loaded
               Send_FS_UnSubcribe();  // UnSubscribe 

               uarttransferclass.Stop_LogFile();
               Sensor_Stop();

               uarttransferclass.is_config_startcommand = true;    // cfg start commands would be reloaded when app views are loaded later
           }));

            // Invoke is synchronous, so the cursor is reset only after all of the work above has
            // finished.
            Cursor.Current = Cursors.Default;
        }

        /* Load ADPD and ADXL DCFG files if available */
        private void Lowtouch_Saveldcfg()
        {

            if (lowtouch_adpdDcfg_filename != "")
            {
                if (ExecuteLoadConfig_DCFG(lowtouch_adpdDcfg_filename))
                    lbl_adpd_loaddcfg.Text = Path.GetFileName(lowtouch_adpdDcfg_filename);
                else
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
            }
            if (lowtouch_adxlDcfg_filename != "")
            {
                if (ExecuteLoadConfig_DCFG(lowtouch_adxlDcfg_filename))
                    lbl_adxl_loaddcfg.Text = Path.GetFileName(lowtouch_adxlDcfg_filename);
                else
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
            }
            if (lowtouch_ppgDcfg_filename != "")
            {
                if (ExecuteLoadConfig_DCFG(lowtouch_ppgDcfg_filename))
                    lbl_ppgDcfg.Text = Path.GetFileName(lowtouch_ppgDcfg_filename);
                else
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
            }
            if (lowtouch_ppgLcfg_filename != "")
            {
                if (ExecuteLoadConfig(lowtouch_ppgLcfg_filename))
                    lbl_ppgLcfg.Text = Path.GetFileName(lowtouch_ppgLcfg_filename);
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                }
            }
        }

        public void create_m2m2_CmdFile()
        {
            DateTime x = DateTime.Now;
            string month = x.ToString("MMdd");
            string days = x.ToString("HHmm");
            string seconds = x.ToString("ss");
            int i = Convert.ToInt16(seconds);
            i = i / 10;
            days += i.ToString();
            long value = Convert.ToInt64(days);
            // The name is the month and day followed by HHmm plus the tens digit of the seconds,
            // read as a decimal number and written in hex. For example, 03-14 09:27:45 gives
            // "0314", then "0927" + "4" = 9274 = 0x243A, so the file is "0314243A.m2m2". The
            // largest value, 23595, is 0x5C2B, so the hex part never exceeds four digits. Two
            // calls in the same ten-second window get the same name.
            string file_last_name = value.ToString("X").PadLeft(4, '0');
            file_last_name = month + file_last_name;
            string filepath = null;
            file_last_name = Path.ChangeExtension(file_last_name, ".m2m2");
            filepath = Path.GetDirectoryName(Application.ExecutablePath) + @"\log\" + file_last_name;
            save_m2m2cmd_path = filepath;

            open_M2M2_Configfile(save_m2m2cmd_path);
        }
        #endregion

        #region UI Settings
        private void cmb_agc_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red;
            cmb_hrm_InputRate.ForeColor = System.Drawing.Color.Red;
            pnl_log_option.Select();

        }

        #endregion

        private void cb_lowtouch_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_lowtouch.Checked == true)
            {
                Cursor.Current = Cursors.WaitCursor;
                uarttransferclass.is_low_touch = true;
                gb_logging.Enabled = false;
                btn_lowtouch_savecfg.Enabled = true;
            }
            else
            {
                uarttransferclass.is_low_touch = false;
                btn_lowtouch_savecfg.Enabled = false;
                gb_logging.Enabled = true;
                Reset_ControlState();
            }
        }

        private void tb_subjectID_KeyPress(object sender, KeyPressEventArgs e)
        {
            int maxchkCharacters = tb_subjectID.MaxLength;
            // Only letters, digits and backspace are accepted.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && e.KeyChar != ((char)Keys.Back);
            // Backspace raises the limit by one, so deleting at full length does not raise the
            // warning.
            if (e.KeyChar == ((char)Keys.Back))
                maxchkCharacters += 1;
            // This only warns. The TextBox MaxLength itself is what stops further typing.
            if (tb_subjectID.Text.Length >= maxchkCharacters)     // check overflow
            {
                MetroFramework.MetroMessageBox.Show(this, "Participant ID should be maximum of 16 characters", "Maximum characters reached", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void cb_hrv_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_adpd.Checked || cb_adxl.Checked)
            {
                if (cb_hrv.Checked)
                {
                    // Re-entry from this assignment finds the box unchecked and does nothing.
                    cb_hrv.Checked = false;
                    MetroFramework.MetroMessageBox.Show(this, "ADPD/ADXL should be unchecked and ADPD/ADXL view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    pnl_log_option.Select();
                }
            }
            else
            {
                if (cb_hrv.Checked)
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DCB_APP_HRV;
                    uarttransferclass.FS_Subscribe();

                    /* HRV Algo_mode -OFF*/
                    if (cmb_hrv.SelectedIndex == 1)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Turn HRV ON to log HRV", "Turn ON HRV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Unchecking here fires this handler again, and that run takes the else
                        // branch, which unsubscribes the stream subscribed just above.
                        cb_hrv.Checked = false;
                        return;
                    }
                }
                else
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DCB_APP_HRV;
                    uarttransferclass.FS_UnSubscribe();
                }

                pnl_log_option.Select();
            }
        }



        /* HRV ON/OFF*/
        private void cmb_hrv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (uarttransferclass.is_ADPD185_device)
            {
                /* Apply HRV toggle*/
                if (cmb_hrv.SelectedIndex == 0)
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DCB_APP_HRV;          // To retrieve the correct data type
                    uarttransferclass.Lcfg_WriteRegiser(53, 1);
                }
                else
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DCB_APP_HRV;          // To retrieve the correct data type
                    uarttransferclass.Lcfg_WriteRegiser(53, 0);
                }
            }
            else if (uarttransferclass.is_ADPD107_device)
            {
                if (cmb_hrv.SelectedIndex == 0)
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DCB_APP_HRV;          // To retrieve the correct data type
                    uarttransferclass.Lcfg_WriteRegiser(53, 1);
                }
                else
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.DCB_APP_HRV;          // To retrieve the correct data type
                    uarttransferclass.Lcfg_WriteRegiser(53, 0);
                }
            }
            pnl_log_option.Select();
        }

        private void Reset_ControlState()
        {
            // Invoke lets worker-thread callers use this reset. Emptying the file names makes the
            // next save skip every DCFG/LCFG load and the setters that depend on them.
            this.Invoke(new Action(() =>
            {
                try
                {
                    lbl_adpd_loaddcfg.Text = "--";
                    lbl_adxl_loaddcfg.Text = "--"; ;
                    lbl_ppgDcfg.Text = "--"; ;
                    lbl_ppgLcfg.Text = "--"; ;
                    lbl_saveconfigStatus.Text = "";
                    lowtouch_adpdDcfg_filename = "";
                    lowtouch_adxlDcfg_filename = "";
                    lowtouch_ppgDcfg_filename = "";
                    lowtouch_ppgLcfg_filename = "";
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in Reset control state = " + e);
                }
            }));

        }


        private void num_sampfrequency_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red;
        }

        private void cmb_decrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_decrate.ForeColor = System.Drawing.Color.Red;
            btn_apply.ForeColor = System.Drawing.Color.Red;
        }

        #region TBD
        private void metroToggle1_CheckedChanged(object sender, EventArgs e)
        {
            if (metroToggle1.Checked == true)
            {
            }
        }
        #endregion

        public void FS_Retrieve()
        {
            bool ret = uarttransferclass.FS_Status();
            if (ret == true)
            {
                // When the device is already logging, the subscription state is rebuilt from the
                // device. The return leaves the apply button colour unchanged.
                if (uarttransferclass.is_fs_started == true)
                {
                    is_retrieve_fs = true;
                    uarttransferclass.is_LogfileOpen = true;
                    uarttransferclass.FS_SUB_Status_List.Clear();
                    uarttransferclass.FS_SUB_List.Clear();
                    Send_FS_Subcribe_Status();
                    Retreive_FS_SUB_List();
                    return;
                }
                else
                {
                    UI_UnCheck_FS();
                }
            }
            btn_apply.ForeColor = System.Drawing.Color.Black;
        }
#endif

        // UI control handlers
        private void metroLabel7_Click(object sender, EventArgs e)
        {

        }

        private void metroLabel6_Click(object sender, EventArgs e)
        {

        }

        private void metroLabel5_Click(object sender, EventArgs e)
        {

        }

        private void metroLabel2_Click(object sender, EventArgs e)
        {

        }

        private void mTab_config_TabIndexChanged(object sender, EventArgs e)
        {

        }

        private void mTab_config_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        // Left out: LoggingWindow.HrvBcmOptions.cs holds Dispose (built there).
#if FS_SUB_WINDOW_COPY
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}

/*
 * Saves a low-touch configuration to the device file system and handles a few related controls on
 * the logging window. A save click first checks the selected streams, open views, free space and
 * file count. It then starts a chain of delegate BeginInvoke calls. saveconfig_filewrite replays
 * the start and stop sequence on the UI thread while is_low_touch is set.
 * ConfigFilewrite_TaskCompleted writes the command lists, behind a size summary, to a local .m2m2
 * file. saveconfig_fileread streams that file to the device in length-prefixed chunks, and
 * ConfigFileread_TaskCompleted closes the device log, clears the lists and tries to activate low
 * touch; the flags is_low_touch, ConfigFailed, LowTouchSize and is_fs_error carry state between
 * these steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Analog.Generic;
using Analog.Views;
using MetroFramework;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Parameterless delegate type used only so saveconfig_filewrite can be started with
        /// BeginInvoke on a pool thread, with ConfigFilewrite_TaskCompleted as its callback.
        /// </summary>
        private delegate void SaveConfig_filewrite_Delegate();

        /// <summary>
        /// Same pattern for the read-and-stream step: saveconfig_fileread runs through BeginInvoke
        /// and ConfigFileread_TaskCompleted is its callback.
        /// </summary>
        private delegate void SaveConfig_fileread_Delegate();

        /// <summary>
        /// Restores the default ADXL configuration, or, in low-touch mode, drops the chosen ADXL
        /// dcfg file so the save path falls back to the ODR from the controls.
        /// </summary>
        private void btn_default_adxl_Click(object sender, EventArgs e)
        {
            try
            {
                gb_adxl.Select();
                // When the high-level ADXL view is open, the work is handed to that view's own
                // default-dcfg handler and nothing else here runs.
                if (uarttransferclass.is_adxl_highlevel_opened)
                {
                    highlevel_adxl = Analog.Views.ADXL_Highlevel.Instance;
                    highlevel_adxl.Btn_Defaultdcfg_Click(null, null);

                }
                else
                {
                    // Defaults are refused while ADPD playback is running; the user must stop
                    // playing first.
                    if (m_driverclass.is_adpd_playclicked == false)
                    {

                        Cursor.Current = Cursors.WaitCursor;


                        if (!uarttransferclass.is_low_touch)
                        {
                        
                                // Selects the ADXL AGC no-reset application type before loading
                                // the configuration, then refreshes the ADXL view and reads the
                                // registers back so the controls show the loaded values.
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_TYPE_ADXL_AGC_NORESET;
                                uarttransferclass.Load_configuration_ADXL();
                                m_views = ViewsMEFHandler.Instance;
                            is_algo_enabled = true;
                            is_noalgo_enabled = false;

                            m_views.Update("ADXL Device", true);


                            ADXL_ReadReg();

                            // Black marks the apply button as settled again;
                            // cmb_agc_SelectedIndexChanged turns it red.
                            btn_apply.ForeColor = System.Drawing.Color.Black;

                            m_driverclass.calibrationStatus("Default Dcfg Loaded Successfully", "", m_driverclass.MESSAGE_PAUSE);
                                

                        }
                        else
                        {
                            
                            // Emptying the file name matters later: SaveConfig_RegisterWrite calls
                            // ADXL_ODR only when lowtouch_adxlDcfg_filename is empty, and
                            // Lowtouch_Saveldcfg skips the ADXL file load.
                            lowtouch_adxlDcfg_filename = "";
                            lbl_adxl_loaddcfg.Text = "--";

                        }

                    }
                    else
                    {
                        MetroMessageBox.Show(this, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // Reached on every branch that does not throw, so the wait cursor set above is
                // undone.
                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at btn_default_adxl_Click****" + ex);
            }
        }


        /// <summary>
        /// Starts a low-touch configuration save after a series of guards; each guard that fails
        /// shows a message, refocuses the option panel and returns before any state changes.
        /// </summary>
        private void btn_Savecfg_Click(object sender, EventArgs e)
        {

            try
            {
                // ConfigFailed is reset for each run because the read step sets it on failure and
                // the final callback reads it to decide whether to report success.
                isParticipantID = false;
                ConfigFailed = false;
                if (uarttransferclass.fsSubscriberList.Count == 0)
                {
                    MetroMessageBox.Show(this, "Please select any stream to save configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pnl_log_option.Select();
                    return;
                }
                // Any entry in sensorList means a stream is still playing, which blocks the save.
                if (uarttransferclass.sensorList.Count != 0)
                {
                _ = MetroMessageBox.Show(this, "Stop playback and close the view and then try save low touch configuration", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor.Current = Cursors.Default;
                    pnl_log_option.Select();
                    return;
                }

                // Every view flag that SaveConfig_RegisterWrite tests is checked here, so on this
                // path only its not-open branches run.
                if (m_driverclass.is_adpdopen == true || m_driverclass.is_adxlopen == true || m_driverclass.is_ecgopen == true
                    || m_driverclass.is_ecg_edaopen == true || m_driverclass.is_ppgopen == true || m_driverclass.is_ppg_ecgopen == true
                    || m_driverclass.is_angleopen == true || m_driverclass.is_lrpopen == true || m_driverclass.is_smokeopen == true || m_driverclass.is_gestureopen == true)
                {
                    _ = MetroMessageBox.Show(this, "Close the view and then try save low touch configuration", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    Cursor.Current = Cursors.Default;
                    pnl_log_option.Select();
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                int res = 0;
                // LowTouchSize is accumulated while the command file is built, and the final
                // callback treats a nonzero value as a saved configuration, so it starts at zero.
                uarttransferclass.LowTouchSize = 0;
                try
                {
                    // A failure here is only logged; the memory checks below then use whatever
                    // values the three fields already hold.
                    uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
                }
                catch (Exception eeg)
                {
                    Console.WriteLine("Ex: " + eeg);
                }

                // Free space from 5 to 25 percent asks for confirmation. Exactly 5 lands in this
                // branch, not the blocking one below.
                if (FS_FREE_MEMORY <= 25 && FS_FREE_MEMORY >= 5)
                {
                    DialogResult warnres = MetroMessageBox.Show(this, "NandFlash has " + FS_FREE_MEMORY.ToString()
                    + "% free space, Memory is almost reached.\nDo you want to still continue save config",
                    "Memory Limit Reached", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if ((warnres == DialogResult.Cancel))
                    {
                        pnl_log_option.Select();
                        return;
                    }


                }
                else if (FS_FREE_MEMORY <= 5)
                {

                    // Under 5 percent the save is blocked, but only while the device is
                    // responding; when is_not_responding is set the code falls through to the
                    // file-count check.
                    if (uarttransferclass.is_not_responding == false)
                    {

                        _ = MetroMessageBox.Show(this, "Clear the storage to save configuration",
                                                               "Memory is Full", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        pnl_log_option.Select();
                        return;
                    }

                }
                uarttransferclass.Get_FS_FileCount(ref res);
                // A count of 63 or more files on the device blocks the save.
                if (res >= 63)
                {
                    _ = MetroMessageBox.Show(this, "Clear the storage to save configuration",
                                                              "Maximum file limit reached", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    pnl_log_option.Select();
                    return;
                }

                tb_subjectID.Text = "";
                // Logging controls stay disabled until one of the completion callbacks re-enables
                // them on the UI thread.
                gb_logging.Enabled = false;
                pnl_log_option.Enabled = false;
                // is_low_touch is set before the replay starts; ConfigFilewrite_TaskCompleted
                // clears it again before closing the command file.
                uarttransferclass.is_low_touch = true;

                lbl_saveconfigStatus.Text = "Saving configuration...";
                d_filewrite = new SaveConfig_filewrite_Delegate(saveconfig_filewrite);
                // BeginInvoke returns at once. saveconfig_filewrite runs on a pool thread, and
                // when it ends ConfigFilewrite_TaskCompleted continues the chain.
                R = d_filewrite.BeginInvoke(new AsyncCallback(ConfigFilewrite_TaskCompleted), null);

                pnl_log_option.Select();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at btn_Savecfg_Click****" + ex);
            }
        }

        /// <summary>
        /// Second stage, run on the pool thread after the replay: builds and writes the .m2m2
        /// command file, closes it, then starts the read-and-stream stage asynchronously.
        /// </summary>
        public void ConfigFilewrite_TaskCompleted(IAsyncResult R)
        {
            try
            {
                // Must be cleared before Close_M2M2_cmd, which closes the writer only when
                // is_low_touch is false. A writer left open would hold the file without sharing,
                // so File.Open in saveconfig_fileread would fail.
                uarttransferclass.is_low_touch = false;
                create_m2m2_CmdFile();
                Close_M2M2_cmd();
                d_fileread = new SaveConfig_fileread_Delegate(saveconfig_fileread);
                R = d_fileread.BeginInvoke(new AsyncCallback(ConfigFileread_TaskCompleted), null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ConfigFilewrite_TaskCompleted****" + ex);
            }
        }

        /// <summary>
        /// Writes a 10-byte summary message followed by all start commands and then all stop
        /// commands to the .m2m2 file. Bytes 0–1 hold the total start-command length and 2–3 their
        /// count, both as Int16 in machine byte order.
        /// </summary>
        public void open_M2M2_Configfile(string save_m2m2cmd_path)
        {
            try
            {
                int user_configsummery_length_offset = 0;
                byte[] temp;
                Int16 user_config_length = 0;
                Int16 user_config_count = 0;
                Int16 user_config_lowlevel_length = 0;
                Int16 user_config_lowlevel_count = 0;
                user_configsummary = new byte[10];


                // Sums start-command lengths into an Int16. For example, three commands of 20, 24
                // and 30 bytes give 74, stored at offset 0.
                foreach (byte[] item in uarttransferclass.saveconfigStartCommands)
                {
                    user_config_length = (Int16)(user_config_length + (Int16)item.Length);
                }
                temp = BitConverter.GetBytes(user_config_length);
                Array.Copy(temp, 0, user_configsummary, user_configsummery_length_offset, temp.Length);
                user_configsummery_length_offset += 2;

                user_config_count = (Int16)uarttransferclass.saveconfigStartCommands.Count;
                temp = BitConverter.GetBytes(user_config_count);
                Array.Copy(temp, 0, user_configsummary, user_configsummery_length_offset, temp.Length);
                user_configsummery_length_offset += 2;

                // The fields at offsets 4 and 6 are computed from saveconfigStartCommands as well,
                // so they repeat the values at 0 and 2. Bytes 8–9 stay zero.
                foreach (byte[] item1 in uarttransferclass.saveconfigStartCommands)
                {
                    user_config_lowlevel_length = (Int16)(user_config_lowlevel_length + (Int16)item1.Length);
                }
                temp = BitConverter.GetBytes(user_config_lowlevel_length);
                Array.Copy(temp, 0, user_configsummary, user_configsummery_length_offset, temp.Length);
                user_configsummery_length_offset += 2;

                user_config_lowlevel_count = (Int16)uarttransferclass.saveconfigStartCommands.Count;
                temp = BitConverter.GetBytes(user_config_lowlevel_count);
                Array.Copy(temp, 0, user_configsummary, user_configsummery_length_offset, temp.Length);

                byte[] iMessage = m2m2_inst.m2m_PM_SYS_CMD_USER_CONFIG_SUMMARY_REQ(user_configsummary);
                // Adds the summary message length to the running LowTouchSize. Above 2000 the size
                // is reset to zero and nothing is written, and that zero also suppresses the
                // success message and activation in ConfigFileread_TaskCompleted.
                uarttransferclass.LowTouchSize = uarttransferclass.LowTouchSize + iMessage.Length;
                if (uarttransferclass.LowTouchSize > 2000)
                {
                    uarttransferclass.LowTouchSize = 0;
                    _ = MetroMessageBox.Show(this, "Size should be below 2000 bytes to save configuration",
                                                           "Memory is Full", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // An existing writer is reused, so output is appended to it. Otherwise
                // FileMode.Create starts a new file, overwriting one of the same name.
                if (M2M2_CMD_FileWriter == null)
                {
                    M2M2_CMD_FileWriter = new BinaryWriter(File.Open(save_m2m2cmd_path, FileMode.Create));
                }
                // The order is summary, then start commands, then stop commands.
                // saveconfig_fileread streams the file back in exactly this order.
                M2M2_CMD_FileWriter.Write(iMessage);
                //For Start Commands

                foreach (var item in uarttransferclass.saveconfigStartCommands)
                {
                    M2M2_CMD_FileWriter.Write(item);
                }


                foreach (var item in uarttransferclass.saveconfigStopCommands)
                {
                    M2M2_CMD_FileWriter.Write(item);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("File Write: " + ex.ToString());
            }
            // Also reached after the size-limit return, since no writer is opened on that path.
            if (M2M2_CMD_FileWriter == null)
            {
                System.Console.WriteLine("Cannot open file");
            }
        }

        /// <summary>
        /// Puts the ADPD load-config and clock-calibration requests at the head of
        /// saveconfigStartCommands, since this runs first in the replay, and then calls SetPpgLcfg.
        /// </summary>
        private void Write_InitCommands()
        {
            try
            {
                byte[] iMessage;

                // On sensor board 3 these commands are added only when ADPD, PPG or HRV is ticked.
                // On other boards they are added for any device that is not a chest strap.
                if (uarttransferclass.is_sensorboard3)
                {
                    if (cb_adpd.Checked || cb_ppg.Checked || (cb_hrv.Checked == true))
                    {
                        iMessage = m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ();
                        uarttransferclass.saveconfigStartCommands.Add(iMessage);

                        iMessage = m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ();
                        uarttransferclass.saveconfigStartCommands.Add(iMessage);
                        uarttransferclass.SetPpgLcfg();
                    }

                }
                else
                {
                    if (!uarttransferclass.is_Cheststrap_device)
                    {
                        iMessage = m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ();
                        uarttransferclass.saveconfigStartCommands.Add(iMessage);

                        iMessage = m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ();
                        uarttransferclass.saveconfigStartCommands.Add(iMessage);
                        uarttransferclass.SetPpgLcfg();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in write initcommands = " + ex);
            }
        }

        /// <summary>
        /// Closes and releases the command-file writer, but only outside low-touch mode. While
        /// is_low_touch is set the writer stays open for further writes.
        /// </summary>
        public void Close_M2M2_cmd()
        {
            try
            {
                if (!uarttransferclass.is_low_touch)
                {
                    if (M2M2_CMD_FileWriter != null)
                    {
                        M2M2_CMD_FileWriter.Close();
                        M2M2_CMD_FileWriter = null;
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Close_M2M2_cmd = " + ex);
            }
        }

        /// <summary>
        /// Third stage: opens a config log on the device file system and streams the local .m2m2
        /// file to it. Each packet carries a 2-byte length prefix followed by up to 70 bytes of
        /// data.
        /// </summary>
        private void saveconfig_fileread()
        {
            try
            {
                Int16 bufsize = 70;
                byte[] read_buffer = new byte[(Int16)bufsize];

                bool createfd_result = FS_ConfigLogStart();
                // A file-system error after the log start asks whether to format. The UI is reset
                // on the UI thread and ConfigFailed is set. ConfigFileread_TaskCompleted then sees
                // is_fs_error and takes its cleanup branch.
                if (uarttransferclass.is_fs_error == true)
                {
                    DialogResult reslt = (DialogResult)Invoke(new Func<DialogResult>(() => MetroMessageBox.Show(this, "Config file is not saved due to file position error.\nClick 'OK' to fs clear",
                                                               "File position error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error)));
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        uarttransferclass.is_low_touch = false;
                        uarttransferclass.collectRawData = false;
                        if (reslt == DialogResult.OK)
                        {
                            uarttransferclass.FS_Format();

                        }
                        Invoke(new Action(() =>
                        {
                            lbl_saveconfigStatus.Text = "";
                            cb_lowtouch.Checked = false;
                            gb_logging.Enabled = true;
                            pnl_log_option.Enabled = true;
                        }));
                        uarttransferclass.is_low_touch = false;
                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    ConfigFailed = true;
                    return;
                }

                if (createfd_result)
                {
                    // With an empty or missing path nothing is streamed and ConfigFailed stays
                    // false. Disposing the BinaryReader also closes the underlying stream.
                    if (save_m2m2cmd_path != "" && File.Exists(save_m2m2cmd_path))
                    {
                        Stream input = File.Open(save_m2m2cmd_path, FileMode.Open);
                        using (BinaryReader reader = new BinaryReader(input))
                        {
                            while (reader.BaseStream.Position != reader.BaseStream.Length)
                            {
                                // Only the last chunk is shorter. For example, a 150-byte file is
                                // sent as chunks of 70, 70 and 10, so the packets are 72, 72 and
                                // 12 bytes, each prefixed with its own length.
                                if ((reader.BaseStream.Length - reader.BaseStream.Position) < bufsize)
                                {
                                    bufsize = (Int16)(reader.BaseStream.Length - reader.BaseStream.Position);
                                    read_buffer = new byte[(Int16)bufsize];
                                }
                                byte[] bufferbyte = BitConverter.GetBytes(bufsize);
                                // The buffer is zeroed before copying, so a short read leaves zero
                                // padding instead of stale bytes from the previous chunk.
                                Array.Clear(read_buffer, 0, read_buffer.Length);
                                byte[] temp = reader.ReadBytes(bufsize);

                                Array.Copy(temp, read_buffer, temp.Length);

                                byte[] tempbuffer = concatbytearray(bufferbyte, read_buffer);
                                Boolean status = FS_ConfigLog_stream(tempbuffer);
                                // The first failed chunk stops the stream and marks the save as
                                // failed; later chunks are not sent.
                                if (status == false)
                                {
                                    ConfigFailed = true;
                                    Invoke(new Action(() => MetroMessageBox.Show(this, "Saving Lowtouch Configuration Failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                    break;

                                }
                            }
                        }

                    }
                }
                else
                {
                    Console.WriteLine("Failed to start Config Log in FS");
                    ConfigFailed = true;
                    Invoke(new Action(() => MetroMessageBox.Show(this, "Saving Lowtouch Configuration Failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at saveconfig_fileread****" + ex);
            }
        }

        /// <summary>
        /// Returns a new array holding a followed by b. c is preallocated zero-filled at the
        /// combined length and returned as is if a stream write throws. A null argument throws at
        /// the allocation, before the try.
        /// </summary>
        public static byte[] concatbytearray(byte[] a, byte[] b)
        {
            byte[] c = new byte[a.Length + b.Length];
            try
            {

                using (var stream = new MemoryStream())
                {
                    stream.Write(a, 0, a.Length);
                    stream.Write(b, 0, b.Length);
                    c = stream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(" Error in concat byte array = " + ex);
            }
            return c;
        }

        /// <summary>
        /// Last stage: finishes the save and restores the UI.
        /// </summary>
        public void ConfigFileread_TaskCompleted(IAsyncResult R)
        {
            try
            {
                // After a file-system error the config log is not stopped. The callback resets
                // size and UI, queries low-touch state, clears the error flag and empties both
                // command lists so the next save starts fresh.
                if ((uarttransferclass.is_fs_error == true))
                {
                    uarttransferclass.LowTouchSize = 0;
                    Invoke(new Action(() =>
                    {
                        lbl_saveconfigStatus.Text = "";

                        cb_lowtouch.Checked = false;
                        gb_logging.Enabled = true;
                        pnl_log_option.Enabled = true;
                        uarttransferclass.is_low_touch = false;
                        bool is_actLT = uarttransferclass.FS_ActivateLT();
                        bool isLT = uarttransferclass.FS_LT_File_Found();
                        bool ltstauts = uarttransferclass.Get_Low_Touch_Status();
                    }));

                    uarttransferclass.is_fs_error = false;
                    uarttransferclass.saveconfigStartCommands.Clear();
                    uarttransferclass.saveconfigStopCommands.Clear();
                    return;
                }
                // A failed stop is only logged; cleanup continues either way.
                bool close_result = FS_ConfigLogStop();
                if (close_result == false) Console.WriteLine("FS_ConfigLogStop Failed");

                Reset_ControlState();
                // Lists are cleared here because the replay appends to them and nothing else
                // empties them between saves.
                uarttransferclass.saveconfigStartCommands.Clear();
                uarttransferclass.saveconfigStopCommands.Clear();
                Invoke(new Action(() =>
                {
                    // Unchecking fires cb_lowtouch_CheckedChanged on the UI thread, which also
                    // re-enables logging and resets controls.
                    cb_lowtouch.Checked = false;
                    gb_logging.Enabled = true;
                    pnl_log_option.Enabled = true;
                    uarttransferclass.is_low_touch = false;
                    // Invoke blocks until this delegate finishes, so LowTouchSize is read here
                    // before it is zeroed below. It is zero when the 2000-byte limit was hit, and
                    // then no success message appears and no activation is tried.
                    if (uarttransferclass.LowTouchSize != 0)
                    {
                        if (ConfigFailed == false)
                        {

                            MetroMessageBox.Show(this, "LowTouch Configuration successfully saved to the device",
                                                               "Config Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        bool is_actLT = uarttransferclass.FS_ActivateLT();
                        bool isLT = uarttransferclass.FS_LT_File_Found();
                        bool ltstauts = uarttransferclass.Get_Low_Touch_Status();
                        // Once low touch is activated on the device, logging is disabled again
                        // after the re-enable above.
                        if (is_actLT)
                        {
                            uarttransferclass.is_LT_Enabled = true;
                            gb_logging.Enabled = false;
                            Console.WriteLine("#####################");
                        }
                    }

                }));

                uarttransferclass.LowTouchSize = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ConfigFileread_TaskCompleted****" + ex + R);
            }
        }




        /// <summary>
        /// First stage. Runs on a pool thread, but marshals all work to the UI thread because it
        /// reads controls.
        /// </summary>
        private void saveconfig_filewrite()
        {
            try
            {
                Invoke(new Action(() =>
                {

                    btn_apply.ForeColor = System.Drawing.Color.Black;
                    gb_adpd.Select();
                    Cursor.Current = Cursors.WaitCursor;
                    // Order matters: init commands, then file-based configs, then register writes,
                    // subscriptions, log start and sensor start form the start sequence; the stop
                    // calls follow.
                    Write_InitCommands();
                    Lowtouch_Saveldcfg();
                    SaveConfig_RegisterWrite();
                    Send_FS_Subcribe();
                    uarttransferclass.Start_LogFile();
                    Sensor_Start();
                    // Cleared before the unsubscribe, log-stop and sensor-stop calls and set again
                    // afterwards, so code that reads is_config_startcommand can tell the
                    // stop-phase calls from the start-phase ones.
                    uarttransferclass.is_config_startcommand = false;
                    Send_FS_UnSubcribe();
                    uarttransferclass.Stop_LogFile();
                    Sensor_Stop();
                    uarttransferclass.is_config_startcommand = true;

                }));

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at saveconfig_filewrite****" + ex);
            }
        }

        /// <summary>
        /// For each sensor, writes register settings from the controls when its view is closed and
        /// its box is ticked; when the view is open it only refreshes that view.
        /// </summary>
        public void SaveConfig_RegisterWrite()
        {

            if (!m_driverclass.is_adpdopen)
            {
                if (cb_adpd.Checked)
                {
                    // ADPD slot, sample rate and FS settings are written only when no ADPD dcfg
                    // file is chosen and the device is not a chest strap.
                    if (lowtouch_adpdDcfg_filename == "")
                    {
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            ADPD_Set_Slot();
                            ADPD_Samp_Freq();
                            ADPD_FS();

                        }
                    }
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
                        // With the pedometer ticked, ODR indexes of 4 and above are set back to 3
                        // with a warning. The adjusted index is then used by ADXL_ODR.
                        if (cb_odr.SelectedIndex >= 4)
                        {
                            cb_odr.SelectedIndex = 3;
                            MetroMessageBox.Show(this, "Pedometer algorithm won´t work properly.\nODR should not be higher rates than 100hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    if (lowtouch_adxlDcfg_filename == "")
                    {
                        ADXL_ODR();
                    }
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
                    ECGWriteReg();
                }
            }
            else
            {
                m_views.Update("HR Apps", true);
            }
            if (!m_driverclass.is_ecg_edaopen)
            {
                if (cb_eda.Checked == true)
                {
                    // EDA filter settings are written only on an ADPD107 device.
                    if (uarttransferclass.is_ADPD107_device == true)
                    {
                        EDA_FILTER();
                        
                    }
                 
                }

            }
            else
            {
                m_views.Update("AD7689 View", true);

            }

            if (!m_driverclass.is_ppgopen)
            {
                if (lowtouch_ppgLcfg_filename == "")
                {
                    if (cb_ppg.Checked)
                    {
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            PPG_HRM();

                        }
                    }
                }
            }
            else
            {
                m_views.Update("HR Apps", true);
            }
            if (!m_driverclass.is_ppg_ecgopen)
            {
                // With both PPG and ECG ticked, PPG_HRM (under the same conditions as above) and
                // ECGWriteReg run here again after the calls in the single-sensor blocks.
                if (cb_ppg.Checked && cb_ecg.Checked)
                {
                    if (lowtouch_ppgLcfg_filename == "")
                    {
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            PPG_HRM();
                        }
                    }
                    ECGWriteReg();

                }
            }
            else
            {
                m_views.Update("HR Apps", true);
            }

        }



        #region Config From file

        /// <summary>
        /// Loads each low-touch dcfg or lcfg file the user chose, in ADPD, ADXL, PPG dcfg, PPG lcfg
        /// order. On success the matching label shows the file name; on failure it reports through
        /// ExceptionPrint.
        /// </summary>
        private void Lowtouch_Saveldcfg()
        {
            try
            {
                if (lowtouch_adpdDcfg_filename != "")
                {
                    if (ExecuteLoadConfig_DCFG(lowtouch_adpdDcfg_filename))
                        lbl_adpd_loaddcfg.Text = Path.GetFileName(lowtouch_adpdDcfg_filename);
                    else ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "Unable to Load Device Configuration File", true);
                }
                if (lowtouch_adxlDcfg_filename != "")
                {
                    if (ExecuteLoadConfig_DCFG(lowtouch_adxlDcfg_filename))
                        lbl_adxl_loaddcfg.Text = Path.GetFileName(lowtouch_adxlDcfg_filename);
                    else ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "Unable to Load Device Configuration File", true);
                }
                if (lowtouch_ppgDcfg_filename != "")
                {
                    // The PPG dcfg result is shown in the ADPD label, so it replaces an ADPD file
                    // name set just above.
                    if (ExecuteLoadConfig_DCFG(lowtouch_ppgDcfg_filename))
                        lbl_adpd_loaddcfg.Text = Path.GetFileName(lowtouch_ppgDcfg_filename);
                    else ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "Unable to Load Device Configuration File", true);
                }
                if (lowtouch_ppgLcfg_filename != "")
                {
                    if (ExecuteLoadConfig(lowtouch_ppgLcfg_filename))
                        lbl_ppgLcfg.Text = Path.GetFileName(lowtouch_ppgLcfg_filename);
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "Unable to Load Device Configuration File", true);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Lowtouch_Saveldcfg****" + ex);
            }
        }
        #endregion End of Config from File

        #region Lowtouch Config
        /// <summary>
        /// Names the command file from local time and opens it, storing the path in
        /// save_m2m2cmd_path for saveconfig_fileread.
        /// </summary>
        public void create_m2m2_CmdFile()
        {
            try
            {

                DateTime currentDateTime = DateTime.Now;


                string MMDD = currentDateTime.ToString("MMdd");
                string sub_HHmmss = currentDateTime.ToString("HHmm");
                string sub_ss = currentDateTime.ToString("ss");
                // Only the tens digit of the seconds is kept. At 14:37:52, HHmm "1437" plus 5
                // gives 14375, which is hex 3827, and the name is MMdd followed by those four hex
                // digits. Saves within the same 10-second window get the same name.
                int temp_int = Convert.ToInt16(sub_ss);
                temp_int = temp_int / 10;
                sub_HHmmss = sub_HHmmss + temp_int;
                Int64 HHmmss = Convert.ToInt64(sub_HHmmss);


                // The largest value, 23595 at 23:59:5x, is hex 5C2B, so the hex part is at most
                // four digits; PadLeft fills smaller values to four.
                string HHmmss_hex = (HHmmss.ToString("X")).PadLeft(4, '0');
                string MAC_address = MMDD + HHmmss_hex;

                string filename = MAC_address;
                string saveFilePath = null;
                filename = Path.ChangeExtension(filename, ".m2m2");
                // Files go in a log folder beside the executable.
                saveFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\log\\" + filename;
                save_m2m2cmd_path = saveFilePath;
                open_M2M2_Configfile(save_m2m2cmd_path);
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at create_m2m2_CmdFile****" + ex);
            }
        }
        #endregion lowtouch Config
        /// <summary>
        /// Turns the apply button and the HRM input-rate box red. btn_default_adxl_Click and
        /// saveconfig_filewrite set the apply button back to black.
        /// </summary>
        private void cmb_agc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btn_apply.ForeColor = System.Drawing.Color.Red;
                cmb_hrm_InputRate.ForeColor = System.Drawing.Color.Red;
                pnl_log_option.Select();

            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cmb_agc_SelectedIndexChanged****" + ex);
            }
        }
        /// <summary>
        /// Toggles low-touch mode. Checking it disables logging and enables the save button;
        /// unchecking does the reverse and resets control state. ConfigFileread_TaskCompleted also
        /// triggers the unchecked path.
        /// </summary>
        private void cb_lowtouch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_lowtouch.Checked)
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
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_lowtouch_CheckedChanged****" + ex);
            }
        }

        private void tb_subjectID_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int mStrLenth = tb_subjectID.MaxLength;
                // Setting Handled rejects the key, so only letters, digits and backspace reach the
                // box.
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && !(e.KeyChar == (char)Keys.Back);

                // Backspace raises the limit by one so it does not trigger the warning at full
                // length. For example, if MaxLength is 16 and the text has 16 characters, a letter
                // shows the warning and backspace does not.
                if (e.KeyChar == (char)Keys.Back)
                {
                    mStrLenth++;
                }
                if (tb_subjectID.Text.Length >= mStrLenth)
                    MetroMessageBox.Show(this, "Participant ID should be maximum of 16 characters",
                                         "Maximum characters reached", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);



            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at tb_subjectID_KeyPress****" + ex);
            }
        }

    }
}

/*
 * Menu, toolbar and window handlers for the main form, which drive a watch device through the
 * shared uarttransferclass object and the m2m2_cmd command fields. Reconnect_Watch re-opens the
 * port after a cable removal, checks the PM and PS responders, restores stream subscriptions
 * through subscribe_reconnect_cable and turns the menus back on. The DCFG and LCFG handlers write
 * a device ID into m2m2_cmd before calling Load_configuration or SetPpgLcfg, so the command object
 * must be set before each load. Most other handlers open singleton or preallocated child windows
 * and set matching "opened" flags on uarttransferclass, which other code reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VSM_Tool;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;

using System.Management;

using Analog.Views;
using Analog.DriverClasses;

using Analog.ASICBridge.UartBridge;    
using MetroFramework.Forms;

using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
namespace VSM_Tool

{
    public partial class MainWindow : MetroForm 
    {
        /// <summary>
        /// Runs only when uarttransferclass says the cable was removed; otherwise it just reports
        /// that the device is already connected. It then reconnects the port, waits, powers USB and
        /// pings PM and PS. Once the cable shows as connected it clears buffers, restores the log
        /// window and subscriptions, and re-enables the menus that a cable removal disables.
        /// </summary>
        public void Reconnect_Watch()
        {
            
            Cursor.Current = Cursors.WaitCursor;

           this.toolStripStatusLabel1.Text="Reconnecting...";

          if(uarttransferclass.is_cable_removed)
          {
              // port_reconnect is expected to update is_cable_connected, which is read right after
              // it to decide whether to go on.
              this.connect.port_reconnect();
             if(!uarttransferclass.is_cable_connected)
             {

                toolStripStatusLabel1.Text = "Reconnect Cable";
                MetroFramework.MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
             }
          

            // Blocks the UI thread for 3000 ms before USB power is enabled and the pings start,
            // giving the device time after the port reopens.
            System.Threading.Thread.Sleep(3000);

            uarttransferclass.USB_pwr_enable();

            bool pm = uarttransferclass.PM_Ping();

            // A failed PM ping ends the reconnect. is_pm_failed is true only while Disconnect
            // runs, so code reached from Disconnect can tell this case from a normal disconnect.
            if (!pm)
            {
                this.is_pm_failed = true;

                MetroFramework.MetroMessageBox.Show(this, "PM is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Disconnect();

                is_pm_failed = false;

                return;
            
            }

            bool ps = uarttransferclass.PS_Ping();

            // A failed PS ping only warns; unlike the PM case, the reconnect carries on.
            if (!ps)
            {
                MetroFramework.MetroMessageBox.Show(this, "PS is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            
            }

                if (uarttransferclass.is_cable_connected)
             {
                    
                     // Set before clear_buffers and the resubscription so that code reading it
                     // treats the incoming traffic as a reconnect.
                     uarttransferclass.is_reconnect_device = true;
       
                     uarttransferclass.clear_buffers();

                     if (uarttransferclass.is_GetLogOpen)
                    {

                        uarttransferclass.log_window_unhide();
                    
                    }

                     // Subscriptions and the file-system check are restored only when a removal
                     // was started from the menu. The flag is cleared first so that a second
                     // reconnect does not repeat the work.
                     if (uarttransferclass.is_remove_initiated)
                    {
                        uarttransferclass.is_remove_initiated=false;
       
                        this.subscribe_reconnect_cable();

                        FS_Sub = LoggingWindow.Instance;

                        // FS_Status is queried before is_fs_not_started is read, so that flag
                        // reflects the device state after the reconnect.
                        bool is_recovery = uarttransferclass.FS_Status();
       
                               // When the device reports its file system as not started, the
                               // logging window checks the file size and then forces a stop, in
                               // that order.
                               if ( uarttransferclass.is_fs_not_started)
                              {
                                 FS_Sub.FS_Size_Check();

                                 FS_Sub.Force_Stop();
                          }
                    
                     }
       
                   // Returns the toggle item to its "Remove Cable" caption and re-enables the
                   // menus so they reflect the connected state.
                   removeCableToolStripMenuItem.Text = "Remove Cable";

                   viewToolStripMenuItem.Enabled = true;
       
                   logToolStripMenuItem.Enabled = true;

                   toolsToolStripMenuItem.Enabled = true;

                   loadDCFGToolStripMenuItem.Enabled = true;

                   turnOFFWatchToolStripMenuItem.Enabled = true;
                        
            }
        
             else
                  {
                    
                       MetroFramework.MetroMessageBox.Show(this, "Please connect the cable to reconnect the device", "Reconnect Cable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
       
             }
      }
            else
           {
              MetroFramework.MetroMessageBox.Show(this, "Device already in connected state", "Remove Cable", MessageBoxButtons.OK, MessageBoxIcon.Information);
       
           }

            Cursor.Current = Cursors.Default;
    }

       /// <summary>
       /// Re-subscribes battery info, then re-subscribes each stream named in FS_SUB_List that also
       /// appears in UnSub_List, and finally empties UnSub_List. Example: FS_SUB_List =
       /// ["PPG_APPLICATION", "AGC_APPLICATION"] and UnSub_List = ["PPG_APPLICATION"]; the first
       /// pass sets ApplicationType to PPG, finds it in UnSub_List and calls Stream_Sub; the second
       /// pass hits the ADP/AGC skip.
       /// </summary>
       private void subscribe_reconnect_cable()
          {

            // Battery info is subscribed on every call, even when the stream list turns out to be
            // empty.
            uarttransferclass.Bat_Info_Subscribe();
            
                  // Works on a copy of FS_SUB_List rather than the live collection.
                  string[] stringArray = new string[uarttransferclass.FS_SUB_List.Count];

                  uarttransferclass.FS_SUB_List.CopyTo(stringArray);

                  // With no names, the method returns before UnSub_List is cleared, so that list
                  // keeps its contents.
                  if(stringArray.Length<1)
                  { 
                     return;
                  }

                  // Only the names tested below change ApplicationType. Any other name leaves the
                  // value from the previous pass, or whatever m2m2_cmd held before, in place for
                  // the Contains check.
                  foreach (string temp in stringArray)
                  {
                      if (temp == "SENSORADPD_APPLICATION")
                      {

                          m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;

                        
                      }
                        if (temp == "SENSORADXL_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                        }

                        if (temp == "SYNC_DATA_ADXL_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
                        }

                        if (temp == "PPG_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION;
                           
                        }

                        if (temp == "SENSORECG_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;
                            
                        }
                        if (temp == "SENSOREDA_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                            
                        }
                        if (temp == "TEMPERATURE_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                            
                        }
                        if (temp == "PEDO_APPLICATION")
                        {
                            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION;
                           
                        }

                        // ADP and AGC entries never trigger Stream_Sub, whatever UnSub_List holds.
                        if(temp == "ADP_APPLICATION" || temp == "AGC_APPLICATION")
                        {

                            continue;
                        }
                        // Compares the enum member name with the strings in UnSub_List, so those
                        // strings must match the APPLICATION_TYPE names exactly. ApplicationType
                        // is set before Stream_Sub runs on each pass.
                        if(uarttransferclass.UnSub_List.Contains(m2m2_cmd.ApplicationType.ToString()))
                        {
                            uarttransferclass.Stream_Sub();
        
                        }
                         
                        }
                    // Emptied after the loop so the same streams are not subscribed again on the
                    // next reconnect.
                    uarttransferclass.UnSub_List.Clear();
            

            stringArray = null;
         }
        

        /// <summary>
        /// Hands the cleanup to m_views.
        /// </summary>
        public void CleanUp()
        {
            m_views.CleanUp();
        }

        /// <summary>
        /// Creates a new DebugInfo on every click and shows it modally, so the handler waits until
        /// that window closes. The flag is set before the dialog opens.
        /// </summary>
        private void debugInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uarttransferclass.is_about_window_open = true;
            this.Debuginfo = new DebugInfo();
            this.Debuginfo.ShowDialog();
        }

        /// <summary>
        /// Reuses the existing releasenote window instead of creating one, then raises it and
        /// records that it is open.
        /// </summary>
        private void releaseNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.releasenote.Show();
            this.releasenote.BringToFront();
            uarttransferclass.is_releaseNote_Opened = true;
        }

        private void cloudUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The menu caption holds the recording state: "Start Debug Record" means not recording.
        /// Any other caption does nothing.
        /// </summary>
        private void startDebugDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (startDebugDataToolStripMenuItem.Text == "Start Debug Record")
            {

                // The dialog starts in a "cfg" folder beside the executable, defaults to .txt and
                // asks before overwriting an existing file.
                saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "cfg");
                // On cancel the caption and the save flags are left unchanged, so nothing starts
                // recording.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    startDebugDataToolStripMenuItem.Text = "Stop Debug Record";
                    // The path is stored before both save flags are turned on, so recording begins
                    // with a target file already set.
                    this.uarttransferclass.save_data_path = saveFileDialog1.FileName;
                    this.uarttransferclass.is_save_enabled = true;
                    uarttransferclass.is_save = true;
                }
            }
            else if (startDebugDataToolStripMenuItem.Text == "Stop Debug Record")
            {
                 // Stopping clears both flags and restores the caption. save_data_path keeps the
                 // last file name.
                 this.uarttransferclass.is_save_enabled = false;
                 uarttransferclass.is_save = false;
                 startDebugDataToolStripMenuItem.Text = "Start Debug Record";

            }
        }

        /// <summary>
        /// CloudOption is a shared instance; setuserdata fills it before it is shown modally.
        /// </summary>
        private void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.m_options = CloudOption.Instance;
            m_options.setuserdata();
            m_options.ShowDialog();
        }

        private void UDPOptionstoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current UART connection state is copied into the options window once, when it
            // opens, and is not updated while the window stays open.
            m_udpoptions = OptionsWindowClass.Instance;
            m_udpoptions.isBoardConnected = uarttransferclass.is_UART_connected;
            m_udpoptions.Open(this);
        }

        private void EEPROMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // KeyPreview lets the EEPROM form handle key events before its child controls do.
            this.m_EEPROM.KeyPreview = true;
            m_EEPROM.Show();
            m_EEPROM.BringToFront();
            
            uarttransferclass.is_EEPROMwindow_Opened = true;
        }
        
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A relative path, resolved against the current working directory rather than the
            // executable folder.
            // Mono cannot start a folder; elsewhere than Windows the desktop's opener shows it.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "log");
            else
                Process.Start(@"log\");
        }

       

        /// <summary>
        /// Loads the 107 DCFG unless playback is running. This is the only DCFG handler here that
        /// also sets ApplicationType to ADPD; the others keep whatever ApplicationType m2m2_cmd
        /// already holds. On success, clock calibration runs before set_slot.
        /// </summary>
        private void load_107_dcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_driverclass.is_playclicked)
            {
                // With playback running, the method shows this message and does nothing else,
                // including resetting the wait cursor.
                MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
            }
            else
            {
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.RALDAREN_ADPD4100_DEVICE_ID;
                bool status  = false;
                // Load_configuration takes no arguments, so the ApplicationType and Dev_ID set
                // just above are how the chosen configuration reaches it.
                status = this.uarttransferclass.Load_configuration();

                if (status == false)
                {
                    this.toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroFramework.MetroMessageBox.Show(this, "Load 107 DCFG failed", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    uarttransferclass.Clock_calibration();

                    uarttransferclass.set_slot();

                    m_driverclass.calibrationStatus("Loaded 107 DCFG successfully ", "Load DCFG Success", m_driverclass.MESSAGE_PAUSE);
                }

                // The check marks move to this item whether the load succeeded or failed. The four
                // 107–1852 handlers clear only these four items, not load_108_dcfg or
                // load_188_dcfg.
                load_107_dcfg.Checked = true;
                load_185_dcfg.Checked = false;
                load_1851_dcfg.Checked = false;
                load_1852_dcfg.Checked = false;

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same sequence as the 107 handler, with the 185 device ID and no change to
        /// ApplicationType.
        /// </summary>
        private void load_185_dcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_driverclass.is_playclicked)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
            }
            else
            {
                m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD4100_185_2C_DEV_ID;
                bool status  = false;
                status =this.uarttransferclass.Load_configuration();
                if (status == false)
                {
                    this.toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroFramework.MetroMessageBox.Show(this, "Load 185 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    uarttransferclass.Clock_calibration();

                    uarttransferclass.set_slot();

                    m_driverclass.calibrationStatus("Loaded 185 DCFG successfully ", "Load DCFG Success", m_driverclass.MESSAGE_PAUSE);

                }
                
                load_107_dcfg.Checked = false;
                load_185_dcfg.Checked = true;
                load_1851_dcfg.Checked = false;
                load_1852_dcfg.Checked = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same sequence as the 185 handler, with the 1851 device ID. Here Dev_ID is set after the
        /// status variable is declared, which makes no difference.
        /// </summary>
        private void load_1851_dcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_driverclass.is_playclicked)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
            }
            else
            {
                bool status = false;
                m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD410D_185_1d_DEV_ID;
                status = this.uarttransferclass.Load_configuration();
                if (status == false)
                {
                    this.toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroFramework.MetroMessageBox.Show(this, "Load 1851 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    uarttransferclass.Clock_calibration();

                    uarttransferclass.set_slot();

                    m_driverclass.calibrationStatus("Loaded 1851 DCFG successfully ", "Load DCFG Success", m_driverclass.MESSAGE_PAUSE);

                }

                load_107_dcfg.Checked = false;
                load_185_dcfg.Checked = false;
                load_1851_dcfg.Checked = true;
                load_1852_dcfg.Checked = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same sequence as the 1851 handler, with the 1852 device ID.
        /// </summary>
        private void load_1852_dcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_driverclass.is_playclicked)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
            }
            else
            {
                bool status = false;
                m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD410E_185_1E_DEV_ID;
                status = this.uarttransferclass.Load_configuration();
                if (status == false)
                {
                    this.toolStripStatusLabel1.Text = "Load configuration failed";
                    MetroFramework.MetroMessageBox.Show(this, "Load 1852 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    uarttransferclass.Clock_calibration();

                    uarttransferclass.set_slot();

                    m_driverclass.calibrationStatus("Loaded 1852 DCFG successfully ", "Load DCFG Success", m_driverclass.MESSAGE_PAUSE);

                }

                load_107_dcfg.Checked = false;
                load_185_dcfg.Checked = false;
                load_1851_dcfg.Checked = false;
                load_1852_dcfg.Checked = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Blocked while playback runs. SetPpgLcfg is called the same way by all four LCFG
        /// handlers, so the menu choice changes only the check marks and the confirmation text.
        /// </summary>
        private void load_107_lcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_driverclass.is_playclicked)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
            }
            else
            {
                uarttransferclass.SetPpgLcfg();

                load_107_lcfg.Checked = true;
                load_185_lcfg.Checked = false;
                load_108_lcfg.Checked = false;
                load_188_lcfg.Checked = false;

                m_driverclass.calibrationStatus("Loaded 107 LCFG successfully ", "Load LCFG Success", m_driverclass.MESSAGE_PAUSE);

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Identical to the 107 LCFG handler except for which item is checked and the message text.
        /// </summary>
        private void load_185_lcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_driverclass.is_playclicked)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Load Configuration");
            }
            else
            {
                uarttransferclass.SetPpgLcfg();

                load_107_lcfg.Checked = false;
                load_185_lcfg.Checked = true;
                load_108_lcfg.Checked = false;
                load_188_lcfg.Checked = false;

                m_driverclass.calibrationStatus("Loaded 185 LCFG successfully ", "Load LCFG Success", m_driverclass.MESSAGE_PAUSE);

                Cursor.Current = Cursors.Default;
            }
        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void MainWindow_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fades the form in after MainWindow_Resize sets Opacity to 0. WinForms clamps Opacity at
        /// 1.0, so the ticks give 0.3, 0.6, 0.9 and then 1.0, and later ticks leave it there.
        /// </summary>
        private void animate_timer_Tick(object sender, EventArgs e)
        {
            this.Opacity += 0.3;
        }

        /// <summary>
        /// Only a return to the Normal state starts the fade. Minimize and maximize leave the
        /// opacity as it is.
        /// </summary>
        private void MainWindow_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                
               Console.WriteLine("Normal");
                   this.Opacity = 0;
                   animate_timer.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the device ID label to the clipboard. Clipboard.SetText throws on an empty
        /// string, so this needs a device ID to be shown. The tooltip appears over the sensor-name
        /// label for 2000 ms.
        /// </summary>
        private void ts_copy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.ts_lbldeviceID.Text);
            ToolTip tip = new ToolTip();
            tip.Show("Device ID copied", this.lbl_sensorname, 2000);
        }

        private void fileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }

        private void dCFGToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each click shows and raises the same logging window.
        /// </summary>
        private void fSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The logging window is a shared instance, so this reuses the same window across clicks.
            FS_Sub = LoggingWindow.Instance;
            FS_Sub.Show();
            // ReadRegister runs only the first time the window is opened in a session, because the
            // flag is set just after and is not cleared here.
            if (uarttransferclass.is_Logging_opened == false)
            {
                FS_Sub.ReadRegister();
            }
            uarttransferclass.is_Logging_opened = true;
            FS_Sub.BringToFront();
            // The file-system retrieval runs once after each new connection. Clearing
            // Connection_Established keeps later clicks from fetching again.
            if(Connection_Established==true)
            {
                FS_Sub.FS_Retrieve();

                Connection_Established = false;
            }
           
        }

        /// <summary>
        /// Selects the ADPD application, empties sensor_list, then starts the sensor. Clearing
        /// first means the list holds only what comes after this start.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            this.m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION; //enable adpd app
            this.uarttransferclass.sensor_list.Clear();
                this.uarttransferclass.Sensor_Start();
        }

        /// <summary>
        /// Only empties sensor_list and sends nothing to the device.
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)
        {
            this.uarttransferclass.sensor_list.Clear();
        }

        /// <summary>
        /// Restart here means Disconnect alone; the bool it returns is not used.
        /// </summary>
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool Status = this.Disconnect();
        }

        /// <summary>
        /// Loads the 108 DCFG without the playback check that the 107–1852 handlers make. On
        /// success it shows a plain message box instead of m_driverclass.calibrationStatus. It
        /// clears all six DCFG check marks before setting its own.
        /// </summary>
        private void load_108_dcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool status = false;

            // Only Dev_ID changes; ApplicationType stays as the previous command left it.
            m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.RALDAREN_ADPD4100_8_DEVICE_ID;
          
            status = this.uarttransferclass.Load_configuration();
            
            if (status == false)
            {
                this.toolStripStatusLabel1.Text = "Load configuration failed";
                MetroFramework.MetroMessageBox.Show(this, "Load 108 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                uarttransferclass.Clock_calibration();

                uarttransferclass.set_slot();

                MetroFramework.MetroMessageBox.Show(this, "Loaded 108 DCFG successfully ", "Load DCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            load_107_dcfg.Checked = false;
            load_185_dcfg.Checked = false;
            load_1851_dcfg.Checked = false;
            load_1852_dcfg.Checked = false;
            load_108_dcfg.Checked = true;
            load_188_dcfg.Checked = false;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same as the 108 handler with the 188 device ID; all six DCFG check marks are updated.
        /// </summary>
        private void load_188_dcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool status = false;

            m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD4101_1_188_DEV_ID;

            status = this.uarttransferclass.Load_configuration();

            if (status == false)
            {
                this.toolStripStatusLabel1.Text = "Load configuration failed";
                MetroFramework.MetroMessageBox.Show(this, "Load 188 DCFG failed ", "Load DCFG Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                uarttransferclass.Clock_calibration();

                uarttransferclass.set_slot();

                MetroFramework.MetroMessageBox.Show(this, "Loaded 188 DCFG successfully ", "Load DCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            load_107_dcfg.Checked = false;
            load_185_dcfg.Checked = false;
            load_1851_dcfg.Checked = false;
            load_1852_dcfg.Checked = false;
            load_108_dcfg.Checked = false;
            load_188_dcfg.Checked = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same SetPpgLcfg call as the other LCFG handlers, without a playback check, and confirmed
        /// with a plain message box.
        /// </summary>
        private void load_108_lcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            uarttransferclass.SetPpgLcfg();

            load_107_lcfg.Checked = false;
            load_185_lcfg.Checked = false;
            load_108_lcfg.Checked = true;
            load_188_lcfg.Checked = false;

            MetroFramework.MetroMessageBox.Show(this, "Loaded 108 LCFG successfully ", "Load LCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same as the 108 LCFG handler except for the checked item and the message text.
        /// </summary>
        private void load_188_lcfg_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            uarttransferclass.SetPpgLcfg();

            load_107_lcfg.Checked = false;
            load_185_lcfg.Checked = false;
            load_108_lcfg.Checked = false;
            load_188_lcfg.Checked = true;

            MetroFramework.MetroMessageBox.Show(this, "Loaded 188 LCFG successfully ", "Load LCFG Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            Cursor.Current = Cursors.Default;
        }

        private void button1_Click_4(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reuses the existing converter window and records that it is open so other code can test
        /// the flag.
        /// </summary>
        private void logConverterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.converter.Show();
            converter.BringToFront();
            uarttransferclass.is_converter_Opened = true;
        }

        /// <summary>
        /// Standard WinForms dispose pattern: the designer's component container is released only
        /// on an explicit dispose and only if it was created. The base class is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}

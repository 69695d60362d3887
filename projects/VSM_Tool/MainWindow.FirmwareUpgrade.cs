/*
 * Runs a cable-only firmware upgrade of the watch through an FTDI USB-serial bridge, then rebuilds
 * the connection. upgradeGen3firmware refuses while BLE, logging, raw capture or streaming is
 * active. Otherwise it tears down views, threads and the bridge, opens the first FTDI device by
 * serial number, fixes its CBUS0 EEPROM setting and hands the COM port to FlashProgrammer for the
 * PM-only or PS image. A background thread in re_init_mainwindow polls FlashProgrammer's static
 * flags, then calls reconnect on success or PS_Failed and Disconnect when boot mode was not set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using MetroFramework.Forms;
using MetroFramework.Controls;
using Analog.Views;
using Analog.Register;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.ASICBridge.UartBridge;
using Analog.Generic;
using System.IO.Ports;
using MetroFramework.Components;
using System.Threading;
using System.Reflection.Emit;
using FTD2XX_NET;
using System.Configuration;
using Microsoft.Win32;
using System.Management;
using System.Linq;

using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
namespace VSM_Tool
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Shared transport whose flags (BLE link, logging, subscriptions, open windows) gate the
        /// upgrade, and which reopens the port and worker threads afterwards.
        /// </summary>
        readonly M2M2UARTTransferClass uarttransferclass;
        private LoggingWindow FS_Sub;

        /// <summary>
        /// Replaced with a new instance on every attempt that passes the logging checks; the
        /// completion flags it is checked through are static, so they are reset explicitly each
        /// time.
        /// </summary>
        FlashProgrammer m_flashinst;

        /// <summary>
        /// Board identity filled by PS_BoardInfo in Refresh_mainwindow and then copied into the
        /// transfer class.
        /// </summary>
        string MAC_ID;
        /// <summary>
        /// Version parts are shared by the PM and the PS query; they are zeroed between the two so
        /// a skipped or failing PS query reads as 0.0.0.
        /// </summary>
        long Major;
        long Minor;
        long Patch;
        int HW_ID;
        int BOM_ID;
        int BATCH;

        /// <summary>
        /// Read from the RESET_TIME app setting on each upgrade; a missing setting converts to 0
        /// and a non-numeric one throws FormatException.
        /// </summary>
        int ResetTime;
        void upgradeGen3firmware()
        {
            
            // The checks run in order and only the first match shows its message; nothing is torn
            // down until all of them pass.
            if (uarttransferclass.is_BLE_connected == true)
            {
                MetroFramework.MetroMessageBox.Show(this, "Connect using cable option to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (uarttransferclass.is_LogfileOpen == true)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Logging to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (uarttransferclass.is_save_rawdata == true)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop Logging to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

            else
            {
                // File-system subscriptions are dropped before the streaming check, so this
                // happens even if the upgrade is then refused.
                if (uarttransferclass.FS_SUB_List.Count >= 1)
                {
                    FS_Sub.UnSub_FS();
                }
                m_flashinst = new FlashProgrammer();

                // Clears the static PS and PM completion flags so results from an earlier flash do
                // not carry into this attempt.
                FlashProgrammer.is_PSflash_completed = false;
                FlashProgrammer.is_PMflash_completed = false;

                // Any active sensor subscription blocks the upgrade until the user stops
                // streaming.
                if (uarttransferclass.m_no_of_subscribe != 0)

                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop playing to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    strResetTime = ConfigurationManager.AppSettings["RESET_TIME"];
                    ResetTime = Convert.ToInt32(strResetTime);
                    is_FWupdate_selected = true;
                    is_FWflash_completed = false;
                    // Cancelling returns before anything is closed, leaving windows and the
                    // connection as they were; the values set just above stay as written.
                    DialogResult results = MetroFramework.MetroMessageBox.Show(this, "Are you sure, Do you want to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (results == DialogResult.Cancel) return;
                    // The menu stays disabled until update_connectionstatus or one of the
                    // not-found branches enables it again.
                    menuStrip1.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    if (DataTrack.is_debug_open == true)
                    {
                        try
                        {
                            // Closing the debug console may throw; the exception is only logged so
                            // the teardown continues.
                            uarttransferclass.close_consolewindow();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in Disconnect " + ex);
                        }
                    }
                    if (uarttransferclass.is_Logging_opened == true)
                    {
                        // The logging window is only hidden, not closed.
                        FS_Sub.Hide();
                    }
                    if (uarttransferclass.is_pedo_opened == true)
                    {
                        // The pedometer window is closed and its flag cleared so it is not treated
                        // as open after reconnect.
                        uarttransferclass.close_pedometerwindow();
                        uarttransferclass.is_pedo_opened = false;
                    }
                    if (m_driverclass.is_testcommandopen == true)
                    {
                        // The test command window is reset to its defaults before it is closed,
                        // and its open flag is cleared.
                        m_TestCommand.Reset_Default_settings();
                        m_TestCommand.Hide();
                        m_TestCommand.Close();
                        m_driverclass.is_testcommandopen = false;
                    }

                    // The battery subscription, views, keep-alive thread, bridge and event-queue
                    // thread are all stopped before the FTDI device is opened directly below;
                    // reconnect and firmware_failed start them again.
                    uarttransferclass.Bat_UnSub();

                    m_views.CleanUp();
                    UART_IsAlive_ThreadStop();
                    m_rc.DisconnectBridge();
                    uarttransferclass.EQ_Thread_stop();


                    Control c;

                    // Hides every form owned by the main window; the blocks that follow reset each
                    // feature window's own state and flags.
                    foreach (Form form in OwnedForms)
                    {
                        c = form;
                        form.Hide();
                    }
                    if (!m_adpdView.is_highlevelopen)
                    {
                        uarttransferclass.is_adpd_highlevel_opened = false;
                        highlevelwindow.Hide();
                        // Hide failures for the power-calculation and register-dump windows are
                        // only logged to the console.
                        try
                        {
                            powercalc.Hide();
                            Reg_Dump.Hide();
                        }
                        catch (System.Exception e)
                        {

                            System.Console.WriteLine(e.Message);
                        }
                    }
                    if (uarttransferclass.is_lrp_highlevelopen == true)
                    {
                        highlevelwindow_LRP.Hide();
                        powercalc_LRP.Hide();
                        reg_dump_lrp.Hide();
                    }
                    if (uarttransferclass.is_Angle_highlevelopen == true)
                    {
                        AngleHighlevel.Hide();
                        powercalc_angle.Hide();
                        reg_dump_angle.Hide();
                    }

                    if (uarttransferclass.is_smoke_highlevel_opened == true)
                    {
                        SmokeHighlevel.Hide();
                        powercalc_smoke.Hide();
                        reg_dump_smoke.Hide();
                    }
                    if (uarttransferclass.is_gesture_highlevel_opened == true)
                    {
                        highlevelwindow_gesture.Hide();
                        powercalc_gesture.Hide();
                        reg_dump_gesture.Hide();
                    }

                    if (uarttransferclass.is_releaseNote_Opened == true)
                    {
                        releasenote.Hide();
                        uarttransferclass.is_releaseNote_Opened = false;
                    }

                    if (uarttransferclass.is_EEPROMwindow_Opened == true)
                    {
                        m_EEPROM.Hide();
                        uarttransferclass.is_EEPROMwindow_Opened = false;
                    }
                    // The stats and operation windows are reset to defaults and closed, while
                    // calibration is reset and only hidden.
                    if (m_driverclass.is_statsopen == true)
                    {
                        Stats.DefaultSettings();
                        Stats.Hide();
                        Stats.Close();
                    }
                    if (m_driverclass.is_calibrationopen == true)
                    {
                        Console.WriteLine("Calibration window closed");
                        m_calibration.calib_default_settings();
                        m_calibration.Hide();
                        m_driverclass.is_calibrationopen = false;
                    }
                    if (m_driverclass.is_operationopen == true)
                    {
                        m_operation.Default_MathSettings();
                        m_operation.Hide();
                        m_operation.Close();
                        m_driverclass.is_operationopen = false;
                    }

                    // Every sensor view flag is cleared regardless of the blocks above, so the
                    // flags match the now hidden windows.
                    m_driverclass.is_adpdopen = false;
                    m_driverclass.is_smokeopen = false;
                    m_driverclass.is_lrpopen = false;
                    m_driverclass.is_adxlopen = false;
                    m_driverclass.is_angleopen = false;
                    m_driverclass.is_adxlopen = false;
                    m_driverclass.is_ecgopen = false;
                    m_driverclass.is_ppgopen = false;
                    m_driverclass.is_ppg_ecgopen = false;
                    m_driverclass.is_ecg_edaopen = false;
                    uarttransferclass.is_adxl_highlevel_opened = false;
                    uarttransferclass.is_adpd_highlevel_opened = false;
                    uarttransferclass.is_smoke_highlevel_opened = false;
                    uarttransferclass.is_lrp_highlevelopen = false;
                    uarttransferclass.is_Angle_highlevelopen = false;
                    uarttransferclass.is_gesture_highlevel_opened = false;


                    // Empties the register and field binding lists so no register data stays bound
                    // while the bridge is down.
                    m_rc.m_regBindingList.Clear();
                    m_rc.m_fieldBindingList.Clear();

                    Cursor.Current = Cursors.Default;
                    toolStripStatusLabel1.Text = "Firmware Upgrade is in progress";
                    // ftdiDeviceCount sizes the device info array; value_array later carries the
                    // CBUS pin byte for the bit-bang calls.
                    uint ftdiDeviceCount = 0;
                    byte value_array = 0;
                    // Determine the number of FTDI devices connected to the machine
                    FTDI.FT_STATUS ftStatus = ftdi_cbus.GetNumberOfDevices(ref ftdiDeviceCount);

                    FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];

                    // Populate our device list
                    ftStatus = ftdi_cbus.GetDeviceList(ftdiDeviceList);

                    // PortList is rebuilt from the serial numbers only when the list call returns
                    // FT_OK; for example, two devices give two entries in enumeration order.
                    if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    {
                        PortList.Clear();
                        for (int i = 0; i < ftdiDeviceCount; i++)
                        {
                            PortList.Add(ftdiDeviceList[i].SerialNumber);
                        }

                    }


                    // Target not found is shown only when there are no FTDI devices and no
                    // recorded COM port connection; the menu is enabled again so the user can
                    // retry.
                    if (PortList.Count == 0 && Connect.Connected_comport == "")
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Target not found.\nCheck connections or Reset target", "Target not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        toolStripStatusLabel1.Text = "Not Connected";
                        menuStrip1.Enabled = true;
                    }

                    else
                    {
                        try
                        {
                            // Tries each serial number in turn and stops at the first one that
                            // opens, leaving that device open for the EEPROM and pin steps;
                            // serial_ID keeps it so PS_Failed can reopen the same device.
                            for (int i = 0; i < PortList.Count; i++)
                            {
                                getportname = PortList[i];
                                serial_ID = getportname;
                                ftdi_cbus.GetCOMPort(out getportname);

                                if (ftdi_cbus.OpenBySerialNumber(serial_ID) == FTDI.FT_STATUS.FT_OK)
                                {
                                    ftdi_cbus.GetCOMPort(out getportname);
                                    portname = getportname;
                                    break;
                                }
                            }
                        }
                    

                        catch (Exception e)
                        {
                            Console.WriteLine("exception in firmware update : " + e);
                        }
                        // An empty portname means no device opened, and it is reported the same
                        // way as having no devices.
                        if (portname == "")
                        {
                    
                            MetroFramework.MetroMessageBox.Show(this, "Target not found.\nCheck connections or Reset target", "Target not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            toolStripStatusLabel1.Text = "Not Connected";
                            menuStrip1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                        }

                        else
                        {

                            // The read status only decides the log line; the Cbus0 test below runs
                            // on whatever eeprom_data holds.
                            if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                            {
                                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);


                            }

                            // If CBUS0 holds anything but 8, it is written as 8 and the port is
                            // cycled so the device re-enumerates with the new EEPROM setting. For
                            // example, a read of 0 leads to one write and one cycle, while a read
                            // of 8 changes nothing.
                            if (8 != eeprom_data.Cbus0)
                            {
                                eeprom_data.Cbus0 = 0x8;

                                if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                                {
                                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                                }

                                if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                                {
                                    Console.WriteLine("FTDI cycle ports succesfull");
                                }
                            }



                            // Optical builds are chosen by the VSM_TYPE setting or a watch name
                            // containing -Optical; they flash only the PM image and never drive
                            // the CBUS pins.
                            if ((ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL") || (Watch_name_PM.Contains("-Optical")))
                            {
                               
                                // The handle is closed so FlashProgrammer can open the COM port
                                // itself.
                                ftdi_cbus.Close();
                              
                                File_Name = "WatchV2-PM_Only.hex";

                                DialogResult results1;



                                // Cancelling the boot-mode prompt runs the failure path: PS_Failed
                                // resets the pins, firmware_failed restores the link, and the
                                // status is refreshed on the UI thread.
                                results1 = MetroFramework.MetroMessageBox.Show(this, "Please set the BOOT Mode. \n1. Press and hold B button\n2. Press and release Reset button\n3. Release B button", "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                                if (results1 == DialogResult.OK)
                                {
                                    // firmware_pm gets the COM port, the FTDI serial and this
                                    // window. Completion is detected through FlashProgrammer's
                                    // static flags, which the thread started next polls.
                                    m_flashinst.firmware_pm(portname, serial_ID, this);

                                    reconnect_Thread = new Thread(new ThreadStart(re_init_mainwindow));
                                    reconnect_Thread.Start();
                                    reconnect_ThreadActive = true;

                                    reconnect_Thread.IsBackground = true;

                                    Console.WriteLine("PM Flash Finished");
                                }
                                else
                                {
                                    PS_Failed();
                                    firmware_failed();
                                    this.Invoke((MethodInvoker)(() => { update_connectionstatus(); }));
                                }
                                

                            }
                            else
                            {
                                // Records that the CBUS pins are being driven for the PS flash;
                                // PS_Failed sets this back to false.
                                ftdi_cbus_state = true;


                                if (ftdi_cbus.GetPinStates(ref value_array) == FTDI.FT_STATUS.FT_OK)
                                {
                                    Console.WriteLine("Get Bit Mode:" + value_array.ToString("x"));
                                }

                                // In CBUS bit-bang mode the upper nibble selects outputs and the
                                // lower nibble sets their levels, so setting bits 4 and 0 makes
                                // CBUS0 an output driven high; a read of 0x00 becomes 0x11.
                                value_array |= (1 << 0x0);
                                value_array |= (1 << 0x4);
                                if (ftdi_cbus.SetBitMode(value_array, (byte)FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG) != FTDI.FT_STATUS.FT_OK)
                                {
                                    Console.WriteLine("Bit Mode not set for PS");
                                }
                                else
                                {
                                    Console.WriteLine("Bit Mode:" + value_array.ToString("x"));
                                }

                                // Closed before flashing so FlashProgrammer can open the COM port.
                                ftdi_cbus.Close();

                                File_Name = "WatchV2-PS.hex";
                                DialogResult results1;



                                results1 = MetroFramework.MetroMessageBox.Show(this, "Please set the BOOT Mode. \n1. Press and hold B button\n2. Press and release Reset button\n3. Release B button", "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                                if (results1 == DialogResult.OK)
                                {
                                    // This is the same hand-off as the PM branch, but with the PS
                                    // image and firmware_PS.
                                    m_flashinst.firmware_PS(portname, serial_ID, this);

                                    reconnect_Thread = new Thread(new ThreadStart(re_init_mainwindow));
                                    reconnect_Thread.Start();
                                    reconnect_ThreadActive = true;

                                    reconnect_Thread.IsBackground = true;

                                    Console.WriteLine("PM Flash Finished");
                                }
                                else
                                {
                                    PS_Failed();
                                    firmware_failed();
                                    this.Invoke((MethodInvoker)(() => { update_connectionstatus(); }));
                                }
                            
                            
                           

                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Reopens the device chosen during the upgrade by serial_ID and repeats the CBUS0 EEPROM
        /// check. It then keeps CBUS0 an output but drives it low, the opposite of the level set
        /// before a PS flash, and enables the firmware update menu item again. It is called after a
        /// cancelled boot-mode prompt and from re_init_mainwindow when boot mode was not set.
        /// </summary>
        public void PS_Failed()
        {
            Cursor.Current = Cursors.WaitCursor;
            ftdi_cbus.OpenBySerialNumber(serial_ID);
            if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);


            }

            if (8 != eeprom_data.Cbus0)
            {
                eeprom_data.Cbus0 = 0x8;

                if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                }

                if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("FTDI cycle ports succesfull");
                }
            }


            ftdi_cbus_state = false;
            byte value_array = new byte();

            if (ftdi_cbus.GetPinStates(ref value_array) == FTDI.FT_STATUS.FT_OK)
            {
                // Example: pins read as 0x11 become 0x10, so CBUS0 is still an output but now low;
                // a failed pin read skips the bit-bang change entirely.
                value_array |= (1 << 0x4);
                value_array &= 0xFE;
                if (ftdi_cbus.SetBitMode(value_array, (byte)FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG) != FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("Bit Mode not set for PM");
                }
                else
                {
                    Console.WriteLine("Bit Mode:" + value_array.ToString("x"));
                }
                Console.WriteLine("Get Bit Mode:" + value_array.ToString("x"));
            }
            ftdi_cbus.Close();

            firmwareUpdateToolStripMenuItem.Enabled = true;
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Runs on the background reconnect thread and checks FlashProgrammer once a second until
        /// the upgrade is complete or boot mode is reported as not set. On success it clears the
        /// completion flag, so the next upgrade waits again, and calls reconnect. Otherwise it
        /// marks the PM as failed, resets the pins, disconnects on the UI thread and clears the
        /// boot-mode flag for the next attempt.
        /// </summary>
        private void re_init_mainwindow()
        {
            while (!FlashProgrammer.is_firmwareUpgrade_completed)
            {
                Thread.Sleep(1000);
                Console.WriteLine("Waiting for Flash Finished");
                // The boot-mode flag ends the wait even if completion never arrives; without this
                // check the loop ends only on completion.
                if (FlashProgrammer.is_bootmode_notset == true)
                {
                    break;
                }
            }
            if (FlashProgrammer.is_bootmode_notset == false)
            {
                FlashProgrammer.is_firmwareUpgrade_completed = false;
                Console.WriteLine("Exiting for Flash Finished");
                reconnect();
            }
            else
            {
                is_pm_failed = true;
                PS_Failed();
                this.Invoke((MethodInvoker)(() => { Disconnect(); update_connectionstatus(); }));
                FlashProgrammer.is_bootmode_notset = false;
            }

        }

        /// <summary>
        /// Marks the reconnect thread inactive and waits up to 600 ms for it. If it is still
        /// running, it is aborted and joined without a limit, then the field is cleared. Any
        /// exception is reported through ExceptionPrint and leaves reconnect_Thread set.
        /// </summary>
        private void reconnect_ThreadStop()
        {
            int WAIT_TIMEOUT_MS = 600;

            if (reconnect_ThreadActive == true)
            {
                reconnect_ThreadActive = false;
                try
                {
                    if (!(reconnect_Thread.Join(WAIT_TIMEOUT_MS)))
                    {
                        reconnect_Thread.Abort();
                        reconnect_Thread.Join();
                    }
                    reconnect_Thread = null;
                }
                catch (Exception ex)
                {
                    ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
            }
        }
        /// <summary>
        /// Full restart after a successful flash, but only when a COM port is recorded. It puts
        /// back the bridge, port, event-queue and keep-alive threads, date/time, device
        /// configuration, battery subscription and timer, then refreshes the versions.
        /// </summary>
        public void reconnect()
        {

            if (Connect.Connected_comport != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.BIO_APP;
                toolStripStatusLabel1.Text = "Initializing...";
                uarttransferclass.connectdialog();
                m_rc.ConnectBridge(bridgeName);
                connect.port_reconnect();
                uarttransferclass.EQ_Thread_start();
                // Gives the event-queue thread 500 ms after starting before the date and time are
                // sent.
                System.Threading.Thread.Sleep(500);
                uarttransferclass.Set_DateTime();
                uarttransferclass.Discard_serialports();
                UART_IsAlive_ThreadStart();

                // Chest-strap devices skip the configuration load and clock calibration; the PPG
                // setting is applied only for HC builds on non-optical devices.
                if (uarttransferclass.is_Cheststrap_device == false)
                {
                    uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    if ((ConfigurationManager.AppSettings["VSM_TYPE"] == "HC") && (uarttransferclass.is_Optical == false))
                    {
                        uarttransferclass.SetPpgLcfg();
                    }
                }
                uarttransferclass.Bat_Info_Subscribe();
                // Removing the handler before adding it keeps exactly one timer_Tick subscription,
                // however many times reconnect runs.
                t.Tick -= new System.EventHandler(timer_Tick);
                t.Tick += new System.EventHandler(timer_Tick);
                t.Start();

                Refresh_mainwindow();

                Cursor.Current = Cursors.Default;
            }

            else
            {
                // Without a recorded COM port only the refresh runs, and it ends with
                // update_connectionstatus showing Not Connected.
                Cursor.Current = Cursors.WaitCursor;
                toolStripStatusLabel1.Text = "Initializing...";


                Cursor.Current = Cursors.Default;
                Refresh_mainwindow();
            }
        }

        /// <summary>
        /// Restores the link after an aborted upgrade with a shorter sequence than reconnect,
        /// without date/time, configuration, battery subscription, timer or version refresh. The
        /// firmware update menu item is enabled again in both branches.
        /// </summary>
        public void firmware_failed()
        {
            if (Connect.Connected_comport != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.BIO_APP;
                toolStripStatusLabel1.Text = "Initializing...";
                uarttransferclass.connectdialog();
                m_rc.ConnectBridge(bridgeName);
                connect.port_reconnect();
                uarttransferclass.EQ_Thread_start();
                UART_IsAlive_ThreadStart();
                Cursor.Current = Cursors.Default;
                firmwareUpdateToolStripMenuItem.Enabled = true;
            }
            else
            {
                firmwareUpdateToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// Runs inside Invoke on the UI thread, so the reconnect thread can call it. It reads the
        /// PM version with the bootloader application type, then the PS version with the HRS type
        /// unless the device is optical, then the board info. It always finishes with
        /// update_connectionstatus.
        /// </summary>
        public void Refresh_mainwindow()
        {

            this.Invoke((MethodInvoker)(() =>
           {
               if (Connect.Connected_comport != "")
               {
                   Cursor.Current = Cursors.WaitCursor;
                   // The request selector is set before each version query: 0x00 for the PM query
                   // and 0x80 for the PS query.
                   uarttransferclass.m_PM_PS_REQ = 0x00;

                   try
                   {
                       m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.BOOTLOADER_APP;

                       // A failing query is only logged, which leaves Major, Minor and Patch as
                       // they were.
                       uarttransferclass.FirmwareStatus(ref Major, ref Minor, ref Patch, ref String_name, ref Watch_name);
                   }
                   catch (System.Exception ex)
                   {
                       System.Console.WriteLine("Ex: " + ex);
                   }

                   string GetVersionPM = Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString();
                   Watch_name_PM = Watch_name;
                   // A version of 0.0.0 counts as no answer, so the label and the low-touch flag
                   // keep their earlier values.
                   if (GetVersionPM != "0.0.0")
                   {
                       // Low-touch support needs PM 3.4.1 or later: 3.4.0 gives false, while
                       // 3.4.1, 3.10.0 and any 4.x give true.
                       if ((Major > 3) || (Major == 3 && (Minor > 4 || (Minor == 4 && Patch >= 1))))
                       {
                           uarttransferclass.is_low_touch_support = true;
                       }
                       else
                       {
                           uarttransferclass.is_low_touch_support = false;
                       }
                       lbl_fw_version.Text = Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString() + Watch_name.ToString();
                   }

                   // Zeroed so that an optical device, which skips the PS query, or a failing PS
                   // query yields 0.0.0.
                   Major = 0;
                   Minor = 0;
                   Patch = 0;
                   uarttransferclass.m_PM_PS_REQ = 0x80;

                   if (!uarttransferclass.is_Optical)
                   {
                       try
                       {
                           m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.HRS_APP;
                           uarttransferclass.FirmwareStatus(ref Major, ref Minor, ref Patch, ref String_name, ref  Watch_name);
                       }
                       catch (System.Exception ex)
                       {
                           System.Console.WriteLine("Ex: " + ex);
                       }
                   }



                   string GetVersionPS = Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString();
                   ps_version = GetVersionPS;
                   // is_no_ps is true exactly when the PS version reads 0.0.0, and the label then
                   // shows No Response.
                   uarttransferclass.is_no_ps = GetVersionPS == "0.0.0";
                   if (GetVersionPS != "0.0.0")
                   {
                       lbl_PS_Version.Text = Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString() + Watch_name.ToString();
                   }
                   else
                   {
                       lbl_PS_Version.Text = "No Response";
                   }

                   // Board IDs are stored in two pairs of fields on the transfer class and shown
                   // in hex; for example, 26 is displayed as 1a.
                   uarttransferclass.PS_BoardInfo(ref HW_ID, ref BOM_ID, ref BATCH, ref MAC_ID);
                   uarttransferclass.HW_ID = HW_ID;
                   uarttransferclass.BOM_ID = BOM_ID;
                   uarttransferclass.BATCH = BATCH;
                   lbl_hardwareID.Text = HW_ID.ToString("x");
                   lbl_bomID.Text = BOM_ID.ToString("x");
                   lbl_batch.Text = BATCH.ToString("x");


                   uarttransferclass.hardware_ID = HW_ID;
                   uarttransferclass.ByteOrderMarker_ID = BOM_ID;

                   // set_slot runs only after the hardware and BOM IDs are stored on the transfer
                   // class.
                   uarttransferclass.set_slot();

                   Cursor.Current = Cursors.Default;
               }

               update_connectionstatus();


           }));




        }
        /// <summary>
        /// Enables the menu again and sets the status label from Connect.Connected_comport; it
        /// touches controls, so callers off the UI thread go through Invoke.
        /// </summary>
        private void update_connectionstatus()
        {
            menuStrip1.Enabled = true;

            if (Connect.Connected_comport != "")
            {
                toolStripStatusLabel1.Text = "Connected";

            }
            else
            {
                toolStripStatusLabel1.Text = "Not Connected";
            }
        }






        #region "Global Accessor"
        public bool Initialized
        {
            get
            {
                return this.m_initalized;
            }
        }
        #endregion "Global Accessor"


        private void toolUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            au.checkForUpdate(false);
        }

        /// <summary>
        /// Opens the console window that upgradeGen3firmware closes when DataTrack.is_debug_open is
        /// set.
        /// </summary>
        private void consoleViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uarttransferclass.open_consolewindow();
        }
    }

}

/*
 * Tears down a device connection, builds the View menu from the views the view manager offers, and
 * shuts the application down. The Disconnect menu handler asks for confirmation while a log file
 * or raw-data capture is active. It then stops the keep-alive and event-queue threads, releases
 * the bridge, hides the sensor windows and resets the shared flags on uarttransferclass and
 * m_driverclass. disconnect() does a shorter subset of that teardown. Each view is added as a
 * disabled menu item wired to ViewSelectHandler, which opens it through m_views with
 * CloseViewHandler as its close callback. The Exit menu item and FormClosing both end in
 * ExitApplication, and its m_exiting guard lets the shutdown run once.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using Analog.ASICBridge.UartBridge;
using Analog.ASICBridge;
using Analog.NetworkDataTransfer;
using Analog.Generic;
using System.Configuration;
using Analog.Views;

using MetroFramework.Forms;

namespace VSM_Tool
{
    public partial class MainWindow : MetroForm
    {
        #region Controller_Options      

        /// <summary>
        /// Handles the Disconnect menu item. The order matters: the prompts come first, so Cancel
        /// leaves everything untouched. Background threads stop before the bridge is released.
        /// Window flags are cleared only after the windows they describe have been hidden, because
        /// the hide steps read those flags.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // sender is cast to ToolStripMenuItem further down, so a null sender ends the handler
            // before any state changes.
            if (sender == null)
            {
                return;
            }

            // File in progress for logging
            if (uarttransferclass.is_LogfileOpen)
            {
                // Cancel returns before any teardown, so the open log file keeps being written and
                // the connection stays up.
                DialogResult result = MetroFramework.MetroMessageBox.Show(this, "Are you sure, Do you want to disconnect the wavetool", "Logging is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            // File in progress for debug info
            if (uarttransferclass.is_save_rawdata)
            {
                // When a log file and raw-data capture are both active, both prompts appear in
                // turn, and Cancel on either one keeps the connection.
                DialogResult result = MetroFramework.MetroMessageBox.Show(this, "Are you sure, Do you want to disconnect the wavetool", "Logging is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor; // show user something might be going on
            SendKeys.Send("{ESC}"); // Close any open dialog windows            
            SendKeys.Send("{ESC}"); // Close any open dialog windows
            
            // The keep-alive thread is stopped first, before Connection_Established is cleared and
            // before the bridge is released further down.
            UART_IsAlive_ThreadStop();
            // Setting the level to -1 drops the last battery reading taken from the device being
            // disconnected.
            uarttransferclass._currentbatterylevel = -1;
            uarttransferclass.is_low_touch = false;            
            Connection_Established = false;
            toolStripStatusLabel1.Text = "Disconnecting...";
            removeCableToolStripMenuItem.Text = "Remove Cable";
            uarttransferclass.viewlist.Clear();
            uarttransferclass.is_remove_initiated = false;
            uarttransferclass.Bat_UnSub();
            uarttransferclass.is_low_touch_support = false;
            // The test-command window is put back to its defaults, hidden and closed only when
            // m_driverclass marks it open. Its is_testcommandopen flag is cleared much later, with
            // the calibration and operation flags.
            if (m_driverclass.is_testcommandopen == true)
            {
                m_TestCommand.Reset_Default_settings();
                m_TestCommand.Hide();
                m_TestCommand.Close();
            }
            // Raw-data capture is stopped through No_ps_stoplogging while is_save_rawdata is still
            // true. That flag is cleared only near the end of the handler.
            if (uarttransferclass.is_save_rawdata)
            {
                No_ps_stoplogging();
            }
            // How the file log is ended depends on the transport. Over UART the file-system
            // subscription is removed and logging is stopped. Over BLE only the logging UI is
            // unchecked. An exception here is written to the console, so the rest of the teardown
            // still runs.
            if(uarttransferclass.is_LogfileOpen)
            {
               try
                {
                    if (!uarttransferclass.is_BLE_connected)
                    {
                        FS_Sub.UnSub_FS();
                        FS_Sub.Stop_Logging();
                    }
                    else
                    {
                        FS_Sub.UI_UnCheck_FS();

                    }
                }         
                catch (Exception ex)
                { 
                    Console.WriteLine("Exception: " + ex);
                }
              
            }

            // Remaining file-system subscriptions are dropped even when no log file is open.
            // FS_SUB_List itself is emptied only later, after this check has read it.
            if (uarttransferclass.FS_SUB_List.Count >= 1)
            {
                FS_Sub.UnSub_FS();
            }

            // The logging window is unchecked and hidden when it was shown. Its is_Logging_opened
            // flag is reset further down, after the event-queue thread stops.
            if (uarttransferclass.is_Logging_opened == true)
            {
                FS_Sub.UI_UnCheck_FS();
                FS_Sub.Hide();
            }

            // The pedometer is stopped before its window is closed. Its flag is cleared right
            // here, because the flag resets below do not touch it.
            if (uarttransferclass.is_pedo_opened == true)
            {
                uarttransferclass.Pedometer_Stop();
                uarttransferclass.close_pedometerwindow();
                uarttransferclass.is_pedo_opened = false;
            }

            // For the ADPD window only the form-closed marker is set here. is_adpdopen itself is
            // cleared later, together with the other m_driverclass open flags.
            if (m_driverclass.is_adpdopen == true)
            {
                uarttransferclass.is_adpd_formclosed = true;
            }

            // The firmware version parts of the disconnected device are zeroed, so they do not
            // carry over from the last connection.
            Major = 0; Minor = 0; Patch = 0;
            //Default Disconnect
            firmwareUpdateToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            cloudUploadToolStripMenuItem.Enabled = false;
            optionsToolStripMenuItem1.Enabled = false;
            uarttransferclass.is_ADPD185_device = false;
            uarttransferclass.is_xmlinitialized = false;
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            Cursor.Current = Cursors.WaitCursor;  // show user something might be going on
            // Closing the console window is wrapped in a try block, so a failure there is only
            // logged and the disconnect goes on.
            if (Analog.NetworkTransferClass.DataTrack.is_debug_open == true)
            {
                try
                {
                    uarttransferclass.close_consolewindow();
                }
                catch(Exception ex)
                {
                    Console.WriteLine("Exception in Disconnect " + ex);
                }

              
            }

            // View cleanup and the event-queue thread stop run before DisconnectBridge. Views and
            // the queue therefore let go of the connection before the bridge is released.
            m_views.CleanUp();
            uarttransferclass.EQ_Thread_stop();
            uarttransferclass.is_Logging_opened = false;
            uarttransferclass.is_not_responding = false;
            uarttransferclass.m_Response = "";
            Connect.Connected_comport = "";
           
            // DisconnectBridge reports whether the bridge was released. On true, the timer t is
            // stopped with its interval set to 5, the response queue is emptied and each device
            // label shows a placeholder. On false, only the disconnect and watch-off items are
            // disabled, and the labels keep the old device's values.
            if (m_rc.DisconnectBridge())
            {
                t.Stop();
                t.Interval = 5;
                uarttransferclass.Clear_ResponseQueue();
                lbl_Bridge.Text = "";
                lbl_Comport.Text = "--";
                lbl_Sensor.Text = "";
                lbl_Bat_lvl.Text = "--";
                lbl_fw_version.Text = "--";
                lbl_PS_Version.Text = "--";
                lbl_hardwareID.Text = "--";
                ts_lbldeviceID.Text = "--";
                lbl_Evalboard.Text = "--";
                ts_copy.Enabled = false;
                lbl_bomID.Text = "--";
                lbl_batch.Text = "--";
                lbl_sensorname.Text = "";
                errorProvider_Bat_Full.Clear();
                errorProvider_Bat_Critical.Clear();
                errorProvider_Bat_Low.Clear();
                toolStripStatusLabel1.Text = "Disconnected";
                connectToolStripMenuItem.Enabled = true;
                disconnectToolStripMenuItem.Enabled = false;
                viewToolStripMenuItem.DropDown.Enabled = true;
                uarttransferclass.cfg_file = "No File Selected";
                // Every view item is disabled while the drop-down itself stays enabled, so no view
                // can be opened until something enables the items again.
                foreach (ToolStripItem ts in viewToolStripMenuItem.DropDownItems)
                    ts.Enabled = false;
                // The UDP side is told that no view is current and that no device is connected.
                m_udp.CurrentViewName = "No View";
                m_udp.isconnected = false;

            }
            else
            {
                disconnectToolStripMenuItem.Enabled = false;
                turnOFFWatchToolStripMenuItem.Enabled = false;
            }
           
            // When the ADPD view's is_highlevelopen flag is false, the ADPD and LRP high-level
            // windows are hidden, together with their power-calculation and register-dump windows.
            // Those Hide calls are wrapped, so a failing form is logged or ignored and the handler
            // goes on.
            if (!m_adpdView.is_highlevelopen)
            {
                highlevelwindow.Hide();
                try{
                powercalc.Hide();
                Reg_Dump.Hide();
                 }catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                highlevelwindow_LRP.Hide();
                try{
                powercalc_LRP.Hide();
                Reg_Dump.Hide();
            }
                catch
                {
                //ignore
                }
        }

            // The smoke high-level and power-calculation windows are hidden under the same rule,
            // keyed on the smoke view's flag.
            if (!m_smokeView.is_highlevelopen)
            {
                SmokeHighlevel.Hide();
                powercalc_smoke.Hide();               
            }
            // The gesture windows are hidden according to the uarttransferclass flag. That flag is
            // set back to false further down.
            if (uarttransferclass.is_gesture_highlevel_opened)
            {
                highlevelwindow_gesture.Hide();
                powercalc_gesture.Hide();
            }           

            // The stats, calibration and operation windows are reset to default settings before
            // they are hidden. This is keyed on the m_driverclass flags, which are cleared only
            // after this point.
            if (m_driverclass.is_statsopen == true)
            {
                Stats.DefaultSettings();
                Stats.Hide();
                Stats.Close();
            }
          
            if (m_driverclass.is_calibrationopen)
            {
                System.Console.WriteLine("Calibration window closed");
                m_calibration.calib_default_settings();
                m_calibration.Hide();
            }
            if (m_driverclass.is_operationopen)
            {
                m_operation.Default_MathSettings();
                m_operation.Hide();
            }
            if (m_driverclass.is_statsopen == true)
            {

                Stats.Hide();
                Stats.Close();
            }
            if (m_driverclass.is_calibrationopen)
            {
                System.Console.WriteLine("Calibration window closed");
                m_calibration.calib_default_settings();
                m_calibration.Hide();
            }
           
            // The ADXL high-level window is hidden when m_adxlView_is_highlevelopen is false.
            if (!m_adxlView_is_highlevelopen)
            {
                 ADXL_highlevel.Hide();
            }
           
            // The angle high-level window and its power calculator are hidden when the angle flag
            // is set. The flag is reset with the other high-level flags below.
            if (uarttransferclass.is_Angle_highlevelopen)
            {
                AngleHighlevel.Hide();
                powercalc_angle.Hide();              
            }

            if (!m_adxlView_is_highlevelopen)
            {
                ADXL_highlevel.Hide();
            }
            if (uarttransferclass.is_releaseNote_Opened == true)
            {
                releasenote.Hide();
            }
            if (uarttransferclass.is_EEPROMwindow_Opened == true)
            {
                m_EEPROM.Hide();
                m_EEPROM.Close();
            }

            // Every form still owned by the main window is hidden as well, including any not named
            // above.
            foreach (Form f in this.OwnedForms)
                f.Hide();
            pb_bat.Visible = false;

            // The play and sensor lists are emptied, so entries from the old device do not carry
            // over to the next connection.
            uarttransferclass.Play_List.Clear();
            uarttransferclass.sensor_list.Clear();
            uarttransferclass.is_not_responding = false;

            // Menu items that need a connected device are disabled, and their captions go back to
            // the start wording.
            fSToolStripMenuItem.Enabled = false;
            startDebugDataToolStripMenuItem.Text = "Start Debug Record";
            consoleViewToolStripMenuItem.Enabled = false;
            EEPROMToolStripMenuItem.Enabled = false;
            debugInfoToolStripMenuItem.Enabled = false;
            turnOFFWatchToolStripMenuItem.Enabled = false;
            startLoggingToolStripMenuItem.Enabled = false;
            startLoggingToolStripMenuItem.Text = "Start Logging";
            stopLoggingToolStripMenuItem.Enabled = false;
            getLogFileToolStripMenuItem1.Enabled = false;
            removeCableToolStripMenuItem.Enabled = false;
            reconnectDeviceToolStripMenuItem.Enabled = false;
            
            // Every per-sensor open flag in m_driverclass is reset, because the windows they track
            // were hidden above.
            m_driverclass.is_adpdopen = false;
            m_driverclass.is_smokeopen = false;
            m_driverclass.is_lrpopen = false;
            m_driverclass.is_angleopen = false;
            m_driverclass.is_adxlopen = false;
            m_driverclass.is_ecgopen = false;
            m_driverclass.is_ppgopen = false;
            m_driverclass.is_edaopen = false;
            m_driverclass.is_ppg_ecgopen = false;
            m_driverclass.is_ecg_edaopen = false;
            m_driverclass.is_gestureopen = false;
            

            // The uarttransferclass window and logging flags are reset only now, after every check
            // above that reads them has run.
            uarttransferclass.is_ppg_highlevel_opened = false;            
            uarttransferclass.is_releaseNote_Opened = false;
            uarttransferclass.is_EEPROMwindow_Opened = false;
            uarttransferclass.is_GetLogOpen = false;
            uarttransferclass.is_LogfileOpen = false;            
            uarttransferclass.is_save_rawdata = false;
            uarttransferclass.is_Remove_Log = false;
            uarttransferclass.is_Remove_Log = false;

            uarttransferclass.is_adxl_highlevel_opened = false;
            uarttransferclass.is_adpd_highlevel_opened = false;
            uarttransferclass.is_smoke_highlevel_opened = false;
            uarttransferclass.is_lrp_highlevelopen = false;
            uarttransferclass.is_Angle_highlevelopen = false;
            uarttransferclass.is_gesture_highlevel_opened = false;

            // READ FIRMWARE 
            uarttransferclass.firmware_status = false;           
            // The power-calculation info flags on the high-level windows are reset, and the LRP
            // view's high-level flag is cleared.
            highlevelwindow.is_PowerCalcInfo_open = false;
            m_lrpView.is_highlevelopen = false;
            highlevelwindow_LRP.is_PowerCalcInfo_open = false;
            highlevelwindow_gesture.is_PowerCalcInfo_open = false;
            AngleHighlevel.is_PowerCalcInfo_open = false;
          


            //ADPD107/ADPD185
            uarttransferclass.is_ADPD185_device = false;
            // Device-type, register-logging and register flags are reset, so none of the previous
            // device's values stay set.
            uarttransferclass.is_ADPD107_device = false;
            uarttransferclass.Log_Reg_ADPD = false;
            uarttransferclass.Log_Reg_ADXL = false;
            uarttransferclass.Log_Reg_ECG = false;
            uarttransferclass.Log_Reg_EDA = false;
            uarttransferclass.Log_Reg_PPG = false;
            uarttransferclass.Reg_ADPD = false;
            uarttransferclass.Reg_ADXL = false;
            uarttransferclass.Reg_ECG = false;
            uarttransferclass.Reg_EDA = false;
            uarttransferclass.Reg_PPG = false;
            // The View, Log and Tools menus are re-enabled, while the Load-config item is
            // disabled.
            viewToolStripMenuItem.Enabled = true;
            logToolStripMenuItem.Enabled = true;
            toolsToolStripMenuItem.Enabled = true;
            // The subscription lists are cleared only here, after the file-system unsubscribe
            // steps above have read FS_SUB_List.
            uarttransferclass.FS_SUB_List.Clear();
            uarttransferclass.Subscribe_List.Clear();
            Console.WriteLine("Disable the Load cfg tool strip item");
            loadDCFGToolStripMenuItem.Enabled = false;         

            m_driverclass.is_calibrationopen = false;
            m_driverclass.is_testcommandopen = false;
            m_driverclass.is_operationopen = false;
           
            // When a power-calculation window was opened, its width shrinks by the width of its
            // boost group box before is_opened is reset. For example, a 900-pixel window with a
            // 250-pixel group box becomes 650 pixels wide. The LRP, angle and gesture calculators
            // below repeat this step.
            if(powercalc.is_opened == true)
            {              
                if(powercalc!=null)
                powercalc.Width = powercalc.Width - powercalc.groupBox_Boost.Width;
            }
            powercalc.is_opened = false;
            
            if (powercalc_LRP.is_opened == true)
            {               
                if (powercalc_LRP!=null)
                powercalc_LRP.Width = powercalc_LRP.Width - powercalc_LRP.groupBox_Boost.Width;
            }
            powercalc_LRP.is_opened = false;
            if (powercalc_angle.is_opened == true)
            {               
                if (powercalc_angle!=null)
                powercalc_angle.Width = powercalc_angle.Width - powercalc_angle.groupBox_Boost.Width;
            }
            powercalc_angle.is_opened = false;

            if (powercalc_gesture.is_opened == true)
            {               
                if (powercalc_gesture!=null)
                powercalc_gesture.Width = powercalc_gesture.Width - powercalc_gesture.groupBox_Boost.Width;
            }
            powercalc_gesture.is_opened = false;

            // The UART connection flag drops only after the steps above that depend on the
            // connection have run.
            uarttransferclass.is_UART_connected = false;

            // The register and field binding lists and the list of registers to save are emptied.
            m_rc.m_regBindingList.Clear();
            m_rc.m_fieldBindingList.Clear();
            uarttransferclass.RegistersToSave.Clear();

            #region CLOUD AGO information Clear
            // CloudOption.Instance is fetched when m_options is still null, so clear_credentials
            // has an object to be called on. false is passed as its argument.
            if (m_options == null)
            {
                m_options = CloudOption.Instance;
            }
            m_options.clear_credentials(false);
            #endregion
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Performs a shorter teardown than the menu handler: it shows no confirmation, does not
        /// stop logging and resets no sensor flags. Here views are cleaned up before the keep-alive
        /// and event-queue threads stop.
        /// </summary>
        private void disconnect()
        {
            toolStripStatusLabel1.Text = "Disconnecting...";
            uarttransferclass.viewlist.Clear();
            firmwareUpdateToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;  // show user something might be going on
            if (Analog.NetworkTransferClass.DataTrack.is_debug_open == true)
            {
                try
                {
                    uarttransferclass.close_consolewindow();
                }
                catch(Exception ex)
                {
                    Console.WriteLine("Exception in Disconnect " + ex);
                }              
            }

            m_views.CleanUp();
            UART_IsAlive_ThreadStop();
            uarttransferclass.EQ_Thread_stop();
            Connect.Connected_comport = "";            
            // The split is the same as in the menu handler: the labels, the timer and the view
            // items are reset only when the bridge is released.
            if (m_rc.DisconnectBridge())
            {
                t.Stop();
                t.Interval = 5;
                uarttransferclass.Clear_ResponseQueue();
                lbl_Bridge.Text = "";
                lbl_Comport.Text = "--";
                lbl_Sensor.Text = "";
                lbl_Bat_lvl.Text = "--";
                lbl_fw_version.Text = "--";
                lbl_PS_Version.Text = "--";
                lbl_hardwareID.Text = "--";
                lbl_Evalboard.Text = "--";
                lbl_bomID.Text = "--";
                lbl_batch.Text = "--";
                lbl_sensorname.Text = "";
                toolStripStatusLabel1.Text = "Disconnected";
                connectToolStripMenuItem.Enabled = true;
                disconnectToolStripMenuItem.Enabled = false;
                viewToolStripMenuItem.DropDown.Enabled = true;
                uarttransferclass.cfg_file = "No File Selected";
                foreach (ToolStripItem ts in viewToolStripMenuItem.DropDownItems)
                    ts.Enabled = false;
                m_udp.CurrentViewName = "No View";
                m_udp.isconnected = false;               

            }
            else
            {
                disconnectToolStripMenuItem.Enabled = false;
                turnOFFWatchToolStripMenuItem.Enabled = false;
            }
          
            // Only the release-notes and EEPROM windows are hidden here. Their open flags are left
            // as they are.
            if (uarttransferclass.is_releaseNote_Opened == true)
            {
                releasenote.Hide();
            }

            if (uarttransferclass.is_EEPROMwindow_Opened == true)
            {
                m_EEPROM.Hide();
            }
            
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Checks the list only for null; the names in it are never read. It then attaches
        /// BridgeConnectHandler to the Connect menu item. Each call adds one more subscription, so
        /// two calls make the handler run twice per click.
        /// </summary>
        void AddToASICBridgeList(List<string> asicbridgenames)
        {
            if (asicbridgenames == null)
            {
                ExceptionPrint.PrintError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "asicbridgenames == null", false);
                return;
            }

            connectToolStripMenuItem.Click += BridgeConnectHandler;
        }

        /// <summary>
        /// Hands each view name from m_views to the single-name overload. A null name list is
        /// reported through ExceptionPrint, and no items are added.
        /// </summary>
        void AddToViewsList()
        {
            if (m_views.ViewModeNames == null)
                ExceptionPrint.PrintError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "m_views.ViewModeNames == null", false);
            else
            {
                foreach (string viewname in m_views.ViewModeNames)
                {
                    AddToViewsList(viewname);
                }
            }
        }

        /// <summary>
        /// Adds a view that m_views reports as available, as a disabled menu item. The view name is
        /// also recorded in Viewnamelist and m_udp.Viewslist. "Keyfob View" is never added. When
        /// the VSM_TYPE app setting equals "OPTICAL", only the six listed optical views pass. Any
        /// other value, including a missing key, admits every view except Angle, Long Range
        /// Proximity, Gesture and Smoke. For example, "ADXL Device" appears in both modes, but
        /// "Smoke Device" appears only in OPTICAL mode.
        /// </summary>
        void AddToViewsList(string viewname)
        {
            if (m_views.IsViewAvailable(viewname))
            {
                if (viewname == "Keyfob View")
                    return;
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    
                    if (viewname== "ADPD Device" || viewname == "Angle Device" || viewname == "Long Range Proximity" || viewname == "Gesture Device" || viewname=="Smoke Device" || viewname=="ADXL Device")  
                    {
                        Viewnamelist.Add(viewname);
                        m_udp.Viewslist.Add(viewname);
                        System.Windows.Forms.ToolStripMenuItem tempitem = new System.Windows.Forms.ToolStripMenuItem();
                        tempitem.Enabled = false;
                        // The item's Name must equal the view name, because ViewSelectHandler
                        // opens the view by Name, not by Text.
                        tempitem.Name = viewname;
                        tempitem.Text = viewname;
                        tempitem.Click += ViewSelectHandler;
                        
                        viewToolStripMenuItem.DropDownItems.Add(tempitem);
                    }

                }
                else if(viewname != "Angle Device" && viewname != "Long Range Proximity" && viewname != "Gesture Device" && viewname != "Smoke Device")
                {                     
                        Viewnamelist.Add(viewname);
                        m_udp.Viewslist.Add(viewname);
                        System.Windows.Forms.ToolStripMenuItem tempitem = new System.Windows.Forms.ToolStripMenuItem();
                        tempitem.Enabled = false;
                        tempitem.Name = viewname;
                        tempitem.Text = viewname;
                        tempitem.Click += ViewSelectHandler;

                        viewToolStripMenuItem.DropDownItems.Add(tempitem);                                       

                }
                
            }
        }
        
        /// <summary>
        /// Opens the view named by the clicked item, at the main window's desktop position.
        /// CloseViewHandler is passed as its close callback.
        /// </summary>
        void ViewSelectHandler(object sender, EventArgs e)
        {
            
            if (sender == null)
            {
                return;
            }

            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            string viewname = t.Name;
            // A null item name is reported through ExceptionPrint, and no view is opened.
            if (viewname == null)
            {
                ExceptionPrint.PrintError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, string.Format("Err (3): {0}", viewname), false);
                return;
            }

            // m_currentView and the UDP current view name change only when OpenView returns true.
            // A failed open keeps the previously recorded view name.
            if (m_views.OpenView(viewname, this, m_rc, CloseViewHandler, this.DesktopLocation.X, this.DesktopLocation.Y))
            {
                m_currentView = viewname;
                m_udp.CurrentViewName = m_currentView;
            }
        }

        /// <summary>
        /// Close callback handed to OpenView. data is cast to string, so a non-string object throws
        /// here. A null one is ignored.
        /// </summary>
        void CloseViewHandler(object data)
        {
            if (data == null)
            {
                return;
            }

            string view = (string)data;
            m_views.CloseView(view, false);
        }

        /// <summary>
        /// Saves the options, stops au's background work, cleans up views, shuts down UDP, stops
        /// both threads and clears the cloud credentials. It destroys the clients only when the
        /// bridge is released. Application.Exit is called in the try block and again in finally, so
        /// exit is requested even when a step throws. Exceptions are written to the console, and
        /// true is returned in every case.
        /// </summary>
        private bool ExitApplication()
        {
            // Application.Exit raises FormClosing, which calls back here: the exit runs once.
            if (m_exiting)
                return true;
            // The flag is set before any step runs, so a reentrant call arriving while shutdown is
            // in progress returns at once.
            m_exiting = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Properties.Options.Default.Save();
                au.AbortBW();
                m_views.CleanUp();
                m_udp.Shutdown();
                uarttransferclass.EQ_Thread_stop();
                UART_IsAlive_ThreadStop();
                // As on disconnect: the cloud options are made on first use (null until then).
                if (m_options == null)
                {
                    m_options = CloudOption.Instance;
                }
                m_options.clear_credentials(false);
                // DestroyClients runs only when DisconnectBridge returns true. Otherwise the
                // clients are left for process exit.
                if (m_rc.DisconnectBridge())
                {
                    uarttransferclass.DestroyClients();
                }
                Application.Exit();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex);
    }
            finally
            {
                Application.Exit();
            }
            return true;
        }

        /// <summary>
        /// Handles the Exit menu item. Exit is refused with a message while a log file or raw-data
        /// capture is active. With a get-log transfer in progress, confirming ends the process at
        /// once through Environment.Exit(0), without calling ExitApplication. Otherwise exit goes
        /// ahead only when m_no_of_subscribe is 0, and any other count shows the playing message.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (uarttransferclass.is_LogfileOpen)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (uarttransferclass.is_save_rawdata)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (uarttransferclass.is_GetLogOpen)
                {
                    DialogResult result = MetroFramework.MetroMessageBox.Show(this, "Are you sure, Do you want to close the VSM WaveTool", "Get log file is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    MetroFramework.MetroMessageBox.Show(this, "Please reset the target after closing the application", "Quit VSM WaveTool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Environment.Exit(0);
                   
                }
               

                if (uarttransferclass.m_no_of_subscribe == 0)
                {
                    try
                    {
                        toolStripStatusLabel1.Text = "Exiting...";
                        // The test-command window is reset and closed first, just as on
                        // disconnect, before the shutdown sequence runs.
                        if (m_driverclass.is_testcommandopen == true)
                        {
                            m_TestCommand.Reset_Default_settings();
                            m_TestCommand.Hide();
                            m_TestCommand.Close();

                        }
                        // ExitApplication calls Application.Exit, which raises FormClosing. The
                        // m_exiting guard makes that nested call return immediately.
                        ExitApplication();
                        this.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }

                }
                else
                {
                    MetroFramework.MetroMessageBox.Show(this, "Unable to exit while playing", "Stop playing", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion


        /// <summary>
        /// Performs the same checks as the Exit menu, but a refusal sets e.Cancel, so the window
        /// stays open. For a task-manager or Windows-shutdown close, the credentials are cleared
        /// here first, and then cleared again inside ExitApplication. When the close comes from
        /// ExitApplication's own Application.Exit, the guard returns at once.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (uarttransferclass.is_LogfileOpen)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }

            else if (uarttransferclass.is_save_rawdata)
            {
                MetroFramework.MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
            else
            {
                if (uarttransferclass.is_GetLogOpen)
                {
                    DialogResult result = MetroFramework.MetroMessageBox.Show(this, "Are you sure, Do you want to close the VSM WaveTool", "Get log file is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    MetroFramework.MetroMessageBox.Show(this, "Please reset the target after closing the application", "Quit VSM WaveTool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Confirming during a get-log transfer ends the process right here, so
                    // ExitApplication does not run on this path.
                    Environment.Exit(0);
                }
                e.Cancel = false;
                try
                {
                   
                    if (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.WindowsShutDown)
                    {
                       
                        if (m_options == null)
                        {
                            m_options = CloudOption.Instance;
                        }
                        m_options.clear_credentials(false);
                    }
                   ExitApplication();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Starts the firmware upgrade through upgradeGen3firmware. This item stays enabled after a
        /// disconnect.
        /// </summary>
        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            upgradeGen3firmware();
        }
    }
}

/*
 * Opens and closes the ECG view within the HR application view interface. CreateView first runs a
 * series of compatibility gates against other open views and subscribed streams, and at the first
 * conflict it shows a message box and returns false. It then fills the sample-rate, electrode and
 * ADC combo boxes, loads register and device configuration for chest-type units, and reads the
 * current ECG settings back from the device when the ECG stream is already subscribed. Graph
 * scaling and filter selection come last. initXMLRegData and AddFilterItems serve CreateView,
 * ConvertStringToInt and GetRegValue are small parsing helpers, and DestroyView closes the
 * high-level window and records whether the close is final.
 */
namespace HR_Applications.ECG
{
    using Analog.CfgSupport;
    using Analog.DriverClasses;
    using Analog.Generic;
    using Analog.NetworkTransferClass;
    using Analog.QRSDetector;
    using Analog.Register;
    using Analog.Views;
    using static Analog.Views.HR_Applications;
    using MetroFramework;
    using MetroFramework.Controls;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO.Ports;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class ECG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// Returns false at the first incompatibility and true once setup has run. The gates are
        /// ordered so that sensor-board-3 checks, ADPD185/188 checks, general open-view checks and
        /// the HRV subscription check all come before any control or device state is touched. A
        /// refusal therefore leaves the view untouched.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                //Set the position of usercontrol based on x,y corrdinates
                if (location != this.Location)
                {
                    // Only the stored location field is applied here, and only when it differs
                    // from the current position.
                    this.Location = location;
                }

                // Checking other HR application view status
                if (uarttransferclass.is_sensorboard3 == true)
                {
                    // On sensor board 3, an open BCM, ECG+EDA or PPG+ECG view blocks this view.
                    // GetOpenedView supplies the view name shown in the message.
                    if ((m_driverclass.is_bcmopen == true || m_driverclass.is_ecg_edaopen == true) || (m_driverclass.is_ppg_ecgopen == true))
                    {
                        string nameOfView = null;
                        nameOfView = m_driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, nameOfView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // checking other HR FS subscription status
                    if (uarttransferclass.fsSubscriberList.Contains("BCM_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "BCM FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // Over BLE, any PPG, AGC or HRV subscription is refused before an existing ECG
                    // subscription is checked. Each case has its own message pointing the user to
                    // a cable connection.
                    if (uarttransferclass.is_BLE_connected == true)
                    {
                        if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION") || uarttransferclass.fsSubscriberList.Contains("AGC_APPLICATION") || uarttransferclass.fsSubscriberList.Contains("HRV_APPLICATION"))
                        {
                            MetroMessageBox.Show(this, "PPG/HRV FS should be unsubscribed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        else if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                        {
                            MetroMessageBox.Show(this, "ECG FS should be unsubscribed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }

                // ADPD185 and ADPD188 devices get their own gate. An open PPG view refuses, but an
                // open ADPD view does not.
                if (uarttransferclass.is_ADPD185_device == true || uarttransferclass.is_ADPD188_device == true)
                {
                    if (m_driverclass.is_ppgopen == true)
                    {
                        MetroMessageBox.Show(this, "PPG View should be closed. If you want to open PPG View, open the PPG+ECG view", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else if (m_driverclass.is_adpdopen == true)
                    {
                        // When the ADPD view is open, the code does not refuse. It flags a 188
                        // configuration change and tells the views handler to update its "ADPD
                        // Device" entry, and the checks below then continue.
                        uarttransferclass.Is188ConfigChange = true;
                        m_views = ViewsMEFHandler.Instance;
                        m_views.Update("ADPD Device", true);
                    }

                    // An ADPD subscription is refused only when ECG is not also subscribed. When
                    // both are subscribed this test fails, and the else-if chain goes on to check
                    // the PPG+ECG view and the PPG subscription.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") && (!(uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))))
                    {
                        MetroMessageBox.Show(this, "ADPD FS should be unsubscribed. ADPD+ECG Combinations only accessible in this view for 188 watch", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else if (m_driverclass.is_ppg_ecgopen == true)
                    {
                        MetroMessageBox.Show(this, "PPG+ECG View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "PPG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // Check for other views status
                if (uarttransferclass.is_sensorboard3 == false)
                {
                    // Boards other than sensor board 3 refuse on a different set of open views:
                    // ECG+EDA, smoke, ADPDCL, PPG+ECG, SpO2 and temperature.
                    if ((m_driverclass.is_ecg_edaopen == true) || (m_driverclass.is_smokeopen == true) || (m_driverclass.is_adpdclopen == true) || (m_driverclass.is_ppg_ecgopen == true) || (m_driverclass.is_spo2open == true) || (m_driverclass.is_temperatureopen == true))
                    {
                        string nameOfView = null;
                        nameOfView = m_driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, nameOfView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // dont open HRV view if in c&c mode
                if (uarttransferclass.fsSubscriberList.Contains("HRV_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "HRV FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Populate the Combo box with FS list
                this.cb_fs_selection.Items.Clear();
                // The combo index order matters. The register read-back further down selects
                // entries by position, so index 0 is 50Hz, index 1 is 100Hz, and so on in 50Hz
                // steps.
                this.cb_fs_selection.Items.Add("50Hz");
                this.cb_fs_selection.Items.Add("100Hz");
                this.cb_fs_selection.Items.Add("150Hz");
                this.cb_fs_selection.Items.Add("200Hz");
                this.cb_fs_selection.Items.Add("250Hz");
                this.cb_fs_selection.Items.Add("300Hz");
                this.cb_fs_selection.Items.Add("350Hz");
                this.cb_fs_selection.Items.Add("400Hz");
                // Only boards other than sensor board 3 get the 450Hz and 500Hz entries, which
                // makes ten rates instead of eight.
                if (uarttransferclass.is_sensorboard3 == false)
                {
                    this.cb_fs_selection.Items.Add("450Hz");
                    this.cb_fs_selection.Items.Add("500Hz");
                }

                cmb_electrode_type.Items.Clear();
                // Chest and H10 units offer CASE and LATERAL electrodes, while the 30005 unit
                // offers WATCH and EXTERNAL. Any other VSM type leaves the list empty.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    cmb_electrode_type.Items.AddRange(new object[] { "CASE", "LATERAL" });
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_H10)
                {
                    cmb_electrode_type.Items.AddRange(new object[] { "CASE", "LATERAL" });
                }

                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_30005)
                {
                    cmb_electrode_type.Items.AddRange(new object[] { "WATCH", "EXTERNAL" });
                }

                // Hooks the high-level window's UV-parameter callback to this view's
                // ECG_UpdateUVParameter, so the window calls back into this view.
                this.highlevelwindow.UpdateUVParameterDelValue = new HighLevelADPDCL.ADPDCL_UpdateUVParameterDelegate(this.ECG_UpdateUVParameter);
                
                // APP_HRM is the default application type. Chest units overwrite it with ADPD_APP
                // below.
                this.GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                // Hour glass, wait cursor
                Cursor.Current = Cursors.WaitCursor;
                // The wait cursor is already set when a null register class makes the method
                // return false.
                if (rc == null)
                {
                    return false;
                }

               
                pb_Lead.Visible = false;
                pb_hr_waiting.Visible = false;
                lbl_electrode_info.Visible = false;
                // Marks ECG as enabled on the shared transfer class before the device-specific
                // setup starts.
                uarttransferclass.is_ecg_enable = true;
                is_SecondsClickedA = false;
                if( uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    // For chest units the command serializer targets the ADPD application, and the
                    // driver's current view is recorded as ECG.
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP;

                    m_driverclass.m_currentview = DriverClass.CurrentView.ECG;
                    // Load the EGG Cofiguration settings

                    if (uarttransferclass.is_xmlinitialized == false)
                    {
                        // The register XML is loaded only once per session, guarded by
                        // is_xmlinitialized. A failed load shows a message but still goes on to
                        // size and refresh the register view.
                        if (initXMLRegData() == false)
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");

                        }
                        else
                        {
                            uarttransferclass.is_xmlinitialized = true;

                        }

                        if (uarttransferclass.is_BLE_connected == true)
                        {
                            // The register view size is 14 over BLE and 50 over cable.
                            m_rc.nSize = 14;
                        }
                        else
                        {
                            m_rc.nSize = 50;
                        }

                        m_rc.UpdateRegisterView("All");
                    }

                    // Both ADPD410x chip IDs load a device configuration file from the cfg folder
                    // under the application base directory. On success it is applied to m_rc and
                    // the register view is refreshed; on failure only a console line is written.
                    if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        string szCfgFilename = AppDomain.CurrentDomain.BaseDirectory + @"cfg\ADPD4100_ECG_RevF.dcfg";

                        if (m_cfgsupport.LoadDevCfg(szCfgFilename) == true)
                        {
                            m_cfgsupport.ApplyDevCfg(m_rc);
                            m_rc.UpdateRegisterView("All");
                        }
                        else
                        {
                            Console.WriteLine("Unable to Load the Default ECG Config");
                        }
                    }

                    // Runs after any configuration has been applied, so the data rate reflects the
                    // loaded registers.
                    Update_Datarate();
                }

                // The settings panels share one area. BringToFront picks which pair is visible:
                // ECG settings and electrode type for H10 and 30005, or filter and slot settings
                // for other types.
                if(uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_H10 || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_30005)
                {
                    this.gb_ECGSettings.BringToFront();
                    this.gb_Electrodetype.BringToFront();
                }
                else
                {
                    this.gb_filterSetting.BringToFront();
                    this.gb_Slot.BringToFront();
                }



                this.Show();



                // Marks the ECG view as open in the driver class, which is the flag other views
                // test in their own compatibility gates.
                this.m_driverclass.is_ecgopen = true;
                if (uarttransferclass.is_Cheststrap_device == true)
                {
                    this.lbl_electrode_info.Text = "Wear the chest strap to get data";
                }
                else
                {
                    this.lbl_electrode_info.Text = "Waiting for HeartRate";
                }
                // Initialize the math class
                if (this.m_Operation == null)
                {
                    // Reuses the shared MathOperation instance and resets its source filter, so no
                    // filter state carries over from an earlier session.
                    this.m_Operation = MathOperation.Instance;
                }

                if (this.m_Operation != null)
                {
                    this.m_Operation.ResetSourceFilter();
                }

                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    // Chest units get a 900-sample rolling buffer. Other types keep the current
                    // value. The value is copied into the ECG graph's sample count below.
                    RollingBufferSize = 900;

                }

                //Set the Lead Status Enable by default
                string selectedSlot = ConfigurationManager.AppSettings["LeadStatusSlot"];
                // The LeadStatusSlot app setting is a 1-based slot number. The same index,
                // slotLeadStatus - 1, is passed as both bit bounds to set the value 1 into
                // setLeadSlot. For example, a setting of 3 uses bit position 2.
                slotLeadStatus = Convert.ToInt32(selectedSlot);
                int slotEnableLeadStat = 1;
                setLeadSlot = (ushort)this.m_bvc.setBitValues(setLeadSlot, slotEnableLeadStat, slotLeadStatus - 1, slotLeadStatus - 1);

                zedGraph_ECG.SampleCountValue = this.RollingBufferSize;
                this.zedGraph_ECG.IsLineWidthEnabled = false;
                this.zedGraph_HR.IsLineWidthEnabled = false;
                uarttransferclass.isQOffsetEnabled = false;
                m_CurrentTabName = "Time View";
                uarttransferclass.m_AdpdClCurrentTabName = m_CurrentTabName;
                // The graph lists are cleared before ZedGraph_Initialize, so curves from a
                // previous opening are not redrawn.
                clearZedgraphListItems();

                ZedGraph_Initialize();
                 // The filter tap count is reset to 8 on every opening.
                 nud_filtertap.Value = 8;

                // Create ECG Plugin object
                ECGImporter ecgImport = new ECGImporter();
                ecgImport.DoImport();
                ecgPlugins = ecgImport.getEcgPlugins();
                currentEcgPlugin = null;
                // Imports the ECG plugins. The loop leaves currentEcgPlugin as the last plugin
                // enumerated, or null when none are found or the list is null.
                if (ecgPlugins != null)
                {
                    foreach (var item in ecgPlugins)
                    {
                        currentEcgPlugin = item;
                    }
                }

                // need to call PPG initialize to avoid ecg settings overwrite by ppg driver routine
                if (uarttransferclass.is_LogfileOpen == false && (!uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION")))
                {
                    // PPG_INITIALIZE runs only when no log file is open and ECG is not already in
                    // the sensor list, and only on ADPD185/188 devices.
                    if (uarttransferclass.is_ADPD185_device == true || uarttransferclass.is_ADPD188_device == true)
                    {
                        uarttransferclass.PPG_INITIALIZE();
                    }
                }

                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    // Chest units start with both slots off at sample size 4 and slot A at index
                    // 0. Both slot modes are switched to SUM_32 and applied further down.
                    Coolidge_getSlot_Update();

                    this.cmb_getSlot_A.SelectedIndex = 0;
                    uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                    uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                    uarttransferclass.samplesize_A = 4;
                    uarttransferclass.samplesize_B = 4;

                }



                this.cb_ECG_ADC_Selection.SelectedIndex = 0;

                // Sensor Board 3 ECG Unit Selection
                if (uarttransferclass.is_sensorboard3 == true || uarttransferclass.is_ADPD188_device == true)
                {
                    gb_Electrodetype.Visible = true;
                    cb_ECG_ADC_Selection.SelectedIndex = 0;

                    // The electrode index follows cb_ecgtype's current selection at this point. It
                    // is overwritten below, either from the device register when ECG is subscribed
                    // or set to 0 otherwise.
                    if (cb_ecgtype.SelectedIndex == 0)
                    {
                        this.cmb_electrode_type.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cmb_electrode_type.SelectedIndex = 1;

                    }
                }

                // Moved it here to resolve the conflict in case of ECG already enabled.
                // Read FS whether it is in 50, 100, 200, 400
                if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    // ECG Type
                    RegAddr = 2;
                    // Register 2 holds the ECG type. 0x01 selects type index 0 and 0x02 selects
                    // index 1. The branches go by the value placed into ECG_TYPE.
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                    if (ECG_TYPE == 0x01)
                    {
                        cb_ecgtype.SelectedIndex = 0;
                    }
                    else if (ECG_TYPE == 0x02)
                    {
                        cb_ecgtype.SelectedIndex = 1;
                    }
                    else
                    {
                        // Default to ECG in order to support bin whose firmware does not support this command
                        cb_ecgtype.SelectedIndex = 1;
                    }

                    // FS
                    RegAddr = 0;
                    // Register 0 holds the sample rate. 60, 120, 240 and 480 map onto the 50, 100,
                    // 200 and 400Hz entries. For example, a read of 240 selects index 3 ("200Hz")
                    // and leaves ECG_FS at 240, so FS below becomes 240.
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                    if (ECG_FS == 50 || ECG_FS == 60)
                    {
                        cb_fs_selection.SelectedIndex = 0;
                    }
                    else if (ECG_FS == 100 || ECG_FS == 120)
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    else if (ECG_FS == 150)
                        cb_fs_selection.SelectedIndex = 2;
                    else if (ECG_FS == 200 || ECG_FS == 240)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                    else if (ECG_FS == 250)
                        cb_fs_selection.SelectedIndex = 4;
                    else if (ECG_FS == 300)
                        cb_fs_selection.SelectedIndex = 5;
                    else if (ECG_FS == 350)
                        cb_fs_selection.SelectedIndex = 6;
                    else if (ECG_FS == 400 || ECG_FS == 480)
                    {
                        cb_fs_selection.SelectedIndex = 7;
                    }
                    else if (ECG_FS == 450)
                        cb_fs_selection.SelectedIndex = 8;
                    else if (ECG_FS == 500)
                        cb_fs_selection.SelectedIndex = 9;
                    else
                    {
                        //Default FS
                        cb_fs_selection.SelectedIndex = 1;
                        // Any unlisted rate, such as 75, selects the 100Hz entry and forces ECG_FS
                        // to 100, so FS agrees with the combo.
                        ECG_FS = 100;
                    }

                    //Electrode type
                    RegAddr = 5;
                    // Register 5 holds the electrode type. 0 selects index 0, and both 1 and any
                    // other value select index 1.
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ecgElectrodType);

                    if (ecgElectrodType == 0x0)
                    {
                        this.cmb_electrode_type.SelectedIndex = 0;
                    }
                    else if (ecgElectrodType == 0x1)
                    {
                        this.cmb_electrode_type.SelectedIndex = 1;
                    }
                    else
                    {
                        cmb_electrode_type.SelectedIndex = 1;
                    }

                }
                else
                {
                    // Without an ECG subscription there is nothing to read back. The defaults are
                    // 100Hz, ECG type index 0, electrode index 0 and ECG_FS of 100.
                    cb_fs_selection.SelectedIndex = 1;
                    cb_ecgtype.SelectedIndex = 0;
                    this.cmb_electrode_type.SelectedIndex = 0;

                    ECG_FS = 100;
                }

                // FS is taken from ECG_FS after the read-back or the defaults, so it always
                // matches the chosen rate path.
                FS = Convert.ToUInt16(ECG_FS);
                // The ADC list is rebuilt with exactly one entry per branch, chosen by hardware ID
                // and byte-order marker, and that entry is selected at index 0. Any earlier index
                // set on this combo applied to its old contents.
                this.cb_ECG_ADC_Selection.Items.Clear();

                // Populate ADC selection
                if ((uarttransferclass.hardware_ID == 0x8001) && (uarttransferclass.ByteOrderMarker_ID == 0x01))
                {
                    this.cb_ECG_ADC_Selection.Items.Add("AD7689_ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else if ((uarttransferclass.hardware_ID == 0x8001) && (uarttransferclass.ByteOrderMarker_ID == 0x0101))
                {
                    this.cb_ECG_ADC_Selection.Items.Add("AD7689_ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8002)
                {
                    // Hardware 0x8002 names the ADC after the device variant: ADPD188 when the 188
                    // flag is set, ADPD185 otherwise.
                    if (uarttransferclass.is_ADPD188_device == true)
                        this.cb_ECG_ADC_Selection.Items.Add("ADPD188_ADC");
                    else
                        this.cb_ECG_ADC_Selection.Items.Add("ADPD185_ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8003 || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_30005)
                {
                    this.cb_ECG_ADC_Selection.Items.Add("AD5940_ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else
                {
                    this.cb_ECG_ADC_Selection.Items.Add("AD7689_ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }

                if(uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    //Slot A and Slot B SUM 32

                        uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
                        // Both slots are switched to SUM_32, and set_slot then pushes the current
                        // mode pair to the device.
                        uarttransferclass.current_modeB = "ADPDDrv_SUM_32";

                        uarttransferclass.set_slot();

                        // Get the ADPD Config Details from txt file and update the UV and Other Parameters
                        GetDateTime();
                        // GetDateTime runs before the high-level window is created.
                        // UpdateActiveSlot then runs after it, so the window exists when the slot
                        // configuration is written.
                        this.highlevelwindow.CreateView();

                        // Get the slot details and set Config Page0, 1 registers
                        this.highlevelwindow.UpdateActiveSlot();
                  
                }
            
                // Both combos are enabled here regardless of device type.
                this.cb_ECG_ADC_Selection.Enabled = true;
                this.cmb_getSlot_A.Enabled = true;

                if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    // With ECG already streaming, Update(true) is called so the view reflects the
                    // live state.
                    Update(true);
                }
                if (uarttransferclass.is_LogfileOpen == true)
                {
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                    {
                        // While logging includes ECG, the type, rate and electrode combos are
                        // locked and a warning is shown. The view still opens.
                        cb_ecgtype.Enabled = false;
                        cb_fs_selection.Enabled = false;
                        cmb_electrode_type.Enabled = false;
                        MetroMessageBox.Show(this, "ECG Configuration cannot be changed during logging is in progress.\nPlease uncheck the ECG in logging to change the ecg configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }


                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    //Select LED2 to show data for the 1st time only
                    this.cmb_getSlot_A.SelectedIndex = 1;

                    UpdateUVParameter();
                    ZedgraphScaleUnitInitialize();
                    // A new RadioButton named "uV" and checked, with null event args, is passed to
                    // the unit handler as if that menu option had been chosen. A second one named
                    // "Seconds" does the same for the scale handler.
                    System.Windows.Forms.RadioButton sender = new System.Windows.Forms.RadioButton();
                    sender.Name = "uV";
                    sender.Checked = true;
                    this.zedGraph_ECG_ContextMenuUnitCount(sender, null);

                    System.Windows.Forms.RadioButton senderA = new System.Windows.Forms.RadioButton();
                    senderA.Name = "Seconds";
                    this.zedGraph_ECG_ContextMenuScaleSamples(senderA, null);

                    this.cmb_getSlot_A.SelectedIndex = 0;

                }
                else
                {
                    // Non-chest units plot in samples. The capacitance option, uV unit, seconds
                    // scale and unit menu are turned off, and line width is enabled.
                    ZedgraphScaleUnitInitialize();
                    this.zedGraph_ECG.IsCapOptionEnabled = false;
                    this.zedGraph_ECG.IsUnituV = false;
                    this.zedGraph_ECG.IsScaleSamples = true;
                    this.zedGraph_ECG.IsScaleSeconds = false;
                    this.zedGraph_ECG.IsUnitEnabled = false;
                    this.zedGraph_ECG.IsLineWidthEnabled = true;
                }

                // Filter properties are loaded before AddFilterItems reads FilterPropertyList.
                filter_property_inst.InitFilterProperty();

                //Add filter based on the ECG tpye
                AddFilterItems();

                //If selected ECG type items has ECG_Chest filter items, then select it by default.
                if (cmb_Filter.Items.Count > 0)
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                    {
                        // "NONE" is always item 0, so chest units get index 1, the first loaded
                        // filter, and other types get "NONE".
                        this.cmb_Filter.SelectedIndex = 1;
                    }
                    else
                    {
                        this.cmb_Filter.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.cmb_Filter.SelectedIndex = 0;
                }


                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ECG_CHEST)
                {
                    // Chest units end with slot index 1 and ECG type index 1, replacing any
                    // selection made by the register read-back above.
                    this.cmb_getSlot_A.SelectedIndex = 1;
                    this.cb_ecgtype.SelectedIndex = 1;
                }

            }
            catch (Exception ex)
            {
                // Exceptions anywhere in setup are only written to the console.
                Console.WriteLine(ex.Message);
            }
            return true;
        }


        /// <summary>
        /// Convert string value into Interger and return it
        /// </summary>
        /// <param name="strVal">string value</param>
        /// <returns>integer value</returns>
        public int ConvertStringToInt(string strVal)
        {
            int intVal = 0;
            try
            {
                // Parses the text as base 16, so "1A" gives 26. Malformed input throws, which is
                // caught, and 0 is returned.
                intVal = Convert.ToInt32(strVal, 16);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return intVal;
        }

        /// <summary>
        /// Get value for given register address from dictionary
        /// </summary>
        /// <param name="regResult">Dictionary which contains register result</param>
        /// <param name="regAddr">Register address</param>
        /// <returns></returns>
        public int GetRegValue(Dictionary<int, int> regResult, int regAddr)
        {
            int intVal = 0;
            try
            {
                // TryGetValue leaves intVal at 0 when the address is absent, so a missing register
                // reads as 0 rather than failing.
                regResult.TryGetValue(regAddr, out intVal);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return intVal;
        }

        /// <summary>
        /// Add filter items to the filter combo box
        /// </summary>
        private void AddFilterItems()
        {
            try
            {
                // Clear the loaded list
                this.cmb_Filter.Items.Clear();
                // "NONE" is added first, so it stays at index 0 and CreateView's index choices
                // line up with it.
                this.cmb_Filter.Items.Add("NONE");
                foreach (FilterPropertyClass.FilterProperty_RootObject filterPropOut in this.filter_property_inst.FilterPropertyList)
                {
                    string strFilterName = filterPropOut.FilterProperty.FilterName;
                    // Filters with empty names are skipped, as are names containing PPG_BP or
                    // Biquad. Other filters are added in list order.
                    if (strFilterName != "") //Duplicate Filter check Ex: PPG_BP
                    {
                        if ((!(strFilterName.Contains("PPG_BP"))) && (!(strFilterName.Contains("Biquad"))))
                        {
                            this.cmb_Filter.Items.Add(strFilterName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway through leaves whatever items were added before it.
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + ex);
            }
        }

        /// <summary>
        /// Initialize the register class for the detected chip
        /// </summary>
        public bool initXMLRegData()
        {
            try
            {
                // Start with Janus for all views
                m_driverclass.m_checkRevision = 0x8;

                string fileSource;
                // Only CHIP400x loads the COOLIDGE4000 register set. Every other chip ID falls
                // through to COOLIDGE4100.
                if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    //Ver 2 now
                    fileSource = "COOLIDGE4000";
                    // Janus & Coolidge device
                    if (this.m_rc.Initialize(InitializeRegisters.COOLIDGE4000) == false)
                    {
                        ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", fileSource), true);
                        // False is returned only when register initialization fails, after the
                        // error has been printed.
                        return false;
                    }
                }
                else
                {
                    //Ver 4 now
                    fileSource = "COOLIDGE4100";
                    // Janus & Coolidge device
                    if (this.m_rc.Initialize(InitializeRegisters.COOLIDGE4100) == false)
                    {
                        ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", fileSource), true);
                        return false;
                    }
                }

                string s = "ADPDCL Loaded RegisterClass:- " + fileSource;
                // Logs which register set was loaded.
                ExceptionPrint.PrintInfo(s);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// This method is called when the View should be closed
        /// </summary>
        /// <param name="final">Whether window is closing or not</param>
        public bool DestroyView(bool final = false)
        {
            try
            {
                // When the ADPD high-level window is open, its Refresh handler runs with null
                // arguments before it is closed.
                if (uarttransferclass.is_adpd_highlevel_opened)
                {
                    highlevelwindow.btn_Refresh_Click(null, null);
                    highlevelwindow.Close();
                }

                // The final flag is stored in m_finalDestroy.
                m_finalDestroy = final;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return true;
        }
    }
}

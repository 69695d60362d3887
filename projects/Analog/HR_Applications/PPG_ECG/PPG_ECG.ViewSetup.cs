/*
 * Sets up the combined PPG/ECG heart-rate view. CreateView first refuses to open, with a warning
 * box and a false result, when the current stream subscriptions or already open views conflict
 * with it. It then sets up the controls for the VSM type and chip id. For ADPD_CL and ST types it
 * loads the default configuration and an LCFG file through LoadDefaultConfiguration and loadLCFG,
 * in that order. When ECG is subscribed it reads ECG settings back from the device, and it finally
 * initializes graphs, the ECG plugin and filters. CreateView sets the clock field, and
 * LoadDefaultConfiguration reads it. The static GenerateM2M2Commands.ApplicationType is switched
 * to the ADPD application types during setup and set back to PPG_APPLICATION before the view is
 * shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZedGraph;
using Analog.Register;
using System.IO;
using Analog.Views;
using static Analog.Views.HR_Applications;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using MetroFramework;
using Analog.QRSDetector;
using System.Configuration;
using QRSDetector=Analog.QRSDetector;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// Returns false only from the conflict checks or a null rc. Otherwise it returns true,
        /// even when an exception stops setup partway, because the catch at the end only logs the
        /// message.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try 
            {
                // Moves the control back to the position held in the location field whenever the
                // two differ.
                if (location != Location)                
                    Location = location;

                // The full set of conflict checks runs only for ADPD and ST types. Any other type,
                // ADPD_CL included, skips to the shorter open-view check in the else branch.
                if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD) ||
                    (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ST))
                {
                    // On sensor board 3, a BCM subscription always blocks the view. Over BLE, so
                    // does any PPG, AGC, HRV, ECG, EDA or BCM subscription, and the messages point
                    // the user to a cable connection.
                    if (uarttransferclass.is_sensorboard3 == true)
                    {
                        if (uarttransferclass.fsSubscriberList.Contains("BCM_APPLICATION") == true)
                        {
                            MetroMessageBox.Show(this, "BCM FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        if(uarttransferclass.is_BLE_connected == true)
                        {
                            if (  (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION") == true)
                                ||(uarttransferclass.fsSubscriberList.Contains("AGC_APPLICATION") == true)
                                ||(uarttransferclass.fsSubscriberList.Contains("HRV_APPLICATION") == true) )
                            {
                                MetroMessageBox.Show(this, "PPG/HRV FS should be unsubscribed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }

                            if ((uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") == true)
                                || (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") == true) 
                                || (uarttransferclass.fsSubscriberList.Contains("BCM_APPLICATION") == true))
                            {
                                MetroMessageBox.Show(this, "ECG/EDA/BCM FS should be unsubscribed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                    }
                    if ((uarttransferclass.is_ADPD185_device == true) || (uarttransferclass.is_ADPD188_device == true))
                    {
                        // The XOR rejects only when exactly one of PPG and SENSORECG is
                        // subscribed; with both or with neither, setup goes on. When it goes on,
                        // the 185/188 warning is shown every time and the electrode type controls
                        // are made visible.
                        if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION") ^ uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                        {
                            MetroMessageBox.Show(this, "PPG/ECG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        MetroMessageBox.Show(this, "PPG and ECG Configuration cannot be changed in 185/188 watch", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        lbl_electrode_type.Visible = true;
                        cmb_electrode_type.Visible = true;
                    }
                    // The message names ADPD/ADXL/EDA, but a temperature subscription also blocks
                    // the view here.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") ||
                        uarttransferclass.fsSubscriberList.Contains("SENSORADXL_APPLICATION") || 
                        uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")  || 
                        uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "ADPD/ADXL/EDA FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // GetOpenedView supplies the name of the conflicting view for the message.
                    if (m_driverclass.is_adpdopen || m_driverclass.is_adpdclopen ||m_driverclass.is_adxlopen || 
                        m_driverclass.is_ppgopen  ||m_driverclass.is_ecgopen    || m_driverclass.is_ecg_edaopen ||
                        m_driverclass.is_bcmopen  || m_driverclass.is_temperatureopen)
                    {
                        string text = null;
                        text = m_driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, text + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else if (m_driverclass.is_ecg_edaopen || m_driverclass.is_adpdopen || m_driverclass.is_smokeopen ||
                          m_driverclass.is_adpdclopen || m_driverclass.is_temperatureopen || m_driverclass.is_spo2open)                    
                 {
                    // For types other than ADPD and ST, a different set of open views blocks this
                    // one, including smoke and SpO2, and ADXL, PPG, ECG and BCM are not checked.
                    string text = null;
                    text = m_driverclass.GetOpenedView();
                    MetroMessageBox.Show(this, text + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Routes UV parameter updates from the CL high-level window to
                // ECG_UpdateUVParameter. The delegate goes on whatever object highlevelwindowCL
                // holds now, before it may be reassigned from HighLevelADPDCL.Instance below.
                highlevelwindowCL.UpdateUVParameterDelValue = new HighLevelADPDCL.ADPDCL_UpdateUVParameterDelegate(ECG_UpdateUVParameter);
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                Cursor.Current = Cursors.WaitCursor;

                // This check comes after the delegate, the application type and the wait cursor
                // have already been set, so a null rc returns false with those changes still in
                // place.
                if (null == rc)
                    return false;

                // Row styles and electrode items are cleared so that each VSM branch below
                // rebuilds them from scratch. The ADPD_CL branch adds no row styles back.
                tlp_Temp_HRLabel.RowStyles.Clear();
                cmb_electrode_type.Items.Clear();
                cb_ADPD.Visible = false;
                cb_ADPD.Checked = true;

                // ADPD shows both HR checkboxes, gives the first label row 100% and offers
                // CASE/LATERAL electrodes. ST hides both but leaves PPG HR checked, gives the
                // second row 100% and offers WATCH/EXTERNAL. ADPD_CL shows the optical panel in
                // place of the HC panel.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD)
                {
                    cb_ECGHR.Visible = true;
                    cb_ECGHR.Checked = true;
                    cb_PPGHR.Visible = true;
                    cb_PPGHR.Checked = true;
                    pnl_ECG_HC.Visible = true;
                    pnl_ECG_Optical.Visible = false;
                    tlp_Temp_HRLabel.RowStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tlp_Temp_HRLabel.RowStyles.Add(new ColumnStyle(SizeType.Percent, 0F));
                    cmb_electrode_type.Items.AddRange(new object[] { "CASE", "LATERAL" });
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ST)
                {
                    cb_ECGHR.Visible = false;
                    cb_ECGHR.Checked = false;
                    cb_PPGHR.Visible = false;
                    cb_PPGHR.Checked = true;
                    pnl_ECG_HC.Visible = true;
                    pnl_ECG_Optical.Visible = false;
                    tlp_Temp_HRLabel.RowStyles.Add(new ColumnStyle(SizeType.Percent, 00F));
                    tlp_Temp_HRLabel.RowStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    cmb_electrode_type.Items.AddRange(new object[] { "WATCH", "EXTERNAL" });
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL)
                {
                    cb_ECGHR.Visible = true;
                    cb_ECGHR.Checked = true;
                    cb_PPGHR.Visible = true;
                    cb_PPGHR.Checked = true;
                    pnl_ECG_HC.Visible = false;
                    pnl_ECG_Optical.Visible = true;
                    cmb_electrode_type.Items.AddRange(new object[] { "CASE", "LATERAL" });
                }

                pb_lead_status.Visible = false;
                pb_hr_waiting_PPG.Visible = false;
                pb_hr_waiting_ECG.Visible = false;
                // The seconds-click flags are reset so that each opening starts with no
                // scale-click state from a previous session.
                uarttransferclass.is_ecg_enable = true;
                is_SecondsClickedA = false;
                is_SecondsClickedB = false;
                is_SecondsClickedHR = false;

                // The 400x/410x chips use the CL application type, the ADPD400x device id, the
                // HighLevelADPDCL singleton and clock 6. Every other chip uses the ADPD107 device
                // id, the HighLevel singleton and clock 5. LoadDefaultConfiguration later hands
                // the clock to Clock_calibration1.
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                   generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;                  
                   GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                   highlevelwindowCL = HighLevelADPDCL.Instance;
                    if (driverclass.chipid == uarttransferclass.CHIP400x)
                    {
                      cb_ADPD.Text = "ADPD400x";
                    }
                    else
                    {
                      cb_ADPD.Text = "ADPD4100";
                    }
                   clock = 6;
                }
                else
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                    highlevelwindow = HighLevel.Instance;
                    cb_ADPD.Text = "ADPD";
                    clock = 5;
                }

                // ADPD_CL and ST repeat the chip selection and then load device configuration.
                // Both chip sub-branches set the ADPD400x device id.
                if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL) || (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ST))
                {
                   if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                   {
                       generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                       GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                       if (driverclass.chipid == uarttransferclass.CHIP400x)
                        {
                            GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                            cb_ADPD.Text = "ADPD400x";
                        }
                        else
                        {
                            GenerateM2M2Commands.Dev_ID = (M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x);
                            cb_ADPD.Text = "ADPD4100";
                        }
                       clock = 6;
                   }
                   else
                   {
                       generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                       GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                       highlevelwindow = HighLevel.Instance;
                       cb_ADPD.Text = "ADPD";
                       clock = 5;

                        // Hardware IDs 0x9010 and 0x9011 get the ADPD400x device id even though
                        // the chip id took the non-400x path, while clock stays 5.
                        switch (uarttransferclass.hardware_ID)
                        {
                            case 0x9010:
                            case 0x9011:
                                {
                                    GenerateM2M2Commands.Dev_ID = (M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x);
                                    break;
                                }
                        }
                    }
                    
                    // The order matters: LoadDefaultConfiguration reads the clock chosen just
                    // above, and the 10 ms pause sits between it and the LCFG load.
                    LoadDefaultConfiguration();
                    Thread.Sleep(10);
                    loadLCFG();
                    Update_Datarate();
                    // The type is switched to SENSORADPDCL_APPLICATION for the register work below
                    // and set back to PPG_APPLICATION after this block.
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    m_driverclass.m_currentview = DriverClass.CurrentView.ADPDCLView;

                    // XML register data is loaded once. On failure the flag stays false, so the
                    // next opening tries again. nSize is set to 14 over BLE and 50 otherwise, but
                    // only on this first-load path.
                    if (false == uarttransferclass.is_xmlinitialized)
                    {
                        if (initXMLRegData() == false)
                        {
                            MetroMessageBox.Show(this, "Register Load Failed");
                        }
                        else
                        {
                            uarttransferclass.is_xmlinitialized = true;
                        }

                        if (uarttransferclass.is_BLE_connected == true)
                        {
                            m_rc.nSize = 14;
                        }
                        else
                        {
                            m_rc.nSize = 50;
                        }
                    }
                    // The register view is refreshed with "All" on every ADPD_CL/ST opening,
                    // whether or not the XML was loaded just now.
                    m_rc.UpdateRegisterView("All", true);
                }

                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                // The view is marked as current before Show, and the rest of the setup runs with
                // the control already visible.
                m_driverclass.m_currentview = DriverClass.CurrentView.HR_VIEW;
                Show();

                m_driverclass.is_ppg_ecgopen = true;
                if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD) ||
                    (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ST))
                {
                    // A chest strap device prompts the user to wear the strap; other devices get
                    // an electrode prompt.
                    if (uarttransferclass.is_Cheststrap_device == true)
                    {
                        pb_lead_status.Text = "Wear the chest strap to get data";
                    }
                    else
                    {
                        if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL)
                        {
                            pb_lead_status.Text = "Waiting for HeartRate";
                        }
                        else
                        {
                            pb_lead_status.Text = "Touch electrode to get ECG data";
                        }
                    }                    
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                    // The sample rate list runs 50 to 400 Hz in 50 Hz steps, so index i means
                    // (i+1)*50 Hz; for example, index 3 is 200Hz. The 450Hz and 500Hz entries,
                    // indexes 8 and 9, exist only when the board is not sensor board 3.
                    cb_fs_selection.Items.Clear();
                    cb_fs_selection.Items.Add("50Hz");
                    cb_fs_selection.Items.Add("100Hz");
                    cb_fs_selection.Items.Add("150Hz");
                    cb_fs_selection.Items.Add("200Hz");
                    cb_fs_selection.Items.Add("250Hz");
                    cb_fs_selection.Items.Add("300Hz");
                    cb_fs_selection.Items.Add("350Hz");
                    cb_fs_selection.Items.Add("400Hz");
                    if(uarttransferclass.is_sensorboard3 == false)
                    {
                        cb_fs_selection.Items.Add("450Hz");
                        cb_fs_selection.Items.Add("500Hz");
                    }

                    // PPG is initialized for every type except ST, and only while no log file is
                    // open.
                    if (uarttransferclass.e_vsmtype != Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSM_ST)
                    {
                        if (false == uarttransferclass.is_LogfileOpen)
                        {
                            uarttransferclass.PPG_INITIALIZE();
                        }
                    }
                    
                    // The electrode type index follows the ECG type index already selected: type 0
                    // maps to electrode 0, and any other type to electrode 1.
                    if ((uarttransferclass.is_sensorboard3==true) || (uarttransferclass.is_ADPD188_device == true))
                    {
                        lbl_electrode_type.Visible = true;
                        cmb_electrode_type.Visible = true;
                        cb_ECG_ADC_Selection.SelectedIndex = 0;
                        if (cb_ecgtype.SelectedIndex == 0)
                        {
                            cmb_electrode_type.SelectedIndex = 0;
                        }
                        else
                        {
                            cmb_electrode_type.SelectedIndex = 1;
                        }
                    }
                    // When ECG is subscribed, the combos are set from the device. Register 2 gives
                    // the ECG type, where 1 selects index 0 and any other value index 1. Register
                    // 0 gives the sample rate, and register 5 gives the electrode type, where 0
                    // selects index 0 and any other value index 1.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                    {
                        RegAddr = 2;
                        ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                        if (ECG_TYPE == 1)
                        {
                            cb_ecgtype.SelectedIndex = 0;
                        }
                        else if (ECG_TYPE == 2)
                        {
                            cb_ecgtype.SelectedIndex = 1;
                        }
                        else
                        {
                            cb_ecgtype.SelectedIndex = 1;
                        }
                        RegAddr = 0;
                        ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                        // Several rates share one entry: 60 maps to 50Hz, 120 to 100Hz, 240 to
                        // 200Hz and 480 to 400Hz. A rate not listed, for example 75, selects 100Hz
                        // and overwrites ECG_FS with 100.
                        if ((ECG_FS == 50) || (ECG_FS == 60))
                        {
                            cb_fs_selection.SelectedIndex = 0;
                        }
                        else if ((ECG_FS == 100) || (ECG_FS == 120))
                        {
                            cb_fs_selection.SelectedIndex = 1;
                        }
                        else if (ECG_FS == 150)
                        {
                            cb_fs_selection.SelectedIndex = 2;
                        }
                        else if ((ECG_FS == 200) || (ECG_FS == 240))
                        {
                            cb_fs_selection.SelectedIndex = 3;
                        }
                        else if (ECG_FS == 250)
                        {
                            cb_fs_selection.SelectedIndex = 4;
                        }
                        else if (ECG_FS == 300)
                        {
                            cb_fs_selection.SelectedIndex = 5;
                        }
                        else if (ECG_FS == 350)
                        {
                            cb_fs_selection.SelectedIndex = 6;
                        }
                        else if ((ECG_FS == 400) || (ECG_FS == 480))
                        {
                            cb_fs_selection.SelectedIndex = 7;
                        }
                        else if (ECG_FS == 450)
                        {
                            cb_fs_selection.SelectedIndex = 8;
                        }
                        else if (ECG_FS == 500)
                        {
                            cb_fs_selection.SelectedIndex = 9;
                        }
                        else
                        {
                            cb_fs_selection.SelectedIndex = 1;
                            ECG_FS = 100;
                        }
                        RegAddr = 5;
                        ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ecgElectrodType);
                        if (ecgElectrodType == 0)
                        {
                            cmb_electrode_type.SelectedIndex = 0;
                        }
                        else if (ecgElectrodType == 1)
                        {
                            cmb_electrode_type.SelectedIndex = 1;
                        }
                        else
                        {
                            cmb_electrode_type.SelectedIndex = 1;
                        }
                    }
                    else
                    {
                        // Without an ECG subscription, the defaults are ECG type 0, electrode 0
                        // and 100Hz. ST overrides these with 250Hz, index 4, and ECG type 1.
                        cb_ecgtype.SelectedIndex = 0;
                        cmb_electrode_type.SelectedIndex = 0;
                        cb_fs_selection.SelectedIndex = 1;
                        if (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSM_ST)
                        {
                            cb_fs_selection.SelectedIndex = 4;
                            cb_ecgtype.SelectedIndex = 1;
                        }
                    }

                    // The ADC list is rebuilt with exactly one entry chosen by hardware ID. 0x8001
                    // with byte order marker 0x0001 or 0x0101 gives AD7689, 0x8002 gives ADPD_ADC,
                    // and 0x8003 or any ST device gives AD5940. Any other device falls back to
                    // AD7689.
                    cb_ECG_ADC_Selection.Items.Clear();
                    if ((uarttransferclass.hardware_ID == 0x8001)
                        && (uarttransferclass.ByteOrderMarker_ID == 0x0001))
                    {
                        cb_ECG_ADC_Selection.Items.Add("AD7689_ADC");
                        cb_ECG_ADC_Selection.SelectedIndex = 0;
                    }
                    else if ((uarttransferclass.hardware_ID == 0x8001)
                        && (uarttransferclass.ByteOrderMarker_ID == 0x0101))
                    {
                        cb_ECG_ADC_Selection.Items.Add("AD7689_ADC");
                        cb_ECG_ADC_Selection.SelectedIndex = 0;
                    }
                    else if (uarttransferclass.hardware_ID == 0x8002)
                    {
                        cb_ECG_ADC_Selection.Items.Add("ADPD_ADC");
                        cb_ECG_ADC_Selection.SelectedIndex = 0;
                    }
                    else if ((uarttransferclass.hardware_ID == 0x8003)
                        || (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSM_ST))
                    {
                        cb_ECG_ADC_Selection.Items.Add("AD5940_ADC");
                        cb_ECG_ADC_Selection.SelectedIndex = 0;
                    }
                    else
                    {
                        cb_ECG_ADC_Selection.Items.Add("AD7689_ADC"); // Default selection
                        cb_ECG_ADC_Selection.SelectedIndex = 0;
                    }

                    // On 185/188 devices the ECG settings are fixed at index 0 and their controls
                    // disabled; all other devices get them enabled.
                    if (((uarttransferclass.is_ADPD185_device == true) || (uarttransferclass.is_ADPD188_device == true)))
                    {
                        cb_fs_selection.SelectedIndex = 0;
                        cb_ecgtype.SelectedIndex = 0;
                        cb_fs_selection.Enabled = false;
                        cb_ecgtype.Enabled = false;
                        cb_ECG_ADC_Selection.Enabled = false;
                        cmb_electrode_type.Enabled = false;
                        cmb_electrode_type.SelectedIndex = 0;
                    }
                    else
                    {
                        cb_fs_selection.Enabled = true;
                        cb_ecgtype.Enabled = true;
                        cb_ECG_ADC_Selection.Enabled = true;
                        cmb_electrode_type.Enabled = true;
                    }

                    m_driverclass.is_ppg_ecgopen = true;
                    // Writes 1 to ECG register 4, but only when no log file is open and ECG is not
                    // in the sensor list.
                    if ((false == uarttransferclass.is_LogfileOpen) && (false == uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION")))
                    {
                        RegAddr = 4;
                        _ = uarttransferclass.ECG_WriteRegiser(RegAddr, 1);
                    }

                    // The index-0 settings for 185/188 devices are applied again after the
                    // register write.
                    if (((uarttransferclass.is_ADPD185_device == true) || (uarttransferclass.is_ADPD188_device == true)))
                    {
                        cb_fs_selection.SelectedIndex = 0;
                        cb_ecgtype.SelectedIndex = 0;
                        cmb_electrode_type.SelectedIndex = 0;
                    }

                    // The single | evaluates both Contains calls. The block runs while logging is
                    // open and either ECG or PPG is in the sensor list, calls Update(true), and
                    // warns about locked settings on every device except the 188.
                    if (((uarttransferclass.is_LogfileOpen) && (uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION") |
                        uarttransferclass.sensorList.Contains("PPG_APPLICATION"))))
                    {
                        Update(true);
                        if ((uarttransferclass.is_ADPD188_device != true))
                            MetroMessageBox.Show(this, "ECG/PPG Configuration cannot be changed during logging is in progress.\nPlease uncheck the ECG/PPG in logging to change the ecg/ppg configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }


                // For ADPD_CL the MathOperation singleton is fetched if none is held yet, and its
                // source filter is reset so that filtering starts clean.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL)
                {   
                    if (m_Operation == null)
                    {
                        m_Operation = MathOperation.Instance;
                    }
                    if (m_Operation != null)
                    {
                        m_Operation.ResetSourceFilter();
                    }
                }
                cb_ADPD.Checked = true;
                cb_X.Checked = true;
                cb_Y.Checked = true;
                cb_Z.Checked = true;
                // LeadStatusSlot is read from app settings as a 1-based slot and passed as a
                // one-bit range at its 0-based position; for example, "3" gives positions 2 to 2.
                // Convert.ToInt32 turns a missing key into 0, which makes the position -1.
                string addValue = ConfigurationManager.AppSettings["LeadStatusSlot"];
                slotLeadStatus = Convert.ToInt32(addValue);
                int setvalue = 1;
                setLeadSlot = (ushort)m_bvc.setBitValues(setLeadSlot, setvalue, slotLeadStatus - 1, slotLeadStatus - 1);
                zedGraph_ECG.IsLineWidthEnabled = false;
                zedGraph_PPG.IsLineWidthEnabled = false;
                zedGraph_HR.IsLineWidthEnabled = false;
                zedGraph_ECG.SampleCountValue = RollingBufferSize;
                uarttransferclass.isQOffsetEnabled = false;
                m_CurrentTabName = "Time View";
                uarttransferclass.m_AdpdClCurrentTabName = m_CurrentTabName;
                // The graph list items are cleared before ZedGraph_Initialize sets the graphs up
                // again.
                clearZedgraphListItems();
                ZedGraph_Initialize();
                nud_filtertap.Value = 8;
                nud_filtertapPPG.Value = 8;

                // After the loop, currentEcgPlugin holds the last plugin enumerated, and it stays
                // null when the import returns null or an empty collection.
                ECGImporter importECGView = new ECGImporter();
                importECGView.DoImport();
                ecgPlugins = importECGView.getEcgPlugins();

                currentEcgPlugin = null;
                if ( ecgPlugins != null )
                {
                    foreach ( IECG ecg in ecgPlugins )
                    {
                        currentEcgPlugin = ecg;
                    }
                }

                // For ADPD_CL and ST the slot combo starts at index 0, both slot modes are set to
                // off with sample size 4, and the CL window is created and its active slot
                // updated. The slot combo then ends at index 1.
                if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL) ||
                    (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ST))
                {
                    Coolidge_getSlot_Update();
                    cmb_getSlot_A.SelectedIndex = 0;
                    uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                    uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                    uarttransferclass.samplesize_A = 4;
                    uarttransferclass.samplesize_B = 4;
                    highlevelwindowCL.CreateView();
                    highlevelwindowCL.UpdateActiveSlot();
                    cmb_getSlot_A.Enabled = true;
                    cmb_getSlot_A.SelectedIndex = 1;                    
                    UpdateUVParameter();
                    ZedgraphScaleUnitInitialize();
                    if (uarttransferclass.e_vsmtype != M2M2UARTTransferClass.VSM_TYPE.VSM_ST)
                    {
                        // For ADPD_CL, RadioButtons named "uV" and "Seconds" are built here and
                        // passed to the context-menu handlers, as if the user had picked µV units
                        // and a seconds scale. The slot index is then set back to 0 and then to 1.
                        RadioButton tmpSender = new RadioButton();
                        tmpSender.Name = "uV";
                        tmpSender.Checked = true;
                        zedGraph_ECG_ContextMenuUnitCount(tmpSender, null);
                        RadioButton tmpsender = new RadioButton();
                        tmpsender.Name = "Seconds";
                        zedGraph_ECG_ContextMenuScaleSamples(tmpsender, null);
                        cmb_getSlot_A.SelectedIndex = 0;
                    }
                    cmb_getSlot_A.SelectedIndex = 1;
                }
                else
                {
                    // Every other VSM type gets the ECG graph's more-options and sample-count
                    // features, with units, offset and line width turned off.
                    zedGraph_ECG.IsMoreOptionEnabled = true;
                    zedGraph_ECG.IsSampleCountEnabled = true;
                    zedGraph_ECG.IsUnitEnabled = false;
                    zedGraph_ECG.IsOffsetEnabled = false;
                    zedGraph_ECG.IsLineWidthEnabled = false;
                }

                // The filter properties are initialized before AddFilterItems fills both filter
                // combos. When a combo has items, its second entry, index 1, is selected.
                filter_property_inst.InitFilterProperty();
                AddFilterItems();
                if (cmb_Filter.Items.Count > 0)
                {
                    cmb_Filter.SelectedIndex = 1;
                }
                else
                {
                    cmb_Filter.SelectedIndex = 0;
                }

                if (cmb_FilterPPG.Items.Count > 0)
                {
                    cmb_FilterPPG.SelectedIndex = 1;
                }
                else
                {
                    cmb_FilterPPG.SelectedIndex = 0;
                }

                // For ADPD_CL the ECG type is set last, to index 2, replacing any earlier
                // selection.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL)
                {
                    cb_ecgtype.SelectedIndex = 2;
                }
            }
            catch (Exception e)
            {
                // The exception message is only written to the console, and the method still
                // reaches return true.
                Console.WriteLine(e.Message);
            }

            return true;
        }

        /// <summary>
        /// Loads the configuration, calibrates with the clock value CreateView set (5 or 6), pauses
        /// 10 ms and then applies the PPG LCFG. Exceptions are logged to the console and not
        /// rethrown, so CreateView carries on.
        /// </summary>
        private void LoadDefaultConfiguration()
        {
            try
            {
                uarttransferclass.Load_configuration();
                uarttransferclass.Clock_calibration1(clock);
                Thread.Sleep(10);
                uarttransferclass.SetPpgLcfg();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Builds the path as the executable's folder plus "cfg\" plus an LCFG file chosen by chip
        /// id and VSM type, then hands both the full path and the file name to the PPG_DebugView
        /// singleton. Exceptions are logged to the console only.
        /// </summary>
        private void loadLCFG()
        {
            try
            {
                String sEnvPathAddon = Path.GetDirectoryName(Application.ExecutablePath) + "\\cfg\\";
                // EVAL-ADPD108 is the default and also applies to chip 0x0A16. Chip 0x0516 takes
                // EVAL-ADPD107. The 400x/410x chips take EVAL-ADPD4000 under ADPD_CL and the Gen4
                // file under ST, and they keep the default under any other VSM type.
                string configfile = "EVAL-ADPD108.lcfg";
                if (driverclass.chipid == 0x0A16)
                { 
                    configfile = "EVAL-ADPD108.lcfg";
                }
                else if (driverclass.chipid == 0x0516)
                {
                    configfile = "EVAL-ADPD107.lcfg";
                }
                else if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ADPD_CL)
                    {
                        configfile = "EVAL-ADPD4000.lcfg";
                    }
                    else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ST)
                    {
                        configfile = "EVAL-ADPD4000-Gen4.lcfg";
                    }
                }
                sEnvPathAddon += configfile;
                // VerifyChildObject runs before the debug view singleton is fetched and given the
                // file.
                VerifyChildObject();
                ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.load_ppg_LCFG(sEnvPathAddon, configfile);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}

/*
 * Prepares and shows the combined ECG, EDA and temperature view, choosing between an AD5940 layout
 * (sensor board 3 or VAREC devices) and an AD7689 layout based on flags held by uarttransferclass.
 * CreateView refuses to open, and returns false, when an incompatible subscription or view is
 * active, and otherwise reads the current ECG and EDA settings back from the device into the combo
 * boxes. It then shows the form and copies the checkbox states into the transfer class flags.
 * ZedGraph_Initialize must run before ZedgraphScaleUnitInitialize, because the second method
 * passes the DataXYPane_* fields that the first one assigns.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Reflection.Emit;
using System.ComponentModel.Composition; 
using Analog.NetworkTransferClass;
using Analog.Register;
using System.Configuration;


using ZedGraph;

#endregion

namespace Analog.Views
{
    public partial class AD7689 : TemplateViewClass, IViewsInterface, IDisposable
    {
        /// <summary>
        /// Returns false only when an incompatibility check refuses the view or rc is null, and in
        /// those cases the form is not shown. Any exception is written to the console and the
        /// method still returns true. Some shared state is already changed before the later
        /// refusals happen. For example, uarttransferclass.is_ADC_AD7689Enabled and the window
        /// title are already set by the time the PPG/ECG check near the middle returns false.
        /// </summary>
        public bool CreateView(Form owner,RegisterClass rc, int x, int y)
        { 
            try
            {
                // location holds the saved window position; the form is moved back to it only when
                // the current Location differs.
                if (location != this.Location)				// if window is minimized
                {
                    this.Location = location;			//	Restore to saved location before showing
                }

                //Disable EDA Scaling.
                if (cb_EDAscaling.Checked)
                {
                    cb_EDAscaling.Checked = false;
                }

                // Calibration, test, operation and statistics controls plus the UDP status items
                // are hidden, and the logging status items are shown, whichever device is
                // attached.
                btn_cal_selection.Visible = false;
                btn_test_command.Visible = false;
                btn_Opr_selection.Visible = false;
                btn_stat.Visible = false;
                toolStripModeCal.Visible = false;
                statusBar.Visible = false;
                toolStripUDPTransferRate.Visible = false;
                statusUDPTransfer.Visible = false;
                toolStripSeparator1.Visible = true;
                toolStripLog.Visible = true;
                toolStripLoggingState.Visible = true;
                statusLogging.Visible = true;
                // All three raw-data save options start unchecked every time the view is created.
                cbSaveRawData.Checked = false;
                cbSaveRawData_EDA.Checked = false;
                cbSaveRawData_Temp.Checked = false;

                lbl_electrode_info.Visible = false;
                cb_EDAscaling.Enabled = false;
                lbl_electrode_type.Visible = false;
                cmb_electrode_type.Visible = false;
                
                // Holds the name returned by GetOpenedView, used only to build the warning text
                // when another view blocks this one.
                string bcm_loaded_view = null;

                //Check if the board is a sensor board 3 or a VAREC device
                if (uarttransferclass.is_sensorboard3 || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_VAREC)
                {

                    //This device doesn't have Temperature sensor
                    cbSaveRawData_Temp.Enabled = false;
                    cb_EDAscaling.Visible = true;

                    // Splits tlp_EDA evenly, 50% per row, so both rows are visible; the AD7689
                    // branch gives row 0 all 100% and collapses row 1 to 0%.
                    tlp_EDA.RowStyles[0].SizeType = SizeType.Percent;
                    tlp_EDA.RowStyles[0].Height = 50;
                    tlp_EDA.RowStyles[1].SizeType = SizeType.Percent;
                    tlp_EDA.RowStyles[1].Height = 50;

                    // A BCM_APPLICATION subscription blocks this view before anything is shown.
                    if (uarttransferclass.fsSubscriberList.Contains("BCM_APPLICATION"))
                    {
                        MetroFramework.MetroMessageBox.Show(this, "BCM FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //close
                        return false;
                    }
                    else
                    {
                        // A BCM view that is already open also blocks this one; the message names
                        // that view.
                        if (m_driverclass.is_bcmopen)
                        {
                            bcm_loaded_view = m_driverclass.GetOpenedView();
                            MetroFramework.MetroMessageBox.Show(this, bcm_loaded_view + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            //close
                            return false;
                        }
                        else
                        {
                            // The sampling-rate and ECG-type selectors are editable only while the
                            // ECG checkbox is ticked.
                            if (cb_ecg.Checked)
                            {
                                cb_fs_selection.Enabled = true;
                                cb_ecgtype.Enabled = true;
                            }
                            else
                            {
                                cb_fs_selection.Enabled = false;
                                cb_ecgtype.Enabled = false;
                            }
                        }
                    }

                    rb_EDA_Admit.Text = "Impedance";
                    rb_EDA_Imp.Text = "Admittance";

                    //change the name of the appication name to AD5940
                    this.Text = "AD5940 App";
                    // Clearing this flag marks the AD5940 path as active; the else branch sets it
                    // to true for the AD7689 path.
                    uarttransferclass.is_ADC_AD7689Enabled = false;
                    if (uarttransferclass.is_BLE_connected)
                    {
                        // By De Morgan this reads: PPG or AGC subscribed, or HRV subscribed. For
                        // example, only AGC_APPLICATION subscribed over BLE makes the inner test
                        // false, so the whole condition is true and the view is refused.
                        if (!(!uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION") &&
                            !uarttransferclass.fsSubscriberList.Contains("AGC_APPLICATION")) || uarttransferclass.fsSubscriberList.Contains("HRV_APPLICATION"))
                        {
                            MetroFramework.MetroMessageBox.Show(this, "PPG/HRV FS should be unsubscribed.\nConnect using cable option to avail this option", "Not supported in BLE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            //close
                            return false;
                        }
                    }

                    toolStripConfig.Visible = true;
                }
                else
                {
                    // The AD7689 path has a temperature channel, so its raw-data save option is
                    // enabled.
                    cbSaveRawData_Temp.Enabled = true;//available for Temperature
                    cb_EDAscaling.Visible = false;

                    tlp_EDA.RowStyles[0].SizeType = SizeType.Percent;
                    tlp_EDA.RowStyles[0].Height = (float)(100);
                    tlp_EDA.RowStyles[1].SizeType = SizeType.Percent;
                    tlp_EDA.RowStyles[1].Height = (float)(0);

                    rb_EDA_Admit.Text = "Admittance";
                    rb_EDA_Imp.Text = "Impedance";

                    //change the name of the appication name to AD7689
                    this.Text = "AD7689 App";

                    toolStripConfig.Visible = false;
                    uarttransferclass.is_ADC_AD7689Enabled = true;
                }

                //Check if ppg or ecg application is currently run
                if (m_driverclass.is_ppg_ecgopen || m_driverclass.is_ecgopen)
                {
                    // This check runs for both device types, after the branch above has already
                    // changed the title, layout and the is_ADC_AD7689Enabled flag.
                    bcm_loaded_view = m_driverclass.GetOpenedView();
                    MetroFramework.MetroMessageBox.Show(this, bcm_loaded_view + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //close
                    return false;

                }

                // The application type is set to ECG before the rc null check, so a null rc still
                // leaves this setting and the wait cursor in place.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_APPLICATION;
                Cursor.Current = Cursors.WaitCursor;
                // A null register class aborts here; m_rc is only assigned from rc further down.
                if (rc == null)
                    return false;

                //Electrode type
                cmb_electrode_type.Items.Clear();
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_OPTICAL)
                {
                    // Optical and ECG VSM types both get CASE/LATERAL, and VAREC gets
                    // WATCH/EXTERNAL. For any other VSM type the list stays empty.
                    cmb_electrode_type.Items.AddRange(new object[] { "CASE", "LATERAL" });
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ECG)
                {
                    cmb_electrode_type.Items.AddRange(new object[] { "CASE", "LATERAL" });
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_VAREC)
                {
                    cmb_electrode_type.Items.AddRange(new object[] { "WATCH", "EXTERNAL" });
                }

                #region DCFG INFO
                // load and apply dcfig file settings
                string EDA_cfgfile = ConfigurationManager.AppSettings["VSM_WaveTool-DCFG-AD5940"];
                // The file path comes from the VSM_WaveTool-DCFG-AD5940 app setting. The flow
                // continues the same way whether the load reports success or not.
                if (m_cfgsupport.LoadDevCfgAD5940(EDA_cfgfile))
                {
                }
                #endregion

                // The register class is kept in m_rc for use after creation, and highlevelwindow
                // is taken from the HighlevelADPD5940 singleton instance.
                m_rc = rc;
                highlevelwindow = HighlevelADPD5940.Instance;

                PowerCalculationThreadStart();

                // The form is shown here, so every control change below happens on a visible
                // window; a minimized window is restored to Normal.
                Thread.Sleep(1);
                this.Show();
                if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;

                if (uarttransferclass.is_sensorboard3)
                {
                    Enable_Options();
                }

                // Assigns the DataXYPane_* fields that ZedgraphScaleUnitInitialize uses at the end
                // of this method, so it must run first.
                ZedGraph_Initialize();

                // status receives the read result but is not consulted; firmware_filter starts at
                // 0, so a read that leaves it untouched selects index 0.
                bool status; byte firmware_filter = 0x0;
                if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION"))
                {
                    // With SENSOREDA subscribed on a non-ADPD107 device, the filter selection is
                    // left as it was. Firmware value 1 selects index 1, and any other value
                    // selects index 0.
                    if (uarttransferclass.is_ADPD107_device)
                    {
                        status = uarttransferclass.Read_EDA_Filter(ref firmware_filter);
                        if (firmware_filter == 0)
                            cmb_eda_filter.SelectedIndex = 0x00;
                        else if (firmware_filter == 1)
                            cmb_eda_filter.SelectedIndex = 0x01;
                        else
                            cmb_eda_filter.SelectedIndex = 0x0;
                    }
                }
                else
                {
                    // Without an EDA subscription the filter always falls back to the first entry.
                    this.cmb_eda_filter.SelectedIndex = 0x0;
                }
                 

                cb_ECG_ADC_Selection.Items.Clear();

                this.toolStripProgressBar1.Value = 0;
                this.ssTemplateViewText.Text = "";

                if (uarttransferclass.is_Cheststrap_device)
                {
                    lbl_electrode_info.Text = "Wear the chest strap to get data";
                    cbSaveRawData_EDA.Enabled = false;
                    cbSaveRawData_Temp.Enabled = false;
                }
                else
                {
                    lbl_electrode_info.Text = "Touch electrode to get data";
                    cbSaveRawData_EDA.Enabled = true;
                    cbSaveRawData_Temp.Enabled = true;
                }

                cb_ECG_ADC_Selection.Enabled = true;

                // The lead group box is always hidden in this view.
                gb_lead.Visible = false;

                cb_Ad7689Logging.Checked = false;


                // EDA being ticked forces ECG type index 1 and locks it, and enables the EDA
                // filter and measurement-mode controls. With EDA off, the ECG type is locked only
                // on sensor board 3.
                if (cb_eda.Checked)
                {
                    uarttransferclass.is_eda_enable = true;
                    cb_ecgtype.SelectedIndex = 0x01;
                    cb_ecgtype.Enabled = false;
                    cmb_eda_filter.Enabled = true;
                    rb_EDA_Imp.Enabled = true;
                    rb_EDA_Admit.Enabled = true;
                }
                else
                {
                    uarttransferclass.is_eda_enable = false;
                    if (uarttransferclass.is_sensorboard3)
                    {
                        this.cb_ecgtype.Enabled = false;
                    }
                    else
                    {
                        cb_ecgtype.Enabled = true;
                    }

                    cmb_eda_filter.Enabled = false;
                    rb_EDA_Imp.Enabled = false;
                    rb_EDA_Admit.Enabled = false;
                }

                // Electrode type is shown for sensor board 3, ADPD188 or VAREC. Its initial
                // selection follows the ECG type: index 0 maps to 0, and anything else maps to 1.
                if (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_VAREC)
                {
                    lbl_electrode_type.Visible = true;
                    cmb_electrode_type.Visible = true;
                    if (cb_ecgtype.SelectedIndex == 0)
                    {
                        cmb_electrode_type.SelectedIndex = 0;
                    }
                    else
                    {
                        cmb_electrode_type.SelectedIndex = 1;
                    }
                }

                if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    RegAddr = 2;
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                    // ECG_TYPE 1 selects index 0. Both 2 and any unexpected value select index 1.
                    if (ECG_TYPE == 1)
                    {
                        cb_ecgtype.SelectedIndex = 0x00;
                    }
                    else if (ECG_TYPE == 2)
                    {
                        cb_ecgtype.SelectedIndex = 0x01;

                    }
                    else
                    {
                        cb_ecgtype.SelectedIndex = 0x1;
                    }

                    RegAddr = 0;
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                    // Each pair of rates maps to one index, e.g. 50 or 60 selects 0, and 200 or
                    // 240 selects 2. An unlisted value such as 250 selects index 1 and rewrites
                    // ECG_FS to 100, so FS becomes 100.
                    if (ECG_FS == 50 || ECG_FS == 60)
                    {
                        cb_fs_selection.SelectedIndex = 0x00;
                    }
                    else if (ECG_FS == 100 || ECG_FS == 120)
                    {
                        cb_fs_selection.SelectedIndex = 0x01;
                    }
                    else if (ECG_FS == 200 || ECG_FS == 240)
                    {
                        cb_fs_selection.SelectedIndex = 0x02;
                    }
                    else if (ECG_FS == 400 || ECG_FS == 480)
                    {
                        cb_fs_selection.SelectedIndex = 0x03;
                    }
                    else
                    {
                        cb_fs_selection.SelectedIndex = 0x1;
                        ECG_FS = 100;
                    }

                    // FS keeps the register rate as a 16-bit value. For example, a read of 480
                    // gives index 3 and FS 480.
                    FS = Convert.ToUInt16(ECG_FS);

                    RegAddr = 5;
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ecgElectrodType);
                    // Electrode register values 0 and 1 select their own index, and anything else
                    // falls back to 0.
                    if (ecgElectrodType == 0)
                    {
                        cmb_electrode_type.SelectedIndex = 0x0;
                    }
                    else if (ecgElectrodType == 1)
                    {
                        cmb_electrode_type.SelectedIndex = 0x1;
                    }
                    else
                    {
                        cmb_electrode_type.SelectedIndex = 0;
                    }
                }
                else
                {
                    // Without an ECG subscription the defaults are type 0, electrode 0 and rate
                    // index 1.
                    cb_ecgtype.SelectedIndex = 0x00;
                    cmb_electrode_type.SelectedIndex = 0x00;
                    cb_fs_selection.SelectedIndex = 0x01;
                }

                if (cb_ecg.Checked)
                {
                    uarttransferclass.is_ecg_enable = true;
                }
                else
                {
                    uarttransferclass.is_ecg_enable = false;
                }

                // Body and PCB temperature options are usable only while temperature is ticked.
                if (cb_temp.Checked)
                {
                    uarttransferclass.is_temp_enable = true;
                    cb_body_temp.Enabled = true;
                    cb_pcb_temp.Enabled = true;
                }
                else
                {
                    uarttransferclass.is_temp_enable = false;
                    cb_body_temp.Enabled = false;
                    cb_pcb_temp.Enabled = false;
                }
                // Marks the ECG/EDA view as open in the driver class, so other views can detect it
                // through that flag.
                m_driverclass.is_ecg_edaopen = true;//mark as ecg/eda app is open
                // All three channel checkboxes start unticked after their previous state has been
                // captured above.
                this.cb_ecg.Checked = false;
                this.cb_eda.Checked = false;
                this.cb_temp.Checked = false;

                Update(true);

                // Logging with an ECG or EDA subscription only warns; the view still opens and the
                // method carries on.
                if(uarttransferclass.is_LogfileOpen && (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") || 
                    uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")))
                {
                    MetroFramework.MetroMessageBox.Show(this, "ECG/EDA Configuration cannot be changed during logging is in progress.\nPlease uncheck the ECG/EDA in logging to change the ecg/eda configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Runs last, once ZedGraph_Initialize has assigned the panes it passes to
                // RestoreScale.
                ZedgraphScaleUnitInitialize();

            }
            catch (Exception ex)
            {
                // The exception message goes only to the console, and execution falls through to
                // return true.
                System.Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Puts all five graph controls into the same state: auto scale on, manual scale off, unit
        /// count on, unit and offset display off, limits 500 and 10000, and medium lines. Each
        /// control is then passed its own pane through RestoreScale, so the panes must already be
        /// assigned by ZedGraph_Initialize. When a graph is added, it needs a matching block with
        /// its own pane.
        /// </summary>
        public void ZedgraphScaleUnitInitialize()
        {
            try
            {
                // Exactly one of the auto and manual scale flags is true in each block, and the
                // same goes for the unit flags and the line-width flags.
                zedGraph_EDA_Module.IsAutoScaleEnabled = true;
                zedGraph_EDA_Module.IsManualScaleEnabled = false;
                zedGraph_EDA_Module.IsUnitCount = true;
                zedGraph_EDA_Module.IsUnitCTR = false;
                zedGraph_EDA_Module.IsUnitPTR = false;
                zedGraph_EDA_Module.showUnit = false;
                zedGraph_EDA_Module.showOffset = false;
                // The 500 to 10000 range is stored for every graph, including temperature and
                // heart rate, even though auto scale is enabled.
                zedGraph_EDA_Module.ScaleMinValue = 500;
                zedGraph_EDA_Module.ScaleMaxValue = 10000;
                zedGraph_EDA_Module.IsLineMedium = true;
                zedGraph_EDA_Module.IsLineThin = false;
                zedGraph_EDA_Module.IsLineThick = false;                
                zedGraph_EDA_Module.RestoreScale(DataXYPane_EDA_Module);

                // The phase graph uses the same settings as the module graph, paired with
                // DataXYPane_EDA_Phase.
                zedGraph_EDA_Phase.IsAutoScaleEnabled = true;
                zedGraph_EDA_Phase.IsManualScaleEnabled = false;
                zedGraph_EDA_Phase.IsUnitCount = true;
                zedGraph_EDA_Phase.IsUnitCTR = false;
                zedGraph_EDA_Phase.IsUnitPTR = false;
                zedGraph_EDA_Phase.showUnit = false;
                zedGraph_EDA_Phase.showOffset = false;
                zedGraph_EDA_Phase.ScaleMinValue = 500;
                zedGraph_EDA_Phase.ScaleMaxValue = 10000;
                zedGraph_EDA_Phase.IsLineMedium = true;
                zedGraph_EDA_Phase.IsLineThin = false;
                zedGraph_EDA_Phase.IsLineThick = false;
                zedGraph_EDA_Phase.RestoreScale(DataXYPane_EDA_Phase);

                // The ECG amplitude graph restores against DataXYPane_ECG.
                zedGraph_ECG.IsAutoScaleEnabled = true;
                zedGraph_ECG.IsManualScaleEnabled = false;
                zedGraph_ECG.IsUnitCount = true;
                zedGraph_ECG.IsUnitCTR = false;
                zedGraph_ECG.IsUnitPTR = false;
                zedGraph_ECG.showUnit = false;
                zedGraph_ECG.showOffset = false;
                zedGraph_ECG.ScaleMinValue = 500;
                zedGraph_ECG.ScaleMaxValue = 10000;
                zedGraph_ECG.IsLineMedium = true;
                zedGraph_ECG.IsLineThin = false;
                zedGraph_ECG.IsLineThick = false;
                zedGraph_ECG.RestoreScale(DataXYPane_ECG);

                // The heart-rate graph restores against DataXYPane_ECG_HR, which is assigned first
                // in ZedGraph_Initialize.
                zedGraph_ECG_HR.IsAutoScaleEnabled = true;
                zedGraph_ECG_HR.IsManualScaleEnabled = false;
                zedGraph_ECG_HR.IsUnitCount = true;
                zedGraph_ECG_HR.IsUnitCTR = false;
                zedGraph_ECG_HR.IsUnitPTR = false;
                zedGraph_ECG_HR.showUnit = false;
                zedGraph_ECG_HR.showOffset = false;
                zedGraph_ECG_HR.ScaleMinValue = 500;
                zedGraph_ECG_HR.ScaleMaxValue = 10000;
                zedGraph_ECG_HR.IsLineMedium = true;
                zedGraph_ECG_HR.IsLineThin = false;
                zedGraph_ECG_HR.IsLineThick = false;
                zedGraph_ECG_HR.RestoreScale(DataXYPane_ECG_HR);

                // The temperature graph uses the same settings and restores against
                // DataXYPane_TEMP.
                zedGraph_TEMP.IsAutoScaleEnabled = true;
                zedGraph_TEMP.IsManualScaleEnabled = false;
                zedGraph_TEMP.IsUnitCount = true;
                zedGraph_TEMP.IsUnitCTR = false;
                zedGraph_TEMP.IsUnitPTR = false;
                zedGraph_TEMP.showUnit = false;
                zedGraph_TEMP.showOffset = false;
                zedGraph_TEMP.ScaleMinValue = 500;
                zedGraph_TEMP.ScaleMaxValue = 10000;
                zedGraph_TEMP.IsLineMedium = true;
                zedGraph_TEMP.IsLineThin = false;
                zedGraph_TEMP.IsLineThick = false;
                zedGraph_TEMP.RestoreScale(DataXYPane_TEMP);

            }
            catch (Exception err)
            {
                // Errors are only printed, so a graph that fails partway keeps whatever settings
                // were applied before the exception.
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// Removes existing curves from the EDA module, EDA phase, ECG and temperature panes. It
        /// then caches each control's GraphPane in a DataXYPane_* field and sets the titles, axis
        /// labels, font sizes and colors. Font sizes differ by pane: heart rate uses 15 and 11, ECG
        /// and EDA use 13, and temperature uses 10.
        /// </summary>
        public void ZedGraph_Initialize()
        {
            try
            {
                zedGraph_EDA_Module.GraphPane.CurveList.Clear();
                zedGraph_EDA_Phase.GraphPane.CurveList.Clear();
                zedGraph_ECG.GraphPane.CurveList.Clear();
                zedGraph_TEMP.GraphPane.CurveList.Clear(); 

                //ECG_HeartRate
                DataXYPane_ECG_HR = zedGraph_ECG_HR.GraphPane;
                DataXYPane_ECG_HR.Title.Text = "ECG HeartRate";
                DataXYPane_ECG_HR.Title.FontSpec.Size = 15;
                DataXYPane_ECG_HR.XAxis.Type = AxisType.Linear;
                DataXYPane_ECG_HR.XAxis.Title.Text = "Samples";
                DataXYPane_ECG_HR.XAxis.Title.FontSpec.Size = 11;
                DataXYPane_ECG_HR.YAxis.Title.FontSpec.Size = 11;
                DataXYPane_ECG_HR.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;//x Axis Name color
                DataXYPane_ECG_HR.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;//Y Axis name Color
                DataXYPane_ECG_HR.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_ECG_HR.XAxis.Scale.FontSpec.Size = 11;
                DataXYPane_ECG_HR.YAxis.Scale.FontSpec.Size = 11;
                DataXYPane_ECG_HR.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;//x axis values Color
                DataXYPane_ECG_HR.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;//y axis values color
                // With font scaling off, the text keeps its fixed point size when the chart is
                // resized.
                DataXYPane_ECG_HR.IsFontsScaled = false;// do not scale the font when chart rescaled
                DataXYPane_ECG_HR.YAxis.Title.Text = "Heart Rate";

                //ECG
                DataXYPane_ECG = zedGraph_ECG.GraphPane;
                // The ECG title keeps the default title font size, because only its axis fonts are
                // set to 13.
                DataXYPane_ECG.Title.Text = "ECG";
                DataXYPane_ECG.XAxis.Type = AxisType.Linear;
                DataXYPane_ECG.XAxis.Title.Text = "Samples";
                DataXYPane_ECG.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_ECG.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_ECG.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_ECG.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_ECG.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_ECG.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_ECG.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane_ECG.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_ECG.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane_ECG.IsFontsScaled = false;
                DataXYPane_ECG.YAxis.Title.Text = "Amplitude";

                DataXYPane_EDA_Module = zedGraph_EDA_Module.GraphPane;
                DataXYPane_EDA_Module.Title.Text = "EDA Module";
                DataXYPane_EDA_Module.XAxis.Type = AxisType.Linear;
                DataXYPane_EDA_Module.XAxis.Title.Text = "Samples";
                DataXYPane_EDA_Module.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_EDA_Module.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_EDA_Module.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_EDA_Module.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_EDA_Module.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_EDA_Module.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_EDA_Module.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane_EDA_Module.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_EDA_Module.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane_EDA_Module.IsFontsScaled = false;
                // The module's Y-axis unit depends only on the sensor-board-3 flag. VAREC devices,
                // which also take the AD5940 path in CreateView, get the non-Ohms label.
                if (uarttransferclass.is_sensorboard3)
                {
                    DataXYPane_EDA_Module.YAxis.Title.Text = "Ohms";
                }
                else
                {
                    DataXYPane_EDA_Module.YAxis.Title.Text = "Siemmens";
                }

                DataXYPane_EDA_Phase = zedGraph_EDA_Phase.GraphPane;
                DataXYPane_EDA_Phase.Title.Text = "EDA Phase";
                DataXYPane_EDA_Phase.XAxis.Type = AxisType.Linear;
                DataXYPane_EDA_Phase.XAxis.Title.Text = "Samples";
                DataXYPane_EDA_Phase.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_EDA_Phase.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_EDA_Phase.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_EDA_Phase.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_EDA_Phase.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_EDA_Phase.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_EDA_Phase.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane_EDA_Phase.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_EDA_Phase.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane_EDA_Phase.IsFontsScaled = false;
                // Phase values are labelled in radians.
                DataXYPane_EDA_Phase.YAxis.Title.Text = "Radians";

                DataXYPane_TEMP = zedGraph_TEMP.GraphPane;
                DataXYPane_TEMP.Title.Text = "Temperature";
                DataXYPane_TEMP.XAxis.Type = AxisType.Linear;
                DataXYPane_TEMP.XAxis.Title.Text = "Samples";
                DataXYPane_TEMP.XAxis.Title.FontSpec.Size = 10;
                DataXYPane_TEMP.YAxis.Title.FontSpec.Size = 10;
                DataXYPane_TEMP.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_TEMP.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_TEMP.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_TEMP.XAxis.Scale.FontSpec.Size = 10;
                DataXYPane_TEMP.YAxis.Scale.FontSpec.Size = 10;
                DataXYPane_TEMP.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_TEMP.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane_TEMP.IsFontsScaled = false;
                // The temperature Y axis is labelled in Celsius.
                DataXYPane_TEMP.YAxis.Title.Text = "Amplitude (Celsius)";
            }
            catch (Exception err)
            {
                // A failure here leaves the later panes unset. ZedgraphScaleUnitInitialize would
                // then be given null or stale pane fields.
                System.Console.WriteLine(err.Message);
            }
        }

    }
}

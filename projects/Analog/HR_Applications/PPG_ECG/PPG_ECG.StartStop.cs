/*
 * Implements the combined PPG and ECG heart-rate view: it syncs the ECG selectors from the
 * evaluation board, fills the filter lists, loads the register definitions for the detected chip,
 * starts and stops streaming and plotting, tears the view down, and runs clock and offset
 * calibrations. Reg_Read copies the ECG type, sampling frequency and electrode registers into the
 * combo boxes. OnClickStart later writes those selections back, builds the curves and starts raw
 * data. OnClickStop undoes the UI locks, zeroes the plot time counters and clears the curves.
 * State is shared through uarttransferclass, m_driverclass and flags such as is_play_started, and
 * a failed start falls back to OnClickStop.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using static Analog.Views.HR_Applications;
using MetroFramework;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// Reads three ECG registers one after another and maps each raw value to a combo box
        /// index. Every unrecognised value falls back to index 1, so each box always ends up with a
        /// selection. An exception stops the sequence, is only logged, and leaves any boxes already
        /// set.
        /// </summary>
        public void Reg_Read()
        {
            try
            {
                // Set the Register Address to Read ECG Type
                RegAddr = (byte)ECG_CONFIGURATION.ECG_TYPE;
                // Read the Register Value from the EVB
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                // NORMAL_FREQUENCY selects index 0. HIGH_FREQUENCY and any other value select
                // index 1, so OnClickStart will later write HIGH_FREQUENCY for an unknown type.
                if (ECG_TYPE == (uint)ECG_TYPE_VALUE.NORMAL_FREQUENCY)
                {
                    cb_ecgtype.SelectedIndex = 0;
                }
                else if (ECG_TYPE == (uint)ECG_TYPE_VALUE.HIGH_FREQUENCY)
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                else
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                // Set the Register Address to Read ECG Sampling Frequency
                RegAddr = (byte)ECG_CONFIGURATION.ECG_FS;
                // Read the Sampling Frequency Register Value from the EVB
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                // Several rates share one index: for example, a read-back of 120 selects index 1,
                // the same as 100, and 480 selects index 7, the same as 400. Only the else branch
                // below changes ECG_FS itself.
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
                    // A rate outside the known set, such as 75, selects the 100 entry and
                    // overwrites the local ECG_FS with 100. No register write happens here, so the
                    // board keeps its own value until something writes ECG_FS.
                    ECG_FS = 100;
                }

                // Read the electrode selection from the EVB
                RegAddr = (byte)ECG_CONFIGURATION.SELECT_ELECTRODE;
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ecgElectrodType);
                // 0 selects index 0. 1 and any other value select index 1. OnClickStart writes
                // MAIN_AMB for index 0 and LL_LA for any other index.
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
            catch (Exception e)
            {
                // Register read failures surface only on the console, and the caller is not told.
                Console.WriteLine("**** Exception occurred in Reg_Read ****" + e.Message);
            }
        }

        /// <summary>
        /// Rebuilds both filter lists from filter_property_inst. Both lists are cleared first, so
        /// repeated calls do not duplicate entries. Each list starts with filterNone, which keeps
        /// index 0 as the no-filter choice that OnClickStart tests.
        /// </summary>
        private void AddFilterItems () 
        {
            try 
            {
                cmb_Filter.Items.Clear () ;
                cmb_FilterPPG.Items.Clear () ;

                cmb_Filter.Items.Add (filterNone) ;
                cmb_FilterPPG.Items.Add (filterNone) ;

                // Each filter goes to exactly one list: names containing "PPG_BP" or "Biquad" go
                // to the PPG list, and all other non-empty names go to the ECG list.
                foreach (FilterPropertyClass.FilterProperty_RootObject FilterPropertyInst in filter_property_inst.FilterPropertyList)
                {
                    string filter_name = FilterPropertyInst.FilterProperty.FilterName;
                    // Entries with an empty name are skipped, so they never appear in either list.
                    if (filter_name != "") 
                    {
                        if (!(filter_name.Contains ("PPG_BP") || filter_name.Contains ("Biquad"))) 
                        {
                            cmb_Filter.Items.Add (filter_name) ;
                        }
                        else 
                        {
                            cmb_FilterPPG.Items.Add (filter_name) ;
                        }
                    }
                }
            }
            catch (Exception exception) 
            {
                // An exception ends the loop early; entries added before it stay in the lists.
                Console.WriteLine ("Exception in UpdateFilterSelectionList API = " + exception) ;
            }
        }
        /// <summary>
        /// Function to Load the Register Files Data
        /// </summary>
        /// <returns></returns>
        public bool initXMLRegData()
        {
            // Returns false only when the register class Initialize call reports failure. An
            // exception is logged and the method still returns true, so callers learn of failure
            // only through Initialize's result.
            try
            {
                // The minor revision is set before the register definitions are loaded.
                m_driverclass.m_checkRevision = (byte)CHECK_REVISION.MINOR_VERSION_B;

                // A chip id equal to CHIP400x loads the COOLIDGE4000 definitions, and every other
                // id loads COOLIDGE4100.
                var Status=(m_driverclass.chipid == uarttransferclass.CHIP400x) ? m_rc.Initialize(InitializeRegisters.COOLIDGE4000)
                 : m_rc.Initialize(InitializeRegisters.COOLIDGE4100);
                // This repeats the chip test above to name the file in messages; both tests must
                // change together or the log will name the wrong file.
                var RegFile = (m_driverclass.chipid == uarttransferclass.CHIP400x) ? "COOLIDGE4000" : "COOLIDGE4100";
                if (Status== false)
                {
                    // The final true argument is passed through to PrintError alongside the
                    // message.
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", RegFile), true);
                    return false;
                }
                string info = "ADPDCL Loaded RegisterClass:- " + RegFile;
                ExceptionPrint.PrintInfo(info);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
             return true;
        }
        /// <summary>
        /// Function to Stop playing data and close the hl and debug views before view is changed
        /// </summary>
        /// <param name="final"> true only if the application is being closed</param>
        public bool DestroyView(bool final = false)
        {
            // Closes the register windows and debug view and clears the flags that mark the PPG
            // view as open and configured. The window to close is chosen by chip: the CL window
            // for 400x, 410x and 410x_0xc1 chips, otherwise the older window. Always returns true.
            try
            {
                if (((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x)) ||(driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                    // For these chips the CL window is closed only when uarttransferclass reports
                    // it as opened and the reference is non-null.
                    if (uarttransferclass.is_adpd_highlevel_opened)
                    {
                        if (highlevelwindowCL != null)
                        {
                            this.highlevelwindowCL.Close();
                        }
                    }
                }
                else
                {
                    // For other chips the older window is closed only when it exists and reports
                    // itself open.
                    if (highlevelwindow != null)
                    {
                        if (this.highlevelwindow.IsWindowOpen)
                        {
                            this.highlevelwindow.Close();
                        }
                    }
                }
                // These shared flags mark ADXL as stopped and the HR stage registers and XML setup
                // as not done.
                uarttransferclass.IsADXLStopped = true;

                is_HRStage_registers_updated = false; 
                driverclass.is_ppgopen = false;
                uarttransferclass.is_xmlinitialized = false;
                if (ppgDebugview.isDebugOpen)
                {
                    this.ppgDebugview.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // Repeated outside the try so the PPG view is marked closed even if closing a window
            // throws.
            driverclass.is_ppgopen = false;
            return true;
        }
        /// <summary>
        /// Function to perform play
        /// </summary>
        /// <param name="currentview">To get the current view</param>
        /// <returns>True on success</returns>
        public bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            // Start sequence: check that the board can start, lock the configuration controls,
            // show the waiting indicators, rebuild every curve, write ECG registers according to
            // the board type, start raw data, then set up ODR tracking, the filter and the ECG
            // algorithm. Any exception runs OnClickStop to undo the UI changes and returns false.
            try
            {
                // 4010 sensor boards
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD1 || uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD3 )
                {
                    // A slot number of zero means no slot was chosen; returning here leaves every
                    // flag and control untouched.
                    if (uarttransferclass.CoolidgeStream1_SlotNum == 0)
                    {
                        MetroMessageBox.Show(this,"Please select a slot in slot selection to view graph", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else //4000 sensorboard 1 and sensorboard 3
                {
                    if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                    {
                        // Refuses to start only while a log file is open and the EDA or
                        // temperature application is subscribed. With no log file open, start
                        // proceeds even if those subscribers exist.
                        if ((uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") && uarttransferclass.is_LogfileOpen) || (uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION") && uarttransferclass.is_LogfileOpen))
                        {
                            MetroMessageBox.Show(this, "Please stop the EDA and Temperature logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                // The ECG-enable flag is set only after the guards have passed.
                uarttransferclass.is_ecg_enable = true;

                GenerateM2M2Commands.ApplicationType = APPLICATION_TYPE.APP_HRM;
                // The view is reported back through the ref parameter so the caller can track that
                // HR view is active.
                currentview = DriverClass.CurrentView.HR_VIEW;

                is_HRStage_registers_updated = false;
                
                // The sampling, type, ADC and electrode selectors are frozen while streaming,
                // because their values are written to the board only at start. OnClickStop
                // re-enables them only under certain conditions.
                cb_ecgtype.Enabled = false;
                cb_fs_selection.Enabled = false;
                cb_ECG_ADC_Selection.Enabled = false;
                cmb_electrode_type.Enabled = false;

                m_driverclass.is_ppg_ecg_playclicked = true;

                uarttransferclass.is_ppg_started = true;

                // Index 2 of the ECG type box keeps the ECG waiting and lead-status icons hidden
                // and leaves the ECG HR label as it was. OnClickStop applies the same test.
                if (cb_ecgtype.SelectedIndex != 2)
                {
                    pb_hr_waiting_ECG.Visible = true;
                    lbl_ECG_HR.Visible = false;
                    pb_lead_status.Visible = true;
                }
                pb_hr_waiting_PPG.Visible = true;
                lbl_PPG_HR.Visible = false;
                cmb_getSlot_A.Enabled = false;

                // clear the previous data
                zedGraph_ECG.GraphPane.CurveList.Clear();
                // The ECG, HR and ADXL curve lists are emptied before new curves are added. The
                // PPG and temperature lists are cleared in OnClickStop instead.
                zedGraph_HR.GraphPane.CurveList.Clear();
                zedGraph_ADXL.GraphPane.CurveList.Clear();
                
                // While streaming, sample-count editing is turned off and line-width editing is
                // turned on for every graph. OnClickStop flips both settings back.
                zedGraph_ECG.IsSampleCountEnabled = false;
                zedGraph_ECG.IsLineWidthEnabled = true;
                zedGraph_PPG.IsSampleCountEnabled = false;
                zedGraph_PPG.IsLineWidthEnabled = true;
                zedGraph_HR.IsSampleCountEnabled = false;
                zedGraph_HR.IsLineWidthEnabled = true;
                zedGraph_ADXL.IsSampleCountEnabled = false;
                zedGraph_ADXL.IsLineWidthEnabled = true;
                zedGraph_TEMP.IsSampleCountEnabled = false;
                zedGraph_TEMP.IsLineWidthEnabled = true;
                // With Q offset on, the offset history is cleared and the filter and unit controls
                // are locked. is_QoffsetOFF becomes true when any ECG filter other than index 0
                // (filterNone) is selected.
                if (uarttransferclass.isQOffsetEnabled)
                {
                    qoffsetECG.Clear();
                    cmb_Filter.Enabled = false;
                    nud_filtertap.Enabled = false;
                    cmb_FilterPPG.Enabled = false;
                    nud_filtertapPPG.Enabled = false;
                    zedGraph_ECG.IsUnitEnabled = false;
                    //Offset subtract is ON 
                    if (cmb_Filter.SelectedIndex == 0)
                        is_QoffsetOFF = false;
                    else
                        is_QoffsetOFF = true;
                }

                #region Rollingpointpairlist
                // Each RollingPointPairList has a fixed capacity and drops its oldest point once
                // full. The ECG capacity, RollingBufferSize, is checked against the data rate
                // further down when the x axis is scaled in seconds.
                RollingPointPairList listA = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList listC = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList listPPG_HR = new RollingPointPairList(RollingBufferSizePPG_HR);
                RollingPointPairList listECG_HR = new RollingPointPairList(RollingBufferSizeECG_HR);
                RollingPointPairList listecg = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList listADPD_PPG = new RollingPointPairList(RollingBufferSize_ADPD);
                RollingPointPairList listX = new RollingPointPairList(RollingBufferSize_ADXL);
                RollingPointPairList listX1 = new RollingPointPairList(RollingBufferSize_ADXL);
                RollingPointPairList listX2 = new RollingPointPairList(RollingBufferSize_ADXL);
                RollingPointPairList listTemp = new RollingPointPairList(RollingBufferSize_TEMP);
                RollingPointPairList pcbTemp = new RollingPointPairList(RollingBufferSize_TEMP);

                #endregion Rollingpointpairlist
                #region CurveItem Line

                // The curves get empty labels. Both ECG series share DataXYPane, and the two
                // heart-rate series share the HR pane.
                ECGLine = DataXYPane.AddCurve("", listA, Color.Green, SymbolType.None);
                ECGLine_SPORT = DataXYPane.AddCurve("", listC, Color.Tomato, SymbolType.None);
                ppgHRLine = DataXYPane_HR.AddCurve("", listPPG_HR, Color.RoyalBlue, SymbolType.None);
                ecgHRLine = DataXYPane_HR.AddCurve("", listECG_HR, Color.Tomato, SymbolType.None);
                // The ECG heart rate is plotted against the second x axis, so its time scale is
                // independent of the PPG heart rate.
                ecgHRLine.IsX2Axis = true;

                lineA = dataXYPaneADPD.AddCurve(String.Empty, listADPD_PPG, Color.RoyalBlue, SymbolType.None);
                // 4010 SB3 or 4000 device
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD3 || uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4000_SENSOR_BOARD1)
                {
                    // On 4010 SB3 and 4000 SB1 the accelerometer X, Y and Z curves get their own
                    // pane. On other boards they are overlaid on the PPG pane.
                    lineXdata = dataXYPaneADXL.AddCurve(String.Empty, listX, Color.Tomato, SymbolType.None);
                    lineYdata = dataXYPaneADXL.AddCurve(String.Empty, listX1, Color.LimeGreen, SymbolType.None);
                    lineZdata = dataXYPaneADXL.AddCurve(String.Empty, listX2, Color.DeepSkyBlue, SymbolType.None);
                }
                else
                {
                    lineXdata = dataXYPaneADPD.AddCurve(String.Empty, listX, Color.Tomato, SymbolType.None);
                    lineYdata = dataXYPaneADPD.AddCurve(String.Empty, listX1, Color.LimeGreen, SymbolType.None);
                    lineZdata = dataXYPaneADPD.AddCurve(String.Empty, listX2, Color.DeepSkyBlue, SymbolType.None);
                }
                TempBody_Line = DataXYPane_TEMP.AddCurve("", listTemp, Color.SaddleBrown, SymbolType.None);
                TempPCB_Line = DataXYPane_TEMP.AddCurve("", pcbTemp, Color.RoyalBlue, SymbolType.None);

                // 4000 device or 4010 SB3
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4000_SENSOR_BOARD1 || uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD3)
                {
                    // On these boards the default thickness is applied first, then the new curves
                    // are set to 2.0. The temperature curves keep whatever width they were given.
                    line_width = 2.0f;
                    ZedgraphDefaultThickness();
                    ECGLine.Line.Width = line_width;
                    ECGLine_SPORT.Line.Width = line_width;
                    ppgHRLine.Line.Width = line_width;
                    ecgHRLine.Line.Width = line_width;
                    lineA.Line.Width = line_width;
                    lineXdata.Line.Width = line_width;
                    lineYdata.Line.Width = line_width;
                    lineZdata.Line.Width = line_width;
                }
                #endregion CurveItem Line
                // Graph settings are applied only after all curves exist.
                ZedGraph_Setting();
                // 4000 SB1 device
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4000_SENSOR_BOARD1)
                {
                    // An active EDA subscription forces the high-frequency type, index 1, before
                    // the type register is written below.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION"))
                    {
                        cb_ecgtype.SelectedIndex = 1;
                    }
                    // ECG registers are written only when SENSORECG_APPLICATION is absent from
                    // sensorList; otherwise the board keeps its current configuration and Reg_ECG
                    // is not set. The write order is ADC mux, type, sampling frequency, then
                    // electrode.
                    if (!uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION"))
                    {
                        // Set the Mux first
                        RegAddr = (byte)ECG_CONFIGURATION.ECG_ADC_MUX;
                        // The mux is written first, as the earlier comment states.
                        WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, ADC);
                        // Select the Speed of the ECG
                        if (cb_ecgtype.SelectedIndex == 0)
                        {
                            RegAddr = (byte)ECG_CONFIGURATION.ECG_TYPE;
                            bool statusval = uarttransferclass.ECG_WriteRegiser(RegAddr, (byte)ECG_TYPE_VALUE.NORMAL_FREQUENCY);
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.NORMAL_FREQUENCY;
                        }
                        else if (cb_ecgtype.SelectedIndex == 1)
                        {
                            RegAddr = (byte)ECG_CONFIGURATION.ECG_TYPE;
                            bool statusval = uarttransferclass.ECG_WriteRegiser(RegAddr, (byte)ECG_TYPE_VALUE.HIGH_FREQUENCY);
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.HIGH_FREQUENCY;
                        }
                        // Write the Sampling frequency into
                        RegAddr = (byte)ECG_CONFIGURATION.ECG_FS;
                        // The same SAMP_FREQUENCY value goes to the board and to the config
                        // manager, so both agree.
                        WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, SAMP_FREQUENCY);
                        m_configmanager.ECG_FS = SAMP_FREQUENCY;
                        // Index 0 writes MAIN_AMB and every other index writes LL_LA, the reverse
                        // of Reg_Read's mapping where a register value of 0 selects index 0.
                        if (cmb_electrode_type.SelectedIndex == 0)
                        {
                            RegAddr = (byte)ECG_CONFIGURATION.SELECT_ELECTRODE;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr,(byte)ECG_ELECTRODE.MAIN_AMB);
                        }
                        else
                        {
                            RegAddr = (byte)ECG_CONFIGURATION.SELECT_ELECTRODE;
                            WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, (byte)ECG_ELECTRODE.LL_LA);
                        }

                        uarttransferclass.Reg_ECG = true;
                    }
                    // The ECG info count is reset, then the UI thread blocks for 20 ms before raw
                    // data is started.
                    SetZeroCount_ECG_Info(0);
                    Thread.Sleep(20);
                }
                else if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD3)
                {
                    if (uarttransferclass.isPPGEnabled)
                    {
                        GenerateM2M2Commands.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.Dev0;
                        /* Load the Default Configuration of the HRM Files */
                        LoadDefaultConfiguration();
                    }
                    if (uarttransferclass.isECGEnabled)
                    {
                        RegAddr = (byte)ECG_CONFIGURATION.ECG_FS;
                        // The sampling frequency is written only when ECG is enabled; no other ECG
                        // register is written on this board.
                        WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, SAMP_FREQUENCY);     
                        m_configmanager.ECG_FS = SAMP_FREQUENCY;
                    }
                    // Restored so that commands after this point are built for the HRM application
                    // again.
                    GenerateM2M2Commands.ApplicationType = APPLICATION_TYPE.APP_HRM;
                }
                // Call start data of the slot selected
                m_driverclass.Start_RawData();

                // is_play_started tells OnClickStop whether the graph and ODR cleanup is needed.
                is_play_started = true;
                m_Pause = false;
                uarttransferclass.ECGHR = 0;

                // On 4010 boards the CL window's ODR measurement restarts. The current sequence
                // numbers become the baseline for later comparisons, and the live-stream filter is
                // rebuilt from the ECG filter box and tap count.
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD1 || uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_4010_SENSOR_BOARD3)
                {
                    highlevelwindowCL.StartOdRCount();
                    highlevelwindowCL.Reset_ODRMeasurement();
                    highlevelwindowCL.UpdateSamplingFrequency();
                    highlevelwindowCL.RefreshViewControl();
                    highlevelwindowCL.prev_seqN_A = uarttransferclass.SeqNum_A;
                    highlevelwindowCL.prev_seqN_B = uarttransferclass.SeqNum_B;
                    // Update the Filter Object to create the filter
                    mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInst, MathOperation.MathSourceType.Source_LiveStreaming);
                    // The ECG algorithm is initialised only when a plugin is loaded. Here it gets
                    // the board's sampling_frequency_rate by reference.
                    if (currentEcgPlugin != null)
                    {
                        Init_ECG_ALGO(ref uarttransferclass.sampling_frequency_rate, ref ECG_MEDIAN);
                    }
                    if (highlevelwindowCL != null)
                    {
                        // Sampling frequency and internal averaging are locked in the CL window
                        // until OnClickStop unlocks them.
                        highlevelwindowCL.num_sampfrequency.Enabled = false;
                        highlevelwindowCL.num_internalAvg.Enabled = false;
                    }
                    if (zedGraph_ECG.IsScaleSeconds)
                    {
                        // Scaling in seconds needs more buffered samples than the data rate. For
                        // example, a buffer of 500 at a data rate of 500 fails because the test is
                        // <=, and the graph falls back to sample scaling with the samples axis
                        // title.
                        if (RollingBufferSize <= highlevelwindowCL.datarate)
                        {
                            MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                            zedGraph_ECG.IsScaleSeconds = false;
                            zedGraph_ECG.IsScaleSamples = true;
                            is_SecondsClickedA = false;
                            DataXYPane.XAxis.Title.Text = strSamples;
                        }
                    }
                    
                }
                else
                {
                    if (currentEcgPlugin != null)
                    {
                        // Call the Initialisation Function from .dll
                        uint SAMP_FREQ = SAMP_FREQUENCY;
                        Init_ECG_ALGO(ref SAMP_FREQ, ref ECG_MEDIAN);
                    }
                }
                // The data-check timer is always stopped, and restarted only when PPG is enabled.
                // Removing the handler before adding it keeps exactly one subscription across
                // repeated starts, and the timer fires every 4000 ms.
                isDataAvailable = false;
                dataCheckTimer.Stop();
                if (uarttransferclass.isPPGEnabled)
                {
                    dataCheckTimer.Tick -= new System.EventHandler(datatChecker_Tick);
                    dataCheckTimer.Tick += new System.EventHandler(datatChecker_Tick);
                    dataCheckTimer.Interval = 4000;// 4 sec time inteval 
                    dataCheckTimer.Start();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // OnClickStop restores the controls and flags that were changed before the
                // failure.
                OnClickStop();
                return false;
            }
            return true;
        }
        public bool OnClickStop()
        {
            // Undoes a start: restores the application type and view, zeroes the plot time
            // counters so the next run starts at zero, and re-enables the inputs. The graph and
            // ODR cleanup runs only if a start had reached is_play_started. Always returns true.
            try
            {
                GenerateM2M2Commands.ApplicationType = APPLICATION_TYPE.APP_HRM;
                m_driverclass.m_currentview = DriverClass.CurrentView.HR_VIEW;

                m_driverclass.is_ppg_ecg_playclicked = false;
                is_HRStage_registers_updated = false;
                isDataAvailable = false;
                // All six time counters are zeroed so new curves begin at x = 0.
                timeADPD = 0.0;
                timeADXL = 0;
                timeX1X2Y1Y2 = 0.0;
                time_HR = 0.0;
                time_ppgHR = 0;
                time_TEMP = 0;

                //Enable User Inputs
                Enable_UI_Control();

                pb_hr_waiting_ECG.Visible = false;
                pb_hr_waiting_PPG.Visible = false;
                pb_lead_status.Visible = false;

                // Same index-2 rule as OnClickStart: the ECG HR label is restored only for types
                // that showed the waiting icon.
                if (cb_ecgtype.SelectedIndex != 2)
                {
                    lbl_ECG_HR.Visible = true;
                    lbl_ECG_HR.Text = "---";
                }
                lbl_PPG_HR.Visible = true;
                lbl_PPG_HR.Text = "---";

                // Reverses the start-time graph settings: sample count becomes editable and line
                // width is locked again.
                zedGraph_ECG.IsSampleCountEnabled = true;
                zedGraph_PPG.IsSampleCountEnabled = true;
                zedGraph_TEMP.IsSampleCountEnabled = true;
                zedGraph_ADXL.IsSampleCountEnabled = true;
                zedGraph_HR.IsSampleCountEnabled = true;

                zedGraph_ECG.IsLineWidthEnabled = false;
                zedGraph_PPG.IsLineWidthEnabled = false;
                zedGraph_ADXL.IsLineWidthEnabled = false;
                zedGraph_HR.IsLineWidthEnabled = false;
                zedGraph_TEMP.IsLineWidthEnabled = false;

                // Configuration selectors stay locked only while an ECG log is running, meaning a
                // log file is open and SENSORECG_APPLICATION is subscribed. They also stay locked
                // on ADPD185 and ADPD188 devices.
                if(!uarttransferclass.is_LogfileOpen || !uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                    {
                        cb_fs_selection.Enabled = true;
                        cb_ecgtype.Enabled = true;
                        cb_ECG_ADC_Selection.Enabled = true;
                        cmb_electrode_type.Enabled = true;
                    }
                }
                // Cleanup runs only after a start reached is_play_started. The ECG and HR pane
                // curves are emptied through clearZedgraphListItems, and the PPG and temperature
                // lists directly.
                if (is_play_started)
                {
                    highlevelwindowCL.StopOdRCount();
                    highlevelwindowCL.Reset_ODRMeasurement();
                    clearZedgraphListItems();
                    zedGraph_ECG.Invalidate();
                    zedGraph_HR.Invalidate();
                    zedGraph_PPG.GraphPane.CurveList.Clear();
                    zedGraph_PPG.Invalidate();
                    zedGraph_TEMP.GraphPane.CurveList.Clear();
                    zedGraph_TEMP.Invalidate();
                    pList_PCBTemp.Clear();
                    pList_BodyTemp.Clear();
                }
                // is_play_started is cleared so a second stop skips the cleanup block.
                cmb_getSlot_A.Enabled = true;
                is_play_started = false;
                // The active filter is dropped, so the next start builds a new one.
                MathOperation.activeFilterInst = null;
                // Undoes the Q offset locks from start and resets the offset history and its
                // counter. The PPG filter controls are not re-enabled here.
                if (uarttransferclass.isQOffsetEnabled)
                {
                    nud_filtertap.Enabled = true;
                    cmb_Filter.Enabled = true;
                    zedGraph_ECG.IsUnitEnabled = true;
                    qoffsetECG.Clear();
                    icount = 0;
                }
                // Unlocks the CL window fields that OnClickStart disabled.
                if (highlevelwindowCL != null)
                {
                    highlevelwindowCL.num_sampfrequency.Enabled = true;
                    highlevelwindowCL.num_internalAvg.Enabled = true;
                }
                is_HRStage_registers_updated = false;
                //DebugView
                ppgDebugview.stagelist.Clear();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return true;
        }
        /// <summary>
        /// Function to perform calibration
        /// </summary>
        /// <param name="currentview">To get the current view</param>
        /// <returns>True on success</returns>
        public bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            // Runs the selected clock calibration, then any offset and float calibrations, then
            // refreshes status. Errors are only logged and true is always returned, so results are
            // reported only through m_driverclass status calls.
            bool cal_status = false;
            int i = 0;
            try
            {
                GenerateM2M2Commands.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                // The later checks override the earlier ones. 32k+32M gives CLOCK32kAnd32M_CAL;
                // 1M+32M and all three give CLOCK1MAnd32M_CAL. 32k+1M gives CLOCK1M_CAL, because
                // no combined case matches that pair.
                if ((m_driverclass.is_32kclockchecked == true || m_driverclass.is_32Mclockchecked == true) || m_driverclass.is_1Mclockchecked == true)
                {
                    if (m_driverclass.is_32kclockchecked == true)
                        i = (int)(CLOCK_CAL_TYPE.CLOCK32k_CAL);
                    if (m_driverclass.is_1Mclockchecked == true)
                        i = (int)(CLOCK_CAL_TYPE.CLOCK1M_CAL);
                    if (m_driverclass.is_32Mclockchecked == true)
                        i = (int)(CLOCK_CAL_TYPE.CLOCK32M_CAL);
                    if (m_driverclass.is_32kclockchecked == true && m_driverclass.is_32Mclockchecked == true)
                        i = (int)(CLOCK_CAL_TYPE.CLOCK32kAnd32M_CAL);
                    if (m_driverclass.is_32Mclockchecked == true && m_driverclass.is_1Mclockchecked == true)
                        i = (int)(CLOCK_CAL_TYPE.CLOCK1MAnd32M_CAL);

                    m_driverclass.clock_status(i);

                }
                // The offset and float steps run only when the application type equals ADPD at
                // this point.
                if (GenerateM2M2Commands.ApplicationType == APPLICATION_TYPE.ADPD)
                {
                    if (m_driverclass.is_ZerooffsetSlotAchecked == true)
                    {
                        m_driverclass.clockoffsetA_status(); //Slot A Offset Correction trigger to FW
                    }
                    if (m_driverclass.is_ZerooffsetSlotBchecked == true)
                    {
                        m_driverclass.clockoffsetB_status(); //Slot B Offset Correction trigger to FW
                    }
                    if (m_driverclass.is_ZeroNosignaloffsetchecked == true)
                    {
                        // On success the four slot B channel offset registers are read again, and
                        // their fields are refreshed when the high-level view is open.
                        cal_status = m_driverclass.ZeroNosignaloffset_status();
                        if (cal_status == true)
                        {
                            //Read the offset updated values
                            m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);
                            //update ADPD registerview slot B offset register 
                            if (is_highlevelopen)
                            {
                                highlevelwindow.SelectedFieldViewUpdate("CH1_OFFSET_B");
                                highlevelwindow.SelectedFieldViewUpdate("CH2_OFFSET_B");
                                highlevelwindow.SelectedFieldViewUpdate("CH3_OFFSET_B");
                                highlevelwindow.SelectedFieldViewUpdate("CH4_OFFSET_B");
                            }

                        }
                    }
                    if (m_driverclass.is_Floatchecked == true)
                    {
                        // Current values are captured first, in the same order as
                        // m_registersToupdate, so a failed float calibration can write them back
                        // by index.
                        int[] tmpregVal = new int[m_driverclass.m_registersToupdate.Length];
                        for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                        {
                            tmpregVal[index] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[index], false);
                        }
                        cal_status = uarttransferclass.Mode_calibration();
                        // On success each listed register is read again and its view fields
                        // refreshed. On failure a status message is shown and each captured value
                        // is restored.
                        if (cal_status == true)
                        {
                            highlevelwindow.is_operatingmode_change = true;
                            m_driverclass.calfloat_status = "";
                            for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                            {
                                m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[index], true);
                                if (is_highlevelopen)
                                {
                                    highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[index]);
                                    highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[index]);
                                }
                            }
                        }
                        else
                        {
                            m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                            m_driverclass.calfloat_status = "Float calibration Failure\t";
                            for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                            {
                                m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[index], tmpregVal[index]);
                                if (is_highlevelopen)
                                {
                                    highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[index]);
                                    highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[index]);
                                }
                            }
                        }
                    }
                }

                // Status is refreshed after all the steps. calclock_status is cleared. A slot is
                // set again only when a 32k or 32M clock was selected and the type is ADPD.
                m_driverclass.update_status();
                m_driverclass.calclock_status = "";
                if (m_driverclass.is_32kclockchecked == true || m_driverclass.is_32Mclockchecked == true)
                {
                    if (GenerateM2M2Commands.ApplicationType == APPLICATION_TYPE.ADPD)
                        uarttransferclass.set_slot();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return true;
        }
    }
}

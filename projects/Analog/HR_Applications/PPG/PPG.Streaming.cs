/*
 * Loads a chip-specific configuration file, resets the graph scales, tears the view down,
 * re-applies slot settings, responds to show and hide requests, starts streaming, and handles each
 * incoming PPG or HRV data packet. A packet is parsed by tab, optionally filtered, then plotted,
 * saved and, if enabled, sent over UDP. driverclass.chipid splits the work between two helper
 * windows: highlevelwindow_CL for the 400x/410x chips and highlevelwindow for all others.
 * VerifyChildObject fills the matching field, and code that uses either window depends on it
 * having run first. generateM2M2Commands.ApplicationType is shared state that several methods set
 * to SENSORADPD_APPLICATION or SENSORADPDCL_APPLICATION for a block of work and then set back to
 * PPG_APPLICATION. DataHandler resets the packet fields it has read, so the same values are not
 * handled twice.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Views;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZedGraph;
using System.Threading;
using static Analog.DriverClasses.DriverClass;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using System.Linq;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using System.Xml.Serialization;



namespace HR_Applications.PPG
{
    public partial class PPG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        /// <summary>
        /// Chooses a file name from the chip ID, the hardware ID and the VSM type, builds its path
        /// under the "cfg" folder next to the executable, and passes the path and name to the
        /// PPG_DebugView singleton. Any exception is only written to the console, and nothing is
        /// loaded in that case.
        /// </summary>
        void loadLCFG()
        {
            try
            {
                string FilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\cfg\\";
                // This default is kept whenever no branch below matches, so a 400x/410x chip whose
                // VSM type is neither GEN3 nor GEN4 still gets the 108 file.
                string fileName = "EVAL-ADPD108.lcfg";
                if (driverclass.chipid == (int)CHIP_VALUE.CHIP_108)
                {
                    fileName = "EVAL-ADPD108.lcfg";
                    // Either the product ID or the board ID value selects the 188 file; every
                    // other hardware ID keeps the 108 name set just above.
                    switch (uarttransferclass.hardware_ID)
                    {
                        case ((ushort)E_PRODUCT_ID.EVAL_ADPD188BI):
                        case ((ushort)E_BOARD_ID.EVAL_ADPD188BI_EVALZ):
                            fileName = "EVAL-ADPD188.lcfg";
                            break;
                    }
                }
                else if (driverclass.chipid == (int)CHIP_VALUE.CHIP_107)
                {
                    fileName = "EVAL-ADPD107.lcfg";
                }
                else if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1) 
                {
                    if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_GEN3)
                    {
                        fileName = "EVAL-ADPD4000.lcfg";
                    }
                    else if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_GEN4)
                    {
                        fileName = "EVAL-ADPD4000-Gen4.lcfg";
                    }
                }

                // FilePath already ends in a backslash, so plain concatenation gives, for example,
                // "<exe dir>\cfg\EVAL-ADPD107.lcfg".
                FilePath = FilePath + fileName;
                // The chip family's helper window must exist before the debug view loads the file.
                VerifyChildObject();
                ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.load_ppg_LCFG(FilePath, fileName);
                 

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Puts both graphs back to their default display: ADPD in counts against samples, HR
        /// against seconds, both auto-scaled, with a stored manual range of 500 to 10000.
        /// </summary>
        protected void ZedgraphScaleUnitInitialize()
        {
            #region Visualisation
            isUVEnabledOpMode = false;

                // Cap, CTR, unit and offset options are turned off on both graphs before the scale
                // flags are set.
                zedGraphADPD.IsCapOptionEnabled = false;
                zedGraphADPD.IsCTRUnitEnabled = false;
                zedGraphADPD.IsUnitEnabled = false;
                zedGraphADPD.IsOffsetEnabled = false;
                zedGraphHR.IsCapOptionEnabled = false;
                zedGraphHR.IsCTRUnitEnabled = false;
                zedGraphHR.IsUnitEnabled = false;
                zedGraphHR.IsOffsetEnabled = false;

                // ADPD uses counts on a sample axis; HR sets no unit flag and uses a seconds axis.
                zedGraphADPD.IsAutoScaleEnabled = true;
                zedGraphADPD.IsManualScaleEnabled = false;
                zedGraphADPD.IsUnitCount = true;
                zedGraphADPD.IsUnitCTR = false;
                zedGraphADPD.IsUnitPTR = false;
                zedGraphADPD.IsUnituV = false;
                zedGraphADPD.IsScaleSamples = true;
                zedGraphADPD.IsScaleSeconds = false;
                zedGraphHR.IsAutoScaleEnabled = true;
                zedGraphHR.IsManualScaleEnabled = false;
                zedGraphHR.IsUnitCount = false;
                zedGraphHR.IsUnitCTR = false;
                zedGraphHR.IsUnitPTR = false;
                zedGraphHR.IsUnituV = false;
                zedGraphHR.IsScaleSamples = false;
                zedGraphHR.IsScaleSeconds = true;

                // These bounds are only stored here, because both graphs stay on auto-scale.
                zedGraphADPD.ScaleMinValue = 500;
                zedGraphADPD.ScaleMaxValue = 10000;
                zedGraphHR.ScaleMinValue = 500;
                zedGraphHR.ScaleMaxValue = 10000;
                zedGraphADPD.IsQoffset = false;
                zedGraphADPD.IsStatsOffset = false;
                zedGraphHR.IsQoffset = false;
                zedGraphHR.IsStatsOffset = false;

                // RestoreScale is called on each pane only after all of its flags and bounds are
                // set.
                zedGraphADPD.RestoreScale(dataXYPaneADPD);
                zedGraphHR.RestoreScale(dataXYPaneHR);



                // Cleared to match the ADPD graph being put back on a sample axis above.
                is_SecondsClickedA = false;
            #endregion
        }

        /// <summary>
        /// Closes the helper window for the current chip family, clears the PPG open and stream
        /// flags, closes the debug view if it is open, and records whether this is the final
        /// destroy. Always returns true, even when an exception is caught and logged.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {


                #region Calling to close current view
                if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    // The CL window is closed only when the transfer class flags it as opened; the
                    // other window is checked through its own IsWindowOpen property.
                    if (uarttransferclass.is_adpd_highlevel_opened)
                    {
                        if (highlevelwindow_CL != null)
                        {
                            highlevelwindow_CL.Close();
                        }
                    }
                }

                else
                {
                    if (highlevelwindow != null)
                    {
                        if (highlevelwindow.IsWindowOpen == true)
                        {
                            highlevelwindow.Close();
                        }
                    }
                }
                #endregion

                #region closing view
                // Clearing is_HRStage_registers_updated means the next packet at library state 7
                // will call Update_HRState_Registers again.
                uarttransferclass.IsADXLStopped = true;
                is_HRStage_registers_updated = false;
                driverclass.is_ppgopen = false;
                uarttransferclass.is_xmlinitialized = false;
                if (ppgDebugview.isDebugOpen)
                {
                    ppgDebugview.Close();
                }
                finalDestroy = final;
                #endregion
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Set again after the catch so the flag is false even if an exception fired before the
            // assignment inside the try block.
            driverclass.is_ppgopen = false;
            return true;
        }

        #region Private events
        /// <summary>
        /// Gets the singleton Instance for the current chip family when the field is null or
        /// disposed; the other family's field is left as it is. Callers then use that field
        /// directly, so this must run before they do.
        /// </summary>
        private void VerifyChildObject()
        {
            if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
            {
                if ((highlevelwindow_CL == null) || highlevelwindow_CL.IsDisposed)
                {
                    highlevelwindow_CL = HighLevelADPDCL.Instance;
                }
            }
            else
            {
                if ((highlevelwindow == null) || highlevelwindow.IsDisposed)
                {
                    highlevelwindow = HighLevel.Instance;
                }
            }
        }
        /// <summary>
        /// Clears the first 12 entries of each cl_settings slot array. If GetSlot_List exists, it
        /// also clears that list and every GetD_, GetS_ and GetCH_ value, asks the device for slot
        /// and power data, and then refreshes the CL window. When GetSlot_List is null, only the
        /// arrays are cleared and no command is sent. A null highlevelwindow_CL or an array shorter
        /// than 12 throws, and the exception is only logged.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            try
            {

                #region Initialization for Slot size update
                // A fixed count of 12 slots; every cl_settings array must hold at least 12
                // entries.
                for (int k = 0; k < 12; k++)
                {
                    uarttransferclass.cl_settings.active_slot[k] = false;
                    uarttransferclass.cl_settings.dark_size[k] = 0;
                    uarttransferclass.cl_settings.signal_size[k] = 0;
                    uarttransferclass.cl_settings.impulse[k] = 0;
                    uarttransferclass.cl_settings.channel_num[k] = 0;
                }
                #endregion
                #region Reinitializing values of Get slot power values and sending a command to get new set
                // Zeroing the stored values before the new request means stale values from an
                // earlier reply are not left in place.
                if (GenerateM2M2Commands.GetSlot_List != null)
                {
                    GenerateM2M2Commands.GetSlot_List.Clear();
                    GenerateM2M2Commands.GetD_A = 0;
                    GenerateM2M2Commands.GetD_B = 0;
                    GenerateM2M2Commands.GetD_C = 0;
                    GenerateM2M2Commands.GetD_D = 0;
                    GenerateM2M2Commands.GetD_E = 0;
                    GenerateM2M2Commands.GetD_F = 0;
                    GenerateM2M2Commands.GetD_G = 0;
                    GenerateM2M2Commands.GetD_H = 0;
                    GenerateM2M2Commands.GetD_I = 0;
                    GenerateM2M2Commands.GetD_J = 0;
                    GenerateM2M2Commands.GetD_K = 0;
                    GenerateM2M2Commands.GetD_L = 0;
                    GenerateM2M2Commands.GetS_A = 0;
                    GenerateM2M2Commands.GetS_B = 0;
                    GenerateM2M2Commands.GetS_C = 0;
                    GenerateM2M2Commands.GetS_D = 0;
                    GenerateM2M2Commands.GetS_E = 0;
                    GenerateM2M2Commands.GetS_F = 0;
                    GenerateM2M2Commands.GetS_G = 0;
                    GenerateM2M2Commands.GetS_H = 0;
                    GenerateM2M2Commands.GetS_I = 0;
                    GenerateM2M2Commands.GetS_J = 0;
                    GenerateM2M2Commands.GetS_K = 0;
                    GenerateM2M2Commands.GetS_L = 0;
                    GenerateM2M2Commands.GetCH_A = 0;
                    GenerateM2M2Commands.GetCH_B = 0;
                    GenerateM2M2Commands.GetCH_C = 0;
                    GenerateM2M2Commands.GetCH_D = 0;
                    GenerateM2M2Commands.GetCH_E = 0;
                    GenerateM2M2Commands.GetCH_F = 0;
                    GenerateM2M2Commands.GetCH_G = 0;
                    GenerateM2M2Commands.GetCH_H = 0;
                    GenerateM2M2Commands.GetCH_I = 0;
                    GenerateM2M2Commands.GetCH_J = 0;
                    GenerateM2M2Commands.GetCH_K = 0;
                    GenerateM2M2Commands.GetCH_L = 0;

                    uarttransferclass.Coolidge_getSlot();
                    uarttransferclass.get_Slot_Power();
                    // The 5 ms pauses separate the device requests from each window update.
                    Thread.Sleep(5);
                    highlevelwindow_CL.Update_SlotEnable();
                    Thread.Sleep(5);
                    highlevelwindow_CL.Update_SlotLowPower();
                }
                #endregion

            }
            catch (Exception ex)
            {
                Console.WriteLine("Slot" + ex);
            }
        }

        /// <summary>
        /// Re-applies the slot settings. While playing, the download stream is disabled, the slots
        /// are set, and the stream is re-enabled, with 50 ms pauses. When not playing, only
        /// set_slot is called, with 10 ms pauses. Afterwards it resets the ODR measurement in the
        /// family's window and clears both SD-mean flags. Exceptions are logged only.
        /// </summary>
        private void adpd_ViewRefreshUpdate()
        {
            try
            {
                VerifyChildObject();
                if (isPlayStarted)
                {
                    #region Restarting the stream with the new slot settings only if play has started
                    // Set before the stream commands so they are built for the PPG application.
                    generateM2M2Commands.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                    uarttransferclass.SendCommand(UARTCommands.DOWNLOAD_STREAM_DISABLE);
                    System.Threading.Thread.Sleep(50);
                    uarttransferclass.set_slot();
                    System.Threading.Thread.Sleep(50);
                    uarttransferclass.SendCommand(UARTCommands.DOWNLOAD_STREAM_ENABLE);
                    #endregion
                }
                else
                {
                    #region Setting only slot 
                    System.Threading.Thread.Sleep(10);
                    uarttransferclass.set_slot();
                    System.Threading.Thread.Sleep(10);
                    #endregion
                }

                uarttransferclass.Reg_ADPD = true;
                // The application type is left as SENSORADPD_APPLICATION when this method returns.
                generateM2M2Commands.ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;

                // 400x and 410x chips go through highlevelwindow_CL, the only window that
                // VerifyChildObject fills for them.
                if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    highlevelwindow_CL.Reset_ODRMeasurement();
                }
                else
                {
                    // Only the non-CL window also gets a full Reset.
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.Reset();
                }
                // Clearing these flags marks the slot A and B SD/mean values as not yet updated
                // under the new slot settings.
                uarttransferclass.SlotA_SD_Mean_Updated = false;
                uarttransferclass.SlotB_SD_Mean_Updated = false;

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e2)
            {
                Console.WriteLine(e2.Message);
            }
        }

        /// <summary>
        /// Convert.ToBoolean turns obj into a show or hide request; a null obj gives false and
        /// hides the view. A value it cannot convert throws, and the exception is caught and
        /// logged, so nothing after it runs. On show, a pending control switch reloads the default
        /// configuration and the lcfg file for the current chip family. On both show and hide,
        /// Read_PPG runs and the log-file and console checks follow.
        /// </summary>
        public void Update(object obj)
        {
            try
            {


                bool view_show = Convert.ToBoolean(obj);
                if (view_show)
                {
                    if (uarttransferclass.is_reconnect_device)
                    {
                        // Visible is set true only on reconnect; in every other case the current
                        // visibility is left unchanged.
                        Visible = true;
                    }
                    if (uarttransferclass.is_ppg_highlevel_opened)
                    {
                        ppgDebugview.Visible = true;
                    }


                    if (uarttransferclass.isGetControl == true)
                    {
                        // PPG is added to viewplayList only when play had already been clicked.
                        if (driverclass.is_ppg_playclicked)
                        { uarttransferclass.viewplayList.Add(APPLICATION_TYPE.PPG.ToString()); }

                    }
                    if (uarttransferclass.isSetControl)
                    {
                        #region Calling if switched to a different app

                        // Dev_ID, clock and the application type are set per chip family before
                        // LoadDefaultConfiguration and loadLCFG run.
                        if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                        {
                            generateM2M2Commands.ApplicationType = APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                            GenerateM2M2Commands.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                            clock = 6;
                        }
                        else
                        {
                            generateM2M2Commands.ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;
                            GenerateM2M2Commands.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                            clock = 5;

                        }
                        LoadDefaultConfiguration();
                        loadLCFG();

                        // Set back to PPG once both configurations are loaded.
                        generateM2M2Commands.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;

                        #endregion
                    }
                }
                else
                {
                    Visible = false;
                    ppgDebugview.Visible = false;
                }
                #region Updating file read ops 
                Read_PPG();


                // The input-rate combo is disabled while a log file is open for a PPG subscriber
                // and play has not been clicked.
                if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                {
                    if (uarttransferclass.is_LogfileOpen)
                    {
                        if (!driverclass.is_ppg_playclicked)
                        {
                            cmbHrmInputRate.Enabled = false;
                        }
                    }
                }
                #endregion

                // This runs after any earlier show, so the debug view is hidden whenever
                // showconsolewindow is false.
                if (showconsolewindow == false)
                {
                    ppgDebugview.Hide();
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + ex.Message);
            }
        }
        public String GetName
        {
            get { return (ViewName); }
        }

        public ViewsMEFHandler ViewHandler { get; set; }

        public ViewType GetViewType
        {
            get { return ViewType.AFE; }
        }

        public ClosingView ClosingDelegate
        {
            get { return closingDelegate; }
            set { closingDelegate = value; }
        }


        #endregion


        #region HRV values
        /// <summary>
        /// Prev_HRVdata is static and so shared by every PPG instance; OnClickStart sets both
        /// values to 0.
        /// </summary>
        private static short Prev_HRVdata { get; set; }
        private short Current_HRVdata { get; set; }
        #endregion

        #region HRM events
        /// <summary>
        /// Starts a PPG session. It sets the play flags, builds new curves on each pane, starts raw
        /// data on the driver, and starts ODR counting in the family's window. It checks the
        /// seconds scaling against the data rate and then re-arms the data-check timer. On any
        /// exception it logs, calls OnClickStop and returns false.
        /// </summary>
        public bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                currentview = DriverClass.CurrentView.PPG;
                generateM2M2Commands.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                uarttransferclass.IsADXLStopped = false;
                driverclass.is_ppg_playclicked = true;
                is_HRStage_registers_updated = false;
                Prev_HRVdata = 0;
                Current_HRVdata = 0;
                lblHrvstatus.Visible = true;
                lblHr.Visible = false;
                pbHrWaiting.Visible = true;
                // Setup Rolling point pair list
                RollingPointPairList rplistA = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList rplistB = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList rplistC = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList rplistD = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList rplistE = new RollingPointPairList(rollingBufferSize);
                RollingPointPairList rplistHR = new RollingPointPairList(FrameUpdateRate);
                rplistPoincare = new RollingPointPairList(FrameUpdateRate);
                RollingPointPairList rplistBPMHRV = new RollingPointPairList(300);
                RollingPointPairList rplistHRHRV = new RollingPointPairList(FrameUpdateRate);
                lineA = dataXYPaneADPD.AddCurve(string.Empty, rplistA, Color.RoyalBlue, SymbolType.None);
                lineXdata = dataXYPaneADPD.AddCurve(string.Empty, rplistC, Color.Tomato, SymbolType.None);
                lineYdata = dataXYPaneADPD.AddCurve(string.Empty, rplistD, Color.YellowGreen, SymbolType.None);
                lineZdata = dataXYPaneADPD.AddCurve(string.Empty, rplistE, Color.Violet, SymbolType.None);
                hRLine = dataXYPaneHR.AddCurve(string.Empty, rplistHR, Color.Green, SymbolType.None);
                lineRRinterval = dataXYPaneHRVdata.AddCurve(string.Empty, rplistPoincare, Color.DarkViolet, SymbolType.Circle);
                lineBHRV = dataXYPaneADPDHRV.AddCurve(string.Empty, rplistBPMHRV, Color.Brown, SymbolType.None);
                hRLineHRV = dataXYPaneHRHRV.AddCurve(string.Empty, rplistHRHRV, Color.DarkCyan, SymbolType.None);
                lineA.Line.Width = lineWidth;
                lineXdata.Line.Width = lineWidth;
                lineYdata.Line.Width = lineWidth;
                lineZdata.Line.Width = lineWidth;
                hRLine.Line.Width = lineWidth;
                lineRRinterval.Line.Width = lineWidth;
                lineBHRV.Line.Width = lineWidth;
                hRLineHRV.Line.Width = lineWidth;
                // The ADPD curve plots on Y axis index 2, and the X, Y and Z accelerometer curves
                // share index 1.
                lineA.YAxisIndex = 2;
                lineXdata.YAxisIndex = 1;
                lineYdata.YAxisIndex = 1;
                lineZdata.YAxisIndex = 1;
                zedGraphADPD.IsLineWidthEnabled = true;
                zedGraphADPD.IsSampleCountEnabled = false;
                ZedGraph_Setting();
                ChangeLineWidth(2);
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_GEN3)
                {
                    if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        // The copy-paste refresh runs only for the CL window on GEN3 hardware.
                        highlevelwindow_CL.RefreshCopyPasteEvent();
                    }
                }

                driverclass.Start_RawData();

                cmbHrmInputRate.Enabled = false;
                isPlayStarted = true;
                uarttransferclass.is_ppg_started = true;
                // Switched to SENSORADPD_APPLICATION while the helper window is started, then set
                // back to PPG_APPLICATION once the data rate has been read.
                generateM2M2Commands.ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;
                if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    highlevelwindow_CL.StartOdRCount();
                    highlevelwindow_CL.Reset_ODRMeasurement();
                    highlevelwindow_CL.UpdateSamplingFrequency();
                    highlevelwindow_CL.RefreshViewControl();
                    highlevelwindow_CL.Update_SlotEnable();

                    // The current stream sequence numbers are copied into the window as its
                    // previous values at the moment play starts.
                    highlevelwindow_CL.prev_seqN_A = uarttransferclass.SeqNum_A;
                    highlevelwindow_CL.prev_seqN_B = uarttransferclass.SeqNum_B;
                }
                else
                {
                    highlevelwindow.timer1.Start();
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.UpdateSamplingFrequency();

                    if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_GEN3)
                    { highlevelwindow.RefreshViewControl(); }
                    highlevelwindow.prev_seqN_A = uarttransferclass.SeqNum_A;
                    highlevelwindow.prev_seqN_B = uarttransferclass.SeqNum_B;
                }
                double datarate = 0;
                if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    datarate = highlevelwindow_CL.datarate;
                }
                else
                {
                    datarate = highlevelwindow.datarate;
                }

                generateM2M2Commands.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                // Seconds scaling needs more buffered samples than the data rate. For example,
                // with datarate 100 and rollingBufferSize 100, 100 >= 100 shows the warning and
                // puts the axes back to samples. With both graphs on seconds, both revert;
                // otherwise only the ADPD graph is checked.
                if (zedGraphADPD.IsScaleSeconds && zedGraphHR.IsScaleSeconds)
                {
                    if (datarate >= rollingBufferSize)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        zedGraphADPD.IsScaleSeconds = false;
                        zedGraphADPD.IsScaleSamples = true;
                        is_SecondsClickedA = false;
                        dataXYPaneADPD.XAxis.Title.Text = strSamples;

                        zedGraphHR.IsScaleSeconds = false;
                        zedGraphHR.IsScaleSamples = true;
                        is_SecondsClickedB = false;
                        dataXYPaneHR.XAxis.Title.Text = strSamples;
                    }
                }
                else
                {
                    if (zedGraphADPD.IsScaleSeconds)
                    {
                        if (datarate >= rollingBufferSize)
                        {
                            MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                            zedGraphADPD.IsScaleSeconds = false;
                            zedGraphADPD.IsScaleSamples = true;
                            is_SecondsClickedA = false;
                            dataXYPaneADPD.XAxis.Title.Text = strSamples;
                        }
                    }
                }


                // isDataAvailable is cleared here and set true by DataHandler when data is
                // handled. Removing the tick handler before adding it keeps a single subscription
                // across repeated starts; the interval is 4000 ms.
                isDataAvailable = false;
                dataCheckTimer.Stop();
                dataCheckTimer.Tick -= new EventHandler(datatChecker_Tick);
                dataCheckTimer.Tick += new EventHandler(datatChecker_Tick);
                dataCheckTimer.Interval = 4000;
                dataCheckTimer.Start();
                m_Pause = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                OnClickStop();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the packet fields that belong to the current tab ("PPG" or "HRV"). Then, unless
        /// paused, it forwards, filters, plots and saves the sample. Any other tab name leaves
        /// every value at its default, so the check below skips all output. Returns false only for
        /// the two empty-sample cases; a null packet, a handled sample and a caught exception all
        /// return true.
        /// </summary>
        public bool DataHandler(DataPacketClass datapacket, bool Pause)
        {

            try
            {
                if (datapacket != null)
                {
                    // -1 marks "no ADPD sample", the same value the packet field is reset to after
                    // reading.
                    double dataAdpd = -1;
                    double BiQuaddata = -1;
                    int dataX = 0;
                    int dataY = 0;
                    int dataZ = 0;
                    double ts = 0.0;

                    double HRV_data = 0;
                    double HRV_Valid = 0;
                    int hr = 0;
                    int ALG_stage = 0;

                    if (currentTabName == "PPG")
                    {

                        // PPG_DEBUG_DATA holds the six header fields at indices 0 to 5 and the ten
                        // DEBUG_INFO values at 6 to 15, so it needs at least 16 entries.
                        ppgStream.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                        ppgStream.ADPD_LIBSTATE = (ushort)datapacket.PPG_DEBUG_DATA[1];
                        ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                        ppgStream.CONFIDENCE = (ushort)datapacket.PPG_DEBUG_DATA[3];
                        ppgStream.HR_TYPE = (ushort)datapacket.PPG_DEBUG_DATA[4];
                        ppgStream.RR_INTERVEL = (ushort)datapacket.PPG_DEBUG_DATA[5];
                        for (int i = 0; i < 10; i++)
                        { ppgStream.DEBUG_INFO[i] = (ushort)datapacket.PPG_DEBUG_DATA[i + 6]; }



                        dataAdpd = datapacket.PPG_ADPD_DATA;
                        dataX = (int)datapacket.PPG_ADXL_DATA[0];
                        dataY = (int)datapacket.PPG_ADXL_DATA[1];
                        dataZ = (int)datapacket.PPG_ADXL_DATA[2];

                        hr = ppgStream.HR;
                        ALG_stage = ppgStream.ADPD_LIBSTATE;

                        ts = datapacket.ppgADPDTimestamp;

                        // No ADPD sample at library state 0 means nothing new, so it waits 5 ms
                        // and returns false.
                        if (dataAdpd == -1 && ALG_stage == 0)
                        {
                            System.Threading.Thread.Sleep(5);
                            return false;
                        }
                        // Runs only while the flag is false; OnClickStart and DestroyView clear
                        // that flag.
                        if (ALG_stage == 7 && is_HRStage_registers_updated == false)
                        {
                            Update_HRState_Registers();
                        }
                        #region DEBUG Console Window Functions
                        if (ppgDebugview.isDebugOpen)
                        {
                            ppgDebugview.PPG_ConsoleView(ppgStream);
                        }
                        #endregion

                        // The fields are reset after reading, so a packet handled again without
                        // new data hits the -1 check above.
                        datapacket.PPG_ADPD_DATA = -1;
                        System.Array.Clear(datapacket.PPG_ADXL_DATA, 0, datapacket.PPG_ADXL_DATA.Length);
                        System.Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);


                    }
                    else if (currentTabName == "HRV")
                    {
                        // On the HRV tab only the ADPD sample and HR are read, so dataX, dataY and
                        // dataZ stay 0; the other debug fields are parsed only when the console is
                        // open.
                        dataAdpd = datapacket.PPG_ADPD_DATA;
                        ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                        hr = ppgStream.HR;
                        // Unlike the PPG tab, this returns false on a missing sample whatever the
                        // library state.
                        if (dataAdpd == -1)
                        {
                            System.Threading.Thread.Sleep(2);
                            return false;
                        }
                        #region DEBUG Console Window Functions
                        if (ppgDebugview.isDebugOpen)
                        {

                            ppgStream.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                            ppgStream.ADPD_LIBSTATE = (ushort)datapacket.PPG_DEBUG_DATA[1];
                            ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                            ppgStream.CONFIDENCE = (ushort)datapacket.PPG_DEBUG_DATA[3];
                            ppgStream.HR_TYPE = (ushort)datapacket.PPG_DEBUG_DATA[4];
                            ppgStream.RR_INTERVEL = (ushort)datapacket.PPG_DEBUG_DATA[5];
                            for (int i = 0; i < 10; i++)
                            { ppgStream.DEBUG_INFO[i] = (ushort)datapacket.PPG_DEBUG_DATA[i + 6]; }

                            ppgDebugview.PPG_ConsoleView(ppgStream);

                        }
                        #endregion

                        // The HRV values are cleared from the packet and only written to the
                        // console when nonzero; they are not plotted here.
                        HRV_data = datapacket.HRV_DATA[0];
                        HRV_Valid = datapacket.HRV_DATA[1];
                        datapacket.PPG_ADPD_DATA = -1;
                        System.Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);
                        System.Array.Clear(datapacket.HRV_DATA, 0, datapacket.HRV_DATA.Length);


                        if (HRV_data != 0)
                        {
                            Console.WriteLine("HRV_Data = " + HRV_data + " IsHrvValid = " + HRV_Valid);
                        }

                    }
                    m_Pause = Pause;



                    if (!m_Pause)
                    {
                        // A sample passes if any value is set. For example, dataAdpd -1 with
                        // nonzero hr still reaches the graph and the save call, with -1 as the
                        // ADPD value.
                        if (dataAdpd != -1 || dataX != 0 || dataY != 0 || dataZ != 0 || hr != 0)
                        {

                            #region UDP Block
                            if (uarttransferclass.is_UDPstreamEnable)
                            {
                                UDPtransfer(ts, dataAdpd, dataX, dataY, dataZ, hr);
                            }
                            #endregion

                            #region Helper Application block
                            isDataAvailable = true;

                            // With filtering on, a sample of 0 or -1 skips both filter stages. A
                            // valid sample first goes through activeFilterInstPPG if it exists,
                            // then through the biquad stages when the type is BIQUAD.
                            if (eFilter_PassTypePPG != FILTER_PASSTYPE.NONE)
                            {
                                if (MathOperation.activeFilterInstPPG != null)
                                {
                                    if (dataAdpd != 0 && dataAdpd != -1)
                                    {
                                        dataAdpd = MathOperation.activeFilterInstPPG.ProcessSample(dataAdpd);
                                    }
                                }
                                if (dataAdpd != 0 && dataAdpd != -1)
                                {
                                    if (eFilter_PassTypePPG == FILTER_PASSTYPE.BIQUAD)
                                    {
                                        // Filter state and coefficients are built once per
                                        // isBiquadInitialized cycle. A tap value of 1 picks
                                        // first-order filters and any other value second-order,
                                        // with 50 passed in every compute call.
                                        if (!uarttransferclass.isBiquadInitialized)
                                        {
                                            biquadfilter.CreateFilter();
                                            biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_t_hpf, 2);
                                            biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_t_lpf, 0);

                                            if (nud_filtertapPPG.Value == 1)
                                            {
                                                biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf);
                                                biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf);
                                            }
                                            else
                                            {
                                                biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf);
                                                biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf);
                                            }

                                            uarttransferclass.isBiquadInitialized = true;
                                        }


                                        // The high-pass stage runs first and the low-pass stage
                                        // second; both casts to int drop the fractional part, so
                                        // 1234.7 becomes 1234.
                                        BiQuaddata = biquadfilter.frontend_biquad_stage_prime_2samples((int)dataAdpd, ref biquadfilter.raldaren_biquad_filter_state_ptr_t_hpf, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf);
                                        dataAdpd = biquadfilter.raldaren_biquad_filter_process((int)BiQuaddata, ref biquadfilter.raldaren_biquad_filter_state_ptr_t_lpf, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf);
                                    }
                                    else
                                    {
                                        // Clearing the flag makes a later switch back to BIQUAD
                                        // rebuild the filters from the current cutoffs and tap
                                        // count.
                                        uarttransferclass.isBiquadInitialized = false;
                                    }
                                }
                            }

                            #endregion

                            // Both calls get the filtered ADPD value, so the saved data matches
                            // what is plotted.
                            UpdateGraphView_PPG(dataAdpd, dataX, dataY, dataZ, hr);
                            SaveRawData(dataAdpd, dataX, dataY, dataZ, hr, ts);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Datahandler ppg = " + ex);
            }

            return true;
        }

        /// <summary>
        /// Packs the ADPD sample, the three accelerometer values and the heart rate (converted by
        /// FIXED16Q4_TO_FLOAT) as five doubles. Each takes 8 bytes in BitConverter's byte order.
        /// The buffer is sent with the timestamp only when m_udp is set; exceptions are logged.
        /// </summary>
        private void UDPtransfer(double ts, double data_ADPD, int data_x, int data_y, int data_z, int dataHR)
        {
            try
            {
                byte[] data_bff = null;
                float hrt = FIXED16Q4_TO_FLOAT(dataHR);

                List<double> PPGData_list = new List<double>();
                PPGData_list.Add((double)data_ADPD);
                PPGData_list.Add((double)data_x);
                PPGData_list.Add((double)data_y);
                PPGData_list.Add((double)data_z);
                PPGData_list.Add((double)hrt);

                int data_len = 0;
                // 5 values × 8 bytes per double gives a 40-byte buffer.
                data_len = PPGData_list.Count * 8;

                data_bff = new byte[data_len];
                for (int i = 0; i < PPGData_list.Count; i++)
                {
                    Array.Copy(BitConverter.GetBytes(PPGData_list[i]), 0, data_bff, i * 8, 8);
                }

                if (m_udp != null)
                {
                    m_udp.SendPacketThroughUDP(data_bff, ts, UDPTransferClass.DataFormat.FORMAT_DOUBLE, UDPTransferClass.ViewHeader.HR_APP_PPG);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PPG UDP Trasnfer : " + ex.Message);
            }
        }

        #endregion
}
}

/*
 * Builds and opens the singleton ADPDCL view, and handles its multislot graph context menu and one
 * numeric input. CreateView first refuses to open, with a warning and a false result, while an
 * incompatible view is open or the PPG stream is subscribed. It then sets the driver's current
 * view and the toolbar by VSM type and chip ID, loads the register XML once per session, and
 * resets CTR/UV state. Next it styles the three ZedGraph panes, picks default combo entries and
 * wires delegates into the high-level window and slot selection. Most state lives in shared fields
 * such as uarttransferclass, m_driverclass and the cached instance, so later opens reuse what
 * earlier opens left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Configuration;
using MetroFramework;
using MetroFramework.Controls;
using ZedGraph;
using Analog.Register;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Accord.Math;

namespace Analog.Views
{
    public partial class ADPDCL : Analog.Views.TemplateViewClass, IViewsInterface
    {
        #region singleton Pattern

        /// <summary>
        /// Returns the single cached ADPDCL, creating it on first use; the check and the creation
        /// both run under padlock, so concurrent first callers still get one object.
        /// </summary>
        public static ADPDCL Instance
        {
            get
            {
                lock (padlock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new ADPDCL();
                    }

                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Only forgets the cached instance when canDispose is true, so the next Instance call
        /// builds a new form; it does not close or dispose the form and does not take padlock.
        /// </summary>
        public void DisposeADPDCL_Inst(bool canDispose)
        {
            if (canDispose)
                m_instance = null;
        }

        #endregion

        /// <summary>
        /// Exposes m_viewName unchanged.
        /// </summary>
        public string GetName
        {
            get { return m_viewName; }
        }


        /// <summary>
        /// Handles the Thin/Medium/Thick line-width buttons: all three flags are cleared first,
        /// then the sender's name picks one flag and a width of 1 for "Thin", 2 for "Medium" and 3
        /// for any other name; if the sender is not checked, no flag stays set and width 0 is
        /// passed on.
        /// </summary>
        private void zedGraph_multislot_ContextMenuLineWidth(object sender, EventArgs e)
        {
            // The sender must be a RadioButton; any other control makes this cast throw.
            RadioButton mb = (RadioButton)sender;
            int width = 0; ;
            // Clearing all three flags up front keeps at most one of them true after the handler
            // runs.
            this.zedGraph_multislot.IsLineThin = false;
            this.zedGraph_multislot.IsLineMedium = false;
            this.zedGraph_multislot.IsLineThick = false;
            if (mb.Name == "Thin")
            {
                if (mb.Checked)
                {
                    width = 1;
                    this.zedGraph_multislot.IsLineThin = true;
                }
            }
            else if (mb.Name == "Medium")
            {
                if (mb.Checked)
                {
                    width = 2;
                    this.zedGraph_multislot.IsLineMedium = true;
                }

            }
            else
            {
                if (mb.Checked)
                {
                    width = 3;
                    this.zedGraph_multislot.IsLineThick = true;
                }
            }
            // Applies the chosen width to the multislot graph curves, e.g. checking "Medium" calls
            // GraphLineWidthMultiGraph(2).
            GraphLineWidthMultiGraph(width);
        }

        /// <summary>
        /// Handles the offset check boxes: "Qoffset" copies its checked state into IsQoffset and
        /// calls Multi_QOffset, while "statsOffset" copies it into IsStatsOffset and calls
        /// updateNullOffsetStatus. Because each name changes only its own flag, both offsets can be
        /// on at once.
        /// </summary>
        private void zedGraph_multislot_ContextMenuOffset(object sender, EventArgs e)
        {
            CheckBox mb = (CheckBox)sender;
            if (mb.Name == "Qoffset")
            {
                if (mb.Checked)
                {
                    this.zedGraph_multislot.IsQoffset = true;
                }
                else
                {
                    this.zedGraph_multislot.IsQoffset = false;
                }
                Multi_QOffset(mb.Checked);
            }
            else if (mb.Name == "statsOffset")
            {
                if (mb.Checked)
                {
                    this.zedGraph_multislot.IsStatsOffset = true;
                }
                else
                {
                    this.zedGraph_multislot.IsStatsOffset = false;
                }
                updateNullOffsetStatus(mb.Checked);
            }
            else
            {
                // A sender with any other name clears both offset flags without calling either
                // helper.
                this.zedGraph_multislot.IsQoffset = false;
                this.zedGraph_multislot.IsStatsOffset = false;
            }
        }
        /// <summary>
        /// Keeps the shown text equal to the stored Value: empty or differing text is replaced,
        /// e.g. text "" with Value 5 becomes "5"; the event is never cancelled, so focus can always
        /// leave.
        /// </summary>
        private void nud_Cap_Validating(object sender, CancelEventArgs e)//Non Capacitor amp Validation
        {
            if (nud_Cap.Text == string.Empty || nud_Cap.Text != nud_Cap.Value.ToString())
            {
                nud_Cap.Text = nud_Cap.Value.ToString();
            }
        }

        /// <summary>
        /// Raises this form above the other windows.
        /// </summary>
        public void FocusView()
        {
            this.BringToFront();
        }

        /// <summary>
        /// Set from outside this class; nothing in this method reads it.
        /// </summary>
        public ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>
        /// Returns false only when an incompatible view or subscription is found or rc is null;
        /// every other path, including one that throws, ends in true.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                // These two pages are removed before the header loop below, so only the remaining
                // tabs get recoloured and tab 0 is selected among them.
                tabXYIGraphControl.TabPages.Remove(tabPage2);
                tabXYIGraphControl.TabPages.Remove(metroTabPage1);
                #region AppSettings values - based on register selection major conditional views will be called
                string opened_view = null;//Tick 28 - View Called conditionally - Start
                // In OPTICAL mode any of nine open-view flags blocks opening. Otherwise the
                // PPG_APPLICATION subscription is checked first, and then only the PPG and PPG-ECG
                // view flags.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    if (m_driverclass.is_ppgopen == true || m_driverclass.is_ppg_ecgopen == true || m_driverclass.is_angleopen == true ||
                        m_driverclass.is_lrpopen == true || m_driverclass.is_smokeopen == true || m_driverclass.is_gestureopen == true ||
                         m_driverclass.is_ecgopen == true || m_driverclass.is_temperatureopen == true || m_driverclass.is_spo2open == true)
                    {
                        // Names the open view in the warning so the user knows which one to close.
                        opened_view = m_driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, opened_view + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                {
                    // No view name is shown here because the conflict is a subscription, not an
                    // open view.
                    MetroMessageBox.Show(this, "PPG FS should be unsubscribed","Incompatible view",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (m_driverclass.is_ppgopen == true || m_driverclass.is_ppg_ecgopen == true)
                {
                    opened_view = m_driverclass.GetOpenedView();
                    MetroMessageBox.Show(this, opened_view + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                

                ////Tick 60 - 150821 - Minor changes to TIA&ADPD GUI to BLE to support Track A2
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                // Set only after the compatibility checks pass, so a refused open leaves the
                // driver's current view unchanged.
                m_driverclass.m_currentview = DriverClass.CurrentView.ADPDCLView;
                //Tick 28 - View Called conditionally - End 

                

                VerifyChildObject();
                // A fresh slot struct is created on every open, dropping slot data from a previous
                // opening.
                slot = new adpd400xDrv_slot_t();

                //Tick 28 - 130821
                p_adpd_cl_datapattern = new fifo_data_pattern();//View to ble - Inst moved inside so that data taken over before view is opened
                #endregion

                #region assigning Delegate and statistic instance

                // These delegates go to the window object held in highlevelwindow at this point;
                // the field is reassigned to HighLevelADPDCL.Instance further down.
                highlevelwindow.UpdateUVParameterDelValue = ADPDCL_UpdateUVParameter;
                highlevelwindow.ADPD_ViewgetSlotDelValue = Coolidge_getSlotUpdateUi;//Common_Code 111220

                // Stats is fetched from its singleton only once and then kept across reopenings.
                if (Stats == null)
                {
                    Stats = Statistics.Instance;

                }

                // For the CHIPBIO and CHIPBIO_DCB VSM types the config, UDP, log, sigma, clock and
                // statistics tool items are shown and the calibration and test buttons hidden; the
                // DCB tool item is shown only for CHIPBIO_DCB.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.CHIPBIO || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.CHIPBIO_DCB)//Tick 23 - 130821
                {
                    this.btn_cal_selection.Visible = false;
                    this.btn_test_command.Visible = false;
                    toolStripModeCal.Visible = false;
                    toolStripConfig.Visible = true;
                    toolStripSeparator1.Visible = true;
                    toolStripUDP.Visible = true;
                    toolStripLog.Visible = true;
                    toolStripSeparator2.Visible = true;
                    toolStripSigma.Visible = true;
                    toolStripClock.Visible = true;
                    toolStripStatistics.Visible = true;
                    toolStripLoggingStatus.Text = "";
                    //Added_On130124_For_Filter_Channel_Select// Start
                    gb_filterSetting.Enabled = true;
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.CHIPBIO_DCB)
                    {
                        toolStripDCB.Visible = true;
                    }
                    else
                    {
                        toolStripDCB.Visible = false;
                    }
                    gb_filterMultislot.Enabled = true;
                    //Added_On130124_For_Filter_Channel_Select// End

                    if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        // 410x chips (both IDs) enable the ODR status display, clear isADPD400x
                        // and turn the four dark-channel boxes and channel flags off; other chips
                        // get the opposite. The ch3 flags set in either branch are cleared again
                        // after the high-level view is created, so only the ch1 flags keep the
                        // value chosen here.
                        UpdatePlot2ODRStatusBar(true);//Tick 76 - 150821 - ODR
                        uarttransferclass.isADPD400x = false;
                        this.Text = "ADPD410x Device";
                        cb_ch1_strm1_dark1.Checked = false;
                        cb_ch1_strm2_dark1.Checked = false;
                        cb_ch2_strm1_dark2.Checked = false;
                        cb_ch2_strm2_dark2.Checked = false;
                        uarttransferclass.is_ch1_Achecked = false;
                        uarttransferclass.is_ch3_Achecked = false;
                        uarttransferclass.is_ch1_Bchecked = false;
                        uarttransferclass.is_ch3_Bchecked = false;
                    }
                    else
                    {
                        UpdatePlot2ODRStatusBar(false);
                        uarttransferclass.isADPD400x = true;
                        this.Text = "ADPD400x Device";
                        cb_ch1_strm1_dark1.Checked = true;
                        cb_ch1_strm2_dark1.Checked = true;
                        cb_ch2_strm1_dark2.Checked = true;
                        cb_ch2_strm2_dark2.Checked = true;
                        uarttransferclass.is_ch1_Achecked = true;
                        uarttransferclass.is_ch3_Achecked = true;
                        uarttransferclass.is_ch1_Bchecked = true;
                        uarttransferclass.is_ch3_Bchecked = true;
                    }
                }
                else
                {
                    // Other VSM types only hide the calibration and test buttons and leave the
                    // tool items as they were.
                    this.btn_cal_selection.Visible = false;
                    this.btn_test_command.Visible = false;
                }

                // These two buttons are hidden for every VSM type.
                this.btn_Opr_selection.Visible = false;
                this.btn_stat.Visible = false;
                // The math, slot selection and multislot math helpers are fetched from their
                // singletons only when not already held, so later opens reuse the same objects.
                if (m_Operation == null)
                {
                    m_Operation = MathOperation.Instance;
                }

                if (m_slotselection == null)
                {
                    m_slotselection = SlotSelection.Instance;
                }

                if (m_MSoperation == null)//Moved_from_ends_above
                {
                    m_MSoperation = MSGraphMath.Instance;
                }

                m_Operation.pnlMain.Enabled = true;//Tick 99 - 230821
                #endregion

                string BG;
                ///GUI_TabColor// Start
                foreach (TabPage tpTemp in tabXYIGraphControl.TabPages)
                {
                    // Resets every remaining tab header to white before selecting the first tab.
                    SetTabHeader(tpTemp, Color.White);
                }
                tabXYIGraphControl.SelectedIndex = 0;
                ////GUI_TabColor// End

                //Loads xml file and updates register view
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                
                // A null rc stops here, after the current view, delegates and toolbar have already
                // been changed; rc is not read again.
                if (rc == null)
                {
                    return false;
                }

                // Register XML is parsed only while is_xmlinitialized is false; a failed load
                // leaves the flag false, so the next open tries again, and the register view below
                // is still refreshed.
                if (!uarttransferclass.is_xmlinitialized) // Not required for each re opening of ADPD View
                {
                    if (!initXMLRegData())
                    {
                        MetroMessageBox.Show(this, "Register Load Failed");
                    }
                    else
                    {
                        uarttransferclass.is_xmlinitialized = true;
                    }


                    ////Tick 60 - 150821 - Minor changes to TIA&ADPD GUI to BLE to support Track A2
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;

                    //Tick 27 - on 130821
                    //dont remove it - ATE view does not show register view - for file or BLE as well
                    //BLE: register list has been taken over by the portrait view although Coolidge is opened - external function to be used to determine this
                    //UART: LCM gui do not support complete xml register parsing thats why test for BLE and UART identification varies.
                    if(uarttransferclass.is_BLE_connected == true)
                    {
                        // m_rc.nSize is set to 14 when BLE is connected and 50 otherwise, before
                        // the full register view update.
                        m_rc.nSize = 14;
                    }
                    else //Uart mode
                    {
                        m_rc.nSize = 50;
                    }

                    m_rc.UpdateRegisterView("All", true);
                }

                AssignDelegatesUDP();//Utility to Display pass user misc data
                m_udp.StreamDelValue = StreamRawDataUDP;//For settings read mode state to NONE - so that GUI is not miss read as live data - dont remove this

                // From here on highlevelwindow refers to the HighLevelADPDCL singleton, which
                // CreateView and UpdateActiveSlot use below.
                highlevelwindow = HighLevelADPDCL.Instance;
                Thread.Sleep(1);
                // Runs before Show so the controls are set up when the form first appears.
                LitControl();
                Show();
                /////// Tick 112 - 071021 --- Tag50001 - CTR and UV related functionality to stop during view loading
                CTRCalculation.isCTRInitDone = false;
                CTRCalculation.isCTREnabled_A = false;
                CTRCalculation.isCTREnabled_B = false;
                UVCalculation.isuVInitDone = false;
                UVCalculation.isuVEnabled_A = false;
                UVCalculation.isuVEnabled_B = false;
                uarttransferclass.isCTR_LogEnabled_A = false;
                uarttransferclass.isCTR_LogEnabled_B = false;
                uarttransferclass.isPTR_LogEnabled_A = false;
                uarttransferclass.isPTR_LogEnabled_B = false;

                // m_Operation was already fetched above, so this always runs: the source filter is
                // reset and the math list is rebuilt.
                if (m_Operation != null)
                {
                    m_Operation.ResetSourceFilter();
                    RefreshList_math();
                }

                BG = ConfigurationManager.AppSettings["BG_COLOR"];//Set Zedgraph Background color 
                Update_Datarate();//Adding for showing PD data rates
                GetDateTime();//Tick 20 - on 130821 - Adding for showing #date/time on log file when enabling to make it easy to analyse time frame based data rather than packet wise data

                // Each open starts with the seconds toggles off, Q offset off and the time tab
                // marked current, both here and in the UDP helper.
                is_SecondsClickedA = false;
                is_SecondsClickedB = false;
                is_SecondsClickedMultislot = false;
                uarttransferclass.isQOffsetEnabled = false;
                m_CurrentTabName = "Time View";
                m_udp.CurrentTabName = "Time View";

                // Uses RollingBufferSize as it stands at this point; in OPTICAL mode the value is
                // set to 300 further down and applied again to all three graphs.
                zedGraph_multislot.SampleCountValue = zedGraph_ADPD.SampleCountValue = zedGraph_double_slot.SampleCountValue = RollingBufferSize;
                // Clears old curves from panes A and B so they do not pile up across reopenings;
                // the multislot pane is cleared below.
                zedGraph_ADPD.GraphPane.CurveList.Clear();// consistency for each ADPD tick 97
                zedGraph_double_slot.GraphPane.CurveList.Clear();// consistency for each ADPD tick 97

                // Pane A shows plot A against sample number, with the amplitude label from strAmp
                // on the Y axis.
                DataXYPane = zedGraph_ADPD.GraphPane;

                DataXYPane.Title.Text = "Plot A vs Time";
                DataXYPane.XAxis.Type = AxisType.Linear;
                DataXYPane.XAxis.Title.Text = "Samples";
                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.IsOmitMag = false;
                DataXYPane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;

                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 15;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                DataXYPane.YAxis.Scale.FontSpec.IsBold = true;
                DataXYPane.IsFontsScaled = false;

                DataXYPane.YAxis.Title.Text = strAmp;

                // A secondary X axis is set up but kept hidden; its scale font size is assigned
                // twice, and the later value of 15 is the one kept.
                DataXYPane.X2Axis.Type = AxisType.Linear;
                DataXYPane.X2Axis.Title.Text = "Plot1 Samples";
                DataXYPane.X2Axis.Title.FontSpec.Size = 13;
                DataXYPane.X2Axis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;

                DataXYPane.X2Axis.Scale.FontSpec.Size = 13;
                DataXYPane.X2Axis.Scale.FontSpec.Size = 15;
                DataXYPane.X2Axis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane.X2Axis.IsVisible = false;

                // y2axis stays true after the first run, so the two extra Y axes are added only
                // once to this persistent pane. With the default axis at index 0, the slot B axis
                // is index 1 and the slot A axis is index 2, and both start hidden.
                if (y2axis == false)
                {
                    DataXYPane.AddYAxis(cmb_getSlot_B.Text + " Amplitude");
                    DataXYPane.AddYAxis(cmb_getSlot_A.Text + " Amplitude");
                    //Second line currently same as datxypanes y axis
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = false;
                    DataXYPane.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                    DataXYPane.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;

                    DataXYPane.YAxisList[2].Title.FontSpec.Family = "Calibri";
                    DataXYPane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                    DataXYPane.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    DataXYPane.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    DataXYPane.YAxisList[1].Scale.FontSpec.IsBold = true;
                    DataXYPane.YAxisList[2].Scale.FontSpec.IsBold = true;
                    DataXYPane.YAxisList[1].Scale.FontSpec.Size = 15;
                    DataXYPane.YAxisList[2].Scale.FontSpec.Size = 15;
                    y2axis = true;
                }

                // Pane B gets the same style as pane A, except for a dark-blue Y scale.
                DataXYPane_Double_Slot = zedGraph_double_slot.GraphPane;


                DataXYPane_Double_Slot.Title.Text = "Plot B vs Time";
                DataXYPane_Double_Slot.XAxis.Type = AxisType.Linear;
                DataXYPane_Double_Slot.XAxis.Title.Text = "Samples";
                DataXYPane_Double_Slot.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_Double_Slot.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_Double_Slot.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_Double_Slot.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_Double_Slot.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_Double_Slot.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_Double_Slot.YAxis.Scale.FontSpec.Size = 15;
                DataXYPane_Double_Slot.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_Double_Slot.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
                DataXYPane_Double_Slot.YAxis.Scale.FontSpec.IsBold = true;
                DataXYPane_Double_Slot.IsFontsScaled = false;
                DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
                //   //Multislot
                zedGraph_multislot.GraphPane.CurveList.Clear();
                // The multislot pane hides its default Y axis and shows two added axes at indices
                // 1 and 2. multi_y2axis guards this setup the same way y2axis does for pane A.
                Multislot_Pane = zedGraph_multislot.GraphPane;

                Multislot_Pane.Title.Text = "Data vs Time";
                Multislot_Pane.XAxis.Type = AxisType.Linear;
                Multislot_Pane.XAxis.Title.Text = "Samples";
                Multislot_Pane.XAxis.Title.FontSpec.Size = 13;
                Multislot_Pane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                Multislot_Pane.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                Multislot_Pane.XAxis.Scale.FontSpec.Size = 13;
                Multislot_Pane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                Multislot_Pane.IsFontsScaled = false;
                if (multi_y2axis == false)
                {
                    Multislot_Pane.AddYAxis(strAmp);
                    Multislot_Pane.AddYAxis(strAmp);
                    Multislot_Pane.YAxis.IsVisible = false;
                    Multislot_Pane.YAxisList[1].IsVisible = true;
                    Multislot_Pane.YAxisList[2].IsVisible = true;
                    Multislot_Pane.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                    Multislot_Pane.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;

                    Multislot_Pane.YAxisList[2].Title.FontSpec.Family = "Calibri";
                    Multislot_Pane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                    Multislot_Pane.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    Multislot_Pane.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    Multislot_Pane.YAxisList[1].Scale.FontSpec.IsBold = true;
                    Multislot_Pane.YAxisList[2].Scale.FontSpec.IsBold = true;
                    Multislot_Pane.YAxisList[1].Scale.FontSpec.Size = 15;
                    Multislot_Pane.YAxisList[2].Scale.FontSpec.Size = 15;
                    multi_y2axis = true;
                }

                #region Reseting_CTR_Calc2_GUI
                //Tick 96 - 180821 --- Tag - on 180821
                ssTemplateViewText.Text = "";//Tick 77 - 150821 - Clearing CTR Display Info data
                #endregion

                // Defaults: first scale type, first axis type, and the high-pass filter box
                // checked.
                cmb_ScaleType.SelectedIndex = 0;
                cmb_AxisType.SelectedIndex = 0;
                cb_HPF.Checked = true;// 120918
                

                cmb_ScaleType.SelectedIndex = 0;
                cmb_AxisType.SelectedIndex = 0;
                cb_HPF.Checked = true;// 120918
                
                // Only with OPTICAL VSM and legacy UDP enabled is UDP streaming switched off and
                // its tool item reset to white.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" && ConfigurationManager.AppSettings["UDP_LEGACY"] == "ENABLE")
                {
                    toolStripUDP.BackColor = Color.White;
                    uarttransferclass.is_UDPstreamEnable = false;
                }

                // The logging indicator and progress bar start in the off state on each open.
                statusBar.Visible = true;
                toolStripLog.BackColor = Color.White;
                statusLogging.Text = statOFF;
                toolStripProgressBar1.Value = 0; // On 181216

                // Marked open only after all checks pass, so refused opens leave this flag false.
                m_driverclass.is_adpdclopen = true;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;//090918
                // Fills the slot combos, then prefers index 1 when there are at least two entries,
                // e.g. three items give index 1 and one item gives index 0; with an empty list,
                // setting index 0 throws and the catch below ends setup early.
                Coolidge_getSlot_Update();//Common_Code 111220
                {
                    if (cmb_getSlot_A.Items.Count > 1)
                        cmb_getSlot_A.SelectedIndex = 1;
                    else
                        cmb_getSlot_A.SelectedIndex = 0;

                    if (cmb_getSlot_B.Items.Count > 1)
                        cmb_getSlot_B.SelectedIndex = 1;
                    else
                        cmb_getSlot_B.SelectedIndex = 0;
                }
                cmb_getImpulseSlot.SelectedIndex = 0;

                // Puts the statistics helper into its default mode for this view.
                Stats.SetStat_Mode();//On 28012016 to default stat mode in instant app also

                // The high-level window's view is built before its active slot is updated.
                highlevelwindow.CreateView();

                //Tick 74 - 150821 - Update Used Slot
                highlevelwindow.UpdateActiveSlot();

                // Both plots run in Coolidge mode with four-byte samples.
                uarttransferclass.current_modeA = "Coolidge";
                uarttransferclass.current_modeB = "Coolidge";
                 
                uarttransferclass.samplesize_A = 4; //coolidge data size four bytes  
                //1 unused , 123 pd data //
                uarttransferclass.samplesize_B = 4;
                // Clears the ch3, ch4 and L2 selections for both plots, which overrides the ch3
                // values chosen by chip type above.
                uarttransferclass.is_ch3_Achecked = false;
                uarttransferclass.is_ch4_Achecked = false;
                uarttransferclass.is_L2_Achecked = false;
                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_L2_Bchecked = false;

                

                // In OPTICAL mode both rolling buffers are set to 300 samples, every offset mode
                // on the three graphs is turned off, the new buffer size is applied, and the ECG
                // unit type is reset to 0.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    multi_RollingBufferSize = 300;
                    RollingBufferSize = 300;
                    toolStripLog.BackColor = Color.White; //120918

                    zedGraph_ADPD.IsQoffset = false;//Tick 120 - 010921
                    zedGraph_ADPD.IsStatsOffset = false;
                    zedGraph_double_slot.IsQoffset = false;
                    zedGraph_double_slot.IsStatsOffset = false;
                    zedGraph_multislot.IsQoffset = false;
                    zedGraph_multislot.IsStatsOffset = false;

                    zedGraph_multislot.SampleCountValue = zedGraph_ADPD.SampleCountValue= zedGraph_double_slot.SampleCountValue = RollingBufferSize;

                    uarttransferclass.unitTypeECG = 0;
                }
                

                // if slot was selected and command was issued while logging ADPD alone disabling the selection of slot
                if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {                   
                    // While ADPD is being logged the slot-mode button is disabled and a warning is
                    // shown, but the view still opens.
                    btn_setslotmode.Enabled = false;
                    MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                //Tick 85 - 150821 - 
                if (!is_overlap_enabled && !OprSelect)
                {
                    // With OprSelect false, the overlap combo follows is_overlap_enabled (index 0
                    // off, index 1 on); with OprSelect true the current selection is kept.
                    cmbOverlapOpr.SelectedIndex = 0;
                }
                else if (is_overlap_enabled && !OprSelect)
                {
                    cmbOverlapOpr.SelectedIndex = 1;
                }
                //code addeded for math within adpd, just to show adpdview graph as new window
                if (cmbOverlapOpr.SelectedIndex == 2)
                {
                    // Index 2 only ever sets is_Math to true here; nothing in this method clears
                    // it.
                    uarttransferclass.is_Math = true;
                }

                panel1.Select();
                // Redraws the graphs after pane setup and before the UV parameters and scale units
                // are initialised.
                GraphRedraw();//Tick 27 - 090821 - Changes to Multi-swimlane to work on the overlay mode
                UpdateUVParameter();

                ZedgraphScaleUnitInitialize();
                RefreshSlotSelection();

                // Slot check-box changes in the slot selection window are routed back to this
                // view.
                m_slotselection.del_cb_slotX = cb_SlotX_CheckedChanged;
                //Tick 69 - 150821
                highlevelwindow.del_OnSampleRateChanged = OnSampleRateChanged;

                // Buffers and statistics for the multislot graph are sized before the filter
                // properties are set up.
                UpdateMultiSlotBuffer();//Parameters Initialize Graph and Statistics
                filter_property_inst.InitFilterProperty();

                //Added_On130124_For_Filter_Channel_Select// Start
                AddFilterItems();
                // Both branches select the first filter entry for the single and multislot filter
                // combos.
                if (cmb_Filter.Items.Count > 0)
                {
                    cmb_Filter.SelectedIndex = 0;
                    cmb_FilterMulti.SelectedIndex = 0;
                }
                else
                {
                    cmb_Filter.SelectedIndex = 0;
                    cmb_FilterMulti.SelectedIndex = 0;
                }
                //Added_On130124_For_Filter_Channel_Select// End
            }
            catch (Exception e)
            {
                // Any exception is only written to the console, and the method still returns true,
                // so the caller cannot tell a partial setup from a complete one.
                System.Console.WriteLine(e.Message);
            }

            return true;
        }
    }
}

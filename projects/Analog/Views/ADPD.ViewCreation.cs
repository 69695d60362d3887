/*
 * Builds the ADPD sensor view and sets up its graphs, controls and device state. CreateView first
 * refuses to open while a conflicting view or subscription is active. It then sets up the controls
 * and the time and FFT graph panes, loads the device configuration, applies the slot modes, and
 * reads registers back through set_operatingmode to label each slot's mode. The order matters:
 * Config_Load runs before btn_setslotmode_Click and set_operatingmode, so both see the loaded
 * register values. fftGraphAxisChange rebuilds the FFT curves of both slots. StreamRawDataUDP
 * moves UDP stream-state updates onto the UI thread.
 */
using Analog.NetworkDataTransfer;
using System;
using System.Threading;
using MetroFramework.Forms;
using System.Windows.Forms;
using ZedGraph;
using System.ComponentModel.Composition;
using Analog.DataClass;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using System.Configuration;
using System.Threading.Tasks;
using System.Drawing.Printing;
using Accord.Math;

namespace Analog.Views

{       
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        ///  User define function to set the properties of the FFT Graph of ADPD
        /// </summary>
        public void fftGraphAxisChange()
        {
            // Each pane is fetched from its control and its curve list cleared first, so every
            // call rebuilds the curves from scratch instead of stacking new ones on top of the old
            // ones.
            FFT_Pane_A = zedGraphControl_FFT_SlotA.GraphPane;
            FFT_Pane_A.CurveList.Clear();
            // XAxisScale 0 gives a log X axis and 1 a linear one. cmb_AxisType indices 0 and 1
            // both give the same type, so only XAxisScale decides it. Any other XAxisScale value,
            // or a combo index outside 0–1, leaves the previous axis type in place.
            if (XAxisScale == 0)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_A.XAxis.Type = AxisType.Log;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_A.XAxis.Type = AxisType.Log;
            }
            else if (XAxisScale == 1)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_A.XAxis.Type = AxisType.Linear;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_A.XAxis.Type = AxisType.Linear;     
            }

            // Same rule for the Y axis, driven by YAxisScale: 0 means log and 1 means linear. Any
            // other value keeps the current Y axis type.
            if (YAxisScale == 0)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_A.YAxis.Type = AxisType.Log;         
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_A.YAxis.Type = AxisType.Log;
               
            }
            else if (YAxisScale == 1)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_A.YAxis.Type = AxisType.Linear;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_A.YAxis.Type = AxisType.Linear;
                  
            }
            // Automatic min and max let ZedGraph pick ranges from the data on the next AxisChange.
            // This matters after switching between log and linear, because a log scale cannot show
            // zero or negative values.
            FFT_Pane_A.XAxis.Scale.MinAuto = true;
            FFT_Pane_A.XAxis.Scale.MaxAuto = true;
            FFT_Pane_A.YAxis.Scale.MaxAuto = true;
            FFT_Pane_A.YAxis.Scale.MinAuto = true;            
          
            // Slot A gets five curves: channels 1 to 4 plus the sum, each drawn from its own
            // pFFTListA or pFFTList_SumA point list. The curves are stored in the FFT_Line fields
            // so other code can reach them after the rebuild.
            FFT_LineA_Ch1 = FFT_Pane_A.AddCurve("", pFFTListA_Ch1, Color.Blue, SymbolType.None);
            FFT_LineA_Ch2 = FFT_Pane_A.AddCurve("", pFFTListA_Ch2, Color.Green, SymbolType.None);
            FFT_LineA_Ch3 = FFT_Pane_A.AddCurve("", pFFTListA_Ch3, Color.Red, SymbolType.None);
            FFT_LineA_Ch4 = FFT_Pane_A.AddCurve("", pFFTListA_Ch4, Color.Black, SymbolType.None);
            FFT_Line_SumA = FFT_Pane_A.AddCurve("", pFFTList_SumA, Color.DarkViolet, SymbolType.None);
            FFT_LineA_Ch1.Symbol.Fill = new ZedGraph.Fill(System.Drawing.Color.White, true);
            FFT_LineA_Ch1.Symbol.Size = 9;

            FFT_Pane_A.YAxisList[0].MajorTic.IsOpposite = false;
            FFT_Pane_A.YAxisList[0].MinorTic.IsOpposite = false;
            
            FFT_Pane_A.XAxis.MajorTic.IsOpposite = false;
            FFT_Pane_A.XAxis.MinorTic.IsOpposite = false;
            
            FFT_Pane_A.XAxis.MinorTic.IsAllTics = true;
            FFT_Pane_A.XAxis.MajorTic.IsAllTics = true;
          
            FFT_Pane_A.YAxisList[0].MajorTic.IsAllTics = true;
            FFT_Pane_A.YAxisList[0].MinorTic.IsAllTics = true;

            if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
            {
                FFT_Pane_A.XAxis.MajorGrid.IsVisible = true;
                FFT_Pane_A.YAxis.MajorGrid.IsVisible = true;
                FFT_Pane_A.XAxis.MinorGrid.IsVisible = true;
                FFT_Pane_B.XAxis.MajorGrid.IsVisible = true;
                FFT_Pane_B.YAxis.MajorGrid.IsVisible = true;
                FFT_Pane_B.XAxis.MinorGrid.IsVisible = true;
            }

            // Slot B's pane goes through the same clear, axis-type and auto-scale steps as slot A,
            // using the same XAxisScale and YAxisScale rules.
            FFT_Pane_B = zedGraphControl_FFT_SlotB.GraphPane;
            FFT_Pane_B.CurveList.Clear();

            if (XAxisScale == 0)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_B.XAxis.Type = AxisType.Log;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_B.XAxis.Type = AxisType.Log;
            }
            else if (XAxisScale == 1)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_B.XAxis.Type = AxisType.Linear;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_B.XAxis.Type = AxisType.Linear;
            }

            if (YAxisScale == 0)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_B.YAxis.Type = AxisType.Log;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_B.YAxis.Type = AxisType.Log;
            }
            else if (YAxisScale == 1)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                    FFT_Pane_B.YAxis.Type = AxisType.Linear;
                else if (cmb_AxisType.SelectedIndex == 1)
                    FFT_Pane_B.YAxis.Type = AxisType.Linear;
            }
            FFT_Pane_B.XAxis.Scale.MinAuto = true;
            FFT_Pane_B.XAxis.Scale.MaxAuto = true;
            FFT_Pane_B.YAxis.Scale.MaxAuto = true;
            FFT_Pane_B.YAxis.Scale.MinAuto = true;
            // Slot B's curves use their own colours, distinct from slot A's, so the two FFT panes
            // can be told apart at a glance.
            FFT_LineB_Ch1 = FFT_Pane_B.AddCurve("", pFFTListB_Ch1, Color.DeepSkyBlue, SymbolType.None);
            FFT_LineB_Ch2 = FFT_Pane_B.AddCurve("", pFFTListB_Ch2, Color.Magenta, SymbolType.None);
            FFT_LineB_Ch3 = FFT_Pane_B.AddCurve("", pFFTListB_Ch3, Color.DarkOrange, SymbolType.None);
            FFT_LineB_Ch4 = FFT_Pane_B.AddCurve("", pFFTListB_Ch4, Color.DeepPink, SymbolType.None);
            FFT_Line_SumB = FFT_Pane_B.AddCurve("", pFFTList_SumB, Color.Brown, SymbolType.None);
            FFT_LineB_Ch1.Symbol.Fill = new ZedGraph.Fill(System.Drawing.Color.White, true);
            FFT_LineB_Ch1.Symbol.Size = 9;

            FFT_Pane_B.YAxisList[0].MajorTic.IsOpposite = false;
            FFT_Pane_B.YAxisList[0].MinorTic.IsOpposite = false;

            FFT_Pane_B.XAxis.MajorTic.IsOpposite = false;
            FFT_Pane_B.XAxis.MinorTic.IsOpposite = false;

            FFT_Pane_B.XAxis.MinorTic.IsAllTics = true;
            FFT_Pane_B.XAxis.MajorTic.IsAllTics = true;

            FFT_Pane_B.YAxisList[0].MajorTic.IsAllTics = true;
            FFT_Pane_B.YAxisList[0].MinorTic.IsAllTics = true;
        }

        public string GetName => m_viewName;
        public ViewsMEFHandler ViewHandler { get => k; set => k = value; }
        public ViewType GetViewType { get => ViewType.None; }
        /// <summary>
        /// Calls ShutDownDevice first, then stores the final flag in m_finalDestroy. It returns
        /// true on every path.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            ShutDownDevice();
            m_finalDestroy = final;
            return true;
        }

        /// <summary>
        /// Returns false when a conflicting view is open, when rc is null, or when any step throws;
        /// the catch swallows the exception, so the caller sees only false. For example, with
        /// VSM_TYPE set to OPTICAL and is_smokeopen true, a warning is shown and false is returned
        /// before any control is touched.
        /// </summary>
        public bool CreateView(Form owner, Analog.Register.RegisterClass rc, int x, int y)
        {
            try
            {
                // On optical boards, any of the six other open views blocks this one. Other board
                // types instead check the PPG FS subscription and then the PPG and PPG_ECG views.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    if (m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen || m_driverclass.is_angleopen || m_driverclass.is_lrpopen || m_driverclass.is_smokeopen || m_driverclass.is_gestureopen)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "ANGLE/GESTURE/LRP/SMOKE View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    // An active "PPG_APPLICATION" entry in fsSubscriberList blocks opening until
                    // that stream is unsubscribed.
                    if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                    {
                        MetroFramework.MetroMessageBox.Show(this, "PPG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    if (m_driverclass.is_ppgopen | m_driverclass.is_ppg_ecgopen)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "PPG/PPG_ECG View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }


                // Stats is filled from Statistics.Instance only when it is still null, so
                // reopening the view keeps the object it already holds.
                if (Stats == null) {
                    Stats = Statistics.Instance;
                }

                // The calibration button, the test-command button and the calibration mode item
                // appear only when the transfer is optical; otherwise they are hidden again.
                if (uarttransferclass.is_Optical) {
                    btn_cal_selection.Visible = true;
                    btn_test_command.Visible = true;
                    toolStripModeCal.Visible = true;
                } else {
                    btn_cal_selection.Visible = false;
                    btn_test_command.Visible = false;
                    toolStripModeCal.Visible = false;
                }

                btn_Opr_selection.Visible = true;
                btn_stat.Visible = true;
                btn_setslotmode.Enabled = true;
                cmb_SlotModeA.Enabled = true;
                cmb_SlotModeB.Enabled = true;
       
                // These boxes are filled from the current fields before the window shows. The
                // higher cut-off text is overwritten later with SAMP_FREQUENCY.
                num_FFTSamples.Text = SAMPLECOUNT.ToString();
                num_samplecount.Text = RollingBufferSize.ToString();
                tb_LowerCutOffFreq.Text = OldCutofffreq1.ToString();
                tb_HigherCutOffFreq.Text = OldCutofffreq2.ToString();
                tb_LowerCutOffFreq.ForeColor = Color.Black;
                tb_HigherCutOffFreq.ForeColor = Color.Black;
                tabXYIGraphControl.SelectedIndex = 0;
                // The wait cursor is set back to the default near the end of the success path.
                Cursor.Current = Cursors.WaitCursor; //Cursor as a Wait symbol
                // The application type and current view are set here, before any register load or
                // configuration command later in this method.
                m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m_driverclass.m_currentview = DriverClasses.DriverClass.CurrentView.ADPD; //Connection View Status
     
  
                // A null rc returns false, but the control and driver changes made above this
                // point stay in effect.
                if (rc != null)      // If no return register then ignore the code and return false
                {
                    if (owner != null) Owner = owner;

                    // Register XML is loaded only while is_xmlinitialized is false. A failure
                    // shows a message and leaves the flag false, so the next open tries again. The
                    // register view is refreshed whether the load passed or failed.
                    if (!uarttransferclass.is_xmlinitialized)
                    {
                        if (!initXMLRegData())
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                        }
                        else
                        {
                            uarttransferclass.is_xmlinitialized = true;
                        }
                        m_rc.UpdateRegisterView("All", true);
                    }

                    // UDP delegates are wired here, and the stream callback is pointed at
                    // StreamRawDataUDP. That method re-invokes itself through this same delegate
                    // when called off the UI thread.
                    AssignDelegatesUDP();
                    m_udp.StreamDelValue = new UDPTransferClass.CallStreamData(StreamRawDataUDP);
                    highlevelwindow = HighLevel.Instance;
                    Thread.Sleep(1);

                    // The form is shown before the panes are configured, and before the
                    // configuration load and the slot-mode setup further down.
                    base.Show();

                    string strBackGroundcolor = ConfigurationManager.AppSettings["BG_COLOR"];

                    // The current tab name is kept both here and in m_udp, and both are set to the
                    // same "Time View" value.
                    m_CurrentTabName = "Time View";
                    m_udp.CurrentTabName = "Time View";

                    num_samplecount.Value = RollingBufferSize;

                    // All four graph controls lose their curves, so a reopened view starts without
                    // the curves from a previous session.
                    zedGraph_ADPD.GraphPane.CurveList.Clear();
                    zedGraph_double_slot.GraphPane.CurveList.Clear();
                    zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
                    zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();

                    //*****************************************************************************************************************
                    //Define MyPane object Graph Pane design
                    DataXYPane = zedGraph_ADPD.GraphPane; //For Copy the created Graph Pane field
                    DataXYPane.Title.Text = "Slot A vs Time"; //Title of the graph
                    DataXYPane.XAxis.Type = ZedGraph.AxisType.Linear; //Xaxis pane type is linear
                    DataXYPane.XAxis.Title.Text = "Samples"; // X Axis Title

                    DataXYPane.XAxis.Title.FontSpec.Size = 13; //X Axis Title font
                    DataXYPane.YAxis.Title.FontSpec.Size = 13;

                    DataXYPane.YAxis.Title.IsOmitMag = false;

                    DataXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue; //Font color change on X axis
                    DataXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                    DataXYPane.Title.FontSpec.FontColor = Color.SteelBlue;

                    DataXYPane.XAxis.Scale.FontSpec.Size = 13; //X Axis numbers size
                    DataXYPane.YAxis.Scale.FontSpec.Size = 15;// Y Axis numbers size

                    DataXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta; //X Axis numbers font color
                    DataXYPane.YAxis.Scale.FontSpec.FontColor = Color.Black; // Y Axis numbers font ccolor		
                    DataXYPane.YAxis.Scale.FontSpec.IsBold = true;

                    DataXYPane.IsFontsScaled = false;

                    DataXYPane.YAxis.Title.Text = "Amplitude"; //Add title to the y axis

                    // y2axis makes sure the two extra Y axes are added only once across repeated
                    // CreateView calls; without it, each reopen would add two more axes to the
                    // same pane. After the adds, YAxisList[1] is "Slot B Amplitude" and
                    // YAxisList[2] is "Slot A Amplitude", and both start hidden.
                    if (y2axis == false)
                    {
                        DataXYPane.AddYAxis("Slot B Amplitude"); //Add y axis to the right side 
                        DataXYPane.AddYAxis("Slot A Amplitude"); //Add y axis to the right side of the y axis

                        DataXYPane.YAxisList[1].IsVisible = false; //Hide the axis which is right to the y axis 
                        DataXYPane.YAxisList[2].IsVisible = false; //Hide the axis which is center of y axis and first axis right to the y axis

                        DataXYPane.YAxisList[2].Scale.FontSpec.FontColor = Color.Black;
                        DataXYPane.YAxisList[1].Scale.FontSpec.FontColor = Color.DarkBlue;

                        DataXYPane.YAxisList[2].Title.FontSpec.Family = "Calibri";
                        DataXYPane.YAxisList[1].Title.FontSpec.Family = "Calibri";

                        DataXYPane.YAxisList[2].Title.FontSpec.FontColor = Color.CadetBlue;
                        DataXYPane.YAxisList[1].Title.FontSpec.FontColor = Color.CadetBlue;

                        DataXYPane.YAxisList[1].Scale.FontSpec.IsBold = true; // numbers bold font
                        DataXYPane.YAxisList[2].Scale.FontSpec.IsBold = true;

                        DataXYPane.YAxisList[1].Scale.FontSpec.Size = 15; //Size defined for the axis
                        DataXYPane.YAxisList[2].Scale.FontSpec.Size = 15;
                        y2axis = true;
                    }

                    //***************************************************************************************************************
                    //***************************************************************************************************************
                    //Define MyPane object Graph Pane design
                    DataXYPane_Double_Slot = zedGraph_double_slot.GraphPane; //For Copy the created Graph Pane field
                    // The second time pane, for slot B, repeats the slot A styling except for the
                    // Y scale colour. No extra Y axes are added to it.
                    DataXYPane_Double_Slot.Title.Text = "Slot B vs Time"; //Title of the graph
                    DataXYPane_Double_Slot.XAxis.Type = ZedGraph.AxisType.Linear; //Xaxis pane type is linear
                    DataXYPane_Double_Slot.XAxis.Title.Text = "Samples"; // X Axis Title

                    DataXYPane_Double_Slot.XAxis.Title.FontSpec.Size = 13; //X Axis Title font
                    DataXYPane_Double_Slot.YAxis.Title.FontSpec.Size = 13;

                    DataXYPane_Double_Slot.XAxis.Title.FontSpec.FontColor = Color.CadetBlue; //Font color change on X axis
                    DataXYPane_Double_Slot.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                    DataXYPane_Double_Slot.Title.FontSpec.FontColor = Color.SteelBlue;

                    DataXYPane_Double_Slot.XAxis.Scale.FontSpec.Size = 13; //X Axis numbers size
                    DataXYPane_Double_Slot.YAxis.Scale.FontSpec.Size = 15;// Y Axis numbers size

                    DataXYPane_Double_Slot.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta; //X Axis numbers font color
                    DataXYPane_Double_Slot.YAxis.Scale.FontSpec.FontColor = Color.DarkBlue; // Y Axis numbers font ccolor		
                    DataXYPane_Double_Slot.YAxis.Scale.FontSpec.IsBold = true;

                    DataXYPane_Double_Slot.IsFontsScaled = false;

                    DataXYPane_Double_Slot.YAxis.Title.Text = "Amplitude"; //Add title to the y axis
                                                                           //****************************************************************************************************************

                    /***********FFT GRPAHS Definitons********/
                    FFT_Pane_initialize();
                    // AxisChange recomputes the scales of the freshly initialised FFT panes, and
                    // Invalidate makes the controls repaint.
                    zedGraphControl_FFT_SlotA.AxisChange(); // Update Y Axis change
                    zedGraphControl_FFT_SlotA.Invalidate();
                    zedGraphControl_FFT_SlotB.AxisChange(); // Update Y Axis change
                    zedGraphControl_FFT_SlotB.Invalidate();
                    ssTemplateViewText.Text = "";

                    // These combo indices must exist in the designer item lists; an index out of
                    // range throws, and the catch below reports the view as not created.
                    cmb_slotmode.SelectedIndex = 7;
                    // Default slot modes are 4 for slot A and 3 for slot B. Scale type and axis
                    // type start at index 0, and the high-pass filter starts checked.
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 3;
                    cmbOverlapOpr.SelectedIndex = 0;
                    cmb_ScaleType.SelectedIndex = 0;
                    cmb_AxisType.SelectedIndex = 0;
                    cb_HPF.Checked = true;               
               
                    // When Log_Reg_ADPD is set, slotmode_change decides the slot modes and the
                    // flag stays true. Otherwise the defaults 4 and 3 are set again.
                    if (uarttransferclass.Log_Reg_ADPD)
                    {
                        slotmode_change();
                        uarttransferclass.Log_Reg_ADPD = true;
                    }
                    else
                    {
                        cmb_SlotModeA.SelectedIndex = 4;
                        cmb_SlotModeB.SelectedIndex = 3;
                    }
                    // Scale type, axis type and the filter checkbox are set again after the
                    // slot-mode branch, so these defaults hold whichever branch ran.
                    cmb_ScaleType.SelectedIndex = 0; 
                    cmb_AxisType.SelectedIndex = 0;
                    cb_HPF.Checked = true;


                    // Load the configuration
               
                    Action Config_load = () => Config_Load();  
                    // The configuration loads before the slot mode click and set_operatingmode
                    // below, so they see the loaded register contents.
                    Config_load();
              
                    // The slot-mode button handler is called directly with a null sender and null
                    // event args. This pushes the chosen slot modes after the configuration load.
                    btn_setslotmode_Click(null, null);
                    // The UDP checkbox appears only when VSM_TYPE is OPTICAL and UDP_LEGACY is
                    // ENABLE. It starts unchecked, with is_UDPstreamEnable cleared to match.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" && ConfigurationManager.AppSettings["UDP_LEGACY"] == "ENABLE")
                    {
                        cb_ADPD_UDPTransfer.Visible = true;
                        cb_ADPD_UDPTransfer.Checked = false;
                        uarttransferclass.is_UDPstreamEnable = false;
                    }
                    else
                        cb_ADPD_UDPTransfer.Visible = false;

                    // Runs after the configuration load and the slot-mode setup, so the mode
                    // labels reflect the register values those steps left behind.
                    set_operatingmode();
                    cb_AdpdLogging.Checked = false;
                    toolStripProgressBar1.Value = 0;
                    // Update_CutOffFreq runs first, then the higher cut-off text is set to
                    // SAMP_FREQUENCY. Only after that are OldCutofffreq1 and OldCutofffreq2
                    // captured, so they hold the texts as finally shown.
                    Update_CutOffFreq();

                    tb_HigherCutOffFreq.Text = SAMP_FREQUENCY.ToString();

                    // is_adpdopen is set only on this success path, after the setup steps above
                    // have run.
                    m_driverclass.is_adpdopen = true; //global to 1 only it opens
                    OldCutofffreq2 = tb_HigherCutOffFreq.Text;
                    OldCutofffreq1 = tb_LowerCutOffFreq.Text;
                    cmb_thickness.Enabled = false;
                    Cursor.Current = Cursors.Default; //Else it is in default mode
                    // The thickness combo is disabled and then set to index 0, so the user sees
                    // the first entry but cannot change it yet.
                    cmb_thickness.SelectedIndex = 0;
                    tb_HigherCutOffFreq.ForeColor = Color.Black;
                    tb_LowerCutOffFreq.ForeColor = Color.Black;

                    clear_ccqueue();

                    Stats.SetStat_Mode();
                    Stats.UI_Update();
                    // VSM_TYPE OPTICAL shows null offset and logging and hides DC control; HC does
                    // the reverse. Any other value leaves these checkboxes as they were.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        cb_DC_Control.Visible = false;
                        cb_NullOffset.Visible = true;
                        cb_AdpdLogging.Visible = true;
                    }
                    else if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                    {
                        cb_DC_Control.Visible = true;
                        cb_NullOffset.Visible = false;
                        cb_AdpdLogging.Visible = false;
                    }

                    // While a log file is open with ADPD in its sensor list, the slot-mode
                    // controls enabled earlier are disabled again. A warning explains how to
                    // unlock them.
                    if ((uarttransferclass.is_LogfileOpen)&&(uarttransferclass.sensor_list. Contains("SENSORADPD_APPLICATION")))
                    {
                        btn_setslotmode.Enabled = false;
                        cmb_SlotModeA.Enabled = false;
                        cmb_SlotModeB.Enabled = false;
                        MetroFramework.MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Focus moves to panel1, then the graphs are redrawn with the new panes.
                    panel1.Select();
                    GraphRedraw();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs during view setup, before the slot modes are applied. Each device flag selects its
        /// device ID before loading, and if both flags are set both loads run and the last one wins.
        /// </summary>
        public void Config_Load()
        {
                   
            // check is reset before each load so each device branch holds only its own result.
            // Only the ADPD185 branch reports a failure, and only to the console.
            bool check = false;
            // Dev_ID is set before Load_configuration so the load is issued for that device ID.
            // Clock_calibration is sent afterwards whatever the load returned.
            if (uarttransferclass.is_ADPD185_device)
            {
                check = false;
                m2m2_class.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_185;
                check = uarttransferclass.Load_configuration();               
                uarttransferclass.Clock_calibration(); // After load configuration custom clock calibration issue is happened fom FW.So the cmmd is sent
                if (!check)
                {
                    Console.WriteLine("Load Config Failed");
                }
            }

            if (uarttransferclass.is_ADPD107_device)
            {
                check = false;
                m2m2_class.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                check = uarttransferclass.Load_configuration();
                uarttransferclass.Clock_calibration(); // After load configuration custom clock calibration issue is happened fom FW.So the cmmd is sent
            }
        }

        /// <summary>
        /// When called off the UI thread, this re-enters itself through m_udp.StreamDelValue with
        /// Invoke, which blocks until the UI thread has run it. On the UI thread, state 0 unchecks
        /// the box and 1 checks it; any other state changes nothing.
        /// </summary>
        private void StreamRawDataUDP(byte state)
        {
            if (cb_ADPD_UDPTransfer.InvokeRequired)
            {
                this.Invoke(m_udp.StreamDelValue, new object[] { state });
            }
            else
            {
                if (state == 0)
                    cb_ADPD_UDPTransfer.CheckState = CheckState.Unchecked;
                else if (state == 1)
                    cb_ADPD_UDPTransfer.CheckState = CheckState.Checked;
            }

        }       
        /// <summary>
        /// Reads the AFE trim, channel gain, CALIBRATE and TIMING_OPTIONS values, then labels each
        /// slot's mode. The checks run in a fixed order, and the first match wins.
        /// </summary>
        private void set_operatingmode()
        {
            int cal = 0;
            // AFE trims and the CALIBRATE and TIMING_OPTIONS values come from the register binding
            // list, while the gain values come from I2CGetRegisterValue with false.
            afe_trimA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
            afe_trimB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");


            ch_gain34_a = m_rc.I2CGetRegisterValue("CH_GAIN34_A", false);
            ch_gain34_b = m_rc.I2CGetRegisterValue("CH_GAIN34_B", false);


            // cal keeps the CALIBRATE value because value is overwritten by TIMING_OPTIONS just
            // below. The two DIM enables come from positions 12 and 13 of that same value.
            value = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
            cal = value;
            dim_enableA = m_bvc.getBitValues(value, 12, 12);
            dim_enableB = m_bvc.getBitValues(value, 13, 13);



            // The FGL pulse masks come from positions 8–11 for slot A and 12–15 for slot B.
            value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
            fgl_pulse_maskA = m_bvc.getBitValues(value, 8, 11);
            fgl_pulse_maskB = m_bvc.getBitValues(value, 12, 15);

            // Normal_SW is tested first, so it wins even when the AFE trim is 44645. cal comes
            // from one shared register, so it feeds both slots. Otherwise a trim other than 44645
            // gives Normal, a DIM enable of 1 gives DIM, and a mask of 15 picks Float Amb over
            // Float LED. For example, trim 44645, DIM enable 0 and mask 15 give "Float Amb". A DIM
            // enable other than 0 or 1 leaves the previous label.
            if ((ch_gain34_a == 10) && (cal == 1056))
            {
                lbl_modeA.Text = "Normal_SW";
            }
            else if (afe_trimA != 44645)
            {
                lbl_modeA.Text = "Normal";
            }
            else if ((afe_trimA == 44645) && (dim_enableA == 1))
            {
                lbl_modeA.Text = "DIM";
            }
            else if ((afe_trimA == 44645) && (dim_enableA == 0))
            {
                if (fgl_pulse_maskA == 15)
                {
                    lbl_modeA.Text = "Float Amb";
                }
                else
                {
                    lbl_modeA.Text = "Float LED";
                }
            }


            // Slot B follows the same order using its own gain, trim, DIM enable and pulse mask,
            // but the same shared cal value.
            if ((ch_gain34_b == 10) && (cal == 1056))
            {
                lbl_modeB.Text = "Normal_SW";
            }
            else if (afe_trimB != 44645)
            {
                lbl_modeB.Text = "Normal";
            }
            else if ((afe_trimB == 44645) && (dim_enableB == 1))
            {
                lbl_modeB.Text = "DIM";
            }
            else if ((afe_trimB == 44645) && (dim_enableB == 0))
            {
                if (fgl_pulse_maskB == 15)
                {
                    lbl_modeB.Text = "Float Amb";
                }
                else
                {
                    lbl_modeB.Text = "Float LED";
                }
            }
        }
               
      
    }
}

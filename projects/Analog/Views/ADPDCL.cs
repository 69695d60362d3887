/*
 * Holds the chart panes, controls and plot series for a multi-slot view that MEF exports as an
 * IViewsInterface, and handles the chart context-menu events for units, sample count, line width
 * and offsets. A unit change flows from a context-menu handler into
 * initUnitsOnzedgraphMenuClicked. That method rewrites axis titles through SetGraphTitle and
 * SetGraphYAxisLabel, checks that the unit can be used through initOnUnitSelectEvent, and then
 * sets the static CTR, PTR and uV flags through ChangeUnit_State. The IsUnit* flags on
 * zedGraph_ADPD and zedGraph_double_slot are the shared state: the init step can reset them, and
 * the title code reads them. cmbOverlapOpr picks the mode, and with it which flags and titles
 * change.
 */
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom;
using System.Windows.Forms;
using System.ComponentModel.Composition;

using ZedGraph;
using Analog.NetworkTransferClass;
using Analog.Generic;
using System.Drawing.Imaging;

using System.Configuration;
using Accord.Math;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
        {
        ViewsMEFHandler m_views;
        /// <summary>
        /// Matches the twelve graphpaneN / zedGraphControlN pairs declared below, one per slot.
        /// </summary>
        const int NO_OF_SLOTS = 12;

        private GraphPane graphpane1;
        private GraphPane graphpane2;
        private GraphPane graphpane3;
        private GraphPane graphpane4;
        private GraphPane graphpane5;
        private GraphPane graphpane6;
        private GraphPane graphpane7;
        private GraphPane graphpane8;
        private GraphPane graphpane9;
        private GraphPane graphpane10;
        private GraphPane graphpane11;
        private GraphPane graphpane12;

        private ZedGraphControl zedGraphControl1;
        private ZedGraphControl zedGraphControl2;
        private ZedGraphControl zedGraphControl3;
        private ZedGraphControl zedGraphControl4;
        private ZedGraphControl zedGraphControl5;
        private ZedGraphControl zedGraphControl6;
        private ZedGraphControl zedGraphControl7;
        private ZedGraphControl zedGraphControl8;
        private ZedGraphControl zedGraphControl9;
        private ZedGraphControl zedGraphControl10;
        private ZedGraphControl zedGraphControl11;
        private ZedGraphControl zedGraphControl12;

        /// <summary>
        /// Holds the incoming packet samples and the object that pushes them into the chart series.
        /// </summary>
        private CoolidgeDataPacket CL_datasamples;
        private UpdateGraphData CoolidgeData;
        List<double> slot1;


        /// <summary>
        /// DataXYPane is drawn on zedGraph_ADPD and DataXYPane_Double_Slot on zedGraph_double_slot.
        /// Multislot_Pane takes its titles from the slot A unit state in SetGraphTitle.
        /// </summary>
        GraphPane DataXYPane, DataXYPane_Double_Slot, FFT_Pane_A, FFT_Pane_B, Multislot_Pane;

        string PrevFFTcount;
        bool m_finalDestroy = false;

        /// <summary>
        /// These strings are compared with cmbOverlapOpr.Text as switch labels in ChangeUnit_State,
        /// so they must match the combo box items exactly, or no unit flag is changed.
        /// </summary>
        const string overLap = "Overlap";
        const string noOverLap = "No Overlap";
        const string operation = "Operation";
        const string multislot = "Multislot View";
        double Effective_SF = 0;
        double SUM_SlotA = 0.0;
        double SUM_SlotB = 0.0;
        /// <summary>
        /// Made public so code outside this class can read or set the per-source values directly.
        /// </summary>
        public double source0 = 0.0, source1 = 0.0, source2 = 0.0;
        private double OprVal = 0.0;
        double timeX1X2Y1Y2_A;
        private int RATE_FFT = 128;
        int dec_rate = 1;
        public const int regWidth = 2;

        /// <summary>
        /// Parallel lists of slot check boxes and their colour tables, kept as lists so slots can
        /// be handled by index.
        /// </summary>
        private List<bitmapeditor.CheckBox_ThreeState> slot_List;
        private List<TableLayoutPanel> slotcolorstable_List;

        private IContainer components;
        public MetroPanel panel1;
        public MetroTabControl tabXYIGraphControl;
        public MetroTabPage tabPage1;
        public MetroTabPage tabPage2;
        private MetroCheckBox cb_ch1_strm2_signal1;
        private MetroCheckBox cb_ch1_strm1_signal1;
        private MetroCheckBox cb_ch1_strm2_dark1;
        private MetroCheckBox cb_ch1_strm1_dark1;
        private MetroCheckBox cb_enableSlotB;
        private MetroCheckBox cb_enableSlotA;
        private MetroLabel lbl_modeB;
        private MetroLabel lbl_modeA;
        private MetroLabel label3;
        private MetroLabel label2;
        private MetroButton btn_setslotmode;
        private MetroComboBox cmbOverlapOpr;
        private MetroTextBox tb_HigherCutOffFreq;
        private MetroCheckBox cb_frslotA_Sum;
        private MetroCheckBox cb_fr4slotA;
        private MetroCheckBox cb_fr3slotA;
        private MetroCheckBox cb_fr2slotA;
        private MetroCheckBox cb_fr1slotA;
        private MetroCheckBox cb_frslotB_Sum;
        private MetroCheckBox cb_fr4slotB;
        private MetroCheckBox cb_fr3slotB;
        private MetroCheckBox cb_fr2slotB;
        private MetroCheckBox cb_fr1slotB;
        private MetroLabel LowerCutOffFreq;
        private MetroTextBox tb_LowerCutOffFreq;
        private MetroLabel UpperCutOffFreq;
        private MetroCheckBox cb_HPF;
        private MetroLabel label46;
        private MetroComboBox cmb_ScaleType;
        private MetroComboBox cmb_AxisType;
        private MetroButton btn_apply;
        public MetroComboBox cmb_getSlot_A;
        public MetroComboBox cmb_getSlot_B;
        private MetroCheckBox cb_ch2_strm1_signal2;
        private MetroCheckBox cb_ch2_strm1_dark2;
        private MetroCheckBox cb_ch2_strm2_signal2;
        private MetroCheckBox cb_ch2_strm2_dark2;
        public MetroTabPage tab_multislot;
        public TableLayoutPanel tlp_multislot;
        private TableLayoutPanel tlp_multi_zedgraph;
        private MetroLabel metroLabel2;
        private MetroLabel metroLabel1;

        /// <summary>
        /// Stream 1 and stream 2 series for channels 1 and 2, split into dark, signal and lit
        /// lines. OprLine and the SumLine_A / SumLine_B fields hold the operation result and the
        /// per-slot sums.
        /// </summary>
        private LineItem Dark1_stream1_ch1;
        private LineItem Signal1_stream1_ch1;
        private LineItem Dark2_stream1_ch2;
        private LineItem Signal2_stream1_ch2;
        private LineItem Lit1_stream1_ch1;
        private LineItem Lit2_stream1_ch2;
        private LineItem Dark1_stream2_ch1;
        private LineItem Signal1_stream2_ch1;
        private LineItem Dark2_stream2_ch2;
        private LineItem Signal2_stream2_ch2;
        private LineItem Lit1_stream2_ch1;
        private LineItem Lit2_stream2_ch2;
        private LineItem OprLine;
        private LineItem SumLine_A;
        private LineItem SumLine_B;
        /// <summary>
        /// FFT series for four channels plus a sum per slot. Each one is paired with an
        /// IPointListEdit (the pFFTList* fields) whose points are edited in place.
        /// </summary>
        private LineItem FFT_LineA_Ch1;
        private LineItem FFT_LineA_Ch2;
        private LineItem FFT_LineA_Ch3;
        private LineItem FFT_LineA_Ch4;
        private LineItem FFT_Line_SumA;
        private LineItem FFT_LineB_Ch1;
        private LineItem FFT_LineB_Ch2;
        private LineItem FFT_LineB_Ch3;
        private LineItem FFT_LineB_Ch4;
        private LineItem FFT_Line_SumB;

        public TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private TableLayoutPanel tlp_graph_slot;
        private ZedGraphControl zedGraph_ADPD;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlp_fft;
        private ZedGraphControl zedGraphControl_FFT_SlotA;
        private ZedGraphControl zedGraphControl_FFT_SlotB;
        private TableLayoutPanel tableLayoutPanel19;
        private GroupBox gb_frslotA;
        private TableLayoutPanel tableLayoutPanel20;
        private GroupBox gb_frslotB;
        private TableLayoutPanel tableLayoutPanel21;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox gb_fftsamples;
        private TableLayoutPanel tableLayoutPanel12;
        private NumericUpDown num_FFTSamples;
        private GroupBox gb_HPF;
        private TableLayoutPanel tableLayoutPanel17;
        private GroupBox Scale;
        private TableLayoutPanel tableLayoutPanel16;
        private ToolTip toolTip1;

        /// <summary>
        /// Text labels drawn on the FFT panes, one per FFT series above.
        /// </summary>
        private TextObj textA_ch1;
        private TextObj textA_ch2;
        private TextObj textA_ch3;
        private TextObj textA_ch4;
        private TextObj textA_Sum;
        private TextObj textB_ch1;
        private TextObj textB_ch2;
        private TextObj textB_ch3;
        private TextObj textB_ch4;
        private TextObj textB_Sum;

        private GroupBox gb_overlap;
        private Panel panel4;
        public MetroComboBox cmb_getImpulseSlot;
        private GroupBox gb_impulseModeSelection;
        private ZedGraphControl zedGraph_double_slot;
        private GroupBox groupBox4;
        private NumericUpDown nud_Cap;
        private CheckBox checkAll;
        private CheckBox CheckD;
        private CheckBox CheckS2;
        private CheckBox CheckS1;
        private CheckBox checkS2Inter;
        private CheckBox checkS1Inter;
        private System.Windows.Forms.Label lblPrint1;
        private Panel panel2;
        private GroupBox groupBox2;
        private Panel panel3;
        private Panel panel5;
        private System.Windows.Forms.Label lblExpander;
        private MetroGrid dgODRStatus;
        private DataGridViewTextBoxColumn colSlot;
        private DataGridViewTextBoxColumn colCalODR;
        private DataGridViewTextBoxColumn colMeasODR;
        private DataGridViewTextBoxColumn colSampleDrop;
        private FlowLayoutPanel flowLayoutPanel1;
        private MetroTabPage metroTabPage1;
        private ZedGraphControl zedGraph_multislot;
        private MetroCheckBox cb_ch2_strm1_lit2;
        private MetroCheckBox cb_ch1_strm2_lit1;
        private MetroCheckBox cb_ch1_strm1_lit1;
        private MetroCheckBox cb_ch2_strm2_lit2;
        private MetroButton btn_MathGraph;
        private TableLayoutPanel tlpPlot2Selection;
        private TableLayoutPanel tlpPlot1Selection;
        private GroupBox gb_MSmathgraph;
        private MetroCheckBox cb_SaveRawData;
        private GroupBox gb_filterSetting;
        private MetroLabel lbl_filterType;
        private NumericUpDown nud_filtertap;
        private MetroComboBox cmb_Filter;
        private MetroLabel lbl_TabCount;
        private GroupBox gb_filterMultislot;
        private MetroLabel lbl_filterTypeMultislot;
        private NumericUpDown nud_filtertapMulti;
        private MetroComboBox cmb_FilterMulti;
        private MetroLabel lbl_TabCountMulti;

        private IPointListEdit pFFTListA_Ch1;
        private IPointListEdit pFFTListA_Ch2;
        private IPointListEdit pFFTListA_Ch3;
        private IPointListEdit pFFTListA_Ch4;
        private IPointListEdit pFFTList_SumA;
        private IPointListEdit pFFTListB_Ch1;
        private IPointListEdit pFFTListB_Ch2;
        private IPointListEdit pFFTListB_Ch3;
        private IPointListEdit pFFTListB_Ch4;
        private IPointListEdit pFFTList_SumB;

        /// <summary>
        /// Picks the Y-axis title from whichever IsUnit* flag is set on the graph's control. The
        /// first flag to match wins: for slot A the order is PTR, CTR, uV, then amplitude; for slot
        /// B it is CTR, PTR, uV, operation mode, then amplitude. Callers must update the flags
        /// before calling this, or the old unit's title stays.
        /// </summary>
        private void SetGraphTitle(GraphType eGraphType)
        {
            if (eGraphType == GraphType.SlotA_NoOverlap)
            {
                if(zedGraph_ADPD.IsUnitPTR)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                }
                else if(zedGraph_ADPD.IsUnitCTR)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                }
                else if (zedGraph_ADPD.IsUnituV)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                    // With uV selected, the multislot pane's main axis shows amplitude while the
                    // "Time View" tab is current, and uV on any other tab.
                    if(String.Equals(m_CurrentTabName, "Time View"))
                    {
                        Multislot_Pane.YAxis.Title.Text = strAmp;
                    }
                    else
                    {
                        Multislot_Pane.YAxis.Title.Text = struV;
                    }
                    
                }
                
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                }

                // The multislot pane's secondary axes, indexes 1 and 2, follow
                // zedGraph_multislot's own uV flag rather than zedGraph_ADPD's.
                if (zedGraph_multislot.IsUnituV)
                {
                    Multislot_Pane.YAxisList[1].Title.Text = struV;
                    Multislot_Pane.YAxisList[2].Title.Text = struV;
                }
                else 
                {
                    Multislot_Pane.YAxisList[1].Title.Text = strAmp;
                    Multislot_Pane.YAxisList[2].Title.Text = strAmp;
                }
            }
            
            else if (eGraphType == GraphType.SlotB_NoOverlap)
            {
               
                // Slot B checks CTR before PTR, the reverse of slot A. If both flags were set, the
                // two panes would show different titles.
                if (zedGraph_double_slot.IsUnitCTR)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strCTR;
                }
                else if(zedGraph_double_slot.IsUnitPTR)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strPTR;
                }
                else if(zedGraph_double_slot.IsUnituV)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = struV;
                }
                else if (cmbOverlapOpr.SelectedIndex == 2)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                }
                else
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
                }
            }  
        }
        /// <summary>
        /// Writes the chosen unit into the static CTRCalculation and UVCalculation flags, which are
        /// shared with the code that converts samples. The mode string decides the scope: "No
        /// Overlap" touches only the slot of eGraphType; "Operation" sets both slots from the slot
        /// A graph but only the operation-mode uV flag from the slot B graph; "Overlap" always sets
        /// both slots. Any other text changes nothing.
        /// </summary>
        private void ChangeUnit_State(string overLapMode, GraphType eGraphType, bool isCTRenabled, bool isPTRenabled,bool isuVenabled)
        {
            try
            {
                switch (overLapMode)
                {
                    case noOverLap:
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            CTRCalculation.isCTREnabled_A = isCTRenabled;
                            CTRCalculation.isPTREnabled_A = isPTRenabled;
                            UVCalculation.isuVEnabled_A = isuVenabled;

                            // The operation-mode uV flag follows the last slot changed in
                            // no-overlap mode, so switching slot B later overwrites slot A's
                            // value.
                            isUVEnabledOpMode = isuVenabled;
                        }
                        else if (eGraphType == GraphType.SlotB_NoOverlap)
                        {
                            CTRCalculation.isCTREnabled_B = isCTRenabled;
                            CTRCalculation.isPTREnabled_B = isPTRenabled;
                            UVCalculation.isuVEnabled_B = isuVenabled;
                            isUVEnabledOpMode = isuVenabled;
                        }
                        break;

                    case operation:
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            CTRCalculation.isCTREnabled_A = isCTRenabled;
                            CTRCalculation.isCTREnabled_B = isCTRenabled;
                            CTRCalculation.isPTREnabled_A = isPTRenabled;
                            CTRCalculation.isPTREnabled_B = isPTRenabled;
                            UVCalculation.isuVEnabled_A = isuVenabled;
                            UVCalculation.isuVEnabled_B = isuVenabled;
                        }
                        else
                        {
                            isUVEnabledOpMode = isuVenabled;
                        }
                        break;

                    case overLap:
                        CTRCalculation.isCTREnabled_A = isCTRenabled;
                        CTRCalculation.isCTREnabled_B = isCTRenabled;
                        CTRCalculation.isPTREnabled_A = isPTRenabled;
                        CTRCalculation.isPTREnabled_B = isPTRenabled;
                        UVCalculation.isuVEnabled_A = isuVenabled;
                        UVCalculation.isuVEnabled_B = isuVenabled;
                        isUVEnabledOpMode = isuVenabled;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception d)
            {
                Console.WriteLine("Exception in EnableCTR API in Smoke.cs " + d);
            }
        }
        /// <summary>
        /// Shows the wait cursor around the unit change, since it can run the uV parameter update
        /// before returning.
        /// </summary>
        private void zedGraph_NoOverlapA_ContextMenuUnitChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            initUnitsOnzedgraphMenuClicked(sender, GraphType.SlotA_NoOverlap);
            Cursor.Current = Cursors.Default;
        }
        private void zedGraph_NoOverlapB_ContextMenuUnitChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            initUnitsOnzedgraphMenuClicked(sender, GraphType.SlotB_NoOverlap);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// YAxisList[1] gets the slot B label and YAxisList[2] the slot A label, so the arguments
        /// land in reverse index order.
        /// </summary>
        private void SetGraphYAxisLabel(String yAxisA, String yAxisB)
        {
                DataXYPane.YAxisList[1].Title.Text = yAxisB;
                DataXYPane.YAxisList[2].Title.Text = yAxisA;

            // In operation mode, the slot A name is removed from the slot A label, which then
            // becomes the single-pane title. Example: cmb_getSlot_A text "SLOT_A" becomes "Slot
            // A", so "Slot A " + strAmp turns into " " + strAmp.
            if (cmbOverlapOpr.SelectedIndex == 2)
            {
                string yslotAselect = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
                yAxisA = yAxisA.Replace(yslotAselect, "");
                    DataXYPane_Double_Slot.YAxis.Title.Text = yAxisA;
            }
        }
        /// <summary>
        /// Returns false and puts both graphs back to count units when both slot combos read
        /// "SLOT_OFF", or when the one-time uV parameter update fails. Returns true otherwise. If
        /// an exception is thrown it is logged and the method still returns true.
        /// </summary>
        bool initOnUnitSelectEvent()
        {
            try
            {
                if ((cmb_getSlot_A.Text == "SLOT_OFF") && (cmb_getSlot_B.Text == "SLOT_OFF"))
                {
                    zedGraph_ADPD.IsUnitCTR = false;
                    zedGraph_ADPD.IsUnitCount = true;
                    zedGraph_ADPD.IsUnituV = false;
                    zedGraph_ADPD.IsUnitPTR = false;
                    zedGraph_double_slot.IsUnitCTR = false;
                    zedGraph_double_slot.IsUnitCount = true;
                    zedGraph_double_slot.IsUnituV = false;
                    zedGraph_double_slot.IsUnitPTR = false;
                    return false;
                }
                else
                {
                    // UpdateUVParameter runs only until UVCalculation.isuVInitDone is set, so the
                    // first unit selection after start-up pays the setup cost.
                    if(!UVCalculation.isuVInitDone)
                    {
                        bool x = UpdateUVParameter();
                        if (!x)
                        {
                            MetroMessageBox.Show(this, "Failed to update uV parameters", "uV Init Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            zedGraph_ADPD.IsUnitCTR = false;
                            zedGraph_ADPD.IsUnitCount = true;
                            zedGraph_ADPD.IsUnituV = false;
                            zedGraph_ADPD.IsUnitPTR = false;
                            zedGraph_double_slot.IsUnitCTR = false;
                            zedGraph_double_slot.IsUnitCount = true;
                            zedGraph_double_slot.IsUnituV = false;
                            zedGraph_double_slot.IsUnitPTR = false;
                            return false;
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in initOnUnitSelectEvent API in Smoke Class = " + e);
            }

            return true;
        }
        /// <summary>
        /// The sender is cast to the menu's RadioButton, and its Name ("CTR", "Count", "PTR" or
        /// "uV") picks the unit. A cast failure is caught and logged. Every path returns false, so
        /// the result says nothing about success.
        /// </summary>
        bool initUnitsOnzedgraphMenuClicked(object sender, GraphType eGraphType)
        {
            try
            {
                var sentItem = (RadioButton)sender;
                // Turns combo text such as "SLOT_B" into the display form "Slot B", used to build
                // axis labels.
                string yslotAselect = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
                string yslotBselect = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");

                if (sentItem.Name == "CTR")
                {
                    if (sentItem.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        SetGraphYAxisLabel(strSlotACTR, strSlotBCTR);
                        // In operation mode (index 2), the slot B pane keeps the title set by
                        // SetGraphYAxisLabel rather than a unit title.
                        if (  cmbOverlapOpr.SelectedIndex != 2)
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }
                        // The check runs after the titles are set. If it fails, the IsUnit* flags
                        // fall back to count, but the titles already written stay until the next
                        // refresh.
                        bool CTR_Unit_State = initOnUnitSelectEvent();
                        if (CTR_Unit_State == false)
                        {
                            // A failed check clears every unit flag, so no slot is converted to
                            // CTR.
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false,false);
                        }
                        else
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, true, false, false);
                        }
                    }

                    else
                    {
                        // Unchecking the CTR item only restores the amplitude labels; the static
                        // unit flags are left for the newly checked item to set.
                        SetGraphYAxisLabel(strSlotAAmp, strSlotBAmp);
                    }
                }
                else if (sentItem.Name == "Count")
                {
                    if (sentItem.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        SetGraphTitle(GraphType.SlotB_NoOverlap);
                        if (zedGraph_ADPD.IsUnitCount)
                        {

                            SetGraphYAxisLabel(yslotAselect + " " + strAmp, yslotBselect + " " + strAmp);
                        }
                        ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, false);
                        // unitTypeECG 0 marks count units for the transfer class; the uV branch
                        // sets 1.
                        uarttransferclass.unitTypeECG = 0;
                    }
                }
                else if (sentItem.Name == "PTR")
                {
                    if (sentItem.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        SetGraphYAxisLabel(strSlotAPTR, strSlotBPTR);

                        if (cmbOverlapOpr.SelectedIndex != 2)
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }

                        ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, true, false);
                    }
                    else
                    {
                        SetGraphYAxisLabel(strSlotAAmp, strSlotBAmp);
                    }
                }
                else if(sentItem.Name=="uV")
                {
                    if(sentItem.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        // Slot labels change only for the slot A graph; a uV pick on the slot B
                        // graph leaves them alone.
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            SetGraphYAxisLabel(yslotAselect + " " + struV, yslotBselect + " " + struV);
                        }
                        if (String.Equals(m_CurrentTabName, "Time View"))
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }
                        else
                        {
                            SetGraphTitle(GraphType.SlotA_NoOverlap);
                        }
                        // initOnUnitSelectEvent may reset the uV flags to count. The title is set
                        // again after it, so the axis shows the state that results.
                        bool uV_unit_state = initOnUnitSelectEvent();
                        if (!uV_unit_state)
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, false);
                        }

                        else
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, true);
                        }
                        if (String.Equals(m_CurrentTabName, "Time View"))
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }
                        else
                        {
                            SetGraphTitle(GraphType.SlotA_NoOverlap);
                        }

                        uarttransferclass.unitTypeECG = 1;
                    }
                    else
                    {
                        // On uncheck, the amplitude labels come back only if the count flag is
                        // already set on zedGraph_ADPD.
                        if (zedGraph_ADPD.IsUnitCount)
                        {

                            SetGraphYAxisLabel(yslotAselect + " " + strAmp, yslotBselect + " " + strAmp);
                        }
                    }
                   
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + e);
            }
            return false;
        }

        /// <summary>
        /// Stores the selected impulse slot text in the shared transfer object before refreshing
        /// the impulse controls, so the update works from the new selection.
        /// </summary>
        private void cmb_getImpulseSlot_SelectedIndexChanged(object sender, EventArgs e)
        {
            uarttransferclass.plot_I = cmb_getImpulseSlot.Text;
            ImpulseGuiUpdate(cmb_getImpulseSlot.Text);
            
            

        }
        
        private void nud_Cap_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                highlevelwindow = HighLevelADPDCL.Instance;
                highlevelwindow.constantCap = (double)nud_Cap.Value;
                uarttransferclass.uVCap = (double)highlevelwindow.constantCap;

                strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];

                uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        
        }
        /// <summary>
        /// The sender is the context menu's NumericUpDown. When any of the three graphs scales its
        /// X axis in seconds, the count must be greater than the data rate. Example: with a data
        /// rate of 100, a request for 100 is refused and the current RollingBufferSize is kept.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {

                int num = (int)((NumericUpDown)sender).Value;
                if ((zedGraph_ADPD.IsScaleSeconds || zedGraph_double_slot.IsScaleSeconds) || zedGraph_multislot.IsScaleSeconds)
                {
                    if (num <= (highlevelwindow.datarate))
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        num = RollingBufferSize;

                    }
                }
                // One value feeds the single-slot buffer, the multislot buffer and all three
                // controls' SampleCountValue, so the menus stay in step.
                RollingBufferSize = num;
                multi_RollingBufferSize = num;
                zedGraph_ADPD.SampleCountValue = zedGraph_double_slot.SampleCountValue = zedGraph_multislot.SampleCountValue = RollingBufferSize;
                
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The Thin, Medium and Thick flags are cleared on both graphs first, so only one stays
        /// set. Names other than "Thin" and "Medium" are treated as Thick. An unchecked item leaves
        /// linewidth at 0, and 0 is still passed to GraphLineWidth. zedGraph_multislot's flags are
        /// not touched here.
        /// </summary>
        private void zedGraph_ContextMenuLineWidth(object sender, EventArgs e)
        {
            var sentItem = (RadioButton)sender;
            int linewidth = 0;


            zedGraph_ADPD.IsLineThin = false;
            zedGraph_ADPD.IsLineMedium = false; ;
            zedGraph_ADPD.IsLineThick = false;

            zedGraph_double_slot.IsLineThin = false;
            zedGraph_double_slot.IsLineMedium = false; ;
            zedGraph_double_slot.IsLineThick = false;

            if (sentItem.Name == "Thin")
            {
                if (sentItem.Checked)
                {
                    linewidth = 1;//Thin
                    zedGraph_ADPD.IsLineThin = true;
                    zedGraph_double_slot.IsLineThin = true;
                }
            }
            else if (sentItem.Name == "Medium")
            {
                if (sentItem.Checked)
                {
                    linewidth = 2;//medium
                    zedGraph_ADPD.IsLineMedium = true;
                    zedGraph_double_slot.IsLineMedium = true;
                }
            }
            else
            {
                if (sentItem.Checked)
                {
                    linewidth = 3;//thick
                    zedGraph_ADPD.IsLineThick = true;
                    zedGraph_double_slot.IsLineThick = true;
                }
            }

            GraphLineWidth(linewidth);
        }

        /// <summary>
        /// Handles the offset check boxes of the zedGraph_ADPD menu by name. "Qoffset" sets the
        /// flag and calls QOffsetEnabled. "statsOffset" sets the flag and updates the null-offset
        /// status. Any other name clears both offsets.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuOffset(object sender, EventArgs e)
        {
            var sentItem = (CheckBox)sender;

            if (sentItem.Name == "Qoffset")
            {
                if (sentItem.Checked)
                {
                    zedGraph_ADPD.IsQoffset = true;
                }
                else
                {
                    zedGraph_ADPD.IsQoffset = false;
                }
                QOffsetEnabled(sentItem.Checked);
            }
            else if (sentItem.Name == "statsOffset")
            {
                if (sentItem.Checked)
                {
                    zedGraph_ADPD.IsStatsOffset = true;

                }
                else
                {
                    zedGraph_ADPD.IsStatsOffset = false;
                }
                // The status is first set from this box. It is then forced back to true if either
                // graph still has stats offset on, so unchecking it here does not clear a stats
                // offset still active on zedGraph_double_slot.
                base.updateNullOffsetStatus(sentItem.Checked);
                if((zedGraph_ADPD.IsStatsOffset==true) || (zedGraph_double_slot.IsStatsOffset == true))
                {
                    base.updateNullOffsetStatus(true);
                }
            }
            else
            {
                // Only zedGraph_ADPD's flags are cleared here; zedGraph_double_slot keeps its
                // offset settings.
                zedGraph_ADPD.IsQoffset = false;
                zedGraph_ADPD.IsStatsOffset = false;
            }
        }
    }
}

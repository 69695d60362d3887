/*
 * Holds the controls, graph panes and curve fields of the SPO2 view and handles the context-menu
 * events raised by its ZedGraph controls. Picking a unit (CTR, Count, PTR or uV) on the
 * single-slot or double-slot graph first rewrites the Y-axis titles through SetGraphTitle and
 * SetGraphYAxisLabel. For CTR and uV it then runs the uV setup check. Last, ChangeUnit_State
 * writes static enable flags on CTRCalculation and UVCalculation, choosing which ones by the
 * overlap mode text in cmbOverlapOpr. The unit, line and offset flags on the graph controls are
 * the shared state that these handlers read back from each other. Other handlers give all three
 * graphs one sample count, two graphs one line width, and pass offset toggles on to base-class
 * methods.
 */
using MetroFramework.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using Analog.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using ZedGraph;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        Analog.Generic.CoolidgeDataPacket CL_datasamples;
        private List<double> slot1;
        public MetroFramework.Controls.MetroPanel panel1;
        public MetroFramework.Controls.MetroTabControl tabXYIGraphControl;
        public MetroFramework.Controls.MetroTabPage tab_TimeView;
        private MetroFramework.Controls.MetroCheckBox cb_ch1_strm2_signal1;
        private MetroFramework.Controls.MetroCheckBox cb_ch1_strm1_signal1;
        private MetroFramework.Controls.MetroCheckBox cb_ch1_strm2_dark1;
        private MetroFramework.Controls.MetroCheckBox cb_ch1_strm1_dark1;
        private MetroFramework.Controls.MetroCheckBox cb_enableSlotB;
        private MetroFramework.Controls.MetroCheckBox cb_enableSlotA;
        private MetroFramework.Controls.MetroLabel lbl_modeB;
        private MetroFramework.Controls.MetroLabel lbl_modeA;
        private MetroFramework.Controls.MetroLabel label3;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroButton btn_setslotmode;
        private MetroFramework.Controls.MetroComboBox cmbOverlapOpr;
        public MetroFramework.Controls.MetroComboBox cmb_getSlot_A;
        public MetroFramework.Controls.MetroComboBox cmb_getSlot_B;
        public MetroFramework.Controls.MetroTabPage tab_multislot;
        public System.Windows.Forms.TableLayoutPanel tlp_multislot;
        private System.Windows.Forms.TableLayoutPanel tlp_multi_zedgraph;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private ZedGraph.LineItem Dark1_stream1_ch1;
        private ZedGraph.LineItem Signal1_stream1_ch1;
        private ZedGraph.LineItem Dark2_stream1_ch2;
        private ZedGraph.LineItem Signal2_stream1_ch2;
        private ZedGraph.LineItem Lit1_stream1_ch1;
        private ZedGraph.LineItem Lit2_stream1_ch2;
        private ZedGraph.LineItem Dark1_stream2_ch1;
        private ZedGraph.LineItem Signal1_stream2_ch1;
        private ZedGraph.LineItem Dark2_stream2_ch2;
        private ZedGraph.LineItem Signal2_stream2_ch2;
        private ZedGraph.LineItem Lit1_stream2_ch1;
        private ZedGraph.LineItem Lit2_stream2_ch2;
        private ZedGraph.LineItem OprLine;
        private PowerCalculation powercalc;
        private ZedGraph.LineItem SumLine_A;
        private ZedGraph.LineItem SumLine_B;
        private ZedGraph.LineItem RoRLine;
        /// <summary>
        /// Matches the twelve per-slot graph controls zedGraphControl1..12 and their twelve panes
        /// graphpane1..12 declared below.
        /// </summary>
        private const int NO_OF_SLOTS = 12;
        public TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private TableLayoutPanel tlp_graph_slot;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private ZedGraph.ZedGraphControl zedGraphControl2;
        private ZedGraph.ZedGraphControl zedGraphControl3;
        private ZedGraph.ZedGraphControl zedGraphControl4;
        private ZedGraph.ZedGraphControl zedGraphControl5;
        private ZedGraph.ZedGraphControl zedGraphControl6;
        private ZedGraph.ZedGraphControl zedGraphControl7;
        private ZedGraph.ZedGraphControl zedGraphControl8;
        private ZedGraph.ZedGraphControl zedGraphControl9;
        private ZedGraph.ZedGraphControl zedGraphControl10;
        private ZedGraph.ZedGraphControl zedGraphControl11;
        private ZedGraph.ZedGraphControl zedGraphControl12;
        private ZedGraph.ZedGraphControl zedGraph_ADPD;
        private GraphPane DataXYPane;
        private GraphPane DataXYPane_Double_Slot;
        private GraphPane FFT_Pane_A;
        private GraphPane FFT_Pane_B;
        private GraphPane Multislot_Pane;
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
        private bool m_finalDestroy;
        
        #region User Defined Variables
        
        private string PrevFFTcount;
        private double Effective_SF;
        private double SUM_SlotA;
        private double SUM_SlotB;
        private double OprVal;
        /// <summary>
        /// The first three constants are the case labels that ChangeUnit_State compares against
        /// cmbOverlapOpr.Text, so they must equal the combo box item text exactly.
        /// </summary>
        private const string overLap = "Overlap";
        private const string noOverLap = "No Overlap";
        private const string operation = "Operation";
        private const string multislot = "Multislot View";
        public double source0;
        public double source1;
        public double source2;
        private double timeX1X2Y1Y2_A;
        private int RATE_FFT;
        private int dec_rate;
        public const int regWidth = 2;
        #endregion

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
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
        #region GUI variable declaration
        private GroupBox gb_overlap;
        private Panel panel4;
        public MetroComboBox cmb_getImpulseSlot;
        private GroupBox gb_impulseModeSelection;
        private ZedGraph.ZedGraphControl zedGraph_double_slot;
        private List<bitmapeditor.CheckBox_ThreeState> slot_List;
        private List<int> slot_IntermediateList;
        private List<TableLayoutPanel> slotcolorstable_List;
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
        private MetroFramework.Controls.MetroGrid dgODRStatus;
        private DataGridViewTextBoxColumn colSlot;
        private DataGridViewTextBoxColumn colCalODR;
        private DataGridViewTextBoxColumn colMeasODR;
        private DataGridViewTextBoxColumn colSampleDrop;
        private FlowLayoutPanel flowLayoutPanel1;
        private MetroTabPage metroTabPage1;
        private ZedGraph.ZedGraphControl zedGraph_multislot;
        private MetroCheckBox cb_ch1_strm2_lit1;
        private MetroCheckBox cb_ch1_strm1_lit1;
        private MetroButton btn_MathGraph;
        private TableLayoutPanel tlpPlot2Selection;
        private TableLayoutPanel tlpPlot1Selection;
        private GroupBox gb_MSmathgraph;
        private MetroCheckBox cb_SaveRawData;
        private GroupBox groupBox4;
        private NumericUpDown nud_Cap;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnl_Label;
        private Panel pnl_HRGraph;
        private ZedGraph.ZedGraphControl zedGraph_ROR;
        private GraphPane DataXYPane_ROR;
        private System.Windows.Forms.Label lbl_HR_info;
        private PictureBox pb_hr_waiting;
        private System.Windows.Forms.Label lbl_spo2;
        private System.Windows.Forms.Label lbl_ror;
        private System.Windows.Forms.Label lbl_spO2_info;
        private System.Windows.Forms.Label lbl_spO2Title;
        private Panel pnl_Controls;
        private Panel pnl_Graph;
        private TableLayoutPanel tlp_Graph;
        private MetroComboBox cmb_plotSelection;
        private GroupBox gb_RoR;
        private GroupBox gb_filterSetting;
        private MetroLabel lbl_filterType;
        private NumericUpDown nud_filtertap;
        private MetroComboBox cmb_Filter;
        private MetroLabel lbl_TabCount;
        private GroupBox gb_dataplotselection;
        private GroupBox gb_initialspo2;
        private MetroTextBox tb_initialSpO2;
        private GroupBox gb_windowsize;
        private System.Windows.Forms.Label lbl_motion;
        private PictureBox pb_motion;
        private MetroTextBox tb_windowSize;
        private GroupBox gb_motionTH;
        private MetroTextBox tb_MotionTH;
        private GroupBox gb_PDSelect;
        private MetroComboBox cmb_PDSelect;
        private MetroLabel lbl_CHSelect;
        private MetroLabel lbl_PDslot;
        private MetroComboBox cmb_CHSelect;
        private TableLayoutPanel tlp_Outer;
        private GroupBox gb_slope;
        private MetroTextBox tb_slope;
        private GroupBox gb_shift;
        private MetroTextBox tb_shift;
        private ViewsMEFHandler m_views;
        private UpdateGraphData CoolidgeData;
        #endregion
        /// <summary>
        /// SlotA_NoOverlap selects zedGraph_ADPD and DataXYPane, and SlotB_NoOverlap selects
        /// zedGraph_double_slot and DataXYPane_Double_Slot. None matches no branch in SetGraphTitle
        /// or ChangeUnit_State, so passing it changes nothing.
        /// </summary>
        private enum GraphType
        {
            SlotA_NoOverlap = 1,
            SlotB_NoOverlap,
            None,
        };

        /// <summary>
        /// Derives axis titles from the unit flags already set on the graph controls, so callers
        /// must update those flags first. The precedence differs by graph: slot A checks PTR, then
        /// CTR, then uV, while slot B checks CTR, then PTR, then uV. Anything else falls back to an
        /// amplitude title.
        /// </summary>
        private void SetGraphTitle(GraphType eGraphType)
        {
            if (eGraphType == GraphType.SlotA_NoOverlap)
            {
                if (zedGraph_ADPD.IsUnitPTR)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                }
                else if (zedGraph_ADPD.IsUnitCTR)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                }
                else if (zedGraph_ADPD.IsUnituV)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                    // In uV mode the multislot pane's main axis shows strAmp while the "Time View"
                    // tab is current, and struV on any other tab or when no tab name is set.
                    if (m_CurrentTabName != null && m_CurrentTabName.Equals("Time View"))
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

                //Set Title for Multiple slot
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
                if (zedGraph_double_slot.IsUnitCTR)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strCTR;
                }
                else if (zedGraph_double_slot.IsUnitPTR)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strPTR;
                }
                else if (zedGraph_double_slot.IsUnituV)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = struV;
                }
                else
                {
                    // With the third cmbOverlapOpr item (index 2) selected, the amplitude title
                    // switches to strAmp_nounits.
                    if (cmbOverlapOpr.SelectedIndex != 2)
                    {
                        DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
                    }
                    else
                    {
                        DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                    }
                }
            }

        }

        /// <summary>
        /// Maps the chosen unit onto the static calculation flags, scoped by overlap mode. In "No
        /// Overlap" mode only the clicked graph's slot flags change. In "Operation" mode a click on
        /// graph A sets both slots and a click on graph B sets only isUVEnabledOpMode. In "Overlap"
        /// mode both slots and isUVEnabledOpMode are set whatever the graph. Text matching no case
        /// leaves every flag unchanged.
        /// </summary>
        private void ChangeUnit_State(string overLapMode, GraphType eGraphType, bool isCTRenabled, bool isPTRenabled, bool isuVenabled)
        {
            try
            {
                switch (overLapMode)
                {
                    case noOverLap:
                        {
                            if (eGraphType == GraphType.SlotA_NoOverlap)
                            {
                                CTRCalculation.isCTREnabled_A = isCTRenabled;
                                CTRCalculation.isPTREnabled_A = isPTRenabled;

                                UVCalculation.isuVEnabled_A = isuVenabled;
                                isUVEnabledOpMode = isuVenabled;

                            }
                            else if (eGraphType == GraphType.SlotB_NoOverlap)
                            {
                                CTRCalculation.isCTREnabled_B = isCTRenabled;
                                CTRCalculation.isPTREnabled_B = isPTRenabled;
                                UVCalculation.isuVEnabled_B = isuVenabled;
                                isUVEnabledOpMode = isuVenabled;
                            }
                        }
                        break;

                    case operation:
                        {
                            // Example: in "Operation" mode, CTR chosen on graph A sets
                            // isCTREnabled_A and isCTREnabled_B true and both PTR and uV flags
                            // false, but leaves isUVEnabledOpMode as it was.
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
                        }
                        break;

                    case overLap:
                        {
                            CTRCalculation.isCTREnabled_A = isCTRenabled;
                            CTRCalculation.isCTREnabled_B = isCTRenabled;

                            CTRCalculation.isPTREnabled_A = isPTRenabled;
                            CTRCalculation.isPTREnabled_B = isPTRenabled;

                            UVCalculation.isuVEnabled_A = isuVenabled;
                            UVCalculation.isuVEnabled_B = isuVenabled;
                            isUVEnabledOpMode = isuVenabled;
                        }
                        break;

                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in EnableCTR API in Smoke.cs " + exp);

            }
        }

        private void zedGraph_NoOverlapA_ContextMenuUnitChanged(object sender, EventArgs e)
        {
            // The wait cursor is shown only for the length of the synchronous unit change and is
            // reset to the default cursor afterwards.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            initUnitsOnzedgraphMenuClicked(sender, GraphType.SlotA_NoOverlap);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void zedGraph_NoOverlapB_ContextMenuUnitChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            initUnitsOnzedgraphMenuClicked(sender, GraphType.SlotB_NoOverlap);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// On DataXYPane, YAxisList[1] takes the slot B label and YAxisList[2] the slot A label, so
        /// the argument order is the reverse of the axis order.
        /// </summary>
        private void SetGraphYAxisLabel(string yAxisA, string yAxisB)
        {
            DataXYPane.YAxisList[1].Title.Text = yAxisB;
            DataXYPane.YAxisList[2].Title.Text = yAxisA;
            if (cmbOverlapOpr.SelectedIndex == 2)
            {
                // Turns the combo text into the form used in labels, then strips it from the A
                // label for the double-slot pane. Example: "SLOT_X" becomes "Slot X", and the
                // label "Slot X uV" becomes " uV", with the leading space kept.
                string slotA = this.cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");

                yAxisA = yAxisA.Replace(slotA, "");

                DataXYPane_Double_Slot.YAxis.Title.Text = yAxisA;


            }
        }

        /// <summary>
        /// Returns false and forces both graphs back to Count when both slot combos read
        /// "SLOT_OFF". It also does so when the one-time uV setup (UpdateUVParameter) fails, after
        /// showing an error box. Otherwise it returns true. An exception is written to the console
        /// and the method then reaches the final return true.
        /// </summary>
        private bool initOnUnitSelectEvent()
        {
            try
            {
                if (this.cmb_getSlot_A.Text == "SLOT_OFF" && this.cmb_getSlot_B.Text == "SLOT_OFF")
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
                if (!UVCalculation.isuVInitDone)
                {
                    bool ret = UpdateUVParameter();
                    if (!ret)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Failed to update uV parameters", "uV Init Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            catch (Exception exp)
            {
                Console.WriteLine("EXception in initOnUnitSelectEvent API in Smoke Class = " + exp);

            }
            return true;
        }

        /// <summary>
        /// The sender must be a RadioButton; any other sender throws InvalidCastException, which
        /// the catch writes to the console. The button's Name picks the unit branch. Checking a
        /// button applies that unit, and unchecking CTR, PTR or uV only restores amplitude labels.
        /// The method returns false on every path.
        /// </summary>
        private bool initUnitsOnzedgraphMenuClicked(object sender, GraphType eGraphType)
        {
            try
            {
                RadioButton CTR_RadioButton = (RadioButton)sender;
                // "SLOT_" is replaced by "Slot " so these names match the slot prefix used in the
                // Y-axis labels.
                string slotA = this.cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
                string slotB = this.cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");

                if (CTR_RadioButton.Name == "CTR")
                {

                    if (CTR_RadioButton.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        SetGraphYAxisLabel(strSlotACTR, strSlotBCTR);
                        // With the third cmbOverlapOpr item selected, the double-slot title is
                        // left to SetGraphYAxisLabel, which has just set it from the slot A label.
                        if (cmbOverlapOpr.SelectedIndex != 2)
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }
                        // The uV setup check runs after the titles are set. If it fails, the state
                        // is cleared and CTR is not turned on, matching the controls reset to Count.
                        bool ret = initOnUnitSelectEvent();
                        if (!ret)
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, false);
                        }
                        else
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, true, false, false);
                        }
                    }
                    else
                    {
                        SetGraphYAxisLabel(strSlotAAmp, strSlotBAmp);
                    }

                }

                else if (CTR_RadioButton.Name == "Count")
                {
                    if (CTR_RadioButton.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        SetGraphTitle(GraphType.SlotB_NoOverlap);
                        // Amplitude labels carrying slot names are written only when zedGraph_ADPD
                        // already reports Count as its unit.
                        if (zedGraph_ADPD.IsUnitCount)
                        {
                            SetGraphYAxisLabel(slotA + " " + strAmp, slotB + " " + strAmp);
                        }
                        ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, false);
                        // unitTypeECG is set to 0 for Count here and to 1 for uV further down. CTR
                        // and PTR leave it unchanged.
                        uarttransferclass.unitTypeECG = 0;
                    }
                }
                else if (CTR_RadioButton.Name == "PTR")
                {
                    if (CTR_RadioButton.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        SetGraphYAxisLabel(strSlotAPTR, strSlotBPTR);
                        if (cmbOverlapOpr.SelectedIndex != 2)
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }
                        // PTR skips initOnUnitSelectEvent, so it turns on without the slot-off
                        // check or the uV setup that CTR and uV go through.
                        ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, true, false);
                    }
                    else
                    {
                        SetGraphYAxisLabel(strSlotAAmp, strSlotBAmp);
                    }

                }
                else if (CTR_RadioButton.Name == "uV")
                {
                    if (CTR_RadioButton.Checked)
                    {
                        SetGraphTitle(GraphType.SlotA_NoOverlap);
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            // Slot-named uV labels are written only when the click came from graph
                            // A.
                            SetGraphYAxisLabel(slotA + " " + struV, slotB + " " + struV);
                        }
                        if (m_CurrentTabName != null && m_CurrentTabName.Equals("Time View"))
                        {
                            SetGraphTitle(GraphType.SlotB_NoOverlap);
                        }
                        else
                        {
                            SetGraphTitle(GraphType.SlotA_NoOverlap);
                        }

                        // initOnUnitSelectEvent can reset both graphs to Count, so its result
                        // decides whether uV is enabled or every unit flag is cleared.
                        bool ret = initOnUnitSelectEvent();
                        if (!ret)
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, false);
                        }
                        else
                        {
                            ChangeUnit_State(cmbOverlapOpr.Text, eGraphType, false, false, true);
                        }

                        // Titles are applied again after the state change, so that a reset to
                        // Count inside initOnUnitSelectEvent shows up in the axis titles.
                        if (m_CurrentTabName != null && m_CurrentTabName.Equals("Time View"))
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
                        if (zedGraph_ADPD.IsUnitCount)
                        {
                            SetGraphYAxisLabel(slotA + " " + strAmp, slotB + " " + strAmp);
                        }
                    }

                }

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + exp);

            }
            return false;

        }

        /// <summary>
        /// updates the impulse plot on changing the impulse slot selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_getImpulseSlot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected impulse slot text in uarttransferclass.plot_I before the impulse
            // plot is rebuilt from the same text.
            uarttransferclass.plot_I = this.cmb_getImpulseSlot.Text;
            ImpulseGuiUpdate(this.cmb_getImpulseSlot.Text);
        }

        /// <summary>
        /// Copies the capacitance value to the HighLevelADPDCL singleton and to
        /// uarttransferclass.uVCap, then reloads the uV_K_ADJUST app setting. A missing setting
        /// converts to 0. A non-numeric setting throws FormatException, which is written to the
        /// console after the capacitance has already been stored.
        /// </summary>
        private void nud_Cap_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                highlevelwindow = HighLevelADPDCL.Instance;
                highlevelwindow.constantCap = (double)nud_Cap.Value;
                uarttransferclass.uVCap = highlevelwindow.constantCap;
                strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
                uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Applies one sample count to all three graphs and both rolling buffer sizes. While any
        /// graph scales its X axis in seconds, the count must exceed highlevelwindow.datarate.
        /// Example: with a datarate of 100, entering 100 shows the warning and keeps the current
        /// RollingBufferSize.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int newSampleCount = (int)(sender as NumericUpDown).Value;
                if ((zedGraph_ADPD.IsScaleSeconds || zedGraph_double_slot.IsScaleSeconds) || zedGraph_multislot.IsScaleSeconds)
                {
                    if (newSampleCount <= highlevelwindow.datarate)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        newSampleCount = RollingBufferSize;
                    }

                }
                RollingBufferSize = newSampleCount;
                multi_RollingBufferSize = (int)newSampleCount;
                this.zedGraph_ADPD.SampleCountValue = this.zedGraph_double_slot.SampleCountValue = this.zedGraph_multislot.SampleCountValue = (int)RollingBufferSize;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void zedGraph_ContextMenuLineWidth(object sender, EventArgs e)
        {
            RadioButton line = (RadioButton)sender;
            int widthVal = 0;
            // All line-width flags on both graphs are cleared first so that at most one stays set
            // afterwards. An unchecked button leaves widthVal at 0 and every flag false, and 0 is
            // then passed to GraphLineWidth.
            zedGraph_ADPD.IsLineThin = false;
            zedGraph_ADPD.IsLineMedium = false;
            zedGraph_ADPD.IsLineThick = false;
            zedGraph_double_slot.IsLineThin = false;
            zedGraph_double_slot.IsLineMedium = false;
            zedGraph_double_slot.IsLineThick = false;
            if (line.Name == "Thin")
            {
                if (line.Checked)
                {
                    widthVal = 1;
                    zedGraph_ADPD.IsLineThin = true;
                    zedGraph_double_slot.IsLineThin = true;
                }

            }
            else if (line.Name == "Medium")
            {
                if (line.Checked)
                {
                    widthVal = 2;
                    zedGraph_ADPD.IsLineMedium = true;
                    zedGraph_double_slot.IsLineMedium = true;
                }

            }
            else
            {
                if (line.Checked)
                {
                    widthVal = 3;
                    zedGraph_ADPD.IsLineThick = true;
                    zedGraph_double_slot.IsLineThick = true;
                }

            }
            GraphLineWidth(widthVal);
        }

        /// <summary>
        /// The CheckBox Name decides the action. "Qoffset" sets this graph's flag and calls
        /// QOffsetEnabled. "statsOffset" sets this graph's flag and reports the state to the base
        /// class. Any other name clears both offset flags on zedGraph_ADPD only.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuOffset(object sender, EventArgs e)
        {
            CheckBox offset = (CheckBox)sender;
            if (offset.Name == "Qoffset")
            {
                if (offset.Checked)
                {
                    zedGraph_ADPD.IsQoffset = true;
                }
                else
                {
                    zedGraph_ADPD.IsQoffset = false;
                }
                QOffsetEnabled(offset.Checked);
            }
            else if (offset.Name == "statsOffset")
            {
                if (offset.Checked)
                {
                    zedGraph_ADPD.IsStatsOffset = true;
                }
                else
                {
                    zedGraph_ADPD.IsStatsOffset = false;
                }
                base.updateNullOffsetStatus(offset.Checked);
                // Unchecking stats offset here reports false first. If the double-slot graph still
                // has stats offset on, the status is set back to true, so it stays on while either
                // graph uses it.
                if (zedGraph_ADPD.IsStatsOffset || zedGraph_double_slot.IsStatsOffset)
                {
                    base.updateNullOffsetStatus(true);
                }
            }
            else
            {
                zedGraph_ADPD.IsQoffset = false;
                zedGraph_ADPD.IsStatsOffset = false;
            }
        }
        /// <summary>
        /// Mirrors zedGraph_ADPD_ContextMenuOffset for zedGraph_double_slot. Its stats-offset
        /// status is also re-asserted while either graph keeps stats offset on.
        /// </summary>
        private void zedGraph_double_slot_ContextMenuOffset(object sender, EventArgs e)
        {
            CheckBox offset = (CheckBox)sender;
            if (offset.Name == "Qoffset")
            {
                if (offset.Checked)
                {
                    zedGraph_double_slot.IsQoffset = true;
                }
                else
                {
                    zedGraph_double_slot.IsQoffset = false;
                }
                QOffsetEnabled(offset.Checked);
            }
            else if (offset.Name == "statsOffset")
            {
                if (offset.Checked)
                {
                    zedGraph_double_slot.IsStatsOffset = true;
                }
                else
                {
                    zedGraph_double_slot.IsStatsOffset = false;
                }
                base.updateNullOffsetStatus(offset.Checked);
                if (zedGraph_ADPD.IsStatsOffset || zedGraph_double_slot.IsStatsOffset)
                {
                    base.updateNullOffsetStatus(true);
                }
            }
            else
            {
                zedGraph_double_slot.IsQoffset = false;
                zedGraph_double_slot.IsStatsOffset = false;
            }
        }

    }
}

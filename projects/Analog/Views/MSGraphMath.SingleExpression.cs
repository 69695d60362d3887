/*
 * Shows a rolling line plot of the multislot math result, one point per call to
 * Update_MSoperationGraph. The constructor styles the shared graph pane, and
 * OnClickStart_MSopeartion clears the curves and adds a single black rolling curve. Each update
 * first advances the sample counter, then plots only while the window-open and
 * balanced-parenthesis flags are both set. It appends the point on the UI thread and slides the X
 * window, and MSOprGraph_Redraw repaints. Closing hides the form instead of disposing it, and
 * clears the flags in MathOperation and the UART class so plotting stops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;
using ZedGraph;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// Graph window for the multislot math operation result
    /// </summary>
    public class MSGraphMath : MetroForm
    {
        #region Declaration
        /// <summary>
        /// Statistics instance
        /// </summary>
        Statistics Stats;
        /// <summary>
        /// Global Data Graph
        /// Initialized in the constructor
        /// </summary>
        GraphPane DataXYPane_Double_Slot;
        /// <summary>
        /// Initialized in InitGraphCurveItem()
        /// </summary>
        LineItem oprLine;
        /// <summary>
        /// MathOperation instance
        /// </summary>
        MathOperation m_Operation = MathOperation.Instance;
        /// <summary>
        /// returns Instance of class M2M2UARTTransferClass
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Rolling buffer size of the graph data
        /// </summary>
        int rollingBufferSize = 300;
        /// <summary>
        /// "Amplitude"
        /// </summary>
        string strAmp = "Amplitude (LSBs)";
        /// <summary>
        /// Time
        /// </summary>
        double timeOpr = 0;
        # endregion
        /// <summary>
        /// Must be true for Update_MSoperationGraph to plot; the closing handler sets it back to
        /// false.
        /// </summary>
        public bool is_MSOperationgraph_opened = false;
        // Boolean for mathoperation graph
        private IContainer components = null;
        private System.Windows.Forms.Panel pl_MSGraphMath;
        private ZedGraph.ZedGraphControl zedGraph_MSMath;
        /// <summary>
        /// Singleton Instance assigned always for every instance
        /// </summary>
        private static readonly MSGraphMath m_instance = new MSGraphMath();

        /// <summary>
        /// Constructor
        /// </summary>
        public MSGraphMath()
        {
            // Must run first, because it creates zedGraph_MSMath and every later line in the
            // constructor dereferences it.
            InitializeComponent();
            this.zedGraph_MSMath.SampleCountValue = rollingBufferSize;
            this.zedGraph_MSMath.GraphPane.CurveList.Clear();
            // The field and the control's GraphPane are the same object, so styling through either
            // one changes what is drawn.
            this.DataXYPane_Double_Slot = this.zedGraph_MSMath.GraphPane;
            this.DataXYPane_Double_Slot.Title.Text = "Plot vs Time";
            this.DataXYPane_Double_Slot.XAxis.Type = AxisType.Linear;
            this.DataXYPane_Double_Slot.XAxis.Title.Text = "Samples";
            this.DataXYPane_Double_Slot.XAxis.Title.FontSpec.Size = 13;
            this.DataXYPane_Double_Slot.YAxis.Title.FontSpec.Size = 13;
            this.DataXYPane_Double_Slot.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            this.DataXYPane_Double_Slot.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            this.DataXYPane_Double_Slot.Title.FontSpec.FontColor = Color.SteelBlue;
            this.DataXYPane_Double_Slot.XAxis.Scale.FontSpec.Size = 13;
            this.DataXYPane_Double_Slot.YAxis.Scale.FontSpec.Size = 15;
            this.DataXYPane_Double_Slot.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
            this.DataXYPane_Double_Slot.YAxis.Scale.FontSpec.FontColor = Color.DarkBlue;
            this.DataXYPane_Double_Slot.YAxis.Scale.FontSpec.IsBold = true;
            this.DataXYPane_Double_Slot.IsFontsScaled = false;
            this.DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
            this.zedGraph_MSMath.IsOffsetEnabled = false;
            this.zedGraph_MSMath.IsUnitEnabled = false;
            this.zedGraph_MSMath.IsAutoScaleEnabled = true;
            this.zedGraph_MSMath.IsManualScaleEnabled = false;
            this.zedGraph_MSMath.IsScaleSamples = true;
            this.zedGraph_MSMath.IsScaleSeconds = false;
            this.zedGraph_MSMath.IsMoreOptionEnabled = false;
            // While idle only the sample-count option is enabled; Start turns it off and line
            // width on, and Stop reverses both.
            this.zedGraph_MSMath.IsSampleCountEnabled = true;
            this.zedGraph_MSMath.IsLineWidthEnabled = false;
            // This overrides the designer's 500, so the control starts at 300, the same as
            // rollingBufferSize.
            this.zedGraph_MSMath.SampleCountValue = 300;
            this.zedGraph_MSMath.ScaleMinValue = 500;
            this.zedGraph_MSMath.ScaleMaxValue = 10000;
            this.zedGraph_MSMath.RestoreScale(DataXYPane_Double_Slot);
        }

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static MSGraphMath Instance
        {
            get
            {
                // Returns the object built when the type is initialized; the public constructor
                // can still create other instances, which are not this one.
                return m_instance;
            }
        }

        /// <summary>
        /// On Click of Start button
        /// </summary>
        public void OnClickStart_MSopeartion()
        {
            // Sample count is locked while running, because the rolling list's capacity is fixed
            // when InitGraphCurveItem creates it.
            this.zedGraph_MSMath.IsSampleCountEnabled = false;
            this.zedGraph_MSMath.IsLineWidthEnabled = true;
            // Clearing first leaves the new curve at index 0, which is the index
            // Update_MSoperationGraph reads.
            this.zedGraph_MSMath.GraphPane.CurveList.Clear();
            InitGraphCurveItem();
            ZedgraphSettings();
        }

        /// <summary>
        /// Changes the fields in Zed graph
        /// </summary>
        private void ZedgraphSettings()
        {
            string background_color = "WHITE";
            this.DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsOpposite = false; // the major tic lines to inwards
            this.DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsOpposite = false; // the minor tic lines to inwards
            this.DataXYPane_Double_Slot.XAxis.MajorTic.IsOpposite = false;
            this.DataXYPane_Double_Slot.XAxis.MinorTic.IsOpposite = false;
            this.DataXYPane_Double_Slot.XAxis.MinorTic.IsAllTics = false;
            this.DataXYPane_Double_Slot.XAxis.MajorTic.IsAllTics = false;
            this.DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsAllTics = true;
            this.DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsAllTics = true;
            // A gradient from a color to itself renders as a flat fill, so the angle has no
            // visible effect.
            this.DataXYPane_Double_Slot.Chart.Fill = new Fill(Color.FromName(background_color), Color.FromName(background_color), 50F);
            this.DataXYPane_Double_Slot.Fill = new Fill(Color.FromName(background_color), Color.FromName(background_color), 45F);
            this.zedGraph_MSMath.IsLineMedium = true;
            this.zedGraph_MSMath.IsLineThin = false;
            this.zedGraph_MSMath.IsLineThick = false;
            // Recomputes the axis scales after the curve and tic changes.
            this.zedGraph_MSMath.AxisChange();
        }

        /// <summary>
        /// Initiliaze Zed graph curve item
        /// </summary>
        private void InitGraphCurveItem()
        {
            try
            {
                // Once full, each Add overwrites the oldest point; with 300, after 301 adds,
                // points 2 through 301 remain.
                RollingPointPairList list1 = new RollingPointPairList(rollingBufferSize);
                oprLine = this.DataXYPane_Double_Slot.AddCurve("", list1, Color.Black, SymbolType.None);
                oprLine.YAxisIndex = 0;
                oprLine.Line.Width = 2F;
            }
            catch (Exception exception)
            {
                // On failure the exception is only logged, and oprLine keeps whatever it held
                // before.
                Console.WriteLine("Exception in InitGraphCurveItem API = " + exception);
            }
        }

        /// <summary>
        /// On Click of Stop button
        /// </summary>
        public void OnClickStop_MSoperation()
        {
            this.zedGraph_MSMath.IsSampleCountEnabled = true;
            this.zedGraph_MSMath.IsLineWidthEnabled = false;
            this.zedGraph_MSMath.GraphPane.CurveList.Clear();
            this.zedGraph_MSMath.Invalidate();
            // Resets the counter so the next run starts plotting at x = 1.
            timeOpr = 0;
            
        }

        /// <summary>
        /// Clear the graph on clicking the close button
        /// </summary>
        public void Clear_MathGraph()
        {
            // Unlike Stop, this keeps timeOpr, so later points continue the earlier x numbering.
            this.zedGraph_MSMath.GraphPane.CurveList.Clear();
            this.zedGraph_MSMath.Invalidate();
        }

        /// <summary>
        /// Update the zedgraph values
        /// </summary>
        public void Update_MSoperationGraph(double oprResult)
        {
            // The counter advances even when nothing is plotted, so x jumps ahead by the number of
            // skipped results when plotting resumes.
            timeOpr++;
            if (is_MSOperationgraph_opened && m_Operation.is_parenthesis_balanced)
            {
                // Invoke runs the delegate on the form's UI thread and blocks the caller until it
                // finishes, so the graph objects are only touched from that thread.
                this.Invoke(new Action(() =>
                {
                    try
                    {
                        // The curve is looked up again on every call; if the list is empty, the
                        // index error is caught and logged below.
                        oprLine = zedGraph_MSMath.GraphPane.CurveList[0] as LineItem;
                        IPointListEdit oprPoint = oprLine.Points as IPointListEdit;
                        DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn_multislot;
                        // The window spans the last rollingBufferSize samples. At timeOpr 350 it
                        // covers 50 to 350; at timeOpr 10 it covers -290 to 10, so early data
                        // grows in from the right edge.
                        DataXYPane_Double_Slot.XAxis.Scale.Min = timeOpr - rollingBufferSize;
                        DataXYPane_Double_Slot.XAxis.Scale.Max = timeOpr;
                        // Adding a point does not repaint; MSOprGraph_Redraw does that.
                        oprPoint.Add(timeOpr, oprResult);
                    }
                    catch (Exception error)
                    {
                        Console.WriteLine("Exception in Update_MSoperationGraph : " + error.Message);
                    }
                })
                );
            }
        }

        /// <summary>
        /// Redraw axis
        /// </summary>
        public void MSOprGraph_Redraw()
        {
            // Auto-scaling is recomputed from the current data before Invalidate asks for the
            // repaint, so the new points draw with the updated scale.
            this.zedGraph_MSMath.AxisChange();
            this.zedGraph_MSMath.Invalidate();
        }

        /// <summary>
        /// Updates the title with the available expression
        /// </summary>
        public void Update_MathExpressionTitle(string expressionText)
        {
            // The title shows on the next repaint, and each plotted point replaces it with
            // OprEqn_multislot.
            this.DataXYPane_Double_Slot.Title.Text = expressionText;
        }

        /// <summary>
        /// When user closes the Math operation window
        /// Only hides the main window
        /// </summary>
        private void MSGraphMath_FormClosing(object sender, FormClosingEventArgs e)
        {
            is_MSOperationgraph_opened = false;
            m_Operation.is_MSMathgraph_opened = false;
            // Clearing this means plotting stays off until the flag is set true again, even after
            // the window is reopened.
            m_Operation.is_parenthesis_balanced = false;
            uarttransferclass.is_Math = false;
            // Statistics.Instance is fetched the first time the window closes and reused after
            // that.
            if(Stats == null)
            {
                Stats = Statistics.Instance; // Create defauklt instance for packet receive / throughput stats 
            }
            Stats.UI_Update();
            // Cancelling the close keeps the form alive, so it can be shown again, and hides it
            // instead.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Update sample count value
        /// </summary>
        private void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not a NumericUpDown, the cast gives null and the resulting
                // exception is caught; any fraction of the decimal is truncated.
                int temp = (int)(sender as NumericUpDown).Value;
                // The X-window width uses the new size at once, but only curves created later, on
                // the next Start, get the new capacity.
                rollingBufferSize = temp;
                this.zedGraph_MSMath.SampleCountValue = temp;
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container only during explicit disposal, not
            // during finalization.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that also wires the sample-count context menu and FormClosing handlers;
        /// the constructor then overrides several of the values set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pl_MSGraphMath = new System.Windows.Forms.Panel();
            this.zedGraph_MSMath = new ZedGraph.ZedGraphControl();
            this.pl_MSGraphMath.SuspendLayout();
            this.SuspendLayout();
            // 
            // pl_MSGraphMath
            // 
            this.pl_MSGraphMath.Controls.Add(this.zedGraph_MSMath);
            this.pl_MSGraphMath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_MSGraphMath.Location = new System.Drawing.Point(20, 60);
            this.pl_MSGraphMath.Name = "pl_MSGraphMath";
            this.pl_MSGraphMath.Size = new System.Drawing.Size(627, 369);
            this.pl_MSGraphMath.TabIndex = 0;
            // 
            // zedGraph_MSMath
            // 
            this.zedGraph_MSMath.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_MSMath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_MSMath.IsAutoScaleEnabled = true;
            this.zedGraph_MSMath.IsCapacitanceEnabled = true;
            this.zedGraph_MSMath.IsCapacitanceValueChanged = false;
            this.zedGraph_MSMath.IsCapOptionEnabled = false;
            this.zedGraph_MSMath.IsCTRUnitEnabled = false;
            this.zedGraph_MSMath.IsLineMedium = true;
            this.zedGraph_MSMath.IsLineThick = false;
            this.zedGraph_MSMath.IsLineThin = false;
            this.zedGraph_MSMath.IsLineWidthCheckedChanged = false;
            this.zedGraph_MSMath.IsLineWidthEnabled = true;
            this.zedGraph_MSMath.IsManualScaleEnabled = false;
            this.zedGraph_MSMath.IsMoreOptionEnabled = false;
            this.zedGraph_MSMath.IsOffsetCheckedChanged = false;
            this.zedGraph_MSMath.IsOffsetEnabled = true;
            this.zedGraph_MSMath.IsQoffset = false;
            this.zedGraph_MSMath.IsSampleCountChanged = false;
            this.zedGraph_MSMath.IsSampleCountEnabled = true;
            this.zedGraph_MSMath.IsScaleAuto = false;
            this.zedGraph_MSMath.IsScaleManual = false;
            this.zedGraph_MSMath.IsScaleSamples = true;
            this.zedGraph_MSMath.IsScaleSeconds = false;
            this.zedGraph_MSMath.IsStatsOffset = false;
            this.zedGraph_MSMath.IsStatsOffsetEnabled = true;
            this.zedGraph_MSMath.IsUnitCount = true;
            this.zedGraph_MSMath.IsUnitCTR = false;
            this.zedGraph_MSMath.IsUnitEnabled = false;
            this.zedGraph_MSMath.IsUnitPTR = false;
            this.zedGraph_MSMath.IsUnituV = false;
            this.zedGraph_MSMath.IsuVUnitEnabled = true;
            this.zedGraph_MSMath.IsXAxisEnabled = false;
            this.zedGraph_MSMath.IsYAxisEnabled = true;
            this.zedGraph_MSMath.Location = new System.Drawing.Point(0, 0);
            this.zedGraph_MSMath.Name = "zedGraph_MSMath";
            this.zedGraph_MSMath.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_MSMath.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_MSMath.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_MSMath.ScrollGrace = 0D;
            this.zedGraph_MSMath.ScrollMaxX = 0D;
            this.zedGraph_MSMath.ScrollMaxY = 0D;
            this.zedGraph_MSMath.ScrollMaxY2 = 0D;
            this.zedGraph_MSMath.ScrollMinX = 0D;
            this.zedGraph_MSMath.ScrollMinY = 0D;
            this.zedGraph_MSMath.ScrollMinY2 = 0D;
            this.zedGraph_MSMath.showOffset = false;
            this.zedGraph_MSMath.showUnit = false;
            this.zedGraph_MSMath.Size = new System.Drawing.Size(627, 369);
            this.zedGraph_MSMath.TabIndex = 0;
            this.zedGraph_MSMath.ContextMenuSampleCount += new ZedGraph.ZedGraphControl.ContextMenuSampleCountEventHandler(this.zedGraph_ADPD_ContextMenuSampleCount);
            // 
            // MSGraphMath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(667, 449);
            this.Controls.Add(this.pl_MSGraphMath);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "MSGraphMath";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.Text = "MultiSlot Math Operation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MSGraphMath_FormClosing);
            this.pl_MSGraphMath.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

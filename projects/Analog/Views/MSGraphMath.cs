/*
 * A single shared form plots the results of the math expressions held by MathOperation as live
 * scrolling curves, with one curve and one caption row per expression. OnClickStart_MSopeartion
 * builds the curves from MathOperation's list. Update_MSoperationGraph then appends one sample per
 * expression on the UI thread and keeps the curve count in step with that list.
 * OnClickStop_MSoperation discards the curves and their point lists. Curves sit in three
 * index-aligned collections, the pane's CurveList, Operation_rplist and Operation_lineitem, and
 * caption rows sit in three lists counted by title_count. MathOperation calls back through two
 * delegates set in the constructor to add caption rows and remove curves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;
using System.Linq;
using MetroFramework.Controls;
using MetroFramework.Forms;
using bitmapeditor;


namespace Analog.Views
{
    public partial class MSGraphMath : MetroForm
    {
        #region GraphInitilization

        /// <summary>
        /// Shared expression source: math_list sets how many curves exist, math_title supplies
        /// caption text, and is_parenthesis_balanced gates Update_MSoperationGraph.
        /// </summary>
        private MathOperation m_Operation = MathOperation.Instance;
        private readonly Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;

        private Statistics Stats;

        /// <summary>
        /// Created once at type initialization and returned by Instance; a user close only hides
        /// it, so its curves and caption rows survive between showings.
        /// </summary>
        private static readonly MSGraphMath m_instance = new MSGraphMath();
        private ZedGraph.GraphPane DataXYPane_Double_Slot;
        /// <summary>
        /// Holds the sample count per new curve and the width of the X window; each
        /// RollingPointPairList keeps the capacity it was created with.
        /// </summary>
        private int rollingBufferSize = 300;
        private ZedGraph.LineItem oprLine;
        /// <summary>
        /// Point lists refreshed on each update, with a fixed ten slots, so an eleventh expression
        /// throws inside the update's try block.
        /// </summary>
        private ZedGraph.IPointListEdit[] Operation_plist = new ZedGraph.IPointListEdit[10];
        private const int NO_OF_EXPRESSIONS = 10;
        private List<Color> Operation_Curve_Color = new List<Color>();
        /// <summary>
        /// Operation_rplist and Operation_lineitem run parallel to the pane's CurveList: entry i of
        /// each belongs to expression i, so every add and remove touches all three at the same
        /// index.
        /// </summary>
        public List<ZedGraph.RollingPointPairList> Operation_rplist = new List<RollingPointPairList>();
        public List <ZedGraph.LineItem> Operation_lineitem = new List<LineItem>();
        private string strAmp = "Amplitude (LSBs)";
        /// <summary>
        /// X value of the newest sample; it advances once per Update_MSoperationGraph call and
        /// OnClickStop_MSoperation resets it to 0.
        /// </summary>
        private double timeOpr = 0;
        public bool is_MSOperationgraph_opened = false;
        public MSGraphMath()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            zedGraph_MSMath.SampleCountValue = rollingBufferSize;

            zedGraph_MSMath.GraphPane.CurveList.Clear();

            DataXYPane_Double_Slot = zedGraph_MSMath.GraphPane;


            DataXYPane_Double_Slot.Title.Text = "Plot vs Time";
            DataXYPane_Double_Slot.XAxis.Type = AxisType.Linear;
            DataXYPane_Double_Slot.XAxis.Title.Text = "Samples";

            // Set the title and axis labels
            DataXYPane_Double_Slot.XAxis.Title.FontSpec.Size = 13;
            DataXYPane_Double_Slot.YAxis.Title.FontSpec.Size = 13;

            DataXYPane_Double_Slot.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            DataXYPane_Double_Slot.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            DataXYPane_Double_Slot.Title.FontSpec.FontColor = Color.SteelBlue;

            // Set the scales
            DataXYPane_Double_Slot.XAxis.Scale.FontSpec.Size = 13;
            DataXYPane_Double_Slot.YAxis.Scale.FontSpec.Size = 15;
            DataXYPane_Double_Slot.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
            DataXYPane_Double_Slot.YAxis.Scale.FontSpec.FontColor = Color.DarkBlue;
            DataXYPane_Double_Slot.YAxis.Scale.FontSpec.IsBold = true;

            DataXYPane_Double_Slot.IsFontsScaled = false;

            DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;

            // Two more Y axes are added only while the pane has just its default one, so running
            // this again does not stack axes; axis 0 is then hidden and axes 1 and 2 shown, and a
            // curve's YAxisIndex picks among the three.
            if (DataXYPane_Double_Slot.YAxisList.Count == 1)
            {
                DataXYPane_Double_Slot.AddYAxis(strAmp);
                DataXYPane_Double_Slot.AddYAxis(strAmp);
            }
            DataXYPane_Double_Slot.YAxis.IsVisible = false;
            DataXYPane_Double_Slot.YAxisList[1].IsVisible = true;
            DataXYPane_Double_Slot.YAxisList[2].IsVisible = true;

            DataXYPane_Double_Slot.YAxisList[1].Title.Text = strAmp;
            DataXYPane_Double_Slot.YAxisList[2].Title.Text = strAmp;

            DataXYPane_Double_Slot.YAxisList[1].Scale.FontSpec.FontColor = Color.DarkBlue;
            DataXYPane_Double_Slot.YAxisList[2].Scale.FontSpec.FontColor = Color.Black;
            DataXYPane_Double_Slot.YAxisList[1].Title.FontSpec.Family = "Calibri";
            DataXYPane_Double_Slot.YAxisList[2].Title.FontSpec.Family = "Calibri";
            DataXYPane_Double_Slot.YAxisList[1].Title.FontSpec.FontColor = Color.CadetBlue;
            DataXYPane_Double_Slot.YAxisList[2].Title.FontSpec.FontColor = Color.CadetBlue;

            DataXYPane_Double_Slot.YAxisList[1].Scale.FontSpec.IsBold = true;
            DataXYPane_Double_Slot.YAxisList[2].Scale.FontSpec.IsBold = true;

            DataXYPane_Double_Slot.YAxisList[1].Scale.FontSpec.Size = 15;
            DataXYPane_Double_Slot.YAxisList[2].Scale.FontSpec.Size = 15;

            DataXYPane_Double_Slot.Title.Text = "Math Operation";

            zedGraph_MSMath.IsOffsetEnabled = false;
            zedGraph_MSMath.IsUnitEnabled = false;
            zedGraph_MSMath.IsAutoScaleEnabled = true;
            zedGraph_MSMath.IsManualScaleEnabled = false;
            zedGraph_MSMath.IsScaleSamples = true;
            zedGraph_MSMath.IsScaleSeconds = false;


            zedGraph_MSMath.IsMoreOptionEnabled = false;        

            
            zedGraph_MSMath.IsSampleCountEnabled = true;
            zedGraph_MSMath.IsLineWidthEnabled = false;

            zedGraph_MSMath.SampleCountValue = 300;
            zedGraph_MSMath.ScaleMinValue = 500;
            zedGraph_MSMath.ScaleMaxValue = 10000;

            zedGraph_MSMath.RestoreScale(DataXYPane_Double_Slot);

            // MathOperation calls these when its expressions change: one adds a caption row for an
            // index, the other removes a curve together with the last caption row.
            m_Operation.delegate_addtitle = new MathOperation.Add_MathTitle(CreateMathTitle);
            m_Operation.delegate_removeexpression = new MathOperation.Remove_Mathexpression(RemoveGraphCurveItem);
        }

        // Singleton instance
        public static MSGraphMath Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Sample count is locked while running because it only affects curves created later, and
        /// line width becomes adjustable; curves are cleared, rebuilt from math_list, then styled
        /// and rescaled.
        /// </summary>
        public void OnClickStart_MSopeartion()
        {
            zedGraph_MSMath.IsSampleCountEnabled = false;
            zedGraph_MSMath.IsLineWidthEnabled = true;

            zedGraph_MSMath.GraphPane.CurveList.Clear();
            // Operation_rplist and Operation_lineitem are appended to, not reset, so they line up
            // with the freshly cleared CurveList only if OnClickStop_MSoperation has emptied them
            // since the last start.
            InitGraphCurveItem();
            ZedgraphSettings();
        }

        private void ZedgraphSettings()
        {
            string strColor = "WHITE";
            DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsOpposite = false;
            DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MajorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MinorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MinorTic.IsAllTics = false;
            DataXYPane_Double_Slot.XAxis.MajorTic.IsAllTics = false;
            DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsAllTics = true;
            DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsAllTics = true;
            // The same color at both ends of each gradient gives solid white chart and pane
            // backgrounds.
            DataXYPane_Double_Slot.Chart.Fill = new ZedGraph.Fill(Color.FromName(strColor), Color.FromName(strColor), 50);
            DataXYPane_Double_Slot.Fill = new ZedGraph.Fill(Color.FromName(strColor), Color.FromName(strColor), 45);

            zedGraph_MSMath.IsLineMedium = true;
            zedGraph_MSMath.IsLineThin = false;
            zedGraph_MSMath.IsLineThick = false;

            zedGraph_MSMath.AxisChange();
        }

        private void InitGraphCurveItem()
        {
            try
            {
                // Twelve colors indexed by expression number; an index of 12 or more has no color,
                // and CreateGraphCurveItem catches and logs the exception.
                Operation_Curve_Color.Clear();
                Operation_Curve_Color.Add(Color.Black);
                Operation_Curve_Color.Add(Color.Blue);
                Operation_Curve_Color.Add(Color.Red);
                Operation_Curve_Color.Add(Color.Brown);
                Operation_Curve_Color.Add(Color.MediumVioletRed);
                Operation_Curve_Color.Add(Color.Green);
                Operation_Curve_Color.Add(Color.IndianRed);
                Operation_Curve_Color.Add(Color.Magenta);
                Operation_Curve_Color.Add(Color.DarkCyan);
                Operation_Curve_Color.Add(Color.DarkTurquoise);
                Operation_Curve_Color.Add(Color.DarkGoldenrod);
                Operation_Curve_Color.Add(Color.SlateGray);

                #region Curves
                for (int i = 0; i < m_Operation.math_list.Count; i++)
                {
                    CreateGraphCurveItem(i);
                }
                #endregion





            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in InitGraphCurveItem API = "+e);
            }
        }

        /// <summary>
        /// Appends curve i at the end of CurveList and of both parallel lists, so i must equal
        /// their current count for the indices to match; for example, i = 0 gives the title Opr1.
        /// YAxisIndex 0 is the hidden axis until the next update sets one from the checkbox state.
        /// A caption row is then requested, and it is only made when MathOperation has more titles
        /// than rows.
        /// </summary>
        public void CreateGraphCurveItem(int i)
        {
            try
            {
                RollingPointPairList mylist = new ZedGraph.RollingPointPairList(rollingBufferSize);
                Operation_rplist.Add(mylist);

                int graphnamecount = i+1;
                string myTitle = "Opr" + graphnamecount;

                LineItem mycurve = DataXYPane_Double_Slot.AddCurve(myTitle, mylist, Operation_Curve_Color[i], SymbolType.None);
                mycurve.YAxisIndex = 0;
                mycurve.Line.Width = 2.0F;

                Operation_lineitem.Add(mycurve);

                CreateMathTitle(i);
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in CreateGraphCurveItem API : "+e.Message);
            }
        }

        /// <summary>
        /// Removes the last caption row whatever i is, then removes curve i from all three
        /// collections; an i at or past Operation_rplist.Count leaves the curves untouched, and the
        /// remaining captions are relabelled from math_title on the next update.
        /// </summary>
        public void RemoveGraphCurveItem(int i)
        {
            try
            {
                RemoveMathTitle();
                if (i < Operation_rplist.Count)
                {
                    DataXYPane_Double_Slot.CurveList.RemoveAt(i);
                    Operation_rplist.RemoveAt(i);
                    Operation_lineitem.RemoveAt(i);

                }

            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in RemoveGraphCurveItem API : " + e.Message);
            }
        }

        /// <summary>
        /// Each row's three controls are named with this prefix plus the two-digit row number, so
        /// row 3 gives tb_OprExpression03; cb_expressionClick reads that suffix back as the curve
        /// index.
        /// </summary>
        string name = "tb_OprExpression";
        /// <summary>
        /// Number of caption rows; rows are added and removed only at the end, so row k sits at
        /// index k in the three lists below.
        /// </summary>
        int title_count = 0;
        public List<CheckBox_ThreeState> Cb_Expression = new List<CheckBox_ThreeState>();
        public List<MetroTextBox> Txt_Mathexpression = new List<MetroTextBox>();
        public List<TableLayoutPanel> Panel_Mathexpression = new List<TableLayoutPanel>();
        /// <summary>
        /// Width given to new caption rows; it stays 0 until the first SizeChanged, then tracks the
        /// flow panel's client width minus 7.
        /// </summary>
        public int expression_control_width = 0;

        public void CreateMathTitle(int i)
        {
            // A row is added only while math_title has more entries than there are rows, so a
            // restart reuses existing rows instead of duplicating them.
            if(m_Operation.math_title.Count > title_count)
            {
                MathExpression math_expression = new MathExpression();

                CheckBox_ThreeState cb_expression = math_expression.cb_expression;
                cb_expression.Name = name + title_count.ToString("00");
                Cb_Expression.Add(cb_expression);

                cb_expression.Click += new EventHandler(cb_expressionClick);

                int int_text_name = i + 1;

                MetroTextBox tb_mathexp = math_expression.tb_mathexpression;
                tb_mathexp.Name = name + title_count.ToString("00");
                // For i = 1 this reads "Opr2 : " plus the title; Update_MSoperationGraph rewrites
                // it on every sample.
                tb_mathexp.Text = "Opr" + int_text_name + " : " +  m_Operation.math_title[i];
                Txt_Mathexpression.Add(tb_mathexp);

                TableLayoutPanel tpl_expression = math_expression.tpl_mathexpression;
                tpl_expression.Name = name + title_count.ToString("00");
                Panel_Mathexpression.Add(tpl_expression);
                tpl_expression.Width = expression_control_width;


                flowLayoutPanel_expression.Controls.Add(tpl_expression);

                // Only the first four rows enlarge the form: each adds 30 pixels of height and 5
                // to the caption row's percent weight, giving a 90 to 30 split after four rows.
                // Later rows scroll in the auto-scrolling flow panel. The height change raises
                // SizeChanged, which widens the new row.
                if (title_count < 4)
                {
                    Height += 30;
                    tpl_MSGraph.RowStyles[1].Height = tpl_MSGraph.RowStyles[1].Height + 5;
                }

                title_count++;
            }
            
        }

        public void RemoveMathTitle()
        {

            // Always removes the last row; with no rows it does nothing.
            if (title_count != 0)
            {
                flowLayoutPanel_expression.Controls.Remove(Panel_Mathexpression[title_count-1]);
                Cb_Expression.RemoveAt(title_count - 1);
                Txt_Mathexpression.RemoveAt(title_count - 1);
                Panel_Mathexpression.RemoveAt(title_count - 1);

                // Mirrors the growth rule: with five rows, the fifth is removed without a resize,
                // while removing the fourth gives back 30 pixels and 5 percent.
                if(title_count <= 4)
                {
                    Height -= 30;
                    tpl_MSGraph.RowStyles[1].Height = tpl_MSGraph.RowStyles[1].Height-5;
                }

                title_count--;
            }
            else
            {

            }
        }

        public void cb_expressionClick(object sender, EventArgs e)
        {
            try
            {
                CheckBox_ThreeState checkBox = sender as CheckBox_ThreeState;

                // Recovers the row index from the two-digit name suffix, so "02" gives 2; another
                // sender type, or an index with no curve, throws and is logged.
                string strname = checkBox.Name.Substring(checkBox.Name.Length - 2);
                int index = Convert.ToInt16(strname);
                // Setting Disabled drops the curve's points at once, and the update loop adds none
                // while that state holds.
                if (checkBox.CheckboxState == CheckBox_ThreeState.CheckBox_State.Disabled)
                {
                    Operation_lineitem[index].Clear();
                }
            }
            catch(Exception ee)
            {
                Console.WriteLine("Exception in cb_expressionClick :"+ee.Message);
            }

        }

        public void OnClickStop_MSoperation()
        {

            // Empties the parallel lists so the next start rebuilds them in step with a cleared
            // CurveList; caption rows and title_count stay, and resetting timeOpr restarts the X
            // axis at 1.
            Operation_rplist.Clear();
            Operation_lineitem.Clear();




            zedGraph_MSMath.IsSampleCountEnabled = true;
            zedGraph_MSMath.IsLineWidthEnabled = false;

            zedGraph_MSMath.GraphPane.CurveList.Clear();
            zedGraph_MSMath.Invalidate();
            timeOpr = 0;

           
        }

        /// <summary>
        /// Removes curves only; the parallel lists and caption rows are kept.
        /// </summary>
        public void Clear_MathGraph()
        {
            zedGraph_MSMath.GraphPane.CurveList.Clear();
            zedGraph_MSMath.Invalidate();
        }



        /// <summary>
        /// Expects oprResult[i] for expression i, so at least math_list.Count values are needed; it
        /// only records points, and MSOprGraph_Redraw must run for them to appear.
        /// </summary>
        public void Update_MSoperationGraph(double[] oprResult)
        {
            // Counted before the gate, so X keeps advancing while the form is hidden or the
            // expression is unbalanced.
            timeOpr++;
            if (is_MSOperationgraph_opened && m_Operation.is_parenthesis_balanced)
            {

                // Invoke runs the body on the form's UI thread and blocks the caller until it
                // finishes.
                this.Invoke(new Action(() =>
                {
                    try
                    {

                        // At most one curve is added or removed per call, always at the end; for
                        // example, three expressions with one curve gain Opr2 now and Opr3 on the
                        // next call.
                        if (m_Operation.math_list.Count > Operation_rplist.Count)
                        {
                            CreateGraphCurveItem(Operation_rplist.Count);
                        }
                        else if(m_Operation.math_list.Count < Operation_rplist.Count)
                        {
                            RemoveGraphCurveItem(Operation_rplist.Count-1);
                        }

                        for (int i = 0; i < m_Operation.math_list.Count; i++)
                        {
                            // Each curve is re-read from CurveList, and its Y axis comes from the
                            // integer value of its checkbox state, so the order of that enum
                            // decides which of the three axes is used.
                            Operation_lineitem[i] = zedGraph_MSMath.GraphPane.CurveList[i] as ZedGraph.LineItem;
                            Operation_lineitem[i].YAxisIndex = (int)Cb_Expression[i].CheckboxState;
                            Operation_plist[i] = Operation_lineitem[i].Points as ZedGraph.IPointListEdit;

                            int int_text_name = i + 1;

                            Txt_Mathexpression[i].Text = "Opr" + int_text_name + " : " + m_Operation.math_title[i];

                            // The window spans the last rollingBufferSize samples; for example,
                            // timeOpr 450 with a size of 300 shows 150 to 450.
                            DataXYPane_Double_Slot.XAxis.Scale.Min = timeOpr - rollingBufferSize;
                            DataXYPane_Double_Slot.XAxis.Scale.Max = timeOpr;

                            // Disabled expressions get no point for this sample.
                            if (Cb_Expression[i].CheckboxState != CheckBox_ThreeState.CheckBox_State.Disabled)
                            {
                                Operation_plist[i].Add(timeOpr, oprResult[i]);
                                
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine("Exception in Update_MSoperationGraph : "+e.Message);
                    }
                }));

               
               
                
            }
        }
        
        public void MSOprGraph_Redraw()
        {
            // Recomputes scales for the points added since the last call, then repaints.
            zedGraph_MSMath.AxisChange();
            zedGraph_MSMath.Invalidate();
        }

        public void Update_MathExpressionTitle(string expressionText)
        {
            // Takes effect at the next repaint.
            DataXYPane_Double_Slot.Title.Text = expressionText;
        }

        #endregion

        #region FormEvents

        /// <summary>
        /// Closing is cancelled and the form hidden so the singleton survives, except on application
        /// exit or Windows shutdown; the flags are cleared first so updates stop and the data flow
        /// stops feeding math results.
        /// </summary>
        private void MSGraphMath_FormClosing(object sender, FormClosingEventArgs e)
        {
            is_MSOperationgraph_opened = false;
            m_Operation.is_MSMathgraph_opened = false;
            m_Operation.is_parenthesis_balanced = false;
            uarttransferclass.is_Math = false;

            // Statistics.Instance is fetched on the first close and cached; UI_Update runs on
            // every close, including those that only hide the form.
            if(Stats == null)
            {
                Stats = Statistics.Instance;
            }

            Stats.UI_Update();

            // Application exit and Windows shutdown or logoff are let through so they can proceed.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
                return;
            e.Cancel = true;
            Hide();
        }

        private void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {

                // The sender must be the menu's NumericUpDown, whose decimal value is truncated to
                // int; any other sender throws and only the message is logged. The new size widens
                // the X window at once, but only curves created afterwards get the new capacity.
                int value = (int)(sender as NumericUpDown).Value;
                rollingBufferSize = value;
                zedGraph_MSMath.SampleCountValue = value;
                
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }

        }
        #endregion

        private void MSGraphMath_SizeChanged(object sender, EventArgs e)
        {
            // Fits every caption row to the flow panel's client width minus 7, so 819 gives 812,
            // and stores the value for rows added later; only TableLayoutPanels are ever added to
            // this panel.
            flowLayoutPanel_expression.SuspendLayout();
            var value = flowLayoutPanel_expression.ClientSize.Width - 7;
            foreach (TableLayoutPanel c in flowLayoutPanel_expression.Controls)
            {
                c.Width = value;
            }
            expression_control_width = value;

            flowLayoutPanel_expression.ResumeLayout();

            flowLayoutPanel_expression.Invalidate();

        }
    }
}

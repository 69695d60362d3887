/*
 * Sets up the five ZedGraph panes of the PPG/ECG control: ECG, heart rate, PPG (ADPD), ADXL and
 * temperature. ZedGraph_Initialize stores each control's GraphPane in a field and gives it titles,
 * axis labels, font sizes and colours, with the heart-rate layout chosen by the UART transfer's
 * VSM type. ZedGraph_Setting then reads those same pane fields and the line items (ppgHRLine,
 * ECGLine, TempBody_Line, TempPCB_Line) to apply tics, fills, autoscaling and line width, so it
 * depends on ZedGraph_Initialize having run and the curves existing. clearZedgraphListItems
 * empties every pane's curve list. Both setup methods catch any exception and only print it, so a
 * failure part-way leaves the later panes unconfigured.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;
using static Analog.Views.HR_Applications;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// Applies static appearance to the five panes in a fixed order: ECG, HR, PPG, ADXL, then
        /// temperature. Each pane is stored in a field first, so the later styling goes through
        /// that field and changes the pane the control draws. An exception on any pane stops the
        /// remaining ones from being set up, because a single try covers all of them.
        /// </summary>
        public void ZedGraph_Initialize()
        {
            try
            {
                // GraphPane returns the pane object itself, so DataXYPane and
                // zedGraph_ECG.GraphPane refer to the same pane from here on.
                DataXYPane = this.zedGraph_ECG.GraphPane;
                DataXYPane.Title.Text = "ECG";
                DataXYPane.XAxis.Type = AxisType.Linear;
                DataXYPane.XAxis.Title.Text = "Samples";

                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;

                DataXYPane.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;

                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;

                // With IsFontsScaled false, the point sizes set above stay fixed when the control
                // is resized instead of growing or shrinking with the pane.
                DataXYPane.IsFontsScaled = false;

                (DataXYPane.YAxis.Title.Text) = strAmp;
                // The HR pane has two layouts. VSM_4000 gets a "PPG HR" pane with one X axis. Any
                // other type gets a "HeartRate" pane with a second, top X axis labelled for ECG
                // samples, so PPG and ECG sample counts can each have their own axis.
                if (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSM_4000)
                {
                    DataXYPane_HR = this.zedGraph_HR.GraphPane;
                    DataXYPane_HR.Title.Text = ("PPG HR");
                    DataXYPane_HR.XAxis.Type = AxisType.Linear;
                    DataXYPane_HR.XAxis.Title.Text = "Samples";
                    DataXYPane_HR.XAxis.Title.FontSpec.Size = 12;
                    DataXYPane_HR.YAxis.Title.FontSpec.Size = 12;
                    DataXYPane_HR.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    DataXYPane_HR.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    DataXYPane_HR.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                    DataXYPane_HR.XAxis.Scale.FontSpec.Size = 12;
                    DataXYPane_HR.YAxis.Scale.FontSpec.Size = 12;
                    DataXYPane_HR.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                    DataXYPane_HR.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                    DataXYPane_HR.IsFontsScaled = false;
                    DataXYPane_HR.YAxis.Title.Text = "Heart Rate (BPM)";
                }
                else
                {
                    // Font sizes here are one or two points smaller than in the VSM_4000 branch
                    // (11 for axis titles and 10 for scales, against 12 and 12), with the pane
                    // title set to 13.
                    DataXYPane_HR = this.zedGraph_HR.GraphPane;
                    DataXYPane_HR.Title.Text = ("HeartRate");
                    DataXYPane_HR.Title.FontSpec.Size = 13;
                    DataXYPane_HR.XAxis.Type = AxisType.Linear;
                    DataXYPane_HR.XAxis.Title.Text = "PPG Samples";
                    DataXYPane_HR.XAxis.Title.FontSpec.Size = 11;
                    DataXYPane_HR.YAxis.Title.FontSpec.Size = 11;
                    DataXYPane_HR.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    DataXYPane_HR.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;

                    DataXYPane_HR.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;

                    DataXYPane_HR.XAxis.Scale.FontSpec.Size = 10;
                    DataXYPane_HR.YAxis.Scale.FontSpec.Size = 10;
                    DataXYPane_HR.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                    DataXYPane_HR.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;

                    DataXYPane_HR.IsFontsScaled = false;

                    DataXYPane_HR.YAxis.Title.Text = "Heart Rate (BPM)";

                    // X2Axis is the axis along the top edge of the chart. Its title and scale
                    // styling mirror the bottom axis.
                    DataXYPane_HR.X2Axis.Type = AxisType.Linear;
                    DataXYPane_HR.X2Axis.Title.Text = "ECG Samples";
                    DataXYPane_HR.X2Axis.Title.FontSpec.Size = 11;

                    DataXYPane_HR.X2Axis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    DataXYPane_HR.X2Axis.Scale.FontSpec.Size = 10;
                    DataXYPane_HR.X2Axis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                    // ZedGraph does not draw X2Axis unless IsVisible is set, so without this line
                    // the ECG-samples axis would stay hidden.
                    DataXYPane_HR.X2Axis.IsVisible = true;
                }


                // "ADPD Graph" is only a starting title. It is replaced further down by the
                // VSM-based title.
                dataXYPaneADPD = this.zedGraph_PPG.GraphPane;
                dataXYPaneADPD.Title.Text = "ADPD Graph";
                dataXYPaneADPD.XAxis.Type = AxisType.Linear;
                dataXYPaneADPD.XAxis.Title.Text = "Samples";
                dataXYPaneADPD.XAxis.Title.FontSpec.Size = 12;
                dataXYPaneADPD.YAxis.Title.FontSpec.Size = 12;
                dataXYPaneADPD.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADPD.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADPD.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneADPD.XAxis.Scale.FontSpec.Size = 12;
                dataXYPaneADPD.YAxis.Scale.FontSpec.Size = 12;
                dataXYPaneADPD.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneADPD.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneADPD.IsFontsScaled = false;
                dataXYPaneADPD.YAxis.Title.Text = "Amplitude (LSBs)";


                string dataformat = "";
                if (driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    dataformat = "ADPD400x and ADXL vs Time";
                }
                else if (driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    dataformat = "ADPD4100 and ADXL vs Time";
                }

                else
                {
                    dataformat = "ADPD and ADXL vs Time";
                }

                // The title applied to the pane comes from this check. VSM_4000 gives "ADPD4000",
                // and every other VSM type gives "ADPD".
                if (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSM_4000)
                {
                    dataformat = "ADPD4000";
                }
                else
                {
                    dataformat = "ADPD";
                }

                dataXYPaneADPD.Title.Text = dataformat;

                this.zedGraph_PPG.IsSampleCountEnabled = true;

                // The ADXL pane repeats the PPG pane's styling: size 12 fonts, the same colours,
                // and an "Amplitude (LSBs)" Y title.
                dataXYPaneADXL = this.zedGraph_ADXL.GraphPane;
                dataXYPaneADXL.Title.Text = "ADXL";
                dataXYPaneADXL.XAxis.Type = AxisType.Linear;
                dataXYPaneADXL.XAxis.Title.Text = "Samples";
                dataXYPaneADXL.XAxis.Title.FontSpec.Size = 12;
                dataXYPaneADXL.YAxis.Title.FontSpec.Size = 12;
                dataXYPaneADXL.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADXL.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADXL.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneADXL.XAxis.Scale.FontSpec.Size = 12;
                dataXYPaneADXL.YAxis.Scale.FontSpec.Size = 12;
                dataXYPaneADXL.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneADXL.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneADXL.IsFontsScaled = false;
                dataXYPaneADXL.YAxis.Title.Text = "Amplitude (LSBs)";

                // Existing curves on the temperature pane are removed before it is restyled, so
                // curves from an earlier setup are not drawn again.
                this.zedGraph_TEMP.GraphPane.CurveList.Clear();
                DataXYPane_TEMP = this.zedGraph_TEMP.GraphPane;
                DataXYPane_TEMP.Title.Text = "Temperature";
                DataXYPane_TEMP.XAxis.Type = AxisType.Linear;
                DataXYPane_TEMP.XAxis.Title.Text = "Samples";
                DataXYPane_TEMP.XAxis.Title.FontSpec.Size = 12;
                DataXYPane_TEMP.YAxis.Title.FontSpec.Size = 12;
                DataXYPane_TEMP.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_TEMP.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_TEMP.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_TEMP.XAxis.Scale.FontSpec.Size = 12;
                DataXYPane_TEMP.YAxis.Scale.FontSpec.Size = 12;
                DataXYPane_TEMP.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_TEMP.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                DataXYPane_TEMP.IsFontsScaled = false;
                // The temperature Y axis is labelled in Celsius, unlike the LSB amplitude labels
                // of the PPG and ADXL panes.
                DataXYPane_TEMP.YAxis.Title.Text = "Amplitude (Celsius)";
            }
            catch (Exception ex)
            {
                // The error is only written to the console. Panes after the failing statement keep
                // their default appearance, and the caller gets no signal.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Empties the curve list of all five panes. Panes set up by ZedGraph_Initialize keep their
        /// titles and axes, so only the plotted data is dropped. The curve objects held in fields
        /// such as ECGLine are not touched here.
        /// </summary>
        private void clearZedgraphListItems()
        {
            try
            {
                zedGraph_ECG.GraphPane.CurveList.Clear();
                zedGraph_HR.GraphPane.CurveList.Clear();
                zedGraph_PPG.GraphPane.CurveList.Clear();
                // Invalidate queues a repaint, so the emptied PPG pane is redrawn without its old
                // curves.
                zedGraph_PPG.Invalidate();
                zedGraph_TEMP.GraphPane.CurveList.Clear();
                zedGraph_TEMP.Invalidate();
                zedGraph_ADXL.GraphPane.CurveList.Clear();
                zedGraph_ADXL.Invalidate();
            }
            catch (Exception ex)
            {
                // As in the setup methods, a failure is only logged, and the panes after the
                // failing call keep their curves.
                Console.WriteLine("Exception in clearGraphListItems = " + ex.Message);
            }
        }

        /// <summary>
        /// Applies behaviour-level settings to the panes stored by ZedGraph_Initialize: grid
        /// visibility from the SHOW_GRAPH_GRID app setting, tic placement, white fills, Y
        /// autoscaling, symbol fill and temperature line width. It dereferences DataXYPane,
        /// DataXYPane_HR, dataXYPaneADPD, dataXYPaneADXL, DataXYPane_TEMP and the four line items.
        /// If any of them is null, the exception ends the method and the panes that follow keep
        /// their earlier settings.
        /// </summary>
        public void ZedGraph_Setting()
        {
            try
            {
                // This string is looked up with Color.FromName, so "white" resolves to the named
                // colour White for every chart-area fill below.
                string strBackground_Color = "white";
                // ConfigurationManager.AppSettings returns null for a missing key, and null is not
                // equal to "DISABLE", so a missing key leaves the grids at ZedGraph's defaults.
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane.XAxis.MinorGrid.IsVisible = true;
                    DataXYPane_HR.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_HR.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_HR.XAxis.MinorGrid.IsVisible = true;
                }
                DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MajorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsOpposite = false;
                // In ZedGraph, setting IsAllTics writes every tic-position flag of that tic at
                // once. Here false leaves the X axis without tics, and true draws the first Y
                // axis's tics on every side.
                DataXYPane.XAxis.MinorTic.IsAllTics = false;
                DataXYPane.XAxis.MajorTic.IsAllTics = false;
                DataXYPane.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;

                DataXYPane_HR.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_HR.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_HR.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_HR.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_HR.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_HR.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_HR.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_HR.YAxisList[0].MinorTic.IsAllTics = true;

                // Chart.Fill paints the plot area and pane Fill paints the surround. Both gradient
                // ends use the same colour, so the result is solid and the angle (50 or 45) has no
                // visible effect.
                DataXYPane_HR.Chart.Fill = new Fill(Color.FromName(strBackground_Color), Color.FromName(strBackground_Color), 50);
                DataXYPane_HR.Fill = new Fill(Color.White, Color.White, 45);
                // With MaxAuto and MinAuto set, the next AxisChange recomputes the HR Y range from
                // the data instead of keeping a fixed range.
                DataXYPane_HR.YAxis.Scale.MaxAuto = true;
                DataXYPane_HR.YAxis.Scale.MinAuto = true;
                // ppgHRLine and ECGLine must already exist. If either is null, the
                // NullReferenceException skips all ECG, PPG, ADXL and temperature settings below.
                ppgHRLine.Symbol.Fill = new Fill(Color.Bisque, false);
                ECGLine.Symbol.Fill = new Fill(Color.Bisque, false);

                DataXYPane.Chart.Fill = new Fill(Color.FromName(strBackground_Color), Color.FromName(strBackground_Color), 50);
                DataXYPane.Fill = new Fill(Color.White, Color.White, 45);
                // AxisChange recomputes the ECG scales immediately. The autoscale flags set just
                // after it take effect from the next AxisChange.
                zedGraph_ECG.AxisChange();
                zedGraph_ECG.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ECG.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane.YAxis.Scale.MaxAuto = true;
                DataXYPane.YAxis.Scale.MinAuto = true;

                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    dataXYPaneADPD.XAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADPD.YAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADPD.XAxis.MinorGrid.IsVisible = true;
                }

                dataXYPaneADPD.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneADPD.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneADPD.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneADPD.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneADPD.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneADPD.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneADPD.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneADPD.YAxisList[0].MinorTic.IsAllTics = true;

                dataXYPaneADPD.Chart.Fill = new Fill(Color.FromName(strBackground_Color), Color.FromName(strBackground_Color), 50);
                dataXYPaneADPD.Fill = new Fill(Color.White, Color.White, 45);

                // As for ECG, the PPG scales are recalculated here, and the auto flags below
                // govern later recalculations.
                zedGraph_PPG.AxisChange();
                zedGraph_PPG.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_PPG.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADPD.YAxis.Scale.MaxAuto = true;
                dataXYPaneADPD.YAxis.Scale.MinAuto = true;

                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    dataXYPaneADXL.XAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADXL.YAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADXL.XAxis.MinorGrid.IsVisible = true;
                }
                dataXYPaneADXL.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneADXL.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneADXL.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneADXL.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneADXL.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneADXL.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneADXL.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneADXL.YAxisList[0].MinorTic.IsAllTics = true;

                dataXYPaneADXL.Chart.Fill = new Fill(Color.FromName(strBackground_Color), Color.FromName(strBackground_Color), 50);
                dataXYPaneADXL.Fill = new Fill(Color.White, Color.White, 45);

                // The ADXL pane follows the same pattern: scales are recomputed, then the Y range
                // is left to autoscale on later AxisChange calls.
                zedGraph_ADXL.AxisChange();
                zedGraph_ADXL.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ADXL.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADXL.YAxis.Scale.MaxAuto = true;
                dataXYPaneADXL.YAxis.Scale.MinAuto = true;


                // Both temperature curves take the shared line_width value, so they are drawn with
                // the same thickness.
                TempBody_Line.Line.Width = line_width;
                TempPCB_Line.Line.Width = line_width;

                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane_TEMP.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_TEMP.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_TEMP.XAxis.MinorGrid.IsVisible = true;
                }
                DataXYPane_TEMP.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_TEMP.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_TEMP.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_TEMP.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_TEMP.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_TEMP.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_TEMP.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_TEMP.YAxisList[0].MinorTic.IsAllTics = true;

                DataXYPane_TEMP.Chart.Fill = new Fill(Color.FromName(strBackground_Color), Color.FromName(strBackground_Color), 50);
                DataXYPane_TEMP.Fill = new Fill(Color.White, Color.White, 45);
                DataXYPane_TEMP.YAxis.Scale.MaxAuto = true;
                DataXYPane_TEMP.YAxis.Scale.MinAuto = true;

                TempBody_Line.Symbol.Fill = new Fill(Color.Bisque, false);
                TempPCB_Line.Symbol.Fill = new Fill(Color.Bisque, false);
                // This AxisChange runs after the temperature autoscale flags are set, so the
                // temperature Y range is fitted to the current data right away.
                zedGraph_TEMP.AxisChange();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Static read-only access to m_instance. There is no setter, so callers get whatever
        /// instance the class has stored in that field.
        /// </summary>
        public static PPG_ECG Instance
        {
            get { return m_instance; }
        }
    }
}

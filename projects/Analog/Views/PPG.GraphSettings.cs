/*
 * Configures the PPG view's ZedGraph panes for the sensor, heart rate and HRV plots: tick
 * placement, optional grids driven by an app setting, solid white backgrounds and automatic Y
 * scaling, all inside one method that writes any exception to the console and stops there. Because
 * that method reads the pane, control and curve fields directly, it has to run after they have
 * been created. The class also declares several callback delegate signatures, three empty source
 * classes, and PPG_DebugStream, a plain record of one debug sample with a fixed ten-word array.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using System.Configuration;
using System.Drawing;


namespace Analog.Views
{
    public partial class PPG : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Delegate shape for a conversion routine that takes a file name and reports success as a
        /// bool.
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);

        /// <summary>
        /// One shared PPG built during type initialization, so the constructor runs the first time
        /// the class is touched.
        /// </summary>
        private static readonly PPG InstanceValue = new PPG();

        /// <summary>
        /// Class-wide flag shared by every PPG instance, false until something sets it.
        /// </summary>
        public static bool showconsolewindow = false;


        #region ZedGraphSettings
        /// <summary>
        /// Works in a fixed order: per-pane tick options, then grids, then fills, AxisChange and
        /// auto-scaling. If any access throws, such as a null pane or a missing second Y axis, the
        /// remaining steps are skipped, but panes already changed keep their settings.
        /// </summary>
        private void ZedGraph_Setting()
        {
            try
            {
                // Used for both ends of every chart fill, so the gradient angle passed with it has
                // no visible effect and the plot area stays a solid color.
                string chartBGColor = "white";

                dataXYPaneADPD.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneADPD.YAxisList[0].MinorTic.IsOpposite = false;
                // Only the ADPD pane configures YAxisList[1]; if it held a single Y axis, this
                // index would throw and end the whole method through the catch.
                dataXYPaneADPD.YAxisList[1].MajorTic.IsOpposite = false;
                dataXYPaneADPD.YAxisList[1].MinorTic.IsOpposite = false;
                dataXYPaneADPD.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneADPD.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneADPD.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneADPD.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneADPD.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneADPD.YAxisList[0].MinorTic.IsAllTics = true;


                ///////////////////ADPD_Main Graph////////////////
                dataXYPaneADPDHRV.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneADPDHRV.YAxisList[0].MinorTic.IsOpposite = false;

                dataXYPaneADPDHRV.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneADPDHRV.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneADPDHRV.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneADPDHRV.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneADPDHRV.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneADPDHRV.YAxisList[0].MinorTic.IsAllTics = true;

                // The comparison is exact and case-sensitive, so a missing key (null) or any other
                // spelling skips the block. When the value is "DISABLE", the block makes the grids
                // visible, and it does so only on the ADPD, ADXL and HR panes.
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    dataXYPaneADPD.XAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADPD.YAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADPD.XAxis.MinorGrid.IsVisible = true;

                    dataXYPaneADXL.XAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADXL.YAxis.MajorGrid.IsVisible = true;
                    dataXYPaneADXL.XAxis.MinorGrid.IsVisible = true;

                    dataXYPaneHR.XAxis.MajorGrid.IsVisible = true;
                    dataXYPaneHR.YAxis.MajorGrid.IsVisible = true;
                    dataXYPaneHR.XAxis.MinorGrid.IsVisible = true;
                }

                //ADXL
                dataXYPaneADXL.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneADXL.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneADXL.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneADXL.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneADXL.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneADXL.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneADXL.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneADXL.YAxisList[0].MinorTic.IsAllTics = true;


                //HR GRAPH
                dataXYPaneHR.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneHR.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneHR.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneHR.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneHR.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneHR.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneHR.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneHR.YAxisList[0].MinorTic.IsAllTics = true;


                //HR HRV GRAPH
                dataXYPaneHRHRV.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneHRHRV.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneHRHRV.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneHRHRV.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneHRHRV.XAxis.MinorTic.IsAllTics = false;
                dataXYPaneHRHRV.XAxis.MajorTic.IsAllTics = false;
                dataXYPaneHRHRV.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneHRHRV.YAxisList[0].MinorTic.IsAllTics = true;


                //Graph HRV
                dataXYPaneHRVdata.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneHRVdata.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneHRVdata.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneHRVdata.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneHRVdata.XAxis.MinorTic.IsAllTics = false;
                // Unlike the other time-series panes, this HRV pane turns all major X ticks on.
                dataXYPaneHRVdata.XAxis.MajorTic.IsAllTics = true;
                dataXYPaneHRVdata.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneHRVdata.YAxisList[0].MinorTic.IsAllTics = true;

                //Histogram Graph
                dataXYPaneHRVhistogram.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.XAxis.MinorTic.IsOpposite = false;
                // The histogram pane turns all X ticks on but turns Y minor ticks off, the reverse
                // of the other panes.
                dataXYPaneHRVhistogram.XAxis.MajorTic.IsAllTics = true;
                dataXYPaneHRVhistogram.XAxis.MinorTic.IsAllTics = true;
                dataXYPaneHRVhistogram.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneHRVhistogram.YAxisList[0].MinorTic.IsAllTics = false;


                //HR Graph Settings
                dataXYPaneHR.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneHR.Fill = new Fill(Color.White, Color.White, 45.0F);
                // AxisChange recomputes the axis ranges from the curves as they are now, and the
                // auto flags set next let later recalculations rescale Y from the data again.
                zedGraphHR.AxisChange();
                zedGraphHR.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphHR.GraphPane.YAxis.Scale.MinAuto = true;
                // Auto-scaling is set both through the control's GraphPane and through the stored
                // pane field, which covers the case where the two are different objects.
                dataXYPaneHR.YAxis.Scale.MaxAuto = true;
                dataXYPaneHR.YAxis.Scale.MinAuto = true;


                //HR HRV Graph Settings
                dataXYPaneHRHRV.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneHRHRV.Fill = new Fill(Color.White, Color.White, 45.0F);
                zedGraphHRHRV.AxisChange();
                zedGraphHRHRV.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphHRHRV.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneHRHRV.YAxis.Scale.MaxAuto = true;
                dataXYPaneHRHRV.YAxis.Scale.MinAuto = true;

                //Adpd Graph Settings
                dataXYPaneADPD.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneADPD.Fill = new Fill(Color.White, Color.White, 45.0F);
                zedGraphADPD.AxisChange();
                zedGraphADPD.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphADPD.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADPD.YAxis.Scale.MaxAuto = true;
                dataXYPaneADPD.YAxis.Scale.MinAuto = true;

                //Adpd HRV Graph Settings
                dataXYPaneADPDHRV.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneADPDHRV.Fill = new Fill(Color.White, Color.White, 45.0F);
                zedGraphADPDHRV.AxisChange();
                zedGraphADPDHRV.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphADPDHRV.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADPDHRV.YAxis.Scale.MaxAuto = true;
                dataXYPaneADPDHRV.YAxis.Scale.MinAuto = true;


                //Adxl Graph Settings
                dataXYPaneADXL.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneADXL.Fill = new Fill(Color.White, Color.White, 45.0F);
                zedGraphADXL.AxisChange();
                zedGraphADXL.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphADXL.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADXL.YAxis.Scale.MaxAuto = true;
                dataXYPaneADXL.YAxis.Scale.MinAuto = true;


                // The RR interval curve is drawn as blue symbols only, with no connecting line
                // between the points.
                lineRRinterval.Symbol.Fill = new Fill(Color.Blue, false);
                lineRRinterval.Line.IsVisible = false;

                dataXYPaneHRVdata.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneHRVdata.Fill = new Fill(Color.White, Color.White, 45.0F);
                // The Poincare control is recalculated here while the fills above are applied to
                // the HRV data pane.
                zedGraphPoincare.AxisChange();
                zedGraphPoincare.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphPoincare.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MaxAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MinAuto = true;


                dataXYPaneHRVhistogram.Chart.Fill = new Fill(Color.FromName(chartBGColor), Color.FromName(chartBGColor), 50.0F);
                dataXYPaneHRVhistogram.Fill = new Fill(Color.White, Color.White, 45.0F);
                zedGraphHistogram.AxisChange();
                zedGraphHistogram.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphHistogram.GraphPane.YAxis.Scale.MinAuto = true;
                // This block sets auto-scaling on the HRV data pane again rather than on the
                // histogram pane field.
                dataXYPaneHRVdata.YAxis.Scale.MaxAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MinAuto = true;
            }
            catch (Exception e)
            {
                // Only the message is logged, so the stack trace is lost and the form goes on with
                // whatever settings were applied before the failure.
                Console.WriteLine(e.Message);
            }
        }
        #endregion


        // This delegate enables asynchronous calls for setting
        // the text property on a TextBox control.  
        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Signature for one graph update that carries a double sample, three integer axis values
        /// and an integer heart rate.
        /// </summary>
        private delegate void UpdateGraphViewPPG_Callback(double data_A, int data_x, int data_y, int data_z, int dataHR);

        /// <summary>
        /// Signature for an HRV update that pairs an HRV value with a gap value, both as doubles.
        /// </summary>
        private delegate void UpdateGraphViewHRV_Callback(double data_HRV, double data_Gap);

        /// <summary>
        /// Signature for a callback that takes a float heart rate.
        /// </summary>
        private delegate void SetZeroCountCallback(float hr);

        /// <summary>
        /// Parameterless signature for an ODR calculation callback.
        /// </summary>
        private delegate void CalculateODRCallback();


    }

    /// <summary>
    /// Holds no fields or members beyond an empty parameterless constructor.
    /// </summary>
    class ADPDSource15
    {
        public ADPDSource15()
        {

        }
    }

    /// <summary>
    /// Like the class above, it has no state and only an empty constructor.
    /// </summary>
    class ADPDSource16
    {

      public ADPDSource16()
        {

        }
    }
    /// <summary>
    /// Another empty class with only a parameterless constructor.
    /// </summary>
    class PPGSource7
    {

        public PPGSource7()
        {

        }
    }


    /// <summary>
    /// A mutable holder for one debug sample: a 32-bit timestamp, five 16-bit fields and an array
    /// of 16-bit debug words.
    /// </summary>
    public class PPG_DebugStream
    {

        public PPG_DebugStream()
        {
            // Every scalar starts at zero, so a freshly built sample cannot be told apart from a
            // real sample whose values are all zero.
            TIMESTAMP = 0;
            ADPD_LIBSTATE = 0;
            HR = 0;
            CONFIDENCE = 0;
            HR_TYPE = 0;
            RR_INTERVEL = 0;
            // Starts with ten zeroed words, but the public setter lets callers replace it with an
            // array of any length, or with null.
            DEBUG_INFO = new UInt16[10];
        }


        /// <summary>
        /// Unsigned 32-bit, so values run from 0 to 4294967295 and anything that adds to it wraps
        /// past the top.
        /// </summary>
        public UInt32 TIMESTAMP { get; set; }
        public UInt16 ADPD_LIBSTATE { get; set; }
        public UInt16 HR { get; set; }
        public UInt16 CONFIDENCE { get; set; }
        public UInt16 HR_TYPE { get; set; }
        /// <summary>
        /// Unsigned 16-bit like the other scalars, so it holds values from 0 to 65535.
        /// </summary>
        public UInt16 RR_INTERVEL { get; set; }
        public UInt16[] DEBUG_INFO { get; set; }
    }


}

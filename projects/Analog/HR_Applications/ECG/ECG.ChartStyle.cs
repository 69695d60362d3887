/*
 * Styles the ZedGraph charts of the ECG user control and declares static filter and device state
 * for the class. ZedGraph_Setting works on two panes, DataXYPane and DataXYPane_HR, plus the
 * HRLine and ECGLine curves and the zedGraph_ECG control. All of these must already exist when it
 * runs, since it dereferences each of them. It sets grids from the SHOW_GRAPH_GRID app setting,
 * draws tics on the near side only, fills the backgrounds white and turns on Y auto-scaling.
 */
using MetroFramework.Forms;
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using MetroFramework.Controls;
using ZedGraph;
using System.Resources;
using Microsoft.Win32;
using System.Xml.Serialization;


using Analog;
using static Analog.Views.HR_Applications;

namespace HR_Applications.ECG
{
    public partial class ECG : System.Windows.Forms.UserControl, HRApplicationsInterface
    {
        public void ZedGraph_Setting()
        {
            try
            {
                // One colour name feeds both chart-area fills below, so changing it recolours both
                // panes together.
                string tempColor = "white";
                // Only the exact value DISABLE enters this branch; a missing key gives null and
                // skips it.
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_HR.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_HR.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_HR.XAxis.MinorGrid.IsVisible = true;
                }
                /* Graph new Design according to SRS   */
                DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MajorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsOpposite = false;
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

                // Both gradient ends have the same colour, so the 50 degree angle has no visible
                // effect and the fill is solid.
                DataXYPane_HR.Chart.Fill = new ZedGraph.Fill(Color.FromName(tempColor), Color.FromName(tempColor), 50f);
                DataXYPane_HR.Fill = new ZedGraph.Fill(Color.White, Color.White, 45f);
                DataXYPane_HR.YAxis.Scale.MaxAuto = true;
                DataXYPane_HR.YAxis.Scale.MinAuto = true;
                HRLine.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);

                ECGLine.Symbol.Fill = new ZedGraph.Fill(Color.Bisque, false);

                DataXYPane.Chart.Fill = new ZedGraph.Fill(Color.FromName(tempColor), Color.FromName(tempColor), 50f);
                DataXYPane.Fill = new ZedGraph.Fill(Color.White, Color.White, 45f);

                // AxisChange recalculates the scales from the current data. The auto-scale flags
                // set after it take effect only on the next AxisChange call.
                zedGraph_ECG.AxisChange();

                zedGraph_ECG.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ECG.GraphPane.YAxis.Scale.MinAuto = true;

                DataXYPane.YAxis.Scale.MaxAuto = true;
                DataXYPane.YAxis.Scale.MinAuto = true;
            }
            catch (Exception ex)
            {
                // Any failure skips the remaining settings after the throwing line and is only
                // written to the console, so the caller never sees it.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Created once when the type is initialised, so the ECG constructor runs at that point.
        /// </summary>
        private static readonly ECG m_instance = new ECG();


        #region Defines

        private enum ECG_ALGO
        {
            ECG_FREQUENCY = 0,
            /// <summary>
            /// Takes the value 1 implicitly, following ECG_FREQUENCY = 0.
            /// </summary>
            ECG_MEDIAN_SIZE,

        }
        #endregion

        #region FilterCoff

        /// <summary>
        /// Two-element arrays, all starting at zero because doubles default to 0.0.
        /// </summary>
        private static double[] CutOffFreq = new double[2];
        private static double[] PrevNormFreq = new double[2] { 0.0, 0.0 };
        private static double[] NormFreq = new double[2] { 0.0, 0.0 };

        #endregion

        #region set PM device parameters

        /// <summary>
        /// Public and mutable, so any code can change this 32000 default.
        /// </summary>
        public static double frequency_resolution = 32000;
        public static double G_PMDateTimeTicks = 0;
                
        private delegate void CalculateODRCallback();
        private delegate void SetLeadStatusCallback(bool status);
        private delegate void SetZeroCountCallback(double hr);
        /// <summary>
        /// Delegate shape taking four doubles followed by an unsigned 32-bit value.
        /// </summary>
        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double data,double data_sport,double dataHR,double dataHR_1,UInt32 ECG_Info);

        #endregion

    }


}

/*
 * Sets up and resets the ZedGraph charts of the PPG control. ZedGraph_Initialize gives seven chart
 * panes their titles, axis labels, font sizes and colours: ADPD, ADPD for HRV, ADXL, heart rate,
 * heart rate for HRV, Poincare and histogram. It then gives the ADPD pane two extra Y axes and a
 * title that depends on the detected chip. The y2axisPPG field guards the extra axes so they are
 * added only once, and later calls reuse them at YAxisList indices 1 and 2. ClearZedgraphListItems
 * empties the curves of the same seven controls and leaves the pane styling in place.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using Analog.DataClass;
using static Analog.Views.HR_Applications;

namespace HR_Applications.PPG
{
    public partial class PPG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// Styles every pane and then sets up the ADPD pane's extra axes. Any exception is written
        /// to the console and ends the method there, so the panes after the failing step keep their
        /// earlier settings.
        /// </summary>
        public void ZedGraph_Initialize()
        {
            try
            {
                // The pane object is kept in a field, so later code that adds curves to
                // dataXYPaneADPD works on the same pane that zedGraphADPD draws.
                dataXYPaneADPD = zedGraphADPD.GraphPane;
                dataXYPaneADPD.Title.Text = "ADPD Graph";
                dataXYPaneADPD.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneADPD.XAxis.Title.Text = "Samples";
                dataXYPaneADPD.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneADPD.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneADPD.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADPD.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADPD.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneADPD.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneADPD.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneADPD.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneADPD.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                // With font scaling off, ZedGraph keeps the fixed font sizes set above (13 points)
                // no matter how the pane is resized. It would otherwise rescale text with the pane
                // size.
                dataXYPaneADPD.IsFontsScaled = false;
              
                dataXYPaneADPD.YAxis.Title.Text = "Amplitude";
                // The HRV copy of the ADPD pane gets the same styling as the ADPD pane above. Only
                // the ADPD pane gets the extra Y axes further down.
                dataXYPaneADPDHRV = zedGraphADPDHRV.GraphPane;
                dataXYPaneADPDHRV.Title.Text = "ADPD Graph";
                dataXYPaneADPDHRV.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneADPDHRV.XAxis.Title.Text = "Samples";
                dataXYPaneADPDHRV.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneADPDHRV.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneADPDHRV.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADPDHRV.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADPDHRV.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneADPDHRV.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneADPDHRV.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneADPDHRV.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneADPDHRV.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneADPDHRV.IsFontsScaled = false;

                dataXYPaneADPDHRV.YAxis.Title.Text = "Amplitude";


                // The ADXL pane uses the same fonts and colours, with its own title.
                dataXYPaneADXL = zedGraphADXL.GraphPane;
                dataXYPaneADXL.Title.Text = "ADXL Graph";
                dataXYPaneADXL.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneADXL.XAxis.Title.Text = "Samples";
                dataXYPaneADXL.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneADXL.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneADXL.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADXL.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneADXL.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneADXL.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneADXL.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneADXL.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneADXL.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneADXL.IsFontsScaled = false;
               
                dataXYPaneADXL.YAxis.Title.Text = "Amplitude";


                // The heart-rate pane is the only one here whose X axis is labelled in seconds
                // rather than samples. It also sets the pane title's font size, which the three
                // panes above leave at their defaults.
                dataXYPaneHR = zedGraphHR.GraphPane;
                dataXYPaneHR.Title.Text = "HeartRate";
                dataXYPaneHR.Title.FontSpec.Size = 13;
                dataXYPaneHR.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneHR.XAxis.Title.Text = "Seconds";
                dataXYPaneHR.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneHR.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneHR.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHR.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHR.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneHR.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHR.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHR.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneHR.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneHR.IsFontsScaled = false;
                
                dataXYPaneHR.YAxis.Title.Text = "Heart Rate";

                // Unlike the heart-rate pane above, the HRV heart-rate pane labels its X axis in
                // samples.
                dataXYPaneHRHRV = zedGraphHRHRV.GraphPane;
                dataXYPaneHRHRV.Title.Text = "HeartRate Graph";
                dataXYPaneHRHRV.Title.FontSpec.Size = 13;
                dataXYPaneHRHRV.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneHRHRV.XAxis.Title.Text = "Samples";
                dataXYPaneHRHRV.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneHRHRV.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneHRHRV.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHRHRV.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHRHRV.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneHRHRV.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHRHRV.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHRHRV.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneHRHRV.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneHRHRV.IsFontsScaled = false;

                dataXYPaneHRHRV.YAxis.Title.Text = "Heart Rate";

                // Each Poincare point pairs an RR interval on the X axis with the preceding
                // interval on the Y axis, both in milliseconds, going by the axis titles.
                dataXYPaneHRVdata = zedGraphPoincare.GraphPane;
                dataXYPaneHRVdata.Title.Text = "RR Intervals-Poincare";
                dataXYPaneHRVdata.Title.FontSpec.Size = 13;
                dataXYPaneHRVdata.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneHRVdata.XAxis.Title.Text = "R-R n (msec)";
                dataXYPaneHRVdata.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneHRVdata.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneHRVdata.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHRVdata.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHRVdata.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneHRVdata.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHRVdata.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHRVdata.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneHRVdata.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneHRVdata.IsFontsScaled = false;
                
                dataXYPaneHRVdata.YAxis.Title.Text = "R-R n-1 (msec)";

                // The histogram pane's Y axis counts intervals, and its X axis holds RR interval
                // lengths in milliseconds.
                dataXYPaneHRVhistogram = zedGraphHistogram.GraphPane;
                dataXYPaneHRVhistogram.Title.Text = "RR Intervals-Histogram";
                dataXYPaneHRVhistogram.Title.FontSpec.Size = 13;
                dataXYPaneHRVhistogram.XAxis.Type = ZedGraph.AxisType.Linear;
                dataXYPaneHRVhistogram.XAxis.Title.Text = "RR Intervals (msec)";
                dataXYPaneHRVhistogram.XAxis.Title.FontSpec.Size = 13;
                dataXYPaneHRVhistogram.YAxis.Title.FontSpec.Size = 13;
                dataXYPaneHRVhistogram.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHRVhistogram.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                dataXYPaneHRVhistogram.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                dataXYPaneHRVhistogram.XAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHRVhistogram.YAxis.Scale.FontSpec.Size = 13;
                dataXYPaneHRVhistogram.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                dataXYPaneHRVhistogram.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                dataXYPaneHRVhistogram.IsFontsScaled = false;
               
                dataXYPaneHRVhistogram.YAxis.Title.Text = "Number of Intervals";
                // AddYAxis appends a new axis each time it runs, so without this guard a repeated
                // call would keep adding axes to the pane. The code below relies on the two added
                // axes sitting at YAxisList indices 1 and 2, next to the primary axis at index 0.
                if (!y2axisPPG)
                {
                    // The first added axis lands at index 1 and the second at index 2. The titles
                    // passed here hold only until the two titles set near the end of this method
                    // replace them.
                    dataXYPaneADPD.AddYAxis(strSlotBAmp);
                    dataXYPaneADPD.AddYAxis(strSlotAAmp);
                    // Both new axes start hidden here and are made visible again once the title
                    // has been chosen below.
                    dataXYPaneADPD.YAxisList[1].IsVisible = false;
                    dataXYPaneADPD.YAxisList[2].IsVisible = false;
                    dataXYPaneADPD.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                    dataXYPaneADPD.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
                    dataXYPaneADPD.YAxisList[2].Title.FontSpec.Family = "Calibri";
                    dataXYPaneADPD.YAxisList[1].Title.FontSpec.Family = "Calibri";
                    dataXYPaneADPD.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    dataXYPaneADPD.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                    dataXYPaneADPD.YAxisList[1].Scale.FontSpec.IsBold = true;
                    dataXYPaneADPD.YAxisList[2].Scale.FontSpec.IsBold = true;

                    dataXYPaneADPD.YAxisList[1].Scale.FontSpec.Size = 15;
                    dataXYPaneADPD.YAxisList[2].Scale.FontSpec.Size = 15;

                    // Once set, the flag stays true for the life of the control, so the
                    // axis-adding block runs at most once. The visibility and title lines after
                    // this block still run on every call.
                    y2axisPPG = true;
                }
                string AmpAxis_str = "";
                // The pane title depends on the chip id reported by the driver. CHIP400x and the
                // two CHIP410x variants each have their own title.
                if (driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    AmpAxis_str = "ADPD400x and ADXL vs Time";
                }
                else if (driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    AmpAxis_str = "ADPD4100 and ADXL vs Time";
                }
                else
                {
                    // Any other chip id, including one not yet set, gets this generic title.
                    AmpAxis_str = "ADPD and ADXL vs Time";
                }

                dataXYPaneADPD.Title.Text = AmpAxis_str;
                // The primary Y axis at index 0 is hidden, so only the two added axes show scales.
                // Its title is still set to strAmp below.
                dataXYPaneADPD.YAxis.IsVisible = false;
                dataXYPaneADPD.YAxisList[1].IsVisible = true;
                dataXYPaneADPD.YAxisList[2].IsVisible = true;
                dataXYPaneADPD.YAxis.Title.Text = strAmp;
                // Index 1 is labelled for ADXL and index 2 for ADPD. Curves plotted on this pane
                // must pick their Y axis by these indices to match the labels.
                dataXYPaneADPD.YAxisList[1].Title.Text = "ADXL Amplitude (LSBs)";
                dataXYPaneADPD.YAxisList[2].Title.Text = "ADPD Amplitude (LSBs)";
                zedGraphADPD.IsSampleCountEnabled = true;
            }
            catch (Exception e)
            {
                // Errors are only written to the console. Callers get no signal that
                // initialization stopped early.
                Console.WriteLine(e.Message);
            }

        }
        /// <summary>
        /// Removes every curve from all seven chart controls, and also clears the histogram's extra
        /// graph objects. Axis styling and titles are not touched.
        /// </summary>
        public void ClearZedgraphListItems()
        {
            try
            {
                // Clearing a CurveList removes the plotted series but keeps the pane, its axes and
                // the extra ADPD Y axes, so ZedGraph_Initialize need not run again.
                zedGraphADPD.GraphPane.CurveList.Clear();
                zedGraphADXL.GraphPane.CurveList.Clear();
                zedGraphHR.GraphPane.CurveList.Clear();
                zedGraphPoincare.GraphPane.CurveList.Clear();
                zedGraphHistogram.GraphPane.CurveList.Clear();
                // The histogram is the only pane that also has its GraphObjList cleared. This
                // drops any text or shape objects placed on it alongside the curves.
                zedGraphHistogram.GraphPane.GraphObjList.Clear();
                zedGraphADPDHRV.GraphPane.CurveList.Clear();
                zedGraphHRHRV.GraphPane.CurveList.Clear();
                // Invalidate asks the control to repaint. Only the ADPD, HR and ADXL controls are
                // invalidated here, so the other four show their cleared state at their next
                // repaint.
                zedGraphADPD.Invalidate();
                zedGraphHR.Invalidate();
                zedGraphADXL.Invalidate();

            }
            catch (Exception e)
            {
                // As in initialization, an exception is only logged to the console, and any steps
                // after the failing one are skipped.
                Console.WriteLine("Exception in clearGraphListItems = " + e.Message);

            }
        }


    }
}

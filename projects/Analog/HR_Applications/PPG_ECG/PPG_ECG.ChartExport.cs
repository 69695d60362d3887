/*
 * Switches the chart x-axis between sample and second units, builds the tab-separated header lines
 * for clipboard export of ECG, PPG and HR data, warns once through a timer when a started stream
 * has delivered no data, and releases designer components on dispose. The axis handler checks the
 * rolling buffer size against the output data rate before seconds are allowed, records the choice
 * per graph through UpdateGraph_XAxis, then sets the axis titles from the control's scale flags.
 * The ECG and PPG exports share the datatoexport buffer, while HR export writes to
 * datatoexport_HR; each export raises its own flag only while play is active and not paused.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using ZedGraph;
using System.Linq;
using MetroFramework;
using MetroFramework.Controls;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using static Analog.Views.TemplateViewClass;
using Analog.Views;
using static Analog.Views.HR_Applications;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, HRApplicationsInterface
    {
        //Private Methods

        private void initXAxisOnzedgraphMenuClicked(object sender, ZedGraphControl zedGraphADPD, GraphPane dataXYPaneADPD, GraphType eGraphType)
        {
            // Any failure, including a sender that is not a RadioButton, is caught and logged, so
            // a menu click never throws out of this handler.
            try
            {
                RadioButton MyControl = (RadioButton)sender;// we can also pass a parameter to the event handler and cast it to the required one
                // The radio button's Name selects the unit; any other name skips both branches and
                // only refreshes the titles from the current flags.
                if (MyControl.Name == "Seconds")
                {
                    double datarate = 0;
                    // The three chip ids listed take their output data rate from
                    // highlevelwindowCL; every other chip uses highlevelwindow.
                    if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                    {
                        datarate = highlevelwindowCL.datarate;
                    }
                    else
                    {
                        datarate = highlevelwindow.datarate;
                    }
                    // Seconds need the buffer to hold more than one ODR's worth of samples: with
                    // datarate 100, a RollingBufferSize of 100 is refused while 101 is accepted.
                    if (RollingBufferSize <= datarate)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        // On refusal the control is put back on sample scaling, the title is reset
                        // and the graph's seconds flag is cleared before the early return.
                        zedGraphADPD.IsScaleSeconds = false;
                        zedGraphADPD.IsScaleSamples = true;
                        if (zedGraphADPD.IsScaleSeconds == true)
                        {

                            dataXYPaneADPD.XAxis.Title.Text = strSeconds;
                        }
                        else
                        {
                            dataXYPaneADPD.XAxis.Title.Text = strSamples;
                        }
                        UpdateGraph_XAxis(eGraphType, false);
                        return;
                    }
                    UpdateGraph_XAxis(eGraphType, true);
                    zedGraphADPD.IsScaleSamples = false;
                    zedGraphADPD.IsScaleSeconds = true;
                }
                else if (MyControl.Name == "Samples")
                {
                    UpdateGraph_XAxis(eGraphType, false);
                    zedGraphADPD.IsScaleSeconds = false;
                    zedGraphADPD.IsScaleSamples = true;
                }
                // Runs after either branch, so the title always matches the control's flags; the
                // HR graph overrides it with separate ECG (X2Axis) and PPG (XAxis) titles.
                if (zedGraphADPD.IsScaleSeconds == true)
                {

                    dataXYPaneADPD.XAxis.Title.Text = strSeconds;
                    if (eGraphType == GraphType.HR)
                    {
                        dataXYPaneADPD.X2Axis.Title.Text = "ECG Seconds ";
                        dataXYPaneADPD.XAxis.Title.Text = "PPG Seconds ";
                    }
                }
                else
                {
                    dataXYPaneADPD.XAxis.Title.Text = strSamples;
                    if (eGraphType == GraphType.HR)
                    {
                        dataXYPaneADPD.X2Axis.Title.Text = "ECG Samples ";
                        dataXYPaneADPD.XAxis.Title.Text = "PPG Samples ";
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + ex);
            }
        }

        /// <summary>
        /// Writes Enabled to is_SecondsClickedB for GraphType.None and to is_SecondsClickedHR for
        /// GraphType.HR; any other graph type leaves both flags unchanged.
        /// </summary>
        protected void UpdateGraph_XAxis(GraphType eGraphType, bool Enabled)
        {
            if (eGraphType == GraphType.None)
            {
                is_SecondsClickedB = Enabled;
            }
            else if (eGraphType == GraphType.HR)
            {
                is_SecondsClickedHR = Enabled;
            }
        }

        private void zedGraph_ECG_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // The flag is raised only while streaming and not paused, but the header is
                // rebuilt in every case.
                if (m_driverclass.is_ppg_ecg_playclicked == true && m_Pause == false)
                    exporttoclipboardECG = true;
                // Clearing the shared buffer means this header replaces whatever the PPG export
                // wrote there.
                datatoexport = "";
                // The header follows the selected ECG type: index 0 sport, 1 monitor, 2 generic;
                // any other index leaves only the newline.
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport += "Time(Sport)\t ECG(Sport)\t";
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport += "Time(Monitor)\t ECG(Monitor)\t";
                }
                else if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport += "Time\t ECG Data\t";
                }
                datatoexport += Environment.NewLine;

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        private void ZedGraphAdpdContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_ecg_playclicked == true && m_Pause == false)
                {
                    exporttoclipboardPPG = true;
                }

                datatoexport = string.Empty;
                // Tabs other than HRV get Time, PPG and X, Y, Z columns; the HRV tab gets just the
                // PPG time and value.
                if (currentTabName != "HRV")
                {
                    datatoexport += "Time\tPPG\t";
                    datatoexport += " X\t";
                    datatoexport += " Y\t";
                    datatoexport += " Z\t";
                }
                else
                {
                    datatoexport += "Time(PPG)\tPPG\t";
                }
                datatoexport += Environment.NewLine;

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADPD_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        private void zedGraph_HR_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ppg_ecg_playclicked == true && m_Pause == false)
                {
                    // Both HR export flags are raised together under the same play and pause
                    // condition.
                    exporttoclipboard_HR = true;
                    exporttoclipboard_PPGHR = true;
                }
                // The HR header lives in its own buffer, so datatoexport is left untouched here.
                datatoexport_HR = "";


                // DC_HR_TYPE gives one Time/HR pair whatever ECG type is chosen; otherwise index 2
                // writes sport and monitor pairs, four columns in all.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.DC_HR_TYPE)
                {
                    datatoexport_HR += "Time\t HR\t";
                }
                else
                {
                    if (cb_ecgtype.SelectedIndex == 0)
                    {
                        datatoexport_HR += "Time(Sport)\t HR (Sport)\t";
                    }
                    else if (cb_ecgtype.SelectedIndex == 1)
                    {
                        datatoexport_HR += "Time(Monitor)\tHR (Monitor)\t";
                    }
                    else if (cb_ecgtype.SelectedIndex == 2)
                    {
                        datatoexport_HR += "Time(Sport)\tHR (Sport)\t";
                        datatoexport_HR += "Time(Monitor)\tHR (Monitor)\t";
                    }
                }
                datatoexport_HR += Environment.NewLine;

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        public void datatChecker_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping the timer first makes the check run once per start; the warning appears
                // only if no data arrived while play is still active.
                dataCheckTimer.Stop();
                if (!isDataAvailable && driverclass.is_ppg_ecg_playclicked)
                {
                    MetroMessageBox.Show(this, "There is no data from the sensor board, please confirm the sensor board is setup for hardware synchronization.\nSee the documentation. If still unclear please contact Examplecorp", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, while the base call
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

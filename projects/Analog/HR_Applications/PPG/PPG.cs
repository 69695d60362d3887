/*
 * Drives the PPG view, a WinForms UserControl that holds the ZedGraph panes, line items and
 * controls for the PPG, ADXL, HR and HRV graphs. Context-menu handlers start clipboard export by
 * resetting a header string and, while play is active and not paused, setting a matching flag.
 * Plot_HRVhistogram keeps a sliding window of HRV values and redraws the histogram on the UI
 * thread. The x-axis handlers switch between samples and seconds, rejecting seconds when the
 * sample count does not exceed the data rate. Register helpers wrap uarttransferclass,
 * slotmode_change decodes register 0x11 into slot combo selections and clears
 * highlevelwindow.is_slotmode_change, and UpdateSettings maps slot mode strings onto transfer
 * state only while that flag is still set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using static Analog.Views.HR_Applications;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Views;
using Accord.Math;
using MetroFramework;

namespace HR_Applications.PPG
{
    public partial class PPG : UserControl, HRApplicationsInterface
    {
        #region Globals
        /// <summary>
        /// Field that Read_PPG writes with the last register value; GetRegisterValue declares a
        /// local of the same name, so it never touches this field.
        /// </summary>
        uint regReadValue = 0;
        /// <summary>
        /// Names for the three filter choices, kept as strings so they can be compared directly
        /// with combo box text.
        /// </summary>
        public const string filterNone = "NONE";
        public const string filterMA = "MOVINGAVERAGE";
        public const string filterDelay = "DELAY";

        /// <summary>
        /// Index constants for the four LEDs, numbered 0 to 3.
        /// </summary>
        public const int LED0 = 0;
        public const int LED1 = 1;
        public const int LED2 = 2;
        public const int LED3 = 3;

        Point location;
        /// <summary>
        /// Also serves as the full value of the HRV progress bar, so progress is computed on a 0 to
        /// 100 scale in Plot_HRVhistogram.
        /// </summary>
        private const int FrameUpdateRate = 100;

        #region Graphics

        private double timeADPD = 0;
        private double timeHR = 0;
        private int timeADXL = 0;

        private bool finalDestroy = false;  // Set at Final PPG Form Close 

        private LineItem lineA;  // Slot A
        private LineItem lineB;  // Slot B

        private LineItem lineXdata; //ADXL Lines
        private LineItem lineYdata;
        private LineItem lineZdata;
        private LineItem hRLine;    // HR Line
        private LineItem lineRRinterval;

        private LineItem lineBHRV;  // Slot B
        private LineItem hRLineHRV;    // HR Line

        private GraphPane dataXYPaneADPD;  //----SMOKE -ADPD
        private GraphPane dataXYPaneADXL;  //----ADXL
        private GraphPane dataXYPaneHR;    //----HR

        private GraphPane dataXYPaneHRVdata;
        private GraphPane dataXYPaneHRVhistogram;
        private GraphPane dataXYPaneADPDHRV;
        private GraphPane dataXYPaneHRHRV;    //----HR

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;

        private ZedGraphControl zedGraphADPD;  //---- ADPD Graph
        private ZedGraphControl zedGraphADXL;  //---- ADXL Graph

        private Panel panel1;
        private CheckBox cb_Z;
        private CheckBox cb_Y;
        private CheckBox cb_ADPD;
        private CheckBox cb_X;
        private TableLayoutPanel tableLayoutPanel2;
        private ZedGraphControl zedGraphHR;
        private GroupBox gb_HR;
        private Panel panel2;
        private MetroFramework.Controls.MetroTabControl ppgTabcontrol;
        private MetroFramework.Controls.MetroTabPage tabPPGgraphs;
        private MetroFramework.Controls.MetroTabPage tabHRVgraphs;
        private TableLayoutPanel tlpHrv;
        private Panel panel9;
        private PictureBox pbHRVvalid;
        private MetroFramework.Controls.MetroLabel lblRRinterval;
        private MetroFramework.Controls.MetroProgressBar hrvProgressbar;
        private MetroFramework.Controls.MetroLabel lblHistostatus;

        private ZedGraphControl zedGraphPoincare;
        private ZedGraphControl zedGraphHistogram;
        private Panel panel3;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel lblHrvstatus;
        private TableLayoutPanel tlpPpg;
        private ZedGraphControl zedGraphHRHRV;
        private ZedGraphControl zedGraphADPDHRV;
        private PictureBox pb_HR;
        private MetroFramework.Controls.MetroLabel lblHrmInputRate;
        private MetroFramework.Controls.MetroComboBox cmbHrmInputRate;
        private PictureBox pbHrWaiting;
        private System.Windows.Forms.Label lblHr;
        private CheckBox cbSaveRawData;
        private GroupBox gb_filterSettingPPG;
        private MetroFramework.Controls.MetroLabel lbl_filterTypePPG;
        private NumericUpDown nud_filtertapPPG;
        private MetroFramework.Controls.MetroComboBox cmb_FilterPPG;
        private MetroFramework.Controls.MetroLabel lbl_TabCountPPG;

        private ToolTip toolTipPPG;
        #endregion

        #endregion

        #region ZedGraph ContextMenu Implement
        /// <summary>
        /// Starts a PPG export by resetting datatoexport to a header row; the columns depend on
        /// whether the HRV tab is current.
        /// </summary>
        private void ZedGraphAdpdContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // The export flag is set only while play is active and not paused; otherwise only
                // the header text is rebuilt.
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exporttoclipboard = true;
                }
                // Cleared first so text left from an earlier export is dropped before the new
                // header is written.
                datatoexport = String.Empty;
                if (currentTabName != "HRV")
                {
                    datatoexport += "Time\tPPG\t";
                    datatoexport += " X\t";
                    datatoexport += " Y\t";
                    datatoexport += " Z\t";

                }
                else
                {
                    // The HRV tab gets a two-column header for time and PPG only, with no X, Y or
                    // Z columns.
                    datatoexport += "Time(Slot B)\tPPG\t";
                }
                datatoexport += Environment.NewLine;

            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADPD_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }


        /// <summary>
        /// ADXL variant of the export start: four time/value column pairs (PPG, X, Y, Z), and it
        /// shares datatoexport and exporttoclipboard with the ADPD handler.
        /// </summary>
        private void ZedGraphAdxlContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exporttoclipboard = true;
                }
                datatoexport = String.Empty;
                datatoexport += "Time(PPG)\tPPG\t";
                datatoexport += "Time(X)\t X\t";
                datatoexport += "Time(Y)\t Y\t";
                datatoexport += "Time(Z)\t Z\t";
                datatoexport += Environment.NewLine;

            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// HR export uses its own flag and string, so it can run independently of the PPG and ADXL
        /// exports.
        /// </summary>
        private void ZedGraphHrContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exporttoclipboardHR = true;
                }
                datatoexportHR = String.Empty;
                datatoexportHR += "Time(HR)\t HR\t";
                datatoexportHR += Environment.NewLine;

            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Poincare export clears the system clipboard before writing an "RR Previous / RR Current"
        /// header into its own string.
        /// </summary>
        private void ZedGraphPoincareContextMenuExportToClipboard()
        {
            try
            {
                // Clipboard calls need an STA thread; if this runs elsewhere the exception is
                // caught and logged below.
                System.Windows.Forms.Clipboard.Clear();
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exportToClipboardPoincare = true;
                }
                datatoexportPoincare = String.Empty;
                datatoexportPoincare += "RR Previous\t RR Current\t";
                datatoexportPoincare += Environment.NewLine;

            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Histogram export follows the same pattern as Poincare, with an RR interval / count
        /// header and its own flag.
        /// </summary>
        private void ZedGraphHistogramContextMenuExportToClipboard()
        {
            try
            {
                System.Windows.Forms.Clipboard.Clear();
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exportToClipboardHistogram = true;
                }
                datatoexportHistogram = String.Empty;
                datatoexportHistogram += "RR intervals\t Number of Intervals\t";
                datatoexportHistogram += Environment.NewLine;

            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Converts a fixed-point value that has 4 fractional bits by dividing by 16, e.g. 40 gives
        /// 2.5 and -8 gives -0.5.
        /// </summary>
        private static float FIXED16Q4_TO_FLOAT(int x)
        {
            float tempX = x;
            float result = tempX / 16;
            return result;
        }

        /// <summary>
        /// Keeps hrvHistolist as a sliding window of at most hrvMaxData values. Invoke runs the
        /// body synchronously on the UI thread, so the list and the controls are only touched
        /// there.
        /// </summary>
        private void Plot_HRVhistogram(double hRVdata)
        {
            try
            {
                this.Invoke((MethodInvoker)(() =>
                {
                // While the window is below capacity the new value is added; once it is full,
                // removeRange drops the oldest removeHRVcount entries and the value passed in this
                // call is not added.
                if (hrvHistolist.Count < hrvMaxData)
                {
                    hrvHistolist.Add(hRVdata);
                    Console.WriteLine("Collecting HRV data");

                }
                else
                {
                    //clear first records 
                    hrvHistolist.RemoveRange(0, removeHRVcount);
                    Console.WriteLine("Removing old 5 HRV data");

                }

                // Integer percentage of the window filled, e.g. 30 of 120 values gives 30*100/120
                // = 25; the bar is capped at 100.
                int tempprogress = hrvHistolist.Count * FrameUpdateRate / hrvMaxData;
                if (tempprogress > FrameUpdateRate)
                {
                    hrvProgressbar.Value = FrameUpdateRate;
                }
                else
                {
                    hrvProgressbar.Value = tempprogress;
                }

                //HRV status label update code 
                
                if (hrvHistolist.Count == hrvMaxData)
                {
                    hrvProgressbar.Visible = false;
                    lblHistostatus.Visible = false;
                    Console.WriteLine("Plotting HRV data");
                    // A snapshot array is taken for AddData, while min and max come straight from
                    // the list; both come from the same contents because nothing changes the list
                    // in between.
                    double[] temphrvHistolist = hrvHistolist.ToArray();
                    //find Max for histogram axis 
                    double minHrvhisto = hrvHistolist.Min();
                    double maxHrvhisto = hrvHistolist.Max();
                    // A new Histo is built on every plot from the current min and max, so bin
                    // edges follow the data instead of accumulating across refreshes.
                    histoObj = new Histo(10, minHrvhisto, maxHrvhisto);

                    histoObj.AddData(temphrvHistolist);
                    //Get Xaxis Max and min for visible 
                    dataXYPaneHRVhistogram.XAxis.Scale.MajorStep = 10;
                    dataXYPaneHRVhistogram.XAxis.Scale.Min = minHrvhisto;
                    dataXYPaneHRVhistogram.XAxis.Scale.Max = maxHrvhisto;

                    dataXYPaneHRVhistogram.YAxis.Scale.Min = 0;
                    CreateBoxobject(histoObj);
                }
            }));

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in Plot_HRVhistogram = " + ex);
            }

        }

        #region Descr Ready method SetZeroCount
        /// <summary>
        /// Shows the heart rate value. When called off the UI thread it re-invokes itself through
        /// the delegate, so the else branch always runs on the UI thread.
        /// </summary>
        private void SetZeroCount(float hr)
        {
            try
            {
                if (lblHr.InvokeRequired == true)
                {
                    SetZeroCountCallback d = new SetZeroCountCallback(SetZeroCount);
                    this.Invoke(d, new object[] { hr });
                }
                else
                {
                    // Hides the waiting picture and shows the HR icon and label; F2 gives two
                    // decimals, e.g. 72.456 shows as 72.46, using the current culture's decimal
                    // separator.
                    pbHrWaiting.Visible = false;
                    pb_HR.Visible = true;
                    lblHr.Visible = true;
                    lblHr.Text = hr.ToString("F2");
                    // Sets dcfgAccess on ppgDebugview once an HR value has been displayed.
                    ppgDebugview.dcfgAccess = true;
                }
            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("**** Exception occurred in SetZeroCount ****" + Ex.Message);
            }
        }
        #endregion

        #region Contextmenu on ZEDgraph
        /// <summary>
        /// Applies a new sample count from the NumericUpDown sender. In seconds mode the count must
        /// exceed the output data rate, otherwise the previous rollingBufferSize is kept.
        /// </summary>
        void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int tempvar = (int)((NumericUpDown)sender).Value;
                //To Avoid the ODR < Sample / seconds, which will not display proper seconds in Graph
                if (zedGraphADPD.IsScaleSeconds == true)
                {
                    double ODR = 0;
                    // CL-family chips (400x, 410x and the 0xc1 variant) take their data rate from
                    // highlevelwindow_CL; all others use highlevelwindow.
                    if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1)) //CL part
                    {
                        ODR = highlevelwindow_CL.datarate;
                    }
                    else
                    {
                        ODR = highlevelwindow.datarate;
                    }
                    // e.g. at a data rate of 50, a count of 50 is rejected and the old size
                    // restored, while 51 is accepted.
                    if (tempvar <= ODR)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        tempvar = rollingBufferSize;
                    }
                }

                // The accepted value becomes the shared rollingBufferSize, which
                // initXAxisOnzedgraphMenuClicked also checks when seconds scaling is chosen.
                rollingBufferSize = tempvar;
                // Update Zedgraph rollingbuffersize
                zedGraphADPD.SampleCountValue = rollingBufferSize;

            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region LineThickness

        /// <summary>
        /// Sets the width of the slot A, X, Y, Z and HR lines directly to the given index, so index
        /// 0 gives width 0. It does nothing unless play is active, and leaves slot B, RR and
        /// HRV-tab lines unchanged.
        /// </summary>
        private void ChangeLineWidth(int cmbThicknessIndex)
        {
            try
            {
                if (driverclass.is_ppg_playclicked == true)
                {

                    lineA.Line.Width = cmbThicknessIndex;
                    lineXdata.Line.Width = cmbThicknessIndex;
                    lineYdata.Line.Width = cmbThicknessIndex;
                    lineZdata.Line.Width = cmbThicknessIndex;
                    hRLine.Line.Width = cmbThicknessIndex;
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Exception in ChangeLineWidth API = " + ex);

            }
        }
        #endregion

        #region ZedGraph Context Menu implementation for ADPD --* USEDINHRV
        /// <summary>
        /// Forwards the ADPD graph's scale radio button, tagged SlotA_NoOverlap so the slot A
        /// seconds flag follows the choice.
        /// </summary>
        void zedGraphADPD_ContextMenuScale(object sender, EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, zedGraphADPD, dataXYPaneADPD, TemplateViewClass.GraphType.SlotA_NoOverlap);
        }
        #endregion

        #region ZedGraph Context Menu implementation for HR
        /// <summary>
        /// Forwards the HR graph's scale choice. GraphType.HR matches no branch in
        /// UpdateGraph_XAxis, so only the control's scale flags and axis title change.
        /// </summary>
        void zedGraphHR_ContextMenuScale(object sender, EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, zedGraphHR, dataXYPaneHR, TemplateViewClass.GraphType.HR);
        }

        #endregion

        #region API to Calculate time increment of Data
        /* Calculating Time increment for SmokeCalc ADPD + ADXL*/
        protected void CalculateTimeinsecInc()
        {
            try
            {


                // The smoke evaluation board forces the non-CL data rate to 50 before the
                // increment is computed, so an earlier rate setting is overwritten.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.EVAL_SMOKE)
                {
                    highlevelwindow.datarate = 50;
                }
                // The per-sample time step is the reciprocal of the data rate and is stored on
                // whichever window matches the chip family.
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))// CL part
                {
                    highlevelwindow_CL.timeinsec_inc = (1 / highlevelwindow_CL.datarate);
                }
                else
                {
                    highlevelwindow.timeinsec_inc = (1 / highlevelwindow.datarate);

                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in CalculateTimeinsecIncrement in PPG Class = " + ex);
            }
        }
        #endregion

        #region init Logic for Scaling ms or samples on ADPD graph
        /// <summary>
        /// The ZedGraphControl and GraphPane parameters shadow the fields of the same names, so
        /// this works on whichever graph the caller passes. The sender must be a RadioButton named
        /// "Seconds" or "Samples"; any other name only refreshes the title.
        /// </summary>
        private void initXAxisOnzedgraphMenuClicked(object sender, ZedGraphControl zedGraphADPD, GraphPane dataXYPaneADPD, TemplateViewClass.GraphType eGraphType)
        {
            try
            {
                RadioButton tempradiobtn = (RadioButton)sender;

                if (tempradiobtn.Name == "Seconds")
                {
                    double ODR = 0;
                    if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))// CL part
                    {
                        ODR = highlevelwindow_CL.datarate;

                    }
                    else
                    {
                        ODR = highlevelwindow.datarate;
                    }
                    // rollingBufferSize is the ADPD sample count and is shared by every graph that
                    // calls this, so the HR graph is checked against the same value.
                    if (rollingBufferSize <= ODR)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        // On rejection the graph is forced back to sample scaling, its title and
                        // seconds flag are set to match, and the method returns before the normal
                        // path runs.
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

                    // The slot flag is updated before the control's scale properties; both are set
                    // together so the axis title set below matches.
                    UpdateGraph_XAxis(eGraphType, true);
                    zedGraphADPD.IsScaleSamples = false;
                    zedGraphADPD.IsScaleSeconds = true;
                }
                else if (tempradiobtn.Name == "Samples")
                {
                    UpdateGraph_XAxis(eGraphType, false);
                    zedGraphADPD.IsScaleSeconds = false;
                    zedGraphADPD.IsScaleSamples = true;
                }

                // The title is taken from the control's final state, which also covers the
                // rejected and unknown-name paths.
                if (zedGraphADPD.IsScaleSeconds == true)
                {
                    dataXYPaneADPD.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    dataXYPaneADPD.XAxis.Title.Text = strSamples;
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + ex);
            }
        }
        #endregion

        #region Update is_Clicked variable based on Radiobutton Seconds in  Context Menu
        /// <summary>
        /// Records the seconds choice per slot; only SlotA_NoOverlap and SlotB_NoOverlap change a
        /// flag, and every other graph type is ignored.
        /// </summary>
        protected void UpdateGraph_XAxis(TemplateViewClass.GraphType eGraphType, bool Enabled)
        {
            if (eGraphType == TemplateViewClass.GraphType.SlotA_NoOverlap) // ADPD
            {
                is_SecondsClickedA = Enabled;
            }
            else if (eGraphType == TemplateViewClass.GraphType.SlotB_NoOverlap)// ADPD
            {
                is_SecondsClickedB = Enabled;
            }

        }
        #endregion

        #region Read register value API
        /// <summary>
        /// Reads a register through the lcfg path into a local initialised to 0, so a read that
        /// throws returns 0 and the error only goes to the console.
        /// </summary>
        public uint GetRegisterValue(byte regAddress)
        {
            UInt32 regReadValue = 0;
            try
            {

                uarttransferclass.Read_lcfgRegister(regAddress, ref regReadValue);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return regReadValue;
        }
        #endregion

        #region Write register value API
        /// <summary>
        /// Writes through the lcfg path and returns true whether or not the write threw; exceptions
        /// are only logged.
        /// </summary>
        public bool SetRegisterValue(byte regAddress, uint value)
        {
            try
            {
                uarttransferclass.Lcfg_WriteRegiser(regAddress, value);


            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return true;

        }
        #endregion

        #region  read and update slotmode - DC config
        /// <summary>
        /// Reads register 0x06 and selects the HRM input rate combo. Only 25 (index 0) and 50
        /// (index 1) are recognised; any other value leaves the selection as it was. The combo is
        /// disabled in every case.
        /// </summary>
        public void Read_PPG()
        {
            try
            {

                regAddress = 0x06;
                regReadValue = GetRegisterValue(regAddress);
                 /* Only for 25 and 50 */
                if (regReadValue == 25)
                    cmbHrmInputRate.SelectedIndex = 0;
                if (regReadValue == 50)
                    cmbHrmInputRate.SelectedIndex = 1;


                cmbHrmInputRate.Enabled = false;


            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("**** Exception occurred in Read_PPG ****" + e.Message);
            }
        }

        #endregion

        #region  UpdateSettings after Tab Change
        /// <summary>
        /// var1 is the slot A mode string and var2 the slot B one. They are applied only while
        /// is_slotmode_change is set, and unknown strings are logged. adpd_ViewRefreshUpdate runs
        /// whether or not the flag was set.
        /// </summary>
        public void UpdateSettings(string var1, string var2)
        {
            try
            {
                if (highlevelwindow.is_slotmode_change == true)
                {

                    switch (var1)

                    {
                        case "ADPDDrv_4CH_16":
                            slotA_4Ch_16Update();
                            break;

                        case "ADPDDrv_4CH_32":
                            slotA_4Ch_32Update();
                            break;

                        case "ADPDDrv_SUM_16":
                            slotA_Sum_16Update();
                            break;

                        case "ADPDDrv_SUM_32":
                            slotA_Sum_32Update();
                            break;
                        case "ADPDDrv_SLOT_OFF":
                            slotA_OffUpdate();
                            break;


                        default:
                            Console.WriteLine("Something went crazy from High Level view Delegate");
                            break;
                    }
                    switch (var2)

                    {
                        case "ADPDDrv_4CH_16":
                            slotB_4Ch_16Update();
                            break;

                        case "ADPDDrv_4CH_32":
                            slotB_4Ch_32Update();
                            break;

                        case "ADPDDrv_SUM_16":
                            slotB_Sum_16Update();
                            break;

                        case "ADPDDrv_SUM_32":
                            slotB_Sum_32Update();
                            break;
                        case "ADPDDrv_SLOT_OFF":
                            slotB_OffUpdate();
                            break;

                        default:
                            Console.WriteLine("Something went crazy from High Level view Delegate");
                            break;
                    }
                }
                adpd_ViewRefreshUpdate();
            }
            catch (System.Exception ex1)
            {
                System.Console.WriteLine(ex1.Message);
            }
        }
        #endregion

        #region read and display slot mode method
        /// <summary>
        /// Reads two bytes of register 0x11 and combines them little-endian, e.g. bytes 0x31 and
        /// 0x01 give 0x131. The extracted bit value picks the slot A and B combo indices.
        /// </summary>
        public void slotmode_change()
        {
            try
            {
                Int32 regRead = 0;

                int bitvalueA = 0;
                int bitvalueB = 0;

                byte[] RegRead = new byte[2];
                byte[] buffer = new byte[1];
                buffer[0] = 0x11;


                // The application type is set to the smoke sensor application before ReadRegister,
                // so the read goes out under that type.
                VerifyChildObject();
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORSMOKE_APPLICATION;
                bool readregisterstatus = uarttransferclass.ReadRegister(buffer, 2, out RegRead);
                regRead = RegRead[0] | (RegRead[1] << 8);
                // A failed read yields -1, which matches no case, so both combos keep their
                // current selection; any unlisted pattern does the same.
                bitvalueA = readregisterstatus ? m_bvc.getBitValues(regRead, 0, 11) : -1;

                switch (bitvalueA)
                {

                    // A slot-A-only pattern pairs with slot B index 4; 0b0, both slots clear, sets
                    // both to 4.
                    case 0b10001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0b11001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0b101:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0b1001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0b0:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0b100100000:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0b110100000:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0b1100000:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0b10100000:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;
                    /* now OR of A & B bit combinations after shiting B -bits to right */
                    case 0b100110001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0b110110001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0b1110001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0b10110001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0b100111001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0b110111001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0b1111001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0b10111001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0b100100101:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0b110100101:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0b1100101:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0b10100101:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0b100101001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0b110101001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0b1101001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0b10101001:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;
                }
                highlevelwindow.is_slotmode_change = false; // De activate the flag after configuration to avoid continuous calling of this method

            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }


        }
        #endregion

        #region APPLY Slot Mode Parameters

        #region Delegate Methods for UpdateSettings API after slot mode Bit Read
        /// <summary>
        /// Each helper sets one slot's SLOT_MODE enum and the matching mode string on
        /// uarttransferclass together, so the two stay consistent.
        /// </summary>
        void slotA_4Ch_16Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_16bit;
            uarttransferclass.current_modeA = "ADPDDrv_4CH_16";

        }
        void slotB_4Ch_16Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_16bit;
            uarttransferclass.current_modeB = "ADPDDrv_4CH_16";

        }

        void slotA_4Ch_32Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_32bit;
            uarttransferclass.current_modeA = "ADPDDrv_4CH_32";
        }
        void slotB_4Ch_32Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_32bit;
            uarttransferclass.current_modeB = "ADPDDrv_4CH_32";
        }
        /// <summary>
        /// The slot A sum modes use ADPDDrv_SUM_* enum members, while slot B uses SLOTB_SUM_*; the
        /// mode strings are the same for both slots.
        /// </summary>
        void slotA_Sum_16Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_16;
            uarttransferclass.current_modeA = "ADPDDrv_SUM_16";
        }
        void slotB_Sum_16Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_SUM_16bit;
            uarttransferclass.current_modeB = "ADPDDrv_SUM_16";
        }
        void slotA_Sum_32Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_32;
            uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
        }
        void slotB_Sum_32Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_SUM_32bit;
            uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
        }
        /// <summary>
        /// Both slots share the single ADPDDrv_SLOT_OFF enum member when switched off.
        /// </summary>
        void slotA_OffUpdate()
        {
            try
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SLOT_OFF;
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        void slotB_OffUpdate()
        {
            try
            {
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SLOT_OFF;
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #endregion

        #region Redraw UI API
        /// <summary>
        /// Redraws all seven graphs. AxisChange recomputes each scale before Invalidate queues the
        /// repaint, so the repaint uses the new ranges.
        /// </summary>
        public void GraphRedraw()
        {
            try
            {
                zedGraphADPD.AxisChange();
                zedGraphADPD.Invalidate();
                zedGraphADPDHRV.AxisChange();
                zedGraphADPDHRV.Invalidate();
                zedGraphADXL.AxisChange();
                zedGraphADXL.Invalidate();
                zedGraphHR.AxisChange();
                zedGraphHR.Invalidate();
                zedGraphHRHRV.AxisChange();
                zedGraphHRHRV.Invalidate();
                zedGraphPoincare.AxisChange();
                zedGraphPoincare.Invalidate();
                zedGraphHistogram.AxisChange();
                zedGraphHistogram.Invalidate();


            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion
    }
}

/*
 * Handles the ECG view's graph context-menu and filter controls, and computes the spectrum shown
 * on the FFT graph. The menu handlers keep several things in agreement: the unit and scale flags
 * on zedGraph_ECG, the axis titles on DataXYPane, and the uV, capacitance and rolling-buffer
 * values in uarttransferclass and RollingBufferSize. When a choice cannot be honoured, they fall
 * back to counts or samples. fft takes one block of real samples, can run it through filtfilt
 * first, transforms it, and plots the bin magnitudes into a point list with the largest peak above
 * 0.7 Hz labelled. The static helpers at the end build Butterworth band-pass numerator,
 * denominator, scale-factor and initial-state values.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ZedGraph;
using MetroFramework;
using System.Linq;
using System.Configuration;
using System.Text.RegularExpressions;
using DotNETRoutines;
using M2M2toJSON;
using Accord.Math;
using ZedGraphControl = ZedGraph.ZedGraphControl;

namespace Analog.Views
{
    public partial class ECG : TemplateViewClass
    {
        /// <summary>
        /// Handles the unit radio buttons by dispatching on the sender's Name. CTR and uV first run
        /// initOnUnitSelectEvent and fall back to Count when it fails. Only Count and uV write
        /// uarttransferclass.unitTypeECG; CTR and PTR change only the title. A sender that is not a
        /// RadioButton throws inside the try and is only logged.
        /// </summary>
        private void zedGraph_ECG_ContextMenuUnitCount(object sender, EventArgs e)
        {
            // The wait cursor stays up while initOnUnitSelectEvent may run UpdateUVParameter. The
            // catch does not rethrow, so the reset at the end is still reached after a logged
            // exception.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RadioButton MyText = (RadioButton)sender;
                string selectedComboBoxItem_A = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");

                if (MyText.Name == "CTR")
                {
                    if (MyText.Checked)
                    {
                        SetGraphTitle();
                        // False means the slot is off or the uV parameters could not be loaded, so
                        // the menu flags are forced to Count.
                        bool ret_init = initOnUnitSelectEvent();
                        if (!ret_init)
                        {
                            zedGraph_ECG.IsUnitCount = true;
                            zedGraph_ECG.IsUnitCTR = false;
                            zedGraph_ECG.IsUnitPTR = false;
                            zedGraph_ECG.IsUnituV = false;

                        }
                    }
                }
                else if (MyText.Name == "Count")
                {
                    if (MyText.Checked)
                    {
                        SetGraphTitle();
                        uarttransferclass.unitTypeECG = (EcgUnitType.UNIT_ECG_COUNT);
                    }
                }

                else if (MyText.Name == "PTR")
                {
                    if (MyText.Checked)
                    {
                        SetGraphTitle();

                    }
                }

                else if (MyText.Name == "uV")
                {

                    if (MyText.Checked) { 
                        SetGraphTitle();
                        bool ret_init = initOnUnitSelectEvent();
                        if (!ret_init)
                        {
                            zedGraph_ECG.IsUnitCount = true;
                            zedGraph_ECG.IsUnitCTR = false;
                            zedGraph_ECG.IsUnitPTR = false;
                            zedGraph_ECG.IsUnituV = false;
                        }
                        // Example: if the slot is plotting and the uV parameters are loaded,
                        // ret_init is true and UNIT_ECG_UV is stored. If cmb_getSlot_A reads
                        // PLOT_OFF, ret_init is false and the unit falls back to UNIT_ECG_COUNT.
                        uarttransferclass.unitTypeECG = ret_init ? (uint)(EcgUnitType.UNIT_ECG_UV) : (EcgUnitType.UNIT_ECG_COUNT);
                    }
                    else
                    {
                        // When uV is un-checked, the title is refreshed only if the control
                        // already reports Count as the active unit.
                        if (zedGraph_ECG.IsUnitCount)
                        {
                            SetGraphTitle();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + ex);
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Picks the Y-axis title from the control's unit flags in a fixed priority: PTR, then CTR,
        /// then uV. With none of them set, which includes the Count case, strAmp is used.
        /// </summary>
        private void SetGraphTitle()
        {
            if (zedGraph_ECG.IsUnitPTR)
            {
                DataXYPane.YAxis.Title.Text = strPTR;
            }
            else if (zedGraph_ECG.IsUnitCTR)
            {
                DataXYPane.YAxis.Title.Text = strCTR;
            }
            else if (zedGraph_ECG.IsUnituV)
            {
                DataXYPane.YAxis.Title.Text = struV;
            }
            else
            {
                DataXYPane.YAxis.Title.Text = strAmp;
            }
        }
        /// <summary>
        /// Returns false, after forcing the unit flags to Count, when the slot plot is off or a uV
        /// parameter load fails. The load runs only while UVCalculation.isuVInitDone is false. An
        /// exception inside is logged and the method still returns true.
        /// </summary>
        private bool initOnUnitSelectEvent()
        {
            try
            {
                //Enable only if Slot is connected
                if (cmb_getSlot_A.Text == "PLOT_OFF")
                {
                    zedGraph_ECG.IsUnitCTR = false;
                    zedGraph_ECG.IsUnitCount = true;
                    zedGraph_ECG.IsUnituV = false;
                    zedGraph_ECG.IsUnitPTR = false;
                    return false;
                }

                if (!UVCalculation.isuVInitDone)
                {
                    // The failure is shown to the user in a message box before the flags are
                    // reset, so callers only need to check the return value.
                    bool ret_uvdata = UpdateUVParameter();
                    if (!ret_uvdata)
                    {
                        MetroMessageBox.Show(this, "Failed to update uV parameters", "uV Init Failed",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                        zedGraph_ECG.IsUnitCTR = false;
                        zedGraph_ECG.IsUnitCount = true;
                        zedGraph_ECG.IsUnituV = false;
                        zedGraph_ECG.IsUnitPTR = false;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in initOnUnitSelectEvent API in Smoke Class = " + ex);
            }

            return true;
        }

        /// <summary>
        /// Switches the X axis between samples and seconds. Seconds is accepted only when
        /// RollingBufferSize is larger than highlevelwindow.datarate; otherwise the control is
        /// forced back to samples.
        /// </summary>
        private void zedGraph_ECG_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            RadioButton MyText = (RadioButton)sender;

            if (MyText.Name == "Seconds")
            {
                // Example: 500 samples at a data rate of 250 allows seconds. 200 samples at 250 is
                // refused with a message and the axis title reverts to samples.
                if (RollingBufferSize <= highlevelwindow.datarate)
                {
                    MetroMessageBox.Show(this, "Sample Count should be higher than datarate", "Limitation");
                    zedGraph_ECG.IsScaleSeconds = false;
                    zedGraph_ECG.IsScaleSamples = true;
                    DataXYPane.XAxis.Title.Text = strSamples;
                    // is_SecondsClickedA records the accepted choice separately from the control's
                    // own IsScaleSeconds flag.
                    is_SecondsClickedA = false;
                    return;
                }
                else
                {
                    is_SecondsClickedA = true;
                }
            }

            else if (MyText.Name == "Samples")
            {
                is_SecondsClickedA = false;
            }

            // The title follows the control's IsScaleSeconds flag rather than is_SecondsClickedA.
            if (zedGraph_ECG.IsScaleSeconds)
            {
                DataXYPane.XAxis.Title.Text = strSeconds;
            }
            else
            {
                DataXYPane.XAxis.Title.Text = strSamples;
            }

        }

        /// <summary>
        /// Turns Q offset on or off in uarttransferclass. While ECG playback is running, enabling
        /// it locks the unit menu, the filter choice and the tap count. Disabling always unlocks
        /// them and empties qoffsetECG. is_QoffsetOFF is cleared in both cases.
        /// </summary>
        private void QOffsetEnabled(bool Enabled)
        {
            try
            {
                if (Enabled)
                {
                    uarttransferclass.isQOffsetEnabled = true;

                    if (m_driverclass.is_ecg_playclicked)
                    {
                        zedGraph_ECG.IsUnitEnabled = false;
                        cmb_Filter.Enabled = false;
                        nud_filtertap.Enabled = false;
                    }
                }
                else
                {
                    uarttransferclass.isQOffsetEnabled = false;
                    zedGraph_ECG.IsUnitEnabled = true;
                    cmb_Filter.Enabled = true;
                    nud_filtertap.Enabled = true;
                    qoffsetECG.Clear();
                }

                is_QoffsetOFF = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void zedGraph_ECG_ContextMenuCapacitance(object sender, EventArgs e)
        {
            decimal val = (sender as NumericUpDown).Value;
            // This assignment sets highlevelwindow, whose datarate the scale and sample-count
            // handlers compare against.
            highlevelwindow = HighLevelADPDCL.Instance;

            highlevelwindow.constantCap = (double)val;
            uarttransferclass.uVCap = highlevelwindow.constantCap;

            strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
            uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust) ;

            // Writing the value back keeps the control's shown capacitance in step with what was
            // applied.
            zedGraph_ECG.CapacitanceValue = val;
        }
        /// <summary>
        /// Sets RollingBufferSize from the menu, truncating the decimal value to an int. In seconds
        /// mode a value not above the data rate is refused. Example: with datarate 250, entering
        /// 200 keeps the old size, and the control is written back with that old size.
        /// </summary>
        private void zedGraph_ECG_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                Int32 val = (Int32)(sender as NumericUpDown).Value;

                if (zedGraph_ECG.IsScaleSeconds)
                {
                    if (val <= highlevelwindow.datarate)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        val = RollingBufferSize;
                    }
                }
                RollingBufferSize = val;
                zedGraph_ECG.SampleCountValue = RollingBufferSize;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Only the checkbox named Qoffset drives QOffsetEnabled. Any other sender just clears
        /// IsQoffset without touching uarttransferclass.
        /// </summary>
        private void zedGraph_ECG_ContextMenuQoffset(object sender, EventArgs e)
        {
            CheckBox MyText = (CheckBox)sender;

            if (MyText.Name == "Qoffset")
            {
                if (MyText.Checked)
                {
                    zedGraph_ECG.IsQoffset = true;
                }
                else
                {
                    zedGraph_ECG.IsQoffset = false;

                }

                QOffsetEnabled(MyText.Checked);

            }
            else
            {
                zedGraph_ECG.IsQoffset = false;
            }
        }
        /// <summary>
        /// Stores the chosen scale type for whichever axis cmb_AxisType selects: index 0 writes
        /// XAxisScale and index 1 writes YAxisScale. fftGraphAxisChange later maps 0 to a log axis
        /// and 1 to a linear one.
        /// </summary>
        private void cmb_ScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmb_AxisType.SelectedIndex == 0)
                {
                    XAxisScale = cmb_ScaleType.SelectedIndex;
                }
                else if (cmb_AxisType.SelectedIndex == 1)
                {
                    YAxisScale = cmb_ScaleType.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cmb_ScaleType_SelectedIndexChanged ****" + ex.Message);
            }
        }
        /// <summary>
        /// Keeps the FFT length even by rounding odd values up, so 255 becomes 256. Writing Value
        /// back raises this handler again, and that call takes the even branch. positiveFreq is
        /// resized to half the length (128 bins for 256), and FFT_List_Ch1 is emptied so collection
        /// restarts at the new size.
        /// </summary>
        private void num_FFTSamples_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                //Force EVEN
                SAMPLECOUNT = (int)num_FFTSamples.Value;

                if (SAMPLECOUNT % 2 == 0)
                    Console.WriteLine(1);
                else
                {
                    Console.WriteLine(2);
                    SAMPLECOUNT = SAMPLECOUNT + 1;
                    num_FFTSamples.Value = SAMPLECOUNT;
                }

                positiveFreq = new double[SAMPLECOUNT / 2];
                FFT_List_Ch1.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in num_FFTSamples_ValueChanged ****" + ex.Message);
            }
        }
        /// <summary>
        /// Lets through only ASCII digits, backspace and '.', and swallows every other key by
        /// setting Handled. Enter clears the active control, so the box loses focus and no
        /// character is inserted.
        /// </summary>
        private void tb_LowerCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    this.ActiveControl = null;
                    return;
                }

                // The pattern is tested on a single character, so it is true exactly for 0 to 9.
                bool isDigit = Regex.IsMatch(e.KeyChar.ToString(), "\\A\\b[0-9]+\\b\\Z");
                if (isDigit || e.KeyChar.ToString().Contains(((char)8).ToString()) || e.KeyChar == '.')
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    e.Handled = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in tb_LowerCutOffFreq_KeyPress ****" + ex.Message);
            }
        }
        /// <summary>
        /// Same key filter as the lower cut-off box.
        /// </summary>
        private void tb_HigherCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    this.ActiveControl = null;
                    return;
                }

                bool isDigit = Regex.IsMatch(e.KeyChar.ToString(), "\\A\\b[0-9]+\\b\\Z");
                if (isDigit || e.KeyChar.ToString().Contains(((char)8).ToString()) || e.KeyChar == '.')
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    e.Handled = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in tb_HigherCutOffFreq_KeyPress ****" + ex.Message);
            }
        }
        /// <summary>
        /// Red text marks an edited cut-off that has not yet been applied; btn_apply is enabled so
        /// it can be applied.
        /// </summary>
        private void tb_LowerCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                tb_LowerCutOffFreq.ForeColor = Color.Red;
                btn_apply.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Same marking for the upper cut-off box.
        /// </summary>
        private void tb_HigherCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                tb_HigherCutOffFreq.ForeColor = Color.Red;
                btn_apply.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Starts a clipboard export of the ECG trace. The flag is raised only while playback runs
        /// unpaused. datatoexport is reset to a tab-separated header chosen by cb_ecgtype; an index
        /// outside 0 to 2 leaves only the line break.
        /// </summary>
        private void zedGraph_ECG_ContextMenuExportToClipboard()
        {
            try
            {
                System.Console.WriteLine("Export to clipboard");

                if (m_driverclass.is_ecg_playclicked && !m_Pause)
                    exporttoclipboard = true;

                datatoexport = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport += "Time(Sport)" + "\t" + " Sport" + "\t";
                   
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport += "Time(Monitor)" + "\t" + " Monitor" + "\t";
                }
                else if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport += "Time" + "\t" + " ECG Data" + "\t";
                }
                datatoexport += System.Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for the heart-rate graph. Index 2 writes headers for both the Sport and
        /// Monitor columns, four in all.
        /// </summary>
        private void zedGraph_HR_ContextMenuExportToClipboard()
        {
            try
            {
                System.Console.WriteLine("Export to clipboard");

                if (m_driverclass.is_ecg_playclicked && !m_Pause)
                    exporttoclipboard_HR = true;

                datatoexport_HR = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport_HR += "Time(Sport)" + "\t" + " HR (Sport)" + "\t";
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport_HR += "Time(Monitor)" + "\t" + "HR (Monitor)" + "\t";
                }
                else if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport_HR += "Time(Sport)" + "\t" + "HR (Sport)" + "\t";
                    datatoexport_HR += "Time(Monitor)" + "\t" + "HR (Monitor)" + "\t";
                }
                datatoexport_HR += System.Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for the spectrum, using Frequency columns; index 2 again writes both pairs.
        /// </summary>
        private void zedGraphControl_ECG_FFT_ContextMenuExportToClipboard()
        {
            try
            {
                System.Console.WriteLine("Export to clipboard");

                if (m_driverclass.is_ecg_playclicked && !m_Pause)
                    exporttoclipboard_FFT = true;

                datatoexport_FFT = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport_FFT += "Frequency(Sport)" + "\t" + " Sport" + "\t";
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport_FFT += "Frequency(Monitor)" + "\t" + " Monitor" + "\t";
                }
                else if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport_FFT += "Frequency(Sport)" + "\t" + " Sport" + "\t";
                    datatoexport_FFT += "Frequency(Monitor)" + "\t" + " Monitor" + "\t";
                }
                datatoexport_FFT += System.Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraphControl_ECG_FFT_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the FFT pane. It clears the curves, sets each axis to log or linear from
        /// XAxisScale and YAxisScale, and turns on autoscaling. It then re-adds one blue curve
        /// bound to pFFT_Ch1, so points later added to that list appear on the graph.
        /// </summary>
        public void fftGraphAxisChange()
        {
            try
            {
                DataXYPane_FFT = zedGraphControl_ECG_FFT.GraphPane;

                DataXYPane_FFT.CurveList.Clear();

                // Both cmb_AxisType branches set the same type, so the result depends only on the
                // stored scale value, provided the axis-type index is 0 or 1. Any other scale
                // value leaves the axis type as it was.
                if (XAxisScale == 0)
                {
                    if (cmb_AxisType.SelectedIndex == 0)
                    {
                        DataXYPane_FFT.XAxis.Type = AxisType.Log;
                    }
                    else if (cmb_AxisType.SelectedIndex == 1)
                    {
                        DataXYPane_FFT.XAxis.Type = AxisType.Log;
                    }
                }
                else if (XAxisScale == 1)
                {
                    if (cmb_AxisType.SelectedIndex == 0)
                    {
                        DataXYPane_FFT.XAxis.Type = AxisType.Linear;
                    }
                    else if (cmb_AxisType.SelectedIndex == 1)
                    {
                        DataXYPane_FFT.XAxis.Type = AxisType.Linear;
                    }
                }
                if (YAxisScale == 0)
                {
                    if (cmb_AxisType.SelectedIndex == 0)
                    {
                        DataXYPane_FFT.YAxis.Type = AxisType.Log;
                    }
                    else if (cmb_AxisType.SelectedIndex == 1)
                    {
                        DataXYPane_FFT.YAxis.Type = AxisType.Log;
                    }
                }
                else if (YAxisScale == 1)
                {
                    if (cmb_AxisType.SelectedIndex == 0)
                    {
                        DataXYPane_FFT.YAxis.Type = AxisType.Linear;
                    }
                    else if (cmb_AxisType.SelectedIndex == 1)
                    {
                        DataXYPane_FFT.YAxis.Type = AxisType.Linear;
                    }
                }
                DataXYPane_FFT.XAxis.Scale.MinAuto = true;
                DataXYPane_FFT.XAxis.Scale.MaxAuto = true;
                DataXYPane_FFT.YAxis.Scale.MaxAuto = true;
                DataXYPane_FFT.YAxis.Scale.MinAuto = true;
                FFTLine = DataXYPane_FFT.AddCurve("", pFFT_Ch1, Color.Blue, SymbolType.None);
                FFTLine.Symbol.Fill = new ZedGraph.Fill(Color.White, true);
                FFTLine.Symbol.Size = 9f;

                DataXYPane_FFT.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_FFT.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_FFT.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_FFT.XAxis.MinorTic.IsOpposite = false;

                DataXYPane_FFT.XAxis.MinorTic.IsAllTics = true;
                DataXYPane_FFT.XAxis.MajorTic.IsAllTics = true;
                DataXYPane_FFT.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_FFT.YAxisList[0].MinorTic.IsAllTics = true;

                //Show Grid by Configuration
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane_FFT.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_FFT.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_FFT.XAxis.MinorGrid.IsVisible = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in fftGraphAxisChange ****" + ex.Message);
            }
        }

        /// <summary>
        /// Computes the magnitude spectrum of one block of real samples into pFFTList and marks its
        /// largest peak above 0.7 Hz with a text label. With the HPF box checked, the samples first
        /// go through filtfilt and the filtered values overwrite outdata, so the caller's array
        /// changes in place. A failed transform returns without clearing the list.
        /// </summary>
        private void fft(double[] outdata, ref IPointListEdit pFFTList)
{
try
{
int l, j;
// The length is doubled because the transform takes interleaved complex input: real parts at even
// indices, imaginary parts at odd ones.
double[] data = new double[outdata.Length * 2];


double[] filteredData = new double[outdata.Length];

double[] fftData = null;
//********highpass filtering
if (cb_HPF.Checked)
{
try
{
                    filtfilt(outdata, filteredData);
                Array.Copy(filteredData, 0, outdata, 0, filteredData.Length);
}
catch (Exception ex)
{
Console.WriteLine(ex);
}
}

// Example: samples 3, 5 become 3, 0, 5, 0.
for (l = 0, j = 0; l < outdata.Length; l++, j += 2)
{
data[j] = outdata[l];
data[j + 1] = 0;
}

try
{
if (data != null)
{
lock (m_lock)
{
// m_lock serialises this transform with any other code that locks the same object.
fftData = DotNETRoutines.Signal.FFT(data);
}
}
}
catch (Exception ex)
{
Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
return;
}
pFFTList.Clear();

// Fmeasured is the frequency step between plotted bins. Example: SAMP_FREQUENCY 250 and a 512-long
// fftData give Effective_SF 500 and Fmeasured 500 / 256, about 1.95 Hz, so bin 3 is plotted at
// about 5.86 Hz.
Effective_SF = SAMP_FREQUENCY * 2;
double Fmeasured = (double)Effective_SF / (fftData.Length / 2);


//Clear
Array.Clear(positiveFreq, 0, positiveFreq.Length);
try
{
double currentMaxFreq = 0.0, Fres = 0.0;
// The loop steps through complex pairs, so i / 2 is the bin index. Only the first quarter of
// fftData is read, which fills exactly SAMPLECOUNT / 2 entries of positiveFreq when fftData holds
// 2 × SAMPLECOUNT values.
for (int i = 0; i < (fftData.Length / 2); i += 2)
{
positiveFreq[i / 2] = DotNETRoutines.Math.Mag(fftData[i], fftData[i + 1]);
//Finding Maxima Before LPF
if (i > 0)
{
// Bin 0, the DC term, is stored in positiveFreq but is not plotted.
pFFTList.Add(i / 2 * Fmeasured, positiveFreq[i / 2]);
}
//start frequency with non DC
if ((i / 2 * Fmeasured) > 0.7)
{
if (positiveFreq[i / 2] > currentMaxFreq)
{
currentMaxFreq = positiveFreq[i / 2];
// Fres is the peak frequency rounded to two decimals. If no bin lies above 0.7 Hz, Fres and
// currentMaxFreq stay 0 and the label sits at the origin.
Fres = System.Math.Round(i / 2 * Fmeasured, 2);
}
}
}

// Clearing first leaves at most one peak label on the pane. The label is anchored at the peak's
// frequency and magnitude in axis coordinates.
DataXYPane_FFT.GraphObjList.Clear();
text = new TextObj(Fres + " Hz", Fres, currentMaxFreq, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
text.ZOrder = ZOrder.A_InFront;
text.FontSpec.Border.IsVisible = false;
text.FontSpec.Size = 14;
text.FontSpec.IsBold = true;
text.FontSpec.FontColor = Color.White;
text.FontSpec.Fill.IsVisible = false;
text.FontSpec.Fill = new Fill(Color.Blue, true);
DataXYPane_FFT.GraphObjList.Add(text);
}
catch (Exception ex)
{
Console.WriteLine("Exception = " + ex);
}

}
catch (Exception ex)
{
Console.WriteLine("**** Exception occurred in fft ****" + ex.Message);
}

}
/// <summary>
/// Zero-phase filtering. The input is padded with 24 reflected samples at each end, filtered
/// forward, reversed, filtered again and reversed back. The pads are then dropped, so y_out has
/// x_in's length. The coefficient copies hold nine taps and eight states. x_in needs at least 25
/// samples; a shorter input throws inside, is logged, and leaves y_out untouched.
/// </summary>
private void filtfilt(double[] x_in, double[] y_out)
{
try
{
double acc1f, b1f;
int k;
double[] a_data = new double[x_in.Length + 48];
double[] b_a = new double[9];
double[] b_b = new double[9];
double[] zi_data = new double[8];

// Coefficients are regenerated only when either normalised cut-off differs from the pair last
// used, so repeated calls with the same cut-offs skip UpdateIIRCoeff.
if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
{
//filter coefficent generation
UpdateIIRCoeff();
PrevNormFreq[0] = NormFreq[0];
PrevNormFreq[1] = NormFreq[1];
}

double[] a_tmp1 = new double[x_in.Length + 48];
double[] b_tmp1 = new double[x_in.Length + 48];
//dbtrend
acc1f = (double)2 * x_in[0];
// Odd reflection about each end sample: pad value = 2 × end sample − mirrored sample. Example:
// x_in[0] = 5 and x_in[24] = 7 give a_data[0] = 3.
b1f = (double)2 * x_in[x_in.Length - 1];
for (k = 0; k < 24; k++)
{
a_data[k] = acc1f - x_in[24 - k];
}

// The original samples occupy a_data[24] through a_data[24 + length − 1].
for (k = 24; k < x_in.Length + 24; k++)
{
a_data[k] = x_in[k - 24];
}

// The tail pad mirrors about the last sample, starting from the second-to-last: a_data[24 +
// length] = 2 × last − x_in[length − 2].
for (k = 0; k < 24; k++)
{
a_data[k + 24 + x_in.Length] = b1f - x_in[(x_in.Length - 1) - 1 - k];
}

for (k = 0; k < 9; k++)
{
b_a[k] = NumeratorCoeffs[k];
}

for (k = 0; k < 9; k++)
{
b_b[k] = DenominatorCoeffs[k];
}

// The initial filter states are FilterCoeffs scaled by the first value this pass will see.
for (k = 0; k < 8; k++)
{
zi_data[k] = FilterCoeffs[k] * a_data[0];
}

// filter gets a copy as its input and writes its output into a_data.
Array.Copy(a_data, 0, a_tmp1, 0, x_in.Length + 48);
//----------filter performing-----------
filter(b_a, b_b, a_tmp1, zi_data, a_data);
//--------------------------------------
flipud(a_data);

for (k = 0; k < 9; k++)
{
b_a[k] = NumeratorCoeffs[k];
}

for (k = 0; k < 9; k++)
{
b_b[k] = DenominatorCoeffs[k];
}

// After the reversal, a_data[0] is the last forward-filtered value, so the backward pass scales
// its states from that end.
for (k = 0; k < 8; k++)
{
zi_data[k] = FilterCoeffs[k] * a_data[0];
}

// A second copy is needed for the same reason: the backward pass also writes into a_data.
Array.Copy(a_data, 0, b_tmp1, 0, x_in.Length + 48);
//----------filter performing-----------
filter(b_a, b_b, b_tmp1, zi_data, a_data);
//--------------------------------------
flipud(a_data);

//--------------dbtrend restoration
Array.Copy(a_data, 24, y_out, 0, x_in.Length);
//---------------------------------------
}
catch (Exception ex)
{
Console.WriteLine("**** Exception occurred in filtfilt ****" + ex.Message);
}
}

/// <summary>
/// Band-pass numerator for order n: the high-pass coefficients with a zero inserted after each,
/// giving 2n + 1 values. Example for n = 2: 1, -2, 1 becomes 1, 0, -2, 0, 1.
/// </summary>
internal static int[] ccof_bwbp(int n)
{
int[] wcof;
int[] ccof = new int[(2 * n) + 1];
try
{
wcof = ccof_bwhp(n);
for (int k = 0; k < n; k++)
{
ccof[2 * k] = wcof[k];
ccof[2 * k + 1] = 0;
}
ccof[2 * n] = wcof[n];
}
catch (Exception ex)
{
Console.WriteLine("**** Exception occurred in ccof_bwbp ****" + ex.Message);
}
return ccof;
}
/// <summary>
/// High-pass numerator: the binomial row with every odd-indexed entry negated. For n = 4, 1, 4, 6,
/// 4, 1 becomes 1, -4, 6, -4, 1.
/// </summary>
private static int[] ccof_bwhp(int n)
{

int[] ccof = ccof_bwlp(n);

try
{

for (int i = 0; i <= n; i++)
{
if (i % 2 != 0) ccof[i] = -ccof[i];
}
}
catch (Exception ex)
{
Console.WriteLine(ex.Message);
}

return ccof;
}
/// <summary>
/// Low-pass numerator: row n of Pascal's triangle, built from the front and mirrored to the back.
/// For n = 4, index 2 gets (3 × 4) / 2 = 6, and the ends 4 and 1 are set after the loop, giving 1,
/// 4, 6, 4, 1. n must be at least 1; n = 0 throws on ccof[1], is logged, and returns just 1.
/// </summary>
private static int[] ccof_bwlp(int n)
{

int[] ccof = new int[n + 1];
try
{

ccof[0] = 1;
ccof[1] = n;
double m = (double)n / 2.0;
for (int i = 2; i <= m; ++i)
{
// The integer division is exact at every step, because (n − i + 1) × C(n, i − 1) always equals i ×
// C(n, i).
ccof[i] = ((n - i + 1) * ccof[i - 1]) / i;
ccof[n - i] = ccof[i];
}
ccof[n - 1] = n;
ccof[n] = 1;
}
catch (Exception ex)
{
Console.WriteLine(ex.Message);
}

return ccof;
}

/// <summary>
/// Scale factor for the band-pass numerator, with cut-offs f1f &lt; f2f given as fractions of the
/// Nyquist frequency. It multiplies n complex factors (cot(π(f2f − f1f)/2) + sin r) − j·cos r, with
/// r = π(2i + 1)/(2n). The running product is kept as s + j·sparx, and the method returns 1 over
/// its real part.
/// </summary>
internal static double sf_bwbp(int n, double f1f, double f2f)
{
int i;
double r, tw, tan2, ctan, re, im;
double s = 1.0, sparx = 0.0;
double sinparx, cosparx;

try
{
tan2 = 1.0 / System.Math.Tan((System.Math.PI * (f2f - f1f)) / 2.0);
for (i = 0; i < n; ++i)
{
r = (System.Math.PI * ((double)((2 * i) + 1))) / ((double)(2 * n));
sinparx = (double)System.Math.Sin(r);
cosparx = (double)System.Math.Cos(r);
ctan = tan2 + sinparx;
// tw, re and im form the complex product with three real multiplications. New real part = s·ctan +
// sparx·cos r; new imaginary part = tw − re − im = sparx·ctan − s·cos r.
tw = (s + sparx) * (ctan - cosparx);
re = s * ctan;
im = -sparx * cosparx;
s = re - im;
sparx = tw - re - im;
}
}
catch (Exception ex)
{
Console.WriteLine(ex.Message);
}

return 1.0 / s;
}
/// <summary>
/// Band-pass denominator for order n. Each of the n pole pairs gives a quadratic factor, with its
/// complex linear term in tcof and its constant term in rcof. trinomial_mult multiplies these out,
/// and the real parts become dcof, with dcof[0] = 1 and 2n + 1 meaningful entries in a 4n-long
/// array. An exception is logged and can leave dcof null.
/// </summary>
internal static double[] dcof_bwbp(int n, double f1f, double f2f)
{
int k;
double cp, st, a, sa, c1, c2, sp, parx, sparx, cparx;
double[] dcof = null;
double[] rcof = new double[2 * n];
double[] tcof = new double[2 * n];

try
{
cp = (double)System.Math.Cos((System.Math.PI * (f2f + f1f)) / 2.0);
a = (System.Math.PI * (f2f - f1f)) / 2.0;
sa = (double)System.Math.Sin(a);
c1 = (double)System.Math.Cos(a);
c2 = 2.0 * sa * c1;
sp = 2.0 * c1 * c1 - 1.0;
for (k = 0; k < n; ++k)
{
parx = (System.Math.PI * ((2 * k) + 1)) / ((double)(2 * n));
sparx = (double)System.Math.Sin(parx);
cparx = (double)System.Math.Cos(parx);
st = 1.0 + c2 * sparx;
rcof[2 * k] = sp / st;
rcof[(2 * k) + 1] = (c2 * cparx) / st;
tcof[2 * k] = (((-2.0 * cp) * (c1 + (sa * sparx))) / st);
tcof[(2 * k) + 1] = (((-2.0 * cp) * sa * cparx) / st);
}

dcof = trinomial_mult(n, tcof, rcof);
// Keeps only real parts. tri holds complex coefficients for powers 1 to 2n as real, imaginary
// pairs, so dcof[m] takes the real part at index 2(m − 1). dcof[1] must be copied before dcof[0]
// is overwritten. The ascending loop reads index 2tr − 2, which is beyond tr for every tr ≥ 3, so
// it never reads an entry it has already replaced.
dcof[1] = dcof[0];
dcof[0] = 1.0;
for (int tr = 3; tr <= 2 * n; ++tr)
dcof[tr] = dcof[(2 * tr) - 2];

}
catch (Exception ex)
{
Console.WriteLine("**** Exception occurred in dcof_bwbp ****" + ex.Message);
}

return dcof;

}

/// <summary>
/// Multiplies n complex trinomials 1 + b_i·x + c_i·x² in place, with b and c interleaved as real,
/// imaginary pairs. tri holds the product's coefficients for x¹ through x^(2n) as 2n complex pairs;
/// the constant 1 is implied.
/// </summary>
private static double[] trinomial_mult(int n, double[] b, double[] c)
{
int i, j;

double[] tri = new double[4 * n];
try
{
tri[2] = c[0];
tri[3] = c[1];
tri[0] = b[0];
tri[1] = b[1];

// Each step multiplies the running product by the next trinomial. The highest coefficient is set
// first from c_i, and the inner loop runs downward so every update reads lower-order terms that
// still belong to the previous product.
for (i = 1; i < n; ++i)
{
tri[2 * ((2 * i) + 1)] += c[2 * i] * tri[2 * ((2 * i) - 1)] - c[(2 * i) + 1] * tri[(2 * ((2 * i) - 1)) + 1];
tri[(2 * ((2 * i) + 1)) + 1] += c[2 * i] * tri[(2 * ((2 * i) - 1)) + 1] + c[(2 * i) + 1] * tri[2 * ((2 * i) - 1)];
for (j = 2 * i; j > 1; --j)
{
tri[2 * j] += b[2 * i] * tri[2 * (j - 1)] - b[(2 * i) + 1] * tri[(2 * (j - 1)) + 1] +
c[2 * i] * tri[2 * (j - 2)] - c[(2 * i) + 1] * tri[(2 * (j - 2)) + 1];
tri[(2 * j) + 1] += b[2 * i] * tri[(2 * (j - 1)) + 1] + b[(2 * i) + 1] * tri[2 * (j - 1)] +
c[2 * i] * tri[(2 * (j - 2)) + 1] + c[(2 * i) + 1] * tri[2 * (j - 2)];
}
// The lowest two coefficients are updated last: x¹ and x² pick up b_i and c_i times the implied
// leading 1.
tri[2] += b[2 * i] * tri[0] - b[(2 * i) + 1] * tri[1] + c[2 * i];
tri[3] += b[2 * i] * tri[1] + b[(2 * i) + 1] * tri[0] + c[(2 * i) + 1];
tri[0] += b[2 * i];
tri[1] += b[(2 * i) + 1];
}

}
catch (Exception ex)
{
Console.WriteLine("**** Exception occurred in trinomial_mult ****" + ex.Message);
}

return tri;
}
/// <summary>
/// Solves for eight initial filter states: the states for which a constant input of 1 gives a
/// constant output. Sizes are fixed at nine coefficients and eight states regardless of n. The
/// matrix has first column 1 + a[1], a[2] … a[8], ones on the rest of the diagonal and −1 just
/// above it. The right side is b[i] − a[i]·b[0].
/// </summary>
internal static void b_a_coeffgen(int n, double[] b, double[] a, ref double[] zi_data)
{
try
{
double[] dv3 = new double[64];
char[] A_n = new char[8];
int nb = (2 * n) + 1;
// Row, column and value triples for the 22 non-zero entries: the first eight fill column 0, the
// next seven the diagonal from (1, 1), and the last seven the entries just above the diagonal.
int[] b_i = { 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7, 0, 1, 2, 3, 4, 5, 6 };
int[] b_j = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7 };
double[] b_s = new double[22];
b_s[0] = 1.0 + a[1];
for (int k = 2; k < 9; k++)
{
b_s[k - 1] = a[k];
}

for (int k = 8; k < 15; k++)
{
b_s[k] = 1.0;
b_s[k + 7] = -1.0;
}

double[,] b_A_n = new double[8, 8];
for (int ii = 0; ii < 22; ii++)
{
b_A_n[b_i[ii], b_j[ii]] = b_s[ii];
}

double[,] c_B_n = new double[8, 1];
for (int i = 1; i < 9; i++)
{
c_B_n[i - 1, 0] = b[i] - (a[i] * b[0]);
}

try
{
// If the inversion throws, for example on a singular matrix, the exception is logged and zi_data
// keeps its previous contents.
double[,] invR = Accord.Math.Matrix.Inverse(b_A_n);
double[,] ans = MatrixProduct(invR, c_B_n);

for (int i = 0; i < 8; i++)
{
zi_data[i] = ans[i, 0];
}
}
catch (Exception ex)
{
Console.WriteLine(ex.Message);
}
}
catch (Exception ex)
{
Console.WriteLine("**** Exception occurred in b_a_coeffgen ****" + ex.Message);
}
}
}
}

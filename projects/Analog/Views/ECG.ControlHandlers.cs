/*
 * Event handlers and helpers for an ECG view form. They keep shared state in step: static flags on
 * uarttransferclass, flags on m_driverclass, and this form's cut-off and sampling fields. Picking
 * a sampling rate stores half of it in SAMP_FREQUENCY and resets the upper cut-off box, and
 * btn_apply_Click later clamps both cut-offs against that half-rate and derives the normalised
 * filter frequencies. LogControl goes through OnECGLogging, which may call ECGLogCheck to build a
 * timestamped .m2m2 file name, derive its log folders, set the raw-data save flags and subscribe
 * to the board's file system. Update_Datarate reads clock and slot registers through the
 * high-level window, after VerifyChildObject has ensured that window exists.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Analog.Generic;
using Analog.NetworkTransferClass;
using ZedGraph;

namespace Analog.Views
{
    public partial class ECG : TemplateViewClass, IViewsInterface, IDisposable
    {
        /// <summary>
        /// Unless m_finalDestroy is set, the close is cancelled so the form instance survives. Each
        /// pass clears both current modes, turns ECG streaming off and marks the ECG view closed.
        /// </summary>
        private void ECG_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_finalDestroy == false)
                    e.Cancel = true;
                uarttransferclass.current_modeA = "";
                uarttransferclass.current_modeB = "";

                // Puts back the last applied cut-offs, so values typed but never applied are
                // dropped when the form closes.
                tb_HigherCutOffFreq.Text = OldCutofffreq2;
                tb_LowerCutOffFreq.Text = OldCutofffreq1;

                uarttransferclass.is_ecg_enable = false;

                if (m_finalDestroy == false)
                    e.Cancel = true;
                m_driverclass.is_ecgopen = false;
                cb_ECG_ADC_Selection.Enabled = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ECG_FormClosing ****" + ex.Message);
            }
        }

        /// <summary>
        /// Index 0 maps to ecgType 1, index 1 to 2, and any other index to 3.
        /// </summary>
        private void cb_ecgtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    uarttransferclass.ecgType = 1;
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    uarttransferclass.ecgType = 2;
                }
                else
                {
                    uarttransferclass.ecgType = 3;
                }

                // When an EDA application is in the sensor list, the selection is forced to index
                // 1. If that changes the index, this handler runs again and sets ecgType 2. On
                // that second pass the index is already 1, so no further event is raised.
                if (uarttransferclass.sensorList.Contains("SENSOREDA_APPLICATION"))
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Forces the FFT sample count to an even number and sizes positiveFreq to half of it. For
        /// example, 513 becomes 514, which gives 257 positive-frequency bins.
        /// </summary>
        private void num_FFTSamples_Leave(object sender, EventArgs e)
        {
            try
            {
                SAMPLECOUNT = (int)num_FFTSamples.Value;
                // An even value is written back as text only. An odd one is bumped by one and
                // pushed into Value, so the control shows what SAMPLECOUNT holds.
                if (SAMPLECOUNT % 2 == 0)
                {
                    Console.WriteLine("1");
                    num_FFTSamples.Text = SAMPLECOUNT.ToString();
                }
                else
                {
                    Console.WriteLine("2");
                    SAMPLECOUNT++;
                    num_FFTSamples.Value = (decimal)SAMPLECOUNT;
                }
                positiveFreq = new double[SAMPLECOUNT / 2];
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in num_FFTSamples_Leave ****" + ex.Message);
            }
        }

        private void btn_apply_Click(object sender, System.EventArgs e)
        {
            try
            {
                double minCutOffFreq = 0.6;
                double minHCutOffFreq = 1.0;
                // An empty lower box warns the user and falls back to the last applied value. An
                // empty upper box is restored silently.
                if (tb_LowerCutOffFreq.Text == string.Empty)
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    MetroFramework.MetroMessageBox.Show(this, "Cut off frequency1 should not be empty", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (tb_HigherCutOffFreq.Text == string.Empty)
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                decimal valueFromTxt;

                // Text that is not a number reverts to the old value. Zero becomes "0.1", which
                // the 0.6 floor below then raises further.
                if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out valueFromTxt))
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                else if (valueFromTxt == 0)
                {
                    tb_LowerCutOffFreq.Text = "0.1";
                }

                if ((tb_LowerCutOffFreq.Text != null) && (tb_HigherCutOffFreq.Text != null))
                {
                    // CutOffFreq[1] keeps this first parse until the end of the method, so the
                    // order check at the ordering step compares against the upper value as typed,
                    // not as adjusted by the 1.0 floor.
                    CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                    CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);
                    // Only one floor is applied per click. The upper floor is checked only when
                    // the lower value already passes.
                    if (CutOffFreq[0] < minCutOffFreq)
                    {
                        tb_LowerCutOffFreq.Text = "0.6";
                    }
                    else if (CutOffFreq[1] < minHCutOffFreq)
                    {
                        tb_HigherCutOffFreq.Text = "1";
                    }
                    // Caps the lower value at the half-rate. For example, with a 500 Hz rate
                    // SAMP_FREQUENCY is 250, so a typed 300 becomes "250".
                    if (Convert.ToDouble(tb_LowerCutOffFreq.Text) > SAMP_FREQUENCY)
                    {
                        tb_LowerCutOffFreq.Text = SAMP_FREQUENCY.ToString();
                    }
                    CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);

                    OldCutofffreq1 = tb_LowerCutOffFreq.Text;
                    errorprovider_f1.Clear();
                    tb_LowerCutOffFreq.ForeColor = System.Drawing.Color.Black;
                    if (tb_HigherCutOffFreq.Text == string.Empty)
                    {
                        tb_HigherCutOffFreq.Text = OldCutofffreq2;
                        MetroFramework.MetroMessageBox.Show(this, "Cut off frequency2 should not be empty", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    if (tb_LowerCutOffFreq.Text == string.Empty)
                    {
                        tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    }
                    decimal val;
                    // Same parse rule as for the lower box. An unparsable upper text reverts to
                    // OldCutofffreq2, and a zero value is rewritten as "0".
                    if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out val))
                    {
                        tb_HigherCutOffFreq.Text = OldCutofffreq2;
                    }
                    else if (val == 0)
                    {
                        tb_HigherCutOffFreq.Text = "0";
                    }
                    if (tb_LowerCutOffFreq.Text == "" || tb_HigherCutOffFreq.Text == "")
                    {
                        return;
                    }
                    // A lower value not below the upper one resets both to the minimums 0.6 and 1
                    // and shows a warning. For example, 5 and 3 become 0.6 and 1.
                    if (CutOffFreq[0] >= CutOffFreq[1])
                    {
                        tb_LowerCutOffFreq.Text = "0.6";
                        tb_HigherCutOffFreq.Text = "1";
                        CutOffFreq[0] = minCutOffFreq;
                        OldCutofffreq1 = tb_LowerCutOffFreq.Text;
                        MetroFramework.MetroMessageBox.Show(this, "Setting minimum values since Cut off frequency1 should be less than Cut off frequency2", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    if (Convert.ToDouble(tb_HigherCutOffFreq.Text) > SAMP_FREQUENCY)
                    {
                        tb_HigherCutOffFreq.Text = SAMP_FREQUENCY.ToString();
                    }
                    OldCutofffreq2 = tb_HigherCutOffFreq.Text;
                    CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);

                    // 2*fc/(2*SAMP_FREQUENCY) reduces to fc divided by half the sampling rate. For
                    // example, with a 500 Hz rate and a 40 Hz cut-off it gives 0.16.
                    NormFreq[0] = 2 * CutOffFreq[0] / (SAMP_FREQUENCY * 2);
                    NormFreq[1] = 2 * CutOffFreq[1] / (SAMP_FREQUENCY * 2);

                    errorprovider_f2.Clear();

                    tb_HigherCutOffFreq.ForeColor = System.Drawing.Color.Black;
                    tb_HigherCutOffFreq.ForeColor = System.Drawing.Color.Black;
                    tb_LowerCutOffFreq.ForeColor = System.Drawing.Color.Black;
                    // Disabling the button marks the current values as applied.
                    btn_apply.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_apply_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Each combo index has a default rate. Some entries switch it to an alternative when the
        /// item text names it, for example 60 Hz or 120 Hz. The text of SelectedItem is checked
        /// for the alternative rate.
        /// </summary>
        private void ECG_FS_Selection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Comparisons are by index; items past index 9 set nothing here. The alternatives for
            // indices 0, 2 and 3 use Contains, while index 1 needs the item text to be exactly
            // "120Hz".
            try
            {
                if (this.cb_fs_selection.SelectedIndex == 0)
                {
                    SAMP_FREQUENCY = 50;
                    if (cb_fs_selection.SelectedItem.ToString().Contains("60Hz"))
                    {
                        SAMP_FREQUENCY = 60;
                    }
                }
                if (this.cb_fs_selection.SelectedIndex == 1)
                {
                    SAMP_FREQUENCY = 100;
                    if (cb_fs_selection.SelectedItem.ToString() == "120Hz")
                    {
                        SAMP_FREQUENCY = 120;
                    }

                }
                if (this.cb_fs_selection.SelectedIndex == 2)
                {
                    SAMP_FREQUENCY = 150;
                    if (cb_fs_selection.SelectedItem.ToString().Contains("240Hz"))
                    {
                        SAMP_FREQUENCY = 240;
                    }
                }
                if (this.cb_fs_selection.SelectedIndex == 3)
                {
                    SAMP_FREQUENCY = 200;

                    if (cb_fs_selection.SelectedItem.ToString().Contains("480Hz"))
                    {
                        SAMP_FREQUENCY = 480;
                    }
                }
                if (this.cb_fs_selection.SelectedIndex == 4)
                {
                    SAMP_FREQUENCY = 250;
                }
                if (this.cb_fs_selection.SelectedIndex == 5)
                {
                    SAMP_FREQUENCY = 300;
                }
                if (this.cb_fs_selection.SelectedIndex == 6)
                {
                    SAMP_FREQUENCY = 350;
                }
                if (this.cb_fs_selection.SelectedIndex == 7)
                {
                    SAMP_FREQUENCY = 400;
                }
                if (this.cb_fs_selection.SelectedIndex == 8)
                {
                    SAMP_FREQUENCY = 450;
                }
                if (this.cb_fs_selection.SelectedIndex == 9)
                {
                    SAMP_FREQUENCY = 500;
                }

                // FS keeps the full rate, and SAMP_FREQUENCY is halved to the value the cut-offs
                // are limited to. For example, index 9 gives FS 500, SAMP_FREQUENCY 250 and an
                // upper cut-off box of "250".
                previous_fs_index = cb_fs_selection.SelectedIndex;
                FS = SAMP_FREQUENCY;
                SAMP_FREQUENCY = Convert.ToUInt16(SAMP_FREQUENCY / 2);
                is_fft_sample_changed = true;

                // Resetting the upper cut-off to the new half-rate stops an earlier upper value
                // from going past it.
                tb_HigherCutOffFreq.Text = SAMP_FREQUENCY.ToString();
                tb_HigherCutOffFreq.ForeColor = System.Drawing.Color.Black;
                btn_apply.Enabled = false;
                Update(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ECG_FS_Selection_SelectedIndexChanged ****" + ex.Message);
            }
        }

        /// <summary>
        /// Ignores the combo itself and sets ADC from the hardware identifiers. Hardware 32769
        /// gives 1 only with byte-order marker 1 or 257 and otherwise falls through to 0. Hardware
        /// 32770 gives 2, and anything else gives 0.
        /// </summary>
        private void cb_adc_sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.hardware_ID == 32769 &&
                    uarttransferclass.ByteOrderMarker_ID == 1)
                {
                    ADC = 1;
                }
                else if (uarttransferclass.hardware_ID == 32769 &&
                    uarttransferclass.ByteOrderMarker_ID == 257)
                {
                    ADC = 1;
                }
                else if (uarttransferclass.hardware_ID == 32770)
                {
                    ADC = 2;
                }
                else
                {
                    ADC = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_adc_sel_SelectedIndexChanged ****" + ex.Message);
            }
        }

        /// <summary>
        /// Maps the chosen item text to ADC: AD7689, AD5940 and "3029" give 1, and ADPD185 and
        /// ADPD188 give 2. Any other text leaves ADC as it was. A null SelectedItem throws and is
        /// only logged.
        /// </summary>
        private void cb_ECG_ADC_Selection_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                if ((cb_ECG_ADC_Selection.SelectedItem.ToString() == "AD7689 ADC") || (cb_ECG_ADC_Selection.SelectedItem.ToString() == "AD5940 ADC"))
                {
                    ADC = 1;
                }
                if ((cb_ECG_ADC_Selection.SelectedItem.ToString() == "ADPD185 ADC") || (cb_ECG_ADC_Selection.SelectedItem.ToString() == "ADPD188 ADC"))
                {
                    ADC = 2;
                }
                if ((cb_ECG_ADC_Selection.SelectedItem.ToString() == "3029"))
                {
                    ADC = 1;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_ECG_ADC_Selection_SelectedIndexChanged ****" + ex.Message);
            }
        }

        /// <summary>
        /// Points the graph control's pane name and m_CurrentTabName at the tab whose caption is
        /// selected. A caption other than the two known ones is reported through ExceptionPrint.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.Equals(this.tabControl.TabPages[this.tabControl.SelectedIndex].Text, "Time View"))
                {
                    ZedGraphControl.PaneName = "TimeGraph";
                    m_CurrentTabName = "Time View";
                    toolStripProgressBar1.Visible = false;
                }
                else if (string.Equals(this.tabControl.TabPages[this.tabControl.SelectedIndex].Text, "Frequency View"))
                {
                    ZedGraphControl.PaneName = "FrequencyView";
                    m_CurrentTabName = "Frequency View";
                    // The progress bar is shown only while a run is between 0 and 100 percent. In
                    // that window the HPF and cut-off inputs are locked, and this handler never
                    // unlocks them.
                    if ((toolStripProgressBar1.Value > 0 && toolStripProgressBar1.Value < 100))
                    {
                        toolStripProgressBar1.Visible = true;
                        cb_HPF.Enabled = false;
                        tb_HigherCutOffFreq.Enabled = false;
                        tb_LowerCutOffFreq.Enabled = false;
                    }
                }
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, " Neither XYI nor X1X2Y1Y2 Graphing Selected");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in tabControl1_SelectedIndexChanged ****" + ex.Message);
            }
        }

        /// <summary>
        /// Shows the stored scale choice of the selected axis: index 0 reads XAxisScale and index 1
        /// reads YAxisScale.
        /// </summary>
        private void cmb_AxisType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmb_AxisType.SelectedIndex == 0)
                    this.cmb_ScaleType.SelectedIndex = XAxisScale;
                else if (this.cmb_AxisType.SelectedIndex == 1)
                    this.cmb_ScaleType.SelectedIndex = YAxisScale;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cmb_AxisType_SelectedIndexChanged ****" + ex.Message);
            }
        }
        #region Filter
        /// <summary>
        /// Resolves the pass type from the combo text and rebuilds the shared active filter for a
        /// FILE source, using the current tap count. icount is reset so counting starts again for
        /// the new filter.
        /// </summary>
        private void cmb_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            eFilter_PassType = mathOperationInst.GetFilterType(cmb_Filter.Text);
            mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text,
                nud_filtertap, ref MathOperation.activeFilterInst, MathOperation.MathSourceType.FILE);
            icount = 0;
        }

        private void nud_filtertap_ValueChanged(object sender, EventArgs e)
        {
            // Rebuilds the shared filter with the new tap count and the filter named in the combo.
            mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)(nud_filtertap.Value),
            ref MathOperation.activeFilterInst, MathOperation.MathSourceType.FILE);
        }

        private void nud_filtertap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the typed text is empty or differs from the committed Value, the committed Value
            // is shown again.
            if (nud_filtertap.Text == "" || nud_filtertap.Text != nud_filtertap.Value.ToString())
            {
                nud_filtertap.Text = nud_filtertap.Value.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Opening the configuration goes through the same path as the switch-view button.
        /// </summary>
        protected override void ConfigurationOpen()
        {
            btn_switchview_Click(null, null);
        }

        /// <summary>
        /// Sets up the high-level ADPD window only while is_adpd_highlevel_opened is false. Later
        /// calls just bring it to the front.
        /// </summary>
        private void btn_switchview_Click(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.is_adpd_highlevel_opened == false)
                {
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_SYSTEM_APP;
                    highlevelwindow = HighLevelADPDCL.Instance;
                    ssTemplateViewText.Text = "Loading....";
                    ssTemplateView.Refresh();
                    Thread.Sleep(100);
                    Cursor.Current = Cursors.WaitCursor;

                    // Hooks the slot-update delegate so the high-level window can call back into
                    // this view.
                    highlevelwindow.ADPD_ViewgetSlotDelValue = new HighLevelADPDCL.ADPD_ViewgetSlotUpdateDelegate(Coolidge_getSlotUpdateUi);
                    // Register XML is loaded and the opmode updated only for an OPTICAL build, and
                    // only while is_AdpdCl_Highlevel is still set. A load failure is reported but
                    // does not stop the rest of the setup.
                    if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (m_driverclass.is_AdpdCl_Highlevel)
                        {
                            if (!initXMLRegData())
                            {
                                MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                            }

                            if (!highlevelwindow.IsDisposed)
                            {
                                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_SYSTEM_APP;
                                highlevelwindow.updateOpmodeCoolidge();
                            }
                        }
                    }

                    is_highlevelopen = true;
                    highlevelwindow.Show();
                    // Clearing is_AdpdCl_Highlevel before CreateView keeps the view from being
                    // created a second time on later opens.
                    if (m_driverclass.is_AdpdCl_Highlevel)
                    {
                        m_driverclass.is_AdpdCl_Highlevel = false;
                        highlevelwindow.CreateView();
                    }
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.SlotMode_Refresh(null, null);
                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();
                    highlevelwindow.Highlevel_Grid_Color_Change();
                    // Set after the window is configured, so any exception above leaves the flag
                    // false and the next click retries the setup.
                    uarttransferclass.is_adpd_highlevel_opened = true;
                    if (is_play_started == true)
                    {
                        ssTemplateViewText.Text = "Playing...";
                    }
                    else
                    {
                        ssTemplateViewText.Text = "";
                    }

                    Cursor.Current = Cursors.Default;
                }
                panel1.Select();
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Plots the chosen slot A and turns slot B off. UV initialisation is reset first so
        /// UpdateUVParameter recomputes for the new slot. The high-level window and an open Stats
        /// window are then refreshed.
        /// </summary>
        private void cmb_getSlot_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UVCalculation.isuVInitDone = false;
                uarttransferclass.SlotA_Adpdcl = cmb_getSlot_A.Text;
                uarttransferclass.SlotB_Adpdcl = "PLOT_OFF";
                slot_Graph_Disp();
                GraphGUI_Update(cmb_getSlot_A.Text, "PLOT_OFF");
                GraphRedraw();
                uarttransferclass.plot_a = cmb_getSlot_A.Text.ToString();
                uarttransferclass.plot_b = "PLOT_OFF";
                UpdateUVParameter();
                highlevelwindow.UpdateActiveSlot();
                if (Stats.IsWindowOpen) Stats.UI_Update();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Copies the status into the ECG UDP stream flag.
        /// </summary>
        protected override void UDPControl(bool status)
        {
            try
            {
                if (status == true)
                {
                    uarttransferclass.is_UDPstreamEnable_ECG = true;
                }
                else
                {
                    uarttransferclass.is_UDPstreamEnable_ECG = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Records the logging state before starting or stopping logging, so isLogEnabled follows
        /// each request even when OnECGLogging does nothing.
        /// </summary>
        protected override void LogControl(bool status)
        {
            isLogEnabled = status;
            OnECGLogging(status);
        }

        /// <summary>
        /// Starts or stops ECG logging and then locks or unlocks the filter and graph options.
        /// Logging starts only when ECG play is active; a true status without it still locks the
        /// controls.
        /// </summary>
        private void OnECGLogging(bool status)
        {
            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_SYSTEM_APP;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (status && m_driverclass.is_ecg_playclicked)
                {
                    // When local ADXL logging is already running with ADXL playing, only the save
                    // and log flags are raised. No new file is set up. Otherwise ECGLogCheck
                    // builds a new log file.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.is_LogADPDEnable = true;
                        if (m_driverclass.is_ecg_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started..."; 
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                    }
                    else ECGLogCheck();
                }
                else if (status == false)
                {
                    // While ADXL is still playing, stopping only posts a message. Otherwise the
                    // CSV callback runs and No_ps_stoplogging ends the session.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";
                        m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        if (uarttransferclass.csv_Adpdcl != null)
                        {
                            uarttransferclass.csv_Adpdcl();
                        }
                        No_ps_stoplogging();
                    }
                    // Unless an ECG stop is pending, ADPD logging is cleared. On boards with PS,
                    // the file-system stream is also unsubscribed.
                    if (!uarttransferclass.is_LogECGEnable_Stop)
                    {
                        uarttransferclass.is_LogADPDEnable = false;
                        uarttransferclass.is_LogECGEnable_Stop = false;

                        if (!uarttransferclass.is_no_ps)
                        {
                            uarttransferclass.FS_UnSubscribe();
                        }
                    }


                    // The file name and both stop flags are always cleared. The CSV callback is
                    // invoked once more if set.
                    current_FSfilename = "";
                    uarttransferclass.is_LogADPDEnable_Stop = false;
                    uarttransferclass.is_LogECGEnable_Stop = false;
                    
                    if (uarttransferclass.csv_Adpdcl != null)
                    {
                        uarttransferclass.csv_Adpdcl();
                    }
                }

                // During logging, filter type and tap count are locked unless the Q offset is
                // enabled, and the unit and offset options are locked too.
                if (status)
                {
                    if (!uarttransferclass.isQOffsetEnabled)
                    {
                        cmb_Filter.Enabled = false;
                        nud_filtertap.Enabled = false;
                    }
                    zedGraph_ECG.IsUnitEnabled = false;
                    zedGraph_ECG.IsOffsetEnabled = false;
                }
                else
                {
                    if (!uarttransferclass.isQOffsetEnabled)
                    {
                        cmb_Filter.Enabled = true;
                        nud_filtertap.Enabled = true;
                        zedGraph_ECG.IsUnitEnabled = true;
                    }
                    zedGraph_ECG.IsOffsetEnabled = true;
                }

                // This block runs after the one above, so on stop IsUnitEnabled ends up true even
                // when isQOffsetEnabled skipped it earlier.
                if (status)
                {
                    zedGraph_ECG.IsCapacitanceEnabled = false;
                    zedGraph_ECG.IsUnitEnabled = false;
                }
                else
                {
                    zedGraph_ECG.IsCapacitanceEnabled = true;
                    zedGraph_ECG.IsUnitEnabled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }

        /// <summary>
        /// Builds the log file name, folder and paths, creates the directories and raises the
        /// raw-data save flags. On boards with PS it also subscribes the file-system stream. With a
        /// filter selected, the log button is held off for 5 seconds.
        /// </summary>
        private void ECGLogCheck()
        {
            try
            {
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
                { toolStripLoggingStatus.Text = "Logging Started..."; }


                // The name is built from the PC's clock, or on a board with PS from the board's clock as the log
                // button has just read it (GET_DATE_TIME reply: year u16 at 10, month, day, hour, minute, second):
                // the board names the log the FS subscribe below starts from its clock the same way.
                {
                    Cursor.Current = Cursors.WaitCursor;

                    byte[] bt = uarttransferclass.reg_date_time;
                    // The year is read little-endian, as bt[10] | (bt[11] << 8), because shift
                    // binds tighter than OR.
                    DateTime expt = uarttransferclass.is_no_ps ? DateTime.Now : new DateTime(bt[10] | bt[11] << 8, bt[12], bt[13], bt[14], bt[15], bt[16]);
                    string datepart = expt.ToString("MMdd");
                    string timepart = expt.ToString("HHmm");
                    string secpart = expt.ToString("ss");
                    // Only the tens digit of the seconds is kept and appended to HHmm. The result
                    // is read as a decimal number and written as hex. For example, 14:37:45 on
                    // 03/09 gives "14374", then 0x3826, then "03093826.m2m2". The largest value,
                    // 23595, still fits in four hex digits.
                    int sec = Convert.ToInt16(secpart);
                    sec /= 10;
                    timepart = timepart + sec;
                    long x = Convert.ToInt64(timepart);
                    string final = x.ToString("X").PadLeft(4, '0');
                    final = datepart + final;
                    final = Path.ChangeExtension(final, ".m2m2");
                    current_FSfilename = final;
                    TempDir = Path.GetTempPath();
                    LogDir = uarttransferclass.LogDir;
                }
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                // Decodes the time back from the four hex digits after the date. For example,
                // "3826" gives 14374. Padding to five digits keeps morning hours parseable:
                // 09:37:4x gives 9374, which is padded to "09374".
                time = current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + time);
                int ti = Convert.ToInt32(time, 16);
                time = ti.ToString().PadLeft(5, '0');
                // The single "s" is the tens-of-seconds digit, and "hhmmtt" renders it as, for
                // example, "0237PM". The AM/PM designator comes from the installed UI culture.
                DateTime dt = DateTime.ParseExact(time, "HHmms", CultureInfo.InstalledUICulture);
                string time1 = dt.ToString("hhmmtt");
                date = current_FSfilename.Substring(0, 4);
                // The year is absent from the name, so ParseExact uses the current year. The
                // folder becomes, for example, "yyMMdd_0237PM_03093826".
                DateTime result = DateTime.ParseExact(date, "MMdd", CultureInfo.InstalledUICulture);
                string date1 = result.ToString("yyMMdd");
                FolderName = date1 + "_" + time1 + "_" + current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                // The raw file goes under the log folder. JSON output and the CSV folder sit in
                // subfolders beside it, and a copy path is kept under VSM_LOGS in the temp
                // directory.
                FS_In_tempFilePath = TempDir + "VSM_LOGS\\" + current_FSfilename;
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\JSON\\" + current_FSfilename;
                fsout = LogDir + "\\" + FolderName + "\\CSV\\";
                FS_In_FilePath_Cancel = FS_In_FilePath;



                // CreateDirectory makes any missing parent folders and does nothing for folders
                // that already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_tempFilePath));




                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.is_LogADPDEnable = true;
                Cursor.Current = Cursors.Default;
                if (!uarttransferclass.is_no_ps)
                {
                    // Boards without PS skip the file-system subscription and rely on the local
                    // raw-data save alone.
                    uarttransferclass.FS_Subscribe();
                }




                if (cmb_Filter.SelectedIndex != 0) //Filter selection combo
                {
                    toolStripLog.Enabled = false;
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
                    { toolStripLoggingStatus.Text = "Initializing logging..."; }
                    timerEnabledLogging.Stop();
                    // The handler is removed before it is added, so repeated starts leave a single
                    // timer_Tick subscription.
                    timerEnabledLogging.Tick -= new EventHandler(timer_Tick);
                    timerEnabledLogging.Tick += new EventHandler(timer_Tick);
                    timerEnabledLogging.Interval = 5000;
                    timerEnabledLogging.Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// A one-shot follow-up to ECGLogCheck. It restores the status text, refreshes the ADXL
        /// view once its CSV conversion has completed, re-enables the log button and stops the
        /// timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
            { toolStripLoggingStatus.Text = "Logging Started..."; }
            if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
            {
                m_views.Update("ADXL Device", true);
            }
            toolStripLog.Enabled = true;
            timerEnabledLogging.Stop();
        }

        /// <summary>
        /// Sets the time step of one sample as the period of the data rate. datarate is a double,
        /// so 100 Hz gives 0.01 s, and a rate of 0 gives infinity rather than an exception.
        /// </summary>
        protected void CalculateTimeinsecInc()
        {
            try
            {
                highlevelwindow.timeinsec_inc = (1 / highlevelwindow.datarate);
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateTimeinsecIncrement in ECG Class = " + ex);
            }
        }

        /// <summary>
        /// Derives the sample rate from the device clock, the time-base bits and the slot skip
        /// count, then stores it in the high-level window and in sampling_frequency_rate.
        /// </summary>
        private void Update_Datarate()
        {
            try
            {
                VerifyChildObject();
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_SYSTEM_APP;
                int clockval = 0;
                int clockval1 = 0;

                int slot_cfg = 0;
                int slot_cfg1 = 0;

                double clkdiv = 0;

                clockval = ReadRegisteValue("000D");
                clockval1 = ReadRegisteValue("000E");
                slot_cfg1 = ReadRegisteValue("000F");
                slot_cfg = ReadRegisteValue("0112");

                // Register 0x000D is the low 16 bits of the clock count and 0x000E the high 16
                // bits.
                int ClockRegVal = (int)clockval | (int)clockval1 << 16;
                int skipVal = m_bvc.getBitValues(slot_cfg, 4, 10);
                int time_unit = m_bvc.getBitValues(slot_cfg1, 2, 2);
                int base1 = m_bvc.getBitValues(slot_cfg1, 1, 1);
                int base32 = m_bvc.getBitValues(slot_cfg1, 0, 0);
                int clockMillisec = 0;

                // A 32000 base is used when the time unit is 0 with the base32 bit set, and
                // 1000000 when the time unit is 1 with the base1 bit set. Any other combination
                // leaves 0, which makes the rate 0 for a non-zero clock count.
                if ((time_unit == 0) && (base32 == 1))
                {
                    clockMillisec = 32000;
                }

                else if ((time_unit == 1) && (base1 == 1))
                {
                    clockMillisec = 1000000;
                }
                // For example, a 32000 base with a clock count of 320 gives 100 Hz. A skip value
                // of 1 then halves it to 50 Hz.
                clkdiv = clockMillisec / ((double)ClockRegVal);
                highlevelwindow.datarate = (clkdiv / (skipVal + 1));
                uarttransferclass.sampling_frequency_rate = (UInt32)highlevelwindow.datarate;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads one register through the high-level window and returns its value, or 0 when the
        /// reply is null or empty. The address is sent as its first hex pair followed by its last:
        /// "000D" becomes bytes 0x00, 0x0D.
        /// </summary>
        private int ReadRegisteValue(string address)
        {
            int registerValue = 0;
            byte[] RegisteValueByte;
            String registerString = "";
            byte[] address_to_bytes = new byte[2];
            string LSBbyte = "";
            string MSBbyte = "";
            byte MSB, LSB;
            Int16 address_for_device = 0;

            MSBbyte = address.Substring(0, 2);
            LSBbyte = address.Substring(address.Length - 2);
            MSB = Convert.ToByte(LSBbyte, 16);
            address_to_bytes[1] = MSB;
            LSB = Convert.ToByte(MSBbyte, 16);
            address_to_bytes[0] = LSB;

            address_for_device = (short)((LSB & 0xff) | ((MSB << 8) & 0xff00));
            RegisteValueByte = highlevelwindow.GetRegisterValue_dcfg(address_to_bytes);
            if ((RegisteValueByte != null) && (RegisteValueByte.Length > 0))
            {
                // The reply is reversed on either byte order, so it is always read
                // least-significant byte first. For example, a reply of 0x34, 0x12 gives "1234",
                // which is 0x1234.
                if (BitConverter.IsLittleEndian) Array.Reverse(RegisteValueByte);
                else Array.Reverse(RegisteValueByte);
                StringBuilder sb = new StringBuilder(RegisteValueByte.Length);
                foreach (byte bt in RegisteValueByte)
                {
                    sb.Append(string.Format("{0:x2}", bt));
                }
                registerString = sb.ToString();
                registerValue = int.Parse(registerString, NumberStyles.HexNumber);
            }
            return registerValue;
        }

        /// <summary>
        /// Fetches the instance again when the reference is null or the window has been disposed,
        /// so register reads do not use a closed form.
        /// </summary>
        private void VerifyChildObject()
        {
            if (ReferenceEquals(highlevelwindow, null) || highlevelwindow.IsDisposed)
            {
                highlevelwindow = HighLevelADPDCL.Instance;
            }
        }
    }

}

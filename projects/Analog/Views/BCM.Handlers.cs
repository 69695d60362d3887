using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using MetroFramework;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The handlers the BCM designer wires up and the methods the BCM files call:
    /// the excitation frequency, the units of the display, the user profile inputs and the graph update.
    /// </summary>
    public partial class BCM
    {
        /// <summary>LCFG field of the BCM application that holds the excitation frequency in Hz.</summary>
        private const byte BCM_LCFG_EXCITATION_FREQUENCY = 0;
        private uint appliedFrequency = 50000;
        private long plotIndex;

        /// <summary>
        /// Plots the magnitude and phase of a measurement against time (or sample number) and hands it
        /// to the view's readouts (its delegate's BCM_Info is the stability bit).
        /// </summary>
        private void UpdateGraphView_BCM(double module, double phase, double real, double imaginary, UInt16 stabilityBit, uint bcmStable, double sweepFrequency)
        {
            try
            {
                if (Line_Module == null || Line_Phase == null)
                    return;
                double x = zedGraph_Module.IsScaleSeconds ? plotIndex / Math.Max(1, SAMP_FREQUENCY) : plotIndex;
                plotIndex++;
                ((IPointListEdit)Line_Module.Points).Add(x, module);
                ((IPointListEdit)Line_Phase.Points).Add(x, phase);
                time_Module = x;
                time_Phase = x;
                if (exporttoclipboard_BCM_Module)
                    datatoexport_BCM_Module += x + "\t" + module + "\t" + x + "\t" + phase + Environment.NewLine;
                if (collectRawData && SaveRawDataBuffer != null)
                {
                    SaveRawDataBuffer.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}", real, imaginary, module, phase, sweepFrequency, bcmStable);
                    SAVE_SAMPLECOUNT++;
                }
                if (IsHandleCreated)
                {
                    // The view's own readouts of the measurement: its parts, the contact image from the
                    // stability bit, FFM, FP and BMI from the profile, and during a sweep a row of the sweep log.
                    Get_Real_Img(real, imaginary);
                    SetZeroCount_BCM_Info(stabilityBit);
                    Get_FFM(bcmStable, stabilityBit);
                    if (uarttransferclass.IsBCMSweepEnabled)
                        Invoke((Action)(() => LogWrite(sweepFrequency, bcmStable)));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateGraphView_BCM: " + ex.Message);
            }
        }

        /// <summary>Shows the excitation frequency the device was last set to.</summary>
        private void ReadFrequency()
        {
            tb_freq.Text = appliedFrequency.ToString();
            tb_freq.ForeColor = Color.Black;
        }

        /// <summary>Sets the excitation frequency typed in tb_freq on the device.</summary>
        private void btn_apply_Click(object sender, EventArgs e)
        {
            try
            {
                uint frequency;
                if (!uint.TryParse(tb_freq.Text, out frequency) || frequency == 0)
                {
                    MetroMessageBox.Show(this, "Enter a valid excitation frequency (Hz)", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                if (uarttransferclass.Lcfg_WriteRegiser(BCM_LCFG_EXCITATION_FREQUENCY, frequency))
                {
                    appliedFrequency = frequency;
                    tb_freq.ForeColor = Color.Black;
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        private void btn_config_Click(object sender, EventArgs e)
        {
            try
            {
                configwindow = BCM_Config.Instance;
                configwindow.Show();
                configwindow.BringToFront();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>Writes the current profile and measurement to the sweep log, as a sweep row does.</summary>
        private void btn_save_profile_Click(object sender, EventArgs e)
        {
            try
            {
                SweepAction();
                if (LogWriter == null)
                    return;
                WriteDetails = true;
                LogWrite(SweepFrequency, BCM_STABLE);
                LogWriter?.Close();
                MetroMessageBox.Show(this, "Profile saved in the log folder", "BCM", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>Selects one of the fixed excitation frequencies ("10 Khz", ...) and applies it.</summary>
        private void cmb_freq_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string text = Convert.ToString(cmb_freq.SelectedItem);
                double khz;
                if (double.TryParse(text.Replace("Khz", "").Trim(), out khz) && is_play_started)
                {
                    tb_freq.Text = ((uint)(khz * 1000)).ToString();
                    btn_apply_Click(sender, e);
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>Sets the time between sweeps, in seconds, from tb_timeint.</summary>
        private void metroButton1_Click(object sender, EventArgs e)
        {
            int seconds;
            if (int.TryParse(tb_timeint.Text, out seconds) && seconds > 0)
                SweepTimerNew.Interval = seconds * 1000;
        }

        private void rb_Imp_CheckedChanged(object sender, EventArgs e)
        {
            ResetGraphTitles();
        }

        private void rb_degree_CheckedChanged(object sender, EventArgs e)
        {
            ResetGraphTitles();
        }

        private void rb_radiance_CheckedChanged(object sender, EventArgs e)
        {
            ResetGraphTitles();
        }

        /// <summary>Titles the two graphs for impedance or admittance, and the phase in degrees or radians.</summary>
        private void ResetGraphTitles()
        {
            if (DataXYPane_Module == null || DataXYPane_Phase == null)
                return;
            DataXYPane_Module.Title.Text = rb_Imp.Checked ? "Impedance Magnitude" : "Admittance Magnitude";
            DataXYPane_Phase.Title.Text = (rb_Imp.Checked ? "Impedance Phase" : "Admittance Phase") + (rb_degree.Checked ? " (deg)" : " (rad)");
            zedGraph_Module.Invalidate();
            zedGraph_Phase.Invalidate();
        }

        /// <summary>Metric units: height in cm in tb_height.</summary>
        private void rb_metrics_CheckedChanged(object sender, EventArgs e)
        {
            SetHeightUnits();
        }

        /// <summary>Imperial units: height in feet and inches.</summary>
        private void rb_imperial_CheckedChanged(object sender, EventArgs e)
        {
            SetHeightUnits();
        }

        private void SetHeightUnits()
        {
            bool metric = rb_metrics.Checked;
            tb_height.Visible = metric;
            tb_height_ft.Visible = !metric;
            tb_height_inch.Visible = !metric;
            lbl_ht.Text = metric ? "Height (cm):" : "Height (ft/in):";
            lbl_wt.Text = metric ? "Weight (kg):" : "Weight (lb):";
            tb_height.Text = "";
            tb_height_ft.Text = "";
            tb_height_inch.Text = "";
            tb_weight.Text = "";
        }

        private static void DigitsOnly(KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!(ch >= 48 && ch <= 57) && ch != 8)
                e.Handled = true;
        }

        private static void DecimalOnly(TextBox box, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (ch == '.' && !box.Text.Contains("."))
                return;
            DigitsOnly(e);
        }

        private void tb_age_KeyPress_1(object sender, KeyPressEventArgs e) { DigitsOnly(e); }
        private void tb_height_KeyPress_1(object sender, KeyPressEventArgs e) { DigitsOnly(e); }
        private void tb_weight_KeyPress_1(object sender, KeyPressEventArgs e) { DigitsOnly(e); }
        private void tb_freq_KeyPress(object sender, KeyPressEventArgs e) { DigitsOnly(e); }
        private void tb_ref_bf_KeyPress(object sender, KeyPressEventArgs e) { DecimalOnly(tb_ref_bf, e); }

        /// <summary>The participant id goes into the log file name: letters, digits, '_' and '-' only.</summary>
        private void tb_participant_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '-' && ch != 8)
                e.Handled = true;
        }

        /// <summary>A changed profile invalidates the shown FFM and FP until the next measurement.</summary>
        private void tb_age_TextChanged(object sender, EventArgs e) { Reset_Values(); }
        private void tb_height_TextChanged(object sender, EventArgs e) { Reset_Values(); }
        private void tb_weight_TextChanged(object sender, EventArgs e) { Reset_Values(); }

        private void tb_ref_bf_TextChanged(object sender, EventArgs e)
        {
            double value;
            if (tb_ref_bf.Text != "" && (!double.TryParse(tb_ref_bf.Text, out value) || value < 0 || value > 100))
                tb_ref_bf.Text = "";
        }

        /// <summary>Red marks a frequency typed but not applied yet.</summary>
        private void tb_freq_TextChanged(object sender, EventArgs e)
        {
            tb_freq.ForeColor = Color.Red;
        }

        private void tb_freq_Validating(object sender, CancelEventArgs e)
        {
            uint frequency;
            if (tb_freq.Text != "" && (!uint.TryParse(tb_freq.Text, out frequency) || frequency == 0))
            {
                errorProvider_ffm.SetError(tb_freq, "Enter a valid excitation frequency (Hz)");
                e.Cancel = true;
            }
        }

        private void tb_freq_Validated(object sender, EventArgs e)
        {
            errorProvider_ffm.SetError(tb_freq, "");
        }

        /// <summary>Closing hides the shared view; the host's closing delegate is told through OnClosing.</summary>
        private void BCM_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                timer.Stop();
                timer_fp.Stop();
                SweepTimerNew.Stop();
                SweepTimer_update.Stop();
                if (cb_SweepEnable.Checked)
                    cb_SweepEnable.Checked = false;
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>Enter applies a typed excitation frequency.</summary>
        private void BCM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && tb_freq.Focused)
                btn_apply_Click(sender, e);
        }
            /// <summary>The resources and settings of the BCM windows.</summary>
        public static class Properties
        {
            /// <summary>The images of the BCM windows: blank placeholders.</summary>
            internal static class Resources
            {
                internal static System.Drawing.Bitmap BCM_mode { get { return new System.Drawing.Bitmap(200, 200); } }
                internal static System.Drawing.Bitmap RedBall { get { return new System.Drawing.Bitmap(16, 16); } }
                internal static System.Drawing.Bitmap YellowBall { get { return new System.Drawing.Bitmap(16, 16); } }
                internal static System.Drawing.Bitmap GreenBall { get { return new System.Drawing.Bitmap(16, 16); } }
                internal static System.Drawing.Bitmap BlueBall { get { return new System.Drawing.Bitmap(16, 16); } }
                internal static System.Drawing.Bitmap ecgSelected { get { return new System.Drawing.Bitmap(16, 16); } }
                internal static System.Drawing.Bitmap ecgUnselected { get { return new System.Drawing.Bitmap(16, 16); } }
            }

            /// <summary>The saved settings of the BCM configuration window (saved when it closes).</summary>
            internal sealed class Config : System.Configuration.ApplicationSettingsBase
            {
                private static readonly Config defaultInstance = (Config)Synchronized(new Config());

                public static Config Default
                {
                    get { return defaultInstance; }
                }

                /// <summary>Writes the settings file only when there is a setting to keep in it.</summary>
                public override void Save()
                {
                    if (Properties.Count > 0)
                        base.Save();
                }
            }
        }
    }
}

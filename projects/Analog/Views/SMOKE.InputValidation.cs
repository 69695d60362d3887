/*
 * Input handlers for the SMOKE view's controls. Two checkbox handlers copy their state into flags
 * on uarttransferclass and refresh Stats. The Y-axis min and max text boxes filter keys as they
 * are typed, apply the value to the Y scale of DataXYPane_Double_Slot on Enter, and fall back to
 * PreviousMaxScale or PreviousMinScale when the text is unusable. Their Validating handlers only
 * repair the text when focus leaves, without touching the chart. The cut-off frequency apply
 * button clamps both values, stores them in the static CutOffFreq array and calls
 * Update_CutOffFreq, with OldCutofffreq1 and OldCutofffreq2 holding the last accepted values for
 * restores.
 */
namespace Analog.Views
{
    using MetroFramework;
    using System;
    using System.IO.Ports;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Analog;
    using MetroFramework.Forms;
    using MetroFramework.Controls;
    using System.Runtime.CompilerServices;
    using ZedGraph;
    using System.ComponentModel.Composition;
    using System.Linq;

    public partial class SMOKE : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Lower cut-off at index 0 and upper at index 1, filled by btn_apply_Click before each
        /// Update_CutOffFreq call; being static, it is shared by every SMOKE instance.
        /// </summary>
        private static double[] CutOffFreq = new double[2];
        static double[] PrevNormFreq = new double[2];
        static double[] NormFreq = new double[2];
        /// <summary>
        /// Built once during static initialization of the type, so an SMOKE constructor runs before
        /// any static member is first used.
        /// </summary>
        private static readonly SMOKE m_instance = new SMOKE();

        #region Function: cb_ch4_B
        /// <summary>
        /// Copies the checkbox state into uarttransferclass.is_ch4_Bchecked, then refreshes Stats
        /// so the refresh already sees the new flag.
        /// </summary>
        private void cb_ch4_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch4_B.Checked)
            {
                uarttransferclass.is_ch4_Bchecked = true;
            }
            else
                uarttransferclass.is_ch4_Bchecked = false;
            Stats.UI_Update();
        }
        #endregion

        #region Function: cb_Sum_B
        /// <summary>
        /// Same pattern as cb_ch4_B: the flag is set first, then Stats.UI_Update runs so it reads
        /// the updated is_chSum_Bchecked.
        /// </summary>
        private void cb_Sum_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Sum_B.Checked)
            {
                uarttransferclass.is_chSum_Bchecked = true;
            }
            else
                uarttransferclass.is_chSum_Bchecked = false;
            Stats.UI_Update();
        }
        #endregion

        private void ADPD_FormClosed(object sender, FormClosedEventArgs e)
        {
            Console.WriteLine("");
        }

        /// <summary>
        /// Parses with double.TryParse's default number styles, so "" and a lone "-" give false,
        /// while forms such as "1e3" or thousands separators give true.
        /// </summary>
        private static bool IsNumber(string text)
        {
            double value;
            return double.TryParse(text, out value);
        }
        #region  cb_autoscale_CheckedChanged
        // //Description : autoscale feature to show overall chage in bigger picture
        private void cb_autoscale_CheckedChanged(object sender, EventArgs e)
        {
            // The manual min and max boxes can be edited only while autoscale is off.
            if (cb_autoscale.Checked == false)
            {
                tb_min.Enabled = true;
                tb_max.Enabled = true;
            }
            else
            {
                tb_min.Enabled = false;
                tb_max.Enabled = false;
            }
            try
            {
                Convert.ToDouble(tb_min.Text.ToString());
            }
            catch
            {
                tb_min.Text = "0";
            }
            try
            {
                Convert.ToDouble(tb_max.Text.ToString());
            }
            catch
            {
                tb_max.Text = "10";
            }
            if (cb_autoscale.Checked == false)
            {

                // Manual mode copies both box values straight onto the Y scale. Unlike the Enter
                // and Validating paths, this step does not force max above min.
                DataXYPane_Double_Slot.YAxis.Scale.Max = Convert.ToDouble(tb_max.Text.ToString());
                DataXYPane_Double_Slot.YAxis.Scale.Min = Convert.ToDouble(tb_min.Text.ToString());
            }
            else
            {
                // Handing both ends back to ZedGraph's automatic scaling lets the axis follow the
                // plotted data.
                DataXYPane_Double_Slot.YAxis.Scale.MaxAuto = true;
                DataXYPane_Double_Slot.YAxis.Scale.MinAuto = true;
            }
        }
        #endregion

        #region Function: tb_max_KeyPress 
        /// <summary>
        /// Filters each key for the max box, then acts on Enter. The text turns red on any accepted
        /// edit and back to black once Enter commits it, so red marks a value not yet applied.
        /// </summary>
        private void tb_max_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is always allowed. Every other non-digit is suppressed here, but '-' and
            // '.' can be let through again by the checks that follow this block.
            if (char.IsDigit(e.KeyChar) == false || e.KeyChar == (char)Keys.Back)
            {
                if (e.KeyChar == (char)Keys.Back)
                {
                    e.Handled = false;
                    tb_max.ForeColor = Color.Red;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (char.IsDigit(e.KeyChar) == true)
            {
                // The candidate text assumes the digit lands at the end, whatever the caret
                // position. The range is exclusive: "9999" plus '9' gives 99999 and is allowed,
                // while "99999" plus '9' gives 999999 and is rejected.
                string s = tb_max.Text + e.KeyChar;
                if (Convert.ToDouble(s) < 100000 && Convert.ToDouble(s) > -100000)
                {
                    tb_max.ForeColor = Color.Red;
                    // With text selected, the digit replaces the selection, so the decimal-place
                    // check is skipped.
                    if (tb_max.SelectionLength >= 1)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        string[] splitnos;
                        int secondsplitnos;
                        if (s.Contains('.'))
                        {
                            splitnos = s.Split('.');
                            secondsplitnos = Convert.ToInt16(splitnos[1]);

                            // Splitting on '.' keeps at most one digit after the point. "3." plus
                            // '1' gives a fraction part "1" (length 1), which is allowed; "3.1"
                            // plus '4' gives "14" (length 2), which is rejected.
                            if (splitnos[1].Length < 2)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            // A minus sign is allowed in an empty box, or at the start when the text has none yet.
            // It overrides the suppression set above.
            if ((e.KeyChar == '-' && tb_max.Text == "") || (e.KeyChar == '-' && tb_max.SelectionStart == 0 && !tb_max.Text.Contains('-')))
            {
                tb_max.ForeColor = Color.Red;
                e.Handled = false;
            }
            else if ((e.KeyChar == '.' && !tb_max.Text.Contains('.') && tb_max.Text != "" && tb_max.SelectionLength == 0))
            {
                tb_max.ForeColor = Color.Red;
                e.Handled = false;
            }
            // Char 13 is Enter, which commits the typed maximum.
            if (e.KeyChar == (char)13)
            {
                // Enter with an empty, lone "-" or unparsable value in either box restores this box
                // from the last applied max, so the chart never gets a value that cannot be parsed.
                if (tb_min.Text == "" || tb_max.Text == "" || tb_min.Text == "-" || tb_max.Text == "-" || !IsNumber(tb_min.Text) || !IsNumber(tb_max.Text))
                {
                    MetroMessageBox.Show(this, "Enter a valid Max/Min value");
                    tb_max.Text = PreviousMaxScale.ToString();
                }
                else
                {
                    double min = Convert.ToDouble(tb_min.Text.ToString());
                    double max = Convert.ToDouble(tb_max.Text.ToString());
                    if (tb_max.Text != "")
                    {
                        // A max outside ±100000 is not applied and the Enter key is swallowed. The
                        // text stays as typed but still turns black below.
                        if (max < 100000 && max > -100000)
                        {
                            // Keeps the axis ordered: with min 5 and a typed max of 3, max becomes
                            // 6 and the box shows 6.
                            if (max <= min)
                            {
                                max = min + 1;
                                tb_max.Text = max.ToString();
                            }

                            // With autoscale on, the value stays in the box only; neither the
                            // scale nor PreviousMaxScale changes, so a later restore still uses
                            // the last manually applied max.
                            if (cb_autoscale.Checked == false)
                            {
                                DataXYPane_Double_Slot.YAxis.Scale.Max = max;
                                PreviousMaxScale = max;
                            }
                            e.Handled = false;
                        }
                        else
                            e.Handled = true;
                    }
                    tb_max.ForeColor = Color.Black;
                }
            }
        }
        #endregion

        #region tb_min_KeyPress
        /// <summary>
        /// Mirror of tb_max_KeyPress for the minimum. It uses the same key filter, the same ±100000
        /// range and the same one-decimal-digit limit, and on Enter it applies the value and
        /// records PreviousMinScale.
        /// </summary>
        private void tb_min_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (char.IsDigit(e.KeyChar) == false || e.KeyChar == (char)Keys.Back)
            {
                if (e.KeyChar == (char)Keys.Back)
                {
                    e.Handled = false;
                    tb_min.ForeColor = Color.Red;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (char.IsDigit(e.KeyChar) == true)
            {
                string s = tb_min.Text + e.KeyChar;

                // Same exclusive range as the max box. The appended digit is checked as if typed
                // at the end of the text.
                if (Convert.ToDouble(s) < 100000 && Convert.ToDouble(s) > -100000)
                {
                    tb_min.ForeColor = Color.Red;

                    if (tb_min.SelectionLength >= 1)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        string[] splitnos;
                        int secondsplitnos;
                        if (s.Contains('.'))
                        {
                            splitnos = s.Split('.');
                            secondsplitnos = Convert.ToInt16(splitnos[1]);

                            // A fraction part of two digits is rejected, so "2.5" cannot become
                            // "2.55".
                            if (splitnos[1].Length < 2)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            if ((e.KeyChar == '-' && tb_min.Text == "") || (e.KeyChar == '-' && tb_min.SelectionStart == 0 && !tb_min.Text.Contains('-')))
            {
                e.Handled = false;
                tb_min.ForeColor = Color.Red;
            }
            else if ((e.KeyChar == '.' && !tb_min.Text.Contains('.') && tb_min.Text != "" && tb_min.SelectionLength == 0))
            {
                e.Handled = false;
                tb_min.ForeColor = Color.Red;
            }
            if (e.KeyChar == (char)13)
            {

                // Enter with an empty, lone "-" or unparsable value in either box restores this box
                // from the last applied min.
                if (tb_min.Text == "" || tb_max.Text == "" || tb_min.Text == "-" || tb_max.Text == "-" || !IsNumber(tb_min.Text) || !IsNumber(tb_max.Text))
                {
                    MetroMessageBox.Show(this, "Enter a valid Max/Min value");
                    tb_min.Text = PreviousMinScale.ToString();
                }
                else
                {
                    double min = Convert.ToDouble(tb_min.Text.ToString());
                    double max = Convert.ToDouble(tb_max.Text.ToString());

                    if (tb_min.Text != "")
                    {
                        if (min < 100000 && min > -100000)
                        {
                            // Keeps min below max: with max 10 and a typed min of 12, min becomes
                            // 9.
                            if (min >= max)
                            {
                                min = max - 1;
                                tb_min.Text = min.ToString();
                            }

                            // Only manual mode writes the scale and updates PreviousMinScale,
                            // which is the value restored after invalid input.
                            if (cb_autoscale.Checked == false)
                            {
                                DataXYPane_Double_Slot.YAxis.Scale.Min = min;
                                PreviousMinScale = min;
                            }
                            e.Handled = false;
                        }
                        else
                            e.Handled = true;
                    }
                    tb_min.ForeColor = Color.Black;
                }
            }
        }
        #endregion

        #region Function: tb_max_Validating 
        /// <summary>
        /// Runs when focus leaves the max box. Unusable text is replaced by PreviousMaxScale and
        /// shown in black. Valid text is only reordered against min; the chart scale and
        /// PreviousMaxScale are left unchanged.
        /// </summary>
        private void tb_max_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tb_max.Text == "" || tb_max.Text == "-" || !IsNumber(tb_max.Text))
            {
                MetroMessageBox.Show(this, "Enter a valid Max value");
                tb_max.Text = PreviousMaxScale.ToString();
                tb_max.ForeColor = Color.Black;
            }
            else
            {
                double min = Convert.ToDouble(tb_min.Text.ToString());
                double max = Convert.ToDouble(tb_max.Text.ToString());
                // The ordering fix applies only to values inside ±100000; a value outside is left
                // in the box unchanged.
                if (max < 100000 && max > -100000)
                {
                    if (max <= min)
                    {
                        max = min + 1;
                        tb_max.Text = max.ToString();
                    }
                }
            }
        }
        #endregion

        #region Function: tb_min_Validating 
        /// <summary>
        /// Focus-leave counterpart for the minimum. It restores PreviousMinScale on unusable text,
        /// otherwise pulls min below max, and never writes the chart scale.
        /// </summary>
        private void tb_min_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tb_min.Text == "" || tb_min.Text == "-" || !IsNumber(tb_min.Text))
            {
                MetroMessageBox.Show(this, "Enter a valid Min value");
                tb_min.Text = PreviousMinScale.ToString();
                tb_min.ForeColor = Color.Black;
            }
            else
            {
                double min = Convert.ToDouble(tb_min.Text.ToString());
                double max = Convert.ToDouble(tb_max.Text.ToString());

                if (min < 100000 && min > -100000)
                {
                    // With max 4 and min 4, min becomes 3, since equal ends are not allowed.
                    if (min >= max)
                    {
                        min = max - 1;
                        tb_min.Text = min.ToString();
                    }
                }
            }
        }
        #endregion
        #region "btn_apply_Click"
        /// <summary>
        /// Validates both cut-off boxes, clamps them against SAMP_FREQUENCY, commits them to
        /// OldCutofffreq1/OldCutofffreq2 and CutOffFreq, and calls Update_CutOffFreq once after the
        /// lower value is settled and again after the upper one. On success it disables the apply
        /// button.
        /// </summary>
        void btn_apply_Click(object sender, EventArgs e)
        {
            try
            {



                double MinFreq1 = 0;



                // An empty box is refilled from the last accepted value before parsing, and
                // is_leave_triggers is set.
                if (tb_LowerCutOffFreq.Text == string.Empty)
                {
                    is_leave_triggers = true;
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    MetroMessageBox.Show(this, "Cut off frequency1 should not be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (tb_HigherCutOffFreq.Text == string.Empty)
                {
                    is_leave_triggers = true;
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                    MetroMessageBox.Show(this, "Cut off frequency2 should not be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                decimal intcount;
                // Text that is not a decimal reverts to the last accepted value. Any zero
                // spelling, such as "0.00", is normalized to "0".
                if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out intcount))
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                else if (intcount == 0)
                {
                    tb_LowerCutOffFreq.Text = "0";
                }

                decimal intcount1;
                if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out intcount1))
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                else if (intcount1 == 0)
                {
                    tb_HigherCutOffFreq.Text = "0";
                }

                if (tb_LowerCutOffFreq.Text != null)
                {
                    if (tb_HigherCutOffFreq.Text != null)
                    {
                        CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                        CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);

                        // If lower is not below upper, both boxes revert and a warning shows.
                        // Processing then continues with the restored values instead of stopping.
                        if (CutOffFreq[0] >= CutOffFreq[1])
                        {
                            tb_LowerCutOffFreq.Text = OldCutofffreq1;
                            tb_HigherCutOffFreq.Text = OldCutofffreq2;
                            MetroMessageBox.Show(this, "Cut off frequency1 should be less than Cut off frequency2", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // A lower value above the sampling frequency becomes one less than it.
                        // With SAMP_FREQUENCY at 100, a lower value of 150 becomes 99.
                        if (Convert.ToDouble(tb_LowerCutOffFreq.Text) > SAMP_FREQUENCY)
                        {
                            MinFreq1 = SAMP_FREQUENCY - 1;
                            tb_LowerCutOffFreq.Text = MinFreq1.ToString();
                        }

                        // The lower value is committed here, before the upper one is checked, so
                        // it stays accepted even if a later step throws.
                        OldCutofffreq1 = tb_LowerCutOffFreq.Text;
                        CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                        Update_CutOffFreq();

                        tb_LowerCutOffFreq.ForeColor = Color.Black;
                        if (tb_LowerCutOffFreq.Text == string.Empty)
                        {
                            tb_LowerCutOffFreq.Text = OldCutofffreq1;
                        }

                        if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out intcount1))
                        {
                            tb_HigherCutOffFreq.Text = OldCutofffreq2;
                        }
                        else if (intcount1 == 0)
                        {
                            // At this point a zero upper value is replaced with "0.2" instead of
                            // "0".
                            tb_HigherCutOffFreq.Text = "0.2";
                        }

                        if (tb_LowerCutOffFreq.Text != "" && tb_HigherCutOffFreq.Text != "")
                        {
                            CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                            CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);

                            try
                            {
                                // If the division throws, as integer division by zero does, the
                                // catch sets samp_rate to 0.
                                samp_rate = (32000 / (gest_freq * 4));
                            }
                            catch (Exception ex)
                            {
                                samp_rate = 0;
                                Console.WriteLine("ex " + ex);
                            }

                            // The upper value is clamped to SAMP_FREQUENCY itself, while the lower
                            // one is clamped to one below it.
                            if (Convert.ToDouble(tb_HigherCutOffFreq.Text) > SAMP_FREQUENCY)
                            {
                                tb_HigherCutOffFreq.Text = SAMP_FREQUENCY.ToString();
                            }
                            OldCutofffreq2 = tb_HigherCutOffFreq.Text;

                            CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);

                            // The second call passes both final values. The first call paired the
                            // new lower value with the upper value read earlier, before its clamp.
                            Update_CutOffFreq();

                            errorprovider_f2.Clear();
                            tb_HigherCutOffFreq.ForeColor = Color.Black;

                            tb_HigherCutOffFreq.ForeColor = Color.Black;
                            tb_LowerCutOffFreq.ForeColor = Color.Black;
                            btn_apply.Enabled = false;
                            groupBox2.Select();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged. Values already committed, such as OldCutofffreq1,
                // keep their new contents and the apply button stays enabled.
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
        #region "tb_LowerCutOffFreq_Validating"
        /// <summary>
        /// When focus leaves the lower box, text that is not a decimal reverts to OldCutofffreq1.
        /// Any other text is rewritten through double formatting, so "007.50" becomes "7.5".
        /// Exceptions are swallowed.
        /// </summary>
        private void tb_LowerCutOffFreq_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                decimal intcount2;
                if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out intcount2))
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                else if (intcount2 == 0)
                {
                    tb_LowerCutOffFreq.Text = "0";
                }
                tb_LowerCutOffFreq.Text = (Convert.ToDouble(tb_LowerCutOffFreq.Text)).ToString();
            }
            catch (Exception E1) { };
        }
        #endregion
        #region "tb_HigherCutOffFreq_Validating"
        /// <summary>
        /// Same repair for the upper box, using OldCutofffreq2 as the fallback and the same double
        /// round-trip to normalize the text.
        /// </summary>
        private void tb_HigherCutOffFreq_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                decimal intcount1;
                if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out intcount1))
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                else if (intcount1 == 0)
                {
                    tb_HigherCutOffFreq.Text = "0";
                }
                tb_HigherCutOffFreq.Text = (Convert.ToDouble(tb_HigherCutOffFreq.Text)).ToString();
            }
            catch (Exception E1) { };
        }
        #endregion


        #region "num_samplecount_Validating"
        /// <summary>
        /// Only empty text or a lone "-" is caught here; either one is reset to the current
        /// RollingBufferSize.
        /// </summary>
        private void num_samplecount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_samplecount.Text == "" || num_samplecount.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Sample Count value");
                num_samplecount.Text = RollingBufferSize.ToString();
            }
        }
        #endregion
        #region "num_samplecount_KeyPress"
        /// <summary>
        /// Minus is blocked outright, since a sample count cannot be negative. On Enter an empty
        /// box has both Text and Value reset, so the displayed text and the control's value agree.
        /// </summary>
        private void num_samplecount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                if (num_samplecount.Text == "" || num_samplecount.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid Sample Count value");
                    num_samplecount.Text = RollingBufferSize.ToString();
                    num_samplecount.Value = RollingBufferSize;
                }
            }
        }
        #endregion

        #region "num_FFTSamples_Validating"
        /// <summary>
        /// Empty or "-" text is restored from PrevFFTcount, which is assigned directly to Text as a
        /// string.
        /// </summary>
        private void num_FFTSamples_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_FFTSamples.Text == "" || num_FFTSamples.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid FFT sample count");
                num_FFTSamples.Text = PrevFFTcount;
            }
        }
        #endregion

        /// <summary>
        /// Explicit int backing: BIG is 0 and LITTLE is 1.
        /// </summary>
        private enum Endian : int
        {
            BIG,
            LITTLE
        }
        #region Delegate
        /// <summary>
        /// Takes eight doubles in the order X1, X2, Y1, Y2, X3, X4, Y3, Y4. Any method bound to it
        /// must accept them in that order.
        /// </summary>
        private delegate void UpdateGraphViewADPD_Callback(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4);
        #endregion

    }
    
}

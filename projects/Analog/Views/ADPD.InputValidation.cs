/*
 * Checks, corrects and applies the user's settings on the ADPD view: the two cut-off frequencies,
 * the sample count and the FFT sample count, plus a UDP streaming toggle. The Apply handler falls
 * back to the last accepted values OldCutofffreq1 and OldCutofffreq2 when a box is empty or not
 * numeric, requires lower below higher, and clamps both to SAMP_FREQUENCY. It then stores the
 * values in the static CutOffFreq array and calls Update_CutOffFreq. The Validating and KeyPress
 * handlers restore RollingBufferSize or PrevFFTcount, or normalise the number text, when the user
 * leaves a box or presses Enter.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using System.Net.Sockets;
using System.Drawing;

using Analog.NetworkTransferClass;

using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework.Interfaces;
using MetroFramework.Components;


namespace Analog.Views
{
    using Analog.DataClass;

    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices.ComTypes;
    using MetroFramework.Drawing;
    using ZedGraph;
    using MetroFramework.Components;

    public partial class ADPD : TemplateViewClass, IViewsInterface
    {

        private enum Endian { BIG, LITTLE }//Endianness;
        /// <summary>
        /// Created once, when the ADPD type is first used, and held in a static field.
        /// </summary>
        private static readonly ADPD m_instance = new ADPD();
        private delegate void UpdateGraphViewADPD_Callback(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4);
        /// <summary>
        /// Index 0 holds the lower cut-off and index 1 the higher one; being static, the array is
        /// shared by every ADPD instance.
        /// </summary>
        static double[] CutOffFreq = new double[2];
        static double[] PrevNormFreq = new double[2];
        static double[] NormFreq = new double[2];

        private void btn_apply_Click(object sender, EventArgs e)
        {

            try
            {
                double tmp_val = 0;
                decimal res;
                decimal res2;

               

                // An empty box is refilled with its last accepted value, and is_leave_triggers is
                // set before the warning is shown.
                if (tb_LowerCutOffFreq.Text == string.Empty)
                {
                    is_leave_triggers = true;
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    MetroMessageBox.Show(this, "Cut off frequency1 should not be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                if (tb_HigherCutOffFreq.Text == string.Empty)
                {
                    is_leave_triggers = true;
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                    MetroMessageBox.Show(this, "Cut off frequency2 should not be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Text that does not parse, such as "abc", reverts to the last accepted value, and
                // text that parses to zero, such as "0.00", is rewritten as "0".
                if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out res))
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                else if (res == 0)
                {
                    tb_LowerCutOffFreq.Text = "0";
                }
                if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out res2))
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                else if (res2 == 0)
                {
                    tb_HigherCutOffFreq.Text = "0";
                }

                if (tb_LowerCutOffFreq.Text != null && tb_HigherCutOffFreq.Text != null)
                {

                    CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                    CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);

                    // An inverted or equal pair, such as lower 5 and higher 3, reverts both boxes,
                    // and processing continues with the reverted values.
                    if (CutOffFreq[0] >= CutOffFreq[1])
                    {
                        tb_LowerCutOffFreq.Text = OldCutofffreq1;
                        tb_HigherCutOffFreq.Text = OldCutofffreq2;
                        MetroMessageBox.Show(this, "Cut off frequency1 should be less than Cut off frequency2", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // Only a lower value strictly above the sampling frequency is clamped, to one
                    // below it: with SAMP_FREQUENCY 100, an entry of 150 becomes 99, while 100 is
                    // kept.
                    if (Convert.ToDouble(tb_LowerCutOffFreq.Text) > SAMP_FREQUENCY)
                    {
                        tmp_val = SAMP_FREQUENCY - 1;
                        tb_LowerCutOffFreq.Text = tmp_val.ToString();
                    }


                    OldCutofffreq1 = tb_LowerCutOffFreq.Text;
                    CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                    Update_CutOffFreq();
                    tb_LowerCutOffFreq.ForeColor = Color.Black;
                    if (tb_LowerCutOffFreq.Text == string.Empty)
                    {
                        tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    }
                    // The higher box is parsed again, and a value of zero here is replaced by
                    // "0.2" rather than "0".
                    if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out res2))
                    {
                        tb_HigherCutOffFreq.Text = OldCutofffreq2;
                    }
                    else if (res2 == 0)
                    {
                        tb_HigherCutOffFreq.Text = "0.2";
                    }

                    if (tb_LowerCutOffFreq.Text != "" && tb_HigherCutOffFreq.Text != "")
                    {
                        CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                        CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);

                        try
                        {
                            // The rate is derived from gest_freq, for example 32000 / (100 * 4) =
                            // 80; if the calculation throws, samp_rate falls back to 0.
                            samp_rate = (int)(32000 / (gest_freq * 4));
                        }
                        catch (Exception ex)
                        {
                            samp_rate = 0;
                            Console.WriteLine("ex " + ex);
                        }
                        // Unlike the lower value, the higher one is clamped to SAMP_FREQUENCY
                        // itself rather than one below it.
                        if (Convert.ToDouble(tb_HigherCutOffFreq.Text) > SAMP_FREQUENCY)
                        {
                            tb_HigherCutOffFreq.Text = SAMP_FREQUENCY.ToString();
                        }


                        // Committing the higher value and calling Update_CutOffFreq a second time
                        // applies the final pair.
                        OldCutofffreq2 = tb_HigherCutOffFreq.Text;
                        CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);
                        Update_CutOffFreq();
                        errorprovider_f2.Clear();
                        tb_HigherCutOffFreq.ForeColor = Color.Black;
                        tb_HigherCutOffFreq.ForeColor = Color.Black;
                        tb_LowerCutOffFreq.ForeColor = Color.Black;
                        // Apply is disabled only after both values have been committed, and focus
                        // moves to groupBox2.
                        btn_apply.Enabled = false;
                        groupBox2.Select();
                    }
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void cb_ADPD_UDPTransfer_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the check state into uarttransferclass.is_UDPstreamEnable.
            if (cb_ADPD_UDPTransfer.Checked)
            {
                uarttransferclass.is_UDPstreamEnable = true;
            }
            else
            {
                uarttransferclass.is_UDPstreamEnable = false;
            }
        }
        private void num_samplecount_Validating(object sender, CancelEventArgs e)
        {
            // An empty box or a lone "-" is not accepted, and the box is reset to the current
            // RollingBufferSize.
            if (num_samplecount.Text == "" || num_samplecount.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Sample Count value");
                num_samplecount.Text = RollingBufferSize.ToString();
            }
        }
        private void num_samplecount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing the minus key stops a negative count from being typed.
            if (e.KeyChar == '-')
                e.Handled = true;

            // Pressing Enter (character 13) runs the same check as Validating and also resets
            // Value, not just the text.
            if (e.KeyChar == 13)
                if (num_samplecount.Text == "" || num_samplecount.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid Sample Count value");
                    num_samplecount.Text = RollingBufferSize.ToString();
                    num_samplecount.Value = RollingBufferSize;
                }
        }

        private void num_FFTSamples_Validating(object sender, CancelEventArgs e)
        {
            // An empty or "-" FFT count reverts to the text saved in PrevFFTcount.
            if (num_FFTSamples.Text == "" || num_FFTSamples.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid FFT sample count");
                num_FFTSamples.Text = PrevFFTcount;
            }
        }

        //validating higher cut off frequency on validating.......
        private void tb_HigherCutOffFreq_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                decimal res;
                // The same parse rule as in the Apply handler: unparsable text reverts to
                // OldCutofffreq2 and zero becomes "0".
                if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out res))
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                else if (res == 0)
                {
                    tb_HigherCutOffFreq.Text = "0";
                }
                // The round trip through double normalises the text, so "05.50" becomes "5.5"; a
                // failure leaves the text unchanged and is ignored.
                tb_HigherCutOffFreq.Text = (Convert.ToDouble(tb_HigherCutOffFreq.Text) * 1).ToString();
            }
            catch (Exception ex)
            {

            }

        }
        //validating lower cut off frequency on validating............
        private void tb_LowerCutOffFreq_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                decimal res;
                if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out res))
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                else if (res == 0)
                {
                    tb_LowerCutOffFreq.Text = "0";
                }

                // As with the higher box, conversion to double and back normalises the text, and
                // any exception is swallowed silently.
                tb_LowerCutOffFreq.Text = (Convert.ToDouble(tb_LowerCutOffFreq.Text) * 1).ToString();
            }
            catch (Exception ex)
            {

            }

        }

        


    }
}

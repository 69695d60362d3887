/*
 * Keeps the long-range proximity view's threshold boxes, graph-scale spinners and moving-window
 * spinner holding usable values. Key-press handlers filter characters as they are typed and run
 * checks on Enter. Validating handlers repeat the checks when focus leaves a control. A rejected
 * entry is put back from a stored value: the mrpProxThres fields for the thresholds, mvsample for
 * the window width, and the current Y-axis scale of the intensity or di/dt graph for the scale
 * spinners. Both On/Off pairs require Off to stay strictly below On.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;
using MetroFramework;
using NetworkTransferClass;
using System.ComponentModel.Composition;
using System.Linq;


namespace Analog.Views
{
    public partial class LongRangeProximity : TemplateViewClass, IViewsInterface
    {
        // Use for singleton references
        private static readonly LongRangeProximity m_instance = new LongRangeProximity();

        private delegate void UpdateMRP_GraphView_Callback(double dataX, double dataY,double dataI);

        /// <summary>
        /// Filters keys for Off1 and commits it on Enter. Later checks overwrite the e.Handled set
        /// by earlier ones, so their order decides which keys reach the box.
        /// </summary>
        private void tbProxiTH1Off_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Don't allow anything but digits in the text box.
            // Source: http://stackoverflow.com/questions/464892/net-numerictextbox-that-only-accepts-numeric-integer-input
            // returns true if key character is numeric or Backspace.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                // Consumes the key so it never reaches the box. This also catches '-' and Enter,
                // which the checks below may release again.
                e.Handled =true;
            }

            //Validation for negative on.

            if (e.KeyChar =='-' && tbProxiTH1Off.Text == "" )
            {
                e.Handled = false;
            }

            if (char.IsDigit(e.KeyChar))
            {
                // Red marks Off1 as edited but not yet committed to mrpProxThresOff1. It turns
                // black again only when Enter commits a value that passes.
                tbProxiTH1Off.ForeColor = Color.Red;
                if (tbProxiTH1Off.SelectionLength >= 1)
                {
                    e.Handled = false;
                }

            }

            // Example: with text "12" and the caret at 0, '-' is accepted and gives "-12". A
            // second '-' is refused because the text already has one, and so is a '-' typed with
            // the caret after the digits.
            if ((e.KeyChar == '-' && tbProxiTH1Off.Text == "") || (e.KeyChar == '-' && tbProxiTH1Off.SelectionStart == 0 && !tbProxiTH1Off.Text.Contains('-')))
            {
                e.Handled = false;
                tbProxiTH1Off.ForeColor = Color.Red;
            }

            //Validation to check entered value is between On and Off?
            else if (e.KeyChar == (char)13)
            {
                // A lone "-" or any other text that is no number is treated like an empty box. The
                // box falls back to the last committed Off1.
                if ( tbProxiTH1Off.Text == "" || tbProxiTH1On.Text == "" || tbProxiTH1Off.Text == "-" || tbProxiTH1On.Text == "-" || !IsParsableNumber(tbProxiTH1Off.Text) || !IsParsableNumber(tbProxiTH1On.Text))
                {
                    // Rejects the entry when either box is empty, a lone '-', or not a number.
                    // Only Off1 is reset; On1 keeps whatever was typed.
                    MetroMessageBox.Show(this, "Enter a valid On1/Off1 value");
                    tbProxiTH1Off.Text = mrpProxThresOff1.ToString();
                }
                else
                {
                    // Both values are compared as doubles, so a decimal On1 such as 10.5 still
                    // orders correctly against Off1.
                    Double Off1 = Convert.ToDouble(tbProxiTH1Off.Text.ToString());
                    Double On1 = Convert.ToDouble(tbProxiTH1On.Text.ToString());
                    if (tbProxiTH1Off.Text != "" )
                    {
                        // Off1 must be strictly below On1. Example: Off1 5 with On1 10 commits 5.
                        // Off1 10 with On1 10 is rejected, and unlike the Validating handler the
                        // typed text stays in the box, still red.
                        if (Off1 >= On1)
                        {
                            MetroMessageBox.Show(this, "Threshold Off1 should not be Greater than Threshold On1");
                        }
                        else
                        {
                            // This is the only place in the file where a threshold value is
                            // stored. The Validating handlers check and revert but never store.
                            mrpProxThresOff1 = Int32.Parse(tbProxiTH1Off.Text);
                            tbProxiTH1Off.ForeColor = Color.Black;
                        }
                        // Releases Enter after the comparison, whether it passed or not. On the
                        // invalid-text path above, Enter stays consumed.
                        e.Handled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the spinner into mvsample and sizes the rolling buffer at twice the window.
        /// Example: a value of 25 gives mvsample 25 and RollingBufferSize 50.
        /// </summary>
        private void msample_ValueChanged(object sender, EventArgs e)
        {
            mvsample = (int)msample.Value;
            RollingBufferSize = mvsample*2;
        }

        /// <summary>
        /// Runs when focus leaves On2. An empty box or a lone '-' is reset to mrpProxThresOn2.
        /// Otherwise both texts are converted, and On2 is reset if Off2 &gt;= On2. e.Cancel is
        /// never set, so focus moves on in every case. A passing value stays in the box without
        /// being stored.
        /// </summary>
        private void tbProxiTH2On_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tbProxiTH2On.Text == "" || tbProxiTH2On.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Value in On2");
                tbProxiTH2On.Text = mrpProxThresOn2.ToString();
                tbProxiTH2On.ForeColor = Color.Black;
            }
            else
            {
                // Off2 is read from its own box, so the check uses whatever Off2 currently shows,
                // whether committed or not.
                Double Off2 = Convert.ToDouble(tbProxiTH2Off.Text.ToString());
                Double On2 = Convert.ToDouble(tbProxiTH2On.Text.ToString());
                if (Off2 >= On2)
                {
                    MetroMessageBox.Show(this, "Threshold On2 should be Greater than Threshold Off2");
                    tbProxiTH2On.Text = mrpProxThresOn2.ToString();
                    tbProxiTH2On.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Applies the same rule as On2, seen from the other box, and a rejected Off2 goes back to
        /// mrpProxThresOff2. Example: Off2 8 against On2 6 fails, and the box shows the stored Off2
        /// again.
        /// </summary>
        private void tbProxiTH2Off_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tbProxiTH2Off.Text == "" || tbProxiTH2Off.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Value in Off2");
                tbProxiTH2Off.Text = mrpProxThresOff2.ToString();
                tbProxiTH2Off.ForeColor = Color.Black;
            }
            else
            {
                Double Off2 = Convert.ToDouble(tbProxiTH2Off.Text.ToString());
                Double On2 = Convert.ToDouble(tbProxiTH2On.Text.ToString());
                if (Off2 >= On2)
                {
                    MetroMessageBox.Show(this, "Threshold Off2 should not be Greater than Threshold On2");
                    tbProxiTH2Off.Text = mrpProxThresOff2.ToString();
                    tbProxiTH2Off.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Focus-leave counterpart of the Off1 key handler, using the same Off1 &lt; On1 rule. Here
        /// a rejected value is always reset to mrpProxThresOff1 and set black, and a passing value
        /// is not written to the field.
        /// </summary>
        private void tbProxiTH1Off_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tbProxiTH1Off.Text == "" || tbProxiTH1Off.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Value in Off1");
                tbProxiTH1Off.Text = mrpProxThresOff1.ToString();
                tbProxiTH1Off.ForeColor = Color.Black;
            }
            else
            {
                Double Off1 = Convert.ToDouble(tbProxiTH1Off.Text.ToString());
                Double On1 = Convert.ToDouble(tbProxiTH1On.Text.ToString());
                if (Off1 >= On1)
                {
                    MetroMessageBox.Show(this, "Threshold Off1 should not be Greater than Threshold On1");
                    tbProxiTH1Off.Text = mrpProxThresOff1.ToString();
                    tbProxiTH1Off.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Guards On1 the same way. When On1 is lowered to or below Off1, On1 itself is reset to
        /// mrpProxThresOn1 and Off1 is left alone.
        /// </summary>
        private void tbProxiTH1On_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tbProxiTH1On.Text == "" || tbProxiTH1On.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Value in On1");
                tbProxiTH1On.Text = mrpProxThresOn1.ToString();
                tbProxiTH1On.ForeColor = Color.Black;
            }
            else
            {
                Double Off1 = Convert.ToDouble(tbProxiTH1Off.Text.ToString());
                Double On1 = Convert.ToDouble(tbProxiTH1On.Text.ToString());
                if (Off1 >= On1)
                {
                    MetroMessageBox.Show(this, "Threshold On1 should be Greater than Threshold Off1");
                    tbProxiTH1On.Text = mrpProxThresOn1.ToString();
                    tbProxiTH1On.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Selecting the panel pulls focus off the control being edited, which raises that
        /// control's Validating handler and runs the checks in this file.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            tableLayoutPanel1.Select();
        }

        /// <summary>
        /// A spinner left empty or holding only '-' gets its text back from the intensity graph's
        /// current Y-axis minimum. Only Text is set here, while the Enter path also sets Value.
        /// </summary>
        private void nupMRP_intensityMinScale_Validating(object sender, CancelEventArgs e)
        {
            if (nupMRP_intensityMinScale.Text == "" || nupMRP_intensityMinScale.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Intensity Min value");
                nupMRP_intensityMinScale.Text = zedGraphMRP_It.GraphPane.YAxis.Scale.Min.ToString();
            }
        }

        /// <summary>
        /// Blocking '-' keeps the minimum from being typed negative from the keyboard. Enter on an
        /// empty box restores the spinner from the intensity graph's Y-axis minimum.
        /// </summary>
        private void nupMRP_intensityMinScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            //To avoid "-"
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }

            //validation for entered value.
            if (e.KeyChar == (char)13)
            {
                if (nupMRP_intensityMinScale.Text == "" || nupMRP_intensityMinScale.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid Intensity Min value");
                    nupMRP_intensityMinScale.Text = zedGraphMRP_It.GraphPane.YAxis.Scale.Min.ToString();
                    // Value is a decimal, so the axis double is cast. Setting Value as well as
                    // Text keeps the spinner's number in step with what it shows.
                    nupMRP_intensityMinScale.Value = (decimal)zedGraphMRP_It.GraphPane.YAxis.Scale.Min;
                }
            }
        }

        /// <summary>
        /// Uses the same restore as the minimum, taken from the intensity graph's Y-axis maximum.
        /// </summary>
        private void nupMRP_intensityMaxScale_Validating(object sender, CancelEventArgs e)
        {
            if (nupMRP_intensityMaxScale.Text == "" || nupMRP_intensityMaxScale.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Intensity Max value");
                nupMRP_intensityMaxScale.Text = zedGraphMRP_It.GraphPane.YAxis.Scale.Max.ToString();
            }
        }

        /// <summary>
        /// Blocks '-' and, on Enter with an empty box, restores Text and Value from the intensity
        /// graph's Y-axis maximum.
        /// </summary>
        private void nupMRP_intensityMaxScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            //To avoid "-"
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }

            //validation for entered value.
            if (e.KeyChar == (char)13)
            {
                if (nupMRP_intensityMaxScale.Text == "" || nupMRP_intensityMaxScale.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid Intensity Max value");
                    nupMRP_intensityMaxScale.Text = zedGraphMRP_It.GraphPane.YAxis.Scale.Max.ToString();
                    nupMRP_intensityMaxScale.Value = (decimal)zedGraphMRP_It.GraphPane.YAxis.Scale.Max;
                }
            }
        }

        /// <summary>
        /// The di/dt spinners follow the intensity pattern, but restore from the zedGraphMRP_didt
        /// pane's Y axis.
        /// </summary>
        private void nupMRP_di_dtMinScale_Validating(object sender, CancelEventArgs e)
        {
            if (nupMRP_di_dtMinScale.Text == "" || nupMRP_di_dtMinScale.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid di/dt Min value");
                nupMRP_di_dtMinScale.Text = zedGraphMRP_didt.GraphPane.YAxis.Scale.Min.ToString();
            }
        }

        /// <summary>
        /// Same key filtering as the intensity minimum, restoring from the di/dt graph's Y-axis
        /// minimum.
        /// </summary>
        private void nupMRP_di_dtMinScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            //To avoid "-"
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }

            //validation for entered value.
            if (e.KeyChar == (char)13)
            {
                if (nupMRP_di_dtMinScale.Text == "" || nupMRP_di_dtMinScale.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid di/dt Min value");
                    nupMRP_di_dtMinScale.Text = zedGraphMRP_didt.GraphPane.YAxis.Scale.Min.ToString();
                    nupMRP_di_dtMinScale.Value = (decimal)zedGraphMRP_didt.GraphPane.YAxis.Scale.Min;
                }
            }
        }

        private void nupMRP_di_dtMaxScale_Validating(object sender, CancelEventArgs e)
        {
            if (nupMRP_di_dtMaxScale.Text == "" || nupMRP_di_dtMaxScale.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid di/dt Max value");
                nupMRP_di_dtMaxScale.Text = zedGraphMRP_didt.GraphPane.YAxis.Scale.Max.ToString();
            }
        }

        /// <summary>
        /// Same key filtering again, restoring Text and Value from the di/dt graph's Y-axis
        /// maximum.
        /// </summary>
        private void nupMRP_di_dtMaxScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            //To avoid "-"
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }

            //validation for entered value.
            if (e.KeyChar == (char)13)
            {
                if (nupMRP_di_dtMaxScale.Text == "" || nupMRP_di_dtMaxScale.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid di/dt Max value");
                    nupMRP_di_dtMaxScale.Text = zedGraphMRP_didt.GraphPane.YAxis.Scale.Max.ToString();
                    nupMRP_di_dtMaxScale.Value = (decimal)zedGraphMRP_didt.GraphPane.YAxis.Scale.Max;
                }
            }
        }

        /// <summary>
        /// An empty or '-' window width falls back to mvsample, the last value msample_ValueChanged
        /// recorded.
        /// </summary>
        private void msample_Validating(object sender, CancelEventArgs e)
        {
            if (msample.Text == "" || msample.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Moving window width value");
                msample.Text = mvsample.ToString();
            }
        }

        /// <summary>
        /// Enter on an empty box restores Text and Value from mvsample. Setting Value can raise
        /// ValueChanged, which recomputes RollingBufferSize from that same number.
        /// </summary>
        private void msample_KeyPress(object sender, KeyPressEventArgs e)
        {
            //To avoid "-"
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }

            //validation for entered value.
            if (e.KeyChar == (char)13)
            {
                if (msample.Text == "" || msample.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid Sample Count value");
                    msample.Text = mvsample.ToString();
                    msample.Value = (decimal)mvsample;
                }
            }
        }
    }
}

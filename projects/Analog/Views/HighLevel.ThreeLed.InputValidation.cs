/*
 * Handlers for the form's numeric fields and LED trim sliders. The KeyPress handlers on four float
 * time fields reject the minus key and enable btn_apply. The Validating handlers rewrite a field's
 * text from its stored Value whenever the text is empty or differs, so the shown text matches the
 * number the control holds. Leaving any of the three LED sliders appends "LED_TRIM" to
 * regControlList, and scrolling the first slider turns tb_final_led1 red.
 */
namespace Analog.Views
{
    public partial class HighLevel : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Static, so one value is shared by every HighLevel instance; it starts as an empty
        /// string.
        /// </summary>
        public static string variable = "";
        /// <summary>
        /// Built once by the static initializer when the HighLevel type is first initialized;
        /// readonly keeps the field from pointing to another form afterwards.
        /// </summary>
        private static readonly HighLevel m_instance = new HighLevel();

        /// <summary>
        /// Setting Handled for '-' stops the character from reaching the control, so a minus sign
        /// can never be typed. btn_apply is enabled on every key press, including a rejected minus.
        /// </summary>
        private void num_float1timeA_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Same minus-key rule and apply-button enabling as num_float1timeA, for num_float2timeA.
        /// </summary>
        private void num_float2timeA_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Same minus-key rule and apply-button enabling, for num_float1timeB.
        /// </summary>
        private void num_float1timeB_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Same minus-key rule and apply-button enabling, for num_float2timeB.
        /// </summary>
        private void num_float2timeB_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Runs as focus leaves the field. e.Cancel is never set, so focus always moves on, and the
        /// box is only corrected, never held.
        /// </summary>
        private void num_sampfrequency_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Example: if the user clears the box while Value is 100, Text is "" and is reset to
            // "100". Typed text that does not equal Value.ToString() is likewise replaced by the
            // current Value.
            if (num_sampfrequency.Text == "" || num_sampfrequency.Text != num_sampfrequency.Value.ToString())
            {
                // force update
                num_sampfrequency.Text = num_sampfrequency.Value.ToString();
            }
        }

        /// <summary>
        /// Empty, so nothing happens after validation; all correction for this field is done in the
        /// Validating handler above.
        /// </summary>
        private void num_sampfrequency_Validated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same text-to-Value resync as num_sampfrequency, for num_pulseA.
        /// </summary>
        private void num_pulseA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseA.Text == "" || num_pulseA.Text != num_pulseA.Value.ToString())
            {
                // force update
                num_pulseA.Text = num_pulseA.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for numAFEwidth_A.
        /// </summary>
        private void numAFEwidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (numAFEwidth_A.Text == "" || numAFEwidth_A.Text != numAFEwidth_A.Value.ToString())
            {
                // force update
                numAFEwidth_A.Text = numAFEwidth_A.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_pulseB.
        /// </summary>
        private void num_pulseB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseB.Text == "" || num_pulseB.Text != num_pulseB.Value.ToString())
            {
                // force update
                num_pulseB.Text = num_pulseB.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for numpulsewidth_A.
        /// </summary>
        private void numpulsewidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (numpulsewidth_A.Text == "" || numpulsewidth_A.Text != numpulsewidth_A.Value.ToString())
            {
                // force update
                numpulsewidth_A.Text = numpulsewidth_A.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_pulseOffsetA.
        /// </summary>
        private void num_pulseOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetA.Text == "" || num_pulseOffsetA.Text != num_pulseOffsetA.Value.ToString())
            {
                // force update
                num_pulseOffsetA.Text = num_pulseOffsetA.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_AFEoffsetA.
        /// </summary>
        private void num_AFEoffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEoffsetA.Text == "" || num_AFEoffsetA.Text != num_AFEoffsetA.Value.ToString())
            {
                // force update
                num_AFEoffsetA.Text = num_AFEoffsetA.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_AFEfineOffsetA.
        /// </summary>
        private void num_AFEfineOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetA.Text == "" || num_AFEfineOffsetA.Text != num_AFEfineOffsetA.Value.ToString())
            {
                // force update
                num_AFEfineOffsetA.Text = num_AFEfineOffsetA.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_AFEwidthB.
        /// </summary>
        private void num_AFEwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEwidthB.Text == "" || num_AFEwidthB.Text != num_AFEwidthB.Value.ToString())
            {
                // force update
                num_AFEwidthB.Text = num_AFEwidthB.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_PulsewidthB.
        /// </summary>
        private void num_PulsewidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_PulsewidthB.Text == "" || num_PulsewidthB.Text != num_PulsewidthB.Value.ToString())
            {
                // force update
                num_PulsewidthB.Text = num_PulsewidthB.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_pulseOffsetB.
        /// </summary>
        private void num_pulseOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetB.Text == "" || num_pulseOffsetB.Text != num_pulseOffsetB.Value.ToString())
            {
                // force update
                num_pulseOffsetB.Text = num_pulseOffsetB.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_AFEoffsetB.
        /// </summary>
        private void num_AFEoffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEoffsetB.Text == "" || num_AFEoffsetB.Text != num_AFEoffsetB.Value.ToString())
            {
                // force update
                num_AFEoffsetB.Text = num_AFEoffsetB.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_AFEfineOffsetB.
        /// </summary>
        private void num_AFEfineOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetB.Text == "" || num_AFEfineOffsetB.Text != num_AFEfineOffsetB.Value.ToString())
            {
                // force update
                num_AFEfineOffsetB.Text = num_AFEfineOffsetB.Value.ToString();
            }
        }

        /// <summary>
        /// All three LED sliders add the same "LED_TRIM" name, so leaving any one of them queues
        /// the same entry.
        /// </summary>
        private void trb_led2_Leave(object sender, System.EventArgs e)
        {
            // Each Leave appends another entry; no check here looks for an existing "LED_TRIM", so
            // leaving twice adds it twice.
            regControlList.Add("LED_TRIM");
        }

        /// <summary>
        /// Same "LED_TRIM" append as trb_led2, for the first slider.
        /// </summary>
        private void trb_led1_Leave(object sender, System.EventArgs e)
        {
            regControlList.Add("LED_TRIM");
        }

        /// <summary>
        /// Same "LED_TRIM" append, for the third slider.
        /// </summary>
        private void trb_led3_Leave(object sender, System.EventArgs e)
        {
            regControlList.Add("LED_TRIM");
        }

        /// <summary>
        /// Empty handler; raising it has no effect.
        /// </summary>
        private void tableLayoutPanel8_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Empty click handlers; clicking these labels does nothing.
        /// </summary>
        private void label29_Click(object sender, System.EventArgs e)
        {
        }

        private void label33_Click(object sender, System.EventArgs e)
        {
        }

        private void label15_Click(object sender, System.EventArgs e)
        {
        }

        private void label27_Click(object sender, System.EventArgs e)
        {
        }

        private void label31_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same text-to-Value resync, for num_floatwidthA.
        /// </summary>
        private void num_floatwidthA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthA.Text == "" || num_floatwidthA.Text != num_floatwidthA.Value.ToString())
            {
                // force update
                num_floatwidthA.Text = num_floatwidthA.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resync, for num_floatwidthB.
        /// </summary>
        private void num_floatwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthB.Text == "" || num_floatwidthB.Text != num_floatwidthB.Value.ToString())
            {
                // force update
                num_floatwidthB.Text = num_floatwidthB.Value.ToString();
            }
        }

        /// <summary>
        /// Resync for num_float1timeA; its KeyPress handler also blocks '-', so a minus sign is
        /// stopped while typing.
        /// </summary>
        private void num_float1timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeA.Text == "" || num_float1timeA.Text != num_float1timeA.Value.ToString())
            {
                // force update
                num_float1timeA.Text = num_float1timeA.Value.ToString();
            }
        }

        /// <summary>
        /// Resync for num_float2timeA, which also has the minus-key filter.
        /// </summary>
        private void num_float2timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeA.Text == "" || num_float2timeA.Text != num_float2timeA.Value.ToString())
            {
                // force update
                num_float2timeA.Text = num_float2timeA.Value.ToString();
            }
        }

        /// <summary>
        /// Resync for num_float2timeB, which also has the minus-key filter.
        /// </summary>
        private void num_float2timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeB.Text == "" || num_float2timeB.Text != num_float2timeB.Value.ToString())
            {
                // force update
                num_float2timeB.Text = num_float2timeB.Value.ToString();
            }
        }

        /// <summary>
        /// Resync for num_float1timeB, which also has the minus-key filter.
        /// </summary>
        private void num_float1timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeB.Text == "" || num_float1timeB.Text != num_float1timeB.Value.ToString())
            {
                // force update
                num_float1timeB.Text = num_float1timeB.Value.ToString();
            }
        }

        /// <summary>
        /// Only the first slider's Scroll is handled here, so scrolling the other two leaves their
        /// text boxes' color unchanged.
        /// </summary>
        private void trb_led1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Nothing in this file sets the color back, so tb_final_led1 stays red once the slider
            // has been scrolled.
            tb_final_led1.ForeColor = System.Drawing.Color.Red;
        }
    }
}

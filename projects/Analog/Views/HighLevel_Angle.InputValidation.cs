/*
 * Shows live sampling statistics for a two-slot acquisition and keeps the form's numeric fields
 * non-negative and in step with their stored values. UpdateODR reads per-slot sample counts, the
 * slot modes, the dropped-sample counter and two packet values from uarttransferclass's static
 * state, then keeps a rolling ten-entry history per slot in list_SlotA and list_SlotB. It writes
 * the averaged rate and counters to labels. Key-press handlers block the minus key and enable
 * btn_apply, and Validating handlers rewrite a field's text from its Value when the two differ.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Analog;
using Analog.CfgSupport;


namespace Analog.Views
{
    public partial class HighLevel_Angle : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Static, so a single value is shared by every instance of the form and by any code that
        /// refers to the class.
        /// </summary>
        public static string variable = "";

        #region singleton class
        //Singletone class form.
        private static readonly HighLevel_Angle m_instance = new HighLevel_Angle();
        #endregion

        #region Methods        
        /// <summary>
        /// Called with the latest per-slot sample counts; reads and resets shared counters in
        /// uarttransferclass, so those fields must be set before the call.
        /// </summary>
        public void UpdateODR(int SlotACount, int SlotBCount)
        {

            // All start at 0, so if both slots are off no branch below runs and the measured rate
            // shows as 0.00.
            double Aver_ODR = 0, Aver_ODR_A = 0, Aver_ODR_B = 0, odr = 0;

            // In a four-channel mode the count covers four channels, so it is reduced to a
            // per-channel figure with integer division: 400 becomes 100, and 402 also becomes 100.
            if (uarttransferclass.current_modeA.Contains("4CH"))
                SlotACount = SlotACount / 4;
            if (uarttransferclass.current_modeB.Contains("4CH"))
                SlotBCount = SlotBCount / 4;

            // The labels show the counts after the four-channel division, not the raw arguments.
            SamplesA.Text = SlotACount.ToString();
            SamplesB.Text = SlotBCount.ToString();
            odr = Convert.ToDouble(lblCalcODR.Text);


            // Drops the oldest entry before the new one is added, so each history holds at most
            // ten counts as long as only this method adds to it.
            if (list_SlotA.Count == 10)
            {
                list_SlotA.RemoveAt(0);
            }

            if (list_SlotB.Count == 10)
            {
                list_SlotB.RemoveAt(0);
            }
            // Each list gets its new count only after trimming, so a list is never empty when it
            // is averaged below.
            list_SlotA.Add(SlotACount);
            list_SlotB.Add(SlotBCount);

            // Averages everything in the window. For example, counts 90, 100 and 110 give 100.
            Aver_ODR_A = list_SlotA.Average();
            Aver_ODR_B = list_SlotB.Average();
           
			// If both slots are active, the two averages are combined equally: A at 100 and B at
			// 50 give 75. If only one slot is active, its own average is used.
			if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                Aver_ODR = (Aver_ODR_A + Aver_ODR_B) / 2;
            }
            else if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                Aver_ODR = Aver_ODR_B;
            }
            else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
            {
                Aver_ODR = Aver_ODR_A;
            }
           
            // Two decimal places, so 75 is shown as "75.00".
            lblMeasODR.Text = Aver_ODR.ToString("F2");

            // DroppedSamples is refreshed from the shared counter only in a four-channel mode, and
            // is scaled by four there. A counter of 3 becomes 12. In other modes it keeps its
            // previous value.
            if (uarttransferclass.current_modeA.Contains("4CH") || uarttransferclass.current_modeB.Contains("4CH"))
            {
                DroppedSamples = uarttransferclass.Dropp_Samples;
                DroppedSamples = DroppedSamples * 4;
            }
            
            // The "X4" format writes hexadecimal padded to at least four digits, so 255 shows as
            // 00FF.
            PacketsA.Text = (Convert.ToInt64(uarttransferclass.x1)).ToString("X4");               
            PacketsB.Text = (Convert.ToInt64(uarttransferclass.x2)).ToString("X4");                
            lblDroppedSamp.Text = DroppedSamples.ToString();

            // Once 1000 or more samples are counted as dropped, both the form field and the shared
            // counter return to zero so counting starts afresh. The label is overwritten so it
            // shows 0 rather than the large value.
            if (DroppedSamples >= 1000)
            {
                DroppedSamples = 0;
                uarttransferclass.Dropp_Samples = 0;
                lblDroppedSamp.Text = DroppedSamples.ToString();
            }
        }       

        /// <summary>
        /// Clicking the label clears the dropped-sample count in both places, the same reset that
        /// UpdateODR applies at 1000.
        /// </summary>
        private void lblDroppedSamp_Click(object sender, EventArgs e)
        {
            lblDroppedSamp.Text = "0";
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;
        }

        /// <summary>
        /// Character code 45 is the hyphen-minus. Marking it handled discards it, so a minus sign
        /// cannot be typed. Any key, including the rejected one, still enables btn_apply.
        /// </summary>
        private void num_sampfrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

            // Enter applies the new sampling frequency at once through UpdateSamplingFrequency,
            // without the apply button. The other fields have no such shortcut.
            if (e.KeyChar == '\r')
            {
                UpdateSamplingFrequency();
            }
        }

        /// <summary>
        /// Same rule as the sampling-frequency field: the minus key is discarded and any key press
        /// marks settings as pending through btn_apply.
        /// </summary>
        private void num_pulseA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void numAFEwidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void numpulsewidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_pulseOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_AFEoffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_AFEfineOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_pulseB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_AFEwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_PulsewidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_pulseOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_AFEoffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_AFEfineOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// The float width and timing fields for both slots follow the same minus-blocking pattern.
        /// </summary>
        private void num_floatwidthA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_floatwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_float1timeA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_float2timeA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_float1timeB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_float2timeB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 45)
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }
        #endregion

        #region Events
        /// <summary>
        /// If the typed text is empty or differs from the control's Value string, the text is
        /// replaced with Value. Cancel is never set, so focus always moves on. A cleared field
        /// reverts to, for example, "100".
        /// </summary>
        private void num_sampfrequency_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_sampfrequency.Text == "") || (num_sampfrequency.Text != num_sampfrequency.Value.ToString()))
            {
                num_sampfrequency.Text = num_sampfrequency.Value.ToString();
            }
        }

        /// <summary>
        /// Same text-to-Value resynchronisation as the sampling frequency, so an emptied or partly
        /// edited field shows its stored number again when focus leaves.
        /// </summary>
        private void num_pulseA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_pulseA.Text == "") || (num_pulseA.Text != num_pulseA.Value.ToString()))
            {
                num_pulseA.Text = num_pulseA.Value.ToString();
            }
        }

        private void numAFEwidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((numAFEwidth_A.Text == "") || (numAFEwidth_A.Text != numAFEwidth_A.Value.ToString()))
            {
                numAFEwidth_A.Text = numAFEwidth_A.Value.ToString();
            }
        }

        private void num_pulseB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_pulseB.Text == "") || (num_pulseB.Text != num_pulseB.Value.ToString()))
            {
                num_pulseB.Text = num_pulseB.Value.ToString();
            }
        }

        private void numpulsewidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((numpulsewidth_A.Text == "") || (numpulsewidth_A.Text != numpulsewidth_A.Value.ToString()))
            {
                numpulsewidth_A.Text = numpulsewidth_A.Value.ToString();
            }
        }

        private void num_pulseOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_pulseOffsetA.Text == "") || (num_pulseOffsetA.Text != num_pulseOffsetA.Value.ToString()))
            {
                num_pulseOffsetA.Text = num_pulseOffsetA.Value.ToString();
            }
        }

        private void num_AFEoffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_AFEoffsetA.Text == "") || (num_AFEoffsetA.Text != num_AFEoffsetA.Value.ToString()))
            {
                num_AFEoffsetA.Text = num_AFEoffsetA.Value.ToString();
            }
        }

        private void num_AFEfineOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_AFEfineOffsetA.Text == "") || (num_AFEfineOffsetA.Text != num_AFEfineOffsetA.Value.ToString()))
            {
                num_AFEfineOffsetA.Text = num_AFEfineOffsetA.Value.ToString();
            }
        }

        private void num_AFEwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_AFEwidthB.Text == "") || (num_AFEwidthB.Text != num_AFEwidthB.Value.ToString()))
            {
                num_AFEwidthB.Text = num_AFEwidthB.Value.ToString();
            }
        }

        private void num_PulsewidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_PulsewidthB.Text == "") || (num_PulsewidthB.Text != num_PulsewidthB.Value.ToString()))
            {
                num_PulsewidthB.Text = num_PulsewidthB.Value.ToString();
            }
        }

        private void num_pulseOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_pulseOffsetB.Text == "") || (num_pulseOffsetB.Text != num_pulseOffsetB.Value.ToString()))
            {
                num_pulseOffsetB.Text = num_pulseOffsetB.Value.ToString();
            }
        }

        private void num_AFEoffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_AFEoffsetB.Text == "") || (num_AFEoffsetB.Text != num_AFEoffsetB.Value.ToString()))
            {
                num_AFEoffsetB.Text = num_AFEoffsetB.Value.ToString();
            }
        }

        private void num_AFEfineOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_AFEfineOffsetB.Text == "") || (num_AFEfineOffsetB.Text != num_AFEfineOffsetB.Value.ToString()))
            {
                num_AFEfineOffsetB.Text = num_AFEfineOffsetB.Value.ToString();
            }
        }

        /// <summary>
        /// The float width and timing fields resync in the same way. Each handler touches only its
        /// own control.
        /// </summary>
        private void num_floatwidthA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_floatwidthA.Text == "") || (num_floatwidthA.Text != num_floatwidthA.Value.ToString()))
            {
                num_floatwidthA.Text = num_floatwidthA.Value.ToString();
            }
        }

        private void num_floatwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_floatwidthB.Text == "") || (num_floatwidthB.Text != num_floatwidthB.Value.ToString()))
            {
                num_floatwidthB.Text = num_floatwidthB.Value.ToString();
            }
        }

        private void num_float1timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_float1timeA.Text == "") || (num_float1timeA.Text != num_float1timeA.Value.ToString()))
            {
                num_float1timeA.Text = num_float1timeA.Value.ToString();
            }
        }

        private void num_float2timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_float2timeA.Text == "") || (num_float2timeA.Text != num_float2timeA.Value.ToString()))
            {
                num_float2timeA.Text = num_float2timeA.Value.ToString();
            }
        }

        private void num_float2timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_float2timeB.Text == "") || (num_float2timeB.Text != num_float2timeB.Value.ToString()))
            {
                num_float2timeB.Text = num_float2timeB.Value.ToString();
            }
        }

        private void num_float1timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((num_float1timeB.Text == "") || (num_float1timeB.Text != num_float1timeB.Value.ToString()))
            {
                num_float1timeB.Text = num_float1timeB.Value.ToString();
            }
        }


        /// <summary>
        /// Moving the LED slider turns the final LED text box red. Nothing in these handlers sets
        /// the colour back.
        /// </summary>
        private void trb_led1_Scroll(object sender, ScrollEventArgs e)
        {
            tb_final_led1.ForeColor = System.Drawing.Color.Red;
        }
        #endregion

        private void numpulsewidth_A_Validating(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Refreshes the gesture form's live sample statistics and keeps its numeric setting boxes in step
 * with their values. UpdateODR takes per-slot sample counts, scales them for 4CH modes, keeps a
 * rolling ten-call history per slot and shows the averaged rate, the dropped-sample total and two
 * hex packet values, all read from uarttransferclass static state. The KeyPress handlers swallow
 * the minus key and enable the Apply button; the sampling frequency box also applies on Enter. The
 * Validating handlers rewrite each box's text from its Value when the two disagree.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using System.Linq;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class HighLevel_Gesture : MetroForm
    {
        public static string variable = "";
        /// <summary>
        /// One form instance is built when the type is first initialized and kept for the process
        /// lifetime; being private, only this class can reach it.
        /// </summary>
        private static readonly HighLevel_Gesture m_instance = new HighLevel_Gesture();

        public void UpdateODR(int SlotACount, int SlotBCount)
        {
            double OdrtempA = 0.0;
            // OdrtempB stays 0.0 when both slots are ADPDDrv_SLOT_OFF, so the measured rate then
            // shows as 0.00.
            double OdrtempB = 0.0;
            double AvgSlotAtemp = 0;
            double AvgSlotBtemp = 0;
            // Contains matches any mode name holding the substring. Integer division truncates, so
            // 403 becomes 100.
            if (uarttransferclass.current_modeA.Contains("4CH"))
                SlotACount = SlotACount / 4;
            if (uarttransferclass.current_modeB.Contains("4CH"))
                SlotBCount = SlotBCount / 4;
            SamplesA.Text = SlotACount.ToString();
            SamplesB.Text = SlotBCount.ToString();
            // Reads the calculated rate back from its label into the CalcODR field on every call.
            CalcODR = Convert.ToDouble(lblCalcODR.Text);
            // When a history already holds ten entries the oldest is dropped before the new count
            // is added, so each average covers the last ten calls at most. The first calls average
            // fewer entries.
            if (list_SlotA.Count == 10)
            {
                list_SlotA.RemoveAt(0);
            }
            if (list_SlotB.Count == 10)
            {
                list_SlotB.RemoveAt(0);
            }
            list_SlotA.Add(SlotACount);
            list_SlotB.Add(SlotBCount);
            // The lists cannot be empty here because a value was just added, so Average does not
            // throw.
            AvgSlotAtemp = list_SlotA.Average();
            AvgSlotBtemp = list_SlotB.Average();
            // Chooses which averages form the measured rate. With both slots on and averages of
            // 100 and 50 it shows 75; with one slot off it shows only the other slot's average;
            // with both off no branch runs.
            if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                OdrtempB = (AvgSlotAtemp + AvgSlotBtemp) / 2;
            }
            else if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                OdrtempB = AvgSlotBtemp;
            }
            else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
            {
                OdrtempB = AvgSlotAtemp;
            }
            // F2 keeps two decimals, so 75 becomes "75.00", using the current culture's decimal
            // separator.
            lblMeasODR.Text = OdrtempB.ToString("F2");
            
            // When either slot is in a 4CH mode, DroppedSamples counts four samples per dropped
            // entry, so 3 becomes 12. Otherwise it takes the shared count as it is.
            if (uarttransferclass.current_modeA.Contains("4CH") || uarttransferclass.current_modeB.Contains("4CH"))
            {
                DroppedSamples = uarttransferclass.Dropp_Samples * 4;
            }
            else
            {
                DroppedSamples = uarttransferclass.Dropp_Samples;
            }
            // The shared x1 and x2 values are converted to Int64 and shown as hex with at least
            // four digits, so 255 becomes "00FF".
            PacketsA.Text = Convert.ToInt64(uarttransferclass.x1).ToString("X4");
            PacketsB.Text = Convert.ToInt64(uarttransferclass.x2).ToString("X4");
            // Once the total reaches 1000, both the form field and the shared counter are zeroed
            // and the label is rewritten, so the label ends the call showing 0. For example, a
            // shared count of 250 in a 4CH mode gives 1000 and triggers the reset.
            lblDroppedSamp.Text = DroppedSamples.ToString();
            if (DroppedSamples >= 1000)
            {
                DroppedSamples = 0;
                uarttransferclass.Dropp_Samples = 0;
                lblDroppedSamp.Text = DroppedSamples.ToString();
            }
        }

        /// <summary>
        /// Clicking the dropped-sample label clears the label, the field and the shared counter.
        /// The shared counter has to be cleared too, or the next UpdateODR would restore the old
        /// total from it.
        /// </summary>
        private void lblDroppedSamp_Click(object sender, EventArgs e)
        {
            lblDroppedSamp.Text = "0";
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;

        }

        /// <summary>
        /// Setting Handled on '-' keeps the minus sign out of the box, so a negative value cannot
        /// be typed. Every key, '-' included, enables Apply, and Enter applies the sampling
        /// frequency at once through UpdateSamplingFrequency.
        /// </summary>
        private void num_sampfrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
            if (e.KeyChar == '\r')
                UpdateSamplingFrequency();
        }

        /// <summary>
        /// Same key rule as the sampling frequency box but without the Enter shortcut. Changes here
        /// only enable Apply, and the handlers that follow repeat this for each slot A and slot B
        /// box.
        /// </summary>
        private void num_pulseA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void numAFEwidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void numpulsewidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_pulseOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_AFEoffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_AFEfineOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        /// <summary>
        /// First of the slot B handlers, using the same minus-sign block and Apply enabling as the
        /// slot A ones above.
        /// </summary>
        private void num_pulseB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_AFEwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_PulsewidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        private void num_pulseOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_AFEoffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_AFEfineOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Float width and float time boxes for both slots follow the same key rule.
        /// </summary>
        private void num_floatwidthA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_floatwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_float1timeA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_float2timeA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_float1timeB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }

        private void num_float2timeB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            btn_apply.Enabled = true;

        }
        /// <summary>
        /// Runs as focus leaves the box. If the text is empty or differs from the string form of
        /// Value, the text is rewritten from Value, so clearing the box and tabbing away with Value
        /// 100 shows "100" again. e.Cancel is never set, so focus is always allowed to move on.
        /// </summary>
        private void num_sampfrequency_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_sampfrequency.Text == "" || num_sampfrequency.Text != (num_sampfrequency.Value.ToString()))
                num_sampfrequency.Text = (num_sampfrequency.Value).ToString();
        }

        private void num_sampfrequency_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Slot A pulse box, using the same rewrite-from-Value rule as the sampling frequency box.
        /// </summary>
        private void num_pulseA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseA.Text == "" || num_pulseA.Text != (num_pulseA.Value.ToString()))
                num_pulseA.Text = (num_pulseA.Value).ToString();

        }

        private void numAFEwidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (numAFEwidth_A.Text == "" || numAFEwidth_A.Text != (numAFEwidth_A.Value.ToString()))
                numAFEwidth_A.Text = (numAFEwidth_A.Value).ToString();
        }

        /// <summary>
        /// Slot B pulse box, using the same rule.
        /// </summary>
        private void num_pulseB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseB.Text == "" || num_pulseB.Text != (num_pulseB.Value.ToString()))
                num_pulseB.Text = (num_pulseB.Value).ToString();
        }

        private void numpulsewidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (numpulsewidth_A.Text == "" || numpulsewidth_A.Text != (numpulsewidth_A.Value.ToString()))
                numpulsewidth_A.Text = (numpulsewidth_A.Value).ToString();
        }

        private void num_pulseOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetA.Text == "" || num_pulseOffsetA.Text != (num_pulseOffsetA.Value.ToString()))
                num_pulseOffsetA.Text = (num_pulseOffsetA.Value).ToString();
        }

        /// <summary>
        /// Offset and fine offset boxes for slot A restore their text from Value the same way.
        /// </summary>
        private void num_AFEoffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEoffsetA.Text == "" || num_AFEoffsetA.Text != (num_AFEoffsetA.Value.ToString()))
                num_AFEoffsetA.Text = (num_AFEoffsetA.Value).ToString();
        }

        private void num_AFEfineOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetA.Text == "" || num_AFEfineOffsetA.Text != (num_AFEfineOffsetA.Value.ToString()))
                num_AFEfineOffsetA.Text = (num_AFEfineOffsetA.Value).ToString();
        }

        private void num_AFEwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEwidthB.Text == "" || num_AFEwidthB.Text != (num_AFEwidthB.Value.ToString()))
                num_AFEwidthB.Text = (num_AFEwidthB.Value).ToString();
        }

        private void num_PulsewidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_PulsewidthB.Text == "" || num_PulsewidthB.Text != (num_PulsewidthB.Value.ToString()))
                num_PulsewidthB.Text = (num_PulsewidthB.Value).ToString();
        }

        private void num_pulseOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetB.Text == "" || num_pulseOffsetB.Text != (num_pulseOffsetB.Value.ToString()))
                num_pulseOffsetB.Text = (num_pulseOffsetB.Value).ToString();
        }

        /// <summary>
        /// Slot B offset boxes follow the slot A pattern.
        /// </summary>
        private void num_AFEoffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEoffsetB.Text == "" || num_AFEoffsetB.Text != (num_AFEoffsetB.Value.ToString()))
                num_AFEoffsetB.Text = (num_AFEoffsetB.Value).ToString();
        }

        private void num_AFEfineOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetB.Text == "" || num_AFEfineOffsetB.Text != (num_AFEfineOffsetB.Value.ToString()))
                num_AFEfineOffsetB.Text = (num_AFEfineOffsetB.Value).ToString();
        }

        /// <summary>
        /// Float width boxes restore text from Value like the other settings.
        /// </summary>
        private void num_floatwidthA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthA.Text == "" || num_floatwidthA.Text != (num_floatwidthA.Value.ToString()))
                num_floatwidthA.Text = (num_floatwidthA.Value).ToString();
        }

        private void num_floatwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthB.Text == "" || num_floatwidthB.Text != (num_floatwidthB.Value.ToString()))
                num_floatwidthB.Text = (num_floatwidthB.Value).ToString();
        }

        /// <summary>
        /// The float time boxes end the list. Each handler touches only its own control, so the
        /// order in which they run does not matter.
        /// </summary>
        private void num_float1timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeA.Text == "" || num_float1timeA.Text != (num_float1timeA.Value.ToString()))
                num_float1timeA.Text = (num_float1timeA.Value).ToString();
        }

        private void num_float2timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeA.Text == "" || num_float2timeA.Text != (num_float2timeA.Value.ToString()))
                num_float2timeA.Text = (num_float2timeA.Value).ToString();
        }

        private void num_float2timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeB.Text == "" || num_float2timeB.Text != (num_float2timeB.Value.ToString()))
                num_float2timeB.Text = (num_float2timeB.Value).ToString();
        }

        private void num_float1timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeB.Text == "" || num_float1timeB.Text != (num_float1timeB.Value.ToString()))
                num_float1timeB.Text = (num_float1timeB.Value).ToString();
        }
    }
}

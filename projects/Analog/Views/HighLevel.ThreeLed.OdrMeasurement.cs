/*
 * Measures the per-slot data rate of the ADPD stream once per timer1 tick and shows it on the
 * form. timer1_Tick reads the sample counters that uarttransferclass accumulates, halves them and
 * passes them to UpdateODR. It then zeroes those counters, so each tick sees only the samples from
 * its own interval. UpdateODR keeps the last ten counts for each slot in list_SlotA and
 * list_SlotB, averages them, and combines the two averages depending on which slots are switched
 * off; Reset_ODRMeasurement clears that window and the dropped-sample count. The remaining key
 * handlers swallow the minus key on numeric inputs and enable btn_apply once an input is edited.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using System.Security.Cryptography;
using ZedGraph;
using Analog;
using Analog.NetworkTransferClass;
using Analog.CfgFileClass;
using Analog.DriverClass;

//AFE
using Analog.Register;

using ViewsImporter = Analog.ViewsImporterClass.ViewsImporter;


using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        private void timer1_Tick(object sender, EventArgs e)
        {
            curr_seqN_A = uarttransferclass.SeqNum_A;
            curr_seqN_B = uarttransferclass.SeqNum_B;
            Console.WriteLine(DateTime.Now.Second.ToString());
            // Received samples are halved with integer division, so 101 gives 50 and an odd
            // leftover is lost on every tick.
            int SlotACount = uarttransferclass.SamplesRcvd_A / 2;
            int SlotBCount = uarttransferclass.SamplesRcvd_B / 2;
            UpdateODR(SlotACount, SlotBCount);
            // The counters are zeroed after being read so the next tick counts only new arrivals;
            // without this, the counts would grow across ticks and the average would keep rising.
            uarttransferclass.PacketsRcvd_A = 0;
            uarttransferclass.PacketsRcvd_B = 0;
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;
        }

        /// <summary>
        /// Restarts timer1 from a stopped state only while play is active; otherwise the timer
        /// stays stopped and ODR updates halt.
        /// </summary>
        public void Reset()
        {
            timer1.Stop();
            if (m_driverclass.is_adpd_playclicked)
                timer1.Start();
        }
        public void Reset_ODRMeasurement()
        {
            // Emptying both lists restarts the ten-entry window, so the first UpdateODR after this
            // averages its own count alone.
            list_SlotA.Clear();
            list_SlotB.Clear();
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;
            uarttransferclass.preSeqNum = 0;
            lblMeasODR.Text = "0";
        }

        public void UpdateODR(int SlotACount, int SlotBCount)
        {
            double MeasODR = 0;
            double Slot_A_ODR = 0;
            double Slot_B_ODR = 0;

            // When the mode name contains "4CH", the count is divided by four, so 400 becomes 100;
            // the same rule is applied to slot B below.
            if (uarttransferclass.current_modeA.Contains("4CH"))
                SlotACount = SlotACount / 4;

            if (uarttransferclass.current_modeB.Contains("4CH"))
                SlotBCount = SlotBCount / 4;

            SamplesA.Text = SlotACount.ToString();
            SamplesB.Text = SlotBCount.ToString();
            double Prev_val = Convert.ToDouble(lblCalcODR.Text);
            //Add or Pop Count of Samples in ADPD 
            if (list_SlotA.Count == 10)
            {
                // Once a list holds ten entries, the oldest is removed before the new one is
                // added, so the average covers at most the last ten ticks; for example, nine
                // counts of 100 and one of 110 average to 101.
                list_SlotA.RemoveAt(0);
            }
            if (list_SlotB.Count == 10)
            {
                list_SlotB.RemoveAt(0);
            }
            list_SlotA.Add(SlotACount);
            list_SlotB.Add(SlotBCount);

            //	To calculate ODR by taking avg of the no.of,samples

            Slot_A_ODR = list_SlotA.Average();
            // Average returns a double and never sees an empty list here, because a count was just
            // added to each list.
            Slot_B_ODR = list_SlotB.Average();

            // With both slots on, the result is the mean of the two averages, so 100 and 50 give
            // 75. With one slot off, the other slot's average is used. With both off, no branch
            // matches and 0 is shown.
            if ((uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF") && (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF"))
            {
                MeasODR = ((Slot_A_ODR + Slot_B_ODR) / 2);
            }
            else if ((uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF") && (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF"))
            {
                MeasODR = Slot_B_ODR;
            }
            else if ((uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF") && (uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF"))
            {
                MeasODR = Slot_A_ODR;
            }

            lblMeasODR.Text = MeasODR.ToString("F2");
            // DroppedSamples is taken from Dropp_Samples, multiplied by four, only when either
            // mode contains "4CH"; otherwise it keeps whatever value it already had.
            if (uarttransferclass.current_modeA.Contains("4CH") || uarttransferclass.current_modeB.Contains("4CH"))
            {
                DroppedSamples = uarttransferclass.Dropp_Samples * 4;
            }

            // x1 and x2 are shown as at least four uppercase hex digits, so 26 becomes "001A".
            PacketsA.Text = (Convert.ToInt64(uarttransferclass.x1)).ToString("X4");
            PacketsB.Text = (Convert.ToInt64(uarttransferclass.x2)).ToString("X4");
            lblDroppedSamp.Text = DroppedSamples.ToString();
            // When the dropped count reaches 1000, both counters reset and the label text set just
            // above is replaced with 0 in the same call.
            if (DroppedSamples >= 1000)
            {
                DroppedSamples = 0;
                uarttransferclass.Dropp_Samples = 0;
                lblDroppedSamp.Text = DroppedSamples.ToString();
            }
        }

        /// <summary>
        /// Clicking the label clears the dropped-sample count on the form and in uarttransferclass
        /// together.
        /// </summary>
        private void lblDroppedSamp_Click(object sender, EventArgs e)
        {
            lblDroppedSamp.Text = "0";
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;
        }

        /// <summary>
        /// The minus key is swallowed so a negative frequency cannot be typed, and Enter (char 13)
        /// applies the frequency at once through UpdateSamplingFrequency.
        /// </summary>
        private void num_sampfrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
            if(e.KeyChar == (char)13)
            {
                UpdateSamplingFrequency();
            }
        }

        
        /// <summary>
        /// This handler and the ones below all suppress '-' and enable btn_apply on any key,
        /// including the minus that was swallowed.
        /// </summary>
        private void num_pulseA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }

            btn_apply.Enabled = true;
        }

        private void numAFEwidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void numpulsewidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_pulseOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;

            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_AFEoffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;

            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_AFEfineOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {

            btn_apply.Enabled = true;

            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

       

        private void num_pulseB_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;

            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_AFEwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_PulsewidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_pulseOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {

            btn_apply.Enabled = true;

            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_AFEoffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            btn_apply.Enabled = true;
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }

        private void num_AFEfineOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {

            btn_apply.Enabled = true;

            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }
        }
        
        private void num_floatwidthA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }

            btn_apply.Enabled = true;
        }

        
        private void num_floatwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)'-')
            {
                e.Handled = true;
            }

            btn_apply.Enabled = true;
        }

    }
}

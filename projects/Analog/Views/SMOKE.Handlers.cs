using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// The handlers the smoke view's designer (SMOKE.Designer.cs) wires and its other pieces call:
    /// the slot mode selection, the slot enables, the logging box, the high-level window button, the cut-off
    /// inputs and the closing of the form.
    /// </summary>
    public partial class SMOKE
    {
        /// <summary>
        /// Play: the smoke sensor's samples come from the ADPD application (the transport addresses the smoke
        /// view's requests to it); the curves and their redraw thread are set up again (OnClickStop clears and stops
        /// them), the input boxes that OnClickStop enables again are locked, and the stream is started and subscribed.
        /// </summary>
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            currentview = DriverClass.CurrentView.SMOKE;
            cmb_ScaleType.Enabled = false;
            cmb_AxisType.Enabled = false;
            cb_HPF.Enabled = false;
            tb_HigherCutOffFreq.Enabled = false;
            tb_LowerCutOffFreq.Enabled = false;
            num_FFTSamples.Enabled = false;
            num_samplecount.Enabled = false;
            cmb_thickness.Enabled = true;
            ClearSpectrumBuffers(FFT_ListA_Ch1, FFT_ListA_Ch2, FFT_ListA_Ch3, FFT_ListA_Ch4, FFT_ListA_Sum, FFT_ListB_Ch1, FFT_ListB_Ch2, FFT_ListB_Ch3, FFT_ListB_Ch4, FFT_ListB_Sum);
            InitGraphCurves();
            PowerCalculationThreadStart();
            if (!m_driverclass.Start_RawData())
                return false;
            m_driverclass.is_adpd_playclicked = true;
            is_play_started = true;
            m_Pause = false;
            return base.OnClickStart(ref currentview);
        }

        private void cmb_SlotModeA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A red Set Slot Mode button marks a selection that is not applied yet.
            btn_setslotmode.ForeColor = Color.Red;
            cmb_SlotModeA.ForeColor = Color.Red;
        }

        private void cmb_SlotModeB_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_setslotmode.ForeColor = Color.Red;
            cmb_SlotModeB.ForeColor = Color.Red;
        }

        /// <summary>
        /// Applies the slot modes of the two combo boxes: sent to the board (SET_SLOT; while streaming the
        /// stream is stopped around it), the channel boxes of a slot that is off are disabled.
        /// </summary>
        private void btn_setslotmode_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            Cursor.Current = Cursors.WaitCursor;
            cmb_SlotModeA.ForeColor = Color.Black;
            cmb_SlotModeB.ForeColor = Color.Black;
            btn_setslotmode.ForeColor = Color.Black;

            bool slotA = cmb_SlotModeA.Text != "ADPDDrv_SLOT_OFF";
            bool slotB = cmb_SlotModeB.Text != "ADPDDrv_SLOT_OFF";
            cb_enableSlotA.Checked = slotA;
            cb_enableSlotA.Enabled = slotA;
            cb_enableSlotB.Checked = slotB;
            cb_enableSlotB.Enabled = slotB;
            // Overlap operation can only be chosen when both slots are active.
            cmbOverlapOpr.Enabled = slotA && slotB && !m_driverclass.is_adpd_playclicked;

            // The stream thread takes samplesize values per sample of a slot from its queue: four in a
            // 4-channel mode, one (the sum) in a sum mode, none while the slot is off.
            uarttransferclass.samplesize_A = SlotSampleSize(cmb_SlotModeA.Text);
            uarttransferclass.samplesize_B = SlotSampleSize(cmb_SlotModeB.Text);
            if (m_driverclass.is_adpd_playclicked)
            {
                uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD);
                uarttransferclass.SetSelected_SlotMode(cmb_SlotModeA.Text, cmb_SlotModeB.Text);
                uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_START_STREAMING_CMD);
            }
            else
            {
                uarttransferclass.SetSelected_SlotMode(cmb_SlotModeA.Text, cmb_SlotModeB.Text);
            }
            uarttransferclass.Reg_ADPD = true;
            previous_index_A = cmb_SlotModeA.SelectedIndex;
            previous_index_B = cmb_SlotModeB.SelectedIndex;

            if (is_highlevelopen)
            {
                highlevelwindow_smoke.SlotMode_Refresh(null, null);
                highlevelwindow_smoke.Reset_ODRMeasurement();
            }
            if (Stats != null)
            {
                Stats.SetStat_Mode();
                if (m_driverclass.is_statsopen)
                    Stats.UI_Update();
            }
            Cursor.Current = Cursors.Default;
        }

        public static int SlotSampleSize(string slotMode)
        {
            if (slotMode.Contains("4CH"))
                return 4;
            if (slotMode.Contains("SUM"))
                return 1;
            return 0;
        }

        private void cb_enableSlotA_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = cb_enableSlotA.Checked;
            uarttransferclass.is_SlotA_checked = enable;
            foreach (CheckBox cb in new CheckBox[] { cb_ch1_A, cb_ch2_A, cb_ch3_A, cb_ch4_A, cb_Sum_A })
            {
                cb.Enabled = enable;
                if (cb != cb_Sum_A)
                    cb.Checked = enable;
                else if (!enable)
                    cb.Checked = false;
            }
        }

        private void cb_enableSlotB_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = cb_enableSlotB.Checked;
            uarttransferclass.is_SlotB_checked = enable;
            foreach (CheckBox cb in new CheckBox[] { cb_ch1_B, cb_ch2_B, cb_ch3_B, cb_ch4_B, cb_Sum_B })
            {
                cb.Enabled = enable;
                if (cb != cb_Sum_B)
                    cb.Checked = enable;
                else if (!enable)
                    cb.Checked = false;
            }
        }

        /// <summary>
        /// The smoke stream's logging, as the ADPD view's: the ADPD frames go to the PC log (Log > Start Logging) while
        /// checked, and to the board's file system (subscribed) when the board has its PS application.
        /// </summary>
        private void cb_AdpdLogging_CheckedChanged(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (cb_AdpdLogging.Checked)
                {
                    uarttransferclass.is_LogADPDEnable = true;
                    if (!uarttransferclass.is_no_ps)
                        uarttransferclass.FS_Subscribe();
                }
                else
                {
                    // An uncheck that follows a stop handled elsewhere leaves logging and the subscription alone.
                    if (!uarttransferclass.is_LogADPDEnable_Stop)
                    {
                        uarttransferclass.is_LogADPDEnable = false;
                        if (!uarttransferclass.is_no_ps)
                            uarttransferclass.FS_UnSubscribe();
                    }
                    uarttransferclass.is_LogADPDEnable_Stop = false;
                }
            }
            catch (Exception E)
            {
                Console.WriteLine(@"Exception " + E);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>Opens the smoke high-level (configuration) window, or brings it forward.</summary>
        private void btn_switchview_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            highlevelwindow_smoke = HighLevel.Instance;
            if (!uarttransferclass.is_smoke_highlevel_opened)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (is_formclosed && !highlevelwindow_smoke.IsDisposed)
                {
                    m_rc.UpdateRegisterView("All", true);
                    is_formclosed = false;
                }
                is_highlevelopen = true;
                highlevelwindow_smoke.Show();
                highlevelwindow_smoke.Reset_ODRMeasurement();
                highlevelwindow_smoke.SlotMode_Refresh(null, null);
                highlevelwindow_smoke.RefreshViewControl();
                highlevelwindow_smoke.Highlevel_color_change();
                uarttransferclass.is_smoke_highlevel_opened = true;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                highlevelwindow_smoke.BringToFront();
                highlevelwindow_smoke.Show();
            }
        }

        private void zedGraph_double_slot_Load(object sender, EventArgs e)
        {
        }

        private void num_samplecount_ValueChanged(object sender, EventArgs e)
        {
            RollingBufferSize = (int)num_samplecount.Value;
        }

        private void tb_LowerCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            tb_LowerCutOffFreq.ForeColor = Color.Red;
            btn_apply.Enabled = true;
        }

        /// <summary>Only digits, the decimal point and backspace reach the cut-off box; Enter leaves it.</summary>
        private void tb_LowerCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.ActiveControl = null;
            }
            else
            {
                e.Handled = !Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9]+\b\Z") && e.KeyChar != '\b' && e.KeyChar != '.';
            }
        }

        private void num_FFTSamples_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '\r')
            {
                if (num_FFTSamples.Text == "")
                {
                    num_FFTSamples.Text = PrevFFTcount;
                }
                tabXYIGraphControl.Focus();
                PrevFFTcount = num_FFTSamples.Text;
            }
        }

        /// <summary>
        /// The view is only hidden when the main window closes it (unless it is the final destroy); logging,
        /// the power calculation thread and the high-level window are stopped either way.
        /// </summary>
        private void GraphViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_finalDestroy)
                e.Cancel = true;
            is_formclosed = true;
            tb_HigherCutOffFreq.Text = OldCutofffreq2;
            tb_LowerCutOffFreq.Text = OldCutofffreq1;
            m_driverclass.is_smokeopen = false;
            cb_AdpdLogging.Checked = false;
            PowerCalculationThreadStop();
            if (is_highlevelopen)
            {
                highlevelwindow_smoke.Hide();
                is_highlevelopen = false;
                uarttransferclass.is_smoke_highlevel_opened = false;
            }
            if (m_closingDelegate != null)
                m_closingDelegate(m_viewName);
            Hide();
        }

        /// <summary>
        /// Reads the decimation (0x15, bits 4..6) and sample-rate (0x12) registers and derives the output data
        /// rate, then the filter cut-offs as fractions of it.
        /// </summary>
        public void Update_CutOffFreq()
        {
            byte[] ReceivedData;
            byte[] RegAddress = new byte[1];

            RegAddress[0] = 0x15;       // DCFG register
            ReceivedData = GetRegisterValue_dcfg(RegAddress);
            if ((ReceivedData != null) && (ReceivedData.Length > 0))
                dec_value = RegisterValue(ReceivedData);

            RegAddress[0] = 0x12;       // fsample register
            ReceivedData = GetRegisterValue_dcfg(RegAddress);
            if ((ReceivedData != null) && (ReceivedData.Length > 0))
                sample_value = RegisterValue(ReceivedData);

            try
            {
                dec_rate = m_bvc.getBitValues(dec_value, 4, 6);
            }
            catch (Exception e)
            {
                dec_rate = 0;
                Console.WriteLine("e " + e);
            }
            DecRate = dec_rate < decimationRate.Length ? decimationRate[dec_rate] : decimationRate[decimationRate.Length - 1];

            // A sample register of 0 gives no rate.
            samp_rate = sample_value != 0 ? 32000 / (sample_value * 4) : 0;
            SAMP_FREQUENCY = samp_rate / (DecRate * 2);
            NormFreq[0] = (2 * CutOffFreq[0] / (SAMP_FREQUENCY * (2)));
            NormFreq[1] = (2 * CutOffFreq[1] / (SAMP_FREQUENCY * (2)));
        }

        /// <summary>The register bytes as read (low byte first) as one value.</summary>
        private static int RegisterValue(byte[] data)
        {
            byte[] bytes = (byte[])data.Clone();
            Array.Reverse(bytes);
            StringBuilder hex = new StringBuilder(bytes.Length);
            foreach (byte b in bytes)
                hex.Append(string.Format("{0:x2}", b));
            return int.Parse(hex.ToString(), System.Globalization.NumberStyles.HexNumber);
        }
    }
}

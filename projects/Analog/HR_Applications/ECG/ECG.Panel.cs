using System;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Views;
using ZedGraph;

namespace HR_Applications.ECG
{
    /// <summary>
    /// What the HR Apps view's ECG panel uses: the ECG application's LCFG fields it writes (as the
    /// logging window writes them: 0x0 the sample rate, 0x1 the ADC, 0x2 the ECG mode, 0x5 the electrode type), its
    /// unit and filter names, its plot update, lead status, graph title and the handlers its designer code joins.
    /// </summary>
    public partial class ECG
    {
        private enum ECG_REGISTER : byte
        {
            FS = 0x0,
            LadOff = 0x1,
            EcgMode = 0x2,
            ELECTRODE_TYPE = 0x5
        }

        private enum ECG_MODE
        {
            ECG_BASIC_MODE = 0x1,
            ECG_ADVANCED_MODE = 0x2
        }

        private enum ECG_ELECTRODE_TYPE
        {
            Eletrode_Dry = 0x0,
            Electode_Gel = 0x1
        }

        /// <summary>The ECG unit the transport keeps (unitTypeECG).</summary>
        private enum UNIT_TYPE
        {
            COUNT = 0,
            UV = 1
        }

        /// <summary>The ECG filter the math operation sets (filterTypeECG; 0: none).</summary>
        private enum FILTER_TYPE
        {
            NONE = 0
        }

        /// <summary>The number of RR intervals the QRS detector takes the median of (MONITOR type).</summary>
        private NumericUpDown nud_median_avg = new NumericUpDown { Minimum = 1, Maximum = 15, Value = 3 };

        private delegate void SetLeadStatusCallback_Panel(bool status);

        /// <summary>The data rate of the ECG slot, from the ADPD4x00 registers; the QRS detector is set up with it.</summary>
        private void Update_Datarate()
        {
            try
            {
                highlevelwindow.UpdateSamplingFrequency();
                uarttransferclass.sampling_frequency_rate = (UInt32)highlevelwindow.datarate;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>The selected electrode picture while the leads are on, the unselected one while off.</summary>
        private void SetLeadStatus(bool status)
        {
            try
            {
                if (pb_Lead.InvokeRequired)
                {
                    BeginInvoke(new SetLeadStatusCallback_Panel(SetLeadStatus), status);
                    return;
                }
                pb_Lead.Image = status ? Properties.Resources.ecgSelected : Properties.Resources.ecgUnselected;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Plots an ECG sample (-1: none; the SPORT trace from the sport sample) and the heart rates the detector or
        /// the packet gave (0: none) on the HR graph and the HR label.
        /// </summary>
        private void UpdateGraphView_ECG(double data, double data_sport, double dataHR, double dataHR_1, UInt32 ECG_Info)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewX1X2Y1Y2_Callback(UpdateGraphView_ECG), data, data_sport, dataHR, dataHR_1, ECG_Info);
                return;
            }
            try
            {
                if (ECGLine == null || HRLine == null)
                    return;
                if (data != -1)
                {
                    ((IPointListEdit)ECGLine.Points).Add(timeX1X2Y1Y2, data);
                }
                if (data_sport != -1)
                {
                    ((IPointListEdit)ECGLine_SPORT.Points).Add(timeX1X2Y1Y2, data_sport);
                }
                timeX1X2Y1Y2++;
                double hr = dataHR != 0 ? dataHR : dataHR_1;
                if (hr > 0)
                {
                    ((IPointListEdit)(dataHR != 0 ? HRLine : HRLine_1).Points).Add(time_HR, hr);
                    time_HR++;
                    pb_hr_waiting.Visible = false;
                    lbl_hr.Visible = true;
                    lbl_hr.Text = ((uint)hr).ToString();
                }
                GraphRedraw();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>The Q offset: while on and streaming, the unit and filter settings are locked; off drops the kept offsets.</summary>
        private void QOffsetEnabled(bool Enabled)
        {
            uarttransferclass.isQOffsetEnabled = Enabled;
            bool locked = Enabled && m_driverclass.is_ecg_playclicked;
            zedGraph_ECG.IsUnitEnabled = !locked;
            cmb_Filter.Enabled = !locked;
            nud_filtertap.Enabled = !locked;
            if (!Enabled)
            {
                qoffsetECG.Clear();
            }
            is_QoffsetOFF = false;
        }

        /// <summary>The ECG graph's Y title after the unit chosen.</summary>
        private void SetGraphTitle()
        {
            if (zedGraph_ECG.IsUnitPTR)
                DataXYPane.YAxis.Title.Text = strPTR;
            else if (zedGraph_ECG.IsUnitCTR)
                DataXYPane.YAxis.Title.Text = strCTR;
            else if (zedGraph_ECG.IsUnituV)
                DataXYPane.YAxis.Title.Text = struV;
            else
                DataXYPane.YAxis.Title.Text = strAmp;
        }

        /// <summary>A unit other than counts needs a plotted slot and the uV parameters; false falls back to counts.</summary>
        private bool initOnUnitSelectEvent()
        {
            try
            {
                if (cmb_getSlot_A.Text == "PLOT_OFF")
                    return false;
                if (!UVCalculation.isuVInitDone && !UpdateUVParameter())
                {
                    MetroFramework.MetroMessageBox.Show(this, "Failed to update uV parameters", "uV Init Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>The ECG type: SPORT (1), MONITOR (2) or OFF (3), the type the QRS detector and the ECG application take.</summary>
        private void cb_ecgtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            uarttransferclass.ecgType = cb_ecgtype.SelectedIndex == 0 ? 1 : cb_ecgtype.SelectedIndex == 1 ? 2 : 3;
        }

        private void nud_filtertap_ValueChanged(object sender, EventArgs e)
        {
            mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInst, MathOperation.MathSourceType.Source_LiveStreaming);
        }

        private void nud_filtertap_Validating(object sender, CancelEventArgs e)
        {
            if (nud_filtertap.Text == "" || nud_filtertap.Text != nud_filtertap.Value.ToString())
            {
                nud_filtertap.Text = nud_filtertap.Value.ToString();
            }
        }

        /// <summary>The ECG ADC: 1 for the AD7689/AD5940 (and 3029), 2 for the ADPD185/188; written at play (LCFG 0x1).</summary>
        private void cb_ECG_ADC_Selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            string adc = cb_ECG_ADC_Selection.SelectedItem == null ? "" : cb_ECG_ADC_Selection.SelectedItem.ToString();
            if (adc == "AD7689 ADC" || adc == "AD5940 ADC" || adc == "3029")
                ADC = 1;
            else if (adc == "ADPD185 ADC" || adc == "ADPD188 ADC")
                ADC = 2;
        }

        /// <summary>The ECG sample rate of the item chosen ("250Hz": 250), written at play (LCFG 0x0).</summary>
        private void ECG_FS_Selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            ushort rate;
            if (cb_fs_selection.SelectedItem != null && ushort.TryParse(cb_fs_selection.SelectedItem.ToString().Replace("Hz", "").Trim(), out rate))
            {
                FS = rate;
                SAMP_FREQUENCY = rate;
            }
            previous_fs_index = cb_fs_selection.SelectedIndex;
        }
    }
}

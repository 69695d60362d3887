using System;
using System.Collections.Generic;
using System.Drawing;
using Analog.Generic;
using Analog.QRSDetector;
using Analog.Views;
using ZedGraph;

namespace HR_Applications.PPG_ECG
{
    /// <summary>
    /// What the HR Apps view's PPG-ECG panel uses: its graph panes, curves and plot counters, the
    /// ECG application's LCFG fields (as the logging window writes them: 0x0 rate, 0x1 ADC, 0x2 ECG type, 0x5
    /// electrode), the clock calibrations, its plot updates, graph title, unit and Q-offset handling.
    /// </summary>
    public partial class PPG_ECG
    {
        private enum ECG_CONFIGURATION : byte
        {
            ECG_FS = 0x0,
            ECG_ADC_MUX = 0x1,
            ECG_TYPE = 0x2,
            SELECT_ELECTRODE = 0x5
        }

        private enum ECG_TYPE_VALUE
        {
            NORMAL_FREQUENCY = 0x1,
            HIGH_FREQUENCY = 0x2
        }

        private enum ECG_ELECTRODE
        {
            MAIN_AMB = 0x0,
            LL_LA = 0x1
        }

        /// <summary>The clock calibration codes clock_status takes (32k 1, 1M 2, 32M 4, 32k and 32M 5, 1M and 32M 6).</summary>
        private enum CLOCK_CAL_TYPE
        {
            CLOCK32k_CAL = 1,
            CLOCK1M_CAL = 2,
            CLOCK32M_CAL = 4,
            CLOCK32kAnd32M_CAL = 5,
            CLOCK1MAnd32M_CAL = 6
        }

        /// <summary>The revision register read before the register set is chosen.</summary>
        private enum CHECK_REVISION : byte
        {
            MINOR_VERSION_B = 0x08
        }

        /// <summary>The filter the math operation sets (filterTypeECG/filterTypePPG; 0: none).</summary>
        private enum BIQUAD_FILTERS
        {
            NONE = 0
        }

        /// <summary>The ECG unit the transport keeps (unitTypeECG).</summary>
        private enum UNIT_TYPE
        {
            COUNT = 0,
            MICROVOLT = 1
        }

        private const string ECG_TYPE_SPORT = "SPORT";
        private const string ECG_TYPE_MONITOR = "MONITOR";

        private GraphPane DataXYPane, DataXYPane_HR, DataXYPane_TEMP, dataXYPaneADPD, dataXYPaneADXL;
        private LineItem ECGLine, ECGLine_SPORT, ppgHRLine, ecgHRLine, TempBody_Line, TempPCB_Line, lineA, lineXdata, lineYdata, lineZdata;
        private double timeADPD, timeX1X2Y1Y2, time_HR, time_ppgHR, timeTEMP;
        private int timeADXL;
        private PointPairList pList_BodyTemp = new PointPairList(), pList_PCBTemp = new PointPairList();
        private IEnumerable<IECG> ecgPlugins;
        private IECG currentEcgPlugin;
        private bool m_Pause;
        private CoolidgeDataPacket CL_datasamples;
        public MathOperation m_Operation;
        public Statistics Stats;
        private Point location;
        /// <summary>The ECG ADC (LCFG 0x1): 1 for the AD7689, 2 for the ADPD185/188.</summary>
        public ushort ADC = 0;

        private void VerifyChildObject()
        {
            if (highlevelwindowCL == null || highlevelwindowCL.IsDisposed)
            {
                highlevelwindowCL = HighLevelADPDCL.Instance;
            }
        }

        /// <summary>The data rate of the ADPD4x00 slots; the QRS detector is set up with it.</summary>
        private void Update_Datarate()
        {
            try
            {
                VerifyChildObject();
                highlevelwindowCL.UpdateSamplingFrequency();
                uarttransferclass.sampling_frequency_rate = (uint)highlevelwindowCL.datarate;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Plots a PPG reading: the PPG sample (-1: none), the motion axes when one came, the PPG heart rate (Q4; 0:
        /// none) on the HR graph and its label.
        /// </summary>
        private void UpdateGraphView_PPG(double data_A, int data_x, int data_y, int data_z, int dataHR)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewPPG_Callback(UpdateGraphView_PPG), data_A, data_x, data_y, data_z, dataHR);
                return;
            }
            try
            {
                if (lineA == null)
                    return;
                if (data_A != -1)
                {
                    lineA.AddPoint(timeADPD++, data_A);
                }
                if (data_x != 0 || data_y != 0 || data_z != 0)
                {
                    lineXdata.AddPoint(timeADXL, data_x);
                    lineYdata.AddPoint(timeADXL, data_y);
                    lineZdata.AddPoint(timeADXL, data_z);
                    timeADXL++;
                }
                if (dataHR != 0)
                {
                    double hr = dataHR / 16.0;
                    ppgHRLine.AddPoint(time_ppgHR++, hr);
                    SetZeroCountPPG(hr);
                }
                lineA.IsVisible = cb_ADPD.Checked;
                lineXdata.IsVisible = cb_X.Checked;
                lineYdata.IsVisible = cb_Y.Checked;
                lineZdata.IsVisible = cb_Z.Checked;
                ppgHRLine.IsVisible = cb_PPGHR.Checked;
                GraphRedraw();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Plots an ECG sample (-1: none; the second trace from the sport sample) and the ECG heart rate (0: none) on
        /// the HR graph and its label.
        /// </summary>
        private void UpdateGraphView_ECG(double data, double data_sport, double dataHR, double dataHR_1, uint ECG_Info, int ppgHR)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewX1X2Y1Y2_Callback(UpdateGraphView_ECG), data, data_sport, dataHR, dataHR_1, ECG_Info, ppgHR);
                return;
            }
            try
            {
                if (ECGLine == null)
                    return;
                if (data != -1)
                {
                    ECGLine.AddPoint(timeX1X2Y1Y2, data);
                }
                if (data_sport != -1)
                {
                    ECGLine_SPORT.AddPoint(timeX1X2Y1Y2, data_sport);
                }
                timeX1X2Y1Y2++;
                double hr = dataHR_1 != 0 ? dataHR_1 : dataHR;
                if (hr > 0)
                {
                    ecgHRLine.AddPoint(time_HR++, hr);
                    SetZeroCountECG(hr);
                }
                ecgHRLine.IsVisible = cb_ECGHR.Checked;
                GraphRedraw();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>Plots the body and PCB temperatures.</summary>
        private void UpdateGraphView_Temperature(double temp, double temp_2)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewTemperature_Callback(UpdateGraphView_Temperature), temp, temp_2);
                return;
            }
            try
            {
                if (TempBody_Line == null)
                    return;
                TempBody_Line.AddPoint(timeTEMP, temp);
                TempPCB_Line.AddPoint(timeTEMP, temp_2);
                timeTEMP++;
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
            bool locked = Enabled && m_driverclass.is_ppg_ecg_playclicked;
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
                    MetroFramework.MetroMessageBox.Show(this, "Failed to update uV parameters", "uV Init Failed",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
    }
}

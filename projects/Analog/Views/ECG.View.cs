using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.QRSDetector;
using Analog.Register;
using MetroFramework;
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The ECG view as the view host opens and plays it: CreateView, its start and stop, the heart
    /// rate of the QRS detector and the graph update its data handler calls.
    /// </summary>
    public partial class ECG
    {
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                if (location != this.Location)
                {
                    this.Location = location;
                }

                // The ECG view reads the same slot stream as these views, so it refuses to open
                // while one of them is open.
                if (m_driverclass.is_adpdclopen || m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen ||
                    m_driverclass.is_spo2open || m_driverclass.is_temperatureopen)
                {
                    string openedview = m_driverclass.GetOpenedView();
                    MetroMessageBox.Show(this, openedview + " View should be closed", "Incompatible view",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (rc == null)
                {
                    return false;
                }

                m_rc = rc;
                m_driverclass.m_checkRevision = 8;
                m_driverclass.checkASICRevision();
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m_driverclass.m_currentview = DriverClass.CurrentView.ECG;
                highlevelwindow = HighLevelADPDCL.Instance;

                // The QRS detector is the last ECG plug-in the importer finds; with none, the
                // heart rate stays 0.
                ECGImporter importECGView = new ECGImporter();
                importECGView.DoImport();
                ecgPlugins = importECGView.getEcgPlugins();
                currentEcgPlugin = null;
                if (ecgPlugins != null)
                {
                    foreach (IECG ecg in ecgPlugins)
                    {
                        currentEcgPlugin = ecg;
                    }
                }

                this.Show();
                if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Normal;

                //this method should be called at the end after form's getting visible state
                ZedGraph_Initialize();
                m_driverclass.is_ecgopen = true;
                // The slots the board reports fill the slot selector, as the ADPDCL view's open does.
                Coolidge_getSlot_Update();
                ssTemplateViewText.Text = "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                // The ECG is a slot of the ADPD4x00 application, read by the Coolidge reader of the view
                // base (HR_VIEW), as the ADPDCL view plays.
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                currentview = DriverClass.CurrentView.HR_VIEW;
                zedGraph_ECG.IsSampleCountEnabled = false;
                zedGraph_ECG.IsLineWidthEnabled = true;

                // The detector is set up for the sample rate of the slot before the first sample.
                if (currentEcgPlugin != null)
                {
                    if (!uarttransferclass.is_not_responding)
                        highlevelwindow.UpdateSamplingFrequency();
                    uint frequency = (uint)highlevelwindow.datarate;
                    Init_ECG_ALGO(ref frequency, ref ECG_MEDIAN);
                }

                clearZedgraphListItems();
                timeX1X2Y1Y2 = 0;
                time_HR = 0;
                qoffsetECG.Clear();
                ECGLine = DataXYPane.AddCurve("", new RollingPointPairList(RollingBufferSize), Color.Green, SymbolType.None);
                HRLine = DataXYPane_HR.AddCurve("", new RollingPointPairList(RollingBufferSize), Color.Red, SymbolType.None);
                pFFT_Ch1 = new PointPairList();
                FFTLine = DataXYPane_FFT.AddCurve("", pFFT_Ch1, Color.Blue, SymbolType.None);
                ZedGraph_Setting();

                // The driver reads the slots in the pattern of their rates, as for the ADPDCL view.
                adpd400xDrv_slot_t slot = new adpd400xDrv_slot_t();
                UpdatePatternProperties(ref slot);
                m_driverclass.is_ecg_playclicked = true;
                PowerCalculationThreadStart();
                m_driverclass.Start_RawData();
                m_Pause = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return base.OnClickStart(ref currentview);
        }

        /// <summary>The Coolidge reader hands the slot packets in pairs; the ECG reads its slot from the first.</summary>
        protected override bool DataHandler(DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            return DataHandler(datapacket_CL);
        }

        protected override bool OnClickStop()
        {
            try
            {
                // The stop names the application the play started (the log button leaves the system application).
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                m_driverclass.m_currentview = DriverClass.CurrentView.ECG;
                m_driverclass.is_ecg_playclicked = false;
                PowerCalculationThreadStop();
                zedGraph_ECG.IsSampleCountEnabled = true;
                zedGraph_ECG.IsLineWidthEnabled = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ECG onclick stop" + ex);
            }
            return true;
        }

        /// <summary>
        /// The heart rate the QRS detector gives for one sample, by the ECG type chosen; 0 with no
        /// detector or another type.
        /// </summary>
        private uint GetHR_AlgoECG(uint value)
        {
            uint SampleCount = 0, HR = 0;
            try
            {
                if (currentEcgPlugin == null)
                {
                    return 0;
                }

                if (cb_ecgtype.Text == ECG_TYPE_SPORT)
                {
                    currentEcgPlugin.ecg_QRSdetector_Sport(value, ref SampleCount, ref HR);
                }
                else if (cb_ecgtype.Text == ECG_TYPE_MONITOR)
                {
                    currentEcgPlugin.ecg_QRSdetector_Monitor(value, ref SampleCount, ref HR);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return HR;
        }

        /// <summary>
        /// Adds one ECG sample and, once the detector gives one, the heart rate to their graphs and to the rate
        /// label (which then replaces the waiting indicator), on the UI thread.
        /// </summary>
        private void UpdateGraphView_ECG(double data, double data_sport, double dataHR, double dataHR_1, uint ECG_Info)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new UpdateGraphViewX1X2Y1Y2_Callback(UpdateGraphView_ECG), data, data_sport, dataHR, dataHR_1, ECG_Info);
                    return;
                }

                if (ECGLine == null || HRLine == null)
                    return;

                ((IPointListEdit)ECGLine.Points).Add(timeX1X2Y1Y2, data);
                timeX1X2Y1Y2++;
                if (dataHR_1 > 0)
                {
                    ((IPointListEdit)HRLine.Points).Add(time_HR, dataHR_1);
                    time_HR++;
                    SetZeroCount((uint)dataHR_1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}

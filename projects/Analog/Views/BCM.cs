/*
 * Runs a body-composition view that streams bioimpedance readings, plots them and derives
 * body-composition figures from them. OnClickStart checks the participant profile and the eight
 * coefficients, rebuilds the magnitude and phase ZedGraph curves over fresh rolling lists, locks
 * the inputs and starts raw data. OnClickStop undoes those steps. Each packet goes through
 * DataHandler, which scales the real and imaginary parts and tracks a stability flag over windows
 * of 20 readings. It then computes impedance or admittance magnitude and phase for plotting and
 * stores R and X, which Get_FFM later combines with the profile to produce fat-free mass, fat
 * percentage and BMI, using 5-second timers to blank or flag results that stay out of range.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Analog.Register;
using Analog.NetworkTransferClass;
using System.Configuration;
using Analog.Views;
using Analog.DriverClasses;
using Analog.Generic;
using System.ComponentModel.Composition;
using MetroFramework;

namespace Analog.Views
{
    public partial class BCM : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// BCM class enable or disable the BCM view content. 
        /// </summary>
        #region OnClickStart
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            // Returns false without starting when a coefficient is missing or when EDA or
            // temperature logging conflicts. An incomplete profile does not stop the start: it
            // only flags the three result labels and disables saving and sweep. An exception is
            // shown in a dialog and then falls through to the base call like a normal start.
            try
            {
                btn_save_profile.Enabled = true;
                cb_SweepEnable.Enabled = true;
                // Height may come from either the metric box or the feet box, so either one
                // satisfies the check. The coefficients are checked only when the profile is
                // complete.
                if ((tb_participant_id.Text != "") && (tb_age.Text != "") && (tb_weight.Text != "") && (tb_height.Text != "" || tb_height_ft.Text != ""))
                {
                    configwindow = BCM_Config.Instance;
                    // Get_FFM converts all eight of these strings to numbers, so any empty one
                    // aborts the start here.
                    if ((configwindow.b0 == "") || (configwindow.b1 == "") || (configwindow.b2 == "") || (configwindow.b3 == "") || (configwindow.b4 == "") || (configwindow.b5 == "") || (configwindow.b6 == "") || (configwindow.b7 == ""))
                    {
                        MetroMessageBox.Show(this, "Please enter all the BCM Config", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        btn_save_profile.Enabled = false;
                        cb_SweepEnable.Enabled = false;
                        return false;
                    }
                }
                else
                {
                    // The profile branch does not return, so the start continues with these errors
                    // shown and with saving and sweep disabled.
                    errorProvider_ffm.SetError(lbl_ffm, "Invalid FFM: Please ensure the valid data entered in profile");
                    errorProvider_fm.SetError(lbl_fm, "Invalid FP: Please ensure the valid data entered in profile");
                    errorProvider_bmi.SetError(lbl_bmi, "Invalid BMI: Please ensure the valid data entered in profile");
                    btn_save_profile.Enabled = false;
                    cb_SweepEnable.Enabled = false;
                }
                // An empty inches box becomes "0" so the imperial conversion in Get_FFM can parse
                // it; for example, 5 ft with an empty inch box gives 60 inches.
                if (tb_height_inch.Text == "")
                {
                    tb_height_inch.Text = "0";
                }

                // A blank or zero sample count falls back to the current RollingBufferSize, which
                // is then read back below, so the buffer length stays the same.
                if (num_samplecount.Text == (string.Empty) || num_samplecount.Value == 0)
                {
                    num_samplecount.Value = RollingBufferSize;
                    num_samplecount.Text = RollingBufferSize.ToString();
                }
                // On devices other than the ADPD185, a start is refused while EDA or temperature
                // logs to an open file, unless ECG is also subscribed.
                if (!uarttransferclass.is_ADPD185_device)
                {
                    if (!uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                    {
                        if ((uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") && uarttransferclass.is_LogfileOpen) || (uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION") && uarttransferclass.is_LogfileOpen))
                        {
                            MetroMessageBox.Show(this, "Please stop the EDA and Temperature logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                // count indexes the ten-slot ring buffers filled in DataHandler, so a new run
                // starts writing at slot 0.
                count = 0;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                currentview = DriverClass.CurrentView.BCM;
                m_driverclass.is_bcm_playclicked = true;
                PowerCalculationThreadStart();

                // The buffer size is taken from the spin box before the rolling lists are built.
                // The box is then locked (zero increment, read-only, disabled) so the size cannot
                // change during a run.
                RollingBufferSize = (int)num_samplecount.Value;
                System.Threading.Thread.Sleep(1);
                cmb_dft.Enabled = false;
                num_samplecount.Increment = 0;
                num_samplecount.ReadOnly = true;
                num_samplecount.Enabled = false;
                string color = "white";

                // Old curves are dropped and new ones are built over empty RollingPointPairLists
                // of RollingBufferSize points, so each run plots from scratch and the oldest
                // points roll off once that many have arrived.
                zedGraph_Module.GraphPane.CurveList.Clear();
                zedGraph_Phase.GraphPane.CurveList.Clear();
                RollingPointPairList dataMod = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList dataPha = new RollingPointPairList(RollingBufferSize);

                Line_Module = DataXYPane_Module.AddCurve("",
                  dataMod, Color.Coral, SymbolType.None);

                Line_Phase = DataXYPane_Phase.AddCurve("",
                    dataPha, Color.Blue, SymbolType.None);

                Line_Module.Line.Width = line_width;
                Line_Phase.Line.Width = line_width;
                // Grid lines are switched on only when the SHOW_GRAPH_GRID setting equals
                // "DISABLE"; any other value or a missing key leaves them as they were.
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    //GRID Lines

                    DataXYPane_Module.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_Module.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_Module.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_Phase.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_Phase.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_Phase.XAxis.MinorGrid.IsVisible = true;
                }
                // Both panes get the same tic, fill and scale settings. The Y limits are
                // automatic, so the range follows the incoming values.
                DataXYPane_Module.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_Module.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_Module.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_Module.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_Module.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_Module.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_Module.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_Module.YAxisList[0].MinorTic.IsAllTics = true;
                DataXYPane_Module.Chart.Fill = new Fill(Color.FromName(color), Color.FromName(color), 50F);


                DataXYPane_Module.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                DataXYPane_Module.YAxis.Scale.MaxAuto = true;
                DataXYPane_Module.YAxis.Scale.MinAuto = true;

                DataXYPane_Phase.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_Phase.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_Phase.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_Phase.XAxis.MinorTic.IsOpposite = false;

                DataXYPane_Phase.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_Phase.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_Phase.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_Phase.YAxisList[0].MinorTic.IsAllTics = true;
                DataXYPane_Phase.Chart.Fill = new Fill(Color.FromName(color), Color.FromName(color), 50F);


                DataXYPane_Phase.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                DataXYPane_Phase.YAxis.Scale.MaxAuto = true;
                DataXYPane_Phase.YAxis.Scale.MinAuto = true;
                Line_Module.Symbol.Fill = new Fill(Color.Bisque, false);
                Line_Phase.Symbol.Fill = new Fill(Color.Bisque, false);

                // AxisChange recomputes the axis ranges now that the new curves and scale settings
                // are in place.
                zedGraph_Module.AxisChange();
                zedGraph_Phase.AxisChange();

                // The text colour of tb_freq picks between pushing the entered frequency and
                // reading back the current one; btn_apply_Click is called directly with null
                // sender and arguments.
                if (tb_freq.ForeColor == Color.Red)
                {
                    // apply will be clicked
                    btn_apply_Click(null, null);
                }
                else
                {
                    // read from the uart TX1, TX0 registers to update the current BCM sweep frequency
                    ReadFrequency();
                }

                // The profile fields stay locked while streaming because Get_FFM reads them on
                // every result.
                tb_participant_id.Enabled = false;
                tb_age.Enabled = false;
                cmb_gender.Enabled = false;
                tb_weight.Enabled = false;
                tb_height.Enabled = false;
                tb_height_ft.Enabled = false;
                tb_height_inch.Enabled = false;
                cmb_athletic.Enabled = false;
                cmb_measure.Enabled = false;
                cmb_ethnicity.Enabled = false;
                pb_info.Visible = true;

                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                m_driverclass.Start_RawData();
                // is_play_started tells OnClickStop whether there are curves to clear, and
                // clearing m_Pause lets DataHandler plot.
                is_play_started = true;
                m_Pause = false;
                // The frequency combo is reset to index 2 here and again in OnClickStop.
                cmb_freq.SelectedIndex = 2;
                cmb_freq.Enabled = true;
            }
            catch (Exception ex)
            {
                MetroMessageBox.Show(this, "Exception:\n" + ex, "Error in start", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return base.OnClickStart(ref currentview);
        }


        #endregion
        #region OnClickStop
        protected override bool OnClickStop()
        {
            // Refuses to stop and returns false while sweep logging is checked on a live
            // connection that was not force-closed. Otherwise it stops power calculation, clears
            // the stability window, resets labels and error providers, unlocks the inputs, clears
            // the curves and stops both timers. It returns true even after an exception, which is
            // only written to the console.
            try
            {
                if ((!uarttransferclass.isForceClosed) && (uarttransferclass.Connection_Established) && (cb_SweepEnable.Checked))
                {
                    MetroMessageBox.Show(this, "Logging BCM frequency sweep in progress", "Please Wait", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                m_driverclass.m_currentview = DriverClass.CurrentView.BCM;
                PowerCalculationThreadStop();
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_adxl_playclicked)
                    Console.WriteLine("play starts..........");
                // Emptying mImpedanceList discards a partly filled 20-reading stability window, so
                // the next run starts a new one.
                mImpedanceList.Clear();
                toolStripProgressBar1.Visible = false;
                pb_info.Visible = false;
                cmb_freq.SelectedIndex = 2;
                m_driverclass.is_bcm_playclicked = false;
                time_Module = 0;
                time_Phase = 0;

                errorProvider_bmi.Clear();
                errorProvider_ffm.Clear();
                errorProvider_fm.Clear();
                cmb_dft.Enabled = true;
                cb_SweepEnable.Enabled = false;
                // The sweep box is disabled first and then unchecked, so the sweep cannot be
                // re-enabled until the next start.
                if (cb_SweepEnable.Checked)
                {
                    cb_SweepEnable.Checked = false;
                }
                ep_bmi_under.Clear();
                ep_bmi_healthy.Clear();
                ep_bmi_over.Clear();
                ep_bmi_obese.Clear();
                ep_fp_underfat.Clear();
                ep_fp_healthy.Clear();
                ep_fp_overfat.Clear();
                ep_fp_obese.Clear();
                lbl_sweep_timer.Visible = false;

                toolStripProgressBar1.Value = 0;
                lbl_ffm.Text = "--";
                lbl_fm.Text = "--";
                lbl_bmi.Text = "--";
                lbl_real.Text = "--";
                lbl_img.Text = "--";
                num_samplecount.ReadOnly = false;
                num_samplecount.Increment = 1;
                num_samplecount.Enabled = true;

                btn_save_profile.Enabled = false;
                tb_participant_id.Enabled = true;
                tb_age.Enabled = true;
                cmb_gender.Enabled = true;
                tb_weight.Enabled = true;
                tb_height.Enabled = true;
                tb_height_ft.Enabled = true;
                tb_height_inch.Enabled = true;
                cmb_athletic.Enabled = true;
                cmb_measure.Enabled = true;
                cmb_ethnicity.Enabled = true;
                // Curves are cleared and repainted only when a start got far enough to set
                // is_play_started.
                if (is_play_started == true)
                {
                    zedGraph_Module.GraphPane.CurveList.Clear();
                    zedGraph_Module.Invalidate();
                    zedGraph_Phase.GraphPane.CurveList.Clear();
                    zedGraph_Phase.Invalidate();
                }
                is_play_started = false;
                // Stopping both timers keeps pending ticks from blanking or flagging the result
                // labels after the run ends.
                timer.Stop();
                timer_fp.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ECG onclick stop\n" + ex);
            }
            return true;
        }

        #endregion
        #region DataHandler
        protected override bool DataHandler(DataPacketClass datapacket)
        {

            // Returns false only for the packet whose real and imaginary parts are both -1. Every
            // other case returns true, including a null packet and a caught exception.
            try
            {
                if (datapacket != null)
                {
                    double mod_var = 0;
                    double phase_var = 0;
                    double mod_results = 0;
                    double phase_results = 0;

                    IMPEDANCE_REAL = 0;
                    IMPEDANCE_IMG = 0;
                    BCM_TS = 0;
                    double tsVal = 0;
                    double imp = 0;
                    double angle = 0;
                    UInt16 impedanceStabilityBit = 0;
                    int imp_diff_Thresh = 6;
                    int min_samplecount = 5;
                    Module = 0;
                    Phase = 0;
                    if (datapacket.m_BCM_DATA.real == -1 && datapacket.m_BCM_DATA.imaginary == -1)
                    {

                        return false;
                    }
                    if (datapacket != null)
                    {
                        // Zero components are replaced by 1 before scaling. This keeps the sum of
                        // squares used as the admittance divisor from being zero.
                        if (datapacket.m_BCM_DATA.real == 0)
                        {
                            datapacket.m_BCM_DATA.real = 1;
                        }
                        if (datapacket.m_BCM_DATA.imaginary == 0)
                        {
                            datapacket.m_BCM_DATA.imaginary = 1;
                        }
                        // Both raw parts are divided by 1024; for example, a raw real value of
                        // 512000 becomes 500.
                        IMPEDANCE_REAL = datapacket.m_BCM_DATA.real / 1024;
                        IMPEDANCE_IMG = datapacket.m_BCM_DATA.imaginary / 1024;
                        BCM_TS = datapacket.m_BCM_DATA.timestamp;
                        // The index is cut to a byte. The value 0xFF makes
                        // Calculate_SweepFrequency return 50000 instead of a sweep point.
                        bcm_index = (byte)datapacket.m_BCM_DATA.index;

                        SweepFrequency = Calculate_SweepFrequency(bcm_index);

                        // Adds G_PMDateTimeTicks to the packet timestamp and divides by
                        // Freq_factor to get milliseconds after a fixed UTC epoch. Only the hour,
                        // minute and second are kept, while utcdate is taken from the local clock.
                        tsVal = G_PMDateTimeTicks + BCM_TS;
                        double tsMilliseconds = Convert.ToDouble((tsVal / Freq_factor));
                        previouspsticks_bcm = BCM_TS;
                        DateTime dt = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
                        dt = dt.AddMilliseconds(tsMilliseconds).ToUniversalTime();
                        utcdate = DateTime.Now.ToString("yyyy-MM-dd");
                        utctime = string.Format("{0:D2}:{1:D2}:{2:D2}", dt.Hour, dt.Minute, dt.Second);


                        if (IMPEDANCE_REAL != 0 || IMPEDANCE_IMG != 0)
                        {
                            R = IMPEDANCE_REAL;
                            X = IMPEDANCE_IMG;
                            // A real part strictly between 100 and 5000 counts as in range;
                            // anything else clears the window and resets stability.
                            if (IMPEDANCE_REAL > 100 && IMPEDANCE_REAL < 5000)
                            {
                                impedanceStabilityBit = 1;
                            }
                            else { impedanceStabilityBit = 0; }
                            double diffRealImpVal = 0;
                            if (impedanceStabilityBit == 1)
                            {
                                mImpedanceList.Add(IMPEDANCE_REAL);

                                // At 20 in-range readings, the first and last are compared and the
                                // window is emptied. For example, 500.0 and 503.5 differ by 3.5,
                                // which is under 6 and so counts as one steady window.
                                if (mImpedanceList.Count == 20)
                                {
                                    diffRealImpVal = Math.Abs(mImpedanceList.ElementAt(0) - (mImpedanceList.ElementAt(mImpedanceList.Count - 1)));
                                    mImpedanceList.Clear();
                                    if (diffRealImpVal < imp_diff_Thresh)
                                    {
                                        // BCM_STABLE becomes 1 from the fifth consecutive steady
                                        // window onward; a window differing by 6 or more resets
                                        // the count and the flag.
                                        if ((++g_samplecount) >= min_samplecount)
                                        {
                                            BCM_STABLE = 1;
                                        }
                                    }
                                    else
                                    {
                                        g_samplecount = 0;
                                        BCM_STABLE = 0;
                                    }
                                }
                            }
                            else
                            {
                                mImpedanceList.Clear();
                                g_samplecount = 0;
                                BCM_STABLE = 0;
                            }
                        }

                        #region Admittance Calculation
                        // Computes admittance as 1/Z: conductance R/(R²+X²) and susceptance
                        // −X/(R²+X²). For R=300 and X=−40 the divisor is 91600, giving about
                        // 0.003275 and 0.000437 with magnitude about 0.003304, which equals 1/|Z|.
                        mod_var = IMPEDANCE_REAL / ((IMPEDANCE_REAL * IMPEDANCE_REAL) + (IMPEDANCE_IMG * IMPEDANCE_IMG));
                        phase_var = -IMPEDANCE_IMG / ((IMPEDANCE_REAL * IMPEDANCE_REAL) + (IMPEDANCE_IMG * IMPEDANCE_IMG));
                        mod_results = Math.Sqrt((mod_var * mod_var) + (phase_var * phase_var));
                        phase_results = Math.Atan2(phase_var, mod_var);
                        // With the degree option checked, the radian angle is scaled by 180/3.14;
                        // for example, −0.1326 rad becomes about −7.60.
                        if (rb_degree.Checked)
                        {
                            phase_results = phase_results * (180 / 3.14);
                        }
                        #endregion

                        #region Impedance Calculation
                        // Impedance magnitude and angle come straight from R and X; for R=300 and
                        // X=−40 they are about 302.65 and −0.1326 rad.
                        imp = Math.Sqrt((IMPEDANCE_REAL * IMPEDANCE_REAL) + (IMPEDANCE_IMG * IMPEDANCE_IMG));
                        angle = Math.Atan2(IMPEDANCE_IMG, IMPEDANCE_REAL);
                        if (rb_degree.Checked)
                        {
                            angle = angle * (180 / 3.14);
                        }
                        #endregion
                        // The rb_Imp option decides whether the impedance pair or the admittance
                        // pair becomes Module and Phase for plotting.
                        if (rb_Imp.Checked)
                        {
                            Module = imp;
                            Phase = angle;
                        }
                        else
                        {
                            Module = mod_results;
                            Phase = phase_results;
                        }
                        // count wraps to 0 before writing once it reaches 10, so the four buffers
                        // receive indices 0 through 9 only.
                        if (count == 10)
                            count = 0;
                        R_buff[count] = R;
                        X_buff[count] = X;
                        mod[count] = Module;
                        phase[count] = Phase;
                        count++;
                        // The packet's raw BCM_DATA array is zeroed after its values have been
                        // copied into fields.
                        Array.Clear(datapacket.BCM_DATA, 0, datapacket.BCM_DATA.Length);
                        // While paused, plotting is skipped but stability and the ring buffers
                        // still update. When both values are zero, the handler sleeps 2 ms instead
                        // of plotting.
                        if (m_Pause == false)
                        {
                            if (Module != 0 || Phase != 0)
                            {
                                UpdateGraphView_BCM(Module, Phase, IMPEDANCE_REAL, IMPEDANCE_IMG, impedanceStabilityBit, BCM_STABLE, SweepFrequency);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(2);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return true;
        }
        #endregion

        //// Function for SWEEP FREQUENCY Calculation
        private double Calculate_SweepFrequency(byte gSweepIndex)
        {
            // Places sweep points evenly on a log scale:
            // SWEEP_START·10^(i·log10(STOP/START)/(POINTS−1)), rounded to two decimals. Index 0
            // gives SWEEP_START and index POINTS−1 gives SWEEP_STOP; for example, start 1000, stop
            // 100000 and 5 points put index 2 at 10000. An exception returns 0.
            double Fm;
            try
            {
                Fm = 0;
                if (gSweepIndex != 0xFF)
                {
                    Fm = SWEEP_START * (Math.Pow(10, ((gSweepIndex * (Math.Log10(SWEEP_STOP / SWEEP_START))) / (SWEEP_POINTS - 1))));
                    Fm = Math.Round(Fm, 2);

                    Console.WriteLine("" + Fm);
                }
                else { Fm = 50000; }



            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in calculate sweep frequency = " + e);
                return 0;

            }
            return Fm;
        }

        public void SetZeroCount_BCM_Info(UInt32 info)
        {
            // Stores info in Prev_HR_Info and, on the UI thread, shows one image for 0 and another
            // for 1. Any other value keeps the current image but still refreshes the box.
            try
            {
                this.Invoke((Action)(() =>
                {
                    Prev_HR_Info = info;
                    if (info == 0)
                    {
                        pb_info.Image = global::Analog.Views.BCM.Properties.Resources.ecgUnselected;
                    }
                    else if (info == 1)
                    {
                        pb_info.Image = global::Analog.Views.BCM.Properties.Resources.ecgSelected;
                    }
                    pb_info.Refresh();


                }));

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Fires every 5 seconds while Get_FFM keeps the timer running and always blanks the
            // FFM label. It counts ticks only when the BCM_COEFFICIENT setting equals the fixed
            // string below and the last stable and info flags are both 1. Every second such tick
            // resets ffm_ep and sets the FFM error: tick one leaves ffm_ep at 1, and tick two sets
            // the error.
            try
            {
                lbl_ffm.Text = "--";
                Console.WriteLine("TICK");
                if (ConfigurationManager.AppSettings["BCM_COEFFICIENT"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b78")
                {
                    if (bcm_stable == 1 && bcm_info == 1)
                    {
                        ffm_ep++;
                        if (ffm_ep == 2)
                        {
                            ffm_ep = 0;
                            errorProvider_ffm.SetError(lbl_ffm, "Invalid FFM: Please ensure the valid data entered in profile and BCM Co-efficient");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Timer_Tick_fp(object sender, EventArgs e)
        {
            // Works like Timer_Tick for fat percentage: it blanks the label, clears the four range
            // markers, and on every second counted tick resets fm_ep and sets the FP error.
            try
            {
                lbl_fm.Text = "--";
                ep_fp_underfat.Clear();
                ep_fp_healthy.Clear();
                ep_fp_overfat.Clear();
                ep_fp_obese.Clear();
                Console.WriteLine("TICK1");
                if (ConfigurationManager.AppSettings["BCM_COEFFICIENT"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b78")
                {
                    if (bcm_stable == 1 && bcm_info == 1)
                    {
                        fm_ep++;
                        if (fm_ep == 2)
                        {
                            fm_ep = 0;
                            errorProvider_fm.SetError(lbl_fm, "Invalid FP: Please ensure the valid data entered in profile and BCM Co-efficient");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void Get_FFM(uint BCM_Stable, uint BCM_Info)
        {
            // Runs on the UI thread through Invoke, so the caller waits until the labels are
            // updated. A parse failure anywhere inside is caught by the outer catch and written to
            // the console, leaving the labels from the previous call.
            try
            {
                this.Invoke((Action)(() =>
                {

                    configwindow = BCM_Config.Instance;

                    // Coefficients and profile values are parsed with the current culture; empty
                    // age, weight or height boxes count as 0.
                    double B0 = Convert.ToDouble(configwindow.b0);
                    double B1 = Convert.ToDouble(configwindow.b1);
                    double B2 = Convert.ToDouble(configwindow.b2);
                    double B3 = Convert.ToDouble(configwindow.b3);
                    double B4 = Convert.ToDouble(configwindow.b4);
                    double B5 = Convert.ToDouble(configwindow.b5);
                    double B6 = Convert.ToDouble(configwindow.b6);
                    double B7 = Convert.ToDouble(configwindow.b7);
                    string Str_age = tb_age.Text;
                    double age = 0;
                    if (Str_age != "")
                    {
                        age = Convert.ToDouble(Str_age);
                    }
                    string Str_weight = tb_weight.Text;
                    double weight = 0;
                    if (Str_weight != "")
                    {
                        weight = Convert.ToDouble(Str_weight);
                    }
                    // The flags are kept in fields so that the timer ticks can check the last
                    // reported state.
                    bcm_stable = BCM_Stable;
                    bcm_info = BCM_Info;
                    string Str_height = tb_height.Text;
                    double height = 0;
                    if (Str_height != "")
                    {
                        height = Convert.ToDouble(Str_height);
                    }
                    // The imperial option turns pounds into kg and feet plus inches into cm; for
                    // example, 154 lb and 5 ft 10 in give about 69.85 kg and 177.8 cm. If parsing
                    // fails after the weight step, weight stays in kg while height remains the
                    // tb_height value.
                    if (rb_imperial.Checked)
                    {
                        try
                        {
                            //kg
                            weight = weight / 2.2046;
                            //inch
                            long ft = Convert.ToInt32(tb_height_ft.Text);
                            double inch = Convert.ToDouble(tb_height_inch.Text);
                            double totalinch = (ft * 12) + inch;
                            //centimeter
                            height = totalinch * 2.54;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }

                    #region calculating FFM
                    // Fat-free mass is a linear sum of weight, age, height, height²/R, height²/X,
                    // R, X and a constant, with B0 through B7 as the factors. It uses the R and X
                    // stored by the latest packet.
                    double ffm = (B0 * weight) + (B1 * age) + (B2 * height) + (B3 * ((height * height) / R)) + (B4 * ((height * height) / X)) + (B5 * R) + (B6 * X) + B7;
                    // A stable reading with 0 < FFM < 100 is shown and its timer stopped.
                    // Otherwise the 5-second timer starts; the handler is removed before it is
                    // added so that repeated calls keep a single subscription. An unstable reading
                    // with info not 1 just shows "--".
                    if (BCM_Stable != 0)
                    {
                        if ((ffm < 100) && (ffm > 0))
                        {
                            lbl_ffm.Text = ffm.ToString("F2");
                            errorProvider_ffm.Clear();
                            timer.Stop();
                        }
                        else
                        {
                            timer.Interval = 5000;
                            timer.Start();
                            timer.Tick -= new System.EventHandler(Timer_Tick);
                            timer.Tick += new System.EventHandler(Timer_Tick);
                        }
                    }
                    else 
                    {
                        if(BCM_Info == 1)
                        {
                            timer.Interval = 5000;
                            timer.Start();
                            timer.Tick -= new System.EventHandler(Timer_Tick);
                            timer.Tick += new System.EventHandler(Timer_Tick);
                        }
                        else
                        {
                            lbl_ffm.Text = "--";
                        }
                       
                    }
                    #endregion

                    #region calculating FM
                    // Fat percentage is 100·(weight−FFM)/weight; for example, weight 70 and FFM 56
                    // give 20.00. It is computed even when FFM was out of range and follows the
                    // same range and timer pattern with timer_fp.
                    double fm = (100 * (weight - ffm) / weight );
                    if (BCM_Stable != 0)
                    {
                        if ((fm < 100) && (fm > 0))
                        {
                            lbl_fm.Text = fm.ToString("F2");
                            errorProvider_fm.Clear();

                            int age_factor = 0;

                            if ((age >= 20) && (age <= 39))
                                age_factor = 1;
                            else if ((age >= 40) && (age <= 59))
                                age_factor = 2;
                            else if ((age >= 60) && (age <= 79))
                                age_factor = 3;

                            timer_fp.Stop();
                        }
                        else
                        {
                            timer_fp.Interval = 5000;
                            timer_fp.Start();
                            timer_fp.Tick -= new System.EventHandler(Timer_Tick_fp);
                            timer_fp.Tick += new System.EventHandler(Timer_Tick_fp);
                        }
                    }
                    else
                    {
                        if (BCM_Info == 1)
                        {
                            timer_fp.Interval = 5000;
                            timer_fp.Start();
                            timer_fp.Tick -= new System.EventHandler(Timer_Tick_fp);
                            timer_fp.Tick += new System.EventHandler(Timer_Tick_fp);
                        }
                        else
                        {
                            lbl_fm.Text = "--";
                            ep_fp_underfat.Clear();
                            ep_fp_healthy.Clear();
                            ep_fp_overfat.Clear();
                            ep_fp_obese.Clear();
                        }
                        
                    }
                    #endregion
                    #region calculating BMI
                    // BMI uses kg and cm and does not depend on stability: 70 kg and 177.8 cm give
                    // about 22.14. A zero weight or height falls outside 0 to 100 and is shown as
                    // "Invalid".
                    double bmi = (weight / ((height / 100) * (height / 100)));
                    if ((bmi < 100) && (bmi > 0))
                    {
                        lbl_bmi.Text = bmi.ToString("F2");
                        errorProvider_bmi.Clear();
                    }
                    else
                    {
                        errorProvider_bmi.SetError(lbl_bmi, "Invalid BMI: Please ensure the valid data entered in profile");
                        lbl_bmi.Text = "Invalid";
                        ep_bmi_under.Clear();
                        ep_bmi_healthy.Clear();
                        ep_bmi_over.Clear();
                        ep_bmi_obese.Clear();
                    }
                    #endregion
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void Get_Real_Img(double r, double i)
        {
            // Shows the given resistance and reactance with two decimals on the UI thread.
            try
            {
                this.Invoke((Action)(() =>
                {
                    lbl_real.Text = r.ToString("F2");
                    lbl_img.Text = i.ToString("F2");
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        protected override void LogControl(bool status)
        {
            // Stores the logging state for the base view and passes it on to BCM_logging.
            isLogEnabled = status;
            BCM_logging(status);
        }

        public void Reset_Values()
        {
            // On the UI thread, blanks the FFM and fat percentage labels and disables saving the
            // profile; BMI and the error markers are left as they are.
            try
            {
                this.Invoke((Action)(() =>
                {
                    lbl_ffm.Text = "--";
                    lbl_fm.Text = "--";
                    btn_save_profile.Enabled = false;
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        protected override void GraphRedraw()
        {
            // Recomputes the axis ranges of both panes and then schedules their repaint.
            zedGraph_Module.AxisChange();
            zedGraph_Module.Invalidate();
            zedGraph_Phase.AxisChange();
            zedGraph_Phase.Invalidate();
        }
    }
}

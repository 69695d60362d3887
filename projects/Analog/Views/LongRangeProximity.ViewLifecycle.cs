/*
 * Manages the long-range proximity view through its lifetime: opening it, showing it again after a
 * reconnect, closing and destroying it, and starting a capture run. CreateView refuses to open
 * while another sensor view is open. If it proceeds, it records this view as the current one in
 * the shared m_driverclass and uarttransferclass state and selects slot A or slot B from the radio
 * buttons. OnClickStart checks the threshold text boxes, rebuilds the three ZedGraph panes and
 * reapplies the slot selection. It then starts raw data streaming and the high-level window's
 * timer before handing off to the base class. OnClosing and DestroyView undo the open flags and
 * hide the helper windows this view uses.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;
using MetroFramework;
using Analog.Register;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using Analog.DriverClasses;

namespace Analog.Views
{
    public partial class LongRangeProximity : TemplateViewClass, IViewsInterface
    {
        #region Interface components

        /// <summary>
        /// Reported as an external view; the only value this property ever returns.
        /// </summary>
        public ViewType GetViewType { get { return ViewType.EXTERNAL; } }

        public string GetName { get { return m_viewName; } }

        public ClosingView ClosingDelegate { get { return m_closingDelegate; } set { m_closingDelegate = value; } }

        protected override bool OnClosing()
        {
            // The closing delegate is told first, with this view's name, before any helper window
            // is hidden or any driver flag is cleared.
            if (m_closingDelegate != null)
            { m_closingDelegate.Invoke(m_viewName); }
            // The shared statistics window is hidden and then closed, so it goes away together
            // with this view.
            if (Stats != null)
            {
                Stats.Hide();
                Stats.Close();
            }
            // The calibration window is only hidden, not closed. Its open flag is cleared so
            // driver code no longer treats it as open.
            if (m_calibration != null)
            {
                m_calibration.Hide();
                m_driverclass.is_calibrationopen = false;
            }
            if (m_TestCommand != null)
            {
                // The sandbox is switched off before the test command window is hidden. The window
                // is not closed, and its open flag is cleared.
                m_TestCommand.SandBox_Off();
                m_TestCommand.Hide();
                m_driverclass.is_testcommandopen = false;
            }
            return true;
        }

        public ViewsMEFHandler ViewHandler { get { return m_viewsHandler; } set { m_viewsHandler = value; } }

        public void Update(object obj)
        {
            // Convert.ToBoolean turns a null argument into false. A string that is not "True" or
            // "False" throws here instead.
            bool f = Convert.ToBoolean(obj);
            if (f)
            {
                // The view is shown only when the flag is true and the device has reconnected.
                // This method never hides the view.
                if (uarttransferclass.is_reconnect_device == true)
                {
                    this.Visible = true;
                }
            }
        }

        #endregion
        #region ViewAPIs

        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            // The shared high-level window is taken first, because OnClickStart later reads its
            // slot-change flag and starts its timer.
            highlevelwindow_LRP = HighLevel.Instance;
            // Opening is refused while any of these four views is open. In that case a warning is
            // shown and false is returned before any shared state changes.
            if (m_driverclass.is_adpdopen || m_driverclass.is_angleopen || m_driverclass.is_gestureopen || m_driverclass.is_smokeopen)
            {
                MetroMessageBox.Show(this, "ADPD/ANGLE/GESTURE/SMOKE View Device should be closed", "Incompatible view",
                                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The statistics window is fetched only once and then reused by later opens.
            if (Stats == null)
            {
                Stats = Statistics.Instance;
            }
            Cursor.Current = Cursors.WaitCursor;
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY;
            m_driverclass.m_currentview = DriverClass.CurrentView.LRP;
            btProxiXYI2.BackColor = Color.Orange;
            btProxiXYI1.BackColor = Color.Orange;
            // A null register object ends the open with false, after the application type, current
            // view and button colours above have already been set.
            if (rc == null)
                return false;

            if (owner != null)
                Owner = owner;

            // Register XML is loaded only while the shared flag is false. On failure the flag
            // stays false, so the next open tries again. The register view is refreshed whether or
            // not loading succeeded.
            if (!uarttransferclass.is_xmlinitialized)
            {
                if (!initXMLRegData())
                {
                    MetroMessageBox.Show(this, "Register Load Failed");
                }
                else
                    uarttransferclass.is_xmlinitialized = true;

                m_rc.UpdateRegisterView("All", true);
            }
            // The power calculation thread is started here and again in OnClickStart.
            PowerCalculationThreadStart();
            m_driverclass.is_adpdopen = true;
            m_driverclass.is_lrpopen = true;

            // Each radio button turns on all channels of its own slot and turns off every channel
            // of the other slot. The statistics window is then refreshed and its data reset, so no
            // earlier results remain.
            if (radioButton1.Checked == true)
            {
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
                uarttransferclass.is_chSum_Achecked = true;
                uarttransferclass.is_SlotA_checked = true;
                uarttransferclass.is_ch1_Bchecked = false;
                uarttransferclass.is_ch2_Bchecked = false;
                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_chSum_Bchecked = false;
                uarttransferclass.is_SlotB_checked = false;

                Stats.UI_Update();
                Stats.ResetData();

            }

            if (radioButton2.Checked == true)
            {
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
                uarttransferclass.is_chSum_Bchecked = true;
                uarttransferclass.is_SlotB_checked = true;
                uarttransferclass.is_ch1_Achecked = false;
                uarttransferclass.is_ch2_Achecked = false;
                uarttransferclass.is_ch3_Achecked = false;
                uarttransferclass.is_ch4_Achecked = false;
                uarttransferclass.is_chSum_Achecked = false;
                uarttransferclass.is_SlotA_checked = false;

                Stats.UI_Update();
                Stats.ResetData();

            }
            // The second if/else runs after the first and overwrites its result, so radioButton2
            // decides the final modes. If neither button is checked, the second else leaves slot A
            // in 4CH_16 mode and slot B off.
            if (radioButton1.Checked == true)
            {
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }
            else
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
            }
            if (radioButton2.Checked == true)
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
            }
            else
            {
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }

            // The high-level flag is cleared before set_slot pushes the chosen slot modes, and
            // before the channel config queue is emptied.
            is_highlevelopen = false;
            uarttransferclass.set_slot();
            clear_ccqueue();
            toolStripChannelConfig.Enabled = false;
            toolStripChannelConfig.Visible = false;
            System.Threading.Thread.Sleep(1);
            Stats.UI_Update();
            tableLayoutPanel1.Select();
            base.Show();
            btn_Opr_selection.Visible = false;
            Cursor.Current = Cursors.Default;

            return true;
        }
        /// <summary>
        /// Shuts the device down first and then clears the LRP open flag. The final flag is stored
        /// for later use and true is always returned.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            ShutDownDevice();
            toolStripChannelConfig.Enabled = false;
            m_finalDestroy = final;
            toolStripChannelConfig.Enabled = false;
            toolStripChannelConfig.Visible = false;
            m_driverclass.is_lrpopen = false;
            return true;
        }

        #endregion


        #region AppStart/stop
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                // Empty text or a lone minus sign is caught here, because Int32.Parse would throw
                // on either. Any other text that is not an integer throws below and ends up in the
                // FormatException catch block, which stops the start.
                if (tbProxiTH1Off.Text == "" || tbProxiTH2Off.Text == "" || tbProxiTH1On.Text == "" || tbProxiTH2On.Text == "" ||
                    tbProxiTH1Off.Text == "-" || tbProxiTH2Off.Text == "-" || tbProxiTH1On.Text == "-" || tbProxiTH2On.Text == "-")
                {
                    MetroMessageBox.Show(this, "Please Enter the Valid Values in ON/OFF");
                    return false;
                }

                // A threshold pair with On below Off only triggers a warning box. Execution
                // continues, so the start proceeds with those values.
                if (tbProxiTH1On.Text != "" && tbProxiTH1Off.Text != "")
                {
                    if (Int32.Parse(tbProxiTH1On.Text) < Int32.Parse(tbProxiTH1Off.Text))
                    {
                        MetroMessageBox.Show(this, "Threshold On1 should be Greater than Threshold Off1 \n Please Correct the Value");
                    }
                }

                if (tbProxiTH2On.Text != "" && tbProxiTH2Off.Text != "")
                {
                    if (Int32.Parse(tbProxiTH2On.Text) < Int32.Parse(tbProxiTH2Off.Text))
                    {
                        MetroMessageBox.Show(this, "Threshold On2 should be Greater than Threshold Off2 \n Please Correct the Value");
                    }
                }
                // Each NumericUpDown gets its Text reset to its Value whenever the two differ. The
                // displayed text then matches the Value that is later used for the fixed axis
                // limits.
                if (nupMRP_intensityMinScale.Text == "" || nupMRP_intensityMinScale.Text != nupMRP_intensityMinScale.Value.ToString())
                {
                    nupMRP_intensityMinScale.Text = nupMRP_intensityMinScale.Value.ToString();
                }
                if (nupMRP_intensityMaxScale.Text == "" || nupMRP_intensityMaxScale.Text != nupMRP_intensityMaxScale.Value.ToString())
                {
                    nupMRP_intensityMaxScale.Text = nupMRP_intensityMaxScale.Value.ToString();
                }
                if (nupMRP_di_dtMinScale.Text == "" || nupMRP_di_dtMinScale.Text != nupMRP_di_dtMinScale.Value.ToString())
                {
                    nupMRP_di_dtMinScale.Text = nupMRP_di_dtMinScale.Value.ToString();
                }
                if (nupMRP_di_dtMaxScale.Text == "" || nupMRP_di_dtMaxScale.Text != nupMRP_di_dtMaxScale.Value.ToString())
                {
                    nupMRP_di_dtMaxScale.Text = nupMRP_di_dtMaxScale.Value.ToString();
                }
                if (nupMRP_mincorrected.Text == "" || nupMRP_mincorrected.Text != nupMRP_mincorrected.Value.ToString())
                {
                    nupMRP_mincorrected.Text = nupMRP_mincorrected.Value.ToString();
                }

                // This point is reached only after validation passes. The application type,
                // current view and open flags are set before any graph work starts.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY;
                currentview = DriverClass.CurrentView.LRP;

                m_driverclass.is_lrp_playclicked = true;
                m_driverclass.is_lrpopen = true;
                m_driverclass.is_adpdopen = true;
                gb_SlotSelect.Enabled = false;
                // Slots are reapplied only when the high-level window changed the slot mode or
                // setslot_ctr is set. Both flags are cleared afterwards, so the next start skips
                // this unless they are raised again.
                if (highlevelwindow_LRP.is_slotmode_change || uarttransferclass.setslot_ctr)
                {
                    uarttransferclass.set_slot();
                    highlevelwindow_LRP.is_slotmode_change = false;
                    uarttransferclass.setslot_ctr = false;
                }
                is_play_started = true;
                m_Pause = false;

                // The sample count controls are locked for the whole run, because the XY buffer
                // size below is read from num_samplecount when the run starts.
                msample.Enabled = false;
                num_samplecount.Enabled = false;

                zedGraphMRP_XY.GraphPane.CurveList.Clear();
                mrpXYPane = zedGraphMRP_XY.GraphPane;
                mrpXYPane.Title.Text = "Y Ratio vs X Ratio";
                mrpXYPane.Title.FontSpec.Size = 25;
                mrpXYPane.XAxis.Title.Text = "X Data";
                mrpXYPane.XAxis.Title.FontSpec.Size = 25;
                mrpXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                mrpXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                mrpXYPane.Title.FontSpec.FontColor = Color.SteelBlue;
                mrpXYPane.XAxis.Scale.FontSpec.Size = 18;
                mrpXYPane.YAxis.Scale.FontSpec.Size = 18;
                mrpXYPane.XAxis.Scale.FontSpec.FontColor = Color.Black;
                mrpXYPane.YAxis.Scale.FontSpec.FontColor = Color.Black;
                mrpXYPane.YAxis.Title.Text = "Y Data";
                mrpXYPane.YAxis.Title.FontSpec.Size = 25;

                // The time-plot buffers hold twice mvsample points. For example, mvsample = 250
                // gives 500 points for both intensity and di/dt, while the XY plot keeps
                // num_samplecount points.
                RollingBufferSize = mvsample * 2;
                mrpXYRollingBufferSize = (int)num_samplecount.Value;
                mrpITRollingBufferSize = RollingBufferSize;
                mrpDIDTRollingBufferSize = RollingBufferSize;
                PowerCalculationThreadStart();
            }
            catch (FormatException)
            {
                // Any threshold that is not an integer ends the start here with false, before any
                // graph is rebuilt.
                MetroMessageBox.Show(this, "Please Enter the Valid Values in ON/OFF");
                return false;
            }
            catch
            {
                // Any other exception falls back to the time-plot buffer sizes and shows a
                // message. Execution then continues, so graph setup and streaming below still run.
                mrpITRollingBufferSize = RollingBufferSize;
                mrpDIDTRollingBufferSize = RollingBufferSize;
                MetroMessageBox.Show(this, "Target board is not connected Properly");
            }

            // The XY curve gets a fresh rolling list of mrpXYRollingBufferSize points. When the
            // list is full, each new point replaces the oldest one, and CurveList.Clear above
            // keeps just this one curve.
            RollingPointPairList qs = new RollingPointPairList(mrpXYRollingBufferSize);
            mrp_xyLine = mrpXYPane.AddCurve("", qs, System.Drawing.Color.PowderBlue, SymbolType.Circle);
            mrp_xyLine.Symbol.Fill = new Fill(Color.White, true);
            mrp_xyLine.Symbol.Size = 9;

            mrpXYPane.XAxis.Scale.FontSpec.IsBold = true;
            mrpXYPane.YAxis.Scale.FontSpec.IsBold = true;
            mrpXYPane.YAxisList[0].MajorTic.IsOpposite = false;
            mrpXYPane.YAxisList[0].MinorTic.IsOpposite = false;
            mrpXYPane.XAxis.MajorTic.IsOpposite = false;
            mrpXYPane.XAxis.MinorTic.IsOpposite = false;

            mrpXYPane.XAxis.MinorTic.IsAllTics = false;
            mrpXYPane.XAxis.MajorTic.IsAllTics = false;
            mrpXYPane.YAxisList[0].MajorTic.IsAllTics = false;
            mrpXYPane.YAxisList[0].MinorTic.IsAllTics = false;

            string strColor = "white";

            mrpXYPane.Chart.Fill = new Fill(Color.FromName(strColor), Color.FromName(strColor), 50F);
            mrpXYPane.Fill = new Fill(Color.White, System.Drawing.Color.White, 45F);
            // Tell ZedGraph to refigure the axes since the data have changed
            zedGraphMRP_XY.AxisChange();

            zedGraphMRP_It.GraphPane.CurveList.Clear();
            mrptimePane = zedGraphMRP_It.GraphPane;
            mrptimePane.Title.Text = "Intensity";
            mrptimePane.Title.FontSpec.Size = 25;
            mrptimePane.XAxis.Title.Text = "Time";
            mrptimePane.XAxis.Title.FontSpec.Size = 25;
            mrptimePane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            mrptimePane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            mrptimePane.Title.FontSpec.FontColor = Color.CadetBlue;
            mrptimePane.XAxis.Scale.FontSpec.Size = 18;
            mrptimePane.YAxis.Scale.FontSpec.Size = 18;
            mrptimePane.XAxis.Scale.FontSpec.FontColor = Color.Black;
            mrptimePane.YAxis.Scale.FontSpec.FontColor = Color.Black;
            mrptimePane.YAxis.Title.Text = "I Value";
            mrptimePane.YAxis.Title.FontSpec.Size = 25;
            // The intensity curve gets its own rolling list sized to mrpITRollingBufferSize. It is
            // drawn as a plain line with no symbols.
            RollingPointPairList PDRollingPointPairList = new RollingPointPairList(mrpITRollingBufferSize);
            mrp_timeLine = mrptimePane.AddCurve("", PDRollingPointPairList, System.Drawing.Color.Blue, SymbolType.None);//For first timeline
            mrptimePane.YAxisList[0].MajorTic.IsOpposite = false;
            mrptimePane.YAxisList[0].MinorTic.IsOpposite = false;
            mrptimePane.XAxis.MajorTic.IsOpposite = false;
            mrptimePane.XAxis.MinorTic.IsOpposite = false;
            mrptimePane.XAxis.Scale.FontSpec.IsBold = true;
            mrptimePane.YAxis.Scale.FontSpec.IsBold = true;
            mrptimePane.XAxis.MinorTic.IsAllTics = false;
            mrptimePane.XAxis.MajorTic.IsAllTics = false;
            mrptimePane.YAxisList[0].MajorTic.IsAllTics = false;
            mrptimePane.YAxisList[0].MinorTic.IsAllTics = false;

            mrp_timeLine.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            mrp_timeLine.Line.Width = 3;

            mrptimePane.Chart.Fill = new Fill(Color.FromName(strColor), Color.FromName(strColor), 50F);
            mrptimePane.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45F);
            // Tell ZedGraph to refigure the axes since the data have changed
            zedGraphMRP_It.AxisChange();

            zedGraphMRP_didt.GraphPane.CurveList.Clear();
            mrpdtimePane = zedGraphMRP_didt.GraphPane;
            mrpdtimePane.Title.Text = "di/dt";
            mrpdtimePane.Title.FontSpec.Size = 25;
            mrpdtimePane.XAxis.Title.Text = "Time";
            mrpdtimePane.XAxis.Title.FontSpec.Size = 25;
            mrpdtimePane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            mrpdtimePane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            mrpdtimePane.Title.FontSpec.FontColor = Color.CadetBlue;
            mrpdtimePane.XAxis.Scale.FontSpec.Size = 18;
            mrpdtimePane.YAxis.Scale.FontSpec.Size = 18;
            mrpdtimePane.XAxis.Scale.FontSpec.FontColor = Color.Black;
            mrpdtimePane.YAxis.Scale.FontSpec.FontColor = Color.Black;
            mrpdtimePane.YAxis.Title.Text = "di/dt";
            mrpdtimePane.YAxis.Title.FontSpec.Size = 25;
            // The di/dt curve gets a rolling list sized to mrpDIDTRollingBufferSize and uses the
            // same line style as the intensity curve.
            RollingPointPairList PDdtimeRollingPointPairList = new RollingPointPairList(mrpDIDTRollingBufferSize);
            mrp_dtimeLine = mrpdtimePane.AddCurve("", PDdtimeRollingPointPairList, System.Drawing.Color.Blue, SymbolType.None);
            mrp_dtimeLine.Line.Width = 3;
            mrpdtimePane.YAxisList[0].MajorTic.IsOpposite = false;
            mrpdtimePane.YAxisList[0].MinorTic.IsOpposite = false;
            mrpdtimePane.XAxis.MajorTic.IsOpposite = false;
            mrpdtimePane.XAxis.MinorTic.IsOpposite = false;

            mrpdtimePane.XAxis.MinorTic.IsAllTics = false;
            mrpdtimePane.XAxis.MajorTic.IsAllTics = false;
            mrpdtimePane.YAxisList[0].MajorTic.IsAllTics = false;
            mrpdtimePane.YAxisList[0].MinorTic.IsAllTics = false;

            mrpdtimePane.XAxis.Scale.FontSpec.IsBold = true;
            mrpdtimePane.YAxis.Scale.FontSpec.IsBold = true;
            mrp_dtimeLine.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);

            mrpdtimePane.Chart.Fill = new Fill(Color.FromName(strColor), Color.FromName(strColor), 50F);
            mrpdtimePane.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45F);
            // Tell ZedGraph to refigure the axes since the data have changed
            zedGraphMRP_didt.AxisChange();

            // When auto scale is unchecked, the intensity Y axis is fixed to the two NumericUpDown
            // values checked earlier. Otherwise ZedGraph works out both limits itself.
            if (chkbMRP_IntensityverticalAutoScale.Checked == false)
            {
                mrptimePane.YAxis.Scale.Min = Convert.ToDouble(nupMRP_intensityMinScale.Value);
                mrptimePane.YAxis.Scale.Max = Convert.ToDouble(nupMRP_intensityMaxScale.Value);
            }
            else
            {
                mrptimePane.YAxis.Scale.MaxAuto = true;
                mrptimePane.YAxis.Scale.MinAuto = true;
            }

            if (chkbMRPdi_dt_verticalAutoScale.Checked == false)
            {
                mrpdtimePane.YAxis.Scale.Min = Convert.ToDouble(nupMRP_di_dtMinScale.Value);
                mrpdtimePane.YAxis.Scale.Max = Convert.ToDouble(nupMRP_di_dtMaxScale.Value);
            }
            else
            {
                mrpdtimePane.YAxis.Scale.MaxAuto = true;
                mrpdtimePane.YAxis.Scale.MinAuto = true;
            }

            {
                // The XY plot always starts with square, symmetric axes. For example,
                // m_xyRangeDefault = 2 gives -2 to 2 on both X and Y.
                mrpXYPane.YAxis.Scale.Min = -m_xyRangeDefault;
                mrpXYPane.YAxis.Scale.Max = m_xyRangeDefault;
                mrpXYPane.XAxis.Scale.Min = -m_xyRangeDefault;
                mrpXYPane.XAxis.Scale.Max = m_xyRangeDefault;
            }

            // dIBuffer is emptied on each start, so it begins the run with no stored values.
            dIBuffer.Clear();

            zedGraphMRP_XY.Invalidate();
            zedGraphMRP_It.Invalidate();
            zedGraphMRP_didt.Invalidate();

            // The slot modes and channel flags are set again here in the same order as in
            // CreateView, so the radio buttons checked at Start decide the final state.
            if (radioButton1.Checked == true)
            {
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }
            else
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
            }
            if (radioButton2.Checked == true)
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
            }
            else
            {
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }
            if (radioButton1.Checked == true)
            {
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
                uarttransferclass.is_chSum_Achecked = true;
                uarttransferclass.is_SlotA_checked = true;
                uarttransferclass.is_ch1_Bchecked = false;
                uarttransferclass.is_ch2_Bchecked = false;
                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_chSum_Bchecked = false;
                uarttransferclass.is_SlotB_checked = false;
                Stats.UI_Update();
            }

            if (radioButton2.Checked == true)
            {
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
                uarttransferclass.is_chSum_Bchecked = true;
                uarttransferclass.is_SlotB_checked = true;
                uarttransferclass.is_ch1_Achecked = false;
                uarttransferclass.is_ch2_Achecked = false;
                uarttransferclass.is_ch3_Achecked = false;
                uarttransferclass.is_ch4_Achecked = false;
                uarttransferclass.is_chSum_Achecked = false;
                uarttransferclass.is_SlotA_checked = false;
                Stats.UI_Update();
            }
            // Streaming starts only after the graphs and slot state are ready. The high-level
            // timer and its ODR measurement are then restarted for this run.
            m_driverclass.Start_RawData();
            highlevelwindow_LRP.timer1.Start();
            highlevelwindow_LRP.Reset_ODRMeasurement();
            // The current sequence numbers of both slots are stored as the starting point for the
            // high-level window's counting.
            highlevelwindow_LRP.prev_seqN_A = uarttransferclass.SeqNum_A;
            highlevelwindow_LRP.prev_seqN_B = uarttransferclass.SeqNum_B;
            Stats.UI_Update();

            // The base class receives currentview, which was set to LRP above unless an exception
            // was raised before that assignment.
            return base.OnClickStart(ref currentview);
        }
        #endregion
    }
}

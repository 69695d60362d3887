/*
 * Event handlers for the long range proximity view. They open the high-level window, set the axis
 * limits of the XY, intensity and di/dt ZedGraph plots, and pick slot A or slot B mode on the
 * shared uarttransferclass object. They also check the sample count, min-corrected and proximity
 * threshold entries before storing them, and reset shared state when the view closes. Much of the
 * state is shared through flags on uarttransferclass and m_driverclass. is_formclosed_LRP is set
 * on close and read by the switch-view handlers, which then refresh the register view. The radio
 * handlers call into highlevelwindow_LRP, which the switch-view handlers in this file assign from
 * HighLevel.Instance.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Drawing;
using MetroFramework.Forms;
using System.Linq;
using ZedGraph;
using System.Drawing.Imaging;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Configuration;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Analog.DataClass;
using Analog.DriverClasses;
using Analog.Register;

namespace Analog.Views
{
    public partial class LongRangeProximity : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Marks the application type as long range proximity and takes the HighLevel singleton as
        /// the LRP high-level window. If the view was closed earlier, the register view and the
        /// window's controls are refreshed before the window is shown. The status strip text is
        /// then set back to "Playing" or blank, depending on is_play_started.
        /// </summary>
        private void btn_switchview_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY;
            this.highlevelwindow_LRP = HighLevel.Instance;
            ssTemplateViewText.Text = "Loading....";
            // Forces the "Loading...." text to paint now, because the Sleep below and the work
            // after it block the UI thread.
            ssTemplateView.Refresh();
            Thread.Sleep(500);
            Cursor.Current = Cursors.WaitCursor;
            if (uarttransferclass.is_formclosed_LRP)
            {
                this.m_rc.UpdateRegisterView("All", true);
                this.highlevelwindow_LRP.RefreshViewControl();
                // The flag is cleared only inside this branch, so the refresh runs once for each
                // close of the view.
                uarttransferclass.is_formclosed_LRP = false;
            }
            this.is_highlevelopen = true;
            this.highlevelwindow_LRP.Show();
            this.highlevelwindow_LRP.BringToFront();
            this.highlevelwindow_LRP.Highlevel_color_change();
            // Tells the transfer class that the ADPD high-level window is open.
            this.uarttransferclass.is_adpd_highlevel_opened = true;
            if (is_play_started)
            {
                ssTemplateViewText.Text = "Playing";
            }
            else
            {
                ssTemplateViewText.Text = "";
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The buffer size takes the new value before the range check, so a value outside 1 to 50
        /// is still stored. The check only shows a message.
        /// </summary>
        private void num_samplecount_ValueChanged(object sender, EventArgs e)
        {
            mrpXYRollingBufferSize = (int)num_samplecount.Value;
            if ((num_samplecount.Value > 50) || (num_samplecount.Value < 1))

                MetroMessageBox.Show(this, "Please enter a valid Sample Count ");
        }

        /// <summary>
        /// The half-range is the trackbar value as a fraction of its maximum. For example, Value 25
        /// with Maximum 100 gives 0.25, so both axes run from -0.25 to 0.25; Value 0 sets both
        /// limits to 0. No redraw is requested here, so the new limits show when the graph is next
        /// drawn.
        /// </summary>
        private void trbMRP_xyGraphRange_ValueChanged_1(object sender, EventArgs e)
        {
            // Get the current valye of the range
            double nextStepSize = (double)trbMRP_xyGraphRange.Value / (double)trbMRP_xyGraphRange.Maximum;
            // The plot goes from -X to X value...so multiply the next range by -1 for
            // the minimum value
            zedGraphMRP_XY.GraphPane.YAxis.Scale.Min = -nextStepSize;
            zedGraphMRP_XY.GraphPane.XAxis.Scale.Min = -nextStepSize;
            zedGraphMRP_XY.GraphPane.YAxis.Scale.Max = nextStepSize;
            zedGraphMRP_XY.GraphPane.XAxis.Scale.Max = nextStepSize;

        }

        /// <summary>
        /// When auto scale is unchecked, the min/max boxes are enabled and the intensity Y axis is
        /// fixed to their current values. When it is checked, the boxes are disabled and ZedGraph
        /// picks both limits.
        /// </summary>
        private void chkbMRP_IntensityverticalAutoScale_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkbMRP_IntensityverticalAutoScale.Checked == false)
            {
                this.nupMRP_intensityMaxScale.Enabled = true;
                this.nupMRP_intensityMinScale.Enabled = true;
            }
            else
            {
                this.nupMRP_intensityMaxScale.Enabled = false;
                this.nupMRP_intensityMinScale.Enabled = false;
            }

            if (this.chkbMRP_IntensityverticalAutoScale.Checked == false)
            {
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.MaxAuto = false;
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.MinAuto = false;
                // Takes the limits from the boxes at the moment autoscale is turned off. After
                // that, the ValueChanged handlers keep the axis in step with the boxes.
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_intensityMinScale.Value);
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_intensityMaxScale.Value);
            }
            else
            {
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.MaxAuto = true;
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.MinAuto = true;
            }

        }

        /// <summary>
        /// flag_cbZeroOffset holds the checkbox state for code that reads it elsewhere in the
        /// class.
        /// </summary>
        private void chkbMRPzeroOffset_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkbMRPzeroOffset.Checked == true)
            {
                flag_cbZeroOffset = true;
            }
            else
            {
                flag_cbZeroOffset = false;
            }
        }

        /// <summary>
        /// Same logic as the intensity autoscale handler, but for the di/dt plot and its own
        /// min/max boxes.
        /// </summary>
        private void chkbMRPdi_dt_verticalAutoScale_CheckedChanged_1(object sender, EventArgs e)
        {
            if (this.chkbMRPdi_dt_verticalAutoScale.Checked == false)
            {
                this.nupMRP_di_dtMinScale.Enabled = true;
                this.nupMRP_di_dtMaxScale.Enabled = true;
            }
            else
            {
                this.nupMRP_di_dtMinScale.Enabled = false;
                this.nupMRP_di_dtMaxScale.Enabled = false;
            }

            if (this.chkbMRPdi_dt_verticalAutoScale.Checked == false)
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MaxAuto = false;
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MinAuto = false;
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }
            else
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MaxAuto = true;
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MinAuto = true;
            }
        }

        /// <summary>
        /// Writes both limits whenever either box changes, so the axis always matches the pair. The
        /// null check skips the update if a ValueChanged fires while either box field is still
        /// unassigned.
        /// </summary>
        private void nupMRP_intensityMinScale_ValueChanged_1(object sender, EventArgs e)
        {
            if ((nupMRP_intensityMinScale != null) && (nupMRP_intensityMaxScale != null))
            {
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_intensityMinScale.Value);
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_intensityMaxScale.Value);
            }

        }

        /// <summary>
        /// Same update as the min handler, so a change to either box applies both limits.
        /// </summary>
        private void nupMRP_intensityMaxScale_ValueChanged_1(object sender, EventArgs e)
        {
            if ((nupMRP_intensityMinScale != null) && (nupMRP_intensityMaxScale != null))
            {
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_intensityMinScale.Value);
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_intensityMaxScale.Value);
            }

        }

        /// <summary>
        /// di/dt version of the paired-limit update, with the same null check on both boxes.
        /// </summary>
        private void nupMRP_di_dtMinScale_ValueChanged_1(object sender, EventArgs e)
        {

            if ((nupMRP_di_dtMinScale != null) && (nupMRP_di_dtMaxScale != null))
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }

        }

        /// <summary>
        /// Applies both di/dt limits when the max box changes.
        /// </summary>
        private void nupMRP_di_dtMaxScale_ValueChanged_1(object sender, EventArgs e)
        {

            if ((nupMRP_di_dtMinScale != null) && (nupMRP_di_dtMaxScale != null))
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }

        }

        /// <summary>
        /// Convert.ToInt32 on a decimal rounds to the nearest integer and sends halves to the even
        /// one. For example, 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private void nupMRP_mincorrected_ValueChanged_1(object sender, EventArgs e)
        {
            minCorrectedValue = Convert.ToInt32(nupMRP_mincorrected.Value);
        }

        /// <summary>
        /// Works like the first switch-view handler, except that a closed view first reloads the
        /// register data from XML. If that load fails, a message is shown but the register view is
        /// still refreshed. Here is_formclosed_LRP is cleared whether or not the reload branch ran.
        /// </summary>
        private void btn_switchview_Click_1(object sender, EventArgs e)
        {

            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY;
            this.highlevelwindow_LRP = HighLevel.Instance;
            ssTemplateViewText.Text = "Loading....";
            ssTemplateView.Refresh();
            Thread.Sleep(500);
            Cursor.Current = Cursors.WaitCursor;
            if (uarttransferclass.is_formclosed_LRP)
            {
                if (!this.initXMLRegData())
                {
                    MetroMessageBox.Show(this, "Register Load Failed");
                }

                this.m_rc.UpdateRegisterView("All", true);
                this.highlevelwindow_LRP.RefreshViewControl();
            }
            is_highlevelopen = true;
            uarttransferclass.is_formclosed_LRP = false;
            this.highlevelwindow_LRP.Show();
            this.highlevelwindow_LRP.BringToFront();
            this.highlevelwindow_LRP.Highlevel_color_change();
            this.uarttransferclass.is_adpd_highlevel_opened = true;
            if (is_play_started)
            {
                ssTemplateViewText.Text = "Playing";
            }
            else
            {
                ssTemplateViewText.Text = "";
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Acts only when the radio button becomes checked. The unchecked event from the other
        /// button falls through without changes. It selects 4-channel 16-bit mode on slot A with
        /// slot B off, pushes the new mode with set_slot, and recomputes power. It then marks every
        /// slot A channel and the sum as shown, and resets the statistics.
        /// </summary>
        public void radioButton1_CheckedChanged_2(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_16bit;
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.NONE;
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";

                // The ODR measurement is reset before the slot change, so a rate measured in the
                // old mode is not carried over.
                this.highlevelwindow_LRP.Reset_ODRMeasurement();
                uarttransferclass.set_slot();
                LRP_highlevel.Calculate_power();
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
                uarttransferclass.is_chSum_Achecked = true;
                uarttransferclass.is_SlotA_checked = true;

                Stats.ResetData();
                // The stats offset is reset only while the statistics window is open. ResetData
                // and UI_Update run in either case.
                if (m_driverclass.is_statsopen == true)
                {

                    Stats.offsetReset();

                }
                Stats.UI_Update();
            }
        }

        /// <summary>
        /// The slot B mirror of the slot A handler: slot B in 4-channel 16-bit mode with slot A
        /// off. Unlike the slot A handler, the stats display is updated before the offset and data
        /// are reset.
        /// </summary>
        public void radioButton2_CheckedChanged_2(object sender, EventArgs e)
        {
            if (radioButton2.Checked == true)
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.NONE;
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_16bit;
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                this.highlevelwindow_LRP.Reset_ODRMeasurement();
                uarttransferclass.set_slot();
                LRP_highlevel.Calculate_power();
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
                uarttransferclass.is_chSum_Bchecked = true;
                uarttransferclass.is_SlotB_checked = true;
                Stats.UI_Update();
                if (m_driverclass.is_statsopen == true)
                {

                    Stats.offsetReset();

                }
                Stats.ResetData();
            }
        }



        /// <summary>
        /// Another handler with the same di/dt autoscale logic: it toggles the manual boxes and the
        /// autoscale flags on the di/dt Y axis.
        /// </summary>
        private void chkbMRPdi_dt_verticalAutoScale_CheckedChanged_2(object sender, EventArgs e)
        {
            if (this.chkbMRPdi_dt_verticalAutoScale.Checked == false)
            {
                this.nupMRP_di_dtMinScale.Enabled = true;
                this.nupMRP_di_dtMaxScale.Enabled = true;
            }
            else
            {
                this.nupMRP_di_dtMinScale.Enabled = false;
                this.nupMRP_di_dtMaxScale.Enabled = false;
            }

            if (this.chkbMRPdi_dt_verticalAutoScale.Checked == false)
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MaxAuto = false;
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MinAuto = false;
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }
            else
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MaxAuto = true;
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.MinAuto = true;
            }
        }

        /// <summary>
        /// The full setup runs only while is_lrp_highlevelopen is false. Later clicks just bring
        /// the existing window to the front. The register view is refreshed only when the VSM_TYPE
        /// app setting equals "OPTICAL", the view was closed, and the window is not disposed. A
        /// missing setting gives null, which skips the refresh.
        /// </summary>
        private void btn_switchview_Click_2(object sender, EventArgs e)
        {
            if (!uarttransferclass.is_lrp_highlevelopen)
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY;
                this.highlevelwindow_LRP = HighLevel.Instance;
                ssTemplateViewText.Text = "Loading....";
                ssTemplateView.Refresh();
                Thread.Sleep(500);
                Cursor.Current = Cursors.WaitCursor;
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {


                    if (this.uarttransferclass.is_formclosed_LRP)
                    {
                        // HighLevel.Instance may return a window that has already been disposed.
                        // Calling it would then throw, so the refresh is skipped.
                        if (!highlevelwindow_LRP.IsDisposed)
                        {
                            this.m_rc.UpdateRegisterView("All", true);
                            this.highlevelwindow_LRP.RefreshViewControl();
                        }
                    }

                }
                is_highlevelopen = true;
                uarttransferclass.is_formclosed_LRP = false;
                // Setting this flag is what makes later clicks skip the setup block above.
                uarttransferclass.is_lrp_highlevelopen = true;
                this.highlevelwindow_LRP.Show();
                highlevelwindow_LRP.Reset_ODRMeasurement();
                // Shows the current configuration file name in the high-level window. The label is
                // refreshed at once, while the UI thread is still busy with the rest of the setup.
                this.highlevelwindow_LRP.lbl_cfg.Text = uarttransferclass.cfg_file;
                highlevelwindow_LRP.lbl_cfg.Refresh();


                highlevelwindow_LRP.RefreshViewControl();

                this.highlevelwindow_LRP.Highlevel_color_change();

                this.uarttransferclass.is_adpd_highlevel_opened = true;
                if (is_play_started)
                {
                    ssTemplateViewText.Text = "Playing...";
                }
                else
                {
                    ssTemplateViewText.Text = "";
                }
                Cursor.Current = Cursors.Default;
            }

            this.highlevelwindow_LRP.BringToFront();
            // Moves focus off the button onto the panel once the high-level window has been
            // raised.
            this.tableLayoutPanel1.Select();
        }



        /// <summary>
        /// Same min-corrected update as the earlier handler, with the same rounding of the decimal
        /// value.
        /// </summary>
        private void nupMRP_mincorrected_ValueChanged_2(object sender, EventArgs e)
        {
            minCorrectedValue = Convert.ToInt32(nupMRP_mincorrected.Value);
        }



        /// <summary>
        /// Intensity min box handler. Both limits are applied from the pair of boxes.
        /// </summary>
        private void nupMRP_intensityMinScale_ValueChanged_2(object sender, EventArgs e)
        {
            if ((nupMRP_intensityMinScale != null) && (nupMRP_intensityMaxScale != null))
            {
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_intensityMinScale.Value);
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_intensityMaxScale.Value);
            }

        }

        /// <summary>
        /// Intensity max box handler, applying the same pair of limits.
        /// </summary>
        private void nupMRP_intensityMaxScale_ValueChanged_2(object sender, EventArgs e)
        {
            if ((nupMRP_intensityMinScale != null) && (nupMRP_intensityMaxScale != null))
            {
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_intensityMinScale.Value);
                this.zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_intensityMaxScale.Value);
            }
        }

        /// <summary>
        /// di/dt min box handler. It writes both limits when either field is set.
        /// </summary>
        private void nupMRP_di_dtMinScale_ValueChanged_2(object sender, EventArgs e)
        {
            if ((nupMRP_di_dtMinScale != null) && (nupMRP_di_dtMaxScale != null))
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }
        }

        /// <summary>
        /// Runs on a visibility change, not a value change. It reapplies the di/dt box limits to
        /// the axis when the max box is shown or hidden.
        /// </summary>
        private void nupMRP_di_dtMaxScale_VisibleChanged(object sender, EventArgs e)
        {
            if ((nupMRP_di_dtMinScale != null) && (nupMRP_di_dtMaxScale != null))
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }
        }

        /// <summary>
        /// Mirrors the zero-offset checkbox into flag_cbZeroOffset, like the earlier handler.
        /// </summary>
        private void chkbMRPzeroOffset_CheckedChanged_2(object sender, EventArgs e)
        {
            if (chkbMRPzeroOffset.Checked == true)
            {
                flag_cbZeroOffset = true;
            }
            else
            {
                flag_cbZeroOffset = false;
            }
        }

        /// <summary>
        /// An empty entry or a lone minus sign restores the last stored minCorrectedValue into both
        /// Text and Value. Validation is not cancelled, so focus still moves on.
        /// </summary>
        private void nupMRP_mincorrected_Validating(object sender, CancelEventArgs e)
        {

            if ((nupMRP_mincorrected.Text == "") || (nupMRP_mincorrected.Text == "-"))
            {
                MetroMessageBox.Show(this, "Enter a valid Min Corrected value");
                nupMRP_mincorrected.Text = minCorrectedValue.ToString();
                nupMRP_mincorrected.Value = minCorrectedValue;

            }

        }

        /// <summary>
        /// Blocks the minus key so a negative count cannot be typed. Enter runs the same empty or
        /// "-" check as Validating, restoring the last stored buffer size.
        /// </summary>
        private void num_samplecount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;

            }
            if (e.KeyChar == '\r')
            {
                if ((num_samplecount.Text == "") || (num_samplecount.Text == "-"))
                {
                    MetroMessageBox.Show(this, "Enter a valid Displayed points value");
                    num_samplecount.Text = mrpXYRollingBufferSize.ToString();
                    num_samplecount.Value = mrpXYRollingBufferSize;

                }
            }

        }

        /// <summary>
        /// When focus leaves the box, an empty entry or a lone minus sign is replaced by the last
        /// mrpXYRollingBufferSize.
        /// </summary>
        private void num_samplecount_Validating(object sender, CancelEventArgs e)
        {

            if ((num_samplecount.Text == "") || (num_samplecount.Text == "-"))
            {
                MetroMessageBox.Show(this, "Enter a valid Displayed points value");
                num_samplecount.Text = mrpXYRollingBufferSize.ToString();
                num_samplecount.Value = mrpXYRollingBufferSize;

            }

        }

        /// <summary>
        /// Cancels the close unless m_finalDestroy is set, so the form stays open. The rest of the
        /// handler runs either way. It marks the view as closed, so the next switch-view click
        /// refreshes the registers. It also stops the power calculation thread, resets the data
        /// packet type and application type, and closes the high-level window if it is open.
        /// </summary>
        private void GraphViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (!m_finalDestroy)
                e.Cancel = true;
            this.uarttransferclass.is_formclosed_LRP = true;
            this.m_driverclass.is_lrpopen = false;
            this.m_driverclass.is_adpdopen = false;
            // Resets channel visibility to the defaults: all four channels and both slots shown,
            // the sum traces hidden.
            this.uarttransferclass.is_ch1_Achecked = true;
            this.uarttransferclass.is_ch2_Achecked = true;
            this.uarttransferclass.is_ch3_Achecked = true;
            this.uarttransferclass.is_ch4_Achecked = true;
            this.uarttransferclass.is_chSum_Achecked = false;
            this.uarttransferclass.is_SlotA_checked = true;
            this.uarttransferclass.is_ch1_Bchecked = true;
            this.uarttransferclass.is_ch2_Bchecked = true;
            this.uarttransferclass.is_ch3_Bchecked = true;
            this.uarttransferclass.is_ch4_Bchecked = true;
            this.uarttransferclass.is_chSum_Bchecked = false;
            this.uarttransferclass.is_SlotB_checked = true;
            base.PowerCalculationThreadStop();
            uarttransferclass.m_currentDataPacket = M2M2UARTTransferClass.DataPackets.ADPD107DataPacket;

            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.NONE;
            // is_highlevelopen is cleared only after the high-level window is closed, so the close
            // runs at most once for each opening.
            if (is_highlevelopen)
            {
                ((Form)highlevelwindow_LRP).Close();
                is_highlevelopen = false;
            }


            clear_ccqueue();
            // Unchecks the statistics save button. Clearing the cc queue first drops any data
            // still waiting.
            Stats.btn_Save.Checked = false;
            m_udp.CurrentViewName = "No View";
        }

        /// <summary>
        /// di/dt max box handler. Both limits are applied from the pair of boxes.
        /// </summary>
        private void nupMRP_di_dtMaxScale_ValueChanged_2(object sender, EventArgs e)
        {
            if ((nupMRP_di_dtMinScale != null) && (nupMRP_di_dtMaxScale != null))
            {
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(this.nupMRP_di_dtMinScale.Value);
                this.zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(this.nupMRP_di_dtMaxScale.Value);
            }
        }

        /// <summary>
        /// Same key rules as the sample count box: the minus key is dropped, and Enter restores the
        /// stored minCorrectedValue when the text is empty or a lone "-".
        /// </summary>
        private void nupMRP_mincorrected_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;

            }
            if (e.KeyChar == '\r')
            {
                if ((nupMRP_mincorrected.Text == "") || (nupMRP_mincorrected.Text == "-"))
                {
                    MetroMessageBox.Show(this, "Enter a valid Min Corrected value");
                    nupMRP_mincorrected.Text = minCorrectedValue.ToString();
                    nupMRP_mincorrected.Value = minCorrectedValue;

                }
            }
        }

        /// <summary>
        /// Filters keys for the On2 threshold box. Digits and Backspace pass, and a minus sign
        /// passes only as the first character. A typed digit turns the text red to mark it as not
        /// yet stored. Enter checks both On2 and Off2 and stores On2 only when Off2 is below it.
        /// For example, Off2 "100" with On2 "250" stores 250, and it turns the text black. Off2
        /// "300" with On2 "250" shows a message and leaves the stored value as it was.
        /// </summary>
        private void tbProxiTH2On_KeyPress_1(object sender, KeyPressEventArgs e)
        {

            // Every other character, including Enter, starts out blocked. The checks below can
            // re-allow a key by setting Handled back to false.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-' && this.tbProxiTH2On.Text == "")//to avoid '-' entry after other key_press
            {
                e.Handled = false;

            }
            if (char.IsDigit(e.KeyChar))
            {
                string newStr = tbProxiTH2On.Text + e.KeyChar;// append new value to TxtBox before checking condition
                this.tbProxiTH2On.ForeColor = System.Drawing.Color.Red;
                // A digit typed over a selection is let through and replaces the selected text.
                if (tbProxiTH2On.SelectionLength >= 1)
                {
                    e.Handled = false;
                }

            }
            // A minus sign is allowed when the box is empty, or when the caret is at position 0
            // and no minus is present yet. So "-50" can be typed, but "5-0" and "--5" cannot.
            if ((e.KeyChar == '-' && this.tbProxiTH2On.Text == "") || (e.KeyChar == '-' && tbProxiTH2On.SelectionStart == 0 && !tbProxiTH2On.Text.Contains('-')))
            {
                e.Handled = false;
                this.tbProxiTH2On.ForeColor = System.Drawing.Color.Red;

            }
            else if (e.KeyChar == '\r')
            {
                // The two boxes are checked together because the ordering rule compares them. If
                // either box is invalid, only this box is reset, to its last stored value.
                if ((this.tbProxiTH2Off.Text == "") || (this.tbProxiTH2On.Text == "") || (this.tbProxiTH2Off.Text == "-") || (this.tbProxiTH2On.Text == "-") || !IsParsableNumber(this.tbProxiTH2Off.Text) || !IsParsableNumber(this.tbProxiTH2On.Text))
                {
                    MetroMessageBox.Show(this, "Enter a valid On2/Off2 value");
                    this.tbProxiTH2On.Text = mrpProxThresOn2.ToString();

                }
                else
                {

                    Double offvalue = Convert.ToDouble(this.tbProxiTH2Off.Text.ToString());

                    Double fVoptical = Convert.ToDouble(this.tbProxiTH2On.Text.ToString());
                    if (this.tbProxiTH2On.Text != "")
                    {
                        if (offvalue >= fVoptical)
                        {
                            MetroMessageBox.Show(this, "Threshold Off2 should not be Greater than Threshold On2");
                        }
                        else
                        {
                            // Only digits and a leading minus can be typed, so int.Parse here
                            // receives an integer string.
                            this.mrpProxThresOn2 = int.Parse(this.tbProxiTH2On.Text);
                            this.tbProxiTH2On.ForeColor = System.Drawing.Color.Black;
                        }
                        e.Handled = false;
                    }
                }
            }


        }

        /// <summary>
        /// Filters keys for the Off2 threshold box by the same rules as On2. On Enter, it stores
        /// Off2 in mrpProxThresOff2 only when Off2 is below On2. An invalid entry resets the Off2
        /// box to its last stored value.
        /// </summary>
        private void tbProxiTH2Off_KeyPress_1(object sender, KeyPressEventArgs e)
        {

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-' && this.tbProxiTH2Off.Text == "")//to avoid '-' entry after other key_press
            {
                e.Handled = false;

            }
            if (char.IsDigit(e.KeyChar))
            {
                string newStr = tbProxiTH2Off.Text + e.KeyChar;// append new value to TxtBox before checking condition
                this.tbProxiTH2Off.ForeColor = System.Drawing.Color.Red;
                if (tbProxiTH2Off.SelectionLength >= 1)
                {
                    e.Handled = false;
                }

            }
            if ((e.KeyChar == '-' && this.tbProxiTH2Off.Text == "") || (e.KeyChar == '-' && tbProxiTH2Off.SelectionStart == 0 && !tbProxiTH2Off.Text.Contains('-')))
            {
                e.Handled = false;
                this.tbProxiTH2Off.ForeColor = System.Drawing.Color.Red;

            }
            else if (e.KeyChar == '\r')
            {
                if ((this.tbProxiTH2Off.Text == "") || (this.tbProxiTH2On.Text == "") || (this.tbProxiTH2Off.Text == "-") || (this.tbProxiTH2On.Text == "-") || !IsParsableNumber(this.tbProxiTH2Off.Text) || !IsParsableNumber(this.tbProxiTH2On.Text))
                {
                    MetroMessageBox.Show(this, "Enter a valid On2/Off2 value");
                    this.tbProxiTH2Off.Text = mrpProxThresOff2.ToString();

                }
                else
                {

                    Double offvalue = Convert.ToDouble(this.tbProxiTH2Off.Text.ToString());

                    Double fVoptical = Convert.ToDouble(this.tbProxiTH2On.Text.ToString());
                    if (this.tbProxiTH2Off.Text != "")
                    {
                        if (offvalue >= fVoptical)
                        {
                            MetroMessageBox.Show(this, "Threshold Off2 should not be Greater than Threshold On2");
                        }
                        else
                        {
                            // The stored Off2 changes only after the ordering check passes, and
                            // the text turns black to show it was accepted.
                            this.mrpProxThresOff2 = int.Parse(this.tbProxiTH2Off.Text);
                            this.tbProxiTH2Off.ForeColor = System.Drawing.Color.Black;
                        }
                        e.Handled = false;
                    }
                }
            }


        }

        /// <summary>
        /// Uses the current culture's number format. An empty string or a lone "-" fails to parse.
        /// </summary>
        private static bool IsParsableNumber(string text)
        {
            Double parsed;
            return Double.TryParse(text, out parsed);
        }

        /// <summary>
        /// Filters keys for the On1 threshold box by the same rules as On2. On Enter, it stores On1
        /// in mrpProxThresOn1 only when Off1 is below it. An invalid entry resets the On1 box to
        /// its last stored value.
        /// </summary>
        private void tbProxiTH1On_KeyPress_1(object sender, KeyPressEventArgs e)
        {

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-' && this.tbProxiTH1On.Text == "")//to avoid '-' entry after other key_press
            {
                e.Handled = false;

            }
            if (char.IsDigit(e.KeyChar))
            {
                string newStr = tbProxiTH1On.Text + e.KeyChar;// append new value to TxtBox before checking condition
                this.tbProxiTH1On.ForeColor = System.Drawing.Color.Red;
                if (tbProxiTH1On.SelectionLength >= 1)
                {
                    e.Handled = false;
                }

            }
            // A minus sign is accepted only at the start and only once, as in the On2 box.
            if ((e.KeyChar == '-' && this.tbProxiTH1On.Text == "") || (e.KeyChar == '-' && tbProxiTH1On.SelectionStart == 0 && !tbProxiTH1On.Text.Contains('-')))
            {
                e.Handled = false;
                this.tbProxiTH1On.ForeColor = System.Drawing.Color.Red;

            }
            else if (e.KeyChar == '\r')
            {
                if ((this.tbProxiTH1Off.Text == "") || (this.tbProxiTH1On.Text == "") || (this.tbProxiTH1Off.Text == "-") || (this.tbProxiTH1On.Text == "-") || !IsParsableNumber(this.tbProxiTH1Off.Text) || !IsParsableNumber(this.tbProxiTH1On.Text))
                {
                    MetroMessageBox.Show(this, "Enter a valid On1/Off1 value");
                    this.tbProxiTH1On.Text = mrpProxThresOn1.ToString();

                }
                else
                {

                    Double offvalue = Convert.ToDouble(this.tbProxiTH1Off.Text.ToString());

                    Double fVoptical = Convert.ToDouble(this.tbProxiTH1On.Text.ToString());
                    if (this.tbProxiTH1On.Text != "")
                    {
                        // Equal values are rejected as well. For example, Off1 "200" with On1
                        // "200" shows the message and stores nothing.
                        if (offvalue >= fVoptical)
                        {
                            MetroMessageBox.Show(this, "Threshold Off1 should not be Greater than Threshold On1");
                        }
                        else
                        {
                            this.mrpProxThresOn1 = int.Parse(this.tbProxiTH1On.Text);
                            this.tbProxiTH1On.ForeColor = System.Drawing.Color.Black;
                        }
                        e.Handled = false;
                    }
                }
            }


        }
    }
}

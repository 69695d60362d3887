/*
 * Manages the ADPD viewer's closing, its switch to the high-level register window, and the Slot A
 * / Slot B channel checkboxes, keeping each checkbox in step with a matching flag on
 * uarttransferclass. On close, the form resets every channel and slot flag to selected, stops
 * power calculation, sets the current packet to ClockCalibration and detaches the UDP delegates.
 * The public slot helpers (enable, disable, sum, visibility) change checkbox layouts when a mode
 * changes, setting control states and flags together. The checkbox handlers cascade: checking
 * channel 1 checks the slot box, whose handler then re-enables the slot's channels and rebuilds
 * the Stats table.
 */
using System;
using Analog.NetworkTransferClass;
using System.ComponentModel.Composition;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.Register;
using MetroFramework;
using ZedGraph;

namespace Analog.Views
{
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// The cancel only decides whether the form survives. Every reset below runs on each close
        /// attempt, both on a fake close and on final destruction.
        /// </summary>
        private void GraphViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_finalDestroy) //This is to replicate the CLOSED EVENT of the Viewer for fake closing from main form
                e.Cancel = true;

            // With this flag set, the next btn_switchview_Click_4 reloads the register XML and
            // refreshes the high-level window instead of reusing what is loaded.
            uarttransferclass.is_adpd_formclosed = true;

            // Restores the cutoff boxes from the saved values, so unsaved edits are dropped.
            // OldCutofffreq2 goes to the higher box and OldCutofffreq1 to the lower box.
            tb_HigherCutOffFreq.Text = OldCutofffreq2;
            tb_LowerCutOffFreq.Text = OldCutofffreq1;

            //Allow open the adpd view
            m_driverclass.is_adpdopen = false;
            // If logging was on, this change raises cb_AdpdLogging_CheckedChanged, which
            // unsubscribes unless is_LogADPDEnable_Stop or is_no_ps is set.
            cb_AdpdLogging.Checked = false; //To stop when  close viewer

            PowerCalculationThreadStop();
            // The power calculation thread is stopped first, then the current packet type is
            // switched to ClockCalibration.
            uarttransferclass.m_currentDataPacket = M2M2UARTTransferClass.DataPackets.ClockCalibration;

            // The flag is cleared together with the close, so a later switch-view click shows the
            // window again.
            if (is_highlevelopen)
            {
                highlevelwindow.Close();
                is_highlevelopen = false;
            }

            //To stop the statistics when close viewer
            Stats.btn_Save.Checked = false;

            // Every channel and slot flag, sum flags included, is set back to true, so the next
            // session starts with everything selected. The slot enable helpers below leave the sum
            // flags untouched.
            uarttransferclass.is_ch1_Achecked = true;
            uarttransferclass.is_ch2_Achecked = true;
            uarttransferclass.is_ch3_Achecked = true;
            uarttransferclass.is_ch4_Achecked = true;
            uarttransferclass.is_chSum_Achecked = true;
            uarttransferclass.is_SlotA_checked = true;

            uarttransferclass.is_ch1_Bchecked = true;
            uarttransferclass.is_ch2_Bchecked = true;
            uarttransferclass.is_ch3_Bchecked = true;
            uarttransferclass.is_ch4_Bchecked = true;
            uarttransferclass.is_chSum_Bchecked = true;
            uarttransferclass.is_SlotB_checked = true;


            clear_ccqueue();


            //This is for to remove the votage div when we go to other view after ADPD
            uarttransferclass.is_Math = false;

            // The UDP side is detached in this order: view name set to "No View", delegates
            // unassigned, then the tab name cleared.
            m_udp.CurrentViewName = "No View";
            UnAssignDelegatesUDP();
            m_udp.CurrentTabName = string.Empty;
        }

        /// <summary>
        /// OnClosing invokes the stored delegate with m_viewName before it hides the child windows.
        /// </summary>
        public ClosingView ClosingDelegate
        {
            set { m_closingDelegate = value; }
            get { return m_closingDelegate; }
        }

        /// <summary>
        /// Notifies the owner first, then closes Stats and only hides the calibration, operation
        /// and test-command windows, clearing their open flags on m_driverclass. An exception in
        /// one step skips the remaining steps and is swallowed, and the method returns true on
        /// every path.
        /// </summary>
        protected override bool OnClosing()
        {
            try
            {
                if (m_closingDelegate != null)
                {
                    m_closingDelegate(m_viewName);
                }
                if (Stats != null)
                {
                    Stats.Hide();
                    Stats.Close();
                }
                if (m_calibration != null)
                {
                    m_calibration.Hide();
                    m_driverclass.is_calibrationopen = false;
                }

                if (m_operation != null)
                {
                    m_operation.Hide();
                    m_driverclass.is_operationopen = false;
                }

                if (m_TestCommand != null)
                {
                    // SandBox_Off is called before the window is hidden, while the test-command
                    // instance still exists.
                    m_TestCommand.SandBox_Off();
                    m_TestCommand.Hide();
                    m_driverclass.is_testcommandopen = false;
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        public void set_deviceId()
        {
        }


        /// <summary>
        /// Opens the high-level register window for the ADPD application type. The status text is
        /// refreshed explicitly so "Loading...." paints before the 500 ms sleep blocks the UI
        /// thread.
        /// </summary>
        private void btn_switchview_Click_4(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;

            highlevelwindow = HighLevel.Instance;
            ssTemplateViewText.Text = "Loading....";
            ssTemplateView.Refresh();

            Thread.Sleep(500);
            Cursor.Current = Cursors.WaitCursor;

            //This logic is to load the register only if the highlevelWindow opeins for the First Time
            if (uarttransferclass.is_adpd_formclosed)
            {
                // Registers load only when is_adpd_formclosed is true. That is after the viewer
                // was closed, and also on first use if the flag starts true. If loading fails, a
                // message is shown and the register view is still refreshed with whatever is
                // loaded.
                if (!initXMLRegData())
                {
                    MetroMessageBox.Show(this, "Register Load Failed", "Register Load Failure",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                m_rc.UpdateRegisterView("All", true);

                highlevelwindow.RefreshViewControl();
            }

            is_highlevelopen = true;
            // Clearing the flag means repeated clicks while the viewer stays open skip the reload.
            uarttransferclass.is_adpd_formclosed = false;
            highlevelwindow.Show();
            highlevelwindow.BringToFront();
            highlevelwindow.Highlevel_color_change();
            uarttransferclass.is_adpd_highlevel_opened = true;

            // Puts the status bar back to "Playing" or blank, depending on is_play_started.
            if (is_play_started == true)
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
        /// On each sensor change, the standard configuration is loaded first and clock calibration
        /// runs after it.
        /// </summary>
        private void cmb_sensorselect_SelectedIndexChanged_3(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            set_deviceId();
            uarttransferclass.Load_configuration(); // to download the standard config file when sensor option selected
            uarttransferclass.Clock_calibration();
        }


        #region Singleton Implementation


        /// <summary>
        /// Returns the stored m_instance as is; this getter creates nothing.
        /// </summary>
        public static ADPD Instance
        {
            get { return m_instance; }
        }

        #endregion

        //This is to enable or disable the channel conneciton in AFE memory map


        private void cb_enableSlotB_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the slot disables and unchecks all five B boxes, sum included, and clears
            // is_SlotB_checked. Checking it re-checks ch1 to ch4 but leaves sum unchecked, while
            // re-enabling all five. Either way the Stats table is rebuilt afterwards.
            if (!cb_enableSlotB.Checked)
            {
                cb_Sum_B.Enabled = false;
                cb_ch4_B.Enabled = false;
                cb_ch3_B.Enabled = false;
                cb_ch2_B.Enabled = false;
                cb_ch1_B.Enabled = false;

                cb_ch1_B.Checked = false;
                cb_ch2_B.Checked = false;
                cb_ch3_B.Checked = false;
                cb_ch4_B.Checked = false;
                cb_Sum_B.Checked = false;

                uarttransferclass.is_SlotB_checked = false;
            }
            else 
            {
                uarttransferclass.is_SlotB_checked = true;
                cb_ch1_B.Checked = true;
                cb_ch2_B.Checked = true;
                cb_ch3_B.Checked = true;
                cb_ch4_B.Checked = true;

                cb_Sum_B.Enabled = true;
                cb_ch4_B.Enabled = true;
                cb_ch3_B.Enabled = true;
                cb_ch2_B.Enabled = true;
                cb_ch1_B.Enabled = true;
            }
            //Dynamic stats table based on selection
            Stats.UI_Update();
        }

        /// <summary>
        /// Only a check propagates here: checking channel 1 turns slot B on. Unchecking channel 1
        /// leaves the slot box alone. If the slot box is already checked, nothing changes.
        /// </summary>
        private void cb_X1_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_B.Checked)
            {
                cb_enableSlotB.Checked = true;
            }
        }

        /// <summary>
        /// Slot A counterpart of cb_X1_CheckedChanged: checking channel 1 turns slot A on, and
        /// unchecking it has no effect here.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_A.Checked)
            {
                cb_enableSlotA.Checked = true;;
            }
        }

        /// <summary>
        /// Mirrors cb_enableSlotB_CheckedChanged for slot A. It re-checks channels 4 down to 1,
        /// again leaving sum unchecked.
        /// </summary>
        private void cb_enableSlotA_CheckedChanged(object sender, EventArgs e)
        {
            if (!cb_enableSlotA.Checked)
            {
                cb_Sum_A.Enabled = false;
                cb_ch4_A.Enabled = false;
                cb_ch3_A.Enabled = false;
                cb_ch2_A.Enabled = false;
                cb_ch1_A.Enabled = false;

                cb_Sum_A.Checked = false;
                cb_ch4_A.Checked = false;
                cb_ch3_A.Checked = false;
                cb_ch2_A.Checked = false;
                cb_ch1_A.Checked = false;

                uarttransferclass.is_SlotA_checked = false;
            }
            else
            {
                uarttransferclass.is_SlotA_checked = true;
                cb_ch4_A.Checked = true;
                cb_ch3_A.Checked = true;
                cb_ch2_A.Checked = true;
                cb_ch1_A.Checked = true;

                cb_Sum_A.Enabled = true;
                cb_ch4_A.Enabled = true;
                cb_ch3_A.Enabled = true;
                cb_ch2_A.Enabled = true;
                cb_ch1_A.Enabled = true;

            }
            //Dynamic stats table based on selection
            Stats.UI_Update();
        }

        /// <summary>
        /// The decimal value is cast to int, which truncates; a value of 100 gives a buffer size of
        /// 100.
        /// </summary>
        private void num_samplecount_ValueChanged(object sender, EventArgs e)
        {
            RollingBufferSize = (int) num_samplecount.Value;
        }

        // This is to simplify the Power data algorithm
        // Take care about channel selection and invisible of checkbox when user not setting to the power mode


        public void slota_enable()
        {
            // Turns the whole of slot A on: the channel boxes, slot box and fr1 to fr4 boxes are
            // enabled and checked, and the channel and slot flags are set. The sum boxes are
            // enabled but left unchecked, and is_chSum_Achecked is not changed.
            cb_ch1_A.Enabled = true;
            cb_ch2_A.Enabled = true;
            cb_ch3_A.Enabled = true;
            cb_ch4_A.Enabled = true;
            cb_Sum_A.Enabled = true;
            cb_enableSlotA.Enabled = true;

            cb_ch1_A.Checked = true;
            cb_ch2_A.Checked = true;
            cb_ch3_A.Checked = true;
            cb_ch4_A.Checked = true;
            cb_enableSlotA.Checked = true;

            uarttransferclass.is_ch1_Achecked = true;
            uarttransferclass.is_ch2_Achecked = true;
            uarttransferclass.is_ch3_Achecked = true;
            uarttransferclass.is_ch4_Achecked = true;
           

            uarttransferclass.is_SlotA_checked = true;

            cb_fr1slotA.Enabled = true;
            cb_fr2slotA.Enabled = true;
            cb_fr3slotA.Enabled = true;
            cb_fr4slotA.Enabled = true;
            cb_frslotA_Sum.Enabled = true;

            cb_fr1slotA.Checked = true;
            cb_fr2slotA.Checked = true;
            cb_fr3slotA.Checked = true;
            cb_fr4slotA.Checked = true;


        }

        /// <summary>
        /// Unlike slota_enable, this also unchecks the sum boxes and clears is_chSum_Achecked, so
        /// after disabling every slot A flag is false.
        /// </summary>
        public void slota_disable()
        {
            cb_ch1_A.Enabled = false;
            cb_ch2_A.Enabled = false;
            cb_ch3_A.Enabled = false;
            cb_ch4_A.Enabled = false;
            cb_Sum_A.Enabled = false;
            cb_enableSlotA.Enabled = false;

            cb_ch1_A.Checked = false;
            cb_ch2_A.Checked = false;
            cb_ch3_A.Checked = false;
            cb_ch4_A.Checked = false;
            cb_enableSlotA.Checked = false;

            uarttransferclass.is_ch1_Achecked = false;
            uarttransferclass.is_ch2_Achecked = false;
            uarttransferclass.is_ch3_Achecked = false;
            uarttransferclass.is_ch4_Achecked = false;
            uarttransferclass.is_chSum_Achecked = false;
            uarttransferclass.is_SlotA_checked = false;

            cb_fr1slotA.Enabled = false;
            cb_fr2slotA.Enabled = false;
            cb_fr3slotA.Enabled = false;
            cb_fr4slotA.Enabled = false;
            cb_frslotA_Sum.Enabled = false;

            cb_fr1slotA.Checked = false;
            cb_fr2slotA.Checked = false;
            cb_fr3slotA.Checked = false;
            cb_fr4slotA.Checked = false;
            cb_frslotA_Sum.Checked = false;

        }

        /// <summary>
        /// Slot B counterpart of slota_enable. The sum boxes are enabled but not checked, and
        /// is_chSum_Bchecked is left as it was.
        /// </summary>
        public void slotb_enable()
        {
            cb_ch1_B.Enabled = true;
            cb_ch2_B.Enabled = true;
            cb_ch3_B.Enabled = true;
            cb_ch4_B.Enabled = true;
            cb_Sum_B.Enabled = true;
            cb_enableSlotB.Enabled = true;

            cb_ch1_B.Checked = true;
            cb_ch2_B.Checked = true;
            cb_ch3_B.Checked = true;
            cb_ch4_B.Checked = true;
            cb_enableSlotB.Checked = true;

            uarttransferclass.is_ch1_Bchecked = true;
            uarttransferclass.is_ch2_Bchecked = true;
            uarttransferclass.is_ch3_Bchecked = true;
            uarttransferclass.is_ch4_Bchecked = true;
          

            uarttransferclass.is_SlotB_checked = true;


            cb_fr1slotB.Enabled = true;
            cb_fr2slotB.Enabled = true;
            cb_fr3slotB.Enabled = true;
            cb_fr4slotB.Enabled = true;
            cb_frslotB_Sum.Enabled = true;


            cb_fr1slotB.Checked = true;
            cb_fr2slotB.Checked = true;
            cb_fr3slotB.Checked = true;
            cb_fr4slotB.Checked = true;

        }

        /// <summary>
        /// Slot B counterpart of slota_disable. All B flags, the sum flag included, end up false.
        /// </summary>
        public void slotb_disable()
        {
            cb_ch1_B.Enabled = false;
            cb_ch2_B.Enabled = false;
            cb_ch3_B.Enabled = false;
            cb_ch4_B.Enabled = false;
            cb_Sum_B.Enabled = false;
            cb_enableSlotB.Enabled = false;

            cb_ch1_B.Checked = false;
            cb_ch2_B.Checked = false;
            cb_ch3_B.Checked = false;
            cb_ch4_B.Checked = false;
            cb_enableSlotB.Checked = false;

            uarttransferclass.is_ch1_Bchecked = false;
            uarttransferclass.is_ch2_Bchecked = false;
            uarttransferclass.is_ch3_Bchecked = false;
            uarttransferclass.is_ch4_Bchecked = false;
            uarttransferclass.is_chSum_Bchecked = false;

            uarttransferclass.is_SlotB_checked = false;


            cb_fr1slotB.Enabled = false;
            cb_fr2slotB.Enabled = false;
            cb_fr3slotB.Enabled = false;
            cb_fr4slotB.Enabled = false;
            cb_frslotB_Sum.Enabled = false;


            cb_fr1slotB.Checked = false;
            cb_fr2slotB.Checked = false;
            cb_fr3slotB.Checked = false;
            cb_fr4slotB.Checked = false;
            cb_frslotB_Sum.Checked = false;

        }

        public void visible_false_slotA()
        {
            // This function is to solve the read thread error when changing to different channel in SlotA or SlotB
            // for example if we are one power mode and selected 68093 then while running slot device going to update 
            //the register map to multiple slot register map which have 4 channel available so thread will try to read the data which meant to 68092 register map
            // so we hide the two checkbox , but we will show when switch to multiple data modes

            cb_ch2_A.Visible = false;
            cb_ch3_A.Visible = false;
            cb_ch4_A.Visible = false;
            cb_Sum_A.Visible = false;


            // The fr boxes follow the same rule: only fr1 stays visible, matching the single
            // channel left shown.
            cb_fr2slotA.Visible = false;
            cb_fr3slotA.Visible = false;
            cb_fr4slotA.Visible = false;
            cb_frslotA_Sum.Visible = false;
        }

        /// <summary>
        /// Slot B version of visible_false_slotA. Channel 1 and fr1 stay visible, and the checked
        /// and enabled states are not changed.
        /// </summary>
        public void visible_false_slotB()
        {
            cb_ch2_B.Visible = false;
            cb_ch3_B.Visible = false;
            cb_ch4_B.Visible = false;
            cb_Sum_B.Visible = false;

            cb_fr2slotB.Visible = false;
            cb_fr3slotB.Visible = false;
            cb_fr4slotB.Visible = false;
            cb_frslotB_Sum.Visible = false;
        }

        /// <summary>
        /// Only visibility is restored. Enabled and checked states stay as the previous mode left
        /// them, so pair this with slota_enable when the channels must also be active.
        /// </summary>
        public void visible_true_slotA()
        {
            cb_ch2_A.Visible = true;
            cb_ch3_A.Visible = true;
            cb_ch4_A.Visible = true;
            cb_Sum_A.Visible = true;

            cb_fr2slotA.Visible = true;
            cb_fr3slotA.Visible = true;
            cb_fr4slotA.Visible = true;
            cb_frslotA_Sum.Visible = true;
        }

        public void visible_true_slotB()
        {
            cb_ch2_B.Visible = true;
            cb_ch3_B.Visible = true;
            cb_ch4_B.Visible = true;

            cb_Sum_B.Visible = true;

            cb_fr2slotB.Visible = true;
            cb_fr3slotB.Visible = true;
            cb_fr4slotB.Visible = true;

            cb_frslotB_Sum.Visible = true;
        }


        /// <summary>
        /// Single-channel layout for slot A: the slot box, ch1 and fr1 are enabled and checked, ch1
        /// and slot flags are set, and the other boxes are hidden. The ch2 to ch4 and sum flags are
        /// not cleared here.
        /// </summary>
        public void sum_a()
        {
            cb_enableSlotA.Enabled = true;
            cb_enableSlotA.Checked = true;
            cb_ch1_A.Enabled = true;
            cb_ch1_A.Checked = true;
            uarttransferclass.is_ch1_Achecked = true;
            uarttransferclass.is_SlotA_checked = true;
            visible_false_slotA();
            cb_fr1slotA.Enabled = true;
            cb_fr1slotA.Checked = true;
        }

        /// <summary>
        /// Slot B counterpart of sum_a, with the same single-channel layout and the same untouched
        /// ch2 to ch4 and sum flags.
        /// </summary>
        public void sum_b()
        {
            cb_enableSlotB.Enabled = true;
            cb_enableSlotB.Checked = true;
            cb_ch1_B.Enabled = true;
            cb_ch1_B.Checked = true;
            uarttransferclass.is_ch1_Bchecked = true;
            uarttransferclass.is_SlotB_checked = true;
            visible_false_slotB();
            cb_fr1slotB.Enabled = true;
            cb_fr1slotB.Checked = true;
        }



        /// <summary>
        /// WinForms raises MouseWheel with a HandledMouseEventArgs. Marking it handled stops the
        /// wheel from changing the combo box selection; any other args type would make the cast
        /// throw.
        /// </summary>
        public void cmb_slotmode_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs) e).Handled = true; // This to Stop the Mouse Whell based data selection
        }

        /// <summary>
        /// Toggles ADPD logging and subscribes or unsubscribes the file-system stream, except when
        /// is_no_ps is set. Update(true) runs after either branch. Exceptions are written to the
        /// console, and the cursor is reset in every case.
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
                    uarttransferclass.is_LogADPDEnable = true;
                    if (!uarttransferclass.is_no_ps)
                    {
                        uarttransferclass.FS_Subscribe();
                    }
                }
                else
                {
                    // A set is_LogADPDEnable_Stop suppresses the flag change and unsubscribe for a
                    // single uncheck only, because it is cleared straight afterwards.
                    if (!uarttransferclass.is_LogADPDEnable_Stop)
                    {
                        uarttransferclass.is_LogADPDEnable = false;
                        if (!uarttransferclass.is_no_ps)
                            uarttransferclass.FS_UnSubscribe();
                    }
                    uarttransferclass.is_LogADPDEnable_Stop = false;
                }

                Update(true);
            }
            catch (Exception E)
            {
                Console.WriteLine(@"Exception " + E);
            }

            Cursor.Current = Cursors.Default;


        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

    }
}

/*
 * Holds the command handlers of the main template form: toolbar clicks, opening of helper windows,
 * closing, interrupt-status decoding and per-slot statistics. Calls that may come from another
 * thread first check ssTemplateView.InvokeRequired. If it is set, they re-enter through a delegate
 * held by m_udp via the synchronous Invoke; otherwise they run the work directly and store the
 * outcome in a shared form field such as IsWriteDone or IsSlotSet, which the method then returns.
 * Most handlers catch every exception and write it to the console, so callers see the last stored
 * value rather than an error.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using Analog.Generic;
using MetroFramework;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Expression = System.Linq.Expressions.Expression;

namespace Analog.Views
{
    public partial class TemplateViewClass : MetroForm
    {
        /// <summary>
        /// Function to calculate the statistics
        /// </summary>
        private StatsClass calculateSDMultiSlot(ref StatsClass sc_A, ref StatsClass sc_B,
            ref StatsClass sc_C, ref StatsClass sc_D, ref StatsClass sc_E, ref StatsClass sc_F, ref StatsClass sc_G, ref StatsClass sc_H,
            ref StatsClass sc_I, ref StatsClass sc_J, ref StatsClass sc_K, ref StatsClass sc_L, ref StatsClass sc_MathOp)
        {
            // Each of the twelve slot blocks follows the same pattern: skip the slot unless it is
            // active, skip it if it runs in low power, then refresh its statistics from the slot's
            // queues. Slot A uses sc_1 and the cqA_ queues, B uses sc_2 and cqB_, and so on up to
            // L with sc_12.
            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_A)] == true)
            {
                // A slot in low power mode gets no statistics here, so the caller's matching ref
                // argument keeps the value it came in with.
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_A)] == false)
                {
                    // One empty queue among the four checked ones ends the whole call.
                    // SDCalculated is cleared, later slots and the math channel are not processed,
                    // and statsRawData is neither handed over nor cleared. The L1/L2 queues are
                    // not part of this check.
                    if ((cqA_D1.IsEmpty == true || cqA_S1.IsEmpty == true || cqA_D2.IsEmpty == true || cqA_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_1;
                    }
                    // The slot's previous statistics object is passed in together with its six
                    // queues, and the result replaces the field, so the field always holds the
                    // latest result for that slot.
                    sc_1 = CalculateStatistics(sc_1, cqA_D1, cqA_S1, cqA_D2, cqA_S2, cqA_L1, cqA_L2);

                    // Copying into the ref parameter is how the caller receives this slot's
                    // result; the method's return value carries only one slot.
                    sc_A = sc_1;
                }
            }

            // Slot B is handled only after slot A has passed its empty-queue check, because an
            // empty active slot A returns before this point.
            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_B)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_B)] == false)
                {
                    if ((cqB_D1.IsEmpty == true || cqB_S1.IsEmpty == true || cqB_D2.IsEmpty == true || cqB_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_2;
                    }
                    sc_2 = CalculateStatistics(sc_2, cqB_D1, cqB_S1, cqB_D2, cqB_S2, cqB_L1, cqB_L2);

                    sc_B = sc_2;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_C)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_C)] == false)
                {
                    if ((cqC_D1.IsEmpty == true || cqC_S1.IsEmpty == true || cqC_D2.IsEmpty == true || cqC_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_3;
                    }
                    sc_3 = CalculateStatistics(sc_3, cqC_D1, cqC_S1, cqC_D2, cqC_S2, cqC_L1, cqC_L2);
                    sc_C = sc_3;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_D)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_D)] == false)
                {
                    if ((cqD_D1.IsEmpty == true || cqD_S1.IsEmpty == true || cqD_D2.IsEmpty == true || cqD_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_4;
                    }
                    sc_4 = CalculateStatistics(sc_4, cqD_D1, cqD_S1, cqD_D2, cqD_S2, cqD_L1, cqD_L2);
                    sc_D = sc_4;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_E)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_E)] == false)
                {
                    if ((cqE_D1.IsEmpty == true || cqE_S1.IsEmpty == true || cqE_D2.IsEmpty == true || cqE_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_5;
                    }
                    sc_5 = CalculateStatistics(sc_5, cqE_D1, cqE_S1, cqE_D2, cqE_S2, cqE_L1, cqE_L2);
                    sc_E = sc_5;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_F)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_F)] == false)
                {
                    if ((cqF_D1.IsEmpty == true || cqF_S1.IsEmpty == true || cqF_D2.IsEmpty == true || cqF_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_6;
                    }
                    sc_6 = CalculateStatistics(sc_6, cqF_D1, cqF_S1, cqF_D2, cqF_S2, cqF_L1, cqF_L2);
                    sc_F = sc_6;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_G)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_G)] == false)
                {
                    if ((cqG_D1.IsEmpty == true || cqG_S1.IsEmpty == true || cqG_D2.IsEmpty == true || cqG_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_7;
                    }
                    sc_7 = CalculateStatistics(sc_7, cqG_D1, cqG_S1, cqG_D2, cqG_S2, cqG_L1, cqG_L2);
                    sc_G = sc_7;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_H)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_H)] == false)
                {
                    if ((cqH_D1.IsEmpty == true || cqH_S1.IsEmpty == true || cqH_D2.IsEmpty == true || cqH_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_8;
                    }
                    sc_8 = CalculateStatistics(sc_8, cqH_D1, cqH_S1, cqH_D2, cqH_S2, cqH_L1, cqH_L2);
                    sc_H = sc_8;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_I)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_I)] == false)
                {
                    if ((cqI_D1.IsEmpty == true || cqI_S1.IsEmpty == true || cqI_D2.IsEmpty == true || cqI_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_9;
                    }
                    sc_9 = CalculateStatistics(sc_9, cqI_D1, cqI_S1, cqI_D2, cqI_S2, cqI_L1, cqI_L2);
                    sc_I = sc_9;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_J)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_J)] == false)
                {
                    if ((cqJ_D1.IsEmpty == true || cqJ_S1.IsEmpty == true || cqJ_D2.IsEmpty == true || cqJ_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_10;
                    }
                    sc_10 = CalculateStatistics(sc_10, cqJ_D1, cqJ_S1, cqJ_D2, cqJ_S2, cqJ_L1, cqJ_L2);
                    sc_J = sc_10;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_K)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_K)] == false)
                {
                    if ((cqK_D1.IsEmpty == true || cqK_S1.IsEmpty == true || cqK_D2.IsEmpty == true || cqK_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_11;
                    }
                    sc_11 = CalculateStatistics(sc_11, cqK_D1, cqK_S1, cqK_D2, cqK_S2, cqK_L1, cqK_L2);
                    sc_K = sc_11;
                }
            }

            if (uarttransferclass.cl_settings.active_slot[(int)(uarttransferclass.SLOT.SLOT_L)] == true)
            {
                if (uarttransferclass.cl_settings.low_power[(int)(uarttransferclass.SLOT.SLOT_L)] == false)
                {
                    if ((cqL_D1.IsEmpty == true || cqL_S1.IsEmpty == true || cqL_D2.IsEmpty == true || cqL_S2.IsEmpty == true))
                    {
                        SDCalculated = false;
                        return sc_12;
                    }
                    sc_12 = CalculateStatistics(sc_12, cqL_D1, cqL_S1, cqL_D2, cqL_S2, cqL_L1, cqL_L2);
                    sc_L = sc_12;
                }
            }

            // The math channel is computed inline from the single cqMath queue instead of through
            // CalculateStatistics, and only when the math option is on.
            if (uarttransferclass.is_Math == true)
            {
                double sum = 0, sqr_diff_Sum = 0;
                // An empty math queue also aborts with SDCalculated false, returning
                // sc_MathOperation unchanged. This check runs after all slot blocks have already
                // written their results.
                if ((cqMath.IsEmpty == true))
                {
                    SDCalculated = false;
                    return sc_MathOperation;
                }
                // Average, Min and Max each walk the queue separately, and the squared-difference
                // sum below walks it once more.
                sc_MathOperation.Avg_X1 = cqMath.Average();
                sc_MathOperation.Min_X1 = cqMath.Min();
                sc_MathOperation.Max_X1 = cqMath.Max();
                // Sums the squared distance of each value from the average. For the values 1, 2
                // and 3 the average is 2 and the sum is 1 + 0 + 1 = 2.
                sqr_diff_Sum = cqMath.Select(val => (val - sc_MathOperation.Avg_X1) * (val - sc_MathOperation.Avg_X1)).Sum();
                // Divides by the element count, which gives the population standard deviation.
                // With the example above, 2 / 3 ≈ 0.667, and its square root is about 0.816.
                sc_MathOperation.SD_X1 = Math.Sqrt((sqr_diff_Sum) / (cqMath.Count));
                sc_MathOp = sc_MathOperation;
            }

            // The raw statistics text is handed over and then cleared only when every enabled
            // channel had data. Text built during an aborted call therefore stays and accumulates
            // until a complete pass.
            uarttransferclass.Save_Statistic_Raw_Data = statsRawData;
            statsRawData = "";

            // Set only on the path where no queue check failed, so callers can tell a full update
            // from an early exit.
            SDCalculated = true;

            // The returned object is always slot L's field, whether or not slot L is active; the
            // per-slot results reach the caller through the ref parameters.
            return sc_12; ;
        }
        public bool GetCoolidgeParameters_IntStatus(ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, ref IntStatusData intStatusData)
        {
            // Running read index into ADPDCL_INT_STATUS; the seven fields below are taken from
            // positions 0 through 6 in that fixed order, so reordering the assignments changes
            // which value lands in which field.
            int Count = 0;

            try
            {
                // The high-level window is fetched lazily from its singleton on first use and then
                // reused on later calls.
                if (highlevelwindow_CL == null)
                {
                    highlevelwindow_CL = HighLevelADPDCL.Instance;
                }

                // A null packet leaves every status field untouched except isInterruptRaised,
                // which is forced to false.
                if (datapacket_CL != null)
                {
                    //Add interrupt related information
                    intStatusData.intStatus_timestamp = datapacket_CL.ADPDCL_INT_STATUS[Count++];
                    intStatusData.intStatus_seq = datapacket_CL.ADPDCL_INT_STATUS[Count++];
                    intStatusData.intStatus_data = datapacket_CL.ADPDCL_INT_STATUS[Count++];
                    intStatusData.intStatus_lv0 = datapacket_CL.ADPDCL_INT_STATUS[Count++];
                    intStatusData.intStatus_lv1 = datapacket_CL.ADPDCL_INT_STATUS[Count++];
                    intStatusData.intStatus_ts1 = datapacket_CL.ADPDCL_INT_STATUS[Count++];
                    intStatusData.intStatus_ts2 = datapacket_CL.ADPDCL_INT_STATUS[Count++];

                    // The high-level window receives the freshly filled status and decides whether
                    // an interrupt counts as raised; lead detection is evaluated only when it says
                    // yes.
                    intStatusData.isInterruptRaised = highlevelwindow_CL.UpdateInterruptStatus(intStatusData);

                    if (intStatusData.isInterruptRaised == true)
                    {
                        // Both level words are masked with setLeadSlot so that only the selected
                        // bits are compared. For example, with setLeadSlot 0x03 and lv0 0x07,
                        // slot_lv0 becomes 0x03.
                        int slot_lv0 = (int)intStatusData.intStatus_lv0 & setLeadSlot;
                        int slot_lv1 = (int)intStatusData.intStatus_lv1 & setLeadSlot;

                        // If either masked word equals slotLeadStatus, leads are reported off;
                        // only when neither matches are they reported on. Without a raised
                        // interrupt, isLeadsONdetected keeps its previous value.
                        if (slot_lv0 == slotLeadStatus || slot_lv1 == slotLeadStatus)
                        {
                            intStatusData.isLeadsONdetected = false;
                        }
                        else if (slot_lv0 != slotLeadStatus && slot_lv1 != slotLeadStatus)
                        {
                            intStatusData.isLeadsONdetected = true;
                        }
                    }
                }
                else
                {
                    intStatusData.isInterruptRaised = false;
                }
            }
            catch (Exception ex)
            {
                // An exception, for example an index past the end of a short status array, leaves
                // the fields filled so far in place and is only written to the console.
                Console.WriteLine(ex.Message);
            }

            // The result is read from the ref structure, so it reflects whatever was stored before
            // any exception.
            return intStatusData.isInterruptRaised;
        }
        #region udp_autoconfig
        /// <summary>
        /// Loads a configuration file into the current view. Off the UI thread it forwards the file
        /// name through the m_udp load delegate; on the UI thread it calls OnLoadCfg.
        /// </summary>
        private bool AutoLoadConfig(string filename)
        {
            try
            {
                // Invoke blocks until the delegate has run on the UI thread. The value returned
                // afterwards is whatever IsConfigFileAvailable holds then, which is the previous
                // value if the delegate does not set it.
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.LoadConfigDelValue, new Object[] { filename });
                }
                else
                {
                    IsConfigFileAvailable = OnLoadCfg(ref m_currentview, filename);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return IsConfigFileAvailable;
        }
        /// <summary>
        /// Lists the available cloud configurations by the same thread check; on failure it returns
        /// the last list stored in cloudConfigList, which may be null if none was ever fetched.
        /// </summary>
        private string[] AutoListCloudConfig()
        {
            try
            {
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.ListCloudConfigDelValue, new Object[] { });
                }
                else
                {
                    cloudConfigList = OnListCloudConfig(ref m_currentview);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return cloudConfigList;
        }
        /// <summary>
        /// Same thread-marshalling pattern as AutoLoadConfig, but it fills
        /// IsCloudConfigFileAvailable through OnLojalnoVikConfig for the given file name.
        /// </summary>
        private bool AutoLojalnoVikConfig(string fileName)
        {
            try
            {
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.LojalnoVikConfigDelValue, new Object[] { fileName });
                }
                else
                {
                    IsCloudConfigFileAvailable = OnLojalnoVikConfig(ref m_currentview, fileName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return IsCloudConfigFileAvailable;
        }
        #endregion udp_autoconfig

        #region udp_channelselect  
        /// <summary>
        /// Selects the stream byte shown in a plot. On the UI thread, errors from OnChannelSelect
        /// are shown to the user in a message box rather than only logged, and IsChannelSet keeps
        /// its previous value.
        /// </summary>
        private bool ChannelSelect(int plotNo, int streamByte)
        {
            try
            {
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.ChannelSelectDelValue, new Object[] { plotNo, streamByte });
                }
                else
                {
                    try
                    {
                        IsChannelSet = OnChannelSelect(plotNo, streamByte);
                    }
                    catch (Exception ex)
                    {
                        MetroMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return IsChannelSet;
        }

        #endregion udp_channelselect

        /// <summary>
        /// Performs a software reset. Unlike the other marshalled methods, it holds its result in a
        /// local variable rather than a shared field.
        /// </summary>
        private bool SoftwareReset(object sender, EventArgs e)
        {
            // Because the local is not changed on the marshalled path, a call from a non-UI thread
            // always reports true, whatever the reset itself returned on the UI thread.
            bool status = true;
            try
            {

                if (ssTemplateView.InvokeRequired)
                {

                    Invoke(m_udp.resetDelValue, new Object[] { sender, e });
                }
                else
                {
                    try
                    {
                        // A failed reset raises a message box; status then stays true because the
                        // assignment never completed.
                        status = InvokeReset();
                    }
                    catch (Exception ex)
                    {
                        MetroMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }

        #region udp_logs
        /// <summary>
        /// Turns logging on or off from a state byte, where 0x01 requests logging and 0x00 requests
        /// stop, as built in toolStripLog_Click. The UI-thread path goes straight to Log_UIUpdate
        /// without the log-conversion check made by the toolbar button.
        /// </summary>
        private void EnableLogUDP(byte state)
        {
            try
            {
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.LoggingDelValue, new Object[] { state });
                }
                else
                {
                    Log_UIUpdate(state);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in EnableLogUDP : " + Ex.Message);
            }
        }
        #endregion udp_logs

        #region udp_slot_select
        /// <summary>
        /// Assigns a slot to a plot and reports the outcome through the shared IsSlotSet field,
        /// following the same thread check as the other remote commands.
        /// </summary>
        private bool SlotSelect(int plot, int slot)
        {
            try
            {
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.SlotSelectDelValue, new Object[] { plot, slot });
                }
                else
                {
                    IsSlotSet = OnSlotSelection(plot, slot);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in SlotSelect : " + Ex.Message);
            }

            return IsSlotSet;
        }
        #endregion udp_slot_select

        #region udp_select_tabview
        /// <summary>
        /// Function to select the tab view
        /// </summary>
        /// <param name="tabViewName"></param>
        /// <returns></returns>
        private bool SelectTabView(string tabViewName)
        {
            try
            {

                // When called from a worker thread, the tab name is forwarded to the UI thread,
                // and the return value is the IsTabViewAvailable field after that call.
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.tabViewSelectDelValue, new Object[] { tabViewName });
                }
                else
                {
                    IsTabViewAvailable = OnTabViewSelection(tabViewName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return IsTabViewAvailable;
        }
        #endregion udp_select_tabview

        #region udpwrite
        /// <summary>
        /// Writes a value to a register address through udp_write_update, using the current view
        /// passed by reference.
        /// </summary>
        private bool udp_write(int address, int value)
        {
            try
            {
                // The wait cursor is set before the thread check, so it is set on both paths, and
                // this method does not restore the default cursor.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.UDPWriteDelValue, new Object[] { address, value });
                }
                else
                {
                    IsWriteDone = udp_write_update(ref m_currentview, address, value);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in udp_write ****" + Ex.Message);
            }

            return IsWriteDone;
        }
        #endregion udpwrite

        /// <summary>
        /// Clears the form's reference to a child window by its text name. A name other than the
        /// four listed ones leaves every reference unchanged.
        /// </summary>
        private void Assing_null_pointer(string var_name)
        {
            switch (var_name)
            {
                case "Operation_Window":
                    m_Operation = null;
                    break;
                case "Statistic_Window":
                    Stats = null;
                    break;
                case "Calibration_Window":
                    m_calibration = null;
                    break;
                case "TestCommand_Window":
                    m_TestCommand = null;
                    break;
            }
        }

        /// <summary>
        /// Fucntion is called when application(GUI) closes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TemplateViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown order matters: the power calculation thread is stopped first, then
            // streaming via InvokeStop and Stop, then OnClosing runs, and only then is the form
            // hidden and the statistics flag cleared.
            try
            {
                // While a BCM play is active with its sweep enabled and the close is not forced,
                // the handler returns before any of the stop steps run.
                if (m_driverclass.is_bcm_playclicked)
                {
                     if (!uarttransferclass.isForceClosed && uarttransferclass.IsBCMSweepEnabled)
                    {
                        return;
                    }
                }
                PowerCalculationThreadStop();
                InvokeStop();
                Stop();
                OnClosing();
                this.Hide();
                m_driverclass.is_statsopen = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in TemplateViewClass_FormClosing ****" + ex.Message);
            }
        }

        /// <summary>
        /// Function to trigger a Stop event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripStop_Click(object sender, EventArgs e)
        {
            try
            {
                // The cursor is reset to default only on the direct UI-thread path below, not
                // after the Invoke path.
                Cursor.Current = Cursors.WaitCursor;
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.StopDelValue, new Object[] { sender, e });
                }
                else
                {
                    try
                    {
                        InvokeStop();
                    }
                    catch (Exception ex)
                    {
                        MetroMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (m_TestCommand != null)
                    {
                        // Only the low byte of chipid is compared. The counter-value button is
                        // enabled when that byte differs from each of the three listed chip
                        // constants, and disabled when it matches any one of them.
                        if ((((m_driverclass.chipid & 0xFF) != uarttransferclass.CHIP400x) && ((m_driverclass.chipid & 0xFF) != uarttransferclass.CHIP410x) && ((m_driverclass.chipid & 0xFF)  != uarttransferclass.CHIP410x_0xc1)))
                        {

                            m_TestCommand.btnGetCtrValue.Enabled = true;
                        }
                        else
                        {
                            m_TestCommand.btnGetCtrValue.Enabled = false;
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Function to trigger a start event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripPlay_Click(object sender, EventArgs e)
        {
            // Checks run in a fixed order: the counter button is disabled and the pause flag
            // cleared first, then the start is refused if a log download is in progress.
            try
            {

                Cursor.Current = Cursors.WaitCursor;

                // The counter-value button is disabled before streaming starts, including when the
                // start is later refused.
                if (m_TestCommand != null)
                {
                    m_TestCommand.btnGetCtrValue.Enabled = false;
                }
                // Clearing the pause flag here means a fresh play always starts unpaused, even if
                // the user had paused before stopping.
                m_driverclass.is_paused = false;

                if (uarttransferclass.is_GetLogOpen == true)
                {
                    MetroMessageBox.Show(this, "Cannot play while get log file is in progress", "Cannot Start", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The early return skips the cursor reset below, so the wait cursor set above
                    // remains.
                    return;
                }
                if (ssTemplateView.InvokeRequired)
                {
                    Invoke(m_udp.PlayDelValue, new Object[] { sender, e });
                }
                else
                {
                    try
                    {
                        InvokePlay();
                    }
                    catch (Exception ex)
                    {
                        MetroMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in toolStripPlay_Click ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Function to trigger a pause event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click flips m_Pause: the first click pauses and the next resumes, and the
                // driver flag, tooltip and status text follow the new value.
                m_Pause = !m_Pause;

                ssTemplateViewText.Text = "Paused";

                if (!m_Pause)
                {
                    m_driverclass.is_paused = false;
                    toolStripButtonPause.ToolTipText = "Pause";
                    ssTemplateViewText.Text = "Playing... ";
                }
                else
                {
                    m_driverclass.is_paused = true;
                    toolStripButtonPause.ToolTipText = "Resume";
                    ssTemplateViewText.Text = "Paused";
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in toolStripButtonPause_Click ****" + Ex.Message);
            }
        }

        private void toolStripModeCal_Click(object sender, EventArgs e)
        {
            try
            {
                // Calibration is refused while playback from an ADPD log is running.
                if (uarttransferclass.isPlayFromLogADPD_inprogress)
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                OnClickCalibration(ref m_currentview);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// When clicked on statistical window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_stat_Click(object sender, EventArgs e)
        {
            // Both singletons are fetched lazily on first click; the sweep measurement instance is
            // created here but not used further in this handler.
            if (Stats == null)
            {
                Stats = Statistics.Instance;
            }

            if (m_sweep == null)
            {
                m_sweep = SweepMeasurement.Instance;
            }

            // A window that is already open is only brought to the front; the reset and UI update
            // steps run only when it is first shown.
            if (Stats.IsWindowOpen == false)
            {
                ssTemplateView.Refresh();
                // Refreshes the status strip and pauses 50 ms on the UI thread before the window
                // is shown.
                System.Threading.Thread.Sleep(50);
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // A disposed window is replaced by asking the singleton again, which must hand
                // back a fresh, usable form.
                if (Stats.IsDisposed == true)
                {
                    Stats = Statistics.Instance;
                }

                Stats.Show();
                Stats.IsWindowOpen = true;

                // The statistics data is reset unless both conditions hold, meaning play was
                // clicked and playback from a log is in progress; in every other case the counts
                // start from zero.
                if (m_driver.is_playclicked == false || uarttransferclass.isPlayFromLogADPD_inprogress == false)
                {
                    Stats.ResetData();
                }
                Stats.UI_Update();
                is_formclosed = false;
                Stats.ApplyToolTips();

                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            Stats.BringToFront();
            toolStrip1.Select();
            // The flag is set even when the window was already open, and
            // TemplateViewClass_FormClosing clears it again.
            m_driverclass.is_statsopen = true;
        }

        private void btn_cal_selection_Click(object sender, EventArgs e)
        {
            try
            {
                // The same disposed-instance check as in the statistics window is applied, so that
                // Show is never called on a disposed form.
                if (m_calibration == null)
                {
                    m_calibration = Analog.DriverClasses.Calibration.Instance;
                }

                bool close_flag = true;                
                if (m_calibration.IsDisposed == true)
                {
                    m_calibration = Analog.DriverClasses.Calibration.Instance;
                }
                // A new callback delegate is installed on every click, pointing the calibration
                // window back at toolStripModeCal_Click, which guards against calibration during
                // log playback.
                m_calibration.CalDelValue = new Analog.DriverClasses.Calibration.CalibrationDelegate(toolStripModeCal_Click);
                // The clock selection is refreshed before the window is drawn and shown, so that
                // it reflects current settings.
                m_calibration.clock_SelectUpdate();
                m_calibration.Refresh();
                m_calibration.Show();
                m_calibration.IsWindowOpen = true;
                m_calibration.ApplyToolTips();

                toolStrip1.Select();
                m_calibration.BringToFront();
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in btn_cal_selection_Click ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Opens the math operation window, reusing the singleton unless it is missing or disposed,
        /// and leaves it in front with tooltips applied.
        /// </summary>
        private void btn_Opr_selection_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Operation == null)
                {
                    m_Operation = MathOperation.Instance;
                }

                bool close_flag = true;                
                if (m_Operation.IsDisposed == true)
                {
                    m_Operation = MathOperation.Instance;
                }
                m_Operation.Show();
                m_Operation.IsWindowOpen = true;

                toolStrip1.Select();
                m_Operation.BringToFront();
                m_Operation.ApplyToolTips();
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in btn_Opr_selection_Click ****" + Ex.Message);
            }
        }

        private void btn_test_command_Click(object sender, EventArgs e)
        {
            try
            {
                // The singleton is fetched on every click, so m_TestCommand is reassigned even
                // when the window is already open.
                m_TestCommand = Analog.DriverClasses.TestCommand.Instance;

                // Setup and Show run only when the driver marks the window as closed; otherwise
                // the click only brings the existing window to the front.
                if (m_driverclass.is_testcommandopen == false)
                {
                    if (m_TestCommand.IsDisposed == true)
                    {
                        m_TestCommand = Analog.DriverClasses.TestCommand.Instance;
                    }

                    m_TestCommand.label1.Select();

                    // Defaults are restored each time the window is opened, so settings from a
                    // previous session of the window are not kept.
                    m_TestCommand.Reset_Default_settings();

                    m_TestCommand.Refresh();
                    m_TestCommand.Show();

                    // The counter-value button can be enabled only while streaming is stopped; in
                    // any other state it is disabled.
                    if (m_state == STATE.STOP)
                    {
                        // With a stopped stream, the button is enabled when the low byte of chipid
                        // equals CHIP400x, CHIP410x or CHIP410x_0xc1, and disabled for any other
                        // chip.
                        if (!(((m_driverclass.chipid & 0xFF) != uarttransferclass.CHIP400x) && ((m_driverclass.chipid & 0xFF) != uarttransferclass.CHIP410x)) || 
                            ((m_driverclass.chipid & 0xFF)  == uarttransferclass.CHIP410x_0xc1)) 
                        {

                            m_TestCommand.btnGetCtrValue.Enabled = true;
                        }
                        else
                        {
                            m_TestCommand.btnGetCtrValue.Enabled = false;
                        }
                    }
                    else
                    {
                        m_TestCommand.btnGetCtrValue.Enabled = false;
                    }

                    // This flag must be cleared elsewhere when the window closes, otherwise later
                    // clicks skip setup and only bring the window to the front.
                    m_driverclass.is_testcommandopen = true;
                }
                m_TestCommand.BringToFront();
                toolStrip1.Select();

            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in btn_test_command_Click ****" + Ex.Message);
            }
        }
        private void toolStripLog_Click(object sender, EventArgs e)
        {
            try
            {
                byte state = 0;
                // The button colour stands for the logging state: a button showing disabledClr
                // means logging is off, so the click asks to turn it on with 0x01, and any other
                // colour asks to stop with 0x00.
                if (toolStripLog.BackColor == disabledClr)
                {
                    //Logging requested 
                    state = 0x01;
                }
                else
                {
                    //Logging Stop requested  
                    state = 0x00;
                }

                // Toggling is refused while a log conversion runs. The requested state has already
                // been computed but is discarded, so the colour and logging stay unchanged.
                if (uarttransferclass.isLogConvertorProgress)
                {
                    MetroMessageBox.Show(this, "Log conversion is in progress.\nPlease wait until conversion complete", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The same UI update is reached remotely through EnableLogUDP, which does not make
                // the conversion check above.
                Log_UIUpdate(state);
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in toolStripLog_Click : " + Ex.Message);
            }
        }
    }
}

/*
 * Builds flag bytes that describe the current view and units, labels each slot's operating mode
 * from register values, and collects incoming samples into per-slot ConcurrentQueue buffers for
 * statistics. GetADPDCLData uses GetSlot and the driver's per-slot sample and channel offsets to
 * unpack a raw packet into the data_CH1 and data_CH2 arrays. AddStaticData fills the slot A and B
 * queues, and AddStaticDataMultiSlot fills the slot A to L queues. Both run only after the sweep
 * skip count is reached, and both call a ClearMaxElement helper before each enqueue, so a full
 * queue is emptied and starts again from the new sample.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using System.Collections.Concurrent;
using Analog.Generic;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.DriverClasses;

using System.ComponentModel.Composition;
using NetworkTransferClass;
using Analog.Views;

using MetroFramework.Controls;

namespace Analog.Views
{
    /// <summary>
    /// This view displays the ADPD data.
    /// </summary>
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {

        #region ViewInfoStream Variables
        /// <summary>
        /// Returns a one-byte flag array for the view: a slot flag when the MultiSlot tab is
        /// showing and an interrupt-display flag when is_intrp_raised is true. Both flags go to Set
        /// with index 0. The method returns null only if an exception is thrown.
        /// </summary>
        public byte[] viewInfo(bool is_intrp_raised)
        {
            // The array is created zeroed, so if neither condition holds the caller gets the
            // single byte unchanged from creation.
            byte[] viewInfo = new byte[1];
            try
            {
                // String.Equals is an ordinal, case-sensitive match, so the tab name must match
                // this text exactly for the slot flag to be set.
                if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    Set(ref viewInfo, (int)eViewInfo.kSlot, 0);
                }
                // This check does not depend on the tab, so a raised interrupt is flagged in both
                // single-slot and multislot views.
                if (is_intrp_raised)
                {
                    Set(ref viewInfo, (int)eViewInfo.kIntpDisplay, 0);
                }

                // Returned from inside the try, so the null below is reached only through the
                // catch.
                return viewInfo;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ() = " + ex);
            }

            // Reached only after an exception was logged, so callers must be ready for null
            // instead of a flag array.
            return null;
        }

        /// <summary>
        /// Builds a two-byte array of unit flags (CTR, PTR, Q offset, stats) for the current view.
        /// In the code, index 0 of the Set calls carries slot A or multislot flags and index 1
        /// carries slot B flags. On any exception the message is logged and null is returned.
        /// </summary>
        public byte[] unitInfo()
        {
            // Starts all zero, so a flag the branches below do not set stays clear. For example,
            // in single-slot view with both graphs showing unit counts and every offset off, the
            // result is two zero bytes.
            byte[] uintInfo = new byte[2];
            
            try
            {
                // In the MultiSlot tab every flag goes to index 0 and the graph unit-count and
                // offset settings are ignored. Only the global CTR, PTR, uV, Q offset and stats
                // switches decide the result.
                if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    if (CTRCalculation.isCTREnabled_A)
                        Set(ref uintInfo, (int)eUnitInfo.kCTR, 0);
                    if (CTRCalculation.isPTREnabled_A)
                        Set(ref uintInfo, (int)eUnitInfo.kPTR, 0);
                    // When uV is enabled, CTR and PTR are both marked even if their own switches
                    // are off. With only isuVEnabled_A true, the result still carries kCTR and
                    // kPTR at index 0.
                    if (UVCalculation.isuVEnabled_A)
                    {
                        Set(ref uintInfo, (int)eUnitInfo.kCTR, 0);
                        Set(ref uintInfo, (int)eUnitInfo.kPTR, 0);
                    }
                    // Q offset depends only on the transfer-class switch here, with no per-graph
                    // check as in the single-slot branch.
                    if (uarttransferclass.isQOffsetEnabled)
                    {
                        Set(ref uintInfo, (int)eUnitInfo.kQOffset, 0);
                    }
                    // Likewise, the stats flag follows only sboolstatsOffset in multislot view.
                    if (uarttransferclass.sboolstatsOffset)
                    {
                        Set(ref uintInfo, (int)eUnitInfo.kStats, 0);
                    }
                }
                else
                {
                    // Slot A unit flags apply only when the slot A graph is not plotting raw unit
                    // counts. If it is, CTR, PTR and uV for slot A are left clear.
                    if (!zedGraph_ADPD.IsUnitCount)
                    {
                        if (CTRCalculation.isCTREnabled_A)
                            Set(ref uintInfo, (int)eUnitInfo.kCTR, 0);
                        if (CTRCalculation.isPTREnabled_A)
                            Set(ref uintInfo, (int)eUnitInfo.kPTR, 0);
                        if (UVCalculation.isuVEnabled_A)
                        {
                            Set(ref uintInfo, (int)eUnitInfo.kCTR, 0);
                            Set(ref uintInfo, (int)eUnitInfo.kPTR, 0);
                        }
                    }
                    // Slot B flags are set when the second graph is not in unit counts, or when
                    // the slot A graph is not in unit counts while overlap or OprSelect is active.
                    // For example, with zedGraph_double_slot in unit counts, zedGraph_ADPD not in
                    // unit counts and is_overlap_enabled true, slot B's CTR/PTR/uV switches still
                    // set bits at index 1.
                    if (!zedGraph_double_slot.IsUnitCount || (!zedGraph_ADPD.IsUnitCount && (is_overlap_enabled || OprSelect)))
                    {
                        if (CTRCalculation.isCTREnabled_B)
                            Set(ref uintInfo, (int)eUnitInfo.kCTR, 1);
                        if (CTRCalculation.isPTREnabled_B)
                            Set(ref uintInfo, (int)eUnitInfo.kPTR, 1);
                        // As for slot A, uV for slot B forces both CTR and PTR at index 1.
                        if(UVCalculation.isuVEnabled_B)
                        {
                            Set(ref uintInfo, (int)eUnitInfo.kCTR, 1);
                            Set(ref uintInfo, (int)eUnitInfo.kPTR, 1);
                        }
                    }
                    // Q offset is considered only if at least one graph shows Q offset, and only
                    // while the transfer-class Q offset switch is on.
                    if (zedGraph_ADPD.IsQoffset || zedGraph_double_slot.IsQoffset)
                    {
                        // With no overlap operation selected, each graph marks only its own index.
                        // With any overlap operation, both indexes are marked once either graph
                        // has Q offset on.
                        if (cmbOverlapOpr.Text == noOverLap)
                        {
                            if (uarttransferclass.isQOffsetEnabled)
                            {
                                if (zedGraph_ADPD.IsQoffset)
                                    Set(ref uintInfo, (int)eUnitInfo.kQOffset, 0);
                                if (zedGraph_double_slot.IsQoffset)
                                    Set(ref uintInfo, (int)eUnitInfo.kQOffset, 1);
                            }
                        }
                        else
                        {
                            if (uarttransferclass.isQOffsetEnabled)
                            {
                                // In overlap mode both slots are combined on one plot, so both
                                // indexes get the Q offset flag together.
                                Set(ref uintInfo, (int)eUnitInfo.kQOffset, 0);
                                Set(ref uintInfo, (int)eUnitInfo.kQOffset, 1);
                            }
                        }
                    }
                    // Stats offset follows the same split as Q offset. Without overlap each
                    // graph's IsStatsOffset decides its index, and with overlap both indexes are
                    // marked whenever the stats switch is on.
                    if (uarttransferclass.sboolstatsOffset)
                    {
                        if (cmbOverlapOpr.Text == noOverLap)
                        {
                            if (zedGraph_ADPD.IsStatsOffset)
                                Set(ref uintInfo, (int)eUnitInfo.kStats, 0);
                            if (zedGraph_double_slot.IsStatsOffset)
                                Set(ref uintInfo, (int)eUnitInfo.kStats, 1);
                        }
                        else
                        {
                            // Here the graphs' IsStatsOffset values are not consulted at all.
                            Set(ref uintInfo, (int)eUnitInfo.kStats, 0);
                            Set(ref uintInfo, (int)eUnitInfo.kStats, 1);
                        }

                    }
                }

                // Returned from inside the try, so the null below only follows a logged exception.
                return uintInfo;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;

        }

        #endregion

        /// <summary>
        /// This API is used for setting the GUI elements
        /// </summary>
        private void set_operatingmode()
        {
            // Reads the AFE trim, channel gain, calibrate and timing-option registers, then sets
            // lbl_modeA and lbl_modeB from the first matching rule in an if/else-if chain. The
            // rule order matters: the Normal_SW test comes before the trim test, so it wins
            // whenever it matches.
            try
            {
                int calVal = 0;
                // Trim values come from the binding list, while the gain values are read through
                // I2CGetRegisterValue, so the two sources are mixed in one decision.
                afe_trimA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                afe_trimB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
                ch_gain34_a = m_rc.I2CGetRegisterValue("CH_GAIN34_A", false);
                ch_gain34_b = m_rc.I2CGetRegisterValue("CH_GAIN34_B", false);
                // The CALIBRATE value is kept in calVal because value is reused below for
                // TIMING_OPTIONS, and both slot checks compare against the calibrate value.
                value = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
                calVal = value;
                // Bits 12 and 13 of CALIBRATE give the DIM enable for slot A and slot B.
                dim_enableA = m_bvc.getBitValues(value, 12, 12);
                dim_enableB = m_bvc.getBitValues(value, 13, 13);

                value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                // TIMING_OPTIONS bits 8 to 11 are slot A's mask field and bits 12 to 15 are slot
                // B's, each read as a four-bit range.
                fgl_pulse_maskA = m_bvc.getBitValues(value, 8, 11);
                fgl_pulse_maskB = m_bvc.getBitValues(value, 12, 15);

                /* Slot A operating mode */
                if ((ch_gain34_a == 10) && (calVal == 1056))
                {
                    // Chosen when the gain is 10 and CALIBRATE is 1056, whatever the trim value.
                    // For example, afe_trimA of 44645 with these two values still shows Normal_SW,
                    // not DIM or Float.
                    lbl_modeA.Text = "Normal_SW";
                }
                else if (afe_trimA != 44645)    /* NORMAL_MODE */
                {
                    // Any trim other than 44645 gives Normal, so the DIM and Float branches below
                    // are reached only with a trim of exactly 44645.
                    lbl_modeA.Text = "Normal";
                }
                else if ((afe_trimA == 44645) && dim_enableA == 1)
                {
                    // DIM requires the trim match and the slot's DIM bit set to 1.
                    lbl_modeA.Text = "DIM"; /* DIM MODE */
                }
                else if ((afe_trimA == 44645) && dim_enableA == 0)
                {
                    // Only a mask of exactly 15 gives Float Amb. Any other value, for example 7,
                    // gives Float LED. If the DIM bit were neither 0 nor 1, no branch would match
                    // and the label would keep its previous text.
                    if (fgl_pulse_maskA == 15)
                    {
                        lbl_modeA.Text = "Float Amb"; /* FLOAT_MODE */
                    }
                    else
                    {
                        lbl_modeA.Text = "Float LED";
                    }
                }

                /* Slot B operating mode */
                if ((ch_gain34_b == 10) && (calVal == 1056))
                {
                    // Slot B repeats slot A's rule order using the B registers and the shared
                    // calVal, so a CALIBRATE of 1056 can give Normal_SW for both slots when both
                    // gains are 10.
                    lbl_modeB.Text = "Normal_SW";
                }
                else if (afe_trimB != 44645)    /* NORMAL_MODE */
                {
                    lbl_modeB.Text = "Normal";
                }
                else if ((afe_trimB == 44645) && dim_enableB == 1)
                {
                    lbl_modeB.Text = "DIM"; /* DIM MODE */
                }
                else if ((afe_trimB == 44645) && dim_enableB == 0)
                {
                    if (fgl_pulse_maskB == 15)
                    {
                        lbl_modeB.Text = "Float Amb"; /* FLOAT_MODE */
                    }
                    else
                    {
                        lbl_modeB.Text = "Float LED";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read stops the method before the labels are touched, because all
                // register reads happen first. Both labels then keep their earlier text.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This API is used to remove the maximum number of samples received to display the SNR,U and V values
        /// </summary>
        /// <param name="SlotName"></param>
        private void ClearMaxElement_SNR(String SlotName)
        {
            // Empties a slot's six stat queues once they reach maxElementsForSNR, so the
            // statistics window restarts rather than sliding. For example, with a limit of 100,
            // the call that finds 100 samples clears that queue, and the caller's next Enqueue
            // leaves it holding one.
            try
            {
                // Only "SLOT_A" and "SLOT_B" are handled. Any other name, including null, matches
                // no case and changes nothing.
                switch (SlotName)
                {
                    case "SLOT_A":
                        // Each queue is tested on its own. Queues that are filled together in
                        // lockstep reach the limit on the same call and are cleared together.
                        if (cqA_D1.Count >= maxElementsForSNR)
                        {
                            // A do-while loop runs at least once. On an empty queue TryDequeue
                            // returns false without throwing, so the loop just ends. The dequeued
                            // value is discarded.
                            do
                            {
                                cqA_D1.TryDequeue(out double PullOut);
                            } while (cqA_D1.Count > 0);
                        }
                        // The same full-clear rule applies to the S1 queue.
                        if (cqA_S1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_S1.TryDequeue(out double PullOut);
                            } while (cqA_S1.Count > 0);
                        }
                        if (cqA_D2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_D2.TryDequeue(out double PullOut);
                            } while (cqA_D2.Count > 0);
                        }
                        if (cqA_S2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_S2.TryDequeue(out double PullOut);
                            } while (cqA_S2.Count > 0);
                        }
                        // The L1 and L2 queues are cleared by the same rule, although only D and S
                        // values go into the raw stats text.
                        if (cqA_L1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_L1.TryDequeue(out double PullOut);
                            } while (cqA_L1.Count > 0);
                        }
                        if (cqA_L2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_L2.TryDequeue(out double PullOut);
                            } while (cqA_L2.Count > 0);
                        }
                        break;

                    // Slot B applies the identical rule to its cqB_ queues.
                    case "SLOT_B":
                        if (cqB_D1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_D1.TryDequeue(out double PullOut);
                            } while (cqB_D1.Count > 0);
                        }
                        if (cqB_S1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_S1.TryDequeue(out double PullOut);
                            } while (cqB_S1.Count > 0);
                        }
                        if (cqB_D2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_D2.TryDequeue(out double PullOut);
                            } while (cqB_D2.Count > 0);
                        }
                        if (cqB_S2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_S2.TryDequeue(out double PullOut);
                            } while (cqB_S2.Count > 0);
                        }
                        if (cqB_L1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_L1.TryDequeue(out double PullOut);
                            } while (cqB_L1.Count > 0);
                        }
                        if (cqB_L2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_L2.TryDequeue(out double PullOut);
                            } while (cqB_L2.Count > 0);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logging the whole exception keeps the stack trace. The queues cleared before the
                // failure stay cleared.
                Console.WriteLine("Exception in ClearMaxElement_SNR API = " + ex.ToString());
            }

        }

        /// <summary>
        /// This API is used to remove the maximum number of samples received to display the SNR,U and V values for Multislot View
        /// </summary>
        /// <param name="cq_D1"></param>
        /// <param name="cq_S1"></param>
        /// <param name="cq_D2"></param>
        /// <param name="cq_S2"></param>
        /// <param name="cq_L1"></param>
        /// <param name="cq_L2"></param>
        private void ClearMaxElement_SNR_Multislot(ref ConcurrentQueue<double> cq_D1,ref ConcurrentQueue<double> cq_S1,ref ConcurrentQueue<double> cq_D2,ref ConcurrentQueue<double> cq_S2,ref ConcurrentQueue<double> cq_L1,ref ConcurrentQueue<double> cq_L2)
        {
            // Applies the same reach-limit-then-empty rule to whichever six queues the caller
            // passes, so one body serves every multislot slot from A to L. Each queue is checked
            // and cleared independently.
            try
            {
                // Once D1 holds maxElementsForSNR or more items, it is drained completely.
                if (cq_D1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        // The dequeued value is discarded. The loop stops when Count reaches zero.
                        cq_D1.TryDequeue(out double PullOut);
                    } while (cq_D1.Count > 0);
                }
                if (cq_S1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_S1.TryDequeue(out double PullOut);
                    } while (cq_S1.Count > 0);
                }
                if (cq_D2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_D2.TryDequeue(out double PullOut);
                    } while (cq_D2.Count > 0);
                }
                if (cq_S2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_S2.TryDequeue(out double PullOut);
                    } while (cq_S2.Count > 0);
                }
                // The L queues follow the same rule, so all six stay the same length when they are
                // filled together.
                if (cq_L1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_L1.TryDequeue(out double PullOut);
                    } while (cq_L1.Count > 0);
                }
                if (cq_L2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_L2.TryDequeue(out double PullOut);
                    } while (cq_L2.Count > 0);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged here. Queues processed before the failure keep their
                // new state.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This API is used to collect the samples for stats calculation
        /// </summary>
        /// <param name="CL_datasamples"></param>
        /// <param name="plotData"></param>
        private void AddStaticData(Generic.CoolidgeDataPacket CL_datasamples, ADPDCL.PlotData plotData)
        {
            /* Static stats Calculation */
            try
            {
                // AddStaticData buffers one sample set from a CoolidgeDataPacket for slots A and
                // B. It acts only when three gates pass: the sweep skip count has reached
                // sweep_skip_value, stats updating (sboolUpdateStats or c_update) is on, and the
                // driver is not in nSampleUpdate. For example, with sweep_skip_value 5, packets
                // arriving while view_sweep_skip_count is 0 to 4 are ignored.
                if (!(uarttransferclass.view_sweep_skip_count < uarttransferclass.sweep_skip_value))
                {
                    // Either switch turns on collection, so c_update can gather samples even while
                    // sboolUpdateStats is off.
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        // No sample is gathered while the driver reports an n-sample update.
                        if (!this.m_driverclass.nSampleUpdate)
                        {
                            // Slot A queues are fed only if at least one slot A channel is being
                            // plotted.
                            if (plotData.isPlotA_CH1 || plotData.isPlotA_CH2)
                            {
                                // Clearing happens before the enqueue, so a full queue restarts
                                // with this packet's values instead of exceeding the limit.
                                ClearMaxElement_SNR("SLOT_A");
                                // The six values are enqueued in the order D1, S1, L1, D2, S2, L2,
                                // one per queue, so matching positions across the queues come from
                                // the same packet.
                                cqA_D1.Enqueue(CL_datasamples.strm1_D1);
                                cqA_S1.Enqueue(CL_datasamples.strm1_S1);
                                cqA_L1.Enqueue(CL_datasamples.strm1_L1);
                                cqA_D2.Enqueue(CL_datasamples.strm1_D2);
                                cqA_S2.Enqueue(CL_datasamples.strm1_S2);
                                cqA_L2.Enqueue(CL_datasamples.strm1_L2);

                                // A value of -1 in either S field is echoed to the console, but
                                // the sample is still enqueued.
                                if (CL_datasamples.strm1_S1 == -1 || CL_datasamples.strm1_S2 == -1)
                                {
                                    Console.WriteLine("{0}\t{1}", CL_datasamples.strm1_S1.ToString(), CL_datasamples.strm1_S2.ToString());
                                }
                            }
                            // Slot B follows the same pattern with the strm2 fields and the cqB_
                            // queues.
                            if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                            {
                                ClearMaxElement_SNR("SLOT_B");
                                cqB_D1.Enqueue(CL_datasamples.strm2_D1);
                                cqB_S1.Enqueue(CL_datasamples.strm2_S1);
                                cqB_L1.Enqueue(CL_datasamples.strm2_L1);
                                cqB_D2.Enqueue(CL_datasamples.strm2_D2);
                                cqB_S2.Enqueue(CL_datasamples.strm2_S2);
                                cqB_L2.Enqueue(CL_datasamples.strm2_L2);

                                if (CL_datasamples.strm2_S1 == -1 || CL_datasamples.strm2_S2 == -1)
                                {
                                    Console.WriteLine("{0}\t{1}", CL_datasamples.strm2_S1.ToString(), CL_datasamples.strm2_S2.ToString());
                                }
                            }
                            // The raw text line is added whenever the three gates pass, even if
                            // neither slot is plotted. It holds eight values, the D and S fields
                            // of both streams, each preceded by two tabs and ending in a newline.
                            // The L values are left out of it.
                            statsRawData = statsRawData + "\t\t" + CL_datasamples.strm1_D1.ToString() + "\t\t" +
                                                                             CL_datasamples.strm1_S1.ToString() + "\t\t" +
                                                                             CL_datasamples.strm1_D2.ToString() + "\t\t" +
                                                                             CL_datasamples.strm1_S2.ToString() + "\t\t" +
                                                                             CL_datasamples.strm2_D1.ToString() + "\t\t" +
                                                                             CL_datasamples.strm2_S1.ToString() + "\t\t" + 
                                                                             CL_datasamples.strm2_D2.ToString() + "\t\t" +
                                                                             CL_datasamples.strm2_S2.ToString() + "\n";
                        }
                    }
                }/* Sweep Skip Valid count */
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps for this packet, so a slot may have been
                // enqueued without its text line being added.
                Console.WriteLine("Exception in StaticDataCalculation API = " + ex.ToString());
            }
        }

        /// <summary>
        /// This API is used to collect the samples for stats calculation for Multislot view
        /// </summary>
        /// <param name="CL_data_CH1"></param>
        /// <param name="CL_data_CH2"></param>
        /// <param name="Multi_plotData"></param>
        private void AddStaticDataMultiSlot(double[] CL_data_CH1, double[] CL_data_CH2,bool[] Multi_plotData)
        {
            // These indexes are reset from the driver for every slot, so no offset carries over
            // from one slot block to the next.
            int cool_sample_indexA = 0;
            int cool_channel_indexA = 0;
            // Keeps the CH2 starting offset, because cool_channel_indexA is post-incremented while
            // CH1 is read.
            int temp_ch2_blk = 0;

            // Offset from a slot's sample index to its second plot flag in Multi_plotData. A slot
            // is fed when the flag at its sample index or at that index plus 3 is true.
            int NpA_dark = 3;
            NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT coolidge_slot;

            try
            {
                // Same three gates as AddStaticData: sweep skip count reached, a stats switch on,
                // and no n-sample update running.
                if (!(uarttransferclass.view_sweep_skip_count < uarttransferclass.sweep_skip_value))
                {
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        if (!this.m_driverclass.nSampleUpdate)
                        {
                            /************************************ COOLIDGE SLOT A ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA;
                            // The driver supplies where this slot's plot flags start (sample
                            // index) and where its three values start in the channel arrays
                            // (channel index).
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            // For example, a sample index of 2 checks Multi_plotData[2] and
                            // Multi_plotData[5]. An index of 3 past the end of the array throws,
                            // and the catch ends the whole pass.
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                // The queues are cleared before enqueuing, as in the single-slot
                                // path, so a full set restarts at this sample.
                                ClearMaxElement_SNR_Multislot(ref cqA_D1,ref cqA_S1,ref cqA_D2,ref cqA_S2, ref cqA_L1, ref cqA_L2);
                                // CH1 holds three consecutive values per slot, taken in the order
                                // D1, S1, L1. With channel index 6, CH1[6], CH1[7] and CH1[8] go
                                // to cqA_D1, cqA_S1 and cqA_L1.
                                cqA_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqA_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqA_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                // CH2 uses the same starting offset, so with index 6, CH2[6] to
                                // CH2[8] go to D2, S2 and L2.
                                cqA_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqA_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqA_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT B ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB;
                            // Slots B to L repeat slot A's steps with their own offsets and
                            // queues. Only the enum value and the queue set change from block to
                            // block.
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqB_D1,ref cqB_S1,ref cqB_D2,ref cqB_S2,ref cqB_L1,ref cqB_L2);
                                cqB_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqB_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqB_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqB_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqB_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqB_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT C ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC;
                            // Slot C works the same way: offsets come fresh from the driver and
                            // data goes to the cqC_ queues.
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqC_D1, ref cqC_S1, ref cqC_D2, ref cqC_S2, ref cqC_L1, ref cqC_L2);
                                cqC_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqC_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqC_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqC_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqC_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqC_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT D ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD;
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqD_D1, ref cqD_S1, ref cqD_D2, ref cqD_S2, ref cqD_L1, ref cqD_L2);
                                cqD_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqD_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqD_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqD_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqD_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqD_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);

                            }
                            /************************************ COOLIDGE SLOT E ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE;
                            // If any earlier slot throws, this and all later slots are skipped for
                            // this sample, because a single try wraps all twelve blocks.
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqE_D1, ref cqE_S1, ref cqE_D2, ref cqE_S2, ref cqE_L1, ref cqE_L2);
                                cqE_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqE_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqE_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqE_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqE_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqE_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT F ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF;
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqF_D1, ref cqF_S1, ref cqF_D2, ref cqF_S2, ref cqF_L1, ref cqF_L2);
                                cqF_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqF_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqF_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqF_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqF_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqF_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT G ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG;
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqG_D1, ref cqG_S1, ref cqG_D2, ref cqG_S2, ref cqG_L1, ref cqG_L2);
                                cqG_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqG_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqG_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqG_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqG_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqG_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT H ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH;
                            // Slot H feeds the cqH_ queues. Its plot flags are at its sample index
                            // and that index plus 3.
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqH_D1, ref cqH_S1, ref cqH_D2, ref cqH_S2, ref cqH_L1, ref cqH_L2);
                                cqH_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqH_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqH_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqH_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqH_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqH_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT I ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI;
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqI_D1, ref cqI_S1, ref cqI_D2, ref cqI_S2, ref cqI_L1, ref cqI_L2);
                                cqI_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqI_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqI_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqI_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqI_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqI_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT J ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ;
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqJ_D1, ref cqJ_S1, ref cqJ_D2, ref cqJ_S2, ref cqJ_L1, ref cqJ_L2);
                                cqJ_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqJ_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqJ_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqJ_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqJ_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqJ_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT K ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK;
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqK_D1, ref cqK_S1, ref cqK_D2, ref cqK_S2, ref cqK_L1, ref cqK_L2);
                                cqK_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqK_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqK_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqK_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqK_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqK_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                            /************************************ COOLIDGE SLOT L ***************************************************/
                            coolidge_slot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL;
                            // Slot L is the last of the twelve blocks, matching the highest value
                            // GetSlot returns.
                            cool_sample_indexA = m_driverclass.GetCoolidgeSampleIndex(coolidge_slot);
                            cool_channel_indexA = m_driverclass.GetCoolidgeChannelIndex(coolidge_slot);
                            temp_ch2_blk = cool_channel_indexA;
                            if (Multi_plotData[cool_sample_indexA] || Multi_plotData[cool_sample_indexA + NpA_dark])
                            {
                                ClearMaxElement_SNR_Multislot(ref cqL_D1, ref cqL_S1, ref cqL_D2, ref cqL_S2, ref cqL_L1, ref cqL_L2);
                                cqL_D1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqL_S1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqL_L1.Enqueue(CL_data_CH1[cool_channel_indexA++]);
                                cqL_D2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqL_S2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                                cqL_L2.Enqueue(CL_data_CH2[temp_ch2_blk++]);
                            }
                        }/* Update statistics check */
                    }/* Sweep skip check */
                }
            }
            catch (Exception ex)
            {
                // This message is the same text as in AddStaticData, so the stack trace is what
                // tells the two methods apart.
                Console.WriteLine("Exception in StaticDataCalculation API = " + ex.ToString());
            }
        }

        /// <summary>
        /// This API is used to parse the raw samples received to slot wise samples and channel wise samples
        /// </summary>
        /// <param name="datapacket_CL"></param>
        /// <param name="Multi_plotData"></param>
        private void GetADPDCLData(Analog.Generic.DataPacketClass datapacket_CL, bool[] Multi_plotData)
        {
            // Unpacks one raw ADPDCL_DATA packet into the shared cl_settings.data_CH1 and data_CH2
            // arrays, slot by slot. Each slot's values land at the driver-given channel index, the
            // same three-entry layout that AddStaticDataMultiSlot reads.
            int coolidge_sample_index = 0;
            int coolidge_channel_index = 0;

            try
            {
                NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT slot;
                // Runs over NO_OF_SLOTS loop indexes. GetSlot turns each index into a slot enum,
                // and indexes past 11 map back to SLOTA.
                for (int slotIndex = 0; slotIndex < NO_OF_SLOTS; slotIndex++)
                {
                    slot = this.GetSlot(slotIndex);
                    // The active_slot and low_power arrays are indexed by the slot enum value
                    // minus one. Inactive slots and low-power slots are skipped, and their array
                    // entries keep their old values.
                    if (uarttransferclass.cl_settings.active_slot[(int)slot - 1] && !uarttransferclass.cl_settings.low_power[(int)slot - 1])
                    {
                        // The sample index walks through the packet and is post-incremented for
                        // each value read. The channel index is fixed, and the target slots are
                        // reached by adding 1 and 2.
                        coolidge_sample_index = m_driverclass.GetCoolidgeSampleIndex(slot);
                        coolidge_channel_index = m_driverclass.GetCoolidgeChannelIndex(slot);
                        // Three packet values go to data_CH1. For example, sample index 4 and
                        // channel index 3 copy ADPDCL_DATA[4], [5] and [6] into data_CH1[3], [4]
                        // and [5].
                        uarttransferclass.cl_settings.data_CH1[coolidge_channel_index] = datapacket_CL.ADPDCL_DATA[coolidge_sample_index++];
                        uarttransferclass.cl_settings.data_CH1[coolidge_channel_index + 1] = datapacket_CL.ADPDCL_DATA[coolidge_sample_index++];
                        uarttransferclass.cl_settings.data_CH1[coolidge_channel_index + 2] = datapacket_CL.ADPDCL_DATA[coolidge_sample_index++];
                        // Only when the slot's channel_num equals the COOLIDGE_SLOTA_CH2 value are
                        // the next three packet values read into data_CH2. Otherwise data_CH2 for
                        // this slot keeps its previous contents.
                        if (uarttransferclass.cl_settings.channel_num[(int)slot - 1] == (int)IntrsStatusBitPos.COOLIDGE_SLOTA_CH2)
                        {
                            uarttransferclass.cl_settings.data_CH2[coolidge_channel_index] = datapacket_CL.ADPDCL_DATA[coolidge_sample_index++];
                            uarttransferclass.cl_settings.data_CH2[coolidge_channel_index + 1] = datapacket_CL.ADPDCL_DATA[coolidge_sample_index++];
                            uarttransferclass.cl_settings.data_CH2[coolidge_channel_index + 2] = datapacket_CL.ADPDCL_DATA[coolidge_sample_index++];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An index past either array's end is caught here. Slots already copied keep their
                // new values, and the remaining slots are not updated.
                Console.WriteLine("Exception in SlotAtoF_ADPDCLdata API = " + ex.ToString());
            }
        }

        /// <summary>
        /// This API is used to get the slot info based on slot value provided
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT GetSlot(int slot)
        {
            // SLOTA is the starting value, so any index outside 0 to 11, for example -1 or 12,
            // returns SLOTA.
            NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA;
            // Indexes 0 to 11 map in order to SLOTA to SLOTL, with one slot for each case.
            switch (slot)
            {
                case 0:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA;
                    break;
                case 1:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB;
                    break;
                case 2:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC;
                    break;
                case 3:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD;
                    break;
                case 4:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE;
                    break;
                case 5:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF;
                    break;
                case 6:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG;
                    break;
                case 7:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH;
                    break;
                case 8:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI;
                    break;
                case 9:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ;
                    break;
                case 10:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK;
                    break;
                case 11:
                    dcfSlot = NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL;
                    break;
            }
            // Without a default case, an unmatched index returns the initial SLOTA.
            return dcfSlot;
        }
    }
}

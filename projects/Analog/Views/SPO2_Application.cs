/*
 * Part of the SPO2 view: it labels the operating mode of slots A and B from device registers and
 * routes per-slot sample values into shared buffers for statistics and plotting. Register values
 * read through m_rc and decoded with m_bvc set lbl_modeA and lbl_modeB. Sample paths write into
 * per-slot ConcurrentQueue fields, which are emptied completely once they reach maxElementsForSNR,
 * and into the cl_settings arrays and the listX_slot/listX_slotSpO2 lists held by
 * uarttransferclass. Positions in the packet arrays, channel arrays and plot-flag array all come
 * from m_driverclass.GetCoolidgeSampleIndex and GetCoolidgeChannelIndex, with GetSlot turning a
 * loop index into a slot. Every method catches its own exceptions and only writes them to the
 * console, so a failure part way leaves earlier writes in place.
 */
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using MetroFramework.Controls;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {

        #region Application Declarations
        #endregion
        #region Application Methods

        /// <summary>
        /// Different_mode_Calculation- To Find operating mode of Slot A and B
        /// </summary>
        void set_operatingmode()
        {
            // A failed register read jumps to the catch below, so a label may keep its text from
            // an earlier call, or only slot A's label may be updated.
            try
            {
                // The raw CALIBRATE value is copied into cal because the shared field value is
                // overwritten with TIMING_OPTIONS a few lines later, and both slots' Normal_SW
                // tests need the original.
                int cal = 0;
                afe_trimA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                afe_trimB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
                // Only the channel 3/4 gain setting is read for each slot; it feeds the Normal_SW
                // test and nothing else.
                ch_gain34_a = m_rc.I2CGetRegisterValue("CH_GAIN34_A", false);
                ch_gain34_b = m_rc.I2CGetRegisterValue("CH_GAIN34_B", false);
                value = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
                cal = value;
                // Slot A's dim flag is the field of CALIBRATE from bit NO_OF_SLOTS to bit
                // NO_OF_SLOTS (one bit), while slot B's is bit 13 of the same register.
                dim_enableA = m_bvc.getBitValues(value, NO_OF_SLOTS, NO_OF_SLOTS);
                dim_enableB = m_bvc.getBitValues(value, 13, 13);
                value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                // Slot A's pulse mask is the four-bit field from bit 8 to bit 11 of TIMING_OPTIONS
                // and slot B's is bits 12 to 15, so each can range from 0 to 15.
                fgl_pulse_maskA = m_bvc.getBitValues(value, 8, 11);
                fgl_pulse_maskB = m_bvc.getBitValues(value, 12, 15);

                // Branch order decides the label: Normal_SW wins whenever the gain is 10 and the
                // whole CALIBRATE value equals 1056, even if the trim value would otherwise pick
                // another mode, so moving this test changes results.
                if (ch_gain34_a == 10 && cal == 1056)
                {
                    // Normal_SW needs both conditions together; a gain of 10 with any other
                    // CALIBRATE value falls through to the trim tests.
                    lbl_modeA.Text = "Normal_SW";
                }
                else if (afe_trimA != 44645)
                {
                    // Any trim value other than 44645 is labelled Normal and the dim and mask
                    // fields are then ignored.
                    lbl_modeA.Text = "Normal";
                }
                else if ((afe_trimA == 44645) && (dim_enableA == 1))
                {
                    // With the trim value at 44645, a dim flag of 1 selects DIM and the pulse mask
                    // is not looked at.
                    lbl_modeA.Text = "DIM";
                }
                else if ((afe_trimA == 44645) && (dim_enableA == 0))
                {
                    // If dim_enableA is neither 0 nor 1, none of these branches runs and the label
                    // keeps its old text.
                    if (fgl_pulse_maskA == 15)
                    {
                        // Float Amb is chosen only when the mask is 15, meaning all four bits from
                        // 8 to 11 are set.
                        lbl_modeA.Text = "Float Amb";
                    }
                    else
                    {
                        // Any mask from 0 to 14, for example 7, gives Float LED.
                        lbl_modeA.Text = "Float LED";
                    }
                }


                // Slot B follows the same order of tests as slot A, using its own gain, trim, dim
                // bit and mask but the same cal value.
                if (ch_gain34_b == 10 && cal == 1056)
                {
                    lbl_modeB.Text = "Normal_SW";
                }
                else if (afe_trimB != 44645)
                {
                    // Slot B's trim test is independent of slot A, so the two slots can show
                    // different modes.
                    lbl_modeB.Text = "Normal";
                }
                else if ((afe_trimB == 44645) && (dim_enableB == 1))
                {
                    lbl_modeB.Text = "DIM";
                }
                else if ((afe_trimB == 44645) && (dim_enableB == 0))
                {
                    // As for slot A, only a mask of 15 from bits 12 to 15 gives Float Amb.
                    if (fgl_pulse_maskB == 15)
                    {
                        lbl_modeB.Text = "Float Amb";
                    }
                    else
                    {
                        lbl_modeB.Text = "Float LED";
                    }
                }
            }
            catch (Exception err)
            {
                // Only the message is printed; the exception is swallowed and the caller cannot
                // tell that the labels are stale.
                Console.WriteLine(err.Message.ToString());
            }
        }
        /// <summary>
        /// Unlike a sliding window, each queue whose Count has reached maxElementsForSNR is emptied
        /// completely rather than trimmed by one; with a limit of 100, a queue holding 100 values
        /// drops to 0 and the next enqueue leaves 1.
        /// </summary>
        private void ClearMaxElement_SNR(string SlotName)
        {
            //Dequeue if size has exceeded maxElementsForSNR
            //SLOT A
            try
            {
                // The slot is chosen by an exact string match; any name other than "SLOT_A" or
                // "SLOT_B" falls to the default case and nothing is cleared.
                switch (SlotName)
                {
                    // Each of the six queues is tested on its own, so if their counts have drifted
                    // apart they are emptied on different calls.
                    case "SLOT_A":            //CH1
                        // The test is greater than or equal, so a queue is emptied as soon as it
                        // holds exactly maxElementsForSNR values.
                        if (cqA_D1.Count >= maxElementsForSNR)
                        {
                            // The do-while keeps dequeuing until Count reaches zero; values are
                            // thrown away through the discard because only the reset matters.
                            do
                            {
                                cqA_D1.TryDequeue(out _);
                            }
                            while (cqA_D1.Count > 0);
                        }

                        // Signal queue for slot A channel 1, cleared by the same full-reset rule
                        // as the dark queue above.
                        if (cqA_S1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_S1.TryDequeue(out _);
                            } while (cqA_S1.Count > 0);
                        }

                        //CH2
                        if (cqA_D2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_D2.TryDequeue(out _);
                            }
                            while (cqA_D2.Count > 0);
                        }
                        // Signal queue for slot A channel 2, reset the same way.
                        if (cqA_S2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_S2.TryDequeue(out _);
                            }
                            while (cqA_S2.Count > 0);
                        }

                        //Common
                        if (cqA_L1.Count >= maxElementsForSNR)
                        {

                            // The two lit queues, one per channel, are reset last under the same
                            // rule.
                            do
                            {
                                cqA_L1.TryDequeue(out _);
                            }
                            while (cqA_L1.Count > 0);
                        }
                        if (cqA_L2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqA_L2.TryDequeue(out _);
                            }
                            while (cqA_L2.Count > 0);
                        }
                        // Slot A's queues are reset only by this case; slot B's are left
                        // untouched.
                        break;

                    //SLOT_B
                    case "SLOT_B":
                        // The slot B case repeats the slot A resets on the cqB_ queues, in the
                        // same order.
                        if (cqB_D1.Count >= maxElementsForSNR)                        {
                            do
                            {
                                cqB_D1.TryDequeue(out _);
                            }
                            while (cqB_D1.Count > 0);
                        }

                        if (cqB_S1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_S1.TryDequeue(out _);
                            }
                            while (cqB_S1.Count > 0);
                        }
                        if (cqB_D2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_D2.TryDequeue(out _);
                            }
                            while (cqB_D2.Count > 0);
                        }

                        if (cqB_S2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_S2.TryDequeue(out _);
                            }
                            while (cqB_S2.Count > 0);
                        }
                        // Lit queues for slot B, channels 1 and 2.
                        if (cqB_L1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_L1.TryDequeue(out _);
                            }
                            while (cqB_L1.Count > 0);
                        }
                        if (cqB_L2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqB_L2.TryDequeue(out _);
                            }
                            while (cqB_L2.Count > 0);
                        }
                        // Slot B handling ends here; nothing else is reset.
                        break;

                    default:

                        // Unknown slot names leave every queue as it is.
                        break;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is printed; queues handled before the failure stay
                // reset.
                Console.WriteLine("Exception in ClearMaxElement_SNR API = " + ex.ToString());
            }

        }

        /// <summary>
        /// Clear old data of the queues 
        /// </summary>
        private void ClearMaxElement_SNR_Multislot(ref ConcurrentQueue<double> cq_D1, ref ConcurrentQueue<double> cq_S1,
            ref ConcurrentQueue<double> cq_D2, ref ConcurrentQueue<double> cq_S2,
            ref ConcurrentQueue<double> cq_L1, ref ConcurrentQueue<double> cq_L2)
        {
            // Same reset-on-full rule as ClearMaxElement_SNR, but applied to whatever six queues
            // the caller passes, which lets AddStaticDataMultiSlot reuse it for slots A to L; the
            // arguments are the slot's queue fields passed by reference.
            try
            {
                // Each queue is emptied only when its own Count is at least maxElementsForSNR; the
                // others are left alone.
                if (cq_D1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        // Items are dequeued and discarded until the queue is empty.
                        cq_D1.TryDequeue(out _);
                    }
                    while (cq_D1.Count > 0);
                }

                // Channel 1 signal queue of the given slot.
                if (cq_S1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_S1.TryDequeue(out _);
                    }
                    while (cq_S1.Count > 0);
                }
                // Channel 2 dark queue of the given slot.
                if (cq_D2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_D2.TryDequeue(out _);
                    }
                    while (cq_D2.Count > 0);
                }

                // Channel 2 signal queue of the given slot.
                if (cq_S2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_S2.TryDequeue(out _);
                    }
                    while (cq_S2.Count > 0);
                }
                // The two lit queues are last, checked the same way.
                if (cq_L1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_L1.TryDequeue(out _);
                    }
                    while (cq_L1.Count > 0);
                }
                if (cq_L2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_L2.TryDequeue(out _);
                    }
                    while (cq_L2.Count > 0);
                }
            }
            catch (Exception e)
            {
                // Only the message is printed; the caller carries on and enqueues regardless.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Adds the slot A and B samples to the SNR queues and the raw data log
        /// </summary>
        private void AddStaticData(CoolidgeDataPacket CL_datasamples,
            PlotData plotData)

        {
            // Three gates must all pass before anything is stored: the sweep-skip counter has
            // reached sweep_skip_value, statistics updating or c_update is on, and
            // m_driverclass.nSampleUpdate is false.
            try
            {
                //rawdata save file
                if (uarttransferclass.view_sweep_skip_count >= uarttransferclass.sweep_skip_value)
                {
                    // Either flag is enough to collect statistics on this sample.
                    if ((uarttransferclass.sboolUpdateStats) || (uarttransferclass.c_update))
                    {
                        // While nSampleUpdate is true, neither the queues nor the raw-data text
                        // change.
                        if (!(m_driverclass.nSampleUpdate))
                        {
                            //Add rawdata
                            if (plotData.isPlotA_CH1 || plotData.isPlotA_CH2)
                            {
                                // Reset runs before enqueuing, so each queue holds between 1 and
                                // maxElementsForSNR values after this call; for example, with a
                                // limit of 50, a queue of 49 grows to 50 and on the next sample is
                                // emptied and refilled to 1.
                                ClearMaxElement_SNR("SLOT_A");
                                //CH1
                                cqA_D1.Enqueue(CL_datasamples.strm1_D1);
                                // Slot A stream 1 fills both channels' dark, signal and lit queues
                                // whenever either channel is plotted, not just the plotted one.
                                cqA_S1.Enqueue(CL_datasamples.strm1_S1);
                                cqA_L1.Enqueue(CL_datasamples.strm1_L1);

                                //CH2
                                cqA_D2.Enqueue(CL_datasamples.strm1_D2);
                                // Channel 2 values of stream 1 go to the slot A channel 2 queues.
                                cqA_S2.Enqueue(CL_datasamples.strm1_S2);
                                cqA_L2.Enqueue(CL_datasamples.strm1_L2);

                                // A signal value of -1 on either channel is written to the
                                // console; the value is still enqueued above.
                                if (CL_datasamples.strm1_S1 == -1 || CL_datasamples.strm1_S2 == -1)
                                {
                                    Console.WriteLine("{0}\t{1}", CL_datasamples.strm1_S1.ToString(), CL_datasamples.strm1_S2.ToString());
                                }
                            }

                            // Slot B is gated by its own plot flags, independent of slot A.
                            if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                            {
                                // Slot B's queues are reset before its six values are added, as
                                // for slot A.
                                ClearMaxElement_SNR("SLOT_B");
                                //CH1
                                cqB_D1.Enqueue(CL_datasamples.strm2_D1);
                                cqB_S1.Enqueue(CL_datasamples.strm2_S1);
                                cqB_L1.Enqueue(CL_datasamples.strm2_L1);

                                //CH2
                                cqB_D2.Enqueue(CL_datasamples.strm2_D2);
                                // Channel 2 values of stream 2 go to the slot B channel 2 queues.
                                cqB_S2.Enqueue(CL_datasamples.strm2_S2);
                                cqB_L2.Enqueue(CL_datasamples.strm2_L2);

                                // As for slot A, a -1 signal on slot B is only printed.
                                if (CL_datasamples.strm2_S1 == -1 || CL_datasamples.strm2_S2 == -1)
                                {
                                    Console.WriteLine("{0}\t{1}", CL_datasamples.strm2_S1.ToString(), CL_datasamples.strm2_S2.ToString());
                                }
                            }
                            // One line is appended per accepted sample whatever the plot flags
                            // are: stream 1 dark, signal for CH1 then CH2, then the same for
                            // stream 2, each preceded by two tabs; the lit values are queued but
                            // not written to this text.
                            statsRawData = statsRawData + "\t\t" + CL_datasamples.strm1_D1.ToString() +
                                "\t\t" + CL_datasamples.strm1_S1.ToString() + "\t\t" + CL_datasamples.strm1_D2.ToString() +
                                "\t\t" + CL_datasamples.strm1_S2.ToString() + "\t\t" + CL_datasamples.strm2_D1.ToString() +
                                "\t\t" + CL_datasamples.strm2_S1.ToString() + "\t\t" + CL_datasamples.strm2_D2.ToString() +
                                "\t\t" + CL_datasamples.strm2_S2.ToString() + "\n";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are printed and swallowed, so a failure part way can leave some
                // queues updated without the matching statsRawData line.
                Console.WriteLine("Exception in StaticDataCalculation API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Multi-slot form of AddStaticData: for each slot A to L it pulls dark, signal and lit for
        /// both channels out of the flat CH1 and CH2 arrays and queues them for SNR statistics.
        /// </summary>
        private void AddStaticDataMultiSlot(double[] CL_data_CH1, double[] CL_data_CH2,
            bool[] Multi_plotData)
        {
            // offset is 3 because each slot has three plot-flag entries for channel 1, so the
            // channel 2 flag sits three places after the channel 1 flag at isampleIndex.
            int isampleIndex = 0, ichIndex = 0, ichIndex2 = 0, offset = 3;
            // Any index out of range in Multi_plotData or the data arrays ends processing at that
            // slot, leaving later slots unqueued for this sample.
            try
            {

                //rawdata save file
                if (uarttransferclass.view_sweep_skip_count >= uarttransferclass.sweep_skip_value)
                {
                    if ((uarttransferclass.sboolUpdateStats) || (uarttransferclass.c_update))
                    {
                        if (!(m_driverclass.nSampleUpdate))
                        {
                            //Add rawdata

                            //SLOTA
                            isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_A);
                            // The channel index is the start of the slot's three values in both
                            // CH1 and CH2 arrays; ichIndex2 copies it so channel 2 reads from the
                            // same positions in its own array.
                            ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_A);
                            ichIndex2 = ichIndex;
                            // Either channel flag being set queues both channels; for example with
                            // a channel index of 6, CH1[6], CH1[7], CH1[8] go to dark, signal and
                            // lit, and CH2[6] to CH2[8] go to the channel 2 queues.
                            if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                            {
                                // The six queues are reset if full before the new values go in,
                                // keeping each between 1 and maxElementsForSNR entries.
                                ClearMaxElement_SNR_Multislot(ref cqA_D1, ref cqA_S1, ref cqA_D2, ref cqA_S2, ref cqA_L1, ref cqA_L2);
                                //CH1
                                cqA_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                // Post-increment walks dark, signal, lit in that order, so the
                                // array layout must keep that order.
                                cqA_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                cqA_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                //CH2
                                cqA_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                // Channel 2 reads advance ichIndex2 independently of ichIndex.
                                cqA_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                cqA_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                            }

                            {
                                //SLOT B
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_B);
                                // Slot B and each slot after it repeat the same steps: fresh
                                // sample and channel indices, the shared plot-flag test with
                                // offset, a reset, then six enqueues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_B);
                                ichIndex2 = ichIndex;
                                // Each slot checks its own flags; disabled slots leave their
                                // queues untouched.
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqB_D1, ref cqB_S1, ref cqB_D2, ref cqB_S2, ref cqB_L1, ref cqB_L2);
                                    //CH1
                                    cqB_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqB_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqB_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqB_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqB_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqB_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }
                                //SLOT C
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_C);
                                // Slot C uses its own indices and the cqC_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_C);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqC_D1, ref cqC_S1, ref cqC_D2, ref cqC_S2, ref cqC_L1, ref cqC_L2);
                                    //CH1
                                    cqC_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqC_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqC_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqC_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqC_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqC_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT D
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_D);
                                // Slot D, same pattern on the cqD_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_D);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqD_D1, ref cqD_S1, ref cqD_D2, ref cqD_S2, ref cqD_L1, ref cqD_L2);
                                    //CH1
                                    cqD_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqD_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqD_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqD_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqD_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqD_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT E
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_E);
                                // Slot E, same pattern on the cqE_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_E);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqE_D1, ref cqE_S1, ref cqE_D2, ref cqE_S2, ref cqE_L1, ref cqE_L2);
                                    //CH1
                                    cqE_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqE_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqE_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqE_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqE_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqE_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT F
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_F);
                                // Slot F, same pattern on the cqF_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_F);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqF_D1, ref cqF_S1, ref cqF_D2, ref cqF_S2, ref cqF_L1, ref cqF_L2);
                                    //CH1
                                    cqF_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqF_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqF_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqF_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqF_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqF_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT G
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_G);
                                // Slot G, same pattern on the cqG_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_G);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqG_D1, ref cqG_S1, ref cqG_D2, ref cqG_S2, ref cqG_L1, ref cqG_L2);
                                    //CH1
                                    cqG_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqG_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqG_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqG_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqG_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqG_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT H
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_H);
                                // Slot H, same pattern on the cqH_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_H);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqH_D1, ref cqH_S1, ref cqH_D2, ref cqH_S2, ref cqH_L1, ref cqH_L2);
                                    //CH1
                                    cqH_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqH_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqH_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqH_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqH_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqH_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT I
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_I);
                                // Slot I, same pattern on the cqI_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_I);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqI_D1, ref cqI_S1, ref cqI_D2, ref cqI_S2, ref cqI_L1, ref cqI_L2);
                                    //CH1
                                    cqI_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqI_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqI_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqI_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqI_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqI_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT J
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_J);
                                // Slot J, same pattern on the cqJ_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_J);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqJ_D1, ref cqJ_S1, ref cqJ_D2, ref cqJ_S2, ref cqJ_L1, ref cqJ_L2);
                                    //CH1
                                    cqJ_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqJ_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqJ_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqJ_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqJ_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqJ_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT K
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_K);
                                // Slot K, same pattern on the cqK_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_K);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqK_D1, ref cqK_S1, ref cqK_D2, ref cqK_S2, ref cqK_L1, ref cqK_L2);
                                    //CH1
                                    cqK_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqK_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqK_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqK_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqK_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqK_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }

                                //SLOT L
                                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_L);
                                // Slot L is the last slot handled, using the cqL_ queues.
                                ichIndex = m_driverclass.GetCoolidgeChannelIndex(COOLIDGE_SLOT.SLOT_L);
                                ichIndex2 = ichIndex;
                                if (Multi_plotData[isampleIndex] || Multi_plotData[isampleIndex + offset])
                                {
                                    ClearMaxElement_SNR_Multislot(ref cqL_D1, ref cqL_S1, ref cqL_D2, ref cqL_S2, ref cqL_L1, ref cqL_L2);
                                    //CH1
                                    cqL_D1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqL_S1.Enqueue(CL_data_CH1[ichIndex++]);
                                    cqL_L1.Enqueue(CL_data_CH1[ichIndex++]);

                                    //CH2
                                    cqL_D2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqL_S2.Enqueue(CL_data_CH2[ichIndex2++]);
                                    cqL_L2.Enqueue(CL_data_CH2[ichIndex2++]);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; slots processed before the failure keep their
                // new values.
                Console.WriteLine("Exception in StaticDataCalculation API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Copies the packet's ADPDCL_DATA and SPO2_DATA into the cl_settings channel arrays for
        /// every slot that is active and not in low power, in two passes over the slots.
        /// </summary>
        private void GetADPDCLData(DataPacketClass datapacket_CL, bool[] Multi_plotData)
        {
            // index walks the packet arrays and ichIndex is where the slot's three values start in
            // the channel arrays.
            int index = 0, ichIndex = 0;
            try
            {
                // The loop indexes 0 to NO_OF_SLOTS-1 are mapped to slots through GetSlot; any
                // index above 11 maps back to SLOT_A, which would then be copied again.
                COOLIDGE_SLOT slot = COOLIDGE_SLOT.SLOT_A;
                //ADPDCL_DATA 
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    slot = GetSlot(i);
                    // The settings arrays are indexed by the slot's enum value minus one, so the
                    // enum value and these arrays must stay aligned.
                    if (uarttransferclass.cl_settings.active_slot[(int)slot - 1] && !uarttransferclass.cl_settings.low_power[(int)slot - 1])
                    {
                        // The sample index points at the slot's first value in the packet; the
                        // three CH1 values follow it and, when present, the three CH2 values come
                        // next.
                        index = m_driverclass.GetCoolidgeSampleIndex(slot);
                        ichIndex = m_driverclass.GetCoolidgeChannelIndex(slot);


                        //CH1
                        {
                            //DARK
                            uarttransferclass.cl_settings.data_CH1[ichIndex] = datapacket_CL.ADPDCL_DATA[index++];

                            //SIGNAL
                            uarttransferclass.cl_settings.data_CH1[ichIndex + 1] = datapacket_CL.ADPDCL_DATA[index++];

                            //LIT
                            uarttransferclass.cl_settings.data_CH1[ichIndex + 2] = datapacket_CL.ADPDCL_DATA[index++];

                        }

                        // Channel 2 is copied only when channel_num for the slot equals 3;
                        // otherwise data_CH2 keeps its earlier values for this slot.
                        if (uarttransferclass.cl_settings.channel_num[(int)slot - 1] == 3)
                        {
                            //CH2
                            {
                                //DARK
                                uarttransferclass.cl_settings.data_CH2[ichIndex] = datapacket_CL.ADPDCL_DATA[index++];

                                //SIGNAL
                                uarttransferclass.cl_settings.data_CH2[ichIndex + 1] = datapacket_CL.ADPDCL_DATA[index++];

                                //LIT
                                uarttransferclass.cl_settings.data_CH2[ichIndex + 2] = datapacket_CL.ADPDCL_DATA[index++];
                            }
                        }
                    }
                }

                //SPO2_DATA
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    // Second pass over the same slots and the same tests, this time for the
                    // SPO2_DATA array.
                    slot = GetSlot(i);
                    if (uarttransferclass.cl_settings.active_slot[(int)slot - 1] && !uarttransferclass.cl_settings.low_power[(int)slot - 1])
                    {
                        // Indices are looked up again because the first pass left index advanced
                        // past the previous slot's values.
                        index = m_driverclass.GetCoolidgeSampleIndex(slot);
                        ichIndex = m_driverclass.GetCoolidgeChannelIndex(slot);
                        //Channel1
                        {
                            //DARK
                            uarttransferclass.cl_settings.data_CH1_SPO2[ichIndex] = datapacket_CL.SPO2_DATA[index++];
                            //SIGNAL
                            uarttransferclass.cl_settings.data_CH1_SPO2[ichIndex + 1] = datapacket_CL.SPO2_DATA[index++];

                            //LIT
                            uarttransferclass.cl_settings.data_CH1_SPO2[ichIndex + 2] = datapacket_CL.SPO2_DATA[index++];
                        }

                        //Channel2
                        if (uarttransferclass.cl_settings.channel_num[(int)slot - 1] == 3)
                        {
                            {
                                //DARK
                                uarttransferclass.cl_settings.data_CH2_SPO2[ichIndex] = datapacket_CL.SPO2_DATA[index++];
                                //SIGNAL
                                uarttransferclass.cl_settings.data_CH2_SPO2[ichIndex + 1] = datapacket_CL.SPO2_DATA[index++];
                                //LIT
                                uarttransferclass.cl_settings.data_CH2_SPO2[ichIndex + 2] = datapacket_CL.SPO2_DATA[index++];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Printed and swallowed; arrays written before the failure keep the new values.
                Console.WriteLine("Exception in SlotAtoF_ADPDCLdata API = " + ex.ToString());
            }
        }

        /// <summary>
        /// GetSlot - To get slot based on index
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public COOLIDGE_SLOT GetSlot(int slot)
        {
            // Any index outside 0 to 11, including negative values, falls through the switch and
            // returns SLOT_A.
            COOLIDGE_SLOT slot1 = COOLIDGE_SLOT.SLOT_A;
            // Index i maps to the i-th letter: 0 is SLOT_A, 5 is SLOT_F, 11 is SLOT_L.
            switch (slot)
            {
                case 0:
                    slot1 = COOLIDGE_SLOT.SLOT_A;
                    break;
                case 1:
                    slot1 = COOLIDGE_SLOT.SLOT_B;
                    break;
                case 2:
                    slot1 = COOLIDGE_SLOT.SLOT_C;
                    break;
                case 3:
                    slot1 = COOLIDGE_SLOT.SLOT_D;
                    break;
                case 4:
                    slot1 = COOLIDGE_SLOT.SLOT_E;
                    break;
                case 5:
                    slot1 = COOLIDGE_SLOT.SLOT_F;
                    break;
                case 6:
                    slot1 = COOLIDGE_SLOT.SLOT_G;
                    break;
                case 7:
                    slot1 = COOLIDGE_SLOT.SLOT_H;
                    break;
                case 8:
                    slot1 = COOLIDGE_SLOT.SLOT_I;
                    break;
                case 9:
                    slot1 = COOLIDGE_SLOT.SLOT_J;
                    break;
                case 10:
                    slot1 = COOLIDGE_SLOT.SLOT_K;
                    break;
                case 11:
                    slot1 = COOLIDGE_SLOT.SLOT_L;
                    break;
            }
            // The result is used by callers both as a driver lookup key and, minus one, as an
            // index into the cl_settings arrays.
            return slot1;
        }

        /// <summary>
        /// This function is to push the CoolidgeData into list 
        /// </summary>
        private void AddCoolidgedataToList(DataPacketClass datapacket_CL, bool[] Multi_plotData, int slotIndex)
        {
            // isampleIndex is used both as the position in the packet arrays and as the index into
            // the per-channel lists, so both must follow the same layout.
            int isampleIndex;
            COOLIDGE_SLOT slotIdx;
            // The pulse count for this slot divides each raw value so the lists hold per-pulse
            // values.
            int slotNumOfPulses = 0;  //add pulses divider

            // An index outside the lists, packet arrays or numOfPulse ends the call through the
            // catch, possibly after channel 1 was added but before channel 2.
            try
            {
                // slotIndex must be 0 to 11 for a distinct slot; other values quietly map to
                // SLOT_A, although numOfPulse is still read at slotIndex.
                slotIdx = GetSlot(slotIndex);
                //Get sample(DATA) index of the slot
                isampleIndex = m_driverclass.GetCoolidgeSampleIndex(slotIdx);
                //Number of Pulses from data from high level function
                slotNumOfPulses = highlevelwindow.numOfPulse[slotIndex];
                //Add data to the slot
                if (Multi_plotData[isampleIndex])
                {
                    // Only the dark list's count is checked against sampleQOffset, so the signal
                    // and lit lists are assumed to grow with it; once the limit is reached new
                    // samples are dropped rather than the list being reset.
                    if (uarttransferclass.listX_slot[isampleIndex].Count < sampleQOffset)
                    {
                        // Example: a raw dark value of 4000 with 4 pulses is stored as 1000.
                        qdataDarkCH1 = (datapacket_CL.ADPDCL_DATA[isampleIndex] / slotNumOfPulses);
                        uarttransferclass.listX_slot[isampleIndex].Add(qdataDarkCH1);
                        qdataSignalCH1 = (datapacket_CL.ADPDCL_DATA[isampleIndex + 1] / slotNumOfPulses);
                        uarttransferclass.listX_slot[isampleIndex + 1].Add(qdataSignalCH1);
                        qdataLitCH1 = (datapacket_CL.ADPDCL_DATA[isampleIndex + 2] / slotNumOfPulses);
                        uarttransferclass.listX_slot[isampleIndex + 2].Add(qdataLitCH1);

                        //SPO2
                        qdataDarkCH1 = (datapacket_CL.SPO2_DATA[isampleIndex] / slotNumOfPulses);
                        qdataSignalCH1 = (datapacket_CL.SPO2_DATA[isampleIndex + 1] / slotNumOfPulses);
                        qdataLitCH1 = (datapacket_CL.SPO2_DATA[isampleIndex + 2] / slotNumOfPulses);

                        // SPO2 values go into listX_slotSpO2 at the same positions as the raw
                        // values in listX_slot.
                        uarttransferclass.listX_slotSpO2[isampleIndex].Add(qdataDarkCH1);
                        uarttransferclass.listX_slotSpO2[isampleIndex + 1].Add(qdataSignalCH1);
                        uarttransferclass.listX_slotSpO2[isampleIndex + 2].Add(qdataLitCH1);

                    }
                }
                // Channel 2 sits three places after channel 1 in both the packet and the lists,
                // and is checked and capped separately, so it can be added even when channel 1 is
                // off or full.
                if (Multi_plotData[isampleIndex + 3] && (uarttransferclass.listX_slot[isampleIndex + 3].Count < sampleQOffset))
                {
                    // Channel 2 raw dark, signal and lit values are divided by the same pulse
                    // count as channel 1.
                    qdataDarkCH2 = (datapacket_CL.ADPDCL_DATA[isampleIndex + 3] / slotNumOfPulses);
                    qdataSignalCH2 = (datapacket_CL.ADPDCL_DATA[isampleIndex + 4] / slotNumOfPulses);
                    qdataLitCH2 = (datapacket_CL.ADPDCL_DATA[isampleIndex + 5] / slotNumOfPulses);

                    // Lists isampleIndex+3 to +5 receive channel 2 dark, signal and lit values in
                    // that order.
                    uarttransferclass.listX_slot[isampleIndex + 3].Add(qdataDarkCH2);
                    uarttransferclass.listX_slot[isampleIndex + 4].Add(qdataSignalCH2);
                    uarttransferclass.listX_slot[isampleIndex + 5].Add(qdataLitCH2);

                    //SPO2
                    qdataDarkCH2 = (datapacket_CL.SPO2_DATA[isampleIndex + 3] / slotNumOfPulses);
                    qdataSignalCH2 = (datapacket_CL.SPO2_DATA[isampleIndex + 4] / slotNumOfPulses);
                    qdataLitCH2 = (datapacket_CL.SPO2_DATA[isampleIndex + 5] / slotNumOfPulses);

                    // Channel 2 SPO2 values go into the matching listX_slotSpO2 positions.
                    uarttransferclass.listX_slotSpO2[isampleIndex + 3].Add(qdataDarkCH2);
                    uarttransferclass.listX_slotSpO2[isampleIndex + 4].Add(qdataSignalCH2);
                    uarttransferclass.listX_slotSpO2[isampleIndex + 5].Add(qdataLitCH2);
                }
            }
            catch (Exception ex)
            {
                // The full exception is printed and swallowed, so the caller gets no sign that a
                // sample was skipped.
                Console.WriteLine("Exception in AddCoolidgedataToList API = " + ex.ToString());
            }
        }
        #endregion
    }
}

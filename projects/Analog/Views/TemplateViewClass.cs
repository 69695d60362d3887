/*
 * Turns each incoming ADPD sample into statistics and display data. Samples are corrected with a
 * per-pulse baseline learned from the first sampleQOffset readings, or with fixed per-channel
 * offsets from uarttransferclass. They are then collected into per-channel windows until a sweep
 * window fills. The file also builds the tab-separated header rows for clipboard export, draws an
 * FFT magnitude spectrum with a peak label, and computes band-pass filter coefficients. All of
 * this shares state held on uarttransferclass and m_driverclass: skip counters, update flags,
 * offset lists, and the nSampleUpdate flag that StatsSweepMeasurement raises to stop
 * StatisticsDataEnqueue from collecting further samples.
 */
using ADPDServices;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using DotNETRoutines;
using MathNet.Filtering;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Dynamic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZedGraph;
using Analog.Views;

namespace Analog.Views
{
    public partial class TemplateViewClass : MetroForm
    {
        /// <summary>
        /// Adds one sample to the per-channel statistics queues. It only does so when the sweep
        /// skip counter has reached its threshold, a stats update is requested (sboolUpdateStats or
        /// c_update), and the current window has not yet been marked complete.
        /// </summary>
        protected void StatisticsDataEnqueue(ADPD_SAMPLE adpdSample)
        {
            try
            {
                if (uarttransferclass.view_sweep_skip_count >= uarttransferclass.sweep_skip_value)
                {
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        // StatsSweepMeasurement sets nSampleUpdate once a window is full. Until
                        // something clears it again, no further samples are collected here.
                        if (!m_driverclass.nSampleUpdate)
                        {
                            // A queue that has reached maxElementsForSNR is emptied completely
                            // rather than trimmed by one, so a new window starts from scratch. For
                            // example, with a window of 4 and 4 queued values, the queue drops to
                            // 0 and then holds 1 after this sample is enqueued.
                            if (cqX1.Count >= maxElementsForSNR)
                            {
                                while (cqX1.Count > 0)
                                {
                                    cqX1.TryDequeue(out _);
                                }
                            }

                            if (cqX2.Count >= maxElementsForSNR)
                            {
                                while (cqX2.Count > 0)
                                {
                                    cqX2.TryDequeue(out _);
                                }
                            }

                            if (cqY1.Count >= maxElementsForSNR)
                            {
                                while (cqY1.Count > 0)
                                {
                                    cqY1.TryDequeue(out _);
                                }
                            }

                            if (cqY2.Count >= maxElementsForSNR)
                            {
                                while (cqY2.Count > 0)
                                {
                                    cqY2.TryDequeue(out _);
                                }
                            }
                            // cqSumA is only emptied here; StatsSweepMeasurement is what adds
                            // values to it.
                            if (cqSumA.Count >= maxElementsForSNR)
                            {
                                while (cqSumA.Count > 0)
                                {
                                    cqSumA.TryDequeue(out _);
                                }
                            }

                            // Appends one line per accepted sample to statsRawData: each of the
                            // eight channel values preceded by two tabs, slot A channels first,
                            // then slot B, ending in a newline.
                            statsRawData = statsRawData + "\t\t" + adpdSample.CH1_A.ToString() +
                                                                   "\t\t" + adpdSample.CH2_A.ToString() +
                                                                   "\t\t" + adpdSample.CH3_A.ToString() +
                                                                    "\t\t" + adpdSample.CH4_A.ToString() +
                                                                   "\t\t" + adpdSample.CH1_B.ToString() +
                                                                  "\t\t" + adpdSample.CH2_B.ToString() +
                                                                  "\t\t" + adpdSample.CH3_B.ToString() +
                                                                  "\t\t" + adpdSample.CH4_B.ToString() + "\n";

                            // Slot A channels 1 to 4 map to cqX1, cqX2, cqY1 and cqY2, in that
                            // order.
                            cqX1.Enqueue(adpdSample.CH1_A);
                            cqX2.Enqueue(adpdSample.CH2_A);
                            cqY1.Enqueue(adpdSample.CH3_A);
                            cqY2.Enqueue(adpdSample.CH4_A);

                            // The slot B and cqSumB queues are checked after the slot A queues
                            // have been filled, using the same empty-when-full rule.
                            if (cqX3.Count >= maxElementsForSNR)
                            {
                                while (cqX3.Count > 0)
                                {
                                    cqX3.TryDequeue(out _);
                                }
                            }

                            if (cqX4.Count >= maxElementsForSNR)
                            {
                                while (cqX4.Count > 0)
                                {
                                    cqX4.TryDequeue(out _);
                                }
                            }

                            if (cqY3.Count >= maxElementsForSNR)
                            {
                                while (cqY3.Count > 0)
                                {
                                    cqY3.TryDequeue(out _);
                                }
                            }

                            if (cqY4.Count >= maxElementsForSNR)
                            {
                                while (cqY4.Count > 0)
                                {
                                    cqY4.TryDequeue(out _);
                                }
                            }
                            if (cqSumB.Count >= maxElementsForSNR)
                            {
                                while (cqSumB.Count > 0)
                                {
                                    cqSumB.TryDequeue(out _);
                                }
                            }

                            // Slot B channels 1 to 4 map to cqX3, cqX4, cqY3 and cqY4, in that
                            // order.
                            cqX3.Enqueue(adpdSample.CH1_B);
                            cqX4.Enqueue(adpdSample.CH2_B);
                            cqY3.Enqueue(adpdSample.CH3_B);
                            cqY4.Enqueue(adpdSample.CH4_B);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception part-way through is only logged, so queues filled before the
                // failure keep this sample and the later ones do not.
                Console.WriteLine("Exception in StatisticsDataEnqueue API = " + e);
            }
        }

        /// <summary>
        /// Removes a learned per-pulse baseline from all eight channels. For the first
        /// sampleQOffset calls it only records sample/pulse-count values and returns false. Once
        /// enough values are recorded, it subtracts each channel's average times its slot's pulse
        /// count and returns true.
        /// </summary>
        protected bool ApplyQOffset(ref ADPD_SAMPLE adpdSample)
        {
            // Pulse counts are read from uarttransferclass on every call, so the same count is
            // used for both learning and subtraction only if it does not change in between.
            int numOfPulsesA = 0;
            int numOfPulsesB = 0;
            try
            {
                numOfPulsesA = uarttransferclass.numOfPulseA;
                numOfPulsesB = uarttransferclass.numOfPulseB;
                // Only the CH1_A list count decides the phase for all eight lists; they stay the
                // same length because all eight are appended together.
                if (uarttransferclass.offsetlistCH1_A.Count < sampleQOffset)
                {
                    // Stores each reading divided by its slot's pulse count. For example, with 8
                    // pulses, CH1_A readings of 800, 808 and 816 are stored as 100, 101 and 102.
                    qCH1_A = adpdSample.CH1_A / numOfPulsesA;
                    qCH2_A = adpdSample.CH2_A / numOfPulsesA;
                    qCH3_A = adpdSample.CH3_A / numOfPulsesA;
                    qCH4_A = adpdSample.CH4_A / numOfPulsesA;

                    qCH1_B = adpdSample.CH1_B / numOfPulsesB;
                    qCH2_B = adpdSample.CH2_B / numOfPulsesB;
                    qCH3_B = adpdSample.CH3_B / numOfPulsesB;
                    qCH4_B = adpdSample.CH4_B / numOfPulsesB;

                    uarttransferclass.offsetlistCH1_A.Add(qCH1_A);
                    uarttransferclass.offsetlistCH2_A.Add(qCH2_A);
                    uarttransferclass.offsetlistCH3_A.Add(qCH3_A);
                    uarttransferclass.offsetlistCH4_A.Add(qCH4_A);

                    uarttransferclass.offsetlistCH1_B.Add(qCH1_B);
                    uarttransferclass.offsetlistCH2_B.Add(qCH2_B);
                    uarttransferclass.offsetlistCH3_B.Add(qCH3_B);
                    uarttransferclass.offsetlistCH4_B.Add(qCH4_B);

                    // QOffset_Settings runs once, on the call that brings the list to exactly
                    // sampleQOffset entries, and only when logging is enabled.
                    if (isLogEnabled)
                    {
                        if (uarttransferclass.offsetlistCH1_A.Count == sampleQOffset)
                        {
                            uarttransferclass.QOffset_Settings();
                        }
                    }
                    // false tells the caller that this sample was used for learning and left
                    // unchanged.
                    return false;
                }

                // Subtraction happens only when the count equals sampleQOffset. If the list has
                // grown beyond that, neither branch runs and the sample passes through unchanged
                // with true.
                if (uarttransferclass.offsetlistCH1_A.Count == sampleQOffset)
                {
                    // Continuing the example: the average is 101, times 8 pulses gives 808, so a
                    // later CH1_A reading of 1000 becomes 192. The average is recomputed on every
                    // call.
                    adpdSample.CH1_A = adpdSample.CH1_A - ((uarttransferclass.offsetlistCH1_A.Average() * numOfPulsesA));
                    adpdSample.CH2_A = adpdSample.CH2_A - ((uarttransferclass.offsetlistCH2_A.Average() * numOfPulsesA));
                    adpdSample.CH3_A = adpdSample.CH3_A - ((uarttransferclass.offsetlistCH3_A.Average() * numOfPulsesA));
                    adpdSample.CH4_A = adpdSample.CH4_A - ((uarttransferclass.offsetlistCH4_A.Average() * numOfPulsesA));

                    adpdSample.CH1_B = adpdSample.CH1_B - ((uarttransferclass.offsetlistCH1_B.Average() * numOfPulsesB));
                    adpdSample.CH2_B = adpdSample.CH2_B - ((uarttransferclass.offsetlistCH2_B.Average() * numOfPulsesB));
                    adpdSample.CH3_B = adpdSample.CH3_B - ((uarttransferclass.offsetlistCH3_B.Average() * numOfPulsesB));
                    adpdSample.CH4_B = adpdSample.CH4_B - ((uarttransferclass.offsetlistCH4_B.Average() * numOfPulsesB));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in applyQOffset API = " + e);
            }
            // Also reached after a logged exception, so a failed call still reports true.
            return true;
        }

        /// <summary>
        /// Same learn-then-subtract scheme as ApplyQOffset, but only for the slot A channels and
        /// numOfPulseA; the phase is decided by the CH1_A list count.
        /// </summary>
        protected bool ApplyQOffset_SlotA(ref ADPD_SAMPLE adpdSample)
        {
            int numOfPulsesA = 0;
            try
            {
                numOfPulsesA = uarttransferclass.numOfPulseA;
                if (uarttransferclass.offsetlistCH1_A.Count < sampleQOffset)
                {
                    qCH1_A = adpdSample.CH1_A / numOfPulsesA;
                    qCH2_A = adpdSample.CH2_A / numOfPulsesA;
                    qCH3_A = adpdSample.CH3_A / numOfPulsesA;
                    qCH4_A = adpdSample.CH4_A / numOfPulsesA;

                    uarttransferclass.offsetlistCH1_A.Add(qCH1_A);
                    uarttransferclass.offsetlistCH2_A.Add(qCH2_A);
                    uarttransferclass.offsetlistCH3_A.Add(qCH3_A);
                    uarttransferclass.offsetlistCH4_A.Add(qCH4_A);

                    if (isLogEnabled)
                    {
                        if (uarttransferclass.offsetlistCH1_A.Count == sampleQOffset)
                        {
                            uarttransferclass.QOffset_Settings();
                        }
                    }
                    return false;
                }

                if (uarttransferclass.offsetlistCH1_A.Count == sampleQOffset)
                {
                    adpdSample.CH1_A = adpdSample.CH1_A - ((uarttransferclass.offsetlistCH1_A.Average() * numOfPulsesA));
                    adpdSample.CH2_A = adpdSample.CH2_A - ((uarttransferclass.offsetlistCH2_A.Average() * numOfPulsesA));
                    adpdSample.CH3_A = adpdSample.CH3_A - ((uarttransferclass.offsetlistCH3_A.Average() * numOfPulsesA));
                    adpdSample.CH4_A = adpdSample.CH4_A - ((uarttransferclass.offsetlistCH4_A.Average() * numOfPulsesA));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in applyQOffset API = " + e);
            }
            return true;
        }

        /// <summary>
        /// Slot B counterpart using numOfPulseB. Its phase is decided by the CH1_B list count, so
        /// slot B can be learning while slot A is already correcting.
        /// </summary>
        protected bool ApplyQOffset_SlotB(ref ADPD_SAMPLE adpdSample)
        {
            int numOfPulsesB = 0;
            try
            {
                numOfPulsesB = uarttransferclass.numOfPulseB;
                if (uarttransferclass.offsetlistCH1_B.Count < sampleQOffset)
                {
                    qCH1_B = adpdSample.CH1_B / numOfPulsesB;
                    qCH2_B = adpdSample.CH2_B / numOfPulsesB;
                    qCH3_B = adpdSample.CH3_B / numOfPulsesB;
                    qCH4_B = adpdSample.CH4_B / numOfPulsesB;

                    uarttransferclass.offsetlistCH1_B.Add(qCH1_B);
                    uarttransferclass.offsetlistCH2_B.Add(qCH2_B);
                    uarttransferclass.offsetlistCH3_B.Add(qCH3_B);
                    uarttransferclass.offsetlistCH4_B.Add(qCH4_B);

                    if (isLogEnabled)
                    {
                        if (uarttransferclass.offsetlistCH1_B.Count == sampleQOffset)
                        {
                            uarttransferclass.QOffset_Settings();
                        }
                    }
                    return false;
                }

                if (uarttransferclass.offsetlistCH1_B.Count == sampleQOffset)
                {
                    adpdSample.CH1_B = adpdSample.CH1_B - ((uarttransferclass.offsetlistCH1_B.Average() * numOfPulsesB));
                    adpdSample.CH2_B = adpdSample.CH2_B - ((uarttransferclass.offsetlistCH2_B.Average() * numOfPulsesB));
                    adpdSample.CH3_B = adpdSample.CH3_B - ((uarttransferclass.offsetlistCH3_B.Average() * numOfPulsesB));
                    adpdSample.CH4_B = adpdSample.CH4_B - ((uarttransferclass.offsetlistCH4_B.Average() * numOfPulsesB));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in applyQOffset API = " + e);
            }
            return true;
        }

        /// <summary>
        /// Adds the fixed per-channel offsets held on uarttransferclass to all eight channels.
        /// Values are added, not subtracted, so the sign of a correction comes from the stored
        /// offset itself.
        /// </summary>
        protected void ApplyStatsOffset(ref ADPD_SAMPLE adpdSample)
        {
            try
            {
                adpdSample.CH1_A = adpdSample.CH1_A + uarttransferclass.chA1offset;
                adpdSample.CH2_A = adpdSample.CH2_A + uarttransferclass.chA2offset;
                adpdSample.CH3_A = adpdSample.CH3_A + uarttransferclass.chA3offset;
                adpdSample.CH4_A = adpdSample.CH4_A + uarttransferclass.chA4offset;

                adpdSample.CH1_B = adpdSample.CH1_B + uarttransferclass.chB1offset;
                adpdSample.CH2_B = adpdSample.CH2_B + uarttransferclass.chB2offset;
                adpdSample.CH3_B = adpdSample.CH3_B + uarttransferclass.chB3offset;
                adpdSample.CH4_B = adpdSample.CH4_B + uarttransferclass.chB4offset;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + e);
            }
        }

        /// <summary>
        /// Slot A-only version of ApplyStatsOffset, touching CH1_A to CH4_A.
        /// </summary>
        protected void ApplyStatsOffset_SlotA(ref ADPD_SAMPLE adpdSample)
        {
            try
            {
                adpdSample.CH1_A = adpdSample.CH1_A + uarttransferclass.chA1offset;
                adpdSample.CH2_A = adpdSample.CH2_A + uarttransferclass.chA2offset;
                adpdSample.CH3_A = adpdSample.CH3_A + uarttransferclass.chA3offset;
                adpdSample.CH4_A = adpdSample.CH4_A + uarttransferclass.chA4offset;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + e);
            }
        }

        /// <summary>
        /// Slot B-only version of ApplyStatsOffset, touching CH1_B to CH4_B.
        /// </summary>
        protected void ApplyStatsOffset_SlotB(ref ADPD_SAMPLE adpdSample)
        {
            try
            {
                adpdSample.CH1_B = adpdSample.CH1_B + uarttransferclass.chB1offset;
                adpdSample.CH2_B = adpdSample.CH2_B + uarttransferclass.chB2offset;
                adpdSample.CH3_B = adpdSample.CH3_B + uarttransferclass.chB3offset;
                adpdSample.CH4_B = adpdSample.CH4_B + uarttransferclass.chB4offset;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + e);
            }
        }

        /// <summary>
        /// Records the per-slot channel sums for a sample, detects when a statistics window is
        /// full, and advances the sweep skip counter. It uses the same three-part gate as
        /// StatisticsDataEnqueue.
        /// </summary>
        protected void StatsSweepMeasurement(ADPD_SAMPLE adpdSample)
        {
            try
            {
                // The window size is refreshed from sampleWindow on every call.
                // StatisticsDataEnqueue uses whatever value was last stored here.
                maxElementsForSNR = uarttransferclass.sampleWindow;
                if (uarttransferclass.view_sweep_skip_count >= uarttransferclass.sweep_skip_value)
                {
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        if (!m_driverclass.nSampleUpdate)
                        {
                            // Each sum adds the four channels of one slot as they arrive in
                            // adpdSample, after any offset the caller has already applied.
                            cqSumA.Enqueue(adpdSample.CH1_A + adpdSample.CH2_A + adpdSample.CH3_A + adpdSample.CH4_A);
                            cqSumB.Enqueue(adpdSample.CH1_B + adpdSample.CH2_B + adpdSample.CH3_B + adpdSample.CH4_B);


                            // The window counts as complete when either cqX1 (slot A) or cqX3
                            // (slot B) holds exactly maxElementsForSNR values. It therefore
                            // depends on StatisticsDataEnqueue having filled those queues.
                            if (cqX1.Count == maxElementsForSNR || cqX3.Count == maxElementsForSNR)
                            {
                                // Setting this flag stops both this method and
                                // StatisticsDataEnqueue from queueing more samples.
                                m_driverclass.nSampleUpdate = true;
                                // Restarts the skip count after a completed window. Because of the
                                // increment below, it is already 2 when this call returns if
                                // sweep_skip_value is above 1.
                                uarttransferclass.view_sweep_skip_count = 1;
                            }
                        }
                    }
                }
                // The counter only advances when skipping is configured (value above 1) and stats
                // are requested. For example, with sweep_skip_value 3, the count goes 1 to 2 on
                // the completing call, fails the gate at 2, and passes again at 3. With a value of
                // 1 the count stays at 1, which already passes.
                if (uarttransferclass.sweep_skip_value > 1 && (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update))
                {
                    uarttransferclass.view_sweep_skip_count++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in StatsSweepMeasurement API = " + e);
            }
        }

        /// <summary>
        /// Starts a clipboard export for the single-slot graph by writing a fresh header row: a
        /// Time column followed by one column per selected channel.
        /// </summary>
        protected void OnzedGraph_ADPD_ContextMenuExportToClipboard(CHANNEL_SELECTION channelSelection, bool isSmokeCalibrationEnable = false)
        {
            try
            {
                Console.WriteLine("Export to clipboard");

                // The export flag is raised only while acquisition is playing and not paused. The
                // header is rebuilt either way.
                if ((m_driverclass.is_adpd_playclicked && (m_Pause == false)))
                    exporttoclipboard = true;

                datatoexport = "";

                datatoexport += "Time\t";
                UpdateDataToExportVar(channelSelection, isSmokeCalibrationEnable);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Builds the clipboard header for the two-slot graph. It uses either the Opr columns or
        /// the per-channel columns, depending on OprSelect.
        /// </summary>
        protected void OnZedGraph_double_slot_ContextMenuExportToClipboard(CHANNEL_SELECTION channelSelection, bool isSmokeCalibrationEnable = false)
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // datatoexport is reset to a Time header only while playing and not paused. In any
                // other state the new header text is appended to the existing content.
                if ((m_driverclass.is_adpd_playclicked && (m_Pause == false)))
                {
                    datatoexport = "";
                    datatoexport += "Time\t";
                }
                // In Opr mode, without smoke calibration, the raw column is always written. With
                // calibration, the raw and calibrated columns follow their own selection flags.
                if (OprSelect)
                {
                    export_Clip_Opr = true;
                    if (!isSmokeCalibrationEnable)
                    {
                        datatoexport += " Opr_RawData\t";
                    }
                    else
                    {
                        if (channelSelection.isOprRawData_Selected)
                        {
                            datatoexport += " Opr_RawData\t";
                        }
                        if (channelSelection.isOprCalibratedData_Selected)
                        {
                            datatoexport += " Opr_CalibratedData\t";
                        }
                    }
                    datatoexport += Environment.NewLine;
                }
                else
                {
                    // Outside Opr mode the export flag is raised regardless of play or pause
                    // state, unlike in the single-slot handler.
                    exporttoclipboard = true;
                    UpdateDataToExportVar(channelSelection, isSmokeCalibrationEnable);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Appends one tab-terminated column name per selected channel to datatoexport, slot A
        /// first, then slot B, and ends the row with a newline. Calibrated columns appear only when
        /// isSmokeCalibrationEnable is true.
        /// </summary>
        private void UpdateDataToExportVar(CHANNEL_SELECTION channelSelection, bool isSmokeCalibrationEnable = false)
        {

            // A mode string that matches none of the cases adds no columns for that slot, but the
            // row is still terminated.
            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":

                    {
                        // Each raw column is directly followed by its calibrated column, so column
                        // order alternates raw, calibrated per channel.
                        if (channelSelection.isCH1_A_Selected)
                        {
                            datatoexport += " CH1_A\t";
                        }
                        if (channelSelection.isCH1_calib_A_Selected & isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH1_A\t";
                        }
                        if (channelSelection.isCH2_A_Selected)
                        {
                            datatoexport += " CH2_A\t";
                        }
                        if (channelSelection.isCH2_calib_A_Selected & isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH2_A\t";
                        }
                        if (channelSelection.isCH3_A_Selected)
                        {
                            datatoexport += " CH3_A\t";
                        }
                        if (channelSelection.isCH3_calib_A_Selected & isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH3_A\t";
                        }
                        if (channelSelection.isCH4_A_Selected)
                        {
                            datatoexport += " CH4_A\t";
                        }
                        if (channelSelection.isCH4_calib_A_Selected & isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH4_A\t";
                        }
                        if (channelSelection.isSUM_SLOTA_Selected)
                        {
                            datatoexport += " SUM_A\t";
                        }
                        if (channelSelection.isSUM_calib_SLOTA_Selected & isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_SUM_A\t";
                        }
                    }
                    break;
                // In the sum modes the slot produces a single column, and it is controlled by the
                // CH1 selection flags.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {

                        if (channelSelection.isCH1_A_Selected)
                        {
                            datatoexport += " SUM_SLOTA\t";
                        }
                        if (channelSelection.isCH1_calib_A_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_SUM_SLOTA\t";
                        }
                    }
                    break;
            }
            // Slot B columns follow the same rules as slot A, using the B selection flags and
            // current_modeB.
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        if (channelSelection.isCH1_B_Selected)
                        {
                            datatoexport += " CH1_B\t";
                        }
                        if (channelSelection.isCH1_calib_B_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH1_B\t";
                        }
                        if (channelSelection.isCH2_B_Selected)
                        {
                            datatoexport += " CH2_B\t";
                        }
                        if (channelSelection.isCH2_calib_B_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH2_B\t";
                        }
                        if (channelSelection.isCH3_B_Selected)
                        {
                            datatoexport += " CH3_B\t";
                        }
                        if (channelSelection.isCH3_calib_B_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH3_B\t";
                        }
                        if (channelSelection.isCH4_B_Selected)
                        {
                            datatoexport += " CH4_B\t";
                        }
                        if (channelSelection.isCH4_calib_B_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_CH4_B\t";
                        }
                        if (channelSelection.isSUM_SLOTB_Selected)
                        {
                            datatoexport += " SUM_B\t";
                        }
                        if (channelSelection.isSUM_calib_SLOTB_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_SUM_B\t";
                        }
                    }
                    break;
                case "ADPDDrv_SUM_32":
                case "ADPDDrv_SUM_16":
                    {
                        if (channelSelection.isCH1_B_Selected)
                        {
                            datatoexport += " SUM_SLOTB\t";
                        }
                        if (channelSelection.isCH1_calib_B_Selected && isSmokeCalibrationEnable)
                        {
                            datatoexport += " CALIB_SUM_SLOTB\t";
                        }
                    }
                    break;
            }
            // Ends the header row with the platform newline.
            datatoexport += Environment.NewLine;
        }

        /// <summary>
        /// Builds the header row for exporting the FFT graph. Each selected channel gets a
        /// frequency column and a magnitude column, following the same mode and selection rules as
        /// the time-domain header but without calibrated or Time columns.
        /// </summary>
        protected void OnZedGraphControl_FFT_SlotX_ContextMenuExportToClipboard(CHANNEL_SELECTION channelSelection)
        {
            try
            {
                Console.WriteLine("Export to clipboard");

                // As in the time-domain handler, the FFT export flag is raised only while playing
                // and unpaused, and the header is always reset.
                if ((m_driverclass.is_adpd_playclicked && (m_Pause == false)))
                    exporttoclipboard_FFT = true;

                datatoexport_FFT = "";

                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        {

                            if (channelSelection.isCH1_A_Selected)
                            {
                                // Each channel contributes a pair of columns because every
                                // spectrum has its own frequency axis.
                                datatoexport_FFT += "Frequency(CH1_A)\t CH1_A\t";
                            }
                            if (channelSelection.isCH2_A_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH2_A)\t CH2_A\t";
                            }
                            if (channelSelection.isCH3_A_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH3_A)\t CH3_A\t";
                            }
                            if (channelSelection.isCH4_A_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH4_A)\t CH4_A\t";
                            }

                            if (channelSelection.isSUM_SLOTA_Selected)
                            {
                                datatoexport_FFT += "Frequency(SUM_A)\t SUM_A\t";
                            }
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        {
                            if (channelSelection.isCH1_A_Selected)
                            {
                                datatoexport_FFT += "Frequency(SUM_SLOTA)\t SUM_SLOTA\t";
                            }
                        }
                        break;
                }
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        {
                            if (channelSelection.isCH1_B_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH1_B)\t CH1_B\t";
                            }
                            if (channelSelection.isCH2_B_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH2_B)\t CH2_B\t";
                            }
                            if (channelSelection.isCH3_B_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH3_B)\t CH3_B\t";
                            }
                            if (channelSelection.isCH4_B_Selected)
                            {
                                datatoexport_FFT += "Frequency(CH4_B)\t CH4_B\t";
                            }
                            if (channelSelection.isSUM_SLOTB_Selected)
                            {
                                datatoexport_FFT += "Frequency(SUM_B)\t SUM_B\t";
                            }
                        }
                        break;
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_SUM_16":
                        {
                            if (channelSelection.isCH1_B_Selected)
                            {
                                datatoexport_FFT += "Frequency(SUM_SLOTB)\t SUM_SLOTB\t";
                            }
                        }

                        break;
                }

                datatoexport_FFT += Environment.NewLine;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Computes the magnitude spectrum of outdata and replaces the points in pListFFT with it.
        /// It then labels the strongest component above 0.7 Hz on the pane of the given slot.
        /// </summary>
        private void ApplyFFT(double[] outdata, IPointListEdit pListFFT, CTRCalculation.ENABLED_SLOT ActiveSlot, CHANNEL_TYPE channelType, bool isBPFChecked)
        {
            int j, k;
            ////FFT Generation
            double[] dInputFFT = new double[outdata.Length * 2];
            double[] filteredSignal = new double[outdata.Length];
            double[] fftData = null;

            double a;
            // With the band-pass option on, the filtered signal is copied back into outdata, so
            // the caller's array is changed in place. A filter failure is logged and the
            // unfiltered data is used.
            if (isBPFChecked)
            {
                try
                {
                    filtfilt(outdata, filteredSignal);
                    Array.Copy(filteredSignal, 0, outdata, 0, filteredSignal.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            // Packs the real signal as interleaved complex pairs: sample j goes to index 2j, and
            // index 2j+1 holds a zero imaginary part.
            for (j = 0, k = 0; j < outdata.Length; j++, k += 2)
            {
                dInputFFT[k] = outdata[j];
                dInputFFT[k + 1] = 0;
            }

            try
            {
                if (dInputFFT != null)
                {
                    // The FFT call is serialised on m_lock.
                    lock (m_lock)
                    {
                        fftData = DotNETRoutines.Signal.FFT(dInputFFT);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                // If the FFT throws, the method returns before pListFFT is cleared, so the
                // previous spectrum stays on screen.
                return;
            }

            pListFFT.Clear();

            // a is the frequency step per bin. With an fftData length of 512 and SAMP_FREQUENCY
            // 50, Effective_SF is 100 and a is 100/256, which is about 0.39 Hz.
            Effective_SF = SAMP_FREQUENCY * 2;
            a = (double)Effective_SF / (fftData.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double Max_Ampl = 0;
                double Fundamental_Freq = 0;
                // The loop walks complex pairs over the first half of fftData, so bin i/2 runs up
                // to fftData.Length/4 - 1. In the example that is bins 0 to 127, reaching about
                // 49.6 Hz. positiveFreq must hold that many entries.
                for (int i = 0; i < (fftData.Length / 2); i += 2)
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(fftData[i], fftData[i + 1]);

                    // Bin 0 (the DC term) is stored but not plotted.
                    if (i > 0)
                    {
                        pListFFT.Add(((i / 2) * a), positiveFreq[i / 2]);
                    }

                    // The peak search ignores frequencies at or below 0.7 Hz. Because the
                    // comparison is strict, the lowest bin wins a tie. If nothing qualifies, the
                    // label sits at 0 Hz with amplitude 0.
                    if (((i / 2) * a) > 0.7)
                    {
                        if (positiveFreq[i / 2] > Max_Ampl)
                        {
                            Max_Ampl = positiveFreq[i / 2];
                            // The reported frequency is rounded to two decimals. In the example,
                            // bin 5 gives 1.95 Hz.
                            Fundamental_Freq = ((System.Math.Round((i / 2) * a, 2)));
                        }
                    }
                }
                // The label is added only for slot A or slot B. Any other slot value draws no
                // label.
                TextObj fftObj = getFFTTextObject(Fundamental_Freq, Max_Ampl, channelType);
                if (fftObj != null)
                {
                    if (ActiveSlot == CTRCalculation.ENABLED_SLOT.SLOTA)
                    {
                        FFT_Pane_A.GraphObjList.Add(fftObj);
                    }
                    else if (ActiveSlot == CTRCalculation.ENABLED_SLOT.SLOTB)
                    {
                        FFT_Pane_B.GraphObjList.Add(fftObj);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception = " + e);
            }
        }

        /// <summary>
        /// Creates the peak label text "&lt;frequency&gt; Hz", anchored at the peak's own frequency
        /// and amplitude in axis coordinates. It has bold white text on a fill in the channel's
        /// line colour.
        /// </summary>
        private TextObj getFFTTextObject(double frequency, double MaxValue, CHANNEL_TYPE channelType)
        {
            TextObj outuputObj = null;
            try
            {
                // No label is produced in the factory trim view, and the caller skips a null
                // result.
                if (m_currentview == DriverClass.CurrentView.CurrentView_FACTORY_TRIM)
                    return null;

                outuputObj = new TextObj((frequency + " Hz"), frequency, MaxValue, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);

                outuputObj.ZOrder = ZOrder.A_InFront;
                outuputObj.FontSpec.Border.IsVisible = false;
                outuputObj.FontSpec.Size = 14;
                outuputObj.FontSpec.IsBold = true;
                outuputObj.FontSpec.FontColor = Color.White;
                outuputObj.FontSpec.Fill.IsVisible = false;
                // The fill set here replaces the Fill object from the previous line, so the
                // channel colour is what shows.
                outuputObj.FontSpec.Fill = new Fill(getChannelLineColor(channelType), true);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getFFTTextObject API = " + e);
            }

            return outuputObj;
        }

        /// <summary>
        /// Maps a channel to its plot colour. CH4_A and any unlisted channel both return black.
        /// </summary>
        private Color getChannelLineColor(CHANNEL_TYPE channelType)
        {
            Color lineColor = Color.Black;
            switch (channelType)
            {
                case CHANNEL_TYPE.CH1_A:
                    lineColor = Color.DarkGoldenrod;
                    break;
                case CHANNEL_TYPE.CH2_A:
                    lineColor = Color.DarkCyan;
                    break;
                case CHANNEL_TYPE.CH3_A:
                    lineColor = Color.Indigo;
                    break;
                case CHANNEL_TYPE.CH4_A:
                    lineColor = Color.Black;
                    break;
                case CHANNEL_TYPE.CH1_B:
                    lineColor = Color.SkyBlue;
                    break;
                case CHANNEL_TYPE.CH2_B:
                    lineColor = Color.Magenta;
                    break;
                case CHANNEL_TYPE.CH3_B:
                    lineColor = Color.Orange;
                    break;
                case CHANNEL_TYPE.CH4_B:
                    lineColor = Color.DeepPink;
                    break;
                case CHANNEL_TYPE.SUM_SLOTA:
                    lineColor = Color.DarkViolet;
                    break;
                case CHANNEL_TYPE.SUM_SLOTB:
                    lineColor = Color.Brown;
                    break;
                default:
                    break;
            }
            return lineColor;
        }

        /// <summary>
        /// Recomputes the fourth-order band-pass coefficients from the normalised edge frequencies
        /// NormFreq[0] and NormFreq[1]. It scales the integer numerator from ccof_bwbp by Scalfac,
        /// takes the denominator from dcof_bwbp, and passes both to b_a_coeffgen to fill b_a.
        /// </summary>
        public void UpdateIIRCoeff()
        {
            Scalfac = sf_bwbp(4, NormFreq[0], NormFreq[1]);
            int[] dv1 = ccof_bwbp(4);
            dv3 = dcof_bwbp(4, NormFreq[0], NormFreq[1]);
            // An order-4 band-pass has 2n+1 = 9 coefficients, which is why exactly nine entries of
            // dv2 are scaled.
            for (int i = 0; i < 9; i++)
            {
                dv2[i] = dv1[i] * Scalfac;
            }
            b_a_coeffgen(4, dv2, dv3, ref b_a);
        }

        /// <summary>
        /// Builds the denominator coefficients for an order-n band-pass from normalised edges f1f
        /// and f2f. It multiplies n pole factors together and returns 2n+1 real coefficients whose
        /// leading value is 1.
        /// </summary>
        protected double[] dcof_bwbp(int n, double f1f,double f2f)
        {
            int k;
            double Wn_DC, a3, b, a2, b1, b2,temp;
            double[] rcof = new double[2 * n];
            double[] temparr = new double[2 * n];
            double[] outarr = null;

            // Wn_DC is the cosine of the centre angle. temp is half the bandwidth angle, with b
            // and a2 its sine and cosine, so b1 equals sin(2*temp) and b2 equals cos(2*temp) by
            // the double-angle identities.
            Wn_DC = System.Math.Cos(System.Math.PI * (f2f + f1f) / 2);
            temp = System.Math.PI * (f2f - f1f) / 2;
            b = System.Math.Sin(temp);
            a2 = System.Math.Cos(temp);
            b1 = 2 * b * a2;
            b2 = 2 * a2 * a2 - 1;
            for (k = 0; k < n; k++)
            {
                // The angles π(2k+1)/(2n) spread n poles evenly around the half circle, the
                // placement used by a Butterworth prototype. For n = 4 they are π/8, 3π/8, 5π/8
                // and 7π/8.
                double temparg = System.Math.PI * (2 * k + 1) / (2 * n);
                double sin_K = System.Math.Sin(temparg);
                a3 = System.Math.Cos(temparg);
                double temp1 = 1 + b1 * sin_K;
                // For factor k, rcof stores the constant term and temparr the linear term, each as
                // a real and imaginary pair at indexes 2k and 2k+1. All terms are divided by the
                // same 1 + b1*sin_K.
                rcof[2 * k] = b2 / temp1;
                rcof[2 * k + 1] = b1 * a3 / temp1;
                temparr[2 * k] = -2 * Wn_DC * (a2 + b * sin_K) / temp1;
                temparr[2 * k + 1] = -2 * Wn_DC * b * a3 / temp1;
            }
            // The n factors are multiplied together to give the expanded product.
            outarr = trinomial_mult(n, temparr, rcof);

            // The product's real parts sit at even indexes. This step and the loop below compact
            // them forward behind a leading 1, giving 1, outarr[0], outarr[2], outarr[4] and so
            // on.
            outarr[1] = outarr[0];
            outarr[0] = 1;
            // The copy is done in place safely because 2k-2 is never less than k for k of 2 or
            // more. For n = 4, k = 3 reads index 4, k = 4 reads index 6, and so on up to k = 8,
            // which reads index 14. Index 2 already holds its own value.
            for (k = 3; k <= 2 * n; k++)
                outarr[k] = outarr[2 * k - 2];
            return outarr;
        }
    }
}

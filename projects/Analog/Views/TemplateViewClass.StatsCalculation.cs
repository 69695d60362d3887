/*
 * Computes population mean, maximum, minimum and standard deviation for the sample queues of two
 * sensor slots (A and B), an optional math channel and an optional calibrated math channel,
 * storing the figures in StatsClass objects. calculateSD picks the queues to read from each slot's
 * current mode string on uarttransferclass and copies the filled objects out through its ref
 * parameters. It sets SDCalculated to true only when every enabled group had data; otherwise it
 * stops at the first empty group. CalculateStatistics repeats the six-queue Coolidge calculation
 * for any caller-supplied set of queues.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework.Controls;
using ZedGraph;

namespace Analog.Views {
    public partial class TemplateViewClass : MetroFramework.Forms.MetroForm {

        /// <summary>
        /// Fills sc_1 (slot A), sc_2 (slot B), sc_3 (math) and sc_4 (calibrated math) in that order
        /// and assigns each to its ref parameter only once that group is complete. An early exit
        /// leaves SDCalculated false and returns the object of the group that had no data. Groups
        /// finished before the exit have already been written to their ref targets. On success it
        /// returns sc_2.
        /// </summary>
        private StatsClass calculateSD(ref StatsClass sc_A, ref StatsClass sc_B, ref StatsClass sc_C, ref StatsClass sc_D) {
            // avg holds only the sum-channel mean, while sd_sum is reused as the sum of squared
            // deviations for every series.
            double avg = 0, sd_sum = 0;


            // Slot A's mode decides which queues are read. Modes not listed leave sc_A unchanged
            // and still let slot B run.
            switch (uarttransferclass.current_modeA) {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    // Average, Max and Min throw on an empty sequence, so every queue this mode
                    // reads is checked before any of them is used.
                    if (cqX1.IsEmpty || cqX2.IsEmpty || cqY1.IsEmpty || cqY2.IsEmpty || cqSumA.IsEmpty) { SDCalculated = false; return sc_1; }
                    sc_1.Avg_X1 = cqX1.Average();
                    sc_1.Max_X1 = cqX1.Max();
                    sc_1.Min_X1 = cqX1.Min();
                    // Each series' standard deviation is the population form, sqrt(sum((v -
                    // mean)^2) / n). For example, samples 2 and 4 have mean 3, squared deviations
                    // 1 + 1 = 2, and sqrt(2 / 2) = 1.
                    sd_sum = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                    sc_1.SD_X1 = Math.Sqrt(sd_sum / (cqX1.Count));
                    sc_1.Avg_X2 = cqX2.Average();
                    sc_1.Max_X2 = cqX2.Max();
                    sc_1.Min_X2 = cqX2.Min();
                    sd_sum = cqX2.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                    sc_1.SD_X2 = Math.Sqrt(sd_sum / (cqX2.Count));
                    sc_1.Avg_Y1 = cqY1.Average();
                    sc_1.Max_Y1 = cqY1.Max();
                    sc_1.Min_Y1 = cqY1.Min();
                    sd_sum = cqY1.Select(val => (val - sc_1.Avg_Y1) * (val - sc_1.Avg_Y1)).Sum();
                    sc_1.SD_Y1 = Math.Sqrt(sd_sum / (cqY1.Count));
                    sc_1.Avg_Y2 = cqY2.Average();
                    sc_1.Max_Y2 = cqY2.Max();
                    sc_1.Min_Y2 = cqY2.Min();
                    sd_sum = cqY2.Select(val => (val - sc_1.Avg_Y2) * (val - sc_1.Avg_Y2)).Sum();
                    sc_1.SD_Y2 = Math.Sqrt(sd_sum / (cqY2.Count));
                    // The sum series keeps its mean in the local avg rather than in a StatsClass
                    // field, and its results go to the *_SUM fields.
                    avg = cqSumA.Average();
                    sc_1.AVG_SUM = avg;
                    sc_1.MAX_SUM = cqSumA.Max();
                    sc_1.MIN_SUM = cqSumA.Min();
                    sd_sum = cqSumA.Select(val => (val - avg) * (val - avg)).Sum();
                    sc_1.SD_SUM = Math.Sqrt(sd_sum / cqSumA.Count);
                    // sc_A is set before slot B is checked, so a later early return still leaves
                    // these slot A figures in the caller's variable.
                    sc_A = sc_1;
                    break;
                case "Coolidge":
                    // Coolidge maps D1, S1, D2 and S2 onto the X1, X2, Y1 and Y2 fields, and adds
                    // L1 and L2 fields. The same mapping is used by CalculateStatistics for the B
                    // queues or any other queues.
                    if (cqA_D1.IsEmpty || cqA_S1.IsEmpty || cqA_D2.IsEmpty || cqA_S2.IsEmpty || cqA_L1.IsEmpty || cqA_L2.IsEmpty) { SDCalculated = false; return sc_1; }
                    sc_1.Avg_X1 = cqA_D1.Average();
                    sc_1.Max_X1 = cqA_D1.Max();
                    sc_1.Min_X1 = cqA_D1.Min();
                    sd_sum = cqA_D1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                    sc_1.SD_X1 = Math.Sqrt(sd_sum / (cqA_D1.Count));
                    sc_1.Avg_X2 = cqA_S1.Average();
                    sc_1.Max_X2 = cqA_S1.Max();
                    sc_1.Min_X2 = cqA_S1.Min();
                    sd_sum = cqA_S1.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                    sc_1.SD_X2 = Math.Sqrt(sd_sum / (cqA_S1.Count));
                    sc_1.Avg_Y1 = cqA_D2.Average();
                    sc_1.Max_Y1 = cqA_D2.Max();
                    sc_1.Min_Y1 = cqA_D2.Min();
                    sd_sum = cqA_D2.Select(val => (val - sc_1.Avg_Y1) * (val - sc_1.Avg_Y1)).Sum();
                    sc_1.SD_Y1 = Math.Sqrt(sd_sum / (cqA_D2.Count));
                    sc_1.Avg_Y2 = cqA_S2.Average();
                    sc_1.Max_Y2 = cqA_S2.Max();
                    sc_1.Min_Y2 = cqA_S2.Min();
                    sd_sum = cqA_S2.Select(val => (val - sc_1.Avg_Y2) * (val - sc_1.Avg_Y2)).Sum();
                    sc_1.SD_Y2 = Math.Sqrt(sd_sum / (cqA_S2.Count));
                    sc_1.Avg_L1 = cqA_L1.Average();
                    sc_1.Max_L1 = cqA_L1.Max();
                    sc_1.Min_L1 = cqA_L1.Min();
                    sd_sum = cqA_L1.Select(val => (val - sc_1.Avg_L1) * (val - sc_1.Avg_L1)).Sum();
                    sc_1.SD_L1 = Math.Sqrt(sd_sum / (cqA_L1.Count));
                    sc_1.Avg_L2 = cqA_L2.Average();
                    sc_1.Max_L2 = cqA_L2.Max();
                    sc_1.Min_L2 = cqA_L2.Min();
                    sd_sum = cqA_L2.Select(val => (val - sc_1.Avg_L2) * (val - sc_1.Avg_L2)).Sum();
                    sc_1.SD_L2 = Math.Sqrt(sd_sum / (cqA_L2.Count));
                    sc_A = sc_1;
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    // Sum modes read only cqX1. This is the one queue checked here, and its
                    // figures go to the X1 fields.
                    if (cqX1.IsEmpty) { SDCalculated = false; return sc_1; }
                    sc_1.Avg_X1 = cqX1.Average();
                    sc_1.Max_X1 = cqX1.Max();
                    sc_1.Min_X1 = cqX1.Min();
                    sd_sum = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                    sc_1.SD_X1 = Math.Sqrt(sd_sum / (cqX1.Count));
                    // Only Avg and SD are cleared for the unused series. Their Max, Min and the
                    // *_SUM fields keep whatever sc_1 held before.
                    sc_1.Avg_X2 = sc_1.Avg_Y1 = sc_1.Avg_Y2 = 0;
                    sc_1.SD_X2 = sc_1.SD_Y1 = sc_1.SD_Y2 = 0;
                    sc_A = sc_1;
                    break;
                // A slot that is switched off is neither checked nor computed, so it cannot cause
                // an early return.
                case "ADPDDrv_SLOT_OFF":
                    break;
                default:
                    break;
            }
            // Slot B follows slot A's case structure but reads its own queues: cqX3, cqX4, cqY3,
            // cqY4 and cqSumB, or the cqB_ queues for Coolidge. It writes into sc_2 and sc_B.
            switch (uarttransferclass.current_modeB) {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    // This early return happens after slot A has finished, so SDCalculated is
                    // false even though sc_A already holds new figures.
                    if (cqX3.IsEmpty || cqX4.IsEmpty || cqY3.IsEmpty || cqY4.IsEmpty || cqSumB.IsEmpty) { SDCalculated = false; return sc_2; }
                    sc_2.Avg_X1 = cqX3.Average();
                    sc_2.Max_X1 = cqX3.Max();
                    sc_2.Min_X1 = cqX3.Min();
                    sd_sum = cqX3.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(sd_sum / (cqX3.Count));
                    sc_2.Avg_X2 = cqX4.Average();
                    sc_2.Max_X2 = cqX4.Max();
                    sc_2.Min_X2 = cqX4.Min();
                    sd_sum = cqX4.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                    sc_2.SD_X2 = Math.Sqrt(sd_sum / (cqX4.Count));
                    sc_2.Avg_Y1 = cqY3.Average();
                    sc_2.Max_Y1 = cqY3.Max();
                    sc_2.Min_Y1 = cqY3.Min();
                    sd_sum = cqY3.Select(val => (val - sc_2.Avg_Y1) * (val - sc_2.Avg_Y1)).Sum();
                    sc_2.SD_Y1 = Math.Sqrt(sd_sum / (cqY3.Count));
                    sc_2.Avg_Y2 = cqY4.Average();
                    sc_2.Max_Y2 = cqY4.Max();
                    sc_2.Min_Y2 = cqY4.Min();
                    sd_sum = cqY4.Select(val => (val - sc_2.Avg_Y2) * (val - sc_2.Avg_Y2)).Sum();
                    sc_2.SD_Y2 = Math.Sqrt(sd_sum / (cqY4.Count));
                    avg = cqSumB.Average();
                    sc_2.AVG_SUM = avg;
                    sc_2.MAX_SUM = cqSumB.Max();
                    sc_2.MIN_SUM = cqSumB.Min();
                    sd_sum = cqSumB.Select(val => (val - avg) * (val - avg)).Sum();
                    sc_2.SD_SUM = Math.Sqrt(sd_sum / cqSumB.Count);
                    sc_B = sc_2;
                    break;
                case "Coolidge" :
                    if (cqB_D1.IsEmpty || cqB_S1.IsEmpty || cqB_D2.IsEmpty || cqB_S2.IsEmpty || cqB_L1.IsEmpty || cqB_L2.IsEmpty) { SDCalculated = false; return sc_2; }
                    sc_2.Avg_X1 = cqB_D1.Average();
                    sc_2.Max_X1 = cqB_D1.Max();
                    sc_2.Min_X1 = cqB_D1.Min();
                    sd_sum = cqB_D1.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(sd_sum / (cqB_D1.Count));
                    sc_2.Avg_X2 = cqB_S1.Average();
                    sc_2.Max_X2 = cqB_S1.Max();
                    sc_2.Min_X2 = cqB_S1.Min();
                    sd_sum = cqB_S1.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                    sc_2.SD_X2 = Math.Sqrt(sd_sum / (cqB_S1.Count));
                    sc_2.Avg_Y1 = cqB_D2.Average();
                    sc_2.Max_Y1 = cqB_D2.Max();
                    sc_2.Min_Y1 = cqB_D2.Min();
                    sd_sum = cqB_D2.Select(val => (val - sc_2.Avg_Y1) * (val - sc_2.Avg_Y1)).Sum();
                    sc_2.SD_Y1 = Math.Sqrt(sd_sum / (cqB_D2.Count));
                    sc_2.Avg_Y2 = cqB_S2.Average();
                    sc_2.Max_Y2 = cqB_S2.Max();
                    sc_2.Min_Y2 = cqB_S2.Min();
                    sd_sum = cqB_S2.Select(val => (val - sc_2.Avg_Y2) * (val - sc_2.Avg_Y2)).Sum();
                    sc_2.SD_Y2 = Math.Sqrt(sd_sum / (cqB_S2.Count));
                    sc_2.Avg_L1 = cqB_L1.Average();
                    sc_2.Max_L1 = cqB_L1.Max();
                    sc_2.Min_L1 = cqB_L1.Min();
                    sd_sum = cqB_L1.Select(val => (val - sc_2.Avg_L1) * (val - sc_2.Avg_L1)).Sum();
                    sc_2.SD_L1 = Math.Sqrt(sd_sum / (cqB_L1.Count));
                    sc_2.Avg_L2 = cqB_L2.Average();
                    sc_2.Max_L2 = cqB_L2.Max();
                    sc_2.Min_L2 = cqB_L2.Min();
                    sd_sum = cqB_L2.Select(val => (val - sc_2.Avg_L2) * (val - sc_2.Avg_L2)).Sum();
                    sc_2.SD_L2 = Math.Sqrt(sd_sum / (cqB_L2.Count));
                    sc_B = sc_2;
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    // In sum mode, slot B checks and reads only cqX3.
                    if (cqX3.IsEmpty) { SDCalculated = false; return sc_2; }
                    sc_2.Avg_X1 = cqX3.Average();
                    sc_2.Max_X1 = cqX3.Max();
                    sc_2.Min_X1 = cqX3.Min();
                    sd_sum = cqX3.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(sd_sum / (cqX3.Count));
                    sc_2.Avg_X2 = sc_2.Avg_Y1 = sc_2.Avg_Y2 = 0;
                    sc_2.SD_X2 = sc_2.SD_Y1 = sc_2.SD_Y2 = 0;
                    sc_B = sc_2;
                    break;
                case "ADPDDrv_SLOT_OFF":
                    break;
                default:
                    break;
            }

            // The accumulated raw statistics text is handed to uarttransferclass and then cleared
            // here. This point is reached only when neither slot returned early, so after an early
            // exit statsRawData keeps its contents for the next call.
            uarttransferclass.Save_Statistic_Raw_Data = statsRawData;
            statsRawData = "";

            // The math channel is computed only while is_Math is set. Its single series is stored
            // in sc_3's X1 fields.
            if (uarttransferclass.is_Math == true)
            {
                // An empty math queue ends the call with SDCalculated false before the calibrated
                // channel is considered. Because the raw text handoff has already run, it is not
                // repeated.
                if (cqMath.IsEmpty) { SDCalculated = false; return sc_3; }
                sc_3.Avg_X1 = cqMath.Average();
                sc_3.Min_X1 = cqMath.Min();
                sc_3.Max_X1 = cqMath.Max();
                sd_sum = cqMath.Select(val => (val - sc_3.Avg_X1) * (val - sc_3.Avg_X1)).Sum();
                sc_3.SD_X1 = Math.Sqrt(sd_sum / (cqMath.Count));
                sc_C = sc_3;
            }

            // Calibrated math figures are produced only when the current view is the calibrated
            // BioZ math view and is_MathCalibrated is set. Both conditions must hold.
            if (m_driverclass.m_currentview == DriverClass.CurrentView.View_BioZMathCalibrated)
            {
                if (uarttransferclass.is_MathCalibrated == true)
                {
                    // The empty check protects the Average, Min and Max calls below. Without it
                    // they would throw.
                    if (cqMath_calibrated.IsEmpty) { SDCalculated = false; return sc_4; }
                    sc_4.Avg_X1 = cqMath_calibrated.Average();
                    sc_4.Min_X1 = cqMath_calibrated.Min();
                    sc_4.Max_X1 = cqMath_calibrated.Max();
                    sd_sum = cqMath_calibrated.Select(val => (val - sc_4.Avg_X1) * (val - sc_4.Avg_X1)).Sum();
                    sc_4.SD_X1 = Math.Sqrt(sd_sum / (cqMath_calibrated.Count));
                    sc_D = sc_4;
                }
            }
            // SDCalculated is set to true only here, after every enabled group produced figures or
            // was skipped because it was disabled.
            SDCalculated = true;
            // The slot B object is returned even when slot B was off. In that case sc_2 holds
            // whatever it was last filled with.
            return sc_2;
        }

        // Calculate Stats for Coolidge
        private StatsClass CalculateStatistics(StatsClass sc_X,ConcurrentQueue<double> cqD1,
            ConcurrentQueue<double> cqS1,
            ConcurrentQueue<double> cqD2,
            ConcurrentQueue<double> cqS2,
            ConcurrentQueue<double> cqL1,
            ConcurrentQueue<double> cqL2)
        {
         
            double tempavg1 = 0, tempvar = 0;
            
            // Fills sc_X from six queues in a fixed order: D1 to X1, S1 to X2, D2 to Y1, S2 to Y2,
            // then L1 and L2 to their own fields. No queue is checked for emptiness, so the caller
            // must pass six non-empty queues, or Average, Max or Min will throw.
            sc_X.Avg_X1 = cqD1.Average();
            sc_X.Max_X1 = cqD1.Max();
            sc_X.Min_X1 = cqD1.Min();
            // tempvar is the sum of squared deviations from the mean just stored. Dividing it by
            // Count below gives the population variance, whose square root becomes the SD field.
            // For example, samples 1, 1 and 4 have mean 2, squared deviations summing to 1 + 1 + 4
            // = 6, and SD sqrt(6 / 3) ≈ 1.41.
            tempvar = cqD1.Select(val => (val - sc_X.Avg_X1) * (val - sc_X.Avg_X1)).Sum();
            sc_X.SD_X1 = Math.Sqrt(tempvar / (cqD1.Count));
            sc_X.Avg_X2 = cqS1.Average();
            sc_X.Max_X2 = cqS1.Max();
            sc_X.Min_X2 = cqS1.Min();
            tempvar = cqS1.Select(val => (val - sc_X.Avg_X2) * (val - sc_X.Avg_X2)).Sum();
            sc_X.SD_X2 = Math.Sqrt(tempvar / (cqS1.Count));
            sc_X.Avg_Y1 = cqD2.Average();
            sc_X.Max_Y1 = cqD2.Max();
            sc_X.Min_Y1 = cqD2.Min();
            tempvar = cqD2.Select(val => (val - sc_X.Avg_Y1) * (val - sc_X.Avg_Y1)).Sum();
            sc_X.SD_Y1 = Math.Sqrt(tempvar / (cqD2.Count));
            sc_X.Avg_Y2 = cqS2.Average();
            sc_X.Max_Y2 = cqS2.Max();
            sc_X.Min_Y2 = cqS2.Min();
            tempvar = cqS2.Select(val => (val - sc_X.Avg_Y2) * (val - sc_X.Avg_Y2)).Sum();
            sc_X.SD_Y2 = Math.Sqrt(tempvar / (cqS2.Count));
            sc_X.Avg_L1 = cqL1.Average();
            sc_X.Max_L1 = cqL1.Max();
            sc_X.Min_L1 = cqL1.Min();
            tempvar = cqL1.Select(val => (val - sc_X.Avg_L1) * (val - sc_X.Avg_L1)).Sum();
            sc_X.SD_L1 = Math.Sqrt(tempvar / (cqL1.Count));
            sc_X.Avg_L2 = cqL2.Average();
            sc_X.Max_L2 = cqL2.Max();
            sc_X.Min_L2 = cqL2.Min();
            tempvar = cqL2.Select(val => (val - sc_X.Avg_L2) * (val - sc_X.Avg_L2)).Sum();
            sc_X.SD_L2 = Math.Sqrt(tempvar / (cqL2.Count));

            // The same sc_X passed in is returned after its fields are overwritten. Callers can
            // assign the result directly to a slot's stats variable.
            return sc_X;
        }
    }
}

/*
 * Appends one tab-separated row of statistics for two measurement slots, followed by math and
 * calibrated values, to a string the caller passes by reference. For each slot, a mode string read
 * from uarttransferclass decides how many 20-field blocks are written. Entries in
 * lst_SlotSelection_Adpd and lst_CalibrationSelection_Adpd then decide whether each block carries
 * values from the row_mean, row_sd and row_snr rows of StatisticsValue, or only "NNN"
 * placeholders. Slot A's section always comes before slot B's, and eight math and calibration
 * fields close the row. The method's only assignment is to rawData, so the statistics, selections
 * and mode flags must already hold their values before it is called.
 */
using MVVM_Framework;
using System;
using System.Windows;
using System.Windows.Interop;
using MahApps.Metro;
using MahApps.Metro.Controls;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// The result is built only by appending: each string.Format call returns a new string, and
        /// += rebinds rawData, so the caller sees the longer text after return. A null rawData acts
        /// as empty under C# string concatenation. Every field uses {n,5}, which right-aligns the
        /// value in at least five characters and never truncates a longer one. So "NNN" becomes two
        /// spaces plus NNN, while a value printing as 123456 keeps all six characters. No format
        /// provider is passed, so numbers follow the current culture.
        /// </summary>
        public void saverawdata_Efuse(ref string rawData)
        {
            //------------Slot A, Fresh Efuse cal-------------------
            switch (uarttransferclass.current_modeA)
            {
                // The mode string is matched by exact, case-sensitive equality, and the switch has
                // no default. A current_modeA that matches none of the five labels appends nothing
                // for slot A, and the row loses that slot's columns entirely.
                case "ADPDDrv_SLOT_OFF":
                    // An off slot writes a single block of 20 placeholders, each rendered as "
                    // NNN" followed by a tab, so the block is 20 × 6 = 120 characters long.
                    rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    break;

                case "ADPDDrv_SUM_16":
                    // The test is written as != false rather than == true. If the property is a
                    // nullable bool, a null value therefore also takes the filled branch, and only
                    // an explicit false writes placeholders. Every selection check below uses the
                    // same form.
                    if (lst_SlotSelection_Adpd[slotA].SUM16_IsChecked != false)
                    {
                        // Format indices 0 to 15 are always placeholders. The statistics go to
                        // index 16 (row_mean), 18 (row_sd) and 19 (row_snr), with index 17 a
                        // placeholder between them. A null statistic would print as five spaces,
                        // because string.Format renders a null argument as empty before padding.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_SUM16, "NNN", StatisticsValue[row_sd].SlotA_SUM16, StatisticsValue[row_snr].SlotA_SUM16);
                    }
                    else
                    {
                        // When the slot selection is off, the block is still written in full, so
                        // every column after it keeps its position.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The calibration selection is checked independently of the slot selection. A
                    // channel can have its plain block filled and its EFUSE block blank, or the
                    // reverse. Each pair is always written plain first, then EFUSE.
                    if (lst_CalibrationSelection_Adpd[slotA].SUM16_IsChecked != false)
                    {
                        // Same 20-field shape as the plain block, but the three values come from
                        // the EFUSE-named properties of the same three StatisticsValue rows.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSESUM16, "NNN", StatisticsValue[row_sd].SlotA_EFUSESUM16, StatisticsValue[row_snr].SlotA_EFUSESUM16);
                    }
                    else
                    {
                        // The placeholder block keeps the EFUSE column group present, so the
                        // slot's section length is fixed by the mode alone.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // SUM_16 therefore contributes exactly two blocks, 40 fields, whatever the two
                    // selection flags hold.
                    break;

                // Mirrors the SUM_16 case field for field, but reads the SUM32 selection flags and
                // the SUM32 and EFUSESUM32 statistics.
                case "ADPDDrv_SUM_32":
                    // The plain SUM32 block is written first; its values also land at format
                    // indices 16, 18 and 19.
                    if (lst_SlotSelection_Adpd[slotA].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_SUM32, "NNN", StatisticsValue[row_sd].SlotA_SUM32, StatisticsValue[row_snr].SlotA_SUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE SUM32 block depends only on the calibration entry for slotA, not
                    // on the outcome of the check above.
                    if (lst_CalibrationSelection_Adpd[slotA].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSESUM32, "NNN", StatisticsValue[row_sd].SlotA_EFUSESUM32, StatisticsValue[row_snr].SlotA_EFUSESUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // Like SUM_16, this case adds 40 fields.
                    break;

                // Both four-channel mode labels share one body, so the difference between them has
                // no effect on the columns written here.
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    // In four-channel mode the slot writes twelve blocks in a fixed order: CH1,
                    // CH2, CH3, CH4, SUM16 and SUM32, each as a plain block followed by its EFUSE
                    // block. That is 12 × 20 = 240 fields, six times the 40 of a single SUM mode,
                    // so a reader of the row must know the mode to locate later columns.
                    if (lst_SlotSelection_Adpd[slotA].CH1_IsChecked != false)
                    {
                        // This is the first block of the section, so plain CH1 statistics sit at
                        // fields 16, 18 and 19 of slot A's section.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_CH1, "NNN", StatisticsValue[row_sd].SlotA_CH1, StatisticsValue[row_snr].SlotA_CH1);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE CH1 block is the second block and starts at field 20. For example,
                    // its mean lands at field 20 + 16 = 36 of slot A's section.
                    if (lst_CalibrationSelection_Adpd[slotA].CH1_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSECH1, "NNN", StatisticsValue[row_sd].SlotA_EFUSECH1, StatisticsValue[row_snr].SlotA_EFUSECH1);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The CH2 block starts at field 40. Each channel pair spans 40 fields, so
                    // channel k's plain block starts at 40 × (k − 1): 0, 40, 80, 120.
                    if (lst_SlotSelection_Adpd[slotA].CH2_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_CH2, "NNN", StatisticsValue[row_sd].SlotA_CH2, StatisticsValue[row_snr].SlotA_CH2);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE CH2 block occupies fields 60 to 79 of the section.
                    if (lst_CalibrationSelection_Adpd[slotA].CH2_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSECH2, "NNN", StatisticsValue[row_sd].SlotA_EFUSECH2, StatisticsValue[row_snr].SlotA_EFUSECH2);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The plain CH3 block begins at field 80 of the section, and its EFUSE partner
                    // begins at 100.
                    if (lst_SlotSelection_Adpd[slotA].CH3_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_CH3, "NNN", StatisticsValue[row_sd].SlotA_CH3, StatisticsValue[row_snr].SlotA_CH3);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE CH3 values sit at fields 116, 118 and 119 of the section.
                    if (lst_CalibrationSelection_Adpd[slotA].CH3_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSECH3, "NNN", StatisticsValue[row_sd].SlotA_EFUSECH3, StatisticsValue[row_snr].SlotA_EFUSECH3);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The plain CH4 block begins at field 120, and its EFUSE block begins at 140.
                    if (lst_SlotSelection_Adpd[slotA].CH4_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_CH4, "NNN", StatisticsValue[row_sd].SlotA_CH4, StatisticsValue[row_snr].SlotA_CH4);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // After this last channel pair, 160 fields have been written for the slot.
                    if (lst_CalibrationSelection_Adpd[slotA].CH4_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSECH4, "NNN", StatisticsValue[row_sd].SlotA_EFUSECH4, StatisticsValue[row_snr].SlotA_EFUSECH4);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // The SUM16 pair is repeated inside the four-channel case, reading the same
                    // flags and properties as the SUM_16 case, and starts at field 160.
                    if (lst_SlotSelection_Adpd[slotA].SUM16_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_SUM16, "NNN", StatisticsValue[row_sd].SlotA_SUM16, StatisticsValue[row_snr].SlotA_SUM16);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE SUM16 block spans fields 180 to 199 of the section.
                    if (lst_CalibrationSelection_Adpd[slotA].SUM16_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSESUM16, "NNN", StatisticsValue[row_sd].SlotA_EFUSESUM16, StatisticsValue[row_snr].SlotA_EFUSESUM16);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // The SUM32 pair comes last, at fields 200 to 239, using the same flags and
                    // properties as the SUM_32 case.
                    if (lst_SlotSelection_Adpd[slotA].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_SUM32, "NNN", StatisticsValue[row_sd].SlotA_SUM32, StatisticsValue[row_snr].SlotA_SUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // This final EFUSE block brings slot A's four-channel section to exactly 240
                    // fields.
                    if (lst_CalibrationSelection_Adpd[slotA].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotA_EFUSESUM32, "NNN", StatisticsValue[row_sd].SlotA_EFUSESUM32, StatisticsValue[row_snr].SlotA_EFUSESUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // Slot A's section ends here with 20, 40 or 240 fields depending on the mode,
                    // or none for an unmatched mode string.
                    break;
            }
            //------------Slot B, Fresh Efuse cal-------------------
            switch (uarttransferclass.current_modeB)
            {
                // Slot B repeats slot A's layout case for case. It reads current_modeB, uses the
                // slotB index into both selection lists, and reads the SlotB_ properties. Its
                // fields follow directly after slot A's, so their absolute positions depend on
                // slot A's mode.
                case "ADPDDrv_SLOT_OFF":
                    // For example, with slot A in a SUM mode, this off block occupies fields 40 to
                    // 59 of the row.
                    rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    break;

                // As with slot A, a SUM_16 slot B writes a plain block and then an EFUSE block, 40
                // fields in total.
                case "ADPDDrv_SUM_16":
                    if (lst_SlotSelection_Adpd[slotB].SUM16_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_SUM16, "NNN", StatisticsValue[row_sd].SlotB_SUM16, StatisticsValue[row_snr].SlotB_SUM16);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE block depends only on the calibration list entry for slotB, not on
                    // whether the plain block above was filled.
                    if (lst_CalibrationSelection_Adpd[slotB].SUM16_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSESUM16, "NNN", StatisticsValue[row_sd].SlotB_EFUSESUM16, StatisticsValue[row_snr].SlotB_EFUSESUM16);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    break;

                // Forty fields, drawn from the SUM32 flags and the SlotB_SUM32 and
                // SlotB_EFUSESUM32 values.
                case "ADPDDrv_SUM_32":
                    if (lst_SlotSelection_Adpd[slotB].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_SUM32, "NNN", StatisticsValue[row_sd].SlotB_SUM32, StatisticsValue[row_snr].SlotB_SUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The EFUSE SUM32 block for slot B is written even when its plain partner
                    // holds placeholders.
                    if (lst_CalibrationSelection_Adpd[slotB].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSESUM32, "NNN", StatisticsValue[row_sd].SlotB_EFUSESUM32, StatisticsValue[row_snr].SlotB_EFUSESUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    break;

                // Twelve blocks, 240 fields, in the same order as slot A's four-channel case. For
                // example, with slot A also in four-channel mode, slot B's CH1 mean sits at field
                // 240 + 16 = 256 of the row.
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (lst_SlotSelection_Adpd[slotB].CH1_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_CH1, "NNN", StatisticsValue[row_sd].SlotB_CH1, StatisticsValue[row_snr].SlotB_CH1);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    if (lst_CalibrationSelection_Adpd[slotB].CH1_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSECH1, "NNN", StatisticsValue[row_sd].SlotB_EFUSECH1, StatisticsValue[row_snr].SlotB_EFUSECH1);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // The CH2 pair starts 40 fields into slot B's section.
                    if (lst_SlotSelection_Adpd[slotB].CH2_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_CH2, "NNN", StatisticsValue[row_sd].SlotB_CH2, StatisticsValue[row_snr].SlotB_CH2);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    if (lst_CalibrationSelection_Adpd[slotB].CH2_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSECH2, "NNN", StatisticsValue[row_sd].SlotB_EFUSECH2, StatisticsValue[row_snr].SlotB_EFUSECH2);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    // The CH3 pair starts 80 fields into slot B's section.
                    if (lst_SlotSelection_Adpd[slotB].CH3_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_CH3, "NNN", StatisticsValue[row_sd].SlotB_CH3, StatisticsValue[row_snr].SlotB_CH3);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    if (lst_CalibrationSelection_Adpd[slotB].CH3_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSECH3, "NNN", StatisticsValue[row_sd].SlotB_EFUSECH3, StatisticsValue[row_snr].SlotB_EFUSECH3);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // The CH4 pair starts 120 fields into slot B's section.
                    if (lst_SlotSelection_Adpd[slotB].CH4_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_CH4, "NNN", StatisticsValue[row_sd].SlotB_CH4, StatisticsValue[row_snr].SlotB_CH4);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    if (lst_CalibrationSelection_Adpd[slotB].CH4_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSECH4, "NNN", StatisticsValue[row_sd].SlotB_EFUSECH4, StatisticsValue[row_snr].SlotB_EFUSECH4);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // The SUM16 pair for slot B starts 160 fields into its section and uses the
                    // same flags as slot B's SUM_16 case.
                    if (lst_SlotSelection_Adpd[slotB].SUM16_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_SUM16, "NNN", StatisticsValue[row_sd].SlotB_SUM16, StatisticsValue[row_snr].SlotB_SUM16);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    if (lst_CalibrationSelection_Adpd[slotB].SUM16_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSESUM16, "NNN", StatisticsValue[row_sd].SlotB_EFUSESUM16, StatisticsValue[row_snr].SlotB_EFUSESUM16);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // The SUM32 pair closes slot B's four-channel section, ending at field 239 of
                    // that section.
                    if (lst_SlotSelection_Adpd[slotB].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_SUM32, "NNN", StatisticsValue[row_sd].SlotB_SUM32, StatisticsValue[row_snr].SlotB_SUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");
                    }
                    if (lst_CalibrationSelection_Adpd[slotB].SUM32_IsChecked != false)
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", StatisticsValue[row_mean].SlotB_EFUSESUM32, "NNN", StatisticsValue[row_sd].SlotB_EFUSESUM32, StatisticsValue[row_snr].SlotB_EFUSESUM32);
                    }
                    else
                    {
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN");

                    }
                    // At this point the row holds the two slot sections back to back, and every
                    // field so far is followed by a tab.
                    break;
            }
            //------------Math, Fresh Efuse cal-------------------
            if (uarttransferclass.is_Math == true)
            {
                // The layout is mean, "NNN", standard deviation, signal-to-noise, which is the
                // same tail pattern as fields 16 to 19 of a slot block. Like the slot blocks,
                // these fields end with a tab after the last one.
                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t", StatisticsValue[row_mean].MathData, "NNN", StatisticsValue[row_sd].MathData, StatisticsValue[row_snr].MathData);
            }
            else
            {
                // When is_Math is not true, the four fields are all placeholders, so the column
                // group is always present. Because the test is == true, a null flag, if the flag
                // is nullable, counts as off. The slot selection checks, written as != false,
                // treat null the opposite way.
                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t", "NNN", "NNN", "NNN", "NNN");
            }
            // The calibrated group is tested independently of is_Math, so either group can be
            // filled while the other holds placeholders.
            if (uarttransferclass.is_MathCalibrated == true)
            {
                // This format string has no trailing tab, so the row ends on its last field with
                // nothing after it. For example, slot A in four-channel mode and slot B in SUM_16
                // give 240 + 40 + 8 = 288 fields, separated by 287 tabs.
                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}", StatisticsValue[row_mean].CalibData, "NNN", StatisticsValue[row_sd].CalibData, StatisticsValue[row_snr].CalibData);
            }
            else
            {
                // The placeholders end without a tab in the same way, so the row's field count and
                // ending do not depend on is_MathCalibrated.
                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}", "NNN", "NNN", "NNN", "NNN");
            }
        }
    }
}

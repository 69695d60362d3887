/*
 * Builds the Multimode statistics table for up to twelve slots in a single pass. The caller passes
 * one StatsClass per slot. For each slot index the method reads that slot's entry in
 * lst_SlotSelection and sets the matching column's visibility. When a channel is selected and the
 * StatsClass is present, it also raises the slot's updated flag on uarttransferclass, computes six
 * SNR values onto the StatsClass and writes formatted text into the shared _statisticsValue rows.
 * AddStatisticsGrid and the optional width measurement always run first. StatisticsValue is
 * reassigned last, and only after every slot has been processed without an exception.
 */
using System;
using System.Windows;
using Analog.Generic;
using MVVM_Framework;


namespace TemplateView.Statistics
{
    #region StatisticsViewModel

    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Fills the "Multimode" statistics table from twelve per-slot StatsClass objects. Slot
        /// index 0 to 11 pairs, in order, sc_A to sc_L, lst_SlotSelection[0] to [11], col_SlotA to
        /// col_SlotL, the SlotA_ to SlotL_ updated flags and the SlotA_ to SlotL_ row properties.
        /// Any change to one slot branch has to keep that pairing. Each branch also has to stay in
        /// step with the other eleven.
        /// </summary>
        public void Update_SD_Mean(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D, StatsClass sc_E, StatsClass sc_F,
            StatsClass sc_G, StatsClass sc_H, StatsClass sc_I, StatsClass sc_J, StatsClass sc_K, StatsClass sc_L)
        {
            // Everything below, including the grid setup and the final assignment, runs inside
            // this try. A failure part-way through leaves earlier slots written and later slots
            // untouched.
            try
            {
                // Holds the StatsClass of the slot being written. Each selected-slot branch
                // assigns it before any use.
                StatsClass sc = null;

                // Runs on every call before the width check and the slot loop, even when
                // lst_SlotSelection is empty.
                AddStatisticsGrid("Multimode");

                // getMaxWindowWidth is skipped once initial_width_set is true. This method never
                // sets that flag itself, so whatever sets it elsewhere decides how often the width
                // is measured.
                if (!initial_width_set)
                {
                    // Receives the whole selection list rather than a single slot entry. It runs
                    // before any setSlotVisibility call in this pass, so every column visibility
                    // change below happens after this measurement. It is still called with an
                    // empty list, because the Count check comes afterwards.
                    getMaxWindowWidth(lst_SlotSelection);
                }

                // With an empty selection list no slot is visited and no cell changes.
                // StatisticsValue is still reassigned below.
                if (lst_SlotSelection.Count > 0)
                {
                    // Slots are visited once each in index order 0 to 11. Every index reads
                    // lst_SlotSelection at that position, so the list needs at least twelve
                    // entries. With fewer, the indexer throws into the catch below, and
                    // StatisticsValue is not reassigned.
                    for (int slot = 0; slot < 12; slot++)
                    {
                        // The switch maps the loop counter to one hand-written block per slot.
                        // There is no default case, and none is reached because slot only takes
                        // the values 0 to 11. No slot count is derived anywhere. Changing the
                        // number of slots touches the parameter list, the case blocks, the loop
                        // bound and the number of list entries read, all together.
                        switch (slot)
                        {
                            // Slot index 0 uses lst_SlotSelection[0], col_SlotA, sc_A,
                            // SlotA_SD_Mean_Updated and the SlotA_ properties.
                            case (0):

                                // Column visibility is set before the channel check, so it is
                                // updated even for a slot with nothing selected.
                                setSlotVisibility(lst_SlotSelection[0], col_SlotA);

                                // A slot is written when at least one of its six channel flags is
                                // anything other than false. If all six are false, none of this
                                // slot's cells are touched, and values from an earlier call stay
                                // in the table.
                                if (lst_SlotSelection[0].D1_IsChecked != false || lst_SlotSelection[0].S1_IsChecked != false || lst_SlotSelection[0].D2_IsChecked != false || lst_SlotSelection[0].S2_IsChecked != false
                                    || lst_SlotSelection[0].L1_IsChecked != false || lst_SlotSelection[0].L2_IsChecked != false)
                                {
                                    // sc now refers to the caller's sc_A object. Because sc is
                                    // compared with and assigned null, StatsClass is a reference
                                    // type. Every SNR_ value written through sc below therefore
                                    // lands on that same object, and the caller sees it after this
                                    // method returns.
                                    sc = sc_A;
                                    // The updated flag is raised only for a non-null sc. It is
                                    // raised before the SNR and table writes, so it stays raised
                                    // even if a later step in this branch throws.
                                    if (sc != null)
                                    {
                                        // This method only ever sets the flag to true and never
                                        // clears it.
                                        if (uarttransferclass.SlotA_SD_Mean_Updated == false)
                                        {
                                            // Written only while the flag reads false. When it is
                                            // already true the property is not assigned again, so
                                            // for this slot the flag is written at most once per
                                            // call, and only as a change from false to true.
                                            uarttransferclass.SlotA_SD_Mean_Updated = true;
                                        }
                                    }
                                    // break leaves only the switch, not the for loop. A null sc_A
                                    // skips this slot's SNR values and cells, and the loop goes on
                                    // to slot index 1. The column visibility set above still
                                    // applies, and the slot's cells keep whatever an earlier call
                                    // wrote.
                                    if (sc == null) break;
                                    // sc_Average holds sc.Avg_X1, read once, and is used only as
                                    // the mean argument for SNR_X1. The other eleven slots pass
                                    // sc.Avg_X1 directly, and the mean row below reads sc.Avg_X1
                                    // again instead of this local. The results match because
                                    // nothing writes Avg_X1 in between.
                                    var sc_Average = sc.Avg_X1;
                                    // The SNR values are stored on sc before the table is filled.
                                    // The SNR row below reads them back from sc, so these six
                                    // lines must come before the SNR row assignments.
                                    sc.SNR_X1 = Calculate_SNR(sc_Average, sc.SD_X1);
                                    // Each SNR pairs a channel's mean with the same channel's
                                    // standard deviation: X2 with X2, Y1 with Y1, and so on. This
                                    // holds even though the table columns mix the fields, with X2
                                    // shown under S1. The arguments read only Avg_ and SD_
                                    // members, and this branch never writes those.
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    // SNR_Y1 is the value the SNR row later shows under the D2
                                    // column. A change to which field feeds D2 has to be made both
                                    // here and in the SNR row.
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    // SNR_Y2 ends up in the S2 column, the same place the mean row
                                    // puts Avg_Y2.
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    // The L channels keep their names all the way to the table:
                                    // the L1 column shows the L1 fields and the L2 column shows
                                    // the L2 fields. Unlike X and Y, they need no remapping.
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // The channel row holds fixed header labels, rewritten on
                                    // every update of a selected slot.
                                    _statisticsValue[row_channel].SlotA_D1 = "D1";
                                    // Labels are written in the order D1, D2, S1, S2, L1, L2. The
                                    // selection check above reads flags in the order D1, S1, D2,
                                    // S2. Only the property names decide which column gets which
                                    // label, not the order of these lines.
                                    _statisticsValue[row_channel].SlotA_D2 = "D2";
                                    _statisticsValue[row_channel].SlotA_S1 = "S1";
                                    _statisticsValue[row_channel].SlotA_S2 = "S2";
                                    _statisticsValue[row_channel].SlotA_L1 = "L1";
                                    _statisticsValue[row_channel].SlotA_L2 = "L2";
                                    // Column-to-field mapping used by every statistic row: D1
                                    // shows X1, D2 shows Y1, S1 shows X2, S2 shows Y2, and L1 and
                                    // L2 show L1 and L2. Mean, min and max use one decimal, so a
                                    // mean of 1523.46 shows as "1523.5". Output follows the
                                    // current culture's number format.
                                    _statisticsValue[row_mean].SlotA_D1 = sc.Avg_X1.ToString("F1");
                                    // D2 reads Avg_Y1 here, not Avg_X2, so the second displayed
                                    // data column comes from the Y1 field. An Avg_Y1 of 812.04
                                    // shows as "812.0" in the D2 column.
                                    _statisticsValue[row_mean].SlotA_D2 = sc.Avg_Y1.ToString("F1");
                                    // S1 takes Avg_X2. So the X fields feed the D1 and S1 columns,
                                    // and the Y fields feed D2 and S2.
                                    _statisticsValue[row_mean].SlotA_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotA_S2 = sc.Avg_Y2.ToString("F1");
                                    // The L columns read Avg_L1 and Avg_L2 directly. A mean of
                                    // 0.04 on either shows as "0.0".
                                    _statisticsValue[row_mean].SlotA_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotA_L2 = sc.Avg_L2.ToString("F1");
                                    // Standard deviation and SNR use two decimals, so an SD of
                                    // 0.456 shows as "0.46".
                                    _statisticsValue[row_sd].SlotA_D1 = sc.SD_X1.ToString("F2");
                                    // D2 again comes from the Y1 field. With "F2", an SD_Y1 of
                                    // 3.14159 shows as "3.14", one decimal more than the mean, min
                                    // and max rows.
                                    _statisticsValue[row_sd].SlotA_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotA_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotA_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotA_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotA_L2 = sc.SD_L2.ToString("F2");
                                    // Same D1/X1, D2/Y1, S1/X2, S2/Y2 mapping as the mean row,
                                    // applied to the SNR values computed above.
                                    _statisticsValue[row_snr].SlotA_D1 = sc.SNR_X1.ToString("F2");
                                    // The SNR row reads the values just stored on sc instead of
                                    // calling Calculate_SNR a second time. Each shown SNR is
                                    // therefore exactly the value left on the caller's object. An
                                    // SNR_Y1 of 25.678 shows as "25.68".
                                    _statisticsValue[row_snr].SlotA_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotA_S1 = sc.SNR_X2.ToString("F2");
                                    // SNR_Y2 goes to S2, matching where the mean and SD rows place
                                    // the Y2 field.
                                    _statisticsValue[row_snr].SlotA_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotA_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotA_L2 = sc.SNR_L2.ToString("F2");
                                    // Minimum and maximum use the same column mapping and
                                    // one-decimal format as the mean row.
                                    _statisticsValue[row_min].SlotA_D1 = sc.Min_X1.ToString("F1");
                                    // Min row. D2 comes from Min_Y1 and S1 from Min_X2. A Min_Y1
                                    // of 97.26 shows as "97.3".
                                    _statisticsValue[row_min].SlotA_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotA_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotA_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotA_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotA_L2 = sc.Min_L2.ToString("F1");
                                    // The max row follows the min row with no step in between.
                                    // "F1" always gives exactly one decimal, so a Max_X1 of 4095
                                    // formats as "4095.0".
                                    _statisticsValue[row_max].SlotA_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotA_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotA_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotA_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotA_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotA_L2 = sc.Max_L2.ToString("F1");
                                    // Offset is a single value per slot. The same formatted number
                                    // is written to all six channel columns.
                                    _statisticsValue[row_offset].SlotA_D1 = sc.Offset.ToString("F1");
                                    // Each of these six lines formats sc.Offset again, and all six
                                    // strings come out equal. A change to the offset format has to
                                    // be made on every line, or the columns will differ.
                                    _statisticsValue[row_offset].SlotA_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotA_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotA_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotA_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotA_L2 = sc.Offset.ToString("F1");
                                }
                                // Nothing after the switch depends on which slot branch ran. Each
                                // case ends here and the loop moves to the next index.
                                break;
                            // Slot index 1 uses lst_SlotSelection[1], col_SlotB, sc_B,
                            // SlotB_SD_Mean_Updated and the SlotB_ properties. The steps and their
                            // order match slot index 0.
                            case (1):

                                // Visibility is set whether or not any channel of this slot is
                                // selected.
                                setSlotVisibility(lst_SlotSelection[1], col_SlotB);
                                // Reads the same six flags, this time from lst_SlotSelection[1].
                                // Because of ||, evaluation stops at the first flag that is not
                                // false. With D1_IsChecked true, the other five are never read.
                                if (lst_SlotSelection[1].D1_IsChecked != false || lst_SlotSelection[1].S1_IsChecked != false || lst_SlotSelection[1].D2_IsChecked != false || lst_SlotSelection[1].S2_IsChecked != false
                                    || lst_SlotSelection[1].L1_IsChecked != false || lst_SlotSelection[1].L2_IsChecked != false)
                                {
                                    // sc is replaced with sc_B. The reference left over from slot
                                    // index 0 is not used again, and a null sc_B ends this slot
                                    // two steps later.
                                    sc = sc_B;
                                    // As for slot index 0, the flag is raised before the SNR
                                    // values and table cells are written.
                                    if (sc != null)
                                    {
                                        // Comparing against false means a true flag left from an
                                        // earlier call is not written again. Only a false flag is
                                        // changed.
                                        if (uarttransferclass.SlotB_SD_Mean_Updated == false)
                                        {
                                            // SlotB_SD_Mean_Updated is the only uarttransferclass
                                            // member this branch writes. The other slots' flags
                                            // are handled in their own cases.
                                            uarttransferclass.SlotB_SD_Mean_Updated = true;
                                        }
                                    }
                                    // Leaves the switch for slot index 1 only, and the loop then
                                    // moves to index 2. Unlike slot index 0, this branch takes no
                                    // local copy of the mean after the check.
                                    if (sc == null) break;
                                    // SNR values are stored on sc first because the SNR row below
                                    // reads them from sc.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Labels for column B are rewritten every time this branch
                                    // runs, even though the text never changes. A slot whose flags
                                    // all turn false keeps the labels from an earlier pass.
                                    _statisticsValue[row_channel].SlotB_D1 = "D1";
                                    _statisticsValue[row_channel].SlotB_D2 = "D2";
                                    _statisticsValue[row_channel].SlotB_S1 = "S1";
                                    _statisticsValue[row_channel].SlotB_S2 = "S2";
                                    _statisticsValue[row_channel].SlotB_L1 = "L1";
                                    _statisticsValue[row_channel].SlotB_L2 = "L2";
                                    // D1 shows X1, D2 shows Y1, S1 shows X2 and S2 shows Y2,
                                    // matching every other slot.
                                    _statisticsValue[row_mean].SlotB_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotB_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotB_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotB_S2 = sc.Avg_Y2.ToString("F1");
                                    // The L1 and L2 means for column B use one decimal, so an
                                    // Avg_L2 of 7.25 rounds to a single decimal place.
                                    _statisticsValue[row_mean].SlotB_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotB_L2 = sc.Avg_L2.ToString("F1");
                                    // These are the same SD_ numbers that were just passed to
                                    // Calculate_SNR, shown with two decimals.
                                    _statisticsValue[row_sd].SlotB_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotB_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotB_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotB_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotB_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotB_L2 = sc.SD_L2.ToString("F2");
                                    // The SNR row for column B reads the SNR_ values stored above.
                                    // An SNR_X1 of 0.5 shows as "0.50".
                                    _statisticsValue[row_snr].SlotB_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotB_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotB_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotB_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotB_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotB_L2 = sc.SNR_L2.ToString("F2");
                                    // Min and max for column B are written back to back with one
                                    // decimal, the same as the mean row.
                                    _statisticsValue[row_min].SlotB_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotB_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotB_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotB_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotB_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotB_L2 = sc.Min_L2.ToString("F1");
                                    _statisticsValue[row_max].SlotB_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotB_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotB_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotB_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotB_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotB_L2 = sc.Max_L2.ToString("F1");
                                    // A single slot-wide offset is repeated across all six
                                    // columns.
                                    _statisticsValue[row_offset].SlotB_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotB_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotB_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotB_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotB_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotB_L2 = sc.Offset.ToString("F1");
                                }
                                // Whether slot index 1 was written, skipped because nothing was
                                // selected, or left because sc_B was null, the loop continues with
                                // index 2.
                                break;

                            // Slot index 2 uses lst_SlotSelection[2], col_SlotC, sc_C,
                            // SlotC_SD_Mean_Updated and the SlotC_ properties. The steps follow
                            // slot index 0.
                            case (2):

                                // Column C visibility is driven by lst_SlotSelection[2]. This call
                                // comes first, so the column is set even when sc_C turns out to be
                                // null.
                                setSlotVisibility(lst_SlotSelection[2], col_SlotC);
                                // Selection for slot index 2 comes only from lst_SlotSelection[2].
                                // Data in sc_C does not by itself cause any write when all six
                                // flags are false.
                                if (lst_SlotSelection[2].D1_IsChecked != false || lst_SlotSelection[2].S1_IsChecked != false || lst_SlotSelection[2].D2_IsChecked != false || lst_SlotSelection[2].S2_IsChecked != false
                                    || lst_SlotSelection[2].L1_IsChecked != false || lst_SlotSelection[2].L2_IsChecked != false)
                                {
                                    // sc points at the caller's sc_C for the rest of this case.
                                    sc = sc_C;
                                    if (sc != null)
                                    {
                                        // Raising SlotC_SD_Mean_Updated depends only on the
                                        // selection and on sc_C being non-null, not on the
                                        // statistic values. A slot whose statistics are all zero
                                        // still raises it.
                                        if (uarttransferclass.SlotC_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotC_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_C ends the case here. Column C visibility is
                                    // already set and the flag is left as it was.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column C label cells are rewritten on each pass where slot
                                    // index 2 is selected and sc_C is present.
                                    _statisticsValue[row_channel].SlotC_D1 = "D1";
                                    _statisticsValue[row_channel].SlotC_D2 = "D2";
                                    _statisticsValue[row_channel].SlotC_S1 = "S1";
                                    _statisticsValue[row_channel].SlotC_S2 = "S2";
                                    _statisticsValue[row_channel].SlotC_L1 = "L1";
                                    _statisticsValue[row_channel].SlotC_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotC_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotC_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotC_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotC_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotC_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotC_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column C. With "F2", an SD_X1 of 12 shows as
                                    // "12.00".
                                    _statisticsValue[row_sd].SlotC_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotC_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotC_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotC_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotC_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotC_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column C, taken from the values just stored on
                                    // sc_C, with two decimals.
                                    _statisticsValue[row_snr].SlotC_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotC_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotC_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotC_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotC_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotC_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column C, with one decimal. D2 comes from Min_Y1
                                    // and S1 from Min_X2.
                                    _statisticsValue[row_min].SlotC_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotC_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotC_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotC_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotC_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotC_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column C, with the same mapping and format as
                                    // the min row.
                                    _statisticsValue[row_max].SlotC_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotC_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotC_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotC_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotC_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotC_L2 = sc.Max_L2.ToString("F1");
                                    // All six column C offset cells receive the same text,
                                    // formatted from sc_C.Offset.
                                    _statisticsValue[row_offset].SlotC_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotC_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotC_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotC_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotC_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotC_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop goes on to index 3, with sc still holding sc_C until
                                // the next selected branch replaces it.
                                break;

                            // Slot index 3 uses lst_SlotSelection[3], col_SlotD, sc_D,
                            // SlotD_SD_Mean_Updated and the SlotD_ properties. The steps follow
                            // slot index 0.
                            case (3):

                                // Column D visibility depends on lst_SlotSelection[3].
                                // setSlotVisibility receives both the entry and col_SlotD, so that
                                // call alone decides how visibility follows from the flags.
                                setSlotVisibility(lst_SlotSelection[3], col_SlotD);
                                // Flags are read in the order D1, S1, D2, S2, L1, L2. The order
                                // changes only how many are read, not whether slot index 3 is
                                // written.
                                if (lst_SlotSelection[3].D1_IsChecked != false || lst_SlotSelection[3].S1_IsChecked != false || lst_SlotSelection[3].D2_IsChecked != false || lst_SlotSelection[3].S2_IsChecked != false
                                    || lst_SlotSelection[3].L1_IsChecked != false || lst_SlotSelection[3].L2_IsChecked != false)
                                {
                                    // From here on sc is the caller's sc_D. Any SNR_ value written
                                    // below is stored on that object.
                                    sc = sc_D;
                                    if (sc != null)
                                    {
                                        // Only SlotD_SD_Mean_Updated is touched here. The flag of
                                        // a slot that was skipped earlier in this loop stays as it
                                        // was.
                                        if (uarttransferclass.SlotD_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotD_SD_Mean_Updated = true;
                                        }
                                    }
                                    // For a null sc_D the case ends before any row of column D is
                                    // touched.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Fixed label text for the six column D cells.
                                    _statisticsValue[row_channel].SlotD_D1 = "D1";
                                    _statisticsValue[row_channel].SlotD_D2 = "D2";
                                    _statisticsValue[row_channel].SlotD_S1 = "S1";
                                    _statisticsValue[row_channel].SlotD_S2 = "S2";
                                    _statisticsValue[row_channel].SlotD_L1 = "L1";
                                    _statisticsValue[row_channel].SlotD_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotD_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotD_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotD_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotD_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotD_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotD_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column D, with two decimals. An SD_Y2 of 1.234
                                    // shows as "1.23" in the S2 column.
                                    _statisticsValue[row_sd].SlotD_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotD_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotD_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotD_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotD_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotD_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column D, from the values computed a few lines
                                    // above.
                                    _statisticsValue[row_snr].SlotD_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotD_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotD_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotD_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotD_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotD_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column D, with one decimal, using the same
                                    // field-to-column mapping as every other row.
                                    _statisticsValue[row_min].SlotD_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotD_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotD_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotD_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotD_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotD_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column D. An Avg of 0 next to a Max_X1 of 0
                                    // shows as "0.0" in both rows.
                                    _statisticsValue[row_max].SlotD_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotD_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotD_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotD_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotD_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotD_L2 = sc.Max_L2.ToString("F1");
                                    // The slot-wide offset of sc_D is repeated across the six
                                    // column D cells.
                                    _statisticsValue[row_offset].SlotD_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotD_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotD_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotD_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotD_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotD_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 4.
                                break;
                            // Slot index 4 uses lst_SlotSelection[4], col_SlotE, sc_E,
                            // SlotE_SD_Mean_Updated and the SlotE_ properties. The steps follow
                            // slot index 0.
                            case (4):
                                // Column E visibility comes from lst_SlotSelection[4] and is set
                                // whether or not slot index 4 has data.
                                setSlotVisibility(lst_SlotSelection[4], col_SlotE);
                                // If only L2_IsChecked is true, the first five comparisons fail
                                // and the sixth succeeds. Column E is then written in all six
                                // channel columns, not only L2, because nothing below looks at the
                                // individual flags.
                                if (lst_SlotSelection[4].D1_IsChecked != false || lst_SlotSelection[4].S1_IsChecked != false || lst_SlotSelection[4].D2_IsChecked != false || lst_SlotSelection[4].S2_IsChecked != false
                                    || lst_SlotSelection[4].L1_IsChecked != false || lst_SlotSelection[4].L2_IsChecked != false)
                                {
                                    // sc switches to the caller's sc_E.
                                    sc = sc_E;
                                    if (sc != null)
                                    {
                                        // If an earlier call already set SlotE_SD_Mean_Updated and
                                        // nothing has cleared it since, this check fails and the
                                        // flag is not written.
                                        if (uarttransferclass.SlotE_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotE_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_E moves the loop on to index 5. The column E cells
                                    // keep their earlier values.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Label cells for column E.
                                    _statisticsValue[row_channel].SlotE_D1 = "D1";
                                    _statisticsValue[row_channel].SlotE_D2 = "D2";
                                    _statisticsValue[row_channel].SlotE_S1 = "S1";
                                    _statisticsValue[row_channel].SlotE_S2 = "S2";
                                    _statisticsValue[row_channel].SlotE_L1 = "L1";
                                    _statisticsValue[row_channel].SlotE_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotE_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotE_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotE_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotE_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotE_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotE_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column E. An SD_X2 of 0.009 shows as "0.01" in
                                    // the S1 column.
                                    _statisticsValue[row_sd].SlotE_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotE_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotE_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotE_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotE_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotE_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column E, read back from sc_E.
                                    _statisticsValue[row_snr].SlotE_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotE_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotE_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotE_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotE_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotE_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column E, with one decimal.
                                    _statisticsValue[row_min].SlotE_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotE_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotE_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotE_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotE_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotE_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column E, with one decimal.
                                    _statisticsValue[row_max].SlotE_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotE_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotE_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotE_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotE_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotE_L2 = sc.Max_L2.ToString("F1");
                                    // The offset of sc_E, written identically into all six column
                                    // E cells.
                                    _statisticsValue[row_offset].SlotE_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotE_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotE_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotE_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotE_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotE_L2 = sc.Offset.ToString("F1");
                                }
                                // End of slot index 4. The loop continues with index 5.
                                break;

                            // Slot index 5 uses lst_SlotSelection[5], col_SlotF, sc_F,
                            // SlotF_SD_Mean_Updated and the SlotF_ properties. The steps follow
                            // slot index 0.
                            case (5):

                                // Column F visibility is taken from lst_SlotSelection[5].
                                setSlotVisibility(lst_SlotSelection[5], col_SlotF);
                                // A null entry at index 5 throws at the latest on the first flag
                                // read here. The catch then ends the whole method, slots G to L
                                // are not visited, and StatisticsValue is not reassigned.
                                if (lst_SlotSelection[5].D1_IsChecked != false || lst_SlotSelection[5].S1_IsChecked != false || lst_SlotSelection[5].D2_IsChecked != false || lst_SlotSelection[5].S2_IsChecked != false
                                    || lst_SlotSelection[5].L1_IsChecked != false || lst_SlotSelection[5].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_F.
                                    sc = sc_F;
                                    if (sc != null)
                                    {
                                        // SlotF_SD_Mean_Updated changes only from false to true
                                        // here, never the other way.
                                        if (uarttransferclass.SlotF_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotF_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_F ends slot index 5 with its flag unchanged and
                                    // its cells as they were.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column F labels.
                                    _statisticsValue[row_channel].SlotF_D1 = "D1";
                                    _statisticsValue[row_channel].SlotF_D2 = "D2";
                                    _statisticsValue[row_channel].SlotF_S1 = "S1";
                                    _statisticsValue[row_channel].SlotF_S2 = "S2";
                                    _statisticsValue[row_channel].SlotF_L1 = "L1";
                                    _statisticsValue[row_channel].SlotF_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotF_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotF_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotF_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotF_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotF_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotF_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column F, with two decimals.
                                    _statisticsValue[row_sd].SlotF_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotF_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotF_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotF_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotF_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotF_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column F, using the SNR_ values stored on sc_F
                                    // above.
                                    _statisticsValue[row_snr].SlotF_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotF_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotF_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotF_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotF_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotF_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column F. D2 comes from Min_Y1 and S1 from
                                    // Min_X2.
                                    _statisticsValue[row_min].SlotF_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotF_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotF_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotF_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotF_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotF_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column F. D2 comes from Max_Y1 and S1 from
                                    // Max_X2.
                                    _statisticsValue[row_max].SlotF_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotF_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotF_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotF_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotF_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotF_L2 = sc.Max_L2.ToString("F1");
                                    // Offset of sc_F in all six column F cells.
                                    _statisticsValue[row_offset].SlotF_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotF_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotF_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotF_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotF_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotF_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 6.
                                break;

                            // Slot index 6 uses lst_SlotSelection[6], col_SlotG, sc_G,
                            // SlotG_SD_Mean_Updated and the SlotG_ properties. The steps follow
                            // slot index 0.
                            case (6):

                                // Column G visibility is taken from lst_SlotSelection[6].
                                setSlotVisibility(lst_SlotSelection[6], col_SlotG);
                                // Slot index 6 is written when any one of its six flags is not
                                // false. All six have to be false to skip it.
                                if (lst_SlotSelection[6].D1_IsChecked != false || lst_SlotSelection[6].S1_IsChecked != false || lst_SlotSelection[6].D2_IsChecked != false || lst_SlotSelection[6].S2_IsChecked != false
                                    || lst_SlotSelection[6].L1_IsChecked != false || lst_SlotSelection[6].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_G.
                                    sc = sc_G;
                                    if (sc != null)
                                    {
                                        // The flag for slot index 6 is raised before any SNR or
                                        // cell write. A later exception in this case leaves it
                                        // raised with column G only partly written.
                                        if (uarttransferclass.SlotG_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotG_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_G skips to index 7.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column G labels.
                                    _statisticsValue[row_channel].SlotG_D1 = "D1";
                                    _statisticsValue[row_channel].SlotG_D2 = "D2";
                                    _statisticsValue[row_channel].SlotG_S1 = "S1";
                                    _statisticsValue[row_channel].SlotG_S2 = "S2";
                                    _statisticsValue[row_channel].SlotG_L1 = "L1";
                                    _statisticsValue[row_channel].SlotG_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotG_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotG_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotG_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotG_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotG_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotG_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column G, with two decimals.
                                    _statisticsValue[row_sd].SlotG_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotG_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotG_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotG_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotG_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotG_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column G.
                                    _statisticsValue[row_snr].SlotG_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotG_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotG_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotG_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotG_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotG_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column G, with one decimal.
                                    _statisticsValue[row_min].SlotG_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotG_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotG_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotG_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotG_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotG_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column G, with one decimal.
                                    _statisticsValue[row_max].SlotG_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotG_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotG_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotG_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotG_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotG_L2 = sc.Max_L2.ToString("F1");
                                    // Offset row for column G. An Offset of -2.34 shows as "-2.3"
                                    // in every cell.
                                    _statisticsValue[row_offset].SlotG_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotG_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotG_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotG_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotG_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotG_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 7.
                                break;

                            // Slot index 7 uses lst_SlotSelection[7], col_SlotH, sc_H,
                            // SlotH_SD_Mean_Updated and the SlotH_ properties. The steps follow
                            // slot index 0.
                            case (7):

                                // Column H visibility is taken from lst_SlotSelection[7].
                                setSlotVisibility(lst_SlotSelection[7], col_SlotH);
                                // The six flags of lst_SlotSelection[7] decide whether column H is
                                // written.
                                if (lst_SlotSelection[7].D1_IsChecked != false || lst_SlotSelection[7].S1_IsChecked != false || lst_SlotSelection[7].D2_IsChecked != false || lst_SlotSelection[7].S2_IsChecked != false
                                    || lst_SlotSelection[7].L1_IsChecked != false || lst_SlotSelection[7].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_H.
                                    sc = sc_H;
                                    if (sc != null)
                                    {
                                        // Raises SlotH_SD_Mean_Updated once, if it is still false.
                                        if (uarttransferclass.SlotH_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotH_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_H skips to index 8.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column H labels.
                                    _statisticsValue[row_channel].SlotH_D1 = "D1";
                                    _statisticsValue[row_channel].SlotH_D2 = "D2";
                                    _statisticsValue[row_channel].SlotH_S1 = "S1";
                                    _statisticsValue[row_channel].SlotH_S2 = "S2";
                                    _statisticsValue[row_channel].SlotH_L1 = "L1";
                                    _statisticsValue[row_channel].SlotH_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotH_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotH_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotH_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotH_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotH_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotH_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column H, with two decimals.
                                    _statisticsValue[row_sd].SlotH_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotH_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotH_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotH_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotH_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotH_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column H, read from sc_H.
                                    _statisticsValue[row_snr].SlotH_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotH_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotH_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotH_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotH_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotH_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column H.
                                    _statisticsValue[row_min].SlotH_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotH_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotH_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotH_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotH_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotH_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column H.
                                    _statisticsValue[row_max].SlotH_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotH_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotH_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotH_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotH_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotH_L2 = sc.Max_L2.ToString("F1");
                                    // Offset row for column H, with the same text in all six
                                    // cells.
                                    _statisticsValue[row_offset].SlotH_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotH_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotH_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotH_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotH_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotH_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 8.
                                break;
                            // Slot index 8 uses lst_SlotSelection[8], col_SlotI, sc_I,
                            // SlotI_SD_Mean_Updated and the SlotI_ properties. The steps follow
                            // slot index 0.
                            case (8):

                                setSlotVisibility(lst_SlotSelection[8], col_SlotI);
                                if (lst_SlotSelection[8].D1_IsChecked != false || lst_SlotSelection[8].S1_IsChecked != false || lst_SlotSelection[8].D2_IsChecked != false || lst_SlotSelection[8].S2_IsChecked != false
                                    || lst_SlotSelection[8].L1_IsChecked != false || lst_SlotSelection[8].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_I.
                                    sc = sc_I;
                                    if (sc != null)
                                    {
                                        // Raises SlotI_SD_Mean_Updated once, if it is still false.
                                        if (uarttransferclass.SlotI_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotI_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_I skips to index 9.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    _statisticsValue[row_channel].SlotI_D1 = "D1";
                                    _statisticsValue[row_channel].SlotI_D2 = "D2";
                                    _statisticsValue[row_channel].SlotI_S1 = "S1";
                                    _statisticsValue[row_channel].SlotI_S2 = "S2";
                                    _statisticsValue[row_channel].SlotI_L1 = "L1";
                                    _statisticsValue[row_channel].SlotI_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotI_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotI_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotI_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotI_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotI_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotI_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column I, with two decimals.
                                    _statisticsValue[row_sd].SlotI_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotI_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotI_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotI_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotI_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotI_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column I. An SNR_X1 of 100 shows as "100.00".
                                    _statisticsValue[row_snr].SlotI_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotI_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotI_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotI_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotI_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotI_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column I.
                                    _statisticsValue[row_min].SlotI_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotI_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotI_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotI_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotI_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotI_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column I.
                                    _statisticsValue[row_max].SlotI_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotI_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotI_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotI_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotI_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotI_L2 = sc.Max_L2.ToString("F1");
                                    // Offset row for column I.
                                    _statisticsValue[row_offset].SlotI_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotI_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotI_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotI_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotI_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotI_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 9.
                                break;

                            // Slot index 9 uses lst_SlotSelection[9], col_SlotJ, sc_J,
                            // SlotJ_SD_Mean_Updated and the SlotJ_ properties. The steps follow
                            // slot index 0.
                            case (9):

                                // Column J visibility is taken from lst_SlotSelection[9].
                                setSlotVisibility(lst_SlotSelection[9], col_SlotJ);
                                // The six flags of lst_SlotSelection[9] decide whether column J is
                                // written.
                                if (lst_SlotSelection[9].D1_IsChecked != false || lst_SlotSelection[9].S1_IsChecked != false || lst_SlotSelection[9].D2_IsChecked != false || lst_SlotSelection[9].S2_IsChecked != false
                                    || lst_SlotSelection[9].L1_IsChecked != false || lst_SlotSelection[9].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_J.
                                    sc = sc_J;
                                    if (sc != null)
                                    {
                                        // Raises SlotJ_SD_Mean_Updated once, if it is still false.
                                        if (uarttransferclass.SlotJ_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotJ_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_J skips to index 10.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column J labels. Each line indexes _statisticsValue again
                                    // with row_channel and sets one property on that row.
                                    _statisticsValue[row_channel].SlotJ_D1 = "D1";
                                    _statisticsValue[row_channel].SlotJ_D2 = "D2";
                                    _statisticsValue[row_channel].SlotJ_S1 = "S1";
                                    _statisticsValue[row_channel].SlotJ_S2 = "S2";
                                    _statisticsValue[row_channel].SlotJ_L1 = "L1";
                                    _statisticsValue[row_channel].SlotJ_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotJ_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotJ_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotJ_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotJ_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotJ_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotJ_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column J, with two decimals.
                                    _statisticsValue[row_sd].SlotJ_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotJ_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotJ_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotJ_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotJ_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotJ_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column J.
                                    _statisticsValue[row_snr].SlotJ_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotJ_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotJ_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotJ_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotJ_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotJ_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column J.
                                    _statisticsValue[row_min].SlotJ_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotJ_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotJ_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotJ_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotJ_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotJ_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column J.
                                    _statisticsValue[row_max].SlotJ_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotJ_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotJ_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotJ_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotJ_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotJ_L2 = sc.Max_L2.ToString("F1");
                                    // Offset row for column J.
                                    _statisticsValue[row_offset].SlotJ_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotJ_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotJ_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotJ_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotJ_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotJ_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 10.
                                break;

                            // Slot index 10 uses lst_SlotSelection[10], col_SlotK, sc_K,
                            // SlotK_SD_Mean_Updated and the SlotK_ properties. The steps follow
                            // slot index 0.
                            case (10):

                                // Reached only when lst_SlotSelection holds at least eleven
                                // entries. With ten, this indexer throws, column K's visibility is
                                // never set, and column L is not visited.
                                setSlotVisibility(lst_SlotSelection[10], col_SlotK);
                                // The six flags of lst_SlotSelection[10] decide whether column K
                                // is written.
                                if (lst_SlotSelection[10].D1_IsChecked != false || lst_SlotSelection[10].S1_IsChecked != false || lst_SlotSelection[10].D2_IsChecked != false || lst_SlotSelection[10].S2_IsChecked != false
                                    || lst_SlotSelection[10].L1_IsChecked != false || lst_SlotSelection[10].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_K.
                                    sc = sc_K;
                                    if (sc != null)
                                    {
                                        // Raises SlotK_SD_Mean_Updated once, if it is still false.
                                        if (uarttransferclass.SlotK_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotK_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_K skips to index 11.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column K labels.
                                    _statisticsValue[row_channel].SlotK_D1 = "D1";
                                    _statisticsValue[row_channel].SlotK_D2 = "D2";
                                    _statisticsValue[row_channel].SlotK_S1 = "S1";
                                    _statisticsValue[row_channel].SlotK_S2 = "S2";
                                    _statisticsValue[row_channel].SlotK_L1 = "L1";
                                    _statisticsValue[row_channel].SlotK_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotK_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotK_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotK_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotK_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotK_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotK_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column K, with two decimals.
                                    _statisticsValue[row_sd].SlotK_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotK_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotK_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotK_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotK_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotK_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column K.
                                    _statisticsValue[row_snr].SlotK_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotK_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotK_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotK_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotK_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotK_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column K.
                                    _statisticsValue[row_min].SlotK_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotK_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotK_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotK_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotK_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotK_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column K.
                                    _statisticsValue[row_max].SlotK_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotK_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotK_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotK_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotK_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotK_L2 = sc.Max_L2.ToString("F1");
                                    // Offset row for column K.
                                    _statisticsValue[row_offset].SlotK_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotK_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotK_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotK_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotK_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotK_L2 = sc.Offset.ToString("F1");
                                }
                                // The loop continues at index 11, the last one.
                                break;

                            // Slot index 11 is the last one the loop visits. It uses
                            // lst_SlotSelection[11], col_SlotL, sc_L, SlotL_SD_Mean_Updated and
                            // the SlotL_ properties, with the steps of slot index 0.
                            case (11):

                                // With exactly eleven list entries, slots 0 to 10 are written and
                                // this indexer throws before column L's visibility is set. The
                                // method then leaves through the catch, and StatisticsValue is not
                                // reassigned.
                                setSlotVisibility(lst_SlotSelection[11], col_SlotL);
                                // The six flags of lst_SlotSelection[11] decide whether column L
                                // is written.
                                if (lst_SlotSelection[11].D1_IsChecked != false || lst_SlotSelection[11].S1_IsChecked != false || lst_SlotSelection[11].D2_IsChecked != false || lst_SlotSelection[11].S2_IsChecked != false
                                    || lst_SlotSelection[11].L1_IsChecked != false || lst_SlotSelection[11].L2_IsChecked != false)
                                {
                                    // sc now refers to sc_L. It still holds that reference when
                                    // the loop ends.
                                    sc = sc_L;
                                    if (sc != null)
                                    {
                                        // Raises SlotL_SD_Mean_Updated once, if it is still false.
                                        if (uarttransferclass.SlotL_SD_Mean_Updated == false)
                                        {
                                            uarttransferclass.SlotL_SD_Mean_Updated = true;
                                        }
                                    }
                                    // A null sc_L ends the last case and the loop finishes.
                                    if (sc == null) break;
                                    // SNR values must be on sc before the SNR row is filled from
                                    // them.
                                    sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                    sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                    sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                    sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                    sc.SNR_L1 = Calculate_SNR(sc.Avg_L1, sc.SD_L1);
                                    sc.SNR_L2 = Calculate_SNR(sc.Avg_L2, sc.SD_L2);
                                    // Column L labels.
                                    _statisticsValue[row_channel].SlotL_D1 = "D1";
                                    _statisticsValue[row_channel].SlotL_D2 = "D2";
                                    _statisticsValue[row_channel].SlotL_S1 = "S1";
                                    _statisticsValue[row_channel].SlotL_S2 = "S2";
                                    _statisticsValue[row_channel].SlotL_L1 = "L1";
                                    _statisticsValue[row_channel].SlotL_L2 = "L2";
                                    // Same column-to-field mapping as slot index 0: D2 is Y1 and
                                    // S1 is X2.
                                    _statisticsValue[row_mean].SlotL_D1 = sc.Avg_X1.ToString("F1");
                                    _statisticsValue[row_mean].SlotL_D2 = sc.Avg_Y1.ToString("F1");
                                    _statisticsValue[row_mean].SlotL_S1 = sc.Avg_X2.ToString("F1");
                                    _statisticsValue[row_mean].SlotL_S2 = sc.Avg_Y2.ToString("F1");
                                    _statisticsValue[row_mean].SlotL_L1 = sc.Avg_L1.ToString("F1");
                                    _statisticsValue[row_mean].SlotL_L2 = sc.Avg_L2.ToString("F1");
                                    // SD row for column L, with two decimals.
                                    _statisticsValue[row_sd].SlotL_D1 = sc.SD_X1.ToString("F2");
                                    _statisticsValue[row_sd].SlotL_D2 = sc.SD_Y1.ToString("F2");
                                    _statisticsValue[row_sd].SlotL_S1 = sc.SD_X2.ToString("F2");
                                    _statisticsValue[row_sd].SlotL_S2 = sc.SD_Y2.ToString("F2");
                                    _statisticsValue[row_sd].SlotL_L1 = sc.SD_L1.ToString("F2");
                                    _statisticsValue[row_sd].SlotL_L2 = sc.SD_L2.ToString("F2");
                                    // SNR row for column L.
                                    _statisticsValue[row_snr].SlotL_D1 = sc.SNR_X1.ToString("F2");
                                    _statisticsValue[row_snr].SlotL_D2 = sc.SNR_Y1.ToString("F2");
                                    _statisticsValue[row_snr].SlotL_S1 = sc.SNR_X2.ToString("F2");
                                    _statisticsValue[row_snr].SlotL_S2 = sc.SNR_Y2.ToString("F2");
                                    _statisticsValue[row_snr].SlotL_L1 = sc.SNR_L1.ToString("F2");
                                    _statisticsValue[row_snr].SlotL_L2 = sc.SNR_L2.ToString("F2");
                                    // Min row for column L.
                                    _statisticsValue[row_min].SlotL_D1 = sc.Min_X1.ToString("F1");
                                    _statisticsValue[row_min].SlotL_D2 = sc.Min_Y1.ToString("F1");
                                    _statisticsValue[row_min].SlotL_S1 = sc.Min_X2.ToString("F1");
                                    _statisticsValue[row_min].SlotL_S2 = sc.Min_Y2.ToString("F1");
                                    _statisticsValue[row_min].SlotL_L1 = sc.Min_L1.ToString("F1");
                                    _statisticsValue[row_min].SlotL_L2 = sc.Min_L2.ToString("F1");
                                    // Max row for column L.
                                    _statisticsValue[row_max].SlotL_D1 = sc.Max_X1.ToString("F1");
                                    _statisticsValue[row_max].SlotL_D2 = sc.Max_Y1.ToString("F1");
                                    _statisticsValue[row_max].SlotL_S1 = sc.Max_X2.ToString("F1");
                                    _statisticsValue[row_max].SlotL_S2 = sc.Max_Y2.ToString("F1");
                                    _statisticsValue[row_max].SlotL_L1 = sc.Max_L1.ToString("F1");
                                    _statisticsValue[row_max].SlotL_L2 = sc.Max_L2.ToString("F1");
                                    // Offset row for column L.
                                    _statisticsValue[row_offset].SlotL_D1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotL_D2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotL_S1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotL_S2 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotL_L1 = sc.Offset.ToString("F1");
                                    _statisticsValue[row_offset].SlotL_L2 = sc.Offset.ToString("F1");
                                }
                                // After slot index 11 the for loop ends, and control goes to the
                                // StatisticsValue assignment.
                                break;
                        }
                    }
                }
                // Reached whenever no exception occurred, including when no slot was selected. The
                // whole _statisticsValue collection is handed to the bound property in one step
                // after all slots are written.
                StatisticsValue = _statisticsValue;
            }
            catch (Exception ex)
            {
                // Only the message reaches the console. Cells, SNR values and updated flags
                // written before the exception stay as they are, and StatisticsValue is not
                // reassigned on this path.
                Console.WriteLine("Exception in Update_SD_Mean : " + ex.Message);
            }
        }
    }
    #endregion
}

/*
 * Sizes the statistics grid and window from the column checkboxes that are ticked, and starts or
 * stops writing raw statistics to a log file. The public setSlotEnableDisable methods first
 * recompute an upper width bound from the ticked flags. An uncheck then shrinks the grid by one
 * column. A check resets the grid to channel_ColWidth and runs per-slot visibility passes, which
 * grow it column by column and send Visible or Collapsed to settings_stat. These methods share
 * Statistics_GridWidth, Stat_Window_Width, the stored bounds, the initial-width flags and flags on
 * uarttransferclass. For saving, Btn_Save_Clicked opens a StreamWriter on uarttransferclass
 * through assignSaveRawDataBuffer; with the save toggle off, or through CloseStreamReader, that
 * writer is disposed, and the simulation path rewrites the tab-separated log as CSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using MVVM_Framework;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using System.IO;
using System.Windows.Media;
using Analog.Generic;
using System.Windows.Documents;
using Color = System.Windows.Media.Color;
using brush = System.Windows.Media.Brush;
using System.Text.RegularExpressions;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Computes the bound for the D/S/L layout and stores it in the max_window_width field. A
        /// flag counts when it is true or null, because only false is excluded. The limit of 6 is
        /// tested only after all six flags of an entry are counted, so the count can pass 6: 4
        /// ticked in the first entry and 6 in the second give 10, so the bound is 10 columnWidth
        /// plus 50.
        /// </summary>
        private void getMaxWindowWidth(List<SlotSelection> lstSlotSelect)
        {
            int slot = 0;
            for (var i = 0; i < lstSlotSelect.Count; i++)
            {
                if (lstSlotSelect[i].D1_IsChecked != false)
                {
                    slot = slot + 1;
                }
                if (lstSlotSelect[i].S1_IsChecked != false)
                {
                    slot = slot + 1;
                }
                if (lstSlotSelect[i].L1_IsChecked != false)
                {
                    slot = slot + 1;
                }
                if (lstSlotSelect[i].D2_IsChecked != false)
                {
                    slot = slot + 1;
                }
                if (lstSlotSelect[i].S2_IsChecked != false)
                {
                    slot = slot + 1;
                }
                if (lstSlotSelect[i].L2_IsChecked != false)
                {
                    slot = slot + 1;
                }
                if (slot >= 6)
                {
                    break;
                }
            }
            // The 50 is padding added to the column widths, so an empty list or a list with
            // nothing ticked leaves the bound at 50.
            max_window_width = (slot * columnWidth) + 50;
        }

        /// <summary>
        /// Applies one slot's six flags to the settings view starting at slotColumn and grows the
        /// grid by the ticked columns. tempwidth takes columnWidth for every flag, and
        /// undesiredColumnWidth takes it again for each unticked flag. Their difference is
        /// therefore the ticked count times columnWidth: with D1, S2 and L1 ticked, 6 minus 3
        /// leaves 3 columns added.
        /// </summary>
        private void setSlotVisibility(SlotSelection slotSelection, int slotColumn)
        {
            System.Windows.Visibility DC1 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility DC2 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility SC1 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility SC2 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility LC1 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility LC2 = System.Windows.Visibility.Collapsed;
            double tempwidth = 0;
            double undesiredColumnWidth = 0;
            if (slotSelection.D1_IsChecked != false)
            {
                DC1 = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (slotSelection.D2_IsChecked != false)
            {
                DC2 = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (slotSelection.S1_IsChecked != false)
            {
                SC1 = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (slotSelection.S2_IsChecked != false)
            {
                SC2 = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (slotSelection.L1_IsChecked != false)
            {
                LC1 = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (slotSelection.L2_IsChecked != false)
            {
                LC2 = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            // Growth happens only while the grid is below the bound, and the test runs once per
            // slot. One slot can therefore carry the grid past the bound; later slots then add no
            // width, though their visibility is still applied.
            if (Statistics_GridWidth < max_window_width)
            {
                // The first growing call starts from channel_ColWidth rather than the grid's
                // current width, and initial_width_set stops later calls from resetting it again.
                if (initial_width_set == false)
                {
                    Statistics_GridWidth = channel_ColWidth;
                    initial_width_set = true;
                }
                tempwidth = tempwidth - undesiredColumnWidth;
                Statistics_GridWidth += tempwidth;
            }
            // The window width is set to the grid plus grid_offset even when the grid did not
            // grow.
            Stat_Window_Width = Statistics_GridWidth + grid_offset;
            // The visibilities are passed in D1, S1, D2, S2, L1, L2 order, which differs from the
            // order they were evaluated above; this order has to match Slot_Visibility's
            // parameters.
            settings_stat.Slot_Visibility(slotColumn, DC1, SC1, DC2, SC2, LC1, LC2);
        }

        /// <summary>
        /// Runs after a D/S/L checkbox changes. A null isChecked is handled as an uncheck, because
        /// the first branch takes everything that is not true, so the second branch is reached only
        /// for true.
        /// </summary>
        public void setSlotEnableDisable(bool? isChecked, bool IsStatisticsCalculated)
        {
            double window_extra_space = 50;
            // The bound is refreshed first so that both branches compare against the current
            // selection.
            getMaxWindowWidth(lst_SlotSelection);
            if (isChecked != true)
            {
                // On uncheck the grid shrinks by one columnWidth only while it is wider than the
                // bound plus 50; a grid within that margin is left as it is.
                if (Statistics_GridWidth > (max_window_width + window_extra_space))
                {
                    Statistics_GridWidth = Statistics_GridWidth - columnWidth;
                    // This path sets the window to the grid minus grid_offset, and a later
                    // setSlotVisibility call replaces that with the grid plus grid_offset.
                    Stat_Window_Width = Statistics_GridWidth - grid_offset;
                }
                if (!IsStatisticsCalculated)
                {
                    for (var i = 0; i < lst_SlotSelection.Count; i++)
                    {
                        // Each slot owns six consecutive columns starting after column 0: slot 0
                        // starts at 1, slot 1 at 7 and slot 2 at 13.
                        setSlotVisibility(lst_SlotSelection[i], (i * 6) + 1);
                    }
                }
            }
            else if (isChecked != false)
            {
                // On check the grid is reset to channel_ColWidth, so the passes below rebuild it
                // from the ticked columns only.
                Statistics_GridWidth = channel_ColWidth;
                // When c_update is false and statistics are not yet calculated, both passes run.
                // The second pass adds width only if the grid is still below the bound after the
                // first.
                if (!uarttransferclass.c_update)
                {
                    for (var i = 0; i < lst_SlotSelection.Count; i++)
                    {
                        setSlotVisibility(lst_SlotSelection[i], (i * 6) + 1);
                    }
                }
                if (!IsStatisticsCalculated)
                {
                    for (var i = 0; i < lst_SlotSelection.Count; i++)
                    {
                        setSlotVisibility(lst_SlotSelection[i], (i * 6) + 1);
                    }
                }
            }
        }

        #region MAX window width calculation for adpd

        /// <summary>
        /// Computes the ADPD bound and stores it in settings_stat.max_window_width. CH1 to CH4
        /// count as ordinary columns and SUM16/SUM32 as 90-wide sum columns. Counting stops at
        /// exactly six, because each flag leaves the loop as soon as the total reaches 6. Example:
        /// slot A with all six flags ticked gives slot 4 and sumSlot 2, so the bound is 4
        /// columnWidth + 180 + 50 and later slots are not read.
        /// </summary>
        private void getMaxWindowWidth_Adpd(List<SlotSelection_Adpd> lstSlotSelect)
        {
            int slot = 0;
            int sum = 0;
            int sumSlot = 0;
            int sumColumnWidth = 90;
            for (var i = 0; i < lstSlotSelect.Count; i++)
            {
                if (lstSlotSelect[i].CH1_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].CH2_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].CH3_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].CH4_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].SUM16_IsChecked != false)
                {
                    sumSlot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].SUM32_IsChecked != false)
                {
                    sumSlot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (sum >= 6)
                {
                    break;
                }
            }
            // Math columns fill any room left: raw first, then calibrated. Each counts as an
            // ordinary column and is added only while the total is under 6.
            if (uarttransferclass.is_Math)
            {
                if (sum < 6)
                {
                    if (uarttransferclass.is_MathRawdata)
                    {
                        slot++;
                        sum++;
                    }

                    if (sum < 6)
                    {
                        if (uarttransferclass.is_MathCalibrated)
                        {
                            slot++;
                            sum++;
                        }
                    }
                }
            }
            // Sum columns use the fixed 90 here, while ordinary columns use the columnWidth field.
            settings_stat.max_window_width = (slot * columnWidth) + (sumSlot * sumColumnWidth) + 50;
        }
        /// <summary>
        /// Computes the same bound when e-fuse is enabled, using fixed widths: ADPD channels 80,
        /// ADPD sums 90, calibration channels 100 and calibration sums 120. ADPD slots are counted
        /// first, calibration slots fill whatever is left of the six, and math columns come last.
        /// Example: ADPD CH1 and CH2, calibration CH1 and SUM16, and both math columns give slot 4,
        /// smoke 1 and sumSmoke 1, so 320 + 100 + 120 + 50 = 590.
        /// </summary>
        private void getMaxWindowWidth_WithEFuse(List<SlotSelection_Adpd> lstSlotSelect, List<SlotSelection_Adpd> lstCalibSlotSelect)
        {
            int slot = 0;
            int sum = 0;
            int sumSlot = 0;
            int smoke = 0;
            int sumSmoke = 0;

            double adpd_col_width = 80;
            double adpd_col_width_sum = 90;
            double efuse_col_width = 100;
            double efuse_col_width_sum = 120;

            for (var i = 0; i < lstSlotSelect.Count; i++)
            {
                if (lstSlotSelect[i].CH1_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].CH2_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].CH3_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].CH4_IsChecked != false)
                {
                    slot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].SUM16_IsChecked != false)
                {
                    sumSlot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (lstSlotSelect[i].SUM32_IsChecked != false)
                {
                    sumSlot++;
                    sum++;
                    if (sum >= 6)
                        break;
                }
                if (sum >= 6)
                {
                    break;
                }
            }

            if (sum < 6)
            {
                // A break here leaves only the calibration loop. The math block below still runs,
                // but its own sum < 6 test skips it.
                for (var i = 0; i < lstCalibSlotSelect.Count; i++)
                {
                    if (lstCalibSlotSelect[i].CH1_IsChecked != false)
                    {
                        smoke++;
                        sum++;
                        if (sum >= 6)
                            break;
                    }
                    if (lstCalibSlotSelect[i].CH2_IsChecked != false)
                    {
                        smoke++;
                        sum++;
                        if (sum >= 6)
                            break;
                    }
                    if (lstCalibSlotSelect[i].CH3_IsChecked != false)
                    {
                        smoke++;
                        sum++;
                        if (sum >= 6)
                            break;
                    }
                    if (lstCalibSlotSelect[i].CH4_IsChecked != false)
                    {
                        smoke++;
                        sum++;
                        if (sum >= 6)
                            break;
                    }
                    if (lstCalibSlotSelect[i].SUM16_IsChecked != false)
                    {
                        sumSmoke++;
                        sum++;
                        if (sum >= 6)
                            break;
                    }
                    if (lstCalibSlotSelect[i].SUM32_IsChecked != false)
                    {
                        sumSmoke++;
                        sum++;
                        if (sum >= 6)
                            break;
                    }
                }
            }

            // Math columns are added to slot, so they are priced at the 80 ADPD channel width.
            if (uarttransferclass.is_Math)
            {
                if (sum < 6)
                {
                    if (uarttransferclass.is_MathRawdata)
                    {
                        slot++;
                        sum++;
                    }

                    if (sum < 6)
                    {
                        if (uarttransferclass.is_MathCalibrated)
                        {
                            slot++;
                            sum++;
                        }
                    }
                }
            }
            
            settings_stat.max_window_width = (slot * adpd_col_width) +
                                    (sumSlot * adpd_col_width_sum) +
                                    (smoke * efuse_col_width) +
                                    (sumSmoke * efuse_col_width_sum) + 50;
        }

        /// <summary>
        /// Applies one ADPD or calibration slot's six flags and grows the grid by the same rule as
        /// setSlotVisibility. The sensor string picks the widths: exactly "ADPD" uses columnWidth
        /// and columnWidth_SumAdpd, and any other value ("SMOKE" from SetVisibilityforSlot) uses
        /// columnWidth_EFuse and columnWidth_EFuseSum. Example: with CH1 and SUM16 ticked on an
        /// ADPD slot, the grid gains columnWidth plus columnWidth_SumAdpd.
        /// </summary>
        private void setSlotVisibility_Adpd(SlotSelection_Adpd slotSelection, int slotColumn, string sensor)
        {
            System.Windows.Visibility visibilityCh1 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility visibilityCh2 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility visibilityCh3 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility visibilityCh4 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility visibilitySum16 = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility visibilitySum32 = System.Windows.Visibility.Collapsed;

            double tempwidth = 0;
            double undesiredColumnWidth = 0;
            
            if (slotSelection.CH1_IsChecked != false)
            {
                visibilityCh1 = System.Windows.Visibility.Visible;
                if (sensor == "ADPD")
                    tempwidth += columnWidth;
                else
                    tempwidth += columnWidth_EFuse;
            }
            else
            {
                if (sensor == "ADPD")
                {
                    undesiredColumnWidth += columnWidth;
                    tempwidth += columnWidth;
                }
                else
                {
                    undesiredColumnWidth += columnWidth_EFuse;
                    tempwidth += columnWidth_EFuse;
                }
            }

            if (slotSelection.CH2_IsChecked != false)
            {
                visibilityCh2 = System.Windows.Visibility.Visible;
                if (sensor == "ADPD")
                    tempwidth += columnWidth;
                else
                    tempwidth += columnWidth_EFuse;
            }
            else
            {
                if (sensor == "ADPD")
                {
                    undesiredColumnWidth += columnWidth;
                    tempwidth += columnWidth;
                }
                else
                {
                    undesiredColumnWidth += columnWidth_EFuse;
                    tempwidth += columnWidth_EFuse;
                }
            }

            if (slotSelection.CH3_IsChecked != false)
            {
                visibilityCh3 = System.Windows.Visibility.Visible;
                if (sensor == "ADPD")
                    tempwidth += columnWidth;
                else
                    tempwidth += columnWidth_EFuse;
            }
            else
            {
                if (sensor == "ADPD")
                {
                    undesiredColumnWidth += columnWidth;
                    tempwidth += columnWidth;
                }
                else
                {
                    undesiredColumnWidth += columnWidth_EFuse;
                    tempwidth += columnWidth_EFuse;
                }
            }

            if (slotSelection.CH4_IsChecked != false)
            {
                visibilityCh4 = System.Windows.Visibility.Visible;
                if (sensor == "ADPD")
                    tempwidth += columnWidth;
                else
                    tempwidth += columnWidth_EFuse;
            }
            else
            {
                if (sensor == "ADPD")
                {
                    undesiredColumnWidth += columnWidth;
                    tempwidth += columnWidth;
                }
                else
                {
                    undesiredColumnWidth += columnWidth_EFuse;
                    tempwidth += columnWidth_EFuse;
                }
            }

            if (slotSelection.SUM16_IsChecked != false)
            {
                visibilitySum16 = System.Windows.Visibility.Visible;
                if (sensor == "ADPD")
                    tempwidth += columnWidth_SumAdpd;
                else
                    tempwidth += columnWidth_EFuseSum;
            }
            else
            {
                if (sensor == "ADPD")
                {
                    undesiredColumnWidth += columnWidth_SumAdpd;
                    tempwidth += columnWidth_SumAdpd;
                }
                else
                {
                    undesiredColumnWidth += columnWidth_EFuseSum;
                    tempwidth += columnWidth_EFuseSum;
                }
            }

            if (slotSelection.SUM32_IsChecked != false)
            {
                visibilitySum32 = System.Windows.Visibility.Visible;
                if (sensor == "ADPD")
                    tempwidth += columnWidth_SumAdpd;
                else
                    tempwidth += columnWidth_EFuseSum;
            }
            else
            {
                if (sensor == "ADPD")
                {
                    undesiredColumnWidth += columnWidth_SumAdpd;
                    tempwidth += columnWidth_SumAdpd;
                }
                else
                {
                    undesiredColumnWidth += columnWidth_EFuseSum;
                    tempwidth += columnWidth_EFuseSum;
                }
            }
            
            // Compares against settings_stat.max_window_width, the bound written by
            // getMaxWindowWidth_Adpd or getMaxWindowWidth_WithEFuse. It uses
            // settings_stat.set_Init_Width rather than the D/S/L fields, so the two layouts keep
            // separate start-up state.
            if (Statistics_GridWidth < settings_stat.max_window_width)
            {
                if (settings_stat.set_Init_Width == false)
                {
                    Statistics_GridWidth = channel_ColWidth;
                    settings_stat.set_Init_Width = true;
                }
                
                tempwidth = tempwidth - undesiredColumnWidth;
                Statistics_GridWidth += tempwidth;
            }
            Stat_Window_Width = Statistics_GridWidth + grid_offset;
            // The arguments go in CH1 to CH4, SUM16, SUM32 order.
            settings_stat.Slot_Visibility(slotColumn, visibilityCh1, visibilityCh2, visibilityCh3, visibilityCh4, visibilitySum16, visibilitySum32);
        }

        /// <summary>
        /// Applies the same growth rule to the two math columns, each priced at columnWidth, where
        /// a null argument counts as ticked. The result goes to settings_stat.MathVisibility at
        /// slotColumn.
        /// </summary>
        private void setSlotVisibility_Math(bool? IsMath, bool? IsMathCalibrated, int slotColumn)
        {
            System.Windows.Visibility math_rawData = System.Windows.Visibility.Collapsed;
            System.Windows.Visibility math_Calibrated = System.Windows.Visibility.Collapsed;
            double tempwidth = 0;
            double undesiredColumnWidth = 0;

            if (IsMath != false)
            {
                math_rawData = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (IsMathCalibrated != false)
            {
                math_Calibrated = System.Windows.Visibility.Visible;
                tempwidth += columnWidth;
            }
            else
            {
                undesiredColumnWidth += columnWidth;
                tempwidth += columnWidth;
            }

            if (Statistics_GridWidth < settings_stat.max_window_width)
            {
                if (settings_stat.set_Init_Width == false)
                {
                    Statistics_GridWidth = channel_ColWidth;
                    settings_stat.set_Init_Width = true;
                }

                tempwidth = tempwidth - undesiredColumnWidth;
                Statistics_GridWidth += tempwidth;
            }
            Stat_Window_Width = Statistics_GridWidth + grid_offset;

            settings_stat.MathVisibility(slotColumn, math_rawData, math_Calibrated);
        }

        /// <summary>
        /// Runs after an ADPD, calibration or sum checkbox changes. The channel argument names the
        /// kind of column removed, so the shrink step uses that column's width. The bound is
        /// recomputed with the e-fuse variant when uarttransferclass.is_efuse_enabled is set.
        /// </summary>
        public void setSlotEnableDisable_Adpd(bool? isChecked, bool IsStatisticsCalculated, string channel)
        {
            double window_extra_space = 50;
            double temp = 80;
            if (uarttransferclass.is_efuse_enabled)
                getMaxWindowWidth_WithEFuse(lst_SlotSelection_Adpd, lst_CalibrationSelection_Adpd);
            else
                getMaxWindowWidth_Adpd(lst_SlotSelection_Adpd);
            
            // As in the D/S/L path, null is handled as an uncheck.
            if (isChecked != true)
            {
                if (Statistics_GridWidth > (settings_stat.max_window_width + window_extra_space))
                {
                    // The shrink widths match the fixed widths in getMaxWindowWidth_WithEFuse:
                    // "SUM" 90, "EFuseChannel" 100, "EFUSESUM" 120, and any other string 80. The
                    // initial 80 is always overwritten here.
                    if (channel == "SUM")
                        temp = 90;
                    else if (channel == "EFuseChannel")
                        temp = 100;
                    else if (channel == "EFUSESUM")
                        temp = 120;
                    else
                        temp = 80;

                    Statistics_GridWidth = Statistics_GridWidth - temp;
                    Stat_Window_Width = Statistics_GridWidth - grid_offset;
                }
                if (!IsStatisticsCalculated)
                {
                    SetVisibilityforSlot();
                }
            }
            else if (isChecked != false)
            {
                // On check the grid restarts from channel_ColWidth and SetVisibilityforSlot
                // rebuilds it; the rebuild runs twice when both conditions below hold.
                Statistics_GridWidth = channel_ColWidth;
                if (!uarttransferclass.c_update)
                {
                    SetVisibilityforSlot();
                }

                if (!IsStatisticsCalculated)
                {
                    SetVisibilityforSlot();
                }
            }
        }

        /// <summary>
        /// Runs after a math checkbox changes, with the same bound refresh and branches as the ADPD
        /// path, but an uncheck shrinks by columnWidth. The rebuild covers every ADPD, calibration
        /// and math column, not only the math ones.
        /// </summary>
        public void setSlotEnableDisable_Math(bool? isChecked, bool IsStatisticsCalculated)
        {
            double window_extra_space = 50;
            if (uarttransferclass.is_efuse_enabled)
                getMaxWindowWidth_WithEFuse(lst_SlotSelection_Adpd, lst_CalibrationSelection_Adpd);
            else
                getMaxWindowWidth_Adpd(lst_SlotSelection_Adpd);
            
            if (isChecked != true)
            {
                if (Statistics_GridWidth > (settings_stat.max_window_width + window_extra_space))
                {
                    Statistics_GridWidth = Statistics_GridWidth - columnWidth;
                    Stat_Window_Width = Statistics_GridWidth - grid_offset;
                }
                if (!IsStatisticsCalculated)
                {
                    SetVisibilityforSlot();
                }
            }
            else if (isChecked != false)
            {
                Statistics_GridWidth = channel_ColWidth;
                if (!uarttransferclass.c_update)
                {
                    SetVisibilityforSlot();
                }

                if (!IsStatisticsCalculated)
                {
                    SetVisibilityforSlot();
                }
            }
        }

        /// <summary>
        /// Rebuilds every ADPD-side column. Each slot spans 12 columns from its base, so slot 1
        /// starts twelve after col_SlotA_Adpd. Calibration slots use the same stride from
        /// col_SlotA_Calib and are processed only with e-fuse enabled, after the ADPD slots. The
        /// order matters because each call adds width only while the grid is below the bound, so
        /// earlier slots take the room first.
        /// </summary>
        private void SetVisibilityforSlot()
        {
            if (uarttransferclass.is_efuse_enabled)
            {
                for (var i = 0; i < lst_SlotSelection_Adpd.Count; i++)
                {
                    setSlotVisibility_Adpd(lst_SlotSelection_Adpd[i], (i * 12) + col_SlotA_Adpd, "ADPD");
                }

                for (var i = 0; i < lst_CalibrationSelection_Adpd.Count; i++)
                {
                    setSlotVisibility_Adpd(lst_CalibrationSelection_Adpd[i], (i * 12) + col_SlotA_Calib, "SMOKE");
                }
            }
            else
            {
                for (var i = 0; i < lst_SlotSelection_Adpd.Count; i++)
                {
                    setSlotVisibility_Adpd(lst_SlotSelection_Adpd[i], (i * 12) + col_SlotA_Adpd, "ADPD");
                }
            }
            if (uarttransferclass.is_Math)
            {
                // The raw column follows is_MathRawdata, matching the maximum width computation.
                setSlotVisibility_Math(uarttransferclass.is_MathRawdata, uarttransferclass.is_MathCalibrated, col_Slot_Math);
            }
        }

        #endregion

        #region Statistics Grid and Window Width Settings

        /// <summary>
        /// Sets the grid width directly with no bound check. The next visibility pass grows from
        /// this value unless a check branch resets it to channel_ColWidth.
        /// </summary>
        public void SetStatisticsGridWidth(double gridWidth)
        {
            Statistics_GridWidth = gridWidth;
        }

        /// <summary>
        /// Sets only the window width; a later visibility pass recomputes it from the grid.
        /// </summary>
        public void SetStatisticsWindowWidth(double windowWidth)
        {
            Stat_Window_Width = windowWidth;
        }
        #endregion

        /// <summary>
        /// OnClick event function of Save button
        /// </summary>
        /// <param name="obj"></param>
        public void Btn_Save_Clicked(object obj)
        {
            // The argument is read as a string, so any argument that is not a string becomes null
            // and takes the normal path.
            string test_mode = obj as string;
            // "simulation" forces the save flag off, so such a call always takes the stop branch
            // and then converts the log to CSV.
            if (test_mode == "simulation")
            {
                settings_stat.isSave_Checked = false;
                IsBtnRunEnabled = false;
            }
            try
            {
                string dirPath = string.Empty;
                // Automated Test Setup
                if (settings_stat.isSave_Checked)
                {
                    // In automation with a board no dialog is shown. The log goes to cfg\StatsLog
                    // under the application folder, created if missing, with a name built from
                    // "_MMddyy_HHmmss" (month, day, two-digit year, then 24-hour time to the
                    // second).
                    if (UDPStateManager.TEST_MODE == AUTOMATION_MODE._AUTO_TEST_with_board)
                    {
                        dirPath = AppContext.BaseDirectory + @"cfg\StatsLog";

                        if (!Directory.Exists(dirPath))
                        {
                            Directory.CreateDirectory(dirPath);
                        }

                        currentRawfilePath = dirPath + @"\StatsData" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                        // Opening the writer here also switches collection on; see
                        // assignSaveRawDataBuffer.
                        assignSaveRawDataBuffer(currentRawfilePath);
                    }
                    // Manual Test Setup
                    else
                    {
                        SaveFileDialog sfdFilter = new SaveFileDialog();
                        sfdFilter.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                        sfdFilter.FilterIndex = 1;
                        sfdFilter.RestoreDirectory = true;
                        sfdFilter.OverwritePrompt = true;
                        sfdFilter.DefaultExt = "txt";

                        // Manual saves start in the user's Documents folder plus StatsData, which
                        // is created before the dialog opens so InitialDirectory exists.
                        dirPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\StatsData";
                        if (!Directory.Exists(dirPath))
                        {
                            Directory.CreateDirectory(dirPath);
                        }

                        sfdFilter.InitialDirectory = dirPath;
                        sfdFilter.FileName = "StatsData" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";

                        // ShowDialog returns bool? and only true counts. A cancelled or closed
                        // dialog turns the save toggle back off and stops collection.
                        if (sfdFilter.ShowDialog() == true)
                        {
                            currentRawfilePath = sfdFilter.FileName;
                            assignSaveRawDataBuffer(currentRawfilePath);
                        }
                        else
                        {
                            IsSaveChecked = false;
                            settings_stat.Set_Btn_Save_Checked(false);
                            IsBtnSaveEnabled = true;
                            uarttransferclass.collectRawDataStatistics = false;
                        }
                    }
                }
                else
                {
                    // Stopping clears the save flags and collection first, then disposes the
                    // writer and sets it to null so no later check finds a disposed stream.
                    IsSaveChecked = false;
                    settings_stat.Set_Btn_Save_Checked(false);
                    IsBtnSaveEnabled = true;
                    uarttransferclass.collectRawDataStatistics = false;
                    if (uarttransferclass.SaveRawDataBuffer != null)
                    {
                        // Disposing the StreamWriter flushes its buffered text and releases the
                        // file, which the simulation step below needs before it reads the same
                        // file back.
                        uarttransferclass.SaveRawDataBuffer.Dispose();
                        uarttransferclass.SaveRawDataBuffer = null;
                    }
                    // Converts the latest log, currentRawfilePath, from tab-separated to
                    // comma-separated, so a line a<TAB>b<TAB>c becomes a,b,c plus a newline.
                    // currentRawfilePath must already be set by an earlier start, and cfg\StatsLog
                    // must already exist because AppendAllText creates no folders. Otherwise the
                    // exception lands in the catch below.
                    if (test_mode == "simulation")
                    {
                        StringBuilder sb = new StringBuilder();
                        IEnumerable<string> lines = File.ReadLines(currentRawfilePath);
                        foreach (string line in lines)
                        {
                            Regex regex = new Regex(@"\t");
                            string[] items = regex.Split(line);
                            string semicolonSeparatedString = string.Join(",", items);
                            semicolonSeparatedString = semicolonSeparatedString + Environment.NewLine;
                            sb.Append(semicolonSeparatedString);
                        }
                        dirPath = AppContext.BaseDirectory + @"cfg\StatsLog";
                        string p = dirPath + @"\StatsData" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".csv";
                        // AppendAllText creates the .csv if it is absent, and appends if a file
                        // with the same to-the-second name already exists.
                        System.IO.File.AppendAllText(p, sb.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the toggles stay in whatever state
                // they reached before the failure.
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError("Exception in Statistics cb_logStats_CheckedChanged");
            }
        }

        /// <summary>
        /// Opens the log writer shared through uarttransferclass.SaveRawDataBuffer; the parameter
        /// hides the field of the same name. Collection is switched on before the file is opened.
        /// If opening fails, collection is switched off again and the save button is disabled.
        /// </summary>
        private void assignSaveRawDataBuffer(string currentRawfilePath)
        {
            uarttransferclass.collectRawDataStatistics = true;
            #region Open CSV file

            try
            {
                // The second argument true opens the file in append mode, so an existing file
                // keeps its content.
                uarttransferclass.SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);

                // Nothing has been written yet, so the length reflects what was already in the
                // file; a new or empty file sets savedata_initial.
                if (new FileInfo(currentRawfilePath).Length == 0)
                {
                    uarttransferclass.savedata_initial = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Can't open the file : " + ex.Message);
                IsBtnSaveEnabled = false;
                uarttransferclass.collectRawDataStatistics = false;
            }

            #endregion Open CSV file
        }

        /// <summary>
        /// Stops logging from outside the save button with the same reset as the stop branch of
        /// Btn_Save_Clicked. It does this only when the save toggle is on, and does no CSV
        /// conversion. savedata_initial is cleared either way, so only a later
        /// assignSaveRawDataBuffer on an empty file sets it again.
        /// </summary>
        public void CloseStreamReader()
        {
            try
            {
                if (settings_stat.isSave_Checked)
                {
                    IsSaveChecked = false;
                    settings_stat.Set_Btn_Save_Checked(false);
                    IsBtnSaveEnabled = true;
                    uarttransferclass.collectRawDataStatistics = false;
                    if (uarttransferclass.SaveRawDataBuffer != null)
                    {
                        uarttransferclass.SaveRawDataBuffer.Dispose();
                        uarttransferclass.SaveRawDataBuffer = null;
                    }
                }
                if (uarttransferclass.savedata_initial == true)
                {
                    uarttransferclass.savedata_initial = false;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in CloseStreamReader: " + e.Message);
            }
        }
    }
}

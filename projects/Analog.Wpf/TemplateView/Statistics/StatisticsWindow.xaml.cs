/*
 * Drives a WPF statistics window: it shows or hides groups of grid columns for each sensor slot,
 * sizes the grid and window from the columns left visible, and turns button clicks into flags on
 * the shared transfer-class singleton. The constructor hands several of its methods to the
 * Settings singleton as delegates, so code elsewhere drives the column layout and button states
 * through Settings. The ADPD, calibration and math layout passes add to one running grid width
 * held in fields, and Settings.set_Init_Width decides when that sum restarts at the channel column
 * width. Run and Update switch c_update and sboolUpdateStats. Closing clears c_update and
 * set_Init_Width and hides the window.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace TemplateView.Statistics
{ 
    /// <summary>
    /// Interaction logic for StatisticsWindow.xaml
    /// </summary>
    public partial class StatisticsWindow : MetroWindow
    {

        /// <summary>
        /// Shared singleton. This window reads is_efuse_enabled, is_Math, is_MathRawdata and
        /// is_MathCalibrated from it, and writes c_update, sboolUpdateStats and sampleWindow to it.
        /// </summary>
        public M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        Settings setting_stat = Settings.Instance;

        public StatisticsWindow(StatisticsViewModel statistics_viewmodel)
        {
            InitializeComponent();
            DataContext = statistics_viewmodel;
            // These are plain assignments, not subscriptions, so each new StatisticsWindow
            // replaces the handlers of the one before it. Settings then reaches only the most
            // recently built window.
            setting_stat.Slot_Visibility = setSlotVisibility;
            setting_stat.Set_DefaultSlot = setSlotInitOnLoaded;
            setting_stat.Set_Btn_Update_Enable = setBtnUpdateEnable;
            setting_stat.Set_Btn_Run_Enable = setBtnRunEnable;
            setting_stat.MathVisibility = setMathSlotVisibility;
            setting_stat.Set_Btn_Save_Checked = Set_Btn_Save_Status;
        }

        public bool IsStatisticsOpened = false;

        /// <summary>
        /// Used only by the non-ADPD path. getMaxWindowWidth overwrites it on every
        /// setSlotInitOnLoaded call, while the ADPD path keeps its cap in
        /// Settings.max_window_width.
        /// </summary>
        double max_window_width = 600;
        double init_columnWidth = 80;                    // Default Column Width.
        double init_channel_ColWidth = 100;            // Initial Width will be seen even when no slot is selected.
        /// <summary>
        /// Added to the grid width to get the window width, so the window is always 30 wider than
        /// the grid it reports.
        /// </summary>
        double init_grid_offset = 30;

        #region  SET SLOT VISIBILITY

        bool initial_width_set = false;

        /// <summary>
        /// Running grid width kept across setSlotInitVisibilityOnLoad and
        /// setSlotInitVisibilityforMath. It restarts at init_channel_ColWidth only while
        /// Settings.set_Init_Width is false.
        /// </summary>
        double init_statGrid_Width = 0;             // current grid width

        double init_statWindow_Width = 0;           // current window width

        /// <summary>
        /// slotNo is the index of the first of six adjacent columns. The arguments map in the order
        /// d1, s1, d2, s2, l1, l2 onto slotNo through slotNo+5. Dispatcher.Invoke runs the change
        /// on the UI thread and blocks until it is done, so background threads may call this.
        /// </summary>
        public void setSlotVisibility(int slotNo, Visibility d1Visible, Visibility s1Visible, Visibility d2Visible, Visibility s2Visible, Visibility l1Visible, Visibility l2Visible)
        {
            this.Dispatcher.Invoke(() =>
            {
                Statistics_Grid.Columns[slotNo].Visibility = d1Visible;
                Statistics_Grid.Columns[slotNo + 1].Visibility = s1Visible;
                Statistics_Grid.Columns[slotNo + 2].Visibility = d2Visible;
                Statistics_Grid.Columns[slotNo + 3].Visibility = s2Visible;
                Statistics_Grid.Columns[slotNo + 4].Visibility = l1Visible;
                Statistics_Grid.Columns[slotNo + 5].Visibility = l2Visible;
            });
        }

        /// <summary>
        /// Two adjacent columns: the math column at slotNo and the calibrated-math column at
        /// slotNo+1. Like setSlotVisibility, this runs synchronously on the UI thread.
        /// </summary>
        public void setMathSlotVisibility(int slotNo, Visibility mathVisible, Visibility mathCalibVisible)
        {
            this.Dispatcher.Invoke(() =>
            {
                Statistics_Grid.Columns[slotNo].Visibility = mathVisible;
                Statistics_Grid.Columns[slotNo + 1].Visibility = mathCalibVisible;
            });
        }


        //CALLED FROM TABCONTROL
        public void setSlotVisible(bool? isChecked,bool IsStatisticsCalculated)
        {
            // Needs DataContext to still be the StatisticsViewModel given to the constructor. With
            // any other object, the 'as' cast gives null and the next call throws.
            StatisticsViewModel obj = DataContext as StatisticsViewModel;
            obj.setSlotEnableDisable(isChecked, IsStatisticsCalculated);
        }

        public void setSlotVisibleAdpd(bool? isChecked, bool IsStatisticsCalculated, string channel)
        {
            StatisticsViewModel obj = DataContext as StatisticsViewModel;
            obj.setSlotEnableDisable_Adpd(isChecked, IsStatisticsCalculated, channel);
        }

        public void setSlotVisibleMath(bool? isChecked, bool IsStatisticsCalculated)
        {
            StatisticsViewModel obj = DataContext as StatisticsViewModel;
            obj.setSlotEnableDisable_Math(isChecked, IsStatisticsCalculated);
        }

        /// <summary>
        /// Lays out the six-column group of each slot and grows the grid until it reaches the cap
        /// from getMaxWindowWidth. A column is shown when its IsChecked is false or null, so a
        /// checked box hides it. Counters and the first-width flag are locals here, so each call
        /// starts over, unlike the ADPD path that works on fields.
        /// </summary>
        public void setSlotInitOnLoaded(List<SlotSelection> lst_slotInfo)
        {
            double columnWidth = 80;
            double initChannelWidth = 100;
            double initGridOffset = 30;

            bool initialWidthSet = false;

            int gridSlotNo = 1;

            double initialColWidth = 0;
            double totalWindowWidth = 0;

            // Computes the cap before the loop because the loop compares the growing width against
            // it.
            max_window_width = getMaxWindowWidth(lst_slotInfo);

            for (int itr = 0; itr < lst_slotInfo.Count; itr++)
            {
                Visibility d1Visible = Visibility.Collapsed;
                Visibility d2Visible = Visibility.Collapsed;
                Visibility s1Visible = Visibility.Collapsed;
                Visibility s2Visible = Visibility.Collapsed;
                Visibility l1Visible = Visibility.Collapsed;
                Visibility l2Visible = Visibility.Collapsed;
                double visibleWidth = 0;

                double hiddenWidth = 0;

                var slot = lst_slotInfo[itr];

                // Each slot takes six columns after column 0. Slot 0 starts at column 1, slot 1 at
                // 7, slot 2 at 13.
                gridSlotNo = (itr * 6) + 1; //defualt onload of slot00

                // D1
                if (!(slot.D1_IsChecked ?? false))
                {
                    d1Visible = Visibility.Visible;
                    visibleWidth += columnWidth;
                }
                else
                {
                    hiddenWidth += columnWidth;
                    visibleWidth += columnWidth;
                }

                // D2
                if (!(slot.D2_IsChecked ?? false))
                {
                    d2Visible = Visibility.Visible;
                    visibleWidth += columnWidth;
                }
                else
                {
                    hiddenWidth += columnWidth;
                    visibleWidth += columnWidth;
                }

                // S1
                if (!(slot.S1_IsChecked ?? false))
                {
                    s1Visible = Visibility.Visible;
                    visibleWidth += columnWidth;
                }
                else
                {
                    hiddenWidth += columnWidth;
                    visibleWidth += columnWidth;
                }

                // S2
                if (!(slot.S2_IsChecked ?? false))
                {
                    s2Visible = Visibility.Visible;
                    visibleWidth += columnWidth;
                }
                else
                {
                    visibleWidth += columnWidth;
                    hiddenWidth += columnWidth;
                }

                // L1
                if (!(slot.L1_IsChecked ?? false))
                {
                    l1Visible = Visibility.Visible;
                    visibleWidth += columnWidth;
                }
                else
                {
                    visibleWidth += columnWidth;
                    hiddenWidth += columnWidth;
                }

                // L2
                if (!(slot.L2_IsChecked ?? false))
                {
                    l2Visible = Visibility.Visible;
                    visibleWidth += columnWidth;
                }
                else
                {
                    visibleWidth += columnWidth;
                    hiddenWidth += columnWidth;
                }

                // The cap is checked before the slot's width is added, so the total can pass the
                // cap by one slot. Example: cap 690 with four visible columns in each of two slots
                // gives 100+320=420, then 740; a third slot is then skipped.
                if (initialColWidth < max_window_width)
                {
                    if (!initialWidthSet)
                    {
                        initialColWidth = initChannelWidth;
                        initialWidthSet = true;
                    }

                    // visibleWidth is always 480 at this point. Example: D1 and S1 shown, the rest
                    // hidden, gives 480-320=160.
                    visibleWidth -= hiddenWidth;

                    initialColWidth += visibleWidth;

                    setting_stat.Set_Stat_GridWidth.Invoke(initialColWidth);
                }

                // The window width is sent on every iteration, even when the grid width did not
                // grow.
                totalWindowWidth = initialColWidth + initGridOffset;
                setting_stat.Set_Stat_WindowWidth.Invoke(totalWindowWidth);

                this.Dispatcher.Invoke(() =>
                {
                    // Same column order as setSlotVisibility: +1 is S1 and +2 is D2, which is not
                    // the order the checks above run in.
                    Statistics_Grid.Columns[gridSlotNo].Visibility = d1Visible;
                    Statistics_Grid.Columns[gridSlotNo + 1].Visibility = s1Visible;
                    Statistics_Grid.Columns[gridSlotNo + 2].Visibility = d2Visible;
                    Statistics_Grid.Columns[gridSlotNo + 3].Visibility = s2Visible;
                    Statistics_Grid.Columns[gridSlotNo + 4].Visibility = l1Visible;
                    Statistics_Grid.Columns[gridSlotNo + 5].Visibility = l2Visible;
                });
            }
        }

        /// <summary>
        /// Counts the shown columns slot by slot and stops after the slot that brings the count to
        /// six or more. The check runs per slot, so the count can pass six: slots with 4 and 4
        /// shown columns give 8, and 8*80+50=690. An empty list gives 50. The result is also stored
        /// in the max_window_width field.
        /// </summary>
        private double getMaxWindowWidth(List<SlotSelection> lstSlotSelect)
        {
            int visibleCount = 0;
            double columnWidth = 80;
            for (int i = 0; i < lstSlotSelect.Count; i++)
            {
                if (!(lstSlotSelect[i].D1_IsChecked ?? false))
                {
                    visibleCount += 1;
                }
                if (!(lstSlotSelect[i].S1_IsChecked ?? false))
                {
                    visibleCount += 1;
                }
                if (!(lstSlotSelect[i].L1_IsChecked ?? false))
                {
                    visibleCount += 1;
                }
                if (!(lstSlotSelect[i].D2_IsChecked ?? false))
                {
                    visibleCount += 1;
                }
                if (!(lstSlotSelect[i].S2_IsChecked ?? false))
                {
                    visibleCount += 1;
                }
                if (!(lstSlotSelect[i].L2_IsChecked ?? false))
                {
                    visibleCount += 1;
                }
                if (visibleCount >= 6)
                {
                    break;
                }
            }
            max_window_width = ((visibleCount * columnWidth) + 50);
            return max_window_width;
        }

        /// <summary>
        /// The ADPD groups start at column 73, the smoke calibration groups (only with efuse) at
        /// 79, and the math pair at 97. The cap must be stored in Settings first because each
        /// following pass compares against it. The math pass runs last and keeps adding to the
        /// width the slot passes left behind.
        /// </summary>
        public void setSlotInitOnLoadedAdpd(List<SlotSelection_Adpd> lst_slotInfo, List<SlotSelection_Adpd> lst_calibslotInfo)
        {
            int slotNo = 73;
            int mathGridSlot = 97;

            if (uarttransferclass.is_efuse_enabled)
            {
                setting_stat.max_window_width = getMaxWindowWidthEFuse(lst_slotInfo, lst_calibslotInfo);
            }
            else
            {
                setting_stat.max_window_width = getMaxWindowWidthAdpd(lst_slotInfo);
            }

            setSlotInitVisibilityOnLoad(lst_slotInfo, slotNo, "ADPD");
            if (uarttransferclass.is_efuse_enabled)
                setSlotInitVisibilityOnLoad(lst_calibslotInfo, (slotNo + 6), "SMOKE");
            setSlotInitVisibilityforMath(mathGridSlot);
        }

        /// <summary>
        /// The column width depends on the sensor string. For "ADPD", channels are 80 and sums 90.
        /// Any other string gives channels 100 and sums 120. As in setSlotInitOnLoaded, each hidden
        /// column's width is added and then taken back off, so only shown columns count. Example:
        /// an ADPD slot with CH1, CH2 and SUM32 shown nets 80+80+90=250.
        /// </summary>
        private void setSlotInitVisibilityOnLoad(List<SlotSelection_Adpd> lst_Info, int slotNo, string sensor)
        {
            bool initialWidthSet = false;

            double columnWidth = 80, col2Width = 90, col3Width = 100, col4Width = 120;

            for (int i = 0; i < lst_Info.Count; i++)
            {
                Visibility ch1Visible = Visibility.Collapsed;
                Visibility ch2Visible = Visibility.Collapsed;
                Visibility ch3Visible = Visibility.Collapsed;
                Visibility ch4Visible = Visibility.Collapsed;
                Visibility sum16Visible = Visibility.Collapsed;
                Visibility sum32Visible = Visibility.Collapsed;
                double visibleWidth = 0;
                double invisibleWidth = 0;
                var slot = lst_Info[i];

                // slotNo is increased, not recomputed, so the offsets build on each other.
                // Starting from 73, slots 0, 1 and 2 start at 73, 85 and 109.
                slotNo += (i * 12);


                if (!(slot.CH1_IsChecked ?? false))
                {
                    ch1Visible = Visibility.Visible;
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }
                else
                {
                    invisibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }

                if (!(slot.CH2_IsChecked ?? false))
                {
                    ch2Visible = Visibility.Visible;
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }
                else
                {
                    invisibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }

                if (!(slot.CH3_IsChecked ?? false))
                {
                    ch3Visible = Visibility.Visible;
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }
                else
                {
                    invisibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }

                if (!(slot.CH4_IsChecked ?? false))
                {
                    ch4Visible = Visibility.Visible;
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }
                else
                {
                    invisibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                    visibleWidth += (sensor == "ADPD" ? columnWidth : col3Width);
                }

                if (!(slot.SUM16_IsChecked ?? false))
                {
                    sum16Visible = Visibility.Visible;
                    visibleWidth += (sensor == "ADPD" ? col2Width : col4Width);
                }
                else
                {
                    invisibleWidth += (sensor == "ADPD" ? col2Width : col4Width);
                    visibleWidth += (sensor == "ADPD" ? col2Width : col4Width);

                }

                if (!(slot.SUM32_IsChecked ?? false))
                {
                    sum32Visible = Visibility.Visible;
                    visibleWidth += (sensor == "ADPD" ? col2Width : col4Width);
                }
                else
                {
                    invisibleWidth += (sensor == "ADPD" ? col2Width : col4Width);
                    visibleWidth += (sensor == "ADPD" ? col2Width : col4Width);
                }

                // Uses the shared field and the Settings flag, so the width keeps growing across
                // the ADPD, SMOKE and math passes of one load. If set_Init_Width is already true
                // when a load starts, the sum goes on from the current init_statGrid_Width instead
                // of restarting at 100.
                if (init_statGrid_Width < setting_stat.max_window_width)
                {
                    if (!setting_stat.set_Init_Width)
                    {
                        init_statGrid_Width = init_channel_ColWidth;
                        setting_stat.set_Init_Width = true;
                    }
                    visibleWidth -= invisibleWidth;

                    init_statGrid_Width += visibleWidth;
                    setting_stat.Set_Stat_GridWidth.Invoke(init_statGrid_Width);
                }
               
                init_statWindow_Width = init_statGrid_Width + init_grid_offset;
                setting_stat.Set_Stat_WindowWidth.Invoke(init_statWindow_Width);

                //set Visibility to WF_ID
                this.Dispatcher.Invoke(() =>
                {
                    // Hidden, unlike Collapsed, keeps the column's layout space while hiding its
                    // content.
                    if (Statistics_Grid.Columns[2].Visibility == Visibility.Visible)
                    {
                        Statistics_Grid.Columns[2].Visibility = Visibility.Hidden;
                    }

                });
                this.Dispatcher.Invoke(() =>
                {
                    Statistics_Grid.Columns[slotNo].Visibility = ch1Visible;
                    Statistics_Grid.Columns[slotNo + 1].Visibility = ch2Visible;
                    Statistics_Grid.Columns[slotNo + 2].Visibility = ch3Visible;
                    Statistics_Grid.Columns[slotNo + 3].Visibility = ch4Visible;
                    Statistics_Grid.Columns[slotNo + 4].Visibility = sum16Visible;
                    Statistics_Grid.Columns[slotNo + 5].Visibility = sum32Visible;
                });
            }
        }

        /// <summary>
        /// Shows the math and calibrated-math columns from the transfer-class flags, at 80 each.
        /// Each pair adds 0, 80 or 160 to the running grid width under the same cap and seeding
        /// rule as the slot passes.
        /// </summary>
        private void setSlotInitVisibilityforMath(int slotNo)
        {
            Visibility mathColVisible = Visibility.Collapsed;
            Visibility mathCalibColVisible = Visibility.Collapsed;

            double visibleWidth = 0;
            double invisibleWidth = 0;

            if (uarttransferclass.is_Math)
            {
                mathColVisible = Visibility.Visible;
                visibleWidth += init_columnWidth;
            }
            else
            {
                visibleWidth += init_columnWidth;
                invisibleWidth += init_columnWidth;
            }

            if (uarttransferclass.is_MathCalibrated)
            {
                mathCalibColVisible = Visibility.Visible;
                visibleWidth += init_columnWidth;
            }
            else
            {
                visibleWidth += init_columnWidth;
                invisibleWidth += init_columnWidth;
            }

            if (init_statGrid_Width < setting_stat.max_window_width)
            {
                if (!setting_stat.set_Init_Width)
                {
                    init_statGrid_Width = init_channel_ColWidth;
                    setting_stat.set_Init_Width = true;
                }
                visibleWidth -= invisibleWidth;
                init_statGrid_Width += visibleWidth;
                setting_stat.Set_Stat_GridWidth.Invoke(init_statGrid_Width);
            }
            init_statWindow_Width = init_statGrid_Width + init_grid_offset;
            setting_stat.Set_Stat_WindowWidth.Invoke(init_statWindow_Width);

            this.Dispatcher.Invoke(() =>
            {
                Statistics_Grid.Columns[slotNo].Visibility = mathColVisible;
                Statistics_Grid.Columns[slotNo + 1].Visibility = mathCalibColVisible;
            });
        }

        /// <summary>
        /// Works out the ADPD cap. Channel and math columns count at 80 and sum columns at 90, plus
        /// 50. Counting stops after the slot that brings the total to six or more. The math columns
        /// are added only while the total is below six, raw before calibrated. Example: one slot
        /// with four channels shown plus both math columns gives 6*80+50=530. An empty list with no
        /// math gives 50.
        /// </summary>
        double getMaxWindowWidthAdpd(List<SlotSelection_Adpd> lstSlotSelect)
        {
            int visibleCount_col1 = 0;
            int visibleCount_col2 = 0;
            double columnWidth = 80;                    // Default Column Width.
            double columnWidth2 = 90;
            int visibleCount = 0;
            for (int i = 0; i < lstSlotSelect.Count; i++)
            {
                if (!(lstSlotSelect[i].CH1_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                }
                if (!(lstSlotSelect[i].CH2_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                }
                if (!(lstSlotSelect[i].CH3_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                }
                if (!(lstSlotSelect[i].CH4_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                }
                if (!(lstSlotSelect[i].SUM16_IsChecked ?? false))
                {
                    visibleCount_col2 += 1;
                    visibleCount++;
                }
                if (!(lstSlotSelect[i].SUM32_IsChecked ?? false))
                {
                    visibleCount_col2 += 1;
                    visibleCount++;
                }
                if (visibleCount >= 6)
                {
                    break;
                }
            }

            // Raw math is counted here from is_MathRawdata, while setSlotInitVisibilityforMath
            // shows its first column from is_Math.
            if (uarttransferclass.is_Math)
            {
                if (visibleCount < 6)
                {
                    if (uarttransferclass.is_MathRawdata)
                    {
                        visibleCount_col1++;
                        visibleCount++;
                    }
                    if (visibleCount < 6)
                        if (uarttransferclass.is_MathCalibrated)
                        {
                            visibleCount_col1++;
                            visibleCount++;
                        }
                }
            }

            setting_stat.max_window_width = ((visibleCount_col1 * columnWidth) + (visibleCount_col2 * columnWidth2) + 50);
            return setting_stat.max_window_width;
        }

        /// <summary>
        /// Works out the efuse cap from the ADPD slots (80 per channel, 90 per sum) and then the
        /// calibration slots (100 per channel, 120 per sum), plus any math columns at 80 each, plus
        /// 50.
        /// </summary>
        double getMaxWindowWidthEFuse(List<SlotSelection_Adpd> lstSlotSelect, List<SlotSelection_Adpd> lstCalibSlotSelect)
        {
            int visibleCount_col1 = 0;
            int visibleCount_col2 = 0;
            int visibleCount_col3 = 0;
            int visibleCount_col4 = 0;
            int visibleCount = 0;

            int columnWidth1 = 80;                    // Column Width for ADPD.
            int columnWidth2 = 90;                 // Column Width for ADPD SUM.
            int columnWidth3 = 100;
            int columnWidth4 = 120;

            for (int i = 0; i < lstSlotSelect.Count; i++)
            {
                // The break sits inside the if but still leaves the enclosing for loop. Counting
                // in this pass therefore stops at exactly six, not after a whole slot as in
                // getMaxWindowWidthAdpd.
                if (!(lstSlotSelect[i].CH1_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                    if (visibleCount >= 6)
                        break;
                }
                if (!(lstSlotSelect[i].CH2_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                    if (visibleCount >= 6)
                        break;
                }
                if (!(lstSlotSelect[i].CH3_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                    if (visibleCount >= 6)
                        break;
                }
                if (!(lstSlotSelect[i].CH4_IsChecked ?? false))
                {
                    visibleCount_col1 += 1;
                    visibleCount++;
                    if (visibleCount >= 6)
                        break;
                }
                if (!(lstSlotSelect[i].SUM16_IsChecked ?? false))
                {
                    visibleCount_col2 += 1;
                    visibleCount++;
                    if (visibleCount >= 6)
                        break;
                }
                if (!(lstSlotSelect[i].SUM32_IsChecked ?? false))
                {
                    visibleCount_col2 += 1;
                    visibleCount++;
                    if (visibleCount >= 6)
                        break;
                }
                if (visibleCount >= 6)
                    break;
            }

            // The calibration pass is gated on the plain channel count, not the total, so sum
            // columns do not keep it from running. Inside it, each counted column raises the
            // shared total, and the loop ends once that total reaches six or more.
            if (visibleCount_col1 < 6)
            {
                for (int i = 0; i < lstCalibSlotSelect.Count; i++)
                {
                    if (!(lstCalibSlotSelect[i].CH1_IsChecked ?? false))
                    {
                        visibleCount_col3 += 1;
                        visibleCount++;
                        if (visibleCount >= 6)
                            break;
                    }
                    if (!(lstCalibSlotSelect[i].CH2_IsChecked ?? false))
                    {
                        visibleCount_col3 += 1;
                        visibleCount++;
                        if (visibleCount >= 6)
                            break;
                    }
                    if (!(lstCalibSlotSelect[i].CH3_IsChecked ?? false))
                    {
                        visibleCount_col3 += 1;
                        visibleCount++;
                        if (visibleCount >= 6)
                            break;
                    }
                    if (!(lstCalibSlotSelect[i].CH4_IsChecked ?? false))
                    {
                        visibleCount_col3 += 1;
                        visibleCount++;
                        if (visibleCount >= 6)
                            break;
                    }
                    if (!(lstCalibSlotSelect[i].SUM16_IsChecked ?? false))
                    {
                        visibleCount_col4 += 1;
                        visibleCount++;
                        if (visibleCount >= 6)
                            break;
                    }
                    if (!(lstCalibSlotSelect[i].SUM32_IsChecked ?? false))
                    {
                        visibleCount_col4 += 1;
                        visibleCount++;
                        if (visibleCount >= 6)
                            break;
                    }
                }
            }
            // Math columns are only counted while the total is still under six, raw before
            // calibrated. Both count at the 80 channel width.
            if (uarttransferclass.is_Math)
            {
                if (visibleCount < 6)
                {
                    if (uarttransferclass.is_MathRawdata)
                    {
                        visibleCount_col1++;
                        visibleCount++;
                    }
                    if (visibleCount < 6)
                        if (uarttransferclass.is_MathCalibrated)
                        {
                            visibleCount_col1++;
                            visibleCount++;
                        }
                }
            }
            // Example: three channels, one sum and two calibration channels give 3*80 + 1*90 +
            // 2*100 + 50 = 580.
            setting_stat.max_window_width = ((visibleCount_col1 * columnWidth1) + (visibleCount_col2 * columnWidth2) + (visibleCount_col3 * columnWidth3) + (visibleCount_col4 * columnWidth4) + 50);
            return setting_stat.max_window_width;
        }
        #endregion  SET SLOT VISIBILITY

        /// <summary>
        /// Also copies the sample-window value into the transfer class on the UI thread; an empty
        /// box keeps the previous value.
        /// </summary>
        public void setBtnUpdateEnable(bool enable)
        {
            // The button is changed directly, not through the dispatcher, so Settings must call
            // this on the UI thread. WPF throws InvalidOperationException when a control is
            // touched from another thread.
            Btn_Update.IsEnabled = enable;
  
            tb_SampleWindow.Dispatcher.Invoke(() =>
            {
                uarttransferclass.sampleWindow = tb_SampleWindow.Value ?? uarttransferclass.sampleWindow;
            });
        }

        public void setBtnRunEnable(bool enable)
        {
            Btn_Run.IsEnabled = enable;
            // Setting the enabled state also always unchecks Run, so a new state never starts in
            // the running position.
            Btn_Run.IsChecked = false;
        }


        #region WINDOW_EVENTS
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // A left press anywhere the children do not handle drags the window. DragMove needs
            // the left button held down, which this event ensures.
            DragMove();
        }

        /// <summary>
        /// Re-raises the routed ValueChanged to outside subscribers with the first sender and
        /// arguments.
        /// </summary>
        public event System.Windows.RoutedEventHandler SampleWindow_ValueChanged;

        private void tb_SampleWindow_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            SampleWindow_ValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Keeps the transfer class's sample window in sync as the operator edits it. An empty box
        /// (null Value) keeps the previous value.
        /// </summary>
        private void tb_SampleWindow_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            
            // Dispatcher.Invoke rethrows an exception from its delegate, so failures in the
            // assignment are caught here and only logged.
            try
            {
                tb_SampleWindow.Dispatcher.Invoke(() =>
                {
                    uarttransferclass.sampleWindow = tb_SampleWindow.Value ?? uarttransferclass.sampleWindow;
                });
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError("Exception in Statistics SampleWindow_ValueChanged");
            }
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // Stops continuous updating before the window is hidden. The window is hidden, not
            // closed, so this instance and its Settings handlers stay live.
            uarttransferclass.c_update = false;
            this.Visibility = Visibility.Collapsed;
        }

        private void Window_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // In automation mode the window sets itself up: sample window 50, Save on, Run
            // enabled, then a simulated Run click. Btn_Run_Click ignores its sender and args, so
            // nulls are fine. If c_update is already true, that click stops the run instead.
            // Saving then starts on a thread-pool task, so Window_Loaded does not wait for it.
            if (UDPStateManager.TEST_MODE == Analog.DataClass.AUTOMATION_MODE.ON)
            {
                tb_SampleWindow.Value = 50;
                var stat_vm = DataContext as StatisticsViewModel;
                stat_vm.IsSaveChecked = true;
                stat_vm.IsBtnRunEnabled = true;
                setting_stat.isSave_Checked = true;
                Btn_Run_Click(null, null);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        stat_vm.Btn_Save_Clicked("");
                    });

                });
            }
        }
        #endregion WINDOW_EVENTS
        
        #region BUTTON_EVENTS
        private void Btn_Update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An enabled Update disables both buttons and raises sboolUpdateStats. Otherwise
                // the button is enabled again.
                if (Btn_Update.IsEnabled)
                {
                
                    Btn_Update.IsEnabled = false;
                    Btn_Run.IsEnabled = false;
                    uarttransferclass.sboolUpdateStats = true;
                }
                else
                    Btn_Update.IsEnabled = true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Btn_Update_Click : " + ex.Message);
            }
        }
        
        private void Btn_Run_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Run works as a toggle on c_update. Starting disables Update and clears any
                // pending sboolUpdateStats. Stopping enables Run and Update again and clears
                // c_update.
                if(!uarttransferclass.c_update)
                { 
                    Btn_Update.IsEnabled = false;
                    uarttransferclass.c_update = true;
                    uarttransferclass.sboolUpdateStats = false;
                    
                }
                else
                {
                    Btn_Run.IsEnabled = true;
                    Btn_Update.IsEnabled = true;
                    uarttransferclass.c_update = false;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Statistics Btn_Run_Clicked Changed : " + ex.Message);
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, so an unset (null) state counts as not saving.
                if (Btn_Save.IsChecked == true)
                {
                    setting_stat.isSave_Checked = true;
                }
                else
                {
                    setting_stat.isSave_Checked = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Statistics Btn_Run_Clicked Changed : " + ex.Message);
            }
        }
        
        /// <summary>
        /// Reached through Settings.Set_Btn_Save_Checked. It keeps the toggle and
        /// Settings.isSave_Checked in step and touches the control directly, so it must run on the
        /// UI thread.
        /// </summary>
        private void Set_Btn_Save_Status(bool status)
        {
            if(status)
            {
                Btn_Save.IsChecked = true;
                setting_stat.isSave_Checked = true;
            }
            else
            {
                Btn_Save.IsChecked = false;
                setting_stat.isSave_Checked = false;
            }
        }


        private void Stat_Window_Closing(object sender, CancelEventArgs e)
        {
            // Clearing set_Init_Width makes the next ADPD layout restart the grid width at 100.
            // e.Cancel is left alone, so the close still goes ahead after the window is hidden and
            // the view model's stream reader is closed.
            uarttransferclass.c_update = false;
            setting_stat.set_Init_Width = false;
            StatisticsViewModel stats_vm_obj = DataContext as StatisticsViewModel;
            stats_vm_obj.CloseStreamReader();
            this.Visibility = Visibility.Collapsed;
        }
        #endregion BUTTON_EVENTS
    }
}

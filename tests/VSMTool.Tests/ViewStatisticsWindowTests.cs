using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>A view derived from the view base that hands its two slots' samples to the base's statistics.</summary>
    class TwoSlotStatisticsView : TemplateViewClass
    {
        public void Sample(double slotA, double slotB)
        {
            StatisticsDataEnqueue(new ADPD_SAMPLE { CH1_A = slotA, CH1_B = slotB });
        }

        public void OpenStatistics()
        {
            toolStripStatistics.PerformClick();
        }

        public void StartStatistics()
        {
            PowerCalculationThreadStart();
        }

        public void StopStatistics()
        {
            PowerCalculationThreadStop();
        }
    }

    /// <summary>The statistics window of the view base as a view opens it, on the samples the view hands it.</summary>
    [Collection("DeviceLink")]
    public class ViewStatisticsWindowTests
    {
        static string Cell(DataGridView grid, int row, int column)
        {
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }

        // The view shown and its statistics window opened, as the view's Statistics button does.
        static Statistics OpenStatistics(TwoSlotStatisticsView view)
        {
            view.Show();
            view.OpenStatistics();
            Application.DoEvents();
            return Statistics.Instance;
        }

        [Fact]
        public void StatisticsWindowShowsTheSlotStatisticsAndFitsItsColumns()
        {
            // Both slots in sum mode, their sums checked, playing: the window shows their two columns and,
            // each window of samples, the statistics the view's calculation hands it.
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            DriverClass driver = DriverClass.Instance;
            uart.current_modeA = uart.current_modeB = "ADPDDrv_SUM_16";
            uart.samplesize_A = uart.samplesize_B = 1;
            uart.is_SlotA_checked = uart.is_SlotB_checked = true;
            uart.is_ch1_Achecked = uart.is_ch1_Bchecked = true;
            uart.is_ch2_Achecked = uart.is_ch3_Achecked = uart.is_ch4_Achecked = uart.is_chSum_Achecked = false;
            uart.is_ch2_Bchecked = uart.is_ch3_Bchecked = uart.is_ch4_Bchecked = uart.is_chSum_Bchecked = false;
            uart.is_Math = false;
            uart.sboolstatsOffset = false;
            uart.chA1offset = uart.chB1offset = 0;
            uart.view_sweep_skip_count = 1;
            uart.sweep_skip_value = 1;
            driver.is_adpdclopen = false;
            driver.is_playclicked = true;
            driver.is_paused = false;
            driver.nSampleUpdate = false;

            TwoSlotStatisticsView view = new TwoSlotStatisticsView();
            Statistics stats = OpenStatistics(view);
            DataGridView grid = (DataGridView)typeof(Statistics).GetField("dgStat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(stats);
            try
            {
                // The row titles and the two sum columns, plus the window's margin.
                int columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width);
                Assert.Equal(3, grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible));
                Assert.Equal(columns + 50, stats.Width);

                uart.c_update = true;
                foreach (double v in new double[] { 2, 4, 4, 4, 5, 5, 7, 9 })
                    view.Sample(v, 100 - v);
                driver.nSampleUpdate = true;
                view.StartStatistics();
                Stopwatch watch = Stopwatch.StartNew();
                while (Cell(grid, 1, 1) != "5.0" && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal("5.0", Cell(grid, 1, 1));   // mean
                Assert.Equal("2.00", Cell(grid, 2, 1));  // standard deviation
                Assert.Equal("7.96", Cell(grid, 3, 1));  // SNR, 20 log10(5 / 2)
                Assert.Equal("2.0", Cell(grid, 4, 1));   // minimum
                Assert.Equal("9.0", Cell(grid, 5, 1));   // maximum
                Assert.Equal("95.0", Cell(grid, 1, 11));  // slot B: 100 - each sample
                Assert.Equal("2.00", Cell(grid, 2, 11));
                Assert.Equal("91.0", Cell(grid, 4, 11));
                Assert.Equal("98.0", Cell(grid, 5, 11));
            }
            finally
            {
                view.StopStatistics();
                uart.c_update = false;
                driver.is_playclicked = false;
                stats.Close();
                view.Close();
            }
        }

        [Fact]
        public void SlotBInFourChannelModeFillsItsColumnsWhileSlotAIsCoolidge()
        {
            // Slot A left in the ADPD4x00 (Coolidge) mode, slot B in four-channel mode with its Ch1 checked: slot B's
            // statistics go to slot B's Ch1 column, by slot B's own mode.
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            DriverClass driver = DriverClass.Instance;
            uart.current_modeA = "Coolidge";
            uart.current_modeB = "ADPDDrv_4CH_16";
            uart.samplesize_A = uart.samplesize_B = 4;
            uart.is_SlotA_checked = uart.is_SlotB_checked = true;
            uart.is_ch1_Achecked = uart.is_ch2_Achecked = uart.is_ch3_Achecked = uart.is_ch4_Achecked = uart.is_L1_Achecked = uart.is_L2_Achecked = false;
            uart.is_ch1_Bchecked = true;
            uart.is_ch2_Bchecked = uart.is_ch3_Bchecked = uart.is_ch4_Bchecked = uart.is_L1_Bchecked = uart.is_L2_Bchecked = false;
            uart.is_ch1_Bchecked_calibrated = false;
            uart.is_Math = uart.is_MathCalibrated = false;
            uart.sboolstatsOffset = false;
            uart.chB1offset = 0;
            driver.is_adpdclopen = false;
            driver.is_playclicked = true;
            driver.is_paused = false;

            TwoSlotStatisticsView view = new TwoSlotStatisticsView();
            Statistics stats = OpenStatistics(view);
            DataGridView grid = (DataGridView)typeof(Statistics).GetField("dgStat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(stats);
            try
            {
                uart.c_update = true;
                stats.SetStatData(new StatsClass(), new StatsClass { Avg_X1 = 295, SD_X1 = 2, Min_X1 = 291, Max_X1 = 298 }, new StatsClass(), new StatsClass());
                Assert.Equal("295.0", Cell(grid, 1, 11));   // slot B Ch1: mean
                Assert.Equal("2.00", Cell(grid, 2, 11));    // standard deviation
                Assert.NotEqual("295.0", Cell(grid, 1, 7));
            }
            finally
            {
                uart.c_update = false;
                uart.current_modeA = uart.current_modeB = "";
                driver.is_playclicked = false;
                stats.Close();
                view.Close();
            }
        }

        [Fact]
        public void StatsOffsetOffLeavesTheOffsetsOutOfTheSumsAsOutOfTheChannels()
        {
            // Both slots in four-channel mode, Ch1 and the sums (raw and calibrated, gain 4) checked, offsets set and the
            // stats offset on (sboolstatsOffset): every mean is shown without its offset.
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            DriverClass driver = DriverClass.Instance;
            uart.current_modeA = uart.current_modeB = "ADPDDrv_4CH_16";
            uart.samplesize_A = uart.samplesize_B = 4;
            uart.is_SlotA_checked = uart.is_SlotB_checked = true;
            uart.is_ch1_Achecked = uart.is_chSum_Achecked = uart.is_chSum_Achecked_calibrated = true;
            uart.is_ch1_Bchecked = uart.is_chSum_Bchecked = uart.is_chSum_Bchecked_calibrated = true;
            uart.is_ch2_Achecked = uart.is_ch3_Achecked = uart.is_ch4_Achecked = uart.is_ch1_Achecked_calibrated = false;
            uart.is_ch2_Bchecked = uart.is_ch3_Bchecked = uart.is_ch4_Bchecked = uart.is_ch1_Bchecked_calibrated = false;
            uart.is_Math = uart.is_MathCalibrated = false;
            uart.sboolstatsOffset = true;
            uart.gainCalc_A = uart.gainCalc_B = 4;
            driver.is_adpdclopen = false;
            driver.is_playclicked = true;
            driver.is_paused = false;

            TwoSlotStatisticsView view = new TwoSlotStatisticsView();
            Statistics stats = OpenStatistics(view);
            DataGridView grid = (DataGridView)typeof(Statistics).GetField("dgStat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(stats);
            try
            {
                // The offsets as entered in the window's offset row (opening it clears them).
                uart.chA1offset = uart.chB1offset = 20;
                uart.sumAoffset = uart.sumBoffset = 40;
                uart.sumAoffset_calibrated = uart.sumBoffset_calibrated = 10;
                uart.c_update = true;
                stats.SetStatData(new StatsClass { Avg_X1 = 1000, AVG_SUM = 4000, SD_SUM = 8 }, new StatsClass { Avg_X1 = 1000, AVG_SUM = 4000, SD_SUM = 8 }, new StatsClass(), new StatsClass());
                Assert.Equal("1000.0", Cell(grid, 1, 1));   // slot A Ch1
                Assert.Equal("4000.0", Cell(grid, 1, 9));   // slot A sum
                Assert.Equal("1000.0", Cell(grid, 1, 10));  // slot A calibrated sum, 4000 / 4
                Assert.Equal("1000.0", Cell(grid, 1, 11));  // slot B Ch1
                Assert.Equal("4000.0", Cell(grid, 1, 19));  // slot B sum
                Assert.Equal("1000.0", Cell(grid, 1, 20));  // slot B calibrated sum
            }
            finally
            {
                uart.c_update = false;
                uart.sboolstatsOffset = false;
                uart.chA1offset = uart.chB1offset = uart.sumAoffset = uart.sumBoffset = 0;
                uart.sumAoffset_calibrated = uart.sumBoffset_calibrated = 0;
                uart.gainCalc_A = uart.gainCalc_B = 1;
                uart.is_chSum_Achecked_calibrated = uart.is_chSum_Bchecked_calibrated = false;
                uart.current_modeA = uart.current_modeB = "";
                driver.is_playclicked = false;
                stats.Close();
                view.Close();
            }
        }

        [Fact]
        public void CalibratedColumnShowsTheSnrOfTheCalibratedMeanAndDeviation()
        {
            // Slot A in sum mode, its Ch1 raw and calibrated columns checked, gain 4: the calibrated column
            // shows the mean and SD divided by the gain, and the SNR of those two, the same as the raw SNR.
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            DriverClass driver = DriverClass.Instance;
            uart.current_modeA = "ADPDDrv_SUM_16";
            uart.current_modeB = "ADPDDrv_SLOT_OFF";
            uart.samplesize_A = 1;
            uart.is_SlotA_checked = true;
            uart.is_SlotB_checked = false;
            uart.is_ch1_Achecked = uart.is_ch1_Achecked_calibrated = true;
            uart.is_ch2_Achecked = uart.is_ch3_Achecked = uart.is_ch4_Achecked = uart.is_chSum_Achecked = false;
            uart.is_Math = false;
            uart.sboolstatsOffset = false;
            uart.chA1offset = 0;
            uart.chA1offset_calibrated = 0;
            uart.gainCalc_A = 4;
            uart.view_sweep_skip_count = 1;
            uart.sweep_skip_value = 1;
            driver.is_adpdclopen = false;
            driver.is_playclicked = true;
            driver.is_paused = false;
            driver.nSampleUpdate = false;

            TwoSlotStatisticsView view = new TwoSlotStatisticsView();
            Statistics stats = OpenStatistics(view);
            DataGridView grid = (DataGridView)typeof(Statistics).GetField("dgStat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(stats);
            try
            {
                uart.c_update = true;
                foreach (double v in new double[] { 2, 4, 4, 4, 5, 5, 7, 9 })
                    view.Sample(v, 0);
                driver.nSampleUpdate = true;
                view.StartStatistics();
                Stopwatch watch = Stopwatch.StartNew();
                while (Cell(grid, 2, 2) != "0.50" && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal("0.50", Cell(grid, 2, 2));  // calibrated standard deviation, 2 / 4
                Assert.Equal("7.96", Cell(grid, 3, 2));  // calibrated SNR, 20 log10(1.25 / 0.5)
            }
            finally
            {
                view.StopStatistics();
                uart.c_update = false;
                uart.is_ch1_Achecked_calibrated = false;
                uart.gainCalc_A = 1;
                driver.is_playclicked = false;
                stats.Close();
                view.Close();
            }
        }
    }
}

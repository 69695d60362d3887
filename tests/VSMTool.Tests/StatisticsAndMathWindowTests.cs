using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// A view derived from the view base as the sensor views derive it; it hands its samples to the
    /// base's statistics as their data handlers do.
    /// </summary>
    class StatisticsTestView : TemplateViewClass
    {
        public void Sample(double ch1A)
        {
            StatisticsDataEnqueue(new ADPD_SAMPLE { CH1_A = ch1A });
        }

        /// <summary>The statistics button of the toolbar.</summary>
        public void OpenStatistics()
        {
            toolStripStatistics.PerformClick();
        }

        public bool StatisticsShown
        {
            get { return Stats != null && Stats.IsWindowOpen && Stats.Visible; }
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

    /// <summary>The statistics and math windows of the view base on the samples a view hands them.</summary>
    [Collection("DeviceLink")]
    public class StatisticsAndMathWindowTests
    {
        [Fact]
        public void StatisticsOfAKnownSeries()
        {
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            DriverClass driver = DriverClass.Instance;
            uart.current_modeA = "ADPDDrv_SUM_16";
            uart.current_modeB = "ADPDDrv_SLOT_OFF";
            uart.is_Math = false;
            uart.sboolUpdateStats = true;
            uart.view_sweep_skip_count = 1;
            uart.sweep_skip_value = 1;
            driver.nSampleUpdate = false;

            StatisticsTestView view = new StatisticsTestView();
            view.Show();
            view.OpenStatistics();
            Application.DoEvents();
            Assert.True(view.StatisticsShown);
            foreach (double v in new double[] { 2, 4, 4, 4, 5, 5, 7, 9 })
                view.Sample(v);
            driver.nSampleUpdate = true;
            view.StartStatistics();
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (driver.nSampleUpdate && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.False(driver.nSampleUpdate);
                Assert.Equal(5.0, uart.sc_A.Avg_X1, 9);
                Assert.Equal(2.0, uart.sc_A.SD_X1, 9);
                Assert.Equal(9.0, uart.sc_A.Max_X1, 9);
                Assert.Equal(2.0, uart.sc_A.Min_X1, 9);
            }
            finally
            {
                view.StopStatistics();
                uart.sboolUpdateStats = false;
                Statistics.Instance.Close();
                view.Close();
            }
        }

        [Fact]
        public void MathExpressionOnKnownChannels()
        {
            // The math window as the ADPD4x00 view drives it in its multi-slot view: the checked
            // channels are the sources, the rows say 2 * S1_A + S1_B (+ the two rows left at "No source").
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            uart.m_AdpdClCurrentTabName = "MultiSlot View";
            uart.cl_settings.active_slot[0] = uart.cl_settings.active_slot[1] = true;
            uart.cl_settings.low_power[0] = uart.cl_settings.low_power[1] = false;
            MathOperation math = MathOperation.Instance;
            math.Source_Multislot.Clear();
            math.Source_Multislot.AddRange(new[] { "S1_A", "S1_B" });
            for (int row = 0; row < 4; row++)
                math.AddSource_Multislot(math.Cmb_Source[row]);
            for (int row = 0; row < 4; row++)
            {
                // The exponents go up to the MAXIMUM_EXPONENT setting (1 here); each source is to the power 1.
                math.Num_Exponent[row].Maximum = 1;
                math.Num_Exponent[row].Value = 1;
                math.Num_Constant[row].Value = 1;   // a view's slot-mode apply leaves rows 3 and 4 at 0
                if (row < 3)
                    math.Cmb_Operations[row].SelectedItem = "+";
            }
            math.Cmb_Source[0].SelectedItem = "S1_A";
            math.Num_Constant[0].Value = 2;
            math.Cmb_Source[1].SelectedItem = "S1_B";

            bool[] plotted = Enumerable.Repeat(true, 72).ToArray();
            double[] ch1 = new double[36], ch2 = new double[36];
            ch1[0 * 3 + 1] = 100;   // slot A, signal 1
            ch1[1 * 3 + 1] = 7;     // slot B, signal 1
            math.Add_DatatoSourceList(plotted, ch1, ch2);
            math.Calculate_SourceResult();
            math.CalculateMathExpression();
            Assert.Equal(2 * 100 + 7 + 1 + 1, math.Calculate_MathOprResult(math.math_expression[0], 0), 9);
        }

        [Fact]
        public void BandStopFilterChosenForAMultiSlotSourceIsTheOneUsed()
        {
            // In the multi-slot view a source's filter box set to the band-stop filter, after the low-pass
            // one: that source's samples go through a band-stop filter, not the low-pass one left from before.
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            uart.m_AdpdClCurrentTabName = "MultiSlot View";
            uart.cl_settings.active_slot[0] = uart.cl_settings.active_slot[1] = true;
            uart.cl_settings.low_power[0] = uart.cl_settings.low_power[1] = false;
            uint rate = uart.sampling_frequency_rate;
            uart.sampling_frequency_rate = 500;
            MathOperation math = MathOperation.Instance;
            int filter = math.Cmb_Filter[0].SelectedIndex;
            try
            {
                math.Source_Multislot.Clear();
                math.Source_Multislot.AddRange(new[] { "S1_A", "S1_B" });
                for (int row = 0; row < 4; row++)
                    math.AddSource_Multislot(math.Cmb_Source[row]);
                math.Cmb_Source[0].SelectedItem = "S1_A";
                math.Cmb_Filter[0].SelectedItem = math.Cmb_Filter[0].Items.Cast<string>().First(f => f.StartsWith("LPF"));
                math.Cmb_Filter[0].SelectedItem = "BSF_45_55Hz";
                Assert.IsType<BandStopFilter>(math.math_list[math.expression_index].iFilter_lst[0]);
            }
            finally
            {
                math.Cmb_Filter[0].SelectedIndex = filter;
                uart.sampling_frequency_rate = rate;
            }
        }
    }
}

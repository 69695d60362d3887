/*
 * Tests TemplateView's filters by feeding sample sequences through ProcessSample after
 * CreateFilter and checking the outputs. It also checks how FilterPropertyClass parses a filter
 * list file. Run collects one output per input; Amplitude takes the largest absolute output after
 * a settling skip; Sine builds a tone at a given frequency and sample rate. The last test copies a
 * data file into the base directory's etc/FilterConfig, where the class reads it, then restores or
 * deletes that file.
 */
using System;
using System.IO;
using System.Linq;
using TemplateView.Filter;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// TemplateView's filters (the views' filter chain: CreateFilter, then ProcessSample per sample)
    /// and the filter list parsed from etc/FilterConfig/FilterProperty.json.
    /// </summary>
    public class TemplateViewFilterTests
    {
        static double[] Run(IFilter filter, Func<int, double> signal, int count)
        {
            return Enumerable.Range(0, count).Select(n => filter.ProcessSample(signal(n))).ToArray();
        }

        /// <summary>
        /// The skipped outputs leave out the filter's start-up transient. Max throws on an empty
        /// sequence, so skip must be smaller than the output count.
        /// </summary>
        static double Amplitude(double[] output, int skip)
        {
            return output.Skip(skip).Max(Math.Abs);
        }

        static Func<int, double> Sine(double hz, double rate)
        {
            // With hz 30 and rate 100, sample n is sin(0.6πn).
            return n => Math.Sin(2 * Math.PI * hz * n / rate);
        }

        [Fact]
        public void LowPassKeepsDcAndSuppressesAFastTone()
        {
            var lpf = new LPF();
            Assert.Equal(0, lpf.ProcessSample(5)); // before CreateFilter there is no filter: 0 out
            lpf.CreateFilter(40, 100, 5);
            // A constant 3 held for 100 samples must settle to 3 within six decimals, which means
            // unity gain at DC.
            Assert.Equal(3.0, Run(lpf, n => 3.0, 100).Last(), 6);

            // A fresh filter is used so the state left by the DC run does not carry into the tone.
            lpf = new LPF();
            lpf.CreateFilter(40, 100, 5);
            Assert.True(Amplitude(Run(lpf, Sine(30, 100), 200), 60) < 0.05);
        }

        [Fact]
        public void BandPassAndBandStopSplitTheBand()
        {
            var bpf = new BandPassFiter();
            bpf.CreateFilter(60, 100, 10, 20);
            // DC must die away through the band pass, while a 15 Hz tone at rate 100 keeps more
            // than 0.8 of its amplitude. The band stop filter below is held to the opposite.
            Assert.True(Amplitude(Run(bpf, n => 1.0, 200), 80) < 0.05);
            bpf = new BandPassFiter();
            bpf.CreateFilter(60, 100, 10, 20);
            Assert.True(Amplitude(Run(bpf, Sine(15, 100), 300), 100) > 0.8);

            var bsf = new BandStopFilter();
            bsf.CreateFilter(60, 100, 10, 20);
            Assert.Equal(1.0, Run(bsf, n => 1.0, 200).Last(), 2);
            bsf = new BandStopFilter();
            bsf.CreateFilter(60, 100, 10, 20);
            Assert.True(Amplitude(Run(bsf, Sine(15, 100), 300), 100) < 0.2);
        }

        [Fact]
        public void MovingAverageAveragesTheLastTapsAndKeepsItsFilterOnABadSize()
        {
            var ma = new MovingAverageFilter();
            ma.CreateFilter(4);
            // The inputs are 4, 8, 12, 16, 20. The outputs are 4/4 = 1, 12/4 = 3, 24/4 = 6, 40/4 =
            // 10, then (8+12+16+20)/4 = 14 once 4 drops out. The divisor is the tap count from the
            // first sample on.
            Assert.Equal(new[] { 1.0, 3.0, 6.0, 10.0, 14.0 }, Run(ma, n => 4.0 * (n + 1), 5));

            ma.CreateFilter(0); // rejected: the 4-tap filter stays
            // The window is now 12, 16, 20, 24, and (12+16+20+24)/4 = 18. That result shows the
            // four-tap history survived the rejected size.
            Assert.Equal(18.0, ma.ProcessSample(24), 9);
        }

        [Fact]
        public void DelayUnitDelaysByTheTapCount()
        {
            var delay = new DelayUnit();
            Assert.Equal(0, delay.ProcessSample(7)); // no queue before CreateFilter
            delay.CreateFilter(2);
            // Each output is the input from two samples earlier, and the first two outputs are 0.
            Assert.Equal(new[] { 0.0, 0.0, 1.0, 2.0, 3.0 }, Run(delay, n => n + 1, 5));
        }

        [Fact]
        public void DelayUnitWithNoTapsPassesTheInputThrough()
        {
            var delay = new DelayUnit();
            delay.CreateFilter(0);
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, Run(delay, n => n + 1, 3));
        }

        [Fact]
        public void FilterListIsReadLineByLine_ALineThatIsNoFilterIsSkipped()
        {
            // The class reads AppContext.BaseDirectory + @"etc\FilterConfig\FilterProperty.json" (MONO_IOMAP maps the
            // backslashes). The program's base directory ends in a separator; the xunit runner's test domain's does not.
            if (!AppContext.BaseDirectory.EndsWith("/"))
                AppDomain.CurrentDomain.SetData("APP_CONTEXT_BASE_DIRECTORY", AppContext.BaseDirectory + "/");
            string dir = Path.Combine(AppContext.BaseDirectory, "etc", "FilterConfig");
            string file = Path.Combine(dir, "FilterProperty.json");
            // Any existing file is saved, so the finally block can put it back, or delete the copy
            // if there was no file before.
            bool existed = File.Exists(file);
            string saved = existed ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "FilterConfig", "FilterProperty.json"), file, true);
            try
            {
                var filters = FilterPropertyClass.Instance;
                filters.InitFilterProperty();
                filters.InitFilterProperty(); // a second load replaces the list
                Assert.Equal(new[] { "LPF_5Hz", "BPF_1_8Hz", "Unread" }, filters.FilterPropertyList.Select(f => f.FilterProperty.FilterName));
                var bpf = filters.FilterPropertyList[1].FilterProperty;
                Assert.Equal("BPF", bpf.PassType);
                Assert.Equal("8", bpf.HighFrequency_3db);
                Assert.Equal(new[] { "ECG" }, bpf.SupportedView);
            }
            finally
            {
                if (existed) File.WriteAllText(file, saved); else File.Delete(file);
            }
        }
    }
}

/*
 * Feeds the view base's stream filters the way the views do: one CreateFilter call, then one
 * ProcessSample per value. Sines sampled at 100 Hz go through the low-pass, band-pass and
 * band-stop filters, and each filter is judged by its peak output once it settles. The moving
 * average is traced value by value, and uncreated filters are checked to give 0. A second class
 * writes small DCFG files to a temporary file and checks which ones DevCfgClass accepts and what
 * LoadDevCfg keeps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge.UartBridge;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The view base of Analog.Views: the stream filters the math operation and the views run on
    /// the samples, created and fed as the views do (CreateFilter once, then ProcessSample per sample).
    /// </summary>
    public class ViewStreamFilterTests
    {
        /// <summary>
        /// All frequencies in these tests are in Hz at this rate, so the highest representable
        /// frequency is 50 Hz.
        /// </summary>
        private const double SampleRate = 100;

        /// <summary>Peak output amplitude over the second half of a sine run through the filter.</summary>
        private static double Response(IFilter filter, double frequency, int samples = 800)
        {
            // Only the second half counts, e.g. samples 400 to 799 of 800. The filter's taps are
            // full by then and the start-up transient is over.
            double peak = 0;
            for (int n = 0; n < samples; n++)
            {
                double y = filter.ProcessSample(Math.Sin(2 * Math.PI * frequency * n / SampleRate));
                if (n >= samples / 2)
                    peak = Math.Max(peak, Math.Abs(y));
            }
            return peak;
        }

        /// <summary>
        /// `high` defaults to 0 for filters that take one cutoff.
        /// </summary>
        private static IFilter Create(IFilter filter, int taps, double low, double high = 0)
        {
            filter.CreateFilter(taps, SampleRate, low, high);
            return filter;
        }

        [Fact]
        public void LowPassFilterPassesSlowSignalAndStopsFastOne()
        {
            // 64 taps, 5 Hz cutoff: 1 Hz passes within ±10 % of unit amplitude and 30 Hz falls
            // below 0.05.
            Assert.InRange(Response(Create(new LPF(), 64, 5), 1), 0.9, 1.1);
            Assert.True(Response(Create(new LPF(), 64, 5), 30) < 0.05);
        }

        [Fact]
        public void BandPassFilterPassesItsBandOnly()
        {
            // The 8 to 12 Hz band passes its 10 Hz centre, while 1 Hz and 35 Hz are stopped.
            Assert.InRange(Response(Create(new BandPassFiter(), 128, 8, 12), 10), 0.8, 1.1);
            Assert.True(Response(Create(new BandPassFiter(), 128, 8, 12), 1) < 0.05);
            Assert.True(Response(Create(new BandPassFiter(), 128, 8, 12), 35) < 0.05);
        }

        [Fact]
        public void BandStopFilterRemovesMainsHumAndKeepsSignal()
        {
            // 2000 samples, so the peak is taken over the last 1000.
            Assert.True(Response(Create(new BandStopFilter(), 0, 48, 52), 50, 2000) < 0.05);
            Assert.InRange(Response(Create(new BandStopFilter(), 0, 48, 52), 5, 2000), 0.9, 1.1);
        }

        [Fact]
        public void MovingAverageAveragesItsWindow()
        {
            // Window 4. Output 0 is 4 / 4 = 1, since the window is still empty and the sum is
            // divided by the full window. Output 3 is (4 + 8 + 12 + 16) / 4 = 10. Output 5 is (12
            // + 16 + 20 + 24) / 4 = 18.
            IFilter ma = Create(new MovingAverageFilter(), 4, 0);
            double[] outputs = new double[6];
            double[] inputs = { 4, 8, 12, 16, 20, 24 };
            for (int i = 0; i < inputs.Length; i++)
                outputs[i] = ma.ProcessSample(inputs[i]);
            Assert.Equal(1.0, outputs[0], 9);
            Assert.Equal(10.0, outputs[3], 9);
            Assert.Equal(18.0, outputs[5], 9);
        }

        [Fact]
        public void FiltersGiveZeroUntilCreated()
        {
            // A window of 0 is refused (logged) and leaves no filter; so does a filter never created.
            Assert.Equal(0, Create(new MovingAverageFilter(), 0, 0).ProcessSample(5));
            Assert.Equal(0, new LPF().ProcessSample(5));
            Assert.Equal(0, new BandStopFilter().ProcessSample(5));
        }
    }

    /// <summary>The rules DCFG files are read by: comments, blank lines, hexadecimal words.</summary>
    public class DcfgFileRuleTests
    {
        [Fact]
        public void FilesThatAreNotConfigurationsAreRefused()
        {
            string file = Path.GetTempFileName();
            try
            {
                DevCfgClass cfg = DevCfgClass.Instance;
                // Only a comment and a blank line, with no register line, so the file is refused.
                File.WriteAllText(file, "# only a comment\n\n");
                Assert.False(cfg.IsValidFile(file));
                // A single word that is not hexadecimal refuses the whole file.
                File.WriteAllText(file, "0011 30A9\n0012 XYZ\n");
                Assert.False(cfg.IsValidFile(file));
                // An address with no value is refused.
                File.WriteAllText(file, "0011\n");
                Assert.False(cfg.IsValidFile(file));
                // A missing file gives false from both calls instead of throwing.
                Assert.False(cfg.IsValidFile(file + ".missing"));
                Assert.False(cfg.LoadDevCfg(file + ".missing"));
                // The 0x prefix and a trailing comment are accepted. Register 0x11 is written
                // twice.
                File.WriteAllText(file, "0x0011 0x30A9\n0011 0001 # the last value of a register wins\n");
                Assert.True(cfg.IsValidFile(file));
                Assert.True(cfg.LoadDevCfg(file));
                // The twice-written register leaves a single entry, and its value is the last one,
                // 1.
                Assert.Single(cfg.m_toggleRegisters);
                Assert.Equal(1, cfg.m_configFile[0x11]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

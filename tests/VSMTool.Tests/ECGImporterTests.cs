using System;
using System.Linq;
using Analog.QRSDetector;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The ECG views' heart rate: the QRS detector the ECG importer loads from the program folder, as the views
    /// load it (DoImport, then the last plug-in found), configured and fed as their data handlers feed it.
    /// </summary>
    public class ECGImporterTests
    {
        /// <summary>A synthetic ECG in ADC counts: an R wave every rrSamples on a baseline with slow wander.</summary>
        internal static uint EcgSample(int n, int rrSamples, int fs)
        {
            double x = 2048 + 40 * Math.Sin(2 * Math.PI * 0.3 * n / fs);
            int phase = n % rrSamples;
            if (phase >= 100 && phase < 110)
                x += 800 * (1 - Math.Abs(phase - 105) / 5.0);
            return (uint)x;
        }

        [Fact]
        public void ImporterLoadsTheDetector_HeartRateOfAKnownEcg()
        {
            ECGImporter importer = new ECGImporter();
            importer.DoImport();
            IECG plugin = importer.getEcgPlugins().Single();

            uint frequency = 250, median = 3;
            plugin.ecg_ConfigWrite(0, ref frequency);
            plugin.ecg_ConfigWrite(1, ref median);
            Assert.True(plugin.ecg_Init());

            // 60 bpm at 250 Hz; the sport detector reports each interval as it comes.
            uint rr = 0, bpm = 0;
            for (int n = 0; n < 250 * 10; n++)
                plugin.ecg_QRSdetector_Sport(EcgSample(n, 250, 250), ref rr, ref bpm);
            Assert.Equal(60u, bpm);
            Assert.InRange(rr, 249u, 251u);
        }
    }
}

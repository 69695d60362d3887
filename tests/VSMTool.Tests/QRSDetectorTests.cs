/*
 * Loads EcgControls.dll from the folder of the assembly that defines IECG and composes the single
 * IECG export from it. The plugin is configured for 250 Hz, with setting 1 given 3, and then fed
 * 12 s of synthetic ECG; the detected rate, RR interval and beat count must match the waveform.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Analog.QRSDetector;
using Xunit;

namespace VSMTool.Tests
{
    public class QRSDetectorTests
    {
        [Fact]
        public void EcgPluginLoadedByFileNameReportsTheRateOfASyntheticEcg()
        {
            // As the ECG importer does: a catalog of EcgControls.dll from the program folder, composed for IECG.
            string dir = Path.GetDirectoryName(typeof(IECG).Assembly.Location);
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new AssemblyCatalog(Path.Combine(dir, "EcgControls.dll")));
            IECG ecg = new CompositionContainer(catalog).GetExportedValues<IECG>().Single();

            uint frequency = 250, median = 3;
            ecg.ecg_ConfigWrite(0, ref frequency);
            ecg.ecg_ConfigWrite(1, ref median);
            Assert.True(ecg.ecg_Init());

            // 75 bpm at 250 Hz: an R wave every 200 samples on a wandering baseline.
            uint rr = 0, bpm = 0;
            int beats = 0;
            // 3000 samples: a 2048 baseline swinging ±40 at 0.3 Hz, plus in every 200 samples a
            // 10-sample triangle that peaks 800 higher at phase 105.
            for (int n = 0; n < 250 * 12; n++)
            {
                double x = 2048 + 40 * Math.Sin(2 * Math.PI * 0.3 * n / 250.0);
                int phase = n % 200;
                if (phase >= 100 && phase < 110)
                    x += 800 * (1 - Math.Abs(phase - 105) / 5.0);
                beats += ecg.ecg_QRSdetector_Monitor((uint)x, ref rr, ref bpm);
            }

            // 60 × 250 / 200 = 75 bpm, with 200 samples between R waves. Fifteen R waves are
            // generated, and 11 to 13 reported beats are accepted.
            Assert.Equal(75u, bpm);
            Assert.Equal(200u, rr);
            Assert.InRange(beats, 11, 13);
        }
    }
}

/*
 * Feeds sine tones sampled at 100 Hz through the BiQuadFilter library's filters and measures the
 * steady peak-to-peak output. The band-pass test builds the per-slot chain, a primed high-pass
 * followed by a low-pass, on one slot of the filter's arrays. Another test checks that priming
 * removes a constant input at once. The last test runs the BiQuad low-pass, resetting its state
 * between tones.
 */
using System;
using BiQuadFilter;
using Xunit;

namespace VSMTool.Tests
{
    public class BiQuadFilterTests
    {
        const float SampleRate = 100f;

        // Peak-to-peak over the second half of the output, after the filters have settled.
        static double Swing(Func<int, double> filter, double toneHz, int offset)
        {
            // The input is the offset plus a tone of amplitude 1000, so an untouched tone swings
            // 2000. The 600 samples are 6 s at 100 Hz, and only the last 300 are measured.
            double min = double.MaxValue, max = double.MinValue;
            for (int n = 0; n < 600; n++)
            {
                double y = filter(offset + (int)(1000 * Math.Sin(2 * Math.PI * toneHz * n / SampleRate)));
                if (n >= 300)
                {
                    min = Math.Min(min, y);
                    max = Math.Max(max, y);
                }
            }
            return max - min;
        }

        // The chain the ADPDCL view runs per slot: a primed 2nd-order high-pass, then a 2nd-order low-pass.
        static Func<int, double> ViewChain(float lowerCutoff, float higherCutoff)
        {
            // The first argument sets the low-pass cutoff and the second the high-pass cutoff.
            // Both filters use slot 3's entries in the ch1 arrays, and the high-pass output is
            // cast to int before it enters the low-pass.
            var bf = new raldaren_BiquadFilter();
            bf.CreateFilter();
            int slot = 3;
            bf.raldaren_biquad_filter_reset(ref bf.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[slot], 2);
            bf.raldaren_biquad_filter_reset(ref bf.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[slot], 1);
            bf.raldaren_biquad_filter_compute_lowpass_2ndord(lowerCutoff, SampleRate, ref bf.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[slot]);
            bf.raldaren_biquad_filter_compute_highpass_2ndord(higherCutoff, SampleRate, ref bf.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[slot]);
            return x =>
            {
                float hpf = bf.frontend_biquad_stage_prime_2samples(x, ref bf.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[slot], ref bf.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[slot]);
                return bf.raldaren_biquad_filter_process((int)hpf, ref bf.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[slot], ref bf.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[slot]);
            };
        }

        [Fact]
        public void ViewChainPassesToneInsideBandAndStopsToneAboveIt()
        {
            // With a band of 0.5 to 5 Hz, a 2 Hz tone on a 100000 offset keeps most of its 2000
            // swing, and a 30 Hz tone keeps at most 200.
            Assert.InRange(Swing(ViewChain(5f, 0.5f), 2.0, 100000), 1400.0, 2000.0);
            Assert.InRange(Swing(ViewChain(5f, 0.5f), 30.0, 100000), 0.0, 200.0);
        }

        [Fact]
        public void PrimedHighPassRemovesTheOffsetWithoutAStep()
        {
            var bf = new raldaren_BiquadFilter();
            bf.CreateFilter();
            bf.raldaren_biquad_filter_reset(ref bf.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[0], 2);
            bf.raldaren_biquad_filter_compute_highpass_2ndord(0.5f, SampleRate, ref bf.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[0]);
            for (int n = 0; n < 50; n++)
            {
                // Every output from the first sample on stays within ±1 of zero for a constant
                // 50000 input, so priming leaves no startup step.
                float y = bf.frontend_biquad_stage_prime_2samples(50000, ref bf.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[0], ref bf.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[0]);
                Assert.InRange(y, -1f, 1f);
            }
        }

        [Fact]
        public void NativeLowPassThroughBiQuadKeepsItsStateBetweenCalls()
        {
            var bq = new BiQuad();
            bq.CreateFilter();
            bq.ComputeLowpass_2ndord(5, SampleRate, ref bq.raldaren_biquad_filter_param_ptr_t);
            Func<int, double> lowPass = x => bq.FilterStagePrime(x, ref bq.raldaren_biquad_filter_state_ptr_t, ref bq.raldaren_biquad_filter_param_ptr_t);

            // State carries between calls through the ref fields, so each tone starts from a reset
            // to keep the 1 Hz run from bleeding into the 40 Hz measurement.
            bq.FilterReset(ref bq.raldaren_biquad_filter_state_ptr_t, 0);
            Assert.InRange(Swing(lowPass, 1.0, 0), 1800.0, 2000.0);
            bq.FilterReset(ref bq.raldaren_biquad_filter_state_ptr_t, 0);
            Assert.InRange(Swing(lowPass, 40.0, 0), 0.0, 100.0);
        }
    }
}

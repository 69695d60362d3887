/*
 * Computes biquad coefficients from a cutoff frequency and sample rate, then runs integer samples
 * one at a time through a transposed direct-form recurrence. The state's filter delegate works as
 * a small state machine. Reset points it at priming for prime values 1 to 3, and at plain
 * processing otherwise. Priming extrapolates one output from the last two outputs, seeds the
 * accumulators and then switches the delegate to plain or trailing-buffer processing. The frontend
 * methods choose between priming and processing by comparing that delegate. CreateFilter and
 * CreateFilterLog only allocate the public objects and 12-slot arrays.
 */
using System;

namespace BiQuadFilter
{
    public class raldaren_BiquadFilter
    {
        /// <summary>
        /// Single-precision pi used for every angular frequency below.
        /// </summary>
        private float M_PI = (float) 3.14159265;


        // Biquad Filter params
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_hpf;
        /// <summary>
        /// Each state is meant to pair with the param of the same suffix when passed to the methods
        /// below; the _log pairs are allocated only by CreateFilterLog.
        /// </summary>
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_hpf;
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_lpf;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_lpf;
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_hpf_log;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_hpf_log;
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_lpf_log;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_lpf_log;

        /* PPG filter parameters.		*/
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch1;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch1;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch2;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch2;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch1;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch1;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch2;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch2;

        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2;
        /* PPG filter parameters.		*/
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch1_log;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch1_log;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch2_log;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch2_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch1_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch1_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch2_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch2_log;

        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2_log;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2_log;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2_log;
        public raldaren_biquad_filter_state[] raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2_log;
        public raldaren_biquad_filter_param[] raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2_log;
        /// <summary>
        /// Allocates the four non-log single objects and the sixteen non-log arrays of 12 slots
        /// each. Both element types are classes, so every slot is null until assigned. Reset and
        /// the compute methods create an object when handed a null slot by ref. The _log fields are
        /// left untouched.
        /// </summary>
        public void CreateFilter()
        {
            raldaren_biquad_filter_state_ptr_t_hpf = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t_hpf = new raldaren_biquad_filter_param();
            raldaren_biquad_filter_state_ptr_t_lpf = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t_lpf = new raldaren_biquad_filter_param();
            raldaren_biquad_filter_state_ptr_arr_hpf_ch1 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch1 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_hpf_ch2 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch2 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch1 = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch1 = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch2 = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch2 = new raldaren_biquad_filter_param[12];

            raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2 = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2 = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2 = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2 = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2 = new raldaren_biquad_filter_param[12];
        }

        /// <summary>
        /// Same allocation pattern for the _log fields: four single objects and sixteen 12-slot
        /// arrays.
        /// </summary>
        public void CreateFilterLog()
        {
            raldaren_biquad_filter_state_ptr_t_hpf_log = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t_hpf_log = new raldaren_biquad_filter_param();
            raldaren_biquad_filter_state_ptr_t_lpf_log = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t_lpf_log = new raldaren_biquad_filter_param();
            raldaren_biquad_filter_state_ptr_arr_hpf_ch1_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch1_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_hpf_ch2_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch2_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch1_log = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch1_log = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch2_log = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch2_log = new raldaren_biquad_filter_param[12];

            raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2_log = new raldaren_biquad_filter_state[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2_log = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2_log = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2_log = new raldaren_biquad_filter_param[12];
            raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2_log = new raldaren_biquad_filter_param[12];
        }
        //*****************************************************
        //*****************************************************
        //********** BiQuad Filter Implementation *************
        //=====================================================
        //***** Filter Reset *****
        public void raldaren_biquad_filter_reset(ref raldaren_biquad_filter_state s, uint prime)
        {
            // A null s is replaced by a new state, and because s is by ref the caller's variable
            // or array slot receives that object.
            if (s == null)
            {
                s = new raldaren_biquad_filter_state();
            }

            // Both accumulators are cleared whatever prime is.
            s.state[0]   = 0.0F;
            s.state[1]   = 0.0F;

            // Value 1 clears the previous outputs and primes into plain processing. Value 2 clears
            // them and primes into trailing-buffer processing. Value 3 keeps the flag and previous
            // outputs, so priming extrapolates from the last recorded outputs. Any other value,
            // including 0, skips priming and processes directly with whatever y_prev and the flag
            // hold.
            switch (prime)
            {
                case 0x1:
                    s.y_prev[0]              = 0.0F;
                    s.y_prev[1]              = 0.0F;
                    // The method group is bound to this instance, which the delegate comparisons
                    // in the frontend methods depend on.
                    s.filter                 = raldaren_biquad_filter_prime;
                    s.y_trailing_buffer_flag = 0;
                    break;

                case 0x2:
                    s.y_prev[0]              = 0.0F;
                    s.y_prev[1]              = 0.0F;
                    s.filter                 = raldaren_biquad_filter_prime;
                    s.y_trailing_buffer_flag = 1;
                    break;

                case 0x3:
                    s.filter = raldaren_biquad_filter_prime;
                    break;

                default:
                    s.filter = raldaren_biquad_filter_process;
                    break;
            }
        }

        //===========================================
        //***** Compute HighPass Coefficients ******
        public void raldaren_biquad_filter_compute_highpass_1stord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            // A null p is replaced through the ref parameter before the arrays are written.
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }

            float gain_lin = 1.0F;
            // w is the cutoff in radians per sample. With freq 1 and sample_rate 100, w ≈ 0.0628
            // and w_sum = e^-w ≈ 0.9391.
            float w        = (2.0F * (float) M_PI * (freq / sample_rate));
            float w_sum    = (float) System.Math.Exp(-w);
            // This scale makes the gain at the Nyquist frequency (z = -1) equal gain_lin, since
            // (b0 - b1)/(1 - a0) = (1 + w_sum)/(1 + w_sum). In the example dc_gain ≈ 1.0324, so b0
            // = (1 + w_sum)/2 ≈ 0.9695 and b1 ≈ -0.9695. Because b0 + b1 = 0, the gain at DC is
            // zero.
            float dc_gain  = ((1.0F + w_sum) / (2.0F * w_sum)) * gain_lin;
            p.b[0] = dc_gain * w_sum;
            p.b[1] = -dc_gain * w_sum;
            p.b[2] = 0.0F;
            p.a[0] = -w_sum;    //Negative to avoid negative sign while calculating state[0]/state[1] in process fn.
            p.a[1] = 0;

            // The coefficients are printed on every call in the order a0, a1, b0, b1, b2.
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        //*** Filter Lowpass 1st Order Initialization (Biquad) ***
        public void raldaren_biquad_filter_compute_lowpass_1stord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }

            float gain_lin  = 1.0F;
            float w         = (2.0F * (float) M_PI * (freq / sample_rate));
            float w_sum     = (float) System.Math.Exp(-w);
            // b0 = 1 - w_sum with a0 = -w_sum gives unit gain at DC, (1 - w_sum)/(1 - w_sum) = 1.
            // With freq 1 and sample_rate 100, b0 ≈ 0.0609 and a0 ≈ -0.9391.
            float d         = gain_lin * (1.0F - w_sum) * 1.0F;
            float b0        = d;
            float b1        = 0.0F;
            float b2        = 0.0F;
            float a0        = -1.0F * w_sum;
            float a1        = 0.0F;

            p.b[0] = b0;
            p.b[1] = b1;
            p.b[2] = b2;
            p.a[0] = a0;
            p.a[1] = a1;

            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", a0.ToString(), a1.ToString(), b0.ToString(), b1.ToString(), b2.ToString());
        }

        //Highpass_2ndOrd
        public void raldaren_biquad_filter_compute_highpass_2ndord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }

            float a1, a0, b2, b1, b0;
            float gain_lin = 1.0F;
            float w        = (2.0F * (float) M_PI * (freq / sample_rate));
            float w_sum    = (float) System.Math.Exp(-w);
            float dc_gain  = ((1.0F + w_sum) / (2.0F * w_sum)) * gain_lin;
            b0 = dc_gain * w_sum;
            b1 = -dc_gain * w_sum;
            b2 = 0.0F;
            a1 = (-w_sum);
            a0 = 0.0F;

            // Squaring the first-order section cascades two identical sections, giving numerator
            // b0² + 2·b0·b1 z^-1 + b1² z^-2. The order of these lines matters, because b2 and b1
            // must read the first-order b1 and b0 before they are overwritten. In the example the
            // result is b0 ≈ 0.9400, b1 ≈ -1.8801 and b2 ≈ 0.9400.
            b2 = b1 * b1;
            b1 = 2.0F * b0 * b1;
            b0 = b0 * b0;

            // The denominator (1 + a z^-1)² = 1 + 2a z^-1 + a² z^-2, and a0 is squared from a1
            // before a1 is doubled. With a ≈ -0.9391 this gives 2a ≈ -1.8782 and a² ≈ 0.8819.
            a0   = a1 * a1;
            a1   = 2.0F * a1;

            p.b[0] = b0;
            p.b[1] = b1;
            p.b[2] = b2;
            // The locals are crossed over into the array: p.a[0] gets the z^-1 term and p.a[1] the
            // z^-2 term, which is the order the process methods read.
            p.a[0] = a1;
            p.a[1] = a0;

            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        public void raldaren_biquad_filter_compute_lowpass_2ndord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }

            float gain_lin  = 1.0F;
            float w         = (2.0F * (float) M_PI * (freq / sample_rate));
            float w_sum     = (float) System.Math.Exp(-w);
            float d         = gain_lin * (1.0F - w_sum) * 1.0F;
            float b0        = d;
            float b1        = 0.0F;
            float b2        = 0.0F;
            float a0        = -1.0F * w_sum;
            float a1        = 0.0F;

            // Uses the same squaring as the high-pass. With b1 = 0 the numerator stays b0² alone,
            // and the denominator becomes 1 - 2·w_sum z^-1 + w_sum² z^-2. With freq 1 and
            // sample_rate 100, b0 ≈ 0.00371, a0 ≈ -1.8782 and a1 ≈ 0.8819, so the DC gain is
            // 0.00371/(1 - 1.8782 + 0.8819) ≈ 1.
            b2 = b1 * b1;
            b1 = 2.0F * d * b1;
            b0 = b0 * b0;
            a1 = a0 * a0;
            a0 = 2.0F * a0;

            p.b[0] = b0;
            p.b[1] = b1;
            p.b[2] = b2;
            p.a[0] = a0;
            p.a[1] = a1;

            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());

        }

        //Process fn.
        public float raldaren_biquad_filter_process(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            // Computes y[n] = b0·x[n] + b1·x[n-1] + b2·x[n-2] - a0·y[n-1] - a1·y[n-2] through two
            // accumulators, and state[0] must be updated before state[1] because it reads the old
            // state[1]. Example with the first-order low-pass (b0 ≈ 0.0609, a0 ≈ -0.9391), zero
            // state and x = 100: y ≈ 6.09 and state[0] ≈ 5.72. A second x = 100 then gives y ≈
            // 11.81.
            float y = (float) ((p.b[0] * x) + (s.state[0]));
            s.state[0] = ((p.b[1] * x) - (p.a[0] * y) + s.state[1]);
            s.state[1] = (p.b[2] * x) - (p.a[1] * y);
            return (y);
        }

        //Process with trailing buffer fn.
        public float raldaren_biquad_filter_process_trailing_buffer(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            // Runs the same recurrence as raldaren_biquad_filter_process, then shifts outputs into
            // y_prev with the newest at index 0. A later reset with prime 3 can then extrapolate
            // from them.
            float y = (float) (p.b[0] * x + s.state[0]);
            s.state[0] = (p.b[1] * x) - (p.a[0] * y) + s.state[1];
            s.state[1] = (p.b[2] * x) - (p.a[1] * y);
            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = y;
            return (y);
        }

        //***** Filter priming *****
        public float raldaren_biquad_filter_prime(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            // Predicts the output by extending the last two outputs in a straight line: with
            // y_prev = {5, 3}, y = 2·5 - 3 = 7. After a reset with prime 1 or 2 both are 0, so y
            // is 0.
            float y = (2.0F * s.y_prev[0]) - s.y_prev[1];
            // The history shifts before the accumulators are seeded, so y_prev[1] below is the
            // previous output and 2y - y_prev[1] is the next extrapolated output (9 in the
            // example).
            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = y;
            // Seeding state[0] as that extrapolation minus b0·x makes the next process call return
            // exactly the extrapolated value if its input equals x, so the output continues the
            // trend.
            s.state[0]  = (-p.b[0] * x) + ((2.0F * y) - s.y_prev[1]);
            // state[1] is seeded from x, b0, b1, a[0] and the same extrapolated values, and is
            // first read when the next process call updates state[0].
            s.state[1]  = (-(p.b[0] + p.b[1]) * x) + (p.a[0] * ((2.0F * y) - s.y_prev[1])) + ((((2.0F * (y - s.y_prev[1])) + y)));
            // Priming lasts one sample, because the delegate is switched so later calls through
            // s.filter skip it. The trailing-buffer variant is chosen when the flag set by reset
            // with prime 2 is non-zero.
            if (s.y_trailing_buffer_flag == 0)
            {
                s.filter = raldaren_biquad_filter_process;
            }
            else
            {
                s.filter = raldaren_biquad_filter_process_trailing_buffer;
            }
            return (y);
        }

        //***** frontend_biquad_stage ******
        public float frontend_biquad_stage_prime(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            // Delegate equality compares both method and target, so this matches only when
            // s.filter is bound to raldaren_biquad_filter_process on this same instance, as reset
            // and prime assign it. Every other value, including the constructor's default callback
            // and the trailing-buffer method, sends the sample to priming.
            if (s.filter == new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process))
            {
                return (raldaren_biquad_filter_process(x, ref s, ref p));
            }
            else
            {
                return (raldaren_biquad_filter_prime(x, ref s, ref p));
            }
        }

        //***** frontend_biquad_stage_2samples ******
        public float frontend_biquad_stage_prime_2samples(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            // Matches only the trailing-buffer method bound to this instance; any other delegate
            // value sends the sample to priming.
            if (s.filter == new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process_trailing_buffer))
            {
                return (raldaren_biquad_filter_process_trailing_buffer(x, ref s, ref p));
            }
            else
            {
                return (raldaren_biquad_filter_prime(x, ref s, ref p));
            }
        }
    }

}

/*
 * Runs float biquad sections in transposed direct form II, with coefficient builders for
 * first-order lowpass and highpass and for second-order versions made by squaring those. A
 * raldaren_biquad_filter_param holds the feedforward b[0..2] and feedback a[0..1] terms, with the
 * leading denominator 1 implied. A raldaren_biquad_filter_state holds two delay values, the last
 * two outputs and a step delegate. Callers fill a param with a compute method, arm a state with
 * raldaren_biquad_filter_reset, then pass samples through the state's delegate or the
 * frontend_biquad_stage_prime wrappers. A priming step returns an extrapolated output once and
 * then switches the delegate to normal processing.
 */
using System;

namespace MultimodeView_APP.Filter
{
    /// <summary>
    /// Holds two independent banks of states and params: the plain fields, which CreateFilter
    /// allocates, and the _log fields, which CreateFilterLog allocates.
    /// </summary>
    public class raldaren_BiquadFilter
    {
        private float M_PI = (float)Math.PI;
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_hpf;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_hpf;

        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_lpf;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_lpf;

        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_hpf_log;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_hpf_log;

        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_lpf_log;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_lpf_log;

        /// <summary>
        /// The ch1, ch2, _spo2 and _log arrays all follow the same scheme: one state and one param
        /// per slot, indexed in parallel.
        /// </summary>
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
        /// Replaces the plain single instances and all sixteen plain arrays with new ones,
        /// discarding earlier coefficients and history. The _log fields are left untouched.
        /// </summary>
        public void CreateFilter()
        {
            raldaren_biquad_filter_state_ptr_t_hpf = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t_hpf = new raldaren_biquad_filter_param();

            raldaren_biquad_filter_state_ptr_t_lpf = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t_lpf = new raldaren_biquad_filter_param();

            // Each array has twelve slots. Elements stay null until reset or a compute method is
            // called with ref on the element, which allocates a new object in that case.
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
        /// Does what CreateFilter does, but only for the _log fields, so the two banks can be
        /// rebuilt separately.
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

        /// <summary>
        /// Zeroes both delay values and chooses the next step function. Modes 1 and 2 clear the
        /// output history and arm priming; mode 2 also sets the flag that later sends outputs
        /// through the trailing-buffer step. Mode 3 arms priming but keeps y_prev and the flag as
        /// they are, so the first output is extrapolated from retained outputs. Any other value,
        /// such as 0, goes straight to normal processing. A null s is replaced by a new state,
        /// which is written back through ref.
        /// </summary>
        public void raldaren_biquad_filter_reset(ref raldaren_biquad_filter_state s, uint prime)
        {
            if (s == null)
            {
                s = new raldaren_biquad_filter_state();
            }

            s.state[0] = 0.0f;
            s.state[1] = 0.0f;
            switch (prime)
            {
                case 1:
                    {
                        s.y_prev[0] = 0.0f;
                        s.y_prev[1] = 0.0f;
                        // The delegate is bound to this instance, which matters for the equality
                        // checks in the frontend_biquad_stage_prime methods.
                        s.filter = raldaren_biquad_filter_prime;
                        s.y_trailing_buffer_flag = 0;
                        break;
                    }
                case 2:
                    {
                        s.y_prev[0] = 0.0f;
                        s.y_prev[1] = 0.0f;
                        s.filter = raldaren_biquad_filter_prime;
                        s.y_trailing_buffer_flag = 1;
                        break;
                    }
                case 3:
                    {
                        s.filter = raldaren_biquad_filter_prime;
                        break;
                    }
                default:
                    {
                        s.filter = raldaren_biquad_filter_process;
                        break;
                    }
            }
        }
        /// <summary>
        /// One-pole highpass. With d = exp(-2*pi*freq/sample_rate), the code sets b0 = (1+d)/2, b1
        /// = -b0 and a0 = -d. Because b0 + b1 = 0, a constant input decays to zero. Example: freq 1
        /// and sample_rate 100 give d ≈ 0.9391, b0 ≈ 0.9696, b1 ≈ -0.9696 and a0 ≈ -0.9391.
        /// </summary>
        public void raldaren_biquad_filter_compute_highpass_1stord(float freq,
                                                     float sample_rate,
                                                     ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }
            float a, b, c, d;
            // Pi is kept as a float and doubled to get 2*pi, so the angle carries single
            // precision.
            float TAU = 3.141592653589793f;
            a = 1.0f;
            TAU *= 2.0f;
            b = (float)(TAU * (freq / sample_rate));
            d = (float)Math.Exp(-b);
            // If sample_rate is 0 and freq is positive, d becomes 0 and this factor becomes
            // infinite, so b0 and b1 come out NaN.
            c = ((1.0f + d) / (2.0f * d)) * a;
            p.b[0] = c * d;
            p.b[1] = -c * d;
            p.b[2] = 0.0f;
            p.a[0] = -d;
            p.a[1] = 0.0f;
            // Prints the resulting coefficients to the console on every call.
            Console.WriteLine($"a0 = {p.a[0].ToString()}" +
                              $"\ta1 = {p.a[1].ToString()}" +
                              $"\tb0 = {p.b[0].ToString()}" +
                              $"\tb1 = {p.b[1].ToString()}" +
                              $"\tb2 = {p.b[2].ToString()}");
        }

        /// <summary>
        /// One-pole lowpass. With c = exp(-2*pi*freq/sample_rate), the code sets b0 = 1 - c and a0
        /// = -c, with all other terms 0. Since b0 / (1 + a0) = 1, a constant input settles at its
        /// own level. Example: freq 1 and sample_rate 100 give c ≈ 0.9391, b0 ≈ 0.0609 and a0 ≈
        /// -0.9391. freq 0 gives b0 = 0 and a0 = -1, so the output holds its state. sample_rate 0
        /// with a positive freq gives c = 0, and the input passes through unchanged.
        /// </summary>
        public void raldaren_biquad_filter_compute_lowpass_1stord(float freq,
                                                    float sample_rate,
                                                    ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }
            float a, b, c;
            float p_b0, p_b1, p_b2, p_a0, p_a1;
            float TAU = 3.141592653589793f;
            a = 1.0f;
            TAU *= 2.0f;
            b = (float)(TAU * (freq / sample_rate));
            c = (float)(Math.Exp(-b));
            p_b0 = a * (1.0f - c) * 1.0f;
            p_b1 = 0.0f;
            p_b2 = 0.0f;
            p_a0 = -1.0f * c;
            p_a1 = 0.0f;
            p.b[0] = p_b0;
            p.b[1] = p_b1;
            p.b[2] = p_b2;
            p.a[0] = p_a0;
            p.a[1] = p_a1;
            Console.WriteLine($"a0 = {p.a[0].ToString()}" +
                              $"\ta1 = {p.a[1].ToString()}" +
                              $"\tb0 = {p.b[0].ToString()}" +
                              $"\tb1 = {p.b[1].ToString()}" +
                              $"\tb2 = {p.b[2].ToString()}");
        }

        /// <summary>
        /// Squares the one-pole lowpass, which equals two identical sections in cascade. The
        /// numerator becomes b0 squared; b1 and b2 stay 0 because the first-order b1 is 0. The
        /// denominator becomes 1 + 2*a0 z^-1 + a0^2 z^-2. Example: freq 1 and sample_rate 100 give
        /// b0 ≈ 0.003709, a0 ≈ -1.8782 and a1 ≈ 0.8819, so b0 / (1 + a0 + a1) ≈ 1.
        /// </summary>
        public void raldaren_biquad_filter_compute_lowpass_2ndord(float freq,
                                                      float sample_rate,
                                                      ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }
            float a, b, c;
            float p_b0, p_b1, p_b2, p_a0, p_a1;
            float TAU = 3.141592653589793f;
            a = 1.0f;
            TAU *= 2.0f;
            b = (float)(TAU * (freq / sample_rate));
            c = (float)(Math.Exp(-b));
            p_b0 = a * (1.0f - c) * 1.0f;
            p_b1 = 0.0f;
            p_b2 = 0.0f;
            p_a0 = -1.0f * c;
            p_a1 = 0.0f;
            // Expands (b0 + b1 z^-1)^2 and (1 + a0 z^-1)^2. The order of assignments matters: b2
            // and a1 are computed before b1, b0 and a0 are overwritten, and b1 is computed before
            // b0 is overwritten, so each line still reads first-order values.
            p_b2 = p_b1 * p_b1;
            p_b1 = 2.0f * p_b0 * p_b1;
            p_b0 = p_b0 * p_b0;
            p_a1 = p_a0 * p_a0;
            p_a0 = 2.0f * p_a0;
            p.b[0] = p_b0;
            p.b[1] = p_b1;
            p.b[2] = p_b2;
            p.a[0] = p_a0;
            p.a[1] = p_a1;
            Console.WriteLine($"a0 = {p.a[0].ToString()}" +
                              $"\ta1 = {p.a[1].ToString()}" +
                              $"\tb0 = {p.b[0].ToString()}" +
                              $"\tb1 = {p.b[1].ToString()}" +
                              $"\tb2 = {p.b[2].ToString()}");
        }

        /// <summary>
        /// Squares the one-pole highpass the same way, giving b0 = ((1+c)/2)^2, b1 = -2*b0, b2 =
        /// b0, a0 = -2c and a1 = c^2. Because b0 + b1 + b2 = 0, DC is removed. Example: freq 1 and
        /// sample_rate 100 give b0 ≈ 0.9400, b1 ≈ -1.8801, b2 ≈ 0.9400, a0 ≈ -1.8782 and a1 ≈
        /// 0.8819.
        /// </summary>
        public void raldaren_biquad_filter_compute_highpass_2ndord(float freq,
                                                       float sample_rate,
                                                       ref raldaren_biquad_filter_param p)
        {
            if (p == null)
            {
                p = new raldaren_biquad_filter_param();
            }

            float a, b, c, d;
            float p_b0, p_b1, p_b2, p_a0, p_a1;

            /* Temporary variables */

            float TAU = 3.141592653589793f;
            a = 1.0f;
            TAU *= 2.0f;
            b = (float)(TAU * (freq / sample_rate));
            c = (float)Math.Exp(-b);
            d = ((1.0f + c) / (2.0f * c)) * a;
            p_b0 = d * c;
            p_b1 = -d * c;
            p_b2 = 0.0f;
            p_a0 = -c;
            p_a1 = 0.0f;
            p_b2 = p_b1 * p_b1;
            p_b1 = 2.0f * p_b0 * p_b1;
            p_b0 = p_b0 * p_b0;
            p_a1 = p_a0 * p_a0;
            p_a0 = 2.0f * p_a0;
            p.b[0] = p_b0;
            p.b[1] = p_b1;
            p.b[2] = p_b2;
            p.a[0] = p_a0;
            p.a[1] = p_a1;
            Console.WriteLine($"a0 = {p.a[0].ToString()}" +
                              $"\ta1 = {p.a[1].ToString()}" +
                              $"\tb0 = {p.b[0].ToString()}" +
                              $"\tb1 = {p.b[1].ToString()}" +
                              $"\tb2 = {p.b[2].ToString()}");
        }

        /// <summary>
        /// One transposed direct form II step. The output is b0*x plus the first delay value, and
        /// both delay values are then updated from x and that output, giving (b0 + b1 z^-1 + b2
        /// z^-2) / (1 + a0 z^-1 + a1 z^-2). s and p must not be null. Example with the one-pole
        /// lowpass above and zeroed state: x = 100 gives y ≈ 6.09 and state[0] ≈ 5.72, so a second
        /// x = 100 gives ≈ 11.81.
        /// </summary>
        public float raldaren_biquad_filter_process(int x,
                                        ref raldaren_biquad_filter_state s,
                                        ref raldaren_biquad_filter_param p)
        {
            float y;
            y = (float)(p.b[0] * x + s.state[0]);
            s.state[0] = (float)(p.b[1] * x - p.a[0] * y + s.state[1]);
            s.state[1] = (float)(p.b[2] * x - p.a[1] * y);

            return y;
        }
        /// <summary>
        /// Performs the same step as raldaren_biquad_filter_process, then shifts the output history
        /// so that y_prev[0] is this output and y_prev[1] the one before it. A later reset with
        /// mode 3 extrapolates from that history.
        /// </summary>
        public float raldaren_biquad_filter_process_trailing_buffer(int x,
                                                        ref raldaren_biquad_filter_state s,
                                                        ref raldaren_biquad_filter_param p)
        {
            float y;
            y = (float)(p.b[0] * x + s.state[0]);
            s.state[0] = (float)(p.b[1] * x - p.a[0] * y + s.state[1]);
            s.state[1] = (float)(p.b[2] * x - p.a[1] * y);

            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = y;

            return y;
        }

        /// <summary>
        /// Emits a linear extrapolation of the last two outputs instead of filtering x. It then
        /// shifts the history and presets the delay values so the section carries on from there.
        /// After a reset with mode 1 or 2 the history is zero, so the first output is 0. The
        /// delegate then moves to raldaren_biquad_filter_process when y_trailing_buffer_flag is 0,
        /// otherwise to the trailing-buffer step.
        /// </summary>
        public float raldaren_biquad_filter_prime(int x,
                                      ref raldaren_biquad_filter_state s,
                                      ref raldaren_biquad_filter_param p)
        {
            float y_now;
            // Example: y_prev [5, 3] gives 7 and leaves the history as [7, 5]. state[0] then
            // becomes 9 - b0*x, so a next step with the same x yields 9, continuing the rise of 2
            // per sample.
            y_now = 2.0f * s.y_prev[0] - s.y_prev[1];


            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = y_now;

            s.state[0] = -(p.b[0] * x) + 2.0f * y_now - s.y_prev[1];

            // Builds the second delay value from b0 + b1, the first feedback term and the
            // extrapolated trend. The next step reads it when it updates state[0].
            s.state[1] = -((p.b[0] + p.b[1]) * x) + p.a[0] * (2.0f * y_now - s.y_prev[1]) + 2.0f * (y_now - s.y_prev[1]) + y_now;
            if (s.y_trailing_buffer_flag == 0)
                s.filter = raldaren_biquad_filter_process;
            else
                s.filter = raldaren_biquad_filter_process_trailing_buffer;

            return y_now;
        }

        /// <summary>
        /// Runs a normal step if the state's delegate equals this instance's
        /// raldaren_biquad_filter_process, and a priming step otherwise. Delegate equality requires
        /// the same method and the same target object, so a delegate set through another
        /// raldaren_BiquadFilter instance, or the trailing-buffer step, leads to priming.
        /// </summary>
        public float frontend_biquad_stage_prime(int x,
                                         ref raldaren_biquad_filter_state s,
                                         ref raldaren_biquad_filter_param p)
        {
            if (s.filter == raldaren_biquad_filter_process)
                return raldaren_biquad_filter_process(x, ref s, ref p);
            else
                return raldaren_biquad_filter_prime(x, ref s, ref p);
        }

        /// <summary>
        /// Counterpart for states reset with mode 2: runs the trailing-buffer step once the
        /// delegate equals this instance's raldaren_biquad_filter_process_trailing_buffer, and
        /// primes otherwise.
        /// </summary>
        public float frontend_biquad_stage_prime_2samples(int x,
                                                   ref raldaren_biquad_filter_state s,
                                                   ref raldaren_biquad_filter_param p)
        {
            if (s.filter == raldaren_biquad_filter_process_trailing_buffer)
                return raldaren_biquad_filter_process_trailing_buffer(x, ref s, ref p);
            else
                return raldaren_biquad_filter_prime(x, ref s, ref p);
        }
    }

    /// <summary>
    /// Mutable per-section state. state holds the two delay values, y_prev the last two outputs
    /// with index 0 the newest, and filter the step that reset and prime switch between.
    /// </summary>
    public class raldaren_biquad_filter_state
    {
        /// <summary>
        /// Has the same signature as the process, trailing-buffer and prime methods, so any of them
        /// can be stored in filter.
        /// </summary>
        public delegate float filterPtr(int x,
                                    ref raldaren_biquad_filter_state s,
                                    ref raldaren_biquad_filter_param p);
        public filterPtr filter;

        /// <summary>
        /// Initial step of a new state; it returns 0 until raldaren_biquad_filter_reset assigns
        /// another step.
        /// </summary>
        private float filter_cb(int x,
                          ref raldaren_biquad_filter_state s,
                          ref raldaren_biquad_filter_param p)
        {
            return 0.0f;

        }
        public float[] state { get; set; }

        public float[] y_prev { get; set; }

        /// <summary>
        /// Set to 0 or 1 by reset modes 1 and 2; prime reads it to choose the step that follows.
        /// </summary>
        public ushort y_trailing_buffer_flag { get; set; }

        public raldaren_biquad_filter_state()
        {
            state = new float[2];
            y_prev = new float[2];
            y_trailing_buffer_flag = 0;
            filter = filter_cb;
        }
    }
    /// <summary>
    /// Coefficient set. a holds the feedback terms for z^-1 and z^-2 with the leading 1 omitted,
    /// and b holds the three feedforward terms. All of them start at zero.
    /// </summary>
    public class raldaren_biquad_filter_param
    {
        public float[] a { get; set; }
        public float[] b { get; set; }
        public raldaren_biquad_filter_param()
        {
            a = new float[2];
            b = new float[3];
        }
    }
}

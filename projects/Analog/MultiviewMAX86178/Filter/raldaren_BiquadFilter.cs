/*
 * Computes coefficients for first- and second-order high-pass and low-pass IIR sections from a
 * cutoff frequency and sample rate, then filters integer samples through them one at a time. A
 * raldaren_biquad_filter_param holds the coefficients and a raldaren_biquad_filter_state holds the
 * delay registers, the last two outputs and the current mode. The order of use is: a compute
 * method fills the param, raldaren_biquad_filter_reset clears the state and picks either priming
 * or plain processing, and the two frontend methods run each sample. A priming step extrapolates
 * the next output from the two stored outputs, loads the delay registers to match, and switches
 * the state to plain or trailing-buffer processing. CreateFilter and CreateFilterLog only allocate
 * the containers that hold these objects.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Forms;

namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// Holds a plain set of filter objects, built by CreateFilter, and a _log set, built by
    /// CreateFilterLog. Each set has single hpf/lpf objects and per-channel arrays. The filtering
    /// methods work only on the state and param passed to them and read none of these fields except
    /// M_PI.
    /// </summary>
    public class raldaren_BiquadFilter
    {
        /// <summary>
        /// Float copy of pi, so 2*pi*freq/sample_rate is formed in float before Math.Exp.
        /// </summary>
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
        /// Each array is created with 12 slots that start null. Passing an element by ref to
        /// raldaren_biquad_filter_reset or a compute method creates the object in that slot.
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
        /// Replaces the plain set with fresh objects, dropping any earlier filter state, and leaves
        /// the _log set untouched. Array slots must be filled through reset and compute before a
        /// frontend method receives them, since the process code dereferences s and p directly.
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
        /// Same allocation as CreateFilter, but for the _log fields only; the plain set is left as
        /// it is.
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

        public void raldaren_biquad_filter_reset(ref raldaren_biquad_filter_state s, uint prime)
        {
            // The ref parameter lets a null array slot receive a new state object here.
            if (s == null)
                s = new raldaren_biquad_filter_state();

            // Clears the transposed direct-form delay registers, so no output from earlier input
            // carries over.
            s.state[0] = 0f;
            s.state[1] = 0f;
            //  keeping track of trailing buffer
            switch (prime)
            {
                // Past outputs are zeroed, so the first prime step extrapolates to 0 and outputs
                // 0. Flag 0 then moves the state to plain processing.
                case 1:
                    //  priming the filter required
                    s.y_prev[0] = 0f;
                    s.y_prev[1] = 0f;
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_prime);
                    s.y_trailing_buffer_flag = 0;
                    break;
                // Like case 1, but flag 1 makes the prime step move to trailing-buffer processing,
                // which keeps recording outputs for a later re-prime.
                case 2:
                    //  priming the filter required
                    s.y_prev[0] = 0f;
                    s.y_prev[1] = 0f;
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_prime);
                    s.y_trailing_buffer_flag = 1;
                    break;
                // Keeps y_prev and the flag, so the prime step extrapolates from the last two
                // recorded outputs and then returns to whichever mode the flag selects.
                case 3:
                    // priming the filter enabled
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_prime);
                    break;
                // Any other value, including 0, skips priming.
                default:
                    // no priming required, assign it to process function
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process);
                    break;
            }
        }

        /// <summary>
        /// The pole is exp = e^(-2*pi*freq/sample_rate); b0 = (1+exp)/2, b1 = -b0, a0 = -exp. With
        /// freq 1 and sample_rate 25, exp ≈ 0.7778, giving b0 ≈ 0.8889, b1 ≈ -0.8889 and a0 ≈
        /// -0.7778.
        /// </summary>
        public void raldaren_biquad_filter_compute_highpass_1stord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();

            float alpha = 1, exp;
            float c;

            exp = (float)Math.Exp(-(2.0f * M_PI * (freq / sample_rate)));
            // c makes b0 equal (1+exp)/2, which gives a gain of 1 at half the sample rate: (b0 -
            // b1)/(1 - a0) = (1+exp)/(1+exp). Because b0 + b1 = 0, the gain at DC is 0.
            c = ((1.0f + exp) / (2.0f * exp)) * alpha;
            p.b[0] = c * exp;
            p.b[1] = -c * exp;
            p.b[2] = 0;

            p.a[0] = -(exp);
            p.a[1] = 0;
            // The printed labels follow the param arrays: a0 and a1 are p.a[0..1], and b0 to b2
            // are p.b[0..2].
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        /// <summary>
        /// The local names do not match the array slots. Locals a0, a1 and b0 go into p.b, and
        /// locals b1 and b2 go into p.a, so the print lists p.a and then p.b like the other
        /// methods. Result: p.b = [1-exp, 0, 0] and p.a = [-exp, 0], giving a DC gain of
        /// (1-exp)/(1-exp) = 1. For exp ≈ 0.7778, p.b[0] ≈ 0.2222.
        /// </summary>
        public void raldaren_biquad_filter_compute_lowpass_1stord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();

            float alpha = 1;
            float exp;
            float a0 = 0.0f;
            float a1 = 0.0f;
            float b0 = 0.0f;
            float b1 = 0.0f;
            float b2 = 0.0f;

            exp = (float)Math.Exp(-(2.0f * M_PI * (freq / sample_rate)));

            a0 = alpha * (1 - exp) * 1;
            b1 = 0.0f;
            b2 = 0.0f;
            b1 = -1 * (exp);
            b2 = 0.0f;

            p.b[0] = a0;
            p.b[1] = a1;
            p.b[2] = b0;

            p.a[0] = b1;
            p.a[1] = b2;
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", b1.ToString(), b2.ToString(), a0.ToString(), a1.ToString(), b0.ToString());
        }

        /// <summary>
        /// Builds the square of the first-order high-pass section. The numerator (a0 + a1 z^-1)^2
        /// expands to a0², 2·a0·a1 and a1², and the denominator (1 + b1 z^-1)^2 expands to 1, 2·b1
        /// and b1².
        /// </summary>
        public void raldaren_biquad_filter_compute_highpass_2ndord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();

            float a0, a1, a2, b1, b2, c;
            float alpha = 1;
            float exp;

            exp = (float)Math.Exp(-(2.0f * M_PI * (freq / sample_rate)));
            c = ((1.0f + exp) / (2.0f * exp)) * alpha;

            a0 = c * exp;
            a1 = -c * exp;
            a2 = 0;

            b1 = -(exp);
            b2 = 0;

            // The order matters. a2 is taken from a1 before a1 is overwritten, a1 uses a0 before
            // a0 is squared, and b2 is taken before b1 is doubled. For exp ≈ 0.7778, p.b ≈
            // [0.7901, -1.5802, 0.7901] and p.a ≈ [-1.5556, 0.6049].
            a2 = a1 * a1;
            a1 = 2.0f * a0 * a1;
            a0 = a0 * a0;

            b2 = b1 * b1;
            b1 = 2 * b1;

            p.b[0] = a0;
            p.b[1] = a1;
            p.b[2] = a2;
            p.a[0] = b1;
            p.a[1] = b2;
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        /// <summary>
        /// a1 stays 0 throughout, so b0 and the new a1 are also 0. The result is p.b = [(1-exp)²,
        /// 0, 0] and p.a = [-2·exp, exp²], the square of the first-order low-pass. For exp ≈
        /// 0.7778, p.b[0] ≈ 0.0494 and p.a ≈ [-1.5556, 0.6049].
        /// </summary>
        public void raldaren_biquad_filter_compute_lowpass_2ndord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();

            float alpha = 1;
            float exp;
            float a0 = 0.0f;
            float a1 = 0.0f;
            float b0 = 0.0f;
            float b1 = 0.0f;
            float b2 = 0.0f;

            exp = (float)Math.Exp(-(2.0f * M_PI * (freq / sample_rate)));

            a0 = alpha * (1 - exp) * 1;
            b1 = 0.0f;
            b2 = 0.0f;
            b1 = -1 * (exp);
            b2 = 0.0f;
            b0 = a1 * a1;
            a1 = 2.0f * a0 * a1;
            a0 = a0 * a0;

            b2 = b1 * b1;
            b1 = 2 * b1;

            p.b[0] = a0;
            p.b[1] = a1;
            p.b[2] = b0;

            p.a[0] = b1;
            p.a[1] = b2;
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        /// <summary>
        /// Transposed direct form II, giving y[n] = b0·x[n] + b1·x[n-1] + b2·x[n-2] - a0·y[n-1] -
        /// a1·y[n-2]. The integer input is promoted to float.
        /// </summary>
        public float raldaren_biquad_filter_process(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            float vn;

            /* calculate vn */
            vn = (p.b[0] * x) + (s.state[0]);
            // state[0] is read into vn before it is overwritten, and state[1] is folded into the
            // new state[0] before it is replaced. Reordering these lines changes the output.
            s.state[0] = (p.b[1] * x) - (p.a[0] * vn) + s.state[1];
            s.state[1] = (p.b[2] * x) - (p.a[1] * vn);

            return vn;
        }

        /// <summary>
        /// Same arithmetic as raldaren_biquad_filter_process. It also shifts each output into
        /// y_prev, newest at index 0, so a later prime step can extrapolate from the last two
        /// outputs.
        /// </summary>
        public float raldaren_biquad_filter_process_trailing_buffer(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            float vn;

            /* calculate vn */
            vn = (float)((p.b[0] * x) + (s.state[0]));
            s.state[0] = (p.b[1] * x) - (p.a[0] * vn) + s.state[1];
            s.state[1] = (p.b[2] * x) - (p.a[1] * vn);

            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = vn;

            return vn;
        }

        /// <summary>
        /// Outputs one extrapolated sample in place of filtering x, then loads the delay registers
        /// so that later processing continues from that point. With the first-order high-pass
        /// above, reset with prime 1 and a constant input of 1000, this step outputs 0 and sets
        /// state[0] to -888.9 and state[1] to 0. Each later process call then returns 888.9 - 888.9
        /// = 0, where an unprimed filter would first output 888.9.
        /// </summary>
        public float raldaren_biquad_filter_prime(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            float yn;
            float prev_prev_temp;

            /* store 2 past outputs */
            prev_prev_temp = s.y_prev[0];
            // Linear extrapolation. With y_prev = [10, 8], yn becomes 12 and y_prev becomes [12,
            // 10].
            s.y_prev[0] = 2 * s.y_prev[0] - s.y_prev[1];
            s.y_prev[1] = prev_prev_temp;
            yn = s.y_prev[0];
            // 2·yn - y_prev[1] is the next point on the same line, 14 in that example. It seeds
            // state[0], and together with the matching state[1], it continues that trend.
            s.state[0] = -(p.b[0] * x) + (2 * yn - s.y_prev[1]);
            s.state[1] = -((p.b[0] + p.b[1]) * x) + p.a[0] * (2 * yn - s.y_prev[1]) + (2 * (yn - s.y_prev[1]) + yn);

            // Priming lasts a single sample. After it, the flag set by reset chooses plain or
            // trailing-buffer processing.
            if (s.y_trailing_buffer_flag == 0)
            {
                s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process);
            }
            else
            {
                s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process_trailing_buffer);
            }

            return yn;
        }

        /// <summary>
        /// Delegate equality compares both method and target, so this matches only when s.filter is
        /// this instance's raldaren_biquad_filter_process. Any other value, including the filter_cb
        /// default and the trailing-buffer method, runs a prime step, which then reassigns
        /// s.filter.
        /// </summary>
        public float frontend_biquad_stage_prime(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            if (s.filter == (new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process)))
            {
                return (raldaren_biquad_filter_process(x, ref s, ref p));
            }
            else
            {
                return (raldaren_biquad_filter_prime(x, ref s, ref p));
            }
        }

        /// <summary>
        /// A typical sequence is reset with prime 2, then a first call that primes from zeros,
        /// outputs 0 and switches to the trailing buffer. Later calls record their outputs, and
        /// reset with prime 3 re-primes from those outputs. A state in any other mode is primed
        /// here.
        /// </summary>
        public float frontend_biquad_stage_prime_2samples(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            if (s.filter == (new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process_trailing_buffer)))
            {
                return (raldaren_biquad_filter_process_trailing_buffer(x, ref s, ref p));
            }
            else
            {
                return (raldaren_biquad_filter_prime(x, ref s, ref p));
            }
        }
    }

    /// <summary>
    /// Per-filter runtime data: two delay registers, the two most recent outputs, the
    /// trailing-buffer flag and the current mode. The frontend methods compare the mode against
    /// known methods rather than invoking it.
    /// </summary>
    public class raldaren_biquad_filter_state
    {
        public delegate float filterPtr(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p);
        public float[] state { get; set; }
        public float[] y_prev { get; set; }
        public UInt16 y_trailing_buffer_flag { get; set; }
        public filterPtr filter;

        public raldaren_biquad_filter_state()
        {
            state = new float[2];
            y_prev = new float[2];
            y_trailing_buffer_flag = 0;

            // Starting at filter_cb means a state that was never reset fails both frontend
            // equality tests, so its first frontend call primes with zeroed y_prev and outputs 0.
            filter = new filterPtr(filter_cb);
        }

        /// <summary>
        /// Returns 0 for any input.
        /// </summary>
        private float filter_cb(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// The process code subtracts the a terms, so the denominator is 1 + a[0]·z^-1 + a[1]·z^-2 and
    /// the numerator is b[0] + b[1]·z^-1 + b[2]·z^-2. First-order sections leave b[2] and a[1] at
    /// 0.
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

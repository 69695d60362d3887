/*
 * Builds and runs second-order IIR sections in transposed direct form II, with float coefficients
 * derived from one pole at exp(-2π·freq/sample_rate). A raldaren_biquad_filter_param holds the
 * coefficients. A raldaren_biquad_filter_state holds the two delay values, the last two outputs
 * and a filterPtr delegate that picks the next processing routine. raldaren_biquad_filter_reset
 * clears a state and points that delegate either at raldaren_biquad_filter_process or at
 * raldaren_biquad_filter_prime, which runs once, seeds the delays and then rebinds the delegate. A
 * compute method must fill a param before processing, since the process routines read p.b and p.a
 * directly.
 */
using System;
using System.Windows.Controls;

namespace PPGMAX86178.Filter
{
    // BiQuad Filter state. Only 2 State Variables per Filter used
    public class raldaren_biquad_filter_state
    {
        public float[] state { get; set; }
        /// <summary>
        /// The two most recent outputs, newest at index 0; the trailing-buffer routine and priming
        /// write them, and priming reads them to extrapolate.
        /// </summary>
        public float[] y_prev { get; set; }
        /// <summary>
        /// Picks the routine that priming switches to: 0 selects raldaren_biquad_filter_process,
        /// and any other value selects raldaren_biquad_filter_process_trailing_buffer.
        /// </summary>
        public UInt16 y_trailing_buffer_flag { get; set; }
        public delegate float filterPtr(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p);
        /// <summary>
        /// Priming rebinds this delegate, so two calls in a row through it can run two different
        /// routines.
        /// </summary>
        public filterPtr filter;

        public raldaren_biquad_filter_state()
        {
            state = new float[2];
            y_prev = new float[2];
            y_trailing_buffer_flag = 0;
            // The default callback returns 0, so a state must go through raldaren_biquad_filter_reset
            // before its filter delegate gives output.
            filter = new filterPtr(filter_cb);
        }

        private float filter_cb(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Coefficients of one section for H(z) = (b[0] + b[1]z⁻¹ + b[2]z⁻²) / (1 + a[0]z⁻¹ + a[1]z⁻²);
    /// the leading 1 of the denominator is implied, and each a term keeps the sign it has there.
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


    // Functionality to create Filters. Functionality to compute coefficients have also been added
    public class raldaren_BiquadFilter
    {
        float M_PI = (float)3.14159265;
       
        /// <summary>
        /// CreateFilter allocates the _hpf and _lpf pairs, and CreateFilterLog allocates the _log
        /// pairs.
        /// </summary>
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_hpf;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_hpf;

        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_lpf;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_lpf;

        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_hpf_log;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_hpf_log;

        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t_lpf_log;
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t_lpf_log;

        /// <summary>
        /// Banks of 12 slots each; the Create methods allocate only the arrays, so each element
        /// stays null until a reset or compute call fills it through its ref argument.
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
        /// Replaces the non-log pairs and banks with new objects, dropping any history and
        /// coefficients held there; the _log fields are left as they are.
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
        /// Does the same for the fields ending in _log, so each set can be rebuilt without touching
        /// the other.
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
        /// Zeroes the delays and picks the next routine from prime. A value of 1 or 2 clears y_prev
        /// and arms priming with the trailing flag at 0 or 1. A value of 3 arms priming but keeps
        /// y_prev and the flag, so the first primed output extrapolates from earlier outputs. Any
        /// other value, including 0, goes straight to raldaren_biquad_filter_process.
        /// </summary>
        public void raldaren_biquad_filter_reset(ref raldaren_biquad_filter_state s, uint prime)
        {
            // s is passed by ref, so a null bank element passed as bank[i] is replaced in the
            // array itself.
            if(s == null)
                s = new raldaren_biquad_filter_state();
            s.state[0] = 0;
            s.state[1] = 0;
            switch (prime)
            {
                case 1:
                    s.y_prev[0] = 0;
                    s.y_prev[1] = 0;
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_prime);
                    s.y_trailing_buffer_flag = 0;
                    break;

                case 2:
                    s.y_prev[0] = 0;
                    s.y_prev[1] = 0;
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_prime);
                    s.y_trailing_buffer_flag = 1;
                    break;

                case 3:
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_prime);
                    break;

                default:
                    s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process);
                    break;
            }
            
        }

        /// <summary>
        /// Fills p with a first-order high-pass: b = {(1+pole)/2, -(1+pole)/2, 0} and a = {-pole,
        /// 0}, which gives gain 0 at DC and 1 at half the sample rate. For freq 1 and sample_rate
        /// 100, pole = exp(-0.0628) ≈ 0.939, so b[0] ≈ 0.9695, b[1] ≈ -0.9695 and a[0] ≈ -0.939. A
        /// null p is replaced, and the caller's variable receives the new object.
        /// </summary>
        public void raldaren_biquad_filter_compute_highpass_1stord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();

            float gain = 1.0f;
            // A freq of 0 gives pole 1, so b = {1, -1, 0}. A sample_rate of 0 with a positive freq
            // gives pole 0; norm_fac is then infinite and b[0] and b[1] become NaN.
            float pole = (float)Math.Exp(-(2 * M_PI * ((freq / sample_rate))));

            float norm_fac = (1 + pole) / (2 * pole);

            float tmp = (norm_fac) * (gain);
            p.b[0] = tmp * pole;
            p.b[1] = (-tmp) * (pole);
            p.b[2] = 0;
            p.a[0] = (-pole);
            p.a[1] = 0;

            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        /// <summary>
        /// Fills p with y[n] = (1-pole)x[n] + pole·y[n-1], which has unit gain at DC. For freq 1
        /// and sample_rate 100, b[0] ≈ 0.061 and a[0] ≈ -0.939, and 0.061/(1-0.939) ≈ 1.
        /// </summary>
        public void raldaren_biquad_filter_compute_lowpass_1stord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();

            float gain = 1.0f;
            float RC = 1;
            float pole = (float)Math.Exp(-(2 * M_PI * ((freq / sample_rate))));

            float tmp = gain * (1 - pole) * RC;
            // The local names do not match where the values land: a2 holds -pole and goes to
            // p.a[0], while a1, b1 and b2 are zeros written to p.b[1], p.a[1] and p.b[2].
            float a1 = 0;
            float b2 = 0;
            float a2 = -1 * pole;
            float b1 = 0;

            p.b[0] = tmp;
            p.b[1] = a1;
            p.b[2] = b2;
            p.a[0] = a2;
            p.a[1] = b1;

            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", a2.ToString(), b1.ToString(), tmp.ToString(), a1.ToString(), b2.ToString());
        }

        /// <summary>
        /// Squares the first-order high-pass, giving two identical sections in one: numerator (b0 +
        /// b1z⁻¹)² and denominator (1 + a0z⁻¹)². For freq 1 and sample_rate 100 this gives b ≈
        /// {0.940, -1.880, 0.940} and a ≈ {-1.878, 0.882}.
        /// </summary>
        public void raldaren_biquad_filter_compute_highpass_2ndord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();
            float tmp, b0, b1, b2, a0, a1;
            b0 = 0; b1 = 0; b2 = 0; a0 = 0; a1 = 0;
            float gain = 1.0f;
            float pole = (float)Math.Exp(-(2 * M_PI * ((freq / sample_rate))));
            float norm_fac = (1 + pole) / (2 * pole);
            tmp = (norm_fac) * (gain);
            b0 = tmp * (pole);
            b1 = (-tmp) * (pole);
            b2 = 0;
            a0 = -(pole);
            a1 = 0;

            // The order matters here: b2 takes 2·b0·b1 before b1 and b0 are squared, and a1 takes
            // a0² before a0 is doubled.
            b2 = (2 * b0 * b1);
            b1 = b1 * b1;
            b0 = b0 * b0;

            a1 = a0 * a0;
            a0 = 2 * a0;

            // The cross term in the local b2 goes to p.b[1] and the squared b1 goes to p.b[2],
            // which puts the coefficients in z⁻¹ order.
            p.b[0] = b0;
            p.b[1] = b2;
            p.b[2] = b1;
            p.a[0] = a0;
            p.a[1] = a1;
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        /// <summary>
        /// Squares the first-order low-pass: the numerator is just (1-pole)² and the denominator is
        /// (1 - pole·z⁻¹)². For freq 1 and sample_rate 100, b[0] ≈ 0.00371 and a ≈ {-1.878, 0.882},
        /// so the DC gain b[0]/(1+a[0]+a[1]) stays at 1.
        /// </summary>
        public void raldaren_biquad_filter_compute_lowpass_2ndord(float freq, float sample_rate, ref raldaren_biquad_filter_param p)
        {
            if (p == null)
                p = new raldaren_biquad_filter_param();
            float tmp, b0, b1, b2, a0, a1;
            b0 = 0; b1 = 0; b2 = 0; a0 = 0; a1 = 0;

            float gain = 1.0f;
            float RC = 1;
            float pole = (float)Math.Exp(-(2 * M_PI * ((freq / sample_rate))));
            tmp = gain * (1 - pole) * RC;
            b0 = 0;
            b1 = 0;
            b2 = 0;
            a0 = -1 * pole;
            a1 = 0;
            // b0 is still 0 here, so b1 and b2 come out 0 and only b[0] = tmp² is nonzero.
            b1 = b0 * b0;
            b2 = 2 * tmp * b0;
            b0 = tmp * tmp;

            a1 = a0 * a0;
            a0 = 2 * a0;
            p.b[0] = b0;
            p.b[1] = b2;
            p.b[2] = b1;
            p.a[0] = a0;
            p.a[1] = a1;
            Console.WriteLine("a0 = {0}\ta1 = {1}\tb0 = {2}\tb1 = {3}\tb2 = {4}", p.a[0].ToString(), p.a[1].ToString(), p.b[0].ToString(), p.b[1].ToString(), p.b[2].ToString());
        }

        /// <summary>
        /// One step of the section: y = b[0]x + state[0], and then both delays are updated from x
        /// and the new y, with state[1] written last because state[0] reads its old value. Feeding
        /// 100 into a freshly reset first-order low-pass with pole 0.939 returns about 6.09 and
        /// leaves state[0] ≈ 5.72.
        /// </summary>
        public float raldaren_biquad_filter_process(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            float y;
            // Execute the filter
            y = p.b[0] * (x) + (s.state[0]);

            // Reset the delays
            s.state[0] = (p.b[1] * x) - (p.a[0] * y) + s.state[1];
            s.state[1] = (p.b[2] * x) - (p.a[1] * y);

            // Return the output
            return y;
        }

        /// <summary>
        /// Uses the same arithmetic as raldaren_biquad_filter_process and also shifts each output
        /// into y_prev, where priming after a reset with prime 3 reads it.
        /// </summary>
        public float raldaren_biquad_filter_process_trailing_buffer(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            float d;

            d = ((p.b[0] * x) + (s.state[0]));

            s.state[0] = (p.b[1] * x) - (p.a[0] * d) + s.state[1];

            s.state[1] = (p.b[2] * x) - (p.a[1] * d);

            //Shift Y values appropriately in y_prev
            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = d;

            return d;

        }

        /// <summary>
        /// Runs once after a priming reset. It returns the linear extrapolation 2·y_prev[0] -
        /// y_prev[1], stores that value as the newest output, seeds both delays from it and from x,
        /// and then rebinds s.filter by y_trailing_buffer_flag. After a reset with prime 1 or 2,
        /// y_prev is zero, so it returns 0 and sets state[0] = -b[0]x and state[1] = -(b[0]+b[1])x.
        /// For x = 100, a following process call with the same input returns b[0]·100 - b[0]·100 =
        /// 0.
        /// </summary>
        public float raldaren_biquad_filter_prime(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            float ret;

            ret = (2 * s.y_prev[0]) - s.y_prev[1];

            s.y_prev[1] = s.y_prev[0];
            s.y_prev[0] = ret;

            s.state[0] = -(p.b[0] * x) + ((2 * s.y_prev[0]) - s.y_prev[1]);
            s.state[1] = -((p.b[0] + p.b[1]) * x) + (p.a[0] * (2 * s.y_prev[0] - s.y_prev[1])) + (2 * (s.y_prev[0] - s.y_prev[1]) + s.y_prev[0]);

            if (s.y_trailing_buffer_flag == 0)
            {
                s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process);
            }
            else
            {
                s.filter = new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process_trailing_buffer);
            }
            return ret;
        }

        /// <summary>
        /// Does not call s.filter. Delegate equality compares target and method, so the test holds
        /// only when s.filter is raldaren_biquad_filter_process bound to this same object. Any
        /// other binding, including the trailing-buffer routine, goes to
        /// raldaren_biquad_filter_prime.
        /// </summary>
        public float frontend_biquad_stage_prime(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            if (s.filter == new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process))
            {
                return raldaren_biquad_filter_process((int)x, ref s, ref p);
            }
            else
            {
                return raldaren_biquad_filter_prime((int)x, ref s, ref p);
            }
        }

        /// <summary>
        /// Processes through the trailing-buffer routine once s.filter is that routine on this
        /// object, and primes otherwise. A state whose trailing flag is 0 is therefore primed again
        /// on every call.
        /// </summary>
        public float frontend_biquad_stage_prime_2samples(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {

            if (s.filter == new raldaren_biquad_filter_state.filterPtr(raldaren_biquad_filter_process_trailing_buffer))
            {
                return raldaren_biquad_filter_process_trailing_buffer((int)x, ref s, ref p);
            }
            else
            {
                return raldaren_biquad_filter_prime((int)x, ref s, ref p);
            }
        }

    }
}

/*
 * Passes biquad filter work to a native library through platform invoke, using nested structs that
 * fix the unmanaged layout of the coefficients and the per-stream state. The Compute wrappers fill
 * a param struct and FilterReset fills a state struct. Both are then passed by reference to the
 * processing and priming wrappers, one input sample per call. Every wrapper catches any exception
 * from its call and writes the message to the console. Wrappers that return a value return zero in
 * that case, so a missing library or entry point shows up as zero output rather than a thrown
 * error.
 */
using System;
using System.Runtime.InteropServices;

namespace BiQuadFilter
{
    public class BiQuad
    {
        /// <summary>
        /// Nothing is set up here. The field initializers create structs whose arrays are still
        /// null, and CreateFilter allocates them.
        /// </summary>
        public BiQuad()
        {
        }

		///Return Type: HWND->HWND__*
		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// Sequential layout keeps the declared order, so the unmanaged copy is two 32-bit a values
        /// followed by three 32-bit b values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct raldaren_biquad_filter_param
        {
            /// <summary>
            /// ByValArray places exactly SizeConst elements inline in the unmanaged struct rather
            /// than a pointer; CreateFilter allocates managed arrays of these lengths.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] a;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public int[] b;
        }

        /// <summary>
        /// The signature of the per-sample callback kept in the state struct; as a delegate field
        /// it is marshaled as an unmanaged function pointer.
        /// </summary>
        public delegate int filterPtr(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p);
        /// <summary>
        /// Unmanaged layout in order: two 64-bit accumulators, two 32-bit previous outputs, a
        /// one-byte flag, then the callback pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct raldaren_biquad_filter_state
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public long[] state;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] y_prev;
            /// <summary>
            /// A single byte here, unlike the ushort flag of the managed state class.
            /// </summary>
            public byte y_trailing_buffer_flag;
            public filterPtr filter;
        }

        /// <summary>
        /// Replaces both public structs with fresh ones and sizes their arrays to the SizeConst
        /// lengths (2 and 3 for a and b, 2 each for state and y_prev). It also clears the flag and
        /// points the callback at filterCB. Calling it again discards any coefficients or history
        /// held before.
        /// </summary>
        public void CreateFilter()
        {
            raldaren_biquad_filter_param_ptr_t = new raldaren_biquad_filter_param();
            raldaren_biquad_filter_state_ptr_t = new raldaren_biquad_filter_state();
            raldaren_biquad_filter_param_ptr_t.a = new int[2];
            raldaren_biquad_filter_param_ptr_t.b = new int[3];
            raldaren_biquad_filter_state_ptr_t.state = new long[2];
            raldaren_biquad_filter_state_ptr_t.y_prev = new int[2];
            raldaren_biquad_filter_state_ptr_t.y_trailing_buffer_flag = 0;
            raldaren_biquad_filter_state_ptr_t.filter = new filterPtr(this.filterCB);
        }

        /// <summary>
        /// Returns 0 for any input and leaves s and p untouched.
        /// </summary>
        public int filterCB(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            return (0);
        }

        //***** Biquad State *******
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t = new raldaren_biquad_filter_state();
        //***** Biquad Filter Coefficient Structure ******
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t = new raldaren_biquad_filter_param();

        //*****************************************************
        //*****************************************************
        //********** BiQuad Filter Implementation *************
        //=====================================================
        //***** Filter Reset *****
        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_Reset")]
        static extern void FilterLib_Reset(ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ushort prime);
        /// <summary>
        /// The parameter has the same name as the instance field and hides it, so only the struct
        /// the caller passes is reset; pass the field by ref to reset this instance's state.
        /// Because the argument is ref, values the native side writes are copied back into the
        /// caller's struct on return. Any exception, such as a missing DLL or entry point, is
        /// printed and swallowed.
        /// </summary>
        public void FilterReset(ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ushort prime)
        {
            try
            {
                FilterLib_Reset(ref raldaren_biquad_filter_state_ptr_t, prime);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return;
        }


        //***** Compute HighPass Coefficients ******
        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_ComputeHighPass_1stOrd")]
        static extern void FilterLib_ComputeHighPass_1stOrd(double freq, double sample_rate, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Unlike the second-order wrappers, freq and sample_rate go through as doubles, matching
        /// this import's declaration.
        /// </summary>
        public void ComputeHighpass_1stord(double freq, double sample_rate, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                FilterLib_ComputeHighPass_1stOrd(freq, sample_rate, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return;
        }


        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_ComputeHighPass_2ndOrd")]
        static extern void FilterLib_ComputeHighPass_2ndOrd(float freq, float sample_rate, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// The native entry point takes floats, so freq and sample_rate are narrowed to single
        /// precision here, keeping about seven significant digits.
        /// </summary>
        public void ComputeHighpass_2ndord(double freq, double sample_rate, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                FilterLib_ComputeHighPass_2ndOrd((float)freq, (float)sample_rate, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return;
        }


        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_ComputeLowPass_2ndOrd")]
        static extern void FilterLib_ComputeLowPass_2ndOrd(float freq, float sample_rate, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Same narrowing to float as the high-pass wrapper. The coefficients land in the struct
        /// the caller passes by ref, not in the same-named field unless that field is what is
        /// passed.
        /// </summary>
        public void ComputeLowpass_2ndord(double freq, double sample_rate, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                FilterLib_ComputeLowPass_2ndOrd((float)freq, (float)sample_rate, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return;
        }


        //***** Filter Procees ******
        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_Process")]
        static extern int FilterLib_Process(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Filters one sample with the caller's state and coefficients and returns the native int
        /// result. The state written back through ref carries history into the next call, so one
        /// stream's samples must go through one state struct in order. On failure the message is
        /// printed and 0 is returned, which cannot be told apart from a real output of 0.
        /// </summary>
        public int FilterProcess(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                return FilterLib_Process(x, ref raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }


        //***** Filter Process with trailing buffer ******
        // to have a raldaren_biquad_stage retain its history from previous calls.
        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_ProcessTrailingBuffer")]
        static extern int FilterLib_ProcessTrailingBuffer(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Same ref and zero-on-failure pattern as FilterProcess, but calls the trailing-buffer
        /// entry point.
        /// </summary>
        public int FilterProcessTrailing_buffer(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                return FilterLib_ProcessTrailingBuffer(x, ref raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }


        //***** Filter Priming ******
        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_Prime")]
        static extern int FilterLib_Prime(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Forwards one sample to the native priming entry; state and result follow the same ref
        /// and zero-on-failure rules as FilterProcess.
        /// </summary>
        public int FilterPrime(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                return FilterLib_Prime(x, ref raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }

        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_StagePrime2Samples")]
        static extern int FilterLib_StagePrime2Samples(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Forwards to the two-sample stage-prime entry under the same rules.
        /// </summary>
        public int FilterStagePrime_2Samples(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                return FilterLib_StagePrime2Samples(x, ref raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }

        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_StagePrime")]
        static extern int FilterLib_StagePrime(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// Forwards to the stage-prime entry under the same rules.
        /// </summary>
        public int FilterStagePrime(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                return FilterLib_StagePrime(x, ref raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }
        //***** Dummy Procees ******
        [DllImport("BiQuadFilterLib.dll", EntryPoint = "FilterLib_ProcessDummy")]
        static extern int FilterLib_ProcessDummy(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t);
        /// <summary>
        /// The native function returns int, which is widened to double here, so the result is
        /// always a whole number; 0.0 is returned after printing on failure.
        /// </summary>
        public double FilterProcessDummy(int x, ref raldaren_biquad_filter_state raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param raldaren_biquad_filter_param_ptr_t)
        {
            try
            {
                return FilterLib_ProcessDummy(x, ref raldaren_biquad_filter_state_ptr_t, ref raldaren_biquad_filter_param_ptr_t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0.0;
        }

    }
}

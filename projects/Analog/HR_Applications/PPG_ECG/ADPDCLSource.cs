/*
 * Two containers hold fixed-size arrays: one has two a and three b integer coefficients, the other
 * has two long state values, two previous int outputs and a flag. Each constructor sizes and
 * clears them.
 */
namespace HR_Applications.PPG_ECG
{
    public class raldaren_biquad_filter_state
    {
        public long[] state { get; set; }
        public int[] y_prev { get; set; }
        public ushort y_trailing_buffer_flag { get; set; }

        public raldaren_biquad_filter_state()
        {
            this.state = new long[2];
            this.y_prev = new int[2];
            this.y_trailing_buffer_flag = 0;
        }
    }

    public class raldaren_biquad_filter_param
    {
        public int[] a { get; set; }
        public int[] b { get; set; }
        
        public raldaren_biquad_filter_param()
        {
            this.a = new int[2];
            this.b = new int[3];
        }
    }
}

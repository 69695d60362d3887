/*
 * Carries one biquad section's per-stream history: two accumulators, the last two outputs, the
 * trailing-buffer flag and the delegate that handles the next sample.
 */
namespace BiQuadFilter
{
    public class raldaren_biquad_filter_state
    {
        public delegate float filterPtr(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p);
        //***** Biquad State *******
        public filterPtr filter;
        public float[] state { get; set; }
        public float[] y_prev { get; set; }
        public ushort y_trailing_buffer_flag { get; set; }
        public raldaren_biquad_filter_state()
        {
            state = new float[2];
            y_prev = new float[2];
            y_trailing_buffer_flag = 0;
            // Until a reset assigns another method, this default callback returns 0 and changes
            // nothing.
            filter = new filterPtr(this.filter_cb);
        }
    
        private float filter_cb(int x, ref raldaren_biquad_filter_state s, ref raldaren_biquad_filter_param p)
        {
            return (0.0F);
        }
    }
}

/*
 * Stores one biquad section's coefficients: two feedback terms in a and three feedforward terms in
 * b.
 */
namespace BiQuadFilter
{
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

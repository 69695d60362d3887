/*
 * Holds one sample record as eight double properties, filled by a constructor that stores each
 * argument unchanged.
 */
namespace Analog.Generic
{
    public class AD7156StreamData
    {
        public double timeStamp { get; set; }
        public double seqNo { get; set; }
        public double ch1Cap { get; set; }
        public double ch2Cap { get; set; }
        public double ch1_ADCCode { get; set; }
        public double ch2_ADCCode { get; set; }
        public double OUT1_val { get; set; }
        public double OUT2_val { get; set; }

        /// <summary>
        /// Every parameter defaults to zero, so a call that passes only ts and seq leaves the six
        /// channel and output values at 0.
        /// </summary>
        public AD7156StreamData(double ts = 0, double seq = 0, double _ch1Cap = 0, double _ch2Cap = 0, double _ch1_ADCCode = 0
                                        , double _ch2_ADCCode = 0, double _OUT1_val = 0, double _OUT2_val = 0)
        {
            timeStamp = ts;
            seqNo = seq;
            ch1Cap = _ch1Cap;
            ch2Cap = _ch2Cap;
            ch1_ADCCode = _ch1_ADCCode;
            ch2_ADCCode = _ch2_ADCCode;
            OUT1_val = _OUT1_val;
            OUT2_val = _OUT2_val;
        }
    }
}

/*
 * Holds one set of readings as a mutable group of doubles with no behaviour beyond construction.
 * It covers two groups of stream values, two impulse values, temporary X/Y and L values, a
 * timestamp, twelve lettered groups of four public fields, two SpO2 channel values and status
 * values. Every value starts at zero. The constructor also gives each instance its own pair of
 * 72-element arrays, so callers simply set and read members directly, with no required call order.
 */
namespace Analog.Generic
{
    /// <summary>
    /// There are no methods or checks, so any double, including NaN, infinity or negative values,
    /// is stored exactly as assigned.
    /// </summary>
    public class CoolidgeDataPacket //All the required fields of the structure
    {      
        //Declare parameters here if more data needs to be added
        public double strm1_D1 { get; set; }
        public double strm1_S1 { get; set; }
        public double strm1_L1 { get; set; }
        public double strm1_D2 { get; set; }
        public double strm1_S2 { get; set; }
        public double strm1_L2 { get; set; }
        public double Impulse1 { get; set; }
        public double Impulse2 { get; set; }

        /// <summary>
        /// The second stream repeats the first stream's D, S and L layout but has no counterpart to
        /// Impulse1 and Impulse2.
        /// </summary>
        public double strm2_D1 { get; set; }
        public double strm2_S1 { get; set; }
        public double strm2_L1 { get; set; }
        public double strm2_D2 { get; set; }
        public double strm2_S2 { get; set; }
        public double strm2_L2 { get; set; }
        
        public double tempX1 { get; set; }
        public double tempX2 { get; set; }
        public double tempY1 { get; set; }
        public double tempY2 { get; set; }
        public double tempX3 { get; set; }
        public double tempX4 { get; set; }
        public double tempY3 { get; set; }
        public double tempY4 { get; set; }

        public double tempL1_A { get; set; }
        public double tempL2_A { get; set; }
        public double tempL1_B { get; set; }
        public double tempL2_B { get; set; }

        // ADPD configuration
        public double Data_timestamp { get; set; }

        //Fast Mode DataPacket
        public double[] TEMP_ADPDCL_DATA { get; set; }

        /// <summary>
        /// Unlike the members above, these 48 values (letters A to L, four each) are public fields
        /// rather than properties. Their initializers set them to zero before the constructor body
        /// runs, and code that lists only properties through reflection or binding will not see
        /// them.
        /// </summary>
        public double TEMP_D1_A = 0;
        public double TEMP_S1_A = 0;
        public double TEMP_D2_A = 0;
        public double TEMP_S2_A = 0;
        public double TEMP_D1_B = 0;
        public double TEMP_S1_B = 0;
        public double TEMP_D2_B = 0;
        public double TEMP_S2_B = 0;

        public double TEMP_D1_C = 0;
        public double TEMP_S1_C = 0;
        public double TEMP_D2_C = 0;
        public double TEMP_S2_C = 0;
        public double TEMP_D1_D = 0;
        public double TEMP_S1_D = 0;
        public double TEMP_D2_D = 0;
        public double TEMP_S2_D = 0;

        public double TEMP_D1_E = 0;
        public double TEMP_S1_E = 0;
        public double TEMP_D2_E = 0;
        public double TEMP_S2_E = 0;
        public double TEMP_D1_F = 0;
        public double TEMP_S1_F = 0;
        public double TEMP_D2_F = 0;
        public double TEMP_S2_F = 0;

        public double TEMP_D1_G = 0;
        public double TEMP_S1_G = 0;
        public double TEMP_D2_G = 0;
        public double TEMP_S2_G = 0;
        public double TEMP_D1_H = 0;
        public double TEMP_S1_H = 0;
        public double TEMP_D2_H = 0;
        public double TEMP_S2_H = 0;

        public double TEMP_D1_I = 0;
        public double TEMP_S1_I = 0;
        public double TEMP_D2_I = 0;
        public double TEMP_S2_I = 0;
        public double TEMP_D1_J = 0;
        public double TEMP_S1_J = 0;
        public double TEMP_D2_J = 0;
        public double TEMP_S2_J = 0;

        public double TEMP_D1_K = 0;
        public double TEMP_S1_K = 0;
        public double TEMP_D2_K = 0;
        public double TEMP_S2_K = 0;
        public double TEMP_D1_L = 0;
        public double TEMP_S1_L = 0;
        public double TEMP_D2_L = 0;
        public double TEMP_S2_L = 0;

        /*SpO2 channels*/
        public double strm2_A1 { get; set; }
        public double strm2_A2 { get; set; }

        /*Low Frequency mode Data Packet*/
        public double[] TEMP_ADPDCL_DATA_SPO2 { get; set; }
        
        /*Signal Quality metrics*/
        public double intStatus_timestamp { get; set; }
        public double intStatus_seq { get; set; }
        public double intStatus_data { get; set; }
        public double intStatus_lv0 { get; set; }
        public double intStatus_lv1 { get; set; }
        public double intStatus_ts1 { get; set; }
        public double intStatus_ts2 { get; set; }

    
        /// <summary>
        /// Every double already defaults to zero, so these assignments only restate that. The L
        /// values, the tempL values and strm2_A1/strm2_A2 are left at that same default.
        /// </summary>
        public CoolidgeDataPacket()
        {
            strm1_D1 = 0;
            strm1_S1 = 0;
            strm1_D2 = 0;
            strm1_S2 = 0;
            Impulse1 = 0;
            Impulse2 = 0;
            strm2_D1 = 0;
            strm2_S1 = 0;
            strm2_D2 = 0;
            strm2_S2 = 0;
            tempX1 = 0;
            tempX2 = 0;
            tempY1 = 0;
            tempY2 = 0;
            tempX3 = 0;
            tempX4 = 0;
            tempY3 = 0;
            tempY4 = 0;
            Data_timestamp = 0;
            intStatus_timestamp = 0;
            intStatus_seq = 0;
            intStatus_data = 0;
            intStatus_lv0 = 0;
            intStatus_lv1 = 0;
            intStatus_ts1 = 0;
            intStatus_ts2 = 0;

            // Each new packet gets fresh zero-filled 72-element arrays, so two packets never share
            // a buffer. Reading or writing index 72 or above throws IndexOutOfRangeException, and
            // either array can still be replaced through its setter with one of another length or
            // with null.
            TEMP_ADPDCL_DATA = new double[72];
            TEMP_ADPDCL_DATA_SPO2 = new double[72];
        }
    }
}

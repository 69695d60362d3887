/*
 * Holds one sample set as plain mutable doubles, in two shapes: a larger packet with four TEMP_
 * fields for each letter A to L plus stream, impulse, time-stamp and interrupt-status values, and
 * a smaller packet with a subset of those. Neither class computes anything; callers write the
 * members and read them back. The only logic is in the constructors, which leave every double at
 * zero and allocate the array members, so a new packet can be indexed without a null check.
 */
namespace Analog.Generic
{
    /// <summary>
    /// Each packet allocates its own arrays in its constructor, so two packets never share a buffer
    /// unless a caller assigns one packet's array to another through the setter.
    /// </summary>
    public class CoolidgeDataPacket
    {
        // Channel D
        public double TEMP_D1_A;
        public double TEMP_S1_A;
        public double TEMP_D2_A;
        public double TEMP_S2_A;
        public double TEMP_D1_B;
        public double TEMP_S1_B;
        public double TEMP_D2_B;
        public double TEMP_S2_B;
        public double TEMP_D1_C;
        public double TEMP_S1_C;
        public double TEMP_D2_C;
        public double TEMP_S2_C;
        public double TEMP_D1_D;
        public double TEMP_S1_D;
        public double TEMP_D2_D;
        public double TEMP_S2_D;
        public double TEMP_D1_E;
        public double TEMP_S1_E;
        public double TEMP_D2_E;
        public double TEMP_S2_E;
        public double TEMP_D1_F;
        public double TEMP_S1_F;
        public double TEMP_D2_F;
        public double TEMP_S2_F;
        public double TEMP_D1_G;
        public double TEMP_S1_G;
        public double TEMP_D2_G;
        public double TEMP_S2_G;
        public double TEMP_D1_H;
        public double TEMP_S1_H;
        public double TEMP_D2_H;
        public double TEMP_S2_H;
        public double TEMP_D1_I;
        public double TEMP_S1_I;
        public double TEMP_D2_I;
        public double TEMP_S2_I;
        public double TEMP_D1_J;
        public double TEMP_S1_J;
        public double TEMP_D2_J;
        public double TEMP_S2_J;
        public double TEMP_D1_K;
        public double TEMP_S1_K;
        public double TEMP_D2_K;
        public double TEMP_S2_K;
        public double TEMP_D1_L;
        public double TEMP_S1_L;
        public double TEMP_D2_L;
        public double TEMP_S2_L;
        /// <summary>
        /// strm1_L1, strm1_L2, strm2_L1, strm2_L2 and the tempL members are not assigned in the
        /// constructor, but they still read 0 because a double auto-property starts at its default.
        /// </summary>
        public double strm1_D1 { get; set; }
        public double strm1_S1 { get; set; }
        public double strm1_L1 { get; set; }
        public double strm1_D2 { get; set; }
        public double strm1_S2 { get; set; }
        public double strm1_L2 { get; set; }
        public double Impulse1 { get; set; }
        public double Impulse2 { get; set; }

        //Channel C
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

        //Extra
        public double Data_timestamp { get; set; } // last sample time-stamp
        //Adpd186
        public double[] TEMP_ADPDCL_DATA { get; set; }
        public double[] TEMP_ADPDCL_DATA_SPO2 { get; set; }

        // Interrupt Status
        public double intStatus_timestamp { get; set; } // time-stamp
        public double intStatus_seq { get; set; } // sequence number
        public double intStatus_data { get; set; } // INTS value
        public double intStatus_lv0 { get; set; } // low voltage0 flag
        public double intStatus_lv1 { get; set; } // low voltage1 flag
        public double intStatus_ts1 { get; set; } // time-stamp 1
        public double intStatus_ts2 { get; set; } // time-stamp 2


        /// <summary>
        /// The zero assignments here repeat the default value of double, so removing them would
        /// change no reading. The array allocations at the end are what the constructor actually
        /// adds.
        /// </summary>
        public CoolidgeDataPacket()
        {


            strm1_D1 = 0;
            strm1_S1 = 0;
            strm1_D2 = 0;
            strm1_S2 = 0;
            Impulse1 = 0;
            Impulse2 = 0;

            //Channel C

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

            // Both arrays have 72 slots, indices 0 to 71, and writing index 72 throws
            // IndexOutOfRangeException. The public setters let a caller replace either array with
            // one of another length or with null, so indexing code depends on that not happening.
            TEMP_ADPDCL_DATA = new double[72];
            TEMP_ADPDCL_DATA_SPO2 = new double[72];
        }
    } // end of class

    /// <summary>
    /// A reduced packet with only the S-numbered members, no impulse or interrupt-status values,
    /// and one array with no SPO2 counterpart. Code that copies from a CoolidgeDataPacket has
    /// nowhere to put the members this class lacks.
    /// </summary>
    public class MAX86178DataPacket
    {
        // Channel D
        public double TEMP_S1_A;
        public double TEMP_S2_A;
        public double TEMP_S1_B;
        public double TEMP_S2_B;
        public double TEMP_S1_C;
        public double TEMP_S2_C;
       
        public double strm1_S1 { get; set; }
        public double strm1_S2 { get; set; }

        //Channel C

       
        public double strm2_S1 { get; set; }
        public double strm2_S2 { get; set; }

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

        //Extra
        public double Data_timestamp { get; set; } // last sample time-stamp
        //Adpd186
        public double[] TEMP_ADPDCL_DATA { get; set; }
       

        public MAX86178DataPacket()
        {

            strm1_S1 = 0;
            strm1_S2 = 0;
          
            strm2_S1 = 0;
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

            // This array has the same 72-slot size as the larger class's TEMP_ADPDCL_DATA, so 72
            // values copied between the two packet types fit without resizing.
            TEMP_ADPDCL_DATA = new double[72];
        }
    } // end of class
}

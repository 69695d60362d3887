/*
 * Byte-level helpers for decoding device payloads: little-endian integer assembly, null-terminated
 * and fixed-width string extraction, fixed-point and thermistor ADC conversion to float, plus the
 * App_Stream enum used to tag a packet's stream.
 */
using System;
using System.Text;

namespace M2M2toJSON
{
    class Utils
    {
        /// <summary>
        /// FindIndex returns an absolute index, so start 4 with a zero byte at 7 decodes 3 bytes;
        /// with no zero byte, all maxlen bytes are decoded.
        /// </summary>
        internal static string Cstr_to_string(byte[] data, int start, int maxlen, int code_page)
        {

            Encoding encoding = Encoding.GetEncoding(code_page);
            int null_index = Array.FindIndex(data, start, maxlen, x => x == 0);
            if (null_index >= 0)
            {
                return encoding.GetString(data, start, (null_index - start));
            }
            return encoding.GetString(data, start, maxlen);
        }

        /// <summary>
        /// Copies from startindex up to but excluding lastindex into a 10-byte buffer, so a span
        /// longer than 10 throws ArgumentException. Every NUL, including the padding, is removed
        /// after decoding.
        /// </summary>
        internal static string Assesmble_string(byte[] data, int startindex, int lastindex)
        {
            string major_mu_minor = "";
            byte[] byteArray = new byte[10];

            Buffer.BlockCopy(data, startindex, byteArray, 0, lastindex - startindex);
            major_mu_minor = Encoding.ASCII.GetString(byteArray);
            major_mu_minor = major_mu_minor.Replace("\0","");
            return major_mu_minor;
        }

        //Logic to 2-bytes to unsigned integer
        internal static uint Assemble_uint(uint b0, uint b1)
        {
            // Each Assemble helper treats b0 as the least significant byte.
            return b1 << 8 | b0;
        }

        internal static int Assemble_int(int b0, int b1)
        {
            // There is no sign extension: byte inputs give 0 to 65535.
            return (int)(b1 << 8 | b0);
        }

        internal static int Assemble_signedint(int b0, int b1, int b2)
        {
            return (int)(b2 << 16 | b1 << 8 | b0);
        }

        internal static int Assemble_int(int b0)
        {
            return (int)(b0);
        }

        internal static int Assemble_int(int b0, int b1, int b2, int b3)
        {
            // A set top bit in b3 makes the result negative, so four 0xFF bytes give -1, while
            // Assemble_unsignedint gives 4,294,967,295.
            return (int)(b3 << 24 | b2 << 16 | b1 << 8 | b0);
        }

        internal static uint Assemble_unsignedint(int b0, int b1, int b2, int b3)
        {
            return (uint)(b3 << 24 | b2 << 16 | b1 << 8 | b0);
        }

        /// <summary>
        /// Converts the count to volts and then to a resistance ratio, and applies T = Beta·T0 /
        /// (Beta + ln(ratio)·T0). A count near 35815 gives ratio 1 and about 25.01 °C; a count of 0
        /// yields -273.15.
        /// </summary>
        internal static float Adc2Celsius(float adc)
        {
            float Vrta = 390000.0f; //(in ohms) Vr
            float Vrtb = 470000.0f; //(in ohms) Vt
            float VrefP = 2.5f; //VREF+(in Volts)
            float Vadrange = 65535.0f; //2 ^ 16 = 65535 counts
            float Beta = 4025.0f; //Beta =4025(AD595A)
            float T0 = 298.16f;
            float Vt = 0.0f;
            float celsius = 0.0f;
            float part1 = 0.0f;

            part1 = (VrefP / Vadrange) * adc;
            Vt = (Vrta / Vrtb) * (part1 / (VrefP - part1));
            celsius = (float)((Beta * T0 / (Beta + Math.Log(Vt) * T0)) - 273.15f);
            return celsius;
        }

        internal static float FIXED16Q4_TO_FLOAT(int x)
        {
            float dest;
            // Q4 fixed point, so 400 becomes 25.0.
            dest = ((float)x / 16.0f);
            return dest;
        }

        internal static float FIXED16Q10_TO_FLOAT(int x)
        {
            float dest;
            dest = ((float)x / 1024.0f);
            return dest;
        }

        // function to convert bytearray to double
        public static double ConvertByteArrayToDouble(byte[] b)
        {
            // Needs at least eight bytes, read in the machine's byte order.
            return BitConverter.ToDouble(b, 0);
        }
    }

        /// <summary>
        /// Values are implicit from 0 in declaration order, so UNKNOWN is 9.
        /// </summary>
        internal enum App_Stream
        {
            ADPD,
            ADXL,
            ECG,
            EDA,
            SYNCPPG,
            PPG,
            PEDOMETER,
            TEMPERATURE,
            AGC,
            UNKNOWN,
            AD7689,
            NONE,
            ADPDCL,
            STATIC_AGC,
            BCM,
            BIAAlgo,
            SQI,
            MD,
            SWO2,
            RR
        }
}

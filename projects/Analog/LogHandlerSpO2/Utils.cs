/*
 * Low-level static helpers for decoding device data, and none of them keeps state. They assemble
 * little-endian integers from single bytes and extract strings from byte buffers. They also
 * convert fixed-point and 18-bit two's-complement samples, turn a thermistor ADC reading into
 * degrees Celsius, and reinterpret byte arrays as floating-point values.
 */
using System.Security.Cryptography;
using System.Text;
using System;

namespace LogHandlerSpO2
{
    class Utils
    {
        /// <summary>
        /// The enum is private and nested, so it is a distinct type from any App_Stream declared
        /// outside Utils.
        /// </summary>
        private enum App_Stream
        {
            ADPD = 0,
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
        }

        /// <summary>
        /// Searches at most maxlen bytes from start for a zero byte and decodes up to it. When no
        /// zero is found, the whole array from index 0 is decoded.
        /// </summary>
        internal static String Cstr_to_string(byte[] data, int start, int maxlen, int code_page)
        {
            Encoding encoding = System.Text.Encoding.GetEncoding(code_page);
            // find the first terminating zero
            int terminator = Array.FindIndex(data, start, maxlen, x => x == 0);
            if (terminator >= 0)
            {
                return encoding.GetString(data, start, terminator - start);
            }
            return encoding.GetString(data);
        }

        /// <summary>
        /// The range may span at most 10 bytes, the buffer size. Unused buffer bytes and any
        /// embedded zeros are removed from the result.
        /// </summary>
        internal static string Assesmble_string(byte[] data, int startindex, int lastindex)
        {
            byte[] subdata = new byte[10];
            Buffer.BlockCopy(data, startindex, subdata, 0, lastindex - startindex);
            return System.Text.Encoding.ASCII.GetString(subdata).Replace("\0", "");
        }

        internal static uint Assemble_uint(uint b0, uint b1)
        {
            uint val = 0;
            val = (b1 << 8);
            val |= b0;
            return val;
        }
        /// <summary>
        /// Little-endian: b0 = 0x34 and b1 = 0x12 give 0x1234. Inputs are not masked, so values
        /// above 255 overlap the other byte.
        /// </summary>
        internal static Int32 Assemble_int(Int32 b0, Int32 b1)
        {
            Int32 val = 0;
            val = (b1 << 8);
            val |= b0;
            return val;
        }

        /// <summary>
        /// Three byte inputs give 0 to 16777215, with no sign extension.
        /// </summary>
        internal static Int32 Assemble_signedint(Int32 b0, Int32 b1, Int32 b2)
        {
            Int32 val = 0;
            val = (b2 << 16);
            val |= (b1 << 8);
            val |= b0;
            return val;
        }

        internal static Int32 Assemble_int(Int32 b0)
        {
            Int32 val = 0;
            val = b0;
            return val;
        }

        /// <summary>
        /// b3 lands in the sign bit, so FF FF FF FF gives -1.
        /// </summary>
        internal static Int32 Assemble_int(Int32 b0, Int32 b1, Int32 b2, Int32 b3)
        {
            Int32 val = 0;
            val = (b3 << 24);
            val |= (b2 << 16);
            val |= (b1 << 8);
            val |= b0;
            return val;
        }

        internal static uint Assemble_unsignedint(Int32 b0, Int32 b1, Int32 b2, Int32 b3)
        {
            uint val = 0;
            val = (uint)(b3 << 24);
            val |= (uint)(b2 << 16);
            val |= (uint)(b1 << 8);
            val |= (uint)b0;
            return val;
        }

        /// <summary>
        /// Keeps bits 0-16 and subtracts bit 17: 0x3FFFF gives 131071 - 131072 = -1.
        /// </summary>
        internal static Int32 ConvertFrom2sComplement(int ecg)
        {
            return (ecg & 0x1FFFF) - (ecg & 0x20000); // 18-bit specific
        }

        /// <summary>
        /// Applies the beta equation to a 16-bit reading on a 2.5 V scale. A reading of about 35816
        /// makes Rth 1, which gives T25 - 273.15 ≈ 25.01 °C.
        /// </summary>
        internal static float Adc2Celsius(float adc)
        {
            float R = 390000;
            float R25 = 470000;

            float Vadc = (((float)(2.5)) / 65535) * adc;
            float Rth = R / R25 * (Vadc / (2.5f - Vadc));
            float B = 4025;
            float T25 = (float)298.16;
            float Tth = (float)(B * T25 / (B + Math.Log(Rth) * T25) - 273.15f);
            return Tth;
        }

        /// <summary>
        /// Divides by 16, so 40 becomes 2.5.
        /// </summary>
        internal static float FIXED16Q4_TO_FLOAT(int x)
        {
            return x / 16.0f;

        }

        /// <summary>
        /// Divides by 1024, so 1536 becomes 1.5.
        /// </summary>
        internal static float FIXED16Q10_TO_FLOAT(int x)
        {
            return x / 1024.0f;

        }


        /// <summary>
        /// Reads 8 bytes from index 0 in the machine's byte order; ConvertByteArrayToFloat below
        /// reads 4.
        /// </summary>
        public static Double ConvertByteArrayToDouble(Byte[] b)
        {
            return BitConverter.ToDouble(b, 0);
        }

        public static Single ConvertByteArrayToFloat(Byte[] b)
        {
            return BitConverter.ToSingle(b, 0);
        }

        
    }
}

/*
 * Helper enums and a signed-value conversion for raw readings.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using MultiviewMAX86178.Model;

namespace MultiviewMAX86178.Util
{
    public class HelperClass
    {
        public enum SWO2_FILTER
        {
            ACTUAL = 0,
            ROLLING_WINDOW=1
        };
        public enum XAXIS_SCALE
        {
            SAMPLE
            , SECONDS
        };
        /// <summary>
        /// Sign-extends an 18-bit two's-complement value and ignores higher bits: 0x3FFFF gives -1,
        /// and 0x1FFFF gives 131071.
        /// </summary>
        public static int ConvertFrom2sComplement(int input)
        {
            return (input & 0x1FFFF) - (input & 0x20000);
        }
        
    }
}

/*
 * Binds six functions exported by ECGLib.dll through P/Invoke and exposes each through a public
 * method that passes its arguments straight through. Each method returns the native result
 * unchanged. By ref parameters let the native code write values back into the caller's variables.
 * The DLL is loaded on the first call to any of these functions. A missing DLL or entry point
 * shows up as an exception at that call, not when the class is created.
 */
using System.Linq;
using System.Runtime.InteropServices;

namespace Analog.QRSDetector
{
    public class EcgControl
    {
        #region ECG-QRSDetector Function Call from library

        /// <summary>
        /// EntryPoint must match the exported name exactly, including case, or the first call
        /// throws EntryPointNotFoundException.
        /// </summary>
        [DllImport("ECGLib.dll", EntryPoint = "ECGLib_QRSdetector_Monitor")]
        private static extern int ECGLib_QRSdetector_Monitor(uint value, ref uint rr, ref uint bpm);

        [DllImport("ECGLib.dll", EntryPoint = "ECGLib_QRSDetector_Sport")]
        private static extern int ECGLib_QRSDetector_Sport(uint value, ref uint rr, ref uint bpm);

        [DllImport("ECGLib.dll", EntryPoint = "ECGLib_ConfigRead")]
        private static extern int ECGLib_ConfigRead(uint adress, ref uint value);

        [DllImport("ECGLib.dll", EntryPoint = "ECGLib_ConfigWrite")]
        private static extern int ECGLib_ConfigWrite(uint adress, ref uint value);

        /// <summary>
        /// Without a MarshalAs attribute, the bool result is marshalled as a 4-byte Win32 BOOL,
        /// where any nonzero value reads as true.
        /// </summary>
        [DllImport("ECGLib.dll", EntryPoint = "ECGLib_Init")]
        private static extern bool ECGLib_Init();

        [DllImport("ECGLib.dll", EntryPoint = "ECGLib_DeInit")]
        private static extern bool ECGLib_DeInit();


        #endregion

        #region QRS detector and config read/write functions

        public int getQRSdetector(uint value, ref uint rr, ref uint bpm)
        {

            // The int status from the library is returned as is, and no meaning is given to its
            // values here.
            return ECGLib_QRSdetector_Monitor(value, ref rr, ref bpm);  //ECG-QRSDetector function from library

        }

        public int getQRSdetector_Sport(uint value, ref uint rr, ref uint bpm)
        {

            return ECGLib_QRSDetector_Sport(value, ref rr, ref bpm);   //ECG-QRSDetector function from library 

        }


        public int readConfig(uint adress, ref uint value)
        {


            return ECGLib_ConfigRead(adress, ref value);

        }

        /// <summary>
        /// The value is passed by reference, so a write can also return an updated value through
        /// the same variable.
        /// </summary>
        public int writeConfig(uint adress, ref uint value)
        {


            return ECGLib_ConfigWrite(adress, ref value);

        }

        public bool EcgInit()
        {
            return ECGLib_Init();
        }
        public bool EcgDeInit()
        {
            return ECGLib_DeInit();
        }

        #endregion

    }
}

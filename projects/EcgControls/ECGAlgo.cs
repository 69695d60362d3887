/*
 * Implements the IECG contract by forwarding every call to one EcgControl instance and handing
 * back its results unchanged. The QRS detector calls pass the caller's rr and bpm variables by
 * reference, so any values written further down reach the caller. Only ecg_DeInit handles
 * exceptions.
 */
using System;
using System.ComponentModel.Composition;

namespace Analog.QRSDetector
{
    /// <summary>
    /// The MEF export lets a composition container supply this class wherever an IECG import is
    /// declared.
    /// </summary>
    [Export(typeof(IECG))]
    public class ECGAlgo : IECG
    {
        EcgControl ecg_ctrl = new EcgControl();

        public int ecg_QRSdetector_Monitor(uint value, ref uint rr, ref uint bpm)
        {
            return ecg_ctrl.getQRSdetector(value, ref rr, ref bpm);
        }

        public int ecg_QRSdetector_Sport(uint value, ref uint rr, ref uint bpm)
        {
            return ecg_ctrl.getQRSdetector_Sport(value, ref rr, ref bpm);
        }

        public int ecg_ConfigRead(uint address, ref uint value)
        {
            return ecg_ctrl.readConfig(address, ref value);
        }
        public int ecg_ConfigWrite(uint address, ref uint value)
        {
            return ecg_ctrl.writeConfig(address, ref value);
        }

        public bool ecg_Init()
        {
            return ecg_ctrl.EcgInit();
        }

        public bool ecg_DeInit()
        {
            bool status = false;

            // If de-initialisation throws, the message goes to the console and status stays false,
            // so callers see a failure instead of an exception.
            try
            {
                status = ecg_ctrl.EcgDeInit();
            }

            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return status;
        }
    }
}

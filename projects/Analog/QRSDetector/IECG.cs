namespace Analog.QRSDetector
{
    /// <summary>
    /// The QRS detector plug-in as the ECG views import it by MEF; Analog.QRSDetector.ECGAlgo (EcgControls.dll)
    /// exports it.
    /// </summary>
    public interface IECG
    {
        int ecg_QRSdetector_Monitor(uint value, ref uint rr, ref uint bpm);

        int ecg_QRSdetector_Sport(uint value, ref uint rr, ref uint bpm);

        int ecg_ConfigWrite(uint address, ref uint value);

        bool ecg_Init();
    }
}

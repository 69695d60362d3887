/*
 * Defines plain per-sample records for the PPG, ECG, Pedo, EDA, Temp and SQI streams. Each one
 * pairs a double timestamp with its readings and sets everything in a single constructor.
 */
namespace Analog.Generic
{
    /// <summary>
    /// One PPG sample: a double adpd_data value plus three signed 16-bit values, xData, yData and
    /// zData, that share the same timestamp.
    /// </summary>
    public class PPGStreamData
    {
        #region PPG Variables
        public double timeStamp { get; set; }
        public double adpd_data { get; set; }
        public short xData { get; set; }
        public short yData { get; set; }
        public short zData { get; set; }
        #endregion
        #region Constructor
        public PPGStreamData(double _timestamp, double _data, short XData, short YData, short ZData)
        {
            timeStamp = _timestamp;
            adpd_data = _data;
            xData = XData;
            yData = YData;
            zData = ZData;
        }
        #endregion
    }

    /// <summary>
    /// One ECG sample: a timestamp and a single double reading.
    /// </summary>
    public class ECGStreamData
    {
        #region ECG Variables
        public double timeStamp { get; set; }
        public double data { get; set; }
        #endregion
        #region Constructor
        public ECGStreamData(double _timestamp, double _data)
        {
            timeStamp = _timestamp;
            data = _data;
        }
        #endregion
    }

    /// <summary>
    /// noSteps is an int, unlike the double data values of ECGStreamData and SQIStreamData.
    /// </summary>
    public class PedoStreamData
    {
        #region Steps Variables
        public double timeStamp { get; set; }
        public int noSteps { get; set; }
        #endregion
        #region Constructor
        public PedoStreamData(double _timestamp, int _data)
        {
            timeStamp = _timestamp;
            noSteps = _data;
        }
        #endregion
    }
    /// <summary>
    /// Stores real, img and the four module and phase values exactly as passed; the constructor
    /// does not compute any of them from the others.
    /// </summary>
    public class EDAStreamData
    {
        #region EDA Variables
        public double timeStamp { get; set; }
        public double real { get; set; }
        public double img { get; set; }
        public double impedanceModule { get; set; }
        public double impedancePhase { get; set; }
        public double admittanceModule { get; set; }
        public double admittancePhase { get; set; }
        #endregion
        #region Constructor
        public EDAStreamData (double _timestamp, double _real, double _img, double _impedanceModule, double _impedancePhase, double _admittanceModule, double _admittancePhase)
        {
            timeStamp = _timestamp;
            real = _real;
            img = _img;
            impedanceModule = _impedanceModule;
            impedancePhase = _impedancePhase;
            admittanceModule = _admittanceModule;
            admittancePhase = _admittancePhase;
        }
        #endregion
    }
    /// <summary>
    /// Two temperature readings share one timestamp, and temp1_Data and temp2_Data follow the
    /// constructor's argument order.
    /// </summary>
    public class TempStreamData
    {
        #region Temp Variables
        public double timeStamp { get; set; }
        public double temp1_Data { get; set; }
        public double temp2_Data { get; set; }
        #endregion
        #region Constructor
        public TempStreamData(double _timestamp, double _temp1Data, double _temp2Data)
        {
            timeStamp = _timestamp;
            temp1_Data = _temp1Data;
            temp2_Data = _temp2Data;
        }
        #endregion
    }

    /// <summary>
    /// Same shape as ECGStreamData but a distinct type, so type checks on boxed samples can tell
    /// the two apart.
    /// </summary>
    public class SQIStreamData
    {
        #region SQI Variables
        public double timeStamp { get; set; }
        public double data { get; set; }
        #endregion
        #region Constructor
        public SQIStreamData(double _timestamp, double _data)
        {
            timeStamp = _timestamp;
            data = _data;
        }
        #endregion
    }
}

/*
 * Part of the PPG_ECG user control. It declares static fields, one shared instance created when
 * the type is initialized, two private enums and private delegate signatures for calls that take
 * no argument, a bool, a double or mixed numeric values.
 */
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Components;
using MetroFramework.Forms;
using MetroFramework.Drawing;
using System.Collections.Concurrent;
using ZedGraph;
using NetworkTransferClass;
using System.ComponentModel.Composition;
using Accord.Math;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        /// <summary>
        /// Because these are static, every PPG_ECG instance shares the same three two-element
        /// arrays.
        /// </summary>
        static double[] CutOffFreq = new double[2], PrevNormFreq = new double[2], NormFreq = new double[2];
        public static string INTERNAL_ONLY_KEY = "00000000-0000-0000-0000-000000000000";
        //Singleton initialization
        private static readonly PPG_ECG m_instance = new PPG_ECG();
        private delegate void CalculateODRCallback_ECG();
        private delegate void CalculateODRCallback_PPG();
        /// <summary>
        /// ECG_FREQUENCY is set to 0, so ECG_MEDIAN_SIZE implicitly takes the value 1.
        /// </summary>
        private enum ECG_ALGO
        {
            ECG_FREQUENCY = 0,
            ECG_MEDIAN_SIZE
        };
        /// <summary>
        /// The member values are not contiguous, so casting an arbitrary integer to HWID can yield
        /// a value with no name.
        /// </summary>
        private enum HWID
        {
            HWID_TYPE_A = 0x9010,
            HWID_TYPE_B = 0x9011,
            HWID_TYPE_C = 0x9020,
            HWID_TYPE_D = 0x9030,
            HWID_TYPE_E = 0x9031,
            HWID_TYPE_F = 0x9040,
            HWID_TYPE_G = 0x9050,
            HWID_TYPE_H = 0x9051,
            HWID_TYPE_I = 0x9060,
            HWID_TYPE_J = 0x9070,
            HWID_TYPE_K = 0x9080,
            HWID_TYPE_L = 0x9910,
            HWID_TYPE_M = 0x9130,
            HWID_TYPE_N = 0x9131,
            HWID_TYPE_O = 0x9111,
            HWID_TYPE_P = 0x9110,
            HWID_TYPE_Q = 0x9210,
            HWID_TYPE_R = 0x9211
        };
        private delegate void SetLeadStatusCallback(bool status);
        private delegate void SetZeroCountCallbackECG(double hr);
        private delegate void SetZeroCountCallbackPPG(double hr);
        /// <summary>
        /// A target method must take one double followed by four ints, in this order.
        /// </summary>
        private delegate void UpdateGraphViewPPG_Callback(double data_A, int data_x, int data_y,
            int data_z, int dataHR);
        private delegate void UpdateGraphViewTemperature_Callback(double temp, double temp_2);
        /// <summary>
        /// Targets must match the mixed double, uint and int parameter types exactly.
        /// </summary>
        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double data, double data_sport,
            double dataHR, double dataHR_1, uint ECG_Info, int ppgHR);
    }
}

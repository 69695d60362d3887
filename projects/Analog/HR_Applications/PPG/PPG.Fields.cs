/*
 * Holds the PPG control's shared static state: two static instances of the control, filter
 * pass-type settings that start as low-pass, a private hardware-ID enumeration, and delegate
 * signatures for callbacks that update the ODR, the zero count and the HRV and PPG graphs. Because
 * these fields are static, every PPG instance in the process shares them.
 */
namespace HR_Applications.PPG
{
    using Accord.Math;
    using Analog.Views;
    using static Analog.Views.HR_Applications;
    using BiQuadFilter;
    using HR_Applications;
    using MetroFramework.Controls;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Windows.Forms;

    public partial class PPG : UserControl, HRApplicationsInterface
    {
        #region Fields

        public static bool showconsolewindow = false;
        /// <summary>
        /// Built once when the type is initialized; it is a separate object from m_instance, so the
        /// two never refer to the same control.
        /// </summary>
        private static readonly PPG InstanceValue = new PPG();
        public static string INTERNAL_ONLY_KEY = "<internal-only-key>";
        /// <summary>
        /// Public and static, so a change here affects every PPG instance; the numbered settings
        /// and the two below all start as low-pass.
        /// </summary>
        public static FILTER_PASSTYPE eFilter_PassType_0 = FILTER_PASSTYPE.LPF;
        public static FILTER_PASSTYPE eFilter_PassType_1 = FILTER_PASSTYPE.LPF;
        public static FILTER_PASSTYPE eFilter_PassType_2 = FILTER_PASSTYPE.LPF;
        public static FILTER_PASSTYPE eFilter_PassType_3 = FILTER_PASSTYPE.LPF;
        public static FILTER_PASSTYPE eFilter_PassType = FILTER_PASSTYPE.LPF;
        public static FILTER_PASSTYPE eFilter_PassTypePPG = FILTER_PASSTYPE.LPF;

        private static readonly PPG m_instance = new PPG();

        private delegate void CalculateODRCallback_PPG();

        /// <summary>
        /// Backed by int, so a raw ID can be cast to this enum; a value not listed still casts but
        /// matches no member.
        /// </summary>
        private enum HWID : int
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
            HWID_TYPE_R = 0x9211,
        }

        private delegate void SetZeroCountCallback(float hr);
        private delegate void UpdateGraphViewHRV_Callback(double data_HRV, double data_Gap);
        private delegate void UpdateGraphViewPPG_Callback(double data_A, int data_x, int data_y, int data_z, int dataHR);

        #endregion
    }
}

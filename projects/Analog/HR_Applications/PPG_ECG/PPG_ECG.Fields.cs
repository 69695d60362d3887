/*
 * Holds the state of a partial WinForms user control that shows PPG and ECG data. The state
 * includes singleton handles to the driver, UART, UDP and command-serializer classes, axis label
 * strings, rolling-buffer sizes, export flags, FFT arrays, filter objects and ECG/PPG setting
 * fields. Update is the one method here, and its only input is an object read as a boolean. When
 * that value is true, Update enables or disables the ECG configuration combo boxes based on ECG
 * file logging, playback state and device type. It then reads registers if playback has not
 * started.
 */
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using MetroFramework;
using MetroFramework.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static Analog.Views.MathOperation;
using File = System.IO.File;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        string strKadjust = "";

        bool exporttoclipboard_PPGHR = false;
        bool exporttoclipboard_HR = false;
        bool exporttoclipboard_FFT = false;
        bool exporttoclipboardECG = false;
        bool exporttoclipboardPPG = false;

        bool exporttoclipboard_TEMP = false;
        string datatoexport_FFT = "";
        string datatoexport_HR = "";
        bool collectRawData = false;

        /// <summary>
        /// Update reads fsSubscriberList, is_LogfileOpen and the ADPD185/ADPD188 device flags
        /// through uarttransferclass.
        /// </summary>
        private readonly DriverClass driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer generateM2M2Commands = Analog.NetworkTransferClass.M2M2CommandSerializer.Instance;
        string strAmp = "Amplitude (LSBs)";
        string strCTR = "CTR (nA/mA)";
        string strPTR = "PTR (nW/mW)";
        string struV = "Volt (µV)";
        string strSeconds = "Seconds ";
        string strSamples = "Samples ";

        string biQuadFilterName = "BiQuad Filter";



        /// <summary>
        /// m_driverclass holds the same DriverClass.Instance as driverclass above, so a flag read
        /// through either field gives the same value. Update reads is_ppg_ecg_playclicked through
        /// this one.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// This is the same M2M2CommandSerializer.Instance already held in generateM2M2Commands.
        /// </summary>
        private readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;
        private readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;

        private readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;
        MathOperation mathOperationInst = MathOperation.Instance;
        /// <summary>
        /// The filter of the second ECG trace (the PPG and SpO2 path's ECG_DATA), built beside
        /// MathOperation.activeFilterInst so that each trace keeps its own filter history.
        /// </summary>
        IFilter activeFilterInstECG1;

        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        public bool is_convertECG = true;
        public bool is_convertPPG = true;
        public bool is_convert_hr = true;
        HighLevelADPDCL highlevelwindowCL = HighLevelADPDCL.Instance;
        Analog.Views.HighLevel highlevelwindow = Analog.Views.HighLevel.Instance;
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        PPG_DebugStream ppgStream = new PPG_DebugStream();

        PPG_DebugView ppgDebugview = new PPG_DebugView();
        public bool isHighlevelopen = false;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        /// <summary>
        /// Each PPG_ECG control creates its own biquad filter object, so filter state is not shared
        /// between control instances.
        /// </summary>
        public BiQuadFilter.raldaren_BiquadFilter biquadfilter = new BiQuadFilter.raldaren_BiquadFilter();
        List<double> qoffsetECG = new List<double>();
        string strQOffset = "";


        System.Windows.Forms.Timer timerEnabledLogging = new System.Windows.Forms.Timer();
        public int sampleQOffset = 5;

        int icount = 0;
        /// <summary>
        /// The FFT buffers have a fixed length of 1000 elements each, and positiveFreq has 12. Code
        /// that writes into them must stay within these bounds.
        /// </summary>
        double[] FFT_3hz = new double[1000];
        double[] FFT_10hz = new double[1000];

        double[] FFT_20hz = new double[1000];
        double[] positiveFreq = new double[12];

        /// <summary>
        /// These are the default rolling-buffer lengths: 500 for the general, ADPD, ADXL and ECG HR
        /// buffers, and 100 for the temperature and PPG HR buffers.
        /// </summary>
        int RollingBufferSize = 500;
        int RollingBufferSize_ADPD = 500;
        int RollingBufferSize_ADXL = 500;
        int RollingBufferSize_TEMP = 100;
        int RollingBufferSizePPG_HR = 100;
        int RollingBufferSizeECG_HR = 500;
        int SAVE_SAMPLECOUNT = 0;
        int previous_fs_index = 1;
        int time_TEMP = 0;
        string strSampleAverage = "";

        int m_X1X2Y1Y2RefreshCnt = 0;
        int SAMPLECOUNT = 0;
        /// <summary>
        /// SAMPLE_AVERAGE starts at 10, while SAMPLECOUNT starts at 0 and changes at run time.
        /// </summary>
        int SAMPLE_AVERAGE = 10;
        int XAxisScale = 0;
        int YAxisScale = 1;
        string strSAMPLECOUNT = "";
        string strRATE_FFT = "";
        string datatoexport = "";
        string datatoexport_TEMP = "";



        List<Color> Dark1_Curve_Color = new List<Color>();
        List<Color> Dark2_Curve_Color = new List<Color>();
        List<Color> Signal1_Curve_Color = new List<Color>();
        List<Color> Signal2_Curve_Color = new List<Color>();
        public List<string> lowPowerGetslot_List = new List<string>();

        List<int> minLengthValues = new List<int>();
        string prev_index_getSlot_A = "";
        string prev_index_getSlot_B = "";
        string measuredODR = "";
        string calcODR = "";
        string droppedSamples = "";
        List<int> cb16Values1 = new List<int>();
        List<int> cb64Values1 = new List<int>();
        List<int> cb64Values2 = new List<int>();
        List<int> cb256Values1 = new List<int>();
        List<int> cb256Values2 = new List<int>();
        List<double> FFT_List_Ch1 = new List<double>();
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        double[] dv2 = new double[9];
        double[] dv3 = null;
        double Scalfac = 0;
        double[] b_a = new double[8];
        bool y2axisPPG = false;
        public string strSlotBAmp = "Slot B Amplitude (LSBs)";
        public string strSlotAAmp = "Slot A Amplitude (LSBs)";
        public string strAmp_nounits = "Amplitude ";

        #region Definition

        private string currentTabName = "PPG Graphs";
        private string m_CurrentTabName = "Time View";
        const string m_viewName = "ECG App";
        private int clock = 5;
        bool isDataAvailable = false;

        public bool is_HRStage_registers_updated = false;
        private System.Windows.Forms.Timer dataCheckTimer = new System.Windows.Forms.Timer();
        double dataDark1 = 0;
        double dataSignal1 = 0;
        double dataDark2 = 0;
        double dataSignal2 = 0;
        double data_B = -1;
        int data_X = 0;
        int data_Y = 0;
        int data_Z = 0;
        int HR = 0;
        int libState = 0;

        public TemplateViewClass.IntStatusData intStatusData = new TemplateViewClass.IntStatusData();
        public bool isLeadON = false;
        bool isIntStatus = false;
        int slotLeadStatus = 1;
        ushort setLeadSlot = 0;
        public uint ECG_TYPE = 0;
        public uint ECG_DETECT = 0;
        public uint ECG_FILTER = 0;
        public uint ECG_FS = 0;
        public uint ecgElectrodType = 0;
        public ushort SAMP_FREQUENCY = 0;
        /// <summary>
        /// The PPG sampling frequency starts at 50. SAMP_FREQUENCY and FS start at 0 until
        /// something assigns them.
        /// </summary>
        public ushort SAMP_FREQ_PPG = 50;

        public bool is_fft_sample_changed = false;

        public bool is_highlevelopen = false;
        public bool isApplyECGSimulation = false;

        public bool is_QoffsetOFF = false;
        public bool is_SecondsClickedA = false;
        public bool is_SecondsClickedB = false;
        public bool is_SecondsClickedHR = false;

        uint cfg_address = 1;
        uint cfg_value = 8;
        uint value = 10;
        uint rr = 0;
        uint ECG_MEDIAN = 3;

        #endregion


        byte RegAddr = 0;
        float line_width = 2.0f;

        public ushort FS = 0;
        public double CUT_OFF_FS2 = 0;
        /// <summary>
        /// The biquad state and parameter structures are public and created once per control, so
        /// anything that uses them shares a single filter history.
        /// </summary>
        public raldaren_biquad_filter_state raldaren_biquad_filter_state_t1 = new raldaren_biquad_filter_state();
        public raldaren_biquad_filter_param raldaren_biquad_filter_param_t1 = new raldaren_biquad_filter_param();

        private readonly ViewsMEFHandler MEFInstance = ViewsMEFHandler.Instance;
        private readonly CTRCalculation m_CTRCalc = CTRCalculation.CTRInstance;
        private readonly UVCalculation m_UVCalc = UVCalculation.UVInstance;
        private double ecg_info = 0;
        uint Prev_HR_Info = 2;
        bool is_play_started = false;
        bool WriteStatus = false;
        bool ReadStatus = false;

        private System.ComponentModel.IContainer components = null;

        public PPG_ECG()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Convert.ToBoolean turns obj into the on/off switch. A false value or null yields false,
        /// and then Update does nothing. A string other than "True" or "False" throws
        /// FormatException, which the catch below absorbs.
        /// </summary>
        public void Update(object obj)
        {
            try
            {
                if (Convert.ToBoolean(obj))
                {
                    // The four ECG setting combos are disabled only when the SENSORECG_APPLICATION
                    // stream is subscribed and a log file is open. This keeps ECG type, sample
                    // rate, ADC and electrode choices from changing while that log is written.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") && uarttransferclass.is_LogfileOpen)
                    {
                        cb_ecgtype.Enabled = false;
                        cb_fs_selection.Enabled = false;
                        cb_ECG_ADC_Selection.Enabled = false;
                        cmb_electrode_type.Enabled = false;
                    }
                    else
                    {
                        // The combos are re-enabled only when playback is not running and the
                        // device is neither ADPD185 nor ADPD188. Any other case leaves them as
                        // they were. For example, with no logging, playback stopped and an ADPD188
                        // attached, no Enabled property is touched.
                        if (!m_driverclass.is_ppg_ecg_playclicked)
                        {
                            if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                            {
                                cb_ecgtype.Enabled = true;
                                cb_fs_selection.Enabled = true;
                                cb_ECG_ADC_Selection.Enabled = true;
                                cmb_electrode_type.Enabled = true;
                            }

                        }
                    }
                    // This check is independent of the logging branch. Registers are read whenever
                    // playback is stopped, even in the same call that disabled the combos for
                    // logging.
                    if (!m_driverclass.is_ppg_ecg_playclicked)
                    {
                        Reg_Read();
                    }

                }

            }
            catch (Exception s)
            {
                // Every exception, including one thrown inside Reg_Read, is only written to the
                // console. Any combo Enabled changes made earlier in the same call stay in effect.
                Console.WriteLine("**** Exception occurred in Update ****" + s.Message);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Media;
using Analog.CfgSupport;
using MVVM_Framework;
using RL = Analog.Register.RegisterClass;

namespace HighlevelMAX86178
{
    /// <summary>
    /// The fields of the MAX86178 high-level view model (missing in the first commit; its parts name them as 031's
    /// HighlevelParam holds them): the bound properties' fields, the register lists of a pending Apply, the slot state
    /// arrays and the instances it joins.
    /// </summary>
    public partial class HighlevelMAX86178Param
    {
        private bool _applyenabled = true;
        Brush apply_HighlightBrush = Brushes.White;
        private bool _ch2enabled = true;
        private bool isSlotEnabled = true;
        private int decimationFactor = 1;
        private int numOfPulse = 2;
        private bool isChannel1Enabled = true;
        private bool _isSampleRateEnabled = true;
        private string slotEnableControl = "Slot Enable";
        private Brush fontColor = Brushes.Black;
        private string lbl_loadeddcfg = "No files selected";
        private string lbl_slotmode = "NORMAL";
        private string lbl_afeWidth = "AFE Width(us)";
        private string lbl_pulseWidth = "Pulse Width(us)";
        private string lbl_pulseOffset = "Pulse Offset(us)";
        private string lbl_afeFineOffset = "Integ Offset(ns)";
        private string lbl_ledPulseWidth = "Float 1 Time(us)";
        private string lbl_float2Time = "Float 2 Time(us)";
        private double ledcurrent1 = 1;
        private double ledcurrent2 = 2;
        private double ledcurrent3 = 3;
        private double ledcurrent4 = 4;
        private string ledselection1X = "LED1A";
        private string ledselection2X = "LED2A";
        private string ledselection3X = "LED3A";
        private string ledselection4X = "LED4A";
        private double afe_width = 1;
        private double impulse_offset = 1;
        private double pulse_width = 2;
        private double pulse_offset = 3;
        private double integ_offset = 4;
        private double numof_points = 4;
        private double led_pulse_width = 5;
        private double float1time = 6;
        private double float1width = 6;
        private double float2time = 6;
        private int numOfPoints = 2;
        private double afe_fineoffset = 1;
        private Brush SampleFreqfontColor = Brushes.Black;
        private Brush Channel1fontColor = Brushes.Black;
        private Brush Channel2fontColor = Brushes.Black;
        private Brush SubSamplefontColor = Brushes.Black;
        private Brush DecimationfontColor = Brushes.Black;
        private Brush NumPulsefontColor = Brushes.Black;
        private Brush DarkSelectfontColor = Brushes.Black;
        private Brush SignalSelectfontColor = Brushes.Black;
        private Brush LitSelectfontColor = Brushes.Black;
        private Brush TiaGainCH1fontColor = Brushes.Black;
        private Brush TiaGainCH2fontColor = Brushes.Black;
        private Brush ledselection1fontColor = Brushes.White;
        private Brush ledselection2fontColor = Brushes.White;
        private Brush ledselection3fontColor = Brushes.White;
        private Brush ledselection4fontColor = Brushes.White;
        private Brush ledcurrent1fontColor = Brushes.Black;
        private Brush ledcurrent2fontColor = Brushes.Black;
        private Brush ledcurrent3fontColor = Brushes.Black;
        private Brush ledcurrent4fontColor = Brushes.Black;
        private Brush afewidthfontColor = Brushes.Black;
        private Brush impulseoffsetfontColor = Brushes.Black;
        private Brush pulsewidthfontColor = Brushes.Black;
        private Brush pulseoffsetfontColor = Brushes.Black;
        private Brush integoffsetfontColor = Brushes.Black;
        private Brush numPointsfontColor = Brushes.Black;
        private Brush ledPulseWidthfontColor = Brushes.Black;
        private Brush float1timefontColor = Brushes.Black;
        private Brush float1widthfontColor = Brushes.Black;
        private Brush float2timefontColor = Brushes.Black;
        private bool afewidthEnabled = true;
        private bool impulseoffsetEnabled = true;
        private bool pulsewidthEnabled = true;
        private bool pulseoffsetEnabled = true;
        private bool integoffsetEnabled = true;
        private bool numPointsEnabled = true;
        private bool ledPulseWidthEnabled = true;
        private bool float1timeEnabled = true;
        private bool float1widthEnabled = true;
        private bool float2timeEnabled = true;
        public Dictionary<string, int> RegisterDataGrid = new Dictionary<string, int>();
        public List<string> regNamesList = new List<string>();
        public List<int> regValue = new List<int>();
        public List<string> regControlList = new List<string>();
        public List<string> bitMapControlList = new List<string>();
        private HighlevelMAX86178Param m_highlevelParams = Instance;
        string _SnackBarContent = "", _SnackBarActionContent = "";
        int[] darkSize = new int[12];
        int[] signalSize = new int[12];
        int[] litSize = new int[12];
        int[] impulseSize = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        public HighlevelMAX86178.Slot_Status Slot_selection = new HighlevelMAX86178.Slot_Status();
        public RL m_rc = RL.ADPDRegInstance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private readonly Analog.DriverClasses.DriverClass m_driverclass = Analog.DriverClasses.DriverClass.Instance;
        private Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
        private Analog.NetworkTransferClass.M2M2CommandSerializer m2m2_class = Analog.NetworkTransferClass.M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        public string strEnable = "Enable";
        public string strDisable = "Disable";
        public List<ADPD4x00.Util.SLOTX> Dec_ControlList = new List<ADPD4x00.Util.SLOTX>();
        double LED_phase1_constant = 1.7;
        double LED_phase2_constant = 1.5;
        bool[] sbool_slotStatus = new bool[12];
        public bool[] sbool_slotPowerStatus = new bool[12];
        bool[] sbool_impulseModeStatus = new bool[12];
        bool[] sbool_sampleStatus = new bool[12];
        public bool[] prev_channel2_status = new bool[12];
        int MAX_VAL = (1 << 16);
    }
}

/*
 * Holds the view-model state behind the high-level parameter panel. That state covers label texts,
 * font brushes, enable flags, default timing and LED values, register-name strings, chip ID
 * numbers, per-slot arrays and register lists. Every ICommand property builds its BindCommand on
 * first read, caches it in a field, and when run publishes a named message through Mediator. The
 * constructor subscribes handler methods to those names, so a UI action reaches its handler only
 * through Mediator. The Apply, Load, LojalnoVik and Reset commands also invoke
 * OnConfigModifiedCallback and/or UpdateGraphSelectionCallback after publishing, and Apply first
 * refuses to run during playback when Dec_ControlList has entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MVVM_Framework;
using RL = Analog.Register.RegisterClass;
using System.Windows.Forms;
using Newtonsoft.Json;
using Analog.CfgSupport;

namespace Highlevel
{
    public partial class HighlevelParam : BaseViewModel, INotifyPropertyChanged
    {
        #region BindCommand objects
        /// <summary>
        /// Apply, load, cloud-load and channel-2 controls all start enabled, and the cloud-load
        /// control starts visible, so the panel is usable before any handler changes these flags.
        /// </summary>
        private bool _applyenabled = true;
        Brush apply_HighlightBrush = Brushes.White;
        private bool _loadconfigenabled = true;
        private bool _cloudloadconfigenabled = true;
        private Visibility _cloudloadconfigvisible = Visibility.Visible;
        private bool _ch2enabled = true;
        #endregion

        #region Properties

        /// <summary>
        /// Each register role has one name for the 400x family and another for the 410x family,
        /// such as INTEG_OS versus INTEG_OFFSET, so code must pick the name by chip type before
        /// reading or writing.
        /// </summary>
        public readonly string ADPDCL400x_REG_INTEG_OS = "INTEG_OS";
        public readonly string ADPDCL410x_REG_INTEG_OS = "INTEG_OFFSET";
        public readonly string ADPDCL400x_REG_INTEG_SETUP = "INTEG_SETUP";
        public readonly string ADPDCL410x_REG_INTEG_SETUP = "INTEG_WIDTH";
        /// <summary>
        /// Unlike the readonly register names, these chip ID fields are public and writable, so any
        /// code holding the instance can change them at run time.
        /// </summary>
        public ushort CHIP400x = 192;
        public ushort CHIP410x_0xc1 = 193;
        public ushort CHIP410x = 194;

        /// <summary>
        /// The 400x family has a single RINT register name for channel 1, while the 410x family has
        /// separate names for channel 1 and channel 2.
        /// </summary>
        public readonly string ADPDCL400x_REG_RINT_CH1 = "AFE_TRIM_INT";
        public readonly string ADPDCL410x_REG_RINT_CH1 = "AFE_TRIM_INT1";
        public readonly string ADPDCL410x_REG_RINT_CH2 = "AFE_TRIM_INT2";

        public bool chipViewApplyClicked = false;

        /// <summary>
        /// Taken from the ChipDesignView singleton when this object is constructed, so every
        /// HighlevelParam shares the same chip view instance.
        /// </summary>
        public ChipViewApp.ChipDesignView chipView_inst = ChipViewApp.ChipDesignView.Instance;

        /// <summary>
        /// Panel defaults: slot 0 selected and enabled, decimation 1, 2 pulses, channel 1 on,
        /// channel 2 off, sample rate editable and sub-sampling off.
        /// </summary>
        private int slotselectx = 0;
        private bool isSlotEnabled = true;
        private int decimationFactor = 1;
        private int numOfPulse = 2;
        private bool isChannel1Enabled = true;
        private bool isChannel2Enabled = false;
        private bool _isSampleRateEnabled = true;
        private bool isSubSamplingEnabled = false;
        private string slotEnableControl = "Slot Enable";
        private Brush fontColor = Brushes.Black;
        /// <summary>
        /// Label texts shown in the panel; the strings carry the display units (us, ns), so values
        /// bound next to them are read in those units.
        /// </summary>
        private string lbl_loadeddcfg = "No files selected";
        private string lbl_slotmode = "NORMAL";
        private string lbl_afeWidth = "AFE Width(us)";
        private string lbl_pulseWidth = "Pulse Width(us)";
        private string lbl_pulseOffset = "Pulse Offset(us)";
        private string lbl_afeFineOffset = "Integ Offset(ns)";
        private string lbl_ledPulseWidth = "Float 1 Time(us)";
        private string lbl_float2Time = "Float 2 Time(us)";
        /// <summary>
        /// Default register names: "INTEG_WIDTH" equals the 410x setup name above and "INTEG_OS"
        /// equals the 400x offset name above.
        /// </summary>
        private string integSetup_regName = "INTEG_WIDTH";
        private string integOffset_regName = "INTEG_OS";
        // Current settings
        public double[] tiaGain_Arr = { 200, 100, 50, 25, 12.5 };

        /// <summary>
        /// Default LED current values for the four LED rows, 1 through 4 in row order.
        /// </summary>
        private double ledcurrent1 = 1;
        private double ledcurrent2 = 2;
        private double ledcurrent3 = 3;
        private double ledcurrent4 = 4;

        // Ledselection values
        private string ledselection1X = "LED1A";
        /// <summary>
        /// Default LED choices per row: row 1 starts on LED1A, row 2 on LED2A, and so on up to row
        /// 4.
        /// </summary>
        private string ledselection2X = "LED2A";
        private string ledselection3X = "LED3A";
        private string ledselection4X = "LED4A";

        // Command control values
        private double afe_width = 1;
        /// <summary>
        /// Default timing values; float1time, float1width and float2time all start at 6.
        /// </summary>
        private double impulse_offset = 1;
        private double pulse_width = 2;
        private double pulse_offset = 3;
        private double integ_offset = 4;
        private double numof_points = 4;
        private double led_pulse_width = 5;
        private double float1time = 6;
        private double float1width = 6;
        private double float2time = 6;

        // Number of points
        private int numOfPoints = 2;
        private double afe_fineoffset = 1;
        /// <summary>
        /// Starts false; acts as the change marker for register values, with no code here setting
        /// it.
        /// </summary>
        private bool isAnyRegValChanged = false;
        /// <summary>
        /// The chip-view button starts visible.
        /// </summary>
        private Visibility _chipViewButtonVisibility = Visibility.Visible;

        #region colour
        /// <summary>
        /// Font brushes for each control start black, except the four LED-selection brushes, which
        /// start white.
        /// </summary>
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
        #endregion control
        /// <summary>
        /// Every timing control starts enabled; these flags are independent of the matching font
        /// brushes above.
        /// </summary>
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
 
        #endregion

        /// <summary>
        /// Built on first read and cached in _OnChipViewClick, so the binding always gets the same
        /// command; running it only publishes "OnChipViewClicked", which the constructor routes to
        /// ChipViewClicked.
        /// </summary>
        public ICommand OnChipViewClicked
        {
            get
            {
                if (_OnChipViewClick == null)
                {
                    _OnChipViewClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnChipViewClicked", "");
                    });
                }
                return _OnChipViewClick;
            }
        }

        /// <summary>
        /// The Apply command blocks during playback, publishes the apply message, and then
        /// refreshes the graphs only when no ADPD, ECG, PPG or SpO2 playback is active.
        /// </summary>
        public ICommand OnApplyConfigClicked
        {
            get
            {
                if (_OnApplyConfigClick == null)
                {

                    _OnApplyConfigClick = new BindCommand(x =>
                    {
                        // Apply is refused when any of the six play flags is set and
                        // Dec_ControlList has at least one entry; with an empty list, Apply
                        // proceeds even during playback.
                        if ((m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked
                        || m_driverclass.is_spo2_playclicked) && Dec_ControlList.Any())
                        {
                            // Shows the message through DisplayMessage with 5 as its last
                            // argument, then records the refusal in isSampleRateChangedOnPlay and
                            // returns before anything is published.
                            string message = "Sample Rate configuration change is not supported during Playback";
                            DisplayMessage(message, null, 5);
                            isSampleRateChangedOnPlay = true;
                            return;
                        }

                        // Publishing comes first, so the subscribed ApplyButtonClicked handler is
                        // reached before the config-modified callback fires; the null-conditional
                        // call skips the callback when nothing is attached.
                        Mediator.Notify("OnApplyConfigClicked", "");
                        OnConfigModifiedCallback?.Invoke();

                        // This check tests only four of the six play flags, so ECG-with-PPG or
                        // ADXL playback alone still allows the graph refresh. Example: with only
                        // is_adxl_playclicked set and Dec_ControlList empty, the guard above
                        // passes and the refresh below runs.
                        if ((!m_driverclass.is_adpd_playclicked) && (!m_driverclass.is_ecg_playclicked) && (!m_driverclass.is_ppg_playclicked) && (!m_driverclass.is_spo2_playclicked))
                        {
                            // Refresh Decimation & ADC full data graph Only when playclicked not pressed
                            UpdateGraphSelectionCallback?.Invoke();
                            // In multi-view mode the graph-selection callback is invoked a second
                            // time, so multi-view refreshes twice per Apply.
                            if (uarttransferclass.isMultiView)
                            {
                                UpdateGraphSelectionCallback?.Invoke();
                            }
                        }
                    });

                }
                return _OnApplyConfigClick;
            }
        }
        /// <summary>
        /// Load publishes its message, then fires the config-modified and graph-selection callbacks
        /// in that order; unlike Apply it has no playback check.
        /// </summary>
        public ICommand OnLoadConfigClicked
        {
            get
            {
                if (_OnLoadConfigClick == null)
                {
                    _OnLoadConfigClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLoadConfigClicked", "");
                        OnConfigModifiedCallback?.Invoke();
                        UpdateGraphSelectionCallback?.Invoke();
                    });
                }
                return _OnLoadConfigClick;
            }
        }
        /// <summary>
        /// Follows the same three steps as Load, but publishes its own message name, which the
        /// constructor routes to LojalnoVikConfigClicked.
        /// </summary>
        public ICommand OnLojalnoVikConfigClicked
        {
            get
            {
                if (_OnLojalnoVikConfigClick == null)
                {
                    _OnLojalnoVikConfigClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLojalnoVikConfigClicked", "");
                        OnConfigModifiedCallback?.Invoke();
                        UpdateGraphSelectionCallback?.Invoke();
                    });
                }
                return _OnLojalnoVikConfigClick;
            }
        }
        /// <summary>
        /// Save only publishes; it triggers neither callback, so saving does not refresh the
        /// graphs.
        /// </summary>
        public ICommand OnSaveConfigClicked
        {
            get
            {
                if (_OnSaveConfigClick == null)
                {
                    _OnSaveConfigClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnSaveConfigClicked", "");
                    });
                }
                return _OnSaveConfigClick;
            }
        }
        /// <summary>
        /// Reset refreshes the graph selection after publishing but does not invoke
        /// OnConfigModifiedCallback.
        /// </summary>
        public ICommand OnResetConfigClicked
        {
            get
            {
                if (_OnResetConfigClick == null)
                {
                    _OnResetConfigClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnResetConfigClicked", "");
                        UpdateGraphSelectionCallback?.Invoke();
                    });
                }
                return _OnResetConfigClick;
            }
        }
        /// <summary>
        /// Forwards the command parameter x as the message payload, so the handler receives the
        /// binding's CommandParameter; the copy and paste commands below send an empty string
        /// instead.
        /// </summary>
        public ICommand OnContextMenuEnableChanged
        {
            get
            {
                if (_OnContextMenuEnableClick == null)
                {
                    _OnContextMenuEnableClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnContextMenuEnableChanged", x);
                    });
                }
                return _OnContextMenuEnableClick;
            }
        }
        public ICommand OnContextMenuCopyClick
        {
            get
            {
                if (_OnContextMenuCopyClick == null)
                {
                    _OnContextMenuCopyClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnContextMenuCopyClick", "");
                    });
                }
                return _OnContextMenuCopyClick;
            }
        }
        public ICommand OnContextMenuPasteClick
        {
            get
            {
                if (_OnContextMenuPasteClick == null)
                {
                    _OnContextMenuPasteClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnContextMenuPasteClick", "");
                    });
                }
                return _OnContextMenuPasteClick;
            }
        }

        /// <summary>
        /// Read and Write commands publish with an empty payload; the register work happens in the
        /// subscribed ReadButtonClicked and WriteButtonClicked handlers.
        /// </summary>
        public ICommand OnReadButtonClicked
        {
            get
            {
                if (_OnReadClick == null)
                {
                    _OnReadClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnReadButtonClicked", "");
                    });
                }
                return _OnReadClick;
            }
        }
        public ICommand OnWriteButtonClicked
        {
            get
            {
                if (_OnWriteClick == null)
                {
                    _OnWriteClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnWriteButtonClicked", "");
                    });
                }
                return _OnWriteClick;
            }
        }
        /// <summary>
        /// Channel 1 forwards the command parameter x, while channel 2 below publishes an empty
        /// string, so CH2CheckBoxClicked never receives a parameter value through this command.
        /// </summary>
        public ICommand OnCH1CheckBoxClicked
        {
            get
            {
                if (_OnCH1Click == null)
                {
                    _OnCH1Click = new BindCommand(x =>
                    {
                        Mediator.Notify("OnCH1CheckBoxClicked", x);
                    });
                }
                return _OnCH1Click;
            }
        }
        public ICommand OnCH2CheckBoxClicked
        {
            get
            {
                if (_OnCH2Click == null)
                {
                    _OnCH2Click = new BindCommand(x =>
                    {
                        Mediator.Notify("OnCH2CheckBoxClicked", "");
                    });
                }
                return _OnCH2Click;
            }
        }
        /// <summary>
        /// From here on, every command forwards its command parameter x as the payload, so each
        /// handler gets the value the binding supplies, such as the selected decimation, gain, LED
        /// value or timing.
        /// </summary>
        public ICommand OnSubSampleClicked
        {
            get
            {
                if (_OnSubSampleClick == null)
                {
                    _OnSubSampleClick = new BindCommand(x =>
                    {
                        Mediator.Notify("OnSubSampleClicked", x);
                    });
                }
                return _OnSubSampleClick;
            }
        }
        public ICommand OnDecimationChanged
        {
            get
            {
                if (_OnDecimationChange == null)
                {
                    _OnDecimationChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnDecimationChanged", x);
                    });
                }
                return _OnDecimationChange;
            }
        }
        public ICommand OnNumberOfPulseChanged
        {
            get
            {
                if (_OnNumberOfPulseChange == null)
                {
                    _OnNumberOfPulseChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnNumberOfPulseChanged", x);
                    });
                }
                return _OnNumberOfPulseChange;
            }
        }
        public ICommand OnDarkByteChanged
        {
            get
            {
                if (_OnDarkByteChange == null)
                {
                    _OnDarkByteChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnDarkByteChanged", x);
                    });
                }
                return _OnDarkByteChange;
            }
        }
        public ICommand OnSignalByteChanged
        {
            get
            {
                if (_OnSignalByteChange == null)
                {
                    _OnSignalByteChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnSignalByteChanged", x);
                    });
                }
                return _OnSignalByteChange;
            }
        }
        public ICommand OnLitByteChanged
        {
            get
            {
                if (_OnLitByteChange == null)
                {
                    _OnLitByteChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLitByteChanged", x);
                    });
                }
                return _OnLitByteChange;
            }
        }
        /// <summary>
        /// Each channel's TIA gain has its own command and message name, so the CH1 and CH2
        /// handlers are reached separately.
        /// </summary>
        public ICommand OnTIAGainCH1Changed
        {
            get
            {
                if (_OnTIAGainCH1Change == null)
                {
                    _OnTIAGainCH1Change = new BindCommand(x =>
                    {
                        Mediator.Notify("OnTIAGainCH1Changed", x);
                    });
                }
                return _OnTIAGainCH1Change;
            }
        }
        public ICommand OnTIAGainCH2Changed
        {
            get
            {
                if (_OnTIAGainCH2Change == null)
                {
                    _OnTIAGainCH2Change = new BindCommand(x =>
                    {
                        Mediator.Notify("OnTIAGainCH2Changed", x);
                    });
                }
                return _OnTIAGainCH2Change;
            }
        }
        /// <summary>
        /// The LED value and LED selection commands come in four near-identical copies, one per LED
        /// row, each with its own cache field and message name.
        /// </summary>
        public ICommand OnLED1ValueChanged
        {
            get
            {
                if (_OnLED1ValueChange == null)
                {
                    _OnLED1ValueChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED1ValueChanged", x);
                    });
                }
                return _OnLED1ValueChange;
            }
        }
        public ICommand OnLED2ValueChanged
        {
            get
            {
                if (_OnLED2ValueChange == null)
                {
                    _OnLED2ValueChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED2ValueChanged", x);
                    });
                }
                return _OnLED2ValueChange;
            }
        }
        public ICommand OnLED3ValueChanged
        {
            get
            {
                if (_OnLED3ValueChange == null)
                {
                    _OnLED3ValueChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED3ValueChanged", x);
                    });
                }
                return _OnLED3ValueChange;
            }
        }
        public ICommand OnLED4ValueChanged
        {
            get
            {
                if (_OnLED4ValueChange == null)
                {
                    _OnLED4ValueChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED4ValueChanged", x);
                    });
                }
                return _OnLED4ValueChange;
            }
        }
        public ICommand OnLED1SelectionChanged
        {
            get
            {
                if (_OnLED1SelectionChange == null)
                {
                    _OnLED1SelectionChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED1SelectionChanged", x);
                    });
                }
                return _OnLED1SelectionChange;
            }
        }
        public ICommand OnLED2SelectionChanged
        {
            get
            {
                if (_OnLED2SelectionChange == null)
                {
                    _OnLED2SelectionChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED2SelectionChanged", x);
                    });
                }
                return _OnLED2SelectionChange;
            }
        }
        public ICommand OnLED3SelectionChanged
        {
            get
            {
                if (_OnLED3SelectionChange == null)
                {
                    _OnLED3SelectionChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED3SelectionChanged", x);
                    });
                }
                return _OnLED3SelectionChange;
            }
        }
        public ICommand OnLED4SelectionChanged
        {
            get
            {
                if (_OnLED4SelectionChange == null)
                {
                    _OnLED4SelectionChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnLED4SelectionChanged", x);
                    });
                }
                return _OnLED4SelectionChange;
            }
        }
        /// <summary>
        /// Timing commands; the names they publish match the AFE width, pulse width, pulse offset,
        /// fine offset and min period subscriptions in the constructor.
        /// </summary>
        public ICommand OnAFEWidthChanged
        {
            get
            {
                if (_OnAFEWidthChange == null)
                {
                    _OnAFEWidthChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnAFEWidthChanged", x);
                    });
                }
                return _OnAFEWidthChange;
            }
        }
        public ICommand OnPulseWidthChanged
        {
            get
            {
                if (_OnPulseWidthChange == null)
                {
                    _OnPulseWidthChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnPulseWidthChanged", x);
                    });
                }
                return _OnPulseWidthChange;
            }
        }
        public ICommand OnPulseOffsetChanged
        {
            get
            {
                if (_OnPulseOffsetChange == null)
                {
                    _OnPulseOffsetChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnPulseOffsetChanged", x);
                    });
                }
                return _OnPulseOffsetChange;
            }
        }
        public ICommand OnAFEFineOffsetChanged
        {
            get
            {
                if (_OnAFEFineOffsetChange == null)
                {
                    _OnAFEFineOffsetChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnAFEFineOffsetChanged", x);
                    });
                }
                return _OnAFEFineOffsetChange;
            }
        }
        public ICommand OnMinPeriodChanged
        {
            get
            {
                if (_OnMinPeriodChange == null)
                {
                    _OnMinPeriodChange = new BindCommand(x =>
                    {
                        Mediator.Notify("OnMinPeriodChanged", x);
                    });
                }
                return _OnMinPeriodChange;
            }
        }

        #region Dictionary
        /// <summary>
        /// Maps a string key to an integer value for the register grid; as a public field, other
        /// code may replace the dictionary itself as well as its contents.
        /// </summary>
        public Dictionary<string, int> RegisterDataGrid = new Dictionary<string, int>();
        public List<string> regNamesList = new List<string>();
        public List<int> regValue = new List<int>();

        /// <summary>
        /// Public lists of register, dump and bit-map control names; all start empty and are filled
        /// by other members.
        /// </summary>
        public List<string> regControlList = new List<string>();
        public List<string> regDumpList = new List<string>();
        public List<string> bitMapControlList = new List<string>();
        public List<string> DumpInfo = new List<string>();
        /// <summary>
        /// Built from the application base directory, so the JSON file must sit under
        /// etc\ChipDesignConfig beside the executable; the backslash separators tie the path to
        /// Windows.
        /// </summary>
        string chipDesignJsonPath = AppDomain.CurrentDomain.BaseDirectory + "etc\\ChipDesignConfig\\ChipDesign_V6.json";
        /// <summary>
        /// Scratch register name, field value and bit range; as instance fields they carry values
        /// between method calls rather than being passed as arguments.
        /// </summary>
        string registerName = string.Empty;
        int fieldValue = 0;
        int startbit = 0;
        int endbit = 0;

        /// <summary>
        /// State flags that start false: host window open, user control initialised, channel-2
        /// value changed, high-level values changed.
        /// </summary>
        bool isWinHostOpen = false;
        bool is_Usercontrol_Initialised = false;
        bool is_CH2ValueChanged = false;
        bool _isHighLevelChanged = false;

        int previous_tab_track = 0;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds whatever Instance
        /// referred to at construction time and does not follow later changes to Instance.
        /// </summary>
        private HighlevelParam m_highlevelParams = Instance;
        /// <summary>
        /// Every message name is subscribed before the slot status is cleared, so a command
        /// published after construction finds its handler. If a subscription is removed, the
        /// matching command still publishes but nothing in this class reacts.
        /// </summary>
        public HighlevelParam() : base()
        {
            Mediator.Subscribe("OnReadButtonClicked", ReadButtonClicked);
            Mediator.Subscribe("OnWriteButtonClicked", WriteButtonClicked);
            Mediator.Subscribe("OnApplyConfigClicked", ApplyButtonClicked);
            Mediator.Subscribe("OnChipViewClicked", ChipViewClicked);
            Mediator.Subscribe("OnCloseChipViewClicked", CloseChipViewClicked);
            Mediator.Subscribe("OnLoadConfigClicked", LoadConfigClicked);
            Mediator.Subscribe("OnLojalnoVikConfigClicked", LojalnoVikConfigClicked);
            Mediator.Subscribe("OnSaveConfigClicked", SaveConfigClicked);
            Mediator.Subscribe("OnResetConfigClicked", ResetConfigClicked);
            Mediator.Subscribe("OnContextMenuEnableChanged", ContextMenuEnableClicked);
            Mediator.Subscribe("OnContextMenuCopyClick", ContextMenuCopyClicked);
            Mediator.Subscribe("OnContextMenuPasteClick", ContextMenuPasteClicked);

            //Mediator Events
            Mediator.Subscribe("OnCH1CheckBoxClicked", CH1CheckBoxClicked);
            Mediator.Subscribe("OnCH2CheckBoxClicked", CH2CheckBoxClicked);
            Mediator.Subscribe("OnSubSampleClicked", SubSampleClicked);
            Mediator.Subscribe("OnDecimationChanged", DecimationChanged);
            Mediator.Subscribe("OnNumberOfPulseChanged", NumberOfPulseChanged);
            Mediator.Subscribe("OnDarkByteChanged", DarkByteChanged);
            Mediator.Subscribe("OnSignalByteChanged", SignalByteChanged);
            Mediator.Subscribe("OnLitByteChanged", LitByteChanged);

            // Each TIA gain channel is subscribed to its own handler, matching the two separate
            // gain commands above.
            Mediator.Subscribe("OnTIAGainCH1Changed", TIAGainCH1Changed);
            Mediator.Subscribe("OnTIAGainCH2Changed", TIAGainCH2Changed);

            // The LED value and selection handlers are subscribed once per LED row, four of each.
            Mediator.Subscribe("OnLED1ValueChanged", LED1ValueChanged);
            Mediator.Subscribe("OnLED2ValueChanged", LED2ValueChanged);
            Mediator.Subscribe("OnLED3ValueChanged", LED3ValueChanged);
            Mediator.Subscribe("OnLED4ValueChanged", LED4ValueChanged);

            Mediator.Subscribe("OnLED1SelectionChanged", LED1SelectionChanged);
            Mediator.Subscribe("OnLED2SelectionChanged", LED2SelectionChanged);
            Mediator.Subscribe("OnLED3SelectionChanged", LED3SelectionChanged);
            Mediator.Subscribe("OnLED4SelectionChanged", LED4SelectionChanged);

            Mediator.Subscribe("OnAFEWidthChanged", AFEWidthChanged);
            Mediator.Subscribe("OnPulseWidthChanged", PulseWidthChanged);
            Mediator.Subscribe("OnPulseOffsetChanged", PulseOffsetChanged);
            Mediator.Subscribe("OnAFEFineOffsetChanged", AFEFineOffsetChanged);
            Mediator.Subscribe("OnMinPeriodChanged", MinPeriodChanged);
            // No command property above publishes the float-time or UpdateADPD4x00ApplyButton
            // names, so those handlers run only when another publisher sends these names through
            // Mediator.
            Mediator.Subscribe("OnFloat1TimeChanged", Float1TimeChanged);
            Mediator.Subscribe("OnFloat2TimeChanged", Float2TimeChanged);
            Mediator.Subscribe("UpdateADPD4x00ApplyButton", UpdateApplyButton);

            // Init to make sure all SLOTx bytes are not set at any cost ever - overwritten by User selction from GUI
            ClearSlot_GUI_ControlsStatusBit();
        }

        /// <summary>
        /// Snack-bar state starts inactive, with empty content and action text.
        /// </summary>
        bool _IsSnackBarActive = false;
        string _SnackBarContent = "", _SnackBarActionContent = "";

        #endregion
        /// <summary>
        /// A Windows Forms timer stays disabled until Start is called or Enabled is set, so
        /// creating it here schedules nothing.
        /// </summary>
        private System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();

        /// <summary>
        /// Twelve entries per array, matching the twelve columns in each row of highlevel_reg_list
        /// and the 12-element slot status arrays below.
        /// </summary>
        int[] darkSize = new int[12];
        int[] signalSize = new int[12];
        int[] litSize = new int[12];
        //Impulse Size Set as 1
        int[] impulseSize = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Running byte totals; they start at zero and are recomputed by other members.
        /// </summary>
        int totalSize = 0;
        int darkDataSize = 0;
        int signalDataSize = 0;
        int litDataSize = 0;
        // Related to Highlevel register read to graph
        bool _isHighlevelRegisterValueChanged = false;
        bool _isOtherRegisterValueChanged = false;

        /// <summary>
        /// 147 register addresses: 16, 13 and 14, then twelve rows of twelve. In each row a value
        /// steps by 32 per column, for example 256, 288, 320 up to 256 + 11 × 32 = 608, and 261
        /// through 613 in the third row.
        /// </summary>
        int[] highlevel_reg_list = new int[]
            {16, 13, 14,
            256, 288, 320, 352, 384, 416, 448, 480, 512, 544, 576, 608,
            260, 292, 324, 356, 388, 420, 452, 484, 516, 548, 580, 612,
            261, 293, 325, 357, 389, 421, 453, 485, 517, 549, 581, 613,
            262, 294, 326, 358, 390, 422, 454, 486, 518, 550, 582, 614,
            263, 295, 327, 359, 391, 423, 455, 487, 519, 551, 583, 615,
            264, 296, 328, 360, 392, 424, 456, 488, 520, 552, 584, 616,
            265, 297, 329, 361, 393, 425, 457, 489, 521, 553, 585, 617,
            266, 298, 330, 362, 394, 426, 458, 490, 522, 554, 586, 618,
            267, 299, 331, 363, 395, 427, 459, 491, 523, 555, 587, 619,
            272, 304, 336, 368, 400, 432, 464, 496, 528, 560, 592, 624,
            273, 305, 337, 369, 401, 433, 465, 497, 529, 561, 593, 625,
            274, 306, 338, 370, 402, 434, 466, 498, 530, 562, 594, 626
        };

        /// <summary>
        /// Eight selectable sample rates in ascending order, from 50 up to 1000.
        /// </summary>
        public int[] adpdSamplerate = { 50, 100, 200, 250, 300, 400, 500, 1000 };

        /// <summary>
        /// Starts at 0; it is a separate field from LFOS declared further down, and nothing here
        /// links the two.
        /// </summary>
        private int lfOsc = 0;

        /// <summary>
        /// Slot status object of type HighlevelMAX86178.Slot_Status, created fresh for each
        /// HighlevelParam.
        /// </summary>
        public HighlevelMAX86178.Slot_Status Slot_selection = new HighlevelMAX86178.Slot_Status();
        #region Classes and Strings

        #region Cfg generation inits
        /// <summary>
        /// These references are taken from singletons when the object is built, so every
        /// HighlevelParam shares the same register, driver, transfer, serializer and config
        /// objects; m_bvc is the only one created per instance.
        /// </summary>
        public RL m_rc = RL.ADPDRegInstance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private readonly Analog.DriverClasses.DriverClass m_driverclass = Analog.DriverClasses.DriverClass.Instance;
        private Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
        private Analog.NetworkTransferClass.M2M2CommandSerializer m2m2_class = Analog.NetworkTransferClass.M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        #endregion

        #endregion

        //calculation values
        #region Variable Initializations
        public string strEnable = "Enable";
        /// <summary>
        /// Text values used for enable and disable states.
        /// </summary>
        public string strDisable = "Disable";

        /// <summary>
        /// Whenever this list has any entry, Apply during ADPD, PPG, ECG, PPG-ECG, ADXL or SpO2
        /// playback is refused.
        /// </summary>
        public List<ADPD4x00.Util.SLOTX> Dec_ControlList = new List<ADPD4x00.Util.SLOTX>();

        /// <summary>
        /// Fixed LED phase constants, 1.7 and 1.5, stored as writable instance fields.
        /// </summary>
        double LED_phase1_constant = 1.7;
        double LED_phase2_constant = 1.5;
        #endregion Variable Initializations


        #region Generic Functions
        private int value = 0;

        /// <summary>
        /// Starts at 0, so there is no previous rate until one is stored; isSampleRateChangedOnPlay
        /// is set to true only by the Apply playback guard in this class.
        /// </summary>
        public int SampleRatePrevious = 0;
        public bool isSampleRateChangedOnPlay = false;
        

        /// <summary>
        /// One flag per slot for slot enable, power, impulse mode and sample state; all twelve
        /// start false.
        /// </summary>
        bool[] sbool_slotStatus = new bool[12];
        public bool[] sbool_slotPowerStatus = new bool[12];
        bool[] sbool_impulseModeStatus = new bool[12];
        bool[] sbool_sampleStatus = new bool[12];
        

        /// <summary>
        /// Internal-average change flag and the previous channel-2 state per slot, public so other
        /// classes can read them; all start false.
        /// </summary>
        public bool is_internalAvg_changed = false;
        public bool[] prev_channel2_status = new bool[12];

        /// <summary>
        /// 1 &lt;&lt; 16 equals 65536, one more than the largest unsigned 16-bit value, 65535.
        /// </summary>
        int MAX_VAL = (1 << 16);

        /// <summary>
        /// Public flags that start false and record a sample-frequency update and a channel-2 check
        /// change.
        /// </summary>
        public bool isSampleFreqUpdated = false;
        public bool isChannel2CheckedChanged = false;
        #endregion

        int LFOS = 0;

        /// <summary>
        /// No save dialog exists until other code creates one, so code using this field must create
        /// it first or check for null.
        /// </summary>
        SaveFileDialog saveFileDialog1 = null;
    }
}

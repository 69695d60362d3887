/*
 * Holds the settings for one slot of a device configuration screen and exposes them as bindable
 * properties. Nearly every setter stores its field and then raises this class's own
 * PropertyChanged, so WPF bindings refresh. One shared object is reached through Instance. A list
 * of further objects of the same class holds one entry per slot, picked by SELECTEDSLOT. The slot
 * toggle writes to that list entry and to sbool_slotStatus, and raises the pending-change flags on
 * the shared object. Register addresses chosen for saving are looked up by name and gathered, each
 * once, into uarttransferclass.registersToSave.
 */
using Analog.Generic;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using MVVM_Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;

namespace HighlevelMAX86178
{
    public partial class HighlevelMAX86178Param : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Backs IsLoadConfigEnabled. As a bool field with no initializer it starts false, so
        /// IsLoadConfigEnabled reads false until something sets it.
        /// </summary>
        bool _loadconfigenabled;
        /// <summary>
        /// Every instance starts with its own empty list, including each slot entry held inside a
        /// list.
        /// </summary>
        List<HighlevelMAX86178Param> _lst_highlevelParams = new List<HighlevelMAX86178Param>();

        #region internal callbacks

        /// <summary>
        /// Each callback is null until the owner assigns it.
        /// </summary>
        public Action<bool> SampleRateChangedCallback;
        /// <summary>
        /// These two take no arguments, unlike SampleRateChangedCallback. Invoking either while it
        /// is still null throws a NullReferenceException, so callers need a null check or ?.Invoke.
        /// </summary>
        public Action ODRChangedCallback;
        public Action SlotStatusChangedCallback;

        #endregion

        /// <summary>
        /// Backs SELECTEDSLOT. It starts at 0, so a new object points at the first slot until the
        /// selection changes.
        /// </summary>
        int slotselectx;
        int sampleRate;
        /// <summary>
        /// samplingFreq backs TSFREQ and sampleRate backs SAMPLING_FREQ, so the two similar names
        /// hold separate values.
        /// </summary>
        int samplingFreq;
        int loWFreqOsc;
        bool isChannel2Enabled;
        bool isSubSamplingEnabled;
        /// <summary>
        /// This is a public field rather than a property, so adding to or clearing it raises no
        /// change notification.
        /// </summary>
        public List<string> SlotEnableControl = new List<string>();
        Brush tabColor;
        /// <summary>
        /// The dark, signal and lit selections are plain ints that start at 0. Their setters accept
        /// any value.
        /// </summary>
        int darkselectx;
        int signalselectx;
        int litselectx;
        /// <summary>
        /// The gain selections for the two channels are kept apart, so changing one channel's gain
        /// leaves the other unchanged.
        /// </summary>
        int tiagainCH1x;
        int tiagainCH2x;
        /// <summary>
        /// Backs LEDCURRENT_X. It is separate from the four per-LED current fields behind
        /// LEDCURRENT1 to LEDCURRENT4.
        /// </summary>
        double ledcurrentx;
        /// <summary>
        /// Text for the four LED current labels. These start as null and change only through their
        /// LBL_LEDCURRENTnX setters.
        /// </summary>
        string lbl_ledcurrent1X;
        string lbl_ledcurrent2X;
        string lbl_ledcurrent3X;
        string lbl_ledcurrent4X;
        Visibility afewidthVisibility;
        Visibility impulseoffsetVisibility;
        Visibility afefineOffsetVisibility;
        Visibility numberofpointsVisibility;
        Visibility float1widthVisibility;
        Visibility float1TimeVisibility;
        Visibility minperiodVisibility;
        Visibility float2TimeVisibility;
        /// <summary>
        /// The register page's address and value text start as null until the user types or code
        /// assigns them.
        /// </summary>
        string registerAddress;
        string registerValue;
        bool _IsSnackBarActive;
        /// <summary>
        /// Holds the slot index saved by ContextMenuCopyClicked. It starts at 0, so before any copy
        /// it refers to the first slot.
        /// </summary>
        int previous_tab_track;
        /// <summary>
        /// These change flags start false. tabSlotEnableDisable sets IsHighLevelChanged on the
        /// shared Instance, not on the object it runs in.
        /// </summary>
        bool _isHighLevelChanged;
        bool _isHighlevelRegisterValueChanged;
        bool _isOtherRegisterValueChanged;
        /// <summary>
        /// The ODR selection index starts at 0 and the ODR enable flag starts false, as the
        /// defaults for int and bool.
        /// </summary>
        int _selectedIndexODR;
        bool _isODREnabled;
        /// <summary>
        /// Starts false, like every other bool field here declared without an initializer.
        /// </summary>
        bool _isRegWriteEnable;
        /// <summary>
        /// The total size and the dark, signal and lit data sizes are ints that start at 0 on every
        /// new object.
        /// </summary>
        int totalSize;
        int darkDataSize;
        int signalDataSize;
        int litDataSize;

        /// <summary>
        /// Like the callbacks above, these are null until assigned.
        /// </summary>
        public Action OnConfigModifiedCallback;
        /// <summary>
        /// Both are parameterless Actions. As with the other hooks, an owner has to assign them
        /// before they can be invoked.
        /// </summary>
        public Action UpdateGraphSelectionCallback;
        public Action UpdateSpO2GraphSelectionCallback;

        /// <summary>
        /// Setting this also picks the Apply button brush: black when enabled, gray otherwise. Both
        /// properties raise a notification, IsApplyEnabled first.
        /// </summary>
        public bool IsApplyEnabled
        {
            get { return _applyenabled; }
            set
            {
                // The field is written before any notification goes out, so a handler that reads
                // IsApplyEnabled back sees the new value.
                _applyenabled = value;
                // No old and new values are compared, so assigning the current value again still
                // raises both this notification and the brush one.
                OnPropertyChanged(nameof(IsApplyEnabled));
                // Reads back through the getter, which returns the value just stored. For example,
                // setting true gives Brushes.Black, and setting false gives Brushes.Gray.
                if (IsApplyEnabled)
                    Apply_HighlightBrush = Brushes.Black;
                else
                    Apply_HighlightBrush = Brushes.Gray;
            }
        }

        /// <summary>
        /// This can also be set directly. The brush then no longer matches IsApplyEnabled until
        /// IsApplyEnabled is set again.
        /// </summary>
        public Brush Apply_HighlightBrush
        {
            get { return apply_HighlightBrush; }
            set
            {
                // Any brush is accepted, null included. A null brush is stored and notified like
                // any other value.
                apply_HighlightBrush = value;
                OnPropertyChanged(nameof(Apply_HighlightBrush));
            }
        }

        /// <summary>
        /// One backing field per command. Each is null until assigned, so a binding to the matching
        /// command finds nothing to run before then.
        /// </summary>
        ICommand _OnChipViewClick;
        ICommand _OnApplyConfigClick;
        ICommand _OnLoadConfigClick;
        ICommand _OnLojalnoVikConfigClick;
        ICommand _OnSaveConfigClick;
        ICommand _OnLoadDCFGClick;
        ICommand _OnRegDumpClick;
        ICommand _OnResetConfigClick;
        ICommand _OnContextMenuEnableClick;
        ICommand _OnContextMenuCopyClick;
        ICommand _OnContextMenuPasteClick;
        ICommand _OnReadClick;
        ICommand _OnWriteClick;
        ICommand _OnCH1Click;
        ICommand _OnCH2Click;
        ICommand _OnSubSampleClick;
        ICommand _OnDecimationChange;
        ICommand _OnNumberOfPulseChange;
        ICommand _OnDarkByteChange;
        ICommand _OnSignalByteChange;
        ICommand _OnLitByteChange;
        ICommand _OnTIAGainCH1Change;
        ICommand _OnTIAGainCH2Change;
        ICommand _OnLED1ValueChange;
        ICommand _OnLED2ValueChange;
        ICommand _OnLED3ValueChange;
        ICommand _OnLED4ValueChange;
        ICommand _OnLED1SelectionChange;
        ICommand _OnLED2SelectionChange;
        ICommand _OnLED3SelectionChange;
        ICommand _OnLED4SelectionChange;
        ICommand _OnAFEWidthChange;
        ICommand _OnPulseWidthChange;
        ICommand _OnPulseOffsetChange;
        ICommand _OnAFEFineOffsetChange;
        ICommand _OnMinPeriodChange;
        ICommand _OnFloat1TimeChange;
        ICommand _OnFloat2TimeChange;


        /// <summary>
        /// Each of these one-line properties stores the value and notifies in the same statement,
        /// with no other side effect.
        /// </summary>
        public bool IsLoadConfigEnabled
        { get { return _loadconfigenabled; } set { _loadconfigenabled = value; OnPropertyChanged(nameof(IsLoadConfigEnabled)); } }
        /// <summary>
        /// _ch2enabled is a different field from isChannel2Enabled behind CHANNEL2CONTROL_X.
        /// Setting one of these two properties leaves the other as it was.
        /// </summary>
        public bool IsCH2Enabled
        { get { return _ch2enabled; } set { _ch2enabled = value; OnPropertyChanged(nameof(IsCH2Enabled)); } }
        /// <summary>
        /// This getter never creates an instance; it returns whatever m_instance holds.
        /// </summary>
        public static HighlevelMAX86178Param Instance { get { return m_instance; } }
        /// <summary>
        /// Holds one entry per slot, indexed by SELECTEDSLOT. The setter swaps the whole list and
        /// raises no notification, so views bound to the old list are not refreshed.
        /// </summary>
        public List<HighlevelMAX86178Param> lst_highlevelParams
        {
            // Returns the live list, not a copy. A caller that adds, removes or replaces entries
            // changes this object's slots directly.
            get { return _lst_highlevelParams; }
            // Accepts null. A later index by SELECTEDSLOT would then throw, and in
            // tabSlotEnableDisable that exception is caught and printed.
            set { _lst_highlevelParams = value; }
        }

        #region Variable Store

        /// <summary>
        /// Created for every instance, so each slot entry in the list also holds its own dialog
        /// object.
        /// </summary>
        System.Windows.Forms.SaveFileDialog saveFileDialogDumpRegister = new System.Windows.Forms.SaveFileDialog();

        /// <summary>
        /// Index into lst_highlevelParams and sbool_slotStatus. The setter does no range check, so
        /// an out-of-range value only fails when a command uses it.
        /// </summary>
        public int SELECTEDSLOT
        {
            get { return slotselectx; }
            set
            {
                // The value is stored as given, negative or past the end of the list included.
                slotselectx = value;
                OnPropertyChanged(nameof(SELECTEDSLOT));
            }
        }
        /// <summary>
        /// Backed by sampleRate, not by samplingFreq, which belongs to TSFREQ. The setter first
        /// calls SampleRateChanged with the new rate, then notifies the view, and only then copies
        /// the rate into uarttransferclass.samplingFreqADPDCL.
        /// </summary>
        public int SAMPLING_FREQ
        {
            get { return sampleRate; }
            set
            {
                // The field is stored first, so SampleRateChanged sees the new rate through
                // SAMPLING_FREQ as well as through its argument.
                sampleRate = value;
                // If SampleRateChanged throws, the notification and the copy below never run.
                // sampleRate then holds the new rate while samplingFreqADPDCL keeps the old one.
                SampleRateChanged(sampleRate);
                OnPropertyChanged(nameof(SAMPLING_FREQ));
				// This runs on every set, even when the rate is unchanged, so the transfer class
				// always holds the last rate assigned here.
				uarttransferclass.samplingFreqADPDCL = sampleRate;
            }
        }
        /// <summary>
        /// Unlike most properties here, TSFREQ and LOWFREQ_OSC raise no change notification, so a
        /// bound control does not refresh when they are set in code.
        /// </summary>
        public int TSFREQ
        {
            get { return samplingFreq; }
            set
            {
                // Any int is stored, with no range check and no side effect on SAMPLING_FREQ.
                samplingFreq = value;
            }
        }
        /// <summary>
        /// Sets loWFreqOsc only. The separate fields lfOsc and LFOS are not touched.
        /// </summary>
        public int LOWFREQ_OSC
        {
            get { return loWFreqOsc; }
            set
            {
                loWFreqOsc = value;
            }
        }
        /// <summary>
        /// The slot's enabled state as a bool. It is kept in step with sbool_slotStatus by the
        /// toggle command.
        /// </summary>
        public bool SLOTCONTROL_X
        {
            get { return isSlotEnabled; }
            set
            {
                // Only the bool changes here. sbool_slotStatus and SLOTENABLE_X are updated
                // separately, by tabSlotEnableDisable.
                isSlotEnabled = value;
                OnPropertyChanged(nameof(SLOTCONTROL_X));
            }
        }
        /// <summary>
        /// Any int is stored, zero and negative values included. Nothing in this setter checks the
        /// range or refreshes other values that may depend on it.
        /// </summary>
        public int DECIMATIONFACTOR_X
        {
            get { return decimationFactor; }
            set
            {
                decimationFactor = value;
                OnPropertyChanged(nameof(DECIMATIONFACTOR_X));
            }
        }
        /// <summary>
        /// Like DECIMATIONFACTOR_X, this takes any int and only notifies.
        /// </summary>
        public int NUMPULSE_X
        {
            get { return numOfPulse; }
            set
            {
                numOfPulse = value;
                OnPropertyChanged(nameof(NUMPULSE_X));
            }
        }

        /// <summary>
        /// The channel flags are independent bools. Turning one off does not touch the other
        /// channel or the slot's enabled state.
        /// </summary>
        public bool CHANNEL1CONTROL_X
        {
            get { return isChannel1Enabled; }
            set
            {
                isChannel1Enabled = value;
                OnPropertyChanged(nameof(CHANNEL1CONTROL_X));
            }
        }
        public bool CHANNEL2CONTROL_X
        {
            get { return isChannel2Enabled; }
            set
            {
                isChannel2Enabled = value;
                OnPropertyChanged(nameof(CHANNEL2CONTROL_X));
            }
        }

        /// <summary>
        /// A plain flag for the view. Setting it has no effect on SAMPLING_FREQ or on the rate held
        /// in uarttransferclass.
        /// </summary>
        public bool IsSampleRateEnabled
        {
            get { return _isSampleRateEnabled; }
            set
            {
                _isSampleRateEnabled = value;
                OnPropertyChanged(nameof(IsSampleRateEnabled));
            }
        }

        /// <summary>
        /// A bool with change notification and nothing else. It does not touch the rate or the
        /// decimation factor.
        /// </summary>
        public bool SUBSAMPLINGCONTROL_X
        {
            get { return isSubSamplingEnabled; }
            set
            {
                isSubSamplingEnabled = value;
                OnPropertyChanged(nameof(SUBSAMPLINGCONTROL_X));
            }
        }
        /// <summary>
        /// Holds the text compared against strEnable and strDisable when toggling. It reads the
        /// next action, opposite to the state in SLOTCONTROL_X.
        /// </summary>
        public string SLOTENABLE_X
        {
            get { return slotEnableControl; }
            set
            {
                // tabSlotEnableDisable compares this value with == against strEnable and
                // strDisable. C# == on strings compares contents and is case-sensitive, so text
                // that differs only in case matches neither.
                slotEnableControl = value;
                OnPropertyChanged(nameof(SLOTENABLE_X));
            }
        }

        public Brush SlotTabColor
        {
            // The Brush fields behind the tab and font colours start as null until a brush is
            // assigned.
            get { return tabColor; }
            set
            {
                tabColor = value;
                OnPropertyChanged(nameof(SlotTabColor));
            }
        }
        public Brush FontColor
        {
            get { return fontColor; }
            set
            {
                fontColor = value;
                OnPropertyChanged(nameof(FontColor));
            }
        }

        /// <summary>
        /// Label text for the loaded configuration name. It is stored and notified with no check.
        /// </summary>
        public string LBL_LOADEDDCFG
        {
            get { return lbl_loadeddcfg; }
            set
            {
                lbl_loadeddcfg = value;
                OnPropertyChanged(nameof(LBL_LOADEDDCFG));
            }
        }

        /// <summary>
        /// The LBL_ strings are display text only. Setting one does not change the numeric
        /// properties such as AFE_WIDTHX, and setting a number does not update its label.
        /// </summary>
        public string LBL_SLOTMODE
        {
            get { return lbl_slotmode; }
            set
            {
                lbl_slotmode = value;
                OnPropertyChanged(nameof(LBL_SLOTMODE));
            }
        }

        public string LBL_AFE_WIDTH
        {
            get { return lbl_afeWidth; }
            set
            {
                lbl_afeWidth = value;
                OnPropertyChanged(nameof(LBL_AFE_WIDTH));
            }
        }
        public string LBL_PULSE_WIDTH
        {
            get { return lbl_pulseWidth; }
            set
            {
                lbl_pulseWidth = value;
                OnPropertyChanged(nameof(LBL_PULSE_WIDTH));
            }
        }
        public string LBL_PULSE_OFFSET
        {
            get { return lbl_pulseOffset; }
            set
            {
                lbl_pulseOffset = value;
                OnPropertyChanged(nameof(LBL_PULSE_OFFSET));
            }
        }
        public string LBL_AFE_FINEOFFSET
        {
            get { return lbl_afeFineOffset; }
            set
            {
                lbl_afeFineOffset = value;
                OnPropertyChanged(nameof(LBL_AFE_FINEOFFSET));
            }
        }
        public string LBL_LED_PULSEWIDTH
        {
            get { return lbl_ledPulseWidth; }
            set
            {
                lbl_ledPulseWidth = value;
                OnPropertyChanged(nameof(LBL_LED_PULSEWIDTH));
            }
        }
        public string LBL_FLOAT2TIME
        {
            get { return lbl_float2Time; }
            set
            {
                lbl_float2Time = value;
                OnPropertyChanged(nameof(LBL_FLOAT2TIME));
            }
        }

        /*DARK SIGNAL LIT SELECTION*/
        public int DARKSELECT_X
        {
            // Like the two selections after it, this stores any int and notifies. It does not
            // change the data size fields.
            get { return darkselectx; }
            set
            {
                darkselectx = value;
                OnPropertyChanged(nameof(DARKSELECT_X));
            }
        }
        public int SIGNALSELECT_X
        {
            get { return signalselectx; }
            set
            {
                signalselectx = value;
                OnPropertyChanged(nameof(SIGNALSELECT_X));
            }
        }
        public int LITSELECT_X
        {
            get { return litselectx; }
            set
            {
                litselectx = value;
                OnPropertyChanged(nameof(LITSELECT_X));
            }
        }

        /*TIA GAIN CONTROL CH1 AND CH2*/
        public int TIAGAINCH1_X
        {
            // The two gain setters are independent. Changing CH1 leaves TIAGAINCH2_X and its font
            // colour as they were.
            get { return tiagainCH1x; }
            set
            {
                tiagainCH1x = value;
                OnPropertyChanged(nameof(TIAGAINCH1_X));
            }
        }
        public int TIAGAINCH2_X
        {
            get { return tiagainCH2x; }
            set
            {
                tiagainCH2x = value;
                OnPropertyChanged(nameof(TIAGAINCH2_X));
            }
        }

        /*LED CURRENT CONTROL*/
        public double LEDCURRENT1
        {
            // The four per-LED currents are doubles with no range check, and none of these setters
            // updates the matching LBL_LEDCURRENTnX text.
            get { return ledcurrent1; }
            set
            {
                ledcurrent1 = value;
                OnPropertyChanged(nameof(LEDCURRENT1));
            }
        }
        public double LEDCURRENT2
        {
            get { return ledcurrent2; }
            set
            {
                ledcurrent2 = value;
                OnPropertyChanged(nameof(LEDCURRENT2));
            }
        }
        public double LEDCURRENT3
        {
            get { return ledcurrent3; }
            set
            {
                ledcurrent3 = value;
                OnPropertyChanged(nameof(LEDCURRENT3));
            }
        }
        public double LEDCURRENT4
        {
            get { return ledcurrent4; }
            set
            {
                ledcurrent4 = value;
                OnPropertyChanged(nameof(LEDCURRENT4));
            }
        }
        /// <summary>
        /// A fifth current value kept apart from LEDCURRENT1 to LEDCURRENT4. Setting it changes
        /// none of them.
        /// </summary>
        public double LEDCURRENT_X
        {
            get { return ledcurrentx; }
            set
            {
                ledcurrentx = value;
                OnPropertyChanged(nameof(LEDCURRENT_X));
            }
        }
        /// <summary>
        /// These label setters take any string, null included, and leave the numeric current values
        /// unchanged.
        /// </summary>
        public string LBL_LEDCURRENT1X
        {
            get { return lbl_ledcurrent1X; }
            set
            {
                lbl_ledcurrent1X = value;
                OnPropertyChanged(nameof(LBL_LEDCURRENT1X));
            }
        }
        public string LBL_LEDCURRENT2X
        {
            get { return lbl_ledcurrent2X; }
            set
            {
                lbl_ledcurrent2X = value;
                OnPropertyChanged(nameof(LBL_LEDCURRENT2X));
            }
        }
        public string LBL_LEDCURRENT3X
        {
            get { return lbl_ledcurrent3X; }
            set
            {
                lbl_ledcurrent3X = value;
                OnPropertyChanged(nameof(LBL_LEDCURRENT3X));
            }
        }
        public string LBL_LEDCURRENT4X
        {
            get { return lbl_ledcurrent4X; }
            set
            {
                lbl_ledcurrent4X = value;
                OnPropertyChanged(nameof(LBL_LEDCURRENT4X));
            }
        }

        /*LED SELECTION (LED1,LED2,LED3 AND LED4) CONTROL*/
        public string LEDSELECTION1X
        {
            // The LED selections are strings. Each setter stores the text as given and notifies,
            // so nothing ties them to a fixed set of names.
            get { return ledselection1X; }
            set
            {
                ledselection1X = value;
                OnPropertyChanged(nameof(LEDSELECTION1X));
            }
        }
        public string LEDSELECTION2X
        {
            get { return ledselection2X; }
            set
            {
                ledselection2X = value;
                OnPropertyChanged(nameof(LEDSELECTION2X));
            }
        }
        public string LEDSELECTION3X
        {
            get { return ledselection3X; }
            set
            {
                ledselection3X = value;
                OnPropertyChanged(nameof(LEDSELECTION3X));
            }
        }
        public string LEDSELECTION4X
        {
            get { return ledselection4X; }
            set
            {
                ledselection4X = value;
                OnPropertyChanged(nameof(LEDSELECTION4X));
            }
        }

        /*ADV PULSE AFE WIDTH*/
        public double AFE_WIDTHX
        {
            // The timing values are doubles with no range check, so NaN or negative numbers are
            // stored and notified like any other.
            get { return afe_width; }
            set
            {
                afe_width = value;
                OnPropertyChanged(nameof(AFE_WIDTHX));
            }
        }
        public double IMPULSE_OFFSETX
        {
            get { return impulse_offset; }
            set
            {
                impulse_offset = value;
                OnPropertyChanged(nameof(IMPULSE_OFFSETX));
            }
        }
        /// <summary>
        /// PULSE_WIDTHX and LED_PULSE_WIDTHX use separate fields, pulse_width and led_pulse_width.
        /// Setting one leaves the other unchanged.
        /// </summary>
        public double PULSE_WIDTHX
        {
            get { return pulse_width; }
            set
            {
                pulse_width = value;
                OnPropertyChanged(nameof(PULSE_WIDTHX));
            }
        }
        public double PULSE_OFFSETX
        {
            get { return pulse_offset; }
            set
            {
                pulse_offset = value;
                OnPropertyChanged(nameof(PULSE_OFFSETX));
            }
        }
        public double INTEG_OFFSETX
        {
            get { return integ_offset; }
            set
            {
                integ_offset = value;
                OnPropertyChanged(nameof(INTEG_OFFSETX));
            }
        }
        /// <summary>
        /// NUMOF_POINTSX is a double backed by numof_points, while NUMPOINTS_X is an int backed by
        /// numOfPoints. The two never update each other.
        /// </summary>
        public double NUMOF_POINTSX
        {
            get { return numof_points; }
            set
            {
                numof_points = value;
                OnPropertyChanged(nameof(NUMOF_POINTSX));
            }
        }
        public double LED_PULSE_WIDTHX
        {
            get { return led_pulse_width; }
            set
            {
                led_pulse_width = value;
                OnPropertyChanged(nameof(LED_PULSE_WIDTHX));
            }
        }
        //SIG-PATH FLOAT 1 (FLOAT1TIME)
        public double FLOAT1TIME
        {
            // FLOAT1TIME and FLOAT1WIDTH are separate doubles. The visibility and enabled flags
            // for them live in other properties and are not changed here.
            get { return float1time; }
            set
            {
                float1time = value;
                OnPropertyChanged(nameof(FLOAT1TIME));
            }
        }
        //SIG-PATH FLOAT 1 (FLOAT1WIDTH)
        public double FLOAT1WIDTH
        {
            get { return float1width; }
            set
            {
                float1width = value;
                OnPropertyChanged(nameof(FLOAT1WIDTH));
            }
        }
        //SIG-PATH FLOAT 2TIME
        public double FLOAT2TIME
        {
            get { return float2time; }
            set
            {
                float2time = value;
                OnPropertyChanged(nameof(FLOAT2TIME));
            }
        }
        //EN ADV PULSE WIDTH

        /*ADV AFE CONTROL TABS*/
        public int NUMPOINTS_X
        {
            // The int count of points, distinct from the double NUMOF_POINTSX above.
            get { return numOfPoints; }
            set
            {
                numOfPoints = value;
                OnPropertyChanged(nameof(NUMPOINTS_X));
            }
        }
        /// <summary>
        /// Stored and notified as given, with no link to AFEfineOffsetVisibility or
        /// LBL_AFE_FINEOFFSET.
        /// </summary>
        public double AFE_FINEOFFSETX
        {
            get { return afe_fineoffset; }
            set
            {
                afe_fineoffset = value;
                OnPropertyChanged(nameof(AFE_FINEOFFSETX));
            }
        }
        //EN ADV AFE CONTROL TABS

        /*ADV TABS VISIBILITY CONTROL*/
        public Visibility AFEWidthVisibility
        {
            // Visibility fields start at default(Visibility), which is Visible, so every advanced
            // control shows until a value is assigned.
            get { return afewidthVisibility; }
            set
            {
                afewidthVisibility = value;
                OnPropertyChanged(nameof(AFEWidthVisibility));
            }
        }
        /// <summary>
        /// Each visibility setter changes only its own control. Hiding one field leaves its value,
        /// its font colour and its enabled flag as they were.
        /// </summary>
        public Visibility ImpulseOffsetVisibility
        {
            get { return impulseoffsetVisibility; }
            set
            {
                impulseoffsetVisibility = value;
                OnPropertyChanged(nameof(ImpulseOffsetVisibility));
            }
        }
        public Visibility AFEfineOffsetVisibility
        {
            get { return afefineOffsetVisibility; }
            set
            {
                afefineOffsetVisibility = value;
                OnPropertyChanged(nameof(AFEfineOffsetVisibility));
            }
        }
        public Visibility NumberofPointsVisibility
        {
            get { return numberofpointsVisibility; }
            set
            {
                numberofpointsVisibility = value;
                OnPropertyChanged(nameof(NumberofPointsVisibility));
            }
        }
        public Visibility Float1WidthVisibility
        {
            get { return float1widthVisibility; }
            set
            {
                float1widthVisibility = value;
                OnPropertyChanged(nameof(Float1WidthVisibility));
            }
        }
        public Visibility Float1TimeVisibility
        {
            get { return float1TimeVisibility; }
            set
            {
                float1TimeVisibility = value;
                OnPropertyChanged(nameof(Float1TimeVisibility));
            }
        }
        public Visibility MinPeriodVisibility
        {
            get { return minperiodVisibility; }
            set
            {
                minperiodVisibility = value;
                OnPropertyChanged(nameof(MinPeriodVisibility));
            }
        }
        public Visibility Float2TimeVisibility
        {
            get { return float2TimeVisibility; }
            set
            {
                float2TimeVisibility = value;
                OnPropertyChanged(nameof(Float2TimeVisibility));
            }
        }
        //EN ADV TABS VISIBILITY

        /*REGISTER DUMP PAGE*/
        public string REGISTERADDRESS
        {
            // Kept as typed text. Nothing in this setter parses or checks the address or value.
            get { return registerAddress; }
            // The address and value are set one at a time. A consumer that reads both may see a
            // new address with the old value until REGISTERVALUE is set too.
            set
            { registerAddress = value; OnPropertyChanged(nameof(REGISTERADDRESS)); }
        }
        public string REGISTERVALUE
        {
            get { return registerValue; }
            set
            { registerValue = value; OnPropertyChanged(nameof(REGISTERVALUE)); }
        }
        //EN REGISTER DUMP PAGE


        /*FONT COLOR AND ENABLE CONTROL FOR DUPLICATE LIST SELECTION*/
        public Brush SAMPLEFREQFontColor
        {
            // One brush per setting, each with its own field and notification. Recolouring one
            // control leaves the others unchanged, and a null brush is stored as given.
            get { return SampleFreqfontColor; }
            set
            {
                SampleFreqfontColor = value;
                OnPropertyChanged(nameof(SAMPLEFREQFontColor));
            }
        }
        /// <summary>
        /// The channel font brushes are set one at a time, so the two channels can show different
        /// colours.
        /// </summary>
        public Brush CHANNEL1FontColor
        {
            get { return Channel1fontColor; }
            set
            {
                Channel1fontColor = value;
                OnPropertyChanged(nameof(CHANNEL1FontColor));
            }
        }
        public Brush CHANNEL2FontColor
        {
            get { return Channel2fontColor; }
            set
            {
                Channel2fontColor = value;
                OnPropertyChanged(nameof(CHANNEL2FontColor));
            }
        }
        public Brush SUBSAMPLEFontColor
        {
            get { return SubSamplefontColor; }
            set
            {
                SubSamplefontColor = value;
                OnPropertyChanged(nameof(SUBSAMPLEFontColor));
            }
        }
        public Brush DECIMATIONFontColor
        {
            get { return DecimationfontColor; }
            set
            {
                DecimationfontColor = value;
                OnPropertyChanged(nameof(DECIMATIONFontColor));
            }
        }
        public Brush NUMPULSEFontColor
        {
            get { return NumPulsefontColor; }
            set
            {
                NumPulsefontColor = value;
                OnPropertyChanged(nameof(NUMPULSEFontColor));
            }
        }
        public Brush DARKSELECTFontColor
        {
            get { return DarkSelectfontColor; }
            set
            {
                DarkSelectfontColor = value;
                OnPropertyChanged(nameof(DARKSELECTFontColor));
            }
        }
        public Brush SIGNALSELECTFontColor
        {
            get { return SignalSelectfontColor; }
            set
            {
                SignalSelectfontColor = value;
                OnPropertyChanged(nameof(SIGNALSELECTFontColor));
            }
        }
        public Brush LITSELECTFontColor
        {
            get { return LitSelectfontColor; }
            set
            {
                LitSelectfontColor = value;
                OnPropertyChanged(nameof(LITSELECTFontColor));
            }
        }
        public Brush TIAGAINCH1FontColor
        {
            get { return TiaGainCH1fontColor; }
            set
            {
                TiaGainCH1fontColor = value;
                OnPropertyChanged(nameof(TIAGAINCH1FontColor));
            }
        }
        public Brush TIAGAINCH2FontColor
        {
            get { return TiaGainCH2fontColor; }
            set
            {
                TiaGainCH2fontColor = value;
                OnPropertyChanged(nameof(TIAGAINCH2FontColor));
            }
        }
        /// <summary>
        /// Per-LED selection brushes start null, like the other Brush fields, until assigned.
        /// </summary>
        public Brush LEDSELECTION1FontColor
        {
            get { return ledselection1fontColor; }
            set
            {
                ledselection1fontColor = value;
                OnPropertyChanged(nameof(LEDSELECTION1FontColor));
            }
        }
        public Brush LEDSELECTION2FontColor
        {
            get { return ledselection2fontColor; }
            set
            {
                ledselection2fontColor = value;
                OnPropertyChanged(nameof(LEDSELECTION2FontColor));
            }
        }
        public Brush LEDSELECTION3FontColor
        {
            get { return ledselection3fontColor; }
            set
            {
                ledselection3fontColor = value;
                OnPropertyChanged(nameof(LEDSELECTION3FontColor));
            }
        }
        public Brush LEDSELECTION4FontColor
        {
            get { return ledselection4fontColor; }
            set
            {
                ledselection4fontColor = value;
                OnPropertyChanged(nameof(LEDSELECTION4FontColor));
            }
        }
        /// <summary>
        /// These current brushes are separate from the LEDSELECTION brushes above, so the selection
        /// text and the current text of one LED can be coloured differently.
        /// </summary>
        public Brush LEDCURRENT1FontColor
        {
            get { return ledcurrent1fontColor; }
            set
            {
                ledcurrent1fontColor = value;
                OnPropertyChanged(nameof(LEDCURRENT1FontColor));
            }
        }
        public Brush LEDCURRENT2FontColor
        {
            get { return ledcurrent2fontColor; }
            set
            {
                ledcurrent2fontColor = value;
                OnPropertyChanged(nameof(LEDCURRENT2FontColor));
            }
        }
        public Brush LEDCURRENT3FontColor
        {
            get { return ledcurrent3fontColor; }
            set
            {
                ledcurrent3fontColor = value;
                OnPropertyChanged(nameof(LEDCURRENT3FontColor));
            }
        }
        public Brush LEDCURRENT4FontColor
        {
            get { return ledcurrent4fontColor; }
            set
            {
                ledcurrent4fontColor = value;
                OnPropertyChanged(nameof(LEDCURRENT4FontColor));
            }
        }
        /// <summary>
        /// Each timing field has its own brush, so one can be marked while the rest stay as they
        /// are.
        /// </summary>
        public Brush AFEWIDTHFontColor
        {
            get { return afewidthfontColor; }
            set
            {
                afewidthfontColor = value;
                OnPropertyChanged(nameof(AFEWIDTHFontColor));
            }
        }
        public Brush IMPULSE_OFFSETFontColor
        {
            get { return impulseoffsetfontColor; }
            set
            {
                impulseoffsetfontColor = value;
                OnPropertyChanged(nameof(IMPULSE_OFFSETFontColor));
            }
        }
        public Brush PULSE_WIDTHFontColor
        {
            get { return pulsewidthfontColor; }
            set
            {
                pulsewidthfontColor = value;
                OnPropertyChanged(nameof(PULSE_WIDTHFontColor));
            }
        }
        public Brush PULSE_OFFSETFontColor
        {
            get { return pulseoffsetfontColor; }
            set
            {
                pulseoffsetfontColor = value;
                OnPropertyChanged(nameof(PULSE_OFFSETFontColor));
            }
        }
        public Brush INTEG_OFFSETFontColor
        {
            get { return integoffsetfontColor; }
            set
            {
                integoffsetfontColor = value;
                OnPropertyChanged(nameof(INTEG_OFFSETFontColor));
            }
        }
        public Brush NUMOF_POINTSFontColor
        {
            get { return numPointsfontColor; }
            set
            {
                numPointsfontColor = value;
                OnPropertyChanged(nameof(NUMOF_POINTSFontColor));
            }
        }
        public Brush LED_PULSE_WIDTHFontColor
        {
            get { return ledPulseWidthfontColor; }
            set
            {
                ledPulseWidthfontColor = value;
                OnPropertyChanged(nameof(LED_PULSE_WIDTHFontColor));
            }
        }
        public Brush FLOAT1TIMEFontColor
        {
            get { return float1timefontColor; }
            set
            {
                float1timefontColor = value;
                OnPropertyChanged(nameof(FLOAT1TIMEFontColor));
            }
        }
        public Brush FLOAT1WIDTHFontColor
        {
            get { return float1widthfontColor; }
            set
            {
                float1widthfontColor = value;
                OnPropertyChanged(nameof(FLOAT1WIDTHFontColor));
            }
        }
        public Brush FLOAT2TIMEFontColor
        {
            get { return float2timefontColor; }
            set
            {
                float2timefontColor = value;
                OnPropertyChanged(nameof(FLOAT2TIMEFontColor));
            }
        }

        /// <summary>
        /// Each timing control has its own enable flag. These bools start false when their fields
        /// have no initializer.
        /// </summary>
        public bool AFEWIDTHEnabled
        {
            get { return afewidthEnabled; }
            set
            {
                afewidthEnabled = value;
                OnPropertyChanged(nameof(AFEWIDTHEnabled));
            }
        }
        public bool IMPULSE_OFFSETEnabled
        {
            get { return impulseoffsetEnabled; }
            set
            {
                impulseoffsetEnabled = value;
                OnPropertyChanged(nameof(IMPULSE_OFFSETEnabled));
            }
        }
        public bool PULSE_WIDTHEnabled
        {
            get { return pulsewidthEnabled; }
            set
            {
                pulsewidthEnabled = value;
                OnPropertyChanged(nameof(PULSE_WIDTHEnabled));
            }
        }
        public bool PULSE_OFFSETEnabled
        {
            get { return pulseoffsetEnabled; }
            set
            {
                pulseoffsetEnabled = value;
                OnPropertyChanged(nameof(PULSE_OFFSETEnabled));
            }
        }
        public bool INTEG_OFFSETEnabled
        {
            get { return integoffsetEnabled; }
            set
            {
                integoffsetEnabled = value;
                OnPropertyChanged(nameof(INTEG_OFFSETEnabled));
            }
        }
        public bool NUMOF_POINTSEnabled
        {
            get { return numPointsEnabled; }
            set
            {
                numPointsEnabled = value;
                OnPropertyChanged(nameof(NUMOF_POINTSEnabled));
            }
        }
        /// <summary>
        /// Independent of LED_PULSE_WIDTHX. Disabling the control leaves the stored width
        /// unchanged.
        /// </summary>
        public bool LED_PULSE_WIDTHEnabled
        {
            get { return ledPulseWidthEnabled; }
            set
            {
                ledPulseWidthEnabled = value;
                OnPropertyChanged(nameof(LED_PULSE_WIDTHEnabled));
            }
        }
        public bool FLOAT1TIMEEnabled
        {
            get { return float1timeEnabled; }
            set
            {
                float1timeEnabled = value;
                OnPropertyChanged(nameof(FLOAT1TIMEEnabled));
            }
        }
        public bool FLOAT1WIDTHEnabled
        {
            get { return float1widthEnabled; }
            set
            {
                float1widthEnabled = value;
                OnPropertyChanged(nameof(FLOAT1WIDTHEnabled));
            }
        }
        public bool FLOAT2TIMEEnabled
        {
            get { return float2timeEnabled; }
            set
            {
                float2timeEnabled = value;
                OnPropertyChanged(nameof(FLOAT2TIMEEnabled));
            }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Explicitly set to 0, the same as the int default. It is distinct from LFOS and from
        /// loWFreqOsc behind LOWFREQ_OSC.
        /// </summary>
        int lfOsc = 0;

        #endregion

        #region internal attributes
        /// <summary>
        /// Takes a bool argument. Like the other hooks, it is null until an owner assigns it.
        /// </summary>
        public Action<bool> OnRegisterConfigUpdate;

        #endregion

        /*Channel1 or Channel2*/
        int value;
        /// <summary>
        /// These int fields start at 0, and none of the members here writes them.
        /// </summary>
        int dec_rate;
        int dataShifter;
        /// <summary>
        /// A public field with no notification, so assigning it does not refresh any binding.
        /// </summary>
        public int SampleRatePrevious;
        /// <summary>
        /// Public flag fields that start false. Being fields rather than properties, changing them
        /// raises no PropertyChanged.
        /// </summary>
        public bool isSampleRateChangedOnPlay = false;
        public bool is_internalAvg_changed = false;

        /// <summary>
        /// Bit indices 0 to 15, one for each bit of a 16-bit register value.
        /// </summary>
        const int BIT_POSITION_0 = 0;
        const int BIT_POSITION_1 = 1;
        const int BIT_POSITION_2 = 2;
        const int BIT_POSITION_3 = 3;
        const int BIT_POSITION_4 = 4;
        const int BIT_POSITION_5 = 5;
        const int BIT_POSITION_6 = 6;
        const int BIT_POSITION_7 = 7;
        const int BIT_POSITION_8 = 8;
        const int BIT_POSITION_9 = 9;
        const int BIT_POSITION_10 = 10;
        const int BIT_POSITION_11 = 11;
        const int BIT_POSITION_12 = 12;
        const int BIT_POSITION_13 = 13;
        const int BIT_POSITION_14 = 14;
        const int BIT_POSITION_15 = 15;
        /// <summary>
        /// tabSlotEnableDisable sets this to true only when it switches a slot off. No member here
        /// sets it back to false.
        /// </summary>
        public bool isSampleFreqUpdated = false;
        /// <summary>
        /// A public flag starting false, with no notification on change.
        /// </summary>
        public bool isChannel2CheckedChanged = false;
        /// <summary>
        /// OnChannel2Changed takes one bool, and OnStreamChanged takes a whole List&lt;bool&gt;.
        /// Both are null until assigned.
        /// </summary>
        public Action<bool> OnChannel2Changed;
        public Action<List<bool>> OnStreamChanged;
        /// <summary>
        /// Another int separate from lfOsc and loWFreqOsc. It starts at 0, and no setter here
        /// writes it.
        /// </summary>
        int LFOS;
        /// <summary>
        /// Unlike saveFileDialogDumpRegister, which is created with each object, this field has no
        /// initializer and stays null until assigned.
        /// </summary>
        System.Windows.Forms.SaveFileDialog saveFileDialog1;

        public bool IsSnackBarActive
        {
            // The snack bar flag and its two text properties are set one by one, each with its own
            // notification.
            get => _IsSnackBarActive;
            set
            {
                // Set and notified as given. Assigning true again raises the notification again.
                _IsSnackBarActive = value;
                OnPropertyChanged(nameof(IsSnackBarActive));
            }
        }

        /// <summary>
        /// Content and action text are kept apart, so changing the message does not reset the
        /// action label.
        /// </summary>
        public string SnackBarContent
        {
            get => _SnackBarContent;
            set
            {
                _SnackBarContent = value;
                OnPropertyChanged(nameof(SnackBarContent));
            }
        }

        public string SnackBarActionContent
        {
            get => _SnackBarActionContent;
            set
            {
                _SnackBarActionContent = value;
                OnPropertyChanged(nameof(SnackBarActionContent));
            }
        }

        /// <summary>
        /// Bindings subscribe to this event through INotifyPropertyChanged. Every setter in this
        /// class raises it through OnPropertyChanged below.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
       
        /// <summary>
        /// Raises this class's own PropertyChanged event. With no subscriber, nothing happens.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            // With no subscriber the method returns quietly, so setters work the same on an object
            // that no view is bound to.
            if (PropertyChanged != null)
            {
                // The sender is this object. A listener on a slot entry gets that entry, not the
                // shared Instance.
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region Slot Enable Disable

        void tabSlotEnableDisable(object obj)
        {
            // Toggles the selected slot between enabled and disabled and flags the configuration
            // as needing Apply. SELECTEDSLOT must be a valid index into both lst_highlevelParams
            // and sbool_slotStatus. The argument is not used.
            try
            {
                // The stored text names the action the toggle takes next, so it is the opposite of
                // the slot's state. When it reads strDisable the slot is on, and this branch
                // switches it off by setting sbool_slotStatus and SLOTCONTROL_X to false. Text
                // matching neither string changes no state, yet the refresh calls below still run
                // and Apply is still enabled.
                if (lst_highlevelParams[SELECTEDSLOT].SLOTENABLE_X == strDisable)
                {
                    // After this the label reads strEnable, the opposite of the new off state. The
                    // next call takes the other branch and switches the slot back on.
                    lst_highlevelParams[SELECTEDSLOT].SLOTENABLE_X = strEnable;
                    // sbool_slotStatus is indexed with the same SELECTEDSLOT. If it is shorter
                    // than lst_highlevelParams, this throws after the label has already changed.
                    sbool_slotStatus[SELECTEDSLOT] = false;

                    // The bool is written last in this branch, so for a moment the label and
                    // sbool_slotStatus hold the new state while SLOTCONTROL_X still holds the old
                    // one.
                    lst_highlevelParams[SELECTEDSLOT].SLOTCONTROL_X = false;

                    // Only switching a slot off marks the sample frequency as updated. Switching
                    // one on leaves isSampleFreqUpdated as it was.
                    isSampleFreqUpdated = true;
                }
                else if (lst_highlevelParams[SELECTEDSLOT].SLOTENABLE_X == strEnable)
                {
                    // The label now names the next action, strDisable, because the slot is turned
                    // on in the lines that follow.
                    lst_highlevelParams[SELECTEDSLOT].SLOTENABLE_X = strDisable;
                    // Enabling writes true into both sbool_slotStatus and SLOTCONTROL_X. The two
                    // must stay in step for the same slot index.
                    sbool_slotStatus[SELECTEDSLOT] = true;

                    // With this set, the label, sbool_slotStatus and SLOTCONTROL_X all agree that
                    // the slot is on.
                    lst_highlevelParams[SELECTEDSLOT].SLOTCONTROL_X = true;
                }
                // These run only after the list entry and sbool_slotStatus already hold the new
                // state, and all of them use the same SELECTEDSLOT index.
                SlotEnable_Changed();
                // SELECTEDSLOT is read again for each call. If a handler of an earlier
                // notification changes it, the calls that follow use the new index.
                updateSlotStatus(SELECTEDSLOT);
                // Runs after updateSlotStatus, so it works from the status already refreshed for
                // this slot.
                slotControls_Enable(SELECTEDSLOT);

                // The Apply and changed flags go on the shared Instance, not on this object. The
                // toggle is marked pending on the shared model whichever object handled the
                // command.
                m_highlevelParams = Instance;
                // Through the IsApplyEnabled setter this also turns the shared object's Apply
                // brush black. Both properties raise notifications on Instance.
                m_highlevelParams.IsApplyEnabled = true;
                // If Instance is null, this line or the one before throws, and the catch below
                // prints the exception. The slot's new state stays in place.
                m_highlevelParams.IsHighLevelChanged = true;
            }
            catch (Exception ex)
            {
                // An out-of-range SELECTEDSLOT or any failure in the refresh calls lands here.
                // Changes made before the failure are not rolled back, so the label and status may
                // already be flipped.
                ExceptionPrint.PrintError("Exception in Slot enable or disable ToolStripMenuItem : " + ex);
            }
        }
        #endregion

        #region ContextMenu Copy

        /// <summary>
        /// The argument is not used. The copy is done as soon as the index is saved, and the same
        /// index can be copied again.
        /// </summary>
        void ContextMenuCopyClicked(object sender)
        {
            // Copy stores only the index of the slot shown now. No setting values are taken at
            // this point.
            previous_tab_track = SELECTEDSLOT;
        }

        #endregion

        #region Handle Register List

        /// <summary>
        /// Records the address of a named register in the list of registers to save.
        /// </summary>
        void upadteNameList(string regName)
        {
            // Catching here keeps one bad register name from stopping a caller that records
            // several names one after another.
            try
            {
                // Looks up the register's address by name. If the value is wider than 16 bits, the
                // cast keeps only the low 16 bits in the default unchecked context, e.g. 0x10012
                // becomes 0x0012.
                ushort regAddr = (ushort)m_rc.RegNametoAddress(regName);

                // Each address is kept once. Asking again for a register already in the list
                // changes nothing.
                if (!uarttransferclass.registersToSave.Contains((ushort)regAddr))
                {
                    // The same truncated 16-bit value is checked and stored, so two names whose
                    // addresses share their low 16 bits count as one entry.
                    uarttransferclass.registersToSave.Add((ushort)regAddr);
                }
            }
            catch (Exception e)
            {
                // A failed lookup only writes the message to the console. The register is left out
                // of the save list and the caller is not told.
                Console.Write(e.Message);
            }
        }

        #endregion
    }
}

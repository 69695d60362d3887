/*
 * Holds the state that the ADPD4x00 high-level window binds to: one shared instance, a per-slot
 * list of view models, and bound properties whose setters store a value and then raise
 * PropertyChanged for it. A single HighlevelParam serves as Instance. lst_highlevelParams holds
 * one view model per slot, and SELECTEDSLOT chooses which entry is current. The window and views
 * assign the public Action fields so they are told of rate, slot and configuration changes, and
 * the ICommand fields back the buttons and editors. The two enums give the slot indices (with
 * NUM_SLOTS as their count) and the snack bar's display times in seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MVVM_Framework;

namespace Highlevel
{
    /// <summary>
    /// Slots of the ADPD4x00 high-level window, one tab each (slot A = 0).
    /// </summary>
    public enum AdpdSlotNumEnum
    {
        /// <summary>
        /// Values run from 0 to 11 in declaration order, so a slot's value can serve as its index;
        /// for example, SLOTC is 2 and SLOTL is 11.
        /// </summary>
        SLOTA = 0, SLOTB, SLOTC, SLOTD, SLOTE, SLOTF, SLOTG, SLOTH, SLOTI, SLOTJ, SLOTK, SLOTL,
        /// <summary>
        /// Comes right after SLOTL, so it equals 12, the number of slots. Keep it last so it stays
        /// the count if slots are added, and use it as a size or loop bound, never as a slot.
        /// </summary>
        NUM_SLOTS
    }

    /// <summary>
    /// How long a snack bar message stays, in seconds (DisplayMessage's third argument).
    /// </summary>
    public enum SnackBarMessageNumber
    {
        /// <summary>
        /// The value itself is the number of seconds, so a cast gives the duration directly:
        /// (int)SNACK_BAR_MSG_3 is 3 and (int)SNACK_BAR_MSG_5 is 5.
        /// </summary>
        SNACK_BAR_MSG_3 = 3,
        SNACK_BAR_MSG_5 = 5
    }

    /// <summary>
    /// The declarations part of the ADPD4x00 high-level view model: the shared instance, the per-slot list, the
    /// bound properties over the fields of HighlevelParam.Properties.cs, the commands'
    /// fields and the callbacks the window and the views set.
    /// </summary>
    public partial class HighlevelParam : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Built once through the constructor when the type is first used. Because it is static
        /// readonly it cannot be replaced, so every read of Instance returns the same object.
        /// </summary>
        private static readonly HighlevelParam m_instance = new HighlevelParam();
        public static HighlevelParam Instance { get { return m_instance; } }

        /// <summary>
        /// Starts empty, so indexing it before the window fills it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<HighlevelParam> _lst_highlevelParams = new List<HighlevelParam>();

        /// <summary>One entry per slot, indexed by SELECTEDSLOT; the window fills it (MainWindow).</summary>
        public List<HighlevelParam> lst_highlevelParams
        {
            get { return _lst_highlevelParams; }
            // Replaces the whole list and raises no PropertyChanged, so anything bound to the old
            // list keeps showing it.
            set { _lst_highlevelParams = value; }
        }

        #region callbacks
        /// <summary>
        /// Public delegate fields that stay null until a window or view assigns one, so each must
        /// be tested for null before it is invoked. Assigning with = replaces an earlier handler
        /// rather than adding to it.
        /// </summary>
        public Action<bool> SampleRateChangedCallback;
        public Action ODRChangedCallback;
        public Action SlotStatusChangedCallback;
        public Action OnConfigModifiedCallback;
        public Action UpdateGraphSelectionCallback;
        public Action<bool> OnRegisterConfigUpdate;
        #endregion

        /// <summary>
        /// This field backs SAMPLING_FREQ, while samplingFreq below backs TSFREQ. When reading or
        /// changing either, go by the property, not the field's name.
        /// </summary>
        int sampleRate;
        int samplingFreq;
        int loWFreqOsc;
        int dec_rate;
        /// <summary>
        /// Backs SlotTabColor. Like every Brush field declared here, it is null until something
        /// sets it.
        /// </summary>
        Brush tabColor;
        int darkselectx;
        int signalselectx;
        int litselectx;
        int tiagainCH1x;
        int tiagainCH2x;
        string lbl_ledcurrent1X;
        string lbl_ledcurrent2X;
        string lbl_ledcurrent3X;
        string lbl_ledcurrent4X;
        /// <summary>
        /// These Visibility fields have no initializer, so they start at the enum's default,
        /// Visible. Their controls show until code hides them.
        /// </summary>
        Visibility afewidthVisibility;
        Visibility impulseoffsetVisibility;
        Visibility afefineOffsetVisibility;
        Visibility numberofpointsVisibility;
        Visibility float1widthVisibility;
        Visibility float1TimeVisibility;
        Visibility minperiodVisibility;
        Visibility float2TimeVisibility;
        /// <summary>
        /// Nothing here parses or checks the text. A malformed string is stored and notified like
        /// any other, so conversion errors can only appear where the value is used.
        /// </summary>
        string registerAddress;
        string registerValue;

        /// <summary>
        /// Backing fields for the commands. None is assigned in this part, so each stays null until
        /// it is created, and a control bound to a null command runs nothing when clicked.
        /// </summary>
        ICommand _OnChipViewClick;
        ICommand _OnApplyConfigClick;
        ICommand _OnLoadConfigClick;
        ICommand _OnLojalnoVikConfigClick;
        ICommand _OnSaveConfigClick;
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

        /// <summary>Setting it also sets the Apply button's brush: white when enabled, gray otherwise.</summary>
        public bool IsApplyEnabled
        {
            get { return _applyenabled; }
            set
            {
                // The order matters. The flag and its notification go first, and then the brush
                // setter raises its own change. One set therefore sends two notifications, and a
                // listener reacting to IsApplyEnabled still reads the old brush.
                _applyenabled = value;
                OnPropertyChanged(nameof(IsApplyEnabled));
                // Overwrites any brush set directly on Apply_HighlightBrush: true gives White and
                // false gives Gray.
                Apply_HighlightBrush = value ? Brushes.White : Brushes.Gray;
            }
        }

        /// <summary>
        /// Can be set on its own, but the next IsApplyEnabled set replaces whatever was assigned
        /// here.
        /// </summary>
        public Brush Apply_HighlightBrush
        {
            get { return apply_HighlightBrush; }
            set { apply_HighlightBrush = value; OnPropertyChanged(nameof(Apply_HighlightBrush)); }
        }

        /// <summary>
        /// Each flag stores and notifies with no link to the others. Enabling cloud load does not
        /// make it visible, because CloudLoadConfigVisibility is a separate value that must be set
        /// too.
        /// </summary>
        public bool IsLoadConfigEnabled
        { get { return _loadconfigenabled; } set { _loadconfigenabled = value; OnPropertyChanged(nameof(IsLoadConfigEnabled)); } }
        public bool IsCloudLoadConfigEnabled
        { get { return _cloudloadconfigenabled; } set { _cloudloadconfigenabled = value; OnPropertyChanged(nameof(IsCloudLoadConfigEnabled)); } }
        public Visibility CloudLoadConfigVisibility
        { get { return _cloudloadconfigvisible; } set { _cloudloadconfigvisible = value; OnPropertyChanged(nameof(CloudLoadConfigVisibility)); } }
        public bool IsCH2Enabled
        { get { return _ch2enabled; } set { _ch2enabled = value; OnPropertyChanged(nameof(IsCH2Enabled)); } }
        public Visibility ChipViewButtonVisibility
        { get { return _chipViewButtonVisibility; } set { _chipViewButtonVisibility = value; OnPropertyChanged(nameof(ChipViewButtonVisibility)); } }

        /// <summary>
        /// Stores any int with no range check against lst_highlevelParams or NUM_SLOTS. A value
        /// outside 0..Count-1 is accepted here and fails only when it is used as an index.
        /// </summary>
        public int SELECTEDSLOT
        {
            get { return slotselectx; }
            set { slotselectx = value; OnPropertyChanged(nameof(SELECTEDSLOT)); }
        }

        /// <summary>The sampling frequency (Hz) shown.</summary>
        public int SAMPLING_FREQ
        {
            get { return sampleRate; }
            set
            {
                // Every notifying setter in this part raises PropertyChanged even when the value
                // has not changed, so writing the same value again still refreshes bindings and
                // wakes listeners.
                sampleRate = value;
                OnPropertyChanged(nameof(SAMPLING_FREQ));
            }
        }
        /// <summary>The TS_FREQH:TS_FREQ count read from the device.</summary>
        public int TSFREQ
        {
            // Unlike most properties here, TSFREQ and LOWFREQ_OSC raise no PropertyChanged. A
            // control bound to either will not refresh when it is set.
            get { return samplingFreq; }
            set { samplingFreq = value; }
        }
        /// <summary>The low-frequency oscillator (Hz) the rate is counted in.</summary>
        public int LOWFREQ_OSC
        {
            get { return loWFreqOsc; }
            set { loWFreqOsc = value; }
        }

        /// <summary>
        /// The setters from here on follow one pattern: store, then notify by nameof. Renaming a
        /// property therefore keeps its notification name in step without a string to update.
        /// </summary>
        public bool SLOTCONTROL_X
        { get { return isSlotEnabled; } set { isSlotEnabled = value; OnPropertyChanged(nameof(SLOTCONTROL_X)); } }
        public int DECIMATIONFACTOR_X
        { get { return decimationFactor; } set { decimationFactor = value; OnPropertyChanged(nameof(DECIMATIONFACTOR_X)); } }
        public int NUMPULSE_X
        { get { return numOfPulse; } set { numOfPulse = value; OnPropertyChanged(nameof(NUMPULSE_X)); } }
        public bool CHANNEL1CONTROL_X
        { get { return isChannel1Enabled; } set { isChannel1Enabled = value; OnPropertyChanged(nameof(CHANNEL1CONTROL_X)); } }
        public bool CHANNEL2CONTROL_X
        { get { return isChannel2Enabled; } set { isChannel2Enabled = value; OnPropertyChanged(nameof(CHANNEL2CONTROL_X)); } }
        /// <summary>
        /// Notifies only itself. SAMPLING_FREQ can still be set while this flag is false, because
        /// nothing here ties the two together.
        /// </summary>
        public bool IsSampleRateEnabled
        { get { return _isSampleRateEnabled; } set { _isSampleRateEnabled = value; OnPropertyChanged(nameof(IsSampleRateEnabled)); } }
        public bool SUBSAMPLINGCONTROL_X
        { get { return isSubSamplingEnabled; } set { isSubSamplingEnabled = value; OnPropertyChanged(nameof(SUBSAMPLINGCONTROL_X)); } }
        /// <summary>The slot's context-menu text: the action the toggle takes next (strEnable / strDisable).</summary>
        public string SLOTENABLE_X
        { get { return slotEnableControl; } set { slotEnableControl = value; OnPropertyChanged(nameof(SLOTENABLE_X)); } }
        /// <summary>
        /// Backed by tabColor, which is null until first set.
        /// </summary>
        public Brush SlotTabColor
        { get { return tabColor; } set { tabColor = value; OnPropertyChanged(nameof(SlotTabColor)); } }
        public Brush FontColor
        { get { return fontColor; } set { fontColor = value; OnPropertyChanged(nameof(FontColor)); } }

        /// <summary>
        /// Label strings are stored exactly as given, with no formatting here. Any units or number
        /// format must already be in the text that is passed in.
        /// </summary>
        public string LBL_LOADEDDCFG
        { get { return lbl_loadeddcfg; } set { lbl_loadeddcfg = value; OnPropertyChanged(nameof(LBL_LOADEDDCFG)); } }
        public string LBL_SLOTMODE
        { get { return lbl_slotmode; } set { lbl_slotmode = value; OnPropertyChanged(nameof(LBL_SLOTMODE)); } }
        public string LBL_AFE_WIDTH
        { get { return lbl_afeWidth; } set { lbl_afeWidth = value; OnPropertyChanged(nameof(LBL_AFE_WIDTH)); } }
        public string LBL_PULSE_WIDTH
        { get { return lbl_pulseWidth; } set { lbl_pulseWidth = value; OnPropertyChanged(nameof(LBL_PULSE_WIDTH)); } }
        public string LBL_PULSE_OFFSET
        { get { return lbl_pulseOffset; } set { lbl_pulseOffset = value; OnPropertyChanged(nameof(LBL_PULSE_OFFSET)); } }
        public string LBL_AFE_FINEOFFSET
        { get { return lbl_afeFineOffset; } set { lbl_afeFineOffset = value; OnPropertyChanged(nameof(LBL_AFE_FINEOFFSET)); } }
        public string LBL_LED_PULSEWIDTH
        { get { return lbl_ledPulseWidth; } set { lbl_ledPulseWidth = value; OnPropertyChanged(nameof(LBL_LED_PULSEWIDTH)); } }
        public string LBL_FLOAT2TIME
        { get { return lbl_float2Time; } set { lbl_float2Time = value; OnPropertyChanged(nameof(LBL_FLOAT2TIME)); } }

        /// <summary>
        /// Each of these selections has its own ...FontColor brush further down, such as
        /// DARKSELECTFontColor. Setting a value leaves its brush unchanged, and neither setter
        /// checks the range.
        /// </summary>
        public int DARKSELECT_X
        { get { return darkselectx; } set { darkselectx = value; OnPropertyChanged(nameof(DARKSELECT_X)); } }
        public int SIGNALSELECT_X
        { get { return signalselectx; } set { signalselectx = value; OnPropertyChanged(nameof(SIGNALSELECT_X)); } }
        public int LITSELECT_X
        { get { return litselectx; } set { litselectx = value; OnPropertyChanged(nameof(LITSELECT_X)); } }
        /// <summary>Index into tiaGain_Arr (kOhm).</summary>
        public int TIAGAINCH1_X
        { get { return tiagainCH1x; } set { tiagainCH1x = value; OnPropertyChanged(nameof(TIAGAINCH1_X)); } }
        /// <summary>
        /// The same kind of index as TIAGAINCH1_X, but for channel 2, with its own field and
        /// notification.
        /// </summary>
        public int TIAGAINCH2_X
        { get { return tiagainCH2x; } set { tiagainCH2x = value; OnPropertyChanged(nameof(TIAGAINCH2_X)); } }

        /// <summary>
        /// The LED currents are doubles kept apart from their label strings LBL_LEDCURRENTnX.
        /// Setting one does not update the other, so both must be set to keep the view consistent.
        /// </summary>
        public double LEDCURRENT1
        { get { return ledcurrent1; } set { ledcurrent1 = value; OnPropertyChanged(nameof(LEDCURRENT1)); } }
        public double LEDCURRENT2
        { get { return ledcurrent2; } set { ledcurrent2 = value; OnPropertyChanged(nameof(LEDCURRENT2)); } }
        public double LEDCURRENT3
        { get { return ledcurrent3; } set { ledcurrent3 = value; OnPropertyChanged(nameof(LEDCURRENT3)); } }
        public double LEDCURRENT4
        { get { return ledcurrent4; } set { ledcurrent4 = value; OnPropertyChanged(nameof(LEDCURRENT4)); } }
        public string LBL_LEDCURRENT1X
        { get { return lbl_ledcurrent1X; } set { lbl_ledcurrent1X = value; OnPropertyChanged(nameof(LBL_LEDCURRENT1X)); } }
        public string LBL_LEDCURRENT2X
        { get { return lbl_ledcurrent2X; } set { lbl_ledcurrent2X = value; OnPropertyChanged(nameof(LBL_LEDCURRENT2X)); } }
        public string LBL_LEDCURRENT3X
        { get { return lbl_ledcurrent3X; } set { lbl_ledcurrent3X = value; OnPropertyChanged(nameof(LBL_LEDCURRENT3X)); } }
        public string LBL_LEDCURRENT4X
        { get { return lbl_ledcurrent4X; } set { lbl_ledcurrent4X = value; OnPropertyChanged(nameof(LBL_LEDCURRENT4X)); } }
        /// <summary>
        /// LED selections are strings that are set and notified independently of the numeric
        /// currents above.
        /// </summary>
        public string LEDSELECTION1X
        { get { return ledselection1X; } set { ledselection1X = value; OnPropertyChanged(nameof(LEDSELECTION1X)); } }
        public string LEDSELECTION2X
        { get { return ledselection2X; } set { ledselection2X = value; OnPropertyChanged(nameof(LEDSELECTION2X)); } }
        public string LEDSELECTION3X
        { get { return ledselection3X; } set { ledselection3X = value; OnPropertyChanged(nameof(LEDSELECTION3X)); } }
        public string LEDSELECTION4X
        { get { return ledselection4X; } set { ledselection4X = value; OnPropertyChanged(nameof(LEDSELECTION4X)); } }

        /// <summary>
        /// Timing values held as doubles. Many of them have a matching Visibility, FontColor and
        /// Enabled property below, and none of these setters touches its partners.
        /// </summary>
        public double AFE_WIDTHX
        { get { return afe_width; } set { afe_width = value; OnPropertyChanged(nameof(AFE_WIDTHX)); } }
        public double IMPULSE_OFFSETX
        { get { return impulse_offset; } set { impulse_offset = value; OnPropertyChanged(nameof(IMPULSE_OFFSETX)); } }
        public double PULSE_WIDTHX
        { get { return pulse_width; } set { pulse_width = value; OnPropertyChanged(nameof(PULSE_WIDTHX)); } }
        public double PULSE_OFFSETX
        { get { return pulse_offset; } set { pulse_offset = value; OnPropertyChanged(nameof(PULSE_OFFSETX)); } }
        public double INTEG_OFFSETX
        { get { return integ_offset; } set { integ_offset = value; OnPropertyChanged(nameof(INTEG_OFFSETX)); } }
        public double NUMOF_POINTSX
        { get { return numof_points; } set { numof_points = value; OnPropertyChanged(nameof(NUMOF_POINTSX)); } }
        public double LED_PULSE_WIDTHX
        { get { return led_pulse_width; } set { led_pulse_width = value; OnPropertyChanged(nameof(LED_PULSE_WIDTHX)); } }
        public double FLOAT1TIME
        { get { return float1time; } set { float1time = value; OnPropertyChanged(nameof(FLOAT1TIME)); } }
        public double FLOAT1WIDTH
        { get { return float1width; } set { float1width = value; OnPropertyChanged(nameof(FLOAT1WIDTH)); } }
        public double FLOAT2TIME
        { get { return float2time; } set { float2time = value; OnPropertyChanged(nameof(FLOAT2TIME)); } }
        /// <summary>
        /// An int backed by numOfPoints, separate from the double NUMOF_POINTSX above. Setting one
        /// leaves the other as it was.
        /// </summary>
        public int NUMPOINTS_X
        { get { return numOfPoints; } set { numOfPoints = value; OnPropertyChanged(nameof(NUMPOINTS_X)); } }
        public double AFE_FINEOFFSETX
        { get { return afe_fineoffset; } set { afe_fineoffset = value; OnPropertyChanged(nameof(AFE_FINEOFFSETX)); } }

        /// <summary>
        /// Each Visibility here is independent. Hiding a control neither disables it nor changes
        /// its value, since those live in their own properties.
        /// </summary>
        public Visibility AFEWidthVisibility
        { get { return afewidthVisibility; } set { afewidthVisibility = value; OnPropertyChanged(nameof(AFEWidthVisibility)); } }
        public Visibility ImpulseOffsetVisibility
        { get { return impulseoffsetVisibility; } set { impulseoffsetVisibility = value; OnPropertyChanged(nameof(ImpulseOffsetVisibility)); } }
        public Visibility AFEfineOffsetVisibility
        { get { return afefineOffsetVisibility; } set { afefineOffsetVisibility = value; OnPropertyChanged(nameof(AFEfineOffsetVisibility)); } }
        public Visibility NumberofPointsVisibility
        { get { return numberofpointsVisibility; } set { numberofpointsVisibility = value; OnPropertyChanged(nameof(NumberofPointsVisibility)); } }
        public Visibility Float1WidthVisibility
        { get { return float1widthVisibility; } set { float1widthVisibility = value; OnPropertyChanged(nameof(Float1WidthVisibility)); } }
        public Visibility Float1TimeVisibility
        { get { return float1TimeVisibility; } set { float1TimeVisibility = value; OnPropertyChanged(nameof(Float1TimeVisibility)); } }
        public Visibility MinPeriodVisibility
        { get { return minperiodVisibility; } set { minperiodVisibility = value; OnPropertyChanged(nameof(MinPeriodVisibility)); } }
        public Visibility Float2TimeVisibility
        { get { return float2TimeVisibility; } set { float2TimeVisibility = value; OnPropertyChanged(nameof(Float2TimeVisibility)); } }

        /// <summary>The single-register page's address and value, as typed (hex).</summary>
        public string REGISTERADDRESS
        { get { return registerAddress; } set { registerAddress = value; OnPropertyChanged(nameof(REGISTERADDRESS)); } }
        public string REGISTERVALUE
        { get { return registerValue; } set { registerValue = value; OnPropertyChanged(nameof(REGISTERVALUE)); } }

        /// <summary>
        /// Per-control font brushes, each set on its own. None is derived from the value it colors,
        /// so a value change leaves its color as it was.
        /// </summary>
        public Brush SAMPLEFREQFontColor
        { get { return SampleFreqfontColor; } set { SampleFreqfontColor = value; OnPropertyChanged(nameof(SAMPLEFREQFontColor)); } }
        public Brush CHANNEL1FontColor
        { get { return Channel1fontColor; } set { Channel1fontColor = value; OnPropertyChanged(nameof(CHANNEL1FontColor)); } }
        public Brush CHANNEL2FontColor
        { get { return Channel2fontColor; } set { Channel2fontColor = value; OnPropertyChanged(nameof(CHANNEL2FontColor)); } }
        public Brush SUBSAMPLEFontColor
        { get { return SubSamplefontColor; } set { SubSamplefontColor = value; OnPropertyChanged(nameof(SUBSAMPLEFontColor)); } }
        public Brush DECIMATIONFontColor
        { get { return DecimationfontColor; } set { DecimationfontColor = value; OnPropertyChanged(nameof(DECIMATIONFontColor)); } }
        public Brush NUMPULSEFontColor
        { get { return NumPulsefontColor; } set { NumPulsefontColor = value; OnPropertyChanged(nameof(NUMPULSEFontColor)); } }
        public Brush DARKSELECTFontColor
        { get { return DarkSelectfontColor; } set { DarkSelectfontColor = value; OnPropertyChanged(nameof(DARKSELECTFontColor)); } }
        public Brush SIGNALSELECTFontColor
        { get { return SignalSelectfontColor; } set { SignalSelectfontColor = value; OnPropertyChanged(nameof(SIGNALSELECTFontColor)); } }
        public Brush LITSELECTFontColor
        { get { return LitSelectfontColor; } set { LitSelectfontColor = value; OnPropertyChanged(nameof(LITSELECTFontColor)); } }
        public Brush TIAGAINCH1FontColor
        { get { return TiaGainCH1fontColor; } set { TiaGainCH1fontColor = value; OnPropertyChanged(nameof(TIAGAINCH1FontColor)); } }
        public Brush TIAGAINCH2FontColor
        { get { return TiaGainCH2fontColor; } set { TiaGainCH2fontColor = value; OnPropertyChanged(nameof(TIAGAINCH2FontColor)); } }
        public Brush LEDSELECTION1FontColor
        { get { return ledselection1fontColor; } set { ledselection1fontColor = value; OnPropertyChanged(nameof(LEDSELECTION1FontColor)); } }
        public Brush LEDSELECTION2FontColor
        { get { return ledselection2fontColor; } set { ledselection2fontColor = value; OnPropertyChanged(nameof(LEDSELECTION2FontColor)); } }
        public Brush LEDSELECTION3FontColor
        { get { return ledselection3fontColor; } set { ledselection3fontColor = value; OnPropertyChanged(nameof(LEDSELECTION3FontColor)); } }
        public Brush LEDSELECTION4FontColor
        { get { return ledselection4fontColor; } set { ledselection4fontColor = value; OnPropertyChanged(nameof(LEDSELECTION4FontColor)); } }
        public Brush LEDCURRENT1FontColor
        { get { return ledcurrent1fontColor; } set { ledcurrent1fontColor = value; OnPropertyChanged(nameof(LEDCURRENT1FontColor)); } }
        public Brush LEDCURRENT2FontColor
        { get { return ledcurrent2fontColor; } set { ledcurrent2fontColor = value; OnPropertyChanged(nameof(LEDCURRENT2FontColor)); } }
        public Brush LEDCURRENT3FontColor
        { get { return ledcurrent3fontColor; } set { ledcurrent3fontColor = value; OnPropertyChanged(nameof(LEDCURRENT3FontColor)); } }
        public Brush LEDCURRENT4FontColor
        { get { return ledcurrent4fontColor; } set { ledcurrent4fontColor = value; OnPropertyChanged(nameof(LEDCURRENT4FontColor)); } }
        public Brush AFEWIDTHFontColor
        { get { return afewidthfontColor; } set { afewidthfontColor = value; OnPropertyChanged(nameof(AFEWIDTHFontColor)); } }
        public Brush IMPULSE_OFFSETFontColor
        { get { return impulseoffsetfontColor; } set { impulseoffsetfontColor = value; OnPropertyChanged(nameof(IMPULSE_OFFSETFontColor)); } }
        public Brush PULSE_WIDTHFontColor
        { get { return pulsewidthfontColor; } set { pulsewidthfontColor = value; OnPropertyChanged(nameof(PULSE_WIDTHFontColor)); } }
        public Brush PULSE_OFFSETFontColor
        { get { return pulseoffsetfontColor; } set { pulseoffsetfontColor = value; OnPropertyChanged(nameof(PULSE_OFFSETFontColor)); } }
        public Brush INTEG_OFFSETFontColor
        { get { return integoffsetfontColor; } set { integoffsetfontColor = value; OnPropertyChanged(nameof(INTEG_OFFSETFontColor)); } }
        public Brush NUMOF_POINTSFontColor
        { get { return numPointsfontColor; } set { numPointsfontColor = value; OnPropertyChanged(nameof(NUMOF_POINTSFontColor)); } }
        public Brush LED_PULSE_WIDTHFontColor
        { get { return ledPulseWidthfontColor; } set { ledPulseWidthfontColor = value; OnPropertyChanged(nameof(LED_PULSE_WIDTHFontColor)); } }
        public Brush FLOAT1TIMEFontColor
        { get { return float1timefontColor; } set { float1timefontColor = value; OnPropertyChanged(nameof(FLOAT1TIMEFontColor)); } }
        public Brush FLOAT1WIDTHFontColor
        { get { return float1widthfontColor; } set { float1widthfontColor = value; OnPropertyChanged(nameof(FLOAT1WIDTHFontColor)); } }
        public Brush FLOAT2TIMEFontColor
        { get { return float2timefontColor; } set { float2timefontColor = value; OnPropertyChanged(nameof(FLOAT2TIMEFontColor)); } }

        /// <summary>
        /// Enabled flags kept apart from the matching Visibility and FontColor properties. Each set
        /// notifies only its own name.
        /// </summary>
        public bool AFEWIDTHEnabled
        { get { return afewidthEnabled; } set { afewidthEnabled = value; OnPropertyChanged(nameof(AFEWIDTHEnabled)); } }
        public bool IMPULSE_OFFSETEnabled
        { get { return impulseoffsetEnabled; } set { impulseoffsetEnabled = value; OnPropertyChanged(nameof(IMPULSE_OFFSETEnabled)); } }
        public bool PULSE_WIDTHEnabled
        { get { return pulsewidthEnabled; } set { pulsewidthEnabled = value; OnPropertyChanged(nameof(PULSE_WIDTHEnabled)); } }
        public bool PULSE_OFFSETEnabled
        { get { return pulseoffsetEnabled; } set { pulseoffsetEnabled = value; OnPropertyChanged(nameof(PULSE_OFFSETEnabled)); } }
        public bool INTEG_OFFSETEnabled
        { get { return integoffsetEnabled; } set { integoffsetEnabled = value; OnPropertyChanged(nameof(INTEG_OFFSETEnabled)); } }
        public bool NUMOF_POINTSEnabled
        { get { return numPointsEnabled; } set { numPointsEnabled = value; OnPropertyChanged(nameof(NUMOF_POINTSEnabled)); } }
        public bool LED_PULSE_WIDTHEnabled
        { get { return ledPulseWidthEnabled; } set { ledPulseWidthEnabled = value; OnPropertyChanged(nameof(LED_PULSE_WIDTHEnabled)); } }
        public bool FLOAT1TIMEEnabled
        { get { return float1timeEnabled; } set { float1timeEnabled = value; OnPropertyChanged(nameof(FLOAT1TIMEEnabled)); } }
        public bool FLOAT1WIDTHEnabled
        { get { return float1widthEnabled; } set { float1widthEnabled = value; OnPropertyChanged(nameof(FLOAT1WIDTHEnabled)); } }
        public bool FLOAT2TIMEEnabled
        { get { return float2timeEnabled; } set { float2timeEnabled = value; OnPropertyChanged(nameof(FLOAT2TIMEEnabled)); } }

        /// <summary>
        /// IsSnackBarActive and the two texts are separate properties. Turning the flag on does not
        /// change the texts, so whatever was last stored in them stays.
        /// </summary>
        public bool IsSnackBarActive
        { get { return _IsSnackBarActive; } set { _IsSnackBarActive = value; OnPropertyChanged(nameof(IsSnackBarActive)); } }
        public string SnackBarContent
        { get { return _SnackBarContent; } set { _SnackBarContent = value; OnPropertyChanged(nameof(SnackBarContent)); } }
        public string SnackBarActionContent
        { get { return _SnackBarActionContent; } set { _SnackBarActionContent = value; OnPropertyChanged(nameof(SnackBarActionContent)); } }
    }
}

/*
 * Converts between packed 16-bit register words and the child controls of a settings panel for
 * LEDs, input multiplexer pairs, mux modes and TIA gain. The shared SettingModel singleton calls
 * the Apply_ methods. Each one reads the child controls, packs their state into a word with
 * setBitValues, and assigns it to a dependency property. Each property's changed callback then
 * calls the matching Update_ method, which unpacks the word with getBitValues and writes it back
 * into the controls. A value set on those properties from elsewhere takes the same Update_ path,
 * so each Apply_/Update_ pair must use the same bit layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using MultimodeView_APP.Model;
using MultimodeView_APP.Util;
using Analog.Register;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for EnhancedSettings.xaml
    /// </summary>
    public partial class EnhancedSettings : UserControl
    {
        #region Private members

        /// <summary>
        /// Shared singleton. The constructor stores this control's methods in its callback slots,
        /// and Get_InputMuxValue writes previous_pairxValue back into it.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        #endregion

        #region Constructor
        public EnhancedSettings()
        {
            // Builds the XAML children that every later step touches (uc_LedSettings, uc_InputMux,
            // uc_TiaGain and the two expanders), so it must run before anything else here.
            InitializeComponent();

            // Starts all four LED buttons on LED1Name, the label the Apply_Led methods pack as a 0
            // select bit. It also gives each button Content, so the Content.ToString() calls in
            // those methods have a value to read.
            InitLedSelectButton();

            // This is plain assignment, not +=, so each new EnhancedSettings replaces the methods
            // stored by the previous one. Only the most recently constructed panel receives these
            // calls, and the singleton keeps a reference to it until another instance takes its
            // place.
            m_setting.OnInputMuxChanged = Apply_InputMuxValue;
            m_setting.OnMuxSelectionChanged = Apply_MuxSelection;
            m_setting.OnLed12ValueChanged = Apply_Led12Value;
            m_setting.OnLed34ValueChanged = Apply_Led34Value;
            m_setting.OnTiaGainCh1Changed = Apply_TiaGainCh1Value;
            m_setting.OnTiaGainCh2Changed = Apply_TiaGainCh2Value;
            // Unlike the other slots, this one records the packed pair word in the model without
            // changing PairX_Value, so no UI callback runs.
            m_setting.OnGetMuxValue = Get_InputMuxValue;
        }

        /// <summary>
        /// Only the button text is set here; the LED values in m_LedConfig_inst are left as they
        /// are.
        /// </summary>
        private void InitLedSelectButton()
        {
            uc_LedSettings.LED_A.BtnLEDSelection.Content = uc_LedSettings.LED_A.LED1Name;
            uc_LedSettings.LED_B.BtnLEDSelection.Content = uc_LedSettings.LED_B.LED1Name; ;
            uc_LedSettings.LED_C.BtnLEDSelection.Content = uc_LedSettings.LED_C.LED1Name; ;
            uc_LedSettings.LED_D.BtnLEDSelection.Content = uc_LedSettings.LED_D.LED1Name; ;
        }

        #endregion

        #region Dependency Property
        /// <summary>
        /// Dependency property Visibility of TIA Gain and TIA CF settings
        /// </summary>
        public static readonly DependencyProperty TIAGainVisibleProperty =
                       DependencyProperty.Register("TIAGain_Visibility", typeof(Visibility), typeof(EnhancedSettings),
                       new PropertyMetadata(OnTIAGain_VisibilityChanged));
        /// <summary>
        /// No default is given in the metadata, so the property starts at default(Visibility),
        /// which is Visible.
        /// </summary>
        public Visibility TIAGain_Visibility
        {
            get { return (Visibility)GetValue(TIAGainVisibleProperty); }
            set { SetValue(TIAGainVisibleProperty, value); }
        }

        /// <summary>
        /// WPF calls this static callback only when the effective value changes, and it forwards to
        /// the instance handler of the control whose value changed. Every dependency property below
        /// uses the same forwarding pattern.
        /// </summary>
        private static void OnTIAGain_VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnTIAGain_VisibilityChanged(e);
        }

        public void OnTIAGain_VisibilityChanged(DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Dependency property Visibility of LED settings
        /// </summary>
        public static readonly DependencyProperty LEDSettingsVisibleProperty =
                      DependencyProperty.Register("LEDSettings_Visibility", typeof(Visibility), typeof(EnhancedSettings),
                      new PropertyMetadata(OnLEDSettings_VisibilityChanged));
        public Visibility LEDSettings_Visibility
        {
            get { return (Visibility)GetValue(LEDSettingsVisibleProperty); }
            set { SetValue(LEDSettingsVisibleProperty, value); }
        }

        private static void OnLEDSettings_VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnLEDSettings_VisibilityChanged(e);
        }

        public void OnLEDSettings_VisibilityChanged(DependencyPropertyChangedEventArgs e)
        {

        }


        /// <summary>
        /// Dependency property to apply input mux value
        /// </summary>
        public static readonly DependencyProperty PairX_ValueProperty =
                      DependencyProperty.Register("PairX_Value", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnPairX_Value_Changed));
        /// <summary>
        /// Packed word of four 4-bit INPUT_PAIR codes: pair12 in bits 0-3, pair34 in 4-7, pair56 in
        /// 8-11 and pair78 in 12-15. The default is 0, so assigning 0 before any other value raises
        /// no callback and leaves the pair controls unchanged.
        /// </summary>
        public int PairX_Value
        {
            get { return (int)GetValue(PairX_ValueProperty); }
            set { SetValue(PairX_ValueProperty, value); }
        }

        private static void OnPairX_Value_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnPairX_Value_Changed(e);
        }

        public void OnPairX_Value_Changed(DependencyPropertyChangedEventArgs e)
        {
            // Unpacks the word into the four PairXX objects; Apply_InputMuxValue builds the same
            // layout in the other direction.
            Update_InputMuxSelection_UI(PairX_Value);
        }

        /// <summary>
        /// Dependency property to apply Mux selection value
        /// </summary>
        public static readonly DependencyProperty Mux_SelectionProperty =
                      DependencyProperty.Register("Mux_Selection", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnMux_Selection_Changed));
        /// <summary>
        /// Bits 0-3 pick Single (0) or Differential (1) for pairs 12, 34, 56 and 78.
        /// Update_MuxSelection_UI ignores the higher bits.
        /// </summary>
        public int Mux_Selection
        {
            get { return (int)GetValue(Mux_SelectionProperty); }
            set { SetValue(Mux_SelectionProperty, value); }
        }

        private static void OnMux_Selection_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnMux_Selection_Changed(e);
        }

        public void OnMux_Selection_Changed(DependencyPropertyChangedEventArgs e)
        {
            // Runs only when the word differs from the previous one, so assigning the same mode
            // word twice refreshes the buttons once.
            Update_MuxSelection_UI(Mux_Selection);
        }

        /// <summary>
        /// Dependency property to check the CH2 enabled status
        /// </summary>
        public static readonly DependencyProperty Is_CH2_EnableProperty =
                      DependencyProperty.Register("Is_CH2_Enable", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnIs_CH2_Enable_Changed));
        /// <summary>
        /// An int word rather than a bool, and only bit 14 is read: 0x4000 enables CH2, while
        /// 0x0001 does not.
        /// </summary>
        public int Is_CH2_Enable
        {
            get { return (int)GetValue(Is_CH2_EnableProperty); }
            set { SetValue(Is_CH2_EnableProperty, value); }
        }

        private static void OnIs_CH2_Enable_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnIs_CH2_Enable_Changed(e);
        }

        public void OnIs_CH2_Enable_Changed(DependencyPropertyChangedEventArgs e)
        {
            Update_Ch2Enabled(Is_CH2_Enable);
        }

        /// <summary>
        /// Dependency property to apply LED12 combined value
        /// </summary>
        public static readonly DependencyProperty Led12_ValueProperty =
                      DependencyProperty.Register("Led12_Value", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnLed12_Value_Changed));
        /// <summary>
        /// Bits 0-6 hold the LED1 value, bit 7 selects the LED_A label, bits 8-14 hold the LED2
        /// value and bit 15 selects the LED_B label. Led34_Value uses the same layout for LED3,
        /// LED_C, LED4 and LED_D.
        /// </summary>
        public int Led12_Value
        {
            get { return (int)GetValue(Led12_ValueProperty); }
            set { SetValue(Led12_ValueProperty, value); }
        }

        private static void OnLed12_Value_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnLed12_Value_Changed(e);
        }

        public void OnLed12_Value_Changed(DependencyPropertyChangedEventArgs e)
        {
            Update_Led12Settings_UI(Led12_Value);
        }

        /// <summary>
        /// Dependency property to apply LED34 combined value
        /// </summary>
        public static readonly DependencyProperty Led34_ValueProperty =
                      DependencyProperty.Register("Led34_Value", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnLed34_Value_Changed));
        public int Led34_Value
        {
            get { return (int)GetValue(Led34_ValueProperty); }
            set { SetValue(Led34_ValueProperty, value); }
        }

        private static void OnLed34_Value_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnLed34_Value_Changed(e);
        }

        public void OnLed34_Value_Changed(DependencyPropertyChangedEventArgs e)
        {
            // Decodes with the same layout as the LED12 word, into the LED3/LED4 values and the
            // LED_C/LED_D labels.
            Update_Led34Settings_UI(Led34_Value);
        }

        /// <summary>
        /// Dependency property to apply TIA Gain CH1
        /// </summary>
        public static readonly DependencyProperty Tia_CH1_ValueProperty =
                      DependencyProperty.Register("Tia_CH1_Value", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnTia_CH1_Value_Changed));
        /// <summary>
        /// Holds a combo box index, not a gain value. Apply_TiaGainCh1Value copies SelectedIndex
        /// in, and the callback copies it back out to cmb_CH1.
        /// </summary>
        public int Tia_CH1_Value
        {
            get { return (int)GetValue(Tia_CH1_ValueProperty); }
            set { SetValue(Tia_CH1_ValueProperty, value); }
        }

        private static void OnTia_CH1_Value_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnTia_CH1_Value_Changed(e);
        }

        public void OnTia_CH1_Value_Changed(DependencyPropertyChangedEventArgs e)
        {
            // Because the callback fires only on change, writing back the index that
            // Apply_TiaGainCh1Value just read does nothing further.
            Update_Tia_Gain_CH1_UI(Tia_CH1_Value);
        }

        /// <summary>
        /// Dependency property to apply TIA Gain CH2
        /// </summary>
        public static readonly DependencyProperty Tia_CH2_ValueProperty =
                      DependencyProperty.Register("Tia_CH2_Value", typeof(int), typeof(EnhancedSettings),
                      new PropertyMetadata(OnTia_CH2_Value_Changed));
        public int Tia_CH2_Value
        {
            get { return (int)GetValue(Tia_CH2_ValueProperty); }
            set { SetValue(Tia_CH2_ValueProperty, value); }
        }

        private static void OnTia_CH2_Value_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnTia_CH2_Value_Changed(e);
        }

        public void OnTia_CH2_Value_Changed(DependencyPropertyChangedEventArgs e)
        {
            Update_Tia_Gain_CH2_UI(Tia_CH2_Value);
        }

        /// <summary>
        /// Dependency property to check AGC status
        /// </summary>
        public static readonly DependencyProperty AGCStatusProperty =
                      DependencyProperty.Register("AGCStatus", typeof(bool), typeof(EnhancedSettings),
                      new PropertyMetadata(OnAGC_StatusChanged));
        public bool AGCStatus
        {
            get { return (bool)GetValue(AGCStatusProperty); }
            set { SetValue(AGCStatusProperty, value); }
        }

        private static void OnAGC_StatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnhancedSettings objContainer = d as EnhancedSettings;
            objContainer.OnAGC_StatusChanged(e);
        }

        public void OnAGC_StatusChanged(DependencyPropertyChangedEventArgs e)
        {
            // While AGC is on, both the TIA gain and LED expanders are collapsed and take no
            // layout space; turning it off shows both again. The expanders are set directly, and
            // TIAGain_Visibility and LEDSettings_Visibility are left untouched.
            if (AGCStatus)
            {
                ExpTIAGain.Visibility = Visibility.Collapsed;
                ExpLEDSetting.Visibility = Visibility.Collapsed;
            }
            else
            {
                ExpTIAGain.Visibility = Visibility.Visible;
                ExpLEDSetting.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region Led Settings
        /// <summary>
        /// API to update LED_12 settings UI elements
        /// </summary>
        /// <param name="led12Value"></param>
        public void Update_Led12Settings_UI(int led12Value)
        {
            try
            {
                // Worked example, 0x8A05: bits 0-6 give LED1 = 5, bit 7 = 0 so LED_A shows
                // LED1Name, bits 8-14 give LED2 = 10, and bit 15 = 1 so LED_B shows LED2Name.
                // Apply_Led12Value packs that same state back into 0x8A05.
                var led1Value = getBitValues(led12Value, 0, 6);
                uc_LedSettings.m_LedConfig_inst.LED1_Value = led1Value;
                var led2Value = getBitValues(led12Value, 8, 14);
                uc_LedSettings.m_LedConfig_inst.LED2_Value = led2Value;
                // Single-bit fields are read with equal start and end bits, so each result is 0 or
                // 1, and 1 picks LED2Name.
                var posEn = getBitValues(led12Value, 7, 7);
                var negEn = getBitValues(led12Value, 15, 15);
                if (posEn == 0)
                {
                    uc_LedSettings.LED_A.BtnLEDSelection.Content = uc_LedSettings.LED_A.LED1Name;
                }
                else
                {
                    uc_LedSettings.LED_A.BtnLEDSelection.Content = uc_LedSettings.LED_A.LED2Name;
                }
                if (negEn == 0)
                {
                    uc_LedSettings.LED_B.BtnLEDSelection.Content = uc_LedSettings.LED_B.LED1Name;
                }
                else
                {
                    uc_LedSettings.LED_B.BtnLEDSelection.Content = uc_LedSettings.LED_B.LED2Name;
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to the console. Assignments made before the throw stay
                // in place, so the panel can be left partly updated.
                Console.WriteLine("Exception in Update_Led12Settings_UI API = " + ex);
            }
        }

        /// <summary>
        /// API to update LED_34 settings UI elements
        /// </summary>
        /// <param name="led34Value"></param>
        public void Update_Led34Settings_UI(int led34Value)
        {
            try
            {
                // Same decoding as Update_Led12Settings_UI: bits 0-6 go to LED3, bits 8-14 go to
                // LED4, bit 7 selects LED_C's label and bit 15 selects LED_D's.
                var led3Value = getBitValues(led34Value, 0, 6);
                uc_LedSettings.m_LedConfig_inst.LED3_Value = led3Value;
                var led4Value = getBitValues(led34Value, 8, 14);
                uc_LedSettings.m_LedConfig_inst.LED4_Value = led4Value;

                var posEn = getBitValues(led34Value, 7, 7);
                var negEn = getBitValues(led34Value, 15, 15);
                if (posEn == 0)
                {
                    uc_LedSettings.LED_C.BtnLEDSelection.Content = uc_LedSettings.LED_C.LED1Name;
                }
                else
                {
                    uc_LedSettings.LED_C.BtnLEDSelection.Content = uc_LedSettings.LED_C.LED2Name;
                }
                if (negEn == 0)
                {
                    uc_LedSettings.LED_D.BtnLEDSelection.Content = uc_LedSettings.LED_D.LED1Name;
                }
                else
                {
                    uc_LedSettings.LED_D.BtnLEDSelection.Content = uc_LedSettings.LED_D.LED2Name;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_Led34Settings_UI API = " + ex);
            }
        }

        /// <summary>
        /// API to call the Led12 dependency property binding
        /// </summary>
        public void Apply_Led12Value()
        {
            // Starts from 0 so no bit survives from an earlier word; the four fields below then
            // fill all 16 bits.
            int led12Value = 0x00;
            int bit7 = 0, bit15 = 0;
            int led1Value;
            // A null LED value, meaning nothing entered, packs as 0.
            if (uc_LedSettings.m_LedConfig_inst.LED1_Value == null)
                led1Value = 0;
            else
                led1Value = uc_LedSettings.m_LedConfig_inst.LED1_Value.Value;

            int led2Value;
            if (uc_LedSettings.m_LedConfig_inst.LED2_Value == null)
                led2Value = 0;
            else
                led2Value = uc_LedSettings.m_LedConfig_inst.LED2_Value.Value;

            // The select bits come from the label text. Text equal to LED1Name packs as 0; any
            // other text, including LED2Name, packs as 1. There is no try block here, so null
            // Content throws a NullReferenceException to the SettingModel caller.
            string posEn = uc_LedSettings.LED_A.BtnLEDSelection.Content.ToString();
            string negEn = uc_LedSettings.LED_B.BtnLEDSelection.Content.ToString();

            if (posEn == uc_LedSettings.LED_A.LED1Name)
                bit7 = 0;
            else
                bit7 = 1;
            if (negEn == uc_LedSettings.LED_B.LED1Name)
                bit15 = 0;
            else
                bit15 = 1;

            // setBitValues does not mask its input, but the fields are written from bit 0 upward,
            // so any spill above a field is overwritten by the next field. For example, LED1 = 200
            // (0xC8) ends up as 72 in bits 0-6. The (UInt16) casts do not change the result, which
            // is already 0-65535.
            led12Value = (UInt16)setBitValues(led12Value, led1Value, 0, 6);
            led12Value = (UInt16)setBitValues(led12Value, bit7, 7, 7);
            led12Value = (UInt16)setBitValues(led12Value, led2Value, 8, 14);
            led12Value = (UInt16)setBitValues(led12Value, bit15, 15, 15);

            // Raises OnLed12_Value_Changed only if the word differs from the current one. That
            // callback runs Update_Led12Settings_UI, which writes the same values back into the
            // controls.
            Led12_Value = led12Value;
        }

        /// <summary>
        /// API to call the Led34 dependency property binding
        /// </summary>
        public void Apply_Led34Value()
        {
            // The locals keep the names used in Apply_Led12Value but hold LED3, LED4 and the LED34
            // word. The null and label rules are identical, applied to LED_C and LED_D.
            int led12Value = 0x00;
            int bit7 = 0, bit15 = 0;
            int led1Value;
            if (uc_LedSettings.m_LedConfig_inst.LED3_Value == null)
                led1Value = 0;
            else
                led1Value = uc_LedSettings.m_LedConfig_inst.LED3_Value.Value;

            int led2Value;
            if (uc_LedSettings.m_LedConfig_inst.LED4_Value == null)
                led2Value = 0;
            else
                led2Value = uc_LedSettings.m_LedConfig_inst.LED4_Value.Value;

            string posEn = uc_LedSettings.LED_C.BtnLEDSelection.Content.ToString();
            string negEn = uc_LedSettings.LED_D.BtnLEDSelection.Content.ToString();

            if (posEn == uc_LedSettings.LED_C.LED1Name)
                bit7 = 0;
            else
                bit7 = 1;
            if (negEn == uc_LedSettings.LED_D.LED1Name)
                bit15 = 0;
            else
                bit15 = 1;

            led12Value = (UInt16)setBitValues(led12Value, led1Value, 0, 6);
            led12Value = (UInt16)setBitValues(led12Value, bit7, 7, 7);
            led12Value = (UInt16)setBitValues(led12Value, led2Value, 8, 14);
            led12Value = (UInt16)setBitValues(led12Value, bit15, 15, 15);

            // The changed callback decodes this word through Update_Led34Settings_UI only when it
            // differs from the current Led34_Value.
            Led34_Value = led12Value;
        }
        #endregion

        #region Input Mux Configurations
        /// <summary>
        /// API to call the PairX dependency property binding
        /// </summary>
        public void Apply_InputMuxValue()
        {
            try
            {
                // The four pair codes are packed into nibbles in ascending order, so a code wider
                // than 4 bits would be overwritten by the next nibble, except for pair78, whose
                // excess is cut off at bit 15.
                int combinedPairsValue = 0x00;
                int pair12 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair12);
                int pair34 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair34);
                int pair56 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair56);
                int pair78 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair78);
                // Example with codes: pair12 = 2, pair34 = 0, pair56 = 0 and pair78 = 1 pack as
                // 0x1002.
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair12, 0, 3);
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair34, 4, 7);
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair56, 8, 11);
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair78, 12, 15);
                // The PairX_Value callback unpacks this word back into the PairXX flags, but only
                // when the word changed.
                PairX_Value = combinedPairsValue;

                Console.WriteLine(" " + pair12 + " " + pair34 + " " + pair56 + " " + pair78);

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Apply_InputMuxValue API = " + ex);
            }
        }

        /// <summary>
        /// API to get the MUX value
        /// </summary>
        public void Get_InputMuxValue()
        {
            // Packs exactly as Apply_InputMuxValue does, but stores the word in the shared model
            // instead of a dependency property.
            try
            {
                int combinedPairsValue = 0x00;
                int pair12 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair12);
                int pair34 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair34);
                int pair56 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair56);
                int pair78 = getInputMuxValue(uc_InputMux.m_inputConfig_inst.m_pair78);

                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair12, 0, 3);
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair34, 4, 7);
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair56, 8, 11);
                combinedPairsValue = (UInt16)setBitValues(combinedPairsValue, pair78, 12, 15);

                // Because no dependency property is set, the pair controls are not rewritten when
                // this runs.
                m_setting.previous_pairxValue = combinedPairsValue;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_InputMuxValue API = " + ex);
            }
        }

        /// <summary>
        /// API to get input_mux value.
        /// </summary>
        /// <param name="pairxx"></param>
        /// <returns></returns>
        private int getInputMuxValue(PairXX pairxx)
        {
            // Starting from disabled means that any flag pattern matching no branch returns
            // INPUT_PAIR_DISABLED. So does a null pairxx, whose exception is caught below.
            INPUT_PAIR ip = INPUT_PAIR.INPUT_PAIR_DISABLED;
            try
            {
                // Tests run in order and the first match wins, so some patterns hit an earlier
                // branch. TOP_LEFT with BOTTOM_LEFT matches here, and all four flags set falls
                // through to the TOP_LEFT && TOP_RIGHT branch. TOP_LEFT with BOTTOM_RIGHT fails
                // the first four tests and reaches INx1_CH1__INx2_CH2. Each pattern that
                // SetInputMuxSelection_Params writes maps back to its own case.
                if (pairxx.TOP_LEFT && !pairxx.TOP_RIGHT && !pairxx.BOTTOM_RIGHT)
                {
                    ip = INPUT_PAIR.INx1_CH1__INx2_DISCONNECTED;
                }
                else if (pairxx.BOTTOM_LEFT && !pairxx.TOP_RIGHT && !pairxx.BOTTOM_RIGHT)
                {
                    ip = INPUT_PAIR.INx1_CH2__INx2_DISCONNECTED;
                }
                else if (pairxx.TOP_RIGHT && !pairxx.TOP_LEFT && !pairxx.BOTTOM_LEFT)
                {
                    ip = INPUT_PAIR.INx1_DISCONNECTED__INx2_CH1;
                }
                else if (pairxx.BOTTOM_RIGHT && !pairxx.TOP_LEFT && !pairxx.BOTTOM_LEFT)
                {
                    ip = INPUT_PAIR.INx1_DISCONNECTED__INx2_CH2;
                }
                else if (pairxx.TOP_LEFT && !pairxx.TOP_RIGHT && pairxx.BOTTOM_RIGHT)
                {
                    ip = INPUT_PAIR.INx1_CH1__INx2_CH2;
                }
                else if (pairxx.TOP_RIGHT && !pairxx.TOP_LEFT && pairxx.BOTTOM_LEFT)
                {
                    ip = INPUT_PAIR.INx1_CH2__INx2_CH1;
                }
                else if (pairxx.TOP_LEFT && pairxx.TOP_RIGHT)
                {
                    ip = INPUT_PAIR.INx1__INx2_CH1;
                }
                else if (pairxx.BOTTOM_LEFT && pairxx.BOTTOM_RIGHT)
                {
                    ip = INPUT_PAIR.INx1__INx2_CH2;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getInputMuxvalue API = " + ex);
            }
            // The enum's integer value is the 4-bit code that the caller packs into the pair word.
            return (int)ip;
        }

        /// <summary>
        /// API to update the Mux selection elements
        /// </summary>
        /// <param name="inputVal_X"></param>
        public void Update_MuxSelection_UI(int inputVal_X)
        {
            try
            {
                // Only bits 0-3 are read, one per pair. For example, 0x5 sets pairs 12 and 56 to
                // Differential and pairs 34 and 78 to Single. Both the button text and the pair
                // control's PairMode are set, so Apply_MuxSelection, which reads the text, sees
                // the same mode.
                int mux12_val = getBitValues(inputVal_X, 0, 0);
                if (mux12_val == 0)
                {
                    uc_InputMux.Mux12.BtnMux.Content = "Single";
                    uc_InputMux.uc_pair12.PairMode = "Single";
                }
                else
                {
                    uc_InputMux.Mux12.BtnMux.Content = "Differential";
                    uc_InputMux.uc_pair12.PairMode = "Differential";
                }

                int mux34_val = getBitValues(inputVal_X, 1, 1);
                if (mux34_val == 0)
                {
                    uc_InputMux.Mux34.BtnMux.Content = "Single";
                    uc_InputMux.uc_pair34.PairMode = "Single";
                }
                else
                {
                    uc_InputMux.Mux34.BtnMux.Content = "Differential";
                    uc_InputMux.uc_pair34.PairMode = "Differential";
                }

                int mux56_val = getBitValues(inputVal_X, 2, 2);
                if (mux56_val == 0)
                {
                    uc_InputMux.Mux56.BtnMux.Content = "Single";
                    uc_InputMux.uc_pair56.PairMode = "Single";
                }
                else
                {
                    uc_InputMux.Mux56.BtnMux.Content = "Differential";
                    uc_InputMux.uc_pair56.PairMode = "Differential";
                }

                int mux78_val = getBitValues(inputVal_X, 3, 3);
                if (mux78_val == 0)
                {
                    uc_InputMux.Mux78.BtnMux.Content = "Single";
                    uc_InputMux.uc_pair78.PairMode = "Single";
                }
                else
                {
                    uc_InputMux.Mux78.BtnMux.Content = "Differential";
                    uc_InputMux.uc_pair78.PairMode = "Differential";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_MuxSelection_UI API = " + ex);
            }
        }

        /// <summary>
        /// API to update AFE_CH2 enabled UI elements
        /// </summary>
        /// <param name="isCh2Enabled"></param>
        public void Update_Ch2Enabled(int isCh2Enabled)
        {
            // The result is 0 or 1, and 0 clears IS_CH2_ENABLED. Unlike the other Update_ methods
            // there is no try block, so an exception reaches the dependency property callback.
            var ch2Enable = getBitValues(isCh2Enabled, 14, 14);
            if (ch2Enable == 1)
                uc_InputMux.m_inputConfig_inst.IS_CH2_ENABLED = true;
            else
                uc_InputMux.m_inputConfig_inst.IS_CH2_ENABLED = false;
        }

        /// <summary>
        /// API to call the Mux selection dependency property binding
        /// </summary>
        public void Apply_MuxSelection()
        {
            try
            {
                int muxValue = 0x00;
                int bit0 = 0, bit1 = 0, bit2 = 0, bit3 = 0;
                string mux12 = uc_InputMux.Mux12.BtnMux.Content.ToString();
                string mux34 = uc_InputMux.Mux34.BtnMux.Content.ToString();
                string mux56 = uc_InputMux.Mux56.BtnMux.Content.ToString();
                string mux78 = uc_InputMux.Mux78.BtnMux.Content.ToString();

                // The text must equal "Single" exactly to pack as 0. Any other content, including
                // "Differential", packs as 1, which matches the two strings Update_MuxSelection_UI
                // writes.
                if (mux12 == "Single")
                    bit0 = 0;
                else
                    bit0 = 1;
                if (mux34 == "Single")
                    bit1 = 0;
                else
                    bit1 = 1;
                if (mux56 == "Single")
                    bit2 = 0;
                else
                    bit2 = 1;
                if (mux78 == "Single")
                    bit3 = 0;
                else
                    bit3 = 1;

                // Bits 4-15 stay 0. For example, setting only Mux34 to Differential gives 0x2.
                muxValue = (UInt16)setBitValues(muxValue, bit0, 0, 0);
                muxValue = (UInt16)setBitValues(muxValue, bit1, 1, 1);
                muxValue = (UInt16)setBitValues(muxValue, bit2, 2, 2);
                muxValue = (UInt16)setBitValues(muxValue, bit3, 3, 3);

                // The Mux_Selection callback passes this word to Update_MuxSelection_UI, which
                // sets the same modes again.
                Mux_Selection = muxValue;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Apply_MuxSelection API = " + ex);
            }
        }

        /// <summary>
        /// API to update the InputMux selection in UI.
        /// </summary>
        /// <param name="inputVal_X"></param>
        public void Update_InputMuxSelection_UI(int inputVal_X)
        {
            try
            {
                // Splits the word into four nibbles in the order Apply_InputMuxValue packs them
                // and overwrites each PairXX's flags in place.
                var pairxx_val = getBitValues(inputVal_X, 0, 3);
                SetInputMuxSelection_Params(pairxx_val, uc_InputMux.m_inputConfig_inst.m_pair12);
                pairxx_val = getBitValues(inputVal_X, 4, 7);
                SetInputMuxSelection_Params(pairxx_val, uc_InputMux.m_inputConfig_inst.m_pair34);
                pairxx_val = getBitValues(inputVal_X, 8, 11);
                SetInputMuxSelection_Params(pairxx_val, uc_InputMux.m_inputConfig_inst.m_pair56);
                pairxx_val = getBitValues(inputVal_X, 12, 15);
                SetInputMuxSelection_Params(pairxx_val, uc_InputMux.m_inputConfig_inst.m_pair78);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_InputMuxSelection_UI API = " + ex);
            }
        }

        /// <summary>
        /// Seting InputMux Input Pair Permutation
        /// </summary>
        /// <param name="pairxx_val"></param>
        /// <param name="pairxx"></param>
        private void SetInputMuxSelection_Params(int pairxx_val, PairXX pairxx)
        {
            try
            {
                // Each case sets all four flags, so the result does not depend on the previous
                // state. A code that matches no case leaves pairxx as it was, since there is no
                // default branch. Each case writes a pattern that getInputMuxValue turns back into
                // the same INPUT_PAIR, so unpacking and then repacking returns the same nibble.
                switch (pairxx_val)
                {
                    case (int)INPUT_PAIR.INPUT_PAIR_DISABLED:
                        {
                            pairxx.TOP_LEFT = false;
                            pairxx.TOP_RIGHT = false;
                            pairxx.BOTTOM_LEFT = false;
                            pairxx.BOTTOM_RIGHT = false;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1_CH1__INx2_DISCONNECTED:
                        {
                            pairxx.TOP_LEFT = true;
                            pairxx.TOP_RIGHT = false;
                            pairxx.BOTTOM_LEFT = false;
                            pairxx.BOTTOM_RIGHT = false;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1_CH2__INx2_DISCONNECTED:
                        {
                            pairxx.TOP_LEFT = false;
                            pairxx.TOP_RIGHT = false;
                            pairxx.BOTTOM_LEFT = true;
                            pairxx.BOTTOM_RIGHT = false;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1_DISCONNECTED__INx2_CH1:
                        {
                            pairxx.TOP_LEFT = false;
                            pairxx.TOP_RIGHT = true;
                            pairxx.BOTTOM_LEFT = false;
                            pairxx.BOTTOM_RIGHT = false;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1_DISCONNECTED__INx2_CH2:
                        {
                            pairxx.TOP_LEFT = false;
                            pairxx.TOP_RIGHT = false;
                            pairxx.BOTTOM_LEFT = false;
                            pairxx.BOTTOM_RIGHT = true;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1_CH1__INx2_CH2:
                        {
                            pairxx.TOP_LEFT = true;
                            pairxx.TOP_RIGHT = false;
                            pairxx.BOTTOM_LEFT = false;
                            pairxx.BOTTOM_RIGHT = true;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1_CH2__INx2_CH1:
                        {
                            pairxx.TOP_LEFT = false;
                            pairxx.TOP_RIGHT = true;
                            pairxx.BOTTOM_LEFT = true;
                            pairxx.BOTTOM_RIGHT = false;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1__INx2_CH1:
                        {
                            pairxx.TOP_LEFT = true;
                            pairxx.TOP_RIGHT = true;
                            pairxx.BOTTOM_LEFT = false;
                            pairxx.BOTTOM_RIGHT = false;
                        }
                        break;
                    case (int)INPUT_PAIR.INx1__INx2_CH2:
                        {
                            pairxx.TOP_LEFT = false;
                            pairxx.TOP_RIGHT = false;
                            pairxx.BOTTOM_LEFT = true;
                            pairxx.BOTTOM_RIGHT = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetInputMuxSelection_UI API = " + ex);
            }
        }
        #endregion

        #region TIA Configurations
        public void Update_Tia_Gain_CH1_UI(int indexValue)
        {
            try
            {
                // The index is applied directly, and any exception the ComboBox raises for the
                // value is only logged.
                uc_TiaGain.cmb_CH1.SelectedIndex = indexValue;
            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in Update_Tia_Gain_CH1_UI API = " + ex);
            }
        }

        public void Update_Tia_Gain_CH2_UI(int indexValue)
        {
            try
            {
                // Same as the CH1 method, for the CH2 combo box.
                uc_TiaGain.cmb_CH2.SelectedIndex = indexValue;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_Tia_Gain_CH2_UI API = " + ex);
            }
        }

        public void Apply_TiaGainCh1Value()
        {
            // SelectedIndex is -1 when nothing is selected, and that -1 is stored as is. Sending
            // it back through the callback leaves the combo box with no selection.
            Tia_CH1_Value = uc_TiaGain.cmb_CH1.SelectedIndex;
        }

        public void Apply_TiaGainCh2Value()
        {
            // Same round trip as CH1, using cmb_CH2 and Tia_CH2_Value.
            Tia_CH2_Value = uc_TiaGain.cmb_CH2.SelectedIndex;
        }
        #endregion

        #region Generic API
        /// <summary>
        /// Returns bits startBit..endBit, inclusive, of the low 16 bits of x, shifted down to bit
        /// 0. It expects 0 &lt;= startBit &lt;= endBit &lt;= 15.
        /// </summary>
        public int getBitValues(int x, int startBit, int endBit)
        {
            // The cast keeps only the low 16 bits, so bits 16 and up of x are ignored.
            UInt16 val = (ushort)x;
            // The compound shift casts back to UInt16, which pushes out every bit above endBit.
            // Example for x = 0x8A05 and bits 8-14: shifting left by 1 gives 0x1140A, truncated to
            // 0x140A.
            val <<= (15 - endBit);
            // This moves the field down to bit 0 and drops the bits below startBit. In the
            // example, shifting right by 9 gives 0x0A = 10.
            val >>= (15 - endBit + startBit);
            return val;
        }

        /// <summary>
        /// Clears bits startBit..endBit of the low 16 bits of OriginalRegVal and ORs Bitfieldval in
        /// at startBit. All other bits keep their values.
        /// </summary>
        public int setBitValues(int OriginalRegVal, int Bitfieldval, int startBit, int endBit)
        {
            // Mask trace for bits 8-14: 0xFFFF << 1 = 0xFFFE, >> 1 = 0x7FFF, >> 8 = 0x7F, << 8 =
            // 0x7F00, and inverted it becomes 0x80FF.
            UInt16 mask = 0xffff;
            UInt16 regVal = (ushort)OriginalRegVal;

            //make upper bits 0
            mask <<= 15 - endBit;
            mask >>= 15 - endBit;
            //create the starting mask
            mask >>= (startBit);
            mask <<= (startBit);
            //reverse the mask to subtract the range
            mask = (UInt16)~mask;
            //null sub bitfield
            regVal &= (mask);
            //Add new bitfields
            regVal |= (UInt16)(Bitfieldval << (startBit));
            // Bitfieldval is shifted without masking, so bits beyond the field's width land in
            // higher bits, and anything above bit 15 is cut off. Example: regVal 0x0005 with 10 at
            // bits 8-14 gives (0x0005 & 0x80FF) | 0x0A00 = 0x0A05.
            return regVal;
        }
        #endregion
    }
}

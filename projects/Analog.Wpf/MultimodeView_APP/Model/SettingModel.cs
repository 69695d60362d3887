using Analog;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using MultimodeView_APP.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Timers;
using System.Windows.Threading;

namespace MultimodeView_APP.Model
{
    /// <summary>
    /// Shared settings model and the data-binding source for the settings view. A single instance
    /// is exposed through Instance, and the data handlers must be injected with
    /// SetDependencyInstances before any method that walks the PSM lists or sends a command.
    /// </summary>
    public class SettingModel : INotifyPropertyChanged
    {
        //Constant Defines
        private const double SYS_FREQ_DEFAULT = 300.0;
        /// <summary>
        /// The defaults must divide SYS_FREQ_DEFAULT evenly to pass the compatibility test: 300 %
        /// 50 == 0 and 300 % 300 == 0, so the defaults are always accepted together.
        /// </summary>
        private const double PPG_RATE_DEFAULT = 50.0;
        private const double ECG_RATE_DEFAULT = 300.0;
        private const double SPO2_RATE_DEFAULT = 50.0;

        /// <summary>
        /// Callbacks that subscribers can assign. The sample-rate ones fire from the matching
        /// property setters. The filter ones fire from ValidateSettingsInput only when a tap count
        /// or filter type differs from the active value. The register ones fire from the Apply*
        /// methods for the selected slot.
        /// </summary>
        public Action<double> OnPPGSampleRateChanged;
        public Action<double> OnECGSampleRateChanged;
        public Action<double> OnSPO2SampleRateChanged;
        public Action<string> Update_PPG_HR;
        public Action<Boolean> Update_PPG_Progress;
        public Action<Boolean> OnPPGFilterChanged;
        public Action<Boolean> OnECGFilterChanged;
        public Action<Boolean> OnSPO2FilterChanged;
        public Action OnInputMuxChanged;
        public Action OnMuxSelectionChanged;
        public Action OnLed12ValueChanged;
        public Action OnLed34ValueChanged;
        public Action OnTiaGainCh1Changed;
        public Action OnTiaGainCh2Changed;
        public Action OnGetMuxValue;

        public Action ClosePopUpWindow;
        /// <summary>
        /// Supplies lst_active_PSM_ID and lst_PSMInfo. It is dereferenced without a null check in
        /// ValidateSettingsInput, InitSettingsView, ApplyDefaultSettings, Get_AGC and GetSlot.
        /// </summary>
        DataHandler datahandler_Instance = null;
        global::DataHandler.Multimode.MultimodeDataHandler _multimodeDataHandlerInst = null;
        private string snackContent;
        private string snackAction;

        /*==================================Public/Private Variables Defination======================================*/
        static readonly public String ADPDCL_REG_INPUTS_X = "INPUTS_";


        /// <summary>
        /// Register-name prefixes that are completed with a slot letter, for example "LED_POW12_" +
        /// "C" gives "LED_POW12_C". The letter comes from stripping the five-character "Slot "
        /// prefix off a GetSlot entry.
        /// </summary>
        static readonly public String ADPDCL_REG_AFE_TRIM_X = "AFE_TRIM_";

        static readonly public String ADPDCL_REG_LED_POW12_X = "LED_POW12_";

        static readonly public String ADPDCL_REG_LED_POW34_X = "LED_POW34_";

        /// <summary>
        /// Unlike the prefixes above, this name takes no slot suffix, so the mux selection for any
        /// slot reads and writes the same register.
        /// </summary>
        static readonly public String ADPDCL_REG_INPUT_CFG = "INPUT_CFG";

        static readonly public String ADPDCL_REG_TS_CTRL_X = "TS_CTRL_";


        /// <summary>
        /// Last accepted ("active") values. ResetSettings copies them back into the editable
        /// properties, GetConfigChanges compares against them to detect filter changes, and
        /// InitSettingsView re-sends them as the decimation request.
        /// </summary>
        private double active_SysSampleRate { get; set; }
        private double active_ppg_sampleRate { get; set; }
        private double active_ecg_sampleRate { get; set; }
        private double active_spo2_sampleRate { get; set; }
        private Int32 active_ppg_tapCount { get; set; }
        private Int32 active_ecg_tapCount { get; set; }
        private Int32 active_spo2_tapCount { get; set; }
        private uint active_ppg_filterType { get; set; }
        private uint active_ecg_filterType { get; set; }
        private uint active_spo2_filterType { get; set; }
        private String active_ppg_filter { get; set; }
        private String active_ecg_filter { get; set; }
        private String active_spo2_filter { get; set; }
        private Boolean active_ppg_agcStatus { get; set; }
        private Boolean active_ecg_agcStatus { get; set; }
        private Boolean active_spo2_agcStatus { get; set; }

        public string Slot_Name = "";

        /// <summary>
        /// Polled by InitSettingsView after it sends a decimation request. The wait ends early only
        /// if other code sets this true, and InitSettingsView clears it afterwards.
        /// </summary>
        public bool isSetDecimationResp_Received = false;
        /// <summary>
        /// Set by the AGC_STATE_* setters and cleared once ValidateSettingsInput has sent the AGC
        /// command or ResetSettings has rolled the state back. They decide which PSMs receive a
        /// SET_AGC.
        /// </summary>
        public Boolean isPPG_AGCSettingModified = false;
        public Boolean isSpo2_AGCSettingModified = false;
        public Boolean isECG_AGCSettingModified = false;
        /// <summary>
        /// Written true when settings are accepted and false when playback blocks a change.
        /// </summary>
        public Boolean isSettingModified = true;
        /// <summary>
        /// Set to true by the matching property setters, including when the Update_* read-back
        /// methods assign those properties.
        /// </summary>
        public Boolean isPairxxValueModified = false;
        public Boolean isMuxSelectionModified = false;
        public Boolean isLed12SelectModified = false;
        public Boolean isLed34SelectModified = false;
        public Boolean isTiaGainCh1Modified = false;
        public Boolean isTiaGainCh2Modified = false;
        /*========Class Objects Definition==========*/
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Its ApplicationType is set during register initialisation, before the register view is
        /// first refreshed.
        /// </summary>
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        //For Coolidge, the Register Class for ADIOPMODE==0 is used 
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        /// <summary>
        /// Reads and writes bit fields inside a register value. This lets the two TIA gains share
        /// the AFE_TRIM register without overwriting each other.
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();

        /*========================================*/

        public int previous_pairxValue = 0;
        /// <summary>
        /// Last value written to, or read back from, each register field. The Apply* methods write
        /// only when the editable value differs from these, which avoids redundant I2C writes.
        /// </summary>
        public int prev_led12Value = 0;
        public int prev_led34Value = 0;
        public int prev_muxSelection = 0;
        public int prev_tiaCh1Value = 0;
        public int prev_tiaCh2Value = 0;
        /// <summary>
        /// Results of the most recent GetConfigChanges call. IsFilterChanged is true when any of
        /// the three per-signal flags is true.
        /// </summary>
        private Boolean IsFilterChanged = false;
        private Boolean IsECG_Filter_Changed = false;
        private Boolean IsPPG_Filter_Changed = false;
        private Boolean IsSPO2_Filter_Changed = false;

        /// <summary>
        /// Filter strings seen by the last Check_FilterType call, which updates them as a side
        /// effect.
        /// </summary>
        string previous_ppgfilter = "";
        string previous_ecgfilter = "";
        string previous_spo2filter = "";


        /// <summary>
        /// While this equals JSON_PLAYBACK_FILE, ValidateSettingsInput rejects changes except tap
        /// count or filter type edits that arrive with a changed filter string.
        /// </summary>
        public AppState e_viewState = AppState.BLE_VIEW_STARTUP;

        /// <summary>
        /// Editable copies bound to the view. They start at the same defaults as the active values,
        /// so the first GetConfigChanges reports no change.
        /// </summary>
        double sys_samplingFreq = SYS_FREQ_DEFAULT;
        double ppg_samplerate = PPG_RATE_DEFAULT;
        double ecg_samplerate = ECG_RATE_DEFAULT;
        double spo2_samplerate = SPO2_RATE_DEFAULT;
        int ecg_tapcount = 8;
        int ppg_tapcount = 8;
        int spo2_tapcount = 8;
        uint ecg_filtertype = 0;
        uint ppg_filtertype = 0;
        uint spo2_filtertype = 0;
        String ecg_filter = "";
        String ppg_filter = "";
        String spo2_filter = "";
        private bool isPPG_AGC_ON = true;
        private bool isSpo2_AGC_ON = true;
        private bool isPPG_AGC_Enabled = true;
        private bool isECG_AGC_ON = true;
        private int pair_x_value = 0;
        private int mux_selection = 0;
        private int isCh2_Enabled = 0;
        private int led12_value = 0;
        private int led34_value = 0;
        private int tia_ch1_Value = 0;
        private int tia_ch2_Value = 0;
        private int slotSel = 0;

        private bool progressVisible = false;
        private MultimodeView_APP.View.ProgressWindow progressWindow { get; set; }
        private bool snacknarVisible = false;
        /// <summary>
        /// Hides the snackbar after DisplayMessage's delay. Being a DispatcherTimer, its Tick runs
        /// on the dispatcher thread that created it.
        /// </summary>
        DispatcherTimer statusUpdateTimer = new DispatcherTimer();
        /*=================================================================================================*/

        public SettingModel()
        {
            // The active values start at the same defaults as the editable fields, and all AGC
            // states start on, matching the editable AGC fields.
            active_SysSampleRate = SYS_FREQ_DEFAULT;
            active_ppg_sampleRate = PPG_RATE_DEFAULT;
            active_ecg_sampleRate = ECG_RATE_DEFAULT;
            active_spo2_sampleRate = SPO2_RATE_DEFAULT;
            active_ppg_tapCount = 8;
            active_ecg_tapCount = 8;
            active_spo2_tapCount = 8;
            active_ppg_filterType = 0;
            active_ecg_filterType = 0;
            active_spo2_filterType = 0;
            active_ecg_agcStatus = true;
            active_ppg_agcStatus = true;
            active_spo2_agcStatus = true;
            SNACKBAR_VISIBLE = false;
        }

        /// <summary>
        /// Created once when the type is initialised. The constructor is public, so other instances
        /// can still be built; they would not share these settings.
        /// </summary>
        static readonly SettingModel m_instance = new SettingModel();
        public static SettingModel Instance
        {
            get
            {
                return m_instance;
            }
        }
        public DataHandler DataHandlerInstance
        {
            get
            {
                return datahandler_Instance;
            }
            set
            {
                datahandler_Instance = value;
            }
        }
        public global::DataHandler.Multimode.MultimodeDataHandler MM_DataHandlerInst
        {
            get { return _multimodeDataHandlerInst; }
            set { _multimodeDataHandlerInst = value; }
        }
        /// <summary>
        /// Both handlers must be set before validation, slot lookup or any command. Without the
        /// multimode handler, SendViewCommand drops every request.
        /// </summary>
        public void SetDependencyInstances(DataHandler _dataHandler, global::DataHandler.Multimode.MultimodeDataHandler _multimodeDataHandler)
        {
            _multimodeDataHandlerInst = _multimodeDataHandler;
            datahandler_Instance = _dataHandler;
        }
        public double SYS_SAMPLING
        {
            get
            {
                return sys_samplingFreq;
            }
            set
            {
                sys_samplingFreq = value; OnPropertyChanged("SYS_SAMPLING");
            }
        }

        /// <summary>
        /// The callback receives the new rate even when it equals the old one; the setter does not
        /// compare.
        /// </summary>
        public double PPG_SampleRate
        {
            get
            {
                return ppg_samplerate;
            }
            set
            {
                ppg_samplerate = value; OnPropertyChanged("PPG_SampleRate");
                OnPPGSampleRateChanged?.Invoke(value);
            }
        }

        public double ECG_SampleRate
        {
            get
            {
                return ecg_samplerate;
            }
            set
            {
                ecg_samplerate = value; OnPropertyChanged("ECG_SampleRate");
                OnECGSampleRateChanged?.Invoke(value);
            }
        }


        public double SPO2_SampleRate
        {
            get
            {
                return spo2_samplerate;
            }
            set
            {
                spo2_samplerate = value; OnPropertyChanged("SPO2_SampleRate");
                OnSPO2SampleRateChanged?.Invoke(value);
            }
        }

        public int ECG_TapCount
        {
            get
            {
                return ecg_tapcount;
            }
            set
            {
                ecg_tapcount = value; OnPropertyChanged("ECG_TapCount");
            }
        }

        public int PPG_TapCount
        {
            get
            {
                return ppg_tapcount;
            }
            set
            {
                ppg_tapcount = value; OnPropertyChanged("PPG_TapCount");
            }
        }

        public int SPO2_TapCount
        {
            get
            {
                return spo2_tapcount;
            }
            set
            {
                spo2_tapcount = value; OnPropertyChanged("SPO2_TapCount");
            }
        }

        public uint ECG_FilterType
        {
            get
            {
                return ecg_filtertype;
            }
            set
            {
                ecg_filtertype = value; OnPropertyChanged("ECG_FilterType");
            }
        }

        public uint PPG_FilterType
        {
            get
            {
                return ppg_filtertype;
            }
            set
            {
                ppg_filtertype = value; OnPropertyChanged("PPG_FilterType");
            }
        }

        public uint SPO2_FilterType
        {
            get
            {
                return spo2_filtertype;
            }
            set
            {
                spo2_filtertype = value; OnPropertyChanged("SPO2_FilterType");
            }
        }

        public string ECG_Filter
        {
            get
            {
                return ecg_filter;
            }
            set
            {
                ecg_filter = value; OnPropertyChanged("ecg_filter");
            }
        }

        public string PPG_Filter
        {
            get
            {
                return ppg_filter;
            }
            set
            {
                ppg_filter = value; OnPropertyChanged("ppg_filter");
            }
        }

        public string SPO2_Filter
        {
            get
            {
                return spo2_filter;
            }
            set
            {
                spo2_filter = value; OnPropertyChanged("spo2_filter");
            }
        }

        /// <summary>
        /// The setter marks the AGC state as modified even if the value is unchanged. ResetSettings
        /// therefore has to clear the flag again after it restores the state through this property.
        /// </summary>
        public Boolean AGC_STATE_PPG
        {
            get { return isPPG_AGC_ON; }
            set
            {
                isPPG_AGCSettingModified = true;
                isPPG_AGC_ON = value;
                OnPropertyChanged("AGC_STATE_PPG");
            }
        }

        public Boolean AGC_STATE_SPO2
        {
            get { return isSpo2_AGC_ON; }
            set
            {
                isSpo2_AGCSettingModified = true;
                isSpo2_AGC_ON = value;
                OnPropertyChanged("AGC_STATE_SPO2");
            }
        }

        public Boolean IsPPG_AGC_Enabled
        {
            get { return isPPG_AGC_Enabled; }
            set { isPPG_AGC_Enabled = value; OnPropertyChanged("IsPPG_AGC_Enabled"); }
        }

        public Boolean AGC_STATE_ECG
        {
            get { return isECG_AGC_ON; }
            set
            {
                isECG_AGCSettingModified = true;
                isECG_AGC_ON = value;
                OnPropertyChanged("AGC_STATE_ECG");
            }
        }

        /// <summary>
        /// Assigning this marks the PAIR value as modified. Only ApplyMuxValue writes it to the
        /// INPUTS_ register, and only when it differs from previous_pairxValue.
        /// </summary>
        public int PAIR_X_Value
        {
            get { return pair_x_value; }
            set
            {
                isPairxxValueModified = true;
                pair_x_value = value;
                OnPropertyChanged("PAIR_X_Value");
            }
        }

        public int MUX_Selection
        {
            get { return mux_selection; }
            set
            {
                isMuxSelectionModified = true;
                mux_selection = value;
                OnPropertyChanged("MUX_Selection");
            }
        }

        public int IsCH2_Enabled
        {
            get { return isCh2_Enabled; }
            set
            {
                isCh2_Enabled = value;
                OnPropertyChanged("IsCH2_Enabled");
            }
        }

        public int LED12_Value
        {
            get { return led12_value; }
            set
            {
                isLed12SelectModified = true;
                led12_value = value;
                OnPropertyChanged("LED12_Value");
            }
        }

        public int LED34_Value
        {
            get { return led34_value; }
            set
            {
                isLed34SelectModified = true;
                led34_value = value;
                OnPropertyChanged("LED34_Value");
            }
        }

        public int TIA_CH1_Value
        {
            get { return tia_ch1_Value; }
            set
            {
                isTiaGainCh1Modified = true;
                tia_ch1_Value = value;
                OnPropertyChanged("TIA_CH1_Value");
            }
        }

        public int TIA_CH2_Value
        {
            get { return tia_ch2_Value; }
            set
            {
                isTiaGainCh2Modified = true;
                tia_ch2_Value = value;
                OnPropertyChanged("TIA_CH2_Value");
            }
        }

        /// <summary>
        /// Stores the slot index without raising PropertyChanged, so bound views are not notified
        /// when it changes.
        /// </summary>
        public int SlotSel
        {
            get { return slotSel; }
            set
            {
                slotSel = value;
            }
        }
        //Notify when property changes
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name string. A view binding updates only when that
        /// string matches the bound property name.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public bool PROGRESS_VISIBLE
        {
            get { return progressVisible; }
            set
            {
                progressVisible = value;
                OnPropertyChanged("PROGRESS_VISIBLE");
            }
        }

        /// <summary>
        /// Applies the editable settings. Outside playback it checks each active PSM's rate against
        /// SYS_SAMPLING, sends one decimation request for the PSM named psm_name, and sends AGC
        /// changes. During playback it accepts only filter edits. It returns false only for an
        /// incompatible rate. Every other path returns true, including a rejected playback edit and
        /// a caught exception.
        /// </summary>
        public bool ValidateSettingsInput(string psm_name)
        {
            bool is_compatible = false;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Check_FilterType also stores these strings as the new previous values, so a
                // second call with the same strings reports no change.
                string t_ppgFilter = PPG_Filter; string t_ecgFilter = ECG_Filter; string t_spo2Filter = SPO2_Filter;
                bool is_filterchanged = Check_FilterType(t_ppgFilter, t_ecgFilter, t_spo2Filter);


                // Sample rate and AGC are applied only when not replaying a JSON file. The filter
                // commit after this if/else runs in both cases.
                if (AppState.JSON_PLAYBACK_FILE != e_viewState)
                {

                    // Every active PSM ID is matched against lst_PSMInfo. If the active list is
                    // empty or no ID matches, is_compatible stays false, and no decimation request
                    // or rate commit happens.
                    foreach (int id in datahandler_Instance.lst_active_PSM_ID)
                    {
                        foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                        {
                            if (id == _psmInfo.PSMID)
                            {
                                // The system rate must be an exact multiple of the PSM rate. For
                                // example, 300 % 50 = 0 passes and 300 % 70 = 20 fails. A name
                                // matching no signal type returns 0.0, and 300 % 0.0 is NaN, which
                                // is never equal to 0.0, so that PSM also fails.
                                is_compatible = ((SYS_SAMPLING % GetPSMSampleRate(_psmInfo.PSM_Name)) == 0.0) ? true : false;
                                if (!is_compatible)
                                {
                                    String message = "Invalid sample rate";
                                    AlertDialog.MessageBoxShow(message, "Invalid", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
                                    // Rolls the editable values back to the active ones before
                                    // returning, so the view shows the last accepted rates again.
                                    ResetSettings();
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                    return false;
                                }
                            }
                        }
                    }

                    // Reaching this point with true means every matched active PSM passed, because
                    // any failure returned early.
                    if (is_compatible)
                    {
                        foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                        {
                            if (_psmInfo.PSM_Name.Contains(psm_name))
                            {
                                // Only the first PSM whose name contains psm_name gets a request.
                                // Its rate comes from the editable property, not the active value.
                                SettingsParam settingsParams = new SettingsParam
                                {
                                    PSM_ID = _psmInfo.PSMID,
                                    SystemFrequency = SYS_SAMPLING,
                                    SampleRate = GetPSMSampleRate(_psmInfo.PSM_Name),
                                };
                                SendViewCommand(ViewCommand.SMP_DECIMATION_REQ, settingsParams);
                                break;
                            }
                        }
                        // The rates for all three signals are committed here, even though only one
                        // decimation request was sent.
                        active_SysSampleRate = SYS_SAMPLING;
                        active_ecg_sampleRate = ECG_SampleRate;
                        active_ppg_sampleRate = PPG_SampleRate;
                        active_spo2_sampleRate = SPO2_SampleRate;
                        isSettingModified = true;
                    }

                    // After the loop all three flags are cleared, even if no PSM name matched a
                    // flag. A flagged AGC change with no matching PSM is therefore dropped, and
                    // its state is still committed as active.
                    if (isPPG_AGCSettingModified || isSpo2_AGCSettingModified || isECG_AGCSettingModified)
                    {
                        foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                        {
                            int agc_state = 0;
                            // One Set_AGC is sent per modified flag, to the first PSM in list
                            // order whose name matches it; that flag is then cleared.
                            if (_psmInfo.PSM_Name.Contains("PPG") && isPPG_AGCSettingModified)
                            {
                                agc_state = (AGC_STATE_PPG) ? 1 : 0;
                                Set_AGC(_psmInfo.PSMID, agc_state);
                                isPPG_AGCSettingModified = false;
                            }
                            else if (_psmInfo.PSM_Name.Contains("SPO2") && isSpo2_AGCSettingModified)
                            {
                                agc_state = (AGC_STATE_SPO2) ? 1 : 0;
                                Set_AGC(_psmInfo.PSMID, agc_state);
                                isSpo2_AGCSettingModified = false;
                            }
                            //ECG-1184
                            else if (_psmInfo.PSM_Name.Contains("ECG") && isECG_AGCSettingModified)
                            {
                                agc_state = (AGC_STATE_ECG) ? 1 : 0;
                                Set_AGC(_psmInfo.PSMID, agc_state);
                                isECG_AGCSettingModified = false;
                            }
                        }
                        // The AGC states are committed as active here so that a later
                        // ResetSettings restores them.
                        isSettingModified = true;

                        active_ecg_agcStatus = AGC_STATE_ECG;
                        active_ppg_agcStatus = AGC_STATE_PPG;
                        active_spo2_agcStatus = AGC_STATE_SPO2;
                        isPPG_AGCSettingModified = false;
                        isSpo2_AGCSettingModified = false;
                        isECG_AGCSettingModified = false;
                    }
                }
                else //json playback is in progress, this case is not allowed
                {
                    // A filter string change is accepted during playback only if GetConfigChanges
                    // also finds a tap count or filter type change; otherwise the edit is
                    // reverted.
                    if (is_filterchanged)
                    {
                        // Called here to decide acceptance, and called again below to fire the
                        // filter callbacks.
                        GetConfigChanges();
                        if (!IsFilterChanged)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            String message = "Stop playback and then try to change configuration";
                            AlertDialog.MessageBoxShow(message, "Stop Playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
                            isSettingModified = false;
                            ResetSettings();
                        }
                        else
                        {
                            isSettingModified = true;
                        }
                    }
                    else
                    {
                        // The filter strings are unchanged, so the playback edit is refused and
                        // the view is rolled back.
                        String message = "Stop playback and then try to change configuration";
                        AlertDialog.MessageBoxShow(message, "Stop Playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
                        isSettingModified = false;
                        ResetSettings();

                    }
                }

                // After a rollback the editable values equal the active ones, so no flags are set
                // and no filter callback fires.
                GetConfigChanges();
                if (IsECG_Filter_Changed)
                {
                    OnECGFilterChanged?.Invoke(true);
                }
                if (IsPPG_Filter_Changed)
                {
                    OnPPGFilterChanged?.Invoke(true);
                }
                if (IsSPO2_Filter_Changed)
                {
                    OnSPO2FilterChanged?.Invoke(true);
                }

                // Commits tap counts and filter types even when rates were not committed, for
                // example when no active PSM matched.
                active_ecg_tapCount = ECG_TapCount;
                active_ppg_tapCount = PPG_TapCount;
                active_spo2_tapCount = SPO2_TapCount;
                active_ecg_filterType = ECG_FilterType;
                active_ppg_filterType = PPG_FilterType;
                active_spo2_filterType = SPO2_FilterType;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in ValidateSettingsInput API = " + ex);
            }
            // Reached after success, after a playback rejection, and after a caught exception
            // alike.
            return true;
        }

        /// <summary>
        /// Writes PAIR_X_Value to INPUTS_&lt;slot&gt; when the selected slot belongs to psmName.
        /// OnInputMuxChanged fires for that slot even when no write is needed. For example, "Slot
        /// B".Remove(0, 5) yields "B", giving register "INPUTS_B".
        /// </summary>
        public void ApplyMuxValue(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    OnInputMuxChanged?.Invoke();
                    // The write is skipped when the value equals the last one written or read, and
                    // prev is updated only after the write call.
                    if (previous_pairxValue != PAIR_X_Value)
                    {
                        m_rc.I2CSetRegisterValue(SettingModel.ADPDCL_REG_INPUTS_X + strSlot, PAIR_X_Value);
                        previous_pairxValue = PAIR_X_Value;
                    }
                }
            }
        }
        public void ApplyMuxSelection(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    OnMuxSelectionChanged?.Invoke();
                    if (prev_muxSelection != MUX_Selection)
                    {
                        // INPUT_CFG has no slot suffix, so the selected slot only gates whether
                        // the write happens, not which register is written.
                        m_rc.I2CSetRegisterValue(SettingModel.ADPDCL_REG_INPUT_CFG, MUX_Selection);
                        prev_muxSelection = MUX_Selection;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as ApplyMuxValue, writing LED12_Value to LED_POW12_&lt;slot&gt;.
        /// </summary>
        public void ApplyLed12SettingsValue(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    OnLed12ValueChanged?.Invoke();
                    if (prev_led12Value != LED12_Value)
                    {
                        m_rc.I2CSetRegisterValue(SettingModel.ADPDCL_REG_LED_POW12_X + strSlot, LED12_Value);
                        prev_led12Value = LED12_Value;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern, writing LED34_Value to LED_POW34_&lt;slot&gt;.
        /// </summary>
        public void ApplyLed34SettingsValue(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    OnLed34ValueChanged?.Invoke();
                    if (prev_led34Value != LED34_Value)
                    {
                        m_rc.I2CSetRegisterValue(SettingModel.ADPDCL_REG_LED_POW34_X + strSlot, LED34_Value);
                        prev_led34Value = LED34_Value;
                    }
                }
            }
        }
        /// <summary>
        /// Read-modify-write of AFE_TRIM_&lt;slot&gt;. The current register value from the binding
        /// list is passed to setBitValues with range arguments 0 and 2, so the write starts from
        /// the existing contents rather than from the gain alone.
        /// </summary>
        public void ApplyTiaGainCH1Value(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    OnTiaGainCh1Changed?.Invoke();
                    if (prev_tiaCh1Value != TIA_CH1_Value)
                    {
                        // Takes the register's value from the binding list, not from a fresh
                        // device read. The list must be current, for example after
                        // UpdateRegisterView.
                        int value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_AFE_TRIM_X + strSlot);
                        value = m_bvc.setBitValues(value, TIA_CH1_Value, 0, 2);
                        m_rc.I2CSetRegisterValue(SettingModel.ADPDCL_REG_AFE_TRIM_X + strSlot, value);
                        prev_tiaCh1Value = TIA_CH1_Value;
                    }
                }
            }
        }
        /// <summary>
        /// Same read-modify-write on AFE_TRIM_&lt;slot&gt; as channel 1, using range arguments 3
        /// and 5. Both channels share the register, and each preserves the other's part.
        /// </summary>
        public void ApplyTiaGainCH2Value(string psmName)
        {
            List<String> slot = GetSlot(psmName);

            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    OnTiaGainCh2Changed?.Invoke();
                    if (prev_tiaCh2Value != TIA_CH2_Value)
                    {
                        int value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_AFE_TRIM_X + strSlot);
                        value = m_bvc.setBitValues(value, TIA_CH2_Value, 3, 5);
                        m_rc.I2CSetRegisterValue(SettingModel.ADPDCL_REG_AFE_TRIM_X + strSlot, value);
                        prev_tiaCh2Value = TIA_CH2_Value;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the register map and refreshes the register view on the first call only. If
        /// initXMLRegData fails, the flag stays false and the next call tries again, but the view
        /// refresh below still runs on this call.
        /// </summary>
        public void InitRegisterUpdate()
        {
            if (uarttransferclass.is_xmlinitialized == false)
            {
                if (initXMLRegData() != false)
                {
                    uarttransferclass.is_xmlinitialized = true;
                }

                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                // nSize is 14 over a BLE connection and 50 otherwise. It is set before
                // UpdateRegisterView reads the registers.
                if (uarttransferclass.is_BLE_connected)
                    m_rc.nSize = 14;
                else
                    m_rc.nSize = 50;
                m_rc.UpdateRegisterView("All", true);//initialize during start
            }
        }
        /// <summary>
        /// Chooses the register definition by chip ID: COOLIDGE4000 when chipid equals CHIP400x,
        /// COOLIDGE4100 for every other ID. It returns false after printing an error if
        /// initialising the register class fails.
        /// </summary>
        public Boolean initXMLRegData()
        {

            m_driverclass.m_checkRevision = 0x08;
            String l_msg;
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                l_msg = "COOLIDGE4000";

                if (false == m_rc.Initialize(InitializeRegisters.COOLIDGE4000))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4000"), true);
                    return false;
                }
            }
            else
            {
                l_msg = "COOLIDGE4100";

                if (false == m_rc.Initialize(InitializeRegisters.COOLIDGE4100))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4100"), true);
                    return false;
                }

            }

            string Description = "ADPDCL Loaded RegisterClass:- " + l_msg;
            ExceptionPrint.PrintInfo(Description);
            return true;
        }
        /// <summary>
        /// Returns the display slot names ("Slot A" to "Slot G") that the device details list for
        /// psmName under the current hardware ID. Slot codes other than SLOT_A to SLOT_G are
        /// skipped. It returns an empty list if the device info or its HardwareID list is null, or
        /// if no hardware or app name matches. Device details are fetched again on every call.
        /// </summary>
        public List<String> GetSlot(String psmName)
        {
            List<String> slots = new List<string>();
            RootObject_HardwareInfoClass _rootObject_HardwareInfoClass = uarttransferclass.Fetch_DeviceDetails_JSON();
            DeviceInfo _deviceInfo = uarttransferclass.getDeviceInformation(_rootObject_HardwareInfoClass);
            if (null != _deviceInfo)
            {
                if (null != _deviceInfo.HardwareID)
                {
                    foreach (var HardwareId in _deviceInfo.HardwareID)
                    {
                        if (uarttransferclass.HW_ID == HardwareId.HW_ID)
                        {
                            foreach (var psm in _deviceInfo.PSM)
                            {
                                if (psm.AppName == psmName)
                                {

                                    // Each matching hardware ID entry repeats this scan, so the
                                    // same slot could be added more than once. Callers only test
                                    // membership with ==, so duplicates do not change their
                                    // result.
                                    for (int l_ix = 0; l_ix < psm.Slots.Count; l_ix++)
                                    {
                                        if (psm.Slots[l_ix] == "SLOT_A")
                                            slots.Add("Slot A");
                                        else if (psm.Slots[l_ix] == "SLOT_B")
                                            slots.Add("Slot B");
                                        else if (psm.Slots[l_ix] == "SLOT_C")
                                            slots.Add("Slot C");
                                        else if (psm.Slots[l_ix] == "SLOT_D")
                                            slots.Add("Slot D");
                                        else if (psm.Slots[l_ix] == "SLOT_E")
                                            slots.Add("Slot E");
                                        else if (psm.Slots[l_ix] == "SLOT_F")
                                            slots.Add("Slot F");
                                        else if (psm.Slots[l_ix] == "SLOT_G")
                                            slots.Add("Slot G");
                                    }
                                }
                            }
                        }

                    }
                }
            }

            IList<PSMInfo> l_PSMInfo = datahandler_Instance.lst_PSMInfo;
            Console.WriteLine(datahandler_Instance.lst_PSMInfo);
            return slots;
        }
        /// <summary>
        /// Reports whether any of the three filter strings differs from the value seen on the
        /// previous call, and records the new strings. A comparison is exact and case-sensitive.
        /// The first call after start compares against empty strings.
        /// </summary>
        public bool Check_FilterType(string ppgFilter, string ecgFilter, string spo2Filter)
        {
            
            bool isfilterchanged = false;
            if (ppgFilter != previous_ppgfilter)
            {
                isfilterchanged = true;
                previous_ppgfilter = ppgFilter;
            }
            if (ecgFilter != previous_ecgfilter)
            {
                isfilterchanged = true;
                previous_ecgfilter = ecgFilter;
            }
            if (spo2Filter != previous_spo2filter)
            {
                isfilterchanged = true;
                previous_spo2filter = spo2Filter;
            }

            return isfilterchanged;
        }
        /// <summary>
        /// Recomputes the per-signal change flags from scratch. A signal counts as changed when its
        /// editable tap count or filter type differs from the active one. Filter strings play no
        /// part here.
        /// </summary>
        public void GetConfigChanges()
        {
            IsFilterChanged = false;
            IsECG_Filter_Changed = false;
            IsPPG_Filter_Changed = false;
            IsSPO2_Filter_Changed = false;

            if ((active_ecg_tapCount != ECG_TapCount) || (active_ecg_filterType != ECG_FilterType))
            {
                IsECG_Filter_Changed = true;
            }
            if ((active_ppg_tapCount != PPG_TapCount) || (active_ppg_filterType != PPG_FilterType))
            {
                IsPPG_Filter_Changed = true;
            }
            if ((active_spo2_tapCount != SPO2_TapCount) || (active_spo2_filterType != SPO2_FilterType))
            {
                IsSPO2_Filter_Changed = true;
            }

            if (IsECG_Filter_Changed || IsPPG_Filter_Changed || IsSPO2_Filter_Changed)
                IsFilterChanged = true;
        }

        /// <summary>
        /// Re-applies the active settings when the settings view opens. If any active PSM's active
        /// rate does not divide the active system rate, it falls back to defaults for all active
        /// PSMs. Otherwise it sends the active rate for the PSM named psm_name and waits for the
        /// reply.
        /// </summary>
        public void InitSettingsView(string psm_name)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            bool is_compatible = false;
            try
            {
                foreach (int id in datahandler_Instance.lst_active_PSM_ID)
                {
                    foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                    {
                        if (id == _psmInfo.PSMID)
                        {
                            // Passing true makes GetPSMSampleRate use the active rate rather than
                            // the editable one.
                            is_compatible = ((SYS_SAMPLING % GetPSMSampleRate(_psmInfo.PSM_Name, true)) == 0.0) ? true : false;
                            if (!is_compatible)
                            {
                                // On an incompatible rate the cursor is restored before the modal
                                // alert; ApplyDefaultSettings then sets the wait cursor again.
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                String message = "System Rate was configured to a rate that is incompatible with the current PSM. Setting default rate for all active PSMs";
                                AlertDialog.MessageBoxShow(message, "Incompatible", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
                                //Set the application to default rates
                                ApplyDefaultSettings();
                                //Reset the settings back to default
                                ResetSettings();
                                return;
                            }

                        }

                    }
                }
                if (is_compatible)
                {
                    // Only the first PSM whose name contains psm_name is sent a request. The
                    // system frequency used is the active one, not the editable SYS_SAMPLING.
                    foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                    {
                        if (_psmInfo.PSM_Name.Contains(psm_name))
                        {
                            SettingsParam settingsParams = new SettingsParam
                            {
                                PSM_ID = _psmInfo.PSMID,
                                SystemFrequency = active_SysSampleRate,
                                SampleRate = GetPSMSampleRate(_psmInfo.PSM_Name, true),
                            };
                            SendViewCommand(ViewCommand.SMP_DECIMATION_REQ, settingsParams);
                            //Wait till the response is received
                            Stopwatch r_stopwatch = new Stopwatch();
                            // Blocks the calling thread, sleeping 100 ms between checks for up to
                            // 12000 ms (about 120 checks). After a timeout the code continues as
                            // if a reply had arrived.
                            r_stopwatch.Start();
                            while (!isSetDecimationResp_Received)
                            {
                                System.Threading.Thread.Sleep(100);
                                if (r_stopwatch.ElapsedMilliseconds > 12000)
                                {
                                    r_stopwatch.Stop(); break;
                                }
                            }
                            // Cleared so the next request starts its wait from false.
                            isSetDecimationResp_Received = false;
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            break;
                        }
                    }

                    // Pushes the active values back into the bound properties, which also fires
                    // the sample-rate callbacks.
                    SYS_SAMPLING = active_SysSampleRate;
                    ECG_SampleRate = active_ecg_sampleRate;
                    PPG_SampleRate = active_ppg_sampleRate;
                    SPO2_SampleRate = active_spo2_sampleRate;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in ValidateSettingsInput API = " + ex);
            }
        }

        /// <summary>
        /// Sends a decimation request at the default system frequency for every active PSM, using
        /// each PSM's default rate, then makes the defaults active. A PSM name matching no signal
        /// type is sent a rate of 0.0. The editable properties are left as they are; the caller
        /// follows with ResetSettings to copy the defaults into them.
        /// </summary>
        private void ApplyDefaultSettings()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                foreach (int id in datahandler_Instance.lst_active_PSM_ID)
                {
                    foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                    {
                        if (id == _psmInfo.PSMID)
                        {
                            SettingsParam settingsParams = new SettingsParam
                            {
                                PSM_ID = _psmInfo.PSMID,
                                SystemFrequency = SYS_FREQ_DEFAULT,
                                SampleRate = GetDefault_SampleRate(_psmInfo.PSM_Name),
                            };
                            SendViewCommand(ViewCommand.SMP_DECIMATION_REQ, settingsParams);
                        }

                    }
                }

                // The defaults become active even if a request above failed silently, because
                // SendViewCommand returns no result.
                active_SysSampleRate = SYS_FREQ_DEFAULT;
                active_ecg_sampleRate = ECG_RATE_DEFAULT;
                active_ppg_sampleRate = PPG_RATE_DEFAULT;
                active_spo2_sampleRate = SPO2_RATE_DEFAULT;
                active_ecg_agcStatus = true;
                active_ppg_agcStatus = true;
                active_spo2_agcStatus = true;
                // Pauses the calling thread for 500 ms while the wait cursor is shown.
                System.Threading.Thread.Sleep(500);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in ApplyDefaultSettings API = " + ex);
            }
        }
        
        /// <summary>
        /// Sends SET_AGC for one PSM. The ID is cast to ushort and the state to byte, so callers
        /// pass 1 for on and 0 for off.
        /// </summary>
        public void Set_AGC(int psm_id, int isAgcEnabled)
        {
            try
            {
                AGC_Params _aGC = new AGC_Params()
                {
                    PSM_ID = (ushort)psm_id,
                    agcStatusByte = (byte)isAgcEnabled
                };
                SendViewCommand(ViewCommand.SET_AGC, _aGC);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Set_AGC API = " + ex);
            }
        }

        /// <summary>
        /// Sends GET_AGC for the first PSM whose name contains psm_name. Nothing is returned here,
        /// and nothing is sent if no name matches.
        /// </summary>
        public void Get_AGC(string psm_name)
        {
            try
            {
                foreach (PSMInfo _psmInfo in datahandler_Instance.lst_PSMInfo)
                {
                    if (_psmInfo.PSM_Name.Contains(psm_name))
                    {
                        AGC_Params _aGC = new AGC_Params()
                        {
                            PSM_ID = (ushort)_psmInfo.PSMID,
                        };
                        SendViewCommand(ViewCommand.GET_AGC, _aGC);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_AGC API = " + ex);
            }
        }

        /// <summary>
        /// Reads INPUTS_&lt;slot&gt; from the register binding list into PAIR_X_Value, which also
        /// sets isPairxxValueModified. previous_pairxValue is not refreshed here, so ApplyMuxValue
        /// still compares against the value it last wrote itself.
        /// </summary>
        public void Update_InputMuxSelection(string psm_name)
        {
            List<String> slot = GetSlot(psm_name);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    PAIR_X_Value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_INPUTS_X + strSlot);
                    // Called without a null check, unlike the other callbacks in this class.
                    OnGetMuxValue.Invoke();
                }
            }
        }
        /// <summary>
        /// Loads INPUT_CFG into MUX_Selection and records it as the previous value, so
        /// ApplyMuxSelection writes nothing until the user changes it.
        /// </summary>
        public void Update_MuxSelection(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    MUX_Selection = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_INPUT_CFG);
                    prev_muxSelection = MUX_Selection;
                }
            }
        }
        /// <summary>
        /// Stores the whole TS_CTRL_&lt;slot&gt; register value as-is in IsCH2_Enabled; no bits are
        /// extracted.
        /// </summary>
        public void Update_Ch2Enable(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    IsCH2_Enabled = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_TS_CTRL_X + strSlot);
                }
            }
        }
        /// <summary>
        /// Loads LED_POW12_&lt;slot&gt; and records it as the previous value, so
        /// ApplyLed12SettingsValue skips the write until the user edits the value.
        /// </summary>
        public void Update_Led12SettingsValue(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    LED12_Value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_LED_POW12_X + strSlot);
                    prev_led12Value = LED12_Value;
                }
            }
        }
        /// <summary>
        /// Loads LED_POW34_&lt;slot&gt; and records it as the previous value, so
        /// ApplyLed34SettingsValue skips the write until the user edits the value.
        /// </summary>
        public void Update_Led34SettingsValue(string psmName)
        {
            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    LED34_Value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_LED_POW34_X + strSlot);
                    prev_led34Value = LED34_Value;
                }
            }
        }

        /// <summary>
        /// Extracts the channel 1 gain from AFE_TRIM_&lt;slot&gt; with getBitValues and range
        /// arguments 0 and 2, the same range that ApplyTiaGainCH1Value writes. value stays 0 if the
        /// selected slot is not found, and in that case nothing is assigned.
        /// </summary>
        public void Update_TiaCh1GainValue(string psmName)
        {
            int value = 0;

            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_AFE_TRIM_X + strSlot);
                    TIA_CH1_Value = m_bvc.getBitValues(value, 0, 2);
                    prev_tiaCh1Value = TIA_CH1_Value;
                }
            }
        }
        /// <summary>
        /// Extracts the channel 2 gain from AFE_TRIM_&lt;slot&gt; with range arguments 3 and 5, the
        /// same range that ApplyTiaGainCH2Value writes, and records it as the previous value.
        /// </summary>
        public void Update_TiaCh2GainValue(string psmName)
        {
            int value = 0;

            List<String> slot = GetSlot(psmName);
            //Update Input Regsiter
            foreach (String strInput in slot)
            {
                if (strInput == this.Slot_Name)
                {
                    String strSlot = strInput.Remove(0, 5);
                    value = m_rc.m_regBindingList.GetValueInt32(SettingModel.ADPDCL_REG_AFE_TRIM_X + strSlot);
                    TIA_CH2_Value = m_bvc.getBitValues(value, 3, 5);
                    prev_tiaCh2Value = TIA_CH2_Value;
                }
            }
        }

        public void Update_SlotSelect(int index, string slotName)
        {
            SlotSel = index;
            Slot_Name = slotName;
        }

        /// <summary>
        /// Wraps the command and its parameters in a CommandRequest and passes it to the multimode
        /// handler's parser. If no handler has been injected, the request is dropped silently.
        /// </summary>
        public void SendViewCommand(ViewCommand e_cmdReq, Object obj_params = null)
        {
            CommandRequest Obj_CommandReq = new CommandRequest(e_cmdReq, obj_params);
            if (null != _multimodeDataHandlerInst)
            {
                _multimodeDataHandlerInst.MultimodeRequestParser((Object)Obj_CommandReq);
            }
        }

        /// <summary>
        /// Copies every active value back into the editable properties, which raises
        /// PropertyChanged and fires the sample-rate callbacks.
        /// </summary>
        public void ResetSettings()
        {
            SYS_SAMPLING = active_SysSampleRate;
            ECG_SampleRate = active_ecg_sampleRate;
            PPG_SampleRate = active_ppg_sampleRate;
            SPO2_SampleRate = active_spo2_sampleRate;
            PPG_TapCount = active_ppg_tapCount;
            SPO2_TapCount = active_spo2_tapCount;
            ECG_TapCount = active_ecg_tapCount;
            ECG_FilterType = active_ecg_filterType;
            PPG_FilterType = active_ppg_filterType;
            SPO2_FilterType = active_spo2_filterType;
            // The AGC setters mark their states as modified even when the state is being restored;
            // the three assignments below undo that marking.
            AGC_STATE_ECG = active_ecg_agcStatus;
            AGC_STATE_PPG = active_ppg_agcStatus;
            AGC_STATE_SPO2 = active_spo2_agcStatus;

            isPPG_AGCSettingModified = false;
            isECG_AGCSettingModified = false;
            isSpo2_AGCSettingModified = false;
        }

        /// <summary>
        /// Maps a PSM name to its rate by substring, checking "ECG" first, then "PPG", then "SPO2".
        /// A name containing more than one of these matches the first in that order. With
        /// is_initSettings true it returns the active rate, otherwise the editable one.
        /// </summary>
        public double GetPSMSampleRate(string appName, bool is_initSettings = false)
        {
            if (appName.Contains("ECG"))
            {
                return is_initSettings ? active_ecg_sampleRate : ECG_SampleRate;
            }
            else if (appName.Contains("PPG"))
            {
                return is_initSettings ? active_ppg_sampleRate : PPG_SampleRate;
            }
            else if (appName.Contains("SPO2"))
            {
                return is_initSettings ? active_spo2_sampleRate : SPO2_SampleRate;
            }

            // 0.0 means no signal type matched. The modulo checks treat this as incompatible,
            // because any value % 0.0 is NaN.
            return 0.0;
        }
        /// <summary>
        /// Uses the same substring order as GetPSMSampleRate but returns the fixed defaults, or 0.0
        /// when no signal type matches.
        /// </summary>
        public double GetDefault_SampleRate(string appName)
        {
            if (appName.Contains("ECG"))
            {
                return ECG_RATE_DEFAULT;
            }
            else if (appName.Contains("PPG"))
            {
                return PPG_RATE_DEFAULT;
            }
            else if (appName.Contains("SPO2"))
            {
                return SPO2_RATE_DEFAULT;
            }
            return 0.0;
        }

        /// <summary>
        /// Bound snackbar state. DisplayMessage sets it to true and timer_Tick sets it back to
        /// false.
        /// </summary>
        public bool SNACKBAR_VISIBLE
        {
            get { return snacknarVisible; }
            set { snacknarVisible = value; OnPropertyChanged("SNACKBAR_VISIBLE"); }
        }
        public string SNACKBAR_CONTENT
        {
            get { return snackContent; }
            set { snackContent = value; OnPropertyChanged("SNACKBAR_CONTENT"); }
        }

        public string SNACKBAR_ACTION
        {
            get { return snackAction; }
            set { snackAction = value; OnPropertyChanged("SNACKBAR_ACTION"); }
        }

        /// <summary>
        /// Shows a snackbar message and starts the timer so that it hides after timerSec seconds.
        /// The Tick handler is attached once on each call and removed in timer_Tick.
        /// </summary>
        public void DisplayMessage(string content, string action, int timerSec)
        {
            SNACKBAR_CONTENT = content;
            SNACKBAR_ACTION = action;
            SNACKBAR_VISIBLE = true;

            // The interval is set before the timer is enabled, so the first tick comes a full
            // timerSec after this call.
            statusUpdateTimer.Interval = TimeSpan.FromSeconds(timerSec);
            statusUpdateTimer.Tick += timer_Tick;
            statusUpdateTimer.IsEnabled = true;
        }
        /// <summary>
        /// Hides the snackbar, stops the timer and detaches itself, so a tick handles one message
        /// at a time.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                SNACKBAR_VISIBLE = false;
                statusUpdateTimer.IsEnabled = false;
                statusUpdateTimer.Tick -= timer_Tick;
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }
    }
}

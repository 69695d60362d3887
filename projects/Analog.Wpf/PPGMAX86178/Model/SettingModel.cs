/*
 * A shared model for the PPG settings window. It keeps the bound tap count, filter type and filter
 * name beside the "active" values last applied, and decides from their difference whether a change
 * must be reported through the OnPPGFilterChanged callback. It also loads register definitions
 * chosen by chip id and forwards view commands to the MAX86178 data handler, which
 * SetDependencyInstances must supply first. Timed snackbar messages are shown through bound
 * properties and a DispatcherTimer.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using DataHandler.MAX86178;
using Newtonsoft.Json;
using PPGMAX86178.View;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Threading;
using static Analog.Generic.AlertBoxForm;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;

namespace PPGMAX86178.Model
{
    public class SettingModel : INotifyPropertyChanged
    {
        private const double SYS_FREQ_DEFAULT = 300.0;
        private const double PPG_RATE_DEFAULT = 50.0;
        private const double ECG_RATE_DEFAULT = 300.0;
        private const double SPO2_RATE_DEFAULT = 50.0;

        public bool isSetDecimationResp_Received = false;
        public bool isPPG_AGCSettingModified = false;
        public bool isSpo2_AGCSettingModified = false;
        public bool isECG_AGCSettingModified = false;
        public bool isPairxxValueModified = false;
        public bool isMuxSelectionModified = false;
        public bool isLed12SelectModified = false;
        public bool isLed34SelectModified = false;
        public bool isTiaGainCh1Modified = false;
        public bool isTiaGainCh2Modified = false;

        /// <summary>
        /// The active values hold what was last applied. GetConfigChanges compares the bound PPG
        /// tap count and filter type against them.
        /// </summary>
        double active_SysSampleRate { get; set; }
        double active_ppg_sampleRate { get; set; }
        double active_ecg_sampleRate { get; set; }
        double active_spo2_sampleRate { get; set; }

        int active_ppg_tapCount { get; set; }
        int active_ecg_tapCount { get; set; }
        int active_spo2_tapCount { get; set; }

        uint active_ppg_filterType { get; set; }
        uint active_ecg_filterType { get; set; }
        uint active_spo2_filterType { get; set; }

        string active_ppg_filter { get; set; }
        string active_ecg_filter { get; set; }
        string active_spo2_filter { get; set; }

        /// <summary>
        /// These are recomputed by GetConfigChanges on each call and are not cumulative.
        /// </summary>
        bool IsFilterChanged = false;
        bool IsECG_Filter_Changed = false;
        bool IsPPG_Filter_Changed = false;
        bool IsSPO2_Filter_Changed = false;

        public Action<double> OnPPGSampleRateChanged;
        public Action<double> OnECGSampleRateChanged;
        public Action<double> OnSPO2SampleRateChanged;
        public Action<string> Update_PPG_HR;
        public Action<bool> Update_PPG_Progress;
        public Action<bool> OnPPGFilterChanged;
        public Action<bool> OnECGFilterChanged;
        public Action<bool> OnSPO2FilterChanged;
        public Action OnInputMuxChanged;
        public Action OnMuxSelectionChanged;
        public Action OnLed12ValueChanged;
        public Action OnLed34ValueChanged;
        public Action OnTiaGainCh1Changed;
        public Action OnTiaGainCh2Changed;
        public Action OnGetMuxValue;

        public string Slot_Name = "";
        public int previous_pairxValue;
        public int prev_led12Value;
        public int prev_led34Value;
        public int prev_muxSelection;
        public int prev_tiaCh1Value;
        public int prev_tiaCh2Value;
        /// <summary>
        /// Starts true. ValidateSettingsInput clears it when it reverts a change and sets it again
        /// when a change is accepted.
        /// </summary>
        public bool isSettingModified = true;

        /// <summary>
        /// Shared singletons. The UART instance supplies the XML-initialized flag, the BLE
        /// connection state and the chip id constants used below.
        /// </summary>
        Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        Analog.NetworkTransferClass.M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;



        private readonly DriverClass m_driverclass = DriverClass.Instance;
        
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        public static readonly string ADPDCL_REG_INPUTS_X = "INPUTS_";
        public static readonly string ADPDCL_REG_AFE_TRIM_X = "AFE_TRIM_";
        public static readonly string ADPDCL_REG_LED_POW12_X = "LED_POW12_";
        public static readonly string ADPDCL_REG_LED_POW34_X = "LED_POW34_";
        public static readonly string ADPDCL_REG_INPUT_CFG = "INPUT_CFG";


        /// <summary>
        /// Starts equal to the default filter name, so Check_FilterType reports no change until a
        /// different name is supplied.
        /// </summary>
        string previous_ppgfilter = "PPG_BP 0.5-5Hz";
        string previous_ecgfilter = "";
        string previous_spo2filter = "";
        public AppState e_viewState = AppState.AD5940;


        /// <summary>
        /// These defaults (8, 2, "PPG_BP 0.5-5Hz") match the active values set in the constructor,
        /// so the first GetConfigChanges finds no difference.
        /// </summary>
        int ppg_tapcount = 8;
        uint ppg_filtertype = 2;
        string ppg_filter = "PPG_BP 0.5-5Hz";





        public SettingModel()
        {
            active_ppg_tapCount = 8;
            PPG_Filter = "PPG_BP 0.5-5Hz";
            active_ppg_filterType = 2;
            SNACKBAR_VISIBLE = false;
        }

        /// <summary>
        /// Built once at type initialization. The constructor stays public, so separately
        /// constructed instances are possible and do not share state with this one.
        /// </summary>
        private static readonly SettingModel m_instance = new SettingModel();
        /// <summary>
        /// Gets an instance setting model.
        /// </summary>
        public static SettingModel Instance
        {
            get
            {
                return m_instance;
            }
        }

        DataHandler datahandler_Instance;
        /// <summary>
        /// Gets or sets the data handler instance.
        /// </summary>
        public DataHandler DataHandlerInstance
        {
            get { return datahandler_Instance; }
            set { datahandler_Instance = value; }
        }

        



        private global::DataHandler.MAX86178.MAX86178DataHandler _ppgDataHandlerInst;
        /// <summary>
        /// Gets or sets the PPG data handler instance.
        /// </summary>
        public global::DataHandler.MAX86178.MAX86178DataHandler PPG_DataHandlerInst { get => _ppgDataHandlerInst; set => _ppgDataHandlerInst = value; }

        /// <summary>
        /// If this is never called, SendViewCommand silently drops every request because the PPG
        /// handler stays null.
        /// </summary>
        public void SetDependencyInstances(DataHandler _dataHandler, global::DataHandler.MAX86178.MAX86178DataHandler _ppgDataHandler)
        {
            _ppgDataHandlerInst = _ppgDataHandler;
            datahandler_Instance = _dataHandler;
        }


        #region PPG Settings Data Binding
        public int PPG_TapCount
        {
            get { return ppg_tapcount; }
            set { ppg_tapcount = value; OnPropertyChanged("PPG_TapCount"); }
        }

        /// <summary>
        /// Property to get/set the filter type selected
        /// </summary>
        public UInt32 PPG_FilterType
        {
            get { return ppg_filtertype; }
            set { ppg_filtertype = value; OnPropertyChanged("PPG_FilterType"); }
        }

        /// <summary>
        /// Property to get/set the coefficient type selected
        /// </summary>
        public string PPG_Filter
        {
            get { return ppg_filter; }
            set
            {
                ppg_filter = value;
                OnPropertyChanged("ppg_filter");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        #endregion


        private bool progressVisible;

        public bool PROGRESS_VISIBLE
        {
            get { return progressVisible; }
            set
            {
                progressVisible = value;
                OnPropertyChanged("PROGRESS_VISIBLE");
            }
        }
        private ProgressWindow progressWindow { set; get; }

        /// <summary>
        /// The filter name is checked first. If it changed but tap count and type did not, the user
        /// gets a "Stop Playback" alert and the tap count and type are reverted, though the new
        /// name is kept. A second, independent comparison then reports a tap count or type change
        /// through OnPPGFilterChanged(true). For example, if the tap count goes from 8 to 16 with
        /// the same name, Check_FilterType is false, GetConfigChanges flags a change, the callback
        /// fires and the active tap count becomes 16.
        /// </summary>
        public bool ValidateSettingsInput(string psm_name)
        {
            // Validation of Samplingrate & Filter settings done here

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
              

                string x_ppgFilter = PPG_Filter;
                // Check_FilterType also records the new name, so only the first call after an edit
                // takes this branch.
                if (Check_FilterType(x_ppgFilter))
                {
                    GetConfigChanges();
                    if (!IsFilterChanged)
                    {

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        AlertDialog.MessageBoxShow("Stop playback and then try to change configuration",
                                                   "Stop Playback", Buttons.OK, Icons.Error);

                        isSettingModified = false;
                        ResetSettings();
                    }
                    else
                    {
                        isSettingModified = true;
                    }
                }


                // Runs whether or not the branch above was taken, so a tap count or type edit is
                // detected on its own.
                GetConfigChanges();
                if (IsPPG_Filter_Changed)
                {
                    isSettingModified = true;

                    if (OnPPGFilterChanged != null)
                        OnPPGFilterChanged(true);

                }


                // Commits the current values as active, so the next comparison finds nothing new
                // until they are edited again. After ResetSettings they already equal the active
                // values.
                active_ppg_tapCount = PPG_TapCount;
                active_ppg_filterType = PPG_FilterType;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ValidateSettingsInput API = " + e);


            }

            // Returns true on every path, including after a caught exception.
            return true;
        }

        /// <summary>
        /// Runs only while the XML-initialized flag is false. If register initialization fails, the
        /// flag stays false and the next call retries. The application type, register view size and
        /// view refresh still run on that failed attempt.
        /// </summary>
        public void InitRegisterUpdate()
        {
            if (!uarttransferclass.is_xmlinitialized)
            {
                if (initXMLRegData())
                {
                    uarttransferclass.is_xmlinitialized = true;
                }
                m2m2_class.ApplicationType = APPLICATION_TYPE.PPG;
                // The register view size depends on whether the link is BLE.
                if (uarttransferclass.is_BLE_connected)
                {
                    m_rc.nSize = 14;
                }
                else
                {
                    m_rc.nSize = 50;
                }
                m_rc.UpdateRegisterView("All", true);
            }

        }
        /// <summary>
        /// Chooses the register definition set from the chip id: CHIP400x gives COOLIDGE_4000,
        /// either 410x id gives COOLIDGE_4100, and any other id gives ADPD_GUI. Each failure logs
        /// an error and returns false, and an exception also yields false.
        /// </summary>
        public bool initXMLRegData()
        {
            try
            {
                m_driverclass.m_checkRevision = 0x08;
                if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    if (!m_rc.Initialize(RegisterClass.InitializeRegisters.COOLIDGE_4000))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4000"), true);
                        return false;
                    }
                }
                else if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    if (!m_rc.Initialize(RegisterClass.InitializeRegisters.COOLIDGE_4100))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4100"), true);
                        return false;
                    }
                }
                else
                {
                    if (!m_rc.Initialize(RegisterClass.InitializeRegisters.ADPD_GUI))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADPD"), true);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {

                Console.WriteLine("**** Exception occurred in initXMLRegData ****" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// This has a side effect: a differing name is stored as the new previous name. With
        /// "PPG_BP 0.5-5Hz" stored, a call with "A" returns true, and a second call with "A"
        /// returns false.
        /// </summary>
        public bool Check_FilterType(string ppgFilter)
        {
            bool isFilterChanged = false;
            if (ppgFilter != previous_ppgfilter)
            {
                isFilterChanged = true;
                previous_ppgfilter = ppgFilter;
            }
            return isFilterChanged;
        }

        /// <summary>
        /// Both flags are cleared first so a result from an earlier call cannot linger. Only the
        /// tap count and filter type are compared here, not the filter name.
        /// </summary>
        public void GetConfigChanges()
        {
            IsFilterChanged = false;
            IsPPG_Filter_Changed = false;

            //PPG Settings
            if ((active_ppg_tapCount != PPG_TapCount)
                || (active_ppg_filterType != PPG_FilterType))
            {
                IsPPG_Filter_Changed = true;
            }
            IsFilterChanged = IsPPG_Filter_Changed;
        }


        /// <summary>
        /// Wraps the command and its optional parameters in a CommandRequest for the MAX86178
        /// handler's parser. It does nothing if no handler has been set.
        /// </summary>
        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            CommandRequest req = new CommandRequest(e_cmdReq, obj_params);
            if (this._ppgDataHandlerInst != null)
            {
                this._ppgDataHandlerInst.MAX86178RequestParser(req);
            }

        }

        /// <summary>
        /// Restores the bound tap count and type from the active values, raising PropertyChanged so
        /// the view shows them. Storing the current name keeps Check_FilterType from reporting it
        /// again.
        /// </summary>
        public void ResetSettings()
        {
            PPG_TapCount = active_ppg_tapCount;
            PPG_FilterType = active_ppg_filterType;
            previous_ppgfilter = PPG_Filter;

        }

        #region SnackBar Implementation
        string snackContent;


        public bool SNACKBAR_VISIBLE
        {
            get { return snacknarVisible; }
            set
            {
                snacknarVisible = value;
                OnPropertyChanged("SNACKBAR_VISIBLE");
            }
        }
        bool snacknarVisible;
        public string SNACKBAR_CONTENT
        {
            get { return snackContent; }
            set
            {
                snackContent = value;
                OnPropertyChanged("SNACKBAR_CONTENT");
            }
        }
        string snackAction;

        public string SNACKBAR_ACTION
        {
            get { return snackAction; }
            set
            {
                snackAction = value;
                OnPropertyChanged("SNACKBAR_ACTION");
            }
        }

        /// <summary>
        /// A single timer is shared by every snackbar message.
        /// </summary>
        DispatcherTimer statusUpdateTimer = new DispatcherTimer();
        /// <summary>
        /// Shows the message and starts the timer, and timer_Tick hides it after timerSec seconds.
        /// For example, passing 3 hides it after about three seconds. Each call subscribes
        /// timer_Tick again.
        /// </summary>
        public void DisplayMessage(string content, string action, int timerSec)
        {
            SNACKBAR_CONTENT = content;
            SNACKBAR_ACTION = action;
            SNACKBAR_VISIBLE = true;

            statusUpdateTimer.Interval = TimeSpan.FromSeconds(timerSec);
            statusUpdateTimer.Tick += timer_Tick;
            statusUpdateTimer.IsEnabled = true;

        }
        /// <summary>
        /// Hides the snackbar, stops the timer and unsubscribes, so one shown message leads to one
        /// hide. The removal works with a new delegate because delegates compare equal by target
        /// and method.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                SNACKBAR_VISIBLE = false;
                statusUpdateTimer.IsEnabled = false;
                statusUpdateTimer.Tick -= new EventHandler(timer_Tick);
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }
        #endregion
    }
}

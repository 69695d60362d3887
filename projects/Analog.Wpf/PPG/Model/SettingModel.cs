/*
 * Holds the PPG settings behind the settings dialog and decides whether an applied change should
 * reach the data side. The bound properties PPG_TapCount, PPG_FilterType and PPG_Filter carry the
 * user's pending choice, while the private active_ppg_* values and previous_ppgfilter record what
 * was last applied. ValidateSettingsInput compares the two sets, then either raises
 * OnPPGFilterChanged or rolls the values back, and finally makes the pending values the new
 * baseline. InitRegisterUpdate loads register definitions for the detected chip, guarded by a flag
 * on the shared UART transfer object. SendViewCommand forwards view commands to the PPG data
 * handler, and DisplayMessage shows a snackbar that a one-shot DispatcherTimer hides.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Threading;
using System.Windows;
using System.Reflection;

using DataHandler;
using DataHandler.PPG;

using Newtonsoft.Json;

using Analog.DriverClasses;
using Analog.Register;
using Analog.Generic;
using Analog.NetworkTransferClass;

using MultimodeView_APP.View;

namespace PPG.Model
{
    public class SettingModel : INotifyPropertyChanged
    {

        private double active_SysSampleRate { get; set; }
        private const double SYS_FREQ_DEFAULT = 300.0f;

        private double active_ppg_sampleRate { get; set; }
        private const double PPG_RATE_DEFAULT = 50.0f;

        private double active_ecg_sampleRate { get; set; }
        private const double ECG_RATE_DEFAULT = 300.0f;

        private double active_spo2_sampleRate { get; set; }
        private const double SPO2_RATE_DEFAULT = 50.0f;

        /// <summary>
        /// active_ppg_tapCount and active_ppg_filterType are the last applied PPG values.
        /// GetConfigChanges compares the bound properties against them, and ValidateSettingsInput
        /// copies the bound values into them at its end.
        /// </summary>
        private int active_ppg_tapCount { get; set; }
        private int active_ecg_tapCount { get; set; }
        private int active_spo2_tapCount { get; set; }

        private uint active_ppg_filterType { get; set; }
        private uint active_ecg_filterType { get; set; }
        private uint active_spo2_filterType { get; set; }

        private string active_ppg_filter { get; set; }
        private string active_ecg_filter { get; set; }
        private string active_spo2_filter { get; set; }

        public string Slot_Name = "";

        public Action<double> OnPPGSampleRateChanged;
        public Action<double> OnECGSampleRateChanged;
        public Action<double> OnSPO2SampleRateChanged;

        public Action<string> Update_PPG_HR;
        public Action<bool> Update_PPG_Progress;

        public bool isSetDecimationResp_Received = false;

        public bool isPPG_AGCSettingModified = false;
        public bool isSpo2_AGCSettingModified = false;
        public bool isECG_AGCSettingModified = false;

        /// <summary>
        /// Starts true and is set false only when ValidateSettingsInput rejects a filter name
        /// change.
        /// </summary>
        public bool isSettingModified = true;

        public bool isPairxxValueModified = false;
        public Action<bool> OnPPGFilterChanged;
        public Action<bool> OnECGFilterChanged;
        public Action<bool> OnSPO2FilterChanged;

        /// <summary>
        /// GetConfigChanges clears and recomputes these flags on each call, so they reflect only
        /// the latest comparison.
        /// </summary>
        private bool IsFilterChanged = false;
        private bool IsECG_Filter_Changed = false;
        private bool IsPPG_Filter_Changed = false;
        private bool IsSPO2_Filter_Changed = false;

        private DataHandler datahandler_Instance;

        public Action OnInputMuxChanged;
        public Action OnMuxSelectionChanged;
        public Action OnLed12ValueChanged;
        public Action OnLed34ValueChanged;
        public Action OnTiaGainCh1Changed;
        public Action OnTiaGainCh2Changed;
        public Action OnGetMuxValue;

        public bool isMuxSelectionModified = false;
        public bool isLed12SelectModified = false;
        public bool isLed34SelectModified = false;
        public bool isTiaGainCh1Modified = false;
        public bool isTiaGainCh2Modified = false;

        public int previous_pairxValue = 0;
        public int prev_led12Value = 0;
        public int prev_led34Value = 0;
        public int prev_muxSelection = 0;
        public int prev_tiaCh1Value = 0;
        public int prev_tiaCh2Value = 0;

        //this class is used to communicate with API
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;


        public static readonly string ADPDCL_REG_INPUTS_X = "INPUTS_";
        public static readonly string ADPDCL_REG_AFE_TRIM_X = "AFE_TRIM_";
        public static readonly string ADPDCL_REG_LED_POW12_X = "LED_POW12_";
        public static readonly string ADPDCL_REG_LED_POW34_X = "LED_POW34_";
        public static readonly string ADPDCL_REG_INPUT_CFG = "INPUT_CFG";

        /// <summary>
        /// Created when the type is first used, and Instance returns this shared object. Because
        /// the constructor is public, callers can still build separate instances with their own
        /// state.
        /// </summary>
        private static readonly SettingModel m_instance = new SettingModel();
        public SettingModel()
        {
            // These values match the defaults of ppg_tapcount (8) and ppg_filtertype (2), so
            // GetConfigChanges reports no change until the user edits a value.
            active_ppg_tapCount = 8;
            PPG_Filter = "PPG_BP 0.5-5Hz";

            active_ppg_filterType = 2;
            SNACKBAR_VISIBLE = false;
        }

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

        #region PPG
        public AppState e_viewState = AppState.eSTOPPED;

        /// <summary>
        /// Starts equal to the default PPG_Filter, so the first Check_FilterType call returns true
        /// only if a different filter string was chosen.
        /// </summary>
        private string previous_ppgfilter = "PPG_BP 0.5-5Hz";
        private string previous_ecgfilter = "";
        private string previous_spo2filter = "";


        private PPGDataHandler _ppgDataHandlerInst;
        public PPGDataHandler PPG_DataHandlerInst
        {
            get
            {
                return _ppgDataHandlerInst;
            }
            set
            {
                _ppgDataHandlerInst = value;
            }
        }

        /// <summary>
        /// Until this runs, or the matching properties are set, SendViewCommand discards every
        /// command.
        /// </summary>
        public void SetDependencyInstances(DataHandler _dataHandler, PPGDataHandler _ppgDataHandler)
        {
            _ppgDataHandlerInst = _ppgDataHandler;
            datahandler_Instance = _dataHandler;
        }

        int ppg_tapcount = 8;
        public int PPG_TapCount
        {
            get
            {
                return ppg_tapcount;
            }
            set
            {
                ppg_tapcount = value;
                OnPropertyChanged("PPG_TapCount");
            }
        }

        uint ppg_filtertype = 2;
        public uint PPG_FilterType
        {
            get
            {
                return ppg_filtertype;
            }
            set
            {
                ppg_filtertype = value;
                OnPropertyChanged("PPG_FilterType");
            }
        }

        string ppg_filter = "PPG_BP 0.5-5Hz";
        public string PPG_Filter
        {
            get
            {
                return ppg_filter;
            }
            set
            {
                ppg_filter = value;
                OnPropertyChanged("ppg_filter");
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        bool progressVisible = false;
        public bool PROGRESS_VISIBLE
        {
            get
            {
                return progressVisible;
            }
            set
            {
                progressVisible = value;
                OnPropertyChanged("PROGRESS_VISIBLE");
            }
        }
        ProgressWindow progressWindow { get; set; }

        public bool ValidateSettingsInput(string psm_name)
        {
            bool status = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string ppgFilter = this.PPG_Filter;
                
                // Returns true only when PPG_Filter differs from the last seen string. It also
                // records the new string, so a second call with the same value returns false.
                bool ret = this.Check_FilterType(ppgFilter);
                if (ret)
                {
                    GetConfigChanges();
                    // A new filter name is rejected when tap count and filter type still equal the
                    // active ones. For example, changing the name while PPG_TapCount stays 8 and
                    // PPG_FilterType stays 2 shows the alert, clears isSettingModified and
                    // restores the active values through ResetSettings.
                    if(!IsFilterChanged)
                    {
                        Cursor.Current = Cursors.Default;
                        string message = "Stop playback and then try to change configuration";
                        AlertDialog.MessageBoxShow(message, "Stop Playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        this.isSettingModified = false;
                        ResetSettings();
                    }
                    else
                    {
                        this.isSettingModified = true;
                    }
                }

                // The comparison is repeated because ResetSettings may have just restored the
                // bound values. When tap count or filter type differs from the active value (for
                // example, tap count going from 8 to 16), OnPPGFilterChanged fires whether or not
                // the filter name changed.
                GetConfigChanges();
                if (this.IsPPG_Filter_Changed)
                {
                    this.isSettingModified = true;
                    OnPPGFilterChanged?.Invoke(true);
                }

                //set current values as active
                active_ppg_tapCount = PPG_TapCount;
                // From here on the pending values are the baseline, so an immediate second call
                // finds no change.
                active_ppg_filterType = PPG_FilterType;

                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in ValidateSettingsInput API = " + ex);
            }
            // Returns true on every path, including after an exception is caught and logged.
            // Callers learn the outcome only through isSettingModified and the callbacks.
            return true;
        }

        public void InitRegisterUpdate()
        {
            // After a successful load, is_xmlinitialized stays true and later calls skip this
            // whole block. After a failed load the flag stays false, so the next call tries again.
            if(!this.uarttransferclass.is_xmlinitialized)
            {
                bool ret = this.initXMLRegData();
                if(ret)
                {
                    this.uarttransferclass.is_xmlinitialized = true;
                }
                // These steps run even when loading failed, because they sit outside the ret
                // check.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                if(this.uarttransferclass.is_BLE_connected)
                {
                    // The register view size depends on the transport: 14 when BLE is connected,
                    // 50 otherwise.
                    m_rc.nSize = 14;
                }
                else
                {
                    m_rc.nSize = 50;
                }

                m_rc.UpdateRegisterView("All",true);
            }
        }

        //For reading xml 
        public bool initXMLRegData()
        {
            string sReg = "";
            try
            {
                // Set on every call, before the register definitions are chosen.
                m_driverclass.m_checkRevision = 0x08;
                // Picks the register definition set from the driver's chip ID. The 400x ID gets
                // one set, both 410x IDs share another, and any other ID falls through to the ADPD
                // set.
                if (this.m_driverclass.chipid == this.uarttransferclass.CHIP400x)
                {
                    sReg = "COOLIDGE4000";
                    if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4000))
                    {
                        // After reporting the error, the method returns false, so
                        // InitRegisterUpdate leaves is_xmlinitialized unset.
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", sReg), true);
                        return false;
                    }
                }
                else if(this.m_driverclass.chipid == this.uarttransferclass.CHIP410x  
                    || this.m_driverclass.chipid == this.uarttransferclass.CHIP410x_0xc1)
                {
                    sReg = "COOLIDGE4100";
                    if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4100))
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", sReg), true);
                        return false;
                    }
                }
                else
                {
                    sReg = "ADPD";
                    if (!m_rc.Initialize(InitializeRegisters.ADPD))
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", sReg), true);
                        return false;
                    }
                }
                
                return true;
            }
            catch (Exception ex)
            {
                // The exception is only logged, and control falls through to return false.
                Console.WriteLine("**** Exception occurred in initXMLRegData ****" + ex.Message);
            }

            return false;
        }


        public bool Check_FilterType(string ppgFilter)
        {
            bool status = false;
            // C# string != is an ordinal, case-sensitive comparison, so a change in letter case
            // alone counts as a new filter.
            if (ppgFilter != previous_ppgfilter)
            {
                status = true;
                previous_ppgfilter = ppgFilter;
            }

            return status;
        }


        public void GetConfigChanges()
        {
            this.IsFilterChanged = false;
            this.IsPPG_Filter_Changed = false;

            // Only tap count and filter type count as a change here; the PPG_Filter name is not
            // compared.
            if(active_ppg_tapCount != PPG_TapCount
                || this.active_ppg_filterType != PPG_FilterType)
            {
                this.IsPPG_Filter_Changed = true;
            }
            this.IsFilterChanged = this.IsPPG_Filter_Changed;
        }



        public void SendViewCommand( ViewCommand e_cmdReq, object obj_params = null)
        {
            CommandRequest cmdRequest = new CommandRequest(e_cmdReq, obj_params);

            // With no PPG data handler, the request is built and then discarded.
            if(_ppgDataHandlerInst != null)
                _ppgDataHandlerInst.PPGRequestParser(cmdRequest);
        }

        public void ResetSettings()
        {
            // Restores the pending values from the active ones. PPG_Filter itself is left
            // unchanged but recorded as seen, so the next Check_FilterType call with that name
            // returns false.
            PPG_TapCount = active_ppg_tapCount;
            PPG_FilterType = active_ppg_filterType;

            previous_ppgfilter = PPG_Filter;
        }

        #endregion
        #region Snackbar

        private bool snacknarVisible = false;
        public bool SNACKBAR_VISIBLE
        {
            get
            {
                return snacknarVisible;
            }
            set
            {
                snacknarVisible = value;
                OnPropertyChanged("SNACKBAR_VISIBLE");
            }
        }

        private string snackContent;
        public string SNACKBAR_CONTENT
        {
            get
            {
                return snackContent;
            }
            set
            {
                snackContent = value;
                OnPropertyChanged("SNACKBAR_CONTENT");
            }
        }

        private string snackAction;
        public string SNACKBAR_ACTION
        {
            get
            {
                return snackAction;
            }
            set
            {
                snackAction = value;
                OnPropertyChanged("SNACKBAR_ACTION");
            }
        }

        DispatcherTimer statusUpdateTimer = new DispatcherTimer();

        public void DisplayMessage(string content, string action, int timerSec)
        {
            SNACKBAR_CONTENT = content;
            SNACKBAR_ACTION = action;

            SNACKBAR_VISIBLE = true;

            //start a timer, which close the snackbar after a certain interval
            statusUpdateTimer.Interval = TimeSpan.FromSeconds(timerSec);
            statusUpdateTimer.Tick += new EventHandler(timer_Tick);
            statusUpdateTimer.IsEnabled = true;

        }

        //Timer that hides the snackbar
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                SNACKBAR_VISIBLE = false;
                statusUpdateTimer.IsEnabled = false;
                // A new delegate for the same method and target compares equal, so this removes
                // the handler that DisplayMessage added.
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

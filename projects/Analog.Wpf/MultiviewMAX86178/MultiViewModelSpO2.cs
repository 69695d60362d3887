/*
 * Holds the bindable state behind the SpO2 multiview screen. Setters raise OnPropertyChanged, and
 * the commands forward button clicks through Mediator.Notify under fixed string keys. Several
 * setters also write into shared static state: uarttransferclass flags,
 * MultiviewSpO2Handler.selectedUsecase, MultiViewModelSpO2.Opmode, LPMode and AlgoODR. A use-case
 * name is turned into its tag through the index-aligned lists Lst_Usecases and Lst_UsecasesTag,
 * and the name is saved to settings. The opmode and low-power setters show or hide the TEMP view
 * together with its AppCollection button. AppCollection and m_setting must be assigned before
 * those setters reach their TEMP branches.
 */
#region Lib Includes
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Newtonsoft.Json;

#endregion


#region Project Includes
using Analog.Generic;
using Analog.Generic.CfgFile;
using Analog.Generic.EVAL_DCB;
using static Analog.Generic.EXE_Return;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using MultiviewMAX86178.Util;
using Analog.Generic.Lowtouch;
using DataHandler.MultiViewSpO2;
using DataClass;
using MultiviewMAX86178.View.ViewControls;
using MultiviewMAX86178.View;
using MultiviewMAX86178.Model;
using MVVM_Framework;

using Configuration.SystemUseCaseHandler;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

#endregion

namespace MultiviewMAX86178
{
    public partial class MultiViewModelSpO2:BaseViewModel
    {
        /*! <summary> MultiViewSpO2_DataHandler instance </summary>!*/
        MultiviewSpO2DataHandler MultiView_DataHandler_Inst;

        /*! <summary> Progress Controller handler</summary>!*/
        MahApps.Metro.Controls.Dialogs.ProgressDialogController progressController;

        /*! <summary> MultiView instance </summary>!*/
        MultiView multiViewInst;

        /*! <summary> ADPD slot number </summary>!*/
        public DriverClass.adpd400xDrv_slot_t slot;
        /* <summary> Pattern present in fifo </summary> */
        public DriverClass.fifo_data_pattern p_adpd_cl_datapattern;

        /*! <summary> App Selection callback instance </summary>!*/
        public Action<string> AddViewCallback;

        /*! <summary> App Switch callback instance </summary>!*/
        public Action<string> ViewSelectCallback;

        /*! <summary> Get popup instance </summary>!*/
        public bool isPopupActive;

        /*!< ADXL fs from dcb */
        public double ADXL_FS_DCB;

        /*!< file count to view in log viewer  */
        public int fs_file_count;
      

        /// <summary>
        /// Flag to determine present of DCB
        /// </summary>

        public bool is_DCB_present;
        /*!< DCB to identify configuration applied or not  */
        public bool is_DCB_erased;
        /// <summary>
        /// Plain public field with no change notification, so a view bound to it will not see
        /// updates.
        /// </summary>
        public bool is_DCB_wrote;
        /*! < to check is_DCB_present  undo using operation is performed>*/

        private bool is_dcb_present;
        /// <summary>
        /// To set the lowtouch change event is enable or disable
        /// </summary>  
        public bool is_LT_enabled;///Check low touch enable or disable

        /// <summary>
        /// Set the previous usecase or not
        /// </summary>  
        public bool set_previous_usecase;///set previous usecase
        
        /// <summary>
        /// Flag to show view content loading
        /// </summary>
        public bool is_UC_loading;

        /// <summary>
        /// Plain flag with no change notification; only code that reads it directly sees its value.
        /// </summary>
        public bool dashboardClicked;

        public bool isLogProgressStart;
        /// <summary>
        /// Callback slot that stays null until assigned from outside, so callers should invoke it
        /// with ?. to avoid a NullReferenceException.
        /// </summary>
        public Action ScrollViewToImformUsers;

        /// <summary>
        /// Two-flag callback for UDP view state; it is null until assigned, like the other delegate
        /// fields here.
        /// </summary>
        public Action<bool, bool> udpOpenViewStatusCallback;

        /// <summary>
        /// Message-display delegate taking two strings, an int and a brush; it is null until
        /// assigned, so invoke it conditionally.
        /// </summary>
        public Action<string, string, int, SolidColorBrush> DisplayMessageDel;
        /// <summary>
        /// Returns a count supplied by whoever assigns it; it is null by default, so calling it
        /// unassigned throws.
        /// </summary>
        public Func<int> GetActiveAppCountCallback;
        /// <summary>
        /// Plain status flags without notification; bindings will not refresh when they change.
        /// </summary>
        public bool isLogConversionCompleted;
        public bool isLoggingStarted;



        #region View Binding

        /*! <summary> Properties </summary>*/
        private List<string> _lst_usecases;
        /// <summary>
        /// Display names for the use-case selector. Entry i must correspond to entry i of
        /// Lst_UsecasesTag, because SelectedUsecase finds the tag by index. Assigning a new list
        /// raises a notification, but Add or Remove on the existing List does not.
        /// </summary>
        public List<string> Lst_Usecases
        {
            get
            {
                return _lst_usecases;
            }

            set
            {
                _lst_usecases = value;
                this.OnPropertyChanged("Lst_Usecases");
            }
        }
        /// <summary>
        /// Instance for Flexible mode Usecase related infos
        /// </summary>
        private List<string> _lst_usecasesTag;

        /// <summary>
        /// Tags matching Lst_Usecases position by position. For example, names ["A", "B"] with tags
        /// ["Usecase 1", "Usecase 2"] make selecting "B" yield "Usecase 2".
        /// </summary>
        public List<string> Lst_UsecasesTag
        {
            get
            {
                return _lst_usecasesTag;
            }

            set
            {
                _lst_usecasesTag = value;
                this.OnPropertyChanged("Lst_UsecasesTag");
            }
        }

        /// <summary>
        /// Instance for selected item from the Usecase Combobox
        /// </summary>
        private string _selectedUsecase;
        /// <summary>
        /// Takes the displayed use-case name, stores it, and when allowed publishes it: the handler
        /// gets the tag, the settings file gets the name, and SelectedUsecaseTag is updated.
        /// </summary>
        public string SelectedUsecase
        {
            get
            {
                return _selectedUsecase;
            }
            set
            {
                // A null value is ignored completely, so a selector that clears its selection
                // keeps the previous use case and raises no notification.
                if (value != null)
                {
                    // The backing field changes before the gating checks. While low-touch or NAND
                    // logging blocks the change, the field already holds the new name even though
                    // nothing else has been updated.
                    _selectedUsecase = value;
                    ExceptionPrint.PrintAction("Setter : SelectedUsecase =" + value);

                    // If low-touch mode or NAND-flash logging is active in multiview, the setter
                    // returns before notifying, saving or updating the handler.
                    // set_previous_usecase lifts both guards, so a stored selection can be put
                    // back during those modes.
                    if ((uarttransferclass.is_LT_enabled_MV) && (!set_previous_usecase))
                    { return; }
                    if ((uarttransferclass.Multiview_nandflash_enabled_state) && (!set_previous_usecase)) return;
                    this.OnPropertyChanged("SelectedUsecase");
                    try
                    {
                        // The handler briefly receives the display name. It is overwritten with
                        // the tag below, but if the tag lookup throws, the handler keeps the
                        // display name.
                        MultiviewSpO2Handler.selectedUsecase = _selectedUsecase;
                        if (_selectedUsecase != null)
                        {
                            // The display name, not the tag, is what is saved to user settings,
                            // and Save writes it to disk on every accepted change.
                            Properties.MVsettings.Default.UC_Setting = _selectedUsecase;
                            Properties.MVsettings.Default.Save();
                        }
                        // IndexOf returns -1 for a name missing from Lst_Usecases, and indexing
                        // the tag list with -1 throws ArgumentOutOfRangeException. A null list
                        // throws NullReferenceException. Both are caught and logged below, leaving
                        // SelectedUsecaseTag unchanged.
                        var en = Lst_Usecases.IndexOf(SelectedUsecase);
                        SelectedUsecaseTag = Lst_UsecasesTag[en];
                        // The handler ends up with the tag, such as "Usecase 1", which the opmode
                        // and low-power setters also compare against.
                        MultiviewSpO2Handler.selectedUsecase = SelectedUsecaseTag;
                      
                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, and the exception is not rethrown, so
                        // binding continues normally after a failed lookup.
                        ExceptionPrint.PrintError(ex.Message);

                    }
                }
            }
        }

        /// <summary>
        /// Instance for selected item from the Usecase Combobox when in Flexible mode
        /// </summary>
        private string _selectedUsecaseTag;
        /// <summary>
        /// Getter and setter for SelectedUsecaseTag
        /// </summary>
        public string SelectedUsecaseTag
        {
            get
            {
                return _selectedUsecaseTag;
            }
            set
            {
                // Null is ignored, so the tag can only be replaced and never cleared through this
                // setter.
                if (value != null)
                {
                    _selectedUsecaseTag = value;
                    this.OnPropertyChanged("SelectedUsecaseTag");
                }
            }
        }
        /// <summary>
        /// Plain fields with no notification, available to hold the prior name and tag.
        /// </summary>
        public string PreviousSelectedUsecase;
        public string PreviousSelectedUsecaseTag;
        public Analog.Generic.AppState GetAppState() { return e_appState; }
        /// <summary>
        /// Any state other than STOP marks the shared multiview playing flag true, so that flag
        /// cannot tell one non-stopped state from another.
        /// </summary>
        public void SetAppState(Analog.Generic.AppState appState) {
            e_appState = appState;
            if (e_appState == AppState.STOP) uarttransferclass.Multiview_playing_state = false;
            else uarttransferclass.Multiview_playing_state = true;
        }

        public UsecaseDataHandler dataHandlerInst { get; set; }
       

        /// <summary>
        /// AppCollection is searched for the button whose AppName is "TEMP". Only the first match
        /// is enabled or disabled, because the loops break on it.
        /// </summary>
        public ObservableCollection<string> SomeCollection { get; set; }
        public ObservableCollection<AppSelectionButton> AppCollection { get; set; }

        /// <summary>
        /// The button-enable flags below raise OnPropertyChanged on every set, even when the value
        /// is unchanged.
        /// </summary>
        public bool IsMenuEnabled
        {
            get { return _IsMenuEnabled; }
            set { _IsMenuEnabled = value; OnPropertyChanged("IsMenuEnabled"); }
        }

        public bool IsBtnPlayEnabled
        {
            get { return _IsBtnPlayEnabled; }
            set { _IsBtnPlayEnabled = value; OnPropertyChanged("IsBtnPlayEnabled"); }
        }

        public bool IsBtnOpmodeEnabled
        {
            get { return _IsBtnOpmodeEnabled; }
            set { _IsBtnOpmodeEnabled = value; OnPropertyChanged("IsBtnOpmodeEnabled"); }
        }
        /// <summary>
        /// DCB button visibility flag
        /// </summary>
        public bool IsBtnDCBEnabled
        {
            get { return _IsBtnDCBEnabled; }
            set { _IsBtnDCBEnabled = value; OnPropertyChanged("IsBtnDCBEnabled"); }
        }

        /// <summary>
        /// Lowtouch button visibility flag
        /// </summary>
        public bool IsBtnLTEnabled
        {
            get { return _IsBtnLTEnabled; }
            set { _IsBtnLTEnabled = value; OnPropertyChanged("IsBtnLTEnabled"); }
        }
        private bool _IsBtnStopEnabled;
        public bool IsBtnStopEnabled
        {
            get { return _IsBtnStopEnabled; }
            set { _IsBtnStopEnabled = value; OnPropertyChanged("IsBtnStopEnabled"); }
        }
        private bool _IsBtnPauseEnabled;
        public bool IsBtnPauseEnabled
        {
            get { return _IsBtnPauseEnabled; }
            set { _IsBtnPauseEnabled = value; OnPropertyChanged("IsBtnPauseEnabled"); }
        }

        public bool IsBtnCSVLogEnabled
        {
            get { return _IsBtnCSVLogEnabled; }
            set { _IsBtnCSVLogEnabled = value; OnPropertyChanged("IsBtnCSVLogEnabled"); }
        }

        private bool _isPauseClicked;
        public bool IsPauseClicked
        {
            get { return _isPauseClicked; }
            set { _isPauseClicked = value; OnPropertyChanged("IsPauseClicked"); }
        }

        private bool _isLoggingON;
        public bool IsLoggingON
        {
            get { return _isLoggingON; }
            // Mirrors logging into uarttransferclass.Multiview_nandflash_enabled_state, which
            // SelectedUsecase checks to refuse use-case changes while logging. It then invokes
            // SetPedoEnDisState if assigned. m_setting itself is dereferenced without a null
            // check, so it must exist before this is set.
            set { _isLoggingON = value; OnPropertyChanged("IsLoggingON"); uarttransferclass.Multiview_nandflash_enabled_state = IsLoggingON;
                m_setting.SetPedoEnDisState?.Invoke();

            }
        }

        private bool _isViewLoggingON;
        public bool IsViewLoggingON
        {
            get { return _isViewLoggingON; }
            set { _isViewLoggingON = value; OnPropertyChanged("IsViewLoggingON"); }
        }
        private bool _isDCBON;
        public bool IsDCBON
        {
            get { return _isDCBON; }
            set { _isDCBON = value; OnPropertyChanged("IsDCBON"); }
        }

        public bool IsClockEnabled
        {
            get { return _isClockEnabled; }
            set { _isClockEnabled = value; OnPropertyChanged("IsClockEnabled"); }
        }

        /// <summary>
        /// UDP enable/disable button status for IsUDP_ON
        /// </summary>
        private bool _IsUDPEnabled;
        /// <summary>
        /// The bound property name is IsUDP_ON, while its backing field is _IsUDPEnabled; bindings
        /// and notifications use "IsUDP_ON".
        /// </summary>
        public bool IsUDP_ON
        {
            get { return _IsUDPEnabled; }
            set { _IsUDPEnabled = value; OnPropertyChanged("IsUDP_ON"); }
        }
        public string PauseToolTip
        {
            get { return _PauseToolTip; }
            set { _PauseToolTip = value; OnPropertyChanged("PauseToolTip"); }
        }
        /// <summary>
        /// Tooltip for Usecase selector
        /// </summary>
        public string UCSelectorToolTip
        {
            get { return _UCSelectorToolTip; }
            set { _UCSelectorToolTip = value; OnPropertyChanged("UCSelectorToolTip"); }
        }

        /// <summary>
        /// Temperature readouts are held as preformatted strings, so any unit or rounding must be
        /// applied before assignment.
        /// </summary>
        public string TEMP
        {
            get { return _temperature; }
            set { _temperature = value; OnPropertyChanged("TEMP"); }
        }
        public string TEMP_C
        {
            get { return _temperature_C; }
            set { _temperature_C = value; OnPropertyChanged("TEMP_C"); }
        }
        public string TEMP_J
        {
            get { return _temperature_J; }
            set { _temperature_J = value; OnPropertyChanged("TEMP_J"); }
        }
        public string TEMP_K
        {
            get { return _temperature_K; }
            set { _temperature_K = value; OnPropertyChanged("TEMP_K"); }
        }
        public string TEMP_L
        {
            get { return _temperature_L; }
            set { _temperature_L = value; OnPropertyChanged("TEMP_L"); }
        }
        /// <summary>
        /// Vital-sign and battery readouts are strings, each with its own notification; an empty or
        /// placeholder text shows exactly as given.
        /// </summary>
        public string SQI
        {
            get { return _sqi; }
            set { _sqi = value; OnPropertyChanged("SQI"); }
        }
        public string HR
        {
            get { return _hr; }
            set { _hr = value; OnPropertyChanged("HR"); }
        }
        public string SpO2
        {
            get { return _spo2; }
            set { _spo2 = value; OnPropertyChanged("SpO2"); }
        }
        public string PR
        {
            get { return _pr; }
            set { _pr = value; OnPropertyChanged("PR"); }
        }
        public string SwO2
        {
            get { return _swo2; }
            set { _swo2 = value; OnPropertyChanged("SwO2"); }
        }
        public string Confidence
        {
            get { return _confidence; }
            set { _confidence = value; OnPropertyChanged("Confidence"); }
        }
        public string RR
        {
            get { return _rr; }
            set { _rr = value; OnPropertyChanged("RR"); }
        }
        public string RR_Conf
        {
            get { return _rr_conf; }
            set { _rr_conf = value; OnPropertyChanged("RR_Conf"); }
        }
        public string RQI
        {
            get { return _rqi; }
            set { _rqi = value; OnPropertyChanged("RQI"); }
        }
        public string RR_Status
        {
            get { return _rrStatus; }
            set { _rrStatus = value; OnPropertyChanged("RR_Status"); }
        }
        public string Battery
        {
            get { return _battery; }
            set { _battery = value; OnPropertyChanged("Battery"); }
        }

        /// <summary>
        /// Visibility values for the readouts and panels. Collapsed removes the element from
        /// layout, whereas Hidden keeps its space.
        /// </summary>
        public Visibility TemperatureVisibility
        {
            get { return _temperatureVisibility; }
            set { _temperatureVisibility = value; OnPropertyChanged("TemperatureVisibility"); }
        }
        public Visibility TemperatureVisibility_multislots
        {
            get { return _temperatureVisibility_multislots; }
            set { _temperatureVisibility_multislots = value; OnPropertyChanged("TemperatureVisibility_multislots"); }
        }

        public Visibility TemperatureValueVisibility
        {
            get { return _temperatureValueVisibility; }
            set { _temperatureValueVisibility = value; OnPropertyChanged("TemperatureValueVisibility"); }
        }

        public Visibility TemperatureSettingsVisibility
        {
            get { return _temperatureSettingsVisibility; }
            set { _temperatureSettingsVisibility = value; OnPropertyChanged("TemperatureSettingsVisibility"); }
        }

        public Visibility HRVisibility
        {
            get { return _hrVisibility; }
            set { _hrVisibility = value; OnPropertyChanged("HRVisibility"); }
        }
        public Visibility SpO2Visibility
        {
            get { return _spo2Visibility; }
            set { _spo2Visibility = value; OnPropertyChanged("SpO2Visibility"); }
        }
        public Visibility PRVisibility
        {
            get { return _prVisibility; }
            set { _prVisibility = value; OnPropertyChanged("PRVisibility"); }
        }

        public Visibility SwO2Visibility
        {
            get { return _swo2Visibility; }
            set { _swo2Visibility = value; OnPropertyChanged("SwO2Visibility"); }
        }
        private Visibility _rrVisibility;
        public Visibility RRVisibility
        {
            get { return _rrVisibility; }
            set { _rrVisibility = value; OnPropertyChanged("RRVisibility"); }
        }
        public Visibility CONFVisibility
        {
            get { return _confVisibility; }
            set { _confVisibility = value; OnPropertyChanged("CONFVisibility"); }
        }

        /// <summary>
        /// Logs the value and copies it into m_setting when m_setting exists. When it is null, the
        /// value is only kept here and is not pushed on later.
        /// </summary>
        public int SampleCount
        {
            get { return _SampleCount; }
            set
            {
                _SampleCount = value;
                ExceptionPrint.PrintAction("Graph Setting : Samples Count = " + value.ToString());
                if (m_setting != null)
                {
                    m_setting.SampleCount = value;
                }
                this.OnPropertyChanged("SampleCount");
            }
        }

        /// <summary>
        /// Same pattern as SampleCount: the value is logged, copied to m_setting if present, and
        /// then notified.
        /// </summary>
        public int SecondsCount
        {
            get { return _SecondsCount; }
            set
            {
                _SecondsCount = value;
                ExceptionPrint.PrintAction("Graph Setting : Seconds Count = " + value.ToString());
                if (m_setting != null)
                {
                    m_setting.SecondsCount = value;
                }
                this.OnPropertyChanged("SecondsCount");
            }
        }
        private int _XAxisSelection;
        /// <summary>
        /// The value is copied to m_setting.XAxisSelection when m_setting is present; otherwise it
        /// stays local.
        /// </summary>
        public int XAxisSelection
        {
            get { return _XAxisSelection; }
            set
            {
                _XAxisSelection = value;
                ExceptionPrint.PrintAction("Graph Setting : XaxisSelection = " + value.ToString());
                if (m_setting != null)
                {
                    m_setting.XAxisSelection = value;
                }
                this.OnPropertyChanged("XAxisSelection");
            }
        }

        /// <summary>
        /// The property is named XAxisScaleEnabled, but its backing field is _XAxisEnabled.
        /// </summary>
        public bool XAxisScaleEnabled
        {
            get { return _XAxisEnabled; }
            set { _XAxisEnabled = value; OnPropertyChanged("XAxisScaleEnabled"); }
        }
        private bool _samplesEnabled;
        public bool SamplesEnabled
        {
            get { return _samplesEnabled; }
            set { _samplesEnabled = value; OnPropertyChanged("SamplesEnabled"); }
        }

        private bool _secondsEnabled;
        /// <summary>
        /// Keeps the seconds and samples modes mutually exclusive. Setting true gives
        /// SamplesEnabled false, SecondsVisibility Visible and SamplesVisibility Collapsed; false
        /// gives the reverse. SecondsEnabled is notified last, after its dependents.
        /// </summary>
        public bool SecondsEnabled
        {
            get { return _secondsEnabled; }
            set
            {
                _secondsEnabled = value;
                SamplesEnabled = !_secondsEnabled;
                if (SecondsEnabled)
                {
                    SecondsVisibility = Visibility.Visible;
                    SamplesVisibility = Visibility.Collapsed;
                }
                else
                {
                    SecondsVisibility = Visibility.Collapsed;
                    SamplesVisibility = Visibility.Visible;
                }
                OnPropertyChanged("SecondsEnabled");
            }
        }
        private int _OpmodeSelection;
        /// <summary>
        /// Also writes the static Opmode, so every reader of MultiViewModelSpO2.Opmode sees the
        /// latest choice. Value 1 is the only one that enables algorithm ODR and debug register
        /// config; every other value turns them off and may remove the TEMP view.
        /// </summary>
        public int OpmodeSelection
        {
            get { return _OpmodeSelection; }
            set
            {
                _OpmodeSelection = value;MultiViewModelSpO2.Opmode = value;
                OnPropertyChanged("OpmodeSelection");
                
                // For any opmode other than 1, the debug-register checkbox is cleared as well as
                // disabled. This keeps uarttransferclass.IsDebugRegConfigEnabled from staying
                // true.
                if (OpmodeSelection != 1)
                {
                    IsAlgoODREnabled = false;
                    IsDebugRegConfigEnabled = false;
                    IsDebugRegConfig = false;
                    
                    // The TEMP view is touched only if it is currently active, so setting a non-1
                    // opmode twice calls AddViewCallback only once.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMP))
                    {
                        AddViewCallback?.Invoke("TEMP");
                        // For tags "Usecase 1" and "Usecase 2", the SpO2 and RR algorithm
                        // delegates are re-invoked with the current visibilities after the view
                        // set changes. m_setting is dereferenced here with no null check.
                        if((SelectedUsecaseTag == "Usecase 1") || (SelectedUsecaseTag == "Usecase 2"))
                        {
                            m_setting.SpO2AlgoEnabled?.Invoke(HRVisibility, SpO2Visibility, PPGVisibility);
                            m_setting.RRAlgoEnabled?.Invoke(RRVisibility, PRVisibility, ADXLVisibility);
                        }
                        
                        TemperatureVisibility = Visibility.Collapsed;
                        // Disables the TEMP selector button so it cannot be re-added while the
                        // opmode excludes it.
                        for (int i = 0; i <AppCollection.Count; i++)
                        {
                            if(AppCollection[i].AppName == "TEMP")
                            {
                                AppCollection[i].IsEnabled = false;
                                break;
                            }
                        }                        
                    }
                }
                else
                {
                    IsAlgoODREnabled = true;
                    // Debug register config becomes available in opmode 1 only when low-power mode
                    // is off, matching the rule in IsLPModeEnabled.
                    if (!IsLPModeEnabled) IsDebugRegConfigEnabled = true;
                    // TEMP is brought back only if it is absent, the tag is not "Usecase 5", and
                    // low-power mode is off. For example, opmode 1 with tag "Usecase 5" leaves
                    // TEMP hidden and its button disabled.
                    if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMP) &&
                        SelectedUsecaseTag != "Usecase 5" && !IsLPModeEnabled)
                    {
                        // The same AddViewCallback("TEMP") call is used when TEMP is active and
                        // when it is absent. What happens to the view is decided by whatever
                        // callback was assigned.
                        AddViewCallback?.Invoke("TEMP");
                        if ((SelectedUsecaseTag == "Usecase 1") || (SelectedUsecaseTag == "Usecase 2"))
                        {
                            m_setting.SpO2AlgoEnabled?.Invoke(HRVisibility, SpO2Visibility, PPGVisibility);
                            m_setting.RRAlgoEnabled?.Invoke(RRVisibility, PRVisibility, ADXLVisibility);
                        }
                        TemperatureVisibility = Visibility.Visible;
                        for (int i = 0; i < AppCollection.Count; i++)
                        {
                            if (AppCollection[i].AppName == "TEMP")
                            {
                                AppCollection[i].IsEnabled = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        private int _AlgoODRSelection;
        /// <summary>
        /// AlgoODR is assigned before the backing field and the notification, so it already holds
        /// the new value when listeners react.
        /// </summary>
        public int AlgoODRSelection
        {
            get { return _AlgoODRSelection; }
            set
            {
                AlgoODR = value;
                _AlgoODRSelection = value;
                OnPropertyChanged("AlgoODRSelection");
            }
        }
        private bool _IsLPModeEnabled;/// Low power mode
        /// <summary>
        /// LPMode is written first. Entering low power clears and disables debug register config.
        /// Leaving it re-enables debug config only when OpmodeSelection is 1, and any other opmode
        /// keeps it disabled.
        /// </summary>
        public bool IsLPModeEnabled
        {/// Low power mode
            get { return _IsLPModeEnabled; }
            set
            {
                LPMode = value;
                _IsLPModeEnabled = value; OnPropertyChanged("IsLPModeEnabled");
                if (IsLPModeEnabled)
                { IsDebugRegConfig = false; IsDebugRegConfigEnabled = false; }
                else if( OpmodeSelection == 1)
                { IsDebugRegConfigEnabled = true; }

                // TEMP is adjusted only in opmode 1, because other opmodes have already removed it
                // in OpmodeSelection. Unlike OpmodeSelection, this path does not re-invoke the
                // SpO2 and RR algorithm delegates.
                if (OpmodeSelection == 1)
                {
                    if (IsLPModeEnabled)
                    {
                        // In low power, TEMP is removed only if active, and its button is disabled
                        // so it cannot be re-added.
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMP))
                        {
                            AddViewCallback?.Invoke("TEMP");
                            TemperatureVisibility = Visibility.Collapsed;
                            for (int i = 0; i < AppCollection.Count; i++)
                            {
                                if (AppCollection[i].AppName == "TEMP")
                                {
                                    AppCollection[i].IsEnabled = false;
                                    break;
                                }
                            }
                        }
                    }
                    else if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMP) &&
                        SelectedUsecaseTag != "Usecase 5")
                    {
                        // Leaving low power in opmode 1 restores TEMP when it is absent and the
                        // tag is not "Usecase 5". For example, with tag "Usecase 2", clearing low
                        // power shows TEMP and re-enables its button.
                        AddViewCallback?.Invoke("TEMP");
                        TemperatureVisibility = Visibility.Visible;
                        for (int i = 0; i < AppCollection.Count; i++)
                        {
                            if (AppCollection[i].AppName == "TEMP")
                            {
                                AppCollection[i].IsEnabled = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        private bool _IsDebugRegConfig;/// Debug register config
        /// <summary>
        /// The checkbox value goes into uarttransferclass.IsDebugRegConfigEnabled. That shared flag
        /// follows whether the box is checked, not the separate IsDebugRegConfigEnabled
        /// availability property below.
        /// </summary>
        public bool IsDebugRegConfig
        {/// Debug register config
            get { return _IsDebugRegConfig; }
            set
            {
                _IsDebugRegConfig = value;
                uarttransferclass.IsDebugRegConfigEnabled = value; OnPropertyChanged("IsDebugRegConfig");
            }
        }
        /// <summary>
        /// Controls only whether the debug option can be used in the view; it is not copied to
        /// uarttransferclass.
        /// </summary>
        public bool IsDebugRegConfigEnabled
        {/// Debug register config enable bool
            get { return _IsDebugRegConfigEnabled; }
            set
            {
                _IsDebugRegConfigEnabled = value; OnPropertyChanged("IsDebugRegConfigEnabled");
            }
        }
        public Visibility LPModeVisibility
        {
            get { return _LPModeVisibility; }
            set { _LPModeVisibility = value; OnPropertyChanged("LPModeVisibility"); }
        }
        private bool _IsAlgoODREnabled;/// Algo ODR enable bool
        /// <summary>
        /// Set true only in opmode 1 and false for every other opmode, through OpmodeSelection.
        /// </summary>
        public bool IsAlgoODREnabled
        {/// Algo ODR enable bool
            get { return _IsAlgoODREnabled; }
            set { _IsAlgoODREnabled = value; OnPropertyChanged("IsAlgoODREnabled"); }
        }

        private Visibility samplesVisibility;
        public Visibility SamplesVisibility
        {
            get { return samplesVisibility; }
            set { samplesVisibility = value; OnPropertyChanged("SamplesVisibility"); }
        }
        private Visibility secondsVisibility;
        public Visibility SecondsVisibility
        {
            get { return secondsVisibility; }
            set { secondsVisibility = value; OnPropertyChanged("SecondsVisibility"); }
        }

        private Visibility _batVisibility;
        public Visibility BatteryVisibility
        {
            get { return _batVisibility; }
            set { _batVisibility = value; OnPropertyChanged("BatteryVisibility"); }
        }

        public Visibility Is_DCB_Visible
        {
            get { return _Is_DCB_Visible; }
            set { _Is_DCB_Visible = value; OnPropertyChanged("Is_DCB_Visible"); }
        }
        public Visibility Is_LT_Visible
        {
            get { return _Is_LT_Visible; }
            set { this._Is_LT_Visible = value; OnPropertyChanged("Is_LT_Visible"); }
        }

        private Visibility _Is_WAS_LCFG_Visible;
        public Visibility Is_WAS_LCFG_Visible
        {
            get { return this._Is_WAS_LCFG_Visible; }
            set { this._Is_WAS_LCFG_Visible = value; OnPropertyChanged("Is_WAS_LCFG_Visible"); }
        }

        private Visibility _Is_Opmode_Visible;
        public Visibility Is_Opmode_Visible
        {
            get { return this._Is_Opmode_Visible; }
            set { this._Is_Opmode_Visible = value; OnPropertyChanged("Is_Opmode_Visible"); }
        }


        private ICommand _onPlayClick;
        /// <summary>
        /// Each command is created on first access and then cached by the ?? assignment. Play,
        /// Stop, Pause, Config and default-config send an empty string as payload; the other
        /// commands forward the command parameter x. A subscriber receives a message only if its
        /// key matches the string exactly.
        /// </summary>
        public ICommand OnMultViewSpO2_PlayClicked
        {
            get
            {
                return _onPlayClick ?? (_onPlayClick = new BindCommand((x) =>
                {
                    Mediator.Notify("OnMultViewSpO2_PlayClicked", "");
                }));
            }
        }

        private ICommand _onStopClick;
        public ICommand OnMultViewSpO2_StopClicked
        {
            get
            {
                return _onStopClick ?? (_onStopClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM SpO2 Stop Clicked");
                    Mediator.Notify("OnMultViewSpO2_StopClicked", "");


                }));
            }
        }
        private ICommand _onPauseClick;
        public ICommand OnMultViewSpO2_PauseClicked
        {
            get
            {
                return _onPauseClick ?? (_onPauseClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM Pause Clicked");
                    Mediator.Notify("OnMultViewSpO2_PauseClicked", "");

                }));
            }
        }

        private ICommand _onConfigClick;
        /// <summary>
        /// The mediator key is "OnMultViewSpO2_ConfigClicked", spelled differently from this
        /// property name, and subscribers must register under that key.
        /// </summary>
        public ICommand OnMultiViewSpO2_ConfigClicked
        {
            get
            {
                return _onConfigClick ?? (_onConfigClick = new BindCommand((x) =>
                {

                    Mediator.Notify("OnMultViewSpO2_ConfigClicked", "");
                }));
            }
        }

        private ICommand _onDefaultConfigClick;
        public ICommand On_DefaultConfigClicked_Multiview
        {
            get
            {
                return _onDefaultConfigClick ?? (_onDefaultConfigClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM Default config Clicked");

                    Mediator.Notify("On_DefaultConfigClicked_Multiview", "");

                }));
            }
        }

        private ICommand _onLogClick;
        public ICommand OnMultViewSpO2_LogClicked
        {
            get
            {
                return _onLogClick ?? (_onLogClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM Nand Log Clicked");
                    // The command parameter x is passed through unchanged, so the subscriber
                    // decides what payload the log button's binding supplies.
                    Mediator.Notify("OnMultViewSpO2_LogClicked", x);
                }));
            }
        }
        private ICommand _onViewLogClick;
        public ICommand OnMultViewSpO2_ViewLogClicked
        {
            get
            {
                return _onViewLogClick ?? (_onViewLogClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM CSV Log Clicked");
                    Mediator.Notify("OnMultViewSpO2_ViewLogClicked", x);
                }));
            }
        }

        private ICommand _onDCBClick;
        public ICommand OnMultViewSpO2_DCBClicked
        {
            get
            {
                return _onDCBClick ?? (_onDCBClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM DCB Clicked");
                    Mediator.Notify("OnMultViewSpO2_DCBClicked", x);
                }));
            }
        }


        private ICommand _onLowtouchClick;
        public ICommand OnMultViewSpO2_LowtouchClicked
        {
            get
            {
                return _onLowtouchClick ?? (_onLowtouchClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("VSM Lowtouch Clicked");
                    Mediator.Notify("OnMultViewSpO2_LowtouchClicked", x);
                }));
            }
        }

        /// <summary>
        /// Command for UDP enable/disable button click event
        /// </summary>
        private ICommand _onUDPClick;
        public ICommand OnMultViewSpO2_UDPClicked
        {
            get
            {
                return _onUDPClick ?? (_onUDPClick = new BindCommand((x) =>
                {
                    Mediator.Notify("OnMultViewSpO2_UDPClicked", x);
                }));
            }
        }

        /// <summary>
        /// Command for UseCase changed event change
        /// </summary>
        private ICommand _onUseCaseClick;
        /// <summary>
        /// Raised with the command parameter when the use-case selector changes. This is separate
        /// from the SelectedUsecase setter, which does its own saving and handler update.
        /// </summary>
        public ICommand OnMultViewSpO2_UseCaseChanged
        {
            get
            {
                return _onUseCaseClick ?? (_onUseCaseClick = new BindCommand((x) =>
                {
                    Mediator.Notify("OnMultViewSpO2_UseCaseChanged", x);
                }));
            }
        }

        /// <summary>
        /// Command for Sync timer button click event.
        /// </summary>
        private ICommand _onSyncTimerClick;
        /// <summary>
        /// Unlike the SpO2-prefixed commands, this key carries no SpO2 suffix, so its subscriber
        /// listens on "OnMultView_SyncTimerClicked".
        /// </summary>
        public ICommand OnMultView_SyncTimerClicked
        {
            get
            {
                return _onSyncTimerClick ?? (_onSyncTimerClick = new BindCommand((x) =>
                {
                    ExceptionPrint.PrintAction("Multiview SyncTimer Clicked");
                    Mediator.Notify("OnMultView_SyncTimerClicked", x);
                }));
            }
        }

        private ICommand _updateViewState;

        private ICommand _onDisconnectClick;

        private List<MultiviewInfo> usecaseInfoInst;

        #endregion

        private Analog.Generic.StreamData sensorViewInfo_inst;
        private Analog.Generic.StreamData logSensorViewInfo_inst;
        /// <summary>
        /// Private auto-property holding the PSM info list; it is reachable only from inside the
        /// class.
        /// </summary>
        private IList<PSMInfo> _lst_PSMInfo { get; set; }
        public MultiviewMAX86178.Util.CLOCK_FREQUENCY ClockFrequency { get; set; }
        public MultiviewMAX86178.Model.BIOZ m_bioz { get; set; }
        public MultiviewMAX86178.Model.ECG m_ecg { get; set; }
        uint nLcmValue;
        uint highest_slot_num;
        
    }
}

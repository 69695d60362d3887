/*
 * Turns commands from a UDP remote-control client into actions on the WPF application's view
 * models, and returns bool, StatusResponse or JSON results. The constructor stores the injected
 * view models and points each callback slot of the UDPController singleton at a handler here.
 * udpCtrl then calls in, and the handler usually runs its work on the UI dispatcher, choosing the
 * target by udpCtrl.e_currentView. Apply handlers copy the static parameter objects on
 * UDPController into the settings and high-level singletons, and the get handlers build JSON back
 * from those singletons. SetUsecase records currentUsecase, which setRollingBuffer later reads to
 * choose per-sensor sample rates.
 */
using Analog.Generic;
using Analog.Meu;
using DCBAccess;
using DataClass;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using static UARTBridge.BridgeImporter;
using static Analog.ASICBridge.UartBridge.ConnectionHandler;
using MultimodeView_APP;
using MultiviewApp;
using MultiviewApp.Services.SettingsService;
using WavetoolSoftware_Gen2.ViewModel;
using Analog.NetworkTransferClass;
using ADPD4x00;
using HeaderPanel;
using Mainwindow.ViewModel;
using ADPD;
using ADPDServices.Model;
using ADPDServices.Services;
using static Highlevel.HighlevelParam;
using static AD7156.AD7156_API;
using ADPDServices.ViewModel;
using Dragablz;
using System.Linq;
using System.Windows;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Analog.LowTouch;
using HighlevelADP5360;



namespace WavetoolSoftware_Gen2.UDP
{
    /// <summary>
    /// Dispatcher.Invoke is synchronous, so every handler that uses it blocks its caller until the
    /// UI thread has run the lambda. An exception thrown inside the lambda comes back out of Invoke
    /// into the handler's own catch. Most handlers turn such an exception into a Console line and a
    /// false, null or empty-string result, rather than letting it reach udpCtrl.
    /// </summary>
    public class UDPCommandWrapper
    {
        #region Variable Declaration
        
        /// <summary>
        /// The seven view-model references in this group are readonly and are set only in the
        /// constructor, so every handler acts on the instances the caller injected and never on
        /// ones looked up later.
        /// </summary>
        private readonly MainViewModel mainViewModel;
        private readonly MultimodeViewModel multimodeApp;
        private readonly MultiViewModel multiViewApp;
        private readonly ADPD4x00ViewModel vm_adpd4x00;
        private readonly HeaderComponentViewModel vm_headerPanel;
        private readonly ConnectionPageViewModel vm_connectionpage;
        private readonly ADPDViewModel vm_adpd1x8;
        /// <summary>
        /// Passed to m_BridgeMEF.ConnectBridge at the start of every OnConnect. Nothing in this
        /// class assigns it again, so every connect selects the same bridge.
        /// </summary>
        private string bridgeName = "UART Bridge";
        /// <summary>
        /// Kept as a string because it is handed straight to OnConnectClicked. OnConnect overwrites
        /// it before each connect with the UART rate or the rate for other modes, so this initial
        /// value lasts only until the first connect.
        /// </summary>
        private string SelectedBaudRate = "921600";
        /// <summary>
        /// Process-wide singleton. Its callback fields are overwritten by the constructor, so only
        /// the most recently created wrapper receives UDP commands.
        /// </summary>
        private UDPController udpCtrl = UDPController.Instance;
        /// <summary>
        /// ADPD high-level parameter singleton used by LoadConfig, softwareReset,
        /// highlevelSettingApply, the register read and write handlers and
        /// GetADPDHighlevelSettings. updateAccessibilityStatus goes through
        /// multiViewApp.m_highlevelParams instead of this field.
        /// </summary>
        private Highlevel.HighlevelParam highlevelParams = Highlevel.HighlevelParam.Instance;
        /// <summary>
        /// Used only by LoadConfig, and only when the current view is ADPD1x8.
        /// </summary>
        private HighLevelADPD.HighlevelParam vm_adpdconfig = HighLevelADPD.HighlevelParam.Instance;
        /// <summary>
        /// ADXL high-level view model. LoadConfig and softwareReset reach it with application 2,
        /// highlevelSettingApply writes its selected indexes, and GetADXLHighlevelSettings reads
        /// those indexes back.
        /// </summary>
        private HighLevelAdxl.AdxlHighlevelConfigViewModel vm_adxlconfig = HighLevelAdxl.AdxlHighlevelConfigViewModel.Instance ;
        /// <summary>
        /// Bridge selector. OnConnect calls ConnectBridge on it before asking connectHandler_Inst
        /// to connect, so the connect goes through the bridge named by bridgeName.
        /// </summary>
        BridgeMEFHandler m_BridgeMEF = BridgeMEFHandler.Instance;
        /// <summary>
        /// Transfer singleton shared by the connect, disconnect and file-system handlers. Test-mode
        /// Connect registers the stream callbacks and starts the event-queue thread, Disconnect
        /// resets the callbacks, and Get_FS_List, Reset_FS and GetLog drive its log functions.
        /// </summary>
        private M2M2UARTTransferClass m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// DCB manager. Reset_DCB, LoadDCB and ReadDCB call its erase, write and read button
        /// handlers on the UI thread.
        /// </summary>
        public DcbManager dcb_Viewmodel = DcbManager.Instance;
        /// <summary>
        /// 1-based use case number, kept in step with the values passed to SetUsecase.
        /// </summary>
        private int currentUsecase = 1;
        /// <summary>
        /// Settings model singleton. The multiview Open and Apply handlers write to it, and
        /// updateAccessibilityStatus reads its enable flags. GetMultiviewSettings and
        /// GetADPDHighlevelSettings index its rate tables with the indexes it stores.
        /// </summary>
        private MultiviewApp.Model.SettingModel m_setting = MultiviewApp.Model.SettingModel.Instance;
        /// <summary>
        /// Performs the actual link setup. OnConnect calls OnConnectClicked on it from a worker
        /// thread so that the UI thread is free during the connect.
        /// </summary>
        Analog.ASICBridge.UartBridge.ConnectionHandler connectHandler_Inst = Analog.ASICBridge.UartBridge.ConnectionHandler.Instance;

        // define usecase to applications mapping 
        List<List<AppName>> lst_supportedApps = new List<List<AppName>>();
        #endregion
        /// <summary>
        /// Wires every UDPController callback to a method of this class, and registers for
        /// open-view completion from the multiview and ADPD4x00 view models. The remote client's
        /// commands only reach the UI through the assignments below, so a callback left unassigned
        /// here has no handler.
        /// </summary>
        public UDPCommandWrapper(MainViewModel _mainViewModel, MultimodeViewModel _multimodeApp, MultiViewModel _multiViewApp, ADPD4x00ViewModel _adpd4x00ViewModel, ADPDViewModel _adpd1x8ViewModel, HeaderComponentViewModel _headerPanel, ConnectionPageViewModel _connectionpageVM)
        {
            populateSupportedApps();
            // The fields are assigned before any udpCtrl callback below, so a handler reached
            // through udpCtrl finds its view-model references already set.
            mainViewModel = _mainViewModel;
            multimodeApp = _multimodeApp;
            multiViewApp = _multiViewApp;
            vm_adpd4x00 = _adpd4x00ViewModel;
            vm_adpd1x8 = _adpd1x8ViewModel;
            vm_headerPanel = _headerPanel;
            vm_connectionpage = _connectionpageVM;


            // Connect, SetUsecase, play and stop return Tasks. The other handlers assigned here
            // return their result directly, and setRollingBuffer returns nothing.
            udpCtrl.connectCallback = Connect;
            udpCtrl.disconnectCallback = Disconnect;
            udpCtrl.openViewCallback = openView;
            udpCtrl.openStatsWindowCallback = openStatsWindow;
            udpCtrl.playCallback = play;
            udpCtrl.stopCallback = stop;
            udpCtrl.SetUseCaseCallback = SetUsecase;
            udpCtrl.EnDisCallback = EnDisToolStripItem;
            // LoadConfig and softwareReset choose their target by udpCtrl.e_currentView. The two
            // slot commands act on the ADPD4x00 and multiview models directly. setRollingBuffer
            // takes no argument and works from currentUsecase.
            udpCtrl.loadConfigCallback = LoadConfig;
            udpCtrl.softwareResetCallback = softwareReset;
            udpCtrl.setSlotSelectionCallback = setSlotSelection;
            udpCtrl.resetSlotSelectionCallback = resetSlotSelection;
            udpCtrl.setRollingBufferSizeCallback = setRollingBuffer;
            // setAppSelection and the four settings handlers that follow take an APPLICATIONS
            // value passed as an int.
            udpCtrl.appSelectionCallback = setAppSelection;
            udpCtrl.multiviewSettingsOpenCallback = multiviewSettingOpen; 
            udpCtrl.multiviewSettingsApplyCallback = multiviewSettingApply;
            udpCtrl.highlevelSettingsOpenCallback = highlevelSettingOpen;
            udpCtrl.highlevelSettingsApplyCallback = highlevelSettingApply;
            // Except for Get_FS_List, the file-system and DCB handlers return Task<bool> and await
            // their dispatcher call before reporting success.
            udpCtrl.FS_ListCallback = Get_FS_List;
            udpCtrl.FS_ResetCallback = Reset_FS;
            udpCtrl.FS_GetLogCallback = GetLog;
            udpCtrl.DCB_ResetCallback = Reset_DCB;
            udpCtrl.loadDCBCallback = LoadDCB;
            udpCtrl.DCB_ReadCallback = ReadDCB;
            udpCtrl.DCB_StatusCallback = DCB_Status;
            // Both getters return a JSON string, or an empty string when building the JSON fails.
            udpCtrl.GetMultiviewSettings_Callback = GetMultiviewSettings;
            udpCtrl.GetHighlevelSettings_Callback = GetHighlevelSettings;
            // The register handlers run on the caller's thread and act through highlevelParams
            // commands, without the dispatcher.
            udpCtrl.highlevel_ADPD_ReadCallback = ReadRegister_ADPD_Highlevel;
            udpCtrl.highlevel_ADPD_WriteCallback = WriteRegister_ADPD_Highlevel;

            // Takes the same 1-based use case number that indexes lst_supportedApps.
            udpCtrl.updateAccessibilityStatusCallback = updateAccessibilityStatus;

            // Both views report their open-view outcome through the same handler, so udpCtrl
            // always holds the result of whichever view reported last.
            multiViewApp.udpOpenViewStatusCallback = updateOpenViewStatus;
            vm_adpd4x00.udpOpenViewStatusCallback = updateOpenViewStatus;

            // homescreen navigates to the connected page, which is also the page Connect shows
            // after a successful or test-mode connect.
            udpCtrl.homescreenCallback = homescreen;
        }


        #region Set Usecase

        /// <summary>
        /// Maps each use case to the apps it enables. The row order is the use-case order (row 0 is
        /// use case 1), so inserting or reordering rows shifts every use case after it. Called
        /// first in the constructor so the table is filled before any callback can read it.
        /// </summary>
        private void populateSupportedApps()
        {
            // Clearing first means a repeat call rebuilds the same six rows instead of adding a
            // second copy after them.
            lst_supportedApps.Clear();
            // Use case 1. Inside a row, the order matters only to updateAccessibilityStatus, which
            // visits the apps in this order and so opens their dialogs in this order.
            lst_supportedApps.Add(new List<AppName>() { AppName.ADPD, AppName.ADXL });
            lst_supportedApps.Add(new List<AppName>() { AppName.ADPD, AppName.ADXL, AppName.EDAz });
            lst_supportedApps.Add(new List<AppName>() { AppName.ADPD, AppName.ADXL, AppName.ECG });
            // Use case 4 streams PPG and ECG. ECG has no branch in updateAccessibilityStatus, so
            // of the per-app fields, only the PPG ones are refreshed for this row.
            lst_supportedApps.Add(new List<AppName>() { AppName.PPG, AppName.ECG });
            // Use case 5. The MultiLed branch of updateAccessibilityStatus opens the ADPD4x00
            // settings, which multiviewSettingOpen turns into the MultiLED dialog when MultiLed is
            // an active multiview app.
            lst_supportedApps.Add(new List<AppName>() { AppName.MultiLed, AppName.ADXL });
            // Use case 6 is the last row. Passing 7 or more to updateAccessibilityStatus indexes
            // past it and throws inside that method's try.
            lst_supportedApps.Add(new List<AppName>() { AppName.BCM, AppName.ADPD, AppName.ADXL });
        }
            



        /// <summary>
        /// Rebuilds the accessibility snapshot that UDP clients query. For each app in the use case
        /// it opens that app's settings and high-level dialogs, so the Is*Enabled flags read
        /// afterwards reflect the opened view. usecase_num is 1-based: 0 or anything above the
        /// number of rows in lst_supportedApps throws, and the catch below only logs it.
        /// </summary>
        private void updateAccessibilityStatus(int usecase_num)
        {
            try
            {
                // default status
                DataClass.UDPStateManager.globalAccessibilityObj.toolstrip.play = multiViewApp.IsBtnPlayEnabled.ToString();
                DataClass.UDPStateManager.globalAccessibilityObj.toolstrip.stop = multiViewApp.IsBtnStopEnabled.ToString();
                DataClass.UDPStateManager.globalAccessibilityObj.toolstrip.pause = multiViewApp.IsBtnPauseEnabled.ToString();
                // Fires the DCB and LowTouch handlers with an empty argument before the per-app
                // loop. Whatever state those handlers set up is in place before the per-app
                // dialogs are opened.
                multiViewApp.OnClickDCB("");
                // Both handlers are called on every refresh, whatever the use case, and before the
                // per-app dialogs are opened.
                multiViewApp.OnClickLowTouch("");

                //fetch current usecase supported apps
                List<AppName> lst_apps = lst_supportedApps[usecase_num - 1];

                // iterater through apps to update accessibility status
                foreach (AppName app in lst_apps)
                {
                    if (app == AppName.ADPD)
                    {
                        // The ADPD settings request goes through multiviewSettingOpen, which shows
                        // the MultiLED dialog instead when MultiLed is active. The settings dialog
                        // and then the ADPD high-level dialog are opened before the flags below
                        // are read.
                        multiviewSettingOpen((int)APPLICATIONS.ADPD4x00);
                        highlevelSettingOpen((int)APPLICATIONS.HIGHLEVEL);
                        // static_agc comes from IsSlotSelEnable and dynamic_agc from
                        // IsDynamicAGCControlEnabled, both read after the two dialogs above have
                        // been opened.
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADPD.static_agc = m_setting.IsSlotSelEnable.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADPD.dynamic_agc = m_setting.IsDynamicAGCControlEnabled.ToString();
                        // Recalibration is reported true only when slot selection is off,
                        // AGC_STATE is on and the view state is not DisableUI. For example,
                        // IsSlotSelEnable false, AGC_STATE true and any other view state give
                        // True, and turning IsSlotSelEnable on gives False whatever the other two
                        // are.
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADPD.recalibration = ((!m_setting.IsSlotSelEnable) && m_setting.AGC_STATE && (m_setting.e_viewState != AppState.DisableUI)).ToString();
                        
                        // Loads the default config, saves it, then resets it. IsApplyEnabled is
                        // read only after this sequence, so the reported Apply state is the one
                        // left after a reset.
                        multiViewApp.m_highlevelParams.load_dcfg(true, false,"");
                        multiViewApp.m_highlevelParams.SaveConfig();
                        multiViewApp.m_highlevelParams.ResetConfig();
                        DataClass.UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.apply = multiViewApp.m_highlevelParams.IsApplyEnabled.ToString();
                    }
                    if (app == AppName.ADXL)
                    {
                        // ADXL runs the same load, save and reset sequence as ADPD, but on
                        // multiViewApp.vm_adxlconfig, and its Apply state goes into H_ADXL.
                        multiviewSettingOpen((int)APPLICATIONS.ADXL);
                        highlevelSettingOpen((int)APPLICATIONS.ADXL_HIGHLEVEL);
                        // As in the ADPD branch, load_dcfg is called with an empty path before the
                        // save and reset.
                        multiViewApp.vm_adxlconfig.load_dcfg(true, false, "");
                        multiViewApp.vm_adxlconfig.SaveConfig();
                        multiViewApp.vm_adxlconfig.ResetConfig();
                        // The pedometer flag is read from a static member of ADXLViewModel, not
                        // from any instance this class holds.
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADXL.pedometer = MultiviewApp.ViewModel.ADXLViewModel.isPEDO_Enabled.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADXL.apply = multiViewApp.vm_adxlconfig.IsApplyEnabled.ToString();
                    }
                    if (app == AppName.EDAz)
                    {
                        // EDAz opens only its high-level dialog. No settings dialog is opened and
                        // no config is loaded before the save and reset.
                        highlevelSettingOpen((int)APPLICATIONS.EDA);
                        multiViewApp.m_setting.highlevel_viewmodel.SaveConfig();
                        multiViewApp.m_setting.highlevel_viewmodel.ResetConfig();
                        // The EDA flag is read from IsEdaApplyEnabled on highlevel_viewmodel,
                        // reached through multiViewApp.m_setting, and not from IsApplyEnabled.
                        DataClass.UDPStateManager.globalAccessibilityObj.highlevel_config.H_EDA.apply = multiViewApp.m_setting.highlevel_viewmodel.IsEdaApplyEnabled.ToString();

                    }
                    if (app == AppName.PPG)
                    {
                        // PPG writes the same three S_ADPD fields, with the same expressions, as
                        // the ADPD branch. No row holds both apps, so within one call neither
                        // overwrites the other.
                        multiviewSettingOpen((int)APPLICATIONS.PPG);
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADPD.static_agc = m_setting.IsSlotSelEnable.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADPD.dynamic_agc = m_setting.IsDynamicAGCControlEnabled.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_ADPD.recalibration = ((!m_setting.IsSlotSelEnable) && m_setting.AGC_STATE && (m_setting.e_viewState != AppState.DisableUI)).ToString();

                    }
                    if (app == AppName.MultiLed)

                    {
                        // MultiLed asks for the ADPD4x00 settings and then reads the four
                        // per-colour AGC flags, dynamic AGC and the MultiLED recalibration flag
                        // into S_MultiLED.
                        multiviewSettingOpen((int)APPLICATIONS.ADPD4x00);
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_MultiLED.static_agc_G = m_setting.IsEnableGreenLEDAGC.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_MultiLED.static_agc_R = m_setting.IsEnableRedLEDAGC.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_MultiLED.static_agc_IR = m_setting.IsEnableIRLEDAGC.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_MultiLED.static_agc_B = m_setting.IsEnableBlueLEDAGC.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_MultiLED.dynamic_agc = m_setting.IsDynamicAGCControlEnabled.ToString();
                        // Recalibration here is taken as one stored flag, unlike the three-part
                        // expression used for ADPD and PPG.
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_MultiLED.recalibration = m_setting.IsRecalibrationEnabledMultiLED.ToString();

                        // The ADPD high-level sequence is then repeated, so H_ADPD.apply is
                        // written for this use case too.
                        highlevelSettingOpen((int)APPLICATIONS.HIGHLEVEL);
                        multiViewApp.m_highlevelParams.load_dcfg(true, false, "");
                        multiViewApp.m_highlevelParams.SaveConfig();
                        multiViewApp.m_highlevelParams.ResetConfig();
                        DataClass.UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.apply = multiViewApp.m_highlevelParams.IsApplyEnabled.ToString();
                    }
                    if (app == AppName.BCM)
                    {
                        // BCM opens all four BIA settings dialogs before any of its flags are
                        // read.
                        multiviewSettingOpen((int)APPLICATIONS.BCM);
                        // DFT, sample rate and BCM config availability come from three separate
                        // m_setting flags.
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.DFT = m_setting.BCM_DFTIndexEnable.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.sample_rate =m_setting.cb_SampleRate_Enabled.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.BCM_Config = m_setting.IsBCMConfigEnabled.ToString();

                        // All seven sweep-window field flags are copied from the one
                        // IsRangeSweepChecked value, and apply and cancel both come from
                        // IsBtnEnabled.
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.start_freq = m_setting.IsRangeSweepChecked.ToString(); ;
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.stop_freq = m_setting.IsRangeSweepChecked.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.sweep_point = m_setting.IsRangeSweepChecked.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.sweep_log = m_setting.IsRangeSweepChecked.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.sweep_index = m_setting.IsRangeSweepChecked.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.fixed_freq = m_setting.IsRangeSweepChecked.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.DAC_voltage = m_setting.IsRangeSweepChecked.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.apply = m_setting.IsBtnEnabled.ToString();
                        DataClass.UDPStateManager.globalAccessibilityObj.settings.S_BIA.Sweep_Window.cancel = m_setting.IsBtnEnabled.ToString();
                        // highlevelSettingOpen with BCM routes to OpenEdaConfig(AppName.BCM). The
                        // load, save and reset that follow write no apply flag to the snapshot,
                        // unlike the ADPD and ADXL branches.
                        highlevelSettingOpen((int)APPLICATIONS.BCM);
                        multiViewApp.m_highlevelParams.load_dcfg(true, false, "");
                        multiViewApp.m_highlevelParams.SaveConfig();
                        multiViewApp.m_highlevelParams.ResetConfig();

                    }
                }
            
            }
            catch (Exception ex)
            {
                // The exception reaches only the console. Snapshot entries written before the
                // throw keep their new values, and the rest keep the values from the previous
                // call.
                Console.WriteLine("EXception in updateAccessibilityStatus API = " + ex);
            }
        }

        /// <summary>
        /// Stores the open-view outcome for udpCtrl to read. isCompleted and isSuccess are
        /// independent, so a completed but failed open is recorded as completed with isViewOpened
        /// false.
        /// </summary>
        private void updateOpenViewStatus(bool isCompleted, bool isSuccess)
        {
            // isViewOpened is written before is_openview_completed, so the success value is
            // already stored when the completion flag changes.
            udpCtrl.isViewOpened = isSuccess;
            udpCtrl.is_openview_completed = isCompleted;
        }

        /// <summary>
        /// slotIndex is 1-based from the client. The ADPD4x00 view is given slotIndex - 1, while
        /// multiview is given it unchanged. The value returned is the multiview result, because the
        /// second assignment replaces the first.
        /// </summary>
        private bool setSlotSelection(int slotIndex, bool channel1Status, bool channel2Status)
        {
            // Stays false if the dispatcher call throws before the lambda reaches its assignments.
            bool status = false;
            try {
                // Invoke is synchronous, so both assignments inside the lambda have run before
                // status is returned.
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    status = vm_adpd4x00.SetSlotSelection(slotIndex - 1, channel1Status, channel2Status);
                    status = multiViewApp.SlotSelection(slotIndex, channel1Status, channel2Status);
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
            }
            return status;
        }

        /// <summary>
        /// isUDPCtrlCall is raised only around UpdateMSGraphSelection, so the view can tell a
        /// UDP-driven refresh apart from a user action. The flag is also cleared in the catch so a
        /// failure does not leave it raised.
        /// </summary>
        private bool resetSlotSelection()
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    vm_adpd4x00.isUDPCtrlCall = true ;
                    vm_adpd4x00.UpdateMSGraphSelection();
                    vm_adpd4x00.isUDPCtrlCall = false;              
                }));
                // Reached only after Invoke has returned, so true means UpdateMSGraphSelection ran
                // to completion with isUDPCtrlCall raised around it.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
                vm_adpd4x00.isUDPCtrlCall = false;
            }
            return false;
        }

        /// <summary>
        /// Pushes fixed per-sensor sample rates for the current use case, then resizes the rolling
        /// buffers. A rate of 0 is sent for sensors the use case does not stream. For example, use
        /// case 3 sends ADPD 100 and ECG 300, and use case 4 sends ADPD 0 and ECG 1000. Any use
        /// case without its own branch gets ADPD 50.
        /// </summary>
        public void setRollingBuffer()
        {
            // The ADXL, EDA, PPG and HRV rates are the same for every use case. Only the ADPD and
            // ECG values below depend on currentUsecase.
            int adpdSampleRate = 0;
            int adxlSampleRate = 50;
            int ecgSampleRate = 0;
            int edaSampleRate = 30;
            int ppgSampleRate = 50;
            int hrvSampleRate = 50;

            // currentUsecase is the int stored by SetUsecase, compared here with each USECASES
            // value cast to int.
            if (this.currentUsecase == (int)UDPController.USECASES.USECASE1)
            {
                adpdSampleRate = 500;
            }
            else if(this.currentUsecase == (int)UDPController.USECASES.USECASE2)
            {
                adpdSampleRate = 100;
            }
            else if(this.currentUsecase == (int)UDPController.USECASES.USECASE3)
            {
                // This is the only branch that sets both ADPD and ECG to nonzero rates.
                adpdSampleRate = 100;
                ecgSampleRate = 300;
            }
            else if(this.currentUsecase == (int)UDPController.USECASES.USECASE4)
            {
                ecgSampleRate = 1000;
            }

            else if (this.currentUsecase == (int)UDPController.USECASES.USECASE5)
            {
                adpdSampleRate = 100;
            }
            else
            {
                // Any currentUsecase not matched above lands here, including one set to a value
                // outside the enum.
                adpdSampleRate = 50;
            }
            // Each rate goes through a null-conditional Invoke, so a callback with no subscriber
            // is skipped without an error and that sensor's rate is not passed on.
            this.multiViewApp.m_setting.OnADPDSampleRateChanged?.Invoke(adpdSampleRate);
            this.multiViewApp.m_setting.OnADXLSampleRateChanged?.Invoke(adxlSampleRate);
            this.multiViewApp.m_setting.OnECGSampleRateChanged?.Invoke(ecgSampleRate);
            this.multiViewApp.m_setting.OnEDASampleRateChanged?.Invoke(edaSampleRate);
            this.multiViewApp.m_setting.OnPPGSampleRateChanged?.Invoke(ppgSampleRate);
            this.multiViewApp.m_setting.OnHRVSampleRateChanged?.Invoke(hrvSampleRate);

            // Runs after all six rate callbacks so the buffer sizes are computed from the new
            // rates.
            this.multiViewApp.m_setting.RollingBufferUpdate(3);
        }

        #endregion

        #region Connection Management
        /// <summary>
        /// The whole connect sequence runs through the UI dispatcher because it navigates pages and
        /// sets the cursor. Invoke with an async lambda returns the inner Task, and that Task is
        /// awaited here so statusResp is assigned before it is returned.
        /// </summary>
        public async Task<StatusResponse> Connect(CONNECTION_MODE comType,string comport, string bleAddress = "")
        {
            // Remains null if the lambda throws before either branch assigns it, and OnConnect
            // itself can also hand back null.
            StatusResponse statusResp = null;
            await Application.Current.Dispatcher.Invoke(async () =>
            {
                // check test mode before attempting to connect
                //If test mode is set to ON, dont go for actual UART Connection rather set all the neccessary
                // callbacks for UDP enabling
                if (AUTOMATION_MODE.TEST_AUTOMATION == DataClass.UDPStateManager.TEST_MODE)
                {
                    // Passing null registers the UDP path for every stream. The event-queue thread
                    // is started next so queued packets have a consumer.
                    m2m2UartTransferClass.m2m_SDK_set_Callbacks_all_streams(null);
                    m2m2UartTransferClass.EQ_Thread_start();
                    // Test mode reports success without calling OnConnect, so no bridge is
                    // selected, no baud rate is chosen and the connection page fields keep their
                    // previous values.
                    Mediator.Notify("GoToOnConnectedPage", "");
                    statusResp = new StatusResponse() { status = true };
                    return;
                }
                // OnConnect is awaited inside the dispatcher lambda, so its continuations resume
                // on the UI thread. That lets it update the cursor and connection page fields
                // after the worker-thread connect finishes.
                statusResp = await this.OnConnect(comType, comport, bleAddress);
                // A null response means OnConnect hit an exception. It is treated like a failed
                // connect and returns the UI to the welcome page.
                if (statusResp != null && statusResp.status)
                {
                    Mediator.Notify("GoToOnConnectedPage", "");
                }
                else
                {
                    Mediator.Notify("GoToWelcomePage", "");
                }
            });
            return statusResp;
        }

        /// <summary>
        /// Selects the bridge before connecting, because OnConnectClicked goes through whichever
        /// bridge is currently selected. UART links use 921600 baud, and every other mode uses
        /// 115200 and passes the BLE address. The blocking connect runs on a worker thread so the
        /// dispatcher is not held.
        /// </summary>
        private async Task<StatusResponse> OnConnect(CONNECTION_MODE comType, string comport, string bleAddress = "")
        {
            try
            {
                // The wait cursor is cleared on both the success path and the exception path. Any
                // new early return must clear it too, or the cursor stays busy.
                Mouse.OverrideCursor = Cursors.Wait;
                // to call UART bridge connect, first set the bridge name ( any supported UART bridge )
                m_BridgeMEF.ConnectBridge(bridgeName);


                StatusResponse statusResp;
                if (comType == CONNECTION_MODE.UART)
                {
                    // Any mode other than UART is recorded on the connection page as BLE.
                    this.vm_connectionpage.e_comType = CONNECTION_MODE.UART;
                    SelectedBaudRate = "921600";
                    // The UART call passes an empty string in the BLE address position, so
                    // bleAddress is not used for UART.
                    statusResp = await Task.Run<StatusResponse>(() => connectHandler_Inst.OnConnectClicked(COMMAND_TYPE.CONNECT, comport, SelectedBaudRate, comType,""));
                }
                else
                {
                    this.vm_connectionpage.e_comType = CONNECTION_MODE.BLE;
                    SelectedBaudRate = "115200";
                    statusResp = await Task.Run<StatusResponse>(() => connectHandler_Inst.OnConnectClicked(COMMAND_TYPE.CONNECT, comport, SelectedBaudRate, comType, bleAddress));
                }    
                // Recorded after the connect returns, whatever its status, but skipped when
                // OnConnectClicked throws.
                this.vm_connectionpage.SelectedCOMPort = comport;
                Mouse.OverrideCursor = null;
                return statusResp;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnConnectClick API = " + ex);
                Mouse.OverrideCursor = null;
            }
            return null;
        }

        /// <summary>
        /// Loads a config file into whichever view is current. In MULTIVIEW, application 1 selects
        /// the ADPD high-level params and 2 selects ADXL. Other values, and views not listed, load
        /// nothing but still return true.
        /// </summary>
        public bool LoadConfig(string cfgFilePath, int application = 0)
        {
            try
            {
                // e_currentView is read inside the lambda, so the view used is the one current
                // when the UI thread runs it.
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    switch (udpCtrl.e_currentView)
                    {
                        case VIEWS.ADPD4x00:
                            this.highlevelParams.load_dcfg(true, false, cfgFilePath);
                            // Apply is switched off right after loading, so the loaded values are
                            // not marked as pending for the Apply button.
                            this.highlevelParams.IsApplyEnabled = false;
                            break;
                        // ADPD1x8 loads into vm_adpdconfig and leaves its Apply state as load_dcfg
                        // sets it.
                        case VIEWS.ADPD1x8:
                            this.vm_adpdconfig.load_dcfg(true, false, cfgFilePath);
                            break;
                        case VIEWS.MULTIVIEW:
                            switch (application) {
                                case 1:
                                     // MULTIVIEW application 1 repeats the ADPD4x00 case,
                                     // including switching Apply off.
                                     this.highlevelParams.load_dcfg(true, false, cfgFilePath);
                                     this.highlevelParams.IsApplyEnabled = false;
                                      break;
                                 case 2:
                                     this.vm_adxlconfig.load_dcfg(true, false, cfgFilePath);
                                     break;
                            }
                             break;
                     }
                }));
                // An exception thrown by load_dcfg inside the lambda comes out of Invoke to the
                // catch below, so a failed load returns false rather than true.
                return true;
            }
            catch (Exception ex) {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Resets the high-level config of the current view, using the same application numbering
        /// as LoadConfig (1 = ADPD, 2 = ADXL). It returns false for any view or application without
        /// a case.
        /// </summary>
        public bool softwareReset(int application)
        {
            // Holds ResetConfig's own result, so true means the reset reported success, not just
            // that a case matched.
            bool status = false; 
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // There is no ADPD1x8 case here, unlike LoadConfig, so a reset requested while
                    // that view is current returns false.
                    switch (udpCtrl.e_currentView)
                    {
                        case VIEWS.ADPD4x00:
                            status = this.highlevelParams.ResetConfig();
                            break;
                        case VIEWS.MULTIVIEW:
                            switch (application)
                            {
                                case 1:
                                    status = this.highlevelParams.ResetConfig();
                                    break;
                                case 2:
                                    status = this.vm_adxlconfig.ResetConfig();
                                    break;
                            }
                            break;
                    }
                }));
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper softwareReset API = " + ex);
            }
            return status;
        }

        /// <summary>
        /// Detaches the UDP stream callbacks before the disconnect is run on the UI thread.
        /// OnDisconnectClicked(false) is passed the flag false.
        /// </summary>
        public bool Disconnect()
        {
            bool status = false;
            try
            {
                //set UDP call back to null for m2m2 streams
                m2m2UartTransferClass.m2m_SDK_reset_Callbacks_all_stream(null);
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // status is the header panel's own disconnect result.
                    status = this.vm_headerPanel.OnDisconnectClicked(false);

                 }));

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper softwareReset API = " + ex);
            }
            return status;
        }

        #endregion

        #region TollStrip UI
        /// <summary>
        /// Dispatches a toolbar toggle from UDP. For VIEW_LOG and UDP_TRANSFER, an obj that is not
        /// a bool is treated as false and the result is always true. NAND_LOG accepts either a bool
        /// or a UDP_NANDLOG_Data. An unknown control, or an exception, returns false.
        /// </summary>
        public bool EnDisToolStripItem(ToolStripControl control, object obj)
        {
            bool status = false;
            try
            {
                switch (control)
                {
                    // A boxed true from the client sets status true and turns view logging on. A
                    // null or non-bool payload requests off.
                    case ToolStripControl.VIEW_LOG:
                        {
                            if (obj is bool)
                            {
                                status = (bool)obj;
                            }
                            HandleViewLog(status);
                            return true;

                        }
                    case ToolStripControl.NAND_LOG:
                        {
                            UDP_NANDLOG_Data UDP_data = null;
                            // The UDP_NANDLOG_Data test comes before the bool test, so a data
                            // object is always handled as the full payload.
                            if (obj is UDP_NANDLOG_Data)
                            {
                                UDP_data = (UDP_NANDLOG_Data)obj;
                                return HandleNandLog(UDP_data);
                            }
                            else if (obj is bool)
                            {
                                status = (bool)obj;
                                return HandleNandLog(status);
                            }
                            // A NAND_LOG request whose payload is neither type changes nothing but
                            // still reports true.
                            return true;
                        }
                    // Uses the same payload rule as VIEW_LOG: anything that is not a bool requests
                    // UDP transfer off, and HandleUDPTransfer's result is not passed back.
                    case ToolStripControl.UDP_TRANSFER:
                        {
                            if (obj is bool)
                            {
                                status = (bool)obj;
                            }
                            HandleUDPTransfer(status);
                            return true;

                        }

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnDisToolStripItem API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Each view toggles only when the requested state differs from the current one. Repeating
        /// the same request is a no-op that returns false instead of calling OnClickLog twice.
        /// Views without a case also return false.
        /// </summary>
        private bool HandleViewLog(bool isEnabled)
        {
            bool status = false;
            try
            {
                
                // These toggles run on the caller's thread, whereas HandleNandLog and
                // HandleUDPTransfer go through the dispatcher.
                switch (udpCtrl.e_currentView)
                {
                    case VIEWS.MULTIVIEW:
                        if (multiViewApp.IsViewLoggingON != isEnabled)
                        {
                            // The flag is set before the click handler is called, so the handler
                            // runs with the new state already stored.
                            this.multiViewApp.IsViewLoggingON = isEnabled;
                            this.multiViewApp.OnClickViewLog(isEnabled);
                            status = true;
                        }
                        break;
                    case VIEWS.ADPD4x00:
                        if (vm_adpd4x00.IsLoggingON != isEnabled)
                        {
                            this.vm_adpd4x00.IsLoggingON = isEnabled;
                            this.vm_adpd4x00.OnClickLog(isEnabled);
                            status = true;
                        }
                        break;
                    case VIEWS.MULTIMODE:
                        if (multimodeApp.IsLoggingON != isEnabled)
                        {
                            this.multimodeApp.IsLoggingON = isEnabled;
                            this.multimodeApp.OnClickLog(isEnabled);
                            status = true;
                        }
                        break;
                }
            }
            catch 
            {
                // Rethrows the original exception unchanged. The failure is logged once, by
                // EnDisToolStripItem's catch, which then returns false.
                throw;
            }
            return status;
        }

        /// <summary>
        /// The NAND-log toggle exists only for MULTIVIEW. A plain bool toggles only on a state
        /// change, while UDP_NANDLOG_Data is always applied, because it carries more than the
        /// on/off flag.
        /// </summary>
        private bool HandleNandLog(object isEnabled)
        {
            bool status = false;
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    switch (udpCtrl.e_currentView)
                    {
                        case VIEWS.MULTIVIEW:
                            if (isEnabled is bool)
                            {
                                if (multiViewApp.IsLoggingON != (bool)isEnabled)
                                {
                                    this.multiViewApp.IsLoggingON = (bool)isEnabled;
                                    // OnClickLog receives the same boxed bool object, not a
                                    // converted value.
                                    this.multiViewApp.OnClickLog(isEnabled);
                                    status = true;
                                }
                            }
                            else
                            {
                                if (isEnabled is UDP_NANDLOG_Data)
                                {
                                    UDP_NANDLOG_Data UDP_data = null;
                                    UDP_data = (UDP_NANDLOG_Data)isEnabled;
                                    // UDP_data.IsEnabled is cast to bool, so a null IsEnabled
                                    // throws. That exception is rethrown to EnDisToolStripItem,
                                    // which logs it and returns false.
                                    this.multiViewApp.IsLoggingON = (bool)UDP_data.IsEnabled;
                                    // The whole payload object goes to OnClickLog after
                                    // IsLoggingON has been set from its IsEnabled.
                                    this.multiViewApp.OnClickLog(UDP_data);
                                    status = true;
                                }
                            }
                            break;
                    }
                }));
            }
            catch 
            {
                throw;
            }
            return status;
        }

        /// <summary>
        /// Same change-only rule as HandleViewLog: the state is set first and then the click
        /// handler runs, and only for the three views that have a UDP toggle.
        /// </summary>
        private bool HandleUDPTransfer(bool isEnabled)
        {
            bool status = false;
            try
            {
                // Runs on the dispatcher, so IsUDP_ON and the click handlers are changed only on
                // the UI thread.
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    switch (udpCtrl.e_currentView)
                    {
                        case VIEWS.MULTIVIEW:
                            // Unlike the NAND toggle, UDP transfer also has ADPD4x00 and MULTIMODE
                            // cases.
                            if (multiViewApp.IsUDP_ON != isEnabled)
                            {
                                this.multiViewApp.IsUDP_ON = isEnabled;
                                this.multiViewApp.OnClickUDP(isEnabled);
                                status = true;

                            }
                            break;
                        case VIEWS.ADPD4x00:
                            if (vm_adpd4x00.IsUDP_ON != isEnabled)
                            {
                                this.vm_adpd4x00.IsUDP_ON = isEnabled;
                                this.vm_adpd4x00.OnClickUDP(isEnabled);
                                status = true;

                            }
                            break;
                        case VIEWS.MULTIMODE:
                            if (multimodeApp.IsUDP_ON != isEnabled)
                            {
                                this.multimodeApp.IsUDP_ON = isEnabled;
                                this.multimodeApp.OnClickUDP(isEnabled);
                                status = true;

                            }
                            break;
                    }
                }));
            }
            catch
            {
                throw;
            }
            return status;
        }

        /// <summary>
        /// Reads the current use case number from the second space-separated word of the selected
        /// name, so "Usecase 3" gives 3. A name with no space makes Split return one element, and
        /// the [1] index then throws. That exception is swallowed by the empty catch below, and the
        /// method still returns true.
        /// </summary>
        public async Task<bool> SetUsecase(int index) {
            try
            {
                // The number taken from multiViewApp.SelectedUsecase is compared with the
                // requested index to decide whether a switch is needed at all.
                int currUsecase = int.Parse(multiViewApp.SelectedUsecase.Split(' ')[1]);
                if (currUsecase != index)
                {
                    // currentUsecase is stored before the switch is confirmed. setRollingBuffer
                    // reads it later, so the buffer sizes follow the requested use case even if
                    // the switch ends in null.
                    currentUsecase = index;
                    // Cleared before the switch starts, so the poll below cannot mistake a true
                    // left over from an earlier switch for completion of this one.
                    this.multiViewApp.isSetUsecaseCompleted = false;

                    // This only starts the switch. Completion is reported by the view model
                    // through isSetUsecaseCompleted.
                    this.multiViewApp.SetUsecase(index);

                    // Polls once a second until the view model flips isSetUsecaseCompleted away
                    // from false. There is no timeout, so the await lasts as long as the use-case
                    // switch does.
                    await Task.Run(async () => {
                        while (this.multiViewApp.isSetUsecaseCompleted == false)
                        {
                            // The flag is checked again after each one-second delay, so completion
                            // is noticed up to about a second after it happens.
                            await Task.Delay(1000);
                            
                            Console.WriteLine("Checking usecase completion");
                            
                        }
                    });
                    
                    // isSetUsecaseCompleted is a nullable flag. The loop above exits on either
                    // true or null, and null is the only outcome reported to the caller as a
                    // failed switch.
                    if(this.multiViewApp.isSetUsecaseCompleted == null)
                    {
                        return false;
                    }
                }
                else
                {
                    // For the same use case no switch is made, but currentUsecase is still set, so
                    // setRollingBuffer uses this index.
                    currentUsecase = index;
                    Console.WriteLine($"UDP:Selected usecase: {currUsecase} index: {index}");
                }
                
            }
            catch { };
            return true;

        }

        #endregion

        #region OpenView
        /// <summary>
        /// Navigates through Mediator messages. A view without a case does nothing but still
        /// returns true. Whether the view actually opened is reported separately through
        /// updateOpenViewStatus.
        /// </summary>
        private bool openView(VIEWS viewName)
        {
            try
            {
                // There is no ADPD1x8 case here, although play and stop handle that view.
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    switch (viewName)
                    {
                        case VIEWS.MULTIVIEW:
                            Mediator.Notify("GoToMultiviewPage", "");
                            break;
                        case VIEWS.ADPD4x00:
                            Mediator.Notify("GoToADPD4x00Page", "");
                            break;
                        case VIEWS.MULTIMODE:
                            Mediator.Notify("GoToMultimodePage", "");
                            break;

                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP Open view = " + ex);
            }
            return false;
        }
        /// <summary>
        /// Opens the ADPD4x00 statistics window whatever view udpCtrl.e_currentView names. True
        /// means only that the dispatcher call returned without an exception.
        /// </summary>
        private bool openStatsWindow()
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    vm_adpd4x00.OnClickStatistics("");
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP Open view = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Sends the UI back to the connected page. The return value reports only that the
        /// dispatcher call did not throw.
        /// </summary>
        private bool homescreen()
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    
                    Mediator.Notify("GoToOnConnectedPage", "");

                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP Open view = " + ex);
            }
            return false;
        }

        #endregion

        #region Play Stop
        /// <summary>
        /// Starts streaming on the current view through the dispatcher. The inner Task is awaited
        /// so the start has finished before the state is updated. An unknown view is only logged,
        /// yet the state still becomes Play and the method returns true.
        /// </summary>
        private async Task<bool> play()
        {
            try
            {
               
                // e_currentView is read before any dispatcher call, so the view is fixed at the
                // moment play starts.
                switch (udpCtrl.e_currentView)
                {
                    case VIEWS.MULTIVIEW:
                        // Dispatcher.Invoke with an async lambda returns the lambda's Task.
                        // Awaiting it waits for OnClickStartAsync itself, not just for the lambda
                        // to reach its first await.
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                            await multiViewApp.OnClickStartAsync();
                        });
                        break;
                    case VIEWS.ADPD4x00:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                             await vm_adpd4x00.OnClickStartAsync();
                        });
                        break;
                    case VIEWS.MULTIMODE:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                            await multimodeApp.OnclickStartAsync();
                        });
                        break;
                    case VIEWS.ADPD1x8:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                            await vm_adpd1x8.OnClickStartAsync();
                        });
                        break;
                    default:
                        Console.WriteLine("Invalid View to Play stream");
                        break;

                }
                // Set only after the awaited start finishes. An exception from the start skips
                // this, leaves the state as it was and returns false.
                udpCtrl.state = State.Play;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP Play = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Mirrors play: the stop runs on the dispatcher and is awaited. State becomes Stop even
        /// when the view is not one of the four listed.
        /// </summary>
        private async Task<bool> stop()
        {
            try
            {
                // As in play, the view is read once before any dispatching.
                switch (udpCtrl.e_currentView)
                {
                    case VIEWS.MULTIVIEW:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                             await multiViewApp.OnClickStopAsync();
                        });
                        break;
                    case VIEWS.ADPD4x00:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                             await vm_adpd4x00.OnClickStopAsync();
                        });
                        break;
                    case VIEWS.MULTIMODE:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                             await multimodeApp.OnClickStopAsync();
                        });
                        break;
                    case VIEWS.ADPD1x8:
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                            await vm_adpd1x8.OnClickStopAsync();
                        });
                        break;
                    default:
                        Console.WriteLine("Invalid View to Stop stream");
                        break;

                }
                // Reached only when the awaited stop completed without throwing.
                udpCtrl.state = State.Stop;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP stop = " + ex);
            }
            return false;
        }
        #endregion

        #region App Selection

        /// <summary>
        /// Simulates a click on a multiview app button. The button's AppName comes from the
        /// APPLICATIONS enum name for the number given. A number with no enum member gives a null
        /// name. Any control value other than OFF turns the app on.
        /// </summary>
        public bool setAppSelection(int application,int control)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // A new button is built only to carry AppName and ViewState into the click
                    // handler, which is called with null event arguments.
                    MultiviewApp.View.ViewControls.AppSelectionButton button = new MultiviewApp.View.ViewControls.AppSelectionButton();
                    // For a number equal to APPLICATIONS.ADXL, AppName becomes the text ADXL.
                    button.AppName = Enum.GetName(typeof(APPLICATIONS), application);
                    if (control == (int)APP_CONTROL.OFF)
                    {
                        button.ViewState = MultiviewApp.Util.ViewState.Off;
                    }
                    else
                    {
                        button.ViewState = MultiviewApp.Util.ViewState.On;
                    }
                    multiViewApp.AppSelectionButton_OnAppClick(button, null);
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
            }
            return false;
        }

        #endregion

        #region More
        /// <summary>
        /// Opens the log window on the UI thread. The file list is not returned, and the result
        /// reports only whether the call threw.
        /// </summary>
        public bool Get_FS_List()
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    m2m2UartTransferClass.open_Getlog_window();
                }));
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// ResetFS is awaited inside the dispatcher lambda and that Task is awaited here, so true
        /// is returned after the reset has finished.
        /// </summary>
        public async Task<bool> Reset_FS()
        {
            try
            {
                await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                {
                    await m2m2UartTransferClass.ResetFS();
                 });
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return false;

        }

        /// <summary>
        /// Fetches the log file with the given index from the device file system
        /// </summary>
        /// <param name="index"></param>
        private async Task<bool> GetLog(int index)
        {
            try
            {
                await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                {
                    // The client's index is passed to GetLog unchanged, and because the Task is
                    // awaited, true is returned only after the fetch completes without an
                    // exception.
                    await m2m2UartTransferClass.GetLog(index);
                });
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP Play = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Calls the erase handler directly on the UI thread. The lambda has no await of its own,
        /// so this returns once the handler call returns.
        /// </summary>
        public async Task<bool> Reset_DCB()
        {
            try
            {
                await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                {
                    dcb_Viewmodel.DCB_EraseButtonClicked(null);
                });
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Hands cfgFilePath straight to the DCB write handler. As with Reset_DCB, the lambda
        /// itself awaits nothing, so completion means the handler call returned.
        /// </summary>
        public async Task<bool> LoadDCB(string cfgFilePath)
        {
            try
            {
                await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                {
                    dcb_Viewmodel.DCB_WriteButtonClicked(cfgFilePath);
                });
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return false;

        }

        /// <summary>
        /// Triggers the DCB read handler with a null argument. The data read is not returned to the
        /// client, only whether the call threw.
        /// </summary>
        public async Task<bool> ReadDCB()
        {
            try
            {
                await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                {
                    dcb_Viewmodel.DCB_ReadButtonClicked(null);
                });
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// The DCB query runs on the UI thread. The string and the user0 flag it fills are
        /// discarded, so only the overall presence flag goes back to the client.
        /// </summary>
        public async Task<bool> DCB_Status()
        {
            bool is_dcb_present = false;
            try
            {
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                            string str_dcb = "";
                            bool is_only_user0_dcb_present = false;
                            // is_dcb_present is a local captured by the lambda and assigned on the
                            // UI thread.
                            is_dcb_present = multiViewApp.DCB_Status(ref str_dcb, ref is_only_user0_dcb_present);
                        });
                        // Read after the awaited Invoke, so the lambda's assignment has already
                        // happened.
                        return is_dcb_present;
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UDP wrapper loadconfig API = " + ex);
            }
            return is_dcb_present;
        }

        #endregion

        #region Multiview and Highlevel Settings

        /// <summary>
        /// Maps a 1-based slot number to its letter: 1 gives "A" and 12 gives "L". Any number
        /// outside 1..12 gives an empty string, which would become an empty JSON property name.
        /// </summary>
        public string GetSlotName(int index)
        {
            // GetADPDHighlevelSettings calls this with the loop position plus one, so position 0
            // names slot A.
            string slotName = "";
            switch (index)
            {
                case 1: slotName = "A";
                    break;
                 case 2: slotName = "B";
                    break;
                 case 3: slotName = "C";
                    break;
                 case 4: slotName = "D";
                    break;
                 case 5: slotName = "E";
                    break;
                 case 6: slotName = "F";
                    break;
                 case 7: slotName = "G";
                    break;
                 case 8: slotName = "H";
                    break;
                 case 9: slotName = "I";
                    break;
                 case 10: slotName = "J";
                    break;
                 case 11: slotName = "K";
                    break;
                 case 12: slotName = "L";
                    break;
            };
            return slotName;
        }

        /// <summary>
        /// Swaps A and B in an LED selection name: "1A" becomes "1B", and "2B" becomes "2A". If the
        /// input contains A, every A is replaced and any B is left as it is. A null input throws.
        /// </summary>
        public string GetLEDSelectButtonName(string input)
        {
            string result = "";
            // Contains and Replace compare ordinally and are case-sensitive, so a lowercase 1a has
            // no A, goes to the else branch and comes back unchanged. AB becomes BB.
            if (input.Contains("A"))
            {
                result = input.Replace("A", "B");
            }
            else
            {
                result = input.Replace("B", "A");
            }
            return result;
        }

        /// <summary>
        /// Opening a settings dialog is what the later Apply and get calls work on. For ADPD4x00
        /// the MultiLED dialog opens instead of the ADPD dialog whenever MultiLed is active in
        /// multiview. BCM opens all four of its BIA dialogs.
        /// </summary>
        public bool multiviewSettingOpen(int application)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // An application number with no case opens nothing and still returns true.
                    switch (application)
                    {
                        case (int)APPLICATIONS.ADPD4x00:
                            // dict_activeApps_multiview is a static dictionary on MultiView, and
                            // only its MultiLed key is checked here.
                            if (!MultiviewApp.MultiView.dict_activeApps_multiview.ContainsKey(AppName.MultiLed))
                            {
                                m_setting.Open_ADPD_Setting(null, null);
                            }
                            else
                            {
                                m_setting.Open_MultiLED_Setting(null, null);
                            }
                            break;
                        case (int)APPLICATIONS.ADXL:
                            m_setting.Open_ADXL_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.PPG:
                            m_setting.Open_PPG_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.ECG:
                            m_setting.Open_ECG_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.EDA:
                             m_setting.Open_EDA_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.BCM:
                            m_setting.Open_BIA_Setting(null, null);
                            m_setting.Open_BIA_Sweep_Setting(null, null);
                            m_setting.Open_BIA_Config_Setting(null, null);
                            m_setting.Open_BIA_Coefficient_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.HRV:
                            m_setting.Open_HRV_Setting(null, null);
                            break;

                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Copies the fields the client sent into the settings model and then triggers that app's
        /// Apply. A null field leaves the current value unchanged. The ADPD4x00 branch reads
        /// ADPDParameter or MULTILEDParameter depending on whether MultiLed is active, matching
        /// multiviewSettingOpen.
        /// </summary>
        public bool multiviewSettingApply(int application)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    switch (application)
                    {
                        case (int)APPLICATIONS.ADPD4x00:
                            if (!MultiviewApp.MultiView.dict_activeApps_multiview.ContainsKey(AppName.MultiLed))
                            {
                                //ADPD Config
                                UDPController.ADPD adpd = UDPController.ADPDParameter;
                                // Each field is copied only when the client sent it, so a partial
                                // message changes only the named settings before Apply runs.
                                if (adpd.SampleRate != null)
                                {
                                    // Sample rates are stored as an index into the allowed-rate
                                    // table. Array.IndexOf returns -1 for a value that is not in
                                    // the table exactly, for example 99 when the table only lists
                                    // 100. The -1 is stored unchanged.
                                    int index = Array.IndexOf(m_setting.adpdSamplerate, Convert.ToDouble(adpd.SampleRate));
                                    // Sample rates are compared as doubles. For example, if
                                    // adpdSamplerate is 25, 50, 100, then 100 gives index 2, while
                                    // 100.5 gives -1.
                                    m_setting.Adpd_SampleRateIndex = index;
                                }
                                if (adpd.Static_AGC != null)
                                {
                                    // Convert.ToBoolean throws on a value it cannot turn into a
                                    // bool. That ends the dispatcher call, so Apply is skipped and
                                    // false is returned, while fields already copied keep their
                                    // new values.
                                    m_setting.AGC_STATE = Convert.ToBoolean(adpd.Static_AGC);
                                }
                                if (adpd.Dynamic_AGC != null)
                                {
                                    m_setting.IsDynamicAGCEnabled = Convert.ToBoolean(adpd.Dynamic_AGC);
                                }
                                // Apply runs once, after every non-null field has been copied.
                                m_setting.Apply_ADPD_Setting(null, null);
                            }
                            else
                            {
                                //Multileded Config
                                UDPController.MULTILED multiled = UDPController.MULTILEDParameter;
                                // MULTILED uses the ADPD sample-rate table and index, so setting
                                // one also changes what the other reports.
                                if (multiled.SampleRate != null)
                                {
                                    int index = Array.IndexOf(m_setting.adpdSamplerate, Convert.ToDouble(multiled.SampleRate));
                                    m_setting.Adpd_SampleRateIndex = index;
                                }
                                if (multiled.Dynamic_AGC != null)
                                {
                                    m_setting.IsDynamicAGCEnabled = Convert.ToBoolean(multiled.Dynamic_AGC);
                                }
                                if (multiled.Static_AGC_Green != null)
                                {
                                    m_setting.IsGreenLED_AGCEnabled = Convert.ToBoolean(multiled.Static_AGC_Green);
                                }
                                if (multiled.Static_AGC_Red != null)
                                {
                                    m_setting.IsRedLED_AGCEnabled = Convert.ToBoolean(multiled.Static_AGC_Red);
                                }
                                if (multiled.Static_AGC_IR != null)
                                {
                                    m_setting.IsIRLED_AGCEnabled = Convert.ToBoolean(multiled.Static_AGC_IR);
                                }
                                if (multiled.Static_AGC_Blue != null)
                                {
                                    m_setting.IsBlueLED_AGCEnabled = Convert.ToBoolean(multiled.Static_AGC_Blue);
                                }
                                // MULTILED is applied through Apply_ADPD_Setting, the same call as
                                // the ADPD branch.
                                m_setting.Apply_ADPD_Setting(null, null);
                            }
                            break;
                        case (int)APPLICATIONS.ADXL:
                            //ADXL Config
                            UDPController.ADXL adxl = UDPController.ADXLParameter;
                            // Only the sample rate is taken from the ADXL parameters.
                            if (adxl.SampleRate != null)
                            {
                                int index = Array.IndexOf(m_setting.adxlSampleRate, Convert.ToDouble(adxl.SampleRate));
                                m_setting.Adxl_SamplingRateIndex = index;
                            }
                            
                            m_setting.Apply_ADXL_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.PPG:
                            //Multiview PPG Config
                            UDPController.PPG ppg = UDPController.PPGParameter;
                            if (ppg.Static_AGC != null)
                            {
                                // PPG writes AGC_STATE and IsDynamicAGCEnabled, the same model
                                // fields as the ADPD branch.
                                m_setting.AGC_STATE = Convert.ToBoolean(ppg.Static_AGC);
                            }
                            if (ppg.Dynamic_AGC != null)
                            {
                                m_setting.IsDynamicAGCEnabled = Convert.ToBoolean(ppg.Dynamic_AGC);
                            }
                            m_setting.Apply_PPG_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.ECG:
                            //ECG Config
                            UDPController.ECG ecg = UDPController.ECGParameter;
                            if (ecg.SampleRate != null)
                            {
                                // The ECG sample rate is looked up in ecgSampleRate, and the lead
                                // flag is converted to bool.
                                int index = Array.IndexOf(m_setting.ecgSampleRate, Convert.ToDouble(ecg.SampleRate));
                                m_setting.Ecg_SampleRateIndex = index;
                            }
                            if (ecg.Lead_Status != null)
                            {
                                m_setting.ECG_LEAD_STATE = Convert.ToBoolean(ecg.Lead_Status);
                            }
                            m_setting.Apply_ECG_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.EDA:
                            //EDA Config
                            UDPController.EDA eda = UDPController.EDAParameter;
                            if (eda.SampleRate != null)
                            {
                                int index = Array.IndexOf(m_setting.edaSampleRate, Convert.ToDouble(eda.SampleRate));
                                m_setting.EDA_SampleRateIndex = index;
                            }
                            if (eda.DFT != null)
                            {
                                // The EDA DFT is looked up in edaDFTSampleRate and stored as an
                                // index, unlike the BIA DFT further down.
                                int index = Array.IndexOf(m_setting.edaDFTSampleRate, Convert.ToDouble(eda.DFT));
                                m_setting.EDA_DFTSampleRateIndex = index;
                            }
                            if (eda.Recalibration_Before_Start != null)
                            {
                                m_setting.Initial_ReCalibration = Convert.ToBoolean(eda.Recalibration_Before_Start);
                            }
                            if (eda.Edit_Impedance != null)
                            {
                                m_setting.IsEditImpedance = Convert.ToBoolean(eda.Edit_Impedance);
                            }
                            if (eda.Impedance_Real_DFT16 != null)
                            {
                                // The impedance and baseline values are assigned as they arrive,
                                // with no conversion.
                                m_setting.RealDFT16Impedance = eda.Impedance_Real_DFT16;
                            }
                            if (eda.Impedance_Img_DFT16 != null)
                            {
                                m_setting.ImgDFT16Impedance = eda.Impedance_Img_DFT16;
                            }
                            if (eda.Impedance_Real_DFT8 != null)
                            {
                                m_setting.RealDFT8Impedance = eda.Impedance_Real_DFT8;
                            }
                            if (eda.Impedance_Img_DFT8 != null)
                            {
                                m_setting.ImgDFT8Impedance = eda.Impedance_Img_DFT8;
                            }
                            if (eda.Resistor_Baseline != null)
                            {
                                m_setting.ResistorImpedance = eda.Resistor_Baseline;
                            }
                            m_setting.Apply_EDA_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.BCM:
                            //BIA Config
                            UDPController.BIA bia = UDPController.BIAParameter;
                            // Convert.ToInt16 accepts only values from -32768 to 32767. A larger
                            // DFT value throws an OverflowException, which ends this branch before
                            // any BIA Apply runs.
                            if(bia.DFT!=null)
                            {
                                // The DFT value is stored directly as a number, unlike the sample
                                // rate, which is looked up as a table index.
                                m_setting.BCM_DFTIndex = Convert.ToInt16(bia.DFT);
                            }
                            if(bia.SampleRate != null)
                            {
                                int index = Array.IndexOf(m_setting.bcmSampleRate, Convert.ToDouble(bia.SampleRate));
                                m_setting.BCM_SampleRateIndex = index;
                            }
                            if(bia.Algo_Status != null)
                            {
                                m_setting.isBCMAlgoChecked = Convert.ToBoolean(bia.Algo_Status);
                            }
                            if(bia.Age != null)
                            {
                                // Age, Height and Weight are assigned without conversion.
                                m_setting.Age = bia.Age;
                            }
                            if(bia.Height != null)
                            {
                                m_setting.Height_CM = bia.Height;
                            }
                            if(bia.Weight != null)
                            {
                                m_setting.Weight = bia.Weight;
                            }
                            if(bia.Range_Sweep != null)
                            {
                                m_setting.IsRangeSweepChecked = Convert.ToBoolean(bia.Range_Sweep);
                            }
                            if(bia.Start_Frequency != null)
                            {
                                // If a frequency field holds a double, Convert.ToInt32 rounds it
                                // to the nearest integer, with ties going to the even one, so 2.5
                                // gives 2 and 3.5 gives 4.
                                m_setting.StartFreq = Convert.ToInt32(bia.Start_Frequency);
                            }
                            if(bia.Stop_Frequency != null)
                            {
                                m_setting.StopFreq = Convert.ToInt32(bia.Stop_Frequency);
                            }
                            if(bia.Sweep_Points != null)
                            {
                                m_setting.SweepPoint = Convert.ToInt32(bia.Sweep_Points);
                            }
                            if(bia.Sweep_Log != null)
                            {
                                m_setting.SweepLog = Convert.ToInt32(bia.Sweep_Log);
                            }
                            if(bia.Sweep_Index != null)
                            {
                                m_setting.SweepIndex = Convert.ToInt32(bia.Sweep_Index);
                            }
                            if(bia.Fixed_Sweep != null)
                            {
                                m_setting.IsFixedSweepChecked = Convert.ToBoolean(bia.Fixed_Sweep);
                            }
                            if (bia.Fixed_Frequency != null)
                            {
                                m_setting.FixedFreq = Convert.ToInt32(bia.Fixed_Frequency);
                            }
                            if (bia.DAC_Voltage != null)
                            {
                                m_setting.DacVolt = Convert.ToInt32(bia.DAC_Voltage);
                            }
                            if(bia.Edit_Coefficient != null)
                            {
                                m_setting.IsEditConfig = Convert.ToBoolean(bia.Edit_Coefficient);
                            }
                            if(bia.Coefficient0 != null)                                                               {
                                // Each coefficient is stored through Convert.ToString, which turns
                                // a number into its text form.
                                m_setting.Coeff0 = Convert.ToString(bia.Coefficient0);
                            }
                            if(bia.Coefficient1 != null)
                            {
                                m_setting.Coeff1 = Convert.ToString(bia.Coefficient1);
                            }
                            if(bia.Coefficient2 != null)
                            {
                                m_setting.Coeff2 = Convert.ToString(bia.Coefficient2);
                            }
                            if(bia.Coefficient3 != null)
                            {
                                m_setting.Coeff3 = Convert.ToString(bia.Coefficient3);
                            }
                            if(bia.Coefficient4 != null)
                            {
                                m_setting.Coeff4 = Convert.ToString(bia.Coefficient4);
                            }
                            if(bia.Coefficient5 != null)
                            {
                                m_setting.Coeff5 = Convert.ToString(bia.Coefficient5);
                            }
                            if(bia.Coefficient6 != null)
                            {
                                m_setting.Coeff6 = Convert.ToString(bia.Coefficient6);
                            }
                            if (bia.Coefficient7 != null)
                            {
                                m_setting.Coeff7 = Convert.ToString(bia.Coefficient7);
                            }
                            
                            // The four BIA applies run in this order after every field is set, so
                            // each one sees the complete set of values.
                            m_setting.Apply_BIA_Setting(null, null);
                            m_setting.Apply_BIA_Sweep_Setting(null, null);
                            m_setting.Apply_BIA_Config_Setting(null, null);
                            m_setting.Apply_BIA_Coefficient_Setting(null, null);
                            break;
                        case (int)APPLICATIONS.HRV:
                            UDPController.HRV hrv = UDPController.HRVParameter;
                            // The window length is converted to double before Apply_HRV_Setting
                            // runs.
                            if (hrv.Window_Length != null)
                            {
                                m_setting.RMSSD_WindowLength = Convert.ToDouble(hrv.Window_Length);
                            }
                            m_setting.Apply_HRV_Setting(null, null);
                            break;
                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Only the four high-level applications have a case. EDA and BCM share OpenEdaConfig and
        /// are told apart by the AppName passed in.
        /// </summary>
        public bool highlevelSettingOpen(int application)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // Numbers that match none of these cases open nothing and still return true.
                    switch (application)
                    {
                        case (int)APPLICATIONS.HIGHLEVEL:
                            m_setting.OpenConfig();
                            break;
                        case (int)APPLICATIONS.ADXL_HIGHLEVEL:
                            m_setting.OpenAdxlConfig();
                            break;
                        case (int)APPLICATIONS.EDA:
                            m_setting.OpenEdaConfig(AppName.EDAz);
                            break;
                        case (int)APPLICATIONS.BCM:
                            m_setting.OpenEdaConfig(AppName.BCM);
                            break;
                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// For ADPD, each of slots A..L is written into lst_highlevelParams at the same position
        /// 0..11. SELECTEDSLOT is set to that position first, because the LED and enable commands
        /// act on the selected slot. A null slot is skipped, and Apply runs once after all twelve.
        /// </summary>
        public bool highlevelSettingApply(int application)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    switch (application)
                    {
                        case (int)APPLICATIONS.HIGHLEVEL:
                            // When the client has never set ADPDHighlevel it is null, and reading
                            // adpd.A throws, which ends the call with false.
                            UDPController.ADPDConfig adpd = UDPController.ADPDHighlevel;
                            UDPController.SlotConfig slot = adpd.A;
                            if (adpd.SampleRate != null)
                            {
                                // SAMPLING_FREQ is set once, before the slot loop.
                                highlevelParams.SAMPLING_FREQ = Convert.ToInt32(adpd.SampleRate);
                            }
                            for (int i = 0; i < 12; i++)
                            {
                                // The switch maps loop position to slot letter, so 0 takes A and
                                // 11 takes L, matching GetSlotName(i + 1).
                                switch (i)
                                {
                                    case 0:
                                        slot = adpd.A;
                                        break;
                                     case 1:
                                        slot = adpd.B;
                                        break;
                                     case 2:
                                        slot = adpd.C;
                                        break;
                                     case 3:
                                        slot = adpd.D;
                                        break;
                                     case 4:
                                        slot = adpd.E;
                                        break;
                                     case 5:
                                        slot = adpd.F;
                                        break;
                                     case 6:
                                        slot = adpd.G;
                                        break;
                                     case 7:
                                        slot = adpd.H;
                                        break;
                                     case 8:
                                        slot = adpd.I;
                                        break;
                                     case 9:
                                        slot = adpd.J;
                                        break;
                                     case 10:
                                        slot = adpd.K;
                                        break;
                                     case 11:
                                        slot = adpd.L;
                                        break;
                                }
                                if (slot != null)
                                {
                                    highlevelParams.SELECTEDSLOT = i;
                                    if (slot.Enabled != null)
                                    {
                                        // SELECTEDSLOT equals i at this point, so each field lands
                                        // in row i of lst_highlevelParams.
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].SLOTCONTROL_X = Convert.ToBoolean(slot.Enabled);
                                    }
                                    if (slot.CH1Select != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].CHANNEL1CONTROL_X = Convert.ToBoolean(slot.CH1Select);
                                    }
                                    if (slot.CH2Select != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].CHANNEL2CONTROL_X = Convert.ToBoolean(slot.CH2Select);
                                    }
                                    if (slot.SubSampling != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].SUBSAMPLINGCONTROL_X = Convert.ToBoolean(slot.SubSampling);
                                    }
                                    if (slot.DecimationFactor != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].DECIMATIONFACTOR_X = Convert.ToInt32(slot.DecimationFactor);
                                    }
                                    if (slot.NumberOfPulse != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].NUMPULSE_X = Convert.ToInt32(slot.NumberOfPulse);
                                    }
                                    if (slot.Dark != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].DARKSELECT_X = Convert.ToInt32(slot.Dark);
                                    }
                                    if (slot.Signal != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].SIGNALSELECT_X = Convert.ToInt32(slot.Signal);
                                    }
                                    if (slot.CH1TIA != null)
                                    {
                                        // TIA gain is stored as an index into tiaGain_Arr. A gain
                                        // that is not in the array gives -1.
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].TIAGAINCH1_X = Array.IndexOf(highlevelParams.tiaGain_Arr, Convert.ToDouble(slot.CH1TIA));
                                    }
                                    if (slot.CH2TIA != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].TIAGAINCH2_X = Array.IndexOf(highlevelParams.tiaGain_Arr, Convert.ToDouble(slot.CH2TIA));
                                    }
                                    if (slot.LED1Select != null)
                                    {
                                        // The client's LED name is swapped before it is stored, so
                                        // 1A is stored as 1B.
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDSELECTION1X = GetLEDSelectButtonName(slot.LED1Select);
                                    }
                                    if (slot.LED2Select != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDSELECTION2X = GetLEDSelectButtonName(slot.LED2Select);
                                    }
                                    if (slot.LED3Select != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDSELECTION3X = GetLEDSelectButtonName(slot.LED3Select);
                                    }
                                    if (slot.LED4Select != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDSELECTION4X = GetLEDSelectButtonName(slot.LED4Select);
                                    }
                                    if (slot.LED1Current != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDCURRENT1 = Convert.ToInt32(slot.LED1Current); ;
                                    }
                                    if (slot.LED2Current != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDCURRENT2 = Convert.ToInt32(slot.LED2Current); ;
                                    }
                                    if (slot.LED3Current != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDCURRENT3 = Convert.ToInt32(slot.LED3Current); ;
                                    }
                                    if (slot.LED4Current != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LEDCURRENT4 = Convert.ToInt32(slot.LED4Current); ;
                                    }
                                    if (slot.AFE_Width != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].AFE_WIDTHX = Convert.ToDouble(slot.AFE_Width);
                                    }
                                    if (slot.Impulse_Offset != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].IMPULSE_OFFSETX = Convert.ToDouble(slot.Impulse_Offset);
                                    }
                                    if (slot.Pulse_Width != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].PULSE_WIDTHX = Convert.ToDouble(slot.Pulse_Width);
                                    }
                                    if (slot.Pulse_Offset != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].PULSE_OFFSETX = Convert.ToDouble(slot.Pulse_Offset);
                                    }
                                    if (slot.Integ_Offset != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].INTEG_OFFSETX = Convert.ToDouble(slot.Integ_Offset);
                                    }
                                    if (slot.NumOfPoints != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].NUMOF_POINTSX = Convert.ToDouble(slot.NumOfPoints);
                                    }
                                    if (slot.LED_Pulse_Width != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].LED_PULSE_WIDTHX = Convert.ToDouble(slot.LED_Pulse_Width);
                                    }
                                    if (slot.Float1_Time != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].FLOAT1TIME = Convert.ToDouble(slot.Float1_Time);
                                    }
                                    if (slot.Float1_Width != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].FLOAT1WIDTH = Convert.ToDouble(slot.Float1_Width);
                                    }
                                    if (slot.Float2_Time != null)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].FLOAT2TIME = Convert.ToDouble(slot.Float2_Time);
                                    }

                                    // SLOTENABLE_X is re-derived from SLOTCONTROL_X after the
                                    // fields are copied. The LED selection commands then run, so
                                    // dependent fields follow the new selections.
                                    if (highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].SLOTCONTROL_X)
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].SLOTENABLE_X = highlevelParams.strEnable;
                                    }
                                    else
                                    {
                                        highlevelParams.lst_highlevelParams[highlevelParams.SELECTEDSLOT].SLOTENABLE_X = highlevelParams.strDisable;
                                    }
                                    // Each command runs only if CanExecute allows it. A refused
                                    // command is skipped without notice and the loop carries on.
                                    if (highlevelParams.OnLED1SelectionChanged.CanExecute(null))
                                        highlevelParams.OnLED1SelectionChanged.Execute(null);
                                    if (highlevelParams.OnLED2SelectionChanged.CanExecute(null))
                                        highlevelParams.OnLED2SelectionChanged.Execute(null);
                                    if (highlevelParams.OnLED3SelectionChanged.CanExecute(null))
                                        highlevelParams.OnLED3SelectionChanged.Execute(null);
                                    if (highlevelParams.OnLED4SelectionChanged.CanExecute(null))
                                        highlevelParams.OnLED4SelectionChanged.Execute(null);
                                    if (highlevelParams.OnContextMenuEnableChanged.CanExecute(null))
                                        highlevelParams.OnContextMenuEnableChanged.Execute(null);
                                }
                    
                            }
                            // Apply runs once for all slots. If it cannot execute, the slot values
                            // stay changed in the model but are not applied, and the method still
                            // returns true.
                            if (highlevelParams.OnApplyConfigClicked.CanExecute(null))
                                highlevelParams.OnApplyConfigClicked.Execute(null);
                            break;
                        case (int)APPLICATIONS.ADXL_HIGHLEVEL:
                            // ADXLHighlevel is not created when null, so a null object throws on
                            // the first field read and the result is false.
                            UDPController.ADXLConfig adxl = UDPController.ADXLHighlevel;
                            // Sample Rate
                            if (adxl.SampleRate != null)
                            {
                                // ODR, range and noise mode are stored as indexes into the view
                                // model's tables. A value that is not in its table gives -1.
                                int index = Array.IndexOf(vm_adxlconfig.adxl_SampleRate, Convert.ToDouble(adxl.SampleRate));
                                vm_adxlconfig.SelectedIndexODR = index;
                            }
                            // Range
                            if (adxl.Range != null)
                            {
                                // Range and noise mode are matched as strings against their
                                // tables, while the ODR is matched as a double.
                                int index = Array.IndexOf(vm_adxlconfig.adxl_Range, Convert.ToString(adxl.Range));
                                vm_adxlconfig.SelectedIndexRange = index;
                            }

                            // Noise
                            if (adxl.NoiseMode != null)
                            {
                                int index = Array.IndexOf(vm_adxlconfig.adxl_NoiseMode, Convert.ToString(adxl.NoiseMode));
                                vm_adxlconfig.SelectedIndexLowNoiseMode = index;
                            }
                            if(vm_adxlconfig.OnApplyConfigClicked.CanExecute(null))
                                 vm_adxlconfig.OnApplyConfigClicked.Execute(null);

                            break;
                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in setSlotSelection API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// The address is written as lowercase hex, for example 0x1A becomes "1a". After the read
        /// command, REGISTERVALUE is parsed back as hex, so "ff" gives 255. On any exception 0 is
        /// returned, which cannot be told apart from a register that reads 0.
        /// </summary>
        private int ReadRegister_ADPD_Highlevel(ushort regAddress)
        {
            int readRegValue = 0;
            try
            {
                highlevelParams.REGISTERADDRESS = Convert.ToString(regAddress, 16);
                // If the read command cannot execute, REGISTERVALUE still holds its earlier
                // content, and that older value is what gets parsed and returned.
                if (highlevelParams.OnReadButtonClicked.CanExecute(null))
                {
                    highlevelParams.OnReadButtonClicked.Execute(null);
                }

                readRegValue = Convert.ToInt32(highlevelParams.REGISTERVALUE, 16);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return readRegValue;
        }

        /// <summary>
        /// Both address and value are written as hex strings before the write command runs. The
        /// result is always true, even when the command cannot execute or an exception occurs.
        /// </summary>
        private bool WriteRegister_ADPD_Highlevel(int regAddress, int regValue)
        {
            bool status = true;
            try
            {
                // Convert.ToString with base 16 writes a negative int in two's complement, so -1
                // becomes ffffffff.
                highlevelParams.REGISTERADDRESS = Convert.ToString(regAddress, 16);
                highlevelParams.REGISTERVALUE = Convert.ToString(regValue, 16);

                if (highlevelParams.OnWriteButtonClicked.CanExecute(null))
                {
                    highlevelParams.OnWriteButtonClicked.Execute(null);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Returns JSON only for HIGHLEVEL and ADXL_HIGHLEVEL. Any other application returns an
        /// empty string, which is also what a failure returns.
        /// </summary>
        public string GetHighlevelSettings(int application)
        {
            string status = "";
            try
            {
                // Runs on the caller's thread, and neither getter uses the dispatcher.
                switch (application)
                    {
                    case (int)APPLICATIONS.HIGHLEVEL:
                        status = GetADPDHighlevelSettings();
                        break;
                    
                case (int)APPLICATIONS.ADXL_HIGHLEVEL:
                        status = GetADXLHighlevelSettings();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Creates ADPDHighlevel when it is null. The JSON itself is built from lst_highlevelParams
        /// rather than from the incoming slot objects. Each slot letter becomes a property holding
        /// its fields as strings, all under Config.ADPD next to SampleRate.
        /// </summary>
        public string GetADPDHighlevelSettings()
        {
            string status = "";
            try
            {
                // Once created here, the ADPDConfig exists for later highlevelSettingApply calls
                // as well.
                if (UDPController.ADPDHighlevel == null)
                {
                    UDPController.ADPDHighlevel = new UDPController.ADPDConfig();
                }

                UDPController.ADPDConfig adpd = UDPController.ADPDHighlevel;
                UDPController.SlotConfig slot = adpd.A;
                List<UDPController.ADPDConfig> lst_json = new List<UDPController.ADPDConfig>();
                // Collects one property per slot, A through L in order.
                List<JProperty> data = new List<JProperty>();

                for (int i = 0; i < 12; i++)
                {
                    switch (i)
                    {
                        case 0:
                            slot = adpd.A;
                            break;
                        case 1:
                            slot = adpd.B;
                            break;
                        case 2:
                            slot = adpd.C;
                            break;
                        case 3:
                            slot = adpd.D;
                            break;
                        case 4:
                            slot = adpd.E;
                            break;
                        case 5:
                            slot = adpd.F;
                            break;
                        case 6:
                            slot = adpd.G;
                            break;
                        case 7:
                            slot = adpd.H;
                            break;
                        case 8:
                            slot = adpd.I;
                            break;
                        case 9:
                            slot = adpd.J;
                            break;
                        case 10:
                            slot = adpd.K;
                            break;
                        case 11:
                            slot = adpd.L;
                            break;
                    }

                    // A missing slot object is replaced with an empty one. The JSON still reads
                    // every slot from lst_highlevelParams, so all twelve letters appear whenever
                    // the build succeeds.
                    if (slot == null)
                    {
                        slot = new UDPController.SlotConfig();
                    }
                    // GetSlotName(i + 1) turns loop position 0..11 into the letters A..L. CH1TIA
                    // and CH2TIA are looked up from their stored indexes, so an index of -1 throws
                    // and the result becomes an empty string.
                    data.Add(new JProperty(GetSlotName(i + 1), new JObject(
                                                         new JProperty("Enabled", highlevelParams.lst_highlevelParams[i].SLOTCONTROL_X.ToString()),
                                                         new JProperty("SlotMode", highlevelParams.lst_highlevelParams[i].LBL_SLOTMODE.ToString()),
                                                         new JProperty("CH1Select", highlevelParams.lst_highlevelParams[i].CHANNEL1CONTROL_X.ToString()),
                                                         new JProperty("CH2Select", highlevelParams.lst_highlevelParams[i].CHANNEL2CONTROL_X.ToString()),
                                                         new JProperty("SubSampling", highlevelParams.lst_highlevelParams[i].SUBSAMPLINGCONTROL_X.ToString()),
                                                         new JProperty("DecimationFactor", highlevelParams.lst_highlevelParams[i].DECIMATIONFACTOR_X.ToString()),
                                                         new JProperty("NumberOfPulse", highlevelParams.lst_highlevelParams[i].NUMPULSE_X.ToString()),
                                                         new JProperty("Dark", highlevelParams.lst_highlevelParams[i].DARKSELECT_X.ToString()),
                                                         new JProperty("Signal", highlevelParams.lst_highlevelParams[i].SIGNALSELECT_X.ToString()),
                                                         new JProperty("CH1TIA", highlevelParams.tiaGain_Arr[highlevelParams.lst_highlevelParams[i].TIAGAINCH1_X].ToString()),
                                                         new JProperty("CH2TIA", highlevelParams.tiaGain_Arr[highlevelParams.lst_highlevelParams[i].TIAGAINCH2_X].ToString()),
                                                         new JProperty("LED1Select", highlevelParams.lst_highlevelParams[i].LEDSELECTION1X.ToString()),
                                                         new JProperty("LED2Select", highlevelParams.lst_highlevelParams[i].LEDSELECTION2X.ToString()),
                                                         new JProperty("LED3Select", highlevelParams.lst_highlevelParams[i].LEDSELECTION3X.ToString()),
                                                         new JProperty("LED4Select", highlevelParams.lst_highlevelParams[i].LEDSELECTION4X.ToString()),
                                                         new JProperty("LED1Current", highlevelParams.lst_highlevelParams[i].LEDCURRENT1.ToString()),
                                                         new JProperty("LED2Current", highlevelParams.lst_highlevelParams[i].LEDCURRENT2.ToString()),
                                                         new JProperty("LED3Current", highlevelParams.lst_highlevelParams[i].LEDCURRENT3.ToString()),
                                                         new JProperty("LED4Current", highlevelParams.lst_highlevelParams[i].LEDCURRENT4.ToString()),
                                                         new JProperty("AFE_Width", highlevelParams.lst_highlevelParams[i].AFE_WIDTHX.ToString()),
                                                         new JProperty("Impulse_Offset", highlevelParams.lst_highlevelParams[i].IMPULSE_OFFSETX.ToString()),
                                                         new JProperty("Pulse_Width", highlevelParams.lst_highlevelParams[i].PULSE_WIDTHX.ToString()),
                                                         new JProperty("Pulse_Offset", highlevelParams.lst_highlevelParams[i].PULSE_OFFSETX.ToString()),
                                                         new JProperty("Integ_Offset", highlevelParams.lst_highlevelParams[i].INTEG_OFFSETX.ToString()),
                                                         new JProperty("NumOfPoints", highlevelParams.lst_highlevelParams[i].NUMOF_POINTSX.ToString()),
                                                         new JProperty("LED_Pulse_Width", highlevelParams.lst_highlevelParams[i].LED_PULSE_WIDTHX.ToString()),
                                                         new JProperty("Float1_Time", highlevelParams.lst_highlevelParams[i].FLOAT1TIME.ToString()),
                                                         new JProperty("Float1_Width", highlevelParams.lst_highlevelParams[i].FLOAT1WIDTH.ToString()),
                                                         new JProperty("Float2_Time", highlevelParams.lst_highlevelParams[i].FLOAT2TIME.ToString())
                                                         )));
                }

                // The list of slot properties is passed as content, and Json.NET adds each
                // JProperty in it one by one, so the letters sit beside SampleRate under
                // Config.ADPD. SampleRate comes from adpdSamplerate at Adpd_SampleRateIndex, so a
                // stored index of -1 throws and the result is an empty string.
                JObject o1 = new JObject(
                                            new JProperty("Config",
                                              new JObject(new JProperty("ADPD",
                                                 new JObject(
                                                         new JProperty("SampleRate", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex].ToString()),
                                                         data
                                                          )))
                                                    ));
                // Formatting.None emits the JSON on a single line with no whitespace.
                status = o1.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and status is still the empty string it started as.
                Console.WriteLine(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Each value is taken from the view model's table at the selected index. An index outside
        /// the table throws, and an empty string is returned.
        /// </summary>
        public string GetADXLHighlevelSettings()
        {
            string status = "";
            try
            {
                

                UDPController.ADXLConfig adxl = UDPController.ADXLHighlevel;
                // The output has the form Config.ADXL with SampleRate, Range and NoiseMode, each
                // taken as text from its table at the selected index.
                JObject o1 = new JObject(
                                            new JProperty("Config",
                                              new JObject(new JProperty("ADXL",
                                                 new JObject(
                                                         new JProperty("SampleRate", vm_adxlconfig.adxl_SampleRate[vm_adxlconfig.SelectedIndexODR].ToString()),
                                                         new JProperty("Range", vm_adxlconfig.adxl_Range[vm_adxlconfig.SelectedIndexRange].ToString()),
                                                         new JProperty("NoiseMode", vm_adxlconfig.adxl_NoiseMode[vm_adxlconfig.SelectedIndexLowNoiseMode].ToString())
                                                          )))
                                                    ));
                
                status = o1.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// The snapshot is built from the settings model, not from the incoming UDP parameter
        /// objects. ADPD and PPG report the same AGC flags, and MULTILED reports the ADPD sample
        /// rate, because they share those fields in the model. Any table index out of range leaves
        /// the result empty.
        /// </summary>
        public string GetMultiviewSettings()
        {
            string status = "";
            try
            {
                UDPController.ADPD adpd = UDPController.ADPDParameter;
                UDPController.ADXL adxl = UDPController.ADXLParameter;
                UDPController.EDA eda = UDPController.EDAParameter;
                UDPController.ECG ecg = UDPController.ECGParameter;
                UDPController.PPG ppg = UDPController.PPGParameter;
                UDPController.HRV hrv = UDPController.HRVParameter;
                UDPController.MULTILED multiled = UDPController.MULTILEDParameter;
                UDPController.BIA bia = UDPController.BIAParameter;

                Console.WriteLine("SampleRate");
                // The eight sections are ADPD, ADXL, PPG, ECG, EDA, HRV, MULTILED and BIA, all
                // under Settings, with every value written as a string. The ECG, EDA and BIA
                // sample rates and the EDA DFT are looked up by stored index, while the BIA DFT is
                // written as the stored number.
                JObject o1 = new JObject(
                                            new JProperty("Settings",
                                              new JObject(
                                                  new JProperty("ADPD",
                                                    new JObject(
                                                         new JProperty("SampleRate", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex].ToString()),
                                                     new JProperty("Static_AGC", m_setting.AGC_STATE.ToString()),
                                                     new JProperty("Dynamic_AGC", m_setting.IsDynamicAGCEnabled.ToString())
                                                      )),
                                                  new JProperty("ADXL",
                                                    new JObject(
                                                         new JProperty("SampleRate", m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex].ToString())
                                                           )),
                                                  new JProperty("PPG",
                                                    new JObject(
                                                         new JProperty("Static_AGC", m_setting.AGC_STATE.ToString()),
                                                     new JProperty("Dynamic_AGC", m_setting.IsDynamicAGCEnabled.ToString())
                                                           )),
                                                  new JProperty("ECG",
                                                    new JObject(
                                                        new JProperty("SampleRate", m_setting.ecgSampleRate[m_setting.Ecg_SampleRateIndex].ToString()),
                                                        new JProperty("Lead_Status", m_setting.ECG_LEAD_STATE.ToString())
                                                           )),
                                                  new JProperty("EDA",
                                                    new JObject(
                                                        new JProperty("SampleRate", m_setting.edaSampleRate[m_setting.EDA_SampleRateIndex].ToString()),
                                                        new JProperty("DFT", m_setting.edaDFTSampleRate[m_setting.EDA_DFTSampleRateIndex].ToString()),
                                                        new JProperty("Recalibration_Before_Start", m_setting.Initial_ReCalibration.ToString()),
                                                        new JProperty("Edit_Impedance", m_setting.IsEditImpedance.ToString()),
                                                        new JProperty("Impedance_Real_DFT16", m_setting.RealDFT16Impedance.ToString()),
                                                        new JProperty("Impedance_Img_DFT16", m_setting.ImgDFT16Impedance.ToString()),
                                                        new JProperty("Impedance_Real_DFT8", m_setting.RealDFT8Impedance.ToString()),
                                                        new JProperty("Impedance_Img_DFT8", m_setting.ImgDFT8Impedance.ToString()),
                                                        new JProperty("Resistor_Baseline", m_setting.ResistorImpedance.ToString())
                                                           )),
                                                  new JProperty("HRV",
                                                    new JObject(
                                                         new JProperty("Window_Length", m_setting.RMSSD_WindowLength.ToString())
                                                           )),
                                                  new JProperty("MULTILED",
                                                    new JObject(
                                                        new JProperty("SampleRate", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex].ToString()),
                                                     new JProperty("Dynamic_AGC", m_setting.IsDynamicAGCEnabled.ToString()),
                                                     new JProperty("Static_AGC_Green", m_setting.IsGreenLED_AGCEnabled.ToString()),
                                                     new JProperty("Static_AGC_Red", m_setting.IsRedLED_AGCEnabled.ToString()),
                                                     new JProperty("Static_AGC_IR", m_setting.IsIRLED_AGCEnabled.ToString()),
                                                     new JProperty("Static_AGC_Blue", m_setting.IsBlueLED_AGCEnabled.ToString())
                                                           )),
                                                    new JProperty("BIA",
                                                    new JObject(
                                                        new JProperty("SampleRate", m_setting.bcmSampleRate[m_setting.BCM_SampleRateIndex].ToString()),
                                                        new JProperty("DFT", m_setting.BCM_DFTIndex.ToString()),
                                                        new JProperty("Algo_Status", m_setting.isBCMAlgoChecked.ToString()),
                                                        new JProperty("Age", m_setting.Age.ToString()),
                                                        new JProperty("Height", m_setting.Height_CM.ToString()),
                                                        new JProperty("Weight", m_setting.Weight.ToString()),
                                                        new JProperty("Range_Sweep", m_setting.IsRangeSweepChecked.ToString()),
                                                        new JProperty("Start_Frequency", m_setting.StartFreq.ToString()),
                                                        new JProperty("Stop_Frequency", m_setting.StopFreq.ToString()),
                                                        new JProperty("Sweep_Points", m_setting.SweepPoint.ToString()),
                                                        new JProperty("Sweep_Log", m_setting.SweepLog.ToString()),
                                                        new JProperty("Sweep_Index", m_setting.SweepIndex.ToString()),
                                                        new JProperty("Fixed_Sweep", m_setting.IsFixedSweepChecked.ToString()),
                                                        new JProperty("Fixed_Frequency", m_setting.FixedFreq.ToString()),
                                                        new JProperty("DAC_Voltage", m_setting.DacVolt.ToString()),
                                                        new JProperty("Edit_Coefficient", m_setting.IsEditConfig.ToString()),
                                                        new JProperty("Coefficient0", m_setting.Coeff0.ToString()),
                                                        new JProperty("Coefficient1", m_setting.Coeff1.ToString()),
                                                        new JProperty("Coefficient2", m_setting.Coeff2.ToString()),
                                                        new JProperty("Coefficient3", m_setting.Coeff3.ToString()),
                                                        new JProperty("Coefficient4", m_setting.Coeff4.ToString()),
                                                        new JProperty("Coefficient5", m_setting.Coeff5.ToString()),
                                                        new JProperty("Coefficient6", m_setting.Coeff6.ToString()),
                                                        new JProperty("Coefficient7", m_setting.Coeff7.ToString())
                                                           ))
                                                    )));
                
                status = o1.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        #endregion
    }
}

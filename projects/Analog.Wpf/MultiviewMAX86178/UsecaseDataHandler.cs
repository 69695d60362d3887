/*
 * Buffers sensor stream batches in static concurrent queues, which the Enqueue methods fill.
 * Background polling loops drain those queues, draw each batch on a view from
 * MultiView.dict_Views, and push formatted readings such as heart rate, SpO2 or temperature
 * through string callbacks. startingDataPlotterThread launches one loop per group of active apps,
 * and each loop runs until GetAppState returns Closed, so the state delegates must be assigned and
 * the state moved out of Closed before the loops start. OnClickStart clears queues, starts the
 * views and sends START; OnClickStop stops the views, sends STOP, sets Closed to end the loops,
 * and then clears queues and closes view files. Every device command goes through SendViewCommand
 * to the MultiviewSpO2DataHandler set by Set_MultimodeDataHandlerInst.
 */
using MultiviewMAX86178.Algo;
using MultiviewMAX86178.ApplicationFeatures.BIOZ;
using MultiviewMAX86178.ApplicationFeatures.ECG;
using LowTouchSpO2;
using MultiviewMAX86178.Model;
using MultiviewMAX86178.Util;
using Analog.NetworkTransferClass;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using DataHandler.Util;
using MultiviewMAX86178.Logging;
using DataClass;
using LCFGConfiguration;
using System.Collections.Concurrent;
using MVVM_Framework;
using DataHandler.MultiViewSpO2;
using MultiviewMAX86178.ViewModel;
using MultiviewMAX86178.UserControls;
using System.Runtime.CompilerServices;
using Analog.Generic;
using DCBAccess;
using static MultiviewMAX86178.UserControls.BIOZ.BIOZ.BIOZ_ViewModel;

namespace MultiviewMAX86178
{
    public class UsecaseDataHandler
    {
        /// <summary>
        /// Twelve consecutive stream addresses, 0xB000 through 0xB00B. GetSlot maps them in order
        /// to SLOT_A through SLOT_L, so adding a stream means adding a constant here and a case
        /// there.
        /// </summary>
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1 = 0xB000;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2 = 0xB001;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3 = 0xB002;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4 = 0xB003;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5 = 0xB004;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6 = 0xB005;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7 = 0xB006;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8 = 0xB007;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9 = 0xB008;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10 = 0xB009;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11 = 0xB00A;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12 = 0xB00B;

        private const int PPG_PSM_ID = 0xA001;
        private const int SPO2_PSM_ID = 0xA002;

        /* multiview app names */
        public const string str_ADPD = "PPGMAX86178";
        /// <summary>
        /// These are the strings stored in lst_active_app and tested by every plotter loop.
        /// GetAppNameEnum matches them by substring, and str_ADPD ("PPGMAX86178") contains str_PPG,
        /// so any reordering of those tests must keep str_ADPD first.
        /// </summary>
        public const string str_ADXL = "ADXL367";
        public const string str_HRM = "HRM";
        public const string str_SPO2 = "SpO2";
        public const string str_PPG = "PPG";
        public const string str_ECG = "ECG";
        public const string str_EDA = "EDA";
        public const string str_BIOZ = "BIOZ";
        public const string str_TEMP = "TEMP";
        public const string str_SQI = "SQI";
        public const string str_ALGO = "ALGO";
        public const string str_RR = "RR";
        public const string str_PR = "PR";
        public const string str_SWO2 = "SWO2";
        public const string str_AMA = "AMA";

        /// <summary>
        /// The queues are static, so every instance of this class shares them. Each entry is one
        /// whole batch, the List passed to one Enqueue call. DataPlotterTaskADPD drains
        /// slotDataQueue, together with hrm_Queue, spo2_Queue, rr_Queue and pr_Queue.
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentQueue<List<object>> slotDataQueue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// Drained by DataPlotterTaskADXL, or by DataPlotterTaskAMA when ADXL367 is not in
        /// MultiView.activeAppList, so only one loop takes each motion batch.
        /// </summary>
        public static ConcurrentQueue<List<object>> adxl_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> ama_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// sh_ecg_Queue and sh_bioz_Queue feed the SH_ECG and SH_BIOZ loops, which are the ones
        /// startingDataPlotterThread launches for ECG and BIOZ. The separate bioz_Queue is drained
        /// only by DataPlotterTaskBIOZ.
        /// </summary>
        public static ConcurrentQueue<List<object>> sh_ecg_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> sh_bioz_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> ppg_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> eda_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> bioz_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// Both DataPlotterTaskADPD and DataPlotterTaskHRM dequeue from this queue. If both are
        /// running, each batch goes to whichever loop dequeues it first, and the other loop never
        /// sees it.
        /// </summary>
        public static ConcurrentQueue<List<object>> hrm_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// Shared in the same way by DataPlotterTaskADPD and DataPlotterTaskSPO2. The two loops
        /// read different fields for the readout: spo2ptr divided by 10 in the first, spo2 as is in
        /// the second.
        /// </summary>
        public static ConcurrentQueue<List<object>> spo2_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// Drained by DataPlotterTaskTEMP, which only updates the temperature readout and draws
        /// nothing.
        /// </summary>
        public static ConcurrentQueue<List<object>> max30208_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> rr_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> pr_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// OnClickStop empties temp_Queue, but OnClickStart does not.
        /// </summary>
        public static ConcurrentQueue<List<object>> temp_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> pedometer_Queue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> sqi_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// Unlike the other static queues, each entry here is a single SWO2StreamData rather than a
        /// batch list.
        /// </summary>
        public static ConcurrentQueue<SWO2StreamData> swo2_Queue = new ConcurrentQueue<SWO2StreamData>();
        /// <summary>
        /// Zero here means "no earlier timestamp yet". OnClickStop resets both values to zero, so
        /// the first SQI packet of a new session never causes a sleep.
        /// </summary>
        private static double Previous_TS_Temp = 0;
        private static double Previous_TS_SQI = 0;
        private static readonly EventWaitHandle WaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// These info queues belong to the instance, not the class. ppg_info_Queue feeds
        /// DataPlotterTaskPPG_HR. OnClickStop and OnStopRespReceived empty both queues.
        /// </summary>
        private ConcurrentQueue<Spo2_DebugStream> Spo2_info_Queue = new ConcurrentQueue<Spo2_DebugStream>();
        private ConcurrentQueue<PPG_DebugStream> ppg_info_Queue = new ConcurrentQueue<PPG_DebugStream>();

        public bool isStartResponseReceived;
        /// <summary>
        /// OnClickStop and OnStopRespReceived both reset this flag to false.
        /// </summary>
        public bool isStopResponseReceived;
        public int SysFreq;

        /// <summary>
        /// Singletons are captured when the object is constructed. OnClickDCB, OnClickConfig and
        /// OnClickLowTouch read Instance again before use, so each uses the current singleton at
        /// click time.
        /// </summary>
        public DcbManager dcb_Viewmodel = DcbManager.Instance;
        public LowTouchConfig m_lt = LowTouchConfig.Instance;  //refer lowtouch project for reference
        public DCBAccessWindow m_dcb = DCBAccessWindow.Instance;
        public LowTouchViewModelSpO2 lt_ViewModel = LowTouchViewModelSpO2.Instance;
        private SettingModel m_setting = SettingModel.Instance;
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        LogManager logManager = LogManager.Instance;
        public HighLevelConfiguration lcfgConfig = HighLevelConfiguration.Instance;

        /// <summary>
        /// Holds str_ constants naming the apps whose data should be shown. A loop that dequeues a
        /// batch for an app not in this list drops that batch.
        /// </summary>
        public IList<string> lst_active_app = new List<string>();

        public IList<PSMInfo> lst_PSMInfo { get; set; }
        public Dictionary<uint, byte> dec_PSM = new Dictionary<uint, byte>();

        /// <summary>
        /// Every plotter loop and OnClickStart call GetAppState without a null check, so both
        /// delegates must be assigned first. A missing delegate throws inside the try blocks, and
        /// the loops end at once.
        /// </summary>
        public Func<AppState> GetAppState;
        public Action<AppState> SetAppState;
        // Temperature update callback
        public Action<List<TempStreamData>> UpdateTempCallback;
        /// <summary>
        /// Receives the SQI value formatted with three decimals, for example 0.25 as "0.250".
        /// </summary>
        public Action<string> UpdateSQICallback;

        // Pedometer callback
        public Action<string> UpdatePedometerCallback;
        /// <summary>
        /// These callbacks are invoked on the plotter loop threads started with Task.Run, not on
        /// the UI thread. Subscribers that touch WPF controls must marshal to the dispatcher
        /// themselves.
        /// </summary>
        public Action<string> UpdateHRCallback;
        public Action<string> UpdateSPO2Callback;
        public Action<string> UpdateTEMPCallback;

        public Action<string> UpdateRRCallback;
        public Action<string> UpdatePRCallback;

        public Action<string> UpdateRRConfCallback;
        /// <summary>
        /// The command sink used by SendViewCommand. While it is null, commands are silently not
        /// sent.
        /// </summary>
        private MultiviewSpO2DataHandler _multiviewDataHandler;
        private Thread dataPlotter_Thread;
        private Thread simulationThread;
        public enum CL_LFOSC_ENUM
        {
            LF_1MHZ = 1000000,
            LF_32KHZ = 32000
        };
        /// <summary>
        /// API to initialize the data type
        /// </summary>
        public UsecaseDataHandler(MultiView _multiviewInst)
        {

        }

        /// <summary>
        /// The setter only stores the handler. Unlike Set_MultimodeDataHandlerInst, it does not
        /// pass the handler on to the settings, LowTouch and DCB view models.
        /// </summary>
        public MultiviewSpO2DataHandler MV_DataHandlerInst
        {
            get { return _multiviewDataHandler; }
            set { _multiviewDataHandler = value; }
        }

        /// <summary>
        /// Stores the handler and then hands it to the SettingModel (which also gets this object),
        /// the LowTouch view model and the DCB manager, so all of them send through the same
        /// handler.
        /// </summary>
        public void Set_MultimodeDataHandlerInst(MultiviewSpO2DataHandler _dataHandlerMultimode)
        {
            _multiviewDataHandler = _dataHandlerMultimode;
            m_setting.SetDependencyInstances(this, _multiviewDataHandler);
            lt_ViewModel.SetDependencyInstances(_multiviewDataHandler);
            dcb_Viewmodel.SetDependencyInstances(_multiviewDataHandler);
        }

        /// <summary>
        /// Keeps the caller's list reference, so later changes the caller makes to that list are
        /// visible through lst_PSMInfo.
        /// </summary>
        public void SetPSMInfoList(IList<PSMInfo> _lst_PSMInfo)
        {
            lst_PSMInfo = _lst_PSMInfo;
        }

        /// <summary>
        /// add or remove app name from the curresntly active list
        /// </summary>
        /// <param name="app_Name"></param>
        /// <param name="list_operation"></param>
        public void UpdateActive_PSM_ID(string app_Name, LIST_TASK list_operation)
        {
            try
            {
                // ADD ignores a name that is already present and REMOVE ignores one that is
                // absent, so the list never holds duplicates. Any other LIST_TASK value leaves the
                // list unchanged.
                if (list_operation == LIST_TASK.ADD)
                {
                    if (!lst_active_app.Contains(app_Name))
                        lst_active_app.Add(app_Name);
                }
                else if (list_operation == LIST_TASK.REMOVE)
                {
                    if (lst_active_app.Contains(app_Name))
                        lst_active_app.Remove(app_Name);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateActive_PSM_ID API = " + ex?.ToString());
            }

        }


        #region ---------------EnqueueFunctions----------------

        public void EnqueueADPD4x00Data(List<object> lstSlotData)
        {
            try
            {
                // A null batch is ignored. The queue has no size limit, so batches build up if no
                // loop drains them.
                if (lstSlotData != null)
                {
                    slotDataQueue.Enqueue(lstSlotData);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex?.ToString());
            }
        }
        public void EnqueuePPG_Data(List<object> lstPPG_Data)
        {
            try
            {
                // Drained by DataPlotterTaskPPG, which startingDataPlotterThread does not launch.
                if (lstPPG_Data != null)
                {
                    ppg_Queue.Enqueue(lstPPG_Data);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueuePPG_Data API = " + ex?.ToString());
            }
        }
        public void EnqueueEDA_Data(List<object> lstEDA_Data)
        {
            try
            {
                // Drained by DataPlotterTaskEDA, which sleeps 5 ms whenever this queue is empty.
                if (lstEDA_Data != null)
                {
                    eda_Queue.Enqueue(lstEDA_Data);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueueEDA_Data API = " + ex?.ToString());
            }
        }

        public void EnqueueBIOZ_Data(List<object> lstBIOZ_Data)
        {
            try
            {
                // This feeds bioz_Queue, which only DataPlotterTaskBIOZ reads.
                // startingDataPlotterThread launches DataPlotterTask_SH_BIOZ for the BIOZ app.
                if (lstBIOZ_Data != null)
                {
                    bioz_Queue.Enqueue(lstBIOZ_Data);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueueBIOZ_Data API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void EnqueueTemp_Data(List<object> lstTempData)
        {
            try
            {
                // OnClickStop empties this queue at the end of a session.
                if (lstTempData != null)
                {
                    temp_Queue.Enqueue(lstTempData);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueueTempData API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }



        public void EnqueuePedometer_Data(List<object> lstPedometerData)
        {
            try
            {
                // A null list is skipped; otherwise the batch is queued as given.
                if (lstPedometerData != null)
                {
                    pedometer_Queue.Enqueue(lstPedometerData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueuePedometer_Data API = " + ex?.ToString());
            }
        }
        public void EnqueueSQI_Data(List<object> lstSQIData)
        {
            try
            {
                // Consumed by DataPlotterTaskSQI, which leaves batches queued while SWO2 is an
                // active app.
                if (lstSQIData != null)
                {
                    sqi_Queue.Enqueue(lstSQIData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueueTempData API = " + ex?.ToString());
            }
        }

        public void EnqueueSWO2_Data(IList<SWO2StreamData> lstSWO2_Data)
        {
            try
            {
                // Only the first element of the list is queued, and the rest are dropped. An empty
                // list throws ArgumentOutOfRangeException, which is caught and logged.
                int index = 0;
                if (lstSWO2_Data != null)
                {
                    swo2_Queue.Enqueue(lstSWO2_Data[index]);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueueTempData API = " + ex?.ToString());
            }
        }

        public void EnqueuePPG_Info(IList<PPG_DebugStream> ppgDebugStream)
        {
            // Only element 0 is queued. A null or empty argument throws inside the try block and
            // is only logged.
            int index = 0;
            try
            {
                if (ppg_info_Queue != null)
                {
                    ppg_info_Queue.Enqueue(ppgDebugStream[index]);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueuePPG_Info API = " + ex?.ToString());
            }
        }

        public void EnqueueSpo2_Info(IList<Spo2_DebugStream> Spo2DebugStream)
        {
            // Same pattern as EnqueuePPG_Info: only the first Spo2_DebugStream is kept. The queue
            // is emptied by OnClickStop and OnStopRespReceived.
            int index = 0;
            try
            {
                if (Spo2_info_Queue != null)
                {
                    Spo2_info_Queue.Enqueue(Spo2DebugStream[index]);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueSpo2_Info API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void EnqueueADXL_data(List<object> AdxlStream)
        {
            try
            {
                // Queued for DataPlotterTaskADXL, or for DataPlotterTaskAMA when ADXL367 is not an
                // active app.
                if (adxl_Queue != null)
                {
                    adxl_Queue.Enqueue(AdxlStream);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void EnqueueAMA_data(List<object> AMAStream)
        {
            try
            {
                // Read only by DataPlotterTaskAMA, which draws these batches on the AMA view
                // tagged AppName.AMA.
                if (ama_Queue != null)
                {
                    ama_Queue.Enqueue(AMAStream);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueAMA API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void EnqueueSH_ECG_data(List<object> ShECGStream)
        {
            try
            {
                // Consumed by DataPlotterTask_SH_ECG for the ECG view.
                if (sh_ecg_Queue != null)
                {
                    sh_ecg_Queue.Enqueue(ShECGStream);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + e?.ToString());
                ExceptionPrint.PrintError(e.Message);
            }
        }

        public void EnqueueSH_BIOZ_data(List<object> ShBIOZStream)
        {
            try
            {
                // Consumed by DataPlotterTask_SH_BIOZ for the BIOZ view.
                if (sh_bioz_Queue != null)
                {
                    sh_bioz_Queue.Enqueue(ShBIOZStream);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void EnqueueHRM_data(List<object> HRMStream)
        {
            try
            {
                // Both the ADPD loop and DataPlotterTaskHRM may take from hrm_Queue, as noted on
                // its declaration.
                if (hrm_Queue != null)
                {
                    hrm_Queue.Enqueue(HRMStream);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in EnqueueHRM_data API = " + e?.ToString());
                ExceptionPrint.PrintError(e.Message);
            }
        }

        public void EnqueueRR_data(List<object> RRStream)
        {
            try
            {
                // Read by DataPlotterTaskADPD, which draws respiration data on the ADXL367 view,
                // not the PPG one.
                if (rr_Queue != null)
                {
                    rr_Queue.Enqueue(RRStream);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in EnqueueRR_data API = " + e?.ToString());
                ExceptionPrint.PrintError(e.Message);
            }
        }

        public void EnqueuePR_data(List<object> PRStream)
        {
            try
            {
                // Read by DataPlotterTaskADPD, which also draws these batches on the ADXL367 view.
                if (pr_Queue != null)
                {
                    pr_Queue.Enqueue(PRStream);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueRR_data API = " + ex?.ToString());
            }
        }
        public void EnqueueMAX30208_data(List<object> MAX30208Stream)
        {
            try
            {
                // Read by DataPlotterTaskTEMP for the temperature readout.
                if (max30208_Queue != null)
                {
                    max30208_Queue.Enqueue(MAX30208Stream);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in EnqueueHRM_data API = " + e?.ToString());
                ExceptionPrint.PrintError(e.Message);
            }
        }

        public void EnqueueSPO2_data(List<object> SPO2Stream)
        {
            try
            {
                // Read by DataPlotterTaskADPD or DataPlotterTaskSPO2, whichever dequeues first.
                if (spo2_Queue != null)
                {
                    spo2_Queue.Enqueue(SPO2Stream);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in EnqueueSPO2_data API = " + e?.ToString());
                ExceptionPrint.PrintError(e.Message);
            }
        }


        #endregion

        /// <summary>
        /// Data PLotter thread to Call DataHandling functions if D-Queue has data
        /// </summary>
        public void DataPlotterTaskADPD()
        {
            List<object> ppg_data = null;
            try
            {

                // Each pass checks the five queues in a fixed order and takes at most one batch
                // from each. A burst on one stream therefore cannot starve the others, since every
                // queue gets one batch per pass.
                while (GetAppState() != AppState.Closed)
                {
                    // Looked up on every pass. If PPG_MAX86178 is missing from dict_Views, the
                    // indexer throws, and the catch ends this whole loop.
                    var viewInst = MultiView.dict_Views[GetAppNameEnum(str_ADPD)];
                    if (!slotDataQueue.IsEmpty)
                    {
                        ppg_data = null;
                        // The batch is dequeued before the active-app test, so it is discarded
                        // when PPGMAX86178 is not active.
                        if ((slotDataQueue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_ADPD))
                        {
                            List<MAX86178DataModel> data = ppg_data.Cast<MAX86178DataModel>().ToList();
                            // The whole batch goes to the PPG_MAX86178 view. Heart-rate and SpO2
                            // batches below are drawn on this same view with a different AppName
                            // tag.
                            viewInst.UpdateGraphView(ppg_data, AppName.PPG_MAX86178);
                        }
                    }

                    if (!hrm_Queue.IsEmpty)
                    {
                        ppg_data = null;
                        if ((hrm_Queue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_HRM))
                        {
                            viewInst.UpdateGraphView(ppg_data, AppName.HeartRate);
                            List<Analog.Generic.HRMStreamData> f_buffer = ppg_data.Cast<Analog.Generic.HRMStreamData>().ToList();
                            // Only the first sample of the batch sets the readout, for example hr
                            // 72.5 becomes "72.50". An empty batch throws on f_buffer[0], and the
                            // catch ends the loop.
                            if (viewInst.APP_STATE != ViewCommand.PAUSE)
                                UpdateHRCallback?.Invoke(f_buffer[0].hr.ToString("F2"));
                        }
                    }

                    if (!spo2_Queue.IsEmpty)
                    {
                        ppg_data = null;
                        if ((spo2_Queue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_SPO2))
                        {
                            viewInst.UpdateGraphView(ppg_data, AppName.SPO2);
                            List<Analog.Generic.SPO2StreamData> f_buffer = ppg_data.Cast<Analog.Generic.SPO2StreamData>().ToList();
                            // spo2ptr is divided by 10 before formatting, for example 975 becomes
                            // "97.50". The pause test uses the PPG_MAX86178 view's state.
                            if (viewInst.APP_STATE != ViewCommand.PAUSE)
                                UpdateSPO2Callback?.Invoke(((f_buffer[0].spo2ptr) / 10.0).ToString("F2"));
                        }
                    }


                    if (!rr_Queue.IsEmpty)
                    {
                        ppg_data = null;
                        if ((rr_Queue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_RR))
                        {
                            // Respiration and PR batches are drawn on the ADXL367 view. The
                            // readouts below still check the pause state of the PPG_MAX86178 view
                            // held in viewInst.
                            var otherViewInst = MultiView.dict_Views[GetAppNameEnum(str_ADXL)];
                            otherViewInst.UpdateGraphView(ppg_data, AppName.RR);
                            List<RRAlgoStreamData> f_buffer = ppg_data.Cast<RRAlgoStreamData>().ToList();
                            // signalProcessingRr is divided by 100, for example 1625 becomes
                            // "16.25".
                            if (viewInst.APP_STATE != ViewCommand.PAUSE)
                                UpdateRRCallback?.Invoke(((f_buffer[0].signalProcessingRr) / 100.0).ToString("F2"));
                        }
                    }

                    if (!pr_Queue.IsEmpty)
                    {
                        ppg_data = null;
                        if ((pr_Queue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_PR))
                        {
                            var otherViewInst = MultiView.dict_Views[GetAppNameEnum(str_ADXL)];
                            otherViewInst.UpdateGraphView(ppg_data, AppName.PR);
                            List<PRAlgoStreamData> f_buffer = ppg_data.Cast<PRAlgoStreamData>().ToList();
                            // greenHr is scaled the same way, for example 7225 becomes "72.25".
                            if (viewInst.APP_STATE != ViewCommand.PAUSE)
                                UpdatePRCallback?.Invoke(((f_buffer[0].greenHr) / 100.0).ToString("F2"));
                        }
                    }

                    // The loop sleeps 2 ms only when its queues are all empty. While data keeps
                    // arriving, it loops without pausing.
                    if (slotDataQueue.IsEmpty && hrm_Queue.IsEmpty && spo2_Queue.IsEmpty && max30208_Queue.IsEmpty && rr_Queue.IsEmpty && pr_Queue.IsEmpty)
                        Thread.Sleep(2);
                }
                ExceptionPrint.PrintVerbose("Exiting ADPD thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskADPD API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }


        public void DataPlotterTaskADXL()
        {
            List<object> adxl_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    if (!adxl_Queue.IsEmpty)
                    {
                        adxl_data = null;
                        bool adxl_dequeued = adxl_Queue.TryDequeue(out adxl_data);
                        // Keeping the dequeue result lets the same batch go to both the ADXL367
                        // view and the AMA view when both apps are active.
                        if (adxl_dequeued && lst_active_app.Contains(str_ADXL))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_ADXL)];
                            viewInst.UpdateGraphView(adxl_data, AppName.ADXL367);
                        }
                        if (adxl_dequeued && lst_active_app.Contains(str_AMA))
                        {
                            var amaViewInst = MultiView.dict_Views[GetAppNameEnum(str_AMA)];
                            // The AMA view receives the raw motion batch tagged ADXL367, so it can
                            // tell it apart from AMA results tagged AppName.AMA.
                            amaViewInst.UpdateGraphView(adxl_data, AppName.ADXL367);
                        }
                    }

                    // Count is checked again after the dequeue, so the loop sleeps only once the
                    // queue has been drained.
                    if (adxl_Queue.Count == 0)
                        Thread.Sleep(2);
                }
                ExceptionPrint.PrintVerbose("Exiting ADXL thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskADXL API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        /// <summary>
        /// Also dequeues adxl_Queue, unless DataPlotterTaskADXL runs at the same time, in which
        /// case that loop passes the motion samples to this view as well.
        /// </summary>
        public void DataPlotterTaskAMA()
        {
            List<object> adxl_data = null, ama_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    // MultiView.activeAppList, an AppName list, decides ownership here, while
                    // lst_active_app, a string list, decides whether anything is drawn.
                    if (!adxl_Queue.IsEmpty && !MultiView.activeAppList.Contains(AppName.ADXL367))
                    {
                        adxl_data = null;
                        if ((adxl_Queue.TryDequeue(out adxl_data)) && lst_active_app.Contains(str_AMA))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_AMA)];
                            // Motion batches taken here are tagged ADXL367, the same tag
                            // DataPlotterTaskADXL uses when it forwards them to this view.
                            viewInst.UpdateGraphView(adxl_data, AppName.ADXL367);
                        }
                    }
                    if (!ama_Queue.IsEmpty)
                    {
                        ama_data = null;
                        if ((ama_Queue.TryDequeue(out ama_data)) && lst_active_app.Contains(str_AMA))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_AMA)];
                            viewInst.UpdateGraphView(ama_data, AppName.AMA);
                        }
                    }

                    // The loop sleeps only when both of its queues are empty.
                    if (adxl_Queue.Count == 0 && ama_Queue.Count == 0)
                        Thread.Sleep(2);
                }
                ExceptionPrint.PrintVerbose("Exiting AMA thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskAMA API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }
        public void DataPlotterTask_SH_ECG()
        {
            List<object> sh_ecg_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    if (!sh_ecg_Queue.IsEmpty)
                    {
                        sh_ecg_data = null;
                        // The result is kept in status_queue, and the batch is cast to
                        // SH_ECGStreamData before the active-app test. A batch holding other
                        // element types throws InvalidCastException, which ends the loop.
                        bool status_queue = sh_ecg_Queue.TryDequeue(out sh_ecg_data);
                        List<SH_ECGStreamData> data = sh_ecg_data.Cast<SH_ECGStreamData>().ToList();
                        if (status_queue && lst_active_app.Contains(str_ECG))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_ECG)];
                            viewInst.UpdateGraphView(sh_ecg_data, AppName.ECG);
                        }
                    }
                    // Sleeps 2 ms only when the queue is empty after the dequeue.
                    if (sh_ecg_Queue.Count == 0)
                        Thread.Sleep(2);
                }
                ExceptionPrint.PrintVerbose("Exiting ADXL thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskADXL API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void DataPlotterTask_SH_BIOZ()
        {
            List<object> sh_bioz_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    if (!sh_bioz_Queue.IsEmpty)
                    {
                        sh_bioz_data = null;
                        // Same structure as the ECG loop. Batches must hold SH_BIOZStreamData, or
                        // the cast throws and the loop exits.
                        bool status_queue = sh_bioz_Queue.TryDequeue(out sh_bioz_data);
                        List<SH_BIOZStreamData> data = sh_bioz_data.Cast<SH_BIOZStreamData>().ToList();
                        if (status_queue && lst_active_app.Contains(str_BIOZ))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_BIOZ)];
                            viewInst.UpdateGraphView(sh_bioz_data, AppName.BIOZ);
                        }
                    }

                    if (sh_bioz_Queue.Count == 0)
                        Thread.Sleep(2);
                }
                ExceptionPrint.PrintVerbose("Exiting BIOZ thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskBIOZ API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void DataPlotterTaskHRM()
        {
            List<object> hrm_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    // Unlike the loops that re-check Count, this loop sleeps 2 ms only on passes
                    // that found the queue empty.
                    if (!hrm_Queue.IsEmpty)
                    {
                        hrm_data = null;
                        if ((hrm_Queue.TryDequeue(out hrm_data)) && lst_active_app.Contains(str_HRM))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_HRM)];
                            viewInst.UpdateGraphView(hrm_data, AppName.HeartRate);
                            // The readout uses the first sample only, and is skipped while the HRM
                            // view is paused. The graph is still updated during a pause.
                            List<Analog.Generic.HRMStreamData> f_buffer = hrm_data.Cast<Analog.Generic.HRMStreamData>().ToList();
                            if (viewInst.APP_STATE != ViewCommand.PAUSE)
                                UpdateHRCallback?.Invoke(f_buffer[0].hr.ToString("F2"));
                        }
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
                ExceptionPrint.PrintVerbose("Exiting ADXL thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskADXL API = " + ex?.ToString());
            }
        }
        public void DataPlotterTaskEDA()
        {
            List<object> eda_data = null;
            try
            {
                while (GetAppState() != AppState.Closed)
                {
                    if (!eda_Queue.IsEmpty)
                    {
                        eda_data = null;
                        if ((eda_Queue.TryDequeue(out eda_data)) && lst_active_app.Contains(str_EDA))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_EDA)];
                            viewInst.UpdateGraphView(eda_data, AppName.EDA);
                        }
                    }
                    // Sleeps 5 ms, longer than the 2 ms most other loops use.
                    if (eda_Queue.Count == 0)
                        Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskEDA API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }
        public void DataPlotterTaskBIOZ()
        {
            List<object> bioz_data = null;
            try
            {
                while (GetAppState() != AppState.Closed)
                {
                    // An empty queue costs a 50 ms sleep, so a new BIOZ batch can wait up to about
                    // 50 ms before it is drawn.
                    if (!bioz_Queue.IsEmpty)
                    {
                        bioz_data = null;
                        if ((bioz_Queue.TryDequeue(out bioz_data)) && lst_active_app.Contains(str_BIOZ))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_BIOZ)];
                            viewInst.UpdateGraphView(bioz_data, AppName.BIOZ);
                        }
                    }
                    else
                        Thread.Sleep(50);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskBIOZ API = " + ex?.ToString());
            }
        }

        public void DataPlotterTaskSPO2()
        {
            List<object> hrm_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    if (!spo2_Queue.IsEmpty)
                    {
                        hrm_data = null;
                        if ((spo2_Queue.TryDequeue(out hrm_data)) && lst_active_app.Contains(str_SPO2))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_SPO2)];
                            viewInst.UpdateGraphView(hrm_data, AppName.SPO2);
                            List<Analog.Generic.SPO2StreamData> f_buffer = hrm_data.Cast<Analog.Generic.SPO2StreamData>().ToList();

                            // Here the spo2 field is shown as is, with no scaling and no pause
                            // check, unlike the spo2ptr readout in DataPlotterTaskADPD.
                            UpdateSPO2Callback?.Invoke(f_buffer[0].spo2.ToString("F2"));
                        }
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
                ExceptionPrint.PrintVerbose("Exiting ADXL thread");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskADXL API = " + ex?.ToString());
            }
        }

        public void DataPlotterTaskPPG()
        {

            List<object> ppg_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    // The loop draws on the PPG view only and updates no readout.
                    if (!ppg_Queue.IsEmpty)
                    {
                        ppg_data = null;
                        if ((ppg_Queue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_PPG))
                        {
                            var viewInst = MultiView.dict_Views[GetAppNameEnum(str_PPG)];
                            viewInst.UpdateGraphView(ppg_data, AppName.PPG);
                        }
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskPPG API = " + ex?.ToString());
            }
        }

        public void DataPlotterTaskPPG_HR()
        {
            try
            {
                while (GetAppState() != AppState.Closed)
                {
                    if (!ppg_info_Queue.IsEmpty)
                    {
                        // Whether PPG is active picks the consumer. With PPG active, the HR goes
                        // to the PPG view's algo result. Without it, the HR goes to
                        // UpdateHRCallback.
                        if (lst_active_app.Contains(str_PPG))
                        {
                            PPG_DebugStream info_struct;
                            if (ppg_info_Queue.TryDequeue(out info_struct))
                            {
                                var viewInst = MultiView.dict_Views[AppName.PPG];
                                viewInst.UpdateAlgoResult(info_struct.HR);
                            }
                        }
                        else
                        {
                            // The item is removed even when no HR is shown, so this queue does not
                            // grow while PPG is inactive.
                            PPG_DebugStream info_struct;
                            ppg_info_Queue.TryDequeue(out info_struct);
                            double HR = (info_struct.HR);
                            var viewInstSpo2 = MultiView.dict_Views[AppName.ADPD];
                            var viewInstHRM = MultiView.dict_Views[AppName.ADXL];
                            // The readout is sent only when neither the ADPD view nor the ADXL
                            // view is paused.
                            if (viewInstSpo2.APP_STATE != ViewCommand.PAUSE && viewInstHRM.APP_STATE != ViewCommand.PAUSE)
                                UpdateHRCallback?.Invoke(HR.ToString("F2"));
                        }
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskPPG_HR API = " + ex?.ToString());
            }
        }

        public void DataPlotterTaskTEMP()
        {

            List<object> ppg_data = null;
            try
            {

                while (GetAppState() != AppState.Closed)
                {
                    if (!max30208_Queue.IsEmpty)
                    {
                        ppg_data = null;
                        if ((max30208_Queue.TryDequeue(out ppg_data)) && lst_active_app.Contains(str_TEMP))
                        {
                            List<Analog.Generic.MAX30208StreamData> f_buffer = ppg_data.Cast<Analog.Generic.MAX30208StreamData>().ToList();
                            // The pause test here uses the application state from GetAppState, not
                            // a view's APP_STATE. Only the first sample's temp is shown, for
                            // example 36.6 as "36.60".
                            if (GetAppState() != AppState.Paused)
                                UpdateTEMPCallback?.Invoke(f_buffer[0].temp.ToString("F2"));
                        }
                    }
                    else
                        Thread.Sleep(10);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTaskTEMP API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void DataPlotterTaskSQI()
        {

            List<object> ppg_data = null;
            double sleepTime = 0;
            double collectedTS = 0;
            try
            {
                while (GetAppState() != AppState.Closed)
                {
                    if (!sqi_Queue.IsEmpty)
                    {
                        // In the condition below, TryDequeue is reached only when SWO2 is
                        // inactive, so SWO2 sessions leave SQI batches queued. Otherwise a batch
                        // is dequeued, and it is dropped unless SQI or ALGO is active.
                        ppg_data = null;

                        //For redundancy, show only SQI/ALGO info
                        if (!lst_active_app.Contains(str_SWO2) && (sqi_Queue.TryDequeue(out ppg_data)) && ((lst_active_app.Contains(str_SQI)) || (lst_active_app.Contains(str_ALGO))))
                        {
                            List<Analog.Generic.SQIStreamData> f_buffer = ppg_data.Cast<Analog.Generic.SQIStreamData>().ToList();

                            // In simulation mode, the gap between consecutive packet timestamps is
                            // replayed as a sleep, in milliseconds, before the value is shown.
                            // This paces replayed data.
                            if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.SIMULATION_MODE)
                            {
                                // Example: the first packet at 1000 only records its timestamp and
                                // sleeps 0. The next packet at 1040 sets sleepTime to 40 and
                                // sleeps 40 ms.
                                collectedTS = f_buffer[0].timeStamp;
                                if (Previous_TS_SQI == 0)
                                {
                                    Previous_TS_SQI = collectedTS;
                                }
                                else
                                {
                                    sleepTime = collectedTS - Previous_TS_SQI;
                                    Previous_TS_SQI = collectedTS;
                                }
                                // The double difference is truncated to int, so a gap of 12.9
                                // sleeps 12 ms.
                                Thread.Sleep((int)sleepTime);
                            }

                            // The readout uses the SQI view's pause state and the first sample of
                            // the batch, formatted with three decimals.
                            if (MultiView.dict_Views[AppName.SQI].APP_STATE != ViewCommand.PAUSE)
                                UpdateSQICallback?.Invoke(f_buffer[0].data.ToString("F3"));
                        }

                    }
                    else
                    {
                        Thread.Sleep(50);

                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DataPlotterTaskSQI API = " + e?.ToString());
            }
        }
        /// <summary>
        /// to convert the selected application name to application Enum name
        /// </summary>
        /// <param name="app_Name"></param>
        /// <returns>
        /// returns the app name user requested
        /// </returns>
        private AppName GetAppNameEnum(string app_Name)
        {
            // Uses ordinal, case-sensitive substring tests in a fixed order, and the first match
            // wins. "PPGMAX86178" would also match str_PPG, so this test must stay ahead of it.
            if (app_Name.Contains(str_ADPD))
                return AppName.PPG_MAX86178;

            if (app_Name.Contains(str_PPG))
                return AppName.PPG;

            if (app_Name.Contains(str_EDA))
                return AppName.EDA;

            if (app_Name.Contains(str_BIOZ))
                return AppName.BIOZ;

            if (app_Name.Contains(str_ECG))
                return AppName.ECG;

            if (app_Name.Contains(str_SPO2))
                return AppName.SPO2;

            if (app_Name.Contains(str_ADXL))
                return AppName.ADXL367;

            if (app_Name.Contains(str_HRM))
                return AppName.HeartRate;

            if (app_Name.Contains(str_TEMP))
                return AppName.TEMP;

            if (app_Name.Contains(str_PR))
                return AppName.PR;

            if (app_Name.Contains(str_SWO2))
                return AppName.SWO2;
            if (app_Name.Contains(str_AMA))
                return AppName.AMA;

            // Strings with no match fall through to NONE, for example str_SQI, str_RR or str_ALGO.
            // Indexing dict_Views with NONE then throws unless that key exists.
            return AppName.NONE;
        }

        public SlotType GetSlot(int SLot_UID)
        {

            // The int argument is compared against the ushort constants, so only 0xB000 to 0xB00B
            // produce a real slot.
            switch (SLot_UID)
            {

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1:
                    return SlotType.SLOT_A;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2:
                    return SlotType.SLOT_B;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3:
                    return SlotType.SLOT_C;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4:
                    return SlotType.SLOT_D;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5:
                    return SlotType.SLOT_E;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6:
                    return SlotType.SLOT_F;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7:
                    return SlotType.SLOT_G;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8:
                    return SlotType.SLOT_H;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9:
                    return SlotType.SLOT_I;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10:
                    return SlotType.SLOT_J;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11:
                    return SlotType.SLOT_K;

                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12:
                    return SlotType.SLOT_L;

                // Any other value, including a negative one or 0xB00C, gives SLOT_INVALID rather
                // than throwing.
                default:
                    return SlotType.SLOT_INVALID;
            }
        }
        public void OnClickStart()
        {
            try
            {
                // A start is accepted only from Closed or Idle. The state is then set to Idle, not
                // Closed, so loops started afterwards by startingDataPlotterThread keep running.
                if (GetAppState() == AppState.Closed || GetAppState() == AppState.Idle)
                {
                    SetAppState(AppState.Idle);
                    m_setting.e_viewState = AppState.Idle;
                    // Leftover batches from the previous session are drained first, so old data is
                    // not drawn as new. ppg_Queue, temp_Queue, sqi_Queue, pedometer_Queue,
                    // swo2_Queue and the info queues are not drained here.
                    if (slotDataQueue.Count > 0)
                        EmptyQueueValues(slotDataQueue);
                    if (adxl_Queue.Count > 0)
                        EmptyQueueValues(adxl_Queue);
                    if (ama_Queue.Count > 0)
                        EmptyQueueValues(ama_Queue);
                    if (sh_ecg_Queue.Count > 0)
                        EmptyQueueValues(sh_ecg_Queue);
                    if (sh_bioz_Queue.Count > 0)
                        EmptyQueueValues(sh_bioz_Queue);

                    if (rr_Queue.Count > 0)
                        EmptyQueueValues(rr_Queue);
                    if (pr_Queue.Count > 0)
                        EmptyQueueValues(pr_Queue);
                    if (spo2_Queue.Count > 0)
                        EmptyQueueValues(spo2_Queue);
                    if (hrm_Queue.Count > 0)
                        EmptyQueueValues(hrm_Queue);
                    if (max30208_Queue.Count > 0)
                        EmptyQueueValues(max30208_Queue);
                    if (eda_Queue.Count > 0)
                        EmptyQueueValues(eda_Queue);
                    if (bioz_Queue.Count > 0)
                        EmptyQueueValues(bioz_Queue);

                    // SPO2 and HeartRate are skipped because their data is drawn on the
                    // PPG_MAX86178 view, which is started in its own turn.
                    foreach (AppName app in MultiView.activeAppList)
                    {
                        var viewInst = MultiView.dict_Views[app];
                        if (app != AppName.SPO2 && app != AppName.HeartRate)
                            viewInst.OnStart();
                    }
                    // START is sent after the views' OnStart calls, so the views are ready before
                    // the device begins streaming.
                    SendViewCommand(ViewCommand.START, MultiView.dict_activeApps_multiview);
                    // If reopening the app again set the local state to START so that old streaming data does not come and crash the app
                    foreach (AppName app in MultiView.activeAppList)
                    {
                        var viewInst = MultiView.dict_Views[app];

                        viewInst.APP_STATE = ViewCommand.START;
                        // A file is opened only for views that plot their own stream. Readout-only
                        // apps and apps drawn on another view are left out. The view's control
                        // type name is passed as the file identifier.
                        if (app != AppName.TEMP && app != AppName.SQI && app != AppName.HeartRate && app != AppName.SPO2 && app != AppName.RR && app != AppName.PR)
                            viewInst.OpenFile(viewInst.UC_View.GetType().ToString());

                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStart API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }

        }

        public void ODRCalculation(bool status)
        {
            try
            {
                // Passes the same flag to every active view. Each view does its own rate
                // calculation.
                foreach (AppName app in MultiView.activeAppList)
                {
                    var viewInst = MultiView.dict_Views[app];
                    viewInst.ODRCalculation(status);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Exception in ODRCalculation : " + e.Message);
                ExceptionPrint.PrintError(e.Message);
            }
        }
        /// <summary>
        /// Starts the Data plotter thread
        /// </summary>
        public void startingDataPlotterThread()
        {
            try
            {
                // These flags make sure each group gets at most one loop, even when several apps
                // in the group are active.
                bool ADPD_Thread = false, ADXL_Thread = false, SH_ECG_Thread = false, SH_BIOZ_Thread = false, AMA_Thread = false;
                bool TEMP_Thread = false;
                foreach (AppName app in MultiView.activeAppList)
                {
                    // PPG_MAX86178, SPO2, HeartRate, RR and PR all share DataPlotterTaskADPD,
                    // because that loop drains all five of their queues.
                    if (app == AppName.PPG_MAX86178 || app == AppName.SPO2 || app == AppName.HeartRate || app == AppName.RR || app == AppName.PR)
                    {
                        if (ADPD_Thread == false)
                        {
                            // Dispatcher.Invoke runs the lambda on the UI thread, and that lambda
                            // only queues the loop on the thread pool. The call returns as soon as
                            // the task is scheduled.
                            Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTaskADPD()));
                        }
                        ADPD_Thread = true;
                    }
                    else if (app == AppName.ADXL367)
                    {
                        if (ADXL_Thread == false)
                        {
                            Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTaskADXL()));
                        }
                        ADXL_Thread = true;
                    }
                    else if (app == AppName.AMA)
                    {
                        if (AMA_Thread == false)
                        {
                            Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTaskAMA()));
                        }
                        AMA_Thread = true;
                    }
                    else if (app == AppName.ECG)
                    {
                        if (SH_ECG_Thread == false)
                        {
                            Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTask_SH_ECG()));
                        }
                        SH_ECG_Thread = true;
                    }
                    else if (app == AppName.BIOZ)
                    {
                        if (SH_BIOZ_Thread == false)
                        {
                            Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTask_SH_BIOZ()));
                        }
                        SH_BIOZ_Thread = true;
                    }
                    else if (app == AppName.EDA)
                    {
                        // EDA has no guard flag, so each EDA entry in activeAppList starts its own
                        // loop. Apps with no branch here, such as SQI, start no loop and only get
                        // the log line.
                        Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTaskEDA()));
                    }
                    else if (app == AppName.TEMP)
                    {
                        if (TEMP_Thread == false)
                        {
                            Application.Current.Dispatcher.Invoke(() => Task.Run(() => DataPlotterTaskTEMP()));
                        }
                        TEMP_Thread = true;
                    }
                    Console.WriteLine(Enum.GetName(typeof(AppName), app) + " plotter task Started");
                }

                // The PPG_HR loop is started on every call, whatever apps are active.
                Task.Run(() => DataPlotterTaskPPG_HR());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
        }
        public void OnClickStop()
        {
            try
            {
                // The stop steps run only from a non-Closed state, so a second stop does nothing.
                if (GetAppState() != AppState.Closed)
                {
                    // Views are stopped before STOP is sent to the device.
                    foreach (AppName app in MultiView.activeAppList)
                    {
                        var viewInst = MultiView.dict_Views[app];
                        viewInst.OnStop();
                    }
                    SendViewCommand(ViewCommand.STOP, MultiView.dict_activeApps_multiview);

                    // The state is still not Closed during this 5 s wait, so the running loops can
                    // keep drawing data that is already queued.
                    if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.INTEGRATION_MODE) // for integration mode enable the delay so that plotter is plotting all the data
                    {
                        Console.WriteLine("waiting for plotter to plot all the data in buffer in IntegrationMode");
                        Thread.Sleep(5000);
                    }
                    // Setting Closed is what ends every plotter loop: each exits at its next while
                    // check. The loops are never joined, so one may still finish a batch after
                    // this line.
                    SetAppState(AppState.Closed);
                    Console.WriteLine("Stopping data plotter thread");
                    // This call only logs each active app. In simulation mode it also aborts
                    // simulationThread.
                    Stop_DataPlotterThread();
                    // Only slotDataQueue and the four queues emptied below are cleared here. The
                    // other stream queues are drained by the next OnClickStart.
                    EmptyQueueValues(slotDataQueue);
                    AppName tmp_appName = AppName.NONE;
                    // Apps without their own view are redirected: SPO2 and HeartRate to the
                    // PPG_MAX86178 view, RR and PR to the ADXL367 view. That view may then be
                    // reset and closed more than once.
                    foreach (AppName app in MultiView.activeAppList)
                    {
                        tmp_appName = app;
                        if (app == AppName.SPO2 || app == AppName.HeartRate)
                            tmp_appName = AppName.PPG_MAX86178;
                        if (app == AppName.RR || app == AppName.PR)
                            tmp_appName = AppName.ADXL367;
                        var viewInst = MultiView.dict_Views[tmp_appName];
                        viewInst.APP_STATE = ViewCommand.STOP;
                        viewInst.ResetParams();
                        viewInst.FileClose();
                    }
                    // These queues are cleared after the loops are told to stop, so a loop that is
                    // finishing cannot leave stale items behind for the next session.
                    this.EmptyQueueValues(ppg_info_Queue);
                    this.EmptyQueueValues(Spo2_info_Queue);
                    this.EmptyQueueValues(temp_Queue);
                    this.EmptyQueueValues(sqi_Queue);
                    this.isStopResponseReceived = false;
                    // Zero marks "no previous timestamp", so the next session's first SQI packet
                    // causes no replay sleep.
                    Previous_TS_Temp = 0;
                    Previous_TS_SQI = 0;
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void ClearGraph()
        {
            try
            {
                {
                    AppName tempAppname = AppName.NONE;
                    // Uses the same app-to-view redirection as OnClickStop, but only resets graph
                    // parameters. State and files are left alone.
                    foreach (AppName app in MultiView.activeAppList)
                    {
                        tempAppname = app;
                        if (app == AppName.SPO2 || app == AppName.HeartRate)
                            tempAppname = AppName.PPG_MAX86178;
                        if (app == AppName.RR || app == AppName.PR)
                            tempAppname = AppName.ADXL367;
                        var viewInst = MultiView.dict_Views[tempAppname];
                        viewInst.ResetParams();
                    }
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        private void OnStopRespReceived()
        {
            // Clears the info queues and the stop flag in the same way as the end of OnClickStop.
            this.EmptyQueueValues(ppg_info_Queue);
            this.EmptyQueueValues(Spo2_info_Queue);
            this.isStopResponseReceived = false;
            // Setting OverrideCursor to null restores the normal cursor for the whole WPF
            // application.
            Mouse.OverrideCursor = null;
        }

        public void Stop_DataPlotterThread()
        {
            try
            {
                // This only logs. The plotter loops end through the Closed state, not through this
                // method.
                foreach (AppName app in MultiView.activeAppList)
                {
                    Console.WriteLine(Enum.GetName(typeof(AppName), app) + " plotter task Stopped");
                }
                // Only simulationThread is stopped here, and only in simulation mode.
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.SIMULATION_MODE)
                {
                    StopPlotterThread(simulationThread);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ThreadStop API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void StopPlotterThread(Thread thread)
        {
            try
            {
                if (thread != null)
                {
                    // The thread is aborted first, and then the method waits up to 600 ms for it
                    // to finish. If it has not ended by then, the method returns anyway.
                    thread.Abort();
                    if (thread.IsAlive)
                        thread.Join(600);
                    // This clears only the local parameter. The caller's field keeps its
                    // reference.
                    thread = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ThreadStop API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void DoClockCalibration()
        {
            try
            {
                // The command takes no parameters, so null is passed.
                SendViewCommand(ViewCommand.COMMAND_CLOCK_CAL, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex?.ToString());
            }
        }

        public void OnClickPause()
        {

            try
            {
                // Only the views are told to pause. The plotter loops keep dequeuing and drawing,
                // and they skip the readout callbacks by checking each view's APP_STATE.
                foreach (AppName app in MultiView.activeAppList)
                {
                    var viewInst = MultiView.dict_Views[app];
                    viewInst.OnPause();
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex?.ToString());
            }
        }
        public void OnClickLog(bool isLogON)
        {
            try
            {

                // The flash logging change goes to the log manager first, then to every active
                // view.
                logManager.OnNandFlashLogging((isLogON));
                foreach (AppName app in MultiView.activeAppList)
                {
                    var viewInst = MultiView.dict_Views[app];
                    if (isLogON) viewInst.OnFlashLogStart();
                    else viewInst.OnFlashLogStop();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnClickViewLog(bool isLogON)
        {
            try
            {
                // Sends the log download request with no parameters. The isLogON argument is not
                // passed on.
                SendViewCommand(ViewCommand.COMMAND_DOWNLOAD_MAX86178_LOG, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnClickDCB()
        {
            try
            {
                // The singleton is read again so that the current instance is the one shown.
                m_dcb = DCBAccessWindow.Instance;
                m_dcb.set_applicationText();
                // ShowDialog is modal, so this call blocks the calling UI thread until the DCB
                // window is closed.
                m_dcb.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnClickDCB API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnClickConfig()
        {
            try
            {
                lcfgConfig = HighLevelConfiguration.Instance;
                // Show is non-modal, and Activate brings an already open window to the front. Then
                // the mediator broadcasts that the window has opened.
                lcfgConfig.Show();
                lcfgConfig.Activate();
                Mediator.Notify("LCFGHighlevelWindowOpened", "");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickConfig API = " + ex?.ToString());
                ExceptionPrint.PrintError(ex.Message);
            }
            
        }


        public void OnClickLowTouch()
        {
            try
            {
                // The write callback is attached to the view model of the m_lt held before m_lt is
                // refreshed from Instance.
                m_lt.lt_ViewModel.LowtouchWriteCallback = Write_LT_Commands;
                m_lt = LowTouchConfig.Instance;
                m_lt.RaiseAlert();
                // The dialog opens only when both flags are set. is_user0_config_proceeded is
                // cleared before showing, so the next click needs it set again.
                if (m_lt.lt_ViewModel.is_trigger_selection_success && m_lt.lt_ViewModel.is_user0_config_proceeded)
                {
                    m_lt.lt_ViewModel.is_user0_config_proceeded = false;
                    m_lt.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnClickDCB API = " + ex?.ToString());
            }
        }
        /// <summary>
        /// API to write the LowTouch commands into txt file 
        /// </summary>

        public void Write_LT_Commands(bool is_mode3)
        {
            // This method is the LowtouchWriteCallback assigned in OnClickLowTouch. It passes the
            // mode flag to the log manager, which writes the commands.
            logManager.Create_LT_Commands(is_mode3);
        }

        public void OnWindowClosing()
        {
            try
            {
                // Stopping first ends the loops and sends STOP before the shutdown command goes
                // out.
                OnClickStop();
                SendViewCommand(ViewCommand.SHUTDOWN_SYSTEM, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in OnWindowClosing API = " + ex?.ToString());
            }
        }

        public void SendViewCommand(ViewCommand e_cmdReq, Object obj_params = null)
        {
            // Wraps the command and its optional parameters in a CommandRequest, the one object
            // form the handler's parser accepts.
            Object pReq = new CommandRequest(e_cmdReq, obj_params);
            if (MV_DataHandlerInst != null)
            {
                // The view model is marked ON_GOING before parsing, so a busy state is set before
                // the request is handled.
                MV_DataHandlerInst.SetMultiView_ViewModelState(OPERATION_STATE.ON_GOING);
                MV_DataHandlerInst.MultiviewSpO2RequestParser(pReq);
            }
        }
        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            // Removes items until the queue is seen empty. Items enqueued by other threads during
            // the loop are removed too.
            while (!queue.IsEmpty)
            {
                T data;
                queue.TryDequeue(out data);
            }
        }

        public static float FIXED16Q4_TO_FLOAT(int x)
        {
            // Treats x as a fixed-point value with four fractional bits, so it is divided by 16.
            // For example 40 becomes 2.5, and -8 becomes -0.5.
            return ((float)x) / 16f;
        }
    }
}

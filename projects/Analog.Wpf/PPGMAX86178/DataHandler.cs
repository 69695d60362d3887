/*
 * Connects a MAX86178 data handler to the WPF view. Device callbacks push PPG slot lists,
 * accelerometer lists and other stream packets into concurrent queues. While e_appState is Start,
 * a background plotter thread drains the slot and accelerometer queues and hands each list to
 * UpdateGraphView_CallBack. Start and stop clicks set the state, clear the PPG queues and send a
 * CommandRequest to the handler attached by Set_PPGDataHandlerInst; the plotter thread itself is
 * created only by OnPSMStartSuccess. The config, DCB and log buttons open shared singleton windows
 * or forward to the log manager.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using Analog.Generic;
using DataHandler.MAX86178;
using HighlevelMAX86178;
using DataHandler.Util;
using PPGMAX86178.Logging;
using PPGMAX86178.Model;

namespace PPGMAX86178
{
    public class DataHandler
    {

        /// <summary>
        /// Makes the PPG PSM ID the only entry in lst_active_PSM_ID, so OnClickStop sends a
        /// one-element list with the stop command.
        /// </summary>
        public DataHandler()
        {
            //Initializing PPG PSM ID
            lst_active_PSM_ID.Add(PPG_PSM_ID);
        }

       
        public bool isStartResponseReceived = false;
        /// <summary>
        /// Cleared after each stop request and on each stop response.
        /// </summary>
        public bool isStopResponseReceived = false;

        /// <summary>
        /// Invoked on the plotter thread, not the UI thread, with one dequeued list and the tag
        /// MAXIM_HRM for slot data or ADXL for accelerometer data; handlers that touch WPF controls
        /// have to marshal to the dispatcher.
        /// </summary>
        public Action<List<object>, AppName> UpdateGraphView_CallBack;
        public Action<Object> UpdateAlgoResult_Callback;
        /// <summary>
        /// The twelve stream constants are consecutive values that GetSlot maps, in order, to SLOTA
        /// through SLOTL.
        /// </summary>
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1 = 45056; //0xB000;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2 = 45057; //0xB001;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3 = 45058; //0xB002;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4 = 45059; //0xB003;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5 = 45060; //0xB004;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6 = 45061; //0xB005;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7 = 45062; //0xB006;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8 = 45063; //0xB007;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9 = 45064; //0xB008;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10 = 45065; //0xB009;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11 = 45066; //0xB00A;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12 = 45067; //0xB00B;
        /// <summary>
        /// Static, so every DataHandler instance shares this queue; EnqueueADXL_data fills it and
        /// the plotter thread drains it.
        /// </summary>
        public static ConcurrentQueue<List<object>> adxl_Queue = new ConcurrentQueue<List<object>>();
        /// <summary>
        /// Static like adxl_Queue; EnqueueHRM_data adds one HRMStreamData per call.
        /// </summary>
        public static ConcurrentQueue<HRMStreamData> hrm_Queue = new ConcurrentQueue<HRMStreamData>();
        public enum CL_LFOSC_ENUM
        {
            LF_1MHZ = 1000000,
            LF_32KHZ = 32000
        };
        #region "Unmanaged Libraries"

        
        /// <summary>
        /// The PSM ID that SetPSMInfoList searches for and that the constructor places in
        /// lst_active_PSM_ID.
        /// </summary>
        const int PPG_PSM_ID = 40961;

        public IList<PSMInfo> lst_PSMInfo { get; set; }
        #endregion

        #region "Objects"

        public Func<AppState> GetAppState;
        /// <summary>
        /// Supplied by the owner; OnClickStart calls SetAppState without a null check, so it must
        /// be assigned before a start click, or the start ends in the catch block before any
        /// command is sent.
        /// </summary>
        public Action<AppState> SetAppState;

        public PSMInfo PPG_info;
        /// <summary>
        /// Shared settings singleton; Set_PPGDataHandlerInst registers this object and the handler
        /// with it, and OnClickStart sets its view state.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;   
        public DCBAccess.DcbManager dcb_Viewmodel = DCBAccess.DcbManager.Instance;
        public DCBAccess.DCBAccessWindow m_dcb = DCBAccess.DCBAccessWindow.Instance;
        #endregion

        #region "Instance Objects"

        static readonly EventWaitHandle WaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        private MAX86178DataHandler _ppgDataHandler;
        /// <summary>
        /// Filled by EnqueuePPG_Info and emptied on start, on stop and on a stop response.
        /// </summary>
        ConcurrentQueue<IList<ADPD4x00DataModel>> ppg_info_Queue = new ConcurrentQueue<IList<ADPD4x00DataModel>>();
        ConcurrentQueue<Spo2_DebugStream> Spo2_info_Queue = new ConcurrentQueue<Spo2_DebugStream>();
        ConcurrentQueue<IList<PPG_DebugStream>> ppg_debuginfo_Queue = new ConcurrentQueue<IList<PPG_DebugStream>>();
        /// <summary>
        /// Holds per-slot lists from EnqueueMAX86178Data, which the plotter forwards tagged
        /// MAXIM_HRM. Neither start nor stop empties this queue, so lists still queued when a run
        /// ends are the first ones plotted on the next run.
        /// </summary>
        ConcurrentQueue<List<object>> slotDataQueue = new ConcurrentQueue<List<object>>();
        public HighlevelMAX86178.MainWindow highlevel_config = HighlevelMAX86178.MainWindow.Instance;

        /// <summary>
        /// Reads and writes the same field as Set_PPGDataHandlerInst, but assigning through this
        /// setter skips the registration with the settings model and the DCB manager.
        /// </summary>
        public MAX86178DataHandler PPG_DataHandlerInst
        {
            get
            {
                return _ppgDataHandler;
            }
            set
            {
                _ppgDataHandler = value;
            }
        }

        /// <summary>
        /// Stores the handler and passes it to the settings model and the DCB manager, so all three
        /// use the same instance.
        /// </summary>
        public void Set_PPGDataHandlerInst(MAX86178DataHandler _dataHandlerMultimode)
        {

            _ppgDataHandler = _dataHandlerMultimode;
            m_setting.SetDependencyInstances(this, _ppgDataHandler);
            dcb_Viewmodel.SetDependencyInstances(_dataHandlerMultimode);
        }   

        #endregion

        #region "Variables"
        /// <summary>
        /// Gates the plotter loop: DataPlotterTask keeps polling only while this is Start, so any
        /// other value ends the thread after its current pass.
        /// </summary>
        public ViewCommand e_appState = ViewCommand.Stop;
        public int SysFreq = 0;

        PPGMAX86178.Logging.LogManager logManager = LogManager.Instance;

        public Dictionary<uint, byte> dec_PSM = new Dictionary<uint, byte>();

        /// <summary>
        /// Passed as the parameter of the stop command.
        /// </summary>
        public IList<int> lst_active_PSM_ID = new List<int>();
        Thread dataPlotter_Thread;


        #endregion

        // SetPSMInfoList function is called from HighLevel  - PSM List loaded
        public void SetPSMInfoList(IList<PSMInfo> _lst_PSMInfo)
        {
            lst_PSMInfo = _lst_PSMInfo;

            // Keeps the whole list and picks out the PPG entry. If several entries share the ID,
            // the last one wins; if none match, PPG_info keeps its previous value.
            foreach (var item in lst_PSMInfo)
            {
                if (item.PSMID == PPG_PSM_ID)
                {
                    PPG_info = item;
                }
            }
        }

       /// <summary>
       /// Queues the list as a single item. A null list is queued as well, unlike
       /// EnqueueMAX86178Data, which drops null.
       /// </summary>
       public void EnqueuePPG_Info(IList<ADPD4x00DataModel> ppgStream)
        {
            try
            {
               if (ppg_info_Queue != null)
                   ppg_info_Queue.Enqueue(ppgStream);
            }
            catch (Exception ex)
            {

                Console.WriteLine("EXception in EnqueuePPG_Info API = " + ex);

            }
        }

        /// <summary>
        /// Null lists are dropped here, so the plotter never passes null from this queue.
        /// </summary>
        public void EnqueueMAX86178Data(List<object> lstSlotData)
        {
            try
            {
                if (lstSlotData != null)
                    slotDataQueue.Enqueue(lstSlotData);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex);
            }
        }
        public void EnqueuePPGDebug_Info(IList<PPG_DebugStream> ppgdebugStream)
        {
            try
            {
                if (ppg_debuginfo_Queue != null)
                    ppg_debuginfo_Queue.Enqueue(ppgdebugStream);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueuePPG_Info API = " + ex);
            }
        }
        /// <summary>
        /// Null lists are not filtered, so the plotter can pass null to UpdateGraphView_CallBack
        /// with the ADXL tag.
        /// </summary>
        public void EnqueueADXL_data(List<object> AdxlStream)
        {
            try
            {
                if (adxl_Queue != null)
                    adxl_Queue.Enqueue(AdxlStream);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex);
            }
        }
        /// <summary>
        /// Queues only the element at index 0 of each call's list. A null or empty list throws
        /// inside the try block, and the exception is only logged.
        /// </summary>
        public void EnqueueHRM_data(IList<HRMStreamData> HRMStream)
        {
            int i = 0;
            try
            {
                if (hrm_Queue != null)
                    hrm_Queue.Enqueue(HRMStream[i]);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex);
            }
        }
        // Task for plotting (non-blocking)
        public void DataPlotterTask()
        {
            List<object> ppgInfo = null;
            bool adpdresult = false;
            bool adxlresult = false;
            try
            {
                // Each pass takes at most one slot list and one accelerometer list, so the two
                // streams are interleaved one-for-one while both have data.
                while (e_appState == ViewCommand.Start) // For Max86178 APPGUI
                {
                    adpdresult = false;
                    adxlresult = false;
                    if (!slotDataQueue.IsEmpty)
                    {
                        adpdresult = slotDataQueue.TryDequeue(out ppgInfo);
                        if (adpdresult == true)
                        {
                            UpdateGraphView_CallBack?.Invoke(ppgInfo, AppName.MAXIM_HRM);
                        }
                    }
                    if (!adxl_Queue.IsEmpty)
                    {
                        ppgInfo = null;
                        adxlresult = adxl_Queue.TryDequeue(out ppgInfo);
                        if (adxlresult == true)
                        {
                            UpdateGraphView_CallBack?.Invoke(ppgInfo, AppName.ADXL);
                        }
                    }

                    // Sleeps 2 ms only when neither queue gave an item. A busy stream is therefore
                    // drained without delay, and an idle loop does not spin a core.
                    if (!adpdresult && !adxlresult)
                    {
                        Thread.Sleep(2);
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception thrown from a callback ends the loop and the thread, and plotting
                // stays stopped until OnPSMStartSuccess starts a new thread. The abort from
                // Stop_DataPlotterThread also arrives here and is logged.
                Console.WriteLine("Exception in DataPlotterTask API = " + ex);
            }
        }

        /// <summary>
        /// Example: 45058 returns SLOTC; any value outside 45056 to 45067 returns NA.
        /// </summary>
        public SlotType GetSlot(int SLot_UID)
        {
            switch (SLot_UID)
            {
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1:
                    return SlotType.SLOTA;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2:
                    return SlotType.SLOTB;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3:
                    return SlotType.SLOTC;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4:
                    return SlotType.SLOTD;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5:
                    return SlotType.SLOTE;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6:
                    return SlotType.SLOTF;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7:
                    return SlotType.SLOTG;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8:
                    return SlotType.SLOTH;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9:
                    return SlotType.SLOTI;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10:
                    return SlotType.SLOTJ;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11:
                    return SlotType.SLOTK;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12:
                    return SlotType.SLOTL;
                default:
                    return SlotType.NA;
            }
        }

        /// <summary>
        // When user clicks start button we start command go to PSM.
        // If resp_pkt contains, then we start the plotter task thread.
        // Call Send request
        /// </summary>
        public void OnClickStart()
        {
            try
            {
                // Accepting Start as well as Stop means a repeated click sends the start command
                // again; any other state makes the click do nothing.
                if (e_appState == ViewCommand.Stop || e_appState == ViewCommand.Start)
                {
                    e_appState = ViewCommand.Start;
                    m_setting.e_viewState = AppState.Start;
                    SetAppState(AppState.Start);
                    // Drops PPG and debug packets left over from an earlier run; the slot and
                    // accelerometer queues keep their contents.
                    if (ppg_info_Queue.Count > 0)
                        EmptyQueueValues(ppg_info_Queue);
                    if (ppg_debuginfo_Queue.Count > 0)
                        EmptyQueueValues(ppg_debuginfo_Queue);

                    // Plotting does not begin here; the plotter thread is created in
                    // OnPSMStartSuccess.
                    SendViewCommand(ViewCommand.Start);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStart API = " + ex);
            }
        }

        /// <summary>
        /// Stops any running plotter thread, then starts a new one.
        /// The loop exits on its own only once e_appState leaves Start.
        /// </summary>
        public void OnPSMStartSuccess()
        {
            // Start Plotting task thread
            Stop_DataPlotterThread();
            // e_appState must already be Start (OnClickStart sets it), otherwise the new thread
            // finds the loop condition false and exits at once.
            dataPlotter_Thread = new Thread(DataPlotterTask);
            dataPlotter_Thread.Start();
        }


        /// <summary>
        // When user clicks stop button we start command go to PSM.
        // But before that we will stop the plotter thread and empty the queues
        // Then we will call send request.
        // If resp_pkt contains stop response, callback will be triggered, which triggers OnStopRespReceived.
        /// </summary>
        public void OnClickStop()
        {
            try
            {
                if (e_appState != ViewCommand.Stop)
                {
                    // Unlike the start command, which has no parameter, the stop command carries
                    // the active PSM ID list.
                    SendViewCommand(ViewCommand.Stop, lst_active_PSM_ID);

                    Stop_DataPlotterThread();
                    
                    EmptyQueueValues(ppg_info_Queue);
                    EmptyQueueValues(ppg_debuginfo_Queue);
                    EmptyQueueValues(ppg_info_Queue);
                    EmptyQueueValues(ppg_debuginfo_Queue);
                    isStopResponseReceived = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }

        private void OnStopRespReceived()
        {
            //Empty queues
            EmptyQueueValues(ppg_info_Queue);
            EmptyQueueValues(ppg_debuginfo_Queue);
            isStopResponseReceived = false;
            // Clears any wait cursor. Mouse.OverrideCursor is WPF input state, so this has to run
            // on the UI thread.
            Mouse.OverrideCursor = null;

        }

        private void Stop_DataPlotterThread()
        {
            try
            {
                //Stop the dataPlotter_Thread
                if (dataPlotter_Thread != null)
                {
                    // Abort raises ThreadAbortException in the plotter thread. Join then waits up
                    // to 600 ms, and the reference is dropped whether or not the thread has
                    // finished.
                    dataPlotter_Thread.Abort();
                    if (dataPlotter_Thread.IsAlive)
                        dataPlotter_Thread.Join(600);
                    dataPlotter_Thread = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ThreadStop API = " + ex);
            }
        }
        public async void OnClickConfig()
        {
            try
            {
               

                 // Fetches the singleton again because OnCloseConfig sets this field to null after
                 // closing the window.
                 highlevel_config = HighlevelMAX86178.MainWindow.Instance;

                Mouse.OverrideCursor = Cursors.Wait;
                highlevel_config.Show();
                highlevel_config.Activate();
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
            
        }
        public void OnCloseConfig()
        {
            if (highlevel_config != null)
            {
                // Hides and then closes the window, then sets the field to null so that the next
                // OnClickConfig fetches Instance again.
                highlevel_config.Hide();
                highlevel_config.Close();
                highlevel_config = null;
            }
        }
        public void OnClickDCB()
        {
            try
            {
                m_dcb = DCBAccess.DCBAccessWindow.Instance;
                m_dcb.set_applicationText();
                // ShowDialog blocks the calling thread until the DCB window closes.
                m_dcb.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnClickDCB API = " + ex);
            }
        }
        public void DoClockCalibration()
        {
            try
            {
                SendViewCommand(ViewCommand.ClockCalib);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex);
            }
        }
        public void OnClickLog()
        {
            try
            {
                SendViewCommand(ViewCommand.Log);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }
        public void OnClickNandLog(bool isLogON)
        {
            try
            {
                // Forwards the flag to the log manager only; no command goes to the data handler.
                logManager.OnNandFlashLogging(isLogON);

            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in OnclickStop API = " + ex);

            }
        }
        public void OnWindowClosing()
        {
            try
            {
                // Sends the stop command only if the state is not already Stop, but ViewClosing is
                // sent every time.
                OnClickStop();
                SendViewCommand(ViewCommand.ViewClosing);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in OnWindowClosing API = " + ex);
            }
        }

        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            // Call Send request
            object cmd = new CommandRequest(e_cmdReq, obj_params);
            // With no handler attached, the request is dropped without any log or error.
            if (PPG_DataHandlerInst != null)
                PPG_DataHandlerInst.MAX86178RequestParser(cmd);
        }

        //Empty queue function - For resetting ideally we need to call all queue functions
        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            // Loops until IsEmpty, so items enqueued by another thread during the loop are removed
            // too; the queue can refill as soon as this returns.
            while (!queue.IsEmpty)
            {
                T result;
                queue.TryDequeue(out result);
            }
        }

       
    }
}

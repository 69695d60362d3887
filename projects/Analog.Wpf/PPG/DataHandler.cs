/*
 * Moves PPG data from the device layer to the UI: producer threads put stream batches and debug
 * results into concurrent queues, and a dedicated plotter thread takes them out and hands them to
 * the graph and algorithm-result callbacks. User actions (start, stop, log, clock calibration,
 * window close) become ViewCommand requests that SendViewCommand wraps and passes to the
 * PPGDataHandler set through Set_PPGDataHandlerInst. That handler must be set before any command
 * is sent. The expected order is OnClickStart, which sends RAW_DATA_START, then OnPSMStartSuccess,
 * which starts the plotter thread, and later OnClickStop, which sends RAW_DATA_STOP, ends the
 * thread and drains the queues.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Windows;
using Analog.Generic;
using Analog.Register;
using Analog.NetworkTransferClass;
using System.IO;
using HighLevelADPD;
using DataHandler.PPG;
using DataHandler.Util;
using System.Windows.Input;
using System.Windows.Controls;
using PPG.Model;

namespace PPG
{
    public class DataHandler
    {
        /// <summary>
        /// Each member's value equals its named frequency in hertz, so LF_32KHZ is 32000.
        /// </summary>
        public enum CL_LFOSC_ENUM
        {
            LF_1MHZ = 1000000,
            LF_32KHZ = 32000,
        };
        /// <summary>
        /// The twelve stream addresses are consecutive, 45056 through 45067, and GetSlot maps them
        /// in order to SLOT1 through SLOT12.
        /// </summary>
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1           = 45056;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2           = 45057;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3           = 45058;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4           = 45059;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5           = 45060;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6           = 45061;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7           = 45062;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8           = 45063;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9           = 45064;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10           = 45065;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11          = 45066;
        public const ushort RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12          = 45067;
        /// <summary>
        /// UI Call Backs for graph update & Algo Result
        /// </summary>
        public Action<IList< PPGStreamData>> UpdateGraphView_CallBack;
        public Action<Object> UpdateAlgoResult_Callback;
        public PSMInfo PPG_info;
        /// <summary>
        /// SetPSMInfoList matches this id to choose PPG_info, and the constructor puts it into
        /// lst_active_PSM_ID.
        /// </summary>
        private const int PPG_PSM_ID = 0xA001;
        private static readonly EventWaitHandle WaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        private PPG.Model.SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        ///  Call backs for App state
        /// </summary>
        public Func<AppState> GetAppState;
        public Action<AppState> SetAppState;
        /// <summary>
        /// PSM ID List by which the application is running is added here
        /// </summary>
        public IList<PSMInfo> lst_PSMInfo { get; set; }

        /// <summary>
        /// OnClickStop sends this list as the parameter of RAW_DATA_STOP. The list is public, so
        /// code outside this class can change which ids are stopped.
        /// </summary>
        public IList<int> lst_active_PSM_ID = new List<int>();
        /// <summary>
        /// PSM by which bio zseries device regiser definitions are passed to app from dcb
        /// </summary>
        public Dictionary<uint, byte> dec_PSM = new Dictionary<uint, byte>();

        public bool isStartResponseReceived = false;
        public bool isStopResponseReceived = false;

        private PPGDataHandler _ppgDataHandler;
        public int SysFreq = 0;
        /// <summary>
        /// These queues are filled by the Enqueue methods on the caller's thread and read by
        /// DataPlotterTask on the plotter thread, so they must stay concurrent.
        /// </summary>
        private ConcurrentQueue<IList<PPGStreamData>> ppg_info_Queue = new ConcurrentQueue<IList<PPGStreamData>>();
        private ConcurrentQueue<Spo2_DebugStream> Spo2_info_Queue = new ConcurrentQueue<Spo2_DebugStream>();
        private ConcurrentQueue<IList<PPG_DebugStream>> ppg_debuginfo_Queue = new ConcurrentQueue<IList<PPG_DebugStream>>();
        /// <summary>
        /// This queue is static, so every DataHandler instance shares it, and EmptyQueueValues is
        /// never called on it here.
        /// </summary>
        public static ConcurrentQueue<ADXLStreamData> adxl_Queue = new ConcurrentQueue<ADXLStreamData>();
        public HighLevel highlevel_config = HighLevel.Instance;
        /// <summary>
        /// Only CMD_STOP (the initial value) and CMD_START (set by OnClickStart) are ever assigned
        /// to this field, so after the first start it stays CMD_START.
        /// </summary>
        private ViewCommand e_appState = ViewCommand.CMD_STOP;

        public DataHandler()
        {
            lst_active_PSM_ID.Add(PPG_PSM_ID);
        }

        public PPGDataHandler PPG_DataHandlerInst
        {
            get { return _ppgDataHandler; }
            set { _ppgDataHandler = value; }
        }

        /// <summary>
        /// Sets the handler and also registers this instance and the handler with the shared
        /// SettingModel. SendViewCommand drops every command until this has been called.
        /// </summary>
        public void Set_PPGDataHandlerInst(PPGDataHandler _dataHandlerMultimode)
        {
            _ppgDataHandler = _dataHandlerMultimode;
            m_setting.SetDependencyInstances(this, _ppgDataHandler);
        }

        /// <summary>
        /// Function to assign PSM info for main Data handler class
        /// Definition of this PSM info is available in DataClass.cs file
        /// </summary>
        /// <param name="_lst_PSMInfo"></param>
        public void SetPSMInfoList(IList<PSMInfo> _lst_PSMInfo)
        {
            // If several entries match PPG_PSM_ID, the last one wins. If none match, PPG_info
            // keeps its earlier value. A null list makes the foreach throw, and nothing here
            // catches it.
            lst_PSMInfo = _lst_PSMInfo;
            foreach (PSMInfo psminfo in lst_PSMInfo)
            {
                if (psminfo.PSMID == PPG_PSM_ID)
                {
                    PPG_info = psminfo;
                }
            }

        }

        /// <summary>
        /// Function to Enqueue PPG data collected by datahandler from M2M2Hub to queue
        /// This data will be picked by different thread and updated to UI
        /// </summary>
        /// <param name="ppg_info"></param>
        public void EnqueuePPG_Info(IList<PPGStreamData> ppgStream)
        {
            int i = 0;
            try
            {
                // The whole list is queued as one batch, so DataPlotterTask later delivers it to
                // the graph in a single callback.
                if (ppg_info_Queue != null)
                {
                    ppg_info_Queue.Enqueue(ppgStream);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXception in EnqueuePPG_Info API = " + exception);
            }
        }
        public void EnqueuePPGDebug_Info(IList<PPG_DebugStream> ppgdebugStream)
        {
            int i = 0;
            try
            {
                if (ppg_debuginfo_Queue != null)
                {
                    ppg_debuginfo_Queue.Enqueue(ppgdebugStream);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXception in EnqueuePPG_Info API = " + exception);
            }
        }
        
        public void EnqueueADXL_data(IList<ADXLStreamData> AdxlStream)
        {
            int i = 0;
            try
            {
                if (adxl_Queue != null)
                {
                    
                    // Only the first element of the list is queued. An empty list makes the index
                    // throw, and the catch below logs it.
                    adxl_Queue.Enqueue(AdxlStream[i]);
                    
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + exception);
            }
        }

        /// <summary>
        /// Threaded function to periodically plots data in queue in UI
        /// </summary>
        public void DataPlotterTask()
        {
            // Each pass takes at most one data batch and at most one debug entry. It sleeps 5 ms
            // only when the data queue is empty, so debug entries are read only while data is
            // flowing.
            IList<PPGStreamData> dataval = null;
            List<PPGStreamData> temp_tlv = null;
            try
            {
                // No code in this class ever sets e_appState back from CMD_START, so in practice
                // this loop ends only when Stop_DataPlotterThread aborts the thread.
                while (e_appState == ViewCommand.CMD_START)
                {
                    if (!ppg_info_Queue.IsEmpty)
                    {
                        temp_tlv = new List<PPGStreamData>();

                        // IsEmpty was checked above, but TryDequeue can still return false if
                        // another consumer takes the item first, so the result is checked before
                        // the callback is called.
                        var isAvailable =ppg_info_Queue.TryDequeue(out dataval);
                        if (isAvailable)
                        {
                            UpdateGraphView_CallBack?.Invoke(dataval);
                        }

                        if (!ppg_debuginfo_Queue.IsEmpty)
                        {
                            ppg_debuginfo_Queue.TryDequeue(out var debugval_temp);
                            
                            if (isAvailable)
                            {
                                // Only the HR field of the first debug entry in the dequeued list
                                // is passed on. It is reported only when a data batch was also
                                // delivered in this same pass.
                                UpdateAlgoResult_Callback(debugval_temp[0].HR);
                            }
                        }
                        
                    }
                    else
                    {
                        Thread.Sleep(5);
                    }
                }
        
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in DataPlotterTask API = " + exception);
            }
        }

        /// <summary>
        /// Function to get Slot type based on Slot UID
        /// </summary>
        /// <param name="SLot_UID"></param>
        /// <returns></returns>
        public SlotType GetSlot(int SLot_UID)
        {
            // Example: 45058 matches STREAM3 and returns SlotType.SLOT3. Any value outside 45056
            // to 45067 returns INEXISTENT.
            switch (SLot_UID)
            {
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1:
                    return SlotType.SLOT1;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2:
                    return SlotType.SLOT2;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3:
                    return SlotType.SLOT3;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4:
                    return SlotType.SLOT4;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5:
                    return SlotType.SLOT5;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6:
                    return SlotType.SLOT6;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7:
                    return SlotType.SLOT7;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8:
                    return SlotType.SLOT8;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9:
                    return SlotType.SLOT9;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10:
                    return SlotType.SLOT10;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11:
                    return SlotType.SLOT11;
                case RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12:
                    return SlotType.SLOT12;
                default:
                    return SlotType.INEXISTENT;
            }
        }

        /// <summary>
        /// Function to Start Streaming data from M2M2 hub and start Data handler section
        /// </summary>
        public void OnClickStart()
        {
            
            try
            {
                // e_appState only ever holds CMD_STOP or CMD_START, so this condition passes on
                // every call, and a second start simply repeats the steps.
                if (e_appState == ViewCommand.CMD_STOP || e_appState == ViewCommand.CMD_START)
                {
                    e_appState = ViewCommand.CMD_START;
                    m_setting.e_viewState = AppState.APPMODE;
                    // SetAppState must already be assigned. If it is null, the exception is caught
                    // below and RAW_DATA_START is never sent.
                    SetAppState(AppState.APPMODE);

                    // Stale batches from an earlier session are dropped before streaming starts
                    // again, so the new plot never shows old data.
                    if (ppg_info_Queue.Count > 0)
                    {
                        EmptyQueueValues(ppg_info_Queue);
                    }
                    if (ppg_debuginfo_Queue.Count > 0)
                    {
                        EmptyQueueValues(ppg_debuginfo_Queue);
                    }
                    // The plotter thread is not started here. That happens in OnPSMStartSuccess,
                    // after the device confirms the start.
                    SendViewCommand(ViewCommand.RAW_DATA_START);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in OnclickStart API = " + exception);
            }
        }

        private Thread dataPlotter_Thread = null;

        /// <summary>
        /// The plotter thread is created only after the device confirms the start; each call stops
        /// any running plotter thread before making a new one.
        /// </summary>
        public void OnPSMStartSuccess()
        {
            // To Update the data
            Stop_DataPlotterThread();
            // DataPlotterTask returns at once unless OnClickStart has already set e_appState to
            // CMD_START.
            dataPlotter_Thread = new Thread(DataPlotterTask);
            dataPlotter_Thread.Start();

        }

        /// <summary>
        /// Function to Stop data streaming from M2M2 hub and stop Data handler section
        /// </summary>
        public void OnClickStop()
        {
            try
            {
                // This passes once OnClickStart has run at least once, because e_appState never
                // returns to CMD_STOP.
                if (e_appState != ViewCommand.CMD_STOP)
                {
                    // The stop request goes out before the plotter thread is ended and the queues
                    // are drained.
                    SendViewCommand(ViewCommand.RAW_DATA_STOP, lst_active_PSM_ID);
                    Stop_DataPlotterThread();

                    // Draining happens after the plotter thread is stopped, so no batch that is
                    // left over gets plotted in the next session.
                    EmptyQueueValues(ppg_info_Queue);
                    EmptyQueueValues(ppg_debuginfo_Queue);

                    EmptyQueueValues(ppg_info_Queue);
                    EmptyQueueValues(ppg_debuginfo_Queue);

                    isStopResponseReceived = false;
                }

            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in OnclickStop API = " + exception);
            }
        }

        /// <summary>
        /// Clears both queues, resets the stop-response flag and restores the normal mouse cursor.
        /// </summary>
        private void OnStopRespReceived()
        {
            EmptyQueueValues(ppg_info_Queue);
            EmptyQueueValues(ppg_debuginfo_Queue);

            isStopResponseReceived = false;
            Mouse.OverrideCursor = null;
        }
        private void Stop_DataPlotterThread()
        {
            try
            {
                if (dataPlotter_Thread != null)
                {
                    // After the abort, the caller waits at most 600 ms for the thread to end. The
                    // reference is then cleared whether or not the thread has finished.
                    dataPlotter_Thread.Abort();

                    if (dataPlotter_Thread.IsAlive)
                    {
                        dataPlotter_Thread.Join(600);

                    }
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
                
                 // The singleton is fetched again because OnCloseConfig sets this field to null.
                 highlevel_config = HighLevel.Instance;
                
                // The wait cursor is shown while the register values are read from the device,
                // then cleared after the window is shown.
                Mouse.OverrideCursor = Cursors.Wait;
                
                highlevel_config.UpdateDeviceRegisters();
                
                highlevel_config.Show();
                highlevel_config.Activate();
                Mouse.OverrideCursor = null;
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in OnclickStop API = " + exception);
            }
        }
        public void OnCloseConfig()
        {
            // The null check makes a repeated close do nothing. The field stays null until
            // OnClickConfig fetches the instance again.
            if (highlevel_config != null)
            {
                highlevel_config.Hide();
                highlevel_config.Close();
                highlevel_config = null;
            }
        }
        public void DoClockCalibration()
        {
            try
            {
              SendViewCommand(ViewCommand.CMD_CLOCK_CALI);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + exception);
            }

        }

        public void OnClickLog()
        {

            try
            {
                SendViewCommand(ViewCommand.CMD_LOG);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in OnclickStop API = " + exception);
            }

        }
        /// <summary>
        /// Called when user Closes/Exists the application
        /// </summary>
        public void OnWindowClosing()
        {
            try
            {
               // Streaming is stopped and the queues are drained before the device is told that
               // the window is closing.
               OnClickStop();    // Stop Stream
               SendViewCommand(ViewCommand.CMD_WINCLOSE);
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXception in OnWindowClosing API = " + exception);
            }

        }

        /// <summary>
        /// Function to create View Command request and send it data handler class
        /// </summary>
        /// <param name="e_cmdReq"></param>
        /// <param name="obj_params"></param>
        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            // The command and its optional parameter are wrapped in one CommandRequest and passed
            // as an object to PPGRequestParser. If no PPG handler has been set, the request is
            // dropped without any error.
            CommandRequest CR_req = new CommandRequest(e_cmdReq, obj_params);
            object Cr_req_o = CR_req;
            if (PPG_DataHandlerInst != null)
                PPG_DataHandlerInst.PPGRequestParser(Cr_req_o);

        }

        /// <summary>
        /// Function to Empty the queue after online mode session ends
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="queue"></param>
        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            // Items are dequeued one at a time until the queue reports empty. A producer that
            // keeps adding items at the same time keeps this loop running.
            while (queue.IsEmpty == false)
            {
                T item;
                queue.TryDequeue(out item);
            }
        }
    }
}

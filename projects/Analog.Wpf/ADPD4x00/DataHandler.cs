/*
 * Queues ADPD4x00 slot samples and runs a background thread that hands each queued batch to the
 * UpdateGraphView_CallBack delegate. It also issues start, stop, configuration and window-close
 * commands. Commands are wrapped in a CommandRequest and passed to the ADPD4x00DataHandler
 * instance, so that instance must be set before any command has effect. OnClickStart sets the
 * state to START, empties the queue and sends START; OnPSMStartSuccess then starts the plotter
 * thread. OnClickStop sends STOP, waits, aborts the thread and empties the queue.
 */
using Analog.Generic;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Highlevel;
using HelperFunctions = DataClass.Util.HelperFunctions;
using global::DataHandler.ADPD4x00;
using global::DataHandler.Util;

namespace ADPD4x00
{
    public class DataHandler
    {
        /// <summary>
        /// Consecutive stream addresses, one per slot; GetSlot maps them in order to SLOTA through
        /// SLOTL.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1 = 0xB000;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2 = 0xB001;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3 = 0xB002;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4 = 0xB003;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5 = 0xB004;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6 = 0xB005;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7 = 0xB006;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8 = 0xB007;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9 = 0xB008;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10 = 0xB009;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11 = 0xB00A;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12 = 0xB00B;


        /// <summary>
        /// Invoked on the plotter thread with each dequeued batch; when unset, batches are dequeued
        /// and dropped.
        /// </summary>
        public Action<IList<ADPD4x00DataModel>> UpdateGraphView_CallBack;
        /// <summary>
        /// Reads and writes the private instance field e_appState below, not the static field of
        /// the same name in ADPD4x00ViewModel.
        /// </summary>
        public ViewCommand APP_STATE
        {
            get { return e_appState; }
            set { e_appState = value; }
        }
        public bool isStartResponseReceived = false;
        public bool isStopResponseReceived = false;

        /// <summary>
        /// Taken from MainWindow.Instance when the handler is built; OnCloseConfig sets it to null,
        /// and OnClickConfig fetches the instance again.
        /// </summary>
        public Highlevel.MainWindow config = MainWindow.Instance;
        /*ADPD4x00 */
        ADPD4x00DataHandler _adpd4x00DataHandler;
        /// <summary>
        /// Thread-safe hand-off between calls to EnqueueADPD4x00Data and the consumer loop in
        /// DataPlotterTask.
        /// </summary>
        private ConcurrentQueue<IList<ADPD4x00DataModel>> slotDataQueue = new ConcurrentQueue<IList<ADPD4x00DataModel>>();

        /// <summary>
        /// DataPlotterTask keeps looping only while this is START.
        /// </summary>
        private ViewCommand e_appState = ViewCommand.STOP;
        private Thread dataPlotter_Thread = null;
        public ADPD4x00DataHandler ADPD4x00_DataHandlerInst
        {
            get { return _adpd4x00DataHandler; }
            set { _adpd4x00DataHandler = value; }
        }

        public void Set_ADPD4x00DataHandlerInst(ADPD4x00DataHandler _dataHandlerMultimode)
        {
            _adpd4x00DataHandler = _dataHandlerMultimode;
        }

        public void EnqueueADPD4x00Data(IList<ADPD4x00DataModel> lstSlotData)
        {
            try
            {
                // Null batches are ignored.
                if (lstSlotData != null)
                {
                    this.slotDataQueue.Enqueue(lstSlotData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in EnqueueADPD4x00Data API = " + ex);
            }
        }

        /// <summary>
        /// Consumer loop run on dataPlotter_Thread: while the state is START it dequeues one batch
        /// at a time and invokes the callback, sleeping 5 ms when the queue is empty. If the state
        /// is not START when the thread starts, it returns at once.
        /// </summary>
        public void DataPlotterTask()
        {
            IList<ADPD4x00DataModel> ADPD_CurrSlotData = null;
            try
            {
                while (e_appState == ViewCommand.START)
                {
                    if (!this.slotDataQueue.IsEmpty)//dequeuing the ADPD data queue and sending it to GUI Plotting
                    {
                        // TryDequeue can still fail if the item was taken after the IsEmpty check;
                        // a failed attempt just loops again.
                        bool res = this.slotDataQueue.TryDequeue(out ADPD_CurrSlotData);
                        if (res == true)
                        {
                            UpdateGraphView_CallBack?.Invoke(ADPD_CurrSlotData);
                        }
                    }
                    else
                    {
                        Thread.Sleep(5);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DataPlotterTask API = " + ex);
            }
        }

        private AppName GetAppNameEnum(string PSM_Name)
        {
            // Substrings are tested in this order, so a name containing both "PPG" and "ECG"
            // yields PPG. A name with none of them gives NONE, and a null name throws.
            if (PSM_Name.Contains("PPG"))
            {
                return AppName.PPG;
            }
            else if (PSM_Name.Contains("ECG"))
            {
                return AppName.ECG;
            }
            else if (PSM_Name.Contains("SPO2"))
            {
                return AppName.SPO2;
            }
            else
            {
                return AppName.NONE;
            }
        }

        public SlotType GetSlot(int SLot_UID)
        {
            // Values outside 0xB000 to 0xB00B give SlotType.NONE.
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
                    return SlotType.NONE;
            }
        }

        public enum CL_LFOSC_ENUM
        {
            LF_1MHZ = 1000000,
            LF_32KHZ = 32000
        }

        #region  COMMANDS

        /// <summary>
        /// start button click command which sends the PSM start command to respective applications 
        /// </summary>
        public void OnClickStart()
        {
            try
            {
                // Accepted from STOP and also from START, so starting again while running clears
                // queued batches and resends START.
                if (e_appState == ViewCommand.STOP || e_appState == ViewCommand.START)
                {
                    e_appState = ViewCommand.START;
                    if (this.slotDataQueue.Count > 0)
                    {
                        HelperFunctions.EmptyQueueValues<IList<ADPD4x00DataModel>>(this.slotDataQueue);
                    }
                    SendViewCommand(ViewCommand.START);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStart API = " + ex);
            }
        }

        /// <summary>
        /// API to kickoff the the dataplotter thread if required
        /// </summary>
        public void OnPSMStartSuccess()
        {
            if (dataPlotter_Thread != null)
            {
                // Any earlier plotter thread is stopped before the new one is created, so this
                // handler runs at most one.
                Stop_DataPlotterThread();
            }
            dataPlotter_Thread = new Thread(DataPlotterTask);
            dataPlotter_Thread.Start();
        }

        /// <summary>
        /// Stop button click command which sends the stop command to all PSMs
        /// </summary>
        public void  OnClickStop()
        {
            try
            {
                // Does nothing once the state is STOP; the 100 ms pause falls between sending STOP
                // and stopping the thread and clearing the queue.
                if (e_appState != ViewCommand.STOP)
                {                    
                    SendViewCommand(ViewCommand.STOP);
                    System.Threading.Thread.Sleep(100);
                    Stop_DataPlotterThread();
                    HelperFunctions.EmptyQueueValues<IList<ADPD4x00DataModel>>(this.slotDataQueue);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }
      
        /// <summary>
        /// This function is to load the config view and initialize it 
        /// </summary>
        public async void OnClickConfig()
        {
            try
            {

                // Declared async but has no await, so it runs synchronously; the wait cursor
                // covers UpdateDeviceRegisters, and the instance is refetched because
                // OnCloseConfig may have cleared config.
                config = Highlevel.MainWindow.Instance;
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                config.UpdateDeviceRegisters();
                config.Show();
                config.Activate();
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }

        /// <summary>
        /// Closing the config view window.
        /// </summary>
        public void OnCloseConfig()
        {
            // Closes the chip view, resets the XML setup and hides the window rather than closing
            // it, then drops the reference.
            if (config != null)
            {
                config.CloseChipView();
                config.ResetxmlInitialization();
                config.Hide();
                config = null;
            }

        }

        private void Stop_DataPlotterThread()
        {
            try
            {
                if (this.dataPlotter_Thread != null)
                {
                    // Aborts first, then waits at most 1000 ms for the thread to end; the field is
                    // cleared whether or not it has finished.
                    this.dataPlotter_Thread.Abort();

                    if (dataPlotter_Thread.IsAlive)
                    {
                        dataPlotter_Thread.Join(1000);
                    }
                    this.dataPlotter_Thread = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ThreadStop API = " + ex);
            }
        }

        public void DoClockCalibration()
        {
            try
            {
                // Clock calibration is requested by sending GET_DEVICE_INFO.
                SendViewCommand(ViewCommand.GET_DEVICE_INFO);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex);
            }
        }

        public void OnClickPause()
        {
            try
            {

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }

        public void OnClickLog()
        {
            try
            {
                SendViewCommand(ViewCommand.LOG_CLICK);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }

        public void OnClickUDP()
        {
            try
            {

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
            }
        }

        /// <summary>
        /// API to close the window, its called when the window is closed using the " 'X' button symbol" at top right-corner 
        /// </summary>
        public void OnWindowClosing()
        {
            try
            {
                // Stops streaming first, then sends DO_CLOCK.
                OnClickStop();
                SendViewCommand(ViewCommand.DO_CLOCK);
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in OnWindowClosing API = " + ex);
            }
        }

        /// <summary>
        /// Abstract  function to the other apps to send the view command
        /// </summary>
        /// <param name="e_cmdReq"></param>
        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            // With no ADPD4x00DataHandler set, the wrapped command is dropped without error.
            CommandRequest commandRequest = new CommandRequest(e_cmdReq, obj_params);
            object o = commandRequest;
            if (ADPD4x00_DataHandlerInst != null)
            {
                ADPD4x00_DataHandlerInst.ADPD4x00RequestParser(o);
            }
        }

        #endregion

    }
}

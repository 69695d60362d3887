using Analog.Generic;
using DataClass.Util;
using DataHandler.ADPD;
using DataHandler.Util;
using HighLevelADPD;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace ADPD
{
    /// <summary>
    /// Implements instance to process and plot ADPD Data
    /// </summary>
    public class DataHandler
    {
       
        #region Call Back Method 

        /// <summary>
        /// Called on the plotter thread with every dequeued frame, so the handler must do its own
        /// marshaling to the UI thread.
        /// </summary>
        public Action<IList<ADPDStreamData>> UpdateGraphView_CallBack;
        #endregion

        #region public members
        public ViewCommand APP_STATE { get { return e_appState; } set { e_appState = value; } }
        public bool isStartResponseReceived = false;
        public bool isStopResponseReceived = false;
        #endregion public members

        #region private Members

        private ADPDDataHandler _adpdDataHandler;
      

        /// <summary>
        /// The receive thread writes frames here and the plotter thread reads them.
        /// </summary>
        ConcurrentQueue<IList<ADPDStreamData>> slotDataQueue = new ConcurrentQueue<IList<ADPDStreamData>>();

        public HighLevel highlevel_config = HighLevel.Instance;

        private ViewCommand e_appState = ViewCommand.ADPD_STOP;

        /*Thread in which queued data is dequeued for plotting fne*/
        private Thread dataPlotter_Thread = null;

        #endregion private Members

        public DataHandler()
        {
           
        }
        public ADPDDataHandler ADPD_DataHandlerInst { get { return _adpdDataHandler; } set { _adpdDataHandler = value; } }

        public void Set_ADPDDataHandlerInst(ADPDDataHandler _dataHandlerADPD)
        {
            _adpdDataHandler = _dataHandlerADPD;
        }
        /// <summary>
        /// Invoked in data receive thread to enqueue ADPD data corresponding to each sample(frame)
        /// </summary>
        /// <param name="lst_ADPD_Data"></param>
        public void EnqueueADPDData(IList<ADPDStreamData> lst_ADPD_Data)
        {
            try
            {
                if (lst_ADPD_Data != null)
                {
                    slotDataQueue.Enqueue(lst_ADPD_Data);
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine($"Exception in EnqueueADPD4x00Data API = {ex}");
            }
        }
        /// <summary>
        /// Task responsible for dequeueing ADPD
        /// 4x00 data from queue and pushing it to plot corresponding 
        /// Graph Line Chart
        /// </summary>
        public void DataPlotterTask()
        {
            IList<ADPDStreamData> dequeuedValue = null;

            try
            {
                // The loop runs only while the state is ADPD_START; once OnClickStop changes the
                // state, the loop ends after the current frame.
                while (e_appState == ViewCommand.ADPD_START)
                {
                    if (!slotDataQueue.IsEmpty)
                    {
                        bool dequeueCheck = slotDataQueue.TryDequeue(out dequeuedValue);

                        if (dequeueCheck)
                        {
                            UpdateGraphView_CallBack?.Invoke(dequeuedValue);
                        }
                    }
                    else
                    {
                        // A short sleep while the queue is empty keeps the loop from using a full
                        // core.
                        Thread.Sleep(5);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in DataPlotterTask API = {ex}");
            }
        }

        /// <summary>
        /// Method is invoked when Start button is clicked in UI
        /// It would be reached only after the PSM Play command response 
        /// is achieved successfully，It start the thread forDataPlotterTask
        /// and Sends the view command for AD4x00 wrapper instance
        /// </summary>
        public void OnClickStart()
        {
            try
            {
                Console.WriteLine("On Click Start");
                // Start is also accepted while already started, and frames left over from a
                // previous session are dropped before the device is told to start.
                if (e_appState == ViewCommand.ADPD_STOP || e_appState == ViewCommand.ADPD_START)
                {
                    e_appState = ViewCommand.ADPD_START;
                    
                    if (slotDataQueue.Count > 0)
                    {
                        HelperFunctions.EmptyQueueValues<IList<ADPDStreamData>>(slotDataQueue);
                    }
                    SendViewCommand(ViewCommand.ADPD_START);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in OnclickStart API = {ex}");
            }
        }
        /// <summary>
        /// Connection has been established, PSM Play command response has been received successfully
        /// Dataplotter thread has begun
        /// </summary>
        public void OnPSMStartSuccess()
        {
            // The plotter thread is created only after the PSM play response, so no frames are
            // read from the queue before the device streams.
            dataPlotter_Thread = new Thread(new ThreadStart(DataPlotterTask));
            dataPlotter_Thread.Start();
        }
        /// <summary>
        /// Method invoked when Stop button is clicked.
        /// It stops the incoming data plotting and halts Dataplotter_Thread,
        /// Sends the view command for ADPD wrapper instance
        /// </summary>
        public void OnClickStop()
        {
            try
            {
                if (e_appState != ViewCommand.ADPD_STOP)
                {
                    // The state is changed first, so the plotter loop sees that it must stop;
                    // after that the thread is ended and the queue is emptied.
                    e_appState = ViewCommand.ADPD_STOP;
                    SendViewCommand(ViewCommand.ADPD_STOP);
                    Stop_DataPlotterThread();

                    HelperFunctions.EmptyQueueValues<IList<ADPDStreamData>>(slotDataQueue);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in OnclickStop API = {ex}");
            }
        }

        /// <summary>
        /// Stopping the DataPlotter Task
        /// </summary>
        private void Stop_DataPlotterThread()
        {
            try
            {
                if (dataPlotter_Thread != null)
                {
                    dataPlotter_Thread.Abort();
                    if (dataPlotter_Thread.IsAlive)
                    {
                        // The join waits at most 600 ms, and after that the reference is dropped
                        // whether or not the thread has ended.
                        dataPlotter_Thread.Join(600);
                    }
                    dataPlotter_Thread = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in ThreadStop API = {ex}");
            }
        }

        /// <summary>
        /// Handled the configuration button click 
        /// </summary>
        public async void OnClickConfig()
        {
            try
            {

                highlevel_config = HighLevel.Instance;
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    highlevel_config.UpdateDeviceRegisters();
                highlevel_config.Show();
                highlevel_config.Activate();

                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in OnclickStop API = {ex}");
            }
        }

        public void OnCloseConfig()
        {
            // The field is null after the first close, so calling this again does nothing.
            if (highlevel_config != null)
            {
                MVVM_Framework.Mediator.Notify("OnAdpd108ViewClosed", "");
                highlevel_config.Hide();
                highlevel_config.Close();
                highlevel_config = null;
            }
        }

        /// <summary>
        /// Handled the log button click for generating log file
        /// </summary>
        public void OnClickLog()
        {
            try
            {
                SendViewCommand(ViewCommand.LOGFILE);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in OnClickLog API = {ex}");
            }
        }
        /// <summary>
        /// This method is invoked for streaming through UDP
        /// </summary>
        public void OnClickUDP()
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in OnClickUDP API = {ex}");
            }
        }

        /// <summary>
        /// Passes the view (UI) commands to ADPDWrapper.
        /// Wrapper entry point
        /// </summary>
        /// <param name="e_cmdReq">View Command Instance</param>
        /// <param name="obj_params">Parameters to be passed for setting field values</param>
        public void SendViewCommand(ViewCommand e_cmdReq, Object obj_params = null)
        {
            CommandRequest cmd_req = new CommandRequest(e_cmdReq, obj_params);
            var data = cmd_req;

            // Without a linked wrapper, commands are dropped silently.
            if (ADPD_DataHandlerInst != null)
            {
                ADPD_DataHandlerInst.ADPDRequestParser(data);
            }
        }
    }
}

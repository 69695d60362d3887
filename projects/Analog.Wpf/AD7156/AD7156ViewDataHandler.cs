using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Analog.NetworkTransferClass;
using AD7156.Util;
using AD7156.Settings;
using DataClass.Util;
using LowTouch;
using LiveCharts;
using LiveCharts.Wpf;
using Analog.Generic;
using AD7156;
using AD7156.Logging;
using DataHandler;
using DataHandler.AD7156;
using DCBAccess;

namespace AD7156
{
    /// <summary>
    /// Bridges the view and the AD7156 data handler. It sends start, stop and log commands, and on
    /// its own thread drains queued stream samples into the plot callback.
    /// </summary>
    class AD7156ViewDataHandler
    {
        #region Member Variables     
        /// <summary>
        /// This is invoked on the plotter thread, not the UI thread, so the target must marshal any
        /// UI update itself.
        /// </summary>
        public Action<AD7156StreamData> UpdateGraphView_CallBack;

        DataHandler.AD7156.AD7156DataHandler _ad7156DataHandler;
        /// <summary>
        /// Shares the e_appState field. DataPlotterTask keeps looping only while this is START.
        /// </summary>
        public ViewCommand APP_STATE { get { return e_appState; } set { e_appState = value; } }
        public bool isStartResponseReceived = false;
        public bool isStopResponseReceived = false;
        /// <summary>
        /// The receive path fills this queue and the plotter thread drains it. ConcurrentQueue lets
        /// both sides run without a lock.
        /// </summary>
        ConcurrentQueue<AD7156StreamData> slotDataQueue = new ConcurrentQueue<AD7156StreamData>();
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public DCBAccess.DcbManager dcb_Viewmodel = DcbManager.Instance;
        public LowTouch.LowTouchViewModel lt_ViewModel = LowTouch.LowTouchViewModel.Instance;

        private LogManager logManager = AD7156.Logging.LogManager.Instance;

        public DCBAccessWindow m_dcb = DCBAccessWindow.Instance;
        #endregion
        #region MEMBER VARIABLES
        ViewCommand e_appState = ViewCommand.STOP;
        Thread dataPlotter_Thread = null;
        #endregion
        #region CONSTRUCTOR
        public AD7156ViewDataHandler()
        {
           
        }
        #endregion


        #region PROPERTIES
        public DataHandler.AD7156.AD7156DataHandler AD7156_DataHandlerInst
        {
            get { return _ad7156DataHandler; }
            set { _ad7156DataHandler = value; }
        }
        #endregion
        /// <summary>
        /// Passes the same instance to the DCB and LowTouch singletons, so all three act on one
        /// handler. Call this before any command, or SendViewCommand drops the command.
        /// </summary>
        public void Set_AD7156DataHandlerInst(DataHandler.AD7156.AD7156DataHandler _dataHandlerAD7156)
        {
            _ad7156DataHandler = _dataHandlerAD7156;
            dcb_Viewmodel.SetDependencyInstances(_ad7156DataHandler);
            lt_ViewModel.SetDependencyInstances(_ad7156DataHandler);
        }
        /// <summary>
        /// Only the first sample of each list is queued. A null list is ignored, and an empty list
        /// throws inside the try and is only logged.
        /// </summary>
        public void EnqueueAD7156Data(List<AD7156StreamData> lst_AD7156_Data)
        {
            try
            {
                if (lst_AD7156_Data != null)
                {
                    slotDataQueue.Enqueue(lst_AD7156_Data[0]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in EnqueueAD7156Data API = " + e);
            }
        }

        /// <summary>
        /// Method Discription:API will dequeue the list of data for plotting
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void DataPlotterTask()
        {
            AD7156StreamData GraphData = null;

            try
            {
                // Polls the queue and sleeps 5 ms when it is empty. It exits as soon as the state
                // is not START, even with samples still queued.
                while (e_appState == ViewCommand.START)
                {
                    if (!slotDataQueue.IsEmpty)
                    {
                        bool ret = slotDataQueue.TryDequeue(out GraphData);
                        if (ret)
                        {
                            UpdateGraphView_CallBack?.Invoke(GraphData);
                        }

                    }
                    else
                    {
                        Thread.Sleep(5);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DataPlotterTask API = " + e);
            }
        }


        /// <summary>
        /// Method Discription:API will be called when start button is pressed
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void OnClickStart()
        {
            try
            {
                // START is accepted again while streaming, so a repeated start re-sends the
                // command. Any other state makes the call a no-op.
                if (e_appState == ViewCommand.STOP || e_appState == ViewCommand.START)
                {
                    e_appState = ViewCommand.START;

                    // Discards samples left from an earlier run so they are not plotted at the
                    // start of this one.
                    if (slotDataQueue.Count > 0)
                    {
                        HelperFunctions.EmptyQueueValues<AD7156StreamData>(slotDataQueue);
                    }

                    // The plotter thread is not started here. OnStreamStartSuccess starts it once
                    // the start succeeds.
                    SendViewCommand(ViewCommand.START);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnclickStart API = " + e);
            }
        }

        /// <summary>
        /// Each call creates a new thread, so call it once per start, after Stop_DataPlotterThread
        /// has cleared the previous one.
        /// </summary>
        public void OnStreamStartSuccess()
        {
            dataPlotter_Thread = new Thread(DataPlotterTask);
            dataPlotter_Thread.Start();
        }


        /// <summary>
        /// Method Discription:API will be called when stop button is pressed
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void OnClickStop()
        {
            try
            {
                // Does nothing when already stopped. The stop command goes first, then the thread,
                // then the queue is emptied so the next start begins empty.
                if (e_appState != ViewCommand.STOP)
                {
                    SendViewCommand(ViewCommand.STOP);

                    Stop_DataPlotterThread();

                    HelperFunctions.EmptyQueueValues<AD7156StreamData>(slotDataQueue);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnclickStop API = " + e);
            }
        }

        /// <summary>
        /// Method Discription:API stop the data plotter thread
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void Stop_DataPlotterThread()
        {
            try
            {
                if (dataPlotter_Thread != null)
                {
                    // Abort raises ThreadAbortException in the plotter, which its catch logs. Join
                    // waits at most 600 ms, and the reference is cleared even if the thread is
                    // still alive.
                    dataPlotter_Thread.Abort();

                    if (dataPlotter_Thread.IsAlive)
                    {
                        dataPlotter_Thread.Join(600);
                    }

                    dataPlotter_Thread = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ThreadStop API = " + e);
            }
        }

        /// <summary>
        /// Method Discription:API will be called when log button is pressed
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void OnClickLog()
        {
            try
            {
                SendViewCommand(ViewCommand.GET_LOG, null);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnClickLog API = " + e);
            }
        }

        /// <summary>
        /// Method Discription:API will be called when flashlog button is pressed
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void OnClickNandLog(bool isLogON)
        {
            try
            {
                logManager.OnNandFlashLogging(isLogON);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnClickNandLog API = " + e);
            }
        }


        /// <summary>
        /// Method Discription:API will be called when Device Configuration button is pressed
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void OnClickDCB()
        {
            try
            {
                // Re-reads the singleton each time. ShowDialog blocks until the configuration
                // window closes.
                m_dcb = DCBAccessWindow.Instance;
                m_dcb.set_applicationText();
                m_dcb.ShowDialog();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnClickDCB API = " + e);
            }
        }

         /// <summary>
        /// Method Discription:API will be called when Device-Config dialogue window is closed
        /// Method Input type: N/A
        /// Method Output type:N/A
        /// </summary>
        public void OnCloseDCB()
        {
            try
            {
                m_dcb = DCBAccessWindow.Instance;
                m_dcb.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnCloseDCB API = " + e);
            }
        }

        /// <summary>
        /// Method Discription:Method to queue the payload and its command in commandrequest queue
        /// Method Input type: ViewComad reqest , payload[optional]
        /// Method Output type:Instance sync return
        /// </summary>
        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            // Every command passes through here. With no data handler set, the command is dropped
            // without notice.
            CommandRequest reqCommand = new CommandRequest(e_cmdReq, obj_params);

            object obj_cmd = (object)reqCommand;

            if (AD7156_DataHandlerInst!=null)
            {         
                // The operation state is set to M2M2_APP_SYNC before each request is parsed.
                AD7156_DataHandlerInst.SetAD7156OperationState(OPERATION_STATE.M2M2_APP_SYNC);           
                AD7156_DataHandlerInst.AD7156RequestParser(obj_cmd);
            }
        }

    }
}

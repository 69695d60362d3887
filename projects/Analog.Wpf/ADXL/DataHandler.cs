/*
 * Buffers ADXL stream frames and passes them one at a time to a graph callback on a worker thread.
 * It also turns the Start, Stop and Log button actions into command requests for the
 * ADXLDataHandler, and shows or hides the high-level configuration window. The order of calls
 * matters: OnClickStart sets the state to START and sends the start command, but the plotter
 * thread only begins when OnPSMStartSuccess is called. The plotter loop runs only while the state
 * is START. OnClickStop sends STOP, ends the thread and empties the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DataClass.Util;
using Analog.Generic;
using DataHandler.ADXL;
using HighLevelAdxl;
using MahApps.Metro.Controls;
using MVVM_Framework;
using Analog.NetworkTransferClass;
using System.Threading;

namespace ADXL
{
    class DataHandler
    {
        public DataHandler() { }
        /// <summary>
        /// Invoked once per dequeued frame on the plotter thread, not on the thread that called
        /// OnPSMStartSuccess; if it is null, frames are dequeued and dropped.
        /// </summary>
        public Action<ADXLStreamData> UpdateGraphView_CallBack;
        private ADXLDataHandler _adxlDataHandler;
        /// <summary>
        /// Requests from SendViewCommand go to this instance; it can be set here or through
        /// Set_ADXLDataHandlerInst.
        /// </summary>
        public ADXLDataHandler ADXL_DataHandlerInst { get => _adxlDataHandler; set => _adxlDataHandler = value; }
        public bool isStartResponseReceived = false;
        public bool isStopResponseReceived = false;
        private ViewCommand e_appState = ViewCommand.STOP;
        public ViewCommand APP_STATE
        {
            set { e_appState = value; }
            get { return e_appState; }
        }
        public AdxlHighLevelConfiguration config = AdxlHighLevelConfiguration.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Frames are added by EnqueueADXLData and removed by the plotter thread, so a concurrent
        /// queue is used for the cross-thread handoff.
        /// </summary>
        private ConcurrentQueue<ADXLStreamData> slotDataQueue = new ConcurrentQueue<ADXLStreamData>();
        public void Set_ADXLDataHandlerInst(ADXLDataHandler _dataHandlerMultimode)
        {
            _adxlDataHandler = _dataHandlerMultimode;
        }
        public void EnqueueADXLData(List<ADXLStreamData> lst_ADXL_Data)
        {
            try
            {
                // Only the first frame of the list is queued; an empty list throws, and the
                // exception is caught and logged below.
                if (lst_ADXL_Data != null)
                {
                    slotDataQueue.Enqueue(lst_ADXL_Data[0]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in EnqueueADPD4x00Data API = " + e);
            }
        }
        public void DataPlotterTask()
        {
            ADXLStreamData frame = null;

            try
            {
                // The loop condition is read on every pass, so the loop ends as soon as the state
                // leaves START.
                while (e_appState == ViewCommand.START)
                {
                    if (!slotDataQueue.IsEmpty)
                    {
                        bool ret = slotDataQueue.TryDequeue(out frame);
                        if (ret)
                        {
                            if(UpdateGraphView_CallBack != null)
                            {
                                UpdateGraphView_CallBack(frame);
                            }
                        }
                    }
                    else
                    {
                        // When the queue is empty, the thread sleeps 5 ms instead of spinning;
                        // queued frames are drained back to back without any sleep.
                        Thread.Sleep(5);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DataPlotterTask API = " + e);
            }
        }

        public void OnClickStart()
        {
            try
            {
                // The handler acts only when the state is STOP or START, so pressing Start again
                // while running clears the queue and resends the command.
                if (e_appState == ViewCommand.STOP || e_appState == ViewCommand.START)
                {
                    e_appState = ViewCommand.START;

                    // Frames left from an earlier run are discarded before the new start command,
                    // so the plot does not begin with old data.
                    if (slotDataQueue.Count > 0)
                        HelperFunctions.EmptyQueueValues(slotDataQueue);
                    SendViewCommand(ViewCommand.START);
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in OnclickStart API = " + e);
            }
        }
        Thread dataPlotter_Thread = null;
        public void OnPSMStartSuccess()
        {
            // A new thread is created on every call; Stop_DataPlotterThread sets the field to null
            // so a later start creates a fresh one.
            dataPlotter_Thread = new Thread(new ThreadStart(DataPlotterTask));
            dataPlotter_Thread.Start();
        }

        public void OnClickStop()
        {
            try
            {

                if (e_appState != ViewCommand.STOP)
                {                    
                    SendViewCommand(ViewCommand.STOP);
                    // This method does not change e_appState; the plotter thread is ended by
                    // Stop_DataPlotterThread instead.
                    Stop_DataPlotterThread();
                    HelperFunctions.EmptyQueueValues(slotDataQueue);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnclickStop API = " + e);
            }
        }
        private void Stop_DataPlotterThread()
        {
            try
            {
                if (dataPlotter_Thread != null)
                {
                    dataPlotter_Thread.Abort();
                    // If the thread is still alive after Abort, Join waits at most 600 ms before
                    // the field is cleared.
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
        public void OnClickLog()
        {
            try
            {
                SendViewCommand(ViewCommand.LOG_TOGGLE);
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnClickLog API = " + e);
            }
        }

        public void OnClickUDP()
        {
            try
            {                
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnClickUDP API = " + e);
            }
        }

        public void OnClickConfig()
        {
            try
            {
                // The singleton is fetched again because OnCloseConfig sets the field to null.
                config = AdxlHighLevelConfiguration.Instance;
                config.UpdateDeviceRegisters();
                config.Show();
                config.Activate();
                Mediator.Notify("ADXLHighlevelWindowOpened", "");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnclickConfig API = " + e);
            }
        }

        public void OnCloseConfig()
        {
            // When no window is held, only the UART transfer's XML-initialized flag is cleared.
            if (config != null)
            {
                Mediator.Notify("ADXLHighlevelWindowClosed", "");
                config.ResetxmlInitialization();
                config.Hide();
                config = null;
            }
            else
            {
                uarttransferclass.is_xmlinitialized = false;
            }
        }

        public void SendViewCommand(ViewCommand e_cmdReq, Object obj_params = null)
        {
            // The command and optional parameters are wrapped and passed as a plain object;
            // nothing is sent if no handler instance has been set.
            CommandRequest cmd_request = new CommandRequest(e_cmdReq, obj_params);
            object obj = cmd_request;
            if (ADXL_DataHandlerInst != null)
            {
                ADXL_DataHandlerInst.ADXLRequestParser(obj);
            }
        }       
    }
}

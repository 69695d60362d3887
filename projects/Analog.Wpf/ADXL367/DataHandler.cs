/*
 * Coordinates the ADXL367 screen's start, stop, logging and configuration actions with a separate
 * handler object, and feeds streamed samples to the graph. Requests are wrapped as CommandRequest
 * objects and passed to the ADXL367DataHandler set through Set_ADXLDataHandlerInst; without one,
 * they are dropped. Incoming sample lists are queued by EnqueueADXLData and drained on a dedicated
 * plotter thread, started by OnPSMStartSuccess, which hands each sample to
 * UpdateGraphView_CallBack. OnClickStart clears stale samples before requesting start, and
 * OnClickStop requests stop, ends the plotter thread and clears the queue.
 */
using ADXL367.Logging;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataClass.Util;
using DataHandler.ADXL367;
using HighLevelAdxl367;
using MVVM_Framework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace ADXL367
{
    class DataHandler
    {
        public DCBAccess.DcbManager dcb_Viewmodel = DCBAccess.DcbManager.Instance;
        public DCBAccess.DCBAccessWindow m_dcb = DCBAccess.DCBAccessWindow.Instance;
        public Adxl367HighLevelConfiguration config = Adxl367HighLevelConfiguration.Instance;

        ADXL367DataHandler _adxlDataHandler;

        /// <summary>
        /// Handoff buffer between whichever thread calls EnqueueADXLData and the plotter thread;
        /// the concurrent queue lets both use it without a lock.
        /// </summary>
        ConcurrentQueue<ADXLStreamData> slotDataQueue = new ConcurrentQueue<ADXLStreamData>();

        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public bool isStartResponseReceived;
        public bool isStopResponseReceived;

        Thread dataPlotter_Thread;

        /// <summary>
        /// Gate for the plotter loop, which runs only while this is START_CMD. OnClickStart sets it
        /// to START_CMD; any other value arrives through the APP_STATE setter.
        /// </summary>
        ViewCommand e_appState = ViewCommand.STOP_CMD;
        public ViewCommand APP_STATE
        {
            get { return e_appState; }
            set { e_appState = value; }
        }

        LogManager logManager = LogManager.Instance;

        /// <summary>
        /// Invoked on the plotter thread, not the UI thread, once per dequeued sample, so a WPF
        /// subscriber must go through its dispatcher before touching controls.
        /// </summary>
        public Action<ADXLStreamData> UpdateGraphView_CallBack;

        public ADXL367DataHandler ADXL_DataHandlerInst { get => _adxlDataHandler; set => _adxlDataHandler = value; }

        /// <summary>
        /// Stores the handler that receives all view commands and also gives it to the shared DCB
        /// manager, so both use the same instance.
        /// </summary>
        public void Set_ADXLDataHandlerInst(ADXL367DataHandler _dataHandlerMultimode)
        {
            _adxlDataHandler = _dataHandlerMultimode;
            dcb_Viewmodel.SetDependencyInstances(_dataHandlerMultimode);
        }

        public void EnqueueADXLData(List<ADXLStreamData> lst_ADXL_Data)
        {
            try
            {
                // Only the first sample of each list is queued; an empty list throws inside the
                // try and is written to the console rather than propagated.
                if (lst_ADXL_Data != null)
                {
                    slotDataQueue.Enqueue(lst_ADXL_Data[0]);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EnqueueADPD4x00Data API = " + ex);
            }
        }

        public void DataPlotterTask()
        {
            ADXLStreamData ADXL_Gui_Data = null;
            try
            {
                // Polls instead of blocking: when the queue is empty it sleeps 5 ms, so a new
                // sample waits at most about that long before the callback. The loop ends when
                // APP_STATE leaves START_CMD or the thread is aborted.
                while (e_appState == ViewCommand.START_CMD)
                {
                    if (!(slotDataQueue.IsEmpty))
                    {
                        if (slotDataQueue.TryDequeue(out ADXL_Gui_Data))
                        {
                            UpdateGraphView_CallBack?.Invoke(ADXL_Gui_Data);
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
                ExceptionPrint.PrintError(ex.Message);
            }

        }

        public void OnClickStart()
        {
            try
            {
                if (e_appState == ViewCommand.STOP_CMD || e_appState == ViewCommand.START_CMD)
                {
                    e_appState = ViewCommand.START_CMD;
                    // Samples left from an earlier run are discarded before the start request, so
                    // the first plotted point belongs to the new run.
                    if (slotDataQueue.Count > 0)
                    {
                        HelperFunctions.EmptyQueueValues<ADXLStreamData>(slotDataQueue);
                    }
                    SendViewCommand(ViewCommand.CMD_REQ_ADXL367_MODE_START, null);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStart API = " + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnPSMStartSuccess()
        {
            // Creates a fresh plotter thread on each call and keeps only the latest one in
            // dataPlotter_Thread, which is the one Stop_DataPlotterThread ends.
            dataPlotter_Thread = new Thread(new ThreadStart(DataPlotterTask));
            dataPlotter_Thread.Start();
        }

        public void OnClickStop()
        {
            try
            {
                // Does nothing when already stopped. The stop request goes out first, then the
                // plotter thread is ended, then any samples still queued are dropped.
                if (e_appState != ViewCommand.STOP_CMD)
                {
                    SendViewCommand(ViewCommand.CMD_REQ_ADXL367_MODE_STOP, null);
                    Stop_DataPlotterThread();
                    HelperFunctions.EmptyQueueValues<ADXLStreamData>(slotDataQueue);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnClickDCB()
        {
            try
            {

                // Re-reads the singleton each time before setting its text; ShowDialog blocks the
                // caller until the window closes.
                m_dcb = DCBAccess.DCBAccessWindow.Instance;
                m_dcb.set_applicationText();
                m_dcb.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnClickDCB API = " + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        void Stop_DataPlotterThread()
        {
            try
            {
                if (dataPlotter_Thread != null)
                {
                    // Aborts the thread, then waits at most 600 ms if it is still alive; the field
                    // is cleared either way, so the next start creates a new thread.
                    dataPlotter_Thread.Abort();
                    if (dataPlotter_Thread.IsAlive)
                    {
                        dataPlotter_Thread.Join(600);
                    }
                    dataPlotter_Thread = null;
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine("Exception in ThreadStop API = " + ex1);
            }

        }


        /// <summary>
        /// Sends the dry-run (log) request through the same request path as start and stop; it does nothing when no
        /// handler instance is set.
        /// </summary>
        public void OnClickLog()
        {
            try
            {
                SendViewCommand(ViewCommand.CMD_REQ_ADXL367_DRY_RUN, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnClickLog API = " + ex);
                ExceptionPrint.PrintError(ex.Message);
            }

        }
        public void OnClickNandLog(bool isLogON)
        {
            try
            {
                logManager.OnNandFlashLogging(isLogON);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickStop API = " + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnClickConfig()
        {
            try
            {
                // Re-fetches the singleton because OnCloseConfig sets config to null. Show is
                // modeless, unlike the DCB dialog, and the mediator message announces that the
                // window is open.
                config = Adxl367HighLevelConfiguration.Instance;
                config.Show();
                config.Activate();
                Mediator.Notify("ADXLHighlevelWindowOpened", "");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnclickConfig API = " + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public void OnCloseConfig()
        {
            try
            {
                // When a window was opened, closing announces it, resets its XML initialization
                // and hides it rather than closing it; otherwise only the transfer class's
                // XML-initialized flag is cleared.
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
            catch (Exception e)
            {
                ExceptionPrint.PrintError(e.Message);
            }
        }



        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            CommandRequest cmdReq = new CommandRequest(e_cmdReq, obj_params);
            // Without a handler instance the request is silently dropped, so calls made before
            // Set_ADXLDataHandlerInst have no effect.
            if (ADXL_DataHandlerInst != null)
            {
                ADXL_DataHandlerInst.ADXLRequestParser(cmdReq);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace DataHandler.AD7156
{
    /// <summary>
    /// The AD7156 application's data handler, for the AD7156 view's AD7156ViewDataHandler and view model and the DCB
    /// window's DcbManager. START starts and subscribes the AD7156 stream and answers [result, PSM_REQUEST.START]; its
    /// transfer loop hands each sample of the transport's AD7156 queue to the view; STOP stops the stream; GET_LOG
    /// toggles the PC log, whose conversion result goes to the view; the DCB requests go to the board as the AD7156
    /// application's.
    /// </summary>
    public class AD7156DataHandler
    {
        public Action<object> CommandRequestParserAPI;
        public bool IsTransferDataTaskAlive { get; set; }
        public OPERATION_STATE OperationState { get; private set; }

        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;

        public AD7156DataHandler()
        {
            // the PC log's conversion result goes to the view (its snackbar opens the log folder)
            uarttransferclass.ad7156Logging_Inst.OnLogCompletionRespAD7156_Received = status => Send_StreamData(StreamType.STREAM_LOGSTATUS, status);
        }

        public void SetAD7156OperationState(OPERATION_STATE state)
        {
            OperationState = state;
        }

        /// <summary>Each AD7156 sample the transport queued goes to the view as a one-item list.</summary>
        public void TransferSlotData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    AD7156StreamData sample;
                    if (uarttransferclass.AD7156_DataQueue != null && uarttransferclass.AD7156_DataQueue.TryDequeue(out sample))
                    {
                        Send_StreamData(StreamType.STREAM_AD7156, new List<object> { sample });
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in TransferSlotData API = " + ex); }
        }

        public void AD7156RequestParser(object receivedObject)
        {
            try
            {
                var commandRequest = (CommandRequest)receivedObject;
                var command = commandRequest.commandReq;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION;
                if (command == ViewCommand.START)
                {
                    uarttransferclass.AD7156_DataQueue = new System.Collections.Concurrent.ConcurrentQueue<AD7156StreamData>();
                    uarttransferclass.m2m_SDK_set_Callbacks();
                    var commands = uarttransferclass.generateM2M2CommandInst;
                    bool result = uarttransferclass.SendRequest(commands.m2m_AD7156_START_REQ, null, APP_REQUEST.APP_REQ_START)
                        && uarttransferclass.SendRequest(commands.m2m_AD7156_SUBSCRIBE_REQ, null, APP_REQUEST.APP_REQ_START);
                    if (result)
                    {
                        // the receiver takes stream frames only while a stream is subscribed (as Stream_Sub counts)
                        M2M2UARTTransferClass.no_of_subscribes++;
                    }
                    uarttransferclass.isAD7156_playing_state = result;
                    Send_StreamData(StreamType.STREAM_COMMAND_RESPONSE, new List<object> { result, PSM_REQUEST.START });
                    if (result)
                    {
                        IsTransferDataTaskAlive = false;
                        Thread.Sleep(50);
                        IsTransferDataTaskAlive = true;
                        System.Threading.Tasks.Task.Run(() => TransferSlotData());
                    }
                }
                else if (command == ViewCommand.STOP)
                {
                    IsTransferDataTaskAlive = false;
                    var commands = uarttransferclass.generateM2M2CommandInst;
                    bool result = uarttransferclass.SendRequest(commands.m2m_AD7156_UNSUBSCRIBE_REQ, null, APP_REQUEST.APP_REQ_STOP)
                        & uarttransferclass.SendRequest(commands.m2m_AD7156_STOP_REQ, null, APP_REQUEST.APP_REQ_STOP);
                    if (M2M2UARTTransferClass.no_of_subscribes > 0)
                    {
                        M2M2UARTTransferClass.no_of_subscribes--;
                    }
                    uarttransferclass.m2m_SDK_reset_Callbacks();
                    uarttransferclass.isAD7156_playing_state = false;
                    Send_StreamData(StreamType.STREAM_COMMAND_RESPONSE, new List<object> { result, PSM_REQUEST.STOP });
                }
                else if (command == ViewCommand.GET_LOG)
                {
                    uarttransferclass.ad7156Logging_Inst.OnAd7156Logging();
                }
                else if (command == ViewCommand.dcb_read_command)
                {
                    uarttransferclass.m2m2_DCB_READ_REQ();
                }
                else if (command == ViewCommand.dcb_write_command)
                {
                    uarttransferclass.m2m2_DCB_WRITE_REQ(commandRequest.obj_Params);
                }
                else if (command == ViewCommand.dcb_erase_command)
                {
                    uarttransferclass.m2m2_DCB_ERASE_REQ();
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in AD7156RequestParser API = " + ex); }
        }

        public void Send_StreamData(StreamType e_streamType, List<object> lst_data)
        {
            CommandRequestParserAPI?.Invoke(new StreamData(e_streamType, lst_data));
        }
    }
}

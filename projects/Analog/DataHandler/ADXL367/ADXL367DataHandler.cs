/*
 * Routes ADXL367 commands from the view to the parser and the DCB handler, and sends device data
 * and responses back through two delegates. ADXLRequestParser dispatches on the command. A
 * successful start launches TransferSlotData on a background task, which polls the driver's
 * ADXL367 queue and sends each packet on as stream data. Callbacks registered on the UART transfer
 * singleton come back through the Send_* methods. Log, command and DCB status results go out
 * through CommandRequestParserAPI as StreamData, while DCB read, write and erase results go
 * through CommandRequestParserAPI_DCB as ResponseData. IsTransferDataTaskAlive is the flag shared
 * between the dispatcher and the polling loop.
 */
#region
using System;
using System.Collections.Generic;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
#endregion

namespace DataHandler.ADXL367
{
    public class ADXL367DataHandler
    {
        #region Public Members

        /// <summary>
        /// Static, so one value is shared by every handler instance; ADXLRequestParser clears it on
        /// MODE_EXIT and MODE_END.
        /// </summary>
        public static bool IsMultimodeActive = false;
        /// <summary>
        /// Receives StreamData for streamed samples, log completion, command responses and DCB
        /// status; if it is unassigned, Send_StreamData prints a message and the data is dropped.
        /// </summary>
        public Action<object> CommandRequestParserAPI;
        /// <summary>
        /// Receives ResponseData for DCB read, write and erase results; if it is unassigned,
        /// Send_DCBResponseData prints a message and drops the result.
        /// </summary>
        public Action<object> CommandRequestParserAPI_DCB;

        #endregion

        #region Private Members

        public bool Isplaying { get; set; }
        private ADXL367DataParser dataparser_Inst { get; set; }
        private DCBHandler dcbhandler_inst { get; set; }
        /// <summary>
        /// Passed by ref to the driver on every poll in TransferSlotData, which fills it with the
        /// dequeued sample before it is sent.
        /// </summary>
        public ADXLStreamData m_datapacket = new ADXLStreamData(0, 0, 0, 0);

        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();
        private readonly Analog.DriverClasses.DriverClass m_driver = Analog.DriverClasses.DriverClass.Instance;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public bool IsTransferDataTaskAlive { get; set; }

        /// <summary>
        /// Creating the parser also sets the shared serializer's application type and the driver's
        /// current view to ADXL367. Assigning the callbacks replaces any delegates already stored
        /// on the singleton, so the most recently constructed handler receives them.
        /// </summary>
        public ADXL367DataHandler()
        {
            dataparser_Inst = new ADXL367DataParser();
            uarttransferclass.adxl367Logging_Inst.OnLogCompletionRespADXL_Received = Send_Log_ConversionStatus;
            uarttransferclass.OnDCBStatusResp_Received = Send_DCBStatus_RespStatus;
            uarttransferclass.OnDCBReadResp_Received = Send_DCBRead_RespStatus;
            uarttransferclass.OnDCBWriteResp_Received = Send_DCBWrite_RespStatus;
            uarttransferclass.OnDCBEraseResp_Received = Send_DCBErase_RespStatus;
            IsTransferDataTaskAlive = false;
            dcbhandler_inst = new DCBHandler();
        }

        #endregion        

        #region Public Members
        /// <summary>
        /// Assigns the same five callbacks as the constructor, making this instance their receiver
        /// again if the singleton's delegates were reassigned in the meantime.
        /// </summary>
        public void initializeCallbacks()
        {
            try
            {
                uarttransferclass.adxl367Logging_Inst.OnLogCompletionRespADXL_Received = Send_Log_ConversionStatus;
                uarttransferclass.OnDCBStatusResp_Received = Send_DCBStatus_RespStatus;
                uarttransferclass.OnDCBReadResp_Received = Send_DCBRead_RespStatus;
                uarttransferclass.OnDCBWriteResp_Received = Send_DCBWrite_RespStatus;
                uarttransferclass.OnDCBEraseResp_Received = Send_DCBErase_RespStatus;
              
            }
            catch (Exception ex) { ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString(), false); }
        }

        /// <summary>
        /// Loops until IsTransferDataTaskAlive becomes false, and each successful queue read sends
        /// one packet wrapped in a one-item list. An exception ends the loop for good; it is
        /// printed, and streaming resumes only after another start launches a new task.
        /// </summary>
        public void TransferSlotData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    if (m_driver.ReadDriverDataqueue_ADXL367(ref m_datapacket))
                    {
                        List<object> lst_inst = new List<object>();
                        lst_inst.Add(m_datapacket);
                        Send_StreamData(StreamType.STREAM_ADXL367_DATA, lst_inst);
                    }
                    else
                    {
                        // Backs off 2 ms when the queue is empty, so the loop does not spin the
                        // CPU while waiting for data.
                        Thread.Sleep(2);
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("EXception in TransferSlotData API = " + ex); }
        }


        /// <summary>
        /// The argument must be a CommandRequest; any other type throws on the cast, and the
        /// exception is caught and printed. Commands not listed here are ignored without a
        /// response.
        /// </summary>
        public void ADXLRequestParser(object receivedObject)
        {
            try
            {
                var commandRequest = (CommandRequest) receivedObject;
                var command = commandRequest.commandReq;
                if (command == ViewCommand.CMD_REQ_ADXL367_MODE_EXIT)
                {
                    IsMultimodeActive = false;

                    // On exit, logging runs only when raw-data saving is enabled on the transfer
                    // singleton.
                    if (uarttransferclass.is_save_rawdata)
                        dataparser_Inst.OnLogADXL();
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_MODE_END)
                {
                    IsMultimodeActive = false;
                    uarttransferclass.is_not_responding = true;
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_CLOCK_CAL)
                {
                    // Convert.ToUInt16 throws for non-numeric values or values outside 0 to 65535;
                    // that exception is caught below. The calibration result is not sent back to
                    // the view.
                    ushort clk_input = Convert.ToUInt16(commandRequest.obj_Params);
                    dataparser_Inst.DoClockCalibration_ADXL(clk_input);
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_MODE_START || command == ViewCommand.CMD_REQ_ADXL367_MODE_STOP)
                {
                    bool result = false;
                    var lst = new List<object>();
                    if (command == ViewCommand.CMD_REQ_ADXL367_MODE_START)
                    {
                        // The response list is [bool result, PSM_REQUEST value] and goes out as a
                        // command response before any streaming starts.
                        result = dataparser_Inst.OnStartMultimode();
                        lst.Clear();
                        lst.Add(result);
                        lst.Add(PSM_REQUEST.CMD_REQ_ADXL367_MODE_START);
                        Send_Command_Response(lst);
                        if(result)
                        {                            
                            // Dropping the flag and waiting 50 ms gives a loop from an earlier
                            // start time to see false and exit. Without this, the old loop and the
                            // new one could both drain the same driver queue.
                            IsTransferDataTaskAlive = false;
                            Thread.Sleep(50);
                            IsTransferDataTaskAlive = true;
                            System.Threading.Tasks.Task.Run(() =>
                            {
                                TransferSlotData();
                            });
                        }
                    }
                    else if (command == ViewCommand.CMD_REQ_ADXL367_MODE_STOP)
                    {
                        result = dataparser_Inst.OnStopMultimode();
                        lst.Clear();
                        lst.Add(result);
                        lst.Add(PSM_REQUEST.CMD_REQ_ADXL367_MODE_STOP);
                        Send_Command_Response(lst);

                        // Cleared after the response whatever the stop result was, so the polling
                        // loop exits at its next flag check.
                        IsTransferDataTaskAlive = false;
                    }
                }

                else if (command == ViewCommand.CMD_REQ_ADXL367_DRY_RUN)
                {
                    dataparser_Inst.OnLogADXL();
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_DCB_READ)
                {
                    dcbhandler_inst.DCB_Read();
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_DCB_WRITE)
                {
                    // obj_Params must be a byte[]; any other type throws on the cast and the write
                    // is skipped.
                    var subscribe_content = (byte[])commandRequest.obj_Params;
                    dcbhandler_inst.DCB_Write(subscribe_content);
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_DCB_ERASE)
                {
                    dcbhandler_inst.DCB_Erase();
                }
                else if (command == ViewCommand.CMD_REQ_ADXL367_MODE_DCB_STATUS)
                {
                    dataparser_Inst.Get_DCB_Status();
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in Parse_MultimdeRequest API = " + ex); }
        }

        /// <summary>
        /// Wraps the type and list in a StreamData. The exception thrown for an unassigned delegate
        /// is caught right here, so callers never see it: the message is printed and the data is
        /// lost. Exceptions thrown inside the delegate are handled the same way.
        /// </summary>
        public void Send_StreamData(StreamType e_streamType, List<object> lst_data)
        {
            try
            {
                var vm_rawdataobj = new StreamData(e_streamType, lst_data);
                if (CommandRequestParserAPI != null)
                {
                    CommandRequestParserAPI(vm_rawdataobj);
                }
                else
                {
                    throw new Exception("CommandRequestParserAPI not assigned");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Because Send_StreamData catches its own exceptions, this outer handler, like those in
        /// the wrappers below, fires only on failures outside that call.
        /// </summary>
        public void Send_Log_ConversionStatus(List<object> logCompletion_Status)
        {
            try
            {
                Send_StreamData(StreamType.STREAM_ADXL367_LOG_DATA_CBWRITE, logCompletion_Status);
            }
            catch (Exception ex) { Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex); }
        }

        public void Send_Command_Response(List<object> commandResponse)
        {
            try
            {                
                Send_StreamData(StreamType.STREAM_ADXL367_CMD_RESPONSE, commandResponse);
            }
            catch (Exception ex) { Console.WriteLine("Exceptionin Send_Fail_Response API = " + ex); }
        }

        public void Send_DCBStatus_RespStatus(List<object> dcb_Status)
        {
            try
            {
                Send_StreamData(StreamType.STREAM_ADXL367_DCB_STATUS, dcb_Status);
            }
            catch (Exception ex) { Console.WriteLine("Exception in Send_DCBStatus_RespStatus API = " + ex); }
        }


        /// <summary>
        /// Tags the read result with CMD_REQ_ADXL367_DCB_READ so the receiver of
        /// CommandRequestParserAPI_DCB can tell read, write and erase results apart.
        /// </summary>
        public void Send_DCBRead_RespStatus(List<object> dcb_info)
        {
            try
            {
                Send_DCBResponseData(ViewCommand.CMD_REQ_ADXL367_DCB_READ, dcb_info);
            }
            catch (Exception ex) { Console.WriteLine("Exceptionin Send_DCBRead_RespStatus API = " + ex); }
        }

        public void Send_DCBWrite_RespStatus(List<object> dcb_info)
        {
            try
            {
                Send_DCBResponseData(ViewCommand.CMD_REQ_ADXL367_DCB_WRITE, dcb_info);
            }
            catch (Exception ex) { Console.WriteLine("Exceptionin Send_DCBWrite_RespStatus API = " + ex); }
        }

        public void Send_DCBErase_RespStatus(List<object> dcb_info)
        {
            try
            {
                Send_DCBResponseData(ViewCommand.CMD_REQ_ADXL367_DCB_ERASE, dcb_info);
            }
            catch (Exception ex) { Console.WriteLine("Exceptionin Send_DCBErase_RespStatus API = " + ex); }
        }

        /// <summary>
        /// This path is separate from Send_StreamData and uses its own delegate. A missing delegate
        /// is handled the same way: the error is printed and the response is dropped.
        /// </summary>
        public void Send_DCBResponseData(ViewCommand commandType, List<object> lst_data)
        {
            try
            {
                var commandResponseObj = new ResponseData(commandType, lst_data);
                if (CommandRequestParserAPI_DCB != null)
                {
                    CommandRequestParserAPI_DCB(commandResponseObj);
                }
                else
                {
                    throw new Exception("CommandRequestParserAPI not assigned");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

    }
}

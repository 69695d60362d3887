/*
 * Owns one MultiviewSpO2DataParser and one DCBHandler. On construction it registers its Send_*
 * methods as the transfer singleton's callbacks for clock-calibration, log-conversion and DCB
 * status replies, so those replies also reach the view as StreamData. Requests arrive at
 * MultiviewSpO2RequestParser, and a successful START runs TransferSlotData on the thread pool.
 * That loop continues until IsTransferDataTaskAlive is cleared by STOP, SHUTDOWN_SYSTEM, a later
 * START or DeInit_MultimodeProcess. Everything bound for the view passes through Send_StreamData,
 * which needs CommandRequestParserAPI to be assigned first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace DataHandler.MultiViewSpO2
{
    /// <summary>
    /// The multiview MAX86178 application's data handler (its view models create it), over MultiviewSpO2DataParser: the
    /// view's requests go to the parser, and while the applications play, the parser's slot records and the queued
    /// streams go to the view through CommandRequestParserAPI, one StreamData per record.
    /// </summary>
    public class MultiviewSpO2DataHandler
    {
        /// <summary>
        /// Static and shared by all instances; this class only ever clears it, at shutdown and at
        /// deinit.
        /// </summary>
        public static bool IsMultimodeActive = false;

        /// <summary>
        /// Must be set by the view side before any request or callback arrives; while it is null,
        /// every outgoing message is logged and dropped.
        /// </summary>
        public Action<object> CommandRequestParserAPI;

        /// <summary>
        /// A reused packet buffer that the driver fills by reference on each pass of
        /// TransferSlotData.
        /// </summary>
        public DataPacketClass m_datapacket_CL = new DataPacketClass();

        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        readonly DriverClass m_driver = DriverClass.Instance;

        MultiviewSpO2DataParser dataparser_Inst { get; set; }
        DCBHandler dcbhandler_inst { get; set; }

        /// <summary>The active applications of the last start, which a deinit stops.</summary>
        Dictionary<AppName, StreamInfo[]> dict_activeApps { get; set; }

        public OPERATION_STATE e_operationState { get; private set; }

        /// <summary>
        /// Read by the transfer loop at the top of each pass and written from the request side,
        /// without locking.
        /// </summary>
        public bool IsTransferDataTaskAlive { get; set; }

        public MultiviewSpO2DataHandler()
        {
            dataparser_Inst = new MultiviewSpO2DataParser();
            dcbhandler_inst = new DCBHandler();
            // Plain assignment, so a handler constructed later replaces these callbacks and this
            // instance stops receiving the replies.
            uarttransferclass.multiviewHandler_Inst.OnClockCalibResp_Received = Send_ClockCalib_RespStatus;
            uarttransferclass.multiviewHandler_Inst.OnLogCompletionMultiviewResp_Received = Send_Log_ConversionStatus;
            uarttransferclass.OnDCBStatusResp_Received = Send_DCBStatus_RespStatus;
            IsTransferDataTaskAlive = false;
        }

        public void SetMultiView_ViewModelState(OPERATION_STATE state)
        {
            e_operationState = state;
        }

        /// <summary>
        /// START/STOP carry the active applications (Dictionary&lt;AppName, StreamInfo[]&gt;) and are answered
        /// [result, StartResp/StopResp]; COMMAND_CLOCK_CAL the clock input, COMMAND_DOWNLOAD_MAX86178_LOG the PC log,
        /// SHUTDOWN_SYSTEM ends the session, the dcb_* commands the DCB requests.
        /// </summary>
        public void MultiviewSpO2RequestParser(object receivedObject)
        {
            try
            {
                // If receivedObject is not a CommandRequest, or a parameter has the wrong type,
                // the exception is thrown inside this try, logged, and no response is sent.
                CommandRequest request = (CommandRequest)receivedObject;
                switch (request.commandReq)
                {
                    case ViewCommand.START:
                        {
                            dict_activeApps = (Dictionary<AppName, StreamInfo[]>)request.obj_Params;
                            bool result = dataparser_Inst.OnStartMultimode(dict_activeApps);
                            // The response goes out before the transfer loop starts, so the view
                            // sees StartResp ahead of any stream data. On a failed start no loop
                            // is started and the flag keeps its earlier value.
                            Send_Command_Response(new List<object> { result, PSM_REQUEST.StartResp });
                            if (result)
                            {
                                // an earlier loop sees false and ends before the new one runs
                                IsTransferDataTaskAlive = false;
                                Thread.Sleep(50);
                                IsTransferDataTaskAlive = true;
                                Task.Run(TransferSlotData);
                            }
                            break;
                        }
                    case ViewCommand.STOP:
                        {
                            // Cleared before the stop command so the loop stops polling. The stop
                            // uses the applications carried by this request, not the ones saved at
                            // START.
                            IsTransferDataTaskAlive = false;
                            bool result = dataparser_Inst.OnStopMultimode((Dictionary<AppName, StreamInfo[]>)request.obj_Params);
                            Send_Command_Response(new List<object> { result, PSM_REQUEST.StopResp });
                            break;
                        }
                    case ViewCommand.COMMAND_CLOCK_CAL:
                        // Convert.ToUInt16 throws on a parameter outside 0 to 65535 or one that
                        // cannot be converted.
                        dataparser_Inst.DoClockCalibration_Multimode(Convert.ToUInt16(request.obj_Params));
                        break;
                    case ViewCommand.COMMAND_DOWNLOAD_MAX86178_LOG:
                        dataparser_Inst.OnLogMultiviewmode();
                        break;
                    case ViewCommand.SHUTDOWN_SYSTEM:
                        IsMultimodeActive = false;
                        IsTransferDataTaskAlive = false;
                        // With raw-data saving on, shutdown also starts the log conversion before
                        // the session ends.
                        if (uarttransferclass.is_save_rawdata)
                        {
                            dataparser_Inst.OnLogMultiviewmode();
                        }
                        break;
                    case ViewCommand.dcb_read_command:
                        dcbhandler_inst.DCB_Read();
                        break;
                    case ViewCommand.dcb_write_command:
                        dcbhandler_inst.DCB_Write((byte[])request.obj_Params);
                        break;
                    case ViewCommand.dcb_erase_command:
                        dcbhandler_inst.DCB_Erase();
                        break;
                    case ViewCommand.dcb_status_command:
                        dataparser_Inst.Get_DCB_Status();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in MultiviewSpO2RequestParser API = " + ex);
            }
        }

        /// <summary>
        /// While playing: the MAX86178 slots (A, B, C as green, red, IR) as one record list, then one record of each
        /// other stream the parser finds queued.
        /// </summary>
        public void TransferSlotData()
        {
            // An exception ends the loop without clearing IsTransferDataTaskAlive.
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    // Records whether this pass sent anything, which decides the idle sleep at the
                    // end.
                    bool any = false;
                    // The six slot buffers are fields of the transfer singleton passed by
                    // reference, so the driver fills them in place; the parser then turns the
                    // packet into records.
                    if (m_driver.ReadDriverDataqueue_MAX86178(ref m_datapacket_CL, ref uarttransferclass.MAX86178_Slot_Green_Ch1, ref uarttransferclass.MAX86178_Slot_Green_Ch2,
                        ref uarttransferclass.MAX86178_Slot_Red_Ch1, ref uarttransferclass.MAX86178_Slot_Red_Ch2, ref uarttransferclass.MAX86178_Slot_IR_Ch1, ref uarttransferclass.MAX86178_Slot_IR_Ch2))
                    {
                        any = Send_IfData(StreamType.MAX86178_PPG_STREAM, dataparser_Inst.PacketizeMAX86178Data(m_datapacket_CL));
                    }
                    // Uses |= rather than ||, so every getter runs on every pass and no queue is
                    // skipped once an earlier stream has sent data.
                    any |= Send_IfData(StreamType.STREAM_ADXL367_DATA, dataparser_Inst.GetADXL367Data());
                    any |= Send_IfData(StreamType.AMA_STREAM, dataparser_Inst.GetAMAData());
                    any |= Send_IfData(StreamType.SH_ECG_STREAM, dataparser_Inst.GetSH_ECGData());
                    any |= Send_IfData(StreamType.SH_BIOZ_STREAM, dataparser_Inst.GetSH_BIOZData());
                    any |= Send_IfData(StreamType.PPG_Data, dataparser_Inst.GetPPGData());
                    any |= Send_IfData(StreamType.PPG_DEBUG_Data, dataparser_Inst.GetPPG_DebugInfo());
                    any |= Send_IfData(StreamType.SPO2_DEBUG_STREAM, dataparser_Inst.GetSpo2_DebugInfo());
                    any |= Send_IfData(StreamType.TEMP_STREAM, dataparser_Inst.GetTempData());
                    any |= Send_IfData(StreamType.PEDOMETER_STREAM, dataparser_Inst.GetPedometerData());
                    any |= Send_IfData(StreamType.SQI_STREAM, dataparser_Inst.GetSQIData());
                    any |= Send_IfData(StreamType.EDA_STREAM, dataparser_Inst.GetEdaData());
                    any |= Send_IfData(StreamType.MD_STREAM, dataparser_Inst.GetMDData());
                    any |= Send_IfData(StreamType.SWO2_STREAM, dataparser_Inst.GetSWO2Data());
                    any |= Send_IfData(StreamType.RR_STREAM, dataparser_Inst.GetRRData());
                    if (!any)
                    {
                        // Sleeps 3 ms only on a pass with nothing to send, so a busy stream is
                        // drained without pauses and an idle loop does not spin.
                        Thread.Sleep(3);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in TransferSlotData API = " + ex);
            }
        }

        bool Send_IfData(StreamType e_streamType, List<object> lst_data)
        {
            // A null or empty list is neither sent nor counted as activity.
            if (lst_data == null || lst_data.Count == 0)
            {
                return false;
            }
            Send_StreamData(e_streamType, lst_data);
            return true;
        }

        public void Send_StreamData(StreamType e_streamType, List<object> lst_data)
        {
            try
            {
                if (CommandRequestParserAPI == null)
                {
                    // Thrown only to reach the catch below, which prints the message; the data is
                    // dropped.
                    throw new Exception("CommandRequestParserAPI not assigned");
                }
                CommandRequestParserAPI(new StreamData(e_streamType, lst_data));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void DeInit_MultimodeProcess()
        {
            try
            {
                IsTransferDataTaskAlive = false;
                // Null until a START has arrived, and in that case there is nothing to stop.
                if (dict_activeApps != null)
                {
                    dataparser_Inst.OnStopMultimode(dict_activeApps);
                }
                IsMultimodeActive = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeInit_MultimodeProcess API = " + ex);
            }
        }

        /// <summary>
        /// Responses, calibration replies, log-conversion replies and DCB status replies differ
        /// only in the StreamType that tags their list.
        /// </summary>
        public void Send_Command_Response(List<object> commandResponse)
        {
            Send_StreamData(StreamType.Command_Response, commandResponse);
        }

        public void Send_ClockCalib_RespStatus(List<object> clockCalib_Status)
        {
            Send_StreamData(StreamType.ClockCalibStatusStream, clockCalib_Status);
        }

        public void Send_Log_ConversionStatus(List<object> logCompletion_Status)
        {
            Send_StreamData(StreamType.CONVERSION_COMPLETION_INFORMATION, logCompletion_Status);
        }

        public void Send_DCBStatus_RespStatus(List<object> dcb_Status)
        {
            Send_StreamData(StreamType.DCB_Status_Stream, dcb_Status);
        }
    }

    /// <summary>The state the MAX86178 multiview's UsecaseDataHandler sets on the handler before each request.</summary>
    public enum OPERATION_STATE
    {
        ON_GOING
    }
}

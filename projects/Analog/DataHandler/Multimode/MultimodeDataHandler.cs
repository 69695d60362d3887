/*
 * Routes view commands for a multimode streaming session to a parser, and sends parser output and
 * device responses back to the view as StreamData objects through the CommandRequestParserAPI
 * delegate. The constructor points the psm handler callbacks of the shared UART transfer instance
 * at the Send_* methods, so device responses leave through Send_StreamData. A successful
 * start-streaming request sets Isplaying and runs TransferSlotData on a thread-pool task. That
 * task polls the parser until a stop request or DeInit_MultimodeProcess clears Isplaying. Apart
 * from the constructor, each public method catches exceptions and prints them to the console
 * instead of passing them on.
 */
using Analog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Analog.Generic;
using System.Collections.Concurrent;
using Analog.NetworkTransferClass;

namespace DataHandler.Multimode
{
    public class MultimodeDataHandler
    {
        #region Variables
        /// <summary>
        /// Static, so it is shared by every instance. This class clears it on disconnect, on
        /// not-responding and on deinit, and never sets it to true itself.
        /// </summary>
        public static bool IsMultimodeActive = false;

        /// <summary>
        /// Taken from the singleton when the handler is created. Its psmHandler_Inst callbacks are
        /// overwritten by each new handler, so the most recently constructed handler receives
        /// device responses.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;


        MultimodeDataParser dataparser_Inst
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the channel list from the last start or stop request, so that
        /// DeInit_MultimodeProcess can stop the same channels. It is null until such a request has
        /// been handled.
        /// </summary>
        IList<int> lst_activePSM_ID
        {
            get;
            set;
        }

        public Dictionary<uint, byte> dec_PSM
        {
            get;
            set;
        }

        /// <summary>
        /// Loop condition of TransferSlotData. Once it is cleared, the polling loop exits after
        /// finishing its current pass.
        /// </summary>
        public bool Isplaying
        {
            get;
            set;
        }

        /// <summary>
        /// The only outlet for outgoing StreamData. The owner must assign it before streaming
        /// starts, otherwise Send_StreamData only prints a message.
        /// </summary>
        public Action<object> CommandRequestParserAPI;
        #endregion Variables

        #region Constructor

        public MultimodeDataHandler()
        {
            dataparser_Inst = new MultimodeDataParser();
            // Plain assignment replaces any callback that an earlier handler had registered,
            // rather than adding to it.
            uarttransferclass.psmHandler_Inst.OnDecimationResp_Received = Send_PSM_DecimationInfo;
            uarttransferclass.psmHandler_Inst.OnClockCalibResp_Received = Send_ClockCalib_RespStatus;
            uarttransferclass.psmHandler_Inst.OnLogCompletionResp_Received = Send_Log_ConversionStatus;
            uarttransferclass.psmHandler_Inst.OnAGC_StatusResp_Received = Send_AGC_RespStatus;
            uarttransferclass.psmHandler_Inst.OnCommandResp_Received          =Send_Command_Response;
            uarttransferclass.is_multimode_not_responding = false;
            Isplaying = false;
        }

        #endregion Constructor

        #region Methods


        #region MultimodeRequestParser
        /// <summary>
        /// Method to process the request for view to SDK
        /// </summary>
        /// <param name="receivedObject"></param>

        public void MultimodeRequestParser(object receivedObject)
        {
            try
            {
                // The cast throws InvalidCastException if the object is not a CommandRequest. The
                // catch below logs it and the request is ignored.
                CommandRequest objCommandReq = (CommandRequest)receivedObject;

                /***************Multimode_Disconnect Request******************/
                if (objCommandReq.commandReq == ViewCommand.MultimodeDisconnect)
                {
                    IsMultimodeActive = false;
                    // On disconnect, logs are written out only when raw-data saving is enabled.
                    // The explicit save request below writes them unconditionally.
                    if (uarttransferclass.is_save_rawdata)
                    {
                        dataparser_Inst.OnLogMultimode();
                    }
                }

                else if (objCommandReq.commandReq == ViewCommand.ChangeBaudrate_NotResponding)
                {
                    IsMultimodeActive = false;
                    uarttransferclass.is_not_responding = true;
                }
                /***************Clock Cal Request******************/
                else if (objCommandReq.commandReq == ViewCommand.ClockCal_Request)
                {
                    // Convert.ToUInt16 throws OverflowException for values outside 0 to 65535, for
                    // example 70000. The request is then only logged.
                    ushort refClockFrequency = Convert.ToUInt16(objCommandReq.obj_Params);
                    dataparser_Inst.DoClockCalibration_Multimode(refClockFrequency);
                }
                /***************START/STOP CHANNEL Requests******************/
                else if (objCommandReq.commandReq == ViewCommand.Start_psm_streaming || objCommandReq.commandReq == ViewCommand.Stop_psm_streaming)
                {
                    // The double cast through the non-generic IList requires obj_Params to
                    // implement IList<int>, such as a List<int>. An object[] holding ints throws
                    // InvalidCastException instead.
                    lst_activePSM_ID = (IList<int>)(IList)objCommandReq.obj_Params;
                    bool cmdResult = false;
                    List<object> list = new List<object>();
                    var CommandId = objCommandReq.commandReq;
                    if (CommandId == ViewCommand.Start_psm_streaming)
                    {
                        cmdResult = dataparser_Inst.OnStartMultimode(lst_activePSM_ID);
                        // Channel2_ID is set to 2 whether or not the start succeeded.
                        uarttransferclass.Channel2_ID = 2;

                        // On success the view receives [true, PSM_START] on the same
                        // PSM_CMD_RESPONSE_INFO stream that device command responses use. On
                        // failure nothing is sent from here.
                        if (cmdResult)
                        {
                            list.Clear();
                            list.Add(cmdResult);
                            list.Add(PSM_REQUEST.PSM_START);
                            Send_Command_Response(list);
                            // Set before Task.Run so that the loop's first check already sees true
                            // and does not exit immediately.
                            Isplaying = true;
                            Task.Run(() =>
                            {
                                TransferSlotData();
                            });
                        }

                    }
                    else if (CommandId == ViewCommand.Stop_psm_streaming)
                    {
                        // Cleared before the stop call, so the polling loop ends even if
                        // OnStopMultimode reports failure.
                        Isplaying = false;
                        cmdResult = dataparser_Inst.OnStopMultimode(lst_activePSM_ID);
                        if (cmdResult)
                        {
                            list.Clear();
                            list.Add(cmdResult);
                            list.Add(PSM_REQUEST.PSM_STOP);
                            Send_Command_Response(list);
                        }
                    }
                }
                /**********Generate MultimodeLogs ***********/
                else if (objCommandReq.commandReq == ViewCommand.MultimodeXLogs_Save)
                {
                    dataparser_Inst.OnLogMultimode();
                }
                /**********New Sample Freq ***********/
                else if (objCommandReq.commandReq == ViewCommand.SetSysFreq)
                {
                    // Unboxing cast: obj_Params must be a boxed int exactly. A boxed long or short
                    // throws InvalidCastException.
                    dataparser_Inst.SetSysSampleMultimode((int)objCommandReq.obj_Params);
                }
                /**********Set New Decimation***********/
                else if (objCommandReq.commandReq == ViewCommand.SetPsmSamplingRate)
                {
                    // If obj_Params is not a SettingsParam, the as cast yields null and that null
                    // is passed to the parser. The same holds for both AGC branches below.
                    SettingsParam objdecimation = objCommandReq.obj_Params as SettingsParam;
                    dataparser_Inst.SetDecMultimode(objdecimation);
                }
                /********************Request to set AGC***********/
                else if (objCommandReq.commandReq == ViewCommand.Set_AGC_Params)
                {
                    AGC_Params objAgc = objCommandReq.obj_Params as AGC_Params;

                    dataparser_Inst.Set_AGC(objAgc);
                }
                /********************Request to Get AGC***********/
                else if (objCommandReq.commandReq == ViewCommand.Get_AGC_Params)
                {
                    AGC_Params objAgc = objCommandReq.obj_Params as AGC_Params;

                    dataparser_Inst.Get_AGC(objAgc);
                }
                /********************Request to Set DCFG to Automatic***********/
                else if (objCommandReq.commandReq == ViewCommand.Set_DCFG_default)
                {
                    dataparser_Inst.Set_Default_DCFG();
                }

            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in Parse_MultimdeRequest API = " + err);
            }
        } /*API END*/

        #endregion MultimodeRequestParser

        #region TransferSlotData
        /// <summary>
        /// Each pass polls PPG debug info, then ADXL data, then one multimode data packet, and
        /// skips any null result. It sleeps 2 ms only when no data packet was available, so it
        /// loops without pause while packets keep arriving. Any exception ends the loop for good,
        /// even though Isplaying remains true.
        /// </summary>
        public void TransferSlotData()
        {
            try
            {
                while (Isplaying == true)
                {
                    List<object> resultMultimode_PPG = dataparser_Inst.GetPPG_DebugInfo();
                    if (resultMultimode_PPG != null)
                    {
                        Send_StreamData(StreamType.HOST_ALG_DATA_OUT, resultMultimode_PPG);
                    }

                    List<object> resultMultimode_ADXL = dataparser_Inst.GetADXLData();
                    {
                        if (resultMultimode_ADXL != null)
                        {
                            Send_StreamData(StreamType.HOST_ADXL_DATA_OUT, resultMultimode_ADXL);
                        }
                    }

                    DataPacketClass resultMultimode = dataparser_Inst.GetMultimode_DataPacket();
                    if (resultMultimode != null)
                    {
                        // The raw packet is turned into a list before it goes out on the debug
                        // stream.
                        List<object> resultMultimode_Pkts = dataparser_Inst.PacketizeMultimodeData(resultMultimode);
                        Send_StreamData(StreamType.HOST_DEBUG_OUT, resultMultimode_Pkts);
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in TransferSlotData API = " + ex);
            }
        } /*API END*/

        #endregion

        #region Send_StreamData /*To UI*/
        /// <summary>
        /// Wraps the stream type and list into one StreamData and passes it to the delegate. A
        /// missing delegate raises an exception that is caught right here, and only its message is
        /// printed, so callers never see the failure.
        /// </summary>
        public void Send_StreamData(StreamType e_streamType, List<object> lst_data)
        {
            try
            {
                StreamData obj_StreamData = new StreamData(e_streamType, lst_data);

                if (CommandRequestParserAPI != null)
                {
                    CommandRequestParserAPI(obj_StreamData);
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
        #endregion Send_StreamData

        #region Deinit_ModalityProcess

        /// <summary>
        /// Stops streaming by clearing Isplaying, then stops the channels recorded by the last
        /// start or stop request, then marks multimode inactive.
        /// </summary>
        public void DeInit_MultimodeProcess()
        {
            try
            {
                Isplaying = false;
                dataparser_Inst.OnStopMultimode(lst_activePSM_ID);
                IsMultimodeActive = false;
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeInitMultimodeProcess API = " + ex);
            }
        } /*API END*/

        #endregion Deinit_ModalityProcess

        #region PSM Handlers

        #region Send_PSM_Info

        public void Send_PSM_Info()
        {
            try
            {
                // The explicit cast throws InvalidCastException unless lst_PSMinfo is actually a
                // List<object>. The catch below logs that case.
                Send_StreamData(StreamType.PSM_INFO, (List<object>)uarttransferclass.psmHandler_Inst.lst_PSMinfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Send_PSM_Info_To_MultimodeApp API = " + ex);
            }
        }
        #endregion


        #region Send_PSM_DecimationInfo

        /// <summary>
        /// Registered in the constructor as the psm handler's decimation-response callback. It
        /// forwards the list unchanged on the PSM_Decimation_INFO stream.
        /// </summary>
        public void Send_PSM_DecimationInfo(List<object> lst_DecInfo)
        {
            try
            {
                Send_StreamData(StreamType.PSM_Decimation_INFO, lst_DecInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_PSM_DecimationInfo API = " + ex);
            }
        }
        #endregion


        #region Send_ClockCalib_RespStatus

        /// <summary>
        /// Registered as the clock-calibration response callback. It is fed by replies to
        /// DoClockCalibration_Multimode requests.
        /// </summary>
        public void Send_ClockCalib_RespStatus(List<object> clockCalib_Status)
        {
            try
            {
                Send_StreamData(StreamType.PSM_CLOCK_CALIB_INFO, clockCalib_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }
        #endregion

        #region Send_AGC_RespStatus

        /// <summary>
        /// Registered as the AGC status callback, forwarding device AGC replies on PSM_AGC_INFO.
        /// </summary>
        public void Send_AGC_RespStatus(List<object> agc_Status)
        {
            try
            {
                Send_StreamData(StreamType.PSM_AGC_INFO, agc_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_AGC_RespStatus API = " + ex);
            }
        }
        #endregion


        #region Send_Log_ConversionStatus

        /// <summary>
        /// Registered as the log-completion callback, forwarding the status list on
        /// PSM_LOG_COMPLETION_INFO.
        /// </summary>
        public void Send_Log_ConversionStatus(List<object> logCompletion_Status)
        {
            try
            {
                Send_StreamData(StreamType.PSM_LOG_COMPLETION_INFO, logCompletion_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }
        #endregion

        #region Send_Fail_Response
        /// <summary>
        /// Used both as the device's command-response callback and directly by
        /// MultimodeRequestParser for start and stop replies. The view therefore receives both
        /// kinds on one stream type.
        /// </summary>
        public void Send_Command_Response(List<object> commandResponse)
        {
            try
            {
                Send_StreamData(StreamType.PSM_CMD_RESPONSE_INFO, commandResponse);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_Fail_Response API = " + ex);
            }
        }
        #endregion Send_Fail_Response


        #region Send_SystemFreq

        public void Send_SystemFreq()
        {
            try
            {
                // Same cast rule as in Send_PSM_Info: lst_SysDataRate must really be a
                // List<object>.
                Send_StreamData(StreamType.PSM_SystemFreq_INFO, (List<object>)uarttransferclass.psmHandler_Inst.lst_SysDataRate);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Send_SystemFreq API = " + ex);
            }
        }
        #endregion

        #endregion PSM Handlers

        #endregion Methods
    }
}

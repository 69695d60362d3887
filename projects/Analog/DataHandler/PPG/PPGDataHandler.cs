/*
 * Routes PPG view commands to a PPGDataParser and sends the results back to the view as StreamData
 * objects through the CommandRequestParserAPI callback. A successful raw-data start launches
 * TransferSlotData on a background task. That loop keeps pulling samples and debug records from
 * the parser for as long as IsTransferDataTaskAlive is true. A stop, or DeInit_ADPDProcess, clears
 * the flag so the loop ends. Command replies, clock-calibration results and log-conversion notices
 * all travel through Send_StreamData, each tagged with a StreamType. CommandRequestParserAPI must
 * be set before any of this runs; while it is null, every send is only written to the console and
 * dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DataHandler.PPG
{
    public class PPGDataHandler
    {
        /// <summary>
        /// Receives every outgoing StreamData; Send_StreamData throws and catches its own exception
        /// when this is null, so the owner sets it before sending commands.
        /// </summary>
        public System.Action<Object> CommandRequestParserAPI;
        private PPGDataParser dataparser_Inst { get; set; }
        /// <summary>
        /// Read by TransferSlotData at the top of each pass; setting it to false ends the loop
        /// after the pass in progress.
        /// </summary>
        public bool IsTransferDataTaskAlive { get; set; }
        public Analog.Generic.DataPacketClass m_datapacket = new Analog.Generic.DataPacketClass();
        public Analog.Generic.DataPacketClass m_datapacket_PPG_ADPD = new Analog.Generic.DataPacketClass();
        public Analog.Generic.DataPacketClass m_datapacket_PPG_ADXL = new Analog.Generic.DataPacketClass();

        private readonly Analog.DriverClasses.DriverClass m_driver = Analog.DriverClasses.DriverClass.Instance;
        Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;

        public PPGDataHandler()
        {
            dataparser_Inst = new PPGDataParser();
            // Assigning with = replaces any handler set earlier on the shared logging instance, so
            // only the most recently built PPGDataHandler receives log-completion notices.
            uarttransferclass.ppgLogging_Inst.OnLogCompletionRespPPG_Received = new Action<List<object>>(Send_Log_ConversionStatus);
            this.IsTransferDataTaskAlive = false;
        }

        public void PPGRequestParser(object receivedObject)
        {
            try
            {
                // receivedObject must be a CommandRequest; any other type throws
                // InvalidCastException, which the catch logs, so the command is silently ignored.
                Analog.Generic.CommandRequest commandInfo = (Analog.Generic.CommandRequest)receivedObject;

                Analog.Generic.ViewCommand request_cmd = commandInfo.commandReq;

                if (request_cmd == Analog.Generic.ViewCommand.LOGGING_START)
                {
                    // LOGGING_START toggles logging only while raw-data saving is on, whereas
                    // LOGGING_STOP and CMD_LOG below call the same OnLogPPG with no condition.
                    if (uarttransferclass.is_save_rawdata)
                    {
                        dataparser_Inst.OnLogPPG();
                    }
                }
                else if (request_cmd == Analog.Generic.ViewCommand.CONNECT_STATUS)
                {
                    uarttransferclass.is_not_responding = true;
                }
                else if (request_cmd == Analog.Generic.ViewCommand.CALIBRATION)
                {
                    // Convert.ToUInt16 throws for text that is not a number or for a value outside
                    // 0 to 65535; the catch then drops the command and no calibration reply is
                    // sent.
                    ushort masterclock_ppg = Convert.ToUInt16(commandInfo.obj_Params);

                    var clockCalib_Status = dataparser_Inst.DoClockCalibration_PPG(masterclock_ppg);

                    // The status is wrapped in a one-item list because Send_StreamData only takes
                    // list payloads.
                    List<object> lst_clockcalib = new List<object>();
                    lst_clockcalib.Add(clockCalib_Status);
                    Send_ClockCalib_RespStatus(lst_clockcalib);
                }
                else if (request_cmd == Analog.Generic.ViewCommand.RAW_DATA_START || request_cmd == Analog.Generic.ViewCommand.RAW_DATA_STOP)
                {
                    bool api_status = false;
                    List<object> _lstApiResult = new List<object>();
                    if (request_cmd == Analog.Generic.ViewCommand.RAW_DATA_START)
                    {
                        api_status = dataparser_Inst.OnStartPPG();
                        _lstApiResult.Clear();
                        _lstApiResult.Add(api_status);
                        // The reply list is [bool status, PSM_REQUEST tag]; the tag lets the
                        // receiver tell a start reply from a stop reply.
                        _lstApiResult.Add(Analog.Generic.PSM_REQUEST.START_RESP_MULTIMODE);
                        Send_Command_Response(_lstApiResult);
                        if (api_status)
                        {
                            // Clearing the flag and waiting 50 ms gives a loop left over from an
                            // earlier start a chance to see false and exit before the flag is set
                            // again and a new loop is launched.
                            this.IsTransferDataTaskAlive = false;
                            Thread.Sleep(50);
                            this.IsTransferDataTaskAlive = true;
                            Task.Run(() => TransferSlotData());
                        }
                    }
                    else if (request_cmd == Analog.Generic.ViewCommand.RAW_DATA_STOP)
                    {
                        api_status = dataparser_Inst.OnStopPPG();
                        _lstApiResult.Clear();
                        _lstApiResult.Add(api_status);
                        _lstApiResult.Add(Analog.Generic.PSM_REQUEST.STOP_RESP_MULTIMODE);
                        Send_Command_Response(_lstApiResult);
                        // The flag is cleared even when OnStopPPG reports failure, so the transfer
                        // loop always ends after a stop command.
                        this.IsTransferDataTaskAlive = false;
                    }
                }
                // CMD_LOG: the WPF PPG view's Log button (PPG.DataHandler.OnClickLog), the same toggle
                else if (request_cmd == Analog.Generic.ViewCommand.LOGGING_STOP || request_cmd == Analog.Generic.ViewCommand.CMD_LOG)
                {
                    dataparser_Inst.OnLogPPG();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ADPDRequestParser API = " + ex);
            }
        }

        /// <summary>
        /// Each pass takes at most one PPG sample and one debug record and sends only the non-null
        /// results. There is no wait between passes, so the loop keeps polling while the queues are
        /// empty. An exception ends the loop, and the flag is left as it was.
        /// </summary>
        public void TransferSlotData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    var lstData_ppgADPD = dataparser_Inst.GetPPGData();
                    if (lstData_ppgADPD != null)
                    {
                        Send_StreamData(Analog.Generic.StreamType.PPG_Data, lstData_ppgADPD);
                    }
                    var lstData_ppgDebug = dataparser_Inst.GetPPG_DebugInfo();
                    if (lstData_ppgDebug != null)
                    {
                        Send_StreamData(Analog.Generic.StreamType.PPG_DEBUG_Data, lstData_ppgDebug);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in TransferSlotData API = " + ex);
            }
        }
        /// <summary>
        /// Calls the callback on the caller's thread, which is the background task when called from
        /// TransferSlotData; the callback's own exceptions are caught here and only their message
        /// is printed.
        /// </summary>
        public void Send_StreamData(Analog.Generic.StreamType e_streamType, List<object> lst_data)
        {
            try
            {
                Analog.Generic.StreamData streamData = new Analog.Generic.StreamData(e_streamType, lst_data);
                if (CommandRequestParserAPI != null)
                {
                    CommandRequestParserAPI(streamData);
                }
                else
                {
                    throw new Exception("CommandRequestParserAPI not assigned");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// The flag is cleared first so the loop stops pulling data, then OnStopPPG stops raw data
        /// and empties the ports and queues.
        /// </summary>
        public void DeInit_ADPDProcess()
        {
            try
            {
                this.IsTransferDataTaskAlive = false;
                dataparser_Inst.OnStopPPG();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeInit_ADPDProcess API = " + ex);
            }
        }
        public void Send_ClockCalib_RespStatus(List<object> clockCalib_Status)
        {
            try
            {
                Send_StreamData(Analog.Generic.StreamType.PPG_ClockCalibration, clockCalib_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }

        /// <summary>
        /// Wired to the logging instance in the constructor; it passes the list it is given on
        /// unchanged as a PPG_Log_ConversionCompleted stream.
        /// </summary>
        public void Send_Log_ConversionStatus(List<object> logCompletion_Status)
        {
            try
            {
                Send_StreamData(Analog.Generic.StreamType.PPG_Log_ConversionCompleted, logCompletion_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }
        /// <summary>
        /// Used for the start and stop replies built in PPGRequestParser.
        /// </summary>
        public void Send_Command_Response(List<object> commandResponse)
        {
            try
            {
                Send_StreamData(Analog.Generic.StreamType.COMMAND_RESPONSE, commandResponse);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_Fail_Response API = " + ex);
            }
        }
    }
}

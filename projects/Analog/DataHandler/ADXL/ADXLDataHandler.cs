/*
 * Handles ADXL sensor commands and streams sensor packets out through a single delegate.
 * ADXLRequestParser receives each request as an object, casts it to CommandRequest and dispatches
 * on its command. START and STOP_SESSION ask the parser to start or stop, send back a status
 * response, and start or stop a background polling loop. That loop, TransferSlotData, reads
 * packets from the driver queue while IsTransferDataTaskAlive is set. Every outgoing message,
 * including log completion status, goes through Send_StreamData, so CommandRequestParserAPI must
 * be assigned before any data can leave this class.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Analog.Generic;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;

namespace DataHandler.ADXL
{
    public class ADXLDataHandler
    {
        #region Public Members
        /// <summary>
        /// Receives every outgoing StreamData. If it is null, Send_StreamData throws and then
        /// catches its own exception, so the data is dropped and only a console message remains.
        /// </summary>
        public System.Action<Object> CommandRequestParserAPI;
        public bool Isplaying { get; set; }
        /// <summary>
        /// Passed by ref to each driver read, then added to the outgoing list.
        /// </summary>
        public ADXLStreamData m_datapacket = new ADXLStreamData(0, 0, 0, 0);
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();
        /// <summary>
        /// Polled on every pass of the TransferSlotData loop. Clearing it ends the loop after the
        /// current pass.
        /// </summary>
        public bool IsTransferDataTaskAlive { get; set; }
        
        /// <summary>
        /// Static, so it is shared by all instances. STOP and an unknown PSM state both set it to
        /// false.
        /// </summary>
        public static bool IsMultimodeActive;
        #endregion


        #region Private Members
        /// <summary>
        /// Instance of Data parser class .
        /// </summary>
        private ADXLDataParser dataparser_Inst { get; set; }       
        private readonly DriverClass m_driver = DriverClass.Instance;
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        #endregion

        #region API
        public ADXLDataHandler()
        {
            dataparser_Inst = new ADXLDataParser();
            // Log completion responses from the UART logging instance are sent on as
            // STREAM_LOGSTATUS messages.
            uarttransferclass.adxlLogging_Inst.OnLogCompletionRespADXL_Received = Send_Log_ConversionStatus;
            IsTransferDataTaskAlive = false;
        }
        
        /// <summary>
        /// Each pass tries to read one packet and sends it as a one-item STREAM_ADXL list. Any
        /// exception ends the loop for good, until a later START launches a new one.
        /// </summary>
        public void TransferSlotData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    if (m_driver.ReadDriverDataqueue_ADXL(ref m_datapacket))
                    {
                        /// sending the received packet to UI/Simulation/USB
                        List<object> lst_slots = new List<object>();
                        lst_slots.Add(m_datapacket);
                        Send_StreamData(StreamType.STREAM_ADXL, lst_slots);
                    }
                    else
                    {
                        // The loop only sleeps when the queue is empty, so a burst of packets
                        // drains without delay while an idle loop avoids spinning.
                        Thread.Sleep(2);
                    }                    
                }
              
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in TransferSlotData API = " + ex);
            }
        }
        
        public void ADXLRequestParser(object receivedObject)
        {
            try
            {
                // A receivedObject that is not a CommandRequest throws here. The outer catch logs
                // it and no command runs.
                CommandRequest commandRequest = (CommandRequest)receivedObject;
                switch (commandRequest.commandReq)
                {
                    #region STOP COMMAND
                    case ViewCommand.STOP:
                        IsMultimodeActive = false;
                        // STOP dumps the log only when raw data saving is enabled, while DUMP_FILE
                        // dumps it unconditionally.
                        if (uarttransferclass.is_save_rawdata)
                        {
                            dataparser_Inst.OnLogADXL();
                        }
                        break;
                    #endregion

                    #region GUI PSM IS UNKNOWN
                    case ViewCommand.GUI_PSM_STATE_IS_UNKNOWN:
                        IsMultimodeActive = false;
                        uarttransferclass.is_not_responding = true;
                        break;
                    #endregion

                    #region CLOCK CALIBRATION
                    case ViewCommand.SET_CLOCK_CALIBRATION_VALUE:
                        // Values outside 0 to 65535 throw OverflowException, for example 70000.
                        // The outer catch then skips the calibration.
                        ushort calib_value = Convert.ToUInt16(commandRequest.obj_Params);
                        dataparser_Inst.DoClockCalibration_ADXL(calib_value);
                        break;
                    #endregion

                    #region START AND STOP COMMAND
                    case ViewCommand.START:
                    case ViewCommand.STOP_SESSION:
                        bool status = false;
                        List<object> lst_commandresp = new List<object>();

                        // In both branches the response list holds the status first and the
                        // request kind second.
                        if (commandRequest.commandReq == ViewCommand.START)
                        {
                            status = dataparser_Inst.OnStartMultimode(null);
                            lst_commandresp.Clear();
                            lst_commandresp.Add(status);
                            lst_commandresp.Add(PSM_REQUEST.START_REQ);
                            Send_Command_Response(lst_commandresp);
                            if (status)
                            {
                                // The flag is cleared, and the 50 ms wait gives any loop that is
                                // already running time to see it and exit. This way a fresh loop
                                // normally does not share the queue with an old one.
                                IsTransferDataTaskAlive = false;
                                Thread.Sleep(50);
                                IsTransferDataTaskAlive = true;
                                // Runs on the thread pool without being awaited, so this call
                                // returns while streaming continues.
                                Task.Run(() =>
                                {
                                    TransferSlotData();
                                });
                            }
                        }
                        else if (commandRequest.commandReq == ViewCommand.STOP_SESSION)
                        {
                            status = dataparser_Inst.OnStopMultimode(null);
                            lst_commandresp.Clear();
                            lst_commandresp.Add(status);
                            lst_commandresp.Add(PSM_REQUEST.STOP_SESSION_REQ);
                            Send_Command_Response(lst_commandresp);
                            // Streaming stops whether or not the parser reported a successful
                            // stop.
                            IsTransferDataTaskAlive = false;
                        }
                        break;

                    #endregion

                    #region QueryFile
                    case ViewCommand.DUMP_FILE:
                        dataparser_Inst.OnLogADXL();
                        break;
                    #endregion

                    #region Device Connect/Disconnect
                    // Connection changes are accepted but need no action here.
                    case ViewCommand.DEVICE_CONNECT:
                    case ViewCommand.DEVICE_DISCONNECT:
                        {
                            break;
                        }
                    #endregion

                    #region DEFAULT
                    default:
                        break;
                 
                        #endregion
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_MultimdeRequest API = " + ex);
            }
        }

        /// <summary>
        /// Sending the stream data to Service Class/Application through Method.
        /// </summary>
        /// <param name="e_streamType"></param>
        /// <param name="lst_data"></param>
        public void Send_StreamData(StreamType e_streamType, List<object> lst_data)
        {
            try
            {
                StreamData streamdata = new StreamData(e_streamType, lst_data);

                if (CommandRequestParserAPI != null)
                {
                    CommandRequestParserAPI(streamdata);
                }
                else
                {
                    // This exception is caught just below, so a missing delegate shows up only as
                    // a console message.
                    throw new Exception("CommandRequestParserAPI not assigned");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Called from the logging instance with a list of completion status items.
        /// </summary>
        public void Send_Log_ConversionStatus(List<object> logCompletion_Status)
        {
            try
            {
                Send_StreamData(StreamType.STREAM_LOGSTATUS, logCompletion_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }
        /// <summary>
        /// Send command response to ViewModel class
        /// </summary>
        /// <param name="commandResponse"></param>
        public void Send_Command_Response(List<object> commandResponse)
        {
            try
            {
                // All responses use the STREAM_COMMAND_RESPONSE stream type, which lets the
                // receiver tell them apart from sensor data.
                Send_StreamData(StreamType.STREAM_COMMAND_RESPONSE, commandResponse);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_Fail_Response API = " + ex);
            }
        }
        #endregion
    }
}

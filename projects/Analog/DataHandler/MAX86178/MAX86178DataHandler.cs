/*
 * Routes GUI requests for the MAX86178 view to the device and sends results back through two
 * delegates: CommandRequestParserAPI for stream packets and CommandRequestParserAPI_DCB for
 * configuration-block responses. MAX86178RequestParser hands each command to the internal
 * MAX86178DataParser or to DCBHandler. Device responses return through callbacks registered on the
 * M2M2UARTTransferClass singleton. After a successful Start, TransferSlotData runs on a pool
 * thread while IsTransferDataTaskAlive is true, reading packets from DriverClass and having the
 * parser turn each one into three per-slot models. The parser fills, reads and clears channel
 * arrays held in the transfer singleton's max86178_settings once per packet.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.ADXL367;
using DataHandler.Util;

namespace DataHandler.MAX86178
{
    public class MAX86178DataHandler
    {


        /// <summary>
        /// Required property for this driver
        /// </summary>
        public static bool IsMultimodeActive;

        /// <summary>
        /// Required,used for sending packets to UI view
        /// </summary>
        public Action<object> CommandRequestParserAPI;

        /// <summary>
        /// Required,used for dcb resp sending to UI view
        /// </summary>
        public Action<object> CommandRequestParserAPI_DCB;

        /// <summary>
        /// Exe Launch path for multimode
        /// </summary>
        private string Multimode_ExePath =
            AppDomain.CurrentDomain.BaseDirectory + "etc\\WPF_MultimodeApp\\MultimodeView_App.exe";

        public DataPacketClass m_datapacket = new DataPacketClass();
        /// <summary>
        /// Destination of every driver read in TransferSlotData; it is passed by ref, so the driver
        /// may refill or replace it on each iteration, and the parser then reads it.
        /// </summary>
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();
        private readonly DriverClass m_driver = DriverClass.Instance;

        public Analog.Generic.ADXLStreamData m_datapacketADXL =
            new Analog.Generic.ADXLStreamData(0.0, 0, 0, 0);

        public Analog.Generic.HRMStreamData m_datapacketHRM =
            new Analog.Generic.HRMStreamData(0, 0.0, 0, 0, 0, 0);

        public Analog.Generic.MAX30208StreamData m_datapacket_MAX30208 =
            new Analog.Generic.MAX30208StreamData(0, 0.0, 0.0);

        /// <summary>
        /// Instance to send command to subscribe & unsubscribe agent 
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Created once in the constructor; it keeps the TS1/TS2 capture state across packets until
        /// OnStopMultimode resets it.
        /// </summary>
        private MAX86178DataParser dataparser_Inst
        {
            get;set;
        }
        private DCBHandler dcbhandler_inst
        {
            get;set;
        }

        private IList<int> lst_activePSM_ID { get; set; }

        /// <summary>
        /// Required property for MAX30001 decimation
        /// </summary>
        public Dictionary<uint, byte> dec_PSM { get; set; }

        /// <summary>
        /// Creates the parser and the DCB handler, then registers this instance's methods as
        /// response callbacks on the shared transfer singleton, replacing any handlers assigned
        /// there before. The parser's constructor also sets the serializer's application type and
        /// the current tab name on those singletons. The loop flag starts false, so no transfer
        /// task runs until a Start succeeds.
        /// </summary>
        public MAX86178DataHandler()
        {
            dataparser_Inst = new MAX86178DataParser();
            dcbhandler_inst = new DCBHandler();

            /*assign callbacks*/
            uarttransferclass.max86178Logging_Inst.OnLogCompletionRespPPG_Received = Send_Log_ConversionStatus;
            uarttransferclass.OnCommandResp_Received = Send_Command_Response;
            uarttransferclass.OnDCBStatusResp_Received = Send_DCBStatus_RespStatus;
            uarttransferclass.OnDCBReadResp_Received = Send_DCBRead_RespStatus;
            uarttransferclass.OnDCBWriteResp_Received = Send_DCBWrite_RespStatus;
            uarttransferclass.OnDCBEraseResp_Received = Send_DCBErase_RespStatus;

            IsTransferDataTaskAlive = false;
        }

        /// <summary>
        /// Initialize callbacks
        /// </summary>
        public void initializeCallbacks()
        {
            // Assigns the same callbacks as the constructor plus the ADPD log-completion callbacks
            // of the PSM and multiview handlers. Because the transfer class is a singleton,
            // calling this routes responses back to this instance after anything else has
            // reassigned them. Every log-completion event ends in Send_Log_ConversionStatus.
            try
            {
                /*callbacks assigned*/
                uarttransferclass.psmHandler_Inst.OnLogCompletionRespADPD_Received = Send_Log_ConversionStatus;
                uarttransferclass.multiviewHandler_Inst.OnLogCompletionRespADPD_Received = Send_Log_ConversionStatus;
                uarttransferclass.max86178Logging_Inst.OnLogCompletionRespPPG_Received = Send_Log_ConversionStatus;
                uarttransferclass.OnCommandResp_Received = Send_Command_Response;
                uarttransferclass.OnDCBStatusResp_Received = Send_DCBStatus_RespStatus;
                uarttransferclass.OnDCBReadResp_Received = Send_DCBRead_RespStatus;
                uarttransferclass.OnDCBWriteResp_Received = Send_DCBWrite_RespStatus;
                uarttransferclass.OnDCBEraseResp_Received = Send_DCBErase_RespStatus;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// Driver to parse requests from GUI
        /// Driver should implement request parser
        /// </summary>
        /// <param name="receivedObject"></param>
        public void MAX86178RequestParser(object receivedObject)
        {
            try
            {
                // receivedObject must be a CommandRequest whose commandReq casts to ViewCommand;
                // if either cast fails, the catch below only prints the exception and the request
                // is dropped.
                CommandRequest request = (CommandRequest)receivedObject;
                ViewCommand recvCommand = (ViewCommand)request.commandReq;
                switch (recvCommand)
                {
                    // Multiview control values are cast to ViewCommand so one switch covers both
                    // enums; their numeric values must differ from the ViewCommand cases below,
                    // because duplicate case labels do not compile.
                    case (ViewCommand)MULTIVIEW_CONTROL_COMMAND.CPU_RESET:
                        {
                            IsMultimodeActive = false;
                            // On CPU reset the log step through OnLogADPD runs only when raw-data
                            // saving is on; multimode is marked inactive in either case.
                            if (uarttransferclass.is_save_rawdata)
                            {
                                dataparser_Inst.OnLogADPD();
                            }
                            break;
                        }
                    case (ViewCommand)MULTIVIEW_CONTROL_COMMAND.Discard_Files:
                        {
                            // Discarding files only changes flags, IsMultimodeActive and the
                            // shared is_not_responding; no device call is made here.
                            IsMultimodeActive = false;
                            uarttransferclass.is_not_responding = true;
                            break;
                        }
                    case (ViewCommand)MULTIVIEW_CONTROL_COMMAND.MULTIVIEW_CMD_SENSOR_VSM:
                        {
                            // AGC is sent only for the MAX86178_356 VSM type; for any other type
                            // this command does nothing.
                            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.MAX86178_356)
                            {
                                dataparser_Inst.OnSetAGC();
                            }
                            break;
                        }
                    case ViewCommand.Start:
                    case ViewCommand.Stop:
                        {
                            // Start and Stop share one block. Each sends a Command_Response list
                            // of [bool result, StartResp or StopResp] to the view before changing
                            // the state of the transfer loop.
                            bool result = false;
                                List<object> ResparamList = new List<object>();
                            if (recvCommand == ViewCommand.Start)
                            {
                                result = dataparser_Inst.OnStartMultimode();
                                ResparamList.Clear();
                                ResparamList.Add(result);
                                ResparamList.Add(PSM_REQUEST.StartResp);
                                Send_Command_Response(ResparamList);
                                if (result)
                                {
                                    // The flag is cleared and the thread sleeps 50 ms so that a
                                    // loop left from an earlier Start sees false and leaves its
                                    // while; an idle loop rechecks about every 3 ms. Without the
                                    // pause, the flag could be set true again before the old loop
                                    // noticed, and two loops would read the same driver queue and
                                    // shared arrays.
                                    IsTransferDataTaskAlive = false;
                                    Thread.Sleep(50);
                                    IsTransferDataTaskAlive = true;
                                    // The loop runs on a thread-pool task; it stops when the flag
                                    // is cleared by Stop, DeInit_MultimodeProcess or the next
                                    // Start.
                                    Task.Run(TransferSlotData);
                                }
                            }
                            else if (recvCommand == ViewCommand.Stop)
                            {
                                result = dataparser_Inst.OnStopMultimode();
                                ResparamList.Clear();
                                ResparamList.Add(result);
                                ResparamList.Add(PSM_REQUEST.StopResp);
                                Send_Command_Response(ResparamList);

                                // The flag is cleared whatever the stop result, so the transfer
                                // task exits on its next check.
                                IsTransferDataTaskAlive = false;
                            }
                                break;
                        }
                    case ViewCommand.Log:
                        {
                            dataparser_Inst.OnLogADPD();
                            break;
                        }
                    case ViewCommand.dcb_read_command:
                        {
                            dcbhandler_inst.DCB_Read();
                            break;
                        }
                    case ViewCommand.dcb_write_command:
                        {
                            // obj_Params must hold a byte array for a write; any other type fails
                            // the cast and is only printed by the catch.
                            byte[] infoBytes = (byte[])request.obj_Params;
                            dcbhandler_inst.DCB_Write(infoBytes);
                            break;
                        }
                    case ViewCommand.dcb_erase_command:
                        {
                            dcbhandler_inst.DCB_Erase();
                            break;
                        }
                    case ViewCommand.dcb_status_command:
                        {
                            // The status reply comes back through Send_DCBStatus_RespStatus as a
                            // stream packet, not through the DCB response delegate.
                            dataparser_Inst.Get_DCB_Status();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_MultimdeRequest API = " + ex);
            }
        }

        /// <summary>
        /// Unlike the read, write and erase replies, DCB status is sent as a DCB_Status_Stream
        /// through CommandRequestParserAPI.
        /// </summary>
        public void Send_DCBStatus_RespStatus(List<object> dcb_Status)
        {
            try
            {
                Send_StreamData(StreamType.DCB_Status_Stream, dcb_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Send_DCBStatus_RespStatus API = " + ex);
            }
        }
        /// <summary>
        /// The request thread sets this flag and the transfer loop reads it on another thread. It
        /// becomes true only after Start succeeds.
        /// </summary>
        public bool IsTransferDataTaskAlive { get; set; }

        /// <summary>
        /// This API updates the data to UI 
        /// </summary>
        public void TransferSlotData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    // Fills m_datapacket_CL from six queues on the transfer singleton, green, red
                    // and IR, two channels each. When the result is false, nothing is packetized
                    // this round.
                    bool result = m_driver.ReadDriverDataqueue_MAX86178(ref m_datapacket_CL,ref uarttransferclass.MAX86178_Slot_Green_Ch1, ref uarttransferclass.MAX86178_Slot_Green_Ch2, ref uarttransferclass.MAX86178_Slot_Red_Ch1, 
                        ref uarttransferclass.MAX86178_Slot_Red_Ch2,ref uarttransferclass.MAX86178_Slot_IR_Ch1,ref uarttransferclass.MAX86178_Slot_IR_Ch2);

                    if (result) { 
                        var lst_data = dataparser_Inst.PacketizeMAX86178Data(m_datapacket_CL);
                        // PacketizeMAX86178Data returns null when no sample in the packet is zero
                        // or above, so such a packet sends nothing to the view.
                        if (lst_data != null)
                            Send_StreamData(StreamType.MAX86178_PPG_STREAM, lst_data);
                    }

                    if (!result)
                    {
                        // The 3 ms pause keeps an empty queue from spinning a core while still
                        // polling often enough for streaming.
                        Thread.Sleep(3);
                    }
                }
            }
            catch (Exception ex)
            {

                // An exception ends this task, and no data reaches the view until a later Start
                // launches the loop again.
                Console.WriteLine("EXception in TransferSlotData API = " + ex);
            }
        }

        /// <summary>
        /// Wraps the list with its stream type and hands it to the view delegate. If the delegate
        /// is unassigned, the thrown exception is caught right here, so every Send_* caller only
        /// gets a console message.
        /// </summary>
        public void Send_StreamData(StreamType e_streamType,
            List<object> lst_data)
        {
            try
            {
                StreamData streamData = new StreamData(e_streamType,
                lst_data);
                
                if (CommandRequestParserAPI != null)
                {
                    CommandRequestParserAPI(streamData);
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
        /// Stops the loop first, then the device stream through OnStopMultimode, then marks
        /// multimode inactive; unlike the Stop command, it sends no response to the view.
        /// </summary>
        public void DeInit_MultimodeProcess()
        {
            try
            {
                IsTransferDataTaskAlive = false;
                dataparser_Inst.OnStopMultimode(lst_activePSM_ID);
                IsMultimodeActive = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeInitMultimodeProcess API = " + ex);
            }
        }

        /// <summary>
        /// Driver should implement status sender to send stream packets to the UI
        /// </summary>
        /// <param name="clockCalib_Status"></param>
        public void Send_ClockCalib_RespStatus(List<object> clockCalib_Status)
        {
            try
            {
                // Forwards clock-calibration status to the view as a ClockCalibStatusStream
                // packet.
                Send_StreamData(StreamType.ClockCalibStatusStream, clockCalib_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }

        /// <summary>
        /// Target of every log-completion callback registered above, the PPG one and both ADPD
        /// ones; the list is forwarded as is under CONVERSION_COMPLETION_INFORMATION.
        /// </summary>
        public void Send_Log_ConversionStatus(List<object> logCompletion_Status)
        {
            try
            {
                Send_StreamData(StreamType.CONVERSION_COMPLETION_INFORMATION, logCompletion_Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_ClockCalib_RespStatus API = " + ex);
            }
        }

        /// <summary>
        /// Start/Stop results built in MAX86178RequestParser and command responses from the
        /// transfer singleton both go through here, so the view gets them on the same
        /// Command_Response stream.
        /// </summary>
        public void Send_Command_Response(List<object> commandResponse)
        {
            try
            {
                Send_StreamData(StreamType.Command_Response, commandResponse);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_Fail_Response API = " + ex);
            }
        }
        /// <summary>
        /// Read, write and erase replies are tagged with their matching ViewCommand so the view can
        /// tell which DCB operation each list answers.
        /// </summary>
        public void Send_DCBRead_RespStatus(List<object> dcb_info)
        {
            try
            {
                Send_DCBResponseData(ViewCommand.dcb_read_command, dcb_info);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_DCBRead_RespStatus API = " + ex);
            }
        }
        public void Send_DCBWrite_RespStatus(List<object> dcb_info)
        {
            try
            {
                Send_DCBResponseData(ViewCommand.dcb_write_command, dcb_info);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_DCBWrite_RespStatus API = " + ex);
            }
        }
        public void Send_DCBErase_RespStatus(List<object> dcb_info)
        {
            try
            {
                Send_DCBResponseData(ViewCommand.dcb_erase_command, dcb_info);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exceptionin Send_DCBErase_RespStatus API = " + ex);
            }
        }
        /// <summary>
        /// Uses the separate DCB delegate and a ResponseData wrapper keyed by command rather than
        /// by stream type; an unassigned delegate is only reported on the console.
        /// </summary>
        public void Send_DCBResponseData(ViewCommand commandType,
            List<object> lst_data)
        {
            try
            {
                ResponseData  responseData = new ResponseData(commandType,
                lst_data);
                
                if (CommandRequestParserAPI_DCB != null)
                {
                    CommandRequestParserAPI_DCB(responseData);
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
    }
    
    /// <summary>
    /// Holds the device commands and the per-packet sample mapping for the MAX86178 view. Its
    /// constructor sets the serializer's application type and the shared tab name, so creating one
    /// changes state on those singletons.
    /// </summary>
    internal class MAX86178DataParser
    {
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private DriverClass m_driver = DriverClass.Instance;
        private List<object> lst_psmInfo { get; set; }
        private List<object> lst_dataRateInfo { get; set; }
        private GenerateM2M2Commands generateM2M2CommandInst = GenerateM2M2Commands.Instance;
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();
        /// <summary>
        /// One presence flag per sample position of a packet; PacketizeMAX86178Data replaces the
        /// array each time with one sized to MAX86178_DATA.
        /// </summary>
        private bool[] Multi_plotData = new bool[24];
        public MAX86178DataParser() 
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.MAX86178_APPLICATION;
            uarttransferclass.m_AdpdClCurrentTabName = "MultiSlot View";
        }
        private bool coolidgeReadStatus;
        private int TotalNumberOfBytesIn_ADPDCLQueue;
        bool isCH1Available = false;
        bool isAllDataAvailable = false;
        /// <summary>
        /// Sets every ADPDCL_DATA and CoolidgeTimestamp entry to -1 as an invalid marker.
        /// </summary>
        private void InitDataPacket(DataPacketClass datapacket)
        {
            double invalid_val = -1;
            for(int i = 0; i < datapacket.ADPDCL_DATA.Length; i++)
            {
                datapacket.ADPDCL_DATA[i] = invalid_val;
            }
            for(int i=0;i<datapacket.CoolidgeTimestamp.Length; i++)
            {
                datapacket.CoolidgeTimestamp[i] = invalid_val;
            }
        }
        /// <summary>
        /// Returns the driver's Start_RawData result, or false if that call throws.
        /// </summary>
        public bool OnStartMultimode(IList<int> lst_active_psm_id = null)
        {
            bool result = false;
            try
            {
                result = m_driver.Start_RawData();
                if (!result)
                {
                    Console.WriteLine("Start_RawData API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }

            return result;
        }
        /// <summary>
        /// result is set true as soon as StopRawData returns, so a later reset step that throws
        /// still leaves it true. Clearing TS1, TS2 and both flags lets the next run capture fresh
        /// timestamps. The port discard and buffer clear run through the transfer singleton.
        /// </summary>
        public bool OnStopMultimode(IList<int> lst_active_psm_id = null)
        {
            bool result = false;
            try
            {
                m_driver.StopRawData();
                result = true;
                isTS_validation_completed = false;
                isTS1_set = false;
                TS1 = 0;
                TS2 = 0;
                uarttransferclass.Discard_serialports();
                uarttransferclass.ClearDataQueue_Buffers();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }

            return result;
        }

        public bool OnLogADPD()
        {
            try
            {
                // The MAX86178_356 VSM type logs through the PPG logger; every other type uses the
                // multiview log settings.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.MAX86178_356)
                {
                    uarttransferclass.max86178Logging_Inst.OnPPGLogging();
                }
                else
                {
                    uarttransferclass.multiviewHandler_Inst.LogSettings();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }

            // Every path returns false, so the result tells nothing about the log request.
            return false;
        }

        public bool Get_DCB_Status()
        {
            try
            {
                // This only sends the status request; the reply arrives later through the DCB
                // status callback, and this method returns false on every path.
                if(!uarttransferclass.multiviewHandler_Inst.Get_DCB_Status())
                {
                    Console.WriteLine("Get_DCB_Status API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_DCB_Status API = " + ex);
            }

            return false;
        }
        /// <summary>
        /// Builds the AGC control payload from active slots 5 to 8 only, each mapped to 0x01 to
        /// 0x04, and sends it with its length. With no active slot, the payload is the single byte
        /// {0}.
        /// </summary>
        public bool OnSetAGC()
        {
            try
            {
                // Nine bytes fit the count byte plus two bytes for each of the four possible
                // slots.
                byte[] reg_data = new byte[9];
                int arrSize = 1;
                // Each active slot adds its two bytes after those of the active slots before it and
                // counts itself in byte 0. So, for example, if only slots 5 and 8 are active, the
                // size is 5 and the bytes are {2, status, 1, status, 4}.
                if (uarttransferclass.max86178_settings.active_slot[5])
                {
                    arrSize += 2;
                    reg_data[0]++;
                    reg_data[arrSize - 2] = generateM2M2CommandInst.AGC_StatusByte;
                    reg_data[arrSize - 1] = 0x01;
                }
                if(uarttransferclass.max86178_settings.active_slot[6])
                {
                    arrSize += 2;
                    reg_data[0]++;
                    reg_data[arrSize - 2] = generateM2M2CommandInst.AGC_StatusByte;
                    reg_data[arrSize - 1] = 0x02;
                }
                if (uarttransferclass.max86178_settings.active_slot[7])
                {
                    arrSize += 2;
                    reg_data[0]++;
                    reg_data[arrSize - 2] = generateM2M2CommandInst.AGC_StatusByte;
                    reg_data[arrSize - 1] = 0x03;
                }
                if (uarttransferclass.max86178_settings.active_slot[8])
                {
                    arrSize += 2;
                    reg_data[0]++;
                    reg_data[arrSize - 2] = generateM2M2CommandInst.AGC_StatusByte;
                    reg_data[arrSize - 1] = 0x04;
                }
                // Copies only the bytes actually used, so the length passed to Set_AGC_Control
                // matches the payload.
                byte[] reg_info = new byte[arrSize];
                for(int i = 0; i < reg_info.Length; i++)
                {
                    reg_info[i] = reg_data[i];
                }
                
                uarttransferclass.Set_AGC_Control(reg_info, arrSize);
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }

            return false;
        }


        /// <summary>
        /// Returns null when no sample is zero or above. Otherwise it returns one model per slot
        /// UID 0xB000 to 0xB002, even for slots with no data, which then have isDataAvailable
        /// false. After an exception, it returns whatever was added so far.
        /// </summary>
        public List<object> PacketizeMAX86178Data(DataPacketClass datapacket_CL)
        {
          
            List<Object> datalist = new List<object>();
            try
            {
                Util.MAX86178DataModel slot_CH1 = null;
                CL_datasamples = new MAX86178DataPacket();
                Multi_plotData = new bool[datapacket_CL.MAX86178_DATA.Length];
                for(int i = 0; i<datapacket_CL.MAX86178_DATA.Length; i++)
                {
                    // A negative sample marks a missing position; for example, data {5, -1, 7,
                    // ...} gives flags {true, false, true, ...}.
                    if(datapacket_CL.MAX86178_DATA[i] >= 0)
                    {
                        Multi_plotData[i] = true;
                    }
                    else
                    {
                        Multi_plotData[i] = false;
                    }
                }
                if(!Multi_plotData.Contains(true))
                {
                    return null;
                }
                // Must run before GetSlotData, which reads the shared channel arrays that this
                // call fills from the packet.
                GetADPDCLData(datapacket_CL);

                for (ushort i = 45056; i <= 45058; i++)
                {
                    slot_CH1 = GetSlotData(uarttransferclass.max86178_settings.data_CH1,
                        uarttransferclass.max86178_settings.data_CH2,
                        uarttransferclass.max86178_settings.timeStamp, Multi_plotData,
                           i);
                    datalist.Add(slot_CH1);
                }
                // Zeroes the shared channel and timestamp arrays once all three models are built,
                // so none of this packet's values stay in them until the next packet.
                ClearDataPackets();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PacketizeMultimodeData API = " + ex);
            }

            return datalist;
        }

        /// <summary>
        /// Timestamp capture state: the first nonzero timestamp seen for slot 0xB002 becomes TS1, a
        /// later one TS2, and then capture stops until OnStopMultimode resets these.
        /// </summary>
        public bool isTS_validation_completed = false;
        public bool isTS1_set = false;
        public double TS1 = 0;
        public double TS2 = 0;
        void ClearDataPackets()
        {
            try
            {
                Array.Clear(uarttransferclass.max86178_settings.data_CH1, 0, uarttransferclass.max86178_settings.data_CH1.Length);
                Array.Clear(uarttransferclass.max86178_settings.data_CH2, 0, uarttransferclass.max86178_settings.data_CH2.Length);
                Array.Clear(uarttransferclass.max86178_settings.timeStamp, 0, uarttransferclass.max86178_settings.timeStamp.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ClearDataPackets API = " + ex);
            }
        }

        MAX86178DataPacket CL_datasamples;

        /// <summary>
        /// Builds one model for a slot UID. Channel 1's signal and timestamp are set when its
        /// presence flag is on, channel 2's signal when its flag is on, and TS1/TS2 capture
        /// advances for slot 0xB002. For 0xB001: psm_number 1, so channel 1 reads flag 2 and
        /// data_CH1[1], and channel 2 reads flag 3 and data_CH2[1].
        /// </summary>
        private Util.MAX86178DataModel GetSlotData( double[] CL_data_CH1, 
            double[] CL_data_CH2,  double[] CL_timeStamp,bool[] Multi_plotData, ushort Slot_UID)
        {




            int index_data_start = 0, index_channel_start = 0;
            int psm_number = 0;
            double depackettimestamp = 0;
            bool isDataAvailableInChannel = false;
            try
            {
                Util.MAX86178DataModel result_value = new Util.MAX86178DataModel();
                result_value.Slot_UID = Slot_UID;

                // The low nibble gives the slot offset 0 to 2. It is used directly as the index
                // into the channel arrays; the presence flags hold two samples a slot, so the
                // slot's flags start at twice it.
                psm_number = (Slot_UID & 0x000F);

                GetIndex(ref index_data_start, ref index_channel_start, Analog.Views.SLOT_CHANNEL_TYPE.S1);
                if (Multi_plotData[2 * psm_number + index_data_start])
                {
                    isDataAvailableInChannel = true;
                    result_value.CH1_data.Signal = CL_data_CH1[psm_number + index_channel_start];
                    depackettimestamp = CL_timeStamp[psm_number + index_channel_start];
                    // The timestamp is copied only when positive; otherwise the model keeps its
                    // own default.
                    if (depackettimestamp > 0)
                     result_value.TimeStamp = depackettimestamp;
                    if(psm_number == 0)
                    {
                        if((result_value.CH1_data.Signal <= 0))
                            Console.WriteLine("Error 1");
                    }
                }

                 // Runs only until TS2 is captured. A model's TimeStamp is nonzero only if channel
                 // 1 had data, so slots without data never set TS1 or TS2.
                 if (!isTS_validation_completed)
                {
                    if (!isTS1_set)
                    {
                        if (result_value.Slot_UID == 45058)
                        {

                            if (result_value.TimeStamp != 0)
                            {
                                TS1 = result_value.TimeStamp;
                                isTS1_set = true;

                                Console.WriteLine("TS1 = " + TS1.ToString());
                            }
                        }
                    }
                    else if (isTS1_set)
                    {
                        if (result_value.Slot_UID==45058)
                        {

                            if (result_value.TimeStamp != 0)
                            {
                                TS2 = result_value.TimeStamp;

                                Console.WriteLine("TS2 = " + TS2.ToString());
                                isTS_validation_completed = true;
                            }
                        }
                    }
                }

                // Channel 2 is marked enabled for every slot, whether or not its sample was
                // present.
                result_value.isCh2Enabled = true;


                GetIndex(ref index_data_start, ref index_channel_start, Analog.Views.SLOT_CHANNEL_TYPE.S2);
                // For channel 2 the presence flag is offset by 1, while its value comes from the
                // same slot index in data_CH2. For slot B (offset 1) this reads flag 3, the
                // channel-2 sample position of slot B.
                if (Multi_plotData[2 * psm_number + index_data_start])
                {
                    result_value.CH2_data.Signal = CL_data_CH2[psm_number + index_channel_start];
                }

                /*data availability check*/
                result_value.isDataAvailable = isDataAvailableInChannel;
                return result_value;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetSlotData API = " + ex);
            }
            // Reached only after an exception; PacketizeMAX86178Data adds this null to its list as
            // is.
            return null;
        }

        private void GetIndex(ref int data_index, ref int channel_index, Analog.Views.SLOT_CHANNEL_TYPE e_channelType)
        {
	     

            // S1 gives flag offset 0 and S2 offset 1. The channel index offset is 0 for both,
            // because channel 2 values live in their own array. Any other type leaves both values
            // unchanged.
            if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.S1)
            {
                data_index = 0;
                channel_index = 0;
            }
            else if (e_channelType == Analog.Views.SLOT_CHANNEL_TYPE.S2)
            {
                data_index = 1;
                channel_index = 0;
            }
        }

        /// <summary>
        /// Main sampling function to access the Coolidge sample count from the datapacket class based on the index value
        /// This gets called for Green , IR and Red sample data
        /// </summary>
        /// <returns></returns> 
        private void GetADPDCLData(DataPacketClass datapacket_CL)
        {
            // For each slot A to C at index k, copies packet positions 2k and 2k+1 into
            // data_CH1[k] and data_CH2[k], with the timestamp of position 2k. For slot B:
            // data_CH1[1] = DATA[2], timeStamp[1] = TS[2], data_CH2[1] = DATA[3].
            int nSampleIndex = 0, nChannelIndex = 0;
            try
            {
		
                for (ushort slotnumber = 45056; slotnumber <= 45058; slotnumber++)
                {
                    // Converts the low nibble to SlotType counting from SLOT_A, so 0xB000 gives
                    // SLOT_A.
                    var slot = (SlotType)((0x000F & slotnumber) + (int)SlotType.SLOT_A);
                    nSampleIndex = GetCoolidgeSampleIndex(slot);
                    nChannelIndex = GetCoolidgeChannelIndex(slot);

                        uarttransferclass.max86178_settings.data_CH1[nChannelIndex] = datapacket_CL.MAX86178_DATA[nSampleIndex];
                        // The post-increment here moves the index from the channel-1 position to
                        // the next one, so the line below reads channel 2. Reordering these lines
                        // would shift channel 2 onto the wrong sample.
                        uarttransferclass.max86178_settings.timeStamp[nChannelIndex] = datapacket_CL.MAX86178_TS[nSampleIndex++];
                        uarttransferclass.max86178_settings.data_CH2[nChannelIndex] = datapacket_CL.MAX86178_DATA[nSampleIndex++];

                    if(uarttransferclass.max86178_settings.data_CH1[0] <= 0)
                    {
                        Console.WriteLine("Error");
                    }
                }
		
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetADPDCLData API = " + ex.ToString());
            }

        }

        /// <summary>
        /// Takes one sample from a slot queue and writes its value and timestamp at position, and
        /// writes the timestamp again at slotIndex in MAX86178Timestamp.
        /// </summary>
        public void Cl_data_Dequeue(ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot,
            int data_length,ref DataPacketClass datapacket,int position,int slotIndex)
        {
            DataPacketClass.CoolidgeData dequeue_data;
            double CL_data = 0;
            double CL_timestamp = 0;
            ADPDCL_Slot.TryDequeue(out dequeue_data);
            CL_data = dequeue_data.DATA;
            CL_timestamp = dequeue_data.Timestamp;
                datapacket.MAX86178_DATA[position] = CL_data;
                datapacket.MAX86178_TS[position] = CL_timestamp;
            datapacket.MAX86178Timestamp[slotIndex] = CL_timestamp;
        }



        /// <summary>
        /// Each slot owns two consecutive sample positions: A 0, B 2, C 4. Any other slot type
        /// returns 0, the same as slot A.
        /// </summary>
        public int GetCoolidgeSampleIndex(SlotType streamType)
        {
            int nIndex = 0;
            try
            {
                SlotType stream_UID = (SlotType)streamType;

                switch (stream_UID)
                {
                    case SlotType.SLOT_A:

                        nIndex = 0;

                        break;

                    case SlotType.SLOT_B:

                        nIndex = 2;

                        break;

                    case SlotType.SLOT_C:

                        nIndex = 4;

                        break;

                   
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }

            return nIndex;
        }

        /// <summary>
        /// Gives the slot's index in the channel arrays: A 0, B 1, C 2. Any other slot type returns
        /// 0.
        /// </summary>
        public int GetCoolidgeChannelIndex(SlotType streamType)
        {
            int nIndex = 0;
            try
            {
                SlotType stream_UID = (SlotType)streamType;
                switch (stream_UID)
                {

                    case SlotType.SLOT_A:

                        nIndex = 0;

                        break;

                    case SlotType.SLOT_B:

                        nIndex = 1;

                        break;

                    case SlotType.SLOT_C:

                        nIndex = 2;

                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }

            return nIndex;
        }
    }
}

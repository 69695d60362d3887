/*
 * Turns decoded M2M2 packets into Json.NET JObject fragments for a JSON log. Convert is the entry
 * point. It reloads the JSONGenerateRawPacket app setting, then switches on packet.Source and
 * hands the packet to a static parser in ParseM2M2headerClass or ParseSensorStreamClass. For some
 * addresses the first payload byte picks the parser. Exceptions from the parsers are swallowed,
 * and a packet that yields no JObject is wrapped raw under a NotParsed key unless static flags on
 * M2M2Packet say otherwise. Small static helpers build version and math-operation objects, and
 * many public static fields hold per-stream tick state that lasts for the whole process.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace LogHandlerSpO2
{
    /// <summary>
    /// Disassemble Packets 
    /// </summary>
    class DisassemblePacket
    {
        /*Maximum Value in ticks for 24 hours 2764800000*/
        public const double MaxTicksPerDay = 2764800000;

        /*One day in ticks 86400000*/
        public const double OneDayTicks = 86400000;
        /// <summary>
        /// Stored as double like the other timing constants, so expressions that mix it with tick
        /// values are evaluated in floating point rather than integer arithmetic.
        /// </summary>
        public const double HALFINTMAX = 67108864; // 2^26
        /// <summary>
        /// One more than uint.MaxValue, so it equals the number of distinct values a 32-bit
        /// unsigned counter can hold before it wraps back to 0.
        /// </summary>
        public const double INTMAX = 4294967296; // 2^32
        public const int KeyID = 49407;
        /// <summary>
        /// Public, static and not const, so any code in the process can change it. The starting
        /// value 32000 equals FreqFactor (32) times 1000.
        /// </summary>
        public static double frequencyResolution = 32000;
        public static double FreqFactor = 32; //32 for Gen2, 1 for Gen1
        public static int BatFreqFactor = 1; //32 for Gen2, 1 for Gen1
        public static int BatTimeZone_sec = 0;    //EST    
        /// <summary>
        /// The only tick holder here typed uint; the per-stream DateTime tick fields below are
        /// double, so they can hold values past INTMAX.
        /// </summary>
        public static uint GPMTimeTicks = 0; // GPM time
        public static double GPMDateTimeTicksRef = 0; //GPM  DateTime (ticks) reference
        /// <summary>
        /// One DateTime tick accumulator per stream family. Because they are static, each keeps its
        /// value from one packet to the next and is shared by every DisassemblePacket instance, so
        /// a new run starts from whatever the last run left unless other code sets them back to 0.
        /// </summary>
        public static double GPMDateTimeTicks = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAdpdA = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAdpdB = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAdpdcl = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAdxl = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksShEcg = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksShBioz = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksEcg = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksEda = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksSyncAdpd = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksSyncAdxl = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksPpg = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksPedo = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksBcm = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksBiaAlgo = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAgc = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksStaticAgc = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksTemp = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAD7156 = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksBat = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksHrv = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksSqi = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksMD = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksSWO2 = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksRR = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksHrm = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksRRAlgo = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksPRAlgo = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksSpO2 = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksMAX30208 = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksAMA = 0; //GPM  DateTime (ticks)
        public static double GPMDateTimeTicksDebugRegConfig = 0; //GPM  DateTime (ticks)

        /// <summary>
        /// Static auto-property with no initializer, so it reads 0 until assigned.
        /// </summary>
        public static int Mcu_Type { get; set; }
        /// <summary>
        /// Last raw tick per stream, typed uint like GPMTimeTicks. These fields also start at 0 and
        /// keep their values across packets and instances.
        /// </summary>
        public static uint previouspsticksPed = 0;
        public static uint previouspsticksBat = 0;
        public static uint previouspsticksTemp = 0;
        public static uint previouspsticksAD7156 = 0;
        public static uint previouspsticksAdpdA = 0;
        public static uint previouspsticksAdpdB = 0;
        public static uint previouspsticksAdpdcl = 0;
        public static uint previouspsticksSPO2 = 0;
        public static uint previouspsticksAdpdcl_IntStatus = 0;
        public static uint previouspsticksAdxl = 0;
        public static uint previouspsticksSH_Ecg = 0;
        public static uint previouspsticksSH_Bioz = 0;
        public static uint previouspsticksHrv = 0;
        public static uint previouspsticksBcm = 0;
        public static uint previouspsticksBiaAlgo = 0;
        public static uint previouspsticksEcg = 0;
        public static uint previouspsticksEda = 0;
        public static uint previouspsticksAd7689 = 0;
        public static uint previouspsticksSyncAdpd = 0;
        public static uint previouspsticksSyncAdxl = 0;
        public static uint previouspsticksAgc = 0;
        public static uint previouspsticksStaticAgc = 0;
        public static uint previouspsticksPpg = 0;
        public static uint previouspsticksSQI = 0;
        public static uint previouspsticksSWO2 = 0;
        public static uint previouspsticksRR = 0;
        public static uint previouspsticksMD = 0;
        public static uint previouspsticksHrm = 0;
        public static uint previouspsticksRRAlgo = 0;
        public static uint previouspsticksPRAlgo = 0;
        public static uint previouspsticksSpO2 = 0;
        public static uint previouspsticksMAX30208 = 0;
        public static uint previouspsticksAMA = 0;
        public static uint previouspsticksDebugRegConfig = 0;


        /// <summary>
        /// Static flags that start false; Convert neither reads nor writes them.
        /// </summary>
        public static bool isADPDAMode = false;
        public static bool isADPDBMode = false;

        public static int QoffsetStatus { get; set; } = 0;

        /// <summary>
        /// Response command bytes that Convert matches against packet.Payload[0] to choose between
        /// an algorithm-info parser and an LCFG parser on one address. 0x47 selects the PPG
        /// algo-info parse.
        /// </summary>
        const byte ADIMAILPPGAPPCMDGETALGOVENDORVERSIONRESP = 0x47;// M2M2_APP_RESP_GET_ALGO_LIB_INFO;
        /// <summary>
        /// 0x5F selects the ECG algo-info parse on the ECG algo address.
        /// </summary>
        const byte ADIMAILECGAPPCMDGETALGOVENDORVERSIONRESP =  0x5F;// M2M2_APP_RESP_GET_ALGO_LIB_INFO;
        /// <summary>
        /// 0x17 sends ECG, MD and SWO2 algo packets to the LCFG parser, and SAA_SPO2 packets too
        /// when WatchType is 6.
        /// </summary>
        const byte ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP = 0x17;//M2M2_APPLICATION_COMMON_RESP_CMD_STREAM_READ_LCFG
        /// <summary>
        /// Checked only on the PPG algo address, where it selects the LCFG parse labelled PPG; the
        /// ECG address checks 0x17 instead.
        /// </summary>
        const byte ADIMAILAPPLICATIONCOMMONCMDSTREAMGETLCFGRESP = 0x13;//M2M2_APPLICATION_COMMON_RESP_CMD_STREAM_GET_LCFG

        public static string CheckGenerateRawPacket = "28e9a04e-245f-4b0f-815f-222cfd04f4f4";
        /// <summary>
        /// Reassigned at the start of every Convert call from the JSONGenerateRawPacket app
        /// setting. A missing key makes it null, and an exception during the read makes it
        /// string.Empty.
        /// </summary>
        public static string GenerateRawPacket = string.Empty;

        public static int G_Timezone { get; set; } = 0;

        #region JSON parser
        //JSON parser - main branch of local functions

        /// <summary>
        /// Assign the version string to JObject
        /// </summary>
        /// <param name="version">JSON parser version string</param>
        /// <returns>Sofware JSON parser version in Jason</returns>
        public static JObject JsonVersion(string version)
        {
            // Produces a one-property object; for version "1.0" the result is
            // {"JSONVersion":"1.0"}.
            return new JObject(new JProperty("JSONVersion", version));
        }

        /// <summary>
        /// Assigns Math Operation datas to JObject
        /// </summary>
        /// <param name="data_MathOp">user defined math operation</param>
        /// <returns>MathOperation in Jason</returns>
        public static JObject Math_Operation(List<PacketStructureClass.MathOp_Pair> data_MathOp)
        {
            // The Select is enumerated when the JProperty is built, giving a JSON array with one
            // {Operation, Result} object per pair in list order. An empty list yields
            // "MathOperation": [], and a null list throws ArgumentNullException to the caller,
            // unlike MathOperation_Multislot, which catches it.
            return new JObject(new JProperty("MathOperation", data_MathOp.Select(mathOp_data => new JObject(
                                                              new JProperty("Operation", mathOp_data.Operation),
                                                              new JProperty("Result", mathOp_data.Result)))));
        }

        /// <summary>
        /// Assigns Math Operation datas to JObject
        /// </summary>
        /// <param name="data_MathOp">user defined math operation</param>
        /// <returns>MathOperation in Jason</returns>
        public static JObject Math_Operation_calib(List<PacketStructureClass.MathOp_calib_Pair> data_MathOp)
        {
            // Same array shape as Math_Operation with a third field per entry: Result holds
            // Result_Opr and Result_calib holds Result_Opr_Calib.
            return new JObject(new JProperty("MathOperation", data_MathOp.Select(mathOp_data => new JObject(
                                                              new JProperty("Operation", mathOp_data.Operation),
                                                              new JProperty("Result", mathOp_data.Result_Opr),
                                                              new JProperty("Result_calib",mathOp_data.Result_Opr_Calib)))));
        }

        /// <summary>
        /// Assigns MathOperation_Multislot datas to JObject
        /// </summary>
        /// <param name="data_MathOp">Math operation</param>
        /// <returns>MathOperation_Multislot in Jason</returns>
        public static JObject MathOperation_Multislot(List<PacketStructureClass.MathOp_Pair> data_MathOp)
        {
            // Starts null so a failure inside the try returns null rather than a partly built
            // object.
            JObject math_out = null;
            try
            {
                // Same array layout as Math_Operation. Because it is built inside the try, a null
                // list or a throwing property getter is caught here instead of reaching the
                // caller.
                math_out = new JObject(new JProperty("MathOperation", data_MathOp.Select(mathOp_data => new JObject(
                                                                   new JProperty("Operation", mathOp_data.Operation),
                                                                   new JProperty("Result", mathOp_data.Result)))));
            }
            catch (Exception e)
            {
                // The error is only written to the console, so callers must handle a null return.
                Console.WriteLine(e.Message);
            }
            return math_out;
        }

        /// <summary>
        /// Assigns MathOperation_Multislot datas to JObject
        /// </summary>
        /// <param name="result">Math operation result</param>
        /// <param name="j">Index of the math expression</param>
        /// <returns>MathOperation_Multislot in Jason</returns>
        public static JObject MathOperation_Multislot1(double result, int j)
        {
            // Builds one nested object, not an array, for a single expression. The Operation text
            // comes from MathOperation.math_list[j].math_expression, so j must be a valid index or
            // the indexer throws. For j = 0 and result 2.5 the output is
            // {"MathOperation":{"Operation":<first expression>,"Result":2.5}}.
            return new JObject(new JProperty("MathOperation", new JObject(
                                             new JProperty("Operation", MathOperation.math_list[j].math_expression),
                                             new JProperty("Result", result))));
        }

        /// <summary>
        /// Assign the SoftwareVersion string to JObject
        /// </summary>
        /// <param name="version">SoftwareVersion</param>
        /// <returns>SoftwareVersion in Jason</returns>
        public static JObject ApplicationVersion(string version)
        {
            // Same one-property pattern as JsonVersion, under the SoftwareVersion key.
            return new JObject(new JProperty("SoftwareVersion", version));
        }

        /// <summary>
        /// Assigns the raw paket to JObject
        /// </summary>
        /// <param name="packet">Packet</param>
        /// <returns>Unkown in Jason</returns>
        public JObject Parse_NotParsed(M2M2Packet packet)
        {
            // Fallback used by Convert. The serialization from
            // SerializeM2M2Packets.SerializeRawPacket, tagged App_Stream.UNKNOWN, is copied into a
            // new JObject under the NotParsed key.
            return new JObject(new JProperty("NotParsed", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.UNKNOWN))));
        }

        /// <summary>
        /// Assigns the NotParsed_Data to JObject
        /// </summary>
        /// <param name="notparsed_buff">NotParsed_Data</param>
        /// <returns>NotParsed_Data in Jason</returns>
        public JObject NotParsed_Data(byte[] notparsed_buff)
        {
            // BitConverter.ToString writes each byte as two uppercase hex digits joined by
            // hyphens, so {0x01, 0xAB, 0x0F} becomes "01-AB-0F". An empty array gives an empty
            // string, and null throws ArgumentNullException.
            return new JObject(new JProperty("NotParsed", new JObject(new JProperty("RawPacket", BitConverter.ToString(notparsed_buff)))));
        }
        /// <summary>
        /// Calls the individual packet parsing
        /// </summary>
        /// <param name="packet">packet</param>
        /// <returns>invidual packet datas in Jason</returns>
        public JObject Convert(M2M2Packet packet)
        {
            // Stays null if no case matches, if a matching case sets nothing, or if a parser
            // throws; that null decides which fallback runs below.
            JObject rj = null;
            try
            {
                // Read for every packet rather than once. AppSettings returns null for a missing
                // key instead of throwing, so GenerateRawPacket can be null as well as empty.
                GenerateRawPacket = ConfigurationManager.AppSettings["JSONGenerateRawPacket"];
            }
            catch (Exception e)
            {
                // A failure reading configuration is logged and does not stop the packet from
                // being dispatched below.
                Console.WriteLine("Convert Exception: " + e);
                // Overwrites the value stored by the previous call, so a failed read never leaves
                // an earlier setting in place.
                GenerateRawPacket = string.Empty;
            }
            // One try covers every parser call. Any exception, including an
            // IndexOutOfRangeException from reading Payload[0] on an empty payload, leaves rj null
            // and sends the packet to the fallback.
            try
            {
                // Dispatch by source address. An address with no case falls through with rj still
                // null.
                switch (packet.Source)
                {
                    // The log, system and algorithm header addresses in this first group go to
                    // ParseM2M2headerClass; most sensor stream addresses further down go to
                    // ParseSensorStreamClass.
                    case App_Stream.RALDAREN_MAIL_ADDR_WTLOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_WTLOG(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_ADPDCLWTLOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ADPDCLWTLOG(packet); 
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_ECGLOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ECGLOG(packet); 
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_MATH_OP_LOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG(packet); 
                        break;
                    case App_Stream.RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG(packet); 
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_Q_OFFSET_LOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_LOG(packet); 
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG(packet); 
                        break;
                    case App_Stream.RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG(packet);
                        break;


                    case App_Stream.RALDAREN_MAIL_ADDR_SYS_PS: // 0xC580
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SYS_PS(packet);
                        break;
                    case App_Stream.RALDAREN_MAIL_ADDR_SYS_PM:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SYS_PM(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SH_INFO: //0xC827
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SH_INFO(packet);
                        break;

                        //Analog Core blocks
                    case App_Stream.RALDAREN_MAIL_ADDR_PEDO_ALGO:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_PEDO_ALGO(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SQI_ALGO:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SQI_ALGO(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_A:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_B:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_C:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_D:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_E:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_F:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_G:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_H:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_I:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_J:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_K:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_L:
                        // appStreamHeader is a static on ParseSensorStreamClass, so it is set
                        // before each call. The ADPD slot, numbered stream, SPO2 slot and MAX86178
                        // groups all reuse this parser and differ here only in this label and in
                        // packet.Source.
                        ParseSensorStreamClass.appStreamHeader = "ADPDCLAppStream";
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(packet, packet.Source);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM1:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM2:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM3:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM4:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM5:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM6:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM7:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM8:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM9:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM10:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM11:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM12:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM13:
                        // The thirteen numbered ADPD stream addresses take the same label and
                        // parser as the twelve ADPDCFG slots above.
                        ParseSensorStreamClass.appStreamHeader = "ADPDCLAppStream";
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(packet, packet.Source);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_A:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_B:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_C:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_D:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_E:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_F:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_G:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_H:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_I:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_J:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_K:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SPO2CFG_L:
                        // SPO2 slots also use the ADPDCL parser but with the label SPO2AppStream.
                        // Leaving the label unset would keep whatever the previous packet stored
                        // in the static.
                        ParseSensorStreamClass.appStreamHeader = "SPO2AppStream";
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(packet, packet.Source);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_MAX86178CFG_MEAS1:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_MAX86178CFG_MEAS2:
                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_MAX86178CFG_MEAS3:
                        // Three measurement addresses labelled MAX86178AppStream, again through
                        // the shared ADPDCL parser.
                        ParseSensorStreamClass.appStreamHeader = "MAX86178AppStream";
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(packet, packet.Source);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_HRM_RESULT:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSORHUB_WHRM(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_SPO2_RESULT:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSORHUB_WSPO2(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_RR_RESULT:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSORHUB_RR(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSORHUB_PR:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSORHUB_PR(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_MAX30208:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSORHUB_MAX30208(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SAA_SPO2:
                        // How this address is parsed depends on the static WatchType. For 6 it is
                        // treated as RR data: the LCFG parse when Payload[0] is 0x17, the RR algo
                        // parse otherwise. For any other value it is parsed as an SpO2 sensor
                        // stream.
                        if (ParseM2M2headerClass.WatchType == 6)
                        {
                            if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "RR");
                            else rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_RR_ALGO(packet);
                        }
                        else
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SPO2_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SQI_STREAM:
                        rj = ParseSensorStreamClass.Parse_SQI_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPDCFG_Mode_TRIM_INTSTATUS:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream(packet);
                        break;//Accelerometer data - ADXL362 sensor data

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_ECG_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SH_ECG_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_BIOZ_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SH_BIOZ_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SENSORHUB_AMA:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSORHUB_AMA(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_ECG_STREAM:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ECG_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_EDA_STREAM:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_EDA_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_AD7689:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_AD7689_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SAA_SLEEP:
                    case App_Stream.RALDAREN_MAIL_ADDR_SH_ADT7420:
                    case App_Stream.RALDAREN_MAIL_ADDR_SH_ADT7420_AVERAGE:
                    case App_Stream.RALDAREN_MAIL_ADDR_MAX30208_TEMP:
                    case App_Stream.RALDAREN_MAIL_ADDR_SH_MAX30208_AVERAGE:
                        // Five addresses, including SAA_SLEEP, all go through Parse_TEMP.
                        rj = ParseSensorStreamClass.Parse_TEMP(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SH_AD7156:
                        rj = ParseSensorStreamClass.Parse_AD7156(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_ALGO_PED:
                        rj = ParseSensorStreamClass.Parse_PED(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADPD_AGC_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_AGC_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSORHUB_Reg_Configuration:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SH_Reg_Configuration_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_SENSORHUB_DEBUG_INFO:
                        rj = ParseSensorStreamClass.Parse_SH_Debug_Reg_Configuration_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_STATIC_AGC_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_STATIC_AGC_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SAA_BAT:
                        rj = ParseSensorStreamClass.Parse_BAT(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_ADXLADPD_SYNC_t:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_Synchronized_PPG_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_SAMPLING_ADPD4000_CFG_A:
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(packet, "ADPD");
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_SAMPLING_ADPD4000_CFG_B:
                        // A first payload byte of 0x49 selects the slot-info parse. Any other byte
                        // is parsed as a DCFG labelled ADPD4X00, while CFG_A is always labelled
                        // ADPD.
                        if (packet.Payload[0] == 0x49)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ADPD_GETSLOT(packet, "GetSlotInfo");
                        else
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(packet, "ADPD4X00");
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_SH_SAMPLING_ADPD4000_CFG_C:
                        // Sets the static is_CombineADXL before parsing. Nothing in Convert clears
                        // it, so it stays true for every later packet.
                        ParseM2M2headerClass.is_CombineADXL = true;
                        rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(packet, "ADXL");
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_DATA_PPG_Algo:
                        // Two independent ifs: 0x47 gives the algo-info parse and 0x13 the LCFG
                        // parse. Any other first byte leaves rj null, so the packet ends up
                        // wrapped as NotParsed.
                        if (packet.Payload[0] == ADIMAILPPGAPPCMDGETALGOVENDORVERSIONRESP)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_PPG_ALGO(packet);

                        if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMGETLCFGRESP)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "PPG");

                        break;//PPG data sent from MDK

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_DATA_ECG_Algo:
                        // Same pattern as the PPG address, except that the LCFG response byte
                        // checked here is 0x17.
                        if (packet.Payload[0] == ADIMAILECGAPPCMDGETALGOVENDORVERSIONRESP)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ECG_ALGO(packet);

                        if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "ECG");

                        break;//Mutliple ECG data sent from MDK

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_DATA_MD_Algo:
                        // Unlike PPG and ECG, any first byte other than 0x17 goes to the MD algo
                        // parser. This address reaches the NotParsed fallback only if that parser
                        // returns null or throws.
                        if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "MD");
                        else
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MD_ALGO(packet);

                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_DATA_SWO2_Algo:
                        // Same either/or split as MD, for the SWO2 algo address.
                        if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "SWO2");
                        else
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SWO2_ALGO(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_AD5940_ImpData_I_Q:
                    case App_Stream.RALDAREN_MAIL_ADDR_AD5940_ImpData_MagPhase:
                    case App_Stream.RALDAREN_MAIL_ADDR_AD5940_ImpData_RealImpz_ImagImpz:
                    case App_Stream.RALDAREN_MAIL_ADDR_AD5940_ImpData_RzMagRzPhaseRealZImagZ:
                        // All four AD5940 impedance formats share Parse_REF_HR; the format is not
                        // told apart here.
                        rj = ParseSensorStreamClass.Parse_REF_HR(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SUBJECT_ID:   // To retrieve Subject Id from FW
                        rj = ParseM2M2headerClass.Parse_SUBJECT_ID(packet);
                        break;
                    /******---Wearable Algorithm Validation Datas---********/

                    case App_Stream.RALDAREN_MAIL_ADDR_PPG_HRV_RESULT_Stream:
                    rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_APP_HRV_Info(packet);
                    break;

                    case App_Stream.RALDAREN_MAIL_ADDR_MD_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_MD_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_SENSOR_DATA_SWO2_Stream:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SWO2_Stream(packet);
                        break;

                    case App_Stream.RALDAREN_MAIL_ADDR_RR_STREAM:
                        rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_RR_Stream(packet);
                        break;
                    case App_Stream.RALDAREN_MAIL_ADDR_BCM_STREAM:
                        rj = ParseSensorStreamClass.Parse_BCM_Data(packet);
                        break;

                    case App_Stream.M2M2_ADDR_SENSOR_DATA_SH_BIA_ALGO:
                        rj = ParseSensorStreamClass.Parse_BIAAlgo_Data(packet);
                        break;

                }
            }
            catch (Exception) { }
            // Fallback rules, checked in order. A null result is wrapped as NotParsed unless
            // M2M2Packet.IsLastNotparsedPacket is set. If that flag is set and isTimestampInvalid
            // is also set, null is returned with both flags unchanged. In every other case both
            // flags are cleared.
            if (rj == null && !M2M2Packet.IsLastNotparsedPacket)
            {
                rj = Parse_NotParsed(packet);

            }
            else if (rj == null && M2M2Packet.isTimestampInvalid)
            {
                // Returns without clearing either flag, so the next packet that also yields null
                // takes this same path again.
                return null;
            }
            else
            {
                // Reached for any non-null result, and also for a null result when
                // IsLastNotparsedPacket is set but isTimestampInvalid is not. That null is
                // returned at the end after the flags are cleared.
                M2M2Packet.IsLastNotparsedPacket = false;
                M2M2Packet.isTimestampInvalid = false;

                // Length check: the payload must be packet.Length minus 8 or minus 7 bytes. For
                // Length 20, a 12- or 13-byte payload keeps rj, while 11 or 14 discards the parsed
                // result and returns null. The NotParsed branch above skips this check.
                if (packet.Length + 1 - 8 != packet.Payload.Length && packet.Length - 8 != packet.Payload.Length)
                {
                    return null;
                }
            }
            // Holds the parsed object, the NotParsed wrapper, or null from the branch where
            // IsLastNotparsedPacket was already set.
            return rj;
        }


        #endregion
    }
}

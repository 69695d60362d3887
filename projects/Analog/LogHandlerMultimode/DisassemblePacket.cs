/*
 * Turns one decoded M2M2 packet into a Newtonsoft JSON object by switching on its 16-bit source
 * address and passing it to the matching static parser. It also provides small builders that wrap
 * version strings, math-operation result lists and unparsed raw bytes in single-property JSON
 * objects. Convert reads the raw-packet app setting, dispatches, and then decides what to return.
 * A packet that no parser claimed is either wrapped as NotParsed or dropped, depending on two
 * static flags on M2M2Packet, and a parsed packet must pass a payload-length check. All fields
 * here are static or constant, so every instance and caller shares the same timestamp, tick and
 * mode values.
 */
using System;
using M2M2toJSON;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Collections.Generic;

namespace LogHandlerMultimode
{
    class DisassemblePacket
    {
        /// <summary>
        /// The value 8.64e7 equals 24 × 60 × 60 × 1000, or 86,400,000.
        /// </summary>
        public const double OneDayTicks = 8.64e7;
        public const double HALFINTMAX = 6.7108864e7;
        /// <summary>
        /// As a double this holds 4,294,967,296 exactly, which is one more than uint.MaxValue, so
        /// it is the modulus of a 32-bit counter rather than its largest value.
        /// </summary>
        public const double INTMAX = 4.294967296e9;       //2^32;
        public const int KeyID = 0xC0FF;
        /// <summary>
        /// Static auto-properties, so a single value is shared by every caller in the process; each
        /// starts at 0 until something sets it.
        /// </summary>
        public static int Mcu_Type { get; set; }

        public static int QoffsetStatus { get; set; }

        public static int G_Timezone { get; set; }

        public static bool isADPDAMode;

        public static bool isADPDBMode;

        public static double frequencyResolution = 1000d;
        public static double FreqFactor = 1d;
        public static int BatFreqFactor = 1;

        /// <summary>
        /// One double accumulator per stream plus a reference value, all starting at 0; being
        /// static, they keep their values across Convert calls and across instances.
        /// </summary>
        public static double GPMDateTimeTicksRef = 0d;
        public static double GPMDateTimeTicks = 0d;
        public static double GPMDateTimeTicksAdpdA = 0d;
        public static double GPMDateTimeTicksAdpdB = 0d;
        public static double GPMDateTimeTicksAdpdcl = 0d;
        public static double GPMDateTimeTicksAdxl = 0d;
        public static double GPMDateTimeTicksEcg = 0d;
        public static double GPMDateTimeTicksEda = 0d;
        public static double GPMDateTimeTicksSyncAdpd = 0d;
        public static double GPMDateTimeTicksSyncAdxl = 0d;
        public static double GPMDateTimeTicksPpg = 0d;
        public static double GPMDateTimeTicksPedo = 0d;
        public static double GPMDateTimeTicksBcm = 0d;
        public static double GPMDateTimeTicksAgc = 0d;
        public static double GPMDateTimeTicksTemp = 0d;
        public static double GPMDateTimeTicksBat = 0d;
        public static double GPMDateTimeTicksHrv = 0d;

        /// <summary>
        /// Last seen tick values per stream, held as unsigned 32-bit values starting at 0 and
        /// shared process-wide like the timestamp fields above.
        /// </summary>
        public static uint previouspsticksPed = 0;
        public static uint previouspsticksBat = 0;
        public static uint previouspsticksTemp = 0;
        public static uint previouspsticksAdpdA = 0;
        public static uint previouspsticksAdpdB = 0;
        public static uint previouspsticksAdpdcl = 0;
        /// <summary>
        /// Fixed at twelve elements, the same count as the source addresses in each multimode range
        /// that Convert handles (0xC211–0xC21C and 0xB000–0xB00B).
        /// </summary>
        public static uint[] previouspsticksMultimode = new uint[12];
        public static uint previouspsticksSPO2 = 0;
        public static uint previouspsticksAdpdcl_IntStatus = 0;
        public static uint previouspsticksAdxl = 0;
        public static uint previouspsticksHrv = 0;
        public static uint previouspsticksBcm = 0;
        public static uint previouspsticksEcg = 0;
        public static uint previouspsticksEda = 0;
        public static uint previouspsticksAd7689 = 0;
        public static uint previouspsticksSyncAdpd = 0;
        public static uint previouspsticksSyncAdxl = 0;
        public static uint previouspsticksAgc = 0;
        public static uint previouspsticksPpg = 0;

        public static string CheckGenerateRawPacket = "28e9a04e-245f-4b0f-815f-222cfd04f4f4";
        /// <summary>
        /// Overwritten from the JSONGenerateRawPacket app setting at the start of every Convert
        /// call; AppSettings yields null for a missing key, and a failed read sets it to an empty
        /// string instead.
        /// </summary>
        public static string GenerateRawPacket = string.Empty;

        #region FSR Check
        /// <summary>
        /// First-payload-byte command codes; Convert compares packet.Payload[0] with the 0x47 and
        /// 0x13 values to choose a parser for PPG algorithm packets.
        /// </summary>
        private const byte ADIMAILPPGAPPCMDGETALGOVENDORVERSIONRESP = 0X47;
        private const byte ADIMAILECGAPPCMDGETALGOVENDORVERSIONRESP = 0X5F;
        private const byte ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP = 0X17;
        private const byte ADIMAILAPPLICATIONCOMMONCMDSTREAMGETLCFGRESP = 0X13;
        #endregion FSR Check

        #region JSON Output specific

        /// <summary>
        /// Builds an object of the form { "JSONVersion": version }.
        /// </summary>
        public static JObject JsonVersion(string version)
        {
            JObject retJsonVersion = null;
            retJsonVersion = new JObject(
                      new JProperty("JSONVersion", version));

            return retJsonVersion;
        }


        /// <summary>
        /// Builds { "MathOperation": [ ... ] } with one { Operation, Result } object per list item,
        /// in list order, and an empty list gives an empty array. The query is enumerated while the
        /// JProperty is being constructed, so a null list throws ArgumentNullException straight to
        /// the caller.
        /// </summary>
        public static JObject Math_Operation(List<PacketStructureClass.MathOp_Pair> data_MathOp)
        {
            JObject retMathOp = null;
               retMathOp = new JObject(
                  new JProperty("MathOperation",

                    from mathOp_data in data_MathOp
                    select new JObject
                    {
                        new JProperty("Operation", mathOp_data.Operation),
                        new JProperty("Result", mathOp_data.Result),
                    }));
            return retMathOp;
        }

        /// <summary>
        /// Same shape as Math_Operation, but each item puts Result_Opr under "Result" and
        /// Result_Opr_Calib under "Result_calib"; nothing is caught here either.
        /// </summary>
        public static JObject Math_Operation_calib(List<PacketStructureClass.MathOp_calib_Pair> data_MathOp)
        {
            JObject retMathOp = null;
            retMathOp = new JObject(
               new JProperty("MathOperation",

                 from mathOp_data in data_MathOp
                 select new JObject
                 {
                     new JProperty("Operation", mathOp_data.Operation),
                     new JProperty("Result", mathOp_data.Result_Opr),
                     new JProperty("Result_calib", mathOp_data.Result_Opr_Calib),
                 }));
            return retMathOp;
        }

        /// <summary>
        /// Produces the same output as Math_Operation, except that any exception while building,
        /// such as one from a null list, is written to the console and the method returns null
        /// instead of throwing.
        /// </summary>
        public static JObject MathOperation_Multislot(List<PacketStructureClass.MathOp_Pair> data_MathOp)
        {
            JObject retMathOp = null;
            try
            {

                retMathOp = new JObject(
                   new JProperty("MathOperation",

                     from mathOp_data in data_MathOp
                     select new JObject
                     {
                         new JProperty("Operation", mathOp_data.Operation),
                         new JProperty("Result", mathOp_data.Result),
                     }));
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
            }

            return retMathOp;
        }
        /// <summary>
        /// Builds an object of the form { "SoftwareVersion": version }.
        /// </summary>
        public static JObject ApplicationVersion(string version)
        {
            JObject retSwVer= null;
            retSwVer = new JObject(
                      new JProperty("SoftwareVersion", version));

            return retSwVer;
        }

        /// <summary>
        /// An instance method, unlike the builders above. It wraps what
        /// SerializeM2M2Packets.SerializeRawPacket returns (called with false and
        /// App_Stream.UNKNOWN) under a "NotParsed" key; Convert uses it for packets that no parser
        /// handled.
        /// </summary>
        public JObject Parse_NotParsed(M2M2Packet packet)
        {
            JObject retJObect = null;
            retJObect = new JObject(
                           new JProperty("NotParsed",
                                 new JObject(
                                    new JObject(SerializeM2M2Packets.SerializeRawPacket(packet,false,App_Stream.UNKNOWN))
                              )));
            return retJObect;
        }

        /// <summary>
        /// Stores the whole buffer as BitConverter hex text under NotParsed.RawPacket; for example,
        /// bytes 0x01, 0xAB become "01-AB", and an empty buffer gives an empty string.
        /// </summary>
        public JObject NotParsed_Data(byte[] notparsed_buff)
        {
            JObject retJObect = null;
            retJObect = new JObject(
                           new JProperty("NotParsed",
                                 new JObject(
                                    new JProperty("RawPacket", BitConverter.ToString(notparsed_buff))
                              )));
            return retJObect;
        }


        #endregion JSON Output specific

        /// <summary>
        /// Returns the parsed JSON for one packet, the NotParsed wrapper, or null. The parser is
        /// chosen only by packet.Source. A source with no case, or a PPG algorithm packet with
        /// another command byte, leaves ParsedPacket null and falls into the not-parsed handling
        /// below.
        /// </summary>
        public JObject Convert(M2M2Packet packet)
        {
            JObject ParsedPacket = null;
         
            try
            {
                // Read again on every call, so a changed setting applies from the next packet
                // onward.
                GenerateRawPacket = ConfigurationManager.AppSettings["JSONGenerateRawPacket"];
               
            }
            catch (Exception error)
            {
                Console.WriteLine("Convert Exception: " + error);
                GenerateRawPacket = string.Empty;
            }

            // An exception from any parser, including an IndexOutOfRangeException from reading
            // Payload[0] of an empty payload, is only written to debug output. The assignment
            // never happens in that case, so ParsedPacket stays null and the packet is treated as
            // unparsed.
            try
            {
                switch (packet.Source)
                {
                    #region ADPDCL WTLOGGER        
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_ADPDCLWTLOG:           //54528
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ADPDCLWTLOG(packet);
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_ECGLOG:                //54016
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ECGLOG(packet);
                        break;
                    }
                    case 0xD700:                                               // LAB168 ADPDCL PROCESSED PACKET  &  ADPDCL CALIB                                                          
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG(packet);
                        break;
                    }
                    case 0xE100:                                              //LAB167 Select Multislot streams PROCESSED PACKET                                                        
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT(packet);
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG:  //56576 
                        {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG(packet);
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG:      //55552
                        {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG(packet);
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG:        //58112 
                        {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG(packet);
                        break;
                    }
                    #endregion ADPDCL WTLOGGER

                    // HW
                    #region System Control Packets                 
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_SYS_PS:                // 50560
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SYS_PS(packet);
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_SYS_PM:                // 50432
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SYS_PM(packet);
                        break;
                    }
                    #endregion System Control Packets


                    #region Sensor Control Packets                  

                     case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_PEDO_ALGO:            // 49924
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_PEDO_ALGO(packet);
                        break;
                    }

                    // ADPDCL MultiMode
                    case 0xC211:
                    case 0xC212:
                    case 0xC213:
                    case 0xC214:
                    case 0xC215:
                    case 0xC216:
                    case 0xC217:
                    case 0xC218:
                    case 0xC219:
                    case 0xC21A:
                    case 0xC21B:
                    case 0xC21C:
                    {
                        // Both multimode address ranges set the same static header string on
                        // ParseSensorStreamClass just before the parse call and pass the source
                        // address through, so one parser serves all 24 addresses.
                        ParseSensorStreamClass.appStreamHeader = "ADPDCLAppStream";
                        ParsedPacket = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_MultiMode_Stream(packet, packet.Source);
                        break;
                    }


                    // A second range of twelve addresses, 0xB000 to 0xB00B, handled exactly like
                    // 0xC211 to 0xC21C.
                    case 0xB000:
                    case 0xB001:
                    case 0xB002:
                    case 0xB003:
                    case 0xB004:
                    case 0xB005:
                    case 0xB006:
                    case 0xB007:
                    case 0xB008:
                    case 0xB009:
                    case 0xB00A:
                    case 0xB00B:
                    {
                        ParseSensorStreamClass.appStreamHeader = "ADPDCLAppStream";
                        ParsedPacket = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_MultiMode_Stream(packet, packet.Source);
                        break;
                    }

                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM:     // 49666
                    {
                        ParsedPacket = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream(packet);
                        break;
                    }

                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL:  // 50181
                    {
                        ParsedPacket = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL_Stream(packet); // 50181
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_SENSOR_PPG_STREAM:             //50176
                    {
                        ParsedPacket = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_Stream(packet);
                        break;
                    }
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_PPG_ALGO:                      //49920
                    {

                        // The two checks are separate ifs, but their constants differ (0x47 and
                        // 0x13), so at most one of them assigns; any other first byte leaves
                        // ParsedPacket null.
                        if (packet.Payload[0] == ADIMAILPPGAPPCMDGETALGOVENDORVERSIONRESP)
                        {
                            ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_PPG_ALGO(packet);
                        }

                        //FSR Check
                        if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMGETLCFGRESP)
                        {
                            ParsedPacket = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "PPG");
                        }
                        break;
                    }

                    #endregion Sensor Control Packet
                    case (ushort)RALDAREN_MAIL_ADDR_INFO.RALDAREN_MAIL_ADDR_PC_HWHERALTBT:                 // 50433
                    {
                        ParsedPacket = ParseM2M2headerClass.Parse_SUBJECT_ID(packet);
                        break;
                    }
                }
            }
            catch (Exception error)
            {
                Debug.WriteLine(error.Message);
            }

            // Three outcomes follow. If nothing was parsed and IsLastNotparsedPacket is clear, the
            // raw packet is returned wrapped as NotParsed, without touching either flag and
            // without the length check. If nothing was parsed and isTimestampInvalid is set, the
            // result is null. Otherwise both flags are cleared and the length check runs; this
            // branch is also reached with ParsedPacket null when only IsLastNotparsedPacket is
            // set, and then null is returned either way.
            if (ParsedPacket == null && M2M2Packet.IsLastNotparsedPacket == false)
            {
                ParsedPacket = Parse_NotParsed(packet);

            }
            else if (ParsedPacket == null && M2M2Packet.isTimestampInvalid == true)
            {
                return null;
            }
            else
            {
                M2M2Packet.IsLastNotparsedPacket = false;
                M2M2Packet.isTimestampInvalid = false;

                // Accepts a payload of Length − 7 or Length − 8 bytes. For example, with Length
                // 20, payloads of 13 or 12 bytes pass, while a 10-byte payload makes a parsed
                // packet be dropped as null.
                if ((packet.Length + 1 - 8) != packet.Payload.Length)
                {
                    if ((packet.Length - 8) != packet.Payload.Length)
                    {
                        return null;
                    }
                }
            }
            return ParsedPacket;
        }

    }

}

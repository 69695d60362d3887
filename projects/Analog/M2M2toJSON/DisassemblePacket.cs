/*
 * Turns one parsed device packet into a JSON record and holds the static timing state the stream
 * parsers share. Convert reads the raw-packet setting, picks a parser from the packet's source
 * address and then checks the payload length before returning the record. A source that matches no
 * parser, or a parser that throws, leaves a null result. That null becomes a NotParsed record, or
 * null, depending on two static flags on M2M2Packet. InitTicks uses reflection to clear the tick
 * fields by name prefix, so new tick fields must follow that naming to be reset between logs.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;

namespace M2M2toJSON
{
    /// <summary>
    /// Shared tick state of the log conversion and the packet dispatch: Convert hands a packet to
    /// the parser of its source address and returns the JSON record, or a "NotParsed" record for a
    /// source nobody parses. LogHandlerSpO2.DisassemblePacket does the same for the SpO2 parser.
    /// </summary>
    class DisassemblePacket
    {
        /// <summary>
        /// Ticks per millisecond: 32 for Gen2 boards, 1 for Gen1.
        /// </summary>
        public static double frequencyResolution = 32000;
        public static double FreqFactor = 32;
        /// <summary>
        /// Neither InitTicks prefix matches this name, so this value is kept across logs.
        /// </summary>
        public static int BatTimeZone_sec = 0;
        /// <summary>
        /// G_Timezone and Mcu_Type are properties, and reflection's GetFields does not return their
        /// backing fields, so InitTicks leaves both untouched.
        /// </summary>
        public static int G_Timezone { get; set; } = 0;
        public static int Mcu_Type { get; set; }

        // The time of the last record of each stream: the board's tick value and the date-time
        // (ticks) it stands for. All stay set for the whole run; InitTicks clears them.
        public static uint GPMTimeTicks = 0;
        /// <summary>
        /// The reference tick value also starts with GPMDateTimeTicks, so InitTicks sets it back to
        /// 0.0 along with the per-stream values.
        /// </summary>
        public static double GPMDateTimeTicksRef = 0;
        public static double GPMDateTimeTicks = 0;
        public static double GPMDateTimeTicksAdpdA = 0;
        public static double GPMDateTimeTicksAdpdB = 0;
        public static double GPMDateTimeTicksAdpdcl = 0;
        public static double GPMDateTimeTicksAdxl = 0;
        public static double GPMDateTimeTicksEcg = 0;
        public static double GPMDateTimeTicksEda = 0;
        public static double GPMDateTimeTicksSyncAdpd = 0;
        public static double GPMDateTimeTicksSyncAdxl = 0;
        public static double GPMDateTimeTicksPpg = 0;
        public static double GPMDateTimeTicksPedo = 0;
        public static double GPMDateTimeTicksBcm = 0;
        public static double GPMDateTimeTicksBiaAlgo = 0;
        public static double GPMDateTimeTicksAgc = 0;
        public static double GPMDateTimeTicksStaticAgc = 0;
        public static double GPMDateTimeTicksTemp = 0;
        public static double GPMDateTimeTicksAD7156 = 0;
        public static double GPMDateTimeTicksBat = 0;
        public static double GPMDateTimeTicksHrv = 0;
        public static double GPMDateTimeTicksSqi = 0;
        public static double GPMDateTimeTicksMD = 0;
        public static double GPMDateTimeTicksSWO2 = 0;
        public static double GPMDateTimeTicksRR = 0;

        /// <summary>
        /// Every previous-tick field is a uint whose name starts with previouspsticks; InitTicks
        /// relies on that to set each one to 0u. A new field added here needs both the prefix and
        /// the uint type to be reset the same way.
        /// </summary>
        public static uint previouspsticksPed = 0;
        public static uint previouspsticksBat = 0;
        public static uint previouspsticksTemp = 0;
        public static uint previouspsticksAD7156 = 0;
        public static uint previouspsticksAdpdA = 0;
        public static uint previouspsticksAdpdB = 0;
        public static uint previouspsticksAdpdcl = 0;
        public static uint previouspsticksSPO2 = 0;
        public static uint previouspsticksAdxl = 0;
        public static uint previouspsticksHrv = 0;
        public static uint previouspsticksBcm = 0;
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

        /// <summary>
        /// These flags match neither prefix, so InitTicks clears them by name after its loop.
        /// </summary>
        public static bool isADPDAMode = false;
        public static bool isADPDBMode = false;

        /// <summary>
        /// Source of the participant (subject ID) record; LogHandlerMultimode's dispatch names it
        /// RALDAREN_MAIL_ADDR_PC_HWHERALTBT.
        /// </summary>
        const int SubjectIdSource = 0xC501;
        /// <summary>
        /// These four constants are compared only with the first payload byte. 0x17 is used for the
        /// ECG, MD and SWO2 sources, and 0x13 only for PPG.
        /// </summary>
        const byte ADIMAILPPGAPPCMDGETALGOVENDORVERSIONRESP = 0x47;
        const byte ADIMAILECGAPPCMDGETALGOVENDORVERSIONRESP = 0x5F;
        const byte ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP = 0x17;
        const byte ADIMAILAPPLICATIONCOMMONCMDSTREAMGETLCFGRESP = 0x13;

        /// <summary>
        /// The raw payload goes into every record only when the JSONGenerateRawPacket setting holds
        /// this marker.
        /// </summary>
        public static string CheckGenerateRawPacket = "28e9a04e-245f-4b0f-815f-222cfd04f4f4";
        /// <summary>
        /// This is overwritten at the start of every Convert call, so a change to the setting takes
        /// effect on the next packet.
        /// </summary>
        public static string GenerateRawPacket = string.Empty;

        /// <summary>
        /// Returns a one-property object, {"JSONVersion": version}; ApplicationVersion below does
        /// the same under SoftwareVersion.
        /// </summary>
        public static JObject JsonVersion(string version)
        {
            return new JObject(new JProperty("JSONVersion", version));
        }

        public static JObject ApplicationVersion(string version)
        {
            return new JObject(new JProperty("SoftwareVersion", version));
        }

        /// <summary>
        /// Clears the per-run tick state before a new log is converted.
        /// </summary>
        public static void InitTicks()
        {
            // Called without binding flags, GetFields returns only public fields. Private
            // constants such as SubjectIdSource never reach the checks below.
            foreach (var field in typeof(DisassemblePacket).GetFields())
            {
                // Const and readonly fields are skipped whatever their names, because reflection
                // cannot set them.
                if (field.IsLiteral || field.IsInitOnly)
                    continue;
                // The reset value is boxed as a double here and as a uint below, matching the
                // types of the fields that carry each prefix.
                if (field.Name.StartsWith("GPMDateTimeTicks"))
                    field.SetValue(null, 0.0);
                else if (field.Name.StartsWith("previouspsticks") || field.Name == "GPMTimeTicks")
                    field.SetValue(null, 0u);
            }
            // The two mode flags are reset last, after every tick field has been cleared.
            isADPDAMode = false;
            isADPDBMode = false;
        }

        /// <summary>
        /// The record is the raw serialization of the packet, tagged with App_Stream.UNKNOWN and
        /// placed under a NotParsed key.
        /// </summary>
        public JObject Parse_NotParsed(M2M2Packet packet)
        {
            return new JObject(new JProperty("NotParsed", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.UNKNOWN))));
        }

        /// <summary>
        /// BitConverter.ToString writes each byte as two hex digits joined by dashes, so {0x01,
        /// 0xAB} becomes "01-AB". Convert does not call this method.
        /// </summary>
        public JObject NotParsed_Data(byte[] notparsed_buff)
        {
            return new JObject(new JProperty("NotParsed", new JObject(new JProperty("RawPacket", BitConverter.ToString(notparsed_buff)))));
        }

        /// <summary>
        /// Parses one packet by its source address. A source with no parser gives a NotParsed
        /// record, once per run of such packets; a parsed record whose payload length does not
        /// match the header length is dropped.
        /// </summary>
        public JObject Convert(M2M2Packet packet)
        {
            JObject rj = null;
            try
            {
                // The setting is read again for every packet. If the key is missing, AppSettings
                // gives null rather than throwing.
                GenerateRawPacket = ConfigurationManager.AppSettings["JSONGenerateRawPacket"];
            }
            catch (Exception e)
            {
                Console.WriteLine("Convert Exception: " + e);
                // Any failure to read the configuration leaves an empty string, and conversion
                // goes on.
                GenerateRawPacket = string.Empty;
            }
            try
            {
                // The source is taken as an int so that the range tests below can compare it with
                // the enum bounds.
                int source = packet.Source;
                // The range is inclusive at both ends, so all twelve ADPDCL stream addresses reach
                // one parser, which is also passed the exact source.
                if (source >= (int)RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM1 && source <= (int)RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM12)
                {
                    // The header text is static and set before the call, so the parser reads it,
                    // and it stays set until the next ADPDCL or SPO2 packet changes it.
                    ParseSensorStreamClass.appStreamHeader = "ADPDCLAppStream";
                    rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(packet, source);
                }
                else if (source >= (int)RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM1 && source <= (int)RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM12)
                {
                    // SPO2 stream addresses use the same parser as ADPDCL; only the header text it
                    // is given differs.
                    ParseSensorStreamClass.appStreamHeader = "SPO2AppStream";
                    rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(packet, source);
                }
                else
                {
                    // A source that matches none of the cases below leaves rj null, which sends
                    // the packet to the NotParsed handling after the try.
                    switch ((RALDAREN_MAIL_ADDRESS_ENUM_t)source)
                    {
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_WTLOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_WTLOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_ADPDCLWTLOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ADPDCLWTLOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_ECGLOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ECGLOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MATH_OP_LOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_Q_OFFSET_LOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_LOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_EFUSE_LOG:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_PS:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SYS_PS(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_PM:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SYS_PM(packet);
                            break;
                        // Casting the int constant to the enum lets it serve as a case label like
                        // the named addresses.
                        case (RALDAREN_MAIL_ADDRESS_ENUM_t)SubjectIdSource:
                            rj = ParseM2M2headerClass.Parse_SUBJECT_ID(packet);
                            break;
                        // Reading Payload[0] throws on an empty payload. The catch below then
                        // leaves rj null.
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADPD4X00:
                            // A first payload byte of 0x49 is the slot information.
                            if (packet.Payload[0] == 0x49)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ADPD_GETSLOT(packet, "GetSlotInfo");
                            else
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(packet, "ADPD4X00");
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADPD:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(packet, "ADPD");
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADXL:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(packet, "ADXL");
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_PPG:
                            // These are two separate tests, not if/else. A first byte that matches
                            // neither leaves rj null, so the packet becomes NotParsed.
                            if (packet.Payload[0] == ADIMAILPPGAPPCMDGETALGOVENDORVERSIONRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_PPG_ALGO(packet);
                            if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMGETLCFGRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "PPG");
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_ECG:
                            // ECG matches its configuration reply on 0x17, while PPG above matches
                            // on 0x13.
                            if (packet.Payload[0] == ADIMAILECGAPPCMDGETALGOVENDORVERSIONRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_ECG_ALGO(packet);
                            if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "ECG");
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_PED:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_PEDO_ALGO(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_SQI:
                            rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SQI_ALGO(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_MD:
                            // Here and for SWO2 below, any first byte other than 0x17 goes to the
                            // algorithm parser, so these sources never leave rj null by byte
                            // value.
                            if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "MD");
                            else
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_MD_ALGO(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_SWO2:
                            if (packet.Payload[0] == ADIMAILAPPLICATIONCOMMONCMDSTREAMREADLCFGRESP)
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(packet, "SWO2");
                            else
                                rj = ParseM2M2headerClass.Parse_RALDAREN_MAIL_ADDR_SWO2_ALGO(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_AD7689_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_AD7689_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_SQI_STREAM:
                            rj = ParseSensorStreamClass.Parse_SQI_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_PPG_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_ECG_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_ECG_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_EDA_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_EDA_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_PED_STREAM:
                            rj = ParseSensorStreamClass.Parse_PED(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_BAT_STREAM:
                            rj = ParseSensorStreamClass.Parse_BAT(packet);
                            break;
                        // These five temperature addresses all share one parser.
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_TEMP_STREAM:
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SLOTC_TEMPERATURE_STREAM:
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SLOTJ_TEMPERATURE_STREAM:
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SLOTK_TEMPERATURE_STREAM:
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SLOTL_TEMPERATURE_STREAM:
                            rj = ParseSensorStreamClass.Parse_TEMP(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_AD7156_STREAM:
                            rj = ParseSensorStreamClass.Parse_AD7156(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_SPO2_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SPO2_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_MED_RR_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_RR_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_AGC_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_AGC_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_STATIC_AGC_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_STATIC_AGC_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_HRV_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_APP_HRV_Info(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_BCM_STREAM:
                            rj = ParseSensorStreamClass.Parse_BCM_Data(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_BIAALGO_STREAM:
                            rj = ParseSensorStreamClass.Parse_BIAAlgo_Data(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_MD_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_MD_Stream(packet);
                            break;
                        case RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_SYS_SWO2_STREAM:
                            rj = ParseSensorStreamClass.Parse_RALDAREN_MAIL_ADDR_SENSOR_SWO2_Stream(packet);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is printed. If the parser threw, rj was never assigned and
                // stays null.
                Console.WriteLine("Convert Exception: " + e.Message);
            }
            // A null result with IsLastNotparsedPacket false becomes a NotParsed record, and that
            // record skips the length check below.
            if (rj == null && !M2M2Packet.IsLastNotparsedPacket)
            {
                rj = Parse_NotParsed(packet);
            }
            else if (rj == null && M2M2Packet.isTimestampInvalid)
            {
                // Reached only when rj is null and IsLastNotparsedPacket and isTimestampInvalid
                // are both true; the packet gives no record.
                return null;
            }
            else
            {
                // Both flags are cleared here. This branch also runs for a null rj when
                // IsLastNotparsedPacket is true but isTimestampInvalid is false, and that null
                // goes on to the length check.
                M2M2Packet.IsLastNotparsedPacket = false;
                M2M2Packet.isTimestampInvalid = false;
                // The payload must be either Length - 8 or Length - 7 bytes. With Length 20,
                // payloads of 12 or 13 bytes pass and a 14-byte payload is dropped, even though
                // its parser has already run.
                if (packet.Length + 1 - 8 != packet.Payload.Length && packet.Length - 8 != packet.Payload.Length)
                {
                    return null;
                }
            }
            // This can be a parsed record, a NotParsed record or null.
            return rj;
        }
    }
}

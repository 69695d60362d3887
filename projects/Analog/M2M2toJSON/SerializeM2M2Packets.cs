/*
 * Turns fields of a decoded M2M2Packet into Newtonsoft JProperty fragments that a caller attaches
 * to a JSON record, reading multi-byte values little-endian through Utils.Assemble_int at fixed
 * payload offsets. Several methods also write shared static state: the sequence number onto the
 * packet, DisassemblePacket.Mcu_Type and G_Timezone, and ParseM2M2headerClass.datetime and
 * epochdatetime. Serialize_HRInfo takes its timezone from G_Timezone, so it depends on
 * SerializeDateTimeInfo having run first. The date methods return null when validation fails, so
 * callers must check before adding the result.
 */
using LogHandlerSpO2;
using System;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace M2M2toJSON
{
    class SerializeM2M2Packets
    {
        /// <summary>
        /// Builds the RawPacket property and, for streaming packets, decodes the sequence number
        /// first. The payload is included when the JSONGenerateRawPacket setting equals
        /// DisassemblePacket.CheckGenerateRawPacket; otherwise it is included only for
        /// App_Stream.UNKNOWN. The method never returns null.
        /// </summary>
        internal static JProperty SerializeRawPacket(M2M2Packet packet, bool is_streampacket, App_Stream app_stream)
        {
            JProperty rawpacket = null;
            int data_seqno = 2;

            // Check if the Packet is Streaming Packet
            if (is_streampacket)
            {
                // Payload bytes 2 and 3 form a little-endian sequence number: 0x34 then 0x12 give
                // 0x1234 = 4660. It is stored on the packet and passed with its stream for loss
                // tracking.
                packet.Seqno = Utils.Assemble_int(packet.Payload[data_seqno++], packet.Payload[data_seqno++]);
                CalculatePacketLoss.Check_sequencenumber(app_stream, packet.Seqno);
            }               // SequeceNumber Exist - Streaming Packet
            else
            {
                packet.Seqno = 0; // No SequeceNumber Exist - Non - Streaming Packet
            }

            // Read again on every call; a missing key reads as null.
            DisassemblePacket.GenerateRawPacket = ConfigurationManager.AppSettings["JSONGenerateRawPacket"];

            if (DisassemblePacket.GenerateRawPacket == DisassemblePacket.CheckGenerateRawPacket)
            {
                // BitConverter.ToString renders the payload as hyphen-separated hex pairs such as
                // 01-A0-FF.
                rawpacket = new JProperty("RawPacket", new JObject(
                                new JProperty("src", packet.Source.ToString()),
                                new JProperty("dst", packet.Destination.ToString()),
                                new JProperty("len", packet.Length.ToString()),
                                new JProperty("chksum", packet.Checksum.ToString()),
                                new JProperty("payload", BitConverter.ToString(packet.Payload))
                                ));
            }
            else
            {
                if (app_stream == App_Stream.UNKNOWN)
                {
                    rawpacket = new JProperty("RawPacket", new JObject(
                                 new JProperty("src", packet.Source.ToString()),
                                 new JProperty("dst", packet.Destination.ToString()),
                                 new JProperty("len", packet.Length.ToString()),
                                 new JProperty("chksum", packet.Checksum.ToString()),
                                 new JProperty("payload", BitConverter.ToString(packet.Payload))
                                 ));
                }
                else
                {
                    // Known streams get only the header fields, without the payload.
                    rawpacket = new JProperty("RawPacket", new JObject(
                                 new JProperty("src", packet.Source.ToString()),
                                 new JProperty("dst", packet.Destination.ToString()),
                                 new JProperty("len", packet.Length.ToString()),
                                 new JProperty("chksum", packet.Checksum.ToString())
                                 ));
                }
            }
                return rawpacket;
        }

        /// <summary>
        /// Mts0 to Mts5 take indices 0 to 5 in order, so a shorter array throws
        /// IndexOutOfRangeException and any extra entries are ignored.
        /// </summary>
        internal static JProperty SerializeMtsData(int[] l_mts)
        {
            JProperty serializemts = null;
            int mts_count = 0;

            serializemts = new JProperty("MtsInfo", new JObject(
                        // MTS Data[0]
                        new JProperty("Mts0", l_mts[mts_count++]),

                        // MTS Data[1]
                        new JProperty("Mts1", l_mts[mts_count++]),

                        // MTS Data[2]
                        new JProperty("Mts2", l_mts[mts_count++]),

                        // MTS Data[3]
                        new JProperty("Mts3", l_mts[mts_count++]),

                        // MTS Data[4]
                        new JProperty("Mts4", l_mts[mts_count++]),

                        // MTS Data[5]
                        new JProperty("Mts5", l_mts[mts_count++])
                        ));
            return serializemts;
        }

        /// <summary>
        /// Setting0 to Setting9 take indices 0 to 9; an array with fewer than ten entries throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static JProperty SerializeSettingsData(int[] l_settings)
        {
            JProperty serializesettings = null;
            int settings_count = 0;
            serializesettings = new JProperty("SettingInfo", new JObject(
                        // 0 - Activity CLF
                        new JProperty("Setting0", l_settings[settings_count++]),

                        // 1 - Ambient CLF
                        new JProperty("Setting1", l_settings[settings_count++]),

                        // 2 - Activity CLF
                        new JProperty("Setting2", l_settings[settings_count++]),

                        // 3 - ADPD Settings
                        new JProperty("Setting3", l_settings[settings_count++]),

                        // 4 - ADXL Settings
                        new JProperty("Setting4", l_settings[settings_count++]),
                        
                        // 5 - Biometric Settings
                        new JProperty("Setting5", l_settings[settings_count++]),
                        
                        // 6 - MCU Version
                        new JProperty("Setting6", l_settings[settings_count++]),

                        // 7 - AD7689
                        new JProperty("Setting7", l_settings[settings_count++]),

                        // 8 - AGC
                        new JProperty("Setting8", l_settings[settings_count++]),

                        // 9 - Temperature
                        new JProperty("Setting9", l_settings[settings_count++])
                        ));

            return serializesettings;
        }

        internal static JProperty SerializeMcuInfo(M2M2Packet packet)
        {
            JProperty mcuinfo = null;
            // Payload byte 2 is kept in the shared DisassemblePacket.Mcu_Type as well as emitted,
            // so this call changes state that other code can read.
            DisassemblePacket.Mcu_Type = packet.Payload[2];

            // MCU Version
            mcuinfo = new JProperty("McuTypeInfo", new JObject(
              new JProperty("mcu", DisassemblePacket.Mcu_Type)));

            return mcuinfo;
        }

        /// <summary>
        /// Needs at least 13 payload bytes. Returns null when the fields do not form a valid
        /// DateTime or when DateTime_TS returns nonzero.
        /// </summary>
        internal static JProperty SerializeDateTimeInfo(M2M2Packet packet)
        {
            int res = 0;
            JProperty measdatetime = null;
            int data_dt_item = 2;

            int year = Utils.Assemble_int(packet.Payload[data_dt_item++], packet.Payload[data_dt_item++]);              // year offset 2-3
            int month = packet.Payload[data_dt_item++];                        // month offset 4
            int day = packet.Payload[data_dt_item++];                      // date offset 5
            int hour = packet.Payload[data_dt_item++];                     // hour offset 6
            int min = packet.Payload[data_dt_item++];                      // min offset 7
            int sec = packet.Payload[data_dt_item++];                      // sec offset 8
            // The four timezone bytes form a signed little-endian int in seconds; 0x10 0x0E 0x00
            // 0x00 gives 3600.
            int tz = Utils.Assemble_int(packet.Payload[data_dt_item++], packet.Payload[data_dt_item++], packet.Payload[data_dt_item++], packet.Payload[data_dt_item++]);               // TZ offset 9-12            
            // Stored before any validation, so even a packet that is rejected below replaces the
            // timezone used by later HR packets.
            DisassemblePacket.G_Timezone = tz;
            // Called with the raw fields before they are validated; its result only decides
            // whether the JSON is produced.
            var msg = ParseM2M2headerClass.DateTime_TS(tz, year, month, day, hour, min, sec);
            int ms = 000;
            // new DateTime throws ArgumentOutOfRangeException for impossible fields such as month
            // 0 or day 32; such a packet returns null.
            try
            {
                ParseM2M2headerClass.datetime = new DateTime(year, month, day, hour, min, sec, ms);
            }
            catch (ArgumentOutOfRangeException)
            {
                // The failed assignment leaves datetime and epochdatetime at their previous
                // values.
                return measdatetime;
            }
            // The fields are the device's local time; tz is its offset from UTC in seconds.
            ParseM2M2headerClass.epochdatetime = ParseM2M2headerClass.datetime.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds - tz * 1000.0;

            // datetime and epochdatetime are already set at this point, so a nonzero msg withholds
            // only the JSON.
            if (msg == 0) { 
            measdatetime = new JProperty("DateTimeInfo", new JObject(
                        new JProperty("year", year),
                        new JProperty("month", month),
                        new JProperty("day", day),
                        new JProperty("hour", hour),
                        new JProperty("minute", min),
                        new JProperty("second", sec),
                        new JProperty("tz_sec", tz)
                         ));
            }
            return measdatetime;
        }

        /// <summary>
        /// The timestamp at offsets 4 to 10 carries no timezone, so this method uses G_Timezone
        /// from the latest SerializeDateTimeInfo call. HR packets handled before any such call get
        /// whatever value that field held.
        /// </summary>
        internal static JProperty Serialize_HRInfo(M2M2Packet packet)
        {
            JProperty measdatetime = null;
            int res = 0;
            int hr_item = 4;

            int year = Utils.Assemble_int(packet.Payload[hr_item++], packet.Payload[hr_item++]);              // year offset 4-5
            int month = packet.Payload[hr_item++];                        // month offset 6
            int day = packet.Payload[hr_item++];                      // date offset 7
            int hour = packet.Payload[hr_item++];                     // hour offset 8
            int min = packet.Payload[hr_item++];                      // min offset 9
            int sec = packet.Payload[hr_item++];                      // sec offset 10
            int tz = DisassemblePacket.G_Timezone;            
            // This method itself does not assign datetime or epochdatetime.
            res = ParseM2M2headerClass.DateTime_ReferenceTS(tz, year, month, day, hour, min, sec);

            // Verify DateTimeInfo Packet Timestamp Value returns with Zero Value. If success, returns with Zero Value, else returns with other value.
            if (res == 0)
            {
                measdatetime = new JProperty("DateTimeInfo", new JObject(
                            new JProperty("year", year),
                            new JProperty("month", month),
                            new JProperty("day", day),
                            new JProperty("hour", hour),
                            new JProperty("minute", min),
                            new JProperty("second", sec),
                            new JProperty("tz_sec", tz)
                             ));
            }
            return measdatetime;
        }

        /// <summary>
        /// Reads a full timestamp with its own timezone at offsets 20 to 30, so the payload must
        /// hold at least 31 bytes. Unlike SerializeDateTimeInfo, it leaves G_Timezone unchanged.
        /// </summary>
        internal static JProperty Serialize_SubID_Info(M2M2Packet packet)
        {
            JProperty subid_datetimeinfo = null;

            int res = 0;
            int subid_item = 20;

            int year = Utils.Assemble_int(packet.Payload[subid_item++], packet.Payload[subid_item++]);              // year offset 20-21
            int month = packet.Payload[subid_item++];                        // month offset 22
            int day = packet.Payload[subid_item++];                      // date offset 23
            int hour = packet.Payload[subid_item++];                     // hour offset 24
            int min = packet.Payload[subid_item++];                      // min offset 25
            int sec = packet.Payload[subid_item++];                      // sec offset 26
            int tz = Utils.Assemble_int(packet.Payload[subid_item++], packet.Payload[subid_item++], packet.Payload[subid_item++], packet.Payload[subid_item++]);               // TZ offset 27-30
            res = ParseM2M2headerClass.DateTime_ReferenceTS(tz, year, month, day, hour, min, sec);

            // Verify DateTimeInfo Packet Timestamp Value returns with Zero Value. If success, returns with Zero Value, else returns with other value.
            if (res == 0)
            {
                // The timezone key is spelled tZ_sec here, so consumers that compare keys
                // case-sensitively must use this spelling.
                subid_datetimeinfo = new JProperty("DateTimeInfo", new JObject(
                            new JProperty("year", year),
                            new JProperty("month", month),
                            new JProperty("day", day),
                            new JProperty("hour", hour),
                            new JProperty("minute", min),
                            new JProperty("second", sec),
                            new JProperty("tZ_sec", tz)
                             ));
            }
            return subid_datetimeinfo;
        }
    }
 }

/*
 * Turns decoded M2M2 packets into Json.NET JProperty fragments. Each fragment is a named JObject
 * holding header fields, configuration values or a device timestamp read from fixed payload
 * offsets, and multi-byte fields are assembled low byte first through Utils. Several methods also
 * write shared static state as a side effect: SerializeRawPacket stores the sequence number and
 * the raw-packet setting, SerializeMcuInfo the MCU type, and SerializeDateTimeInfo the timezone,
 * local time and epoch milliseconds. Serialize_HRInfo reports the timezone that
 * SerializeDateTimeInfo stored, so a date/time packet has to be handled before HR packets for
 * their tz_sec to be meaningful.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Configuration;
using Newtonsoft.Json;

namespace LogHandlerSpO2
{
    class SerializeM2M2Packets
    {
        /// <summary>
        /// Builds the RawPacket property for a packet. Every branch below assigns it, so the result
        /// is never null. Only stream packets carry a sequence number, which is passed to
        /// CalculatePacketLoss for the given stream; other packets get Seqno 0 and skip the loss
        /// check.
        /// </summary>
        internal static JProperty SerializeRawPacket(M2M2Packet packet, Boolean is_streampacket, App_Stream app_stream)
        {
            JProperty property = null;
            // Bytes 0 and 1 are the same two leading bytes that SerializeDateTimeInfo skips as
            // appid/reqid.
            int byte_index = 2;
            if (is_streampacket)
            {
                // C# evaluates arguments left to right, so Payload[2] is the low byte and
                // Payload[3] the high byte: 0x34, 0x12 gives 0x1234 = 4660. A stream payload
                // shorter than 4 bytes throws IndexOutOfRangeException here.
                packet.Seqno = Utils.Assemble_int(packet.Payload[byte_index++], packet.Payload[byte_index++]);
                CalculatePacketLoss.Check_sequencenumber(app_stream, packet.Seqno);

            }
            else
            {
                packet.Seqno = 0;
            }
            // The setting is read on every call and copied into the static
            // DisassemblePacket.GenerateRawPacket, replacing whatever value other code left there.
            DisassemblePacket.GenerateRawPacket = ConfigurationManager.AppSettings["JSONGenerateRawPacket"];

            #region JSON RAW PACKET TAG CODE
            // With raw output enabled the whole payload is included as text; BitConverter.ToString
            // writes dash-separated hex pairs, so bytes {0x01, 0x0A} become "01-0A".
            if (DisassemblePacket.GenerateRawPacket == DisassemblePacket.CheckGenerateRawPacket)
            {
                property = new JProperty("RawPacket",
                                    new JObject(
                                        new JProperty("src", packet.Source.ToString()),
                                        new JProperty("dst", packet.Destination.ToString()),
                                        new JProperty("len", packet.Length.ToString()),
                                        new JProperty("chksum", packet.Checksum.ToString()),
                                        new JProperty("payload", BitConverter.ToString(packet.Payload))
                                        )
                                    );
            }
            #endregion

            #region CUSTOME DATA FOR UNKNOWN PACKETS
            else if (app_stream == App_Stream.UNKNOWN)
            {
                // With raw output off, packets of the UNKNOWN stream still carry their payload, so
                // their content remains in the JSON.
                property = new JProperty("RawPacket",
                    new JObject(
                        new JProperty("src", packet.Source.ToString()),
                        new JProperty("dst", packet.Destination.ToString()),
                        new JProperty("len", packet.Length.ToString()),
                        new JProperty("chksum", packet.Checksum.ToString()),
                        new JProperty("payload", BitConverter.ToString(packet.Payload))
                        )
                    );
            }
            #endregion
            else
            {
                // Known streams with raw output off get the four header fields only, without the
                // payload.
                property = new JProperty("RawPacket",
                     new JObject(
                         new JProperty("src", packet.Source.ToString()),
                         new JProperty("dst", packet.Destination.ToString()),
                         new JProperty("len", packet.Length.ToString()),
                         new JProperty("chksum", packet.Checksum.ToString())
                         )
                     );
            }
            return property;
        }

        /// <summary>
        /// Needs at least six entries: elements 0 to 5 become Mts0 to Mts5, any further entries are
        /// ignored, and a shorter array throws IndexOutOfRangeException.
        /// </summary>
        internal static JProperty SerializeMtsData(Int32[] l_mts)
        {
            int index = 0;
            return new JProperty("MtsInfo",
                               new JObject(new JProperty("Mts0", l_mts[index++]),
                                           new JProperty("Mts1", l_mts[index++]),
                                           new JProperty("Mts2", l_mts[index++]),
                                           new JProperty("Mts3", l_mts[index++]),
                                           new JProperty("Mts4", l_mts[index++]),
                                           new JProperty("Mts5", l_mts[index++])
                                          ));
        }

        /// <summary>
        /// Expects 16 values: five each for M1, M2 and M3 (LED current, integration time, burst
        /// average, DAC1, DAC2), then REG_SMP_AVG. LED currents keep their float value. Every other
        /// entry is cast to int, which truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
        /// </summary>
        internal static JProperty SerializeSettingsData(float[] l_settings)
        {
            int index = 0;
            return new JProperty("SettingInfo",
                              new JObject(new JProperty("M1_LED_I", l_settings[index++]),
                                          new JProperty("M1_INT_T", (int)l_settings[index++]),
                                          new JProperty("M1_BURST_AVG", (int)l_settings[index++]),
                                          new JProperty("M1_DAC1", (int)l_settings[index++]),
                                          new JProperty("M1_DAC2", (int)l_settings[index++]),
                                          new JProperty("M2_LED_I", l_settings[index++]),
                                          new JProperty("M2_INT_T", (int)l_settings[index++]),
                                          new JProperty("M2_BURST_AVG", (int)l_settings[index++]),
                                          new JProperty("M2_DAC1", (int)l_settings[index++]),
                                          new JProperty("M2_DAC2", (int)l_settings[index++]),
                                          new JProperty("M3_LED_I", l_settings[index++]),
                                          new JProperty("M3_INT_T", (int)l_settings[index++]),
                                          new JProperty("M3_BURST_AVG", (int)l_settings[index++]),
                                          new JProperty("M3_DAC1", (int)l_settings[index++]),
                                          new JProperty("M3_DAC2", (int)l_settings[index++]),
                                          new JProperty("REG_SMP_AVG", (int)l_settings[index++])
                                         ));
        }

        internal static JProperty SerializeMcuInfo(M2M2Packet packet)
        {
            // Payload byte 2 is stored in the static DisassemblePacket.Mcu_Type before it is
            // serialized, so calling this updates shared state even if the returned property is
            // discarded.
            DisassemblePacket.Mcu_Type = packet.Payload[2];

            return new JProperty("McuTypeInfo", new JObject(new JProperty("mcu", DisassemblePacket.Mcu_Type)));
        }

        /// <summary>
        /// Decodes a date/time payload. The year is at bytes 2-3, low byte first, and month, day,
        /// hour, minute and second take one byte each at bytes 4-8. A 32-bit UTC offset in seconds
        /// follows at bytes 9-12, so at least 13 bytes are needed. The method returns null when the
        /// fields form no valid DateTime or when DateTime_TS returns anything but 0.
        /// </summary>
        internal static JProperty SerializeDateTimeInfo(M2M2Packet packet)
        {
            JProperty property = null;
            int index = 2; // leave out appid/reqid
            int year = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            int month = packet.Payload[index++];
            int day = packet.Payload[index++];
            int hour = packet.Payload[index++];
            int minute = packet.Payload[index++];
            int second = packet.Payload[index++];
            // The four-byte Assemble_int places byte 12 in the sign bit, so offsets west of UTC
            // arrive negative: bytes B0 B9 FF FF give -18000.
            int tz_sec = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            // The offset is stored before the date is validated, so even a packet rejected below
            // replaces the timezone that Serialize_HRInfo later reports.
            DisassemblePacket.G_Timezone = tz_sec;
            // DateTime_TS runs before the DateTime constructor, so it sees the raw fields even
            // when they would make the constructor throw.
            int datetime_check = ParseM2M2headerClass.DateTime_TS(tz_sec, year, month, day, hour, minute, second);
            int milliseconds = 0;
            // The DateTime constructor throws ArgumentOutOfRangeException for out-of-range fields,
            // such as month 0. Such a packet returns null.
            try
            {
                // The stored DateTime has Kind Unspecified. The epoch subtraction below ignores
                // Kind, so the local fields are counted as if they were UTC and the offset is then
                // removed: 1970-01-01 01:00:00 with tz_sec 3600 gives 3,600,000 - 3,600,000 = 0
                // ms.
                ParseM2M2headerClass.datetime = new DateTime(year, month, day, hour, minute, second, milliseconds);
            }
            catch (ArgumentOutOfRangeException)
            {
                return property;
            }
            // The fields are the device's local time; tz_sec is its offset from UTC.
            ParseM2M2headerClass.epochdatetime = ParseM2M2headerClass.datetime.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds - tz_sec * 1000.0;
            // The static datetime and epochdatetime are already updated at this point, even when
            // DateTime_TS rejects the fields and null is returned.
            if (datetime_check == 0)
            {

                property = new JProperty("DateTimeInfo", new JObject(new JProperty("year", year),
                                             new JProperty("month", month),
                                             new JProperty("day", day),
                                             new JProperty("hour", hour),
                                             new JProperty("minute", minute),
                                             new JProperty("second", second),
                                             new JProperty("tz_sec", tz_sec)));
            }
            return property;
        }

        /// <summary>
        /// Decodes an HR output payload whose timestamp follows a 2-byte sequence number. The year
        /// is at bytes 4-5, low byte first, and month through second are at bytes 6-10, so at least
        /// 11 bytes are needed. The packet carries no offset of its own, and unlike
        /// SerializeDateTimeInfo this method updates no static time fields.
        /// </summary>
        internal static JProperty Serialize_HRInfo(M2M2Packet packet)
        {
            JProperty property = null;
            int index = 4; // leave out appid/reqid + 2 byte sequence number for HR output
            int year = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            int month = packet.Payload[index++];
            int day = packet.Payload[index++];
            int hour = packet.Payload[index++];
            int minute = packet.Payload[index++];
            int second = packet.Payload[index++];

            // Reports whatever offset SerializeDateTimeInfo stored last, including one taken from
            // a packet that it rejected.
            int tz_sec = DisassemblePacket.G_Timezone;// reference point 
            int datetime_ref_ts = ParseM2M2headerClass.DateTime_ReferenceTS(tz_sec, year, month, day, hour, minute, second);
            if (datetime_ref_ts == 0)//valid reference time
            {
                property = new JProperty("DateTimeInfo", new JObject(new JProperty("year", year),
                                             new JProperty("month", month),
                                             new JProperty("day", day),
                                             new JProperty("hour", hour),
                                             new JProperty("minute", minute),
                                             new JProperty("second", second),
                                             new JProperty("tz_sec", tz_sec)));
            }
            return property;
        }

        /// <summary>
        /// Uses the same timestamp layout as SerializeDateTimeInfo but starts at byte 20: year at
        /// 20-21, month through second at 22-26, and a 32-bit offset at 27-30, so the payload needs
        /// 31 bytes. The offset read here is not stored in G_Timezone.
        /// </summary>
        internal static JProperty Serialize_SubID_Info(M2M2Packet packet)
        {
            JProperty property = null;
            int index = 20; // skip the packet 
            int year = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            int month = packet.Payload[index++];
            int day = packet.Payload[index++];
            int hour = packet.Payload[index++];
            int minute = packet.Payload[index++];
            int second = packet.Payload[index++];
            int tz_sec = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

            int datetime_ref_ts = ParseM2M2headerClass.DateTime_ReferenceTS(tz_sec, year, month, day, hour, minute, second);
            if (datetime_ref_ts == 0)//valid reference time
            {
                // The offset is written under the key tZ_sec. JSON keys are case-sensitive, so
                // consumers have to match this exact spelling.
                property = new JProperty("DateTimeInfo", new JObject(new JProperty("year", year),
                                             new JProperty("month", month),
                                             new JProperty("day", day),
                                             new JProperty("hour", hour),
                                             new JProperty("minute", minute),
                                             new JProperty("second", second),
                                             new JProperty("tZ_sec", tz_sec)));
            }
            return property;
        }
    }
}

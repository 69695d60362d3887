/*
 * Decodes the payloads of several auxiliary sensor packets (battery, temperature, AD7156
 * capacitance, SQI, reference heart rate and interrupt status) into Json.NET objects, each wrapped
 * with the raw-packet fields from SerializeM2M2Packets.SerializeRawPacket. The timestamped parsers
 * read a 32-bit tick count from the payload and compare it with the last tick count kept for that
 * stream in DisassemblePacket. On a backward step they raise that stream's running tick base, then
 * divide base plus ticks by DisassemblePacket.FreqFactor. Because that tick state is static and
 * per stream, packets of one stream must be parsed in arrival order for timestamps to stay
 * monotonic.
 */
using LogHandlerSpO2;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using static LogHandlerSpO2.PacketStructureClass;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// Layout from offset 2 is a 4-byte tick count, a status byte, two one-byte battery values
        /// and a 2-byte voltage. Any decrease of the tick count is treated as a rollover. For
        /// example, previous 9000 and current 150 add 2764800000 to the battery tick base before
        /// the division.
        /// </summary>
        internal static JObject Parse_BAT(M2M2Packet packet)
        {
            uint pktTimestamp = 0;
            var pos = sizeof(UInt16);
            pktTimestamp = Utils.Assemble_unsignedint(packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++]);
            if (pktTimestamp < DisassemblePacket.previouspsticksBat)
            {
                DisassemblePacket.GPMDateTimeTicksBat += 2764800000.0;
            }
            double Timestamp = (DisassemblePacket.GPMDateTimeTicksBat + pktTimestamp) / DisassemblePacket.FreqFactor;
            // Must be stored after the comparison above so that the next packet is checked against
            // this one.
            DisassemblePacket.previouspsticksBat = pktTimestamp;
            var status = Utils.Assemble_int((int)packet.Payload[pos++]);
            var ADP5360_Bat = Utils.Assemble_int((int)packet.Payload[pos++]);
            var Custom_Bat = Utils.Assemble_int((int)packet.Payload[pos++]);
            int Volt = 0;
            Volt = Utils.Assemble_int((int)packet.Payload[pos++], (int)packet.Payload[pos++]);
            string statusString = string.Empty;

            // Status codes outside 0–5 match no case and leave statusString empty in the output.
            switch (status)
            {
                case 0:
                    statusString = "STATE_NOT_AVAIL";
                    break;
                case 1:
                    statusString = "STATE_NOT_CHARGING";
                    break;
                case 2:
                    statusString = "STATE_CHARGING";
                    break;
                case 3:
                    statusString = "STATE_COMPLETE";
                    break;
                case 4:
                    statusString = "STATE_DETECTION";
                    break;
                case 5:
                    statusString = "STATE_CHARGE_ERR";
                    break;
            }

            JObject obj1 = new JObject(
                new JProperty("ADPStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                new JProperty("status1", statusString),
                new JProperty("ADP5360_Bat", ADP5360_Bat),
                new JProperty("Custom_Bat", Custom_Bat),
                 new JProperty("Volt", Volt),
                new JProperty("Timestamp", Timestamp))));
            return obj1;
        }


        /// <summary>
        /// Reads the tick count at offset 4 and then two 2-byte NTC ADC readings, converting each
        /// to Celsius with Utils.Adc2Celsius. Returns null if building the JSON throws, so callers
        /// must handle a null result.
        /// </summary>
        internal static JObject Parse_TEMP(M2M2Packet packet)
        {
            JObject Temperature_Stream = null;
            uint pktTimestamp = 0;
            var pos = sizeof(UInt32);
            uint temp = 0;
            pktTimestamp = Utils.Assemble_unsignedint(packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++]);
            // The two device types use different wrap rules: PERSEUS treats any decrease as a
            // rollover, while the other branch only counts a full 32-bit wrap.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (pktTimestamp < DisassemblePacket.previouspsticksTemp)
                {
                    DisassemblePacket.GPMDateTimeTicksTemp += 2764800000.0;
                }
            }
            else
            {
                // Absolute difference between the two tick counts, computed without going negative
                // in unsigned arithmetic.
                temp = (pktTimestamp > DisassemblePacket.previouspsticksTemp) ? (pktTimestamp - DisassemblePacket.previouspsticksTemp) : (DisassemblePacket.previouspsticksTemp - pktTimestamp);
                if (pktTimestamp < DisassemblePacket.previouspsticksTemp)
                {
                    // Only a drop larger than 67108864 ticks counts as a 32-bit wrap, so small
                    // backward jitter leaves the base alone. Example: previous 4294967000 and
                    // current 500 differ by 4294966500, so 4294967296 is added and the time keeps
                    // increasing.
                    if (temp > 67108864)
                        DisassemblePacket.GPMDateTimeTicksTemp += 4294967296.0;
                }
            }

            double Timestamp = (DisassemblePacket.GPMDateTimeTicksTemp + pktTimestamp) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksTemp = pktTimestamp;
            var nTC1 = Utils.Assemble_int((int)packet.Payload[pos++], (int)packet.Payload[pos++]);
            float NTC1C = Utils.Adc2Celsius(nTC1);

            var nTC2 = Utils.Assemble_int((int)packet.Payload[pos++], (int)packet.Payload[pos++]);
            float NTC2C = Utils.Adc2Celsius(nTC2);
            // The source number comes from the packet header rather than the payload.
            int Source = Get_TemperatureSource(packet.Source);
            try
            {
                Temperature_Stream = new JObject(
               new JProperty("TemperatureStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.TEMPERATURE),
               new JProperty("Source", Source.ToString()),
               new JProperty("seqno", packet.Seqno.ToString()),
               new JProperty("ts", Timestamp),
               new JProperty("nTC1", nTC1),
               new JProperty("NTC1C", NTC1C),
               new JProperty("nTC2", nTC2),
               new JProperty("NTC2C", NTC2C))));
            }
            catch(Exception e)
            {
                Console.WriteLine("exception in temp = " +e);
            }
            return Temperature_Stream;
        }
        /// <summary>
        /// Uses fields of the partial class (i, previousTimestamp, currPsticks, currentAbsAdxl,
        /// initialTs, ts) as working state, resetting them first on each call. Starting at offset
        /// 4, the first sample carries a full 4-byte tick count and four 16-bit channel values plus
        /// two one-byte outputs (18 bytes). Each following 14-byte record starts with a 2-byte tick
        /// delta added to the running tick count.
        /// </summary>
        internal static JObject Parse_AD7156(M2M2Packet packet)
        {
            i = 4;
            previousTimestamp = 0;
            currPsticks = 0;
            currentAbsAdxl = 0;
            initialTs = 0;
            uint temp = 0;
            ts = 0;
            List<AD7156Pair> pairList = new List<AD7156Pair>();
            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            // Same wrap handling as Parse_TEMP, applied to the AD7156 tick state.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksAD7156)
                {
                    DisassemblePacket.GPMDateTimeTicksAD7156 += 2764800000.0;
                }
            }
            else
            {
                temp = (currPsticks > DisassemblePacket.previouspsticksAD7156) ? (currPsticks - DisassemblePacket.previouspsticksAD7156) : (DisassemblePacket.previouspsticksAD7156 - currPsticks);
                if (currPsticks < DisassemblePacket.previouspsticksAD7156)
                {
                    if (temp > 67108864)
                        DisassemblePacket.GPMDateTimeTicksAD7156 += 4294967296.0;
                }
            }

            previousTimestamp = DisassemblePacket.GPMDateTimeTicksAD7156 + currPsticks;
            // initialTs is the timestamp of the first sample, written as the first data object of
            // the output array.
            initialTs = (double)previousTimestamp / DisassemblePacket.FreqFactor;
            // The shared isFilteredSamples flag follows the sign of GetEpochDeltaTime for this
            // packet's first timestamp and is overwritten by every AD7156 packet.
            if (ParseM2M2headerClass.GetEpochDeltaTime(initialTs) < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;
            DisassemblePacket.previouspsticksAD7156 = currPsticks;
            short capCH1 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            short capCH2 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            short adcCH1 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            short adcCH2 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            // The two output bytes are cast to Int16 here but to byte in the loop; both hold the
            // single-byte value read.
            Int16 ch1_out = (Int16)Utils.Assemble_int((int)packet.Payload[i++]);
            Int16 ch2_out = (Int16)Utils.Assemble_int((int)packet.Payload[i++]);
            while (i < packet.Payload.Length)
            {
                // The delta is added in uint arithmetic, so a sum past 4294967295 wraps to a
                // smaller value; the check below detects that and moves 4294967296 into the tick
                // base. Example: running 4294967290 plus delta 20 gives 14, which is below the
                // previous count, so the base grows by 2^32.
                currPsticks += (uint)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                if (currPsticks < DisassemblePacket.previouspsticksAD7156)
                {
                    DisassemblePacket.GPMDateTimeTicksAD7156 += 4294967296.0;
                }
               
                previousTimestamp = DisassemblePacket.GPMDateTimeTicksAD7156 + currPsticks;
                ts = (double)previousTimestamp / DisassemblePacket.FreqFactor;
                // Updated per sample so each delta-based record is compared with the sample just
                // before it, and the next packet starts from the last sample's tick count.
                DisassemblePacket.previouspsticksAD7156 = currPsticks;
                short capCH3 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                short capCH4 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                short adcCH3 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                short adcCH4 = (Int16)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                byte ch1Out = (byte)Utils.Assemble_int((int)packet.Payload[i++]);
                byte ch2Out = (byte)Utils.Assemble_int((int)packet.Payload[i++]);
                pairList.Add(new AD7156Pair(ts, capCH3, capCH4, adcCH3, adcCH4, ch1Out, ch2Out));
            }
            // The "ad7156" array holds a seqno object first, then the header sample, then one
            // object per delta record, in payload order.
            JObject obj4 = new JObject(
            new JProperty("AD7156Stream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AD7156),
            new JProperty("ad7156", new JArray(
                  new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                   new JObject(
                     new JProperty("ts", initialTs),
                     new JProperty("cap_ch1", capCH1),
                     new JProperty("cap_ch2", capCH2),
                     new JProperty("adc_ch1", adcCH1),
                     new JProperty("adc_ch2", adcCH2),
                     new JProperty("out_ch1", ch1_out),
                     new JProperty("out_ch2", ch2_out)),
                     pairList.Select(l => new JObject
                {
                     new JProperty("ts", l.Timestamp),
                     new JProperty("cap_ch1", l.CH1_CAP),
                     new JProperty("cap_ch2", l.CH2_CAP),
                     new JProperty("adc_ch1", l.CH1_ADC),
                     new JProperty("adc_ch2", l.CH2_ADC),
                     new JProperty("out_ch1", l.CH1_OUT),
                     new JProperty("out_ch2", l.CH2_OUT)
                    }))))));
            return obj4;
        }
        /// <summary>
        /// Reads a 4-byte tick count at offset 4 followed by two 2-byte capacitance values,
        /// applying the same wrap rules as Parse_AD7156 to the same shared AD7156 tick state.
        /// Returns null if building the JSON throws.
        /// </summary>
        internal static JObject Parse_AD7156Old(M2M2Packet packet)
        {
            JObject AD7156_Stream = null;
            uint pktTimestamp = 0;
            var pos = sizeof(UInt32);
            uint temp = 0;
            pktTimestamp = Utils.Assemble_unsignedint(packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++]);
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (pktTimestamp < DisassemblePacket.previouspsticksAD7156)
                {
                    DisassemblePacket.GPMDateTimeTicksAD7156 += 2764800000.0;
                }
            }
            else
            {
                temp = (pktTimestamp > DisassemblePacket.previouspsticksAD7156) ? (pktTimestamp - DisassemblePacket.previouspsticksAD7156) : (DisassemblePacket.previouspsticksAD7156 - pktTimestamp);
                // Rollover is counted only when the count went down by more than 67108864 ticks,
                // folding Parse_TEMP's nested checks into one condition.
                if (pktTimestamp < DisassemblePacket.previouspsticksAD7156 && temp > 67108864)
                    DisassemblePacket.GPMDateTimeTicksAD7156 += 4294967296.0;
            }

            double Timestamp = (DisassemblePacket.GPMDateTimeTicksAD7156 + pktTimestamp) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksAD7156 = pktTimestamp;
            var ch1Cap = Utils.Assemble_int((int)packet.Payload[pos++], (int)packet.Payload[pos++]);
            var ch2Cap = Utils.Assemble_int((int)packet.Payload[pos++], (int)packet.Payload[pos++]);
            try
            {
                AD7156_Stream = new JObject(
               new JProperty("AD7156Stream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.TEMPERATURE),
               new JProperty("seqno", packet.Seqno.ToString()),
               new JProperty("ts", Timestamp),
               new JProperty("ch1Cap", ch1Cap),
               new JProperty("ch2Cap", ch2Cap))));
            }
            catch (Exception e)
            {
                Console.WriteLine("exception in Parse_AD7156 = " + e);
            }
            return AD7156_Stream;
        }
        /// <summary>
        /// Two offsets are used because the SQI value sits at offset 4 while the tick count is read
        /// at offset 12. Any decrease of the tick count adds 2764800000 to the SQI tick base, as in
        /// Parse_BAT.
        /// </summary>
        internal static JObject Parse_SQI_Stream(M2M2Packet packet)
        {
            JObject json = null;
            uint pktTimestamp = 0;
            var posi = 3 * sizeof(uint);// skip bytes
            var pos = sizeof(uint);
            pktTimestamp = Utils.Assemble_unsignedint(packet.Payload[posi++], packet.Payload[posi++], packet.Payload[posi++], packet.Payload[posi++]);
            if (pktTimestamp < DisassemblePacket.previouspsticksSQI)
            {
                DisassemblePacket.GPMDateTimeTicksSqi += 2764800000.0;
            }
            double Timestamp = (DisassemblePacket.GPMDateTimeTicksSqi + pktTimestamp) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksSQI = pktTimestamp;
            // BitConverter reads the four bytes in the machine's byte order, so the float is
            // decoded correctly only when that order matches the device's.
            float sqi = BitConverter.ToSingle(new byte[] { packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++], packet.Payload[pos++] }, 0);
            try
            {
                json = new JObject(
               new JProperty("SQIStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.SQI),
                   new JProperty("seqno", packet.Seqno.ToString()),
                  new JProperty("ts", Timestamp), new JProperty("SQI", sqi))));
            }
            catch (Exception e)
            {
                Console.WriteLine("exception in Parse_SQI_Stream = " + e.Message);
            }
            return json;
        }
        /// <summary>
        /// Heart rate comes from payload bytes 2 and 3. The packet's JSON depends on
        /// Serialize_HRInfo: when it returns null, the method returns null and sets
        /// M2M2Packet.isTimestampInvalid so other code can see the timestamp is unusable.
        /// </summary>
        internal static JObject Parse_REF_HR(M2M2Packet packet)
        {
            JObject json = null;
            int hr = Utils.Assemble_int((int)packet.Payload[2], (int)packet.Payload[3]);
            JProperty hrInfo = SerializeM2M2Packets.Serialize_HRInfo(packet);
            if (hrInfo != null)
            {
                M2M2Packet.isTimestampInvalid = false;
                json = new JObject(new JProperty("ReferenceHR", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE), new JProperty("Ref_HR", hr)
                , hrInfo
                , new JProperty("TimeStamp", DisassemblePacket.GPMDateTimeTicksRef))));
            }
            else
            {
                json = null;
                M2M2Packet.isTimestampInvalid = true;
            }

            return json;
        }

        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS(M2M2Packet packet)
        {
            int refDesPosition = 2;
            double tempTimestamp = 0;
            double ts = -1;
            // Builds the 32-bit tick count by hand in little-endian order from offsets 2–5. The
            // 0xff000000 mask is a uint, so that term is computed as a long and the top byte
            // cannot make the value negative. Example: bytes 10 00 00 80 give 2147483664.
            double pktTimestamp = (packet.Payload[refDesPosition++] & 0x000000ff | (packet.Payload[refDesPosition++] << 8) & 0x0000ff00
                | (((int)packet.Payload[refDesPosition++] << 16) & 0x00ff0000) | (((int)packet.Payload[refDesPosition++] << 24) & 0xff000000));
            // One sequence byte at offset 6, then five 16-bit little-endian fields from offset 7
            // to 16.
            double sequenceNumber = ((packet.Payload[refDesPosition++]));
            double grp1Int0Lvl0 = (ushort)(((ushort)packet.Payload[refDesPosition++] | (ushort)(packet.Payload[refDesPosition++] << 8)));
            double grp1Int1Lvl1 = (ushort)(((ushort)packet.Payload[refDesPosition++] | (ushort)(packet.Payload[refDesPosition++] << 8)));
            double grp1Int0Ts1 = (ushort)(((ushort)packet.Payload[refDesPosition++] | (ushort)(packet.Payload[refDesPosition++] << 8)));
            double grp1Int1Ts2 = (ushort)(((ushort)packet.Payload[refDesPosition++] | (ushort)(packet.Payload[refDesPosition++] << 8)));
            double grp1SlotEnTS = (ushort)(((ushort)packet.Payload[refDesPosition++] | (ushort)(packet.Payload[refDesPosition++] << 8)));
            string seqno = string.Format("{0}", Convert.ToInt32(sequenceNumber));
            string lvl0 = ToHex(grp1Int1Lvl1);
            string lvl1 = ToHex(grp1Int0Ts1);
            string ts1 = ToHex(grp1Int1Ts2);
            string ts2 = ToHex(grp1SlotEnTS);
            // The ADPDCL tick base is added as-is; this method does not compare with a previous
            // tick count or adjust the base.
            tempTimestamp = DisassemblePacket.GPMDateTimeTicksAdpdcl + pktTimestamp;
            ts = tempTimestamp / DisassemblePacket.FreqFactor;
            JObject intStatus = new JObject(
            new JProperty("InterruptStatus", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
            new JProperty("Timestamp", ts),
           new JProperty("seqno", seqno),
           new JProperty("lvl0", lvl0),
           new JProperty("lvl1", lvl1),
           new JProperty("ts1", ts1),
           new JProperty("ts2", ts2)))
            );
            return intStatus;
        }
        /// <summary>
        /// Rounds the value to an int and formats it as "0x" plus at least four uppercase hex
        /// digits, e.g. 4660 becomes "0x1234". Values above 0xFFFF print with more digits.
        /// </summary>
        public static string ToHex(double value)
        {
            return String.Format("0x{0:X4}", Convert.ToInt32(value));
        }
        /// <summary>
        /// Reads the first eight bytes of the array in machine byte order; shorter arrays make
        /// BitConverter throw.
        /// </summary>
        public static double ConvertByteArrayToDouble(byte[] byteArray)
        {
            return BitConverter.ToDouble(byteArray, 0);
        }
        /// <summary>
        /// Returns bits startBit through endBit (inclusive, 0–15) of the low 16 bits of x. The left
        /// shift moves endBit to bit 15, and the ushort cast drops higher bits. The right shift
        /// then moves startBit to bit 0. Example: x = 0xABCD, startBit 4, endBit 7 gives 0xCD00
        /// after the first step and 0xC after the second.
        /// </summary>
        public static int getBitValues(int x, int startBit, int endBit)
        {
            return (ushort)((ushort)((ushort)x << (15 - endBit)) >> (15 - endBit + startBit));
        }
    }
}

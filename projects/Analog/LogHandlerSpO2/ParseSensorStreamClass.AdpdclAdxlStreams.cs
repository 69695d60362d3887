/*
 * Decodes the binary payloads of several sensor stream packets (optical channel samples,
 * accelerometer, ECG, bio-impedance, activity and heart-rate-variability) into Newtonsoft JObject
 * trees keyed by a stream name. Each parser reads header fields at fixed payload offsets with the
 * Utils assemble helpers. It turns a 32-bit tick counter into a running timestamp by adding an
 * offset, kept per stream in DisassemblePacket, whenever the counter goes backwards, and then
 * divides by DisassemblePacket.FreqFactor. Records that repeat after the header are read in a loop
 * until the payload ends, and the decoded fields are merged with the raw packet serialization. The
 * parsers share mutable static state, so the tick checks depend on packets of each stream arriving
 * one at a time and in order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using static LogHandlerSpO2.PacketStructureClass;
using static LogHandlerSpO2.SerializeM2M2Packets;

namespace LogHandlerSpO2
{
    internal class ParseSensorStreamClass
    {

        /// <summary>
        /// GetSlot matches these labels as substrings in declaration order, so the "off" label is
        /// tested before any slot letter and the first match wins.
        /// </summary>
        private const string strSlotNone = "PLOT_OFF";
        private const string strSlotA = "SLOT_A";
        private const string strSlotB = "SLOT_B";
        private const string strSlotC = "SLOT_C";
        private const string strSlotD = "SLOT_D";
        private const string strSlotE = "SLOT_E";
        private const string strSlotF = "SLOT_F";
        private const string strSlotG = "SLOT_G";
        private const string strSlotH = "SLOT_H";
        private const string strSlotI = "SLOT_I";
        private const string strSlotJ = "SLOT_J";
        private const string strSlotK = "SLOT_K";
        private const string strSlotL = "SLOT_L";

        private static double OprVal;
        /// <summary>
        /// Shared payload cursor for the ADXL, ECG and BIOZ parsers, which reset it on entry; the
        /// AMA and HRV parsers declare their own local i and leave this one untouched.
        /// </summary>
        private static int i = 0;
        /// <summary>
        /// Scratch values reset by each parser that uses them; they keep no meaning from one call
        /// to the next.
        /// </summary>
        private static double previousTimestamp;
        private static uint currPsticks;
        private static uint currentAbsAdxl;
        private static double initialTs = 0;
        private static double ts = 0;
        /// <summary>
        /// Slot numbers for the two plot selections, filled once by the ADPDCL parser while
        /// isSourceCheck is true; isSourceCheck must be set back to true for them to be computed
        /// again.
        /// </summary>
        public static int Source1 = 0, Source2 = 0;
        public static bool isSourceCheck = true;
        /// <summary>
        /// Holds the sample count of the most recent ADPDCL packet, overwritten on every call.
        /// </summary>
        public static double samplecountADPCL = 0;
        /// <summary>
        /// Serves both as the switch that picks how the ADPDCL source is mapped and as the name of
        /// the top-level JSON property that parser emits.
        /// </summary>
        public static string appStreamHeader = "";
        /// <summary>
        /// Decodes one optical channel packet: sequence at bytes 2-3, battery byte at 4, tick count
        /// at 5-8, channel number at 9, sample count at 10, then three bytes per sample. For
        /// example, a sample count of 4 needs 12 sample bytes, so the payload must be at least 23
        /// bytes long. Any exception is printed to the console and the method returns null.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(M2M2Packet packet, int source)
        {
            JObject jObject = null;
            try
            {
                OprVal = 0;
                int payloadstartindex = 0;

                List<AdpdCl_Pair> adpdCl_Pairs = new List<AdpdCl_Pair>();

                // With the MAX86178 header the source is mapped by Get_SpO2Source. For any other
                // header only its low four bits are kept, so 0x2B becomes 11.
                if (appStreamHeader == "MAX86178AppStream")
                {
                    source = Get_SpO2Source(source);
                }
                else
                {
                    source = 0xF & source;
                }

                if (isSourceCheck)
                {                   
                    Source1 = GetSlot(ParseM2M2headerClass.plotA);                   
                    Source2 = GetSlot(ParseM2M2headerClass.plotB);                    
                    isSourceCheck = false;
                }
                // Sets the cursor directly to a fixed offset rather than relying on earlier reads;
                // the two-byte sequence read leaves it at 4, which the next line sets again.
                payloadstartindex = 2;
                ushort sequence = (ushort)Utils.Assemble_uint(packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++]);
                payloadstartindex = 4;
                int BatteryStatus = Utils.Assemble_int(packet.Payload[payloadstartindex++]);
                uint psTimeStamp = (uint)Utils.Assemble_int(packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++]);
                short Channel_num =(short) Utils.Assemble_int(packet.Payload[payloadstartindex++]);

                // A tick count lower than the previous packet's is treated as a counter rollover,
                // and a fixed amount (the same value written in decimal as 2764800000 in the other
                // parsers) is added to the accumulated base. For example, with a previous count of
                // 4,000,000,000 and a current count of 100, the base grows and the timestamp
                // becomes (base + 100) / FreqFactor.
                if (psTimeStamp < DisassemblePacket.previouspsticksAdpdcl)
                    DisassemblePacket.GPMDateTimeTicksAdpdcl += 0xA4CB8000;
                previousTimestamp = (DisassemblePacket.GPMDateTimeTicksAdpdcl + psTimeStamp);
                double Timestamp = previousTimestamp / DisassemblePacket.FreqFactor;

                // A negative delta from GetEpochDeltaTime marks the samples of this packet as
                // filtered through the shared flag; every other result clears it.
                if (ParseM2M2headerClass.GetEpochDeltaTime(Timestamp) < 0)
                    ParseM2M2headerClass.isFilteredSamples = true;
                else
                    ParseM2M2headerClass.isFilteredSamples = false;

                // Stored only after the rollover check so that the next packet is compared with
                // this one and not with itself.
                DisassemblePacket.previouspsticksAdpdcl = psTimeStamp;
                int Sample_Count = Utils.Assemble_int(packet.Payload[payloadstartindex++]);
                int temp_Sample_Count = Sample_Count;
                samplecountADPCL = temp_Sample_Count;
                int s = 0;
                // For channel 1 or 2, each sample takes three bytes assembled as a signed value.
                // The two branches read the bytes the same way.
                for (int j = 1; j <= temp_Sample_Count; j++)
                {

                    if (Channel_num == 1)
                        s = Utils.Assemble_signedint(packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++]);
                    else if (Channel_num == 2)
                        s = Utils.Assemble_signedint(packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++], packet.Payload[payloadstartindex++]);
                    adpdCl_Pairs.Add(new AdpdCl_Pair(s));
                }
                // Output shape: the header name maps to the raw packet fields, the source as a
                // string, and a MAX86178 array. That array holds a seqno object, then one object
                // with the channel, timestamp and sample count, then one SH_Data object per sample
                // in payload order.
                jObject = new JObject(new JProperty(appStreamHeader,
                new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, SerializeM2M2Packets.App_Stream.ADPDCL),
                new JProperty("Source", (source.ToString())),
                new JProperty("MAX86178",
                new JArray(new JObject(new JProperty("seqno", sequence.ToString())),
                                       new JObject(
                                                    new JProperty("Channel_num", Channel_num),
                                                    new JProperty("Timestamp", Timestamp),
                                                    new JProperty("Sample_num", Sample_Count)),
                    from adpdcl_data in adpdCl_Pairs
                    select new JObject(
                    new JProperty("SH_Data", adpdcl_data.signal_Cl)))))));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // Null when the try block threw, so callers must handle a missing result.
            return jObject;
        }

        /// <summary>
        /// Turns a plot label into a slot number by substring search: PLOT_OFF gives 0, and SLOT_A
        /// through SLOT_L give 1 through 12. For example, any label containing "SLOT_C" gives 3. A
        /// label matching none of them also gives 0, and a null label throws NullReferenceException
        /// from Contains before any branch is taken.
        /// </summary>
        public static int GetSlot(string SlotName)
        {
            int iSlotNumber = 0;
            if (SlotName.Contains(strSlotNone))
            {
                iSlotNumber = 0;
            }
            else if (SlotName.Contains(strSlotA))
            {
                iSlotNumber = 1;
            }
            else if (SlotName.Contains(strSlotB))
            {
                iSlotNumber = 2;
            }
            else if (SlotName.Contains(strSlotC))
            {
                iSlotNumber = 3;
            }
            else if (SlotName.Contains(strSlotD))
            {
                iSlotNumber = 4;
            }
            else if (SlotName.Contains(strSlotE))
            {
                iSlotNumber = 5;
            }
            else if (SlotName.Contains(strSlotF))
            {
                iSlotNumber = 6;
            }
            else if (SlotName.Contains(strSlotG))
            {
                iSlotNumber = 7;
            }
            else if (SlotName.Contains(strSlotH))
            {
                iSlotNumber = 8;
            }
            else if (SlotName.Contains(strSlotI))
            {
                iSlotNumber = 9;
            }
            else if (SlotName.Contains(strSlotJ))
            {
                iSlotNumber = 10;
            }
            else if (SlotName.Contains(strSlotK))
            {
                iSlotNumber = 11;
            }
            else if (SlotName.Contains(strSlotL))
            {
                iSlotNumber = 12;
            }
            return iSlotNumber;
        }

        /// <summary>
        /// Maps three consecutive source addresses to 1, 2 and 3; any other address falls to the
        /// default and also gives 1.
        /// </summary>
        public static int Get_SpO2Source(int sourceAddress)
        {
            int iSourceVal = 1;
            try
            {
                switch (sourceAddress)
                {
                    case 51242:
                        {
                            iSourceVal = 1;
                        }
                        break;
                    case 51243:
                        {
                            iSourceVal = 2;
                        }
                        break;
                    case 51244:
                        {
                            iSourceVal = 3;
                        }
                        break;
                    default:
                        {
                            iSourceVal = 1;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return iSourceVal;
        }

        /// <summary>
        /// Maps five specific addresses to 3, 4, 10, 11 or 12. There is no default branch, so an
        /// unlisted address keeps the initial value of 1.
        /// </summary>
        public static int Get_TemperatureSource(int sourceAddress)
        {
            int iSourceVal = 1;
            try
            {
                switch (sourceAddress)
                {
                    case 51224:
                        {
                            iSourceVal = 3;
                        }
                        break;
                    case 50182:
                        {
                            iSourceVal = 4;
                        }
                        break;
                    case 51231:
                        {
                            iSourceVal = 10;
                        }
                        break;
                    case 51232:
                        {
                            iSourceVal = 11;
                        }
                        break;
                    case 51233:
                        {
                            iSourceVal = 12;
                        }
                        break;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return iSourceVal;
        }

        /// <summary>
        /// Decodes one accelerometer packet: a message-type byte at offset 4, named through
        /// Enum.GetName (null when the value is not defined in that enum), tick count at 5-8, and
        /// the first x, y, z at 9-14. These are followed by 8-byte records of a 2-byte tick delta
        /// and three 2-byte axes. There is no catch, so a payload whose tail is not a whole number
        /// of records throws IndexOutOfRangeException to the caller.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream(M2M2Packet packet)
        {
            // Resets the shared cursor and scratch fields so that nothing from a previous packet
            // or parser leaks into this one.
            i = 4;
            previousTimestamp = 0;
            currPsticks = 0;
            currentAbsAdxl = 0;
            initialTs = 0;
            ts = 0;
            string _msgId = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ADXL_RAW_DATA_TYPES_ENUM_t), packet.Payload[i++]);
            List<ADXLPair> adxlPairs = new List<ADXLPair>();

            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // For PERSEUS a backward tick step adds a fixed amount to the ADXL base. For other app
            // types it adds the previous tick value itself: a previous count of 1000 followed by
            // 10 raises the base by 1000.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                {
                    DisassemblePacket.GPMDateTimeTicksAdxl += 2764800000;
                }
            }
            else
            {
                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                    DisassemblePacket.GPMDateTimeTicksAdxl += DisassemblePacket.previouspsticksAdxl;
            }
            previousTimestamp = DisassemblePacket.GPMDateTimeTicksAdxl + currPsticks;
            initialTs = previousTimestamp / DisassemblePacket.FreqFactor;

            if (ParseM2M2headerClass.GetEpochDeltaTime(initialTs) < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;

            // Must be saved before the loop, because each record's rollover test compares against
            // it and then replaces it.
            DisassemblePacket.previouspsticksAdxl = currPsticks;

            short x = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
            short y = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
            short z = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
            while (i < packet.Payload.Length)
            {
                // Each record's delta is added to the running unsigned count, which wraps silently
                // in C#'s default unchecked context. For example, 4,294,967,290 plus 10 gives 4,
                // which is lower than the saved value and triggers the rollover branch below.
                currPsticks += (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);

                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                {
                    DisassemblePacket.GPMDateTimeTicksAdxl += DisassemblePacket.previouspsticksAdxl;
                }

                previousTimestamp = DisassemblePacket.GPMDateTimeTicksAdxl + currPsticks;
                ts = previousTimestamp / DisassemblePacket.FreqFactor;

                DisassemblePacket.previouspsticksAdxl = currPsticks;

                short s1 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
                short s2 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
                short s3 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
                // Every record carries its own timestamp derived from the accumulated deltas,
                // unlike the header sample, which uses initialTs.
                adxlPairs.Add(new ADXLPair(ts, s1, s2, s3));
            }

            // Output shape: ADXLAppStream holds the raw fields, the message-type name as Info, and
            // an accel array of seqno, then the header sample with initialTs, then one object per
            // record.
            JObject jObject = new JObject(new JProperty("ADXLAppStream",
               new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, SerializeM2M2Packets.App_Stream.ADXL),
                   new JProperty("Info", _msgId),
                   new JProperty("accel",
               new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                      new JObject(new JProperty("ts", initialTs),
                                                  new JProperty("x", x),
                                                  new JProperty("y", y),
                                                  new JProperty("z", z)),
                   from adxl in adxlPairs
                   select new JObject(
                   new JProperty("ts", adxl.Timestamp),
                   new JProperty("x", adxl.X),
                   new JProperty("y", adxl.Y),
                   new JProperty("z", adxl.Z)))))));
            return jObject;
        }

        /// <summary>
        /// Decodes one ECG packet: tick count at 5-8, one lead-status byte at 9, then 4-byte values
        /// converted from two's complement. Each value is stored with that same lead-status byte,
        /// and the loop needs the remaining bytes to come in multiples of four or it throws.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SH_ECG_Stream(M2M2Packet packet)
        {
            i = 5;
            previousTimestamp = 0;
            currPsticks = 0;
            currentAbsAdxl = 0;
            initialTs = 0;
            ts = 0;

            List<SH_ECGPair> sh_ECGPairs = new List<SH_ECGPair>();

            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            // Uses the same rollover rule as the ADXL parser, but with the ECG-specific base and
            // previous tick fields in DisassemblePacket.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksSH_Ecg)
                {
                    DisassemblePacket.GPMDateTimeTicksShEcg += 2764800000;
                }
            }
            else
            {
                if (currPsticks < DisassemblePacket.previouspsticksSH_Ecg)
                    DisassemblePacket.GPMDateTimeTicksShEcg += DisassemblePacket.previouspsticksSH_Ecg;
            }
            previousTimestamp = DisassemblePacket.GPMDateTimeTicksShEcg + currPsticks;
            initialTs = previousTimestamp / DisassemblePacket.FreqFactor;

            if (ParseM2M2headerClass.GetEpochDeltaTime(initialTs) < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;

            DisassemblePacket.previouspsticksSH_Ecg = currPsticks;

            byte leadstatus = packet.Payload[i++];

            while (i < packet.Payload.Length)
            {
                int ecgdata = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                ecgdata = Utils.ConvertFrom2sComplement(ecgdata);

                sh_ECGPairs.Add(new SH_ECGPair(ts, leadstatus, ecgdata));
            }

            // Output shape: SH_ECGAppStream holds the raw fields and an ecg array of seqno, the
            // header timestamp, then one leadstatus and ecg pair per value; the per-record
            // timestamp is not emitted.
            JObject jObject = new JObject(new JProperty("SH_ECGAppStream",
            new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, SerializeM2M2Packets.App_Stream.ADXL),
            new JProperty("ecg",
        new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                               new JObject(new JProperty("ts", initialTs)),
            from l in sh_ECGPairs
            select new JObject(
            new JProperty("leadstatus", l.LeadStatus),
            new JProperty("ecg", l.ECGData)))))));
            return jObject;
        }

        /// <summary>
        /// Decodes one activity packet: tick count at 5-8, activity class at 9, three 4-byte
        /// totals, then 15-byte records of a 2-byte tick delta, a class byte and three 4-byte
        /// totals. Unlike the other tick-based parsers, it does not set isFilteredSamples.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSORHUB_AMA(M2M2Packet packet)
        {
            // Local i and currPsticks hide the static fields of the same name, so this parser
            // leaves the shared cursor alone.
            int i = 5;
            uint currPsticks = 0;
            uint previouspsticks = 0;

            List<AMAPair> amaPairs = new List<AMAPair>();

            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksAMA)
                {
                    DisassemblePacket.GPMDateTimeTicksAMA += 0xA4CB8000; //fixed value
                }
            }
            else
            {
                // For non-PERSEUS the absolute tick difference is computed first. A backward step
                // counts as rollover only when that difference exceeds 0x40000000 / 16, which is
                // 67,108,864, and then 2^32 is added. For example, a previous count of
                // 4,294,000,000 followed by 500,000 gives a difference of 4,293,500,000, so the
                // base grows by 4,294,967,296. A small backward step leaves the base unchanged.
                previouspsticks = currPsticks > DisassemblePacket.previouspsticksAMA ? currPsticks - DisassemblePacket.previouspsticksAMA : DisassemblePacket.previouspsticksAMA - currPsticks;//Handling rollover for BMI
                if (currPsticks < DisassemblePacket.previouspsticksAMA && previouspsticks > 0x40000000 / 16)
                {
                    DisassemblePacket.GPMDateTimeTicksAMA += 0x100000000; //Fix for rollover
                }
            }
            double Timestamp = (DisassemblePacket.GPMDateTimeTicksAMA + currPsticks) / DisassemblePacket.FreqFactor;// pstick of secs	

            // Saved before the loop so the first record's rollover test compares against the
            // header tick.
            DisassemblePacket.previouspsticksAMA = currPsticks;

            byte activityclass = (byte)Utils.Assemble_int(packet.Payload[i++]);
            uint totalActivityTime = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            uint totalWakeSteps = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            uint totaldistance = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            // Integer division drops the remainder, so a raw value of 1234 is reported as 123.
            totaldistance = (uint)(totaldistance / 10);
            // Each pass consumes exactly 15 bytes, so any leftover tail shorter than that makes
            // the reads throw.
            while (i < packet.Payload.Length)
            {
                // Samples after the first track rollover against the same AMA counters as the
                // header sample.
                currPsticks += (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (currPsticks < DisassemblePacket.previouspsticksAMA)
                    {
                        DisassemblePacket.GPMDateTimeTicksAMA += 0xA4CB8000; //fixed value
                    }
                }
                else
                {
                    previouspsticks = currPsticks > DisassemblePacket.previouspsticksAMA ? currPsticks - DisassemblePacket.previouspsticksAMA : DisassemblePacket.previouspsticksAMA - currPsticks; //Handling rollover for BMI
                    if (currPsticks < DisassemblePacket.previouspsticksAMA && previouspsticks > 0x40000000 / 16)
                    {
                        DisassemblePacket.GPMDateTimeTicksAMA += 0x100000000; //fixed value
                    }
                }
                double ts = (DisassemblePacket.GPMDateTimeTicksAMA + currPsticks) / DisassemblePacket.FreqFactor;// pstick of secs	
                DisassemblePacket.previouspsticksAMA = currPsticks;

                byte s1 = (byte)Utils.Assemble_int(packet.Payload[i++]);
                uint s2 = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                uint s3 = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                uint s4 = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                // Truncated the same way as the header distance, so header and records share one
                // unit.
                s4 = (uint)(s4 / 10);
                amaPairs.Add(new AMAPair(ts, s1, s2, s3, s4));
            }


            // Output shape: AMAStream holds the raw fields and an ama array of seqno, the header
            // totals with their timestamp, then one object per record with the same five property
            // names.
            JObject jObject = new JObject(new JProperty("AMAStream",
                                                     new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                                                     new JProperty("ama", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                                     new JObject(new JProperty("ts", Timestamp), new JProperty("activity_class", activityclass), new JProperty("total_activity_time", totalActivityTime),
                                                     new JProperty("total_walk_steps", totalWakeSteps), new JProperty("total_distance", totaldistance)),
                                                     from l in amaPairs
                                                     select new JObject(new JProperty("ts", l.Timestamp), new JProperty("activity_class", l.ActivityClass),
                                                     new JProperty("total_activity_time", l.TotalActivityTime), new JProperty("total_walk_steps", l.TotalWalkSteps),
                                                     new JProperty("total_distance", l.TotalDistance)))))));
            return jObject;
        }

        /// <summary>
        /// Decodes one bio-impedance packet: tick count at 5-8, then 4-byte values kept as
        /// assembled, with no two's-complement conversion, unlike the ECG values. Only the values
        /// are emitted, one imp object each, after the seqno and header timestamp objects.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SH_BIOZ_Stream(M2M2Packet packet)
        {
            i = 5;
            previousTimestamp = 0;
            currPsticks = 0;
            currentAbsAdxl = 0;
            initialTs = 0;
            ts = 0;

            List<SH_BIOZPair> sh_BIOZPairs = new List<SH_BIOZPair>();

            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // Uses the same rollover rule as the ADXL and ECG parsers, but applied to the
            // BIOZ-specific base and previous tick fields.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksSH_Bioz)
                {
                    DisassemblePacket.GPMDateTimeTicksShBioz += 2764800000;
                }
            }
            else
            {
                if (currPsticks < DisassemblePacket.previouspsticksSH_Bioz)
                    DisassemblePacket.GPMDateTimeTicksShBioz += DisassemblePacket.previouspsticksSH_Bioz;
            }

            previousTimestamp = DisassemblePacket.GPMDateTimeTicksShBioz + currPsticks;
            initialTs = previousTimestamp / DisassemblePacket.FreqFactor;

            if (ParseM2M2headerClass.GetEpochDeltaTime(initialTs) < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;

            DisassemblePacket.previouspsticksSH_Bioz = currPsticks;

            while (i < packet.Payload.Length)
            {
                int biozdata = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

                sh_BIOZPairs.Add(new SH_BIOZPair(ts, biozdata));
            }

            JObject jObject = new JObject(new JProperty("SH_BIOZAppStream",
               new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, SerializeM2M2Packets.App_Stream.BIOZ),
               new JProperty("bioz",
            new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                               new JObject(new JProperty("ts", initialTs)),
            from l in sh_BIOZPairs
            select new JObject(
            new JProperty("imp", l.BIOZData)))))));
            return jObject;
        }

        /// <summary>
        /// Decodes one heart-rate-variability packet: tick count at 4-7, one byte earlier than the
        /// ECG, BIOZ and activity parsers, three 2-byte header values, then 8-byte records of a
        /// 2-byte tick delta and three 2-byte values. It applies the same two-way rollover rule as
        /// the activity parser to the HRV fields and does not set isFilteredSamples.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_APP_HRV_Info(M2M2Packet packet)
        {
            int i = 4;
            uint currPsticks = 0;
            uint previouspsticks = 0;
            List<HRVPair> hrvpair = new List<HRVPair>();

            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksHrv)
                {
                    DisassemblePacket.GPMDateTimeTicksHrv += 0xA4CB8000; //fixed value
                }
            }
            else
            {
                previouspsticks = currPsticks > DisassemblePacket.previouspsticksHrv ? currPsticks - DisassemblePacket.previouspsticksHrv : DisassemblePacket.previouspsticksHrv - currPsticks;
                if (currPsticks < DisassemblePacket.previouspsticksHrv && previouspsticks > 0x40000000 / 16)
                {
                    DisassemblePacket.GPMDateTimeTicksHrv += 0x100000000; //fixed value
                }
            }

            // Local ts hides the static field, so the static scratch value is not changed by this
            // parser.
            double ts = (DisassemblePacket.GPMDateTimeTicksHrv + currPsticks) / DisassemblePacket.FreqFactor;// pstick of secs	

            DisassemblePacket.previouspsticksHrv = currPsticks;

            short w1 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
            short w2 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
            short w3 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
            while (i < packet.Payload.Length)
            {

                // The delta is added to the local running count, and the same rollover test as the
                // header is applied to each record before its timestamp is computed.
                currPsticks += (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);

                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (currPsticks < DisassemblePacket.previouspsticksHrv)
                    {
                        DisassemblePacket.GPMDateTimeTicksHrv += 0xA4CB8000; //fixed value
                    }
                }
                else
                {
                    previouspsticks = currPsticks > DisassemblePacket.previouspsticksHrv ? currPsticks - DisassemblePacket.previouspsticksHrv : DisassemblePacket.previouspsticksHrv - currPsticks; //Handling rollover for BMI
                    if (currPsticks < DisassemblePacket.previouspsticksHrv && previouspsticks > 0x40000000 / 16)
                    {
                        DisassemblePacket.GPMDateTimeTicksHrv += 0x100000000; //fixed value
                    }
                }

                double ts1 = (DisassemblePacket.GPMDateTimeTicksHrv + currPsticks) / DisassemblePacket.FreqFactor;// pstick of secs	

                DisassemblePacket.previouspsticksHrv = currPsticks;

                short s1 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
                short s2 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
                short s3 = ((short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]));
                hrvpair.Add(new HRVPair(ts1, s1, s2, s3));

            }

            // Output shape: HRVStreamInfo holds the raw fields and an hrv array of seqno, then the
            // header values as rrinterval, hrvvalid and RMSSD, then one object per record. Each
            // record's Gap value is emitted under the hrvvalid name.
            JObject jObject = new JObject(new JProperty("HRVStreamInfo",
            new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                                                     new JProperty("hrv", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                                     new JObject(new JProperty("ts", ts), new JProperty("rrinterval", w1), new JProperty("hrvvalid", w2),
                                                   new JProperty("RMSSD", w3)),
                                                     from l in hrvpair
                                                     select new JObject(new JProperty("ts", l.Timestamp),
                                                     new JProperty("rrinterval", l.Rr_interval),
                                                     new JProperty("hrvvalid", l.Gap), new JProperty("RMSSD", l.RMSSD)))))));
            return jObject;
        }
    }
}

/*
 * Decodes the payloads of several sensor and algorithm streams (MAX30208 temperature, MD motion,
 * SWO2, RR, BCM, BIA algorithm, ECG and EDA) into Newtonsoft JObject trees, each wrapped with the
 * raw-packet serialization from SerializeM2M2Packets. Every parser reads its fields at fixed
 * payload offsets. It turns a 32-bit device tick count into a continuous timestamp using a running
 * offset and a last-seen tick value kept in static per-stream fields, then divides by
 * DisassemblePacket.FreqFactor. Because that state carries from one packet to the next, each
 * stream's packets must be parsed in arrival order. The ECG parser also passes samples through a
 * filter chosen by ParseM2M2headerClass.filterTypeECG, fed one sample at a time across packets.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using static LogHandlerSpO2.ParseM2M2headerClass;
using static LogHandlerSpO2.PacketStructureClass;
using MathNet.Filtering;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// Reads the sequence number at payload bytes 2-3, the tick count at 4-7 and the raw
        /// temperature at 8-9, which is scaled by 0.005; for example a raw 7400 gives 37.0. The
        /// result is a single record with ts and temp under MAX30208Stream.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSORHUB_MAX30208(M2M2Packet packet)
        {
            // Starts past the first two payload bytes, which this parser does not read.
            int i = 2;
            uint psticks = 0;
            uint seqno = 0;
            double ts = 0.0;

            // The cast truncates the sequence number to 16 bits, so it runs from 0 to 65535.
            seqno = (UInt16)Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
            psticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // A tick count lower than the previous one is taken as a counter restart, and the
            // previous count is folded into the running offset so ts keeps rising. Example:
            // previous 1000, new 10 gives offset + 1000, so ts = (offset + 1010) / FreqFactor,
            // just past the last packet's timestamp.
            if (psticks < DisassemblePacket.previouspsticksMAX30208)
            {
                DisassemblePacket.GPMDateTimeTicksMAX30208 = DisassemblePacket.GPMDateTimeTicksMAX30208 + DisassemblePacket.previouspsticksMAX30208;
            }

            ts = ((DisassemblePacket.GPMDateTimeTicksMAX30208 + psticks) / DisassemblePacket.FreqFactor);
            // The return value is not used by this parser.
            ParseM2M2headerClass.GetEpochDeltaTime(ts);
            // This must come after ts is computed, because the restart test above compares against
            // the previous packet's value.
            DisassemblePacket.previouspsticksMAX30208 = psticks;

            // i is already 8 after the tick read; setting it again keeps the temperature offset
            // explicit.
            i = 8;
            double temp1 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
            temp1 = temp1 * 0.005;

            // The Temperature property is given two JObjects (seqno, then the sample), which
            // Newtonsoft holds as a JArray. seqno is written as a string.
            var v = new JObject(
                new JProperty("MAX30208Stream", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.MD),
                        new JProperty("Temperature", 
                        new JObject(new JProperty("seqno", seqno.ToString())),
                        new JObject(
                                new JProperty("ts", ts),
                                new JProperty("temp", temp1)
                            ))
                    )));
            return v;
        }
        /// <summary>
        /// Reads the motion byte at payload 2, the sequence number at 3-4 and the tick count at
        /// 5-8. The timestamp logic mirrors the MAX30208 parser but uses the MD state fields, and
        /// the motion byte is emitted as a double under motion_status.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_MD_Stream(M2M2Packet packet)
        {
            int i = 3;
            uint psticks = 0;
            uint seqno = 0;
            double ts = 0.0;

            seqno = (UInt16)Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
            psticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // Same restart handling as in the MAX30208 parser, applied to the MD fields.
            if (psticks < DisassemblePacket.previouspsticksMD)
            {
                DisassemblePacket.GPMDateTimeTicksMD = DisassemblePacket.GPMDateTimeTicksMD + DisassemblePacket.previouspsticksMD;
            }

            ts = ((DisassemblePacket.GPMDateTimeTicksMD + psticks) / DisassemblePacket.FreqFactor);
            ParseM2M2headerClass.GetEpochDeltaTime(ts);
            DisassemblePacket.previouspsticksMD = psticks;

            // The motion byte comes before the sequence number, so the index is wound back to 2
            // once the header fields have been read.
            i = 2;
            double temp1 = Utils.Assemble_int(packet.Payload[i++]);

            var v = new JObject(
                new JProperty("MDStream", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.MD),
                        new JProperty("DebugStream", new JObject(new JProperty("seqno", seqno.ToString())),
                        new JObject(
                                new JProperty("ts", ts),
                                new JProperty("motion_status", temp1)
                            ))
                    )));
            return v;
        }
        /// <summary>
        /// Payload layout: status bit field at byte 2, sequence number at 3-4, three 4-byte floats
        /// (ror, swo2, swo2_filtered) at 5, 9 and 13, and the tick count at 17-20. The fields are
        /// read out of order, so i is set explicitly before each group.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SWO2_Stream(M2M2Packet packet)
        {
            int i = 13;
            uint psticks = 0;
            uint seqno = 0;
            double ts = 0.0;
            var signal_quality = 0;
            int motion_status = 0;
            var algo_status = 0;
            var swo2_complete = 0;

            i = 3;
            seqno = (UInt16)Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
            i = 17;
            psticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // For PERSEUS, every backward tick step adds the fixed constant 2764800000 to the
            // offset. Other app types add the previous tick count, as the MAX30208 parser does.
            if (ParseM2M2headerClass.appType == PERSEUS)
            {
                if (psticks < DisassemblePacket.previouspsticksSWO2)
                {
                    DisassemblePacket.GPMDateTimeTicksSWO2 = DisassemblePacket.GPMDateTimeTicksSWO2 + 2764800000;
                }
            }
            else
            {
                if (psticks < DisassemblePacket.previouspsticksSWO2)
                {
                    DisassemblePacket.GPMDateTimeTicksSWO2 = DisassemblePacket.GPMDateTimeTicksSWO2 + DisassemblePacket.previouspsticksSWO2;
                }
            }

            ts = ((DisassemblePacket.GPMDateTimeTicksSWO2 + psticks) / DisassemblePacket.FreqFactor);
            ParseM2M2headerClass.GetEpochDeltaTime(ts);
            // The stored value is the raw 32-bit count, not the offset-adjusted one, so the next
            // comparison is between device counts.
            DisassemblePacket.previouspsticksSWO2 = psticks;

            // Bits 0 to 3 of the status byte are read one at a time, with the same position passed
            // to getBitValues as both bounds. The whole byte is also emitted as multi_output.
            i = 2;
            int multioutput = Utils.Assemble_int(packet.Payload[i++]);
            signal_quality = getBitValues(multioutput, 0, 0);
            motion_status = getBitValues(multioutput, 1, 1);
            algo_status = getBitValues(multioutput, 2, 2);
            swo2_complete = getBitValues(multioutput, 3, 3);

            // Each float is copied into its own 4-byte buffer and decoded by
            // BitConverter.ToSingle, which uses the machine's byte order.
            byte[] buffer = new byte[4];
            byte[] buffer1 = new byte[4];
            byte[] buffer2 = new byte[4];
            Buffer.BlockCopy(packet.Payload, 5, buffer, 0, 4);
            Buffer.BlockCopy(packet.Payload, 9, buffer1, 0, 4);
            Buffer.BlockCopy(packet.Payload, 13, buffer2, 0, 4);

            // Rounding: ror to 3 decimals, swo2 and swo2_filtered to 2, so for example 97.4567
            // becomes 97.46.
            double ror = BitConverter.ToSingle(buffer, 0);
            ror = Math.Round(ror, 3);

            double raw = BitConverter.ToSingle(buffer1, 0);
            raw = Math.Round(raw, 2);

            double filt = BitConverter.ToSingle(buffer2, 0);
            filt = Math.Round(filt, 2);

            // confidence is the swo2_complete bit value converted to a floating-point number.
            double confidence = (float)swo2_complete;

            var v = new JObject(
                new JProperty("SWO2Stream", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.SWO2),
                        new JProperty("DebugStream", new JObject(new JProperty("seqno", seqno.ToString())),
                        new JObject(
                                new JProperty("ts", ts),
                                new JProperty("multi_output", multioutput),
                                new JProperty("algo_status", algo_status),
                                new JProperty("signal_quality", signal_quality),
                                new JProperty("motion_status", motion_status),
                                new JProperty("swo2", raw),
                                new JProperty("swo2_filtered", filt),
                                new JProperty("confidence", confidence),
                                new JProperty("ror", ror)
                            ))
                    )));
            return v;
        }

        /// <summary>
        /// Payload layout: sequence number at bytes 2-3, status byte at 4, float rr at 5-8, float
        /// rqi at 9-12 and tick count at 13-16. The status byte is emitted under the key
        /// algo_status.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_RR_Stream(M2M2Packet packet)
        {
            int i = 13;
            uint psticks = 0;
            uint seqno = 0;
            double ts = 0.0;

            i = 2;
            seqno = (UInt16)Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
            i = 13;
            psticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // Backward-tick handling matches the SWO2 parser, applied to the RR fields.
            if (ParseM2M2headerClass.appType == PERSEUS)
            {
                if (psticks < DisassemblePacket.previouspsticksRR)
                {
                    DisassemblePacket.GPMDateTimeTicksRR = DisassemblePacket.GPMDateTimeTicksRR + 2764800000;
                }
            }
            else
            {
                if (psticks < DisassemblePacket.previouspsticksRR)
                {
                    DisassemblePacket.GPMDateTimeTicksRR = DisassemblePacket.GPMDateTimeTicksRR + DisassemblePacket.previouspsticksRR;
                }
            }

            ts = ((DisassemblePacket.GPMDateTimeTicksRR + psticks) / DisassemblePacket.FreqFactor);
            ParseM2M2headerClass.GetEpochDeltaTime(ts);
            DisassemblePacket.previouspsticksRR = psticks;

            i = 4;
            int multioutput = Utils.Assemble_int(packet.Payload[i++]);

            byte[] buffer = new byte[4];
            byte[] buffer1 = new byte[4];
            Buffer.BlockCopy(packet.Payload, 5, buffer, 0, 4);
            Buffer.BlockCopy(packet.Payload, 9, buffer1, 0, 4);

            double rr = BitConverter.ToSingle(buffer, 0);
            // rr is rounded to a whole number and rqi to 2 decimals, so 14.6 becomes 15.
            // Math.Round rounds midpoints to even by default, so 14.5 becomes 14.
            rr = Math.Round(rr, 0);

            double rqi = BitConverter.ToSingle(buffer1, 0);
            rqi = Math.Round(rqi, 2);

            var v = new JObject(
                new JProperty("RRStream", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.RR),
                        new JProperty("DebugStream", new JObject(new JProperty("seqno", seqno.ToString())),
                        new JObject(
                                new JProperty("ts", ts),
                                new JProperty("algo_status", multioutput),
                                new JProperty("rr", rr),
                                new JProperty("rqi", rqi)
                            ))
                    )));
            return v;
        }

        /// <summary>
        /// Payload: a data-type byte at 4, one skipped byte, then 16-byte records of tick count,
        /// real, imaginary and frequency. The loop only checks that one byte remains, so the record
        /// area must be a whole multiple of 16 bytes or a read runs past the end of the array.
        /// </summary>
        internal static JObject Parse_BCM_Data(M2M2Packet packet)
        {
            int i = 4;
            uint psticks1;
            RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t type;
            string bcmDataType;
            var pairs = new List<BCMPair>();
            type = (RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t)packet.Payload[i++];
            // Enum.GetName returns null for a byte that matches no member, and the Info field is
            // then written as null.
            bcmDataType = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t), type);
            i++;
            while (i < packet.Payload.Length)
            {

                psticks1 = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                // diff is the absolute distance between tick counts, chosen branch-wise because
                // subtracting the larger uint from the smaller would wrap.
                var diff = (psticks1 > previouspsticksBcm) ? (psticks1 - previouspsticksBcm) : previouspsticksBcm - psticks1;

                // Only a backward jump of more than 1<<26 ticks counts as a 32-bit wrap and adds
                // 1<<32 to the offset; smaller backward steps are left alone. Example: previous
                // 4294967000, new 200 gives diff 4294966800, the offset grows by 4294967296, and
                // the new total lands 496 ticks after the previous one.
                if (psticks1 < previouspsticksBcm)
                {
                    if (diff > 67108864) //(1<<26)
                    {
                        DisassemblePacket.GPMDateTimeTicksBcm = DisassemblePacket.GPMDateTimeTicksBcm + 4294967296; //(1L << 32)
                    }
                }
                var bca_ts = (DisassemblePacket.GPMDateTimeTicksBcm + psticks1) / DisassemblePacket.FreqFactor;
                // This is updated per record, so each record's wrap test compares against the
                // record before it, including the last record of the previous packet.
                previouspsticksBcm = psticks1;

                var real = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                var imaginary = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                var frequency = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                pairs.Add(new BCMPair(bca_ts, real, imaginary, frequency));
            }

            // The JArray begins with a seqno object taken from the packet header, followed by one
            // object per record. Newtonsoft expands the LINQ query into separate array items.
            var v = new JObject(
                new JProperty("BIAAppStream", new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.BCM),
                            new JProperty("Info", bcmDataType),
                            new JProperty("bia", new JArray(
                                new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    from l in pairs
                                    select new JObject(
                                        new JProperty("ts", l.Timestamp),
                                        new JProperty("real", l.Real),
                                        new JProperty("imaginary", l.Imaginary),
                                        new JProperty("frequency", l.Frequency)
                                        )
                            ))
                    ))
            );

            return v;
        }

        /// <summary>
        /// Records start at payload byte 4 and are 16 bytes each: floats ffm, fp and BMI, then the
        /// tick count. They use the same 1&lt;&lt;26 wrap rule as the BCM parser, with their own
        /// offset and previous-tick fields. No type byte is read, and the output groups records
        /// under bcmAlgo in BCMAlgoAppStream.
        /// </summary>
        internal static JObject Parse_BIAAlgo_Data(M2M2Packet packet)
        {
            int i = 4;
            uint psticks1;
            var pairs = new List<BIAAlgoPair>();
            while (i< packet.Payload.Length)
            {
                // Each float's four bytes are gathered in payload order into a new array and
                // decoded by BitConverter.ToSingle in machine byte order.
                var getFFM = new byte[4]{ packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++] };
                var ffm = BitConverter.ToSingle(getFFM, 0);

                var getFP = new byte[4] { packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++] };
                var fp = BitConverter.ToSingle(getFP, 0);

                var getBMI = new byte[4] { packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++] };
                var bmi = BitConverter.ToSingle(getBMI, 0);

                psticks1 = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                var diff = (psticks1 > previouspsticksBiaAlgo) ? (psticks1 - previouspsticksBiaAlgo) : previouspsticksBiaAlgo - psticks1;

                if (psticks1 < previouspsticksBiaAlgo)
                {
                    if (diff > 67108864) //(1<<26)
                    {
                        DisassemblePacket.GPMDateTimeTicksBiaAlgo = DisassemblePacket.GPMDateTimeTicksBiaAlgo + 4294967296; //(1L << 32)
                    }
                }
                // Each BIA result gets its own timestamp, even when several share one packet.
                var bca_ts = (DisassemblePacket.GPMDateTimeTicksBiaAlgo + psticks1) / DisassemblePacket.FreqFactor;
                previouspsticksBiaAlgo = psticks1;

                pairs.Add(new BIAAlgoPair(bca_ts, ffm, fp, bmi));
            }

            var v = new JObject(
                new JProperty("BCMAlgoAppStream", new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.BIAAlgo),
                            new JProperty("bcmAlgo", new JArray(
                                new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    from l in pairs
                                    select new JObject(
                                        new JProperty("ts", l.Timestamp),
                                        new JProperty("ffm", l.FFM),
                                        new JProperty("fp", l.FP),
                                        new JProperty("BMI", l.BMI)
                                        )
                            ))
                    ))
            );

            return v;
        }

        /// <summary>
        /// Payload: data type at 4, absolute tick count at 5-8, lead-on byte at 9, hr byte at 10,
        /// first sample at 11-12, then 4-byte records of a 2-byte tick delta and a 2-byte sample.
        /// Every sample is emitted raw, plus a filtered value when a filter type is set.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ECG_Stream(M2M2Packet packet)
        {
            var psticks = 0u;
            int i = 4;
            var diff = 0u;
            var ecgSample_r = 0.0;
            var ecgSample = 0.0;
            var pairs = new List<ECGPair>();
            var type = (RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t)packet.Payload[i++];
            var ecgDataType = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t), type);

            psticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

            // For PERSEUS, any backward step adds the fixed 2764800000. Otherwise only a backward
            // jump over 1<<26 adds 1<<32, as in the BCM parser.
            if (ParseM2M2headerClass.appType == PERSEUS)
            {
                if (psticks < DisassemblePacket.previouspsticksEcg)
                {
                    DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 2764800000;
                }
            }
            else
            {
                diff = (psticks > DisassemblePacket.previouspsticksEcg) ? (psticks - DisassemblePacket.previouspsticksEcg) : (DisassemblePacket.previouspsticksEcg - psticks);
                if (psticks < DisassemblePacket.previouspsticksEcg)
                {
                    if (diff > 67108864) //(1<<26)
                    {
                        DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 4294967296; //(1L << 32)
                    }
                }
            }

            var ecg_ts = ((DisassemblePacket.GPMDateTimeTicksEcg + psticks) / DisassemblePacket.FreqFactor);
            DisassemblePacket.previouspsticksEcg = psticks;

            // isFilteredSamples is set from the sign of GetEpochDeltaTime for the packet's first
            // timestamp, and may be forced to true below when filtering starts.
            if (ParseM2M2headerClass.GetEpochDeltaTime(ecg_ts) < 0.0)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }
            var lo = packet.Payload[i++];
            var hr = packet.Payload[i++];
            var val1 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);

            // Filter types 1 to 5 pick one of the filters held in ParseM2M2headerClass. Type 6,
            // any other value or a null filter leaves ecgSample at 0.0. ProcessSample is called
            // once per sample in arrival order, so any state a filter keeps carries over between
            // packets.
            if (ParseM2M2headerClass.filterTypeECG != 0)
            {
                switch (ParseM2M2headerClass.filterTypeECG)
                {
                    case 1:
                        if (ParseM2M2headerClass.movingAverageFilter != null)
                        {
                            ecgSample = ParseM2M2headerClass.movingAverageFilter.ProcessSample(val1);
                        }
                        break;
                    case 2:
                        if (ParseM2M2headerClass.delayFilter != null)
                        {
                            ecgSample = ParseM2M2headerClass.delayFilter.ProcessSample(val1);
                        }
                        break;
                    case 3:
                        if (ParseM2M2headerClass.bandPassFilter != null)
                        {
                            ecgSample = ParseM2M2headerClass.bandPassFilter.ProcessSample(val1);
                        }
                        break;
                    case 4:
                        if (ParseM2M2headerClass.lowPassFilter != null)
                        {
                            ecgSample = ParseM2M2headerClass.lowPassFilter.ProcessSample(val1);
                        }
                        break;
                    case 5:
                        if (ParseM2M2headerClass.bandStopFilter != null)
                        {
                            ecgSample = ParseM2M2headerClass.bandStopFilter.ProcessSample(val1);
                        }
                        break;
                    case 6:
                        break;
                }
                // filtertapCount counts samples that go through the filter branch. On the very
                // first one, isFilteredSamples is set to true whatever the epoch check above
                // decided.
                if (ParseM2M2headerClass.filtertapCount == 0)
                {
                    ParseM2M2headerClass.isFilteredSamples = true;
                }
                ParseM2M2headerClass.filtertapCount++;
            }

            // With no filter type set, the filtered field is written as 0.0.
            if (ParseM2M2headerClass.filterTypeECG != 0)
            {
                pairs.Add(new ECGPair(ecg_ts, val1, ecgSample, 0));
            }
            else
            {
                pairs.Add(new ECGPair(ecg_ts, val1, 0.0, 0));
            }
            // The loop only checks that one byte remains, so the rest of the payload must be a
            // whole number of 4-byte records.
            while (i < packet.Payload.Length)
            {
                // Each record holds the tick delta from the previous sample. Adding it to the
                // running uint wraps past 2^32 in the default unchecked context, and the wrap test
                // then adds 1<<32. Example: 4294967290 + 20 gives 14, diff is 4294967276, which
                // exceeds 1<<26, so the timestamp still advances by 20 ticks.
                var tt = (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                psticks += tt;

                if (ParseM2M2headerClass.appType == PERSEUS)
                {
                    if (psticks < DisassemblePacket.previouspsticksEcg)
                    {
                        DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 2764800000;
                    }
                }
                else
                {
                    diff = (psticks > DisassemblePacket.previouspsticksEcg) ? (psticks - DisassemblePacket.previouspsticksEcg) : (DisassemblePacket.previouspsticksEcg - psticks);
                    if (psticks < DisassemblePacket.previouspsticksEcg)
                    {
                        if (diff > 67108864) //(1<<26)
                        {
                            DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 4294967296; //(1L << 32)
                        }
                    }
                }

                var ecg_ts_1 = ((DisassemblePacket.GPMDateTimeTicksEcg + psticks) / DisassemblePacket.FreqFactor);
                DisassemblePacket.previouspsticksEcg = psticks;
                var vv = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);

                // ecgSample_r is declared outside the loop, so when no filter runs for a record
                // (null filter or type 6) it keeps the previous record's value.
                if (ParseM2M2headerClass.filterTypeECG != 0) // filterTypeECG != 0
                {
                    switch (ParseM2M2headerClass.filterTypeECG)
                    {
                        case 1:
                            if (ParseM2M2headerClass.movingAverageFilter != null)
                            {
                                ecgSample_r = ParseM2M2headerClass.movingAverageFilter.ProcessSample(vv);
                            }
                            break;
                        case 2:
                            if (ParseM2M2headerClass.delayFilter != null)
                            {
                                ecgSample_r = ParseM2M2headerClass.delayFilter.ProcessSample(vv);
                            }
                            break;
                        case 3:
                            if (ParseM2M2headerClass.bandPassFilter != null)
                            {
                                ecgSample_r = ParseM2M2headerClass.bandPassFilter.ProcessSample(vv);
                            }
                            break;
                        case 4:
                            if (ParseM2M2headerClass.lowPassFilter != null)
                            {
                                ecgSample_r = ParseM2M2headerClass.lowPassFilter.ProcessSample(vv);
                            }
                            break;
                        case 5:
                            if (ParseM2M2headerClass.bandStopFilter != null)
                            {
                                ecgSample_r = ParseM2M2headerClass.bandStopFilter.ProcessSample(vv);
                            }
                            break;
                        case 6:
                            break;
                    }
                    // Later samples only increment the counter and leave isFilteredSamples
                    // unchanged.
                    ParseM2M2headerClass.filtertapCount++;
                }

                if (ParseM2M2headerClass.filterTypeECG != 0) //filterTypeECG != 0
                {
                    pairs.Add(new ECGPair(ecg_ts_1, vv, ecgSample_r, 0));
                }
                else
                {
                    pairs.Add(new ECGPair(ecg_ts_1, vv, 0.0, 0));
                }
            }

            // The ecg array holds seqno, then the leadon/hr object, then one object per sample in
            // payload order.
            var v = new JObject(
                new JProperty("ECGAppStream", new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ECG),
                            new JProperty("Info", ecgDataType),
                            new JProperty("ecg", new JArray(
                                new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                new JObject(
                                    new JProperty("leadon", lo),
                                    new JProperty("hr", hr)
                                    ),
                                    from l in pairs
                                    select new JObject(
                                        new JProperty("ts", l.Timestamp),
                                        new JProperty("ecg", l.Value),
                                        new JProperty("ecgFiltered", l.ValueFiltered)
                                        )
                            ))
                    ))
            );

            return v;
        }
        /// <summary>
        /// Payload: data type at byte 4, then 8-byte records of tick count and two 16-bit values, r
        /// and im. Each record carries its own absolute tick count rather than a delta, with the
        /// same PERSEUS and 1&lt;&lt;26 wrap rules as the ECG parser applied to the EDA fields.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_EDA_Stream(M2M2Packet packet)
        {
            var psticks = 0u;
            int i = 4;
            var diff = 0u;
            var pairs = new List<EDAPair>();
            var type = (RALDAREN_MAIL_SENSOR_EDA_RAW_DATA_TYPES_ENUM_t)packet.Payload[i++];
            var edaDataType = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_EDA_RAW_DATA_TYPES_ENUM_t), type);

            while (i < packet.Payload.Length)
            {
                psticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);

                if (ParseM2M2headerClass.appType == PERSEUS)
                {
                    if (psticks < DisassemblePacket.previouspsticksEda)
                    {
                        DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + 2764800000;
                    }
                }
                else
                {
                    diff = (psticks > DisassemblePacket.previouspsticksEda) ? (psticks - DisassemblePacket.previouspsticksEda) : (DisassemblePacket.previouspsticksEda - psticks);
                    if (psticks < DisassemblePacket.previouspsticksEda)
                    {
                        if (diff > 67108864) //(1<<26)
                        {
                            DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + 4294967296; //(1L << 32)
                        }
                    }
                }

                var ecg_ts = ((DisassemblePacket.GPMDateTimeTicksEda + psticks) / DisassemblePacket.FreqFactor);
                DisassemblePacket.previouspsticksEda = psticks;
                // The short cast reads the assembled 16-bit value as signed, so an assembled 65535
                // becomes -1 and 32768 becomes -32768.
                var r = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                var im = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                pairs.Add(new EDAPair(ecg_ts, r, im));
            }

            // The eda array starts with the header sequence number, not a payload field, followed
            // by one r/i object per record.
            var v = new JObject(
                new JProperty("EDAAppStream", new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.EDA),
                            new JProperty("Info", edaDataType),
                            new JProperty("eda", new JArray(
                                new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    from l in pairs
                                    select new JObject(
                                        new JProperty("ts", l.Timestamp),
                                        new JProperty("r", l.Eda_r),
                                        new JProperty("i", l.Eda_i)
                                        )
                            ))
                    ))
            );

            return v;
        }
    }
}

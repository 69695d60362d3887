/*
 * Decodes four sensor-hub stream packets (HRM, SpO2, RR and PR) from an M2M2Packet payload into
 * Newtonsoft JObject trees. Each parser reads a 4-byte absolute tick and one fixed-layout record
 * starting at payload offset 5. It then repeats 2-byte tick deltas, each followed by a record of
 * the same layout, until the payload ends. Ticks are extended past the 32-bit range through
 * per-stream offset and previous-tick static fields on DisassemblePacket, so packets of one stream
 * must be parsed in arrival order. How a rollover is detected depends on
 * ParseM2M2headerClass.appType, and scaled integer fields are divided by fixed factors before
 * output.
 */
using System;
using System.Collections.Generic;
using M2M2_COMMON;
using System.Linq;
using Newtonsoft.Json.Linq;
using M2M2_TYPES_APIDS;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {

        #region HRM Stream
        /// <summary>
        /// Builds the HRM JSON. The first record is 8 bytes (tick 4, HR 2, confidence 1, activity
        /// 1), so it occupies offsets 5 to 12. Each following record is 6 bytes (delta 2, HR 2,
        /// confidence 1, activity 1). This updates DisassemblePacket.previouspsticksHrm and may
        /// update GPMDateTimeTicksHrm, which carries state into the next HRM packet.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSORHUB_WHRM(M2M2Packet packet)
        {
            // Payload bytes 0 to 4 are not read by this method; the stream data starts at offset
            // 5.
            int index = 5;
            uint psTS = 0;
            uint diffPSTicks = 0;
            // Holds every record after the first. The first record is kept in separate locals and
            // serialized ahead of this list.
            List<PacketStructureClass.HRMPair> hrmPairs = new List<PacketStructureClass.HRMPair>();
            // Absolute 32-bit tick of the first record. The index++ arguments are evaluated left
            // to right, so the four bytes are passed in payload order.
            psTS = Utils.Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

            // Rollover handling differs by app type. For PERSEUS any backward step counts as a
            // rollover. Otherwise only a large backward jump does, so small reorderings do not
            // shift the time base.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                // Compares against the previous tick of this same stream only. HRM, SpO2, RR and
                // PR each keep their own previous-tick and offset fields.
                if (psTS < DisassemblePacket.previouspsticksHrm)
                {
                    // Grows the accumulated offset by this fixed amount on every backward step, so
                    // timestamps keep increasing across the restart.
                    DisassemblePacket.GPMDateTimeTicksHrm += 2764800000.0;
                }
            }
            else
            {
                // Absolute difference computed on uint without underflow: the larger value is
                // always the minuend.
                diffPSTicks = psTS > DisassemblePacket.previouspsticksHrm ? psTS - DisassemblePacket.previouspsticksHrm : DisassemblePacket.previouspsticksHrm - psTS;
                // Example: previous 4294967000, new 200. The diff is 4294966800, far above the
                // threshold, and the tick decreased, so it is a wrap. Previous 1000, new 900: the
                // diff is 100, so no offset is added and the timestamp simply steps back by 100
                // ticks.
                if (psTS < DisassemblePacket.previouspsticksHrm && diffPSTicks > 0x4000000)  //4000000 = 67108864
                {
                    // Adds 2^32 = 4294967296, the size of the uint range, so that offset + tick
                    // continues from where the counter wrapped. In the wrap example above, ts
                    // becomes (offset + 4294967296 + 200) / FreqFactor, which follows 4294967000.
                    DisassemblePacket.GPMDateTimeTicksHrm += (Math.Pow(2, 32));
                }
            }

            // The double offset plus the 32-bit tick gives an unbounded tick count, which is
            // divided by the shared FreqFactor to get the timestamp in output units.
            double ts = (DisassemblePacket.GPMDateTimeTicksHrm + psTS) / DisassemblePacket.FreqFactor;
            // Stored after the comparison so that the next record, in this packet or the next one,
            // is checked against this tick.
            DisassemblePacket.previouspsticksHrm = psTS;

            // The (Int16) cast keeps the low 16 bits, so a two-byte value with the top bit set
            // comes out negative; for example 65535 becomes -1.
            Int16 HR = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            // Confidence and activity are single bytes, widened through Int16 with no scaling.
            Int16 HRConf = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            Int16 ActivityClass = (Int16)Utils.Assemble_int(packet.Payload[index++]);

            // Consumes 6-byte records until the payload length is reached. The records have no
            // count field, so the payload length alone sets how many there are.
            while (index < packet.Payload.Length)
            {
                // Each delta is added to the running tick, so every record is relative to the
                // record before it, not to the first one. In an unchecked context a sum beyond the
                // uint range wraps to a small value, which the check below then treats as a
                // rollover.
                psTS = psTS + (uint)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (psTS < DisassemblePacket.previouspsticksHrm)
                    {
                        DisassemblePacket.GPMDateTimeTicksHrm += 2764800000.0;
                    }
                }
                else
                {
                    diffPSTicks = psTS > DisassemblePacket.previouspsticksHrm ? psTS - DisassemblePacket.previouspsticksHrm : DisassemblePacket.previouspsticksHrm - psTS;
                    if (psTS < DisassemblePacket.previouspsticksHrm && diffPSTicks > 0x4000000)  //4000000 = 67108864
                    {
                        DisassemblePacket.GPMDateTimeTicksHrm += (Math.Pow(2, 32));
                    }
                }

                // Uses the same offset-plus-tick formula as the first record, so all records of
                // the stream share one time base.
                double pairTs = (DisassemblePacket.GPMDateTimeTicksHrm + psTS) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksHrm = psTS;

                Int16 pairHR = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                Int16 pairHRConf = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                Int16 pairActivityClass = (Int16)Utils.Assemble_int(packet.Payload[index++]);

                // The record is kept in time order behind the first record; the list is only read
                // when the JSON is built below.
                hrmPairs.Add(new PacketStructureClass.HRMPair(pairTs, pairHR, pairHRConf, pairActivityClass));

            }

            // Output shape: {"HRMStreamInfo": {raw packet fields from SerializeRawPacket, "hrm":
            // [{"seqno"}, first record, ...later records]}}. The seqno is written as a string. It
            // is a separate array element, so consumers must skip element 0 to reach the samples.
            JObject rss = new JObject(new JProperty("HRMStreamInfo", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                           new JProperty("hrm", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString()))
                                                           , new JObject(new JProperty("ts", ts), new JProperty("hr", HR), new JProperty("hrconf", HRConf), new JProperty("activity", ActivityClass)),
                                                           hrmPairs.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("hr", l.Hr), new JProperty("hrconf", l.HrConf), new JProperty("activity", l.ActivityClass)))))

                           )));

            return rss;
        }
        #endregion

        #region SPO2Stream
        /// <summary>
        /// Builds the SpO2 JSON. The first record takes 27 bytes: tick 4, R, SpO2 and Spo2Ptr at 2
        /// bytes each, nine single-byte flags, then four 2-byte PI/PTR fields. Each later record
        /// takes 25 bytes (2-byte delta plus the same 23-byte body). This updates
        /// DisassemblePacket.previouspsticksSpO2 and GPMDateTimeTicksSpO2.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSORHUB_WSPO2(M2M2Packet packet)
        {
            // Same framing as the HRM parser: data starts at offset 5, after bytes this method
            // does not read.
            int index = 5;
            uint psTS = 0;
            uint diffPSTicks = 0;
            List<PacketStructureClass.SPO2Pair> spo2Pairs = new List<PacketStructureClass.SPO2Pair>();
            psTS = Utils.Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (psTS < DisassemblePacket.previouspsticksSpO2)
                {
                    DisassemblePacket.GPMDateTimeTicksSpO2 += 2764800000.0;
                }
            }
            else
            {
                diffPSTicks = psTS > DisassemblePacket.previouspsticksSpO2 ? psTS - DisassemblePacket.previouspsticksSpO2 : DisassemblePacket.previouspsticksSpO2 - psTS;
                if (psTS < DisassemblePacket.previouspsticksSpO2 && diffPSTicks > 0x4000000)  //4000000 = 67108864
                {
                    DisassemblePacket.GPMDateTimeTicksSpO2 += (Math.Pow(2, 32));
                }
            }

            // Same time-base rule as HRM, but it uses the SpO2 offset and previous tick, so
            // interleaved HRM packets do not disturb it.
            double ts = (DisassemblePacket.GPMDateTimeTicksSpO2 + psTS) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksSpO2 = psTS;

            // Divisor for SpO2 and Spo2Ptr; for example a raw 975 becomes 97.5.
            float sp02Constant = 10.0f;
            // Divisor for R and for RedPi, IrPi, PTR and PtrQuality; for example a raw R of 950
            // becomes 0.95. These floats are promoted to double in the divisions.
            float rConstant = 1000.0f;

            // R is read as signed 16-bit, so it can be negative, while SpO2, Spo2Ptr and the
            // PI/PTR fields below are read as unsigned 16-bit.
            double R = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            R /= rConstant;
            double SpO2 = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
            SpO2 /= sp02Constant;
            double Spo2Ptr = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
            Spo2Ptr /= sp02Constant;
            // The nine single-byte fields from here to OrientationFlag are kept as raw integers
            // stored in doubles, with no scaling.
            double Spo2Conf = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double IsSpo2Cal = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double PercentComplete = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double LowSignalQualityFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double LowPiFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double UnreliableRFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double Spo2State = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double MotionFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            double OrientationFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
            // The last four fields are unsigned 16-bit and divided by 1000; for example a raw 1234
            // becomes 1.234.
            double RedPi = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
            RedPi /= rConstant;
            double IrPi = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
            IrPi /= rConstant;
            double PTR = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
            PTR /= rConstant;
            double PtrQuality = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
            PtrQuality /= rConstant;

            // Each later record must supply all 25 bytes; the loop only checks the start index,
            // not the full record length.
            while (index < packet.Payload.Length)
            {
                // The relative delta is applied to the running tick exactly as in the HRM loop.
                psTS = psTS + (uint)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (psTS < DisassemblePacket.previouspsticksSpO2)
                    {
                        DisassemblePacket.GPMDateTimeTicksSpO2 += 2764800000.0;
                    }
                }
                else
                {
                    diffPSTicks = psTS > DisassemblePacket.previouspsticksSpO2 ? psTS - DisassemblePacket.previouspsticksSpO2 : DisassemblePacket.previouspsticksSpO2 - psTS;
                    if (psTS < DisassemblePacket.previouspsticksSpO2 && diffPSTicks > 0x4000000)  //4000000 = 67108864
                    {
                        DisassemblePacket.GPMDateTimeTicksSpO2 += (Math.Pow(2, 32));
                    }
                }

                // The per-record timestamp uses the SpO2 offset as updated by the check just
                // above.
                double pairTs = (DisassemblePacket.GPMDateTimeTicksSpO2 + psTS) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksSpO2 = psTS;

                // The field order and scaling repeat the first record exactly, so the first record
                // and the later records read the same layout.
                double pairR = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                pairR /= rConstant;
                double pairSpO2 = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                pairSpO2 /= sp02Constant;
                double pairSpo2Ptr = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                pairSpo2Ptr /= sp02Constant;
                double pairSpo2Conf = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairIsSpo2Cal = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairPercentComplete = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairLowSignalQualityFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairLowPiFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairUnreliableRFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairSpo2State = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairMotionFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairOrientationFlag = (Int16)Utils.Assemble_int(packet.Payload[index++]);
                double pairRedPi = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                pairRedPi /= rConstant;
                double pairIrPi = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                pairIrPi /= rConstant;
                double pairPTR = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                pairPTR /= rConstant;
                double pairPtrQuality = (UInt16)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                pairPtrQuality /= rConstant;

                // The constructor arguments follow the wire order, from the timestamp through
                // PtrQuality.
                spo2Pairs.Add(new PacketStructureClass.SPO2Pair(pairTs, pairR, pairSpO2, pairSpo2Ptr, pairSpo2Conf, pairIsSpo2Cal, pairPercentComplete,
                    pairLowSignalQualityFlag, pairLowPiFlag, pairUnreliableRFlag, pairSpo2State, pairMotionFlag, pairOrientationFlag, pairRedPi, pairIrPi, pairPTR, pairPtrQuality));
            }

            // Output is "SpO2StreamInfo" holding the raw packet fields and an "spo2" array: a
            // seqno entry, the first record, then the later records. Keys such as "is_spo2_cal"
            // and "ptr_quality" are spelled exactly as consumers must read them.
            JObject rss = new JObject(new JProperty("SpO2StreamInfo", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                           new JProperty("spo2", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString()))
                   , new JObject(new JProperty("ts", ts), new JProperty("r", R), new JProperty("spo2", SpO2), new JProperty("spo2ptr", Spo2Ptr), new JProperty("spo2conf", Spo2Conf), new JProperty("is_spo2_cal", IsSpo2Cal), new JProperty("percentComplete", PercentComplete),
                       new JProperty("lowSignalQualityFlag", LowSignalQualityFlag), new JProperty("lowPiFlag", LowPiFlag), new JProperty("unreliableRFlag", UnreliableRFlag), new JProperty("spo2State", Spo2State), new JProperty("motionFlag", MotionFlag), new JProperty("orientationFlag", OrientationFlag), new JProperty("redPi", RedPi), new JProperty("irPi", IrPi), new JProperty("ptr", PTR), new JProperty("ptr_quality", PtrQuality)),
                   spo2Pairs.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("r", l.R), new JProperty("spo2", l.Spo2), new JProperty("spo2ptr", l.Spo2Ptr), new JProperty("spo2conf", l.Spo2Conf), new JProperty("is_spo2_cal", l.IsSpo2Cal), new JProperty("percentComplete", l.PercentComplete),
                       new JProperty("lowSignalQualityFlag", l.LowSignalQualityFlag), new JProperty("lowPiFlag", l.LowPiFlag), new JProperty("unreliableRFlag", l.UnreliableRFlag), new JProperty("spo2State", l.Spo2State), new JProperty("motionFlag", l.MotionFlag), new JProperty("orientationFlag", l.OrientationFlag), new JProperty("redPi", l.RedPi), new JProperty("irPi", l.IrPi), new JProperty("ptr", l.PTR), new JProperty("ptr_quality", l.PtrQuality)))))

                           )));

            return rss;
        }

        #endregion

        #region AD4000RRStream
        /// <summary>
        /// Builds the RR JSON. The first record is 31 bytes: tick 4, thirteen signed 16-bit values,
        /// and a 1-byte motion flag. Each later record is 29 bytes, a 2-byte delta plus the same
        /// 27-byte body. This updates DisassemblePacket.previouspsticksRRAlgo and
        /// GPMDateTimeTicksRRAlgo.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSORHUB_RR(M2M2Packet packet)
        {
            int index = 5;
            uint pTS = 0;
            uint diffPSTicks = 0;
            List<PacketStructureClass.RRAlgoPair> RRPairs = new List<PacketStructureClass.RRAlgoPair>();
            pTS = Utils.Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (pTS < DisassemblePacket.previouspsticksRRAlgo)
                {
                    DisassemblePacket.GPMDateTimeTicksRRAlgo += 2764800000.0;
                }
            }
            else
            {
                diffPSTicks = pTS > DisassemblePacket.previouspsticksRRAlgo ? pTS - DisassemblePacket.previouspsticksRRAlgo : DisassemblePacket.previouspsticksRRAlgo - pTS;
                if (pTS < DisassemblePacket.previouspsticksRRAlgo && diffPSTicks > 0x4000000)  //4000000 = 67108864
                {
                    DisassemblePacket.GPMDateTimeTicksRRAlgo += (Math.Pow(2, 32));
                }
            }

            // The timestamp comes from this stream's own offset and previous tick (the RRAlgo
            // fields).
            double ts = (DisassemblePacket.GPMDateTimeTicksRRAlgo + pTS) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksRRAlgo = pTS;

            // All thirteen 16-bit values are read before any scaling; they are divided by 100
            // further down.
            double irCardiacRespRmsRatio = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double irRangeRmsRatio = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double irGreenCorrCoefficient = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double greenRrFromIbi = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double irBaselineRr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double avgHrBpm = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double stdIbiMSec = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double greenRrFromIbiQuality = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double irBaselineHighRr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double irBaselineSqi = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double signalProcessingRr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double signalProcessingSqi = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double BestEstimateRR = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            // The motion flag is one byte and is not scaled.
            byte motionFlag = (byte)Utils.Assemble_int(packet.Payload[index++]);

            // Every 16-bit RR value uses a divisor of 100, so a raw 1550 becomes 15.5 and a raw
            // -250 becomes -2.5.
            irCardiacRespRmsRatio = irCardiacRespRmsRatio / 100.0;
            irRangeRmsRatio = irRangeRmsRatio / 100.0;
            irGreenCorrCoefficient = irGreenCorrCoefficient / 100.0;
            greenRrFromIbi = greenRrFromIbi / 100.0;
            irBaselineRr = irBaselineRr / 100.0;
            avgHrBpm = avgHrBpm / 100.0;
            stdIbiMSec = stdIbiMSec / 100.0;
            greenRrFromIbiQuality = greenRrFromIbiQuality / 100.0;
            irBaselineHighRr = irBaselineHighRr / 100.0;
            irBaselineSqi = irBaselineSqi / 100.0;
            signalProcessingRr = signalProcessingRr / 100.0;
            signalProcessingSqi = signalProcessingSqi / 100.0;
            BestEstimateRR = BestEstimateRR / 100.0;

            // The loop reads the same 27-byte body after each 2-byte delta.
            while (index < packet.Payload.Length)
            {
                // The running tick advances by the delta, and then the wrap checks below apply as
                // in the other streams.
                pTS = pTS + (uint)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (pTS < DisassemblePacket.previouspsticksRRAlgo)
                    {
                        DisassemblePacket.GPMDateTimeTicksRRAlgo += 2764800000.0;
                    }
                }
                else
                {
                    diffPSTicks = pTS > DisassemblePacket.previouspsticksRRAlgo ? pTS - DisassemblePacket.previouspsticksRRAlgo : DisassemblePacket.previouspsticksRRAlgo - pTS;
                    if (pTS < DisassemblePacket.previouspsticksRRAlgo && diffPSTicks > 0x4000000)  //4000000 = 67108864
                    {
                        DisassemblePacket.GPMDateTimeTicksRRAlgo += (Math.Pow(2, 32));
                    }
                }

                double pairTs = (DisassemblePacket.GPMDateTimeTicksRRAlgo + pTS) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksRRAlgo = pTS;

                double pairIrCardiacRespRmsRatio = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairIrRangeRmsRatio = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairIrGreenCorrCoefficient = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairGreenRrFromIbi = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairIrBaselineRr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairAvgHrBpm = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairStdIbiMSec = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairGreenRrFromIbiQuality = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairIrBaselineHighRr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairIrBaselineSqi = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairSignalProcessingRr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairSignalProcessingSqi = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairBestEstimateRR = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                // The motion flag stays a byte in each later record, matching the first record.
                byte pairMotionFlag = (byte)Utils.Assemble_int(packet.Payload[index++]);

                pairIrCardiacRespRmsRatio = pairIrCardiacRespRmsRatio / 100.0;
                pairIrRangeRmsRatio = pairIrRangeRmsRatio / 100.0;
                pairIrGreenCorrCoefficient = pairIrGreenCorrCoefficient / 100.0;
                pairGreenRrFromIbi = pairGreenRrFromIbi / 100.0;
                pairIrBaselineRr = pairIrBaselineRr / 100.0;
                pairAvgHrBpm = pairAvgHrBpm / 100.0;
                pairStdIbiMSec = pairStdIbiMSec / 100.0;
                pairGreenRrFromIbiQuality = pairGreenRrFromIbiQuality / 100.0;
                pairIrBaselineHighRr = pairIrBaselineHighRr / 100.0;
                pairIrBaselineSqi = pairIrBaselineSqi / 100.0;
                pairSignalProcessingRr = pairSignalProcessingRr / 100.0;
                pairSignalProcessingSqi = pairSignalProcessingSqi / 100.0;
                pairBestEstimateRR = pairBestEstimateRR / 100.0;

                // The argument order must match the field order above; the JSON below reads the
                // record back through its members, such as rr_mlp and motionFlag.
                RRPairs.Add(new PacketStructureClass.RRAlgoPair(pairTs, pairIrCardiacRespRmsRatio, pairIrRangeRmsRatio, pairIrGreenCorrCoefficient, pairGreenRrFromIbi, pairIrBaselineRr, pairAvgHrBpm, pairStdIbiMSec, pairGreenRrFromIbiQuality,
                    pairIrBaselineHighRr, pairIrBaselineSqi, pairSignalProcessingRr, pairSignalProcessingSqi, pairBestEstimateRR, pairMotionFlag));
            }

            // BestEstimateRR is written under the key "rr_mlp", both in the first record and in
            // the later records. Everything else follows the HRM and SpO2 output shape under
            // "RRStreamInfo" and "rr".
            JObject rss = new JObject(new JProperty("RRStreamInfo", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                           new JProperty("rr", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString()))
                   , new JObject(new JProperty("ts", ts), new JProperty("irCardiacRespRmsRatio", irCardiacRespRmsRatio), new JProperty("irRangeRmsRatio", irRangeRmsRatio), new JProperty("irGreenCorrCoefficient", irGreenCorrCoefficient), new JProperty("greenRrFromIbi", greenRrFromIbi), new JProperty("irBaselineRr", irBaselineRr), new JProperty("avgHrBpm", avgHrBpm),
                   new JProperty("stdIbiMSec", stdIbiMSec), new JProperty("greenRrFromIbiQuality", greenRrFromIbiQuality), new JProperty("irBaselineHighRr", irBaselineHighRr), new JProperty("irBaselineSqi", irBaselineSqi),
                   new JProperty("signalProcessingRr", signalProcessingRr), new JProperty("signalProcessingSqi", signalProcessingSqi), new JProperty("rr_mlp", BestEstimateRR), new JProperty("motionFlag", motionFlag)),
                   RRPairs.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("irCardiacRespRmsRatio", l.irCardiacRespRmsRatio), new JProperty("irRangeRmsRatio", l.irRangeRmsRatio), new JProperty("irGreenCorrCoefficient", l.irGreenCorrCoefficient), new JProperty("greenRrFromIbi", l.greenRrFromIbi), new JProperty("irBaselineRr", l.irBaselineRr), new JProperty("avgHrBpm", l.avgHrBpm), new JProperty("stdIbiMSec", l.stdIbiMSec),
                   new JProperty("greenRrFromIbiQuality", l.greenRrFromIbiQuality), new JProperty("irBaselineHighRr", l.irBaselineHighRr), new JProperty("irBaselineSqi", l.irBaselineSqi), new JProperty("signalProcessingRr", l.signalProcessingRr), new JProperty("signalProcessingSqi", l.signalProcessingSqi), new JProperty("rr_mlp", l.rr_mlp),
                   new JProperty("motionFlag", l.motionFlag)))))

                           )));

            return rss;
        }


        /// <summary>
        /// Builds the PR JSON. The first record is 18 bytes (tick 4 plus seven signed 16-bit
        /// values) and each later record is 16 bytes (2-byte delta plus 14). This updates
        /// DisassemblePacket.previouspsticksPRAlgo and GPMDateTimeTicksPRAlgo.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSORHUB_PR(M2M2Packet packet)
        {
            int index = 5;
            uint pTS = 0;
            uint diffPSTicks = 0;

            List<PacketStructureClass.PRAlgoPair> PRPairs = new List<PacketStructureClass.PRAlgoPair>();
            // The absolute tick of the first record is read from offsets 5 to 8, as in the other
            // parsers.
            pTS = Utils.Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (pTS < DisassemblePacket.previouspsticksPRAlgo)
                {
                    DisassemblePacket.GPMDateTimeTicksPRAlgo += 2764800000.0;
                }
            }
            else
            {
                diffPSTicks = pTS > DisassemblePacket.previouspsticksPRAlgo ? pTS - DisassemblePacket.previouspsticksPRAlgo : DisassemblePacket.previouspsticksPRAlgo - pTS;
                if (pTS < DisassemblePacket.previouspsticksPRAlgo && diffPSTicks > 0x4000000)  //4000000 = 67108864
                {
                    DisassemblePacket.GPMDateTimeTicksPRAlgo += (Math.Pow(2, 32));
                }
            }

            // The timestamp uses the PRAlgo offset and previous tick, kept apart from the RR
            // fields.
            double ts = (DisassemblePacket.GPMDateTimeTicksPRAlgo + pTS) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksPRAlgo = pTS;

            // The seven 16-bit values are all read as signed, so a raw 65535 becomes -1 and then
            // -0.01 after scaling.
            double ppgIirHeartBeatFidIndex = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double ppgFirIirHeartBeatPeakIndex = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double ppgIbiRaw = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double ppgIbiCorrectedFloat = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double greenHr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double ppgIbiQualityFlag = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            double peakIndex = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

            // All seven PR values, including the index fields and the quality flag, are divided by
            // 100.
            ppgIirHeartBeatFidIndex = ppgIirHeartBeatFidIndex / 100.0;
            ppgFirIirHeartBeatPeakIndex = ppgFirIirHeartBeatPeakIndex / 100.0;
            ppgIbiRaw = ppgIbiRaw / 100.0;
            ppgIbiCorrectedFloat = ppgIbiCorrectedFloat / 100.0;
            greenHr = greenHr / 100.0;
            ppgIbiQualityFlag = ppgIbiQualityFlag / 100.0;
            peakIndex = peakIndex / 100.0;

            // Each later record takes 16 bytes: a 2-byte delta followed by the same seven 16-bit
            // values.
            while (index < packet.Payload.Length)
            {
                // The delta accumulates onto the previous record's tick, not onto the first
                // record's tick.
                pTS = pTS + (uint)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (pTS < DisassemblePacket.previouspsticksPRAlgo)
                    {
                        DisassemblePacket.GPMDateTimeTicksPRAlgo += 2764800000.0;
                    }
                }
                else
                {
                    diffPSTicks = pTS > DisassemblePacket.previouspsticksPRAlgo ? pTS - DisassemblePacket.previouspsticksPRAlgo : DisassemblePacket.previouspsticksPRAlgo - pTS;
                    if (pTS < DisassemblePacket.previouspsticksPRAlgo && diffPSTicks > 0x4000000)  //4000000 = 67108864
                    {
                        DisassemblePacket.GPMDateTimeTicksPRAlgo += (Math.Pow(2, 32));
                    }
                }

                double pairTs = (DisassemblePacket.GPMDateTimeTicksPRAlgo + pTS) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksPRAlgo = pTS;

                double pairPpgIirHeartBeatFidIndex = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairPpgFirIirHeartBeatPeakIndex = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairPpgIbiRaw = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairPpgIbiCorrectedFloat = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairGreenHr = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairPpgIbiQualityFlag = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                double pairPeakIndex = (Int16)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

                pairPpgIirHeartBeatFidIndex = pairPpgIirHeartBeatFidIndex / 100.0;
                pairPpgFirIirHeartBeatPeakIndex = pairPpgFirIirHeartBeatPeakIndex / 100.0;
                pairPpgIbiRaw = pairPpgIbiRaw / 100.0;
                pairPpgIbiCorrectedFloat = pairPpgIbiCorrectedFloat / 100.0;
                pairGreenHr = pairGreenHr / 100.0;
                pairPpgIbiQualityFlag = pairPpgIbiQualityFlag / 100.0;
                pairPeakIndex = pairPeakIndex / 100.0;

                // The arguments follow the wire order, so the JSON below can read them back member
                // by member.
                PRPairs.Add(new PacketStructureClass.PRAlgoPair(pairTs, pairPpgIirHeartBeatFidIndex, pairPpgFirIirHeartBeatPeakIndex, pairPpgIbiRaw,
                    pairPpgIbiCorrectedFloat, pairGreenHr, pairPpgIbiQualityFlag, pairPeakIndex));
            }

            // Output is "PRStreamInfo" holding the raw packet fields and a "pr" array: seqno
            // first, then the first record and the later records with matching keys.
            JObject rss = new JObject(new JProperty("PRStreamInfo", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                           new JProperty("pr", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString()))
                   , new JObject(new JProperty("ts", ts), new JProperty("ppgIirHeartBeatFidIndex", ppgIirHeartBeatFidIndex), new JProperty("ppgFirIirHeartBeatPeakIndex", ppgFirIirHeartBeatPeakIndex), new JProperty("ppgIbiRaw", ppgIbiRaw), new JProperty("ppgIbiCorrectedFloat", ppgIbiCorrectedFloat), new JProperty("greenHr", greenHr), new JProperty("ppgIbiQualityFlag", ppgIbiQualityFlag),
                   new JProperty("peakIndex", peakIndex)),
                   PRPairs.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("ppgIirHeartBeatFidIndex", l.ppgIirHeartBeatFidIndex), new JProperty("ppgFirIirHeartBeatPeakIndex", l.ppgFirIirHeartBeatPeakIndex), new JProperty("ppgIbiRaw", l.ppgIbiRaw), new JProperty("ppgIbiCorrectedFloat", l.ppgIbiCorrectedFloat), new JProperty("greenHr", l.greenHr), new JProperty("ppgIbiQualityFlag", l.ppgIbiQualityFlag), new JProperty("peakIndex", l.peakIndex)))))

                           )));

            // Returns the tree to the caller. The static PRAlgo fields now hold this packet's last
            // tick and offset, ready for the next PR packet.
            return rss;
        }


        #endregion
    }
}

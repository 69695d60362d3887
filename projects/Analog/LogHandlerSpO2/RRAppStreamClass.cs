/*
 * Turns each JSON line of an RR stream packet into CSV rows, keeping per-stream state across
 * calls. Each packet carries a list of RR entries. The first entry supplies only the sequence
 * number. Each later entry becomes one row, stamped with its epoch delta time. The first call
 * opens the CSV writer and writes a date/time preamble and column headings before any rows. The
 * sequence number and timestamp of the last written row carry over to the next packet for gap
 * counting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CsvHelper;

namespace LogHandlerSpO2 {
    class RRAppStreamClass {
        /// <summary>
        /// One RR entry from the JSON; every measurement is nullable, so an absent value
        /// deserializes to null and formats as an empty CSV cell.
        /// </summary>
        public class RR {
            public string Seqno { get; set; }
            public double? Ts { get; set; }
            public double? IrCardiacRespRmsRatio { get; set; }
            public double? IrRangeRmsRatio { get; set; }
            public double? IrGreenCorrCoefficient { get; set; }
            public double? GreenRrFromIbi { get; set; }
            public double? IrBaselineRr { get; set; }
            public double? AvgHrBpm { get; set; }
            public double? stdIbiMSec { get; set; }
            public double? GreenRrFromIbiQuality { get; set; }
            public double? IrBaselineHighRr { get; set; }
            public double? IrBaselineSqi { get; set; }
            public double? SignalProcessingRr { get; set; }
            public double? SignalProcessingSqi { get; set; }
            public double? Rr_mlp { get; set; }
            public byte? MotionFlag { get; set; }
        }

        public class RRAppStream {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<RR> Rr { get; set; }
        }

        public class RootObject_RRAppStream {
            public RRAppStream RRStreamInfo { get; set; }
        }

        /// <summary>
        /// File tag handed to GetFileStreamObject when the writer is opened.
        /// </summary>
        string packetName = "RRStreamInfo";


        public Common_Packetstructer.PacketInformation RRInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Running count of sequence numbers skipped between packets; reset only by the first-call
        /// branch.
        /// </summary>
        public int rrPacketLost;
        private int rrPrevPacket;
        private int rrPacketDiff;
        private double? tsDiffRR = 0;
        private double? rrPrevTS = 0;
        /// <summary>
        /// Public so a caller can set it back to true, which makes the next call reset the counters
        /// and ask for a new writer.
        /// </summary>
        public bool isRRInitial = true;            


    public void Parse_RRAppStream(string jsonline, string output_csv_path) {
            try {
                // DeSerialize
                RootObject_RRAppStream RRAppStream = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_RRAppStream>(jsonline);

                // ElementAt(0) throws on an empty list; the catch below then skips the whole
                // packet.
                RR rr = RRAppStream.RRStreamInfo.Rr.ElementAt(0);
                // Every row written from this packet shares this one sequence number.
                int rrPacketNumber = Convert.ToInt32(rr.Seqno);

                double? epochDeltaTime = 0;
                if (isRRInitial) {
                    isRRInitial = false;
                    tsDiffRR = 0;
                    rrPacketLost = 0;
                    rrPrevPacket = 0;
                    rrPrevTS = 0;

                    // The writer must exist before DataTimeWriter and the heading line use it, so
                    // these three steps stay in this order.
                    RRInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(RRInfo);
                    RRInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "Epoch Delta TS",
                        "irCardiacRespRmsRatio", "irRangeRmsRatio", "irGreenCorrCoefficient", "greenRrFromIbi",
                        "irBaselineRr", "avgHrBpm", "stdIbiMSec", "greenRrFromIbiQuality",
                        "irBaselineHighRr", "irBaselineSqi", "signalProcessingRr", "signalProcessingSqi", "rr_mlp", "motionFlag");
                }

                // Starts at 1, so entry 0 never becomes a row; a packet with only one entry writes
                // nothing and leaves the previous-packet state unchanged.
                for (int i = 1; i < RRAppStream.RRStreamInfo.Rr.Count; i++) {
                    rr = RRAppStream.RRStreamInfo.Rr.ElementAt(i);

                    // Gaps are measured only once a row with a nonzero timestamp has been written,
                    // so the first row keeps a time difference of 0.
                    if (rrPrevTS != 0) {
                        tsDiffRR = rr.Ts - rrPrevTS;
                        // Within one packet rrPrevPacket already equals rrPacketNumber after the
                        // first row, so the difference is 0 and only the first row of a new packet
                        // can count a gap: previous 10, current 13 gives 3 and adds 2 lost.
                        rrPacketDiff = rrPacketNumber - rrPrevPacket;
                        if (rrPacketDiff > 1) {
                            rrPacketLost += rrPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(rr.Ts, tsDiffRR);

                    epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(rr.Ts);

                    RRInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, epochDeltaTime,
                        rr.IrCardiacRespRmsRatio, rr.IrRangeRmsRatio, rr.IrGreenCorrCoefficient, rr.GreenRrFromIbi,
                        rr.IrBaselineRr, rr.AvgHrBpm, rr.stdIbiMSec, rr.GreenRrFromIbiQuality,
                        rr.IrBaselineHighRr, rr.IrBaselineSqi, rr.SignalProcessingRr, rr.SignalProcessingSqi, rr.Rr_mlp, rr.MotionFlag);

                    // Saved after the write so the next row, even one in the next packet, measures
                    // against this one.
                    rrPrevTS = rr.Ts;
                    rrPrevPacket = rrPacketNumber;
                }
            } catch (Exception e) {
                // Any failure is printed and swallowed; state updated before the failure stays as
                // it is.
                Console.WriteLine("**** Exception occurred in Parse_RRAppStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Writes the preamble: local date and time with the timezone value, then the epoch line.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info) {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ",
                ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            // The ContainsKey check keeps the indexer from throwing when no PPG rate is known; an
            // empty rate also falls back to the shorter line.
            if (CommonLogSystem.SamplingFreqMap.ContainsKey("PPG") && CommonLogSystem.SamplingFreqMap["PPG"] != "") {
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Linux Epoch (ms): ",
                    ParseM2M2headerClass.epochdatetime.ToString(), "Expected ODR: ", (CommonLogSystem.SamplingFreqMap["PPG"] + "Hz"));
            } else {
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ",
                    ParseM2M2headerClass.epochdatetime.ToString());
            }
        }
    }

}

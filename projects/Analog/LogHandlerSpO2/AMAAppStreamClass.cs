/*
 * Converts JSON lines from an AMA stream into rows of a CSV file and counts the sequence numbers
 * skipped between calls. Each call to Parse_AMAAppStream handles one line. The first call opens
 * the output file, writes a date and time preamble through DataTimeWriter, then writes the column
 * header. Every call then takes one sequence number from element 0 and writes one CSV row for each
 * later element. The previous timestamp and sequence number are kept in fields, so calls must
 * arrive in stream order on a single instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    class AMAAppStreamClass
    {
        #region Variable Declaration
        /// <summary>
        /// Running total of skipped sequence numbers across calls. It is public so callers can read
        /// it after parsing, and it is reset only on the first call.
        /// </summary>
        public int amaPacketLost = 0;
        #endregion
        #region Private Variable declaration
        private int amaPrevPacket = 0;
        private int amaPacketDiff = 0;
        #endregion

        #region AMA Class decleration
        /// <summary>
        /// One entry of the JSON "ama" array. The fields are nullable, so a missing JSON field
        /// becomes null and is written as an empty CSV cell.
        /// </summary>
        public class AMA
        {
            public string Seqno { get; set; }
            public Double? Ts { get; set; }
            public int? activity_class { get; set; }
            public int? total_activity_time { get; set; }
            public int? total_walk_steps { get; set; }
            public int? total_distance { get; set; }
        }
        public class AMAAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<AMA> ama { get; set; }
        }
        /// <summary>
        /// The deserialization target. The JSON line must hold a top-level AMAStream object,
        /// otherwise the property access below throws and the line is skipped.
        /// </summary>
        public class RootObject_AMAAppStream
        {
            public AMAAppStream AMAStream { get; set; }
        }
        #endregion

        #region Private Variable declaration
        private string packetName = "AMAStream";
        /// <summary>
        /// A value of 0 in amaPrevTS means no row has been written yet, so loss counting is skipped
        /// until a previous timestamp exists.
        /// </summary>
        private Double? tsDiffAMA = 0;
        private Double? amaPrevTS = 0;
        #endregion
        #region Parse_AmaAppStream
        /************************************************/
        /* This function handle the parsing of amastream packet */
        /************************************************/
        public Common_Packetstructer.PacketInformation AMAInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// While this is true, the next call resets the counters, opens the CSV and writes its
        /// headers.
        /// </summary>
        public bool isAMAInitial = true;
        public void Parse_AMAAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_AMAAppStream ParsedAma_Object = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_AMAAppStream>(jsonline);

                // The Seqno of element 0 is the sequence number for every row of this call; its
                // other fields are never written. An empty list throws here, before the first-call
                // setup, so the file is not opened and isAMAInitial stays true.
                AMA headerElement = ParsedAma_Object.AMAStream.ama.ElementAt(0);
                int headerSeq = Convert.ToInt32(headerElement.Seqno);

                // The preamble has to be written before the column header, because both go to the
                // same stream in write order.
                if (isAMAInitial)
                {
                    isAMAInitial = false;

                    tsDiffAMA = 0;
                    amaPacketLost = 0;
                    amaPrevPacket = 0;
                    amaPrevTS = 0;
                    AMAInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(AMAInfo);
                    AMAInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "ActivityClass", "TotalActivityTime(sec)", "TotalWalkSteps",
                                                                            "TotalDistance(m)");
                }

                // Rows start at index 1 because element 0 only supplies the sequence number.
                for (int i = 1; i < ParsedAma_Object.AMAStream.ama.Count; i++)
                {
                    headerElement = ParsedAma_Object.AMAStream.ama.ElementAt(i);

                    //*************** Packet loss due to Packet Seq ******************** 
                    if (amaPrevTS != 0)
                    {
                        // After the first row of a call, amaPrevPacket equals headerSeq, so the
                        // difference is 0. Only the first row can add loss, by comparing against
                        // the previous call: with previous 5 and current 8, the difference is 3
                        // and 2 packets are counted lost.
                        tsDiffAMA = headerElement.Ts - amaPrevTS;
                        amaPacketDiff = headerSeq - amaPrevPacket;
                        if (amaPacketDiff > 1)
                        {
                            // A difference of 1, 0 or a negative number (consecutive, repeated or
                            // rewound sequence) adds nothing.
                            amaPacketLost = amaPacketLost + (amaPacketDiff - 1);
                        }
                    }
                    //*****************************************************************
                    Common_Packetstructer.TickCalculation(headerElement.Ts, tsDiffAMA);
                    // The value returned for this row's timestamp goes into the first CSV column.
                    Double? tmp_ts = ParseM2M2headerClass.GetEpochDeltaTime(headerElement.Ts);

                    AMAInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, tmp_ts, headerElement.activity_class, headerElement.total_activity_time, headerElement.total_walk_steps,
                                                                                headerElement.total_distance);
                    // These are stored after the row is written, so the next row or call measures
                    // against this one.
                    amaPrevTS = headerElement.Ts;
                    amaPrevPacket = headerSeq;
                }
            }
            catch (Exception ex)
            {
                // Any failure (bad JSON, missing object, non-numeric Seqno) prints a message and
                // drops the rest of the line. Rows already written stay, and state keeps its last
                // values.
                Console.WriteLine("**** Exception occurred in Parse_AMAAppStream ****" + ex.Message);
            }
        }
        #endregion

        #region function to write the datetime packet
        /************************************************/
        /* This function handle the writing of datetime packet */
        /************************************************/
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // Writes the local date ("dd-MMM-yy"), the 12-hour time with AM/PM, and the timezone
            // value.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"),
                                                ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);

            // ContainsKey is checked before indexing so a missing "PPG" entry never throws. If the
            // entry is absent or empty, only the epoch line is written, without the expected rate.
            if (CommonLogSystem.SamplingFreqMap.ContainsKey("PPG") && CommonLogSystem.SamplingFreqMap["PPG"] != "")
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString(),
                                                             "Expected ODR: ", CommonLogSystem.SamplingFreqMap["PPG"] + "Hz");
            else
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());

        }
        #endregion
    }
}

/*
 * Converts JSON lines from a PR stream into CSV rows of heart-beat and inter-beat values, and
 * counts sequence numbers skipped between calls. The first call to Parse_PRAppStream opens the
 * output file, writes a date and time preamble via DataTimeWriter and then the eight-column
 * header. Each call takes one sequence number from element 0 of the "Pr" array and writes a row
 * for every later element. The last timestamp and sequence number are kept in fields, so lines
 * must be fed in order to one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    class PRAppStreamClass
    {
        #region Variable Declaration
        /// <summary>
        /// Total of skipped sequence numbers across calls. It is reset only on the first call and
        /// is public so callers can report it afterward.
        /// </summary>
        public int prPacketLost = 0;
        #endregion

        #region Private Variable declaration
        private string packetName = "PRStreamInfo";
        private Double? tsDiffPR = 0;
        private int prPrevPacket = 0;
        private int prPacketDiff = 0;
        /// <summary>
        /// A value of 0 marks that no row has been written yet, which suppresses the loss check.
        /// </summary>
        private Double? prPrevTS = 0;
        #endregion

        #region PR Class decleration
        /// <summary>
        /// One element of the JSON "Pr" array. The nullable fields let missing values deserialize
        /// as null, and they print as empty cells.
        /// </summary>
        public class PR
        {
            public string Seqno { get; set; }
            public Double? Ts { get; set; }
            public Double? ppgIirHeartBeatFidIndex { get; set; }
            public Double? ppgFirIirHeartBeatPeakIndex { get; set; }
            public Double? ppgIbiRaw { get; set; }
            public Double? ppgIbiCorrectedFloat { get; set; }
            public Double? greenHr { get; set; }
            public Double? ppgIbiQualityFlag { get; set; }
            public Double? peakIndex { get; set; }
        }
        public class PRAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<PR> Pr { get; set; }
        }
        /// <summary>
        /// The JSON line must carry a top-level PRStreamInfo object, otherwise the access below
        /// throws and the line is skipped.
        /// </summary>
        public class RootObject_PRAppStream
        {
            public PRAppStream PRStreamInfo { get; set; }
        }
        #endregion

        #region Parse_PRAppStream
        /************************************************/
        /* This function handle the parsing of pr_stream packet */
        /************************************************/

        public Common_Packetstructer.PacketInformation PRInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// This stays true until a call gets past reading element 0, so a first line with an empty
        /// array does not open the file.
        /// </summary>
        public bool isPRInitial = true;
        public void Parse_PRAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_PRAppStream ParsedPR_Object = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_PRAppStream>(jsonline);

                // Element 0 supplies only the Seqno used for every row of this call.
                // Convert.ToInt32 turns a null Seqno into 0 and throws on non-numeric text.
                PR headerElement = ParsedPR_Object.PRStreamInfo.Pr.ElementAt(0);
                int headerSeq = Convert.ToInt32(headerElement.Seqno);

                // The counters are reset and the file is opened once. The preamble comes before
                // the column header, so it is the first thing in the file.
                if (isPRInitial)
                {
                    isPRInitial = false;

                    tsDiffPR = 0;
                    prPacketLost = 0;
                    prPrevPacket = 0;
                    prPrevTS = 0;
                    PRInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(PRInfo);
                    PRInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "ppgIirHeartBeatFidIndex", "ppgFirIirHeartBeatPeakIndex",
                                                                            "ppgIbiRaw", "ppgIbiCorrectedFloat", "greenHr",
                                                                             "ppgIbiQualityFlag", "peakIndex");
                }

                // The loop starts at 1 because element 0's measurement fields are not written.
                for (int i = 1; i < ParsedPR_Object.PRStreamInfo.Pr.Count; i++)
                {
                    headerElement = ParsedPR_Object.PRStreamInfo.Pr.ElementAt(i);

                    //*************** Packet loss due to Packet Seq ******************** 
                    if (prPrevTS != 0)
                    {
                        // Within one call every row shares headerSeq, so after the first row the
                        // difference is 0. For example, previous call 12 and this call 15 gives 3,
                        // which adds 2 lost packets.
                        tsDiffPR = headerElement.Ts - prPrevTS;
                        prPacketDiff = headerSeq - prPrevPacket;
                        if (prPacketDiff > 1)
                        {
                            // A difference of 1 or less (next, repeated or lower sequence) leaves
                            // the count unchanged.
                            prPacketLost = prPacketLost + (prPacketDiff - 1);
                        }
                    }
                    //*****************************************************************
                    Common_Packetstructer.TickCalculation(headerElement.Ts, tsDiffPR);
                    // The result for this row's timestamp fills the "Epoch Delta TS" column,
                    // followed by the seven measurement fields in header order.
                    Double? tmp_ts = ParseM2M2headerClass.GetEpochDeltaTime(headerElement.Ts);
                    PRInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, tmp_ts, headerElement.ppgIirHeartBeatFidIndex,
                                                    headerElement.ppgFirIirHeartBeatPeakIndex, headerElement.ppgIbiRaw, headerElement.ppgIbiCorrectedFloat,
                                                    headerElement.greenHr, headerElement.ppgIbiQualityFlag, headerElement.peakIndex);
                    // Saved after writing, so the next row's difference is measured against this
                    // row.
                    prPrevTS = headerElement.Ts;
                    prPrevPacket = headerSeq;
                }
            }
            catch (Exception ex)
            {
                // The message is printed and the remaining rows of this line are dropped. Earlier
                // rows stay written and the stored state is unchanged from the last completed row.
                Console.WriteLine("**** Exception occurred in Parse_PRAppStream ****" + ex.Message);
            }
        }

        #endregion
        #region function to write the datetime packet
        /************************************************/
        /* This function handle the writing of datetime packet */
        /************************************************/
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // Writes the local date, the 12-hour time with AM/PM, and the timezone value on one
            // line.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), 
                                                ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);

            // The key is checked first so a missing "PPG" rate does not throw. If the rate is
            // absent or empty, the epoch is written without the expected rate.
            if (CommonLogSystem.SamplingFreqMap.ContainsKey("PPG") && CommonLogSystem.SamplingFreqMap["PPG"] != "")
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString(),
                                                             "Expected ODR: ", CommonLogSystem.SamplingFreqMap["PPG"] + "Hz");
            else
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());

        }
        #endregion
    }
}

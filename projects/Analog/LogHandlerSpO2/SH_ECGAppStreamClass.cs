/*
 * Converts JSON lines from an SH_ECGAppStream into CSV rows of lead status and ECG sample,
 * counting sequence numbers skipped between calls. The first call to Parse_SH_ECGAppStream opens
 * the output file and writes the DataTimeWriter preamble plus column header, before reading the
 * array. Element 0 gives the call's sequence number, element 1 gives the timestamp used for every
 * row, and rows are written from element 2. The last timestamp and sequence number persist in
 * fields, so calls must follow stream order on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    class SH_ECGAppStreamClass
    {
        #region SH_ECGAppStream Class decleration
        /// <summary>
        /// One element of the JSON "ecg" array. Null fields print as empty CSV cells.
        /// </summary>
        public class Ecg
        {
            public string Seqno { get; set; }
            public Double? Ts { get; set; }
            public int? leadstatus { get; set; }
            public int? ecg { get; set; }
        }

        public class SH_ECGAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public List<Ecg> ecg { get; set; }
        }

        /// <summary>
        /// The deserialization target. The line needs a top-level SH_ECGAppStream object, otherwise
        /// the access below throws and the line is dropped.
        /// </summary>
        public class RootObject_SH_ECGAppStream
        {
            public SH_ECGAppStream SH_ECGAppStream { get; set; }
        }
        #endregion

        #region public values
        public int ecgPacketLost = 0;
        /// initialisation of variables to be used for parse
        public Common_Packetstructer.PacketInformation ECGInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// This is cleared before the array is read, so a failing first line still leaves an opened
        /// file with headers.
        /// </summary>
        public bool isECGinitial = true;
        public int ecgPrevPacket = 0;
        #endregion

        #region Private variables
        private string streamName = "SH_ECGAppStream";
        /// Variables declared for calculation the stream represenation
        private Double? tsDiffEcg = 0;
        private int ecgPacketDiff = 0;
        /// <summary>
        /// A value of 0 here means no earlier row, which skips the loss check.
        /// </summary>
        public Double? ecgPrevTS = 0;
        #endregion


        /************************************************/
        /* This function handle the parsing of SH_ECGAppStream packet */
        /************************************************/
        public void Parse_SH_ECGAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SH_ECGAppStream ParsedEcg_Object = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_SH_ECGAppStream>(jsonline);

                if (isECGinitial)
                {
                    isECGinitial = false;
                    ///Write headers to the stream files
                    ECGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, streamName);
                    DataTimeWriter(ECGInfo);
                    ECGInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "LEAD_STATUS", "ECG");
                }

                // The Seqno from element 0 applies to all rows of this call. A null Seqno converts
                // to 0, and non-numeric text throws.
                Ecg headerElement = ParsedEcg_Object.SH_ECGAppStream.ecg.ElementAt(0);
                int headerSeq = Convert.ToInt32(headerElement.Seqno);

                // One timestamp, from element 1, is shared by every row of the call. Fewer than
                // two elements throws and ends the call in the catch.
                Double? lasttime = ParsedEcg_Object.SH_ECGAppStream.ecg.ElementAt(1).Ts;

                // Starting at 2 skips the two elements used for sequence and time.
                for (int i = 2; i < ParsedEcg_Object.SH_ECGAppStream.ecg.Count; i++)
                {
                    headerElement = ParsedEcg_Object.SH_ECGAppStream.ecg.ElementAt(i);

                    //*************** Packet loss due to Packet Seq ******************** 
                    if (ecgPrevTS != 0)
                    {
                        // Time is measured from element 1's Ts to the last stored row Ts. For
                        // sequences, only the first row of a call can see a difference above 1:
                        // previous 7 and current 10 gives 3, which adds 2 to ecgPacketLost.
                        tsDiffEcg = lasttime - ecgPrevTS;
                        ecgPacketDiff = headerSeq - ecgPrevPacket;
                        if (ecgPacketDiff > 1)
                        {
                            ecgPacketLost = ecgPacketLost + (ecgPacketDiff - 1);
                        }
                    }
                    //*****************************************************************
                    Common_Packetstructer.TickCalculation(lasttime, tsDiffEcg);
                    // All rows in this call share this first-column value, because it is computed
                    // from lasttime.
                    Double? tmp_ts = ParseM2M2headerClass.GetEpochDeltaTime(lasttime);

                    ECGInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, tmp_ts, headerElement.leadstatus, headerElement.ecg);
                    // Stores the row's own Ts and the shared sequence for the next row or call.
                    ecgPrevTS = headerElement.Ts;
                    ecgPrevPacket = headerSeq;
                }
            }
            catch (Exception ex)
            {
                // Prints the failure and abandons the rest of this line, leaving earlier rows and
                // state in place.
                Console.WriteLine("**** Exception occurred in Parse_SH_ECGAppStream ****" + ex.Message);
            }
        }

        #region function to write the datetime packet
        /************************************************/
        /* This function handle the writing of datetime packet */
        /************************************************/
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // Writes the local date, the 12-hour time with AM/PM, and the timezone value.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), 
                                                  ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);

            // The "ECG" entry is checked for presence and non-empty value before use. Otherwise
            // only the epoch line is written.
            if (CommonLogSystem.SamplingFreqMap.ContainsKey("ECG") && CommonLogSystem.SamplingFreqMap["ECG"] != "")
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString(), 
                                                            "Expected ODR: ",CommonLogSystem.SamplingFreqMap["ECG"] + "Hz");
            else
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
        #endregion
    }
}

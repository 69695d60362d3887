/*
 * Converts JSON lines from an SH_BIOZAppStream into CSV rows of impedance values, tracking skipped
 * sequence numbers across calls. The first call to Parse_SH_BIOZAppStream opens the output file
 * and writes the DataTimeWriter preamble and column header, before the array is read. Element 0
 * supplies the sequence number and element 1 supplies the timestamp for the call; rows are written
 * from element 2 on. Previous timestamp and sequence live in fields, so lines must be processed in
 * order on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    class SH_BIOZAppStreamClass
    {
        #region SH_BIOZAppStream Class decleration
        /// <summary>
        /// One entry of the JSON "bioz" array. A missing imp becomes null and prints as an empty
        /// cell.
        /// </summary>
        public class Bioz
        {
            public string Seqno { get; set; }
            public Double? Ts { get; set; }
            public int? imp { get; set; }

        }
        public class SH_BIOZAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public List<Bioz> bioz { get; set; }
        }
        /// <summary>
        /// The JSON line must contain a top-level SH_BIOZAppStream object, otherwise the access
        /// below throws and the line is skipped.
        /// </summary>
        public class RootObject_SH_BIOZAppStream
        {
            public SH_BIOZAppStream SH_BIOZAppStream { get; set; }
        }
        #endregion

        /************************************************/
        /* This function handle the parsing of SH_BIOZAppStream packet */
        /************************************************/
        #region public variable
        public int biozPacketLost = 0;
        /// initialisation of variables to be used for parse
        public Common_Packetstructer.PacketInformation BIOZInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Unlike the AMA and PR parsers, this flag is cleared before the array is read, so the
        /// file is opened and headed even if the first line then fails.
        /// </summary>
        public bool isBIOZinitial = true;
        public int biozPrevPacket = 0;
        #endregion

        #region Private variable
        private string streamName = "SH_BIOZAppStream";
        /// Variables declared for calculation the stream represenation
        private Double? tsDiffBioz = 0;
        private int biozPacketDiff = 0;
        /// <summary>
        /// A value of 0 means no row has been written yet, which disables the loss check.
        /// </summary>
        public Double? biozPrevTS = 0;
        #endregion


        public void Parse_SH_BIOZAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SH_BIOZAppStream ParsedBioz_Object = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_SH_BIOZAppStream>(jsonline);

                // No counters are reset here, so they keep their field initial values on the first
                // call.
                if (isBIOZinitial)
                {
                    isBIOZinitial = false;
                    ///Write headers to the stream files
                    BIOZInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, streamName);
                    DataTimeWriter(BIOZInfo);
                    BIOZInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impedance");
                }

                // Element 0's Seqno is the sequence number for every row in this call.
                Bioz headerElement = ParsedBioz_Object.SH_BIOZAppStream.bioz.ElementAt(0);
                int headerSeq = Convert.ToInt32(headerElement.Seqno);

                // Element 1's Ts is used as the timestamp of every row written by this call. A
                // list with fewer than two elements throws here and is caught below.
                Double? lasttime = ParsedBioz_Object.SH_BIOZAppStream.bioz.ElementAt(1).Ts;

                // Rows begin at index 2, because elements 0 and 1 only supply the sequence number
                // and time.
                for (int i = 2; i < ParsedBioz_Object.SH_BIOZAppStream.bioz.Count; i++)
                {
                    headerElement = ParsedBioz_Object.SH_BIOZAppStream.bioz.ElementAt(i);

                    //*************** Packet loss due to Packet Seq ******************** 
                    if (biozPrevTS != 0)
                    {
                        // The difference is taken from element 1's time, while biozPrevTS holds
                        // the last written element's own Ts. After the first row, the sequence
                        // difference is 0; for example, previous 40 and current 43 adds 2 lost
                        // packets.
                        tsDiffBioz = lasttime - biozPrevTS;
                        biozPacketDiff = headerSeq - biozPrevPacket;
                        if (biozPacketDiff > 1)
                        {
                            biozPacketLost = biozPacketLost + (biozPacketDiff - 1);
                        }
                    }
                    //*****************************************************************
                    Common_Packetstructer.TickCalculation(lasttime, tsDiffBioz);
                    // Every row of the call gets the same first-column value, derived from
                    // lasttime.
                    Double? tmp_ts = ParseM2M2headerClass.GetEpochDeltaTime(lasttime);

                    BIOZInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, tmp_ts, headerElement.imp);
                    // Stores the row's own Ts and the call's sequence for the next comparison.
                    biozPrevTS = headerElement.Ts;
                    biozPrevPacket = headerSeq;
                }
            }
            catch (Exception ex)
            {
                // A failure prints a message and skips the rest of the line, keeping rows already
                // written.
                Console.WriteLine("**** Exception occurred in Parse_SH_BIOZAppStream ****" + ex.Message);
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

            // The expected rate comes from the "ECG" entry of the map. Its presence is checked
            // first to avoid a missing-key exception, and an empty value falls back to the
            // epoch-only line.
            if (CommonLogSystem.SamplingFreqMap.ContainsKey("ECG") && CommonLogSystem.SamplingFreqMap["ECG"] != "")
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString(), 
                                                            "Expected ODR: ", CommonLogSystem.SamplingFreqMap["ECG"] + "Hz");
            else
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
        #endregion
    }
}

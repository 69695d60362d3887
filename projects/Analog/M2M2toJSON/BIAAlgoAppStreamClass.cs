/*
 * Converts one JSON line of algorithm output into rows of a CSV file and keeps its state between
 * calls. The first call opens the file, writes a date/time preamble and then a column header;
 * later calls only append. Each call deserializes the line into the nested schema classes below.
 * It takes the sequence number from the first list entry, writes one row per remaining entry and
 * updates a running count of lost packets. Any exception is printed to the console and that line
 * is dropped.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;


namespace M2M2toJSON
{
    class BIAAlgoAppStreamClass
    {
        /// <summary>
        /// Holds the CSV writer, which stays unset until the first parse call; DataTimeWriter needs
        /// it to be set.
        /// </summary>
        public Common_Packetstructer.PacketInformation BIAAlgoInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Running total of sequence numbers skipped between rows, added up across all calls.
        /// </summary>
        public int biaAlgoPacketLost = 0;
        string packetName = "BCMAlgoAppStream";
        double? tsDiffBiaAlgo = 0;
        /// <summary>
        /// Timestamp and sequence number of the last written row; a zero timestamp means no row has
        /// been written yet, so no gap is measured.
        /// </summary>
        double? biaAlgoPrevTS = 0;
        int biaAlgoPrevPacket = 0;
        int biaAlgoPacketDiff = 0;
        /// <summary>
        /// Public, so a caller can set it back to true, which opens a new file and writes the
        /// header again on the next call.
        /// </summary>
        public bool isBiaAlgoInitial = true;

        public void Parse_BIAAlgoAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                // parse bcm algo app stream
                RootObject_BIAAlgoAppStream bcmAlgoAppStreamObj = JsonConvert.DeserializeObject<RootObject_BIAAlgoAppStream>(jsonline);

                double? epochDelta = 0;

                if (isBiaAlgoInitial == true)
                {
                    isBiaAlgoInitial = false;
                    BIAAlgoInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    this.DataTimeWriter(BIAAlgoInfo);
                    BIAAlgoInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "FFM", "FatPercent", "BMI");

                }


                // Entry 0 only supplies the sequence number that every row of this line shares;
                // the loop below starts at index 1, so entry 0's values are not written. An empty
                // list throws here and is caught below.
                BcmAlgo dataObj = bcmAlgoAppStreamObj.BCMAlgoAppStream.BcmAlgo.ElementAt(0);
                int SeqNo = Convert.ToInt32(dataObj.Seqno);                

                for (int i = 1; i < bcmAlgoAppStreamObj.BCMAlgoAppStream.BcmAlgo.Count; i++)
                {

                    dataObj = bcmAlgoAppStreamObj.BCMAlgoAppStream.BcmAlgo.ElementAt(i);

                    if (biaAlgoPrevTS != 0)
                    {
                        tsDiffBiaAlgo = dataObj.Ts - biaAlgoPrevTS;
                        biaAlgoPacketDiff = SeqNo - biaAlgoPrevPacket;
                        // Sequence numbers wrap at 16 bits: a previous value of 65535 and a
                        // current value of 0 give -65535, plus 65536 is 1, so no loss is counted.
                        if (biaAlgoPacketDiff < -32768) biaAlgoPacketDiff += 65536;
                        // A diff of 1 is the next packet, and a diff of 3 adds 2 lost. Rows after
                        // the first in the same line get a diff of 0, because biaAlgoPrevPacket
                        // already equals SeqNo.
                        if (biaAlgoPacketDiff > 1)
                        {
                            biaAlgoPacketLost = biaAlgoPacketLost + (biaAlgoPacketDiff - 1);
                        }

                    }

                    double bioz_ffm = Convert.ToSingle(dataObj.ffm);
                    double bioz_bmi = Convert.ToSingle(dataObj.bmi);
                    double bioz_fp = Convert.ToSingle(dataObj.fp);

                    double? TickTime = Common_Packetstructer.TickCalculation(dataObj.Ts, tsDiffBiaAlgo);

                    // The first CSV column is this epoch-based time, derived from the sample
                    // timestamp.
                    epochDelta = ParseM2M2headerClass.GetEpochDeltaTime(dataObj.Ts);

                    // write results in csv file
                    BIAAlgoInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, epochDelta, bioz_ffm, bioz_fp, bioz_bmi);


                    biaAlgoPrevTS = dataObj.Ts;
                    biaAlgoPrevPacket = SeqNo;
                }
            }
            catch (Exception ex)
            {
                // Handle exception.
                Console.WriteLine("**** Exception occurred in Parse_BCMAlgoAppStream ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the two preamble lines from shared static state: local date as dd-MMM-yy, 12-hour
        /// time and timezone seconds, then the epoch in milliseconds.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        // Define classes according to the JSON schema.      
        public class BcmAlgo
        {
            /// <summary>
            /// Kept as a string and converted with Convert.ToInt32, so a non-numeric value throws
            /// and drops the whole line.
            /// </summary>
            public string Seqno { get; set; }
            public double? Ts { get; set; }
            public float? ffm { get; set; }
            public float? bmi { get; set; }
            public float? fp { get; set; }
        }

        public class BCMAlgoAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<BcmAlgo> BcmAlgo { get; set; }
        }

        public class RootObject_BIAAlgoAppStream
        {
            public BCMAlgoAppStream BCMAlgoAppStream { get; set; }
        }


    }
}

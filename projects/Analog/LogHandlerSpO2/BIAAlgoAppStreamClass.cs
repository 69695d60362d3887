/*
 * Turns JSON lines that hold lists of ffm, bmi and fp values into CSV rows, one call per line. The
 * first call fetches a CSV writer and writes a local date/time block and a column header; later
 * calls only append rows. For each entry after the first, it works out a timestamp gap and a
 * lost-packet count, passes the gap to the shared tick calculation, and writes epoch delta time,
 * FFM, fat percent and BMI. The previous timestamp, sequence number, gap and loss count are
 * fields, so they carry over from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LogHandlerSpO2
{
    class BIAAlgoAppStreamClass
    {
        public class BcmAlgo
        {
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

        public Common_Packetstructer.PacketInformation BIAAlgoInfo = new Common_Packetstructer.PacketInformation();
        private string packetName = "BCMAlgoAppStream";
        /// <summary>
        /// Kept across calls, and stays 0 until a previous timestamp exists, so the first rows pass
        /// a gap of 0 to TickCalculation.
        /// </summary>
        private double? tsDiffBiaAlgo = 0;
        private double? biaAlgoPrevTS = 0;
        public int biaAlgoPacketLost;
        private int biaAlgoPrevPacket;
        private int biaAlgoPacketDiff;

        /// <summary>
        /// Setting this back to true fetches a new writer and rewrites the headers, but unlike the
        /// MAX30208 parser it does not reset the counters or previous values.
        /// </summary>
        public bool isBiaAlgoInitial = true;
        public void Parse_BIAAlgoAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                var BIAAlgo_AppStream = JsonConvert.DeserializeObject<RootObject_BIAAlgoAppStream>(jsonline);

                double? EpochDeltaTime = 0;

                if (isBiaAlgoInitial)
                {
                    isBiaAlgoInitial = false;

                    BIAAlgoInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);

                    DataTimeWriter(BIAAlgoInfo);
                    BIAAlgoInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "FFM", "FatPercent", "BMI");
                }

                // Every entry of this line is compared using this first Seqno, and the loop starts
                // at index 1, so entry 0 never gets a row; an empty or missing list throws here
                // and the line is only logged.
                var FirstSeqno = BIAAlgo_AppStream.BCMAlgoAppStream.BcmAlgo.ElementAt(0);
                int prevPacket = Convert.ToInt32(FirstSeqno.Seqno);

                for (int i = 1; i < BIAAlgo_AppStream.BCMAlgoAppStream.BcmAlgo.Count; i++)
                {
                    var BiaAlgoPacket = BIAAlgo_AppStream.BCMAlgoAppStream.BcmAlgo.ElementAt(i);
                    if (biaAlgoPrevTS != 0) // For calculate tsDiff value
                    {
                        tsDiffBiaAlgo = (BiaAlgoPacket.Ts - biaAlgoPrevTS);

                        // prevPacket is fixed for the whole line, so only the first compared entry
                        // can see a gap: a previous line starting at 10 and this one at 13 give 3
                        // and add 2 lost, and later entries give 0.
                        biaAlgoPacketDiff = prevPacket - biaAlgoPrevPacket;
                        if (biaAlgoPacketDiff > 1)
                        {
                            biaAlgoPacketLost += (biaAlgoPacketDiff - 1);
                        }
                    }

                    // Convert.ToSingle turns a null value into 0, so missing fields are written as
                    // 0 rather than skipped.
                    double FFM = Convert.ToSingle(BiaAlgoPacket.ffm);
                    double BMI = Convert.ToSingle(BiaAlgoPacket.bmi);
                    double FatPercent = Convert.ToSingle(BiaAlgoPacket.fp);

                    Common_Packetstructer.TickCalculation(BiaAlgoPacket.Ts, tsDiffBiaAlgo);
                    EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(BiaAlgoPacket.Ts);
                    BIAAlgoInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, EpochDeltaTime, FFM, FatPercent, BMI);
                    // Stored only after the row is written, so the next entry's gap is measured
                    // from this one.
                    biaAlgoPrevTS = BiaAlgoPacket.Ts;
                    biaAlgoPrevPacket = prevPacket;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_BCMAlgoAppStream ****" + ex.Message);
            }
        }

        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
    }
}

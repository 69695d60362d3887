/*
 * Converts JSON lines of the motion debug stream into a CSV with one row per debug entry, holding
 * the epoch-relative time and the motion status. The first call to Parse_MDStream opens the file
 * and writes the DataTimeWriter preamble and a header. The fields below carry the previous seqno,
 * the previous timestamp and the loss total from one line to the next, so one instance serves one
 * stream, read in order.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace M2M2toJSON
{
    class MDStreamClass
    {
        public class DebugStream
        {
            public String seqno { get; set; }
            public Double ts { get; set; }
            public Double motion_status { get; set; }
        }

        public class MDStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public List<DebugStream> DebugStream { get; set; }
        }

        public class RootObject_MDStream
        {
            public MDStream MDStream { get; set; }
        }

        public void Parse_MDStream(String jsonline, String output_csv_path)
        {
            try
            {
                RootObject_MDStream MDStreamInfo = (RootObject_MDStream)Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_MDStream>(jsonline);

                // Runs once per instance. The flag is cleared before the file is opened, so if
                // setup fails it is not retried.
                if (isMDInitial)
                {
                    isMDInitial = false;
                    tsDiffMD = 0.000;
                    MDPacketLost = 0;

                    MDInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);

                    DataTimeWriter(MDInfo);

                    MDInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Motion Status");
                }

                // Entry 0 is read only for its seqno. An empty DebugStream list throws here, and
                // the catch drops the whole line.
                var firstDebugStream = MDStreamInfo.MDStream.DebugStream.ElementAt(0);
                var currentSeq_no = Convert.ToInt32(firstDebugStream.seqno);

                MDPacketDiff = currentSeq_no - MDPrevPacket;
                // Undoes a 16-bit wrap. If the previous seqno is 65530 and the current one is 2,
                // then 2 - 65530 = -65528, plus 65536 = 8, so 7 packets count as lost.
                if (MDPacketDiff < -32768) MDPacketDiff += 65536;

                // A previous seqno of 0 means no earlier packet, so the first line never adds to
                // the loss count.
                if (MDPrevPacket != 0)
                {
                    if (MDPacketDiff > 1)
                    {
                        MDPacketLost += MDPacketDiff - 1;
                    }
                }

                // Starts at 1 because entry 0 is not written as a row.
                for (int itr = 1; itr < MDStreamInfo.MDStream.DebugStream.Count; itr++)
                {
                    DebugStream MDDebugInfo = MDStreamInfo.MDStream.DebugStream.ElementAt(itr);


                    epochDeltaTime_MD = ParseM2M2headerClass.GetEpochDeltaTime(MDDebugInfo.ts);
                    // On the very first row this is measured from 0, so it equals the timestamp
                    // itself.
                    tsDiffMD = MDDebugInfo.ts - MDPrevTS;
                    Common_Packetstructer.TickCalculation(MDDebugInfo.ts, tsDiffMD);

                    MDInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, epochDeltaTime_MD, MDDebugInfo.motion_status);

                    MDPrevTS = MDDebugInfo.ts;
                    // This is set inside the loop, so a line whose list holds only entry 0 leaves
                    // the previous seqno unchanged.
                    MDPrevPacket = currentSeq_no;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_SQIStream ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the two preamble lines: local date, time and timezone, then the epoch in ms. All
        /// come from static values on ParseM2M2headerClass and DisassemblePacket.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        //MDStream

        String packetName = "MDStream";

        public Nullable<Double> tsDiffMD = 0.000;
        public Nullable<Double> MDPrevTS = 0.000;
        public Nullable<Double> epochDeltaTime_MD = 0.000;

        public Int32 MDPrevPacket = 0;
        public Int32 MDPacketDiff = 0;
        public bool isMDInitial = true;

        CommonLogSystem commonLog = CommonLogSystem.Instance;
        public Common_Packetstructer.PacketInformation MDInfo = new Common_Packetstructer.PacketInformation();
        public Int32 MDPacketLost = 0;
    }
}

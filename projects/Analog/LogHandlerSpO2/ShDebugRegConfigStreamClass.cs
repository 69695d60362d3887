/*
 * Converts JSON lines of register dumps into one CSV row per line, each row a timestamp plus 61
 * register values, and counts skipped sequence numbers. Each line's RegVal text is split on '-',
 * and each part is prefixed with "0x" into a fixed 61-slot array. The first call to
 * Parse_ShDebugRegConfigStream opens the file and writes the DataTimeWriter preamble and a header
 * naming the 61 register addresses. Later calls compare timestamp and sequence with the values
 * stored from the previous call, so lines must arrive in order on one instance.
 */
using System;

namespace LogHandlerSpO2
{
    class ShDebugRegConfigStreamClass
    {
        /// <summary>
        /// The sequence number of the last written line. It is reset on the first call and compared
        /// on later ones.
        /// </summary>
        public int RegConfigPrevPacket = 0;
        #region DebugRegConfig Class decleration
        /// <summary>
        /// One register dump. RegVal is the dash-separated value text, and Seqno must convert to an
        /// int.
        /// </summary>
        public class DebugRegConfigInfo
        {
            public string Seqno { get; set; }
            public Double? Ts { get; set; }
            public string RegVal { get; set; }
        }

        public class SHDebugRegConfigStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DebugRegConfigInfo DebugRegConfigInfo { get; set; }

        }

        /// <summary>
        /// The JSON line must have a top-level SHDebugRegConfigStream object with a
        /// DebugRegConfigInfo inside, otherwise a property access throws and the line is skipped.
        /// </summary>
        public class RootObject_SHDebugRegConfigStream
        {
            public SHDebugRegConfigStream SHDebugRegConfigStream { get; set; }
        }
        #endregion

        #region Private Variable declaration
        private Double? tsDiffRegConfig = 0;
        private int RegConfigPacketDiff = 0;
        /// <summary>
        /// Total sequence numbers skipped between lines. It is public so callers can read it.
        /// </summary>
        public int RegConfigPacketLost = 0;
        public Double? RegConfigPrevTS = 0;
        #endregion

        /************************************************/
        /* This function handle the parsing of DebugRegConfig packet */
        /************************************************/
        public Common_Packetstructer.PacketInformation regConfigInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// True until the first call reaches the setup block. A line that fails earlier, for
        /// example on a bad Seqno or null RegVal, leaves it true.
        /// </summary>
        public bool isShRegInitial = true;

        public void Parse_ShDebugRegConfigStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SHDebugRegConfigStream ParsedSHDebugRegConfig_Object = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_SHDebugRegConfigStream>(jsonline);

                // Convert.ToInt32 gives 0 for a null Seqno and throws on non-numeric text.
                int headerSeq = Convert.ToInt32(ParsedSHDebugRegConfig_Object.SHDebugRegConfigStream.DebugRegConfigInfo.Seqno);

                // For example "1A-FF" becomes { "1A", "FF" } and then "0x1A", "0xFF" in the first
                // two slots.
                string[] strVariables = ParsedSHDebugRegConfig_Object.SHDebugRegConfigStream.DebugRegConfigInfo.RegVal.Split('-');
                // The array has 61 slots, one per register column. Unfilled slots stay null and
                // print as empty cells. More than 61 parts throws IndexOutOfRangeException, which
                // is caught below, and no row is written.
                string[] SplitReg = new string[61];
                for (int k = 0; k < strVariables.Length; k++)
                {
                    SplitReg[k] = "0x" + strVariables[k];
                }

                // The first call only opens the file and writes headers, so no time difference or
                // loss is computed for it.
                if (isShRegInitial)
                {
                    isShRegInitial = false;
                    tsDiffRegConfig = 0;
                    RegConfigPacketLost = 0;
                    RegConfigPrevPacket = 0;
                    regConfigInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "SHDebugRegConfigStream");
                    DataTimeWriter(regConfigInfo);
                    // The header is "Epoch Delta TS" followed by 61 register names, 62 cells in
                    // all, which matches the 62 values in each data row below.
                    regConfigInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_62,
                                                            "Epoch Delta TS", "0x20", "0x21", "0x22", "0x23", "0x24", "0x28", "0x29", "0x30", "0x31", "0x32", "0x33", "0x34", "0x35", 
                                                            "0x36", "0x37", "0x38", "0x39", "0x3A", "0x3B", "0x3C", "0x3D", "0x3E", "0x3F", "0x40", "0x41", "0x42", "0x43", "0x44", "0x45",
                                                            "0x46", "0x47", "0x48", "0x49", "0x4A", "0x4B", "0x4C", "0x4D", "0x4E", "0x4F","0x50", "0x51", "0x52", "0x53", "0x54",
                                                            "0x55", "0x56", "0x57", "0x58", "0x59", "0x5A", "0x5B", "0x5C", "0x5D","0x5E", "0x5F", "0x70", "0x71", "0x72", "0x73", "0x74", "0x75");
                }
                else
                {
                    // On later calls the difference is measured from the previous line's
                    // timestamp. For example, previous sequence 20 and current 24 gives 4, which
                    // adds 3 lost packets.
                    tsDiffRegConfig = ParsedSHDebugRegConfig_Object.SHDebugRegConfigStream.DebugRegConfigInfo.Ts - RegConfigPrevTS;
                    RegConfigPacketDiff = headerSeq - RegConfigPrevPacket;
                    if (RegConfigPacketDiff > 1)
                    {
                        RegConfigPacketLost = RegConfigPacketLost + (RegConfigPacketDiff - 1);
                    }
                }

                // The time difference passed here is 0 on the first call, because it was reset in
                // the setup branch.
                Common_Packetstructer.TickCalculation(ParsedSHDebugRegConfig_Object.SHDebugRegConfigStream.DebugRegConfigInfo.Ts, tsDiffRegConfig);

                Double? tmp_ts = ParseM2M2headerClass.GetEpochDeltaTime(ParsedSHDebugRegConfig_Object.SHDebugRegConfigStream.DebugRegConfigInfo.Ts);
                // Each i++ reads the next slot, so the 61 arguments after tmp_ts are SplitReg[0]
                // through SplitReg[60] in header order.
                int i = 0;
                regConfigInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_62, tmp_ts, SplitReg[i++],
                 SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++],
                 SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++],
                 SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++],
                 SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++],
                 SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++],
                 SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++], SplitReg[i++]);


                // Stored only after a successful write, so a failed line does not move the
                // comparison point.
                RegConfigPrevTS = ParsedSHDebugRegConfig_Object.SHDebugRegConfigStream.DebugRegConfigInfo.Ts;
                RegConfigPrevPacket = headerSeq;
            }
            catch (Exception ex)
            {
                // Prints the exception message. The line is dropped and the previous timestamp and
                // sequence stay as they were.
                Console.WriteLine("**** Exception occurred in Parse_DynamicAGCAppStream ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the local date, the 12-hour time with AM/PM, and the timezone value, then the
        /// epoch line. It never writes a sampling-rate line, unlike the stream parsers' versions.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"),
                                                                            ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

    }
}

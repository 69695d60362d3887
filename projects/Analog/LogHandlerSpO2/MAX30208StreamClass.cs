/*
 * Turns JSON lines that hold lists of temperature readings into CSV rows, one call per line. The
 * first call resets the gap, loss and previous-value fields, fetches a CSV writer, and writes a
 * local date/time block and a column header; the block includes an expected ODR taken from the PPG
 * sampling rate when one is set. For each entry after the first, it computes the timestamp gap,
 * counts skipped sequence numbers, passes the gap to the shared tick calculation, and writes epoch
 * delta time and temperature. The previous timestamp and sequence number stay in fields between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;


namespace LogHandlerSpO2
{
    class MAX30208StreamClass
    {
        public class Temperature
        {
            public string Seqno { get; set; }
            public double? Ts { get; set; }
            public double? Temp { get; set; }
        }

        public class MAX30208Stream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<Temperature> Temperature { get; set; }
        }

        public class RootObject_MAX30208Stream
        {
            public MAX30208Stream MAX30208Stream { get; set; }
        }

        public Common_Packetstructer.PacketInformation TempInfo = new Common_Packetstructer.PacketInformation();
        private string packetName = "MAX30208StreamInfo";
        private double? tsDiffMax30208 = 0;
        public double? max30208PrevTS = 0;
        public int max30208PacketLost;
        public int max30208PrevPacket;
        public int max30208PacketDiff;

        public bool isMax30208Initial = true;

        public void Parse_MAX30208Stream(string jsonline, string output_csv_path)
        {
            try
            {
                var MAX30208_Stream = JsonConvert.DeserializeObject<RootObject_MAX30208Stream>(jsonline);

                // This is read before the first-call block, so an empty or missing list throws
                // before the writer is fetched and the flag stays true; the next line then tries
                // the setup again.
                var FirstSeqno = MAX30208_Stream.MAX30208Stream.Temperature.ElementAt(0);
                int prevPacket = Convert.ToInt32(FirstSeqno.Seqno);
                double? EpochDeltaTime = 0;

                if (isMax30208Initial)
                {
                    isMax30208Initial = false;

                    // Resetting here lets a reused instance count from zero again once the flag is
                    // set back to true.
                    tsDiffMax30208 = 0;
                    max30208PacketLost = 0;
                    max30208PrevPacket = 0;
                    max30208PrevTS = 0;

                    TempInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);

                    DataTimeWriter(TempInfo);
                    TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "TEMP");
                }

                // The loop starts at 1, so entry 0 of each line supplies only the sequence number
                // and gets no row.
                for (int i = 1; i < MAX30208_Stream.MAX30208Stream.Temperature.Count; i++)
                {
                    var MAXPacket = MAX30208_Stream.MAX30208Stream.Temperature.ElementAt(i);
                    if (max30208PrevTS != 0) // For calculate tsDiff value
                    {
                        tsDiffMax30208 = (MAXPacket.Ts - max30208PrevTS);

                        // prevPacket is fixed for the whole line, so after the first compared
                        // entry this difference is 0; loss is the gap between the first sequence
                        // numbers of consecutive lines minus one, so 20 then 25 adds 4.
                        max30208PacketDiff = prevPacket - max30208PrevPacket;
                        if (max30208PacketDiff > 1)
                        {
                            max30208PacketLost += (max30208PacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(MAXPacket.Ts, tsDiffMax30208);
                    EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(MAXPacket.Ts);
                    // Temp is passed as it is, without the Convert calls the BIA parser uses, so a
                    // null temperature is formatted as an empty value.
                    TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, EpochDeltaTime, MAXPacket.Temp);
                    max30208PrevTS = MAXPacket.Ts;
                    max30208PrevPacket = prevPacket;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_HRVAppStream ****" + ex.Message);
            }
        }

        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            // The ODR text is added only when the map has a non-empty PPG entry; otherwise the
            // line matches the other parsers' epoch line.
            if ((CommonLogSystem.SamplingFreqMap.ContainsKey("PPG")) && CommonLogSystem.SamplingFreqMap["PPG"] != "")
            {
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString(), "Expected ODR: ", CommonLogSystem.SamplingFreqMap["PPG"] + "Hz");
            }
            else
            {
                DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
            }
        }

    }
}

/*
 * Turns battery-stream JSON lines into rows of a CSV file, one call per line. The first call opens
 * the output file, writes a date/time preamble and a column header, and keeps the writer in
 * ADPInfo for all later calls. Each call then deserializes the line, passes its timestamp to
 * TickCalculation, converts it to an epoch delta, and appends one row. Errors are printed, and the
 * line is dropped.
 */
using System;
using Newtonsoft.Json;

namespace LogHandlerSpO2
{
    class ADPStreamClass
    {
        /// <summary>
        /// Fields of the "ADPStream" JSON object; RawPacket and Status are read but not written to
        /// the CSV.
        /// </summary>
        public class ADPStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Status { get; set; }
            public int ADP5360_Bat { get; set; }
            public int Volt { get; set; }
            public int Custom_Bat { get; set; }
            public double Timestamp { get; set; }
        }

        public class RootObject_ADPStream
        {
            public ADPStream ADPStream { get; set; }
        }

        public Common_Packetstructer.PacketInformation ADPInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Cleared on the first call, so the file and headers are created once per instance.
        /// </summary>
        public bool isADPinitial = true;

        public void Parse_ADPStream(string jsonline, string output_csv_path)
        {
            try
            {
                double? epoch_datetime = 0;

                if (isADPinitial)
                {
                    isADPinitial = false;
                    ADPInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "BatteryStream");
                    DataTimeWriter(ADPInfo);
                    ADPInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "ADP5360 battery level", "Custom battery level", "Volt");
                }

                // If the JSON has no "ADPStream" key, the property stays null and the next line
                // throws; the catch below then skips the row.
                RootObject_ADPStream ObjBatteryStreamJson = JsonConvert.DeserializeObject<RootObject_ADPStream>(jsonline);
                Common_Packetstructer.TickCalculation(ObjBatteryStreamJson.ADPStream.Timestamp, 0);
                epoch_datetime = ParseM2M2headerClass.GetEpochDeltaTime(ObjBatteryStreamJson.ADPStream.Timestamp);
                // Values follow the header's column order: epoch delta, ADP5360 level, custom
                // level, volt.
                ADPInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, epoch_datetime, ObjBatteryStreamJson.ADPStream.ADP5360_Bat,
                    ObjBatteryStreamJson.ADPStream.Custom_Bat, ObjBatteryStreamJson.ADPStream.Volt);
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_ADPStream ****" + ex.Message);
            }
        }

        /// <summary>
        /// Needs FileCsvWrite already open; writes local date, time and timezone, then the epoch in
        /// milliseconds.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"),
                                                    ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
    }
}

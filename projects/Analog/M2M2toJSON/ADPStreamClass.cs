/*
 * Turns JSON lines of a battery stream into CSV rows, one row per call. The first call opens the
 * output file, writes date, time and epoch header lines and then the column names. Each call
 * deserializes the line, passes its timestamp to the shared tick calculation and writes the epoch
 * delta with battery, voltage and temperature. Any exception is caught and printed, so a bad line
 * yields no row.
 */
using LogHandlerSpO2;
namespace M2M2toJSON
{
    using System;

    using Newtonsoft.Json;
    


    class ADPStreamClass
    {
        public Common_Packetstructer.PacketInformation ADPInfo = new Common_Packetstructer.PacketInformation();
        public bool isADPinitial = true;
        public void Parse_ADPStream(string jsonline, string output_csv_path)
        {

          

            try
            {
                double? epochdeltatime = 0;
                if (isADPinitial)
                {
                    // The flag is cleared first so headers are written once per instance, and
                    // later calls append to the same writer.
                    isADPinitial = false;
                    ADPInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "BatteryStream");
                    DataTimeWriter(ADPInfo);
                    ADPInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "Battery", "Volt", "Temp");
                }

                // If the line lacks an ADPStream object, the next line throws and the catch skips
                // this input.
                ADPStreamClass.RootObject_ADPStream package = JsonConvert.DeserializeObject<ADPStreamClass.RootObject_ADPStream>(jsonline);
                Common_Packetstructer.TickCalculation(package.ADPStream.Timestamp, 0);

                epochdeltatime = ParseM2M2headerClass.GetEpochDeltaTime(package.ADPStream.Timestamp);
                ADPInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, epochdeltatime, package.ADPStream.Bat, package.ADPStream.Volt, package.ADPStream.Temp);
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_ADPStream ****" + e.Message);
            }




        }


   


        public class RootObject_ADPStream
        {
            public ADPStream ADPStream { get; set; }
        }

        public class ADPStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Status { get; set; }
            public int Bat { get; set; }
            public int Volt { get; set; }
            public int Temp { get; set; }
            public double Timestamp { get; set; }
        }
        /// <summary>
        /// Values come from static state in ParseM2M2headerClass and DisassemblePacket, which must
        /// already be set.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

    }

  
}

/*
 * Turns one JSON line of an ADXL accelerometer stream packet into CSV rows, one per sample after
 * the first, each with its magnitude. Instance fields carry state across calls. A first-call flag
 * opens the output file and writes the header. The previous timestamp and sequence number are kept
 * to count lost packets, so packets must be parsed in order.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using CsvHelper;
using MathNet.Filtering;

using Newtonsoft.Json;




namespace M2M2toJSON
{
    public class ADXLAppStreamClass
    {

 
        public class RootObject_ADXLAppStream
        {
            public ADXLAppStream ADXLAppStream { get; set; }
        }

        public class ADXLAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<Accel> Accel { get; set; }
        }

        public class Accel
        {
            public string Seqno { get; set; }
            public double? Ts { get; set; }
            public int? X { get; set; }
            public int? Y { get; set; }
            public int? Z { get; set; }
        }

        public void Parse_ADXLAppStream(string jsonline, string output_csv_path)
        {
            try
            {     
                RootObject_ADXLAppStream objdata = JsonConvert.DeserializeObject<RootObject_ADXLAppStream>(jsonline);

            


                // The first element is read only for the sequence number. The loop starts at index
                // 1, so this sample is never written.
                Accel currentAccel = objdata.ADXLAppStream.Accel.ElementAt(0);

                int packet_sequenceno = Convert.ToInt32(currentAccel.Seqno);
               

                // Runs once per instance: it opens the CSV, writes the date lines through
                // DataTimeWriter, then writes the column names.
                if (isAdxlInitial)
                {
                    isAdxlInitial = false;
                    ADXLInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(ADXLInfo);
   
                    ADXLInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "X", "Y", "Z", "Magnitude");
                }

                for (int i = 1; i < objdata.ADXLAppStream.Accel.Count; i++)
                {

                    currentAccel = objdata.ADXLAppStream.Accel.ElementAt(i);

                    // For the first packet, we will not have any stored previous TS to find out difference.    
                    if (adxlPrevTS != 0)
                    {
                        tsDiffAdxl = currentAccel.Ts - adxlPrevTS;

                        adxlPacketDiff = packet_sequenceno - adxlPrevPacket;
                        // Sequence numbers wrap at 65536. For example, 2 after 65535 gives -65533,
                        // which becomes 3.
                        if (adxlPacketDiff < -32768) adxlPacketDiff += 65536;
                        // A difference of 1 is the next packet. Later samples in the same packet
                        // give 0, because adxlPrevPacket is set on every sample.
                        if (adxlPacketDiff > 1)
                        {
                           
                            adxlPacketLost = adxlPacketLost + (adxlPacketDiff - 1);
                          
                        }
                    }


                    epochDelaTime = ParseM2M2headerClass.GetEpochDeltaTime(currentAccel.Ts);


                    Common_Packetstructer.TickCalculation(currentAccel.Ts, tsDiffAdxl);
                    double? result_mag = Math.Round(Math.Sqrt(Convert.ToDouble((object)(currentAccel.X * currentAccel.X + currentAccel.Y * currentAccel.Y + currentAccel.Z * currentAccel.Z))), 9);

                    ADXLInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, epochDelaTime, currentAccel.X, currentAccel.Y, currentAccel.Z,result_mag);


                    adxlPrevTS = currentAccel.Ts;
                  

                    adxlPrevPacket = packet_sequenceno;


                }

            }
            catch (Exception ex)
            {
                // A failure, such as an empty Accel list, is logged and the rest of the packet is
                // skipped. Any state already updated stays as it is.
                Console.WriteLine("**** Exception occurred in Parse_ADXLAppStream ****" + ex.Message);
            }

        }
        /// <summary>
        /// The date, time and timezone come from shared header state, not from this packet.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        public Common_Packetstructer.PacketInformation ADXLInfo = new Common_Packetstructer.PacketInformation();
        public int adxlPacketLost = 0;
        private string packetName = "ADXLAppStream";
        private double? tsDiffAdxl = 0;
        /// <summary>
        /// Zero means no sample has been seen yet, which skips the gap check.
        /// </summary>
        public double? adxlPrevTS = 0;
        private double? epochDelaTime=0;
        public int adxlPrevPacket = 0;
        private int adxlPacketDiff = 0;
        public bool isAdxlInitial = true;
    }
}

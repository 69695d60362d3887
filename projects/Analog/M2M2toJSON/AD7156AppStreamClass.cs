/*
 * Turns JSON lines from the AD7156 capacitance stream into CSV rows. The first call opens the CSV
 * file and writes a local date and time header and the column names. Later calls work out the
 * timestamp difference and the sequence gap from the previous line and count lost packets. Each
 * row holds the epoch delta timestamp and two channel capacitances. State carries over between
 * calls, so each stream needs its own instance. Any exception is printed and that line is skipped.
 */
using LogHandlerSpO2;
using System;
using Newtonsoft.Json;

namespace M2M2toJSON
{
    internal class AD7156AppStreamClass
    {
        private string packetName = "AD7156Stream";
        private double? tsDiffAD7156 = 0;
        private double? ad7156PrevTS = 0;
        private double? epochDeltaTime_temp = 0;
        private int ad7156PrevPacket = 0;
        private int ad7156PacketDiff = 0;
        /// <summary>
        /// While true, the next call opens a new CSV file and resets the loss count and timestamp
        /// difference.
        /// </summary>
        public bool isAD7156Initial = true;
        public Common_Packetstructer.PacketInformation AD7156Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Total count of sequence numbers skipped since the file was opened.
        /// </summary>
        public int ad7156PacketLost = 0;

        public void Parse_AD7156Stream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_AD7156Stream root = JsonConvert.DeserializeObject<RootObject_AD7156Stream>(jsonline);
                // Seqno arrives as a string. A non-numeric value throws here, so the catch below
                // skips the whole line.
                int seqNo = Convert.ToInt32(root.AD7156Stream.Seqno);

                if (isAD7156Initial)
                {
                    isAD7156Initial = false;
                    tsDiffAD7156 = 0;
                    ad7156PacketLost = 0;
                    AD7156Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(AD7156Info);
                    AD7156Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "CH1_CAP", "CH2_CAP");
                }
                else
                {
                    tsDiffAD7156 = root.AD7156Stream.Ts - ad7156PrevTS;
                    ad7156PacketDiff = seqNo - ad7156PrevPacket;
                    // Handles a 16-bit wrap. For example, if the previous value is 65534 and the
                    // new one is 1, the difference is -65533, which becomes 3, so 2 packets are
                    // counted lost.
                    if (ad7156PacketDiff < -32768) ad7156PacketDiff += 65536;
                    // A difference of 1 is normal. Zero or a negative value, from a repeat or a
                    // reorder, adds nothing.
                    if (ad7156PacketDiff > 1)
                    {
                        ad7156PacketLost += ad7156PacketDiff - 1;
                    }
                }

                // Runs for every line. On the first line the difference passed is 0.
                Common_Packetstructer.TickCalculation(root.AD7156Stream.Ts, tsDiffAD7156);

                int ch1Cap = root.AD7156Stream.ch1Cap;
                int ch2Cap = root.AD7156Stream.ch2Cap;
                epochDeltaTime_temp = ParseM2M2headerClass.GetEpochDeltaTime(root.AD7156Stream.Ts);
                string epochDeltaTs = epochDeltaTime_temp.ToString();

                AD7156Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, epochDeltaTs, ch1Cap, ch2Cap);

                // Stored only after the row is written, so a line that throws leaves the previous
                // values as the base for the next line.
                ad7156PrevTS = root.AD7156Stream.Ts;
                ad7156PrevPacket = seqNo;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_AD7156Stream ****" + ex.Message);
            }
        }

        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // Writes two header lines: the local date, time and time zone, then the epoch time in
            // milliseconds.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        public class AD7156AppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Seqno { get; set; }
            public double Ts { get; set; }
            public int ch1Cap { get; set; }
            public int ch2Cap { get; set; }
        }

        /// <summary>
        /// Mirrors the JSON layout: an AD7156Stream object whose property names must match these.
        /// </summary>
        public class RootObject_AD7156Stream
        {
            public AD7156AppStream AD7156Stream { get; set; }
        }
    }
}

/*
 * Turns each JSON line of an AD7156 stream into CSV rows. On the first call it opens the output
 * file and writes date/time header lines and column names. State kept across calls, namely the
 * previous timestamp and previous sequence number, yields the timestamp delta and a running count
 * of lost packets. Any exception is printed and the line is skipped.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
  class AD7156AppStreamClass
  {
    public void Parse_AD7156Stream(string jsonline, string output_csv_path)
    {
      try
      {
        // A line without an AD7156Stream object leads to a NullReferenceException on the next
        // line, which the catch below reports.
        RootObject_AD7156Stream AD7156AppStream = JsonConvert.DeserializeObject<RootObject_AD7156Stream>(jsonline);
        AD7156 objPacket = AD7156AppStream.AD7156Stream.ad7156.ElementAt(0);
        // A non-numeric Seqno throws a FormatException, which is also caught.
        int currSeqno = Convert.ToInt32(AD7156AppStream.AD7156Stream.Seqno);

        // Runs once per instance: it resets the counters, opens the file and writes the header.
        if (isAD7156Initial)
        {
          isAD7156Initial = false;
          tsDiffAD7156 = 0;
          ad7156PacketLost = 0;
          AD7156Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
          DataTimeWriter(AD7156Info);
          AD7156Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "CH1_CAP", "CH2_CAP", "CH1_ADCCode", "CH2_ADCCode", "CH1_OUT", "CH2_OUT");
        }
        // Writes one row for each element from index 1 to the end of the list.
        for (int loop = 1; loop < AD7156AppStream.AD7156Stream.ad7156.Count; loop++)
        {
          objPacket = AD7156AppStream.AD7156Stream.ad7156.ElementAt(loop);
          // A previous timestamp of 0 means no earlier sample, so the delta keeps its old value.
          // For example, a previous seqno of 5 and a current seqno of 8 give a diff of 3, adding 2
          // lost packets.
          if (ad7156PrevTS != 0)
          {
            tsDiffAD7156 = objPacket.Ts - ad7156PrevTS;
            ad7156PacketDiff = currSeqno - ad7156PrevPacket;
            if (ad7156PacketDiff > 1)
              ad7156PacketLost += ((ad7156PacketDiff) - 1);
          }

          epochDelaTime = ParseM2M2headerClass.GetEpochDeltaTime(objPacket.Ts);
          Common_Packetstructer.TickCalculation(objPacket.Ts, tsDiffAD7156);
          AD7156Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, epochDelaTime, objPacket.cap_ch1, objPacket.cap_ch2, objPacket.adc_ch1,
            objPacket.adc_ch2, objPacket.out_ch1, objPacket.out_ch2);
          // Saved so the next element, or the next call, can compute its delta.
          ad7156PrevTS = objPacket.Ts;
          ad7156PrevPacket = currSeqno;
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("**** Exception occurred in Parse_AD7156Stream ****" + ex.Message);
      }
    }

    string packetName = "AD7156Stream";
    double? tsDiffAD7156 = 0, ad7156PrevTS = 0, epochDeltaTime_temp = 0;
    public bool isAD7156Initial = true;
    double? epochDelaTime = 0;
    private int ad7156PrevPacket,ad7156PacketDiff;
    /// <summary>
    /// Public so callers can read the total number of lost packets.
    /// </summary>
    public int ad7156PacketLost;

    public Common_Packetstructer.PacketInformation AD7156Info = new Common_Packetstructer.PacketInformation();

    public class AD7156AppStream
    {
      public Common_Packetstructer.RawPacket RawPacket { get; set; }
      public string Seqno { get; set; }
      public List<AD7156> ad7156 { get; set; }
    }
    public class AD7156
    {
      public double Ts { get; set; }
      public int cap_ch1 { get; set; }
      public int cap_ch2 { get; set; }
      public int adc_ch1 { get; set; }
      public int adc_ch2 { get; set; }
      public int out_ch1 { get; set; }
      public int out_ch2 { get; set; }
    }
    public class RootObject_AD7156Stream
    {
      public AD7156AppStream AD7156Stream { get; set; }
    }

    /// <summary>
    /// Writes the local date, time and timezone line, then the epoch milliseconds line.
    /// </summary>
    public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
    {
      DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4,
                       "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"),
                         ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
      DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
    }
  }
}

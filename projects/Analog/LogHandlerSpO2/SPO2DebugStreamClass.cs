/*
 * Converts SpO2 debug stream records into rows of a CSV file, one JSON line per call.
 * Parse_SPO2DebugStream deserializes the line. On its first call it opens the output file, writes
 * the date/time preamble through DataTimeWriter and writes the column header; later calls append
 * through the writer held in SPO2Info. Between calls the object keeps the previous timestamp and
 * sequence number to count lost packets, and the first and latest timestamps to build start, end
 * and duration strings.
 */
using CsvHelper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    /// <summary>
    /// Setting isSpo2DebugInitial back to true reopens the file and restarts the start time, but
    /// leaves the loss counters and previous timestamp unchanged.
    /// </summary>
    public class SPO2DebugStreamClass
    {
        /// <summary>
        /// To Write PPG and Calculated Streams
        /// </summary>

        public Common_Packetstructer.PacketInformation SPO2Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Passed to GetFileStreamObject together with the output path when the CSV is opened.
        /// </summary>
        String packetName = "SpO2StreamInfo";
        /// <summary>
        /// Keeps its last value, 0.0 at start, for a sample that has no predecessor.
        /// </summary>
        double? tsDiffPpg = 0.0;
        /// <summary>
        /// Zero means no sample has been seen yet, which turns off gap and loss calculation for the
        /// first sample.
        /// </summary>
        public double? ppgPrevTS = 0.0;
        double? epochDelaTime_ppg = 0.0;
        public int ppgPrevPacket;
        /// <summary>
        /// Running count of missing sequence numbers across all lines; a previous number of 5
        /// followed by 8 adds 2.
        /// </summary>
        public int ppgPacketLost;
        int ppgPacketDiff;

        /// <summary>
        /// To identfy the Initial packet of the debug file
        /// </summary>
        public bool isSpo2DebugInitial = true;

        //FwStreaming
        public class SPO2
        {
            /// <summary>
            /// Parsed with Convert.ToInt32, and only the first element's value is read.
            /// </summary>
            public string Seqno { get; set; }
            public double? Ts { get; set; }
            public double? r { get; set; }
            public double? spo2 { get; set; }
            public double? spo2ptr { get; set; }
            public double? spo2conf { get; set; }
            public double? is_spo2_cal { get; set; }
            public double? percentComplete { get; set; }
            public double? lowSignalQualityFlag { get; set; }
            public double? lowPiFlag { get; set; }
            public double? unreliableRFlag { get; set; }
            public double? spo2State { get; set; }
            public double? motionFlag { get; set; }
            public double? orientationFlag { get; set; }
            public double? redPi { get; set; }
            public double? irPi { get; set; }
            public double? ptr { get; set; }
            public double? ptr_quality { get; set; }
        }

        /// <summary>
        /// Shape of the JSON payload: the raw packet header plus the sample list whose first
        /// element carries the sequence number.
        /// </summary>
        public class SpO2StreamInfo
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public List<SPO2> spo2 { get; set; }

        }

        public class RootObject_SPO2DebugStream
        {
            public SpO2StreamInfo SpO2StreamInfo { get; set; }
        }

        /// <summary>
        /// Total hours, minutes and seconds between the first and latest sample, without zero
        /// padding; 1 day, 2 h, 3 min, 4 s gives "26:3:4".
        /// </summary>
        public string PpgDuration { get; set; }
        double ticks1 = 0, ticks2 = 0;
        public string ppgGetUTCStartDateTime = string.Empty, ppgGetUTCEndDateTime = string.Empty;
        public void Parse_SPO2DebugStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SPO2DebugStream PPG_dataObj = JsonConvert.DeserializeObject<RootObject_SPO2DebugStream>(jsonline);

                if (isSpo2DebugInitial == true)
                {
                    ticks1 = 0.0;
                    isSpo2DebugInitial = false;

                    SPO2Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(SPO2Info);
                    SPO2Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_16, "Epoch Delta TS", "R", "SpO2", "pTR_SpO2", "SpO2Conf", "IsSpo2Cal", "PercentComplete", "LowSignalQualityFlag", "LowPiFlag", "UnreliableRFlag", "SpO2State", "MotionFlag", "OrientationFlag", "RedPi", "IrPi", "PTR", "PtrQuality");

                }
                // Element 0 supplies only the sequence number; none of its other fields are
                // written.
                var item = PPG_dataObj.SpO2StreamInfo.spo2.ElementAt(0);

                int packetNo = Convert.ToInt32(item.Seqno);

                // Starts at 1, so element 0 produces no row.
                for (int i = 1; i < PPG_dataObj.SpO2StreamInfo.spo2.Count; i++)
                {
                    var item1 = PPG_dataObj.SpO2StreamInfo.spo2.ElementAt(i);

                    // The first sample with a non-zero timestamp fixes the start time for the
                    // whole file.
                    if (ticks1 == 0.0)
                    {
                        ticks1 = Convert.ToDouble(item1.Ts);
                    }

                    ticks2 = Convert.ToDouble(item1.Ts);
                    // Timestamps are read as milliseconds since 2000-01-01 UTC and converted to
                    // local time; 86,400,000 ms is 2000-01-02 00:00 UTC.
                    DateTime dateTime1 = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ticks1).ToLocalTime();
                    var dt1 = dateTime1.Date.ToString("yyyy-MM-dd");
                    var t1 = string.Format("{0:D2}:{1:D2}:{2:D2}", dateTime1.Hour, dateTime1.Minute, dateTime1.Second);
                    // Stored as 24-hour time followed by yyyy-MM-dd, both in local time.
                    ppgGetUTCStartDateTime = t1 + " " + dt1;

                    DateTime dateTime2 = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ticks2).ToLocalTime();
                    var dt2 = dateTime2.Date.ToString("yyyy-MM-dd");
                    var t2 = string.Format("{0:D2}:{1:D2}:{2:D2}", dateTime2.Hour, dateTime2.Minute, dateTime2.Second);
                    ppgGetUTCEndDateTime = t2 + " " + dt2;
                    var ppgDuration = dateTime2.Subtract(dateTime1);
                    PpgDuration = Convert.ToString(ppgDuration.Days * 24 + ppgDuration.Hours + ":" + ppgDuration.Minutes + ":" + ppgDuration.Seconds);

                    // All samples of one line share packetNo, so only the first sample of a line
                    // can see a difference above 1; the rest give 0.
                    if (ppgPrevTS != 0.0)
                    {
                        tsDiffPpg = item1.Ts - ppgPrevTS;
                        ppgPacketDiff = packetNo - ppgPrevPacket;
                        if (ppgPacketDiff > 1)
                        {
                            ppgPacketLost = ppgPacketLost + ppgPacketDiff - 1;
                        }
                    }
                    epochDelaTime_ppg = ParseM2M2headerClass.GetEpochDeltaTime(item1.Ts);
                    Common_Packetstructer.TickCalculation(item1.Ts, tsDiffPpg);
                    SPO2Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_16, epochDelaTime_ppg, item1.r, item1.spo2, item1.spo2ptr, item1.spo2conf, item1.is_spo2_cal, item1.percentComplete, item1.lowSignalQualityFlag, item1.lowPiFlag, item1.unreliableRFlag, item1.spo2State, item1.motionFlag, item1.orientationFlag, item1.redPi, item1.irPi, item1.ptr, item1.ptr_quality);

                    // Gaps in the next sample and the next line are measured against these values.
                    ppgPrevTS = item1.Ts;
                    ppgPrevPacket = packetNo;

                }
            }
            catch (Exception e)
            {
                // A malformed line, an empty sample list or a bad sequence number is only printed;
                // rows already written for this line stay and the rest are skipped.
                Console.WriteLine("**** Exception occurred in Parse_PPGAppStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Writes two preamble lines. The first holds the local date as dd-MMM-yy, the 12-hour time
        /// with AM/PM and the timezone value; the second holds the epoch milliseconds. All of these
        /// come from static values read at the moment of the call.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
    }
}

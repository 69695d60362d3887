/*
 * Converts SwO2 debug stream records into two CSV files, one JSON line per call: one file for SwO2
 * results and one for motion status. On the first call Parse_SWO2DebugStream sizes a rolling
 * window from the ROLLING_BUFFER_SIZE_DEFAULT app setting, resets the counters, and opens both
 * files with the DataTimeWriter preamble and header rows. Each sample after element 0 is pushed
 * into the window, and the finite non-zero entries are averaged into swo2_filtered. Every such
 * sample produces a motion row, but only those with algo_status 1 produce a SwO2 row. The window
 * and its index live on CommonLogSystem.Instance, while timestamps and sequence numbers carried
 * between calls stay on this object.
 */
using CsvHelper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

namespace LogHandlerSpO2
{
    /// <summary>
    /// The two files are opened independently: isSwo2DebugInitial and isMDInitial each reopen only
    /// their own file when set back to true.
    /// </summary>
    public class SWO2DebugStreamClass
    {
        //Object creation for keeping attributes of Class common
        CommonLogSystem commonLog = CommonLogSystem.Instance;

        /// <summary>
        /// SWO2 Streaming configuration
        /// </summary>

        public class SWO2Stream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public List<DebugStream> DebugStream{ get; set; }
        }

        /// <summary>
        /// One sample. A signal_quality of 0 marks it as unusable for the rolling filter, and only
        /// element 0's Seqno is read.
        /// </summary>
        public class DebugStream
        {
            public double? Ts { get; set; }
            public string Seqno { get; set; }
            public int? multi_output { get; set; }
            public int? algo_status { get; set; }
            public int? signal_quality { get; set; }
            public int? motion_status { get; set; }
            public double? swo2 { get; set; }
            public double? swo2_filtered { get; set; }
            public double? confidence { get; set; }
            public double? ror { get; set; }
        }

        public class RootObject_SWO2DebugStream
        {
            public SWO2Stream SWO2Stream { get; set; }
        }

        /// <summary>
        /// To Write Debug, Motion and Calculated Streams
        /// </summary>

        public Common_Packetstructer.PacketInformation SWO2Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Passed to GetFileStreamObject to open the SwO2 CSV.
        /// </summary>
        String packetName = "SWO2Stream";
        /// <summary>
        /// On the first sample swo2PrevTS is 0, so this difference equals the timestamp itself.
        /// </summary>
        double? tsDiffSwO2 = 0.0;
        public double? swo2PrevTS = 0.0;
        double? epochDelaTime_swo2 = 0.0;
        /// <summary>
        /// Zero turns off loss counting, so the first line never adds to swo2PacketLost.
        /// </summary>
        public int swo2PrevPacket;
        public int swo2PacketLost;
        int swo2PacketDiff;
        /// <summary>
        /// Last rolling average, rounded to 2 decimals, or NaN when the window holds no usable
        /// value; if averaging throws, it keeps its previous value.
        /// </summary>
        public double swo2_filtered;

        /// <summary>
        /// To identfy the Initial packet of the debug file
        /// </summary>
        public bool isSwo2DebugInitial = true;

        /// <summary>
        /// FW Streaming
        /// </summary>

        public string swo2Duration { get; set; }
        double ticks1 = 0, ticks2 = 0;
        public string swo2GetUTCStartDateTime = string.Empty, swo2GetUTCEndDateTime = string.Empty;
        public void Parse_SWO2DebugStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SWO2DebugStream SWO2_dataObj = JsonConvert.DeserializeObject<RootObject_SWO2DebugStream>(jsonline);

                if (isSwo2DebugInitial == true)
                {
                    // A missing or empty setting gives 15 slots. A non-numeric value throws before
                    // the flag is cleared, so the next call retries the setup. A value of 0 gives
                    // an empty array, so the first write into it throws and is caught by the outer
                    // handler.
                    string ROLLING_BUFFER_SIZE_DEFAULT = ConfigurationManager.AppSettings["ROLLING_BUFFER_SIZE_DEFAULT"];
                    if (!string.IsNullOrEmpty(ROLLING_BUFFER_SIZE_DEFAULT))
                    {
                        commonLog.RollingWindow_bufferSize = Convert.ToInt32(ROLLING_BUFFER_SIZE_DEFAULT);
                        commonLog.RollingWindow_buffer = new double[commonLog.RollingWindow_bufferSize];
                    }
                    else
                    {
                        commonLog.RollingWindow_buffer = new double[15];
                    }
                    commonLog.RollingWindow_filterIndex = 0;
                    ticks1 = 0.0;
                    tsDiffSwO2 = 0.0;
                    swo2PacketLost = 0;
                    swo2PrevPacket = 0;
                    isSwo2DebugInitial = false;

                    SWO2Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(SWO2Info);
                    SWO2Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "Signal Quality", "SwO2 (Rawdata)", "SwO2 (Filtered)", "Confidence", "RoR");
                }
                // The motion file is opened once, on the first call, under the same output path
                // but with packetNameMD.
                if (isMDInitial == true)
                {
                    isMDInitial = false;
                    tsDiffMD = 0.0;
                    MDPacketLost = 0;
                    MDInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetNameMD);
                    DataTimeWriter(MDInfo);
                    MDInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Motion Status");

                }

                var item = SWO2_dataObj.SWO2Stream.DebugStream.ElementAt(0);

                int packetNo = Convert.ToInt32(item.Seqno);
                // Loss is counted once per line from element 0; a previous number of 10 followed
                // by 13 adds 2 to swo2PacketLost.
                swo2PacketDiff = packetNo - swo2PrevPacket;

                if ((swo2PrevPacket != 0) && (swo2PacketDiff > 1))
                {
                    swo2PacketLost = swo2PacketLost + swo2PacketDiff - 1;
                }
                // Starts at 1, so element 0 only supplies the sequence number.
                for (int i = 1; i < SWO2_dataObj.SWO2Stream.DebugStream.Count; i++)
                {
                    var item1 = SWO2_dataObj.SWO2Stream.DebugStream.ElementAt(i);
                    epochDelaTime_swo2 = ParseM2M2headerClass.GetEpochDeltaTime(item1.Ts);

                    tsDiffSwO2 = item1.Ts - swo2PrevTS;

                    //Filter processing

                    if (item1.signal_quality == 0)
                    {
                        // NaN is skipped by the averaging below, yet it still takes a slot and
                        // pushes out an older value.
                        commonLog.RollingWindow_buffer[commonLog.RollingWindow_filterIndex] = double.NaN;
                    }
                    else
                    {
                        // A null swo2 throws on this cast; the outer handler catches it and the
                        // rest of the line is skipped.
                        commonLog.RollingWindow_buffer[commonLog.RollingWindow_filterIndex] = (double)item1.swo2;
                    }

                    List<Double> rollingWindow_bufferArr = new List<Double>();
                    // Keeps only finite non-zero values, so slots never filled are ignored; a
                    // window of [97, NaN, 95, 0] averages 97 and 95 to 96.
                    for (int j = 0; j < commonLog.RollingWindow_buffer.Length; j++)
                    {
                        if ((commonLog.RollingWindow_buffer[j] != 0)
                            && (commonLog.RollingWindow_buffer[j] != Double.NaN)
                            && (!Double.IsNaN(commonLog.RollingWindow_buffer[j]))
                            && (!Double.IsInfinity(commonLog.RollingWindow_buffer[j])))
                        {
                            rollingWindow_bufferArr.Add(commonLog.RollingWindow_buffer[j]);
                        }
                    }

                    // Ring buffer: the index wraps to 0 after the last slot, so the newest value
                    // overwrites the oldest.
                    commonLog.RollingWindow_filterIndex++;

                    if (commonLog.RollingWindow_filterIndex == commonLog.RollingWindow_buffer.Length)
                    {
                        commonLog.RollingWindow_filterIndex = 0;
                    }
                    try
                    {
                        // Average would throw on an empty list, so NaN is used when no slot holds
                        // a usable value.
                        if (rollingWindow_bufferArr.Count != 0)
                        {
                            swo2_filtered = rollingWindow_bufferArr.AsQueryable().Average();
                            swo2_filtered = System.Math.Round((double)swo2_filtered, 2);
                        }
                        else
                            swo2_filtered = Double.NaN;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }

                    Common_Packetstructer.TickCalculation(item1.Ts, tsDiffSwO2);
                    // Every sample gets a motion row, whatever its algo_status.
                    MDInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, epochDelaTime_swo2, item1.motion_status);
                    if (item1.algo_status == 1)
                    {
                        // Writes the sample's fields as received from the JSON.
                        SWO2Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, epochDelaTime_swo2, item1.signal_quality, item1.swo2, item1.swo2_filtered, item1.confidence, item1.ror);

                    }
                    // Updated even for samples not written to the SwO2 file, so each gap is
                    // measured from the sample just before it.
                    swo2PrevTS = item1.Ts;
                    swo2PrevPacket = packetNo;
                }
            }
            catch (Exception e)
            {
                // The failure is only printed; rows written for this line stay and the remaining
                // samples are skipped.
                Console.WriteLine("**** Exception occurred in Parse_SWO2DebugStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Writes the local date, 12-hour time, timezone and epoch milliseconds, read from static
        /// values at the time of the call.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        //Motion Streaming

        String packetNameMD = "MDStream";
        /// <summary>
        /// Reset on the first call; motion rows are timed with the SwO2 epoch delta instead.
        /// </summary>
        public double? tsDiffMD = 0.0;
        public double? MDPrevTS = 0.0;
        public double? epochDeltaTime_MD = 0.0;
        public bool isMDInitial = true;
        public Common_Packetstructer.PacketInformation MDInfo = new Common_Packetstructer.PacketInformation();
        public int MDPrevPacket;
        public int MDPacketDiff;
        public int MDPacketLost;
        int SignalQuality;
        int MotionDetection;
        int AlgoStatus;
    }
}

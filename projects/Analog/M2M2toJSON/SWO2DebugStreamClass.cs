/*
 * Turns JSON lines of the SWO2 debug stream into two CSV files. One holds signal quality, raw and
 * filtered SwO2, confidence and RoR; the other holds motion status taken from the same entries.
 * The first call reads the rolling-window size from app settings, allocates the buffer in the
 * CommonLogSystem singleton, opens both files and writes their preambles and headers. Each line's
 * first entry supplies the seqno for loss counting, and every later entry updates a rolling SwO2
 * average and appends rows. Fields carry the previous seqno, the previous timestamp, the loss
 * totals and the window position from call to call.
 */
using LogHandlerSpO2;
using MathNet.Filtering;
using MathNet.Filtering.IIR;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace M2M2toJSON
{
    public class SWO2DebugStreamClass
    {
        public class DebugStream
        {
            public Nullable<Double> Ts { get; set; }
            public string Seqno { get; set; }
            public Nullable<Int32> multi_output { get; set; }
            public Nullable<Int32> algo_status { get; set; }
            public Nullable<Int32> signal_quality { get; set; }
            public Nullable<Int32> motion_status { get; set; }
            public Nullable<Double> swo2 { get; set; }
            public Nullable<Double> swo2_filtered { get; set; }
            public Nullable<Double> confidence { get; set; }
            public Nullable<Double> ror { get; set; }
        }
        public class SWO2Stream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public List<DebugStream> DebugStream { get; set; }
        }

        public class RootObject_SWO2DebugStream
        {
            public SWO2Stream SWO2Stream { get; set; }
        }

        public string swo2Duration { get; set; }

        CommonLogSystem commonLog = CommonLogSystem.Instance;
        public Common_Packetstructer.PacketInformation SWO2Info = new Common_Packetstructer.PacketInformation();

        String packetName = "SWO2Stream";
        Nullable<Double> tsDiffSwO2 = 0.000;
        public Nullable<Double> swo2PrevTS = 0.000;
        Nullable<Double> epochDelaTime_swo2 = 0.000;
        public Int32 swo2PrevPacket = 0;
        public Int32 swo2PacketLost = 0;
        Int32 swo2PacketDiff = 0;
        public bool isSwo2DebugInitial = true;

        public string swo2GetUTCStartDateTime = string.Empty;
        public string swo2GetUTCEndDateTime = string.Empty;
        double ticks1 = 0;
        double ticks2 = 0;
        public double swo2_filtered = 0.0;

        String packetNameMD = "MDStream";

        public Nullable<Double> tsDiffMD = 0.000;
        public Nullable<Double> MDPrevTS = 0.000;
        public Nullable<Double> epochDeltaTime_MD = 0.000;

        public Int32 MDPrevPacket = 0;
        public Int32 MDPacketDiff = 0;
        public bool isMDInitial = true;
        public Common_Packetstructer.PacketInformation MDInfo = new Common_Packetstructer.PacketInformation();
        public Int32 MDPacketLost = 0;

        Int32 SignalQuality = 0;
        Int32 MotionDetection = 0;
        Int32 AlgoStatus = 0;
        

        public void Parse_SWO2DebugStream(String jsonline, String output_csv_path)
        {
            try
            {
                RootObject_SWO2DebugStream swo2DebugInfo = (RootObject_SWO2DebugStream)Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_SWO2DebugStream>(jsonline);

                if (isSwo2DebugInitial)
                {
                    // The window size comes from ROLLING_BUFFER_SIZE_DEFAULT when that setting is
                    // present, otherwise 15. A non-numeric value throws before the flag is
                    // cleared, so setup is retried, and fails again, on each line.
                    String m_bufferSize = ConfigurationManager.AppSettings["ROLLING_BUFFER_SIZE_DEFAULT"];

                    if (!string.IsNullOrEmpty(m_bufferSize))
                    {
                        commonLog.RollingWindow_bufferSize = Convert.ToInt32(m_bufferSize);
                        // The buffer sits in the CommonLogSystem singleton, so reallocating it
                        // resets the window for every holder of that instance.
                        commonLog.RollingWindow_buffer = new double[commonLog.RollingWindow_bufferSize];
                    }
                    else
                    {
                        commonLog.RollingWindow_buffer = new double[15];
                    }
                    // Writing starts at slot 0. A new array is all zeros, which the averaging
                    // below treats as empty slots.
                    commonLog.RollingWindow_filterIndex = 0;

                    ticks1 = 0;
                    tsDiffSwO2 = 0.000;
                    swo2PacketLost = 0;
                    swo2PrevPacket = 0;
                    isSwo2DebugInitial = false;
                    SWO2Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);

                    DataTimeWriter(SWO2Info);

                    SWO2Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "Signal Quality", "SwO2 (Rawdata)", "SwO2 (Filtered)", "Confidence", "RoR");
                }

                // The motion-status file is opened on the first line too, with the same preamble
                // and header that MDStreamClass writes.
                if (isMDInitial)
                {
                    isMDInitial = false;
                    tsDiffMD = 0.000;
                    MDPacketLost = 0;

                    MDInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetNameMD);

                    DataTimeWriter(MDInfo);

                    MDInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Motion Status");
                }

                // Entry 0 only provides the seqno. An empty list throws, and the outer catch drops
                // the line.
                DebugStream dubugInfo = swo2DebugInfo.SWO2Stream.DebugStream.ElementAt(0);
                var currentSeq_no = Convert.ToInt32(dubugInfo.Seqno);

                swo2PacketDiff = currentSeq_no - swo2PrevPacket;
                // Undoes a 16-bit wrap. With a previous seqno of 65535 and a current one of 0,
                // -65535 + 65536 = 1, so no loss is counted.
                if (swo2PacketDiff < -32768) swo2PacketDiff += 65536;

                // No loss is counted on the first line, where the previous seqno is still 0.
                if (swo2PrevPacket != 0)
                {
                    if (swo2PacketDiff > 1)
                    {
                        swo2PacketLost += swo2PacketDiff - 1;
                    }
                }

                for (int itr = 1; itr < swo2DebugInfo.SWO2Stream.DebugStream.Count; itr++)
                {
                    dubugInfo = swo2DebugInfo.SWO2Stream.DebugStream.ElementAt(itr);


                    epochDelaTime_swo2 = ParseM2M2headerClass.GetEpochDeltaTime(dubugInfo.Ts);
                    tsDiffSwO2 = dubugInfo.Ts - swo2PrevTS;

                    // A signal quality of 0 stores NaN, so that sample drops out of the average.
                    // Otherwise swo2 must be non-null, or .Value throws and the outer catch loses
                    // the rest of the line.
                    if (dubugInfo.signal_quality == 0)
                    {
                        commonLog.RollingWindow_buffer[commonLog.RollingWindow_filterIndex] = double.NaN;
                    }
                    else
                    {
                        commonLog.RollingWindow_buffer[commonLog.RollingWindow_filterIndex] = dubugInfo.swo2.Value;
                    }

                    // Collects the usable window values. Nonzero skips slots never written, and
                    // also a real reading of 0. Finite skips the NaNs stored for quality 0.
                    List<double> libraryBuffer = new List<double>();

                    for (int i = 0; i < commonLog.RollingWindow_buffer.Length; i++)
                    {
                        if (commonLog.RollingWindow_buffer[i] != 0 && commonLog.RollingWindow_buffer[i] != double.NaN)
                        {
                            if (!Double.IsNaN(commonLog.RollingWindow_buffer[i]) && !Double.IsInfinity(commonLog.RollingWindow_buffer[i]))
                            {
                                libraryBuffer.Add(commonLog.RollingWindow_buffer[i]);
                            }
                        }
                    }

                    // The index advances after the read, so the next sample overwrites the oldest
                    // slot. With 15 slots, index 14 wraps to 0.
                    commonLog.RollingWindow_filterIndex++;
                    if (commonLog.RollingWindow_filterIndex == commonLog.RollingWindow_buffer.Length)
                    {
                        commonLog.RollingWindow_filterIndex = 0;
                    }

                    try
                    {
                        // Averages what remains and rounds to 2 decimals. For example, 97, NaN and
                        // 98.5 in an otherwise unwritten window give (97 + 98.5) / 2 = 97.75. With
                        // nothing usable the result is NaN.
                        if (libraryBuffer.Count != 0)
                        {
                            swo2_filtered = libraryBuffer.AsQueryable().Average();
                            swo2_filtered = Math.Round(swo2_filtered, 2);
                        }

                        else
                        {
                            swo2_filtered = double.NaN;
                        }

                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }

                    Common_Packetstructer.TickCalculation(dubugInfo.Ts, tsDiffSwO2);

                    // Motion status is written for every entry, whatever its algo_status.
                    MDInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, epochDelaTime_swo2, dubugInfo.motion_status);

                    // Only algo_status 1 writes a SwO2 row; null or any other value skips it, so
                    // this file can have fewer rows than the motion file. The filtered column is
                    // the entry's own swo2_filtered, not the rolling average above.
                    if (dubugInfo.algo_status == 1)
                    {
                        SWO2Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, epochDelaTime_swo2, dubugInfo.signal_quality, dubugInfo.swo2, dubugInfo.swo2_filtered, dubugInfo.confidence, dubugInfo.ror);
                    }

                    // Both are updated per entry. After the line, the previous timestamp is that
                    // of its last entry, and the seqno is that of the whole line.
                    swo2PrevTS = dubugInfo.Ts;
                    swo2PrevPacket = currentSeq_no;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_SWO2DebugStream ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the same two-line preamble as MDStreamClass: local date, time and timezone, then
        /// the epoch in ms.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
    }
}

using LiteDB;
using LogHandlerSpO2;
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace M2M2toJSON
{
    /// <summary>
    /// Converts a raw .m2m2 log into a .json file with one JSON record per line: the version line,
    /// then one record per packet in file order, then the packet loss of each stream.
    /// LogHandlerSpO2.LogParserSpO2 does the same for the SpO2 parser.
    /// </summary>
    public class LogParser
    {
        public bool ConverterEnable = false;
        public StreamWriter fileJSON;
        public string FilenameJSON { get; set; }
        public string FilenameJSONEnc { get; set; }
        public string Hashvalue { get; set; }

        private static double progressvalue = 0;

        /// <summary>
        /// Packets are written one step behind the reader: a packet is converted once the next one
        /// has been read, and the last one when the file ends.
        /// </summary>
        private static ConcurrentQueue<M2M2Packet> rawpacketQueue = new ConcurrentQueue<M2M2Packet>();
        private byte[] notparsedBuff;
        private byte notparsedbyte;
        private M2M2Packet prevPacket;

        public LogParser()
        {
            FilenameJSON = string.Empty;
            FilenameJSONEnc = string.Empty;
        }

        /// <summary>
        /// The form of the Log Converter: the ECG and PPG filter types the CSV writers read
        /// (CommonLogSystem), and whether the parser runs for the converter.
        /// </summary>
        public int ParseM2M2LogFile(string password, string infilename, string outfilename, string version, string app_version, int ecgFilterType, int ppgFilterType, bool encrypt, bool converterEnable)
        {
            CommonLogSystem.ECGFilterType = ecgFilterType;
            CommonLogSystem.PPGFilterType = ppgFilterType;
            ConverterEnable = converterEnable;
            return ParseM2M2LogFile(password, infilename, outfilename, version, app_version, encrypt);
        }

        /// <summary>
        /// Writes outfilename + ".json". Returns -1 when the input is missing, -2 / -3 when the
        /// output name is null / empty and -4 when the password is null; otherwise 0 (a failure
        /// while parsing is only logged).
        /// </summary>
        public int ParseM2M2LogFile(string password, string infilename, string outfilename, string version, string app_version, bool encrypt = false)
        {
            InitTicks();
            ParseSensorStreamClass.Init_MathOper_List();
            if (File.Exists(infilename) == false) return -1;
            if (outfilename == null) return -2;
            if (outfilename.Length == 0) return -3;
            if (password == null) return -4;

            FilenameJSON = outfilename + ".json";
            FilenameJSONEnc = outfilename + ".json.enc";

            try
            {
                using (BinaryReader reader = new BinaryReader(File.Open(infilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    BinaryReader packetReader = reader;
                    using (fileJSON = File.CreateText(FilenameJSON))
                    {
                        // 15% of the progress is kept for the CSV conversion.
                        long infilelength = new FileInfo(infilename).Length;
                        infilelength -= (long)(infilelength * 0.15);
                        double Filelength = 0;
                        progressvalue = 0;

                        StreamWriter fs = fileJSON;
                        ParseM2M2headerClass.isFilteredSamples = false;
                        int index = 2;

                        JObject version_obj = DisassemblePacket.JsonVersion(version);
                        if (version_obj != null)
                            fileJSON.WriteLine(version_obj.ToString(Formatting.None));

                        if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                        {
                            JObject app_obj = DisassemblePacket.ApplicationVersion(app_version);
                            if (app_obj != null)
                                fileJSON.WriteLine(app_obj.ToString(Formatting.None));
                        }

                        while (true)
                        {
                            M2M2Packet rawpacket = new M2M2Packet();
                            DisassemblePacket dp = new DisassemblePacket();
                            rawpacket.Rawpacket_Queue_count = rawpacketQueue.Count;

                            // A negative size marks the end of the input.
                            int packetsize = rawpacket.ExtractHeader(ref packetReader);
                            Filelength += packetsize;
                            progressvalue = infilelength > 0 ? Math.Min(Filelength * 100 / infilelength, 100) : 100;

                            if (packetsize < 0)
                            {
                                Write_ParsedPacket(ref fs, dp, index - 1);
                                Write_NotParsedPacket(ref fs, rawpacket, dp);
                                break;
                            }

                            rawpacket.Payload = reader.ReadBytes(packetsize);
                            rawpacketQueue.Enqueue(rawpacket);

                            if (!Write_ParsedPacket(ref fs, dp, index))
                            {
                                Console.WriteLine("Invalid timestamp observed");
                                break;
                            }
                            Write_NotParsedPacket(ref fs, rawpacket, dp);
                        }
                        TotalPacketLoss(fileJSON);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Log parser = " + e);
            }
            // Nothing of a stopped run stays queued for the next file.
            while (rawpacketQueue.TryDequeue(out prevPacket)) { }
            return 0;
        }

        public double ProgressValue()
        {
            return progressvalue;
        }

        /// <summary>
        /// Upper-case hex SHA-256 of the file; on a read error the previous value is returned.
        /// </summary>
        public string GenerateHashValue(string filenameJSONEnc)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                try
                {
                    using (FileStream filestream = new FileStream(filenameJSONEnc, FileMode.Open))
                    {
                        Hashvalue = HashtoString(sha256.ComputeHash(filestream));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in Generating Hash = " + e);
                }
            }
            return Hashvalue;
        }

        /// <summary>
        /// Records in LiteDB.db (collection "Logfilestatus") that a device log was downloaded
        /// and/or uploaded; the name is stored without ".LOG", as the Get Log window looks it up.
        /// </summary>
        public void save_logfile_status(string p_logname, bool p_isdownloaded, bool p_isuploaded)
        {
            try
            {
                string logname = p_logname.Replace(".LOG", "");
                using (var db = new LiteDatabase(@"LiteDB.db"))
                {
                    var col = db.GetCollection<LogFileStatus>("Logfilestatus");
                    LogFileStatus status = col.FindOne(x => x.logname == logname);
                    if (status == null)
                    {
                        col.Insert(new LogFileStatus { logname = logname, is_downloaded = p_isdownloaded, is_uploaded = p_isuploaded });
                    }
                    else
                    {
                        status.is_downloaded = p_isdownloaded;
                        status.is_uploaded = p_isuploaded;
                        col.Update(status);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in save_logfile_status = " + e.Message);
            }
        }

        private static string HashtoString(byte[] array)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
                sb.Append(String.Format("{0:X2}", array[i]));
            return sb.ToString();
        }

        private void InitTicks()
        {
            try
            {
                DisassemblePacket.InitTicks();
                DisassemblePacket.BatTimeZone_sec = 0;
                // A log without a date-time record (PC logging) takes no start time from the log converted before it.
                ParseM2M2headerClass.datetime = default(DateTime);
                ParseM2M2headerClass.epochdatetime = 0;
                CalculatePacketLoss.adpdFirstrun = true;
                CalculatePacketLoss.adxlFirstrun = true;
                CalculatePacketLoss.adpdclFirstrun = true;
                CalculatePacketLoss.ecgFirstrun = true;
                CalculatePacketLoss.edaFirstrun = true;
                CalculatePacketLoss.syncppgFirstrun = true;
                CalculatePacketLoss.ppgFirstrun = true;
                CalculatePacketLoss.tempFirstrun = true;
                CalculatePacketLoss.pedoFirstrun = true;
                CalculatePacketLoss.agcFirstrun = true;
                CalculatePacketLoss.staticAgcFirstrun = true;
                CalculatePacketLoss.prevAdpdseqA = 0;
                CalculatePacketLoss.prevAdpdseqB = 0;
                CalculatePacketLoss.prevAdxlseq = 0;
                CalculatePacketLoss.prevAdpdclseq = 0;
                CalculatePacketLoss.prevEcgseq = 0;
                CalculatePacketLoss.prevEdaseq = 0;
                CalculatePacketLoss.prevSyncppgseq = 0;
                CalculatePacketLoss.prevPpgseq = 0;
                CalculatePacketLoss.prevTempseq = 0;
                CalculatePacketLoss.prevPedoseq = 0;
                CalculatePacketLoss.prevAgcseq = 0;
                CalculatePacketLoss.prevStaticAgcseq = 0;
                CalculatePacketLoss.noOfAdpdlossA = 0;
                CalculatePacketLoss.noOfAdpdlossB = 0;
                CalculatePacketLoss.noOfAdxlloss = 0;
                CalculatePacketLoss.noOfAdpdclloss = 0;
                CalculatePacketLoss.noOfEcgloss = 0;
                CalculatePacketLoss.noOfEdaloss = 0;
                CalculatePacketLoss.noOfSyncppgloss = 0;
                CalculatePacketLoss.noOfPpgloss = 0;
                CalculatePacketLoss.noOfTemploss = 0;
                CalculatePacketLoss.noOfPedoloss = 0;
                CalculatePacketLoss.noOfAgcloss = 0;
                CalculatePacketLoss.noOfStaticAgcloss = 0;
                M2M2Packet.isTimestampInvalid = false;
                M2M2Packet.isPrevPacketInvalid = false;
                M2M2Packet.IsLastNotparsedPacket = false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initTicks = " + e.Message);
            }
        }

        /// <summary>
        /// One line per stream whose loss count is above zero.
        /// </summary>
        private void TotalPacketLoss(StreamWriter fileJSON)
        {
            try
            {
                WritePacketLoss(fileJSON, "ADPD_A", CalculatePacketLoss.noOfAdpdlossA);
                WritePacketLoss(fileJSON, "ADPD_B", CalculatePacketLoss.noOfAdpdlossB);
                WritePacketLoss(fileJSON, "ADXL", CalculatePacketLoss.noOfAdxlloss);
                WritePacketLoss(fileJSON, "ADPDCL", CalculatePacketLoss.noOfAdpdclloss);
                WritePacketLoss(fileJSON, "ECG", CalculatePacketLoss.noOfEcgloss);
                WritePacketLoss(fileJSON, "EDA", CalculatePacketLoss.noOfEdaloss);
                WritePacketLoss(fileJSON, "SYNCPPG", CalculatePacketLoss.noOfSyncppgloss);
                WritePacketLoss(fileJSON, "PPG", CalculatePacketLoss.noOfPpgloss);
                WritePacketLoss(fileJSON, "TEMPERATURE", CalculatePacketLoss.noOfTemploss);
                WritePacketLoss(fileJSON, "PEDOMETER", CalculatePacketLoss.noOfPedoloss);
                WritePacketLoss(fileJSON, "AGC", CalculatePacketLoss.noOfAgcloss);
                WritePacketLoss(fileJSON, "STATIC_AGC", CalculatePacketLoss.noOfStaticAgcloss);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in totalPacketLoss = " + e.Message);
            }
        }

        private static void WritePacketLoss(StreamWriter fileJSON, string stream, int lost)
        {
            if (lost > 0)
            {
                JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status(stream, lost.ToString());
                if (Packetloss_log != null)
                    fileJSON.WriteLine(Packetloss_log.ToString(Formatting.None));
            }
        }

        /// <summary>
        /// The bytes between packets that belong to no packet go out as one NotParsed line.
        /// </summary>
        private void Write_NotParsedPacket(ref StreamWriter fileJSON, M2M2Packet rawpacket, DisassemblePacket dp)
        {
            if (rawpacket.NotParsedQueue.Count > 0)
            {
                int Notparsedlen = rawpacket.NotParsedQueue.Count;
                notparsedBuff = new byte[Notparsedlen];
                for (int i = 0; i < Notparsedlen; i++)
                {
                    rawpacket.NotParsedQueue.TryDequeue(out notparsedbyte);
                    notparsedBuff[i] = notparsedbyte;
                }
                JObject notparsed_log = dp.NotParsed_Data(notparsedBuff);
                if (notparsed_log != null)
                    fileJSON.WriteLine(notparsed_log.ToString(Formatting.None));
            }
        }

        /// <summary>
        /// Converts and writes the older queued packet once cnt packets are queued. Returns false
        /// only when a packet gives nothing because its timestamp is invalid.
        /// </summary>
        private bool Write_ParsedPacket(ref StreamWriter fileJSON, DisassemblePacket dp, int cnt)
        {
            bool ret = true;
            if (rawpacketQueue.Count == cnt)
            {
                ret = false;
                rawpacketQueue.TryDequeue(out prevPacket);
                JObject DataStatus;
                if (!M2M2Packet.isPrevPacketInvalid)
                {
                    DataStatus = dp.Convert(prevPacket);
                }
                else
                {
                    // The packet was followed by bytes that belong to no packet: it is kept raw.
                    M2M2Packet.isPrevPacketInvalid = false;
                    DataStatus = dp.Parse_NotParsed(prevPacket);
                }
                if (DataStatus != null)
                {
                    // Samples before the log's start time are decoded but not written.
                    if (!ParseM2M2headerClass.isFilteredSamples)
                        fileJSON.WriteLine(DataStatus.ToString(Formatting.None));
                    ret = true;
                }
                else if (!M2M2Packet.isTimestampInvalid)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}

/*
 * Turns the JSON log, one line at a time, into per-stream CSV files and a few summary values.
 * StreamCsvWriter does the work: each call to ParseStream picks the named stream out of the line,
 * counts lost packets from the sequence number, flattens the packet into sample rows and appends
 * them. It opens the file on the first packet that has rows, fixing the columns then. Each
 * subclass only fixes the JSON key and renames Info and PacketLost for its callers.
 * PMSystemInfoClass and ParticipantInfoClass read one-off records instead of streams.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace M2M2toJSON
{
    /// <summary>
    /// Writes one stream of the JSON log to its CSV file: on the first packet the file is opened
    /// and the column names of the first sample are written, then every sample of every packet
    /// gives one row. A gap in the packet sequence numbers counts the packets in between as lost.
    /// </summary>
    public class StreamCsvWriter
    {
        /// <summary>
        /// The key looked up at the top level of every JSON line, and also the name handed to
        /// GetFileStreamObject when the file is opened.
        /// </summary>
        readonly string packetName;
        /// <summary>
        /// FileCsvWrite stays null until a packet with rows arrives, and that null is the test for
        /// writing the header. The file stays open after ParseStream returns, and nothing in this
        /// class closes it.
        /// </summary>
        public Common_Packetstructer.PacketInformation Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Adds up over every call for this stream and is never reset.
        /// </summary>
        public int PacketLost = 0;
        /// <summary>
        /// The raw log timestamps of the first and last row that has one, kept before the
        /// epoch-delta conversion.
        /// </summary>
        public double? FirstTs = null;
        public double? LastTs = null;
        /// <summary>
        /// -1 means no packet has been seen yet, so the first packet never counts any loss.
        /// </summary>
        int prevSeqno = -1;
        /// <summary>
        /// Fixed from the first row ever written. A later row's extra fields are dropped, and a
        /// field it lacks becomes an empty cell.
        /// </summary>
        List<string> columns;

        public StreamCsvWriter(string packetName)
        {
            this.packetName = packetName;
        }

        public void ParseStream(string jsonline, string output_csv_path)
        {
            try
            {
                // Malformed JSON throws and lands in the catch. A line without this key, or with a
                // non-object under it, returns quietly.
                JObject stream = JObject.Parse(jsonline)[packetName] as JObject;
                if (stream == null)
                    return;
                // The first array-valued property is taken as the sample list, so
                // {"seqno":5,"data":[{..},{..}]} gives two rows. A stream with no array is itself
                // the one row.
                JArray samples = stream.Properties().Select(p => p.Value).OfType<JArray>().FirstOrDefault();
                List<JObject> rows = samples == null ? new List<JObject> { stream } : samples.OfType<JObject>().ToList();
                // Comes from the first sample with an integer seqno, else from the stream object.
                // A packet with none skips loss counting and leaves prevSeqno as it was.
                int? seqno = rows.Select(r => Value(r, "seqno")).Concat(new[] { Value(stream, "seqno") }).FirstOrDefault(v => v != null);
                if (seqno != null)
                {
                    // The sequence number wraps at 16 bits. With prev 65534 and seqno 1, the gap
                    // is -65533, which becomes 3, so 2 packets count as lost. With prev 65535 and
                    // seqno 0, the gap becomes 1, so none are lost. A repeat or a step back gives
                    // a gap below 2 and adds nothing.
                    int gap = (int)seqno - prevSeqno;
                    if (gap < -32768) gap += 65536;
                    if (prevSeqno >= 0 && gap > 1)
                        PacketLost += gap - 1;
                    prevSeqno = (int)seqno;
                }
                // A sample that holds nothing but the sequence number carries no row.
                rows = rows.Where(r => r.Properties().Any(p => !IsSeqno(p) && p.Value is JValue)).ToList();
                if (rows.Count == 0)
                    return;
                // A row without a timestamp beside rows with one (the ECG's lead status and heart rate) holds
                // the packet's values: they go with each of its samples.
                List<JObject> info = rows.Where(r => !r.Properties().Any(p => IsTs(p.Name))).ToList();
                // Merging happens only when some rows lack a timestamp but not all. Each timed row
                // is copied and takes the untimed rows' fields it lacks, the first untimed row
                // winning on a name clash. For example, {"ts":100,"ecg":5} plus {"HR":70} gives
                // {"ts":100,"ecg":5,"HR":70}.
                if (info.Count > 0 && info.Count < rows.Count)
                    rows = rows.Except(info).Select(r => { JObject m = new JObject(r); foreach (JProperty p in info.SelectMany(i => i.Properties()).Where(p => !IsSeqno(p) && m[p.Name] == null)) m.Add(p.Name, p.Value); return m; }).ToList();
                if (Info.FileCsvWrite == null)
                {
                    // The columns are the first row's scalar, non-seqno fields in their JSON
                    // order. The header renames the ts column.
                    columns = rows[0].Properties().Where(p => !IsSeqno(p) && p.Value is JValue).Select(p => p.Name).ToList();
                    Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    Info.FileCsvWrite.WriteLine(Row(columns.Select(c => IsTs(c) ? "Epoch Delta TS" : c)));
                }
                foreach (JObject row in rows)
                {
                    // A ts that is not a number throws here. The catch then drops the rest of the
                    // packet, while rows already written stay in the file.
                    double? ts = row.Properties().Where(p => IsTs(p.Name)).Select(p => (double?)p.Value).FirstOrDefault();
                    if (ts != null)
                    {
                        if (FirstTs == null)
                            FirstTs = ts;
                        LastTs = ts;
                    }
                    // Timestamps are written as ms from the log start, as in the other stream files.
                    Info.FileCsvWrite.WriteLine(Row(columns.Select(c => row[c] == null ? "" : IsTs(c) ? ParseM2M2headerClass.GetEpochDeltaTime((double?)row[c]).ToString() : row[c].ToString())));
                }
            }
            catch (Exception ex)
            {
                // Any failure costs only the current line; later lines are parsed as normal.
                Console.WriteLine("**** Exception occurred in Parse " + packetName + " ****" + ex.Message);
            }
        }

        static bool IsTs(string name)
        {
            return name.Equals("ts", StringComparison.OrdinalIgnoreCase);
        }

        static bool IsSeqno(JProperty p)
        {
            return p.Name.Equals("seqno", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Yields null for a missing property or a value that is not an integer. A quoted "7"
        /// parses, but 7.5 does not.
        /// </summary>
        static int? Value(JObject obj, string name)
        {
            JProperty p = obj.Properties().FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            int value;
            return p != null && int.TryParse(p.Value.ToString(), out value) ? value : (int?)null;
        }

        static string Row(IEnumerable<string> values)
        {
            // Semicolon is used only when the shared setting asks for it; every other value gives
            // commas.
            return string.Join(CommonLogSystem.SepatorType == (int)Common_Packetstructer.SeperatorType.Semicolon ? ";" : ",", values);
        }
    }

    public class ECGAppStreamClass : StreamCsvWriter
    {
        /// <summary>
        /// The key ECGAppStream selects both the JSON object and the file name. The properties
        /// below expose the base state under the names callers use, and the siblings follow the
        /// same pattern.
        /// </summary>
        public ECGAppStreamClass() : base("ECGAppStream") { }
        public Common_Packetstructer.PacketInformation ECG_Info { get { return Info; } }
        public int ecgPacketLost { get { return PacketLost; } }
        public void Parse_ECGAppStream(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }
    }

    public class EDAAppStreamClass : StreamCsvWriter
    {
        public EDAAppStreamClass() : base("EDAAppStream") { }
        public Common_Packetstructer.PacketInformation EDA_Info { get { return Info; } }
        public int edaPacketLost { get { return PacketLost; } }
        public void Parse_EDAAppStream(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }
    }

    public class SyncPPGAppStreamClass : StreamCsvWriter
    {
        public SyncPPGAppStreamClass() : base("SyncPPGAppStream") { }
        public Common_Packetstructer.PacketInformation Syncppg_Info { get { return Info; } }
        public int syncPacketLost { get { return PacketLost; } }
        public void Parse_SYNCPPGAppStream(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }
    }

    /// <summary>
    /// PPG adds the UTC start and end of the recording (first and last sample timestamp; the log's
    /// timestamps are ms since 2000-01-01 UTC) and its duration for the summary.
    /// </summary>
    public class PPGAppStreamClass : StreamCsvWriter
    {
        public PPGAppStreamClass() : base("PPGAppStream") { }
        public Common_Packetstructer.PacketInformation PPG_info { get { return Info; } }
        public int ppgPacketLost { get { return PacketLost; } }
        public string ppgGetUTCStartDateTime { get { return UtcText(FirstTs); } }
        public string ppgGetUTCEndDateTime { get { return UtcText(LastTs); } }
        /// <summary>
        /// Last minus first in ms. For example, FirstTs 1000 and LastTs 61500 give
        /// 00:01:00.5000000. It is empty until a timestamp has been seen.
        /// </summary>
        public string ppgDuration { get { return FirstTs == null ? "" : TimeSpan.FromMilliseconds((double)(LastTs - FirstTs)).ToString(); } }
        public void Parse_PPGAppStream(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }

        static string UtcText(double? ts)
        {
            // Adding epochTS shifts the log timestamp to Unix ms. The long cast drops any fraction
            // of a ms, and the month abbreviation follows the current culture.
            return ts == null ? "" : DateTimeOffset.FromUnixTimeMilliseconds((long)(ts + ParseM2M2headerClass.epochTS)).UtcDateTime.ToString("dd-MMM-yy HH:mm:ss.fff");
        }
    }

    public class ReferenceHRClass : StreamCsvWriter
    {
        public ReferenceHRClass() : base("ReferenceHR") { }
        public Common_Packetstructer.PacketInformation RefHR_Info { get { return Info; } }
        public void Parse_ReferenceHR(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }
    }

    public class PedometerStreamClass : StreamCsvWriter
    {
        public PedometerStreamClass() : base("PedometerStream") { }
        public Common_Packetstructer.PacketInformation Pedo_Info { get { return Info; } }
        public int pedoPacketLost { get { return PacketLost; } }
        public void Parse_PEDOStream(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }
    }

    public class AGCAppStreamClass : StreamCsvWriter
    {
        public AGCAppStreamClass() : base("AGCAppStream") { }
        public Common_Packetstructer.PacketInformation AGC_Info { get { return Info; } }
        public void Parse_AGCAppStream(string jsonline, string output_csv_path) { ParseStream(jsonline, output_csv_path); }
    }

    /// <summary>
    /// The PM system record goes to its own CSV file, one "name,value" row per field.
    /// </summary>
    public class PMSystemInfoClass
    {
        public void Parse_PMSystemInfo(string jsonline, string output_csv_path)
        {
            try
            {
                JObject info = JObject.Parse(jsonline)["PMSystemInfo"] as JObject;
                if (info == null)
                    return;
                // The file is opened and disposed within each call. Only scalar fields are
                // written, so nested objects and arrays are left out.
                using (var writer = Common_Packetstructer.GetFileStreamObject(output_csv_path, "PMSystemInfo"))
                {
                    foreach (JProperty p in info.Properties().Where(p => p.Value is JValue))
                        writer.WriteLine(Common_Packetstructer.formatArg_1, p.Name, p.Value);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_PMSystemInfo ****" + ex.Message);
            }
        }
    }

    /// <summary>
    /// The participant record gives the participant ID for the summary.
    /// </summary>
    public class ParticipantInfoClass
    {
        public string Parse_ParticipantInfo(string jsonline)
        {
            try
            {
                JObject info = JObject.Parse(jsonline)["ParticipantInfo"] as JObject;
                // Returns an empty string alike for a missing record, a missing ID and a parse
                // failure, so callers can't tell these apart.
                return info == null || info["ParticipantID"] == null ? "" : info["ParticipantID"].ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Parse_ParticipantInfo ****" + ex.Message);
                return "";
            }
        }
    }
}

/*
 * Converts a log of JSON lines into CSV files, one set per stream type, plus a summary file.
 * Compute_Json picks a "CSV" output folder from the input path and a filename prefix, then reads
 * the input line by line. It takes the first quoted token of each line as the record key and hands
 * the line, with the output prefix, to the matching parser field. Those parser objects keep their
 * writers and packet-loss counts across all lines. close_filestream must run after parsing,
 * because it reads those counts into the summary file and closes each writer that was opened.
 */
using LogHandlerSpO2;
using System;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
namespace M2M2toJSON
{
    public partial class csv_writerClass
    {
        /// <summary>
        /// Parser objects are fields rather than locals, so the writer and counters each one builds
        /// while parsing are still there when close_filestream reads them.
        /// </summary>
        ECGAppStreamClass m_ecginst = new ECGAppStreamClass();
        ADXLAppStreamClass m_adxlinst = new ADXLAppStreamClass();
        ADPDAppStreamClass m_adpdinst = new ADPDAppStreamClass();
        EDAAppStreamClass m_edainst = new EDAAppStreamClass();
        SyncPPGAppStreamClass m_syncinst = new SyncPPGAppStreamClass();
        PPGAppStreamClass m_ppginst = new PPGAppStreamClass();
        ReferenceHRClass m_refhrinst = new ReferenceHRClass();
        PedometerStreamClass m_pedoinst = new PedometerStreamClass();
        TemperatureAppStreamClass m_tempinst = new TemperatureAppStreamClass();
        AGCAppStreamClass m_agcinst = new AGCAppStreamClass();
        ParticipantInfoClass m_participantinst = new ParticipantInfoClass();
        PMSystemInfoClass m_systeminfoinst = new PMSystemInfoClass();
        FirmwareVersionClass m_versioninst = new FirmwareVersionClass();
        ADPStreamClass m_adpinst = new ADPStreamClass();

        /// <summary>
        /// Text returned by Parse_ParticipantInfo; if several ParticipantInfo lines occur, the last
        /// one wins. It is written to the summary only when VSM_TYPE is not OPTICAL.
        /// </summary>
        string summary_participantinfo { get; set; }
        /// <summary>
        /// A path prefix, not a folder: the CSV folder plus a filename stem that ends in "_", for
        /// example C:\logs\CSV\run_. The parsers and GetFileStreamObject build their file names
        /// from it.
        /// </summary>
        string output_csv_path { get; set; }
        /// <summary>
        /// When true, the CSV folder goes next to the input file; when false, the VSM_TYPE setting
        /// decides the folder.
        /// </summary>
        public bool converterEnable = false;
        /// <summary>
        /// Its writer is opened only in close_filestream, after all lines have been parsed.
        /// </summary>
        Common_Packetstructer.PacketInformation Summary_Info = new Common_Packetstructer.PacketInformation();


        /// <summary>
        /// Returns true only when the input file exists, its lines are read until the end or a stop
        /// request, and close_filestream succeeds. Any exception is printed to the console and
        /// gives false.
        /// </summary>
        public bool Compute_Json(string File_Name)
        {
            bool result = false;
            try
            {
                string file_path;
                if (converterEnable)
                {
                    file_path = Path.GetDirectoryName(File_Name);
                }
                else
                {
                    string recent_path = Path.GetDirectoryName(File_Name);

                    // A missing VSM_TYPE key returns null, which also counts as not OPTICAL. For
                    // input C:\logs\run1\a.json: if converterEnable is true, the folder is
                    // C:\logs\run1\CSV; if it is false and the type is not OPTICAL, it is
                    // C:\logs\CSV; if the type is OPTICAL, it is C:\logs\run1\CSV.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] != "OPTICAL")
                    {
                        file_path = Path.GetDirectoryName(recent_path);
                    }
                    else
                    {
                        file_path = recent_path;
                    }
                }
                string jsonpath = Path.Combine(file_path, "CSV");
                string filename = Path.GetFileName(File_Name);
                // Stem rules, checked in order: "data.m2m2.json" gives "data_", "x.LOG.json" gives
                // "x_", and "abc-123.json" gives "abc_". A name that matches none of them keeps
                // its extension, so "plain.json" stays "plain.json". Contains and Replace act
                // anywhere in the name, not only at its end.
                if (filename.Contains(".m2m2.json"))
                {
                    filename = filename.Replace(".m2m2.json", "_");
                }
                else if (filename.Contains(".LOG.json"))
                    filename = filename.Replace(".LOG.json", "_");
                else if (filename.Contains("-"))
                {
                    string[] fname = filename.Split(new char[] { '-' });
                    // Only the text before the first hyphen is kept.
                    filename = fname[0] + "_";
                }
                // The paths are computed first, but a missing file returns false before any folder
                // is created.
                if (!File.Exists(File_Name))
                    return false;
                using (StreamReader sr = new StreamReader(File_Name))
                {
                    // csv_reader refers to this reader only while the using block is open.
                    csv_reader = sr;

                    string line, filePath;
                    filePath = jsonpath;
                    // The parts are joined with a literal backslash, so the prefix is a
                    // Windows-style path.
                    output_csv_path = filePath + "\\" + filename;
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }

                    // isConversionStopped is checked before every read, so a stop request ends the
                    // loop early. close_filestream still runs afterwards, which closes and
                    // summarizes the partial output.
                    while (!isConversionStopped && (line = sr.ReadLine()) != null)
                    {
                        // The key is the text between the first two double quotes. For example,
                        // {"ECGAppStream": ...} splits into "{", "ECGAppStream" and the rest, so
                        // Equaler is ECGAppStream. A line with no quote splits into one piece and
                        // is skipped.
                        string[] split1 = line.Split(new char[] { '\"' });
                        if (split1.Length < 2)
                            continue;
                        string Equaler = split1[1];


                        // Header records come first in their own chain. Each key is compared by
                        // exact Equals, so a line can match at most one branch even across the
                        // separate if statements below.
                        if (Equaler.Equals("ParticipantInfo"))
                        {
                            summary_participantinfo = m_participantinst.Parse_ParticipantInfo(line);
                        }
                        else if (Equaler.Equals("PMSystemInfo"))
                        {
                            m_systeminfoinst.Parse_PMSystemInfo(line, output_csv_path);
                        }
                        else if ((Equaler.Equals("PMFirmwareVersion")) || (Equaler.Equals("PSFirmwareVersion")))
                        {
                            // The outer test is repeated here to choose between the PM and PS
                            // version parsers. Both write under the same output prefix.
                            if (Equaler.Equals("PMFirmwareVersion"))
                            {
                                m_versioninst.Parse_PMFirmwareVersion(line, output_csv_path);
                            }
                            else if (Equaler.Equals("PSFirmwareVersion"))
                            {
                                m_versioninst.Parse_PSFirmwareVersion(line, output_csv_path);
                            }
                        }
                        // This is a separate if, not part of either chain. Because the match is
                        // exact, an ADPDAppStream line still reaches only this parser.
                        if (Equaler.Equals("ADPDAppStream"))
                        {
                            m_adpdinst.Parse_ADPDAppStream(line, output_csv_path);
                        }

                        if (Equaler.Equals("ADXLAppStream"))
                        {
                            m_adxlinst.Parse_ADXLAppStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("ECGAppStream"))
                        {
                            m_ecginst.Parse_ECGAppStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("EDAAppStream"))
                        {
                            m_edainst.Parse_EDAAppStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("SyncPPGAppStream"))
                        {
                            // Exact matching keeps SyncPPGAppStream lines from reaching the
                            // PPGAppStream branch, and the other way round.
                            m_syncinst.Parse_SYNCPPGAppStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("PPGAppStream"))
                        {
                            m_ppginst.Parse_PPGAppStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("ADPStream"))
                        {
                            m_adpinst.Parse_ADPStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("PedometerStream"))
                        {
                            m_pedoinst.Parse_PEDOStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("TemperatureStream"))
                        {
                            m_tempinst.Parse_TemperatureStream(line, output_csv_path);
                        }
                        else if (Equaler.Equals("AGCAppStream"))
                        {
                            m_agcinst.Parse_AGCAppStream(line, output_csv_path);
                        }

                        else if (Equaler.Equals("ReferenceHR"))
                        {
                            m_refhrinst.Parse_ReferenceHR(line, output_csv_path);
                        }
                    }
                    // This is called inside the using block, so the input reader is still open;
                    // its return value becomes the method's result.
                    result = close_filestream();
                }
            }
            catch (Exception e)
            {
                result = false;
                Console.WriteLine("Exception in CSV Conversion = " + e);
            }
            return result;
        }

        #region  File stream for writing output CSV file

        /// <summary>
        /// Opens the summary file and writes one "label,value" row for each stream whose writer
        /// exists, then closes the writers. A non-null FileCsvWrite is used as the sign that a
        /// stream produced output. Returns true when every step completes; the first exception
        /// stops the remaining steps and returns false.
        /// </summary>
        public bool close_filestream()
        {
            try
            {
                if (Summary_Info != null)
                {
                    // The summary file is named from the same output prefix with "Summary" as its
                    // part name.
                    Summary_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Summary");
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] != "OPTICAL")
                    {
                        // The participant text is written with a leading "=", exactly as built
                        // here.
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "Participant Information", "=" + summary_participantinfo);
                    }
                    // The Slot A loss row is written when either of its two writers exists. Those
                    // writers are closed further down, after all the loss rows.
                    if ((m_adpdinst.ADPDSlotA4chInfo.FileCsvWrite != null) || (m_adpdinst.ADPDSlotASumInfo.FileCsvWrite != null))
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "ADPD Slot A packet loss", m_adpdinst.adpdSlotAPacketlost);
                    }
                    if ((m_adpdinst.ADPDSlotB4chInfo.FileCsvWrite != null) || (m_adpdinst.ADPDSlotBSumInfo.FileCsvWrite != null))
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "ADPD Slot B packet loss", m_adpdinst.adpdSlotBPacketlost);
                    }
                    if (m_adxlinst.ADXLInfo.FileCsvWrite != null)
                    {
                       // Each stream's loss row is written before that stream's writer is closed.
                       Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "ADXL packet loss", m_adxlinst.adxlPacketLost);
                       m_adxlinst.ADXLInfo.FileCsvWrite.Close();
                    }
                    if (m_ecginst.ECG_Info.FileCsvWrite != null)
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "ECG packet loss", m_ecginst.ecgPacketLost);
                        m_ecginst.ECG_Info.FileCsvWrite.Close();
                    }
                    if (m_edainst.EDA_Info.FileCsvWrite != null)
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "EDA packet loss", m_edainst.edaPacketLost);
                        m_edainst.EDA_Info.FileCsvWrite.Close();
                    }
                    if (m_syncinst.Syncppg_Info.FileCsvWrite != null)
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "SyncPPG packet loss", m_syncinst.syncPacketLost);
                        m_syncinst.Syncppg_Info.FileCsvWrite.Close();
                    }
                    if (m_ppginst.PPG_info.FileCsvWrite != null)
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "PPG packet loss", m_ppginst.ppgPacketLost);
                        // Only PPG adds extra rows: its start time, end time and duration, in
                        // addition to packet loss.
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "PPG start data and time", m_ppginst.ppgGetUTCStartDateTime);
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "PPG end data and time", m_ppginst.ppgGetUTCEndDateTime);
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "PPG duration", m_ppginst.ppgDuration);
                        m_ppginst.PPG_info.FileCsvWrite.Close();
                    }
                    if (m_pedoinst.Pedo_Info.FileCsvWrite != null)
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "Pedo  packet loss", m_pedoinst.pedoPacketLost);
                        m_pedoinst.Pedo_Info.FileCsvWrite.Close();
                    }
                    if (m_tempinst.TempInfo.FileCsvWrite != null)
                    {
                        Summary_Info.FileCsvWrite.WriteLine("{0},{1}", "Temperature packet loss", m_tempinst.tempPacketLost);
                        m_tempinst.TempInfo.FileCsvWrite.Close();
                    }
                    // From here on, the streams get no summary row. Their writers are only closed,
                    // and only when they exist.
                    if (m_adpdinst.ADPDSlotA4chInfo.FileCsvWrite != null)
                    {
                        m_adpdinst.ADPDSlotA4chInfo.FileCsvWrite.Close();
                    }
                    if (m_adpdinst.ADPDSlotB4chInfo.FileCsvWrite != null)
                    {
                        m_adpdinst.ADPDSlotB4chInfo.FileCsvWrite.Close();
                    }
                    if (m_adpdinst.ADPDSlotASumInfo.FileCsvWrite != null)
                    {
                        m_adpdinst.ADPDSlotASumInfo.FileCsvWrite.Close();
                    }
                    if (m_adpdinst.ADPDSlotBSumInfo.FileCsvWrite != null)
                    {
                        m_adpdinst.ADPDSlotBSumInfo.FileCsvWrite.Close();
                    }
                    if (m_refhrinst.RefHR_Info.FileCsvWrite != null)
                    {
                        m_refhrinst.RefHR_Info.FileCsvWrite.Close();
                    }
                    if (m_adpinst.ADPInfo.FileCsvWrite != null)
                    {
                        m_adpinst.ADPInfo.FileCsvWrite.Close();
                    }
                    if (m_versioninst.VersionInfo.FileCsvWrite != null)
                    {
                        m_versioninst.VersionInfo.FileCsvWrite.Close();
                    }
                    if (m_agcinst.AGC_Info.FileCsvWrite != null)
                    {
                        m_agcinst.AGC_Info.FileCsvWrite.Close();
                    }

                    // The summary writer is closed last, after every row has been written to it.
                    Summary_Info.FileCsvWrite.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is printed, not the stack trace, before the method returns
                // false.
                Console.WriteLine("**** Exception occurred in close_filestream ****" + ex.Message);
                return false;
            }
        }
        #endregion
    }
}

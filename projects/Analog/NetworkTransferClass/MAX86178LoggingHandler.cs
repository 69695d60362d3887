/*
 * Turns raw-data logging of the MAX86178 PPG stream on or off through the shared UART transfer
 * object's is_save_rawdata flag. Starting derives a hex session name from the clock, creates the
 * session, JSON, CSV and temp folders, and points the transfer object at the raw .m2m2 path.
 * Stopping closes the raw writer, turns the raw file into JSON, and starts the JSON-to-CSV
 * conversion on a background delegate. The conversion callback raises
 * OnLogCompletionRespPPG_Received and, unless Keep_CSVSubFiles is set, deletes the per-stream
 * MAX86178 CSV files. Paths computed at start are fields read at stop, so both calls must go to
 * one instance in that order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using M2M2toJSON;
using LogHandlerSpO2;

namespace Analog.NetworkTransferClass
{
    public class MAX86178LoggingHandler
    {
        private M2M2UARTTransferClass uarttransferclass;
        private GenerateM2M2Commands generateM2M2CommandInst;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        /// <summary>
        /// Raised from the CSV completion callback, on the conversion thread, with a one-element
        /// list holding true, before any file deletion.
        /// </summary>
        public Action<List<object>> OnLogCompletionRespPPG_Received;
        private string FolderName;
        private string FS_In_FilePath;
        /// <summary>
        /// JSON output path without the .json suffix; the CSV conversion reads it with ".json"
        /// appended.
        /// </summary>
        private string FS_Out_FilePath;
        private string fsout;
        private string date;
        private string time;
        private string current_FSfilename;
        private string LogDir;
        private string TempDir;
        /// <summary>
        /// Location under the system temp folder's VSM_LOGS subfolder; only its directory is
        /// created here.
        /// </summary>
        private string FS_In_tempFilePath;
        private string FS_In_FilePath_Cancel;
        private string logFolder;
        private bool is_conversion_started = false;

        LogConversion_Delegate d;
        IAsyncResult R;
        private System.Windows.Forms.Timer logTimer = new System.Windows.Forms.Timer();

        public MAX86178LoggingHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
            generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
        }
        /// <summary>
        /// Returns true in every case, including after a caught exception, so the result does not
        /// report success.
        /// </summary>
        public bool OnPPGLogging()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
            try
            {
                if (!uarttransferclass.is_save_rawdata)
                {
                    InitiatePPGLog();
                    uarttransferclass.is_save_rawdata = true;
                }
                else if (uarttransferclass.is_save_rawdata)
                {
                    // csv_Adpd is invoked both before and after stopping, and each time only if a
                    // handler is attached.
                    if (uarttransferclass.csv_Adpd != null)
                    {
                        uarttransferclass.csv_Adpd.Invoke();
                    }
                    No_ps_stoplogging();
                    if (!uarttransferclass.is_LogPPGEnable_Stop)
                    {
                        uarttransferclass.LogLocal.IsPPG = false;
                    }
                    current_FSfilename = "";
                    // Cleared so the next session starts with the stop flag unset.
                    uarttransferclass.is_LogPPGEnable_Stop = false;
                    if (uarttransferclass.csv_Adpd != null)
                    {
                        uarttransferclass.csv_Adpd.Invoke();
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception " + exp);

            }
            return true;

        }
        private void InitiatePPGLog()
        {
            try
            {
                
                uarttransferclass.adpd_logStatus = "Logging Started...";
                string time = null;
                string date = null;
                string fileDate = null;
                string fileMonth = null;
                // Builds the same eight-hex-digit name: 09:05:00 on 25 December gives month "C",
                // day "19" and time 90500 = 0x16184, so the name is "C1916184.m2m2".
                DateTime currentDateAndTime = DateTime.Now;
                string MonthDate = currentDateAndTime.ToString("MMdd");
                fileDate = MonthDate.Substring(2, 2);
                fileMonth = MonthDate.Substring(0, 2);
                uarttransferclass.Get_DateTime();
                short uploadyear = Convert.ToInt16(fileMonth);
                short uploadmonth = Convert.ToInt16(fileDate);
                Int64 sessiontime = Convert.ToInt64(currentDateAndTime.ToString("HHmmss"));
                string s_sessiontime = sessiontime.ToString("X").PadLeft(5, '0');
                s_sessiontime = uploadyear.ToString("X") + uploadmonth.ToString("X2") + s_sessiontime;
                s_sessiontime = System.IO.Path.ChangeExtension(s_sessiontime, ".m2m2");
                current_FSfilename = s_sessiontime;
                TempDir = Path.GetTempPath();
                LogDir = uarttransferclass.LogDir;
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                // Decoding that name: "16184" is 90500, padded to "090500" and cut to "0905",
                // which gives "09-05". Without the six-digit pad, "9050" would be parsed as HHmm
                // and fail for hours before 10.
                time = current_FSfilename.Substring(3, 5);
                Console.WriteLine("time: " + time);
                Int32 timeInDecimal = Convert.ToInt32(time, 16);
                time = timeInDecimal.ToString().PadLeft(6, '0');
                time = time.Substring(0, 4);
                DateTime filetime = DateTime.ParseExact(time, "HHmm", CultureInfo.InstalledUICulture);
                string log_time = filetime.ToString("HH-mm");
                // "C" becomes 12 and "19" becomes 25, so MMdd "1225" parses to 25 December of the
                // current year.
                string fileDate1 = Convert.ToInt32(current_FSfilename.Substring(0, 1), 16).ToString().PadLeft(2, '0');
                fileMonth = current_FSfilename.Substring(1, 2);
                fileMonth = Convert.ToInt32(fileMonth, 16).ToString().PadLeft(2, '0');
                fileMonth = fileDate1 + fileMonth;
                DateTime filedate = DateTime.ParseExact(fileMonth, "MMdd", CultureInfo.InstalledUICulture);
                string log_date = filedate.ToString("yyyy-MM-dd");
                FolderName = log_date + "_" + log_time + "_" + current_FSfilename.Replace(".m2m2", "");
                System.Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                // GetTempPath ends with a directory separator, so plain concatenation places the
                // file in the temp folder's VSM_LOGS subfolder.
                FS_In_tempFilePath = TempDir + "VSM_LOGS\\" + current_FSfilename;
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\JSON\\" + current_FSfilename;
                fsout = LogDir + "\\" + FolderName + "\\CSV\\";
                FS_In_FilePath_Cancel = FS_In_FilePath;

                // All three directories are created before saving is switched on; CreateDirectory
                // does nothing for a directory that already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_tempFilePath));
                // Writes the session path and flags into the shared transfer object;
                // No_ps_stoplogging later reads save_rawdata_path back from it.
                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsPPG = true;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }
        public void No_ps_stoplogging()
        {
            is_conversion_started = false;
            // Created outside the try, so a constructor failure reaches OnPPGLogging, whose own
            // catch logs it.
            M2M2toJSON.csv_writerClass CSV_Instance = new M2M2toJSON.csv_writerClass();
            try
            {

                uarttransferclass.is_save_rawdata = false;
                // Sets the serializer to SENSORADPD_APPLICATION, not the PPG type that
                // OnPPGLogging set on entry. Clearing is_save_rawdata first means only the
                // writer's existence decides whether the raw file is closed and parsed.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                uarttransferclass.LogLocal.IsPPG = false;
                uarttransferclass.is_LogPPGEnable_Stop = true;
                if (!uarttransferclass.is_save_rawdata && uarttransferclass.rawdataFileWriter != null)
                {
                    // The writer is closed before parsing, so ParseM2M2LogFile reads a flushed raw
                    // file and writes JSON to FS_Out_FilePath.
                    uarttransferclass.rawdataFileWriter.Close();
                    uarttransferclass.rawdataFileWriter = null;
                    uarttransferclass.jsonLogSpO2.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                }
                d = new LogConversion_Delegate(CSV_Instance.Compute_Json);
                string inFile = FS_Out_FilePath + ".json";
                // Compute_Json runs on a pool thread on FS_Out_FilePath + ".json"; this method
                // returns at once and CSVconversionCompleted runs when the conversion ends.
                R = d.BeginInvoke(inFile, new AsyncCallback(CSVconversionCompleted), null);
            }

            catch (Exception exception)
            {
                System.Console.WriteLine(exception.Message);
            }
        }
        public delegate bool LogConversion_Delegate(string filename);
        /// <summary>
        /// Runs on the conversion thread; the Compute_Json return value is not read here.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string Combine_file = "MAX86178AppStream_Stream";
            try
            {
                List<object> obj_status = new List<object>();
                obj_status.Add(true);
                OnLogCompletionRespPPG_Received?.Invoke(obj_status);

                // GetFiles throws if the CSV folder is missing, and the catch below only logs it
                // after listeners were already notified.
                string[] filenames = System.IO.Directory.GetFiles(fsout);

                // Deletes only files whose path contains MAX86178AppStream_Stream, compared
                // case-insensitively through ToUpper; other CSV files stay. A failing delete ends
                // the loop through the catch, so later matches remain.
                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    foreach (string file_path in filenames)
                    {
                        if (file_path != null)
                        {
                            if (file_path.ToUpper().Contains(Combine_file.ToUpper()))
                            {
                                File.Delete(file_path);
                            }
                        }
                        else
                        {
                            Console.WriteLine("files not available to delete");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("file deletion problem: {0}", ex);
            }

        }
        private delegate void SetTextCallback(string text);
    }
}

/*
 * Runs a PPG raw-data log as a toggle on a shared UART transfer object. The first call names a
 * session from the clock, builds its folder tree and sets the raw-data save path. The next call
 * closes the raw writer, parses the m2m2 log to JSON, then converts the JSON to CSV on a pool
 * thread. When that conversion finishes, subscribers are told and unwanted CSV files are pruned.
 * The paths set when logging starts are read by the stop and completion code, so a stop must
 * follow a start on the same instance.
 */
using Analog.NetworkTransferClass;
using M2M2toJSON;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Analog.NetworkTransferClass
{
    public class PPGLoggingHandler
    {
        /// <summary>
        /// Shared transfer object whose flags (is_save_rawdata, is_LogPPGEnable_Stop,
        /// LogLocal.IsPPG) decide the toggle direction and carry state between calls.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass;
        GenerateM2M2Commands generateM2M2CommandInst;
        /// <summary>
        /// Singleton serializer; its ApplicationType is switched to PPG on each toggle and back to
        /// the ADPD sensor type on stop.
        /// </summary>
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        #region Variables
        String FolderName = null;
        String FS_In_FilePath = null;
        String FS_Out_FilePath = null;
        String fsout = null;
        String date = null;
        String time = null;
        String current_FSfilename = null;
        String LogDir = null;
        String TempDir = null;
        String FS_In_tempFilePath = null;
        String FS_In_FilePath_Cancel = null;
        String logFolder = null;
        #endregion
        bool is_conversion_started = false;
        LogConversion_Delegate d = null;
        IAsyncResult R = null;
        /// <summary>
        /// Signature matches csv_writerClass.Compute_Json, so that method can be run asynchronously
        /// through BeginInvoke.
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);
        System.Windows.Forms.Timer logTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Raised from the CSV completion callback with a list holding only true, on the pool
        /// thread rather than the UI thread.
        /// </summary>
        public Action<List<Object>> OnLogCompletionRespPPG_Received;

        public PPGLoggingHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
            generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
        }
        /// <summary>
        /// Chooses start or stop from is_save_rawdata alone; csv_Adpd, when set, is invoked both
        /// before and after the stop sequence.
        /// </summary>
        public void OnPPGLogging()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
            try
            {
                if (!uarttransferclass.is_save_rawdata)
                {
                    InitiatePPGLog();
                    // Set again here so that, even if InitiatePPGLog fails inside its own catch,
                    // the next call takes the stop branch.
                    uarttransferclass.is_save_rawdata = true;
                }
                else if (uarttransferclass.is_save_rawdata)
                {
                    if (uarttransferclass.csv_Adpd != null)
                        uarttransferclass.csv_Adpd();


                    No_ps_stoplogging();
                    if (!uarttransferclass.is_LogPPGEnable_Stop)
                    {
                        uarttransferclass.LogLocal.IsPPG = false;
                    }
                    // Clearing the name and the stop flag leaves the next toggle starting from a
                    // clean state.
                    current_FSfilename = "";
                    uarttransferclass.is_LogPPGEnable_Stop = false;
                    if (uarttransferclass.csv_Adpd != null)
                        uarttransferclass.csv_Adpd();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception " + e);
            }
        }
        private void InitiatePPGLog()
        {

            try
            {
                uarttransferclass.adpd_logStatus = "Logging Started...";
                DateTime currentDate = DateTime.Now;
                string dateString = currentDate.ToString("MMdd");
                string timeString = currentDate.ToString("HHmm");
                string ss = currentDate.ToString("ss");
                // The seconds are cut to their tens digit (47 becomes 4) and appended, so at
                // 14:35:47 timeString is "14354".
                int secs = Convert.ToInt16(ss);
                secs = secs / 10;
                timeString += secs.ToString();
                uarttransferclass.Get_DateTime();
                long tempStr = Convert.ToInt64(timeString);
                // 14354 is hex 3812; the largest possible value, 23595, is 5C2B, so four hex
                // digits always suffice, and the padding covers small early-morning values.
                string time_hex_string = tempStr.ToString("X").PadLeft(4, '0');
                time_hex_string = dateString + time_hex_string;
                // On 03/09 this gives "03093812.m2m2", which is eight characters of date and hex
                // time before the extension.
                time_hex_string = Path.ChangeExtension(time_hex_string, ".m2m2");
                current_FSfilename = time_hex_string;
                TempDir = Path.GetTempPath();
                LogDir = uarttransferclass.LogDir;
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                // The name is decoded back: "3812" gives 14354, padded to five digits, parsed as
                // 14:35:04, then written as 12-hour hhmmtt.
                time = current_FSfilename.Substring(4, 4);  // To Get hex value of time
                Console.WriteLine("time: " + time);
                int dec_val = Convert.ToInt32(time, 16);
                time = dec_val.ToString().PadLeft(5, '0');
                DateTime value1 = DateTime.ParseExact(time, "HHmms", CultureInfo.InstalledUICulture);
                string strTime = value1.ToString("hhmmtt"); // To Get time in hhmmtt format
                date = current_FSfilename.Substring(0, 4);    // To Get date in MMdd format
                // ParseExact with no year takes the current year, so yyMMdd uses the year from the
                // clock.
                DateTime value = System.DateTime.ParseExact(date, "MMdd", CultureInfo.InstalledUICulture);
                string strDate = value.ToString("yyMMdd");    // To Get date in yyMMdd format
                // The example gives a folder like "yyMMdd_0235PM_03093812"; the AM/PM text comes
                // from the installed UI culture.
                FolderName = strDate + "_" + strTime + "_" + current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                // A VSM_LOGS folder under the system temp path; only its directory is created
                // here.
                FS_In_tempFilePath = TempDir + @"VSM_LOGS\" + current_FSfilename;
                FS_In_FilePath = LogDir + @"\" + FolderName + @"\" + current_FSfilename;
                logFolder = LogDir + @"\" + FolderName;
                FS_Out_FilePath = LogDir + @"\" + FolderName + @"\JSON\" + current_FSfilename;
                fsout = LogDir + @"\" + FolderName + @"\CSV\";
                FS_In_FilePath_Cancel = FS_In_FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_tempFilePath));
                // The stop code later parses this path as the m2m2 input.
                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsPPG = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Flags are cleared first, so is_save_rawdata is already false when the writer check below
        /// runs.
        /// </summary>
        public void No_ps_stoplogging()
        {
            is_conversion_started = false;
            M2M2toJSON.csv_writerClass csvWriter = null;

            try
            {
                uarttransferclass.is_save_rawdata = false;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                uarttransferclass.LogLocal.IsPPG = false;
                uarttransferclass.is_LogPPGEnable_Stop = true;

                if (!uarttransferclass.is_save_rawdata)
                {
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        // Writes JSON based on FS_Out_FilePath; the CSV step then reads that path
                        // with ".json" appended.
                        uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);

                    }
                }
                csvWriter = new M2M2toJSON.csv_writerClass();
                d = new PPGLoggingHandler.LogConversion_Delegate(csvWriter.Compute_Json);
                string pathOfInputFile = FS_Out_FilePath + ".json";
                // Runs Compute_Json on a thread pool thread, and CSVconversionCompleted runs on
                // that thread once it returns.
                R = d.BeginInvoke(pathOfInputFile, new AsyncCallback(CSVconversionCompleted), null);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Notifies listeners before pruning, so they may see the CSV folder before files are
        /// deleted.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string[] keepSubFiles = { "Combine", "Summary", "PPGAppStream", "SyncPPGAppStream", "MathOperation" };
            try
            {
                List<Object> obj = new List<Object>();
                obj.Add(true);
                OnLogCompletionRespPPG_Received?.Invoke(obj);
                // Lists only files directly in the CSV folder, not its subfolders; a missing
                // folder throws and reaches the catch below.
                string[] getOriginalFiles = Directory.GetFiles(fsout);

                // With Keep_CSVSubFiles set, every generated CSV file is left in place.
                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    foreach (string f in getOriginalFiles)
                    {
                        if (f != null)
                        {
                            // Every keep name is tested. The match ignores case and looks at the full
                            // path, so a name in the folder path can also keep a file.
                            if (!(f.ToUpper().Contains(keepSubFiles[0].ToUpper()) ||
                                    f.ToUpper().Contains(keepSubFiles[1].ToUpper()) ||
                                    f.ToUpper().Contains(keepSubFiles[2].ToUpper()) ||
                                    f.ToUpper().Contains(keepSubFiles[3].ToUpper()) ||
                                    f.ToUpper().Contains(keepSubFiles[4].ToUpper())
                                    ))
                            {
                                File.Delete(f);
                            }
                        }
                        else
                            Console.WriteLine("files not available to delete");
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("file deletion problem", e);
            }
        }
    }

}

/*
 * Switches ADXL logging on and off through the shared M2M2UARTTransferClass, using the AD7156
 * handler's scheme with ADXL flags. A start derives a time-coded name, builds the log, JSON and
 * CSV folder paths and sets save_rawdata_path. A stop closes the raw writer, parses the raw file
 * to JSON and starts Compute_Json asynchronously, with the transfer class's csv_Adpd action called
 * before and after it. CSVconversionCompleted reports completion and then, unless Keep_CSVSubFiles
 * is set, deletes every CSV file whose path mentions none of Combine, Summary or ADXLAppStream.
 */
using M2M2toJSON;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using Newtonsoft.Json;
using System.Windows;

namespace Analog.NetworkTransferClass
{
    public class ADXLLoggingHandler
    {
        #region "Logging_CommonModule"
        private M2M2UARTTransferClass uarttransferclass;
        private GenerateM2M2Commands generateM2M2CommandInst;
        /// <summary>
        /// Raised from the callback thread with a one-item list that holds true.
        /// </summary>
        public Action<List<object>> OnLogCompletionRespADXL_Received;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private bool _IsSnackBarActive = false;
        private string FolderName = null;
        private string FS_In_FilePath = null;
        private string FS_Out_FilePath = null;
        /// <summary>
        /// CSV folder of the current log; CSVconversionCompleted lists and prunes the files in it.
        /// </summary>
        private string fsout = null;
        private string date = null;
        private string time = null;
        private string current_FSfilename = null;
        private string LogDir = null;
        private string TempDir = null;
        private string FS_In_tempFilePath = null;
        private string FS_In_FilePath_Cancel = null;
        private string logFolder = null;
        private bool is_conversion_started = false;
        IAsyncResult R = null;
        private LogConversion_Delegate d = null;

        /// <summary>
        /// To invoke callback method for log conversion completion after EOL
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);

        private delegate void SetTextCallback(string text);

        public ADXLLoggingHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
            generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
        }

        /// <summary>
        /// Toggles on is_save_rawdata: false starts a log, true stops it. Exceptions are only
        /// written to the console.
        /// </summary>
        public void OnAdxlLogging()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
            try
            {
                if (!uarttransferclass.is_save_rawdata)
                {
                    AdxlLogCheck();
                    // AdxlLogCheck logs its own failures and does not rethrow them, so this flag
                    // is set even when the folders were not created.
                    uarttransferclass.is_save_rawdata = true;
                }
                else if (uarttransferclass.is_save_rawdata)
                {

                    // csv_Adpd is optional and, when set, is invoked both before and after
                    // stoplogging.
                    if (uarttransferclass.csv_Adpd != null)
                    {
                        uarttransferclass.csv_Adpd();
                    }
                    stoplogging();

                    // stoplogging sets is_LogADXLEnable_Stop to true before its file work, so this
                    // branch is skipped after any stop that got that far; the flag is then reset
                    // to false for the next stop.
                    if (!uarttransferclass.is_LogADXLEnable_Stop)
                    {
                        uarttransferclass.LogLocal.IsADXL = false;
                    }
                    current_FSfilename = "";
                    uarttransferclass.is_LogADXLEnable_Stop = false;
                    if (uarttransferclass.csv_Adpd != null)
                    {
                        uarttransferclass.csv_Adpd();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnAdpdLogging : " + ex.Message);
            }
        }
        /// <summary>
        /// Uses the same name scheme as the other handlers. At 14:35:47 on 7 March the name is
        /// 03073812.m2m2 (0307, then 14354 in hex), and the folder is yyMMdd_0235PM_03073812 with
        /// JSON and CSV subfolders.
        /// </summary>
        private void AdxlLogCheck()
        {
            try
            {
                // The status text is set before anything can fail, so it reads as started even
                // when the setup below throws.
                uarttransferclass.adpd_logStatus = "Logging Started...";
                DateTime now = DateTime.Now;
                string month = now.ToString("MMdd");
                string fS = now.ToString("HHmm");
                String strMins = now.ToString("ss");
                int minutes = Convert.ToInt16(strMins);
                minutes /= 10;
                fS = fS + minutes;
                uarttransferclass.Get_DateTime();
                long d = Convert.ToInt64(fS);
                String nFileName = d.ToString("X").PadLeft(4, '0');
                nFileName = month + nFileName;
                nFileName = Path.ChangeExtension(nFileName, ".m2m2");
                current_FSfilename = nFileName;
                TempDir = Path.GetTempPath();
                LogDir = uarttransferclass.LogDir;
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                // Decodes the four hex digits back to HHmm plus tens of seconds, padded to five
                // digits, so 0035 becomes 00053 rather than 53.
                time = current_FSfilename.Substring(4, 4);  // Since in filename HHmm is stored in hex//
                Console.WriteLine("time: " + time);
                Int32 value = Convert.ToInt32(time, 16);            // Convert hex to In32//
                time = value.ToString().PadLeft(5, '0');
                // The seconds come from a single digit, so dt is used for hour and minute only;
                // hhmmtt gives a 12-hour time with the culture's AM/PM designator.
                DateTime dt = DateTime.ParseExact(time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                String convertedTime = dt.ToString("hhmmtt");  // convert time from hh:mm:s24 tt to hh:mm:s12 tt //
                month = current_FSfilename.Substring(0, 4);
                DateTime dtDate = DateTime.ParseExact(month, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                String convertedDate = dtDate.ToString("yyMMdd");

                FolderName = convertedDate + "_" + convertedTime + "_" + current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\" + "JSON" + "\\" + current_FSfilename;
                Console.WriteLine("FS_In_FilePath-----------------" + FS_In_FilePath);
                Console.WriteLine("FS_Out_FilePath-----------------" + FS_Out_FilePath);

                fsout = LogDir + "\\" + FolderName + "\\" + "CSV" + "\\";
                FS_In_FilePath_Cancel = FS_In_FilePath;

                // CreateDirectory also makes missing parents, so the JSON folder call creates the
                // log folder as well.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));

                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsADXL = true;
            }
            catch (Exception ex)
            {
                // Not rethrown, so OnAdxlLogging carries on as if the setup had succeeded.
                Console.WriteLine("Exception in AdpdLogCheck : " + ex.Message);
            }
        }

        /// <summary>
        /// start log conversion after stopping log
        /// </summary>
        public void stoplogging()
        {
            is_conversion_started = false;
            M2M2toJSON.csv_writerClass csv_class_inst = null;
            try
            {
                // Clearing is_save_rawdata first makes the check below pass. ParseM2M2LogFile runs
                // only when a writer was open, and only after that writer is closed.
                uarttransferclass.is_save_rawdata = false;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;

                uarttransferclass.LogLocal.IsADXL = false;
                // Tells OnAdxlLogging that the stop got past this point.
                uarttransferclass.is_LogADXLEnable_Stop = true;
                if (!uarttransferclass.is_save_rawdata)
                {
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                    }
                }
                // The conversion runs through BeginInvoke, so this method returns before any CSV
                // output is written; completion lands in CSVconversionCompleted.
                csv_class_inst = new M2M2toJSON.csv_writerClass();
                d = new LogConversion_Delegate(csv_class_inst.Compute_Json);
                String strFsOut = FS_Out_FilePath + ".json";
                R = d.BeginInvoke(strFsOut, new AsyncCallback(CSVconversionCompleted), null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in stoplogging : " + ex.Message);
            }
        }

        /// <summary>
        /// Does not end the asynchronous call, so Compute_Json's return value and any exception
        /// from it are not seen here.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string headerfilename = "Combine";
            string headerfilenameCombined = "Summary";
            string headerfilenameADXLStreaming = "ADXLAppStream";
            string headerfilenameMathOperation = "MathOperation";
            try
            {
                List<object> list = new List<object>();
                // Listeners are told before the pruning below runs, so the sub-files may still be
                // present when they react.
                list.Add(true);
                OnLogCompletionRespADXL_Received?.Invoke
                    (list);


                // GetFiles throws if the CSV folder is missing, and the outer catch logs that. It
                // returns full paths, so the case-insensitive tests below match anywhere in the
                // path, including folder names.
                var allfiles = System.IO.Directory.GetFiles(fsout);
                // With Keep_CSVSubFiles false, each file whose path holds none of Combine, Summary
                // or ADXLAppStream is deleted; Combined_x.csv would stay, and Adxl_x.csv would go.
                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    foreach (string filename in allfiles)
                    {
                        if (filename != null)
                        {
                            if ((!(filename.ToUpper().Contains(headerfilename.ToUpper()))) &&
                            (!(filename.ToUpper().Contains(headerfilenameCombined.ToUpper()))) &&
                            (!(filename.ToUpper().Contains(headerfilenameADXLStreaming.ToUpper()))))
                            {
                                System.IO.File.Delete(filename);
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
                Console.WriteLine("Exception in CSVconversionCompleted API : " + ex.Message);
            }
        }
        #endregion
    }
}

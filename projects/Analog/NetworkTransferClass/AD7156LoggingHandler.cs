/*
 * Switches AD7156 logging on and off for the shared M2M2UARTTransferClass. The first call to
 * OnAd7156Logging derives a time-coded file name, creates the log folder tree under LogDir and
 * points save_rawdata_path at the raw file; the next call stops logging. Stopping closes the raw
 * writer and has jsonLog turn the raw file into JSON. It then runs csv_writerClass.Compute_Json
 * through BeginInvoke, and CSVconversionCompleted ends that call and passes its bool result to
 * OnLogCompletionRespAD7156_Received. The path fields set at start are read again at stop, so a
 * stop works on the paths of the latest start.
 */
using M2M2toJSON;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Globalization;
using Newtonsoft.Json;
using System.Windows;

namespace Analog.NetworkTransferClass
{
    public class AD7156LoggingHandler
    {
        #region "Logging_CommonModule"
        private M2M2UARTTransferClass uarttransferclass;
        private GenerateM2M2Commands generateM2M2CommandInst;
        /// <summary>
        /// Raised from the asynchronous callback thread with a one-item list saying whether
        /// Compute_Json succeeded; an exception inside it also reports false.
        /// </summary>
        public Action<List<object>> OnLogCompletionRespAD7156_Received;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private bool _IsSnackBarActive = false;
        private string FolderName = null;
        /// <summary>
        /// Raw log path, LogDir\Folder\name.m2m2, also handed to the transfer class as
        /// save_rawdata_path.
        /// </summary>
        private string FS_In_FilePath = null;
        /// <summary>
        /// Base of the JSON output, LogDir\Folder\JSON\name.m2m2; stoplogging appends ".json" to it
        /// to form the conversion input.
        /// </summary>
        private string FS_Out_FilePath = null;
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
        /// <summary>
        /// Delegate of the conversion in flight; CSVconversionCompleted ends the call through this
        /// field, so it must hold the delegate started by the latest stoplogging.
        /// </summary>
        private LogConversion_Delegate d = null;

        /// <summary>
        /// To invoke callback method for log conversion completion after EOL
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);

        private delegate void SetTextCallback(string text);

        public AD7156LoggingHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
            generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
        }

        /// <summary>
        /// Toggles on is_save_rawdata: false starts a log, true stops it and clears the file name.
        /// Exceptions from either branch are written to the console and not passed on.
        /// </summary>
        public void OnAd7156Logging()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION;
            try
            {
                if (!uarttransferclass.is_save_rawdata)
                {
                    Ad7156LogCheck();
                    // Ad7156LogCheck already sets this flag and rethrows when it fails.
                    // Setting it here too is reached only when the folder setup succeeded.
                    uarttransferclass.is_save_rawdata = true;
                }
                else
                {
                    stoplogging();
                    current_FSfilename = "";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnAd7156Logging : " + ex.Message);
            }
        }
        /// <summary>
        /// Builds the file name from the clock. At 14:35:47 on 7 March, MMdd is 0307, and HHmm
        /// followed by seconds/10 gives 14354, which is 3812 in hex, so the name is 03073812.m2m2.
        /// Hex keeps the time part to four digits, since the largest value, 23595, is 5C2B.
        /// </summary>
        private void Ad7156LogCheck()
        {
            try
            {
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
                time = current_FSfilename.Substring(4, 4);  // Since in filename HHmm is stored in hex//
                Console.WriteLine("time: " + time);
                // Reverses the encoding, and the padding to five digits keeps leading zeros: at
                // 00:05:30 the value 00053 was stored as hex 0035, which comes back as 53 and is
                // padded to 00053.
                Int32 value = Convert.ToInt32(time, 16);            // Convert hex to In32//
                time = value.ToString().PadLeft(5, '0');
                // HHmms reads 14354 as 14:35:04 because the last digit is only tens of seconds, so
                // dt is used for its hour and minute; hhmmtt then gives 0235 with the culture's PM
                // designator.
                DateTime dt = DateTime.ParseExact(time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                String convertedTime = dt.ToString("hhmmtt");  // convert time from hh:mm:s24 tt to hh:mm:s12 tt //
                month = current_FSfilename.Substring(0, 4);
                // MMdd carries no year, so the parser supplies it and yyMMdd puts that year in
                // front of the month and day.
                DateTime dtDate = DateTime.ParseExact(month, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                String convertedDate = dtDate.ToString("yyMMdd");

                // Joins date, 12-hour time and file stem, e.g. yyMMdd_0235PM_03073812.
                FolderName = convertedDate + "_" + convertedTime + "_" + current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\" + "JSON" + "\\" + current_FSfilename;
                Console.WriteLine("FS_In_FilePath-----------------" + FS_In_FilePath);
                Console.WriteLine("FS_Out_FilePath-----------------" + FS_Out_FilePath);
                fsout = LogDir + "\\" + FolderName + "\\" + "CSV" + "\\";
                FS_In_FilePath_Cancel = FS_In_FilePath;

                // CreateDirectory makes every missing parent, so creating the JSON folder also
                // makes the log folder; the second call finds it already present.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));

                // These assignments come last, so a throw above leaves the transfer class paths
                // and flags as they were.
                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsAD7156 = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AdpdLogCheck : " + ex.Message);
                // Rethrows so that OnAd7156Logging skips its own flag update and logs the failure.
                throw;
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
                // only when a writer was open, and only after that writer has been closed.
                uarttransferclass.is_save_rawdata = false;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION;

                uarttransferclass.LogLocal.IsAD7156 = false;
                if (!uarttransferclass.is_save_rawdata)
                {
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                    }
                }
                // Compute_Json runs through BeginInvoke, so this method returns at once and the
                // result arrives in CSVconversionCompleted. If anything above throws, the failure
                // is only logged and no completion event follows.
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
        /// Runs on the thread that finished the asynchronous call, not on the thread that called
        /// stoplogging.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            try
            {
                List<object> list = new List<object>();
                bool converted = false;
                try
                {
                    // EndInvoke returns Compute_Json's bool or rethrows its exception; in that
                    // case converted stays false, so listeners still get one answer.
                    converted = d.EndInvoke(R);
                }
                catch (Exception convEx)
                {
                    Console.WriteLine("Exception in CSV conversion : " + convEx.Message);
                }
                list.Add(converted);
                // Waits half a second before telling listeners the outcome of the CSV output.
                Thread.Sleep(500);
                // Raised on this callback thread, so listeners that touch WPF controls need to
                // dispatch to the UI thread.
                OnLogCompletionRespAD7156_Received?.Invoke
                    (list);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CSVconversionCompleted API : " + ex.Message);
            }
        }

        #endregion
    }
}

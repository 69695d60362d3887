/*
 * Switches ADPD logging on and off through the shared M2M2UARTTransferClass from a single toggle
 * method. A start builds a time-coded file name and folder tree under LogDir and points
 * save_rawdata_path at the raw file. A stop closes the writer, parses the raw file to JSON every
 * time, calls the optional csv_Adpd action and starts Compute_Json asynchronously. The delegate
 * travels as the call's AsyncState; CSVconversionCompleted reports the bool result, then prunes
 * CSV sub-files unless Keep_CSVSubFiles is set. OnAdpdLogging has no catch, so failures during
 * start or stop reach its caller.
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
    public class LoggingHandler
    {
        #region "Streaming_CommonModule"
        private M2M2UARTTransferClass uarttransferclass;
        private GenerateM2M2Commands generateM2M2CommandInst;
        /// <summary>
        /// Raised from the callback thread with a one-item list holding Compute_Json's result,
        /// which is false when it threw.
        /// </summary>
        public Action<List<object>> OnLogCompletionRespADPD1080_Received;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private bool _IsSnackBarActive = false;
        private string FolderName = null;
        private string FS_In_FilePath = null;
        private string FS_Out_FilePath = null;
        /// <summary>
        /// CSV folder of the current log, listed and pruned after conversion.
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

        public LoggingHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
            generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
        }

        /// <summary>
        /// Toggles on is_save_rawdata: false starts a log, true stops it. Nothing is caught here,
        /// so a failure in folder creation or parsing propagates and leaves the flags as far as
        /// they were set.
        /// </summary>
        public void OnAdpdLogging()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            if (!uarttransferclass.is_save_rawdata)
            {
                uarttransferclass.adpd_logStatus = "Logging Started...";
                // At 14:35:47 on 7 March, MMdd is 0307 and HHmm plus seconds/10 gives 14354, which
                // is 3812 in hex, so the name is 03073812.m2m2. The largest time, 23595, is 5C2B,
                // which is still four hex digits.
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
                // To convert byte to system readable time//
                
                time = current_FSfilename.Substring(4, 4);  // Since in filename HHmm is stored in hex//
                Console.WriteLine("time: " + time);
                // Back to decimal, padded to five digits so early times keep their leading zeros:
                // 0035 becomes 00053.
                Int32 value = Convert.ToInt32(time, 16);            // Convert hex to In32//
                time = value.ToString().PadLeft(5, '0');
                // HHmms reads 14354 as 14:35:04, where the last digit is tens of seconds; hhmmtt
                // then gives 0235 with the culture's PM designator.
                DateTime dt = DateTime.ParseExact(time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                String convertedTime = dt.ToString("hhmmtt");  // convert time from hh:mm:s24 tt to hh:mm:s12 tt //
                month = current_FSfilename.Substring(0, 4);
                // MMdd has no year, so the parser fills it in and yyMMdd puts that year in front.
                DateTime dtDate = DateTime.ParseExact(month, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                String convertedDate = dtDate.ToString("yyMMdd");

                FolderName = convertedDate + "_" + convertedTime + "_" + current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\" + "JSON" + "\\" + current_FSfilename;
                Console.WriteLine("FS_In_FilePath-----------------" + FS_In_FilePath);
                Console.WriteLine("FS_Out_FilePath-----------------" + FS_Out_FilePath);

                fsout = LogDir + "\\" + FolderName + "\\" +"CSV"+"\\";
                FS_In_FilePath_Cancel = FS_In_FilePath;

                // CreateDirectory creates missing parents, so the JSON call alone also makes the
                // log folder.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));

                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                // These assignments come last, so a throw above leaves is_save_rawdata false.
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsADPD = true;
            }
            else if (uarttransferclass.is_save_rawdata)
            {
                M2M2toJSON.csv_writerClass csv_class_inst = null;
                uarttransferclass.is_save_rawdata = false;
                uarttransferclass.LogLocal.IsADPD = false;
                // LogStopLocal.IsADPD is raised for the span of this stop and lowered again at the
                // end of the branch.
                uarttransferclass.LogStopLocal.IsADPD = true;
                if (uarttransferclass.rawdataFileWriter != null)
                {
                    uarttransferclass.rawdataFileWriter.Close();
                    uarttransferclass.rawdataFileWriter = null;
                }
                // Runs even when no writer was open, parsing the file named by save_rawdata_path
                // into FS_Out_FilePath.
                uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);

                if (uarttransferclass.csv_Adpd != null)
                {
                    uarttransferclass.csv_Adpd();
                }
                {
                    csv_class_inst = new M2M2toJSON.csv_writerClass();
                    d = new LogConversion_Delegate(csv_class_inst.Compute_Json);
                    String strFsOut = FS_Out_FilePath + ".json";
                    // The delegate is passed as AsyncState, so the callback ends the call it
                    // belongs to without reading the d field.
                    R = d.BeginInvoke(strFsOut, new AsyncCallback(CSVconversionCompleted), d);
                }
                // Runs right after BeginInvoke, without waiting for the conversion; the callback
                // needs only fsout, which keeps its value until the next start.
                current_FSfilename = "";
                uarttransferclass.LogStopLocal.IsADPD = false;
            }
        }                

        /// <summary>
        /// Runs on the thread that completed the asynchronous call.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string headerfilename = "Combine";
            string headerfilenameCombined = "Summary";
            string headerfilenameADXLStreaming = "ADXLAppStream";
            string headerfilenameMathOperation = "MathOperation";
            try
            {
                bool converted = false;
                try
                {
                    // EndInvoke returns Compute_Json's bool or rethrows its exception; on an
                    // exception, converted stays false.
                    converted = ((LogConversion_Delegate)R.AsyncState).EndInvoke(R);
                }
                catch (Exception convEx)
                {
                    Console.WriteLine("Exception in CSV conversion : " + convEx.Message);
                }
                List<object> list = new List<object>();
                list.Add(converted);
                // Listeners are told before the pruning below, so the CSV sub-files may still
                // exist when they react.
                OnLogCompletionRespADPD1080_Received?.Invoke
                    (list);


                // GetFiles throws when the CSV folder is missing, and the outer catch logs that.
                // It returns full paths, so the case-insensitive tests below look at the whole
                // path.
                var allfiles = System.IO.Directory.GetFiles(fsout);
                // Unless Keep_CSVSubFiles is set, each file whose path contains none of Combine,
                // Summary or ADXLAppStream is deleted.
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

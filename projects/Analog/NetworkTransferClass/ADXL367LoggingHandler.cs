/*
 * Turns raw-data logging of the ADXL accelerometer stream on or off through the shared UART
 * transfer object. Whether a call starts or stops depends on that object's is_save_rawdata flag,
 * not on state in this class. Starting builds a time-stamped session folder and points the
 * transfer object at a raw .m2m2 file inside it. Stopping closes the raw writer, turns the raw
 * file into JSON, then runs the JSON-to-CSV conversion on a background delegate whose callback
 * raises OnLogCompletionRespADXL_Received. The path fields set at start are read at stop, so both
 * calls must go to the same instance in that order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using M2M2toJSON;

namespace Analog.NetworkTransferClass
{
    public class ADXL367LoggingHandler
    {
        private M2M2UARTTransferClass uarttransferclass;
        private GenerateM2M2Commands generateM2M2CommandInst;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        /// <summary>
        /// Raised from the CSV completion callback, on the thread that ran the conversion, with a
        /// one-element list holding true.
        /// </summary>
        public Action<List<object>> OnLogCompletionRespADXL_Received;
        private bool _IsSnackBarActive = false;
        private string FolderName;
        /// <summary>
        /// Raw capture path inside the session folder; it is also given to the transfer object as
        /// save_rawdata_path.
        /// </summary>
        private string FS_In_FilePath;
        /// <summary>
        /// JSON output path without the .json suffix; the CSV step reads this path with ".json"
        /// appended.
        /// </summary>
        private string FS_Out_FilePath;
        private string fsout;
        private string date;
        private string time;
        /// <summary>
        /// Eight hex digits plus .m2m2 that encode month, day and start time of the session; it is
        /// set to empty when logging stops.
        /// </summary>
        private string current_FSfilename;
        private string LogDir;
        private string TempDir;
        private string FS_In_tempFilePath;
        private string FS_In_FilePath_Cancel;
        private string logFolder;
        private bool is_conversion_started = false;

        IAsyncResult R;
        LogConversion_Delegate d;

        public ADXL367LoggingHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
            generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
        }
        /// <summary>
        /// Exceptions from either branch are written to the console and swallowed, so the caller
        /// gets no failure signal.
        /// </summary>
        public void OnAdxlLogging()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
            try
            {
                LogDir = uarttransferclass.LogDir;
                if (!uarttransferclass.is_save_rawdata)
                {
                    AdxlLogCheck();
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
                    stoplogging();
                    if (!uarttransferclass.is_LogADXLEnable_Stop)
                    {
                        uarttransferclass.LogLocal.IsADXL = false;
                    }
                    current_FSfilename = "";
                    // Cleared so the next session starts with the stop flag unset.
                    uarttransferclass.is_LogADXLEnable_Stop = false;
                    if (uarttransferclass.csv_Adpd != null)
                    {
                        uarttransferclass.csv_Adpd.Invoke();
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnAdpdLogging : " + exp.Message);

            }
        }
        private void AdxlLogCheck()
        {
            try
            {

                uarttransferclass.adpd_logStatus = "Logging Started...";
                string time = null;
                string date = null;
                string fileDate = null;
                string fileMonth = null;
                DateTime currentDateAndTime = DateTime.Now;
                // Session name example: at 14:30:25 on 7 March, MonthDate is "0307", so uploadyear
                // holds the month 3 and uploadmonth the day 7. The time 143025 is 0x22EB1, so the
                // name becomes "3" + "07" + "22EB1" = "30722EB1.m2m2".
                string MonthDate = currentDateAndTime.ToString("MMdd");
                fileDate = MonthDate.Substring(2, 2);
                fileMonth = MonthDate.Substring(0, 2);
                uarttransferclass.Get_DateTime();
                short uploadyear = Convert.ToInt16(fileMonth);
                short uploadmonth = Convert.ToInt16(fileDate);
                Int64 sessiontime = Convert.ToInt64(currentDateAndTime.ToString("HHmmss"));
                // HHmmss read as a decimal number is at most 235959 (0x399B7), so five hex digits
                // always suffice; PadLeft only adds leading zeros, e.g. 00:00:05 gives "00005".
                string s_sessiontime = sessiontime.ToString("X").PadLeft(5, '0');
                s_sessiontime = uploadyear.ToString("X") + uploadmonth.ToString("X2") + s_sessiontime;
                s_sessiontime = System.IO.Path.ChangeExtension(s_sessiontime, ".m2m2");
                current_FSfilename = s_sessiontime;
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                // Decodes the name back: the five hex characters after the date part are the time,
                // so "22EB1" gives 143025, padded to six digits and cut to "1430", then formatted
                // as "14-30"; seconds are dropped.
                time = current_FSfilename.Substring(3, 5);
                Console.WriteLine("time: " + time);
                Int32 timeInDecimal = Convert.ToInt32(time, 16);
                time = timeInDecimal.ToString().PadLeft(6, '0');
                time = time.Substring(0, 4);
                DateTime filetime = DateTime.ParseExact(time, "HHmm", CultureInfo.InstalledUICulture);
                string log_time = filetime.ToString("HH-mm");
                // The first hex digit is the month and the next two are the day: "3" and "07"
                // become "0307", which is parsed as MMdd in the current year to give a yyyy-03-07
                // date.
                string fileDate1 = Convert.ToInt32(current_FSfilename.Substring(0, 1), 16).ToString().PadLeft(2, '0');
                fileMonth = current_FSfilename.Substring(1, 2);
                fileMonth = Convert.ToInt32(fileMonth, 16).ToString().PadLeft(2, '0');
                fileMonth = fileDate1 + fileMonth;
                DateTime filedate = DateTime.ParseExact(fileMonth, "MMdd", CultureInfo.InstalledUICulture);
                string log_date = filedate.ToString("yyyy-MM-dd");
                // Folder name example: "yyyy-03-07_14-30_30722EB1". The raw file, a JSON subfolder
                // and a CSV subfolder all sit in this folder under LogDir.
                FolderName = log_date + "_" + log_time + "_" + current_FSfilename.Replace(".m2m2", "");
                System.Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\JSON\\" + current_FSfilename;
                Console.WriteLine("FS_In_FilePath-----------------" + FS_In_FilePath);
                Console.WriteLine("FS_Out_FilePath-----------------" + FS_Out_FilePath);
                fsout = LogDir + "\\" + FolderName + "\\CSV\\";
                FS_In_FilePath_Cancel = FS_In_FilePath;
                // The JSON and session folders are created before saving is switched on, so both
                // the raw path and the JSON target directory exist by then.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                // Writes the session path and flags into the shared transfer object; stoplogging
                // later reads save_rawdata_path back from it.
                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsADXL = true;
            }
            catch (Exception exp)
            {
                // If any step throws, the flags above are not set and the path fields keep
                // whatever the previous session left.
                Console.WriteLine("Exception in AdpdLogCheck : " + exp.Message);

            }
        }
        public void stoplogging()
        {
            is_conversion_started = false;
            try
            {
                // Clearing is_save_rawdata first means the writer check below depends only on
                // whether a writer exists.
                uarttransferclass.is_save_rawdata = false;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                uarttransferclass.LogLocal.IsADXL = false;
                uarttransferclass.is_LogADXLEnable_Stop = true;
                if (!uarttransferclass.is_save_rawdata && uarttransferclass.rawdataFileWriter != null)
                {
                    // The writer is closed and set to null before parsing, so the raw file is
                    // flushed when ParseM2M2LogFile reads it and writes JSON to FS_Out_FilePath.
                    uarttransferclass.rawdataFileWriter.Close();
                    uarttransferclass.rawdataFileWriter = null;
                    uarttransferclass.jsonLogSpO2.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                }
                // CSV conversion starts even if no writer existed. BeginInvoke runs Compute_Json
                // on a pool thread and calls CSVconversionCompleted when it returns, so this
                // method does not wait.
                M2M2toJSON.csv_writerClass CSV_Instance = new M2M2toJSON.csv_writerClass();
                d = new LogConversion_Delegate(CSV_Instance.Compute_Json);
                string inFile = FS_Out_FilePath + ".json";
                R = d.BeginInvoke(inFile, new AsyncCallback(CSVconversionCompleted), null);
            }

            catch (Exception exception)
            {
                System.Console.WriteLine("Exception in stoplogging : " + exception.Message);
            }
        }
        public delegate bool LogConversion_Delegate(string filename);
        /// <summary>
        /// Runs on the conversion thread, so event handlers that touch UI controls must marshal to
        /// the UI thread themselves.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            try
            {
                List<object> obj_status = new List<object>();
                obj_status.Add(true);
                OnLogCompletionRespADXL_Received?.Invoke(obj_status);

                // GetFiles throws if the CSV folder is missing; the completion event has already
                // been raised by then, and the exception is only logged.
                string[] filenames = System.IO.Directory.GetFiles(fsout);

                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    foreach (string file_path in filenames)
                    {
                        if (file_path == null)
                        {
                            Console.WriteLine("files not available to delete");
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in CSVconversionCompleted API : " + exp.Message);

            }
        }
        private delegate void SetTextCallback(string text);
    }

}

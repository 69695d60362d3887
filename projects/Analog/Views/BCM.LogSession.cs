/*
 * Builds the names and folders for a BCM logging session from the current local time, then hands
 * the raw-data path to uarttransferclass and switches raw saving on. The time is packed into a
 * short hex file name, and that name is decoded again to build a readable folder name, so both
 * always describe the same moment. The static fields and delegate types hold values and callback
 * shapes for the class's other parts.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Analog.Views
{
    public partial class BCM : TemplateViewClass, IViewsInterface
    {
        private static int g_samplecount = 0;
        /// <summary>
        /// Equals 2^32, one more than the largest uint value.
        /// </summary>
        public static double INT_MAX = 4294967296;
        public static double utctimefrac = 0;
        public static double G_PMDateTimeTicks_bcm = 0;
        public static double previouspsticks_bcm = 0;
        public static double G_PMDateTimeTicks = 0;

        private static BCM m_instance;
        private static uint bcm_stable = 0;
        private static uint bcm_info = 0;

        public delegate bool BCMLogConversion_Delegate(string filename);

        /// <summary>
        /// Names the session file from the current time, creates its raw, JSON and CSV folders,
        /// then turns raw saving on. Any exception is written to the console and shown in the logging
        /// status, and every later step, including enabling saving, is skipped.
        /// </summary>
        private void BCMLogCheck()
        {
            try
            {
                // The status text is set only when play was clicked; folder preparation below runs
                // either way.
                if (m_driverclass.is_bcm_playclicked == true)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                    uarttransferclass.adxl_logStatus = "Logging Started...";
                }
                Cursor.Current = Cursors.WaitCursor;

                // The time is read once, so the day and clock parts of the name come from the same
                // instant.
                DateTime foo = DateTime.Now;
                string Fday = foo.ToString("MMdd");

                string TimeString;
                TimeString = foo.ToString("HHmm");
                string sec = foo.ToString("ss");
                int sec1 = Convert.ToInt16(sec);
                // Seconds are cut to their tens digit, so 27 becomes 2 and names repeat within a
                // ten-second window.
                sec1 = sec1 / 10;
                TimeString += sec1.ToString();
                // At 14:35:27 TimeString is "14352"; parsing it as a number drops any leading hour
                // zero, so 09:05:30 gives 9053.
                Int64 l_time = Convert.ToInt64(TimeString);

                // The largest possible value, 23595, is 5C2B in hex, so padding to four always
                // gives exactly four digits: 14352 becomes "3810".
                string l_String_Time = l_time.ToString("X").PadLeft(4, '0');
                string l_PoveraFolderName = Fday + l_String_Time;

                // With no extension on the input, this appends ".m2m2", for example
                // "03153810.m2m2".
                l_PoveraFolderName = Path.ChangeExtension(l_PoveraFolderName, ".m2m2");

                current_FSfilename = l_PoveraFolderName;
                TempDir = Path.GetTempPath();
                LogDir = uarttransferclass.LogDir;
                current_FSfilename = current_FSfilename.Replace("\0", "");
                current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");

                // Characters 4 to 7 are the hex time, so this decode relies on the four-digit
                // padding above.
                time = current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + time);
                // Hex "3810" turns back into "14352"; padding to five restores a dropped hour
                // zero, as in "09053".
                time = Convert.ToInt32(time, 16).ToString().PadLeft(5, '0');
                // "HHmms" reads hour 14, minute 35 and the single tens-of-seconds digit 2; the
                // result is shown in 12-hour form, such as "0235PM" with the culture's
                // designators.
                DateTime time1 = DateTime.ParseExact(time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                string time2 = time1.ToString("hhmmtt");
                string GetDate = current_FSfilename.Substring(0, 4);
                // The parsed date gets the current year, because the name stores only month and
                // day.
                DateTime dateDiff = DateTime.ParseExact(GetDate, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                string date1 = dateDiff.ToString("yyMMdd");
                // For example "yyMMdd_0235PM_03153810", ending in the file name without its
                // extension.
                FolderName = date1 + "_" + time2 + "_" + current_FSfilename.Replace(".m2m2", "");

                Console.WriteLine("current_FSfilename-----------------" + current_FSfilename);
                FS_In_tempFilePath = TempDir + "VSM_LOGS\\" + current_FSfilename;
                FS_In_FilePath = LogDir + "\\" + FolderName + "\\" + current_FSfilename;
                logFolder = LogDir + "\\" + FolderName;
                FS_Out_FilePath = LogDir + "\\" + FolderName + "\\JSON\\" + current_FSfilename;
                fsout = LogDir + "\\" + FolderName + "\\CSV\\";


                // Keeps a second copy of the raw path for the cancel path.
                FS_In_FilePath_Cancel = FS_In_FilePath;

                // All three folders are created before the raw path and flag are set, so saving
                // never starts toward a folder that does not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(FS_In_tempFilePath));
                uarttransferclass.save_rawdata_path = FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsBCM = true;
                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Cursor.Current = Cursors.Default;
                toolStripLoggingStatus.Text = "Logging Failed: " + ex.Message;
                uarttransferclass.adxl_logStatus = "Logging Failed: " + ex.Message;
            }
        }

        private delegate void BCMSetTextCallback(string text);
        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double module, double phase, double real, double img, UInt32 BCM_Info, UInt32 BCM_Stable, double SweepFrequency);
    }

    internal class BCMSource2
    {
    }

    internal class BCMSource1
    {
    }
}

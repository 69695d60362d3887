using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The AD7689 view (ECG, EDA and temperature of the AD7689 board): its shared form, the graph update
    /// of its data handler and its log button.
    /// </summary>
    public partial class AD7689
    {
        private static AD7689 m_instance;

        private delegate void SetZeroCountCallback_ECG_Info(uint info);
        private delegate void UpdateGraphView_Callback(double ecg, double ecgSport, double hr, double hrSport, double edaModule, double edaPhase, double temp1, double temp2, uint ecgInfo);

        /// <summary>
        /// Adds one sample of each stream the packet carried to its graph, on the UI thread: the ECG
        /// (monitor and sport; -1 is none, as is the 0 of a packet no ECG reached yet), the heart rates the board computed (0 is none), the EDA magnitude and phase
        /// (a phase of 0 is none: the data handler gives a packet without EDA parts a real part of 1 and no imaginary
        /// part) and the two temperatures (0 is none); the ECG info shows the lead state.
        /// </summary>
        private void UpdateGraphView_ECG(double ecg, double ecgSport, double hr, double hrSport, double edaModule, double edaPhase, double temp1, double temp2, uint ecgInfo)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new UpdateGraphView_Callback(UpdateGraphView_ECG), ecg, ecgSport, hr, hrSport, edaModule, edaPhase, temp1, temp2, ecgInfo);
                    return;
                }
                if (ecg == 0)
                    ecg = -1;
                if (ecgSport == 0)
                    ecgSport = -1;
                if ((ecg != -1 || ecgSport != -1) && ECG_Line != null && ECG_Line_SPORT != null)
                {
                    if (ecg != -1)
                        ((IPointListEdit)ECG_Line.Points).Add(time_ECG, ecg);
                    if (ecgSport != -1)
                        ((IPointListEdit)ECG_Line_SPORT.Points).Add(time_ECG, ecgSport);
                    time_ECG++;
                    if (ecgInfo != Prev_HR_Info)
                        SetZeroCount_ECG_Info(ecgInfo);
                    Prev_HR_Info = ecgInfo;
                }
                if ((hr != 0 || hrSport != 0) && ECG_HR_Line != null && ECG_HR_Line_SPORT != null)
                {
                    if (hr != 0)
                        ((IPointListEdit)ECG_HR_Line.Points).Add(time_ECG_HR, hr);
                    if (hrSport != 0)
                        ((IPointListEdit)ECG_HR_Line_SPORT.Points).Add(time_ECG_HR, hrSport);
                    time_ECG_HR++;
                }
                if (edaPhase != 0 && EDA_Line_Module != null && EDA_Line_Phase != null)
                {
                    ((IPointListEdit)EDA_Line_Module.Points).Add(time_EDA_Module, edaModule);
                    ((IPointListEdit)EDA_Line_Phase.Points).Add(time_EDA_Module, edaPhase);
                    time_EDA_Module++;
                }
                if ((temp1 != 0 || temp2 != 0) && TEMP_Line != null && TEMP_Line_1 != null)
                {
                    if (temp1 != 0)
                        ((IPointListEdit)TEMP_Line.Points).Add(time_TEMP, temp1);
                    if (temp2 != 0)
                        ((IPointListEdit)TEMP_Line_1.Points).Add(time_TEMP, temp2);
                    time_TEMP++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in UpdateGraphView_ECG ****" + e.Message);
            }
        }

        /// <summary>
        /// The log button: on while playing, the board's packets go to a new .m2m2 log under the log
        /// folder (LogDir\yyMMdd_hhmmtt_name\); off, the log is closed and converted to JSON beside it, then
        /// to CSV (the CSV folder beside it), as the temperature view's log stop does.
        /// </summary>
        private void AD5940_logging(bool status)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7689_APPLICATION;
            try
            {
                if (status && m_driverclass.is_ecg_eda_playclicked)
                {
                    DateTime now = DateTime.Now;
                    // MMdd, then HHmm and the tens of the seconds read as decimal and written in hex.
                    string name = now.ToString("MMdd") + Convert.ToInt64(now.ToString("HHmm") + (now.Second / 10)).ToString("X").PadLeft(4, '0') + ".m2m2";
                    current_FSfilename = name;
                    LogDir = uarttransferclass.LogDir;
                    FolderName = now.ToString("yyMMdd_hhmmtt", CultureInfo.InvariantCulture) + "_" + name.Replace(".m2m2", "");
                    logFolder = Path.Combine(LogDir, FolderName);
                    FS_In_FilePath = Path.Combine(logFolder, name);
                    FS_Out_FilePath = Path.Combine(logFolder, "JSON", name);
                    fsout = Path.Combine(logFolder, "CSV") + Path.DirectorySeparatorChar;
                    Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                    uarttransferclass.save_rawdata_path = FS_In_FilePath;
                    uarttransferclass.is_save_rawdata = true;
                    uarttransferclass.LogLocal.IsAD7689 = true;
                    toolStripLoggingStatus.Text = "Logging Started...";
                }
                else if (!status)
                {
                    uarttransferclass.is_save_rawdata = false;
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                        new M2M2toJSON.csv_writerClass().Compute_Json(FS_Out_FilePath + ".json");
                        toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                    }
                    uarttransferclass.LogLocal.IsAD7689 = false;
                    current_FSfilename = "";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }
    }
}

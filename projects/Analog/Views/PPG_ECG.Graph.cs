using System;
using System.Windows.Forms;
using ZedGraph;

namespace Analog.Views
{
    public partial class PPG_ECG
    {
        /// <summary>
        /// Plots one reading of the PPG-ECG stream (DataHandler calls it from the data thread; the work runs on the
        /// UI thread): the PPG sample (-1: none) on the ADPD graph, the motion sample (all zero: none) on the ADXL
        /// graph, the PPG heart rate (Q4, 0: none) on the PPG HR graph, the ECG samples (sport, monitor; 0: none) on
        /// the ECG graph and the ECG heart rates on the ECG HR graph; the leads-on state of each ECG sample shows through
        /// SetZeroCount_ECG_Info when it changes. Rows go to the clipboard text while an export is asked for; the
        /// graphs redraw every m_FrameUpdateRate readings.
        /// </summary>
        private void UpdateGraphView_PPG_ECG(double data_A, double data_B, int data_x, int data_y, int data_z, int data_PPG_HR, int data, int data_sport, uint data_ECG_HR, uint data_ECG_HR_SPORT, uint ECG_Info)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewX1X2Y1Y2_Callback(UpdateGraphView_PPG_ECG), data_A, data_B, data_x, data_y, data_z, data_PPG_HR, data, data_sport, data_ECG_HR, data_ECG_HR_SPORT, ECG_Info);
                return;
            }
            try
            {
                if (Line_A == null)
                    return;
                if (data_A != -1)
                {
                    time_ADPD++;
                    Line_A.AddPoint(time_ADPD, data_A);
                    if (data_B != -1)
                        Line_B.AddPoint(time_ADPD, data_B);
                    if (exporttoclipboard)
                        datatoexport += time_ADPD + "\t" + data_A + "\t";
                }
                if (data_x != 0 || data_y != 0 || data_z != 0)
                {
                    time_ADXL++;
                    Line_Xdata.AddPoint(time_ADXL, data_x);
                    Line_Ydata.AddPoint(time_ADXL, data_y);
                    Line_Zdata.AddPoint(time_ADXL, data_z);
                    if (exporttoclipboard)
                        datatoexport += time_ADXL + "\t" + data_x + "\t" + time_ADXL + "\t" + data_y + "\t" + time_ADXL + "\t" + data_z;
                }
                if (exporttoclipboard && (data_A != -1 || data_x != 0 || data_y != 0 || data_z != 0))
                    datatoexport += Environment.NewLine;
                if (data_PPG_HR != 0)
                {
                    time_HR++;
                    ppg_hr = FIXED16Q4_TO_FLOAT(data_PPG_HR);
                    PPG_HRLine.AddPoint(time_HR, ppg_hr);
                    if (exporttoclipboard_HR_PPG)
                        datatoexport_HR_PPG += time_HR + "\t" + ppg_hr + Environment.NewLine;
                }
                if (data != 0 || data_sport != 0)
                {
                    // the lead state comes with each ECG sample (0 off, 1 on); a reading without one carries 0
                    if (ECG_Info != Prev_HR_Info && (ECG_Info == 0 || ECG_Info == 1))
                        SetZeroCount_ECG_Info(ECG_Info);
                    time_ECG++;
                    if (data_sport != 0)
                        x1Line.AddPoint(time_ECG, data_sport);
                    if (data != 0)
                        x2Line.AddPoint(time_ECG, data);
                    if (exporttoclipboard_ecg)
                        datatoexport_ecg += time_ECG + "\t" + (data_sport != 0 ? data_sport : data) + Environment.NewLine;
                }
                if (data_ECG_HR != 0 || data_ECG_HR_SPORT != 0)
                {
                    time_ECG_HR++;
                    if (data_ECG_HR_SPORT != 0)
                    {
                        hr_sport = data_ECG_HR_SPORT;
                        ECG_HRLine.AddPoint(time_ECG_HR, hr_sport);
                    }
                    if (data_ECG_HR != 0)
                    {
                        hr_monitor = data_ECG_HR;
                        ECG_HRLine_SPORT.AddPoint(time_ECG_HR, hr_monitor);
                    }
                    lbl_hr.Text = (data_ECG_HR_SPORT != 0 ? hr_sport : hr_monitor).ToString();
                    if (exporttoclipboard_HR)
                        datatoexport_HR += time_ECG_HR + "\t" + (data_ECG_HR_SPORT != 0 ? hr_sport : hr_monitor) + Environment.NewLine;
                }

                if (++m_X1X2Y1Y2RefreshCnt >= m_FrameUpdateRate)
                {
                    m_X1X2Y1Y2RefreshCnt = 0;
                    GraphRedraw();
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in UpdateGraphView_PPG_ECG ****" + Ex.Message);
            }
        }
    }
}

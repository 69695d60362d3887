using System;
using System.Windows.Forms;
using Analog.NetworkDataTransfer;

namespace Analog.Views
{
    public partial class PPG
    {
        /// <summary>The view header the PPG view's UDP raw-data datagrams carry (the regular views' header).</summary>
        private enum PPG_View_UDP_Header_Enum
        {
            ACCPICK_VIEW = UDPTransferClass.ViewHeader.VIEW_HEADER
        }

        /// <summary>
        /// Plots one reading of the PPG stream (DataHandler calls it from the data thread; the work runs on the UI
        /// thread): the optical sample (-1: none) and the motion sample (all zero: none) on the PPG graph, or on the
        /// HRV tab's PPG graph while that tab is shown; the heart rate (Q4, 0: none) in bpm on the HR graph and its
        /// label. The curves follow their check boxes; rows go to the clipboard text while an export is asked for.
        /// </summary>
        private void UpdateGraphView_PPG(double data_A, int data_x, int data_y, int data_z, int dataHR)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewPPG_Callback(UpdateGraphView_PPG), data_A, data_x, data_y, data_z, dataHR);
                return;
            }
            try
            {
                if (lineA == null)
                    return;
                bool hrvTab = currentTabName == "HRV";
                if (data_A != -1)
                {
                    timeADPD++;
                    (hrvTab ? lineBHRV : lineA).AddPoint(timeADPD, data_A);
                }
                if (data_x != 0 || data_y != 0 || data_z != 0)
                {
                    timeADXL++;
                    lineXdata.AddPoint(timeADXL, data_x);
                    lineYdata.AddPoint(timeADXL, data_y);
                    lineZdata.AddPoint(timeADXL, data_z);
                }
                if (exporttoclipboard)
                    datatoexport += timeADPD + "\t" + data_A + "\t" + data_x + "\t" + data_y + "\t" + data_z + Environment.NewLine;
                if (dataHR != 0)
                {
                    timeHR++;
                    float hr = FIXED16Q4_TO_FLOAT(dataHR);
                    (hrvTab ? hRLineHRV : hRLine).AddPoint(timeHR, hr);
                    SetZeroCount(hr);
                    if (exporttoclipboardHR)
                        datatoexportHR += timeHR + "\t" + hr + Environment.NewLine;
                }
                lineA.IsVisible = cb_ADPD.Checked;
                lineXdata.IsVisible = cb_X.Checked;
                lineYdata.IsVisible = cb_Y.Checked;
                lineZdata.IsVisible = cb_Z.Checked;
                if (++x1x2y1y2RefreshCnt >= 10 || dataHR != 0)
                {
                    x1x2y1y2RefreshCnt = 0;
                    GraphRedraw();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in UpdateGraphView_PPG ****" + ex.Message);
            }
        }

        /// <summary>
        /// Plots a valid RR interval against the one before it on the Poincaré graph (previous on X, current on Y).
        /// </summary>
        private void UpdateGraphView_HRV(double data_HRV, double data_Gap)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewHRV_Callback(UpdateGraphView_HRV), data_HRV, data_Gap);
                return;
            }
            try
            {
                if (lineRRinterval == null)
                    return;
                lineRRinterval.AddPoint(data_Gap, data_HRV);
                if (exportToClipboardPoincare)
                    datatoexportPoincare += data_Gap + "\t" + data_HRV + Environment.NewLine;
                zedGraphPoincare.AxisChange();
                zedGraphPoincare.Invalidate();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in UpdateGraphView_HRV ****" + ex.Message);
            }
        }
    }
}

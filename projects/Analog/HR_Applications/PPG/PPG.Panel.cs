using System;
using System.Drawing;
using Analog.Views;
using ZedGraph;

namespace HR_Applications.PPG
{
    /// <summary>
    /// What the HR Apps view's PPG panel uses: the chips and boards its LCFG choice tells apart,
    /// its plot update and the boxes of its RR histogram.
    /// </summary>
    public partial class PPG
    {
        /// <summary>The ADPD chip ids (chip-id register, low byte): ADPD107 and ADPD108.</summary>
        private enum CHIP_VALUE
        {
            CHIP_107 = 0x0A,
            CHIP_108 = 0x16
        }

        /// <summary>The hardware ids of the ADPD188BI evaluation product and board.</summary>
        private enum E_PRODUCT_ID : ushort
        {
            EVAL_ADPD188BI = 0x0188
        }

        private enum E_BOARD_ID : ushort
        {
            EVAL_ADPD188BI_EVALZ = 0x1188
        }

        /// <summary>
        /// Plots one reading: the PPG sample (-1: none) on the PPG graph of the tab shown, the motion axes when one
        /// came, the heart rate (Q4; 0: none) on the HR graph and the HR label; a redraw every 10 readings or at a rate.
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
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Draws the bins of the RR-interval histogram as boxes on the HRV histogram pane (replacing the previous
        /// ones), and gathers them for the clipboard export when it was asked for.
        /// </summary>
        private void CreateBoxobject(Histo histo)
        {
            dataXYPaneHRVhistogram.GraphObjList.Clear();
            int maxCount = 0;
            for (int i = 0; i < histo.BinCount; i++)
            {
                int count = histo.Counts[i];
                maxCount = Math.Max(maxCount, count);
                BoxObj box = new BoxObj(histo.BinStart(i), count, histo.BinWidth, count, Color.Black, Color.SteelBlue);
                box.Location.CoordinateFrame = CoordType.AxisXYScale;
                box.ZOrder = ZOrder.E_BehindCurves;
                dataXYPaneHRVhistogram.GraphObjList.Add(box);
                if (exportToClipboardHistogram)
                    datatoexportHistogram += histo.BinStart(i) + "\t" + count + Environment.NewLine;
            }
            dataXYPaneHRVhistogram.YAxis.Scale.Max = maxCount + 1;
            zedGraphHistogram.AxisChange();
            zedGraphHistogram.Invalidate();
        }
    }
}

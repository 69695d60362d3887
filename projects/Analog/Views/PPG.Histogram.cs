using System;
using System.Drawing;
using ZedGraph;

namespace Analog.Views
{
    public partial class PPG
    {
        /// <summary>
        /// Draws the bins of the RR-interval histogram as boxes on the HRV histogram pane (replacing the
        /// previous ones), and gathers them for the clipboard export when it was asked for.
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

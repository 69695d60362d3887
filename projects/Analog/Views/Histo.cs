using System;

namespace Analog.Views
{
    /// <summary>
    /// The histogram the PPG views draw of the RR intervals (HRV): a number of equal bins spanning
    /// [min, max]; a value equal to max falls in the last bin, values outside the range are not counted.
    /// </summary>
    public class Histo
    {
        public int BinCount { get; private set; }
        public double Min { get; private set; }
        public double Max { get; private set; }
        public double BinWidth { get; private set; }
        public int[] Counts { get; private set; }

        public Histo(int binCount, double min, double max)
        {
            BinCount = binCount;
            Min = min;
            Max = max;
            BinWidth = (max - min) / binCount;
            Counts = new int[binCount];
        }

        /// <summary>Lower edge of bin i.</summary>
        public double BinStart(int i)
        {
            return Min + i * BinWidth;
        }

        public void AddData(double[] data)
        {
            foreach (double value in data)
            {
                if (value < Min || value > Max)
                    continue;
                // All values in one bin when the range is empty (every interval the same).
                int bin = BinWidth > 0 ? (int)((value - Min) / BinWidth) : 0;
                Counts[Math.Min(bin, BinCount - 1)]++;
            }
        }
    }
}

/*
 * Holds an integer index and a boolean flag, both set only by the constructor.
 */
using System;

namespace HighLevelAdxl367
{
    public class NotifyData
    {
        private int Index;
        private bool Flag;
        public NotifyData(int idx, bool flg)
        {
            Index = idx;
            Flag = flg;
        }
    }
}

/*
 * Orders DCFGFile items by a named column, in the direction given by a WinForms SortOrder. Only
 * "FileName" is handled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Analog.AWSCloud
{
    public class ConfigComparer : IComparer<DCFGFile>
    {
        private string columnName = string.Empty;
        private SortOrder sortOrder = SortOrder.None;

        public ConfigComparer(string _columnname, SortOrder _sortingOrder)
        {
            this.columnName = _columnname;
            sortOrder = _sortingOrder;
        }

        public int Compare(DCFGFile config1, DCFGFile config2)
        {
            // Any column other than "FileName" leaves this at 1, so the first item always counts
            // as greater.
            int result = 1;
            switch (columnName)
            {
                case "FileName":
                    // Descending swaps the operands, and SortOrder.None also takes this reversed
                    // path.
                    if (sortOrder == SortOrder.Ascending)
                        result = config1.FileName.CompareTo(config2.FileName);
                    else
                        result = config2.FileName.CompareTo(config1.FileName);
                    break;
            }
            return result;
        }
    }
}

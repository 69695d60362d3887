/*
 * Copies one row of the dgStat grid, chosen by row_offset, into the offset fields of
 * uarttransferclass, converting each cell to double. Columns 1 to 72 fill twelve lettered groups,
 * A to L, of six fields each, and column 73 fills MathOffset; column 0 is never read. A cell whose
 * Value is null is skipped, so the matching field keeps whatever it held before. The grid and
 * row_offset must be set before the call, and uarttransferclass is the shared object through which
 * the copied values reach any other code that reads them.
 */
using System;
using System.Windows.Forms;

namespace Analog.Views
{
    public partial class Statistics : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Cells are copied in ascending column order, and the copy is not all-or-nothing. When one
        /// conversion throws, fields for lower columns have already been overwritten and fields for
        /// higher columns keep their old values. For example, if cell 20 holds text that is not a
        /// number, cells 1 to 19 update d1OffsetA through d1OffsetD, while s1OffsetD and every
        /// later field, MathOffset included, stay unchanged.
        /// </summary>
        private void UpdateOffsetValueMultiSlot()
        {
            try
            {
                if (dgStat.Rows[row_offset].Cells[1].Value != null)
                    this.uarttransferclass.d1OffsetA = Convert.ToDouble(dgStat.Rows[row_offset].Cells[1].Value);
                if (dgStat.Rows[row_offset].Cells[2].Value != null)
                    this.uarttransferclass.s1OffsetA = Convert.ToDouble(dgStat.Rows[row_offset].Cells[2].Value);
                if (dgStat.Rows[row_offset].Cells[3].Value != null)
                    this.uarttransferclass.l1OffsetA = Convert.ToDouble(dgStat.Rows[row_offset].Cells[3].Value);
                if (dgStat.Rows[row_offset].Cells[4].Value != null)
                    this.uarttransferclass.d2OffsetA = Convert.ToDouble(dgStat.Rows[row_offset].Cells[4].Value);
                if (dgStat.Rows[row_offset].Cells[5].Value != null)
                    this.uarttransferclass.s2OffsetA = Convert.ToDouble(dgStat.Rows[row_offset].Cells[5].Value);
                if (dgStat.Rows[row_offset].Cells[6].Value != null)
                    this.uarttransferclass.l2OffsetA = Convert.ToDouble(dgStat.Rows[row_offset].Cells[6].Value);
                // Group B starts at 1 + 6 × 1 = 7 and covers cells 7 to 12 in the same d1, s1, l1,
                // d2, s2, l2 order as group A.
                if (dgStat.Rows[row_offset].Cells[7].Value != null)
                    this.uarttransferclass.d1OffsetB = Convert.ToDouble(dgStat.Rows[row_offset].Cells[7].Value);
                if (dgStat.Rows[row_offset].Cells[8].Value != null)
                    this.uarttransferclass.s1OffsetB = Convert.ToDouble(dgStat.Rows[row_offset].Cells[8].Value);
                if (dgStat.Rows[row_offset].Cells[9].Value != null)
                    this.uarttransferclass.l1OffsetB = Convert.ToDouble(dgStat.Rows[row_offset].Cells[9].Value);
                if (dgStat.Rows[row_offset].Cells[10].Value != null)
                    this.uarttransferclass.d2OffsetB = Convert.ToDouble(dgStat.Rows[row_offset].Cells[10].Value);
                if (dgStat.Rows[row_offset].Cells[11].Value != null)
                    this.uarttransferclass.s2OffsetB = Convert.ToDouble(dgStat.Rows[row_offset].Cells[11].Value);
                if (dgStat.Rows[row_offset].Cells[12].Value != null)
                    this.uarttransferclass.l2OffsetB = Convert.ToDouble(dgStat.Rows[row_offset].Cells[12].Value);
                // Group C covers cells 13 to 18. Its first cell is 1 + 6 × 2 = 13.
                if (dgStat.Rows[row_offset].Cells[13].Value != null)
                    this.uarttransferclass.d1OffsetC = Convert.ToDouble(dgStat.Rows[row_offset].Cells[13].Value);
                if (dgStat.Rows[row_offset].Cells[14].Value != null)
                    this.uarttransferclass.s1OffsetC = Convert.ToDouble(dgStat.Rows[row_offset].Cells[14].Value);
                if (dgStat.Rows[row_offset].Cells[15].Value != null)
                    this.uarttransferclass.l1OffsetC = Convert.ToDouble(dgStat.Rows[row_offset].Cells[15].Value);
                if (dgStat.Rows[row_offset].Cells[16].Value != null)
                    this.uarttransferclass.d2OffsetC = Convert.ToDouble(dgStat.Rows[row_offset].Cells[16].Value);
                if (dgStat.Rows[row_offset].Cells[17].Value != null)
                    this.uarttransferclass.s2OffsetC = Convert.ToDouble(dgStat.Rows[row_offset].Cells[17].Value);
                if (dgStat.Rows[row_offset].Cells[18].Value != null)
                    this.uarttransferclass.l2OffsetC = Convert.ToDouble(dgStat.Rows[row_offset].Cells[18].Value);
                // Group D covers cells 19 to 24. Its first cell is 1 + 6 × 3 = 19, and s1OffsetD
                // at cell 20 is the field from the partial-copy example above.
                if (dgStat.Rows[row_offset].Cells[19].Value != null)
                    this.uarttransferclass.d1OffsetD = Convert.ToDouble(dgStat.Rows[row_offset].Cells[19].Value);
                if (dgStat.Rows[row_offset].Cells[20].Value != null)
                    this.uarttransferclass.s1OffsetD = Convert.ToDouble(dgStat.Rows[row_offset].Cells[20].Value);
                if (dgStat.Rows[row_offset].Cells[21].Value != null)
                    this.uarttransferclass.l1OffsetD = Convert.ToDouble(dgStat.Rows[row_offset].Cells[21].Value);
                if (dgStat.Rows[row_offset].Cells[22].Value != null)
                    this.uarttransferclass.d2OffsetD = Convert.ToDouble(dgStat.Rows[row_offset].Cells[22].Value);
                if (dgStat.Rows[row_offset].Cells[23].Value != null)
                    this.uarttransferclass.s2OffsetD = Convert.ToDouble(dgStat.Rows[row_offset].Cells[23].Value);
                if (dgStat.Rows[row_offset].Cells[24].Value != null)
                    this.uarttransferclass.l2OffsetD = Convert.ToDouble(dgStat.Rows[row_offset].Cells[24].Value);
                // Group E covers cells 25 to 30. Its first cell is 1 + 6 × 4 = 25.
                if (dgStat.Rows[row_offset].Cells[25].Value != null)
                    this.uarttransferclass.d1OffsetE = Convert.ToDouble(dgStat.Rows[row_offset].Cells[25].Value);
                if (dgStat.Rows[row_offset].Cells[26].Value != null)
                    this.uarttransferclass.s1OffsetE = Convert.ToDouble(dgStat.Rows[row_offset].Cells[26].Value);
                if (dgStat.Rows[row_offset].Cells[27].Value != null)
                    this.uarttransferclass.l1OffsetE = Convert.ToDouble(dgStat.Rows[row_offset].Cells[27].Value);
                if (dgStat.Rows[row_offset].Cells[28].Value != null)
                    this.uarttransferclass.d2OffsetE = Convert.ToDouble(dgStat.Rows[row_offset].Cells[28].Value);
                if (dgStat.Rows[row_offset].Cells[29].Value != null)
                    this.uarttransferclass.s2OffsetE = Convert.ToDouble(dgStat.Rows[row_offset].Cells[29].Value);
                if (dgStat.Rows[row_offset].Cells[30].Value != null)
                    this.uarttransferclass.l2OffsetE = Convert.ToDouble(dgStat.Rows[row_offset].Cells[30].Value);
                // Group F covers cells 31 to 36. Its first cell is 1 + 6 × 5 = 31.
                if (dgStat.Rows[row_offset].Cells[31].Value != null)
                    this.uarttransferclass.d1OffsetF = Convert.ToDouble(dgStat.Rows[row_offset].Cells[31].Value);
                if (dgStat.Rows[row_offset].Cells[32].Value != null)
                    this.uarttransferclass.s1OffsetF = Convert.ToDouble(dgStat.Rows[row_offset].Cells[32].Value);
                if (dgStat.Rows[row_offset].Cells[33].Value != null)
                    this.uarttransferclass.l1OffsetF = Convert.ToDouble(dgStat.Rows[row_offset].Cells[33].Value);
                if (dgStat.Rows[row_offset].Cells[34].Value != null)
                    this.uarttransferclass.d2OffsetF = Convert.ToDouble(dgStat.Rows[row_offset].Cells[34].Value);
                if (dgStat.Rows[row_offset].Cells[35].Value != null)
                    this.uarttransferclass.s2OffsetF = Convert.ToDouble(dgStat.Rows[row_offset].Cells[35].Value);
                if (dgStat.Rows[row_offset].Cells[36].Value != null)
                    this.uarttransferclass.l2OffsetF = Convert.ToDouble(dgStat.Rows[row_offset].Cells[36].Value);
                // Group G covers cells 37 to 42. Its first cell is 1 + 6 × 6 = 37.
                if (dgStat.Rows[row_offset].Cells[37].Value != null)
                    this.uarttransferclass.d1OffsetG = Convert.ToDouble(dgStat.Rows[row_offset].Cells[37].Value);
                if (dgStat.Rows[row_offset].Cells[38].Value != null)
                    this.uarttransferclass.s1OffsetG = Convert.ToDouble(dgStat.Rows[row_offset].Cells[38].Value);
                if (dgStat.Rows[row_offset].Cells[39].Value != null)
                    this.uarttransferclass.l1OffsetG = Convert.ToDouble(dgStat.Rows[row_offset].Cells[39].Value);
                if (dgStat.Rows[row_offset].Cells[40].Value != null)
                    this.uarttransferclass.d2OffsetG = Convert.ToDouble(dgStat.Rows[row_offset].Cells[40].Value);
                if (dgStat.Rows[row_offset].Cells[41].Value != null)
                    this.uarttransferclass.s2OffsetG = Convert.ToDouble(dgStat.Rows[row_offset].Cells[41].Value);
                if (dgStat.Rows[row_offset].Cells[42].Value != null)
                    this.uarttransferclass.l2OffsetG = Convert.ToDouble(dgStat.Rows[row_offset].Cells[42].Value);
                // Group H covers cells 43 to 48. Its first cell is 1 + 6 × 7 = 43.
                if (dgStat.Rows[row_offset].Cells[43].Value != null)
                    this.uarttransferclass.d1OffsetH = Convert.ToDouble(dgStat.Rows[row_offset].Cells[43].Value);
                if (dgStat.Rows[row_offset].Cells[44].Value != null)
                    this.uarttransferclass.s1OffsetH = Convert.ToDouble(dgStat.Rows[row_offset].Cells[44].Value);
                if (dgStat.Rows[row_offset].Cells[45].Value != null)
                    this.uarttransferclass.l1OffsetH = Convert.ToDouble(dgStat.Rows[row_offset].Cells[45].Value);
                if (dgStat.Rows[row_offset].Cells[46].Value != null)
                    this.uarttransferclass.d2OffsetH = Convert.ToDouble(dgStat.Rows[row_offset].Cells[46].Value);
                if (dgStat.Rows[row_offset].Cells[47].Value != null)
                    this.uarttransferclass.s2OffsetH = Convert.ToDouble(dgStat.Rows[row_offset].Cells[47].Value);
                if (dgStat.Rows[row_offset].Cells[48].Value != null)
                    this.uarttransferclass.l2OffsetH = Convert.ToDouble(dgStat.Rows[row_offset].Cells[48].Value);
                if (dgStat.Rows[row_offset].Cells[49].Value != null)
                    this.uarttransferclass.d1OffsetI = Convert.ToDouble(dgStat.Rows[row_offset].Cells[49].Value);
                if (dgStat.Rows[row_offset].Cells[50].Value != null)
                    this.uarttransferclass.s1OffsetI = Convert.ToDouble(dgStat.Rows[row_offset].Cells[50].Value);
                if (dgStat.Rows[row_offset].Cells[51].Value != null)
                    this.uarttransferclass.l1OffsetI = Convert.ToDouble(dgStat.Rows[row_offset].Cells[51].Value);
                if (dgStat.Rows[row_offset].Cells[52].Value != null)
                    this.uarttransferclass.d2OffsetI = Convert.ToDouble(dgStat.Rows[row_offset].Cells[52].Value);
                if (dgStat.Rows[row_offset].Cells[53].Value != null)
                    this.uarttransferclass.s2OffsetI = Convert.ToDouble(dgStat.Rows[row_offset].Cells[53].Value);
                if (dgStat.Rows[row_offset].Cells[54].Value != null)
                    this.uarttransferclass.l2OffsetI = Convert.ToDouble(dgStat.Rows[row_offset].Cells[54].Value);
                // Group J covers cells 55 to 60. Its first cell is 1 + 6 × 9 = 55.
                if (dgStat.Rows[row_offset].Cells[55].Value != null)
                    this.uarttransferclass.d1OffsetJ = Convert.ToDouble(dgStat.Rows[row_offset].Cells[55].Value);
                if (dgStat.Rows[row_offset].Cells[56].Value != null)
                    this.uarttransferclass.s1OffsetJ = Convert.ToDouble(dgStat.Rows[row_offset].Cells[56].Value);
                if (dgStat.Rows[row_offset].Cells[57].Value != null)
                    this.uarttransferclass.l1OffsetJ = Convert.ToDouble(dgStat.Rows[row_offset].Cells[57].Value);
                if (dgStat.Rows[row_offset].Cells[58].Value != null)
                    this.uarttransferclass.d2OffsetJ = Convert.ToDouble(dgStat.Rows[row_offset].Cells[58].Value);
                if (dgStat.Rows[row_offset].Cells[59].Value != null)
                    this.uarttransferclass.s2OffsetJ = Convert.ToDouble(dgStat.Rows[row_offset].Cells[59].Value);
                if (dgStat.Rows[row_offset].Cells[60].Value != null)
                    this.uarttransferclass.l2OffsetJ = Convert.ToDouble(dgStat.Rows[row_offset].Cells[60].Value);
                // Group K covers cells 61 to 66. Its first cell is 1 + 6 × 10 = 61.
                if (dgStat.Rows[row_offset].Cells[61].Value != null)
                    this.uarttransferclass.d1OffsetK = Convert.ToDouble(dgStat.Rows[row_offset].Cells[61].Value);
                if (dgStat.Rows[row_offset].Cells[62].Value != null)
                    this.uarttransferclass.s1OffsetK = Convert.ToDouble(dgStat.Rows[row_offset].Cells[62].Value);
                if (dgStat.Rows[row_offset].Cells[63].Value != null)
                    this.uarttransferclass.l1OffsetK = Convert.ToDouble(dgStat.Rows[row_offset].Cells[63].Value);
                if (dgStat.Rows[row_offset].Cells[64].Value != null)
                    this.uarttransferclass.d2OffsetK = Convert.ToDouble(dgStat.Rows[row_offset].Cells[64].Value);
                if (dgStat.Rows[row_offset].Cells[65].Value != null)
                    this.uarttransferclass.s2OffsetK = Convert.ToDouble(dgStat.Rows[row_offset].Cells[65].Value);
                if (dgStat.Rows[row_offset].Cells[66].Value != null)
                    this.uarttransferclass.l2OffsetK = Convert.ToDouble(dgStat.Rows[row_offset].Cells[66].Value);
                // Group L, the last lettered group, covers cells 67 to 72. Its first cell is 1 + 6
                // × 11 = 67, and l2OffsetL at 72 closes the six-field pattern.
                if (dgStat.Rows[row_offset].Cells[67].Value != null)
                    this.uarttransferclass.d1OffsetL = Convert.ToDouble(dgStat.Rows[row_offset].Cells[67].Value);
                if (dgStat.Rows[row_offset].Cells[68].Value != null)
                    this.uarttransferclass.s1OffsetL = Convert.ToDouble(dgStat.Rows[row_offset].Cells[68].Value);
                if (dgStat.Rows[row_offset].Cells[69].Value != null)
                    this.uarttransferclass.l1OffsetL = Convert.ToDouble(dgStat.Rows[row_offset].Cells[69].Value);
                if (dgStat.Rows[row_offset].Cells[70].Value != null)
                    this.uarttransferclass.d2OffsetL = Convert.ToDouble(dgStat.Rows[row_offset].Cells[70].Value);
                if (dgStat.Rows[row_offset].Cells[71].Value != null)
                    this.uarttransferclass.s2OffsetL = Convert.ToDouble(dgStat.Rows[row_offset].Cells[71].Value);
                if (dgStat.Rows[row_offset].Cells[72].Value != null)
                    this.uarttransferclass.l2OffsetL = Convert.ToDouble(dgStat.Rows[row_offset].Cells[72].Value);
                // MathOffset stands alone after the twelve groups, at 1 + 6 × 12 = 73, the highest
                // column this method reads. A grid with fewer columns stops the copy at the first
                // index that does not exist. Adding a field between the groups and this one would
                // shift the index here as well.
                if (dgStat.Rows[row_offset].Cells[73].Value != null)
                    this.uarttransferclass.MathOffset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[73].Value);
            }
            catch (Exception ie)
            {
                // Only the exception message goes to standard output. There is no stack trace, no
                // message box and no return value, so the caller cannot tell a full copy from a
                // partial one or from one that changed nothing.
                Console.WriteLine(ie.Message);
            }
        }
    }
}

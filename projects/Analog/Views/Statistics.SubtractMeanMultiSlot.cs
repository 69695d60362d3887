/*
 * Re-centres a set of stored offsets on the statistics form by subtracting each column's displayed
 * mean from the offset currently held in uarttransferclass. The new offset is written both to that
 * shared object and to the grid's offset row. The work runs only while the ADPD connection flag is
 * set and the active tab name is exactly "MultiSlot View". Sixty grid columns, 13 through 72, map
 * one to one onto sixty offset fields in ten lettered groups, C to L, with six fields per group in
 * the order d1, s1, l1, d2, s2, l2. The grid rows and the uarttransferclass fields are changed in
 * place, so each call moves a stored offset by whatever mean the grid shows at that moment.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using ADPDServices;
namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        /// <summary>
        /// Walks columns 13 to 72 in ascending order, and each column step is independent of the
        /// others. A null mean cell skips that column. A result outside the open range of plus or
        /// minus 4294967296 leaves both the cell and the field untouched. Otherwise the field and
        /// the offset cell receive the same new value. Nothing here refreshes the mean row, so
        /// calling again without new means subtracts the same mean a second time: with a mean of
        /// 250.4, an offset of 1000 becomes 749.6 and then 499.2.
        /// </summary>
        private void SubtractMeanMultiOffset()
        {
            // Both conditions must hold. The string comparison is exact and case-sensitive, so any
            // other tab name, even one differing only in case or spacing, makes the whole method
            // change nothing.
            if (m_driverclass.is_adpdclopen && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
            {
                // Scratch result shared by every column step. A skipped column leaves the previous
                // column's result in it, but every step assigns it before reading it.
                double value = 0.0;
                // Group C covers columns 13 to 18, which feed d1OffsetC, s1OffsetC, l1OffsetC,
                // d2OffsetC, s2OffsetC and l2OffsetC in that order. A null mean cell is skipped
                // rather than treated as zero, so its offset keeps its old value.
                if (dgStat.Rows[row_mean].Cells[13].Value != null)
                {
                    value = uarttransferclass.d1OffsetC - Convert.ToDouble(dgStat.Rows[row_mean].Cells[13].Value);
                    // The bound 4294967296 is excluded on both sides, so exactly 4294967296.0 is
                    // rejected while 4294967295.99 passes. NaN fails both comparisons and an
                    // infinity fails one of them, so a result of either kind is dropped, keeping
                    // the old offset and the old cell text.
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        // The grid shows the result rounded to two decimals by "F2" in the current
                        // culture, so 749.604 appears as 749.60. The field on the next line keeps
                        // the unrounded double, so the displayed offset can differ slightly from
                        // the stored one.
                        dgStat.Rows[row_offset].Cells[13].Value = value.ToString("F2");
                        // Cell and field are both written only inside the range check, so a
                        // rejected result changes neither of them.
                        uarttransferclass.d1OffsetC = value;
                    }
                }

                // Same steps as column 13, here for s1OffsetC. Each column reads only its own mean
                // cell and its own field, so a skip or rejection in one column never affects
                // another.
                if (dgStat.Rows[row_mean].Cells[14].Value != null)
                {
                    // The field is read before it is overwritten, so the new value is relative to
                    // whatever an earlier call or other code left there. No baseline is kept here
                    // that could restore it.
                    value = uarttransferclass.s1OffsetC - Convert.ToDouble(dgStat.Rows[row_mean].Cells[14].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[14].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetC = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[15].Value != null)
                {
                    value = uarttransferclass.l1OffsetC - Convert.ToDouble(dgStat.Rows[row_mean].Cells[15].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[15].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetC = value;
                    }
                }

                // Column 16 starts the second half of group C with d2OffsetC. Within this method
                // the C fields change only by subtraction and are never set directly.
                if (dgStat.Rows[row_mean].Cells[16].Value != null)
                {
                    value = uarttransferclass.d2OffsetC - Convert.ToDouble(dgStat.Rows[row_mean].Cells[16].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[16].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetC = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[17].Value != null)
                {
                    value = uarttransferclass.s2OffsetC - Convert.ToDouble(dgStat.Rows[row_mean].Cells[17].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[17].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetC = value;
                    }
                }

                // Last column of group C; column 19 begins the D fields.
                if (dgStat.Rows[row_mean].Cells[18].Value != null)
                {
                    value = uarttransferclass.l2OffsetC - Convert.ToDouble(dgStat.Rows[row_mean].Cells[18].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[18].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetC = value;
                    }
                }

                // Group D covers columns 19 to 24 in the same six-field order. Example: d1OffsetD
                // at 0 with a mean of 512.25 gives -512.25, which is inside the range, so the
                // offset row shows -512.25 and the field holds -512.25.
                if (dgStat.Rows[row_mean].Cells[19].Value != null)
                {
                    value = uarttransferclass.d1OffsetD - Convert.ToDouble(dgStat.Rows[row_mean].Cells[19].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[19].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetD = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[20].Value != null)
                {
                    value = uarttransferclass.s1OffsetD - Convert.ToDouble(dgStat.Rows[row_mean].Cells[20].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[20].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetD = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[21].Value != null)
                {
                    value = uarttransferclass.l1OffsetD - Convert.ToDouble(dgStat.Rows[row_mean].Cells[21].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[21].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetD = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[22].Value != null)
                {
                    value = uarttransferclass.d2OffsetD - Convert.ToDouble(dgStat.Rows[row_mean].Cells[22].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[22].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetD = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[23].Value != null)
                {
                    value = uarttransferclass.s2OffsetD - Convert.ToDouble(dgStat.Rows[row_mean].Cells[23].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[23].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetD = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[24].Value != null)
                {
                    value = uarttransferclass.l2OffsetD - Convert.ToDouble(dgStat.Rows[row_mean].Cells[24].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[24].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetD = value;
                    }
                }

                // Group E covers columns 25 to 30. A mean of 0 leaves the offset value unchanged
                // but still rewrites the cell. An edited or blank offset cell is therefore
                // replaced by the field's value formatted to two decimals.
                if (dgStat.Rows[row_mean].Cells[25].Value != null)
                {
                    value = uarttransferclass.d1OffsetE - Convert.ToDouble(dgStat.Rows[row_mean].Cells[25].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[25].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetE = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[26].Value != null)
                {
                    // A negative mean raises the offset: s1OffsetE at 100 with a mean of -50
                    // becomes 150, shown as "150.00".
                    value = uarttransferclass.s1OffsetE - Convert.ToDouble(dgStat.Rows[row_mean].Cells[26].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[26].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetE = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[27].Value != null)
                {
                    value = uarttransferclass.l1OffsetE - Convert.ToDouble(dgStat.Rows[row_mean].Cells[27].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[27].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetE = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[28].Value != null)
                {
                    value = uarttransferclass.d2OffsetE - Convert.ToDouble(dgStat.Rows[row_mean].Cells[28].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[28].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetE = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[29].Value != null)
                {
                    value = uarttransferclass.s2OffsetE - Convert.ToDouble(dgStat.Rows[row_mean].Cells[29].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[29].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetE = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[30].Value != null)
                {
                    value = uarttransferclass.l2OffsetE - Convert.ToDouble(dgStat.Rows[row_mean].Cells[30].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[30].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetE = value;
                    }
                }

                // Group F covers columns 31 to 36. The range check applies to the difference, not
                // to the mean, so a large mean still passes when the old offset is close to it: an
                // offset of 4000000000 and a mean of 3999999999 give 1.
                if (dgStat.Rows[row_mean].Cells[31].Value != null)
                {
                    value = uarttransferclass.d1OffsetF - Convert.ToDouble(dgStat.Rows[row_mean].Cells[31].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[31].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetF = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[32].Value != null)
                {
                    value = uarttransferclass.s1OffsetF - Convert.ToDouble(dgStat.Rows[row_mean].Cells[32].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[32].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetF = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[33].Value != null)
                {
                    value = uarttransferclass.l1OffsetF - Convert.ToDouble(dgStat.Rows[row_mean].Cells[33].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[33].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetF = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[34].Value != null)
                {
                    value = uarttransferclass.d2OffsetF - Convert.ToDouble(dgStat.Rows[row_mean].Cells[34].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[34].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetF = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[35].Value != null)
                {
                    value = uarttransferclass.s2OffsetF - Convert.ToDouble(dgStat.Rows[row_mean].Cells[35].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[35].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetF = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[36].Value != null)
                {
                    value = uarttransferclass.l2OffsetF - Convert.ToDouble(dgStat.Rows[row_mean].Cells[36].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[36].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetF = value;
                    }
                }

                // Group G covers columns 37 to 42, again in the order d1, s1, l1, d2, s2, l2. The
                // column index and the field are paired only by their position in this code, so
                // any change to the grid's column layout must be matched here by hand.
                if (dgStat.Rows[row_mean].Cells[37].Value != null)
                {
                    value = uarttransferclass.d1OffsetG - Convert.ToDouble(dgStat.Rows[row_mean].Cells[37].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[37].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetG = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[38].Value != null)
                {
                    value = uarttransferclass.s1OffsetG - Convert.ToDouble(dgStat.Rows[row_mean].Cells[38].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[38].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetG = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[39].Value != null)
                {
                    value = uarttransferclass.l1OffsetG - Convert.ToDouble(dgStat.Rows[row_mean].Cells[39].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[39].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetG = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[40].Value != null)
                {
                    value = uarttransferclass.d2OffsetG - Convert.ToDouble(dgStat.Rows[row_mean].Cells[40].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[40].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetG = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[41].Value != null)
                {
                    value = uarttransferclass.s2OffsetG - Convert.ToDouble(dgStat.Rows[row_mean].Cells[41].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[41].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetG = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[42].Value != null)
                {
                    value = uarttransferclass.l2OffsetG - Convert.ToDouble(dgStat.Rows[row_mean].Cells[42].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[42].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetG = value;
                    }
                }

                // Group H covers columns 43 to 48. An offset already near the bound can be pushed
                // out by a mean of the same sign as the bound's direction: -4294967000 minus 500
                // gives -4294967500, which is rejected. The offset stays at -4294967000, and the
                // next call with the same mean is rejected again.
                if (dgStat.Rows[row_mean].Cells[43].Value != null)
                {
                    value = uarttransferclass.d1OffsetH - Convert.ToDouble(dgStat.Rows[row_mean].Cells[43].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[43].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetH = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[44].Value != null)
                {
                    value = uarttransferclass.s1OffsetH - Convert.ToDouble(dgStat.Rows[row_mean].Cells[44].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[44].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetH = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[45].Value != null)
                {
                    value = uarttransferclass.l1OffsetH - Convert.ToDouble(dgStat.Rows[row_mean].Cells[45].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[45].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetH = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[46].Value != null)
                {
                    value = uarttransferclass.d2OffsetH - Convert.ToDouble(dgStat.Rows[row_mean].Cells[46].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[46].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetH = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[47].Value != null)
                {
                    value = uarttransferclass.s2OffsetH - Convert.ToDouble(dgStat.Rows[row_mean].Cells[47].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[47].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetH = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[48].Value != null)
                {
                    value = uarttransferclass.l2OffsetH - Convert.ToDouble(dgStat.Rows[row_mean].Cells[48].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[48].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetH = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[49].Value != null)
                {
                    value = uarttransferclass.d1OffsetI - Convert.ToDouble(dgStat.Rows[row_mean].Cells[49].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[49].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetI = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[50].Value != null)
                {
                    value = uarttransferclass.s1OffsetI - Convert.ToDouble(dgStat.Rows[row_mean].Cells[50].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[50].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetI = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[51].Value != null)
                {
                    value = uarttransferclass.l1OffsetI - Convert.ToDouble(dgStat.Rows[row_mean].Cells[51].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[51].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetI = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[52].Value != null)
                {
                    value = uarttransferclass.d2OffsetI - Convert.ToDouble(dgStat.Rows[row_mean].Cells[52].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[52].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetI = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[53].Value != null)
                {
                    value = uarttransferclass.s2OffsetI - Convert.ToDouble(dgStat.Rows[row_mean].Cells[53].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[53].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetI = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[54].Value != null)
                {
                    value = uarttransferclass.l2OffsetI - Convert.ToDouble(dgStat.Rows[row_mean].Cells[54].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[54].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetI = value;
                    }
                }

                // Group J covers columns 55 to 60. Fractional means carry through unchanged: 300
                // minus 0.75 leaves 299.25 both in the field and in the cell text "299.25".
                if (dgStat.Rows[row_mean].Cells[55].Value != null)
                {
                    value = uarttransferclass.d1OffsetJ - Convert.ToDouble(dgStat.Rows[row_mean].Cells[55].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[55].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetJ = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[56].Value != null)
                {
                    value = uarttransferclass.s1OffsetJ - Convert.ToDouble(dgStat.Rows[row_mean].Cells[56].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[56].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetJ = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[57].Value != null)
                {
                    value = uarttransferclass.l1OffsetJ - Convert.ToDouble(dgStat.Rows[row_mean].Cells[57].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[57].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetJ = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[58].Value != null)
                {
                    value = uarttransferclass.d2OffsetJ - Convert.ToDouble(dgStat.Rows[row_mean].Cells[58].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[58].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetJ = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[59].Value != null)
                {
                    value = uarttransferclass.s2OffsetJ - Convert.ToDouble(dgStat.Rows[row_mean].Cells[59].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[59].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetJ = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[60].Value != null)
                {
                    // Example for l2OffsetJ: an offset of -20 and a mean of -20 give 0, shown as
                    // "0.00", because subtracting a negative mean adds its magnitude.
                    value = uarttransferclass.l2OffsetJ - Convert.ToDouble(dgStat.Rows[row_mean].Cells[60].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[60].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetJ = value;
                    }
                }

                // Group K covers columns 61 to 66. As in every earlier group, the step writes the
                // cell first and then the field, so if the grid write throws, the field keeps its
                // old value.
                if (dgStat.Rows[row_mean].Cells[61].Value != null)
                {
                    value = uarttransferclass.d1OffsetK - Convert.ToDouble(dgStat.Rows[row_mean].Cells[61].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[61].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetK = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[62].Value != null)
                {
                    value = uarttransferclass.s1OffsetK - Convert.ToDouble(dgStat.Rows[row_mean].Cells[62].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[62].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetK = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[63].Value != null)
                {
                    value = uarttransferclass.l1OffsetK - Convert.ToDouble(dgStat.Rows[row_mean].Cells[63].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[63].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetK = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[64].Value != null)
                {
                    value = uarttransferclass.d2OffsetK - Convert.ToDouble(dgStat.Rows[row_mean].Cells[64].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[64].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetK = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[65].Value != null)
                {
                    value = uarttransferclass.s2OffsetK - Convert.ToDouble(dgStat.Rows[row_mean].Cells[65].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[65].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetK = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[66].Value != null)
                {
                    value = uarttransferclass.l2OffsetK - Convert.ToDouble(dgStat.Rows[row_mean].Cells[66].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[66].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetK = value;
                    }
                }

                // Group L covers columns 67 to 72, the final six. Column 72 is the highest index
                // touched, so both the mean row and the offset row need at least 73 cells, or the
                // indexer throws when it reaches a missing one.
                if (dgStat.Rows[row_mean].Cells[67].Value != null)
                {
                    value = uarttransferclass.d1OffsetL - Convert.ToDouble(dgStat.Rows[row_mean].Cells[67].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[67].Value = value.ToString("F2");
                        uarttransferclass.d1OffsetL = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[68].Value != null)
                {
                    value = uarttransferclass.s1OffsetL - Convert.ToDouble(dgStat.Rows[row_mean].Cells[68].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[68].Value = value.ToString("F2");
                        uarttransferclass.s1OffsetL = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[69].Value != null)
                {
                    value = uarttransferclass.l1OffsetL - Convert.ToDouble(dgStat.Rows[row_mean].Cells[69].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[69].Value = value.ToString("F2");
                        uarttransferclass.l1OffsetL = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[70].Value != null)
                {
                    // Example for d2OffsetL: 65536.5 minus 0.5 gives 65536, shown as "65536.00".
                    value = uarttransferclass.d2OffsetL - Convert.ToDouble(dgStat.Rows[row_mean].Cells[70].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[70].Value = value.ToString("F2");
                        uarttransferclass.d2OffsetL = value;
                    }
                }

                if (dgStat.Rows[row_mean].Cells[71].Value != null)
                {
                    value = uarttransferclass.s2OffsetL - Convert.ToDouble(dgStat.Rows[row_mean].Cells[71].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[71].Value = value.ToString("F2");
                        uarttransferclass.s2OffsetL = value;
                    }
                }

                // Last step. The method returns nothing and raises nothing of its own, so callers
                // see the change only through the offset row and the uarttransferclass fields.
                if (dgStat.Rows[row_mean].Cells[72].Value != null)
                {
                    value = uarttransferclass.l2OffsetL - Convert.ToDouble(dgStat.Rows[row_mean].Cells[72].Value);
                    if (value < 4294967296.0 && value > -4294967296.0)
                    {
                        dgStat.Rows[row_offset].Cells[72].Value = value.ToString("F2");
                        uarttransferclass.l2OffsetL = value;
                    }
                }
            }
        }
    }
}

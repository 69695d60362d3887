/*
 * Builds the column headers of a tab-separated statistics log by appending to a string the caller
 * passes by reference. It can add a sweep/timestamp prefix and, in "Coolidge" modes, a PLOT1/PLOT2
 * banner row. It then writes a name row and a statistics-label row, each laid out as a slot-A
 * block, a separating tab, a slot-B block and a closing block of extra columns. Which labels
 * appear, and how many, depends on state read at call time: the two slot modes and plot names on
 * uarttransferclass, its IsLitSupported flag, m_driverclass.is_adpdclopen and is_sweep_started.
 * Labels are right-aligned to a minimum width by composite formatting, and exceptions are
 * reported, not rethrown.
 */
using System;
using System.Windows.Forms;

using MetroFramework.Forms;
using MetroFramework.Controls;

using Analog.DriverClasses;
using Analog.Register;
using NetworkTransferClass;
using ZedGraph;
using MathNet.Filtering.FIR;
using System.Net.Sockets;
using Analog.Generic;
using ADPDServices;


namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        /// <summary>
        /// Appends to rawdata rather than replacing it. When rawdata arrives empty, the timestamp
        /// prefix is added first; otherwise the caller's text starts the first row (the banner row
        /// in "Coolidge" modes, the name row otherwise). Each step reassigns rawdata, so anything
        /// built before an exception stays in the caller's variable.
        /// </summary>
        public void saverawdata_slotnames(ref string rawdata)
        {
            try
            {
                // This is evaluated before the prefix is added, because afterwards rawdata is no
                // longer empty. It is true only when this call writes the two-cell sweep prefix
                // and neither slot is in "Coolidge" mode. That is the case where the name row
                // shares a line with the prefix cells, so the statistics row needs one extra blank
                // cell to match.
                bool sweepPrefix = rawdata == "" && is_sweep_started && uarttransferclass.current_modeA != "Coolidge" && uarttransferclass.current_modeB != "Coolidge";
                // The prefix is written only on an empty start, so text already present in rawdata
                // is not prefixed again.
                if (rawdata == "")
                {
                    if (is_sweep_started)
                    {
                        // Writes two leading cells, each followed by a tab. {0,5} pads to at least
                        // five characters but never truncates, so these longer labels appear
                        // unchanged.
                        rawdata = rawdata + string.Format("{0,5}\t{1,5}\t", "Sweep Register Details", "Timestamp");
                    }
                    else
                    {
                        // With no sweep running, a single leading cell "Timestamp" and its tab are
                        // written.
                        rawdata = rawdata + string.Format("{0,5}\t", "Timestamp");
                    }
                }
                // The banner row appears when either slot is in "Coolidge" mode and ends with
                // "\n", so the name row starts on a new line. The first three fields are joined
                // without tabs, giving ten spaces and "PLOT1" in one cell. After "Timestamp\t",
                // PLOT1 falls in the second cell, above the first slot-A name.
                if (uarttransferclass.current_modeA == "Coolidge" || uarttransferclass.current_modeB == "Coolidge")
                {
                    if (uarttransferclass.IsLitSupported)
                    {
                        // With LIT support, 24 tabs follow PLOT1, so PLOT2 lands 24 cells further
                        // right. Slot A's 24 names fill the cells after its empty leading field,
                        // and the separating tab puts slot B's first name in the cell under PLOT2.
                        rawdata = rawdata + string.Format("{0,5}{1,5}{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\n", "", "", "PLOT1", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "PLOT2");
                    }
                    else
                    {
                        // Without LIT support the suffix groups drop from six to four, so 16 tabs
                        // separate PLOT1 from PLOT2, matching the 16 slot-A names.
                        rawdata = rawdata + string.Format("{0,5}{1,5}{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\n", "", "", "PLOT1", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "PLOT2");
                    }
                }
                // Name row, slot A. A mode string not matched by any case appends nothing, leaving
                // the slot-A block out of this row.
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":

                        // In slot-off mode, is_adpdclopen picks the labels. When it is set, names
                        // are built from sts_plot_a as in the plotted "Coolidge" branch; otherwise
                        // the fixed SlotA channel labels are used.
                        if (m_driverclass.is_adpdclopen)
                        {
                            // IsLitSupported chooses six suffix groups (with L1 and L2) or four
                            // (without).
                            if (uarttransferclass.IsLitSupported)
                            {
                                // Writes 25 fields: one empty leading field, then the groups D1,
                                // S1, L1, D2, S2 and L2 with four copies each. The four copies sit
                                // above the four statistics written under them in the next row.
                                // For example, an sts_plot_a of "X" yields " X_D1" four times,
                                // then " X_S1" four times, and so on.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}", "", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_L2", uarttransferclass.sts_plot_a + "_L2", uarttransferclass.sts_plot_a + "_L2", uarttransferclass.sts_plot_a + "_L2");
                            }
                            else
                            {
                                // Uses the same layout without the L groups: the empty field plus
                                // 16 names, four each of D1, S1, D2 and S2.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}", "", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2");
                            }

                        }
                        else
                        {
                            // Writes 20 fields, four copies each of Ch1 to Ch4 and Sum, with no
                            // empty leading field. The Ch1 and Ch2 labels carry a leading space in
                            // their literal text.
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum");
                        }
                        break;
                    // The four sample formats share a single 20-column layout, identical to the
                    // slot-off fallback above. The header is therefore the same for 16- and 32-bit
                    // and for sum and four-channel modes.
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":

                        rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum");
                        break;
                    // "Coolidge" slot A writes 25 cells with LIT support and 17 without, whether
                    // the plot is off or plotted.
                    case "Coolidge":

                        
                        // A slot-A plot set to PLOT_OFF still writes its full group of columns,
                        // each labelled with the off value itself, so the column count does not
                        // change when a plot is switched off. This branch starts with an empty
                        // field, as the plotted branch below does.
                        if (uarttransferclass.sts_plot_a == "PLOT_OFF")
                        {

                            // LIT support adds the L1 and L2 groups, giving 24 off-value cells
                            // after the empty one instead of 16.
                            if (uarttransferclass.IsLitSupported)
                            {
                                // Writes "" followed by sts_plot_a 24 times, the same 25-field
                                // count as the plotted layout below.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}", "", uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a);
                            }
                            else
                            {
                                // Writes "" followed by sts_plot_a 16 times, 17 fields in all.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}", "", uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a, uarttransferclass.sts_plot_a);
                            }
                          
                        }
                        else
                        {

                            // A plotted slot A uses the same suffix scheme as the slot-off branch
                            // with is_adpdclopen set.
                            if (uarttransferclass.IsLitSupported)
                            {
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}", "", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_L1", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_L2", uarttransferclass.sts_plot_a + "_L2", uarttransferclass.sts_plot_a + "_L2", uarttransferclass.sts_plot_a + "_L2");
                            }
                            else
                            {
                                // Without LIT support the L1 and L2 groups are left out, giving 17
                                // fields including the empty one.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}", "", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_D1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_S1", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_D2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2", uarttransferclass.sts_plot_a + "_S2");

                            }
                        
                        }

                       
                        break;
                }

                // This is the tab between the slot-A and slot-B blocks. Slot-A blocks end without
                // a tab, so this is the only separator between them. It is added when at least one
                // of the two modes is not "ADPDDrv_SLOT_OFF".
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    rawdata = rawdata + "\t";
                }

                // Name row, slot B. Unlike slot A, every slot-B block starts directly with a name
                // and has no empty leading field. That gives 24 fields with LIT support, 16
                // without, and 20 for the fixed labels.
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":

                        // Follows the same is_adpdclopen rule as slot A, building names from
                        // sts_plot_b with the same suffix groups.
                        if (m_driverclass.is_adpdclopen)
                        {

                            if (uarttransferclass.IsLitSupported)
                            {
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_L2", uarttransferclass.sts_plot_b + "_L2", uarttransferclass.sts_plot_b + "_L2", uarttransferclass.sts_plot_b + "_L2");
                            }
                            else
                            {
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2");
                            }
                        }
                        else
                        {
                            // Writes the fixed SlotB labels, 20 fields, four each of Ch1 to Ch4
                            // and Sum, none with a leading space.
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum");
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":

                        // The four sample formats share the same 20-column slot-B layout as the
                        // fallback above.
                        rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum");
                        break;
                    // "Coolidge" slot B writes 24 cells with LIT support and 16 without, whether
                    // the plot is off or plotted.
                    case "Coolidge":

                       

                        // Slot B's off value is "PLOT2_OFF", a different string from the
                        // "PLOT_OFF" tested for slot A. When it matches, every cell holds that
                        // value, so the cell count equals the plotted layout.
                        if (uarttransferclass.sts_plot_b == "PLOT2_OFF")
                        {
                            if (uarttransferclass.IsLitSupported)
                            {
                                // Writes sts_plot_b 24 times with no empty leading field.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b);
                            }
                            else
                            {
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b, uarttransferclass.sts_plot_b);
                            }
                        }
                        else
                        {
                            if (uarttransferclass.IsLitSupported)
                            {
                                // A plotted slot B gets four copies each of the D1, S1, L1, D2, S2
                                // and L2 suffixes, 24 cells.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_L1", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_L2", uarttransferclass.sts_plot_b + "_L2", uarttransferclass.sts_plot_b + "_L2", uarttransferclass.sts_plot_b + "_L2");
                            }
                            else
                            {
                                // Without LIT support only D1, S1, D2 and S2 remain, 16 cells.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_D1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_S1", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_D2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2", uarttransferclass.sts_plot_b + "_S2");

                            }

                        }

                        break;
                }

                // Closes the name row with a five-cell block of four "Math.Opn" cells and "USER".
                // It sits above the Mean/Offset/StdDev/SNR/COMMENTS block that ends the statistics
                // row.
                if (rawdata != "")
                {
                    // Separates the slot-B block from the closing block; slot-B blocks end without
                    // a tab.
                    rawdata = rawdata + "\t";

                    // "USER" uses width 6 and becomes "  USER"; the format ends with a tab. The
                    // name row then ends with "\r\n", whereas the banner row ended with "\n".
                    // "NNN" fills the first cell of the statistics row.
                    rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,6}\t", "Math.Opn", "Math.Opn", "Math.Opn", "Math.Opn", "USER");
                    // With the sweep prefix on the name line (Coolidge names start a line of
                    // their own), a blank cell follows NNN to match its extra leading cell.
                    rawdata = rawdata + "\r\nNNN\t" + (sweepPrefix ? "\t" : "");
                }

                // Statistics row, slot A. Each group of four names gets " Mean", "Offset",
                // "StdDev" and "SNR"; " Mean" is already five characters and "SNR" is padded to "
                // SNR". No empty leading field is written here; in "Coolidge" mode, the empty
                // leading name cell sits above "NNN".
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":

                        if (m_driverclass.is_adpdclopen)
                        {
                            if (uarttransferclass.IsLitSupported)
                            {
                                // Writes 24 labels in six groups of four, matching the 24 suffixed
                                // names written with LIT support.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                            }
                            else
                            {
                                // Writes 16 labels for the four groups without LIT support.
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                            }
                        }
                        else
                        {
                            // Writes 20 labels for the five fixed channel groups.
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");

                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":

                        // The sample formats get the same 20 labels as their 20 fixed names.
                        rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "Coolidge":

                        // The statistics row does not test "PLOT_OFF", so an off plot gets the
                        // same labels as a plotted one. The counts still agree, because the off
                        // branch writes as many name cells.
                        if (uarttransferclass.IsLitSupported)
                        {
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        }
                        else
                        {
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        }
                        break;
                }

                // Uses the same separator rule as the name row, so both rows carry the same number
                // of slot-separating tabs.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    rawdata = rawdata + "\t";
                }

                // Statistics row, slot B, with the same counts as the slot-B names: 24 or 16 when
                // built from plot names, 20 for the fixed labels.
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":

                        if (m_driverclass.is_adpdclopen)
                        {

                            if (uarttransferclass.IsLitSupported)
                            {
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                            }
                            else
                            {
                                rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                            }


                        }
                        else
                        {
                            // Writes 20 labels to match the fixed SlotB names.
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");

                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":

                        rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "Coolidge":

                        // "PLOT2_OFF" is not tested here either; the off branch wrote as many name
                        // cells as the plotted one.
                        if (uarttransferclass.IsLitSupported)
                        {
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        }
                        else
                        {
                            rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        }
                        break;
                }
                // Closes the statistics row under the "Math.Opn"/"USER" block. The text ends with
                // a tab and no line break.
                if (rawdata != "")
                {
                    rawdata = rawdata + "\t";
                    // "Mean" and "SNR" are padded to " Mean" and "  SNR"; "COMMENTS" is longer
                    // than six characters and is written unchanged.
                    rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,6}\t", "Mean", "Offset", "StdDev", "SNR", "COMMENTS");
                }

            }
            catch(Exception Ex)
            {
                // The exception message goes to the console before the fixed report below. The
                // method then returns normally, with rawdata holding whatever was appended before
                // the failure.
                Console.WriteLine(Ex.Message);
                // Logs a fixed message naming this method; the exception is not rethrown.
                ExceptionPrint.PrintInfo("Exception in Statistics saverawdata_slotnames");
            }
        }
    }
}

/*
 * Builds the tab-separated header rows (channel names, then Mean/Offset/StdDev/SNR labels) that go
 * before exported statistics. One layout is per slot and follows the current slot modes; the other
 * covers twelve slots. Both append to a string the caller owns. The same form part also gives
 * tooltip text to controls and tool strip items for every tooltip category, raises the worker stop
 * flag and waits on the worker thread, and labels the dgStat grid from the chip id and the chosen
 * view. The header builders, Start, Stop and HeaderInitialize catch exceptions and only log them,
 * while the tooltip methods let exceptions propagate.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using MetroFramework.Forms;
using MetroFramework;
using Analog.Generic;

using Analog.DriverClasses;

using System.Reflection;
using Analog.AWSCloud;


namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        #region Equations
        /// <summary>
        /// Extends rawdata in place with a name row and a statistics row. Each row holds the slot A
        /// group, the slot B group and a nine-cell math group. Example: an empty rawdata, no sweep
        /// and both modes ADPDDrv_4CH_32 give 1 + 40 + 40 + 9 = 90 cells on each row, so every
        /// label sits under its name.
        /// </summary>
        public void saverawdata_slotnames_Efuse(ref string rawdata)
        {
            try
            {
                // Taken before rawdata grows, because once the first cells are appended rawdata is
                // no longer empty and the test cannot be repeated.
                bool sweepPrefix = rawdata == "" && is_sweep_started;
                if (rawdata == "")
                {
                    if (is_sweep_started)
                    {
                        // A {n,5} item right-aligns its text in at least five characters and never
                        // truncates, so "Timestamp" is written whole while "SNR" becomes two
                        // spaces followed by SNR.
                        rawdata += string.Format("{0,5}\t{1,5}\t", "Sweep Register Details", "Timestamp");
                    }
                    else
                    {
                        rawdata += string.Format("{0,5}\t", "Timestamp");
                    }
                }
                // Only the five listed mode strings add cells; any other value of current_modeA
                // adds nothing for slot A to either row.
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":
                        // ADPDDrv_SLOT_OFF still writes a 20-cell group: five columns (Ch1 to Ch4
                        // and Sum), each named four times so each of its Mean, Offset, StdDev and
                        // SNR cells has a name above it.
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                         " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        // The summed and four-channel modes double the group to 40 cells,
                        // following each column's four raw cells with four Calib_ cells.
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                           " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " Calib_SlotA_Ch1", " Calib_SlotA_Ch1", " Calib_SlotA_Ch1", " Calib_SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " Calib_SlotA_Ch2", " Calib_SlotA_Ch2", " Calib_SlotA_Ch2", " Calib_SlotA_Ch2",
                           "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "Calib_SlotA_Ch3", "Calib_SlotA_Ch3", "Calib_SlotA_Ch3", "Calib_SlotA_Ch3",
                           "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "Calib_SlotA_Ch4", "Calib_SlotA_Ch4", "Calib_SlotA_Ch4", "Calib_SlotA_Ch4",
                           "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "Calib_SlotA_Sum", "Calib_SlotA_Sum", "Calib_SlotA_Sum", "Calib_SlotA_Sum");
                        break;
                }
                // The slot groups end without a tab, so this separator is what divides the slot A
                // group from the slot B group; it is added only when at least one mode is not
                // ADPDDrv_SLOT_OFF.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    rawdata += "\t";
                }
                // Mirrors the slot A switch with SlotB_ names and the same 20- or 40-cell group
                // sizes.
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                        "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                        "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "Calib_SlotB_Ch1", "Calib_SlotB_Ch1", "Calib_SlotB_Ch1", "Calib_SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "Calib_SlotB_Ch2", "Calib_SlotB_Ch2", "Calib_SlotB_Ch2", "Calib_SlotB_Ch2",
                        "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "Calib_SlotB_Ch3", "Calib_SlotB_Ch3", "Calib_SlotB_Ch3", "Calib_SlotB_Ch3",
                        "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "Calib_SlotB_Ch4", "Calib_SlotB_Ch4", "Calib_SlotB_Ch4", "Calib_SlotB_Ch4",
                        "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "Calib_SlotB_Sum", "Calib_SlotB_Sum", "Calib_SlotB_Sum", "Calib_SlotB_Sum");
                        break;
                }
                if (rawdata != "")
                {
                    rawdata += "\t";

                    // Math group for the name row: four Math.Opn cells, four Calib_Math.Opn cells
                    // and a USER cell padded to six characters, each followed by a tab.
                    rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,6}\t",
                                                    "Math.Opn", "Math.Opn", "Math.Opn", "Math.Opn", "Calib_Math.Opn", "Calib_Math.Opn", "Calib_Math.Opn", "Calib_Math.Opn", "USER");

                    // Ends the name row. NNN fills the leading cell of the statistics row so the
                    // stat labels sit under their names. With the sweep prefix a blank cell
                    // follows NNN to match the name row's extra leading cell.
                    rawdata += "\r\n" + "NNN" + "\t" + (sweepPrefix ? "\t" : "");
                }
                // This switch must mirror the name-row switch case by case; changing a mode's
                // group size in only one of them shifts every later label under the wrong name.
                switch (uarttransferclass.current_modeA)
                {

                    case "ADPDDrv_SLOT_OFF":
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                        " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                }


                // Same separator rule as on the name row, so both rows keep the same cell count.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    rawdata += "\t";
                }
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                        " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                        " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                        " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                        " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                        " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                }

                if (rawdata != "")
                {
                    rawdata += "\t";
                    // Nine labels under the math group: four stats for Math.Opn, four for
                    // Calib_Math.Opn, then COMMENTS under USER.
                    rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,6}\t",
                        "Mean", "Offset", "StdDev", "SNR", "Mean", "Offset", "StdDev", "SNR", "COMMENTS");
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged; rawdata keeps whatever cells were appended before the
                // exception.
                Console.WriteLine(ex.Message);

                ExceptionPrint.PrintInfo("Exception in Statistics saverawdata_slotnames_Efuse");
            }
        }
        /// <summary>
        /// Appends a twelve-slot header. An optional PLOT row is written when either mode is
        /// Coolidge, followed by a name row and a statistics row. With IsLitSupported each slot
        /// takes 24 cells (D1, S1, L1, D2, S2, L2, four each); without it, 16 (D1, S1, D2, S2).
        /// slot is read at indices 0 to 11, so it must hold at least twelve entries, or the
        /// exception is logged and rawdata is left part-built.
        /// </summary>
        public void saverawdata_slotnamesMultiSlot(ref string rawdata)
        {
            try
            {
                // Slot i is labelled slotval followed by i + 1, so the first slot reads PLOT1 and
                // the last PLOT12.
                string slotval = "PLOT";

                // Same leading prefix as the Efuse header, but no sweep flag is kept here; the
                // statistics row below always starts with the fixed NNN lead whatever prefix was
                // written.
                if (rawdata == "")
                {
                    if (is_sweep_started)
                    {
                        rawdata += string.Format("{0,5}\t{1,5}\t", "Sweep Register Details", "Timestamp");
                    }
                    else
                    {
                        rawdata += string.Format("{0,5}\t", "Timestamp");
                    }
                }
                // The PLOT cells go on the same line as the Timestamp prefix, before the first
                // line break.
                if (uarttransferclass.current_modeA == "Coolidge" || uarttransferclass.current_modeB == "Coolidge")
                {

                    for (int i = 0; i < 12; i++)
                    {
                        if (uarttransferclass.IsLitSupported)
                        {

                            // {0,0} and {1,0} insert empty strings with no padding; the remaining
                            // items give PLOTn followed by 24 empty cells, each cell trailed by a
                            // tab.
                            rawdata += string.Format("{0,0}{1,0}{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}",
                         "", "", slotval + (i + 1).ToString(), "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
                        }
                        else
                        {
                            // Without LIT support each slot gets PLOTn plus 16 empty cells.
                            rawdata += string.Format("{0,0}{1,0}{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}",
                         "", "", slotval + (i + 1).ToString(), "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
                        }
                    }
                }
                // Ends the previous row with a bare line feed (the Efuse header uses carriage
                // return plus line feed) and indents the name row by nine spaces, the width of the
                // statistics row's "   NNN   " lead.
                rawdata += "\n         ";
                for (int i = 0; i < 12; i++)
                {
                    if (uarttransferclass.IsLitSupported)
                    {
                        // Here each cell is preceded by a tab rather than followed by one, so the
                        // first slot's names start right after the indent cell.
                        rawdata += string.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}",
                             slot[i] + "_D1", slot[i] + "_D1", slot[i] + "_D1", slot[i] + "_D1", slot[i] + "_S1", slot[i] + "_S1", slot[i] + "_S1", slot[i] + "_S1", slot[i] + "_L1", slot[i] + "_L1", slot[i] + "_L1", slot[i] + "_L1", slot[i] + "_D2", slot[i] + "_D2", slot[i] + "_D2", slot[i] + "_D2", slot[i] + "_S2", slot[i] + "_S2", slot[i] + "_S2", slot[i] + "_S2", slot[i] + "_L2", slot[i] + "_L2", slot[i] + "_L2", slot[i] + "_L2");
                    }
                    else
                    {
                        rawdata += string.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}",
                        slot[i] + "_D1", slot[i] + "_D1", slot[i] + "_D1", slot[i] + "_D1", slot[i] + "_S1", slot[i] + "_S1", slot[i] + "_S1", slot[i] + "_S1", slot[i] + "_D2", slot[i] + "_D2", slot[i] + "_D2", slot[i] + "_D2", slot[i] + "_S2", slot[i] + "_S2", slot[i] + "_S2", slot[i] + "_S2");
                    }
                }
                if (rawdata != "")
                {
                    // Four Math.Opn cells and a USER cell padded to six characters close the name
                    // row.
                    rawdata += "\t";
                    rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,6}\t",
                                                    "Math.Opn", "Math.Opn", "Math.Opn", "Math.Opn", "USER");
                }
                // On the name row the optional separator comes after the math group; on the
                // statistics row it comes before the math labels.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    rawdata += "\t";
                }
                // Starts the statistics row; NNN sits in nine characters to line up with the name
                // row's nine-space indent.
                rawdata += "\n   NNN   ";
                // Must make the same IsLitSupported choice as the name loop, so each slot's
                // four-label groups sit under its six or four channel names.
                for (int i = 0; i < 12; i++)
                {
                    if (uarttransferclass.IsLitSupported)
                    {
                        rawdata += string.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}",
                             " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                             " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                    }
                    else
                    {
                        rawdata += string.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                    }
                }
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    rawdata += "\t";
                }

                if (rawdata != "")
                {
                    // Four stat labels under the four Math.Opn cells, then COMMENTS under USER.
                    rawdata += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,6}\t",
                                                    "Mean", "Offset", "StdDev", "SNR", "COMMENTS");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                ExceptionPrint.PrintInfo("Exception in Statistics saverawdata_slotnames");
            }
        }
        #endregion
        /// <summary>
        /// Runs the tooltip pass once per CATEGORY value, in enum order. A later category whose
        /// lookup returns text replaces what an earlier one set on the same control or item; an
        /// empty lookup leaves it as it was.
        /// </summary>
        public void ApplyToolTips()
        {
            foreach (ToolTipHandler.CATEGORY name in Enum.GetValues(typeof(ToolTipHandler.CATEGORY)))
            {
                ApplyTooltips(this, name);
            }

        }

        /// <summary>
        /// Controls come from TemplateViewClass.GetControls. Any with an empty Name is skipped,
        /// since tooltip lookups are keyed by name.
        /// </summary>
        private void ApplyTooltips(Control form, ToolTipHandler.CATEGORY category)
        {
            IEnumerable<Control> controls = TemplateViewClass.GetControls(form);

            foreach (Control ctrl in controls)
            {
                if (ctrl.Name != string.Empty)
                {
                    //Check for ToolStrip (ToolStripMenuItem or ToolStripButton)
                    if (ctrl is ToolStrip)
                    {
                        // The is test also matches types derived from ToolStrip, but
                        // SetToolTip_ToolStrip acts only on exact ToolStrip, MenuStrip and
                        // StatusStrip, so other derived strips such as ContextMenuStrip get no
                        // tooltip from either branch.
                        SetToolTip_ToolStrip(ctrl, category);
                    }
                    else
                    {
                        SetToolTip_Controls(ctrl, category);
                    }
                }
            }
        }
        public void SetToolTip_ToolStrip(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            //Check for ToolStrip (ToolStripMenuItem or ToolStripButton)
            if (ctrl.GetType() == typeof(ToolStrip)
                        || ctrl.GetType() == typeof(MenuStrip)
                        || ctrl.GetType() == typeof(StatusStrip))
            {
                // Only the strip's direct Items are visited; items nested in drop-down menus are
                // not looked up.
                foreach (ToolStripItem obj in ((ToolStrip)ctrl).Items)
                {
                    string toolTipText = TemplateViewClass.GetToolTipName(obj.Name, category);
                    if (toolTipText != string.Empty)
                    {
                        obj.ToolTipText = toolTipText;
                    }
                }
            }
        }
        public void SetToolTip_Controls(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            // Registers text with the form's toolTipStatistics component; an empty lookup leaves
            // any tooltip already set on the control.
            string toolTipText = TemplateViewClass.GetToolTipName(ctrl.Name, category);
            if (toolTipText != string.Empty)
            {
                this.toolTipStatistics.SetToolTip(ctrl, toolTipText);
            }
        }
        public bool Start()
        {
            // Logs the runtime type name through Trace, so a derived form reports its own name.
            Trace.TraceInformation(GetType().Name);
            bool retval;
            try
            {
                // Start only clears m_stopThread and reports true; it creates and starts no thread
                // itself. The catch raises the flag again, drops m_workerThread and reports false.
                m_stopThread = false;
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                m_stopThread = true;
                m_workerThread = null;
                retval = false;
            }
            return retval;
        }
        /**
         *@brief Statistic class stop method will stop statiscs thread.
         */
        public bool Stop()
        {
            try
            {
                m_stopThread = true;

                // Stop read thread (with 600ms timeout)
                if (m_workerThread != null)
                {
                    m_stopThread = true;
                    // If the worker has not ended in time it is aborted, and the second Join has
                    // no timeout, so Stop blocks until the thread actually exits.
                    if (!m_workerThread.Join(600))
                    {
                        m_workerThread.Abort();
                        m_workerThread.Join();
                    }
                    // Clearing the reference makes a later Stop take the no-thread path and return
                    // false.
                    m_workerThread = null;

                    return true;
                }
                else
                {
                    // Reached when there is no worker thread to stop.
                    Console.WriteLine("m_workerThread != null");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Statistics Stop :" + ex.Message);

                ExceptionPrint.PrintInfo("Exception in Statistics Stop");
            }
            // Returns true only when a worker thread existed and has ended; with no thread, or
            // after an exception, the result is false.
            return false;
        }
        /// <summary>
        /// Resets and relabels dgStat. It clears header texts, then labels either the ADPDCL layout
        /// (chip id up to 0x416) or the slot A/slot B layout with calibrated columns, and finally
        /// fills empty offset cells with 0. Column and row positions come from fields; an index
        /// outside the grid throws, is only logged, and leaves the grid partly labelled.
        /// </summary>
        public void HeaderInitialize()
        {
            try
            {
                for (int j = 1; j <= col_Opr_calibrated; j++)
                {
                    // Headers are blanked first so that only the columns labelled below show text.
                    dgStat.Columns[j].HeaderText = "";
                }
                if (uarttransferclass.chipid <= 0x416)
                {
                    // The MultiSlot View tab of the open ADPDCL window gets its headers from
                    // MultiHeaderUpdate instead of the per-slot labels below.
                    if (m_driverclass.is_adpdclopen && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                    {
                        MultiHeaderUpdate();
                    }
                    else
                    {
                        // Only the low byte of chipid is compared, so any chip id whose low byte
                        // equals one of the three chip constants takes this branch.
                        if ((uarttransferclass.chipid & 0xFF) == uarttransferclass.CHIP400x || (uarttransferclass.chipid & 0xFF) == uarttransferclass.CHIP410x || (uarttransferclass.chipid & 0xFF) == uarttransferclass.CHIP410x_0xc1)
                        {
                            // Underscores are replaced in the shared uarttransferclass fields
                            // themselves, so the change stays for every later reader.
                            uarttransferclass.SlotA_Adpdcl = uarttransferclass.SlotA_Adpdcl.Replace('_', ' ');
                            uarttransferclass.SlotB_Adpdcl = uarttransferclass.SlotB_Adpdcl.Replace('_', ' ');
                            // The slot A name goes only on the first visible column among 1 to 6,
                            // while the rest stay blank from the reset, so the name reads as
                            // heading the slot; slot B uses columns 7 to 12 the same way.
                            for (int j = 1; j <= 6; j++)
                            {
                                if (dgStat.Columns[j].Visible)
                                {
                                    dgStat.Columns[j].HeaderText = uarttransferclass.SlotA_Adpdcl;
                                    break;
                                }
                            }

                            for (int j = 7; j <= 12; j++)
                            {
                                if (dgStat.Columns[j].Visible)
                                {
                                    dgStat.Columns[j].HeaderText = uarttransferclass.SlotB_Adpdcl;
                                    break;
                                }

                            }
                            // Both slots reuse the same six channelFieldADPDCL labels: column 1
                            // and column 7 read entry 0, column 6 and column 12 read entry 5.
                            for (int columns = 1; columns <= 12; columns++)
                            {
                                if (columns <= 6)
                                {
                                    dgStat.Rows[row_channel].Cells[columns].Value = channelFieldADPDCL[columns - 1];
                                }
                                else
                                {
                                    dgStat.Rows[row_channel].Cells[columns].Value = channelFieldADPDCL[columns - 7];
                                }

                                // Each labelled cell gets its own new bold 11-point Segoe UI font.
                                dgStat.Rows[row_channel].Cells[columns].Style.Font = new Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);
                            }

                        }
                    }
                    // Column 73 is labelled whenever ADPDCL is open, in the MultiSlot View case as
                    // well.
                    if (m_driverclass.is_adpdclopen)
                    {
                        dgStat.Rows[row_channel].Cells[73].Value = "Opr Val";
                        dgStat.Rows[row_channel].Cells[73].Style.Font = new Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);
                    }
                }
                else
                {
                    //Header Merge and Cell Declaration
                    for (int i = col_ch1A; i <= col_sumA + 1; i++)
                    {
                        // As in the ADPDCL branch, only the first visible column in the slot's
                        // range gets the slot name; slot A's range runs one column past col_sumA.
                        if (dgStat.Columns[i].Visible)
                        {
                            dgStat.Columns[i].HeaderText = "Slot A";
                            break;
                        }
                    }
                    for (int i = col_ch1B; i <= col_sumB; i++)
                    {
                        if (dgStat.Columns[i].Visible)
                        {
                            dgStat.Columns[i].HeaderText = "Slot B";
                            break;
                        }
                    }
                    // Columns up to col_sumA + 1 take channelFieldADPD[columns - 1], and later
                    // columns take channelFieldADPD[columns - 11], so column 11 reads entry 0.
                    for (int columns = 1; columns <= col_sumB_calibrated; columns++)
                    {
                        if (columns <= (col_sumA + 1))
                        {
                            dgStat.Rows[row_channel].Cells[columns].Value = (string)channelFieldADPD[columns - 1];
                            // In a summed mode this runs after the cell's own label on every slot
                            // A iteration, so the first channel cell and its calibrated partner
                            // end up holding sum and sum_calibrated.
                            if (uarttransferclass.current_modeA == "ADPDDrv_SUM_16" || uarttransferclass.current_modeA == "ADPDDrv_SUM_32")
                            {
                                dgStat.Rows[row_channel].Cells[col_ch1A].Value = sum;
                                dgStat.Rows[row_channel].Cells[col_ch1A_calibrated].Value = sum_calibrated;
                            }
                        }
                        else
                        {
                            dgStat.Rows[row_channel].Cells[columns].Value = (string)channelFieldADPD[columns - 11];
                            // Same override for slot B's first channel cell and its calibrated
                            // partner when slot B is in a summed mode.
                            if (uarttransferclass.current_modeB == "ADPDDrv_SUM_16" || uarttransferclass.current_modeB == "ADPDDrv_SUM_32")
                            {
                                dgStat.Rows[row_channel].Cells[col_ch1B].Value = sum;
                                dgStat.Rows[row_channel].Cells[col_ch1B_calibrated].Value = sum_calibrated;
                            }
                        }

                        dgStat.Rows[row_channel].Cells[columns].Style.Font = new Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);

                    }

                    // The operation value columns get a raw and a calibrated label in bold.
                    dgStat.Rows[row_channel].Cells[col_Opr].Value = "Opr Val";
                    dgStat.Rows[row_channel].Cells[col_Opr].Style.Font = new Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);
                    dgStat.Rows[row_channel].Cells[col_Opr_calibrated].Value = "Opr Val-Calib";
                    dgStat.Rows[row_channel].Cells[col_Opr_calibrated].Style.Font = new Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);
                }

                #region For Offset Value
                // Only empty offset cells in columns 1 to 73 are set to 0; cells that already hold
                // a value keep it.
                for (int columns = 1; columns <= 73; columns++)
                {
                    if (dgStat.Rows[row_offset].Cells[columns].Value == null)
                    {
                        dgStat.Rows[row_offset].Cells[columns].Value = 0;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are only written to the console; labels set before the failure remain.
                Console.WriteLine("Exception in HeaderInitialize : " + ex.Message);
            }
        }
    }
}

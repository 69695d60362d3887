/*
 * Turns one ADPDCL stream record, given as a JSON line, into CSV output. Parse_ADPDCLAppStream
 * reads the record's Source and hands the same line and output path to one of twelve numbered
 * per-source parsers, whose numbering depends on the app type. The other methods write to a
 * PacketInformation's FileCsvWrite: a date/time preamble, a header row for channel 1 (with or
 * without QOffset titles) or channel 2, and data rows for either channel. Each header and row
 * picks its columns from static flags held elsewhere (LitStatus, QoffsetStatus, MathOpStatus,
 * ECGUnitType and PPGFilterType). The layout therefore depends on those flags at the moment of
 * each call, not on the arguments.
 */
using M2M2toJSON;
using MathNet.Numerics.LinearAlgebra.Double;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace M2M2toJSON
{
    [Guid("1FFB9909-6435-4284-8CC9-29D5E6900D94")]
    public partial class ADPDCLAppStreamClass
    {
 //Parse ADPDCLAppstream
        public void Parse_ADPDCLAppStream(string jsonline, string output_csv_path)
        {
            // Deserialized only to read ADPDCLAppStream.Source; the chosen parser is given the raw
            // jsonline, not this object. Source is matched as a string, so a value such as "01" or
            // " 1" matches no case.
            var ADPDCLstrobj = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(jsonline);
            // Under PERSEUS the sources are numbered from 1, so Source N goes to
            // Parse_ADPDCLAppStreamN. A Source outside "1" to "12" matches no case, and nothing is
            // written for that line.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                switch (ADPDCLstrobj.ADPDCLAppStream.Source)
                {
                    case "1":
                        Parse_ADPDCLAppStream1(jsonline, output_csv_path);
                        break;
                    case "2":
                        Parse_ADPDCLAppStream2(jsonline, output_csv_path);
                        break;
                    case "3":
                        Parse_ADPDCLAppStream3(jsonline, output_csv_path);
                        break;
                    case "4":
                        Parse_ADPDCLAppStream4(jsonline, output_csv_path);
                        break;
                    case "5":
                        Parse_ADPDCLAppStream5(jsonline, output_csv_path);
                        break;
                    case "6":
                        Parse_ADPDCLAppStream6(jsonline, output_csv_path);
                        break;
                    case "7":
                        Parse_ADPDCLAppStream7(jsonline, output_csv_path);
                        break;
                    case "8":
                        Parse_ADPDCLAppStream8(jsonline, output_csv_path);
                        break;
                    case "9":
                        Parse_ADPDCLAppStream9(jsonline, output_csv_path);
                        break;
                    case "10":
                        Parse_ADPDCLAppStream10(jsonline, output_csv_path);
                        break;
                    case "11":
                        Parse_ADPDCLAppStream11(jsonline, output_csv_path);
                        break;
                    case "12":
                        Parse_ADPDCLAppStream12(jsonline, output_csv_path);
                        break;
                }
            }
            else
            {
                // For every other app type the numbering starts at 0 and is shifted up by one.
                // Source "3" goes to Parse_ADPDCLAppStream4 here, while under PERSEUS the same "3"
                // goes to Parse_ADPDCLAppStream3. "12", or any value outside "0" to "11", falls
                // through with no output.
                switch (ADPDCLstrobj.ADPDCLAppStream.Source)
                {
                    case "0":
                        Parse_ADPDCLAppStream1(jsonline, output_csv_path);
                        break;
                    case "1":
                        Parse_ADPDCLAppStream2(jsonline, output_csv_path);
                        break;
                    case "2":
                        Parse_ADPDCLAppStream3(jsonline, output_csv_path);
                        break;
                    case "3":
                        Parse_ADPDCLAppStream4(jsonline, output_csv_path);
                        break;
                    case "4":
                        Parse_ADPDCLAppStream5(jsonline, output_csv_path);
                        break;
                    case "5":
                        Parse_ADPDCLAppStream6(jsonline, output_csv_path);
                        break;
                    case "6":
                        Parse_ADPDCLAppStream7(jsonline, output_csv_path);
                        break;
                    case "7":
                        Parse_ADPDCLAppStream8(jsonline, output_csv_path);
                        break;
                    case "8":
                        Parse_ADPDCLAppStream9(jsonline, output_csv_path);
                        break;
                    case "9":
                        Parse_ADPDCLAppStream10(jsonline, output_csv_path);
                        break;
                    case "10":
                        Parse_ADPDCLAppStream11(jsonline, output_csv_path);
                        break;
                    case "11":
                        Parse_ADPDCLAppStream12(jsonline, output_csv_path);
                        break;
                }
            }
        }
 //Date and time write into csv File
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // First preamble line: a label, the header's datetime as day-month-year and as 12-hour
            // clock time with AM/PM, a tz_sec label, then DisassemblePacket.G_Timezone. Five
            // values go with formatArg_4. In each WriteLine here, the number after formatArg_ is
            // one less than the count of values passed, so a new column needs the next formatArg.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            // Second line: the moment as milliseconds since the Unix epoch, read from
            // ParseM2M2headerClass.epochdatetime rather than from datetime above.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
 //Header write into csv File
        public void Channel1WriterHeaderQoffset(Common_Packetstructer.PacketInformation ADPDCL_Info)
        {
            // Header for channel 1 rows that carry QOffset titles; three flags pick among eight
            // layouts. LitStatus 1 adds the L1 family, a nonzero ECGUnitType appends uV_ titles,
            // and MathOpStatus 1 appends ParseM2M2headerClass.OprEqn as the last title.
            if (PMSystemClass.LitStatus == 1)
            {
                // 1+2 light mode 
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Example: LitStatus 1, ECGUnitType 0 and MathOpStatus 1 give eight titles
                    // (Epoch Delta TS, D1, S1, L1, the three QOffset titles and OprEqn), written
                    // with formatArg_7. Without OprEqn there are seven titles and formatArg_6.
                    if (PMSystemClass.MathOpStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1", ParseM2M2headerClass.OprEqn);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1");
                }
                else
                {
                    // Any nonzero ECGUnitType is one case: uV_D1, uV_S1 and uV_L1 follow the
                    // QOffset titles. That makes ten titles, or eleven with OprEqn.
                    if (PMSystemClass.MathOpStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1", "uV_D1", "uV_S1", "uV_L1", ParseM2M2headerClass.OprEqn);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1", "uV_D1", "uV_S1", "uV_L1");
                }
            }
            else
            {
                //1&2,1&4 mode
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Without LitStatus 1 there is no L1 title. PPGFilterType is not read in this
                    // method, so this header has no Filtered titles.
                    if (PMSystemClass.MathOpStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1", ParseM2M2headerClass.OprEqn);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                }
                else
                {
                    // Nonzero ECGUnitType in this mode gives Epoch Delta TS, D1, S1, two QOffset
                    // titles and two uV_ titles. OprEqn is added when MathOpStatus is 1, making
                    // eight titles with formatArg_7.
                    if (PMSystemClass.MathOpStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1", "uV_D1", "uV_S1", ParseM2M2headerClass.OprEqn);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1", "uV_D1", "uV_S1");
                }
            }
        }
 //ADPDCL Channel-1 Header write without Qoffset
        public void Channel1WriterHeader(Common_Packetstructer.PacketInformation ADPDCL_Info)
        {
            // Header for channel 1 without QOffset titles. It makes the same LitStatus,
            // ECGUnitType and MathOpStatus choices as Channel1WriterHeaderQoffset. In the non-lit
            // branch it also checks PPGFilterType, and a nonzero value adds Filtered D1 and
            // Filtered S1.
            if (PMSystemClass.LitStatus == 1)
            {
                // 1+2 light mode 
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Lit layouts here have no Filtered titles, whatever PPGFilterType holds. The
                    // smallest lit header is four titles with formatArg_3.
                    if (PMSystemClass.MathOpStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D1", "S1", "L1", ParseM2M2headerClass.OprEqn);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "D1", "S1", "L1");
                }
                else
                {
                    if (PMSystemClass.MathOpStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "D1", "S1", "L1", "uV_D1", "uV_S1", "uV_L1", ParseM2M2headerClass.OprEqn);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D1", "S1", "L1", "uV_D1", "uV_S1", "uV_L1");
                }
            }
            else
            {
                //1&2,1&4 mode
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Non-lit with plain units: filtering adds two titles and OprEqn adds one. The
                    // four branches below therefore write three, four, five or six titles, with
                    // formatArg_2 to formatArg_5.
                    if (PMSystemClass.MathOpStatus == 1)
                    {
                        // PPGFilterType is only compared with 0, so any other value selects the
                        // filtered layout.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "D1", "S1",ParseM2M2headerClass.OprEqn);
                        else 
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "D1", "S1", "Filtered D1", "Filtered S1",ParseM2M2headerClass.OprEqn);
                    }
                    else
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "D1", "S1");
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D1", "S1", "Filtered D1", "Filtered S1");
                    }
                }
                else
                {
                    // Nonzero ECGUnitType puts the uV_ titles before the Filtered ones. That is
                    // the same order in which Channel1Writer writes UnitData values before
                    // Filtered values.
                    if (PMSystemClass.MathOpStatus == 1)
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "D1", "S1", "uV_D1", "uV_S1",ParseM2M2headerClass.OprEqn);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "D1", "S1", "uV_D1", "uV_S1", "Filtered D1", "Filtered S1",ParseM2M2headerClass.OprEqn);
                    }
                    else
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D1", "S1", "uV_D1", "uV_S1");
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D1", "S1", "uV_D1", "uV_S1", "Filtered D1", "Filtered S1");
                    }
                }
            }
        }
//ADPDCL Channel-2 Header write
        public void Channel2WriterHeader(Common_Packetstructer.PacketInformation ADPDCL_Info)
        {
            // Header for channel 2, with titles suffixed 2 (D2, S2, L2). QoffsetStatus decides
            // whether QOffset titles appear. MathOpStatus is not read, so no OprEqn title is
            // added.
            if (PMSystemClass.LitStatus == 1)
            {
                // 1+2 light mode
                if (PMSystemClass.QoffsetStatus == 1)
                {
                    // Lit with QOffset gives seven titles. When ECGUnitType is nonzero, uV_D2,
                    // uV_S2 and uV_L2 follow, for ten titles with formatArg_9.
                    if (CommonLogSystem.ECGUnitType == 0)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D2", "S2", "L2", "QOffsetD2", "QOffsetS2", "QOffsetL2");
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "Epoch Delta TS", "D2", "S2", "L2", "QOffsetD2", "QOffsetS2", "QOffsetL2", "uV_D2", "uV_S2", "uV_L2");
                }
                else
                {
                    // Lit without QOffset gives four titles, or seven with the uV_ titles. Lit
                    // layouts have no Filtered titles.
                    if (CommonLogSystem.ECGUnitType == 0)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "D2", "S2", "L2");
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D2", "S2", "L2", "uV_D2", "uV_S2", "uV_L2");
                }
            }
            else
            {
                //1&2,1&4 mode
                if (PMSystemClass.QoffsetStatus == 1)
                {
                    // Non-lit with QOffset: D2 and S2 come first, then the QOffset pair. The uV_
                    // pair follows if ECGUnitType is nonzero, and the Filtered pair last if
                    // PPGFilterType is nonzero. Channel2Writer writes its values in this same
                    // order.
                    if (CommonLogSystem.ECGUnitType == 0)
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2", "Filtered D2", "Filtered S2");
                    }
                    else
                    {
                        // Example: nonzero ECGUnitType and PPGFilterType 1 give nine titles ending
                        // in Filtered D2 and Filtered S2, with formatArg_8. Channel2Writer under
                        // the same flags writes nine values with formatArg_8.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2", "uV_D2", "uV_S2");
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2", "uV_D2", "uV_S2", "Filtered D2", "Filtered S2");
                    }
                }
                else
                {
                    // Non-lit without QOffset: at least three titles (Epoch Delta TS, D2, S2). The
                    // uV_ pair and the Filtered pair each add two.
                    if (CommonLogSystem.ECGUnitType == 0)
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "D2", "S2");
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D2", "S2", "Filtered D2", "Filtered S2");
                    }
                    else
                    {
                        // Nonzero ECGUnitType without QOffset gives five titles, or seven with the
                        // Filtered pair.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D2", "S2", "uV_D2", "uV_S2");
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D2", "S2", "uV_D2", "uV_S2", "Filtered D2", "Filtered S2");
                    }
                }
            }
        }
//Adpdcl Channel-1 Data write
        public void Channel1Writer(Common_Packetstructer.PacketInformation ADPDCL_Info, double? Timestamp, int? Dark, int? Signal, int? Lit, double? QoffsetD, double? QoffsetS, double? QoffsetL, double? UnitDataD, double? UnitDataS, double? UnitDataL, double? MathOp, double? FilteredD, double? FilteredS, double? FilteredL)
        {
            // Writes one channel 1 data row. Every value arrives as a nullable argument, and the
            // flags pick which of them are written. Values for columns that are not picked are
            // ignored, so callers may pass null for them. The flags are read in this order:
            // LitStatus, then ECGUnitType, then QoffsetStatus, then PPGFilterType (only in the
            // non-lit branch).
            if (PMSystemClass.LitStatus == 1)
            {
                // 1+2 light mode 
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Lit with plain units: Timestamp, Dark, Signal and Lit, then the three
                    // QOffset values when QoffsetStatus is 1. That is seven values with
                    // formatArg_6, or four with formatArg_3.
                    if (PMSystemClass.QoffsetStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, Timestamp, Dark, Signal, Lit);
                }
                else
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Nonzero ECGUnitType adds UnitDataD, UnitDataS and UnitDataL after the
                        // QOffset values, for ten values with formatArg_9.
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL, UnitDataD, UnitDataS, UnitDataL);
                    }
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, Lit, UnitDataD, UnitDataS, UnitDataL);
                }
            }
            else
            {
                //1&2,1&4 mode
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Non-lit rows write no Lit or QoffsetL value. PPGFilterType decides whether
                    // FilteredD and FilteredS are added at the end.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, QoffsetD, QoffsetS);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, QoffsetD, QoffsetS, FilteredD, FilteredS);
                    }
                    else
                    {
                        // The smallest row: Timestamp, Dark and Signal, with formatArg_2.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, Timestamp, Dark, Signal);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, FilteredD, FilteredS);
                    }
                }
                else
                {
                    // Nonzero ECGUnitType: UnitDataD and UnitDataS come after any QOffset values
                    // and before any filtered values.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Example: QoffsetStatus 1 and PPGFilterType 0 give Timestamp, Dark,
                        // Signal, QoffsetD, QoffsetS, UnitDataD and UnitDataS. That is seven
                        // values with formatArg_6.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, QoffsetD, QoffsetS, UnitDataD, UnitDataS);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, Timestamp, Dark, Signal, QoffsetD, QoffsetS, UnitDataD, UnitDataS, FilteredD, FilteredS);
                    }
                    else
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, UnitDataD, UnitDataS);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, UnitDataD, UnitDataS, FilteredD, FilteredS);
                    }
                }
            }
        }
//Adpdcl Channel-2 Data write
        public void Channel2Writer(Common_Packetstructer.PacketInformation ADPDCL_Info, double? Timestamp, int? Dark, int? Signal, int? Lit, double? QoffsetD, double? QoffsetS, double? QoffsetL, double? UnitDataD, double? UnitDataS, double? UnitDataL, double? MathOp, double? FilteredD, double? FilteredS, double? FilteredL)
        {
            // Writes one channel 2 data row, with the same branches and value order as
            // Channel1Writer. For each combination of LitStatus, ECGUnitType, QoffsetStatus and
            // PPGFilterType, the count and order of values match the titles Channel2WriterHeader
            // writes. Both methods choose QOffset columns by QoffsetStatus.
            if (PMSystemClass.LitStatus == 1)
            {
                // 1+2 light mode 
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // The Lit value comes before the QOffset values, matching L2 before QOffsetD2,
                    // QOffsetS2 and QOffsetL2 in the header.
                    if (PMSystemClass.QoffsetStatus == 1)
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL);
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, Timestamp, Dark, Signal, Lit);
                }
                else
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Ten values with formatArg_9, matching the ten titles of the lit header
                        // with QOffset and nonzero ECGUnitType.
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL, UnitDataD, UnitDataS, UnitDataL);
                    }
                    else
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, Lit, UnitDataD, UnitDataS, UnitDataL);
                }
            }
            else
            {
                //1&2,1&4 mode
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    // Non-lit with plain units: three, five or seven values, depending on whether
                    // the QOffset pair and the filtered pair are added.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, QoffsetD, QoffsetS);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, QoffsetD, QoffsetS, FilteredD, FilteredS);
                    }
                    else
                    {
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, Timestamp, Dark, Signal);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, FilteredD, FilteredS);
                    }
                }
                else
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Example: QoffsetStatus 1, nonzero ECGUnitType and PPGFilterType 1 give
                        // nine values with formatArg_8. Their order matches the nine header
                        // titles: Epoch Delta TS, D2, S2, QOffsetD2, QOffsetS2, uV_D2, uV_S2,
                        // Filtered D2, Filtered S2.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, QoffsetD, QoffsetS, UnitDataD, UnitDataS);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, Timestamp, Dark, Signal, QoffsetD, QoffsetS, UnitDataD, UnitDataS, FilteredD, FilteredS);
                    }
                    else
                    {
                        // Without QOffset, UnitDataD and UnitDataS follow Signal directly. That is
                        // five values, or seven when the filtered pair is added.
                        if (CommonLogSystem.PPGFilterType == 0)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, UnitDataD, UnitDataS);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, UnitDataD, UnitDataS, FilteredD, FilteredS);
                    }
                }
            }
        }
    }
}

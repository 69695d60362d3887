/*
 * Writes the results of configured math operations to a MathOperation CSV file, one row per JSON
 * line, and picks one of three layouts from shared static state. In multislot view, the header
 * lists every expression in MathOperation.math_list, and each row has one cell per configured
 * operation. Otherwise the layout depends on which ADPD channel lists in ParseSensorStreamClass
 * hold data. The D_CH1 layout pairs the equation with the first result, and the CH1 layout can add
 * a calibrated result when eFuse is enabled. The file is opened and its header written once, on
 * the first call that finds data; in the non-multislot layouts, calls that find no channel data
 * write nothing.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace M2M2toJSON
{
    class MathOperationClass
    {

        /// <summary>
        /// CSV writer shared by all three layouts; it stays unset until the header step of
        /// whichever layout runs first.
        /// </summary>
        public Common_Packetstructer.PacketInformation MathResult = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Cleared once by whichever branch first writes the header, so the layout chosen at that
        /// point fixes the header for the whole file; it stays true while no channel has data.
        /// </summary>
        public bool isMathOperationinitial = true;

        public void Parse_MathOperationResult(string jsonline, string output_csv_path)
        {
            try
            {
                if (ParseM2M2headerClass.is_MultislotView)
                {
                    // Every configured operation is checked, but the flag lets only the first one
                    // with channel data write the header, so the source-filter line shows only
                    // that operation's filters.
                    for (int math_i = 0; math_i < MathOperation.math_list.Count; math_i++)
                    {
                        if (ParseSensorStreamClass.MinChannelDataCount(math_i) != 0)
                        {
                            if (isMathOperationinitial == true)
                            {
                                isMathOperationinitial = false;
                                MathResult.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "MathOperation");
                                this.DataTimeWriter(MathResult);
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "MathOperation");

                                string MathfilterColumn = "sourceFilter";
                                string sourceFilters = "";
                                for (int math_i_j = 0; math_i_j < MathOperation.math_list[math_i].no_of_rows; math_i_j++)
                                {
                                    // With no_of_rows 2 and filters a, b and final c, this loop
                                    // and the next line build "sourceFilter0: a, sourceFilter1: b,
                                    // sourceFilterFinal: c".
                                    sourceFilters = sourceFilters + MathfilterColumn + math_i_j + ": " + MathOperation.math_list[math_i].mathFilter[math_i_j] + ", ";
                                }

                                sourceFilters = sourceFilters + "sourceFilterFinal: " + MathOperation.math_list[math_i].mathFilter_final;
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, " ", sourceFilters);
                                // The column header covers every configured operation, not only
                                // math_i, so it lines up with the row loop below, which also runs
                                // over math_list.Count.
                                for (int i = 0; i < MathOperation.math_list.Count; i++)
                                {
                                    MathResult.FileCsvWrite.Write(Common_Packetstructer.formatArg_0, MathOperation.math_list[i].math_expression);

                                    // SepatorType 1 selects semicolon-separated output and any
                                    // other value a comma; the row loop repeats the same choice,
                                    // so cells and header use the same separator.
                                    if (CommonLogSystem.SepatorType == 1)
                                    {
                                        MathResult.FileCsvWrite.Write(";");
                                    }
                                    else
                                    {
                                        MathResult.FileCsvWrite.Write(",");
                                    }
                                }
                                MathResult.FileCsvWrite.WriteLine("");
                            }
                        }

                    }


                    RootObject_MathStream MathOperationObj = JsonConvert.DeserializeObject<RootObject_MathStream>(jsonline);

                    int MathvbuleLength = MathOperation.math_list.Count;
                    int MathOperationCountLength = MathOperationObj.MathOperation.Count;

                    // Iterates the configured count, so an incoming list shorter than math_list
                    // leaves empty cells for the missing operations.
                    for (int i = 0; i < MathvbuleLength; i++)
                    {
                        // An Operation of "-" marks an operation with no result, and it gets an
                        // empty cell just like a missing one. With three configured operations and
                        // incoming entries "r0" and "-", the row is r0, empty, empty, each
                        // followed by a separator.
                        if (i < MathOperationCountLength && MathOperationObj.MathOperation[i].Operation != "-")
                        {
                            MathResult.FileCsvWrite.Write(Common_Packetstructer.formatArg_0, MathOperationObj.MathOperation[i].Result);
                        }
                        else
                        {
                            MathResult.FileCsvWrite.Write(Common_Packetstructer.formatArg_0, "");
                        }

                        if (CommonLogSystem.SepatorType == 1)
                        {
                            MathResult.FileCsvWrite.Write(";");
                        }
                        else
                        {
                            MathResult.FileCsvWrite.Write(",");
                        }
                    }
                    // Every cell, including the last, is followed by a separator, so the row ends
                    // with a trailing separator before the newline.
                    MathResult.FileCsvWrite.WriteLine("");
                }
                else
                {
                    // Outside multislot view the layout is chosen by which channel list is
                    // nonempty at the time of each call.
                    if (ParseSensorStreamClass.adpdlist_D_CH1_P1.Count != 0)
                    {
                        if (isMathOperationinitial == true)
                        {
                            isMathOperationinitial = false;
                            MathResult.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "MathOperation");
                            this.DataTimeWriter(MathResult);
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "MathOperation");

                            string MathFilter0 = "sourceFilter0: " + ParseM2M2headerClass.mathFilter0;
                            string MathFilter1 = "sourceFilter1: " + ParseM2M2headerClass.mathFilter1;
                            string MathFilter2 = "sourceFilter2: " + ParseM2M2headerClass.mathFilter2;
                            string MathFilter3 = "sourceFilter3: " + ParseM2M2headerClass.mathFilter3;
                            string MathFilter4 = "sourceFilterFinal: " + ParseM2M2headerClass.mathFilter4;

                            // formatArg_4 takes five values here, as in DataTimeWriter, putting
                            // the four source filters and the final filter on one line.
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, MathFilter0, MathFilter1, MathFilter2, MathFilter3, MathFilter4);
                        }

                        // Parse Math operation app stream
                        RootObject_MathStream mathobj = JsonConvert.DeserializeObject<RootObject_MathStream>(jsonline);

                        // Only the first entry of the incoming MathOperation list is written, next
                        // to the equation text from ParseM2M2headerClass; an empty list throws and
                        // is caught below.
                        MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, ParseM2M2headerClass.OprEqn, mathobj.MathOperation[0].Result);
                    }
                    // This branch runs only when the D_CH1 branch did not, so one line gives at
                    // most one row.
                    else if (ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0 || ParseSensorStreamClass.adpdlist_CH1_P2.Count != 0)
                    {
                        if (isMathOperationinitial == true)
                        {
                            isMathOperationinitial = false;
                            MathResult.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "MathOperation");


                            // This layout writes two fixed lines where the other layouts call
                            // DataTimeWriter, and it shifts its label and filter text right by one
                            // empty leading cell.
                            MathResult.FileCsvWrite.WriteLine("Header1");
                             MathResult.FileCsvWrite.WriteLine("Header2");

                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "MathOperation");

                            string MathSrcFilter = "sourceFilter0: " + ParseM2M2headerClass.mathFilter0 + ", sourceFilter1: " + ParseM2M2headerClass.mathFilter1 + ", sourceFilter2: " + ParseM2M2headerClass.mathFilter2 + ", sourceFilter3: " + ParseM2M2headerClass.mathFilter3 + ", sourceFilterFinal: " + ParseM2M2headerClass.mathFilter4;

                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, " ", MathSrcFilter);

                            // With eFuse enabled the header has four cells (empty, equation,
                            // empty, Opr_Calib), matching the four-cell rows written below;
                            // otherwise it has two cells.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "", ParseM2M2headerClass.OprEqn, "", "Opr_Calib");
                            }
                            else {
                                  MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", ParseM2M2headerClass.OprEqn);
                            }
                        }


                        // Parse Math operation app stream
                        RootObject_MathStream mathobj = JsonConvert.DeserializeObject<RootObject_MathStream>(jsonline);

                        // Tests the same flag as the header, so Result lands under the equation
                        // and Result_calib under Opr_Calib in the layout the header set up.
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {                            
                           MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "", mathobj.MathOperation[0].Result, "", mathobj.MathOperation[0].Result_calib);
                        }
                        else
                        {
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1,"", mathobj.MathOperation[0].Result);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Handle exception.
                Console.WriteLine("**** Exception occurred in Parse_MathOperationResult ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the same two preamble lines as BIAAlgoAppStreamClass: local date, 12-hour time
        /// and timezone seconds, then the epoch in milliseconds.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        public class Math_Operation
        {
            /// <summary>
            /// Compared with "-" in multislot view to decide whether Result is written or the cell
            /// is left empty.
            /// </summary>
            public string Operation { get; set; }
            public double Result { get; set; }

            /// <summary>
            /// Written only in the eFuse-enabled CH1 layout; a value missing from the JSON leaves
            /// 0, because the property is not nullable.
            /// </summary>
            public double Result_calib { get; set; }
        }

        public class RootObject_MathStream
        {
            public List<Math_Operation> MathOperation { get; set; }
        }
    }
}

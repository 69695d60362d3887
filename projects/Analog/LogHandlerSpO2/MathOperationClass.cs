/*
 * Writes the results of math operations, read from JSON lines, into a CSV file whose layout
 * depends on the view mode. In multislot view, a header is written once, for the first slot that
 * has channel data, and each line then becomes one row with a cell for each entry of the shared
 * math_list. In single view a line is used only when one of the channel lists holds data, and only
 * the first result is written, along with its calibrated value when is_EfuseEnabled is set. One
 * flag lets only one header be written, whichever branch runs first.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LogHandlerSpO2
{
    class MathOperationClass
    {
        
        public class Math_Operation
        {
            public string Operation { get; set; }
            public double Result { get; set; }
            public double Result_calib { get; set; }
        }

        public class RootObject_MathStream
        {
            public List<Math_Operation> MathOperation { get; set; }

        }

        public Common_Packetstructer.PacketInformation MathResult = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Shared by both view modes and every slot: after the first header is written, no branch
        /// or slot writes another, even if the mode changes later.
        /// </summary>
        public bool isMathOperationinitial = true;

        public void Parse_MathOperationResult(string jsonline, string output_csv_path)
        {
            try
            {
                if (ParseM2M2headerClass.is_MultislotView)
                {
                    #region MultiSlotCode

                    // The loop only finds the first slot with data; once the flag is cleared,
                    // later iterations do nothing.
                    for (int i = 0; i < MathOperation.math_list.Count; i++)
                    {
                        if (ParseSensorStreamClass.MinChannelDataCount(i) != 0)
                        {
                            if (isMathOperationinitial)
                            {
                                isMathOperationinitial = false;
                                MathResult.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "MathOperation");

                                DataTimeWriter(MathResult);
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "MathOperation");

                                string fltr1 = "sourceFilter";
                                string fltr2 = "";
                                // Builds one text cell from this slot's filters; with two rows it
                                // reads "sourceFilter0: a, sourceFilter1: b, sourceFilterFinal:
                                // c".
                                for (int j = 0; j < MathOperation.math_list[i].no_of_rows; j++)
                                {
                                    fltr2 = fltr2 + fltr1 + j + ": " + MathOperation.math_list[i].mathFilter[j] + ", ";
                                }
                                fltr2 = fltr2 + "sourceFilterFinal: " + MathOperation.math_list[i].mathFilter_final;
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, " ", fltr2);


                                // Column names come from every entry of math_list, not only the
                                // slot found above, so they line up with the row loop below; a
                                // separator follows each name, the last one included.
                                for (int j = 0; j < MathOperation.math_list.Count; j++)
                                {
                                    MathResult.FileCsvWrite.Write(Common_Packetstructer.formatArg_0, MathOperation.math_list[j].math_expression);
                                    // Semicolon is used only for the Semicolon value; any other
                                    // SepatorType gives a comma.
                                    if (CommonLogSystem.SepatorType == (int)Common_Packetstructer.SeperatorType.Semicolon)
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

                    // In this mode the row is written on every call, whether or not a header was
                    // written above.
                    var Math_Stream = JsonConvert.DeserializeObject<RootObject_MathStream>(jsonline);

                    // A JSON holding fewer operations than math_list leaves empty cells for the
                    // missing ones.
                    int no_of_col_to_print = MathOperation.math_list.Count;
                    int math_stream_size = Math_Stream.MathOperation.Count;
                    // With a math_list of 3 and a JSON of 2 operations whose second is "-", the
                    // row holds the first Result, an empty cell and an empty cell, each followed
                    // by the separator.
                    for (int j = 0; j < no_of_col_to_print; j++)
                    {
                        // An Operation of "-" leaves its column empty even when a Result is
                        // present.
                        if (j < math_stream_size && Math_Stream.MathOperation[j].Operation != "-") //Normalization
                        {
                            MathResult.FileCsvWrite.Write(Common_Packetstructer.formatArg_0, Math_Stream.MathOperation[j].Result);
                        }
                        else
                        {
                            MathResult.FileCsvWrite.Write(Common_Packetstructer.formatArg_0, "");
                        }

                        if (CommonLogSystem.SepatorType == (int)Common_Packetstructer.SeperatorType.Semicolon)
                        {
                            MathResult.FileCsvWrite.Write(";");
                        }
                        else
                        {
                            MathResult.FileCsvWrite.Write(",");
                        }
                    }
                    MathResult.FileCsvWrite.WriteLine(""); //next line
                    #endregion
                }
                else
                {

                    #region SingleCode
                    // This list is checked first, so when it holds data the other channel lists
                    // are ignored and this row format is used.
                    if (ParseSensorStreamClass.adpdlist_D_CH1_P1.Count != 0)
                    {
                        if (isMathOperationinitial)
                        {
                            isMathOperationinitial = false;
                            MathResult.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "MathOperation");

                            DataTimeWriter(MathResult);
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "MathOperation");
                            // The filter values come from ParseM2M2headerClass fields, not from
                            // math_list as in the multislot header.
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "sourceFilter0: " + ParseM2M2headerClass.mathFilter0,
                                "sourceFilter1: " + ParseM2M2headerClass.mathFilter1, "sourceFilter2: " + ParseM2M2headerClass.mathFilter2,
                                "sourceFilter3: " + ParseM2M2headerClass.mathFilter3, "sourceFilterFinal: " + ParseM2M2headerClass.mathFilter4);
                        }

                        var Math_Stream = JsonConvert.DeserializeObject<RootObject_MathStream>(jsonline);
                        // Each row repeats the OprEqn text next to the first Result only, so
                        // further operations in the line are not written; an empty list throws and
                        // is logged.
                        MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, ParseM2M2headerClass.OprEqn, Math_Stream.MathOperation[0].Result);
                    }

                    // This branch runs only when the block above did not, so one JSON line
                    // produces at most one row.
                    else if ((ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0) || (ParseSensorStreamClass.adpdlist_CH1_P2.Count != 0))
                    {
                        if (isMathOperationinitial)
                        {
                            isMathOperationinitial = false;
                            MathResult.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "MathOperation");

                            // This branch writes these two fixed lines where the other branches
                            // write the date/time block through DataTimeWriter.
                            MathResult.FileCsvWrite.WriteLine("Header1");
                            MathResult.FileCsvWrite.WriteLine("Header2");
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1,"", "MathOperation");
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1," ", "sourceFilter0: " + ParseM2M2headerClass.mathFilter0 + ", sourceFilter1: " + ParseM2M2headerClass.mathFilter1 +
                                ", sourceFilter2: " + ParseM2M2headerClass.mathFilter2 + ", sourceFilter3: " + ParseM2M2headerClass.mathFilter3 +
                                ", sourceFilterFinal: " + ParseM2M2headerClass.mathFilter4);
                            // The header and the rows below check the same is_EfuseEnabled flag,
                            // so the Opr_Calib column appears in both or in neither.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "", ParseM2M2headerClass.OprEqn, "", "Opr_Calib");
                            }
                            else
                            {
                                MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", ParseM2M2headerClass.OprEqn);
                            }
                        }
                        var Math_Stream = JsonConvert.DeserializeObject<RootObject_MathStream>(jsonline);
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // Empty strings fill the first and third cells so the values sit under
                            // the OprEqn and Opr_Calib headings written above.
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "", Math_Stream.MathOperation[0].Result, "", Math_Stream.MathOperation[0].Result_calib);
                        }
                        else
                        {
                            MathResult.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", Math_Stream.MathOperation[0].Result);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing first operation, is only printed; this line's row
                // is lost and later lines are still handled.
                Console.WriteLine("**** Exception occurred in Parse_MathOperationResult ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the local date and time with the timezone value, then the epoch in milliseconds;
        /// only the multislot branch and the first single-view branch call it.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

    }
}

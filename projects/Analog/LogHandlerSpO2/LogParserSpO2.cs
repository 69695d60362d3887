using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Collections;
using System.Configuration;
using static LogHandlerSpO2.MathOperation;

namespace LogHandlerSpO2
{
    /// <summary>
    /// File names and the hash are per instance, but the pending-packet queue, the progress value
    /// and every math sample field are static, so two instances converting at the same time would
    /// read and overwrite each other's state.
    /// </summary>
    public class LogParserSpO2
    {
        //Location where LOG files to be parsed will be placed.
        public static string ApplicationDirectory = AppContext.BaseDirectory;
        public bool ConverterEnable = false;

        /// <summary>
        /// Percentage of the current run, written by ParseM2M2LogFile after every header read and
        /// capped at 100; static, so ProgressValue on any instance returns the latest run's figure.
        /// </summary>
        private static double progressvalue = 0;

        /// <summary>
        /// Set by the using block in ParseM2M2LogFile and disposed when that block ends, so after a
        /// run this field holds a closed writer.
        /// </summary>
        public StreamWriter fileJSON;

        public static int Stat { get; set; }

        public string Destion_filename { get; set; }
        public string Enc_json { get; set; }
        /// <summary>
        /// Set to the output name plus ".json" on each run; this is the file the JSON lines are
        /// written to.
        /// </summary>
        public string FilenameJSON { get; set; }
        /// <summary>
        /// Set to the output name plus ".json.enc"; ParseM2M2LogFile only computes this name and
        /// writes nothing to it.
        /// </summary>
        public string FilenameJSONEnc { get; set; }
        /// <summary>
        /// Upper-case hex SHA-256 of the last file hashed by GenerateHashValue; a failed hash
        /// leaves the previous value in place.
        /// </summary>
        public string Hashvalue { get; set; }


        /// <summary>
        /// Static, so the one pending packet is shared by every instance. It is emptied at the
        /// start of each run.
        /// </summary>
        private static ConcurrentQueue<M2M2Packet> rawpacketQueue = new ConcurrentQueue<M2M2Packet>();

        /// <summary>
        /// Rebuilt on every call of Write_NotParsedPacket with exactly as many bytes as that
        /// packet's not-parsed queue held.
        /// </summary>
        private byte[] notparsedBuff;
        private byte notparsedbyte;
        /// <summary>
        /// The packet most recently taken off rawpacketQueue by Write_ParsedPacket, meaning the one
        /// before the packet just read.
        /// </summary>
        private M2M2Packet prevPacket;

        readonly int[] destinationPacket = { 0xC501 };
        readonly int[] sourcePacket = { 0xC580,
                                        0xC500,
                                        0xC304,
                                        0xC201,
                                        0xC202,
                                        0xC401,
                                        0xC402,
                                        0xC406,
                                        0xC404,
                                        0xC6B0,
                                        0xC691,
                                        0xC405,
                                        0xC400,
                                        0xC101,
                                        0xC102,
                                        0xC300,
                                        0xC301,
                                        0xC800,
                                        0xC801,
                                        0xC803
              };


        /// <summary>
        /// Shared result slot for the single-slot and ADPD math routines; each sample overwrites it
        /// before it is copied into the output pair.
        /// </summary>
        private static double OprVal;
        private static ADPDCLUpdateGraphData CoolidgeData;
        private static ADPDUpdateGraphData ADPDData;
        /// <summary>
        /// The sample fields below are static and are never cleared here: when a source list is
        /// empty its field keeps the value from the previous sample, or from the previous run.
        /// </summary>
        public static double adpddata_D_CH1_P1 = 0;
        public static double adpddata_S_CH1_P1 = 0;
        public static double adpddata_L_CH1_P1 = 0;
        public static double adpddata_D_CH2_P1 = 0;
        public static double adpddata_S_CH2_P1 = 0;
        public static double adpddata_L_CH2_P1 = 0;
        public static double adpddata_D_CH1_P2 = 0;
        public static double adpddata_S_CH1_P2 = 0;
        public static double adpddata_L_CH1_P2 = 0;
        public static double adpddata_D_CH2_P2 = 0;
        public static double adpddata_S_CH2_P2 = 0;
        public static double adpddata_L_CH2_P2 = 0;
        /// <summary>
        /// Passed into CoolidgeData as they stand; nothing in this class assigns them.
        /// </summary>
        public static double dataImpulse1 = 0;
        public static double dataImpulse2 = 0;

        public static double adpddata_CH1_P1 = 0;
        public static double adpddata_CH2_P1 = 0;
        public static double adpddata_CH3_P1 = 0;
        public static double adpddata_CH4_P1 = 0;
        public static double adpddata_SUM_P1 = 0;

        public static double adpddata_CH1_P2 = 0;
        public static double adpddata_CH2_P2 = 0;
        public static double adpddata_CH3_P2 = 0;
        public static double adpddata_CH4_P2 = 0;
        public static double adpddata_SUM_P2 = 0;

        /// <summary>
        /// Calibrated copies are refreshed only when is_EfuseEnabled is set; otherwise they keep
        /// older values and only the raw result is written.
        /// </summary>
        public static double adpddata_CH1_calib_P1 = 0;
        public static double adpddata_CH2_calib_P1 = 0;
        public static double adpddata_CH3_calib_P1 = 0;
        public static double adpddata_CH4_calib_P1 = 0;
        public static double adpddata_SUM_calib_P1 = 0;

        public static double adpddata_CH1_calib_P2 = 0;
        public static double adpddata_CH2_calib_P2 = 0;
        public static double adpddata_CH3_calib_P2 = 0;
        public static double adpddata_CH4_calib_P2 = 0;
        public static double adpddata_SUM_calib_P2 = 0;

        /// <summary>
        /// Built with literal backslashes, so the path assumes Windows separators.
        /// </summary>
        private string vSMLOGDirectoryPath = Path.GetTempPath() + "VSM_LOGS\\";
        private string wEBDirectoryPath = ApplicationDirectory + "LOGS\\WEB_LOGS\\";

        public LogParserSpO2()
        {
            FilenameJSON = string.Empty;
            FilenameJSONEnc = string.Empty;
        }

        /// <summary>
        /// Hashes the whole file with SHA-256 and returns it as upper-case hex through
        /// HashtoString. Any failure, such as a missing file, is printed to the console, and the
        /// method then returns whatever Hashvalue already held, which may be null or the hash of an
        /// earlier file.
        /// </summary>
        public string GenerateHashValue(string filenameJSONEnc)
        {
            using (SHA256 SHA256 = SHA256.Create())
            {
                byte[] hashValue;
                FileStream filestream = null;
                try
                {
                    // FileMode.Open throws when the file does not exist; the catch below turns
                    // that into the unchanged Hashvalue.
                    filestream = new FileStream(filenameJSONEnc, FileMode.Open);
                    filestream.Position = 0;
                    hashValue = SHA256.ComputeHash(filestream);
                    filestream.Close();
                    Hashvalue = HashtoString(hashValue);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in Generating Hash = " + e);
                }
            }
            return Hashvalue;

        }


        /// <summary>
        /// Returns -1 if the input file is missing, -2 for a null output name, -3 for an empty one,
        /// -4 for a null password, and 0 otherwise, including when parsing stopped on an exception.
        /// The resets at the top run before these checks, so even a rejected call clears shared
        /// state.
        /// </summary>
        public int ParseM2M2LogFile(string password, string infilename, string outfilename, string version, string app_version, bool encrypt = false)
        {
            // Must run before the read loop: timestamp baselines and loss counters are statics in
            // other classes, and without this reset the previous file's values would leak into
            // this file's timestamps and loss totals.
            InitTicks();
            M2M2Packet leftoverPacket;
            // Write_ParsedPacket converts only when the queue count equals the expected index; one
            // packet left over from an earlier run would shift that count and make the first
            // comparison match a stale packet.
            while (rawpacketQueue.TryDequeue(out leftoverPacket)) { }
            ParseSensorStreamClass.Init_MathOper_List(); //Initialize the Math operation list in all the slot
            if (File.Exists(infilename) == false) return -1;
            if (outfilename == null) return -2;
            if (outfilename.Length == 0) return -3;
            if (password == null) return -4;

            // For an output name "C:\out\run1" the JSON goes to "C:\out\run1.json"; the encrypted
            // name is only recorded.
            FilenameJSON = outfilename + ".json";
            FilenameJSONEnc = outfilename + ".json.enc";

            try
            {
                // FileShare.ReadWrite lets another process keep the log open for writing while it
                // is read here.
                using (BinaryReader reader = new BinaryReader(File.Open(infilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // The same reader is passed by reference to ExtractHeader and then used for
                    // ReadBytes, so header and payload reads advance one shared stream position.
                    BinaryReader packetReader = reader;
                    using (fileJSON = File.CreateText(FilenameJSON))
                    {
                        FileInfo infile = new FileInfo(infilename);
                        // Progress is measured against 85% of the file length, leaving the rest of
                        // the bar for a later conversion step. Example: a 1000-byte file gives a
                        // denominator of 850, so 425 bytes read shows 50%; the full 1000 bytes
                        // would compute about 117.6 and is capped to 100.
                        long infilelength = infile.Length;
                        double Filelength = 0,
                              convertProgressVal = infilelength * 0.15; // reserving 15% for converting to .csv format
                        infilelength -= ((long)convertProgressVal);

                        double progress = 0;


                        progressvalue = 0;

                        StreamWriter fs = fileJSON;
                        // Cleared per run; while it is true, converted packet lines are not
                        // written and the final math block is skipped.
                        ParseM2M2headerClass.isFilteredSamples = false;
                        JObject version_obj = DisassemblePacket.JsonVersion(version);

                        // The queue must hold two packets before the older one is converted, so
                        // each packet is written one iteration late. Trace: after packet 1 the
                        // count is 1, so nothing is written; after packet 2 the count is 2, so
                        // packet 1 is written; at the end the call with one less writes the last
                        // packet.
                        int index = 1 + 1;

                        ///Writing the version details in .json file while converting...
                        if ((version_obj) != null)
                        {
                            // Formatting.None keeps each JSON object on a single line, which is
                            // what makes the output one object per line.
                            string cid = version_obj.ToString(Formatting.None);
                            fileJSON.WriteLine(cid);
                        }

                        /// Writing the application specific version only for HC.
                        if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                        {
                            JObject app_obj = DisassemblePacket.ApplicationVersion(app_version);
                            if ((app_obj) != null)
                            {
                                string app = app_obj.ToString(Formatting.None);
                                fileJSON.WriteLine(app);
                            }
                        }

                        // This method only ever sets the compensation flag to true; when the
                        // setting is absent, any value left from earlier stays in
                        // ParseM2M2headerClass.
                        if (ConfigurationManager.AppSettings["ENABLE_THERMAL_COMPENSATION"] == "ENABLE")   // Thermal compensation
                        {
                            ParseM2M2headerClass.is_thermal_compensation_enabled = true;
                            String slope = ConfigurationManager.AppSettings["THERMAL_SLOPE"];
                            String TCFactor = ConfigurationManager.AppSettings["THERMAL_CORRECTION_FACTOR"];

                            if (slope != null && slope != string.Empty)
                            {
                                try
                                {
                                    ParseM2M2headerClass.thermal_slope = Convert.ToDouble(slope);
                                }
                                catch (Exception ex)
                                {
                                    ParseM2M2headerClass.thermal_slope = 1;
                                    Console.WriteLine("Exception in Log Update_Thermal_Compensation_Params Slope : " + ex.Message);
                                }
                            }
                            // Same rule for the correction factor, but the fallback on a bad value
                            // is 0.
                            if (TCFactor != null && TCFactor != string.Empty)
                            {
                                try
                                {
                                    ParseM2M2headerClass.thermal_correction_factor = Convert.ToDouble(TCFactor);
                                }
                                catch (Exception ex)
                                {
                                    ParseM2M2headerClass.thermal_correction_factor = 0;
                                    Console.WriteLine("Exception in Log Update_Thermal_Compensation_Params Correction Factor: " + ex.Message);
                                }
                            }

                        }
                        while (true)
                        {

                            // A new DisassemblePacket is created each iteration, yet it is used to
                            // write the previous packet, not this one.
                            M2M2Packet rawpacket = new M2M2Packet();
                            DisassemblePacket dp = new DisassemblePacket();


                            // Records the queue size before this packet is added.
                            rawpacket.Rawpacket_Queue_count = rawpacketQueue.Count;

                            // Reads the header through the shared reader and returns the payload
                            // length; a negative result ends the loop.
                            int packetsize = rawpacket.ExtractHeader(ref packetReader);

                            Filelength += packetsize;
                            progress = ((double)Filelength) * 100 / infilelength;
                            progressvalue = progress;
                            if (progressvalue > 100)
                            {
                                progressvalue = 100;
                            }
                            
                            // End of input: flush the one packet still waiting (queue count 1),
                            // then write any bytes the failed header read collected, and leave the
                            // loop.
                            if (packetsize < 0)
                            {
                                Write_ParsedPacket(ref fs, dp, (index - 1));
                                Write_NotParsedPacket(ref fs, rawpacket, dp);

                                break; 
                            }

                            // BinaryReader.ReadBytes returns fewer bytes than asked for when the
                            // stream ends early; the short payload is queued as it is.
                            rawpacket.Payload = reader.ReadBytes(packetsize);

                            rawpacketQueue.Enqueue(rawpacket);

                            // A false return means the converter returned nothing while the
                            // invalid-timestamp flag was set; the loop stops, the packet just
                            // queued is never written, and the loss and math sections below still
                            // run.
                            if (!Write_ParsedPacket(ref fs, dp, index))
                            {
                                Console.WriteLine("Invalid timestamp observed");
                                break; 
                            }
                            // Bytes this packet's header read could not place are written after
                            // the previous packet's line, keeping the file in read order.
                            Write_NotParsedPacket(ref fs, rawpacket, dp);
                        }

                        // Runs after the loop, so the counters cover the whole file.
                        TotalPacketLoss(fileJSON);
                        // Write the math Operation result
                        if (ParseM2M2headerClass.MathLogged == 1 && !ParseM2M2headerClass.isFilteredSamples) // (MathOperation = 1 & FilterEnabled = 0)
                        {
                            // Tap counters are zeroed before the math routines build their
                            // filters.
                            ParseM2M2headerClass.filtertapCount = 0;
                            ParseM2M2headerClass.filtertapCountB = 0;
                            // Single-slot mode needs data in D_CH1_P1 because that list's length
                            // drives the sample loop; multi-slot mode works out its own sample
                            // counts per math entry.
                            if (ParseM2M2headerClass.is_MultislotView == false)
                            {
                                if (ParseSensorStreamClass.adpdlist_D_CH1_P1.Count != 0)
                                {
                                    CalculateMathOperationADPDCL(fileJSON);
                                }
                            }
                            else
                            {
                                CalculateMathOperationADPDCL_Multislot(fileJSON);
                            }
                            // The ADPD routine runs in addition to the slot routine when either
                            // slot's CH1 list holds samples.
                            if (ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0 || ParseSensorStreamClass.adpdlist_CH1_P2.Count != 0)
                            {
                                CalculateMathOperationADPD(fileJSON);
                            }

                        }



                    }


                }
            }
            catch (Exception e)
            {
                // Any exception ends parsing here and is only printed; the writer is closed by the
                // using blocks and the method still returns 0.
                Console.WriteLine("Exception in Log parser = " + e);

            }

            return 0;
        }

        /// <summary>
        /// Writes one math line per sample of D_CH1_P1. For each index it copies the same index
        /// from every non-empty list, so any non-empty list shorter than D_CH1_P1 throws out of
        /// this method. It then fills the four sources, filters them, chains three operations and
        /// filters the result. Empty lists leave their static field at the last value.
        /// </summary>
        public static void CalculateMathOperationADPDCL(StreamWriter fileJSON)
        {
            string OprEqn2 = "";
            double OprVal2 = 0;
            if (ParseM2M2headerClass.MathLogged == 1) // Enable the math operation
            {
                for (int i = 0; i < ParseSensorStreamClass.adpdlist_D_CH1_P1.Count; i++) // Based on minimum data in the debug list & maximum data count
                {
                    // A fresh list per sample, so each written line holds exactly one
                    // equation/value pair.
                    List<PacketStructureClass.MathOp_Pair> mathoperation = new List<PacketStructureClass.MathOp_Pair>();
                    if (ParseSensorStreamClass.adpdlist_D_CH1_P1.Count != 0)
                    {
                        adpddata_D_CH1_P1 = ParseSensorStreamClass.adpdlist_D_CH1_P1[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_S_CH1_P1.Count != 0)
                    {
                        adpddata_S_CH1_P1 = ParseSensorStreamClass.adpdlist_S_CH1_P1[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_L_CH1_P1.Count != 0)
                    {
                        adpddata_L_CH1_P1 = ParseSensorStreamClass.adpdlist_L_CH1_P1[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_D_CH2_P1.Count != 0)
                    {
                        adpddata_D_CH2_P1 = ParseSensorStreamClass.adpdlist_D_CH2_P1[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_S_CH2_P1.Count != 0)
                    {
                        adpddata_S_CH2_P1 = ParseSensorStreamClass.adpdlist_S_CH2_P1[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_L_CH2_P1.Count != 0)
                    {
                        adpddata_L_CH2_P1 = ParseSensorStreamClass.adpdlist_L_CH2_P1[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_D_CH1_P2.Count != 0)
                    {
                        adpddata_D_CH1_P2 = ParseSensorStreamClass.adpdlist_D_CH1_P2[i]; // Slot B
                    }
                    if (ParseSensorStreamClass.adpdlist_S_CH1_P2.Count != 0)
                    {
                        adpddata_S_CH1_P2 = ParseSensorStreamClass.adpdlist_S_CH1_P2[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_L_CH1_P2.Count != 0)
                    {
                        adpddata_L_CH1_P2 = ParseSensorStreamClass.adpdlist_L_CH1_P2[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_D_CH2_P2.Count != 0)
                    {
                        adpddata_D_CH2_P2 = ParseSensorStreamClass.adpdlist_D_CH2_P2[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_S_CH2_P2.Count != 0)
                    {
                        adpddata_S_CH2_P2 = ParseSensorStreamClass.adpdlist_S_CH2_P2[i];
                    }
                    if (ParseSensorStreamClass.adpdlist_L_CH2_P2.Count != 0)
                    {
                        adpddata_L_CH2_P2 = ParseSensorStreamClass.adpdlist_L_CH2_P2[i];
                    }

                    //Add all the channels to the structure
                    CoolidgeData = new ADPDCLUpdateGraphData
                    {
                        dataDark1 = adpddata_D_CH1_P1,
                        dataSignal1 = adpddata_S_CH1_P1,
                        dataLit1 = adpddata_L_CH1_P1,
                        dataDark2 = adpddata_D_CH2_P1,
                        dataSignal2 = adpddata_S_CH2_P1,
                        dataLit2 = adpddata_L_CH2_P1,

                        data2Dark1 = adpddata_D_CH1_P2,
                        data2Signal1 = adpddata_S_CH1_P2,
                        data2Lit1 = adpddata_L_CH1_P2,
                        data2Dark2 = adpddata_D_CH2_P2,
                        data2Signal2 = adpddata_S_CH2_P2,
                        data2Lit2 = adpddata_L_CH2_P2,

                        dataImpulse1 = dataImpulse1,
                        dataImpulse2 = dataImpulse2,
                    };

                    // Setting the adpd channels to sources from add function.
                    SetMathSourceType(MathSourceType.SOURCE0, CoolidgeData);
                    // SetMathSourceType and the source0–source3 values it fills are static members
                    // of MathOperation, reached through the using static import; later samples
                    // overwrite them.
                    SetMathSourceType(MathSourceType.SOURCE1, CoolidgeData);
                    SetMathSourceType(MathSourceType.SOURCE2, CoolidgeData);
                    SetMathSourceType(MathSourceType.SOURCE3, CoolidgeData);

                    //If filter is applicable for source parameters.

                    if (eFilter_PassType_0 != FILTER_PASSTYPE.NONE && (activeFilter0 != null))
                    {
                        // Each source filter gets one sample per call in time order; skipping a
                        // sample or calling it twice would change what the filter sees.
                        source0 = activeFilter0.ProcessSample(source0);
                    }

                    if (eFilter_PassType_1 != FILTER_PASSTYPE.NONE && (activeFilter1 != null))
                    {
                        source1 = activeFilter1.ProcessSample(source1);
                    }

                    if (eFilter_PassType_2 != FILTER_PASSTYPE.NONE && (activeFilter2 != null))
                    {
                        source2 = activeFilter2.ProcessSample(source2);
                    }

                    if (eFilter_PassType_3 != FILTER_PASSTYPE.NONE && (activeFilter3 != null))
                    {
                        source3 = activeFilter3.ProcessSample(source3);
                    }

                    double adpdCh1 = 0;
                    double adpdCh2 = 0;
                    double adpdCh3 = 0;
                    //Setting the specific type of math operation in source
                    SetMathOperationType(MathOperationType.OPERATION0, ref adpdCh1, ref adpdCh2, ref adpdCh3);
                    // The three operations share adpdCh1..adpdCh3 by reference, so they must run
                    // in this order; the last one leaves the final value in adpdCh3.
                    SetMathOperationType(MathOperationType.OPERATION1, ref adpdCh1, ref adpdCh2, ref adpdCh3);
                    SetMathOperationType(MathOperationType.OPERATION2, ref adpdCh1, ref adpdCh2, ref adpdCh3);

                    OprVal = adpdCh3;

                    //Handling the infitinty
                    if (double.IsInfinity(OprVal))
                    {
                        OprVal = 0;
                    }

                    //If filter is applicable for destination parameters.
                    if (eFilter_PassType != FILTER_PASSTYPE.NONE && (activeFilterInst != null))
                    {
                        OprVal = activeFilterInst.ProcessSample(OprVal);
                    }

                    OprVal2 = OprVal;

                    // The equation label comes from header state and is the same for every sample
                    // of the run.
                    OprEqn2 = ParseM2M2headerClass.OprEqn;

                    mathoperation.Add(new PacketStructureClass.MathOp_Pair(OprEqn2, OprVal2));

                    JObject Math_Log = DisassemblePacket.Math_Operation(mathoperation);

                    if (Math_Log != null)
                    {

                        string mathop = Math_Log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(mathop);
                    }
                }
            }
            return;
        }

        public static void CalculateMathOperationADPDCL_Multislot(StreamWriter fileJSON)
        {
            try
            {
                int whichSlot = 0;
                int whichdatasource = 0;
                string OprEqn2 = "";
                double OprVal2 = 0;
                // If math_list is empty, Max() on the empty array throws, the catch below prints
                // it, and no math line is written.
                int[] Max_Channel_data = new int[math_list.Count];

                for (int i = 0; i < math_list.Count; i++)
                {
                    Max_Channel_data[i] = ParseSensorStreamClass.MinChannelDataCount(i);
                }

                int No_of_Samples = Max_Channel_data.Max();
                for (int j = 0; j < No_of_Samples; j++) //Based on minimum debug sample.
                {

                    List<PacketStructureClass.MathOp_Pair> mathoperation = new List<PacketStructureClass.MathOp_Pair>();

                    for (int k = 0; k < math_list.Count; k++)
                    {
                        // Inputs are reset to 1 and outputs to 0 for every sample, sized to
                        // no_of_rows, so the row indexing below and in Calculate_SourceResult
                        // stays in range.
                        math_list[k].sourceInput_lst.Clear();
                        math_list[k].sourceOutput_lst.Clear();
                        for (int l = 0; l < math_list[k].no_of_rows; l++)
                        {
                            math_list[k].sourceInput_lst.Add(1);
                            math_list[k].sourceOutput_lst.Add(0);
                        }

                        if (Max_Channel_data[k] > j)
                        {
                            for (int i = 0; i < math_list[k].no_of_rows; i++)
                            {
                                whichSlot = 0;
                                whichdatasource = 0;
                                // A row with no source keeps an input of 1, so its output is just
                                // its constant: with constant 2.5 and power 3 the row yields 2.5.
                                if (!math_list[k].sourceSelected_lst[i].Contains("No source"))
                                {
                                    // The slot index and the channel index found in the row's
                                    // source text choose which channel list supplies sample j.
                                    int slotindex = ParseM2M2headerClass.getSlotIndex(math_list[k].sourceSelected_lst[i]);
                                    ParseSensorStreamClass.getSourceDataIndex(math_list[k].sourceSelected_lst[i], ref whichSlot, ref whichdatasource);
                                    List<double> channel_data = ParseSensorStreamClass.GetChannelData(slotindex, whichSlot);
                                    math_list[k].sourceInput_lst[i] = channel_data[j];
                                }
                                else
                                {
                                    math_list[k].sourceInput_lst[i] = 1;
                                }
                            }


                            // Order matters: rows are turned into outputs first, then the outputs
                            // are formatted into an expression string, then that string is
                            // evaluated and filtered.
                            Calculate_SourceResult(k);
                            OprEqn2 = CalculateMathExpression(k); // Source Result --> Expression
                            OprVal2 = Calculate_MathOprResult(OprEqn2, k); // Expression --> Case 1: Integer/Double or Case 2: Moving Average
                            mathoperation.Add(new PacketStructureClass.MathOp_Pair(OprEqn2, OprVal2));

                        }
                        else
                        {
                            // Keeps this entry's position in the line when it has run out of
                            // samples.
                            mathoperation.Add(new PacketStructureClass.MathOp_Pair("-", 0));

                        }
                    }

                    JObject Math_Log = DisassemblePacket.MathOperation_Multislot(mathoperation);

                    if (Math_Log != null)
                    {

                        string mathop = Math_Log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(mathop);
                    }

                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateMathOperationADPDCL_Multislot : " + ex.Message);
            }

            return;

        }

        /// <summary>
        /// For each row of entry j, computes constant × input^power and, when that row has a
        /// filter, passes the result through it. Example: constant 2, input 3, power 2 gives 18. A
        /// negative input with a fractional power yields NaN via Math.Pow, and an exception leaves
        /// the remaining rows at their reset value of 0.
        /// </summary>
        public static void Calculate_SourceResult(int j)
        {


            try
            {
                for (int i = 0; i < math_list[j].no_of_rows; i++)
                {
                    math_list[j].sourceOutput_lst[i] = ( math_list[j].constantInput_lst[i]) * ((Math.Pow(math_list[j].sourceInput_lst[i] , math_list[j].powerInput_lst[i])));

                    if (math_list[j].filter_passtype_lst[i] != FILTER_PASSTYPE.NONE && (math_list[j].iFilter_lst[i] != null))
                    {
                        math_list[j].sourceOutput_lst[i] = math_list[j].iFilter_lst[i].ProcessSample(math_list[j].sourceOutput_lst[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_SourceResult API = " + ex);
            }
            return;
        }
        /// <summary>
        /// Builds the text formula for entry j by joining each row's output with its open and close
        /// parenthesis strings and the arithmetic operators between rows; the last row gets no
        /// operator. Example: outputs [1.5, 2], open ["(", ""], close ["", ")"] and operator "+"
        /// give "(1.5 + 2)". On an exception it returns whatever was built so far.
        /// </summary>
        public static string CalculateMathExpression(int j)
        {
            string mathexp = string.Empty;
            try
            {
                int k = j;
                int safe_increment = 0;
                int paranoiac = 0;
                int paranoiac2 = 0;
                List<string> TEMP_srcoutput = new List<string>();

                for (int i = 0; i < math_list[k].sourceSelected_lst.Count(); i++)
                {
                    mathexp = string.Empty;
                    // The long run of optional digits keeps fixed-point notation; exponent form
                    // like "1E-05" would make EvaluateExpression split at the "-" and then fail to
                    // parse "1E". ToString and double.Parse both use the current culture, so the
                    // decimal separator round-trips.
                    mathexp += math_list[k].sourceOutput_lst[i].ToString("0." + new string('#', 339));

                    if (mathexp != string.Empty)
                    {
                        TEMP_srcoutput.Add(mathexp);
                    }

                }

                mathexp = string.Empty;


                foreach (string source in TEMP_srcoutput)
                {
                    if (source == string.Empty)
                    {
                        safe_increment++;
                        paranoiac++;
                        paranoiac2++;
                    }
                    else if (TEMP_srcoutput.Count > safe_increment + 1)
                    {
                        mathexp += math_list[k].open_Par[paranoiac++] + source + math_list[k].close_Par[paranoiac2++] + " " + math_list[k].arithmeticOpr_lst[safe_increment++] + " ";
                    }
                    else
                    {
                        mathexp += math_list[k].open_Par[paranoiac++] + source + math_list[k].close_Par[paranoiac2++];
                    }
                }



            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateMathExpression API = " + e);
            }

            return mathexp;
        }

        /// <summary>
        /// Folds MathOperation.sourceOutput_lst, the static list on MathOperation rather than an
        /// entry in math_list, strictly left to right with the operators in
        /// ParseM2M2headerClass.mathOperation and no precedence. Example: outputs [2, 3, 4] with
        /// ["+", "*"] give (2+3)*4 = 20. An unrecognised symbol consumes no output, and an
        /// exception returns the value reached so far.
        /// </summary>
        public static double Calculate_MathOprResult()
        {
            double OprVal = 0;
            int cnt = 0;
            double temp_res = 0;
            try
            {
                OprVal = MathOperation.sourceOutput_lst[cnt++];

                foreach (string mathOpera in ParseM2M2headerClass.mathOperation)
                {
                    switch (mathOpera)
                    {
                        case "+":
                            temp_res = MathOperation.sourceOutput_lst[cnt++];
                            OprVal += temp_res;
                            break;
                        case "-":
                            temp_res = MathOperation.sourceOutput_lst[cnt++];
                            OprVal -= temp_res;
                            break;
                        case "*":
                            temp_res = MathOperation.sourceOutput_lst[cnt++];
                            OprVal *= temp_res;
                            break;
                        case "/":
                            temp_res = MathOperation.sourceOutput_lst[cnt++];
                            OprVal /= temp_res;
                            // A division or power that produces infinity or NaN resets the running
                            // value to 1, and later operators continue from that 1.
                            if ((double.IsInfinity(OprVal) || double.IsNaN(OprVal)))
                            {
                                OprVal = 1; //Initializing with 1 so that resulting value will not be inifinity.
                            }
                            break;
                        case "^":
                            temp_res = MathOperation.sourceOutput_lst[cnt++];
                            OprVal = (Math.Pow(OprVal, temp_res));
                            if ((double.IsInfinity(OprVal) || double.IsNaN(OprVal)))
                            {
                                OprVal = 1; //Initializing with 1 so that resulting value will not be inifinity.
                            }
                            break;

                    }
                }
                // The shared destination filter runs once per call, on the folded value.
                if (eFilter_PassType != FILTER_PASSTYPE.NONE && (activeFilterInst != null))
                {
                    OprVal = activeFilterInst.ProcessSample(OprVal);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Calculate_MathOprResult API = " + e);
            }

            return OprVal;
        }

        /// <summary>
        /// Evaluates the text built by CalculateMathExpression and then applies entry j's final
        /// filter. A formula that fails to evaluate reaches the filter as 0.
        /// </summary>
        public static double Calculate_MathOprResult(string expression, int j)
        {
            double result = 0;

            try
            {
                result = CalculateExpression(expression); //calculates the math expression
                if (math_list[j].filter_passtype_final != FILTER_PASSTYPE.NONE && (math_list[j].iFilter_final != null))
                {
                    result = math_list[j].iFilter_final.ProcessSample(result);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Calculate_MathOprResult API : " + e.Message);
            }
            return result;
        }

        /// <summary>
        /// Any exception from the parser, including the FormatException for bad parentheses or an
        /// unparsable number, is printed and turned into 0.
        /// </summary>
        private static double CalculateExpression(string expression)
        {
            double result = 0;
            try
            {
                result = EvaluateExpression(expression);
            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in Calculating Expression Result: " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Recursive evaluator. It scans the top level of the string for the operator with the
        /// lowest precedence, taking the rightmost one on ties, splits there and evaluates both
        /// sides. Expressions with no top-level operator are handled by removing outer parentheses,
        /// then leading signs, then sin/cos/tan/sqrt, and finally by parsing a number. Ties going
        /// to the rightmost operator make every operator group from the left: "8-3-2" splits into
        /// "8-3" and "2", giving 3.
        /// </summary>
        private static double EvaluateExpression(string expression)
        {
            int operator_pos = 0;
            int nesting_depth = 0;

            // Remove spaces.
            string expr = expression.Replace(" ", "");

            // If the string is empty, return 0.
            int length = expr.Length;
            // An empty side also lands here, so "3+" evaluates as 3 + 0 and "3*" as 3 * 0.
            if (length == 0) return 0;

            // Examine the string, handling parentheses.
            bool expect_operator = true;
            // Lower enum values bind more loosely; op starts at None (11) and only moves down or
            // stays, so after the scan it holds the loosest top-level operator.
            Precedence op = Precedence.None;
            for (int i = 0; i < length; i++)
            {
                // expect_operator starts true, so a sign at the very start counts as unary.
                string one_char = expr.Substring(i, 1);
                bool is_operator = false;

                // See if this character is an operator.
                switch (one_char)
                {
                    case " ":
                        // Ignore spaces.
                        break;
                    // Marking "(" as an operator makes a sign right after it unary, as in "(-3)".
                    case "(":
                        // This is the start of a nested expression.
                        nesting_depth++;
                        is_operator = true;
                        break;
                    // After ")" a sign is binary, so "(2)-1" splits at the "-".
                    case ")":
                        // This is the end of a nested expression.
                        nesting_depth--;
                        is_operator = false;
                        if (nesting_depth < 0)
                            throw new FormatException(
                                "Too many close parentheses in '" +
                                expression + "'");
                        break;
                    default:
                        // Most of these will be binary operators, but don't
                        // assume that. We check nesting_depth to skip
                        // something in a parenthesized expression.
                        if (nesting_depth == 0)
                        {
                            switch (one_char)
                            {
                                case "^":
                                    is_operator = true;
                                    // ^ is recorded even when a sign came just before it, so unary
                                    // minus binds tighter: "-2^2" splits into "-2" and "2" and
                                    // gives 4.
                                    if (op >= Precedence.Power)
                                    {
                                        op = Precedence.Power;
                                        operator_pos = i;
                                    }
                                    break;
                                // "*" and "/" share one level, so the rightmost one wins: "8/4*2"
                                // becomes (8/4)*2 = 4.
                                case "*":
                                case "/":
                                    is_operator = true;
                                    if (op >= Precedence.Times)
                                    {
                                        op = Precedence.Times;
                                        operator_pos = i;
                                    }
                                    break;
                                // A backslash counts as an operator for the unary test but is
                                // never chosen as a split point, so it ends up in double.Parse and
                                // raises a FormatException.
                                case "\\":
                                    is_operator = true;
                                    break;
                                // Modulus ranks below "*" and "/": "6*4%5" becomes (6*4)%5 = 4,
                                // and "8%3*2" becomes 8%(3*2) = 2.
                                case "%":
                                    is_operator = true;
                                    if (op >= Precedence.Modulus)
                                    {
                                        op = Precedence.Modulus;
                                        operator_pos = i;
                                    }
                                    break;
                                // A sign is recorded as binary only when the character before it
                                // was not an operator, so in "5--3" the split is at the first "-"
                                // and the result is 5-(-3) = 8, and "-3+4" splits at the "+"
                                // giving 1.
                                case "+":
                                case "-":
                                    is_operator = true;
                                    if (!expect_operator && op >= Precedence.Plus)
                                    {
                                        op = Precedence.Plus;
                                        operator_pos = i;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }


                // Any non-operator character, such as a digit, letter or ".", makes the next sign
                // binary.
                expect_operator = is_operator;
            }

            // See if the string has mismatched parentheses.
            if (nesting_depth != 0)
            {
                // A leftover open parenthesis is rejected here; CalculateExpression turns the
                // exception into 0.
                throw new FormatException(
                    "Missing close parenthesis in '" +
                    expression + "'");
            }

            // If there is an operator in the string, split into subexpressions.
            if (op < Precedence.None)
            {
                string lhs = expr.Substring(0, operator_pos);
                string rhs = expr.Substring(operator_pos + 1);
                switch (expr.Substring(operator_pos, 1))
                {
                    case "^":
                        return Math.Pow(
                            EvaluateExpression(lhs),
                            EvaluateExpression(rhs));
                    case "*":
                        return EvaluateExpression(lhs) *
                               EvaluateExpression(rhs);
                    case "/":
                        return EvaluateExpression(lhs) /
                               EvaluateExpression(rhs);
                    case "%":
                        return EvaluateExpression(lhs) %
                               EvaluateExpression(rhs);
                    case "+":
                        return EvaluateExpression(lhs) +
                               EvaluateExpression(rhs);
                    case "-":
                        return EvaluateExpression(lhs) -
                               EvaluateExpression(rhs);
                }
            }

            // See if the first character is "(".
            if (expr.StartsWith("(") && expr.EndsWith(")"))
            {
                // Remove the parentheses. Parse the rest.
                return EvaluateExpression(expr.Substring(1, length - 2));
            }

            // See if the first character is a unary operator.
            if (expr.StartsWith("-"))
                return -EvaluateExpression(expr.Substring(1));
            // A leading sign is handled here only when no binary operator stood at depth 0, e.g.
            // "-(2+3)" gives -5.
            if (expr.StartsWith("+"))
                return EvaluateExpression(expr.Substring(1));

            // See if the expression starts with a function name.
            if ((length > 5) && expr.EndsWith(")"))
            {
                int paren_pos = expr.IndexOf("(");
                if (paren_pos > 0)
                {
                    string func_name = expr.Substring(0, paren_pos);
                    string func_arg = expr.Substring(
                        paren_pos + 1, length - paren_pos - 2);
                    switch (func_name.ToLower())
                    {
                        case "sin":
                            return Math.Sin(EvaluateExpression(func_arg));
                        case "cos":
                            return Math.Cos(EvaluateExpression(func_arg));
                        case "tan":
                            return Math.Tan(EvaluateExpression(func_arg));
                        case "sqrt":
                            return Math.Sqrt(EvaluateExpression(func_arg));
                    }
                }
            }

            // The rest of the expression should be a constant.
            try
            {
                // Parsed with the current culture, matching how CalculateMathExpression formats
                // the numbers.
                return double.Parse(expr);
            }
            catch (Exception)
            {
                throw new FormatException(
                    "Error evaluating '" + expression + "' as a constant.");
            }
        }

        /// <summary>
        /// For each sample index this method runs the four-source formula twice: once on raw ADPD
        /// values with the shared filters, once on gain-calibrated values with filters created
        /// fresh per call. It writes a line with the equation, raw and calibrated results when
        /// is_EfuseEnabled is set, otherwise a line with the raw result only. Slot A values are
        /// divided by GainCalibration_A and slot B values by GainCalibration_B.
        /// </summary>
        public static void CalculateMathOperationADPD(StreamWriter fileJSON)
        {
            string OprEqn = "";
            double OprValRaw = 0;
            double OprValCal = 0;
            int length = 0;
            IFilter calibFilter0 = null, calibFilter1 = null, calibFilter2 = null, calibFilter3 = null, calibFilterInst = null;

            if (ParseM2M2headerClass.MathLogged == 1) // Enable the math operation
            {
                // The calibrated filters are local and rebuilt on every call, so they start fresh
                // each run and never share history with the raw-pass filters.
                CreateFilter(ParseM2M2headerClass.mathFilter0, (int)ParseM2M2headerClass.mathtapCount0, ref calibFilter0, MathSourceType.SOURCE0);
                CreateFilter(ParseM2M2headerClass.mathFilter1, (int)ParseM2M2headerClass.mathtapCount1, ref calibFilter1, MathSourceType.SOURCE1);
                CreateFilter(ParseM2M2headerClass.mathFilter2, (int)ParseM2M2headerClass.mathtapCount2, ref calibFilter2, MathSourceType.SOURCE2);
                CreateFilter(ParseM2M2headerClass.mathFilter3, (int)ParseM2M2headerClass.mathtapCount3, ref calibFilter3, MathSourceType.SOURCE3);
                CreateFilter(ParseM2M2headerClass.mathFilter4, (int)ParseM2M2headerClass.mathtapCount4, ref calibFilterInst, MathSourceType.SOURCE_OUTPUT);

                // The sample count comes from CH1 of slot A, or from slot B when A is empty; any
                // other non-empty list shorter than that count throws.
                if (ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0)
                {
                    length = ParseSensorStreamClass.adpdlist_CH1_P1.Count;
                }
                else
                {
                    length = ParseSensorStreamClass.adpdlist_CH1_P2.Count;
                }
                for (int i = 0; i < length; i++) // Based on minimum data in the debug list & maximum data count
                {
                    List<PacketStructureClass.MathOp_Pair> mathoperation = new List<PacketStructureClass.MathOp_Pair>();
                    List<PacketStructureClass.MathOp_calib_Pair> mathoperation_calib = new List<PacketStructureClass.MathOp_calib_Pair>();
                    if (ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0)
                    {
                        adpddata_CH1_P1 = ParseSensorStreamClass.adpdlist_CH1_P1[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // Example: a raw value of 1200 with GainCalibration_A of 1.2 gives
                            // 1000.
                            adpddata_CH1_calib_P1 = ParseSensorStreamClass.adpdlist_CH1_P1[i] / ParseM2M2headerClass.GainCalibration_A;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH2_P1.Count != 0)
                    {
                        adpddata_CH2_P1 = ParseSensorStreamClass.adpdlist_CH2_P1[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH2_calib_P1 = ParseSensorStreamClass.adpdlist_CH2_P1[i] / ParseM2M2headerClass.GainCalibration_A;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH3_P1.Count != 0)
                    {
                        adpddata_CH3_P1 = ParseSensorStreamClass.adpdlist_CH3_P1[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH3_calib_P1 = ParseSensorStreamClass.adpdlist_CH3_P1[i] / ParseM2M2headerClass.GainCalibration_A;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH4_P1.Count != 0)
                    {
                        adpddata_CH4_P1 = ParseSensorStreamClass.adpdlist_CH4_P1[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH4_calib_P1 = ParseSensorStreamClass.adpdlist_CH4_P1[i] / ParseM2M2headerClass.GainCalibration_A;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_SUM_P1.Count != 0)
                    {
                        adpddata_SUM_P1 = ParseSensorStreamClass.adpdlist_SUM_P1[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_SUM_calib_P1 = ParseSensorStreamClass.adpdlist_SUM_P1[i] / ParseM2M2headerClass.GainCalibration_A;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH1_P2.Count != 0)
                    {
                        // Slot B lists are scaled by GainCalibration_B rather than the slot A
                        // factor.
                        adpddata_CH1_P2 = ParseSensorStreamClass.adpdlist_CH1_P2[i]; // Slot B
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH1_calib_P2 = ParseSensorStreamClass.adpdlist_CH1_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH2_P2.Count != 0)
                    {
                        adpddata_CH2_P2 = ParseSensorStreamClass.adpdlist_CH2_P2[i]; // Slot B
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH2_calib_P2 = ParseSensorStreamClass.adpdlist_CH2_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH3_P2.Count != 0)
                    {
                        adpddata_CH3_P2 = ParseSensorStreamClass.adpdlist_CH3_P2[i]; // Slot B
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH3_calib_P2 = ParseSensorStreamClass.adpdlist_CH3_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_CH4_P2.Count != 0)
                    {
                        adpddata_CH4_P2 = ParseSensorStreamClass.adpdlist_CH4_P2[i]; // Slot B
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH4_calib_P2 = ParseSensorStreamClass.adpdlist_CH4_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }

                    }
                    if (ParseSensorStreamClass.adpdlist_SUM_P2.Count != 0)
                    {
                        adpddata_SUM_P2 = ParseSensorStreamClass.adpdlist_SUM_P2[i]; // Slot B
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_SUM_calib_P2 = ParseSensorStreamClass.adpdlist_SUM_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }

                    }
                    //Add all the channels to the structure
                    ADPDData = new ADPDUpdateGraphData
                    {
                        CH1_A = adpddata_CH1_P1,
                        CH2_A = adpddata_CH2_P1,
                        CH3_A = adpddata_CH3_P1,
                        CH4_A = adpddata_CH4_P1,
                        CH1_B = adpddata_CH1_P2,
                        CH2_B = adpddata_CH2_P2,
                        CH3_B = adpddata_CH3_P2,
                        CH4_B = adpddata_CH4_P2,
                        SUM_SLOTA = adpddata_SUM_P1,
                        SUM_SLOTB = adpddata_SUM_P2,

                    };



                    //*****************
                    // source selection
                    //******************
                    source0 = getSourceSample(ParseM2M2headerClass.mathSource0, ADPDData);
                    // The calibrated pass below runs its own source and destination filter
                    // instances, so each filter receives one sample per time step.
                    source1 = getSourceSample(ParseM2M2headerClass.mathSource1, ADPDData);
                    // getSourceSample picks from ADPDData the channel named by each source setting
                    // in the header.
                    source2 = getSourceSample(ParseM2M2headerClass.mathSource2, ADPDData);
                    source3 = getSourceSample(ParseM2M2headerClass.mathSource3, ADPDData);
                    //*****************





                    //If filter is applicable for source parameters.

                    if (eFilter_PassType_0 != FILTER_PASSTYPE.NONE && (activeFilter0 != null))
                    {
                        // The raw pass uses the shared source filters, which therefore see only
                        // raw samples.
                        source0 = activeFilter0.ProcessSample(source0);
                    }

                    if (eFilter_PassType_1 != FILTER_PASSTYPE.NONE && (activeFilter1 != null))
                    {
                        source1 = activeFilter1.ProcessSample(source1);
                    }

                    if (eFilter_PassType_2 != FILTER_PASSTYPE.NONE && (activeFilter2 != null))
                    {
                        source2 = activeFilter2.ProcessSample(source2);
                    }

                    if (eFilter_PassType_3 != FILTER_PASSTYPE.NONE && (activeFilter3 != null))
                    {
                        source3 = activeFilter3.ProcessSample(source3);
                    }

                    //If filter is applicable for destination parameters.

                    OprVal = 0;
                    // performMathOperation reads the static source0–source3 values set just above,
                    // so sources must be selected and filtered before this call.
                    MathOperation.performMathOperation(ref OprVal);

                    //Handling the infitinty
                    if (double.IsInfinity(OprVal))
                    {
                        OprVal = 0;
                    }

                    if (eFilter_PassType != FILTER_PASSTYPE.NONE && (activeFilterInst != null))
                    {
                        OprVal = activeFilterInst.ProcessSample(OprVal);
                    }

                    // Example: 0.12345678 is stored as 0.123457.
                    OprVal = Math.Round(OprVal, 6);

                    OprValRaw = OprVal;

                    OprEqn = ParseM2M2headerClass.OprEqn;

                    mathoperation.Add(new PacketStructureClass.MathOp_Pair(OprEqn, OprValRaw));

                    // Built now but written only in the branch below when calibration is off.
                    JObject Math_Log = DisassemblePacket.Math_Operation(mathoperation);

                    //********** Calibrated output

                    ADPDData = new ADPDUpdateGraphData
                    {
                        CH1_A = adpddata_CH1_calib_P1,
                        CH2_A = adpddata_CH2_calib_P1,
                        CH3_A = adpddata_CH3_calib_P1,
                        CH4_A = adpddata_CH4_calib_P1,
                        CH1_B = adpddata_CH1_calib_P2,
                        CH2_B = adpddata_CH2_calib_P2,
                        CH3_B = adpddata_CH3_calib_P2,
                        CH4_B = adpddata_CH4_calib_P2,
                        SUM_SLOTA = adpddata_SUM_calib_P1,
                        SUM_SLOTB = adpddata_SUM_calib_P2,

                    };



                    //*****************
                    // source selection
                    //******************
                    source0 = getSourceSample(ParseM2M2headerClass.mathSource0, ADPDData);
                    source1 = getSourceSample(ParseM2M2headerClass.mathSource1, ADPDData);
                    source2 = getSourceSample(ParseM2M2headerClass.mathSource2, ADPDData);
                    source3 = getSourceSample(ParseM2M2headerClass.mathSource3, ADPDData);
                    //*****************






                    //If filter is applicable for source parameters.

                    if (eFilter_PassType_0 != FILTER_PASSTYPE.NONE && (calibFilter0 != null))
                    {
                        source0 = calibFilter0.ProcessSample(source0);
                    }

                    if (eFilter_PassType_1 != FILTER_PASSTYPE.NONE && (calibFilter1 != null))
                    {
                        source1 = calibFilter1.ProcessSample(source1);
                    }

                    if (eFilter_PassType_2 != FILTER_PASSTYPE.NONE && (calibFilter2 != null))
                    {
                        source2 = calibFilter2.ProcessSample(source2);
                    }

                    if (eFilter_PassType_3 != FILTER_PASSTYPE.NONE && (calibFilter3 != null))
                    {
                        source3 = calibFilter3.ProcessSample(source3);
                    }

                    //If filter is applicable for destination parameters.

                    OprVal = 0;
                    // Same static sources, now holding the calibrated values.
                    MathOperation.performMathOperation(ref OprVal);

                    //Handling the infitinty
                    if (double.IsInfinity(OprVal))
                    {
                        OprVal = 0;
                    }

                    if (eFilter_PassType != FILTER_PASSTYPE.NONE && (calibFilterInst != null))
                    {
                        OprVal = calibFilterInst.ProcessSample(OprVal);
                    }

                    OprVal = Math.Round(OprVal, 6);

                    OprValCal = OprVal;

                    OprEqn = ParseM2M2headerClass.OprEqn;
                    // The pair carries both results, so the calibrated line also shows the raw
                    // value for the same sample.
                    mathoperation_calib.Add(new PacketStructureClass.MathOp_calib_Pair(OprEqn, OprValRaw, OprValCal));

                    JObject Math_Log_calib = DisassemblePacket.Math_Operation_calib(mathoperation_calib);

                    // The calibrated pass runs for every sample, but its line is written only when
                    // calibration is enabled.
                    if (ParseM2M2headerClass.is_EfuseEnabled)
                    {

                        if (Math_Log_calib != null)
                        {

                            string mathop = Math_Log_calib.ToString(Newtonsoft.Json.Formatting.None);
                            fileJSON.WriteLine(mathop);
                        }
                    }
                    else
                    {
                        if (Math_Log != null)
                        {

                            string mathop = Math_Log.ToString(Newtonsoft.Json.Formatting.None);
                            fileJSON.WriteLine(mathop);
                        }
                    }
                }



            }
            return;
        }

        /// <summary>
        /// Reads the shared static percentage, so it reflects the most recent run on any instance
        /// and can be polled while ParseM2M2LogFile is running.
        /// </summary>
        public double ProgressValue()
        {
            return progressvalue;
        }
        /// <summary>
        /// Two upper-case hex digits per byte: {0x0A, 0xFF} gives "0AFF", and a 32-byte SHA-256
        /// hash gives 64 characters.
        /// </summary>
        private static string HashtoString(byte[] array)
        {
            int i;
            string hash_string = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append(hash_string);
            for (i = 0; i < array.Length; i++)
            {
                sb.Append(String.Format("{0:X2}", array[i]));
            }
            hash_string = sb.ToString();
            return hash_string;
        }

        /// <summary>
        /// Returns false on the first element it meets, so at most one item is enumerated; an empty
        /// sequence returns true.
        /// </summary>
        private static bool Ienumerable_isEmpty(IEnumerable<LogFileStatus> result)
        {
            foreach (LogFileStatus x in result)
                return false;

            return true;
        }

        /// <summary>
        /// Resets the static timestamp baselines on DisassemblePacket, the first-run flags,
        /// previous sequence numbers and loss counters on CalculatePacketLoss, and two M2M2Packet
        /// flags, so each file starts from the same zero state. An exception partway leaves later
        /// fields unreset and is only printed.
        /// </summary>
        private void InitTicks()
        {
            try
            {
                DisassemblePacket.previouspsticksAdpdA = 0;
                DisassemblePacket.previouspsticksAdpdB = 0;
                DisassemblePacket.previouspsticksAdpdcl = 0;
                DisassemblePacket.previouspsticksAdxl = 0;
                DisassemblePacket.previouspsticksSH_Ecg = 0;
                DisassemblePacket.previouspsticksSH_Bioz = 0;
                DisassemblePacket.previouspsticksHrv = 0;
                DisassemblePacket.previouspsticksBcm = 0;
                DisassemblePacket.previouspsticksBiaAlgo = 0;
                DisassemblePacket.previouspsticksEcg = 0;
                DisassemblePacket.previouspsticksEda = 0;
                DisassemblePacket.previouspsticksSyncAdpd = 0;
                DisassemblePacket.previouspsticksSyncAdxl = 0;
                DisassemblePacket.previouspsticksPpg = 0;
                DisassemblePacket.previouspsticksAgc = 0;
                DisassemblePacket.previouspsticksStaticAgc = 0;
                DisassemblePacket.previouspsticksTemp = 0;
                DisassemblePacket.previouspsticksAD7156 = 0;
                DisassemblePacket.previouspsticksPed = 0;
                DisassemblePacket.previouspsticksBat = 0;
                DisassemblePacket.previouspsticksSQI = 0;
                DisassemblePacket.previouspsticksSWO2 = 0;
                DisassemblePacket.previouspsticksMD = 0;
                DisassemblePacket.previouspsticksRR = 0;
                DisassemblePacket.previouspsticksHrm = 0;
                DisassemblePacket.previouspsticksRRAlgo = 0;
                DisassemblePacket.previouspsticksPRAlgo = 0;
                DisassemblePacket.previouspsticksSpO2 = 0;
                DisassemblePacket.previouspsticksMAX30208 = 0;
                DisassemblePacket.previouspsticksAMA = 0;
                DisassemblePacket.GPMDateTimeTicksDebugRegConfig = 0;


                DisassemblePacket.GPMTimeTicks = 0;
                DisassemblePacket.BatTimeZone_sec = 0;
                DisassemblePacket.GPMDateTimeTicksRef = 0;
                DisassemblePacket.GPMDateTimeTicks = 0;
                DisassemblePacket.GPMDateTimeTicksAdpdA = 0;
                DisassemblePacket.GPMDateTimeTicksAdpdB = 0;
                DisassemblePacket.GPMDateTimeTicksAdpdcl = 0;
                DisassemblePacket.GPMDateTimeTicksAdxl = 0;
                DisassemblePacket.GPMDateTimeTicksHrv = 0;
                DisassemblePacket.GPMDateTimeTicksEcg = 0;
                DisassemblePacket.GPMDateTimeTicksEda = 0;
                DisassemblePacket.GPMDateTimeTicksSyncAdpd = 0;
                DisassemblePacket.GPMDateTimeTicksSyncAdxl = 0;
                DisassemblePacket.GPMDateTimeTicksPpg = 0;
                DisassemblePacket.GPMDateTimeTicksPedo = 0;
                DisassemblePacket.GPMDateTimeTicksTemp = 0;
                DisassemblePacket.GPMDateTimeTicksAD7156 = 0;
                DisassemblePacket.GPMDateTimeTicksBat = 0;
                DisassemblePacket.GPMDateTimeTicksAgc = 0;
                DisassemblePacket.GPMDateTimeTicksStaticAgc = 0;
                DisassemblePacket.GPMDateTimeTicksSqi = 0;
                DisassemblePacket.GPMDateTimeTicksMD = 0;
                DisassemblePacket.GPMDateTimeTicksSWO2 = 0;
                DisassemblePacket.GPMDateTimeTicksRR = 0;
                DisassemblePacket.GPMDateTimeTicksHrm = 0;
                DisassemblePacket.GPMDateTimeTicksRRAlgo = 0;
                DisassemblePacket.GPMDateTimeTicksPRAlgo = 0;

                DisassemblePacket.GPMDateTimeTicksSpO2 = 0;
                DisassemblePacket.GPMDateTimeTicksMAX30208 = 0;
                DisassemblePacket.GPMDateTimeTicksAMA = 0;
                CalculatePacketLoss.adpdFirstrun = true;
                CalculatePacketLoss.adxlFirstrun = true;
                CalculatePacketLoss.ecgFirstrun = true;
                CalculatePacketLoss.edaFirstrun = true;
                CalculatePacketLoss.syncppgFirstrun = true;
                CalculatePacketLoss.ppgFirstrun = true;
                CalculatePacketLoss.tempFirstrun = true;
                CalculatePacketLoss.pedoFirstrun = true;
                CalculatePacketLoss.agcFirstrun = true;
                CalculatePacketLoss.staticAgcFirstrun = true;
                CalculatePacketLoss.prevAdpdseqA = 0;
                CalculatePacketLoss.prevAdpdseqB = 0;
                CalculatePacketLoss.prevAdxlseq = 0;
                CalculatePacketLoss.prevEcgseq = 0;
                CalculatePacketLoss.prevEdaseq = 0;
                CalculatePacketLoss.prevSyncppgseq = 0;
                CalculatePacketLoss.prevPpgseq = 0;
                CalculatePacketLoss.prevTempseq = 0;
                CalculatePacketLoss.prevPedoseq = 0;
                CalculatePacketLoss.prevAgcseq = 0;
                CalculatePacketLoss.prevStaticAgcseq = 0;
                CalculatePacketLoss.noOfAdpdlossA = 0;
                CalculatePacketLoss.noOfAdpdlossB = 0;
                CalculatePacketLoss.noOfAdxlloss = 0;
                CalculatePacketLoss.noOfEcgloss = 0;
                CalculatePacketLoss.noOfEdaloss = 0;
                CalculatePacketLoss.noOfSyncppgloss = 0;
                CalculatePacketLoss.noOfPpgloss = 0;
                CalculatePacketLoss.noOfTemploss = 0;
                CalculatePacketLoss.noOfPedoloss = 0;
                CalculatePacketLoss.noOfAgcloss = 0;
                CalculatePacketLoss.noOfStaticAgcloss = 0;

                DisassemblePacket.GPMDateTimeTicksAdpdA = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdpdB = DisassemblePacket.GPMDateTimeTicks;

                // A stale invalid-timestamp flag would make Write_ParsedPacket report failure and
                // end the next run early.
                M2M2Packet.isTimestampInvalid = false;
                M2M2Packet.IsLastNotparsedPacket = false;

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initTicks = " + e.Message);
            }
        }
        /// <summary>
        /// Hashes the file at jsonpath and returns a bare file name, without directory, built from
        /// its base name and the hash. Example: "C:\logs\run1.m2m2.json" becomes "run1-&lt;hex
        /// hash&gt;.json". If hashing fails, the hash part is whatever Hashvalue held before.
        /// </summary>
        private string Modify_JsonFilename(string jsonpath)
        {
            string fname = string.Empty;
            try
            {
                Hashvalue = GenerateHashValue(jsonpath);
                string filename = Path.GetFileNameWithoutExtension(jsonpath);
                // GetFileNameWithoutExtension removes only the last extension, so the ".m2m2" left
                // over is removed here.
                filename = filename.Replace(".m2m2", string.Empty);
                DateTime CurrDate = System.DateTime.Now;
                string month = CurrDate.Month.ToString();
                if (month.Length == 1)
                    month = "0" + month;
                string day = CurrDate.Day.ToString();
                if (day.Length == 1)
                    day = "0" + day;
                string hour = CurrDate.Hour.ToString();
                if (hour.Length == 1)
                    hour = "0" + hour;
                string minute = CurrDate.Minute.ToString();
                if (minute.Length == 1)
                    minute = "0" + minute;
                string second = CurrDate.Second.ToString();
                if (second.Length == 1)
                    second = "0" + second;
                // Milliseconds are padded to three digits: 7 gives "007", 45 gives "045".
                string milsec = CurrDate.Millisecond.ToString();
                if (milsec.Length == 1)
                    milsec = "00" + milsec;
                else if (milsec.Length == 2)
                    milsec = "0" + milsec;
                string Dt = CurrDate.Year.ToString() + "-" + month + "-" + day;
                string Tm = hour + "-" + minute + "-" + second + "." + milsec;


                // Joined as year-month-day, "T", then hour-minute-second with hyphens and a dot
                // before the milliseconds.
                string DtTm = Dt + "T" + Tm;
                fname = filename + "-" + Hashvalue + ".json";
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Modify Json filename = " + e);

            }
            return fname;
        }

        /// <summary>
        /// Writes one JSON line for each of the eleven stream counters that is above zero, in a
        /// fixed order; streams without loss add nothing. An exception stops the remaining lines
        /// and is only printed.
        /// </summary>
        private void TotalPacketLoss(StreamWriter fileJSON)
        {
            try
            {
                /* Packet Loss for ADPD A */
                if (CalculatePacketLoss.noOfAdpdlossA > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("ADPD_A", CalculatePacketLoss.noOfAdpdlossA.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }
                if (CalculatePacketLoss.noOfAdpdlossB > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("ADPD_B", CalculatePacketLoss.noOfAdpdlossB.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }
                /* Packet Loss for ADXL */
                if (CalculatePacketLoss.noOfAdxlloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("ADXL", CalculatePacketLoss.noOfAdxlloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }
                /* Packet Loss for ECG */
                if (CalculatePacketLoss.noOfEcgloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("ECG", CalculatePacketLoss.noOfEcgloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }
                /* Packet Loss for EDA */
                if (CalculatePacketLoss.noOfEdaloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("EDA", CalculatePacketLoss.noOfEdaloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }
                /* Packet Loss for SYNCPPG */
                if (CalculatePacketLoss.noOfSyncppgloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("SYNCPPG", CalculatePacketLoss.noOfSyncppgloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }

                /* Packet Loss for PPG */
                if (CalculatePacketLoss.noOfPpgloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("PPG", CalculatePacketLoss.noOfPpgloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }

                /* Packet Loss for TEMP */
                if (CalculatePacketLoss.noOfTemploss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("TEMP", CalculatePacketLoss.noOfTemploss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }

                }

                /* Packet Loss for PEDO */
                if (CalculatePacketLoss.noOfPedoloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("PEDO", CalculatePacketLoss.noOfPedoloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }
                }

                /* Packet Loss for AGC */
                if (CalculatePacketLoss.noOfAgcloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("AGC", CalculatePacketLoss.noOfAgcloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }
                }

                /* Packet Loss for STATIC AGC */
                if (CalculatePacketLoss.noOfStaticAgcloss > 0)
                {
                    JObject Packetloss_log = CalculatePacketLoss.Packetloss_Status("STATIC_AGC", CalculatePacketLoss.noOfStaticAgcloss.ToString());

                    if (Packetloss_log != null)
                    {

                        string pckLoss = Packetloss_log.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(pckLoss);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in totalPacketLoss = " + e.Message);
            }
        }
        /// <summary>
        /// Drains every byte left in this packet's not-parsed queue into a new array, in queue
        /// order, and writes it as a single JSON line; an empty queue writes nothing.
        /// </summary>
        private void Write_NotParsedPacket(ref StreamWriter fileJSON, M2M2Packet rawpacket, DisassemblePacket dp)
        {
            if (rawpacket.NotParsedQueue.Count > 0)
            {

                // The count is read once, so the array has exactly as many slots as there were
                // bytes when draining began.
                int Notparsedlen = rawpacket.NotParsedQueue.Count;

                notparsedBuff = new byte[Notparsedlen];

                for (int i = 0; i < Notparsedlen; i++)
                {
                    rawpacket.NotParsedQueue.TryDequeue(out notparsedbyte);
                    notparsedBuff[i] = notparsedbyte;

                }

                JObject notparsed_log = dp.NotParsed_Data(notparsedBuff);

                if (notparsed_log != null)
                {
                    string notp = notparsed_log.ToString(Newtonsoft.Json.Formatting.None);
                    fileJSON.WriteLine(notp);
                }
            }
        }
        /// <summary>
        /// When the queue holds exactly cnt packets, takes the oldest one off and writes it, either
        /// as a converted packet or, when the previous-packet-invalid flag is set, as a not-parsed
        /// record. Returns false only when the chosen path produced nothing while the
        /// invalid-timestamp flag is set; every other case, including a count mismatch, returns
        /// true without stopping the loop.
        /// </summary>
        private bool Write_ParsedPacket(ref StreamWriter fileJSON, DisassemblePacket dp, int cnt)
        {
            bool ret = true;
            if (rawpacketQueue.Count == cnt)
            {
                rawpacketQueue.TryDequeue(out prevPacket);

                if (!M2M2Packet.isPrevPacketInvalid)
                {
                    JObject DataStatus = dp.Convert(prevPacket);

                    if (DataStatus != null)
                    {
                        string cnv = DataStatus.ToString(Newtonsoft.Json.Formatting.None);

                        // The packet is converted even when filtered samples are active; only the
                        // write is skipped.
                        if (!ParseM2M2headerClass.isFilteredSamples)
                        {
                            fileJSON.WriteLine(cnv);
                        }
                        ret = true;


                    }
                    else
                    {
                        if (M2M2Packet.isTimestampInvalid)
                        {
                            ret = false;
                        }

                    }
                }
                else
                {
                    // The flag is cleared before the packet is handled, so it diverts only this
                    // one packet.
                    M2M2Packet.isPrevPacketInvalid = false;
                    JObject notParsed = dp.Parse_NotParsed(prevPacket);
                    if (notParsed != null)
                    {
                        string notparsed = notParsed.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(notparsed);
                        ret = true;

                    }
                    else
                    {
                        if (M2M2Packet.isTimestampInvalid)
                        {
                            ret = false;
                        }
                    }

                }

            }
            else
            {
                ret = true;

            }
            return ret;
        }

        /// <summary>
        /// A lower value binds more loosely. The parser keeps the smallest value it meets, so Plus
        /// (5) splits first, and None (11) means no operator was found. "*" and "/" are both
        /// recorded as Times.
        /// </summary>
        private enum Precedence
        {
            None = 11,
            Unary = 10,
            Power = 9,
            Times = 8,
            Div = 7,
            Modulus = 6,
            Plus = 5,
        }
    }
}

/*
 * Converts a binary M2M2 log into a text file of one JSON record per line, then appends derived
 * math-operation rows. ParseM2M2LogFile resets shared static state, writes version lines and reads
 * packets header first, then payload. Each packet passes through a two-deep queue, so it is
 * emitted only after the next one has been read. After the loop it writes packet-loss lines and,
 * when the log enabled math, evaluates each math block per sample: source terms, then an infix
 * string, then a stack evaluator and optional filters. Most working state is static and shared
 * with other parser classes, so parses on separate instances share it.
 */
#define DEBUG

using System;
using M2M2toJSON;
using LogHandlerSpO2;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using static LogHandlerMultimode.PacketStructureClass;
namespace LogHandlerMultimode
{
    /// <summary>
    /// Per-instance state covers only the output file names, the hash and the packet being emitted.
    /// Progress, the packet queue, the sample values and the math result are static.
    /// </summary>
    public class LogParserMultimode
    {

        /// <summary>
        /// Used only by EvaluateExpression. Lower numbers bind more loosely, so the splitter looks
        /// for the smallest value found at depth zero. None sits above every operator value, which
        /// lets a comparison with None tell whether any operator was seen. Both * and / map to
        /// Times.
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
        public static int Stat { get; set; }
        private readonly int[] destinationPacket = new int[] { 50433 };
        private readonly int[] sourcePacket = new int[] { 50560, 50432, 49924, 49665, 49666, 50177, 50178, 50182, 50180, 50864, 50833, 50181, 50176, 49409, 49410, 49920, 49921, 51200, 51201, 51203 };
       
        /// <summary>
        /// Receives each byte that TryDequeue takes from a packet's not-parsed queue before it is
        /// copied into notparsedBuff.
        /// </summary>
        private byte notparsedbyte = 0;
        /// <summary>
        /// Static, so every instance reports the same figure. It is reset to 0 when a parse starts,
        /// clamped to at most 100 and read through ProgressValue.
        /// </summary>
        private static double progressvalue = 0.0;
        public bool ConverterEnable = false;
        public string Destion_filename { get; set; }
        public string Enc_json { get; set; }

        /// <summary>
        /// Assigned by the using statement in ParseM2M2LogFile, so once that method returns it
        /// still refers to a writer that has been closed.
        /// </summary>
        public StreamWriter fileJSON;
        /// <summary>
        /// Set to outfilename plus ".json" when a parse passes its argument checks. It stays empty
        /// after a call that returns -1, -2 or -3 on a new instance.
        /// </summary>
        public string FilenameJSON { get; set; }
        /// <summary>
        /// Derived alongside FilenameJSON. No file with this name is created or written here.
        /// </summary>
        public string FilenameJSONEnc { get; set; }
        /// <summary>
        /// Updated only when GenerateHashValue succeeds. After a failed hash it keeps the last
        /// successful value, or null if none succeeded.
        /// </summary>
        public string Hashvalue { get; set; }
        /// <summary>
        /// Reallocated on each drain in Write_NotParsedPacket, sized to the number of bytes queued
        /// when that drain started.
        /// </summary>
        private byte[] notparsedBuff;
        /// <summary>
        /// Holds the older packet that Write_ParsedPacket dequeues. It is converted while the newer
        /// packet stays queued.
        /// </summary>
        private M2M2Packet prevPacket;
        private string vSMLOGDirectoryPath = Path.GetTempPath() + @"VSM_LOGS\";
        /// <summary>
        /// The delay queue shared by ParseM2M2LogFile and Write_ParsedPacket. Because it is static
        /// and replaced at the start of every parse, two parses running at once would see the same
        /// queue.
        /// </summary>
        private static ConcurrentQueue<M2M2Packet> rawpacketQueue = new ConcurrentQueue<M2M2Packet>();
        //variables for stat
        //ADPD
        public static double adpddata_D_CH1_P1 = 0.0;
        /// <summary>
        /// Latest raw value for each dark, signal and lit channel of the two slots.
        /// CalculateMathOperationADPDCL overwrites a value only when its source list is non-empty,
        /// so an empty list leaves the value from an earlier sample or an earlier file.
        /// </summary>
        public static double adpddata_S_CH1_P1 = 0.0;
        public static double adpddata_L_CH1_P1 = 0.0;
        public static double adpddata_D_CH2_P1 = 0.0;
        public static double adpddata_S_CH2_P1 = 0.0;
        public static double adpddata_L_CH2_P1 = 0.0;
        public static double adpddata_D_CH1_P2 = 0.0;
        public static double adpddata_S_CH1_P2 = 0.0;
        public static double adpddata_L_CH1_P2 = 0.0;
        public static double adpddata_D_CH2_P2 = 0.0;
        public static double adpddata_S_CH2_P2 = 0.0;
        public static double adpddata_L_CH2_P2 = 0.0;
        public static double dataImpulse1 = 0.0;
        public static double dataImpulse2 = 0.0;
        /// <summary>
        /// Latest raw value for each channel and sum of slot A (P1) and slot B (P2), used by
        /// CalculateMathOperationADPD. These too keep their old values when a source list is empty.
        /// </summary>
        public static double adpddata_CH1_P1 = 0.0;
        public static double adpddata_CH2_P1 = 0.0;
        public static double adpddata_CH3_P1 = 0.0;
        public static double adpddata_CH4_P1 = 0.0;
        public static double adpddata_SUM_P1 = 0.0;
        public static double adpddata_CH1_P2 = 0.0;
        public static double adpddata_CH2_P2 = 0.0;
        public static double adpddata_CH3_P2 = 0.0;
        public static double adpddata_CH4_P2 = 0.0;
        public static double adpddata_SUM_P2 = 0.0;

        /// <summary>
        /// Gain-divided counterparts of the values above. They change only while is_EfuseEnabled is
        /// set. Otherwise the calibrated pass works on whatever they held before.
        /// </summary>
        public static double adpddata_CH1_calib_P1 = 0.0;
        public static double adpddata_CH2_calib_P1 = 0.0;
        public static double adpddata_CH3_calib_P1 = 0.0;
        public static double adpddata_CH4_calib_P1 = 0.0;
        public static double adpddata_SUM_calib_P1 = 0.0;
        public static double adpddata_CH1_calib_P2 = 0.0;
        public static double adpddata_CH2_calib_P2 = 0.0;
        public static double adpddata_CH3_calib_P2 = 0.0;
        public static double adpddata_CH4_calib_P2 = 0.0;
        public static double adpddata_SUM_calib_P2 = 0.0;
        /// <summary>
        /// Static math result shared by the two single-expression methods. Each of them sets it
        /// from scratch for every sample, so no value from one sample carries into the next.
        /// </summary>
        private static double OprVal;
        /// <summary>
        /// Rebuilt for every sample in CalculateMathOperationADPDCL and passed to each source
        /// selection call.
        /// </summary>
        private static ADPDCLUpdateGraphData CoolidgeData;
        /// <summary>
        /// Rebuilt twice per sample in CalculateMathOperationADPD, once with raw values and once
        /// with calibrated values.
        /// </summary>
        private static ADPDUpdateGraphData ADPDData;
        /// <summary>
        /// Starting both names as empty strings lets callers read them before any parse without
        /// getting null.
        /// </summary>
        public LogParserMultimode()
        {
            FilenameJSON = string.Empty;
            FilenameJSONEnc = string.Empty;
        }

        /// <summary>
        /// Returns the previous Hashvalue when the file cannot be opened or read, because the
        /// exception is only logged.
        /// </summary>
        public string GenerateHashValue(string filenameJSONEnc)
        {
            // A new SHA-256 instance is made on each call, so concurrent calls do not share
            // hashing state.
            SHA256 shaM = SHA256.Create();
            byte[] hash;
            FileStream fs = null;
            try
            {
                // If the file cannot be opened, the exception skips both the hash and the
                // Hashvalue update, and the catch below only logs it.
                fs = new FileStream(filenameJSONEnc, FileMode.Open);
                fs.Position = 0;

                // ComputeHash reads the stream from its current position to the end, so the hash
                // covers the whole file.
                hash = shaM.ComputeHash(fs);
                fs.Close();

                // Stores 64 uppercase hex characters, two per byte of the 32-byte digest.
                Hashvalue = HashtoString(hash);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Generating Hash = " + ex);
            }

            return Hashvalue;
        }


        /// <summary>
        /// Returns -1 when the input file is missing, -2 when outfilename is null, -3 when it is
        /// empty, and 0 otherwise, including when an exception is caught and only logged. The
        /// password and encrypt parameters are not read here.
        /// </summary>
        public int ParseM2M2LogFile(string password, string infilename, string outfilename, string version, string app_version, bool encrypt = false)
        {
            // Per-file counters and reference ticks are static, so they must be reset before each
            // parse, or results from one file would carry into the next.
            InitTicks();
            // Together with InitTicks and the new queue, this reset runs before the argument
            // checks. Even a call that returns -1, -2 or -3 clears the state left by the previous
            // parse.
            ParseSensorStreamClass.Init_MathOper_List();
            // A fresh queue drops any packet left over from an earlier parse that stopped early,
            // so it cannot be emitted into this file.
            rawpacketQueue = new ConcurrentQueue<M2M2Packet>();
            if (!File.Exists(infilename))
            {
                return -1;
            }

            if (outfilename == null)
            {
                return -2;
            }

            if (outfilename.Length == 0)
            {
                return -3;
            }

            // Both names are derived before any file is opened. Only the .json file is created in
            // this method.
            FilenameJSON = outfilename + ".json";
            FilenameJSONEnc = outfilename + ".json.enc";
            try
            {

                // The input stream is disposed through the BinaryReader that wraps it in the using
                // block.
                Stream st = File.Open(infilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using (var br = new BinaryReader(st))
                {
                    BinaryReader reader = br;
                    // The writer is stored in the field and closed when this block ends. Every
                    // JSON line written here, including packet-loss and math rows after the loop,
                    // is flushed at that point.
                    using (fileJSON = File.CreateText(FilenameJSON))
                    {
                        // Queue depth at which Write_ParsedPacket emits the older packet. Two
                        // means one packet is always held back until the next header is read.
                        int cnt = 2;
                        FileInfo fileInfo = new FileInfo(infilename);
                        long size = fileInfo.Length;

                        Console.WriteLine("##############");
                        Console.WriteLine("size = " + size);

                        // Progress is measured against 85% of the file length, so it reaches 100
                        // early. For example, a 10,000-byte file gives size = 8,500, and reading
                        // 4,250 payload bytes reports 50%.
                        double skipsize = size * 0.15;
                        size -= (long)skipsize;
                        double totalBytes = 0;
                        progressvalue = 0;

                        StreamWriter fp = fileJSON;
                        // Cleared before any packet is read, so converted packets are written
                        // until header parsing sets the flag again. This also keeps a flag left
                        // from the previous file from hiding this file's records.
                        ParseM2M2headerClass.isFilteredSamples = false;
                        // The firmware version record is always the first line. A null result from
                        // JsonVersion writes nothing.
                        var json = DisassemblePacket.JsonVersion(version);
                        if (json != null)
                        {
                            String jsonString_json = json.ToString(Newtonsoft.Json.Formatting.None);
                            fileJSON.WriteLine(jsonString_json);
                        }
                        // The application-version line is written only when the VSM_TYPE app
                        // setting is exactly "HC". A missing key compares as null and skips the
                        // line.
                        if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                        {
                            var appversion_json = DisassemblePacket.ApplicationVersion(app_version);
                            if (appversion_json != null)
                            {
                                String jsonString_appversion = appversion_json.ToString(Newtonsoft.Json.Formatting.None);
                                fileJSON.WriteLine(jsonString_appversion);
                            }
                        }
                        while (true)
                        {
                            // Each pass uses a fresh disassembler. That disassembler converts the
                            // previous packet, not the one being read now. Timing references it
                            // relies on live in static fields of DisassemblePacket, which
                            // InitTicks resets.
                            var rawpacket = new M2M2Packet();
                            var mDisassemblePacket = new DisassemblePacket();
                            // The packet is told how many packets are queued before its header is
                            // read, because the header parse may depend on whether a previous
                            // packet is still pending.
                            rawpacket.Rawpacket_Queue_count = rawpacketQueue.Count;
                            var tpacket_len = rawpacket.ExtractHeader(ref reader);
                            // totalBytes is added before the sign check, so the final negative
                            // length lowers the total once. Progress is clamped to 100 because
                            // size was shortened by 15% at line 159.
                            totalBytes += tpacket_len;
                            progressvalue = totalBytes * 100 / size;
                            if (progressvalue > 100)
                            {
                                progressvalue = 100;
                            }
                            // A negative length from ExtractHeader ends the stream. The packet
                            // still waiting in the queue is flushed by calling with cnt - 1 (1
                            // instead of 2), because no newer packet will arrive to push it out.
                            if (tpacket_len < 0)
                            {
                                System.Diagnostics.Debug.WriteLineIf(tpacket_len > 0, tpacket_len);
                                Write_ParsedPacket(ref fp, mDisassemblePacket, cnt - 1);
                                // The not-parsed bytes gathered while reading the final header are
                                // written after the flushed packet, so they come last in the
                                // packet section.
                                Write_NotParsedPacket(ref fp, rawpacket, mDisassemblePacket);
                                break;
                            }
                            // The payload is read from br, which is the same reader passed by ref
                            // to ExtractHeader, so the payload starts right after the header bytes
                            // just consumed.
                            rawpacket.Payload = br.ReadBytes((int)tpacket_len);
                            // Enqueueing after the payload read means the queue first reaches two
                            // entries on the second packet. The first pass therefore writes no
                            // parsed record.
                            rawpacketQueue.Enqueue(rawpacket);
                            // A false result stops the loop without flushing the remaining queued
                            // packet. Packet loss and math output are still written after the
                            // loop.
                            bool ret = Write_ParsedPacket(ref fp, mDisassemblePacket, cnt);
                            if (ret == false)
                            {
                                Console.WriteLine("Invalid timestamp observed");
                                break;
                            }
                            // Bytes that the header reader could not parse are written after any
                            // parsed record of this pass, keeping file order close to read order.
                            Write_NotParsedPacket(ref fp, rawpacket, mDisassemblePacket);
                        }
                        // Runs for every way the loop ends, whether by end of stream or by an
                        // invalid timestamp, so loss counts are always appended before any math
                        // rows.
                        TotalPacketLoss(fileJSON);
                        // Math output is appended after all packets and the packet-loss lines, and
                        // only when the header parse set MathLogged and isFilteredSamples stayed
                        // false. Both filter tap counters are reset before evaluation.
                        if (ParseM2M2headerClass.MathLogged == 1)
                        {
                            if (!ParseM2M2headerClass.isFilteredSamples)
                            {
                                ParseM2M2headerClass.filtertapCount = 0;
                                ParseM2M2headerClass.filtertapCountB = 0;
                                // Uses the per-block math path. Its rows are written after all
                                // packet records, so they follow the packet-loss lines in the
                                // file.
                                CalculateMathOperationADPDCL_Multislot(fileJSON);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The using blocks have already closed both files when control reaches this catch,
                // so lines written before the failure stay in the .json file.
                Console.WriteLine("Exception in Log parser = " + ex);
            }


            return 0;
        }
        /// <summary>
        /// Samples are indexed by the length of the D_CH1_P1 list. A list that is empty keeps its
        /// last static value. A list that is shorter than D_CH1_P1 throws.
        /// </summary>
        public static void CalculateMathOperationADPDCL(StreamWriter fileJSON)  // Coolidge
        {
            string OprEqn = "";
            double OprValR = 0.0;

            if (ParseM2M2headerClass.MathLogged == 1)
            {
                for (int i = 0; i < ParseSensorStreamClass.adpdlist_D_CH1_P1.Count; i++)
                {
                    // A new list per sample means each JSON line holds exactly one equation and
                    // value pair.
                    var lst_MathOperation = new List<MathOp_Pair>();
                    if(ParseSensorStreamClass.adpdlist_D_CH1_P1.Count != 0)
                    adpddata_D_CH1_P1 = ParseSensorStreamClass.adpdlist_D_CH1_P1[i];
                    if (ParseSensorStreamClass.adpdlist_S_CH1_P1.Count != 0)
                    adpddata_S_CH1_P1 = ParseSensorStreamClass.adpdlist_S_CH1_P1[i];
                    if (ParseSensorStreamClass.adpdlist_L_CH1_P1.Count != 0)
                    adpddata_L_CH1_P1 = ParseSensorStreamClass.adpdlist_L_CH1_P1[i];
                    if (ParseSensorStreamClass.adpdlist_D_CH2_P1.Count != 0)
                    adpddata_D_CH2_P1 = ParseSensorStreamClass.adpdlist_D_CH2_P1[i];
                    if (ParseSensorStreamClass.adpdlist_S_CH2_P1.Count != 0)
                    adpddata_S_CH2_P1 = ParseSensorStreamClass.adpdlist_S_CH2_P1[i];
                    if (ParseSensorStreamClass.adpdlist_L_CH2_P1.Count != 0)
                    adpddata_L_CH2_P1 = ParseSensorStreamClass.adpdlist_L_CH2_P1[i];
                    if (ParseSensorStreamClass.adpdlist_D_CH1_P2.Count != 0)
                    adpddata_D_CH1_P2 = ParseSensorStreamClass.adpdlist_D_CH1_P2[i];
                    if (ParseSensorStreamClass.adpdlist_S_CH1_P2.Count != 0)
                    adpddata_S_CH1_P2 = ParseSensorStreamClass.adpdlist_S_CH1_P2[i];
                    if (ParseSensorStreamClass.adpdlist_L_CH1_P2.Count != 0)
                    adpddata_L_CH1_P2 = ParseSensorStreamClass.adpdlist_L_CH1_P2[i];
                    if (ParseSensorStreamClass.adpdlist_D_CH2_P2.Count != 0)
                    adpddata_D_CH2_P2 = ParseSensorStreamClass.adpdlist_D_CH2_P2[i];
                    if (ParseSensorStreamClass.adpdlist_S_CH2_P2.Count != 0)
                    adpddata_S_CH2_P2 = ParseSensorStreamClass.adpdlist_S_CH2_P2[i];
                    if (ParseSensorStreamClass.adpdlist_L_CH2_P2.Count != 0)
                    adpddata_L_CH2_P2 = ParseSensorStreamClass.adpdlist_L_CH2_P2[i];


                    CoolidgeData = new ADPDCLUpdateGraphData()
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
                    // All four sources receive the same data object. Which field each source takes
                    // is decided inside MathOperation from its own settings.
                    MathOperation.SetMathSourceType(MathOperation.MathSourceType.SOURCE0, CoolidgeData);
                    MathOperation.SetMathSourceType(MathOperation.MathSourceType.SOURCE1, CoolidgeData);
                    MathOperation.SetMathSourceType(MathOperation.MathSourceType.SOURCE2, CoolidgeData);
                    MathOperation.SetMathSourceType(MathOperation.MathSourceType.SOURCE3, CoolidgeData);

                    // A source filter runs only when its pass type is set and an instance exists.
                    // Filters keep state between samples, so samples must be fed in index order.
                    if (MathOperation.eFilter_PassType_0 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter0 != null)
                        {
                            MathOperation.source0 = MathOperation.activeFilter0.ProcessSample(MathOperation.source0);
                        }
                    }//source 0 implemented    
                    if (MathOperation.eFilter_PassType_1 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter1 != null)
                        {
                            MathOperation.source1 = MathOperation.activeFilter1.ProcessSample(MathOperation.source1);
                        }
                    }//source 1 implemented             
                    if (MathOperation.eFilter_PassType_2 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter2 != null)
                        {
                            MathOperation.source2 = MathOperation.activeFilter2.ProcessSample(MathOperation.source2);
                        }
                    }//source 2 implemented
                    if (MathOperation.eFilter_PassType_3 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter3 != null)
                        {
                            MathOperation.source3 = MathOperation.activeFilter3.ProcessSample(MathOperation.source3);
                        }
                    }//source 3 implemented
                     //perform math operation here...
                    double src0 = 0;
                    double src1 = 0;
                    double oprVal = 0;
                    MathOperation.SetMathOperationType(MathOperation.MathOperationType.OPERATION0, ref src0, ref src1, ref oprVal);
                    MathOperation.SetMathOperationType(MathOperation.MathOperationType.OPERATION1, ref src0, ref src1, ref oprVal);
                    MathOperation.SetMathOperationType(MathOperation.MathOperationType.OPERATION2, ref src0, ref src1, ref oprVal);
                    OprVal = oprVal;
                    // Infinity is replaced with 0 before the result filter, so an infinite value
                    // never enters the filter state. NaN is not replaced.
                    if (double.IsInfinity(OprVal))                 /*Logic For Infinity Check*/
                        OprVal = 0;
                    if (MathOperation.eFilter_PassType != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilterInst != null)
                        {
                            OprVal = MathOperation.activeFilterInst.ProcessSample(OprVal);
                        }
                    }


                    OprValR = OprVal;
                    // The equation text comes from the parsed header and is the same on every row.
                    // Only the value changes from sample to sample.
                    OprEqn = ParseM2M2headerClass.OprEqn;
                    lst_MathOperation.Add(new PacketStructureClass.MathOp_Pair(OprEqn, OprValR));

                    var json_mathOperation = DisassemblePacket.Math_Operation(lst_MathOperation);
                    if (json_mathOperation != null)
                    {
                        String jsonString_mathOperation = json_mathOperation.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(jsonString_mathOperation);
                    }
                }

            }
        }
        /// <summary>
        /// Each output row i has one entry per math block. A block whose shortest channel has no
        /// sample i writes the pair ("-", 0.0), so every JSON line holds math_list.Count entries.
        /// The number of rows is the largest per-block count.
        /// </summary>
        public static void CalculateMathOperationADPDCL_Multislot(StreamWriter fileJSON)
        {
            try
            {
                // These indices are reset for each row below, so a row marked "No source" does not
                // reuse the previous row's slot or parameter.
                int slot_index = 0;
                int param_index = 0;
                int signalParam_index = 0;
                string OprEqn = "";
                double OprValR = 0.0;
                // Each block's usable length is the smallest sample count among its channels. That
                // way every channel read for sample i is in range.
                int[] mathBlock_dataCount = new int[MathOperation.math_list.Count];
                for (int math_block = 0; math_block < MathOperation.math_list.Count; math_block++)
                {
                    mathBlock_dataCount[math_block] = ParseSensorStreamClass.MinChannelDataCount(math_block);
                }
                // Max throws on an empty sequence. With no math blocks the exception is caught
                // below and nothing is written.
                int length = mathBlock_dataCount.Max();
                // Rows run to the longest block. For example, counts of 3 and 5 give five JSON
                // lines, and lines four and five carry ("-", 0.0) for the first block.
                for (int i = 0; i < length; i++)
                {
                    var lst_MathOperation = new List<MathOp_Pair>();

                    for (int j = 0; j < MathOperation.math_list.Count; j++)
                    {
                        // Input and output lists are rebuilt for every sample, with inputs
                        // defaulting to 1.0 and outputs to 0.0, so a row with "No source" acts as
                        // the neutral factor 1 before its constant and power are applied.
                        MathOperation.math_list[j].sourceInput_lst.Clear();
                        MathOperation.math_list[j].sourceOutput_lst.Clear();
                        for (int r = 0; r < MathOperation.math_list[j].no_of_rows; r++)
                        {
                            MathOperation.math_list[j].sourceInput_lst.Add(1.0);
                            MathOperation.math_list[j].sourceOutput_lst.Add(0.0);
                        }
                        if (mathBlock_dataCount[j] > i)
                        {
                            for (int rows = 0; rows < MathOperation.math_list[j].no_of_rows; rows++)
                            {
                                slot_index = 0;
                                param_index = 0;
                                signalParam_index = 0;
                                // The test is a substring match, so any source name that contains
                                // "No source" is treated as having no input.
                                if (!(MathOperation.math_list[j].sourceSelected_lst[rows].Contains("No source")))
                                {
                                    slot_index = ParseM2M2headerClass.getSlotIndex(MathOperation.math_list[j].sourceSelected_lst[rows]);
                                    ParseSensorStreamClass.getSourceDataIndex(MathOperation.math_list[j].sourceSelected_lst[rows], ref param_index, ref signalParam_index);
                                    // Returns the full sample list for that slot and parameter.
                                    // Only element i is used for this row.
                                    List<double> mathBlock_channelData = ParseSensorStreamClass.GetChannelData(slot_index, param_index);
                                    // Index i is within range here only because
                                    // mathBlock_dataCount[j] > i and that count is the smallest
                                    // count among the block's channels.
                                    MathOperation.math_list[j].sourceInput_lst[rows] = mathBlock_channelData[i];
                                }
                                else
                                {
                                    MathOperation.math_list[j].sourceInput_lst[rows] = 1.0;
                                }
                            }
                            // The order matters: source outputs must be computed before the
                            // expression string is built from them, and the string must exist
                            // before it is evaluated.
                            Calculate_SourceResult(j);
                            OprEqn = CalculateMathExpressionNew(j);
                            OprValR = Calculate_MathOprResult(OprEqn, j);
                            lst_MathOperation.Add(new PacketStructureClass.MathOp_Pair(OprEqn, OprValR));
                        }
                        else
                        {
                            lst_MathOperation.Add(new PacketStructureClass.MathOp_Pair("-", 0.0));
                        }
                    }

                    // One JSON line per sample index, built from all blocks' pairs in math_list
                    // order. A null result writes nothing for that index.
                    var json_mathOperation = DisassemblePacket.MathOperation_Multislot(lst_MathOperation);
                    if (json_mathOperation != null)
                    {
                        String jsonString_mathOperation = json_mathOperation.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(jsonString_mathOperation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. Rows already written stay in the file and the
                // remaining sample indices are skipped.
                Console.WriteLine("Exception in CalculateMathOperationADPDCL_Multislot : " + ex.Message);
            }
        }

        /// <summary>
        /// Turns block j's sourceInput_lst into sourceOutput_lst row by row. Both lists must
        /// already hold no_of_rows entries, as CalculateMathOperationADPDCL_Multislot arranges. On
        /// an exception the rows after the failing one keep their previous output values.
        /// </summary>
        public static void Calculate_SourceResult(int j)
        {
            try
            {
                for (int i = 0; i < MathOperation.math_list[j].no_of_rows; i++)
                {

                    // Each row gives constant * input^power, then the row's filter if one is set.
                    // For example, constant 2, input 3 and power 2 give 18. Filters keep state
                    // across calls, so samples must be fed in time order.
                    MathOperation.math_list[j].sourceOutput_lst[i] = MathOperation.math_list[j].constantInput_lst[i] * Math.Pow(MathOperation.math_list[j].sourceInput_lst[i], MathOperation.math_list[j].powerInput_lst[i]);
                    // Math.Pow yields NaN for a negative input with a fractional power, for
                    // example -4 to the power 0.5. That NaN is what enters the filter.
                    if (MathOperation.math_list[j].filter_passtype_lst[i] != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.math_list[j].iFilter_lst[i] != null)
                        {
                            MathOperation.math_list[j].sourceOutput_lst[i] = MathOperation.math_list[j].iFilter_lst[i].ProcessSample(MathOperation.math_list[j].sourceOutput_lst[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_SourceResult API = " + ex);
            }
        }

        /// <summary>
        /// Builds an infix string for block j by formatting every source output and then joining
        /// them with the block's parenthesis strings and operators. For example, outputs 2 and 3
        /// with empty parentheses and operator "+" give "2 + 3". On an exception it returns
        /// whatever string had been built so far.
        /// </summary>
        public static string CalculateMathExpression(int j)
        {
            string Expression = string.Empty;
            try
            {

                int i = j;
                int j1 = 0;
                int open_par_indx = 0;
                int close_par_indx = 0;
                List<string> lst_logarithmValues = new List<string>();
                for (int i1 = 0; i1 < MathOperation.math_list[i].sourceSelected_lst.Count; i1++)
                {
                    Expression = string.Empty;
                    // The custom format prints plain decimal digits, never exponent notation, with
                    // up to 339 places after the point and no trailing zeros. Formatting uses the
                    // current culture, as the later number conversion does.
                    Expression += MathOperation.math_list[i].sourceOutput_lst[i1].ToString("0." + new string('#', 339));
                    if (Expression != string.Empty)
                    {
                        lst_logarithmValues.Add(Expression);
                    }
                }
                Expression = string.Empty;
                foreach (string str in lst_logarithmValues)
                {
                    if (str == string.Empty)
                    {
                        j1++;
                        open_par_indx++;
                        close_par_indx++;
                    }
                    else if (lst_logarithmValues.Count > j1 + 1)
                    {
                        // While more values follow, an operator and surrounding spaces are
                        // appended after the value, and the parenthesis and operator counters
                        // advance together.
                        Expression = Expression + MathOperation.math_list[i].open_Par[open_par_indx++] + str + MathOperation.math_list[i].close_Par[close_par_indx++] + " " + MathOperation.math_list[i].arithmeticOpr_lst[j1++] + " ";
                    }
                    else
                    {
                        Expression = Expression + MathOperation.math_list[i].open_Par[open_par_indx++] + str + MathOperation.math_list[i].close_Par[close_par_indx++];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateMathExpression API = " + ex);
            }
            return Expression;
        }
        /// <summary>
        /// Builds a space-separated infix string for CalculateExpressionNew, which splits on single
        /// spaces. Parentheses get their own tokens ("( " and " )") so they parse as separate
        /// tokens. A row where both flags are "(" and ")" is emitted without parentheses. Any other
        /// open/close combination falls to the last branch and gets a closing parenthesis.
        /// </summary>
        public static string CalculateMathExpressionNew(int j)
        {
            int i = j;
            try
            {
                // One formatted operand per source row, each carrying any parenthesis token the
                // row asks for.
                string[] expressions = new string[MathOperation.math_list[i].sourceSelected_lst.Count];
                for (int i1 = 0; i1 < MathOperation.math_list[i].sourceSelected_lst.Count; i1++)
                {
                    if (MathOperation.math_list[i].open_Par[i1] == "(" && MathOperation.math_list[i].close_Par[i1] == ")")
                    {
                        expressions[i1] = MathOperation.math_list[i].sourceOutput_lst[i1].ToString("0." + new string('#', 339));
                    }
                    else if (MathOperation.math_list[i].open_Par[i1] == "" && MathOperation.math_list[i].close_Par[i1] == "")
                    {
                        expressions[i1] = MathOperation.math_list[i].sourceOutput_lst[i1].ToString("0." + new string('#', 339));
                    }
                    else if (MathOperation.math_list[i].open_Par[i1] == "(" && MathOperation.math_list[i].close_Par[i1] == "")
                    {
                        expressions[i1] = "( " + MathOperation.math_list[i].sourceOutput_lst[i1].ToString("0." + new string('#', 339));
                    }
                    else
                    {
                        expressions[i1] =  MathOperation.math_list[i].sourceOutput_lst[i1].ToString("0." + new string('#', 339)) + " )";
                    }
                }
                string Expression = "";
                // Example: outputs 2, 3 and 4 with flags ("(",""), ("",")"), ("","") and operators
                // "+" and "*" give "( 2 + 3 ) * 4", which evaluates to 20.
                for (int j1 = 0; j1 < MathOperation.math_list[i].sourceSelected_lst.Count; j1++)
                {
                    // Operators are placed between operands only, so arithmeticOpr_lst needs at
                    // least Count - 1 entries.
                    if(j1 < MathOperation.math_list[i].sourceSelected_lst.Count-1)
                    Expression = Expression + expressions[j1] + " " + MathOperation.math_list[i].arithmeticOpr_lst[j1] + " ";
                    else
                        Expression = Expression + expressions[j1];
                }
                Expression = Expression.TrimEnd();
                return Expression;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateMathExpression API = " + ex);
                // Any failure yields the expression "0", which evaluates to 0.
                return "0";
            }
        }
        /// <summary>
        /// Evaluates strictly from left to right with no precedence, pairing each operator in
        /// ParseM2M2headerClass.mathOperation with the next source output. Division and power
        /// results that are infinite or NaN become 1.
        /// </summary>
        public static double Calculate_MathOprResult()
        {
            double result = 0.0;
            int i = 0;
            double res = 0.0;
            try
            {
                // The first output is the starting value. Each operator then consumes the next
                // output, so sourceOutput_lst needs one more entry than mathOperation has
                // operators. For example, outputs [6, 2, 3] with "/" and "+" give 6 / 2 = 3, then
                // 3 + 3 = 6.
                result = MathOperation.sourceOutput_lst[i++];
                // An operator string that matches no case is skipped and consumes no output, so
                // the outputs after it shift to the next operators.
                foreach (string opr in ParseM2M2headerClass.mathOperation)
                {
                    switch (opr)
                    {
                        case "+":
                            res = MathOperation.sourceOutput_lst[i++];
                            result += res;
                            break;
                        case "-":
                            res = MathOperation.sourceOutput_lst[i++];
                            result -= res;
                            break;
                        case "*":
                            res = MathOperation.sourceOutput_lst[i++];
                            result *= res;
                            break;
                        case "/":
                            res = MathOperation.sourceOutput_lst[i++];
                            result /= res;
                            if (double.IsInfinity(result) || double.IsNaN(result))
                            {
                                result = 1;
                            }
                            break;
                        case "^":
                            res = MathOperation.sourceOutput_lst[i++];
                            // For example, a base of 0 with power -1 gives infinity, which the
                            // check below turns into 1.
                            result = Math.Pow(result, res);

                            if (double.IsInfinity(result) || double.IsNaN(result))
                            {
                                result = 1;
                            }
                            break;
                    }
                }
                // The final filter sees the combined result once per call. If an index error stops
                // the loop earlier, the filter is skipped and the partial result is returned.
                if (MathOperation.eFilter_PassType != MathOperation.FILTER_PASSTYPE.NONE)
                {
                    if (MathOperation.activeFilterInst != null)
                    {
                        result = MathOperation.activeFilterInst.ProcessSample(result);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_MathOprResult API = " + ex);
            }
            return result;
        }
        /// <summary>
        /// Evaluates the expression string and then applies the block's final filter, if one is
        /// set. On an exception the result stays at 0.0 and the filter is skipped.
        /// </summary>
        public static double Calculate_MathOprResult(string expression, int j)
        {
            double result = 0.0;
            try
            {
                // Any exception from the evaluator, such as a token that cannot be parsed as a
                // number, leaves result at 0.0 and skips the block's final filter.
                result = CalculateExpressionNew(expression);
                if (MathOperation.math_list[j].filter_passtype_final != MathOperation.FILTER_PASSTYPE.NONE)
                {
                    if (MathOperation.math_list[j].iFilter_final != null)
                    {
                        result = MathOperation.math_list[j].iFilter_final.ProcessSample(result);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_MathOprResult API : " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Wraps the recursive evaluator. A malformed expression, which EvaluateExpression reports
        /// with FormatException, is logged and gives 0.0.
        /// </summary>
        private static double CalculateExpression(string expression)
        {
            double result = 0.0;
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
        private static double CalculateExpressionNew(string expression)
        {
            char[] split_chars = { ' ' };
            string[] parts = expression.Split(split_chars);
            Dictionary<string, int> precedence = new Dictionary<string, int>();
            precedence.Add("+", 1);
            precedence.Add("-", 1);
            precedence.Add("*", 2);
            precedence.Add("/", 2);
            precedence.Add("^", 3);
            List<string> operator_stack = new List<string>();
            List<string> value_stack = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                // A negative operand such as -3 has no space after its sign, so it stays one value
                // token and is never taken for the minus operator.
                if (parts[i] == "+" || parts[i] == "-" || parts[i] == "*" || parts[i] == "/" || parts[i] == "^")
                {
                    if ((operator_stack.Count == 0) || (operator_stack[operator_stack.Count - 1] == "("))
                    {
                        operator_stack.Add(parts[i]);
                    }
                    else if ((precedence[parts[i]] > precedence[operator_stack[operator_stack.Count - 1]]) || (parts[i] == "^" && operator_stack[operator_stack.Count - 1] == "^"))
                    {
                        operator_stack.Add(parts[i]);
                    }
                    else
                    {
                        // Higher or equal operators are reduced here, up to an open parenthesis. For
                        // example, "2 * 3 + 1" reduces 2*3 to 6 before + is pushed.
                        while ((operator_stack.Count != 0) && (operator_stack[operator_stack.Count - 1] != "(") && (precedence[operator_stack[operator_stack.Count - 1]] >= precedence[parts[i]]))
                        {
                            double operand2 = Convert.ToDouble(value_stack[value_stack.Count - 1]);
                            value_stack.RemoveAt(value_stack.Count - 1);
                            double operand1 = Convert.ToDouble(value_stack[value_stack.Count - 1]);
                            value_stack.RemoveAt(value_stack.Count - 1);
                            string operate = operator_stack[operator_stack.Count - 1];
                            operator_stack.RemoveAt(operator_stack.Count - 1);
                            if (operate == "+")
                            {
                                double result = operand1 + operand2;
                                value_stack.Add(result.ToString());
                            }
                            else if (operate == "-")
                            {
                                double result = operand1 - operand2;
                                value_stack.Add(result.ToString());
                            }
                            else if (operate == "*")
                            {
                                double result = operand1 * operand2;
                                value_stack.Add(result.ToString());
                            }
                            else if (operate == "/")
                            {
                                double result = 0;
                                // When the divisor is zero in this reduction, the result is
                                // operand1 unchanged. For example, "5 / 0 * 2" reduces 5 / 0 to 5
                                // when * arrives and ends at 10.
                                if (operand2 != 0)
                                    result = operand1 / operand2;
                                else
                                    result = operand1;
                                value_stack.Add(result.ToString());
                            }
                            else if (operate == "^")
                            {
                                // In this reduction an infinite power is kept as it is and passed
                                // on as a value string.
                                double result = Math.Pow(operand1, operand2);
                                value_stack.Add(result.ToString());
                            }
                        }
                        operator_stack.Add(parts[i]);
                    }
                    continue;
                }
                // An opening parenthesis is pushed as a marker. Reductions stop at it, so an inner
                // group is never reduced by an operator outside it.
                if (parts[i] == "(")
                {
                    operator_stack.Add(parts[i]);
                    continue;
                }
                if (parts[i] == ")")
                {
                    // Reduces until the matching "(" and then pops it. An unmatched ")" runs the
                    // stack empty and throws, and the caller catches it.
                    while (operator_stack[operator_stack.Count - 1] != "(")
                    {
                        double operand2 = Convert.ToDouble(value_stack[value_stack.Count - 1]);
                        value_stack.RemoveAt(value_stack.Count - 1);
                        double operand1 = Convert.ToDouble(value_stack[value_stack.Count - 1]);
                        value_stack.RemoveAt(value_stack.Count - 1);
                        string operate = operator_stack[operator_stack.Count - 1];
                        operator_stack.RemoveAt(operator_stack.Count - 1);
                        if (operate == "+")
                        {
                            double result = operand1 + operand2;
                            value_stack.Add(result.ToString());
                        }
                        else if (operate == "-")
                        {
                            double result = operand1 - operand2;
                            value_stack.Add(result.ToString());
                        }
                        else if (operate == "*")
                        {
                            double result = operand1 * operand2;
                            value_stack.Add(result.ToString());
                        }
                        else if (operate == "/")
                        {
                            double result = 0;
                            // When closing a parenthesis, a zero divisor gives 0.
                            if (operand2 != 0)
                                result = operand1 / operand2;
                            else
                                result = 0;
                            value_stack.Add(result.ToString());
                        }
                        else if (operate == "^")
                        {
                            // An infinite power becomes 0 here. NaN, for example from a negative
                            // base with a fractional exponent, is kept.
                            double result = Math.Pow(operand1, operand2);
                            if (double.IsInfinity(result))
                                result = 0;
                            value_stack.Add(result.ToString());
                        }

                    }
                    // Removes the matching "(" so operators pushed before the group can be reduced
                    // later.
                    operator_stack.RemoveAt(operator_stack.Count - 1);
                    continue;
                }
                // Any other token is pushed as a value without checking, including an empty token
                // from two adjacent spaces. It is parsed only when an operator uses it, and an
                // unparsable token throws at that point.
                value_stack.Add(parts[i]);
            }

            // Leftover operators are applied from the top down, so the latest, higher-precedence
            // ones finish first. For example, "1 + 2 * 3" applies * and then +, giving 7. A zero
            // divisor gives 0 here.
            while (operator_stack.Count != 0)
            {
                double operand2 = Convert.ToDouble(value_stack[value_stack.Count - 1]);
                value_stack.RemoveAt(value_stack.Count - 1);
                double operand1 = Convert.ToDouble(value_stack[value_stack.Count - 1]);
                value_stack.RemoveAt(value_stack.Count - 1);
                string operate = operator_stack[operator_stack.Count - 1];
                operator_stack.RemoveAt(operator_stack.Count - 1);
                if (operate == "+")
                {
                    double result = operand1 + operand2;
                    value_stack.Add(result.ToString());
                }
                else if (operate == "-")
                {
                    double result = operand1 - operand2;
                    value_stack.Add(result.ToString());
                }
                else if (operate == "*")
                {
                    double result = operand1 * operand2;
                    value_stack.Add(result.ToString());
                }
                else if (operate == "/")
                {
                    double result = 0;
                    if (operand2 != 0)
                        result = operand1 / operand2;
                    else
                        result = 0;
                    value_stack.Add(result.ToString());
                }
                else if (operate == "^")
                {
                    double result = Math.Pow(operand1, operand2);
                    if (double.IsInfinity(result))
                        result = 0;
                    value_stack.Add(result.ToString());
                }
            }
            // With an empty or operator-only expression, value_stack[0] throws, and
            // Calculate_MathOprResult catches it and returns 0.0.
            return Convert.ToDouble(value_stack[0]);
        }
        /// <summary>
        /// Recursive-descent evaluator that splits at the lowest-precedence operator outside
        /// parentheses. Spaces are removed first.
        /// </summary>
        private static double EvaluateExpression(string expression)
        {
            int index = 0;
            int level_flag = 0;
            // Removing spaces lets this parser accept the spaced strings produced by the
            // expression builders.
            string txt = expression.Replace(" ", "");
            int txt_len = txt.Length;
            if (txt_len == 0) return 0;
            // Starting as if an operator came before lets a leading + or - count as a sign instead
            // of a split point.
            bool is_operator = true;
            Precedence min_precedence = Precedence.None;
            for (int i = 0; i < txt_len; i++)
            {
                string chr = txt.Substring(i, 1);
                bool is_next_operator = false;
                if (chr == " ") continue;
                if (chr == "(")
                {
                    // Depth counter. Operators are split points only at depth zero, so
                    // parenthesised parts are evaluated whole in the recursive calls.
                    level_flag++;
                    is_next_operator = true;
                }
                else if (chr == ")")
                {
                    level_flag--;
                    is_next_operator = false;
                    if (level_flag < 0) throw new FormatException("Too many close parentheses in '" + expression + "'");
                }

                else if (level_flag == 0)
                {
                    if (chr == "^" || chr == "*" || chr == "/" || chr == "\\" || chr == "%" || chr == "+" || chr == "-")
                    {
                        is_next_operator = true;
                        switch (chr)
                        {
                            case "^":
                                // The >= test moves index to the last operator of that level, so
                                // same-level operators group left to right. For example, "8-3-1"
                                // splits at the second '-' and gives 4. For ^ this also groups
                                // left to right: 2^3^2 = 64.
                                if (min_precedence >= Precedence.Power)
                                {
                                    min_precedence = Precedence.Power;
                                    index = i;
                                }
                                break;
                            case "*":
                            case "/":
                                if (min_precedence >= Precedence.Times)
                                {
                                    min_precedence = Precedence.Times;
                                    index = i;
                                }
                                break;
                            case "%":
                                if (min_precedence >= Precedence.Modulus)
                                {
                                    min_precedence = Precedence.Modulus;
                                    index = i;
                                }
                                break;
                            case "+":
                            case "-":
                                // A + or - that follows an operator or "(" is treated as a unary
                                // sign, not as a split point.
                                if (is_operator)
                                {

                                }
                                else if (min_precedence >= Precedence.Plus)
                                {
                                    min_precedence = Precedence.Plus;
                                    index = i;
                                }

                                break;
                        }
                    }
                }
                // After "(" or an operator the next + or - is a sign. After a digit or ")" it is a
                // binary operator.
                is_operator = is_next_operator;
            }
            // See if we found an operator.
            if (level_flag != 0)
            {
                throw new FormatException("Missing close parenthesis in '" + expression + "'");
            }
            if (min_precedence < Precedence.None)
            {
                // The Precedence values run from None = 11 down to Plus = 5, so any operator found
                // makes min_precedence less than None.
                string left = txt.Substring(0, index);
                string right = txt.Substring(index + 1);
                // Splitting comes before unary signs are handled, so "-2^2" splits at ^ into "-2"
                // and "2" and gives 4.
                switch (txt.Substring(index, 1))
                {
                    case "^":
                        return Math.Pow(
                            (double)EvaluateExpression(left),
                            (double)EvaluateExpression(right));

                    case "*":
                        return (double)EvaluateExpression(left) *
                               (double)EvaluateExpression(right);

                    case "/":
                        // Division here follows plain double rules, so dividing by zero gives
                        // infinity or NaN rather than an exception.
                        return (double)EvaluateExpression(left) /
                               (double)EvaluateExpression(right);

                    case "%":
                        return (double)EvaluateExpression(left) %
                               (double)EvaluateExpression(right);

                    case "+":
                        return (double)EvaluateExpression(left) +
                               (double)EvaluateExpression(right);

                    case "-":
                        return (double)EvaluateExpression(left) -
                               (double)EvaluateExpression(right);
                }
            }

            // See if the text is enclosed in parentheses.
            if (txt.StartsWith("(") && txt.EndsWith(")"))
            {
                return EvaluateExpression(txt.Substring(1, txt_len - 2));
            }

            // See if the text is a unary operator.
            if (txt.StartsWith("-"))
                return -EvaluateExpression(txt.Substring(1));

            if (txt.StartsWith("+"))
                return EvaluateExpression(txt.Substring(1));

            // See if this looks like a function call.
            if ((txt_len > 5) && txt.EndsWith(")"))
            {
                // See if there is an open parenthesis.
                int paren_pos = txt.IndexOf("(");
                if (paren_pos > 0)
                {
                    // Get the function's name.
                    string func_name = txt.Substring(0, paren_pos);

                    // Get the function's argument.
                    string arg_txt = txt.Substring(paren_pos + 1,
                        txt_len - paren_pos - 2);

                    // Function names are matched without regard to case. Any other name falls
                    // through to the constant parse below and fails there.
                    switch (func_name.ToLower())
                    {
                        case "sin":
                            return Math.Sin(EvaluateExpression(arg_txt));
                        case "cos":
                            return Math.Cos(EvaluateExpression(arg_txt));
                        case "tan":
                            return Math.Tan(EvaluateExpression(arg_txt));
                        case "sqrt":
                            return Math.Sqrt(EvaluateExpression(arg_txt));
                    }
                }
            }


            // At this point, the text should be a constant.
            try
            {
                // Double.Parse uses the current culture, matching how the builders formatted the
                // numbers.
                return Double.Parse(txt);
            }
            catch (Exception)
            {
                throw new FormatException("Error evaluating '" + expression + "' as a constant.");
            }
        }
        /// <summary>
        /// Each sample is evaluated twice: once from the raw ADPD values and once from the
        /// gain-divided values. The second pass runs its own source and result filters, so each
        /// filter sees one sample per index. Only one of the two lines is written, chosen by
        /// is_EfuseEnabled.
        /// </summary>
        public static void CalculateMathOperationADPD(StreamWriter fileJSON)
        {
            string OprEqn = "";
            double OprValR = 0.0;
            double OprVal_calib = 0.0;
            double GainCorrected = 0.0;
            int count = 0;
            // The calibrated pass uses these local filters, created fresh on each call, so its
            // filter state starts over every time. The raw pass uses MathOperation's shared
            // filters.
            IFilter calibFilter0 = null, calibFilter1 = null, calibFilter2 = null, calibFilter3 = null, calibFilterInst = null;
            if (ParseM2M2headerClass.MathLogged == 1)
            {
                // Each local filter is filled by reference from the header's filter setting and
                // tap count for the matching source, with a fifth one for the combined output.
                MathOperation.CreateFilter(ParseM2M2headerClass.mathFilter0, (int)ParseM2M2headerClass.mathtapCount0, ref calibFilter0, MathOperation.MathSourceType.SOURCE0);
                MathOperation.CreateFilter(ParseM2M2headerClass.mathFilter1, (int)ParseM2M2headerClass.mathtapCount1, ref calibFilter1, MathOperation.MathSourceType.SOURCE1);
                MathOperation.CreateFilter(ParseM2M2headerClass.mathFilter2, (int)ParseM2M2headerClass.mathtapCount2, ref calibFilter2, MathOperation.MathSourceType.SOURCE2);
                MathOperation.CreateFilter(ParseM2M2headerClass.mathFilter3, (int)ParseM2M2headerClass.mathtapCount3, ref calibFilter3, MathOperation.MathSourceType.SOURCE3);
                MathOperation.CreateFilter(ParseM2M2headerClass.mathFilter4, (int)ParseM2M2headerClass.mathtapCount4, ref calibFilterInst, MathOperation.MathSourceType.SOURCE_OUTPUT);
                // The sample count comes from slot A channel 1, or from slot B when slot A is
                // empty. Other lists are indexed with the same i, so they must be at least that
                // long.
                if (ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0)
                {
                    count = ParseSensorStreamClass.adpdlist_CH1_P1.Count;
                }
                else
                {
                    count = ParseSensorStreamClass.adpdlist_CH1_P2.Count;
                }
                // One iteration per sample index. Each iteration runs the raw pass and then the
                // calibrated pass, so both sets of filters advance once per index.
                for (int i = 0; i < count; i++)
                {
                    var lst_MathOperation = new List<MathOp_Pair>();
                    var lst_MathOperation_Calib = new List<MathOp_calib_Pair>();
                    if (ParseSensorStreamClass.adpdlist_CH1_P1.Count != 0)
                    {
                        adpddata_CH1_P1 = ParseSensorStreamClass.adpdlist_CH1_P1[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // Calibrated values are set only when efuse is enabled. Otherwise they
                            // keep their previous static values, which are 0 on a first run.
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
                        adpddata_CH1_P2 = ParseSensorStreamClass.adpdlist_CH1_P2[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH1_calib_P2 = ParseSensorStreamClass.adpdlist_CH1_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }
                    }
                    if (ParseSensorStreamClass.adpdlist_CH2_P2.Count != 0)
                    {
                        adpddata_CH2_P2 = ParseSensorStreamClass.adpdlist_CH2_P2[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH2_calib_P2 = ParseSensorStreamClass.adpdlist_CH2_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }
                    }
                    if (ParseSensorStreamClass.adpdlist_CH3_P2.Count != 0)
                    {
                        adpddata_CH3_P2 = ParseSensorStreamClass.adpdlist_CH3_P2[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH3_calib_P2 = ParseSensorStreamClass.adpdlist_CH3_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }
                    }
                    if (ParseSensorStreamClass.adpdlist_CH4_P2.Count != 0)
                    {
                        adpddata_CH4_P2 = ParseSensorStreamClass.adpdlist_CH4_P2[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_CH4_calib_P2 = ParseSensorStreamClass.adpdlist_CH4_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }
                    }
                    if (ParseSensorStreamClass.adpdlist_SUM_P2.Count != 0)
                    {
                        adpddata_SUM_P2 = ParseSensorStreamClass.adpdlist_SUM_P2[i];
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            adpddata_SUM_calib_P2 = ParseSensorStreamClass.adpdlist_SUM_P2[i] / ParseM2M2headerClass.GainCalibration_B;
                        }
                    }

                    ADPDData = new ADPDUpdateGraphData()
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

                    // Each source picks its channel from ADPDData according to the header's source
                    // selection for that source.
                    MathOperation.source0 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource0, ADPDData);
                    MathOperation.source1 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource1, ADPDData);
                    MathOperation.source2 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource2, ADPDData);
                    MathOperation.source3 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource3, ADPDData);

                    if (MathOperation.eFilter_PassType_0 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter0 != null)
                        {
                            MathOperation.source0 = MathOperation.activeFilter0.ProcessSample(MathOperation.source0);
                        }
                    }//source 0 implemented    
                    if (MathOperation.eFilter_PassType_1 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter1 != null)
                        {
                            MathOperation.source1 = MathOperation.activeFilter1.ProcessSample(MathOperation.source1);
                        }
                    }//source 1 implemented             
                    if (MathOperation.eFilter_PassType_2 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter2 != null)
                        {
                            MathOperation.source2 = MathOperation.activeFilter2.ProcessSample(MathOperation.source2);
                        }
                    }//source 2 implemented
                    if (MathOperation.eFilter_PassType_3 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilter3 != null)
                        {
                            MathOperation.source3 = MathOperation.activeFilter3.ProcessSample(MathOperation.source3);
                        }
                    }//source 3 implemented
                     //perform math operation here...
                    OprVal = 0;//Initalizing Math value 
                    // OprVal is reset before the call, so the result cannot build on the previous
                    // sample's value.
                    MathOperation.performMathOperation(ref OprVal);
                    if (double.IsInfinity(OprVal))                 /*Logic For Infinity Check*/
                        OprVal = 0;
                    if (MathOperation.eFilter_PassType != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (MathOperation.activeFilterInst != null)
                        {
                            OprVal = MathOperation.activeFilterInst.ProcessSample(OprVal);
                        }
                    }
                    // The result is rounded to 6 decimals after filtering, so the filter state
                    // holds unrounded values.
                    OprVal = Math.Round(OprVal, 6);

                    OprValR = OprVal;
                    OprEqn = ParseM2M2headerClass.OprEqn;
                    lst_MathOperation.Add(new PacketStructureClass.MathOp_Pair(OprEqn, OprValR));

                    // Built on every sample but written only when efuse is disabled.
                    var json_mathOperation = DisassemblePacket.Math_Operation(lst_MathOperation);

                    //For calibration JSON
                    ADPDData = new ADPDUpdateGraphData()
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
                    MathOperation.source0 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource0, ADPDData);
                    MathOperation.source1 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource1, ADPDData);
                    MathOperation.source2 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource2, ADPDData);
                    MathOperation.source3 = MathOperation.getSourceSample(ParseM2M2headerClass.mathSource3, ADPDData);

                    // The calibrated pass checks the same pass types as the raw pass but feeds the
                    // local filters, so the shared filters are not fed twice for one index.
                    if (MathOperation.eFilter_PassType_0 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (calibFilter0 != null)
                        {
                            MathOperation.source0 = calibFilter0.ProcessSample(MathOperation.source0);
                        }
                    }//source 0 implemented    
                    if (MathOperation.eFilter_PassType_1 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (calibFilter1 != null)
                        {
                            MathOperation.source1 = calibFilter1.ProcessSample(MathOperation.source1);
                        }
                    }//source 1 implemented             
                    if (MathOperation.eFilter_PassType_2 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (calibFilter2 != null)
                        {
                            MathOperation.source2 = calibFilter2.ProcessSample(MathOperation.source2);
                        }
                    }//source 2 implemented
                    if (MathOperation.eFilter_PassType_3 != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (calibFilter3 != null)
                        {
                            MathOperation.source3 = calibFilter3.ProcessSample(MathOperation.source3);
                        }
                    }//source 3 implemented
                     //perform math operation here...
                    OprVal = 0;//Initalizing Math value 
                    MathOperation.performMathOperation(ref OprVal);
                    if (double.IsInfinity(OprVal))                 /*Logic For Infinity Check*/
                        OprVal = 0;
                    if (MathOperation.eFilter_PassType != MathOperation.FILTER_PASSTYPE.NONE)
                    {
                        if (calibFilterInst != null)
                        {
                            OprVal = calibFilterInst.ProcessSample(OprVal);
                        }
                    }
                    OprVal = Math.Round(OprVal, 6);

                    OprVal_calib = OprVal;
                    OprEqn = ParseM2M2headerClass.OprEqn;
                    // The calibration pair carries both the uncalibrated result from the first
                    // pass and the calibrated result.
                    lst_MathOperation_Calib.Add(new PacketStructureClass.MathOp_calib_Pair(OprEqn, OprValR, OprVal_calib));

                    // Also built on every sample. It is written only when efuse is enabled, and
                    // then the line carries both the raw result and the calibrated result.
                    var json_mathOperation_Calib = DisassemblePacket.Math_Operation_calib(lst_MathOperation_Calib);

                    //For writing json
                    if (ParseM2M2headerClass.is_EfuseEnabled)
                    {
                        if (json_mathOperation_Calib != null)
                        {
                            String jsonString_mathOperation = json_mathOperation_Calib.ToString(Newtonsoft.Json.Formatting.None);
                            fileJSON.WriteLine(jsonString_mathOperation);
                        }
                    }
                    else
                    {
                        if (json_mathOperation != null)
                        {
                            String jsonString_mathOperation = json_mathOperation.ToString(Newtonsoft.Json.Formatting.None);
                            fileJSON.WriteLine(jsonString_mathOperation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, so a SHA-256 hash gives 64 characters.
        /// </summary>
        private static string HashtoString(byte[] array)
        {
            int i;
            string hash = string.Empty;
            StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(hash);
            for (i = 0; i < array.Length; i++)
            {
                sb.Append(String.Format("{0:X2}", array[i]));
            }
            hash = sb.ToString();

            return hash;
        }

        /// <summary>
        /// Enumerates at most one element and returns false as soon as one exists, so a lazy
        /// sequence is not run to its end.
        /// </summary>
        private static bool Ienumerable_isEmpty(IEnumerable<LogFileStatus> result)
        {
            foreach (LogFileStatus writelog in result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the static timing references, sequence trackers and loss counters of the packet
        /// and loss classes. Each file is then timed and loss-counted from scratch.
        /// ParseM2M2LogFile calls it first.
        /// </summary>
        private void InitTicks()
        {
            try
            {
                DisassemblePacket.previouspsticksAdpdA = 0;
                DisassemblePacket.previouspsticksAdpdB = 0;
                DisassemblePacket.previouspsticksAdxl = 0;
                DisassemblePacket.previouspsticksHrv = 0;
                DisassemblePacket.previouspsticksBcm = 0;
                DisassemblePacket.previouspsticksEcg = 0;
                DisassemblePacket.previouspsticksEda = 0;
                DisassemblePacket.previouspsticksSyncAdpd = 0;
                DisassemblePacket.previouspsticksSyncAdxl = 0;
                DisassemblePacket.previouspsticksPpg = 0;
                DisassemblePacket.previouspsticksAgc = 0;
                DisassemblePacket.previouspsticksTemp = 0;
                DisassemblePacket.previouspsticksPed = 0;
                DisassemblePacket.previouspsticksBat = 0;
                // Array.Clear keeps the same array and length and zeroes its elements. If the
                // array were null, the exception would skip every reset below and only the message
                // would be logged.
                Array.Clear(DisassemblePacket.previouspsticksMultimode, 0, DisassemblePacket.previouspsticksMultimode.Length);

                DisassemblePacket.GPMDateTimeTicksRef = 0;
                DisassemblePacket.GPMDateTimeTicks = 0;
                DisassemblePacket.GPMDateTimeTicksAdpdA = 0;
                DisassemblePacket.GPMDateTimeTicksAdpdB = 0;
                DisassemblePacket.GPMDateTimeTicksAdpdcl = 0;
                DisassemblePacket.GPMDateTimeTicksAdxl = 0.0;
                DisassemblePacket.GPMDateTimeTicksHrv = 0.0;
                DisassemblePacket.GPMDateTimeTicksEcg = 0.0;
                DisassemblePacket.GPMDateTimeTicksEda = 0.0;
                DisassemblePacket.GPMDateTimeTicksSyncAdpd = 0.0;
                DisassemblePacket.GPMDateTimeTicksSyncAdxl = 0.0;
                DisassemblePacket.GPMDateTimeTicksPpg = 0.0;
                DisassemblePacket.GPMDateTimeTicksPedo = 0.0;
                DisassemblePacket.GPMDateTimeTicksTemp = 0.0;
                DisassemblePacket.GPMDateTimeTicksBat = 0.0;
                DisassemblePacket.GPMDateTimeTicksAgc = 0.0;

                // Setting every first-run flag back to true, together with zeroing the previous
                // sequence numbers, makes the first packet of each stream in the new file start
                // its count again.
                CalculatePacketLoss.adpdFirstrun = true;
                CalculatePacketLoss.adxlFirstrun = true;
                CalculatePacketLoss.ecgFirstrun = true;
                CalculatePacketLoss.edaFirstrun = true;
                CalculatePacketLoss.syncppgFirstrun = true;
                CalculatePacketLoss.ppgFirstrun = true;
                CalculatePacketLoss.tempFirstrun = true;
                CalculatePacketLoss.pedoFirstrun = true;
                CalculatePacketLoss.agcFirstrun = true;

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

                // These copies must run after GPMDateTimeTicks is zeroed above, so both ADPD slots
                // start from the same reset reference.
                DisassemblePacket.GPMDateTimeTicksAdpdA = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdpdB = DisassemblePacket.GPMDateTimeTicks;
                // Clearing these flags keeps a timestamp error or a pending not-parsed state from
                // the previous file from ending or altering this parse.
                M2M2Packet.isTimestampInvalid = false;
                M2M2Packet.IsLastNotparsedPacket = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initTicks = " + ex.Message);
            }


        }

        /// <summary>
        /// Only the hash and folder name end up in the returned name. The timestamp strings are
        /// built but not used.
        /// </summary>
        private string Modify_JsonFilename(string jsonpath)
        {
            string json_filename = String.Empty;
            try
            {
                // Hashes the file at jsonpath. If that fails, the name uses the last successful
                // hash.
                Hashvalue = GenerateHashValue(jsonpath);
                // For example, "run1.m2m2.json" loses ".json" here and ".m2m2" on the next line,
                // so the result is "run1-" followed by the hash and ".json".
                string foldername = Path.GetFileNameWithoutExtension(jsonpath);
                foldername = foldername.Replace(".m2m2", String.Empty);

                DateTime timestamp = DateTime.Now;
                String Cur_Month = timestamp.Month.ToString();
                if (Cur_Month.Length == 1)
                {
                    Cur_Month = "0" + Cur_Month;
                }
                String Cur_Day = timestamp.Day.ToString();
                if (Cur_Day.Length == 1)
                {
                    Cur_Day = "0" + Cur_Day;
                }
                String Cur_Hour = timestamp.Hour.ToString();
                if (Cur_Hour.Length == 1)
                {
                    Cur_Hour = "0" + Cur_Hour;
                }
                String Cur_Min = timestamp.Minute.ToString();
                if (Cur_Min.Length == 1)
                {
                    Cur_Min = "0" + Cur_Min;
                }
                String Cur_Sec = timestamp.Second.ToString();
                if (Cur_Sec.Length == 1)
                {
                    Cur_Sec = "0" + Cur_Sec;
                }
                String Cur_MilliSec = timestamp.Millisecond.ToString();
                if (Cur_MilliSec.Length == 1)
                {
                    Cur_MilliSec = "00" + Cur_MilliSec;
                }
                else if (Cur_MilliSec.Length == 2)
                {
                    Cur_MilliSec = "0" + Cur_MilliSec;
                }
                String Date_Cur = timestamp.Year.ToString() + "-" + Cur_Month + "-" + Cur_Day;
                String Time_Cur = Cur_Hour + "-" + Cur_Min + "-" + Cur_Sec + "." + Cur_MilliSec;
                String DateTime_Cur = Date_Cur + "T" + Time_Cur;
                json_filename = foldername + "-" + Hashvalue + ".json";

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Modify Json filename = " + ex);
            }
            return json_filename;
        }

        /// <summary>
        /// Appends one status line for each of the two checked streams that lost packets.
        /// Exceptions are logged, and lines already written stay.
        /// </summary>
        private void TotalPacketLoss(StreamWriter fileJSON)
        {
            try
            {

                // Loss lines are written only for SYNCPPG and PPG, and only when their count is
                // positive.
                if (CalculatePacketLoss.noOfSyncppgloss > 0)
                {
                    // The count is passed as text, and the JSON record is built by
                    // CalculatePacketLoss.
                    var json_LogStatus = CalculatePacketLoss.Packetloss_Status("SYNCPPG", CalculatePacketLoss.noOfSyncppgloss.ToString());
                    if (json_LogStatus != null)
                    {
                        String jsonString_LogStatus = json_LogStatus.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(jsonString_LogStatus);
                    }
                }
                if (CalculatePacketLoss.noOfPpgloss > 0)
                {
                    var json_LogStatus = CalculatePacketLoss.Packetloss_Status("PPG", CalculatePacketLoss.noOfPpgloss.ToString());
                    if (json_LogStatus != null)
                    {
                        String jsonString_LogStatus = json_LogStatus.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(jsonString_LogStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in totalPacketLoss = " + ex.Message);
            }
        }


        /// <summary>
        /// Moves the bytes the header reader could not parse into one buffer and writes them as a
        /// single JSON line. Nothing is written when the queue is empty.
        /// </summary>
        private void Write_NotParsedPacket(ref StreamWriter fileJSON, M2M2Packet rawpacket, DisassemblePacket dp)
        {
            if (rawpacket.NotParsedQueue.Count > 0)
            {
                // Drains exactly the count read at the start, so bytes added to the queue during
                // the loop stay for a later call.
                int notparsed_size = rawpacket.NotParsedQueue.Count;
                notparsedBuff = new byte[notparsed_size];
                for (int i = 0; i < notparsed_size; i++)
                {
                    rawpacket.NotParsedQueue.TryDequeue(out notparsedbyte);
                    notparsedBuff[i] = notparsedbyte;
                }
                // The buffer goes to the same disassembler that handled this pass. A null result
                // writes nothing.
                var json_NotParsed = dp.NotParsed_Data(notparsedBuff);
                if (json_NotParsed != null)
                {
                    String jsonString_NotParsed = json_NotParsed.ToString(Newtonsoft.Json.Formatting.None);
                    fileJSON.WriteLine(jsonString_NotParsed);
                }
            }
        }

        /// <summary>
        /// Returns false only when the dequeued packet produced no JSON and isTimestampInvalid is
        /// set. Every other outcome, including a null result with a valid timestamp, returns true
        /// and lets parsing go on.
        /// </summary>
        private bool Write_ParsedPacket(ref StreamWriter fileJSON, DisassemblePacket dp, int cnt)
        {
            bool ret = true;

            // The queue acts as a one-packet delay: each packet is enqueued after its header is
            // read, and the oldest is only converted once cnt packets are queued. With cnt = 2,
            // packet N is written while packet N+1 sits in the queue, so a flag set while reading
            // N+1 (isPrevPacketInvalid) can still change how N is emitted.
            if (rawpacketQueue.Count == cnt)
            {
                // Takes the older of the two queued packets, leaving the newest one queued for the
                // next call.
                rawpacketQueue.TryDequeue(out prevPacket);
                // When the newer packet marked the previous one invalid, the previous packet is
                // written through Parse_NotParsed instead of Convert, and the flag is cleared so
                // it affects only that one packet.
                if (!M2M2Packet.isPrevPacketInvalid)
                {
                    // A null result with a valid timestamp writes nothing and still counts as
                    // success.
                    var json = dp.Convert(prevPacket);
                    if (json != null)
                    {
                        string jsonString = json.ToString(Newtonsoft.Json.Formatting.None);
                        // Converted packets are held back from the file while isFilteredSamples is
                        // set, but the write still counts as success. Packets written through
                        // Parse_NotParsed ignore this flag.
                        if (ParseM2M2headerClass.isFilteredSamples == false)
                        {
                            fileJSON.WriteLine(jsonString);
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
                    M2M2Packet.isPrevPacketInvalid = false;
                    var json = dp.Parse_NotParsed(prevPacket);
                    if (json != null)
                    {
                        string jsonString = json.ToString(Newtonsoft.Json.Formatting.None);
                        fileJSON.WriteLine(jsonString);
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
                // Reached whenever the queue count differs from cnt, including the first iteration
                // when only one packet is queued. It returns true so that parsing continues.
                Console.WriteLine("Rawpacket_Queue count greater than 2");
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns the static progress shared by all instances. It keeps its last value after a
        /// parse ends and goes back to 0 when the next parse starts.
        /// </summary>
        public double ProgressValue()
        {
            return progressvalue;
        }
    }

}

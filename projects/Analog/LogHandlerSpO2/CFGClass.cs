/*
 * Turns JSON log lines that carry device (DCFG) and library (LCFG) configuration dumps into
 * address/value rows in a shared "Configuration" CSV output. Each Parse_ method deserializes its
 * line into a RootObject_ wrapper and splits the dash-separated hex byte string. It then rebuilds
 * register pairs by joining bytes in an order and stride set per format. The DCFG and WAS parsers
 * buffer pairs over several calls in a per-type list and counter, and write only when the counter
 * reaches the packet count held at byte 3; the other LCFG parsers write on every call. All
 * sections go through CFGInfo.FileCsvWrite, and some parsers also record a sampling rate in
 * CommonLogSystem.SamplingFreqMap or add decoded label and value columns.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using static LogHandlerSpO2.CFGClass;

namespace LogHandlerSpO2
{
   /// <summary>
   /// One instance keeps the partial lists and packet counters between calls, so every packet of a
   /// multi-packet dump must reach the same instance in order.
   /// </summary>
   internal class CFGClass
    {
        /// <summary>
        /// Register addresses of the SpO2 library configuration as GetSwO2RegName matches them; the
        /// address byte of each 5-byte entry is compared with these values, so renumbering one
        /// changes which label and scaling a row gets.
        /// </summary>
        public enum SWO2_LCFG : int
        {
            PPG_SAMPLE_RATE = 0,
            GREEN_LED_SLOT = 1,
            RED_LED_SLOT_SOUTH = 2,
            IR_LED_SLOT_SOUTH = 3,
            RED_LED_SLOT_NORTH = 4,
            IR_LED_SLOT_NORTH = 5,
            RED_LED_SLOT_EAST = 6,
            IR_LED_SLOT_EAST = 7,
            RED_LED_SLOT_WEST = 8,
            IR_LED_SLOT_WEST = 9,
            CALIB_COEFF_SLOPE_SOUTH = 10,
            CALIB_COEFF_INTERCEPT_SOUTH = 11,
            CALIB_COEFF_SLOPE_NORTH = 12,
            CALIB_COEFF_INTERCEPT_NORTH = 13,
            CALIB_COEFF_SLOPE_EAST = 14,
            CALIB_COEFF_INTERCEPT_EAST = 15,
            CALIB_COEFF_SLOPE_WEST = 16,
            CALIB_COEFF_INTERCEPT_WEST = 17,
            CONFIDENCE_THRESHOLD = 18,
            CHANNEL_SELECTION_FLAG = 19
        }



        /// <summary>
        /// Packets received so far in the current dump of each type; each is compared with the
        /// packet count at byte 3 and reset to 0 after its section is written.
        /// </summary>
        public int ADPDDCFGPacketCount;
        public int ADXLDCFGPacketCount;
        public int MAX86178DCFGPacketCount;
        public int ADXL367DCFGPacketCount;
        public int WASLCFGPacketCount;
        /// <summary>
        /// Indexes into the split byte array: byte 3 holds the packet count for DCFG and WAS data,
        /// DCFG entries begin at byte 4 and WAS entries at byte 5.
        /// </summary>
        int PACKETCOUNTINDEX = 3, STARTINDEX = 4, STARTINDEX_WAS_LCFG = 5;
        /// <summary>
        /// Bytes per register entry for each format; the WAS parser reuses the ADPD stride of 4,
        /// and the MD and RR parsers reuse the SWO2 stride of 5.
        /// </summary>
        int BYTESPERREGISTERADPD = 4, BYTESPERREGISTERADXL = 2, BYTESPERREGISTERPPG = 4, BYTESPERREGISTERSWO2 = 5;
        int BYTESPERREGISTERECG = 3;
        /// <summary>
        /// LCFG entries start at byte 3, because these LCFG payloads have no packet count field;
        /// MAX86178 and ADXL367 entries are 2 bytes, address first and then value.
        /// </summary>
        int LCFGSTARTINDEX = 3, BYTESPERREGISTER_SENSORHUB = 2;
        /// <summary>
        /// Holds the shared CSV writer: every section is appended to the same FileCsvWrite, which
        /// the ADPD flush opens and several other parsers open only when it is still null.
        /// </summary>
        public Common_Packetstructer.PacketInformation CFGInfo = new Common_Packetstructer.PacketInformation();

        /// <summary>
        /// One CSV row; both fields are hex strings with a "0X" prefix and are parsed back later
        /// with Convert.ToInt32(..., 16), which accepts that prefix.
        /// </summary>
        public class RegisterAddrValPair
        {
            public string address { get; set; }
            public string registervalue { get; set; }

            public RegisterAddrValPair(string addr, string val)
            {
                address = addr;
                registervalue = val;
            }
        }

        /// <summary>
        /// Payload for ADPD and ADXL DCFG lines: size is the number of register entries in this
        /// packet and dcfgdata holds the dash-separated hex bytes.
        /// </summary>
        public class DCFGInfo
        {
            public int size { get; set; }
            public string dcfgdata { get; set; }
            public DCFGInfo() { }
        }

        public class LCFGInfo
        {
            public int size { get; set; }
            public string lcfgdata { get; set; }
            public LCFGInfo() { }
        }
        /// <summary>
        /// Payload for MAX86178 and ADXL367 DCFG lines, where num_ops gives the number of entries
        /// in this packet.
        /// </summary>
        public class DCFG_Info
        {
            public int num_ops { get; set; }
            public int num_tx_pkts { get; set; }
            public string dcfgdata { get; set; }
            public DCFG_Info() { }
        }
        /// <summary>
        /// WAS LCFG payload; it has a packet count at byte 3 and num_ops entries starting at byte
        /// 5.
        /// </summary>
        public class LCFG_Info
        {
            public int num_ops { get; set; }
            public int num_tx_pkts { get; set; }
            public int deviceid { get; set; }
            public string lcfgdata { get; set; }
            public LCFG_Info() { }            
        }


        public class ADPD4X00DCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DCFGInfo DCFGInfo { get; set; }
            public ADPD4X00DCFG() { }
        }

        /// <summary>
        /// The wrapper property names match the JSON keys, so DeserializeObject can reach the
        /// payload as obj.&lt;key&gt;; if a line lacks the key the property stays null, the
        /// parser's next access throws, and its catch prints the error.
        /// </summary>
        public class RootObject_ADPD4X00DCFG
        {
            public ADPD4X00DCFG adpd4x00dcfg { get; set; }

            public RootObject_ADPD4X00DCFG() { }
        }


        public class ADXLDCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DCFGInfo DCFGInfo { get; set; }
            public ADXLDCFG() { }
        }

        public class RootObject_ADXLDCFG
        {
            public ADXLDCFG adxldcfg { get; set; }

            public RootObject_ADXLDCFG() { }
        }

        public class MAX86178_DCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DCFG_Info DCFG_Info { get; set; }
            public MAX86178_DCFG() { }            
        }

        public class RootObject_MAX86178_DCFG
        {
            public MAX86178_DCFG MAX86178_DCFG { get; set; }

            public RootObject_MAX86178_DCFG() { }
        }

        public class ADXL367_DCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DCFG_Info DCFG_Info { get; set; }
            public ADXL367_DCFG() { }            
        }

        public class RootObject_ADXL367_DCFG
        {
            public ADXL367_DCFG ADXL367_DCFG { get; set; }
            public RootObject_ADXL367_DCFG() { }
        }


        public class WAS_LCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFG_Info LCFG_Info { get; set; }
            public WAS_LCFG() { }            
        }
        public class RootObject_WAS_LCFG
        {
            public WAS_LCFG WAS_LCFG { get; set; }
            public RootObject_WAS_LCFG() { }
        }

        public class PPGLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public PPGLCFG() { }
        }
        public class RootObject_PPGLCFG
        {
            public PPGLCFG ppglcfg { get; set; }
            public RootObject_PPGLCFG() { }
        }

        public class ECGLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public ECGLCFG() { }
        }
        public class RootObject_ECGLCFG
        {
            public ECGLCFG ecglcfg { get; set; }
            public RootObject_ECGLCFG() { }
        }

        public class MDLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public MDLCFG() { }
        }
        public class RootObject_MDLCFG
        {
            public MDLCFG mdlcfg { get; set; }
            public RootObject_MDLCFG() { }
        }

        public class SWO2LCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public SWO2LCFG() { }
        }
        public class RootObject_SWO2LCFG
        {
            public SWO2LCFG swo2lcfg { get; set; }
            public RootObject_SWO2LCFG() { }
        }

        public class RRLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public RRLCFG() { }
        }
        public class RootObject_RRLCFG
        {
            public RRLCFG rrlcfg { get; set; }
            public RootObject_RRLCFG() { }
        }

        /// <summary>
        /// Section tags written after "#" at the end of each CSV header line, naming the packet
        /// type of the rows that follow.
        /// </summary>
        string ADPD4x00DCFGPacketName = "ADPD4X00DCFG", ADXLDCFGPacketName = "ADXLDCFG",
                    PPGLCFGPacketName = "PPGLCFG", ECGLCFGPacketName = "ECGLCFG",
                    MDLCFGPacketName = "MDLCFG", SWO2LCFGPacketName = "SWO2LCFG", RRLCFGPacketName = "RRLCFG",
                    MAX86178_DCFGPacketName = "MAX86178_DCFG", ADXL367_DCFGPacketName = "ADXL367_DCFG", WAS_LCFGPacketName = "WAS_LCFG";

        /// <summary>
        /// Per-type pair buffers: the DCFG and WAS lists grow across packets until their flush,
        /// while the other LCFG lists are filled and cleared within one call.
        /// </summary>
        public List<RegisterAddrValPair> adpd4x00dcfglist;
        public List<RegisterAddrValPair> adxldcfglist;
        public List<RegisterAddrValPair> ppglcfglist;
        public List<RegisterAddrValPair> ecglcfglist;
        public List<RegisterAddrValPair> mdlcfglist;
        public List<RegisterAddrValPair> swo2lcfglist;
        public List<RegisterAddrValPair> rrlcfglist;
        public List<RegisterAddrValPair> max86178dcfglist;
        public List<RegisterAddrValPair> adxl367dcfglist;
        public List<RegisterAddrValPair> waslcfglist;


        /// <summary>
        /// Starts with every buffer empty and every packet counter at zero, so the first packet of
        /// each type begins a new dump.
        /// </summary>
        public CFGClass()
        {
            adpd4x00dcfglist = new List<RegisterAddrValPair>();
            adxldcfglist = new List<RegisterAddrValPair>();
            ppglcfglist = new List<RegisterAddrValPair>();
            ecglcfglist = new List<RegisterAddrValPair>();
            mdlcfglist = new List<RegisterAddrValPair>();
            swo2lcfglist = new List<RegisterAddrValPair>();
            rrlcfglist = new List<RegisterAddrValPair>();
            max86178dcfglist = new List<RegisterAddrValPair>();
            adxl367dcfglist = new List<RegisterAddrValPair>();
            waslcfglist = new List<RegisterAddrValPair>();
            ADPDDCFGPacketCount = 0;
            ADXLDCFGPacketCount = 0;
            MAX86178DCFGPacketCount = 0;
            ADXL367DCFGPacketCount = 0;
            WASLCFGPacketCount = 0;
        }


        /// <summary>
        /// Adds one ADPD DCFG packet to adpd4x00dcfglist. On the last packet it writes the whole
        /// list as a CSV section, opening the Configuration output first, and sets the ADPD
        /// sampling rate from the time-slot and oscillator registers.
        /// </summary>
        public void Parse_ADPD4x00DCFG(string jsonline, string output_csv_path)
        {
            try
            {
                // Counted before parsing, so the comparison with PacketCount below includes this
                // packet.
                ADPDDCFGPacketCount++;
                // These stay 0 if their registers are absent, and CalculateADPDFreq then returns
                // an empty string.
                int TS_FL = 0;
                int TS_FH = 0;
                int lfos = 0;
                // The JSON must hold an adpd4x00dcfg object with DCFGInfo; if the key is missing
                // the next line throws, and the catch prints the error.
                RootObject_ADPD4X00DCFG obj = JsonConvert.DeserializeObject<RootObject_ADPD4X00DCFG>(jsonline);
                DCFGInfo objLCFGInfo = obj.adpd4x00dcfg.DCFGInfo;
                int size = objLCFGInfo.size;
                // dcfgdata is a run of two-digit hex bytes joined by '-', so each array element is
                // one byte as text.
                string[] raw_data = objLCFGInfo.dcfgdata.Split('-');
                // Byte 3 carries the dump's packet count as hex; e.g. "02" gives 2, so the second
                // call flushes.
                int PacketCount = Convert.ToInt32("0x" + raw_data[PACKETCOUNTINDEX], 16);
                for (int i = 0; i < size; i++)
                {
                    // Each 4-byte entry is little-endian: bytes +3,+2 form the address and +1,+0
                    // the value. E.g. entry bytes 34-12-0F-00 give address 0X000F and value
                    // 0X1234.
                    adpd4x00dcfglist.Add(new RegisterAddrValPair("0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTERADPD) + 3] + raw_data[STARTINDEX + (i * BYTESPERREGISTERADPD) + 2], "0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTERADPD) + 1] + raw_data[STARTINDEX + (i * BYTESPERREGISTERADPD)]));

                }

                // Only the packet that brings the running count up to the dump's packet count
                // writes; earlier packets only buffer.
                if (ADPDDCFGPacketCount == PacketCount)
                {
                    // Opens the output on every ADPD flush, and this section has no leading blank
                    // line. Parse_ADXLDCFG, Parse_PPGLCFG and Parse_ECGLCFG write without opening
                    // a stream, so they depend on one already assigned here or by another parser.
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                    // SepatorType 0 selects comma-separated columns and any other value selects
                    // semicolons; every header and row repeats this choice.
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("Address,Value,{0}", "#" + ADPD4x00DCFGPacketName);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("Address;Value;{0}", "#" + ADPD4x00DCFGPacketName);
                    for (int i = 0; i < adpd4x00dcfglist.Count; i++)
                    {

                        // While writing, the loop picks up the two time-slot frequency registers
                        // and the oscillator control register; if an address appears twice, the
                        // later value wins.
                        if (Convert.ToInt32(adpd4x00dcfglist[i].address, 16) == (int)Common_Packetstructer.ADPD4000_DCFG.TS_FL)
                            TS_FL = Convert.ToInt32(adpd4x00dcfglist[i].registervalue, 16);
                        if (Convert.ToInt32(adpd4x00dcfglist[i].address, 16) == (int)Common_Packetstructer.ADPD4000_DCFG.TS_FH)
                            TS_FH = Convert.ToInt32(adpd4x00dcfglist[i].registervalue, 16);
                        if (Convert.ToInt32(adpd4x00dcfglist[i].address, 16) == (int)Common_Packetstructer.ADPD4000_DCFG.LFOSCCTRL)
                            lfos = Convert.ToInt32(adpd4x00dcfglist[i].registervalue, 16);
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", adpd4x00dcfglist[i].address, adpd4x00dcfglist[i].registervalue);
                        else
                            CFGInfo.FileCsvWrite.WriteLine("{0};{1}", adpd4x00dcfglist[i].address, adpd4x00dcfglist[i].registervalue);
                    }
                    // Resets for the next dump; the list is cleared after the loop so every
                    // buffered row is written first.
                    ADPDDCFGPacketCount = 0;
                    if (adpd4x00dcfglist != null) adpd4x00dcfglist.Clear();
                    // The rate is stored only when the map already has an ADPD key; this method
                    // never adds the key.
                    if (CommonLogSystem.SamplingFreqMap.ContainsKey("ADPD"))
                    {
                        // The stored ADPD rate becomes "" when both time-slot registers are zero
                        // or absent.
                        CommonLogSystem.SamplingFreqMap["ADPD"] = CalculateADPDFreq(TS_FL, TS_FH, lfos);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are printed and not rethrown; entries added before the failure stay in
                // adpd4x00dcfglist, and the counter keeps its increment.
                Console.WriteLine("**** Exception occurred in Parse_ADPD4x00DCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Returns the sampling rate in Hz as "F2" text: a nominal oscillator frequency chosen from
        /// the LFOSCCTRL bits, divided by the 32-bit divider built from TS_FH (upper 16 bits) and
        /// TS_FL (lower 16 bits). E.g. TS_FH 0, TS_FL 320 and bit 2 of lfos clear give 32000 / 320
        /// = 100, returned as "100.00".
        /// </summary>
        public string CalculateADPDFreq(int TS_FL, int TS_FH, int lfos)
        {
            try
            {
                // Masking TS_FL keeps any of its bits above 15 out of the high half taken from
                // TS_FH.
                int TS_FH_FL = (TS_FH << 16) | (TS_FL & 0xFFFF);
                // A zero divider returns "" instead of dividing by zero.
                if (TS_FH_FL == 0)
                {
                    return "";
                }
                // Bit 2 selects the oscillator, bit 1 reports that calibration is done and bit 0
                // is the calibration mode.
                int LFOSC_Freq_Sel = getBitValues(lfos, 2, 2);
                int LFOSC_Clk_Cal_Done = getBitValues(lfos, 1, 1);
                int LFOSC_Clk_Cal_Mode = getBitValues(lfos, 0, 0);

                // When bit 2 is set but bit 1 is clear, no branch matches, nominalFreq stays 0 and
                // the result is "0.00".
                int nominalFreq = 0;
                if((LFOSC_Freq_Sel == 0) && (LFOSC_Clk_Cal_Mode == 1))
                {
                    nominalFreq = 32000;
                }
                else if ((LFOSC_Freq_Sel == 1) && (LFOSC_Clk_Cal_Done == 1) )
                {
                    nominalFreq = 1000000;
                }
                else if((LFOSC_Freq_Sel == 0) && (LFOSC_Clk_Cal_Mode == 0))
                {
                    nominalFreq = 32000;
                }
                // Both operands are int, so the quotient is a whole number before formatting; e.g.
                // 32000 / 300 gives 106, shown as "106.00".
                return (nominalFreq / TS_FH_FL).ToString("F2");
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in CalculateADPDFreq = " + e.Message);
            }
            return "";
        }
        /// <summary>
        /// Same buffering as the ADPD parser, but for ADXL DCFG packets with 2-byte entries. On the
        /// last packet it appends an ADXL section and stores the output data rate. It never opens
        /// the CSV stream, so CFGInfo.FileCsvWrite must already be set, for example by the ADPD
        /// flush.
        /// </summary>
        public void Parse_ADXLDCFG(string jsonline, string output_csv_path)
        {
            try
            {
                ADXLDCFGPacketCount++;
                int ODR = 0;
                RootObject_ADXLDCFG obj = JsonConvert.DeserializeObject<RootObject_ADXLDCFG>(jsonline);
                DCFGInfo objLCFGInfo = obj.adxldcfg.DCFGInfo;
                int size = objLCFGInfo.size;
                string[] raw_data = objLCFGInfo.dcfgdata.Split('-');
                int PacketCount = Convert.ToInt32("0x" + raw_data[PACKETCOUNTINDEX], 16);
                for (int i = 0; i < size; i++)
                {
                    // Entry byte +1 is the address and +0 the value; e.g. bytes 64-2C give address
                    // 0X2C and value 0X64.
                    adxldcfglist.Add(new RegisterAddrValPair("0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTERADXL) + 1], "0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTERADXL)]));
                }
                if (ADXLDCFGPacketCount == PacketCount)
                {                    
                    // The leading "\n" leaves a blank line between this section and the previous
                    // one.
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + ADXLDCFGPacketName);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + ADXLDCFGPacketName);
                    for (int i = 0; i < adxldcfglist.Count; i++)
                    {
                        // The ODR register's value goes to CalculateADXLFreq, which uses only its
                        // low 3 bits.
                        if (Convert.ToInt32(adxldcfglist[i].address, 16) == (int)Common_Packetstructer.ADXL370_DCFG.ODR)
                            ODR = Convert.ToInt32(adxldcfglist[i].registervalue, 16);
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", adxldcfglist[i].address, adxldcfglist[i].registervalue);
                        else
                            CFGInfo.FileCsvWrite.WriteLine("{0};{1}", adxldcfglist[i].address, adxldcfglist[i].registervalue);
                    }
                    ADXLDCFGPacketCount = 0;
                    if (adxldcfglist != null) adxldcfglist.Clear();
                    if (CommonLogSystem.SamplingFreqMap.ContainsKey("ADXL"))
                    {
                        // ADXL is updated only when the map already holds that key.
                        CommonLogSystem.SamplingFreqMap["ADXL"] = CalculateADXLFreq(ODR);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_ADXLDCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Buffers MAX86178 DCFG packets of 2-byte entries, address first and then value, and
        /// writes them as one section once the running count reaches the packet count at byte 3. On
        /// every call it opens the CSV stream if none is set yet.
        /// </summary>
        public void Parse_MAX86178_DCFG(string jsonline, string output_csv_path)
        {
            try
            {
                MAX86178DCFGPacketCount++;
                RootObject_MAX86178_DCFG obj = JsonConvert.DeserializeObject<RootObject_MAX86178_DCFG>(jsonline);
                DCFG_Info objLCFGInfo = obj.MAX86178_DCFG.DCFG_Info;
                int num_ops = objLCFGInfo.num_ops;
                int num_tx_pkts = objLCFGInfo.num_tx_pkts;
                string[] raw_data = objLCFGInfo.dcfgdata.Split('-');
                int PacketCount = Convert.ToInt32("0x" + raw_data[PACKETCOUNTINDEX], 16);
                for (int i = 0; i < num_ops; i++)
                {
                    // E.g. bytes 10-7F give address 0X10 and value 0X7F, the reverse of the ADXL
                    // DCFG byte order.
                    max86178dcfglist.Add(new RegisterAddrValPair("0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTER_SENSORHUB)], "0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTER_SENSORHUB) + 1]));
                }
                if(CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                // The stream is ensured before this check, so a non-final packet can already
                // create the Configuration output.
                if (MAX86178DCFGPacketCount == PacketCount)
                {                    
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + MAX86178_DCFGPacketName);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + MAX86178_DCFGPacketName);
                    for (int i = 0; i < max86178dcfglist.Count; i++)
                    {
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", max86178dcfglist[i].address, max86178dcfglist[i].registervalue);
                        else
                            CFGInfo.FileCsvWrite.WriteLine("{0};{1}", max86178dcfglist[i].address, max86178dcfglist[i].registervalue);
                    }
                    MAX86178DCFGPacketCount = 0;
                    if (max86178dcfglist != null) max86178dcfglist.Clear();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_MAX86178_DCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Same flow and entry layout as Parse_MAX86178_DCFG for the ADXL367 dump, with its own
        /// list and counter, so packets of the two dumps can interleave without mixing rows.
        /// </summary>
        public void Parse_ADXL367_DCFG(string jsonline, string output_csv_path)
        {
            try
            {
                ADXL367DCFGPacketCount++;
                RootObject_ADXL367_DCFG obj = JsonConvert.DeserializeObject<RootObject_ADXL367_DCFG>(jsonline);
                DCFG_Info objLCFGInfo = obj.ADXL367_DCFG.DCFG_Info;
                int num_ops = objLCFGInfo.num_ops;
                int num_tx_pkts = objLCFGInfo.num_tx_pkts;
                string[] raw_data = objLCFGInfo.dcfgdata.Split('-');
                int PacketCount = Convert.ToInt32("0x" + raw_data[PACKETCOUNTINDEX], 16);
                for (int i = 0; i < num_ops; i++)
                {
                    adxl367dcfglist.Add(new RegisterAddrValPair("0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTER_SENSORHUB)], "0X" + raw_data[STARTINDEX + (i * BYTESPERREGISTER_SENSORHUB) + 1]));
                }
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                if (ADXL367DCFGPacketCount == PacketCount)
                {                    
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + ADXL367_DCFGPacketName);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + ADXL367_DCFGPacketName);
                    for (int i = 0; i < adxl367dcfglist.Count; i++)
                    {
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", adxl367dcfglist[i].address, adxl367dcfglist[i].registervalue);
                        else
                            CFGInfo.FileCsvWrite.WriteLine("{0};{1}", adxl367dcfglist[i].address, adxl367dcfglist[i].registervalue);
                    }
                    ADXL367DCFGPacketCount = 0;
                    if (adxl367dcfglist != null) adxl367dcfglist.Clear();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_ADXL367_DCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Buffers WAS LCFG packets, whose 4-byte entries start at byte 5, and writes them once the
        /// running count equals the packet count at byte 3; it opens the CSV stream if none is set.
        /// </summary>
        public void Parse_WAS_LCFG(string jsonline, string output_csv_path)
        {
            try
            {
                WASLCFGPacketCount++;
                RootObject_WAS_LCFG obj = JsonConvert.DeserializeObject<RootObject_WAS_LCFG>(jsonline);
                LCFG_Info objLCFGInfo = obj.WAS_LCFG.LCFG_Info;
                int num_ops = objLCFGInfo.num_ops;
                int num_tx_pkts = objLCFGInfo.num_tx_pkts;
                int deviceid = objLCFGInfo.deviceid;
                string[] raw_data = objLCFGInfo.lcfgdata.Split('-');
                int PacketCount = Convert.ToInt32("0x" + raw_data[PACKETCOUNTINDEX], 16);
                for (int i = 0; i < num_ops; i++)
                {
                    // The address is bytes +1,+0 and the value bytes +3,+2; e.g. entry bytes
                    // 05-00-E8-03 give address 0X0005 and value 0X03E8.
                    waslcfglist.Add(new RegisterAddrValPair("0X" + raw_data[STARTINDEX_WAS_LCFG + (i * BYTESPERREGISTERADPD) + 1] + raw_data[STARTINDEX_WAS_LCFG + (i * BYTESPERREGISTERADPD)],
                        "0X" + raw_data[ STARTINDEX_WAS_LCFG + (i * BYTESPERREGISTERADPD) + 3] + raw_data[STARTINDEX_WAS_LCFG + (i * BYTESPERREGISTERADPD) + 2]));
                }
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                if (WASLCFGPacketCount == PacketCount)
                {
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + WAS_LCFGPacketName);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + WAS_LCFGPacketName);
                    for (int i = 0; i < waslcfglist.Count; i++)
                    {
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", waslcfglist[i].address, waslcfglist[i].registervalue);
                        else
                            CFGInfo.FileCsvWrite.WriteLine("{0};{1}", waslcfglist[i].address, waslcfglist[i].registervalue);
                    }
                    WASLCFGPacketCount = 0;
                    if (waslcfglist != null) waslcfglist.Clear();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_WAS_LCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Maps the 3-bit output data rate field in bits 0-2 of the ODR register to a rate string;
        /// e.g. 0x0B has field 3 and gives "100", and fields 5 to 7 all give "400".
        /// </summary>
        public string CalculateADXLFreq(int val)
        {
            try
            {
                int ODR_SEL = getBitValues(val, 0, 2);

                if (ODR_SEL == 0)
                {
                    return "12.5";
                }
                else if (ODR_SEL == 1)
                {
                    return "25";
                }
                else if (ODR_SEL == 2)
                {
                    return "50";
                }
                else if (ODR_SEL == 3)
                {
                    return "100";
                }
                else if (ODR_SEL == 4)
                {
                    return "200";
                }
                else if (ODR_SEL == 5 || ODR_SEL == 6 || ODR_SEL == 7)
                {
                    return "400";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateADXLFreq = " + e.Message);
            }
            return "";
        }
        /// <summary>
        /// Writes one PPG LCFG section per call, with no packet counting: entries are 4-byte
        /// little-endian values starting at byte 3, and the address column is the entry index, not
        /// a byte from the data. It then stores the preferred rate under PPG, and it needs a stream
        /// that is already open.
        /// </summary>
        public void Parse_PPGLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                // pref_rate stays 0 if no entry index matches PREF_RATE, and "" is then stored
                // below.
                int pref_rate = 0;
                RootObject_PPGLCFG obj = JsonConvert.DeserializeObject<RootObject_PPGLCFG>(jsonline);
                LCFGInfo objLCFGInfo = obj.ppglcfg.LCFGInfo;
                int size = objLCFGInfo.size;
                string[] raw_data = objLCFGInfo.lcfgdata.Split('-');
                
                for (int i = 0; i < size; i++)
                {
                    // {0:X2} writes the index as two hex digits, so the 11th entry is labelled
                    // 0X0A; bytes +3..+0 join into an 8-digit value, e.g. 64-00-00-00 gives
                    // 0X00000064.
                    ppglcfglist.Add(new RegisterAddrValPair(string.Format("0X{0:X2}", i), "0X" + raw_data[LCFGSTARTINDEX+ (i * BYTESPERREGISTERPPG) + 3] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERPPG) + 2] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERPPG) + 1] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERPPG)]));
                }
                if(CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + PPGLCFGPacketName);
                else
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + PPGLCFGPacketName);
                for (int i = 0; i < ppglcfglist.Count; i++)
                {
                    // Matching uses the index-based address, so PREF_RATE here is the position of
                    // that field in the entry list.
                    if (Convert.ToInt32(ppglcfglist[i].address, 16) == (int)Common_Packetstructer.PPG_LCFG.PREF_RATE)
                        pref_rate = Convert.ToInt32(ppglcfglist[i].registervalue, 16);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1}", ppglcfglist[i].address, ppglcfglist[i].registervalue);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1}", ppglcfglist[i].address, ppglcfglist[i].registervalue);
                }
                // Cleared on every call because each PPG LCFG line is written as a complete
                // section.
                if (ppglcfglist != null) ppglcfglist.Clear();
                if (CommonLogSystem.SamplingFreqMap.ContainsKey("PPG"))
                {
                    // A zero or missing rate stores an empty string instead of "0".
                    CommonLogSystem.SamplingFreqMap["PPG"] = pref_rate != 0 ? pref_rate.ToString() : "";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_PPGLCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Writes one ECG LCFG section per call from 3-byte entries starting at byte 3 (an address
        /// byte, then a 16-bit little-endian value) and records the preferred rate under ECG. Like
        /// the PPG parser, it writes only through a stream that is already open.
        /// </summary>
        public void Parse_ECGLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                int pref_rate = 0;
                RootObject_ECGLCFG obj = JsonConvert.DeserializeObject<RootObject_ECGLCFG>(jsonline);
                LCFGInfo objLCFGInfo = obj.ecglcfg.LCFGInfo;
                int size = objLCFGInfo.size;
                string[] raw_data = objLCFGInfo.lcfgdata.Split('-');
                for (int i = 0; i < size; i++)
                {
                    // E.g. bytes 00-FA-00 give address 0X00 and value 0X00FA, which is 250.
                    ecglcfglist.Add(new RegisterAddrValPair("0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERECG)] ,"0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERECG) + 2] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERECG) + 1]));
                }
                if(CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + ECGLCFGPacketName);
                else
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + ECGLCFGPacketName);
                for (int i = 0; i < ecglcfglist.Count; i++)
                {
                    // Matches on the entry's address byte, unlike PPG, where the address is the
                    // entry index.
                    if (Convert.ToInt32(ecglcfglist[i].address, 16) == (int)Common_Packetstructer.ECG_LCFG.PREF_RATE)
                        pref_rate = Convert.ToInt32(ecglcfglist[i].registervalue, 16);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1}", ecglcfglist[i].address, ecglcfglist[i].registervalue);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1}", ecglcfglist[i].address, ecglcfglist[i].registervalue);
                }
                if (ecglcfglist != null) ecglcfglist.Clear();
                if (CommonLogSystem.SamplingFreqMap.ContainsKey("ECG"))
                {
                    CommonLogSystem.SamplingFreqMap["ECG"] = pref_rate != 0 ? pref_rate.ToString() : "";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_ECGLCFG ****" + e.Message);
            }
        }
        /// <summary>
        /// Writes one MD LCFG section from 5-byte entries (one address byte, then four value bytes
        /// little-endian) and adds a register label and a decoded value from GetMDRegName as two
        /// extra columns. It opens the stream if none is set.
        /// </summary>
        public void Parse_MDLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_MDLCFG obj = JsonConvert.DeserializeObject<RootObject_MDLCFG>(jsonline);
                LCFGInfo objLCFGInfo = obj.mdlcfg.LCFGInfo;
                int size = objLCFGInfo.size;
                string[] raw_data = objLCFGInfo.lcfgdata.Split('-');

                // Opened before any writing, and only when no earlier parser has assigned a
                // stream.
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");

                for (int i = 0; i < size; i++)
                {
                    mdlcfglist.Add(new RegisterAddrValPair("0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2)], "0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 4] +
                        raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 3] +
                        raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 2] +
                        raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 1]));
                }
                // The four columns are the raw address and value, then the label and decoded value
                // from GetMDRegName.
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,Address,Log Value,{0}", "#" + MDLCFGPacketName);
                else
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;Address;Log Value;{0}", "#" + MDLCFGPacketName);
                for (int i = 0; i < mdlcfglist.Count; i++)
                {
                    // val is a double so that GetMDRegName can scale it in place; an 8-digit value
                    // above 7FFFFFFF parses as a negative Int32.
                    int addr = Convert.ToInt32(mdlcfglist[i].address, 16);
                    double val = Convert.ToInt32(mdlcfglist[i].registervalue, 16);
                    // For addresses GetMDRegName does not list, the label is empty and val is
                    // written unchanged.
                    string strAddr = GetMDRegName(addr, ref val);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1},{2},{3}", mdlcfglist[i].address, mdlcfglist[i].registervalue, strAddr, val);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1};{2};{3}", mdlcfglist[i].address, mdlcfglist[i].registervalue, strAddr, val);
                }
                if (mdlcfglist != null) mdlcfglist.Clear();
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_MDLCFG ****" + e.Message);
            }
        }

        /// <summary>
        /// Labels an MD register by address using the RR_LCFG address values, and rescales the
        /// threshold in place through the ref parameter; e.g. a threshold of 1500 is logged as
        /// 0.15.
        /// </summary>
        public string GetMDRegName(int Address, ref double Value)
        {
            string rslt = "";
            switch (Address)
            {
                case (int)Common_Packetstructer.RR_LCFG.ODR:
                    rslt = "ADXL Sampling Rate";
                    break;
                case (int)Common_Packetstructer.RR_LCFG.THRESHOLD:
                    rslt = "Motion Threshold";
                    Value /= 10000;
                    break;
                case (int)Common_Packetstructer.RR_LCFG.SAMPLEPERIOD:
                    rslt = "Accelerometer Scale";
                    break;
            }
            return rslt;
        }

        /// <summary>
        /// Uses the same 5-byte entry layout and four-column section as Parse_MDLCFG, with labels
        /// and decoded values from GetSwO2RegName.
        /// </summary>
        public void Parse_SWO2LCFG(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SWO2LCFG obj = JsonConvert.DeserializeObject<RootObject_SWO2LCFG>(jsonline);
                LCFGInfo objLCFGInfo = obj.swo2lcfg.LCFGInfo;
                int size = objLCFGInfo.size;
                string[] raw_data = objLCFGInfo.lcfgdata.Split('-');
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                for (int i = 0; i < size; i++)
                {
                    swo2lcfglist.Add(new RegisterAddrValPair("0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2)] , "0X" +  raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 4] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 3] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 2] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 1]));
                }
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,Address,Log Value,{0}", "#" + SWO2LCFGPacketName);
                else
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;Address;Log Value;{0}", "#" + SWO2LCFGPacketName);
                for (int i = 0; i < swo2lcfglist.Count; i++)
                {
                    int addr = Convert.ToInt32(swo2lcfglist[i].address, 16);
                    int val = Convert.ToInt32(swo2lcfglist[i].registervalue, 16);
                    string strval = "";
                    // strval stays "" for addresses GetSwO2RegName does not list, so both extra
                    // columns are written empty.
                    string strAddr = GetSwO2RegName(addr, val, ref strval);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1},{2},{3}", swo2lcfglist[i].address, swo2lcfglist[i].registervalue, strAddr, strval);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1};{2};{3}", swo2lcfglist[i].address, swo2lcfglist[i].registervalue, strAddr, strval);
                }
                if (swo2lcfglist != null) swo2lcfglist.Clear();
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_SWO2LCFG ****" + e.Message);
            }
        }
        /// <summary>
        /// Labels an SpO2 configuration register by its SWO2_LCFG address and returns its readable
        /// value through the ref string. LED slot registers are decoded into slot letters by
        /// GetSlotInfo, calibration coefficients and the confidence threshold are divided by 10000,
        /// and the sample rate and channel flag are written as plain numbers.
        /// </summary>
        public string GetSwO2RegName(int Address, double Val, ref string Value)
        {
            string rslt = "";
            double x = 0, intercpt = 0;
            switch (Address)
            {
                case (int)SWO2_LCFG.PPG_SAMPLE_RATE:
                    rslt = "PPG Sampling Rate";
                    // The sample rate is passed through unscaled; e.g. 100 becomes "100".
                    Value = Val.ToString();
                    break;
                case (int)SWO2_LCFG.GREEN_LED_SLOT:
                    rslt = "Green LED Slot & Channel";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.RED_LED_SLOT_SOUTH:
                    rslt = "Red LED Slot & Channel(South)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.IR_LED_SLOT_SOUTH:
                    rslt = "IR LED Slot & Channel(South)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.RED_LED_SLOT_NORTH:
                    rslt = "Red LED Slot & Channel(North)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.IR_LED_SLOT_NORTH:
                    rslt = "IR LED Slot & Channel(North)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.RED_LED_SLOT_EAST:
                    rslt = "Red LED Slot & Channel(East)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.IR_LED_SLOT_EAST:
                    rslt = "IR LED Slot & Channel(East)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.RED_LED_SLOT_WEST:
                    rslt = "Red LED Slot & Channel(West)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.IR_LED_SLOT_WEST:
                    rslt = "IR LED Slot & Channel(West)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_SLOPE_SOUTH:
                    rslt = "Calibration Coefficient-Slope(South)";
                    // Val is a double, so this is not integer division; e.g. 12500 gives 1.25, and
                    // 0XFFFFD8F0, which parses to -10000, gives -1.
                    x = (Val / 10000);
                    Value = x.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_INTERCEPT_SOUTH:
                    rslt = "Calibration Coefficient-Intercept(South)";
                    intercpt = Val / 10000d;
                    Value = intercpt.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_SLOPE_NORTH:
                    rslt = "Calibration Coefficient-Slope(North)";
                    x = (Val / 10000);
                    Value = x.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_INTERCEPT_NORTH:
                    rslt = "Calibration Coefficient-Intercept(North)";
                    intercpt = Val / 10000d;
                    Value = intercpt.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_SLOPE_EAST:
                    rslt = "Calibration Coefficient-Slope(East)";
                    x = (Val / 10000);
                    Value = x.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_INTERCEPT_EAST:
                    rslt = "Calibration Coefficient-Intercept(East)";
                    intercpt = Val / 10000d;
                    Value = intercpt.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_SLOPE_WEST:
                    rslt = "Calibration Coefficient-Slope(West)";
                    x = (Val / 10000);
                    Value = x.ToString();
                    break;
                case (int)SWO2_LCFG.CALIB_COEFF_INTERCEPT_WEST:
                    rslt = "Calibration Coefficient-Intercept(West)";
                    intercpt = Val / 10000d;
                    Value = intercpt.ToString();
                    break;
                case (int)SWO2_LCFG.CHANNEL_SELECTION_FLAG:
                    rslt = "Channel Selection Flag";
                    Value = Val.ToString();
                    break;
                case (int)SWO2_LCFG.CONFIDENCE_THRESHOLD:
                    rslt = "Confidence Threshold";
                    // Scaled through float and then rounded to two decimals; e.g. 8500 gives 0.85.
                    double conffidence_coff = (float)(Val / 10000d);
                    conffidence_coff = Math.Round(conffidence_coff, 2);
                    Value = conffidence_coff.ToString();
                    break;
            }
            return rslt;
        }

        /// <summary>
        /// Parses RR LCFG data with the same 5-byte layout and four columns as the SWO2 parser, and
        /// labels its rows through GetSwO2RegName, so its label and value columns follow the
        /// SWO2_LCFG address table.
        /// </summary>
        public void Parse_RRLCFG(string jsonline, string output_csv_path)
        {
            try
            {

                // Expects an rrlcfg key holding LCFGInfo; the lcfgdata entries start at byte 3.
                RootObject_RRLCFG obj = JsonConvert.DeserializeObject<RootObject_RRLCFG>(jsonline);
                LCFGInfo objLCFGInfo = obj.rrlcfg.LCFGInfo;
                int size = objLCFGInfo.size;
                string[] raw_data = objLCFGInfo.lcfgdata.Split('-');
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                for (int i = 0; i < size; i++)
                {
                    rrlcfglist.Add(new RegisterAddrValPair("0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2)], "0X" + raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 4] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 3] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 2] +
                                    raw_data[LCFGSTARTINDEX + (i * BYTESPERREGISTERSWO2) + 1]));
                }
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,Address,Log Value,{0}", "#" + RRLCFGPacketName);
                else
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;Address;Log Value;{0}", "#" + RRLCFGPacketName);
                for (int i = 0; i < rrlcfglist.Count; i++)
                {
                    int addr = Convert.ToInt32(rrlcfglist[i].address, 16);
                    // Parsed as an Int32 from up to 8 hex digits, then widened to double for
                    // GetSwO2RegName.
                    int val = Convert.ToInt32(rrlcfglist[i].registervalue, 16);
                    string strval = "";
                    string strAddr = GetSwO2RegName(addr, val, ref strval);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1},{2},{3}", rrlcfglist[i].address, rrlcfglist[i].registervalue, strAddr, strval);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1};{2};{3}", rrlcfglist[i].address, rrlcfglist[i].registervalue, strAddr, strval);
                }
                if (rrlcfglist != null) rrlcfglist.Clear();
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_RRLCFG ****" + e.Message);
            }
        }
        /// <summary>
        /// Maps 1 to 9 onto slot letters A to I; any other number yields an empty string.
        /// </summary>
        public string GetSlotName(int index)
        {
            string strslot = "";
            switch (index)
            {
                case 1:
                    strslot = "A";
                    break;
                case 2:
                    strslot = "B";
                    break;
                case 3:
                    strslot = "C";
                    break;
                case 4:
                    strslot = "D";
                    break;
                case 5:
                    strslot = "E";
                    break;
                case 6:
                    strslot = "F";
                    break;
                case 7:
                    strslot = "G";
                    break;
                case 8:
                    strslot = "H";
                    break;
                case 9:
                    strslot = "I";
                    break;
            }
            return strslot;
        }

        /// <summary>
        /// Turns a slot and channel bitmask into text: the lowest set bit among bits 0-10 picks the
        /// slot letter, and bits 12 and 13 add channel 1, channel 2 or both. E.g. 0x1004 gives "C1"
        /// and 0x3001 gives "A1+A2".
        /// </summary>
        public string GetSlotInfo(int Val)
        {
            string strslot = "";
            int j = 0;
            // With no bit set, j stays 0 and the letter is "A"; a lowest set bit of 9 or 10 gives
            // a number GetSlotName does not map, so the letter is empty.
            for (int i = 0; i < 11; i++)
            {
                if (getBitValues(Val, i, i) == 1)
                {
                    j = i;
                    break;
                }
            }
            // j + 1 because GetSlotName counts slots from 1, while bit positions start at 0.
            strslot = GetSlotName(j + 1);
            int slot1 = getBitValues(Val, 12, 12);
            int slot2 = getBitValues(Val, 13, 13);
            if (slot1 == 1 && slot2 == 1)
            {
                // Both channels repeat the letter; e.g. slot B with bits 12 and 13 set gives
                // "B1+B2".
                strslot = strslot + "1+" + strslot + "2";
            }
            else if (slot1 == 1)
            {
                strslot += "1";
            }
            else if (slot2 == 1)
            {
                strslot += "2";
            }
            return strslot;
        }

        /// <summary>
        /// Returns bits startBit..endBit of the low 16 bits of x, shifted down to bit 0. The left
        /// shift, cast back to UInt16, drops the bits above endBit, and the right shift drops those
        /// below startBit. E.g. x = 6, start 1, end 2: 6 &lt;&lt; 13 = 0xC000, and &gt;&gt; 14
        /// gives 3.
        /// </summary>
        public int getBitValues(int x, int startBit, int endBit)
        {
            return (UInt16)((UInt16)((UInt16)x << ((15 - endBit))) >> (15 - endBit + startBit));
        }

    }
}

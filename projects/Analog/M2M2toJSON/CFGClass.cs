/*
 * Turns JSON lines that carry device configuration packets into register address/value rows in a
 * shared "Configuration" CSV, and refreshes per-sensor sampling-rate strings in
 * CommonLogSystem.SamplingFreqMap. Each Parse_ method deserializes its root wrapper, splits the
 * dash-separated hex byte string, and rebuilds pairs from fixed-width byte groups into a list. It
 * then writes a '#'-tagged header and the rows to CFGInfo.FileCsvWrite and clears the list. ADPD
 * and ADXL sets can span several packets and are held until the packet total carried in the data
 * is reached. The ADPD write opens the stream, MD, SWO2 and RR open it only if it is still null,
 * and ADXL, PPG and ECG write to whatever stream is already open.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Security;

namespace M2M2toJSON
{
    /// <summary>
    /// State kept between calls (partial register lists, packet counters, the output stream) lives
    /// in instance fields, so every packet of one log must go through the same instance for
    /// multi-packet sets to complete.
    /// </summary>
    class CFGClass
    {

        /// <summary>
        /// Each list holds the pairs decoded from the current packet, or for ADPD and ADXL from
        /// every packet of the set in progress, until they are written; the list is then cleared.
        /// </summary>
        public List<RegisterAddrValPair> adpd4x00dcfglist;
        public List<RegisterAddrValPair> adxldcfglist;
        public List<RegisterAddrValPair> ppglcfglist;
        public List<RegisterAddrValPair> ecglcfglist;
        public List<RegisterAddrValPair> mdlcfglist;
        public List<RegisterAddrValPair> swo2lcfglist;
        public List<RegisterAddrValPair> rrlcfglist;

        /// <summary>
        /// Token index, in the '-' split DCFG data, of the hex count of packets that make up the
        /// whole set.
        /// </summary>
        private int PACKETCOUNTINDEX = 3;
        /// <summary>
        /// Token index of the first register byte in DCFG data; LCFG data starts one token earlier,
        /// at LCFGSTARTINDEX.
        /// </summary>
        private int STARTINDEX = 4;
        /// <summary>
        /// Group widths in tokens: ADPD uses 2 address and 2 value bytes, ADXL 1 and 1, PPG 4 value
        /// bytes with no address byte, ECG 1 and 2, and the 5-byte width (1 address, 4 value) is
        /// used by the SWO2, MD and RR parsers.
        /// </summary>
        private int BYTESPERREGISTERADPD = 4;
        private int BYTESPERREGISTERADXL = 2;
        private int BYTESPERREGISTERPPG = 4;
        private int BYTESPERREGISTERSWO2 = 5;
        private int BYTESPERREGISTERECG = 3;
        private int LCFGSTARTINDEX = 3;

        /// <summary>
        /// Running count of DCFG packets received for the set in progress; it is compared with the
        /// total carried in each packet and reset to zero once the set is written.
        /// </summary>
        public int ADPDDCFGPacketCount = 0;
        public int ADXLDCFGPacketCount = 0;

        /// <summary>
        /// Its FileCsvWrite stream is shared by every Parse_ method, and each section is appended
        /// to it.
        /// </summary>
        public Common_Packetstructer.PacketInformation CFGInfo = new Common_Packetstructer.PacketInformation();

        /// <summary>
        /// Written as '#' plus the name in the last column of each section header, so the sections
        /// can be told apart in the CSV.
        /// </summary>
        string ADPD4x00DCFGPacketName = "ADPD4X00DCFG";
        string ADXLDCFGPacketName = "ADXLDCFG";
        string PPGLCFGPacketName = "PPGLCFG";
        string ECGLCFGPacketName = "ECGLCFG";
        string MDLCFGPacketName = "MDLCFG";
        string SWO2LCFGPacketName = "SWO2LCFG";
        string RRLCFGPacketName = "RRLCFG";

        public CFGClass()
        {
            adpd4x00dcfglist = new List<RegisterAddrValPair>();
            adxldcfglist = new List<RegisterAddrValPair>();
            ppglcfglist = new List<RegisterAddrValPair>();
            ecglcfglist = new List<RegisterAddrValPair>();
            mdlcfglist = new List<RegisterAddrValPair>();
            swo2lcfglist = new List<RegisterAddrValPair>();
            rrlcfglist = new List<RegisterAddrValPair>();

            ADPDDCFGPacketCount = 0;
            ADXLDCFGPacketCount = 0;
        }

        /// <summary>
        /// One decoded register. Both fields are "0X" followed by hex digits, which
        /// Convert.ToInt32(text, 16) accepts when the address or value is later needed as a number.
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
        /// DCFG payload as it appears in the JSON: size is the number of register groups in this
        /// packet, and dcfgdata holds the packet bytes as hex tokens joined by '-'.
        /// </summary>
        public class DCFGInfo
        {
            public int size { get; set; }
            public string dcfgdata { get; set; }
            public DCFGInfo()
            { }
        }

        /// <summary>
        /// Same shape for LCFG payloads, with the bytes in lcfgdata.
        /// </summary>
        public class LCFGInfo
        {
            public int size { get; set; }
            public string lcfgdata { get; set; }
            public LCFGInfo()
            { }
        }

        public class ADPD4X00DCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DCFGInfo DCFGInfo { get; set; }
            public ADPD4X00DCFG()
            {

            }
        }

        /// <summary>
        /// Each RootObject_ wrapper maps the JSON's top-level key, such as adpd4x00dcfg, onto a
        /// property during deserialization.
        /// </summary>
        public class RootObject_ADPD4X00DCFG
        {
            public ADPD4X00DCFG adpd4x00dcfg { get; set; }
            public RootObject_ADPD4X00DCFG()
            {

            }
        }

        public class ADXLDCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public DCFGInfo DCFGInfo { get; set; }
            public ADXLDCFG()
            {

            }
        }

        public class RootObject_ADXLDCFG
        {
            public ADXLDCFG adxldcfg { get; set; }
            public RootObject_ADXLDCFG()
            {

            }
        }

        public class PPGLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public PPGLCFG()
            {

            }
        }

        public class RootObject_PPGLCFG
        {
            public PPGLCFG ppglcfg { get; set; }
            public RootObject_PPGLCFG()
            {

            }
        }

        public class ECGLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public ECGLCFG()
            {

            }
        }

        public class RootObject_ECGLCFG
        {
            public ECGLCFG ecglcfg { get; set; }
            public RootObject_ECGLCFG()
            {

            }
        }

        public class MDLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public MDLCFG()
            {

            }
        }

        public class RootObject_MDLCFG
        {
            public MDLCFG mdlcfg { get; set; }
            public RootObject_MDLCFG()
            {

            }
        }
        public class SWO2LCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public SWO2LCFG()
            {

            }
        }
        public class RootObject_SWO2LCFG
        {
            public SWO2LCFG swo2lcfg { get; set; }
            public RootObject_SWO2LCFG()
            {

            }
        }

        public class RRLCFG
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public LCFGInfo LCFGInfo { get; set; }
            public RRLCFG()
            {

            }
        }

        public class RootObject_RRLCFG
        {
            public RRLCFG rrlcfg { get; set; }
            public RootObject_RRLCFG()
            {

            }
        }
        /// <summary>
        /// Adds this packet's ADPD register pairs to the set in progress. When the running count
        /// reaches the total carried in the packet, it opens the Configuration stream, writes the
        /// whole set, and updates the "ADPD" sampling rate.
        /// </summary>
        public void Parse_ADPD4x00DCFG(string jsonline, string output_csv_path)
        {
            try
            {
                // Counted before any parsing, so a packet that later throws still counts toward
                // the set.
                ADPDDCFGPacketCount++;
                int sampleRateReg = 0;
                int tiaGain0Reg = 0;
                int tiaGain1Reg = 0;
                RootObject_ADPD4X00DCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ADPD4X00DCFG>(jsonline);
                int dcfgcount = packetInformation.adpd4x00dcfg.DCFGInfo.size;
                string dcfgdata = packetInformation.adpd4x00dcfg.DCFGInfo.dcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });
                // Total packets in the set, read as hex; for example, token "02" means the section
                // is written on the second call.
                int ADPD4X00DCFGPacketCount = Convert.ToInt32("0x" + dcfgvalue[PACKETCOUNTINDEX], 16);
                for (int index = 0; index < dcfgcount; index++)
                {
                    // Each group is value low byte, value high byte, address low byte, address
                    // high byte. For example, tokens "34-12-0D-00" give address "0X000D" and value
                    // "0X1234". A size larger than the tokens allow throws, and pairs added before
                    // that stay in the list.
                    adpd4x00dcfglist.Add(new RegisterAddrValPair("0X" + dcfgvalue[STARTINDEX + index * BYTESPERREGISTERADPD + 3] + dcfgvalue[STARTINDEX + index * BYTESPERREGISTERADPD + 2], "0X" + dcfgvalue[STARTINDEX + index * BYTESPERREGISTERADPD + 1] + dcfgvalue[STARTINDEX + index * BYTESPERREGISTERADPD]));
                }
                if (ADPDDCFGPacketCount == ADPD4X00DCFGPacketCount)
                {
                    // This section assigns the stream, so it comes first in the file and its
                    // header has no leading blank line, unlike the sections that follow.
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("Address,Value,{0}", "#" + ADPD4x00DCFGPacketName);
                    else CFGInfo.FileCsvWrite.WriteLine("Address;Value;{0}", "#" + ADPD4x00DCFGPacketName);

                    for (int index = 0; index < adpd4x00dcfglist.Count; index++)
                    {
                        // Registers 0x0D, 0x0E and 0x0F feed CalculateADPDFreq as its first,
                        // second and third arguments; if an address repeats in the set, the last
                        // value wins.
                        if (Convert.ToInt32(adpd4x00dcfglist[index].address, 16) == 13) { sampleRateReg = Convert.ToInt32(adpd4x00dcfglist[index].registervalue, 16); }
                        if (Convert.ToInt32(adpd4x00dcfglist[index].address, 16) == 14) { tiaGain0Reg = Convert.ToInt32(adpd4x00dcfglist[index].registervalue, 16); }
                        if (Convert.ToInt32(adpd4x00dcfglist[index].address, 16) == 15) { tiaGain1Reg = Convert.ToInt32(adpd4x00dcfglist[index].registervalue, 16); }
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", adpd4x00dcfglist[index].address, adpd4x00dcfglist[index].registervalue);
                        else CFGInfo.FileCsvWrite.WriteLine("{0};{1}", adpd4x00dcfglist[index].address, adpd4x00dcfglist[index].registervalue);
                    }
                    // Resetting the counter and the list lets the next packet start a new set.
                    ADPDDCFGPacketCount = 0;
                    if (adpd4x00dcfglist != null) { adpd4x00dcfglist.Clear(); }
                    // Only an existing key is updated; the map entry is never created here.
                    if (CommonLogSystem.SamplingFreqMap.ContainsKey("ADPD"))
                    {
                        CommonLogSystem.SamplingFreqMap["ADPD"] = CalculateADPDFreq(sampleRateReg, tiaGain0Reg, tiaGain1Reg);
                    }
                }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_ADPD4x00DCFG ****" + exception.Message);
            }
        }
        /// <summary>
        /// Builds a timer count TS from two 16-bit halves, picks a clock from bits 0–2 of the third
        /// argument, and returns clock / TS as text with two decimals, or "" when TS is 0 or on
        /// error.
        /// </summary>
        public string CalculateADPDFreq(int TS_FL, int TS_FH, int lfos)
        {
            try
            {
                // For example, TS_FL = 0x0140 and TS_FH = 0 give TS = 320; only the low 16 bits of
                // TS_FL are kept.
                int TS = (TS_FH << 16) | (TS_FL & 0xFFFF);
                if (TS == 0)
                {
                    return "";
                }
                else
                {
                    // x, y and z are single bits 2, 1 and 0 of lfos, extracted through
                    // getBitValues.
                    int x = getBitValues(lfos, 2, 2);/* gives register value */
                    int y = getBitValues(lfos, 1, 1);/* gives register value */
                    int z = getBitValues(lfos, 0, 0);/* gives registger value */
                    int clk_freq = 0;

                    // Bit 2 clear gives 32000 whatever z is; bit 2 set with bit 1 set gives
                    // 1000000; bit 2 set with bit 1 clear matches no branch, so clk_freq stays 0
                    // and the result is "0.00".
                    if (x == 0 && z == 1)
                        clk_freq = 32000;
                    else if (x == 1 && y == 1)
                        clk_freq = 1000000;
                    else if (x == 0 && z == 0)
                        clk_freq = 32000;


                    // Integer division truncates before formatting. For example, TS = 320 with
                    // lfos = 0 gives "100.00", and TS = 300 gives 32000 / 300 = 106, so "106.00".
                    // TS is non-zero here, so no division by zero occurs.
                    int Hz = clk_freq / TS;
                    return Hz.ToString("F2");
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in CalculateADPDFreq = " + ex.Message);
            }

            return "";
        }
        /// <summary>
        /// Same multi-packet accumulation as the ADPD parser, with 2-byte groups. When the set
        /// completes, it appends the ADXL section and updates the "ADXL" rate from register 0x2C.
        /// </summary>
        public void Parse_ADXLDCFG(string jsonline, string output_csv_path)
        {
            try
            {
                ADXLDCFGPacketCount++;
                int reg44Val = 0;
                RootObject_ADXLDCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ADXLDCFG>(jsonline);
                int dcfgcount = packetInformation.adxldcfg.DCFGInfo.size;
                string dcfgdata = packetInformation.adxldcfg.DCFGInfo.dcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });
                // Total packets in the ADXL set, from the same token position as in ADPD data.
                int ADXL00DCFGPacketCount = Convert.ToInt32("0x" + dcfgvalue[PACKETCOUNTINDEX], 16);
                for (int index = 0; index < dcfgcount; index++)
                {
                    // Each group is value byte then address byte; for example, tokens "0A-2C" give
                    // address "0X2C" and value "0X0A".
                    adxldcfglist.Add(new RegisterAddrValPair("0X" + dcfgvalue[STARTINDEX + index * BYTESPERREGISTERADXL + 1], "0X" + dcfgvalue[STARTINDEX + index * BYTESPERREGISTERADXL]));
                }
                if (ADXLDCFGPacketCount == ADXL00DCFGPacketCount)
                {
                    // The stream is not opened here, so it must already exist from an ADPD write
                    // or an LCFG parser; otherwise the write throws and the catch only logs it.
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + ADXLDCFGPacketName);
                    else CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + ADXLDCFGPacketName);

                    for (int index = 0; index < adxldcfglist.Count; index++)
                    {
                        // Register 0x2C is kept for CalculateADXLFreq; the last occurrence wins.
                        if (Convert.ToInt32(adxldcfglist[index].address, 16) == 0x2C) { reg44Val = Convert.ToInt32(adxldcfglist[index].registervalue, 16); }
                        if (CommonLogSystem.SepatorType == 0)
                            CFGInfo.FileCsvWrite.WriteLine("{0},{1}", adxldcfglist[index].address, adxldcfglist[index].registervalue);
                        else CFGInfo.FileCsvWrite.WriteLine("{0};{1}", adxldcfglist[index].address, adxldcfglist[index].registervalue);
                    }
                    ADXLDCFGPacketCount = 0;
                    if (adxldcfglist != null) { adxldcfglist.Clear(); }
                    if (CommonLogSystem.SamplingFreqMap.ContainsKey("ADXL"))
                    {
                        CommonLogSystem.SamplingFreqMap["ADXL"] = CalculateADXLFreq(reg44Val);
                    }
                }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_ADPD4x00DCFG ****" + exception.Message);
            }
        }
        /// <summary>
        /// Maps the low three bits of the register value to a rate string; for example, 0x0A has
        /// low bits 2 and gives "50".
        /// </summary>
        public string CalculateADXLFreq(int val)
        {
            try
            {
                // getBitValues(val, 0, 2) always yields 0–7, so one of the branches below always
                // returns.
                int x = getBitValues(val, 0, 2);
                if (x == 0)
                    return "12.5";
                else if (x == 1)
                    return "25";
                else if (x == 2)
                    return "50";
                else if (x == 3)
                    return "100";
                else if (x == 4)
                    return "200";
                else if (x == 5 || x == 6 || x == 7)
                    return "400";
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("Exception in CalculateADXLFreq = " + exception.Message);
            }
            // Reached only after an exception has been caught and logged.
            return "";
        }
        /// <summary>
        /// Handles a single PPG LCFG packet with no packet counting: it decodes, writes, clears,
        /// then sets the "PPG" rate from position 7. It does not open the stream.
        /// </summary>
        public void Parse_PPGLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                int reg7Val = 0;
                RootObject_PPGLCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_PPGLCFG>(jsonline);
                int dcfgcount = packetInformation.ppglcfg.LCFGInfo.size;
                string dcfgdata = packetInformation.ppglcfg.LCFGInfo.lcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });
                for (int index = 0; index < dcfgcount; index++)
                {
                    // Groups have no address byte, so the address is the group's position
                    // formatted as two hex digits (index 7 gives "0X07"). The four value bytes are
                    // reversed, so tokens "64-00-00-00" give "0X00000064".
                    ppglcfglist.Add(new RegisterAddrValPair(String.Format("0X{0:X2}", index), "0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERPPG + 3] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERPPG + 2] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERPPG + 1] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERPPG]));
                }
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + PPGLCFGPacketName);
                else CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + PPGLCFGPacketName);
                for (int index = 0; index < ppglcfglist.Count; index++)
                {
                    if (Convert.ToInt32(ppglcfglist[index].address, 16) == 7) { reg7Val = Convert.ToInt32(ppglcfglist[index].registervalue, 16); }
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1}", ppglcfglist[index].address, ppglcfglist[index].registervalue);
                    else CFGInfo.FileCsvWrite.WriteLine("{0};{1}", ppglcfglist[index].address, ppglcfglist[index].registervalue);
                }
                if (ppglcfglist != null) { ppglcfglist.Clear(); }
                if (CommonLogSystem.SamplingFreqMap.ContainsKey("PPG"))
                {
                    // A zero or missing register 7 stores "" instead of "0"; otherwise the value
                    // is stored in decimal, so 0x64 becomes "100".
                    if (reg7Val != 0)
                        CommonLogSystem.SamplingFreqMap["PPG"] = reg7Val.ToString();
                    else
                        CommonLogSystem.SamplingFreqMap["PPG"] = "";
                }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_PPGLCFG ****" + exception.Message);
            }
        }

        /// <summary>
        /// Handles a single ECG LCFG packet the same way as PPG, with 3-byte groups, and takes the
        /// "ECG" rate from register 0.
        /// </summary>
        public void Parse_ECGLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                int reg0Val = 0;
                RootObject_ECGLCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ECGLCFG>(jsonline);
                int dcfgcount = packetInformation.ecglcfg.LCFGInfo.size;
                string dcfgdata = packetInformation.ecglcfg.LCFGInfo.lcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });
                for (int index = 0; index < dcfgcount; index++)
                {
                    // Group is address byte, then value low and high bytes; for example, tokens
                    // "00-F4-01" give address "0X00" and value "0X01F4", which stores "500" under
                    // "ECG".
                    ecglcfglist.Add(new RegisterAddrValPair("0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERECG], "0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERECG + 2] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERECG + 1]));
                }
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,{0}", "#" + ECGLCFGPacketName);
                else CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;{0}", "#" + ECGLCFGPacketName);
                for (int index = 0; index < ecglcfglist.Count; index++)
                {
                    if (Convert.ToInt32(ecglcfglist[index].address, 16) == 0) { reg0Val = Convert.ToInt32(ecglcfglist[index].registervalue, 16); }
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1}", ecglcfglist[index].address, ecglcfglist[index].registervalue);
                    else CFGInfo.FileCsvWrite.WriteLine("{0};{1}", ecglcfglist[index].address, ecglcfglist[index].registervalue);
                }
                if (ecglcfglist != null) { ecglcfglist.Clear(); }
                if (CommonLogSystem.SamplingFreqMap.ContainsKey("ECG"))
                {
                    if (reg0Val != 0)
                        CommonLogSystem.SamplingFreqMap["ECG"] = reg0Val.ToString();
                    else
                        CommonLogSystem.SamplingFreqMap["ECG"] = "";
                }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_ECGLCFG ****" + exception.Message);
            }
        }

        /// <summary>
        /// Writes a four-column MD section: raw address, raw value, register name, and the value
        /// after scaling by GetMDRegName. It opens the stream first if no earlier section did.
        /// </summary>
        public void Parse_MDLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_MDLCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_MDLCFG>(jsonline);
                int dcfgcount = packetInformation.mdlcfg.LCFGInfo.size;
                string dcfgdata = packetInformation.mdlcfg.LCFGInfo.lcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });

                // Opening here only when null keeps appending to a stream that an earlier section
                // already set up.
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");

                for (int index = 0; index < dcfgcount; index++)
                {
                    // Uses the 5-byte layout: one address byte, then four value bytes in reverse
                    // order, so "01-10-27-00-00" gives address "0X01" and value "0X00002710".
                    mdlcfglist.Add(new RegisterAddrValPair("0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2], "0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 4] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 3] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 2] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 1]));
                }
                // The header adds name and converted-value columns that the DCFG, PPG and ECG
                // sections do not have.
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,Address,Log Value,{0}", "#" + MDLCFGPacketName);
                else CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;Address;Log Value;{0}", "#" + MDLCFGPacketName);
                for (int index = 0; index < mdlcfglist.Count; index++)
                {
                    int address = Convert.ToInt32(mdlcfglist[index].address, 16);
                    // Eight hex digits with the top bit set parse as a negative int, for example
                    // "0XFFFFFFFF" gives -1.
                    int value = Convert.ToInt32(mdlcfglist[index].registervalue, 16);
                    double lval = value;
                    // lval is passed by reference so GetMDRegName can scale it in place; unknown
                    // addresses get an empty name and keep the raw value.
                    string RegName = GetMDRegName(address, ref lval);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1},{2},{3}", mdlcfglist[index].address, mdlcfglist[index].registervalue, RegName, lval);
                    else CFGInfo.FileCsvWrite.WriteLine("{0};{1};{2};{3}", mdlcfglist[index].address, mdlcfglist[index].registervalue, RegName, lval);
                }
                if (mdlcfglist != null) { mdlcfglist.Clear(); }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_MDLCFG ****" + exception.Message);
            }
        }
        /// <summary>
        /// Returns a label for MD addresses 0–2 and "" for any other address; only address 1
        /// changes Value.
        /// </summary>
        public string GetMDRegName(int Address, ref double Value)
        {
            string ret = "";
            switch (Address)
            {
                case 0: ret = "ADXL Sampling Rate"; break;
                // The threshold is stored scaled by 10000, so a raw 10000 is written as 1.
                case 1: ret = "Motion Threshold"; Value = Value / 10000; break;
                case 2: ret = "Accelerometer Scale"; break;
            }
            return ret;
        }
        /// <summary>
        /// Writes a four-column SWO2 section using the 5-byte layout, with names and converted
        /// values from GetSwO2RegName. It opens the stream first if needed.
        /// </summary>
        public void Parse_SWO2LCFG(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SWO2LCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_SWO2LCFG>(jsonline);
                int dcfgcount = packetInformation.swo2lcfg.LCFGInfo.size;
                string dcfgdata = packetInformation.swo2lcfg.LCFGInfo.lcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");

                for (int index = 0; index < dcfgcount; index++)
                {
                    swo2lcfglist.Add(new RegisterAddrValPair("0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2], "0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 4] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 3] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 2] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 1]));
                }
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,Address,Log Value,{0}", "#" + SWO2LCFGPacketName);
                else CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;Address;Log Value;{0}", "#" + SWO2LCFGPacketName);
                for (int index = 0; index < swo2lcfglist.Count; index++)
                {
                    int Address, AddressVal;
                    Address = Convert.ToInt32(swo2lcfglist[index].address, 16);
                    // The int value converts implicitly to the double parameter of GetSwO2RegName.
                    AddressVal = Convert.ToInt32(swo2lcfglist[index].registervalue, 16);
                    string val = "";
                    // val starts as "" and stays empty for addresses that GetSwO2RegName does not
                    // know.
                    string RegName = GetSwO2RegName(Address, AddressVal, ref val);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1},{2},{3}", swo2lcfglist[index].address, swo2lcfglist[index].registervalue, RegName, val);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1};{2};{3}", swo2lcfglist[index].address, swo2lcfglist[index].registervalue, RegName, val);
                }
                if (swo2lcfglist != null) { swo2lcfglist.Clear(); }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_SWO2LCFG ****" + exception.Message);
            }
        }
        /// <summary>
        /// Returns the label for an SWO2 address and sets Value to its converted text. Addresses 0
        /// and 19 are raw, 1–9 are slot and channel text, 10–17 are divided by 10000, and 18 is
        /// divided by 10000 and rounded to two places. Any other address returns "" and leaves
        /// Value unchanged.
        /// </summary>
        public string GetSwO2RegName(int Address, double Val, ref string Value)
        {
            string ret = "";
            double CalibCoefVal = 0;
            double CalibIntercept = 0;
            switch (Address)
            {
                case 0:
                    ret = "PPG Sampling Rate"; Value = Val.ToString(); break;
                case 1:
                    // Slot-and-channel bitmasks are turned into text such as "C1+C2" by
                    // GetSlotInfo.
                    ret = "Green LED Slot & Channel";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 2:
                    ret = "Red LED Slot & Channel(South)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 3:
                    ret = "IR LED Slot & Channel(South)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 4:
                    ret = "Red LED Slot & Channel(North)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 5:
                    ret = "IR LED Slot & Channel(North)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 6:
                    ret = "Red LED Slot & Channel(East)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 7:
                    ret = "IR LED Slot & Channel(East)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 8:
                    ret = "Red LED Slot & Channel(West)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 9:
                    ret = "IR LED Slot & Channel(West)";
                    Value = GetSlotInfo((int)Val);
                    break;
                case 10:
                    // Coefficients are stored scaled by 10000; for example, raw 12345 becomes
                    // "1.2345" and raw -5000 becomes "-0.5".
                    ret = "Calibration Coefficient-Slope(South)";
                    CalibCoefVal = Val / 10000;
                    Value = CalibCoefVal.ToString();
                    break;
                case 11:
                    ret = "Calibration Coefficient-Intercept(South)";
                    CalibIntercept = Val / 10000;
                    Value = CalibIntercept.ToString();
                    break;
                case 12:
                    ret = "Calibration Coefficient-Slope(North)";
                    CalibCoefVal = Val / 10000;
                    Value = CalibCoefVal.ToString();
                    break;
                case 13:
                    ret = "Calibration Coefficient-Intercept(North)";
                    CalibIntercept = Val / 10000;
                    Value = CalibIntercept.ToString();
                    break;
                case 14:
                    ret = "Calibration Coefficient-Slope(East)";
                    CalibCoefVal = Val / 10000;
                    Value = CalibCoefVal.ToString();
                    break;
                case 15:
                    ret = "Calibration Coefficient-Intercept(East)";
                    CalibIntercept = Val / 10000;
                    Value = CalibIntercept.ToString();
                    break;
                case 16:
                    ret = "Calibration Coefficient-Slope(West)";
                    CalibCoefVal = Val / 10000;
                    Value = CalibCoefVal.ToString();
                    break;
                case 17:
                    ret = "Calibration Coefficient-Intercept(West)";
                    CalibIntercept = Val / 10000;
                    Value = CalibIntercept.ToString();
                    break;
                case 19:
                    ret = "Channel Selection Flag";
                    Value = Val.ToString();
                    break;
                case 18:
                    // Computed in float, then rounded to two places; for example, raw 8500 gives
                    // "0.85". The order of the switch cases has no effect.
                    ret = "Confidence Threshold";
                    float ConfidenceVal = (float)(Val / (float)10000);
                    double s = (Math.Round(ConfidenceVal, 2));
                    Value = s.ToString();
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Names for the SWO2 addresses; each value equals the matching case number in
        /// GetSwO2RegName.
        /// </summary>
        public enum SWO2_LCFG
        {
            PPG_SAMPLE_RATE = 0x00,
            GREEN_LED_SLOT = 0X01,
            RED_LED_SLOT_SOUTH = 0X02,
            IR_LED_SLOT_SOUTH = 0X03,
            RED_LED_SLOT_NORTH = 0X04,
            IR_LED_SLOT_NORTH = 0X05,
            RED_LED_SLOT_EAST = 0X06,
            IR_LED_SLOT_EAST = 0X7,
            RED_LED_SLOT_WEST = 0X8,
            IR_LED_SLOT_WEST = 0X9,
            CALIB_COEFF_SLOPE_SOUTH = 0X0A,
            CALIB_COEFF_INTERCEPT_SOUTH = 0X0B,
            CALIB_COEFF_SLOPE_NORTH = 0XC,
            CALIB_COEFF_INTERCEPT_NORTH = 0XD,
            CALIB_COEFF_SLOPE_EAST = 0X0E,
            CALIB_COEFF_INTERCEPT_EAST = 0X0F,
            CALIB_COEFF_SLOPE_WEST = 0X10,
            CALIB_COEFF_INTERCEPT_WEST = 0X11,
            CONFIDENCE_THRESHOLD = 0X12,
            CHANNEL_SELECTION_FLAG = 0X13
        }
        /// <summary>
        /// Writes the RR section exactly as the SWO2 parser does, including names and converted
        /// values taken from the SWO2 table in GetSwO2RegName.
        /// </summary>
        public void Parse_RRLCFG(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_RRLCFG packetInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_RRLCFG>(jsonline);
                int dcfgcount = packetInformation.rrlcfg.LCFGInfo.size;
                string dcfgdata = packetInformation.rrlcfg.LCFGInfo.lcfgdata;
                string[] dcfgvalue = dcfgdata.Split(new char[] { '-' });
                if (CFGInfo.FileCsvWrite == null)
                    CFGInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "Configuration");

                for (int index = 0; index < dcfgcount; index++)
                {
                    rrlcfglist.Add(new RegisterAddrValPair("0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2], "0X" + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 4] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 3] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 2] + dcfgvalue[LCFGSTARTINDEX + index * BYTESPERREGISTERSWO2 + 1]));
                }
                if (CommonLogSystem.SepatorType == 0)
                    CFGInfo.FileCsvWrite.WriteLine("\nAddress,Value,Address,Log Value,{0}", "#" + RRLCFGPacketName);
                else CFGInfo.FileCsvWrite.WriteLine("\nAddress;Value;Address;Log Value;{0}", "#" + RRLCFGPacketName);
                for (int index = 0; index < rrlcfglist.Count; index++)
                {
                    int Address, AddressVal;
                    Address = Convert.ToInt32(rrlcfglist[index].address, 16);
                    AddressVal = Convert.ToInt32(rrlcfglist[index].registervalue, 16);
                    string val = "";
                    string RegName = GetSwO2RegName(Address, AddressVal, ref val);
                    if (CommonLogSystem.SepatorType == 0)
                        CFGInfo.FileCsvWrite.WriteLine("{0},{1},{2},{3}", rrlcfglist[index].address, rrlcfglist[index].registervalue, RegName, val);
                    else
                        CFGInfo.FileCsvWrite.WriteLine("{0};{1};{2};{3}", rrlcfglist[index].address, rrlcfglist[index].registervalue, RegName, val);
                }
                if (rrlcfglist != null) { rrlcfglist.Clear(); }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_SWO2LCFG ****" + exception.Message);
            }
        }
        /// <summary>
        /// Maps 1–9 to the letters A–I; any other number gives "".
        /// </summary>
        public string GetSlotName(int index)
        {
            string ret = "";
            switch (index)
            {
                case 1: ret = "A"; break;
                case 2: ret = "B"; break;
                case 3: ret = "C"; break;
                case 4: ret = "D"; break;
                case 5: ret = "E"; break;
                case 6: ret = "F"; break;
                case 7: ret = "G"; break;
                case 8: ret = "H"; break;
                case 9: ret = "I"; break;
            }
            return ret;
        }
        /// <summary>
        /// Builds a slot/channel label from a bitmask. The lowest set bit among bits 0–10 picks the
        /// slot letter, and bits 12 and 13 add channels 1 and 2. For example, 0x3004 (bit 2, 12 and
        /// 13 set) gives "C1+C2" and 0x1001 gives "A1".
        /// </summary>
        public string GetSlotInfo(int Val)
        {
            string Res = "";
            int CharIndex = 0;
            int Present = 0;
            // The loop stops at the first set bit, so only the lowest-numbered slot is reported.
            for (int i = 0; i < 11; i++)
            {
                Present = getBitValues(Val, i, i);
                if (Present == 1)
                {
                    CharIndex = i;
                    break;
                }
            }
            // If none of bits 0–10 is set, CharIndex stays 0 and the slot reads "A"; a lowest bit
            // of 9 or 10 maps to 10 or 11, for which GetSlotName gives "".
            Res = GetSlotName(CharIndex + 1);
            int Ch1 = getBitValues(Val, 12, 12);
            int Ch2 = getBitValues(Val, 13, 13);
            // With neither channel bit set, only the slot letter is returned.
            if (Ch1 == 1 && Ch2 == 1)
            {
                Res = Res + "1+" + Res + "2";
            }
            else if (Ch1 == 1)
            {
                Res = Res + "1";
            }
            else if (Ch2 == 1)
            {
                Res = Res + "2";
            }
            return Res;
        }
        /// <summary>
        /// Returns bits startBit..endBit of the low 16 bits of x, moved down to bit 0; endBit must
        /// be at most 15.
        /// </summary>
        public int getBitValues(int x, int startBit, int endBit)
        {
            ushort value = (ushort)x;
            // The compound shift truncates back to ushort, which drops every bit above endBit. For
            // example, x = 6 with bits 1..2 becomes 0xC000 after shifting by 13.
            value <<= (15 - endBit);
            // Shifting right by (15 - endBit) + startBit moves the field to bit 0, so 0xC000 >> 14
            // gives 3.
            value >>= ((15 - endBit) + startBit);
            return value;
        }
    }
}

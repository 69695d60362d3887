/*
 * Turns each JSON line of a register-configuration packet into one CSV row of the three-channel
 * LED, integration, averaging and DAC settings plus the sample-averaging register. The first call
 * opens the CSV writer and writes a date/time preamble and column headings. Later calls compare
 * the packet's sequence number and timestamp with the previous packet's to count skipped packets
 * and feed the time difference to TickCalculation. Parsing or write failures are printed and the
 * line is dropped.
 */
using System;

namespace LogHandlerSpO2 {
    class ShRegConfigStreamClass {
        /// <summary>
        /// Settings for three measurement channels M1 to M3, written to the CSV in declaration
        /// order after the time column.
        /// </summary>
        public class SettingInfo {
            public float M1_LED_I { get; set; }
            public int M1_INT_T { get; set; }
            public int M1_BURST_AVG { get; set; }
            public int M1_DAC1 { get; set; }
            public int M1_DAC2 { get; set; }
            public float M2_LED_I { get; set; }
            public int M2_INT_T { get; set; }
            public int M2_BURST_AVG { get; set; }
            public int M2_DAC1 { get; set; }
            public int M2_DAC2 { get; set; }
            public float M3_LED_I { get; set; }
            public int M3_INT_T { get; set; }
            public int M3_BURST_AVG { get; set; }
            public int M3_DAC1 { get; set; }
            public int M3_DAC2 { get; set; }
            public int REG_SMP_AVG { get; set; }
        }

        public class RegConfigInfo {
            public string Seqno { get; set; }
            public double? Ts { get; set; }
            public SettingInfo SettingInfo { get; set; }
        }

        public class SHRegConfigStream {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public RegConfigInfo RegConfigInfo { get; set; }
        }

        public class RootObject_SHRegConfigStream {
            public SHRegConfigStream SHRegConfigStream { get; set; }
        }

        /// <summary>
        /// Holds the writer shared by every call; it is set only in the first-call branch.
        /// </summary>
        public Common_Packetstructer.PacketInformation regConfigInfo = new Common_Packetstructer.PacketInformation();

        /// <summary>
        /// Public, so setting it back to true makes the next call reset the counters and open a new
        /// writer.
        /// </summary>
        public bool isShRegInitial = true;

        public int RegConfigPrevPacket = 0;
        int RegConfigPacketDiff;
        public int RegConfigPacketLost;
        private double? tsDiffRegConfig = 0;
        /// <summary>
        /// Not reset in the first-call branch, unlike the other counters; it keeps whatever the
        /// last parsed packet stored.
        /// </summary>
        public double? RegConfigPrevTS = 0;

        public void Parse_ShRegConfigStream(string jsonline, string output_csv_path) {
            try {
                // DeSerialize
                RootObject_SHRegConfigStream SHRegConfigStreamInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_SHRegConfigStream>(jsonline);
                // A missing sequence number converts to 0; a non-numeric one throws and the packet
                // is skipped.
                int regConfigPacketNumber = Convert.ToInt32(SHRegConfigStreamInfo.SHRegConfigStream.RegConfigInfo.Seqno);
                double? epochDeltaTime = 0;

                // The first packet only opens the file and writes headings; its time difference
                // stays 0.
                if (isShRegInitial) {
                    isShRegInitial = false;
                    tsDiffRegConfig = 0;
                    RegConfigPacketLost = 0;
                    RegConfigPrevPacket = 0;
                    regConfigInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "SHRegConfigStream");
                    DataTimeWriter(regConfigInfo);
                    regConfigInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_16, "Epoch Delta TS",
                        "M1_LED_I(mA)", "M1_INT_T(us)", "M1_BURST_AVG", "M1_DAC1", "M1_DAC2",
                        "M2_LED_I(mA)", "M2_INT_T(us)", "M2_BURST_AVG", "M2_DAC1", "M2_DAC2",
                        "M3_LED_I(mA)", "M3_INT_T(us)", "M3_BURST_AVG", "M3_DAC1", "M3_DAC2", "REG_SMP_AVG");
                } else {
                    // Gap counting needs a previous packet, so it runs only after the first call.
                    // Previous 5, current 8 gives a difference of 3 and adds 2 lost; a repeated or
                    // lower number adds nothing.
                    tsDiffRegConfig = SHRegConfigStreamInfo.SHRegConfigStream.RegConfigInfo.Ts - RegConfigPrevTS;
                    RegConfigPacketDiff = regConfigPacketNumber - RegConfigPrevPacket;
                    if (RegConfigPacketDiff > 1) {
                        RegConfigPacketLost += RegConfigPacketDiff - 1;
                    }
                }
                // Called for every packet, including the first, with the difference just computed.
                Common_Packetstructer.TickCalculation(SHRegConfigStreamInfo.SHRegConfigStream.RegConfigInfo.Ts, tsDiffRegConfig);

                SettingInfo settingInfo = SHRegConfigStreamInfo.SHRegConfigStream.RegConfigInfo.SettingInfo;
                // A null SettingInfo makes the field reads below throw, so that packet writes no
                // row.
                epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(SHRegConfigStreamInfo.SHRegConfigStream.RegConfigInfo.Ts);
                regConfigInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_16, epochDeltaTime,
                    settingInfo.M1_LED_I, settingInfo.M1_INT_T, settingInfo.M1_BURST_AVG, settingInfo.M1_DAC1, settingInfo.M1_DAC2,
                    settingInfo.M2_LED_I, settingInfo.M2_INT_T, settingInfo.M2_BURST_AVG, settingInfo.M2_DAC1, settingInfo.M2_DAC2,
                    settingInfo.M3_LED_I, settingInfo.M3_INT_T, settingInfo.M3_BURST_AVG, settingInfo.M3_DAC1, settingInfo.M3_DAC2, settingInfo.REG_SMP_AVG);

                // Stored only after a successful write, so a failed packet does not move the
                // baseline for the next comparison.
                RegConfigPrevTS = SHRegConfigStreamInfo.SHRegConfigStream.RegConfigInfo.Ts;
                RegConfigPrevPacket = regConfigPacketNumber;

            } catch (Exception e) {
                Console.WriteLine("**** Exception occurred in Parse_DynamicAGCAppStream ****" + e.Message);
            }
        }


        /// <summary>
        /// Preamble with local date, time and timezone, then the epoch line; unlike the RR stream,
        /// it writes no expected-rate line.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info) {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ",
                ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ",
                ParseM2M2headerClass.epochdatetime.ToString());
        }
    }
}

/*
 * Turns JSON lines describing AD7689 stream packets into CSV rows of electrodermal, temperature
 * and ECG readings. Each call to Parse_AD7689AppStream deserializes one line into the nested
 * packet classes. On the first call only, it opens the CSV and writes its date header through
 * DataTimeWriter. It then converts every sample after the first in the list into one row. Previous
 * timestamps, the last sequence number and the lost-packet count live in instance fields, so one
 * instance must receive a stream's lines in order.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    class AD7689AppStreamClass
    {
        public class RawPacket
        {
            public string Src { get; set; }
            public string Dst { get; set; }
            public string Len { get; set; }
            public string Chksum { get; set; }
        }

        public class AD7689
        {
            public string Seqno { get; set; } // Sequence number.
            public double? Ts_eda { get; set; }       // epoch time in ns
            public int? Eda { get; set; }       // eda
            public int? Eda_sin { get; set; }    // eda sine byte
            public double? Ts_temp { get; set; }        // epoch time in ns
            public int? Ntc1 { get; set; }         // temperature ADC 1
            public int? Ntc2 { get; set; }         // temperature ADC 2
            public double? Ts_ecg { get; set; }            // epoch time in ns
            public int? Ecg { get; set; }         // ecg_combined
        }


        /// <summary>
        /// Json.NET maps the packet object's RawPacket, Info and AD7689 members onto these
        /// properties; Info keeps whatever object Json.NET builds for it.
        /// </summary>
        public class AD7689AppStream
        {
            public RawPacket RawPacket { get; set; }
            public object Info { get; set; }
            public List<AD7689> AD7689 { get; set; }
        }

        /// <summary>
        /// Top-level shape of one line: an object whose AD7689AppStream member holds the packet.
        /// </summary>
        public class RootObject_AD7689AppStream
        {
            public AD7689AppStream AD7689AppStream { get; set; }
        }

        #region global definition
        /// <summary>
        /// Holds the CSV writer, which is created on the first parsed line and reused by every
        /// later call.
        /// </summary>
        public Common_Packetstructer.PacketInformation AD7689Info = new Common_Packetstructer.PacketInformation();
        string packetName = "AD7689AppStream";
        /// <summary>
        /// Running total of sequence numbers skipped between packets; it grows over the life of the
        /// instance and nothing here resets it.
        /// </summary>
        private int edaPacketLost = 0;
        public int EdaPacketLost { get => edaPacketLost; set => edaPacketLost = value; }
        /// <summary>
        /// Deltas and previous timestamps per stream start at zero; a previous value of zero means
        /// no sample yet, so the first sample's delta stays zero.
        /// </summary>
        private double? tsDiffEda = 0;
        private double? edaPrevTS = 0;
        private double? tsDiffTemp = 0;
        private double? tempPrevTS = 0;
        private double? tsDiffEcg = 0;
        private double? ecgPrevTS = 0;
        int edaPrevPacket = 0;
        int edaPacketDiff = 0;
        /// <summary>
        /// Cleared on the first call so file creation and header writing happen once.
        /// </summary>
        bool isAd7689Initial = true;
        #endregion



        /// <summary>
        /// Any exception, such as a null reading or malformed JSON, is caught and printed; rows
        /// already written for earlier samples of the line stay in the file.
        /// </summary>
        public void Parse_AD7689AppStream(string jsonline, string output_csv_path)
        {
            double? Diff_ecg_EpochTS = 0, Diff_temp_EpochTS = 0, Diff_eda_EpochTS = 0;
            try
            {
                var RootObject = JsonConvert.DeserializeObject<RootObject_AD7689AppStream>(jsonline);
                if (isAd7689Initial)
                {
                    isAd7689Initial = false;
                    AD7689Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);
                    DataTimeWriter(AD7689Info);
                    AD7689Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS",
                    "imp magnitude(Ohms)", "imp phase(Rad)", "Epoch Delta TS",
                    "NTC1", "NTC2", "Epoch Delta TS", "ECG");
                }
                // Element zero only supplies the sequence number; the loop starts at index one, so
                // element zero's sensor values are never written.
                var data_ad7689 = RootObject.AD7689AppStream.AD7689.ElementAt(0);
                int packet_ad7689 = Convert.ToInt32(data_ad7689.Seqno);
                for (int i = 1; i < RootObject.AD7689AppStream.AD7689.Count; i++)
                {
                    var data = RootObject.AD7689AppStream.AD7689.ElementAt(i);
                    #region EDA TickCalculation
                    // Loss is counted when the sequence number jumps by more than one from the
                    // previous packet, e.g. 10 after 7 adds 2. Later samples in the same line see
                    // a difference of zero, because edaPrevPacket is set to the same number below.
                    if (edaPrevTS != 0)
                    {
                        tsDiffEda = data.Ts_eda - edaPrevTS;
                        edaPacketDiff = packet_ad7689 - edaPrevPacket;
                        if (edaPacketDiff > 1)
                        {
                            EdaPacketLost += (edaPacketDiff - 1);
                        }
                    }
                    #endregion
                    #region TEMP TickCalculation                                  
                    if (tempPrevTS != 0)
                    {
                        tsDiffTemp = data.Ts_temp - tempPrevTS;
                    }
                    #endregion
                    #region ECG TickCalculation                     
                    if (ecgPrevTS != 0)
                    {
                        tsDiffEcg = data.Ts_ecg - ecgPrevTS;
                    }
                    #endregion                                   
                    #region EDA DFT
                    double x_Axis = 0, y_Axis = 0;

                    double Final_resistance = 0;
                    double conductance = 0, susceptance = 0;
                    double dataPhase, impedance, arsn_angle = 0;

                    x_Axis = Convert.ToDouble(data.Eda / 1000000000.0);
                    if (x_Axis == 0)
                    {
                        x_Axis = 0.000000001;
                    }

                    y_Axis = Convert.ToDouble(data.Eda_sin / 1000000000.0);
                    impedance = Math.Sqrt((x_Axis * x_Axis) + (y_Axis * y_Axis));

                    // DecodeCoordinates
                    dataPhase = Math.Round(Math.Atan2(y_Axis, x_Axis), 11);

                    edaPrevPacket = packet_ad7689;

                    // Inverts the complex value. With Eda 300000000 and Eda_sin 400000000, x is
                    // 0.3, y is 0.4 and impedance is 0.5. That gives conductance 1.2, susceptance
                    // -1.6, Final_resistance 2 and arsn_angle about -0.9273 rad; these last two go
                    // into the row.
                    conductance = x_Axis / (impedance * impedance);
                    susceptance = -y_Axis / (impedance * impedance);
                    Final_resistance = 1 / impedance;
                    arsn_angle = Math.Round(Math.Atan2(susceptance, conductance), 11);

                    #endregion
                    #region Tick Diff Calculation 
                    // Deltas are taken before the previous timestamps are overwritten at the end
                    // of the loop.
                    Common_Packetstructer.TickCalculation(data.Ts_eda, tsDiffEda);
                    Common_Packetstructer.TickCalculation(data.Ts_temp, tsDiffTemp);
                    Common_Packetstructer.TickCalculation(data.Ts_ecg, tsDiffEcg);
                    #endregion 

                    #region Conv_Epoch_DateTime_base1970_ms
                    Diff_ecg_EpochTS = ParseM2M2headerClass.GetEpochDeltaTime(data.Ts_ecg);
                    Diff_temp_EpochTS = ParseM2M2headerClass.GetEpochDeltaTime(data.Ts_temp);
                    Diff_eda_EpochTS = ParseM2M2headerClass.GetEpochDeltaTime(data.Ts_eda);
                    #endregion

                    //////////////////// Temp Conversion1 ///////////////////////////
                    int? NTC1 = data.Ntc1;
                    int? NTC2 = data.Ntc2;

                    double t_0 = 39, t_1 = 47, t_par = 2.5;
                    double u_ntc, r_ntc1, r_ntc2, beta = 65636, t_ref = 4025;
                    double t_ref_kelvin = 298.16, count = 0;

                    // Scales the ADC count to a voltage out of 2.5 and forms a divider ratio
                    // scaled by 39/47, then applies the beta form with t_ref 4025 and 298.16 K. A
                    // count near 35872 makes the ratio about 1, so the log is near zero and the
                    // result is about 25.01 °C. A null reading makes .Value throw, which ends this
                    // line's loop.
                    u_ntc = t_par / beta;
                    r_ntc1 = u_ntc * NTC1.Value;
                    count = t_0 / t_1;
                    var div_rref1 = (t_par - r_ntc1);
                    var cal_rref1 = count * (r_ntc1 / div_rref1);
                    var result1 = Math.Round(((t_ref * t_ref_kelvin) / (t_ref + (Math.Log((double)cal_rref1) * t_ref_kelvin))) - 273.15, 10);

                    //////////////////// Temp Conversion2 ///////////////////////////

                    u_ntc = t_par / beta;
                    // Same conversion for the second thermistor.
                    r_ntc2 = u_ntc * NTC2.Value;
                    count = t_0 / t_1;
                    var div_rref2 = (t_par - r_ntc2);
                    var cal_rref2 = count * (r_ntc2 / div_rref2);
                    var result2 = Math.Round(((t_ref * t_ref_kelvin) / (t_ref + (Math.Log((double)cal_rref2) * t_ref_kelvin))) - 273.15, 10);

                    #region writetoCSV                    
                    // Columns follow the titles written on the first call: EDA delta, 1/impedance,
                    // angle, temperature delta, both temperatures, ECG delta and the raw ECG
                    // value.
                    AD7689Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, Diff_eda_EpochTS, Final_resistance, arsn_angle,
                        Diff_temp_EpochTS, result1, result2,
                         Diff_ecg_EpochTS, data.Ecg);
                    #endregion

                    // Stored last so the next sample, even one in the next line, is compared
                    // against this one.
                    edaPrevTS = data.Ts_eda;
                    tempPrevTS = data.Ts_temp;
                    ecgPrevTS = data.Ts_ecg;
                }//for ends
            }
            catch (Exception e)
            {
                System.Console.WriteLine("**** Exception occurred in Parse_EDAAppStream ****" + e.Message);
            }
        }
        // This function is used to write date and time in CSV
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // Writes the local date, time and time zone value, then the epoch milliseconds, all
            // read from static members of other classes, ahead of the column titles.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"),
            ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
    }
}

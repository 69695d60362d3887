/*
 * Converts one JSON line of a slot K ADPD stream packet into CSV rows, sending them to a channel-1
 * or a channel-2 file depending on the channel number in the second ADPDCL element. The ADPDCL
 * list is read by position: element 0 gives the packet sequence number, element 1 gives the
 * timestamp, channel number and impulse settings, and elements from index 2 on hold the samples.
 * The first packet seen for each channel opens that channel's file and writes its headers, guarded
 * by one-shot flags kept on the instance. For every sample, the previous timestamp and sequence
 * number stored on the instance give a timestamp difference and a lost-packet count, so packets
 * must be passed in stream order.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// ADPDCL needs at least two elements, or ElementAt throws. When present, the Qoffset,
        /// UnitData and FilteredData lists are read at index - 2 for each sample, so they need at
        /// least as many entries as there are samples.
        /// </summary>
        public void Parse_ADPDCLAppStream11(string p_jsonline, string output_csv_path)
        {
            ADPDCLAppStreamClass.RootObject_ADPDInfo Rootobject = JsonConvert.DeserializeObject<ADPDCLAppStreamClass.RootObject_ADPDInfo>(p_jsonline);
            // Element 1 carries the packet-level fields (channel, impulse mode and size, sample
            // count, timestamp), not a sample.
            ADPDCLAppStreamClass.ADPDCL obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(1);
            int samples_per_data = 0;
            // Outside impulse mode this stays 0; it is only used as the row width in impulse mode.
            if (obj_adpdcl.impulseMode == (short)1) samples_per_data = (int)obj_adpdcl.impulseSize;
            int? sampleCount = obj_adpdcl.sample_num;

            // These keep 0.0 when their source list is absent or disabled; ecgdataI is not
            // reassigned anywhere in this method, so it is always passed as 0.0.
            double? qoffsetD = 0.0, qoffsetS = 0.0, qoffsetL = 0.0;
            double? ecgdataI = 0.0, ecgdataD = 0.0, ecgdataS = 0.0, ecgdataL = 0.0;
            double? gsr_filtereddataD = 0.0, gsr_filtereddataS = 0.0, gsr_filtereddataL = 0.0;
            
            // The first Qoffset entry seeds the offsets before any per-sample lookup.
            if (Rootobject.ADPDCLAppStream.Qoffset != null)
            {
                ADPDCLAppStreamClass.Qoffset obj_qoffset = Rootobject.ADPDCLAppStream.Qoffset.ElementAt(0);
                qoffsetD = obj_qoffset.QoffsetD; qoffsetS = obj_qoffset.QoffsetS; qoffsetL = obj_qoffset.QoffsetL;
            }
            // The first FilteredData entry seeds the filtered values in the same way.
            if (CommonLogSystem.PPGFilterType != FilterType.None && Rootobject.ADPDCLAppStream.FilteredData != null && Rootobject.ADPDCLAppStream.FilteredData.Count > 0)
            {
                ADPDCLAppStreamClass.UnitData obj_gsr = Rootobject.ADPDCLAppStream.FilteredData.ElementAt(0);
                gsr_filtereddataD = obj_gsr.Adpddata_D; gsr_filtereddataS = obj_gsr.Adpddata_S; gsr_filtereddataL = obj_gsr.Adpddata_L;
            }
            // Casting to int? and checking HasValue makes a null channel number match neither
            // branch, so such a packet writes nothing.
            if (((int?)obj_adpdcl.Channel_num).GetValueOrDefault() == 1 && ((int?)obj_adpdcl.Channel_num).HasValue)
            {
                // Runs only for the first channel-1 packet: it clears the flag, marks position 10
                // of slot_check and impulseMode_check for this slot, opens the file and writes the
                // headers once.
                if (this.is_adpdcl_initial11)
                {
                    this.slot_check[10] = true;
                    this.is_adpdcl_initial11 = false;
                    if (((int?)obj_adpdcl.impulseMode).GetValueOrDefault() == 1 && ((int?)obj_adpdcl.impulseMode).HasValue)
                    {
                        // Impulse mode writes to a file with an "_Impulse" suffix instead of
                        // "Channel1", so the two modes never share a file.
                        this.ADPDCL11_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, this.Packet_nameK + "_Impulse");
                        this.impulseMode_check[10] = true;
                    }
                    else
                    {
                        this.ADPDCL11_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, this.Packet_nameK + "Channel1");
                        this.impulseMode_check[10] = false;
                    }
                    this.DataTimeWriter(this.ADPDCL11_Info);
                    this.ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, (object)"", (object)"SLOT K");
                    this.ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, (object)"", (object)"Ch1");
                    // Impulse mode wins over Qoffset status: both of its paths write the same
                    // two-column "Epoch Delta TS, Impulse" header.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (((int?)obj_adpdcl.impulseMode).GetValueOrDefault() == 1 && ((int?)obj_adpdcl.impulseMode).HasValue)
                        {
                            this.ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, (object)"Epoch Delta TS", (object)"Impulse");
                        }
                        else
                        {
                            this.Channel1WriterHeaderQoffset(this.ADPDCL11_Info);
                        }
                    }
                    else if (((int?)obj_adpdcl.impulseMode).GetValueOrDefault() == 1 && ((int?)obj_adpdcl.impulseMode).HasValue)
                    {
                        this.ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, (object)"Epoch Delta TS", (object)"Impulse");
                    }
                    else
                        this.Channel1WriterHeader(this.ADPDCL11_Info);
                }
                // obj_adpdcl is moved to element 0 only to read the sequence number and is then
                // set back to element 1, because the impulseMode check below reads it.
                obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int PacketSeqNo = Convert.ToInt32(obj_adpdcl.seqno);
                obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double dTS = Convert.ToDouble(obj_adpdcl.timestamp);

                if (((int?)obj_adpdcl.impulseMode).GetValueOrDefault() == 1 && ((int?)obj_adpdcl.impulseMode).HasValue)
                {
                    double? prevTS = this.adpdSlotK_PrevTS;
                    double zero = 0.0;
                    // A stored previous timestamp of exactly 0.0 counts as no previous packet, so
                    // no difference or loss is computed. A null previous timestamp does not match
                    // that test and gives a null ts_diff_adpd_slotK.
                    if (!(prevTS.GetValueOrDefault() == zero && prevTS.HasValue))
                    {
                        this.ts_diff_adpd_slotK = dTS - this.adpdSlotK_PrevTS;
                        
                        // Example: previous sequence 7 and current 10 give a difference of 3,
                        // which adds 2 lost packets. A difference of 1 or less, including a
                        // negative one after a wrap, adds nothing.
                        this.adpdPacketDiff = PacketSeqNo - this.adpdK_PrevPacket;
                        if (this.adpdPacketDiff > 1)
                            this.adpdSlotK_Packetlost += this.adpdPacketDiff - 1;
                    }
                    Common_Packetstructer.TickCalculation(new double?(dTS), this.ts_diff_adpd_slotK);
                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(new double?(dTS));
                    string line = "";
                    // index1 starts at 2, past the two header elements, and is not reset between
                    // rows, so each row continues where the last one stopped.
                    int index1 = 2;
                    int rowStart = 0;
                    // Example: sampleCount 2 and impulseSize 3 give row 0 from elements 2, 3, 4
                    // and row 1 from elements 5, 6, 7, each prefixed by the same EpochDeltaTime.
                    for (int index2 = 0; index2 < sampleCount.GetValueOrDefault(); ++index2)
                    {
                        rowStart = index1;
                        line = string.Format("{0,5},\t", EpochDeltaTime);
                        this.ADPDCL11_Info.FileCsvWrite.Write(line);
                        line = "";
                        for (; index1 < rowStart + samples_per_data; ++index1)
                        {
                            // If the list ends early, the row is cut short, and any later rows
                            // hold only the time column.
                            if (index1 >= Rootobject.ADPDCLAppStream.ADPDCL.Count)
                                break;
                            obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(index1);
                            line = line + obj_adpdcl.adpddata_I.ToString() + ",\t";
                        }
                        this.ADPDCL11_Info.FileCsvWrite.Write(line + Environment.NewLine);
                    }
                    // Storing the timestamp and sequence number here feeds the loss check for the
                    // next impulse packet; the return skips the per-sample loop below.
                    this.adpdSlotK_PrevTS = new double?(dTS);
                    this.adpdK_PrevPacket = PacketSeqNo;
                    return;
                }
                // In normal mode each element from index 2 on becomes one CSV row.
                for (int index = 2; index < Rootobject.ADPDCLAppStream.ADPDCL.Count; ++index)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && Rootobject.ADPDCLAppStream.Qoffset != null)
                    {
                        ADPDCLAppStreamClass.Qoffset obj_qoffset = Rootobject.ADPDCLAppStream.Qoffset.ElementAt(index - 2);
                        qoffsetD = obj_qoffset.QoffsetD; qoffsetS = obj_qoffset.QoffsetS; qoffsetL = obj_qoffset.QoffsetL;
                    }
                    if (CommonLogSystem.ECGUnitType != UnitType.None && Rootobject.ADPDCLAppStream.UnitData != null)
                    {
                        ADPDCLAppStreamClass.UnitData obj_ecg = Rootobject.ADPDCLAppStream.UnitData.ElementAt(index - 2);
                        ecgdataD = obj_ecg.Adpddata_D; ecgdataS = obj_ecg.Adpddata_S; ecgdataL = obj_ecg.Adpddata_L;
                    }
                    if (CommonLogSystem.PPGFilterType != FilterType.None && Rootobject.ADPDCLAppStream.FilteredData != null && Rootobject.ADPDCLAppStream.FilteredData.Count > 0)
                    {
                        ADPDCLAppStreamClass.UnitData obj_gsr = Rootobject.ADPDCLAppStream.FilteredData.ElementAt(index - 2);
                        gsr_filtereddataD = obj_gsr.Adpddata_D; gsr_filtereddataS = obj_gsr.Adpddata_S; gsr_filtereddataL = obj_gsr.Adpddata_L;
                    }
                    obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(index);

                    double? prevTS = this.adpdSlotK_PrevTS;
                    double zero = 0.0;
                    if (!(prevTS.GetValueOrDefault() == zero && prevTS.HasValue))
                    {
                        this.ts_diff_adpd_slotK = dTS - this.adpdSlotK_PrevTS;

                        this.adpdPacketDiff = PacketSeqNo - this.adpdK_PrevPacket;
                        if (this.adpdPacketDiff > 1)
                            this.adpdSlotK_Packetlost += this.adpdPacketDiff - 1;
                    }
                    // All samples in a packet share the packet timestamp dTS; no per-sample time
                    // offset is applied here.
                    Common_Packetstructer.TickCalculation(new double?(dTS), this.ts_diff_adpd_slotK);
                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(new double?(dTS));
                    // The raw D, S and L values go out together with the current offsets,
                    // unit-converted and filtered values, in the argument order Channel1Writer
                    // expects.
                    this.Channel1Writer(this.ADPDCL11_Info, EpochDeltaTime,
                                obj_adpdcl.adpddata_D, obj_adpdcl.adpddata_S, obj_adpdcl.adpddata_L, qoffsetD, qoffsetS, qoffsetL,
                                ecgdataD, ecgdataS, ecgdataL, ecgdataI, gsr_filtereddataD, gsr_filtereddataS, gsr_filtereddataL);
                    this.adpdSlotK_PrevTS = new double?(dTS);
                    this.adpdK_PrevPacket = PacketSeqNo;
                }
            }
            else if (((int?)obj_adpdcl.Channel_num).GetValueOrDefault() == 2 && ((int?)obj_adpdcl.Channel_num).HasValue)
            {
                // Channel 2 has its own one-shot flag, file, timestamp and packet state, so its
                // loss counting does not affect channel 1. The adpdPacketDiff work field is shared
                // by both channels.
                if (this.is_adpdcl_initial11a)
                {
                    this.channel2_check[10] = true;
                    this.is_adpdcl_initial11a = false;
                    // Channel 2 has no impulse branch; it always writes the "Channel2" file with
                    // the Channel2WriterHeader layout.
                    this.ADPDCL11a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, this.Packet_nameK + "Channel2");
                    this.DataTimeWriter(this.ADPDCL11a_Info);
                    this.ADPDCL11a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, (object)"", (object)"SLOT K");
                    this.ADPDCL11a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, (object)"", (object)"Ch2");
                    this.Channel2WriterHeader(this.ADPDCL11a_Info);
                }
                obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int PacketSeqNo_Ch2 = Convert.ToInt32(obj_adpdcl.seqno);
                obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double dTS = Convert.ToDouble(obj_adpdcl.timestamp);

                // Same per-sample walk as channel 1, reading the optional lists at index - 2.
                for (int index = 2; index < Rootobject.ADPDCLAppStream.ADPDCL.Count; ++index)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && Rootobject.ADPDCLAppStream.Qoffset != null)
                    {
                        ADPDCLAppStreamClass.Qoffset obj_qoffset = Rootobject.ADPDCLAppStream.Qoffset.ElementAt(index - 2);
                        qoffsetD = obj_qoffset.QoffsetD; qoffsetS = obj_qoffset.QoffsetS; qoffsetL = obj_qoffset.QoffsetL;
                    }
                    if (CommonLogSystem.ECGUnitType != UnitType.None && Rootobject.ADPDCLAppStream.UnitData != null)
                    {
                        ADPDCLAppStreamClass.UnitData obj_ecg = Rootobject.ADPDCLAppStream.UnitData.ElementAt(index - 2);
                        ecgdataD = obj_ecg.Adpddata_D; ecgdataS = obj_ecg.Adpddata_S; ecgdataL = obj_ecg.Adpddata_L;
                    }
                    if (CommonLogSystem.PPGFilterType != FilterType.None && Rootobject.ADPDCLAppStream.FilteredData != null && Rootobject.ADPDCLAppStream.FilteredData.Count > 0)
                    {
                        ADPDCLAppStreamClass.UnitData obj_gsr = Rootobject.ADPDCLAppStream.FilteredData.ElementAt(index - 2);
                        gsr_filtereddataD = obj_gsr.Adpddata_D; gsr_filtereddataS = obj_gsr.Adpddata_S; gsr_filtereddataL = obj_gsr.Adpddata_L;
                    }
                    obj_adpdcl = Rootobject.ADPDCLAppStream.ADPDCL.ElementAt(index);
                    double? prevTS = this.adpdSlotK_PrevTS_Ch2;
                    double zero = 0.0;
                    if (!(prevTS.GetValueOrDefault() == zero && prevTS.HasValue))
                    {
                        this.ts_diff_adpd_slotK_Ch2 = dTS - this.adpdSlotK_PrevTS_Ch2;

                        this.adpdPacketDiff = PacketSeqNo_Ch2 - this.adpdK_PrevPacket_Ch2;
                        if (this.adpdPacketDiff > 1)
                            this.adpdSlotK_Packetlost_Ch2 += this.adpdPacketDiff - 1;
                    }
                    Common_Packetstructer.TickCalculation(new double?(dTS), this.ts_diff_adpd_slotK_Ch2);
                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(new double?(dTS));
                    // Channel2Writer gets the same argument layout as Channel1Writer but writes to
                    // the channel-2 file.
                    this.Channel2Writer(this.ADPDCL11a_Info, EpochDeltaTime,
                                obj_adpdcl.adpddata_D, obj_adpdcl.adpddata_S, obj_adpdcl.adpddata_L, qoffsetD, qoffsetS, qoffsetL,
                                ecgdataD, ecgdataS, ecgdataL, ecgdataI, gsr_filtereddataD, gsr_filtereddataS, gsr_filtereddataL);
                    // These values become the baseline that the next channel-2 packet is compared
                    // against.
                    this.adpdSlotK_PrevTS_Ch2 = new double?(dTS);
                    this.adpdK_PrevPacket_Ch2 = PacketSeqNo_Ch2;
                }
            }
        }

    }

}

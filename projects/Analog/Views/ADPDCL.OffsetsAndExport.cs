/*
 * Subtracts a collected baseline from two-stream Coolidge samples, adds per-slot offsets, and
 * builds tab-separated header rows for clipboard export. Each slot has six consecutive lists in
 * uarttransferclass.listX_slot, found through GetCoolidgeSampleIndex. These gather per-pulse dark,
 * signal and lit values for both channels until sampleQOffset samples exist. After that, each
 * list's average, scaled back by the slot's pulse count, is subtracted from the raw data fields
 * into the packet's strm fields. Additive offsets are read from uarttransferclass fields. The
 * export methods reset datatoexport or datatoexport_FFT to one header line and set the matching
 * export flag.
 */
using System;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using ZedGraph;
using System.Linq;
using Analog.Generic;


namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region Statistics
        /// <summary>
        /// Baseline step for the second stream alone. When zedGraph_double_slot.IsQoffset is set
        /// and the stream's first list is not yet full, it appends one per-pulse sample to each of
        /// its six lists and returns false. Otherwise, if the lists are full, it fills tempX3,
        /// tempX4, tempL1_B, tempY3, tempY4 and tempL2_B with the scaled averages and writes raw
        /// minus baseline into the strm2 fields; the packet is written through ref. It returns true
        /// on every path except collection, including after a caught exception.
        /// </summary>
        protected bool ApplyQOffset_SlotB(ref Analog.Generic.CoolidgeDataPacket CL_datasamples)
        {
            // Both paths overwrite this from GetCoolidgeSampleIndex before any list is touched.
            int index = 6;
            M2M2UARTTransferClass.COOLIDGE_SLOT x = M2M2UARTTransferClass.COOLIDGE_SLOT.COOLIDGE_SLOTB;
            // Stays 0 when IsQoffset is false, so on that path every scaled average below is 0 and
            // each strm2 field just receives its raw data2 value.
            int num_pulse_B = 0;

            try
            {
                if (zedGraph_double_slot.IsQoffset == true)
                {
                    // The stored stream slot number minus one selects both the slot enum through
                    // GetSlot and this slot's entry in highlevelwindow.numOfPulse.
                    x = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                    index = (int)m_driverclass.GetCoolidgeSampleIndex(x);
                    num_pulse_B = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream2_SlotNum - 1];
                    // Only the first of the six lists is counted; the other five are appended in
                    // the same call, so in this code they grow in step with it.
                    if (uarttransferclass.listX_slot[index].Count < sampleQOffset)
                    {
                        // Each value is stored per pulse: for example, data2Dark1 of 400 with 4
                        // pulses stores 100. The average is multiplied by the pulse count again
                        // when it is applied.
                        qdataBDarkCH1 = data2Dark1 / num_pulse_B;
                        qdataBSignalCH1 = data2Signal1 / num_pulse_B;
                        qdataBLitCH1 = data2Lit1 / num_pulse_B;
                        qdataBDarkCH2 = data2Dark2 / num_pulse_B;
                        qdataBSignalCH2 = data2Signal2 / num_pulse_B;
                        qdataBLitCH2 = data2Lit2 / num_pulse_B;
                        // Post-increment walks six consecutive lists in the order dark CH1, signal
                        // CH1, lit CH1, dark CH2, signal CH2, lit CH2; the averaging block reads
                        // them back in the same order, so both must change together.
                        uarttransferclass.listX_slot[index++].Add(qdataBDarkCH1);
                        uarttransferclass.listX_slot[index++].Add(qdataBSignalCH1);
                        uarttransferclass.listX_slot[index++].Add(qdataBLitCH1);
                        uarttransferclass.listX_slot[index++].Add(qdataBDarkCH2);
                        uarttransferclass.listX_slot[index++].Add(qdataBSignalCH2);
                        uarttransferclass.listX_slot[index++].Add(qdataBLitCH2);
                        if (isLogEnabled == true)
                        {
                            // index was advanced by six above, so it is recomputed to point at the
                            // first list again.
                            index = (int)m_driverclass.GetCoolidgeSampleIndex(x);
                            // Equality rather than greater-or-equal means QOffset_SettingsADPDCL
                            // runs once, on the call that completes the baseline, and only if
                            // logging is on at that moment.
                            if (uarttransferclass.listX_slot[index].Count == sampleQOffset)
                                uarttransferclass.QOffset_SettingsADPDCL();
                        }
                        // False tells the caller that no corrected values were written to the
                        // packet on this call.
                        return false;
                    }
                }
                // Reached when IsQoffset is off or the lists are already full; with IsQoffset off,
                // x is still COOLIDGE_SLOTB rather than the stream's configured slot.
                index = (int)m_driverclass.GetCoolidgeSampleIndex(x);
                if (!(uarttransferclass.listX_slot[index].Count < sampleQOffset))
                {
                    // Multiplying the per-pulse average by the pulse count returns it to the raw
                    // data scale: an average of 100 with 4 pulses gives 400.
                    CL_datasamples.tempX3 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempX4 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempL1_B = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempY3 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempY4 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempL2_B = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    // Each corrected value is raw minus baseline; continuing the example, a raw
                    // data2Dark1 of 420 gives strm2_D1 = 20.
                    CL_datasamples.strm2_D1 = data2Dark1 - CL_datasamples.tempX3;
                    CL_datasamples.strm2_S1 = data2Signal1 - CL_datasamples.tempX4;
                    CL_datasamples.strm2_D2 = data2Dark2 - CL_datasamples.tempY3;
                    CL_datasamples.strm2_S2 = data2Signal2 - CL_datasamples.tempY4;
                    CL_datasamples.strm2_L1 = data2Lit1 - CL_datasamples.tempL1_B;
                    CL_datasamples.strm2_L2 = data2Lit2 - CL_datasamples.tempL2_B;
                }
            }
            catch (Exception exp)
            {
                // Any failure, such as a slot index outside listX_slot or numOfPulse, is logged to
                // the console. The method still returns true, with the packet possibly partly
                // updated.
                Console.WriteLine("Exception in applyQOffset API = " + exp);
            }
            return true;
        }
        /// <summary>
        /// Baseline step for both streams in one call. While stream 1's first list holds fewer than
        /// sampleQOffset entries, it appends per-pulse samples for stream 1 and stream 2 and
        /// returns false. Once that list is full, it fills all twelve temp fields from scaled
        /// averages and writes raw minus baseline into every strm1 and strm2 field. Unlike
        /// ApplyQOffset_SlotB, it does not consult IsQoffset.
        /// </summary>
        protected bool ApplyQOffset(ref Analog.Generic.CoolidgeDataPacket CL_datasamples)
        {
            int index = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT x = M2M2UARTTransferClass.COOLIDGE_SLOT.COOLIDGE_SLOTB;
            int num_pulse = 0;
            int num_pulse_B = 0;
            try
            {
                // Slot numbers are reduced by one before GetSlot and numOfPulse, the same
                // convention as in ApplyQOffset_SlotB.
                x = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                index = (int)m_driverclass.GetCoolidgeSampleIndex(x);

                num_pulse = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream1_SlotNum-1];
            
                // Both pulse counts are read up front because the collection path and the apply
                // path each need both.
                num_pulse_B = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream2_SlotNum-1];

                // Completion is judged on stream 1's lists only; stream 2's lists are filled in
                // the same call, so if both start empty they reach sampleQOffset together.
                if (uarttransferclass.listX_slot[index].Count < sampleQOffset)
                {
                    qdataADarkCH1 = dataDark1 / num_pulse;
                    qdataASignalCH1 = dataSignal1 / num_pulse;
                    qdataALitCH1 = dataLit1 / num_pulse;
                    qdataADarkCH2 = dataDark2 / num_pulse;
                    qdataASignalCH2 = dataSignal2 / num_pulse;
                    qdataALitCH2 = dataLit2 / num_pulse;
                    uarttransferclass.listX_slot[index++].Add(qdataADarkCH1);
                    uarttransferclass.listX_slot[index++].Add(qdataASignalCH1);
                    uarttransferclass.listX_slot[index++].Add(qdataALitCH1);
                    uarttransferclass.listX_slot[index++].Add(qdataADarkCH2);
                    uarttransferclass.listX_slot[index++].Add(qdataASignalCH2);
                    uarttransferclass.listX_slot[index++].Add(qdataALitCH2);

                    // Switches to stream 2's block of six lists; if both streams are set to the
                    // same slot, the same lists receive a second entry in one call.
                    x = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                    index = (int)m_driverclass.GetCoolidgeSampleIndex(x);

                    qdataBDarkCH1 = data2Dark1 / num_pulse_B;
                    qdataBSignalCH1 = data2Signal1 / num_pulse_B;
                    qdataBLitCH1 = data2Lit1 / num_pulse_B;
                    qdataBDarkCH2 = data2Dark2 / num_pulse_B;
                    qdataBSignalCH2 = data2Signal2 / num_pulse_B;
                    qdataBLitCH2 = data2Lit2 / num_pulse_B;
                    uarttransferclass.listX_slot[index++].Add(qdataBDarkCH1);
                    uarttransferclass.listX_slot[index++].Add(qdataBSignalCH1);
                    uarttransferclass.listX_slot[index++].Add(qdataBLitCH1);
                    uarttransferclass.listX_slot[index++].Add(qdataBDarkCH2);
                    uarttransferclass.listX_slot[index++].Add(qdataBSignalCH2);
                    uarttransferclass.listX_slot[index++].Add(qdataBLitCH2);
                    if (isLogEnabled == true)
                    {
                        // The log trigger checks stream 2's first list after its append, firing
                        // QOffset_SettingsADPDCL once when that list reaches exactly
                        // sampleQOffset.
                        index = (int)m_driverclass.GetCoolidgeSampleIndex(x);
                        if (uarttransferclass.listX_slot[index].Count == sampleQOffset)
                            uarttransferclass.QOffset_SettingsADPDCL();
                    }
                    return false;
                }
                x = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                index = (int)m_driverclass.GetCoolidgeSampleIndex(x);
                if (!(uarttransferclass.listX_slot[index].Count < sampleQOffset))
                {
                    // Stream 1's six averages go into tempX1, tempX2, tempL1_A, tempY1, tempY2 and
                    // tempL2_A in list order, each scaled by num_pulse.
                    CL_datasamples.tempX1 = uarttransferclass.listX_slot[index++].Average() * num_pulse;
                    CL_datasamples.tempX2 = uarttransferclass.listX_slot[index++].Average() * num_pulse;
                    CL_datasamples.tempL1_A = uarttransferclass.listX_slot[index++].Average() * num_pulse;
                    CL_datasamples.tempY1 = uarttransferclass.listX_slot[index++].Average() * num_pulse;
                    CL_datasamples.tempY2 = uarttransferclass.listX_slot[index++].Average() * num_pulse;
                    CL_datasamples.tempL2_A = uarttransferclass.listX_slot[index++].Average() * num_pulse;

                    // Stream 2's lists are averaged without their own count check; an empty list
                    // there would make Average throw and end in the catch block.
                    x = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                    index = (int)m_driverclass.GetCoolidgeSampleIndex(x);
                    CL_datasamples.tempX3 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempX4 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempL1_B = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempY3 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempY4 = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;
                    CL_datasamples.tempL2_B = uarttransferclass.listX_slot[index++].Average() * num_pulse_B;

                    // All twelve corrected values are raw minus the rescaled baseline; the lit
                    // pairs are written last but come from the third and sixth lists of each
                    // block.
                    CL_datasamples.strm1_D1 = dataDark1 - CL_datasamples.tempX1;
                    CL_datasamples.strm1_S1 = dataSignal1 - CL_datasamples.tempX2;
                    CL_datasamples.strm1_D2 = dataDark2 - CL_datasamples.tempY1;
                    CL_datasamples.strm1_S2 = dataSignal2 - CL_datasamples.tempY2;
                    CL_datasamples.strm2_D1 = data2Dark1 - CL_datasamples.tempX3;
                    CL_datasamples.strm2_S1 = data2Signal1 - CL_datasamples.tempX4;
                    CL_datasamples.strm2_D2 = data2Dark2 - CL_datasamples.tempY3;
                    CL_datasamples.strm2_S2 = data2Signal2 - CL_datasamples.tempY4;
                    CL_datasamples.strm1_L1 = dataLit1 - CL_datasamples.tempL1_A;
                    CL_datasamples.strm1_L2 = dataLit2 - CL_datasamples.tempL2_A;
                    CL_datasamples.strm2_L1 = data2Lit1 - CL_datasamples.tempL1_B;
                    CL_datasamples.strm2_L2 = data2Lit2 - CL_datasamples.tempL2_B;
                }
            }
            catch (Exception exp)
            {
                // As in ApplyQOffset_SlotB, a failure is only logged and the method returns true,
                // leaving any fields set before it in place.
                Console.WriteLine("Exception in applyQOffset API = " + exp);
            }
            return true;
        }
        /// <summary>
        /// Adds the A offsets from uarttransferclass to the strm1 fields of the packet passed by
        /// ref. The offsets accumulate, so each call on the same packet adds them again; for
        /// example, strm1_D1 of 20 with d1OffsetA of 5 becomes 25.
        /// </summary>
        protected void ApplyStatsOffset_SlotA(ref Analog.Generic.CoolidgeDataPacket CL_datasamples)
        {
            try
            {
                CL_datasamples.strm1_D1 += uarttransferclass.d1OffsetA;
                CL_datasamples.strm1_S1 += uarttransferclass.s1OffsetA;
                CL_datasamples.strm1_L1 += uarttransferclass.l1OffsetA;
                CL_datasamples.strm1_D2 += uarttransferclass.d2OffsetA;
                CL_datasamples.strm1_S2 += uarttransferclass.s2OffsetA;
                CL_datasamples.strm1_L2 += uarttransferclass.l2OffsetA;

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + exp);
            }
        }
        /// <summary>
        /// Same as the stream 1 version, but adds the B offsets to the strm2 fields.
        /// </summary>
        protected void ApplyStatsOffset_SlotB(ref Analog.Generic.CoolidgeDataPacket CL_datasamples)
        {
            try
            {
                CL_datasamples.strm2_D1 += uarttransferclass.d1OffsetB;
                CL_datasamples.strm2_S1 += uarttransferclass.s1OffsetB;
                CL_datasamples.strm2_L1 += uarttransferclass.l1OffsetB;
                CL_datasamples.strm2_D2 += uarttransferclass.d2OffsetB;
                CL_datasamples.strm2_S2 += uarttransferclass.s2OffsetB;
                CL_datasamples.strm2_L2 += uarttransferclass.l2OffsetB;
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + exp);
            }
        }
        /// <summary>
        /// Adds the offsets for slots A through L in place to
        /// uarttransferclass.cl_settings.data_CH1 and data_CH2, which each need at least 36
        /// entries. Because the arrays are changed directly, repeated calls keep adding the offsets
        /// to the stored values.
        /// </summary>
        protected void ApplyStatsOffset_Slot(Analog.Generic.CoolidgeDataPacket CL_datasamples)
        {
            try
            {
               
                #region SLOTA
                // Slot k, counting A as 0, uses entries 3k, 3k+1 and 3k+2 for dark, signal and
                // lit; slot A uses 0 to 2 in both arrays.
                uarttransferclass.cl_settings.data_CH1[0] += uarttransferclass.d1OffsetA;
                uarttransferclass.cl_settings.data_CH1[1] += uarttransferclass.s1OffsetA;
                uarttransferclass.cl_settings.data_CH1[2] += uarttransferclass.l1OffsetA;

                uarttransferclass.cl_settings.data_CH2[0] += uarttransferclass.d2OffsetA;
                uarttransferclass.cl_settings.data_CH2[1] += uarttransferclass.s2OffsetA;
                uarttransferclass.cl_settings.data_CH2[2] += uarttransferclass.l2OffsetA;
                #endregion
                #region SLOTB
                // Slot B is k = 1, so it uses entries 3 to 5.
                uarttransferclass.cl_settings.data_CH1[3] += uarttransferclass.d1OffsetB;
                uarttransferclass.cl_settings.data_CH1[4] += uarttransferclass.s1OffsetB;
                uarttransferclass.cl_settings.data_CH1[5] += uarttransferclass.l1OffsetB;

                uarttransferclass.cl_settings.data_CH2[3] += uarttransferclass.d2OffsetB;
                uarttransferclass.cl_settings.data_CH2[4] += uarttransferclass.s2OffsetB;
                uarttransferclass.cl_settings.data_CH2[5] += uarttransferclass.l2OffsetB;
                #endregion

                #region SLOTC
                uarttransferclass.cl_settings.data_CH1[6] += uarttransferclass.d1OffsetC;
                uarttransferclass.cl_settings.data_CH1[7] += uarttransferclass.s1OffsetC;
                uarttransferclass.cl_settings.data_CH1[8] += uarttransferclass.l1OffsetC;

                uarttransferclass.cl_settings.data_CH2[6] += uarttransferclass.d2OffsetC;
                uarttransferclass.cl_settings.data_CH2[7] += uarttransferclass.s2OffsetC;
                uarttransferclass.cl_settings.data_CH2[8] += uarttransferclass.l2OffsetC;
                #endregion
                #region SLOTD
                // Slot D is k = 3, so it uses entries 9 to 11; the pattern continues to slot L at
                // 33 to 35.
                uarttransferclass.cl_settings.data_CH1[9] += uarttransferclass.d1OffsetD;
                uarttransferclass.cl_settings.data_CH1[10] += uarttransferclass.s1OffsetD;
                uarttransferclass.cl_settings.data_CH1[11] += uarttransferclass.l1OffsetD;

                uarttransferclass.cl_settings.data_CH2[9] += uarttransferclass.d2OffsetD;
                uarttransferclass.cl_settings.data_CH2[10] += uarttransferclass.s2OffsetD;
                uarttransferclass.cl_settings.data_CH2[11] += uarttransferclass.l2OffsetD;
                #endregion

                #region SLOTE
                uarttransferclass.cl_settings.data_CH1[12] += uarttransferclass.d1OffsetE;
                uarttransferclass.cl_settings.data_CH1[13] += uarttransferclass.s1OffsetE;
                uarttransferclass.cl_settings.data_CH1[14] += uarttransferclass.l1OffsetE;

                uarttransferclass.cl_settings.data_CH2[12] += uarttransferclass.d2OffsetE;
                uarttransferclass.cl_settings.data_CH2[13] += uarttransferclass.s2OffsetE;
                uarttransferclass.cl_settings.data_CH2[14] += uarttransferclass.l2OffsetE;
                #endregion
                #region SLOTF
                uarttransferclass.cl_settings.data_CH1[15] += uarttransferclass.d1OffsetF;
                uarttransferclass.cl_settings.data_CH1[16] += uarttransferclass.s1OffsetF;
                uarttransferclass.cl_settings.data_CH1[17] += uarttransferclass.l1OffsetF;

                uarttransferclass.cl_settings.data_CH2[15] += uarttransferclass.d2OffsetF;
                uarttransferclass.cl_settings.data_CH2[16] += uarttransferclass.s2OffsetF;
                uarttransferclass.cl_settings.data_CH2[17] += uarttransferclass.l2OffsetF;
                #endregion
                #region SLOTG
                uarttransferclass.cl_settings.data_CH1[18] += uarttransferclass.d1OffsetG;
                uarttransferclass.cl_settings.data_CH1[19] += uarttransferclass.s1OffsetG;
                uarttransferclass.cl_settings.data_CH1[20] += uarttransferclass.l1OffsetG;

                uarttransferclass.cl_settings.data_CH2[18] += uarttransferclass.d2OffsetG;
                uarttransferclass.cl_settings.data_CH2[19] += uarttransferclass.s2OffsetG;
                uarttransferclass.cl_settings.data_CH2[20] += uarttransferclass.l2OffsetG;
                #endregion
                #region SLOTH
                uarttransferclass.cl_settings.data_CH1[21] += uarttransferclass.d1OffsetH;
                uarttransferclass.cl_settings.data_CH1[22] += uarttransferclass.s1OffsetH;
                uarttransferclass.cl_settings.data_CH1[23] += uarttransferclass.l1OffsetH;

                uarttransferclass.cl_settings.data_CH2[21] += uarttransferclass.d2OffsetH;
                uarttransferclass.cl_settings.data_CH2[22] += uarttransferclass.s2OffsetH;
                uarttransferclass.cl_settings.data_CH2[23] += uarttransferclass.l2OffsetH;
                #endregion
                #region SLOTI
                uarttransferclass.cl_settings.data_CH1[24] += uarttransferclass.d1OffsetI;
                uarttransferclass.cl_settings.data_CH1[25] += uarttransferclass.s1OffsetI;
                uarttransferclass.cl_settings.data_CH1[26] += uarttransferclass.l1OffsetI;

                uarttransferclass.cl_settings.data_CH2[24] += uarttransferclass.d2OffsetI;
                uarttransferclass.cl_settings.data_CH2[25] += uarttransferclass.s2OffsetI;
                uarttransferclass.cl_settings.data_CH2[26] += uarttransferclass.l2OffsetI;
                #endregion
                #region SLOTJ
                uarttransferclass.cl_settings.data_CH1[27] += uarttransferclass.d1OffsetJ;
                uarttransferclass.cl_settings.data_CH1[28] += uarttransferclass.s1OffsetJ;
                uarttransferclass.cl_settings.data_CH1[29] += uarttransferclass.l1OffsetJ;

                uarttransferclass.cl_settings.data_CH2[27] += uarttransferclass.d2OffsetJ;
                uarttransferclass.cl_settings.data_CH2[28] += uarttransferclass.s2OffsetJ;
                uarttransferclass.cl_settings.data_CH2[29] += uarttransferclass.l2OffsetJ;
                #endregion
                #region SLOTK
                uarttransferclass.cl_settings.data_CH1[30] += uarttransferclass.d1OffsetK;
                uarttransferclass.cl_settings.data_CH1[31] += uarttransferclass.s1OffsetK;
                uarttransferclass.cl_settings.data_CH1[32] += uarttransferclass.l1OffsetK;

                uarttransferclass.cl_settings.data_CH2[30] += uarttransferclass.d2OffsetK;
                uarttransferclass.cl_settings.data_CH2[31] += uarttransferclass.s2OffsetK;
                uarttransferclass.cl_settings.data_CH2[32] += uarttransferclass.l2OffsetK;
                #endregion
                #region SLOTL
                uarttransferclass.cl_settings.data_CH1[33] += uarttransferclass.d1OffsetL;
                uarttransferclass.cl_settings.data_CH1[34] += uarttransferclass.s1OffsetL;
                uarttransferclass.cl_settings.data_CH1[35] += uarttransferclass.l1OffsetL;

                uarttransferclass.cl_settings.data_CH2[33] += uarttransferclass.d2OffsetL;
                uarttransferclass.cl_settings.data_CH2[34] += uarttransferclass.s2OffsetL;
                uarttransferclass.cl_settings.data_CH2[35] += uarttransferclass.l2OffsetL;
                #endregion
            }
            catch (Exception exp)
            {
                // If an array is shorter than needed, the exception is logged after the earlier
                // slots have already been updated, leaving the arrays partly offset.
                Console.WriteLine("Exception in ApplyStatsOffset API = " + exp);
            }
        }
        #endregion
        #region METHODS

        #region EXPORT

        /// <summary>
        /// Rebuilds datatoexport as a tab-separated header line for the ADPD graph. It holds a Time
        /// column, then one column for each checked stream 1 box and then each checked stream 2
        /// box, labeled with the slot combo text and a channel code.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");
            // The export flag is raised only while playback is running and not paused; otherwise
            // the header is still rebuilt, but exporttoclipboard keeps its previous value.
            if ((m_driverclass.is_adpd_playclicked == true) && (m_Pause == false))
                exporttoclipboard = true;

            // Cleared first so each export starts from an empty string rather than appending to an
            // earlier header.
            datatoexport = "";
            datatoexport += "Time" + "\t"; ;
            // Columns follow a fixed order of D1, S1, L1, D2, S2, L2; with stream 1 combo text A
            // and only D1 and L2 checked, the line is Time, A D1, A L2, each followed by a tab.
            if(cb_ch1_strm1_dark1.Checked)
            {
                datatoexport += cmb_getSlot_A.Text + " D1" + "\t";
            }
            
            if (cb_ch1_strm1_signal1.Checked)
            {
                datatoexport += cmb_getSlot_A.Text + " S1" + "\t";
            }
            if (cb_ch1_strm1_lit1.Checked)
            {
                datatoexport += cmb_getSlot_A.Text + " L1" + "\t";
            }
            if (cb_ch2_strm1_dark2.Checked)
            {
                datatoexport += cmb_getSlot_A.Text + " D2" + "\t";
            }
            if (cb_ch2_strm1_signal2.Checked)
            {
                datatoexport += cmb_getSlot_A.Text + " S2" + "\t";
            }
            if (cb_ch2_strm1_lit2.Checked)
            {
                datatoexport += cmb_getSlot_A.Text + " L2" + "\t";
            }
            // Stream 2 columns use cmb_getSlot_B's text and come after all stream 1 columns.
            if (cb_ch1_strm2_dark1.Checked)
            {
                datatoexport += cmb_getSlot_B.Text + " D1" + "\t";
            }
            if (cb_ch1_strm2_signal1.Checked)
            {
                datatoexport += cmb_getSlot_B.Text + " S1" + "\t";
            }
            if (cb_ch1_strm2_lit1.Checked)
            {
                datatoexport += cmb_getSlot_B.Text + " L1" + "\t";
            }
            if (cb_ch2_strm2_dark2.Checked)
            {
                datatoexport += cmb_getSlot_B.Text + " D2" + "\t";
            }
            if (cb_ch2_strm2_signal2.Checked)
            {
                datatoexport += cmb_getSlot_B.Text + " S2" + "\t";
            }
            if (cb_ch2_strm2_lit2.Checked)
            {
                datatoexport += cmb_getSlot_B.Text + " L2" + "\t";
            }

            // Each label ends in a tab, so the line carries a trailing tab before the newline.
            datatoexport += Environment.NewLine;
        }

       /// <summary>
       /// Header builder for the double-slot graph; unlike the ADPD version, it sets its export
       /// flag without checking playback state.
       /// </summary>
       private void zedGraph_double_slot_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");
            datatoexport = "";
            // With OprSelect set, the header has just Time and the A-operation-B column, and
            // export_Clip_Opr is raised instead of exporttoclipboard.
            if (OprSelect)
            {
                export_Clip_Opr = true;
                datatoexport += "Time" + "\t" + " A Operation B" + "\t";
                datatoexport += Environment.NewLine;
            }
            else
            {
                // Otherwise the header matches the ADPD graph's: Time followed by the checked
                // stream 1 columns, then the checked stream 2 columns.
                exporttoclipboard = true;
                datatoexport += "Time" + "\t";

                if (cb_ch1_strm1_dark1.Checked)
                {
                    datatoexport += cmb_getSlot_A.Text + " D1" + "\t";
                }

                if (cb_ch1_strm1_signal1.Checked)
                {
                    datatoexport += cmb_getSlot_A.Text + " S1" + "\t";
                }
                if (cb_ch1_strm1_lit1.Checked)
                {
                    datatoexport += cmb_getSlot_A.Text + " L1" + "\t";
                }
                if (cb_ch2_strm1_dark2.Checked)
                {
                    datatoexport += cmb_getSlot_A.Text + " D2" + "\t";
                }
                if (cb_ch2_strm1_signal2.Checked)
                {
                    datatoexport += cmb_getSlot_A.Text + " S2" + "\t";
                }
                if (cb_ch2_strm1_lit2.Checked)
                {
                    datatoexport += cmb_getSlot_A.Text + " L2" + "\t";
                }
                if (cb_ch1_strm2_dark1.Checked)
                {
                    datatoexport += cmb_getSlot_B.Text + " D1" + "\t";
                }
                if (cb_ch1_strm2_signal1.Checked)
                {
                    datatoexport += cmb_getSlot_B.Text + " S1" + "\t";
                }
                if (cb_ch1_strm2_lit1.Checked)
                {
                    datatoexport += cmb_getSlot_B.Text + " L1" + "\t";
                }
                if (cb_ch2_strm2_dark2.Checked)
                {
                    datatoexport += cmb_getSlot_B.Text + " D2" + "\t";
                }
                if (cb_ch2_strm2_signal2.Checked)
                {
                    datatoexport += cmb_getSlot_B.Text + " S2" + "\t";
                }
                if (cb_ch2_strm2_lit2.Checked)
                {
                    datatoexport += cmb_getSlot_B.Text + " L2" + "\t";
                }

                datatoexport += Environment.NewLine;
            }
        }

        /// <summary>
        /// Builds the FFT export header in datatoexport_FFT, with two columns per checked trace: a
        /// frequency column and a value column named after the channel. There is no Time column,
        /// and which columns appear depends on each slot's mode string.
        /// </summary>
        private void zedGraphControl_FFT_SlotA_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");
            // As with the ADPD header, exporttoclipboard_FFT is set only while playing and not
            // paused.
            if ((m_driverclass.is_adpd_playclicked == true) && (m_Pause == false))
                exporttoclipboard_FFT = true;
            datatoexport_FFT = "";

            // Mode strings other than the four listed add no slot A columns.
            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        // In 4-channel modes, each of CH1 to CH4 and the sum can be exported; for
                        // example, CH1 and SUM checked yields Frequency(CH1_A), CH1_A,
                        // Frequency(SUM_A), SUM_A.
                        if (cb_fr1slotA.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH1_A)" + "\t" + " CH1_A" + "\t";
                        }
                        if (cb_fr2slotA.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH2_A)" + "\t" + " CH2_A" + "\t";
                        }
                        if (cb_fr3slotA.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH3_A)" + "\t" + " CH3_A" + "\t";
                        }
                        if (cb_fr4slotA.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH4_A)" + "\t" + " CH4_A" + "\t";
                        }
                        if (cb_frslotA_Sum.Checked)
                        {
                            datatoexport_FFT += "Frequency(SUM_A)" + "\t" + " SUM_A" + "\t";
                        }
                        
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        // In sum modes only the first checkbox counts, and it names the slot sum;
                        // the other slot A boxes are ignored.
                        if (cb_fr1slotA.Checked)
                        {
                            datatoexport_FFT += "Frequency(SUM_SLOTA)" + "\t" + " SUM_SLOTA" + "\t";
                        }
                        
                    }
                    break;
            }

            // Slot B columns are appended after slot A's by the same rules, driven by
            // current_modeB.
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        if (cb_fr1slotB.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH1_B)" + "\t" + " CH1_B" + "\t";
                        }
                        if (cb_fr2slotB.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH2_B)" + "\t" + " CH2_B" + "\t";
                        }
                        if (cb_fr3slotB.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH3_B)" + "\t" + " CH3_B" + "\t";
                        }
                        if (cb_fr4slotB.Checked)
                        {
                            datatoexport_FFT += "Frequency(CH4_B)" + "\t" + " CH4_B" + "\t";
                        }
                        if (cb_frslotB_Sum.Checked)
                        {
                            datatoexport_FFT += "Frequency(SUM_B)" + "\t" + " SUM_B" + "\t";
                        }
                        
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        if (cb_fr1slotB.Checked)
                        {
                            datatoexport_FFT += "Frequency(SUM_SLOTB)" + "\t" + " SUM_SLOTB" + "\t";
                        }
                    }
                    break;
            }
            // The newline is always added, so if no mode matches or nothing is checked, the header
            // is an empty line.
            datatoexport_FFT += Environment.NewLine;
        }
        #endregion EXPORT
        #endregion
    }
}

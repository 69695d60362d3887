/*
 * Turns raw dark, signal and lit sample values from two optical streams into corrected values for
 * this view, and builds export headers and filtered traces. The Q-offset methods first fill six
 * per-slot lists in uarttransferclass.listX_slot with samples divided by the pulse count. They
 * return false until the list at the slot's start index holds sampleQOffset entries. After that
 * they subtract each list's average, rescaled by the pulse count, from the raw values. The
 * stats-offset methods add per-channel offsets held in uarttransferclass, and filtfilt runs an
 * order-8 IIR filter forward and then backward over padded data for zero-phase smoothing.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Linq;
using Analog.DriverClasses;
using ZedGraph;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework.Controls;
using BiQuadFilter;
using System.Diagnostics.Eventing.Reader;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass
    {
        /// <summary>
        /// Builds and applies the baseline for stream 2 alone. While stream 2's baseline lists hold
        /// fewer than sampleQOffset entries, each call appends one normalised sample to each of the
        /// six lists and returns false, so the caller can tell that no corrected stream 2 values
        /// were set. Once the lists are full, the strm2 fields of CL_datasamples are set and true
        /// is returned. True is also returned after any caught exception.
        /// </summary>
        protected bool ApplyQOffset_SlotB(ref Generic.CoolidgeDataPacket CL_datasamples)
        {
            int j = 6;            
            M2M2UARTTransferClass.COOLIDGE_SLOT currentslot = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
            int numofpulse = 0;
            try
            {
                // Collection happens only when the double-slot graph is in Q-offset mode.
                if (zedGraph_double_slot.IsQoffset)
                {
                    // CoolidgeStream2_SlotNum is one-based; subtracting 1 gives the zero-based
                    // index used both for GetSlot and for numOfPulse.
                    currentslot = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);


                    // j is the first of six consecutive lists for this slot: dark, signal and lit
                    // for channel 1, then the same for channel 2. The j++ chains below depend on
                    // that layout.
                    j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                    numofpulse = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream2_SlotNum-1];
                    // Only the first list's count decides; within this method all six lists
                    // receive one value per call.
                    if (uarttransferclass.listX_slot[j].Count < sampleQOffset)
                    {
                        // Values are divided by the pulse count before they are stored so the
                        // averages are per pulse, and the read path multiplies back. Example: raw
                        // dark readings of 400, 404 and 408 with a pulse count of 4 store 100, 101
                        // and 102.
                        qdataBDarkCH1 = data2Dark1 / numofpulse;
                        qdataBSignalCH1 = data2Signal1 / numofpulse;
                        qdataBLitCH1 = data2Lit1 / numofpulse;
                        qdataBDarkCH2 = data2Dark2 / numofpulse;
                        qdataBSignalCH2 = data2Signal2 / numofpulse;
                        qdataBLitCH2 = data2Lit2 / numofpulse;

                        uarttransferclass.listX_slot[j++].Add(qdataBDarkCH1);
                        uarttransferclass.listX_slot[j++].Add(qdataBSignalCH1);
                        uarttransferclass.listX_slot[j++].Add(qdataBLitCH1);
                        uarttransferclass.listX_slot[j++].Add(qdataBDarkCH2);
                        uarttransferclass.listX_slot[j++].Add(qdataBSignalCH2);
                        uarttransferclass.listX_slot[j++].Add(qdataBLitCH2);
                        // With logging on, the settings call fires on the call whose append brings
                        // the first list to exactly sampleQOffset entries. The equality test keeps
                        // it from firing on later calls.
                        if (isLogEnabled)
                        {
                            // The appends advanced j by six places, so it is reset to the slot's
                            // first list before the count is checked.
                            j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                            if (uarttransferclass.listX_slot[j].Count == sampleQOffset)
                            {
                                uarttransferclass.QOffset_SettingsADPDCL();
                            }
                        }
                        return false;
                    }
                }
                // The start index is looked up again because j may hold its initial value or an
                // advanced one. With the lists full, their averages become the baseline.
                j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                if (uarttransferclass.listX_slot[j].Count >= sampleQOffset)
                {
                    // Each average is multiplied by the pulse count to return to the raw scale.
                    // Continuing the example, an average of 101 times 4 gives a baseline of 404,
                    // so a later raw dark reading of 410 yields strm2_D1 = 6.
                    CL_datasamples.tempX3 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempX4 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempL1_B = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;

                    CL_datasamples.tempY3 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempY4 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempL2_B = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;

                    // Each output is the raw stream 2 value minus its baseline, written through
                    // ref so the caller sees it.
                    CL_datasamples.strm2_D1 = data2Dark1 - CL_datasamples.tempX3;
                    CL_datasamples.strm2_S1 = data2Signal1 - CL_datasamples.tempX4;
                    CL_datasamples.strm2_D2 = data2Dark2 - CL_datasamples.tempY3;
                    CL_datasamples.strm2_S2 = data2Signal2 - CL_datasamples.tempY4;


                    CL_datasamples.strm2_L1 = data2Lit1 - CL_datasamples.tempL1_B;
                    CL_datasamples.strm2_L2 = data2Lit2 - CL_datasamples.tempL2_B;
                }
            }
            catch (Exception be)
            {
                // Any exception is only written to the console, and the method then reports true.
                Console.WriteLine("Exception in applyQOffset API = " + be);
            }
            return true;
        }
        
        /// <summary>
        /// Uses the same baseline scheme as ApplyQOffset_SlotB, but for both streams in one call
        /// and without checking IsQoffset. Stream 1 is normalised and rescaled by numofpulse from
        /// its own slot, and stream 2 by numofpulse1 from its slot. Returns false while collecting
        /// and true otherwise, including after a caught exception.
        /// </summary>
        protected bool ApplyQOffset(ref Generic.CoolidgeDataPacket CL_datasamples)
        {
            int j = 0;
            int j2 = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT currentslot = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
            int numofpulse = 0;
            int numofpulse1 = 0;
            try
            {
                currentslot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);

                j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                numofpulse = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream1_SlotNum - 1];
                numofpulse1 = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream2_SlotNum - 1];
                // Collection depends only on stream 1's first list. Stream 2's lists get one value
                // on every such call, whatever their own count.
                if (uarttransferclass.listX_slot[j].Count < sampleQOffset)
                {

                    qdataADarkCH1 = dataDark1 / numofpulse;
                    qdataASignalCH1 = dataSignal1 / numofpulse;
                    qdataALitCH1 = dataLit1 / numofpulse;
                    qdataADarkCH2 = dataDark2 / numofpulse;
                    qdataASignalCH2 = dataSignal2 / numofpulse;
                    qdataALitCH2 = dataLit2 / numofpulse;

                    uarttransferclass.listX_slot[j++].Add(qdataADarkCH1);
                    uarttransferclass.listX_slot[j++].Add(qdataASignalCH1);
                    uarttransferclass.listX_slot[j++].Add(qdataALitCH1);
                    uarttransferclass.listX_slot[j++].Add(qdataADarkCH2);
                    uarttransferclass.listX_slot[j++].Add(qdataASignalCH2);
                    uarttransferclass.listX_slot[j++].Add(qdataALitCH2);

                    // currentslot and j switch to stream 2's slot here so its six values go into
                    // its own run of lists.
                    currentslot = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                    j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                    
                    qdataBDarkCH1 = data2Dark1 / numofpulse1;
                    qdataBSignalCH1 = data2Signal1 / numofpulse1;
                    qdataBLitCH1 = data2Lit1 / numofpulse1;
                    qdataBDarkCH2 = data2Dark2 / numofpulse1;
                    qdataBSignalCH2 = data2Signal2 / numofpulse1;
                    qdataBLitCH2 = data2Lit2 / numofpulse1;

                    uarttransferclass.listX_slot[j++].Add(qdataBDarkCH1);
                    uarttransferclass.listX_slot[j++].Add(qdataBSignalCH1);
                    uarttransferclass.listX_slot[j++].Add(qdataBLitCH1);
                    uarttransferclass.listX_slot[j++].Add(qdataBDarkCH2);
                    uarttransferclass.listX_slot[j++].Add(qdataBSignalCH2);
                    uarttransferclass.listX_slot[j++].Add(qdataBLitCH2);

                    // currentslot now refers to stream 2, so the count that triggers the settings
                    // call is that of stream 2's first list.
                    if (isLogEnabled)
                    {
                        j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                        if (uarttransferclass.listX_slot[j].Count == sampleQOffset)
                        {
                            uarttransferclass.QOffset_SettingsADPDCL();
                        }
                    }
                    return false;
                }
                currentslot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum-1);
                j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                // Both streams are corrected from here on: stream 1's averages use numofpulse and
                // stream 2's use numofpulse1.
                if (uarttransferclass.listX_slot[j].Count >= sampleQOffset)
                {
                    CL_datasamples.tempX1 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempX2 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempL1_A = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;

                    CL_datasamples.tempY1 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempY2 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;
                    CL_datasamples.tempL2_A = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse;

                    // Stream 2's lists start at their own index, so j is looked up again before
                    // the second set of six averages.
                    currentslot = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                    j = m_driverclass.GetCoolidgeSampleIndex(currentslot);
                    
                    CL_datasamples.tempX3 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse1;
                    CL_datasamples.tempX4 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse1;
                    CL_datasamples.tempL1_B = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse1;

                    CL_datasamples.tempY3 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse1;
                    CL_datasamples.tempY4 = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse1;
                    CL_datasamples.tempL2_B = ((double)uarttransferclass.listX_slot[j++].Average()) * numofpulse1;

                    // Dark and signal corrections use the X and Y temps, and lit corrections use
                    // the L temps. Each is subtracted from the raw data fields, not from earlier
                    // strm values.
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
            catch (Exception be)
            {
                Console.WriteLine("Exception in applyQOffset API = " + be);
            }
            return true;
        }

        /// <summary>
        /// Adds slot A's six offsets from uarttransferclass to stream 1's dark, signal and lit
        /// values for both channels, writing back through ref. Example: strm1_D1 of 6 with
        /// d1OffsetA of 100 becomes 106.
        /// </summary>
        protected void ApplyStatsOffset_SlotA(ref Generic.CoolidgeDataPacket CL_datasamples)
        {
            try
            {
                CL_datasamples.strm1_D1 = CL_datasamples.strm1_D1 + uarttransferclass.d1OffsetA;
                CL_datasamples.strm1_S1 = CL_datasamples.strm1_S1 + uarttransferclass.s1OffsetA;
                CL_datasamples.strm1_L1 = CL_datasamples.strm1_L1 + uarttransferclass.l1OffsetA;
                CL_datasamples.strm1_D2 = CL_datasamples.strm1_D2 + uarttransferclass.d2OffsetA;
                CL_datasamples.strm1_S2 = CL_datasamples.strm1_S2 + uarttransferclass.s2OffsetA;
                CL_datasamples.strm1_L2 = CL_datasamples.strm1_L2 + uarttransferclass.l2OffsetA;
            }
            catch (Exception be)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + be);
            }
        }
        /// <summary>
        /// Counterpart for stream 2 using the slot B offsets. An exception is only logged, and any
        /// fields updated before it keep their new values.
        /// </summary>
        protected void ApplyStatsOffset_SlotB(ref Generic.CoolidgeDataPacket CL_datasamples)
        {
            try
            {
                CL_datasamples.strm2_D1 = CL_datasamples.strm2_D1 + uarttransferclass.d1OffsetB;
                CL_datasamples.strm2_S1 = CL_datasamples.strm2_S1 + uarttransferclass.s1OffsetB;
                CL_datasamples.strm2_L1 = CL_datasamples.strm2_L1 + uarttransferclass.l1OffsetB;
                CL_datasamples.strm2_D2 = CL_datasamples.strm2_D2 + uarttransferclass.d2OffsetB;
                CL_datasamples.strm2_S2 = CL_datasamples.strm2_S2 + uarttransferclass.s2OffsetB;
                CL_datasamples.strm2_L2 = CL_datasamples.strm2_L2 + uarttransferclass.l2OffsetB;
            }
            catch (Exception be)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + be);
            }
        }
        /// <summary>
        /// Adds the offsets of twelve slots, lettered A to L, to the arrays cl_settings.data_CH1
        /// and data_CH2 instead of to the packet. Each slot owns three entries per channel, at
        /// indices 3n, 3n+1 and 3n+2 for dark, signal and lit, where n counts from 0 for A; slot C
        /// therefore uses 6, 7 and 8. The arrays need at least 36 entries, since a shorter one
        /// throws, the exception is logged, and earlier additions stay in place. Each call adds
        /// again, so repeated calls accumulate.
        /// </summary>
        protected void ApplyStatsOffset_Slot(Generic.CoolidgeDataPacket CL_datasamples)
        {
            try
            {
                uarttransferclass.cl_settings.data_CH1[0] = uarttransferclass.cl_settings.data_CH1[0] + uarttransferclass.d1OffsetA;
                uarttransferclass.cl_settings.data_CH1[1] = uarttransferclass.cl_settings.data_CH1[1] + uarttransferclass.s1OffsetA;
                uarttransferclass.cl_settings.data_CH1[2] = uarttransferclass.cl_settings.data_CH1[2] + uarttransferclass.l1OffsetA;
                uarttransferclass.cl_settings.data_CH2[0] = uarttransferclass.cl_settings.data_CH2[0] + uarttransferclass.d2OffsetA;
                uarttransferclass.cl_settings.data_CH2[1] = uarttransferclass.cl_settings.data_CH2[1] + uarttransferclass.s2OffsetA;
                uarttransferclass.cl_settings.data_CH2[2] = uarttransferclass.cl_settings.data_CH2[2] + uarttransferclass.l2OffsetA;

                // Slot B occupies indices 3 to 5.
                uarttransferclass.cl_settings.data_CH1[3] = uarttransferclass.cl_settings.data_CH1[3] + uarttransferclass.d1OffsetB;
                uarttransferclass.cl_settings.data_CH1[4] = uarttransferclass.cl_settings.data_CH1[4] + uarttransferclass.s1OffsetB;
                uarttransferclass.cl_settings.data_CH1[5] = uarttransferclass.cl_settings.data_CH1[5] + uarttransferclass.l1OffsetB;
                uarttransferclass.cl_settings.data_CH2[3] = uarttransferclass.cl_settings.data_CH2[3] + uarttransferclass.d2OffsetB;
                uarttransferclass.cl_settings.data_CH2[4] = uarttransferclass.cl_settings.data_CH2[4] + uarttransferclass.s2OffsetB;
                uarttransferclass.cl_settings.data_CH2[5] = uarttransferclass.cl_settings.data_CH2[5] + uarttransferclass.l2OffsetB;

                uarttransferclass.cl_settings.data_CH1[6] = uarttransferclass.cl_settings.data_CH1[6] + uarttransferclass.d1OffsetC;
                uarttransferclass.cl_settings.data_CH1[7] = uarttransferclass.cl_settings.data_CH1[7] + uarttransferclass.s1OffsetC;
                uarttransferclass.cl_settings.data_CH1[8] = uarttransferclass.cl_settings.data_CH1[8] + uarttransferclass.l1OffsetC;
                uarttransferclass.cl_settings.data_CH2[6] = uarttransferclass.cl_settings.data_CH2[6] + uarttransferclass.d2OffsetC;
                uarttransferclass.cl_settings.data_CH2[7] = uarttransferclass.cl_settings.data_CH2[7] + uarttransferclass.s2OffsetC;
                uarttransferclass.cl_settings.data_CH2[8] = uarttransferclass.cl_settings.data_CH2[8] + uarttransferclass.l2OffsetC;

                uarttransferclass.cl_settings.data_CH1[9] = uarttransferclass.cl_settings.data_CH1[9] + uarttransferclass.d1OffsetD;
                uarttransferclass.cl_settings.data_CH1[10] = uarttransferclass.cl_settings.data_CH1[10] + uarttransferclass.s1OffsetD;
                uarttransferclass.cl_settings.data_CH1[11] = uarttransferclass.cl_settings.data_CH1[11] + uarttransferclass.l1OffsetD;
                uarttransferclass.cl_settings.data_CH2[9] = uarttransferclass.cl_settings.data_CH2[9] + uarttransferclass.d2OffsetD;
                uarttransferclass.cl_settings.data_CH2[10] = uarttransferclass.cl_settings.data_CH2[10] + uarttransferclass.s2OffsetD;
                uarttransferclass.cl_settings.data_CH2[11] = uarttransferclass.cl_settings.data_CH2[11] + uarttransferclass.l2OffsetD;

                uarttransferclass.cl_settings.data_CH1[12] = uarttransferclass.cl_settings.data_CH1[12] + uarttransferclass.d1OffsetE;
                uarttransferclass.cl_settings.data_CH1[13] = uarttransferclass.cl_settings.data_CH1[13] + uarttransferclass.s1OffsetE;
                uarttransferclass.cl_settings.data_CH1[14] = uarttransferclass.cl_settings.data_CH1[14] + uarttransferclass.l1OffsetE;
                uarttransferclass.cl_settings.data_CH2[12] = uarttransferclass.cl_settings.data_CH2[12] + uarttransferclass.d2OffsetE;
                uarttransferclass.cl_settings.data_CH2[13] = uarttransferclass.cl_settings.data_CH2[13] + uarttransferclass.s2OffsetE;
                uarttransferclass.cl_settings.data_CH2[14] = uarttransferclass.cl_settings.data_CH2[14] + uarttransferclass.l2OffsetE;

                uarttransferclass.cl_settings.data_CH1[15] = uarttransferclass.cl_settings.data_CH1[15] + uarttransferclass.d1OffsetF;
                uarttransferclass.cl_settings.data_CH1[16] = uarttransferclass.cl_settings.data_CH1[16] + uarttransferclass.s1OffsetF;
                uarttransferclass.cl_settings.data_CH1[17] = uarttransferclass.cl_settings.data_CH1[17] + uarttransferclass.l1OffsetF;
                uarttransferclass.cl_settings.data_CH2[15] = uarttransferclass.cl_settings.data_CH2[15] + uarttransferclass.d2OffsetF;
                uarttransferclass.cl_settings.data_CH2[16] = uarttransferclass.cl_settings.data_CH2[16] + uarttransferclass.s2OffsetF;
                uarttransferclass.cl_settings.data_CH2[17] = uarttransferclass.cl_settings.data_CH2[17] + uarttransferclass.l2OffsetF;

                uarttransferclass.cl_settings.data_CH1[18] = uarttransferclass.cl_settings.data_CH1[18] + uarttransferclass.d1OffsetG;
                uarttransferclass.cl_settings.data_CH1[19] = uarttransferclass.cl_settings.data_CH1[19] + uarttransferclass.s1OffsetG;
                uarttransferclass.cl_settings.data_CH1[20] = uarttransferclass.cl_settings.data_CH1[20] + uarttransferclass.l1OffsetG;
                uarttransferclass.cl_settings.data_CH2[18] = uarttransferclass.cl_settings.data_CH2[18] + uarttransferclass.d2OffsetG;
                uarttransferclass.cl_settings.data_CH2[19] = uarttransferclass.cl_settings.data_CH2[19] + uarttransferclass.s2OffsetG;
                uarttransferclass.cl_settings.data_CH2[20] = uarttransferclass.cl_settings.data_CH2[20] + uarttransferclass.l2OffsetG;

                uarttransferclass.cl_settings.data_CH1[21] = uarttransferclass.cl_settings.data_CH1[21] + uarttransferclass.d1OffsetH;
                uarttransferclass.cl_settings.data_CH1[22] = uarttransferclass.cl_settings.data_CH1[22] + uarttransferclass.s1OffsetH;
                uarttransferclass.cl_settings.data_CH1[23] = uarttransferclass.cl_settings.data_CH1[23] + uarttransferclass.l1OffsetH;
                uarttransferclass.cl_settings.data_CH2[21] = uarttransferclass.cl_settings.data_CH2[21] + uarttransferclass.d2OffsetH;
                uarttransferclass.cl_settings.data_CH2[22] = uarttransferclass.cl_settings.data_CH2[22] + uarttransferclass.s2OffsetH;
                uarttransferclass.cl_settings.data_CH2[23] = uarttransferclass.cl_settings.data_CH2[23] + uarttransferclass.l2OffsetH;

                uarttransferclass.cl_settings.data_CH1[24] = uarttransferclass.cl_settings.data_CH1[24] + uarttransferclass.d1OffsetI;
                uarttransferclass.cl_settings.data_CH1[25] = uarttransferclass.cl_settings.data_CH1[25] + uarttransferclass.s1OffsetI;
                uarttransferclass.cl_settings.data_CH1[26] = uarttransferclass.cl_settings.data_CH1[26] + uarttransferclass.l1OffsetI;
                uarttransferclass.cl_settings.data_CH2[24] = uarttransferclass.cl_settings.data_CH2[24] + uarttransferclass.d2OffsetI;
                uarttransferclass.cl_settings.data_CH2[25] = uarttransferclass.cl_settings.data_CH2[25] + uarttransferclass.s2OffsetI;
                uarttransferclass.cl_settings.data_CH2[26] = uarttransferclass.cl_settings.data_CH2[26] + uarttransferclass.l2OffsetI;

                uarttransferclass.cl_settings.data_CH1[27] = uarttransferclass.cl_settings.data_CH1[27] + uarttransferclass.d1OffsetJ;
                uarttransferclass.cl_settings.data_CH1[28] = uarttransferclass.cl_settings.data_CH1[28] + uarttransferclass.s1OffsetJ;
                uarttransferclass.cl_settings.data_CH1[29] = uarttransferclass.cl_settings.data_CH1[29] + uarttransferclass.l1OffsetJ;
                uarttransferclass.cl_settings.data_CH2[27] = uarttransferclass.cl_settings.data_CH2[27] + uarttransferclass.d2OffsetJ;
                uarttransferclass.cl_settings.data_CH2[28] = uarttransferclass.cl_settings.data_CH2[28] + uarttransferclass.s2OffsetJ;
                uarttransferclass.cl_settings.data_CH2[29] = uarttransferclass.cl_settings.data_CH2[29] + uarttransferclass.l2OffsetJ;

                uarttransferclass.cl_settings.data_CH1[30] = uarttransferclass.cl_settings.data_CH1[30] + uarttransferclass.d1OffsetK;
                uarttransferclass.cl_settings.data_CH1[31] = uarttransferclass.cl_settings.data_CH1[31] + uarttransferclass.s1OffsetK;
                uarttransferclass.cl_settings.data_CH1[32] = uarttransferclass.cl_settings.data_CH1[32] + uarttransferclass.l1OffsetK;
                uarttransferclass.cl_settings.data_CH2[30] = uarttransferclass.cl_settings.data_CH2[30] + uarttransferclass.d2OffsetK;
                uarttransferclass.cl_settings.data_CH2[31] = uarttransferclass.cl_settings.data_CH2[31] + uarttransferclass.s2OffsetK;
                uarttransferclass.cl_settings.data_CH2[32] = uarttransferclass.cl_settings.data_CH2[32] + uarttransferclass.l2OffsetK;

                // Slot L is the last, at indices 33 to 35.
                uarttransferclass.cl_settings.data_CH1[33] = uarttransferclass.cl_settings.data_CH1[33] + uarttransferclass.d1OffsetL;
                uarttransferclass.cl_settings.data_CH1[34] = uarttransferclass.cl_settings.data_CH1[34] + uarttransferclass.s1OffsetL;
                uarttransferclass.cl_settings.data_CH1[35] = uarttransferclass.cl_settings.data_CH1[35] + uarttransferclass.l1OffsetL;
                uarttransferclass.cl_settings.data_CH2[33] = uarttransferclass.cl_settings.data_CH2[33] + uarttransferclass.d2OffsetL;
                uarttransferclass.cl_settings.data_CH2[34] = uarttransferclass.cl_settings.data_CH2[34] + uarttransferclass.s2OffsetL;
                uarttransferclass.cl_settings.data_CH2[35] = uarttransferclass.cl_settings.data_CH2[35] + uarttransferclass.l2OffsetL;
            }
            catch (Exception be)
            {
                Console.WriteLine("Exception in ApplyStatsOffset API = " + be);
            }
        }
        /// <summary>
        /// Resets datatoexport and writes a tab-separated header row: Time, then one column per
        /// checked channel 1 box, first for the slot shown in cmb_getSlot_A and then for
        /// cmb_getSlot_B, each ending in a tab. Example: with the A combo showing X and only its
        /// dark and lit boxes checked, the header is Time, X D1 and X L1, each followed by a tab,
        /// then a newline.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuExportToClipboard()
        {
            System.Console.WriteLine("Export to clipboard");
            // exporttoclipboard is set only while playing and not paused; the header is built
            // either way.
            if (m_driverclass.is_spo2_playclicked && !m_Pause)
                exporttoclipboard = true;
            // The empty assignment discards earlier export text so the header starts the buffer.
            datatoexport = "";
            datatoexport += "Time\t";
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
            // The row ends with Environment.NewLine, so the separator follows the platform's
            // convention.
            datatoexport += Environment.NewLine;
        }

        /// <summary>
        /// Uses the same header logic for the double-slot graph, except when OprSelect is on. Then
        /// it sets export_Clip_Opr and writes a fixed Time column and an A Operation B column
        /// instead of per-checkbox columns. In the other branch it sets exporttoclipboard without
        /// looking at the play or pause state.
        /// </summary>
        private void zedGraph_double_slot_ContextMenuExportToClipboard()
        {
            System.Console.WriteLine("Export to clipboard");
            datatoexport = "";
            if (OprSelect)
            {
                export_Clip_Opr = true;
                datatoexport += "Time\t " + "A" + " Operation " + "B" + "\t";
                datatoexport += Environment.NewLine;
            }
            else
            {
                exporttoclipboard = true;
                datatoexport += "Time\t";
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
                datatoexport += Environment.NewLine;
            }
        }
        /// <summary>
        /// Filters with zero phase. The input is extended by 24 reflected samples at each end, run
        /// forward through filter, reversed, run through again and reversed back. The middle
        /// x_in.Length samples are then copied to y_out, and the two passes cancel each other's
        /// phase shift. The reflection reads x_in[24] and x_in[Length-25], so x_in needs at least
        /// 25 samples, and y_out needs room for x_in.Length values.
        /// </summary>
        private void filtfilt(double[] x_in, double[] y_out)
        {
            double d3;
            double d4;
            int k;
            int j;

            double[] x_in2 = new double[x_in.Length + 48];
            double[] s1 = new double[9];
            double[] z1 = new double[9];
            double[] zi = new double[8];
            // base.UpdateIIRCoeff is called only when either entry of NormFreq differs from the
            // last recorded pair, which is then stored, so unchanged settings skip the call.
            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                base.UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }
            double[] s64 = new double[x_in.Length + 48];
            double[] s63 = new double[x_in.Length + 48];
            // Pads by odd reflection about the end values: each padded sample is twice the edge
            // value minus its mirror. This keeps value and slope continuous at the joins and
            // reduces start-up transients.
            d3 = 2.0 * x_in[0];
            d4 = 2.0 * x_in[x_in.Length - 1];
            // Example with 100 input samples: x_in2 has 148 entries, x_in2[0] = 2*x_in[0] -
            // x_in[24] and x_in2[23] = 2*x_in[0] - x_in[1], and x_in itself sits at 24 to 123.
            for (k = 0; k < 24; k++)
            {
                x_in2[k] = d3 - x_in[24 - k];
            }

            Array.Copy(x_in, 0, x_in2, 24, x_in.Length);
            // Tail padding for the same 100-sample case runs from x_in2[124] = 2*x_in[99] -
            // x_in[98] to x_in2[147] = 2*x_in[99] - x_in[75].
            for (k = 0; k < 24; k++)
            {
                x_in2[(k + 24) + x_in.Length] = d4 - x_in[(x_in.Length - 2) - k];
            }

            // dv2 is passed to filter as the numerator b and dv3 as the denominator a, with 9
            // coefficients each.
            for (j = 0; j < 9; j++)
            {
                s1[j] = dv2[j];
                z1[j] = dv3[j];
            }
            // The initial state is b_a scaled by the first padded sample, so the starting state
            // scales with the signal level at the start.
            for (j = 0; j < 8; j++)
            {
                zi[j] = b_a[j] * x_in2[0];
            }

            // filter reads from the copy s64 and writes its output into x_in2.
            Array.Copy(x_in2, 0, s64, 0, x_in.Length + 48);
            filter(s1, z1, s64, zi, x_in2);
            // Reversing lets the second pass run backward in time.
            flipud(x_in2);
            // The coefficients are copied again and zi is rebuilt from the new x_in2[0], which
            // after the reversal is the last output of the forward pass.
            for (j = 0; j < 9; j++)
            {
                s1[j] = dv2[j];
                z1[j] = dv3[j];
            }
            for (j = 0; j < 8; j++)
            {
                zi[j] = b_a[j] * x_in2[0];
            }

            Array.Copy(x_in2, 0, s63, 0, x_in.Length + 48);
            filter(s1, z1, s63, zi, x_in2);
            // The second reversal restores time order, and skipping the first 24 samples drops the
            // front padding.
            flipud(x_in2);
            Array.Copy(x_in2, 24, y_out, 0, x_in.Length);
        }

        /// <summary>
        /// Performs the same steps as filtfilt with the same coefficient arrays and the same
        /// PrevNormFreq check, so a coefficient update made by either method also holds for the
        /// other.
        /// </summary>
        private void filtfilt_B(double[] x_in, double[] y_out)
        {
            double d3;
            double d4;
            int k;
            int j;

            double[] x_in2 = new double[x_in.Length + 48];
            double[] s1 = new double[9];
            double[] z1 = new double[9];
            double[] zi = new double[8];
            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                base.UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }
            double[] s64 = new double[x_in.Length + 48];
            double[] s63 = new double[x_in.Length + 48];
            d3 = 2.0 * x_in[0];
            d4 = 2.0 * x_in[x_in.Length - 1];
            for (k = 0; k < 24; k++)
            {
                x_in2[k] = d3 - x_in[24 - k];
            }

            Array.Copy(x_in, 0, x_in2, 24, x_in.Length);
            for (k = 0; k < 24; k++)
            {
                x_in2[(k + 24) + x_in.Length] = d4 - x_in[(x_in.Length - 2) - k];
            }

            for (j = 0; j < 9; j++)
            {
                s1[j] = dv2[j];
                z1[j] = dv3[j];
            }
            for (j = 0; j < 8; j++)
            {
                zi[j] = b_a[j] * x_in2[0];
            }

            Array.Copy(x_in2, 0, s64, 0, x_in.Length + 48);
            filter(s1, z1, s64, zi, x_in2);
            flipud(x_in2);
            for (j = 0; j < 9; j++)
            {
                s1[j] = dv2[j];
                z1[j] = dv3[j];
            }
            for (j = 0; j < 8; j++)
            {
                zi[j] = b_a[j] * x_in2[0];
            }

            Array.Copy(x_in2, 0, s63, 0, x_in.Length + 48);
            filter(s1, z1, s63, zi, x_in2);
            flipud(x_in2);
            Array.Copy(x_in2, 24, y_out, 0, x_in.Length);
        }

        /// <summary>
        /// Transposed direct-form IIR filter of order 8 over y.Length samples. b_x holds the delay
        /// state: each step shifts it left, clears the last entry, adds x[j]*b[k] to every entry,
        /// then subtracts b_x[0]*a[k+1] from entries 1 to 8, and b_x[0] is the output. a[0] is
        /// never divided out, so the output follows the usual difference equation only when a[0] is
        /// 1. Example with b = [1, 0, ...], a = [1, -0.5, 0, ...], zero zi and x = [2, 0]: y[0] =
        /// 2, the state becomes 1, and y[1] = 1.
        /// </summary>
        private void filter(double[] b, double[] a, double[] x, double[] zi, double[] y)
        {
            double d5;
            int k;

            double[] b_x = new double[9];
            d5 = a[0];
            // zi goes into entries 1 to 8 so that the first shift moves it into entries 0 to 7
            // before the first sample is added.
            Array.Copy(zi, 0, b_x, 1, 8);
            // x must have at least y.Length entries.
            for (int j = 0; j < y.Length; j++)
            {
                for (k = 0; k < 8; k++)
                {
                    b_x[k] = b_x[k + 1];
                }
                b_x[8] = 0.0;
                for (k = 0; k < 9; k++)
                {
                    b_x[k] = b_x[k] + (x[j] * b[k]);
                }
                for (k = 0; k < 8; k++)
                {
                    b_x[k + 1] = b_x[k + 1] - (b_x[0] * a[k + 1]);
                }
                y[j] = b_x[0];
            }
        }

        /// <summary>
        /// Reverses x in place by swapping pairs from the ends toward the middle. For odd lengths
        /// the centre element stays put, and empty or one-element arrays are unchanged.
        /// </summary>
        private void flipud(double[] x)
        {
            double temp;

            for (int j = 0; j < x.Length / 2; j++)
            {
                temp = x[j];
                x[j] = x[x.Length - 1 - j];
                x[x.Length - 1 - j] = temp;
            }
        }
    }
}

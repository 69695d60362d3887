/*
 * Builds the UDP packets that stream the SPO2 view's samples. The slot-reading helpers copy one
 * slot's six stream values, or its impulse value, from a received DataPacketClass into a
 * CoolidgeDataPacket. The two transfer methods turn the selected values into a byte packet and
 * hand it to m_udp. concatData lays out each packet as a per-slot bitmask array, one view-info
 * byte, two unit-info bytes, the samples as 8-byte doubles, and, only when an interrupt was
 * raised, seven interrupt doubles plus one leads-on byte. UDPtransfer serves the two-stream time
 * view keyed by the UART stream slot numbers, while UDPtransferMultiSlot walks all NO_OF_SLOTS
 * slots and stamps the packet with the fastest slot's timestamp; both rebuild the shared slot1
 * list on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Analog.Generic;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State;
using bitmapeditor;
using MetroFramework.Controls;
namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region METHODS TO GET SLOT DATA                                     //**********  GET TIMEVIEW DATA *************//

        /// <summary>
        /// Fills the stream-1 fields of CLsample for one slot. When GetI_X is positive it reads
        /// only the impulse value; otherwise it reads the six consecutive stream values and the
        /// slot's timestamp. Returns false when the packet needed for the chosen branch is null,
        /// leaving CLsample unchanged.
        /// </summary>
        private bool GetSlotA_TimeView(ref Analog.Generic.CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I, int GetI_X, M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX)
        {
            bool retval = true;
            int SPSlotIndx = 0;
            try
            {
                // The driver's sample index marks where this slot's six values start in
                // ADPDCL_DATA, so both branches below are positioned from it.
                SPSlotIndx = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                    {
                        // Integer division by 6 maps the six-value stream position to one impulse
                        // entry per slot; for example indices 12 through 17 all map to impulse
                        // entry 2.
                        CLsample.Impulse1 = datapacket_I.ADPDCL_DATA_I[SPSlotIndx / 6];
                    }
                    else
                    {
                        // A null impulse packet fails only this branch; the dispatching caller
                        // passes the false result up.
                        retval = false;
                    }
                }
                else
                {
                    if (datapacket_CL != null)
                    {
                        // The post-increments read the values in the fixed order D1, S1, L1, D2,
                        // S2, L2, so an index of 12 reads entries 12 to 17; reordering these lines
                        // changes which field each value lands in.
                        CLsample.strm1_D1 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm1_S1 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm1_L1 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm1_D2 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm1_S2 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm1_L2 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        // The timestamp array is indexed by the slot enum value minus one, so an
                        // enum value of 1 reads entry 0.
                        CLsample.Data_timestamp = datapacket_CL.CoolidgeTimestamp[(int)SLOTX - 1];
                    }
                    else
                    {
                        retval = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception such as an index past the end of a packet array is only logged;
                // retval keeps its value, and fields set before the failure stay in CLsample.
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Mirror of GetSlotA_TimeView that writes the second stream's fields (Impulse2 and
        /// strm2_*), so one CoolidgeDataPacket can hold two slots. Both helpers write the shared
        /// Data_timestamp, so the later call's timestamp is the one kept.
        /// </summary>
        private bool GetSlotB_TimeView(ref Analog.Generic.CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I, int GetI_X, M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX)
        {
            bool retval = true;
            int SPSlotIndx = 0;
            try
            {
                SPSlotIndx = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                    {
                        CLsample.Impulse2 = datapacket_I.ADPDCL_DATA_I[SPSlotIndx / 6];
                    }
                    else
                    {
                        retval = false;
                    }
                }
                else
                {

                    if (datapacket_CL != null)
                    {
                        CLsample.strm2_D1 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm2_S1 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm2_L1 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm2_D2 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm2_S2 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.strm2_L2 = datapacket_CL.ADPDCL_DATA[SPSlotIndx++];
                        CLsample.Data_timestamp = datapacket_CL.CoolidgeTimestamp[(int)SLOTX - 1];
                    }
                    else
                    {
                        retval = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Maps a slot name from "SLOT_A" to "SLOT_L" to the matching impulse flag and slot enum,
        /// then fills the stream-1 fields through GetSlotA_TimeView. An unknown name matches no
        /// case and returns true with CL_datasamples untouched; false only comes from the helper's
        /// null-packet check.
        /// </summary>
        private bool GetCoolidgeParameters_SlotA(string SlotName, ref Analog.Generic.CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            try
            {
                switch (SlotName)
                {
                    case "SLOT_A":
                        // The GetI_ flag is read from the command serializer at call time, so the
                        // impulse-or-stream choice follows its current setting for that slot.
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_A, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_B":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_B, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_C":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_C, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_D":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_D, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_E":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_E, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_F":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_F, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_G":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_G, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_H":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_H, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_I":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_I, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_J":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_J, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_K":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_K, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_L":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_L, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L))
                        {
                            return false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions here, for example from reading the serializer, are logged and the
                // method falls through to its final return.
                Console.WriteLine("Exception in GetCoolidgeParameters_SlotA API = " + ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Same slot-name dispatch as GetCoolidgeParameters_SlotA, but routed to GetSlotB_TimeView
        /// so the values land in the stream-2 fields.
        /// </summary>
        private bool GetCoolidgeParameters_SlotB(string SlotName, ref Analog.Generic.CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            try
            {
                switch (SlotName)
                {
                    case "SLOT_A":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_A, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_B":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_B, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_C":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_C, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_D":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_D, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_E":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_E, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_F":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_F, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_G":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_G, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_H":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_H, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_I":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_I, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_J":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_J, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_K":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_K, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K))
                        {
                            return false;
                        }
                        break;
                    case "SLOT_L":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_L, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L))
                        {
                            return false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeParameters_SlotA API = " + ex.ToString());
            }
            return true;
        }
        #endregion
        
        #region METHODS   

        /// <summary>
        /// Sends one time-view packet built from up to two stream slots. Stream 1 comes from
        /// CoolidgeStream1_SlotNum and stream 2 from CoolidgeStream2_SlotNum, each a 1-based slot
        /// number where 0 means the stream has no slot. Only the channel-1 dark, signal and lit
        /// values whose check boxes are ticked are sent, in that order, stream 1 first.
        /// </summary>
        private void UDPtransfer(Generic.CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, PlotData plotData, TemplateViewClass.IntStatusData intrptStatus)
        {
            try
            {
                byte[] outputbyte = null;
                byte[] intdata = null;
                // slot1 is a field shared with UDPtransferMultiSlot and is replaced on every call,
                // so it only holds the current packet's values.
                slot1 = new List<double> { };
                // temp collects the interrupt fields as doubles before they are serialized.
                List<double> temp = new List<double>();
                int nUart_ch1_index = uarttransferclass.CoolidgeStream1_SlotNum;
                int nUart_ch2_index = uarttransferclass.CoolidgeStream2_SlotNum;
                // A timestamp of -1 marks a stream with no slot; the timestamp fallback near the
                // end relies on this marker.
                double timestamp_chA = nUart_ch1_index != 0 ? datapacket_CL.CoolidgeTimestamp[nUart_ch1_index - 1] : -1;
                double timestamp_chB = nUart_ch2_index != 0 ? datapacket_CL.CoolidgeTimestamp[nUart_ch2_index - 1] : -1;
                if (nUart_ch1_index != 0)
                {
                    if (plotData.isPlotA_CH1)
                    {
                        if (cb_ch1_strm1_dark1.Checked)
                        {
                            slot1.Add(CL_datasamples.strm1_D1);
                        }
                        if (cb_ch1_strm1_signal1.Checked)
                        {
                            slot1.Add(CL_datasamples.strm1_S1);
                        }
                        if (cb_ch1_strm1_lit1.Checked)
                        {
                            slot1.Add(CL_datasamples.strm1_L1);
                        }
                       
                    }

                }
                // When both streams point at the same slot, stream 2's values are skipped so the
                // same samples are not listed twice.
                if (nUart_ch1_index != nUart_ch2_index)
                {
                    if (nUart_ch2_index != 0)
                    {
                        if (plotData.isPlotB_CH1)
                        {
                            if (cb_ch1_strm2_dark1.Checked)
                            {
                                slot1.Add(CL_datasamples.strm2_D1);
                            }
                            if (cb_ch1_strm2_signal1.Checked) 
                            { 
                                slot1.Add(CL_datasamples.strm2_S1);
                            }
                            if (cb_ch1_strm2_lit1.Checked)
                            {
                                slot1.Add(CL_datasamples.strm2_L1);
                            }
                            
                        }
                    }
                }
                // Nothing selected means no packet at all rather than an empty one.
                if (slot1.Count == 0)
                {
                    return;
                }

                // One mask byte per slot; the stream's slot number minus one picks the byte, and
                // bits 0, 2 and 4 mark dark, signal and lit, with bit 6 set whenever that stream's
                // plot is shown. For example stream 1 on slot 3 with only signal checked sets byte
                // 2 to 0x44.
                byte[] enabledSlot = new byte[NO_OF_SLOTS];
                if (nUart_ch1_index != 0)
                {
                    if (plotData.isPlotA_CH1)
                    {
                        if (cb_ch1_strm1_dark1.Checked)
                        {
                            Set(ref enabledSlot, 0, nUart_ch1_index - 1);
                        }
                        if (cb_ch1_strm1_signal1.Checked)
                        {
                            Set(ref enabledSlot, 2, nUart_ch1_index - 1);
                        }
                        if (cb_ch1_strm1_lit1.Checked)
                        {
                            Set(ref enabledSlot, 4, nUart_ch1_index - 1);
                        }
                    }
                    if (plotData.isPlotA_CH1)
                    {
                        Set(ref enabledSlot, 6, nUart_ch1_index - 1);
                    }
                }
                // This block does not check that the two slot numbers differ, so with a shared
                // slot both streams' bits are ORed into the same byte.
                if (nUart_ch2_index != 0)
                {
                    if (plotData.isPlotB_CH1)
                    {
                        if (cb_ch1_strm2_dark1.Checked)
                        {
                            Set(ref enabledSlot, 0, nUart_ch2_index - 1);
                        }
                        if (cb_ch1_strm2_signal1.Checked)
                        {
                            Set(ref enabledSlot, 2, nUart_ch2_index - 1);
                        }
                        if (cb_ch1_strm2_lit1.Checked)
                        {
                            Set(ref enabledSlot, 4, nUart_ch2_index - 1);
                        }

                  
                    }
                    if (plotData.isPlotB_CH1)
                    {
                        Set(ref enabledSlot, 6, nUart_ch2_index - 1);
                    }
                }
                // Both header sections are read from the current UI and settings state at send
                // time.
                byte[] viewInfoData = viewInfo(intrptStatus.isInterruptRaised);
                byte[] unitInfoData = unitInfo();
                int size = 0;
                // Each double takes 8 bytes, so three values give a 24-byte data block.
                size = slot1.Count() * 8;


                outputbyte = new byte[size];
                for (int ch = 0; ch < slot1.Count; ch++)
                {
                    // BitConverter writes the double in the machine's byte order, which the
                    // receiving side must read the same way.
                    Array.Copy(BitConverter.GetBytes(slot1[ch]), 0, outputbyte, ch * 8, 8);


                }
                // The leads-on byte is always allocated, but concatData only appends it when
                // interrupt data is present.
                byte[] interruptStatus = new byte[1];
                if (intrptStatus.isInterruptRaised)
                {
                    // Interrupt fields are packed as seven doubles in the order timestamp, seq,
                    // data, lv0, lv1, ts1, ts2, giving 56 bytes; the multi-slot method packs them
                    // in another order, and bit 0 of the view-info byte marks multi-slot packets.
                    temp.Add(intrptStatus.intStatus_timestamp);
                    temp.Add(intrptStatus.intStatus_seq);
                    temp.Add(intrptStatus.intStatus_data);
                    temp.Add(intrptStatus.intStatus_lv0);
                    temp.Add(intrptStatus.intStatus_lv1);
                    temp.Add(intrptStatus.intStatus_ts1);
                    temp.Add(intrptStatus.intStatus_ts2);
                    if (intrptStatus.isLeadsONdetected)
                    {
                        // Bit 0 of the single status byte flags leads-on.
                        Set(ref interruptStatus, 0, 0);
                    }

                    int tempSize = 0;
                    tempSize = temp.Count() * 8;


                    intdata = new byte[tempSize];
                    for (int nC = 0; nC < temp.Count(); nC++)
                    {
                        Array.Copy(BitConverter.GetBytes(temp[nC]), 0, intdata, nC * 8, 8);
                    }


                }
                // Without an interrupt intdata stays null, so the packet ends after the sample
                // data.
                byte[] dataBuffer = concatData(enabledSlot, viewInfoData, unitInfoData, outputbyte, intdata, interruptStatus);
                double timestamp = 0;
                // higherdataSlot chooses which stream's timestamp stamps the packet, and when that
                // stream has no slot (-1) the other stream's is used. For example with stream 1
                // unset and stream 2 on slot 3, both branches end with CoolidgeTimestamp[2].
                if (higherdataSlot == 1)
                {
                    timestamp = timestamp_chA;
                    if (timestamp == -1)
                        timestamp = timestamp_chB;
                }
                else
                {
                    timestamp = timestamp_chB;
                    if (timestamp == -1)
                        timestamp = timestamp_chA;
                }
                if (slot1.Count() != 0)
                {
                    // With no UDP connection the packet is built but dropped.
                    if (m_udp != null)
                    {
                        m_udp.SendPacketThroughUDP(dataBuffer, timestamp, UDPTransferClass.DataFormat.REGULAR, UDPTransferClass.ViewHeader.VIEW_HEADER);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures while building the packet, such as a null datapacket_CL or a slot
                // number past the timestamp array, are logged and the packet is not sent.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Sends one multi-slot packet covering every slot that is active and not in low-power
        /// mode. slot_List and Multi_plotData hold six entries per slot (three channel-1 then three
        /// channel-2 items), while CL_data_CH1 and CL_data_CH2 hold three values per slot; for slot
        /// index 2 that is check boxes 12 to 17 and data entries 6 to 8. This method has no
        /// try/catch, so exceptions reach the caller.
        /// </summary>
        private void UDPtransferMultiSlot(double[] CL_data_CH1, double[] CL_data_CH2, DataPacketClass datapacket_CL, bool[] Multi_plotData, IntStatusData intrptStatus)
        {
            byte[] outputbyte = null;
            byte[] intdata = null;
            List<string> eventNames = new List<string>();
            slot1 = new List<double> { };
            List<double> temp = new List<double>();

            byte[] enabledSlot;
            // Values are appended by slot index, then channel-1 items, then channel-2 items, and
            // the mask below uses the same slot and item positions.
            for (int nC = 0; nC < NO_OF_SLOTS; nC++)
            {
                // AllNegative only records whether this slot's sample-rate string has already been
                // added, so each slot adds at most one entry to eventNames.
                bool AllNegative = false;
                if (uarttransferclass.cl_settings.active_slot[nC] && !uarttransferclass.cl_settings.low_power[nC])
                {
                    // A check box counts as selected in any state other than Unchecked, and the
                    // matching plot flag must also be set.
                    if ((slot_List[nC * 6].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 0]))
                    {
                        AllNegative = true;
                        // Only channel-1 items add the slot's rate; a slot with only channel-2
                        // items selected adds none.
                        eventNames.Add(highlevelwindow.SampleRates_AtoL[nC]);
                        slot1.Add(CL_data_CH1[nC + nC + nC]);

                    }
                    if ((slot_List[nC * 6 + 1].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 1]))
                    {
                        if (!AllNegative)
                        {
                            AllNegative = true;
                            eventNames.Add(highlevelwindow.SampleRates_AtoL[nC]);
                        }

                        slot1.Add(CL_data_CH1[nC + nC + nC + 1]);
                    }
                    if ((slot_List[nC * 6 + 2].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 2]))
                    {
                        if (!AllNegative)
                        {
                            AllNegative = true;
                            eventNames.Add(highlevelwindow.SampleRates_AtoL[nC]);
                        }

                        slot1.Add(CL_data_CH1[nC + nC + nC + 2]);
                    }
                    // Channel-2 values are read only for slots whose channel_num is 3.
                    if (uarttransferclass.cl_settings.channel_num[nC] == 3)
                    {
                        if ((slot_List[nC * 6 + 3].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 3]))
                        {
                            slot1.Add(CL_data_CH2[nC + nC + nC]);
                        }
                        if ((slot_List[nC * 6 + 4].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 4]))
                        {

                            slot1.Add(CL_data_CH2[nC + nC + nC + 1]);
                        }
                        if ((slot_List[nC * 6 + 5].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 5]))
                        {

                            slot1.Add(CL_data_CH2[nC + nC + nC + 2]);
                        }
                    }
                }
            }
            // Nothing selected means no packet is sent.
            if (slot1.Count == 0)
            {
                return;
            }
            // Mask bits per slot byte are 0, 2 and 4 for channel-1 items, 1, 3 and 5 for channel-2
            // items, 6 when the slot's second plot flag is set and 7 when the fourth is set on a
            // channel_num 3 slot. For example slot 0 with only channel-1 dark selected sets byte 0
            // to 0x01.
            enabledSlot = new byte[NO_OF_SLOTS];
            for (int nC = 0; nC < NO_OF_SLOTS; nC++)
            {
                if (uarttransferclass.cl_settings.active_slot[nC] && !uarttransferclass.cl_settings.low_power[nC])
                {

                    if (slot_List[nC * 6].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 0])
                    {
                        Set(ref enabledSlot, 0, nC);
                    }
                    if (slot_List[nC * 6 + 1].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 1])
                    {
                        Set(ref enabledSlot, 2, nC);

                    }
                    if (slot_List[nC * 6 + 2].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 2])
                    {
                        Set(ref enabledSlot, 4, nC);
                    }
                    if (slot_List[nC * 6 + 3].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 3] && uarttransferclass.cl_settings.channel_num[nC] == 3)
                    {
                        Set(ref enabledSlot, 1, nC);
                    }
                    if (slot_List[nC * 6 + 4].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 4] && uarttransferclass.cl_settings.channel_num[nC] == 3)
                    {
                        Set(ref enabledSlot, 3, nC);

                    }
                    if (slot_List[nC * 6 + 5].CheckboxState != CheckboxState.Unchecked && Multi_plotData[nC * 6 + 5] && uarttransferclass.cl_settings.channel_num[nC] == 3)
                    {
                        Set(ref enabledSlot, 5, nC);

                    }
                    // Bit 6 depends only on Multi_plotData, not on a check box, so it can be set
                    // for a slot whose second value is not sent.
                    if (Multi_plotData[nC * 6 + 1])
                    {
                        Set(ref enabledSlot, 6, nC);
                    }
                    if (uarttransferclass.cl_settings.channel_num[nC] == 3)
                    {
                        if (Multi_plotData[nC * 6 + 3])
                        {
                            Set(ref enabledSlot, 7, nC);
                        }
                    }
                }
            }
            byte[] viewInfoData = viewInfo(intrptStatus.isInterruptRaised);
            byte[] unitInfoData = unitInfo();
            int size = 0;
            size = slot1.Count() * 8;


            outputbyte = new byte[size];
            for (int ch = 0; ch < slot1.Count(); ch++)
            {
                Array.Copy(BitConverter.GetBytes(slot1[ch]), 0, outputbyte, ch * 8, 8);
            }
            byte[] interruptStatus = new byte[1];
            if (intrptStatus.isInterruptRaised)
            {
                // Same seven interrupt doubles as the time view, packed in the order data, lv0,
                // lv1, seq, timestamp, ts1, ts2.
                temp.Add(intrptStatus.intStatus_data);
                temp.Add(intrptStatus.intStatus_lv0);
                temp.Add(intrptStatus.intStatus_lv1);
                temp.Add(intrptStatus.intStatus_seq);
                temp.Add(intrptStatus.intStatus_timestamp);
                temp.Add(intrptStatus.intStatus_ts1);
                temp.Add(intrptStatus.intStatus_ts2);

                if (intrptStatus.isLeadsONdetected)
                {
                    Set(ref interruptStatus, 0, 0);
                }

                int tempSize = 0;
                tempSize = temp.Count() * 8;


                intdata = new byte[tempSize];
                for (int cC = 0; cC < temp.Count(); cC++)
                {
                    Array.Copy(BitConverter.GetBytes(temp[cC]), 0, intdata, cC * 8, 8);
                }
            }
            byte[] dataBuffer = concatData(enabledSlot, viewInfoData, unitInfoData, outputbyte, intdata, interruptStatus);
            // The packet is stamped with the timestamp of the fastest selected slot. When
            // eventNames is empty, because only channel-2 items are selected, highrate stays 0 and
            // the index is that of a "0.00" rate entry, or 0 if there is none.
            int index = Calculate_HighDataRate(eventNames);
            // The SampleRates_AtoL index is used directly as the timestamp index, so both arrays
            // must share slot order.
            double timestamp = datapacket_CL.CoolidgeTimestamp[index];
            if (slot1.Count() != 0)
            {
                if (m_udp != null)
                {
                    m_udp.SendPacketThroughUDP(dataBuffer, timestamp, UDPTransferClass.DataFormat.REGULAR, UDPTransferClass.ViewHeader.VIEW_HEADER);
                }
            }
        }

        /// <summary>
        /// Returns the SampleRates_AtoL index of the highest rate in samplerates. On a parse
        /// failure, or when the rate is not found, it returns 0.
        /// </summary>
        public int Calculate_HighDataRate(List<string> samplerates)
        {
            int index = 0;
            try
            {
                string[] eventsnamesarr = samplerates.ToArray();
                // double.Parse uses the current culture, so a rate written with another decimal
                // separator throws and ends in the catch with index 0.
                double[] array = Array.ConvertAll(eventsnamesarr, new Converter<string, double>(double.Parse));
                // After sorting and reversing, array[0] already holds the largest rate; the loop
                // below finds the same maximum, and an empty list leaves highrate at 0.
                Array.Sort(array);
                Array.Reverse(array);
                double highrate = 0;
                // Example: rates "25.00" and "100.00" give highrate 100, formatted as "100.00"
                // below; the lookup is an exact text match, so a table entry written "100" would
                // not match.
                for (int i = 0; i < array.Length; i++)
                {
                    if (highrate < array[i])
                        highrate = array[i];
                }

                // Array.IndexOf returns -1 when no entry matches, which is replaced by 0. When
                // several slots share the top rate, the lowest index wins.
                index = Array.IndexOf(highlevelwindow.SampleRates_AtoL, highrate.ToString("F2"));
                if (index < 0)
                    index = 0;
            }
            catch (Exception ex) 
            {
                Console.WriteLine("Exception in Calculate_HighDataRate API: " + ex.Message);
            }
            return index;
        }

        /// <summary>
        /// Sets bit pos of aByte[index]; for example pos 4 at index 1 ORs 0x10 into byte 1. A pos
        /// of 8 or more leaves the byte unchanged after the cast, and an index past the array
        /// throws.
        /// </summary>
        public static void Set(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] | (1 << pos));
        }
        /// <summary>
        /// Clears bit pos of aByte[index], the inverse of Set; for example pos 4 turns 0x14 into
        /// 0x04.
        /// </summary>
        public static void Clear(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] & ~(1 << pos));
        }

        /// <summary>
        /// Joins the packet sections in a fixed order: slot mask, view info, unit info, sample
        /// data, then interrupt data and the leads-on byte only when intrptData is not null, so
        /// leadONinfo must be non-null whenever intrptData is. For example a time-view packet with
        /// three samples and no interrupt is NO_OF_SLOTS + 1 + 2 + 24 bytes.
        /// </summary>
        public byte[] concatData(byte[] slotInfo, byte[] viewInfo, byte[] unitInfo, byte[] Data, byte[] intrptData, byte[] leadONinfo)
        {
            int slotInfoSize = 0;
            int interruptStatusSize = 0;
            // slotInfoSize holds the interrupt data length here; both extra lengths stay 0 without
            // interrupt data.
            if (intrptData != null)
            {
                slotInfoSize = intrptData.Length;
                interruptStatusSize = leadONinfo.Length;
            }

            // This zero-filled array is only returned if writing the stream fails, and on success
            // it is replaced by the stream's contents. The lengths are read before the try, so a
            // null section throws to the caller.
            byte[] stream = new byte[slotInfo.Length + viewInfo.Length + unitInfo.Length + Data.Length + +slotInfoSize + +interruptStatusSize];

            try
            {
                using (MemoryStream m = new MemoryStream())
                {
                    m.Write(slotInfo, 0, slotInfo.Length);
                    m.Write(viewInfo, 0, viewInfo.Length);
                    m.Write(unitInfo, 0, unitInfo.Length);
                    m.Write(Data, 0, Data.Length);
                    if (intrptData != null)
                    {
                        m.Write(intrptData, 0, intrptData.Length);
                        m.Write(leadONinfo, 0, leadONinfo.Length);
                    }
                    stream = m.ToArray();

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(" Error in concat byte array = " + e);
            }
            return stream;

        }

        /// <summary>
        /// Builds the one-byte view header: bit 0 marks the "MultiSlot View" tab and bit 4 a raised
        /// interrupt, so a multi-slot packet with an interrupt gives 0x11.
        /// </summary>
        public byte[] viewInfo(bool is_intrp_raised)
        {
            byte[] outbyte = new byte[1] { 0 };
            try
            {
                // The tab name is compared by exact, case-sensitive text.
                if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    Set(ref outbyte, 0, 0);

                }
                if (is_intrp_raised)
                {
                    Set(ref outbyte, 4, 0);
                }
                return outbyte;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ() = " + e);
            }
            return null;

        }

        /// <summary>
        /// Builds the two unit bytes, byte 0 for the first plotted stream or slot and byte 1 for
        /// the second. In each byte bit 0 is CTR, bit 1 PTR, both bits uV, bit 4 Q offset and bit 5
        /// stats offset; for example CTR on the first stream with Q offset gives byte 0 = 0x11.
        /// </summary>
        public byte[] unitInfo()
        {
            byte[] outbyte = new byte[2] { 0, 0 };
            try
            {
                // In the multi-slot view only byte 0 is used, driven by the _A flags and the
                // global offset settings.
                if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    if (CTRCalculation.isCTREnabled_A)
                    {
                        Set(ref outbyte, 0, 0);
                    }
                    if (CTRCalculation.isPTREnabled_A)
                    {
                        Set(ref outbyte, 1, 0);

                    }
                    if (UVCalculation.isuVEnabled_A)
                    {
                        Set(ref outbyte, 0, 0);
                        Set(ref outbyte, 1, 0);
                    }
                    if (uarttransferclass.isQOffsetEnabled)
                    {
                        Set(ref outbyte, 4, 0);
                    }
                    if (uarttransferclass.sboolstatsOffset)
                    {
                        Set(ref outbyte, 5, 0);
                    }


                }
                else
                {
                    // Unit flags for the first graph are only sent when that graph is not showing
                    // counts.
                    if (!(zedGraph_ADPD.IsUnitCount))
                    {
                        if (CTRCalculation.isCTREnabled_A)
                        {
                            Set(ref outbyte, 0, 0);
                        }
                        if (CTRCalculation.isPTREnabled_A)
                        {
                            Set(ref outbyte, 1, 0);

                        }
                        if (UVCalculation.isuVEnabled_A)
                        {
                            Set(ref outbyte, 0, 0);
                            Set(ref outbyte, 1, 0);
                        }
                    }
                    // The second byte is filled when the double-slot graph is not in counts, or
                    // when the main graph is not in counts while overlap or OprSelect is on.
                    if (!(zedGraph_double_slot.IsUnitCount) ||
                    (!(zedGraph_ADPD.IsUnitCount) && (is_overlap_enabled || OprSelect)))
                    {
                        if (CTRCalculation.isCTREnabled_B)
                        {
                            Set(ref outbyte, 0, 1);
                        }
                        if (CTRCalculation.isPTREnabled_B)
                        {
                            Set(ref outbyte, 1, 1);

                        }
                        if (UVCalculation.isuVEnabled_B)
                        {
                            Set(ref outbyte, 0, 1);
                            Set(ref outbyte, 1, 1);
                        }
                    }
                    if (zedGraph_ADPD.IsQoffset || zedGraph_double_slot.IsQoffset)
                    {
                        // Without overlap each graph's own Q offset setting picks its byte; with
                        // overlap both bytes are flagged. Either way the global Q offset setting
                        // must be enabled.
                        if (cmbOverlapOpr.Text == noOverLap)
                        {
                            if (uarttransferclass.isQOffsetEnabled)
                            {
                                if (zedGraph_ADPD.IsQoffset)
                                {
                                    Set(ref outbyte, 4, 0);
                                }
                                if (zedGraph_double_slot.IsQoffset)
                                {
                                    Set(ref outbyte, 4, 1);
                                }
                            }
                        }
                        else
                        {
                            if (uarttransferclass.isQOffsetEnabled)
                            {
                                Set(ref outbyte, 4, 0);
                                Set(ref outbyte, 4, 1);
                            }
                        }
                    }
                    // Stats offset follows the same per-graph rule without overlap, and with
                    // overlap sets both bytes whenever the global setting is on.
                    if (uarttransferclass.sboolstatsOffset)
                    {
                        if (cmbOverlapOpr.Text == noOverLap)
                        {
                            if (zedGraph_ADPD.IsStatsOffset)
                            {
                                Set(ref outbyte, 5, 0);
                            }
                            if (zedGraph_double_slot.IsStatsOffset)
                            {
                                Set(ref outbyte, 5, 1);
                            }
                        }
                        else
                        {

                            Set(ref outbyte, 5, 0);
                            Set(ref outbyte, 5, 1);

                        }
                    }
                }
                return outbyte;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;

        }
        #endregion




    }
}

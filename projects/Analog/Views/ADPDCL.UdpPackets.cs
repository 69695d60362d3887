/*
 * Turns decoded sample packets into per-slot stream values and sends the selected ones as byte
 * packets over UDP, and also sets graph axis titles and resizes the graphs.
 * GetCoolidgeParameters_SlotA and GetCoolidgeParameters_SlotB map a slot name to GetSlotA_TimeView
 * or GetSlotB_TimeView, which fill the stream-1 or stream-2 fields of a CoolidgeDataPacket.
 * UDPtransfer (two streams) or UDPtransferMultiSlot (every active slot) then gathers the checked
 * values into the shared slot1 list and builds a one-byte-per-slot PlotInfo mask with Set.
 * concatData joins that mask, the view and unit info, the values and optional interrupt data, and
 * m_udp sends the result with a chosen playback timestamp. Most methods catch exceptions and write
 * them to the console rather than passing them on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Analog.Generic;
using Analog.Views;
using System.IO;
using ZedGraph;
using MetroFramework.Forms;
using System.Security.Cryptography;
using System.Resources;
using System.ComponentModel.Composition;
using System.Net.NetworkInformation;
using COOLIDGE_SLOT = Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT;
using Analog.NetworkDataTransfer;
using System.Windows.Forms.DataVisualization.Charting;
using Console = System.Console;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
         /// <summary>
         /// Sets the X-axis titles of the three graph panes to seconds or samples, following each
         /// graph control's IsScaleSeconds flag. For the main pane, when the overlap selection is
         /// anything other than noOverLap, both the X and X2 axes get a slot-prefixed title and X2
         /// is shown, so each axis names the slot chosen in its combo box. Otherwise only the X
         /// title changes and X2 visibility is left as it was.
         /// </summary>
         private void changeXAxis_Title()
        {
            try
            {
                // Combo text such as "SLOT_C" becomes "Slot C" for display; text without "SLOT_"
                // passes through unchanged.
                string slotname = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
                string slotname_double_slot = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");
                if (zedGraph_ADPD.IsScaleSeconds)
                {
                    // Example: with the first combo showing "SLOT_B", the second showing "SLOT_E"
                    // and the seconds scale, the titles become "Slot B " + strSeconds and "Slot E
                    // " + strSeconds.
                    if (cmbOverlapOpr.Text != noOverLap)
                    {
                        DataXYPane.XAxis.Title.Text = slotname + " " + strSeconds;
                        DataXYPane.X2Axis.Title.Text = slotname_double_slot + " " + strSeconds;
                        DataXYPane.X2Axis.IsVisible = true;
                    }
                    else
                    {
                        DataXYPane.XAxis.Title.Text = strSeconds;
                    }
                   
                }
                else
                {
                    if (cmbOverlapOpr.Text != noOverLap)
                    {
                        DataXYPane.XAxis.Title.Text = slotname + " " + strSamples;
                        DataXYPane.X2Axis.Title.Text = slotname_double_slot + " " + strSamples;
                        DataXYPane.X2Axis.IsVisible = true;
                    }
                    else
                    {
                        DataXYPane.XAxis.Title.Text = strSamples;
                    }
                }

                // The double-slot and multislot panes always get a bare unit title without slot
                // names, each based on its own control's scale flag and independent of the main
                // pane.
                if (zedGraph_double_slot.IsScaleSeconds)
                {
                    DataXYPane_Double_Slot.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    DataXYPane_Double_Slot.XAxis.Title.Text = strSamples;
                }

                if (zedGraphControl1.IsScaleSeconds)
                {
                    Multislot_Pane.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    Multislot_Pane.XAxis.Title.Text = strSamples;
                }
            }
            catch( Exception ex )
            {
                // A failure is only written to the console; titles set before it keep their new
                // text.
                Console.WriteLine("Exception in changeXAxis_Title in ADPDCL" + ex);
            }
          
        }

        #region Constructor and Destructors
        /// <summary>
        /// Exposes the ADPDCL view package unique value.
        /// </summary>
        /// <value>The m_ views unique value.</value>
        public ViewType GetViewType
        {
            get
            {
                return ViewType.ADPD_CL;
            }
        }

        #endregion


        #region methods
        /// <summary>
        /// Re-lays out the graph controls each time the view's size changes.
        /// </summary>
        private void ADPDCL_SizeChanged(object sender, EventArgs e)
        {
            ResizeGraphControl();
        }


        /// <summary>
        /// Reads the first stream's data or impulse value of the given slot into the sample
        /// </summary>
        /// <returns>false when the needed data packet is missing</returns>
        private bool GetSlotA_TimeView(ref CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I,
    int GetI_X,COOLIDGE_SLOT SLOTX)
        {
            // Starts true, so the caller goes on unless the packet needed for the chosen mode is
            // null; an exception is logged and leaves the flag as it was.
            bool ret_data = true;
            int index = 0;
            try
            {
                // Six consecutive values are read from this driver-supplied offset, while the
                // impulse array uses offset / 6. Example: an offset of 12 reads ADPDCL_DATA
                // elements 12 to 17 or impulse element 2.
                index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                // A positive GetI_X value for the slot selects impulse mode, which reads only the
                // impulse packet; otherwise the six stream-1 values and the timestamp come from
                // the regular packet.
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                    {
                        // Only Impulse1 is written in impulse mode, so the stream values and
                        // timestamp keep whatever the sample already held.
                        CLsample.Impulse1 = datapacket_I.ADPDCL_DATA_I[index / 6];                        
                    }
                    else
                    {
                        ret_data = false;
                    }
                }
                else
                {
                    if (datapacket_CL != null)
                    {
                        // Post-increment walks six consecutive entries in the order D1, S1, L1,
                        // D2, S2, L2; with a starting offset of 6 these are elements 6 to 11.
                        CLsample.strm1_D1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_S1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_L1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_D2 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_S2 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm1_L2 = datapacket_CL.ADPDCL_DATA[index++];

                        // The enum value is used as a one-based position, so the timestamp comes
                        // from element (int)SLOTX - 1 of CoolidgeTimestamp.
                        CLsample.Data_timestamp = datapacket_CL.CoolidgeTimestamp[(int)SLOTX - 1];

                    }
                    else
                    {
                        ret_data = false;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }
            return ret_data;
        }

        /// <summary>
        /// Mirrors GetSlotA_TimeView, but writes the stream-2 fields and Impulse2, so one sample
        /// can carry two different slots, one per stream. The offset arithmetic, the null handling
        /// and the return flag work the same way.
        /// </summary>
        private bool GetSlotB_TimeView(ref CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I,
    int GetI_X, COOLIDGE_SLOT SLOTX)
        {
            bool ret_data = true;
            int index = 0;
            try
            {
                index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                    {
                        // In impulse mode only Impulse2 is written; the stream-2 values and the
                        // timestamp keep what the sample already held.
                        CLsample.Impulse2 = datapacket_I.ADPDCL_DATA_I[index / 6];
                    }
                    else
                    {
                        ret_data = false;
                    }
                }
                else
                {
                    if (datapacket_CL != null)
                    {
                        CLsample.strm2_D1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm2_S1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm2_L1 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm2_D2 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm2_S2 = datapacket_CL.ADPDCL_DATA[index++];
                        CLsample.strm2_L2 = datapacket_CL.ADPDCL_DATA[index++];

                        // Data_timestamp is shared with the stream-1 reader, so when both run on
                        // the same sample the value from the later call is kept.
                        CLsample.Data_timestamp = datapacket_CL.CoolidgeTimestamp[(int)SLOTX - 1];

                    }
                    else
                    {
                        ret_data = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }
            return ret_data;
        }


        /// <summary>
        /// Maps a slot name such as "SLOT_C" to the GetI_ flag and COOLIDGE_SLOT value of the same
        /// letter and fills the stream-1 fields through GetSlotA_TimeView. Returns false only when
        /// that reader reports a missing packet. A name that matches no case returns true with the
        /// sample unchanged, and an exception is logged and also yields true.
        /// </summary>
        private bool GetCoolidgeParameters_SlotA(string SlotName, ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            try
            {
                switch (SlotName)
                {
                    case "SLOT_A":
                        // Each case pairs the flag and the slot value of one letter; adding a slot
                        // needs a matching case here and in GetCoolidgeParameters_SlotB.
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_A,
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A))
                            return false;
                        break;

                    case "SLOT_B":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_B, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B))
                            return false;
                        break;

                    case "SLOT_C":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_C, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C))
                            return false;
                        break;

                    case "SLOT_D":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_D, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D))
                            return false;
                        break;

                    case "SLOT_E":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_E, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E))
                            return false;
                        break;

                    case "SLOT_F":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_F, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F))
                            return false;
                        break;

                    case "SLOT_G":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_G, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G))
                            return false;
                        break;

                    case "SLOT_H":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_H, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H))
                            return false;
                        break;

                    case "SLOT_I":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_I, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I))
                            return false;
                        break;

                    case "SLOT_J":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_J, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J))
                            return false;
                        break;

                    case "SLOT_K":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_K, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K))
                            return false;
                        break;

                    case "SLOT_L":
                        if (!GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_L, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L))
                            return false;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeParameters_SlotA API = " + ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Same slot-name dispatch as GetCoolidgeParameters_SlotA, but routed to GetSlotB_TimeView
        /// so that the stream-2 fields and Impulse2 are filled. Unknown names and exceptions
        /// likewise give true.
        /// </summary>
        private bool GetCoolidgeParameters_SlotB(string SlotName, ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            try
            {
                switch (SlotName)
                {
                    case "SLOT_A":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_A, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A))
                            return false;
                        break;

                    case "SLOT_B":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_B, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B))
                            return false;
                        break;

                    case "SLOT_C":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_C, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C))
                            return false;
                        break;

                    case "SLOT_D":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_D, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D))
                            return false;
                        break;

                    case "SLOT_E":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_E, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E))
                            return false;
                        break;

                    case "SLOT_F":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_F, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F))
                            return false;
                        break;

                    case "SLOT_G":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_G, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G))
                            return false;
                        break;

                    case "SLOT_H":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_H, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H))
                            return false;
                        break;

                    case "SLOT_I":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_I, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I))
                            return false;
                        break;

                    case "SLOT_J":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_J, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J))
                            return false;
                        break;

                    case "SLOT_K":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_K, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K))
                            return false;
                        break;

                    case "SLOT_L":
                        if (!GetSlotB_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, uarttransferclass.m2m2CommandSerializerInst.GetI_L, 
                            Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L))
                            return false;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeParameters_SlotA API = " + ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Builds and sends one packet for the two-stream view. Selected values from stream 1 and
        /// then stream 2 are gathered into slot1 in a fixed order, and PlotInfo records which
        /// values and channels went in. concatData joins the mask, view info, unit info, values and
        /// optional interrupt data, and the packet goes out through m_udp with one stream's
        /// timestamp. Nothing is sent when no value is selected.
        /// </summary>
        private void UDPtransfer(CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, PlotData plotData, IntStatusData intrptStatus)
        {
            try
            {
                byte[] bytes = null;
                byte[] sendBytes = null;
                // slot1 is a field, so it is replaced on each call and afterwards holds only this
                // packet's values.
                slot1 = new List<double>();
                List<double> lstdouble = new List<double>();

                // A stream slot number of zero means that stream has no slot. The numbers are
                // one-based, so slot 3 uses element 2 of CoolidgeTimestamp and of the settings
                // arrays.
                int slot_Data1Num = uarttransferclass.CoolidgeStream1_SlotNum;
                int slot_Data2Num = uarttransferclass.CoolidgeStream2_SlotNum;

                // -1 marks a stream without a slot and is tested later when the playback timestamp
                // is chosen.
                double streamData1_slotTimestamp = (slot_Data1Num != 0) ? datapacket_CL.CoolidgeTimestamp[slot_Data1Num - 1] : -1;
                double streamData2_slotTimestamp = (slot_Data2Num != 0) ? datapacket_CL.CoolidgeTimestamp[slot_Data2Num - 1] : -1;

                if (slot_Data1Num != 0)
                {
                    // Values are appended as dark, signal and lit for channel 1, then for channel
                    // 2, each only when its plot flag and its checkbox are both set. The mask
                    // block below uses the same conditions, so each dark, signal or lit bit
                    // matches one appended value.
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
                    // Channel 2 values are considered only when channel_num for this slot equals
                    // 3.
                    if (uarttransferclass.cl_settings.channel_num[slot_Data1Num - 1] == 3)
                    {
                        if (plotData.isPlotA_CH2)
                        {
                            if (cb_ch2_strm1_dark2.Checked)
                            {
                                slot1.Add(CL_datasamples.strm1_D2);
                            }
                            if (cb_ch2_strm1_signal2.Checked)
                            {
                                slot1.Add(CL_datasamples.strm1_S2);
                            }
                            if (cb_ch2_strm1_lit2.Checked)
                            {
                                slot1.Add(CL_datasamples.strm1_L2);
                            }

                        }
                    }
                }

                // When both streams name the same slot, stream 2 appends nothing, so that slot's
                // values are not added twice. The stream-2 mask block below still runs and sets
                // bits in the same byte.
                if (slot_Data1Num != slot_Data2Num)
                {
                    if (slot_Data2Num != 0)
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
                        if (uarttransferclass.cl_settings.channel_num[slot_Data2Num - 1] == 3)
                        {
                            if (plotData.isPlotB_CH2)
                            {
                                if (cb_ch2_strm2_dark2.Checked)
                                {
                                    slot1.Add(CL_datasamples.strm2_D2);
                                }
                                if (cb_ch2_strm2_signal2.Checked)
                                {
                                    slot1.Add(CL_datasamples.strm2_S2);
                                }
                                if (cb_ch2_strm2_lit2.Checked)
                                {
                                    slot1.Add(CL_datasamples.strm2_L2);
                                }

                            }
                        }
                    }
                }
                // An empty selection ends the call here, before any mask is built or any packet is
                // sent.
                if (slot1.Count == 0)
                {
                    return;
                }
                // Each slot owns one byte: bits 0, 2 and 4 for channel 1 dark, signal and lit,
                // bits 1, 3 and 5 for channel 2, bit 6 when channel 1 is plotted and bit 7 when
                // channel 2 is plotted. Example: stream 1 on slot 3 with channel 1 dark and lit
                // checked sets bits 0, 4 and 6 of PlotInfo[2], giving 1 + 16 + 64 = 81.
                byte[] PlotInfo = new byte[NO_OF_SLOTS];// one byte for each slot

                if (slot_Data1Num != 0)
                {
                    if (plotData.isPlotA_CH1)
                    {
                        if (cb_ch1_strm1_dark1.Checked)
                        {
                            Set(ref PlotInfo, 0, slot_Data1Num - 1);//bit0
                        }
                        if (cb_ch1_strm1_signal1.Checked)
                        {
                            Set(ref PlotInfo, 2, slot_Data1Num - 1);//bit2
                        }
                        if (cb_ch1_strm1_lit1.Checked)
                        {
                            Set(ref PlotInfo, 4, slot_Data1Num - 1);//bit4
                        }
                    }
                    if (uarttransferclass.cl_settings.channel_num[slot_Data1Num - 1] == 3)
                    {
                        if (plotData.isPlotA_CH2)
                        {
                            if (cb_ch2_strm1_dark2.Checked)
                            {
                                Set(ref PlotInfo, 1, slot_Data1Num - 1);//bit1
                            }
                            if (cb_ch2_strm1_signal2.Checked)
                            {
                                Set(ref PlotInfo, 3, slot_Data1Num - 1);//bit3
                            }
                            if (cb_ch2_strm1_lit2.Checked)
                            {
                                Set(ref PlotInfo, 5, slot_Data1Num - 1);//bit5
                            }
                        }
                    }
                    // Bit 6 depends only on the channel 1 plot flag, so it is set even when none
                    // of that channel's checkboxes is ticked.
                    if (plotData.isPlotA_CH1)
                    {
                        Set(ref PlotInfo, 6, slot_Data1Num - 1);// bit 6 for CH1
                    }
                    if (uarttransferclass.cl_settings.channel_num[slot_Data1Num - 1] == 3)
                    {
                        if (plotData.isPlotA_CH2)
                        {
                            Set(ref PlotInfo, 7, slot_Data1Num - 1);// bit 7 for CH2
                        }
                    }
                }

                if (slot_Data2Num != 0)
                {
                    if (plotData.isPlotB_CH1)
                    {
                        if (cb_ch1_strm2_dark1.Checked)
                        {
                            Set(ref PlotInfo, 0, slot_Data2Num - 1);//bit0
                        }
                        if (cb_ch1_strm2_signal1.Checked)
                        {
                            Set(ref PlotInfo, 2, slot_Data2Num - 1);//bit2
                        }
                        if (cb_ch1_strm2_lit1.Checked)
                        {
                            Set(ref PlotInfo, 4, slot_Data2Num - 1);//bit4
                        }
                    }
                    if (uarttransferclass.cl_settings.channel_num[slot_Data2Num - 1] == 3)
                    {
                        if (plotData.isPlotB_CH2)
                        {
                            if (cb_ch2_strm2_dark2.Checked)
                            {
                                Set(ref PlotInfo, 1, slot_Data2Num - 1);//bit1
                            }
                            if (cb_ch2_strm2_signal2.Checked)
                            {
                                Set(ref PlotInfo, 3, slot_Data2Num - 1);//bit3
                            }
                            if (cb_ch2_strm2_lit2.Checked)
                            {
                                Set(ref PlotInfo, 5, slot_Data2Num - 1);//bit5
                            }
                        }
                    }
                    if (plotData.isPlotB_CH1)
                    {
                        Set(ref PlotInfo, 6, slot_Data2Num - 1);// bit 6 for CH1
                    }
                    if (uarttransferclass.cl_settings.channel_num[slot_Data2Num - 1] == 3)
                    {
                        if (plotData.isPlotB_CH2)
                        {
                            Set(ref PlotInfo, 7, slot_Data2Num - 1);// bit 7 for CH2
                        }
                    }
                }

                // viewInfo receives the interrupt flag; both header blocks are built again for
                // each packet.
                byte[] viewinfo = viewInfo(intrptStatus.isInterruptRaised);
                byte[] unitinfo = unitInfo();

                int count = 0;
                // BitConverter writes each double as 8 bytes in the platform's byte order, value i
                // at offset 8 * i; five values give a 40-byte block.
                count = slot1.Count * 8;// 8 bytes per double
                bytes = new byte[count];

                for (int i = 0; i < slot1.Count; i++)
                {
                    Array.Copy(BitConverter.GetBytes(slot1[i]), 0, bytes, i * 8, 8);
                }

                // The lead-on byte is always allocated, but concatData writes it only when
                // interrupt data exists; bit 0 is set when leads-on is detected.
                byte[] dummy_byte;
                dummy_byte = new byte[1];

                if (intrptStatus.isInterruptRaised)
                {
                    // Seven interrupt fields are packed as doubles in this order, so the interrupt
                    // block is always 56 bytes.
                    lstdouble.Add(intrptStatus.intStatus_timestamp);
                    lstdouble.Add(intrptStatus.intStatus_seq);
                    lstdouble.Add(intrptStatus.intStatus_data);
                    lstdouble.Add(intrptStatus.intStatus_lv0);
                    lstdouble.Add(intrptStatus.intStatus_lv1);
                    lstdouble.Add(intrptStatus.intStatus_ts1);
                    lstdouble.Add(intrptStatus.intStatus_ts2);

                    if (intrptStatus.isLeadsONdetected)
                        Set(ref dummy_byte, 0, 0);

                    int intrptcount = 0;

                    intrptcount = lstdouble.Count * 8;
                    sendBytes = new byte[intrptcount];

                    for (int i = 0; i < lstdouble.Count; i++)
                    {
                        Array.Copy(BitConverter.GetBytes(lstdouble[i]), 0, sendBytes, i * 8, 8);
                    }
                }

                // With an interrupt, the packet length is NO_OF_SLOTS plus both header lengths
                // plus 8 per value plus 56 plus 1. Without one, sendBytes stays null and
                // concatData leaves out the last two parts.
                byte[] sentBuf = concatData(PlotInfo, viewinfo, unitinfo, bytes, sendBytes, dummy_byte);

                double playbackTimestamp = 0;
                // higherdataSlot picks which stream's timestamp leads. When that stream has no
                // slot (-1), the other stream's timestamp is used instead.
                if (higherdataSlot == 1)
                {
                    playbackTimestamp = streamData1_slotTimestamp;
                    if (playbackTimestamp == -1)
                    {
                        playbackTimestamp = streamData2_slotTimestamp;
                    }
                }
                else
                {
                    playbackTimestamp = streamData2_slotTimestamp;
                    if (playbackTimestamp == -1)
                    {
                        playbackTimestamp = streamData1_slotTimestamp;
                    }

                }

                if (slot1.Count != 0)
                {
                    // When no UDP transfer object exists, the built packet is dropped without an
                    // error.
                    if (m_udp != null)
                    {
                        m_udp.SendPacketThroughUDP(sentBuf, playbackTimestamp, UDPTransferClass.DataFormat.JSON,UDPTransferClass.ViewHeader.ADPD_CL);
                    }
                }

            }
            catch (Exception e)
            {
                // Only the exception message is written, without the stack trace.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Multi-slot counterpart of UDPtransfer. Instead of two streams it walks every slot that
        /// is active and not in low power, gathering checked channel values into slot1 and setting
        /// that slot's PlotInfo bits. It has no try/catch, so exceptions reach the caller. The
        /// playback timestamp comes from the fastest slot among those that add channel 1 values.
        /// </summary>
        private void UDPtransferMultiSlot(double[] CL_data_CH1, double[] CL_data_CH2, DataPacketClass datapacket_CL, bool[] Multi_plotData, IntStatusData intrptStatus)
        {
            byte[] bytes = null;
            byte[] sendBytes = null;
            // Holds one sample-rate string per slot that adds a channel 1 value;
            // Calculate_HighDataRate later picks the highest rate from this list.
            List<string> active_slot_samples = new List<string>();
            slot1 = new List<double>();
            List<double> lstdouble = new List<double>();


            for (int SlotIndex = 0; SlotIndex < NO_OF_SLOTS; SlotIndex++)
            {
                // is_SlotsActive makes sure the slot's rate is added only once, even when several
                // channel 1 values are selected.
                bool is_SlotsActive = false;
                if (uarttransferclass.cl_settings.active_slot[SlotIndex] && (uarttransferclass.cl_settings.low_power[SlotIndex] == false))
                {
                    // slot_List and Multi_plotData hold six entries per slot, 0 to 2 for channel 1
                    // and 3 to 5 for channel 2, while each data array holds three per slot.
                    // Example: SlotIndex 2 uses entries 12 to 17 and data elements 6 to 8.
                    if ((int)slot_List[SlotIndex * 6].CheckboxState != 0)
                    {
                        if (Multi_plotData[SlotIndex * 6])
                        {
                            is_SlotsActive = true;
                            active_slot_samples.Add(highlevelwindow.SampleRates_AtoL[SlotIndex]);
                            slot1.Add(CL_data_CH1[SlotIndex + SlotIndex + SlotIndex]);
                        }
                    }

                    if ((int)slot_List[SlotIndex * 6 + 1].CheckboxState != 0)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 1])
                        {
                            if (!is_SlotsActive)
                            {
                                is_SlotsActive = true;
                                active_slot_samples.Add(highlevelwindow.SampleRates_AtoL[SlotIndex]);
                            }
                            slot1.Add(CL_data_CH1[SlotIndex + SlotIndex + SlotIndex + 1]);
                        }
                    }

                    if ((int)slot_List[SlotIndex * 6 + 2].CheckboxState != 0)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 2])
                        {
                            if (!is_SlotsActive)
                            {
                                is_SlotsActive = true;
                                active_slot_samples.Add(highlevelwindow.SampleRates_AtoL[SlotIndex]);
                            }
                            slot1.Add(CL_data_CH1[SlotIndex + SlotIndex + SlotIndex + 2]);
                        }
                    }

                    // Channel 2 values are added only when channel_num for the slot equals 3. They
                    // add no sample rate, so a slot with only channel 2 selected takes no part in
                    // choosing the timestamp.
                    if (uarttransferclass.cl_settings.channel_num[SlotIndex] == 3)
                    {
                        if ((int)slot_List[SlotIndex * 6 + 3].CheckboxState != 0)
                        {
                            if (Multi_plotData[SlotIndex * 6 + 3])
                            {
                                slot1.Add(CL_data_CH2[SlotIndex + SlotIndex + SlotIndex]);
                            }
                        }

                        if ((int)slot_List[SlotIndex * 6 + 4].CheckboxState != 0)
                        {
                            if (Multi_plotData[SlotIndex * 6 + 4])
                            {
                                slot1.Add(CL_data_CH2[SlotIndex + SlotIndex + SlotIndex + 1]);
                            }
                        }
                        if ((int)slot_List[SlotIndex * 6 + 5].CheckboxState != 0)
                        {
                            if (Multi_plotData[SlotIndex * 6 + 5])
                            {
                                slot1.Add(CL_data_CH2[SlotIndex + SlotIndex + SlotIndex + 2]);
                            }
                        }
                    }
                }
            }
            // Returns before any mask or packet is built when nothing is selected.
            if (slot1.Count == 0)
            {
               return;
            }
            byte[] PlotInfo = new byte[NO_OF_SLOTS];// one byte for each slot

            // Repeats the selection conditions of the first loop, so each dark, signal and lit bit
            // matches an appended value; the bit layout is the same as in UDPtransfer.
            for (int SlotIndex = 0; SlotIndex < NO_OF_SLOTS; SlotIndex++)
            {
                if (uarttransferclass.cl_settings.active_slot[SlotIndex] && (uarttransferclass.cl_settings.low_power[SlotIndex] == false))
                {
                    if ((int)slot_List[SlotIndex * 6].CheckboxState != 0)
                    {
                        if (Multi_plotData[SlotIndex * 6])
                        {
                            Set(ref PlotInfo, 0, SlotIndex);//bit0
                        }
                    }
                    if ((int)slot_List[SlotIndex * 6 + 1].CheckboxState != 0)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 1])
                        {
                            Set(ref PlotInfo, 2, SlotIndex);//bit2
                        }
                    }
                    if ((int)slot_List[SlotIndex * 6 + 2].CheckboxState != 0)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 2])
                        {
                            Set(ref PlotInfo, 4, SlotIndex);//bit4
                        }
                    }
                    if ((int)slot_List[SlotIndex * 6 + 3].CheckboxState != 0 && uarttransferclass.cl_settings.channel_num[SlotIndex] == 3)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 3])
                        {
                            Set(ref PlotInfo, 1, SlotIndex);//bit1
                        }
                    }
                    if ((int)slot_List[SlotIndex * 6 + 4].CheckboxState != 0 && uarttransferclass.cl_settings.channel_num[SlotIndex] == 3)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 4])
                        {
                            Set(ref PlotInfo, 3, SlotIndex);//bit3
                        }
                    }

                    if ((int)slot_List[SlotIndex * 6 + 5].CheckboxState != 0 && uarttransferclass.cl_settings.channel_num[SlotIndex] == 3)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 5])
                        {
                            Set(ref PlotInfo, 5, SlotIndex);//bit5
                        }
                    }
                    if (Multi_plotData[SlotIndex * 6 + 1])
                    {
                        Set(ref PlotInfo, 6, SlotIndex);// bit 6 for CH1
                    }
                    if (uarttransferclass.cl_settings.channel_num[SlotIndex] == 3)
                    {
                        if (Multi_plotData[SlotIndex * 6 + 3])
                        {
                            Set(ref PlotInfo, 7, SlotIndex);// bit 7 for CH2
                        }
                    }
                }
            }

            byte[] viewinfo = viewInfo(intrptStatus.isInterruptRaised);
            byte[] unitinfo = unitInfo();


            int count = 0;
            count = slot1.Count * 8;// 8 bytes per double
            bytes = new byte[count];

            for (int i = 0; i < slot1.Count; i++)
            {
                Array.Copy(BitConverter.GetBytes(slot1[i]), 0, bytes, i * 8, 8);
            }

            byte[] dummy_byte;
            dummy_byte = new byte[1];

            if (intrptStatus.isInterruptRaised)
            {
                // The same seven interrupt fields are packed here in this order, again 56 bytes.
                lstdouble.Add(intrptStatus.intStatus_data);
                lstdouble.Add(intrptStatus.intStatus_lv0);
                lstdouble.Add(intrptStatus.intStatus_lv1);
                lstdouble.Add(intrptStatus.intStatus_seq);
                lstdouble.Add(intrptStatus.intStatus_timestamp);
                lstdouble.Add(intrptStatus.intStatus_ts1);
                lstdouble.Add(intrptStatus.intStatus_ts2);

                if (intrptStatus.isLeadsONdetected)
                    Set(ref dummy_byte, 0, 0);

                int intrptcount = 0;
                intrptcount = lstdouble.Count * 8;
                sendBytes = new byte[intrptcount];

                for (int i = 0; i < lstdouble.Count; i++)
                {
                    Array.Copy(BitConverter.GetBytes(lstdouble[i]), 0, sendBytes, i * 8, 8);
                }
            }

            byte[] sentBuf = concatData(PlotInfo, viewinfo, unitinfo, bytes, sendBytes, dummy_byte);
            // The returned slot index is zero-based and reads CoolidgeTimestamp directly. Example:
            // if slot C has the highest rate, index 2 is returned and element 2 is used. When
            // active_slot_samples is empty the maximum stays 0 and the lookup falls back to 0 as
            // in Calculate_HighDataRate.
            int highestdataSlot = Calculate_HighDataRate(active_slot_samples);
            double playbackTimestamp = datapacket_CL.CoolidgeTimestamp[highestdataSlot];

            if (slot1.Count != 0)
            {
                if (m_udp != null)
                {
                    m_udp.SendPacketThroughUDP(sentBuf, playbackTimestamp, UDPTransferClass.DataFormat.JSON,UDPTransferClass.ViewHeader.ADPD_CL);
                }
            }
        }

        /// <summary>
        /// Parses the rate strings, finds the largest, and returns the position of its text in
        /// SampleRates_AtoL. Double.Parse follows the current culture; an unparsable string or a
        /// null list is caught, logged and gives 0. When several slots share the highest rate,
        /// IndexOf returns the first of them.
        /// </summary>
        public int Calculate_HighDataRate(List<string> samplerates)
        {
            int highestdataSlot = 0;
            try
            {
                string[] selectedValues = samplerates.ToArray();
                // Example: {"50.00", "100.00"} becomes {50, 100}, is sorted into descending order,
                // and the loop keeps 100 as the maximum.
                double[] SamplesDouble = Array.ConvertAll<string, double>(selectedValues, Double.Parse);
                Array.Sort(SamplesDouble); Array.Reverse(SamplesDouble);
                double highest_double = 0.0;

                for (int i = 0; i < SamplesDouble.Length; i++)
                {
                    if (highest_double < SamplesDouble[i])
                    {
                        highest_double = SamplesDouble[i];
                    }
                }
                // The maximum is formatted with two decimals before the lookup, so a match needs
                // SampleRates_AtoL to hold the same "F2" text. Example: 100 becomes "100.00". A
                // value with no match gives -1 from IndexOf, which is replaced by 0.
                highestdataSlot = Array.IndexOf(highlevelwindow.SampleRates_AtoL, highest_double.ToString("F2"));
                if (highestdataSlot < 0)
                    highestdataSlot = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_HighDataRate API: " + ex.Message);
            }
            // The caller uses this value directly as an index into CoolidgeTimestamp, so a -1 from
            // IndexOf is replaced by 0 above.
            return highestdataSlot;
        }


        /// <summary>
        /// ORs bit pos into aByte[index]. Example: Set(ref b, 4, 2) ORs 16 into b[2], so 65 becomes
        /// 81; setting a bit that is already set changes nothing. pos must be 0 to 7 to affect the
        /// byte, and an index outside the array throws.
        /// </summary>
        public static void Set(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] | (1 << pos));
        }
        /// <summary>
        /// ANDs aByte[index] with the inverse of bit pos. Example: Clear(ref b, 4, 2) turns 81 into
        /// 65.
        /// </summary>
        public static void Clear(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] & ~(1 << pos));
        }
        /// <summary>
        /// Joins packet parts in the order slot mask, view info, unit info, values, then interrupt
        /// data and the lead-on byte. The last two are written only when intrptData is not null,
        /// and leadONinfo must then be non-null too; the other four arrays must not be null.
        /// </summary>
        public byte[] concatData(byte[] slotInfo, byte[] viewInfo, byte[] unitInfo, byte[] Data, byte[] intrptData, byte[] leadONinfo)
        {

            int intrptcount = 0, leadcount = 0;
            if (intrptData != null)
            {
                intrptcount = intrptData.Length;
                leadcount = leadONinfo.Length;
            }
            // buffer is presized to the total length, and ms.ToArray replaces it on success; after
            // a failure the zero-filled presized array is returned instead.
            byte[] buffer = new byte[slotInfo.Length + viewInfo.Length + unitInfo.Length + Data.Length + intrptcount + leadcount];
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(slotInfo, 0, slotInfo.Length);
                    ms.Write(viewInfo, 0, viewInfo.Length);
                    ms.Write(unitInfo, 0, unitInfo.Length);
                    ms.Write(Data, 0, Data.Length);
                    if (intrptData != null)
                    {
                        ms.Write(intrptData, 0, intrptData.Length);
                        ms.Write(leadONinfo, 0, leadONinfo.Length);
                    }
                    buffer = ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(" Error in concat byte array = "+ ex);
            }
            return buffer;
        }

        #endregion
    }
}

/*
 * Writes one tab-separated row of raw stream values per packet to an open writer, and keeps two
 * sets of filter controls in step: the Time View pair (cmb_Filter, nud_filtertap) and the
 * MultiSlot View pair (cmb_FilterMulti, nud_filtertapMulti). A filter type change goes through
 * mathOperationInst.OnFilterTypeChanged_SingleSource, and a tap or order change goes through
 * CreateFilter_SingleSource. Both write into the shared static
 * MathOperation.activeFilterInstSignalCH1/CH2 arrays, indexed by zero-based slot. Either kind of
 * change then clears the biquad-initialized flags on uarttransferclass. Each control of a pair
 * sets its partner, and WinForms raises no change event when the value is unchanged, so the
 * mirroring stops after one round trip.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Analog.Generic;
using Analog.NetworkTransferClass;
using System.Windows.Forms;
using Analog.DriverClasses;
using ZedGraph;
using System.Windows;
using Analog;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using Analog.Views;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass
    {
        #region Functions_ADPD

        #region SaveRawData
        /// <summary>
        /// Does nothing unless collectRawData is set, and needs SaveRawDataBuffer to be open
        /// already. Each call writes a row of 14 fixed columns: six stream 1 values, six stream 2
        /// values and two raw timestamps, followed by two tick-converted timestamp columns.
        /// </summary>
        public void SaveRawData(CoolidgeDataPacket datapacket, DataPacketClass datapacket_CL, PlotData plotData)
        {
            // Any exception while building or writing the row is logged to the console and the
            // packet's row is dropped, so the caller never sees a failure.
            if (collectRawData)
            {
                try
                {
                    string FormattedData = "";
                    Double strm1_D1 = 0;
                    Double strm1_S1 = 0;
                    Double strm1_L1 = 0;
                    Double strm1_D2 = 0;
                    Double strm1_S2 = 0;
                    Double strm1_L2 = 0;

                    Double strm2_D1 = 0;
                    Double strm2_S1 = 0;
                    Double strm2_L1 = 0;
                    Double strm2_D2 = 0;
                    Double strm2_S2 = 0;
                    Double strm2_L2 = 0;

                    // A channel that is not plotted keeps its zero default instead of the packet
                    // value. For example, with only plot A channel 1 enabled, strm1_D1, strm1_S1
                    // and strm1_L1 carry data and the other nine value columns print "0", so the
                    // column count stays fixed.
                    if (plotData.isPlotA_CH1)
                    {
                        strm1_D1 = datapacket.strm1_D1;
                        strm1_S1 = datapacket.strm1_S1;
                        strm1_L1 = datapacket.strm1_L1;
                    }
                    if (plotData.isPlotA_CH2)
                    {
                        strm1_D2 = datapacket.strm1_D2;
                        strm1_S2 = datapacket.strm1_S2;
                        strm1_L2 = datapacket.strm1_L2;
                    }
                    if (plotData.isPlotB_CH1)
                    {
                        strm2_D1 = datapacket.strm2_D1;
                        strm2_S1 = datapacket.strm2_S1;
                        strm2_L1 = datapacket.strm2_L1;
                    }
                    if (plotData.isPlotB_CH2)
                    {
                        strm2_D2 = datapacket.strm2_D2;
                        strm2_S2 = datapacket.strm2_S2;
                        strm2_L2 = datapacket.strm2_L2;
                    }

                    // The slot number is 1-based, hence the -1. Slot number 0 (plot off) reads no
                    // timestamp.
                    var strm1_timeStamp = 0.0;
                    if (uarttransferclass.CoolidgeStream1_SlotNum != 0)
                        strm1_timeStamp = datapacket_CL.CoolidgeTimestamp[uarttransferclass.CoolidgeStream1_SlotNum - 1];
                    var strm2_timeStamp = 0.0;

                    // Stream 2's timestamp is read from its own slot only when a plot B channel is
                    // shown; otherwise the column stays 0.
                    if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                    {
                        strm2_timeStamp = strm1_timeStamp;
                        strm2_timeStamp = datapacket_CL.CoolidgeTimestamp[uarttransferclass.CoolidgeStream2_SlotNum - 1];
                    }

                    // The {n,5} specifiers right-align each field to at least five characters;
                    // longer values are written in full, so columns can widen but never lose
                    // digits.
                    FormattedData = String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}",
                                                                              strm1_D1.ToString(),
                                                                              strm1_S1.ToString(),
                                                                              strm1_L1.ToString(),
                                                                              strm1_D2.ToString(),
                                                                              strm1_S2.ToString(),
                                                                              strm1_L2.ToString(),
                                                                              strm2_D1.ToString(),
                                                                              strm2_S1.ToString(),
                                                                              strm2_L1.ToString(),
                                                                              strm2_D2.ToString(),
                                                                              strm2_S2.ToString(),
                                                                              strm2_L2.ToString(),
                                                                              strm1_timeStamp.ToString(),
                                                                              strm2_timeStamp.ToString());

                    // A timestamp of -1 is treated as invalid, so the tick column gets "Not valid"
                    // instead of a tickCalculation result; any other value, including the 0
                    // default, is converted.
                    if (strm1_timeStamp != -1)
                    {
                        FormattedData += "\t" + uarttransferclass.tickCalculation(strm1_timeStamp);
                    }
                    else
                    {
                        FormattedData += "\t" + "Not valid";
                    }


                    if (strm2_timeStamp != -1)
                    {
                        FormattedData += "\t" + uarttransferclass.tickCalculation(strm2_timeStamp);
                    }
                    else
                    {
                        FormattedData += "\t" + "Not valid";
                    }

                    // Write errors are caught separately, so a failed write is logged as a file
                    // problem rather than as a packet problem.
                    try
                    {
                        SaveRawDataBuffer.WriteLine(FormattedData);
                        // Flushing after every row keeps the file current if the program stops
                        // mid-capture, at the cost of one flush per packet.
                        SaveRawDataBuffer.Flush();
                    }
                    catch (System.Exception e)
                    {
                        Console.WriteLine("Raw data file saving exception = " + e);
                    }

                }
                catch (System.Exception e)
                {
                    Console.WriteLine("Exception in Coolidge SaveRawData : " + e);
                }
            }

        }
        #endregion

        #region Decimation Filters

        /// <summary>
        /// Updates the pass type, then syncs the MultiSlot combo, then sets the tap range, then
        /// rebuilds filters for the active tab. Setting nud_filtertap.Value below can raise
        /// nud_filtertap_ValueChanged, which calls CreateFilter_SingleSource before the
        /// OnFilterTypeChanged calls here run.
        /// </summary>
        private void cmb_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iSlot = 0;
                // eFilter_PassType is static on TemplateViewClass, so
                // cmb_FilterMulti_SelectedIndexChanged reads the value this line stores.
                TemplateViewClass.eFilter_PassType = mathOperationInst.GetFilterType(cmb_Filter.Text);
                // This raises cmb_FilterMulti_SelectedIndexChanged when the index differs; that
                // handler writes the same index back, which raises no further event.
                cmb_FilterMulti.SelectedIndex = cmb_Filter.SelectedIndex;
                if (TemplateViewClass.eFilter_PassType == FILTER_PASSTYPE.FILTER_NONE)
                {
                    nud_filtertap.Enabled = false;
                }
                else
                {
                    nud_filtertap.Enabled = true;
                }
                // The IIR2 low-pass takes an order of 1 or 2 and defaults to 2; every other type
                // takes a tap count from 5 to 255 and defaults to 8. Minimum and Maximum are set
                // before Value so that the default always falls inside the new range.
                if (TemplateViewClass.eFilter_PassType == FILTER_PASSTYPE.IIR2_LOWPASS)
                {
                    nud_filtertap.Minimum = 1;
                    nud_filtertap.Maximum = 2;
                    nud_filtertap.Value = 2;
                    this.lbl_TabCount.Text = "   Order";
                    nud_filtertapMulti.Minimum = 1;
                    nud_filtertapMulti.Maximum = 2;
                    nud_filtertapMulti.Value = 2;
                    this.lbl_TabCountMulti.Text = "   Order";
                }
                else
                {
                    nud_filtertap.Minimum = 5;
                    nud_filtertap.Maximum = 255;
                    nud_filtertap.Value = 8;
                    this.lbl_TabCount.Text = "Tap count";
                    nud_filtertapMulti.Minimum = 5;
                    nud_filtertapMulti.Maximum = 255;
                    nud_filtertapMulti.Value = 8;
                    this.lbl_TabCountMulti.Text = "Tap count";
                }
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    if (TemplateViewClass.eFilter_PassType != FILTER_PASSTYPE.FILTER_NONE)
                    {
                        // A slot number of 0 means the stream is off, and any other value is
                        // 1-based. For example, CoolidgeStream1_SlotNum 3 updates index 2 of both
                        // channel arrays. Only stream 1's slot feeds the sampleRate field.
                        if (uarttransferclass.CoolidgeStream1_SlotNum != 0)
                        {
                            int iStreamSlot = uarttransferclass.CoolidgeStream1_SlotNum - 1;
                            sampleRate = getSampleRate((HighLevelADPDCL.SLOTX)iStreamSlot);
                            mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH1[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                            mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH2[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                        }
                        // Stream 2's slot gets the same filters for both channels. If both streams
                        // use the same slot, that slot is updated twice.
                        if (uarttransferclass.CoolidgeStream2_SlotNum != 0)
                        {
                            int iStreamSlot = uarttransferclass.CoolidgeStream2_SlotNum - 1;
                            mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH1[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                            mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH2[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                        }
                    }
                    else
                    {
                        nud_filtertap.Enabled = false;
                    }
                }
                else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    if (TemplateViewClass.eFilter_PassType != FILTER_PASSTYPE.FILTER_NONE)
                    {
                        // Any graph with its x1 axis enabled makes every slot from 0 to
                        // NO_OF_SLOTS - 1 get new filters for both channels. With several such
                        // graphs the same updates repeat once per graph, with the same result.
                        for (int i = 0; i < graphcontrol_list.Count; i++)
                        {
                            if (graphcontrol_list[i].is_x1Axis_enabled)
                            {
                                iSlot = 0;
                                for (; iSlot < NO_OF_SLOTS; iSlot++)
                                {
                                    mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertapMulti, ref MathOperation.activeFilterInstSignalCH1[iSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                                    mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertapMulti, ref MathOperation.activeFilterInstSignalCH2[iSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                                }
                            }
                        }
                    }
                    else
                    {
                        nud_filtertapMulti.Enabled = false;
                    }
                }

                // Clearing these flags after the filters are replaced makes the biquad state be
                // set up again for the new filter; stale state would otherwise carry over from the
                // previous filter.
                for (int i = 0; i < uarttransferclass.isBiquadInitializedArr.Count(); i++)
                {
                    uarttransferclass.isBiquadInitializedArr[i] = false;
                }
                uarttransferclass.isBiquadInitialized = false;
            }
            catch (Exception e1)
            {
                System.Console.WriteLine(e1.Message);
            }
        }
        /// <summary>
        /// Text that is empty, or that was typed but not committed to Value, is reset to the
        /// committed Value. The result is copied to the MultiSlot control's text so that both
        /// controls show the same number.
        /// </summary>
        private void nud_filtertap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nud_filtertap.Text == "" || nud_filtertap.Text != nud_filtertap.Value.ToString())
            {
                nud_filtertap.Text = nud_filtertap.Value.ToString();
            }
            nud_filtertapMulti.Text = nud_filtertap.Text;
        }
        /// <summary>
        /// Rebuilds the filters at the new tap count or order, using the filter type currently
        /// shown in cmb_Filter, for the slots of the active tab only.
        /// </summary>
        private void nud_filtertap_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int indexSlot = 0;
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    if (uarttransferclass.CoolidgeStream1_SlotNum != 0)
                    {
                        int iStreamSlot = uarttransferclass.CoolidgeStream1_SlotNum - 1;
                        mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH1[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                        mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH2[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                    }
                    // The same rule as above applies: 0 skips the stream, and otherwise SlotNum -
                    // 1 is the array index.
                    if (uarttransferclass.CoolidgeStream2_SlotNum != 0)
                    {
                        int iStreamSlot = uarttransferclass.CoolidgeStream2_SlotNum - 1;
                        mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH1[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                        mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH2[iStreamSlot], MathOperation.MathSourceType.Source_LiveStreaming);
                    }
                }
                else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    // Unlike the filter type handler, this covers only the slots listed on each
                    // enabled graph, not every slot.
                    for (int i = 0; i < graphcontrol_list.Count; i++)
                    {
                        if (graphcontrol_list[i].is_x1Axis_enabled)
                        {
                            string slot_TAG = "";
                            string slotNumber = "";
                            int idx = 0;
                            List<HighLevelADPDCL.SLOTX> slotListIndivGraph = graphcontrol_list[i].slotList;
                            foreach (HighLevelADPDCL.SLOTX item in slotListIndivGraph)
                            {
                                // The slot digit is the last character of the SLOTX name; an item
                                // whose name ends in "3" gives "3". The driver turns that digit
                                // into the slot index idx used for both channel arrays.
                                slotNumber = item.ToString();
                                slotNumber = slotNumber[slotNumber.Length - 1].ToString();
                                slot_TAG = "SLOT_" + slotNumber;
                                M2M2UARTTransferClass.COOLIDGE_SLOT cl_slot = m2muarttransferclass.GetSlot(slotNumber);
                                indexSlot = m_driverclass.GetCoolidgeChannelIndex(cl_slot);
                                idx = m_driverclass.GetSlotIndex(cl_slot);
                                mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH1[idx], MathOperation.MathSourceType.Source_LiveStreaming);
                                mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH2[idx], MathOperation.MathSourceType.Source_LiveStreaming);

                            }
                        }
                    }
                }

                // The tap count or order changed, so the biquad state is cleared again for the
                // same reason as in the filter type handler.
                for (int i = 0; i < uarttransferclass.isBiquadInitializedArr.Count(); i++)
                {
                    uarttransferclass.isBiquadInitializedArr[i] = false;
                }
                uarttransferclass.isBiquadInitialized = false;
                // This raises nud_filtertapMulti_ValueChanged only when the value differs. That
                // handler writes the same value back, which raises nothing, so the pair settles
                // after one round trip.
                nud_filtertapMulti.Value = nud_filtertap.Value;
            }
            catch (Exception e1)
            {
                System.Console.WriteLine(e1.Message);
            }
        }
        /// <summary>
        /// Routes MultiSlot edits through nud_filtertap, so that nud_filtertap_ValueChanged does
        /// the filter rebuilding for both controls.
        /// </summary>
        private void nud_filtertapMulti_ValueChanged(object sender, EventArgs e)
        {
            nud_filtertap.Value = nud_filtertapMulti.Value;
        }
        /// <summary>
        /// Same repair as nud_filtertap_Validating, in the opposite direction: the committed
        /// MultiSlot value wins and is copied to the Time View control's text.
        /// </summary>
        private void nud_filtertapMulti_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nud_filtertapMulti.Text == "" || nud_filtertapMulti.Text != nud_filtertapMulti.Value.ToString())
            {
                nud_filtertapMulti.Text = nud_filtertapMulti.Value.ToString();
            }
            nud_filtertap.Text = nud_filtertapMulti.Text;
        }
        private void cmb_FilterMulti_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the index changes, cmb_Filter_SelectedIndexChanged runs here and updates
            // eFilter_PassType before the check below reads it. When the index is unchanged, the
            // pass type is already current.
            cmb_Filter.SelectedIndex = cmb_FilterMulti.SelectedIndex;
            if (TemplateViewClass.eFilter_PassType == FILTER_PASSTYPE.FILTER_NONE)
            {
                nud_filtertapMulti.Enabled = false;
            }
            else
            {
                nud_filtertapMulti.Enabled = true;
            }
        }
        #endregion

        #endregion
    }
}

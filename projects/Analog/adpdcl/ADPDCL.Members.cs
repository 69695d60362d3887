using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Analog.Generic;
using Analog.DriverClasses;
using MetroFramework;
using ZedGraph;
using bitmapeditor;
using static Analog.Views.HighLevelADPDCL;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// Members of the ADPDCL view that its 004 files call and no 004 file holds. They stand as the
    /// sibling view of the same generation (SPO2, 055_AnalogViews/src/SPO2*.cs) and the older copy of
    /// this view (004_AnalogViews/src/Telritix/Views/ADPDCLViewClass.cs, left out) write them.
    /// </summary>
    public partial class ADPDCL
    {
        // from SPO2.15.cs
        /// <summary>
        // from Telritix/Views/ADPDCL.cs
        /// <summary>
        /// Maps a slot checkbox to its slot and channel from the checkbox text, then updates the
        /// graph list and the graph controls.
        /// </summary>
        private void cb_SlotX_CheckedChanged(object sender)
        {
            try
            {
                CheckBox_ThreeState cb_slotX = sender as CheckBox_ThreeState;
                SLOT_CHANNEL_TYPE e_channelType = SLOT_CHANNEL_TYPE.NONE;

                // Getting the channeltype
                if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.D1.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.D1;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.D2.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.D2;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.S1.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.S1;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.S2.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.S2;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.L1.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.L1;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.L2.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.L2;
                }

                // A checkbox that is unchecked and invisible is ignored before any graph is
                // touched.
                if (cb_slotX.CheckboxState==CheckBox_ThreeState.CheckBox_State.UNCHECKED_INVISIBLE)
                {
                    return;
                }

                bool is_checked = false;

                // Every state other than UNCHECKED counts as checked.
                if (cb_slotX.CheckboxState != CheckBox_ThreeState.CheckBox_State.UNCHECKED)
                {
                    is_checked = true;
                }


                // The first slot letter found in the text wins, and text with no slot name changes
                // nothing.
                if (cb_slotX.Text.Contains("SlotA"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_A, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_A, e_channelType, is_checked);

                }
                else if (cb_slotX.Text.Contains("SlotB"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_B, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_B, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotC"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_C, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_C, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotD"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_D, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_D, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotE"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_E, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_E, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotF"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_F, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_F, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotG"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_G, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_G, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotH"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_H, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_H, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotI"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_I, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_I, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotJ"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_J, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_J, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotK"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_K, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_K, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotL"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_L, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_L, e_channelType, is_checked);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PlotX checked changed event = " + ex);
            }

        }//cb_SlotX_CheckedChanged

        // from Telritix/Views/ADPDCL.cs
        private void CalculateUNIT(ref double Sample, bool isCTREnabled, bool isPTREnabled, bool isUVEnabled, string ActiveSlot, UVCalculation.ENABLED_CHANNEL enabledChannel)
        {
            try
            {
                
                if (isUVEnabled)
                {
                    // The sample is changed in place through ref. It stays unchanged when the flag
                    // is off or the conversion throws.
                    Sample = UVCalculation.CalculateuVParameters(Sample, ActiveSlot, enabledChannel, highlevelwindow.constantCap);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + ex);
            }
        }//CalculateUNIT

        // from Telritix/Views/ADPDCLViewClass.cs
        private void QOffsetEnabled(bool Enabled)
        {
            try
            {
                if (Enabled)
                {
                    //For Unit conversion
                    System.Windows.Forms.RadioButton rb = new System.Windows.Forms.RadioButton();
                    rb.Name = "Count";
                    rb.Checked = true;

                    // Q offset only runs in Count units, so any other unit is switched back to
                    // Count first. The flags are exclusive and are set before the menu handler
                    // runs.
                    if (!zedGraph_ADPD.IsUnitCount)
                    {
                        zedGraph_ADPD.IsUnitCount = true;
                        zedGraph_ADPD.IsUnitCTR = false;
                        zedGraph_ADPD.IsUnitPTR = false;
                        zedGraph_ADPD.IsUnituV = false;
                        initUnitsOnzedgraphMenuClicked(rb, GraphType.SlotA_NoOverlap);
                    }
                    if (!zedGraph_double_slot.IsUnitCount)
                    {
                        zedGraph_double_slot.IsUnitCount = true;
                        zedGraph_double_slot.IsUnitCTR = false;
                        zedGraph_double_slot.IsUnitPTR = false;
                        zedGraph_double_slot.IsUnituV = false;
                        initUnitsOnzedgraphMenuClicked(rb, GraphType.SlotB_NoOverlap);
                    }

                    // The transfer class flag is set only after both graphs are in Count units.
                    uarttransferclass.isQOffsetEnabled = true;
                }
                else
                {
                    // For Qoffset
                    uarttransferclass.isQOffsetEnabled = false;
                    // When Q offset is turned off, each graph that no longer has IsQoffset set
                    // drops its buffered X data. A graph still in Q offset mode keeps its data.
                    int listx_index = 0;
                    var slot = COOLIDGE_SLOT.COOLIDGE_Slot_A_Num;
                    if (!zedGraph_ADPD.IsQoffset)
                    {
                        // CoolidgeStream1_SlotNum is treated as 1-based, so it is reduced by one
                        // before it is mapped to a slot.
                        slot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                        listx_index = m_driverclass.GetCoolidgeSampleIndex(slot);

                        // Clears six consecutive X lists starting at this slot's sample index. The
                        // slot is assumed to own six lists; if fewer follow the index, the list
                        // indexer throws and the catch below skips Handle_UnitAccess.
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                    }

                    if (!zedGraph_double_slot.IsQoffset)
                    {
                        slot = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                        listx_index = m_driverclass.GetCoolidgeSampleIndex(slot);

                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                    }

                }

                // Runs on both paths so unit menu access follows the new Q offset state. It is
                // skipped if anything above throws.
                Handle_UnitAccess();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        // from Telritix/Views/ADPDCL.Designer.cs
        public  void UpdateMultiSlotBuffer()
        {
            try
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    int SampleRate = getSampleRate((HighLevelADPDCL.SLOTX)i);
                    if (SampleRate == 0)
                    {
                        SampleRate = 1;
                    }
                    SampleRate = SampleRate * 2;
                    MultiSlot_rplist_D1[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_D2[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_S1[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_S2[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_L1[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_L2[i] = new RollingPointPairList(SampleRate);
            }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        private void Multi_QOffset(bool status)
        {
            if (status)
            {
                uarttransferclass.isQOffsetEnabled = true;
            }
            else
            {
                uarttransferclass.isQOffsetEnabled = false;
                // In multislot mode, all X lists are cleared, not just the six lists belonging to
                // one slot.
                ClearMultislotQoffsetData();
            }

            if (!zedGraph_multislot.IsQoffset)
                zedGraph_multislot.IsUnitEnabled = true;
            else
                zedGraph_multislot.IsUnitEnabled = false;
        }

        // from Telritix/Views/ADPDCL.cs
        public void set_mathsource(bool is_TabSwitched)
        {
            // Math sources are filled only while the MultiSlot View tab is current.
            if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
            {
                foreach (MetroFramework.Controls.MetroComboBox item in m_Operation.Cmb_Source)
                {
                    m_Operation.AddSource_Multislot(item);

                    // On a tab switch every source combo is reset to its first entry.
                    if (is_TabSwitched)
                    {
                        item.SelectedIndex = 0;
                    }

                }
            }
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        private void GraphLineWidthMultiGraph(int width)
        {
            try
            {
                // Each of the six per-slot curve arrays must hold at least NO_OF_SLOTS entries.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    Dark_ch1[i].Line.Width = width;
                    Dark_ch2[i].Line.Width = width;
                    Signal_ch1[i].Line.Width = width;
                    Signal_ch2[i].Line.Width = width;
                    Lit_ch1[i].Line.Width = width;
                    Lit_ch2[i].Line.Width = width;
                }
                // MultiSlotWidth is stored only after every curve has been updated, so a failure
                // partway through leaves the old value.
                MultiSlotWidth = width;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        private void GraphLineWidth(int width)
        {
            try
            {
                Dark1_stream1_ch1.Line.Width = width;
                Signal1_stream1_ch1.Line.Width = width;
                Dark2_stream1_ch2.Line.Width = width;
                Signal2_stream1_ch2.Line.Width = width;
                Dark1_stream2_ch1.Line.Width = width;
                Signal1_stream2_ch1.Line.Width = width;
                Dark2_stream2_ch2.Line.Width = width;
                Signal2_stream2_ch2.Line.Width = width;
                Lit1_stream1_ch1.Line.Width = width;
                Lit2_stream1_ch2.Line.Width = width;
                Lit1_stream2_ch1.Line.Width = width;
                Lit2_stream2_ch2.Line.Width = width;
                // OprLine uses the same width as the channel curves.
                OprLine.Line.Width = width;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }
        }

        // from Telritix/Views/ADPDCL.Designer.cs
        private void zedGraph_multislot_ContextMenuExportToClipboard()
        {
            try
            {
                int SlotIndex = 0;
                var slotid = new M2M2UARTTransferClass.COOLIDGE_SLOT();
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_adpd_playclicked == true && m_Pause == false)
                    exporttoclipboard = true;
                datatoexport = "";
                datatoexport += "Time\t";
                for (int i = 0; i < graphcontrol_list.Count(); i++)
                {
                    if (graphcontrol_list[i].is_x1Axis_enabled)
                    {
                        if (graphcontrol_list[i].graphControlX.IsExportToClipBoard == true)
                        {
                            string SlotNumber_stg = "";
                            var slotlist = graphcontrol_list[i].slotList;
                            foreach (var slot in slotlist)
                            {
                                SlotNumber_stg = slot.ToString();
                                SlotNumber_stg = SlotNumber_stg.Substring(SlotNumber_stg.Length - 1);
                                slotid = m2muarttransferclass.GetSlot(SlotNumber_stg);
                                SlotIndex = m_driverclass.GetSlotIndex(slotid);

                                if (slot_List[SlotIndex * 6].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "D1" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 1].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "S1" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 2].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "L1" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 3].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "D2" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 4].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "S2" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 5].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "L2" + "\t";
                                }
                            }
                        }
                    }
                }

                datatoexport += Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        // from Telritix/Views/ADPDCL.cs
        /// <summary>
        /// Picks the second math source from the current sample data by its name, such as P1_S2 for
        /// the first set's S2 value or P2_L1 for the second set's L1 value.
        /// </summary>
        private void SetSourceType_2(string s2Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s2Type)
                {
                    case "No source":
                        // "No source" sets the constant 1 in place of a sample. A string matching
                        // no case leaves source2 unchanged.
                        source2 = 1;
                        break;
                    case "P1_D1":
                        source2 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source2 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source2 = CoolidgeData.dataLit1;
                        break;

                    case "P1_D2":
                        source2 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source2 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source2 = CoolidgeData.dataLit2;
                        break;

                    case "P2_D1":
                        source2 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source2 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source2 = CoolidgeData.data2Lit1;
                        break;

                    case "P2_D2":
                        source2 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source2 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source2 = CoolidgeData.data2Lit2;
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + e.ToString());
            }


        }//SetSourceType_2

        // from Telritix/Views/ADPDCL.cs
        /// <summary>
        /// Picks the third math source from the current sample data, using the same names as the
        /// second source.
        /// </summary>
        private void SetSourceType_3(string s3Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s3Type)
                {
                    case "No source":
                        // "No source" sets the constant 1 in place of a sample. A string matching
                        // no case leaves source3 unchanged.
                        source3 = 1;
                        break;
                    case "P1_D1":
                        source3 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source3 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source3 = CoolidgeData.dataLit1;
                        break;

                    case "P1_D2":
                        source3 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source3 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source3 = CoolidgeData.dataLit2;
                        break;

                    case "P2_D1":
                        source3 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source3 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source3 = CoolidgeData.data2Lit1;
                        break;

                    case "P2_D2":
                        source3 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source3 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source3 = CoolidgeData.data2Lit2;
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + e.ToString());
            }


        }//SetSourceType_3

        // from Telritix/Views/ADPDCL.Designer.cs
        public void ResetQOffsetAverage()
        {
            try
            {
                int SlotIndex = 0;
                M2M2UARTTransferClass.COOLIDGE_SLOT slotid = M2M2UARTTransferClass.COOLIDGE_SLOT.COOLIDGE_SLOT_A;
                slotid = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                SlotIndex = m_driverclass.GetCoolidgeSampleIndex(slotid);
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                slotid = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                SlotIndex = m_driverclass.GetCoolidgeSampleIndex(slotid);
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
}

        // from Telritix/Views/ADPDCL.cs
        private void OnSampleRateChanged()
        {
            try
            {
                // All checked channels are first taken off their graphs and then added back, so
                // each one regroups under the graph that matches its new sample rate.
                RefreshControlList(false,SLOT_CHANNEL_TYPE.D1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.D2);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.S1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.S2);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.L1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.L2);

                // This re-add pass must follow the removal pass above, or channels would be placed
                // while their old graph entries still exist.
                RefreshControlList(true, SLOT_CHANNEL_TYPE.D1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.D2);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.S1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.S2);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.L1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.L2);

                // Buffers are resized last, after the graph list holds its new slot grouping.
                RefreshBufferSizeOnFreqChange();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        public void MultiLogOption(bool status)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USB_APPLICATION;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                if ((status == true) && m_driverclass.is_adpd_playclicked == true)
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsADPD = true;

                        if (m_driverclass.is_adpd_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                    }
                    else
                    {
                        AdpdLogCheck();

                        // Here the multislot graphs are locked only on the AdpdLogCheck path,
                        // unlike LogOption, which locks on any true status.
                        for (int i = 0; i < graphcontrol_list.Count; i++)
                        {
                            graphcontrol_list[i].graphControlX.IsOffsetEnabled = false;
                            graphcontrol_list[i].graphControlX.IsUnitEnabled = false;
                            graphcontrol_list[i].graphControlX.IsCapacitanceEnabled = false;
                        }
                        gb_filterMultislot.Enabled = false;
                    }
                }
                else if ((status == false))
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";

                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(() => { m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE); },
                              () => { m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"); });
                        }
                        else
                        {
                            m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE);
                        }

                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        if (uarttransferclass.csv_Adpdcl != null)
                            uarttransferclass.csv_Adpdcl();

                        No_ps_stoplogging();
                    }

                    // Every graph in the list is unlocked on stop, whether or not it was locked.
                    for (int i = 0; i < graphcontrol_list.Count; i++)
                    {
                        graphcontrol_list[i].graphControlX.IsOffsetEnabled = true;
                        graphcontrol_list[i].graphControlX.IsCapacitanceEnabled = true;
                        if (!graphcontrol_list[i].graphControlX.IsQoffset)
                            graphcontrol_list[i].graphControlX.IsUnitEnabled = true;
                    }
                    gb_filterMultislot.Enabled = true;

                    if (!uarttransferclass.LogStopLocal.IsADPD)
                    {
                        uarttransferclass.LogLocal.IsADPD = false;
                        if (!uarttransferclass.is_no_ps)
                            uarttransferclass.FS_UnSubscribe();
                    }

                    current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsADPD = false;

                    if (uarttransferclass.csv_Adpdcl != null)
                        uarttransferclass.csv_Adpdcl();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        public void LogOption(bool status)
        {
            // The application type is forced to USB on every call, so JSON values load correctly
            // after switching from SPI.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USB_APPLICATION; // Added for properly loading json values on switching between usb to spi  --@
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The selected slot names are copied on every call, whether logging starts or
                // stops.
                uarttransferclass.slotA = cmb_getSlot_A.Text;
                uarttransferclass.slotB = cmb_getSlot_B.Text;

                //DoNotUpdateLogger = 0, DoLocalLogging = 1, DoLTLogging = 2, DoBoth = 3
                if ((status == true) && m_driverclass.is_adpd_playclicked == true)
                {
                    // When ADXL is already logging, ADPD joins that session by flagging the
                    // raw-data save and the ADPD log, instead of calling AdpdLogCheck.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true; //Added since FS file was not saving in proper location in ADXL-ADPD mode
                        uarttransferclass.LogLocal.IsADPD = true;

                        if (m_driverclass.is_adpd_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                    }
                    else
                        AdpdLogCheck();
                    
                }
                else if ((status == false))
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";

                        // Only when the register-dump key matches are the pause message and the
                        // full register dump run in parallel. Parallel.Invoke returns only after
                        // both finish.
                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(() => { m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE); },
                              () => { m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"); });
                        }
                        else
                        {
                            m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE);
                        }

                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        // The CSV callback can run twice on the non-ADXL stop path: once before
                        // No_ps_stoplogging and again at the end of this block.
                        if (uarttransferclass.csv_Adpdcl != null)
                            uarttransferclass.csv_Adpdcl();

                        No_ps_stoplogging();
                    }

                    // FS is unsubscribed only when ADPD is not marked as locally stopped, and only
                    // when is_no_ps is not set.
                    if (!uarttransferclass.LogStopLocal.IsADPD)
                    { 
                        uarttransferclass.LogLocal.IsADPD = false;
                        if (!uarttransferclass.is_no_ps)
                            uarttransferclass.FS_UnSubscribe();
                    }

                    current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsADPD = false;

                    if (uarttransferclass.csv_Adpdcl != null)
                        uarttransferclass.csv_Adpdcl();
                }


                // Offset, capacitance, unit and filter settings are locked whenever status is
                // true, even if ADPD play was never clicked and no logging began.
                if (status == true)
                {
                    zedGraph_ADPD.IsOffsetEnabled = false;
                    zedGraph_double_slot.IsOffsetEnabled = false;

                    zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = false;
                    zedGraph_ADPD.IsUnitEnabled = zedGraph_double_slot.IsUnitEnabled = false;
                    gb_filterSetting.Enabled = false;
                }
                else
                {
                    zedGraph_ADPD.IsOffsetEnabled = true;
                    // In the operation overlap mode, the second graph's offset and unit menus stay
                    // locked after logging stops.
                    if (cmbOverlapOpr.Text != operation)
                        zedGraph_double_slot.IsOffsetEnabled = true;

                    zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = true;

                    // Unit menus are unlocked only for graphs not in Q offset mode, which matches
                    // Handle_UnitAccess.
                    if (!zedGraph_ADPD.IsQoffset)
                        zedGraph_ADPD.IsUnitEnabled = true;

                    if (cmbOverlapOpr.Text != operation)
                    {
                        if (!zedGraph_double_slot.IsQoffset)
                            zedGraph_double_slot.IsUnitEnabled = true;
                    }
                    gb_filterSetting.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }

        // from Telritix/Views/ADPDCL.Designer.cs
        private void LitControl()
        {
            float wt = 16.67f;
            float wtRemoveLIT = 14.71f;
            float zeroWd = 0;
            int cb1Col = 2;
            int cb2Col = 5;
            int SSWCol = 3;
            int LSWCol = 6;

            try
            {
                if (uarttransferclass.IsLitSupported) //Yes
                {
                    tlpPlot1Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb1Col].Width = wt;
                    tlpPlot1Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb2Col].Width = wt;
                    tlpPlot2Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb1Col].Width = wt;
                    tlpPlot2Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb2Col].Width = wt;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].Width = wtRemoveLIT;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].Width = wtRemoveLIT;

                }
                else //No
                {
                    tlpPlot1Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb1Col].Width = zeroWd;
                    tlpPlot1Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb2Col].Width = zeroWd;
                    tlpPlot2Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb1Col].Width = zeroWd;
                    tlpPlot2Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb2Col].Width = zeroWd;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].Width = zeroWd;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].Width = zeroWd;
                    cb_ch1_strm1_lit1.Visible = false;
                    cb_ch2_strm1_lit2.Visible = false;
                    cb_ch1_strm2_lit1.Visible = false;
                    cb_ch2_strm2_lit2.Visible = false;
                    cb_ch1_strm1_lit1.Checked = false;
                    cb_ch2_strm1_lit2.Checked = false;
                    cb_ch1_strm2_lit1.Checked = false;
                    cb_ch2_strm2_lit2.Checked = false;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        // from Telritix/Views/ADPDCL.cs
        private void Init_MSGraphSettings()
        {
            try
            {
                zedGraphControl1 = new ZedGraphControl();
                zedGraphControl2 = new ZedGraphControl();
                zedGraphControl3 = new ZedGraphControl();
                zedGraphControl4 = new ZedGraphControl();
                zedGraphControl5 = new ZedGraphControl();
                zedGraphControl6 = new ZedGraphControl();
                zedGraphControl7 = new ZedGraphControl();
                zedGraphControl8 = new ZedGraphControl();
                zedGraphControl9 = new ZedGraphControl();
                zedGraphControl10 = new ZedGraphControl();
                zedGraphControl11 = new ZedGraphControl();
                zedGraphControl12 = new ZedGraphControl();

                // All twelve graph controls start out free. create_newlist takes them in this
                // order.
                lst_graphcontrol_status.Clear();
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_1, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_2, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_3, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_4, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_5, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_6, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_7, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_8, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_9, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_10, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_11, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_12, is_enabled = false });

                //list of colors for curves
                Multislot_Curve_Color_D1.Add(Color.SlateGray);
                // Each color list holds twelve entries, one per slot in slot order, so the lists
                // must stay that length.
                Multislot_Curve_Color_D1.Add(Color.DarkGoldenrod);
                Multislot_Curve_Color_D1.Add(Color.DarkTurquoise);

                Multislot_Curve_Color_D1.Add(Color.DarkCyan);
                Multislot_Curve_Color_D1.Add(Color.Magenta);
                Multislot_Curve_Color_D1.Add(Color.IndianRed);

                Multislot_Curve_Color_D1.Add(Color.Green);
                Multislot_Curve_Color_D1.Add(Color.Black);
                Multislot_Curve_Color_D1.Add(Color.MediumVioletRed);

                Multislot_Curve_Color_D1.Add(Color.Brown);
                Multislot_Curve_Color_D1.Add(Color.Red);
                Multislot_Curve_Color_D1.Add(Color.Blue);

                Multislot_Curve_Color_D2.Add(Color.DodgerBlue);
                Multislot_Curve_Color_D2.Add(Color.Indigo);
                Multislot_Curve_Color_D2.Add(Color.DarkSalmon);

                Multislot_Curve_Color_D2.Add(Color.DarkOrange);
                Multislot_Curve_Color_D2.Add(Color.DarkMagenta);
                Multislot_Curve_Color_D2.Add(Color.DeepSkyBlue);

                Multislot_Curve_Color_D2.Add(Color.BlueViolet);
                Multislot_Curve_Color_D2.Add(Color.DarkSlateGray);
                Multislot_Curve_Color_D2.Add(Color.DarkTurquoise);

                Multislot_Curve_Color_D2.Add(Color.Gray);
                Multislot_Curve_Color_D2.Add(Color.DarkViolet);
                Multislot_Curve_Color_D2.Add(Color.DeepPink);

                Multislot_Curve_Color_S1.Clear();
                Multislot_Curve_Color_S1.Add(Color.Blue);
                Multislot_Curve_Color_S1.Add(Color.Red);
                Multislot_Curve_Color_S1.Add(Color.Brown);

                Multislot_Curve_Color_S1.Add(Color.MediumVioletRed);
                Multislot_Curve_Color_S1.Add(Color.Black);
                Multislot_Curve_Color_S1.Add(Color.Green);

                Multislot_Curve_Color_S1.Add(Color.IndianRed);
                Multislot_Curve_Color_S1.Add(Color.Magenta);
                Multislot_Curve_Color_S1.Add(Color.DarkCyan);

                Multislot_Curve_Color_S1.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_S1.Add(Color.DarkGoldenrod);
                Multislot_Curve_Color_S1.Add(Color.SlateGray);

                Multislot_Curve_Color_S2.Clear();
                Multislot_Curve_Color_S2.Add(Color.DeepPink);
                Multislot_Curve_Color_S2.Add(Color.DarkViolet);
                Multislot_Curve_Color_S2.Add(Color.Gray);

                Multislot_Curve_Color_S2.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_S2.Add(Color.DarkSlateGray);
                Multislot_Curve_Color_S2.Add(Color.BlueViolet);

                Multislot_Curve_Color_S2.Add(Color.DeepSkyBlue);
                Multislot_Curve_Color_S2.Add(Color.DarkMagenta);
                Multislot_Curve_Color_S2.Add(Color.DarkOrange);

                Multislot_Curve_Color_S2.Add(Color.DarkSalmon);
                Multislot_Curve_Color_S2.Add(Color.Indigo);
                Multislot_Curve_Color_S2.Add(Color.DodgerBlue);

                Multislot_Curve_Color_L1.Clear();
                Multislot_Curve_Color_L1.Add(Color.OliveDrab);
                Multislot_Curve_Color_L1.Add(Color.DodgerBlue);
                Multislot_Curve_Color_L1.Add(Color.Green);

                Multislot_Curve_Color_L1.Add(Color.Orange);
                Multislot_Curve_Color_L1.Add(Color.Magenta);
                Multislot_Curve_Color_L1.Add(Color.Blue);

                Multislot_Curve_Color_L1.Add(Color.Olive);
                Multislot_Curve_Color_L1.Add(Color.BlueViolet);
                Multislot_Curve_Color_L1.Add(Color.Magenta);

                Multislot_Curve_Color_L1.Add(Color.Red);
                Multislot_Curve_Color_L1.Add(Color.Orange);
                Multislot_Curve_Color_L1.Add(Color.Blue);


                Multislot_Curve_Color_L2.Clear();
                Multislot_Curve_Color_L2.Add(Color.MediumOrchid);
                Multislot_Curve_Color_L2.Add(Color.Magenta);
                Multislot_Curve_Color_L2.Add(Color.Blue);

                Multislot_Curve_Color_L2.Add(Color.BlueViolet);
                Multislot_Curve_Color_L2.Add(Color.Orange);
                Multislot_Curve_Color_L2.Add(Color.Magenta);

                Multislot_Curve_Color_L2.Add(Color.Blue);
                Multislot_Curve_Color_L2.Add(Color.SkyBlue);
                Multislot_Curve_Color_L2.Add(Color.Blue);

                Multislot_Curve_Color_L2.Add(Color.Magenta);
                Multislot_Curve_Color_L2.Add(Color.Blue);
                Multislot_Curve_Color_L2.Add(Color.DarkOrange);

                // A zero size is raised to 1 so that every rolling list below is created with room
                // for at least one point.
                if (rollingBufferSize == 0)//for MultiSlot
                {
                    rollingBufferSize = 1;
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_D1[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_D2[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_S1[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_S2[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_L1[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_L2[i] = new RollingPointPairList(rollingBufferSize);
                }

                // One entry per slot, A to L, with all six channels unchecked.
                lst_channel_status.Clear();
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_A, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_B, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_C, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_D, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_E, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_F, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_G, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_H, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_I, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_J, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_K, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_L, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Init_MSGraphSettings API = " + ex);
            }
        }//Init_MSGraphSettings

        // from Telritix/Views/ADPDCLViewClass.cs
        private void ClearMultislotQoffsetData()
        {
            try
            {
                // Count is read on each pass, and Clear only empties each list, so the loop bound
                // does not change while it runs.
                for (int i = 0; i < uarttransferclass.listX_slot.Count; i++)
                {
                    uarttransferclass.listX_slot[i].Clear();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        // from Telritix/Views/ADPDCL.Designer.cs
        private void AddFilterItems()
        {
            try
            {
                cmb_Filter.Items.Clear();
                cmb_FilterMulti.Items.Clear();

                cmb_Filter.Items.Add("NONE");
                cmb_FilterMulti.Items.Add("NONE");

                foreach (var s in filter_property_inst.FilterPropertyList)
                {
                    String str = s.FilterProperty.FilterName;
                    if (str != "")
                    {
                        cmb_Filter.Items.Add(str);
                        cmb_FilterMulti.Items.Add(str);
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + err);
            }
        }

        // from Telritix/Views/ADPDCL.Designer.cs
        private bool ADPDCL_UpdateUVParameter()
        {
            if (m_instance.InvokeRequired)
            {
                this.Invoke(highlevelwindow.UpdateUVParameterDelValue, new object[] { });
            }
            else
            {
                return UpdateUVParameter();
            }
            return false;
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        private void cb_ch2_strm1_dark2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm1_dark2.Checked)
                uarttransferclass.is_ch3_Achecked = true;
            else
                uarttransferclass.is_ch3_Achecked = false;

            // This null check differs from the IsWindowOpen check in the slot handlers, so
            // UI_Update runs even when the stats window is closed.
            if (Stats != null) Stats.UI_Update();
        }

        // from Telritix/Views/ADPDCLViewClass.cs
        private void cb_ch2_strm2_dark2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm2_dark2.Checked)
                uarttransferclass.is_ch3_Bchecked = true;
            else
                uarttransferclass.is_ch3_Bchecked = false;

            if (Stats != null) Stats.UI_Update();
        }

            // from SPO2.15.cs
        /// <summary>
        /// Ticking adds the slot and channel to the graph list, and unticking removes them.
        /// </summary>
        private void HandleSlotSelection(bool is_checked, HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            if (is_checked)
            {
                update_graphlist(slottype, e_channelType);
            }
            else
            {
                RemovefromGraphList(slottype, e_channelType);
            }
        }

        // from SPO2.15.cs
        /// <summary>
        /// is_checked is the state to apply, not the box state. Only slots in Dec_ControlList whose
        /// box is currently ticked are touched, and unticked boxes are skipped in both passes.
        /// </summary>
        private void RefreshControlList(bool is_checked, SLOT_CHANNEL_TYPE e_channelType)
        {
            foreach (HighLevelADPDCL.SLOTX  e_slot in highlevelwindow.Dec_ControlList)
            {
                string controlName = formatControlName(e_slot, e_channelType);
                bool is_conChecked = getControlState(controlName);
                if (is_conChecked)
                {
                    HandleSlotSelection(is_checked, e_slot, e_channelType);
                    HandleGraphControlCreation(e_slot, e_channelType, is_checked);
                }
            }
        }

        // from SPO2.15.cs
        /// <summary>
        /// Each graph's rolling buffer holds two seconds of samples for the slots it plots, for
        /// example 100 Hz gives 200 points. A slot whose rate reads as 0 gets 2 points, the same
        /// size create_newlist gives after clamping the rate to 1.
        /// </summary>
        public void RefreshBufferSizeOnFreqChange()
        {            
            int TempSR = 0;
            int slotValue = 0;
            try
            {
                foreach (HighLevelADPDCL.SLOTX slot in highlevelwindow.Dec_ControlList)
                {                    
                    slotValue = (int)slot;
                    // Computed once per slot in Dec_ControlList, then applied to every graph whose
                    // slot list contains that slot.
                    TempSR = getSampleRate((HighLevelADPDCL.SLOTX)slotValue) * 2;
                    for (int graphlistlocalindex = 0; graphlistlocalindex < graphcontrol_list.Count; graphlistlocalindex++)
                    {
                        lock (this)
                        {
                            foreach (HighLevelADPDCL.SLOTX tempslot in graphcontrol_list[graphlistlocalindex].slotList)
                            {
                                if (slotValue == (int)tempslot)
                                {
                                    if (TempSR == 0)
                                        TempSR = 2;
                                    graphcontrol_list[graphlistlocalindex].rollingBufferSize_MultiSlot = TempSR;
                                    graphcontrol_list[graphlistlocalindex].graphControlX.SampleCountValue
                                        = (decimal)graphcontrol_list[graphlistlocalindex].rollingBufferSize_MultiSlot;
                                    slotValue = (int)tempslot;
                                    RefreshMultiSlotCurvelist(slotValue, TempSR, graphcontrol_list, graphlistlocalindex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        // from SPO2.10.cs
        /// <summary>
        /// The unit menu is usable only on a chart that is not in Q-offset mode. Enabling it also
        /// forces Count as the unit. The second chart is re-enabled only in the no-overlap layout;
        /// in other layouts its enabled state is left as it was.
        /// </summary>
        private void Handle_UnitAccess()
        {
            try
            {
                if (zedGraph_ADPD.IsQoffset == false)
                {
                    zedGraph_ADPD.IsUnitEnabled = true;
                    zedGraph_ADPD.IsUnitCount = true;
                }
                else
                {
                    zedGraph_ADPD.IsUnitEnabled = false;
                }
                if (zedGraph_double_slot.IsQoffset == false)
                {
                    if (cmbOverlapOpr.Text == noOverLap)
                    {
                        zedGraph_double_slot.IsUnitEnabled = true;
                        zedGraph_double_slot.IsUnitCount = true;
                    }
                }
                else
                {
                    zedGraph_double_slot.IsUnitEnabled = false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in Handle_UnitAccess API = " + ex);
            }
        }

        // from SPO2.4.cs
        private string SlotName(int index)
        {
            string slotName = "";
            switch (index)
            {
                case 0:
                    slotName += "R";
                    break;
                case 1:
                    slotName += "G";
                    break;
                case 2:
                    slotName += "IR";
                    break;
                case 3:
                    slotName += "B";
                    break;
                case 4:
                    slotName += "E";
                    break;
                case 5:
                    slotName += "F";
                    break;
                case 6:
                    slotName += "G";
                    break;
                case 7:
                    slotName += "H";
                    break;
                case 8:
                    slotName += "I";
                    break;
                case 9:
                    slotName += "J";
                    break;
                case 10:
                    slotName += "K";
                    break;
                case 11:
                    slotName += "L";
                    break;
                default:
                    slotName += "OFF";
                    break;
            }
            return slotName + "_";
        }

            // from SPO2.15.cs
        private void update_graphlist(HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            // Reset on every call, so a match found on a previous call never carries over.
            is_graphlist_updated = false;

            if (graphcontrol_list.Count == 0)
            {
                GraphControlProperties graph_prop_inst = create_newlist(slottype, e_channelType);
                graphcontrol_list.Add(graph_prop_inst);
            }
            else
            {
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    // Slots are grouped by sample rate. A slot joins the first graph whose x1 rate
                    // equals its own, so two slots at 50 Hz share one graph. A slot at 100 Hz
                    // opens a new graph.
                    if (graphcontrol_list[i].x1_samplerate == getSampleRate(slottype)) //Add_slotToList
                    {
                        Add_slotToList(graphcontrol_list[i], slottype, e_channelType, XAXIS_INDEX.X1AXIS);
                        is_graphlist_updated = true;
                        break;
                    }
                }

                // No existing graph matched the rate, or none existed yet, so a new graph is
                // created and takes the next free graph control.
                if (is_graphlist_updated == false)
                {
                    GraphControlProperties graph_prop_inst = create_newlist(slottype, e_channelType);
                    graphcontrol_list.Add(graph_prop_inst);
                }
            }
            // Marks the channel as ticked whether the slot joined an existing graph or a new one.
            update_channelStatusList(slottype, e_channelType, true);
        }

        // from SPO2.15.cs
        /// <summary>
        /// Builds the check box name from the channel and the last letter of the slot name. For
        /// example, SLOTC with S1 gives "Cb_S1_C".
        /// </summary>
        private string formatControlName(HighLevelADPDCL.SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType)
        {
            string controlName = "Cb_";
            controlName += e_channelType.ToString() + "_"
                                        + e_slot.ToString().Substring(e_slot.ToString().Length - 1);
            return controlName;
        }

        // from SPO2.15.cs
        /// <summary>
        /// Both checked and indeterminate count as ticked. A name that matches no check box in the
        /// slot selection panel returns false.
        /// </summary>
        private bool getControlState(string controlName)
        {
            bool is_checked = false;
            if (m_slotselection == null)
                m_slotselection = SlotSelection.Instance;
            IEnumerable<Control> Controls = GetControls(m_slotselection);
            foreach (Control c in Controls)
            {
                if ((c is CheckBox_ThreeState) && (c.Name == controlName))
                {
                    CheckBox_ThreeState cb = c as CheckBox_ThreeState;
                    if (cb.CheckboxState != CheckBox_ThreeState.CheckBox_State.UNCHECKED)
                    {
                        is_checked = true;
                    }
                    else
                    {
                        is_checked = false;
                    }
                    break;
                }
            }
            return is_checked;
        }

            // from SPO2.15.cs
        private GraphControlProperties create_newlist(HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            // Builds the graph in the graph_prop_inst field and returns that same object, so the
            // field always refers to the graph created most recently.
            graph_prop_inst = new GraphControlProperties();
            Add_slotToList(graph_prop_inst, slottype, e_channelType, XAXIS_INDEX.X1AXIS);
            graph_prop_inst.is_x1Axis_enabled = true;
            graph_prop_inst.x1_samplerate = getSampleRate(slottype);

            // A rate that fails to parse or reads as zero is clamped to 1, so the buffer below is
            // never zero-sized. For example, 0 becomes 1, which gives a 2-point buffer.
            if (graph_prop_inst.x1_samplerate == 0)
            {
                graph_prop_inst.x1_samplerate = 1;
            }
            // Two seconds of samples. For example, 500 Hz gives 1000 points.
            graph_prop_inst.rollingBufferSize_MultiSlot = graph_prop_inst.x1_samplerate * 2;

            // Takes the first graph control still free, in the order set in Init_MSGraphSettings,
            // and marks it used. If all twelve are taken, e_graphcontrol keeps its default value.
            for (int gc_index = 0; gc_index < lst_graphcontrol_status.Count; gc_index++)
            {
                if (lst_graphcontrol_status[gc_index].is_enabled == false)
                {
                    graph_prop_inst.e_graphcontrol = lst_graphcontrol_status[gc_index].e_graphcontrol;
                    lst_graphcontrol_status[gc_index].is_enabled = true;
                    break;
                }
            }
            return graph_prop_inst;
        }

            // from Telritix/Views/ADPDCL.Designer.cs: the toolbar's configuration button opens the high-level window
        protected override void ConfigurationOpen()
        {
            OpenConfiguration();
        }
    
        // from Telritix/Views/ADPDCL.Designer.cs: the toolbar's log button logs the time view's or the multi-slot view's data
        protected override void LogControl(bool status)
        {
            if (tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text == "Time View")  //Time View
            {
                LogOption(status);
            }
            else   // Multislot
            {
                MultiLogOption(status);
            }
            isLogEnabled = status;
        }
    }
}

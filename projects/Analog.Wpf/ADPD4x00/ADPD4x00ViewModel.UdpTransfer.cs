/*
 * Builds the math-expression plot state and packs each multi-slot sample set into a byte packet
 * sent over UDP. InitMathOperationGraph creates the math-plot collections, the Expr_1 to Expr_4
 * buffers and the mediator subscriptions. ResetMathDataPlotParams later clears those collections,
 * checks every expression against the selected slots and rebuilds one line series per expression.
 * UDPtransferMultiSlot gathers the checked channel values of active slots and encodes them with
 * Set, viewInfo, unitInfo and concatData. It takes the packet timestamp from the slot that
 * Calculate_HighDataRate finds has the highest sample rate. The static flags here are shared by
 * all instances of the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiveCharts;
using LiveCharts.Wpf;
using MVVM_Framework;
using System.IO;
using ADPD4x00.Util;
using TemplateView.MathOperation;
using Analog.Generic;
using DataHandler.Util;
using System.Windows.Media;
using UDPTransferClass = Analog.NetworkDataTransfer.UDPTransferClass;
using CHECKBOX_STATE = TemplateView.MathOperation.CHECKBOX_STATE;

namespace ADPD4x00
{

    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        private static double Previous_TS = 0;
        private static double timeStamp = 0;

        private static bool isTS1 = true;
        /// <summary>
        /// Picks which x axis reset and init build: "Seconds" with a step of 1 when true, "Samples"
        /// with a step of 50 when false.
        /// </summary>
        private static bool isTimeAxisEnabled = true;
        private static bool isSetDefaultSlotEnabled = true;

        private static int x_counter = 0;
        /// <summary>
        /// Shared by all view model instances; the DataHandler class keeps a separate instance
        /// field of the same name, so writing this one does not change that one.
        /// </summary>
        public static ViewCommand e_appState = ViewCommand.STOP;

        /// <summary>
        /// Rebuilds the math plot from mathOperationViewModel.Lst_Expr. It clears counters and
        /// collections, decides whether plotting is allowed, adds a fresh x axis, adds one series
        /// and one DEFAULT checkbox state per expression, then hands the expressions to
        /// populateExpressions.
        /// </summary>
        public void ResetMathDataPlotParams()
        {
            try
            {
                // Lets callers suppress the whole rebuild while the flag is set.
                if (skipResetMathPlotDataParams)
                    return;

                // Returns silently until these collections exist; InitMathOperationGraph creates
                // all of them except XAxisMathOperation.
                if (SlotsUsedMathOperation == null || ExprMathOperationChecked == null || 
                    LineSeriesCollectionMathOperation == null || XAxisMathOperation == null || 
                    Expr_1 == null || Expr_2 == null || Expr_3 == null || Expr_4 == null)
                    return;

                Console.WriteLine("ResetMathDataPlotParams");
                SampleCountMathOperation = 0;
                currentTimeStampMathOperation = 0;
                prevTimeStampMathOperation = 0;
                AllowedToPlot = true;
                NotAllowedPopupMessage = string.Empty;
                SlotsUsedMathOperation?.Clear();
                ExprMathOperationChecked?.Clear();

                // Series are cleared only when the collection is attached to a chart; an
                // unattached collection keeps its old series, and the new ones below are appended
                // to them.
                if (LineSeriesCollectionMathOperation.Chart != null)
                {
                    LineSeriesCollectionMathOperation?.Clear();
                }
                XAxisMathOperation?.Clear();
                Console.WriteLine("ResetMathDataPlotParams");
                // Names of the slots currently selected; every counted source of an expression
                // must name one of these.
                List<string> cl_string_of_stored_current_slot_name = checkAvailableSlotList();
                // The first invalid expression, or the first one with an unselected source, stops
                // the scan, so SlotsUsedMathOperation then holds only the slots of the expressions
                // checked so far.
                foreach (ExpressionClass cr_expr in mathOperationViewModel.Lst_Expr)
                {
                    if (cr_expr.ValidExpression == false)
                    {
                        AllowedToPlot = false;
                        NotAllowedPopupMessage = "One or more expression(s) is/are invalid.";
                        break;
                    }
                    char[] Delimiter = { ';' };
                    char[] Delimiter_ = { ',' };
                    // The formulation string is ';'-separated: field 0 holds comma-separated
                    // coefficients, field 2 slot names and field 4 channel names, each indexed by
                    // source position j up to ExpressionSourceCount.
                    string[] SplitText_Expression = cr_expr.ExpressionFormulationString.Split(Delimiter);
                    string[] SplitText_Coefficient = SplitText_Expression[0].Split(Delimiter_);
                    string[] SplitText_SlotName = SplitText_Expression[2].Split(Delimiter_);
                    string[] SplitText_ChannelName = SplitText_Expression[4].Split(Delimiter_);
                    bool isNeededSlotSelected = true;
                    for (int j = 0; j < cr_expr.ExpressionSourceCount; j++)
                    {
                        // A source counts only when its channel and its coefficient are both not
                        // "0". Example: coefficients "2,0", slots "SlotA,SlotB", channels "1,1",
                        // with only SlotB selected. At j=0 the coefficient is 2, the channel 1 and
                        // SlotA unselected, so plotting is refused.
                        if (SplitText_ChannelName[j] != "0" && SplitText_Coefficient[j] != "0")
                        {
                            if (SplitText_SlotName[j] != "No source" &&
                                !cl_string_of_stored_current_slot_name.Contains(SplitText_SlotName[j]))
                            {
                                isNeededSlotSelected = false;
                                break;
                            }
                        }
                        // Every named slot is recorded once, even for sources with a zero
                        // coefficient or channel.
                        if (SplitText_SlotName[j] != "No source" &&
                                !SlotsUsedMathOperation.Contains(SplitText_SlotName[j]))
                        {
                            SlotsUsedMathOperation.Add(SplitText_SlotName[j]);
                        }
                    }
                    if (!isNeededSlotSelected)
                    {
                        AllowedToPlot = false;
                        NotAllowedPopupMessage = "One or more expression(s) has/have unselected slot as source.";
                        break;
                    }
                }
                if (isTimeAxisEnabled)
                {
                    Separator separator = new Separator { Step = 1 };
                    XAxisMathOperation.Add(new Axis
                    {
                        Title = "Seconds",
                        Separator = separator,
                        DisableAnimations = true
                    });
                }
                else
                {
                    Separator separator = new Separator { Step = 50 };
                    XAxisMathOperation.Add(new Axis
                    {
                        Title = "Samples",
                        Separator = separator,
                        DisableAnimations = true

                    });
                }
                Expr_1?.Clear();
                Expr_2?.Clear();
                Expr_3?.Clear();
                Expr_4?.Clear();
                // Series and checkbox states are built for every expression even when plotting was
                // refused above; series i takes colour LineColor_D1[i], so that list needs one
                // entry per expression.
                for (int i = 0; i < mathOperationViewModel.Lst_Expr.Count; i++)
                {
                    ExprMathOperationChecked.Add(CHECKBOX_STATE.DEFAULT);
                    string channel_name_ = "Expr_" + (i + 1).ToString();
                    LineSeriesCollectionMathOperation.Add(new LineSeries
                    {
                        Name = "lineseries_" + channel_name_,
                        Title = channel_name_,
                        LineSmoothness = 1,
                        StrokeThickness = 1,
                        PointGeometry = null,
                        Stroke = LineColor_D1[i],
                        Fill = Brushes.Transparent,
                        ScalesYAt = 0
                    });
                }

                populateExpressions(mathOperationViewModel.Lst_Expr);
                // The refusal popup is shown only after the plot has been rebuilt.
                if (!AllowedToPlot)
                {
                    DisplayMessage(NotAllowedPopupMessage);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a formulation string with fewer than five fields, is logged
                // here and leaves the plot partly rebuilt.
                Console.WriteLine("Exception in ResetMathDataPlotParams : " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the counters and empties the four expression buffers without touching axes,
        /// series or subscriptions.
        /// </summary>
        private void clearMathOperationData()
        {
            SampleCountMathOperation = 0;
            currentTimeStampMathOperation = 0;
            prevTimeStampMathOperation = 0;
            Expr_1?.Clear();
            Expr_2?.Clear();
            Expr_3?.Clear();
            Expr_4?.Clear();
        }

        /// <summary>
        /// Must run before ResetMathDataPlotParams, which returns early while these collections are
        /// null; it adds to XAxisMathOperation without creating it, so that collection must already
        /// exist.
        /// </summary>
        public void InitMathOperationGraph()
        {
            SampleCountMathOperation = 0;
            currentTimeStampMathOperation = 0;
            prevTimeStampMathOperation = 0;
            SlotsUsedMathOperation = new List<string>();
            LineSeriesCollectionMathOperation = new SeriesCollection();
            AllowedToPlot = true;
            IsMathDataPlotWindowOpen = false;
            ExprMathOperationChecked = new List<CHECKBOX_STATE>();
            if (isTimeAxisEnabled)
            {
                Separator separator = new Separator { Step = 1 };
                XAxisMathOperation.Add(new Axis
                {
                    Title = "Seconds",
                    Separator = separator,
                    DisableAnimations = true
                });
            }
            else
            {
                Separator separator = new Separator { Step = 50 };
                XAxisMathOperation.Add(new Axis
                {
                    Title = "Samples",
                    Separator = separator,
                    DisableAnimations = true

                });
            }
            // Y labels use up to seven significant digits in invariant culture, e.g. 1234.56789
            // shows as 1234.568.
            YFormatterMathOperation = value => value.ToString("G7",
                                        System.Globalization.CultureInfo.InvariantCulture);
            Expr_1 = new ChartValues<DataPlotModel>();
            Expr_2 = new ChartValues<DataPlotModel>();
            Expr_3 = new ChartValues<DataPlotModel>();
            Expr_4 = new ChartValues<DataPlotModel>();
            // Checkbox changes and the closing of the plot window arrive through the mediator; the
            // close handler only clears IsMathDataPlotWindowOpen.
            Mediator.Subscribe("MathOperationGraphCheckboxStateChanged", ExpressionCheckboxCheckChanged);
            Mediator.Subscribe("MathExpressionPlottingClosed", OnMathGraphPlottingWindowClosed);
        }

        public void OnMathGraphPlottingWindowClosed(object obj)
        {
            IsMathDataPlotWindowOpen = false;
        }

        /// <summary>
        /// True when any entry is UNCHECKED or CHECKED; entries still at DEFAULT, as added by
        /// ResetMathDataPlotParams, do not count, and an empty list gives false.
        /// </summary>
        public bool AnyMathExpressionChecked()
        {
            int is_checked = 0;
            foreach (CHECKBOX_STATE state in ExprMathOperationChecked)
            {
                if (state == CHECKBOX_STATE.UNCHECKED ||
                    state == CHECKBOX_STATE.CHECKED)
                {
                    is_checked = 1;
                    break;
                }
            }
            if (is_checked == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Method to process the Multi slot sample packet and transfer it over UDP.
        /// </summary>
        /// <param name="Adpd_datasamples"></param>
        /// <param name="intrptStatus"></param>
        private void UDPtransferMultiSlot(IList<ADPD4x00DataModel> Adpd_datasamples, IntStatusData intrptStatus)
        {
            // Packet layout built below: slotCount bitmap bytes, one view byte, two unit bytes and
            // 8 bytes per selected value. Only when an interrupt was raised do 56 bytes of
            // interrupt values and one lead-on byte follow.
            byte[] CombinedData = null;
            byte[] intrptA = null;
            // One byte per slot; bits 0 to 5 mark D1, D2, S1, S2, L1 and L2 in the loop below.
            byte[] slotInfo = new byte[slotCount];
            List<string> ss1 = new List<string>();
            // Replaced on every call, so an early return leaves it empty.
            selectedSlotData = new List<double>();
            List<double> intrptdata = new List<double>();
            int CombinedData_Length = 0;
            int intrptA_Length = 0;
            // Each value is a double written as its 8 bytes.
            int varBytes = 8;

            /* Collect sample-rate and Ch1, ch2 D, S, L data */
            for (int Slot = 0; Slot < slotCount; Slot++)
            {
                // Values are appended slot by slot in ascending order, and within a slot as D1,
                // S1, L1, D2, S2, L2, which differs from the bit order in slotInfo. ss1 gets one
                // sample-rate string per active slot that has data.
                if (uarttransferclass.cl_settings.active_slot[Slot] == true)
                {
                    if (Adpd_datasamples[Slot].isDataAvailable)
                    {
                        ss1.Add((ms_graphhandler.getSampleRate((SLOTX)Slot)).ToString());
                        if (lst_SlotSelectionInfo[Slot].D1_IsChecked == true) selectedSlotData.Add(Adpd_datasamples[Slot].CH1_data.Dark);
                        if (lst_SlotSelectionInfo[Slot].S1_IsChecked == true) selectedSlotData.Add(Adpd_datasamples[Slot].CH1_data.Signal);
                        if (lst_SlotSelectionInfo[Slot].L1_IsChecked == true) selectedSlotData.Add(Adpd_datasamples[Slot].CH1_data.Lit);
                        if (lst_SlotSelectionInfo[Slot].D2_IsChecked == true) selectedSlotData.Add(Adpd_datasamples[Slot].CH2_data.Dark);
                        if (lst_SlotSelectionInfo[Slot].S2_IsChecked == true) selectedSlotData.Add(Adpd_datasamples[Slot].CH2_data.Signal);
                        if (lst_SlotSelectionInfo[Slot].L2_IsChecked == true) selectedSlotData.Add(Adpd_datasamples[Slot].CH2_data.Lit);
                    }
                }
            }
            // Nothing is sent when no checked channel of an active slot had data.
            if (selectedSlotData.Count == 0)
            {
                return;
            }

            /* Prepare to send bitmap info to M2M2 application */
            for (int Slot = 0; Slot < slotCount; Slot++)
            {
                if (uarttransferclass.cl_settings.active_slot[Slot] == true)
                {
                    if (lst_SlotSelectionInfo[Slot].D1_IsChecked == true)
                    {
                        if (Adpd_datasamples[Slot].isDataAvailable)
                        {
                            // Example: slot 0 active with data, with D1 and S1 checked, sets bits
                            // 0 and 2, so slotInfo[0] becomes 5.
                            Set(ref slotInfo, 0, Slot);
                        }
                    }

                    if (lst_SlotSelectionInfo[Slot].S1_IsChecked == true)
                    {
                        if (Adpd_datasamples[Slot].isDataAvailable)
                        {
                            Set(ref slotInfo, 2, Slot);
                        }
                    }

                    if (lst_SlotSelectionInfo[Slot].L1_IsChecked == true)
                    {
                        if (Adpd_datasamples[Slot].isDataAvailable)
                        {
                            Set(ref slotInfo, 4, Slot);
                        }
                    }

                    if (lst_SlotSelectionInfo[Slot].D2_IsChecked == true)
                    {
                        if (Adpd_datasamples[Slot].isDataAvailable)
                        {
                            Set(ref slotInfo, 1, Slot);
                        }
                    }

                    if (lst_SlotSelectionInfo[Slot].S2_IsChecked == true)
                    {
                        if (Adpd_datasamples[Slot].isDataAvailable)
                        {
                            Set(ref slotInfo, 3, Slot);
                        }
                    }

                    if (lst_SlotSelectionInfo[Slot].L2_IsChecked == true)
                    {
                        if (Adpd_datasamples[Slot].isDataAvailable)
                        {
                            Set(ref slotInfo, 5, Slot);
                        }
                    }
                }
            }

            // Bit 0 of the view byte is always set; bit 4 is set when an interrupt was raised.
            byte[] viewInfoA = viewInfo(intrptStatus.isInterruptRaised);
            byte[] unitInfoA = unitInfo();

            /* Copying all samples of ch1 and ch2 data */
            CombinedData_Length = selectedSlotData.Count * varBytes;
            CombinedData = new byte[CombinedData_Length];
            // Value csc lands at offset csc * 8, in the machine byte order that BitConverter
            // produces.
            for (int csc = 0; csc < selectedSlotData.Count; csc++)
            {
                Array.Copy(BitConverter.GetBytes(selectedSlotData[csc]), 0, CombinedData, (csc) * varBytes, varBytes);
            }

            /* Prepare to send additional interrupt register values */
            byte[] leadON_Status = new byte[1];
            // Seven interrupt status values are appended in this fixed order. With no interrupt,
            // intrptA stays null and concatData leaves out both the interrupt bytes and the
            // lead-on byte.
            if (intrptStatus.isInterruptRaised)
            {
                intrptdata.Add(intrptStatus.intStatus_data);
                intrptdata.Add(intrptStatus.intStatus_lv0);
                intrptdata.Add(intrptStatus.intStatus_lv1);
                intrptdata.Add(intrptStatus.intStatus_seq);
                intrptdata.Add(intrptStatus.intStatus_timestamp);
                intrptdata.Add(intrptStatus.intStatus_ts1);
                intrptdata.Add(intrptStatus.intStatus_ts2);

                {
                    if (intrptStatus.isLeadsONdetected)
                    {
                        // Bit 0 of the lead-on byte marks detected leads; this byte is sent only
                        // together with interrupt data.
                        Set(ref leadON_Status, 0, 0);
                    }

                    intrptA_Length = 0;
                    intrptA_Length = intrptdata.Count * varBytes;
                    intrptA = new byte[intrptA_Length];
                    for (int csc = 0; csc < intrptdata.Count; csc++)
                    {
                        Array.Copy(BitConverter.GetBytes(intrptdata[csc]), 0, intrptA, (csc) * varBytes, varBytes);
                    }
                }
            }
            // Example: one selected value and no interrupt give slotCount + 1 + 2 + 8 bytes.
            CombinedPkt = concatData(slotInfo, viewInfoA, unitInfoA, CombinedData, intrptA, leadON_Status);
            // The returned slot index is used directly into Adpd_datasamples to pick the timestamp
            // sent with the packet.
            higherdataSlot = Calculate_HighDataRate(ss1);
            higherTimeStamp = Adpd_datasamples[higherdataSlot].TimeStamp;

            if (selectedSlotData.Count != 0)
            {
                if (m_udp != null)
                {
                    m_udp.SendPacketThroughUDP(CombinedPkt, higherTimeStamp, UDPTransferClass.DataFormat.Bytes,
                       UDPTransferClass.ViewHeader.ADPD4000, numberOfSamples);
                }
            }
            else
                return;
        }

        /// <summary>
        /// API to compute the higher Data Rate slot
        /// </summary>
        /// <param name="samplerates"></param>
        /// <returns></returns>
        public int Calculate_HighDataRate(List<string> samplerates)
        {
            // Parses each rate string, takes the largest and returns the slot whose entry in
            // dict_slotx_SampleRate equals it. The search covers the whole dictionary, so on a tie
            // the first matching entry wins. A parse failure is logged and gives 0.
            int highdatarate_slotIndex = 0;

            try
            {
                var sortedarraySamplerates = samplerates.ToArray();
                var sample_rates = Array.ConvertAll(sortedarraySamplerates, double.Parse);
                Array.Sort(sample_rates); //Ascending
                Array.Reverse(sample_rates); //Descending
                {
                    double odr_val = 0;
                    for (int i = 0; i < sample_rates.Length; i++)
                    {
                        if (odr_val < sample_rates[i])
                        {
                            odr_val = sample_rates[i];
                        }
                    }

                    // When no entry equals the maximum, FirstOrDefault yields a default pair, and
                    // the key's default value is returned.
                    var slotValue = (ms_graphhandler.dict_slotx_SampleRate.FirstOrDefault(x => x.Value == odr_val)).Key;

                    highdatarate_slotIndex = (int)slotValue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_HighDataRate API: " + ex.Message);
            }
            return highdatarate_slotIndex;
        }

        /// <summary>
        /// Sets bit pos of aByte[index] and leaves the other bits; e.g. pos 4 on 0x01 gives 0x11.
        /// </summary>
        public static void Set(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] | (1 << pos));
        }

        public static void Clear(ref byte[] aByte, int pos, int index)
        {
            // Clears bit pos of aByte[index]; e.g. pos 0 on 0x11 gives 0x10.
            aByte[index] = (byte)(aByte[index] & ~(1 << pos));
        }

        /// <summary>
        /// Writes the parts in argument order. The interrupt data and lead-on byte are written only
        /// when intrptData is non-null, and leadONinfo must then be non-null as well.
        /// </summary>
        public byte[] concatData(byte[] slotInfo, byte[] viewInfo, byte[] unitInfo, byte[] Data, byte[] intrptData,byte[] leadONinfo)
        {
            int intrptLength = 0;
            int leadON_length = 0;
            if (intrptData != null)
            {
                intrptLength = intrptData.Length;
                leadON_length= leadONinfo.Length;
            }
            // Zero-filled at the full length and returned as is if a write throws; otherwise it is
            // replaced by the stream contents.
            byte[] rv = new byte[slotInfo.Length + viewInfo.Length + unitInfo.Length + Data.Length + intrptLength + leadON_length];

            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(slotInfo, 0, slotInfo.Length);
                    stream.Write(viewInfo, 0, viewInfo.Length);
                    stream.Write(unitInfo, 0, unitInfo.Length);
                    stream.Write(Data, 0, Data.Length);
                    if (intrptData != null)
                    {
                        stream.Write(intrptData, 0, intrptData.Length);
                        stream.Write(leadONinfo, 0, leadONinfo.Length);
                    }
                    rv = stream.ToArray();
                }
            }
            catch (Exception er)
            {
                Console.WriteLine(" Error in concat byte array = " + er);
            }
            return rv;
        }

        public byte[] viewInfo(bool is_intrp_raised)
        {
            byte[] viewInfoBytes1 = new byte[1];
            try
            {
                Set(ref viewInfoBytes1, 0, 0);
                if (is_intrp_raised)
                {
                    Set(ref viewInfoBytes1, 4, 0);
                }
                return viewInfoBytes1;
            }
            catch (Exception er)
            {
                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ() = " + er);
            }
            // Reached only when the try block throws, in which case callers get null.
            return null;
        }

        public byte[] unitInfo()
        {
            // Always two zero bytes, filling the unit field of the packet.
            byte[] unitInfoBytes = new byte[2];
            return unitInfoBytes;
        }
    }
}

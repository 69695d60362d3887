/*
 * Rebuilds the view's ZedGraph curves from scratch, dropping any data plotted before the call. It
 * fills the six per-slot color lists and clears the multi-slot pane. It then gives that pane six
 * empty rolling buffers and curves per slot. Depending on the text in cmbOverlapOpr, it clears
 * DataXYPane and DataXYPane_Double_Slot and adds twelve stream curves plus OprLine to them. The
 * point buffers are all new locals, so the curve fields that are assigned (Dark_ch1,
 * Signal1_stream1_ch1, OprLine and the rest) become the only way other code reaches them.
 * GraphRedraw runs last, after the curves exist.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ZedGraph;


namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region Graph

        /// <summary>
        /// Preconditions come from the indexing below. NO_OF_SLOTS must be at most twelve, because
        /// each color list gains twelve entries per call and curve i reads entry i. slot_List needs
        /// 6 * NO_OF_SLOTS entries, and the arrays Dark_ch1 through Lit_ch2 need NO_OF_SLOTS
        /// elements each. A shortfall throws inside the try and stops the rebuild at that point.
        /// </summary>
        public void ZedgraphCurve()
        {
            try
            {
                #region Variables

                // These are the twelve single-stream buffers: one per signal kind (Dk, Lit, Sig),
                // channel and stream (SS1, SS2). Each is a ZedGraph rolling list of
                // RollingBufferSize points that overwrites its oldest point once full. Being
                // locals, they make every stream curve start empty on each call.
                RollingPointPairList list_Dk_Ch1_SS1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Dk_Ch2_SS1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Lit_Ch1_SS1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Lit_Ch2_SS1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Sig_Ch1_SS1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Sig_Ch2_SS1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Dk_Ch1_SS2_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Dk_Ch2_SS2_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Lit_Ch1_SS2_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Lit_Ch2_SS2_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Sig_Ch1_SS2_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Sig_Ch2_SS2_1L1 = new RollingPointPairList(RollingBufferSize);

                // This buffer feeds OprLine, which each mode branch below attaches to
                // DataXYPane_Double_Slot.
                RollingPointPairList list_Operation_Ch1_1L1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list_Operation_Ch2_1L1 = new RollingPointPairList(RollingBufferSize);

                // The per-slot buffers are held as object, so each element is cast to IPointList
                // when its curve is made. The first loop below fills every element before the
                // second loop reads them.
                object[] list_Dk_Ch1_SS1_S = new object[NO_OF_SLOTS];
                object[] list_Dk_Ch2_SS1_S = new object[NO_OF_SLOTS];
                object[] list_Lit_Ch1_SS1_S = new object[NO_OF_SLOTS];
                object[] list_Lit_Ch2_SS1_S = new object[NO_OF_SLOTS];
                object[] list_Sig_Ch1_SS1_S = new object[NO_OF_SLOTS];
                object[] list_Sig_Ch2_SS1_S = new object[NO_OF_SLOTS];
                #endregion

                #region Slot Curve Color

                // Each color list receives three groups of four colors per call, and slot curve i
                // takes entry i. For the dark and signal lists the groups repeat, so slot 5 gets
                // SkyBlue for Dark1, the same as slot 1.
                Dark1_Curve_Color.Add(Color.Blue);
                Dark1_Curve_Color.Add(Color.SkyBlue);
                Dark1_Curve_Color.Add(Color.Brown);
                Dark1_Curve_Color.Add(Color.PaleVioletRed);

                Dark1_Curve_Color.Add(Color.Blue);
                Dark1_Curve_Color.Add(Color.SkyBlue);
                Dark1_Curve_Color.Add(Color.Brown);
                Dark1_Curve_Color.Add(Color.PaleVioletRed);

                Dark1_Curve_Color.Add(Color.Blue);
                Dark1_Curve_Color.Add(Color.SkyBlue);
                Dark1_Curve_Color.Add(Color.Brown);
                Dark1_Curve_Color.Add(Color.PaleVioletRed);

                Signal1_Curve_Color.Add(Color.Green);
                Signal1_Curve_Color.Add(Color.Magenta);
                Signal1_Curve_Color.Add(Color.DarkGoldenrod);
                Signal1_Curve_Color.Add(Color.RoyalBlue);

                Signal1_Curve_Color.Add(Color.Green);
                Signal1_Curve_Color.Add(Color.Magenta);
                Signal1_Curve_Color.Add(Color.DarkGoldenrod);
                Signal1_Curve_Color.Add(Color.RoyalBlue);

                Signal1_Curve_Color.Add(Color.Green);
                Signal1_Curve_Color.Add(Color.Magenta);
                Signal1_Curve_Color.Add(Color.DarkGoldenrod);
                Signal1_Curve_Color.Add(Color.RoyalBlue);

                // The lit lists do not repeat one group of four, so their colors change between
                // slots 0 to 3 and slots 4 to 11. For example, Lit1 gives slot 0 OliveDrab and
                // slot 4 Magenta.
                Lit1_Curve_Color.Add(Color.OliveDrab);
                Lit1_Curve_Color.Add(Color.DodgerBlue);
                Lit1_Curve_Color.Add(Color.Green);
                Lit1_Curve_Color.Add(Color.Orange);

                Lit1_Curve_Color.Add(Color.Magenta);
                Lit1_Curve_Color.Add(Color.Blue);
                Lit1_Curve_Color.Add(Color.Olive);
                Lit1_Curve_Color.Add(Color.BlueViolet);

                Lit1_Curve_Color.Add(Color.Magenta);
                Lit1_Curve_Color.Add(Color.Red);
                Lit1_Curve_Color.Add(Color.Orange);
                Lit1_Curve_Color.Add(Color.Blue);

                Dark2_Curve_Color.Add(Color.Red);
                Dark2_Curve_Color.Add(Color.Orange);
                Dark2_Curve_Color.Add(Color.Turquoise);
                Dark2_Curve_Color.Add(Color.Olive);

                Dark2_Curve_Color.Add(Color.Red);
                Dark2_Curve_Color.Add(Color.Orange);
                Dark2_Curve_Color.Add(Color.Turquoise);
                Dark2_Curve_Color.Add(Color.Olive);

                Dark2_Curve_Color.Add(Color.Red);
                Dark2_Curve_Color.Add(Color.Orange);
                Dark2_Curve_Color.Add(Color.Turquoise);
                Dark2_Curve_Color.Add(Color.Olive);

                Signal2_Curve_Color.Add(Color.Black);
                Signal2_Curve_Color.Add(Color.DeepPink);
                Signal2_Curve_Color.Add(Color.DarkViolet);
                Signal2_Curve_Color.Add(Color.Gray);

                Signal2_Curve_Color.Add(Color.Black);
                Signal2_Curve_Color.Add(Color.DeepPink);
                Signal2_Curve_Color.Add(Color.DarkViolet);
                Signal2_Curve_Color.Add(Color.Gray);

                Signal2_Curve_Color.Add(Color.Black);
                Signal2_Curve_Color.Add(Color.DeepPink);
                Signal2_Curve_Color.Add(Color.DarkViolet);
                Signal2_Curve_Color.Add(Color.Gray);

                // Within Lit2 some colors recur across groups. Indexes 2, 6, 8 and 10 are all
                // Blue, so those slots share a lit channel 2 color.
                Lit2_Curve_Color.Add(Color.MediumOrchid);
                Lit2_Curve_Color.Add(Color.Magenta);
                Lit2_Curve_Color.Add(Color.Blue);
                Lit2_Curve_Color.Add(Color.BlueViolet);

                Lit2_Curve_Color.Add(Color.Orange);
                Lit2_Curve_Color.Add(Color.Magenta);
                Lit2_Curve_Color.Add(Color.Blue);
                Lit2_Curve_Color.Add(Color.SkyBlue);

                Lit2_Curve_Color.Add(Color.Blue);
                Lit2_Curve_Color.Add(Color.Magenta);
                Lit2_Curve_Color.Add(Color.Blue);
                Lit2_Curve_Color.Add(Color.DarkOrange);
                #endregion

                // Clearing first removes the curves from the previous call. The pane then ends
                // with exactly six curves per slot instead of gaining six more on every rebuild.
                Multislot_Pane.CurveList.Clear();
                // This is set before the loop, so every per-slot buffer holds up to 1000 points,
                // separately from RollingBufferSize, which sizes the stream buffers.
                multi_RollingBufferSize = 1000;
                // The loop gives every slot six fresh buffers. The next loop needs all of them
                // set, since an unset element would reach AddCurve as a null point list.
                for (int qqq = 0; qqq < NO_OF_SLOTS; qqq++)
                {
                    list_Dk_Ch1_SS1_S[qqq] = new RollingPointPairList(multi_RollingBufferSize);
                    list_Dk_Ch2_SS1_S[qqq] = new RollingPointPairList(multi_RollingBufferSize);
                    list_Sig_Ch1_SS1_S[qqq] = new RollingPointPairList(multi_RollingBufferSize);
                    list_Sig_Ch2_SS1_S[qqq] = new RollingPointPairList(multi_RollingBufferSize);
                    list_Lit_Ch1_SS1_S[qqq] = new RollingPointPairList(multi_RollingBufferSize);
                    list_Lit_Ch2_SS1_S[qqq] = new RollingPointPairList(multi_RollingBufferSize);

                }
                // Builds six curves per slot on Multislot_Pane and stores them in the slot-indexed
                // arrays. Those arrays are then the handles to the per-slot buffers.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    // The symbol type is the slot count cast to SymbolType, so the marker style
                    // depends on NO_OF_SLOTS.
                    Dark_ch1[i] = Multislot_Pane.AddCurve("", (IPointList)list_Dk_Ch1_SS1_S[i], Dark1_Curve_Color[i], (SymbolType)NO_OF_SLOTS);
                    Dark_ch2[i] = Multislot_Pane.AddCurve("", (IPointList)list_Dk_Ch2_SS1_S[i], Dark2_Curve_Color[i], (SymbolType)NO_OF_SLOTS);
                    Signal_ch1[i] = Multislot_Pane.AddCurve("", (IPointList)list_Sig_Ch1_SS1_S[i], Signal1_Curve_Color[i], (SymbolType)NO_OF_SLOTS);
                    Signal_ch2[i] = Multislot_Pane.AddCurve("", (IPointList)list_Sig_Ch2_SS1_S[i], Signal2_Curve_Color[i], (SymbolType)NO_OF_SLOTS);
                    Lit_ch1[i] = Multislot_Pane.AddCurve("", (IPointList)list_Lit_Ch1_SS1_S[i], Lit1_Curve_Color[i], (SymbolType)NO_OF_SLOTS);
                    Lit_ch2[i] = Multislot_Pane.AddCurve("", (IPointList)list_Lit_Ch2_SS1_S[i], Lit2_Curve_Color[i], (SymbolType)NO_OF_SLOTS);

                    // Y-axis index 1 is the default for every slot curve. It stays when the
                    // matching checkbox state below is zero.
                    Dark_ch1[i].YAxisIndex = 1;
                    Signal_ch1[i].YAxisIndex = 1;
                    Lit_ch1[i].YAxisIndex = 1;
                    Dark_ch2[i].YAxisIndex = 1;
                    Signal_ch2[i].YAxisIndex = 1;
                    Lit_ch2[i].YAxisIndex = 1;

                    // yaxiss assign
                    if ((int)slot_List[i * 6].CheckboxState != 0)
                        Dark_ch1[i].YAxisIndex = (int)slot_List[i * 6].CheckboxState;
                    // slot_List holds six entries per slot in the order Dark ch1, Signal ch1, Lit
                    // ch1, Dark ch2, Signal ch2, Lit ch2. Slot i therefore reads entries 6i to 6i
                    // + 5; slot 2 reads entries 12 to 17. A nonzero state, as in the Dark ch1
                    // check just above, becomes the curve's Y-axis index directly, so a state of 2
                    // moves that curve to axis index 2.
                    if ((int)slot_List[i * 6 + 1].CheckboxState != 0)
                        Signal_ch1[i].YAxisIndex = (int)slot_List[i * 6 + 1].CheckboxState;
                    if ((int)slot_List[i * 6 + 2].CheckboxState != 0)
                        Lit_ch1[i].YAxisIndex = (int)slot_List[i * 6 + 2].CheckboxState;
                    if ((int)slot_List[i * 6 + 3].CheckboxState != 0)
                        Dark_ch2[i].YAxisIndex = (int)slot_List[i * 6 + 3].CheckboxState;
                    if ((int)slot_List[i * 6 + 4].CheckboxState != 0)
                        Signal_ch2[i].YAxisIndex = (int)slot_List[i * 6 + 4].CheckboxState;
                    if ((int)slot_List[i * 6 + 5].CheckboxState != 0)
                        Lit_ch2[i].YAxisIndex = (int)slot_List[i * 6 + 5].CheckboxState;

                    // Every slot curve is drawn with a line width of 1.
                    Dark_ch1[i].Line.Width = 1;
                    Dark_ch1[i].Line.Width = 1;
                    Dark_ch2[i].Line.Width = 1;
                    Dark_ch2[i].Line.Width = 1;
                    Signal_ch1[i].Line.Width = 1;
                    Signal_ch1[i].Line.Width = 1;
                    Signal_ch2[i].Line.Width = 1;
                    Signal_ch2[i].Line.Width = 1;
                    Lit_ch1[i].Line.Width = 1;
                    Lit_ch1[i].Line.Width = 1;
                    Lit_ch2[i].Line.Width = 1;
                    Lit_ch2[i].Line.Width = 1;

                }


                // The mode is matched by the exact text of cmbOverlapOpr against noOverLap,
                // overLap and operation. If the text matches none of them, DataXYPane,
                // DataXYPane_Double_Slot and the stream curve fields keep what they had. The
                // multi-slot pane, however, has already been rebuilt by then.
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    ////CLEAR OPERATION CURVE IF DATA MODE IS WITHOUNT OVER LAP DATA
                    DataXYPane.CurveList.Clear();
                    // Without overlap, stream 1 curves go on DataXYPane and stream 2 curves plus
                    // OprLine go on DataXYPane_Double_Slot, so each pane shows one stream.
                    DataXYPane_Double_Slot.CurveList.Clear();
                    Dark1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch1_SS1_1L1, Color.DarkGoldenrod, (SymbolType)NO_OF_SLOTS);
                    Signal1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch1_SS1_1L1, Color.DarkCyan, (SymbolType)NO_OF_SLOTS);
                    Lit1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch1_SS1_1L1, Color.Crimson, (SymbolType)NO_OF_SLOTS);

                    Dark2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch2_SS1_1L1, Color.Indigo, (SymbolType)NO_OF_SLOTS);
                    Signal2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch2_SS1_1L1, Color.Black, (SymbolType)NO_OF_SLOTS);
                    Lit2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch2_SS1_1L1, Color.OliveDrab, (SymbolType)NO_OF_SLOTS);

                    Dark1_stream2_ch1 = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Dk_Ch1_SS2_1L1, Color.DarkTurquoise, (SymbolType)NO_OF_SLOTS);
                    Signal1_stream2_ch1 = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Sig_Ch1_SS2_1L1, Color.Magenta, (SymbolType)NO_OF_SLOTS);
                    Lit1_stream2_ch1 = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Lit_Ch1_SS2_1L1, Color.DarkViolet, (SymbolType)NO_OF_SLOTS);

                    Dark2_stream2_ch2 = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Dk_Ch2_SS2_1L1, Color.DarkOrange, (SymbolType)NO_OF_SLOTS);
                    Signal2_stream2_ch2 = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Sig_Ch2_SS2_1L1, Color.DeepPink, (SymbolType)NO_OF_SLOTS);
                    Lit2_stream2_ch2 = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Lit_Ch2_SS2_1L1, Color.LimeGreen, (SymbolType)NO_OF_SLOTS);

                    // OprLine is added to DataXYPane_Double_Slot in all three modes, on its own
                    // buffer.
                    OprLine = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Operation_Ch1_1L1, Color.DarkBlue, (SymbolType)NO_OF_SLOTS);

                    // Every stream curve uses Y-axis index 0 here, because each pane carries only
                    // one stream in this mode.
                    Dark1_stream1_ch1.YAxisIndex = 0;
                    Signal1_stream1_ch1.YAxisIndex = 0;
                    Lit1_stream1_ch1.YAxisIndex = 0;
                    Dark2_stream1_ch2.YAxisIndex = 0;
                    Signal2_stream1_ch2.YAxisIndex = 0;
                    Lit2_stream1_ch2.YAxisIndex = 0;
                    Dark1_stream2_ch1.YAxisIndex = 0;
                    Signal1_stream2_ch1.YAxisIndex = 0;
                    Lit1_stream2_ch1.YAxisIndex = 0;
                    Dark2_stream2_ch2.YAxisIndex = 0;
                    Signal2_stream2_ch2.YAxisIndex = 0;
                    Lit2_stream2_ch2.YAxisIndex = 0;
                }
                else if (cmbOverlapOpr.Text == overLap)
                {
                    ////CLEAR OPERATION CURVE IF DATA MODE IS WITH OVER LAP DATA
                    DataXYPane.CurveList.Clear();
                    // With overlap, both streams share DataXYPane, and only OprLine is placed on
                    // DataXYPane_Double_Slot.
                    DataXYPane_Double_Slot.CurveList.Clear();
                    Dark1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch1_SS1_1L1, Color.DarkGoldenrod, (SymbolType)NO_OF_SLOTS);
                    Signal1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch1_SS1_1L1, Color.DarkCyan, (SymbolType)NO_OF_SLOTS);
                    Lit1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch1_SS1_1L1, Color.Crimson, (SymbolType)NO_OF_SLOTS);

                    Dark2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch2_SS1_1L1, Color.Indigo, (SymbolType)NO_OF_SLOTS);
                    Signal2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch2_SS1_1L1, Color.Black, (SymbolType)NO_OF_SLOTS);
                    Lit2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch2_SS1_1L1, Color.OliveDrab, (SymbolType)NO_OF_SLOTS);

                    Dark1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch1_SS2_1L1, Color.DarkTurquoise, (SymbolType)NO_OF_SLOTS);
                    Signal1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch1_SS2_1L1, Color.Magenta, (SymbolType)NO_OF_SLOTS);
                    Lit1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch1_SS2_1L1, Color.DarkViolet, (SymbolType)NO_OF_SLOTS);

                    Dark2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch2_SS2_1L1, Color.DarkOrange, (SymbolType)NO_OF_SLOTS);
                    Signal2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch2_SS2_1L1, Color.DeepPink, (SymbolType)NO_OF_SLOTS);
                    Lit2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch2_SS2_1L1, Color.LimeGreen, (SymbolType)NO_OF_SLOTS);

                    OprLine = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Operation_Ch1_1L1, Color.DarkBlue, (SymbolType)NO_OF_SLOTS);

                    // Giving the overlaid streams different axis indexes lets each be scaled on
                    // its own axis of DataXYPane: stream 1 on index 2 and stream 2 on index 1.
                    Dark1_stream1_ch1.YAxisIndex = 2;
                    Signal1_stream1_ch1.YAxisIndex = 2;
                    Lit1_stream1_ch1.YAxisIndex = 2;
                    Dark2_stream1_ch2.YAxisIndex = 2;
                    Signal2_stream1_ch2.YAxisIndex = 2;
                    Lit2_stream1_ch2.YAxisIndex = 2;
                    Dark1_stream2_ch1.YAxisIndex = 1;
                    Signal1_stream2_ch1.YAxisIndex = 1;
                    Lit1_stream2_ch1.YAxisIndex = 1;
                    Dark2_stream2_ch2.YAxisIndex = 1;
                    Signal2_stream2_ch2.YAxisIndex = 1;
                    Lit2_stream2_ch2.YAxisIndex = 1;
                }
                else if (cmbOverlapOpr.Text == operation)
                {
                    ////CLEAR OPERATION CURVE IF DATA MODE IS WITH OPERATION LAP DATA
                    DataXYPane.CurveList.Clear();
                    // This mode builds the same curves on the same panes and axes as the overlap
                    // mode. The only difference is OprLine's axis assignment at the end.
                    DataXYPane_Double_Slot.CurveList.Clear();
                    Dark1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch1_SS1_1L1, Color.DarkGoldenrod, (SymbolType)NO_OF_SLOTS);
                    Signal1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch1_SS1_1L1, Color.DarkCyan, (SymbolType)NO_OF_SLOTS);
                    Lit1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch1_SS1_1L1, Color.Crimson, (SymbolType)NO_OF_SLOTS);

                    Dark2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch2_SS1_1L1, Color.Indigo, (SymbolType)NO_OF_SLOTS);
                    Signal2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch2_SS1_1L1, Color.Black, (SymbolType)NO_OF_SLOTS);
                    Lit2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch2_SS1_1L1, Color.OliveDrab, (SymbolType)NO_OF_SLOTS);

                    Dark1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch1_SS2_1L1, Color.DarkTurquoise, (SymbolType)NO_OF_SLOTS);
                    Signal1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch1_SS2_1L1, Color.Magenta, (SymbolType)NO_OF_SLOTS);
                    Lit1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch1_SS2_1L1, Color.DarkViolet, (SymbolType)NO_OF_SLOTS);

                    Dark2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)list_Dk_Ch2_SS2_1L1, Color.DarkOrange, (SymbolType)NO_OF_SLOTS);
                    Signal2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)list_Sig_Ch2_SS2_1L1, Color.DeepPink, (SymbolType)NO_OF_SLOTS);
                    Lit2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)list_Lit_Ch2_SS2_1L1, Color.LimeGreen, (SymbolType)NO_OF_SLOTS);

                    OprLine = DataXYPane_Double_Slot.AddCurve("", (IPointList)list_Operation_Ch1_1L1, Color.DarkBlue, (SymbolType)NO_OF_SLOTS);

                    Dark1_stream1_ch1.YAxisIndex = 2;
                    Signal1_stream1_ch1.YAxisIndex = 2;
                    Lit1_stream1_ch1.YAxisIndex = 2;
                    Dark2_stream1_ch2.YAxisIndex = 2;
                    Signal2_stream1_ch2.YAxisIndex = 2;
                    Lit2_stream1_ch2.YAxisIndex = 2;
                    Dark1_stream2_ch1.YAxisIndex = 1;
                    Signal1_stream2_ch1.YAxisIndex = 1;
                    Lit1_stream2_ch1.YAxisIndex = 1;
                    Dark2_stream2_ch2.YAxisIndex = 1;
                    Signal2_stream2_ch2.YAxisIndex = 1;
                    Lit2_stream2_ch2.YAxisIndex = 1;
                    // Index 0 refers to an axis of DataXYPane_Double_Slot, the pane OprLine was
                    // added to.
                    OprLine.YAxisIndex = 0;

                }
                // Runs after whichever branch matched, and also when none did, once all curve
                // fields have been reassigned.
                GraphRedraw();
            }
            catch (Exception CurveException)
            {
                // Only the message is written, and the exception is not rethrown. If the rebuild
                // fails partway, for example from too few colors or slot_List entries, the panes
                // keep whatever had been built when it threw, and GraphRedraw is skipped.
                Console.WriteLine(CurveException.Message);
            }
        }
        #endregion

    }
}

/*
 * Builds the ZedGraph curves for the SPO2 view. It binds fresh rolling point buffers to the
 * multi-slot pane, to the pane named DataXYPane_ROR, and to the two stream panes DataXYPane and
 * DataXYPane_Double_Slot. Per-slot curves get colors from six parallel color lists and Y axes from
 * checkbox states in slot_List. The stream curves go to one or both stream panes depending on the
 * text of cmbOverlapOpr. The resulting curve objects are stored in class fields, which are the
 * only handles left to the buffers once the method returns.
 */
using System;
using System.Drawing;
using Analog;
using ZedGraph;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Rebuilds every curve this view draws and ends with GraphRedraw. The panes, slot_List,
        /// the curve field arrays and the color lists must all exist before the call. Any exception
        /// stops the work part way and is only written to the console.
        /// </summary>
        public void ZedgraphCurve()
        {
            // Everything runs inside one try block. A failure at any step leaves the curves added
            // before it in place and skips the rest, including the final GraphRedraw.
            try
            {

                // These buffers are locals. Once AddCurve binds one to a curve, it is reachable
                // only through that curve's Points property in the fields assigned below. A
                // RollingPointPairList keeps at most its capacity of points and drops the oldest
                // when a new point is added at full capacity.
                RollingPointPairList ch1_Data1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList ch1_Data2 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList ch2_Data1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList ch2_Data2 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList sample_count_RollingPointPairList1 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList sample_count_RollingPointPairList2 = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList oprLineRollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamFilter1ch1RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamFilter1ch2RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamFilter2ch1RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamFilter2ch2RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamLit1ch1RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamLit1ch2RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamLit2ch1RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList streamLit2ch2RollingPointPairList = new RollingPointPairList(RollingBufferSize);
                // The buffer for the ROR curve is sized by rollingBufferSizeROR rather than
                // RollingBufferSize, so it can hold a different number of points than the stream
                // curves.
                RollingPointPairList rorROR = new RollingPointPairList(rollingBufferSizeROR);

                // These arrays hold one buffer per slot, for indexes 0 to NO_OF_SLOTS-1. They are
                // typed object, so each element is cast to IPointList when it is handed to
                // AddCurve.
                object[] streamch1 = new object[NO_OF_SLOTS];
                object[] streamch2 = new object[NO_OF_SLOTS];
                object[] streamFilter1ch1 = new object[NO_OF_SLOTS];
                object[] streamFilter1ch2 = new object[NO_OF_SLOTS];
                object[] streamFilter2ch1 = new object[NO_OF_SLOTS];
                object[] streamFilter2ch2 = new object[NO_OF_SLOTS];
                object[] streamLit1ch1 = new object[NO_OF_SLOTS];
                object[] streamLit1ch2 = new object[NO_OF_SLOTS];

                // Each of the six color lists gets twelve entries in slot order, and the slot loop
                // reads entry i for slot i. Add appends, so a second call grows each list to 24
                // entries, but the loop still reads only the first NO_OF_SLOTS entries. With
                // twelve entries per call, slots 0 to 11 have a color.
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

                // The Signal1 colors serve both Signal_ch1 and Signal_ch1_Filter of the same slot.
                // The Signal2 colors serve Signal_ch2 and Signal_ch2_Filter in the same way, so a
                // slot's raw and filtered signal curves share one color.
                Signal1_Curve_Color.Add(Color.Red);
                Signal1_Curve_Color.Add(Color.Green);
                Signal1_Curve_Color.Add(Color.Black);
                Signal1_Curve_Color.Add(Color.Blue);
                Signal1_Curve_Color.Add(Color.Green);
                Signal1_Curve_Color.Add(Color.Magenta);
                Signal1_Curve_Color.Add(Color.DarkGoldenrod);
                Signal1_Curve_Color.Add(Color.RoyalBlue);
                Signal1_Curve_Color.Add(Color.Green);
                Signal1_Curve_Color.Add(Color.Magenta);
                Signal1_Curve_Color.Add(Color.DarkGoldenrod);
                Signal1_Curve_Color.Add(Color.RoyalBlue);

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

                Signal2_Curve_Color.Add(Color.LightSalmon);
                Signal2_Curve_Color.Add(Color.YellowGreen);
                Signal2_Curve_Color.Add(Color.DarkGray);
                Signal2_Curve_Color.Add(Color.LightBlue);
                Signal2_Curve_Color.Add(Color.Black);
                Signal2_Curve_Color.Add(Color.DeepPink);
                Signal2_Curve_Color.Add(Color.DarkViolet);
                Signal2_Curve_Color.Add(Color.Gray);
                Signal2_Curve_Color.Add(Color.Black);
                Signal2_Curve_Color.Add(Color.DeepPink);
                Signal2_Curve_Color.Add(Color.DarkViolet);
                Signal2_Curve_Color.Add(Color.Gray);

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


                // The multi-slot pane is emptied before new curves are added. Without this, each
                // call would stack another full set of per-slot curves on the old ones.
                Multislot_Pane.CurveList.Clear();
                // Each per-slot buffer created below keeps the latest 1000 points. The stream
                // buffers above use RollingBufferSize instead.
                multi_RollingBufferSize = 1000;

                // All per-slot buffers are created before any curve is added, so each AddCurve
                // call in the next loop receives a non-null list.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {

                    streamch1[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamch2[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamFilter1ch1[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamFilter1ch2[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamFilter2ch1[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamFilter2ch2[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamLit1ch1[i] = new RollingPointPairList(multi_RollingBufferSize);
                    streamLit1ch2[i] = new RollingPointPairList(multi_RollingBufferSize);
                }

                // Adds eight curves per slot to Multislot_Pane. For example, NO_OF_SLOTS = 4 gives
                // 32 curves. The curve fields are arrays indexed by slot, so each must have at
                // least NO_OF_SLOTS elements.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {

                    // streamFilter2 buffers feed the two _Filter curves, while streamFilter1
                    // buffers feed the plain Signal curves.
                    Dark_ch1[i] = Multislot_Pane.AddCurve("", (IPointList)streamch1[i], Dark1_Curve_Color[i], SymbolType.None);
                    Dark_ch2[i] = Multislot_Pane.AddCurve("", (IPointList)streamch2[i], Dark2_Curve_Color[i], SymbolType.None);
                    Signal_ch1[i] = Multislot_Pane.AddCurve("", (IPointList)streamFilter1ch1[i], Signal1_Curve_Color[i], SymbolType.None);
                    Signal_ch2[i] = Multislot_Pane.AddCurve("", (IPointList)streamFilter1ch2[i], Signal2_Curve_Color[i], SymbolType.None);
                    Lit_ch1[i] = Multislot_Pane.AddCurve("", (IPointList)streamLit1ch1[i], Lit1_Curve_Color[i], SymbolType.None);
                    Lit_ch2[i] = Multislot_Pane.AddCurve("", (IPointList)streamLit1ch2[i], Lit2_Curve_Color[i], SymbolType.None);
                    Signal_ch1_Filter[i] = Multislot_Pane.AddCurve("", (IPointList)streamFilter2ch1[i], Signal1_Curve_Color[i], SymbolType.None);
                    Signal_ch2_Filter[i] = Multislot_Pane.AddCurve("", (IPointList)streamFilter2ch2[i], Signal2_Curve_Color[i], SymbolType.None);

                    // All eight curves of the slot start on Y axis index 1. A nonzero checkbox
                    // state below can move a curve to another axis. An index refers to an entry in
                    // the pane's Y axis list, so the pane must already hold axes at the indexes
                    // used.
                    Dark_ch1[i].YAxisIndex = 1;
                    Signal_ch1[i].YAxisIndex = 1;
                    Lit_ch1[i].YAxisIndex = 1;

                    Dark_ch2[i].YAxisIndex = 1;
                    Signal_ch2[i].YAxisIndex = 1;
                    Lit_ch2[i].YAxisIndex = 1;

                    Signal_ch1_Filter[i].YAxisIndex = 1;
                    Signal_ch2_Filter[i].YAxisIndex = 1;

                    // slot_List holds six entries per slot, in this order: dark ch1, signal ch1,
                    // lit ch1, dark ch2, signal ch2, lit ch2. For slot 2 the entries are 12 to 17,
                    // so entry 16 sets the axes of Signal_ch2[2] and Signal_ch2_Filter[2]. A state
                    // of 0 keeps the default axis 1, and any other state is cast to int and used
                    // as the axis index.
                    if(slot_List[(i * 6) + 0].CheckboxState != 0)
                    {
                        Dark_ch1[i].YAxisIndex = (int)slot_List[(i * 6) + 0].CheckboxState;
                    }

                    if (slot_List[(i * 6) + 1].CheckboxState != 0)
                    {
                        // One checkbox controls both the raw and the filtered signal curve of
                        // channel 1, so the two always end up on the same axis.
                        Signal_ch1[i].YAxisIndex = (int)slot_List[(i * 6) + 1].CheckboxState;
                        Signal_ch1_Filter[i].YAxisIndex = (int)slot_List[(i * 6) + 1].CheckboxState;
                    }

                    if (slot_List[(i * 6) + 2].CheckboxState != 0)
                    {
                        Lit_ch1[i].YAxisIndex = (int)slot_List[(i * 6) + 2].CheckboxState;
                    }

                    if (slot_List[(i * 6) + 3].CheckboxState != 0)
                    {
                        Dark_ch2[i].YAxisIndex = (int)slot_List[(i * 6) + 3].CheckboxState;
                    }

                    if (slot_List[(i * 6) + 4].CheckboxState != 0)
                    {
                        Signal_ch2[i].YAxisIndex = (int)slot_List[(i * 6) + 4].CheckboxState;
                        Signal_ch2_Filter[i].YAxisIndex = (int)slot_List[(i * 6) + 4].CheckboxState;
                    }

                    if (slot_List[(i * 6) + 5].CheckboxState != 0)
                    {
                        Lit_ch2[i].YAxisIndex = (int)slot_List[(i * 6) + 5].CheckboxState;
                    }

                    // Every per-slot curve is drawn with a 1-pixel-wide line.
                    Dark_ch1[i].Line.Width = 1f;
                    Dark_ch1[i].Line.Width = 1f;

                    Dark_ch2[i].Line.Width = 1f;
                    Dark_ch2[i].Line.Width = 1f;

                    Signal_ch1[i].Line.Width = 1f;
                    Signal_ch1[i].Line.Width = 1f;

                    Signal_ch2[i].Line.Width = 1f;
                    Signal_ch2[i].Line.Width = 1f;

                    Signal_ch1_Filter[i].Line.Width = 1f;
                    Signal_ch1_Filter[i].Line.Width = 1f;

                    Signal_ch2_Filter[i].Line.Width = 1f;
                    Signal_ch2_Filter[i].Line.Width = 1f;

                    Lit_ch1[i].Line.Width = 1f;
                    Lit_ch1[i].Line.Width = 1f;

                    Lit_ch2[i].Line.Width = 1f;
                    Lit_ch2[i].Line.Width = 1f;
                }

                // Unlike the other panes, DataXYPane_ROR's curve list is not cleared here. RoRLine
                // is appended to whatever curves that pane already holds, and it keeps the default
                // Y axis.
                RoRLine = DataXYPane_ROR.AddCurve("", (IPointList)rorROR, Color.DarkCyan, SymbolType.None);

                    // The text of cmbOverlapOpr picks one of three layouts. If the text matches
                    // none of noOverLap, overLap and operation, both stream panes keep their
                    // previous curves. The stream curve fields then still point at the older
                    // curves, and the buffers created above are left unbound.
                    if(cmbOverlapOpr.Text == noOverLap)
                    {
                        // Both stream panes are cleared and rebuilt, so the stream curve fields
                        // are replaced with curves bound to the new buffers.
                        DataXYPane.CurveList.Clear();
                        DataXYPane_Double_Slot.CurveList.Clear();
                        Dark1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)ch1_Data1, Color.DarkGoldenrod, SymbolType.None);
                        Signal1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)ch2_Data1, Color.DarkCyan, SymbolType.None);
                        Lit1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)sample_count_RollingPointPairList1, Color.Crimson, SymbolType.None);
                        Dark2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)ch1_Data2, Color.Indigo, SymbolType.None);
                        Signal2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)ch2_Data2, Color.Black, SymbolType.None);
                        Lit2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)sample_count_RollingPointPairList2, Color.OliveDrab, SymbolType.None);

                        // In this layout the second set of six curves goes to
                        // DataXYPane_Double_Slot instead of DataXYPane, giving each set its own
                        // pane.
                        Dark1_stream2_ch1 = DataXYPane_Double_Slot.AddCurve("", (IPointList)streamFilter1ch1RollingPointPairList, Color.DarkTurquoise, SymbolType.None);
                        Signal1_stream2_ch1 = DataXYPane_Double_Slot.AddCurve("", (IPointList)streamFilter2ch1RollingPointPairList, Color.Magenta, SymbolType.None);
                        Lit1_stream2_ch1 = DataXYPane_Double_Slot.AddCurve("", (IPointList)streamLit1ch2RollingPointPairList, Color.DarkViolet, SymbolType.None);

                        Dark2_stream2_ch2 = DataXYPane_Double_Slot.AddCurve("", (IPointList)streamFilter1ch2RollingPointPairList, Color.DarkOrange, SymbolType.None);
                        Signal2_stream2_ch2 = DataXYPane_Double_Slot.AddCurve("", (IPointList)streamFilter2ch2RollingPointPairList, Color.DeepPink, SymbolType.None);
                        Lit2_stream2_ch2 = DataXYPane_Double_Slot.AddCurve("", (IPointList)streamLit2ch2RollingPointPairList, Color.LimeGreen, SymbolType.None);

                        // OprLine is added to DataXYPane_Double_Slot alongside the second set.
                        // This branch does not set its Y axis, so it keeps the default set by
                        // ZedGraph.
                        OprLine = DataXYPane_Double_Slot.AddCurve("", (IPointList)oprLineRollingPointPairList, Color.DarkBlue, SymbolType.None);

                        // With each set on its own pane, every stream curve uses the first Y axis
                        // of its pane.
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
                    else if(cmbOverlapOpr.Text == overLap)
                    {
                        // In the overlap layout, all twelve stream curves share DataXYPane, and
                        // DataXYPane_Double_Slot is left holding only OprLine.
                        DataXYPane.CurveList.Clear();
                        DataXYPane_Double_Slot.CurveList.Clear();
                        Dark1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)ch1_Data1, Color.DarkGoldenrod, SymbolType.None);
                        Signal1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)ch2_Data1, Color.DarkCyan, SymbolType.None);
                        Lit1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)sample_count_RollingPointPairList1, Color.Crimson, SymbolType.None);
                        Dark2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)ch1_Data2, Color.Indigo, SymbolType.None);
                        Signal2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)ch2_Data2, Color.Black, SymbolType.None);
                        Lit2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)sample_count_RollingPointPairList2, Color.OliveDrab, SymbolType.None);

                        Dark1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)streamFilter1ch1RollingPointPairList, Color.DarkTurquoise, SymbolType.None);
                        Signal1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)streamFilter2ch1RollingPointPairList, Color.Magenta, SymbolType.None);
                        Lit1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)streamLit1ch2RollingPointPairList, Color.DarkViolet, SymbolType.None);

                        Dark2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)streamFilter1ch2RollingPointPairList, Color.DarkOrange, SymbolType.None);
                        Signal2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)streamFilter2ch2RollingPointPairList, Color.DeepPink, SymbolType.None);
                        Lit2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)streamLit2ch2RollingPointPairList, Color.LimeGreen, SymbolType.None);

                        // OprLine is the only curve added to DataXYPane_Double_Slot, and this
                        // branch leaves its Y axis unset.
                        OprLine = DataXYPane_Double_Slot.AddCurve("", (IPointList)oprLineRollingPointPairList, Color.DarkBlue, SymbolType.None);

                        //Curves of Streaming data set
                        Dark1_stream1_ch1.YAxisIndex = 2;
                        // The first set uses axis index 2 and the second set uses index 1, so both
                        // scale independently on one pane. DataXYPane must therefore have at least
                        // three Y axes.
                        Signal1_stream1_ch1.YAxisIndex = 2;
                        Lit1_stream1_ch1.YAxisIndex = 2;
                        Dark2_stream1_ch2.YAxisIndex = 2;
                        Signal2_stream1_ch2.YAxisIndex = 2;
                        Lit2_stream1_ch2.YAxisIndex = 2;

                        //Curves of Filtered data set
                        Dark1_stream2_ch1.YAxisIndex = 1;
                        Signal1_stream2_ch1.YAxisIndex = 1;
                        Lit1_stream2_ch1.YAxisIndex = 1;
                        Dark2_stream2_ch2.YAxisIndex = 1;
                        Signal2_stream2_ch2.YAxisIndex = 1;
                        Lit2_stream2_ch2.YAxisIndex = 1;
                    }
                    else if (cmbOverlapOpr.Text == operation)
                    {
                        // The operation layout places the curves exactly as the overlap layout
                        // does. The one difference is that OprLine's axis is set explicitly at the
                        // end.
                        DataXYPane.CurveList.Clear();
                        DataXYPane_Double_Slot.CurveList.Clear();
                        Dark1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)ch1_Data1, Color.DarkGoldenrod, SymbolType.None);
                        Signal1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)ch2_Data1, Color.DarkCyan, SymbolType.None);
                        Lit1_stream1_ch1 = DataXYPane.AddCurve("", (IPointList)sample_count_RollingPointPairList1, Color.Crimson, SymbolType.None);
                        Dark2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)ch1_Data2, Color.Indigo, SymbolType.None);
                        Signal2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)ch2_Data2, Color.Black, SymbolType.None);
                        Lit2_stream1_ch2 = DataXYPane.AddCurve("", (IPointList)sample_count_RollingPointPairList2, Color.OliveDrab, SymbolType.None);

                        Dark1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)streamFilter1ch1RollingPointPairList, Color.DarkTurquoise, SymbolType.None);
                        Signal1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)streamFilter2ch1RollingPointPairList, Color.Magenta, SymbolType.None);
                        Lit1_stream2_ch1 = DataXYPane.AddCurve("", (IPointList)streamLit1ch2RollingPointPairList, Color.DarkViolet, SymbolType.None);

                        Dark2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)streamFilter1ch2RollingPointPairList, Color.DarkOrange, SymbolType.None);
                        Signal2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)streamFilter2ch2RollingPointPairList, Color.DeepPink, SymbolType.None);
                        Lit2_stream2_ch2 = DataXYPane.AddCurve("", (IPointList)streamLit2ch2RollingPointPairList, Color.LimeGreen, SymbolType.None);

                        OprLine = DataXYPane_Double_Slot.AddCurve("", (IPointList)oprLineRollingPointPairList, Color.DarkBlue, SymbolType.None);

                        //Curves of Streaming data set
                        Dark1_stream1_ch1.YAxisIndex = 2;
                        Signal1_stream1_ch1.YAxisIndex = 2;
                        Lit1_stream1_ch1.YAxisIndex = 2;
                        Dark2_stream1_ch2.YAxisIndex = 2;
                        Signal2_stream1_ch2.YAxisIndex = 2;
                        Lit2_stream1_ch2.YAxisIndex = 2;

                        //Curves of Filtered data set
                        Dark1_stream2_ch1.YAxisIndex = 1;
                        Signal1_stream2_ch1.YAxisIndex = 1;
                        Lit1_stream2_ch1.YAxisIndex = 1;
                        Dark2_stream2_ch2.YAxisIndex = 1;
                        Signal2_stream2_ch2.YAxisIndex = 1;
                        Lit2_stream2_ch2.YAxisIndex = 1;

                        //Opr line
                        OprLine.YAxisIndex = 0;
                    }
                    // GraphRedraw runs after whichever branch was taken, including the case where
                    // no branch matched and only the multi-slot and ROR curves changed.
                    GraphRedraw();
            }
            catch (Exception e)
            {
                // Only the exception message is printed, and nothing is rethrown. A caller cannot
                // tell from the return that setup failed.
                Console.WriteLine(e.Message);
            }

        }
    }
}

/*
 * Turns each packet of per-slot, per-channel samples into plot points and a user-defined
 * arithmetic result, and shows the SpO2 readouts. SetGraphLineItem binds the named curve fields to
 * chart curves for the chosen overlap mode, and AddDataToPlist then appends one point per slot to
 * the curve for a slot and channel. For the math line, SetMathSourceType loads the four sources,
 * then SetMathOperationType runs stages 0, 1 and 2 in order; the stages share the source0..3
 * fields and the constants in m_Operation. Most steps catch their own errors and log them to the
 * console, so those errors do not reach the caller. PrintSpO2 marshals itself onto the UI thread
 * before it updates the labels.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework.Controls;
using ZedGraph;

using BiQuadFilter;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region GraphSettings

        /// <summary>
        /// Binds the named curve fields to the chart curves by position, so the CurveList order
        /// built for each mode must be D, S, L for channel 1, then for channel 2, with stream 1
        /// before stream 2. Reordering the curves silently swaps channels. Any error, such as too
        /// few curves, is only logged, and the fields that were not reached keep their old curves.
        /// </summary>
        private void SetGraphLineItem(string OverlapMode)
        {
            try
            {
                // i is the running position in CurveList and each read post-increments it, so
                // overlap mode takes positions 0 to 11 in order. A mode string that equals none of
                // overLap, noOverLap and operation matches no branch, and nothing is assigned.
                int i = 0;

                // In overlap and operation modes both streams share zedGraph_ADPD, and stream 2 is
                // drawn against the second X axis. This needs at least 12 curves.
                if (OverlapMode == overLap)
                {
                    // The as cast gives null for a curve that is not a LineItem instead of
                    // throwing. In overlap and operation modes the IsX2Axis lines below then
                    // throw, and the catch only logs the error.
                    Dark1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark1_stream2_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal1_stream2_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit1_stream2_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark2_stream2_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal2_stream2_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit2_stream2_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    // Only the stream 2 curves are moved to X2. This method never sets IsX2Axis on
                    // the stream 1 curves, so they keep whatever axis they already had.
                    Dark1_stream2_ch1.IsX2Axis = true;
                    Signal1_stream2_ch1.IsX2Axis = true;
                    Lit1_stream2_ch1.IsX2Axis = true;

                    Dark2_stream2_ch2.IsX2Axis = true;
                    Signal2_stream2_ch2.IsX2Axis = true;
                    Lit2_stream2_ch2.IsX2Axis = true;
                }
                else if (OverlapMode == noOverLap)
                {
                    // Without overlap, stream 1 takes only positions 0 to 5 of zedGraph_ADPD, and
                    // this branch does not change IsX2Axis on any curve.
                    Dark1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    // Dual-slot-plotting
                    if (cmb_getSlot_B.Text != "PLOT_OFF")
                    {
                        // i is reset because stream 2 now comes from a second chart,
                        // zedGraph_double_slot, starting at its first curve. When cmb_getSlot_B
                        // shows "PLOT_OFF", this block is skipped and the stream 2 fields keep the
                        // curves from the last call.
                        i = 0;
                        Dark1_stream2_ch1 = zedGraph_double_slot.GraphPane.CurveList[i++] as LineItem;
                        Signal1_stream2_ch1 = zedGraph_double_slot.GraphPane.CurveList[i++] as LineItem;
                        Lit1_stream2_ch1 = zedGraph_double_slot.GraphPane.CurveList[i++] as LineItem;

                        Dark2_stream2_ch2 = zedGraph_double_slot.GraphPane.CurveList[i++] as LineItem;
                        Signal2_stream2_ch2 = zedGraph_double_slot.GraphPane.CurveList[i++] as LineItem;
                        Lit2_stream2_ch2 = zedGraph_double_slot.GraphPane.CurveList[i++] as LineItem;
                    }
                }
                else if (OverlapMode == operation)
                {
                    // Operation mode reads the same twelve positions as overlap mode, so both
                    // modes must build zedGraph_ADPD with the same curve order.
                    Dark1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit1_stream1_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit2_stream1_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark1_stream2_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal1_stream2_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit1_stream2_ch1 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark2_stream2_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Signal2_stream2_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;
                    Lit2_stream2_ch2 = zedGraph_ADPD.GraphPane.CurveList[i++] as LineItem;

                    Dark1_stream2_ch1.IsX2Axis = true;
                    Signal1_stream2_ch1.IsX2Axis = true;
                    Lit1_stream2_ch1.IsX2Axis = true;

                    Dark2_stream2_ch2.IsX2Axis = true;
                    Signal2_stream2_ch2.IsX2Axis = true;
                    Lit2_stream2_ch2.IsX2Axis = true;

                    // The result curve of the user's arithmetic is the first curve of the second
                    // chart in operation mode.
                    OprLine = zedGraph_double_slot.GraphPane.CurveList[0] as LineItem;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetGraphLineItem API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs one stage of the chain op0 -&gt; op1 -&gt; op2. Each stage reads the previous
        /// stage's output through the ref arguments, so the stages must run in order. The sources
        /// must be loaded with SetMathSourceType before this is called.
        /// </summary>
        private void SetMathOperationType(MathOperation.MathOperationType OperationType, ref double operation0, ref double operation1, ref double operation2)
        {
            try
            {
                // Each case passes only the refs its stage uses. Stage 0 writes operation0, stage
                // 1 reads operation0 and writes operation1, and stage 2 reads operation1 and
                // writes operation2. An operation type outside the three cases does nothing.
                // Because the values travel by ref, the caller's variables keep their earlier
                // values until a stage overwrites them.
                switch (OperationType)
                {
                    case (MathOperation.MathOperationType.OPERATION0):
                        {
                            // For example, with c0 = 2, s0 = 3, "+", c1 = 1 and s1 = 4, stage 0
                            // gives 2*3 + 1*4 = 10. Stage 1 with "*", c2 = 0.5 and s2 = 4 gives 10
                            // * 2 = 20. Stage 2 with "-", c3 = 1 and s3 = 5 gives 20 - 5 = 15.
                            SetOperationType_0(m_Operation.Operation0, ref operation0);
                        }
                        break;

                    case (MathOperation.MathOperationType.OPERATION1):
                        {
                            SetOperationType_1(m_Operation.Operation1, ref operation0, ref operation1);
                        }
                        break;

                    case (MathOperation.MathOperationType.OPERATION2):
                        {
                            SetOperationType_2(m_Operation.Operation2, ref operation1, ref operation2);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetMathOperationType API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Stage 0 combines the two weighted sources as (c0*s0) op (c1*s1). An unknown operator
        /// leaves Operation_0 unchanged.
        /// </summary>
        private void SetOperationType_0(string Op0Type,  ref double Operation_0)
        {
            try
            {
                switch (Op0Type)
                {
                    case "+":
                        {
                            // Constant k always weights source k. Both terms are weighted in this
                            // stage, while the later stages weight only their new source.
                            Operation_0 = m_Operation.constant0 * source0 + m_Operation.constant1 * source1;

                        }
                        break;

                    case "-":
                        {
                            Operation_0 = m_Operation.constant0 * source0 - m_Operation.constant1 * source1;

                        }
                        break;

                    case "*":
                        {
                            Operation_0 = m_Operation.constant0 * source0 * (m_Operation.constant1 * source1);
                        }
                        break;

                    case "/":
                        {
                            // A zero divisor does not throw for doubles. It gives Infinity or NaN,
                            // and that value passes into the later stages.
                            Operation_0 = (m_Operation.constant0 * source0) / (m_Operation.constant1 * source1);

                        }
                        break;

                    case "^":
                        {
                            Operation_0 = Math.Pow((m_Operation.constant0 * source0), (m_Operation.constant1 * source1));

                            // An overflowing power is replaced by 1 so the plot stays finite. For
                            // example, 10^400 becomes 1. A NaN result, such as a negative base
                            // with a fractional exponent, is not caught here.
                            if (double.IsInfinity(Operation_0))
                            {
                                Operation_0 = 1;
                            }
                        }
                        break;

                    default: break;
                }
            }
            catch (Exception ex)
            {
                // Double arithmetic and Math.Pow do not throw, so this catch is reached only when
                // reading m_Operation or its members fails. Operation_0 then keeps the value the
                // caller passed in.
                Console.WriteLine("Exception in SetSourceType_0 API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Stage 1 applies c2*s2 to the stage 0 result. An unknown operator leaves Operation_1
        /// unchanged.
        /// </summary>
        private void SetOperationType_1(string Op1Type, ref double Operation_0, ref double Operation_1)
        {
            try
            {
                switch (Op1Type)
                {
                    case "+":
                        {
                            // The stage 0 result is used unweighted; only the new source is
                            // scaled, by constant2.
                            Operation_1 = Operation_0 + m_Operation.constant2 * source2;
                        }
                        break;

                    case "-":
                        {
                            Operation_1 = Operation_0 - m_Operation.constant2 * source2;
                        }
                        break;

                    case "*":
                        {
                            Operation_1 = Operation_0 * (m_Operation.constant2 * source2);
                        }
                        break;
                    case "/":
                        {
                            // A zero constant2 or source2 gives Infinity or NaN. Unlike the "^"
                            // case below, that value is passed on unchanged.
                            Operation_1 = Operation_0 / (m_Operation.constant2 * source2);
                        }
                        break;

                    case "^":
                        {
                            // Only an infinite result is reset to 1. For example, 1e200 raised to
                            // 2 overflows to Infinity and becomes 1, while a negative Operation_0
                            // raised to 0.5 gives NaN, which is kept.
                            Operation_1 = Math.Pow(Operation_0, m_Operation.constant2 * source2);

                            if (double.IsInfinity(Operation_1))
                            {
                                Operation_1 = 1;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetOperationType_1 API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Stage 2 applies c3*s3 to the stage 1 result. It has the same infinity-to-1 rule for "^".
        /// </summary>
        private void SetOperationType_2(string Op2Type,ref double Operation1, ref double Operation2)
        {
            try
            {
                switch (Op2Type)
                {
                    case "+":
                        {
                            // This stage writes the last value of the chain. The stage 1 result is
                            // used unweighted, and only source3 is scaled, by constant3.
                            Operation2 = Operation1 + m_Operation.constant3 * source3;
                        }
                        break;

                    case "-":
                        {
                            Operation2 = Operation1 - m_Operation.constant3 * source3;
                        }
                        break;

                    case "*":
                        {
                            Operation2 = Operation1 * (m_Operation.constant3 * source3);
                        }
                        break;

                    case "/":
                        {
                            // As in the earlier stages, a zero divisor yields Infinity or NaN here
                            // without an exception.
                            Operation2 = Operation1 / (m_Operation.constant3 * source3);
                        }
                        break;

                    case "^":
                        {
                            Operation2 = Math.Pow(Operation1, (m_Operation.constant3 * source3));

                            if (double.IsInfinity(Operation2))
                            {
                                Operation2 = 1;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetOperationType_1 API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the selected channel sample into source0..3 for the current packet. A source name
        /// that is not listed keeps the value from the previous packet.
        /// </summary>
        private void SetMathSourceType(MathOperation.MathSourceType SourceType, UpdateGraphData CoolidgeData)
        {
            try
            {
                // Each source k is filled by its own helper from the name in m_Operation.SourceK,
                // so several sources may name the same channel. A source type outside the four
                // cases changes nothing.
                switch (SourceType)
                {
                    case (MathOperation.MathSourceType.SOURCE0):
                        {
                            SetSourceType_0(m_Operation.Source0, CoolidgeData);
                        }
                        break;

                    case (MathOperation.MathSourceType.SOURCE1):
                        {
                            SetSourceType_1(m_Operation.Source1, CoolidgeData);
                        }
                        break;

                    case (MathOperation.MathSourceType.SOURCE2):
                        {
                            SetSourceType_2(m_Operation.Source2, CoolidgeData);
                        }
                        break;

                    case (MathOperation.MathSourceType.SOURCE3):
                        {
                            SetSourceType_3(m_Operation.Source3, CoolidgeData);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetMathOperationSource API = " + ex.ToString());
            }
        }

        private void SetSourceType_0(string s0Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                // The P1_ names read fields such as dataDark1, and the P2_ names read the matching
                // data2 fields, such as data2Dark1. The letter picks the Dark, Signal or Lit field
                // and the digit picks field 1 or 2. Names are compared exactly, so a different
                // spelling or case matches nothing and source0 keeps its value from the previous
                // packet.
                switch (s0Type)
                {
                    case "No source":
                        {
                            // With "No source" the term reduces to its constant alone. For
                            // example, c0 = 2 gives 2*1.0 = 2.
                            source0 = 1.0; //apply constant 
                        }
                        break;

                    case "P1_D1":
                        {
                            source0 = CoolidgeData.dataDark1;
                        }
                        break;

                    case "P1_S1":
                        {
                            source0 = CoolidgeData.dataSignal1;
                        }
                        break;

                    case "P1_L1":
                        {
                            source0 = CoolidgeData.dataLit1;
                        }
                        break;

                    case "P1_D2":
                        {
                            source0 = CoolidgeData.dataDark2;
                        }
                        break;

                    case "P1_S2":
                        {
                            source0 = CoolidgeData.dataSignal2;
                        }
                        break;

                    case "P1_L2":
                        {
                            source0 = CoolidgeData.dataLit2;
                        }
                        break;

                    case "P2_D1":
                        {
                            source0 = CoolidgeData.data2Dark1;
                        }
                        break;

                    case "P2_S1":
                        {
                            source0 = CoolidgeData.data2Signal1;
                        }
                        break;

                    case "P2_L1":
                        {
                            source0 = CoolidgeData.data2Lit1;
                        }
                        break;

                    case "P2_D2":
                        {
                            source0 = CoolidgeData.data2Dark2;
                        }
                        break;

                    case "P2_S2":
                        {
                            source0 = CoolidgeData.data2Signal2;
                        }
                        break;

                    case "P2_L2":
                        {
                            source0 = CoolidgeData.data2Lit2;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + ex.ToString());
            }
        }

        private void SetSourceType_1(string s1Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s1Type)
                {
                    // With "No source" in the second term, stage 0 scales or shifts source0 by
                    // constant1 alone. For example, s0 = 500, c0 = 1, "/" and c1 = 4 give 500 / 4
                    // = 125.
                    case "No source":
                        {
                            source1 = 1.0; //apply constant 
                        }
                        break;

                    case "P1_D1":
                        {
                            source1 = CoolidgeData.dataDark1;
                        }
                        break;

                    case "P1_S1":
                        {
                            source1 = CoolidgeData.dataSignal1;
                        }
                        break;

                    case "P1_L1":
                        {
                            source1 = CoolidgeData.dataLit1;
                        }
                        break;

                    case "P1_D2":
                        {
                            source1 = CoolidgeData.dataDark2;
                        }
                        break;

                    case "P1_S2":
                        {
                            source1 = CoolidgeData.dataSignal2;
                        }
                        break;

                    case "P1_L2":
                        {
                            source1 = CoolidgeData.dataLit2;
                        }
                        break;

                    case "P2_D1":
                        {
                            source1 = CoolidgeData.data2Dark1;
                        }
                        break;

                    case "P2_S1":
                        {
                            source1 = CoolidgeData.data2Signal1;
                        }
                        break;

                    case "P2_L1":
                        {
                            source1 = CoolidgeData.data2Lit1;
                        }
                        break;

                    case "P2_D2":
                        {
                            source1 = CoolidgeData.data2Dark2;
                        }
                        break;

                    case "P2_S2":
                        {
                            source1 = CoolidgeData.data2Signal2;
                        }
                        break;

                    case "P2_L2":
                        {
                            source1 = CoolidgeData.data2Lit2;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_1 API = " + ex.ToString());
            }
        }

        private void SetSourceType_2(string s2Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s2Type)
                {
                    // This uses the same name-to-field table as source0 and source1. The result
                    // feeds only stage 1, multiplied by constant2.
                    case "No source":
                        {
                            source2 = 1.0; //apply constant 
                        }
                        break;

                    case "P1_D1":
                        {
                            source2 = CoolidgeData.dataDark1;
                        }
                        break;

                    case "P1_S1":
                        {

                            source2 = CoolidgeData.dataSignal1;
                        }
                        break;

                    case "P1_L1":
                        {
                            source2 = CoolidgeData.dataLit1;
                        }
                        break;

                    case "P1_D2":
                        {
                            source2 = CoolidgeData.dataDark2;
                        }
                        break;

                    case "P1_S2":
                        {
                            source2 = CoolidgeData.dataSignal2;
                        }
                        break;

                    case "P1_L2":
                        {
                            source2 = CoolidgeData.dataLit2;
                        }
                        break;

                    case "P2_D1":
                        {
                            source2 = CoolidgeData.data2Dark1;
                        }
                        break;

                    case "P2_S1":
                        {
                            source2 = CoolidgeData.data2Signal1;
                        }
                        break;

                    case "P2_L1":
                        {
                            source2 = CoolidgeData.data2Lit1;
                        }
                        break;

                    case "P2_D2":
                        {
                            source2 = CoolidgeData.data2Dark2;
                        }
                        break;

                    case "P2_S2":
                        {
                            source2 = CoolidgeData.data2Signal2;
                        }
                        break;

                    case "P2_L2":
                        {
                            source2 = CoolidgeData.data2Lit2;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + ex.ToString());
            }
        }

        private void SetSourceType_3(string s3Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s3Type)
                {
                    // This uses the same table again and feeds only stage 2, through constant3.
                    // With "No source", stage 2 applies constant3 alone; for example, "+" with c3
                    // = 10 adds 10.
                    case "No source":
                        {

                            source3 = 1.0; //apply constant 
                        }
                        break;

                    case "P1_D1":
                        {
                            source3 = CoolidgeData.dataDark1;
                        }
                        break;

                    case "P1_S1":
                        {

                            source3 = CoolidgeData.dataSignal1;
                        }
                        break;

                    case "P1_L1":
                        {
                            source3 = CoolidgeData.dataLit1;
                        }
                        break;

                    case "P1_D2":
                        {
                            source3 = CoolidgeData.dataDark2;
                        }
                        break;

                    case "P1_S2":
                        {
                            source3 = CoolidgeData.dataSignal2;
                        }
                        break;

                    case "P1_L2":
                        {
                            source3 = CoolidgeData.dataLit2;
                        }
                        break;

                    case "P2_D1":
                        {
                            source3 = CoolidgeData.data2Dark1;
                        }
                        break;

                    case "P2_S1":
                        {
                            source3 = CoolidgeData.data2Signal1;
                        }
                        break;

                    case "P2_L1":
                        {
                            source3 = CoolidgeData.data2Lit1;
                        }
                        break;

                    case "P2_D2":
                        {
                            source3 = CoolidgeData.data2Dark2;
                        }
                        break;

                    case "P2_S2":
                        {
                            source3 = CoolidgeData.data2Signal2;
                        }
                        break;

                    case "P2_L2":
                        {
                            source3 = CoolidgeData.data2Lit2;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Converts the sample to microvolts only when isUVEnabled is set. The CTR and PTR flags
        /// are not used here, so the sample is left as is when uV is off.
        /// </summary>
        private void CalculateUNIT(ref double Sample, bool isCTREnabled, bool isPTREnabled, bool isUVEnabled,
                                    string ActiveSlot, UVCalculation.ENABLED_CHANNEL enabledChannel)
        {
            try
            {
                // Sample is rewritten in place through ref, so the caller's variable holds the
                // converted value. ActiveSlot, enabledChannel and highlevelwindow.constantCap are
                // passed to the conversion unchanged.
                if (isUVEnabled)
                {
                    Sample = UVCalculation.CalculateuVParameters(Sample, ActiveSlot, enabledChannel, highlevelwindow.constantCap);
                }
            }
            catch (Exception ex)
            {
                // If the conversion throws, the assignment never happens and Sample keeps its
                // input value.
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + ex);
            }
        }

        /// <summary>
        /// Maps the channel type to two offsets: b indexes Multi_plotData, which holds 6 flags per
        /// slot (D1,S1,L1,D2,S2,L2), so slot 2 with S2 reads flag 2*6+4 = 16. j indexes
        /// CL_data_CH_X, which holds 3 values per slot (dark, signal, lit), so both channels share
        /// j; slot 2 with S2 reads sample 2*3+1 = 7.
        /// </summary>
        private void AddDataToPlist(List<HighLevelADPDCL.SLOTX> slot_list, ref ZedGraph.LineItem[] lineitem,ref ZedGraph.IPointListEdit[] pList, bool isX2Axis_active, SLOT_CHANNEL_TYPE e_channelType, double XAxis_counter, double[] CL_data_CH_X)
        {
            int b=0;
            int j = 0;
            // S1_F and S2_F share the flag and sample of S1 and S2, so they plot the same value.
            // They differ only in the plot-selection test below.
            if (e_channelType == SLOT_CHANNEL_TYPE.D1)
            { b = 0; j = 0; }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S1 || e_channelType == SLOT_CHANNEL_TYPE.S1_F)
            { b = 1; j = 1; }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
            { b = 2; j = 2; }

            else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
            { b = 3; j = 0; }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S2 || e_channelType == SLOT_CHANNEL_TYPE.S2_F)
            { b = 4; j = 1; }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
            { b = 5; j = 2; }

            // A slot is plotted only when it is active, not in low power, and its per-channel flag
            // is set. Both settings arrays and Multi_plotData must be long enough for every slot
            // number in slot_list.
            foreach (HighLevelADPDCL.SLOTX x in slot_list)
            {
                // The integer value of the slot enum indexes active_slot, low_power, lineitem and
                // pList directly, so these arrays are laid out by slot number, not by position in
                // slot_list. This method has no try block, so an index or null error goes to the
                // caller.
                int slot_number = (int)x;
                if (uarttransferclass.cl_settings.active_slot[slot_number] && !uarttransferclass.cl_settings.low_power[slot_number])
                {
                    // A channel type outside the six handled cases leaves b and j at 0, so it is
                    // read and plotted as D1.
                    if (Multi_plotData[slot_number * 6 + b])
                    {
                        // A slot with no curve is skipped, and its pList entry is left as it was.
                        if (lineitem[slot_number] != null)
                        {
                            // The point list is fetched from the curve on every call, so pList
                            // always follows the current curve even after SetGraphLineItem
                            // reassigns the curves.
                            pList[slot_number] = lineitem[slot_number].Points as ZedGraph.IPointListEdit;
                            // This is set on every call, so the isX2Axis_active of the latest call
                            // replaces any axis that SetGraphLineItem gave this curve.
                            lineitem[slot_number].IsX2Axis = isX2Axis_active;

                            // Index 0 plots every channel. Index 1 plots only the S1_F and S2_F
                            // types. Any other index plots every channel, because both branches
                            // below add the same point.
                            if (cmb_plotSelection.SelectedIndex == 0)
                            {

                                // Every slot in one call gets the same X value, so a call adds at
                                // most one point per slot. For example, slot 1 with L1 checks flag
                                // Multi_plotData[1*6+5] = Multi_plotData[11] and reads
                                // CL_data_CH_X[1*3+2] = CL_data_CH_X[5].
                                pList[slot_number].Add(XAxis_counter, CL_data_CH_X[slot_number * 3 + j]);

                            }
                            else if (cmb_plotSelection.SelectedIndex == 1)
                            {
                                // Index 1 keeps only the filtered types. For example, S1 is
                                // dropped while S1_F, which reads the same sample, is added.
                                if (e_channelType == SLOT_CHANNEL_TYPE.S1_F || e_channelType == SLOT_CHANNEL_TYPE.S2_F)
                                {
                                    pList[slot_number].Add(XAxis_counter, CL_data_CH_X[slot_number * 3 + j]);
                                }

                                else
                                {
                                    //Data should not be plot
                                }
                            }
                            else
                            {
                                if (e_channelType == SLOT_CHANNEL_TYPE.S1_F || e_channelType == SLOT_CHANNEL_TYPE.S2_F)
                                {
                                    pList[slot_number].Add(XAxis_counter, CL_data_CH_X[slot_number * 3 + j]);
                                }
                                else
                                {
                                    pList[slot_number].Add(XAxis_counter, CL_data_CH_X[slot_number * 3 + j]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Its signature matches PrintSpO2, so Invoke can call the method again on the UI thread
        /// with the same argument.
        /// </summary>
        private delegate void PrintLabelCallback1(SPO2_DebugStream SPO2Stream);
        /// <summary>
        /// Called from the stream thread, so it marshals itself onto the UI thread before it
        /// touches the labels. Nothing is shown unless SpO2 play is active.
        /// </summary>
        private void PrintSpO2(SPO2_DebugStream SPO2Stream)
        {
            try
            {
                if (lbl_spo2.InvokeRequired)
                {
                    PrintLabelCallback1 d = new PrintLabelCallback1(PrintSpO2);
                    // Invoke waits until the UI thread has run the call, and that call takes the
                    // else branch. The stream thread is held up until it finishes.
                    this.Invoke(d, new object[] {SPO2Stream});

                }
                else
                {
                    // When play is off, the visibility and text of the labels stay as the last
                    // shown packet left them.
                    if (m_driverclass.is_spo2_playclicked == true)
                    {
                        lbl_spo2.Visible = true;
                        // Readings of 87 or below are shown as the fixed floor "88.00". For
                        // example, 85.3 displays as 88.00, while 95.126 displays as 95.13.
                        if (SPO2Stream.SPO2 > 87)
                        {
                            lbl_spo2.Text = SPO2Stream.SPO2.ToString("F2");
                        }
                        else
                        {
                            lbl_spo2.Text = "88.00";
                        }
                        // The R-R interval is shown with three decimals.
                        lbl_ror.Text = SPO2Stream.RR_INTERVEL.ToString("F3");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including any raised by Invoke, are written to the console and are not
                // passed on to the stream thread.
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
    }
}

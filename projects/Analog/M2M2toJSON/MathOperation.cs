/*
 * Turns per-sample channel values into one derived value and builds the filters around that math.
 * SetMathSourceType first loads source0 to source3 from a packet. The header's constants and
 * operators then combine them, either step by step through SetMathOperationType or all at once
 * through performMathOperation, which evaluates a space-separated string with parseExpression.
 * Filter setup looks each header filter name up in the shared filter list and stores its cut-offs,
 * then builds IFilter objects that read them back. The multi-slot path repeats this per row for
 * the MathParameters entry at math_list[math_count], which must exist first.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace M2M2toJSON
{
    /// <summary>
    /// Every member except ECG_MEDIAN and the nested types is static, so a single configuration and
    /// a single set of filters is shared by all callers.
    /// </summary>
    public class MathOperation
    {
        /// <summary>
        /// Configurations for the multi-slot path; the methods below only touch the entry at
        /// math_count and never the others.
        /// </summary>
        public static List<MathParameters> math_list = new List<MathParameters>();
        /// <summary>
        /// Index of the entry in math_list that the multi-slot methods work on. It starts at -1,
        /// which indexes nothing, so it must be set to a valid position before
        /// CreateAllFilterTypeInstance_Multislot or any *_MultiSlot or *_Final method runs, or
        /// math_list[math_count] throws ArgumentOutOfRangeException.
        /// </summary>
        public static int math_count = -1;
        
        /// <summary>
        /// One multi-slot configuration. The per-row lists are created empty, but the multi-slot
        /// methods assign to them by row index, and a List indexer never grows a list. So
        /// mathFilter, filterTapCount_lst, iFilter_lst, filter_passtype_lst and both cut-off lists
        /// need at least no_of_rows elements before filter creation.
        /// </summary>
        public class MathParameters
        {
            public List<string> sourceSelected_lst;
            public List<string> arithmeticOpr_lst;

            public List<double> sourceInput_lst;
            public List<double> sourceOutput_lst;
            public List<double> constantInput_lst;
            public List<double> powerInput_lst;
            
            
            /// <summary>
            /// Per-row pass types, written from GetFilterType during multi-slot creation; NONE for
            /// a name that is not found or not mapped.
            /// </summary>
            public List<FILTER_PASSTYPE> filter_passtype_lst;
            /// <summary>
            /// Per-row tap counts, cast to int when a filter is built and to uint when the
            /// filterTapECG maximum is taken.
            /// </summary>
            public List<double> filterTapCount_lst;
            public FILTER_PASSTYPE filter_passtype_final;
            public double filterTapCount_final;
            
            /// <summary>
            /// Per-row filters built by CreateFilter_MultiSlot; a row whose type is not one of the
            /// four built types stores null.
            /// </summary>
            public List<IFilter> iFilter_lst;
            public IFilter iFilter_final;
            
            /// <summary>
            /// Per-row cut-off pairs taken from the filter list; a row whose filter is missing or
            /// has "NA" keeps the value it already had.
            /// </summary>
            public List<double> lower_CutOffFreq_lst;
            public List<double> higher_CutOffFre_lst;
            public double lower_CutOffFreq_final;
            public double higher_CutOffFre_final;
            
            
            public List<string> open_Par;
            public List<string> close_Par;
            /// <summary>
            /// Filter names per row, each looked up by exact name in the filter list;
            /// mathFilter_final names the entry's final-stage filter.
            /// </summary>
            public List<string> mathFilter;
            public string mathFilter_final;
            
            public string math_expression;
            /// <summary>
            /// Number of rows the multi-slot loop visits.
            /// </summary>
            public int no_of_rows;

            public List<double> result;

            /// <summary>
            /// Defaults: no final filter type or object, a final tap count of 8, zero final
            /// cut-offs and four rows; every list starts empty.
            /// </summary>
            public MathParameters()
            {
                sourceSelected_lst = new List<string>();
                arithmeticOpr_lst = new List<string>();
                
                sourceInput_lst = new List<double>();
                sourceOutput_lst = new List<double>();
                constantInput_lst = new List<double>();
                powerInput_lst = new List<double>();
                result = new List<double>();
                
                
                
                filter_passtype_lst = new List<FILTER_PASSTYPE>();
                filterTapCount_lst = new List<double>();
                filter_passtype_final = FILTER_PASSTYPE.NONE;
                filterTapCount_final = 8;
                
                iFilter_lst = new List<IFilter>();
                iFilter_final = null;
                
                lower_CutOffFreq_lst = new List<double>();
                higher_CutOffFre_lst = new List<double>();
                lower_CutOffFreq_final = 0;
                higher_CutOffFre_final = 0;
                
                open_Par = new List<string>();
                close_Par = new List<string>();
                mathFilter = new List<string>();
                mathFilter_final = string.Empty;
                
                
                math_expression = string.Empty;
                no_of_rows = 4;
            }

        }
        
        /// <summary>
        /// Selects one of the three chained steps in SetMathOperationType; NONE matches no case, so
        /// nothing is computed.
        /// </summary>
        public enum MathOperationType
        {
            OPERATION0,
            OPERATION1,
            OPERATION2,
            NONE
        }
        /// <summary>
        /// SOURCE0 to SOURCE3 pick an input and its cut-off pair; SOURCE_OUTPUT picks the output
        /// stage's cut-offs and has no case in SetMathSourceType, so there, like NONE, it loads
        /// nothing.
        /// </summary>
        public enum MathSourceType
        {
             SOURCE0,
             SOURCE1,
             SOURCE2,
             SOURCE3,
             SOURCE_OUTPUT,
             NONE
        }
        

        /// <summary>
        /// GetEnum_PassType can yield only MOVING_AVG, DELAY, LPF, BPF or NONE, so HPF and NOTCH
        /// never come out of a lookup, and the create methods build nothing for them.
        /// </summary>
        public enum FILTER_PASSTYPE
        {
            MOVING_AVG,
            DELAY,   
            BPF,
            LPF,
            HPF,
            NOTCH,
            NONE
        }
        /// <summary>
        /// Chooses which of a source's two stored cut-offs GetCutOffFrequency returns.
        /// </summary>
        private enum CUTOFF_BOUNDARY
        {
            LOWER,
            HIGHER
        }


        /// <summary>
        /// Shared filter list; each entry gives a name, pass-type text and two 3 dB cut-offs as
        /// text, either of which may be "NA".
        /// </summary>
        private static readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        /// <summary>
        /// Input filters for sources 0 to 3 and, in activeFilterInst, the output stage. The setup
        /// methods write them through ref, so a type that is not built leaves the previous object
        /// in place.
        /// </summary>
        public static IFilter activeFilter0;
        public static IFilter activeFilter1;
        public static IFilter activeFilter2;
        public static IFilter activeFilter3;
        public static IFilter activeFilterInst;
        
        
        /// <summary>
        /// Multi-slot setup clears these and refills them with NumberofRows_Math placeholders
        /// (null, NONE, 0, 0); the per-row results themselves go to the MathParameters entry.
        /// </summary>
        public static List<IFilter> iFilter_lst = new List<IFilter>();
        public static List<double> lower_CutOffFreq_lst = new List<double>();
        public static List<double> higher_CutOffFre_lst = new List<double>();
        public static List<FILTER_PASSTYPE> filter_passtype_lst = new List<FILTER_PASSTYPE>();
        public static FILTER_PASSTYPE eFilter_PassType_Final = FILTER_PASSTYPE.NONE;
        public static List<double> sourceInput_lst = new List<double>();
        public static List<double> sourceOutput_lst = new List<double>();

        public static double LOWER_CUTOFF = 0.5;
        public static double HIGHER_CUTOFF = 4;
        
        /// <summary>
        /// Stored cut-offs per input and for the output stage. They start at 0.5 and 4 and change
        /// only when SetCutOff_Frequency finds the named filter with both 3 dB fields other than
        /// "NA", so a missing filter keeps whatever the last setup stored.
        /// </summary>
        public static double LOWER_CUTOFF_Source0 = 0.5;
        public static double HIGHER_CUTOFF_Source0 = 4;
        public static double LOWER_CUTOFF_Source1 = 0.5;
        public static double HIGHER_CUTOFF_Source1 = 4;
        public static double LOWER_CUTOFF_Source2 = 0.5;
        public static double HIGHER_CUTOFF_Source2 = 4;
        public static double LOWER_CUTOFF_Source3 = 0.5;
        public static double HIGHER_CUTOFF_Source3 = 4;
        
        public static double LOWER_CUTOFF_Source_final = 0.5;
        public static double HIGHER_CUTOFF_Source_final = 4;
        /// <summary>
        /// Scratch list of tap counts, rebuilt on each setup, whose maximum becomes
        /// ParseM2M2headerClass.filterTapECG.
        /// </summary>
        private static List<uint> tapCount = new List<uint> ();
        private uint ECG_MEDIAN = 3;


        /// <summary>
        /// Latest input values, written by SetSourceType_0 to SetSourceType_3 and read by every
        /// operation method, so all sources must be loaded for a sample before its operations run.
        /// </summary>
        public static double source0 = 0;
        public static double source1 = 0;
        public static double source2 = 0;
        public static double source3 = 0;

        /// <summary>
        /// Pass type of each input filter and, in eFilter_PassType, of the output filter, recorded
        /// after the filters are built.
        /// </summary>
        public static FILTER_PASSTYPE eFilter_PassType_0 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_1 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_2 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_3 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType = FILTER_PASSTYPE.NONE;
        
        public static BandPassFiter bandPassFilter;
        public static LPF lowPassFilter;
        public static IFilter activeFilterInst_FInal;


        /// <summary>
        /// Maps a source name to one channel of an ADPDUpdateGraphData sample; each channel accepts
        /// two spellings. "No source" returns 1, the identity for multiplication, and any name not
        /// listed returns 0.
        /// </summary>
        public static double getSourceSample(string operationSource, ADPDUpdateGraphData adpdSample)
        {
            double dataHolder = 0;
            switch(operationSource)
            {
                case "No source":
                    dataHolder = 1;
                    break;

                case "Ch1_A":
                case "SA_Ch1":
                    dataHolder = adpdSample.CH1_A;
                    break;

                case "Ch2_A":
                case "SA_Ch2":
                    dataHolder = adpdSample.CH2_A;
                    break;

                case "Ch3_A":
                case "SA_Ch3":
                    dataHolder = adpdSample.CH3_A;
                    break;

                 case "Ch4_A":
                case "SA_Ch4":
                    dataHolder = adpdSample.CH4_A;
                    break;

                 case "SUM_A":
                case "SA_Sum":
                    dataHolder = adpdSample.SUM_SLOTA;
                    break;

                case "Ch1_B":
                case "SB_Ch1":
                    dataHolder = adpdSample.CH1_B;
                    break;

                case "Ch2_B":
                case "SB_Ch2":
                    dataHolder = adpdSample.CH2_B;
                    break;

                case "Ch3_B":
                case "SB_Ch3":
                    dataHolder = adpdSample.CH3_B;
                    break;

                case "Ch4_B":
                case "SB_Ch4":
                    dataHolder = adpdSample.CH4_B;
                    break;

                case "SB_Sum":
                case "SUM_B":
                    dataHolder = adpdSample.SUM_SLOTB;
                    break;
            }
            return dataHolder;
        }

        /// <summary>
        /// Evaluates the full four-term expression with operator precedence. Each term is a
        /// constant times a source, joined with its operator by single spaces, which is the token
        /// format parseExpression splits on. Example: constants of 1, sources 2, 3, 4 and 5 and
        /// operators +, *, - give "2 + 3 * 4 - 5", which evaluates to 9. Any exception is logged
        /// and Opr3 keeps its incoming value.
        /// </summary>
        public static void performMathOperation(ref double Opr3)
        {
            try
            {
                // A negative term formats as a single token such as "-3", which does not equal "-"
                // and so is read as an operand rather than an operator.
                string temp_expr = ((ParseM2M2headerClass.mathConstant0 * source0)).ToString() + " " + ParseM2M2headerClass.mathOperation0 + " " + (ParseM2M2headerClass.mathConstant1 * source1).ToString() + " " + ParseM2M2headerClass.mathOperation1 + " " + (ParseM2M2headerClass.mathConstant2 * source2).ToString() + " " + ParseM2M2headerClass.mathOperation2 + " " + (ParseM2M2headerClass.mathConstant3 * source3).ToString();

                Opr3 = parseExpression(temp_expr);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in performMathOperation API = " + e);
            }
        }

        /// <summary>
        /// Evaluates a space-separated infix expression with two stacks, one for operators and one
        /// for operands, both held as Lists whose last element is the top. Tokens must alternate
        /// operand, operator, operand; another order makes a pop index an empty list and throw. A
        /// zero divisor or an infinite power gives 0 instead of an exception or infinity.
        /// </summary>
        public static double parseExpression(string expression)
        {
            char[] delimiter = new char[] {' '};
            string[] expression_tokens = expression.Split(delimiter);  // this array contains numbers and operators
            // Higher numbers bind tighter: ^ is above * and /, which are above + and -.
            Dictionary<string, int> mathOp_Prec = new Dictionary<string, int>();
            mathOp_Prec.Add("+", 1);
            mathOp_Prec.Add("-", 1);
            mathOp_Prec.Add("*", 2);
            mathOp_Prec.Add("/", 2);
            mathOp_Prec.Add("^", 3);
            List<string> OP = new List<string>();  // this stack contains operators
            List<string> OPR = new List<string>();  // this stack contains operands

            for(int i = 0; i < expression_tokens.Length; i++)
            {
                // Only these five exact strings count as operators; everything else, signed
                // numbers included, goes to the operand stack.
                if (expression_tokens[i] == "+" || expression_tokens[i] == "-" || expression_tokens[i] == "*" || expression_tokens[i] == "/" || expression_tokens[i] == "^" )
                {
                    if(OP.Count == 0)   // if the opeartor stack is empty, push the operator onto the stack
                    {
                        OP.Add(expression_tokens[i]);
                    }
                    else
                    {
                        // An operator with strictly higher precedence than the top is pushed and
                        // waits, because its right operand has not been read yet.
                        if (mathOp_Prec[expression_tokens[i]] > mathOp_Prec[OP[OP.Count - 1]])  // pushing operators based on precedance
                        {
                            OP.Add(expression_tokens[i]);
                        }
                        else
                        {
                            // Using >= makes equal precedence evaluate left first: "8 - 3 - 2"
                            // reduces 8 - 3 to 5 when the second - arrives and returns 3, and "2 ^
                            // 3 ^ 2" likewise returns 8 ^ 2 = 64.
                            while(OP.Count != 0 && mathOp_Prec[OP[OP.Count - 1]] >= mathOp_Prec[expression_tokens[i]]) // finish all operators that are higher in precedance before pushing on the stack. This will maintain the correct order of operations.
                            {
                                // Operand two is on top because it was pushed last; swapping the
                                // two pops would reverse subtraction, division and power.
                                double OPR2 = Convert.ToDouble(OPR[OPR.Count - 1]);    // pop operand2
                                OPR.RemoveAt(OPR.Count - 1);
                                double OPR1 = Convert.ToDouble(OPR[OPR.Count - 1]);    // pop operand1
                                OPR.RemoveAt(OPR.Count - 1);

                                string OP1 = OP[OP.Count - 1];      // pop opeartor
                                OP.RemoveAt(OP.Count - 1);
                                double result;
                                if (OP1 == "+")     // do the math based on which operator and push the result back on the stack
                                {
                                    result = OPR1 + OPR2;
                                    OPR.Add(result.ToString());
                                }
                                else if (OP1 == "-")
                                {
                                    result = OPR1 - OPR2;
                                    OPR.Add(result.ToString());
                                }
                                else if (OP1 == "*")
                                {
                                    result = OPR1 * OPR2;
                                    OPR.Add(result.ToString());
                                }
                                else if (OP1 == "/")
                                {
                                    // A zero divisor, including 0 / 0, yields 0 rather than
                                    // infinity or NaN.
                                    if (OPR2 == 0)
                                    {
                                        result = 0;
                                    }
                                    else
                                    {
                                        result = OPR1 / OPR2;
                                    }
                                    OPR.Add(result.ToString());
                                }
                                else if (OP1 == "^")
                                {
                                    // Math.Pow returns infinity when the result overflows a
                                    // double, for example 10 ^ 400; such a result becomes 0 here.
                                    result = Math.Pow(OPR1, OPR2);
                                    if(Double.IsInfinity(result))
                                    {
                                        result = 0;
                                    }
                                    OPR.Add(result.ToString());
                                }
                            }
                            OP.Add(expression_tokens[i]); // once all higher precedance is finished, push the opeartor on the stack
                        }
                    }
              }
              else
              {
                    OPR.Add(expression_tokens[i]);   // pushing operand on the stack
              }
             }

            // The operators left after the last token strictly rise in precedence from bottom to
            // top, so popping from the top finishes the tighter work first: for "2 + 3 * 4" the
            // stack holds + then *, and the result is 2 + 12 = 14.
            while (OP.Count != 0) // remaining operators are popped off the stack and evaluated
            {
                double OPR2 = Convert.ToDouble(OPR[OPR.Count - 1]);
                OPR.RemoveAt(OPR.Count - 1);
                double OPR1 = Convert.ToDouble(OPR[OPR.Count - 1]);
                OPR.RemoveAt(OPR.Count - 1);

                string OP1 = OP[OP.Count - 1];
                OP.RemoveAt(OP.Count - 1);
                double result;
                // Same per-operator rules as in the loop above, including 0 for a zero divisor and
                // for an infinite power.
                if (OP1 == "+")
                {
                    result = OPR1 + OPR2;
                    OPR.Add(result.ToString());
                }
                else if (OP1 == "-")
                {
                    result = OPR1 - OPR2;
                    OPR.Add(result.ToString());
                }
                else if (OP1 == "*")
                {
                    result = OPR1 * OPR2;
                    OPR.Add(result.ToString());
                }
                else if (OP1 == "/")
                {
                    if (OPR2 == 0)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = OPR1 / OPR2;
                    }
                    OPR.Add(result.ToString());
                }
                else if (OP1 == "^")
                {
                    result = Math.Pow(OPR1, OPR2);
                    if (Double.IsInfinity(result))
                    {
                        result = 0;
                    }

                    OPR.Add(result.ToString());

                }
            }
            // OPR[0] is the single value left. An infinity reached through +, - or * with very
            // large operands is turned into 0 here, in line with the division and power rules.
            if(Double.IsInfinity(Convert.ToDouble(OPR[0])))
            {
                return 0;
            }
            else
            return Convert.ToDouble(OPR[0]);
        }
        

        /// <summary>
        /// Evaluates the expression strictly left to right, one step per call, with no operator
        /// precedence. Each step reads the previous step's result through the shared ref arguments,
        /// so for one sample callers must run OPERATION0, then OPERATION1, then OPERATION2. With
        /// sources 2, 3 and 4, constants of 1 and operators + then *, this gives (2 + 3) * 4 = 20,
        /// whereas parseExpression gives 2 + 3 * 4 = 14.
        /// </summary>
        public static void SetMathOperationType(MathOperationType OperationType, ref double operation0, ref double operation1, ref double operation2)
        {
            try
            {
                // OPERATION1 writes operation1 from operation0 and OPERATION2 writes operation2
                // from operation1; NONE or any other value changes nothing.
                switch (OperationType)
                {
                    case MathOperationType.OPERATION0:
                        SetOperationType_0(ParseM2M2headerClass.mathOperation0, ref operation0);
                        break;
                    case MathOperationType.OPERATION1:
                        SetOperationType_1(ParseM2M2headerClass.mathOperation1, ref operation0, ref operation1);
                        break;
                    case MathOperationType.OPERATION2:
                        SetOperationType_2(ParseM2M2headerClass.mathOperation2, ref operation1, ref operation2);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetMathOperationType API = " + e.ToString());
            }
        }

        /// <summary>
        /// Combines the first two weighted sources. An operator string other than the five symbols
        /// leaves Operation_0 unchanged.
        /// </summary>
        private static void SetOperationType_0(string Op0Type, ref double Operation_0)
        {
            try
            {
                switch (Op0Type)
                {
                    case "+":
                        Operation_0 = ((ParseM2M2headerClass.mathConstant0 * source0)) + ((ParseM2M2headerClass.mathConstant1 * source1));
                        break;
                    case "-":
                        Operation_0 = ((ParseM2M2headerClass.mathConstant0 * source0)) - ((ParseM2M2headerClass.mathConstant1 * source1));
                        break;
                    case "*":
                        Operation_0 = ((ParseM2M2headerClass.mathConstant0 * source0)) * ((ParseM2M2headerClass.mathConstant1 * source1));
                        break;
                    case "/":
                        // Double division does not throw, so a zero divisor yields infinity, or
                        // NaN for 0 / 0, where parseExpression would give 0.
                        Operation_0 = ((ParseM2M2headerClass.mathConstant0 * source0)) / ((ParseM2M2headerClass.mathConstant1 * source1));
                        break;
                    case "^":
                        Operation_0 = Math.Pow((ParseM2M2headerClass.mathConstant0 * source0), (ParseM2M2headerClass.mathConstant1 * source1));
                        // An infinite power becomes 1 here, whereas parseExpression uses 0 for the
                        // same case.
                        if (Double.IsInfinity(Operation_0))
                        {
                            Operation_0 = 1;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + e.ToString());
            }
        }

        /// <summary>
        /// Folds the third weighted source into the running result; it uses only the value passed
        /// in Operation_0, so step 0 must already have run for the current sample.
        /// </summary>
        private static void SetOperationType_1(string Op1Type, ref double Operation_0, ref double Operation_1)
        {
            try
            {
                switch (Op1Type)
                {
                    case "+":
                        Operation_1 = Operation_0 + ((ParseM2M2headerClass.mathConstant2 * source2)); 
                        break;
                    case "-":
                        Operation_1 = Operation_0 - ((ParseM2M2headerClass.mathConstant2 * source2));
                        break;
                    case "*":
                        Operation_1 = Operation_0 * ((ParseM2M2headerClass.mathConstant2 * source2));
                        break;
                    case "/":
                        Operation_1 = Operation_0 / ((ParseM2M2headerClass.mathConstant2 * source2));
                        break;
                    case "^":
                        Operation_1 = Math.Pow(Operation_0, ((ParseM2M2headerClass.mathConstant2 * source2)));
                        if(Double.IsInfinity(Operation_1))
                        {
                            Operation_1 = 1;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetOperationType_1 API = " + e.ToString());
            }
        }

        /// <summary>
        /// Last step: folds the fourth weighted source into step 1's result, with the same
        /// per-operator rules as the earlier steps, including 1 for an infinite power.
        /// </summary>
        private static void SetOperationType_2(string Op2Type, ref double Operation1, ref double Operation2)
        {
            try
            {
                switch (Op2Type)
                {
                    case "+":
                        Operation2 = Operation1 + ((ParseM2M2headerClass.mathConstant3 * source3));
                        break;
                    case "-":
                        Operation2 = Operation1 - ((ParseM2M2headerClass.mathConstant3 * source3));
                        break;
                    case "*":
                        Operation2 = Operation1 * ((ParseM2M2headerClass.mathConstant3 * source3));
                        break;
                    case "/":
                        Operation2 = Operation1 / ((ParseM2M2headerClass.mathConstant3 * source3));
                        break;
                    case "^":
                        Operation2 = Math.Pow(Operation1, ((ParseM2M2headerClass.mathConstant3 * source3)));
                        if (Double.IsInfinity(Operation2))
                        {
                            Operation2 = 1;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetOperationType_1 API = " + e.ToString());
            }
        }

        /// <summary>
        /// Loads one input from an ADPDCLUpdateGraphData packet into source0 to source3, using the
        /// source name the header chose for that slot. SOURCE_OUTPUT and NONE have no case and
        /// change nothing.
        /// </summary>
        public static void SetMathSourceType(MathSourceType SourceType, ADPDCLUpdateGraphData CoolidgeData)
        {
            try
            {
                switch (SourceType)
                {
                    case MathSourceType.SOURCE0:
                        SetSourceType_0(ParseM2M2headerClass.mathSource0, CoolidgeData);
                        break;
                    case MathSourceType.SOURCE1:
                        SetSourceType_1(ParseM2M2headerClass.mathSource1, CoolidgeData);
                        break;
                    case MathSourceType.SOURCE2:
                        SetSourceType_2(ParseM2M2headerClass.mathSource2, CoolidgeData);
                        break;
                    case MathSourceType.SOURCE3:
                        SetSourceType_3(ParseM2M2headerClass.mathSource3, CoolidgeData);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetMathOperationSource API = " + e.ToString());
            }
        }

        /// <summary>
        /// Maps each listed name to the matching packet field. "No source" stores 1, so the
        /// weighted term equals its constant. A name not listed leaves source0 holding its previous
        /// value, unlike getSourceSample, which returns 0.
        /// </summary>
        private static void SetSourceType_0(string s0Type, ADPDCLUpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s0Type)
                {
                    case "No source":
                        source0 = 1;
                        break;
                    case "P1_D1":
                        source0 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source0 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source0 = CoolidgeData.dataLit1;
                        break;
                    case "P1_D2":
                        source0 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source0 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source0 = CoolidgeData.dataLit2;
                        break;
                    case "P2_D1":
                        source0 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source0 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source0 = CoolidgeData.data2Lit1;
                        break;
                    case "P2_D2":
                        source0 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source0 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source0 = CoolidgeData.data2Lit2;
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + e.ToString());
            }
        }

        /// <summary>
        /// Same name-to-field mapping as SetSourceType_0, written to source1.
        /// </summary>
        private static void SetSourceType_1(string s1Type, ADPDCLUpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s1Type)
                {
                    case "No source":
                        source1 = 1;
                        break;
                    case "P1_D1":
                        source1 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source1 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source1 = CoolidgeData.dataLit1;
                        break;
                    case "P1_D2":
                        source1 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source1 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source1 = CoolidgeData.dataLit2;
                        break;
                    case "P2_D1":
                        source1 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source1 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source1 = CoolidgeData.data2Lit1;
                        break;
                    case "P2_D2":
                        source1 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source1 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source1 = CoolidgeData.data2Lit2;
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetSourceType_1 API = " + e.ToString());
            }
        }

        /// <summary>
        /// Same name-to-field mapping as SetSourceType_0, written to source2.
        /// </summary>
        private static void SetSourceType_2(string s2Type, ADPDCLUpdateGraphData CoolidgeData)
        {
            try
            { 
                switch (s2Type)
                {
                    case "No source":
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
            }

        /// <summary>
        /// Same name-to-field mapping as SetSourceType_0, written to source3.
        /// </summary>
        private static void SetSourceType_3(string s3Type, ADPDCLUpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s3Type)
                {
                    case "No source":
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
        }

        /// <summary>
        /// Looks the name up in the shared filter list and converts its pass-type text to the enum.
        /// The loop has no break, so with duplicate names the last match wins; a name with no match
        /// gives NONE.
        /// </summary>
        public static FILTER_PASSTYPE GetFilterType(string filter_name)
        {
            FILTER_PASSTYPE eFilterType = FILTER_PASSTYPE.NONE;
            foreach (var item in filter_property_inst.FilterPropertyList)
            {
                if (item.FilterProperty.FilterName == filter_name)
                {
                    eFilterType = GetEnum_PassType(item.FilterProperty.PassType);
                }
            }
            return eFilterType;
        }

        /// <summary>
        /// Compares the text with the enum member names, exactly and case-sensitively, for four of
        /// the types only; "HPF", "NOTCH" or any other text gives NONE.
        /// </summary>
        private static FILTER_PASSTYPE GetEnum_PassType(string Filter_PassType)
        {
            FILTER_PASSTYPE eFilterType = FILTER_PASSTYPE.NONE;
            if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
                eFilterType = FILTER_PASSTYPE.MOVING_AVG;
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY))
                eFilterType = FILTER_PASSTYPE.DELAY;
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF))
                eFilterType = FILTER_PASSTYPE.LPF;
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF))
                eFilterType = FILTER_PASSTYPE.BPF;
            return eFilterType;
        }

        /// <summary>
        /// Returns the member name, for example "MOVING_AVG", which is the pass-type text expected
        /// in the filter list.
        /// </summary>
        private static string getFilterType_EnumName(FILTER_PASSTYPE filter_type)
        {
            return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
        }

        public static void SetCutOff_Frequency(string filter_name, MathSourceType SourceType)
        {
            foreach (var item in filter_property_inst.FilterPropertyList)
            {
                if (item.FilterProperty.FilterName == filter_name)
                {
                    if (item.FilterProperty.LowFrequency_3db != "NA" && item.FilterProperty.HighFrequency_3db != "NA")
                    {
                        SetCutOffFrequency(SourceType, Convert.ToDouble(item.FilterProperty.LowFrequency_3db), Convert.ToDouble(item.FilterProperty.HighFrequency_3db));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the pair into the static fields that GetCutOffFrequency reads back for the same
        /// source; NONE has no case and is ignored.
        /// </summary>
        private static void SetCutOffFrequency(MathSourceType SourceType, double LowerCutOff, double HigherCutOff)
        {
            switch (SourceType)
            {
                case MathSourceType.SOURCE0:
                    MathOperation.LOWER_CUTOFF_Source0 = LowerCutOff;
                    MathOperation.HIGHER_CUTOFF_Source0 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE1:
                    MathOperation.LOWER_CUTOFF_Source1 = LowerCutOff;
                    MathOperation.HIGHER_CUTOFF_Source1 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE2:
                    MathOperation.LOWER_CUTOFF_Source2 = LowerCutOff;
                    MathOperation.HIGHER_CUTOFF_Source2 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE3:
                    MathOperation.LOWER_CUTOFF_Source3 = LowerCutOff;
                    MathOperation.HIGHER_CUTOFF_Source3 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE_OUTPUT:
                    MathOperation.LOWER_CUTOFF_Source_final = LowerCutOff;
                    MathOperation.HIGHER_CUTOFF_Source_final = HigherCutOff;
                    break;
            }
        }

        /// <summary>
        /// Returns the stored lower or upper cut-off for a source. The break after each case is
        /// reached only for a boundary value outside the enum; that case and NONE fall through to
        /// 0.
        /// </summary>
        private static double GetCutOffFrequency(CUTOFF_BOUNDARY cutOffType, MathSourceType SourceType)
        {
            switch (SourceType)
            {
                case MathSourceType.SOURCE0:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return MathOperation.LOWER_CUTOFF_Source0;
                    else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return MathOperation.HIGHER_CUTOFF_Source0;
                    break;
                case MathSourceType.SOURCE1:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return MathOperation.LOWER_CUTOFF_Source1;
                    else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return MathOperation.HIGHER_CUTOFF_Source1;
                    break;
                case MathSourceType.SOURCE2:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return MathOperation.LOWER_CUTOFF_Source2;
                    else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return MathOperation.HIGHER_CUTOFF_Source2;
                    break;
                case MathSourceType.SOURCE3:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return MathOperation.LOWER_CUTOFF_Source3;
                    else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return MathOperation.HIGHER_CUTOFF_Source3;
                    break;
                case MathSourceType.SOURCE_OUTPUT:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return MathOperation.LOWER_CUTOFF_Source_final;
                    else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return MathOperation.HIGHER_CUTOFF_Source_final;
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Single-slot setup. The cut-offs must be stored before CreateFilter runs, because
        /// CreateFilter reads them through GetCutOffFrequency. MOVING_AVG and DELAY take their
        /// length from filterTapECG, so it is set from the tap counts before the filters are built.
        /// </summary>
        public static void CreateAllFilterTypeInstance()
        {
            // Names mathFilter0 to mathFilter3 pair with SOURCE0 to SOURCE3, and mathFilter4 with
            // the output stage; the tap counts and filters below use the same pairing.
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter0, MathSourceType.SOURCE0);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter1, MathSourceType.SOURCE1);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter2, MathSourceType.SOURCE2);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter3, MathSourceType.SOURCE3);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter4, MathSourceType.SOURCE_OUTPUT);

            // Clearing first keeps counts from an earlier setup out of the maximum.
            tapCount.Clear();
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount0);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount1);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount2);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount3);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount4);

            // Example: tap counts 8, 16, 4, 4 and 8 give 16, so every moving average or delay
            // built below has 16 taps, while a BPF or LPF keeps its own count, such as 8 for
            // source 0.
            ParseM2M2headerClass.filterTapECG = tapCount.Max();

            CreateFilter(ParseM2M2headerClass.mathFilter0, (int)ParseM2M2headerClass.mathtapCount0, ref activeFilter0, MathSourceType.SOURCE0);
            CreateFilter(ParseM2M2headerClass.mathFilter1, (int)ParseM2M2headerClass.mathtapCount1, ref activeFilter1, MathSourceType.SOURCE1);
            CreateFilter(ParseM2M2headerClass.mathFilter2, (int)ParseM2M2headerClass.mathtapCount2, ref activeFilter2, MathSourceType.SOURCE2);
            CreateFilter(ParseM2M2headerClass.mathFilter3, (int)ParseM2M2headerClass.mathtapCount3, ref activeFilter3, MathSourceType.SOURCE3);
            CreateFilter(ParseM2M2headerClass.mathFilter4, (int)ParseM2M2headerClass.mathtapCount4, ref activeFilterInst, MathSourceType.SOURCE_OUTPUT);

            // Each pass type comes from the same GetFilterType lookup that chose the filter built
            // above, so the two agree for every source.
            eFilter_PassType_0 = GetFilterType(ParseM2M2headerClass.mathFilter0);
            eFilter_PassType_1 = GetFilterType(ParseM2M2headerClass.mathFilter1);
            eFilter_PassType_2 = GetFilterType(ParseM2M2headerClass.mathFilter2);
            eFilter_PassType_3 = GetFilterType(ParseM2M2headerClass.mathFilter3);
            eFilter_PassType = GetFilterType(ParseM2M2headerClass.mathFilter4);
        }

        /// <summary>
        /// Multi-slot setup for the entry at math_count. For each row it stores cut-offs, builds
        /// that row's filter and records its pass type; it then builds the header's final filter
        /// into activeFilterInst and the entry's own final filter, and sets filterTapECG last.
        /// Unlike CreateAllFilterTypeInstance, row filters take their own tap counts, so
        /// filterTapECG does not change them.
        /// </summary>
        public static void CreateAllFilterTypeInstance_Multislot()
        {
            // These static lists are sized by NumberofRows_Math, which is separate from the
            // entry's no_of_rows used by the loop below.
            iFilter_lst.Clear();
            filter_passtype_lst.Clear();
            lower_CutOffFreq_lst.Clear();
            higher_CutOffFre_lst.Clear();
            for (int i = 0; i < ParseM2M2headerClass.NumberofRows_Math; i++)
            {
                iFilter_lst.Add(null);
                filter_passtype_lst.Add(FILTER_PASSTYPE.NONE);
                lower_CutOffFreq_lst.Add(0);
                higher_CutOffFre_lst.Add(0);
            }
            tapCount.Clear();
            // Each row runs in order: cut-offs, then the filter that reads them, then the pass
            // type, so the filter sees this row's values.
            for (int i = 0; i < math_list[math_count].no_of_rows; i++)
            {
                // A fresh null holder per row means a row whose type is not built stores null, not
                // the previous row's filter.
                IFilter iFilter_holder = null;
                // The row index, cast to short, selects the cut-off slot in the entry's lists.
                SetCutOff_Frequency_MultiSlot(math_list[math_count].mathFilter[i], (short)i);
                CreateFilter_MultiSlot(math_list[math_count].mathFilter[i], (int)math_list[math_count].filterTapCount_lst[i], ref iFilter_holder,(short)i);
                math_list[math_count].iFilter_lst[i] = iFilter_holder;

                math_list[math_count].filter_passtype_lst[i] = GetFilterType(math_list[math_count].mathFilter[i]);
                

                // Every row's tap count stays in the list, and the final tap count is added
                // below, so the maximum covers them all.
                tapCount.Add((uint)math_list[math_count].filterTapCount_lst[i]);
            }
            // The header's final filter goes to the static activeFilterInst through the
            // single-slot helpers; it is separate from the entry's own final filter built next.
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilterFinal, MathSourceType.SOURCE_OUTPUT);
            CreateFilter(ParseM2M2headerClass.mathFilterFinal, (int)ParseM2M2headerClass.mathtapCountFinal, ref activeFilterInst, MathSourceType.SOURCE_OUTPUT);
            eFilter_PassType = GetFilterType(ParseM2M2headerClass.mathFilterFinal);
            
            
            IFilter final_iFilter_holder = null;
            // The entry's final stage uses its own cut-off fields and its own tap count, which
            // defaults to 8 in the constructor.
            SetCutOff_Frequency_Final(math_list[math_count].mathFilter_final, MathSourceType.SOURCE_OUTPUT);
            CreateFilter_Final(math_list[math_count].mathFilter_final, (int)math_list[math_count].filterTapCount_final, ref final_iFilter_holder);
            math_list[math_count].iFilter_final = final_iFilter_holder;
            math_list[math_count].filter_passtype_final = GetFilterType(math_list[math_count].mathFilter_final);
            tapCount.Add((uint)math_list[math_count].filterTapCount_final);
            
            // Example: row tap counts of 16 and 4 and a final tap count of 8 give filterTapECG 16.
            ParseM2M2headerClass.filterTapECG = tapCount.Max();
        }

        /// <summary>
        /// Same lookup and "NA" rule as SetCutOff_Frequency, but the pair lands in the current
        /// entry's final cut-off fields.
        /// </summary>
        public static void SetCutOff_Frequency_Final(string filter_name, MathSourceType SourceType)
        {
            foreach (var item in filter_property_inst.FilterPropertyList)
            {
                if (item.FilterProperty.FilterName == filter_name)
                {
                    if (item.FilterProperty.LowFrequency_3db != "NA" && item.FilterProperty.HighFrequency_3db != "NA")
                    {
                        SetCutOffFrequency_Final(SourceType, Convert.ToDouble(item.FilterProperty.LowFrequency_3db), Convert.ToDouble(item.FilterProperty.HighFrequency_3db));
                    }
                }
            }
        }

        /// <summary>
        /// Only SOURCE_OUTPUT is handled; any other source type stores nothing.
        /// </summary>
        private static void SetCutOffFrequency_Final(MathSourceType SourceType, double LowerCutOff, double HigherCutOff)
        {
            switch (SourceType)
            {
                case MathSourceType.SOURCE_OUTPUT:
                    math_list[math_count].lower_CutOffFreq_final = LowerCutOff;
                    math_list[math_count].higher_CutOffFre_final = HigherCutOff;
                    break;
            }
        }

        /// <summary>
        /// Same lookup and "NA" rule as SetCutOff_Frequency, storing the pair at the row index of
        /// the current entry; a missing filter leaves that row's cut-offs unchanged.
        /// </summary>
        public static void SetCutOff_Frequency_MultiSlot(string filter_name, short SourceIndex)
        {
            foreach (var item in filter_property_inst.FilterPropertyList)
            {
                if (item.FilterProperty.FilterName == filter_name)
                {
                    if (item.FilterProperty.LowFrequency_3db != "NA" && item.FilterProperty.HighFrequency_3db != "NA")
                    {
                        SetCutOffFrequency_MultiSlot(SourceIndex, Convert.ToDouble(item.FilterProperty.LowFrequency_3db), Convert.ToDouble(item.FilterProperty.HighFrequency_3db));
                    }
                }
            }
        }

        /// <summary>
        /// Writes by index into the current entry's cut-off lists. The List indexer replaces an
        /// element but never adds one, so each list must already hold an element for every row.
        /// </summary>
        public static void SetCutOffFrequency_MultiSlot(short sourceIndex, double LowerCutOff, double HigherCutOff)
        {
            if(math_list[math_count].lower_CutOffFreq_lst.Count >= sourceIndex)
            math_list[math_count].lower_CutOffFreq_lst[sourceIndex] = LowerCutOff;

            if(math_list[math_count].higher_CutOffFre_lst.Count >= sourceIndex)
            math_list[math_count].higher_CutOffFre_lst[sourceIndex] = HigherCutOff;
        }
        /// <summary>
        /// Builds the filter for one single-slot source from its name and stored cut-offs. For a
        /// type other than the four built here the ref keeps its previous object. The new object is
        /// assigned before its own CreateFilter runs, so if that call throws, the exception is
        /// logged and the ref still holds the new object.
        /// </summary>
        public static void CreateFilter(string FilterName, int tapCount, ref IFilter activeFilter, MathSourceType sourceType)
        {
            // These locals hide the static fields of the same name, which are neither read nor
            // written here.
            double LOWER_CUTOFF = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER, sourceType);
            double HIGHER_CUTOFF = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER, sourceType);
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                            activeFilter = new MovingAverage();
                            // Length is filterTapECG, the largest configured tap count, not the
                            // tapCount argument.
                            activeFilter.CreateFilter((int)ParseM2M2headerClass.filterTapECG, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, HIGHER_CUTOFF);
                            break;
                    case FILTER_PASSTYPE.DELAY:
                            activeFilter = new Delay();
                            activeFilter.CreateFilter((int)ParseM2M2headerClass.filterTapECG, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, HIGHER_CUTOFF);
                            break;
                    case FILTER_PASSTYPE.BPF:
                            activeFilter = new BandPassFiter();
                            // Band-pass and low-pass filters use this source's own tap count
                            // together with the sample rate and both cut-offs.
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, HIGHER_CUTOFF);
                            break;
                    case FILTER_PASSTYPE.LPF:
                            activeFilter = new LPF();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, HIGHER_CUTOFF);
                            break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }

        /// <summary>
        /// Row version of CreateFilter. Cut-offs come from the current entry's lists at SourceIndex
        /// and are read before the try, so an index outside a list throws to the caller instead of
        /// being logged. Moving average and delay get the row's own tap count and zeros for rate
        /// and cut-offs.
        /// </summary>
        public static void CreateFilter_MultiSlot(string FilterName, int tapCount, ref IFilter activeFilter, short SourceIndex)
        {
            double LOWER_CUTOFF = math_list[math_count].lower_CutOffFreq_lst[SourceIndex];
            double HIGHER_CUTOFF = math_list[math_count].higher_CutOffFre_lst[SourceIndex];
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                            activeFilter = new MovingAverage();
                            // the moving average only needs the tap count
                            activeFilter.CreateFilter((int)tapCount, 0, 0, 0);

                            break;

                    case FILTER_PASSTYPE.DELAY:

                            activeFilter = new Delay();
                            activeFilter.CreateFilter((int)tapCount, 0, 0, 0);
                            break;

                    case FILTER_PASSTYPE.BPF:
                            activeFilter = new BandPassFiter();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, HIGHER_CUTOFF);
                            break;

                    case FILTER_PASSTYPE.LPF:
                            activeFilter = new LPF();
                            // The low-pass filter gets the lower stored cut-off as its only
                            // frequency and 0 for the upper one, whereas single-slot CreateFilter
                            // passes both.
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, 0);
                            break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }

        /// <summary>
        /// Final-stage version of CreateFilter_MultiSlot that reads the current entry's final
        /// cut-offs; the caller stores the built object in iFilter_final.
        /// </summary>
        public static void CreateFilter_Final(string FilterName, int tapCount, ref IFilter activeFilter)
        {
            double LOWER_CUTOFF = math_list[math_count].lower_CutOffFreq_final;
            double HIGHER_CUTOFF = math_list[math_count].higher_CutOffFre_final;
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                            activeFilter = new MovingAverage();
                            // the moving average only needs the tap count
                            activeFilter.CreateFilter((int)tapCount, 0, 0, 0);

                            break;

                    case FILTER_PASSTYPE.DELAY:

                            activeFilter = new Delay();
                            activeFilter.CreateFilter((int)tapCount, 0, 0, 0);
                            break;

                    case FILTER_PASSTYPE.BPF:
                            activeFilter = new BandPassFiter();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, HIGHER_CUTOFF);
                            break;

                    case FILTER_PASSTYPE.LPF:
                            activeFilter = new LPF();
                            // As in the row version, the low-pass filter takes only the lower
                            // cut-off.
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LOWER_CUTOFF, 0);
                            break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }
    }
}

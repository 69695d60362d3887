/*
 * Combines up to four sensor channel values into one derived signal and builds the filters for
 * each input and for the result. For each sample, SetMathSourceType loads the static
 * source0..source3 using the source names in ParseM2M2headerClass. Then either
 * performMathOperation passes a text expression of constant-times-source terms to parseExpression,
 * or SetMathOperationType chains steps 0, 1 and 2 strictly left to right. Filter setup looks up
 * names, pass types and 3 dB cutoffs through FilterPropertyClass.Instance, and writes the cutoffs
 * to statics or to math_list[math_count] before it builds the filters. All state is static, so
 * each setup or sample overwrites what the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    public class MathOperation
	{
		#region Math
		/// <summary>
		/// Selects which of the four inputs, or the combined output, a cutoff or filter call refers
		/// to. NONE makes SetCutOffFrequency do nothing and makes GetCutOffFrequency return 0.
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
		/// Names the three chained steps of SetMathOperationType. OPERATION0 joins sources 0 and 1,
		/// OPERATION1 brings in source 2, and OPERATION2 brings in source 3.
		/// </summary>
		public enum MathOperationType
		{
			OPERATION0,
			OPERATION1,
			OPERATION2,
			NONE
		}

		/// <summary>
		/// The kinds of filter. A PassType string from the property file is compared exactly with
		/// these member names, so the file must spell them as they stand here, for example
		/// "MOVING_AVG".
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
        /// Per-expression settings. The row lists are indexed by row, up to no_of_rows, which
        /// defaults to 4.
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
            /// Written per row by CreateAllFilterTypeInstance_Multislot from the row's filter name.
            /// A row naming an HPF or NOTCH entry reads NONE.
            /// </summary>
            public List<FILTER_PASSTYPE> filter_passtype_lst;
            /// <summary>
            /// Row tap counts are kept as doubles. They are truncated to int when a filter is built
            /// and cast to uint when the largest one is taken.
            /// </summary>
            public List<double> filterTapCount_lst;
            public FILTER_PASSTYPE filter_passtype_final;
            public double filterTapCount_final;
            /// <summary>
            /// Row filters built by CreateAllFilterTypeInstance_Multislot. A row whose filter name
            /// resolves to NONE holds null.
            /// </summary>
            public List<IFilter> iFilter_lst;
            public IFilter iFilter_final;
            /// <summary>
            /// Row 3 dB cutoffs copied from the property list. A row whose named filter has an "NA"
            /// cutoff keeps whatever value was already placed here.
            /// </summary>
            public List<double> lower_CutOffFreq_lst;
            public List<double> higher_CutOffFre_lst;
            public double lower_CutOffFreq_final ;
            public double higher_CutOffFre_final ;
            public List<string> open_Par;
            public List<string> close_Par;
            /// <summary>
            /// The filter name of each row, compared exactly with FilterName in the property list.
            /// </summary>
            public List<string> mathFilter;
            public string mathFilter_final;
            public string math_expression;
            /// <summary>
            /// The number of rows the multislot setup walks. It defaults to 4 even though every
            /// list starts empty, so the lists must be filled to this length before setup.
            /// </summary>
            public int no_of_rows;
            public List<double> result;

            /// <summary>
            /// Every list starts empty, the final pass type starts as NONE and the final cutoffs
            /// start at 0. A final BPF or LPF built before numeric cutoffs are found therefore gets
            /// 0 for both.
            /// </summary>
            public MathParameters()
            {
                sourceSelected_lst = new List<string>();
                arithmeticOpr_lst = new List<string>(); 
                sourceInput_lst = new List<double>();
                sourceOutput_lst = new List<double>();
                constantInput_lst = new List<double>();
                powerInput_lst = new List<double>();
                result= new List<double>();
                filter_passtype_lst = new List<FILTER_PASSTYPE>();
                filterTapCount_lst = new List<double>(); 
                filter_passtype_final= FILTER_PASSTYPE.NONE;
                // Default final filter length is 8 taps.
                filterTapCount_final = 8;
                iFilter_lst = new List<IFilter> ();
                iFilter_final = null ;
                lower_CutOffFreq_lst = new List<double>();
                higher_CutOffFre_lst = new List<double>();
                lower_CutOffFreq_final = 0;
                higher_CutOffFre_final = 0;
                open_Par = new List<string>();
                close_Par = new List<string>();
                mathFilter = new List<string>();
                mathFilter_final = string.Empty;
                math_expression  = string.Empty; 
                no_of_rows = 4;         
            }
        }
         /// <summary>
         /// Holds one entry per expression, and math_count picks the entry that the multislot and
         /// final-filter methods read and write. The value -1 selects no entry, so math_count must
         /// be set to a valid index before those methods run.
         /// </summary>
         public static List<MathParameters> math_list = new List<MathParameters>();
        public static int math_count = -1;

		/// <summary>
		/// Filter names are looked up in this singleton's list, which InitFilterProperty must
		/// already have loaded. With an empty list every name gives NONE and no cutoff changes.
		/// </summary>
		private static readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

         /// <summary>
         /// Filled with null, NONE and 0 placeholders, up to NumberofRows_Math entries, each time
         /// CreateAllFilterTypeInstance_Multislot runs.
         /// </summary>
         public static List<IFilter> iFilter_lst = new List<IFilter> ();
        public static List<double> lower_CutOffFreq_lst = new List<double>();
        public static List<double> higher_CutOffFre_lst = new List<double>();
        public static List<FILTER_PASSTYPE> filter_passtype_lst = new List<FILTER_PASSTYPE>();

        public static FILTER_PASSTYPE eFilter_PassType_Final = FILTER_PASSTYPE.NONE ;

        public static List<double> sourceInput_lst = new List<double> ();
        public static List<double> sourceOutput_lst = new List<double>();           

		/// <summary>
		/// Input filters for sources 0 to 3, with the output filter in activeFilterInst.
		/// CreateFilter replaces one only when its name resolves to a known type, so a filter from
		/// an earlier setup can survive a new one.
		/// </summary>
		public static IFilter activeFilter0;
		public static IFilter activeFilter1;
		public static IFilter activeFilter2;
		public static IFilter activeFilter3;
		public static IFilter activeFilterInst ;
		public static BandPassFiter bandPassFilter;
        public static LPF lowPassFilter;

		public static IFilter activeFilterInst_FInal;

		private uint ECG_MEDIAN = 3;

        /// <summary>
        /// Default band is 0.5 to 4, in the units of the filter property list. Any name whose
        /// cutoffs are "NA" keeps these values.
        /// </summary>
        public static double LOWER_CUTOFF = 0.5 ;
        public static double HIGHER_CUTOFF = 4 ;

        /// <summary>
        /// Per-source cutoffs read by CreateFilter. SetCutOffFrequency overwrites a pair only when
        /// its filter is found with numeric cutoffs, and nothing here resets them, so values from
        /// an earlier setup persist.
        /// </summary>
        public static double LOWER_CUTOFF_Source0 = 0.5  ;
        public static double HIGHER_CUTOFF_Source0 = 4   ;

        public static double LOWER_CUTOFF_Source1 = 0.5 ;
        public static double HIGHER_CUTOFF_Source1 = 4 ;

        public static double LOWER_CUTOFF_Source2 = 0.5 ;
        public static double HIGHER_CUTOFF_Source2 = 4 ;

        public static double LOWER_CUTOFF_Source3 = 0.5 ;
        public static double HIGHER_CUTOFF_Source3 = 4  ;

        /// <summary>
        /// Cutoffs of the output filter, written for SOURCE_OUTPUT from mathFilter4 or from
        /// mathFilterFinal.
        /// </summary>
        public static double LOWER_CUTOFF_Source_final = 0.5;
        public static double HIGHER_CUTOFF_Source_final = 4;

		/// <summary>
		/// Picks which half of a cutoff pair GetCutOffFrequency returns.
		/// </summary>
		private enum CUTOFF_BOUNDARY
		{
			LOWER = 0,
			HIGHER = 1
		}
		/// <summary>
		/// Scratch list used to find the largest tap count, and each setup method clears it before
		/// collecting. Inside the CreateFilter methods, the parameter named tapCount hides this
		/// field.
		/// </summary>
		private static List<uint> tapCount = new List<uint>();
		/// <summary>
		/// Current input values, written by SetMathSourceType and read by both combining paths.
		/// Each starts at 0 and keeps its last value between samples.
		/// </summary>
		public static double source0;
		public static double source1;
		public static double source2;
		public static double source3 = 0;
		/// <summary>
		/// Maps a channel name to its field in the sample. Each channel accepts two spellings. "No
		/// source" gives 1, so it drops out of a multiplication, and an unrecognised name gives 0.
		/// </summary>
		public static double getSourceSample(string operationSource,ADPDUpdateGraphData adpdSample)
		{
			// An unknown name falls through with 0 here, whereas SetSourceType_N keeps the
			// previous value of its source.
			double dataGraph = 0;
			switch (operationSource)
			{
				case "No source":
					dataGraph = 1;
					break;
				case "Ch1_A":
				case "SA_Ch1":
					dataGraph = adpdSample.CH1_A;
					break;
				case "Ch2_A":
				case "SA_Ch2":
					dataGraph = adpdSample.CH2_A;
					break;
				case "Ch3_A":
				case "SA_Ch3":
					dataGraph = adpdSample.CH3_A;
					break;
				case "Ch4_A":
				case "SA_Ch4":
					dataGraph = adpdSample.CH4_A;
					break;
				case "SA_Sum":
				case "SUM_A":
					dataGraph = adpdSample.SUM_SLOTA;
					break;
				case "Ch1_B":
				case "SB_Ch1":
					dataGraph = adpdSample.CH1_B;
					break;
				case "SB_Ch2":
				case "Ch2_B":
					dataGraph = adpdSample.CH2_B;
					break;
				case "SB_Ch3":
				case "Ch3_B":
					dataGraph = adpdSample.CH3_B;
					break;
				case "SB_Ch4":
				case "Ch4_B":
					dataGraph = adpdSample.CH4_B;
					break;
				case "SUM_B":
				case "SB_Sum":
					dataGraph = adpdSample.SUM_SLOTB;
					break;
				default:
					break;
			}

			return dataGraph;
		}

		/// <summary>
		/// Reads source0..source3 as SetMathSourceType last left them, so all four sources must be
		/// loaded for the current sample first. Example: with all constants 1, sources 2, 3, 4 and
		/// 5, and operators "+", "*", "-", the string is "2 + 3 * 4 - 5", which evaluates to 9.
		/// </summary>
		public static void performMathOperation(ref double Opr3)
		{
			try
			{
				// Each term is the constant times its source, and terms and operators are joined
				// by single spaces because parseExpression splits on single spaces only. A
				// negative term such as "-3" stays one token and is read as an operand, because
				// only a bare "-" counts as an operator. An exception here is logged and leaves
				// Opr3 unchanged.
				string math_string = ((ParseM2M2headerClass.mathConstant0 * source0).ToString() + " " + ParseM2M2headerClass.mathOperation0 + " " + (ParseM2M2headerClass.mathConstant1 * source1).ToString() + " " + ParseM2M2headerClass.mathOperation1 + " " + (ParseM2M2headerClass.mathConstant2 * source2).ToString() + " " + ParseM2M2headerClass.mathOperation2 + " " + (ParseM2M2headerClass.mathConstant3 * source3).ToString()).ToString();
				Opr3 = parseExpression(math_string);

			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in performMathOperation API = " + e);
			}
		}
		/// <summary>
		/// Evaluates a space-separated infix expression using an operator stack and an operand
		/// stack, with precedence + and - = 1, * and / = 2, ^ = 3. Example: "2 * 3 + 4": when "+"
		/// arrives, "*" has higher precedence, so it is applied first to give 6, and the end loop
		/// gives 6 + 4 = 10. Parentheses are not recognised, so any token that is not one of the
		/// five operators is pushed as an operand.
		/// </summary>
		public static double parseExpression(string expression)
		{
			char[] delimiterChar = { ' ' };
			string[] tokens = expression.Split(delimiterChar);
			// The table is rebuilt on every call. Equal precedence reduces before pushing, so
			// every operator, ^ included, groups left to right: "2 ^ 3 ^ 2" gives 8 ^ 2 = 64.
			Dictionary<string, int> operator_Precedence = new Dictionary<string, int>();
			operator_Precedence.Add("+", 1);
			operator_Precedence.Add("-", 1);
			operator_Precedence.Add("*", 2);
			operator_Precedence.Add("/", 2);
			operator_Precedence.Add("^", 3);
			List<string> operator_Stack = new List<string>();
			List<string> operand_Stack = new List<string>();
			double result = 0;

			// Example "8 - 3 - 2": the second "-" finds "-" on top with equal precedence, so 8 - 3
			// = 5 is reduced first, and the end loop then gives 5 - 2 = 3.
			for (int i = 0; i < tokens.Length; i++)
			{
				if (tokens[i] == "+" || tokens[i] == "-" || tokens[i] == "*" || tokens[i] == "/" || tokens[i] == "^")
				{
					// An operator of higher precedence than the top of the stack is pushed. An
					// equal or higher one on the stack is reduced before pushing.
					if (operator_Stack.Count == 0)
						operator_Stack.Add(tokens[i]);
					else if (operator_Precedence[tokens[i]] > operator_Precedence[operator_Stack[operator_Stack.Count - 1]])
						operator_Stack.Add(tokens[i]);
					else
					{
						while (operator_Stack.Count != 0 && operator_Precedence[operator_Stack[operator_Stack.Count - 1]] >= operator_Precedence[tokens[i]])
						{
							// The top operand is the right-hand one. That is why subtraction,
							// division and power below use oper2 as the left side.
							double oper1 = Convert.ToDouble(operand_Stack[operand_Stack.Count - 1]);
							operand_Stack.RemoveAt(operand_Stack.Count - 1);
							double oper2 = Convert.ToDouble(operand_Stack[operand_Stack.Count - 1]);
							operand_Stack.RemoveAt(operand_Stack.Count - 1);
							string oper = operator_Stack[operator_Stack.Count - 1];
							operator_Stack.RemoveAt(operator_Stack.Count - 1);
							if (oper == "+")
							{
								result = oper1 + oper2;
								operand_Stack.Add(result.ToString());
							}
							else if (oper == "-")
							{
								result = oper2 - oper1;
								operand_Stack.Add(result.ToString());
							}
							else if (oper == "*")
							{
								result = oper1 * oper2;
								operand_Stack.Add(result.ToString());
							}
							else if (oper == "/")
							{
								// Division by zero yields 0 instead of infinity or NaN, so one
								// zero source does not blow up the combined signal.
								if (oper1 == 0)
									result = 0;
								else
									result = oper2 / oper1;
								operand_Stack.Add(result.ToString());
							}
							else if (oper == "^")
							{
								// oper2 is the base and oper1 the exponent, so "2 ^ 3" pops 3 and
								// then 2 and gives 8. A NaN result, such as a negative base raised
								// to a fractional exponent, passes the infinity check and is kept.
								result = Math.Pow(oper2, oper1);
								// An overflowing power is replaced by 0, matching the division
								// rule.
								if (double.IsInfinity(result))
									result = 0;
								operand_Stack.Add(result.ToString());
							}
						}
						// The incoming operator is pushed only after every operator of equal or
						// higher precedence beneath it has been applied.
						operator_Stack.Add(tokens[i]);
					}
				}
				else
					operand_Stack.Add(tokens[i]);
			}

			// Applies the remaining operators from the top of the stack down. Once every operator
			// has been consumed, exactly one operand should be left.
			while (operator_Stack.Count != 0)
			{
				// Uses the same operand order and the same zero-divisor and infinite-power rules
				// as the reduction inside the token loop.
				double oper1 = Convert.ToDouble(operand_Stack[operand_Stack.Count - 1]);
				operand_Stack.RemoveAt(operand_Stack.Count - 1);
				double oper2 = Convert.ToDouble(operand_Stack[operand_Stack.Count - 1]);
				operand_Stack.RemoveAt(operand_Stack.Count - 1);
				string oper = operator_Stack[operator_Stack.Count - 1];
				operator_Stack.RemoveAt(operator_Stack.Count - 1);
				if (oper == "+")
				{
					result = oper1 + oper2;
					operand_Stack.Add(result.ToString());
				}
				else if (oper == "-")
				{
					result = oper2 - oper1;
					operand_Stack.Add(result.ToString());
				}
				else if (oper == "*")
				{
					result = oper1 * oper2;
					operand_Stack.Add(result.ToString());
				}
				else if (oper == "/")
				{
					if (oper1 == 0)
						result = 0;
					else
						result = oper2 / oper1;
					operand_Stack.Add(result.ToString());
				}
				else if (oper == "^")
				{
					result = Math.Pow( oper2 ,oper1);
					if (double.IsInfinity(result))
						result = 0;
					operand_Stack.Add(result.ToString());
				}

			}

			// An infinite final value is reported as 0. A single-operand expression returns that
			// operand unchanged.
			if (double.IsInfinity(Convert.ToDouble(operand_Stack[0])))
				return 0;
			return Convert.ToDouble(operand_Stack[0]);
		}
		/// <summary>
		/// Step-wise alternative to parseExpression. OPERATION0 combines sources 0 and 1,
		/// OPERATION1 applies to operation0 and source 2, and OPERATION2 applies to operation1 and
		/// source 3. The steps are applied strictly left to right with no precedence, so they must
		/// be called in order 0, 1, 2.
		/// </summary>
		public static void SetMathOperationType(MathOperationType OperationType, ref double operation0, ref double operation1,ref double operation2)
		{
			try
			{
				// Each call performs one step. The caller keeps operation0 and operation1 between
				// calls, because step 1 reads operation0 and step 2 reads operation1. Example:
				// with constants 1, sources 2, 3, 4 and 5, and operators "+", "*", "-", step 0
				// gives 5, step 1 gives 20 and step 2 gives 15, whereas parseExpression gives 9
				// for the same terms.
				switch (OperationType)
				{
					case MathOperationType.OPERATION0:
						{
							SetOperationType_0(ParseM2M2headerClass.mathOperation0, ref operation0);
						}
						break;
					case MathOperationType.OPERATION1:
						{
							SetOperationType_1(ParseM2M2headerClass.mathOperation1,ref operation0,ref operation1);

						}
						break;
					case MathOperationType.OPERATION2:
						{
							SetOperationType_2(ParseM2M2headerClass.mathOperation2,ref operation1,ref operation2);

						}
						break;
					default:
						break;
				}

			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in SetMathOperationType API = " + e);
			}
		}

		/// <summary>
		/// An operator not listed leaves Operation_0 unchanged. Division here is not guarded, so a
		/// zero divisor gives an infinity or NaN as plain double arithmetic.
		/// </summary>
		private static void SetOperationType_0(string Op0Type, ref double Operation_0)
		{
			try
			{


				// Both terms are constant times source, as in performMathOperation, so source0 and
				// source1 must already be loaded for this sample.
				switch (Op0Type)
				{
					case "+":
						Operation_0 = (ParseM2M2headerClass.mathConstant0 * source0) + (ParseM2M2headerClass.mathConstant1 * source1);
						break;
					case "-":
						Operation_0 = (ParseM2M2headerClass.mathConstant0 * source0) - (ParseM2M2headerClass.mathConstant1 * source1);
						break;
					case "*":
						Operation_0 = (ParseM2M2headerClass.mathConstant0 * source0) * (ParseM2M2headerClass.mathConstant1 * source1);
						break;
					case "/":
						Operation_0 = (ParseM2M2headerClass.mathConstant0 * source0) / (ParseM2M2headerClass.mathConstant1 * source1);
						break;
					case "^":
						Operation_0 = Math.Pow((ParseM2M2headerClass.mathConstant0 * source0), (ParseM2M2headerClass.mathConstant1 * source1));
						// An infinite power is replaced by 1 here, whereas parseExpression uses 0
						// for the same case.
						if (double.IsInfinity(Operation_0))
							Operation_0 = 1;
						break;
				}

			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in SetSourceType_0 API = " + e);
			}

		}
		/// <summary>
		/// Operation_0 must already hold the result of step 0 for this sample.
		/// </summary>
		private static void SetOperationType_1(string Op1Type, ref double Operation_0,ref double Operation_1)
		{
			try
			{
				// Uses the same operator rules as step 0: an unlisted operator leaves Operation_1
				// unchanged, division has no zero guard, and an infinite power becomes 1.
				switch (Op1Type)
				{
					case "+":
						Operation_1 = Operation_0 + (ParseM2M2headerClass.mathConstant2 * source2);
						break;
					case "-":
						Operation_1 = Operation_0 - (ParseM2M2headerClass.mathConstant2 * source2);
						break;
					case "*":
						Operation_1 = Operation_0 * (ParseM2M2headerClass.mathConstant2 * source2);
						break;
					case "/":
						Operation_1 = Operation_0 / (ParseM2M2headerClass.mathConstant2 * source2);
						break;
					case "^":
						Operation_1 = Math.Pow(Operation_0, (ParseM2M2headerClass.mathConstant2 * source2));
						if (double.IsInfinity(Operation_1))
							Operation_1 = 1;
						break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in SetOperationType_1 API = " + e);
			}
		}
		/// <summary>
		/// Operation1 must already hold the result of step 1 for this sample.
		/// </summary>
		private static void SetOperationType_2(string Op2Type, ref double Operation1,ref  double Operation2)
		{
			try
			{
				// Uses the same operator rules as steps 0 and 1: an unlisted operator leaves
				// Operation2 unchanged, division has no zero guard, and an infinite power becomes
				// 1.
				switch (Op2Type)
				{
					case "+":
						Operation2 = Operation1 + (ParseM2M2headerClass.mathConstant3 * source3);
						break;
					case "-":
						Operation2 = Operation1 - (ParseM2M2headerClass.mathConstant3 * source3);
						break;
					case "*":
						Operation2 = Operation1 * (ParseM2M2headerClass.mathConstant3 * source3);
						break;
					case "/":
						Operation2 = Operation1 / (ParseM2M2headerClass.mathConstant3 * source3);
						break;
					case "^":
						Operation2 = Math.Pow(Operation1, (ParseM2M2headerClass.mathConstant3 * source3));
						if (double.IsInfinity(Operation2))
							Operation2 = 1;
						break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in SetOperationType_1 API = " + e);
			}
		}
		/// <summary>
		/// Loads the static source0..source3 from one sample, according to the source names held in
		/// ParseM2M2headerClass. SOURCE_OUTPUT and NONE do nothing.
		/// </summary>
		public static void SetMathSourceType(MathSourceType SourceType, ADPDCLUpdateGraphData CoolidgeData)
		{
			try
			{
				// Each call loads a single source, so SOURCE0 to SOURCE3 must each be passed once
				// per sample before the values are combined. A source that is not reloaded keeps
				// its old value.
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
				Console.WriteLine("Exception in SetMathOperationSource API = " + e);
			}
		}

		/// <summary>
		/// "No source" gives 1. An unrecognised name leaves source0 holding the previous sample's
		/// value instead of resetting it. The same rules apply to the three sibling methods.
		/// </summary>
		private static void SetSourceType_0(string s0Type, ADPDCLUpdateGraphData CoolidgeData)
		{
			try
			{


				// The name selects P1 or P2, then dark, signal or lit, then 1 or 2; for example,
				// "P2_S1" loads data2Signal1. Only these spellings are accepted, not the Ch and SA
				// forms of getSourceSample.
				switch (s0Type)
				{
					// "No source" sets the source to 1, so its term equals its constant. The term
					// drops out of a product only when that constant is 1, and in a sum it adds
					// the constant.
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
				Console.WriteLine("Exception in SetSourceType_0 API = " + e);
			}
		}
		/// <summary>
		/// Same name mapping and fallback rules as SetSourceType_0, but it writes source1.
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
				Console.WriteLine("Exception in SetSourceType_1 API = " + e);
			}
		}
		/// <summary>
		/// Same name mapping and fallback rules as SetSourceType_0, but it writes source2.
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
				Console.WriteLine("Exception in SetSourceType_0 API = " + e);
			}
		}

		/// <summary>
		/// Same name mapping and fallback rules as SetSourceType_0, but it writes source3.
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
				Console.WriteLine("Exception in SetSourceType_0 API = " + e);
			}
		}

		#region Operation & Source Type
		#endregion
		#region Filter
		/// <summary>
		/// Pass types of the four input filters and the output filter, set by
		/// CreateAllFilterTypeInstance. The multislot setup also sets eFilter_PassType from
		/// mathFilterFinal. A value can read NONE while the matching active filter still holds one
		/// from an earlier setup.
		/// </summary>
		public static FILTER_PASSTYPE eFilter_PassType_0 = FILTER_PASSTYPE.NONE ;
		public static FILTER_PASSTYPE eFilter_PassType_1 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_2 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_3 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType = FILTER_PASSTYPE.NONE ;


        /// <summary>
        /// Looks the filter name up in the property list. If several entries share the name, the
        /// last one wins, and an unknown name gives NONE.
        /// </summary>
        public static FILTER_PASSTYPE GetFilterType(string filter_name)
        {
            FILTER_PASSTYPE filterPassType = FILTER_PASSTYPE.NONE;

            foreach (FilterPropertyClass.FilterProperty_RootObject filter_inst in filter_property_inst.FilterPropertyList)
            {
                // Each entry must have a non-null FilterProperty, because its FilterName is read
                // directly. The name comparison is exact and case-sensitive.
                if (filter_inst.FilterProperty.FilterName == filter_name)
                {
                    filterPassType = GetEnum_PassType(filter_inst.FilterProperty.PassType);
                }
            }

            return filterPassType;
        }

        /// <summary>
        /// Only MOVING_AVG, DELAY, LPF and BPF are recognised. HPF and NOTCH strings map to NONE,
        /// so no filter is created for them.
        /// </summary>
        private static FILTER_PASSTYPE GetEnum_PassType(string Filter_PassType)
		{
			FILTER_PASSTYPE eFilter_PassType = FILTER_PASSTYPE.NONE;
			// This is an exact, case-sensitive comparison with the member names: "BPF" matches,
			// but "bpf" gives NONE.
			if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
				eFilter_PassType = FILTER_PASSTYPE.MOVING_AVG;
			else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY))
				eFilter_PassType = FILTER_PASSTYPE.DELAY;
			else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF))
				eFilter_PassType = FILTER_PASSTYPE.LPF;
			else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF))
				eFilter_PassType = FILTER_PASSTYPE.BPF;

			return eFilter_PassType;
		}
		private static string getFilterType_EnumName(FILTER_PASSTYPE filter_type)
		{
			// Returns the member's identifier, for example "MOVING_AVG", which is the spelling the
			// PassType text must use.
			return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
		}

		#region SetCutOffFrequency
		
		public static void SetCutOff_Frequency(string filter_name , MathSourceType SourceType)
		{
            foreach (FilterPropertyClass.FilterProperty_RootObject filter_inst in filter_property_inst.FilterPropertyList)
            {
                if (filter_inst.FilterProperty.FilterName == filter_name )
                {
                    if(filter_inst.FilterProperty.LowFrequency_3db != "NA" && filter_inst.FilterProperty.HighFrequency_3db != "NA")
                        SetCutOffFrequency(SourceType , Convert.ToDouble(filter_inst.FilterProperty.LowFrequency_3db) , Convert.ToDouble(filter_inst.FilterProperty.HighFrequency_3db));
                }
            }
        }
        private static void SetCutOffFrequency(MathSourceType SourceType , double LowerCutOff, double HigherCutOff)
        {
            // SOURCE0 to SOURCE3 and SOURCE_OUTPUT each own one pair of statics, and NONE is
            // ignored.
            switch (SourceType)
            {
                case MathSourceType.SOURCE0:
                    {
                        LOWER_CUTOFF_Source0 = LowerCutOff;
                        HIGHER_CUTOFF_Source0 = HigherCutOff;
                    }
                    break;
                case MathSourceType.SOURCE1:
                    {
                        LOWER_CUTOFF_Source1 = LowerCutOff;
                        HIGHER_CUTOFF_Source1 = HigherCutOff;
                    }
                    break;
                case MathSourceType.SOURCE2:
                    {
                        LOWER_CUTOFF_Source2 = LowerCutOff;
                        HIGHER_CUTOFF_Source2 = HigherCutOff;
                    }
                    break;
                case MathSourceType.SOURCE3:
                    {
                        LOWER_CUTOFF_Source3 = LowerCutOff;
                        HIGHER_CUTOFF_Source3 = HigherCutOff;
                    }
                    break;
                case MathSourceType.SOURCE_OUTPUT:
				    {
					  LOWER_CUTOFF_Source_final = LowerCutOff;
					  HIGHER_CUTOFF_Source_final = HigherCutOff;
				    }
                    break ;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// Returns the cutoff stored for the source, or 0 for NONE.
        /// </summary>
        private static double GetCutOffFrequency(MathOperation.CUTOFF_BOUNDARY cutOffType, MathSourceType SourceType)
        {
            switch (SourceType)
            {
                case MathSourceType.SOURCE0:
                    {
                        if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                            return LOWER_CUTOFF_Source0 ;
                        else if (cutOffType == MathOperation.CUTOFF_BOUNDARY.HIGHER)
                            return HIGHER_CUTOFF_Source0 ;
                    }
                    break;
                case MathSourceType.SOURCE1:
                    {
                        if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                            return LOWER_CUTOFF_Source1 ;
                        else if (cutOffType == MathOperation.CUTOFF_BOUNDARY.HIGHER)
                            return HIGHER_CUTOFF_Source1;
                    }
                    break;
                case MathSourceType.SOURCE2:
                    {
                        if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                            return LOWER_CUTOFF_Source2 ;
                        else if (cutOffType == MathOperation.CUTOFF_BOUNDARY.HIGHER)
                            return HIGHER_CUTOFF_Source2;
                    }
                    break;
                case MathSourceType.SOURCE3:
                    {
                        if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                            return LOWER_CUTOFF_Source3 ;
                        else if (cutOffType == MathOperation.CUTOFF_BOUNDARY.HIGHER)
                            return HIGHER_CUTOFF_Source3 ;
                    }
                    break;
                case MathSourceType.SOURCE_OUTPUT:
                    {
                        if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                            return LOWER_CUTOFF_Source_final ;
                        else if (cutOffType == MathOperation.CUTOFF_BOUNDARY.HIGHER)
                            return HIGHER_CUTOFF_Source_final ;
                    }
                    break;
                default:
                    break;
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Cutoffs must be set before CreateFilter, because CreateFilter reads them from the
        /// statics.
        /// </summary>
        public static void CreateAllFilterTypeInstance()
        {
            // Cutoffs are set first because CreateFilter reads them back from the statics.
            // Example: if mathFilter0 names a BPF entry with cutoffs "0.5" and "8",
            // LOWER_CUTOFF_Source0 becomes 0.5 and HIGHER_CUTOFF_Source0 becomes 8 before
            // activeFilter0 is built.
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter0, MathSourceType.SOURCE0);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter1, MathSourceType.SOURCE1);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter2, MathSourceType.SOURCE2);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter3, MathSourceType.SOURCE3);
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilter4, MathSourceType.SOURCE_OUTPUT);


            // Tap counts are truncated to int. A name that resolves to NONE leaves the matching
            // active filter, or activeFilterInst for the output, untouched.
            CreateFilter(ParseM2M2headerClass.mathFilter0, (int)ParseM2M2headerClass.mathtapCount0, ref activeFilter0 ,MathSourceType.SOURCE0);
            CreateFilter(ParseM2M2headerClass.mathFilter1, (int)ParseM2M2headerClass.mathtapCount1, ref activeFilter1, MathSourceType.SOURCE1);
            CreateFilter(ParseM2M2headerClass.mathFilter2, (int)ParseM2M2headerClass.mathtapCount2, ref activeFilter2 , MathSourceType.SOURCE2);
            CreateFilter(ParseM2M2headerClass.mathFilter3, (int)ParseM2M2headerClass.mathtapCount3, ref activeFilter3, MathSourceType.SOURCE3);
            CreateFilter(ParseM2M2headerClass.mathFilter4, (int)ParseM2M2headerClass.mathtapCount4, ref activeFilterInst,MathSourceType.SOURCE_OUTPUT);

            eFilter_PassType_0 = GetFilterType(ParseM2M2headerClass.mathFilter0);
            eFilter_PassType_1 = GetFilterType(ParseM2M2headerClass.mathFilter1);
            eFilter_PassType_2 = GetFilterType(ParseM2M2headerClass.mathFilter2);
            eFilter_PassType_3 = GetFilterType(ParseM2M2headerClass.mathFilter3);
            eFilter_PassType = GetFilterType(ParseM2M2headerClass.mathFilter4);

            // filterTapECG becomes the largest tap count across the four sources and the output.
            tapCount.Clear();
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount0);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount1);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount2);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount3);
            tapCount.Add((uint)ParseM2M2headerClass.mathtapCount4);
            // Example: tap counts 8, 0, 16, 4 and 8 make filterTapECG 16.
            ParseM2M2headerClass.filterTapECG = tapCount.Max();
        }

        /// <summary>
        /// Requires math_count to index an existing entry of math_list; its initial value -1 does
        /// not. The row lists of that entry must already hold at least no_of_rows elements, because
        /// they are assigned by index.
        /// </summary>
        public static void CreateAllFilterTypeInstance_Multislot()
        {
            // All four static lists are emptied first, so repeated setups do not make them grow.
            iFilter_lst.Clear();
            filter_passtype_lst.Clear();
            lower_CutOffFreq_lst.Clear();
            higher_CutOffFre_lst.Clear();

            // These static lists are sized by NumberofRows_Math and filled with placeholders. The
            // per-row data itself lives in math_list[math_count].
            for (int temp= 0 ; temp< ParseM2M2headerClass.NumberofRows_Math ; temp++)
            {
                iFilter_lst.Add(null);
                filter_passtype_lst.Add(FILTER_PASSTYPE.NONE);
                lower_CutOffFreq_lst.Add(0);
                higher_CutOffFre_lst.Add(0);
            }

            tapCount.Clear();
            // Rows are read by index up to the current entry's no_of_rows, which does not depend
            // on the NumberofRows_Math used for the placeholders above.
            for (int index =0 ; index < math_list[math_count].no_of_rows ; index++)
            {
                // Each row starts from null, so a row whose name resolves to NONE stores null,
                // unlike CreateFilter, which keeps the older filter.
                IFilter temp = null;
                // The row's cutoffs are written first because CreateFilter_MultiSlot reads them
                // back from the row lists. The row index is narrowed to short for both calls.
                SetCutOff_Frequency_MultiSlot(math_list[math_count].mathFilter[index], (short)index);
                CreateFilter_MultiSlot(math_list[math_count].mathFilter[index], (int)math_list[math_count].filterTapCount_lst[index], ref temp, (short)index);

                math_list[math_count].iFilter_lst[index] = temp;
                math_list[math_count].filter_passtype_lst[index] = GetFilterType(math_list[math_count].mathFilter[index]);
                // Every row's tap count and the final tap count take part in the maximum.
                tapCount.Add((uint)math_list[math_count].filterTapCount_lst[index]);
            }


            // Sets up the legacy static output filter from mathFilterFinal in addition to the
            // per-entry final filter below.
            SetCutOff_Frequency(ParseM2M2headerClass.mathFilterFinal, MathSourceType.SOURCE_OUTPUT);
            CreateFilter(ParseM2M2headerClass.mathFilterFinal, (int)ParseM2M2headerClass.mathtapCountFinal, ref activeFilterInst, MathSourceType.SOURCE_OUTPUT);

            eFilter_PassType = GetFilterType(ParseM2M2headerClass.mathFilterFinal);

            //Final Math
            IFilter filterInst = null;
            // The entry's final filter is built the same way as a row: its cutoffs go to the
            // entry's final fields first, CreateFilter_Final then reads them, and a name that
            // resolves to NONE leaves iFilter_final null.
            SetCutOff_Frequency_Final(math_list[math_count].mathFilter_final, MathSourceType.SOURCE_OUTPUT);
            CreateFilter_Final(math_list[math_count].mathFilter_final, (int)math_list[math_count].filterTapCount_final, ref filterInst);
            math_list[math_count].iFilter_final = filterInst;
            math_list[math_count].filter_passtype_final = GetFilterType(math_list[math_count].mathFilter_final);
            // tapCount holds every row's value here, so the maximum is taken over those
            // and the final tap count.
            tapCount.Add((uint)math_list[math_count].filterTapCount_final);

            // Example: row tap counts 8, 16, 4 and 4 with a final count of 8 give filterTapECG 16.
            ParseM2M2headerClass.filterTapECG = tapCount.Max();
        }


        #region Set Cutoff Frequency For Final Selection

        /// <summary>
        /// Uses the same lookup and the same "NA", null and duplicate-name rules as
        /// SetCutOff_Frequency, but the values are stored on math_list[math_count] rather than in
        /// the statics.
        /// </summary>
        public static void SetCutOff_Frequency_Final(string filter_name, MathSourceType SourceType)
        {
            foreach (FilterPropertyClass.FilterProperty_RootObject filter_inst in filter_property_inst.FilterPropertyList)
            {
                if (filter_inst.FilterProperty.FilterName == filter_name)
                {
                    if (filter_inst.FilterProperty.LowFrequency_3db != "NA" && filter_inst.FilterProperty.HighFrequency_3db != "NA")
                        SetCutOffFrequency_Final(SourceType, Convert.ToDouble(filter_inst.FilterProperty.LowFrequency_3db), Convert.ToDouble(filter_inst.FilterProperty.HighFrequency_3db));
                }
            }
        }
        private static void SetCutOffFrequency_Final(MathSourceType SourceType, double LowerCutOff, double HigherCutOff)
        {
            // Only SOURCE_OUTPUT stores anything; any other source type is ignored.
            switch (SourceType)
            {
                case MathSourceType.SOURCE_OUTPUT:
                    {
                        math_list[math_count].lower_CutOffFreq_final = LowerCutOff;
                        math_list[math_count].higher_CutOffFre_final = HigherCutOff;
                    }
                    break;
                default:
                    break;
            }

        }
        #endregion
        #region Set Cutoff Frequence for Indvidual Source 

        /// <summary>
        /// Uses the same lookup and the same "NA", null and duplicate-name rules as
        /// SetCutOff_Frequency, but writes row SourceIndex of math_list[math_count].
        /// </summary>
        public static void SetCutOff_Frequency_MultiSlot(string filter_name, Int16 SourceIndex)
        {
            foreach (FilterPropertyClass.FilterProperty_RootObject filter_inst in filter_property_inst.FilterPropertyList)
            {
                if (filter_inst.FilterProperty.FilterName == filter_name)
                {
                    if (filter_inst.FilterProperty.LowFrequency_3db != "NA" && filter_inst.FilterProperty.HighFrequency_3db != "NA")
                        SetCutOffFrequency_MultiSlot(SourceIndex, Convert.ToDouble(filter_inst.FilterProperty.LowFrequency_3db), Convert.ToDouble(filter_inst.FilterProperty.HighFrequency_3db));
                }
            }
        }
        /// <summary>
        /// Writes the cutoffs for one row into math_list[math_count]. This assumes the row lists
        /// already have an element at sourceIndex.
        /// </summary>
        public static void SetCutOffFrequency_MultiSlot(Int16 sourceIndex, double LowerCutOff, double HigherCutOff)
        {
            if (math_list[math_count].lower_CutOffFreq_lst.Count >= sourceIndex)
                math_list[math_count].lower_CutOffFreq_lst[sourceIndex] = LowerCutOff;

            if (math_list[math_count].higher_CutOffFre_lst.Count >= sourceIndex)
                math_list[math_count].higher_CutOffFre_lst[sourceIndex] = HigherCutOff;

        }
        #endregion
        /// <summary>
        /// Builds a filter of the named type into activeFilter. For NONE or an unknown name,
        /// activeFilter is left as it was. Every type takes its length from tapCount.
        /// </summary>
        public static void CreateFilter(string FilterName, int tapCount, ref IFilter activeFilter , MathSourceType sourceType)
        {
            // Cutoffs come from the statics for sourceType, so SetCutOff_Frequency must run first.
            // NONE gives 0 for both.
            double LowerCutOffFrequency = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER,sourceType);
			double HigherCutOffFrequency = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER, sourceType);
            try
            {
                // If a filter's own CreateFilter throws, the exception is logged, and activeFilter
                // still holds the new instance because it was assigned before that call.
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                        {
                            activeFilter = new MovingAverage();
                            // Here every type, moving average and delay included, receives
                            // SampleFreq and both cutoffs.
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency , HigherCutOffFrequency);
                        }
                        break;
                    case FILTER_PASSTYPE.DELAY:
                        {
                            activeFilter = new Delay();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency , HigherCutOffFrequency);
                        }
                        break;
                    case FILTER_PASSTYPE.BPF:
                        {
                            activeFilter = new BandPassFiter();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency , HigherCutOffFrequency);
                        }
                        break;
                    case FILTER_PASSTYPE.LPF:
                        {
                            activeFilter = new LPF();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency , HigherCutOffFrequency);
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }
        /// <summary>
        /// Cutoffs are read before the type is known, so the row must already have cutoff entries
        /// even for filters that ignore them. Moving average and delay are given only tapCount,
        /// with zero frequencies.
        /// </summary>
        public static void CreateFilter_MultiSlot(string FilterName, int tapCount, ref IFilter activeFilter ,Int16 SourceIndex)
        {
            // These index reads come before the try, so a row index past the end of either cutoff
            // list throws to the caller.
            double LowerCutOffFrequency = math_list[math_count].lower_CutOffFreq_lst[SourceIndex] ;
			double HigherCutOffFrequency = math_list[math_count].higher_CutOffFre_lst[SourceIndex];
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                        {
                            activeFilter = new MovingAverage();
                            activeFilter.CreateFilter(tapCount, 0, 0 , 0);
                        }
                        break;
                    case FILTER_PASSTYPE.DELAY:
                        {
                            activeFilter = new Delay();
                            activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        }
                        break;
                    case FILTER_PASSTYPE.BPF:
                        {
                            activeFilter = new BandPassFiter();
                            // The band-pass filter gets SampleFreq together with the row's lower
                            // and upper 3 dB values.
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency , HigherCutOffFrequency);
                        }
                        break;
                    case FILTER_PASSTYPE.LPF:
                        {
                            activeFilter = new LPF();
                            // The low-pass takes only the lower 3 dB value as its cutoff, and its
                            // upper argument is fixed at 0.
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency ,0);
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }


        /// <summary>
        /// Same rules as CreateFilter_MultiSlot, using the final cutoffs stored on
        /// math_list[math_count].
        /// </summary>
        public static void CreateFilter_Final(string FilterName, int tapCount, ref IFilter activeFilter)
		{
            // Reads the entry's final cutoffs, which SetCutOff_Frequency_Final writes beforehand.
            // They are still 0 from the constructor if no numeric cutoffs were ever found.
            double LowerCutOffFrequency = math_list[math_count].lower_CutOffFreq_final;
            double HigherCutOffFrequency = math_list[math_count].higher_CutOffFre_final;
            try
            {
                // As in the multislot version, an exception from the filter's own setup is logged,
                // and activeFilter keeps the new instance.
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                        {
                            activeFilter = new MovingAverage();
                            activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        }
                        break;
                    case FILTER_PASSTYPE.DELAY:
                        {
                            activeFilter = new Delay();
                            activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        }
                        break;
                    case FILTER_PASSTYPE.BPF:
                        {
                            activeFilter = new BandPassFiter();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency, HigherCutOffFrequency);
                        }
                        break;
                    case FILTER_PASSTYPE.LPF:
                        {
                            activeFilter = new LPF();
                            activeFilter.CreateFilter(tapCount, ParseM2M2headerClass.SampleFreq, LowerCutOffFrequency, 0);
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
		}
		#endregion
		#endregion
	}
}

/*
 * Turns a user-defined expression into one number by writing each term as text and then evaluating
 * that text with a small operator-precedence parser. EvaluateExpressionWithGain reads the
 * coefficient, source and operator lists from ExpressionFormulationString. It takes gain-divided
 * samples from the shared MemoryBuffer, passes them through optional per-term filters, and joins
 * terms and operators into one space-separated formula. parseExpression splits that formula on
 * spaces, keeps numbers and operators on two list-based stacks, and reduces them by priority, with
 * '^' grouping from the right. Filters keep state between calls, so each evaluation advances the
 * term filters and the output filter it reaches.
 */
using System;
using System.Windows;
using MVVM_Framework;
using LiveCharts;
using LiveCharts.Wpf;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Security.RightsManagement;
using TemplateView;
using TemplateView.Filter;
using TemplateView.MathOperation;

namespace ADPD
{
    public partial class ADPDViewModel : BaseViewModel
    {
        /// <summary>
        /// Sample store read by EvaluateExpressionWithGain, indexed as [row, column] with rows 0
        /// and 1 and columns 0 to 4, so it needs at least 2 by 5 entries. Nothing in this part of
        /// the class writes it. It must be assigned before an expression with a named source is
        /// evaluated, or the read throws NullReferenceException. Empty, zero-coefficient and "No
        /// source" terms never touch it.
        /// </summary>
        public double[,] MemoryBuffer;
        /// <summary>
        /// Builds a text formula from the expression's source terms, evaluates it with
        /// parseExpression, then runs the result through the expression's output filter if one is
        /// set. ExpressionFormulationString must hold at least eight ';'-separated sections. The
        /// per-term lists must each have at least ExpressionSourceCount entries, or the indexing
        /// below throws.
        /// </summary>
        public double EvaluateExpressionWithGain(ExpressionClass expressionObj, double gainA, double gainB)
        {
            // Expression string is stored in 'ExpressionFormulationString' as ';'-separated lists.
            // Expression execution starts here.
            char[] splitter = { ';' };
            // Every section is split again on commas, so entry i of each resulting array belongs
            // to term i. Entries are compared as exact text, so a stray space around a source name
            // or operator changes the match.
            char[] splitter2 = { ',' };
            // Section order is fixed: 0 coefficients, 1 and 2 further lists, 3 to 6 lists not read
            // here, and 7 the operators placed between terms. Reordering the sections changes
            // which list feeds each step.
            string[] AllArrays = expressionObj.ExpressionFormulationString.Split(splitter);
            // Section 0 holds the per-term coefficients. An empty section still splits into one
            // empty entry, which the loop treats as a zero coefficient for term 0.
            string[] abArray = AllArrays[0].Split(splitter2);
            string[] coefficientArray = AllArrays[1].Split(splitter2);
            // Section 2 names the source of each term. It is read only when the coefficient is
            // nonzero and must be "No source" or one of the ten names matched in the switches
            // below.
            string[] sourceArray = AllArrays[2].Split(splitter2);
            string[] operatorArray = AllArrays[3].Split(splitter2);
            string[] delayArray = AllArrays[4].Split(splitter2);
            string[] optimizeArray = AllArrays[5].Split(splitter2);
            string[] reverseArray = AllArrays[6].Split(splitter2);
            // Section 7 supplies the text written between terms. Only "+", "-", "*", "/" and "^"
            // are recognised as operators by parseExpression; any other entry reaches the number
            // stack and fails when it is converted.
            string[] scaleArray = AllArrays[7].Split(splitter2);

            // Formation of a new string that is ready to perform the calculation.
            string[] sourceValue = new string[expressionObj.ExpressionSourceCount];
            // One entry per term; a null entry means that term is taken unfiltered. The list must
            // be at least ExpressionSourceCount long.
            List<IFilter> activeSourceFilterList = expressionObj.ActiveSourceFilterList;
            for (int i = 0; i < expressionObj.ExpressionSourceCount; i++)
            {
                // An empty or zero coefficient makes the term zero without reading the buffer. A
                // filtered term still gets a sample of 0 so the filter keeps receiving one sample
                // per evaluation.
                if (abArray[i] == "" || Convert.ToDouble(abArray[i]) == 0)
                {
                    // The filter is fed 0 here rather than skipped, and its output is not
                    // multiplied by anything, because the coefficient was already found to be zero
                    // or empty.
                    if (activeSourceFilterList[i] != null)
                    {
                        // Each value ends with a space because parseExpression splits tokens on
                        // single spaces.
                        sourceValue[i] = activeSourceFilterList[i].ProcessSample(0) + " ";
                    }
                    else
                    {
                        // Writing a literal zero keeps the term and the operators on either side
                        // of it in the formula, so the number and operator tokens stay paired.
                        sourceValue[i] = "0 ";
                    }
                    // Skips the source lookup, so a term with a zero coefficient never needs a
                    // valid source name.
                    continue;
                }
                else
                {
                    // Immediate value expression that does not contain ch source.
                    if (sourceArray[i] == "No source")
                    {
                        if (activeSourceFilterList[i] != null)
                        {
                            // With no source, the filter is fed the constant 1 and its output is
                            // scaled by the coefficient. For example, coefficient 2.5 and a filter
                            // output of 0.8 give 2 for this term.
                            sourceValue[i] = (Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(1)) + " ";
                        }
                        else
                        {
                            // The unfiltered constant copies the coefficient text unchanged
                            // instead of reformatting the parsed double. The text therefore has to
                            // be a single token that parseExpression can convert on its own.
                            sourceValue[i] = abArray[i] + " ";
                        }
                    }
                    // Calculation when the AB coefficient is 1.
                    else if (Convert.ToDouble(abArray[i]) == 1)
                    {
                        // An unknown source name matches no case and leaves sourceValue[i] null.
                        // That adds nothing to the formula text, so the tokens around it shift.
                        switch (sourceArray[i])
                        {
                            case "Ch1_A":
                                // Row 0 of MemoryBuffer holds the A-side samples and is divided by
                                // gainA; row 1 holds the B-side samples and is divided by gainB.
                                // Columns 0 to 3 are Ch1 to Ch4 and column 4 is SUM. For example,
                                // a sample of 200 with gainA 4 gives 50.
                                double gainAdjSample = this.MemoryBuffer[0, 0] / gainA;
                                // The filter receives the gain-adjusted sample every time, so its
                                // state advances once per evaluation.
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample) + " ";
                                }
                                else
                                {
                                    // A zero sample is written as the literal "0 " rather than
                                    // through double formatting.
                                    if (gainAdjSample == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        // Leaves the switch straight away, so the general
                                        // formatting line below is skipped for a zero sample.
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample + " ";
                                }
                                break;
                            // Same steps as Ch1_A, reading column 1 of row 0.
                            case "Ch2_A":
                                double gainAdjSample2 = this.MemoryBuffer[0, 1] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample2) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample2 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample2 + " ";
                                }
                                break;
                            // Column 2 of row 0, divided by gainA.
                            case "Ch3_A":
                                double gainAdjSample3 = this.MemoryBuffer[0, 2] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample3) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample3 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample3 + " ";
                                }
                                break;
                            // Column 3 of row 0, divided by gainA.
                            case "Ch4_A":
                                double gainAdjSample4 = this.MemoryBuffer[0, 3] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample4) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample4 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample4 + " ";
                                }
                                break;
                            // Column 4 of row 0 is the SUM value and is also divided by gainA.
                            case "SUM_A":
                                double gainAdjSample5 = this.MemoryBuffer[0, 4] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample5) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample5 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample5 + " ";
                                }
                                break;
                            // The B cases read row 1 and divide by gainB. A gain of zero does not
                            // throw in double division; it gives an infinite sample, or NaN when
                            // the sample is also zero, and that value reaches the formula text.
                            case "Ch1_B":
                                double gainAdjSample6 = this.MemoryBuffer[1, 0] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample6) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample6 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample6 + " ";
                                }
                                break;
                            // Column 1 of row 1, divided by gainB.
                            case "Ch2_B":
                                double gainAdjSample7 = this.MemoryBuffer[1, 1] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample7) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample7 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample7 + " ";
                                }
                                break;
                            // Column 2 of row 1, divided by gainB.
                            case "Ch3_B":
                                double gainAdjSample8 = this.MemoryBuffer[1, 2] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample8) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample8 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample8 + " ";
                                }
                                break;
                            // Column 3 of row 1, divided by gainB.
                            case "Ch4_B":
                                double gainAdjSample9 = this.MemoryBuffer[1, 3] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample9) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample9 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample9 + " ";
                                }
                                break;
                            // Column 4 of row 1 is the B-side SUM value.
                            case "SUM_B":
                                double gainAdjSample10 = this.MemoryBuffer[1, 4] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = activeSourceFilterList[i].ProcessSample(gainAdjSample10) + " ";
                                }                                
                                else
                                {
                                    if (gainAdjSample10 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = gainAdjSample10 + " ";
                                }
                                break;
                            // Reached for any name outside the ten cases. No filter is called, so
                            // that term's filter state does not advance on this evaluation.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Coefficient other than 0 and 1: the term is the coefficient times the
                        // gain-adjusted sample, or times the filter output when a filter is
                        // present. For example, coefficient 3 with a sample of 200 and gainA 4
                        // gives 150.
                        switch (sourceArray[i])
                        {
                            // Reads the same buffer cell as the coefficient-1 branch. Only the
                            // scaling step differs, so both switches must keep the same
                            // name-to-cell mapping.
                            case "Ch1_A":
                                double gainAdjSample = this.MemoryBuffer[0, 0] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    // The filter works on the unscaled sample and the coefficient
                                    // is applied to its output, so the filter state does not
                                    // depend on the coefficient.
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample) + " ";
                                }
                                else
                                {
                                    // A zero sample is written as "0 " directly, so the
                                    // coefficient is not applied. Any coefficient times zero would
                                    // give zero anyway.
                                    if (gainAdjSample == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    // The coefficient text is parsed again on each use. For
                                    // example, coefficient -2 with a sample of 50 gives "-100 ",
                                    // which parseExpression reads as one negative number token.
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample + " ";
                                }
                                break;
                            // Column 1 of row 0, scaled by the coefficient.
                            case "Ch2_A":
                                double gainAdjSample2 = this.MemoryBuffer[0, 1] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample2) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample2 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample2 + " ";
                                }
                                break;
                            // Column 2 of row 0, scaled by the coefficient.
                            case "Ch3_A":
                                double gainAdjSample3 = this.MemoryBuffer[0, 2] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample3) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample3 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample3 + " ";
                                }
                                break;
                            // Column 3 of row 0, scaled by the coefficient.
                            case "Ch4_A":
                                double gainAdjSample4 = this.MemoryBuffer[0, 3] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample4) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample4 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample4 + " ";
                                }
                                break;
                            // SUM column of row 0, scaled by the coefficient.
                            case "SUM_A":
                                double gainAdjSample5 = this.MemoryBuffer[0, 4] / gainA;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample5) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample5 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample5 + " ";
                                }
                                break;
                            // Row 1 cases divide by gainB before scaling.
                            case "Ch1_B":
                                double gainAdjSample6 = this.MemoryBuffer[1, 0] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample6) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample6 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample6 + " ";
                                }
                                break;
                            // Column 1 of row 1, scaled by the coefficient.
                            case "Ch2_B":
                                double gainAdjSample7 = this.MemoryBuffer[1, 1] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample7) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample7 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample7 + " ";
                                }
                                break;
                            // Column 2 of row 1, scaled by the coefficient.
                            case "Ch3_B":
                                double gainAdjSample8 = this.MemoryBuffer[1, 2] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample8) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample8 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample8 + " ";
                                }
                                break;
                            // Column 3 of row 1, scaled by the coefficient.
                            case "Ch4_B":
                                double gainAdjSample9 = this.MemoryBuffer[1, 3] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample9) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample9 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample9 + " ";
                                }
                                break;
                            // SUM column of row 1, scaled by the coefficient.
                            case "SUM_B":
                                double gainAdjSample10 = this.MemoryBuffer[1, 4] / gainB;
                                if (activeSourceFilterList[i] != null)
                                {
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * activeSourceFilterList[i].ProcessSample(gainAdjSample10) + " ";
                                }
                                else
                                {
                                    if (gainAdjSample10 == 0)
                                    {
                                        sourceValue[i] = "0 ";
                                        break;
                                    }
                                    sourceValue[i] = Convert.ToDouble(abArray[i]) * gainAdjSample10 + " ";
                                }
                                break;
                            // An unknown name leaves this slot null here as well, and no filter is
                            // called.
                            default:
                                break;
                        }
                    }
                }
            }
            // Formation of a new string that is ready to perform the calculation.
            string resultExpression = "";
            // Joins the terms as "term op term op term". Entry i of the section-7 list is the
            // operator between term i and term i+1, so that list needs ExpressionSourceCount - 1
            // entries. For example, values 2, 3 and 4 with operators "+" and "*" give "2 + 3 * 4".
            for (int i = 0; i < expressionObj.ExpressionSourceCount; i++)
            {
                // Every term except the last is followed by its operator and a space, so tokens
                // alternate as number, operator, number. The last term gets no operator, and no
                // operator-list entry at its index is read.
                if (i < expressionObj.ExpressionSourceCount - 1)
                {
                    // sourceValue[i] already ends in a space, so this produces "value op " with
                    // single spaces throughout.
                    resultExpression += sourceValue[i] + scaleArray[i] + " ";
                }
                else
                {
                    // The last term keeps its own trailing space. The TrimEnd that follows removes
                    // it.
                    resultExpression += sourceValue[i];
                }
            }
            // Removes the trailing space of the last term, which would otherwise become an empty
            // token after Split.
            resultExpression = resultExpression.TrimEnd();
            // Calculate the expression.
            double result = parseExpression(resultExpression);
            // Perform a Filter calculation on the result if there is a Filter.
            if (expressionObj.ActiveFilterInst != null)
            {
                // The output filter sees each evaluated result once, after the term-level filters.
                double filterResult = expressionObj.ActiveFilterInst.ProcessSample(result);
                // The filtered value is returned in place of the parsed result, so callers never
                // see the raw formula value when a filter is set.
                return filterResult;
            }
            else
            {
                // Without an output filter, the parser's result is returned as is. This includes
                // the 0 that parseExpression gives for an infinite final value.
                return result;
            }
        }

        public double parseExpression(string expression)
        {
            // Splitting on one space means two adjacent spaces yield an empty token. That token is
            // pushed as a number and throws when it is converted.
            char[] splitter = { ' ' };
            string[] operatorList = expression.Split(splitter);
            // Expression routing calculation starts here.
            // Operator-Priority setting.
            Dictionary<string, int> priority = new Dictionary<string, int>();
            priority.Add("+", 1);
            priority.Add("-", 1);
            priority.Add("*", 2);
            priority.Add("/", 2);
            priority.Add("^", 3);

            // The top of each stack is the last list element. Both lists start empty on every
            // call, so nothing carries over between evaluations.
            List<string> operationStack = new List<string>();
            List<string> numberStack = new List<string>();

            // Tokens are read left to right: numbers are pushed at once, and operators either wait
            // on the stack or first force earlier operators to be applied.
            for (int i = 0; i < operatorList.Length; i++)
            {
                // Only these five single-character tokens are operators. A negative number such as
                // "-5" is one token, so it is treated as a number.
                if (operatorList[i] == "+" || operatorList[i] == "-" || operatorList[i] == "*" || operatorList[i] == "/" || operatorList[i] == "^")
                {
                    // The first operator has nothing to compare against, so it is pushed without
                    // evaluating anything.
                    if (operationStack.Count == 0)
                    {
                        operationStack.Add(operatorList[i]);
                        continue;
                    }
                    else
                    {
                        // An operator of higher priority than the top of the stack, or a "^" over
                        // a "^", is pushed without evaluating anything yet.
                        if (priority[operatorList[i]] > priority[operationStack[operationStack.Count - 1]] || (operatorList[i] == "^" && operationStack[operationStack.Count - 1] == "^"))
                        {
                            // Pushing "^" over "^" makes powers group from the right. For example,
                            // "2 ^ 3 ^ 2" evaluates 3 ^ 2 = 9 first and then 2 ^ 9 = 512.
                            operationStack.Add(operatorList[i]);
                            continue;
                        }
                        else
                        {
                            // A lower- or equal-priority operator first reduces every stacked
                            // operator of equal or higher priority. In "2 * 3 + 4", the "*" is
                            // applied before "+" is pushed.
                            while (operationStack.Count != 0 && priority[operationStack[operationStack.Count - 1]] >= priority[operatorList[i]])
                            {
                                // Number stack에서 요소를 꺼낸다.
                                double number1 = Convert.ToDouble(numberStack[numberStack.Count - 1]);
                                // number1 is the right-hand operand because it was pushed last,
                                // and number2 is the left-hand operand. The subtraction, division
                                // and power below depend on this order.
                                numberStack.RemoveAt(numberStack.Count - 1);
                                double number2 = Convert.ToDouble(numberStack[numberStack.Count - 1]);
                                numberStack.RemoveAt(numberStack.Count - 1);
                                // Operation stack에서 요소를 꺼낸다.
                                string operation = operationStack[operationStack.Count - 1];
                                operationStack.RemoveAt(operationStack.Count - 1);
                                // 연산한다.
                                double result;
                                // For example, "2 * 3 + 4 - 1": at "+", 2 * 3 becomes 6; at "-", 6
                                // + 4 becomes 10; the final loop then gives 10 - 1 = 9.
                                if (operation == "+")
                                {
                                    result = number1 + number2;
                                    numberStack.Add(result.ToString());
                                }
                                else if (operation == "-")
                                {
                                    // The left operand minus the right one, so "7 - 2" gives 5,
                                    // not -5.
                                    result = number2 - number1;
                                    numberStack.Add(result.ToString());
                                }
                                else if (operation == "*")
                                {
                                    result = number1 * number2;
                                    numberStack.Add(result.ToString());
                                }
                                else if (operation == "/")
                                {
                                    // A zero divisor gives 0 instead of Infinity or NaN.
                                    if (number1 == 0)
                                    {
                                        // Same rule when the divisor parses as zero, so "5 / 0"
                                        // gives 0.
                                        result = 0;
                                    } else
                                    {
                                        result = number2 / number1;
                                    }
                                    numberStack.Add(result.ToString());
                                }
                                else if (operation == "^")
                                {
                                    // Left operand raised to the right one, so "2 ^ 3" gives 8.
                                    result = Math.Pow(number2, number1);
                                    // An overflowing power becomes 0. A NaN result, for example a
                                    // negative base with a fractional exponent, is not caught
                                    // here.
                                    if (double.IsInfinity(result))
                                    {
                                        result = 0;
                                    }
                                    numberStack.Add(result.ToString());
                                }
                            }
                            // The incoming operator is pushed only after the stack holds nothing
                            // of equal or higher priority, or is empty.
                            operationStack.Add(operatorList[i]);
                        }
                    }
                }
                else
                {
                    // Any token that is not one of the five operators lands here unchecked,
                    // including negative numbers and text such as "NaN". Bad text only fails when
                    // it is converted.
                    numberStack.Add(operatorList[i]);
                }
            }

            // Applies the remaining operators from the top of the stack down, so the most recently
            // pushed operator is applied first.
            while (operationStack.Count != 0)
            {
                // Two numbers are needed for each operator. A formula that starts or ends with an
                // operator, or has two operators in a row, runs out of numbers and throws.
                double number1 = Convert.ToDouble(numberStack[numberStack.Count - 1]);
                // Same pop order as in the reduction loop: the first value taken is the right-hand
                // operand.
                numberStack.RemoveAt(numberStack.Count - 1);
                double number2 = Convert.ToDouble(numberStack[numberStack.Count - 1]);
                numberStack.RemoveAt(numberStack.Count - 1);
                // Operation stack에서 요소를 꺼낸다.
                string operation = operationStack[operationStack.Count - 1];
                // Operators left at the end are taken from the top down. By the push rules above,
                // each one binds at least as tightly as the one under it.
                operationStack.RemoveAt(operationStack.Count - 1);
                // 연산한다.
                double result;
                // Same five operations as the reduction loop, with the same operand order,
                // zero-divisor rule and power rule.
                if (operation == "+")
                {
                    result = number1 + number2;
                    numberStack.Add(result.ToString());
                }
                else if (operation == "-")
                {
                    // For example, "10 - 4" at the end of a formula pops 4 and then 10 and gives
                    // 6.
                    result = number2 - number1;
                    numberStack.Add(result.ToString());
                }
                else if (operation == "*")
                {
                    result = number1 * number2;
                    numberStack.Add(result.ToString());
                }
                else if (operation == "/")
                {
                    // A zero divisor again gives 0 instead of Infinity or NaN.
                    if (number1 == 0)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = number2 / number1;
                    }
                    numberStack.Add(result.ToString());
                }
                else if (operation == "^")
                {
                    // An infinite power becomes 0, as in the reduction loop.
                    result = Math.Pow(number2, number1);
                    if (double.IsInfinity(result))
                    {
                        result = 0;
                    }
                    numberStack.Add(result.ToString());
                }
            }

            // The bottom of the number stack is read. For well-formed input it is the only value
            // left, but a formula with two numbers in a row and no operator between them returns
            // the first number and ignores the rest. An infinite value, such as a sum that
            // overflows, is returned as 0.
            if (double.IsInfinity(Convert.ToDouble(numberStack[0])))
            {
                return 0;
            }
            else
            {
                // The value is converted from text once more, so the result carries whatever
                // precision ToString kept.
                return Convert.ToDouble(numberStack[0]);
            }
        }
    }
}

/*
 * Computes the value of a user-built formula from the samples held in MemoryBuffer, a
 * two-dimensional array read as [row, column], and separately passes formula collections on to the
 * view. EvaluateExpression splits the stored formula text into per-term lists. It turns each term
 * into a number: a multiplier times a buffered sample, optionally raised to a power, optionally
 * passed through that term's filter. It then wraps the number in any parenthesis text and joins
 * all terms with their operators into one space-separated infix string. parseExpression evaluates
 * that string with an operator stack and an operand stack, and EvaluateExpression finally applies
 * the formula-level filter if one is set. MemoryBuffer and the filter instances held by each
 * ExpressionClass are shared state: the buffer must hold current samples before a call, and every
 * call advances each filter it touches by one input.
 */
using Analog.DataClass;
using DataHandler;
using Analog.DriverClasses;
using MVVM_Framework;
using Highlevel;
using NetworkTransferClass;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows;
using Xceed.Wpf.Toolkit;
using System.Windows.Forms;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using LiveCharts.Wpf;
using LiveCharts;
using LiveCharts.Defaults;
using TemplateView;
using System.Collections.ObjectModel;
using TemplateView.MathOperation;


namespace ADPD4x00
{
    public partial class ADPD4x00ViewModel : BaseViewModel
    {

        #region evaluate expressions, sequentially

        /// <summary>
        /// Turns one stored formula into a number. Each term is scaled from the buffered samples,
        /// optionally filtered and optionally given a parenthesis. The terms are joined with their
        /// operators into a space-separated infix string, parsed with precedence, and the result
        /// optionally goes through the formula-level filter. The formula string holds eight
        /// ';'-separated sections, each a ','-separated list with one entry per term, and every
        /// list is indexed with the same i.
        /// </summary>
        public double EvaluateExpression(ExpressionClass expressionObj)
        {
            // The eight sections are separated by ';' and the entries within a section by ','.
            // Because these are plain Split calls, no entry text can itself contain either
            // character; a multiplier written with ',' as its decimal mark would be cut into two
            // entries and would shift every later term.
            char[] charSeparators = new char[] { ';', };
            char[] charSep = new char[] { ',', };

            // Section order is fixed: 0 multipliers (named Sources), 1 opening brackets, 2 source
            // tags, 3 closing brackets, 4 exponents, 5 and 6 unused here, 7 the operators between
            // terms. A string with fewer than eight sections throws IndexOutOfRangeException here.
            string[] OperationalCommandStrings = expressionObj.ExpressionFormulationString.Split(charSeparators);
            // Split keeps empty entries, so an unset field stays in its slot as an empty string
            // and every list remains aligned with term index i. The multiplier list is read first
            // in every branch below, and an empty entry there is what marks a term as zero.
            string[] Sources = OperationalCommandStrings[0].Split(charSep);
            // Opening flag per term, "(" or empty. Together with the closing flag it selects one
            // of the four bracket forms below. The checks compare exact text, so a flag with
            // surrounding spaces is not recognised as "(".
            string[] BracketInclusionFlagStart = OperationalCommandStrings[1].Split(charSep);
            // Each tag is either the literal "No source" or "<channel>_<letter>". The tag is only
            // split after the zero-multiplier check and the "No source" check, so zero terms may
            // carry any tag text without error.
            string[] ConstantSourceFlag = OperationalCommandStrings[2].Split(charSep);
            // Closing flag per term, ")" or empty, compared as exact text like the opening flag.
            string[] BracketInclusionFlagEnd = OperationalCommandStrings[3].Split(charSep);
            string[] ConstantSourceExponents = OperationalCommandStrings[4].Split(charSep);
            string[] ConstantSourceDivisors = OperationalCommandStrings[5].Split(charSep);
            string[] ConstantSourceMultipliers = OperationalCommandStrings[6].Split(charSep);
            // ConstantSourceRoots supplies the text placed between term i and term i+1.
            // parseExpression treats it as an operator only if it is exactly +, -, *, / or ^; any
            // other text becomes an operand token.
            string[] ConstantSourceRoots = OperationalCommandStrings[7].Split(charSep);

            // One text fragment per term. ExpressionSourceCount must not exceed the length of any
            // section list or of ActiveSourceFilterList, or indexing by i throws.
            string[] ExpressionArray = new string[expressionObj.ExpressionSourceCount];

            // Entry i is the per-term filter, or null for none. The same instance is reused on
            // every call, so any state it keeps carries over from one evaluation to the next.
            List<TemplateView.Filter.IFilter> ActiveFilterList = expressionObj.ActiveSourceFilterList;

            // Each term takes one of four bracket forms: no parentheses, "( " before it, " )"
            // after it, or both flags set. The numeric part is worked out the same way in every
            // form.
            for (int i = 0; i < expressionObj.ExpressionSourceCount; i++)
            {

                // A term flagged with both "(" and ")" is enclosed on its own, which does not
                // change its value, so no parentheses are emitted for it.
                if (BracketInclusionFlagStart[i] == "(" && BracketInclusionFlagEnd[i] == ")")
                {
                    if (Sources[i] == "" || Convert.ToDouble(Sources[i]) == 0)
                    {

                        // A term filter is still called when the multiplier is zero, so every
                        // filter set on a term receives one input per evaluation regardless of the
                        // term's value.
                        if (ActiveFilterList[i] != null)
                        {
                            // The term text is whatever the filter returns for input 0.0,
                            // formatted with the current culture, so it need not be 0.
                            ExpressionArray[i] = ActiveFilterList[i].ProcessSample(0.0).ToString();
                        }
                        else
                        {
                            // Without a filter the term is the literal text "0".
                            ExpressionArray[i] = "0";
                        }
                    }
                    else
                    {


                        // With "No source" the multiplier itself is the term, and the sample
                        // buffer is not read.
                        if (ConstantSourceFlag[i] == "No source")
                        {
                            // The filter receives the multiplier converted to a double.
                            if (ActiveFilterList[i] != null)
                            {
                                ExpressionArray[i] = ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString();
                            }
                            else
                            {
                                ExpressionArray[i] = Sources[i];
                            }
                        }
                        else
                        {
                            // Exponent "0" is handled as sample^0 = 1, so the term is just the
                            // multiplier and the buffer is not read. The comparison is on the
                            // text, so "0.0" falls through to the Math.Pow branch, which gives the
                            // same value.
                            if (ConstantSourceExponents[i] == "0")
                            {
                                // For exponent "0" the filter input is the multiplier alone, the
                                // same value the unfiltered branch writes as text.
                                if (ActiveFilterList[i] != null)
                                {
                                    ExpressionArray[i] = ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString();
                                }
                                else
                                {
                                    // As in the "No source" case, the multiplier text is copied
                                    // unchanged and the tag is never split.
                                    ExpressionArray[i] = Sources[i];
                                }
                            }
                            else if (ConstantSourceExponents[i] == "1")
                            {

                                // The source tag has the form "<channel>_<letter>", for example
                                // "L1_C". The part before '_' picks the buffer column; the first
                                // character after it picks the row.
                                char[] separator = new char[] { '_' };
                                // Splitting "S1_B" gives {"S1", "B"}. A tag with no '_' yields one
                                // entry, so the [1] access below throws IndexOutOfRangeException.
                                // A tag ending in '_' yields an empty second entry, and its [0]
                                // access throws the same way.
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                // A prefix matching none of the six channel names takes no branch
                                // and leaves ExpressionArray[i] null; the join below then
                                // contributes empty text for this term.
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    // The row comes from the letter's offset from 'A': "D1_B"
                                    // gives row 1, so with multiplier 2 the term is 2 *
                                    // MemoryBuffer[1, 0]. Only the first character counts, and a
                                    // lowercase letter gives an index beyond the range A–Z.
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Exponent "1" skips Math.Pow because the result would be the
                                    // same.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 0];
                                    // The filter receives the scaled value, multiplier times
                                    // sample, rather than the raw buffered sample.
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }

                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    // Same row rule as D1: "L1_C" gives 'C' - 'A' = 2, so the
                                    // sample read is MemoryBuffer[2, 1].
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // The channel-to-column mapping is D1=0, L1=1, S1=2, D2=3,
                                    // L2=4, S2=5, and it repeats in every branch below. Adding a
                                    // channel means adding it to all eight copies.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 1];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    // For tag "S1_A" the row is 0.
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Example: multiplier 0.5 with MemoryBuffer[0, 2] = 10 gives
                                    // the term 5.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 2];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    // The letter's row must lie within MemoryBuffer's first
                                    // dimension; a row past it throws IndexOutOfRangeException
                                    // from the array access on the next line.
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // D2 reads column 3.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 3];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // L2 reads column 4.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 4];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // S2 reads column 5, the highest column read anywhere in this
                                    // method, so MemoryBuffer needs at least six columns for every
                                    // channel tag to resolve.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 5];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                            }
                            else
                            {

                                // Any exponent other than "0" or "1" is parsed as a double and
                                // applied to the sample only, not to the multiplier. Example:
                                // multiplier 3, tag "S2_A", exponent "2" gives 3 * MemoryBuffer[0,
                                // 5]^2; if that sample is 4, the term is 48.
                                char[] separator = new char[] { '_' };
                                // Same split as in the exponent-1 branch. The exponent text is
                                // converted only after a matching channel branch is found, so an
                                // unknown prefix never parses it.
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    // Row as before: "D1_A" reads row 0 of column 0.
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Math.Pow follows IEEE rules: a negative sample with a
                                    // fractional exponent gives NaN, and NaN then flows into the
                                    // parsed expression.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 0], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Example: tag "L1_B", multiplier 1, exponent "0.5" and
                                    // MemoryBuffer[1, 1] = 9 give 1 * 9^0.5 = 3.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 1], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // A negative exponent gives a reciprocal: exponent "-1" on a
                                    // sample of 4 gives 0.25, while a sample of 0 gives positive
                                    // infinity, which is then formatted into the expression text.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 2], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // D2 in the power path reads column 3, matching the exponent-1
                                    // path.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 3], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // L2 reads column 4 here as well.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 4], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // The multiplier is applied after the power, so a negative
                                    // multiplier flips the sign of the powered sample: multiplier
                                    // -1, exponent "2" and a sample of 3 give -9.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 5], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                            }

                        }
                    }

                }
                else if (BracketInclusionFlagStart[i] == "" && BracketInclusionFlagEnd[i] == "")
                {
                    // The same zero and empty rule as the bracketed forms. Only the text added
                    // around the value differs between the four forms.
                    if (Sources[i] == "" || Convert.ToDouble(Sources[i]) == 0)
                    {

                        // A plain term may sit inside a group that an earlier term opened and a
                        // later term closes. For example, "( 2", "3" and "4 )" joined with "+" and
                        // "*" give "( 2 + 3 * 4 )", which evaluates to 14.
                        if (ActiveFilterList[i] != null)
                        {
                            ExpressionArray[i] = ActiveFilterList[i].ProcessSample(0.0).ToString();
                        }
                        else
                        {
                            // Without a filter the text "0" is written, with no parenthesis
                            // tokens.
                            ExpressionArray[i] = "0";
                        }
                    }
                    else
                    {


                        // The "No source" test compares the whole tag text exactly, so any other
                        // spelling is split as a channel tag.
                        if (ConstantSourceFlag[i] == "No source")
                        {
                            if (ActiveFilterList[i] != null)
                            {
                                ExpressionArray[i] = ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString();
                            }
                            else
                            {
                                ExpressionArray[i] = Sources[i];
                            }
                        }
                        else
                        {
                            if (ConstantSourceExponents[i] == "0")
                            {
                                if (ActiveFilterList[i] != null)
                                {
                                    ExpressionArray[i] = ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString();
                                }
                                else
                                {
                                    ExpressionArray[i] = Sources[i];
                                }
                            }
                            else if (ConstantSourceExponents[i] == "1")
                            {

                                char[] separator = new char[] { '_' };
                                // Tag split and channel-to-column mapping are identical to the
                                // fully bracketed form; only the surrounding text differs.
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Example: multiplier 2, tag "D1_C" and MemoryBuffer[2, 0] =
                                    // 1.5 give the text "3".
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 0];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }

                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // L1 in the plain form also reads column 1.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 1];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 2];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 3];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // L2 reads column 4; example: multiplier 10 and a sample of
                                    // 0.2 give "2".
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 4];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 5];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                            }
                            else
                            {

                                char[] separator = new char[] { '_' };
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // The exponent applies to the sample only: multiplier 2,
                                    // exponent "3" and a sample of 2 give 2 * 8 = 16.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 0], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Example: tag "L1_A", exponent "2" and MemoryBuffer[0, 1] =
                                    // -3 give a positive 9 times the multiplier, since the power
                                    // is taken before multiplying.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 1], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 2], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // D2 power terms read column 3, as in the other forms.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 3], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 4], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 5], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString();
                                    }
                                }
                            }

                        }
                    }

                }
                else if (BracketInclusionFlagStart[i] == "(" && BracketInclusionFlagEnd[i] == "")
                {
                    // Open form: the term text begins with "( ", and the matching ")" has to come
                    // from a later term's closing flag, because this term never writes one itself.
                    if (Sources[i] == "" || Convert.ToDouble(Sources[i]) == 0)
                    {

                        if (ActiveFilterList[i] != null)
                        {
                            // The single space after "(" lets Split(' ') in parseExpression
                            // separate the parenthesis from the number.
                            ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(0.0).ToString();
                        }
                        else
                        {
                            // Example: an empty multiplier with no filter gives "( 0". Followed by
                            // the term "5 )" and the operator "+", the joined text is "( 0 + 5 )",
                            // which evaluates to 5.
                            ExpressionArray[i] = "( 0";
                        }
                    }
                    else
                    {


                        // Open "No source" term: multiplier 7 without a filter gives "( 7".
                        if (ConstantSourceFlag[i] == "No source")
                        {
                            if (ActiveFilterList[i] != null)
                            {
                                ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString();
                            }
                            else
                            {
                                ExpressionArray[i] = "( " + Sources[i];
                            }
                        }
                        else
                        {
                            if (ConstantSourceExponents[i] == "0")
                            {
                                if (ActiveFilterList[i] != null)
                                {
                                    ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString();
                                }
                                else
                                {
                                    ExpressionArray[i] = "( " + Sources[i];
                                }
                            }
                            else if (ConstantSourceExponents[i] == "1")
                            {

                                char[] separator = new char[] { '_' };
                                // Channel lookup is the same as in the other forms. The opening
                                // text is added after the number is computed, so it never changes
                                // the value.
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 0];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }

                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    // Example: "L1_A" with multiplier 2 and MemoryBuffer[0, 1] = 5
                                    // gives "( 10".
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 1];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 2];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // D2 reads column 3 here too.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 3];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 4];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // S2 reads column 5 in the open form as well.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 5];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                            }
                            else
                            {

                                char[] separator = new char[] { '_' };
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Power path in the open form: multiplier 1, exponent "2" and
                                    // a sample of 3 give "( 9".
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 0], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 1], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 2], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 3], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 4], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 5], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = "( " + ActiveFilterList[i].ProcessSample(tempNumber).ToString();
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = "( " + tempNumber.ToString();
                                    }
                                }
                            }

                        }
                    }

                }
                else
                {
                    // This form handles an empty opening flag with ")". It also takes every flag
                    // pair the three checks above do not match, such as an unrecognised opening
                    // flag, and in all of these cases it appends " )".
                    if (Sources[i] == "" || Convert.ToDouble(Sources[i]) == 0)
                    {

                        if (ActiveFilterList[i] != null)
                        {
                            // The leading space keeps ")" a separate token for the parser.
                            ExpressionArray[i] = ActiveFilterList[i].ProcessSample(0.0).ToString() + " )";
                        }
                        else
                        {
                            // Without a filter a zero term here is the text "0 )".
                            ExpressionArray[i] = "0 )";
                        }
                    }
                    else
                    {


                        if (ConstantSourceFlag[i] == "No source")
                        {
                            if (ActiveFilterList[i] != null)
                            {
                                ExpressionArray[i] = ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString() + " )";
                            }
                            else
                            {
                                // Example: a "No source" term with multiplier 4 gives "4 )".
                                ExpressionArray[i] = Sources[i] + " )";
                            }
                        }
                        else
                        {
                            if (ConstantSourceExponents[i] == "0")
                            {
                                if (ActiveFilterList[i] != null)
                                {
                                    ExpressionArray[i] = ActiveFilterList[i].ProcessSample(Convert.ToDouble(Sources[i])).ToString() + " )";
                                }
                                else
                                {
                                    ExpressionArray[i] = Sources[i] + " )";
                                }
                            }
                            else if (ConstantSourceExponents[i] == "1")
                            {

                                char[] separator = new char[] { '_' };
                                // Same tag split as before; a term that closes a group still reads
                                // its own sample like any other term.
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // Example: multiplier 3, tag "D1_B" and MemoryBuffer[1, 0] = 2
                                    // give "6 )".
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 0];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }

                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // L1 reads column 1 in the closing form as well.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 1];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 2];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 3];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 4];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // S2 reads column 5; a negative product prints as one token
                                    // such as "-4 )", which the parser still reads as an operand.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * MemoryBuffer[rowIndex, 5];
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                            }
                            else
                            {

                                char[] separator = new char[] { '_' };
                                string[] sampleNumberLocationArr = ConstantSourceFlag[i].Split(separator);
                                if (sampleNumberLocationArr[0] == "D1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // The power is computed before " )" is appended, so the
                                    // closing parenthesis always follows the whole term.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 0], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 1], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S1")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 2], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "D2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 3], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "L2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    // L2 power terms read column 4, as in every other form.
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 4], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                                else if (sampleNumberLocationArr[0] == "S2")
                                {
                                    int rowIndex = (int)(sampleNumberLocationArr[1][0] - 'A');
                                    double tempNumber = Convert.ToDouble(Sources[i]) * Math.Pow(MemoryBuffer[rowIndex, 5], Convert.ToDouble(ConstantSourceExponents[i]));
                                    if (ActiveFilterList[i] != null)
                                    {
                                        ExpressionArray[i] = ActiveFilterList[i].ProcessSample(tempNumber).ToString() + " )";
                                    }
                                    else
                                    {
                                        ExpressionArray[i] = tempNumber.ToString() + " )";
                                    }
                                }
                            }

                        }
                    }

                }
            }

            // Terms are joined as "<term> <operator> <term> ...", with section 7 giving the
            // operator after term i. No operator follows the last term. Example: terms "( 2", "3
            // )", "4" with operators "+", "*" give "( 2 + 3 ) * 4", which evaluates to 20.
            string tempExpression = "";
            for (int i = 0; i < expressionObj.ExpressionSourceCount; i++)
            {
                // Operators are taken from section 7 only for i < count-1, so section 7 needs at
                // least count-1 entries.
                if (i < (expressionObj.ExpressionSourceCount - 1))
                {
                    // Single spaces on both sides of the operator keep it a separate token. A null
                    // term, left by an unknown channel prefix, concatenates as empty text and so
                    // becomes an empty token after splitting.
                    tempExpression += ExpressionArray[i] + " " + ConstantSourceRoots[i] + " ";
                }
                else
                {
                    // The last term is added with no operator after it, so with one term the
                    // expression is only that term's text.
                    tempExpression += ExpressionArray[i];
                }

            }

            // TrimEnd removes any trailing whitespace, so Split(' ') in parseExpression does not
            // end with an empty token that would be read as an operand.
            tempExpression = tempExpression.TrimEnd();

            // Evaluates the joined string. Every number, operator and parenthesis must be
            // separated by exactly one space.
            double expressionValue = parseExpression(tempExpression);

            // The formula-level filter is applied after evaluation, to the combined value, on top
            // of any per-term filters.
            if (expressionObj.ActiveFilterInst != null)
            {
                // ActiveFilterInst is called once per EvaluateExpression call, after any per-term
                // filters, so each evaluation advances it by one input.
                return expressionObj.ActiveFilterInst.ProcessSample(expressionValue);
            }
            else
            {
                // Without a formula-level filter the parsed value is returned as is, including NaN
                // or infinity if the terms produced them.
                return expressionValue;
            }
        }

        /// <summary>
        /// Evaluates a space-separated infix string with two stacks: one of pending operators
        /// (including "(") and one of operand strings. Precedence is + and - = 1, * and / = 2, ^ =
        /// 3. Operands are kept as culture-formatted text and converted on each use.
        /// </summary>
        public double parseExpression(string expression)
        {
            char[] charSep = new char[] { ' ', };
            // Splits on a single space. Consecutive spaces produce empty tokens, and those are
            // treated as operands.
            string[] ExpressionPieces = expression.Split(' ');
            // map gives precedence for the five operators only. "(" is never looked up, because
            // each lookup is preceded by a check that the stack top is not "(".
            Dictionary<string, int> map = new Dictionary<string, int>();
            // + and - share precedence 1 and are therefore applied left to right among themselves.
            map.Add("+", 1);
            map.Add("-", 1);
            map.Add("*", 2);
            // * and / share precedence 2, so in "8 / 2 * 3" the "*" reduces 8 / 2 = 4 first, and
            // the end gives 12.
            map.Add("/", 2);
            // ^ ranks above everything else, so "2 * 3 ^ 2" gives 2 * 9 = 18.
            map.Add("^", 3);
            // stack holds operator tokens and "(" markers, with the top at the end of the list.
            List<string> stack = new List<string>();
            // output holds operand text and intermediate results as strings. Each reduction pops
            // two entries and pushes one, so a well-formed expression ends with exactly one entry.
            List<string> output = new List<string>();

            // Tokens are processed left to right in one pass. Operands go straight to output, and
            // operators wait on stack until precedence or a closing parenthesis forces them to be
            // applied.
            for (int i = 0; i < ExpressionPieces.Length; i++)
            {
                // Only these five symbols are operators. Any other token apart from "(" and ")" is
                // taken as a number.
                if (ExpressionPieces[i] == "+" || ExpressionPieces[i] == "-" || ExpressionPieces[i] == "*" || ExpressionPieces[i] == "/" || ExpressionPieces[i] == "^")
                {
                    // A "(" on top blocks reduction, so operators inside a parenthesis are not
                    // combined with operators outside it.
                    if (stack.Count == 0 || stack[stack.Count - 1] == "(")
                        stack.Add(ExpressionPieces[i]);
                    else if (map[ExpressionPieces[i]] > map[stack[stack.Count - 1]] || (ExpressionPieces[i] == "^" && stack[stack.Count - 1] == "^"))
                    {
                        // Pushed without reducing: a higher-precedence operator waits above the
                        // lower one so it is applied first. The extra "^" over "^" case makes
                        // power right-associative, so "2 ^ 3 ^ 2" gives 2^9 = 512 rather than 8^2
                        // = 64.
                        stack.Add(ExpressionPieces[i]);
                    }
                    else
                    {
                        // An operator first reduces every stacked operator of higher or equal
                        // precedence. Example: in "2 * 3 + 1", "+" reduces 2*3 = 6
                        // before being pushed, and the end gives 7. The loop stops at "(",
                        // which has no entry in map.
                        while (stack.Count != 0 && stack[stack.Count - 1] != "(" && map[stack[stack.Count - 1]] >= map[ExpressionPieces[i]])
                        {
                            // Num1 is the right operand, popped first, and Num2 is the left. That
                            // is why subtraction, division and power use Num2 op Num1. Two
                            // operands must be present, or the index becomes -1 and the call
                            // throws.
                            double Num1 = Convert.ToDouble(output[output.Count - 1]);
                            // RemoveAt on the last index pops the right operand.
                            output.RemoveAt(output.Count - 1);
                            double Num2 = Convert.ToDouble(output[output.Count - 1]);
                            // The second pop removes the left operand, leaving output one entry
                            // shorter than before the operator is applied.
                            output.RemoveAt(output.Count - 1);
                            // The operator applied is the current stack top, whose precedence is
                            // at least that of the incoming one.
                            string Operator = stack[stack.Count - 1];
                            stack.RemoveAt(stack.Count - 1);
                            if (Operator == "+")
                            {
                                // Addition and multiplication are commutative, so the reversed pop
                                // order does not matter for them.
                                double OpResult = Num1 + Num2;
                                output.Add(OpResult.ToString());
                            }
                            else if (Operator == "-")
                            {
                                // Example: in "8 - 3 - 2" the second "-" has equal precedence, so
                                // 8 - 3 = 5 is reduced first and the end gives 5 - 2 = 3, left to
                                // right.
                                double OpResult = Num2 - Num1;
                                output.Add(OpResult.ToString());
                            }
                            else if (Operator == "*")
                            {
                                double OpResult = Num1 * Num2;
                                output.Add(OpResult.ToString());
                            }
                            else if (Operator == "/")
                            {
                                double OpResult = 0.0;
                                // In this reduction path a zero divisor yields the left operand
                                // unchanged, for example 7 / 0 gives 7, and no infinity is
                                // produced.
                                if (Num1 == 0)
                                {
                                    OpResult = Num2;
                                }
                                else
                                {
                                    OpResult = Num2 / Num1;
                                }

                                // The result is turned back into text with the current culture and
                                // pushed as a new operand for later reductions.
                                output.Add(OpResult.ToString());
                            }
                            else if (Operator == "^")
                            {
                                // Power is not clamped in this path, so an overflow stays as
                                // Infinity in the output text.
                                double OpResult = Math.Pow(Num2, Num1);
                                // Example: "2 ^ 3 * 4" reduces 2^3 = 8 when "*" arrives, then 8 *
                                // 4 = 32 at the end.
                                output.Add(OpResult.ToString());
                            }
                        }
                        // After reducing, the incoming operator is pushed so it waits for its
                        // right operand.
                        stack.Add(ExpressionPieces[i]);
                    }
                }
                else if (ExpressionPieces[i] == "(")
                {
                    // The "(" marker stays on the operator stack until its matching ")" removes
                    // it.
                    stack.Add(ExpressionPieces[i]);
                }
                else if (ExpressionPieces[i] == ")")
                {
                    // Reduces everything back to the nearest "(". A ")" with no "(" on the stack
                    // runs the stack empty and throws ArgumentOutOfRangeException.
                    while (stack[stack.Count - 1] != "(")
                    {
                        // Same pop order as above: Num1 is the right operand, Num2 the left.
                        double Num1 = Convert.ToDouble(output[output.Count - 1]);
                        output.RemoveAt(output.Count - 1);
                        double Num2 = Convert.ToDouble(output[output.Count - 1]);
                        output.RemoveAt(output.Count - 1);
                        string Operator = stack[stack.Count - 1];
                        // Only operators can lie between a "(" and the stack top here, since
                        // reaching "(" ends the loop.
                        stack.RemoveAt(stack.Count - 1);
                        if (Operator == "+")
                        {
                            double OpResult = Num1 + Num2;
                            output.Add(OpResult.ToString());
                        }
                        else if (Operator == "-")
                        {
                            // Example: "( 9 - 4 )" reduces to 5 when ")" arrives.
                            double OpResult = Num2 - Num1;
                            output.Add(OpResult.ToString());
                        }
                        else if (Operator == "*")
                        {
                            double OpResult = Num1 * Num2;
                            output.Add(OpResult.ToString());
                        }
                        else if (Operator == "/")
                        {
                            double OpResult = 0.0;
                            // Inside parentheses a zero divisor gives 0.0.
                            if (Num1 == 0)
                            {
                                OpResult = 0.0;
                            }
                            else
                            {
                                // Nonzero divisors divide normally: "( 9 / 3 )" gives 3.
                                OpResult = Num2 / Num1;
                            }

                            output.Add(OpResult.ToString());
                        }
                        else if (Operator == "^")
                        {
                            // Example: "( 2 ^ 10 )" gives 1024; a result too large for a double
                            // becomes Infinity and is replaced below.
                            double OpResult = Math.Pow(Num2, Num1);
                            // Inside parentheses an infinite power result is replaced by 0.0. NaN,
                            // for example from a negative base with a fractional exponent, passes
                            // through.
                            if (double.IsInfinity(OpResult))
                            {
                                OpResult = 0.0;
                            }

                            output.Add(OpResult.ToString());
                        }
                    }
                    // Removes the matching "(" itself.
                    stack.RemoveAt(stack.Count - 1);
                }
                else
                {
                    // Operands are appended as text in arrival order. They are not validated here,
                    // only when they are reduced or returned.
                    output.Add(ExpressionPieces[i]);
                }
            }


            // Reduces what is left from the top of the stack down, so the operators pushed last
            // (highest precedence) are applied first.
            while (stack.Count != 0)
            {
                // Example: "1 + 2 * 3" leaves "+" and "*" on stack and 1, 2, 3 on output. This
                // loop reduces 2 * 3 = 6 first, then 1 + 6 = 7.
                double Num1 = Convert.ToDouble(output[output.Count - 1]);
                output.RemoveAt(output.Count - 1);
                double Num2 = Convert.ToDouble(output[output.Count - 1]);
                output.RemoveAt(output.Count - 1);
                string Operator = stack[stack.Count - 1];
                // Operators come off the top one at a time, each combining the top two operands.
                stack.RemoveAt(stack.Count - 1);
                if (Operator == "+")
                {
                    double OpResult = Num1 + Num2;
                    output.Add(OpResult.ToString());
                }
                else if (Operator == "-")
                {
                    double OpResult = Num2 - Num1;
                    // Left minus right, as in the other two reduction paths.
                    output.Add(OpResult.ToString());
                }
                else if (Operator == "*")
                {
                    double OpResult = Num1 * Num2;
                    output.Add(OpResult.ToString());
                }
                else if (Operator == "/")
                {
                    double OpResult = 0.0;
                    // At the end of input a zero divisor also gives 0.0.
                    if (Num1 == 0)
                    {
                        OpResult = 0.0;
                    }
                    else
                    {
                        // Example: "1 / 4" at the end of input gives 0.25.
                        OpResult = Num2 / Num1;
                    }

                    output.Add(OpResult.ToString());
                }
                else if (Operator == "^")
                {
                    // Same power rule as inside parentheses: Num2 raised to Num1.
                    double OpResult = Math.Pow(Num2, Num1);
                    // An infinite power at the end of input is also replaced by 0.0.
                    if (double.IsInfinity(OpResult))
                    {
                        OpResult = 0.0;
                    }

                    output.Add(OpResult.ToString());
                }
            }

            // Returns the first remaining entry, which is the only one for a well-formed
            // expression. If the tokens held two operands with no operator between them, such as
            // "2 3", the extra entry is never reduced and only the first value, 2, is returned.
            return Convert.ToDouble(output[0]);
        }

        /// <summary>
        /// Hands the collection to the view through the ReloadExpressions hook. Any failure,
        /// including a missing hook, is only written to the console and never reaches the caller.
        /// </summary>
        public void populateExpressions(ObservableCollection<ExpressionClass> exp)
        {
            // The try covers both the missing-hook case and any exception thrown inside
            // ReloadExpressions itself; either is written to the console and swallowed.
            try
            {
                if (ReloadExpressions != null)
                {
                    // The hook receives the same collection instance the caller passed, not a
                    // copy.
                    ReloadExpressions(exp);
                }
                else
                {
                    // Thrown only so that the catch below reports the missing hook. The caller
                    // sees no difference from a successful reload.
                    throw new Exception("ReloadExpressions not assigned.");
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is written, without the stack trace or any inner
                // exception.
                System.Console.WriteLine(ex.Message);
            }

        }

        #endregion

    }
}

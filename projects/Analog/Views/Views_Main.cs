/*
 * Declares a plain data holder whose public lists and single values carry source names, operators,
 * numeric inputs and outputs, filter settings and parenthesis strings. The constructor only sets
 * starting values, and nothing here reads or fills the fields. An empty class follows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Xml.XPath;


using ZedGraph;

using System.Numerics;
using System.Collections.Concurrent;
using MathNet.Filtering.IIR;
using MathNet.Filtering.FIR;
using MathNet.Filtering;

namespace Analog.Views
{
    /// <summary>
    /// Every field is public and writable, and the class has no methods, so callers append to the
    /// lists and assign the final values directly.
    /// </summary>
    public class MathParameters
    {
        public List<string> sourceSelected_lst;
        public List<string> arithmeticOpr_lst;
        public List<double> sourceInput_lst;
        public List<double> sourceOutput_lst;
        public List<double> constantInput_lst;
        public List<double> powerInput_lst;
        public List<FILTER_PASSTYPE> filter_passtype_lst;
        public List<double> filterTapCount_lst;
        public FILTER_PASSTYPE filter_passtype_final;
        public double filterTapCount_final;
        public List<IFilter> iFilter_lst;
        public IFilter iFilter_final;

        public List<double> lower_CutOffFreq_lst;
        public List<double> higher_CutOffFre_lst;

        public double lower_CutOffFreq_final;
        public double higher_CutOffFre_final;

        public List<string> open_Par;
        public List<string> close_Par;
        public List<string> open_Par_Expression;
        public List<string> close_Par_Expression;
        public string math_expression_list;

        /// <summary>
        /// Each list gets a fresh empty instance, so callers can append straight away without a
        /// null check.
        /// </summary>
        public MathParameters()
        {
            sourceSelected_lst = new List<string>();
            arithmeticOpr_lst = new List<string>();
            sourceInput_lst = new List<double>();
            sourceOutput_lst = new List<double>();
            constantInput_lst = new List<double>();
            powerInput_lst = new List<double>();
            filter_passtype_lst = new List<FILTER_PASSTYPE>();
            filterTapCount_lst = new List<double>();
            // No pass type, 8 taps, zero cutoffs, no filter object and an empty expression are the
            // starting settings.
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
            open_Par_Expression = new List<string>();
            close_Par_Expression = new List<string>();
            math_expression_list = string.Empty;
        }
    }


    /// <summary>
    /// Has no members, so an instance carries no data.
    /// </summary>
    class TemplatesourceStatisticsSave
    {
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MVVM_Framework;
using TemplateView.Filter;

namespace TemplateView.MathOperation
{
    /// <summary>
    /// The math-operation window's view model: the expressions (Lst_Expr) the ADPD views evaluate.
    /// The window's source rows (MathSource) report each change by message; the selected expression
    /// keeps one entry per row in each of the eight ';'-separated sections of its formulation string:
    /// constants, left brackets, sources, right brackets, exponents, filter indices, taps, operators.
    /// </summary>
    public class MathOperationViewModel : BaseViewModel
    {
        /// <summary>Row defaults: constant 1, no brackets, no source, exponent 1, no filter, 8 taps, "+".</summary>
        private static readonly string[] DefaultRow = { "1", "", "No source", "", "1", "0", "8", "+" };
        private static readonly string[] SectionMessages = { "ConstantChanged", "OpenBracketChanged", "SourceValueChanged",
            "CloseBracketChanged", "ExponentChanged", "SourceFilterChanged", "FilterTapChanged", "OperatorChanged" };

        // after the row defaults and messages above, which its constructor reads
        private static readonly MathOperationViewModel m_instance = new MathOperationViewModel();
        public static MathOperationViewModel Instance
        {
            get { return m_instance; }
        }

        public ObservableCollection<ExpressionClass> Lst_Expr { get; set; }

        /// <summary>"None" and the filters of etc\FilterConfig\FilterProperty.json; a row's filter index points here.</summary>
        public List<string> lst_filterOptions { get; set; }

        /// <summary>The sources the rows may pick.</summary>
        public List<string> lst_slots { get; set; }

        public int SelectedEqn { get; set; }
        public bool isWindowOpen { get; set; }
        public bool skipResetMathOperationParams { get; set; }
        public double SampleRate { get; set; }

        /// <summary>Set by the window: rebuilds its rows from (formulation string, source count, sources).</summary>
        public Action<object, int, object> CreateSources { get; set; }

        private MathOperationViewModel()
        {
            Lst_Expr = new ObservableCollection<ExpressionClass>();
            lst_slots = new List<string> { "No source" };
            SampleRate = 100;
            for (int section = 0; section < SectionMessages.Length; section++)
            {
                int s = section;
                Mediator.Subscribe(SectionMessages[section], obj => OnSourceChanged(s, obj as SourceProperty));
            }
            ResetMathOperation();
        }

        /// <summary>Back to one expression of one default row, unless a view asked to keep the expressions.</summary>
        public void ResetMathOperation()
        {
            if (skipResetMathOperationParams)
            {
                return;
            }
            lst_filterOptions = new List<string> { "None" };
            FilterPropertyClass.Instance.InitFilterProperty();
            lst_filterOptions.AddRange(FilterPropertyClass.Instance.FilterPropertyList.Select(f => f.FilterProperty.FilterName));
            Lst_Expr.Clear();
            Lst_Expr.Add(new ExpressionClass("", string.Join(";", DefaultRow), 1, false, 0, "8", null, new List<IFilter> { null }));
            SelectedEqn = 0;
            UpdateExpression(Lst_Expr[0]);
            CreateSources?.Invoke(Lst_Expr[0].ExpressionFormulationString, 1, lst_slots);
        }

        private void OnSourceChanged(int section, SourceProperty property)
        {
            if (property == null || Lst_Expr.Count <= SelectedEqn)
            {
                return;
            }
            ExpressionClass expr = Lst_Expr[SelectedEqn];
            string[][] sections = Split(expr);
            if (property.Index >= sections[section].Length)
            {
                return;
            }
            sections[section][property.Index] = property.CurrentValue;
            expr.ExpressionFormulationString = string.Join(";", sections.Select(s => string.Join(",", s)));
            if (section == 5 || section == 6)
            {
                int filterIndex;
                int.TryParse(sections[5][property.Index], out filterIndex);
                expr.ActiveSourceFilterList[property.Index] = CreateFilter(filterIndex, sections[6][property.Index]);
            }
            UpdateExpression(expr);
        }

        /// <summary>The filter at index filterIndex of lst_filterOptions with the given taps; null for "None" (or taps that are no positive number).</summary>
        private IFilter CreateFilter(int filterIndex, string taps)
        {
            int tapCount;
            if (filterIndex <= 0 || filterIndex >= lst_filterOptions.Count || !int.TryParse(taps, out tapCount) || tapCount <= 0)
            {
                return null;
            }
            FilterPropertyClass.FilterProperty property = FilterPropertyClass.Instance.FilterPropertyList[filterIndex - 1].FilterProperty;
            IFilter filter;
            switch (property.PassType)
            {
                case "MOVING_AVG": filter = new MovingAverageFilter(); break;
                case "DELAY": filter = new DelayUnit(); break;
                case "LPF": filter = new LPF(); break;
                case "BPF": filter = new BandPassFiter(); break;
                case "BSF": filter = new BandStopFilter(); break;
                default: return null;
            }
            double low, high;
            double.TryParse(property.LowFrequency_3db, out low);
            double.TryParse(property.HighFrequency_3db, out high);
            filter.CreateFilter(tapCount, SampleRate, low, high);
            return filter;
        }

        private static string[][] Split(ExpressionClass expr)
        {
            return expr.ExpressionFormulationString.Split(';').Select(s => s.Split(',')).ToArray();
        }

        /// <summary>The shown text (e.g. "2*(SlotA)^1 + 1*SlotB^1") and whether every row has a source or a constant.</summary>
        private static void UpdateExpression(ExpressionClass expr)
        {
            string[][] sections = Split(expr);
            string text = "";
            bool valid = true;
            for (int i = 0; i < expr.ExpressionSourceCount; i++)
            {
                text += sections[1][i] + sections[0][i] + "*" + sections[2][i] + sections[3][i] + "^" + sections[4][i];
                if (i < expr.ExpressionSourceCount - 1)
                {
                    text += " " + sections[7][i] + " ";
                }
                double constant;
                valid &= double.TryParse(sections[0][i], out constant);
            }
            valid &= sections[1].Count(s => s == "(") == sections[3].Count(s => s == ")");
            expr.ExpressionString = text;
            expr.ValidExpression = valid;
        }
    }
}

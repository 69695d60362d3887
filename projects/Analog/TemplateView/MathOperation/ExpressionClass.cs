/*
 * Holds one expression's settings as a bindable view model: the expression text and its
 * formulation text, a source count, a validity flag, a final filter index and tap value, an active
 * IFilter and a list of source filters. Each property setter stores the value and then calls
 * OnPropertyChanged with the property's name, even when the value is unchanged. The constructor
 * fills every property through these setters, so building an instance raises one notification per
 * property.
 */
using System.Collections.Generic;
using MVVM_Framework;
using TemplateView.Filter;

namespace TemplateView.MathOperation
{
    public class ExpressionClass : BaseViewModel
    {
        private string _expressionString = "";
        public string ExpressionString
        {
            get { return _expressionString; }
            set
            {
                _expressionString = value;
                // This literal must match the property name; if the property is renamed and the
                // string is not, the notification names a property that no longer exists.
                OnPropertyChanged("ExpressionString");
            }
        }

        private string _expressionFormulationString = "";
        public string ExpressionFormulationString
        {
            get { return _expressionFormulationString; }
            set
            {
                _expressionFormulationString = value;
                OnPropertyChanged("ExpressionFormulationString");
            }
        }

        private int _expressionSourceCount = 0;
        public int ExpressionSourceCount
        {
            get { return _expressionSourceCount; }
            set
            {
                _expressionSourceCount = value;
                OnPropertyChanged("ExpressionSourceCount");
            }
        }

        private bool _validExpression = false;
        public bool ValidExpression
        {
            get { return _validExpression;}
            set
            {
                _validExpression = value;
                OnPropertyChanged("ValidExpression");
            }
        }

        private int _selectedFilterIndexFinal = 0;
        public int SelectedFilterIndexFinal
        {
            get { return _selectedFilterIndexFinal; }
            set
            {
                _selectedFilterIndexFinal = value;
                OnPropertyChanged("SelectedFilterIndexFinal");
            }
        }

        /// <summary>
        /// The tap value is held as a string; this default, like the other field initializers, is
        /// overwritten because the single constructor assigns every property.
        /// </summary>
        private string _filterTapFinal = "8";
        public string FilterTapFinal
        {
            get { return _filterTapFinal; }
            set
            {
                _filterTapFinal = value;
                OnPropertyChanged("FilterTapFinal");
            }
        }

        private IFilter _activeFilterInst = null;
        public IFilter ActiveFilterInst
        {
            get { return _activeFilterInst; }
            set
            {
                _activeFilterInst = value;
                OnPropertyChanged("ActiveFilterInst");
            }
        }

        private List<IFilter> _activeSourceFilterList = new List<IFilter>();
        public List<IFilter> ActiveSourceFilterList
        {
            get { return _activeSourceFilterList; }
            set
            {
                // The caller's list reference is stored, not a copy, and adding to or removing
                // from that list raises no notification; only assigning a new list does.
                _activeSourceFilterList = value;
                OnPropertyChanged("ActiveSourceFilterList");
            }
        }

        public ExpressionClass(string exprStr, string exprFormString, int srcCt, bool valid, int selFilterIdx, string filterTap, 
                               IFilter activeFilterInst, List<IFilter> activeSourceFilterList)
        {
            ExpressionString = exprStr;
            ExpressionFormulationString = exprFormString;
            ExpressionSourceCount = srcCt;
            ValidExpression = valid;
            SelectedFilterIndexFinal = selFilterIdx;
            FilterTapFinal = filterTap;
            ActiveFilterInst = activeFilterInst;
            ActiveSourceFilterList = activeSourceFilterList;
        }


    }
}

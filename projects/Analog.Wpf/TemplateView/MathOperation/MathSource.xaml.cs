/*
 * One editable term of the math expression, shown as a row in the math-operation window and bound
 * to itself as DataContext. Each string setter stays silent on its first assignment, made by the
 * constructor while the backing field is still null. Every later assignment posts a SourceProperty
 * carrying Index and the new value through Mediator, under a message named for the property. Rows
 * also listen on "SlotsChanged" to drop a source that is no longer offered. Only changeSlotOptions
 * raises PropertyChanged, so other properties changed in code do not refresh the bound controls.
 */
using Analog.NetworkTransferClass;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TemplateView.MathOperation
{
    /// <summary>
    /// Interaction logic for MathSource.xaml
    /// </summary>
    public partial class MathSource : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Row position assigned by the window; it is sent in each SourceProperty so receivers know
        /// which term changed.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Source names offered for this row; changeSlotOptions replaces the list.
        /// </summary>
        public List<String> Available_slots { get; set; }
        /// <summary>
        /// Both constructors fill this with + - * / ^.
        /// </summary>
        public List<String> Lst_operators { get; set; }
        public List<String> Lst_filters { get; set; }
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        public event PropertyChangedEventHandler PropertyChanged;

        private string _constant_value;
        public string Constant_Value
        {
            get
            {
                return _constant_value;
            }
            set
            {
                // A null field marks the constructor's first assignment, which sends nothing;
                // assigning null also leaves the next assignment silent.
                if(_constant_value == null)
                {
                    _constant_value = value;
                }
                else
                {
                    _constant_value = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("ConstantChanged", SP);
                }
               
            }
        }
        private string _open_brac;
        public string Open_Brac
        {
            get
            {
                return _open_brac;
            }
            set
            {
                if(_open_brac == null)
                {
                    _open_brac = value;
                }
                else
                {
                    _open_brac = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("OpenBracketChanged", SP);
                }
               
            }
        }
        private string _source_value;
        public string Source_Value
        {
            get
            {
                return _source_value;
            }
            set
            {
                if(_source_value == null)
                {
                    _source_value = value;
                }
                else
                {
                    _source_value = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("SourceValueChanged", SP);
                }
               
            }
        }
        private string _close_brac;
        public string Close_Brac
        {
            get
            {
                return _close_brac;
            }
            set
            {
                if(_close_brac == null)
                {
                    _close_brac = value;
                }
                else
                {
                    _close_brac = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("CloseBracketChanged", SP);
                }
              
            }
        }
        private string _exp_value;
        public string Exp_Value
        {
            get
            {
                return _exp_value;
            }
            set
            {
                if(_exp_value == null)
                {
                    _exp_value = value;
                }
                else
                {
                    _exp_value = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("ExponentChanged", SP);
                }
                
            }
        }
        /// <summary>
        /// Unlike the string properties, this one is compared with its old value instead of tested
        /// for null, and it starts at 0. So the constructor's assignment already sends
        /// "SourceFilterChanged" when the parsed value is not 0, and setting the same value again
        /// sends nothing.
        /// </summary>
        private int _source_filter_value = 0;
        public int Source_Filter_Value
        {
            get
            {
                return _source_filter_value;
            }
            set
            {
                if(this._source_filter_value != value)
                {
                    _source_filter_value = value;
                    // The number travels as text; for example, 2 is sent as "2".
                    SourceProperty SP = new SourceProperty(Index, value.ToString());
                    Mediator.Notify("SourceFilterChanged", SP);
                }
               
            }
        }
        private string _filter_tap_value;
        public string Filter_Tap_Value
        {
            get
            {
                return _filter_tap_value;
            }
            set
            {
                if(_filter_tap_value == null)
                {
                    _filter_tap_value = value;
                }
                else
                {
                    _filter_tap_value = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("FilterTapChanged", SP);
                }

            }
        }
        /// <summary>
        /// Hidden for the last row, which has no following term, and visible for the rest.
        /// </summary>
        public Visibility Operand_Visibility { get; set; }
        private string _opr_value;
        public string Opr_Value
        {
            get
            {
                return _opr_value;
            }
            set
            {
                if(_opr_value == null)
                {
                    _opr_value = value;
                }
                else
                {
                    _opr_value = value;
                    SourceProperty SP = new SourceProperty(Index, value);
                    Mediator.Notify("OperatorChanged", SP);
                }
                
            }
        }

        /// <summary>
        /// True only when ApplicationType is ADPD at construction; it is never raised through
        /// PropertyChanged.
        /// </summary>
        private bool _opControlsEnabled = true;
        public bool OpControlsEnabled
        {
            get
            {
                return _opControlsEnabled;
            }
            set
            {
                _opControlsEnabled = value;
            }
        }

        /// <summary>
        /// Bare constructor that loads the XAML only, with no values, no DataContext and no
        /// subscription.
        /// </summary>
        public MathSource()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Builds the last row of an expression, which has no operator: the operator box is hidden
        /// and Opr_Value is set to "+" silently. All values are assigned before DataContext so the
        /// first binding reads them.
        /// </summary>
        public MathSource(int idx, List<string> selected_slots,
            List<string> lst_filter, string constant_val,
            string leftParanthesis_val, string source_val, 
            string rightParanthesis_val, string exp_val, 
            string sourceFilter_val, string filterTaps_val)
        {
            InitializeComponent();

            this.Index = idx;

            if(m2m2_class.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADPD)
            {
                OpControlsEnabled = true;
            }
            else
            {
                OpControlsEnabled = false;
            }

            this.Lst_operators = new List<String>();
            this.Lst_operators.Add("+");
            this.Lst_operators.Add("-");
            this.Lst_operators.Add("*");
            this.Lst_operators.Add("/");
            this.Lst_operators.Add("^");
            this.Lst_filters = lst_filter;
            this.Available_slots = selected_slots;

            this.Constant_Value = constant_val;
            this.Open_Brac = leftParanthesis_val;
            // A source missing from the offered list is shown as "No source" instead;
            // selected_slots must not be null.
            if (selected_slots.Contains(source_val))
            {
                this.Source_Value = source_val;
            }
            else
            {
                this.Source_Value = "No source";
            }
            this.Close_Brac = rightParanthesis_val;
            this.Exp_Value = exp_val;
            // Convert.ToInt32 gives 0 for null and throws FormatException for text that is not an
            // integer.
            this.Source_Filter_Value = Convert.ToInt32(sourceFilter_val);
            this.Filter_Tap_Value = filterTaps_val;
            this.Operand_Visibility = Visibility.Hidden;
            this.Opr_Value = "+";

            // Set last, because the setters raise no PropertyChanged and bindings attached earlier
            // would miss the values.
            this.DataContext = this;

            // Each row subscribes to "SlotsChanged"; the window unsubscribes the rows it removes.
            Mediator.Subscribe("SlotsChanged", changeSlotOptions);
        }

        /// <summary>
        /// Builds a row that is followed by another term, so its operator box is visible and holds
        /// operand_val; otherwise it matches the other constructor.
        /// </summary>
        public MathSource(int idx, List<string> selected_slots,
            List<string> lst_filter, string constant_val,
            string leftParanthesis_val, string source_val,
            string rightParanthesis_val, string exp_val,
            string sourceFilter_val, string filterTaps_val, string operand_val)
        {
            InitializeComponent();

            this.Index = idx;

            if (m2m2_class.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADPD)
            {
                OpControlsEnabled = true;
            }
            else
            {
                OpControlsEnabled = false;
            }

            this.Lst_operators = new List<String>();
            this.Lst_operators.Add("+");
            this.Lst_operators.Add("-");
            this.Lst_operators.Add("*");
            this.Lst_operators.Add("/");
            this.Lst_operators.Add("^");
            this.Lst_filters = lst_filter;
            this.Available_slots = selected_slots;

            this.Constant_Value = constant_val;
            this.Open_Brac = leftParanthesis_val;
            if (selected_slots.Contains(source_val))
            {
                this.Source_Value = source_val;
            }
            else
            {
                this.Source_Value = "No source";
            }
           
            this.Close_Brac = rightParanthesis_val;
            this.Exp_Value = exp_val;
            this.Source_Filter_Value = Convert.ToInt32(sourceFilter_val);
            this.Filter_Tap_Value = filterTaps_val;
            this.Operand_Visibility = Visibility.Visible;
            this.Opr_Value = operand_val;

            this.DataContext = this;

            Mediator.Subscribe("SlotsChanged", changeSlotOptions);
        }

        /// <summary>
        /// Handler for "SlotsChanged"; obj must be the new List&lt;string&gt; of sources. Example:
        /// a row showing source X, given a list without X, is reset to "No source", which posts
        /// "SourceValueChanged" because the field was already set. A row whose source is still
        /// listed keeps it. Both properties are then announced so the bound controls reload the
        /// items and the selection.
        /// </summary>
        public void changeSlotOptions(object obj)
        {
            List<string> newFilters = obj as List<string>;

            if (!newFilters.Contains(this.Source_Value))
            {
                this.Source_Value = "No source";
            }
            this.Available_slots = newFilters;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Available_slots)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Source_Value)));
        }
    }
}

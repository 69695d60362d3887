/*
 * Shows one math expression as a labelled row with a check box, and reports each check-box state
 * change through the Mediator. The index given to the constructor is stored one higher for
 * display, and each handler subtracts one again before sending. Valid expressions are shown in
 * black and start checked, while invalid ones are red and start unchecked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MVVM_Framework;
using MathOperation = TemplateView.MathOperation;

namespace ADPD4x00.View
{
    public partial class MathOperationExpression : UserControl
    {
        /// <summary>
        /// These are plain properties with no change notification, so bindings only see the values
        /// they hold when DataContext is set.
        /// </summary>
        public string ExpressionText { get; set; }
        public int Index { get; set; }
        public bool IsValid { get; set; }
        public Brush ExpressionColor { get; set; }

        /// <summary>
        /// This constructor sets no DataContext and no label, so the row has nothing to bind to
        /// unless the caller sets them.
        /// </summary>
        public MathOperationExpression()
        {
            InitializeComponent();
        }

        public MathOperationExpression(int index, string expression, bool isValid)
        {
            InitializeComponent();

            // Example: index 0 is shown as "Expr 1: " followed by the expression text, and the
            // handlers send it back as 0.
            Index = index + 1;
            ExpressionText = "Expr " + Index + ": " + expression;
            IsValid = isValid;

            if (isValid)
            {
                ExpressionColor = Brushes.Black;
                ExpressionCheckbox.IsChecked = true;
            }
            else
            {
                ExpressionColor = Brushes.Red;
            }

            // This is the last step, so bindings read the label, validity and colour after all of
            // them are set.
            DataContext = this;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The same message key is used in all three handlers; only the state value differs.
            MathOperation.ExpressionCheckedData checkedData = new MathOperation.ExpressionCheckedData(Index - 1, MathOperation.CHECKBOX_STATE.CHECKED);
            Mediator.Notify("MathOperationGraphCheckboxStateChanged", checkedData);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            MathOperation.ExpressionCheckedData checkedData = new MathOperation.ExpressionCheckedData(Index - 1, MathOperation.CHECKBOX_STATE.UNCHECKED);
            Mediator.Notify("MathOperationGraphCheckboxStateChanged", checkedData);
        }

        private void CheckBox_Indeterminate(object sender, RoutedEventArgs e)
        {
            MathOperation.ExpressionCheckedData checkedData = new MathOperation.ExpressionCheckedData(Index - 1, MathOperation.CHECKBOX_STATE.INTERMEDIATE);
            // The indeterminate state is sent with the INTERMEDIATE value.
            Mediator.Notify("MathOperationGraphCheckboxStateChanged", checkedData);
        }
    }
}

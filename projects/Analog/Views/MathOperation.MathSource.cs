using System.Windows.Forms;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class MathOperation
    {
        /// <summary>
        /// One source row of a math expression, laid out left to right on its panel:
        /// constant, "(", source channel, ")", exponent, source filter, filter taps and the
        /// operation joining it to the next row.
        /// </summary>
        public class MathSource
        {
            public Panel pl_source = new Panel();
            public NumericUpDown nupConstant = new NumericUpDown();
            public TextBox txtOpen = new TextBox();
            public MetroComboBox cmbSource = new MetroComboBox();
            public TextBox txtClose = new TextBox();
            public NumericUpDown num_exponent = new NumericUpDown();
            public MetroComboBox cmb_SourceFilter = new MetroComboBox();
            public NumericUpDown nud_filtertap = new NumericUpDown();
            public MetroComboBox cmbOperation = new MetroComboBox();

            public MathSource()
            {
                nupConstant.DecimalPlaces = 3;
                nupConstant.Minimum = -1000000;
                nupConstant.Maximum = 1000000;
                nupConstant.Value = 1;
                nupConstant.Width = 80;
                txtOpen.Width = 30;
                cmbSource.Width = 140;
                txtClose.Width = 30;
                num_exponent.Value = 1;
                num_exponent.Width = 50;
                cmb_SourceFilter.Width = 120;
                nud_filtertap.Maximum = 1024;
                nud_filtertap.Width = 60;
                cmbOperation.Items.AddRange(new object[] { "+", "-", "*", "/" });
                cmbOperation.Width = 60;
                pl_source.Height = 32;
                pl_source.Width = 720;
                int x = 0;
                foreach (Control c in new Control[] { nupConstant, txtOpen, cmbSource, txtClose, num_exponent, cmb_SourceFilter, nud_filtertap, cmbOperation })
                {
                    c.Left = x;
                    c.Top = 4;
                    x += c.Width + 6;
                    pl_source.Controls.Add(c);
                }
            }
        }

        /// <summary>
        /// Math result for the multi-slot plot: one sample's slot values (as plotted) become the sources, and each
        /// expression is evaluated, in the order of the log parser (LogParserSpO2); one result an expression.
        /// </summary>
        public double[] Calculate_MultiSlotResult(bool[] Multi_plotData, double[] CH1_buff, double[] CH2_buff)
        {
            Add_DatatoSourceList(Multi_plotData, CH1_buff, CH2_buff);
            Calculate_SourceResult();
            CalculateMathExpression();
            double[] oprResult = new double[math_list.Count];
            for (int i = 0; i < oprResult.Length; i++)
                oprResult[i] = Calculate_MathOprResult(math_expression[i], i);
            return oprResult;
        }
    }
}

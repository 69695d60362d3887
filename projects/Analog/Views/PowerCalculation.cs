/*
 * Shows a small input form for the LED supply voltages and an external current, and passes every
 * input change to a callback supplied by the owner, which does the power calculation and writes
 * the result labels. The form is a singleton created on first use. A user close is turned into a
 * hide, so the same controls and delegate last between showings. Input events call back only while
 * IsWindowOpen is true; this class clears that flag on close but does not set it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace Analog.Views
{
    /// <summary>
    /// The power calculation window of the high-level configuration: the LED supply voltages and the
    /// external LED current are entered here, HighLevel.Calculate_power reads them and writes the results
    /// (ADPD power, average VDD and LED currents) into the labels. A change of an input asks the owner to
    /// calculate again through the delegate it assigned.
    /// </summary>
    public class PowerCalculation : MetroForm
    {
        private static PowerCalculation m_instance;
        private Action<string> powerCalcDelegate;

        public bool IsWindowOpen;
        public bool is_opened;

        public NumericUpDown nupV_LedA_Avg;
        public NumericUpDown nupV_LedB_Avg;
        public NumericUpDown nupExtCurrent;
        public CheckBox cbLEDA;
        public CheckBox cbLEDB;
        public Label lbl_adpdpower;
        public Label lbl_i_vdd_avg;
        public Label lbl_I_LedA_Avg;
        public Label lbl_iLedB_Avg;
        public GroupBox groupBox_Boost;

        /// <summary>
        /// A disposed instance is replaced by a new one, which starts from the default input values
        /// and has no delegate until AssignDelegate is called again.
        /// </summary>
        public static PowerCalculation Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new PowerCalculation();
                return m_instance;
            }
        }

        public PowerCalculation()
        {
            Text = "Power Calculation";
            Size = new Size(420, 330);
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 8 };
            nupV_LedA_Avg = new NumericUpDown { DecimalPlaces = 1, Maximum = 10, Value = 3.3M, Increment = 0.1M };
            nupV_LedB_Avg = new NumericUpDown { DecimalPlaces = 1, Maximum = 10, Value = 3.3M, Increment = 0.1M };
            nupExtCurrent = new NumericUpDown { DecimalPlaces = 3, Maximum = 1000 };
            cbLEDA = new CheckBox { Text = "External current LED A" };
            cbLEDB = new CheckBox { Text = "External current LED B" };
            lbl_adpdpower = new Label { AutoSize = true, Text = "0" };
            lbl_i_vdd_avg = new Label { AutoSize = true, Text = "0" };
            lbl_I_LedA_Avg = new Label { AutoSize = true, Text = "0" };
            lbl_iLedB_Avg = new Label { AutoSize = true, Text = "0" };
            groupBox_Boost = new GroupBox { Text = "Boost", Dock = DockStyle.Fill };
            groupBox_Boost.Controls.Add(nupExtCurrent);
            nupExtCurrent.Location = new Point(8, 18);
            AddRow(table, "V LED A (V)", nupV_LedA_Avg);
            AddRow(table, "V LED B (V)", nupV_LedB_Avg);
            AddRow(table, "", cbLEDA);
            AddRow(table, "", cbLEDB);
            AddRow(table, "External current (mA)", groupBox_Boost);
            AddRow(table, "ADPD power (mW)", lbl_adpdpower);
            AddRow(table, "I VDD avg (mA)", lbl_i_vdd_avg);
            AddRow(table, "I LED A avg / I LED B avg (mA)", lbl_I_LedA_Avg);
            // This label is added on its own after the eight AddRow calls, which filled rows 0 to
            // 7. AddRow works out its row from Controls.Count / 2, so it gives the right row only
            // while every earlier row holds exactly two controls.
            table.Controls.Add(lbl_iLedB_Avg, 1, 8);
            Controls.Add(table);
            // The handlers are attached after the initial values are set, so building the form
            // raises no calculation request.
            nupV_LedA_Avg.ValueChanged += OnInputChanged;
            nupV_LedB_Avg.ValueChanged += OnInputChanged;
            nupExtCurrent.ValueChanged += OnInputChanged;
            cbLEDA.CheckedChanged += OnInputChanged;
            cbLEDB.CheckedChanged += OnInputChanged;
            Shown += (s, e) => is_opened = true;
            FormClosing += PowerCalculation_FormClosing;
        }

        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            // Each earlier row holds a label and a control, so half the count is the next free
            // row. For example, after three rows the count is 6 and the new row is 3.
            int row = table.Controls.Count / 2;
            table.Controls.Add(new Label { Text = text, AutoSize = true }, 0, row);
            table.Controls.Add(control, 1, row);
        }

        public void AssignDelegate(Action<string> calculate)
        {
            powerCalcDelegate = calculate;
        }

        /// <summary>Asks the owner to calculate the power from the current inputs.</summary>
        public void PowerCalc()
        {
            // With no delegate assigned, this does nothing. The owner receives the fixed text
            // "Calculate_power" and decides what to run.
            powerCalcDelegate?.Invoke("Calculate_power");
        }

        private void OnInputChanged(object sender, EventArgs e)
        {
            if (IsWindowOpen)
                PowerCalc();
        }

        private void PowerCalculation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled and turned into a hide, which keeps the instance
            // alive. Any other close reason lets the form close, and once it is disposed, Instance
            // builds a new one.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                IsWindowOpen = false;
                Hide();
            }
        }
    }
}

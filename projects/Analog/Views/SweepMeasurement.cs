/*
 * A single shared form collects the settings for a register sweep: the register, start, stop,
 * step, skip, an up/down flag, and a grab count. Other code reads the public controls and
 * step_value directly. validate_sweep_fields is the gate before a sweep. It rejects blank or zero
 * inputs and start above stop, then trims stop onto the step grid and stores step_value. The skip
 * count is pushed to the UART transfer singleton whenever it changes. Closing the form hides it
 * instead of destroying it, so the entered values survive between shows.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Analog.Views
{
    public class SweepMeasurement : MetroForm
    {
        /// <summary>
        /// Used here only to post the status messages from validate_sweep_fields.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Receives the skip count from nud_swp_skip_ValueChanged.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Written only by validate_sweep_fields, so it holds the step from the last call that
        /// passed.
        /// </summary>
        public int step_value = 0;
        /// <summary>
        /// Backs IsWindowOpen; the closing handler sets it back to false.
        /// </summary>
        private bool isWidnowOpen = false;

        private MetroFramework.Controls.MetroLabel lbl_swp_updown;
        private MetroFramework.Controls.MetroLabel lbl_swp_SReg;
        private MetroFramework.Controls.MetroLabel lbl_swp_start;
        private MetroFramework.Controls.MetroLabel lbl_swp_stop;
        private MetroFramework.Controls.MetroLabel lbl_swp_step;
        private MetroFramework.Controls.MetroLabel lbl_swp_skip;
        public System.Windows.Forms.NumericUpDown nud_swp_SReg;
        public System.Windows.Forms.NumericUpDown nud_swp_start;
        public MetroFramework.Controls.MetroCheckBox cb_swp_updown;
        public System.Windows.Forms.NumericUpDown nud_swp_skip;
        public System.Windows.Forms.NumericUpDown nud_swp_step;
        public System.Windows.Forms.NumericUpDown nud_swp_stop;
        public System.Windows.Forms.TableLayoutPanel gb_sweepwindow_layout;
        private MetroFramework.Controls.MetroLabel lblGrab;
        public System.Windows.Forms.NumericUpDown nudGrab;
        private System.ComponentModel.IContainer components = null;


        public SweepMeasurement()
        {
            InitializeComponent();
        }
        /// <summary>
        /// One shared instance is built when the class is first used, so every caller reads the
        /// same controls.
        /// </summary>
        private static readonly SweepMeasurement m_instance = new SweepMeasurement();

        public bool IsWindowOpen
        {
            get { return isWidnowOpen; }
            set { isWidnowOpen = value; }
        }

        public static SweepMeasurement Instance
        {
            get
            {
                return m_instance;
            }
        }

        private void SweepMeasurement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form, so the single static instance and its field values stay
            // usable for the next show.
            e.Cancel = true;
            this.IsWindowOpen = false;
            this.Hide();
        }

        private void nud_swp_SReg_Validating(object sender, CancelEventArgs e)
        {
            // A blank box keeps its old Value, so the text is refilled from it to show what will
            // be used.
            if (nud_swp_SReg.Text == "")
            {
                // The register, start, stop and step boxes display hex, so the refill uses the "X"
                // format. Value is a decimal, so it is cast to long first; for example, a Value of
                // 26 is shown as 1A.
                nud_swp_SReg.Text = ((long)nud_swp_SReg.Value).ToString("X");
            }
        }


        /// <summary>
        /// Same refill as the register box, for the hex start field.
        /// </summary>
        private void nud_swp_start_Validating(object sender, CancelEventArgs e)
        {
            if (nud_swp_start.Text == "")
            {
                nud_swp_start.Text = ((long)nud_swp_start.Value).ToString("X");
            }
        }


        private void nud_swp_stop_Validating(object sender, CancelEventArgs e)
        {
            if (nud_swp_stop.Text == "")
            {
                nud_swp_stop.Text = ((long)nud_swp_stop.Value).ToString("X");
            }
        }


        private void nud_swp_step_Validating(object sender, CancelEventArgs e)
        {
            if (nud_swp_step.Text == "")
            {
                nud_swp_step.Text = ((long)nud_swp_step.Value).ToString("X");
            }
        }


        private void nud_swp_skip_Validating(object sender, CancelEventArgs e)
        {
            if (nud_swp_skip.Text == "")
            {
                // The skip box is decimal, not hex, so the plain value text is used.
                nud_swp_skip.Text = nud_swp_skip.Value.ToString();
            }

        }


        private void nud_swp_step_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if ((nud_swp_start.Text != "") && (nud_swp_stop.Text != ""))
                {
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        //Validation for the SweepMeasurement UI parameters.
        public bool validate_sweep_fields()
        {
            // Returns false when any of these fields is blank, so callers must not start a sweep
            // on false.
            bool valid = false;
            int remainder_value = 0;
            // The step field is not in this text check, but a zero step is rejected below.
            if (nud_swp_start.Text != "" && nud_swp_stop.Text != "" && nud_swp_SReg.Text != "" && nud_swp_skip.Text != "")
            {
                // A zero register or a zero step fails without a status message, while start >
                // stop shows one.
                if (nud_swp_SReg.Value == 0)
                {
                    valid = false;
                }

                else if (nud_swp_step.Value == 0)
                {
                    valid = false;
                }

                else if (nud_swp_start.Value > nud_swp_stop.Value)
                {
                    m_driverclass.calibrationStatus("The register sweep start value should less than register stop value", "Information", 3000);
                    valid = false;
                }
                else
                {
                    valid = true;
                    // Rounds the span down to a whole number of steps, counted from start.
                    // Example: start 0x10, stop 0x2B, step 0x4 gives a span of 27 and a remainder
                    // of 3, so stop becomes 0x28. Step is checked against zero above, so the
                    // modulo cannot divide by zero.
                    remainder_value = (int)(nud_swp_stop.Value - nud_swp_start.Value) % (int)nud_swp_step.Value;
                    if (remainder_value > 0)
                    {
                        // The message prints decimal values, even though the box shows hex. In the
                        // 0x10 to 0x2B example, it reads 43 to 40.
                        m_driverclass.calibrationStatus("The Sweep stop value changing " + nud_swp_stop.Value + " to " + (nud_swp_stop.Value - remainder_value) + " to maintain the value aligned with step value", "Information", 3000);
                        // Lowering stop cannot drop it below start, because start <= stop was
                        // checked and the remainder is smaller than the span.
                        nud_swp_stop.Value = nud_swp_stop.Value - remainder_value;
                        // step_value is set only when the fields pass, so a failed check leaves
                        // the step from the last valid call.
                        step_value = (int)nud_swp_step.Value;
                        valid = true;
                    }
                    else
                    {
                        step_value = (int)nud_swp_step.Value;
                        valid = true;
                    }
                }
            }
            // A true result here means stop is aligned, and step_value matches the step box.
            return valid;
        }


        private void nud_swp_skip_ValueChanged(object sender, EventArgs e)
        {
            // A cleared box still holds its old Value, so nothing is sent until the text is filled
            // again.
            if (nud_swp_skip.Text != "")
            {
                // The skip count goes to the transfer layer on every change, not only when the
                // sweep fields are validated.
                uarttransferclass.sweep_skip_value = (int)nud_swp_skip.Value;
            }
        }

        #region GRAB
        private void nudGrab_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Blocks a minus sign and a decimal point, so the grab count stays a whole number
                // of zero or more.
                if ((e.KeyChar == '-') || (e.KeyChar == '.'))
                {
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        private void nudGrab_Validating(object sender, CancelEventArgs e)
        {
            // Puts the text back to the stored value when it is blank or differs from it, so the
            // box shows the number that will be used.
            if (nudGrab.Text == "" || nudGrab.Text != nudGrab.Value.ToString())
            {
                // The grab box is decimal. For example, text 007 with a Value of 7 is rewritten as
                // 7, so the box shows the stored number.
                nudGrab.Text = nudGrab.Value.ToString();
            }
        }

        private void nudGrab_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
        #endregion GRAB

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only during managed disposal. The base call
            // then disposes the form and the child controls in its Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column, seven-row table with labels on the left and inputs on the right.
        /// Row 0 holds grab, rows 1 to 5 hold register, start, stop, step and skip, and row 6 holds
        /// the up/down checkbox. BeginInit and EndInit wrap the numeric boxes, so Maximum and Value
        /// are applied together rather than checked one at a time. The Maximum values set the input
        /// ranges: register 0 to 700, start 0 to 65534, stop 0 to 65535, step 0 to 32768, skip 0 to
        /// 999, grab 0 to 99999. The defaults are skip 10, step 1, stop 11 and grab 1; register and
        /// start are not set and start at 0, so a fresh form fails validation until a nonzero
        /// register is entered. The Validating, ValueChanged, KeyPress and FormClosing handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_sweepwindow_layout = new System.Windows.Forms.TableLayoutPanel();
            this.cb_swp_updown = new MetroFramework.Controls.MetroCheckBox();
            this.nud_swp_skip = new System.Windows.Forms.NumericUpDown();
            this.nud_swp_step = new System.Windows.Forms.NumericUpDown();
            this.nud_swp_stop = new System.Windows.Forms.NumericUpDown();
            this.lbl_swp_updown = new MetroFramework.Controls.MetroLabel();
            this.lbl_swp_SReg = new MetroFramework.Controls.MetroLabel();
            this.lbl_swp_start = new MetroFramework.Controls.MetroLabel();
            this.lbl_swp_stop = new MetroFramework.Controls.MetroLabel();
            this.lbl_swp_step = new MetroFramework.Controls.MetroLabel();
            this.lbl_swp_skip = new MetroFramework.Controls.MetroLabel();
            this.nud_swp_SReg = new System.Windows.Forms.NumericUpDown();
            this.nud_swp_start = new System.Windows.Forms.NumericUpDown();
            this.lblGrab = new MetroFramework.Controls.MetroLabel();
            this.nudGrab = new System.Windows.Forms.NumericUpDown();
            this.gb_sweepwindow_layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_skip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_step)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_stop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_SReg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_start)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGrab)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_sweepwindow_layout
            // 
            this.gb_sweepwindow_layout.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.gb_sweepwindow_layout.ColumnCount = 2;
            this.gb_sweepwindow_layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.5F));
            this.gb_sweepwindow_layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.5F));
            this.gb_sweepwindow_layout.Controls.Add(this.lblGrab, 0, 0);
            this.gb_sweepwindow_layout.Controls.Add(this.nudGrab, 1, 0);
            this.gb_sweepwindow_layout.Controls.Add(this.lbl_swp_updown, 0, 6);
            this.gb_sweepwindow_layout.Controls.Add(this.nud_swp_skip, 1, 5);
            this.gb_sweepwindow_layout.Controls.Add(this.cb_swp_updown, 1, 6);
            this.gb_sweepwindow_layout.Controls.Add(this.lbl_swp_skip, 0, 5);
            this.gb_sweepwindow_layout.Controls.Add(this.lbl_swp_step, 0, 4);
            this.gb_sweepwindow_layout.Controls.Add(this.lbl_swp_stop, 0, 3);
            this.gb_sweepwindow_layout.Controls.Add(this.lbl_swp_start, 0, 2);
            this.gb_sweepwindow_layout.Controls.Add(this.lbl_swp_SReg, 0, 1);
            this.gb_sweepwindow_layout.Controls.Add(this.nud_swp_step, 1, 4);
            this.gb_sweepwindow_layout.Controls.Add(this.nud_swp_stop, 1, 3);
            this.gb_sweepwindow_layout.Controls.Add(this.nud_swp_start, 1, 2);
            this.gb_sweepwindow_layout.Controls.Add(this.nud_swp_SReg, 1, 1);
            this.gb_sweepwindow_layout.Location = new System.Drawing.Point(27, 72);
            this.gb_sweepwindow_layout.Name = "gb_sweepwindow_layout";
            this.gb_sweepwindow_layout.RowCount = 7;
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.gb_sweepwindow_layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28816F));
            this.gb_sweepwindow_layout.Size = new System.Drawing.Size(281, 224);
            this.gb_sweepwindow_layout.TabIndex = 0;
            // 
            // cb_swp_updown
            // 
            this.cb_swp_updown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_swp_updown.BackColor = System.Drawing.Color.White;
            this.cb_swp_updown.FontSize = MetroCheckBoxSize.Medium;
            this.cb_swp_updown.FontWeight = MetroCheckBoxWeight.Bold;
            this.cb_swp_updown.ForeColor = System.Drawing.Color.LightSkyBlue;
            this.cb_swp_updown.Location = new System.Drawing.Point(206, 195);
            this.cb_swp_updown.Name = "cb_swp_updown";
            this.cb_swp_updown.Size = new System.Drawing.Size(14, 19);
            this.cb_swp_updown.TabIndex = 47;
            this.cb_swp_updown.UseCustomBackColor = true;
            this.cb_swp_updown.UseCustomForeColor = true;
            this.cb_swp_updown.UseSelectable = true;
            // 
            // nud_swp_skip
            // 
            this.nud_swp_skip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_swp_skip.Location = new System.Drawing.Point(177, 161);
            this.nud_swp_skip.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nud_swp_skip.Name = "nud_swp_skip";
            this.nud_swp_skip.Size = new System.Drawing.Size(72, 20);
            this.nud_swp_skip.TabIndex = 46;
            this.nud_swp_skip.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nud_swp_skip.ValueChanged += new System.EventHandler(this.nud_swp_skip_ValueChanged);
            this.nud_swp_skip.Validating += new System.ComponentModel.CancelEventHandler(this.nud_swp_skip_Validating);
            // 
            // nud_swp_step
            // 
            this.nud_swp_step.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_swp_step.Hexadecimal = true;
            this.nud_swp_step.Location = new System.Drawing.Point(177, 130);
            this.nud_swp_step.Maximum = new decimal(new int[] { 32768, 0, 0, 0 });
            this.nud_swp_step.Name = "nud_swp_step";
            this.nud_swp_step.Size = new System.Drawing.Size(72, 20);
            this.nud_swp_step.TabIndex = 45;
            this.nud_swp_step.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_swp_step.Validating += new System.ComponentModel.CancelEventHandler(this.nud_swp_step_Validating);
            // 
            // nud_swp_stop
            // 
            this.nud_swp_stop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_swp_stop.Hexadecimal = true;
            this.nud_swp_stop.Location = new System.Drawing.Point(177, 99);
            this.nud_swp_stop.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nud_swp_stop.Name = "nud_swp_stop";
            this.nud_swp_stop.Size = new System.Drawing.Size(72, 20);
            this.nud_swp_stop.TabIndex = 44;
            this.nud_swp_stop.Value = new decimal(new int[] { 11, 0, 0, 0 });
            this.nud_swp_stop.Validating += new System.ComponentModel.CancelEventHandler(this.nud_swp_stop_Validating);
            // 
            // lbl_swp_updown
            // 
            this.lbl_swp_updown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_swp_updown.AutoSize = true;
            this.lbl_swp_updown.FontWeight = MetroLabelWeight.Bold;
            this.lbl_swp_updown.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbl_swp_updown.Location = new System.Drawing.Point(24, 195);
            this.lbl_swp_updown.Name = "lbl_swp_updown";
            this.lbl_swp_updown.Size = new System.Drawing.Size(99, 19);
            this.lbl_swp_updown.TabIndex = 41;
            this.lbl_swp_updown.Text = "Up and Down";
            this.lbl_swp_updown.UseCustomBackColor = true;
            this.lbl_swp_updown.UseCustomForeColor = true;
            // 
            // lbl_swp_SReg
            // 
            this.lbl_swp_SReg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_swp_SReg.AutoSize = true;
            this.lbl_swp_SReg.FontWeight = MetroLabelWeight.Bold;
            this.lbl_swp_SReg.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbl_swp_SReg.Location = new System.Drawing.Point(50, 37);
            this.lbl_swp_SReg.Name = "lbl_swp_SReg";
            this.lbl_swp_SReg.Size = new System.Drawing.Size(47, 19);
            this.lbl_swp_SReg.TabIndex = 35;
            this.lbl_swp_SReg.Text = "S Reg";
            this.lbl_swp_SReg.UseCustomBackColor = true;
            this.lbl_swp_SReg.UseCustomForeColor = true;
            // 
            // lbl_swp_start
            // 
            this.lbl_swp_start.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_swp_start.AutoSize = true;
            this.lbl_swp_start.FontWeight = MetroLabelWeight.Bold;
            this.lbl_swp_start.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbl_swp_start.Location = new System.Drawing.Point(33, 68);
            this.lbl_swp_start.Name = "lbl_swp_start";
            this.lbl_swp_start.Size = new System.Drawing.Size(81, 19);
            this.lbl_swp_start.TabIndex = 36;
            this.lbl_swp_start.Text = "Start value";
            this.lbl_swp_start.UseCustomBackColor = true;
            this.lbl_swp_start.UseCustomForeColor = true;
            // 
            // lbl_swp_stop
            // 
            this.lbl_swp_stop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_swp_stop.AutoSize = true;
            this.lbl_swp_stop.FontWeight = MetroLabelWeight.Bold;
            this.lbl_swp_stop.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbl_swp_stop.Location = new System.Drawing.Point(33, 99);
            this.lbl_swp_stop.Name = "lbl_swp_stop";
            this.lbl_swp_stop.Size = new System.Drawing.Size(80, 19);
            this.lbl_swp_stop.TabIndex = 38;
            this.lbl_swp_stop.Text = "Stop value";
            this.lbl_swp_stop.UseCustomBackColor = true;
            this.lbl_swp_stop.UseCustomForeColor = true;
            // 
            // lbl_swp_step
            // 
            this.lbl_swp_step.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_swp_step.AutoSize = true;
            this.lbl_swp_step.FontWeight = MetroLabelWeight.Bold;
            this.lbl_swp_step.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbl_swp_step.Location = new System.Drawing.Point(54, 130);
            this.lbl_swp_step.Name = "lbl_swp_step";
            this.lbl_swp_step.Size = new System.Drawing.Size(39, 19);
            this.lbl_swp_step.TabIndex = 39;
            this.lbl_swp_step.Text = "Step";
            this.lbl_swp_step.UseCustomBackColor = true;
            this.lbl_swp_step.UseCustomForeColor = true;
            // 
            // lbl_swp_skip
            // 
            this.lbl_swp_skip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_swp_skip.AutoSize = true;
            this.lbl_swp_skip.FontWeight = MetroLabelWeight.Bold;
            this.lbl_swp_skip.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbl_swp_skip.Location = new System.Drawing.Point(54, 161);
            this.lbl_swp_skip.Name = "lbl_swp_skip";
            this.lbl_swp_skip.Size = new System.Drawing.Size(38, 19);
            this.lbl_swp_skip.TabIndex = 40;
            this.lbl_swp_skip.Text = "Skip";
            this.lbl_swp_skip.UseCustomBackColor = true;
            this.lbl_swp_skip.UseCustomForeColor = true;
            // 
            // nud_swp_SReg
            // 
            this.nud_swp_SReg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_swp_SReg.Hexadecimal = true;
            this.nud_swp_SReg.Location = new System.Drawing.Point(177, 37);
            this.nud_swp_SReg.Maximum = new decimal(new int[] { 700, 0, 0, 0 });
            this.nud_swp_SReg.Name = "nud_swp_SReg";
            this.nud_swp_SReg.Size = new System.Drawing.Size(72, 20);
            this.nud_swp_SReg.TabIndex = 42;
            this.nud_swp_SReg.Validating += new System.ComponentModel.CancelEventHandler(this.nud_swp_SReg_Validating);
            // 
            // nud_swp_start
            // 
            this.nud_swp_start.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_swp_start.Hexadecimal = true;
            this.nud_swp_start.Location = new System.Drawing.Point(177, 68);
            this.nud_swp_start.Maximum = new decimal(new int[] { 65534, 0, 0, 0 });
            this.nud_swp_start.Name = "nud_swp_start";
            this.nud_swp_start.Size = new System.Drawing.Size(72, 20);
            this.nud_swp_start.TabIndex = 43;
            this.nud_swp_start.Validating += new System.ComponentModel.CancelEventHandler(this.nud_swp_start_Validating);
            // 
            // lblGrab
            // 
            this.lblGrab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGrab.AutoSize = true;
            this.lblGrab.FontWeight = MetroLabelWeight.Bold;
            this.lblGrab.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblGrab.Location = new System.Drawing.Point(52, 6);
            this.lblGrab.Name = "lblGrab";
            this.lblGrab.Size = new System.Drawing.Size(42, 19);
            this.lblGrab.TabIndex = 38;
            this.lblGrab.Text = "Grab";
            this.lblGrab.UseCustomBackColor = true;
            this.lblGrab.UseCustomForeColor = true;
            // 
            // nudGrab
            // 
            this.nudGrab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nudGrab.Location = new System.Drawing.Point(177, 6);
            this.nudGrab.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudGrab.Name = "nudGrab";
            this.nudGrab.Size = new System.Drawing.Size(72, 20);
            this.nudGrab.TabIndex = 39;
            this.nudGrab.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudGrab.ValueChanged += new System.EventHandler(this.nudGrab_ValueChanged);
            this.nudGrab.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudGrab_KeyPress);
            this.nudGrab.Validating += new System.ComponentModel.CancelEventHandler(this.nudGrab_Validating);
            // 
            // SweepMeasurement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(331, 320);
            this.Controls.Add(this.gb_sweepwindow_layout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SweepMeasurement";
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.None;
            this.Text = "Sweep Measurement";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SweepMeasurement_FormClosing);
            this.gb_sweepwindow_layout.ResumeLayout(false);
            this.gb_sweepwindow_layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_skip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_step)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_stop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_SReg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_swp_start)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGrab)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

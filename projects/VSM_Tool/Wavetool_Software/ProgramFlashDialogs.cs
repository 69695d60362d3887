/*
 * Two small dialogs gather choices before flashing: a serial port name and a sensor board type.
 * The port form copies a list that the caller fills into a combo box when it loads. Both forms
 * have no control box, so their single button is the only way to dismiss them. That button hides
 * the form, and the choice stays in a public field (SelectedPort or e_sensorinfo) for the caller
 * to read afterwards. Constructor and handler exceptions are caught and written to the console.
 */
using System;
using System.Timers;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using MetroFramework;
using MetroFramework.Forms;
using System.Management;
using DataClass;
using MetroFramework.Controls;

namespace Wavetool_Software
{
    public class FlashComportSelection : MetroForm
    {
        private MetroButton Btn_PortSelect;
        /// <summary>
        /// Filled by the caller. Order is kept, so the first entry becomes the default selection,
        /// and duplicate names are added to the combo box as they are.
        /// </summary>
        public List<string> portlist = new List<string>();
        /// <summary>
        /// Stays empty until the Select button is clicked, so an empty value means no choice has
        /// been made yet.
        /// </summary>
        public String SelectedPort = "";
        private MetroComboBox cbPorts;
        private System.ComponentModel.IContainer components = null;

        public FlashComportSelection()
        {
            try
            {
                InitializeComponent();
                SelectedPort = "";
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        private void btn_continueFlash_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty port list this picks up the "No ports" placeholder, so callers
                // cannot treat a non-empty SelectedPort as a real port name.
                SelectedPort = Convert.ToString(cbPorts.Text);
                cbPorts.Select();
                // Hide rather than Close keeps the instance alive, so the caller can still read
                // SelectedPort after the dialog ends.
                Hide();
            }
            catch (Exception exc)
            {
                // ControlBox is false and this button is the only way out, so the form is hidden
                // even when reading the selection fails.
                Hide();
                Console.WriteLine(exc.Message);
            }
        }
        private void FlashComportSelection_Load(object sender, System.EventArgs e)
        {
            // Items are copied only once, on Load, so portlist must be filled before the form is
            // first shown.
            foreach (var data in portlist)
            {
                cbPorts.Items.Add(data);
            }

            // SelectedIndex 0 is only valid when at least one item exists, so an empty list shows
            // placeholder text instead. For example, portlist {"COM3","COM5"} shows COM3 selected,
            // while an empty list shows "No ports".
            if (cbPorts.Items.Count != 0)
            {
                cbPorts.SelectedIndex = 0;
            }
            else
            {
                cbPorts.Text = "No ports";
            }
            cbPorts.Select();

        }

        //Dispose method clears external resources if any
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Contains a method for initializing, configuring all the attruibutes of the components in application.
        private void InitializeComponent()
        {
            this.Btn_PortSelect = new MetroFramework.Controls.MetroButton();
            this.cbPorts = new MetroFramework.Controls.MetroComboBox();
            this.SuspendLayout();
            // 
            // Btn_PortSelect
            // 
            this.Btn_PortSelect.Location = new System.Drawing.Point(199, 88);
            this.Btn_PortSelect.Name = "Btn_PortSelect";
            this.Btn_PortSelect.Size = new System.Drawing.Size(90, 34);
            this.Btn_PortSelect.TabIndex = 2;
            this.Btn_PortSelect.Text = "Select";
            this.Btn_PortSelect.UseSelectable = true;
            Btn_PortSelect.Click += new System.EventHandler(this.btn_continueFlash_Click);
            // 
            // cbPorts
            // 
            this.cbPorts.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbPorts.DisplayFocus = true;
            this.cbPorts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPorts.FormattingEnabled = true;
            this.cbPorts.ItemHeight = 23;
            this.cbPorts.Location = new System.Drawing.Point(56, 90);
            this.cbPorts.Name = "cbPorts";
            this.cbPorts.Size = new System.Drawing.Size(118, 29);
            this.cbPorts.Style = MetroFramework.MetroColorStyle.Blue;
            this.cbPorts.TabIndex = 36;
            this.cbPorts.UseCustomBackColor = true;
            this.cbPorts.UseCustomForeColor = true;
            this.cbPorts.UseSelectable = true;
            // 
            // FlashComportSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(307, 182);
            this.ControlBox = false;
            this.Controls.Add(this.cbPorts);
            this.Controls.Add(this.Btn_PortSelect);
            this.Name = "FlashComportSelection";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Port Selection";
            this.Load += new System.EventHandler(this.FlashComportSelection_Load);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Lets the user choose one of two sensor board types. It exposes the last radio button clicked
    /// through e_sensorinfo.
    /// </summary>
    public class FlashSettings : MetroForm
    {
        /// <summary>
        /// NONE comes last, so the two board values map to 0 and 1 and NONE maps to 2.
        /// </summary>
        public enum SENSORBOARD_INFO
        {
            SENSORBOARD_2,
            SENSORBOARD_3,
            NONE
        }
        /// <summary>
        /// Stays NONE until a radio button is clicked, and Continue is disabled until then.
        /// </summary>
        public FlashSettings.SENSORBOARD_INFO e_sensorinfo = FlashSettings.SENSORBOARD_INFO.NONE;
        private MetroLabel metroLabel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private MetroRadioButton rb_SB3;
        private MetroRadioButton rb_SB2;
        private MetroButton btn_continueFlash;
        /// <summary>
        /// Never shown or filled by this form.
        /// </summary>
        private MetroComboBox cbPorts;
        private System.ComponentModel.IContainer components = null;

        public FlashSettings()
        {
            try
            {
                InitializeComponent();
                groupBox1.Select();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Continue starts disabled, so this handler only runs after a radio click has set
        /// e_sensorinfo to a board value.
        /// </summary>
        private void btn_continueFlash_Click(object sender, EventArgs e)
        {
            try
            {
                // Hidden rather than closed so the caller can read e_sensorinfo afterwards.
                Hide();
                groupBox1.Select();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
        private void rb_SB2_Click(object sender, EventArgs e)
        {
            try
            {
                // Continue is enabled only here and in rb_SB3_Click, which guarantees a board
                // choice exists before the dialog can be left.
                btn_continueFlash.Enabled = true;
                e_sensorinfo = SENSORBOARD_INFO.SENSORBOARD_2;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
        /// <summary>
        /// Mirrors rb_SB2_Click. Clicking either button again overwrites e_sensorinfo with the
        /// latest choice.
        /// </summary>
        private void rb_SB3_Click(object sender, EventArgs e)
        {
            try
            {
                btn_continueFlash.Enabled = true;
                e_sensorinfo = SENSORBOARD_INFO.SENSORBOARD_3;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }


        //Dispose method clears external resources if any
        protected override void Dispose(bool disposing)
        {
            // As in the port form, components is never assigned, so only base disposal takes
            // effect.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Contains a method for initializing, configuring all the attruibutes of the components in application.
        private void InitializeComponent()
        {
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb_SB3 = new MetroFramework.Controls.MetroRadioButton();
            this.rb_SB2 = new MetroFramework.Controls.MetroRadioButton();
            this.btn_continueFlash = new MetroFramework.Controls.MetroButton();
            this.cbPorts = new MetroFramework.Controls.MetroComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(25, 79);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(368, 19);
            this.metroLabel1.TabIndex = 0;
            this.metroLabel1.Text = "Please select the SensorBoard type to continue flash program";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb_SB3);
            this.groupBox1.Controls.Add(this.rb_SB2);
            this.groupBox1.Location = new System.Drawing.Point(52, 117);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 66);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // rb_SB3
            // 
            this.rb_SB3.AutoSize = true;
            this.rb_SB3.Location = new System.Drawing.Point(172, 29);
            this.rb_SB3.Name = "rb_SB3";
            this.rb_SB3.Size = new System.Drawing.Size(101, 15);
            this.rb_SB3.TabIndex = 1;
            this.rb_SB3.Text = "Sensor Board 3";
            this.rb_SB3.UseSelectable = true;
            this.rb_SB3.Click += new System.EventHandler(this.rb_SB3_Click);
            // 
            // rb_SB2
            // 
            this.rb_SB2.AutoSize = true;
            this.rb_SB2.Location = new System.Drawing.Point(33, 29);
            this.rb_SB2.Name = "rb_SB2";
            this.rb_SB2.Size = new System.Drawing.Size(101, 15);
            this.rb_SB2.TabIndex = 0;
            this.rb_SB2.Text = "Sensor Board 2";
            this.rb_SB2.UseSelectable = true;
            this.rb_SB2.Click += new System.EventHandler(this.rb_SB2_Click);
            // 
            // btn_continueFlash
            // 
            this.btn_continueFlash.Enabled = false;
            this.btn_continueFlash.Location = new System.Drawing.Point(273, 197);
            this.btn_continueFlash.Name = "btn_continueFlash";
            this.btn_continueFlash.Size = new System.Drawing.Size(90, 34);
            this.btn_continueFlash.TabIndex = 2;
            this.btn_continueFlash.Text = "Continue";
            this.btn_continueFlash.UseSelectable = true;
            btn_continueFlash.Click += new System.EventHandler(this.btn_continueFlash_Click);
            // 
            // cbPorts
            // 
            this.cbPorts.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbPorts.DisplayFocus = true;
            this.cbPorts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPorts.FormattingEnabled = true;
            this.cbPorts.ItemHeight = 23;
            this.cbPorts.Location = new System.Drawing.Point(86, 199);
            this.cbPorts.Name = "cbPorts";
            this.cbPorts.Size = new System.Drawing.Size(118, 29);
            this.cbPorts.Style = MetroFramework.MetroColorStyle.Blue;
            this.cbPorts.TabIndex = 36;
            this.cbPorts.UseCustomBackColor = true;
            this.cbPorts.UseCustomForeColor = true;
            this.cbPorts.UseSelectable = true;
            this.cbPorts.Visible = false;
            // 
            // FlashSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(422, 254);
            this.ControlBox = false;
            this.Controls.Add(this.cbPorts);
            this.Controls.Add(this.btn_continueFlash);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.metroLabel1);
            this.Name = "FlashSettings";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FlashSettings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wavetool_Software
{
    /// <summary>
    /// Target Selection form
    /// </summary>
    public class FlashPlatformSelection : MetroForm
    {
        /// <summary>
        /// Enum that defines the acceptable values for Target platform selection
        /// </summary>
        public enum TARGET_PLATFORM
        {
            /// <summary>
            /// M3
            /// </summary>
            M3 = 1,
            /// <summary>
            /// M4
            /// </summary>
            M4 = 2,
            /// <summary>
            /// Watch
            /// </summary>
            WATCH = 3,
            /// <summary>
            /// Perseus
            /// </summary>
            PERSEUS = 4,
            /// <summary>
            /// None selected
            /// </summary>
            NONE = 5
        };

        private MetroButton btn_MCUType_continueFlash;
        private GroupBox groupBox1;
        private MetroRadioButton rb_M4;
        private MetroRadioButton rb_M3;
        private MetroLabel metroLabel1;
        private PictureBox pb_M4;
        private PictureBox pb_M3;
        private PictureBox pb_Watch;
        private MetroRadioButton rb_Watch;
        private PictureBox pb_Perseus;
        private MetroRadioButton rb_Perseus;

        /// <summary>
        /// Used in Wavetool Applications to prevent Flash Updation on form close.
        /// </summary>
        public bool isUpdateProceed = true;
        /// <summary>
        /// Enum that is used in the FlashUpdate class to update the FW on to a specific hardware platform
        /// </summary>
        public TARGET_PLATFORM e_TargetPlatform = TARGET_PLATFORM.NONE;

        /// <summary>
        /// Stays null because no designer component is added to it. Dispose tolerates that.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public FlashPlatformSelection()
        {
            // After construction e_TargetPlatform is NONE and isUpdateProceed is true. The flag
            // only means "proceed" once the dialog has been hidden by Continue.
            InitializeComponent();
        }

        /// <summary>
        /// When OK button is clicked
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void btn_MCUType_continueFlash_Click(object sender, EventArgs e)
        {
            try
            {
                // Close would raise FormClosed, which clears this flag, so the form is hidden
                // instead and the flag stays true for the caller.
                isUpdateProceed = true;
                // Hide the Target platform selection form
                Hide();
                groupBox1.Select();
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. They only reach the console output.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// M3 radio button checked changed
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void rb_M3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Continue starts disabled and is enabled only from a radio handler, so
                // e_TargetPlatform is never NONE when Continue is clicked.
                btn_MCUType_continueFlash.Enabled = true;
                e_TargetPlatform = TARGET_PLATFORM.M3;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// M4 radio button checked changed
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void rb_M4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btn_MCUType_continueFlash.Enabled = true;
                e_TargetPlatform = TARGET_PLATFORM.M4;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// M3 picture box click event handler
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void pb_M3_Click(object sender, EventArgs e)
        {
            // Checking the radio button raises its CheckedChanged handler, which records the
            // platform. Clicking a picture whose option is already checked changes nothing.
            rb_M3.Checked = true;
        }

        /// <summary>
        /// M4 picture box click event handler
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void pb_M4_Click(object sender, EventArgs e)
        {
            rb_M4.Checked = true;
        }

        /// <summary>
        /// Form is closed
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void FlashPlatformSelection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close, including the title-bar button, lands here and cancels the update. The
            // flag stays true only when Continue hid the form, so the caller must read it before
            // closing the form.
            isUpdateProceed = false;
        }

        /// <summary>
        /// Watch radio button check changed
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void rb_Watch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btn_MCUType_continueFlash.Enabled = true;
                e_TargetPlatform = TARGET_PLATFORM.WATCH;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Watch picture box click even handler
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void pb_Watch_Click(object sender, EventArgs e)
        {
            rb_Watch.Checked = true;
        }

        /// <summary>
        /// Nordic radio button checked changed event handler
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void rb_Nordic_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btn_MCUType_continueFlash.Enabled = true;
                // This handler is wired to rb_Perseus, and its picture handler checks rb_Perseus.
                e_TargetPlatform = TARGET_PLATFORM.PERSEUS;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Nordic picture box click event handler
        /// </summary>
        /// <param name="sender">Reference of the object that has triggered the event</param>
        /// <param name="e">General Event arguments</param>
        private void pb_Nordic_Click(object sender, EventArgs e)
        {
            rb_Perseus.Checked = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // components is only ever assigned null in this class, so the null check is required.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No radio button is checked here and Continue is disabled, so the platform stays NONE
        /// until the user picks one.
        /// </summary>
        private void InitializeComponent()
        {
            btn_MCUType_continueFlash = new MetroButton();
            groupBox1 = new GroupBox();
            pb_Perseus = new PictureBox();
            rb_Perseus = new MetroRadioButton();
            pb_Watch = new PictureBox();
            rb_Watch = new MetroRadioButton();
            pb_M4 = new PictureBox();
            pb_M3 = new PictureBox();
            rb_M4 = new MetroRadioButton();
            rb_M3 = new MetroRadioButton();
            metroLabel1 = new MetroLabel();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)pb_Perseus).BeginInit();
            ((ISupportInitialize)pb_Watch).BeginInit();
            ((ISupportInitialize)pb_M4).BeginInit();
            ((ISupportInitialize)pb_M3).BeginInit();
            SuspendLayout();
            // 
            // btn_MCUType_continueFlash
            // 
            btn_MCUType_continueFlash.Enabled = false;
            btn_MCUType_continueFlash.Location = new Point(596, 271);
            btn_MCUType_continueFlash.Name = "btn_MCUType_continueFlash";
            btn_MCUType_continueFlash.Size = new Size(90, 34);
            btn_MCUType_continueFlash.TabIndex = 5;
            btn_MCUType_continueFlash.Text = "Continue";
            btn_MCUType_continueFlash.UseSelectable = true;
            btn_MCUType_continueFlash.Click += new EventHandler(btn_MCUType_continueFlash_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(pb_Perseus);
            groupBox1.Controls.Add(rb_Perseus);
            groupBox1.Controls.Add(pb_Watch);
            groupBox1.Controls.Add(rb_Watch);
            groupBox1.Controls.Add(pb_M4);
            groupBox1.Controls.Add(pb_M3);
            groupBox1.Controls.Add(rb_M4);
            groupBox1.Controls.Add(rb_M3);
            groupBox1.Location = new Point(18, 97);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(668, 168);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "MCU Type";
            // 
            // pb_Perseus
            // 
            pb_Perseus.Image = Properties.Resources.watch4;
            pb_Perseus.Location = new Point(554, 45);
            pb_Perseus.Name = "pb_Perseus";
            pb_Perseus.Size = new Size(103, 104);
            pb_Perseus.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_Perseus.TabIndex = 7;
            pb_Perseus.TabStop = false;
            pb_Perseus.Click += new EventHandler(pb_Nordic_Click);
            // 
            // rb_Perseus
            // 
            rb_Perseus.AutoSize = true;
            rb_Perseus.FontSize = MetroCheckBoxSize.Medium;
            rb_Perseus.FontWeight = MetroCheckBoxWeight.Bold;
            rb_Perseus.Location = new Point(571, 25);
            rb_Perseus.Name = "rb_Perseus";
            rb_Perseus.Size = new Size(76, 19);
            rb_Perseus.TabIndex = 6;
            rb_Perseus.Text = "Perseus";
            rb_Perseus.UseCustomBackColor = true;
            rb_Perseus.UseCustomForeColor = true;
            rb_Perseus.UseSelectable = true;
            rb_Perseus.CheckedChanged += new EventHandler(rb_Nordic_CheckedChanged);
            // 
            // pb_Watch
            // 
            pb_Watch.Image = Properties.Resources.Watch;
            pb_Watch.Location = new Point(421, 45);
            pb_Watch.Name = "pb_Watch";
            pb_Watch.Size = new Size(103, 104);
            pb_Watch.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_Watch.TabIndex = 5;
            pb_Watch.TabStop = false;
            pb_Watch.Click += new EventHandler(pb_Watch_Click);
            // 
            // rb_Watch
            // 
            rb_Watch.AutoSize = true;
            rb_Watch.FontSize = MetroCheckBoxSize.Medium;
            rb_Watch.FontWeight = MetroCheckBoxWeight.Bold;
            rb_Watch.Location = new Point(438, 25);
            rb_Watch.Name = "rb_Watch";
            rb_Watch.Size = new Size(66, 19);
            rb_Watch.TabIndex = 4;
            rb_Watch.Text = "Watch";
            rb_Watch.UseCustomBackColor = true;
            rb_Watch.UseCustomForeColor = true;
            rb_Watch.UseSelectable = true;
            rb_Watch.CheckedChanged += new EventHandler(rb_Watch_CheckedChanged);
            // 
            // pb_M4
            // 
            pb_M4.Image = Properties.Resources.M4_Board;
            pb_M4.Location = new Point(177, 58);
            pb_M4.Name = "pb_M4";
            pb_M4.Size = new Size(217, 79);
            pb_M4.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_M4.TabIndex = 3;
            pb_M4.TabStop = false;
            pb_M4.Click += new EventHandler(pb_M4_Click);
            // 
            // pb_M3
            // 
            pb_M3.Image = Properties.Resources.M3_board;
            pb_M3.Location = new Point(11, 52);
            pb_M3.Name = "pb_M3";
            pb_M3.Size = new Size(139, 97);
            pb_M3.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_M3.TabIndex = 2;
            pb_M3.TabStop = false;
            pb_M3.Click += new EventHandler(pb_M3_Click);
            // 
            // rb_M4
            // 
            rb_M4.AutoSize = true;
            rb_M4.FontSize = MetroCheckBoxSize.Medium;
            rb_M4.FontWeight = MetroCheckBoxWeight.Bold;
            rb_M4.Location = new Point(225, 25);
            rb_M4.Name = "rb_M4";
            rb_M4.Size = new Size(130, 19);
            rb_M4.TabIndex = 1;
            rb_M4.Text = "EVAL-ADPDUCZ";
            rb_M4.UseCustomBackColor = true;
            rb_M4.UseCustomForeColor = true;
            rb_M4.UseSelectable = true;
            rb_M4.CheckedChanged += new EventHandler(rb_M4_CheckedChanged);
            // 
            // rb_M3
            // 
            rb_M3.AutoSize = true;
            rb_M3.FontSize = MetroCheckBoxSize.Medium;
            rb_M3.FontWeight = MetroCheckBoxWeight.Bold;
            rb_M3.Location = new Point(20, 25);
            rb_M3.Name = "rb_M3";
            rb_M3.Size = new Size(132, 19);
            rb_M3.TabIndex = 0;
            rb_M3.Text = "EVAL-ADPDM3Z";
            rb_M3.UseCustomBackColor = true;
            rb_M3.UseCustomForeColor = true;
            rb_M3.UseSelectable = true;
            rb_M3.CheckedChanged += new EventHandler(rb_M3_CheckedChanged);
            // 
            // metroLabel1
            // 
            metroLabel1.AutoSize = true;
            metroLabel1.Location = new Point(24, 66);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new Size(384, 19);
            metroLabel1.TabIndex = 3;
            metroLabel1.Text = "Please select the Target Platform type to continue flash program";
            // 
            // FlashPlatformSelection
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = MetroFormBorderStyle.FixedSingle;
            ClientSize = new Size(706, 315);
            Controls.Add(btn_MCUType_continueFlash);
            Controls.Add(groupBox1);
            Controls.Add(metroLabel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FlashPlatformSelection";
            Resizable = false;
            ShadowType = MetroFormShadowType.None;
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Target Platform Selection";
            FormClosed += new FormClosedEventHandler(FlashPlatformSelection_FormClosed);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)pb_Perseus).EndInit();
            ((ISupportInitialize)pb_Watch).EndInit();
            ((ISupportInitialize)pb_M4).EndInit();
            ((ISupportInitialize)pb_M3).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

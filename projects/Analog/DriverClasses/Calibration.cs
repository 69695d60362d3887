/*
 * A singleton calibration dialog that mirrors each checkbox and offset box into fields on the
 * shared DriverClass instance. The checkbox handlers set a driver flag on check, and on uncheck
 * they clear the flag and the matching status text. The clock handlers also keep a low-frequency
 * clock checked while 32 MHz is checked. clock_SelectUpdate picks which clock and calibration
 * boxes are shown or enabled from the serializer's application type, and calib_default_settings
 * resets both the controls and the driver fields. The Calibrate button passes control to a
 * delegate the owner assigns, but only while no playback flag is set. Tooltips are loaded by
 * walking the control tree and looking up each control name through ToolTipHandler.
 */
using System;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using Analog.NetworkTransferClass;
using Analog.AWSCloud;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace Analog.DriverClasses
{
    /// <summary>
    /// Every event handler below is attached inside InitializeComponent, so handlers exist only for
    /// the controls wired there.
    /// </summary>
    public class Calibration : MetroForm
    {

        public NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Its ApplicationType is the only input clock_SelectUpdate uses to choose between the two
        /// control layouts.
        /// </summary>
        M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;
        
        /// <summary>
        /// The shared driver singleton is where the dialog's choices persist outside the controls.
        /// It also supplies the playback flags checked before calibrating and the low-frequency
        /// oscillator used by clock_SelectUpdate.
        /// </summary>
        public DriverClass m_driverclass = DriverClass.Instance;
        private bool isWindowOpen = false;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Cleared by Calibration_FormClosing and calib_default_settings; set elsewhere.
        /// </summary>
        public bool IsWindowOpen { get { return isWindowOpen; } set { isWindowOpen = value; } }
        /// <summary>
        /// Set by the owner through CalDelValue; btn_Calibrate_Click does nothing beyond focus when
        /// it is null.
        /// </summary>
        private CalibrationDelegate Calibrate = null;
      
        /// <summary>
        /// Assigning replaces any earlier handler rather than combining with it.
        /// </summary>
        public CalibrationDelegate CalDelValue { get { return Calibrate; } set { Calibrate = value; } }

        /// <summary>
        /// Has the same shape as EventHandler, so an existing click-style handler method can be
        /// assigned to it directly.
        /// </summary>
        public delegate void CalibrationDelegate(System.Object sender, System.EventArgs e);

        public const ToolTipHandler.JSON_TYPE controlNameMap = ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP;
        public const ToolTipHandler.JSON_TYPE controlToolTip = ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP;

        public const ToolTipHandler.CATEGORY GENERIC = ToolTipHandler.CATEGORY.GenericControl;
        public const ToolTipHandler.CATEGORY CONFIG = ToolTipHandler.CATEGORY.ConfigurationControl;

        /// <summary>
        /// Single shared window: closing hides it instead of disposing, so this one instance is
        /// reshown and keeps its checkbox state between openings.
        /// </summary>
        private static readonly Calibration m_instance = new Calibration();

        /// <summary>
        /// Returns the same form on every call; because closing only hides it, callers can show it
        /// again.
        /// </summary>
        public static Calibration Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// InitializeComponent sets the offset Value of 256 before it attaches ValueChanged, so
        /// building the form writes neither offsetA nor offsetB into the driver.
        /// </summary>
        public Calibration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When 32 MHz is checked and the 32 kHz box is visible, unchecking 32 kHz is undone at
        /// once, so the low-frequency clock stays selected alongside 32 MHz. Setting Checked
        /// re-enters this handler, which then records true in the driver state.
        /// </summary>
        private void cb_32kclock_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_32kclock.Checked)
            {
                m_driverclass.is_32kclockchecked = true;
            }
            else
            {
                m_driverclass.is_32kclockchecked = false;
                // Only a visible box is forced back on, which lets clock_SelectUpdate clear the
                // hidden low-frequency box without it rechecking itself.
                if (cb_32kclock.Visible)
                {
                    if (cb_32Mclock.Checked)
                    {
                        cb_32kclock.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checking 32 MHz also checks the low-frequency clock: 32 kHz while that box is enabled,
        /// otherwise 1 MHz. Unchecking 32 MHz leaves the low-frequency box as it is.
        /// </summary>
        private void cb_32Mclock_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_32Mclock.Checked)
            {
                m_driverclass.is_32Mclockchecked = true;
                // Example: in AD5940 mode with the driver reporting 1 MHz, clock_SelectUpdate
                // leaves 32 kHz disabled, so checking 32 MHz checks 1 MHz instead. In the 32 kHz
                // case the box is re-enabled, so 32 kHz is checked.
                if (cb_32kclock.Enabled)
                {
                    cb_32kclock.Checked = true;
                }
                else
                {
                    // Checking this box runs cb_1Mclock_CheckedChanged, which sets
                    // is_1Mclockchecked to true.
                    cb_1Mclock.Checked = true;
                }
            }
            else
            {
                m_driverclass.is_32Mclockchecked = false;
            }
        }

        /// <summary>
        /// Mirrors the 32 kHz rule: while 1 MHz is visible and 32 MHz is checked, it cannot be
        /// unchecked.
        /// </summary>
        private void cb_1Mclock_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_1Mclock.Checked)
            {
                m_driverclass.is_1Mclockchecked = true;
            }
            else
            {
                m_driverclass.is_1Mclockchecked = false;
                if (cb_1Mclock.Visible)
                {
                    if (cb_32Mclock.Checked)
                    {
                        cb_1Mclock.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// The offset is copied on check as well as on value change, so the driver holds the
        /// current box value even if it was edited while the box was unchecked. Unchecking clears
        /// the slot's status text.
        /// </summary>
        private void cb_zerooffsetA_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_zerooffsetA.Checked)
            {
                m_driverclass.is_ZerooffsetSlotAchecked = true;
                m_driverclass.offsetA = (int)(num_zerooffsetA.Value);
            }
            else
            {
                m_driverclass.is_ZerooffsetSlotAchecked = false;
                m_driverclass.caloffsetA_status = "";
            }
        }

        /// <summary>
        /// Slot B counterpart of the slot A handler: copies offsetB on check and clears
        /// caloffsetB_status on uncheck.
        /// </summary>
        private void cb_zerooffsetB_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_zerooffsetB.Checked)
            {
                m_driverclass.is_ZerooffsetSlotBchecked = true;
                m_driverclass.offsetB = (int)(num_zerooffsetB.Value);
            }
            else
            {
                m_driverclass.is_ZerooffsetSlotBchecked = false;
                m_driverclass.caloffsetB_status = "";
            }
        }

        /// <summary>
        /// No value is copied here, unlike the offset boxes; only the flag changes, and unchecking
        /// clears the status text.
        /// </summary>
        private void cb_user_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_user.Checked)
            {
                m_driverclass.is_Usercalchecked = true;
            }
            else
            {
                m_driverclass.is_Usercalchecked = false;
                m_driverclass.calusercal_status = "";
            }
        }

        /// <summary>
        /// The handler name differs from the checkbox, but it reads cb_LEDIntensityOptimize and
        /// drives the is_Floatchecked flag.
        /// </summary>
        private void cb_float_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_LEDIntensityOptimize.Checked)
            {
                m_driverclass.is_Floatchecked = true;
            }
            else
            {
                m_driverclass.is_Floatchecked = false;
                m_driverclass.calfloat_status = "";
            }
        }

        /// <summary>
        /// Same flag-and-status pattern as the user calibration box, for the no-signal offset.
        /// </summary>
        private void cb_ZeroNosignaloffset_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (cb_ZeroNosignaloffset.Checked)
            {
                m_driverclass.is_ZeroNosignaloffsetchecked = true;
            }
            else
            {
                m_driverclass.is_ZeroNosignaloffsetchecked = false;
                m_driverclass.calNosignaloffset_status = "";
            }
        }

        /// <summary>
        /// Values compared against the int returned by get_clock_SelectUpdate in
        /// clock_SelectUpdate.
        /// </summary>
        public enum CL_LFOSC_ENUM
        {
            LFOSC_SEL_32k = 0,
            LFOSC_SEL_1M = 1
        }



        /// <summary>
        /// Fires on spinner and committed text changes; the cast truncates the decimal, though the
        /// box has no decimal places so the value is whole.
        /// </summary>
        private void num_zerooffsetA_ValueChanged(System.Object sender, System.EventArgs e)
        {
            m_driverclass.offsetA = (int)(num_zerooffsetA.Value);
        }

        private void num_zerooffsetB_ValueChanged(System.Object sender, System.EventArgs e)
        {
            m_driverclass.offsetB = (int)(num_zerooffsetB.Value);
        }
        /// <summary>
        /// Cancelling the close and hiding keeps the singleton usable; disposing it would make
        /// Instance unusable for later openings.
        /// </summary>
        private void Calibration_FormClosing(object sender, FormClosingEventArgs e)
        {

            m_driverclass.is_calibrationopen = false;
            System.Console.WriteLine("Calibration Window about to closing");
            e.Cancel = true;
            IsWindowOpen = false;
            this.Hide();
        }

        /// <summary>
        /// Shows and enables the clocks and calibrations that fit the current application type. For
        /// AD5940 only one of the 32 kHz and 1 MHz boxes is visible, picked by the driver's current
        /// low-frequency oscillator, and the visible one is checked when 32 MHz already is. Other
        /// application types change nothing.
        /// </summary>
        public void clock_SelectUpdate()
        {
            try
            {
                // Hiding 1 MHz here does not uncheck it, so is_1Mclockchecked keeps whatever value
                // it had before.
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION)
                {
                    cb_1Mclock.Visible = false;
                    cb_32kclock.Visible = true;
                    cb_32kclock.Enabled = true;
                    cb_zerooffsetA.Enabled = true;
                    cb_zerooffsetB.Enabled = true;
                    cb_LEDIntensityOptimize.Enabled = true;
                    cb_ZeroNosignaloffset.Enabled = true;
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD5940_APPLICATION)
                {
                    // The 32 kHz box is re-enabled only by the 32 kHz case below. Any other driver
                    // answer leaves it disabled, so cb_32Mclock_CheckedChanged falls back to 1
                    // MHz.
                    cb_32kclock.Enabled = false;
                    cb_zerooffsetA.Enabled = false;
                    cb_zerooffsetB.Enabled = false;
                    cb_LEDIntensityOptimize.Enabled = false;
                    cb_ZeroNosignaloffset.Enabled = false;
                    // A value other than 0 or 1 matches no case. Both boxes then keep their
                    // earlier visibility, and the boxes disabled above stay disabled.
                    int temp = m_driverclass.get_clock_SelectUpdate();

                    switch (temp)
                    {
                        // Hiding and unchecking 1 MHz first keeps its own handler from forcing
                        // itself back on, since that guard applies only while it is visible.
                        case (int)CL_LFOSC_ENUM.LFOSC_SEL_32k:
                            cb_32kclock.Visible = true;
                            cb_32kclock.Enabled = true;
                            cb_1Mclock.Visible = false;
                            cb_1Mclock.Checked = false;
                            if (cb_32Mclock.Checked == true)
                            {
                                cb_32kclock.Checked = true;
                            }
                            break;
                        case (int)CL_LFOSC_ENUM.LFOSC_SEL_1M:
                            // Hidden before being unchecked so the 32 kHz handler does not recheck
                            // it.
                            cb_32kclock.Visible = false;
                            cb_32kclock.Checked = false;
                            cb_1Mclock.Visible = true;
                            cb_1Mclock.Enabled = true;
                            if (cb_32Mclock.Checked == true)
                            {
                                cb_1Mclock.Checked = true;
                            }
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the driver query or the control updates are logged and
                // swallowed, which can leave the controls partly updated.
                Console.WriteLine("Error in clock Calibration update is " + ex);
            }
        }

        /// <summary>
        /// Unchecking the boxes runs their handlers, which may briefly write flags and clear
        /// statuses; the explicit driver writes that follow leave a known reset state whatever
        /// those handlers did.
        /// </summary>
        public void calib_default_settings()
        {
            // 32 MHz is cleared first. If a visible low-frequency box were cleared while 32 MHz
            // was still checked, that box's handler would check it again.
            cb_32Mclock.Checked = false;
            cb_32kclock.Checked = false;
            cb_1Mclock.Checked = false;
            cb_zerooffsetA.Checked = false;
            cb_zerooffsetB.Checked = false;
            cb_LEDIntensityOptimize.Checked = false;
            cb_user.Checked = false;
            cb_ZeroNosignaloffset.Checked = false;
            // The reset offset is 255, while the designer starts the boxes at 256.
            num_zerooffsetA.Value = 255;
            num_zerooffsetB.Value = 255;
            // Setting Text as well makes the displayed text read 255 even when Value already was
            // 255 and no change event refreshed it.
            num_zerooffsetA.Text = "255";
            num_zerooffsetB.Text = "255";
            m_driverclass.is_32kclockchecked = false;
            m_driverclass.is_32Mclockchecked = false;
            m_driverclass.is_1Mclockchecked = false;
            m_driverclass.is_ZerooffsetSlotAchecked = false;
            m_driverclass.is_ZerooffsetSlotBchecked = false;
            m_driverclass.is_Usercalchecked = false;
            m_driverclass.is_Floatchecked = false;
            m_driverclass.is_ZeroNosignaloffsetchecked = false;
            m_driverclass.calclock_status = "";
            m_driverclass.caloffsetA_status = "";
            m_driverclass.caloffsetB_status = "";
            m_driverclass.calusercal_status = "";
            m_driverclass.calfloat_status = "";
            m_driverclass.calNosignaloffset_status = "";
            // Only the open flags are cleared; the form's visibility is not changed here.
            IsWindowOpen = false;
            m_driverclass.is_calibrationopen = false;
        }

        /// <summary>
        /// Blocks the minus key; with a minimum of 0 a negative entry is rejected anyway, and this
        /// keeps the text from holding a lone "-".
        /// </summary>
        private void num_zerooffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
                e.Handled = true;

        }

        /// <summary>
        /// An empty or "-" text is put back to the last offset stored in the driver rather than
        /// cancelling focus change, so the user can still leave the box.
        /// </summary>
        private void num_zerooffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_zerooffsetA.Text == "" || num_zerooffsetA.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid value");
                num_zerooffsetA.Text = (m_driverclass.offsetA).ToString();
            }
        }

        private void num_zerooffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
                e.Handled = true;

        }

        /// <summary>
        /// Same empty or "-" guard as slot A, restoring the text from offsetB.
        /// </summary>
        private void num_zerooffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_zerooffsetB.Text == "" || num_zerooffsetB.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid value");
                num_zerooffsetB.Text = (m_driverclass.offsetB).ToString();
            }
        }

        /// <summary>
        /// Calibration is refused while any playback stream is running. The delegate gets a null
        /// sender and empty event args.
        /// </summary>
        private void btn_Calibrate_Click(System.Object sender, System.EventArgs e)
        {
            // If any of the five play flags is set, only the message is shown: the delegate does
            // not run and focus stays where it was.
            if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked)
            {
                MetroMessageBox.Show(this, "Stop Playback and then try Calibration");
            }
            else
            {
                if (Calibrate != null)
                {
                    Calibrate(null, new System.EventArgs());
                }
                // Moves focus to the 1 MHz box after starting, even when it is hidden.
                cb_1Mclock.Select();
            }
        }

        /// <summary>
        /// Always returns true here; derived forms may override it.
        /// </summary>
        protected virtual bool Calibration_Click(ref DriverClass.CurrentView currentview)
        {
            return true;
        }

        /// <summary>
        /// The components container owns the tooltip, which was constructed with it. The child
        /// controls are disposed by the base form through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MetroFramework.Controls.MetroButton btn_Calibrate;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can reach the 1 MHz box
        /// directly.
        /// </summary>
        public MetroFramework.Controls.MetroCheckBox cb_1Mclock;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroLabel label1;
        private MetroFramework.Controls.MetroCheckBox cb_LEDIntensityOptimize;
        private MetroFramework.Controls.MetroCheckBox cb_ZeroNosignaloffset;
        private MetroFramework.Controls.MetroCheckBox cb_user;
        private MetroFramework.Controls.MetroCheckBox cb_zerooffsetB;
        private MetroFramework.Controls.MetroCheckBox cb_zerooffsetA;
        private MetroFramework.Controls.MetroCheckBox cb_32Mclock;
        /// <summary>
        /// Public for the same reason as cb_1Mclock; these are the two boxes clock_SelectUpdate
        /// swaps between.
        /// </summary>
        public MetroFramework.Controls.MetroCheckBox cb_32kclock;
        /// <summary>
        /// With the default Minimum of 0 and no decimal places, an offset can range from 0 to
        /// 65000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown num_zerooffsetB;
        private System.Windows.Forms.NumericUpDown num_zerooffsetA;
        private System.Windows.Forms.ToolTip toolTipCalibration;

        /// <summary>
        /// The 32 kHz and 1 MHz boxes sit at nearly the same spot (y 78 and 79) because only one is
        /// shown at a time. 1 MHz starts hidden. The zero-offset, user, no-signal and LED boxes
        /// start disabled, and all handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.num_zerooffsetA = new System.Windows.Forms.NumericUpDown();
            this.num_zerooffsetB = new System.Windows.Forms.NumericUpDown();
            this.cb_32kclock = new MetroFramework.Controls.MetroCheckBox();
            this.cb_32Mclock = new MetroFramework.Controls.MetroCheckBox();
            this.cb_zerooffsetA = new MetroFramework.Controls.MetroCheckBox();
            this.cb_zerooffsetB = new MetroFramework.Controls.MetroCheckBox();
            this.cb_user = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ZeroNosignaloffset = new MetroFramework.Controls.MetroCheckBox();
            this.cb_LEDIntensityOptimize = new MetroFramework.Controls.MetroCheckBox();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.cb_1Mclock = new MetroFramework.Controls.MetroCheckBox();
            this.btn_Calibrate = new MetroFramework.Controls.MetroButton();
            this.toolTipCalibration = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)this.num_zerooffsetA).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.num_zerooffsetB).BeginInit();
            this.SuspendLayout();
            // 
            // num_zerooffsetA
            // 
            this.num_zerooffsetA.Location = new System.Drawing.Point(184, 137);
            this.num_zerooffsetA.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.num_zerooffsetA.Name = "num_zerooffsetA";
            this.num_zerooffsetA.Size = new System.Drawing.Size(61, 20);
            this.num_zerooffsetA.TabIndex = 8;
            this.num_zerooffsetA.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.num_zerooffsetA.ValueChanged += new System.EventHandler(this.num_zerooffsetA_ValueChanged);
            this.num_zerooffsetA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_zerooffsetA_KeyPress);
            this.num_zerooffsetA.Validating += new System.ComponentModel.CancelEventHandler(this.num_zerooffsetA_Validating);
            // 
            // num_zerooffsetB
            // 
            this.num_zerooffsetB.Location = new System.Drawing.Point(184, 168);
            this.num_zerooffsetB.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.num_zerooffsetB.Name = "num_zerooffsetB";
            this.num_zerooffsetB.Size = new System.Drawing.Size(61, 20);
            this.num_zerooffsetB.TabIndex = 9;
            this.num_zerooffsetB.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.num_zerooffsetB.ValueChanged += new System.EventHandler(this.num_zerooffsetB_ValueChanged);
            this.num_zerooffsetB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_zerooffsetB_KeyPress);
            this.num_zerooffsetB.Validating += new System.ComponentModel.CancelEventHandler(this.num_zerooffsetB_Validating);
            // 
            // cb_32kclock
            // 
            this.cb_32kclock.AutoSize = true;
            this.cb_32kclock.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_32kclock.Location = new System.Drawing.Point(29, 78);
            this.cb_32kclock.Name = "cb_32kclock";
            this.cb_32kclock.Size = new System.Drawing.Size(103, 19);
            this.cb_32kclock.TabIndex = 11;
            this.cb_32kclock.Text = "32 KHz clock";
            this.cb_32kclock.UseCustomBackColor = true;
            this.cb_32kclock.UseCustomForeColor = true;
            this.cb_32kclock.UseSelectable = true;
            this.cb_32kclock.CheckedChanged += new System.EventHandler(this.cb_32kclock_CheckedChanged);
            // 
            // cb_32Mclock
            // 
            this.cb_32Mclock.AutoSize = true;
            this.cb_32Mclock.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_32Mclock.Location = new System.Drawing.Point(29, 108);
            this.cb_32Mclock.Name = "cb_32Mclock";
            this.cb_32Mclock.Size = new System.Drawing.Size(108, 19);
            this.cb_32Mclock.TabIndex = 12;
            this.cb_32Mclock.Text = "32 MHz clock";
            this.cb_32Mclock.UseCustomBackColor = true;
            this.cb_32Mclock.UseCustomForeColor = true;
            this.cb_32Mclock.UseSelectable = true;
            this.cb_32Mclock.CheckedChanged += new System.EventHandler(this.cb_32Mclock_CheckedChanged);
            // 
            // cb_zerooffsetA
            // 
            this.cb_zerooffsetA.AutoSize = true;
            this.cb_zerooffsetA.Enabled = false;
            this.cb_zerooffsetA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_zerooffsetA.Location = new System.Drawing.Point(29, 138);
            this.cb_zerooffsetA.Name = "cb_zerooffsetA";
            this.cb_zerooffsetA.Size = new System.Drawing.Size(133, 19);
            this.cb_zerooffsetA.TabIndex = 13;
            this.cb_zerooffsetA.Text = "Zero offsets SlotA";
            this.cb_zerooffsetA.UseCustomBackColor = true;
            this.cb_zerooffsetA.UseCustomForeColor = true;
            this.cb_zerooffsetA.UseSelectable = true;
            this.cb_zerooffsetA.CheckedChanged += new System.EventHandler(this.cb_zerooffsetA_CheckedChanged);
            // 
            // cb_zerooffsetB
            // 
            this.cb_zerooffsetB.AutoSize = true;
            this.cb_zerooffsetB.Enabled = false;
            this.cb_zerooffsetB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_zerooffsetB.Location = new System.Drawing.Point(29, 168);
            this.cb_zerooffsetB.Name = "cb_zerooffsetB";
            this.cb_zerooffsetB.Size = new System.Drawing.Size(132, 19);
            this.cb_zerooffsetB.TabIndex = 14;
            this.cb_zerooffsetB.Text = "Zero offsets SlotB";
            this.cb_zerooffsetB.UseCustomBackColor = true;
            this.cb_zerooffsetB.UseCustomForeColor = true;
            this.cb_zerooffsetB.UseSelectable = true;
            this.cb_zerooffsetB.CheckedChanged += new System.EventHandler(this.cb_zerooffsetB_CheckedChanged);
            // 
            // cb_user
            // 
            this.cb_user.AutoSize = true;
            this.cb_user.Enabled = false;
            this.cb_user.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_user.Location = new System.Drawing.Point(29, 198);
            this.cb_user.Name = "cb_user";
            this.cb_user.Size = new System.Drawing.Size(154, 19);
            this.cb_user.TabIndex = 15;
            this.cb_user.Text = "User Cal1, Parameter";
            this.cb_user.UseCustomBackColor = true;
            this.cb_user.UseCustomForeColor = true;
            this.cb_user.UseSelectable = true;
            this.cb_user.CheckedChanged += new System.EventHandler(this.cb_user_CheckedChanged);
            // 
            // cb_ZeroNosignaloffset
            // 
            this.cb_ZeroNosignaloffset.AutoSize = true;
            this.cb_ZeroNosignaloffset.Enabled = false;
            this.cb_ZeroNosignaloffset.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ZeroNosignaloffset.Location = new System.Drawing.Point(29, 228);
            this.cb_ZeroNosignaloffset.Name = "cb_ZeroNosignaloffset";
            this.cb_ZeroNosignaloffset.Size = new System.Drawing.Size(162, 19);
            this.cb_ZeroNosignaloffset.TabIndex = 16;
            this.cb_ZeroNosignaloffset.Text = "Zero \"No signal\" offset";
            this.cb_ZeroNosignaloffset.UseCustomBackColor = true;
            this.cb_ZeroNosignaloffset.UseCustomForeColor = true;
            this.cb_ZeroNosignaloffset.UseSelectable = true;
            this.cb_ZeroNosignaloffset.CheckedChanged += new System.EventHandler(this.cb_ZeroNosignaloffset_CheckedChanged);
            // 
            // cb_LEDIntensityOptimize
            // 
            this.cb_LEDIntensityOptimize.AutoSize = true;
            this.cb_LEDIntensityOptimize.Enabled = false;
            this.cb_LEDIntensityOptimize.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_LEDIntensityOptimize.Location = new System.Drawing.Point(29, 258);
            this.cb_LEDIntensityOptimize.Name = "cb_LEDIntensityOptimize";
            this.cb_LEDIntensityOptimize.Size = new System.Drawing.Size(165, 19);
            this.cb_LEDIntensityOptimize.TabIndex = 17;
            this.cb_LEDIntensityOptimize.Text = "LED Intensity Optimize";
            this.cb_LEDIntensityOptimize.UseCustomBackColor = true;
            this.cb_LEDIntensityOptimize.UseCustomForeColor = true;
            this.cb_LEDIntensityOptimize.UseSelectable = true;
            this.cb_LEDIntensityOptimize.CheckedChanged += new System.EventHandler(this.cb_float_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label1.Location = new System.Drawing.Point(159, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 19);
            this.label1.TabIndex = 18;
            this.label1.Text = "+";
            this.label1.UseCustomBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label2.Location = new System.Drawing.Point(159, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 19);
            this.label2.TabIndex = 19;
            this.label2.Text = "+";
            this.label2.UseCustomBackColor = true;
            // 
            // cb_1Mclock
            // 
            this.cb_1Mclock.AutoSize = true;
            this.cb_1Mclock.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_1Mclock.Location = new System.Drawing.Point(29, 79);
            this.cb_1Mclock.Name = "cb_1Mclock";
            this.cb_1Mclock.Size = new System.Drawing.Size(100, 19);
            this.cb_1Mclock.TabIndex = 20;
            this.cb_1Mclock.Text = "1 MHz clock";
            this.cb_1Mclock.UseCustomBackColor = true;
            this.cb_1Mclock.UseCustomForeColor = true;
            this.cb_1Mclock.UseSelectable = true;
            this.cb_1Mclock.Visible = false;
            this.cb_1Mclock.CheckedChanged += new System.EventHandler(this.cb_1Mclock_CheckedChanged);
            // 
            // btn_Calibrate
            // 
            this.btn_Calibrate.Location = new System.Drawing.Point(202, 303);
            this.btn_Calibrate.Name = "btn_Calibrate";
            this.btn_Calibrate.Size = new System.Drawing.Size(75, 32);
            this.btn_Calibrate.TabIndex = 21;
            this.btn_Calibrate.Text = "Calibrate";
            this.btn_Calibrate.UseSelectable = true;
            this.btn_Calibrate.Click += new System.EventHandler(this.btn_Calibrate_Click);
            // 
            // toolTipCalibration
            // 
            this.toolTipCalibration.ShowAlways = true;
            // 
            // Calibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(300, 358);
            this.Controls.Add(this.btn_Calibrate);
            this.Controls.Add(this.cb_1Mclock);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_LEDIntensityOptimize);
            this.Controls.Add(this.cb_ZeroNosignaloffset);
            this.Controls.Add(this.cb_user);
            this.Controls.Add(this.cb_zerooffsetB);
            this.Controls.Add(this.cb_zerooffsetA);
            this.Controls.Add(this.cb_32Mclock);
            this.Controls.Add(this.cb_32kclock);
            this.Controls.Add(this.num_zerooffsetB);
            this.Controls.Add(this.num_zerooffsetA);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 261);
            this.Name = "Calibration";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.Text = "Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Calibration_FormClosing);
            ((System.ComponentModel.ISupportInitialize)this.num_zerooffsetA).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.num_zerooffsetB).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //------------------------------------------------------------
        //                 TOOLTIPS
        //------------------------------------------------------------
        public void ApplyToolTips()
        {
            // Runs once per category, so a control matched in several categories ends with the
            // tooltip from the last category that returns one.
            foreach (ToolTipHandler.CATEGORY category in Enum.GetValues(typeof(ToolTipHandler.CATEGORY)))
            {
                ApplyTooltips(this, category);
            }
        }

        static string ControlMapName = string.Empty;
        static string ToolTipName = string.Empty;

        /// <summary>
        /// Controls with no Name are skipped because lookups are by name.
        /// </summary>
        private void ApplyTooltips(Control form, ToolTipHandler.CATEGORY category)
        {
            IEnumerable<Control> controls = GetControls(form);

            foreach (Control c in controls) //set tooltips from json
            {
                if (c.Name != string.Empty)
                {
                    // ToolStrip items are not Controls, so they get their tooltip through each
                    // item's ToolTipText instead of the form's ToolTip component.
                    if (c is ToolStrip)
                    {
                        SetToolTip_ToolStrip(c, category);
                    }
                    else
                    {
                        SetToolTip_Controls(c, category);
                    }
                }
            }
        }

        public void SetToolTip_ToolStrip(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            // Exact type checks: strips of other derived types are passed over without setting any
            // tooltip.
            if (ctrl.GetType() == typeof(ToolStrip) || ctrl.GetType() == typeof(MenuStrip) || ctrl.GetType() == typeof(StatusStrip))
            {
                foreach (ToolStripItem toolStripItem in ((ToolStrip)ctrl).Items)
                {
                    string toolTip = GetToolTipName(toolStripItem.Name, category);
                    // An empty lookup result leaves any existing tooltip in place.
                    if (toolTip != string.Empty)
                        toolStripItem.ToolTipText = toolTip;
                }
            }
        }

        /// <summary>
        /// Uses the form's single ToolTip component; a later call for the same control replaces its
        /// earlier text.
        /// </summary>
        public void SetToolTip_Controls(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            string toolTip = GetToolTipName(ctrl.Name, category);

            if (toolTip != string.Empty)
                toolTipCalibration.SetToolTip(ctrl, toolTip);
        }

        /// <summary>
        /// Depth-first: a control's descendants are returned before the control itself. The
        /// enumeration is lazy, so the tree is walked as it is read.
        /// </summary>
        public static IEnumerable<Control> GetControls(Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                foreach (Control grandChild in GetControls(childControl))
                    yield return grandChild;

                yield return childControl;
            }
        }

        /// <summary>
        /// Two-step lookup: the control name maps to a key, and that key gives the tooltip text.
        /// The result goes into static fields shared by all callers, so the method is not
        /// reentrant.
        /// </summary>
        public static string GetToolTipName(string ControlName, ToolTipHandler.CATEGORY category)
        {
            ToolTipName = string.Empty;

            // The second lookup takes this mapped key, not the control name. Callers treat an
            // empty final result as "no tooltip".
            ControlMapName = ToolTipHandler.GetToolTipInfo(ControlName, ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP, category);
            ToolTipName = ToolTipHandler.GetToolTipInfo(ControlMapName, ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP, category);
            return ToolTipName;
        }

    }
}

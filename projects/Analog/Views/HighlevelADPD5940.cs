/*
 * Presents a fixed-size dialog that loads a device configuration (.dcfg) file, loads a default
 * configuration and reads or writes single registers, all through shared singleton objects for
 * UART transfer, command serialization, driver status and configuration support. Each button
 * handler first refuses to act while the transfer object's playback or sensor lists hold
 * "AD5940_APPLICATION", then sets the serializer's ApplicationType before issuing its command.
 * Register reads and writes only go out for addresses that are keys of the configuration support's
 * m_configFile32bit table, so that table must be filled before single-register access works.
 * Results go back to the user through lbl_cfg, tb_RegValue, message boxes or the driver's
 * calibrationStatus line. Closing the window only hides it and resets its fields, so the single
 * static instance is reused for the whole run.
 */
#pragma warning disable 1591
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using MetroFramework;
using MetroFramework.Forms;
using System.Drawing;

namespace Analog.Views
{
    /// <summary>
    /// Windows Forms dialog built on MetroForm; it is used through the static Instance, and its
    /// close handler hides it rather than letting it be disposed.
    /// </summary>
    public class HighlevelADPD5940 : MetroForm
    {
        /// <summary>
        /// Single instance of the form.
        /// </summary>
        private static readonly HighlevelADPD5940 m_instance = new HighlevelADPD5940();

        /// <summary>
        /// Shared transfer object whose sensorList, playList, is_LogfileOpen, Eval_board and
        /// cfg_file are both read and written by the handlers below.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Shared serializer; each handler sets its ApplicationType before calling into the
        /// transfer or configuration code.
        /// </summary>
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;

        /// <summary>
        /// Static instance to driver class. The class is driver access point for all driver operations
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Views handler used by the write handler to refresh the "AD7689 View" after a register
        /// write.
        /// </summary>
        private Analog.Views.ViewsMEFHandler m_views;

        /// <summary>
        /// Configuration support singleton: it parses .dcfg files, pushes them to the device and
        /// holds m_configFile32bit, the table that decides which register addresses are accepted.
        /// </summary>
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;

        /// <summary>
        /// Register table taken from RegisterClass.ADPDRegInstance.
        /// </summary>
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        /// <summary>
        /// Visibility flag exposed through IsWindowOpen; the close handler clears it, and callers
        /// are expected to set it when they show the form.
        /// </summary>
        private bool isWindowOpen = false;
        /// <summary>
        /// Designer component container, released in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Group box around the single-register controls; handlers call Select on it after they
        /// finish so focus leaves the button that was clicked.
        /// </summary>
        private System.Windows.Forms.GroupBox gb_SingleRegControl;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroLabel label7;
        private MetroFramework.Controls.MetroButton btn_ReadRegister;
        private MetroFramework.Controls.MetroButton btn_WriteRegister;
        private MetroFramework.Controls.MetroTextBox tb_RegValue;
        private MetroFramework.Controls.MetroTextBox tb_RegAddress;
        private MetroFramework.Controls.MetroButton btn_load_dcfg;
        /// <summary>
        /// Shows the loaded file name: red after a successful file load, black after a default
        /// load, and "--" or "No File Selected" after a failure or a cancel.
        /// </summary>
        private System.Windows.Forms.Label lbl_cfg;
        private MetroFramework.Controls.MetroButton btn_Defaultdcfg;

        #region Public Constructor
        /// <summary>
        /// Builds the controls; it runs once, when the static m_instance field is initialized.
        /// </summary>
        public HighlevelADPD5940()
        {
            InitializeComponent();
        }
        #endregion Public Constructor

        #region Public Property

        /// <summary>
        /// Returns the single form created by the static initializer.
        /// </summary>
        public static HighlevelADPD5940 Instance
        {
            get { return m_instance; }
        }
        public bool IsWindowOpen { get { return isWindowOpen; } set { isWindowOpen = value; } }

        #endregion Public Property

        #region Form Control Callback Methods

        /// <summary>
        /// Loads a user-chosen .dcfg file into the configuration support and sends it to the device
        /// with UpdateEDA_DCFG, recording the file name in lbl_cfg and in the transfer object's
        /// cfg_file.
        /// </summary>
        private void btn_load_dcfg_Click(object sender, EventArgs e)
        {
            try
            {
                // Refuses to load while the AD5940 application is in the sensor list, that is,
                // while streaming is active.
                if (uarttransferclass.sensorList.Contains("AD5940_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Stop Playback and then try Loading Configuration");
                    gb_SingleRegControl.Select();
                    return;
                }

                if ((uarttransferclass.is_LogfileOpen) && (uarttransferclass.sensorList.Contains("AD5940_APPLICATION")))
                {
                    MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gb_SingleRegControl.Select();
                    return;
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The serializer is set to the ADXL application type for the load commands,
                    // not to AD5940_APPLICATION.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;

                    string fileNameWithoutExt = null;
                    OpenFileDialog fileDialog = new OpenFileDialog();

                    // A default file name pattern is only proposed when Eval_board holds a real
                    // board identifier and not one of these placeholder strings.
                    if ((uarttransferclass.Eval_board != "Unknown Device") && (uarttransferclass.Eval_board != "Unprogrammed EEPROM") && (uarttransferclass.Eval_board != "No EEPROM") && uarttransferclass.Eval_board != "--")
                    {
                        try
                        {
                            // Substring(5) drops the first five characters of the board string;
                            // for an 8-character identifier the pattern begins with its last three
                            // characters, followed by, for example, "_AD5940_*". Strings of five
                            // characters or fewer leave fileNameWithoutExt null, so the dialog
                            // opens with no proposed name.
                            if (uarttransferclass.Eval_board.Length > 5)
                            {
                                if (m_driverclass.m_currentview.ToString() == "ADXL")
                                {
                                    fileNameWithoutExt = uarttransferclass.Eval_board.Substring(5) + "_" + m_driverclass.m_currentview.ToString() + "_*";
                                }
                                else if (m_driverclass.m_currentview.ToString() == "LRP")
                                {
                                    // The LRP view maps to the word "Proximity" in the pattern
                                    // rather than to its own view name.
                                    fileNameWithoutExt = uarttransferclass.Eval_board.Substring(5) + "_Proximity_*";
                                }
                                else if (m_driverclass.m_currentview.ToString() == "ANGLE")
                                {
                                    fileNameWithoutExt = uarttransferclass.Eval_board.Substring(5) + "_" + m_driverclass.m_currentview.ToString() + "_*";
                                }
                                else if (m_driverclass.m_currentview.ToString() == "SMOKE")
                                {
                                    fileNameWithoutExt = uarttransferclass.Eval_board.Substring(5) + "_" + m_driverclass.m_currentview.ToString() + "_*";
                                }
                                else if (m_driverclass.m_currentview.ToString() == "AD5940")
                                {
                                    fileNameWithoutExt = uarttransferclass.Eval_board.Substring(5) + "_" + m_driverclass.m_currentview.ToString() + "_*";
                                }
                                else
                                {
                                    // Any other view produces a pattern with only the board
                                    // suffix, such as "<suffix>_*".
                                    fileNameWithoutExt = uarttransferclass.Eval_board.Substring(5) + "_*";
                                }
                            }
                        }
                        catch (Exception e1)
                        {
                            // A failure while building the pattern is only written to the console;
                            // the dialog still opens with whatever name was built.
                            System.Console.WriteLine(e1.Message);
                        }
                    }
                    else
                    {
                        fileDialog.FileName = "";
                    }
                    fileDialog.FileName = fileNameWithoutExt;
                    fileDialog.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                    fileDialog.FilterIndex = 1;
                    fileDialog.RestoreDirectory = true;
                    fileDialog.DefaultExt = "dcfg";
                    // The initial folder is built by appending ".\\cfg" to the directory that
                    // holds the executable.
                    fileDialog.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + ".\\cfg";

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = fileDialog.FileName;
                        string t32FilePath = Path.GetFileName(filePath);
                        string extFile = Path.GetExtension(filePath);
                        // The extension check ignores case, so "cfg.DCFG" is accepted, while
                        // "*.dcfg*" filter matches such as ".dcfg1" are rejected here.
                        if (extFile.ToLower() != ".dcfg")
                        {
                            MetroMessageBox.Show(this, "Select the proper Configuration File");
                            return;
                        }
                        else
                        {
                            lbl_cfg.Text = t32FilePath;
                            uarttransferclass.cfg_file = t32FilePath;
                        }
                        if (extFile.ToLower() == ".dcfg")
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // If parsing succeeds, the parsed configuration is pushed to the
                            // device; a false result from either step resets the file name to "--"
                            // and stops before the success message.
                            if (m_cfgsupport.LoadDevCfgAD5940(filePath))
                            {
                                bool cmdResponse = m_cfgsupport.UpdateEDA_DCFG();
                                if (cmdResponse == true)
                                {
                                    // Red marks a file that has been parsed and applied; the close
                                    // handler and the default load turn it back to black.
                                    lbl_cfg.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    lbl_cfg.Text = "--";
                                    uarttransferclass.cfg_file = "--";
                                    MetroMessageBox.Show(this, "Error in EDA DCFG update");
                                    gb_SingleRegControl.Select();
                                    return;
                                }
                            }
                            else
                            {
                                ExceptionPrint.PrintError(this.GetType().Name,
                                    MethodBase.GetCurrentMethod().Name,
                                    string.Concat("Unable to Load Device Configuration File"),
                                    true);
                                lbl_cfg.Text = "--";
                                uarttransferclass.cfg_file = "--";
                                Cursor.Current = Cursors.Default;
                                gb_SingleRegControl.Select();
                                return;
                            }
                            Cursor.Current = Cursors.Default;
                        }
                        // This and the success message are reached only after the file has been
                        // parsed and applied.
                        uarttransferclass.Reg_ADPD = true;
                        tb_RegValue.Text = "";
                        // Shows the success text on the driver's status line for the length of
                        // MESSAGE_PAUSE.
                        m_driverclass.calibrationStatus("Dcfg Loaded Successfully", "", m_driverclass.MESSAGE_PAUSE);
                    }
                    else
                    {
                        // Cancelling the dialog replaces any earlier file name with "No File
                        // Selected", even when a configuration was already loaded.
                        this.lbl_cfg.Text = "No File Selected";
                        uarttransferclass.cfg_file = "No File Selected";
                    }
                    gb_SingleRegControl.Select();
                }
            }
            catch (Exception exp)
            {
                // Any exception in this handler is only written to the console and no message is
                // shown.
                System.Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// <para>Writes the ADPD register with the value specified by the user </para>    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_WriteRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes use the ADXL application type, unlike the read handler, which sets
                // AD5940_APPLICATION.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                // This guard checks playList, while the load handler checks sensorList.
                if (uarttransferclass.playList.Contains("AD5940_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Stop playback and then try to write registers");
                    gb_SingleRegControl.Select();
                    return;
                }
                // An empty address keeps focus on the group box; an empty value returns without
                // moving focus.
                if (tb_RegAddress.Text == "")
                {
                    MetroMessageBox.Show(this, "Register address is empty", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gb_SingleRegControl.Select();
                    return;
                }
                else if ((tb_RegValue.Text == ""))
                {
                    MetroMessageBox.Show(this, "Register Value is empty", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Both fields are parsed as hexadecimal; a text that does not fit in 32 bits
                    // throws and ends up only on the console. With MaxLength 8, "FFFFFFFF" is the
                    // largest value that can be typed.
                    UInt32 regvalue = Convert.ToUInt32(tb_RegValue.Text, 16);
                    UInt32 regadd = Convert.ToUInt32(tb_RegAddress.Text, 16);

                    #region write individual reg value
                    // Only addresses present in the loaded configuration table are written; any
                    // other address clears the value field and shows a warning.
                    if (m_cfgsupport.m_configFile32bit.Keys.Contains(regadd))
                    {
                        // The returned success flag is not checked, so a failed write still
                        // reaches the view refresh.
                        bool response = uarttransferclass.WriteRegiserADPD5940(regadd, regvalue);
                        if (m_driverclass.m_currentview.ToString() == "AD7689 View")
                        {
                            m_views.Update("AD7689 View", true);
                        }
                    }
                    #endregion write individual reg value
                    else
                    {
                        MetroMessageBox.Show(this, "Invalid register address", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tb_RegValue.Text = "";
                    }
                    gb_SingleRegControl.Select();
                }
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Reads the ADPD register with the address specified by the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ReadRegister_Click(object sender, EventArgs e)
        {
            // Reads one register at the hexadecimal address in tb_RegAddress and shows its value
            // in tb_RegValue as uppercase hex.
            try
            {
                if (tb_RegAddress.Text == "")
                {
                    MetroMessageBox.Show(this, "Address field is empty. Please enter valid address", "Enter Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gb_SingleRegControl.Select();
                    return;
                }
                else
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD5940_APPLICATION;
                    string textString = "";
                    UInt32 data = 0;
                    // The initial 0x0020 is always overwritten by the parsed text on the next
                    // lines.
                    UInt16 address = 0x0020;
                    textString = tb_RegAddress.Text;
                    // Parsing into 16 bits means an address such as "10000" overflows, and the
                    // catch block reports it as an invalid address.
                    address = Convert.ToUInt16(textString, 16);
                    #region write individual reg value
                    // A read is only sent for addresses that are keys of the loaded configuration
                    // table; before any configuration is loaded every address is rejected.
                    if (m_cfgsupport.m_configFile32bit.Keys.Contains(address))
                    {
                        // The returned flag is not checked, so if the read fails the field shows
                        // whatever is in data, which starts at 0.
                        bool response = uarttransferclass.ReadRegisterADPD5940(address, ref data);
                        // The "X" format has no padding, so a value of 0x000000AB is shown as
                        // "AB".
                        tb_RegValue.Text = data.ToString("X").ToUpper();
                    }
                    #endregion write individual reg value
                    else
                    {
                        MetroMessageBox.Show(this, "Invalid register address", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tb_RegValue.Text = "";
                    }
                    gb_SingleRegControl.Select();
                }
            }
            catch (Exception exp)
            {
                // A parse error or an exception from the read clears the value and shows the same
                // warning as an unknown address.
                tb_RegValue.Text = "";
                System.Console.WriteLine(exp.Message);
                MetroMessageBox.Show(this, "Invalid register address", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                gb_SingleRegControl.Select();
            }
        }

        /// <summary>
        /// Check the register address to accept values in between 0 to F.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_RegAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Hooked to both tb_RegAddress and tb_RegValue, so both fields accept only hex digits.
            char ch = e.KeyChar;

            // Accepts ASCII '0' to '9', 'A' to 'F', 'a' to 'f' and backspace (0x8); any other key
            // is marked handled and never reaches the text box. Paste shortcuts are off on both
            // boxes through ShortcutsEnabled.
            if (!(((ch >= 0x30) && (ch <= 0x39)) ||
                ((ch >= 0x41) && (ch <= 0x46)) ||
                ((ch >= 0x41) && (ch <= 0x46)) ||
                ((ch >= 0x61) && (ch <= 0x66)) ||
                (ch == 0x8)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Method hides the window when user tries to close it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HighlevelADPD5940_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                lbl_cfg.Text = "No File Selected";
                lbl_cfg.ForeColor = System.Drawing.Color.Black;
                tb_RegAddress.Text = "";
                tb_RegValue.Text = "";
                this.IsWindowOpen = false;
                // Cancelling the close keeps the single instance alive so Instance can show it
                // again; the fields are cleared first so the next opening starts blank.
                e.Cancel = true;
                base.Hide();
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Loads the default configuration through the transfer object's LoadEDAConfig instead of
        /// reading a file.
        /// </summary>
        private void btn_Defaultdcfg_Click(object sender, EventArgs e)
        {
            try
            {
                // Refuses while AD5940 playback is active and, in the next check, while the AD5940
                // stream is part of an open log.
                if (uarttransferclass.playList.Contains("AD5940_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Stop Playback and then try Loading Default Configuration");
                    gb_SingleRegControl.Select();
                    return;
                }
                if ((uarttransferclass.is_LogfileOpen) && (uarttransferclass.sensorList.Contains("AD5940_APPLICATION")))
                {
                    MetroMessageBox.Show(this, "Some of the ADPD5940 Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gb_SingleRegControl.Select();
                    return;
                }

                // The load runs only when the AD5940 application is not in the sensor list;
                // otherwise the user is told on the status line to stop playing.
                if (!uarttransferclass.sensorList.Contains("AD5940_APPLICATION"))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;

                    // The file label is cleared before the load and stays empty if LoadEDAConfig
                    // returns false, because that path shows no message.
                    lbl_cfg.Text = "";
                    bool response = uarttransferclass.LoadEDAConfig();
                    if (response == true)
                    {
                        lbl_cfg.ForeColor = System.Drawing.Color.Black;
                        // Waits 50 ms after a successful load before clearing the value field and
                        // reporting success.
                        System.Threading.Thread.Sleep(50);
                        tb_RegValue.Text = "";
                        m_driverclass.calibrationStatus("Default DCFG loaded successfully", "", m_driverclass.MESSAGE_PAUSE);
                    }
                }
                else
                {
                    m_driverclass.calibrationStatus("Stop playing to set default configuration", "", m_driverclass.MESSAGE_PAUSE);
                }
                gb_SingleRegControl.Select();
                // The wait cursor is only reset on this path; an exception leaves resetting it to
                // WinForms.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.Message);
            }
            // Runs after the try block as well, so focus moves to the group box even after an
            // exception.
            gb_SingleRegControl.Select();
        }
        #endregion Form Control Callback Methods

        #region Protected Methods
        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container when called from Dispose(true), then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Method

        #region Windows Form Designer generated code

        /// <summary>
        /// This method generated using Forms.Designer. to maintain and to modify the elements on the form 
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_SingleRegControl = new System.Windows.Forms.GroupBox();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.label7 = new MetroFramework.Controls.MetroLabel();
            this.btn_ReadRegister = new MetroFramework.Controls.MetroButton();
            this.btn_WriteRegister = new MetroFramework.Controls.MetroButton();
            this.tb_RegValue = new MetroFramework.Controls.MetroTextBox();
            this.tb_RegAddress = new MetroFramework.Controls.MetroTextBox();
            this.btn_load_dcfg = new MetroFramework.Controls.MetroButton();
            this.lbl_cfg = new System.Windows.Forms.Label();
            this.btn_Defaultdcfg = new MetroFramework.Controls.MetroButton();
            this.gb_SingleRegControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_SingleRegControl
            // 
            this.gb_SingleRegControl.BackColor = System.Drawing.Color.Transparent;
            this.gb_SingleRegControl.Controls.Add(this.label2);
            this.gb_SingleRegControl.Controls.Add(this.label7);
            this.gb_SingleRegControl.Controls.Add(this.btn_ReadRegister);
            this.gb_SingleRegControl.Controls.Add(this.btn_WriteRegister);
            this.gb_SingleRegControl.Controls.Add(this.tb_RegValue);
            this.gb_SingleRegControl.Controls.Add(this.tb_RegAddress);
            this.gb_SingleRegControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_SingleRegControl.Location = new System.Drawing.Point(19, 138);
            this.gb_SingleRegControl.Name = "gb_SingleRegControl";
            this.gb_SingleRegControl.Size = new System.Drawing.Size(260, 175);
            this.gb_SingleRegControl.TabIndex = 117;
            this.gb_SingleRegControl.TabStop = false;
            this.gb_SingleRegControl.Text = "Single Register Control";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label2.Location = new System.Drawing.Point(23, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 19);
            this.label2.TabIndex = 11;
            this.label2.Text = "Register Value(hex):";
            this.label2.UseCustomBackColor = true;
            this.label2.UseCustomForeColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label7.Location = new System.Drawing.Point(7, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 19);
            this.label7.TabIndex = 10;
            this.label7.Text = "Register Address(hex):";
            this.label7.UseCustomBackColor = true;
            this.label7.UseCustomForeColor = true;
            // 
            // btn_ReadRegister
            // 
            this.btn_ReadRegister.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_ReadRegister.Location = new System.Drawing.Point(159, 113);
            this.btn_ReadRegister.Name = "btn_ReadRegister";
            this.btn_ReadRegister.Size = new System.Drawing.Size(93, 47);
            this.btn_ReadRegister.TabIndex = 9;
            this.btn_ReadRegister.Text = "Read Register";
            this.btn_ReadRegister.UseCustomBackColor = true;
            this.btn_ReadRegister.UseCustomForeColor = true;
            this.btn_ReadRegister.UseSelectable = true;
            this.btn_ReadRegister.Click += new System.EventHandler(this.btn_ReadRegister_Click);
            // 
            // btn_WriteRegister
            // 
            this.btn_WriteRegister.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_WriteRegister.Location = new System.Drawing.Point(8, 113);
            this.btn_WriteRegister.Name = "btn_WriteRegister";
            this.btn_WriteRegister.Size = new System.Drawing.Size(102, 47);
            this.btn_WriteRegister.TabIndex = 8;
            this.btn_WriteRegister.Text = "Write Register";
            this.btn_WriteRegister.UseCustomBackColor = true;
            this.btn_WriteRegister.UseCustomForeColor = true;
            this.btn_WriteRegister.UseSelectable = true;
            this.btn_WriteRegister.Visible = false;
            this.btn_WriteRegister.Click += new System.EventHandler(this.btn_WriteRegister_Click);
            // 
            // tb_RegValue
            // 
            // 
            // 
            // 
            this.tb_RegValue.CustomButton.Image = null;
            this.tb_RegValue.CustomButton.Location = new System.Drawing.Point(54, 1);
            this.tb_RegValue.CustomButton.Name = "";
            this.tb_RegValue.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_RegValue.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_RegValue.CustomButton.TabIndex = 1;
            this.tb_RegValue.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_RegValue.CustomButton.UseSelectable = true;
            this.tb_RegValue.CustomButton.Visible = false;
            this.tb_RegValue.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_RegValue.Lines = new string[0];
            this.tb_RegValue.Location = new System.Drawing.Point(174, 72);
            this.tb_RegValue.MaxLength = 8;
            this.tb_RegValue.Name = "tb_RegValue";
            this.tb_RegValue.PasswordChar = '\0';
            this.tb_RegValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_RegValue.SelectedText = "";
            this.tb_RegValue.SelectionLength = 0;
            this.tb_RegValue.SelectionStart = 0;
            this.tb_RegValue.ShortcutsEnabled = false;
            this.tb_RegValue.Size = new System.Drawing.Size(80, 23);
            this.tb_RegValue.TabIndex = 7;
            this.tb_RegValue.UseSelectable = true;
            this.tb_RegValue.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_RegValue.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_RegValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_RegAddress_KeyPress);
            // 
            // tb_RegAddress
            // 
            // 
            // 
            // 
            this.tb_RegAddress.CustomButton.Image = null;
            this.tb_RegAddress.CustomButton.Location = new System.Drawing.Point(54, 1);
            this.tb_RegAddress.CustomButton.Name = "";
            this.tb_RegAddress.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_RegAddress.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_RegAddress.CustomButton.TabIndex = 1;
            this.tb_RegAddress.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_RegAddress.CustomButton.UseSelectable = true;
            this.tb_RegAddress.CustomButton.Visible = false;
            this.tb_RegAddress.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_RegAddress.Lines = new string[0];
            this.tb_RegAddress.Location = new System.Drawing.Point(174, 35);
            this.tb_RegAddress.MaxLength = 8;
            this.tb_RegAddress.Name = "tb_RegAddress";
            this.tb_RegAddress.PasswordChar = '\0';
            this.tb_RegAddress.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_RegAddress.SelectedText = "";
            this.tb_RegAddress.SelectionLength = 0;
            this.tb_RegAddress.SelectionStart = 0;
            this.tb_RegAddress.ShortcutsEnabled = false;
            this.tb_RegAddress.Size = new System.Drawing.Size(80, 23);
            this.tb_RegAddress.TabIndex = 6;
            this.tb_RegAddress.UseSelectable = true;
            this.tb_RegAddress.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_RegAddress.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_RegAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_RegAddress_KeyPress);
            // 
            // btn_load_dcfg
            // 
            this.btn_load_dcfg.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_load_dcfg.Location = new System.Drawing.Point(178, 77);
            this.btn_load_dcfg.Name = "btn_load_dcfg";
            this.btn_load_dcfg.Size = new System.Drawing.Size(98, 32);
            this.btn_load_dcfg.TabIndex = 145;
            this.btn_load_dcfg.Text = "Load DCFG";
            this.btn_load_dcfg.UseCustomBackColor = true;
            this.btn_load_dcfg.UseCustomForeColor = true;
            this.btn_load_dcfg.UseSelectable = true;
            this.btn_load_dcfg.Click += new System.EventHandler(this.btn_load_dcfg_Click);
            // 
            // lbl_cfg
            // 
            this.lbl_cfg.AutoSize = true;
            this.lbl_cfg.Location = new System.Drawing.Point(176, 115);
            this.lbl_cfg.Name = "lbl_cfg";
            this.lbl_cfg.Size = new System.Drawing.Size(85, 13);
            this.lbl_cfg.TabIndex = 146;
            this.lbl_cfg.Text = "No File Selected";
            // 
            // btn_Defaultdcfg
            // 
            this.btn_Defaultdcfg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Defaultdcfg.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_Defaultdcfg.Location = new System.Drawing.Point(19, 77);
            this.btn_Defaultdcfg.Name = "btn_Defaultdcfg";
            this.btn_Defaultdcfg.Size = new System.Drawing.Size(98, 32);
            this.btn_Defaultdcfg.TabIndex = 148;
            this.btn_Defaultdcfg.Text = "Default DCFG";
            this.btn_Defaultdcfg.UseCustomBackColor = true;
            this.btn_Defaultdcfg.UseCustomForeColor = true;
            this.btn_Defaultdcfg.UseSelectable = true;
            this.btn_Defaultdcfg.Click += new System.EventHandler(this.btn_Defaultdcfg_Click);
            // 
            // HighlevelADPD5940
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(297, 330);
            this.Controls.Add(this.btn_Defaultdcfg);
            this.Controls.Add(this.lbl_cfg);
            this.Controls.Add(this.btn_load_dcfg);
            this.Controls.Add(this.gb_SingleRegControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HighlevelADPD5940";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "AD5940 Config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HighlevelADPD5940_FormClosing);
            this.gb_SingleRegControl.ResumeLayout(false);
            this.gb_SingleRegControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}

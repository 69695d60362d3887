/*
 * Keeps eight coefficient values as text and lets the user edit them in one reusable dialog. When
 * the type initializes, the static instance fills b0..b7 either with built-in defaults or with
 * empty text, depending on an application setting. On the first Show, Load copies those values
 * into the text boxes. KeyPress limits typing to digits, one dot and one dash, and Validated or
 * Apply turn blank boxes into "0". Apply copies the box text back into the public b0..b7 fields
 * and sets the Apply button's text black, while any text change sets it red, so the colour shows
 * whether the boxes and fields still agree. A user close only hides the form, clears the open flag
 * on the shared UART object and saves the settings object.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Point = System.Drawing.Point;

namespace Analog.Views
{
    /// <summary>
    /// Single shared dialog for the eight b coefficients. It is reached through Instance and is
    /// hidden rather than closed, so one object serves every opening.
    /// </summary>
    public class BCM_Config : MetroFramework.Forms.MetroForm
    {
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private MetroFramework.Controls.MetroLabel metroLabel7;
        private MetroFramework.Controls.MetroLabel metroLabel8;
        private MetroFramework.Controls.MetroCheckBox cb_edit_config;
        private MetroFramework.Controls.MetroTextBox tb_b0;
        private MetroFramework.Controls.MetroTextBox tb_b1;
        private MetroFramework.Controls.MetroTextBox tb_b2;
        private MetroFramework.Controls.MetroTextBox tb_b3;
        private MetroFramework.Controls.MetroTextBox tb_b4;
        private MetroFramework.Controls.MetroTextBox tb_b5;
        private MetroFramework.Controls.MetroTextBox tb_b6;
        private MetroFramework.Controls.MetroTextBox tb_b7;
        private System.Windows.Forms.Button btn_config;
        private MetroFramework.Controls.MetroButton btn_apply;

        /// <summary>
        /// Shared singleton, used here only to clear is_bcm_config_opened when the dialog closes.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Last applied coefficient text for b0..b7. After Apply these are never empty, since blank
        /// boxes become "0" first.
        /// </summary>
        public string b0 = "";
        public string b1 = "";
        public string b2 = "";
        public string b3 = "";
        public string b4 = "";
        public string b5 = "";
        public string b6 = "";
        public string b7 = "";
        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so it stays null for the life
        /// of the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created once at type initialization, so the constructor and its AppSettings read run
        /// only once per process.
        /// </summary>
        private static readonly BCM_Config m_instance = new BCM_Config();

        /// <summary>
        /// Being public, it can also build instances apart from Instance, and each one reads
        /// AppSettings again.
        /// </summary>
        public BCM_Config()
        {
            // The boxes stay empty here; the b values set below reach them only when Load runs on
            // the first Show.
            InitializeComponent();
            // A missing key reads as null, so it also falls into the built-in defaults branch.
            // Only this exact setting value starts all eight coefficients empty.
            if (System.Configuration.ConfigurationManager.AppSettings["BCM_COEFFICIENT"] != "9e85a1f3-06b3-423e-9b85-3fca2c533b78")
            {
                // Kept as text exactly as written; nothing in this class parses them as numbers.
                b0 = "0.377285";
                b1 = "-0.1124";
                b2 = "0.51977";
                b3 = "-0.04686";
                b4 = "0.000319";
                b5 = "-0.02164";
                b6 = "-0.0001";
                b7 = "-42.9923";
            }
            else
            {
                // Empty values show as blank boxes on first display and become "0" only through
                // Validated, Apply or the reset button.
                b0 = "";
                b1 = "";
                b2 = "";
                b3 = "";
                b4 = "";
                b5 = "";
                b6 = "";
                b7 = "";
            }
        }

        /// <summary>
        /// Returns the same object on every call; the runtime runs the static field initializer
        /// once, so no lock is needed here.
        /// </summary>
        public static BCM_Config Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Load fires only on the first Show. A hidden form shown again keeps whatever the boxes
        /// held, not b0..b7. Setting Text here raises TextChanged, so non-empty values turn Apply
        /// red on first display.
        /// </summary>
        private void BCM_Config_Load(object sender, EventArgs e)
        {
            tb_b0.Text = b0;
            tb_b1.Text = b1;
            tb_b2.Text = b2;
            tb_b3.Text = b3;
            tb_b4.Text = b4;
            tb_b5.Text = b5;
            tb_b6.Text = b6;
            tb_b7.Text = b7;
        }

        /// <summary>
        /// Only typed keys pass through here. The boxes have shortcuts disabled and MaxLength 10 in
        /// the designer setup. 46 is '.', 45 is '-', and 8 is Backspace, which stays allowed so
        /// entries can be corrected.
        /// </summary>
        private void tb_b0_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Example: with "-1.5" in the box, typing '.' sets Handled here and the key is
            // dropped; typing '7' leaves all three tests false, so the digit goes in.
            e.Handled = (e.KeyChar == (char)46) && (tb_b0.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            // The check looks at the whole current text, not the caret position, so one '-' is
            // accepted anywhere in the entry.
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b0.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            // && binds tighter than ||, so this reads as digit range, or '.', or '-', or
            // Backspace; letters, spaces and all other characters are dropped.
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8 ))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)

        }

        /// <summary>
        /// Same three-step filter as tb_b0_KeyPress, reading tb_b1's text; each box is checked only
        /// against its own content, so a dot in b0 does not block one in b1.
        /// </summary>
        private void tb_b1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b1.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b1.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)
        }

        private void tb_b2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b2.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b2.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)

        }

        private void tb_b3_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b3.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b3.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)
        }

        private void tb_b4_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b4.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b4.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)
        }

        private void tb_b5_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b5.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b5.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)
        }

        private void tb_b6_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b6.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b6.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)
        }

        /// <summary>
        /// Last of eight identical filters; any change to the allowed characters has to be repeated
        /// in every copy.
        /// </summary>
        private void tb_b7_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == (char)46) && (tb_b7.Text.Contains(".") == true);        // restrict dot (.) to single occurances
            e.Handled = e.Handled || (e.KeyChar == (char)45) && (tb_b7.Text.Contains("-") == true);        // restrict dash (-) to single occurances
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)46 || e.KeyChar == (char)45 || e.KeyChar == (char)8))
                e.Handled = true;                                       // allow only numbers, dot (.) and dash (-)
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the single shared instance alive for reuse.
        /// Letting the close go through would dispose the form behind Instance. The settings are
        /// saved on every close, whether or not Apply was pressed.
        /// </summary>
        private void BCM_Config_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared on every closing attempt, including the ones cancelled below that only hide
            // the form.
            uarttransferclass.is_bcm_config_opened = false;
            // Runs before the close reason is checked, so it also happens when the application or
            // Windows ends the form.
            global::Analog.Views.BCM.Properties.Config.Default.Save();
            // Other reasons, such as application exit or Windows shutdown, are not cancelled, so
            // the form really closes.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// The checkbox starts checked and hidden in the designer setup, so the boxes start
        /// editable unless this is toggled from code.
        /// </summary>
        private void cb_edit_config_CheckedChanged(object sender, EventArgs e)
        {
            // ReadOnly only stops typing; Load, Validated, the reset button and Apply still set
            // the Text of read-only boxes.
            if(cb_edit_config.Checked == true)
            {
                tb_b0.ReadOnly=false;
                tb_b1.ReadOnly=false;
                tb_b2.ReadOnly=false;
                tb_b3.ReadOnly=false;
                tb_b4.ReadOnly=false;
                tb_b5.ReadOnly=false;
                tb_b6.ReadOnly=false;
                tb_b7.ReadOnly=false;
            }
            else
            {
                // This branch is the only place in the class that makes the boxes read-only.
                tb_b0.ReadOnly=true;
                tb_b1.ReadOnly=true;
                tb_b2.ReadOnly=true;
                tb_b3.ReadOnly=true;
                tb_b4.ReadOnly=true;
                tb_b5.ReadOnly=true;
                tb_b6.ReadOnly=true;
                tb_b7.ReadOnly=true;
            }
        }

        /// <summary>
        /// Runs when focus leaves the box. An empty entry is replaced by "0", and that replacement
        /// raises TextChanged again.
        /// </summary>
        private void tb_b0_Validated(object sender, EventArgs e)
        {
            if(tb_b0.Text == "")
            {
                tb_b0.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b1_Validated(object sender, EventArgs e)
        {
            if (tb_b1.Text == "")
            {
                tb_b1.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b2_Validated(object sender, EventArgs e)
        {
            if (tb_b2.Text == "")
            {
                tb_b2.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b3_Validated(object sender, EventArgs e)
        {
            if (tb_b3.Text == "")
            {
                tb_b3.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b4_Validated(object sender, EventArgs e)
        {
            if (tb_b4.Text == "")
            {
                tb_b4.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b5_Validated(object sender, EventArgs e)
        {
            if (tb_b5.Text == "")
            {
                tb_b5.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b6_Validated(object sender, EventArgs e)
        {
            if (tb_b6.Text == "")
            {
                tb_b6.Text = "0";
            }
            else
            {
            }
        }

        private void tb_b7_Validated(object sender, EventArgs e)
        {
            if (tb_b7.Text == "")
            {
                tb_b7.Text = "0";
            }
            else
            {
            }
        }

        /// <summary>
        /// Enter (WM_KEYDOWN 0x100) moves focus like Tab. Leaving a box runs its Validated handler,
        /// so an empty entry becomes "0". The message still goes on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            // WParam holds the virtual key code, and Keys.Enter is 13. Matching only the key-down
            // message means one Enter press moves focus forward once.
            if (m.Msg == 0x100 && (int)m.WParam == (int)Keys.Enter) // WM_KEYDOWN
                ProcessTabKey(true);

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Clearing each box and then running its Validated handler leaves every box at "0". The
        /// b0..b7 values stay unchanged until Apply copies the boxes.
        /// </summary>
        private void btn_config_Click(object sender, EventArgs e)
        {
            // Cursor.Current holds only while this handler keeps the UI thread busy, and it is set
            // back to Default at the end.
            Cursor.Current = Cursors.WaitCursor; 
            // Each cleared box raises TextChanged, so Apply turns red even though b0..b7 are
            // untouched.
            tb_b0.Text="";
            tb_b1.Text="";
            tb_b2.Text="";
            tb_b3.Text="";
            tb_b4.Text="";
            tb_b5.Text="";
            tb_b6.Text="";
            tb_b7.Text="";
            // The Validated handlers read neither sender nor e, so null is accepted. Called
            // directly, they turn each empty box into "0" without any focus change.
            tb_b0_Validated(null, null);
            tb_b1_Validated(null, null);
            tb_b2_Validated(null, null);
            tb_b3_Validated(null, null);
            tb_b4_Validated(null, null);
            tb_b5_Validated(null, null);
            tb_b6_Validated(null, null);
            tb_b7_Validated(null, null);
            // Blocks the UI thread for 100 ms so the wait cursor stays visible; no other input is
            // handled meanwhile.
            Thread.Sleep(100);
            Cursor.Current = Cursors.Default; 
        }

        private void btn_apply_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Empty boxes are replaced by "0" before copying, so every stored value is non-empty. Text
        /// is copied as typed; only emptiness is checked, not whether it parses as a number.
        /// </summary>
        private void btn_apply_Click_1(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Example: boxes holding "1.5" and "" for b0 and b1 end as "1.5" and "0", and then b0
            // = "1.5", b1 = "0". The b1 replacement raises TextChanged, which sets Apply red for a
            // moment.
            if (tb_b0.Text == "")
            {
                tb_b0.Text = "0";
            }
            if (tb_b1.Text == "")
            {
                tb_b1.Text = "0";
            }
            if (tb_b2.Text == "")
            {
                tb_b2.Text = "0";
            }
            if (tb_b3.Text == "")
            {
                tb_b3.Text = "0";
            }
            if (tb_b4.Text == "")
            {
                tb_b4.Text = "0";
            }
            if (tb_b5.Text == "")
            {
                tb_b5.Text = "0";
            }
            if (tb_b6.Text == "")
            {
                tb_b6.Text = "0";
            }
            if (tb_b7.Text == "")
            {
                tb_b7.Text = "0";
            }

            // The copy runs after the empty-to-"0" pass, so the stored values match what the boxes
            // now show.
            b0 =  tb_b0.Text;
            b1 = tb_b1.Text;
            b2 = tb_b2.Text;
            b3 = tb_b3.Text;
            b4 = tb_b4.Text;
            b5 = tb_b5.Text;
            b6 = tb_b6.Text;
            b7 = tb_b7.Text;
            // Same 100 ms UI-thread pause as the reset button. The black colour below has to come
            // after the empty-to-"0" pass, because those Text assignments raise TextChanged and
            // would leave the button red.
            Thread.Sleep(100);
            // Black marks the boxes and b0..b7 as matching. Any later TextChanged turns the button
            // red again.
            btn_apply.ForeColor = System.Drawing.Color.Black;
            btn_config.Select();
            Cursor.Current = Cursors.Default; 
        }

        private void tb_b0_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Fires for programmatic changes too (Load, Validated, the reset button), not only for
        /// typing. Only Apply sets the colour back.
        /// </summary>
        private void tb_b0_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        /// <summary>
        /// Each of the eight boxes has its own copy of this one-line handler; all of them set the
        /// same colour on btn_apply.
        /// </summary>
        private void tb_b1_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        private void tb_b2_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        private void tb_b3_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        private void tb_b4_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        private void tb_b5_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        private void tb_b6_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        private void tb_b7_TextChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red; 
        }

        protected override void Dispose(bool disposing)
        {
            // With components always null in this class, only the base MetroForm disposal does any
            // work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires every box to its own TextChanged, KeyPress and Validated handlers; only tb_b0 also
        /// has a Click handler. Box tab indexes run from 96 to 110 in steps of 2, so Tab or Enter
        /// moves b0 to b3 down the left column, then b4 to b7 down the right, then to Apply. The
        /// hidden checkbox and reset button are skipped. Apply has UseCustomForeColor set, which
        /// lets its red and black ForeColor show.
        /// </summary>
        private void InitializeComponent()
        {
            tb_b0 = new MetroFramework.Controls.MetroTextBox();
            metroLabel1 = new MetroFramework.Controls.MetroLabel();
            tb_b1 = new MetroFramework.Controls.MetroTextBox();
            metroLabel2 = new MetroFramework.Controls.MetroLabel();
            tb_b2 = new MetroFramework.Controls.MetroTextBox();
            metroLabel3 = new MetroFramework.Controls.MetroLabel();
            tb_b3 = new MetroFramework.Controls.MetroTextBox();
            metroLabel4 = new MetroFramework.Controls.MetroLabel();
            tb_b4 = new MetroFramework.Controls.MetroTextBox();
            metroLabel5 = new MetroFramework.Controls.MetroLabel();
            tb_b5 = new MetroFramework.Controls.MetroTextBox();
            metroLabel6 = new MetroFramework.Controls.MetroLabel();
            tb_b6 = new MetroFramework.Controls.MetroTextBox();
            metroLabel7 = new MetroFramework.Controls.MetroLabel();
            tb_b7 = new MetroFramework.Controls.MetroTextBox();
            metroLabel8 = new MetroFramework.Controls.MetroLabel();
            cb_edit_config = new MetroFramework.Controls.MetroCheckBox();
            btn_config = new System.Windows.Forms.Button();
            btn_apply = new MetroFramework.Controls.MetroButton();
            SuspendLayout();
            // 
            // tb_b0
            // 
            tb_b0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b0.CustomButton.Image = null;
            tb_b0.CustomButton.Location = new System.Drawing.Point(52, 1);
            tb_b0.CustomButton.Name = "";
            tb_b0.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b0.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b0.CustomButton.TabIndex = 1;
            tb_b0.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b0.CustomButton.UseSelectable = true;
            tb_b0.CustomButton.Visible = false;
            tb_b0.Lines = new string[0];
            tb_b0.Location = new System.Drawing.Point(121, 96);
            tb_b0.MaxLength = 10;
            tb_b0.Name = "tb_b0";
            tb_b0.PasswordChar = '\0';
            tb_b0.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b0.SelectedText = "";
            tb_b0.SelectionLength = 0;
            tb_b0.SelectionStart = 0;
            tb_b0.ShortcutsEnabled = false;
            tb_b0.Size = new System.Drawing.Size(74, 23);
            tb_b0.TabIndex = 96;
            tb_b0.UseSelectable = true;
            tb_b0.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b0.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b0.TextChanged += new System.EventHandler(tb_b0_TextChanged);
            tb_b0.Click += new System.EventHandler(tb_b0_Click);
            tb_b0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b0_KeyPress);
            tb_b0.Validated += new System.EventHandler(tb_b0_Validated);
            // 
            // metroLabel1
            // 
            metroLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel1.AutoSize = true;
            metroLabel1.Location = new System.Drawing.Point(22, 97);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new System.Drawing.Size(95, 19);
            metroLabel1.TabIndex = 95;
            metroLabel1.Text = "Co-efficient 0 :";
            // 
            // tb_b1
            // 
            tb_b1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b1.CustomButton.Image = null;
            tb_b1.CustomButton.Location = new System.Drawing.Point(52, 1);
            tb_b1.CustomButton.Name = "";
            tb_b1.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b1.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b1.CustomButton.TabIndex = 1;
            tb_b1.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b1.CustomButton.UseSelectable = true;
            tb_b1.CustomButton.Visible = false;
            tb_b1.Lines = new string[0];
            tb_b1.Location = new System.Drawing.Point(121, 134);
            tb_b1.MaxLength = 10;
            tb_b1.Name = "tb_b1";
            tb_b1.PasswordChar = '\0';
            tb_b1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b1.SelectedText = "";
            tb_b1.SelectionLength = 0;
            tb_b1.SelectionStart = 0;
            tb_b1.ShortcutsEnabled = false;
            tb_b1.Size = new System.Drawing.Size(74, 23);
            tb_b1.TabIndex = 98;
            tb_b1.UseSelectable = true;
            tb_b1.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b1.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b1.TextChanged += new System.EventHandler(tb_b1_TextChanged);
            tb_b1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b1_KeyPress);
            tb_b1.Validated += new System.EventHandler(tb_b1_Validated);
            // 
            // metroLabel2
            // 
            metroLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel2.AutoSize = true;
            metroLabel2.Location = new System.Drawing.Point(22, 135);
            metroLabel2.Name = "metroLabel2";
            metroLabel2.Size = new System.Drawing.Size(93, 19);
            metroLabel2.TabIndex = 97;
            metroLabel2.Text = "Co-efficient 1 :";
            // 
            // tb_b2
            // 
            tb_b2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b2.CustomButton.Image = null;
            tb_b2.CustomButton.Location = new System.Drawing.Point(52, 1);
            tb_b2.CustomButton.Name = "";
            tb_b2.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b2.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b2.CustomButton.TabIndex = 1;
            tb_b2.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b2.CustomButton.UseSelectable = true;
            tb_b2.CustomButton.Visible = false;
            tb_b2.Lines = new string[0];
            tb_b2.Location = new System.Drawing.Point(121, 170);
            tb_b2.MaxLength = 10;
            tb_b2.Name = "tb_b2";
            tb_b2.PasswordChar = '\0';
            tb_b2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b2.SelectedText = "";
            tb_b2.SelectionLength = 0;
            tb_b2.SelectionStart = 0;
            tb_b2.ShortcutsEnabled = false;
            tb_b2.Size = new System.Drawing.Size(74, 23);
            tb_b2.TabIndex = 100;
            tb_b2.UseSelectable = true;
            tb_b2.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b2.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b2.TextChanged += new System.EventHandler(tb_b2_TextChanged);
            tb_b2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b2_KeyPress);
            tb_b2.Validated += new System.EventHandler(tb_b2_Validated);
            // 
            // metroLabel3
            // 
            metroLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel3.AutoSize = true;
            metroLabel3.Location = new System.Drawing.Point(22, 171);
            metroLabel3.Name = "metroLabel3";
            metroLabel3.Size = new System.Drawing.Size(95, 19);
            metroLabel3.TabIndex = 99;
            metroLabel3.Text = "Co-efficient 2 :";
            // 
            // tb_b3
            // 
            tb_b3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b3.CustomButton.Image = null;
            tb_b3.CustomButton.Location = new System.Drawing.Point(52, 1);
            tb_b3.CustomButton.Name = "";
            tb_b3.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b3.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b3.CustomButton.TabIndex = 1;
            tb_b3.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b3.CustomButton.UseSelectable = true;
            tb_b3.CustomButton.Visible = false;
            tb_b3.Lines = new string[0];
            tb_b3.Location = new System.Drawing.Point(121, 208);
            tb_b3.MaxLength = 10;
            tb_b3.Name = "tb_b3";
            tb_b3.PasswordChar = '\0';
            tb_b3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b3.SelectedText = "";
            tb_b3.SelectionLength = 0;
            tb_b3.SelectionStart = 0;
            tb_b3.ShortcutsEnabled = false;
            tb_b3.Size = new System.Drawing.Size(74, 23);
            tb_b3.TabIndex = 102;
            tb_b3.UseSelectable = true;
            tb_b3.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b3.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b3.TextChanged += new System.EventHandler(tb_b3_TextChanged);
            tb_b3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b3_KeyPress);
            tb_b3.Validated += new System.EventHandler(tb_b3_Validated);
            // 
            // metroLabel4
            // 
            metroLabel4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel4.AutoSize = true;
            metroLabel4.Location = new System.Drawing.Point(22, 209);
            metroLabel4.Name = "metroLabel4";
            metroLabel4.Size = new System.Drawing.Size(95, 19);
            metroLabel4.TabIndex = 101;
            metroLabel4.Text = "Co-efficient 3 :";
            // 
            // tb_b4
            // 
            tb_b4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b4.CustomButton.Image = null;
            tb_b4.CustomButton.Location = new System.Drawing.Point(55, 1);
            tb_b4.CustomButton.Name = "";
            tb_b4.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b4.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b4.CustomButton.TabIndex = 1;
            tb_b4.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b4.CustomButton.UseSelectable = true;
            tb_b4.CustomButton.Visible = false;
            tb_b4.Lines = new string[0];
            tb_b4.Location = new System.Drawing.Point(326, 98);
            tb_b4.MaxLength = 10;
            tb_b4.Name = "tb_b4";
            tb_b4.PasswordChar = '\0';
            tb_b4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b4.SelectedText = "";
            tb_b4.SelectionLength = 0;
            tb_b4.SelectionStart = 0;
            tb_b4.ShortcutsEnabled = false;
            tb_b4.Size = new System.Drawing.Size(77, 23);
            tb_b4.TabIndex = 104;
            tb_b4.UseSelectable = true;
            tb_b4.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b4.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b4.TextChanged += new System.EventHandler(tb_b4_TextChanged);
            tb_b4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b4_KeyPress);
            tb_b4.Validated += new System.EventHandler(tb_b4_Validated);
            // 
            // metroLabel5
            // 
            metroLabel5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel5.AutoSize = true;
            metroLabel5.Location = new System.Drawing.Point(223, 99);
            metroLabel5.Name = "metroLabel5";
            metroLabel5.Size = new System.Drawing.Size(95, 19);
            metroLabel5.TabIndex = 103;
            metroLabel5.Text = "Co-efficient 4 :";
            // 
            // tb_b5
            // 
            tb_b5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b5.CustomButton.Image = null;
            tb_b5.CustomButton.Location = new System.Drawing.Point(55, 1);
            tb_b5.CustomButton.Name = "";
            tb_b5.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b5.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b5.CustomButton.TabIndex = 1;
            tb_b5.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b5.CustomButton.UseSelectable = true;
            tb_b5.CustomButton.Visible = false;
            tb_b5.Lines = new string[0];
            tb_b5.Location = new System.Drawing.Point(326, 134);
            tb_b5.MaxLength = 10;
            tb_b5.Name = "tb_b5";
            tb_b5.PasswordChar = '\0';
            tb_b5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b5.SelectedText = "";
            tb_b5.SelectionLength = 0;
            tb_b5.SelectionStart = 0;
            tb_b5.ShortcutsEnabled = false;
            tb_b5.Size = new System.Drawing.Size(77, 23);
            tb_b5.TabIndex = 106;
            tb_b5.UseSelectable = true;
            tb_b5.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b5.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b5.TextChanged += new System.EventHandler(tb_b5_TextChanged);
            tb_b5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b5_KeyPress);
            tb_b5.Validated += new System.EventHandler(tb_b5_Validated);
            // 
            // metroLabel6
            // 
            metroLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel6.AutoSize = true;
            metroLabel6.Location = new System.Drawing.Point(223, 135);
            metroLabel6.Name = "metroLabel6";
            metroLabel6.Size = new System.Drawing.Size(95, 19);
            metroLabel6.TabIndex = 105;
            metroLabel6.Text = "Co-efficient 5 :";
            // 
            // tb_b6
            // 
            tb_b6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b6.CustomButton.Image = null;
            tb_b6.CustomButton.Location = new System.Drawing.Point(55, 1);
            tb_b6.CustomButton.Name = "";
            tb_b6.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b6.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b6.CustomButton.TabIndex = 1;
            tb_b6.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b6.CustomButton.UseSelectable = true;
            tb_b6.CustomButton.Visible = false;
            tb_b6.Lines = new string[0];
            tb_b6.Location = new System.Drawing.Point(326, 171);
            tb_b6.MaxLength = 10;
            tb_b6.Name = "tb_b6";
            tb_b6.PasswordChar = '\0';
            tb_b6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b6.SelectedText = "";
            tb_b6.SelectionLength = 0;
            tb_b6.SelectionStart = 0;
            tb_b6.ShortcutsEnabled = false;
            tb_b6.Size = new System.Drawing.Size(77, 23);
            tb_b6.TabIndex = 108;
            tb_b6.UseSelectable = true;
            tb_b6.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b6.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b6.TextChanged += new System.EventHandler(tb_b6_TextChanged);
            tb_b6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b6_KeyPress);
            tb_b6.Validated += new System.EventHandler(tb_b6_Validated);
            // 
            // metroLabel7
            // 
            metroLabel7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel7.AutoSize = true;
            metroLabel7.Location = new System.Drawing.Point(223, 172);
            metroLabel7.Name = "metroLabel7";
            metroLabel7.Size = new System.Drawing.Size(95, 19);
            metroLabel7.TabIndex = 107;
            metroLabel7.Text = "Co-efficient 6 :";
            // 
            // tb_b7
            // 
            tb_b7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tb_b7.CustomButton.Image = null;
            tb_b7.CustomButton.Location = new System.Drawing.Point(55, 1);
            tb_b7.CustomButton.Name = "";
            tb_b7.CustomButton.Size = new System.Drawing.Size(21, 21);
            tb_b7.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            tb_b7.CustomButton.TabIndex = 1;
            tb_b7.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            tb_b7.CustomButton.UseSelectable = true;
            tb_b7.CustomButton.Visible = false;
            tb_b7.Lines = new string[0];
            tb_b7.Location = new System.Drawing.Point(326, 210);
            tb_b7.MaxLength = 10;
            tb_b7.Name = "tb_b7";
            tb_b7.PasswordChar = '\0';
            tb_b7.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_b7.SelectedText = "";
            tb_b7.SelectionLength = 0;
            tb_b7.SelectionStart = 0;
            tb_b7.ShortcutsEnabled = false;
            tb_b7.Size = new System.Drawing.Size(77, 23);
            tb_b7.TabIndex = 110;
            tb_b7.UseSelectable = true;
            tb_b7.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            tb_b7.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            tb_b7.TextChanged += new System.EventHandler(tb_b7_TextChanged);
            tb_b7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_b7_KeyPress);
            tb_b7.Validated += new System.EventHandler(tb_b7_Validated);
            // 
            // metroLabel8
            // 
            metroLabel8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            metroLabel8.AutoSize = true;
            metroLabel8.Location = new System.Drawing.Point(223, 211);
            metroLabel8.Name = "metroLabel8";
            metroLabel8.Size = new System.Drawing.Size(95, 19);
            metroLabel8.TabIndex = 109;
            metroLabel8.Text = "Co-efficient 7 :";
            // 
            // cb_edit_config
            // 
            cb_edit_config.AutoSize = true;
            cb_edit_config.Checked = true;
            cb_edit_config.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_edit_config.Location = new System.Drawing.Point(322, 63);
            cb_edit_config.Name = "cb_edit_config";
            cb_edit_config.Size = new System.Drawing.Size(80, 15);
            cb_edit_config.TabIndex = 111;
            cb_edit_config.Text = "Edit config";
            cb_edit_config.UseSelectable = true;
            cb_edit_config.Visible = false;
            cb_edit_config.CheckedChanged += new System.EventHandler(cb_edit_config_CheckedChanged);
            // 
            // btn_config
            // 
            btn_config.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btn_config.Location = new System.Drawing.Point(132, 237);
            btn_config.Name = "btn_config";
            btn_config.Size = new System.Drawing.Size(85, 37);
            btn_config.TabIndex = 112;
            btn_config.Text = "Default Config";
            btn_config.UseVisualStyleBackColor = true;
            btn_config.Visible = false;
            btn_config.Click += new System.EventHandler(btn_config_Click);
            // 
            // btn_apply
            // 
            btn_apply.Location = new System.Drawing.Point(318, 248);
            btn_apply.Name = "btn_apply";
            btn_apply.Size = new System.Drawing.Size(83, 35);
            btn_apply.TabIndex = 114;
            btn_apply.Text = "Apply";
            btn_apply.UseCustomBackColor = true;
            btn_apply.UseCustomForeColor = true;
            btn_apply.UseSelectable = true;
            btn_apply.Click += new System.EventHandler(btn_apply_Click_1);
            // 
            // BCM_Config
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            ClientSize = new System.Drawing.Size(428, 289);
            Controls.Add(btn_apply);
            Controls.Add(btn_config);
            Controls.Add(cb_edit_config);
            Controls.Add(tb_b7);
            Controls.Add(metroLabel8);
            Controls.Add(tb_b6);
            Controls.Add(metroLabel7);
            Controls.Add(tb_b5);
            Controls.Add(metroLabel6);
            Controls.Add(tb_b4);
            Controls.Add(metroLabel5);
            Controls.Add(tb_b3);
            Controls.Add(metroLabel4);
            Controls.Add(tb_b2);
            Controls.Add(metroLabel3);
            Controls.Add(tb_b1);
            Controls.Add(metroLabel2);
            Controls.Add(tb_b0);
            Controls.Add(metroLabel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BCM_Config";
            ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "BCM Config";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(BCM_Config_FormClosing);
            Load += new System.EventHandler(BCM_Config_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

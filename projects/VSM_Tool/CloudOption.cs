/*
 * Provides a singleton WinForms dialog for cloud sign-in, sign-out and choice of upload route (VSM
 * or web), and passes the choice to JalnoVik.Instance. On Login it starts JalnoVik's login
 * delegate asynchronously, and Login_TaskCompleted later returns to the UI thread to show the
 * result. After a successful login the credentials are encrypted with DPAPI for the current
 * Windows user, stored as Base64 in a single fixed-Name LiteDB record, and a timer starts that
 * logs in again every 55 minutes. The same record is read back by setuserdata and by the timer,
 * and is cleared on logout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LiteDB;
using M2M2toJSON.Cloud;
using MetroFramework.Forms;

namespace VSM_Tool
{
    /// <summary>
    /// The form is never really closed: FormClosing cancels and hides it, so one instance keeps its
    /// state for the whole run.
    /// </summary>
    public class CloudOption : MetroForm
    {
        /// <summary>
        /// Created eagerly when the class is first used, so InitializeComponent and the
        /// JalnoVik.Instance lookup run at that point.
        /// </summary>
        private static readonly CloudOption m_instance = new CloudOption();
        /// <summary>
        /// True from the start of an async login until Login_TaskCompleted runs; while true,
        /// FormClosing shows an error instead of hiding.
        /// </summary>
        private bool is_logging_inprogress = false;
        private JalnoVik m_jalnovik;
        /// <summary>
        /// d and R hold the login delegate and its pending async result for both the manual login
        /// and the timer re-login; the later call overwrites them.
        /// </summary>
        private Login_Delegate d = null;
        private IAsyncResult R = null;

        #region timer config for cloud login form

        private System.Windows.Forms.Timer login_timer = new System.Windows.Forms.Timer();
        private int in_millisec = 1000;
        private int in_sec = 60;
        /// <summary>
        /// Minutes between re-logins; start_logintimer multiplies it by in_sec and in_millisec to
        /// get the timer's millisecond interval.
        /// </summary>
        private int Timer_Interval = 55; //55 min re-login interval
        #endregion

        /// <summary>
        /// Filled with the decrypted stored credentials on each timer tick.
        /// </summary>
        private string t_username = "";
        private string t_password = "";

        public enum current_upload_option
        {
            VSM,
            WEB,
            NONE
        }

        /// <summary>
        /// Set only by setuserdata from the stored option; btn_close_Click compares it with the
        /// radio buttons.
        /// </summary>
        public current_upload_option e_current_option = current_upload_option.NONE;

        /// <summary>
        /// Receives the upload option read back from the database by getusercredentials_DB.
        /// </summary>
        private cloudcredentials.cloud_upload_option e_option = cloudcredentials.cloud_upload_option.VSM; //preferred option between VSM and Web

        /// <summary>
        /// Username and password hold the text box values read by the last Cloud_Login and are
        /// reused by the timer re-login.
        /// </summary>
        private string Username { get; set; }
        private string password { get; set; }

        public delegate bool Login_Delegate(string username, string password);

        public CloudOption()
        {
            // InitializeComponent sets rb_vsm.Checked before its CheckedChanged handler is
            // attached, so no handler runs here while m_jalnovik is still null.
            InitializeComponent();
            m_jalnovik = JalnoVik.Instance;
            pb_showpassword.Image = Properties.Resources.eye_1_1;
            pb_showpassword.Tag = "eye_1_1";
            BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            // Moves focus to the hidden wait picture so neither text box starts focused.
            pb_waitcursor.Select();
        }

        public static CloudOption Instance => m_instance;

        /// <summary>
        /// Callback for the async login started in Cloud_Login, called on a thread-pool thread;
        /// Invoke moves all control access to the UI thread.
        /// </summary>
        public void Login_TaskCompleted(IAsyncResult R)
        {
            m_jalnovik = JalnoVik.Instance;
            try
            {
                Invoke(new Action(() =>
                {
                    pb_waitcursor.Select();
                    is_logging_inprogress = false;
                    pb_waitcursor.Visible = false;
                    btn_close.Enabled = true;
                    // Removes the "login in progress" error that FormClosing may have set while
                    // the login was pending.
                    ep_login_inprogress.Clear();
                    if (m_jalnovik.is_loggedin)
                    {
                        lbl_connection_status.Text = m_jalnovik.StatusMsg;
                        btn_cloud_login.Text = "Log Out";
                        btn_cloud_login.Enabled = true;
                        // Must run before the text boxes are cleared, because save_usercredentials
                        // reads the credentials from them.
                        save_usercredentials();
                        tb_username.Text = "";
                        tb_password.Text = "";
                        pb_showpassword_visible(false);
                        start_logintimer();
                        // Refresh paints the status text at once, because the Sleep below blocks
                        // the UI thread for 1.5 s before the form hides.
                        lbl_connection_status.Refresh();
                        Thread.Sleep(1500);
                        Hide();
                    }
                    else
                    {
                        // On failure the inputs are enabled again and the JalnoVik status message
                        // is shown, so the user can retry.
                        pb_showpassword_visible(true);
                        lbl_connection_status.Text = m_jalnovik.StatusMsg;
                        tb_username.Enabled = true;
                        tb_password.Enabled = true;
                        btn_cloud_login.Enabled = true;
                    }
                }));

            }
            catch (Exception Ex)
            {
                // Invoke throws if the form's handle no longer exists; the exception is only
                // logged.
                Console.WriteLine("Exception in Login task completed = " + Ex);
            }

            Console.WriteLine("Login completed");
        }
        /// <summary>
        /// Counts timer re-logins since the last start_logintimer; reset there and after the fifth
        /// tick.
        /// </summary>
        private int Login_count { get; set; }

        private void start_logintimer()
        {
            Login_count = 0;
            // 55 × 60 × 1000 = 3,300,000 ms, so one tick every 55 minutes.
            login_timer.Interval = Timer_Interval * in_sec * in_millisec;
            // Removing the handler before adding it keeps repeated starts from stacking handlers
            // and logging in twice per tick.
            login_timer.Tick -= logintimer_Tick;
            login_timer.Tick += logintimer_Tick;
            login_timer.Start();

        }

        private void stop_logintimer()
        {
            login_timer.Stop();
        }

        //timer to log in again periodically while logged in

        private void logintimer_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread every 55 minutes while logged in, and starts a new
            // asynchronous login against the base endpoint.
            Login_count++;
            Console.WriteLine("Logging In = " + Login_count);
            m_jalnovik.SetEndpoint(m_jalnovik.base_url);
            // Decrypts the stored record into t_username, t_password and e_option; the login call
            // below passes the Username and password properties.
            getusercredentials_DB(ref t_username, ref t_password, ref e_option);
            d = m_jalnovik.Amazon_AWS_Login;
            R = d.BeginInvoke(Username, password, LoginTimer_TaskCompleted, null);

            // Counting from start_logintimer, ticks 1–4 only log in again. Tick 5 (about 275
            // minutes) also logs in, then clears the stored password, shows the eye icon again and
            // stops the timer.
            if (Login_count >= 5)
            {
                Login_count = 0;
                clear_credentials(false);
                pb_showpassword_visible(true);
                Console.WriteLine("clearing password & stopping timer");
                stop_logintimer();
            }
        }

        /// <summary>
        /// Completion callback for the timer login; it only logs success and changes no UI.
        /// </summary>
        public void LoginTimer_TaskCompleted(IAsyncResult R)
        {
            if (m_jalnovik.is_loggedin)
            {
                Console.WriteLine("Logged in = " + Login_count);
            }
        }
        /// <summary>
        /// Encrypts the text box contents with DPAPI (CurrentUser scope plus a fixed entropy
        /// string) and stores them as Base64. Nothing is saved unless both boxes are non-empty, so
        /// calls made after a login has cleared the boxes do nothing.
        /// </summary>
        private void save_usercredentials()
        {
            var username = tb_username.Text;
            var password = tb_password.Text;

            if ((username != "") && (password != ""))
            {
                // These entropy bytes must equal those used in Retrive_usercredentials, or
                // Unprotect fails and returns "".
                byte[] ProtectKey = Encoding.Unicode.GetBytes("PROTECT_ENTROPY_PLACEHOLDER");

                byte[] usernamebytes = Encoding.Unicode.GetBytes(username);
                byte[] passwordbytes = Encoding.Unicode.GetBytes(password);
                //Encryption of username &  password
                byte[] Eusername = ProtectedData.Protect(usernamebytes, ProtectKey, DataProtectionScope.CurrentUser);
                byte[] Epassword = ProtectedData.Protect(passwordbytes, ProtectKey, DataProtectionScope.CurrentUser);

                string str1 = Convert.ToBase64String(Eusername);
                string str2 = Convert.ToBase64String(Epassword);

                SavecredentialstoDB(str1, str2);
            }

        }

        /// <summary>
        /// Writes or replaces the single record keyed by the fixed Name, with the radio button
        /// state saved as the upload option (NONE if neither is checked). Errors are only logged.
        /// </summary>
        private void SavecredentialstoDB(string username, string password)
        {
            try
            {
                using (var db = new LiteDatabase(@"LiteDB.db"))
                {

                    var credentialsinfo = db.GetCollection<cloudcredentials>("cloudcredentials");

                    var cloudusercredentials = new cloudcredentials
                    {
                        Name = "RALDAREN CLOUD USER",
                        username = username,
                        password = password,

                    };

                    if (rb_vsm.Checked)
                    {
                        cloudusercredentials.e_cloud_option = cloudcredentials.cloud_upload_option.VSM;
                    }
                    else if (rb_web.Checked)
                    {
                        cloudusercredentials.e_cloud_option = cloudcredentials.cloud_upload_option.WEB;
                    }
                    else
                    {
                        cloudusercredentials.e_cloud_option = cloudcredentials.cloud_upload_option.NONE;
                    }


                    // Index document using document Name property
                    credentialsinfo.EnsureIndex(x => x.Name, true);
                    // The unique index on Name allows at most one such record; if none exists it
                    // is inserted, otherwise the new object is passed to Update.
                    var result = credentialsinfo.Find(x => x.Name == "RALDAREN CLOUD USER");
                    bool check_empty = Ienumerable_isEmpty(result);

                    if (check_empty == true)
                    {
                        // Insert new data to database
                        credentialsinfo.Insert(cloudusercredentials);
                        result = credentialsinfo.Find(x => x.Name == "RALDAREN CLOUD USER");
                    }
                    else
                    {
                        credentialsinfo.Update(cloudusercredentials);
                    }



                    foreach (var user_cloudcredentials in result)
                    {
                        var username1 = user_cloudcredentials.Name;
                        var username2 = user_cloudcredentials.username;
                        var username3 = user_cloudcredentials.password;
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("exception = " + Ex);
            }
        }

        /// <summary>
        /// Enumerates at most one element: it returns false as soon as the query yields anything
        /// and true only when it yields nothing.
        /// </summary>
        private bool Ienumerable_isEmpty(IEnumerable<cloudcredentials> result)
        {
            foreach (cloudcredentials x2 in result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns each byte into one char (0–255) before appending it to the SecureString.
        /// </summary>
        private string create_securestring(Byte[] encrypteddata)
        {

            SecureString securestr = new SecureString();
            foreach (Byte b in encrypteddata)
            {
                securestr.AppendChar((char)b);
            }

            return securestr.ToString();
        }

        /// <summary>
        /// Fills the text boxes and radio buttons from the stored record and sets e_current_option.
        /// If the stored option is NONE, the radio buttons and e_current_option are left as they
        /// were.
        /// </summary>
        public void setuserdata()
        {
            m_jalnovik = JalnoVik.Instance;
            string user_username = "", user_password = "";
            getusercredentials_DB(ref user_username, ref user_password, ref e_option);

            tb_username.Text = user_username;
            tb_password.Text = user_password;

            if (e_option == cloudcredentials.cloud_upload_option.VSM)
            {
                e_current_option = current_upload_option.VSM;
                rb_vsm.Checked = true;
            }
            else if (e_option == cloudcredentials.cloud_upload_option.WEB)
            {
                e_current_option = current_upload_option.WEB;
                rb_web.Checked = true;
            }
        }


        /// <summary>
        /// Reads the fixed-Name record, decodes the Base64 values and decrypts them into the ref
        /// arguments. On any exception the exception is logged and the arguments are left
        /// unchanged.
        /// </summary>
        private void getusercredentials_DB(ref string r_username, ref string r_password, ref cloudcredentials.cloud_upload_option e_option)
        {
            try
            {
                using (var db = new LiteDatabase(@"LiteDB.db"))
                {
                    var credentialsinfo = db.GetCollection<cloudcredentials>("cloudcredentials");

                    // Use LINQ to query documents (with no index)
                    var results = credentialsinfo.Find(x => x.Name == "RALDAREN CLOUD USER");

                    String cloudusername = "";
                    String cloudpassword = "";

                    // If several records matched, the last one wins; if none matched, both strings
                    // stay "" and e_option is unchanged.
                    foreach (var user_cloudcredentials in results)
                    {
                        var username1 = user_cloudcredentials.Name;
                        cloudusername = user_cloudcredentials.username;
                        cloudpassword = user_cloudcredentials.password;
                        e_option = user_cloudcredentials.e_cloud_option;
                    }
                    // Only a null stored field skips decoding; an empty string, such as the
                    // password after clear_credentials, still goes through FromBase64String and
                    // Retrive_usercredentials.
                    if (cloudusername != null)
                    {
                        byte[] decod_username = Convert.FromBase64String(cloudusername);
                        r_username = Retrive_usercredentials(decod_username);
                    }
                    else
                    {
                        r_username = "";
                    }
                    if (cloudpassword != null)
                    {
                        byte[] decod_password = Convert.FromBase64String(cloudpassword);
                        r_password = Retrive_usercredentials(decod_password);
                    }
                    else
                    {
                        r_password = "";
                    }

                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in get DB = " + Ex);
            }
        }

        /// <summary>
        /// Overwrites the stored record with an empty password, keeping the encrypted username
        /// unless clear_username is true and keeping the upload option. It then resets the form to
        /// its logged-out state and sets JalnoVik's is_loggedin to false.
        /// </summary>
        public void clear_credentials(bool clear_username)
        {
            try
            {

                using (var db = new LiteDatabase(@"LiteDB.db"))
                {

                    var credentialsinfo = db.GetCollection<cloudcredentials>("cloudcredentials");

                    var cloudusercredentials = new cloudcredentials
                    {
                        Name = "RALDAREN CLOUD USER",
                        password = ""
                    };

                    // Index document using document Name property
                    credentialsinfo.EnsureIndex(x => x.Name, true);

                    var results = credentialsinfo.Find(x => x.Name == "RALDAREN CLOUD USER");

                    foreach (var user_cloudcredentials in results)
                    {
                        var username1 = user_cloudcredentials.Name;
                        if (!clear_username)
                        {
                            cloudusercredentials.username = user_cloudcredentials.username;
                        }
                        else
                        {
                            cloudusercredentials.username = "";
                        }
                        cloudusercredentials.password = "";
                        cloudusercredentials.e_cloud_option = user_cloudcredentials.e_cloud_option;
                    }
                    // Update runs even when no record matched; in that case the new object keeps
                    // its empty password and null username.
                    credentialsinfo.Update(cloudusercredentials);

                    // These UI resets are inside the using block, so a database exception skips
                    // them as well.
                    tb_password.Text = "";
                    btn_cloud_login.Text = "Login";
                    lbl_connection_status.Text = "";
                    m_jalnovik.is_loggedin = false;
                    tb_username.Enabled = true;
                    tb_password.Enabled = true;

                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in get DB = " + Ex);
            }
        }

        /// <summary>
        /// Copies the SecureString into an unmanaged Unicode buffer, reads it as a string and
        /// re-encodes it (UTF-8 by default). The buffer is zeroed and freed in finally even if
        /// encoding throws.
        /// </summary>
        private byte[] ToByteArray(SecureString secureString, Encoding encoding = null)
        {
            encoding = encoding ?? Encoding.UTF8;

            IntPtr ptr = IntPtr.Zero;

            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                byte[] bytes = encoding.GetBytes(Marshal.PtrToStringUni(ptr));
                return bytes;
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// Builds a read-only SecureString one char at a time; a null argument throws
        /// ArgumentNullException.
        /// </summary>
        private SecureString ConvertToSecureString(string password)
        {
            if (password == null)
                throw new ArgumentNullException("password");

            var securePassword = new SecureString();

            foreach (char c in password)
                securePassword.AppendChar(c);

            securePassword.MakeReadOnly();
            return securePassword;
        }

        #region Decryption
        /// <summary>
        /// Reverses save_usercredentials: DPAPI Unprotect with the same entropy and CurrentUser
        /// scope, then Unicode decoding. Returns "" on any failure, for example data protected
        /// under another Windows account.
        /// </summary>
        private string Retrive_usercredentials(byte[] p_usrcredentials)
        {
            // Decryption of username &  password
            byte[] ProtectKey = Encoding.Unicode.GetBytes("PROTECT_ENTROPY_PLACEHOLDER");
            byte[] enc_userpwd = p_usrcredentials;

            try
            {
                byte[] descusername = System.Security.Cryptography.ProtectedData.Unprotect(enc_userpwd, ProtectKey, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                var plainText = Encoding.Unicode.GetString(descusername);
                return plainText;

            }
            catch (CryptographicException e)

            {

                Console.WriteLine("CryptographicException: {0}", e.Message);

            }

            catch (Exception e)

            {

                Console.WriteLine("Exception: {0}", e.Message);
            }
            return "";
        }
        #endregion

        #region helpers
        /// <summary>
        /// Writes bytes as two-digit lowercase hex, five per line; 7 bytes give one line of 5, one
        /// of 2, then a final newline.
        /// </summary>
        private void PrintBytes(byte[] bytes)
        {
            var i = 0;
            foreach (var b in bytes)
            {
                System.Console.Write("{0:x2}, ", b);
                if (++i % 5 == 0)
                    System.Console.WriteLine();
            }
            System.Console.WriteLine();
        }

        /// <summary>
        /// Replaces Secret.dat in the executable's folder by deleting any existing file and
        /// creating a new one.
        /// </summary>
        private void WriteBytesToFile(byte[] bytes)
        {
            var filename = Path.GetDirectoryName(Application.ExecutablePath);
            var outputPath = filename + "\\Secret.dat";

            if (File.Exists(outputPath))
                File.Delete(outputPath);

            using (var fs = File.Create(outputPath))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Reads Secret.dat from the common application data folder in a single Read of at most
        /// 1024 bytes. A missing file ends the process with exit code 1, and an empty file returns
        /// null.
        /// </summary>
        private byte[] ReadBytesFromFile()
        {
            var commonpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var outputPath = commonpath + "\\Secret.dat";

            if (!File.Exists(outputPath))
            {
                Console.WriteLine("Error: input file not found");
                Environment.Exit(1);
            }

            var numBytesRead = 0;
            var bytesRead = new byte[1024];

            using (var fs = File.OpenRead(outputPath))
            {
                // One Read call, so a file longer than 1024 bytes is cut off at 1024.
                numBytesRead = fs.Read(bytesRead, 0, bytesRead.Length);
            }
            if (numBytesRead > 0)
            {
                var data = new byte[numBytesRead];
                Array.Copy(bytesRead, data, numBytesRead);
                return data;
            }
            return null;

        }
        #endregion

        #region Events

        //VSM Web radio buttons
        private void rb_vsm_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both buttons when the selection moves; only the newly
            // checked one acts, so the option is set and saved once.
            if (rb_vsm.Checked)
            {
                m_jalnovik.current_upload_option = JalnoVik.upload_option.VSM;
                save_usercredentials();
            }
        }

        private void rb_web_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_web.Checked)
            {
                m_jalnovik.current_upload_option = JalnoVik.upload_option.WEB;
                save_usercredentials();
            }
        }

        //Cloud form closinng
        private void CloudOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is always cancelled, so the singleton is only hidden and can be shown
            // again.
            e.Cancel = true;
            if (is_logging_inprogress == true)
            {
                ep_login_inprogress.SetError(lbl_welcome, "Login to Nimbus cloud in progress.Please wait..");
            }
            else
            {
                Hide();
            }
        }

        #region Hide and show password Button
        /// <summary>
        /// Both branches set Visible to status. Either way the icon is reset to the closed eye and
        /// the password is masked, so the toggle starts from a known state.
        /// </summary>
        public void pb_showpassword_visible(bool status)
        {
            if (status == true)
            {
                pb_showpassword.Visible = status;
            }
            else
            {
                pb_showpassword.Visible = status;
            }
            pb_showpassword.Image = Properties.Resources.eye_1_1;
            pb_showpassword.Tag = "eye_1_1";
            tb_password.PasswordChar = '\u25CF';
        }
        private void pb_showpassword_Click(object sender, EventArgs e)
        {
            // The Tag string tracks which eye image is shown: "eye_1_0" means the password is
            // visible, "eye_1_1" means it is masked.
            if (pb_showpassword.Tag.ToString() == "eye_1_0")
            {
                pb_showpassword.Image = Properties.Resources.eye_1_1;
                pb_showpassword.Tag = "eye_1_1";
                tb_password.PasswordChar = '\u25CF';
            }
            else if (pb_showpassword.Tag.ToString() == "eye_1_1")
            {
                pb_showpassword.Image = Properties.Resources.eye_1_0;
                pb_showpassword.Tag = "eye_1_0";
                // '\0' as PasswordChar shows the text in plain form.
                tb_password.PasswordChar = '\0';
            }

        }
        #endregion


        //username text change function
        private void tb_username_TextChanged(object sender, EventArgs e)
        {
            if ((tb_username.Text != "") && ((!tb_username.Text.Contains(".com")) || (!tb_username.Text.Contains("@"))))
            {
                ep_username.SetError(tb_username, "Invalid Username");
            }
            else
            {
                ep_username.Clear();
            }

        }

        #region Login and close buttons
        private void btn_cloud_login_Click(object sender, EventArgs e)
        {
            Cloud_Login();
        }

        /// <summary>
        /// The button text works as the state: "Login" starts an async login, and "Log Out" clears
        /// the stored password, stops the re-login timer and enables the inputs again.
        /// </summary>
        private void Cloud_Login()
        {
            Cursor.Current = Cursors.WaitCursor;
            m_jalnovik = JalnoVik.Instance;
            try
            {
                if (tb_username.Text != "")
                {
                    Username = tb_username.Text;
                }
                else
                {
                    Username = "";
                }
                if (tb_password.Text != "")
                {
                    password = tb_password.Text;
                }
                else
                {
                    password = "";
                }

                if (btn_cloud_login.Text == "Login")
                {
                    bool NetworkConnected = m_jalnovik.Is_NetworkConnected();

                    if (NetworkConnected)
                    {
                        // The inputs and both buttons stay disabled until Login_TaskCompleted runs
                        // on the UI thread and enables them again.
                        if (Username != "" && password != "")
                        {
                            is_logging_inprogress = true;
                            pb_waitcursor.Visible = true;
                            pb_showpassword_visible(false);
                            m_jalnovik.SetEndpoint(m_jalnovik.base_url);
                            d = m_jalnovik.Amazon_AWS_Login;
                            lbl_connection_status.Text = "Connecting to server...";
                            // Returns at once; Login_TaskCompleted finishes the UI update when the
                            // login delegate completes.
                            R = d.BeginInvoke(Username, password, Login_TaskCompleted, null);
                            tb_username.Enabled = false;
                            tb_password.Enabled = false;
                            btn_cloud_login.Enabled = false;
                            btn_close.Enabled = false;
                        }
                        else
                        {

                            MetroFramework.MetroMessageBox.Show(this, @"Username or password should not be Empty", "Warning", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {

                        MetroFramework.MetroMessageBox.Show(this, @"Check your network cable connection and try again", "Network Error", MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                    }
                }
                else if (btn_cloud_login.Text == "Log Out")
                {
                    pb_showpassword_visible(true);
                    is_logging_inprogress = false;
                    // Passing false keeps the stored encrypted username, so setuserdata can fill
                    // it in next time.
                    clear_credentials(false);
                    stop_logintimer();
                    lbl_connection_status.Text = "    Logged out";
                    tb_username.Enabled = true;
                    tb_password.Enabled = true;
                    btn_close.Enabled = true;
                }

                // The chosen upload option is pushed to JalnoVik after either branch.
                if (rb_vsm.Checked)
                {
                    // If neither radio button is checked, the JalnoVik option keeps its previous
                    // value.
                    m_jalnovik.current_upload_option = JalnoVik.upload_option.VSM;
                }
                else if (rb_web.Checked)
                {
                    m_jalnovik.current_upload_option = JalnoVik.upload_option.WEB;
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in Login = " + Ex);
            }
            pb_waitcursor.Select();
            Cursor.Current = Cursors.Default;

        }
        #endregion

        private void CloudOption_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Waits 500 ms with the wait cursor only when the radio selection differs from the option
        /// loaded by setuserdata, then hides the form.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if ((rb_vsm.Checked == false) && (e_current_option == current_upload_option.VSM))
            {
                Thread.Sleep(500);
            }
            else if ((rb_web.Checked == false) && (e_current_option == current_upload_option.WEB))
            {
                Thread.Sleep(500);
            }
            Cursor.Current = Cursors.Default;
            pb_waitcursor.Select();
            Hide();
        }

        private void tb_password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter logs in only when both boxes are filled; otherwise focus moves to the
                // first empty box, username first.
                if (tb_password.Text != "" && tb_username.Text != "")
                {
                    Cloud_Login();
                }
                else
                {
                    if (tb_username.Text == "")
                    {
                        tb_username.Select();
                    }
                    else if (tb_password.Text == "")
                    {
                        tb_password.Select();
                    }
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private MetroFramework.Controls.MetroLabel lbl_welcome;
        private System.Windows.Forms.GroupBox gb_ecg;
        private MetroFramework.Controls.MetroRadioButton rb_web;
        private MetroFramework.Controls.MetroRadioButton rb_vsm;
        private MetroFramework.Controls.MetroTextBox tb_password;
        private MetroFramework.Controls.MetroTextBox tb_username;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pb_showpassword;
        private System.Windows.Forms.Label lbl_connection_status;
        private System.Windows.Forms.ErrorProvider ep_username;
        private MetroFramework.Controls.MetroButton btn_cloud_login;
        private System.Windows.Forms.PictureBox pb_waitcursor;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ErrorProvider ep_login_inprogress;
        private MetroFramework.Controls.MetroButton btn_close;

        /// <summary>
        /// Disposes the components container, which owns the two ErrorProviders, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. rb_web starts disabled and rb_vsm starts checked, so VSM is the only
        /// route the user can pick here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudOption));
            this.lbl_welcome = new MetroFramework.Controls.MetroLabel();
            this.gb_ecg = new System.Windows.Forms.GroupBox();
            this.rb_web = new MetroFramework.Controls.MetroRadioButton();
            this.rb_vsm = new MetroFramework.Controls.MetroRadioButton();
            this.tb_password = new MetroFramework.Controls.MetroTextBox();
            this.tb_username = new MetroFramework.Controls.MetroTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pb_showpassword = new System.Windows.Forms.PictureBox();
            this.lbl_connection_status = new System.Windows.Forms.Label();
            this.ep_username = new System.Windows.Forms.ErrorProvider(this.components);
            this.btn_cloud_login = new MetroFramework.Controls.MetroButton();
            this.pb_waitcursor = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ep_login_inprogress = new System.Windows.Forms.ErrorProvider(this.components);
            this.btn_close = new MetroFramework.Controls.MetroButton();
            this.gb_ecg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_showpassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_username)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_waitcursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_login_inprogress)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_welcome
            // 
            this.lbl_welcome.AutoSize = true;
            this.lbl_welcome.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_welcome.Location = new System.Drawing.Point(297, 114);
            this.lbl_welcome.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_welcome.Name = "lbl_welcome";
            this.lbl_welcome.Size = new System.Drawing.Size(310, 20);
            this.lbl_welcome.TabIndex = 15;
            this.lbl_welcome.Text = "Welcome..Please Enter your Login Credentials";
            // 
            // gb_ecg
            // 
            this.gb_ecg.Controls.Add(this.rb_web);
            this.gb_ecg.Controls.Add(this.rb_vsm);
            this.gb_ecg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_ecg.Location = new System.Drawing.Point(297, 274);
            this.gb_ecg.Margin = new System.Windows.Forms.Padding(4);
            this.gb_ecg.Name = "gb_ecg";
            this.gb_ecg.Padding = new System.Windows.Forms.Padding(4);
            this.gb_ecg.Size = new System.Drawing.Size(372, 106);
            this.gb_ecg.TabIndex = 16;
            this.gb_ecg.TabStop = false;
            this.gb_ecg.Text = "Upload Via";
            // 
            // rb_web
            // 
            this.rb_web.AutoSize = true;
            this.rb_web.Enabled = false;
            this.rb_web.Location = new System.Drawing.Point(35, 68);
            this.rb_web.Margin = new System.Windows.Forms.Padding(4);
            this.rb_web.Name = "rb_web";
            this.rb_web.Size = new System.Drawing.Size(102, 17);
            this.rb_web.Style = MetroFramework.MetroColorStyle.Red;
            this.rb_web.TabIndex = 1;
            this.rb_web.Text = "Web Browser";
            this.rb_web.UseSelectable = true;
            this.rb_web.CheckedChanged += new System.EventHandler(this.rb_web_CheckedChanged);
            // 
            // rb_vsm
            // 
            this.rb_vsm.AutoSize = true;
            this.rb_vsm.Checked = true;
            this.rb_vsm.Location = new System.Drawing.Point(35, 31);
            this.rb_vsm.Margin = new System.Windows.Forms.Padding(4);
            this.rb_vsm.Name = "rb_vsm";
            this.rb_vsm.Size = new System.Drawing.Size(110, 17);
            this.rb_vsm.Style = MetroFramework.MetroColorStyle.Red;
            this.rb_vsm.TabIndex = 0;
            this.rb_vsm.TabStop = true;
            this.rb_vsm.Text = "VSM Wavetool";
            this.rb_vsm.UseCustomBackColor = true;
            this.rb_vsm.UseCustomForeColor = true;
            this.rb_vsm.UseSelectable = true;
            this.rb_vsm.CheckedChanged += new System.EventHandler(this.rb_vsm_CheckedChanged);
            // 
            // tb_password
            // 
            this.tb_password.CustomButton.Image = null;
            this.tb_password.CustomButton.Location = new System.Drawing.Point(340, 2);
            this.tb_password.CustomButton.Margin = new System.Windows.Forms.Padding(4);
            this.tb_password.CustomButton.Name = "";
            this.tb_password.CustomButton.Size = new System.Drawing.Size(29, 29);
            this.tb_password.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_password.CustomButton.TabIndex = 1;
            this.tb_password.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_password.CustomButton.UseSelectable = true;
            this.tb_password.CustomButton.Visible = false;
            this.tb_password.DisplayIcon = true;
            this.tb_password.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_password.Icon = ((System.Drawing.Image)(resources.GetObject("tb_password.Icon")));
            this.tb_password.Lines = new string[0];
            this.tb_password.Location = new System.Drawing.Point(301, 225);
            this.tb_password.Margin = new System.Windows.Forms.Padding(4);
            this.tb_password.MaxLength = 32767;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '\u25CF';
            this.tb_password.PromptText = "Password";
            this.tb_password.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_password.SelectedText = "";
            this.tb_password.SelectionLength = 0;
            this.tb_password.SelectionStart = 0;
            this.tb_password.ShortcutsEnabled = false;
            this.tb_password.Size = new System.Drawing.Size(372, 34);
            this.tb_password.Style = MetroFramework.MetroColorStyle.Red;
            this.tb_password.TabIndex = 19;
            this.tb_password.UseSelectable = true;
            this.tb_password.WaterMark = "Password";
            this.tb_password.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_password.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_password_KeyDown);
            // 
            // tb_username
            // 
            this.tb_username.CustomButton.Image = null;
            this.tb_username.CustomButton.Location = new System.Drawing.Point(340, 2);
            this.tb_username.CustomButton.Margin = new System.Windows.Forms.Padding(4);
            this.tb_username.CustomButton.Name = "";
            this.tb_username.CustomButton.Size = new System.Drawing.Size(29, 29);
            this.tb_username.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_username.CustomButton.TabIndex = 1;
            this.tb_username.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_username.CustomButton.UseSelectable = true;
            this.tb_username.CustomButton.Visible = false;
            this.tb_username.DisplayIcon = true;
            this.tb_username.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_username.Icon = ((System.Drawing.Image)(resources.GetObject("tb_username.Icon")));
            this.tb_username.Lines = new string[0];
            this.tb_username.Location = new System.Drawing.Point(301, 169);
            this.tb_username.Margin = new System.Windows.Forms.Padding(4);
            this.tb_username.MaxLength = 32767;
            this.tb_username.Name = "tb_username";
            this.tb_username.PasswordChar = '\0';
            this.tb_username.PromptText = "Username";
            this.tb_username.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_username.SelectedText = "";
            this.tb_username.SelectionLength = 0;
            this.tb_username.SelectionStart = 0;
            this.tb_username.ShortcutsEnabled = true;
            this.tb_username.Size = new System.Drawing.Size(372, 34);
            this.tb_username.Style = MetroFramework.MetroColorStyle.Red;
            this.tb_username.TabIndex = 18;
            this.tb_username.UseSelectable = true;
            this.tb_username.WaterMark = "Username";
            this.tb_username.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_username.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_username.TextChanged += new System.EventHandler(this.tb_username_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(57, 171);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // pb_showpassword
            // 
            this.pb_showpassword.Location = new System.Drawing.Point(675, 228);
            this.pb_showpassword.Margin = new System.Windows.Forms.Padding(4);
            this.pb_showpassword.Name = "pb_showpassword";
            this.pb_showpassword.Size = new System.Drawing.Size(36, 26);
            this.pb_showpassword.TabIndex = 20;
            this.pb_showpassword.TabStop = false;
            this.pb_showpassword.Click += new System.EventHandler(this.pb_showpassword_Click);
            // 
            // lbl_connection_status
            // 
            this.lbl_connection_status.AutoSize = true;
            this.lbl_connection_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_connection_status.Location = new System.Drawing.Point(60, 462);
            this.lbl_connection_status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_connection_status.Name = "lbl_connection_status";
            this.lbl_connection_status.Size = new System.Drawing.Size(0, 20);
            this.lbl_connection_status.TabIndex = 21;
            // 
            // ep_username
            // 
            this.ep_username.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.ep_username.ContainerControl = this;
            // 
            // btn_cloud_login
            // 
            this.btn_cloud_login.Location = new System.Drawing.Point(540, 407);
            this.btn_cloud_login.Margin = new System.Windows.Forms.Padding(4);
            this.btn_cloud_login.Name = "btn_cloud_login";
            this.btn_cloud_login.Size = new System.Drawing.Size(129, 41);
            this.btn_cloud_login.TabIndex = 22;
            this.btn_cloud_login.Text = "Login";
            this.btn_cloud_login.UseSelectable = true;
            this.btn_cloud_login.Click += new System.EventHandler(this.btn_cloud_login_Click);
            // 
            // pb_waitcursor
            // 
            this.pb_waitcursor.Image = global::VSM_Tool.Properties.Resources.giphy;
            this.pb_waitcursor.Location = new System.Drawing.Point(97, 393);
            this.pb_waitcursor.Margin = new System.Windows.Forms.Padding(4);
            this.pb_waitcursor.Name = "pb_waitcursor";
            this.pb_waitcursor.Size = new System.Drawing.Size(96, 62);
            this.pb_waitcursor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_waitcursor.TabIndex = 23;
            this.pb_waitcursor.TabStop = false;
            this.pb_waitcursor.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(7, 78);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(261, 81);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 24;
            this.pictureBox2.TabStop = false;
            // 
            // ep_login_inprogress
            // 
            this.ep_login_inprogress.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.ep_login_inprogress.ContainerControl = this;
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(403, 407);
            this.btn_close.Margin = new System.Windows.Forms.Padding(4);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(129, 41);
            this.btn_close.TabIndex = 25;
            this.btn_close.Text = "Close";
            this.btn_close.UseSelectable = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // CloudOption
            // 
            this.ApplyImageInvert = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackImage = global::VSM_Tool.Properties.Resources._half_security_103778;
            this.BackImagePadding = new System.Windows.Forms.Padding(1, 13, 0, 0);
            this.BackMaxSize = 40;
            this.ClientSize = new System.Drawing.Size(723, 498);
            this.ControlBox = false;
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pb_waitcursor);
            this.Controls.Add(this.btn_cloud_login);
            this.Controls.Add(this.lbl_connection_status);
            this.Controls.Add(this.pb_showpassword);
            this.Controls.Add(this.tb_password);
            this.Controls.Add(this.tb_username);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gb_ecg);
            this.Controls.Add(this.lbl_welcome);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(723, 505);
            this.Name = "CloudOption";
            this.Padding = new System.Windows.Forms.Padding(27, 74, 27, 25);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Style = MetroFramework.MetroColorStyle.Red;
            this.Text = "   Cloud Settings";
            this.Theme = MetroFramework.MetroThemeStyle.Default;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloudOption_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CloudOption_FormClosed);
            this.gb_ecg.ResumeLayout(false);
            this.gb_ecg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_showpassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_username)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_waitcursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_login_inprogress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

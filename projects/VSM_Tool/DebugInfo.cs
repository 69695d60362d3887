/*
 * Builds a fixed-size dialog with a read-only, multiline text box and an OK button. The text is
 * filled once, in the constructor, with the executing assembly's version, the OS and runtime
 * versions, the program folder, and the log and trace paths built from that folder. Closing the
 * form, by any route, sets a flag on the shared transfer-class instance back to false.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;

namespace VSM_Tool
{
    /// <summary>
    /// The Debug Info dialog: the tool's version, where it runs and where it writes its logs.
    /// </summary>
    public partial class DebugInfo : MetroForm
    {
        private TextBox tb_info;
        private Button btn_ok;

        public DebugInfo()
        {
            this.Text = "Debug Info";
            this.ClientSize = new System.Drawing.Size(460, 220);
            this.StartPosition = FormStartPosition.CenterParent;
            tb_info = new TextBox();
            tb_info.Multiline = true;
            tb_info.ReadOnly = true;
            tb_info.SetBounds(10, 10, 440, 160);
            btn_ok = new Button();
            btn_ok.Text = "OK";
            // Giving the button a DialogResult closes the form with OK when it is shown modally,
            // so no Click handler is needed.
            btn_ok.DialogResult = DialogResult.OK;
            btn_ok.SetBounds(370, 180, 80, 28);
            this.Controls.Add(tb_info);
            this.Controls.Add(btn_ok);
            // Enter presses OK.
            this.AcceptButton = btn_ok;
            // This runs on every close, whether through OK or the title bar, so the flag is never
            // left true once the dialog is gone.
            this.FormClosed += (s, e) => M2M2UARTTransferClass.Instance.is_about_window_open = false;

            // The log and trace paths are only combined from this folder; nothing here checks that
            // they exist.
            string apppath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            tb_info.Text = "Tool version: " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine
                + "OS: " + Environment.OSVersion + Environment.NewLine
                + "Runtime: " + Environment.Version + Environment.NewLine
                + "Program folder: " + apppath + Environment.NewLine
                + "Log folder: " + System.IO.Path.Combine(apppath, "log") + Environment.NewLine
                + "Debug trace: " + System.IO.Path.Combine(apppath, "debug_trace");
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;

namespace VSM_Tool
{
    /// <summary>
    /// The Release Note window: the text of ReleaseNote.txt in the program folder. Closing it only
    /// hides it, as the main window shows the same instance again.
    /// </summary>
    public class ReleaseNote : MetroForm
    {
        private const string RELEASE_NOTE_FILE = "ReleaseNote.txt";
        private TextBox tb_note;

        public ReleaseNote()
        {
            this.Text = "Release Note";
            this.ClientSize = new System.Drawing.Size(520, 360);
            tb_note = new TextBox();
            tb_note.Multiline = true;
            tb_note.ReadOnly = true;
            tb_note.ScrollBars = ScrollBars.Vertical;
            tb_note.Dock = DockStyle.Fill;
            this.Controls.Add(tb_note);
            this.FormClosing += ReleaseNote_FormClosing;

            string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), RELEASE_NOTE_FILE);
            tb_note.Text = File.Exists(file) ? File.ReadAllText(file) : "No release note found (" + RELEASE_NOTE_FILE + ").";
        }

        private void ReleaseNote_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                M2M2UARTTransferClass.Instance.is_releaseNote_Opened = false;
            }
        }
    }
}

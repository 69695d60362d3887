using System;
using System.Drawing;
using System.Windows.Forms;

namespace Analog.Generic
{
    /// <summary>
    /// The program's alert box: a modal Windows Forms dialog with the message, its caption, an icon and the buttons asked for.
    /// </summary>
    public class AlertBoxForm : Form
    {
        public enum Buttons
        {
            OK
        }

        public enum Icons
        {
            Info,
            Information,
            Success,
            Alert,
            ALERT,
            Warning,
            WARNING,
            WARNING_YELLOW,
            Error,
            ERROR,
            Stop
        }

        public AlertBoxForm(string text, string caption, Buttons buttons, Icons icon)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            PictureBox picture = new PictureBox { Image = GetIcon(icon).ToBitmap(), Size = new Size(32, 32), Location = new Point(10, 10) };
            Label message = new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0), Location = new Point(52, 14) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(picture);
            Controls.Add(message);
            ok.Location = new Point(Math.Max(message.Right, 200) - ok.Width, Math.Max(message.Bottom, picture.Bottom) + 12);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }

        private static Icon GetIcon(Icons icon)
        {
            switch (icon)
            {
                case Icons.Error:
                case Icons.ERROR:
                case Icons.Stop:
                    return SystemIcons.Error;
                case Icons.Warning:
                case Icons.WARNING:
                case Icons.WARNING_YELLOW:
                case Icons.Alert:
                case Icons.ALERT:
                    return SystemIcons.Warning;
                default:
                    return SystemIcons.Information;
            }
        }
    }

    public static class AlertDialog
    {
        /// <summary>
        /// Shows the alert modally and returns the button pressed.
        /// </summary>
        public static DialogResult MessageBoxShow(string text, string caption, AlertBoxForm.Buttons buttons, AlertBoxForm.Icons icon)
        {
            using (AlertBoxForm form = new AlertBoxForm(text, caption, buttons, icon))
            {
                return form.ShowDialog();
            }
        }
    }
}

// Stand-in for MetroFramework.MetroMessageBox: shows a modal Windows Forms message box and returns the button pressed.
using System.Windows.Forms;

namespace MetroFramework
{
    /// <summary>
    /// Unlike MetroFramework, which draws its own themed box over the owner form, every overload of
    /// this stub ends in the plain Windows Forms MessageBox.
    /// </summary>
    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message)
        {
            return Show(owner, message, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title)
        {
            return Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons)
        {
            return Show(owner, message, title, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Control control = owner as Control;
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
            {
                return (DialogResult)control.Invoke(new System.Func<DialogResult>(() => MessageBox.Show(owner, message, title, buttons, icon)));
            }
            if (control != null && (control.IsDisposed || !control.IsHandleCreated))
            {
                return MessageBox.Show(message, title, buttons, icon);
            }
            return MessageBox.Show(owner, message, title, buttons, icon);
        }
    }
}

/*
 * Maps the alert icon choices onto the standard warning, error and information icons and shows a
 * MetroFramework message box over the active form, returning once the user closes it.
 */
using System.Windows.Forms;
using MetroFramework;

namespace Analog.Generic
{
    /// <summary>The buttons and icons an alert offers.</summary>
    public static class AlertBoxForm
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
            Warning,
            WARNING,
            Alert,
            ALERT,
            Error,
            ERROR,
            Stop,
            WARNING_YELLOW
        }
    }

    /// <summary>Shows an alert to the user and waits until it is closed.</summary>
    public static class AlertDialog
    {
        public static DialogResult MessageBoxShow(string text, string caption, AlertBoxForm.Buttons buttons = AlertBoxForm.Buttons.OK, AlertBoxForm.Icons icon = AlertBoxForm.Icons.Info)
        {
            // Info, Information and Success match no case and keep this Information default.
            MessageBoxIcon boxIcon = MessageBoxIcon.Information;
            switch (icon)
            {
                // The five warning-like names share one case group; the three error-like ones
                // below share the Error icon.
                case AlertBoxForm.Icons.Warning:
                case AlertBoxForm.Icons.WARNING:
                case AlertBoxForm.Icons.Alert:
                case AlertBoxForm.Icons.ALERT:
                case AlertBoxForm.Icons.WARNING_YELLOW:
                    boxIcon = MessageBoxIcon.Warning;
                    break;
                case AlertBoxForm.Icons.Error:
                case AlertBoxForm.Icons.ERROR:
                case AlertBoxForm.Icons.Stop:
                    boxIcon = MessageBoxIcon.Error;
                    break;
            }
            // Form.ActiveForm is null when none of this application's forms is active, and that
            // null is passed on as the owner.
            return MetroMessageBox.Show(Form.ActiveForm, text, caption, MessageBoxButtons.OK, boxIcon);
        }
    }
}

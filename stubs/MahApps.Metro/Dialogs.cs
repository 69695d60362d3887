// Stand-in for MahApps.Metro.Controls.Dialogs (DialogCoordinator's message dialog): a WPF message box with the dialog's buttons.
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle
    {
        Affirmative,
        AffirmativeAndNegative
    }

    public enum MessageDialogResult
    {
        Canceled = -1,
        Negative = 0,
        Affirmative = 1
    }

    public class MetroDialogSettings
    {
        public string AffirmativeButtonText { get; set; } = "OK";
        public string NegativeButtonText { get; set; } = "Cancel";
    }

    public class DialogCoordinator
    {
        public static readonly DialogCoordinator Instance = new DialogCoordinator();

        /// <summary>Shows the message modally and returns the button pressed (Yes/OK: Affirmative, No: Negative).</summary>
        public MessageDialogResult ShowModalMessageExternal(object context, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            MessageBoxButton buttons = style == MessageDialogStyle.AffirmativeAndNegative ? MessageBoxButton.YesNo : MessageBoxButton.OK;
            MessageBoxResult result = MessageBox.Show(message, title, buttons);
            return (result == MessageBoxResult.Yes || result == MessageBoxResult.OK) ? MessageDialogResult.Affirmative : MessageDialogResult.Negative;
        }
    }
}

/*
 * Restores a minimized form to its normal size and then activates it, so the view comes forward
 * visibly.
 */
using System.Windows.Forms;

namespace Telritix.Views
{
    public partial class GESTURE
    {
        /// <summary>Brings the view forward (IViewsInterface.FocusView).</summary>
        public void FocusView()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}

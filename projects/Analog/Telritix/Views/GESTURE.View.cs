using System.Windows.Forms;

namespace Telritix.Views
{
    public partial class GESTURE
    {
        /// <summary>Brings the view forward (IViewsInterface.FocusView, which the view's file does not hold).</summary>
        public void FocusView()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}

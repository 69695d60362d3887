/*
 * Presents the smoke view to the view host. CreateView opens the view only when no conflicting
 * view is open and rc is given; it then marks smoke as the current view, sets up the curves and
 * starts the power calculation thread before showing the form. DestroyView shuts the device down
 * and hides the form rather than closing it.
 */
using System;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Register;

namespace Analog.Views
{
    /// <summary>
    /// The smoke view as the view host drives it (its IViewsInterface members): created by CreateView, focused
    /// and destroyed by the host.
    /// </summary>
    public partial class SMOKE
    {
        public static SMOKE Instance
        {
            get { return m_instance; }
        }

        public ViewType GetViewType
        {
            get { return ViewType.ACTIVE_VIEW; }
        }

        public string GetName
        {
            get { return m_viewName; }
        }

        public ClosingView ClosingDelegate
        {
            get { return m_closingDelegate; }
            set { m_closingDelegate = value; }
        }

        public ViewsMEFHandler ViewHandler
        {
            get { return m_viewsHandler; }
            set { m_viewsHandler = value; }
        }

        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                // This view cannot run alongside the ADPD, angle, LRP or gesture views.
                if (m_driverclass.is_adpdopen || m_driverclass.is_angleopen || m_driverclass.is_lrpopen || m_driverclass.is_gestureopen)
                {
                    MetroFramework.MetroMessageBox.Show(this, "ADPD/ANGLE/LRP/GESTURE View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // A null rc returns false after the conflict check, and no state is changed.
                if (rc == null)
                {
                    return false;
                }
                if (owner != null)
                    Owner = owner;
                if (Stats == null)
                {
                    Stats = Statistics.Instance;
                }
                // The open flag and the current view are set before the curves and the thread are
                // started. If a later step throws, the catch returns false while both stay set.
                m_driverclass.is_smokeopen = true;
                m_driverclass.m_currentview = DriverClass.CurrentView.SMOKE;
                InitGraphCurves();
                base.PowerCalculationThreadStart();
                is_formclosed = false;
                Show();
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return false;
            }
        }

        /// <summary>Stops the device and hides the view; with final set FormClosing lets the form close.</summary>
        public bool DestroyView(bool final = false)
        {
            // The device is shut down before the flags change, and the method always returns true.
            ShutDownDevice();
            m_finalDestroy = final;
            m_driverclass.is_smokeopen = false;
            is_formclosed = true;
            Hide();
            return true;
        }

        public void FocusView()
        {
            // A minimized window is restored before Activate, so the view comes up at its normal
            // size.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}

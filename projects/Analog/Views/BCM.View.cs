using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Analog.Register;

namespace Analog.Views
{
    /// <summary>
    /// The BCM view as the view host finds and drives it: exported to MEF as an IViewsInterface,
    /// created by CreateView, updated, focused and destroyed by the host.
    /// </summary>
    [Export(typeof(IViewsInterface))]
    public partial class BCM
    {
        private readonly string m_viewName = "BCM View";
        private ClosingView m_closingDelegate;
        private bool m_finalDestroy;

        public BCM()
        {
            try
            {
                ClosingDelegate = null;
                ViewHandler = null;
                InitializeComponent();
                // Metric at start (the designer checks rb_metrics before it wires its handler): the feet and
                // inch boxes, laid over the cm box, show only in imperial units.
                tb_height_ft.Visible = false;
                tb_height_inch.Visible = false;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// The shared BCM form, built when first asked for: the view host builds its own through the export, and
        /// a second form built with the class would only be finalized at exit, stopping a device it never
        /// started from the finalizer thread through controls whose thread is gone (a hang at exit).
        /// </summary>
        public static BCM Instance
        {
            get { return m_instance ?? (m_instance = new BCM()); }
        }

        public ViewType GetViewType { get { return ViewType.MODE; } }

        public string GetName { get { return m_viewName; } }

        public ClosingView ClosingDelegate
        {
            get { return m_closingDelegate; }
            set { m_closingDelegate = value; }
        }

        public ViewsMEFHandler ViewHandler { get; set; }

        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                m_driverclass.is_bcmopen = true;
                // The panes play draws its magnitude and phase curves on (and the titles are set on).
                DataXYPane_Module = zedGraph_Module.GraphPane;
                DataXYPane_Phase = zedGraph_Phase.GraphPane;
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

        /// <summary>Stops the device and hides the view; with final set the host will not create it again.</summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                ShutDownDevice();
                m_driverclass.is_bcmopen = false;
                Hide();
                m_finalDestroy = final;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
            return true;
        }

        public void FocusView()
        {
            BringToFront();
        }

        /// <summary>True shows the view, false hides it.</summary>
        public void Update(object obj)
        {
            try
            {
                if (Convert.ToBoolean(obj))
                    Visible = true;
                else
                    Hide();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        /// <summary>Tells the host the view is closing; always true so the tab is never closed by mistake.</summary>
        protected override bool OnClosing()
        {
            try
            {
                m_closingDelegate?.Invoke(m_viewName);
                m_driverclass.is_bcmopen = false;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
            return true;
        }
    }
}

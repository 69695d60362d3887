/*
 * Exports a placeholder view named "No View" of type OTHER through MEF. Creating and destroying it
 * always succeed, and creating it keeps the RegisterClass it was given. Updates, focus requests,
 * the handler and the closing delegate are all ignored.
 */
using Analog.Register;
using System.ComponentModel.Composition;
using System.Windows.Forms;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public class EmptyViewClass : IViewsInterface
    {
        #region Members

        private const string m_viewName = "No View";
        private const bool m_exclusive = false;

        private RegisterClass m_rc;

        #endregion

        #region IViewsInterface Members

        /// <summary>
        /// The getters return null and the setters discard the value, so the handler and delegate
        /// that OpenView assigns have no effect on this view.
        /// </summary>
        public ViewsMEFHandler ViewHandler { get => null; set { } }
        public ClosingView ClosingDelegate { get => null; set { } }
        public string GetName { get => m_viewName; }
        public ViewType GetViewType { get => ViewType.OTHER; }

        public void Update(object obj)
        {
            if (obj == null)
                return;
        }

        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            m_rc = rc;
            return true;
        }

        public bool DestroyView(bool final = false)
        {
            return true;
        }

        public void FocusView()
        {
            return;
        }

        #endregion
    }
}

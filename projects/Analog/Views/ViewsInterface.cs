using Analog.Register;
using System.ComponentModel.Composition;
using System.Windows.Forms;

namespace Analog.Views
{
    /// <summary>
    /// Callback delegate that gets called when the view is closed
    /// Activities should be saved within the delegate
    /// </summary>
    /// <param name="data">data can be returned if needed</param>
    public delegate void ClosingView(object data = null);
    /// <summary>
    /// MODE and ANALYSIS views are listed separately; OTHER is never listed.
    /// </summary>
    public enum ViewType { MODE, ANALYSIS, OTHER,
        // The kinds the views name for themselves are all mode views.
        None = MODE, ADPD_CL = MODE, Time = MODE, INTERACTIVE_DUAL_VIEW = MODE, VT_NORMAL = MODE, ACTIVE_VIEW = MODE,
        ALL_IN_ONE_VIEW = MODE, AFE = MODE, EXTERNAL = MODE, MainView = MODE, Normal = MODE, Maintenance = MODE };

    /// <summary>
    /// IView interface defines a set of methods a view has to implement 
    /// in order to work with other parts of the application
    /// </summary>
    public interface IViewsInterface
    {
        /// <summary>
        /// Gets view type
        /// </summary>
        ViewType GetViewType { get; }

        /// <summary>
        /// Gets a name of a current view. 
        /// It has to be unique as it is used as a key.
        /// </summary>
        string GetName { get; }

        /// <summary>
        /// Gets or sets the delegate called when the view is closed.
        /// </summary>
        ClosingView ClosingDelegate { get; set; }

        /// <summary>
        /// Gets or sets the handler that manages the view.
        /// </summary>
        ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>
        /// This method gets called when the test send a new value.
        /// The view is then updated.
        /// </summary>
        /// <param name="obj">a new test that contains a new value</param>
        void Update(object obj);

        /// <summary>
        /// It creates a new view of a view.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns>true upon a success, false otherwise</returns>
        bool CreateView(Form owner, RegisterClass rc, int x, int y);

        /// <summary>
        /// It destroys a view of a view.
        /// </summary>
        /// <returns>true upon a success, false otherwise</returns>
        bool DestroyView(bool final = false);

        /// <summary>
        /// It focuses the view.
        /// </summary>
        void FocusView();
    }
}

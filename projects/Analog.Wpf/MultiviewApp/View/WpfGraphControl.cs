using RealTimeGraphX;
using RealTimeGraphX.WPF.Graphs;
using System.Windows;
using System.Windows.Controls;


namespace MultiviewApp.View
{
    /// <summary>
    /// Class WpfGraphControl.
    /// </summary>
    public class WpfGraphControl : Control
    {
        /// <summary>
        /// The controller property
        /// </summary>
        public static readonly DependencyProperty ControllerProperty = DependencyProperty.Register("Controller", typeof(IGraphController),
                                                                                                   typeof(WpfGraphControl), new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        public IGraphController Controller
        {
            // Backed by a dependency property so the controller can be set by data binding from a
            // view model.
            get { return (IGraphController)GetValue(ControllerProperty); }
            set { SetValue(ControllerProperty, value); }
        }

        /// <summary>
        /// Initializes static members of the <see cref="WpfGraphControl"/> class.
        /// </summary>
        static WpfGraphControl()
        {
            // Without this override the control would use the plain Control style and render
            // nothing; its template is looked up by this type key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WpfGraphControl), new FrameworkPropertyMetadata(typeof(WpfGraphControl)));
        }

    }
}

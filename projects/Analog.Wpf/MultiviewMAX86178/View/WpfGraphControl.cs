/*
 * A templated WPF control whose only state is the Controller dependency property, which defaults
 * to null. The static constructor points its default style key at this type, so its appearance
 * comes from a matching theme style.
 */
using RealTimeGraphX;
using System.Windows.Controls;
using System.Windows;


namespace MultiviewMAX86178.View
{
    public class WpfGraphControl : Control
    {
        public static readonly DependencyProperty ControllerProperty = DependencyProperty.Register("Controller", typeof(IGraphController), typeof(WpfGraphControl), new PropertyMetadata(null));

        static WpfGraphControl() => DefaultStyleKeyProperty.OverrideMetadata(typeof(WpfGraphControl), new FrameworkPropertyMetadata(typeof(WpfGraphControl)));

        public IGraphController Controller
        {
            get { return (IGraphController)GetValue(ControllerProperty); }
            set { SetValue(ControllerProperty, value); }
        }
    }
}

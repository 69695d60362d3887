// Stand-in for MaterialDesignThemes.Wpf's PopupBox (a button that opens its content in a popup): IsPopupOpen shows/hides the content, raising Opened/Closed.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class PopupBox : ContentControl
    {
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(PopupBox),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsPopupOpenChanged));
        public static readonly DependencyProperty StaysOpenProperty = DependencyProperty.Register("StaysOpen", typeof(bool), typeof(PopupBox), new PropertyMetadata(false));
        public static readonly DependencyProperty ToggleContentProperty = DependencyProperty.Register("ToggleContent", typeof(object), typeof(PopupBox), new PropertyMetadata(null));
        public static readonly RoutedEvent OpenedEvent = EventManager.RegisterRoutedEvent("Opened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupBox));
        public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupBox));

        public bool IsPopupOpen { get { return (bool)GetValue(IsPopupOpenProperty); } set { SetValue(IsPopupOpenProperty, value); } }
        /// <summary>
        /// Stored only: nothing here closes the box on an outside click.
        /// </summary>
        public bool StaysOpen { get { return (bool)GetValue(StaysOpenProperty); } set { SetValue(StaysOpenProperty, value); } }
        public object ToggleContent { get { return GetValue(ToggleContentProperty); } set { SetValue(ToggleContentProperty, value); } }

        public event RoutedEventHandler Opened
        {
            add { AddHandler(OpenedEvent, value); }
            remove { RemoveHandler(OpenedEvent, value); }
        }

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        static void OnIsPopupOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (PopupBox)d;
            var content = box.Content as UIElement;
            if (content != null)
            {
                // The content is shown inline by its Visibility, not in a popup as in Material
                // Design, and stays visible until IsPopupOpen first changes.
                content.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
            }
            box.RaiseEvent(new RoutedEventArgs((bool)e.NewValue ? OpenedEvent : ClosedEvent));
        }
    }
}

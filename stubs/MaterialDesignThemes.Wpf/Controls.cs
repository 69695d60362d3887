// Stand-in for MaterialDesignThemes.Wpf (DialogHost, Snackbar, SnackbarMessage): plain WPF controls with the members the code uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
[assembly: XmlnsPrefix("http://materialdesigninxaml.net/winfx/xaml/themes", "materialDesign")]

namespace MaterialDesignThemes.Wpf
{
    public delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs eventArgs);

    public class DialogClosingEventArgs : RoutedEventArgs
    {
        public DialogClosingEventArgs(object parameter, RoutedEvent routedEvent) : base(routedEvent)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }

    /// <summary>Hosts the window content; closing a dialog raises DialogClosing with the parameter it was closed with.</summary>
    public class DialogHost : ContentControl
    {
        public static readonly RoutedEvent DialogClosingEvent = EventManager.RegisterRoutedEvent(
            "DialogClosing", RoutingStrategy.Bubble, typeof(DialogClosingEventHandler), typeof(DialogHost));

        public event DialogClosingEventHandler DialogClosing
        {
            add { AddHandler(DialogClosingEvent, value); }
            remove { RemoveHandler(DialogClosingEvent, value); }
        }

        public void Close(object parameter)
        {
            RaiseEvent(new DialogClosingEventArgs(parameter, DialogClosingEvent));
        }
    }

    /// <summary>A message bar shown while IsActive is set.</summary>
    public class Snackbar : ContentControl
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(Snackbar),
                new PropertyMetadata(false, (d, e) => ((Snackbar)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        public Snackbar()
        {
            Visibility = Visibility.Collapsed;
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public SnackbarMessage Message
        {
            get { return Content as SnackbarMessage; }
            set { Content = value; }
        }
    }

    /// <summary>The text of a Snackbar with one action button, whose click raises ActionClick.</summary>
    public class SnackbarMessage : ContentControl
    {
        public static readonly RoutedEvent ActionClickEvent = EventManager.RegisterRoutedEvent(
            "ActionClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SnackbarMessage));

        public static readonly DependencyProperty ActionContentProperty =
            DependencyProperty.Register("ActionContent", typeof(object), typeof(SnackbarMessage), new PropertyMetadata(null));

        public object ActionContent
        {
            get { return GetValue(ActionContentProperty); }
            set { SetValue(ActionContentProperty, value); }
        }

        public event RoutedEventHandler ActionClick
        {
            add { AddHandler(ActionClickEvent, value); }
            remove { RemoveHandler(ActionClickEvent, value); }
        }
    }
}

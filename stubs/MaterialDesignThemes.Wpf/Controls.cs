// Stand-in for MaterialDesignThemes.Wpf (DialogHost, Snackbar with its Message, SnackbarMessage): plain WPF controls with the members the code uses.
using System.Windows;
using System.Windows.Controls;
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

        /// <summary>The value the dialog was closed with.</summary>
        public object Parameter { get; }
    }

    /// <summary>Hosts the window content; a dialog closing raises DialogClosing with the parameter it was closed with.</summary>
    public class DialogHost : ContentControl
    {
        public static readonly RoutedEvent DialogClosingEvent = EventManager.RegisterRoutedEvent(
            "DialogClosing", RoutingStrategy.Bubble, typeof(DialogClosingEventHandler), typeof(DialogHost));

        public event DialogClosingEventHandler DialogClosing
        {
            add { AddHandler(DialogClosingEvent, value); }
            remove { RemoveHandler(DialogClosingEvent, value); }
        }
    }

    /// <summary>A message bar holding a SnackbarMessage.</summary>
    public class Snackbar : ContentControl
    {
        /// <summary>The message shown: the bar's content.</summary>
        public SnackbarMessage Message
        {
            get { return Content as SnackbarMessage; }
            set { Content = value; }
        }

        /// <summary>Whether the bar is shown.</summary>
        public bool IsActive
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }

    /// <summary>The text of a Snackbar with one action, whose click raises ActionClick.</summary>
    public partial class SnackbarMessage : ContentControl
    {
        public static readonly RoutedEvent ActionClickEvent = EventManager.RegisterRoutedEvent(
            "ActionClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SnackbarMessage));

        public event RoutedEventHandler ActionClick
        {
            add { AddHandler(ActionClickEvent, value); }
            remove { RemoveHandler(ActionClickEvent, value); }
        }
    }
}

/*
 * Shows a status window that starts in a progress state with a fixed calibration message and can
 * then be switched to a success, warning or failure state. The message text and each element's
 * visibility are bindable properties, and because the window is its own DataContext, setting any
 * of them raises PropertyChanged so the XAML bindings refresh. Callers report an outcome through
 * SetProgressTextMessage, which also reveals the close control. The window closes on Escape, on
 * the OK button handler or through TerminateProgress.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace CustomMessageBoxMax
{
    public partial class AlertMessageMax : Window, INotifyPropertyChanged
    {

        private string textMessage;
        private Visibility progressVisibility;
        private Visibility successVisibility;
        private Visibility failureVisibility;
        private Visibility alertVisibility;
        private Visibility closeVisibility;

        public AlertMessageMax()
        {
            InitializeComponent();
            // Binding to itself lets the XAML read TextMessage and the Visibility properties
            // directly; without it those bindings would have no source.
            this.DataContext = this;

            // In the initial state only the progress element is visible, and the close control
            // stays hidden until a result is reported.
            TextMessage = "Clock Calibration in Progress";
            ProgressVisibility = Visibility.Visible;
            SuccessVisibility = Visibility.Collapsed;
            FailureVisibility = Visibility.Collapsed;
            AlertVisibility = Visibility.Collapsed;
            CloseVisibility = Visibility.Collapsed;
            // PreviewKeyDown tunnels, so Escape reaches this handler before any focused child
            // control can handle it.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        public string TextMessage
        {
            get { return textMessage; }
            set
            {
                textMessage = value;
                // Notifies on every set, even when the value has not changed.
                OnPropertyChanged("TextMessage");
            }
        }

        public Visibility ProgressVisibility
        {
            get { return progressVisibility; }
            set
            {
                progressVisibility = value;
                OnPropertyChanged("ProgressVisibility");
            }
        }

        public Visibility SuccessVisibility
        {
            get { return successVisibility; }
            set
            {
                successVisibility = value;
                OnPropertyChanged("SuccessVisibility");
            }
        }

        public Visibility FailureVisibility
        {
            get { return failureVisibility; }
            set
            {
                failureVisibility = value;
                OnPropertyChanged("FailureVisibility");
            }
        }

        public Visibility AlertVisibility
        {
            get { return alertVisibility; }
            set
            {
                alertVisibility = value;
                OnPropertyChanged("AlertVisibility");
            }
        }

        public Visibility CloseVisibility
        {
            get { return closeVisibility; }
            set
            {
                closeVisibility = value;
                OnPropertyChanged("CloseVisibility");
            }
        }

        /// <summary>
        /// Exactly one of the four state elements ends up Visible. Any type that is neither Success
        /// nor Warning, including Error or an undefined enum value, selects the failure view.
        /// </summary>
        public void SetProgressTextMessage(MessageTypeMax type,string content)
        {
            if (type == MessageTypeMax.Success)
            {
                TextMessage = content;
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Visible;
                FailureVisibility = Visibility.Collapsed;
                AlertVisibility = Visibility.Collapsed;
            }
            else if (type == MessageTypeMax.Warning)
            {
                TextMessage = content;
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Collapsed;
                FailureVisibility = Visibility.Collapsed;
                AlertVisibility = Visibility.Visible;
            }
            else
            {
                TextMessage = content;
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Collapsed;
                FailureVisibility = Visibility.Visible;
                AlertVisibility = Visibility.Collapsed;
            }

            // Set after whichever branch ran, so every result exposes the close control.
            CloseVisibility = Visibility.Visible;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        public void TerminateProgress()
        {
            this.Close();
        }



        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // Skips raising the event when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Grows the window by 10 and shrinks it back after 5 ms on the UI thread, so the final
            // height equals the original; the change makes WPF run layout again before the redraw
            // request.
            this.Height += 10;
            System.Threading.Thread.Sleep(5);
            this.Height -= 10;

            this.InvalidateVisual();
        }

    }

    /// <summary>
    /// Only Success and Warning are tested by name in SetProgressTextMessage; Error reaches the
    /// failure view as the fallback case.
    /// </summary>
    public enum MessageTypeMax
    {
        Success = 0,
        Warning = 1,
        Error = 2
    }
}

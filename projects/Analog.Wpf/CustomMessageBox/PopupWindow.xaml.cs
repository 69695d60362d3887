/*
 * Provides AlertMessage, a status window with the same progress-to-result flow as DialogWindow,
 * but driven by the MessageType enum and storing no result. It opens in a progress state with a
 * fixed calibration message. SetProgressTextMessage then swaps in the given text, one result icon
 * and the close control. Properties notify bindings through PropertyChanged, with DataContext =
 * this. OK, Escape and TerminateProgress only close the window.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace CustomMessageBox
{
    /// <summary>
    /// Interaction logic for PopupWindow.xaml
    /// </summary>
    public partial class AlertMessage : Window, INotifyPropertyChanged
    {
        private string textMessage;
        private Visibility progressVisibility;
        private Visibility successVisibility;
        private Visibility failureVisibility;
        private Visibility alertVisibility;
        private Visibility closeVisibility;

        /// <summary>
        /// Makes the window its own binding source, then shows the progress icon with a fixed
        /// message while the result icons and the close control stay collapsed.
        /// </summary>
        public AlertMessage()
        {
            InitializeComponent();
            this.DataContext = this;

            TextMessage = "Clock Calibration in Progress";
            ProgressVisibility = Visibility.Visible;
            SuccessVisibility = Visibility.Collapsed;
            FailureVisibility = Visibility.Collapsed;
            AlertVisibility = Visibility.Collapsed;
            CloseVisibility = Visibility.Collapsed;

            // Tunneling PreviewKeyDown catches Escape before a focused child control can handle
            // it.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        public string TextMessage
        {
            get
            {
                return textMessage;
            }
            set
            {
                textMessage = value;
                OnPropertyChanged("TextMessage");
            }
        }

        public Visibility ProgressVisibility
        {
            get
            {
                return progressVisibility;
            }
            set
            {
                progressVisibility = value;
                OnPropertyChanged("ProgressVisibility");
            }
        }
        public Visibility SuccessVisibility
        {
            get
            {
                return successVisibility;
            }
            set
            {
                successVisibility = value;
                OnPropertyChanged("SuccessVisibility");
            }
        }
        public Visibility FailureVisibility
        {
            get
            {
                return failureVisibility;
            }
            set
            {
                failureVisibility = value;
                OnPropertyChanged("FailureVisibility");
            }
        }
        public Visibility AlertVisibility
        {
            get
            {
                return alertVisibility;
            }
            set
            {
                alertVisibility = value;
                OnPropertyChanged("AlertVisibility");
            }
        }

        public Visibility CloseVisibility
        {
            get
            {
                return closeVisibility;
            }
            set
            {
                closeVisibility = value;
                OnPropertyChanged("CloseVisibility");
            }
        }
        /// <summary>
        /// Unlike DialogWindow, INFO joins Warning on the alert icon. Only Error, or a value
        /// outside the enum, reaches the failure icon. Example: (INFO, "Done") shows "Done" with
        /// the alert icon and the close control.
        /// </summary>
        public void SetProgressTextMessage(MessageType type,string content)
        {
            if (type == MessageType.Success)
            {
                TextMessage = content;
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Visible;
                FailureVisibility = Visibility.Collapsed;
                AlertVisibility = Visibility.Collapsed;    
            }
            else if (type == MessageType.Warning || type == MessageType.INFO)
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
            // Set for every type, so the close control appears as soon as any result is shown.
            CloseVisibility = Visibility.Visible;
        }

        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closes the window from code.
        /// </summary>
        public void TerminateProgress()
        {
            this.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check covers the case with no subscribers. Each string must match its property
        /// name exactly for the bound control to update.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Closes the window with no result recorded.
        /// </summary>
        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Height goes up by 10 and back down by 10, so the net size is unchanged. The 5 ms sleep
        /// blocks the UI thread between the two changes, and InvalidateVisual asks for a new
        /// render.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Window height update by 10
            this.Height = this.Height + 10;

            System.Threading.Thread.Sleep(5);

            // Restore the Height
            this.Height = this.Height - 10;

            this.InvalidateVisual();
        }
    }

    /// <summary>
    /// SetProgressTextMessage maps these values to three states: Success, Warning or INFO, and
    /// Error as the fallback.
    /// </summary>
    public enum MessageType
    {
        Success,
        Warning,
        Error,
        INFO
    }
}

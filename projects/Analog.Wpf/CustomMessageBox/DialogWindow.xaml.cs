/*
 * Shows a status window that opens in a progress state and is switched by SetProgressTextMessage
 * to a success, warning or failure state, each with its own icon, message text and a visible close
 * control. All view state lives in properties the window binds to itself through DataContext =
 * this, with each change announced via PropertyChanged. The OK and Cancel handlers store YES or NO
 * in messageDialog before closing. Escape and TerminateProgress close without touching it.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace CustomMessageBox
{
    /// <summary>
    /// Interaction logic for DialogWindow.xaml
    /// </summary>
    public partial class DialogWindow : Window, INotifyPropertyChanged
    {
        private string textMessage;
        private MessageDialog _messageDialog = MessageDialog.NO;
        private Visibility progressVisibility;
        private Visibility successVisibility;
        private Visibility failureVisibility;
        private Visibility alertVisibility;
        private Visibility closeVisibility;
        

        /// <summary>
        /// Sets the window as its own binding source, then puts it in the progress state: progress
        /// icon visible, the three result icons and the close control collapsed, with a fixed
        /// calibration message.
        /// </summary>
        public DialogWindow()
        {
            InitializeComponent();
            this.DataContext = this;

            TextMessage = "Clock Calibration in Progress";
            ProgressVisibility = Visibility.Visible;
            SuccessVisibility = Visibility.Collapsed;
            FailureVisibility = Visibility.Collapsed;
            AlertVisibility = Visibility.Collapsed;
            CloseVisibility = Visibility.Collapsed;

            // PreviewKeyDown is a tunneling event, so Escape reaches HandleEsc before a focused
            // child control can handle it.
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

        //Dialog
        public MessageDialog messageDialog
        {
            // If the window closes by Escape, the title bar or TerminateProgress, this stays at
            // its initial value, NO, so a caller reads it as not confirmed.
            get
            {
                return _messageDialog;
            }
            set
            {
                _messageDialog = value;
                OnPropertyChanged("messageDialog");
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
        /// Exactly one of the four state visibilities ends up Visible. Success selects the success
        /// icon and Warning the alert icon. Every other value, Error and Information alike, falls
        /// to the failure icon. Content replaces the text in all three branches.
        /// </summary>
        public void SetProgressTextMessage(DialogMessageType type, string content)
        {
            if (type == DialogMessageType.Success)
            {
                TextMessage = content;
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Visible;
                FailureVisibility = Visibility.Collapsed;
                AlertVisibility = Visibility.Collapsed;    
            }
            else if (type == DialogMessageType.Warning)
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
            // Runs for every type, so once a result is set the close control is shown. Nothing in
            // this class collapses it again.
            CloseVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Closes on Escape in any state, even while the progress state keeps the close control
        /// collapsed.
        /// </summary>
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closes the window from code and leaves messageDialog unchanged.
        /// </summary>
        public void TerminateProgress()
        {
            this.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check covers the time before any binding has subscribed. Each string must match
        /// its property name exactly, or the bound control will not update.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// The result is stored before Close, so a caller reading messageDialog after the window
        /// closes sees YES.
        /// </summary>
        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            messageDialog = MessageDialog.YES;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            messageDialog = MessageDialog.NO;
            this.Close();
        }

        /// <summary>
        /// Grows the window by 10 units and then shrinks it by the same amount, so the final Height
        /// equals the starting one. Each change marks the layout as needing an update.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Window height update by 10
            this.Height = this.Height + 10;

            // Blocks the UI thread for about 5 ms between the two height changes. Input and layout
            // on that thread wait until it returns.
            System.Threading.Thread.Sleep(5);

            // Restore the Height
            this.Height = this.Height - 10;

            // Requests a new render pass for the window after the height round trip.
            this.InvalidateVisual();
        }
    }

    /// <summary>
    /// In SetProgressTextMessage only Success and Warning get their own state; Error and
    /// Information both produce the failure state.
    /// </summary>
    public enum DialogMessageType
    {
        Success,
        Warning,
        Error,
        Information
    }
    /// <summary>
    /// Stored in DialogWindow.messageDialog: YES only from the OK button, NO from every other way
    /// of closing.
    /// </summary>
    public enum MessageDialog
    {
        YES,
        NO
    }
}

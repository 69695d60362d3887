/*
 * Status window for a clock calibration. It opens with a progress indicator and message, and is
 * then switched to a success, alert or failure result that the user can dismiss. The window is its
 * own data context, so the XAML binds directly to its text and visibility properties. Each of
 * those setters raises PropertyChanged to refresh the view. Callers create the window and later
 * call SetProgressTextMessage with the outcome. They may also close it themselves through
 * TerminateProgress instead of waiting for the OK button.
 */
using CustomMessageBox;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window, INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Backing fields are written only through the properties below, so every change reaches
        /// the bindings.
        /// </summary>
        string textMessage;
        public string TextMessage
        {
            get { return textMessage; }
            // The setter raises the notification even when the new value equals the old one.
            set
            {
                textMessage = value;
                OnPropertyChanged("TextMessage");
            }
        }
        Visibility progressVisibility;
        public Visibility ProgressVisibility
        {
            get { return progressVisibility; }
            set
            {
                progressVisibility = value;
                OnPropertyChanged("ProgressVisibility");
            }
        }
        Visibility successVisibility;
        public Visibility SuccessVisibility
        {
            get { return successVisibility; }
            set
            {
                successVisibility = value;
                OnPropertyChanged("SuccessVisibility");
            }
        }
        Visibility failureVisibility;
        public Visibility FailureVisibility
        {
            get { return failureVisibility; }
            set
            {
                failureVisibility = value;
                OnPropertyChanged("FailureVisibility");
            }
        }
        Visibility alertVisibility;
        public Visibility AlertVisibility
        {
            get { return alertVisibility; }
            set
            {
                alertVisibility = value;
                OnPropertyChanged("AlertVisibility");
            }
        }
        Visibility closeVisibility;
        public Visibility CloseVisibility
        {
            get { return closeVisibility; }
            set
            {
                closeVisibility = value;
                OnPropertyChanged("CloseVisibility");
            }
        }
        #endregion
        public ProgressWindow()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this window's own properties, so the initial
            // state set below shows on first render.
            this.DataContext = this;
            this.TextMessage = "Clock Calibration in Progress";
            // The initial state shows only the progress indicator, with no result label and no
            // close button.
            this.ProgressVisibility = Visibility.Visible;
            this.SuccessVisibility = Visibility.Collapsed;
            this.FailureVisibility = Visibility.Collapsed;
            this.AlertVisibility = Visibility.Collapsed;
            this.CloseVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Set the text to be displayed in the progress dialog box
        /// </summary>
        /// <param name="type">Result type</param>
        /// <param name="content">Text content</param>
        public void SetProgressTextMessage(CustomMessageBox.MessageType type, string content)
        {
            // Exactly one result label becomes visible. Any type other than Success or Warning (the alert) is
            // shown as Failure.
            if (type == CustomMessageBox.MessageType.Success)
            {
                this.TextMessage = content;
                this.ProgressVisibility = Visibility.Collapsed;
                this.SuccessVisibility = Visibility.Visible;
                this.FailureVisibility = Visibility.Collapsed;
                this.AlertVisibility = Visibility.Collapsed;
            }
            else if (type == CustomMessageBox.MessageType.Warning)
            {
                this.TextMessage = content;
                this.ProgressVisibility = Visibility.Collapsed;
                this.SuccessVisibility = Visibility.Collapsed;
                this.FailureVisibility = Visibility.Collapsed;
                this.AlertVisibility = Visibility.Visible;
            }
            else
            {
                this.TextMessage = content;
                this.ProgressVisibility = Visibility.Collapsed;
                this.SuccessVisibility = Visibility.Collapsed;
                this.FailureVisibility = Visibility.Visible;
                this.AlertVisibility = Visibility.Collapsed;
            }
            // The close button is shown only once a result has been set, whatever its type.
            this.CloseVisibility = Visibility.Visible;
        }

        public void TerminateProgress()
        {
            // Closes the window whatever its current state, so the caller can end the dialog
            // without the user pressing OK.
            this.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // The null-conditional call does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

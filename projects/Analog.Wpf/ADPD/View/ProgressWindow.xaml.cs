/*
 * A progress dialog window that binds to itself: it implements INotifyPropertyChanged and sets its
 * own DataContext, so the XAML can bind to a message string and five Visibility properties. Each
 * setter stores the value and raises PropertyChanged with its property name, even when the value
 * is unchanged. The window opens with the clock calibration message and only the progress
 * indicator visible. Outside code can move it to a success, failure or alert look by setting these
 * properties, and the OK button handler closes it.
 */
using ADPD.Model;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ADPD.View
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window,INotifyPropertyChanged
    {
        private string textMessage;
        private Visibility progressVisibility;
        private Visibility successVisibility;
        private Visibility failureVisibility;
        private Visibility alertVisibility;
        private Visibility closeVisibility;

        public string TextMessage
        {
  
            get { return textMessage; }
            set
            {
                textMessage = value;
                // The string must match the property name exactly, or bindings to it will not
                // refresh.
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

        public ProgressWindow()
        {
            InitializeComponent();

            // Binding to itself lets the XAML use these property names directly, with no separate
            // view model.
            DataContext = this;
            TextMessage = "Clock Calibration in Progress";
            ProgressVisibility = Visibility.Visible;
            SuccessVisibility = Visibility.Collapsed;
            FailureVisibility = Visibility.Collapsed;
            AlertVisibility = Visibility.Collapsed;
            CloseVisibility = Visibility.Collapsed;


        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            // The window itself is the sender, and nothing happens while no binding has
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            // Closing is the only action of the OK button; it sets no result for the caller.
            Close();
        }
    }
}

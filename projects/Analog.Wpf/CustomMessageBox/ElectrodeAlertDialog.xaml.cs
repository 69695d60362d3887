/*
 * Shows a fixed help message about touching the electrodes, with an icon chosen by the message
 * type given at construction. The constructor first sets a blank progress state. It then replaces
 * the title and content arguments with hard-coded text and calls SetProgressTextMessage, which
 * fills AlertTitle and TextMessage and switches the icon and close control. Bindings read these
 * values through DataContext = this and PropertyChanged. OK, Escape and TerminateProgress all
 * close the window without storing a result, so DontShowAgain is the only state a caller can read
 * back.
 */
using System.Windows;
using System.ComponentModel;

namespace CustomMessageBox
{
    /// <summary>
    /// Interaction logic for ElectrodeAlertDialog.xaml
    /// </summary>
    public partial class ElectrodeAlertDialog : Window, INotifyPropertyChanged
    {
        private string textMessage;
        private string _title;
        private Visibility progressVisibility;
        private Visibility successVisibility;
        private Visibility failureVisibility;
        private Visibility alertVisibility;
        private Visibility closeVisibility;
        /// <summary>
        /// Backing store for DontShowAgain. It is false until something sets it.
        /// </summary>
        private bool _isDontShow;
        /// <summary>
        /// Whatever is passed as title and content, the dialog shows the fixed text assigned below.
        /// Only type changes what appears, by choosing the success, alert or failure icon.
        /// </summary>
        public ElectrodeAlertDialog(DialogMessageType type, string title, string content)
        {
            InitializeComponent();
            this.DataContext = this;

            // These starting values last only until SetProgressTextMessage runs later in this
            // constructor, which collapses the progress icon and shows the close control.
            TextMessage = "";
            ProgressVisibility = Visibility.Visible;
            SuccessVisibility = Visibility.Collapsed;
            FailureVisibility = Visibility.Collapsed;
            AlertVisibility = Visibility.Collapsed;
            CloseVisibility = Visibility.Collapsed;

            title = "How to Touch Electrode";
            content = "Capacitance packets are generated continuously at 50Hz in stream mode and at 1Hz when NAND logging is done.\n\n\t• Touch and release the top touch sensor(CIN1), on top of the LCD display to see the capacitance varying and OUT1 values varying according to the register configuration. \n\n\t• Touch and release the bottom touch sensor(CIN2), on the metal electrodes underneath the Watch to see the capacitance varying  and OUT2 values varying according to the register configuration. \n\n Note : Once AD7156 view is used, delete AD7156 DCB, disconnect and reset the Watch before trying to use the LT application";
            // Called after the text is assigned so the shown state uses the fixed title and body.
            // Error and Information both land on the failure icon.
            SetProgressTextMessage(type,title,content);

            // Tunneling PreviewKeyDown lets Escape close the window before a focused child control
            // can handle the key.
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

        public string AlertTitle
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged("AlertTitle");
            }
        }
        /// <summary>
        /// A caller can read this after the window closes. It raises PropertyChanged like the other
        /// properties, so a bound control stays in sync.
        /// </summary>
        public bool DontShowAgain
        {
            get { return _isDontShow; }
            set { _isDontShow = value; OnPropertyChanged("DontShowAgain"); }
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
        /// AlertTitle and TextMessage are set before the branch, so every type updates them. The
        /// branch then leaves exactly one of the four icons Visible. For example, Warning shows the
        /// alert icon and the close control.
        /// </summary>
        public void SetProgressTextMessage(DialogMessageType type, string title, string content)
        {
            AlertTitle = title;
            TextMessage = content;
            if (type == DialogMessageType.Success)
            {
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Visible;
                FailureVisibility = Visibility.Collapsed;
                AlertVisibility = Visibility.Collapsed;    
            }
            else if (type == DialogMessageType.Warning)
            {
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Collapsed;
                FailureVisibility = Visibility.Collapsed;
                AlertVisibility = Visibility.Visible;
            }
            else
            {
                ProgressVisibility = Visibility.Collapsed;
                SuccessVisibility = Visibility.Collapsed;
                FailureVisibility = Visibility.Visible;
                AlertVisibility = Visibility.Collapsed;
            }
            // Shown for every type, so the dialog can always be dismissed after construction.
            CloseVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Escape closes the window in any state.
        /// </summary>
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closes the window from code. There is no result field for this or any other closing path
        /// to set.
        /// </summary>
        public void TerminateProgress()
        {
            this.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Guards against raising the event before any binding has subscribed. Each string must
        /// equal its property name for the bound control to refresh.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Closes without storing any result, unlike DialogWindow's OK handler, so a caller cannot
        /// tell which path closed the window.
        /// </summary>
        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Adds 10 to Height and then removes it, so the size ends where it started. The 5 ms sleep
        /// in between blocks the UI thread, and InvalidateVisual then requests a new render pass.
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
}

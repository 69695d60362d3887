/*
 * A selection button that shows an app name, a support label, an icon and a badge. Setting
 * AppName, DCBSupport or ImgSource stores the value and pushes it straight into the matching named
 * element. AppState is a dependency property; its change callback copies the new value into the
 * badge text. Clicks on the inner button are re-raised as OnAppClick.
 */
using MultiviewApp.Model;
using MultiviewApp.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace MultiviewApp.View.ViewControls
{
    /// <summary>
    /// Interaction logic for AppSelectionButton.xaml
    /// </summary>
    public partial class AppSelectionButton : UserControl
    {
        private string _appName;
        private string _dcbSupport;
        private ViewState _viewState = ViewState.NONE;
        private string _imgSource;
        public AppSelectionButton()
        {
            InitializeComponent();
        }

        public string AppName
        {
            get { return _appName; }
            set {
                _appName = value;
                this.lbl_AppSelection.Text = value;
            }
        }

        public string DCBSupport
        {
            get { return _dcbSupport; }
            set
            {
                _dcbSupport = value;
                this.lbl_DCBSupport.Text = value;
            }
        }

        public event EventHandler OnAppClick;

        private void Btn_AppSelection_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click is dropped. The sender passed on is this control, not
            // the inner button.
            OnAppClick?.Invoke(this, e);
        }
        public static readonly DependencyProperty AppStateProperty =
           DependencyProperty.Register("AppState", typeof(string),
               typeof(AppSelectionButton), new PropertyMetadata(new PropertyChangedCallback(OnAppStateChanged)));

        /// <summary>
        /// Only stored; setting it changes no visual element.
        /// </summary>
        public MultiviewApp.Util.ViewState ViewState { 
            get => _viewState; 
            set => _viewState = value; 
        }
        public string ImgSource { 
            get => _imgSource; 
            set {
                this._imgSource = value;
                this.img_AppIcon.Source = GetImage($"component/{value}");
            } 
        }

        public string AppState
        {
            get { return (string)GetValue(AppStateProperty); }
            set { SetValue(AppStateProperty, value); }
        }

        private static void OnAppStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var appControl = d as AppSelectionButton;
            // The property is registered on this type, so d is expected to be an
            // AppSelectionButton.
            appControl.OnAppStateChanged(e);

        }

        public void OnAppStateChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A null new value clears the badge; any other value is shown as its string form.
                this.App_Badge.Badge = e.NewValue != null ?
                    e.NewValue.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                // Exceptions are written to the console and swallowed, so a failed badge update
                // leaves the old badge in place.
                Console.WriteLine($"Exception in OnAppStateChanged API = {ex}");
            }
        }

        private static BitmapImage GetImage(string imageUri)
        {
            BitmapImage logo = new BitmapImage();
            // UriSource is set between BeginInit and EndInit so the image loads with its source
            // already assigned.
            logo.BeginInit();
            logo.UriSource = new Uri(@"pack://application:,,,/MultiviewApp;" + imageUri, UriKind.RelativeOrAbsolute);
            logo.EndInit();
            return logo;
        }

    }
}

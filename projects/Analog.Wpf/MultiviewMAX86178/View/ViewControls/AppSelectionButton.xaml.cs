/*
 * A selectable app tile in which each plain property stores its value and immediately pushes it
 * into a named child element, so setting AppName, CategoryName, IsCategoryVisible, DCBSupport or
 * ImgSource updates the visible text, visibility or icon at once. AppState is the only dependency
 * property, and its change callback drives the checkbox. Clicks are re-raised as OnAppClick with
 * this control as the sender. ViewState is only stored for callers and touches no UI.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using MultiviewMAX86178.Util;

namespace MultiviewMAX86178.View.ViewControls
{
    /// <summary>
    /// Interaction logic for AppSelectionButton.xaml
    /// </summary>
    public partial class AppSelectionButton : UserControl
    {
        string _appName, _cateGoryName, _dcbSupport, _imgSource;
        ViewState _viewState = ViewState.NONE;
        Visibility _isCateGoryVisible;

        public static readonly DependencyProperty AppStateProperty =
            DependencyProperty.Register("AppState", typeof(string),
                typeof(AppSelectionButton),
                new PropertyMetadata(OnAppStateChanged));

        public string AppName { get => this._appName;  set { this._appName = value; this.lbl_AppSelection.Text = value; } }
        public string CategoryName { get => this._cateGoryName; set { this._cateGoryName = value; this.lbl_App.Text = value; } }
        public Visibility IsCategoryVisible { get => this._isCateGoryVisible; set { this._isCateGoryVisible = value; this.lbl_App.Visibility = value; } }
        /// <summary>
        /// An empty string collapses the DCB label so it takes no layout space. Any other value,
        /// null included, makes it visible.
        /// </summary>
        public string DCBSupport { get => this._dcbSupport; set { this._dcbSupport = value; this.lbl_DCBSupport.Text = value; if (value == "") { this.lbl_DCBSupport.Visibility = Visibility.Collapsed; } else { this.lbl_DCBSupport.Visibility = Visibility.Visible; } } }
        public ViewState ViewState { get => this._viewState; set { this._viewState = value; } }

        public string ImgSource { get => this._imgSource; 
            set 
            { 
                this._imgSource = value;
                // The value is a path relative to the assembly root; GetImage receives it with
                // "component/" prefixed, as a pack URI resource path requires.
                this.img_AppIcon.Source = GetImage("component/" + value); 
            } 
        }

        public string AppState { get => (string)GetValue(AppStateProperty); set => SetValue(AppStateProperty, value); }

        /// <summary>
        /// WPF requires a static callback for the registration; this one forwards the change to the
        /// instance overload.
        /// </summary>
        private static void OnAppStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as AppSelectionButton)).OnAppStateChanged(e);
        }

        public void OnAppStateChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A null value leaves the checkbox unchanged. An empty string unchecks it, and any
                // other text checks it, so the state text is never otherwise interpreted.
                if (e.NewValue != null)
                {
                    if (e.NewValue.ToString() == "")
                    {
                        this.cb_SelectApp.IsChecked = false;
                    }
                    else
                    {
                        this.cb_SelectApp.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnAppStateChanged API = " + ex);
            }
        }

        public AppSelectionButton()
        {
            InitializeComponent();
        }

        public event EventHandler OnAppClick;

        private void Btn_AppSelection_Click(object sender, RoutedEventArgs e)
        {
            OnAppClick?.Invoke(this, e);
        }

        private static BitmapImage GetImage(string imageUri)
        {
            BitmapImage imageSource = new BitmapImage();
            imageSource.BeginInit();
            // Resolves the path inside the MultiviewMAX86178 assembly's resources; BeginInit and
            // EndInit bracket setting UriSource so the image loads once with it.
            imageSource.UriSource = new Uri("pack://application:,,,/MultiviewMAX86178;" + imageUri, UriKind.RelativeOrAbsolute);
            imageSource.EndInit();
            return imageSource;
        }
    }
}

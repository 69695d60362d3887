/*
 * Shows a user-settings window whose controls bind straight to the shared settings singleton.
 * Apply and cancel are passed on as events, and the window registers its own close method on that
 * singleton. Text typed into fields that use the input filter is limited to digits, dots and minus
 * signs.
 */
using MultiviewApp.Model;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for BCM_UserConfig.xaml
    /// </summary>
    public partial class BCM_UserConfig : Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        public BCM_UserConfig()
        {
            InitializeComponent();
            // Bindings in the window resolve against the shared model, so edits go straight into
            // SettingModel.Instance.
            this.DataContext = m_setting;
            // Replaces any close action registered by another config window.
            m_setting.CloseConfig = new Action(CloseConfig);
        }



        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this, e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();

        }
        public void CloseConfig()
        {
            try { this.Close(); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {


        }

        private void IsTextAllowed(object sender, TextCompositionEventArgs e)
        {
            // Matches one or more characters other than digits, '.' and '-'. Typing "5" or "-"
            // passes. Typing "a" matches, sets Handled and is rejected. Only the newly typed text
            // is checked, not the whole field.
            Regex regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text

            e.Handled = regex.IsMatch(e.Text);
        }
    }
}

/*
 * Collects user profile values in a settings window and filters keystrokes and pastes so the
 * entries stay numeric and bounded. Typed characters go through IsTextAllowed, which allows
 * digits, dot and minus with a whole-number limit of 300, or IsAgeTextAllowed, which allows digits
 * and minus with a limit of 99. Each rejects a character by setting e.Handled. Pastes into weight,
 * age and height are screened by OnPaste and OnAgePaste, which cancel the paste command. Apply,
 * Cancel and Close are forwarded as events, and the window stores its close routine on the shared
 * SettingModel singleton.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Analog.Generic;
using MultiviewApp.Model;



namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for BCM_UserProfile.xaml
    /// </summary>
    public partial class BCM_UserProfile : Window
    {
        private SettingModel m_setting = SettingModel.Instance;

        public BCM_UserProfile()
        {
            InitializeComponent();
            // This overwrites any close delegate another settings window stored on the singleton.
            m_setting.CloseConfig = CloseUserProfileConfig; //Event Creation

            // Weight and height share OnPaste and its limit of 300; age gets OnAgePaste, which
            // allows at most 99.
            DataObject.AddPastingHandler(tb_Weight, OnPaste);
            DataObject.AddPastingHandler(tb_Age, OnAgePaste);
            DataObject.AddPastingHandler(tb_Height, OnPaste);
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

        public void CloseUserProfileConfig()
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //Window controls
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        public event EventHandler OnCloseClicked;
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the configuration window, the close button raises its own OnCloseClicked
            // rather than the cancel event.
            OnCloseClicked?.Invoke(this, e);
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
            var textBox = sender as TextBox;
            String newText = textBox.Text;

            // The pattern is anchored only at the end. Because e.Text is a single typed character
            // here, it matches exactly when that character is not a digit, dot or minus.
            Regex regex = new Regex("[^0-9.-]+$"); //regex that matches disallowed text
            try
            {
                // Once the text already holds a dot followed by two digits, allowed characters
                // skip the check below; disallowed characters are still rejected by it.
                Match match = Regex.Match(newText, @"\.\d\d");
                if (!match.Success || regex.IsMatch(e.Text))
                {
                    if (regex.IsMatch(e.Text))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }

                // When text is selected, the typed character replaces it, so an allowed character
                // is accepted without the 300 check, which would otherwise test the old text with
                // the character appended.
                if (textBox.SelectionLength > 0 && !regex.IsMatch(e.Text))
                {
                    e.Handled = false;
                }
                else if (textBox.SelectionLength > 0)
                {
                    if (regex.IsMatch(e.Text))
                    {
                        e.Handled = true;
                    }
                }
                else if ((e.Text != ".") && !newText.Contains("."))
                {
                    try
                    {
                        if (Convert.ToUInt32(newText + e.Text) > 300)  //MAX allowed 300
                        {
                            string content = "Enter values less than 300";
                            AlertDialog.MessageBoxShow(content, "Warning", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.ERROR);
                            e.Handled = true;
                        }
                    }
                    catch
                    {
                        e.Handled = true;
                    }
                }
                else if ((e.Text == ".") && newText.Contains("."))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Any unexpected failure rejects the character instead of letting it through.
                e.Handled = true;
                Console.WriteLine("Exception in IsTextAllowed : " + ex);
            }


        }
        private void IsAgeTextAllowed(object sender, TextCompositionEventArgs e)
        {
            var textBox = sender as TextBox;
            String newText = textBox.Text;

            Regex regex = new Regex("[^0-9-]+$"); //regex that matches disallowed text
            try
            {
                // This pattern also rejects a dot, so age input accepts only digits and minus.
                if (regex.IsMatch(e.Text))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }


                // As in IsTextAllowed, replacing a selection skips the 99 limit.
                if (textBox.SelectionLength > 0 && !regex.IsMatch(e.Text))
                {
                    e.Handled = false;
                }
                else if ((e.Text != ".") && !newText.Contains("."))
                {
                    if (!regex.IsMatch(e.Text))
                    {
                        // Typing 9 after 9 gives 99, which passes; typing 0 after 10 gives 100,
                        // which shows the alert and is rejected. A minus is allowed by the pattern
                        // but fails Convert, so the outer catch rejects it.
                        if (Convert.ToUInt32(newText + e.Text) > 99)  //MAX allowed 99
                        {
                            string content = "Enter values less than 100";
                            AlertDialog.MessageBoxShow(content, "Warning", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.ERROR);
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = true;
                    }

                }
                else
                {
                    // Reached for a dot, which the first check has already rejected.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                e.Handled = true;
                Console.WriteLine("Exception in IsAgeTextAllowed : " + ex);
            }
        }
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Non-text data is not inspected, and the paste goes ahead unchanged.
            var isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
            if (!isText) return;

            var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            try
            {
                // Parsing the part after the last dot throws for empty or non-numeric text, so the
                // catch cancels such pastes. With no dot, the whole text is parsed. For example,
                // 150.25 passes, 12.345 fails the fraction limit of 99, and 301 fails the
                // whole-number limit of 300.
                uint integer = uint.Parse(text.Split('.').Last());
                if (text.Contains("."))
                {
                    if (uint.Parse(text.Split('.').Last()) > 99)
                    {
                        e.CancelCommand(); e.Handled = true;
                    }
                }
                if (uint.Parse(text.Split('.').First()) > 300)   //Max value allowed  300
                {
                    e.CancelCommand(); e.Handled = true;
                }
            }
            catch
            {
                // Setting both CancelCommand and Handled stops the paste from being applied.
                e.CancelCommand(); e.Handled = true;
            }
        }
        private void OnAgePaste(object sender, DataObjectPastingEventArgs e)
        {
            var isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
            if (!isText) return;

            var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            try
            {
                // These are the same checks as OnPaste with the whole-number limit lowered to 99.
                // A fractional part up to 99 still passes, so pasting 25.5 is accepted even though
                // typing a dot is not.
                uint integer = uint.Parse(text.Split('.').Last());
                if (text.Contains("."))
                {
                    if (uint.Parse(text.Split('.').Last()) > 99)
                    {
                        e.CancelCommand(); e.Handled = true;
                    }
                }
                if (uint.Parse(text.Split('.').First()) > 99)   //Max value allowed  99
                {
                    e.CancelCommand(); e.Handled = true;
                }
            }
            catch
            {
                e.CancelCommand(); e.Handled = true;
            }
        }
    }
}

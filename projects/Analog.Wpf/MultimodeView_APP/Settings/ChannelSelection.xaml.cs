/*
 * Drives one button whose caption switches between the two names given by the LED1Name and
 * LED2Name dependency properties. A change to LED1Name updates the caption only while it still
 * shows the old first name. Each click swaps the caption between the current two names.
 */
using Analog.Generic;
using MultimodeView_APP.Filter;
using MultimodeView_APP.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for ChannelSelection.xaml
    /// </summary>
    public partial class ChannelSelection : UserControl
    {
       
        public ChannelSelection()
        {
            this.InitializeComponent();
            // Runs in the constructor before any binding has set LED1Name; the LED1Name change
            // callback fills in the content once the binding supplies it.
            BtnLEDSelection.Content = LED1Name;
        }

        /// <summary>
        /// Registered with a change callback, so every new LED1Name value reaches the instance
        /// handler below, including the first value a binding supplies.
        /// </summary>
        public static readonly DependencyProperty LED1NameProperty =
                               DependencyProperty.Register("LED1Name", typeof(string), typeof(ChannelSelection),
            new PropertyMetadata(OnLED1Name_TextChanged));

        public string LED1Name
        {
            get { return (string)GetValue(LED1NameProperty); }
            set { SetValue(LED1NameProperty, value); }
        }

        private static void OnLED1Name_TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uc = d as ChannelSelection;
            uc.OnLED1Name_TextChanged(e);
        }

        public void OnLED1Name_TextChanged(DependencyPropertyChangedEventArgs e)
        {
            // The caption is replaced only while it is empty or still equals the previous
            // LED1Name. For example, caption "A" with LED1Name changing from "A" to "B" becomes
            // "B", while a caption already switched to "C" stays "C".
            if (BtnLEDSelection.Content == null || Equals(BtnLEDSelection.Content, e.OldValue))
                BtnLEDSelection.Content = e.NewValue;
        }


        public static readonly DependencyProperty LED2NameProperty =
                              DependencyProperty.Register("LED2Name", typeof(string), typeof(ChannelSelection),
           new PropertyMetadata(OnLED2Name_TextChanged));

        public string LED2Name
        {
            get { return (string)GetValue(LED2NameProperty); }
            set { SetValue(LED2NameProperty, value); }
        }

        private static void OnLED2Name_TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uc = d as ChannelSelection;
            uc.OnLED2Name_TextChanged(e);
        }

        public void OnLED2Name_TextChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The object-to-string == compares references: if Content is the same string instance
            // as LED1Name, the caption moves to LED2Name, otherwise it goes back to LED1Name.
            if (BtnLEDSelection.Content == LED1Name)
            {
                BtnLEDSelection.Content = LED2Name;

            }
            else
            {
                BtnLEDSelection.Content = LED1Name;
            }
        }
    }
}

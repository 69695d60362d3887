/*
 * Provides a button whose label toggles between two LED names, LED1Name and LED2Name. Both are
 * dependency properties, so XAML can bind them. Each click swaps the label to the other name. A
 * change to LED1Name relabels the button only while it still shows the old name.
 */
using System.Windows;
using System.Windows.Controls;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for ChannelSelection.xaml
    /// </summary>
    public partial class ChannelSelection : UserControl
    {
        /// <summary>
        /// Both names are dependency properties so they can be bound from XAML. Their change
        /// callbacks forward to instance hooks.
        /// </summary>
        public static readonly DependencyProperty LED1NameProperty = DependencyProperty.Register("LED1Name", typeof(string), typeof(ChannelSelection), new PropertyMetadata(OnLED1Name_TextChanged));
        public static readonly DependencyProperty LED2NameProperty = DependencyProperty.Register("LED2Name", typeof(string), typeof(ChannelSelection), new PropertyMetadata(OnLED2Name_TextChanged));    
        
        public ChannelSelection()
        {
            InitializeComponent();

            // LED1Name has no default, so this sets the label to null. The first LED1Name value
            // from a binding then passes the old-value check in OnLED1Name_TextChanged, because
            // null equals null.
            BtnLEDSelection.Content = LED1Name;
        }

        public string LED1Name
        {
            get
            {
                return (string)GetValue(LED1NameProperty);
            }
            set
            {
                SetValue(LED1NameProperty, value);
            }
        }

        private static void OnLED1Name_TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Forwards the change to the instance hook of the control whose value changed.
            var cts = d as ChannelSelection;
            cts.OnLED1Name_TextChanged(e);
        }
        public void OnLED1Name_TextChanged(DependencyPropertyChangedEventArgs e)
        {
            // Equals compares by value, so the label follows the rename only while it still shows
            // the old LED1 name. If the button has been toggled to LED2, the label is left alone.
            // For example, label LED1, old LED1 and new Red gives Red.
            if (Equals(BtnLEDSelection.Content, e.OldValue))
            {
                BtnLEDSelection.Content = e.NewValue;
            }
        }

        public string LED2Name
        {
            get
            {
                return (string)GetValue(LED2NameProperty);
            }
            set
            {
                SetValue(LED2NameProperty, value);
            }
        }

        private static void OnLED2Name_TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cts = d as ChannelSelection;
            cts.OnLED2Name_TextChanged(e);
        }
        public void OnLED2Name_TextChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Content is typed object, so == compares references here. It matches when the label
            // holds the same string instance that LED1Name returns, which is the case after it was
            // assigned from LED1Name. Any other label switches to LED1Name.
            if(BtnLEDSelection.Content == LED1Name)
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

/*
 * User control holding a mux button labelled "Single" and exposing a BtnMuxName dependency
 * property. The static property-changed callback casts the sender and forwards the change
 * arguments to the instance overload of the same name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for muxSelection.xaml
    /// </summary>
    public partial class MuxSelection : UserControl
    {
        public MuxSelection()
        {
            InitializeComponent();
            // The button text is set directly here and is not bound to BtnMuxName.
            BtnMux.Content = "Single";
        }

        /// <summary>
        /// No default value is given, so BtnMuxName reads null until it is set; the callback runs
        /// on each change.
        /// </summary>
        public static readonly DependencyProperty BtnMuxNameProperty = DependencyProperty.Register("BtnMuxName", typeof(string), typeof(MuxSelection), new PropertyMetadata(OnBtnMuxName_TextChanged));

        public string BtnMuxName { get => (string)GetValue(BtnMuxNameProperty); set => SetValue(BtnMuxNameProperty, value); }

        private static void OnBtnMuxName_TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with MuxSelection as owner, so the sender is a
            // MuxSelection.
            MuxSelection control = d as MuxSelection;
            control.OnBtnMuxName_TextChanged(e);
        }

        public void OnBtnMuxName_TextChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}

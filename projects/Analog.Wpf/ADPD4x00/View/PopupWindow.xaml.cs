/*
 * Lets the borderless floating window be moved by dragging it with the left mouse button.
 */
using System.Windows;
using System.Windows.Input;

namespace ADPD4x00.View
{
    public partial class FloatingWindow : Window
    {
        public FloatingWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}

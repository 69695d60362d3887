/*
 * Window the user can move by pressing and dragging with the left mouse button.
 */
using System.Windows;
using System.Windows.Input;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// FloatingWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FloatingWindow : Window
    {
        public FloatingWindow()
        {
            InitializeComponent();
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is true inside this left-button-down
            // handler.
            DragMove();
        }
    }
}

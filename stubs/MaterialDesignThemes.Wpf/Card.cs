// Stand-in for MaterialDesignThemes.Wpf's Card (a panel framing its content): a plain WPF ContentControl.
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class Card : ContentControl
    {
    }
}

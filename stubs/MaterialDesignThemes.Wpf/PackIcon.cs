// Stand-in for MaterialDesignThemes.Wpf's PackIcon (an icon picked by Kind): a blank placeholder control keeping its Kind.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        ArrowCollapseDown, ArrowCollapseUp, ArrowEnter, Call, CallIn, Close, FinanceChart, Information, OpenInApp,
        PageLast, PlaylistPlus, PlaylistRemove, Settings, WindowClose, WindowMaximize
    }

    public class PackIcon : Control
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register("Kind", typeof(PackIconKind), typeof(PackIcon), new PropertyMetadata(default(PackIconKind)));

        public PackIconKind Kind { get { return (PackIconKind)GetValue(KindProperty); } set { SetValue(KindProperty, value); } }
    }
}

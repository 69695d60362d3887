// Stand-in for MaterialDesignThemes.Wpf's Badged (content with a badge in its corner): a plain content control keeping its Badge.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class Badged : ContentControl
    {
        public static readonly DependencyProperty BadgeProperty = DependencyProperty.Register("Badge", typeof(object), typeof(Badged), new PropertyMetadata(null));

        /// <summary>What the badge shows (null: no badge).</summary>
        public object Badge { get { return GetValue(BadgeProperty); } set { SetValue(BadgeProperty, value); } }
    }
}

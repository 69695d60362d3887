// Stand-in for Dragablz's TabablzControl (tear-off tab control): a plain WPF TabControl, its tabs selected by SelectedIndex.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://dragablz.net/winfx/xaml/dragablz", "Dragablz")]

namespace Dragablz
{
    public class TabablzControl : TabControl
    {
    }
}

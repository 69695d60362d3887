// Stand-in for MetroFramework's style enums: the members the project sets.
namespace MetroFramework
{
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow }
    public enum MetroThemeStyle { Default, Light, Dark }
    public enum MetroLabelSize { Small, Medium, Tall }
    public enum MetroLabelWeight { Light, Regular, Bold }
    public enum MetroCheckBoxSize { Small, Medium, Tall }
    public enum MetroCheckBoxWeight { Light, Regular, Bold }
    public enum MetroButtonSize { Small, Medium, Tall }
    public enum MetroButtonWeight { Light, Regular, Bold }
    public enum MetroTextBoxSize { Small, Medium, Tall }
    public enum MetroTextBoxWeight { Light, Regular, Bold }
    public enum MetroComboBoxWeight { Light, Regular, Bold }
    public enum MetroTabControlSize { Small, Medium, Tall }
    public enum MetroTabControlWeight { Light, Regular, Bold }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType { None, Flat, DropShadow, SystemShadow, AeroShadow }
    public enum MetroFormBorderStyle { None, FixedSingle }
}

// The code imports these namespaces without using a type of them; a namespace is seen by other assemblies only
// through a type it holds.
namespace MetroFramework.Components { internal static class NamespaceMarker { } }
namespace MetroFramework.Drawing { internal static class NamespaceMarker { } }
namespace MetroFramework.Interfaces { internal static class NamespaceMarker { } }
namespace MetroFramework.Native { internal static class NamespaceMarker { } }
namespace MetroFramework.Design { internal static class NamespaceMarker { } }

// Stands in for the HR Apps panels' own project resources (HR_Applications.Properties.Resources).
using System.Drawing;

namespace HR_Applications.Properties
{
    /// <summary>
    /// The images the panels read: the lead-on/off electrode pictures, and the waiting animation of
    /// the heart rate, as blank placeholders.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap ecgSelected { get { return Blank(); } }
        internal static Bitmap ecgUnselected { get { return Blank(); } }
        internal static Bitmap loader_Big { get { return Blank(); } }
    }
}

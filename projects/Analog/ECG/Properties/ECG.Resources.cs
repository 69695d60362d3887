// Stands in for the ECG view's own project resources (ECG.Properties.Resources).
using System.Drawing;

namespace ECG.Properties
{
    /// <summary>
    /// The images the ECG view reads: the lead-on/off electrode pictures and the waiting
    /// animation of the heart rate, as blank placeholders.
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

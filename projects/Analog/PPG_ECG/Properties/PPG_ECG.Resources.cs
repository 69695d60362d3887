// Stand-in for the PPG-ECG view's Properties/Resources (the electrode images it reads): blank placeholders.
using System.Drawing;

namespace PPG_ECG.Properties
{
    /// <summary>The electrode-contact images of the PPG-ECG view, by the names it reads: blank placeholders.</summary>
    internal static class Resources
    {
        static Bitmap Blank() { return new Bitmap(48, 48); }

        internal static Bitmap ecgSelected { get { return Blank(); } }
        internal static Bitmap ecgUnselected { get { return Blank(); } }
    }
}

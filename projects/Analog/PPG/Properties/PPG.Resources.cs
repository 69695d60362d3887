// Stand-in for the PPG view's Properties/Resources (the heart images of its HRV tab): blank placeholders.
using System.Drawing;

namespace PPG.Properties
{
    /// <summary>The HRV-validity images of the PPG view, by the names it reads: blank placeholders.</summary>
    internal static class Resources
    {
        static Bitmap Blank() { return new Bitmap(32, 32); }

        internal static Bitmap RoundHeart_green { get { return Blank(); } }
        internal static Bitmap RoundHeart_red { get { return Blank(); } }
    }
}

// Stand-in for the SpO2 view's Properties/Resources (the motion indicator images it reads): blank placeholders.
using System.Drawing;

namespace SPO2.Properties
{
    /// <summary>The motion indicator images of the SpO2 view, by the names it reads: blank placeholders.</summary>
    internal static class Resources
    {
        static Bitmap Blank() { return new Bitmap(24, 24); }

        internal static Bitmap GreenBall { get { return Blank(); } }
        internal static Bitmap RedBall { get { return Blank(); } }
    }
}

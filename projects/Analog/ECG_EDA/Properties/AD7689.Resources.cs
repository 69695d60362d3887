using System.Drawing;

namespace ECG_EDA.Properties
{
    /// <summary>
    /// The resources of the AD7689 (ECG/EDA) view's own project: the electrode info images, blank placeholders.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap ecgSelected { get { return Blank(); } }
        internal static Bitmap ecgUnselected { get { return Blank(); } }
    }
}

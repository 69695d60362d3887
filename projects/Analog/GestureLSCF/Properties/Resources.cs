// Stands in for the Resources.resx of the gesture control: each image it names is a blank placeholder.
using System.Drawing;

namespace GestureLSCF.Properties
{
    /// <summary>
    /// A static class, so its images are reached only through the properties below; none of them
    /// caches, and nothing here disposes what it hands out.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A new transparent image on every read, as a generated resource getter hands out a new bitmap.
        /// </summary>
        private static Bitmap Blank()
        {
            // Every property shares this 48 by 48 size, smaller than the 64 by 64 images of the
            // GESTURE view's Resources.
            return new Bitmap(48, 48);
        }

        /// <summary>
        /// Each getter calls Blank afresh, so a stored image and a new read of the same property
        /// are never the same instance, though their pixels match.
        /// </summary>
        internal static Bitmap Arrow_left_g { get { return Blank(); } }
        internal static Bitmap Arrow_left { get { return Blank(); } }
        internal static Bitmap Arrow_right_g { get { return Blank(); } }
        internal static Bitmap Arrow_right { get { return Blank(); } }
        internal static Bitmap Arrow_up { get { return Blank(); } }
        internal static Bitmap Arrow_up_g { get { return Blank(); } }
        internal static Bitmap Arrow_down { get { return Blank(); } }
        internal static Bitmap Arrow_down_g { get { return Blank(); } }
        /// <summary>
        /// An arrow and its _g partner, like Arrow_NE_g and Arrow_NE, return equal blanks, so
        /// swapping them on a control changes nothing visible.
        /// </summary>
        internal static Bitmap Arrow_NE_g { get { return Blank(); } }
        internal static Bitmap Arrow_NE { get { return Blank(); } }
        internal static Bitmap Arrow_SE { get { return Blank(); } }
        internal static Bitmap Arrow_SE_g { get { return Blank(); } }
        internal static Bitmap Arrow_SW_g { get { return Blank(); } }
        internal static Bitmap Arrow_SW { get { return Blank(); } }
        internal static Bitmap Arrow_NW { get { return Blank(); } }
        internal static Bitmap Arrow_NW_g { get { return Blank(); } }
        internal static Bitmap round_1_g { get { return Blank(); } }
        internal static Bitmap round_2 { get { return Blank(); } }
        internal static Bitmap Zoom_icon { get { return Blank(); } }
        internal static Bitmap Zoom_In_icon { get { return Blank(); } }
        internal static Bitmap Zoom_Out_icon { get { return Blank(); } }
        /// <summary>
        /// The _Dim double arrows likewise match their plain partners pixel for pixel.
        /// </summary>
        internal static Bitmap Arrow_double_left_icon { get { return Blank(); } }
        internal static Bitmap Arrow_double_left_icon_Dim { get { return Blank(); } }
        internal static Bitmap Arrow_double_right_icon { get { return Blank(); } }
        internal static Bitmap Arrow_double_right_icon_Dim { get { return Blank(); } }
        /// <summary>
        /// The tilt images and their HL partners share this size, so switching one for the other
        /// keeps a control's layout.
        /// </summary>
        internal static Bitmap tiltLeft { get { return Blank(); } }
        internal static Bitmap tiltRight { get { return Blank(); } }
        internal static Bitmap tiltUp { get { return Blank(); } }
        internal static Bitmap tiltDown { get { return Blank(); } }
        internal static Bitmap tiltLeftHL { get { return Blank(); } }
        internal static Bitmap tiltRightHL { get { return Blank(); } }
        internal static Bitmap tiltUpHL { get { return Blank(); } }
        internal static Bitmap tiltDownHL { get { return Blank(); } }
        /// <summary>
        /// Names are matched by exact spelling, verical_ccw beside vertical_cw included; renaming
        /// one breaks each reader of it at compile time.
        /// </summary>
        internal static Bitmap verical_ccw { get { return Blank(); } }
        internal static Bitmap vertical_cw { get { return Blank(); } }
        internal static Bitmap verical_cwy { get { return Blank(); } }
        internal static Bitmap verical_ccwy { get { return Blank(); } }
        internal static Bitmap backward { get { return Blank(); } }
        internal static Bitmap delaybackward { get { return Blank(); } }
        internal static Bitmap forward { get { return Blank(); } }
        internal static Bitmap delayforward { get { return Blank(); } }
        /// <summary>
        /// enter, pause and round_double, like all the rest, give images a caller may resize or
        /// draw on without affecting later reads.
        /// </summary>
        internal static Bitmap enter { get { return Blank(); } }
        internal static Bitmap pause { get { return Blank(); } }
        internal static Bitmap round_double { get { return Blank(); } }
        internal static Bitmap zoomRulerGrady { get { return Blank(); } }
        internal static Bitmap zoomIndicator { get { return Blank(); } }
    }
}

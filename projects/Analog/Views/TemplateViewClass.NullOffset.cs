namespace Analog.Views
{
    public partial class TemplateViewClass
    {
        /// <summary>
        /// Null offset of the views (the smoke view's DC control): set when the offset is given by hand, and
        /// once it has been calculated. Static, so every view derived from TemplateViewClass shares them.
        /// </summary>
        public static bool ManualNullOffset, NullOffsetCalculated;
    }
}

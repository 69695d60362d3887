namespace Analog.Views
{
    /// <summary>
    /// The ADXL view's state that its high-level window shares: the window clears isHighlevelopen when it
    /// closes. There is no ADXL view itself (the main window asks for "ADXL Device", which no view
    /// exports), so this holds only what the high-level window reads and writes.
    /// </summary>
    public class ADXL
    {
        private static readonly ADXL m_instance = new ADXL();

        public static ADXL Instance => m_instance;

        public bool isHighlevelopen;
    }
}

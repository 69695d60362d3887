namespace Analog.Views
{
    /// <summary>
    /// Source class 6
    /// </summary>
    internal class ADPDCLSource6
    {
        /// <summary>
        /// Empty constructor; the class holds no state.
        /// </summary>
        public ADPDCLSource6()
        {
        }
    }

    /// <summary>
    /// Source class 9
    /// </summary>
    internal class ADPDCLSource9
    {
        /// <summary>
        /// Empty constructor; the class holds no state.
        /// </summary>
        public ADPDCLSource9()
        {
        }
    }

    /// <summary>
    /// Source class 5
    /// </summary>
    internal class ADPDCLSource5
    {
        /// <summary>
        /// Empty constructor; the class holds no state.
        /// </summary>
        public ADPDCLSource5()
        {
        }
    }
}

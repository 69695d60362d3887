using MVVM_Framework;

namespace MultiviewApp
{
    /// <summary>
    /// The multiview main view model, as far as the Gen2 main window uses it.
    /// </summary>
    public partial class MultiViewModel : BaseViewModel
    {
        /// <summary>
        /// Whether the multiview graphs keep scrolling with new data.
        /// </summary>
        public static bool IsAutoScrollOn = true;

        /// <summary>
        /// Stops the graphs' auto scroll; the main window calls it before the program shuts down.
        /// </summary>
        public static void TurnOffAutoScroll()
        {
            IsAutoScrollOn = false;
        }
    }
}

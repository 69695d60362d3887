using System.Collections.Generic;
using Analog.Generic;

namespace MultiviewMAX86178
{
    /// <summary>
    /// The MAX86178 multiview application's main window, as far as the rest of the application reads it: the active
    /// applications with the streams each runs; the MAX86178 configuration window sets its slot's stream, the data handler
    /// starts and stops the applications by it (as MultiviewApp.MultiView's list).
    /// </summary>
    public partial class MultiView
    {
        public static Dictionary<AppName, StreamInfo[]> dict_activeApps_multiview = new Dictionary<AppName, StreamInfo[]>();
    }
}

using System.Collections.Generic;
using Analog.Generic;

namespace MultiviewMAX86178
{
    /// <summary>
    /// 045's main window (missing in the first commit, XAML and code): what the rest of 045 reads of it, the active applications
    /// with the streams each runs; the MAX86178 configuration window sets its slot's stream, the data handler starts and stops the
    /// applications by it (as 044's twin list).
    /// </summary>
    public partial class MultiView
    {
        public static Dictionary<AppName, StreamInfo[]> dict_activeApps_multiview = new Dictionary<AppName, StreamInfo[]>();
    }
}

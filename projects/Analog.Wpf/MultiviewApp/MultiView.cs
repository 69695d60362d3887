using System.Collections.Generic;
using Analog.Generic;

namespace MultiviewApp
{
    /// <summary>
    /// The multiview application's active apps, each with the ADPD slots it uses (none for an app of its own stream):
    /// the settings windows and view models fill it, the data parser (DataHandler.MultiView.MultiviewDataParser) starts
    /// and stops the apps by it.
    /// </summary>
    public static class MultiView
    {
        public static Dictionary<AppName, SlotType[]> dict_activeApps_multiview = new Dictionary<AppName, SlotType[]>();
    }
}

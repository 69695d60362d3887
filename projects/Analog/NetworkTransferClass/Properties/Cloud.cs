using System.Configuration;

namespace NetworkTransferClass.Properties
{
    /// <summary>
    /// The log window's cloud settings (Properties.Cloud, used by Filelog_Progress_new): the last log downloaded
    /// from the board and not yet confirmed uploaded, and the counters of the browser-upload spot check and
    /// of the integrity mismatches. Kept per user.
    /// </summary>
    internal sealed class Cloud : ApplicationSettingsBase
    {
        static readonly Cloud defaultInstance = (Cloud)Synchronized(new Cloud());

        public static Cloud Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string lastdownloaded_filename
        {
            get { return (string)this["lastdownloaded_filename"]; }
            set { this["lastdownloaded_filename"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int spotcheck_count
        {
            get { return (int)this["spotcheck_count"]; }
            set { this["spotcheck_count"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int integrity_mismatch_count
        {
            get { return (int)this["integrity_mismatch_count"]; }
            set { this["integrity_mismatch_count"] = value; }
        }
    }
}

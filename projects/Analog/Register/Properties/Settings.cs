using System.Configuration;

namespace Analog.Register.Properties
{
    /// <summary>The user settings RegisterClass keeps: the display format chosen per register.</summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        /// <summary>"register=format" pairs (format 0 hex, 1 decimal), as a connection string.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RegisterViewType
        {
            get { return (string)this["RegisterViewType"]; }
            set { this["RegisterViewType"] = value; }
        }
    }
}

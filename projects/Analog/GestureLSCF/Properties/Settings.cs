// Stands in for the Settings.settings of the gesture control: the thresholds it saves, with its designer values as defaults.
using System.Configuration;

namespace GestureLSCF.Properties
{
    /// <summary>
    /// ApplicationSettingsBase stores each value under its property name through the indexer. When
    /// no saved value exists, it falls back to the DefaultSettingValue text converted to int.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that access from several threads is
        /// serialized; Default always returns this one wrapper.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("200")]
        public int dIThreshold
        {
            // The key string must equal the property name, since each value is registered under
            // its property's name; a mismatch makes the indexer throw.
            get { return (int)this["dIThreshold"]; }
            // A set value changes only in memory until Save is called on this instance.
            set { this["dIThreshold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("15")]
        public int HoverThreshold
        {
            get { return (int)this["HoverThreshold"]; }
            set { this["HoverThreshold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("8")]
        public int ClickThreshold
        {
            get { return (int)this["ClickThreshold"]; }
            set { this["ClickThreshold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("40")]
        public int ZoomThreshold
        {
            get { return (int)this["ZoomThreshold"]; }
            set { this["ZoomThreshold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("15")]
        public int TiltThreshold
        {
            get { return (int)this["TiltThreshold"]; }
            set { this["TiltThreshold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int MinNumPnts
        {
            get { return (int)this["MinNumPnts"]; }
            set { this["MinNumPnts"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("45")]
        public int DiagonalThreshold
        {
            get { return (int)this["DiagonalThreshold"]; }
            set { this["DiagonalThreshold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("6")]
        public int GestureDetectLength
        {
            get { return (int)this["GestureDetectLength"]; }
            set { this["GestureDetectLength"] = value; }
        }

        /// <summary>
        /// Each threshold is user-scoped, so a saved change applies to the current user only and
        /// leaves the declared defaults for others.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int ZAngleThreshold
        {
            get { return (int)this["ZAngleThreshold"]; }
            set { this["ZAngleThreshold"] = value; }
        }
    }
}

/*
 * Supplies the view's toolbar images and its stored user settings as nested static members. Every
 * image property builds a new blank 16 by 16 bitmap on each read. Settings derives from
 * ApplicationSettingsBase and exposes one synchronized shared instance through Default. Its
 * properties read and write values through the base indexer by string key. The attribute defaults
 * apply until a stored value exists.
 */
using System.Configuration;
using System.Drawing;

namespace Analog.Views
{
    public partial class TemplateViewClass
    {
        /// <summary>
        /// The resources and settings of the view base: toolbar images are blank placeholders; the
        /// settings are the ones the configuration window keeps.
        /// </summary>
        public static class Properties
        {
            internal static class Resources
            {
                /// <summary>
                /// Each call allocates a new bitmap, so two reads of the same property never return
                /// the same object, and the caller owns the one it gets.
                /// </summary>
                private static Bitmap Blank()
                {
                    return new Bitmap(16, 16);
                }

                /// <summary>
                /// Every property below goes through Blank, so all images are identical empty 16 by
                /// 16 bitmaps whatever their names.
                /// </summary>
                internal static Bitmap LoadfromCloud { get { return Blank(); } }
                internal static Bitmap OpenFromLocal { get { return Blank(); } }
                internal static Bitmap Read { get { return Blank(); } }
                internal static Bitmap Run { get { return Blank(); } }
                internal static Bitmap UDPTransfer { get { return Blank(); } }
                internal static Bitmap UDPTransferEnabled { get { return Blank(); } }
                internal static Bitmap Write { get { return Blank(); } }
                internal static Bitmap add { get { return Blank(); } }
                internal static Bitmap apply { get { return Blank(); } }
                internal static Bitmap apply1 { get { return Blank(); } }
                internal static Bitmap clock { get { return Blank(); } }
                internal static Bitmap commands { get { return Blank(); } }
                internal static Bitmap debug { get { return Blank(); } }
                internal static Bitmap disk { get { return Blank(); } }
                internal static Bitmap log { get { return Blank(); } }
                internal static Bitmap modecalibration { get { return Blank(); } }
                internal static Bitmap pause { get { return Blank(); } }
                internal static Bitmap play { get { return Blank(); } }
                internal static Bitmap power { get { return Blank(); } }
                internal static Bitmap reset { get { return Blank(); } }
                internal static Bitmap save_dcfg { get { return Blank(); } }
                internal static Bitmap settings { get { return Blank(); } }
                internal static Bitmap sigma { get { return Blank(); } }
                internal static Bitmap statistics { get { return Blank(); } }
                internal static Bitmap stop { get { return Blank(); } }
                internal static Bitmap subtract { get { return Blank(); } }
                internal static Bitmap sweep { get { return Blank(); } }
                internal static Bitmap update { get { return Blank(); } }
            }

            public sealed class Settings : ApplicationSettingsBase
            {
                /// <summary>
                /// Synchronized wraps the instance so calls on it from several threads are
                /// serialized; the static initializer creates it once, and Default always returns
                /// it.
                /// </summary>
                private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

                public static Settings Default
                {
                    get { return defaultInstance; }
                }

                /// <summary>
                /// User scoped, so the value can be changed at run time and kept per user by Save;
                /// the string "0" is converted to an int when nothing is stored yet.
                /// </summary>
                [UserScopedSetting]
                [DefaultSettingValue("0")]
                public int ConfigTabIndex
                {
                    // The indexer key must match the property name exactly, and the cast assumes
                    // the stored value is an int.
                    get { return (int)this["ConfigTabIndex"]; }
                    set { this["ConfigTabIndex"] = value; }
                }

                [UserScopedSetting]
                [DefaultSettingValue("False")]
                public bool Is_HighLevelConfig_hidden_ADPD
                {
                    // The string "False" in the attribute becomes the bool default; as above, the
                    // key must equal the property name.
                    get { return (bool)this["Is_HighLevelConfig_hidden_ADPD"]; }
                    set { this["Is_HighLevelConfig_hidden_ADPD"] = value; }
                }
            }
        }
    }
}

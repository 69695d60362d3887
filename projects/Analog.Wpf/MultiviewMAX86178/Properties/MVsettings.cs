/*
 * Exposes two per-user settings, UC_Setting and flagScroll, through one shared Default instance
 * backed by ApplicationSettingsBase. That class stores values by key and falls back to the
 * attribute defaults when nothing has been saved.
 */
using System.Diagnostics;
		
namespace MultiviewMAX86178.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class MVsettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so the indexer can be used from several threads, and
        /// every caller shares this one object.
        /// </summary>
        private static MVsettings defaultInstance = ((MVsettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MVsettings())));
		
		public static MVsettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Reads and writes go through the string key, which must match the property name. Until a
        /// value is stored, the text "None" is returned.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string UC_Setting {
            get {
                return ((string)(this["UC_Setting"]));
            }
            set {
                this["UC_Setting"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true. A changed value carries over to later runs only after Save is called
        /// on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool flagScroll {
            get {
                return ((bool)(this["flagScroll"]));
            }
            set {
                this["flagScroll"] = value;
            }
        }
    }
}

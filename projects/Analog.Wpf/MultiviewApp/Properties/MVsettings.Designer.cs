namespace MultiviewApp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class MVsettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MVsettings defaultInstance = ((MVsettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MVsettings())));
        
        public static MVsettings Default {
            get {
                return defaultInstance;
            }
        }
        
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

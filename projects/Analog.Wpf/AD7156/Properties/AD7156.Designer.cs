namespace AD7156.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class AD7156 : global::System.Configuration.ApplicationSettingsBase {
        
        private static AD7156 defaultInstance = ((AD7156)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AD7156())));
        
        public static AD7156 Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ElectrodeAlertShow {
            get {
                return ((bool)(this["ElectrodeAlertShow"]));
            }
            set {
                this["ElectrodeAlertShow"] = value;
            }
        }
    }
}

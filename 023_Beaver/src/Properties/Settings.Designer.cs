namespace Beaver.Properties {
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Collections.Generic;
    using BeaverDll.Common;
    using System.Runtime.CompilerServices;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
        }
        
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(((string)(null)))]
        public FormLocationCache dicTest {
            get {
                return ((FormLocationCache)(this["dicTest"]));
            }
            set {
                this["dicTest"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FensterKleinGross {
            get {
                return ((bool)(this["FensterKleinGross"]));
            }
            set {
                this["FensterKleinGross"] = value;
            }
        }
        

		public FormLocation globalGet(string s)
		{
			if (dicTest == null)
			{ dicTest = new FormLocationCache(new Dictionary<string, FormLocation>()); }
			Dictionary<string, FormLocation> dic = dicTest.dic;
			if (!dic.ContainsKey(s))
			{
				dic.Add(s, new FormLocation(300, 300));
				
			}
			FormLocation x;
			dic.TryGetValue(s, out x);
			return x;
		}

		public void globalSet(string s, FormLocation loc)
		{
			if (dicTest == null)
			{ dicTest = new FormLocationCache(new Dictionary<string, FormLocation>()); }
			Dictionary<string, FormLocation> dic = dicTest.dic;
			if (dic.ContainsKey(s))
			{
				dic.Remove(s);
			}
			dic.Add(s, loc);

		}

		private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
		{
		}

		private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		
	}
		
	
}

/*
 * Keeps form locations per key in user-scoped application settings. The dic property maps a
 * FormLocationCache onto the setting named dic, and globalGet and globalSet read and write its
 * inner dictionary, creating the cache on first use. Neither method calls Save, so changes stay in
 * the in-memory settings.
 */
using System.Collections.Generic;
using BeaverDll.Common;

namespace SeldeNia.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance for thread-safe access, and Default always
        /// returns that wrapper.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BeaverDll.Common.FormLocationCache dic {
            get {
                return ((BeaverDll.Common.FormLocationCache)(this["dic"]));
            }
            set {
                this["dic"] = value;
            }
        }

        public BeaverDll.Common.FormLocation globalGet(string s)
        {
            // Assigning dic goes through the setting indexer, so the new empty cache becomes the
            // stored setting value.
            if (dic == null)  dic = new FormLocationCache(new Dictionary<string, FormLocation>());
            Dictionary<string, FormLocation> d = dic.dic;
            // An unknown key is stored with FormLocation(300, 300) before being returned, so every
            // key that is read once stays in the cache.
            if (!d.ContainsKey(s)) d.Add(s, new FormLocation(300, 300));
            FormLocation retVal = null;
            d.TryGetValue(s, out retVal);
            return retVal;
        }

        public void globalSet(string s, BeaverDll.Common.FormLocation loc)
        {
            if (dic == null) dic = new FormLocationCache(new Dictionary<string, FormLocation>());
            Dictionary<string, FormLocation> d = dic.dic;
            // Replaces any existing entry for the key. A null loc is stored as given.
            if(d.ContainsKey(s)) d.Remove(s);
            d.Add(s, loc);
        }
    }
}

using System;
using System.Collections.Generic;

namespace BeaverDll.Common
{
    /// <summary>
    /// Holds the dialog positions by dialog name, as one user setting.
    /// </summary>
    [Serializable]
    public class FormLocationCache
    {
        public Dictionary<string, FormLocation> dic;

        public FormLocationCache() { }

        public FormLocationCache(Dictionary<string, FormLocation> dic)
        {
            this.dic = dic;
        }
    }
}

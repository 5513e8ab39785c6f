/*
 * Holds user settings in the static config, a form-location cache keyed by string, and stores it
 * as JSON in user.config under Globals.mStandardPath. Load must run before config is read, and it
 * writes a fresh empty configuration first if no file exists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BeaverDll.Common
{
    public class GlobalConfiguration
    {
		
        public static Config config;
        public static void Save()
        {
            // 创建dir目录
            var baseDir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\AppData\\Local\\Calmevex_AG\\raltaLia";
            // Creates the per-user folder under the local application data path if it is missing;
            // the file itself goes to Globals.mStandardPath.
            if (!System.IO.Directory.Exists(baseDir))
            {
                System.IO.Directory.CreateDirectory(baseDir);
            }
            var file = Globals.mStandardPath + "user.config";

            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }
            System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(config));
        }
        public static void Load()
        {
            // 创建dir目录
            var baseDir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\AppData\\Local\\Calmevex_AG\\raltaLia";
            if (!System.IO.Directory.Exists(baseDir))
            {
                System.IO.Directory.CreateDirectory(baseDir);
            }

            var file = Globals.mStandardPath + "user.config";
            // Init then Save create the file, so the read below has one to deserialize.
            if (!System.IO.File.Exists(file))
            {
                Init();
                Save();
            }
            config = JsonConvert.DeserializeObject<Config>(System.IO.File.ReadAllText(file));
        }

        public static void Init()
        {
            
                config = new Config()
                {

                    formLocationCache = new Dictionary<string, FormLocation>()
                };
            
        }
        public class Config
        {
            public Dictionary<string, FormLocation> formLocationCache { get; set; }
        }
    }
}

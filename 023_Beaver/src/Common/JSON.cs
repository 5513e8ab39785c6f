/*
 * Persists one object as JSON in a file under the Calmevex_AG local application data folder.
 * Import falls back to a caller-supplied factory when the file is missing or deserializes to null,
 * and it writes that default back through Export so later imports find it.
 */
using BeaverDll.Common;
using Newtonsoft.Json;
using System;
using System.IO;

namespace Beaver.Common
{
    public class JSON
    {
        private string Path;

        public JSON(string Path)
        {
            // The path given is relative to the Calmevex_AG folder under local application data;
            // that folder is not created here.
            this.Path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\" + Path;
        }

        /// <summary>
        /// If the file is missing or holds the JSON literal null, the factory result is saved and
        /// returned. Malformed JSON throws from DeserializeObject instead.
        /// </summary>
        public T Import<T>(Callable<T> callable)
        {
            if (!File.Exists(this.Path))
            {
                T temp = callable();
                this.Export(temp);
                return temp;
            }

            T t = JsonConvert.DeserializeObject<T>(System.IO.File.ReadAllText(this.Path));

            if (t != null) return t;

            T temp2 = callable();
            this.Export(temp2);
            return temp2;

        }

        /// <summary>
        /// File.CreateText overwrites any existing file. The callback runs before the writer is
        /// disposed, so the data may not yet be flushed to disk when it is called.
        /// </summary>
        public void Export<T>(T t, Action<T> callback)
        {
            using (StreamWriter file = File.CreateText(this.Path))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(file, t);
                callback?.Invoke(t);
            }
        }

        public void Export<T>(T t)
        {
            this.Export(t, null);
        }

        public string getPath()
        {
            return this.Path;
        }
    }
}

/*
 * Wraps Dropbox HTTP API calls and the local file handling around them, using folders under the
 * Calmevex_AG directory in local application data. Private helpers build one HttpClient per call,
 * apply a caller-supplied lambda that sets the bearer token, serialize a string dictionary of
 * arguments to JSON, send it, and block on `.Result` until the reply arrives. The public methods
 * combine these helpers with zip packing and unpacking. Downloaded documents are stored locally
 * with an .xdb extension and renamed to .xml before being packed for upload. Small .ini files in
 * the Downloads folder record the Dropbox path that a local document belongs to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Beaver.Common
{
    public class DropBoxAPI
    {
        private static DropBoxAPI instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static DropBoxAPI getInstance()
        {
            if (instance == null)
            {

                instance = new DropBoxAPI();

            }
            return instance;
        }

        /// <summary>
        /// A parameterless factory whose result type must be a NameValueCollection or a subclass of
        /// it.
        /// </summary>
        public delegate T Callable<T>() where T : NameValueCollection;

        /// <summary>
        /// Sends the arguments as a JSON body and parses the reply as a JSON object. A reply that
        /// is not a JSON object makes JObject.Parse throw.
        /// </summary>
        private JObject post(string url, Action<HttpClient> action, Action<Dictionary<string, string>> paramAction)
        {
            HttpClient client = new HttpClient();
            action(client);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            paramAction(parameters);
            string _params = JsonConvert.SerializeObject(parameters);
            HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
            requestMessage.Content = new StringContent(_params);
            requestMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            return JObject.Parse(client.SendAsync(requestMessage).Result.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Download endpoints take their arguments in a header instead of the body, so the request
        /// carries no content. The response body is the file itself, and the file's metadata comes
        /// back in a response header.
        /// </summary>
        private JObject download(string url, Action<HttpClient> clientAction, string fileName, Action<Dictionary<string, string>> action, string ending)
        {
            HttpClient client = new HttpClient();
            clientAction(client);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            action(parameters);
            string _params = JsonConvert.SerializeObject(parameters);
            // For example, a path argument is sent as the header value {"path":"Docs/a.zip"}.
            client.DefaultRequestHeaders.Add("Dropbox-API-Arg", _params);

            HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
            IEnumerable<string> result;
            using (HttpResponseMessage response = client.SendAsync(requestMessage).Result)
            {
                // A non-success status throws here, before any local file is deleted or created.
                response.EnsureSuccessStatusCode();
                string temppath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                // The local name swaps ".xml" for ".xdb", so "a.xml" is saved as a.xdb, while
                // "a.zip" keeps its name.
                if (!Directory.Exists(temppath + "\\Calmevex_AG\\Downloads\\"))
                {
                    Directory.CreateDirectory(temppath + "\\Calmevex_AG\\Downloads\\");
                }

                if (File.Exists(temppath + "\\Calmevex_AG\\Downloads\\" + fileName.Replace(".xml", ".xdb")))
                {
                    File.Delete(temppath + "\\Calmevex_AG\\Downloads\\" + fileName.Replace(".xml", ".xdb"));
                }

                using (Stream streamToReadFrom = response.Content.ReadAsStreamAsync().Result)
                using (Stream streamToWriteTo = new FileStream(temppath + "\\Calmevex_AG\\Downloads\\" + fileName.Replace(".xml",  ".xdb"), FileMode.Create))
                {
                    streamToReadFrom.CopyTo(streamToWriteTo);
                }
                // The metadata JSON in this header is what callers read fields such as name and
                // path_display from.
                response.Headers.TryGetValues("Dropbox-Api-Result", out result);
            }
            return JObject.Parse(result.First());
        }

        /// <summary>
        /// Uploads the local file at `file` as raw octet-stream bytes and passes the target path
        /// and mode in the Dropbox-API-Arg header. The reply is parsed as a JSON object.
        /// </summary>
        private JObject upload(string url, Action<HttpClient> clientAction, Action<Dictionary<string, string>> action, string file)
        {
            HttpClient client = new HttpClient();
            clientAction(client);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            action(parameters);
            string _params = JsonConvert.SerializeObject(parameters);
            client.DefaultRequestHeaders.Add("Dropbox-API-Arg", _params);
            client.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/octet-stream");
            HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);

            // The whole file is read into memory before sending.
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(file)))
            {
                requestMessage.Content = new StreamContent(stream);
                requestMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                return JObject.Parse(client.SendAsync(requestMessage).Result.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// Posts JSON arguments like `post`, but deserializes the reply into an EntryList. On any
        /// failure it shows a message box containing the raw reply and returns null instead of
        /// throwing.
        /// </summary>
        private EntryList @get(string url, Action<HttpClient> action, Action<Dictionary<string, string>> paramAction)
        {
            HttpClient client = new HttpClient();
            action(client);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            paramAction(parameters);
            string _params = JsonConvert.SerializeObject(parameters);
            HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
            requestMessage.Content = new StringContent(_params);
            requestMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            string v = client.SendAsync(requestMessage).Result.Content.ReadAsStringAsync().Result;
            try
            {
                EntryList entryList = JsonConvert.DeserializeObject<EntryList>(v);
                // A reply without an entries array deserializes with entries null. Throwing here
                // sends that case to the same message box as a parse error.
                if (entryList.entries == null)
                {
                    throw new NullReferenceException();
                }
                return entryList;
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("DropBox API-Key fehlerhaft oder falsch eingerichtet \n\n " + v);
            }

            return null;
        }

        //-------------------------------------------
        //Datei hochladen
        public JObject UploadFile(string folder, string file, string path, string auth)
        {
            // The Dropbox path is folder + "/" + the file name, with ".xdb" turned into ".xml".
            // For example, folder "Docs" and file "x.zip" give "Docs/x.zip", and the local file
            // read is `path`.
            return upload("https://content.dropboxapi.com/2/files/upload",
                (client => {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", auth);
                }),
                (parameters =>
                {
                    parameters.Add("path", folder + "/" + file.Replace(".xdb", ".xml"));
                    // Add mode asks Dropbox to add the file as a new entry rather than overwrite
                    // an existing one.
                    parameters.Add("mode", "add");
                }),
                path);
        }

        //Datei herunterladen
        public JObject DownloadFile(string folder, string filename, Action<string> finished, string ending, string auth)
        {
            string path = folder + "/" + filename;
            return download("https://content.dropboxapi.com/2/files/download",
                (client =>
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", auth);
                }),
                filename,
                (parameters =>
                {
                    parameters.Add("path", path);
                }), ending);
        }

        //-------------------------------------------
        //Dateien eines verzeichnis holen
        public EntryList GetDirs(string path, string auth)
        {
            // Returns null when the listing call fails, so callers must check for null before
            // using entries.
            EntryList entryList = @get("https://api.dropboxapi.com/2/files/list_folder",
                client =>
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", auth);
                },
                parameters =>
                {
                    parameters.Add("path", path);
                });
            if (entryList == null)
            {
                return null;
            }
            if (entryList.entries == null)
            {
                return null;
            }
            return entryList;
        }

        //-------------------------------------------
        //Datei herunterladen entpacken und die zip datei löschen
        public string DownloadUnpackDeleteZip(string folder, string filename, string ending, string auth)
        {
            // Downloads a zip, extracts it into the Downloads folder, renames each extracted .xml
            // to .xdb, writes an .ini holding the zip's Dropbox display path, deletes the zip, and
            // returns the expected document path.
            string path = "";
            // The file is saved under Calmevex_AG\Downloads, but extraction and renaming below use
            // the Calmevex_AG\Downloads folder.
            JObject result = DownloadFile(folder, filename, null, "zip", auth);
            string temppath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The local zip path uses the name Dropbox reports in its metadata, not the requested
            // file name.
            path = temppath + "\\Calmevex_AG\\Downloads\\" + (string)result["name"];

            // For example, filename "Plan.zip" and ending "xdb" give Downloads\Plan.xdb, and the
            // matching .ini is Downloads\Plan.ini.
            string newPath = temppath + "\\Calmevex_AG\\Downloads\\" + filename.Replace(".zip", "") + "." + ending;

            // Old copies are removed first because ExtractToDirectory throws if a file it would
            // write already exists.
            if (System.IO.File.Exists(newPath))
            {
                System.IO.File.Delete(newPath);
            }
            if (System.IO.File.Exists(newPath.Replace("." + ending, ".ini")))
            {
                System.IO.File.Delete(newPath.Replace("." + ending, ".ini"));
            }
            ZipFile.ExtractToDirectory(path, temppath + @"\Calmevex_AG\Downloads", Encoding.UTF8);
            // This renames every file in the Downloads folder, not only the newly extracted ones.
            RenameFiles(temppath + @"\Calmevex_AG\Downloads", ".xml", @".xdb");
            System.IO.File.WriteAllLines(newPath.Replace("." + ending, ".ini"), new string[] { (string)result["path_display"] });

            System.IO.File.Delete(path);
            return newPath;
        }

        //-------------------------------
        //lädt die exportierten markeriehen Dokumente hoch auf dropbox in einer zip datei und löscht anschließend die zip auf pc
        public void ZipUploadDelete(string folder, string filename, string path, string ending, string auth)
        {
            // Stages a copy of the document in a folder named after `filename`, zips that folder,
            // and uploads the zip. It then removes the staging folder and the zip and writes an
            // .ini that points to the uploaded path.
            string temppath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string ini = temppath + @"\Calmevex_AG\Downloads\" + filename + ".ini";
            if (!System.IO.Directory.Exists(temppath + @"\Calmevex_AG\" + filename))
            {
                System.IO.Directory.CreateDirectory(temppath + @"\Calmevex_AG\" + filename);
            }
            if (!System.IO.Directory.Exists(temppath + @"\Calmevex_AG\Downloads"))
            {
                System.IO.Directory.CreateDirectory(temppath + @"\Calmevex_AG\Downloads");
            }
            // Strips a leading slash, so "/Docs" becomes "Docs" and the upload path becomes
            // "Docs/name.zip".
            if (folder.StartsWith("/"))
            {
                folder = folder.Substring(1);
            }
            if (System.IO.File.Exists(ini))
            {
                System.IO.File.Delete(ini);
            }
            // File.Copy below does not overwrite, so an existing Downloads\filename.xdb must be
            // gone when ending is "xdb".
            if (System.IO.File.Exists(ini.Replace(".ini", ".xdb")))
            {
                System.IO.File.Delete(ini.Replace(".ini", ".xdb"));
            }
            // The source is `path` with ".zip" replaced by "." + ending. It is copied twice: as
            // filename.xml into the staging folder to be zipped, and into Downloads under its own
            // ending.
            System.IO.File.Copy(path.Replace(".zip", "." + ending), temppath + @"\Calmevex_AG\" + filename + @"\" + filename + ".xml");
            System.IO.File.Copy(path.Replace(".zip", "." + ending), temppath + @"\Calmevex_AG\Downloads\" + filename + "." + ending);
            // CreateFromDirectory throws if the target zip already exists, so leftovers from an
            // interrupted run block this call.
            ZipFile.CreateFromDirectory(temppath + @"\Calmevex_AG\" + filename, temppath + @"\Calmevex_AG\" + filename + ".zip");
            Task task = new Task(() => {
                // The zip built above is uploaded.
                UploadFile(folder, filename + ".zip", temppath + @"\Calmevex_AG\" + filename + ".zip", auth);
            });
            // RunSynchronously executes the upload on the current thread, so the cleanup after
            // Wait only runs once the upload has finished or thrown. The upload reply is
            // discarded.
            task.RunSynchronously();
            task.Wait();
            System.IO.Directory.Delete(temppath + @"\Calmevex_AG\" + filename, true);
            System.IO.File.Delete(temppath + @"\Calmevex_AG\" + filename + ".zip");

            // The .ini holds folder + "/" + filename + ".zip".
            System.IO.File.WriteAllLines(ini, new string[] { folder + "/" + filename + ".zip" });
        }

        /// <summary>
        /// Zips the entire Downloads folder, including its .ini files, and uploads the zip to
        /// folder/filename.zip. Files go through an .xdb-to-.xml rename before packing and are
        /// renamed back afterwards.
        /// </summary>
        public void ZipFolderUploadDelete(string folder, string filename, string auth)
        {
            string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (folder.StartsWith("/"))
            {
                folder = folder.Substring(1);
            }

            // Files are packed with .xml names; the rename back after zipping keeps the local
            // copies as .xdb.
            RenameFiles(tempPath + @"\Calmevex_AG\Downloads", ".xdb", ".xml");

            if (System.IO.File.Exists(tempPath + @"\Calmevex_AG\" + filename + ".zip"))
            {
                System.IO.File.Delete(tempPath + @"\Calmevex_AG\" + filename + ".zip");
            }
            // The zip is created in the Calmevex_AG folder rather than inside Downloads, so it
            // does not end up packing itself.
            ZipFile.CreateFromDirectory(tempPath + @"\Calmevex_AG\Downloads", tempPath + @"\Calmevex_AG\" + filename + ".zip");

            RenameFiles(tempPath + @"\Calmevex_AG\Downloads", ".xml", ".xdb");

            Task task = new Task(() => {
                UploadFile(folder, filename + ".zip", tempPath + @"\Calmevex_AG\" + filename + ".zip", auth);
            });
            // The .ini is written before the upload runs and records folder + "/" + filename
            // without the .zip suffix.
            System.IO.File.WriteAllLines(tempPath + @"\Calmevex_AG\Downloads\" + filename + ".ini", new string[] { folder + "/" + filename });
            task.RunSynchronously();
            task.Wait();

            System.IO.File.Delete(tempPath + @"\Calmevex_AG\" + filename + ".zip");
        }

        public void ZipFileUploadDelete(string folder, string filename, string auth)
        {
            string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Zips a single document: Downloads\filename.xdb is copied into a staging folder as
            // filename.xml, zipped, uploaded, and then the staging folder and zip are deleted. The
            // copy throws if the staging folder already holds that .xml.
            if (!System.IO.Directory.Exists(tempPath + @"\Calmevex_AG\" + filename))
            {
                System.IO.Directory.CreateDirectory(tempPath + @"\Calmevex_AG\" + filename);
            }
            if (folder.StartsWith("/"))
            {
                folder = folder.Substring(1);
            }
            System.IO.File.Copy(tempPath + @"\Calmevex_AG\Downloads\" + filename + @".xdb", tempPath + @"\Calmevex_AG\" + filename + @"\" + filename + ".xml");
            ZipFile.CreateFromDirectory(tempPath + @"\Calmevex_AG\" + filename, tempPath + @"\Calmevex_AG\" + filename + ".zip");
            Task task = new Task(() => {
                UploadFile(folder, filename + ".zip", tempPath + @"\Calmevex_AG\" + filename + ".zip", auth);
            });
            task.RunSynchronously();
            task.Wait();
            System.IO.Directory.Delete(tempPath + @"\Calmevex_AG\" + filename, true);
            System.IO.File.Delete(tempPath + @"\Calmevex_AG\" + filename + ".zip");
        }

        /// <summary>
        /// Renames only the top-level files of `folder`. A file whose changed name already exists
        /// makes File.Move throw.
        /// </summary>
        private void RenameFiles(string folder, string inEnding, string outEnding)
        {
                DirectoryInfo d = new DirectoryInfo(folder);
                foreach (var file in d.GetFiles())
                {
                    // Replace acts on the full path, so every occurrence of inEnding anywhere in
                    // it changes. For example, ...\Downloads\a.xml becomes ...\Downloads\a.xdb.
                    System.IO.File.Move(file.FullName, file.FullName.Replace(inEnding, outEnding));
                }
        }

        //-------------------------------
        //Legt ein Verzeichnis in dropbox an.
        public void CreateDir(string path, string auth)
        {
            // Asks Dropbox to create the folder at `path`; the reply is ignored.
            post("https://api.dropboxapi.com/2/files/create_folder_v2",
                (client) => {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", auth);
                },
                (parameters) => {
                    parameters.Add("path", path);
                }
                );
        }

        /// <summary>
        /// Matches the list_folder reply, where each entry stays an untyped JSON object.
        /// </summary>
        public class EntryList
        {
            public List<JObject> entries { get; set; }
        }
    }

}

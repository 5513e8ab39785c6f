using DevComponents.AdvTree;
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Drawing;
using Beaver.Properties;


namespace Beaver.Common.FTP {
    public class FtpConnection {

        FtpConfiguration config;
        /// <summary>
        /// Both icons come from resources embedded beside MDIParent and are scaled to 16x16. Every
        /// node this instance creates shares these two Bitmap objects.
        /// </summary>
        private Bitmap iconPath = new Bitmap(new Bitmap(typeof(MDIParent), "Images.open_new.ico"),new Size(16,16));
        /// <summary>
        /// Used only for nodes whose name ends in ".xml".
        /// </summary>
        private Bitmap filePath = new Bitmap(new Bitmap(typeof(MDIParent), "Images.New.ico"), new Size(16, 16));

        public FtpConnection(FtpConfiguration config) {
            this.config = config;
        }

        /// <summary>
        /// Stores the local file under its bare file name in the configured folder with STOR. The
        /// optional callback runs only if UploadFile returns without throwing.
        /// </summary>
        public void UploadFile(string file, Action callback)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(config.UserName, config.Password);
                client.UploadFile("ftp://" + config.Address + config.Folder + "/" + Path.GetFileName(file), "STOR", file);

                if (callback != null)
                {
                    callback.Invoke();
                }
            }
        }

        /// <summary>
        /// Saves the remote file into a fixed Downloads subfolder of the local application data
        /// folder, creating that folder if it is missing. The callback then receives the local
        /// path.
        /// </summary>
        public void DownloadFile(string fileName, Action<string> callback)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(config.UserName, config.Password);

                String hopa = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                if (!Directory.Exists(hopa + "\\Calmevex_AG\\Downloads"))
                {
                    Directory.CreateDirectory(hopa + "\\Calmevex_AG\\Downloads");
                }


                // GetFullPath collapses ".." segments. Comparing against the folder plus a
                // trailing separator rejects names that escape the folder, such as "..\x.xml",
                // which resolves one level above Downloads. It also rejects names that resolve to
                // the folder itself.
                string downloadsFolder = Path.GetFullPath(hopa + "\\Calmevex_AG\\Downloads");
                string targetPath = Path.GetFullPath(hopa + "\\Calmevex_AG\\Downloads\\" + fileName);
                if (!targetPath.StartsWith(downloadsFolder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("The file name does not resolve to a location inside the downloads folder.", "fileName");
                }

                // The remote URL uses fileName exactly as given, while the local path is the
                // unresolved concatenation that the check above has already confirmed.
                client.DownloadFile("ftp://" + config.Address + config.Folder + "/" + fileName, hopa+ "\\Calmevex_AG\\Downloads\\" + fileName);
                callback.Invoke(hopa + "\\Calmevex_AG\\Downloads\\" + fileName);
            }
        }

        /// <summary>
        /// Sends NLST for the configured folder and returns one entry per response line, in the
        /// order the server sent them. An empty listing gives an empty list, and network or login
        /// failures surface from GetResponse as WebException.
        /// </summary>
        public List<string> GetServerFiles()
        {
            List<string> files = new List<string>();

            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create("ftp://" + config.Address + config.Folder);
            reqFTP.Credentials = new NetworkCredential(config.UserName, config.Password);
            reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;

            using (Stream responseStream = reqFTP.GetResponse().GetResponseStream())
            using (StreamReader reader = new StreamReader(responseStream))
            {
                string readLine = reader.ReadLine();
                while (readLine != null)
                {
                    files.Add(readLine);
                    readLine = reader.ReadLine();
                }
            }

            return files;
        }

        /// <summary>
        /// Unlike the public overload, folder is appended straight to Address and not to
        /// config.Folder, so it must be a full path from the server root, such as a node Tag built
        /// by FillDirectories.
        /// </summary>
        private List<string> GetServerFiles(string folder)
        {
            List<string> files = new List<string>();

            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create("ftp://" + config.Address + folder);
            reqFTP.Credentials = new NetworkCredential(config.UserName, config.Password);
            reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;

            using (FtpWebResponse oFtpWebResponse = (FtpWebResponse)reqFTP.GetResponse())
            using (Stream responseStream = oFtpWebResponse.GetResponseStream())
            using (StreamReader reader = new StreamReader(responseStream))
            {
                string readLine = reader.ReadLine();
                while (readLine != null)
                {
                    files.Add(readLine);
                    readLine = reader.ReadLine();
                }
            }

            return files;
        }

        /// <summary>
        /// Adds one child node to parent for each accepted listing entry. Each Tag is current + "/"
        /// + the entry's last path segment, e.g. current "/data" and entry "data/sub" give Tag
        /// "/data/sub", which can be passed back as current to fill that node.
        /// </summary>
        public void FillDirectories(Node parent, string current, bool showFiles)
        {
            List<string> es = this.GetServerFiles(current);

            foreach (string name in es)
            {
                // In folder-only mode, any name containing '.' or '_' is treated as not being a
                // folder and is skipped.
                if (showFiles == false)
                {
                    if (!name.Contains(".") && !name.Contains("_"))
                    {
                        string str = name;
                        // Some servers return paths rather than bare names in NLST, so only the
                        // last segment is kept.
                        if (str.Contains("/"))
                        {
                            String[] hopa = name.Split('/');
                            str = hopa[hopa.Length - 1];
                        }
                        // Any exception is swallowed, so one bad entry is skipped and the loop
                        // goes on. A node may already have been added before the failure.
                        try
                        {
                         
                            Node node = new Node(str);
                            parent.Nodes.Add(node);
                            node.Image = this.iconPath;
                            // Each folder node gets a single ".." child node.
                            Node node2 = new Node("..");
                            node.Nodes.Add(node2);
                            string state = current + "/" + str;
                            node.Tag = state;
                            node.Tooltip = (string)node.Tag;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    string str = name;
                    if (str.Contains("/"))
                    {
                        String[] hopa = name.Split('/');
                        str = hopa[hopa.Length - 1];
                    }
                    // The "." entry is never added.
                    if (!str.Equals("."))
                    {
                       
                            try
                            {
                           
                            Node node = new Node(str);
                            // Names ending in ".xml" become leaf nodes with the file icon. Any
                            // other name containing '.' except ".." is dropped by the continue,
                            // before it reaches the tree. What remains is treated as a folder.
                            if (node.Text.EndsWith(".xml")) {
                                node.Image = this.filePath;
                            } else {
                                if (node.Text.Contains(".") && !node.Text.Equals("..")) {
                                    continue;
                                }
                                node.Image = this.iconPath;
                                Node node2 = new Node("..");
                                node.Nodes.Add(node2);
                            }

                            parent.Nodes.Add(node);
                        
                            string state = current + "/" + str;
                            node.Tag = state;
                            node.Tooltip = (string)node.Tag;
                        }
                        catch (Exception)
                        {
                            
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Searches only the direct children of parent, comparing Text exactly and
        /// case-sensitively. Returns the first match, or null when none matches.
        /// </summary>
        public Node FindNode(NodeCollection parent, string name)
        {
            foreach (Node node in parent)
            {
                if (node.Text == name)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the same instance given to the constructor, so changing it affects all later
        /// requests.
        /// </summary>
        public FtpConfiguration getConfig()
        {
            return config;
        }

    }//finish class
}//finish namespace

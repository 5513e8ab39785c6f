// Stand-in for the maker's update server (…/updates/v<version>_[64_]<language>/ with Prog.zip, LizMan.zip
// and info_new.txt), which cannot be reached here: serves the files of a folder over HTTP on this machine.
// Start: UpdateServer.exe <folder> <port>; the setting "UpdateServer" in Update.exe.config points the updater at it.
using System;
using System.IO;
using System.Net;

namespace UpdateServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string root = Path.GetFullPath(args[0]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + int.Parse(args[1]) + "/");
            listener.Start();
            Console.WriteLine("Serving " + root + " on http://localhost:" + args[1] + "/");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                if (context.Request.HttpMethod == "GET" && file.StartsWith(root) && File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
    }
}

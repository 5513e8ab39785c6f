/*
 * Builds a temporary install tree and packs a zip of replacement files into a served folder. It
 * then starts UpdateServer under mono on a free local port and runs the updater under mono, with
 * the updater's config pointed at that port. The test polls for update.err to know the updater has
 * finished. It then checks that the zipped raltaLia files reached Program under the ligniKon
 * names, with the plugin in PlugIn.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Update.Tests
{
    public class UpdateTests
    {
        static void AddEntry(ZipArchive zip, string name, string text)
        {
            // Disposing the writer closes the entry stream, which must happen before the next
            // CreateEntry, since a ZipArchive in Create mode allows only one open entry at a time.
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open()))
                w.Write(text);
        }

        static Process Mono(string exe, string args)
        {
            // The executable path is quoted so temp paths with spaces survive, while args is
            // passed as given; UseShellExecute must be false to redirect standard output.
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true });
        }

        [Fact]
        public void DownloadsTheProgramFromTheUpdateServerRenamesItForLigniKonAndCopiesItOverTheInstall()
        {
            // The updater runs from <install>\Program and works in <install>\Update; the server serves its folder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string program = Path.Combine(dir, "install", "Program");
            string served = Path.Combine(dir, "served");
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(program, "PlugIn"));
            Directory.CreateDirectory(Path.Combine(served, "v16_de"));
            foreach (string file in new[] { "Update.exe", "DevComponents.DotNetBar2.dll", "System.Resources.Extensions.dll" })
                File.Copy(Path.Combine(bin, file), Path.Combine(program, file));
            File.WriteAllText(Path.Combine(program, "ligniKon.exe"), "old");
            using (ZipArchive zip = ZipFile.Open(Path.Combine(served, "v16_de", "Prog.zip"), ZipArchiveMode.Create))
            {
                // Entries sit under Prog/, and the assertions expect them in Program with that
                // prefix dropped and raltaLia renamed to ligniKon.
                AddEntry(zip, "Prog/raltaLia.exe", "new");
                AddEntry(zip, "Prog/raltaLia.exe.config", "config");
                AddEntry(zip, "Prog/PlugIn/Stair.dll", "plugin");
            }

            // The update server's stand-in on a free port, and the updater's setting pointed at it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            // Binding port 0 lets the OS pick a free port, and stopping the listener at once lets
            // the server process bind that same port.
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The setting is inserted as the first child of appSettings; if the copied config
            // lacks that literal tag, Replace leaves the file unchanged.
            File.WriteAllText(Path.Combine(program, "Update.exe.config"), File.ReadAllText(Path.Combine(bin, "Update.exe.config"))
                .Replace("<appSettings>", "<appSettings><add key=\"UpdateServer\" value=\"http://localhost:" + port + "/\" />"));
            Process server = Mono(Path.Combine(bin, "UpdateServer.exe"), "\"" + served + "\" " + port);
            Process update = null;
            try
            {
                // ReadLine blocks until the server prints its first line, so the updater starts
                // only once the server reports it is serving.
                Assert.StartsWith("Serving", server.StandardOutput.ReadLine());
                // The poll below waits at most 600 × 100 ms, about 60 seconds; if it times out,
                // the assertions still run and find ligniKon.exe reading old.
                update = Mono(Path.Combine(program, "Update.exe"), "\"L;16.2.1;de;0;0\"");
                // At its end the updater writes update.err (no info_server.txt here) and shows its message.
                for (int i = 0; i < 600 && !File.Exists(Path.Combine(program, "update.err")); i++)
                    System.Threading.Thread.Sleep(100);

                Assert.Equal("new", File.ReadAllText(Path.Combine(program, "ligniKon.exe")));
                Assert.Equal("config", File.ReadAllText(Path.Combine(program, "ligniKon.exe.config")));
                Assert.Equal("plugin", File.ReadAllText(Path.Combine(program, "PlugIn", "Stair.dll")));
                Assert.False(File.Exists(Path.Combine(program, "raltaLia.exe")));
            }
            finally
            {
                // update is still null if the server check failed, hence the null-conditional
                // call.
                update?.Kill();
                server.Kill();
                Directory.Delete(dir, true);
            }
        }
    }
}

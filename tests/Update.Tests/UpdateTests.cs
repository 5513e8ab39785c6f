using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Update.Tests
{
    public class UpdateTests
    {
        static void AddEntry(ZipArchive zip, string name, string text)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open()))
                w.Write(text);
        }

        [Fact]
        public void UnpacksTheDownloadedProgramRenamesItForLigniKonAndCopiesItOverTheInstall()
        {
            // The updater runs from <install>\Program and works in <install>\Update.
            string install = new DirectoryInfo(Application.StartupPath).Parent.FullName;
            string program = Path.Combine(install, "Program");
            string update = Path.Combine(install, "Update");
            Directory.CreateDirectory(Path.Combine(program, "PlugIn"));
            Directory.CreateDirectory(update);
            File.WriteAllText(Path.Combine(program, "ligniKon.exe"), "old");
            try
            {
                using (ZipArchive zip = ZipFile.Open(Path.Combine(update, "Prog.zip"), ZipArchiveMode.Create))
                {
                    AddEntry(zip, "Prog/raltaLia.exe", "new");
                    AddEntry(zip, "Prog/raltaLia.exe.config", "config");
                    AddEntry(zip, "Prog/PlugIn/Stair.dll", "plugin");
                }

                using (Update form = new Update(new[] { "L;16.2.1;de;0;1" }))
                {
                    // The end of the Prog.zip download, as the WebClient reports it.
                    WebClient client = (WebClient)typeof(Update).GetField("mClient", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    typeof(WebClient).GetMethod("OnDownloadFileCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(client, new object[] { new AsyncCompletedEventArgs(null, false, null) });
                }

                Assert.Equal("new", File.ReadAllText(Path.Combine(program, "ligniKon.exe")));
                Assert.Equal("config", File.ReadAllText(Path.Combine(program, "ligniKon.exe.config")));
                Assert.Equal("plugin", File.ReadAllText(Path.Combine(program, "PlugIn", "Stair.dll")));
                Assert.False(File.Exists(Path.Combine(program, "raltaLia.exe")));
            }
            finally
            {
                Directory.Delete(program, true);
                Directory.Delete(update, true);
            }
        }
    }
}

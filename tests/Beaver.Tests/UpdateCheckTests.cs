using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using Xunit;

namespace Beaver.Tests
{
    public class UpdateCheckTests
    {
        [Fact]
        public void UpdateCheckStartsTheUpdaterWhenTheServersVersionIsNewer()
        {
            // The program in <dir>\Program with its info.txt beside it; Update.exe is a script that
            // writes down how it was started, so no install runs.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string program = Path.Combine(dir, "Program");
            string served = Path.Combine(dir, "served");
            Directory.CreateDirectory(program);
            // 16.1.0 here against 16.2.0 served below, so the server holds the newer version.
            File.WriteAllText(Path.Combine(dir, "info.txt"), "Version=16.1.0\n");
            File.WriteAllText(Path.Combine(program, "Update.exe"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/started.txt\"\n");
            // The script must be executable before the updater can start it.
            Process.Start("chmod", "+x \"" + Path.Combine(program, "Update.exe") + "\"").WaitForExit();

            MDIParent mdi = Top2D.Open();
            Globals.mProgramPath = program + "\\";
            string culture = mdi.mProject.defaultValues.mCultureName;
            // For culture "de-DE" this gives "v16_64_de-DE" in a 64-bit process and "v16_de-DE" in
            // a 32-bit one.
            string channel = "v16_" + (IntPtr.Size == 8 ? "64_" : "") + culture;
            Directory.CreateDirectory(Path.Combine(served, channel));
            File.WriteAllText(Path.Combine(served, channel, "info_server.txt"), "Version=16.2.0\nActivationTool=false\n");

            // The update server's stand-in where the test's config (the setting UpdateServer) points.
            int port = new Uri(ConfigurationManager.AppSettings["UpdateServer"]).Port;
            Process server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe") + "\" \"" + served + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // ReadLine blocks until the server prints its first line, so the check runs only
                // once it reports serving.
                Assert.StartsWith("Serving", server.StandardOutput.ReadLine());
                // The question whether to install is answered yes.
                Top2D.Answer = f => f.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes").PerformClick();
                typeof(MDIParent).GetMethod("btnCheckForUpdates_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { mdi, EventArgs.Empty });
                string started = Path.Combine(program, "started.txt");
                // Polls at most 300 times at 100 ms, about 30 seconds, pumping messages so the
                // timer can answer the dialogs.
                for (int i = 0; i < 300 && !File.Exists(started); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                // Program, version, language, activation tool, 64 bit.
                string args = File.ReadAllText(started).Trim();
                Assert.StartsWith(mdi.progName[0] + ";16", args);
                // For example, ";de-DE;0;1" in a 64-bit process, where 0 matches
                // ActivationTool=false.
                Assert.EndsWith(";" + culture + ";0;" + (IntPtr.Size == 8 ? 1 : 0), args);
            }
            finally
            {
                server.Kill();
                mdi.Close();
                Directory.Delete(dir, true);
            }
        }
    }
}

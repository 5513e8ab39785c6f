/*
 * Updates an installed program from a web server. The constructor parses the start arguments, ends
 * running product processes, waits five seconds and builds the server folder URL; Update_Load
 * clears the Update folder and starts the asynchronous Prog.zip download. That download's
 * completion handler extracts, renames and copies the files into Program. When
 * mUpdateActivationTool is set, it then chains the LizMan.zip download, whose handler installs
 * into the folder named in the registry. The handler that ends the chain closes the form, and
 * FormClosing records the version, restarts the program and writes the messages collected in err
 * to update.err.
 */
#region Using

using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Windows.Forms;

#endregion

namespace Update
{
    public partial class Update : DevComponents.DotNetBar.Office2007Form
    {

        #region Local variables

        //path to update
        private string mProgPath = "";
        //which program will be updated
        //L or V (LigniKon or RaltaLia)
        private string mProg = "";
        //which version will be updated
        private string mVersion = "";
        //the main version number
        private string mVersNum = "";
        //the update language
        private string mLanguage = "de";

        //the webclient to download
        private WebClient mClient;
        /// <summary>
        /// A second client so LizMan.zip completion goes to its own handler; it is started only
        /// from the Prog.zip handler after the program files are copied.
        /// </summary>
        private WebClient mClientLizMan;

        //update or install the activation tool to? depending on the installed version
        private bool mUpdateActivationTool = false;
        
        /// <summary>
        /// Read by cirProzWorking_ValueChanged, which copies it into the indicator's IsRunning on
        /// each value change.
        /// </summary>
        private bool run = true;

        //the ckecksum source in update server
        private string mInfoServerPath = "";
        //the path to the update zip file
        private string mZipPath = "";
        //the path to the update zip file for the activation tool (license manager)
        private string mZipPathLizMan = "";

        //the args separated by ";"
        private string mArgs = "nix";
        /// <summary>
        /// Set from the fifth argument; when true the server folder name gets "64_" before the
        /// language.
        /// </summary>
        private bool mIs64 = true;

        //the url to the newest version
        private string mUrlPath = "";

        //List with errors during programm update
        private List<string> err = new List<string>();

        #endregion

        #region Initialisation
        /// <summary>
        /// Expects either one argument of five fields separated by ";" or five separate arguments:
        /// program letter, version, language, and 0/1 flags for the activation tool and 64-bit.
        /// Example: "L;5.2;de;1;0" gives mProg "L", mVersNum "5", mLanguage "de",
        /// mUpdateActivationTool true and mIs64 false.
        /// </summary>
        public Update(string[] args)
        {
            // Any exception here is swallowed; fields assigned before the failing step keep their
            // values, and Update_Load only checks mProgPath. The install folder is the parent of
            // the folder holding this executable.
            try
            {
                //load GUI
                InitializeComponent();

                //get startparam
                if (args.Length == 1)
                {
                    // Kept unsplit so update.err can log the raw argument; with several separate
                    // arguments mArgs stays "nix".
                    mArgs = args[0];
                    args = args[0].Split(';');
                }

                //path to install
                mProgPath = new DirectoryInfo(System.Windows.Forms.Application.StartupPath).Parent.FullName;
                mProg = args[0];
                mVersion = args[1]; //versionnumber.build
                mLanguage = args[2];
                // Convert.ToBoolean on an int is true for any nonzero value, so "1" or "2" gives
                // true and "0" false; a non-numeric field throws and ends the constructor.
                mUpdateActivationTool = Convert.ToBoolean(int.Parse(args[3]));
                mIs64 = Convert.ToBoolean(int.Parse(args[4]));

                // Only the part before the first dot is the main version, e.g. "5.2" gives "5"; it
                // names both the server folder and the registry key written in FormClosing.
                mVersNum = mVersion.Split('.')[0].Trim();
                mInfoServerPath = mProgPath + "\\Update\\info_server.txt";
                // Both archives are downloaded into the Update folder, which Update_Load recreates
                // empty before the first download.
                mZipPath = mProgPath + @"\Update\Prog.zip";
                mZipPathLizMan = mProgPath + @"\Update\LizMan.zip";

                // Every instance of each listed process is killed so its files can be overwritten;
                // Kill returns before the process has exited, so the five-second sleep below gives
                // them time to finish.
                foreach (Process p in Process.GetProcessesByName("Calmevex_Bulletin"))
                {
                    p.Kill();
                }
                foreach (Process p in Process.GetProcessesByName("ActivationTool"))
                {
                    p.Kill();
                }
                foreach (Process p in Process.GetProcessesByName("RaltaLia"))
                {
                    p.Kill();
                }
                foreach (Process p in Process.GetProcessesByName("LigniKon"))
                {
                    p.Kill();
                }
                foreach (Process p in Process.GetProcessesByName("WoodCon"))
                {
                    p.Kill();
                }
                //wait for host to close db and so on
                System.Threading.Thread.Sleep(5000);

                //networkconfig
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                //download progamm
                mClient = new WebClient();
                // The completion events are raised through the UI synchronization context captured
                // when Update_Load starts the download, so the handlers may touch controls
                // directly.
                mClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompletedZip);

                mClientLizMan = new WebClient();
                mClientLizMan.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompletedActivationToolZip);

                //the server's root; the setting "UpdateServer" in Update.exe.config replaces it when present
                mUrlPath = (ConfigurationManager.AppSettings["UpdateServer"] ?? @"https://www.calmevex-software.com/updates/") + @"v" + mVersNum + @"_";
                if (mIs64) { mUrlPath += @"64_"; }
                mUrlPath += mLanguage;
            }
            catch (Exception) { }
        }

        //after GUI is loaded
        private void Update_Load(object sender, EventArgs e)
        {
            try
            {
                // Empty only when the constructor failed before determining the install folder;
                // then nothing is downloaded and the form stays open.
                if (mProgPath != "")
                {
                    // t1 for bar
                    t1.Start();

                    //make folder for unzip
                    if (Directory.Exists(mProgPath + @"\Update"))
                    {
                        // Deleting the old folder first matters because ZipFile.ExtractToDirectory
                        // throws when a target file already exists.
                        Directory.Delete(mProgPath + @"\Update", true);
                    }
                    Directory.CreateDirectory(mProgPath + @"\Update");

                    //update
                    //download zip
                    mClient.DownloadFileAsync(new Uri(mUrlPath + @"/Prog.zip"), mZipPath);

                    //progress
                    proBarWorking.Value = 7;
                }
            }
            catch (Exception ex)
            {
                // TopMost is lowered around the message box so the borderless topmost form does
                // not cover it.
                this.TopMost = false;
                MessageBox.Show(ex.Message);
                this.TopMost = true;
            }
        }

        #endregion

        #region GUI-Events

        #region ProgressBar
        /// <summary>
        /// t1 keeps its default 100 ms interval, so the circular indicator advances by 2 about ten
        /// times a second while the UI thread is idle.
        /// </summary>
        private void t1_Tick(object sender, EventArgs e)
        {
            cirProzWorking.Value += 2;
        }

        /// <summary>
        /// Mirrors run into IsRunning on every value change, so the indicator spins as long as run
        /// is true.
        /// </summary>
        private void cirProzWorking_ValueChanged(object sender, EventArgs e)
        {
            cirProzWorking.IsRunning = this.run;
        }
        #endregion

        #region Client
        /// <summary>
        /// Second stage, reached only when the Prog.zip handler started the LizMan.zip download; it
        /// runs on the UI thread and always closes the form in finally, which triggers
        /// Update_FormClosing.
        /// </summary>
        void client_DownloadFileCompletedActivationToolZip(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // Detaching keeps a later completion on the same client from running this stage
                // again.
                mClientLizMan.DownloadFileCompleted -= new AsyncCompletedEventHandler(client_DownloadFileCompletedActivationToolZip);

                // A failed or cancelled download is logged, and the return still passes through
                // finally, so the form closes.
                if (e.Error != null || e.Cancelled)
                {
                    err.Add("Download LizMan.zip: " + (e.Error != null ? e.Error.Message : "cancelled"));
                    return;
                }

                // The UI thread is blocked in these loops, so Refresh repaints the indicator by
                // hand. Continuing from 50, where the first stage left the bar: step 1 ends at 56,
                // then at 61 before extraction, and the step-2 loop after copying ends at 99.
                while (proBarWorking.Value <= 55)
                {
                    proBarWorking.Value += 1;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }
                //extrakt
                string outPath = mProgPath + @"\Update\";
                while (proBarWorking.Value <= 60)
                {
                    proBarWorking.Value += 1;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }
                try
                {
                    // The files are expected under Update\LizMan\, the folder the copy below reads
                    // from.
                    ZipFile.ExtractToDirectory(mZipPathLizMan, outPath);
                }
                catch (Exception ex)
                {
                    err.Add("ExtractDir: " + ex.Message);
                }

                //copy files prog to Directory.GetCurrentDirectory()
                object nullObj = new object();
                // Registry.GetValue returns null when the key itself is missing and the default
                // nullObj when only the value is missing, so the branch below runs only for a
                // missing key.
                object regPfad = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Calmevex-Software\\Licensemanager", "Pfad", nullObj);
                try
                {
                    if (regPfad == null)
                    {
                        // Creates the key, stores a fixed default install folder as "Pfad" and
                        // reads it back so regPfad holds the path string.
                        regPfad = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Calmevex-Software\Licensemanager", true);
                        Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Calmevex-Software\\Licensemanager", "Pfad", @"C:\Program Files (x86)\Common Files\CALMEVEX-Software\Licensemanager");

                        regPfad = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Calmevex-Software\\Licensemanager", "Pfad", nullObj);
                    }

                    // Only files directly inside the target folder are deleted, and subfolders are
                    // left for CopyDir to overwrite; a failure here is logged and the copy still
                    // runs.
                    DirectoryInfo downloadedMessageInfo = new DirectoryInfo(regPfad.ToString());
                    foreach (FileInfo file in downloadedMessageInfo.GetFiles())
                    {
                        file.Delete();
                    }
                }
                catch (Exception ex)
                {
                    err.Add("File Delete:" + ex.Message);
                }

                // CopyDir overwrites existing files and logs per-file failures in err instead of
                // stopping.
                CopyDir(mProgPath + @"\\Update\LizMan\", regPfad.ToString());

                //progress
                while (proBarWorking.Value <= 98)
                {
                    proBarWorking.Value += 2;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }

            }
            catch (Exception ex)
            {
                err.Add("client_DownloadFileCompletedActivationToolZip: " + ex.Message);
            }
            finally
            {
                // Closing here ends the chain and runs Update_FormClosing for the final steps.
                this.Close();
            }
        }

        /// <summary>
        /// Download new file from server
        /// </summary>
        void client_DownloadFileCompletedZip(object sender, AsyncCompletedEventArgs e)
        {
            // First stage, run on the UI thread once Prog.zip has arrived: it extracts into
            // Update, fits the executable name to the program letter and copies into Program. If
            // the activation tool is to be updated, it starts the second download instead of
            // closing the form.
            try
            {
                // Detaching makes this stage run only once for this client.
                mClient.DownloadFileCompleted -= new AsyncCompletedEventHandler(client_DownloadFileCompletedZip);

                // Clearing mUpdateActivationTool makes finally close the form, since the second
                // download will not be started.
                if (e.Error != null || e.Cancelled)
                {
                    err.Add("Download Prog.zip: " + (e.Error != null ? e.Error.Message : "cancelled"));
                    mUpdateActivationTool = false;
                    return;
                }

                //kill raltaLia(updater)
                foreach (Process p in Process.GetProcessesByName("RaltaLia"))
                {
                    // The process is killed again in case it was restarted during the download;
                    // the loop below spins until it has exited so its files are free.
                    p.Kill();
                    p.CloseMainWindow();
                    while(p.HasExited == false) { }
                }

                // With mUpdateActivationTool false the bar goes from 7 to 16, 21, 51, 81 and 99.
                // With it true, the targets 10, 30, 45 and 49 leave it at 16, 32, 46 and 50, so
                // the second stage can fill the rest.
                int progressInt = 15;
                //progress
                while (proBarWorking.Value <= progressInt)
                {
                    proBarWorking.Value += 1;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }
                //extrakt
                string outPath = mProgPath + @"\Update\";

                //progress
                progressInt = 20;
                if (mUpdateActivationTool)
                {
                    progressInt = 10;
                }
                while (proBarWorking.Value <= progressInt)
                {
                    proBarWorking.Value += 1;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }

                //extract
                try
                {
                    // The archive is expected to unpack into Update\Prog\; a failure is logged and
                    // the steps below still run on whatever is present.
                    ZipFile.ExtractToDirectory(mZipPath, outPath);
                }
                catch (Exception ex)
                {
                    err.Add("ExtractDir2: " + ex.Message);
                }

                progressInt = 50;
                if (mUpdateActivationTool)
                {
                    progressInt = 30;
                }
                //progress
                while (proBarWorking.Value <= progressInt)
                {
                    proBarWorking.Value += 2;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }

                //rename files for wood & ligni 
                //rename all raltaLia.* in ligniKon.* or woodCon.*
                if (mProg.ToUpper() == "L")
                {
                    //ligniKon.exe
                    if (File.Exists(mProgPath + @"\Update\Prog\ligniKon.exe"))
                    {
                        // An existing target is deleted first because File.Move throws when the
                        // destination exists. A missing raltaLia file throws into the outer catch,
                        // skipping the copy. The letter "V" keeps the original names.
                        File.Delete(mProgPath + @"\Update\Prog\ligniKon.exe");
                    }
                    File.Move(mProgPath + @"\Update\Prog\raltaLia.exe", mProgPath + @"\Update\Prog\ligniKon.exe");

                    //ligniKon.exe.config
                    if (File.Exists(mProgPath + @"\Update\Prog\ligniKon.exe.config"))
                    {
                        File.Delete(mProgPath + @"\Update\Prog\ligniKon.exe.config");
                    }
                    File.Move(mProgPath + @"\Update\Prog\raltaLia.exe.config", mProgPath + @"\Update\Prog\ligniKon.exe.config");

                }
                else if (mProg.ToUpper() == "W")
                {
                    //woodCon.exe
                    if (File.Exists(mProgPath + @"\Update\Prog\woodCon.exe"))
                    {
                        File.Delete(mProgPath + @"\Update\Prog\woodCon.exe");
                    }
                    File.Move(mProgPath + @"\Update\Prog\raltaLia.exe", mProgPath + @"\Update\Prog\woodCon.exe");

                    //woodCon.exe.config
                    if (File.Exists(mProgPath + @"\Update\Prog\woodCon.exe.config"))
                    {
                        File.Delete(mProgPath + @"\Update\Prog\woodCon.exe.config");
                    }
                    File.Move(mProgPath + @"\Update\Prog\raltaLia.exe.config", mProgPath + @"\Update\Prog\woodCon.exe.config");
                }

                // After the rename, CopyDir overwrites the installed files in Program with the
                // whole extracted tree.
                progressInt = 80;
                if (mUpdateActivationTool)
                {
                    progressInt = 45;
                }
                //progress
                while (proBarWorking.Value <= progressInt)
                {
                    proBarWorking.Value += 2;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }

                //copy files prog to mProgPath
                CopyDir(mProgPath + @"\Update\Prog\", mProgPath + @"\Program");

                //progress
                progressInt = 98;
                if (mUpdateActivationTool)
                {
                    progressInt = 49;
                }
                while (proBarWorking.Value <= progressInt)
                {
                    proBarWorking.Value += 2;
                    cirProzWorking.Value += 2;
                    cirProzWorking.Refresh();
                    System.Threading.Thread.Sleep(100);
                }

                // The second download starts only after the program files are in place; its
                // handler closes the form, so finally skips Close here.
                if (mUpdateActivationTool)
                {
                    mClientLizMan.DownloadFileAsync(new Uri(mUrlPath + @"/LizMan.zip"), mZipPathLizMan);
                }

            }
            catch (Exception ex)
            {
                err.Add("client_DownloadFileCompletedZip: " + ex.Message);
            }
            finally
            {
                // When false, including after a failed download, the chain ends here and closing
                // triggers Update_FormClosing.
                if (mUpdateActivationTool == false)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Copy all files and subfolders of sourcePath to targetPath
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        private void CopyDir(string sourcePath, string targetPath)
        {
            // Copies the files first, then recurses into each subfolder, creating it under
            // targetPath; e.g. Update\Prog\de\x.dll goes to Program\de\x.dll. A missing source
            // does nothing. targetPath itself is not created, so a missing top folder logs one
            // failure per file.
            try
            {
                if (Directory.Exists(sourcePath))
                {
                    string[] Files = Directory.GetFiles(sourcePath);

                    foreach (string file in Files)
                    {
                        string FileName = Path.GetFileName(file);
                        string DestFile = Path.Combine(targetPath, FileName);
                        try
                        {
                            File.Copy(file, DestFile, true);
                        }
                        catch (Exception ex)
                        {
                            err.Add(ex.Message);
                        }
                    }

                    foreach (string folder in Directory.GetDirectories(sourcePath))
                    {
                        // The subfolder name is the last segment after a backslash, e.g.
                        // "...\Prog\de" gives "de".
                        string[] pathsVal = folder.Split('\\');

                        Directory.CreateDirectory(targetPath + @"\" + pathsVal[pathsVal.Length - 1]);
                        CopyDir(folder, targetPath + @"\" + pathsVal[pathsVal.Length - 1]);
                    }
                }
            }
            catch (Exception ex)
            {
                err.Add("Copy Dir: " + ex.Message);
            }
        }

        /// <summary>
        /// Update whenn finished
        /// </summary>
        private void Update_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set once the success message is shown, so the generic error box below is not shown
            // as well.
            bool okMessage = false;
            //check updateprocess
            try
            {
                //Local Version readed from info_server
                string version = "";

                //Get LocalVersion
                using (StreamReader sr = new StreamReader(mProgPath + "\\info_server.txt"))
                {
                    // Reads the info_server.txt in the install folder, not the one in Update. The
                    // last line containing "Version=" wins, and every occurrence of that text is
                    // removed, e.g. "Version=5.2.1" gives "5.2.1".
                    string line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line.Contains("Version="))
                        {
                            version = line.Replace("Version=", "");
                        }
                        line = sr.ReadLine();
                    }
                }

                //delete info.txt
                File.Delete(mProgPath + "\\info.txt");
                //delete info_server.txt and load info_new.txt as info.txt
                File.Delete(mProgPath + "\\info_server.txt");
                // A synchronous download with the same client; if it fails, the exception skips
                // the version check, the registry write and the restart, and the message is
                // logged.
                mClient.DownloadFile(new Uri(mUrlPath + @"/info_new.txt"), mProgPath + "\\info.txt");

                // A non-empty version is the only success test here, whatever was logged during
                // the earlier stages.
                if (version != "")
                {
                    okMessage = true;

                    //Message
                    this.TopMost = false;
                    MessageBox.Show(version + ": Update OK");
                    this.TopMost = false;

                    //delete Temp & Update
                    if (Directory.Exists(mProgPath + "\\Update"))
                    {
                        // Removes the downloaded archives and the extracted files.
                        Directory.Delete(mProgPath + "\\Update", true);
                    }

                    //set updated version in registry
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                    // The 64-bit registry view is opened explicitly so the version key lands in
                    // the same place whether this process runs as 32- or 64-bit.
                    Microsoft.Win32.RegistryKey key2 = null;
                    // The key name is a per-program prefix followed by mVersNum, e.g. main version
                    // 5 gives a name ending in "5"; each branch then starts the matching
                    // executable in Program.
                    if (mProg.ToUpper() == "V")
                    {
                        key2 = key.CreateSubKey("SOFTWARE\\Calmevex-Software\\raltalia" + mVersNum);
                        key2.SetValue("Version", version);
                        Process.Start(mProgPath + "\\Program\\raltaLia.exe");
                    }
                    else if (mProg.ToUpper() == "L")
                    {
                        key2 = key.CreateSubKey("SOFTWARE\\Calmevex-Software\\lignikon" + mVersNum);
                        key2.SetValue("Version", version);
                        Process.Start(mProgPath + "\\Program\\ligniKon.exe");
                    }
                    else if (mProg.ToUpper() == "W")
                    {
                        key2 = key.CreateSubKey("SOFTWARE\\Calmevex-Software\\woodcon" + mVersNum);
                        key2.SetValue("Version", version);
                        Process.Start(mProgPath + "\\Program\\woodCon.exe");
                    }

                    key2.Close();

                    //progress scroll
                    proBarWorking.Value = 100;
                }

                //progress scroll
                System.Threading.Thread.Sleep(500);

            }
            catch (Exception ex)
            {
                err.Add("Update_FormClosing: " + ex.Message);
            }

            // update.err lies next to the updater, is overwritten on each run and holds the time,
            // the raw argument and every collected message.
            if (err.Count > 0)
            {
                using (StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\update.err", false))
                {
                    streamWriter.WriteLine(DateTime.Now);
                    streamWriter.WriteLine("Uebergabestring in Args: " + mArgs);
                    foreach (string line in err)
                    {
                        streamWriter.WriteLine(line);
                    }
                }

                // The generic error box appears only when no success message was shown, so a
                // logged error after a successful version check stays silent.
                if (okMessage == false)
                {
                    this.TopMost = false;
                    MessageBox.Show("Error: program update");
                    this.TopMost = true;
                }
            }
        }
        #endregion

        #endregion

    }

    /// <summary>
    /// Declares a callback type that takes a file name and returns a bool.
    /// </summary>
    internal delegate bool IsFileStrippableDelegate(string fname);
}

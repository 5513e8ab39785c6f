/*
 * Keeps a versioned list of tooltip link entries read from an XML file and finds entries by button
 * name. The update method downloads the server's link list synchronously, then checks four help
 * video folders (base, V14, V15, V16) for an info.txt. The first stage that lacks one starts a
 * background download. Each stage's completion handler unpacks its zip, copies the files into the
 * installed folder and starts the next stage, so the stages run strictly one after another and
 * share the single WebClient. The last stage installs the link XML, reloads the tooltips and
 * closes the shared progress dialog.
 */
namespace Beaver.Common
{
    using BeaverDll.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    [Serializable]
    public class MyToolTipLinks
    {
        /// <summary>
        /// Compared with the version in the downloaded server copy to decide whether to offer an
        /// update.
        /// </summary>
        [XmlAttribute("Version")]
        public double mVersion;
        /// <summary>
        /// Created by the first progress report of any stage and then reused by all later stages;
        /// only the v16 completion handler closes it.
        /// </summary>
        private MyProgressDlg mProzessDlg;
        /// <summary>
        /// One worker per download stage; each completion handler disposes its own worker and nulls
        /// it before starting the next stage.
        /// </summary>
        private BackgroundWorker mbgWorker;
        private BackgroundWorker mbgWorker14;
        private BackgroundWorker mbgWorker15;
        private BackgroundWorker mbgWorker16;
        /// <summary>
        /// Static and set by every constructor, including the one XmlSerializer calls while
        /// deserializing; the parameterless DeserializeObjekt reads it, and it stays empty until a
        /// first instance exists.
        /// </summary>
        private static string mFilePath = "";
        /// <summary>
        /// Without an XML attribute marker, XmlSerializer writes this as an mListLinks element
        /// holding one MyLinks element per entry.
        /// </summary>
        public List<MyLinks> mListLinks = new List<MyLinks>();
        /// <summary>
        /// Set on each update call; the completion handlers and the error messages in
        /// CopyFilesFromDirToDir read it, so those paths need an update call first.
        /// </summary>
        private MDIParent mMdi;
        /// <summary>
        /// Created once and reused, both for the synchronous server XML download and inside every
        /// worker.
        /// </summary>
        private WebClient mClient;
        private string mUpdatePath = "";

        public MyToolTipLinks()
        {
            mFilePath = Globals.mProgramPath + "ToolTipLinks.xml";
        }

        /// <summary>
        /// Linear scan that returns the first entry with a matching name, so with duplicate names
        /// later entries are never found; returns null when nothing matches.
        /// </summary>
        public MyLinks getFromButtonName(string bName)
        {
            for (int i = 0; i < mListLinks.Count; i++)
            {
                if (mListLinks[i].mButtonName == bName)
                {
                    return mListLinks[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Also requires the bar enum's member name, as ToString gives it (for example
        /// "genToolbar"), to equal parent exactly.
        /// </summary>
        public MyLinks getFromButtonName(string bName, string parent)
        {
            for (int i = 0; i < mListLinks.Count; i++)
            {
                if (mListLinks[i].mButtonName == bName && mListLinks[i].mBar.ToString() == parent)
                {
                    return mListLinks[i];
                }
            }
            return null;
        }

        public void UpdateToolTipHelpInformations(MDIParent parent)
        {
            // The Update and Help Videos folders below are all resolved two levels above the
            // program folder.
            mUpdatePath = Globals.mProgramPath + "..\\..\\";
            mMdi = parent;
            try
            {
                if (mClient == null)
                {
                    mClient = new WebClient();
                }

                // Returns without doing anything while the client reports an operation in
                // progress.
                if (mClient.IsBusy)
                {
                    return;
                }

                // CreateDirectory does nothing for folders that already exist; this guarantees
                // target folders for every download below.
                System.IO.Directory.CreateDirectory(mUpdatePath + "Update");
                System.IO.Directory.CreateDirectory(mUpdatePath + "Update\\v14");
                System.IO.Directory.CreateDirectory(mUpdatePath + "Update\\v15");
                System.IO.Directory.CreateDirectory(mUpdatePath + "Update\\v16");

                // Runs on the calling thread and overwrites any earlier copy; the culture name
                // chooses the server folder.
                mClient.DownloadFile("https://downloads.example/updates/helpVideos_" + parent.mProject.defaultValues.mCultureName + "/v16/ToolTipLinks_16.xml", mUpdatePath + "Update\\v16\\ToolTipLinks_16.xml");
                // If the file cannot be read, an empty instance with mVersion 0 comes back, so the
                // version comparison below cannot trigger an update.
                MyToolTipLinks serverToolTipLinks = MyToolTipLinks.DeserializeObjekt(mUpdatePath + "Update\\v16\\ToolTipLinks_16.xml");
                //Lesen der Version von der Datei info.txt
                if (System.IO.File.Exists(mUpdatePath + "Help Videos\\V16\\info.txt"))
                {
                    using (StreamReader sr = new StreamReader(mUpdatePath + "Help Videos\\V16\\info.txt"))
                    {
                        String sLine = sr.ReadLine();
                        while (sLine != null)
                        {
                            if (sLine.Contains("Version="))
                            {
                                double countUpdate = double.Parse(sLine.Replace("Version=", "").Replace('.', ','));
                            }
                            sLine = sr.ReadLine();
                        }
                    }
                }

                // A stage counts as installed when its info.txt exists. Starting at a missing
                // stage also runs every later stage through the completion chain, so a missing
                // base folder re-downloads all four.
                if (!System.IO.File.Exists(mUpdatePath + "Help Videos\\info.txt"))
                {
                    this.createAndStartProzessDlg(parent);
                    return;
                }
                if (!System.IO.File.Exists(mUpdatePath + "Help Videos\\V14\\info.txt"))
                {
                    this.createAndStartProzess14Dlg(parent);
                    return;
                }
                if (!System.IO.File.Exists(mUpdatePath + "Help Videos\\V15\\info.txt"))
                {
                    this.createAndStartProzess15Dlg(parent);
                    return;
                }
                if (!System.IO.File.Exists(mUpdatePath + "Help Videos\\V16\\info.txt"))
                {
                    this.createAndStartProzess16Dlg(parent);
                    return;
                }


                // All stages are installed but there is no local link file: the downloaded XML is
                // installed directly and no videos are fetched.
                if (!System.IO.File.Exists(Globals.mProgramPath + "ToolTipLinks.xml"))
                {
                    System.IO.File.Copy(mUpdatePath + "Update\\v16\\ToolTipLinks_16.xml", Globals.mProgramPath + "ToolTipLinks.xml", true);
                    mMdi.LoadAndSetToolTip();
                    System.IO.Directory.Delete(mUpdatePath + "Update", true);
                    MessageBox.Show(mMdi.StrMan.FindStringByKey("UpdateCompleted"));
                }
                else if (serverToolTipLinks.mVersion > mVersion)
                {
                    // Example: local version 1.2 and server 1.3 lead to this prompt; on Yes only
                    // the v16 stage runs, and its completion handler then replaces the local XML.
                    if (MessageBox.Show(mMdi.StrMan.FindStringByKey("WillUpdate"), mMdi.StrMan.FindStringByKey("Update"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        this.createAndStartProzess16Dlg(parent);
                    }
                }
                else
                {
                    MessageBox.Show(mMdi.StrMan.FindStringByKey("NoUpdate"));
                }

            }
            catch (Exception e)
            {
                // Download, deserialize and file errors from the synchronous part all end here;
                // background stage failures do not.
                MessageBox.Show(mMdi.StrMan.FindStringByKey("Error") + ": " + e.Message);
            }
        }

        /// <summary>
        /// RunWorkerAsync passes parent as DoWork's Argument. The progress and completion handlers
        /// run on the thread that started the worker when it has a synchronization context, as the
        /// UI thread does.
        /// </summary>
        private void createAndStartProzessDlg(MDIParent parent)
        {
            mbgWorker = new BackgroundWorker();
            mbgWorker.WorkerSupportsCancellation = true;
            mbgWorker.WorkerReportsProgress = true;
            mbgWorker.DoWork += new DoWorkEventHandler(this.mbgWorker_DoWork);
            mbgWorker.ProgressChanged += new ProgressChangedEventHandler(this.MbgWorker_ProgressChanged);
            mbgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.MbgWorker_RunWorkerCompleted);
            mbgWorker.RunWorkerAsync(parent);
        }

        /// <summary>
        /// Same wiring as the base stage but with v14 handlers; the three numbered stages share one
        /// progress handler.
        /// </summary>
        private void createAndStartProzess14Dlg(MDIParent parent)
        {
            mbgWorker14 = new BackgroundWorker();
            mbgWorker14.WorkerSupportsCancellation = true;
            mbgWorker14.WorkerReportsProgress = true;
            mbgWorker14.DoWork += new DoWorkEventHandler(this.mbgWorker14_DoWork);
            mbgWorker14.ProgressChanged += new ProgressChangedEventHandler(this.mbgWorkerNew_ProgressChanged);
            mbgWorker14.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.mbgWorker14_RunWorkerCompleted);
            mbgWorker14.RunWorkerAsync(parent);
        }

        private void createAndStartProzess15Dlg(MDIParent parent)
        {
            mbgWorker15 = new BackgroundWorker();
            mbgWorker15.WorkerSupportsCancellation = true;
            mbgWorker15.WorkerReportsProgress = true;
            mbgWorker15.DoWork += new DoWorkEventHandler(this.mbgWorker15_DoWork);
            mbgWorker15.ProgressChanged += new ProgressChangedEventHandler(this.mbgWorkerNew_ProgressChanged);
            mbgWorker15.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.mbgWorker15_RunWorkerCompleted);
            mbgWorker15.RunWorkerAsync(parent);
        }

        private void createAndStartProzess16Dlg(MDIParent parent)
        {
            mbgWorker16 = new BackgroundWorker();
            mbgWorker16.WorkerSupportsCancellation = true;
            mbgWorker16.WorkerReportsProgress = true;
            mbgWorker16.DoWork += new DoWorkEventHandler(this.mbgWorker16_DoWork);
            mbgWorker16.ProgressChanged += new ProgressChangedEventHandler(this.mbgWorkerNew_ProgressChanged);
            mbgWorker16.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.mbgWorker16_RunWorkerCompleted);
            mbgWorker16.RunWorkerAsync(parent);
        }

        /// <summary>
        /// e.Error is not read, so a failed download shows up only as a zip that is missing or
        /// empty.
        /// </summary>
        private void MbgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // mUpdatePath ends in a backslash, so Combine simply appends the relative part.
                String zipPath = System.IO.Path.Combine(mUpdatePath, "Update\\Help Videos.zip");
                FileInfo file = new FileInfo(zipPath);
                if (file.Exists && file.Length > 0)
                {
                    // ExtractToDirectory throws if an entry already exists there, so files left
                    // by an earlier aborted run are removed first.
                    if (System.IO.Directory.Exists(mUpdatePath + "Update\\Help Videos"))
                    {
                        System.IO.Directory.Delete(mUpdatePath + "Update\\Help Videos", true);
                    }
                    // The archive is expected to hold a top-level Help Videos folder, which the
                    // next line copies from.
                    System.IO.Compression.ZipFile.ExtractToDirectory(zipPath, mUpdatePath + "Update");
                    // Merges into the installed folder, overwriting files of the same name and
                    // keeping any others.
                    CopyFilesFromDirToDir(mUpdatePath + "Update\\Help Videos", mUpdatePath + "Help Videos");
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs even after an extraction error, so the chain always goes on to the v14
                // stage.
                if (mbgWorker != null)
                {
                    mbgWorker.Dispose();
                    mbgWorker = null;
                }
                createAndStartProzess14Dlg(mMdi);
            }
        }

        private void mbgWorker14_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                String zipPath = System.IO.Path.Combine(mUpdatePath, "Update\\v14\\Help Videos.zip");
                FileInfo file = new FileInfo(zipPath);
                if (file.Exists && file.Length > 0)
                {
                    if (System.IO.Directory.Exists(mUpdatePath + "Update\\v14\\Help Videos"))
                    {
                        System.IO.Directory.Delete(mUpdatePath + "Update\\v14\\Help Videos", true);
                    }
                    // "V14" here and "v14" in the delete above name the same folder, because
                    // Windows paths ignore case.
                    System.IO.Compression.ZipFile.ExtractToDirectory(zipPath, mUpdatePath + "Update\\V14");
                    // The target matches the V14 info.txt check above, since case is ignored.
                    CopyFilesFromDirToDir(mUpdatePath + "Update\\v14\\Help Videos", mUpdatePath + "Help Videos\\v14");
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (mbgWorker14 != null)
                {
                    mbgWorker14.Dispose();
                    mbgWorker14 = null;
                }
                // Hands on to the v15 stage, keeping one download at a time on the shared client.
                createAndStartProzess15Dlg(mMdi);
            }
        }

        private void mbgWorker15_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                String zipPath = System.IO.Path.Combine(mUpdatePath, "Update\\v15\\Help Videos.zip");
                FileInfo file = new FileInfo(zipPath);
                if (file.Exists && file.Length > 0)
                {
                    if (System.IO.Directory.Exists(mUpdatePath + "Update\\v15\\Help Videos"))
                    {
                        System.IO.Directory.Delete(mUpdatePath + "Update\\v15\\Help Videos", true);
                    }
                    System.IO.Compression.ZipFile.ExtractToDirectory(zipPath, mUpdatePath + "Update\\V15");
                    CopyFilesFromDirToDir(mUpdatePath + "Update\\v15\\Help Videos", mUpdatePath + "Help Videos\\v15");
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (mbgWorker15 != null)
                {
                    mbgWorker15.Dispose();
                    mbgWorker15 = null;
                }
                // Hands on to the last stage.
                createAndStartProzess16Dlg(mMdi);
            }
        }

        /// <summary>
        /// Besides the usual extraction, this stage finishes the whole update, but only when its
        /// zip arrived with content.
        /// </summary>
        private void mbgWorker16_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                String zipPath = System.IO.Path.Combine(mUpdatePath, "Update\\v16\\Help Videos.zip");
                FileInfo file = new FileInfo(zipPath);
                if (file.Exists && file.Length > 0)
                {
                    if (System.IO.Directory.Exists(mUpdatePath + "Update\\v16\\Help Videos"))
                    {
                        System.IO.Directory.Delete(mUpdatePath + "Update\\v16\\Help Videos", true);
                    }
                    System.IO.Compression.ZipFile.ExtractToDirectory(zipPath, mUpdatePath + "Update\\V16");
                    CopyFilesFromDirToDir(mUpdatePath + "Update\\v16\\Help Videos", mUpdatePath + "Help Videos\\v16");
                    // Must run before Update is deleted, since the source XML lives there.
                    System.IO.File.Copy(mUpdatePath + "Update\\v16\\ToolTipLinks_16.xml", Globals.mProgramPath + "ToolTipLinks.xml", true);
                    // A failure in this block is swallowed without logging; if the delete throws,
                    // the reload, message and close are skipped.
                    try
                    {
                        System.IO.Directory.Delete(mUpdatePath + "Update", true);
                        mMdi.LoadAndSetToolTip();
                        MessageBox.Show(mMdi.StrMan.FindStringByKey("UpdateCompleted"));
                        // The null check covers a chain where no progress report ever created the
                        // dialog.
                        mProzessDlg?.Close();
                    }
                    catch (Exception)
                    {
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (mbgWorker16 != null)
                {
                    mbgWorker16.Dispose();
                    mbgWorker16 = null;
                }
            }
        }

        /// <summary>
        /// Only the first report creates and shows the dialog; while the field is set, later
        /// reports return early, so one dialog serves every stage.
        /// </summary>
        private void MbgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (mProzessDlg != null)
            {
                return;
            }

            mProzessDlg = new MyProgressDlg();
            this.mProzessDlg.Show();
        }

        private void mbgWorkerNew_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (mProzessDlg != null)
            {
                return;
            }

            mProzessDlg = new MyProgressDlg();
            this.mProzessDlg.Show();
        }

        /// <summary>
        /// Runs on a pool thread. Progress is reported before the blocking download so the dialog
        /// appears while it runs. With no argument nothing is downloaded, and the completion
        /// handler then finds no zip.
        /// </summary>
        private void mbgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e != null && e.Argument != null)
            {
                (sender as BackgroundWorker).ReportProgress(0);
                MDIParent parent = e.Argument as MDIParent;
                mClient.DownloadFile("https://downloads.example/updates/helpVideos_" + parent.mProject.defaultValues.mCultureName + "/Help Videos.zip", mUpdatePath + "Update\\Help Videos.zip");
            }
        }

        /// <summary>
        /// Same as the base stage, fetching the v14 archive into its own subfolder.
        /// </summary>
        private void mbgWorker14_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e != null && e.Argument != null)
            {
                (sender as BackgroundWorker).ReportProgress(0);
                MDIParent parent = e.Argument as MDIParent;
                mClient.DownloadFile("https://downloads.example/updates/helpVideos_" + parent.mProject.defaultValues.mCultureName + "/v14/Help Videos.zip", mUpdatePath + "Update\\v14\\Help Videos.zip");
            }
        }

        private void mbgWorker15_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e != null && e.Argument != null)
            {
                (sender as BackgroundWorker).ReportProgress(0);
                MDIParent parent = e.Argument as MDIParent;
                mClient.DownloadFile("https://downloads.example/updates/helpVideos_" + parent.mProject.defaultValues.mCultureName + "/v15/Help Videos.zip", mUpdatePath + "Update\\v15\\Help Videos.zip");
            }
        }

        private void mbgWorker16_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e != null && e.Argument != null)
            {
                (sender as BackgroundWorker).ReportProgress(0);
                MDIParent parent = e.Argument as MDIParent;
                mClient.DownloadFile("https://downloads.example/updates/helpVideos_" + parent.mProject.defaultValues.mCultureName + "/v16/Help Videos.zip", mUpdatePath + "Update\\v16\\Help Videos.zip");
            }
        }

        /// <summary>
        /// Recursive copy. A failure inside one subfolder is caught by that recursive call, so the
        /// caller's loop still goes on to the next subfolder; a failure at the top level stops the
        /// remaining copies.
        /// </summary>
        public void CopyFilesFromDirToDir(string fromDir, string toDir)
        {
            try
            {
                //wenn noch nicht vorhanden, eine neues Zielverzeichnis anlegen
                if (!System.IO.Directory.Exists(toDir))
                    System.IO.Directory.CreateDirectory(toDir);

                //alle Dateien aus dem Startverzeichnis ins Zielverzeichnis kopieren
                string[] files = System.IO.Directory.GetFiles(fromDir);
                for (int i = 0; i < files.Length; i++)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(files[i]);
                    // The third argument true overwrites an existing file of the same name.
                    System.IO.File.Copy(files[i], toDir + "\\" + fi.Name, true);
                }

                //alle Unterverzeichnisse auch kopieren
                string[] fromSubDir = System.IO.Directory.GetDirectories(fromDir);
                for (int j = 0; j < fromSubDir.Length; j++)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(fromSubDir[j]);
                    // The subfolder keeps its name under the target, for example fromDir\a\b
                    // becomes toDir\a\b.
                    CopyFilesFromDirToDir(fromSubDir[j], System.IO.Path.Combine(toDir, di.Name));
                }
            }
            catch (Exception ex)
            {
                // Needs mMdi, which only the update method sets.
                MessageBox.Show(mMdi.StrMan.FindStringByKey("Error") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Reads from the static mFilePath; before any instance exists the path is empty,
        /// File.Exists returns false and an empty instance is returned.
        /// </summary>
        public static MyToolTipLinks DeserializeObjekt()
        {
            FileStream myFileStream = null;
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(Beaver.Common.MyToolTipLinks));
                if (File.Exists(mFilePath))
                {
                    myFileStream = new FileStream(mFilePath, FileMode.Open);
                    // The stream is closed in finally after deserializing, even though the return
                    // is inside try.
                    return (Beaver.Common.MyToolTipLinks)mySerializer.Deserialize(myFileStream);
                }
            }
            catch (Exception e)
            {
                // Read or parse errors are logged, and the caller gets an empty instance with
                // version 0 instead of an exception.
                Globals.AddError(e);
            }
            finally
            {
                if (myFileStream != null)
                {
                    myFileStream.Close();
                }
            }
            return new MyToolTipLinks();
        }

        /// <summary>
        /// Same as the parameterless overload but reads the given path; the update method uses it
        /// for the downloaded server copy.
        /// </summary>
        public static MyToolTipLinks DeserializeObjekt(string filePath)
        {
            FileStream myFileStream = null;
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(Beaver.Common.MyToolTipLinks));
                if (File.Exists(filePath))
                {
                    myFileStream = new FileStream(filePath, FileMode.Open);
                    return (Beaver.Common.MyToolTipLinks)mySerializer.Deserialize(myFileStream);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (myFileStream != null)
                {
                    myFileStream.Close();
                }
            }
            return new MyToolTipLinks();
        }
    }
}

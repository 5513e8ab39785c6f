/*
 * Runs the main window end to end against a throwaway program folder. Start points Globals at a
 * fresh temp folder and keeps a timer that answers modal dialogs. Tests then call private menu
 * handlers and read private fields through the reflection helpers F and M. xUnit builds a new
 * instance for each test, so each test gets its own mDir, which Dispose deletes afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using Xunit;

namespace Beaver.Tests
{
    public class ProjectTests : IDisposable
    {
        // The program folder of the test: what the jobs write lands here.
        readonly string mDir = Path.Combine(Path.GetTempPath(), "beaver" + Guid.NewGuid().ToString("N")) + "/";

        public void Dispose()
        {
            Directory.Delete(mDir, true);
        }

        /// <summary>
        /// DeclaredOnly limits lookups to members declared on the exact type, not inherited ones;
        /// that is why M walks up BaseType itself.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Reads a field by name and falls back to a property; if neither is declared on the
        /// runtime type, GetProperty returns null and the call throws.
        /// </summary>
        static object F(object o, string n)
        {
            FieldInfo f = o.GetType().GetField(n, All);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(n, All).GetValue(o);
        }

        /// <summary>
        /// Takes the first method matching name and argument count, searching from the runtime type
        /// upwards, so overloads with equal counts are not told apart. If no type declares it, t
        /// becomes null and GetMethods throws, which ends the loop.
        /// </summary>
        static object M(object o, string n, params object[] a)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(All).FirstOrDefault(x => x.Name == n && x.GetParameters().Length == a.Length);
                if (m != null)
                    return m.Invoke(o, a);
            }
        }

        static ProjectData P(MDIParent mdi) { return (ProjectData)F(mdi, "mProject"); }

        // Opens the main window as Program does, with the program folder in mDir;
        // the program's own dialogs are confirmed (the storey dialog with the name "EG"), others closed.
        MDIParent Start()
        {
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = mDir;
            Globals.mStandardPath = Directory.CreateDirectory(Globals.mProgramPath + "Standard").FullName + "/";
            // A Windows Forms timer ticks only while a message loop runs, here inside DoEvents or
            // the modal loop of an open dialog, so it can answer dialogs that block a handler.
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The storey dialog gets its name before it is confirmed, which is why new
                    // projects hold the storey "EG".
                    if (f is Forms.CreateStoreyDlg)
                        f.Controls.Find("comboBoxNames", true)[0].Text = "EG";
                    // The program's dialogs are confirmed through their private Click_OK handler;
                    // any other modal form is just closed.
                    if (f is Forms.BeaverBaseForm)
                        M(f, "Click_OK", null, null);
                    else
                        f.Close();
                }
            };
            t.Start();
            // The timer lives until the main window closes, so dialogs opened by later handlers in
            // the test are answered too.
            mdi.FormClosed += (s, e) => t.Dispose();
            mdi.Show();
            // DoEvents lets the window's load and show handlers run before the test continues.
            Application.DoEvents();
            return mdi;
        }

        MDIParent StartWithNewProject()
        {
            MDIParent mdi = Start();
            M(mdi, "newProject_Click", null, null);
            return mdi;
        }

        static string Storeys(MDIParent mdi)
        {
            ProjectData p = P(mdi);
            p.GoToBuilding();
            // The building node is remembered because moving to a client changes the current node;
            // each lookup starts again from the building, giving names in client order, such as
            // "EG,OG".
            int building = p.NcTree.NODE_GetCurrentID();
            return string.Join(",", Enumerable.Range(0, p.NcTree.NODE_ClientGetCnt()).Select(i =>
            {
                p.NcTree.NODE_SetAsCurrent(building);
                p.NcTree.NODE_ClientSetAsCurrent(i);
                return p.NcTree.NODE_GetName();
            }));
        }

        // Without a licence the load runs to its end (mIsLoad cleared) and hides the project
        // commands; the toolbar's New button follows the hidden menu entry through its binding.
        // The title stays empty: ChangeName builds it from the licensed product name and the file.
        [Fact]
        public void StartOpensMainWindowInRestrictedMode()
        {
            MDIParent mdi = Start();
            Assert.False((bool)F(mdi, "mIsLoad"));
            Assert.False(((ButtonItem)F(mdi, "newProject")).Visible);
            Assert.False(((ButtonItem)F(mdi, "tBarBtnNew")).Enabled);
            Assert.Null(F(mdi, "mAutoSave"));
            mdi.Close();
        }

        [Fact]
        public void NewProjectCreatesStoreyInTree()
        {
            MDIParent mdi = StartWithNewProject();
            Assert.Equal("EG", Storeys(mdi));
            Assert.True(((ButtonItem)F(mdi, "closeProject")).Visible);
            mdi.Close();
        }

        [Fact]
        public void SavedProjectOpensWithItsStorey()
        {
            MDIParent mdi = StartWithNewProject();
            // The file lies in mDir, so Dispose removes it with the folder.
            string file = mDir + "p.xml";
            P(mdi).mFileName = file;
            M(mdi, "menuItemSaveProject_Click", null, null);
            mdi.Close();

            // The second window reuses the same mDir and loads the file through
            // mBeaverLoad.OpenProject.
            MDIParent mdi2 = Start();
            M(mdi2.mBeaverLoad, "OpenProject", file);
            Assert.Equal(file, P(mdi2).mFileName);
            Assert.Equal("EG", Storeys(mdi2));
            mdi2.Close();
        }

        // Each autosave writes <name>.bak.<n> beside the project file; beyond mMaxFiles the
        // oldest is dropped and the newest takes the top number.
        [Fact]
        public void AutosaveWritesNumberedBackupsBesideProject()
        {
            MDIParent mdi = StartWithNewProject();
            P(mdi).mFileName = mDir + "p.xml";
            BeaverMDI_Autosave saver = new BeaverMDI_Autosave(mdi) { mMaxFiles = 2 };
            BeaverMDI_Autosave.MessageBoxShow = false;
            for (int i = 0; i < 3; i++)
                Assert.True(saver.doAutoSave(false));
            saver.killTimer();
            Assert.Equal(new[] { "p.bak.1", "p.bak.2" }, Directory.GetFiles(mDir, "p.bak.*").Select(Path.GetFileName).OrderBy(n => n));
            // Loading the newest backup as a tree shows that each backup is a complete project
            // file.
            MCppLink.NCTreeStructW tree = new MCppLink.NCTreeStructW(false);
            Assert.True(tree.LoadFromXML(mDir + "p.bak.2"));
            mdi.Close();
        }

        [Fact]
        public void UndoAndRedoOfStoreyDelete()
        {
            MDIParent mdi = StartWithNewProject();
            ProjectData p = P(mdi);
            Assert.True(p.CreateStorey("OG", 280, true));
            Assert.True(p.DeleteCurrentStorey("OG"));
            Assert.Equal("EG", Storeys(mdi));
            Assert.True(((ButtonItem)F(mdi, "menuItemUndo")).Enabled);

            M(mdi, "menuItemUndo_Click", null, null);
            Assert.Equal("EG,OG", Storeys(mdi));
            // Undo moves the delete off UndoList; redo puts it back, so the count goes from 0 to
            // 1.
            Assert.Equal(0, p.UndoList.Count);
            Assert.True(((ButtonItem)F(mdi, "menuItemRedo")).Enabled);

            M(mdi, "menuItemRedo_Click", null, null);
            Assert.Equal("EG", Storeys(mdi));
            Assert.Equal(1, p.UndoList.Count);
            mdi.Close();
        }

        // "As standard" in the sectional drawing dialog stores its defaults in <exe>.xml,
        // which the next DefaultValues reads back.
        [Fact]
        public void DialogDefaultsSavedAndReadBack()
        {
            MDIParent mdi = Start();
            // The defaults file is shared beyond this test, so an existing one is copied to
            // ".keep" and restored in finally.
            string ini = P(mdi).defaultValues.iniFilePath;
            bool had = File.Exists(ini);
            if (had)
                File.Copy(ini, ini + ".keep", true);
            try
            {
                Forms.SectionalDrawingDlg dlg = new Forms.SectionalDrawingDlg(mdi, null);
                ((DoubleEdit.DoubleBox)dlg.Controls.Find("doubleBoxOffset", true)[0]).dValue = 12.5;
                ((CheckBox)dlg.Controls.Find("checkBoxUnlimited", true)[0]).Checked = true;
                // The dialog is never shown; its handler is called directly after the controls are
                // set.
                M(dlg, "buttonAsStandard_Click", null, null);

                // A fresh DefaultValues reads from disk, so the values must have been written
                // rather than only kept in memory.
                Common.DefaultValues read = new Common.DefaultValues(P(mdi));
                Assert.True(read.ReadXmlIni());
                Assert.Equal(12.5, read.mSectionalDrawingDlg.mOffsetCM);
                Assert.True(read.mSectionalDrawingDlg.mDepthUnlimited);
            }
            finally
            {
                // The window closes before the file is deleted.
                mdi.Close();
                File.Delete(ini);
                if (had)
                    File.Move(ini + ".keep", ini);
            }
        }
    }
}

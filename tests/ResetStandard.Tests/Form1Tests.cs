/*
 * Tests of the form that offers program installs and backup folders. Each test writes its own
 * program keys under the vendor key in HKEY_LOCAL_MACHINE, so it needs rights to write there. It
 * calls the form's private load and backup-scan methods through reflection and reads the private
 * controls and tree nodes that those methods fill. The keys and folders are removed in finally
 * even when an assert fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ResetStandard;
using Xunit;

namespace ResetStandard.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Each program has its own subkey below this key, whose Pfad value names its program
        /// folder.
        /// </summary>
        const string Vendor = @"Software\CALMEVEX-Software";

        static object Call(Form1 form, string name, params object[] args)
        {
            // The tests invoke private methods by name, and a missing method throws.
            return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ListsTheV14ProgramsAndOffersTheirStandardAndOlderInstalls()
        {
            string root = Path.Combine(Path.GetTempPath(), "rst" + Guid.NewGuid().ToString("N"));
            // Three program keys are written. The test expects the first two to be listed and the
            // third to be left out.
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Vendor + @"\raltalia1413")) k.SetValue("Pfad", root + @"\Program");
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Vendor + @"\raltalia1412")) k.SetValue("Pfad", root + @"\V12\Program");
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Vendor + @"\raltalia1409")) k.SetValue("Pfad", root + @"\V09\Program");
            try
            {
                using (var form = new Form1())
                {
                    // The form is never shown, so the load handler is invoked directly to fill the
                    // program list.
                    Call(form, "Form1_Load", form, EventArgs.Empty);
                    ComboBox progs = Field<ComboBox>(form, "cboProgs");
                    Assert.Contains("raltalia1413", progs.Items.Cast<object>());
                    Assert.Contains("raltalia1412", progs.Items.Cast<object>());
                    Assert.DoesNotContain("raltalia1409", progs.Items.Cast<object>());

                    // Selecting a program fills the tree under nRoot with the standard entry and
                    // the installed programs.
                    progs.SelectedItem = "raltalia1413";
                    TreeNode nRoot = Field<TreeNode>(form, "nRoot");
                    Assert.Equal("Calmevex-Standard", nRoot.Nodes[0].Text);
                    Assert.Equal(root + @"\Program", nRoot.Nodes[0].Tag);
                    TreeNode installed = nRoot.Nodes[1];
                    Assert.Equal("installierte Programme", installed.Text);
                    TreeNode v12 = FindByText(installed, "raltalia1412");
                    // An installed program's Tag is an array of its program folder and its version
                    // number, here 12.
                    object[] tag = (object[])v12.Tag;
                    Assert.Equal(root + @"\V12\Program", tag[0]);
                    Assert.Equal(12, tag[1]);
                    Assert.Null(FindByText(installed, "raltalia1409"));
                }
            }
            finally
            {
                foreach (string name in new[] { "raltalia1413", "raltalia1412", "raltalia1409" })
                    Registry.LocalMachine.DeleteSubKeyTree(Vendor + @"\" + name, false);
            }
        }

        [Fact]
        public void BackupFoldersOfVersions12To14AreOfferedWithTheirProgramFolder()
        {
            string backup = Path.Combine(Path.GetTempPath(), "rst" + Guid.NewGuid().ToString("N"), "backup");
            // Only this folder is expected in the result. The V11 folder, the folder with the
            // other prefix and the folder without a version suffix are all left out.
            Directory.CreateDirectory(Path.Combine(backup, "raltalia14backup_x_V13"));
            Directory.CreateDirectory(Path.Combine(backup, "raltalia14backup_x_V11"));
            Directory.CreateDirectory(Path.Combine(backup, "lignikon14backup_x_V13"));
            Directory.CreateDirectory(Path.Combine(backup, "raltalia14backup_x"));
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Vendor + @"\raltalia1413")) k.SetValue("Pfad", backup + @"\Program");
            try
            {
                using (var form = new Form1())
                {
                    Call(form, "Form1_Load", form, EventArgs.Empty);
                    var drive = new TreeNode("drive");
                    // getBackupDir adds one node under the given drive node for each backup folder
                    // it accepts.
                    Call(form, "getBackupDir", backup, drive);

                    TreeNode only = Assert.Single(drive.Nodes.Cast<TreeNode>());
                    object[] tag = (object[])only.Tag;
                    // The offered path is the backup folder with \Program appended.
                    Assert.Equal(Path.Combine(backup, "raltalia14backup_x_V13") + @"\Program", tag[0]);
                    Assert.Equal(13, tag[1]);
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Vendor + @"\raltalia1413", false);
                // The temporary parent folder of the backup folder is removed with everything in
                // it.
                Directory.Delete(Path.GetDirectoryName(backup), true);
            }
        }

        static TreeNode FindByText(TreeNode parent, string text)
        {
            foreach (TreeNode n in parent.Nodes) if (n.Text == text) return n;
            return null;
        }
    }
}

/*
 * Lists registry-installed version 14 products and offers sources to take standards from: the
 * product's own standard folder, other installed versions 12 and 13, and versioned backup folders
 * on fixed drives. Form1_Load reads subkey names from the default and 64-bit registry views into s
 * and s64 and fills the combo box. Selecting an entry rebuilds the tree under nRoot, calling
 * getBackupDir for each candidate folder. btnStart_Click reads the selected node's Tag and starts
 * the external takeover program with paths taken from the registry value "Pfad". s and s64 must be
 * filled before the selection handler runs, which Form1_Load ensures by setting SelectedIndex
 * last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Microsoft.Win32;

namespace ResetStandard
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Subkey names from the default registry view; s64 holds those from the 64-bit view. Each
        /// becomes an empty array when its key is missing.
        /// </summary>
        string[] s;

        //x64
        string[] s64;

        /// <summary>
        /// For a 32-bit process this default view is the redirected 32-bit registry, so a second,
        /// explicit 64-bit view is opened below.
        /// </summary>
        RegistryKey regKeyLocalMachine = Registry.LocalMachine;

        RegistryKey regKeyLocalMachine64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,RegistryView.Registry64);

        /// <summary>
        /// Drives are read once at construction, so drives attached later are not listed.
        /// </summary>
        DriveInfo[] allDrives = DriveInfo.GetDrives();

        TreeNode nRoot;

        public Form1()
        {
            InitializeComponent();

            // The first node comes from the form resources; every node built later hangs beneath
            // it.
            nRoot = mTree.Nodes[0];
        }


        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                nRoot.Nodes.Clear();
                RegistryKey ComputerName = regKeyLocalMachine.OpenSubKey(@"Software\CALMEVEX-Software", true);

                RegistryKey ComputerName64 = regKeyLocalMachine64.OpenSubKey(@"Software\CALMEVEX-Software", true);
                // Closes only when neither registry view has the vendor key; one view is enough to
                // continue.
                if (ComputerName == null && ComputerName64 == null)
                {
                    MessageBox.Show("Kein Calmevex-Program gefunden!");
                    Close();
                    return;
                }

                if (ComputerName != null)
                    s = ComputerName.GetSubKeyNames();
                else s = new string[0];
                
                   
                if (ComputerName64 != null)
                {
                    s64 = ComputerName64.GetSubKeyNames();
                }

                else s64 = new string[0];
 
                // Default-view names are added unchanged, while 64-bit names get the suffix "
                // x64", which later handlers test to choose the registry view and strip before
                // building key paths.
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].Contains("raltalia14") || s[i].Contains("lignikon14") || s[i].Contains("woodcon14"))
                    {

                        // The last two characters of the key name are the version, e.g.
                        // "raltalia1412" gives 12. A non-numeric tail throws, and the empty catch
                        // below silently ends the whole load.
                        string vl = s[i].Substring(s[i].Length - 2, 2);
                        int vli = Convert.ToInt32(vl);
                        if (vli >= 10)
                        {
                            cboProgs.Items.Add(s[i]);
                        }
                    }

                }

                for(int j = 0; j < s64.Length; ++j)
                {
                    if (s64[j].Contains("raltalia14") || s64[j].Contains("lignikon14") || s64[j].Contains("woodcon14"))
                    {

                        string vl = s64[j].Substring(s64[j].Length - 2, 2);
                        int vli = Convert.ToInt32(vl);
                        if (vli >= 10)
                        {
                            cboProgs.Items.Add(s64[j] + " x64");
                        }
                    }
                }
                if (cboProgs.Items.Count == 0)
                {
                    MessageBox.Show("Keine V14 gefunden!");
                    Close();
                    return;
                }
                // Setting the index raises SelectedIndexChanged, which builds the tree for the
                // first time.
                cboProgs.SelectedIndex = 0;
            } catch(Exception){ }
        }

        /// <summary>
        /// Adds one node to devNode for each direct subfolder of path that matches the selected
        /// product and holds a version from 12 to 14. A path that does not exist adds nothing.
        /// </summary>
        private void getBackupDir(string path,TreeNode devNode)
        {
            try
            {
                string prog = "";
                string[] progs = cboProgs.SelectedItem.ToString().Split(' ');
                prog = progs[0];

                // The product name without its two version digits, lower case: "raltalia1412"
                // becomes "raltalia14".
                string bpattern = prog.Substring(0, prog.Length - 2);
                bpattern = bpattern.ToLower();
                if (Directory.Exists(path))
                {
                    string[] d = Directory.GetDirectories(path);

                    for (int i = 0; i < d.Length; i++)
                    {

                        // The "backup" test is case-sensitive on the full path. Every caller
                        // passes a path containing "backup", so in practice the lower-cased
                        // product pattern decides.
                        if (d[i].Contains("backup") && d[i].ToLower().Contains(bpattern))
                        {
                            string[] dirNameSplit = d[i].Split('\\');
                            string dirName = dirNameSplit[dirNameSplit.Length - 1];



                            string vers = "";

                            string[] dirPathSplit = dirName.Split('_');


                            // The version is the third '_' part of the folder name, e.g. "a_b_V13"
                            // gives "V13" and then 13; names with fewer parts are skipped.
                            if(dirPathSplit.Length < 3) continue;

                            string version = dirPathSplit[2].ToUpper();
                            vers = version.Replace("V", "");
                            try
                            {
                                // An empty or non-numeric version skips only this folder, because
                                // the inner catch swallows the parse error.
                                if (vers == "") continue;
                                int verte15 = int.Parse(vers);

                                if (verte15 >= 12 && verte15 <= 14)
                                {
                                    string[] dirsx = d[i].Split(':');
                                    // drive.Name already ends in a backslash, so paths read like
                                    // C:\\backup\name; the text after the colon minus its two
                                    // backslashes gives the label backup\name.
                                    TreeNode tn = new TreeNode(dirsx[dirsx.Length - 1].Substring(2));

                                    tn.Tag = new object[] { d[i] + "\\Program", verte15};

                                    devNode.Nodes.Add(tn);
                                }

                            }
                            catch (Exception ex)
                            {

                            }

                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Reached, for instance, when the combo box has no selection.
                MessageBox.Show(exc.Message);
            }
        }

        private void cboProgs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {


                // The tree is rebuilt from scratch on every selection change.
                nRoot.Nodes.Clear();

                TreeNode calmevexStandard = new TreeNode("Calmevex-Standard");

                RegistryKey ComputerName = Registry.LocalMachine;
                // The default-view key is opened first and replaced by the 64-bit one for items
                // carrying " x64".
                ComputerName = regKeyLocalMachine.OpenSubKey(@"Software\CALMEVEX-Software\" + cboProgs.SelectedItem.ToString(), true);

                if (cboProgs.SelectedItem.ToString().Contains(" x64"))
                {
                    ComputerName = regKeyLocalMachine64.OpenSubKey(@"Software\CALMEVEX-Software\" + cboProgs.SelectedItem.ToString().Replace(" x64", ""), true);
                }
                // This node's Tag is a plain string, unlike the object-array tags of the other
                // source nodes; btnStart_Click tells them apart by the node text.
                calmevexStandard.Tag = ComputerName.GetValue("Pfad").ToString();
                nRoot.Nodes.Add(calmevexStandard);


                TreeNode installedVers = new TreeNode("installierte Programme");

                string bpattern = cboProgs.SelectedItem.ToString().Replace(" x64", "");
                bpattern = bpattern.Substring(0, bpattern.Length - 2).ToLower();

                // Other installed versions of the same product are collected from both views into
                // one group node, 64-bit entries first.
                for (int i = 0; i < s64.Length; i++)
                {
                    if (s64[i].ToLower().Contains(bpattern))
                    {
                        if (s64[i] != cboProgs.SelectedItem.ToString())
                        {
                            // Strips the product pattern to leave the version, e.g. "raltalia1412"
                            // minus "raltalia14" gives "12". Only 12 and 13 are offered as installed
                            // sources.
                            string ver15 = s64[i].ToLower().Replace(bpattern, "");
                            // A non-numeric remainder throws, aborting the whole rebuild to the
                            // message box below.
                            int verte15 = Convert.ToInt32(ver15);
                            if (verte15 >= 12 && verte15 <= 13)
                            {
                                // Entries without a "Pfad" value are left out; kept ones carry a
                                // {path, version} tag.
                                TreeNode tsubdir = new TreeNode(s64[i] + " x64");
                                RegistryKey ss = regKeyLocalMachine64.OpenSubKey(@"Software\CALMEVEX-Software\" + s64[i], true);

                                object so = ss.GetValue("Pfad");
                                if (so != null)
                                {
                                    tsubdir.Tag = new object[] { so.ToString(), verte15 };
                                    installedVers.Nodes.Add(tsubdir);
                                }
                            }
                        }
                    }

                }
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].ToLower().Contains(bpattern))
                    {
                        if (s[i] != cboProgs.SelectedItem.ToString())
                        {
                            string ver15 = s[i].ToLower().Replace(bpattern, "");
                            int verte15 = Convert.ToInt32(ver15);
                            if (verte15 >= 12 && verte15 <= 13)
                            {
                                TreeNode tsubdir = new TreeNode(s[i]);
                                RegistryKey ss = regKeyLocalMachine.OpenSubKey(@"Software\CALMEVEX-Software\" + s[i], true);

                                object so = ss.GetValue("Pfad");
                                if (so != null)
                                {
                                    tsubdir.Tag = new object[] { so.ToString(), verte15 };
                                    installedVers.Nodes.Add(tsubdir);
                                }
                            }
                        }
                    }

                }



                nRoot.Nodes.Add(installedVers);




                // Six fixed candidate folders per fixed drive all feed one drive node.
                foreach (var drive in allDrives)
                {
                    if (drive.DriveType == DriveType.Fixed)
                    {
                        TreeNode devNode = new TreeNode(drive.Name);

                        getBackupDir(drive.Name + "\\Calmevex\\backup", devNode);
                        getBackupDir(drive.Name + "\\backup", devNode);
                        getBackupDir(drive.Name + "\\Program Files\\backup", devNode);
                        getBackupDir(drive.Name + "\\Program Files\\Calmevex\\backup", devNode);
                        getBackupDir(drive.Name + "\\Program Files (x86)\\backup", devNode);
                        getBackupDir(drive.Name + "\\Program Files (x86)\\Calmevex\\backup", devNode);

                        nRoot.Nodes.Add(devNode);
                    }
                }


                // Empty groups and drive nodes are removed, except index 0, the standard node,
                // which never has children. dr-- rechecks the index after removal shifts the list:
                // with [standard, empty group, C:\] the group goes and C:\ is checked at index 1.
                for (int dr = 0; dr < nRoot.Nodes.Count; ++dr)
                {
                    if (nRoot.Nodes[dr].Nodes.Count == 0 && dr != 0)
                    {
                        nRoot.Nodes[dr].Remove();
                        dr--;
                    }

                }
                if (nRoot.Nodes.Count == 0)
                {
                    btnStart.Enabled = false;
                }
                else btnStart.Enabled = true;

                mTree.ExpandAll();

            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
            }


        }

        /// <summary>
        /// Starts the takeover program for the selected source; only nodes with a Tag count as
        /// sources.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Group and drive nodes have no Tag. With no selection at all, SelectedNode is
                // null and the catch shows the exception message.
                if (mTree.SelectedNode.Tag == null)
                {
                    MessageBox.Show("Sie dürfen kein Verzeichnis wählen!");
                    return;
                }
                TreeNode tnstd;
                if (mTree.SelectedNode.Text == "Calmevex-Standard")
                {
                    tnstd = mTree.SelectedNode;
                    // Shows the checked file path before testing it.
                    MessageBox.Show(tnstd.Tag + "\\Standard.bat");
                    if (File.Exists(tnstd.Tag + "\\Standard.bat"))
                    {
                        string start = @".\TakeOverCALMEVEXStandards.exe";
                        // Passes three quoted arguments: the "Pfad" value without its last seven
                        // characters, that path plus \Standard_CALMEVEX\Program, and the version
                        // 14. The program is started relative to the current working directory.
                        Process.Start(start, " \"\"" + tnstd.Tag.ToString().Substring(0, tnstd.Tag.ToString().Length - 7) + "\"\" \"\"" + tnstd.Tag + "\\Standard_CALMEVEX\\Program\"\"  \"\"14\"\" ");
                    }
                    else {
                        MessageBox.Show("Wichtige Datei wurde nicht gefunden. Haben Sie RaltaLia ordnungsgemäß installiert?");
                    }
                    return;
                }
                string path2;
                // The suffix is stripped so the name matches the registry subkey; lower case is
                // harmless since registry key names are case-insensitive.
                string prog = cboProgs.SelectedItem.ToString().Replace(" x64", "");
                prog = prog.ToLower();
                RegistryKey progKey;
                if (cboProgs.SelectedItem.ToString().Contains(" x64"))
                {
                    progKey = regKeyLocalMachine64.OpenSubKey(@"Software\CALMEVEX-Software\" + prog, true);
                }
                else
                {
                    progKey = regKeyLocalMachine.OpenSubKey(@"Software\CALMEVEX-Software\" + prog, true);
                }
                if (progKey == null)
                    return;
                path2 = progKey.GetValue("Pfad").ToString();
                // Drops the last eight characters of "Pfad" to get the folder that receives
                // \Program.
                path2 = path2.Substring(0, path2.Length - 8);

                // Installed-version and backup nodes both carry {path, version}, e.g.
                // {"C:\\backup\name\Program", 13}.
                object[] temp = mTree.SelectedNode.Tag as object[];
                string path1 = temp[0].ToString();
                int version = Int32.Parse(temp[1].ToString());
                // The local copy, if present, overwrites the one in the target program folder, and
                // the program is then always launched from that folder, even when no copy was
                // made.
                if(File.Exists(@".\TakeOverCALMEVEXStandards.exe"))
                    File.Copy(@".\TakeOverCALMEVEXStandards.exe", path2 + "\\Program\\TakeOverCALMEVEXStandards.exe", true);
                string start2 = path2 + "\\Program\\TakeOverCALMEVEXStandards.exe";

                
                // Arguments are target root, source path and source version, e.g. "D:\Prog"
                // "C:\\backup\name\Program" 13; the form closes right after.
                Process.Start(start2, "\"" + path2 + "\" \"" + path1+"\" " + version);
                this.Close();
            }
            catch (Exception es)
            {
                // Any failure, such as a missing "Pfad" value or a failed copy or start, only
                // shows its message and leaves the form open.
                MessageBox.Show(es.Message);
            }

        }

    }

}

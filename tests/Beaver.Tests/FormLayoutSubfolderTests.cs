/*
 * Opens the main window on a new project with its program folders in a fresh temp folder, calls
 * the private machine-select menu handler by reflection and then checks the machine list dialog
 * that handler opens. A timer running throughout confirms the question shown before the dialog, or
 * closes any other modal form. The test checks the dialog's title, size, machine buttons and tab
 * captions, then walks every control recursively and collects layout faults into one list, so a
 * single failure names them all. The finally block disposes the timer, closes the window and
 * deletes the temp folder, even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using Xunit;

namespace Beaver.Tests
{
    public class FormLayoutSubfolderTests
    {
        // The named controls of a container that show on it (the unit labels a DoubleBox sets
        // beside itself have no name).
        static List<Control> Placed(Control parent)
        {
            // Docked controls are left out because their bounds come from the docking and not from
            // their own placement, so they could report false overlaps.
            return parent.Controls.Cast<Control>().Where(c => c.Visible && c.Name != "" && c.Dock == DockStyle.None).ToList();
        }

        // Each container holds its controls inside its client area, none lies on another, and each
        // captioned control shows a text; walks the whole form.
        static void CheckLayout(Control parent, List<string> faults)
        {
            List<Control> kids = Placed(parent);
            for (int i = 0; i < kids.Count; i++)
            {
                Control c = kids[i];
                // The pages of a TabControl all share its one display area, so for a TabControl
                // parent both the bounds check and the overlap check are skipped.
                if (!(parent is System.Windows.Forms.TabControl) && (c.Left < 0 || c.Top < 0 || c.Right > parent.ClientSize.Width || c.Bottom > parent.ClientSize.Height))
                    faults.Add(c.Name + " outside " + parent.Name);
                if ((c is Label || c is ButtonBase || c is GroupBox || c is DevComponents.DotNetBar.Controls.GroupPanel) && c.Text.Trim() == "")
                    faults.Add(c.Name + " without caption");
                // Each pair is compared only once, with j above i, so an overlap of A and B is
                // reported once as "A on B".
                for (int j = i + 1; j < kids.Count; j++)
                    if (!(parent is System.Windows.Forms.TabControl) && c.Bounds.IntersectsWith(kids[j].Bounds))
                        faults.Add(c.Name + " on " + kids[j].Name);
                // Recursion into every placed child checks nested group boxes and tab pages with
                // their own client areas.
                CheckLayout(c, faults);
            }
        }

        [Fact]
        public void MachineListDialogShowsItsControlsPlacedAndCaptioned()
        {
            string dir = Path.Combine(Path.GetTempPath(), "btl" + Guid.NewGuid().ToString("N")) + "/";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            // CreateDirectory returns the folder's info, so the standard path is set to its
            // absolute full name.
            Globals.mStandardPath = Directory.CreateDirectory(dir + "Standard").FullName + "/";
            // The question before the dialog is answered with OK.
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Only the form's direct child buttons are searched, and the OK button is
                    // found by its text and not by its name.
                    Button ok = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (ok != null)
                        ok.PerformClick();
                    else
                        f.Close();
                }
            };
            try
            {
                t.Start();
                mdi.Show();
                Application.DoEvents();
                mdi.CreateNewProjectWithoutStoreyDlg();
                // The handler is private, so it is called through reflection with a null sender.
                typeof(MDIParent).GetMethod("menuItemMachineSelect_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mdi, new object[] { null, EventArgs.Empty });
                Application.DoEvents();
                // Single fails when the dialog did not open or opened more than once.
                Form dlg = Application.OpenForms.OfType<Forms.Generell.BuildMachineListDlg>().Single();

                Assert.Equal("Maschinenliste erstellen", dlg.Text);
                Assert.True(dlg.ClientSize.Width > 600 && dlg.ClientSize.Height > 400, dlg.ClientSize.ToString());
                // The machines stand one under the other in their group, each with its name.
                Control[] machines = new[] { "rdbBTL", "rdbAuer", "rdbCambium", "radioButtonHundeggerK1" }.Select(n => dlg.Controls.Find(n, true).Single()).ToArray();
                Assert.Equal(new[] { "BTL", "Auer", "Cambium", "Hundegger K1" }, machines.Select(c => c.Text).ToArray());
                // Four distinct Top values mean each machine sits on its own row; two buttons side
                // by side would share a Top and give a count of three.
                Assert.Equal(4, machines.Select(c => c.Top).Distinct().Count());
                Assert.Equal("groupBoxMachine", machines[0].Parent.Name);
                // The tabs carry their captions, and the base form's buttons stay free below.
                var tabs = (System.Windows.Forms.TabControl)dlg.Controls.Find("tabControl1", true).Single();
                Assert.Equal(new[] { "Maschine", "Eigenschaften", "Beschriftung", "Tirol", "WuP" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                List<string> faults = new List<string>();
                CheckLayout(dlg, faults);
                Assert.Empty(faults);
                dlg.Close();
            }
            finally
            {
                t.Dispose();
                mdi.Close();
                // The folder is deleted only after the window has closed.
                Directory.Delete(dir, true);
            }
        }
    }
}

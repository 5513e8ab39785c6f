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
    public class MaterialDialogTests
    {
        // The controls of one parent that lie over each other (docked ones and the unit labels
        // that the number boxes add beside themselves, which have no name, aside).
        internal static List<string> Overlaps(Control parent)
        {
            var found = new List<string>();
            Control[] kids = parent.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.None && !(c is TabPage) && c.Name != "").ToArray();
            for (int i = 0; i < kids.Length; i++)
                for (int j = i + 1; j < kids.Length; j++)
                    if (kids[i].Bounds.IntersectsWith(kids[j].Bounds))
                        found.Add(kids[i].Name + "/" + kids[j].Name);
            // the dialog's containers; a composite control's own parts are its business
            foreach (Control c in parent.Controls)
                if (c is Panel || c is GroupBox || c is TabControl || c is TabPage || c is SplitContainer || c is SplitterPanel)
                    found.AddRange(Overlaps(c));
            return found;
        }

        // The main window's menu entry opens the material dialog with its controls laid out and
        // captioned from its resources. The standard folder holds no material catalogue: the
        // dialog opens with an empty list, as the program does without one.
        [Fact]
        public void MaterialAddChangeOpensLaidOut()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bmat" + Guid.NewGuid().ToString("N")) + "/";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = Directory.CreateDirectory(dir + "Standard").FullName + "/";
            MaterialDlg.MaterialNewChange seen = null;
            List<string> overlaps = null;
            string ok = null, cancel = null;
            bool inside = false;
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (f is MaterialDlg.MaterialNewChange dlg && seen == null)
                        {
                            seen = dlg;
                            overlaps = Overlaps(dlg);
                            Control save = dlg.Controls.Find("btnSaveAndClose", true).Single();
                            Control abort = dlg.Controls.Find("btnAbort", true).Single();
                            ok = save.Text;
                            cancel = abort.Text;
                            inside = dlg.ClientRectangle.Contains(abort.Bounds) && abort.Left > 100 && abort.Top > 100;
                        }
                        f.Close();
                    }
                };
                t.Start();
                mdi.Show();
                Application.DoEvents();
                typeof(MDIParent).GetMethod("menuItemMatAddChange_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mdi, new object[] { null, EventArgs.Empty });
                mdi.Close();
            }
            Assert.NotNull(seen);
            Assert.Empty(overlaps);
            Assert.Equal(new[] { "Speichern und schließen", "Abbrechen" }, new[] { ok, cancel });
            Assert.True(inside);
            Assert.False(string.IsNullOrEmpty(seen.Text));
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}

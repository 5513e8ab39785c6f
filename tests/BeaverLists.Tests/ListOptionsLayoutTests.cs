/*
 * Checks the options dialog that ListStarter.StartingList shows modally, using a WinForms timer
 * that ticks inside that modal loop. On the first tick that finds an OptionsDlg, the handler
 * records captions and overlapping controls through Walk, checks that the OK and cancel buttons
 * lie in the client area, and clicks cancel. Any other modal form it meets is closed so the start
 * can go on. The standard path points at an empty temporary folder during the run. The collected
 * results are checked only after the path is restored and the folder removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.ListForms.GenerellDialogs;
using BeaverLists.Starting;
using MCppLink;
using Xunit;

namespace BeaverLists.Tests
{
    public class ListOptionsLayoutTests
    {
        // Every control of the dialog that shows a caption, with its text, and the pairs of
        // undocked controls of one parent that lie over each other (the unit labels that the
        // number boxes add beside themselves, which have no name, aside).
        static void Walk(Control parent, Dictionary<string, string> texts, List<string> overlaps)
        {
            // The array fixes an order, so the inner loop over j > i tests each unordered pair of
            // siblings once.
            Control[] kids = parent.Controls.Cast<Control>().ToArray();
            for (int i = 0; i < kids.Length; i++)
            {
                // Captions are keyed by Name, so a later control with the same name overwrites an
                // earlier entry.
                if (kids[i] is Label || kids[i] is ButtonBase || kids[i] is GroupBox || kids[i] is TabPage)
                    texts[kids[i].Name] = kids[i].Text;
                // Pairs with a docked control or an unnamed control are skipped, and so is a pair
                // whose first control is a TabPage. Pages of one TabControl share the same bounds.
                for (int j = i + 1; j < kids.Length; j++)
                    if (kids[i].Dock == DockStyle.None && kids[j].Dock == DockStyle.None && !(kids[i] is TabPage) && kids[i].Name != "" && kids[j].Name != ""
                        && kids[i].Bounds.IntersectsWith(kids[j].Bounds))
                        overlaps.Add(kids[i].Name + "/" + kids[j].Name);
                // the dialog's containers; a composite control's own parts are its business
                if (kids[i] is Panel || kids[i] is GroupBox || kids[i] is TabControl || kids[i] is TabPage)
                    Walk(kids[i], texts, overlaps);
            }
        }

        // Starting a list opens the options dialog placed and captioned; its cancel ends the
        // start without a list window.
        [Fact]
        public void StartingAListShowsTheOptionsLaidOut()
        {
            // A new Guid in the folder name keeps repeated runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "blo" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            var texts = new Dictionary<string, string>();
            var overlaps = new List<string>();
            // seen stays null until the first OptionsDlg is handled. The check on it keeps a later
            // tick from walking and cancelling it a second time.
            OptionsDlg seen = null;
            bool buttonsInside = false;
            try
            {
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                // A System.Windows.Forms.Timer ticks on the UI thread. It still fires while
                // StartingList blocks in the dialog's modal message loop.
                using (Timer t = new Timer { Interval = 200 })
                {
                    t.Tick += (s, e) =>
                    {
                        // ToList takes a snapshot, because closing a form changes
                        // Application.OpenForms during the loop.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            if (f is OptionsDlg dlg && seen == null)
                            {
                                seen = dlg;
                                Walk(dlg, texts, overlaps);
                                Control ok = dlg.Controls.Find("btnOK", true).Single();
                                Control cancel = dlg.Controls.Find("btnCancel", true).Single();
                                // Each button's client rectangle is taken to screen coordinates
                                // and then into the dialog's client coordinates. This checks it is
                                // not cut off by the dialog's size.
                                buttonsInside = dlg.ClientRectangle.Contains(dlg.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle)))
                                    && dlg.ClientRectangle.Contains(dlg.RectangleToClient(cancel.RectangleToScreen(cancel.ClientRectangle)));
                                // Clicking cancel ends the modal dialog, so the blocked
                                // StartingList call below can return.
                                dlg.Controls.Find("btnCancel", true).OfType<Button>().Single().PerformClick();
                            }
                            else
                                f.Close();
                        }
                    };
                    t.Start();
                    // This call blocks until the timer's handler has ended the dialog.
                    DialogResult r = new ListStarter().StartingList(tree, null, null, null, null, null, storey, -1, -1, "", false, false);
                    Assert.Equal(DialogResult.Cancel, r);
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
            Assert.NotNull(seen);
            Assert.Empty(overlaps);
            Assert.True(buttonsInside);
            Assert.Equal("OK", texts["btnOK"]);
            Assert.Equal("Abbrechen", texts["btnCancel"]);
            // Every recorded caption except the two named test labels must be non-empty.
            Assert.DoesNotContain(texts, kv => kv.Value == "" && kv.Key != "lblTest" && kv.Key != "lblTest2");
            Assert.True(seen.ClientSize.Width > 300 && seen.ClientSize.Height > 200);
        }
    }
}

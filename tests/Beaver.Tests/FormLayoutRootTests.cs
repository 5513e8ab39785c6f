/*
 * Drives the real main window through its menu handlers, with a timer that hands every modal
 * dialog to a callback so the blocking calls return. Private fields and handlers are reached by
 * reflection. One test checks the storey dialog's layout, captions and OK state. The other makes
 * an autosave backup in one window and opens it through the menu in a second window. Each test
 * works in a fresh temporary folder that Dispose removes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using Xunit;

namespace Beaver.Tests
{
    // The dialogs read their layout and captions from their .resx through the designer code.
    public class FormLayoutRootTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; the
        /// trailing slash lets file names be appended directly.
        /// </summary>
        readonly string mDir = Path.Combine(Path.GetTempPath(), "beaver" + Guid.NewGuid().ToString("N")) + "/";

        public void Dispose()
        {
            // Deletes recursively, so the Standard folder and the saved projects go too.
            Directory.Delete(mDir, true);
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Walks from the runtime type up through its bases with DeclaredOnly, since GetField does
        /// not return private fields declared on a base class; a name found as neither field nor
        /// property throws at the property lookup.
        /// </summary>
        static object F(object o, string n)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(n, All | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f.GetValue(o);
            }
            return o.GetType().GetProperty(n, All).GetValue(o);
        }

        /// <summary>
        /// The loop has no end test: a method that no type in the chain declares throws once the
        /// walk passes object. Matching is on name and argument count only, so M(f, "Click_OK",
        /// null, null) finds a two-parameter handler.
        /// </summary>
        static void M(object o, string n, params object[] a)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == n && x.GetParameters().Length == a.Length);
                if (m != null)
                {
                    m.Invoke(o, a);
                    return;
                }
            }
        }

        static Rectangle OnForm(Control c)
        {
            // Going through screen coordinates puts controls in nested containers into one space,
            // the form's client area, so their rectangles can be compared.
            return c.FindForm().RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
        }

        // Opens the main window as Program does; each modal dialog that comes up is handed to answer.
        MDIParent Start(Action<Form> answer)
        {
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = mDir;
            Globals.mStandardPath = Directory.CreateDirectory(Globals.mProgramPath + "Standard").FullName + "/";
            // A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message
            // loop, which is how the callback reaches dialogs while ShowDialog blocks.
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                // ToList copies the forms first, since answering a dialog closes it and changes
                // OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    answer(f);
            };
            t.Start();
            mdi.FormClosed += (s, e) => t.Dispose();
            mdi.Show();
            Application.DoEvents();
            return mdi;
        }

        static void Confirm(Form f, string storey)
        {
            // The storey name is typed in before OK, since the dialog keeps OK disabled while the
            // name is empty.
            if (f is Forms.CreateStoreyDlg)
                f.Controls.Find("comboBoxNames", true)[0].Text = storey;
            if (f is Forms.BeaverBaseForm)
                M(f, "Click_OK", null, null);
            else
                f.Close();
        }

        // New project: the storey dialog shows its name and level boxes side by side with their
        // labels, each in its own place, and a name typed in enables OK.
        [Fact]
        public void StoreyDialogShowsNameAndLevelApartWithCaptions()
        {
            Rectangle name = Rectangle.Empty, level = Rectangle.Empty, nameLabel = Rectangle.Empty;
            string nameCaption = null, levelCaption = null, title = null;
            // These start values fail the asserts if the callback never sees the storey dialog.
            bool okBefore = true, okAfter = false;
            MDIParent mdi = Start(f =>
            {
                // Only the first storey dialog is measured; any later ones are just confirmed.
                if (f is Forms.CreateStoreyDlg && title == null)
                {
                    title = f.Text;
                    Control box = f.Controls.Find("comboBoxNames", true)[0];
                    name = OnForm(box);
                    level = OnForm(f.Controls.Find("doubleBoxNiveau", true)[0]);
                    Control label = f.Controls.Find("labelName", true)[0];
                    nameLabel = OnForm(label);
                    nameCaption = label.Text;
                    levelCaption = f.Controls.Find("labelNiveau", true)[0].Text;
                    // Clearing the name and then typing one shows whether OK follows the text.
                    box.Text = "";
                    okBefore = ((Control)F(f, "buttonOk")).Enabled;
                    box.Text = "EG";
                    okAfter = ((Control)F(f, "buttonOk")).Enabled;
                }
                Confirm(f, "EG");
            });
            M(mdi, "newProject_Click", null, null);
            mdi.Close();

            Assert.False(string.IsNullOrEmpty(title));
            Assert.False(name.IntersectsWith(level));
            Assert.True(name.Width > 50 && level.Width > 50);
            Assert.False(string.IsNullOrEmpty(nameCaption));
            Assert.False(string.IsNullOrEmpty(levelCaption));
            // The label ends left of the box, and their vertical spans overlap.
            Assert.True(nameLabel.Right <= name.Left && nameLabel.Top < name.Bottom && name.Top < nameLabel.Bottom);
            Assert.False(okBefore);
            Assert.True(okAfter);
        }

        // File > open backup: the chosen p.bak.1 is copied under the name the rename dialog
        // offers (p_save.xml) and that project is loaded.
        [Fact]
        public void OpeningBackupThroughMenuLoadsIt()
        {
            MDIParent mdi = Start(f => Confirm(f, "EG"));
            M(mdi, "newProject_Click", null, null);
            ProjectData p = (ProjectData)F(mdi, "mProject");
            p.mFileName = mDir + "p.xml";
            BeaverMDI_Autosave saver = new BeaverMDI_Autosave(mdi);
            // A static switch, set before saving so doAutoSave shows no message box; it stays off
            // for anything run later in the process.
            BeaverMDI_Autosave.MessageBoxShow = false;
            Assert.True(saver.doAutoSave(false));
            saver.killTimer();
            mdi.Close();
            Assert.True(File.Exists(mDir + "p.bak.1"));

            string question = null;
            MDIParent mdi2 = Start(f =>
            {
                if (f is Forms.RenameBakFileDlg)
                {
                    question = f.Controls.Find("lblQuestion", true)[0].Text;
                    M(f, "Click_OK", null, null);
                }
                else if (f is Forms.BeaverBaseForm)
                    M(f, "Click_OK", null, null);
                else
                {
                    // The file dialog: the backup's path into the name box, then its accept button.
                    Control nameBox = Descendants(f).OfType<ComboBox>().FirstOrDefault(c => c.Enabled && c.DropDownStyle != ComboBoxStyle.DropDownList);
                    Button accept = f.AcceptButton as Button;
                    // A modal form with no enabled editable combo box or no accept button is
                    // closed instead of answered.
                    if (nameBox == null || accept == null)
                    {
                        f.Close();
                        return;
                    }
                    nameBox.Text = mDir + "p.bak.1";
                    accept.PerformClick();
                }
            });
            M(mdi2, "mItemOpenBakFile_Click", null, null);
            ProjectData p2 = (ProjectData)F(mdi2, "mProject");
            string loaded = p2.mFileName;
            mdi2.Close();

            Assert.False(string.IsNullOrEmpty(question));
            Assert.True(File.Exists(mDir + "p_save.xml"));
            Assert.Equal(mDir + "p_save.xml", loaded);
        }

        /// <summary>
        /// Depth-first over all nesting levels, each control before its own children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control d in Descendants(k))
                    yield return d;
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using Xunit;

namespace Beaver.Tests
{
    // The main window as a new user finds it: a new project, one storey, its 2D top view active.
    // Modal dialogs go to Answer; by default the name and caption dialogs take what they offer
    // and the others are closed.
    static class Top2D
    {
        public static Action<Form> Answer;

        public static MDIParent Open()
        {
            MDIParent mdi = new MDIParent(null);
            Globals.mStandardPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BeaverTop2D", "XmlFiles")).Parent.FullName + "/";
            Answer = f =>
            {
                if (f is Beaver.Forms.Generell.SetWindowNameDlg || f is Beaver.Forms.CaptionDlg) Ok(f); else f.Close();
            };
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) Answer(f); };
            t.Start();
            mdi.FormClosed += (s, e) => t.Stop();
            mdi.comData.BuildFontlist();
            mdi.Show();
            Application.DoEvents();
            mdi.InitNewProject();
            Assert.True(mdi.mProject.CreateStorey("EG", "", 0, true, false, 0, 0, 0, false, null));
            Assert.True(mdi.view.Open2DView(BeaverDll.eViewTypes.XY, 0));
            return mdi;
        }

        public static void Ok(Form f)
        {
            f.Controls.Find("buttonOk", true).Concat(f.Controls.OfType<Button>().Where(b => b.Text == "OK")).OfType<Button>().First().PerformClick();
        }
    }
}

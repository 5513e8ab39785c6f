using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using Xunit;

namespace Beaver.Tests
{
    public class PluginsTests
    {
        [Fact]
        public void PluginManagerLoadsThePlugInsOfTheStandardPathWhichStayOffWithoutLicence()
        {
            MDIParent mdi = new MDIParent(null);
            // As the program sets them from its folder, here the build's bin/ with Standard\PlugIn.
            Globals.mProgramPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin")) + "\\";
            Globals.mStandardPath = Globals.mProgramPath + "Standard\\";
            Timer t = new Timer { Interval = 500 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            t.Stop();

            Assert.Equal(new[] { "AlnoZo", "AuftragPlusNet", "MakroInterface", "ObnoRex", "SeldeNia", "StairInterface" },
                mdi.PlugInMan.mIpi.Where(p => p != null).Select(p => p.GetType().Assembly.GetName().Name).OrderBy(n => n));
            // Without a licence only AlnoZo's free exports are hung in; the licensed output stays off.
            Assert.Contains(mdi.menuItemExport.SubItems.Cast<BaseItem>(), i => i.Name == "menuItemExpCollada");
            Assert.DoesNotContain(mdi.ExportItem.SubItems.Cast<BaseItem>(), i => i.Name == "menuItemOutElsavia");
            mdi.Close();
        }

        // A library in the plug-in folder that is no plug-in leaves its place in the list empty;
        // a wall handed on to the wall plug-in behind it still reaches the plug-in's wall maker,
        // which numbers it
        [Fact]
        public void WallGoesToTheWallPlugInBehindAnEmptyPlace()
        {
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin")) + "\\";
            Globals.mStandardPath = Globals.mProgramPath + "Standard\\";
            Timer t = new Timer { Interval = 500 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            t.Stop();
            mdi.InitNewProject();
            Assert.True(mdi.project.CreateStorey("EG", "", 0, true, false, 0, 0, 0, false, null));

            // the wall plug-in with its wall maker, as the host hands it out, behind an empty place
            VelveRix.IPlugin walls = mdi.PlugInMan.mIpi.Single(p => p != null && p.GetType().FullName == "SeldeNia.Plugin");
            walls.HRB = (VelveRix.IHrbWall.ICreateManager)Activator.CreateInstance(walls.GetType().Assembly.GetType("SeldeNia.InterfaceCreateManager"), walls);
            mdi.PlugInMan.mIpi = new[] { null, walls };
            VelveRix.IHrbWall.IHrbWall wall = walls.HRB.NewWall();
            wall.NewStartAndEndPoint(0, 0, 0, 300, 0, 0);
            mdi.PlugInMan.CreateHRBWall(wall);
            Assert.Equal(1, wall.WallNumber);
            mdi.Close();
        }
    }
}

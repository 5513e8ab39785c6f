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

        // The main window with a new project of one storey, its start questions closed
        static MDIParent NewProjectWithStorey()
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
            return mdi;
        }

        // A library in the plug-in folder that is no plug-in leaves its place in the list empty;
        // a wall handed on to the wall plug-in behind it still reaches the plug-in's wall maker,
        // which numbers it
        [Fact]
        public void WallGoesToTheWallPlugInBehindAnEmptyPlace()
        {
            MDIParent mdi = NewProjectWithStorey();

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

        // Hands each call on to the wall plug-in's wall maker and keeps the width and height of
        // the wall that reaches SetWallIntoRaltalia
        class WallMakerWatch : System.Runtime.Remoting.Proxies.RealProxy
        {
            readonly object mMaker;
            public double[] Sizes;
            public WallMakerWatch(object maker) : base(typeof(VelveRix.IHrbWall.ICreateManager)) { mMaker = maker; }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                if (call.MethodName == "SetWallIntoRaltalia")
                    Sizes = new[] { ((VelveRix.IHrbWall.IHrbWall)call.Args[0]).WallWidth, ((VelveRix.IHrbWall.IHrbWall)call.Args[0]).WallHight };
                return new System.Runtime.Remoting.Messaging.ReturnMessage(call.MethodBase.Invoke(mMaker, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        // A plug-in asks the building section for a 2D wall 24 thick and 250 high: the wall handed
        // to the wall plug-in has these sizes, and the shared default wall keeps its own
        [Fact]
        public void PlugInWallIn2DTakesTheGivenThicknessAndHeight()
        {
            MDIParent mdi = NewProjectWithStorey();

            VelveRix.IPlugin walls = mdi.PlugInMan.mIpi.Single(p => p != null && p.GetType().FullName == "SeldeNia.Plugin");
            WallMakerWatch watch = new WallMakerWatch(Activator.CreateInstance(walls.GetType().Assembly.GetType("SeldeNia.InterfaceCreateManager"), walls));
            walls.HRB = (VelveRix.IHrbWall.ICreateManager)watch.GetTransparentProxy();
            Beaver.Forms.Wall.WallPropertiesDlg.InitDefaultwall(mdi);
            double[] defaults = { Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallWidth, Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight };
            new Beaver.Intern.Plugin.BuildSection(mdi, mdi.project.CurrentBuildSectionID).CreateWall(0, 0, 300, 0, 24, 250);
            Assert.Equal(new double[] { 24, 250 }, watch.Sizes);
            Assert.Equal(defaults, new[] { Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallWidth, Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight });
            mdi.Close();
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Beaver.Forms;
using BeaverDll.Common;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class StandardDataTests
    {
        // the standard folder that the build fills beside the program: bin/Standard/ at the root
        private static readonly string Shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard")) + "/";

        private static Control Find(Control c, string name)
        {
            if (c.Name == name) return c;
            foreach (Control k in c.Controls) { Control r = Find(k, name); if (r != null) return r; }
            return null;
        }

        private static void ClickOk(Form dlg)
        {
            dlg.Show();
            Application.DoEvents();
            ((Button)Find(dlg, "buttonOk")).PerformClick();
            Application.DoEvents();
        }

        // the order of the material groups that the program keeps in its ini (the group numbers
        // comma-joined under Materials) is read back at the start
        [Fact]
        public void MaterialGroupOrderIsReadBackFromTheIni()
        {
            MDIParent mdi = new MDIParent(null);
            string ini = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "StandardDataTests")).FullName, "order.xml");
            File.WriteAllText(ini, "<DefaultValues><Materials>3,1,0</Materials></DefaultValues>");
            Assert.True(mdi.comData.ReadMaterialOrder(ini));
            Assert.Equal(new[] { 3, 1, 0 }, mdi.comData.mMaterialGroupList);
            mdi.Dispose();
        }

        // the material catalogue and the drawing defaults of the build: the material groups
        // dialog gives the timbers of a type the material object of the catalogue, and its OK in
        // the standards saves the defaults to the file and into the project
        [Fact]
        public void TimberGetsItsCatalogueMaterialAndTheGroupDialogSavesTheDefaults()
        {
            MDIParent mdi = new MDIParent(null);
            Timer t = new Timer { Interval = 500 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            t.Stop();
            string std = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "StandardDataTests", "XmlFiles")).Parent.FullName + "/";
            File.Copy(Shipped + "deu_material.xml", std + "deu_material.xml", true);
            File.Copy(Shipped + "XmlFiles/MaterialDefaults.xml", std + "XmlFiles/MaterialDefaults.xml", true);
            Globals.mStandardPath = std;

            // a timber (Bundholz, 10001) of C24
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(0);
            int timber = tree.NODE_PlaceComponent("Balken", new XYZW(0, 0, 0), new XYZW(400, 0, 0), 0, 0, 0);
            tree.NODE_SetMachineNumber(10001);
            tree.NODE_AttribSet("Material", "C24");

            // the whole project, not only the types picked in the dialog
            SetMaterialGroupDlg replace = new SetMaterialGroupDlg(mdi, false, "Material");
            ((DevComponents.DotNetBar.Controls.CheckBoxX)Find(replace, "chbOnlySelectedMats")).Checked = false;
            ClickOk(replace);
            string saved = Path.Combine(std, "tree.xml");
            Assert.True(tree.SaveAsXML(saved));
            XmlDocument doc = new XmlDocument();
            doc.Load(saved);
            Assert.Equal("C24", ((XmlElement)doc.SelectSingleNode("//Node[@ID='" + timber + "']")).GetAttribute("Material"));

            // the standards: the dialog holds the defaults read when it opened
            SetMaterialGroupDlg standards = new SetMaterialGroupDlg(mdi, true, "Material");
            File.WriteAllText(std + "XmlFiles/MaterialDefaults.xml", "<MatRoot />");
            mdi.project.mMatDefs = new MaterialDefaults();
            Assert.Equal("NH II", mdi.project.MatDefs.GetMatStringByMachine(10008));
            ClickOk(standards);
            Assert.Equal("GL24h", mdi.project.MatDefs.GetMatStringByMachine(10008));
            Assert.Equal("GL24h", new MaterialDefaults().GetMatStringByMachine(10008));
            mdi.Close();
        }
    }
}

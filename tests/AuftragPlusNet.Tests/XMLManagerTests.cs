/*
 * Runs XMLManager against a fresh program folder in the temp directory. One test saves the default
 * options twice and reads them back through a new manager; the other writes and reads the costing
 * program file, with the Standard folder and then without it. Each manager is created only after
 * Globals.mProgramPath points at the folder that test prepared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuftragPlusNet.Options;
using BeaverDll.Common;
using Xunit;

namespace AuftragPlusNet.Tests
{
    public class XMLManagerTests
    {
        /// <summary>A new program folder; with standard, it has Standard\XmlFiles holding the shipped AuftagsDefaults.xml.</summary>
        static string NewProgramPath(bool standard)
        {
            // A new GUID on every call keeps tests and repeated runs from seeing each other's
            // files.
            string dir = Path.Combine(Path.GetTempPath(), "apn" + Guid.NewGuid().ToString("N"));
            string xmlFiles = Path.Combine(dir, "Standard", "XmlFiles");
            // Without standard only the program folder is made, so the returned xmlFiles path does
            // not exist in that case.
            Directory.CreateDirectory(standard ? xmlFiles : dir);
            if (standard)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AuftagsDefaults.xml"), Path.Combine(xmlFiles, "AuftagsDefaults.xml"));
            Globals.mProgramPath = dir;
            return xmlFiles;
        }

        static ListView Materials(params string[] names)
        {
            ListView list = new ListView();
            foreach (string name in names)
                list.Items.Add(name);
            return list;
        }

        [Fact]
        public void OptionsSavedAsStandardAreWhatTheNextDialogStartsWith()
        {
            NewProgramPath(true);

            // What OptionsDlg's "Als Standard" does with the chosen address and a material group.
            XMLManager man = new XMLManager();
            man.XMLAdressAttribut = 2;
            // The same group is saved twice; the next manager must see only the second list, so a
            // save replaces the stored list rather than adding to it.
            Assert.True(man.SetXMLMaterialAttribut(eMaterial.meKVH, Materials("KVH C24", "KVH C30")));
            Assert.True(man.WriteXml());
            Assert.True(man.SetXMLMaterialAttribut(eMaterial.meKVH, Materials("KVH C16")));
            Assert.True(man.WriteXml());

            XMLManager next = new XMLManager();
            Assert.Equal(2, next.XMLAdressAttribut);
            Assert.Equal(new[] { "KVH C16" }, next.GetXMLMaterialAttribut(eMaterial.meKVH).Cast<string>());
            // meBSH was never set, so it comes back empty rather than failing.
            Assert.Empty(next.GetXMLMaterialAttribut(eMaterial.meBSH).Cast<string>());
        }

        [Fact]
        public void CostingProgramIsRememberedOnlyWhereTheStandardFolderExists()
        {
            string xmlFiles = NewProgramPath(true);
            XMLManager man = new XMLManager();
            // The fresh folder has no Elsavia.xml yet, so reading fails and the path stays an
            // empty string.
            Assert.False(man.ReadElsaviaXml());
            Assert.Equal("", man.XMLElsaviaPathAttribut);

            Assert.True(man.WriteElsaviaXml(@"C:\Elsavia\elsavia.exe", @"C:\Bau\Haus.vsk"));
            Assert.True(File.Exists(Path.Combine(xmlFiles, "Elsavia.xml")));
            XMLManager next = new XMLManager();
            Assert.True(next.ReadElsaviaXml());
            Assert.Equal(@"C:\Elsavia\elsavia.exe", next.XMLElsaviaPathAttribut);

            // Points mProgramPath at a new folder that has no Standard\XmlFiles; both writing and
            // reading are expected to fail there.
            NewProgramPath(false);
            XMLManager noStandard = new XMLManager();
            Assert.False(noStandard.WriteElsaviaXml(@"C:\Elsavia\elsavia.exe", @"C:\Bau\Haus.vsk"));
            Assert.False(noStandard.ReadElsaviaXml());
        }
    }
}

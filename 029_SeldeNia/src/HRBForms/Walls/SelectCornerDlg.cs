/*
 * Lists the stored corner names in a checked list and acts on the checked ones through three
 * buttons. Import reads every corner of a chosen file and saves each one. Export writes the
 * checked corners into one new file. Delete removes the checked corners from storage. After an
 * import or delete the list is rebuilt from storage, and Import and Export are shown only when the
 * dialog is opened for import and export.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using SeldeNia.CommonHRB;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// The stored corner definitions: the chosen ones are exported to a file, the corners of a file
    /// are imported (a stored one of the same name is replaced), or the chosen ones are deleted
    /// </summary>
    public class SelectCornerDlg : HrbBaseForm
    {
        private CheckedListBox mList = new CheckedListBox();

        public SelectCornerDlg(Plugin plugin, bool isCalledFromNemetschek, bool isImpExp)
            : base(isCalledFromNemetschek, plugin)
        {
            if (plugin == null) return;
            mList.SetBounds(12, 12, 300, 260);
            Controls.Add(mList);
            string[] texts = { "Import", "Export", mPlugInHRB.GetStringFromResMan("Delete") };
            EventHandler[] handlers = { Import_Click, Export_Click, Delete_Click };
            for (int i = 0; i < texts.Length; i++)
            {
                Button btn = new Button { Text = texts[i] };
                btn.SetBounds(320, 12 + i * 30, 100, 24);
                btn.Click += handlers[i];
                // Delete, the third button, is visible in either mode.
                btn.Visible = isImpExp || i == 2;
                Controls.Add(btn);
            }
            ClientSize = new Size(432, 330);
            FillList();
        }

        private void FillList()
        {
            // Cleared first so a rebuild after import or delete shows no stale or doubled names.
            mList.Items.Clear();
            stringCollection corners = mPlugInHRB.HRBDefaultVals.GetAllXmlCorners();
            for (int i = 0; corners != null && i < corners.Count; i++)
                mList.Items.Add(corners[i]);
        }

        private void Import_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
                {
                    // Cancelling leaves storage and the list untouched.
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    stringCollection names = CornerParamObject.GetAllXmlCornerDefs(dlg.FileName, false);
                    // Each corner is loaded from the file by its name and saved with true as the
                    // second argument. An error while reading or saving goes to the error log and
                    // stops the remaining imports.
                    for (int i = 0; names != null && i < names.Count; i++)
                        mPlugInHRB.HRBDefaultVals.SaveCornerDefinitionXml(CornerParamObject.LoadCornerDefinitionFromXml(dlg.FileName, names[i]), true);
                }
                FillList();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Export_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "XML (*.xml)|*.xml" })
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    XmlDocument doc = new XmlDocument();
                    // The root element holds one element per checked corner; with nothing checked,
                    // the file contains only the empty root.
                    XmlElement root = doc.CreateElement("HRBCorners");
                    doc.AppendChild(root);
                    foreach (object name in mList.CheckedItems)
                    {
                        XmlElement corner = CornerParamObject.CreateCornerXmlElement(doc, mPlugInHRB.HRBDefaultVals.LoadCornerFromXml(name.ToString()));
                        // A corner that yields no element is skipped.
                        if (corner != null) root.AppendChild(corner);
                    }
                    // The file is written as UTF-16, through Encoding.Unicode.
                    using (XmlWriter writer = new XmlTextWriter(dlg.FileName, Encoding.Unicode))
                    {
                        doc.Save(writer);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            // The list is rebuilt only after the loop, so the checked items do not change while
            // they are enumerated.
            foreach (object name in mList.CheckedItems)
                mPlugInHRB.HRBDefaultVals.DeleteXmlConnectionDefinition(name.ToString());
            FillList();
        }
    }
}

/*
 * Edits a material library in a Windows Forms dialog. A tree lists material groups and their
 * materials. Fields on the right edit the selected record, a 3D control shows a textured cube and
 * a picture box shows the 2D hatch. The IniAwsFiles object is read once in the constructor and
 * changed in place by the handlers. DataSave writes it to disk after most edits, so the library
 * file changes while the dialog is still open. On load the file is copied to a .tmp backup, which
 * the abort path can copy back and the closing handler deletes. The flags mSaved, mAllSaved and
 * mSetFileData track whether the current record and the whole library are unsaved, and whether the
 * form is being filled by code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace MaterialDlg
{

    /// <summary>
    /// Most handlers wrap their work in try/catch and pass only the message to Globals.AddError, so
    /// a step that throws leaves the dialog open with whatever changes were already made.
    /// </summary>
    public class MaterialNewChange : Office2007Form
    {
        #region Events und Objekte
        
        /// <summary>
        /// Raised by btnHatchStyleImport_Click with the argument "0"; without a subscriber the
        /// import button does nothing.
        /// </summary>
        public event OpenHatchStylesDlgHandler OpenHatchStyles;
        /// <summary>
        /// Invoked by btnHatchStyleSelect_Click with the current hatch tag by ref; whatever string
        /// the subscriber leaves in it becomes picBoxHatching.Tag.
        /// </summary>
        public event LoadHatchStylesDlgHandler LoadHatchStyles;

        /// <summary>
        /// Name that picks the material shown first; the constructor looks it up, and btnNew_Click
        /// overwrites it with the current name (name 1, falling back to name 2).
        /// </summary>
        private string mMatShortcut;
        /// <summary>
        /// True while the edit fields match the stored record; change handlers clear it, and the
        /// prompts in trvMaterial_BeforeNodeSelect, btnNew_Click and the closing handler depend on
        /// it.
        /// </summary>
        private bool mSaved = true;
        /// <summary>
        /// Prompt guard for tree selection: LoadTreeView sets it to 1 while building (once there is
        /// at least one group) and to 0 at the end, and trvMaterial_BeforeNodeSelect only asks to
        /// save when it is 0.
        /// </summary>
        private int mCountSave;
        /// <summary>
        /// Source of all UI text; several branches compare control texts with these strings (for
        /// example btnSave.Text against "Anlegen"), so the localized text also serves as mode
        /// state.
        /// </summary>
        private BeaverRes.StringManager mStrMan = new BeaverRes.StringManager();
        /// <summary>
        /// In-memory library; mMaterial, mMatGroup and mVisuMaterial are edited in place, and
        /// SaveMaterial in DataSave writes them.
        /// </summary>
        private IniAwsFiles mMat;
        /// <summary>
        /// False once the library has been changed through delete, new or group handlers; while
        /// false, closing or aborting asks whether to keep the changes.
        /// </summary>
        private bool mAllSaved = true;
        /// <summary>
        /// True while SetFieldData or ResetData fill the controls, so the change events they
        /// trigger do not mark the record unsaved and CreateDice does not rebuild the preview for
        /// every field.
        /// </summary>
        private bool mSetFileData;
        /// <summary>
        /// Set after btnSave_Click has appended a new record in create mode but before the form has
        /// left that mode; while set, the duplicate-name check is skipped and no further record is
        /// appended.
        /// </summary>
        private bool mWillInvest;
        /// <summary>
        /// Set by btnSave_Click when a new name collides with an existing one; btnBrowse_Click
        /// reads it, clears it and stops before the file dialog.
        /// </summary>
        private bool mMatExist;
        /// <summary>
        /// Index of a group node when a drag starts; -1 means no move is pending for
        /// trvMaterial_AfterNodeDrop.
        /// </summary>
        private int mOldIdx = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls first, loads the library, then fills the combo before any record is
        /// shown, because SetFieldData selects the group by scanning the combo items.
        /// </summary>
        public MaterialNewChange(string mShortcut)
        {
            mMatShortcut = mShortcut;
            InitializeComponent();

            try
            {
                mMat = new IniAwsFiles();
                // Fills mMat.mMaterial and mMat.mMatGroup from the material file.
                mMat.LoadMaterial();

                btnBrowse.Text = mStrMan.GetString("Durchsuchen");
                btnSave.Text = mStrMan.GetString("uebernehmen");
                btnNew.Text = mStrMan.GetString("NeuesMaterial");
                btnNew.Enabled = true;

                // For each record with a name, drops the first character of the texture name,
                // whatever it is; for example ">wood\oak.jpg" becomes "wood\oak.jpg". DataSave
                // puts a leading '>' back before writing.
                for (var i = 0; i < mMat.mMaterial.Count; i++)
                {
                    if (mMat.mMaterial[i].msName.Length > 0 || mMat.mMaterial[i].msName2.Length > 0)
                    {
                        mMat.mMaterial[i].msTextur = mMat.mMaterial[i].msTextur.Substring(1, mMat.mMaterial[i].msTextur.Length - 1);
                    }
                }

                // An empty group name matches no item, so the combo starts with no selection.
                LoadComboMaterial(String.Empty);

                // Null and empty are treated alike: the form opens in create mode with the tree
                // built and no material chosen.
                if (mMatShortcut == String.Empty || mMatShortcut == null)
                {
                    ResetData();
                    LoadTreeView(String.Empty);
                }
                else
                {
                    btnSave.Text = mStrMan.GetString("uebernehmen");
                    // A negative index means the name is unknown; the constructor then returns
                    // before LoadTreeView, so the tree keeps only its initial node.
                    var index = mMat.GetMatKeyFromName(mMatShortcut);
                    if (index < 0) return;
                    // Fields are filled before the tree is built; LoadTreeView then selects the
                    // node whose msName or msName2 equals the passed name.
                    SetFieldData(mMat.mMaterial[index]);
                    LoadTreeView(mMat.mMaterial[index].msName);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }
        /// <summary>
        /// Passes null, which takes the blank create-mode path of the main constructor.
        /// </summary>
        public MaterialNewChange() : this(null)
        {
        }

        #endregion

        #region Form Methoden

        /// <summary>
        /// Runs once the form loads: saves the backup that btnAbort_Click restores on "No" and that
        /// the closing handler removes.
        /// </summary>
        private void MaterialNewChange_Load(object sender, EventArgs e)
        {
            try
            {
                // ein Backup auf eine temporaere Datei wird in der MaterialNeuChange erstellt
                if (File.Exists(Globals.mStandardPath + "deu_material.xml"))
                {
                    // Overwrite is on, so a .tmp file left over from an earlier run is replaced by
                    // the current file.
                    File.Copy(
                              Globals.mStandardPath + "deu_material.xml",
                              Globals.mStandardPath + "deu_material.tmp",
                              true);
                }

                // Umweg damit das Xaml Update zieht
                bv3dcVorschau.Width++;
                bv3dcVorschau.Width--;
            }
            catch(Exception ex) { Globals.AddError(ex); }
        }

        // Backup der Materialdatei Wiederherstellen, wenn Änderungen nicht gespeichert wurden
        private void MaterialNeuChange_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Called with null arguments, so it can offer to save the current record but never
            // reloads the tree.
            if (!mSaved) trvMaterial_BeforeNodeSelect(null, null);
            // Asks whether to keep library changes; this must happen before the deletion below,
            // because the "No" answer restores from the .tmp file.
            if (!mAllSaved) btnAbort_Click(sender, null);
            // The backup exists only while the dialog is open.
            if (File.Exists(Globals.mStandardPath + "deu_material.tmp"))
                File.Delete(Globals.mStandardPath + "deu_material.tmp");
        }

        #endregion

        #region Eigene Methoden

        /// <summary>
        /// Builds a fresh NC tree holding a single component and shows it in the preview. The
        /// material comes from name 1 (or name 2) on the "Standard" base, and the texture scale
        /// comes from the two numeric fields.
        /// </summary>
        private void CreateDice()
        {
            try
            {
                // Skipped while fields are being filled; SetFieldData calls this once after
                // clearing the flag.
                if (mSetFileData) return;
                var ncStr = new MCppLink.NCTreeStructW();
                ncStr.NODE_SelectComponent("BEAM");

                // 3D-Tree ist strukturloser zielbaum
                ncStr.NODE_SetAsCurrent(0);
                var nNodeIdx=ncStr.NODE_PlaceComponent("wuerfel",
                                       new MCppLink.XYZW(0.0, 0.0, 0.0),
                                       new MCppLink.XYZW(100.0, 0.0, 0.0),
                                       0.0,
                                       100.0,
                                       100.0);

                // 100*100*100 elem3d cube at 0/0/0

                ncStr.NODE_SetAsCurrent(nNodeIdx);
                ncStr.NODE_SetMachineNumber(10501);

                // Materialzuweisen
                var nameOrHatch = mtbName1.Text;
                // Same fallback used elsewhere: an empty first name means the second name
                // identifies the material.
                if (nameOrHatch == String.Empty) nameOrHatch = mtbName2.Text;
                var material = ncStr.StandardMaterialCreateFrom(nameOrHatch, "Standard");

                // When no material can be created from the name, the cached model is cleared and
                // an empty model is shown, so the cube of the previous record does not stay
                // visible.
                if (material == null)
                {
                    bv3dcVorschau.D3DModelCache.Clear(true);
                    bv3dcVorschau.ClearRunningObjs();
                    bv3dcVorschau.ShowD3DModel(null, null, null, 1.0f);
                    return;
                }

                // Converts decimal to float through a string; ToString and Parse both use the
                // current culture, so the decimal separator matches on both sides.
                material.fSkalU = float.Parse(nudSkal1.Value.ToString());
                material.fSkalV = float.Parse(nudSkal2.Value.ToString());
                ncStr.NODE_SetMaterial(material);
                // The cache is updated with the tree's material before the tree is shown.
                bv3dcVorschau.D3DModelCache.UpdateMaterials(ncStr);

                bv3dcVorschau.ShowNcTree(ncStr, new fXYZ(0f, 0f, 0f), new VisualAngles(19.0,19.0), 0.0f);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Copies one record into the controls with change tracking off, then rebuilds the preview
        /// and hatch image. Null input returns without touching the fields.
        /// </summary>
        private void SetFieldData(DataSetMat dsm)
        {
            try
            {
                mSetFileData = true;

                if (dsm == null) return;
                // An empty second name shows the first name in both boxes; btnSave_Click writes
                // msName2 only when the two boxes differ.
                if (dsm.msName2 == "")
                {
                    mtbName1.Text = dsm.msName;
                    mtbName2.Text = dsm.msName;
                }
                else
                {
                    mtbName1.Text = dsm.msName;
                    mtbName2.Text = dsm.msName2;
                }

                // durchsuchen der ComboBox nach der Gruppe
                for (var i = 0; i < cbMaterialGroup.Items.Count; i++)
                {
                    var c = cbMaterialGroup.Items[i] as ComboItem;
                    // Items are matched by their tag, which holds the group number from
                    // LoadComboMaterial; with no match the previous combo selection stays.
                    if (c == null || int.Parse(c.m_tag.ToString()) != dsm.miGruppe) continue;
                    cbMaterialGroup.SelectedIndex = i;
                    break;
                }
                // Same culture-based round trip as in CreateDice, here from double to decimal.
                nudSkal1.Value = decimal.Parse(dsm.mdTexSkalX.ToString());
                nudSkal2.Value = decimal.Parse(dsm.mdTexSkalY.ToString());
                // Only the value 1 checks the box; any other stored value clears it.
                chbTextureOffset.Checked = (dsm.miTexOffset == 1);
                colorBtnLine.SelectedColor = Color.FromArgb(dsm.LineColorArgb);
                colorBtnFill.SelectedColor = Color.FromArgb(dsm.FillColorArgb);

                mtbTexture.Text = dsm.msTextur;
                // The hatch style is kept as a string in the picture box Tag; SetHatch reads it as
                // either a pattern number or an image path.
                picBoxHatching.Tag = dsm.msHatchStyle;
                // Cleared before CreateDice, which returns early while the flag is set.
                mSetFileData = false;
                // neuen wuerfel erzeugen
                if (dsm != null) CreateDice();
                SetHatch();
                mtbName1.Focus();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from mMat: a root node with the localized "Material" text, one
        /// child per named group (Tag is the DataSetMatGrp), and under each group its materials
        /// (Tag is the DataSetMat). The argument selects the node to show: a group whose name
        /// equals it, or a material whose msName or msName2 equals it; otherwise the group found at
        /// index 0 is selected.
        /// </summary>
        private void LoadTreeView(string m)
        {
            try
            {
                trvMaterial.Nodes.Clear();
                // Default selection is index 0 when nothing matches the argument.
                var nodeKeySelection = 0;
                var matKeySelection = -1;
                var i = 0;

                var rootNode = new Node();
                rootNode.Text = mStrMan.GetString("Material");
                trvMaterial.Nodes.Add(rootNode);
                // alle gruppen einlesen
                for (var j = 0; j < mMat.mMatGroup.Count; j++)
                {
                    var name = mMat.mMatGroup[j].msName; // name der gruppe
                    var nr = mMat.mMatGroup[j].miNr;
                    // Counts materials within the current group; the counter is the child position
                    // used for selection.
                    i = 0;

                    // Makes the selection changes below pass trvMaterial_BeforeNodeSelect without
                    // a save prompt.
                    mCountSave = 1;
                    // Groups with an empty name are skipped; btnDelGroup_Click blanks a group's
                    // name to delete it.
                    if (name.Length <= 0) continue;
                    var newNode = new Node();
                    newNode.Text = name;
                    newNode.Tag = mMat.mMatGroup[j];
                    rootNode.Nodes.Add(newNode);
                    // Records the group's index j in mMatGroup as the selection.
                    if (m == name) nodeKeySelection = j;
                    // alle material data set durch
                    for (var k = 0; k < mMat.mMaterial.Count; k++)
                    {
                        var mk = mMat.mMaterial[k].msName2;
                        var ml = mMat.mMaterial[k].msName;

                        // Records with both names empty are skipped; matDel blanks the names to
                        // mark a deletion.
                        if (mk.Length <= 0 && ml.Length <= 0) continue;
                        if (mMat.mMaterial[k].miGruppe != nr) continue;
                        // The node shows the second name and falls back to the first, the reverse
                        // of the order used when saving.
                        if (mk.Length < 1) mk = ml;
                        var material = new Node();
                        material.Text = mk;
                        newNode.Nodes.Add(material);
                        material.Tag = mMat.mMaterial[k];

                        // A match on either name selects this material; if several match, the last
                        // one wins.
                        if (m == mk || m == ml)
                        {
                            nodeKeySelection = j;
                            matKeySelection = i;
                        }
                        i++;
                        // Trim removes '>' from both ends, which undoes the prefix DataSave adds;
                        // for example ">oak.jpg" becomes "oak.jpg".
                        mMat.mMaterial[k].msTextur = mMat.mMaterial[k].msTextur.Trim(new[] { '>' });
                    }
                }
                trvMaterial.Nodes.Sort();
                // A negative material index means the argument named a group or nothing, so the
                // group node is selected and the form is cleared.
                if (matKeySelection >= 0)
                {
                    trvMaterial.SelectedNode = trvMaterial.Nodes[0].Nodes[nodeKeySelection].Nodes[matKeySelection];
                    trvMaterial.Nodes[0].Nodes[nodeKeySelection].Nodes[matKeySelection].Expand();
                }
                else
                {
                    trvMaterial.SelectedNode = trvMaterial.Nodes[0].Nodes[nodeKeySelection];
                    trvMaterial.Nodes[0].Nodes[nodeKeySelection].Expand();
                    // Runs after the group is selected, because ResetData reads the selected node
                    // to choose the combo group.
                    ResetData();
                }
                // A rebuilt tree always ends in the saved state with the save button off.
                mSaved = true;
                btnSave.Enabled = false;
                mCountSave = 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Fills the group combo with one ComboItem per named group, with the group number as tag,
        /// and selects the item whose list index matched the given name, or -1 for none.
        /// </summary>
        private void LoadComboMaterial(string g)
        {
            try
            {
                var id = -1;
                cbMaterialGroup.Items.Clear();
                for (var i = 0; i < mMat.mMatGroup.Count; i++)
                {
                    ComboItem cboItems = new ComboItem(mMat.mMatGroup[i].msName, mMat.mMatGroup[i].miNr);
                    if (mMat.mMatGroup[i].msName == "") continue;
                    cbMaterialGroup.Items.Add(cboItems);
                    if (g == mMat.mMatGroup[i].msName.ToString()) id = i;
                }
                // -1 clears the selection, which is the result for an empty or unknown name.
                cbMaterialGroup.SelectedIndex = id;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Puts the form into create mode with default values and an empty preview, with change
        /// tracking suspended while the controls are reset.
        /// </summary>
        private void ResetData()
        {
            try
            {
                mSetFileData = true;
                // This caption is the create-mode marker: btnSave_Click compares btnSave.Text with
                // it.
                btnSave.Text = mStrMan.GetString("Anlegen");
                mtbName1.Text = "";
                mtbName2.Text = "";
                mtbTexture.Text = "";
                // Chooses the combo group from the tree: no selection gives index 0, a group node
                // (parent is the root) gives its own index, and a material node gives its parent's
                // index.
                if (trvMaterial.SelectedNode == null) cbMaterialGroup.SelectedIndex = 0;
                else if (trvMaterial.SelectedNode.Parent.Text == mStrMan.GetString("Material")) cbMaterialGroup.SelectedIndex = trvMaterial.SelectedNode.Index;
                else cbMaterialGroup.SelectedIndex = trvMaterial.SelectedNode.Parent.Index;
                nudSkal1.Value = 1.0m;
                nudSkal2.Value = 1.0m;

                colorBtnLine.SelectedColor = Color.Black;
                colorBtnFill.SelectedColor = Color.White;
                // The record counts as saved, but the button stays enabled so a new material can
                // be created at once.
                mSaved = true;
                btnSave.Enabled = true;
                mtbName1.Focus();
                // A null Tag is later written as a null hatch style by btnSave_Click.
                picBoxHatching.Image = null;
                picBoxHatching.Tag = null;
                // Alter Würfel wieder raus
                bv3dcVorschau.D3DModelCache.Clear(true);
                bv3dcVorschau.ClearRunningObjs();
                bv3dcVorschau.ShowD3DModel(null, null, null, 1.0f);
                mSetFileData = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Prepares the in-memory library for writing and saves it: it restores the '&gt;' prefix
        /// on texture names, drops records and groups that were blanked, then calls SaveMaterial.
        /// </summary>
        private void DataSave()
        {
            try
            {
                for (var i = 0; i < mMat.mMaterial.Count; i++)
                {
                    // The prefix is added only when the name contains no '>' at all; for example
                    // "oak.jpg" becomes ">oak.jpg" and ">oak.jpg" stays as it is.
                    if (mMat.mMaterial[i].msName.Length > 0 || mMat.mMaterial[i].msName2.Length > 0)
                        if (mMat.mMaterial[i].msTextur.IndexOf('>') == -1)
                            mMat.mMaterial[i].msTextur = ">" + mMat.mMaterial[i].msTextur;
                    // Removes records whose msName is empty, which is how matDel marks a material
                    // as deleted.
                    if (mMat.mMaterial[i].msName == "") mMat.mMaterial.RemoveAt(i);
                }
                for (var i = 0; i < mMat.mMatGroup.Count; i++)
                {
                    // Removes groups whose name was blanked by btnDelGroup_Click.
                    if (mMat.mMatGroup[i].msName == "" || mMat.mMatGroup[i].msName == String.Empty) mMat.mMatGroup.RemoveAt(i);
                }
                mMat.SaveMaterial();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Replaces every comma with a dot; for example "1,5" becomes "1.5".
        /// </summary>
        private string ParseInt(string i)
        {
            return i.Replace(',', '.');
        }

        /// <summary>
        /// Edits a group through the NewGroup dialog and, if the result has a number above 0 and a
        /// name, replaces the list entry whose name equals the node text. It then rebuilds the tree
        /// with the new name selected. Nothing is written to disk here.
        /// </summary>
        private void ChangeGroup(Node tn)
        {
            try
            {
                var dsmg = tn.Tag as DataSetMatGrp;
                using (var newGroup = new NewGroup(dsmg, mMat))
                {
                    newGroup.ShowDialog();
                    dsmg = newGroup.DSMG;
                    if(dsmg.miNr > 0 && dsmg.msName != String.Empty)
                    {
                        for (var i = 0; i < mMat.mMatGroup.Count; i++)
                        {
                            // The old entry is found by the node's displayed name, not by object
                            // identity.
                            if (mMat.mMatGroup[i].msName != tn.Text || dsmg == null) continue;
                            mMat.mMatGroup[i] = dsmg;
                            break;
                        }
                    }
                    LoadTreeView(dsmg.msName);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Deletes one material. With ok false it asks first, removes the record from the list, and
        /// offers to delete its texture file when no other record uses it; with ok true (group
        /// deletion) it only blanks the record. DataSave runs at the end on every path that does
        /// not throw or return early, even when the answer is No.
        /// </summary>
        private void matDel(Node tn, bool ok)
        {
            try
            {
                var dsm = tn.Tag as DataSetMat;
                // With ok false and the answer No, nothing is changed but the file is still
                // written.
                if (!ok) // bool ok um beim löschen einer Gruppe die Fragenbox zu ignorieren
                {
                    var dr = MessageBox.Show(mStrMan.GetString("MatDelQuestion"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (DialogResult.Yes == dr)
                    {
                        if (dsm == null) return;
                        var filename = dsm.msTextur;
                        var count = 0;

                        for (var i = 0; i < mMat.mMaterial.Count; i++)
                        {
                            // Counts other records that use the same texture file; for example, if
                            // three records use "wood\oak.jpg" and one is deleted, the count is 2
                            // and the file is kept.
                            if (mMat.mMaterial[i].msTextur == filename && dsm.msName != mMat.mMaterial[i].msName) count++;
                            if (mMat.mMaterial[i].msTextur == filename && dsm.msName == mMat.mMaterial[i].msName) mMat.mMaterial.RemoveAt(i);
                        }
                        // Zum löschen der Textur
                        if (count < 1)
                        {
                            // The file path is Globals.mTexturePath plus the stored texture name;
                            // it is deleted only after a second confirmation.
                            if (MessageBoxEx.Show(mStrMan.GetString("BildUnwLöschen"), mStrMan.GetString("Achtung"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            {
                                CreateDice();
                                File.Delete(Globals.mTexturePath + filename);
                            }
                        }

                        // eigentliches löschen des Materials
                        dsm.msName = "";
                        // Blanking the names and texture is what makes LoadTreeView skip the
                        // record and DataSave remove it.
                        dsm.msName2 = "";
                        dsm.msTextur = "";
                    }
                }
                else
                {
                    // Group deletion path: no question and no texture check, so texture files of
                    // the group's materials stay on disk.
                    dsm.msName = "";
                    dsm.msName2 = "";
                    dsm.msTextur = "";
                }

                DataSave();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        #endregion

        #region Button

        /// <summary>
        /// Writes the library, then closes. While mAllSaved is still false, the direct call to the
        /// closing handler goes on to btnAbort_Click, which asks whether to keep the changes. The
        /// exception is a button captioned "OK", which btnAbort_Click counts as saved without
        /// asking.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            DataSave();
            if (!mAllSaved) MaterialNeuChange_FormClosing(sender, null);
            Close();
        }

        /// <summary>
        /// Decides what happens to library changes on exit, runs the closing handler directly, and
        /// then closes the form. A sender that is a button captioned "OK" (any case) counts as
        /// saved, and no question is asked.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = DialogResult.None;
                // TopMost is off while the question is shown and is switched back on just before
                // Close.
                TopMost = false;
                ButtonX bt = null;
                if (sender != null)
                {
                    bt = sender as ButtonX;
                    if (bt != null && bt.Text.ToUpper() == "OK") mAllSaved = true;
                }

                if (!mAllSaved)
                {
                    dr = MessageBoxEx.Show(mStrMan.GetString("DataSave"),
                                           mStrMan.GetString("Achtung"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    // "No" copies the backup over the library file, undoing everything DataSave
                    // wrote since the dialog opened; this has to happen before the closing handler
                    // deletes the backup.
                    if (dr == DialogResult.No)
                    {
                        // Alte Daten wieder herstellen
                        File.Copy(Globals.mStandardPath + "deu_material.tmp", Globals.mStandardPath + "deu_material.xml", true);
                        mAllSaved = true;
                    }
                    else if (dr == DialogResult.Yes)
                    {
                        mAllSaved = true;
                        // mAllSaved is set before this call, so the nested close path does not ask
                        // the same question again.
                        btnSaveAndClose_Click(null, null);
                    }
                }
                // Called directly with nulls; the handler does not use its arguments, and Close
                // then raises the FormClosing event again.
                MaterialNeuChange_FormClosing(null, null);
                TopMost = true;
                Close();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        // Oeffnet Explorer und legt Datei im Textur-Ordner ab.
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Picks a texture image, copies it under the texture folder when it lies outside the
            // program tree, stores a path relative to the texture folder, saves the record and
            // rebuilds the preview. Both names must be filled, or nothing happens.
            try
            {
                if (mtbName1.Text == String.Empty || mtbName2.Text == String.Empty)
                {
                    return;
                }
                // For a material that already exists, the current fields are saved first; in
                // create mode a name collision sets mMatExist and browsing stops.
                if (mMat.GetMaterial(mtbName1.Text) != null)
                {
                    btnSave_Click(sender, null);
                    if (mMatExist)
                    {
                        mMatExist = false;
                        return;
                    }
                }

                var ofd = new OpenFileDialog();
                ofd.ShowHelp = true;
                var sInitDir = Globals.texturePath;
                ofd.InitialDirectory = sInitDir;
                // Lists BMP, JPG, GIF and PNG files only.
                ofd.Filter = @"Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                var result = ofd.ShowDialog();
                var sav = true;
                if (ofd.FileName != "")
                {

                    mtbTexture.Text = ofd.FileName;
                    var newFile = ofd.FileName;

                    // Kein Pfadname von CNC-Programm-Pfad vorhanden
                    var tempString = Globals.mProgramPath.Substring(0, Application.StartupPath.Length - 8); // -8 wegen /BIN-Pfad des Programmes, der am Anfang enthalten ist
                    // A file outside the program tree is copied into a subfolder named after the
                    // group. A file inside it that contains "Texturen\" keeps only the part after
                    // that folder; 9 is the length of "Texturen\". For example
                    // "...\Texturen\Holz\oak.jpg" becomes "Holz\oak.jpg".
                    if (!mtbTexture.Text.Contains(tempString))
                    {
                        // Slashes in the group name become underscores so it forms a single folder
                        // level; for example "Holz/Massiv" gives "Holz_Massiv".
                        var strS = cbMaterialGroup.Text;  // Pfadname bestimmen
                        strS = strS.Replace('\\', '_');
                        strS = strS.Replace('/', '_');

                        // The target is texturePath\group\file name; an existing file with the
                        // same name is not overwritten, and the stored path then refers to that
                        // file.
                        var path = Globals.texturePath + "\\" + strS + "\\" + getName(newFile); // voller Pfad auf Zielfile
                        if (!Directory.Exists(Globals.texturePath + "\\" + strS))
                            Directory.CreateDirectory(Globals.texturePath + "\\" + strS);
                        if (!File.Exists(path))
                            File.Copy(newFile, path); // Zu kopierende Datei

                        // Neue mtbTexture.Text erstellen
                        mtbTexture.Text = strS + "\\" + getName(newFile);
                    }
                    else if (mtbTexture.Text.IndexOf("Texturen\\") > 0)
                        mtbTexture.Text = newFile.Substring(mtbTexture.Text.IndexOf("Texturen\\") + 9);
                    // Captures the save state after the texture box changed and before
                    // btnSave_Click, so the checks below can restore it.
                    sav = mSaved;
                    btnSave_Click(sender, null);
                    CreateDice();
                }
                
                // Texture in Material muss vorhanden sein, damit es angezeigt wird.
                if (result != DialogResult.Cancel & sav)
                {
                    // A dialog that was not cancelled ends in the saved state if the state
                    // captured above was saved, and in the unsaved state otherwise; a cancelled
                    // dialog leaves both flags unchanged.
                    btnSave.Enabled = false;
                    mSaved = true;
                }
                else if (!sav && result != DialogResult.Cancel)
                {
                    btnSave.Enabled = true;
                    mSaved = false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Writes the edit fields into a record and saves the library. It creates a new record
            // when the save button shows "Anlegen" and the sender is a button other than btnAbort;
            // otherwise it updates the record tagged on the selected node. Called with a null
            // sender, it always takes the update path.
            try
            {
                if (mtbName1.Text.Length < 0 || mtbName2.Text.Length < 0)
                {
                    if (cbMaterialGroup.SelectedItem.ToString().Length < 0 && mtbTexture.Text.Length < 0)
                    {
                        MessageBoxEx.Show(mStrMan.GetString("FeldNichtLeer"));
                        return;
                    }
                }
                var n1 = mtbName1.Text;
                var n2 = mtbName2.Text;
                // Without a selected group, nothing is saved.
                var dsmg = cbMaterialGroup.SelectedItem as ComboItem;
                if (dsmg == null) return;
                // The tag holds the group number that LoadComboMaterial stored.
                var key = int.Parse(dsmg.m_tag?.ToString() ?? "");
                var dsm = new DataSetMat();

                if (btnSave.Text == mStrMan.GetString("Anlegen") && sender != null && (sender as ButtonX).Name != "btnAbort")
                {
                    // A new record may not reuse either name of an existing one, unless a record
                    // was already appended in this create session.
                    if (mMat.GetMatKeyFromName(n1) != -1 || mMat.GetMatKeyFromName(n2) != -1)
                    {
                        if (!mWillInvest)
                        {
                            MessageBoxEx.Show(mStrMan.GetString("MatExist"));
                            mMatExist = true;
                            return;
                        }
                    }

                    // Only the first save of a create session appends; later ones reuse the
                    // selected node's record.
                    if (!mWillInvest)
                    {
                        mMat.mMaterial.Add(dsm);
                        mWillInvest = true;
                    }
                    else
                    {
                        dsm = trvMaterial.SelectedNode.Tag as DataSetMat;
                    }
                }
                else
                {
                    dsm = trvMaterial.SelectedNode.Tag as DataSetMat;
                }

                // A group node carries no DataSetMat, so in create mode a fresh record is built
                // here and later put in place of the last list entry.
                if (dsm == null && btnSave.Text == mStrMan.GetString("Anlegen"))
                {
                    dsm = new DataSetMat();
                }
                // An empty first name stores the second name as msName.
                if (n1 == "")
                {
                    dsm.msName = n2;
                }
                else
                {
                    dsm.msName = n1;
                }
                // When both names are equal, msName2 keeps its previous value.
                if (n1 != n2)
                {
                    dsm.msName2 = n2;
                }
                dsm.msTextur = mtbTexture.Text;
                // Reads the displayed text, which is parsed with the current culture.
                dsm.mdTexSkalX = double.Parse(nudSkal1.Text);
                dsm.mdTexSkalY = double.Parse(nudSkal2.Text);
                dsm.miGruppe = key;
                if (chbTextureOffset.Checked) dsm.miTexOffset = 1;
                else dsm.miTexOffset = 0;
                dsm.LineColorArgb = colorBtnLine.SelectedColor.ToArgb();
                dsm.FillColorArgb = colorBtnFill.SelectedColor.ToArgb();
                if (picBoxHatching.Tag == null)
                    dsm.msHatchStyle = null;
                else
                    dsm.msHatchStyle = picBoxHatching.Tag.ToString();

                // A click on the button captioned "Anlegen" ends the create session, so the branch
                // below leaves create mode and rebuilds the tree.
                if (sender as ButtonX != null && (sender as ButtonX).Text == mStrMan.GetString("Anlegen"))
                    mWillInvest = false;

                if (!mWillInvest)
                {
                    btnSave.Text = mStrMan.GetString("uebernehmen");
                    mSaved = true;
                    btnSave.Enabled = false;

                    // With a group node selected, the new record is the last entry of mMaterial,
                    // so that slot receives dsm, which also covers a freshly built record.
                    if (trvMaterial.SelectedNode.Parent.Text == mStrMan.GetString("Material"))
                        mMat.mMaterial[mMat.mMaterial.Count - 1] = dsm;

                    // Rebuilds the tree with the saved material selected by its first name.
                    LoadTreeView(n1);
                }
                else
                {
                    // While a create session is still open, only the preview is refreshed and the
                    // tree is left as it is.
                    CreateDice();
                }

                // Each save writes the library file at once, which is why aborting restores the
                // .tmp backup instead of discarding in-memory changes.
                DataSave();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        #endregion

        #region TextBox, CombobBox und MaskedTextBox

        /// <summary>
        /// Shared TextChanged handler for the name and texture boxes and the group combo; it marks
        /// the record unsaved unless the form is being filled by code.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!mSetFileData)
                {
                    mSaved = false;
                    btnSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Handler for both scale fields: marks the record unsaved and redraws the cube with the
        /// new scale; CreateDice skips itself while fields are being filled.
        /// </summary>
        private void nudValueChanged(object sender, EventArgs e)
        {
            try
            {
                ValueChanged(null, null);
                CreateDice();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Offers to save the current record before another node is selected, but only when it is
        /// unsaved, the selection does not come from LoadTreeView, and at least one name is filled.
        /// </summary>
        private void trvMaterial_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            try
            {
                if (!mSaved && mCountSave == 0)
                {
                    if (mtbName1.Text != String.Empty || mtbName2.Text != String.Empty)
                    {
                        // The tree itself is passed as sender, so btnSave_Click takes its update
                        // path here.
                        if (MessageBoxEx.Show(mStrMan.GetString("VorSave"), mStrMan.GetString("Achtung"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            btnSave_Click(sender, e);
                        // With event arguments, the tree is rebuilt with the target node's name
                        // selected; the closing handler passes null and skips this.
                        if (e != null) LoadTreeView(e.Node.Text);
                        mSaved = true;
                        btnSave.Enabled = false;
                    }
                }
                else
                {
                    // Clears the guard left by LoadTreeView so the next user selection is checked
                    // again.
                    mCountSave = 0;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        // SelectionChanged auszulösen, wenn die Auswahl geändert wird, nachdem das Element ausgewählt wurde.
        private void trvMaterial_SelectionChanged(object sender, EventArgs e)
        {
            // Adjusts the form to the node just selected: the root is ignored, a group switches
            // the form to create mode for that group, and a material loads its record in update
            // mode.
            try
            {
                var node = trvMaterial.SelectedNode;

                if (node == null) return;
                // The root node is recognised by its localized text.
                if (node.Text == mStrMan.GetString("Material")) return;

                btnMDel.Enabled = true;
                btnDelGroup.Enabled = false;
                // Group nodes carry a DataSetMatGrp, so the cast gives null and the group branch
                // runs.
                var dsm = node.Tag as DataSetMat;

                // Wenn Tag eine Gruppe ist und nicht Material-Keyword
                if (dsm == null && node.Text != mStrMan.GetString("Material"))
                {
                    // The delete button changes role to "change group"; btnMDel_Click branches on
                    // this caption.
                    btnMDel.Text = mStrMan.GetString("GruppeAendern");
                    btnDelGroup.Enabled = true;
                    LoadComboMaterial(node.Text);
                    mSaved = true;
                    btnSave.Enabled = false;
                    // Clears the form after the combo was set, with the combo taken from the
                    // selected group.
                    ResetData();
                    return;
                }

                if (node.Text == mStrMan.GetString("Material"))
                    btnMDel.Enabled = false;

                btnMDel.Text = mStrMan.GetString("MatDel");

                // Leaving create mode: the save button returns to the update caption.
                if (btnSave.Text != mStrMan.GetString("uebernehmen"))
                {
                    btnSave.Text = mStrMan.GetString("uebernehmen");
                    btnSave.Enabled = true;
                }

                // The saved state is set after filling, because some field handlers change it
                // during the fill.
                SetFieldData(dsm);
                mSaved = true;
                btnSave.Enabled = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Shows context menu items by tree level: the root offers only "add group", a group node
        /// offers change and delete group, and a material node offers the material menu with delete
        /// only. With no selection, the items keep their previous visibility.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (trvMaterial.SelectedNode != null)
                {
                    if (trvMaterial.SelectedNode.Text == mStrMan.GetString("Material"))
                    {
                        tsmiMaterial.Visible = false;
                        tsmiGruppe.Visible = true;
                        tsmiGruppe.Visible = true;
                        tsmiGHinzu.Visible = true;
                        tsmiGAend.Visible = false;
                        tsmiGDel.Visible = false;
                        tsmiMaterial.Visible = false;
                        tsmiMDel.Visible = false;
                        tsmiMHinzu.Visible = false;
                    }
                    else if (trvMaterial.SelectedNode.Parent.Text == mStrMan.GetString("Material"))
                    {
                        tsmiMaterial.Visible = false;
                        tsmiGruppe.Visible = true;
                        tsmiGruppe.Visible = true;
                        tsmiGHinzu.Visible = false;
                        tsmiGAend.Visible = true;
                        tsmiGDel.Visible = true;
                        tsmiMaterial.Visible = false;
                        tsmiMDel.Visible = false;
                        tsmiMHinzu.Visible = false;
                    }
                    else
                    {
                        tsmiMaterial.Visible = true;
                        tsmiGruppe.Visible = false;
                        tsmiGruppe.Visible = false;
                        tsmiGHinzu.Visible = false;
                        tsmiGAend.Visible = false;
                        tsmiGDel.Visible = false;
                        tsmiMaterial.Visible = true;
                        tsmiMDel.Visible = true;
                        tsmiMHinzu.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        private void trvMaterial_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete key: the root is refused, a group goes through btnDelGroup_Click, and a
                // material goes through matDel with a question; afterwards the tree is rebuilt and
                // the library is marked changed.
                if (Keys.Delete == e.KeyData)
                {
                    if (trvMaterial.SelectedNode.Text == mStrMan.GetString("Material"))
                    {
                        MessageBox.Show(mStrMan.GetString("LöschenNicht"));
                        return;
                    }
                    else if (trvMaterial.SelectedNode.Parent.Text == mStrMan.GetString("Material"))
                    {
                        btnDelGroup_Click(null, null);
                    }
                    else
                        matDel(trvMaterial.SelectedNode, false);
                    // For a deleted material the parent is its group, so that group stays selected
                    // after the rebuild.
                    LoadTreeView(trvMaterial.SelectedNode.Parent.Text);
                    mAllSaved = false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// When a node expands, the node under the mouse becomes the selected node, so clicking an
        /// expand arrow also selects.
        /// </summary>
        private void trvMaterial_AfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            try
            {
                var index = sender as AdvTree;
                if (index != null && index.MouseOverNode != null) trvMaterial.SelectedNode = index.MouseOverNode;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        // Löschen der Textur aus der Material.xml
        private void btnMDel_Click(object sender, EventArgs e)
        {
            // One button with two roles chosen by its caption, which trvMaterial_SelectionChanged
            // sets: delete the selected material, or edit the selected group. The library is
            // marked changed even if the user then cancels.
            try 
            { 
                mAllSaved = false;

                Node node = trvMaterial.SelectedNode;
                if (node == null) return;

                if (btnMDel.Text == mStrMan.GetString("MatDel"))
                {
                    matDel(node, false);
                    // The parent name is read from the node object kept before deletion, so the
                    // same group is selected after the rebuild.
                    LoadTreeView(node.Parent.Text);
                }
                else if (btnMDel.Text == mStrMan.GetString("GruppeAendern"))
                {
                    // Hier Aenderung der Gruppe
                    ChangeGroup(node);
                    // Writes the group change to disk; the context-menu path through
                    // tsmiGAend_Click does not call DataSave.
                    DataSave();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Erstellt neues Element, wenn selectiertes Element ein Material als Tag hat.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Asks about unsaved edits (Yes saves, No discards, Cancel stops), then moves the
            // selection to the group and clears the form in create mode for a new material.
            try
            {
                if (mAllSaved) mAllSaved = false;

                if (!mSaved)
                {
                    var mbResult = MessageBoxEx.Show(mStrMan.GetString("DataSave"),
                        mStrMan.GetString("Achtung"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

                    if (mbResult == DialogResult.Yes) btnSave_Click(sender, null);
                    else if (mbResult != DialogResult.No) return;
                }

                mSaved = true;
                btnSave.Enabled = false;
                mMatShortcut = mtbName1.Text;

                if (mMatShortcut == "") mMatShortcut = mtbName2.Text;

                // Moving up to the group node lets ResetData pick that group in the combo.
                if (trvMaterial.SelectedNode.Tag is DataSetMat)
                    trvMaterial.SelectedNode = trvMaterial.SelectedNode.Parent;
                ResetData();

                Refresh();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Creates a group through the NewGroup dialog; a null result means nothing was entered.
        /// The group is added to the list, combo and tree, but DataSave is not called here.
        /// </summary>
        private void bntNeuGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (mAllSaved) mAllSaved = false;

                DataSetMatGrp dsmg = null;
                using (var newgroup = new NewGroup(dsmg, mMat))
                {
                    newgroup.ShowDialog();
                    dsmg = newgroup.DSMG;
                    // Falls neu erstelltes Material noch leer ist
                    if (dsmg == null) return;

                    mMat.mMatGroup.Add(dsmg);
                    // Refilled with no name, so the combo shows no selection after the new group
                    // is added.
                    LoadComboMaterial(string.Empty);
                    LoadTreeView(dsmg.msName);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        // Löschen der Gruppe aus der Material.xml
        private void btnDelGroup_Click(object sender, EventArgs e)
        {
            // Deletes the selected group after a Yes/No/Cancel question; any answer other than Yes
            // returns with nothing changed.
            try
            {
                if (mAllSaved) mAllSaved = false;
                var node = trvMaterial.SelectedNode;
                if (MessageBoxEx.Show(mStrMan.GetString("MakroGroupDel"), "", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    // Runs backwards so removing a child node does not shift the indexes still to
                    // be visited; each matDel call writes the library.
                    for (var i = node.Nodes.Count - 1; i >= 0; i--)
                    {
                        matDel(node.Nodes[i], true);
                        node.Nodes.Remove(node.Nodes[i]);
                    }
                }
                else return;
                if (node.Nodes.Count <= 0)
                {
                    if (node == null) return;
                    var dsmg = node.Tag as DataSetMatGrp;
                    if (dsmg == null) return;
                    // The group is cleared in three steps: its number is zeroed, then its empty
                    // texture folder and its first matching visualisation entry are removed, and
                    // finally its name is blanked.
                    dsmg.miNr = 0; // -> es wird nicht mehr in die .xml geschrieben


                    // The folder is removed only if it exists and holds no files.
                    if (Directory.Exists(Globals.texturePath + dsmg.msName) &&
                        Directory.GetFiles(Globals.texturePath + dsmg.msName).Length == 0)
                        Directory.Delete(Globals.texturePath + dsmg.msName);

                    // Only the first visualisation entry with the group's name is removed.
                    for (var i = 0; i < mMat.mVisuMaterial.Count; i++)
                    {
                        if (mMat.mVisuMaterial[i].msName != dsmg.msName) continue;
                        mMat.mVisuMaterial.RemoveAt(i);
                        break;
                    }

                    // A blank name makes DataSave drop the group, and makes LoadTreeView and
                    // LoadComboMaterial skip it.
                    dsmg.msName = "";
                    mSaved = true;
                    btnSave.Enabled = false;
                    trvMaterial.SelectedNode.Remove();
                    DataSave();
                    LoadComboMaterial("");
                }
                else
                {
                    MessageBoxEx.Show(mStrMan.GetString("GruppeNichtGel"));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Context-menu route to ChangeGroup, followed by a second tree rebuild using whichever
        /// node is selected after ChangeGroup's own rebuild.
        /// </summary>
        private void tsmiGAend_Click(object sender, EventArgs e)
        {
            if (mAllSaved) mAllSaved = false;
            ChangeGroup(trvMaterial.SelectedNode);
            LoadTreeView(trvMaterial.SelectedNode.Text);
        }

        /// <summary>
        /// Shared by the line and fill color buttons: ignored while fields are filled by code,
        /// otherwise marks the record unsaved and redraws the hatch preview.
        /// </summary>
        private void colorBtnLine_SelectedColorChanged(object sender, EventArgs e)
        {
            if (mSetFileData) return;
            mSaved = false;
            btnSave.Enabled = true;
            SetHatch();
        }

        /// <summary>
        /// Returns the part after the last backslash; for example "Holz\oak.jpg" gives "oak.jpg",
        /// and a string without a backslash is returned whole.
        /// </summary>
        private static string getName(string p)
        {
            var tokens = p.Split(new[] { '\\' });
            return tokens[tokens.Length - 1];
        }

        /// <summary>
        /// Without a LoadHatchStyles subscriber the button does nothing; otherwise the chosen style
        /// is stored, drawn and marked unsaved, even if it did not change.
        /// </summary>
        private void btnHatchStyleSelect_Click(object sender, EventArgs e)
        {
            if (LoadHatchStyles == null) return;
            var style = "";
            if (picBoxHatching.Tag != null) style = picBoxHatching.Tag.ToString();
            LoadHatchStyles(ref style);
            picBoxHatching.Tag = style;
            SetHatch();
            mSaved = false;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Redraws the hatch preview from picBoxHatching.Tag after disposing the previous image. An
        /// integer tag below 53 is drawn as a HatchBrush pattern with the line color in front of
        /// the fill color. A larger integer is drawn as a FreeHatch path in the line color on a
        /// background of the fill color. Any other tag is treated as an image file path and scaled
        /// to the box. A null tag leaves the box empty.
        /// </summary>
        private void SetHatch()
        {
            try
            {
                if (picBoxHatching.Image != null)
                {
                    picBoxHatching.Image.Dispose();
                    picBoxHatching.Image = null;
                }

                var intType = 0;
                // TryParse fails on a null tag, and File.Exists then returns false for it, so no
                // image is set.
                if (int.TryParse((string)picBoxHatching.Tag, out intType))
                {
                    picBoxHatching.Image =
                        new Bitmap(picBoxHatching.Width, picBoxHatching.Height);
                    var tmpGraf = Graphics.FromImage(picBoxHatching.Image);
                    if (intType < 53)
                    {
                        tmpGraf.FillRectangle(new HatchBrush((HatchStyle)intType, colorBtnLine.SelectedColor,
                                                              colorBtnFill.SelectedColor),
                                               new Rectangle(0, 0, picBoxHatching.Size.Width,
                                                             picBoxHatching.Size.Height));
                    }
                    else
                    {
                        // Gradient Bitmap erstellen
                        var gPath = FreeHatch.GetFreeHatchPath(picBoxHatching.Size.Width, picBoxHatching.Size.Height,
                                         tmpGraf, (eFreeHatches)intType, 1.0f);
                        tmpGraf.Clear(colorBtnFill.SelectedColor);
                        var tmpPen = new Pen(colorBtnLine.SelectedColor);
                        tmpGraf.DrawPath(tmpPen, gPath);
                    }
                    tmpGraf.Dispose();
                }
                else if (File.Exists((string)picBoxHatching.Tag))
                    picBoxHatching.Image = new Bitmap(new Bitmap((string)picBoxHatching.Tag),
                                                  picBoxHatching.Width, picBoxHatching.Height);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Only raises OpenHatchStyles; nothing in the form is changed here.
        /// </summary>
        private void btnHatchStyleImport_Click(object sender, EventArgs e)
        {
            if (OpenHatchStyles != null) OpenHatchStyles("0");
        }

        /// <summary>
        /// Unlike ValueChanged, this handler does not check mSetFileData.
        /// </summary>
        private void chbTextureOffset_CheckedChanged(object sender, EventArgs e)
        {
            mSaved = false;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Scheint die einzige Drag und Drop-Option zu sein, die aktiviert werden kann
        /// </summary>
        private void trvMaterial_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // Allows a drop only for group nodes that stay under the same parent, and remembers
            // the start index for the matching list move.
            try
            {
                if (e.Node.Tag is DataSetMatGrp && e.OldParentNode == e.NewParentNode)
                {
                    e.Cancel = false;
                    mOldIdx = e.Node.Index;
                }
                else
                    e.Cancel = true;
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        
        /// <summary>
        /// Applies the tree move to mMatGroup and the combo items, taking the old index from the
        /// start of the drag and the new index from the dropped node, then clears the pending
        /// index.
        /// </summary>
        private void trvMaterial_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            try
            {
                if (mOldIdx >= 0)
                {
                    mMat.mMatGroup.Move(mOldIdx, e.Node.Index);
                    var item = cbMaterialGroup.Items[mOldIdx];
                    cbMaterialGroup.Items.RemoveAt(mOldIdx);
                    cbMaterialGroup.Items.Insert(e.Node.Index, item);
                    mOldIdx = -1;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #region Dispose

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Windows

        /// <summary>
        /// Creates the controls, applies localized resources and wires events. Several handlers are
        /// shared: ValueChanged for the text boxes and the combo, one color handler for both color
        /// buttons, and the context menu items reuse the button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(MaterialNewChange));
            var fXyz1 = new fXYZ();
            var visualAngles1 = new VisualAngles();
            trvMaterial = new AdvTree();
            contextMenuStrip1 = new ContextMenuStrip(components);
            tsmiGruppe = new ToolStripMenuItem();
            tsmiGHinzu = new ToolStripMenuItem();
            tsmiGAend = new ToolStripMenuItem();
            tsmiGDel = new ToolStripMenuItem();
            tsmiMaterial = new ToolStripMenuItem();
            tsmiMHinzu = new ToolStripMenuItem();
            tsmiMDel = new ToolStripMenuItem();
            node1 = new Node();
            nodeConnector1 = new NodeConnector();
            elementStyle1 = new ElementStyle();
            label1 = new LabelX();
            label2 = new LabelX();
            label3 = new LabelX();
            label4 = new LabelX();
            label5 = new LabelX();
            mtbTexture = new MaskedTextBox();
            cbMaterialGroup = new ComboBox();
            bntNeuGroup = new ButtonX();
            btnBrowse = new ButtonX();
            btnSave = new ButtonX();
            mtbName1 = new MaskedTextBox();
            mtbName2 = new MaskedTextBox();
            nudSkal1 = new NumericUpDown();
            nudSkal2 = new NumericUpDown();
            label7 = new LabelX();
            label8 = new LabelX();
            btnDelGroup = new ButtonX();
            btnMDel = new ButtonX();
            btnNew = new ButtonX();
            labelX1 = new LabelX();
            labelX2 = new LabelX();
            btnSaveAndClose = new ButtonX();
            btnAbort = new ButtonX();
            splitContainer1 = new SplitContainer();
            chbTextureOffset = new CheckBoxX();
            btnImportHatch = new ButtonX();
            btnSetHatch = new ButtonX();
            picBoxHatching = new PictureBox();
            lbHatch = new Label();
            colorBtnFill = new ColorPickerButton();
            colorBtnLine = new ColorPickerButton();
            lbHatching = new Label();
            lblLineColor2D = new Label();
            bv3dcVorschau = new BeaverView3DCrtl.BeaverView3DControl();
            ((ISupportInitialize)trvMaterial).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)nudSkal1).BeginInit();
            ((ISupportInitialize)nudSkal2).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)picBoxHatching).BeginInit();
            SuspendLayout();
            // 
            // trvMaterial
            // 
            trvMaterial.AccessibleRole = AccessibleRole.Outline;
            trvMaterial.AllowDrop = true;
            resources.ApplyResources(trvMaterial, "trvMaterial");
            trvMaterial.BackColor = SystemColors.Window;
            trvMaterial.BackgroundStyle.Class = "TreeBorderKey";
            trvMaterial.BackgroundStyle.CornerType = eCornerType.Square;
            trvMaterial.ContextMenuStrip = contextMenuStrip1;
            trvMaterial.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            trvMaterial.Name = "trvMaterial";
            trvMaterial.Nodes.AddRange(new Node[] { node1 });
            trvMaterial.NodesConnector = nodeConnector1;
            trvMaterial.NodeStyle = elementStyle1;
            trvMaterial.PathSeparator = ";";
            trvMaterial.Styles.Add(elementStyle1);
            trvMaterial.AfterExpand += new AdvTreeNodeEventHandler(trvMaterial_AfterExpand);
            trvMaterial.SelectionChanged += new EventHandler(trvMaterial_SelectionChanged);
            trvMaterial.BeforeNodeSelect += new AdvTreeNodeCancelEventHandler(trvMaterial_BeforeNodeSelect);
            trvMaterial.BeforeNodeDrop += new TreeDragDropEventHandler(trvMaterial_BeforeNodeDrop);
            trvMaterial.AfterNodeDrop += new TreeDragDropEventHandler(trvMaterial_AfterNodeDrop);
            trvMaterial.KeyDown += new KeyEventHandler(trvMaterial_KeyDown);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { tsmiGruppe, tsmiMaterial });
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            // 
            // tsmiGruppe
            // 
            tsmiGruppe.DropDownItems.AddRange(new ToolStripItem[] { tsmiGHinzu, tsmiGAend, tsmiGDel });
            tsmiGruppe.Name = "tsmiGruppe";
            resources.ApplyResources(tsmiGruppe, "tsmiGruppe");
            // 
            // tsmiGHinzu
            // 
            tsmiGHinzu.Name = "tsmiGHinzu";
            resources.ApplyResources(tsmiGHinzu, "tsmiGHinzu");
            tsmiGHinzu.Click += new EventHandler(bntNeuGroup_Click);
            // 
            // tsmiGAend
            // 
            tsmiGAend.Name = "tsmiGAend";
            resources.ApplyResources(tsmiGAend, "tsmiGAend");
            tsmiGAend.Click += new EventHandler(tsmiGAend_Click);
            // 
            // tsmiGDel
            // 
            tsmiGDel.Name = "tsmiGDel";
            resources.ApplyResources(tsmiGDel, "tsmiGDel");
            tsmiGDel.Click += new EventHandler(btnDelGroup_Click);
            // 
            // tsmiMaterial
            // 
            tsmiMaterial.DropDownItems.AddRange(new ToolStripItem[] { tsmiMHinzu, tsmiMDel });
            tsmiMaterial.Name = "tsmiMaterial";
            resources.ApplyResources(tsmiMaterial, "tsmiMaterial");
            // 
            // tsmiMHinzu
            // 
            tsmiMHinzu.Name = "tsmiMHinzu";
            resources.ApplyResources(tsmiMHinzu, "tsmiMHinzu");
            tsmiMHinzu.Click += new EventHandler(btnNew_Click);
            // 
            // tsmiMDel
            // 
            tsmiMDel.Name = "tsmiMDel";
            resources.ApplyResources(tsmiMDel, "tsmiMDel");
            tsmiMDel.Click += new EventHandler(btnMDel_Click);
            // 
            // node1
            // 
            node1.Expanded = true;
            node1.Name = "node1";
            resources.ApplyResources(node1, "node1");
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            elementStyle1.CornerType = eCornerType.Square;
            elementStyle1.Name = "elementStyle1";
            elementStyle1.TextColor = SystemColors.ControlText;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackgroundStyle.CornerType = eCornerType.Square;
            label1.Name = "label1";
            label1.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackgroundStyle.CornerType = eCornerType.Square;
            label2.Name = "label2";
            label2.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.BackgroundStyle.CornerType = eCornerType.Square;
            label3.Name = "label3";
            label3.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.BackgroundStyle.CornerType = eCornerType.Square;
            label4.Name = "label4";
            label4.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.BackgroundStyle.CornerType = eCornerType.Square;
            label5.Name = "label5";
            label5.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // mtbTexture
            // 
            resources.ApplyResources(mtbTexture, "mtbTexture");
            mtbTexture.Name = "mtbTexture";
            mtbTexture.TextChanged += new EventHandler(ValueChanged);
            // 
            // cbMaterialGroup
            // 
            resources.ApplyResources(cbMaterialGroup, "cbMaterialGroup");
            cbMaterialGroup.FormattingEnabled = true;
            cbMaterialGroup.Name = "cbMaterialGroup";
            cbMaterialGroup.TextChanged += new EventHandler(ValueChanged);
            // 
            // bntNeuGroup
            // 
            bntNeuGroup.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(bntNeuGroup, "bntNeuGroup");
            bntNeuGroup.ColorTable = eButtonColor.OrangeWithBackground;
            bntNeuGroup.Name = "bntNeuGroup";
            bntNeuGroup.Style = eDotNetBarStyle.StyleManagerControlled;
            bntNeuGroup.Click += new EventHandler(bntNeuGroup_Click);
            // 
            // btnBrowse
            // 
            btnBrowse.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnBrowse, "btnBrowse");
            btnBrowse.ColorTable = eButtonColor.OrangeWithBackground;
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Style = eDotNetBarStyle.StyleManagerControlled;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // btnSave
            // 
            btnSave.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.ColorTable = eButtonColor.OrangeWithBackground;
            btnSave.Name = "btnSave";
            btnSave.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // mtbName1
            // 
            resources.ApplyResources(mtbName1, "mtbName1");
            mtbName1.Name = "mtbName1";
            mtbName1.TextChanged += new EventHandler(ValueChanged);
            // 
            // mtbName2
            // 
            resources.ApplyResources(mtbName2, "mtbName2");
            mtbName2.Name = "mtbName2";
            mtbName2.TextChanged += new EventHandler(ValueChanged);
            // 
            // nudSkal1
            // 
            resources.ApplyResources(nudSkal1, "nudSkal1");
            nudSkal1.DecimalPlaces = 2;
            nudSkal1.Name = "nudSkal1";
            nudSkal1.Value = new decimal(new int[] { 10, 0, 0, 65536 });
            nudSkal1.ValueChanged += new EventHandler(nudValueChanged);
            // 
            // nudSkal2
            // 
            resources.ApplyResources(nudSkal2, "nudSkal2");
            nudSkal2.DecimalPlaces = 2;
            nudSkal2.Name = "nudSkal2";
            nudSkal2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudSkal2.ValueChanged += new EventHandler(nudValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.BackgroundStyle.CornerType = eCornerType.Square;
            label7.Name = "label7";
            label7.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.BackgroundStyle.CornerType = eCornerType.Square;
            label8.Name = "label8";
            label8.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDelGroup
            // 
            btnDelGroup.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnDelGroup, "btnDelGroup");
            btnDelGroup.ColorTable = eButtonColor.OrangeWithBackground;
            btnDelGroup.Name = "btnDelGroup";
            btnDelGroup.Style = eDotNetBarStyle.StyleManagerControlled;
            btnDelGroup.Click += new EventHandler(btnDelGroup_Click);
            // 
            // btnMDel
            // 
            btnMDel.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnMDel, "btnMDel");
            btnMDel.ColorTable = eButtonColor.OrangeWithBackground;
            btnMDel.Name = "btnMDel";
            btnMDel.Style = eDotNetBarStyle.StyleManagerControlled;
            btnMDel.Click += new EventHandler(btnMDel_Click);
            // 
            // btnNew
            // 
            btnNew.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnNew, "btnNew");
            btnNew.ColorTable = eButtonColor.OrangeWithBackground;
            btnNew.Name = "btnNew";
            btnNew.Style = eDotNetBarStyle.StyleManagerControlled;
            btnNew.Click += new EventHandler(btnNew_Click);
            // 
            // labelX1
            // 
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Name = "labelX1";
            labelX1.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            labelX2.BackColor = SystemColors.ActiveCaption;
            labelX2.BackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            labelX2.BackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.PanelBorder;
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX2, "labelX2");
            labelX2.Name = "labelX2";
            labelX2.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSaveAndClose
            // 
            btnSaveAndClose.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnSaveAndClose, "btnSaveAndClose");
            btnSaveAndClose.ColorTable = eButtonColor.OrangeWithBackground;
            btnSaveAndClose.Name = "btnSaveAndClose";
            btnSaveAndClose.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSaveAndClose.Click += new EventHandler(btnSaveAndClose_Click);
            // 
            // btnAbort
            // 
            btnAbort.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnAbort, "btnAbort");
            btnAbort.ColorTable = eButtonColor.OrangeWithBackground;
            btnAbort.Name = "btnAbort";
            btnAbort.Style = eDotNetBarStyle.StyleManagerControlled;
            btnAbort.Click += new EventHandler(btnAbort_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(trvMaterial);
            splitContainer1.Panel1.Controls.Add(btnMDel);
            splitContainer1.Panel1.Controls.Add(bntNeuGroup);
            splitContainer1.Panel1.Controls.Add(btnNew);
            splitContainer1.Panel1.Controls.Add(btnDelGroup);
            splitContainer1.Panel2.Controls.Add(chbTextureOffset);
            splitContainer1.Panel2.Controls.Add(btnImportHatch);
            splitContainer1.Panel2.Controls.Add(btnSetHatch);
            splitContainer1.Panel2.Controls.Add(picBoxHatching);
            splitContainer1.Panel2.Controls.Add(lbHatch);
            splitContainer1.Panel2.Controls.Add(colorBtnFill);
            splitContainer1.Panel2.Controls.Add(colorBtnLine);
            splitContainer1.Panel2.Controls.Add(lbHatching);
            splitContainer1.Panel2.Controls.Add(lblLineColor2D);
            splitContainer1.Panel2.Controls.Add(label2);
            splitContainer1.Panel2.Controls.Add(label1);
            splitContainer1.Panel2.Controls.Add(label3);
            splitContainer1.Panel2.Controls.Add(label4);
            splitContainer1.Panel2.Controls.Add(mtbTexture);
            splitContainer1.Panel2.Controls.Add(label8);
            splitContainer1.Panel2.Controls.Add(label7);
            splitContainer1.Panel2.Controls.Add(cbMaterialGroup);
            splitContainer1.Panel2.Controls.Add(nudSkal2);
            splitContainer1.Panel2.Controls.Add(bv3dcVorschau);
            splitContainer1.Panel2.Controls.Add(nudSkal1);
            splitContainer1.Panel2.Controls.Add(btnBrowse);
            splitContainer1.Panel2.Controls.Add(btnSave);
            splitContainer1.Panel2.Controls.Add(labelX1);
            splitContainer1.Panel2.Controls.Add(label5);
            splitContainer1.Panel2.Controls.Add(mtbName1);
            splitContainer1.Panel2.Controls.Add(mtbName2);
            // 
            // chbTextureOffset
            // 
            resources.ApplyResources(chbTextureOffset, "chbTextureOffset");
            chbTextureOffset.BackColor = Color.Transparent;
            chbTextureOffset.BackgroundStyle.CornerType = eCornerType.Square;
            chbTextureOffset.Name = "chbTextureOffset";
            chbTextureOffset.Style = eDotNetBarStyle.StyleManagerControlled;
            chbTextureOffset.CheckedChanged += new EventHandler(chbTextureOffset_CheckedChanged);
            // 
            // btnImportHatch
            // 
            btnImportHatch.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnImportHatch, "btnImportHatch");
            btnImportHatch.ColorTable = eButtonColor.OrangeWithBackground;
            btnImportHatch.Name = "btnImportHatch";
            btnImportHatch.Style = eDotNetBarStyle.StyleManagerControlled;
            btnImportHatch.Click += new EventHandler(btnHatchStyleImport_Click);
            // 
            // btnSetHatch
            // 
            btnSetHatch.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnSetHatch, "btnSetHatch");
            btnSetHatch.ColorTable = eButtonColor.OrangeWithBackground;
            btnSetHatch.Name = "btnSetHatch";
            btnSetHatch.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSetHatch.Click += new EventHandler(btnHatchStyleSelect_Click);
            // 
            // picBoxHatching
            // 
            resources.ApplyResources(picBoxHatching, "picBoxHatching");
            picBoxHatching.BackColor = Color.Transparent;
            picBoxHatching.BorderStyle = BorderStyle.FixedSingle;
            picBoxHatching.Name = "picBoxHatching";
            picBoxHatching.TabStop = false;
            // 
            // lbHatch
            // 
            resources.ApplyResources(lbHatch, "lbHatch");
            lbHatch.Name = "lbHatch";
            // 
            // colorBtnFill
            // 
            colorBtnFill.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorBtnFill, "colorBtnFill");
            colorBtnFill.ColorTable = eButtonColor.OrangeWithBackground;
            colorBtnFill.DisplayMoreColors = false;
            colorBtnFill.Image = (Image)resources.GetObject("colorBtnFill.Image");
            colorBtnFill.Name = "colorBtnFill";
            colorBtnFill.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorBtnFill.Style = eDotNetBarStyle.StyleManagerControlled;
            colorBtnFill.SelectedColorChanged += new EventHandler(colorBtnLine_SelectedColorChanged);
            // 
            // colorBtnLine
            // 
            colorBtnLine.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorBtnLine, "colorBtnLine");
            colorBtnLine.ColorTable = eButtonColor.OrangeWithBackground;
            colorBtnLine.DisplayMoreColors = false;
            colorBtnLine.Image = (Image)resources.GetObject("colorBtnLine.Image");
            colorBtnLine.Name = "colorBtnLine";
            colorBtnLine.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorBtnLine.Style = eDotNetBarStyle.StyleManagerControlled;
            colorBtnLine.SelectedColorChanged += new EventHandler(colorBtnLine_SelectedColorChanged);
            // 
            // lbHatching
            // 
            resources.ApplyResources(lbHatching, "lbHatching");
            lbHatching.Name = "lbHatching";
            // 
            // lblLineColor2D
            // 
            resources.ApplyResources(lblLineColor2D, "lblLineColor2D");
            lblLineColor2D.Name = "lblLineColor2D";
            // 
            // bv3dcVorschau
            // 
            resources.ApplyResources(bv3dcVorschau, "bv3dcVorschau");
            bv3dcVorschau.BorderStyle = BorderStyle.Fixed3D;
            bv3dcVorschau.command = null;
            bv3dcVorschau.displayMode = BeaverDll.eDisplayModes.Textured;
            bv3dcVorschau.IsCalledFromDormebex = false;
            bv3dcVorschau.Name = "bv3dcVorschau";
            bv3dcVorschau.objectOrigin = fXyz1;
            bv3dcVorschau.ShowContextMenu = true;
            bv3dcVorschau.visualDirection = visualAngles1;
            bv3dcVorschau.zoomFactor = 1f;
            // 
            // MaterialNewChange
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(splitContainer1);
            Controls.Add(btnAbort);
            Controls.Add(btnSaveAndClose);
            Controls.Add(labelX2);
            DoubleBuffered = true;
            Name = "MaterialNewChange";
            ShowIcon = false;
            FormClosing += new FormClosingEventHandler(MaterialNeuChange_FormClosing);
            Load += new EventHandler(MaterialNewChange_Load);
            ((ISupportInitialize)trvMaterial).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)nudSkal1).EndInit();
            ((ISupportInitialize)nudSkal2).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)picBoxHatching).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// 3D preview that CreateDice and ResetData fill or clear.
        /// </summary>
        private BeaverView3DCrtl.BeaverView3DControl bv3dcVorschau;
        private LabelX label1;
        private LabelX label2;
        private LabelX label3;
        private LabelX label4;
        private LabelX label5;
        /// <summary>
        /// Texture path relative to the texture folder, set by btnBrowse_Click.
        /// </summary>
        private MaskedTextBox mtbTexture;
        /// <summary>
        /// Items are ComboItem objects whose tag is the group number.
        /// </summary>
        private ComboBox cbMaterialGroup;
        private ButtonX bntNeuGroup;
        private ButtonX btnBrowse;
        /// <summary>
        /// Its caption switches between "Anlegen" (create) and "uebernehmen" (update), and
        /// btnSave_Click reads it to choose the mode.
        /// </summary>
        private ButtonX btnSave;
        /// <summary>
        /// First material name; empty means the second name is used.
        /// </summary>
        private MaskedTextBox mtbName1;
        private MaskedTextBox mtbName2;
        private NumericUpDown nudSkal1;
        private NumericUpDown nudSkal2;
        private ButtonX btnMDel;
        private LabelX label7;
        private LabelX label8;
        private ButtonX btnNew;
        private ButtonX btnDelGroup;
        private AdvTree trvMaterial;
        private Node node1;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmiGruppe;
        private ToolStripMenuItem tsmiGHinzu;
        private ToolStripMenuItem tsmiGAend;
        private ToolStripMenuItem tsmiGDel;
        private ToolStripMenuItem tsmiMaterial;
        private ToolStripMenuItem tsmiMHinzu;
        private ToolStripMenuItem tsmiMDel;
        private IContainer components;

        #endregion
        private LabelX labelX1;
        private LabelX labelX2;
        private ButtonX btnSaveAndClose;
        private ButtonX btnAbort;
        private SplitContainer splitContainer1;
        private Label lblLineColor2D;
        private Label lbHatching;
        private ColorPickerButton colorBtnLine;
        private ColorPickerButton colorBtnFill;
        private Label lbHatch;
        private ButtonX btnImportHatch;
        private ButtonX btnSetHatch;
        private CheckBoxX chbTextureOffset;
        /// <summary>
        /// Its Tag holds the hatch style string that SetHatch draws and btnSave_Click stores.
        /// </summary>
        public PictureBox picBoxHatching;

        /// <summary>
        /// Pairs a displayed group name with a tag holding the group number.
        /// </summary>
        private class ComboItem
        {
            public string m_Name;
            public object m_tag;

            public ComboItem(string name, object tag)
            {
                m_Name = name;
                m_tag = tag;
            }

            /// <summary>
            /// Returning the name makes the combo display it, and makes SelectedItem.ToString give
            /// the group name.
            /// </summary>
            public override string ToString()
            {
                return m_Name;
            }
        }
    }
}

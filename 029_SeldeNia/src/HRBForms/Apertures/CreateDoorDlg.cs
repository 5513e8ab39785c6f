/*
 * Implements the door dialog. FieldsDataSet copies a Door (mDoor) into the controls, SetDoorData
 * (called from here) reads the controls back, and SaveAsStandard, btnNeuStandard_Click and
 * btnDel_Click keep mStandardDoor and the cboStandards combo in step. In that combo, entry 0 is
 * "Standard" and entry k is mStandardDoor.ListDoors[k-1]. The wings are edited in advTreeWings as
 * rows, then wings, then openings, and each node's Tag holds the matching model object. The shared
 * flag mIsOnLoad is set around programmatic control changes so that change handlers such as
 * cboStandards_SelectedIndexChanged do not react to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MCppLink;

using System.Drawing;
using BeaverDll.Common;
using System.IO;
using SeldeNia.HrbWalls;
using SeldeNia.HrbCommands;
using SeldeNia.HRBDefaults;
using DevComponents.AdvTree;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateDoorDlg : HrbBaseForm
    {

        #region
        /// <summary>
        /// Copies every setting of mDoor into the form, rebuilds the wing tree, loads the material
        /// previews and works out the log parameters and the name field.
        /// cboStandards_SelectedIndexChanged sets mIsOnLoad around this call. Any exception goes to
        /// Globals.AddError, and the controls after the failing step stay as they were.
        /// </summary>
        private void FieldsDataSet()
        {
            try
            {
                cboStandards.Text = mDoor.Name;

                dblHeight.dValue    = mDoor.Height;
                dblWidth.dValue     = mDoor.Width;
                dblParapet.dValue   = mDoor.Parapet;
                rbParapetHeight.Checked = mDoor.FixParapetHeight;

                dblParapet.dValue = mDoor.Parapet;
                // The lintel is not read from the door but derived as height plus parapet. For
                // example, height 2.0 and parapet 0.1 give a lintel of 2.1.
                dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;

                // This makes sure one of the two radio buttons is checked. rb_CheckedChanged then
                // chooses which of parapet or lintel can be edited.
                if (!rbParapetHeight.Checked)
                    rbFallHeight.Checked = true;

                dblParabetWidth.dValue = mDoor.ParabetWidth;
                dblLintelWidth.dValue = mDoor.LintelWidth;
                dblFillerWidth.dValue = mDoor.FillerWidth;

                dblSideStudWidth.dValue = mDoor.SideStudWidth;
                dbSideStudParabetWidth.dValue = mDoor.SideStudParabetWidth;

                chBCreateDoorSlab.Checked = mDoor.mCreateDoorSlab;

                iiParabet.Value = mDoor.ParabetCnt;
                iiLintel.Value = mDoor.LintelCnt;
                iiFiller.Value = mDoor.FillerCnt;
                iiSideStud.Value = mDoor.SideStudCnt;
                iiSideStudParabet.Value = mDoor.SideStudParabetCnt;

                // The free lintel count is only copied while its control is enabled. Otherwise the
                // control keeps its current value.
                if (iiFreeLintelCnt.Enabled)
                    iiFreeLintelCnt.Value = mDoor.FreeLintelCnt;

                dbFreeLintelHeight.dValue = mDoor.FreeLintelHeight;
                dbFreeLintelWidth.dValue = mDoor.FreeLintelWidth;

                chBFreeLintelAbove.Checked = mDoor.FreeLintelAbove;
                chBFreeLintelOutside.Checked = mDoor.FreeLintelOutside;

                dbFrameDisplace.dValue = mDoor.mFrameDisplacement;

                chbFrameCenter.Checked = mDoor.mFrameCenter;

                chbCreatePlacardHorizontal.Checked = mDoor.CreatePlacardHorizontal;
                chbCreatePlacardVertical.Checked = mDoor.CreatePlacardVertical;

                mStartA = mDoor.GetStartA();
                cBoxVisu.Checked = mDoor.WithFrame;

                //###########Wings Starten ##################################################
                advTreeWings.Nodes[0].Nodes.Clear();
                // A door without wing rows gets one row built from a row that holds one default
                // wing. This way the tree and the preview always have at least one row.
                if(mDoor.WingRows == null)
                {
                    mDoor.WingRows = new List<ApertureWingRow>();
                    ApertureWingRow aperW = new ApertureWingRow();
                    
                    aperW.Wings.Add(new ApertureWing());
                    mDoor.WingRows.Add(new ApertureWingRow(aperW));
                }

                // Rows are added with update false, so UpdateAperDimension does not run once per
                // row. Rows passed in here are already in mDoor.WingRows, so AddWingRowToTree does
                // not add them again.
                foreach (ApertureWingRow row in mDoor.WingRows)
                    AddWingRowToTree(row, false);
                //##########################################################################

                BeaverDll.Common.IniAwsFiles materialFile = new BeaverDll.Common.IniAwsFiles();
                // The material file is loaded again on each call and then looked up by the three
                // material names below.
                materialFile.LoadMaterial();

                #region Material
                lblFrameMaterial.Text = mDoor.mMaterialFrame;
                BeaverDll.Common.DataSetMat material;
                material = materialFile.GetMaterial(mDoor.mMaterialFrame);

                if(material != null)
                {
                    // '>' characters are removed from the texture name before it is joined to
                    // Globals.texturePath. If the material is not found or the file is missing,
                    // the picture box keeps its earlier background.
                    string sTextureName = material.msTextur.Replace(">", "");

                    Bitmap frameMat = File.Exists(BeaverDll.Common.Globals.texturePath + sTextureName) ? new Bitmap(BeaverDll.Common.Globals.texturePath + sTextureName) : null;

                    if(frameMat != null)
                        picBoxFrameMaterial.BackgroundImage = frameMat;
                }

                // Board material, using the same lookup and texture rule as the frame material.
                lblBoardMat.Text = mDoor.mMaterialBoard;
                material = materialFile.GetMaterial(mDoor.mMaterialBoard);

                if(material != null)
                {
                    string sTextureName = material.msTextur.Replace(">", "");

                    Bitmap frameMat = File.Exists(BeaverDll.Common.Globals.texturePath + sTextureName) ? new Bitmap(BeaverDll.Common.Globals.texturePath + sTextureName) : null;

                    if(frameMat != null)
                        picBoxBoardMat.BackgroundImage = frameMat;
                }

                // Border material, using the same lookup and texture rule as the frame material.
                lblMaterialBorder.Text = mDoor.mMaterialBorder;
                material = materialFile.GetMaterial(mDoor.mMaterialBorder);

                if(material != null)
                {
                    string sTextureName = material.msTextur.Replace(">", "");

                    Bitmap frameMat = File.Exists(BeaverDll.Common.Globals.texturePath + sTextureName) ? new Bitmap(BeaverDll.Common.Globals.texturePath + sTextureName) : null;

                    if(frameMat != null)
                        picBoxMaterialBorder.BackgroundImage = frameMat;
                }
                #endregion

               
                dbBoardOverhang.dValue          = mDoor.mBoardOverhang;
                dbBoardThick.dValue             = mDoor.mBoardThick;
                chbCreateWindowBoard.Checked    = mDoor.mCreateBoard;

                dbFrameHeight.dValue = mDoor.mFrameHeight;
                dbFrameWidth.dValue = mDoor.mFrameWidth;

                dbBorderFrontThick.dValue = mDoor.mBorderFrontThick;
                dbBorderFrontWidth.dValue = mDoor.mBorderFrontWidth;

                dbBorderThick.dValue = mDoor.mBorderThick;
                chbCreateBorder.Checked = mDoor.mCreateBorder;

                cbBorderOut.Checked= mDoor.mCreateBOut;
                cbBorderIn.Checked = mDoor.mCreateBIn;

                cbBasedOnAttack.Checked = mDoor.mBaseOnAttack;

                chbCreateBorderFront.Checked            = mDoor.mCreateBorderFront;              
                chbCreateBorderFrontOutside.Checked     = mDoor.mCreateBorderFrontOutside;
                chbCreateBorderFrontInside.Checked      = mDoor.mCreateBorderFrontInside;

                dbBorderFrontWidthTop.dValue            = mDoor.mBorderFrontWidthTop;

                // If the door carries no log parameters, they are computed from the wall given by
                // mProjectTree and mWallID. In both branches the result goes to the form field
                // mLogParams, not to the door.
                if (this.mDoor.mLogParams == null)
                    this.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
                else
                    this.mLogParams = mDoor.mLogParams;

                // The checkbox mirrors whether all wings currently share one width.
                chbAutoWingWidth.Checked = mDoor.UseSameWingWidth();


                // TypName is shown when set; otherwise the door's Name is used.
                if (this.mDoor.TypName != null)
                    this.tbName.Text = mDoor.TypName;
                else
                    this.tbName.Text = this.mDoor.Name;

                //Wenn "Standard" und es ist die letzte Tuer vorhanden sagen das man nun die letzte Tuer verwenden kann.
                if (this.mLastDoor != null && this.cboStandards.SelectedIndex == 0 && this.tbName.Text == "")
                {
                    // Only when "Standard" is selected and the name field is still empty is the
                    // last door's name offered.
                    this.tbName.Text = this.mLastDoor.Name;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #endregion

        /// <summary>
        /// Reads the form into mDoor through SetDoorData and stores a Clone() of it. If the combo
        /// is enabled and "Standard" is selected, LastDoor is only updated for a new door or in
        /// edit mode. If a named standard is selected, its list entry and combo item are replaced.
        /// If the combo is disabled, LastDoor is only updated when no existing door is being
        /// changed. isChanged is cleared at the end.
        /// </summary>
        protected override void SaveAsStandard()
        {
            try
            {
                if (this.cboStandards.Enabled)
                {
                    // The tree selection moves to the root node before SetDoorData reads the form.
                    this.advTreeWings.SelectedNode = this.advTreeWings.Nodes[0];
                    // For example, combo index 3 gives i = 2, which is the list entry
                    // ListDoors[2].
                    int i = this.cboStandards.SelectedIndex - 1; //Um -1, da der erste eintrag "Standard" ist.
                    if (i == -1)
                    {
                        SetDoorData();
                        if ((mDoorToChange == null || mIsEdit))
                            this.mStandardDoor.LastDoor = this.mDoor.Clone();
                    }
                    else
                    {
                        SetDoorData();
                        // The list entry, the combo item and mDoor each get their own Clone()
                        // result rather than sharing one object.
                        this.mStandardDoor.ListDoors[i] = this.mDoor.Clone();
                        // mIsOnLoad stays true while the combo item is replaced and reselected.
                        // Without it, cboStandards_SelectedIndexChanged would reload the fields
                        // from the stored copy.
                        this.mIsOnLoad = true;
                        this.cboStandards.Items[i + 1] = this.mDoor.Clone();
                        this.cboStandards.SelectedIndex = i + 1;
                        this.mIsOnLoad = false;
                    }

                    this.mIsOnLoad = false;
                }
                else
                {
                    SetDoorData();

                    if (mDoorToChange == null)
                        this.mStandardDoor.LastDoor = this.mDoor.Clone();

                    // Turning TopMost off and on again re-applies the topmost state to the window.
                    this.TopMost = false;
                    this.TopMost = true;
                    this.mIsOnLoad = false;
                }


                this.isChanged = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Ignored while mIsOnLoad is set. If the selected item is not a Door, the cast gives null
        /// and nothing is loaded; the same happens while mFillStandard is true. Otherwise mDoor
        /// becomes a Clone() of the chosen standard, but it keeps the enlargements and log
        /// parameters of the door that was being edited. The fields are then refilled and a refresh
        /// is triggered.
        /// </summary>
        private void cboStandards_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.mIsOnLoad)
                {
                    Cursor = Cursors.WaitCursor;
                    Door choosenDoorStandard = cboStandards.SelectedItem as Door;

                    if (choosenDoorStandard != null && !this.mFillStandard)
                    { 

                        // These two values are saved before mDoor is replaced, because the clone
                        // would otherwise bring the standard's own values.
                        List<ApertureEnlargement> enlargements = this.mDoor.mEnlargements;
                        LogcabinApertureParam[] logParams = this.mDoor.mLogParams;

                        mDoor = choosenDoorStandard.Clone();


                        mDoor.mEnlargements = enlargements;
                        this.mDoor.mLogParams = logParams;

                        // FieldsDataSet sets many controls; the flag stops their change handlers
                        // from marking the door as edited.
                        mIsOnLoad = true; // Dass nicht der changed-Event ausgelöst wird.
                        FieldsDataSet();
                        mIsOnLoad = false;

                        TriggerDoRefresh();
                    }

                    Cursor = Cursors.Default;
                    // The wing width field is only editable when the wings do not all share one
                    // width.
                    this.dbWingWidth.Enabled = !this.mDoor.UseSameWingWidth();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Reads the form into mDoor, then asks for a name in the NeuStandard dialog, which starts
        /// with the current combo text. A copy of the door is then added as a new standard to
        /// ListDoors, LastDoor and the combo. Cancelling any dialog leaves the standards unchanged.
        /// </summary>
        private void btnNeuStandard_Click(object sender, EventArgs e)
        {
            try
            {
                SetDoorData();


                NeuStandard neuStand = new NeuStandard(this.cboStandards.Text);

                if (neuStand.ShowDialog() == DialogResult.OK)
                {
                    Door newDoor = this.mDoor.Clone();

                    //Frage ob der Name belegt ist
                    while (this.cboStandards.FindStringExact(neuStand.StandardName) > -1)
                    {
                        // Existing name: the user is asked again, with the dialog prefilled from
                        // newDoor.Name. Cancelling returns without adding anything.
                        MessageBox.Show(this.mPlugInHRB.GetStringFromResMan("isInList"));
                        neuStand = new NeuStandard(newDoor.Name);

                        if (neuStand.ShowDialog() == DialogResult.OK)
                        {
                            // continue goes back to the while condition, which checks the newly
                            // entered name against the combo.
                            continue;
                        }
                        else
                            return;
                    }
                    newDoor.Name = neuStand.StandardName;
                    newDoor.TypName = neuStand.StandardName;

                    // The same object goes into ListDoors and LastDoor, and is also added as the
                    // combo item below.
                    this.mStandardDoor.ListDoors.Add(newDoor);
                    this.mStandardDoor.LastDoor = newDoor;

                    this.cboStandards.Items.Add(newDoor);

                    // mDoor is a separate Clone() from the object stored in the list and the
                    // combo.
                    this.mDoor = newDoor.Clone();

                    this.mIsOnLoad = true;
                    // Because combo entry 0 is "Standard", the new door sits at combo index
                    // ListDoors.Count. For example, with two standards already present, Count
                    // becomes 3 and index 3 is the new entry. SaveAsStandard then writes to
                    // ListDoors[2].
                    cboStandards.SelectedIndex = this.mStandardDoor.ListDoors.Count;
                    this.mIsOnLoad = false;
                    this.SaveAsStandard();

                    // The index is the same as before, so the handler is called directly on the
                    // next line to reload the fields. It does not use its sender or event
                    // arguments, so null is passed.
                    cboStandards.SelectedIndex = this.mStandardDoor.ListDoors.Count;

                    this.cboStandards_SelectedIndexChanged(null, null);

                    this.btnDel.Enabled = true;

                    this.isChanged = false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Deletes the selected named standard. "Standard" at index 0 cannot be deleted. For
        /// example, deleting combo index 2 removes ListDoors[1] and then selects combo index 1 and
        /// reloads it.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cboStandards.SelectedIndex != 0)
                {
                    // mFillStandard is cleared so that the handler called below really loads the
                    // newly selected standard.
                    this.mFillStandard = false;

                    // The index is saved first, because removing the combo item changes
                    // SelectedIndex.
                    int i = cboStandards.SelectedIndex;
                    this.mStandardDoor.ListDoors.RemoveAt(cboStandards.SelectedIndex - 1);
                    this.cboStandards.Items.RemoveAt(cboStandards.SelectedIndex);

                    this.mIsOnLoad = false;

                    // With no standards left, delete is disabled and "Standard" is selected.
                    if (this.cboStandards.Items.Count == 0 || this.mStandardDoor.ListDoors.Count == 0)
                    {
                        this.btnDel.Enabled = false;
                        this.cboStandards.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cboStandards.SelectedIndex = i - 1;
                        this.cboStandards_SelectedIndexChanged(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Loads the XML tree at sPath. If its machine number is 30003 or the file does not exist,
        /// it measures the bounding box of every mesh node. The largest X extent becomes the width
        /// field. The largest Y or Z extent becomes the height field. If no box is found, both
        /// fields are set to 0.
        /// </summary>
        private void setDoor(string sPath, bool setBox)
        {
            NCTreeStructW tree = new NCTreeStructW();

            tree.LoadFromXML(sPath);

            int meshCnt = 0; // count inner elements

            // LoadFromXML runs before the file is checked for existence. The check is part of the
            // branch condition, not a guard around the load.
            if (tree.NODE_GetMachineNumber() == 30003 || !File.Exists(sPath))
            {
                // Eine Wand oder eine nicht existierende Datei wird umgewandelt ( ->  Mesh --> Tuer )
                double lx = 0;
                double wy = 0;
                double h = 0;
                XYZW minPoint = new XYZW(0, 0, 0);
                XYZW maxPoint = new XYZW(0, 0, 0);
                mMakroParaLx = 0;
                mMakroParaWy = 0;

                // Meshes are visited by index. When the next index cannot be made current, one
                // index is skipped, and the while condition tries the one after it. For example,
                // with meshes 0 and 1 only: after mesh 1, index 2 fails, so 3 is tried, and the
                // loop ends.
                while (tree.NODE_SetAsCurrent(meshCnt))        //Alle Meshes durchlaufen
                {
                    // On success, the box corners are read from minPoint and maxPoint.
                    if (tree.NODE_GetBox(true, minPoint, maxPoint, false) == true)
                    {
                        lx = maxPoint.GetX() - minPoint.GetX();
                        wy = maxPoint.GetY() - minPoint.GetY();
                        h = maxPoint.GetZ() - minPoint.GetZ();


                        if (mMakroParaLx < lx)
                            mMakroParaLx = lx;
                        if (mMakroParaWy < wy)
                            mMakroParaWy = wy;
                        // The Z extent is compared with the Y maximum, so mMakroParaWy ends up as
                        // the largest of all Y and Z extents.
                        if (mMakroParaWy < h)
                            mMakroParaWy = h;
                    }
                    meshCnt++;
                    if (!tree.NODE_SetAsCurrent(meshCnt))
                        meshCnt++;
                }

                mComeFromCheckedChanged = false;

                this.dblHeight.dValue = mMakroParaWy;
                this.dblWidth.dValue = mMakroParaLx;
                // Focus moves to the height field.
                this.dblHeight.Select();
            }
        }

        /// <summary>
        /// Marks the form as changed. mWillWithVisu and the gpBar group then follow the checkbox.
        /// </summary>
        private void cBoxVisu_CheckedChanged(object sender, EventArgs e)
        {
            changed(null, null);
            

            if (cBoxVisu.Checked)
            {
                mWillWithVisu = true;
                this.gpBar.Enabled = true;
            }
            else
            {
                mWillWithVisu = false;
                this.gpBar.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the last path segment, cut at its first dot. A trailing backslash is allowed.
        /// For example, "a\\Door.v2.xml" and "a\\Door\\" both give "Door".
        /// </summary>
        private static string getName(string p)
        {
            string[] str = p.Split('\\');
            if (str[str.Length - 1] == string.Empty)
                return str[str.Length - 2].Split('.')[0];
            else
                return str[str.Length - 1].Split('.')[0];
        }

        /// <summary>
        /// Shared handler for the two height radio buttons, told apart by control Name. It only
        /// reacts when a button becomes checked. Fall height makes the parapet editable and locks
        /// the lintel; parapet height does the reverse. Each branch clears the other button itself.
        /// dbl_Leave then runs so the dependent values are updated.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb != null && rb.Checked)
            {
                if (rb.Name == "rbFallHeight")
                {
                    dblLintel.Enabled = false;
                    this.btnLintel.Enabled = false;
                    dblParapet.Enabled = true;
                    this.btnParapet.Enabled = true;
                    this.rbParapetHeight.Checked = false;
                }
                else if (rb.Name == "rbParapetHeight")
                {
                    dblParapet.Enabled = false;
                    this.btnParapet.Enabled = false;
                    dblLintel.Enabled = true;
                    this.btnLintel.Enabled = true;
                    rbFallHeight.Checked = false;
                }
                this.dbl_Leave(null, null);
            }
        }




        /// <summary>
        /// A centred frame has no displacement, so the displacement field and its label are
        /// disabled.
        /// </summary>
        private void chbFrameCenter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbFrameCenter.Checked)
            {
                this.dbFrameDisplace.Enabled = false;
                this.lbFrameDisplace.Enabled = false;
            }
            else
            {
                this.dbFrameDisplace.Enabled = true;
                this.lbFrameDisplace.Enabled = true;
            }
        }


        /// <summary>
        /// Moves the selection to a row node before adding. With no selection or an untagged node,
        /// it uses the first row, creating one if the tree has none. An opening moves to its wing.
        /// The second test is a plain if rather than else if, so a wing, including one just reached
        /// from an opening, moves up to its row.
        /// </summary>
        private void btnAddWing_Click(object sender, EventArgs e)
        {
            if (this.advTreeWings.SelectedNode == null || this.advTreeWings.SelectedNode.Tag == null)
            {
                if (this.advTreeWings.Nodes[0].Nodes.Count == 0)
                    AddWingRowToTree(null, false);

                this.advTreeWings.SelectedNode = this.advTreeWings.Nodes[0].Nodes[0];
            }
            else if (this.advTreeWings.SelectedNode.Tag is ApertureWingOpen)
                this.advTreeWings.SelectedNode = this.advTreeWings.SelectedNode.Parent;
            if (this.advTreeWings.SelectedNode.Tag is ApertureWing)
                this.advTreeWings.SelectedNode = this.advTreeWings.SelectedNode.Parent;

            changed(null, null);

            // The new wing is added with update true, so UpdateAperDimension runs after it is in
            // the tree.
            AddWingToTree(this.advTreeWings.SelectedNode, new ApertureWing(), true);
            // The new wing is the row's last child and becomes the selection.
            advTreeWings.SelectedNode = this.advTreeWings.SelectedNode.Nodes[this.advTreeWings.SelectedNode.Nodes.Count - 1];

            if (!cBoxVisu.Enabled)
                cBoxVisu.Enabled = true;
        }

        /// <summary>
        /// Removes the selected wing or opening node. Rows and untagged nodes are not removed;
        /// instead the wing value editor is disabled. Only the tree node is removed here, and
        /// mDoor.WingRows is not touched directly. UpdateAperDimension then runs, and the preview
        /// and view are redrawn.
        /// </summary>
        private void btnRemoveWing_Click(object sender, EventArgs e)
        {
            try
            {
                this.changed(null, null);

                if (this.advTreeWings.SelectedNode == null || this.advTreeWings.SelectedNode.Tag == null || this.advTreeWings.SelectedNode.Tag is ApertureWingRow)
                {
                    this.tbWingValues.Enabled = false;
                    return;
                }

                // Both branches remove the node from the children of its own parent.
                if(this.advTreeWings.SelectedNode.Tag is ApertureWing)
                    this.advTreeWings.SelectedNode.Parent.Nodes.Remove(this.advTreeWings.SelectedNode);
                else
                    this.advTreeWings.SelectedNode.Parent.Nodes.Remove(this.advTreeWings.SelectedNode);

                UpdateAperDimension();

                DrawPreviewRhomb(null);
                TriggerDoRefresh();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws the door's polygons onto panelPreview. The drawing area is the smaller panel side
        /// minus 60 pixels. ratio is the larger of door width and height divided by that area. For
        /// example, a 300x260 panel gives 200 px, and a door 2.2 high has ratio 0.011, so the
        /// height spans 200 px. Points are placed with a 55 px margin, leaving room for the
        /// dimension lines.
        /// </summary>
        private void DrawPreviewPanel(ApertureWing wing)
        {
            try
            { 
                
                double w = panelPreview.Width;    
                double h =  panelPreview.Height;

                if (panelPreview.Height < panelPreview.Width)
                    w = h;


                w -= 60;

                PolygonArrayW aperPolygons = CmdApertureBase.MakePolygons(this.mDoor); //Polygondraw

                double height = mDoor.Height;
                double ratio;

                if (height < mDoor.Width)
                    ratio = mDoor.Width / w;
                else
                    ratio = height / w;

                // wingNumber is used as an index into aperPolygons. The polygon at that index is
                // filled in the highlight colour.
                int wingNumber = 0; // default, macht keinen Sinn, da aber die variable auf die Farbe wirkt muss es eine avsetzen


                if (wing != null)
                {
                    bool wingFound = false;

                    // Rows are counted from the last to the first and wings in order, until the
                    // given wing is found. If it is not found, wingNumber ends at the total wing
                    // count.
                    for (int j = mDoor.WingRows.Count - 1; j >= 0; j--)
                    {
                        foreach (ApertureWing aWing in mDoor.WingRows[j].Wings)
                        {
                            if (aWing == wing)
                            {
                                wingFound = true;
                                break;
                            }
                            else
                                wingNumber++;
                        }

                        if (wingFound)
                            break;
                    }
                }
                else if (this.advTreeWings.SelectedNode != null && this.advTreeWings.SelectedNode.Tag is ApertureWingOpen)
                {
                    bool opFound = false;

                    // For a selected opening, each wing and each opening before the match adds
                    // one. For example, if the first opening of the first wing visited is
                    // selected, wingNumber is 1.
                    for (int j = mDoor.WingRows.Count - 1; j >= 0; j--)
                    {
                        foreach (ApertureWing aWing in mDoor.WingRows[j].Wings)
                        {
                            wingNumber++;
                            foreach (ApertureWingOpen op in aWing.Opens)
                            {
                                if (op == (this.advTreeWings.SelectedNode.Tag as ApertureWingOpen))
                                {
                                    opFound = true;
                                    break;
                                }
                                else
                                    wingNumber++;
                            }

                            if (opFound)
                                break;
                        }

                        if (opFound)
                            break;
                    }
                }
                else
                    wingNumber = -1;

                // The drawing goes straight to the panel's surface and is not kept by the control,
                // so it is lost whenever the panel repaints.
                using (Graphics g = this.panelPreview.CreateGraphics())
                {
                    Pen p = new Pen(Brushes.Blue);

                    g.Clear(this.panelPreview.BackColor);

                    for (int i = 0; i < aperPolygons.Count; i++)
                    {
                        PolygonW tmp = aperPolygons.Item(i);

                        List<VecXYZ> vecPolyPoints = new List<VecXYZ>();

                        for (int j = 0; j < tmp.Count; j++)
                        {
                            // Y is turned into |y - door height| so that it grows downward on
                            // screen.
                            vecPolyPoints.Add(new VecXYZ(tmp.Item(j).X, Math.Abs(tmp.Item(j).Y - height), 0));
                        }

                        // The first point is added again at the end to close the ring. The loop
                        // below starts at 1 and drops points closer than 0.001 to the previous
                        // one.
                        vecPolyPoints.Add(new VecXYZ(tmp.Item(0).X, Math.Abs(tmp.Item(0).Y - height), 0));

                        List<Point> polyPoints = new List<Point>();

                        for (int j = 1; j < vecPolyPoints.Count; j++)
                        {
                            if (vecPolyPoints[j].GetDistanceTo(vecPolyPoints[j - 1]) < 0.001)
                                continue;

                            // Model coordinates are divided by ratio and moved by the 55 px
                            // margin.
                            polyPoints.Add(new Point((int)(vecPolyPoints[j].X / ratio) + 55, (int)(vecPolyPoints[j].Y / ratio) + 55));
                        }

                        // A polygon that collapses to no points ends the method, so the remaining
                        // polygons are not drawn.
                        if (polyPoints.Count == 0)
                            return;

                        if (wingNumber == i)
                            g.FillPolygon(Brushes.Aquamarine, polyPoints.ToArray());
                        else
                            g.FillPolygon(Brushes.DeepSkyBlue, polyPoints.ToArray());

                        g.DrawPolygon(p, polyPoints.ToArray());

                        Pen lineP = new Pen(Brushes.Brown);

                        //Maße bzw. Lines in Preview malen
                        if (wing == null)
                        {
                            g.DrawLine(lineP, new Point(25, (int)(mDoor.Height / ratio) + 57), new Point(25, 53));
                            g.DrawLine(lineP, new Point(30, (int)(mDoor.Height / ratio) + 55), new Point(15, (int)(mDoor.Height / ratio) + 55));
                            g.DrawLine(lineP, new Point(30, 55), new Point(15, 55));

                            g.DrawLine(lineP, new Point((int)(mDoor.Width / ratio) + 57, 25), new Point(53, 25));
                            g.DrawLine(lineP, new Point(55, 30), new Point(55, 15));
                            g.DrawLine(lineP, new Point((int)(mDoor.Width / ratio) + 55, 30), new Point((int)(mDoor.Width / ratio) + 55, 15));

                            g.DrawString(this.dblWidth.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)(mDoor.Width * 0.5 / ratio + 44), 6));
                            g.DrawString(this.dblHeight.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF(3, (float)(mDoor.Height * 0.5 / ratio + 48)));

                        }
                        else
                        {
                            // With a wing, dimensions are only drawn for the highlighted polygon.
                            // Its top edge (after the flip) and its left edge move the lines away
                            // from the margin.
                            if (wingNumber != i)
                                continue;

                            double parabetHeight = Math.Abs(tmp.Get_Ymax() - height);

                            double parabetWidth = tmp.Get_Xmin();

                            g.DrawLine(lineP, new Point(45, (int)((mDoor.Height + parabetHeight) / ratio) + 57), new Point(45, (int)(parabetHeight / ratio) + 53));
                            g.DrawLine(lineP, new Point(50, (int)((mDoor.Height + parabetHeight) / ratio) + 55), new Point(35, (int)((mDoor.Height + parabetHeight) / ratio) + 55));
                            g.DrawLine(lineP, new Point(50, (int)(parabetHeight / ratio) + 55), new Point(35, (int)(parabetHeight / ratio) + 55));

                            g.DrawLine(lineP, new Point((int)((wing.Width + parabetWidth) / ratio) + 57, 45), new Point((int)(parabetWidth / ratio) + 53, 45));
                            g.DrawLine(lineP, new Point((int)(parabetWidth / ratio) + 55, 50), new Point((int)(parabetWidth / ratio) + 55, 35));
                            g.DrawLine(lineP, new Point((int)((wing.Width + parabetWidth) / ratio) + 55, 50), new Point((int)((wing.Width + parabetWidth) / ratio) + 55, 35));

                            g.DrawString(this.dbWingWidth.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((wing.Width * 0.5 + parabetWidth) / ratio + 49), 30));
                            g.DrawString(this.dblHeight.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF(26, (float)((mDoor.Height * 0.5 + parabetHeight) / ratio + 48)));

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }


        }

        /// <summary>
        /// Adds the wing row tree.
        /// </summary>
        /// <param name="row">The row.</param>
        private void AddWingRowToTree(ApertureWingRow row, bool update)
        {
            // Adds a row node labelled with a 1-based number after the existing rows. A null row
            // is created and added to mDoor through AddWingRow; a given row is only attached as
            // the Tag. Its wings are added with update false, and UpdateAperDimension runs once at
            // the end if asked.
            try
            {
                Node rowNode = new Node(this.mPlugInHRB.GetStringFromResMan("wing") + this.mPlugInHRB.GetStringFromResMan("reihe") + (this.advTreeWings.Nodes[0].Nodes.Count + 1).ToString());
                if (row == null)
                {
                    row = new ApertureWingRow();
                    mDoor.AddWingRow(row);
                }
                rowNode.Tag = row;
                advTreeWings.Nodes[0].Nodes.Add(rowNode);
                foreach (ApertureWing aWing in row.Wings)
                    AddWingToTree(rowNode, aWing, false);
                if (update)
                    UpdateAperDimension();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Adds the wing to tree.
        /// </summary>
        private void AddWingToTree(Node parentNode, ApertureWing wing, bool update)
        {
            // Adds a wing node numbered after its siblings, followed by its openings. Only the
            // tree changes here. With update true, UpdateAperDimension runs after the openings are
            // added.
            try
            {
                Node wingNode;
                wingNode = new Node(this.mPlugInHRB.GetStringFromResMan("wing") + (parentNode.Nodes.Count + 1));

                if (wing == null)
                    wingNode.Tag = new ApertureWing();
                else
                    wingNode.Tag = wing;

                parentNode.Nodes.Add(wingNode);

                for (int i = 0; i < wing.Opens.Count; i++)
                {
                   
                    AddWingOpenToTree(wingNode, wing.Opens[i], update);
                }

                if (update)
                    UpdateAperDimension();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

       
        /// <summary>
        /// Adds a wingopen to tree.
        /// </summary>
        private void AddWingOpenToTree(Node parentNode, ApertureWingOpen open, bool update)
        {
            // Adds an opening node numbered after its siblings. A null opening gets a new
            // ApertureWingOpen as its Tag.
            try
            {
                Node wingOpenNode;
                wingOpenNode = new Node(this.mPlugInHRB.GetStringFromResMan("Opening") + (parentNode.Nodes.Count + 1));

                if (open == null)
                    wingOpenNode.Tag = new ApertureWingOpen();
                else
                    wingOpenNode.Tag = open;

                parentNode.Nodes.Add(wingOpenNode);

                if (update)
                {
                    // The selection is cleared while UpdateAperDimension runs and is then moved to
                    // the new opening node.
                    this.advTreeWings.SelectedNode = null;
                    this.UpdateAperDimension();
                    this.advTreeWings.SelectedNode = wingOpenNode;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


        /// <summary>
        /// Updates the aper dimension.
        /// </summary>
        private void UpdateAperDimension()
        {
            // SetWingsFromTreeToWindow runs first. The width and height fields are copied into
            // mDoor after it.
            try
            {
                SetWingsFromTreeToWindow();

                mDoor.Width = this.dblWidth.dValue;
                mDoor.Height = this.dblHeight.dValue;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        

        

        /// <summary>
        /// Sets the wing controls open.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void SetWingControlsOpen(object obj, bool doRefreshRowPrewiew = true)
        {
            // Fills the opening fields from an ApertureWingOpen. Any other object leaves them
            // untouched. mIsOnLoad is set during the fill so the field handlers do not react. It
            // is then restored to its earlier value rather than to false, so an outer load that is
            // still in progress stays marked.
            try
            {
                bool oldOnLoad = this.mIsOnLoad;
                this.mIsOnLoad = true;
                ApertureWingOpen wingOpen = obj as ApertureWingOpen;
                if (wingOpen == null)
                {
                    // The flag is also restored on this early return.
                    this.mIsOnLoad = oldOnLoad;
                    return;
                }

                this.dbOpenHeight.dValue = wingOpen.Height;
                this.dbOpenWidth.dValue = wingOpen.Width;
                this.dbPosLeft.dValue = wingOpen.PosLeft;
                this.dbPosTop.dValue = wingOpen.PosTop;

                // Each form maps to a fixed combo index from 0 to 8. Any other value leaves the
                // combo selection unchanged.
                if (wingOpen.Form == eApertureOpenForm.rectangle)
                    this.cboForm.SelectedIndex = 0;
                else if (wingOpen.Form == eApertureOpenForm.triangleTop)
                    this.cboForm.SelectedIndex = 1;
                else if (wingOpen.Form == eApertureOpenForm.triangleRight)
                    this.cboForm.SelectedIndex = 2;
                else if (wingOpen.Form == eApertureOpenForm.triangleBottom)
                    this.cboForm.SelectedIndex = 3;
                else if (wingOpen.Form == eApertureOpenForm.triangleLeft)
                    this.cboForm.SelectedIndex = 4;
                else if (wingOpen.Form == eApertureOpenForm.arcTop)
                    this.cboForm.SelectedIndex = 5;
                else if (wingOpen.Form == eApertureOpenForm.arcRight)
                    this.cboForm.SelectedIndex = 6;
                else if (wingOpen.Form == eApertureOpenForm.arcBottom)
                    this.cboForm.SelectedIndex = 7;
                else if (wingOpen.Form == eApertureOpenForm.arcLeft)
                    this.cboForm.SelectedIndex = 8;

                this.mIsOnLoad = oldOnLoad;

                // The preview is redrawn unless the caller passes false.
                if(doRefreshRowPrewiew)
                    DrawPreviewRhomb(null);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}

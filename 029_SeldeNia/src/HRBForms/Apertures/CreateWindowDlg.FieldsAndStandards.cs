/*
 * Moves window data between the edited model mAper and the dialog controls, and stores the result
 * in mStandardWindows when the dialog closes. FieldsDataSet fills every control from mAper,
 * including the wing tree and the material previews, while SetExchangeValues copies a smaller set
 * whose counts depend on which controls are enabled. FillCBOStandards puts one working window at
 * combo index 0 and the stored standards after it, so combo index i maps to ListWindows[i - 1];
 * EndOK and SaveAsStandard rely on that mapping. btnForm_Click and SetFormButtonChecked keep the
 * shape buttons and the shape inputs in step with the selected wing. The flags isChanged,
 * mIsOnLoad and mFillStandard are shared with the handlers that read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ButtonX = DevComponents.DotNetBar.ButtonX;

using BeaverDll.Common;
using SeldeNia.HrbWalls;
using SeldeNia.HRBDefaults;

using MCppLink;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateWindowDlg : HrbBaseForm
    {
        /// <summary>
        /// Copies member widths and counts from w into the controls. Each count control first gets
        /// a fixed default and takes the value from w only when it is enabled.
        /// </summary>
        private void SetExchangeValues(Aperture w)
        {
            try
            {
                dblParabetWidth.dValue = w.ParabetWidth;
                dblLintelWidth.dValue = w.LintelWidth;
                dblFillerWidth.dValue = w.FillerWidth;
                dblSideStudWidth.dValue = w.SideStudWidth;
                dbSideStudParabetWidth.dValue = w.SideStudParabetWidth;

                // These defaults (1, 1, 1, 0, 0, 0) stay in any count control that is disabled, so
                // a disabled field never shows a value from an earlier window.
                iiParabet.Value = 1;
                iiLintel.Value = 1;
                iiFiller.Value = 1;
                iiSideStud.Value = 0;
                iiSideStudParabet.Value = 0;
                iiFreeLintelCnt.Value = 0;

                if (dblSideStudWidth.Enabled) dblSideStudWidth.dValue = w.SideStudWidth;
                if (iiParabet.Enabled) iiParabet.Value = w.ParabetCnt;
                if (iiLintel.Enabled) iiLintel.Value = w.LintelCnt;
                if (iiFiller.Enabled) iiFiller.Value = w.FillerCnt;
                if (iiSideStud.Enabled) iiSideStud.Value = w.SideStudCnt;
                if (iiSideStudParabet.Enabled) iiSideStudParabet.Value = w.SideStudParabetCnt;
                if (dbFreeLintelHeight.Enabled) dbFreeLintelHeight.dValue = w.FreeLintelHeight;
                if (dbFreeLintelWidth.Enabled) dbFreeLintelWidth.dValue = w.FreeLintelWidth;
                if (iiFreeLintelCnt.Enabled) iiFreeLintelCnt.Value = w.FreeLintelCnt;
                if (chBFreeLintelOutside.Enabled) chBFreeLintelOutside.Checked = w.FreeLintelOutside;
                if (chBFreeLintelAbove.Enabled) chBFreeLintelAbove.Checked = w.FreeLintelAbove;

                // Frame displacement and centering are copied whether or not their controls are
                // enabled.
                dbFrameDisplace.dValue = w.mFrameDisplacement;
                chbFrameCenter.Checked = w.mFrameCenter;
            }
            catch (System.Exception e)
            {
                // The error is logged and swallowed, so controls set before the failure keep their
                // new values.
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Returns true after saving and setting DialogResult.OK. On an exception it logs the error
        /// and returns false without setting a dialog result.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                // UseStandard is true only when a stored standard (index 1 or higher) is selected
                // and nothing has changed since. Index 0 is the working window added first by
                // FillCBOStandards.
                if (cboWindowStandards.SelectedIndex == 0 || isChanged)
                    mAper.UseStandard = false;
                else
                    mAper.UseStandard = true;
                // SetWindowData runs before any clone in this method is taken.
                SetWindowData();

                // LastWindow is replaced only when a new window is created (not in edit mode) and
                // no existing window is being changed.
                if (!this.mIsEdit)
                {
                    if (mChangeWindowInWall)
                    {
                        if (mWindToChange == null)
                            this.mStandardWindows.LastWindow = mAper.Clone();
                    }
                    else
                    {
                        if (mAper != null)
                        {
                            Window w = mAper.Clone();
                            // When a stored standard is selected, the remembered copy takes the
                            // combo text as its name; with index 0 it keeps mAper's own name.
                            if (cboWindowStandards.SelectedIndex != 0)
                                w.Name = cboWindowStandards.Text;
                            if (mWindToChange == null)
                                this.mStandardWindows.LastWindow = w;
                        }
                    }
                }
                // The standards are saved on every path that does not throw, even if LastWindow
                // was not touched.
                this.mStandardWindows.save();
                this.DialogResult = DialogResult.OK;
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Closes with DialogResult.Cancel after saving the standards and setting mAper to null.
        /// Callers that read mAper after a cancel therefore get null.
        /// </summary>
        protected override bool EndCancel()
        {
            try
            {
                if (mChangeWindowInWall)
                {
                }
                else
                {
                    if (mAper != null)
                    {
                        Window w = mAper.Clone();
                        w.Name = this.cboWindowStandards.Text;
                    }
                }

                // Saving here also keeps changes already made to mStandardWindows during this
                // session, for example by SaveAsStandard.
                this.mStandardWindows.save();
                this.mAper = null;
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the standards combo and then fills tbName from mLastWindow when it is still
        /// empty. Any failure, including a null LastWindow or mLastWindow, is only logged.
        /// </summary>
        private void FillCBOStandards()
        {
            try
            {
                // mFillStandard stays true while the items are replaced and the first selection is
                // made. It is set back to false before the selection is repeated.
                mFillStandard = true;
                cboWindowStandards.Items.Clear();

                Window w;
                // Entry 0 is a clone of LastWindow named with the "last" resource string when
                // creating a window. When a window is being changed, it is a clone of that window
                // named with "akt".
                if (mWindToChange == null)
                {
                    w = mStandardWindows.LastWindow.Clone();
                    w.Name = mPlugInHRB.GetStringFromResMan("last");
                }
                else
                {
                    w = mWindToChange.Clone();
                    w.Name = mPlugInHRB.GetStringFromResMan("akt");
                }
                // In edit mode entry 0 becomes a clone of mAper instead and keeps its own name. It
                // is renamed with the "Window" resource string only if that name is empty.
                if (mIsEdit) w = mAper.Clone();
                if (w.Name == "")
                    w.Name = mPlugInHRB.GetStringFromResMan("Window");
                cboWindowStandards.Items.Add(w);
                // The stored standards follow in list order at combo indices 1 to Count.
                for (int i = 0; i < mStandardWindows.ListWindows.Count; i++)
                {
                    cboWindowStandards.Items.Add(mStandardWindows.ListWindows[i]);
                }

                // Items are window objects, so the combo shows and matches them by their Name
                // property.
                cboWindowStandards.DisplayMember = "Name";
                cboWindowStandards.ValueMember = "Name";

                cboWindowStandards.SelectedIndex = 0;
                mFillStandard = false;
                cboWindowStandards.SelectedIndex = 0;
                // mIsOnLoad is false while the name is filled in and the selection handler is
                // called directly, and true again at the end.
                mIsOnLoad = false;
                if (!mIsEdit)
                {
                    if (!mIsEdit)
                        if (this.mLastWindow.Name != "")
                            cboWindowStandards_SelectedIndexChanged(null, null);

                    // tbName falls back to the type name and then to the plain name. In create
                    // mode, using the plain name also re-runs the selection handler.
                    if (tbName.Text == "")
                        tbName.Text = mLastWindow.TypName;
                    if (tbName.Text == "")
                    {
                        tbName.Text = mLastWindow.Name;
                        cboWindowStandards_SelectedIndexChanged(null, null);
                    }
                }
                else
                {
                    if (tbName.Text == "")
                        tbName.Text = mLastWindow.TypName;
                    if (tbName.Text == "")
                        tbName.Text = mLastWindow.Name;
                }
                mIsOnLoad = true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Copies every property of mAper into the controls. It replaces the wing tree and loads
        /// texture previews for the frame, board and border materials.
        /// </summary>
        private void FieldsDataSet()
        {
            try
            {
                cboWindowStandards.Text = mAper.Name;
                dblHeight.dValue = mAper.Height;
                dblWidth.dValue = mAper.Width;
                dblParapet.dValue = mAper.Parapet;
                // The lintel is derived as height plus parapet, and the parapet is then derived
                // back from it. For example, height 1.2 and parapet 0.9 give lintel 2.1 and
                // parapet 0.9 again, within what the controls hold.
                dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;
                dblParapet.dValue = dblLintel.dValue - dblHeight.dValue;
                rbParapetHeight.Checked = mAper.FixParapetHeight;
                // The two radio buttons act as a pair, so the fall-height option is checked
                // whenever the fixed parapet height is not.
                if (!rbParapetHeight.Checked)
                    rbFallHeight.Checked = true;
                dblParabetWidth.dValue = mAper.ParabetWidth;
                dblLintelWidth.dValue = mAper.LintelWidth;
                dblFillerWidth.dValue = mAper.FillerWidth;
                dblSideStudWidth.dValue = mAper.SideStudWidth;
                dbSideStudParabetWidth.dValue = mAper.SideStudParabetWidth;

                iiParabet.Value = mAper.ParabetCnt;
                iiLintel.Value = mAper.LintelCnt;
                iiFiller.Value = mAper.FillerCnt;
                iiSideStud.Value = mAper.SideStudCnt;
                iiSideStudParabet.Value = mAper.SideStudParabetCnt;

                // The free-lintel count is copied only when its control is enabled, while the
                // other free-lintel fields are always copied.
                if (iiFreeLintelCnt.Enabled) iiFreeLintelCnt.Value = mAper.FreeLintelCnt;
                dbFreeLintelHeight.dValue = mAper.FreeLintelHeight;
                dbFreeLintelWidth.dValue = mAper.FreeLintelWidth;
                chBFreeLintelAbove.Checked = mAper.FreeLintelAbove;
                chBFreeLintelOutside.Checked = mAper.FreeLintelOutside;

                dbFrameDisplace.dValue = mAper.mFrameDisplacement;
                chbFrameCenter.Checked = mAper.mFrameCenter;

                chbCreatePlacardHorizontal.Checked = mAper.CreatePlacardHorizontal;
                chbCreatePlacardVertical.Checked = mAper.CreatePlacardVertical;

                this.mStartA = mAper.GetStartA();

                this.cBoxVisu.Checked = mAper.WithFrame;
                advTreeWings.Nodes[0].Nodes.Clear();
                // A window without wing rows gets one row, built from a row that holds a single
                // default wing. This means the tree below always has at least one node to show.
                if (this.mAper.WingRows == null)
                {
                    mAper.WingRows = new List<ApertureWingRow>();
                    ApertureWingRow r = new ApertureWingRow();
                    r.Wings.Add(new ApertureWing());
                    mAper.WingRows.Add(new ApertureWingRow(r));
                }
                // Each wing row is added to the emptied first tree node in list order.
                foreach (ApertureWingRow r in this.mAper.WingRows)
                    AddWingRowToTree(r, false);

                // Materials are loaded once and looked up by name. A missing material or texture
                // file leaves the earlier preview image unchanged, while the label still shows the
                // name.
                IniAwsFiles mini = new IniAwsFiles();
                mini.LoadMaterial();
                lblFrameMaterial.Text = mAper.mMaterialFrame;
                DataSetMat m = mini.GetMaterial(mAper.mMaterialFrame);
                if (m != null)
                {
                    // The texture name has every '>' removed before it is appended to the texture
                    // path.
                    string ph = m.msTextur.Replace(">", "");
                    Image p1 = File.Exists(BeaverDll.Common.Globals.texturePath + ph) ? new Bitmap(BeaverDll.Common.Globals.texturePath + ph) : null;
                    if (p1 != null)
                        picBoxFrameMaterial.BackgroundImage = p1;
                }

                lblBoardMat.Text = mAper.mMaterialBoard;
                m = mini.GetMaterial(mAper.mMaterialBoard);
                if (m != null)
                {
                    string ph = m.msTextur.Replace(">", "");
                    Image p1 = File.Exists(BeaverDll.Common.Globals.texturePath + ph) ? new Bitmap(BeaverDll.Common.Globals.texturePath + ph) : null;
                    if (p1 != null)
                        picBoxBoardMat.BackgroundImage = p1;
                }

                lblMaterialBorder.Text = mAper.mMaterialBorder;
                m = mini.GetMaterial(mAper.mMaterialBorder);
                if (m != null)
                {
                    string ph = m.msTextur.Replace(">", "");
                    Image p1 = File.Exists(BeaverDll.Common.Globals.texturePath + ph) ? new Bitmap(BeaverDll.Common.Globals.texturePath + ph) : null;
                    if (p1 != null)
                        picBoxMaterialBorder.BackgroundImage = p1;
                }
                dbBoardOverhang.dValue = mAper.mBoardOverhang;
                dbBoardThick.dValue = mAper.mBoardThick;
                chbCreateWindowBoard.Checked = mAper.mCreateBoard;

                dbFrameHeight.dValue = mAper.mFrameHeight;
                dbFrameWidth.dValue = mAper.mFrameWidth;

                dbBorderFrontThick.dValue = mAper.mBorderFrontThick;
                dbBorderFrontWidth.dValue = mAper.mBorderFrontWidth;
                dbBorderThick.dValue = mAper.mBorderThick;
                chbCreateBorder.Checked = mAper.mCreateBorder;
                cbBorderOut.Checked = mAper.mCreateBOut;
                cbBorderIn.Checked = mAper.mCreateBIn;
                chbCreateBorderFront.Checked = mAper.mCreateBorderFront;
                chbCreateBorderFrontOutside.Checked = mAper.mCreateBorderFrontOutside;
                chbCreateBorderFrontInside.Checked = mAper.mCreateBorderFrontInside;
                dbBorderFrontWidthTop.dValue = mAper.mBorderFrontWidthTop;

                // When the model carries no log cabin parameters, they are read from the wall
                // given by mProjectTree and mWallID.
                if (this.mAper.mLogParams == null)
                    this.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
                else
                    this.mLogParams = mAper.mLogParams;

                chbAutoWingHeight.Checked = mAper.mUseSameWingRowHeight;

                // A null type name falls back to the window name. An empty result takes
                // mLastWindow's name, but only while combo entry 0 is selected.
                if (mAper.TypName != null)
                    tbName.Text = mAper.TypName;
                else
                    tbName.Text = mAper.Name;
                if (mLastWindow != null && cboWindowStandards.SelectedIndex == 0 && tbName.Text == "")
                {
                    tbName.Text = mLastWindow.Name;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Clears the shape buttons and disables all shape inputs, then checks the button for form
        /// and enables only the inputs that this shape uses.
        /// </summary>
        private void SetFormButtonChecked(eApertureForm form)
        {
            try
            {
                btnTrapezLeft.Checked = btnTrapezRight.Checked = btnArcBottom.Checked = btnArc.Checked = btnCircle.Checked = btnRhomb.Checked = btnRect.Checked = false;
                dbFormHeight.Enabled = dbFormWidth.Enabled = false;
                cbAlpha.Enabled = cbBeta.Enabled = dbAlpha.Enabled = dbBeta.Enabled = false;
                switch (form)
                {
                    case eApertureForm.rhomb:
                        btnRhomb.Checked = true;
                        dbFormHeight.Enabled = dbFormWidth.Enabled = true;
                        cbAlpha.Enabled = cbBeta.Enabled = true;
                        // An angle value field is enabled only when its matching angle check box
                        // is checked.
                        if (cbAlpha.Checked)
                            dbAlpha.Enabled = true;
                        if (cbBeta.Checked)
                            dbBeta.Enabled = true;
                        break;
                    case eApertureForm.triangle:
                        btnTriangle.Checked = true;
                        dbFormWidth.Enabled = true;
                        // Triangle angle options are offered only while automatic wing height is
                        // off.
                        if (!chbAutoWingHeight.Checked) //TriangleFormOptions
                            cbAlpha.Enabled = cbBeta.Enabled = true;
                        if (cbAlpha.Checked)
                            dbAlpha.Enabled = true;
                        if (cbBeta.Checked)
                            dbBeta.Enabled = true;
                        break;
                    case eApertureForm.circle:
                        btnCircle.Checked = true;
                        break;
                    case eApertureForm.arc:
                        btnArc.Checked = true;
                        break;
                    case eApertureForm.arcBottom:
                        btnArcBottom.Checked = true;
                        break;
                    // Each trapezoid enables only its own angle value, alpha for left and beta for
                    // right, without the angle check boxes.
                    case eApertureForm.trapezLeft:
                        btnTrapezLeft.Checked = true;
                        dbAlpha.Enabled = true;
                        break;
                    case eApertureForm.trapezRight:
                        btnTrapezRight.Checked = true;
                        dbBeta.Enabled = true;
                        break;
                    // Rectangle and any other unlisted value check the rectangle button.
                    default:
                        btnRect.Checked = true;
                        break;
                }

            }
            catch (Exception esfbc)
            {
                Globals.AddError(esfbc);
            }
        }

        /// <summary>
        /// Writes the dialog values into mAper and stores a clone of it. The clone replaces the
        /// selected standard, or becomes LastWindow when the working entry is selected or the combo
        /// is disabled.
        /// </summary>
        protected override void SaveAsStandard()
        {
            try
            {
                if (cboWindowStandards.Enabled)
                {
                    // Combo index 3 maps to ListWindows[2]. Index 0, the working window, gives -1.
                    int index = this.cboWindowStandards.SelectedIndex - 1;
                    //Wenn -1 dann wurde aktuelles Fenster ausgewählt
                    if ((index != -1))
                    {
                        SetWindowData();
                        // The list and the combo each receive their own clone, and the same entry
                        // is selected again.
                        this.mStandardWindows.ListWindows[index] = this.mAper.Clone();
                        this.cboWindowStandards.Items[index + 1] = this.mAper.Clone();
                        this.cboWindowStandards.SelectedIndex = index + 1;
                    }
                    else
                    {
                        SetWindowData();
                        // LastWindow is updated when a new window is created or when editing, but
                        // not when an existing window is changed outside edit mode.
                        if (this.mWindToChange == null || this.mIsEdit)
                            this.mStandardWindows.LastWindow = this.mAper.Clone();
                    }
                    mIsOnLoad = false;
                }
                else
                {
                    SetWindowData();
                    if (this.mWindToChange == null)
                    {
                        this.mStandardWindows.LastWindow = mAper.Clone();
                    }
                    // Setting TopMost off and back on makes the dialog assert its topmost state
                    // again.
                    TopMost = false;
                    TopMost = true;
                    mIsOnLoad = false;
                }
                // Clearing isChanged lets a later EndOK set UseStandard again while a stored
                // standard is still selected.
                isChanged = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Loads a node tree from sPath. When the machine number is 30002 or the file is missing,
        /// it sets the width and height fields to the largest bounding box extents of the nodes.
        /// </summary>
        private void setWindow(string sPath, bool setBox)
        {
            NCTreeStructW ct = new NCTreeStructW();
            ct.LoadFromXML(sPath);
            int i = 0;
            if (ct.NODE_GetMachineNumber() == 30002 || !File.Exists(sPath))
            {
                double lx = 0, wy = 0, hz = 0;
                XYZW pmin = new XYZW(0, 0, 0);
                XYZW pmax = new XYZW(0, 0, 0);
                mMakroParaLx = 0;
                mMakroParaWy = 0;
                // Nodes are visited by index until one cannot be made current. The largest extents
                // are kept in mMakroParaLx and mMakroParaWy.
                while (ct.NODE_SetAsCurrent(i))
                {
                    if (ct.NODE_GetBox(true, pmin, pmax, false))
                    {
                        lx = pmax.GetX() - pmin.GetX();
                        wy = pmax.GetY() - pmin.GetY();
                        hz = pmax.GetZ() - pmin.GetZ();
                        if (this.mMakroParaLx < lx)
                            this.mMakroParaLx = lx;
                        if (this.mMakroParaWy < wy)
                            this.mMakroParaWy = wy;
                        // The z extent is compared into mMakroParaWy too, so it ends up as the
                        // larger of the y and z extents. A box of 1.0 by 0.1 by 1.4 gives Lx 1.0
                        // and Wy 1.4.
                        if (this.mMakroParaWy < hz)
                            this.mMakroParaWy = hz;
                    }
                    i++;
                    // When the next index is not valid, one more index is skipped. A single gap is
                    // passed over, but two invalid indices in a row end the loop.
                    if (!ct.NODE_SetAsCurrent(i))
                        i++;
                }
                mComeFromCheckedChanged = false;
                // Height is taken from the y/z maximum and width from the x maximum, and the
                // height field then gets focus.
                dblHeight.dValue = mMakroParaWy;
                dblWidth.dValue = mMakroParaLx;
                this.dblHeight.Select();
            }
        }

        /// <summary>
        /// Marks the dialog as changed. It then enables the gpBar controls and records
        /// mWillWithVisu only while the check box is checked.
        /// </summary>
        private void cBoxVisu_CheckedChanged(object sender, EventArgs e)
        {
            changed(null, null);
            if (cBoxVisu.Checked)
            {
                this.mWillWithVisu = true;
                gpBar.Enabled = true;
            }
            else
            {
                this.mWillWithVisu = false;
                gpBar.Enabled = false;
            }
        }

        /// <summary>
        /// Shared click handler for the shape buttons. The sender must be a ButtonX, and the tree
        /// node selected must carry an ApertureWing in its Tag.
        /// </summary>
        private void btnForm_Click(object sender, EventArgs e)
        {
            try
            {
                // With no wing selected, a click changes nothing.
                if (advTreeWings.SelectedNode == null) return;
                btnTrapezLeft.Checked = btnTrapezRight.Checked = btnArcBottom.Checked = btnArc.Checked = btnCircle.Checked = btnTriangle.Checked = btnRhomb.Checked = btnRect.Checked = false;
                dbFormHeight.Enabled = dbFormWidth.Enabled = false;
                ButtonX b;
                b = sender as ButtonX;
                b.Checked = true;
                ApertureWing wing = advTreeWings.SelectedNode.Tag as ApertureWing;
                cbAlpha.Enabled = cbBeta.Enabled = dbAlpha.Enabled = dbBeta.Enabled = false;
                // The second SetForm argument is true for rhomb and triangle and false for
                // rectangle, circle and both arcs. Trapezoids use true only when the form height
                // is greater than the wing height.
                if (btnRect.Checked)
                    wing.SetForm(eApertureForm.rectangle, false);
                else if (btnRhomb.Checked)
                {
                    wing.SetForm(eApertureForm.rhomb, true);
                    dbFormHeight.Enabled = dbFormWidth.Enabled = true;
                    dbFormHeight.dValue = wing.mHeightForm;
                    dbFormWidth.dValue = wing.mWidthForm;
                    cbAlpha.Enabled = cbBeta.Enabled = true;
                    if (cbAlpha.Checked)
                        dbAlpha.Enabled = true;
                    if (cbBeta.Checked)
                        dbBeta.Enabled = true;
                    // Angles are recalculated for the checked angle options, and both check box
                    // handlers are re-run so the angle fields match the new state.
                    this.calcAngle(cbAlpha.Checked, cbBeta.Checked);
                    cbAlpha_CheckedChanged(null, null);
                    cbBeta_CheckedChanged(null, null);
                }
                else if (btnTriangle.Checked)
                {
                    wing.SetForm(eApertureForm.triangle, true);
                    dbFormWidth.Enabled = true;
                    dbFormWidth.dValue = wing.mWidthForm;
                    // A triangle takes its form height from the wing height field, not from the
                    // wing's stored form height.
                    dbFormHeight.dValue = this.dbWingHeight.dValue;
                    if (!this.chbAutoWingHeight.Checked) //TriangleFormOptions
                    {
                        cbAlpha.Enabled = cbBeta.Enabled = true;
                        if (cbAlpha.Checked)
                            dbAlpha.Enabled = true;
                        if (cbBeta.Checked)
                            dbBeta.Enabled = true;
                    }
                    this.calcAngle(cbAlpha.Checked, cbBeta.Checked);
                    cbAlpha_CheckedChanged(null, null);
                    cbBeta_CheckedChanged(null, null);
                }
                else if (btnCircle.Checked)
                    wing.SetForm(eApertureForm.circle, false);
                else if (btnArc.Checked)
                    wing.SetForm(eApertureForm.arc, false);
                else if (btnArcBottom.Checked)
                    wing.SetForm(eApertureForm.arcBottom, false);
                else if (btnTrapezLeft.Checked)
                {
                    if (wing.mHeightForm > wing.Height)
                        wing.SetForm(eApertureForm.trapezLeft, true);
                    else
                        wing.SetForm(eApertureForm.trapezLeft, false);
                    dbAlpha.Enabled = true;
                    dbFormHeight.Enabled = true;
                    dbFormHeight.dValue = wing.mHeightForm;
                    // calcAngle is called with true for the left trapezoid and with false for the
                    // right one.
                    this.calcAngle(true);
                }
                else if (btnTrapezRight.Checked)
                {
                    if (wing.mHeightForm > wing.Height)
                        wing.SetForm(eApertureForm.trapezRight, true);
                    else
                        wing.SetForm(eApertureForm.trapezRight, false);
                    dbBeta.Enabled = true;
                    dbFormHeight.Enabled = true;
                    dbFormHeight.dValue = wing.mHeightForm;
                    this.calcAngle(false);
                }
                // The node text, the preview and the refresh are updated after SetForm, so they
                // show the new shape.
                advTreeWings.SelectedNode.Text = wing.GetFormName();
                this.DrawPreviewRhomb(wing);
                TriggerDoRefresh();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
    }
}

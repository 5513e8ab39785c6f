/*
 * Loads a door into the dialog's controls, writes the controls back into the door, and finishes
 * the dialog on OK or Cancel. CreateDoorDlg_Load reads the stored standard doors and fills the
 * standards combo box. It then works either on the passed door or on a clone of the last-used
 * door, and copies its values into the controls while mIsOnLoad is set, so SetDoorData does
 * nothing during that filling. SetDoorData copies every control back into mDoor and turns the
 * entered distance into a wall position through ComputeDoorPositionInWall. EndOK and EndCancel
 * both call SetDoorData and save the standard-door store; EndOK also updates the remembered last
 * door and hands a clone back through Aperture.
 */
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;
using MCppLink;
using System;
using System.Windows.Forms;
using static BeaverDll.Common.Globals;
using System.Collections.Generic;
using DevComponents.AdvTree;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using MaterialDlg;
using SeldeNia.HrbWalls;

#pragma warning disable CA1416

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateDoorDlg : HrbBaseForm
    {
        /// <summary>
        /// entry or set an existing door back
        /// </summary>
        public HrbWalls.Door Aperture
        {
            // Returns the dialog's working door object itself. EndOK assigns a clone to it, and
            // EndCancel sets mDoor to null, so reading this after a cancel gives null.
            get { return mDoor; }
            set { mDoor = value; }
        }

        /// <summary> set the door data from the dialog to the door object </summary> 
        public void SetDoorData()
        {
            try
            {
                // mIsOnLoad is set while CreateDoorDlg_Load and FillCBOStandards fill the
                // controls. Returning here keeps half-filled controls from being written into the
                // door.
                if (mIsOnLoad) return;
                if (mDoor == null) return;

                // Index 0 of cboStandards is the "last"/"akt" entry added by FillCBOStandards. The
                // door's Name is only overwritten when another entry is selected and the text is
                // not empty; otherwise it keeps its current name.
                if (cboStandards.Text != "" && cboStandards.SelectedIndex != 0)
                    mDoor.Name = cboStandards.Text;
                mDoor.TypName = tbName.Text;
                mDoor.Height = dblHeight.dValue;
                mDoor.Width = dblWidth.dValue;
                mDoor.Parapet = dblParapet.dValue;
                // PositionInWall first gets the raw distance from the dialog, and the next call
                // shifts it by the door width. Width must therefore be assigned before that call.
                mDoor.PositionInWall = dblDistance.dValue;
                mDoor.FixParapetHeight = rbParapetHeight.Checked;

                ComputeDoorPositionInWall();

                mDoor.LintelWidth = dblLintelWidth.dValue;
                mDoor.ParabetWidth = dblParabetWidth.dValue;
                mDoor.SideStudWidth = dblSideStudWidth.dValue;
                mDoor.FillerWidth = dblFillerWidth.dValue;
                mDoor.SideStudParabetWidth = dbSideStudParabetWidth.dValue;

                mDoor.LintelCnt = (int)this.iiLintel.Value;
                mDoor.ParabetCnt = (int)this.iiParabet.Value;
                mDoor.SideStudCnt = (int)this.iiSideStud.Value;
                mDoor.FillerCnt = (int)this.iiFiller.Value;
                mDoor.SideStudParabetCnt = (int)this.iiSideStudParabet.Value;

                mDoor.FreeLintelAbove = chBFreeLintelAbove.Checked;
                mDoor.FreeLintelOutside = chBFreeLintelOutside.Checked;
                mDoor.FreeLintelCnt = (int)iiFreeLintelCnt.Value;
                mDoor.FreeLintelHeight = dbFreeLintelHeight.dValue;
                mDoor.FreeLintelWidth = dbFreeLintelWidth.dValue;
                mDoor.mFrameCenter = chbFrameCenter.Checked;
                mDoor.mFrameDisplacement = dbFrameDisplace.dValue;

                mDoor.WithFrame = cBoxVisu.Checked;
                mDoor.SetStartA(mStartA);

                SetWingsFromTreeToWindow();

                // plate
                mDoor.mMaterialFrame = lblFrameMaterial.Text;
                mDoor.mMaterialBoard = lblBoardMat.Text;
                mDoor.mBoardOverhang = dbBoardOverhang.dValue;
                mDoor.mBoardThick = dbBoardThick.dValue;
                mDoor.mCreateBoard = chbCreateWindowBoard.Checked;
                mDoor.mFrameHeight = dbFrameHeight.dValue;
                mDoor.mFrameWidth = dbFrameWidth.dValue;

                mDoor.mBorderFrontThick = dbBorderFrontThick.dValue;
                mDoor.mBorderFrontWidth = dbBorderFrontWidth.dValue;
                mDoor.mBorderThick = dbBorderThick.dValue;
                mDoor.mCreateBorder = chbCreateBorder.Checked;
                mDoor.mCreateBOut = cbBorderOut.Checked;
                mDoor.mCreateBIn = cbBorderIn.Checked;
                mDoor.mBaseOnAttack = cbBasedOnAttack.Checked;
                mDoor.mCreateBorderFront = chbCreateBorderFront.Checked;
                mDoor.mCreateBorderFrontOutside = chbCreateBorderFrontOutside.Checked;
                mDoor.mCreateBorderFrontInside = chbCreateBorderFrontInside.Checked;
                mDoor.mBorderFrontWidthTop = dbBorderFrontWidthTop.dValue;

                mDoor.CreatePlacardHorizontal = chbCreatePlacardHorizontal.Checked;
                mDoor.CreatePlacardVertical = chbCreatePlacardVertical.Checked;

                mDoor.mLintelFromWall = cbLintelFromWall.Checked;

                mDoor.mCreateDoorSlab = chBCreateDoorSlab.Checked;
                // When the dialog holds no log parameters of its own, they are read from the wall
                // given by mProjectTree and mWallID. Otherwise the parameters loaded from the
                // door, or returned by the log dialog, are written back.
                if (mLogParams == null)
                    mDoor.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
                else
                    mDoor.mLogParams = mLogParams;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Converts the entered distance, which may refer to the door's front, middle or far edge,
        /// into the stored position. mStartA picks the direction: subtract when measuring from the
        /// front side, add from the back side. mFront means no shift, mMiddle shifts by half the
        /// width, and anything else by the full width. Example: distance 2.0, width 0.9, mStartA
        /// true, mMiddle true gives 2.0 − 0.45 = 1.55; with mStartA false and neither flag set it
        /// gives 2.0 + 0.9 = 2.9.
        /// </summary>
        private void ComputeDoorPositionInWall()
        {
            if (mDoor == null) return;
            if (mStartA) // front
            {
                if (mFront) return;
                if (mMiddle)
                    mDoor.PositionInWall -= 0.5 * mDoor.Width;
                else if (!mMiddle && !mFront)
                    mDoor.PositionInWall -= mDoor.Width;
            }
            else // back
            {
                if (mFront) return;
                if (mMiddle)
                    mDoor.PositionInWall += 0.5 * mDoor.Width;
                else if (!mMiddle && !mFront)
                    mDoor.PositionInWall += mDoor.Width;
            }
        }

        /// <summary>
        /// Visible, enable of controls
        /// </summary>
        private void ControlsToEnable()
        {
            // When bshow becomes true, the timber lookup at the end of the method is skipped.
            bool bshow = false;
            // The name box is disabled only when both PARABET and LINTEL are unavailable.
            if (!mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.PARABET))
            {
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.LINTEL))
                    tbName.Enabled = false;

            }
            // When none of these six entries is available, the standards controls and all timber
            // settings are locked at fixed values. Filler, lintel and parabet counts become 1;
            // side stud, side stud parabet and free lintel counts become 0; their widths and
            // heights become 0.0.
            if (!mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.LINTEL) &&
                !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.VERTPOST) &&
                !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.LEDGER) &&
                !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.MUELLION) &&
                !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.TRAVERSE) &&
                !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.MULLENCATCHER))
            {
                btnEnlarge.Enabled = false;
                this.cboStandards.Enabled = false;
                this.btnNeuStandard.Enabled = false;
                this.btnDel.Enabled = false;
                buttonStandardVisible = false;
                this.lbStandard.Enabled = false;

                this.iiFiller.Value = 1;
                this.iiFiller.Enabled = false;

                this.iiLintel.Value = 1;
                this.iiLintel.Enabled = false;

                this.iiParabet.Value = 1;
                this.iiParabet.Enabled = false;

                this.iiSideStud.Value = 0;
                this.iiSideStud.Enabled = false;

                this.dblSideStudWidth.dValue = 0.0;
                this.dblSideStudWidth.Enabled = false;

                this.iiSideStudParabet.Value = 0;
                this.iiSideStudParabet.Enabled = false;

                this.dbSideStudParabetWidth.dValue = 0.0;
                this.dbSideStudParabetWidth.Enabled = false;

                this.iiFreeLintelCnt.Value = 0;
                this.iiFreeLintelCnt.Enabled = false;
                this.dbFreeLintelWidth.dValue = 0.0;
                this.dbFreeLintelWidth.Enabled = false;
                this.dbFreeLintelHeight.dValue = 0.0;
                this.dbFreeLintelHeight.Enabled = false;
                this.chBFreeLintelAbove.Enabled = false;
                this.chBFreeLintelOutside.Enabled = false;

                bshow = true;
                // Inside this branch, the exchange, filler, log and enlargement controls are
                // hidden only when 7005 and PARABET are also unavailable. PARABET alone decides
                // whether the lintel-from-wall option and the free lintel group stay visible.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7005) &&
                !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.PARABET))
                {
                    grbExchange.Visible = false;
                    grbFiller.Visible = false;
                    btnLogParam.Visible = false;
                    btnEnlarge.Visible = false;
                }
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.PARABET))
                {
                    cbLintelFromWall.Visible = false;
                    gpFreeLintel.Visible = false;
                }
            }

            // The log parameter button is disabled without LINTEL. The wall's timbers are only
            // searched when neither of the two restrictions above applied.
            if (!mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.LINTEL))
            {
                btnLogParam.Enabled = false;
                bshow = true;
            }
            if (bshow) return;
            var gpl = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
            // If the wall has no timbers of kind LOGCABIN_BAR, there are no log parameters to
            // edit, so the button stays disabled.
            var kh = gpl.GetTimbers(mWallID, (int)SoundConstants.LOGCABIN_BAR);
            if (kh == null || kh.Count < 1)
                btnLogParam.Enabled = false;
        }

        /// <summary>
        /// Keeps lintel = height + parapet after any of the three fields is left. In parapet-height
        /// mode the parapet is derived: lintel 2.3 and height 2.1 give parapet 0.2. In fall-height
        /// mode the lintel is derived: height 2.1 plus parapet 0.05 gives lintel 2.15.
        /// </summary>
        private void dbl_Leave(object sender, EventArgs e)
        {
            if (rbParapetHeight.Checked)
            {
                double z = dblLintel.dValue - dblHeight.dValue;
                dblParapet.dValue = z;
            }
            else if (rbFallHeight.Checked)
            {
                double z = dblHeight.dValue + dblParapet.dValue;
                dblLintel.dValue = z;
            }
        }

        private void CreateDoorDlg_Load(object sender, EventArgs e)
        {
            try
            {

                // The incoming name is kept because mDoor may be replaced by a clone below. Later
                // the name decides whether a standard is selected in the combo box.
                string aname = mDoor.Name;
                double PosInWall = 0.0;
                mIsOnLoad = true;
                // mLastDoor is only refreshed from the store when open returns a store. If a new
                // empty StandardDoor is created instead, mLastDoor keeps whatever value it had.
                mStandardDoor = mStandardDoor.open();
                if (mStandardDoor != null)
                    mLastDoor = mStandardDoor.LastDoor;
                else
                    mStandardDoor = new StandardDoor();
                PosInWall = mDoor.PositionInWall;
                // The last door takes the incoming position, so the distance shown later from
                // mLastDoor equals the position passed in.
                mLastDoor.PositionInWall = mDoor.PositionInWall;
                dblDistance.dValue = mDoor.PositionInWall;
                tbName.Text = mDoor.TypName;
                // The incoming door's enlargements are saved here and put back after the possible
                // swap to a clone, so they survive it.
                List<ApertureEnlargement> eList = mDoor.mEnlargements;
                // FillCBOStandards runs before the choice below, so it reads mDoorToChange as it
                // was set before this point.
                FillCBOStandards();

                // A door without a name, or any door in edit mode, is worked on directly and
                // remembered as mDoorToChange. A named new door is replaced by a clone of the
                // last-used door.
                if (mDoor.Name == null || mIsEdit)
                    mDoorToChange = mDoor;
                else
                    mDoor = mLastDoor.Clone();
                mDoor.mEnlargements = eList;
                if (IsCalledFromNemetschek)
                {
                    // In this mode the standards, name, side and measure controls are hidden. The
                    // remaining controls move up 190 pixels, and the form shrinks by 200 pixels to
                    // close the gap.
                    grbAB.Visible = false;
                    grbRelationSide.Visible = false;
                    cBoxVisu.Checked = false;
                    grpDoorMeasure.Visible = false;
                    cboStandards.Visible = false;
                    btnNeuStandard.Visible = false;
                    btnDel.Visible = false;
                    lbName.Visible = tbName.Visible = false;
                    lbStandard.Visible = false;
                    btnLogParam.Location = new Point(btnLogParam.Location.X, btnLogParam.Location.Y - 190);
                    btnEnlarge.Location = new Point(btnEnlarge.Location.X, btnEnlarge.Location.Y - 190);
                    grbExchange.Location = new Point(grbExchange.Location.X, grbExchange.Location.Y - 190);
                    grbFiller.Location = new Point(grbFiller.Location.X, grbFiller.Location.Y - 190);
                    gpFreeLintel.Location = new Point(gpFreeLintel.Location.X, gpFreeLintel.Location.Y - 190);
                    cbLintelFromWall.Location = new Point(cbLintelFromWall.Location.X, cbLintelFromWall.Location.Y - 190);
                    chbCreatePlacardHorizontal.Visible = false;
                    chbCreatePlacardVertical.Visible = false;
                    Size = new System.Drawing.Size(Size.Width, Size.Height - 200);
                    tiFrame.Visible = false;

                    tiWing.Visible = false;
                }
                if (mDoor != null)
                {
                    // A named door with a nonzero position and a name different from the stored
                    // last door marks mChangeDoorInWall. mLastDoor keeps the previous last door so
                    // that EndOK can restore it. When no door is being changed, the store's last
                    // door becomes a clone of the current door.
                    if (mDoor.Name != null && mDoor.PositionInWall != 0.0 && mDoor.Name != mStandardDoor.LastDoor.Name)
                    {
                        mLastDoor = mStandardDoor.LastDoor;
                        mChangeDoorInWall = true;

                        if (mDoorToChange == null)
                            mStandardDoor.LastDoor = mDoor.Clone();
                    }
                }

                if (mDoor == null)
                {
                    // Without a door, a default Door is created and its values fill the fields,
                    // with the lintel derived as height + parapet.
                    mDoor = new Door();
                    dblHeight.dValue = mDoor.Height;
                    dblWidth.dValue = mDoor.Width;
                    dblParapet.dValue = mDoor.Parapet;
                    dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;
                    if (!mDoor.FixParapetHeight) rbParapetHeight.Checked = false;
                    else rbFallHeight.Checked = true;
                    SetExchangeValues(mDoor);
                }
                else // this is the situation when we are modifying an existing door
                {
                    if (IsCalledFromNemetschek)
                    {
                        // In this mode the size comes from mPWidthHeight (X width, Z height) and
                        // the placement from mPPos (X distance, Z parapet). These override the
                        // stored values, and all wing rows are forced to equal wing widths and row
                        // heights.
                        rbFallHeight.Checked = true;
                        foreach (var awr in mDoor.WingRows)
                        {
                            awr.mUseSameWingWidth = true;
                        }
                        mDoor.mUseSameWingRowHeight = true;
                        mDoor.Height = dblHeight.dValue = mPWidthHeight.Z;
                        mDoor.Width = dblWidth.dValue = mPWidthHeight.X;
                        dblDistance.dValue = mPPos.X;
                        mDoor.Parapet = dblParapet.dValue = mPPos.Z;
                        
                        dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;
                    }
                    else
                    {
                        dblHeight.dValue = mDoor.Height;
                        dblWidth.dValue = mDoor.Width;
                        dblParapet.dValue = mDoor.Parapet;
                        // Shows the incoming position, which was copied into mLastDoor at the
                        // start of loading.
                        dblDistance.dValue = mLastDoor.PositionInWall;
                        dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;
                    }
                    if (mDoor.FixParapetHeight) rbParapetHeight.Checked = mDoor.FixParapetHeight;
                    else rbFallHeight.Checked = true;
                    SetExchangeValues(mDoor);
                    mIsOnLoad = true;

                    // For a named new door that uses a standard, every combo entry is compared by
                    // name, and the last match is selected. Doors being edited or without a name
                    // go through changed instead.
                    if (aname != null && aname != "" && !mIsEdit)
                    {
                        if (mDoor.UseStandard)
                        {
                            for (int i = 0; i < cboStandards.Items.Count; i++)
                            {
                                string R = (cboStandards.Items[i] as Door).Name;
                                if (R == aname) { cboStandards.SelectedIndex = i; }
                            }
                        }
                    }
                    else changed(null, null);

                    // The bar group's enabled state and the frame check box both follow the door's
                    // WithFrame flag.
                    gpBar.Enabled = cBoxVisu.Checked = mDoor.WithFrame;
                }
                dbWingWidth.Enabled = !mDoor.UseSameWingWidth();
                advTreeWings.Nodes[0].Nodes.Clear();
                chbAutoWingWidth.Checked = mDoor.UseSameWingWidth();
                // A door without wing rows gets one row holding one wing, so the wings tree always
                // has a row to show.
                if (mDoor.WingRows == null)
                {
                    mDoor.WingRows = new List<ApertureWingRow>();
                    ApertureWingRow row = new ApertureWingRow();
                    row.Wings.Add(new ApertureWing());
                    mDoor.WingRows.Add(new ApertureWingRow(row));
                }

                foreach (var wingRow in mDoor.WingRows)
                    AddWingRowToTree(wingRow, true);

                advTreeWings.ExpandAll();

                //plate
                dbFrameHeight.dValue = mDoor.mFrameHeight;
                dbFrameWidth.dValue = mDoor.mFrameWidth;
                // Frame, board and border materials are each looked up by name. The texture file
                // name, with any '>' removed, is loaded from Globals.texturePath. An unknown
                // material leaves the picture unchanged.
                IniAwsFiles files = new IniAwsFiles();
                files.LoadMaterial();
                lblFrameMaterial.Text = mDoor.mMaterialFrame;
                DataSetMat t = files.GetMaterial(mDoor.mMaterialFrame);
                if (t != null)
                {
                    String texture = t.msTextur.Replace(">", "");
                    Image temporalImage = new Bitmap(Globals.texturePath + texture);
                    if (temporalImage != null)
                        picBoxFrameMaterial.BackgroundImage = temporalImage;
                }
                lblBoardMat.Text = mDoor.mMaterialBoard;
                t = files.GetMaterial(mDoor.mMaterialBoard);
                if (t != null)
                {
                    String texture = t.msTextur.Replace(">", "");
                    Image temporalImage = new Bitmap(Globals.texturePath + texture);
                    if (temporalImage != null)
                        picBoxBoardMat.BackgroundImage = temporalImage;
                }
                lblMaterialBorder.Text = mDoor.mMaterialBorder;
                t = files.GetMaterial(mDoor.mMaterialBorder);
                if (t != null)
                {
                    String texture = t.msTextur.Replace(">", "");
                    Image temporalImage = new Bitmap(Globals.texturePath + texture);
                    if (temporalImage != null)
                        picBoxMaterialBorder.BackgroundImage = temporalImage;
                }
                dbBoardOverhang.dValue = mDoor.mBoardOverhang;
                dbBoardThick.dValue = mDoor.mBoardThick;
                gpWindowBoard.Enabled = chbCreateWindowBoard.Checked = mDoor.mCreateBoard;
                dbBorderFrontThick.dValue = mDoor.mBorderFrontThick;
                dbBorderFrontWidth.dValue = mDoor.mBorderFrontWidth;
                dbBorderFrontWidthTop.dValue = mDoor.mBorderFrontWidthTop;
                dbBorderThick.dValue = mDoor.mBorderThick;
                gpBorder.Enabled = chbCreateBorder.Checked = mDoor.mCreateBorder;
                cbBorderOut.Checked = mDoor.mCreateBOut;
                cbBorderIn.Checked = mDoor.mCreateBIn;
                cbBasedOnAttack.Checked = mDoor.mBaseOnAttack;
                chbCreateBorderFront.Checked = mDoor.mCreateBorderFront;
                chbCreateBorderFrontOutside.Checked = mDoor.mCreateBorderFrontOutside;
                chbCreateBorderFrontInside.Checked = mDoor.mCreateBorderFrontInside;

                chBCreateDoorSlab.Checked = mDoor.mCreateDoorSlab;

                chbCreatePlacardHorizontal.Checked = mDoor.CreatePlacardHorizontal;
                chbCreatePlacardVertical.Checked = mDoor.CreatePlacardVertical;

                // Taking the door's log parameters here means SetDoorData writes them back
                // unchanged unless the log dialog returns new ones.
                mLogParams = mDoor.mLogParams;

                this.advTreeWings.SelectedNode = null;
                // mIsOnLoad is cleared before rb_CheckedChanged is called directly, so from here
                // on SetDoorData is no longer blocked.
                mIsOnLoad = false;
                if (mDoor.FixParapetHeight)
                {
                    rbParapetHeight.Checked = mDoor.FixParapetHeight;
                    rb_CheckedChanged(rbParapetHeight, null);
                }
                else
                {
                    rbFallHeight.Checked = true;
                    rb_CheckedChanged(rbFallHeight, null);
                }
                if (aname != null && aname != "" && !mIsEdit)
                {
                    if (mDoor.UseStandard)
                    {
                        // getIndex looks up the name in the store's list. The +1 is needed because
                        // combo index 0 holds the "last"/"akt" entry, and list entry i sits at
                        // combo index i + 1.
                        int index = mStandardDoor.getIndex(mDoor.Name);
                        cboStandards.SelectedIndex = index + 1;
                    }
                }
                else changed(null, null);

                // An empty combo box reports SelectedIndex −1, so the first branch is taken and
                // the delete button is disabled only when no entries exist.
                if (cboStandards.Items.Count == 0 && cboStandards.SelectedIndex != 0)
                {
                    if (cboStandards.Items.Count > 0) cboStandards.SelectedIndex = 0;
                    this.btnDel.Enabled = false;
                }
                else
                    this.btnDel.Enabled = true;

                // When all seven entries are unavailable, the door carries no timber counts or
                // widths. The exchange-related controls are hidden, and the frame option is
                // switched off with its handler run.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.PARABET) &&
                    !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.LINTEL) &&
                    !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.VERTPOST) &&
                    !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.LEDGER) &&
                    !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.MUELLION) &&
                    !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.TRAVERSE) &&
                    !mPlugInHRB.mSounder.IsSoundAvailable((short)SoundConstants.MULLENCATCHER))
                {
                    mDoor.LintelCnt = 0;
                    mDoor.LintelWidth = 0.0;
                    mDoor.ParabetCnt = 0;
                    mDoor.ParabetWidth = 0.0;
                    mDoor.FillerCnt = 0;
                    mDoor.FillerWidth = 0.0;
                    mDoor.SideStudCnt = 0;
                    mDoor.SideStudWidth = 0.0;
                    mDoor.SideStudParabetCnt = 0;
                    mDoor.SideStudParabetWidth = 0.0;

                    grbExchange.Visible = false;
                    grbFiller.Visible = false;
                    btnLogParam.Visible = false;
                    cBoxVisu.Checked = false;
                    cBoxVisu_CheckedChanged(null, null);
                    btnEnlarge.Visible = false;
                }
                // Resetting isChanged keeps the changes made while loading from counting as user
                // edits. EndOK uses this flag to decide UseStandard.
                isChanged = false;

                // The frame option is only usable when the door has at least one wing row.
                if (mDoor.WingRows.Count == 0)
                    cBoxVisu.Enabled = false;
                else
                    cBoxVisu.Enabled = true;

                // The checkbox is toggled on and back off to force its handler to run once. This
                // brings the dependent controls into a consistent state, with the option ending
                // at the door's stored value. The handler sets mLintelFromWall, so the stored value
                // is taken first.
                bool lintelFromWall = mDoor.mLintelFromWall;
                cbLintelFromWall.Checked = true;
                cbLintelFromWall_CheckedChanged(null, null);
                cbLintelFromWall.Checked = lintelFromWall;
                checkLayerInOutVisible();
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }

        /// <summary>
        /// Walks depth-first through child nodes tagged "D" that have children of their own. It
        /// stops as soon as NodeFound is true and does nothing while mIsOnLoad is set.
        /// </summary>
        private void SelectNode(DevComponents.AdvTree.Node n, string name)
        {

            if (!mIsOnLoad)
            {
                for (int i = 0; i < n.Nodes.Count && NodeFound == false; i++)
                {
                    DevComponents.AdvTree.Node n1 = n.Nodes[i];
                    if (NodeFound == false &&
                        n1.TagString == "D"
                        && n1.HasChildNodes == true)
                        SelectNode(n1, name);
                }
            }
        }

        private void btnLogParam_Click(object sender, EventArgs e)
        {
            LogcabinParamDlg dlg = null;
            try
            {
                // In this mode the log dialog also receives mProjectTree; otherwise it is built
                // without it.
                if (IsCalledFromNemetschek)
                {
                    dlg = new LogcabinParamDlg(mProjectTree, mPlugInHRB, mWallID, mLogParams, IsCalledFromNemetschek);
                }
                else
                {
                    dlg = new LogcabinParamDlg(mPlugInHRB, mWallID, mLogParams, IsCalledFromNemetschek);
                }
                // TopMost is dropped while the modal dialog is open so that dialog can come to the
                // front, then restored. Only an OK result replaces mLogParams, and the dialog is
                // disposed in every case.
                TopMost = false;
                dlg.ShowDialog();
                this.TopMost = true;
                if (dlg.DialogResult == DialogResult.OK)
                    mLogParams = dlg.LogParams;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally { if (dlg != null) dlg.Dispose(); dlg = null; }
        }

        private void btnEnlarge_Click(object sender, EventArgs e)
        {
            // The layer names of the current wall are passed so enlargements can refer to them.
            List<string> lst = StaticHelperMethods.GetLayerNameList(mProjectTree, mWallID);

            using (ApertureEnlargementDlg dlg = new ApertureEnlargementDlg(mPlugInHRB, false, true, lst, null, mDoor.mEnlargements, IsCalledFromNemetschek))
            {
                // This form is made fully transparent while the enlargement dialog is open and
                // shown again afterwards. Only OK replaces the door's enlargement list.
                this.Opacity = 0.0;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    mDoor.mEnlargements = dlg.DoorEnlargementParams;
                this.Opacity = 100.0;
            }
        }

        /// <summary>
        /// Counts are first set to defaults (parabet, lintel and filler 1; side stud, side stud
        /// parabet and free lintel 0). Door values are then copied only into controls that are
        /// still enabled, so controls locked by ControlsToEnable keep the fixed defaults. Parabet,
        /// lintel, filler and side stud parabet widths and the frame settings are always copied.
        /// </summary>
        private void SetExchangeValues(Door d)
        {
            try
            {
                dblParabetWidth.dValue = d.ParabetWidth;
                dblLintelWidth.dValue = d.LintelWidth;
                dblFillerWidth.dValue = d.FillerWidth;
                dblSideStudWidth.dValue = d.SideStudWidth;
                dbSideStudParabetWidth.dValue = d.SideStudParabetWidth;
                iiParabet.Value = 1;
                iiLintel.Value = 1;
                iiFiller.Value = 1;
                iiSideStud.Value = 0;
                iiSideStudParabet.Value = 0;
                iiFreeLintelCnt.Value = 0;
                if (dblSideStudWidth.Enabled) dblSideStudWidth.dValue = d.SideStudWidth;
                if (iiParabet.Enabled) iiParabet.Value = d.ParabetCnt;
                if (iiLintel.Enabled) iiLintel.Value = d.LintelCnt;
                if (iiFiller.Enabled) iiFiller.Value = d.FillerCnt;
                if (iiSideStud.Enabled) iiSideStud.Value = d.SideStudCnt;
                if (iiSideStudParabet.Enabled) iiSideStudParabet.Value = d.SideStudParabetCnt;

                if (dbFreeLintelHeight.Enabled) dbFreeLintelHeight.dValue = d.FreeLintelHeight;
                if (dbFreeLintelWidth.Enabled) dbFreeLintelWidth.dValue = d.FreeLintelWidth;
                if (iiFreeLintelCnt.Enabled) iiFreeLintelCnt.Value = d.FreeLintelCnt;
                if (chBFreeLintelOutside.Enabled) chBFreeLintelOutside.Checked = d.FreeLintelOutside;
                if (chBFreeLintelAbove.Enabled) chBFreeLintelAbove.Checked = d.FreeLintelAbove;
                chbFrameCenter.Checked = d.mFrameCenter;
                dbFrameDisplace.dValue = d.mFrameDisplacement;
            }
            catch (System.Exception exc) { Globals.AddError(exc); }
        }

        protected override bool EndOK()
        {
            try
            {
                // Picking the first entry, or editing any field after loading, marks the door as
                // not following a standard.
                if (cboStandards.SelectedIndex == 0 || isChanged)
                    mDoor.UseStandard = false;
                else mDoor.UseStandard = true;

                SetDoorData();

                // The else belongs to the inner if on mChangeDoorInWall, and the whole block runs
                // only when not editing. When a door in the wall was changed, the previous last
                // door is restored. Otherwise a clone of the result, named after the selected
                // standard, becomes the last door. Both updates happen only when no mDoorToChange
                // exists.
                if (!mIsEdit)
                    if (mChangeDoorInWall)
                    {
                        if (mDoorToChange == null)
                            mStandardDoor.LastDoor = mLastDoor.Clone();
                    }
                    else
                    {
                        if (mDoor != null)
                        {
                            Door d = mDoor.Clone();
                            if (cboStandards.SelectedIndex != 0)
                                d.Name = cboStandards.Text;
                            if (mDoorToChange == null)
                                mStandardDoor.LastDoor = d;
                        }
                    }
                mStandardDoor.save();
                // The caller receives a clone, so later changes to mDoor do not reach it. On an
                // exception the error is logged and false is returned.
                Aperture = mDoor.Clone();
                DialogResult = DialogResult.OK;
                return true;
            }
            catch (Exception exc)
            {
                AddError(exc);
                return false;
            }

        }

        protected override bool EndCancel()
        {
            try
            {
                // Cancel still copies the controls into mDoor and saves the standard-door store.
                // mDoor is then cleared, so Aperture yields null.
                SetDoorData();

                if (mChangeDoorInWall)
                {
                }
                else
                {
                    if (mDoor != null)
                    {
                        Door d = mDoor.Clone();
                        d.Name = cboStandards.Text;
                    }
                }

                mStandardDoor.save();

                mDoor = null;
                DialogResult = DialogResult.Cancel;
                return true;
            }
            catch (Exception exc)
            {
                AddError(exc);
                return false;
            }
        }
        /// <summary>
        /// mFillStandard marks the refill. Entry 0 is a clone of the store's last door named with
        /// the "last" resource text, or a clone of mDoorToChange named "akt". In edit mode a clone
        /// of mDoor, with its own name, is used instead. An empty name falls back to the "Door"
        /// resource. The store's standard doors follow in list order.
        /// </summary>
        private void FillCBOStandards()
        {
            try
            {
                mFillStandard = true;
                cboStandards.Items.Clear();

                Door door;
                if (mDoorToChange == null)
                {
                    door = mStandardDoor.LastDoor.Clone();
                    door.Name = mPlugInHRB.GetStringFromResMan("last");
                }
                else
                {
                    door = mDoorToChange.Clone();
                    door.Name = mPlugInHRB.GetStringFromResMan("akt");
                }
                if (mIsEdit)
                    door = mDoor.Clone();
                if (door.Name == "") door.Name = mPlugInHRB.GetStringFromResMan("Door");
                cboStandards.Items.Add(door);

                for (int i = 0; i < mStandardDoor.ListDoors.Count; i++)
                {
                    cboStandards.Items.Add(mStandardDoor.ListDoors[i]);
                }
                cboStandards.DisplayMember = "Name";
                cboStandards.ValueMember = "Name";
                cboStandards.SelectedIndex = 0;
                mFillStandard = false;

                // In edit mode mDoor becomes a clone of entry 0, and FieldsDataSet runs with
                // mIsOnLoad set.
                if (mIsEdit)
                {
                    Door d = cboStandards.SelectedItem as Door;
                    mDoor = d.Clone();
                    mIsOnLoad = true;
                    FieldsDataSet();
                }

                // An empty name box is filled from the last door's type name, or failing that from
                // the combo text. mIsOnLoad is cleared on exit even when the caller had set it.
                if (tbName.Text == "") tbName.Text = mLastDoor.TypName;
                if (tbName.Text == "") tbName.Text = cboStandards.Text;

                mIsOnLoad = false;
            }
            catch (System.Exception exc) { Globals.AddError(exc); }
        }
    }
}

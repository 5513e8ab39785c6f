/*
 * Moves the settings of the wall or ceiling view between this dialog's controls and the shared
 * properties object mViewProps, and manages measure chains that are shown in a tree and stored in
 * two XML files per view type. LoadStandard fills the controls from mViewProps and then rebuilds
 * the chain tree. SaveStandard and EndOK copy the controls back; SetLayerFilter turns the ten
 * layer toggle buttons into mViewProps.mEntrys before SaveMeToFile writes the properties. Chains
 * flow from the files into mDatas and mNames, then into tree nodes copied from the template
 * mNodeCom, and back through InitMeasureLists and SaveMeasureData. mNodeCom must be built by
 * InitializeMeasureComponentInformations before chains can be shown or added. The loading and
 * saving methods catch exceptions and pass them to Globals.AddError.
 */
using BeaverDll.Common;
using BeaverDll.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Beaver.Intern;
using Beaver.Intern.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using WW.Math;

namespace Beaver.WallSectionDrawing2D
{
    public partial class WallMeasureSettings : Beaver.Forms.BeaverBaseForm
    {
        /// <summary>
        /// Each radio handler sets both flags when its button is checked and clears only its own
        /// flag when unchecked. So on a switch, whichever of the pair fires first, the flags end up
        /// matching the checked button: switching to the active layer gives layer true and wall
        /// false in either order.
        /// </summary>
        private void radioButtonLeftWallSide_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonLeftWallSide.Checked)
            {
                this.setBaseOnWall = true;
                this.setBaseOnLayer = false;
            }
            else
            {
                this.setBaseOnWall = false;
            }
        }
        /// <summary>
        /// Mirror of the handler above. LoadStandard sets these radio buttons, so this handler can
        /// also run there and rewrite the flags it has just copied from mViewProps.
        /// </summary>
        private void radioButtonActivLayer_CheckedChanged(object sender, EventArgs e)
        {

            if (this.radioButtonActivLayer.Checked)
            {
                this.setBaseOnLayer = true;
                this.setBaseOnWall = false;
            }
            else
            {
                this.setBaseOnLayer = false;
            }

        }
        /// <summary>
        /// This only enables or disables the value box; dbValMeasure.dValue is copied into
        /// mViewProps whether or not the box is ticked.
        /// </summary>
        private void chbSetMeasure_CheckedChanged(object sender, EventArgs e)
        {
            dbValMeasure.Enabled = chbSetMeasure.Checked;
        }
        /// <summary>
        /// Any layer button click rebuilds the whole mEntrys list from all ten buttons, rather than
        /// adding or removing only the clicked layer.
        /// </summary>
        private void ButtonLayer_Click(object sender, EventArgs e)
        {
            SetLayerFilter();
        }
        /// <summary>
        /// The value is written into mViewProps at once, not only when the settings are saved.
        /// </summary>
        private void upDownActLayer_ValueChanged(object sender, EventArgs e)
        {
            this.mViewProps.mCurrentLayerNum = Convert.ToInt32(this.upDownActLayer.Value);
        }
        /// <summary>
        /// Same immediate write as above, for the additional layer number.
        /// </summary>
        private void upDownAddActLayer_ValueChanged(object sender, EventArgs e)
        {
            this.mViewProps.mCurrentAddLayerNum = Convert.ToInt32(this.upDownAddActLayer.Value);
        }
        /// <summary>
        /// Copies every option control into mViewProps and writes it with SaveMeToFile, but only
        /// when mViewProps exists and the host flag tested first is set. SaveMeasureData runs in
        /// every case, so the chain files are written even when the property copy is skipped.
        /// </summary>
        protected override void SaveStandard()
        {
            try
            {
                if (this.mViewProps != null && this.mIsCalledFromNemetschek)
                {
                    this.mViewProps.showDim = this.cbDimension.Checked;
                    this.mViewProps.showHeadline = this.cb2DViewHeadline.Checked;
                    this.mViewProps.showLayerArea = this.cbShowLayerArea.Checked;
                    this.mViewProps.showLength = this.cbLength.Checked;
                    this.mViewProps.showPos = this.cbPosNumb.Checked;
                    this.mViewProps.showProfil = this.cbProfil.Checked;
                    this.mViewProps.showLogLength = this.cbLogLength.Checked;
                    this.mViewProps.showDaemAreaVol = this.cbDaemmAreaVol.Checked;
                    this.mViewProps.showMeasureChainWindow = this.cbOpening.Checked;
                    // The socket colour is stored as its ARGB integer; LoadStandard turns a stored
                    // 0 back into black.
                    this.mViewProps.showMeasureChainSocket = this.cbSocket.Checked; mViewProps.socketColor = cpSocket.SelectedColor.ToArgb();
                    this.mViewProps.showTopView = this.chbTopView.Checked;
                    this.mViewProps.showSideView = this.chbSideView.Checked;
                    this.mViewProps.showGroundView = this.chbGroundView.Checked;
                    this.mViewProps.mCurrentLayerNum = this.upDownActLayer.Value;
                    this.mViewProps.mCurrentAddLayerNum = this.upDownAddActLayer.Value;
                    this.mViewProps.mSetMeasure = this.chbSetMeasure.Checked;
                    this.mViewProps.mValMeasure = this.dbValMeasure.dValue;
                    this.mViewProps.mShowCrosses = this.cbCrosses.Checked;
                    this.mViewProps.mShowConnectedWalls = this.chbShowConnectedWalls.Checked;
                    this.mViewProps.mShowFFB = this.chbFFB.Checked;
                    this.mViewProps.mShowLayerInfo = this.cbLayerInfo.Checked;
                    this.mViewProps.mShowFiberDirection = this.cbFiberDirection.Checked;
                    this.mViewProps.mShowMeasureInViews = this.cbMeasureInViews.Checked;
                    this.mViewProps.mShowCNCNumbers = this.cbCNC.Checked;
                    this.mViewProps.mShowDiagonalWallDim = this.cbDiagonalWallDim.Checked;
                    this.mViewProps.mShowTilt = this.cbShowTilt.Checked;
                    this.mViewProps.mRotateMeasure = this.cbRotateMeasure.Checked;
                    this.mViewProps.mLayerCol = LayerCol;
                    this.mViewProps.mUseLayerColor = this.cbUseColor.Checked;
                    this.mViewProps.mShowAllLayerSA = this.cbShowAllSA.Checked;
                    this.mViewProps.mShowAllLayerDA = this.cbShowAllDA.Checked;
                    this.mViewProps.mShowAllLayerDim = this.cbLayerDim.Checked;
                    this.mViewProps.mShowTextWinDoor = this.cbTextWinDoor.Checked;
                    this.mViewProps.mRotateView = this.cbRotate.Checked;
                    this.mViewProps.mMoreSheets = this.chBMoreSheets.Checked;
                    // SetLayerFilter runs before SaveMeToFile so that the saved mEntrys matches
                    // the toggle buttons as they are now.
                    SetLayerFilter();
                    this.mViewProps.setBaseOnLayer = this.setBaseOnLayer;
                    this.mViewProps.setBaseOnWall = this.setBaseOnWall;
                    this.mViewProps.SaveMeToFile();
                }
                SaveMeasureData();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Refills the controls from the current mViewProps and rebuilds the chain tree from mDatas
        /// and mNames.
        /// </summary>
        protected override void FromStandard()
        {
            LoadStandard();
        }
        /// <summary>
        /// Copies the options into mViewProps whenever it exists, without the host flag test of
        /// SaveStandard. It also takes the cut-view switches, distances and depths. It returns true
        /// in every case, also after a logged exception.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                if (this.mViewProps != null)
                {
                    this.mViewProps.showDim = this.cbDimension.Checked;
                    this.mViewProps.showHeadline = this.cb2DViewHeadline.Checked;
                    this.mViewProps.showLayerArea = this.cbShowLayerArea.Checked;
                    this.mViewProps.showLength = this.cbLength.Checked;
                    this.mViewProps.showPos = this.cbPosNumb.Checked;
                    this.mViewProps.showProfil = this.cbProfil.Checked;
                    this.mViewProps.showLogLength = this.cbLogLength.Checked;
                    this.mViewProps.showDaemAreaVol = this.cbDaemmAreaVol.Checked;
                    this.mViewProps.showMeasureChainWindow = this.cbOpening.Checked;
                    this.mViewProps.showMeasureChainSocket = this.cbSocket.Checked; mViewProps.socketColor = cpSocket.SelectedColor.ToArgb();
                    this.mViewProps.showTopView = this.chbTopView.Checked;
                    this.mViewProps.showSideView = this.chbSideView.Checked;
                    this.mViewProps.showGroundView = this.chbGroundView.Checked;
                    this.mViewProps.mSetMeasure = this.chbSetMeasure.Checked;
                    this.mViewProps.mValMeasure = this.dbValMeasure.dValue;
                    this.mViewProps.mShowCrosses = this.cbCrosses.Checked;
                    this.mViewProps.mShowConnectedWalls = this.chbShowConnectedWalls.Checked;
                    this.mViewProps.mShowFFB = this.chbFFB.Checked;
                    this.mViewProps.mShowLayerInfo = this.cbLayerInfo.Checked;
                    this.mViewProps.mShowFiberDirection = this.cbFiberDirection.Checked;
                    this.mViewProps.mShowMeasureInViews = this.cbMeasureInViews.Checked;
                    this.mViewProps.mShowCNCNumbers = this.cbCNC.Checked;
                    this.mViewProps.mShowDiagonalWallDim = this.cbDiagonalWallDim.Checked;
                    this.mViewProps.mShowTilt = this.cbShowTilt.Checked;
                    this.mViewProps.mRotateMeasure = this.cbRotateMeasure.Checked;
                    this.mViewProps.showTopCutView = this.chbShowTopCutView.Checked;
                    this.mViewProps.showSideCutView = this.chbShowSideCutView.Checked;
                    this.mViewProps.showFrontCutView = this.chbShowFrontCutView.Checked;
                    this.mViewProps.distTopCut = this.dbDistTopCut.dValue;
                    this.mViewProps.distSideCut = this.dbDistSideCut.dValue;
                    this.mViewProps.depthTopCut = this.dbDepthTopCut.dValue;
                    this.mViewProps.depthSideCut = this.dbDepthSideCut.dValue;
                    this.mViewProps.depthFrontCut = this.dbDepthFrontCut.dValue;
                    this.mViewProps.setBaseOnLayer = this.setBaseOnLayer;
                    this.mViewProps.setBaseOnWall = this.setBaseOnWall;
                    this.mViewProps.mLayerCol = LayerCol;
                    this.mViewProps.mUseLayerColor = this.cbUseColor.Checked;
                    this.mViewProps.mShowAllLayerSA = this.cbShowAllSA.Checked;
                    this.mViewProps.mShowAllLayerDA = this.cbShowAllDA.Checked;
                    this.mViewProps.mShowAllLayerDim = this.cbLayerDim.Checked;
                    this.mViewProps.mShowTextWinDoor = this.cbTextWinDoor.Checked;
                    this.mViewProps.mMoreSheets = this.chBMoreSheets.Checked;
                    this.mViewProps.mRotateView = this.cbRotate.Checked;
                    // With mbStandards set, the layer numbers, the layer filter, the properties
                    // and both chain files are written. Otherwise the chains are only rebuilt in
                    // memory from the tree and no file is written.
                    if (this.mbStandards)
                    {
                        this.mViewProps.mCurrentLayerNum = this.upDownActLayer.Value;
                        this.mViewProps.mCurrentAddLayerNum = this.upDownAddActLayer.Value;
                        SetLayerFilter();
                        this.mViewProps.SaveMeToFile();
                        SaveMeasureData();
                    }
                    else
                    {
                        // The fields are passed by ref so that InitMeasureLists can create them
                        // while they are still null.
                        InitMeasureLists(ref mDatas, ref mNames);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }
        /// <summary>
        /// Fills every control from mViewProps, then disables and clears the options that do not
        /// apply to the view type, and finally rebuilds the chain tree. The tree is rebuilt even
        /// when mViewProps is null.
        /// </summary>
        private void LoadStandard()
        {
            try
            {
                if (this.mViewProps != null)
                {
                    // The flags are copied first because the radio buttons below are set from
                    // them.
                    this.setBaseOnLayer = this.mViewProps.setBaseOnLayer;
                    this.setBaseOnWall = this.mViewProps.setBaseOnWall;
                    // Only one radio button is set here; if both flags are false, neither is
                    // checked. Checking one fires its CheckedChanged handler, which writes the
                    // same flag values again.
                    if (this.setBaseOnWall)
                    {
                        this.radioButtonLeftWallSide.Checked = this.setBaseOnWall;
                    }
                    else
                    {
                        this.radioButtonActivLayer.Checked = this.setBaseOnLayer;
                    }
                    this.cbRotateMeasure.Checked = this.mViewProps.mRotateMeasure;
                    this.cbOpening.Checked = this.mViewProps.showMeasureChainWindow;
                    this.cbSocket.Checked = this.mViewProps.showMeasureChainSocket;
                    // A stored 0 is shown as opaque black, because Color.FromArgb(0) would be
                    // fully transparent.
                    if (mViewProps.socketColor == 0)
                        cpSocket.SelectedColor = Color.Black;
                    else
                        cpSocket.SelectedColor = Color.FromArgb(mViewProps.socketColor);
                    this.cbDiagonalWallDim.Checked = this.mViewProps.mShowDiagonalWallDim;
                    this.chbFFB.Checked = this.mViewProps.mShowFFB;
                    this.cbLayerDim.Checked = this.mViewProps.mShowAllLayerDim;
                    this.cbMeasureInViews.Checked = this.mViewProps.mShowMeasureInViews;
                    this.cbPosNumb.Checked = this.mViewProps.showPos;
                    this.cbLogLength.Checked = this.mViewProps.showLogLength;
                    this.cbProfil.Checked = this.mViewProps.showProfil;
                    this.cb2DViewHeadline.Checked = this.mViewProps.showHeadline;
                    this.cbLength.Checked = this.mViewProps.showLength;
                    this.cbDimension.Checked = this.mViewProps.showDim;
                    this.cbShowLayerArea.Checked = this.mViewProps.showLayerArea;
                    this.cbLayerInfo.Checked = this.mViewProps.mShowLayerInfo;
                    this.cbFiberDirection.Checked = this.mViewProps.mShowFiberDirection;
                    this.cbCNC.Checked = this.mViewProps.mShowCNCNumbers;
                    this.cbShowTilt.Checked = this.mViewProps.mShowTilt;
                    this.cbDaemmAreaVol.Checked = this.mViewProps.showDaemAreaVol;
                    this.chbTopView.Checked = this.mViewProps.showTopView;
                    this.chbSideView.Checked = this.mViewProps.showSideView;
                    this.chbGroundView.Checked = this.mViewProps.showGroundView;
                    this.cbCrosses.Checked = this.mViewProps.mShowCrosses;
                    this.chbShowConnectedWalls.Checked = this.mViewProps.mShowConnectedWalls;
                    this.chbSetMeasure.Checked = this.mViewProps.mSetMeasure;
                    this.dbValMeasure.dValue = this.mViewProps.mValMeasure;
                    LayerCol = this.mViewProps.mLayerCol;
                    // Without saved colours, ten equal default ARGB values are used, one per
                    // colour button, because the lines below read indexes 0 to 9.
                    if (LayerCol == null)
                    {
                        LayerCol = new List<int>
                        { -4144960 , -4144960 , -4144960 , -4144960 , -4144960 , -4144960 , -4144960 , -4144960 , -4144960 , -4144960 };
                    }
                    // A saved list with fewer than ten entries throws here. The catch below logs
                    // it, and the controls after this point and the chain tree are left as they
                    // were.
                    btnLayerCol1.BackColor = Color.FromArgb(LayerCol[0]);
                    btnLayerCol2.BackColor = Color.FromArgb(LayerCol[1]);
                    btnLayerCol3.BackColor = Color.FromArgb(LayerCol[2]);
                    btnLayerCol4.BackColor = Color.FromArgb(LayerCol[3]);
                    btnLayerCol5.BackColor = Color.FromArgb(LayerCol[4]);
                    btnLayerCol6.BackColor = Color.FromArgb(LayerCol[5]);
                    btnLayerCol7.BackColor = Color.FromArgb(LayerCol[6]);
                    btnLayerCol8.BackColor = Color.FromArgb(LayerCol[7]);
                    btnLayerCol9.BackColor = Color.FromArgb(LayerCol[8]);
                    btnLayerCol10.BackColor = Color.FromArgb(LayerCol[9]);
                    this.cbUseColor.Checked = this.mViewProps.mUseLayerColor;
                    cbShowAllSA.Checked = this.mViewProps.mShowAllLayerSA;
                    cbShowAllDA.Checked = this.mViewProps.mShowAllLayerDA;
                    cbTextWinDoor.Checked = this.mViewProps.mShowTextWinDoor;
                    chBMoreSheets.Checked = this.mViewProps.mMoreSheets;
                    cbRotate.Checked = this.mViewProps.mRotateView;
                    this.upDownActLayer.Value = this.mViewProps.mCurrentLayerNum;
                    this.upDownAddActLayer.Value = this.mViewProps.mCurrentAddLayerNum;
                    //Schnittansichten
                    this.chbShowTopCutView.Checked = this.mViewProps.showTopCutView;
                    this.dbDistTopCut.dValue = this.mViewProps.distTopCut;
                    this.dbDepthTopCut.dValue = this.mViewProps.depthTopCut;
                    this.chbShowSideCutView.Checked = this.mViewProps.showSideCutView;
                    this.dbDistSideCut.dValue = this.mViewProps.distSideCut;
                    this.dbDepthSideCut.dValue = this.mViewProps.depthSideCut;
                    this.chbShowFrontCutView.Checked = this.mViewProps.showFrontCutView;
                    this.dbDepthFrontCut.dValue = this.mViewProps.depthFrontCut;
                    // For any node name other than the wall one, options that belong only to the
                    // wall view are disabled and unticked. This runs after loading, so these
                    // cleared values are what SaveStandard or EndOK later copy back into
                    // mViewProps.
                    if (mViewProps.mNodeName != "ViewPropertieWall")
                    {
                        chbFFB.Enabled = false;
                        chbFFB.Checked = false;
                        chbShowConnectedWalls.Enabled = false;
                        chbShowConnectedWalls.Checked = false;
                        chbGroundView.Enabled = false;
                        chbGroundView.Checked = false;
                        cbCrosses.Enabled = false;
                        cbCrosses.Checked = false;
                        chbSideView.Enabled = false;
                        chbSideView.Checked = false;
                        cbShowAllSA.Enabled = false;
                        cbShowAllSA.Checked = false;
                        gpLog.Enabled = false;
                        tabCutView.Visible = false;
                        cb2DViewHeadline.Enabled = false;
                        // In a chained assignment false goes to Checked first, and the same false
                        // then goes to Enabled.
                        cbDiagonalWallDim.Enabled = cbDiagonalWallDim.Checked = false;
                        upDownAddActLayer.Enabled = false;
                        upDownAddActLayer.Value = 0;
                        cbShowTilt.Enabled = cbShowTilt.Checked = false;
                        checkBoxSummer.Enabled = checkBoxSummer.Checked = false;
                        checkBoxDottedOnSummer.Enabled = checkBoxDottedOnSummer.Checked = false;
                        cbTextWinDoor.Enabled = cbTextWinDoor.Checked = false;
                        cbSocket.Enabled = cbSocket.Checked = false; cpSocket.Enabled = false;
                    }
                    else
                    {
                        // In the wall view the rotate option is hidden and forced off, which
                        // overrides the mRotateView value loaded above.
                        cbRotate.Checked = cbRotate.Visible = false;
                    }
                }
                // This runs after the controls are set, so the tree reflects mDatas and mNames
                // whether or not mViewProps exists.
                BuildTreeViewMeasureChains();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Returns mViewProps.Clone(); reading this property throws NullReferenceException while
        /// mViewProps is null.
        /// </summary>
        public ViewPropertieWall GetViewProperties { 
            get{
                return this.mViewProps.Clone();
            }
        }
        /// <summary>
        /// Rebuilds mViewProps.mEntrys as a new list of the numbers of the checked layer buttons,
        /// in ascending order. Checked buttons are painted Gray and the others LightGray. With
        /// buttons 2 and 5 checked the list is [2, 5]; with none checked it is empty. A null
        /// mViewProps throws and is logged, leaving the list and the button colours as they were.
        /// </summary>
        private void SetLayerFilter()
        {
            try
            {
                mViewProps.mEntrys = new List<int>();
                if (this.mButtonLayer1.Checked)
                {
                    mViewProps.mEntrys.Add(1);
                    this.mButtonLayer1.BackColor = Color.Gray;
                }
                else this.mButtonLayer1.BackColor = Color.LightGray;
                if (this.mButtonLayer2.Checked)
                {
                    mViewProps.mEntrys.Add(2);
                    this.mButtonLayer2.BackColor = Color.Gray;
                }
                else this.mButtonLayer2.BackColor = Color.LightGray;
                if (this.mButtonLayer3.Checked)
                {
                    mViewProps.mEntrys.Add(3);
                    this.mButtonLayer3.BackColor = Color.Gray;
                }
                else this.mButtonLayer3.BackColor = Color.LightGray;
                if (this.mButtonLayer4.Checked)
                {
                    mViewProps.mEntrys.Add(4);
                    this.mButtonLayer4.BackColor = Color.Gray;
                }
                else this.mButtonLayer4.BackColor = Color.LightGray;
                if (this.mButtonLayer5.Checked)
                {
                    mViewProps.mEntrys.Add(5);
                    this.mButtonLayer5.BackColor = Color.Gray;
                }
                else this.mButtonLayer5.BackColor = Color.LightGray;
                if (this.mButtonLayer6.Checked)
                {
                    mViewProps.mEntrys.Add(6);
                    this.mButtonLayer6.BackColor = Color.Gray;
                }
                else this.mButtonLayer6.BackColor = Color.LightGray;
                if (this.mButtonLayer7.Checked)
                {
                    mViewProps.mEntrys.Add(7);
                    this.mButtonLayer7.BackColor = Color.Gray;
                }
                else this.mButtonLayer7.BackColor = Color.LightGray;
                if (this.mButtonLayer8.Checked)
                {
                    mViewProps.mEntrys.Add(8);
                    this.mButtonLayer8.BackColor = Color.Gray;
                }
                else this.mButtonLayer8.BackColor = Color.LightGray;
                if (this.mButtonLayer9.Checked)
                {
                    mViewProps.mEntrys.Add(9);
                    this.mButtonLayer9.BackColor = Color.Gray;
                }
                else this.mButtonLayer9.BackColor = Color.LightGray;
                if (this.mButtonLayer10.Checked)
                {
                    mViewProps.mEntrys.Add(10);
                    this.mButtonLayer10.BackColor = Color.Gray;
                }
                else this.mButtonLayer10.BackColor = Color.LightGray;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// When IsSoundAvailable(7001) returns false, this disables and clears a fixed set of
        /// options. It then restores the layer buttons from mViewProps.mEntrys and sets the two
        /// layer numbers. mMdiParent and mViewProps must be set; otherwise the exception is logged
        /// and the rest is skipped.
        /// </summary>
        private void SetControlsVisebleAndCheck()
        {
            try
            {
                // Both standard buttons are hidden first, before any later step can throw.
                buttonFromStandardVisible = false;
                buttonStandardVisible = false;
                // The wall layer panel is shown only while standards are being edited.
                this.groupPanelWallLayer.Visible = this.mbStandards;
                if (!mMdiParent.mSounder.IsSoundAvailable(7001))
                {
                    this.chbTopView.Enabled = this.chbTopView.Checked = false;
                    this.chbSideView.Enabled = this.chbSideView.Checked = false;
                    this.chbGroundView.Enabled = this.chbGroundView.Checked = false;
                    this.cbCrosses.Enabled = this.cbCrosses.Checked = false;
                    this.groupPanelColor.Enabled = this.cbUseColor.Checked = false;
                    this.cbShowAllDA.Enabled = this.cbShowAllDA.Checked = false;
                    this.cbShowAllSA.Enabled = this.cbShowAllSA.Checked = false;
                    this.cbLayerDim.Enabled = this.cbLayerDim.Checked = false;
                    this.chbFFB.Enabled = this.chbFFB.Checked = false;
                    // The chain is assigned from right to left: the three cut-view ticks get
                    // false, then tabCutView.Visible gets the same false.
                    this.tabCutView.Visible = this.chbShowFrontCutView.Checked = this.chbShowSideCutView.Checked = this.chbShowTopCutView.Checked = false;
                    this.cbRotateMeasure.Enabled = this.cbRotateMeasure.Checked = false;
                    this.cbMeasureInViews.Enabled = this.cbMeasureInViews.Checked = false;
                    upDownAddActLayer.Value = 0;
                    this.lbAddLayer.Enabled = this.lbAddActLayer.Enabled = this.upDownAddActLayer.Enabled = false;
                    this.cbShowTilt.Enabled = this.cbShowTilt.Checked = false;
                    this.cbDiagonalWallDim.Enabled = this.cbDiagonalWallDim.Checked = false;
                    btnInsertNullRefMC.Enabled = false;
                    btnInsertMC.Enabled = false;
                    cbOpening.Enabled = cbOpening.Checked = false;
                    cbSocket.Enabled = cbSocket.Checked = false;
                    cpSocket.Enabled = false;
                    chbShowConnectedWalls.Enabled = false;
                    chbShowConnectedWalls.Checked = false;
                    cbLength.Enabled = false;
                    cbLength.Checked = false;
                    cb2DViewHeadline.Enabled = false;
                    cb2DViewHeadline.Checked = false;
                    cbDimension.Enabled = false;
                    cbDimension.Checked = false;
                    cbShowLayerArea.Enabled = false;
                    cbShowLayerArea.Checked = false;
                    cbLayerInfo.Enabled = false;
                    cbLayerInfo.Checked = false;
                    cbFiberDirection.Enabled = false;
                    cbFiberDirection.Checked = false;
                    cbPosNumb.Enabled = false;
                    cbPosNumb.Checked = false;
                    cbLogLength.Enabled = false;
                    cbLogLength.Checked = false;
                    cbProfil.Enabled = false;
                    cbProfil.Checked = false;
                    groupBoxSetZerro.Enabled = false;
                    cbDaemmAreaVol.Enabled = false;
                    cbDaemmAreaVol.Checked = false;
                    chBMoreSheets.Enabled = chBMoreSheets.Checked = false;
                    cbRotate.Enabled = false;
                    cbRotate.Checked = false;
                    cbTextWinDoor.Enabled = false;
                    cbTextWinDoor.Checked = false;
                }
                // Ticks the button of each stored layer number. Numbers outside 1 to 10 match no
                // case and are skipped; a repeated number just ticks the same button again.
                if (mViewProps.mEntrys != null)
                {
                    foreach (int mEntry in this.mViewProps.mEntrys)
                    {
                        switch (mEntry)
                        {
                            case 1:
                                // The click handler is detached while Checked is set and attached
                                // again afterwards. This stops ButtonLayer_Click, which replaces
                                // mEntrys, from running for this change while the loop is still
                                // reading the list.
                                this.mButtonLayer1.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer1.Checked = true;
                                this.mButtonLayer1.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 2:
                                this.mButtonLayer2.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer2.Checked = true;
                                this.mButtonLayer2.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 3:
                                this.mButtonLayer3.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer3.Checked = true;
                                this.mButtonLayer3.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 4:
                                this.mButtonLayer4.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer4.Checked = true;
                                this.mButtonLayer4.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 5:
                                this.mButtonLayer5.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer5.Checked = true;
                                this.mButtonLayer5.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 6:
                                this.mButtonLayer6.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer6.Checked = true;
                                this.mButtonLayer6.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 7:
                                this.mButtonLayer7.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer7.Checked = true;
                                this.mButtonLayer7.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 8:
                                this.mButtonLayer8.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer8.Checked = true;
                                this.mButtonLayer8.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 9:
                                this.mButtonLayer9.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer9.Checked = true;
                                this.mButtonLayer9.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                            case 10:
                                this.mButtonLayer10.Click -= new EventHandler(this.ButtonLayer_Click);
                                this.mButtonLayer10.Checked = true;
                                this.mButtonLayer10.Click += new EventHandler(this.ButtonLayer_Click);
                                break;
                        }
                    }
                    // One rebuild after all buttons are set normalises mEntrys: [3, 3, 12] becomes
                    // [3], and [5, 2] becomes [2, 5]. It also gives each button its Gray or
                    // LightGray colour.
                    SetLayerFilter();
                }
                // A current layer of 0 becomes 1 and button 1 is ticked. mEntrys is not rebuilt
                // here, so it contains 1 only after the next SetLayerFilter call, such as on save.
                if (this.mViewProps.mCurrentLayerNum == 0)
                {
                    this.mViewProps.mCurrentLayerNum = 1;
                    this.mButtonLayer1.Click -= new EventHandler(this.ButtonLayer_Click);
                    this.mButtonLayer1.Checked = true;
                    this.mButtonLayer1.Click += new EventHandler(this.ButtonLayer_Click);
                }
                this.upDownActLayer.Value = this.mViewProps.mCurrentLayerNum;
                this.upDownAddActLayer.Value = this.mViewProps.mCurrentAddLayerNum;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Settings file of the measure chains: 3 for walls, 4 for ceilings, as the wall view
        /// reads them.
        /// </summary>
        private int MeasureChainFileType()
        {
            // Any node name other than the ceiling one, including an unknown one, selects file
            // type 3.
            return this.mViewProps.mNodeName == "ViewPropertieCeiling" ? 4 : 3;
        }

        /// <summary>
        /// Reads the saved measure chains of the view type and builds the node every chain is
        /// copied from. Missing or unreadable files leave mDatas and mNames null.
        /// </summary>
        private void InitializeMeasureComponents()
        {
            // The paths are set before the try, so SaveMeasureData has its targets even if reading
            // fails below.
            mFilePathMeasureData = MeasureChainData.GetXmlFilePath(MeasureChainFileType());
            mFilePathMeasureName = MeasureChainName.GetXmlFilePath(MeasureChainFileType());
            try
            {
                // Both files must exist. If only one does, neither is read, and mDatas and mNames
                // keep their previous values.
                if (System.IO.File.Exists(mFilePathMeasureData) && System.IO.File.Exists(mFilePathMeasureName))
                {
                    // Data is read before names. If the names file fails to deserialize, mDatas is
                    // already replaced while mNames keeps its previous value, and the exception is
                    // logged.
                    using (System.IO.FileStream fs = new System.IO.FileStream(mFilePathMeasureData, System.IO.FileMode.Open))
                        mDatas = (MeasureChainData)new System.Xml.Serialization.XmlSerializer(typeof(MeasureChainData)).Deserialize(fs);
                    using (System.IO.FileStream fs = new System.IO.FileStream(mFilePathMeasureName, System.IO.FileMode.Open))
                        mNames = (MeasureChainName)new System.Xml.Serialization.XmlSerializer(typeof(MeasureChainName)).Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // This call sits outside the try, so a failed read still goes on to build the template
            // node and show the distance.
            InitializeMeasureComponentInformations();
        }

        /// <summary>
        /// Builds the node every chain is copied from (rows windows/doors and wall edges, each
        /// with its text cell only) and shows the chain distance of mDatas.
        /// </summary>
        private void InitializeMeasureComponentInformations()
        {
            // Fills the two paths when this runs without InitializeMeasureComponents having set
            // them. Only an empty string triggers this; a null path is left as it is.
            if (mFilePathMeasureData == "")
            {
                mFilePathMeasureData = MeasureChainData.GetXmlFilePath(MeasureChainFileType());
                mFilePathMeasureName = MeasureChainName.GetXmlFilePath(MeasureChainFileType());
            }
            // Every chain added later is a DeepCopy of this node. Changing its rows or cells
            // therefore changes every new chain and shifts the slot indexes that
            // BuildTreeViewMeasureChains and InitMeasureLists compute from row and cell positions.
            mNodeCom = new DevComponents.AdvTree.Node();
            mNodeCom.CheckBoxStyle = eCheckBoxStyle.CheckBox;
            mNodeCom.CheckBoxVisible = true;
            mNodeCom.Nodes.Add(new DevComponents.AdvTree.Node());
            mNodeCom.Nodes.Add(new DevComponents.AdvTree.Node());
            mNodeCom.Nodes[0].Text = mMdiParent.StrMan.FindStringByKey("Windows/Doors");
            mNodeCom.Nodes[1].Text = mMdiParent.StrMan.FindStringByKey("WallEdges");
            foreach (DevComponents.AdvTree.Node row in mNodeCom.Nodes)
            {
                foreach (DevComponents.AdvTree.Cell cell in row.Cells)
                {
                    cell.CheckBoxStyle = eCheckBoxStyle.CheckBox;
                    cell.CheckBoxVisible = true;
                }
            }
            // New chains start with the windows/doors row ticked and the wall edges row unticked.
            mNodeCom.Nodes[0].Checked = true;
            // Without loaded data, dbDist keeps the value it already shows.
            if (mDatas != null)
                dbDist.dValue = mDatas.mDistance;
        }

        /// <summary>
        /// Shows the chains of mDatas and mNames in the tree: slot 0 of a row marks the
        /// null-reference chain, slot 1 the chain tick, and from slot 2 on four slots per element
        /// row.
        /// </summary>
        private void BuildTreeViewMeasureChains()
        {
            try
            {
                // The tree is cleared first so that this can run again without duplicating chains.
                // With no data or no template, the tree stays empty.
                tvMeasureChains.Nodes.Clear();
                if (mDatas == null || mDatas.mMeasureDataList == null || mNodeCom == null)
                    return;
                for (int i = 0; i != mDatas.mMeasureDataList.Count; i++)
                {
                    // Slot 0 picks the null-reference variant, which also sets the default text. A
                    // stored name replaces that text only when mNames has an entry at the same
                    // index, so a shorter names list leaves the default text on the remaining
                    // chains.
                    DevComponents.AdvTree.Node node = AddMeasureChainNode(mDatas[i, 0]);
                    if (mNames != null && mNames.mMeasureNameList != null && i < mNames.mMeasureNameList.Count)
                        node.Text = mNames.mMeasureNameList[i];
                    node.Checked = mDatas[i, 1];
                    foreach (DevComponents.AdvTree.Node child in node.Nodes)
                    {
                        for (int j = 0; j != child.Cells.Count; j++)
                            child.Cells[j].Checked = mDatas[i, child.Index * 4 + j + 2];
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fills datas and names from the tree, with the distance of the dialog for every chain.
        /// </summary>
        private void InitMeasureLists(ref MeasureChainData datas, ref MeasureChainName names)
        {
            // Replaces all three lists, so chains deleted from the tree disappear and the tree
            // order becomes the stored order. Every chain gets the same distance, the current
            // dbDist value.
            try
            {
                if (datas == null)
                    datas = new MeasureChainData();
                if (names == null)
                    names = new MeasureChainName();
                datas.mMeasureDataList = new List<int>();
                datas.mDistances = new List<double>();
                datas.mDistance = dbDist.dValue;
                names.mMeasureNameList = new List<string>();
                foreach (DevComponents.AdvTree.Node node in tvMeasureChains.Nodes)
                {
                    names.mMeasureNameList.Add(node.Text);
                    // The 0 entry is added before the indexer writes at node.Index. Nodes are
                    // visited in order, so node.Index is the position of the entry just added.
                    datas.mMeasureDataList.Add(0);
                    datas.mDistances.Add(datas.mDistance);
                    // The null-reference kind is recovered from the node Name that
                    // AddMeasureChainNode sets.
                    datas[node.Index, 0] = node.Name == "1";
                    datas[node.Index, 1] = node.Checked;
                    foreach (DevComponents.AdvTree.Node child in node.Nodes)
                    {
                        for (int j = 0; j != child.Cells.Count; j++)
                            datas[node.Index, child.Index * 4 + j + 2] = child.Cells[j].Checked;
                        // A row with only its text cell is measured along its axis.
                        if (child.Cells.Count == 1)
                            datas[node.Index, child.Index * 4 + 4] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Takes the chains from the tree and writes them to the settings files of the view type.
        /// </summary>
        private void SaveMeasureData()
        {
            // The lists are rebuilt from the tree before writing, outside the try, because
            // InitMeasureLists catches its own exceptions.
            InitMeasureLists(ref mDatas, ref mNames);
            try
            {
                // Both files are overwritten. Data is written before names inside one try, so a
                // failure on the data file also skips the names file. An empty or null path ends
                // in a logged exception.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(mFilePathMeasureData, false))
                    new System.Xml.Serialization.XmlSerializer(typeof(MeasureChainData)).Serialize(sw, mDatas);
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(mFilePathMeasureName, false))
                    new System.Xml.Serialization.XmlSerializer(typeof(MeasureChainName)).Serialize(sw, mNames);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds a chain copied from mNodeCom; the null-reference chain keeps Name "1".
        /// </summary>
        private DevComponents.AdvTree.Node AddMeasureChainNode(bool isNullRef)
        {
            // Requires mNodeCom: both insert buttons check it, and BuildTreeViewMeasureChains
            // returns early without it.
            DevComponents.AdvTree.Node node = mNodeCom.DeepCopy();
            if (isNullRef)
            {
                // Name "1" is what InitMeasureLists reads back into slot 0; ordinary chains keep
                // the template's Name.
                node.Name = "1";
                node.Text = mMdiParent.StrMan.FindStringByKey("MeasureChain0");
            }
            else
                node.Text = mMdiParent.StrMan.FindStringByKey("MeasureChain");
            tvMeasureChains.Nodes.Add(node);
            return node;
        }

        private void btnInsertMC_Click(object sender, EventArgs e)
        {
            if (mNodeCom != null)
                AddMeasureChainNode(false);
        }

        private void btnInsertNullRefMC_Click(object sender, EventArgs e)
        {
            if (mNodeCom != null)
                AddMeasureChainNode(true);
        }

        /// <summary>
        /// The element rows of a chain follow the chain's tick.
        /// </summary>
        private void advTree_Node_AfterCheck(object sender, DevComponents.AdvTree.AdvTreeCellEventArgs e)
        {
            // Only a tick on a chain itself (level 0) is passed down to its rows; ticks on element
            // rows are not passed up. If setting child.Checked raises this event for a row, the
            // level check ends it there.
            DevComponents.AdvTree.Node node = e.Cell == null ? null : e.Cell.Parent;
            if (node == null || node.Level != 0)
                return;
            foreach (DevComponents.AdvTree.Node child in node.Nodes)
                child.Checked = node.Checked;
        }

        /// <summary>
        /// A double click renames a chain; the element rows keep their names.
        /// </summary>
        private void tvMeasureChains_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            if (e.Node == null || e.Node.Level != 0)
                return;
            // Editing is switched on just before BeginEdit; only top-level chain nodes get this
            // far.
            tvMeasureChains.CellEdit = true;
            e.Node.BeginEdit();
        }

        /// <summary>
        /// Rename and delete apply to whole chains only.
        /// </summary>
        private void cmsTreeView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevComponents.AdvTree.Node node = tvMeasureChains.SelectedNode;
            if (node == null)
            {
                // With no selected node, the menu does not open at all.
                e.Cancel = true;
                return;
            }
            // Both items are enabled for a chain and disabled for an element row.
            tsmiRename.Enabled = tsmiDelete.Enabled = node.Level == 0;
        }

        private void tsmiRename_Click(object sender, EventArgs e)
        {
            if (tvMeasureChains.SelectedNode != null && tvMeasureChains.SelectedNode.Level == 0)
            {
                tvMeasureChains.CellEdit = true;
                tvMeasureChains.SelectedNode.BeginEdit();
            }
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            if (tvMeasureChains.SelectedNode != null && tvMeasureChains.SelectedNode.Level == 0)
                tvMeasureChains.Nodes.Remove(tvMeasureChains.SelectedNode);
        }

        /// <summary>
        /// The colour buttons carry their layer number (1 to 10) in Tag; the chosen colour goes to
        /// LayerCol and to the button.
        /// </summary>
        private void btnLayerCol_Click(object sender, EventArgs e)
        {
            Control btn = sender as Control;
            int layer;
            // Tag must hold a string: a button with Tag "3" edits LayerCol[2]. A missing,
            // non-numeric or out-of-range tag does nothing.
            if (btn == null || !int.TryParse(btn.Tag as string, out layer) || layer < 1 || layer > LayerCol.Count)
                return;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = Color.FromArgb(LayerCol[layer - 1]);
                // Cancelling leaves both the list and the button unchanged. The colour reaches
                // mViewProps.mLayerCol only when SaveStandard or EndOK copy LayerCol.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                LayerCol[layer - 1] = dlg.Color.ToArgb();
                btn.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// For the external CAD host: no licence query and no standard buttons; only the first
        /// cntLayers layers are offered.
        /// </summary>
        private void SetControlsVisebleAndCheckNemetschek(int cntLayers)
        {
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            this.groupPanelWallLayer.Visible = this.mbStandards;
            Control[] layerButtons = { mButtonLayer1, mButtonLayer2, mButtonLayer3, mButtonLayer4, mButtonLayer5,
                                       mButtonLayer6, mButtonLayer7, mButtonLayer8, mButtonLayer9, mButtonLayer10 };
            // With cntLayers 4, buttons 1 to 4 stay visible and 5 to 10 are hidden; a count of 0
            // or less hides all ten.
            for (int i = 0; i < layerButtons.Length; i++)
                layerButtons[i].Visible = i < cntLayers;
            // A count of 0 or less leaves both maxima as they were; a count above 10 raises them
            // past the ten buttons.
            if (cntLayers > 0)
            {
                upDownActLayer.Maximum = cntLayers;
                upDownAddActLayer.Maximum = cntLayers;
            }
        }
    }
}

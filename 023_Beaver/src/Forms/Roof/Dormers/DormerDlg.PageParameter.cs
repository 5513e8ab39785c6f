/*
 * Moves dormer settings between the dialog controls, the working value set mValues, the roof style
 * mDormer and the project's stored per-type dormer defaults. SetPageParameter copies mValues and a
 * few mDormer flags into the controls and ends by clearing mLoadDormer. SetDefaults hands a cloned
 * mDormer and a cloned mValues to the defaults slot picked by mDormerTyp. EndOK and SaveAsStandard
 * both go through SetDefaults, and only SaveAsStandard writes the XML file. CreateDormerBase
 * pushes two checkbox states back into mDormer and builds the roof through a Dormers factory
 * method chosen by the same mDormerTyp.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using Beaver.Commands.Roofs.Dormers;
using DoubleEdit;

namespace Beaver.Forms.Roof.Dormers
{
    public partial class DormerDlg : Beaver.Forms.Roof.Dormers.DormersBaseDlg
    {

        /// <summary>
        /// Fills every page control from mValues, and the eaves-break and window-height-fix boxes
        /// from mDormer. If either object is null it returns at once and the controls stay as they
        /// were. An exception is passed to Globals.AddError and stops the copying, so controls
        /// after the failing line keep their old contents and mLoadDormer is not cleared.
        /// </summary>
        protected override void SetPageParameter()
        {
            try
            {
                if (mValues == null || mDormer == null)
                    return;

                // SetDefaults and CreateDormerBase choose their per-type branch from mDormerTyp,
                // so it has to match the loaded values before either of them runs.
                mDormerTyp = mValues.mDormerTyp;

                dbLenghtMeasure.dValue = mValues.mdLenghtMeasure;
                dbWindowsHeight.dValue = mValues.mdWindowsHeight;
                dbParapetLotAngle.dValue = mValues.mdParapetLotAngle;
                dbParapetRightAngle.dValue = mValues.mdParapetRightAngle;
                dbRoofHoleHeight.dValue = mValues.mdRoofHoleHeight;
                dbWidth.dValue = mValues.mdWidth;
                dbWindowsHeight.dValue = mValues.mdWindowsHeight;
                dbSideDistance.dValue = mValues.mdSideDistance;

                checkBoxRoofHoleToHeight.Checked = mValues.mbCheckRoofHoleHeight;
                checkBoxTimberShow.Checked = mValues.mbTimberShow;
                // These two flags are read from the roof style object, not from mValues, and
                // CreateDormerBase writes the same two checkbox states back into mDormer.
                checkBoxEavesBreak.Checked = mDormer.WithEavesBreak;
                cbWindowheightfix.Checked = mDormer.WindowsHeightFix;

                chbCreateWalls.Checked = mValues.mbCreateWalls;
                cbWallInfPur.Checked = mValues.mbWallInfPur;
                dbWallWidth.dValue = mValues.mdWallWidth;
                dbWallHeight.dValue = mValues.mdWallHeight;
                chbCutWallOnRoof.Checked = mValues.mbCutWallsOnRoof;
                chbCutFrontWallOnRoof.Checked = mValues.mbCutFrontWallOnRoof;
                chbMirrorCorner.Checked = mValues.mbMirrorCorner;
                // A wall is looked up only when the stored name is neither null nor empty and an
                // MDI parent exists. The button first shows the stored name and switches to the
                // localized "SolidWall" text if PlugInMan returns no wall.
                if ((mValues.msWallName != null) && (mValues.msWallName != string.Empty) && mMdiParent != null)
                {
                    btnSelWall.Text = mValues.msWallName;
                    mWall = mMdiParent.PlugInMan.GetNewHRBWall(mValues.msWallName, true);
                    if (mWall == null)
                        btnSelWall.Text = mStringMan.FindStringByKey("SolidWall");
                }
                else
                {
                    // With no usable wall name, mWall is cleared so no wall from an earlier load
                    // stays selected.
                    mWall = null;
                    btnSelWall.Text = mStringMan.FindStringByKey("SolidWall");
                }

                chbCreateWindow.Checked = mValues.mbCreateWindows;
                chbCreateTwoWindows.Checked = mValues.mbTwoWindows;
                chbFreeWindowHeight.Checked = mValues.mbFreeWindowHeight;
                dbFreeWindowHeight.dValue = mValues.mdFreeWindowHeight;
                dbWindowWidth.dValue = mValues.mdWindowWidth;
                dbWindowDis.dValue = mValues.mdWindowDis;
                // The label and field for the window distance are enabled straight from the stored
                // two-windows flag, so they are correct even before any checkbox event has fired.
                lblWindowDis.Enabled = dbWindowDis.Enabled = mValues.mbTwoWindows;
                dbFreeWindowParapet.dValue = mValues.mdFreeWindowParapet;
                chbFreeWindowParapet.Checked = mValues.mbFreeWindowParapet;
                // The enabled state follows the checkbox value that was just set, so the parapet
                // field is editable only when a free window parapet is on.
                lblFreeWindowParapet.Enabled =
                    dbFreeWindowParapet.Enabled = chbFreeWindowParapet.Checked;

                chbWidthOverWindow.Checked = mValues.mbWidthOverWindow;

                // A stored value of 0 selects the right-angle parapet, and any other value selects
                // the plumb (lot) angle.
                switch (mValues.miParapet)
                {
                    case 0:
                        this.radioParapetRightAngle.Checked = true;
                        break;
                    default:
                        this.radioParapetLotAngle.Checked = true;
                        break;
                }

                // Position point codes are 0 for left and 1 for middle. Anything else, including
                // out-of-range values, falls back to right.
                switch (mValues.miPositionPoint)
                {
                    case 0:
                        this.radioBuPositionPointLeft.Checked = true;
                        break;
                    case 1:
                        this.radioBuPositionPointMiddle.Checked = true;
                        break;
                    default:
                        this.radioBuPositionPointRight.Checked = true;
                        break;
                }

                // Only the height field for the chosen fix mode receives its stored value, and the
                // other two fields keep whatever they held. A mode other than opening or parapet
                // selects the ground measure.
                switch (mValues.mePositionFix)
                {
                    case Beaver.Forms.Roof.Defaults.eDormerPositionFix.opening:
                        this.rbOpeningheigt.Checked = true;
                        this.dbOpeningHeight.dValue = mValues.mdOpeningHeight;
                        break;
                    case Beaver.Forms.Roof.Defaults.eDormerPositionFix.parapet:
                        this.rbParapetheight.Checked = true;
                        this.dbParapetHeight.dValue = mValues.mdParapetHeight;
                        break;
                    default:
                        this.rbGroundMeasure.Checked = true;
                        this.dbGroundMeasure.dValue = mValues.mdGroundMeasure;
                        break;
                }

                this.textBoxDormerName.Text = mValues.mDormerName;
                this.dbCircaCentreDistance.dValue = mValues.mdRafterAttachedDistance;
                this.checkBox_CreateRafter.Checked = mValues.mbCheckCreateRafterAttached;
                this.checkBoxPlank.Checked = mValues.mbCheckCreatePlankAttached;
                this.chbTrimInfPurlins.Checked = mValues.mbTrimInfPurlins;
                this.dbPenthouseRafterCentre.dValue = mValues.mdRafterPenthouseDistance;
                this.checkBoxPenthouseRafterCreate.Checked = mValues.mbCheckCreateRafterPenthouse;
                this.cbShedTakeFromMain.Checked = mValues.mbCheckPenthouseTakeFromMain;
                this.dbPenthouseRidgeWidth.dValue = mValues.mdPenthouseRidgeWidth;
                this.cbPenthouseCreateDiffWidth.Checked = mValues.mbPenthouseCreateDiffWidth;

                this.chbRoofSillCreate.Checked = mValues.mbRSillCreate;
                this.chbRoofSillValleyCut.Checked = mValues.mbRSillValCut;
                this.dbRSillWidth.dValue = mValues.mdRSillWidth;
                this.dbRSillHeight.dValue = mValues.mdRSillHeight;
                this.dbRSillOffset.dValue = mValues.mdRSillOffset;

                this.dbHipRafterCentre.dValue = mValues.mdRafterHipDistance;
                this.checkBoxHipRafterCreate.Checked = mValues.mbCheckCreateRafterHip;

                // Arc and bat dormers share the arch fields set below. Only the arc branch fills
                // the eaves and prick values, and only the bat branch fills the wing width,
                // segment count and supporting flag.
                if ((mValues.mDormerTyp == eDormerTypes.DormerArc) || (mValues.mDormerTyp == eDormerTypes.DormerBat))
                {
                    if (mValues.mDormerTyp == eDormerTypes.DormerArc)
                    {
                        this.dbArcEavesHeight.dValue = mValues.mdArcEavesHeight;
                        this.dbArcEavesOverhang.dValue = mValues.mdArcEavesOverhang;
                        this.dbArcPrick.dValue = mValues.mdArcPrick;
                    }
                    else
                    {
                        this.dbBatWingWidth.dValue = mValues.mdBatWingWidth;
                        this.dbBatWingsSeg.dValue = mValues.miBatWingsSeg;
                        this.cbBatWingsSupporting.Checked = mValues.mbBatWingsSupporting;
                    }
                    this.dbWidthArch.dValue = mValues.mdArchWidth;
                    this.dbHeightArch.dValue = mValues.mdArchHeight;
                    // The field always shows the absolute value. A negative stored distance is
                    // also copied into dbDistArch_ca. For example, -800 puts 800 into both fields,
                    // while +800 puts 800 only into dbDistArch and leaves dbDistArch_ca as it was.
                    this.dbDistArch.dValue = Math.Abs(mValues.mdRafterAttachedDistance);
                    this.dbThickBoard.dValue = mValues.mdValleyBoardHeight;
                    if (mValues.mdRafterAttachedDistance < 0)
                        this.dbDistArch_ca.dValue = this.dbDistArch.dValue;
                    // For arc and bat dormers, the attached-rafter and plank flags also drive the
                    // arcs and boards checkboxes.
                    chbCreateArcs.Checked = mValues.mbCheckCreateRafterAttached;
                    chbCreateBoards.Checked = mValues.mbCheckCreatePlankAttached;
                }

                this.dbTrapezoidWingsPitch.dValue = mValues.mdTrapezoidWingsPitch;
                this.dbTrapezoidWingsRafterDistance.dValue = mValues.mdTrapezoidRafterDistance;
                this.dbTrapezoidWingsRafterHeight.dValue = mValues.mdTrapezoidRafterHeight;
                this.dbTrapezoidWingsRafterWidth.dValue = mValues.mdTrapezoidRafterWidth;
                this.cbTrapezoidRafterSetParapet.Checked = mValues.mbTrapezoidWingsSetRafterParapet;
                this.cbTrapezoidWingsSupporting.Checked = mValues.mbTrapezoidWingsSupporting;
                this.cbCreateTrapezoidWingsRafter.Checked = mValues.mbTrapezoidWingsRafterCreate;
                this.cb_TrapeziodWings_ValleyBoard.Checked = mValues.mbTrapezoidWingsCreateValleyBoard;
                this.cbTWingsPlaceLower.Checked = mValues.mbTrapezoidWingsPlaceLower;

                this.cbExSidesCreateValleyBeam.Checked = mValues.mbCheckCreateExSidesValleyBeam;
                this.cbExSidesRafterCreate.Checked = mValues.mbCheckCreateExSidesRafter;
                this.dbExSidesRafterDistance.dValue = mValues.mdExSidesRafterDistance;

                // The crease wings are fetched with arguments 1 and 2. Every wing field below is
                // set only when both calls return a wing, and all shared settings except the
                // pitches come from the wing for argument 1.
                MCppRoof.RoofCreaseW vRoofWingRight = GetExSidesCreaseWings(1);
                MCppRoof.RoofCreaseW vRoofWingLeft = GetExSidesCreaseWings(2);

                if (vRoofWingRight != null && vRoofWingLeft != null)
                {
                    // A ridge type of 1 checks the lap box, and any other value clears it.
                    switch (vRoofWingRight.RidgeTyp)
                    {
                        case 1:
                            cbExSidesRafterLap.Checked = true;
                            break;
                        default:
                            cbExSidesRafterLap.Checked = false;
                            break;
                    }

                    dbExSidesRafterBackCut.dValue = vRoofWingRight.RidgeBackCut;
                    dbExSidesPitchLeft.dValue = vRoofWingRight.Pitch;
                    dbExSidesPitchRight.dValue = vRoofWingLeft.Pitch;
                    dbExSidesRafterHeight.dValue = vRoofWingRight.RafterHeight;
                    dbExSidesRafterWidth.dValue = vRoofWingRight.RafterWidth;
                    dbExSidesBoringDia.dValue = vRoofWingRight.RidgeLapDiameter;
                    cbExSidesBoring.Checked = vRoofWingRight.CreateRidgeLapBoring;

                    // A lap side of 0 selects left, and any other value selects right.
                    switch (vRoofWingRight.RidgeLapSide)
                    {
                        case 0:
                            this.rbExSidesRideLapSideLeft.Checked = true;
                            break;
                        default:
                            this.rbExSidesRideLapSideRight.Checked = true;
                            break;
                    }
                }


                this.cbPostCreate.Checked = mValues.mbPostCreate;
                this.cbPostMiddelPostCreate.Checked = mValues.mbPostCenterCreate;
                this.dbPostHeight.dValue = mValues.mdPostHeight;
                this.dbPostWidth.dValue = mValues.mdPostWidth;
                this.dbPostZeroLevel.dValue = mValues.mdPostZeroLevelAdd;
                this.chbSillCreate.Checked = mValues.mbSillCreate;
                this.chbSillBetween.Checked = mValues.mbSillBetween;
                this.dbSillWidth.dValue = mValues.mdSillWidth;
                this.dbSillHeight.dValue = mValues.mdSillHeight;
                this.dbSillOffset.dValue = mValues.mdSillOffset;

                // Post underside codes are 1 parapet, 2 rafter and 3 support plank. 0 or any
                // unknown value selects zero level.
                switch (mValues.miRadioPostUnderside)
                {
                    case 1:
                        this.radioButtonPostParaped.Checked = true;
                        break;
                    case 2:
                        this.radioButtonPostRafter.Checked = true;
                        break;
                    case 3:
                        this.radioButtonPostSupportPlank.Checked = true;
                        break;
                    default:
                        this.radioButtonPostZeroLevel.Checked = true;
                        break;
                }

                this.cbTrimmerCreate.Checked = mValues.mbTrimmerCreate;
                this.dbTrimmerWidth.dValue = mValues.mdTrimmerWidth;
                this.dbTrimmerHeight.dValue = mValues.mdTrimmerHeight;
                this.dbTrimmerSideAddition.dValue = mValues.mdTrimmerSideAddition;
                this.dbTrimmerGroundMeasure.dValue = mValues.mdTrimmerGroundMeasure;

                this.cbLintelCreate.Checked = mValues.mbLintelCreate;
                this.dbLintelWidth.dValue = mValues.mdLintelWidth;
                this.dbLintelHeight.dValue = mValues.mdLintelHeight;
                this.dbLintelSideAddition.dValue = mValues.mdLintelSideAddition;
                this.dbLintelCutPurlin.dValue = mValues.mdLintelCutPurlin;
                // Lintel position codes are 1 between and 2 under the purlin, and any other value
                // places the lintel over it.
                switch (mValues.miRadioLintelPosition)
                {
                    case 1:
                        this.radioButtonLintelBetweenInfPurlin.Checked = true;
                        break;
                    case 2:
                        this.radioButtonLintelUnderInfPurlin.Checked = true;
                        break;
                    default:
                        this.radioButtonLintelOverInfPurlin.Checked = true;
                        break;
                }


                this.cbParapedCreate.Checked = mValues.mbParapedCreate;
                this.cbParepedEssayRoofCut.Checked = mValues.mbParapedEssayRoofCut;
                this.dbParapedWidth.dValue = mValues.mdParapedWidth;
                this.dbParapedThickness.dValue = mValues.mdParapedThickness;
                this.dbParapedSideAddition.dValue = mValues.mdParapedSideAddition;
                // 0 makes the parapet span the whole width, and any other value places it between
                // the posts.
                switch (mValues.miRadioParapedPosition)
                {
                    case 0:
                        this.radioButtonParapedWholeWidth.Checked = true;
                        break;
                    default:
                        this.radioButtonParapedBetweenPost.Checked = true;
                        break;
                }

                // This line is reached only when every assignment above has succeeded, so
                // mLoadDormer stays set after a failed load.
                this.mLoadDormer = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Stores the current settings as defaults only while the dialog is in adjustment mode. It
        /// returns true whether or not SetDefaults succeeded, so a failed store never blocks
        /// closing.
        /// </summary>
        protected override bool EndOK()
        {
            if(this.mIsAdjustment)
                SetDefaults();
            return true;
        }


        /// <summary>
        /// The XML file is written only when SetDefaults returned true, so a missing defaults
        /// object or a failed clone skips the save. The method reports success in every case.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            if (SetDefaults())
                defaultDormersValues.SaveXmlDormers();
            return true;
        }

        /// <summary>
        /// Returns false when defaultDormersValues is null or when an exception is caught and
        /// logged. It returns true otherwise, including for a dormer type that none of the cases
        /// handles, in which case no defaults slot is changed.
        /// </summary>
        private bool SetDefaults()
        {
            try
            {
                if (defaultDormersValues != null)
                {
                    // The dormer name is set on mDormer before the style is cloned, so the stored
                    // style carries the name held in mValues.
                    mDormer.SetRoofTypName(mValues.mDormerName);
                    // Every dormer type has its own pair of slots, one for the style and one for
                    // the values. Storing one type never touches the defaults of the others.
                    switch (mDormerTyp)
                    {
                        case eDormerTypes.DormerHip:
                            mMdiParent.mProject.defaultDormersValues.mDormerHipRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerHipDefaults = this.mValues.Clone();
                            break;
                        case eDormerTypes.DormerShed:
                            mMdiParent.mProject.defaultDormersValues.mDormerShedRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerShedDefaults = this.mValues.Clone();
                            break;
                        case eDormerTypes.DormerSaddel:
                            mMdiParent.mProject.defaultDormersValues.mDormerSaddelRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerSaddelDefaults = this.mValues.Clone();
                            break;
                        case eDormerTypes.DormerTriangle:
                            mMdiParent.mProject.defaultDormersValues.mDormerTriangleRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerTriangleDefaults = this.mValues.Clone();
                            break;
                        case eDormerTypes.DormerArc:
                            mMdiParent.mProject.defaultDormersValues.mDormerArcRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerArcDefaults = this.mValues.Clone();
                            break;
                        case eDormerTypes.DormerTrapezoid:
                            mMdiParent.mProject.defaultDormersValues.mDormerTrapezoidRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerTrapezoidDefaults = this.mValues.Clone();
                            break;
                        case eDormerTypes.DormerBat:
                            mMdiParent.mProject.defaultDormersValues.mDormerBatRStyle = MCppRoof.RoofStyleW.Clone(this.mDormer);
                            mMdiParent.mProject.defaultDormersValues.mDormerBatDefaults = this.mValues.Clone();
                            break;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Does nothing when no defaults object exists. Otherwise SetDormerParam runs first, and
        /// the parapet is recomputed only if the window-height-fix box is checked after that call.
        /// </summary>
        protected override void FromStandard()
        {
            if (defaultDormersValues != null)
            {
                SetDormerParam();
                if (cbWindowheightfix.Checked)
                    ComputeAndSetParapet();

                // Clearing mbDoNotCompute before InvalidateBuffer lets the next redraw recompute
                // the dormer from the restored parameters.
                this.mbDoNotCompute = false;
                this.InvalidateBuffer();
            }
        }


        /// <summary>
        /// Sets mDormer's button flags and copies the window-height-fix and eaves-break checkbox
        /// states into it. It then builds the roof with a new Dormers instance from mValues and
        /// mDormer, and returns null for a type with no case.
        /// </summary>
        protected override MCppRoof.RoofStyleW CreateDormerBase()
        {
            mDormer.ButtonSaveStandard = false;
            mDormer.ButtonTakeOver = true;
            mDormer.ButtonTransfer = true;
            mDormer.WindowsHeightFix = cbWindowheightfix.Checked;
            mDormer.WithEavesBreak = checkBoxEavesBreak.Checked;

            // The Dormers helper is created fresh on each call, with false as its first argument
            // and the dialog's string manager.
            Beaver.Common.Roof.Dormer.Dormers wDormers = new Beaver.Common.Roof.Dormer.Dormers(false, mStringMan);
            switch (this.mDormerTyp)
            {
                case eDormerTypes.DormerHip:
                    return wDormers.CreateDormerHip(this.mValues, this.mDormer);
                case eDormerTypes.DormerShed:
                    return wDormers.CreateDormerShed(this.mValues, this.mDormer);
                case eDormerTypes.DormerSaddel:
                    return wDormers.CreateDormerSaddel(this.mValues, this.mDormer);
                case eDormerTypes.DormerTriangle:
                    return wDormers.CreateDormerTriangle(this.mValues, this.mDormer);
                case eDormerTypes.DormerArc:
                    return wDormers.CreateDormerArc(this.mValues, this.mDormer);
                case eDormerTypes.DormerTrapezoid:
                    return wDormers.CreateDormerTrapezoid(this.mValues, this.mDormer);
                case eDormerTypes.DormerBat:
                    return wDormers.CreateDormerBat(this.mValues, this.mDormer);
            }
            return null;
        }
    }
}

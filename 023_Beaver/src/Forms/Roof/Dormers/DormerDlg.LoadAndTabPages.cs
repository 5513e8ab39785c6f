/*
 * Runs the loading and tab-page logic of the dormer dialog, where a dormer is placed on one roof
 * surface and tuned by its partial roofs, rafters, sills and arches. A working tree (mTree) is
 * prepared first, as a copy of the roof partial taken from the project tree. The Load handler then
 * finds the roof style in that tree, rebuilds the roof from it, checks the dormer parameters and
 * draws the first preview. ShowTabPages shows only the tabs that fit the dormer type. The
 * remaining handlers write edited values into mValues, open sub-dialogs for the dormer's partial
 * roofs, and call InvalidateBuffer or RefreshModelBuffer so the model is rebuilt.
 */
#region

using Beaver.Commands;
using Beaver.Commands.Roofs;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Roof.Defaults;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using MCppLink;
using MCppRoof;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;
using WW;
#endregion

namespace Beaver.Forms.Roof.Dormers
{
    public partial class DormerDlg : DormersBaseDlg
    {
        /// <summary>
        /// Builds a separate working tree for the dialog from the part of the project tree that
        /// holds the roof style. It returns false, and leaves mTree as it was, when the ID is
        /// negative or any call throws. Only a successful run replaces mTree with the new tree.
        /// </summary>
        private bool SaveOriginalTreeForPossibleManuells(int RoofStyleID)
        {
            try
            {
                // A negative ID is treated as "no roof style found", so no tree is built.
                if (RoofStyleID < 0)
                {
                    return false;
                }
                NCTreeStructW NC = new NCTreeStructW();
                // The model node is the nearest ancestor with type code 80121. The partial node is
                // the nearest ancestor that belongs to the roof styles collection.
                int ModelID = TreeCNC.FindParent(ProjectTree(), RoofStyleID, 80121);
                int PatitialID = TreeCNC.FindParent(ProjectTree(), ModelID, ProjectData.RoofStylesCol());

                // #51604  Gaube + Dachmodell: Berechnen bei Dormer, Parameter abgeschnitten
                int PartialParentID = TreeCNC.FindParent(ProjectTree(), PatitialID, 80103);
                // When the partial has an ancestor of code 80103, the whole bough is taken from
                // that higher node, so its parameters go into the copy as well.
                if (PartialParentID >= 0)
                {
                    PatitialID = PartialParentID;
                }
                // End #51604  Gaube + Dachmodell: Berechnen bei Dormer, Parameter abgeschnitten

                int ClientID = 0;
                // Without an MDI parent, ClientID stays 0 and the bough is inserted under node 0
                // of the new tree, not under a helper client.
                if (mMdiParent != null)
                {
                    Matrix43W Mat = ProjectTree().NODE_GetMatrix(PatitialID);
                    // The logical client gets the partial's own matrix, so the inserted bough
                    // keeps its placement relative to the project.
                    ClientID = NC.NODE_CreateLogicalClient(0, "HelpNode", Mat);
                }
                NC.BOUGH_InsertNode(ClientID, true, ProjectTree(), PatitialID);
                // The manual flag is read from the model node in the project tree, not from the
                // copy.
                mbManuell = RoofStyleFromTree.IsRoofStyleManuelle(ProjectTree(), ModelID);

                if (mbManuell)
                {
                    // The localized notice is only loaded when the roof style is manual. Otherwise
                    // mTxtManuell keeps whatever value it had before.
                    mTxtManuell = mStringMan.FindStringByKey("Manuell-Vorh");
                }
                mTree = NC;

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Load sequence: find the roof style, rebuild the roof object from the working tree,
        /// validate the dormer parameters (falling back to defaults), adjust height values for the
        /// chosen position fix, then build the roof with the dormer and show the preview. Each
        /// early return leaves the dialog open but without a computed roof.
        /// </summary>
        private void DormerDlg_Load(object sender, EventArgs e)
        {
            try
            {
                if (mTree == null)
                {
                    DialogResult = DialogResult.Cancel;
                }

                // Tabs are set before any tree work, so the layout depends only on mDormerTyp.
                ShowTabPages();
                int RoofStyleID = -1;
                if (mIsModify == false)
                {
                    // For a new dormer, the roof style is the ancestor of the chosen surface that
                    // lies in the roof styles collection. This ID is also kept in miRoofStyleID.
                    RoofStyleID = miRoofStyleID = TreeCNC.FindParent(mTree, mSurfaceID, ProjectData.RoofStylesCol());
                }
                else
                {
                    // When an existing dormer is modified, miRoofStyleID holds the dormer's node.
                    // That node must become current so NODE_GetParentID can return its bough.
                    bool Act = mTree.NODE_SetAsCurrent(miRoofStyleID);
                    if (!Act)
                    {
                        return;
                    }
                    int ItemID = mTree.NODE_GetParentID();
                    // The roof style is searched from the dormer bough for the nearest ancestor
                    // with code 80101 or 80102.
                    RoofStyleID = mTree.NODE_FindParent(ItemID, 80101, 80102);
                    miDormersBoughID = ItemID;
                    // The section is two levels above the dormer bough. The surface is the first
                    // node in the code range 80399 to 80450 under that section. Both are needed
                    // later by SetRoofStyleClientsInformation and by dormer placement.
                    miSectionID = mTree.NODE_GetParentID(miDormersBoughID, 2);
                    mSurfaceID = mTree.BOUGH_GetTreeIDArray(miSectionID, 80399, 80450).ItemVal(0);
                    ItemID = mTree.BOUGH_GetTreeIDArray(mTree.NODE_ClientGetID(0), 80121, 80121).ItemVal(0);
                    // The stored length measure is element 41 of the dormer node's matrix
                    // multiplied by the inverse of the section matrix. That is, it is read in the
                    // section's own coordinate system, and the same value is written both to
                    // mValues and to the input box.
                    mValues.mdLenghtMeasure = dbLenghtMeasure.dValue = Matrix43.Multiply(mTree.NODE_GetMatrix(ItemID), Matrix43.InvertW(mTree.NODE_GetMatrix(miSectionID))).Get41();
                    // On modify, the position is always measured from the left reference point,
                    // and the radio button is kept in step with that.
                    mValues.miPositionPoint = 0;
                    radioBuPositionPointLeft.Checked = true;

                    // The old dormer bough is deleted from the working tree so the dormer can be
                    // rebuilt from mValues. If the delete fails, loading stops at this point.
                    if (mTree.BOUGH_Delete(miDormersBoughID) == false)
                    {
                        return;
                    }
                }
                if (RoofStyleID < 0)
                {
                    return;
                }
                // Manual changes are moved back to their origin before the roof style object is
                // created. This way the new object is built from the unaltered geometry.
                TreeCNC_Roof.MoveAllManuellsBackToOrigin(mTree, RoofStyleID);
                mRoofBase = ProjectData.CreateRoofStyleFromTree87(mTree, RoofStyleID);
                if (mRoofBase == null)
                {
                    return;
                }
                // This sets miSectionID (for a new dormer), mRefMat and miRoofPartial. The later
                // steps that place the dormer depend on these values.
                SetRoofStyleClientsInformation();

                mRoofBase.Compute();
                SetSketchCrtl();

                // If the current parameters fail the check, default dormer objects are created,
                // copied into the dialog and saved as the standard, and the check runs once more.
                // A second failure closes the dialog.
                if (!ControlDormerParameter())
                {
                    defaultDormersValues.CreateDormerObjects87();
                    FromDefaults();
                    SaveAsStandard();
                    if (!ControlDormerParameter())
                    {
                        Close();
                        return;
                    }
                }
                ShowControls();
                if (mRoofBase != null)
                {
                    // The ground fix leaves the heights unchanged. The opening and parapet fixes
                    // recompute the dependent height from the fixed value. Any other value
                    // recomputes the parapet.
                    switch (mValues.mePositionFix)
                    {
                        case eDormerPositionFix.ground:
                            break;
                        case eDormerPositionFix.opening:
                            // Stuetzhoehe anpassen fuer echte Oefnungshoehe
                            ComputeAndSetGroundM();
                            break;
                        case eDormerPositionFix.parapet:
                            ComputeParapetAboutFixParam();
                            break;
                        default:
                            ComputeAndSetParapet();
                            break;

                    }
                }
                CreateRoofWithDormer();
                // The handler is called directly with null arguments, so the ridge-purlin controls
                // match the current checkbox state once the first model exists.
                chbCreateRidgePurlin_CheckedChanged(null, null);

                CreateNcTreeBuffer();
                Preview3dModel(true);
                SetMouseCursorTypDefault();
                // Cleared only after the first full build, so other code can tell the initial load
                // apart from later user edits.
                mbFirstCall = false;
                // When sound 7020 is available, the wall and window groups are locked. Window
                // creation is also switched off, both in the checkbox and through its Checked
                // event.
                if (mMdiParent.mSounder.IsSoundAvailable(7020) == true)
                {
                    gpWall.Enabled = false;
                    gpWindow.Enabled = false;

                    chbCreateWindow.Enabled = false;
                    chbCreateWindow.Checked = false;

                    chbCreateWalls.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Hides every tab and then shows the common ones plus those that fit mDormerTyp. Each of
        /// the types listed here also gets the post-support and lintel/parapet tabs. A type not
        /// listed keeps only the three common tabs.
        /// </summary>
        protected override void ShowTabPages()
        {
            try
            {
                foreach (TabItem item in tabControl1.Tabs)
                {
                    item.Visible = false;
                }
                tabGenerell.Visible = true;
                tabFile.Visible = true;
                tabItemWall.Visible = true;

                switch (mDormerTyp)
                {
                    case eDormerTypes.DormerHip:
                        tabAttached.Visible = true;
                        tabHip.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        break;
                    case eDormerTypes.DormerShed:
                        tabPenthouse.Visible = true;
                        tabVerge.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        break;
                    case eDormerTypes.DormerSaddel:
                        tabAttached.Visible = true;
                        tabVerge.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        break;
                    case eDormerTypes.DormerTriangle:
                        tabTriangleSides.Visible = true;
                        tabVerge.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        break;
                    case eDormerTypes.DormerArc:
                        tabArc.Visible = true;
                        tabVerge.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        break;
                    case eDormerTypes.DormerTrapezoid:
                        tabPenthouse.Visible = true;
                        tabTrapezoidWings.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        break;
                    case eDormerTypes.DormerBat:
                        tabPenthouse.Visible = true;
                        tabBatWings.Visible = true;
                        tabPostSupport.Visible = true;
                        tabLintelParaped.Visible = true;
                        // The timber-work group is moved into the bat-wings tab and placed 30
                        // pixels below gbBatWings. Adding it to another Controls collection takes
                        // it away from its previous parent.
                        grpTimberWork.Location = new System.Drawing.Point(gbBatWings.Location.X, gbBatWings.Location.Y + gbBatWings.Size.Height + 30);
                        tabControlBatWings.Controls.Add(grpTimberWork);
                        grpTimberWork.Show();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reads the section's matrix into mRefMat and the roof partial item from the section's
        /// parent node. It returns true only when both nodes can be made current. For a new dormer,
        /// the section is first found as the surface's ancestor of code 80121. On modify, the value
        /// already set during Load is used.
        /// </summary>
        private bool SetRoofStyleClientsInformation()
        {
            try
            {
                if (mIsModify == false)
                {
                    miSectionID = TreeCNC.FindParent(mTree, mSurfaceID, 80121);
                }
                bool Act = mTree.NODE_SetAsCurrent(miSectionID);
                if (Act == true)
                {
                    // The current matrix is wrapped in a new Matrix43 right away, before the
                    // current node changes in the next step.
                    mRefMat = new Matrix43(mTree.NODE_GetCurrentMatrix());
                    int ID = mTree.NODE_GetParentID();
                    Act = mTree.NODE_SetAsCurrent(ID);
                    if (Act == true)
                    {
                        miRoofPartial = ProjectData.GetRoofPartialItem(mTree, ID);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        protected bool ComputeVerge87()
        {
            return ComputeVerge87(false);
        }

        /// <summary>
        /// Opens the verge dialog of the dormer's partial roof. The partial roof index depends on
        /// the dormer type: index 0 for arc, triangle and saddle dormers, and index 1 (left) or 2
        /// (right) for shed dormers. Hip, bat and trapezoid dormers only show a message. The method
        /// returns true even when the dialog was cancelled or a message was shown. It returns false
        /// only when there is no dormer or an exception occurs.
        /// </summary>
        protected bool ComputeVerge87(bool RightSide)
        {
            try
            {
                if (mDormer == null)
                {
                    return false;
                }

                switch (mDormerTyp)
                {
                    case eDormerTypes.DormerArc:
                        RoofPartialBaseW Verge = mDormer.GetPartialRoof(0);
                        if (Verge != null)
                        {
                            if (Verge.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                            {
                                // After a partial-roof dialog is confirmed, the buffer is
                                // invalidated with mbDoNotCompute cleared. Handlers for rafter,
                                // plank, sill and hip-rafter options set it to true instead.
                                mbDoNotCompute = false;
                                InvalidateBuffer();
                            }
                        }
                        break;
                    case eDormerTypes.DormerBat:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorFledNoOrt"));
                        break;
                    case eDormerTypes.DormerHip:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorWalmNoOrt"));
                        break;
                    case eDormerTypes.DormerTriangle:
                        RoofPartialBaseW VergeDormerTriangle = mDormer.GetPartialRoof(0);
                        if (VergeDormerTriangle != null)
                        {
                            if (VergeDormerTriangle.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                            {
                                mbDoNotCompute = false;
                                InvalidateBuffer();
                            }
                        }
                        break;
                    case eDormerTypes.DormerSaddel:
                        RoofPartialBaseW VergeDormerSaddel = mDormer.GetPartialRoof(0);
                        if (VergeDormerSaddel != null)
                        {
                            if (VergeDormerSaddel.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                            {
                                mbDoNotCompute = false;
                                InvalidateBuffer();
                            }
                        }
                        break;
                    case eDormerTypes.DormerShed:
                        RoofPartialBaseW Schlepp = mDormer.GetPartialRoof(1);
                        RoofPartialBaseW Schlepp1 = mDormer.GetPartialRoof(2);
                        // lret is only set when the dialog for the chosen side is confirmed, so a
                        // cancelled dialog leaves the model untouched.
                        bool lret = false;
                        if (RightSide == false)
                        {
                            if (Schlepp != null)
                            {
                                if (Schlepp.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                                {
                                    lret = true;
                                }
                            }
                        }
                        else
                        {
                            if (Schlepp1 != null)
                            {
                                if (Schlepp1.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                                {
                                    lret = true;
                                }
                            }
                        }
                        if (lret)
                        {
                            mbDoNotCompute = false;
                            InvalidateBuffer();
                        }
                        break;
                    case eDormerTypes.DormerTrapezoid:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorTrapNoOrt"));
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Edits the attached partial roof, which is partial roof 1, for hip and saddle dormers.
        /// The other types show a message. The finally block releases the callback helper on every
        /// path, including the message-only cases and exceptions.
        /// </summary>
        private void Click_buProfileAttached(object sender, EventArgs e)
        {
            try
            {
                switch (mDormerTyp)
                {
                    case eDormerTypes.DormerHip:
                        RoofPartialBaseW AttachedHip = mDormer.GetPartialRoof(1);
                        if (AttachedHip != null)
                        {
                            // The batten callback is set up just before the dialog opens, and
                            // released in finally.
                            ProjectData.InitTheBattenCallBackComplete();
                            if (AttachedHip.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                            {
                                mbDoNotCompute = false;
                                InvalidateBuffer();
                            }
                        }
                        break;
                    case eDormerTypes.DormerShed:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorSchleppNoAnbau"));
                        break;
                    case eDormerTypes.DormerSaddel:
                        RoofPartialBaseW AttachedSaddel = mDormer.GetPartialRoof(1);
                        if (AttachedSaddel != null)
                        {
                            ProjectData.InitTheBattenCallBackComplete();
                            if (AttachedSaddel.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                            {
                                mbDoNotCompute = false;
                                InvalidateBuffer();
                            }
                        }
                        break;
                    case eDormerTypes.DormerTriangle:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorSpitzNoAnbau"));
                        break;
                    case eDormerTypes.DormerArc:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorRundNoAnbau"));
                        break;
                    case eDormerTypes.DormerBat:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorFledNoAnbau"));
                        break;
                    case eDormerTypes.DormerTrapezoid:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorTapNoAnbau"));
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                ProjectData.ReleaseCallBackHelper();
            }
        }

        private void Click_Button_Attached_Valleybeam(object sender, EventArgs e)
        {
            try
            {
                ValleyRafterAdjustment();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Click_button_Attached_VALLEY_BOARD(object sender, EventArgs e)
        {
            try
            {
                ValleyBoardAdjustment();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Value boxes like this one store a value only when it is valid and differs by more than
        /// 0.01 from the stored value. For example, with 625.00 stored, typing 625.005 does
        /// nothing, while 625.02 is stored and the buffer is rebuilt.
        /// </summary>
        private void dbCircaCentreDistance_Leave(object sender, EventArgs e)
        {
            if (dbCircaCentreDistance.bValueOK && Math.Abs(dbCircaCentreDistance.dValue - mValues.mdRafterAttachedDistance) > 0.01)
            {
                mValues.mdRafterAttachedDistance = dbCircaCentreDistance.dValue;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
        }

        private void checkBox_CreateRafter_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBox_CreateRafter.Checked != mValues.mbCheckCreateRafterAttached)
            {
                mValues.mbCheckCreateRafterAttached = checkBox_CreateRafter.Checked;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
        }

        private void checkBoxPlank_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBoxPlank.Checked != mValues.mbCheckCreatePlankAttached)
            {
                mValues.mbCheckCreatePlankAttached = checkBoxPlank.Checked;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
        }

        private void button_Penthouse_Click(object sender, EventArgs e)
        {
            try
            {
                switch (mDormerTyp)
                {
                    case eDormerTypes.DormerHip:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorWalmNoSchlepp"));
                        break;
                    case eDormerTypes.DormerShed:
                        RoofPartialBaseW Shed = mDormer.GetPartialRoof(0);
                        ProjectData.InitTheBattenCallBackComplete();
                        if (Shed.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                        {
                            mbDoNotCompute = false;
                            InvalidateBuffer();
                        }
                        break;
                    case eDormerTypes.DormerSaddel:
                        MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("ErrorSattelNoSchlepp"));
                        break;
                    case eDormerTypes.DormerTriangle:
                        MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("ErrorSpitzNoSchlepp"));
                        break;
                    case eDormerTypes.DormerArc:
                        MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("ErrorRundNoSchlepp"));
                        break;
                    case eDormerTypes.DormerTrapezoid:
                        RoofPartialBaseW TrapezSchlepp = mDormer.GetPartialRoof(0);
                        ProjectData.InitTheBattenCallBackComplete();
                        if (TrapezSchlepp.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                        {
                            mbDoNotCompute = false;
                            InvalidateBuffer();
                        }
                        break;
                    case eDormerTypes.DormerBat:
                        RoofPartialBaseW Fl = mDormer.GetPartialRoof(0);
                        ProjectData.InitTheBattenCallBackComplete();
                        if (Fl.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                        {
                            mbDoNotCompute = false;
                            InvalidateBuffer();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                ProjectData.ReleaseCallBackHelper();
            }
        }

        /// <summary>
        /// Penthouse width changes affect geometry, so the buffer is invalidated with
        /// mbDoNotCompute cleared.
        /// </summary>
        private void cbPenthouseCreateDiffWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPenthouseCreateDiffWidth.Checked != mValues.mbPenthouseCreateDiffWidth)
            {
                mValues.mbPenthouseCreateDiffWidth = cbPenthouseCreateDiffWidth.Checked;
                mbDoNotCompute = false;
                InvalidateBuffer();
            }

        }

        private void checkBoxPenthouseRafterCreate_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPenthouseRafterCreate.Checked != mValues.mbCheckCreateRafterPenthouse)
            {
                // While the buffer is invalidated, the attached-rafter flag is held false.
                // Afterwards it is set from the arcs checkbox, not from its previous value.
                mValues.mbCheckCreateRafterPenthouse = checkBoxPenthouseRafterCreate.Checked;
                mbDoNotCompute = true;
                mValues.mbCheckCreateRafterAttached = false;
                InvalidateBuffer();
                mValues.mbCheckCreateRafterAttached = chbCreateArcs.Checked;
            }
        }

        private void dbPenthouseRafterCentre_Leave(object sender, EventArgs e)
        {
            if (dbPenthouseRafterCentre.bValueOK && Math.Abs(dbPenthouseRafterCentre.dValue - mValues.mdRafterPenthouseDistance) > 0.01)
            {
                mValues.mdRafterPenthouseDistance = dbPenthouseRafterCentre.dValue;
                mbDoNotCompute = true;
                // Same pattern as the penthouse rafter checkbox: attached rafters are switched off
                // for the rebuild, then set to the arcs checkbox state.
                mValues.mbCheckCreateRafterAttached = false;
                InvalidateBuffer();
                mValues.mbCheckCreateRafterAttached = chbCreateArcs.Checked;
            }
        }

        private void cbShedTakeFromMain_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShedTakeFromMain.Checked != mValues.mbCheckPenthouseTakeFromMain)
            {
                mValues.mbCheckPenthouseTakeFromMain = cbShedTakeFromMain.Checked;
                mbDoNotCompute = true;
                mValues.mbCheckCreateRafterAttached = false;
                InvalidateBuffer();
                mValues.mbCheckCreateRafterAttached = chbCreateArcs.Checked;
            }
        }

        private void dbPenthouseRidgeWidth_Leave(object sender, EventArgs e)
        {
            if (dbPenthouseRidgeWidth.bValueOK && Math.Abs(dbPenthouseRidgeWidth.dValue - mValues.mdPenthouseRidgeWidth) > 0.01)
            {
                mValues.mdPenthouseRidgeWidth = dbPenthouseRidgeWidth.dValue;
                mbDoNotCompute = false;
                InvalidateBuffer();
            }
        }

        /// <summary>
        /// Stores the flag and rebuilds each time the event fires, without comparing against the
        /// old value.
        /// </summary>
        private void chbRoofSillCreate_CheckedChanged(object sender, EventArgs e)
        {
            mValues.mbRSillCreate = chbRoofSillCreate.Checked;
            mbDoNotCompute = true;
            InvalidateBuffer();
        }

        /// <summary>
        /// Valley cutting only changes the model when sills are being created. Otherwise the value
        /// is just stored for later.
        /// </summary>
        private void chbRoofSillValleyCut_CheckedChanged(object sender, EventArgs e)
        {
            mValues.mbRSillValCut = chbRoofSillValleyCut.Checked;
            if (mValues.mbRSillCreate)
            {
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
        }

        /// <summary>
        /// The sill width is always stored. A rebuild happens only when sills are created and the
        /// value changed by more than 0.001.
        /// </summary>
        private void dbRoofSillWidth_Leave(object sender, EventArgs e)
        {
            if (mValues.mbRSillCreate && Math.Abs(dbRSillWidth.dValue - mValues.mdRSillWidth) > 0.001)
            {
                mValues.mdRSillWidth = dbRSillWidth.dValue;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
            else
            {
                mValues.mdRSillWidth = dbRSillWidth.dValue;
            }
        }

        private void dbRoofSillHeight_Leave(object sender, EventArgs e)
        {
            if (mValues.mbRSillCreate && Math.Abs(dbRSillHeight.dValue - mValues.mdRSillHeight) > 0.001)
            {
                mValues.mdRSillHeight = dbRSillHeight.dValue;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
            else
            {
                mValues.mdRSillHeight = dbRSillHeight.dValue;
            }
        }

        /// <summary>
        /// Unlike width and height, the sill offset triggers a rebuild even when no sill is
        /// created. Only the 0.001 tolerance is checked.
        /// </summary>
        private void dbRoofSillOffset_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbRSillOffset.dValue - mValues.mdRSillOffset) > 0.001)
            {
                mValues.mdRSillOffset = dbRSillOffset.dValue;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
            else
            {
                mValues.mdRSillOffset = dbRSillOffset.dValue;
            }
        }
        /// <summary>
        /// Only hip dormers have a hip partial roof, which is index 0. All other types show a
        /// message. The callback helper is released in finally in every case.
        /// </summary>
        private void button_Hip_Click(object sender, EventArgs e)
        {
            try
            {
                switch (mDormerTyp)
                {
                    case eDormerTypes.DormerHip:
                        RoofPartialBaseW Hip = mDormer.GetPartialRoof(0);
                        ProjectData.InitTheBattenCallBackComplete();
                        if (Hip != null)
                        {
                            if (Hip.ShowDialog(mLengthUnitIn, mDecimalsIn, mAngleUnitIn, mAngleDecimalIn))
                            {
                                mbDoNotCompute = false;
                                InvalidateBuffer();
                            }
                        }
                        break;
                    case eDormerTypes.DormerShed:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorSchleppNoWalm"));
                        break;
                    case eDormerTypes.DormerSaddel:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorSattelNoWalm"));
                        break;
                    case eDormerTypes.DormerTriangle:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorSpitzNoWalm"));
                        break;
                    case eDormerTypes.DormerArc:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorRundNoWalm"));
                        break;
                    case eDormerTypes.DormerTrapezoid:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorTrapNoWalm"));
                        break;
                    case eDormerTypes.DormerBat:
                        MessageBoxEx.Show(mStringMan.FindStringByKey("ErrorFlederNoWalm"));
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                ProjectData.ReleaseCallBackHelper();
            }
        }

        private void checkBoxHipRafterCreate_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxHipRafterCreate.Checked != mValues.mbCheckCreateRafterHip)
            {
                mValues.mbCheckCreateRafterHip = checkBoxHipRafterCreate.Checked;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
        }

        /// <summary>
        /// Edits the hip rafter profile of a hip dormer. Its parameters are taken from mValues and,
        /// where possible, from the hip beams already in the buffer tree. After the dialog closes,
        /// the buffer is rebuilt whether or not the dialog was confirmed.
        /// </summary>
        private void Click_button_Attached_HipRafter(object sender, EventArgs e)
        {
            try
            {
                if (mDormerTyp == eDormerTypes.DormerHip)
                {
                    AngleRafterParam Param = new AngleRafterParam();
                    Param.mBotGroove = mValues.mbHipRafterBotGroove;
                    Param.mDMove = mValues.mbHipRafterDMove;
                    Param.mGMove = mValues.mbHipRafterGMove;
                    // The rafter type code is set to 80306, the same code used below to find the
                    // beams in the buffer tree.
                    Param.mTyp = 80306;
                    Param.mSize.X = mValues.mdHipRafterWidth;
                    Param.mSize.Y = mValues.mdHipRafterHeight;
                    RoofSurfaceCollection Surf = RoofStyleFromTree.GetGlobalSurfaces87(TBuffer(), 0, false);
                    int DormerID = Beaver.Common.Roof.Dormer.DormerRafters.GetDormerID(TBuffer());
                    longArrayW Param22 = TBuffer().BOUGH_GetTreeIDArray(DormerID, 80121, 80121);
                    // The beam lookup only runs when the dormer node has exactly three children of
                    // code 80121. The second one (index 1) is used as the surface. Otherwise Param
                    // keeps the values taken from mValues.
                    if (Param22.Count == 3)
                    {
                        int SurfID = Param22.ItemVal(1);
                        longArrayW Param3 = TBuffer().BOUGH_GetTreeIDArray(SurfID, 80399, 80450);
                        if (Param3.Count > 0)
                        {
                            int pItemID = Param3.ItemVal(0);
                            longArrayW BeamIDs = TBuffer().BOUGH_GetTreeIDArray(pItemID, 80306, 80306);
                            for (int i = 0; i < BeamIDs.Count; i++)
                            {
                                RoofEdgePointW EP = Surf.FindEdgePoint(BeamIDs.ItemVal(i));
                                // Param is passed by reference for each beam found, so later beams
                                // can change the values set by earlier ones.
                                CmdPlaceAngleRafter.GetPlaceParam(TBuffer(), EP, ref Param);
                            }
                        }
                    }
                    ThroatRafter Dlg;
                    // Without an MDI parent, the dialog is built with the string manager and
                    // project tree passed in directly.
                    if (mMdiParent != null)
                    {
                        Dlg = new ThroatRafter(mMdiParent, Param, false, mValues.mHipRafterMaterial);
                    }
                    else
                    {
                        Dlg = new ThroatRafter(Param, false, mValues.mHipRafterMaterial, true, mStringMan, ProjectTree());
                    }
                    Dlg.ShowDialog();
                    // The values are written back only when the user confirms the dialog.
                    if (Dlg.isOK)
                    {
                        mValues.mbHipRafterBotGroove = Dlg.Param.mBotGroove;
                        mValues.mbHipRafterDMove = Dlg.Param.mDMove;
                        mValues.mbHipRafterGMove = Dlg.Param.mGMove;
                        mValues.mdHipRafterWidth = Dlg.Param.mSize.X;
                        mValues.mdHipRafterHeight = Dlg.Param.mSize.Y;
                        mValues.mHipRafterMaterial = Dlg.GetMaterial;
                    }
                    Dlg.Dispose();
                    Dlg = null;
                    mbDoNotCompute = true;
                    InvalidateBuffer();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbHipRafterCentre_Leave(object sender, EventArgs e)
        {
            if (dbHipRafterCentre.bValueOK && Math.Abs(dbHipRafterCentre.dValue - mValues.mdRafterHipDistance) > 0.01)
            {
                mValues.mdRafterHipDistance = dbHipRafterCentre.dValue;
                mbDoNotCompute = true;
                InvalidateBuffer();
            }
        }

        private void buVerge_Click(object sender, EventArgs e)
        {
            // Uses the left/default side. For shed dormers this opens partial roof 1.
            ComputeVerge87();
        }

        private void Click_buVergeLeft(object sender, EventArgs e)
        {
            ComputeVerge87(false);
        }

        private void Click_buVergeRight(object sender, EventArgs e)
        {
            ComputeVerge87(true);
        }

        /// <summary>
        /// Arc eave height, overhang and prick values change the arc geometry, so they invalidate
        /// the buffer with mbDoNotCompute cleared.
        /// </summary>
        private void dbArcEavesHeight_Leave(object sender, EventArgs e)
        {
            if (dbArcEavesHeight.bValueOK && Math.Abs(dbArcEavesHeight.dValue - mValues.mdArcEavesHeight) > 0.01)
            {
                mValues.mdArcEavesHeight = dbArcEavesHeight.dValue;
                mbDoNotCompute = false;
                InvalidateBuffer();
            }
        }

        private void dbArcEavesOverhang_Leave(object sender, EventArgs e)
        {
            if (dbArcEavesOverhang.bValueOK && Math.Abs(dbArcEavesOverhang.dValue - mValues.mdArcEavesOverhang) > 0.01)
            {
                mValues.mdArcEavesOverhang = dbArcEavesOverhang.dValue;
                mbDoNotCompute = false;
                InvalidateBuffer();
            }
        }

        private void dbArcPrick_Leave(object sender, EventArgs e)
        {
            if (dbArcPrick.bValueOK && Math.Abs(dbArcPrick.dValue - mValues.mdArcPrick) > 0.01)
            {
                mValues.mdArcPrick = dbArcPrick.dValue;
                mbDoNotCompute = false;
                InvalidateBuffer();
            }
        }

        /// <summary>
        /// The arch width is stored every time. A model refresh runs only when arcs are enabled and
        /// the value differs from mdValue.
        /// </summary>
        private void dbWidthArch_Leave(object sender, EventArgs e)
        {
            mValues.mdArchWidth = dbWidthArch.dValue;
            if (chbCreateArcs.Checked && dbWidthArch.dValue != mdValue)
            {
                RefreshModelBuffer(true, false);

                // A negative mdRafterAttachedDistance stands for a distance typed into the "circa"
                // box. The exact-distance box then shows its magnitude. For example, -80 is shown
                // as 80.
                if (mValues.mdRafterAttachedDistance < 0)
                {
                    dbDistArch.dValue = -mValues.mdRafterAttachedDistance;
                }
            }
        }

        private void dbHeightArch_Leave(object sender, EventArgs e)
        {
            mValues.mdArchHeight = dbHeightArch.dValue;
            if (chbCreateArcs.Checked && dbHeightArch.dValue != mdValue)
            {
                RefreshModelBuffer(true, false);
            }
        }

        private void dbDistArch_Leave(object sender, EventArgs e)
        {
            // Values of 1.0 or less are ignored. An accepted value is stored as a positive
            // distance even when arcs are disabled.
            if (dbDistArch.dValue != mdValue && dbDistArch.dValue > 1.0)
            {
                mValues.mdRafterAttachedDistance = dbDistArch.dValue;
                if (chbCreateArcs.Checked)
                {
                    RefreshModelBuffer(true, false);
                }
            }
        }

        /// <summary>
        /// The circa distance is stored negated, so typing 80 stores -80. This sign tells it apart
        /// from an exact distance. Values of 1.0 or less are ignored.
        /// </summary>
        private void dbDistArch_ca_Leave(object sender, EventArgs e)
        {
            if (dbDistArch_ca.dValue != mdValue && dbDistArch_ca.dValue > 1.0)
            {
                mValues.mdRafterAttachedDistance = -dbDistArch_ca.dValue;
                if (chbCreateArcs.Checked)
                {
                    RefreshModelBuffer(true, false);
                    // After the refresh, the exact-distance box shows the positive form, so
                    // entering 80 here displays 80 there.
                    dbDistArch.dValue = -mValues.mdRafterAttachedDistance;
                }
            }
        }
    }
}

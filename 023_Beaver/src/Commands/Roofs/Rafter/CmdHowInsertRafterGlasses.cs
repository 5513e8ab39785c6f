/*
 * Lets the user pick a roof surface and then covers it with glass plates laid between its rafters.
 * In step 1, picking is limited to roof surfaces, and mouse moves keep mRefPlane at the plane
 * placed for the item under the cursor. A left click on an item that has a plate polygon stores
 * mSurfaceID and opens a non-modal dialog that receives this command. While the dialog is open,
 * mDlgOpen blocks clicks; closing it with OK calls PlaceComponents, and every close returns to
 * step 1. CoordinatePreviewCreating and PlaceComponents share ReadRafterAxises and mRefPlane: both
 * cut the surface into strips between rafter axes, remove openings and make one plate per piece,
 * either as temporary boxes or as a new branch of the project tree with undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll;
using Beaver.Common;
using Beaver.Common.Roof;
using MCppLink;
using BeaverDll.Common;
using MCppRoof;
using Beaver.Forms.Roof;
using WW;

namespace Beaver.Commands.Roofs.Rafter
{
    internal class CmdHowInsertRafterGlasses : CmdMdiBase
    {
        /// <summary>
        /// Plane filled through Place_RunningPlane during step 1 mouse moves, and read by both
        /// plate builders for the thickness shift. It is reset to null on each step 1 move, so
        /// after the click it holds whatever was placed for the last hovered item.
        /// </summary>
        BeaverDll.Common.EqPlane mRefPlane = null;
        /// <summary>
        /// True while the glass dialog is showing; OnContainerClick ignores every click until
        /// dlg_FormClosed clears it.
        /// </summary>
        bool mDlgOpen = false;
        /// <summary>
        /// Scratch solid model reused by each preview: it is filled from the temporary tree, its
        /// objects are cloned into boxes, and then it is cleared.
        /// </summary>
        BeaverDll.View3D.D3DSolidModel mModel = new BeaverDll.View3D.D3DSolidModel();
        /// <summary>
        /// Tree ID of the picked roof surface; ReadRafterAxises starts its search for rafters from
        /// it.
        /// </summary>
        int mSurfaceID = -1;

        /// <summary>
        /// Loads the status texts for both steps and enters step 1 at once, so the command starts
        /// in surface picking.
        /// </summary>
        internal CmdHowInsertRafterGlasses(MDIParent parent,string cmdText)
            : base(parent)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.genRL.Dialog;
            SetStep1();
         }

        #region *** Step 1 ***

        /// <summary>
        /// Puts the command into surface picking: it clears preview boxes and running objects, then
        /// limits picking to roof surfaces. Called at start, on a right click back from step 2, and
        /// after each dialog close.
        /// </summary>
        void SetStep1()
        {
            try
            {
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.cCTTree;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();
                mStep = 1;
                ShowCurrendStatus();
                // Both filters are cleared before the new pick filter is set, so no filter left
                // over from an earlier command affects the choice.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(ProjectData.RoofSurfacesCol(false, false, true, true));
                Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }
        #endregion

        #region *** Step 2 ***

        /// <summary>
        /// Shows the dialog without blocking, so this command stays active while the user edits;
        /// completion is driven by dlg_FormClosed, not by a return value.
        /// </summary>
        void SetStep2()
        {
            mStep = 2;
            ShowCurrendStatus();

            var dlg = new CreateRoofGlassesDlg(mMdiParent, mSurfaceID, this);
            dlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(dlg_FormClosed);
            dlg.TopMost = true;
            dlg.Show(); 
            // The what bar and the Escape key stay off while the dialog is open; dlg_FormClosed
            // turns both back on.
            mMdiParent.SetWhatBarEnable(false, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            mDlgOpen = true;
        }
        #endregion

        #region *** Common ***

        /// <summary>
        /// Writes the command name and, when the current step has a text, the to-do line with
        /// mTextStepExt appended.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string strItem = getStepText(mStep);
            if (strItem.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strItem + mTextStepExt);
        }
        #endregion

        /// <summary>
        /// In step 1, each move drops the last reference plane and boxes, and places a new running
        /// plane into mRefPlane when an item is under the cursor. Dragging or a held right button
        /// skips this, but the boxes are refreshed in every case.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mRefPlane = null;
                            Mdi.view.ClearBoxes();
                            if (mCurrentTreeID >= 0)
                            {
                                Place_RunningPlane(ref mRefPlane);
                            }
                            break;
                        default: break;
                    }
                }
                Mdi.view.RefreshBoxes();
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        /// <summary>
        /// A right click steps back through the pre-decrement: for example, a right click in step 1
        /// makes mStep 0, which clears the view and leaves the command. A left click in step 1
        /// accepts the hovered item only if it has a plate polygon.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            // Clicks are ignored while the dialog is open, so the view cannot change the step
            // underneath it.
            if (mDlgOpen)
                return;

            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                switch (--mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                    case 1: SetStep1();
                        break;
                    case 2: SetStep2();
                        break;
                    default: break;
                }
                return;
            }
            if (mChildView.IsBeingDragged) return;

            switch (mStep)
            {
                case 1:
                    if (mCurrentTreeID < 0)
                        return;

                    // Only items that yield a plate polygon are accepted; any other hovered item
                    // leaves the command in step 1.
                    if (Beaver.Common.TreeCNC.GetPlatePolygon87(Mdi.NcTree, mCurrentTreeID) != null)
                    {
                        mSurfaceID = mCurrentTreeID;
                        SetStep2();

                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Shows the plates as boxes only: it builds them in a throwaway tree with a fixed name and
        /// no material, turns that tree into solids, and adds clones of the solids to the box
        /// collection. Strip edges are offset along X in surface coordinates with fixed margins of
        /// 1000, not perpendicular to each axis as in PlaceComponents.
        /// </summary>
        internal void CoordinatePreviewCreating(RoofSurface surPoly, double rafterDis, double thick, int rafterStep)
        {
            try
            {
                // Old preview boxes are removed first, so repeated calls replace the preview
                // instead of stacking it.
                Mdi.view.ClearBoxes();
                EqRayArrayW axises = ReadRafterAxises(surPoly);
                // With no rafter axes there is nothing to cut; the finally block still refreshes
                // the view.
                if (axises == null || axises.Count == 0)
                    return;
                var parentMtx = new Matrix43(surPoly.matrix43W);
                VecXYZ n = VecXYZ.Normalize(mRefPlane.N);
                // With a downward normal, the thickness is negated, so the half-thickness shift
                // from GetThickMoveMatrix always ends up with a non-negative Z part.
                if (n.Z < 0)
                {
                    n.Z = -n.Z;
                    thick = -thick;
                }
                NCTreeStructW obTree = new NCTreeStructW();
                // The temporary tree gets one logical node that holds every preview plate; the
                // current node and layer set here decide where PLATE_Create puts the plates.
                int component = obTree.NODE_CreateLogicalClient(0, "Glasses", new MCppLink.Matrix43W());
                obTree.NODE_SetAsCurrent(component);
                obTree.NODE_SetMachineNumber(20001);
                obTree.NODE_SelectComponent("LAYER_PLATE");
                Matrix43W ThickMove = GetThickMoveMatrix(surPoly, thick * 0.5);

                // Starts at -1 and advances by rafterStep. Index -1 builds the strip before the
                // first used axis, an index in the last step builds the strip after the last axis,
                // and every other index builds the strip between axis i and axis i+rafterStep.
                // Example: 4 axes with step 1 give i = -1, 0, 1, 2, 3, which is five strips.
                for (int i = -1; i < axises.Count; i += rafterStep)
                {
                    PolygonW clipper = new PolygonW();
                    // Left strip: it runs from 1000 left of the axis to rafterDis left of it, and
                    // reaches 1000 past both ends of the axis in Y.
                    if (i == -1)
                    {
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX - rafterDis, axises.Item(i + rafterStep).OrgY - 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX + axises.Item(i + rafterStep).DirX - rafterDis, axises.Item(i + rafterStep).OrgY + axises.Item(i + rafterStep).DirY + 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX + axises.Item(i + rafterStep).DirX - 1000, axises.Item(i + rafterStep).OrgY + axises.Item(i + rafterStep).DirY + 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX - 1000, axises.Item(i + rafterStep).OrgY - 1000, 0));
                    }
                    else if (i >= axises.Count - rafterStep)
                    {
                        // Right strip: the mirror of the left one, running from rafterDis right of
                        // the axis out to 1000 right of it.
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + 1000, axises.Item(i).OrgY - 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + axises.Item(i).DirX + 1000, axises.Item(i).OrgY + axises.Item(i).DirY + 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + axises.Item(i).DirX + rafterDis, axises.Item(i).OrgY + axises.Item(i).DirY + 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + rafterDis, axises.Item(i).OrgY - 1000, 0));
                    }
                    else
                    {
                        // Axes whose origins lie within 0.5 of each other in X count as one, so no
                        // strip is built between them.
                        if (Math.Abs(axises.Item(i).OrgX - axises.Item(i + rafterStep).OrgX) < 0.5)
                            continue;
                        // Middle strip: it runs from rafterDis right of axis i to rafterDis left
                        // of axis i+rafterStep, stretched 1000 past the axis ends. Example: axes
                        // at x=0 and x=800 with rafterDis 30 give a strip from x=30 to x=770.
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + axises.Item(i).DirX + rafterDis, axises.Item(i).OrgY + axises.Item(i).DirY + 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + rafterDis, axises.Item(i).OrgY - 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX - rafterDis, axises.Item(i + rafterStep).OrgY - 1000, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX + axises.Item(i + rafterStep).DirX - rafterDis,
                            axises.Item(i + rafterStep).OrgY + axises.Item(i + rafterStep).DirY + 1000, 0));
                    }
                    // The strip is cut to the surface outline with tolerance 1.0; the result can
                    // be several pieces, and each piece left after openings are removed becomes
                    // its own plate.
                    PolygonArrayW crossItems = PolygonW.BoolIntersection(surPoly, clipper, 1.0);

                    if (crossItems != null && crossItems.Count >= 1)
                    {
                        // A strip that overlaps openings is swapped for its difference with all of
                        // them at once. Strips that touch no opening go into the temporary list as
                        // they are.
                        if (surPoly.Holes != null)
                        {
                            PolygonArrayW tempCrossItems = new PolygonArrayW();
                            for (int qq = 0; qq < crossItems.Count; qq++)
                            {
                                PolygonArrayW clips = new MCppLink.PolygonArrayW();
                                for (int qBin = 0; qBin < surPoly.Holes.Count(); qBin++)
                                {
                                    PolygonArrayW res = PolygonW.BoolIntersection(crossItems.Item(qq), surPoly.Holes.Item(qBin), 1.0);
                                    if (res != null && res.Count >= 1)
                                    {
                                        clips.Add(surPoly.Holes.Item(qBin));
                                    }
                                }
                                if (clips.Count > 0)
                                {
                                    PolygonArrayW res1 = PolygonW.BoolDifference(crossItems.Item(qq), clips, true, 1.0);
                                    // An empty difference, such as a piece lying wholly inside an
                                    // opening, adds nothing for that piece.
                                    if (res1 != null && res1.Count > 0)
                                    {
                                        for (int ww = 0; ww < res1.Count; ww++)
                                        {
                                            tempCrossItems.Add(res1.Item(ww));
                                        }
                                    }
                                }
                                else
                                {
                                    tempCrossItems.Add(crossItems.Item(qq));
                                }
                            }
                            if (tempCrossItems != null && tempCrossItems.Count > 0)
                            {
                                crossItems = tempCrossItems;
                            }
                        }

                        for (int cs = 0; cs < crossItems.Count; cs++)
                        {
                            // The component is made current again before each plate, so every
                            // plate is created under the same node, whatever PLATE_Create left
                            // current.
                            obTree.NODE_SetAsCurrent(component);
                            obTree.PLATE_Create("Glasfläche", crossItems.Item(cs), 83010, thick, ThickMove);
                        }


                    }
                }
                // Solids are built from the temporary tree and cloned as import/export boxes with
                // material item 0; mModel is then cleared so the next preview starts empty.
                mModel.CreateFromNCTreeStruct(obTree, false);
                foreach (var ob in mModel.objCollection)
                {
                    var newOb = ob.Clone();
                    newOb.mMaterialItem = 0;
                    newOb.mBoxTyp = eBoxTypes.cCTImportExport;
                    mMdiParent.D3DModelCache.boxCollection.Add(newOb);
                }
                mModel.Clear(true);
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
            finally
            {
                // Runs even after an early return or an error, so the view always shows the
                // current box set.
                Mdi.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Returns the surface matrix with its origin moved by thick along the unit normal of
        /// mRefPlane; both callers pass a signed half of the plate thickness. Example: normal
        /// (0,0,2), thick 20 and origin (0,0,100) give origin (0,0,120). On any error it logs and
        /// returns null.
        /// </summary>
        Matrix43W GetThickMoveMatrix(RoofSurface surface, double thick)
        {
            try 
	        {
                VecXYZ N = new VecXYZ(mRefPlane.N);
                N.Normalize();
                N *= thick;
                var newMtx = new Matrix43( surface.matrix43W);
                var org = newMtx.NewOrigin;
                newMtx.SetOrigin(N.X + org.X, N.Y + org.Y, N.Z + org.Z);
                return newMtx.ConvertW();

	        }
	        catch (Exception ee)
	        {
                Globals.AddError(ee);
	        }
            return null;
        }

        /// <summary>
        /// Builds the real glass plates: one plate per strip piece between rafter axes, each named
        /// and given the chosen material, placed under a glass node in a branch that carries the
        /// current build section's matrix. The branch is then inserted into the project tree with
        /// an undo entry. Strip edges are built perpendicular to each axis, so the strips follow
        /// slanted axes.
        /// </summary>
        internal void PlaceComponents(RoofSurface surPoly, double rafterDis, string name, double thick, string materialName, string visuMatName, int rafterStep)
        {
            try
            {
                Mdi.view.ClearBoxes();
                EqRayArrayW axises = ReadRafterAxises(surPoly);
                if (axises == null || axises.Count == 0)
                    return;
                var parentMtx = new Matrix43(surPoly.matrix43W);
                VecXYZ n = VecXYZ.Normalize(mRefPlane.N);
                // The shift of half the thickness always has a non-negative Z part: with a
                // downward normal, the factor becomes -0.5 and the shift points against the
                // normal.
                double sideTrans = 0.5;
                if (n.Z < 0)
                {
                    n.Z = -n.Z;
                    sideTrans = -0.5;
                }
                NCTreeStructW obTree = new NCTreeStructW();
                // The new branch gets a root node carrying the matrix of the current build
                // section, with the glass node below it; all plates go under the glass node.
                int cuttingPlan = obTree.NODE_CreateLogicalClient(0, "hn", mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID));
                int component = obTree.NODE_CreateLogicalClient(cuttingPlan, mMdiParent.StrMan.FindStringByKey("glass"), new MCppLink.Matrix43W());
                obTree.SetPlacingTyp(false);
                obTree.NODE_SetAsCurrent(component);
                obTree.NODE_SetMachineNumber(20001);
                obTree.NODE_SelectComponent("LAYER_PLATE");
                Matrix43W ThickMove = GetThickMoveMatrix(surPoly, thick * sideTrans);

                // The material can be null; plates are then left without one.
                SolidObjMaterialW sMaterial = mMdiParent.NcTree.StandardMaterialCreateFrom(materialName, visuMatName);
                for (int i = -1; i < axises.Count; i += rafterStep)
                {
                    PolygonW clipper = new PolygonW();
                    if (i == -1)
                    {
                        // Left strip: org is the axis direction tripled so the strip reaches past
                        // the surface. The strip lies left of the axis, from rafterDis away out to
                        // a perpendicular distance equal to the length of org.
                        VecXY org = new VecXY(axises.Item(i + 1).DirX, axises.Item(i + 1).DirY);
                        org *= 3;
                        VecXY dir = new VecXY(-org.Y, org.X);
                        VecXY dis = VecXY.Normalize(dir) * rafterDis;
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX - org.X + dis.X, axises.Item(i + rafterStep).OrgY - org.Y + dis.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX + org.X + dis.X, axises.Item(i + rafterStep).OrgY + org.Y + dis.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX + org.X + dir.X,
                            axises.Item(i + rafterStep).OrgY + org.Y + dir.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX - org.X + dir.X, axises.Item(i + rafterStep).OrgY - org.Y + dir.Y, 0));
                    }
                    else if (i >= axises.Count - rafterStep)
                    {
                        // Right strip: it lies to the right of the last used axis, starting
                        // rafterDis from the axis.
                        VecXY org = new VecXY(axises.Item(i).DirX, axises.Item(i).DirY);
                        org *= 3;
                        VecXY X = new VecXY(org.Y, -org.X);
                        VecXY dis = VecXY.Normalize(X) * rafterDis;
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX - org.X + X.X, axises.Item(i).OrgY - org.Y + X.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + org.X + X.X, axises.Item(i).OrgY + org.Y + X.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + org.X + dis.X,
                            axises.Item(i).OrgY + org.Y + dis.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX - org.X + dis.X, axises.Item(i).OrgY - org.Y, 0));
                    }
                    else
                    {
                        // As in the preview, axes with nearly equal X origins build no strip
                        // between them.
                        if (Math.Abs(axises.Item(i).OrgX - axises.Item(i + rafterStep).OrgX) < 0.5)
                            continue;
                        VecXY org = new VecXY(axises.Item(i).DirX, axises.Item(i).DirY);
                        org *= 3;
                        VecXY org_2 = new VecXY(axises.Item(i + rafterStep).DirX, axises.Item(i + rafterStep).DirY);
                        org_2 *= 3;
                        // ddd and ddd_2 are the right-hand normals of the two axes, scaled to
                        // rafterDis. Example: axes at (0,0) and (800,0), both with direction
                        // (0,1000) and rafterDis 30, give corners at x=30 and x=770, with y from
                        // -3000 to 3000.
                        VecXY ddd = VecXY.Normalize(new VecXY(org.Y, -org.X)) * rafterDis;
                        VecXY ddd_2 = VecXY.Normalize(new VecXY(org_2.Y, -org_2.X)) * rafterDis;

                        clipper.Add(new PolyPointW(axises.Item(i).OrgX + org.X + ddd.X, axises.Item(i).OrgY + org.Y + ddd.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i).OrgX - org.X + ddd.X, axises.Item(i).OrgY - org.Y + ddd.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX - org_2.X - ddd_2.X, axises.Item(i + rafterStep).OrgY - org_2.Y - ddd_2.Y, 0));
                        clipper.Add(new PolyPointW(axises.Item(i + rafterStep).OrgX + org_2.X - ddd_2.X,
                            axises.Item(i + rafterStep).OrgY + org_2.Y - ddd_2.Y, 0));
                    }
                    PolygonArrayW crossItems = PolygonW.BoolIntersection(surPoly, clipper, 1.0);
                    if (crossItems != null && crossItems.Count >= 1)
                    {
                        if (surPoly.Holes != null)
                        {
                            PolygonArrayW tempCrossItems = new PolygonArrayW();
                            for (int qq = 0; qq < crossItems.Count; qq++)
                            {
                                PolygonArrayW clips = new PolygonArrayW();
                                for (int qBin = 0; qBin < surPoly.Holes.Count(); qBin++)
                                {
                                    PolygonArrayW res = PolygonW.BoolIntersection(crossItems.Item(qq), surPoly.Holes.Item(qBin), 1.0);
                                    if (res != null && res.Count >= 1)
                                    {
                                        clips.Add(surPoly.Holes.Item(qBin));
                                    }
                                }
                                if (clips.Count > 0)
                                {
                                    PolygonArrayW res1 = PolygonW.BoolDifference(crossItems.Item(qq), clips, true, 1.0);
                                    if (res1 != null && res1.Count > 0)
                                    {
                                        for (int ww = 0; ww < res1.Count; ww++)
                                        {
                                            tempCrossItems.Add(res1.Item(ww));
                                        }
                                    }
                                }
                                else
                                {
                                    tempCrossItems.Add(crossItems.Item(qq));
                                }
                            }
                            if (tempCrossItems != null && tempCrossItems.Count > 0)
                            {
                                crossItems = tempCrossItems;
                            }
                        }

                        for (int cs = 0; cs < crossItems.Count; cs++)
                        {
                            // The glass node is made current for each plate; the new plate is then
                            // made current only to attach the material, which is why the glass
                            // node must be made current again on the next pass.
                            obTree.NODE_SetAsCurrent(component);
                            int idPlate = obTree.PLATE_Create(name, crossItems.Item(cs), 83010, thick, ThickMove);
                            if (obTree.NODE_SetAsCurrent(idPlate))
                            {
                                if(sMaterial!=null)
                                    obTree.NODE_SetMaterial(sMaterial);
                            }
                        }


                    }
                }
                // The branch's IDs are moved past the project tree's last ID before either
                // insertion below uses them.
                obTree.MoveIDs(component, mMdiParent.NcTree.GetLastID());
                // A separate tree holds the branch for the undo entry; it is filled before the
                // branch goes into the project tree.
                NCTreeStructW tree = new NCTreeStructW(false);

                tree.BOUGH_InsertNode(0, true, obTree, mMdiParent.NcTree.GetLastID());
                Undo.UndoNcTreeObj undo = new Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Place);
                undo.text = mTextFunction;
                undo.AddPartialTree(tree, mMdiParent.NcTree.GetLastID(), mMdiParent.NcTree.GetLastID());
                // The branch is inserted under the current build section, its view objects are
                // created and the solid model is rebuilt; the undo entry is added afterwards only
                // if it was not disposed.
                var curID = mMdiParent.NcTree.BOUGH_InsertNode(mMdiParent.project.CurrentBuildSectionID, true, obTree, mMdiParent.NcTree.GetLastID());
                mMdiParent.view.CreateBoughObjects87(curID);
                mMdiParent.view.UpdateSolidModel();
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);

            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
            finally
            {
                Mdi.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Collects the rafter axes of the picked surface in the surface's own 2D coordinates. It
        /// finds the enclosing node of the listed type above mSurfaceID, reads an axis for each
        /// beam of the two listed types below it, flips axes that point down, maps both ends
        /// through the surface's inverse matrix, sorts the rays and clips them to the surface
        /// outline. It logs and returns null on error, which both callers treat like having no
        /// axes.
        /// </summary>
        EqRayArrayW ReadRafterAxises(RoofSurface surPoly) 
        {
            try 
	        {
                int forest = mMdiParent.NcTree.NODE_FindParent(mSurfaceID, 80004);
                longArrayW openItems = new longArrayW();
                openItems.Add(10006);
                openItems.Add(10007);
                longArrayW ress = mMdiParent.NcTree.BOUGH_GetTreeIDArray(forest, openItems);
                List<EqRay> axises = new List<EqRay>();
                for (int i = 0; i < ress.Count; i++)
                {
                    FormularCut rafter = new FormularCut(mMdiParent.NcTree, ress.ItemVal(i),ePageTypes.cBeamsRoof);
                    // Each axis is taken at half of the beam's sizeZ.
                    axises.Add( rafter.GetAxis(0, rafter.sizeZ * 0.5));
                }
                for (int i = 0; i < axises.Count; i++)
                {
                    // Downward axes are reversed so every axis runs with Z rising. Example: a ray
                    // from z=3000 to z=0 becomes one from z=0 to z=3000.
                    if (axises[i].Dir.Z<0)
                    {
                        axises[i] = new EqRay(axises[i].NewP2, axises[i].NewP1);
                    }                   
                }
                EqRayArrayW orgauges = new EqRayArrayW();
                foreach (var item in axises)
                {
                    // Only the 2D part of each end is kept after the inverse surface transform;
                    // the ray's direction is the difference between the mapped end and the mapped
                    // start.
                    VecXY p1 = surPoly.mMatrixInv.MultPoint2(item.Org);
                    VecXY p2 = surPoly.mMatrixInv.MultPoint2(item.NewP2);
                    EqRayW newRay = new EqRayW( p1.X, p1.Y, p2.X - p1.X, p2.Y - p1.Y);
                    orgauges.Add(newRay);
                }
                BubbleSort.Sort(orgauges);
                // Clipping uses an empty hole list; openings are handled later by the plate
                // builders.
                return MCppRoof.RoofSurfaceW.ClippLines(orgauges, surPoly, new PolygonArrayW(), 1);
            }
	        catch (Exception ee)
	        {
               Globals.AddError(ee);
	        }
            return null;
        }

        /// <summary>
        /// Runs on every close of the dialog, and places plates only when the dialog reports OK,
        /// with RafterCnt passed as the step between used axes. The finally block always turns the
        /// what bar and Escape back on, removes the preview boxes and returns to step 1, even if
        /// placing failed.
        /// </summary>
        void dlg_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                var dlg = sender as CreateRoofGlassesDlg;
                if (dlg.isOK)
                {
                    PlaceComponents(dlg.mNewPoly, dlg.RafterDis, dlg.TimberName, dlg.Thick, dlg.Material, dlg.VisuMat, dlg.RafterCnt);
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
            finally
            {
                mDlgOpen = false;
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                Mdi.view.ClearBoxes();
                Mdi.view.RefreshBoxes();
                SetStep1();
            }
        }
    }
}

/*
 * Bevels or trims one edge of a plate polygon through a click sequence. Step 1 picks a model edge;
 * step 2 picks a surface, and that surface's tilt against the plate becomes the new edge angle.
 * OnContainerClick moves mStep forward or back, and OnContainerMouseMove highlights the edge or
 * surface under the cursor while mStep is at most 2. ShowParamsDialog derives the angle and passes
 * it to TrimPlatePolygon, which writes mPoly2 into the preview tree mTree and shows the result as
 * a highlight box. With mTrimOnPlane set, the edge is also cut along the picked plane and a
 * further click finishes the command. Otherwise a dialog confirms the angle and ReplaceComponent
 * writes mPoly2 into the main tree with an undo entry.
 */
using System;
using System.Windows.Forms;
using Beaver.Forms;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands.Generell
{
    public class CmdTrimPlatePolygon_BevelEdge : CmdTrimPlatePolygon
    {
        /// <summary>
        /// TrimOnPlane chooses between cutting the edge along the picked plane and only setting its
        /// angle; the two step texts name the edge pick and then the plane pick that
        /// ShowCurrendStatus displays.
        /// </summary>
        public CmdTrimPlatePolygon_BevelEdge(MDIParent parent, bool TrimOnPlane, object sender) : base(parent)
        {
            this.AktSender = sender;
            this.mTrimOnPlane = TrimOnPlane;
            this.mTextFunction = this.mMdiParent.mnuBevelPlateEdge.Text;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.Kante_Sel;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.Ebene_Sel;
            base.ShowCurrendStatus();
        }

        /// <summary>
        /// A right click moves mStep back one stage and undoes that stage's display; a left click
        /// moves forward and runs the action of the stage just reached. Clicks that end a view drag
        /// are ignored, and exceptions are logged rather than passed to the UI.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.mChildView.IsBeingDragged)
                {
                    if (this.mMouseButtonRigth)
                    {
                        int mStep;
                        CmdTrimPlatePolygon_BevelEdge mStep2 = this;
                        mStep = mStep2.mStep;
                        mStep2.mStep = mStep - 1;
                        mStep = this.mStep;
                        // Going back to 0 calls ResetRaltaliaSurface, going back to 1 restarts the
                        // edge pick, and going back to 2 clears the picked surface box so another
                        // surface can be chosen.
                        if (mStep == 0)
                        {
                            this.mMdiParent.ResetRaltaliaSurface();
                            return;
                        }
                        if (mStep == 1)
                        {
                            this.SetStep1();
                            return;
                        }
                        if (mStep != 2)
                        {
                            return;
                        }
                        this.mMdiParent.view.ClearBoxes();
                        this.mMdiParent.view.RefreshBoxes();
                        base.ShowCurrendStatus();
                        return;
                    }
                    else
                    {
                        int mStep;
                        CmdTrimPlatePolygon_BevelEdge mStep3 = this;
                        mStep = mStep3.mStep;
                        mStep3.mStep = mStep + 1;
                        mStep = this.mStep;
                        if (mStep != 2)
                        {
                            if (mStep == 3)
                            {
                                // The surface box set during mouse move is the picked plane; if
                                // there is none, the click is rejected and the command keeps
                                // waiting for a surface.
                                if (this.mMdiParent.D3DModelCache.boxCollection.Count == 0)
                                {
                                    this.mStep = 2;
                                    return;
                                }
                                this.ShowParamsDialog();
                                return;
                            }
                            else
                            {
                                if (mStep != 4)
                                {
                                    return;
                                }
                                // In trim-on-plane mode, ShowParamsDialog leaves the preview
                                // waiting for this confirming click; afterwards the command starts
                                // over at the edge pick.
                                this.FinishCommand();
                                this.SetStep1();
                                return;
                            }
                        }
                        else
                        {
                            // InitPlateComponents runs only when an edge was under the cursor at
                            // the click.
                            if (this.mCurrentModelEdge != null)
                            {
                                this.InitPlateComponents(true);
                            }
                            // The edge pick counts only if it resolved to a polygon index with a
                            // negative mItem. mPoly2 then starts as the plate polygon read from
                            // the tree, and the pick filter is cleared for the plane pick;
                            // otherwise mItem is reset and the command returns to step 1.
                            if (this.mIndex != -1 && this.mItem < 0)
                            {
                                this.mPoly2 = this.mMdiParent.NcTree.PLATE_GetPolygon(-1);
                                this.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                                base.ShowCurrendStatus();
                                return;
                            }
                            this.mItem = -1;
                            this.mStep = 1;
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Hover feedback runs only during the two pick stages, so from step 3 on the trimmed
        /// preview stays on screen.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mStep <= 2)
            {
                try
                {
                    base.OnContainerMouseMove(sender, e);
                    // A negative mCurrentTreeID means nothing pickable is under the cursor, so the
                    // stale highlight of the current stage is removed.
                    if (this.mCurrentTreeID < 0)
                    {
                        if (this.mStep == 1)
                        {
                            this.mMdiParent.view.ClearRunningObjs();
                        }
                        else
                        {
                            this.mMdiParent.view.ClearBoxes();
                        }
                        this.mMdiParent.view.RefreshBoxes();
                    }
                    else if (this.mStep == 1)
                    {
                        this.mMdiParent.view.ClearRunningObjs();
                        if (this.mCurrentModelEdge != null)
                        {
                            // Step 1 shows the candidate edge as a blue running line.
                            this.mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(this.mCurrentModelEdge, System.Drawing.Color.Blue));
                            this.mMdiParent.view.RefreshRunnings();
                        }
                    }
                    else
                    {
                        this.mMdiParent.view.ClearBoxes();
                        // Step 2 marks the surface hit at the cursor as a box; boxCollection[0]
                        // later supplies the plane normal for the angle.
                        if (this.mMdiParent.view.SetBoxElement(eBoxTypes.Surface, this.mCurrentInterPoint.P, this.mCurrentTreeID))
                        {
                            this.mMdiParent.view.RefreshBoxes();
                        }
                    }
                }
                catch (Exception exception)
                {
                    Globals.AddError(exception);
                }
            }
        }

        /// <summary>
        /// This is the live preview for an angle; values above 89 degrees are ignored, matching the
        /// -89..89 range that ShowParamsDialog produces.
        /// </summary>
        public override void Preview_Arc(double dAngle)
        {
            if (dAngle <= 89.0)
            {
                this.TrimPlatePolygon(dAngle);
            }
        }

        /// <summary>
        /// Derives the edge angle from the picked plane and previews it. It then either waits for a
        /// confirming click (trim on plane) or lets the user adjust the angle in a dialog. A
        /// failure sends mStep back to 2 so another plane can be picked.
        /// </summary>
        private void ShowParamsDialog()
        {
            // The plane normal is taken into the plate's local frame; its angle to the local Z
            // axis is the plane's tilt against the plate. For example, a normal tilted 60 degrees
            // gives num 60.
            VecXYZ vecXYZ = this.mMatrix.MultVec(this.mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint.N);
            double num = Math.Acos(VecXYZ.Dot(vecXYZ, new VecXYZ(0f, 0f, 1f))) / 3.1415926535897931 * 180.0;
            // NaN from Acos, or a tilt within 1 degree of 0 or 180, means the plane lies parallel
            // to the plate and cannot bevel the edge.
            if (double.IsNaN(num) || Math.Abs(num) < 1.0 || num > 179.0)
            {
                this.mStep = 2;
                return;
            }
            PolyPointW polyPointW5 = this.mPoly.Item(this.mIndex);
            PolyPointW polyPointW2;
            // The edge end point wraps to point 0 after the last point.
            if (this.mIndex + 1 == this.mPoly.Count)
            {
                polyPointW2 = this.mPoly.Item(0);
            }
            else
            {
                polyPointW2 = this.mPoly.Item(this.mIndex + 1);
            }
            // The vector (y1-y2, x2-x1) is the edge direction turned 90 degrees left in the plate
            // plane, and the sign of its dot with the normal decides which way the bevel leans. A
            // 60-degree tilt gives -30 when the dot is negative and 30 otherwise, so the result
            // stays within -89..89.
            if (VecXYZ.Dot(vecXYZ, new VecXYZ(polyPointW5.Y - polyPointW2.Y, polyPointW2.X - polyPointW5.X, 0.0)) < 0.0)
            {
                num -= 90.0;
            }
            else
            {
                num = 90.0 - num;
            }
            if (Math.Abs(num) > 89.0)
            {
                // Falls back to the angle already stored in Z of the edge's start point.
                num = this.mPoly.Item(this.mIndex).Z;
            }
            if (!this.TrimPlatePolygon(num))
            {
                this.mStep = 2;
                return;
            }
            if (this.mTrimOnPlane)
            {
                this.mTextStep3 = this.mMdiParent.StrMan.genRL.Ausw_Best;
                base.ShowCurrendStatus();
                return;
            }
            // Only an accepted dialog writes mPoly2 to the main tree; either way the command then
            // restarts at the edge pick.
            using (AuxLineAngleDlg auxLineAngleDlg = new AuxLineAngleDlg(this, num))
            {
                auxLineAngleDlg.ShowDialog();
                if (auxLineAngleDlg.isOK)
                {
                    this.ReplaceComponent();
                }
            }
            this.SetStep1();
        }

        /// <summary>
        /// Writes mPoly2, with dAngle on the picked edge, into the preview tree mTree and shows the
        /// resulting solid as a highlight box. In trim-on-plane mode, the edge's two end points are
        /// first moved to where the neighbouring edges meet the picked plane. Returns false only
        /// when both of those intersections come back null.
        /// </summary>
        private bool TrimPlatePolygon(double dAngle)
        {
            if (this.mTrimOnPlane)
            {
                int count = this.mPoly.Count;
                // Neighbour indices wrap around; for example, with 4 points and mIndex 3 they are
                // iPrev 2, iNext 0 and iNext2 1.
                int iPrev = (this.mIndex + count - 1) % count;
                int iNext = (this.mIndex + 1) % count;
                int iNext2 = (this.mIndex + 2) % count;
                // These points are transformed as 3D positions below, while Z carries the edge
                // angle in these polygons. Z is therefore zeroed, in mPoly itself, so the rays
                // stay in the plate plane.
                this.mPoly.Item(this.mIndex).Z = 0.0;
                this.mPoly.Item(iPrev).Z = 0.0;
                // The plane is scaled by 100, the same factor applied to model points before
                // mMatrix in the edge-move command.
                EqPlane mIdentPoint = this.mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint * 100.0;
                Matrix43 mat = new Matrix43(this.mTree.NODE_GetCurrentMatrix());
                // The previous edge line is taken into world coordinates through the node matrix;
                // its hit with the plane, brought back through mMatrix, becomes the edge's new
                // start point.
                EqRay ray = new EqRay(mat.MultPoint(this.mPoly.Item(iPrev)), mat.MultPoint(this.mPoly.Item(this.mIndex)));
                VecXYZ vecXYZ = this.mMatrix.MultPoint(VecXYZ.IntersectionLinePlane(ray, mIdentPoint));
                if (vecXYZ != null)
                {
                    this.mPoly2.Item(this.mIndex).X = vecXYZ.X;
                    this.mPoly2.Item(this.mIndex).Y = vecXYZ.Y;
                }
                this.mPoly.Item(iNext).Z = 0.0;
                this.mPoly.Item(iNext2).Z = 0.0;
                // The next edge line runs from iNext2 towards iNext; its hit with the plane
                // becomes the new end point.
                ray = new EqRay(mat.MultPoint(this.mPoly.Item(iNext2)), mat.MultPoint(this.mPoly.Item(iNext)));
                VecXYZ vecXYZ2 = this.mMatrix.MultPoint(VecXYZ.IntersectionLinePlane(ray, mIdentPoint));
                if (vecXYZ == null && vecXYZ2 == null)
                {
                    return false;
                }
                if (vecXYZ2 != null)
                {
                    this.mPoly2.Item(iNext).X = vecXYZ2.X;
                    this.mPoly2.Item(iNext).Y = vecXYZ2.Y;
                }
                this.mPoly2.CheckPointAligning(false);
            }
            // The edge angle is stored in Z of the edge's start point.
            this.mPoly2.Item(this.mIndex).Z = dAngle;
            // The preview goes into mTree, not the main NcTree, so nothing reaches the component
            // until ReplaceComponent.
            this.mTree.PLATE_SetPolygon(-1, this.mPoly2);
            this.mTree.SOLID_Compute(2);
            this.mTree.SOLID_CollectionCreate(2);
            this.mMdiParent.view.ClearBoxes();
            MBaseObj mbaseObj = MBaseObj.CreateFromSolid(this.mTree, 0);
            mbaseObj.mBoxTyp = eBoxTypes.Highlight;
            this.mMdiParent.D3DModelCache.boxCollection.Add(mbaseObj);
            this.mMdiParent.view.RefreshBoxes();
            return true;
        }

        /// <summary>
        /// Commits mPoly2 to component mComID of the main NcTree. A copy of that component's
        /// subtree is taken first, so the undo entry holds the state before the change. The solid
        /// is then recomputed, and each tessellated object of it goes to the view's replace list.
        /// </summary>
        private void ReplaceComponent()
        {
            NCTreeStructW nctree = new NCTreeStructW(false);
            nctree.BOUGH_InsertNode(0, true, this.mMdiParent.NcTree, this.mComID);
            UndoNcTreeObj undoObj = new UndoNcTreeObj(this.mMdiParent.NcTree, eUndoTyp.Replace);
            undoObj.AddPartialTree(nctree, this.mComID, this.mComID);
            this.mMdiParent.NcTree.PLATE_SetPolygon(this.mComID, this.mPoly2);
            this.mMdiParent.NcTree.SOLID_Compute(this.mComID);
            int num = this.mMdiParent.NcTree.SOLID_CollectionCreate(this.mComID);
            for (int i = 0; i != num; i++)
            {
                MBaseObj obj = MBaseObj.CreateFromSolid(this.mMdiParent.NcTree, i);
                this.mMdiParent.view.AddTesselObjToReplaceList(obj);
            }
            this.mMdiParent.view.RefreshSolidModel();
            if (!undoObj.disposed)
            {
                this.mMdiParent.AddUndo(undoObj);
            }
        }

        /// <summary>
        /// When true, the edge is cut along the picked plane and confirmed by a click; when false,
        /// only its angle is set, through a dialog.
        /// </summary>
        private bool mTrimOnPlane;
    }
}

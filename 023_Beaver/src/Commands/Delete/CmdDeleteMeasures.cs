/*
 * Deletes measurement objects in a 2D view inside a rectangle spanned by two left clicks. The
 * first click stores the view-to-drawing transform in mM and the first corner in mP1; mouse moves
 * in step 2 set mP2 and draw a rubber-band rectangle. The second click runs SelectObjects, which
 * boxes the measurement chains, height quotas and angle measures the rectangle touches. It then
 * runs DeleteSelectedObjects, which removes every boxed object from its layer under one undo entry
 * and returns to step 1.
 */
using Beaver.Undo;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using System;
using System.Windows.Forms;

namespace Beaver.Commands.Delete
{
    class CmdDeleteMeasures : CmdHowBase
    {
        /// <summary>
        /// Maps the view ray origin into drawing coordinates: the view matrix times the first
        /// graphics' trans matrix, taken at the first click and reused for mP2.
        /// </summary>
        private Matrix43 mM;
        private VecXY mP1, mP2;

        public CmdDeleteMeasures(CmdMdiBase parent)
            : base(parent)
        {
            if (mMdiParent == null)
                return;

            // SetFilterAndText sets mbMultyAllowed to true, but the next line sets it to false, so
            // the command starts with it off.
            this.SetFilterAndText();
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
            mCountMax = -1;  
            ShowCurrendStatus();
        }

        private void SetFilterAndText()
        {
            try
            {
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelRegion1") + " " + mMdiParent.StrMan.com.Start_Pt_Set;
                mTextStep2 = mMdiParent.StrMan.FindStringByKey("SelRegion1") + " " + mMdiParent.StrMan.com.End_Pt_Set;
                mTextFunction = mMdiParent.StrMan.FindStringByKey("DelMeasure");
                mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
                mStep = 1;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The to-do line is replaced only when the step text is not empty.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string mS = getStepText(mStep);
            if (mS.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(mS);
        }

        public override void OnContainerClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (mMouseButtonRigth)
                {
                    mChildView.ClearRunningObjs();
                    mChildView.RefreshRunnings();

                    // Pre-decrement: a right click in step 1 reaches 0 and clears the commands; in
                    // step 2 it goes back to step 1 and drops the rubber band.
                    switch (--mStep)
                    {
                        case 0:
                            mMdiParent.CommandsClear(true);
                            break;

                        case 1:
                            MDIParent.WithContextMenu = false;
                            ShowCurrendStatus();
                            break;

                        default:
                            break;
                    }
                    return;
                }
                // Pre-increment: the first click takes step 1 to 2, and the second takes step 2 to
                // 3.
                switch (++mStep)
                {
                    case 2:
                        // mM is fixed here, so both corners are mapped with the same transform.
                        mM = mChildView.GetVisualAngles().GetViewMatrix() * mChildView.graphics2D[0].transMatrix;
                        mP1 = mM.MultPoint2(mChildView.GetViewRay(mChildView.graphics2D[0]).Org);

                        ShowCurrendStatus();
                        break;

                    case 3:
                        Globals.mPickEnable = true;
                        ShowCurrendStatus();
                        this.SelectObjects();
                        this.DeleteSelectedObjects(); 
                        // The step goes back to 1 whatever SelectObjects set, so the next click
                        // starts a new rectangle.
                        mStep = 1;
                        ShowCurrendStatus();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerMouseMove(System.Object sender, MouseEventArgs e)
        {
            // From step 3 on, even the base handler is skipped; in step 1 only the base handler
            // runs.
            if (mStep > 2)
                return;
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep < 2)
                    return;
                mChildView.ClearRunningObjs();

                mP2 = mM.MultPoint2(mChildView.GetViewRay(mChildView.graphics2D[0]).Org);
                if (mP2 != null)
                {
                    mChildView.graphics2D.theRunningObjs.Add(new Rect2D(mP1, mP2));
                }
                mChildView.RefreshRunnings();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void SelectObjects()
        {
            try
            {
                MDIParent.WithContextMenu = true;
                mChildView.ClearRunningObjs();
                mChildView.RefreshRunnings();

                double dx1, dx2, dy1, dy2;
                // Orders the corners so that dx1 <= dx2 and dy1 <= dy2; for example, mP1 (5,2) and
                // mP2 (1,7) give X 1 to 5 and Y 2 to 7.
                if (mP1.X < mP2.X)
                {
                    dx1 = mP1.X;
                    dx2 = mP2.X;
                }
                else
                {
                    dx1 = mP2.X;
                    dx2 = mP1.X;
                }
                if (mP1.Y < mP2.Y)
                {
                    dy1 = mP1.Y;
                    dy2 = mP2.Y;
                }
                else
                {
                    dy1 = mP2.Y;
                    dy2 = mP1.Y;
                }
                foreach (LayerObjects mLayeO2 in mChildView.graphics2D.thePartialObjs)
                {
                    // Hidden or locked layers are skipped.
                    if (!mLayeO2.Visible || mLayeO2.Locked)
                        continue;

                    foreach (Obj2D mObj2 in mLayeO2)
                    {
                        if (mObj2.HasRegionIntersection(
                            dx1, dx2, dy1, dy2) 
                            == false)
                            continue;

                        // An object that is already boxed is unboxed instead, so a hit toggles its
                        // selection off.
                        if(FindBoxElement(mObj2) == true)
                        {
                            mMdiParent.view.DeleteBoxElement(mObj2.mTreeID);
                            mChildView.graphics2D.DeleteBoxElement(mObj2.mTreeID);
                            mChildView.RefreshBoxes();
                        }
                        else
                        {
                            // Only these three measurement types get boxed; other objects the
                            // rectangle touches are left alone.
                            if (mObj2 is Obj2DMeasurementChain ||
                                mObj2 is Obj2DHeightQuota || 
                                mObj2 is Obj2DMeasureAngle)
                            {
                                mMdiParent.view.SetBoxElement(eBoxTypes.UseRedWhenSelected,
                                    null, mObj2.mTreeID, mObj2);
                            }
                        }
                    }
                }

                // Step 3 when something is boxed, otherwise back to step 1 with the status shown
                // again.
                if (mMdiParent.D3DModelCache.boxCollection.Count != 0)
                {
                    mStep = 3;
                    mMdiParent.view.RefreshBoxes();
                }
                else
                {
                    mStep = 1;
                    ShowCurrendStatus();
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Compares each box entry's mTag by reference with the given 2D object.
        /// </summary>
        private bool FindBoxElement(Obj2D obj2D)
        {
            foreach (MBaseObj mO in mMdiParent.D3DModelCache.boxCollection)
            {
                if (mO.mTag == obj2D)
                    return true;
            }

            return false;
        }

        private void DeleteSelectedObjects()
        {
	        // Collects one undo partial per removed object; the finally block registers the undo
	        // only when it holds partials and always clears the boxes.
	        UndoBaseObj mU = new UndoBaseObj();
	        try
	        {
                if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
                {
                    foreach (BeaverDll.View3D.XModel.MBaseObj iter
                        in mMdiParent.D3DModelCache.boxCollection)
                    {
                        Obj2D obj = iter.mTag as Obj2D;

                        // Each boxed entry's mTag is taken as the Obj2D and removed from its
                        // owning partial-objects list, and the result of Remove is passed to the
                        // undo partial.
                        mU.AddPartial(new UndoObj2D(obj, eUndoTyp.Delete, obj,
                            obj.partialGraphics.parent.thePartialObjs.Remove(obj)));
                    }
                }
	        }
	        catch (System.Exception ex)
	        {
		        Globals.AddError(ex);
	        }
	        finally
	        {
		        if(mU.partials.Count > 0)
			        mMdiParent.AddUndo(mU);
		        mMdiParent.view.ClearBoxes();
		        mMdiParent.view.RefreshBoxes();
	        }
        }
    }
}

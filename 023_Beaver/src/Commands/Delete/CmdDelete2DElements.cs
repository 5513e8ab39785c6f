/*
 * Deletes 2D objects that a rubber-band rectangle in the child view touches. The constructor fills
 * mFilter with the filter numbers for the chosen element type and sets the status texts.
 * OnContainerClick then drives a three-step cycle: the first left click stores corner mP1, and
 * OnContainerMouseMove draws a Rect2D from mP1 to the cursor corner mP2. The second left click
 * boxes the matching objects in SelectObjects and removes them in DeleteSelectedObjects as one
 * undo entry. The selection lives in the shared D3DModelCache.boxCollection, which both methods
 * read and which is cleared after each deletion. Right clicks step back, and a right click at step
 * 1 ends the command.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver.Undo;

namespace Beaver.Commands.Delete
{
    class CmdDelete2DElements : CmdHowBase
    {
        /// <summary>
        /// Filter numbers that an object's mFilterNumber must match to be selected; filled once in
        /// SetFilterAndText.
        /// </summary>
        longArrayW mFilter;
        eElementType mType;

        /// <summary>
        /// Transform captured at the first corner click. It maps the view ray origin to 2D for mP1
        /// and for every later mP2, so both corners share one coordinate system.
        /// </summary>
        Matrix43 mM;
        /// <summary>
        /// First and second rectangle corners; mP2 is recomputed on each mouse move once step 2 has
        /// begun.
        /// </summary>
        VecXY mP1;
        VecXY mP2;

        public CmdDelete2DElements(CmdMdiBase parent, eElementType type)
            : base(parent)
        {
            // With no MDI parent the command stays inert: mFilter remains null and no status text
            // is set.
            if (mMdiParent is null)
                return;
            mFilter = new longArrayW();
            this.mType = type;
            SetFilterAndText();
            ShowCurrendStatus();
        }

        /// <summary>
        /// Sets the three step texts and adds the filter numbers for mType. DELETE_All adds the
        /// union of the numbers of all five single types. A type with no case leaves mFilter empty
        /// and mTextFunction unset, so no object matches the filter.
        /// </summary>
        void SetFilterAndText()
        {

            try
            {
                // Steps 1 and 2 share the region prompt and differ only in the start or end point
                // suffix.
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelRegion1") + " " + mMdiParent.StrMan.com.Start_Pt_Set;
                mTextStep2 = mMdiParent.StrMan.FindStringByKey("SelRegion1") + " " + mMdiParent.StrMan.com.End_Pt_Set;
                mTextStep3 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");

                switch (this.mType)
                {
                    case eElementType.DELETE_All:
                        mFilter.Add(81032);
                        mFilter.Add(81037);
                        mFilter.Add(81030);
                        mFilter.Add(81001);
                        mFilter.Add(81038);
                        mFilter.Add(81039);
                        mFilter.Add(81034);
                        mFilter.Add(81033);

                        mFilter.Add(81031);
                        mFilter.Add(81041);
                        mFilter.Add(81011);

                        mTextFunction = mMdiParent.StrMan.FindStringByKey("DelAll2DElem");
                        break;

                    case eElementType.DELETE_CIRCLE:
                        mFilter.Add(81032);
                        mFilter.Add(81037);

                        mTextFunction = mMdiParent.StrMan.FindStringByKey("DelCircle");
                        break;

                    case eElementType.DELETE_LINE:
                        mFilter.Add(81030);
                        mFilter.Add(81001);
                        mFilter.Add(81038);
                        mFilter.Add(81039);

                        mTextFunction = mMdiParent.StrMan.FindStringByKey("DelLine");
                        break;

                    case eElementType.DELETE_POLYGON:
                        mFilter.Add(81034);
                        mFilter.Add(81033);

                        mTextFunction = mMdiParent.StrMan.FindStringByKey("DelPolygon");
                        break;

                    case eElementType.DELETE_RECTANGLE:
                        mFilter.Add(81031);

                        mTextFunction = mMdiParent.StrMan.FindStringByKey("DelRectangle");
                        break;

                    case eElementType.DELETE_TEXT:
                        mFilter.Add(81041);
                        mFilter.Add(81011);

                        mTextFunction = mMdiParent.StrMan.FindStringByKey("DelText");
                        break;
                }
                // Every type starts at step 1, ready for the first corner click.
                mStep = 1;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the function name, and also the to-do prompt when getStepText returns a non-empty
        /// text for mStep; an empty text leaves the previous prompt in place.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string s = getStepText(mStep);
            if (s.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(s);
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try 
            {
                // Right click: the rubber band is removed and the step is decremented. From step 1
                // the command ends (case 0). From step 2 the pending corner is dropped and any
                // boxed objects are cleared (case 1).
                if (mMouseButtonRigth)
                {
                    mChildView.ClearRunningObjs();
                    mChildView.RefreshRunnings();
                    switch (--mStep)
                    {
                        case 0:
                            mMdiParent.CommandsClear(true);
                            break;
                        case 1:
                            MDIParent.WithContextMenu = false;
                            mStep = 1;
                            mChildView.graphics2D.TheBoxObjs.Clear();
                            mMdiParent.D3DModelCache.boxCollection.Clear();
                            mChildView.RefreshBoxes();
                            ShowCurrendStatus();
                            break;
                    }
                }
                else
                {
                    // Left click: step 1 becomes 2 and stores the first corner. Step 2 becomes 3,
                    // which selects, deletes and returns to step 1 so another rectangle can be
                    // drawn.
                    switch (++mStep)
                    {
                        case 2:
                            {
                                // The view matrix times the transMatrix of the first graphics
                                // layer gives mM, which OnContainerMouseMove reuses for mP2.
                                mM = mChildView.GetVisualAngles().GetViewMatrix() * mChildView.graphics2D[0].transMatrix;
                                mP1 = mM.MultPoint2(mChildView.GetViewRay(mChildView.graphics2D[0]).Org);
                                ShowCurrendStatus();
                                break;
                            }
                        case 3:
                            {
                                // SelectObjects itself resets mStep to 1 when nothing was boxed.
                                // In that case DeleteSelectedObjects finds an empty collection and
                                // only clears the boxes.
                                SelectObjects();

                                Globals.mPickEnable = true;

                                ShowCurrendStatus();
                                DeleteSelectedObjects();
                                // Back to step 1 whatever SelectObjects chose, so each rectangle
                                // is one complete select-and-delete cycle.
                                mStep = 1;
                                ShowCurrendStatus();
                                break;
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
        /// Draws the rubber band only during step 2. At step 3 the method returns before the base
        /// handler runs. Before the first corner (step below 2), while dragging, or with the right
        /// button down, it returns after the base handler.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mStep > 2)
                return;
            try
            {
                base.OnContainerMouseMove(sender, e);

                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep < 2)
                    return;

                mChildView.ClearRunningObjs();
                if (mChildView.graphics2D is null)
                    mStep = -1;

                mP2 = mM.MultPoint2(mChildView.GetViewRay(mChildView.graphics2D[0]).Org);

                // A Rect2D is added only when the second corner could be computed.
                if (!(mP2 is null))
                    mChildView.graphics2D.theRunningObjs.Add(new Rect2D(mP1, mP2));

                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Boxes every 2D object whose region intersects the rectangle and that passes the filter,
        /// or unboxes it if it is already boxed. It then sets mStep to 3 when anything is boxed and
        /// to 1 otherwise.
        /// </summary>
        private void SelectObjects()
        {
            try
            {
                MDIParent.WithContextMenu = true;
                mChildView.ClearRunningObjs();
                mChildView.RefreshRunnings();

                // Corners are normalised so that X1 <= X2 and Y1 <= Y2. For example, mP1 = (5, 2)
                // and mP2 = (1, 7) give x from 1 to 5 and y from 2 to 7, whichever way the
                // rectangle was dragged.
                double mViewX1;
                double mViewX2;
                if (mP1.X < mP2.X)
                {
                    mViewX1 = mP1.X;
                    mViewX2 = mP2.X;
                }
                else
                {
                    mViewX1 = mP2.X;
                    mViewX2 = mP1.X;
                }

                double mViewY1;
                double mViewY2;

                if (mP1.Y < mP2.Y)
                {
                    mViewY1 = mP1.Y;
                    mViewY2 = mP2.Y;
                }
                else
                {
                    mViewY1 = mP2.Y;
                    mViewY2 = mP1.Y;
                }


                foreach (LayerObjects ob in mChildView.graphics2D.thePartialObjs)
                {
                    // Objects on hidden or locked layers are never selected.
                    if (ob.Visible && !ob.Locked)
                    {
                        foreach (Obj2D ob2d in ob)
                        {
                            if (ob2d.HasRegionIntersection(mViewX1, mViewX2, mViewY1, mViewY2) == true)
                            {
                                // An object already in the box collection is unboxed rather than
                                // added twice, so a second rectangle over it toggles it off.
                                if (FindBoxElement(ob2d))
                                {
                                    mChildView.graphics2D.DeleteBoxElement(ob2d.mTreeID);
                                    mChildView.RefreshBoxes();
                                }
                                else if (mFilter.Contains(ob2d.mFilterNumber))
                                {
                                    mMdiParent.view.SetBoxElement(
                                        eBoxTypes.ELEMENT,
                                        null,
                                        ob2d.mTreeID,
                                        ob2d
                                    );
                                }
                                else if (eElementType.DELETE_LINE == mType
                                    && ob2d is Line2D
                                    )
                                {
                                    mMdiParent.view.SetBoxElement(
                                        eBoxTypes.ELEMENT,
                                        null,
                                        ob2d.mTreeID,
                                        ob2d
                                    );

                                }
                            }
                        }
                    }
                }

                // Objects in theAutoMeasureObjs follow the same rules, but without a layer
                // visibility or lock test.
                foreach (Obj2D ob in mChildView.graphics2D.theAutoMeasureObjs)
                {
                    if (ob.HasRegionIntersection(mViewX1, mViewX2, mViewY1, mViewY2) == true)
                    {
                        if (FindBoxElement(ob))
                        {
                            mChildView.graphics2D.DeleteBoxElement(ob.mTreeID);
                            mChildView.RefreshBoxes();
                        }
                        else if (mFilter.Contains(ob.mFilterNumber))
                        {
                            mMdiParent.view.SetBoxElement(
                               eBoxTypes.ELEMENT,
                               null,
                               ob.mTreeID,
                               ob
                           );
                        }
                        else if (eElementType.DELETE_LINE == mType
                            && ob is Line2D
                            )
                        {
                            mMdiParent.view.SetBoxElement(
                                    eBoxTypes.ELEMENT,
                                    null,
                                    ob.mTreeID,
                                    ob
                            );
                            
                        }
                    }
                }

                // Step 3 means boxes are waiting for deletion; with none, the command returns to
                // step 1 and shows the first prompt.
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
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Linear search: returns true when any boxed entry's mTag equals the given object by ==.
        /// </summary>
        private bool FindBoxElement(Obj2D obj2D)
        {
            foreach (MBaseObj box in mMdiParent.D3DModelCache.boxCollection)
            {
                if (box.mTag == obj2D)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes each boxed object from its parent's thePartialObjs and records one Delete
        /// partial per object in a single UndoBaseObj, so all deletions of one rectangle form one
        /// undo entry.
        /// </summary>
        private void DeleteSelectedObjects()
        {
            UndoBaseObj ub = new UndoBaseObj();
            try
            {
                if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
                {
                    foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                    {
                        Obj2D ob2d = obj.mTag as Obj2D;

                        // The value returned by Remove is passed as the last UndoObj2D argument.
                        ub.AddPartial( new UndoObj2D(
                            ob2d,
                            eUndoTyp.Delete,
                            ob2d,
                            ob2d.partialGraphics.parent.thePartialObjs.Remove(ob2d)
                            ));

                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs even after an exception: the undo entry is added for whatever was removed
                // before the failure, and the boxes are cleared in every case.
                if (ub.partials.Count > 0)
                    mMdiParent.AddUndo(ub);
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

            }

        }

    }
}

/*
 * Selects 2D objects with a rubber-band rectangle in the first 2D graphics layer's coordinates.
 * The first left click fixes a corner, mouse moves update the other corner and draw the rectangle,
 * and the second click selects. Selection toggles every visible, unlocked, filter-accepted object
 * the rectangle intersects. Object picking is disabled while the rectangle is dragged and enabled
 * again for the selection. A right-click steps back; stepping back from the first step clears the
 * command list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
    public class CmdHowSelectRegion2D : CmdMdiBase
    {
        /// <summary>
        /// The view transform is computed at the first click and reused on mouse moves, so both
        /// corners use the same mapping.
        /// </summary>
        Matrix43 mM;
        VecXY mP1;
        VecXY mP2;
        public CmdHowSelectRegion2D(MDIParent parent)
            : base(parent)
        {
            mTextFunction = parent.StrMan.FindStringByKey("SelObj2D");
            mTextStep1 = parent.StrMan.com.Start_Pt_Set;
            mTextStep2 = parent.StrMan.com.End_Pt_Set;
            mTextStep3 = parent.StrMan.FindStringByKey("R_Click");

			// Previous boxes are cleared, and picking and grip creation are switched off while the
			// rectangle is drawn.
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			ShowCurrendStatus();
            Globals.mPickEnable = false;
            mMdiParent.D3DModelCache.mParameter.mbCreateGrips = false;
        }

        void SelectObjects()
        {
            try
            {
                MDIParent.WithContextMenu = true;
                mChildView.ClearRunningObjs();
                mChildView.RefreshRunnings();

                // Sorts the corners so any drag direction works. For example, mP1 (5,2) and mP2
                // (1,8) give left 1, right 5, top 2, bottom 8.
                double left;
                double right;
                if (mP1.X < mP2.X)
                {
                    left = mP1.X;
                    right = mP2.X;
                }
                else
                {
                    left = mP2.X;
                    right = mP1.X;
                }

                double top;
                double bottom;
                if (mP1.Y < mP2.Y)
                {
                    top = mP1.Y;
                    bottom = mP2.Y;
                }
                else
                {
                    top = mP2.Y;
                    bottom = mP1.Y;
                }

                foreach (LayerObjects layer in mChildView.graphics2D.thePartialObjs)
                {
                    // Hidden layers, locked layers and those with type -1 are skipped.
                    if (layer.Visible && !layer.Locked && layer.TypeNum != -1)
                    {
                        foreach (Obj2D obj2d in layer)
                        {
                            if (obj2d.mbShow)
                            {
                                // A null filter accepts every filter number.
                                if (mMdiParent.mObj2dFilter == null || mMdiParent.mObj2dFilter.Contains(obj2d.mFilterNumber))
                                {
                                    if (obj2d.HasRegionIntersection(left, right, top, bottom))
                                    {
										// Toggles each hit: an object already boxed is removed
										// from the view and the 2D graphics, otherwise it is added
										// as a box.
										if (FindBoxElement(obj2d))
										{
											mMdiParent.view.DeleteBoxElement(obj2d.mTreeID);
											mChildView.graphics2D.DeleteBoxElement(obj2d.mTreeID);
											mChildView.RefreshBoxes();
										}
										else
											mMdiParent.view.SetBoxElement(eBoxTypes.eWinkelIn3D, null, obj2d.mTreeID, obj2d);
                                    }
                                }
                            }
                        }
                    }
                }

                // Remaining boxes keep the command at step 3. An empty result resets it to step 1
                // for a new rectangle.
                if (mMdiParent.D3DModelCache.boxCollection.Count != 0)
                {
                    mStep = 3;
                    mMdiParent.view.RefreshBoxes();
                }
                else
                {
                    mStep =1;
                    ShowCurrendStatus();
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                int i;
                if (mMouseButtonRigth)
                {
                    mChildView.ClearRunningObjs();
                    mChildView.RefreshRunnings();
                    // Going back from step 3 to 2 only clears the preview, so the rectangle keeps
                    // following the cursor from mP1. Going back from step 1 clears all commands.
                    i = --mStep;
                    switch (i)
                    {
                        case 0:
                            mMdiParent.CommandsClear(true);
                            break;
                        case 1:
                            MDIParent.WithContextMenu =false;
                            ShowCurrendStatus();
                            break;
                    }
                }
                else
                {
                    i = ++mStep;
                    switch (i)
                    {
                        case 2:
                            // The first corner is the view ray's origin mapped by the view matrix
                            // times the first 2D layer's transform.
                            mM = mChildView.GetVisualAngles().GetViewMatrix()* mChildView.graphics2D[0].transMatrix;
							mP1 = mM.MultPoint2(mChildView.GetViewRay(mChildView.graphics2D[0]).Org);
                            ShowCurrendStatus();
                            break;
                        case 3:
                            Globals.mPickEnable = true;
                            ShowCurrendStatus();
                            // The rectangle used is the one last drawn by a mouse move, because
                            // this click does not update mP2.
                            SelectObjects();
                            break;
                        case 4:
                            // A further click after a selection starts a new rectangle at step 1.
                            mStep = 1;
                            ShowCurrendStatus();
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // Once a selection is made, moves no longer redraw the rectangle.
            if (mStep > 2) return;
            try
            {
                base.OnContainerMouseMove(sender, e);
                // The base handler runs first. Before the first corner is set there is nothing to
                // draw.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep < 2) return;
                mChildView.ClearRunningObjs();
                mP2 = mM.MultPoint2(mChildView.GetViewRay(mChildView.graphics2D[0]).Org);
                if (mP2 != null)
                    mChildView.graphics2D.theRunningObjs.Add(new Rect2D(mP1, mP2));
                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }



        /// <summary>
        /// Returns true if any box's mTag is this object.
        /// </summary>
        bool FindBoxElement(Obj2D obj2D)
        {
            foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
            {
                if (obj.mTag == obj2D)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

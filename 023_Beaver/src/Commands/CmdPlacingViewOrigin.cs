/*
 * Lets the user pick a point on a work plane in the 3D view and either re-centres the view's orbit
 * on it or shifts the whole project so that point becomes the coordinate origin. The constructor
 * calls SetStepOne, which installs a point picker; the picker's result comes back through
 * OnCmdComeBack. That method takes the snapped model point if one was caught, otherwise the
 * intersection point, and then GoBack clears previews and hands control back to the previous
 * command. Translation walks every paragraph under the tree's sub-trees and moves all their client
 * objects before the solid model is rebuilt.
 */
using System;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using Beaver.Buttons;
using System.Windows.Forms;
using MCppLink;
using Undo = Beaver.Undo;

namespace Beaver.Commands
{
    public class CmdPlacingViewOrigin : CmdMdiBase
    {
        /// <summary>
        /// Public switch chosen by whoever creates the command: true shifts the project
        /// coordinates, false only moves the orbit centre.
        /// </summary>
        public bool mTranslateCoords;

        public CmdPlacingViewOrigin(MDIParent parent) :base(parent)
        {

            // Without a parent no texts can be read, so the command stays uninitialised.
            if (mMdiParent == null) { return; }
            mTextFunction = mMdiParent.StrMan.com.Koord_Ursp;
            mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            SetStepOne();
        }

        /// <summary>
        /// Clears the box selection, shows the step 1 status and installs a point picker that picks
        /// on the work plane.
        /// </summary>
        public void SetStepOne()
        {
            if (mMdiParent == null) { return; }
            Beaver.MDIParent parent = Mdi;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus(); 
            mMdiParent.currentHowBtns = new HowSelectPoint(this, eBoxTypes.plane);
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.workPlane;
        }

        /// <summary>
        /// Removes previews and returns to the previous command; each path through OnCmdComeBack
        /// that handles a point or a right click ends here.
        /// </summary>
        private void GoBack()
        {
            Mdi.view.ClearRunningObjs();
            Mdi.view.RefreshRunnings();
            Mdi.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// Called when the point picker finishes; a drag of the view is ignored entirely and keeps
        /// the command active.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Any sender that is not a 3D view throws here, and the exception is logged.
                ChildView3D view3D = (ChildView3D)sender;
                if (!sender.IsBeingDragged)
                {
                    // A right click cancels without applying anything.
                    if ((cmdArgs.isMouseButtonRigth))
                    {
                        GoBack();
                        return;
                    }
                    else if ((!cmdArgs.isMouseButtonRigth) && (cmdArgs.currentInterPoint != null))
                    {
                        // A caught (snapped) model point takes precedence over the raw
                        // intersection point with the plane.
                        if (cmdArgs.mIsCatched)
                        {
                            if (mTranslateCoords)
                            {
                                TranslateProject(cmdArgs.mCurrentModelPoint);
                            }
                            else
                            {
                                view3D.Refresh3DOrbit(cmdArgs.mCurrentModelPoint, false);
                            }
                        }
                        else
                        {
                            if (mTranslateCoords)
                            {
                                TranslateProject(cmdArgs.mCurrentInterPoint.P);
                            }
                            else
                            {
                                view3D.Refresh3DOrbit(cmdArgs.mCurrentInterPoint.P, false);
                            }
                        }
                    }
                    // Reached after applying a point and also when no intersection point came
                    // back.
                    GoBack();
                }
            }
            catch (Exception e2)
            {
                Globals.AddError(e2);
            }
        }

        /// <summary>
        /// Shifts every object so that Org ends up at the origin.
        /// </summary>
        private void TranslateProject(VecXYZ Org)
        {
            // Negated and multiplied by 100; example: Org (1.5, -2) gives dx = -150 and dy = 200.
            double dx = Org.X * -100.0;
            double dy = Org.Y * -100.0;
            // IDs of the sub-trees under node 2, each of which is then asked for its own child
            // IDs.
            longArrayW subTreeIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(2, -1, 0);
            for (int j = 0; j != subTreeIDs.Count; j++)
            {
                // Each child of a sub-tree is made current so its clients can be addressed by
                // index.
                longArrayW paragraphTreeIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(subTreeIDs.ItemVal(j), -1, 0);
                /// Durchlaufe alle Objekte
                for (int i = 0; i != paragraphTreeIDs.Count; i++)
                {
                    mMdiParent.NcTree.NODE_SetCurrent(paragraphTreeIDs.ItemVal(i));
                    // The empty loop translates client 0, 1, 2 and so on, stopping at the first
                    // index for which the translation returns false.
                    for (int goOn = 0; mMdiParent.NcTree.BOUGH_TranslateCoordinates(mMdiParent.NcTree.NODE_ClientGetID(goOn), dx, dy, 0.0); goOn++) { }
                }
            }
            // The solid model is rebuilt once after all objects have moved.
            mMdiParent.view.RebuildSolidModel();
        }
    }
}

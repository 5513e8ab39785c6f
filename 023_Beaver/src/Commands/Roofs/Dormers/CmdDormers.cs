/*
 * Runs the first stage of a dormer command. The constructor stores the dormer type and enters step
 * one. Step one clears and redraws the preview boxes, switches picking to boxes and installs a
 * HowDormers button handler bound to this command. Any failure in the constructor is logged, shown
 * in a message box and unwinds through GoBack. ChangeHandlePoint lets a caller step the handle
 * point through the reference rays. The insertTree and handlePoint properties expose the command's
 * fields to callers.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using DevComponents.DotNetBar;
using MCppRoof;

namespace Beaver.Commands.Roofs.Dormers
{
    public class CmdDormers : CmdMdiBaseWithCancel
    {

        VecXYZ mHandlePoint;   //der im Raum relative Punkt des Bauteils
        MObjCollection mGroupObjs = new MObjCollection();
        public RoofStyleW mRoofStyle; 
        eDormerTypes mDormerTyp;

        MCppLink.NCTreeStructW mInsertTree;
        EqRayCollection mRefLines = new EqRayCollection();
        int mRefID;

        public CmdDormers(MDIParent parent, eDormerTypes DormerTyp)
            : base(parent)
        {
            try
            {
                mDormerTyp = DormerTyp;
                SetStepOne();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                DevComponents.DotNetBar.MessageBoxEx.Show(ex.Message);
                GoBack();
            }
        }

        /// <summary>
        /// Clears the preview boxes and redraws, rebuilds the solid model, then moves the command
        /// stack one step back from the current child view.
        /// </summary>
        void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.view.UpdateSolidModel();
            Mdi.SetOneCommandBack(mChildView);
        }
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // While the view is being dragged the command stays active, so returning to it
                // mid-drag does not end it.
                if (sender.IsBeingDragged == false)
                {
                    GoBack();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Advances mRefID round-robin and returns a copy of that ray's origin in plane units. With
        /// three rays and mRefID 2, it wraps to 0 and returns ray 0's origin times 0.01. With one
        /// ray or none it returns null and leaves the handle point unchanged.
        /// </summary>
        public VecXYZ ChangeHandlePoint()
        {
            try
            {
                int z = mRefLines.Count;
                if (z > 1)
                {
                    mRefID++; 
                    if (mRefID >= z)
                    {
                        mRefID = 0;
                    }
                    mHandlePoint = mRefLines[mRefID].Org * 0.01;
                    return new VecXYZ(mHandlePoint);
                }
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            MDIParent mdi = Mdi;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Box;

            mMdiParent.currentHowBtns = new Buttons.Roof.HowDormers(this, mDormerTyp);
        }

        public MCppLink.NCTreeStructW insertTree
        {
            get { return mInsertTree; }
        }

        public VecXYZ handlePoint
        {
            get { return mHandlePoint; }
        }
    }
}

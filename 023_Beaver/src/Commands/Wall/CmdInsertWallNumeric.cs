/*
 * Lets the user place walls from typed values after picking a start point in the view. The
 * mouse-move handler sets mPoint1 in step 1. A click in step 1 moves to step 2, and a click in
 * step 2 opens the SetWallNumeric dialog without blocking, with this command as its owner. While
 * the dialog is open, intoNCTreeBuffer, showPreview, IntoDataGride and clearPreview build, draw
 * and list walls in the private tree mTBuffer, below a help node (mBufferID) and a walls node
 * (mWallsID). When the dialog closes with OK, PlaceWalls copies the walls node into the project
 * tree under the current build section and records one undo entry. Any close returns to step 1.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Wall;
using Beaver.Buttons;
using Beaver.Undo;
using Beaver.Forms;
using BeaverDll;

using MCppLink;

namespace Beaver.Commands.Wall
{
	public class CmdInsertWallNumeric : CmdHowInsertWallBase
	{
        private SolidObjMaterialW mMaterial;
        /// <summary>
        /// Scratch tree holding the walls while the dialog is open; SetStep3 creates it anew, so
        /// walls from an earlier dialog are not carried over.
        /// </summary>
        private NCTreeStructW mTBuffer = null;
        /// <summary>
        /// ID of the walls node in mTBuffer; new walls are created under it, and both branches of
        /// intoNCTreeBuffer first make it current.
        /// </summary>
        int mWallsID;
        /// <summary>
        /// ID of the help node in mTBuffer that parents the walls node; PlaceWalls looks for walls
        /// below it.
        /// </summary>
        int mBufferID;
        /// <summary>
        /// The open numeric dialog, or null; the right-click step-back in OnContainerClick is
        /// skipped while it is non-null.
        /// </summary>
        private SetWallNumeric mDlg = null;
		
		#region Contructor		
		public CmdInsertWallNumeric(CmdMdiBase parentCmd) : base(parentCmd)
		{
			if(mMdiParent == null)
				return;

			mMaterial = WallPropertiesDlg.SetWallMaterial(mMdiParent, false);
			// intoNCTreeBuffer reads the default wall's width and name and passes it to
			// CreateHRBWall, so it must exist before any wall is built.
			if(WallPropertiesDlg.mDefaultWall == null)
				WallPropertiesDlg.InitDefaultwall(mMdiParent);

			mTextFunction = mMdiParent.StrMan.FindStringByKey("Wnde-Einf");
			mTextStep1 = "1. "+mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep2 = "2. "+mMdiParent.StrMan.keeCom.CLICK_Best;
			mTextStep3 = mMdiParent.StrMan.FindStringByKey("ButtonLock");

			this.mbPaintArrowObj = false;
			
			SetStep1();
		}
		#endregion

		#region Do Work
        /// <summary>
        /// Resets to picking the start point: clears mPoint1 and both pick filters and empties the
        /// view. A step-2 click is then refused until mouse movement has set mPoint1 again.
        /// </summary>
        private void SetStep1()
        {
            mDefaultRot = 0;
            mPoint1 = null;
            if (mMdiParent == null)
                return;

            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_POINT;

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            ShowCurrendStatus();
        }

        /// <summary>
        /// Needs a start point; without one the step stays unchanged.
        /// </summary>
        private void SetStep2()
        {
            if (mMdiParent == null)
                return;
            if (mPoint1 == null)
                return;

            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_POINT;

            ShowCurrendStatus();
        }

        
        /// <summary>
        /// Builds a fresh buffer tree and opens the dialog without blocking. Commands and the child
        /// view's Escape key stay disabled until mDlg_Closing turns them back on.
        /// </summary>
        private void SetStep3()
        {
            if (mMdiParent == null)
                return;
            if (mPoint1 == null)
                return;            
            
            mStep = 3;
            ShowCurrendStatus();

			mMdiParent.SetCommandsEnable(false);
            mTBuffer = new NCTreeStructW(true);
            this.initMTBuffer();

            mDlg = new SetWallNumeric(this);
            mDlg.Show();
            mDlg.Closing += new System.ComponentModel.CancelEventHandler(mDlg_Closing);

            if (mMdiParent != null)
            {
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            }
        }

        /// <summary>
        /// Runs on every close, accepted or not. On OK, the preview is cleared and the solid model
        /// refreshed only if PlaceWalls succeeded; on cancel, only the preview is cleared. The
        /// finally block re-enables commands, restarts at step 1 and unhooks the handler. Removing
        /// with a new delegate instance works because C# matches delegates by target and method.
        /// </summary>
        private void mDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (mDlg.isOK)
                {
                    if (this.PlaceWalls())
                    {
						this.clearPreview();
						Mdi.view.UpdateSolidModel();
                        
                    }

                }
                else
                {
                    this.clearPreview();
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
            finally
            {
                mMdiParent.SetCommandsEnable(true);
                SetStep1();

                if (mDlg != null)
                {
                    mDlg.Closing -= new System.ComponentModel.CancelEventHandler(mDlg_Closing);
                    mDlg = null;
                    
                }
				
				if(mMdiParent != null)
				{
					mMdiParent.mIsChildviewEscapeKeyAllowed = true;
				}
            }
        }

        /// <summary>
        /// Prepares mTBuffer: selects the HRBWALL component, creates a logical client named
        /// HelpNode at root 0 with the build section's current matrix, makes it current, then
        /// creates the walls node under it with the text for the Waende key. It returns false at
        /// the first failing step and leaves any nodes already made.
        /// </summary>
        private bool initMTBuffer()
        {
            try
            {
                if (!this.mTBuffer.NODE_SelectComponent("HRBWALL"))
                    return false;

                // The build section must be current in the project tree so that
                // NODE_GetCurrentMatrix below returns its matrix.
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID))
                    return false;

                int di = mTBuffer.NODE_CreateLogicalClient(0, "HelpNode", mMdiParent.NcTree.NODE_GetCurrentMatrix());
                if (di < 0)
                    return false;

                this.mBufferID = di;
                if (!mTBuffer.NODE_SetAsCurrent(this.mBufferID))
                    return false;
                this.mWallsID = mTBuffer.NODE_CreateLogicalClient(mMdiParent.StrMan.FindStringByKey("Waende"));
                if (this.mWallsID < 0)
                    return false;

                return true;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return false;
            }
        }

        /// <summary>
        /// With Add true, builds one wall from mPoint1 to mPoint2 with the default wall and the
        /// given Height and creates it under mWallsID. With Add false, it deletes a wall instead.
        /// The name parameter is not read here, and errors are logged rather than thrown.
        /// </summary>
        public void intoNCTreeBuffer(string name, double Height, bool Add)
        {

            try
            {
                if (!this.mTBuffer.NODE_SetAsCurrent(this.mWallsID))
                    return;



                if (Add)
                {
                    double mdXRot = 0.0;
                    SetWallPoints();
                    // The point ray, the wall width and Height are scaled by 0.01 for
                    // GetAxisFromWorldPoints, and the axis is scaled back by 100 below; e.g. a
                    // Height of 250 is passed as 2.5.
                    EqRay mAxis = this.GetAxisFromWorldPoints(new EqRay(true, this.mPoint1, this.mPoint2) * 0.01, mdXRot, WallPropertiesDlg.mDefaultWall.WallWidth * 0.01, Height * 0.01, mNullPlane);
                    if (mNullPlane != null)
                        mdXRot += this.GetXRotation(mAxis, mNullPlane);
                    mAxis *= 100;
                    
                    mTBuffer.SetPlacingTyp(true);

                    double dbWidth = WallPropertiesDlg.mDefaultWall.WallWidth;
                    string stName = WallPropertiesDlg.mDefaultWall.WallName;

                    VelveRix.IHrbWall.IHrbWall mHrbWall = WallPropertiesDlg.mDefaultWall;
                    // Only X and Y of the axis are used; both endpoints get Z 0.
                    mHrbWall.NewStartAndEndPoint(mAxis.Org.X, mAxis.Org.Y, 0, mAxis.NewP2.X, mAxis.NewP2.Y, 0);

                    mMdiParent.PlugInMan.CreateHRBWall(mHrbWall, this.mTBuffer, this.mWallsID, null, null, null,false,false);

                    // Restores the name read before CreateHRBWall, so any change the call makes to
                    // the shared default wall's name does not stay.
                    WallPropertiesDlg.mDefaultWall.WallName = stName;

                    this.SetBackPoints();
                }
                else
                {
                    // Collects IDs in the range 41010 to 41010 from root 0, and the loop deletes
                    // only the last one. Each call therefore removes at most one entry; e.g. with
                    // three IDs only index 2 is deleted.
                    longArrayW  Ids = mTBuffer.BOUGH_GetTreeIDArray(0, 41010, 41010);
                    for (int i = 0; i < Ids.Count; i++)
                    {
                        if (i + 1 == Ids.Count)
                        {
                            int TriID = Ids.ItemVal(i);
                          
                            this.mTBuffer.BOUGH_Delete(TriID);
                        }
                    }
                   
                }

            }
            catch(Exception exp)
            {
                Globals.AddError(exp);
                
            }

        }

        public void showPreview()
        {
            showPreview(true);
        }

        /// <summary>
        /// Rebuilds the preview from mTBuffer: computes its solids from root 0, turns each into an
        /// MBaseObj marked as an edit-selected box with material item 0 and adds it to
        /// boxCollection. Passing false keeps the existing boxes and running objects, so the new
        /// solids are drawn alongside them.
        /// </summary>
        public void showPreview(bool bClearView)
        {
            if(bClearView)
            {
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.ClearRunningObjs();
            }
            
            if (this.mTBuffer != null )
            {
                if(this.mTBuffer.SOLID_Compute(0))
                {
                    int ici = this.mTBuffer.SOLID_CollectionCreate(0);

                    if (ici > 0)
                    {
                        for (int i = 0; i < ici; i++)
                        {
                            MBaseObj mObj = MBaseObj.CreateFromSolid(this.mTBuffer, i);
                            if (mObj != null)
                            {
                                mObj.mBoxTyp = eBoxTypes.BOXTYP_EDIT_SELECTED6;

                                mObj.mMaterialItem = 0;
                                mMdiParent.D3DModelCache.boxCollection.Add(mObj);
                            }
                        }
                    }
                }
            }

            mMdiParent.view.RefreshBoxes();
        }

		#endregion

		#region Events
		/// <summary>
		/// With no dialog open, a non-drag right click steps back: mStep is decremented and that
		/// step is rerun, and 0 leaves the command. Other non-drag clicks advance from step 1 or 2.
		/// With the dialog open, mStep is 3, so a right click falls through to the second switch
		/// and does nothing.
		/// </summary>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			mChildView = (ChildViewBase)sender;
			if(mChildView == null)
				return;

			if(!mChildView.IsBeingDragged && mMouseButtonRigth && mDlg == null)
			{
				mMouseButtonRigth = false;
				// E.g. a right click in step 2 makes mStep 1 and reruns SetStep1.
				switch(--mStep)
				{
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                    case 1: SetStep1(); break;
                    case 2: SetStep2(); break;
                    case 3: SetStep3(); break;
					default: break;
				}
				return;
			}
			if(mChildView.IsBeingDragged)
				return;

            switch (mStep)
            {
                case 1: SetStep2(); break;
                case 2: SetStep3(); break;
                default: break;
            }
			return;
		}

		/// <summary>
		/// Only in step 1 and with no right-button state, tracks the cursor as the running start
		/// point.
		/// </summary>
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{

            base.OnContainerMouseMove(sender, e);
			
			try
			{
				mChildView = (ChildViewBase)sender;
				if(mChildView == null)
					return;

				if(!mChildView.IsBeingDragged && !mMouseButtonRigth)
				{
					if(mStep == 1)
					{
						Mdi.view.ClearBoxes();
						Mdi.view.ClearRunningObjs();
                        
						Calc_RunningStartPoint(true, ref RealPoint);
                        if (RealPoint != null)
                        {
                            Place_RunningStartPoint(RealPoint);
                            // Scales mPoint1, as it stands after placement, by 100;
                            // intoNCTreeBuffer later multiplies the point ray by 0.01.
                            mPoint1 = mPoint1 * 100;
                        }

						Mdi.view.RefreshBoxes();
						return;
					}
				}
			}
			catch(Exception exp)
			{
				Globals.AddError(exp);
			}

		}

        /// <summary>
        /// Returns one grid row of nine strings: counter; start X and Y and end X and Y, rounded to
        /// 4 decimals with RoundDouble87; then length, angle, height and width as passed. Numbers
        /// use the current culture's ToString format. Returns null when mPoint2 is null or when
        /// building the row throws, e.g. with mPoint1 null.
        /// </summary>
        public string[] IntoDataGride(int counter, double heigth, double angle, double length, double width)
        {
            try
            {
                if (mPoint2 != null)
                {
                    int decimalNumber = 4;
                    double mStartPointX = ProjectData.RoundDouble87(mPoint1.X, decimalNumber);
                    double mStartPointY = ProjectData.RoundDouble87(mPoint1.Y, decimalNumber);
                    double mEndPointX = ProjectData.RoundDouble87(mPoint2.X, decimalNumber);
                    double mEndPointY = ProjectData.RoundDouble87(mPoint2.Y, decimalNumber);

                    string[] stValues = { counter.ToString(), mStartPointX.ToString(), mStartPointY.ToString(), mEndPointX.ToString(), mEndPointY.ToString(), length.ToString(), angle.ToString(), heigth.ToString(), width.ToString() };

                    return stValues;
                }
                else
                    return null;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return null;
            }
            
        }

        /// <summary>
        /// Empties and redraws the boxes and running objects; mTBuffer itself is not changed.
        /// </summary>
        public void clearPreview()
        {
            try
            {
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                Mdi.view.RefreshBoxes();

                Mdi.view.RefreshRunnings();
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
		#endregion

		#region Undo / NcTree
        /// <summary>
        /// Copies the buffered walls into the project tree. Returns false before any undo object is
        /// made when no ID in range 41010 exists below mBufferID. Otherwise it walks from the
        /// buffer root to its first client and that client's first client, and inserts that subtree
        /// under the current build section. It then tessellates the inserted node's solids into the
        /// view and records the insertion as a Place undo carrying the function text.
        /// </summary>
        private bool PlaceWalls()
        {
            try
            {
                longArrayW mWallIDAll = mTBuffer.BOUGH_GetTreeIDArray(this.mBufferID, 41010, 41010);
                if (mWallIDAll == null || mWallIDAll.Count == 0)
                    return false;
                
                UndoNcTreeObj mUndo = null;

                int mWallsGroupID = this.mMdiParent.project.CurrentBuildSectionID;
                mUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                mUndo.text = mTextFunction;

                NCTreeStructW mHelper = new NCTreeStructW(false);
                mHelper.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mWallsGroupID);
                if (!mTBuffer.NODE_SetAsCurrent(0))
                    return false;
                int mClinetID = mTBuffer.NODE_ClientSetAsCurrent(0);
                if (!mTBuffer.NODE_SetAsCurrent(mClinetID))
                    return false;
            
                int mWallClientID = mTBuffer.NODE_ClientSetAsCurrent(0);
                // Returns the new node's ID in the project tree; a negative value makes the method
                // return false without registering the undo.
                int mHelperNodeID = mMdiParent.NcTree.BOUGH_InsertNode(mWallsGroupID, false, mTBuffer, mWallClientID);
                if (mHelperNodeID >= 0)
                {
                    mHelper = new NCTreeStructW(false);
                    // Copies the inserted node into a new helper tree; AddPartialTree pairs this
                    // copy with the node's project-tree ID for the undo.
                    int mHelpNodeID = mHelper.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mHelperNodeID);

                    // Solids are added to the view only when computing succeeds, but the undo is
                    // recorded either way.
                    if (mMdiParent.NcTree.SOLID_Compute(mHelperNodeID))
                    {
                        int iNrSolids = mMdiParent.NcTree.SOLID_CollectionCreate(mHelperNodeID);
                        if (iNrSolids > 0)
                        {
                            for (int ci = 0; ci < iNrSolids; ci++)
                            {
                                int iMat = mMdiParent.NcTree.SOLID_CollectionGetCntMaterials();
                                MBaseObj mObj = MBaseObj.CreateFromSolid(mMdiParent.NcTree, ci);
                                if (mObj != null)
                                    mMdiParent.view.AddTesselObj(mObj);
                            }
                        }
                    }
                    mUndo.AddPartialTree(mHelper, mHelpNodeID, mHelperNodeID);



                    if (!mUndo.disposed)
                        mMdiParent.AddUndo(mUndo);

                    return true;
                }
                else
                {
                    return false;
                }
               
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return false;
            }
        }

		#endregion
	}
}

/*
 * Runs a three-step interactive command: pick a wall, move a preview over a reference plane on
 * that wall, then click to open a dialog for inserting the plug socket at the projected point.
 * OnClick_Window moves through SetFirstStep, SetSecondStep and SetThirdStep by mCmdStep, and
 * OnMouseMove_Window draws the highlight or the preview for the current step. SetSecondStep fills
 * the state the later steps depend on: the wall id, the picked layer id, the reference plane, the
 * wall matrix and the preview model. When the dialog closes, the plugin boxes and running objects
 * are cleared and the command starts again at step one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.View3D;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Create
{
	class CmdPlacePlugSocket: CommandBase
	{
		/// <summary>
		/// This id is passed by ref to HighligthTheWall, which compares it with the hovered id. It
		/// is reset to -1 on every restart.
		/// </summary>
		private int mOldCompoId = -1;
		private D3DSolidModel mModel, mPreviewModel;
		/// <summary>
		/// mWallID is moved up to the wall node, while mPickedWallLayerID keeps the layer under the
		/// wall that was actually picked.
		/// </summary>
		private int mWallID = -1, mPickedWallLayerID = -1;
		private TimberFinderFromTree mTf;

		/// <summary>
		/// In step two the cursor is projected onto this plane. The plane's normal is normalized
		/// and sets the sign of the preview direction.
		/// </summary>
		private EqPlane mRefPlane;
		private Matrix43 mWallMatrix;

		internal CmdPlacePlugSocket(Plugin plugin, string cmdText) : base(plugin)
		{
			mCommandText = cmdText;
			mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
			mStepText2 = mPlugInHRB.GetStringFromResMan("FixPlacePoint");
			mStepText3 = mPlugInHRB.GetStringFromResMan("Assert");
			SetFirstStep();
			mModel = mPlugInHRB.Raltalia.ViewModell;
		}
		internal override void SetFirstStep()
		{
			// Each restart clears the plane and matrix from the previous placement. The finder is
			// created only once and reused afterwards.
			mCmdStep = 1;
			ShowCommandAndStatus();
			SetHRBPickFilter();
			mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Remove(41010);
			mOldCompoId = -1;
			mRefPlane = null;
			mWallMatrix = null;
			if(mTf == null)
				mTf = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
		}

		internal override void SetSecondStep()
		{
			try
			{
				// With no current pick, the command stays in step one.
				if(mPlugInHRB.Raltalia.currentPickedObj == null)
					return;

				MCppLink.NCTreeStructW tStructW;
				BeaverDll.Common.PickParameter tPick = mPlugInHRB.Raltalia.currentPickedObj;

				// Both ids start at the picked node, and FindHRBWallFromPickedID moves mWallID up
				// to its wall. A false result leaves the step unchanged.
				mPickedWallLayerID = mWallID = tPick.mCurrentTreeID;
				if(!mTf.FindHRBWallFromPickedID(ref mWallID))
					return;

				tStructW = mPlugInHRB.Raltalia.getNCTreeStruct;

				// If the pick is not the wall's direct child, the layer id is replaced by an
				// ancestor found by NODE_FindParent.
				if(tStructW.NODE_GetParentID(mPickedWallLayerID, 1) != mWallID)
				{
					mPickedWallLayerID = tStructW.NODE_FindParent(mPickedWallLayerID,
						40000,
						40009);
				}

				if(mPlugInHRB.Raltalia.ViewModell.boxCollection[0] != null)
				{
					this.mRefPlane = mPlugInHRB.Raltalia.ViewModell.boxCollection[0].mIdentPoint;
				}

				// There are two fallbacks. Without an intersection point, the layer's
				// ePageTypes.Außen plane at index 0 is used with its point scaled by 0.01.
				// Otherwise the picked intersection plane is used with its normal flipped.
				if(this.mRefPlane == null)
				{
					if(tPick.mCurInterPoint == null)
					{
						FormularCut tFc = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mPickedWallLayerID, ePageTypes.Außen);

						mRefPlane = tFc.GetPlaneXZ(0);
						mRefPlane.P *= 0.01;
					}
					else
					{
						mRefPlane = tPick.mCurInterPoint;
						mRefPlane.N *= -1.0;
					}
				}


				// With a unit normal, the dot product below depends only on direction.
				mRefPlane.N.Normalize();

				mWallMatrix = new Matrix43(mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(mWallID));

				tStructW = new NCTreeStructW();
				tStructW.NODE_SelectComponent("BORING");
				// The preview is built in a fresh tree: a BORING component at the origin whose Y
				// direction is the sign of the dot product between the plane normal and
				// mWallMatrix[1, -1]. That gives +1 or -1, or 0 when the two are perpendicular.
				tStructW.NODE_PlaceComponent("b",
					new XYZW(0, 0, 0),
					new XYZW(0, Math.Sign(VecXYZ.Dot(mRefPlane.N, mWallMatrix[1, -1])), 0), 
					0, 
					6,
					6);

				mPreviewModel = new D3DSolidModel();
				mPreviewModel.CreateFromNCTreeStruct(tStructW, false);

				// The single preview object gets box type DynamicCursor and material 0, and each
				// mouse move transforms a copy of it.
				mPreviewModel.objCollection[0].mBoxTyp = BeaverDll.eBoxTypes.DynamicCursor;
				mPreviewModel.objCollection[0].mMaterialItem = 0;

				mCmdStep = 2;
				ShowCommandAndStatus();
				// Clearing both filters and switching to point picking lets step two follow any
				// model point instead of only wall components.
				mModel.mParameter.mPickFilter = null;
				mModel.mParameter.mUnPickFilter = null;
				mModel.mParameter.mPickTyp = BeaverDll.ePickTypes.Point;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		internal override void SetThirdStep()
		{
			// A click with no model point under the cursor is ignored, and step two stays active.
			if (mModel.mParameter.mCurModelPoint == null)
                return;

            BeaverDll.Common.VecXYZ tmpVec = new BeaverDll.Common.VecXYZ();
            tmpVec = this.ComputeRunningPointOnTimber(this.mWallID, this.mPlugInHRB.Raltalia.getNCTreeStruct);

            BeaverDll.Common.VecXYZ p = EqPlane.GetPointProjection(mRefPlane, mModel.mParameter.mCurModelPoint);

            // Multiplying by 100.0 undoes the 0.01 factor used for the layer-face plane. For
            // example, a projected point (2.5, 0, 1.2) becomes (250, 0, 120) before it goes to the
            // dialog.
            p *= 100.0;

            BeaverDll.Common.EqRay tAxis = new BeaverDll.Common.EqRay( false, p, mRefPlane.N * 6);

            HRBForms.Edit.InsertPlugSocketDlg tDlg = new HRBForms.Edit.InsertPlugSocketDlg(this.mPlugInHRB, this.mWallID, mPickedWallLayerID, this.mRefPlane, p, this.mWallMatrix, mCommandText);
            // The dialog is modal, so cleanup and the restart wait until it closes.
            tDlg.ShowDialog();

            this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
            this.mPlugInHRB.Raltalia.ClearRunningsFromPlugin();

            // Restarting lets the user place another socket without starting the command again.
            SetFirstStep();
		}

		internal override void OnClick_Window(object sender, EventArgs e)
		{
			switch(mCmdStep)
			{
				case 1:
					SetSecondStep();
					break;
				case 2:
					SetThirdStep();
					break;
				default:
					SetStepsBack(40);
					break;
			}
		}

		internal override void OnRightClick_Window()
		{
			// A right click only restarts the pick while in step one; in other steps it does
			// nothing.
			switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;
            }
		}

		internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// The plugin boxes are cleared on every move, so only the current highlight or
				// preview stays visible.
				mPlugInHRB.Raltalia.ClearBoxesFromPlugin();

				switch(mCmdStep)
				{
					case 1:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
						    HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoId);
						break;
					case 2:
                        if (mModel.mParameter.mCurModelPoint == null)
                            return;

                        BeaverDll.Common.VecXYZ tmpVec = new BeaverDll.Common.VecXYZ();
                        tmpVec = this.ComputeRunningPointOnTimber(this.mWallID, this.mPlugInHRB.Raltalia.getNCTreeStruct);
                        BeaverDll.Common.VecXYZ p = EqPlane.GetPointProjection(mRefPlane, mModel.mParameter.mCurModelPoint);

                        // A clone of the wall matrix with its origin moved to the projected point
                        // places the preview with the wall's orientation.
                        BeaverDll.Common.Matrix43 tm = BeaverDll.Common.Matrix43.Clone(this.mWallMatrix);
                        tm.SetOrigin(p.X, p.Y, p.Z);

                        mModel.boxCollection.Add(mPreviewModel.objCollection[0].TransformCoordinates(tm));
                        mModel.AddRuningCursorObj(p, mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);

                        // If the cursor is more than 0.0001 away from its projection, a blue
                        // marker at the cursor and a red line back to the projection show the
                        // offset. Otherwise only the red marker is drawn.
                        if (p.GetDistanceTo(mModel.mParameter.mCurModelPoint) > 0.0001)
                        {
                            mModel.AddRuningCursorObj(mModel.mParameter.mCurModelPoint, mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Blue);
                            mModel.runningCollection.Add(new BeaverDll.View3D.XModel.Line3DObj(p, mModel.mParameter.mCurModelPoint, Color.Red));
                        }


						RefreshRaltaLiaBoxes();

						break;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}


		private void SetSocketAndPipe(BeaverDll.Common.EqRay axis)
		{
			try
			{
				MCppLink.NCTreeStructW tStructW = mPlugInHRB.Raltalia.getNCTreeStruct;
				mPlugInHRB.Raltalia.PlaceBoringAlongAxis(tStructW,
					axis,
					this.mWallID + 1,
					1,
					axis.Org,
					3,
					axis.NewP2,
					new intCollection(),
					6.0,
					axis.Dir.Length(),
					true);


				BeaverDll.Common.VecXYZ c = axis.Org + axis.Dir * 0.5;
				BeaverDll.Common.EqRay tAxis2 = new BeaverDll.Common.EqRay(new BeaverDll.Common.VecXYZ(c.X,
					c.Y, mWallMatrix.M43),	c);
				
				mPlugInHRB.Raltalia.PlaceBoringAlongAxis(tStructW,
					tAxis2,
					this.mWallID + 1,
					2,
					tAxis2.Org,
					4,
					tAxis2.NewP2,
					new intCollection(),
					2.0,
					tAxis2.Dir.Length(),
					true);

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Returns true only when a new wall component was highlighted. A null pick, no ancestor
		/// wall, no model point, or the same id as oldCompoID all return false.
		/// </summary>
		internal override bool HighligthTheWall(BeaverDll.Common.PickParameter CurrPickObj, ref int oldCompoID)
		{
			try
			{

				if(CurrPickObj != null)
				{
					int tid = CurrPickObj.mCurrentTreeID;
					BeaverDll.Common.VecXYZ tp = CurrPickObj.mCurModelPoint;

					// A negative result makes tid -1, so the boxes are refreshed without any
					// highlight.
					if(mPlugInHRB.Raltalia.getNCTreeStruct.NODE_FindParent(tid, 41010) < 0) //HRBWALL prüfen
						tid = -1;

					if(tid < 0 || tp == null)
					{
						RefreshRaltaLiaBoxes();
						return false;
					}

					if(tid == oldCompoID)
						return false;

					HighlightComponent(BeaverDll.eBoxTypes.WallEdit, tp, tid);

					RefreshRaltaLiaBoxes();
					// The new highlight is refreshed before the boxes for the previous id are
					// deleted.
					DeleteRaltaLiaBoxes(oldCompoID);
					
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}
	}
}

/*
 * Lets the user add single points to an existing face object. Step one takes the hovered face
 * object. In step two, each left click converts the picked point into the object's local
 * coordinates and appends it under an undo entry, staying in step two for more points. Points
 * clicked so far are kept in mPoints and drawn as cross markers while the mouse moves. A right
 * click goes back to step one, or ends the command when already in step one.
 */
namespace Beaver.Commands.Generell
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;

   using BeaverDll;
   using BeaverDll.Common;
   using BeaverDll.View3D;
   using BeaverDll.View3D.XModel;

   using MCppLink;

   internal class CmdAddPointToFaceObj : CmdMdiBase
   {
      private int mSelFaceObjID = -1;
      /// <summary>
      /// Clicked points as picked, in view scale, used only for the preview markers; the list is
      /// never cleared, so it also survives a return to step one.
      /// </summary>
      private List<VecXYZ> mPoints;

      /// <summary>
      /// Creates a FaceObj point creation thing) and add it to the NC-tree.
      /// </summary>
      internal CmdAddPointToFaceObj(MDIParent parent, string cmdText) : base(parent)
      {
         mTextFunction = cmdText;

         mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea3d");
         mTextStep2 = mMdiParent.StrMan.FindStringByKey("Pt-Sel");

         SetStepOne();

         // Pick filters are lifted so any element can be hovered while choosing the face object.
         mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
         mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
         mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickR2;
      }



      private void SetStepOne()
      {
         mSelPoint1 = null;
			mSelFaceObjID = -1;
         mStep = 1;
         ShowCurrendStatus();
      }


      private void SetStepTwo()
      {
         mStep = 2;
         ShowCurrendStatus();
      }


      /// <summary>
      /// Creation of running objects.
      /// </summary>
      public override void OnContainerMouseMove(object sender, MouseEventArgs e)
      {
			base.OnContainerMouseMove(sender, e);
			try
			{
				if (mChildView.IsBeingDragged) return;

				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();

			
				if (mStep == 1)
				{
               if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID)) 
						mMdiParent.view.SetBoxElement(mCurrentTreeID);
				}
				else if (mStep == 2)
				{
               mSelPoint1 = null;
					Get_RunningCursorPoint(ref mSelPoint1);
               if (mSelPoint1 != null)
                  AddRuningCursorObj(mSelPoint1, Color.Red);
					// Markers for all earlier points are added again on every mouse move in step
					// two.
					MakePointsPreview();
				}
				mMdiParent.view.RefreshBoxes();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
      }



      /// <summary>
      /// Reaction on mouse click
      /// </summary>
      public override void OnContainerClick(object sender, EventArgs e)
      {
			base.OnContainerClick(sender, e);
			try
			{
				if (mMouseButtonRigth)
				{
					if (mStep == 1) mMdiParent.CommandsClear();
					else if (mStep == 2) SetStepOne();
				}
				else if ((mStep == 1) && (mCurrentTreeID == -1)) return;
				else
				{
					if (mStep == 1)
					{
						if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID))
						{
							mSelFaceObjID = mCurrentTreeID;
							SetStepTwo();
						}
					}
					else if (mStep == 2)
					{
						if (mSelPoint1 == null) return;

						// The face object is made current so that the inverse matrix read next
						// belongs to it.
						mMdiParent.NcTree.NODE_SetAsCurrent(mSelFaceObjID);
						Matrix43 m = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrixInv());
						if (mPoints == null) mPoints = new List<VecXYZ>();
						// The pick is kept in view scale for the preview markers.
						mPoints.Add(new VecXYZ(mSelPoint1));

						// The view-scale pick is multiplied by 100 into model units and then
						// carried into node-local coordinates, e.g. (0.5, 0, 0) becomes (50, 0, 0)
						// before the inverse matrix is applied.
						VecXYZ pt = mSelPoint1 * 100.0;

                  pt = m.MultPoint(pt);

						var undoResult = new Beaver.Undo.UndoBaseObj();
						undoResult.text = mTextFunction;

						// The node is saved into a separate tree before the point is added, so the
						// Replace undo entry restores the prior state.
						MCppLink.NCTreeStructW saveTree = new MCppLink.NCTreeStructW(false);
						saveTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mSelFaceObjID);
						var undoTree = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
						undoTree.AddPartialTree(saveTree, mSelFaceObjID, mSelFaceObjID);

						mMdiParent.NcTree.NODE_AddFaceObjPoint(mSelFaceObjID, pt.X, pt.Y, pt.Z);
						// Clearing the point makes a further click without a new pick do nothing.
						mSelPoint1 = null;

						if (!undoTree.disposed) undoResult.AddPartial(undoTree);
						if (!undoResult.disposed) mMdiParent.AddUndo(undoResult);
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

      /// <summary>
		/// Create preview objects for the points on the plate.
		/// </summary>
		private void MakePointsPreview()
      {
			try
         {
            // Markers use the face object's machine number as filter number and are two crossing
            // lines spanning ±0.05 in Y and Z around each stored point.
            if (mPoints == null) return;
            foreach (VecXYZ pt in mPoints)
            {
               SymbolObj o = new SymbolObj();
               o.mTheLines.Add(new EqRay(true, pt.X, pt.Y - 0.05, pt.Z - 0.05, pt.X, pt.Y + 0.05, pt.Z + 0.05));
               o.mTheLines.Add(new EqRay(true, pt.X, pt.Y + 0.05, pt.Z - 0.05, pt.X, pt.Y - 0.05, pt.Z + 0.05));
               o.filterNumber = mMdiParent.NcTree.NODE_GetMachineNumber(mSelFaceObjID);
               o.mTreeID = mSelFaceObjID;
               o.mMatrix = new Matrix43(0, 0, 1, 0, 1, 0, -1, 0, 0, pt.X, pt.Y, pt.Z);
               mMdiParent.D3DModelCache.collisionObjCollection.Add(o);
            }
          }
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
      }
   }
}

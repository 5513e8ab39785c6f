/*
 * Runs a two-click command that puts a blow hole into a wall, with mCmdStep as the state that the
 * click, right-click and mouse-move handlers share. The first click resolves the picked node to
 * its wall and wall layer, fixes a reference plane and the wall matrix, and builds a small boring
 * solid as the preview. In step 2 each mouse move projects the cursor onto that plane and draws
 * the preview there. The second click opens CreateBlowHoleDlg with the projected point and then
 * starts over at step 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using SeldeNia.HRBForms.Edit;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Create
{
	/// <summary>
	/// Erzeugen eines Einblaslochs in einer Wand
	/// </summary>
	internal class CmdCreateBlowHole : CommandBase
	{
		#region Defines von Klassenvariablen

		D3DSolidModel                       mModel, mPreviewModel;  // Ansichtsmodell und Vorschaumodell
		
		/// <summary>
		/// The ids start at -1, which the highlight and lookup code treats as no component.
		/// </summary>
		int                                 mOldCompoId   = -1, mWallID = -1, mPickedWallLayerID = -1;

		TimberFinderFromTree                mTf;
		EqPlane                             mRefPlane;
		Matrix43                            mWallMatrix;
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor
		/// </summary>
		internal CmdCreateBlowHole(Plugin plugin, string cmdText) : base(plugin)
		{
			mCommandText = cmdText;
			mStepText1   = mPlugInHRB.GetStringFromResMan("SelectWall");
			mStepText2   = mPlugInHRB.GetStringFromResMan("FixPlacePoint");
			mStepText3	 = mPlugInHRB.GetStringFromResMan("Assert");
			
			// SetFirstStep reaches the view model through the plugin rather than mModel, because
			// mModel is only assigned on the next line.
			SetFirstStep();

			mModel = mPlugInHRB.Raltalia.ViewModell;
		}
		#endregion

		#region private Methoden

		/// <summary>
		/// Selektion einer Wand aktivieren
		/// </summary>
		internal override void SetFirstStep()
		{
			mCmdStep = 1;
			ShowCommandAndStatus();
			this.SetHRBPickFilter();
			// After the HRB pick filter is set, tree type 41010 is taken out of it again.
			mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Remove(41010);
			mOldCompoId = -1;
			mRefPlane   = null;
			mWallMatrix = null;
			// The finder is created once and is reused on every later restart of the command.
			if (mTf == null)
				mTf = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
		}

		internal override void SetSecondStep()
		{
			try
			{
				// Without a picked object the command stays in step 1, so the next click simply
				// tries again.
				if (mPlugInHRB.Raltalia.currentPickedObj == null)
					return;
				PickParameter cpo = mPlugInHRB.Raltalia.currentPickedObj;				
				mPickedWallLayerID = mWallID = cpo.mCurrentTreeID;
				// mWallID is passed by reference and is replaced by the id of the owning wall. If
				// no wall is found, the step does not advance.
				if (!mTf.FindHRBWallFromPickedID(ref mWallID))
					return;
				
				var tree = mPlugInHRB.Raltalia.getNCTreeStruct;
				// If the picked node is not a direct child of the wall, the layer is taken as the
				// nearest parent whose type lies between 40000 and 40009.
				if (tree.NODE_GetParentID(mPickedWallLayerID, 1) != mWallID)
					mPickedWallLayerID = tree.NODE_FindParent(mPickedWallLayerID, 40000, 40009);
				if (cpo.mCurInterPoint == null)
				{
					var form = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mPickedWallLayerID, ePageTypes.WallLayer);
					mRefPlane = form.GetPlaneXZ(0);
					// The form's plane point is scaled by 0.01 here, while SetThirdStep multiplies
					// projected points by 100.
					mRefPlane.P = mRefPlane.P * 0.01;
				}
				else
				{
					mRefPlane = cpo.mCurInterPoint;
					// A plane taken from the picked surface has its normal flipped before use.
					mRefPlane.N = mRefPlane.N * -1;
				}
				mRefPlane.N.Normalize();
				mWallMatrix = new Matrix43(mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(mWallID));
				var tree2 = new NCTreeStructW();
				
				tree2.NODE_SelectComponent("BORING");
				// The preview boring points along local Y. The sign of the normal's dot product
				// with the wall matrix axis selects +1 or -1, so the preview faces the same side
				// as the chosen plane.
				tree2.NODE_PlaceComponent("b",
					new XYZW(0, 0, 0),
					new XYZW(0, Math.Sign(VecXYZ.Dot(mRefPlane.N, mWallMatrix[1, -1])), 0),
					0, 10, 10);
				mPreviewModel = new D3DSolidModel();
				mPreviewModel.CreateFromNCTreeStruct(tree2, false);
				mPreviewModel.objCollection[0].mBoxTyp = eBoxTypes.HRB_PREVIEW;
				mPreviewModel.objCollection[0].mMaterialItem = 0;
				mCmdStep = 2;
				ShowCommandAndStatus();
				// Both pick filters are cleared so that step 2 can snap to points on any
				// component, not only on walls.
				mModel.mParameter.mPickFilter    = null; 
				mModel.mParameter.mUnPickFilter  = null;
				mModel.mParameter.mPickTyp       = ePickTypes.HRB_CPOINT_UNSHIFT;
			}
			catch (Exception e) { Globals.AddError(e); }
		}

		internal override void SetThirdStep()
		{
			// A click made while no model point lies under the cursor is ignored.
			if (mModel.mParameter.mCurModelPoint == null)
				return;
			
			VecXYZ placepoint = ComputeRunningPointOnTimber(mWallID, mPlugInHRB.Raltalia.getNCTreeStruct);
			// This is the same projection as the step-2 preview, scaled by 100 before it is passed
			// to the dialog.
			VecXYZ p = EqPlane.GetPointProjection(mRefPlane, mModel.mParameter.mCurModelPoint) * 100;
			var axis = new EqRay(false, p, mRefPlane.N * 6);
			var dialog = new CreateBlowHoleDlg(mPlugInHRB, mWallID, mPickedWallLayerID, mRefPlane, p, mWallMatrix, mCommandText);
			// The dialog is modal, so the command resets only after it closes.
			dialog.ShowDialog();
			mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
			mPlugInHRB.Raltalia.ClearRunningsFromPlugin();
			SetFirstStep();
		}

		#endregion

		#region Eventroutinen von RaltaLia
		/// <summary>
		/// an dieser Stelle wird der Tragwerkszustandsvektor Displaymode[x] mit der Formel wahr false gesetzt
		/// </summary>
		internal override void OnClick_Window(object sender, EventArgs e)
		{
			switch (mCmdStep)
			{
				case 1:
					SetSecondStep();
					break;
				case 2:
					SetThirdStep();
					break;
				default:
					// Any other step falls back through SetStepsBack.
					this.SetStepsBack(40);
					break;
			}
		}

		/// <summary>
		/// setzt den Befehl im ersten Schritt zurück
		/// </summary>
		internal override void OnRightClick_Window()
		{
			switch (mCmdStep)
			{
				case 1:
					SetFirstStep();
					break;
				default: // macht keinen Sinn
					break;
			}
		}

		/// <summary>
		/// Generierung einer Vorschau, Einfaerben und Hoch- oder Runterstufung in der Wandstruktur
		/// </summary>
		internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
		{
			try	
			{	
				// Boxes are cleared on every move so that only the current preview stays visible.
				mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
				switch (mCmdStep)
				{
					case 1:  // im 1. Schritt wird die Wand hervorgehoben
						if (mPlugInHRB.Raltalia.currentPickedObj != null)
							this.HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoId);
						break;
					case 2:
						if (mModel.mParameter.mCurModelPoint == null)
							return;
						
						VecXYZ placePoint = ComputeRunningPointOnTimber(mWallID, mPlugInHRB.Raltalia.getNCTreeStruct);
						VecXYZ p = EqPlane.GetPointProjection(mRefPlane, mModel.mParameter.mCurModelPoint);
						// The preview keeps the wall's orientation and only moves its origin onto
						// the projected point.
						var preview = Matrix43.Clone(mWallMatrix);
						preview.SetOrigin(p.X, p.Y, p.Z);
						mModel.boxCollection.Add(mPreviewModel.objCollection[0].TransformCoordinates(preview));
						mModel.AddRuningCursorObj(p, mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
						// The blue marker and its connecting line are drawn only when the cursor
						// lies off the plane by more than 0.0001.
						if (p.GetDistanceTo(mModel.mParameter.mCurModelPoint) > 0.0001)
						{
							mModel.AddRuningCursorObj(mModel.mParameter.mCurModelPoint, mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Blue);
							mModel.runningCollection.Add(new Line3DObj(p, mModel.mParameter.mCurModelPoint, Color.Red));
						}
						RefreshRaltaLiaBoxes();
						break;
				}
			}
			catch (Exception ex)	{ Globals.AddError(ex); }
		}
		#endregion

		private void SetSocketAndPipe(EqRay axis)
		{
			try
			{
				var tree = mPlugInHRB.Raltalia.getNCTreeStruct;
				mPlugInHRB.Raltalia.PlaceBoringAlongAxis(
					tree, axis, mWallID + 1, 1, axis.Org, 3, axis.NewP2, new intCollection(), 6, axis.Dir.Length(), true);
				// mid is the point halfway along the axis. The second boring runs from a point
				// with mid's X and Y and the wall matrix's M43 value up to mid.
				VecXYZ mid = axis.Org + (axis.Dir * 0.5);
				var pipe = new EqRay(new VecXYZ(mid.X, mid.Y, mWallMatrix.M43), mid);
				mPlugInHRB.Raltalia.PlaceBoringAlongAxis(
					tree, pipe, mWallID + 1, 2, pipe.Org, 4, pipe.NewP2, new intCollection(), 2, pipe.Dir.Length(), true);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Highlight via CPO
		/// </summary>
		/// <param name="CurrPickObj"></param>
		/// <param name="oldCompoID"></param>
		internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
		{
			try
			{
				if (CurrPickObj != null)
				{
					int           treeID = CurrPickObj.mCurrentTreeID;
					VecXYZ  mid = CurrPickObj.mCurModelPoint;
					// Nodes without a parent of type 41010 count as nothing picked, so the
					// highlight is removed and the method returns false.
					if (mPlugInHRB.Raltalia.getNCTreeStruct.NODE_FindParent(treeID, 41010) < 0)
						treeID = -1;
					if (treeID < 0 || mid == null)
					{
						RefreshRaltaLiaBoxes();
						return false;
					}
					// True is returned only when the component differs from oldCompoID. Its boxes
					// are then highlighted and refreshed.
					if (treeID != oldCompoID)
					{
						HighlightComponent(eBoxTypes.HRB_SELECTED, mid, treeID);
						RefreshRaltaLiaBoxes();
						DeleteRaltaLiaBoxes(treeID);
						return true;
					}
					else
					{
						oldCompoID = treeID;
					}
				}
				return false;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}
	}
}

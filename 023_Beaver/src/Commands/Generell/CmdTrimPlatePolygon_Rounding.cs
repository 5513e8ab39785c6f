/*
 * Lets the user pick a point on a plate, round it through PlateRoundingDlg and write the result
 * back with undo. A pick on a corner point uses the plate polygon from InitPlateComponents. Any
 * other hit builds a temporary tree that holds a copy of the picked node, and takes the point in
 * the coordinates of the hit reference side. On OK the node is snapshotted and the new polygon or
 * hole node is stored. If its bounding box changed, the plate is also resized and moved, and the
 * Contour attribute is updated with the new entry.
 */
namespace Beaver.Commands.Generell
{
	using MCppLink;
	using BeaverDll;
	using BeaverDll.Common;
	using BeaverDll.View3D.XModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System;
	using Beaver.Forms.Edit;

	/// <summary>
	/// Function: Rounding of plate edges.
	/// 
	/// Parameters: parent: Main Form.
	/// 
	/// Workflow: Step 1. Select a plate in 3D-View
	///           Step 2. Select a contour point of the plate in detailed 2D-View.
	///           Step 3. The dialog PlateRoundingDlg opens.
	/// 
	/// 
	/// </summary>
	public class CmdTrimPlatePolygon_Rounding : CmdTrimPlatePolygon
	{
		/// <summary>
		/// Function: Rounding of plate edges.
		/// 
		/// Parameters: parent: Main Form.
		/// 
		/// Workflow: Step 1. Select a plate in 3D-View
		///           Step 2. Select a contour point of the plate in detailed 2D-View.
		///           Step 3. The dialog PlateRoundingDlg opens.
		/// 
		/// 
		/// </summary> 
		public CmdTrimPlatePolygon_Rounding(MDIParent parent, object sender) : base(parent)
		{
			AktSender = sender;
			mTextFunction = mMdiParent.mnuPlateRounding.Text;
			mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
			ShowCurrendStatus();

			// Picking is limited to filter numbers 10506, 10502 and 83010.
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(10506, 10502, 83010);
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickR2;
		}

	   /// <summary>
		/// Creation of running objects.
		/// </summary>
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
		  base.OnContainerMouseMove(sender, e);

		  mMdiParent.view.ClearRunningObjs();

		  Get_RunningCursorPoint(ref mSelPoint1);
		  AddRuningCursorObj(mSelPoint1, Color.Red);
			mMdiParent.view.RefreshRunnings();
		}
		
		/// <summary>
		/// Reaction on mouse click.
		/// </summary>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			if (mMouseButtonRigth) mMdiParent.CommandsClear(true);
			else if (mMdiParent.D3DModelCache.mParameter.mPickResultTyp != ePickResults.ePickRes_None)
			{
				MCppLink.XYZW pt;
				string sContour = null;
				if (mMdiParent.D3DModelCache.mParameter.mPickResultTyp == ePickResults.ePickRes_EckPoints)
				{
					pt = new XYZW();
					InitPlateComponents(false);
					if (mIndex < 0) return;
					// mItem below 0 means the plate itself, whose Contour is read from the current
					// node; otherwise the Contour of client mItem is read.
					if (mItem < 0)
						sContour = mMdiParent.NcTree.NODE_AttribGet("Contour")?.cVal;
					else
						sContour = mMdiParent.NcTree.NODE_AttribGet("Contour", mMdiParent.NcTree.NODE_ClientGetID(mItem));
				}
				else
				{
					// With mPoly null, the write-back later inserts the dialog's hole node instead
					// of changing a polygon.
					mPoly = null;
					mTree = new NCTreeStructW(true);
					// The temporary tree gets a logical client with the matrix of the picked
					// node's parent, and a copy of the picked node is made current in it; a copy
					// with machine number 83010 ends the click.
					mTree.NODE_CreateLogicalClient(0, "", mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.NcTree.NODE_GetParentID(mCurrentTreeID, 1)));
					mTree.NODE_SetCurrent(mTree.BOUGH_InsertNode(2, mMdiParent.NcTree, mCurrentTreeID));
					if (mTree.NODE_GetMachineNumber() == 83010) return;
					mCurrentInterPoint.N.Normalize();
					// The hit normal is normalized before it selects the reference side, and the
					// picked point, scaled to model units, is carried into that side's
					// coordinates; only its X and Y go to the dialog.
					mIndex = NcCollisionCollectionW.GetRefSide(mMdiParent.NcTree, mCurrentTreeID,
						 new XYZW( mCurrentInterPoint.N.X, mCurrentInterPoint.N.Y, mCurrentInterPoint.N.Z ) );
					pt = mMdiParent.NcTree.NODE_GetReferencePageTrans(mCurrentTreeID, mIndex).mpMatrixInv.MultPoint(mSelPoint1.X * 100.0, mSelPoint1.Y * 100.0, mSelPoint1.Z * 100.0);
				}

				mMdiParent.view.ClearRunningObjs();

				using (PlateRoundingDlg dlg = new PlateRoundingDlg(mMdiParent, mTree, mPoly, mIndex, mItem, new XYZW(pt.GetX(), pt.GetY(), 0), sContour))
				{
					dlg.ShowDialog();
					if (dlg.isOK)
					{
						NCTreeStructW saveTree = new NCTreeStructW(false);
						saveTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mCurrentTreeID);
						MCppLink.PolyPointW pp, pp2;

						var undo = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
						undo.AddPartialTree(saveTree, mCurrentTreeID, mCurrentTreeID);

						if (mPoly == null)
						{
							mMdiParent.NcTree.BOUGH_InsertNode(mCurrentTreeID, false, mTree, dlg.mHoleId);
						}
						else
						{
							VecXY movedContour = null;

							mPoly2 = dlg.mPoly2;
							if (mItem < 0) // a plate
							{
								// calculate new plate length
								mMdiParent.NcTree.PLATE_SetPolygon(-1, mPoly2);

								pp = new MCppLink.PolyPointW();
								pp2 = new MCppLink.PolyPointW();
								mPoly.GetBox(pp, pp2);

								MCppLink.PolyPointW ppNew = new MCppLink.PolyPointW();
								MCppLink.PolyPointW ppNew2 = new MCppLink.PolyPointW();
								mPoly2.GetBox(ppNew, ppNew2);
								// The bounding boxes of the old and new polygon are compared with
								// a 0.01 tolerance; if either corner moved, parameters 0 and 2
								// take the new box width and height and the node moves by the
								// shift of the first corner, e.g. from (0, 0) to (-20, 0) moves it
								// by -20 in X.
								if ((!pp.CompareLocation(ppNew, 1.0 / 100.0)) ||
										(!pp2.CompareLocation(ppNew2, 1.0 / 100.0)))
								{
									movedContour = new VecXY(ppNew.X - pp.X, ppNew.Y - pp.Y);

									mMdiParent.NcTree.NODE_ParameterSet(-1, 0, ppNew2.X - ppNew.X);
									mMdiParent.NcTree.NODE_ParameterSet(-1, 2, ppNew2.Y - ppNew.Y);
									mMdiParent.NcTree.NODE_LocalMoveBough(-1, true,	movedContour.X, 0, movedContour.Y);
								}
							}
							else // a panel
							{
								int id = mMdiParent.NcTree.NODE_ClientGetID(mItem);
								// For a free shape (machine number 83013) the polygon is also set
								// on the next client.
								if (mMdiParent.NcTree.NODE_GetMachineNumber(id) == 83013) // free shape
								{
									mMdiParent.NcTree.PLATE_SetPolygon(mMdiParent.NcTree.NODE_ClientGetID(mItem + 1), dlg.mPoly2);
								}
								mMdiParent.NcTree.NODE_SetCurrent(id);
								mMdiParent.NcTree.PLATE_SetPolygon(-1, dlg.mPoly2);
							}

							// Store contour
							if (dlg.mContour == null)
							{
								// A new entry is appended after a ':' separator as
								// Count;startX;startY;X;Y, with X and Y taken from polygon point
								// mIndex.
								if (sContour != null)
									sContour += ":";
								pp = dlg.StartPoint;
								sContour += dlg.Count + ";" + pp.X + ";" + pp.Y + ";";
								pp = mPoly.Item(mIndex);
								sContour += pp.X + ";" + pp.Y;
							}
							else // contour is rectangular
							{
								pp = dlg.StartPoint;
								// An existing entry is rebuilt with the new count and start point,
								// keeping its fields 3 and 4, and replaced in place.
								string[] ee = dlg.mContour.Split(';');
								string sNewContour = dlg.Count + ";" + pp.X + ";" + pp.Y + ";" + ee[3] + ";" + ee[4];
								sContour = sContour.Replace(dlg.mContour, sNewContour);
							}

							// Move all other contours if plate changed it's size
							if (movedContour != null)
								MoveContours(-movedContour.X, -movedContour.Y, ref sContour);

							mMdiParent.NcTree.NODE_AttribSet("Contour", sContour, -1, false);
						}
						// The node's display is replaced and refreshed before the undo entry is
						// pushed.
						mMdiParent.view.CreateBoughObjects_Replace(mCurrentTreeID);
						mMdiParent.view.RefreshSolidModel(true);

						if (!undo.disposed) mMdiParent.AddUndo(undo);
					}
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.RefreshBoxes();
				}
			}
		}

		/// <summary>
		/// Shifts fields 1 to 4 of every ':'-separated entry by dx and dy and keeps field 0; e.g.
		/// "2;10;20;30;40" with dx -5 and dy 3 becomes "2;5;23;25;43". The caller passes the
		/// negated plate move, so the contours are shifted opposite to the plate.
		/// </summary>
		private void MoveContours(double dx, double dy, ref string contours)
		{
			string[] ee, cc = contours.Split(':');
			int i = 0;
			foreach (string c in cc)
			{
				ee = c.Split(';');
				cc[i++] = ee[0] + ";" + (double.Parse(ee[1]) + dx) + ";" + (double.Parse(ee[2]) + dy) + ";" +
					(double.Parse(ee[3]) + dx) + ";" + (double.Parse(ee[4]) + dy);
			}

			contours = cc[0];
			for (i = 1; i != cc.Length; i++) contours += ":" + cc[i];
		}
	}
}

using System;
using System.Windows.Forms;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using Beaver.Commands.Generell;
using Beaver.Common.Roof;
using BeaverDll.View3D;

namespace Beaver.Commands.Roofs
{
	/// <summary>
	/// Dachflächen verschneiden: Schritt 1 wählt die Dachfläche, die bleibt, Schritt 2 die
	/// Nachbarfläche. Der Nachbarfläche wird im Grundriss abgezogen, was die erste Fläche überdeckt,
	/// wie beim Zusammenführen in CmdTrimRoofSurface, nur ohne Kante zu kürzen.
	/// </summary>
	public class CmdConflateRoofSurfaceIntern : CmdTrimPlatePolygon
	{
		private const int eStep1 = 1, eStep2 = 2;

		public CmdConflateRoofSurfaceIntern(MDIParent parent) : base(parent)
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("TrimRoofSurface");
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("Zielfl-Sel");
			ShowCurrendStatus();
		}

		/// <summary>
		/// Nur Dachflächen (80400 bis 80449) sind wählbar.
		/// </summary>
		protected override void SetStep1()
		{
			mStep = eStep1;
			mComID = -1;
			ShowCurrendStatus();
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();
			mMdiParent.view.RefreshBoxes();
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.solid;
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
			for (int i = 80400; i != 80450; i++)
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				if (mMouseButtonRigth)
				{
					if (--mStep < eStep1)
						mMdiParent.ResetRaltaliaSurface();
					else
						SetStep1();
					return;
				}
				if (mCurrentTreeID < 0)
					return;
				int surID = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, 80399, 80465);
				if (surID < 0)
					return;
				switch (mStep)
				{
					case eStep1:
						mComID = surID;
						mStep = eStep2;
						ShowCurrendStatus();
						break;

					case eStep2:
						if (surID == mComID)
							return;
						if (ConflateSurface(mMdiParent.NcTree, surID))
							mMdiParent.view.RefreshSolidModel(false);
						SetStep1();
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				base.OnContainerMouseMove(sender, e);
				mMdiParent.view.ClearBoxes();
				// Die gewählte Fläche bleibt markiert, die Fläche unter dem Cursor wird hervorgehoben.
				if (mComID != -1)
					mMdiParent.view.SetBoxElement(mComID);
				if (mCurrentTreeID != -1 && mCurrentInterPoint != null && mCurrentTreeID != mComID)
					mMdiParent.view.SetBoxElement(eBoxTypes.box_highlight, mCurrentInterPoint.P, mCurrentTreeID);
				mMdiParent.view.RefreshBoxes();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Zieht die Fläche mComID im Grundriss von der Fläche conflatedID ab, hebt die Punkte wieder
		/// auf deren Ebene und schreibt das Ergebnis mit Kanten und Kantentypen zurück (mit Undo).
		/// Gibt false zurück, wenn kein Rest bleibt.
		/// </summary>
		private bool ConflateSurface(NCTreeStructW tree, int conflatedID)
		{
			UndoNcTreeObj undoObjR = new UndoNcTreeObj(tree, eUndoTyp.Replace);
			longArrayW roofIDs = new longArrayW();
			roofIDs.Add(tree.NODE_FindParent(mComID, 80101, 80102));
			roofIDs.Add(tree.NODE_FindParent(conflatedID, 80101, 80102));
			TreeRoof.GetConflatedRoofIDs(tree, null, roofIDs);
			for (int i = 0; i != roofIDs.Count; i++)
			{
				NCTreeStructW treeN = new NCTreeStructW(false);
				treeN.BOUGH_InsertNode(0, true, tree, roofIDs.ItemVal(i));
				undoObjR.AddPartialTree(treeN, roofIDs.ItemVal(i), roofIDs.ItemVal(i));
			}

			tree.NODE_SetAsCurrent(mComID);
			PolygonW poly = tree.PLATE_GetPolygon(-1);
			poly.Trans(tree.NODE_GetCurrentMatrix());
			poly.Flag = 0;

			tree.NODE_SetAsCurrent(conflatedID);
			PolygonW conflatedPoly = tree.PLATE_GetPolygon(-1);
			Matrix43W conflatedMtx = tree.NODE_GetCurrentMatrix();
			conflatedPoly.Trans(conflatedMtx);
			PolygonArrayW clip = new PolygonArrayW(1);
			clip.Add(poly);
			PolygonArrayW result = PolygonW.BoolDifference(conflatedPoly, clip, false, 1);
			if (result == null || result.Count == 0)
				return false;

			// Ebene der Nachbarfläche n·p = d; Z wird nach der 2D-Differenz wieder auf sie gehoben.
			VecXYZ n = new VecXYZ(conflatedMtx.Get31(), conflatedMtx.Get32(), conflatedMtx.Get33());
			double d = VecXYZ.Dot(n, new VecXYZ(conflatedMtx.Get41(), conflatedMtx.Get42(), conflatedMtx.Get43()));
			int flag = conflatedPoly.Flag;
			for (int i = 0; i != result.Count; i++)
			{
				conflatedPoly = result.Item(i);
				conflatedPoly.CheckPointAligning(false);
				for (int j = 0; j != conflatedPoly.Count; j++)
				{
					conflatedPoly.Item(j).Z = (d - n.X * conflatedPoly.Item(j).X
						- n.Y * conflatedPoly.Item(j).Y) / n.Z;
				}
				conflatedPoly.Trans(tree.NODE_GetCurrentMatrixInv());
				conflatedPoly.Flag = flag;
			}
			int edgeID = CmdConflateRoofSurface.ReplaceRoofSurface(mMdiParent, tree, result, conflatedID, true);

			// Kantentypen neu setzen (wie in CmdTrimRoofSurface)
			foreach (RoofSurface rp in FromRoofAss.SetRoofEdgeJoints(tree, (int)eStyleProp.eAttach, true, roofIDs, false))
			{
				if (rp.TreeID == mComID || rp.TreeID == conflatedID || rp.TreeID == edgeID)
				{
					tree.NODE_SetCurrent(rp.TreeID);
					tree.PLATE_SetTypes(-1, rp);
					tree.NODE_ClientSetCurrentAsParent(tree.NODE_ClientGetCnt() - 1);
					int cnt = tree.NODE_ClientGetCnt(), k = 0;
					for (int i = 0; i != cnt; i++)
					{
						tree.NODE_ClientSetCurrent(i);
						int m = tree.NODE_GetMachineNumber();
						if (m == 80300)
						{
							tree.NODE_SetName(RoofSurface.GetRoofEdgesName(rp.Item(k).MACHINE));
							tree.NODE_SetMachineNumber(rp.Item(k++).MACHINE);
						}
						else if (m != 80301)
							k++;
					}
				}
			}
			if (!undoObjR.disposed)
				mMdiParent.AddUndo(undoObjR);
			return true;
		}
	}
}

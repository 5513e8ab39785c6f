/*
 * Places markings on one target component from edges picked in the 3D view. Step 1 toggles model
 * edges in and out of mSelEdges, showing each as a red box entry. Step 2 picks the target by a
 * point, and the next click runs ReplaceComponent. That method writes auxiliary lines for the
 * edges and a copy of the target into a buffer tree, marks the copy and swaps it into the model
 * tree with undo. mSelEdges and the box collection stay index-aligned, with the target box right
 * after the edge boxes.
 */
using System;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using System.Collections.Generic;
using MCppLink;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;


namespace Beaver.Commands.Edit
{
	public class CmdCreateMarkWithEdge : CmdMdiBase
	{
		/// <summary>
		/// Picked edges scaled by 100; entry i matches box i in the box collection.
		/// </summary>
		private List<EqRay> mSelEdges;
		public CmdCreateMarkWithEdge(MDIParent parent)
			: base(parent)
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("MarkEdge");
			mTextStep1 = mMdiParent.StrMan.sel.Mark_BauT_Pos;
			mTextStep2 = mMdiParent.StrMan.sel.Mark_BauT_Ziel;
			mTextStep3 = mMdiParent.StrMan.genRL.Ausw_Best;
			mCountMax = -1;
			SetStepOne();
		}
		/// <summary>
		/// Allows multiple wall picks. Coming back from a later step, it trims the box collection
		/// to the edge count, which drops the target pick. After a replace, mSelEdges is null and a
		/// new empty list starts.
		/// </summary>
		public void SetStepOne()
		{
			try
			{
				mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
				mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.WALL;
				if (mSelEdges != null)
				{
					if (mSelEdges.Count < mMdiParent.D3DModelCache.boxCollection.Count)
					{
						while (mSelEdges.Count < mMdiParent.D3DModelCache.boxCollection.Count)
							mMdiParent.D3DModelCache.boxCollection.RemoveAt(mSelEdges.Count);
					}
				}
				else
					mSelEdges = new List<EqRay>();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.ClearBoxes();
				mStep = 1;
				ShowCurrendStatus();
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
		}
		
		public bool SetStepTwo()
		{
			try
			{
				// The target is picked as a single point.
				mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.POINT;
				mStep = 2;
				ShowCurrendStatus();
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
			return true;
		}
		public void SetStepThree()
		{
			try
			{
				mStep = 3;
				ShowCurrendStatus();
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
		public override void OnContainerClick(object sender, EventArgs e)
		{
			base.OnContainerClick(sender, e);
			if (mChildView.IsBeingDragged) return;
			// A right click steps back: step 1 leaves the command, step 2 returns to step 1 and
			// step 3 returns to step 2.
			if (this.mMouseButtonRigth)
			{
				if (mStep == 1)
					mMdiParent.SetOneCommandBack(mChildView);
				else if (mStep == 2)
					SetStepOne();
				else if (mStep == 3)
					SetStepTwo();
			}
			switch (mStep)
			{
				case 1:
					if (mCurrentTreeID > 0 && mCurrentModelEdge != null)
					{
						// The edge is stored scaled by 100 while the box shows it unscaled.
						// FindEdge compares scaled edges, so clicking an already picked edge
						// removes it from both lists at the same index.
						EqRay ray = mCurrentModelEdge * 100;
						int index = FindEdge(ray);
						if (index == -1)
						{
							mSelEdges.Add(ray);
							Line3DObj obj = new Line3DObj(mCurrentModelEdge * 1d, Color.Red);
							obj.mBoxTyp = eBoxTypes.EDGE;
							mMdiParent.D3DModelCache.boxCollection.Add(obj);
						}
						else
						{
							mSelEdges.RemoveAt(index);
							mMdiParent.D3DModelCache.boxCollection.RemoveAt(index);

						}
					}
					// Without multi-selection, the first picked edge moves straight to step two.
					if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mSelEdges.Count > 0)
						SetStepTwo();
					break;
				case 2:
					if (mCurrentTreeID > 0 && mCurrentModelPoint != null)
					{
						// Clicking an already boxed component unboxes it; otherwise a polyline box
						// is set at the clicked point, and success advances to step three.
						if (mMdiParent.view.FindBoxElement(mCurrentTreeID))
							mMdiParent.view.DeleteBoxElement(mCurrentTreeID);
						else if (mMdiParent.view.SetBoxElement(eBoxTypes.POLYLINE, mCurrentInterPoint.P, mCurrentTreeID))
							SetStepThree();
					}
					break;
				case 3:
					// Any click in step three performs the replace, then drops the edges and
					// restarts.
					ReplaceComponent();
					mSelEdges = null;
					SetStepOne();
					break;
			}
			mMdiParent.view.RefreshBoxes();
		}
		/// <summary>
		/// Follows the same buffer, marking and replace sequence as MarkMiddleEdge, but takes the
		/// lines from mSelEdges instead of component axes.
		/// </summary>
		private void ReplaceComponent()
		{
			try
			{
				List<int> wIds = new List<int>();
				NCTreeStructW buffer = CreateBufferTree(out wIds);
				Beaver.Forms.Defaults.CreateFreeMarkerDlg dlg = null;
				using (System.IO.FileStream dataSaveFile = new System.IO.FileStream(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\CreateFreeMarkerDlg.xml", System.IO.FileMode.Open))
				{
					System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Beaver.Forms.Defaults.CreateFreeMarkerDlg));
					dlg = (Beaver.Forms.Defaults.CreateFreeMarkerDlg)serializer.Deserialize(dataSaveFile);
				}
				int sign = 1;
				if (dlg.mbDesignNotch)
				{
					sign = -1;
					buffer.NODE_AttribSet("Tie", Math.Abs(dlg.mdDepthNotch).ToString(), false);
				}
				// The target is entry mSelEdges.Count in both wIds and the box collection; its
				// identification point is scaled by 100 like the edges.
				int typ = sign * Beaver.Common.TreeCNC.GetNearestRefPage(buffer, wIds[mSelEdges.Count], mMdiParent.D3DModelCache.boxCollection[mSelEdges.Count].mIdentPoint.P * 100, 0.1);
				for (int i = 0; i < mSelEdges.Count; i++)
				{
					Beaver.Common.TreeCNC.PlaceMarking(buffer, wIds[mSelEdges.Count], typ, wIds[i]);
				}
				buffer.MoveIDs(wIds[mSelEdges.Count], mMdiParent.NcTree.GetLastID());
				buffer.NODE_SetAsCurrent(0);
				int flatID = buffer.NODE_ClientGetID(1);
				buffer.NODE_SetAsCurrent(flatID);
				int layer1 = buffer.NODE_ClientGetID(0);
				Beaver.Undo.UndoNcTreeObj undo = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
				undo.text = mTextFunction;
				int wID = mMdiParent.D3DModelCache.boxCollection[mSelEdges.Count].mTreeID;
				NCTreeStructW oldWTree = new NCTreeStructW(false);
				oldWTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, wID);
				undo.AddPartialTree(oldWTree, wID, wID);

				mMdiParent.view.DeleteBoughObjects(wID);
				mMdiParent.NcTree.BOUGH_Replace(wID, buffer, layer1);
				mMdiParent.view.CreateBoughObjects87(wID);

				mMdiParent.view.RefreshSolidModel(sign < 0);
				if (!undo.disposed) mMdiParent.AddUndo(undo);
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				base.OnContainerMouseMove(sender, e);
				mMdiParent.view.ClearRunningObjs();
				// In step one the hovered edge is previewed as a red running line, which is
				// cleared on every move.
				if (mStep == 1 && mCurrentTreeID > 0 && mCurrentModelEdge != null)
				{
					EqRay ray = mCurrentModelEdge;
					AddRunningLine(mMdiParent, ray, Color.Red);
				}
				mMdiParent.view.RefreshRunnings();
				mMdiParent.view.RefreshBoxes();
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
		}

		/// <summary>
		/// Returns the index of the first stored edge that matches within 0.01, or -1 when none
		/// matches or the list is null; the extra output value is ignored.
		/// </summary>
		private int FindEdge(EqRay edge)
		{
			try
			{
				if (mSelEdges == null) return -1;
				for (int i = 0; i < mSelEdges.Count; i++)
				{
					double dijkstra = 0;
					if (EqRay.IsLineAboutLine(edge, mSelEdges[i], 0.01, ref dijkstra))
						return i;
				}
			}
			catch (Exception ex) { Globals.AddError(ex); }
			return -1;
		}
        private bool IsEqual(double a, double b, double dTol)
        {
            return Math.Abs(a - b) < dTol;
        }
        /// <summary>
        /// The first buffer client holds one auxiliary line per edge under an identity matrix. The
        /// boxes after the edges are copied under layers with their parent matrices, so bufferIds
        /// lists the lines first and then the targets.
        /// </summary>
        private NCTreeStructW CreateBufferTree(out List<int> bufferIds)
		{
			bufferIds = new List<int>();
			try
			{

				NCTreeStructW buffer = new NCTreeStructW();
				NCTreeStructW tree = mMdiParent.NcTree;
				buffer.SetPlacingTyp(false);
				int actLayerID = buffer.NODE_CreateLogicalClient(0, "h", new Matrix43W());
				buffer.NODE_SelectComponent("AUXILIARY_LINE");
				for (int i = 0; i < mSelEdges.Count; i++)
				{
					buffer.NODE_SetAsCurrent(actLayerID);
					bufferIds.Add(buffer.NODE_PlaceComponent("line", mSelEdges[i].Org.convertW(), mSelEdges[i].NewP2.convertW()));
				}
				buffer.SetPlacingTyp(false);
				for (int i = mSelEdges.Count; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
				{
					MBaseObj obj = mMdiParent.D3DModelCache.boxCollection[i];
					actLayerID = tree.NODE_GetParentID(obj.mTreeID, (int)BeaverDll.Common.eNCTree.BOUGH);
					int buffLayerID = buffer.NODE_CreateLogicalClient(0, "h", tree.NODE_GetMatrix(actLayerID));
					bufferIds.Add(buffer.BOUGH_InsertNode(buffLayerID, false, tree, obj.mTreeID));
				}
				return buffer;
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
			return null;
		}
	}
}

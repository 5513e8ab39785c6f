/*
 * Places markings on model components relative to other components. The constructor builds a
 * selection toolbar, and its extra buttons switch to one of several modes: middle-edge mode,
 * joist-hanger mode (polyline picking by click), a walls-on-purlin batch, or hand-over to
 * CmdCreateMarkWithEdge. The step methods move from picking source components to picking a target,
 * and then either open the free-marker dialog or run MarkMiddleEdge. MarkMiddleEdge and
 * btnAuto_Click work the same way: they copy the affected boughs into a scratch NCTreeStructW and
 * place markings there. They then save the old bough for undo and replace it in the model tree
 * with the edited copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using MCppLink;
using DevComponents.DotNetBar;

namespace Beaver.Commands.Edit
{
	public class CmdCreateMark : CmdEditComponentBase
	{
		/// <summary>
		/// With middleEdge true the command starts directly in middle-edge mode; otherwise
		/// btnMiddleEdge_Click sets the flag later. The toolbar gets its extra buttons from
		/// IntitializeBtn, which may return null.
		/// </summary>
		public CmdCreateMark(MDIParent parent, bool middleEdge = false)
			: base(parent)
		{
			mTextFunction = mMdiParent.StrMan.com.Fun_Frei_Mark;
			mTextStep1 = mMdiParent.StrMan.sel.Mark_BauT_Pos;
			mTextStep2 = mMdiParent.StrMan.sel.Mark_BauT_Ziel;
			mbMiddleEdge = middleEdge;
			mMdiParent.currentHowBtns = new Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.COMPONENT, IntitializeBtn());
		}
		/// <summary>
		/// When true, SetStepThree runs MarkMiddleEdge instead of opening the free-marker dialog.
		/// </summary>
		private bool mbMiddleEdge;
		/// <summary>
		/// When true, steps one and two pick polylines by click through CmdHowSelectOnClick instead
		/// of the toolbar selection; only btnMarkJoistHanger_Click sets it.
		/// </summary>
		private bool mbJoistHanger;
		public override void SetStepOne()
		{
			try
			{
				mStep = 1;
				// In joist-hanger mode even the first pick is a polyline rather than a component.
				if (mbJoistHanger)
				{
					HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.POLYLINE);
				}
				else
				{
					// This toolbar is built without the extra button list that the constructor
					// passed.
					mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.COMPONENT);
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
		public override bool SetStepTwo()
		{
			try
			{
				// The target selection switches to polylines only when the base class accepts the
				// move to step two; the method returns true in every case, even after an error.
				if (base.SetStepTwo())
				{
					if (mbJoistHanger)
					{
						HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.POLYLINE, 1);
					}
					else
					{
						mMdiParent.currentHowBtns = new Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.POLYLINE);
					}
					mMdiParent.howToolbar.Hide();
					SetUnPickFilter();
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
			return true;
		}
		public override void SetStepThree()
		{
			try
			{
				if (mbMiddleEdge)
				{
					MarkMiddleEdge();
				}
				else
				{
					// mStep is 9 while the modal dialog is open; the dialog receives
					// mSelectedCnt1, the number of source picks.
					mStep = 9;
					mTextStepExt = null;
					ShowCurrendStatus();
					using (Beaver.Forms.CreateFreeMarkerDlg dlg = new Beaver.Forms.CreateFreeMarkerDlg(mMdiParent, mChildView, mTextFunction, mSelectedCnt1))
					{
						dlg.ShowDialog();
						if (!dlg.canceled)
						{
							// The solid model is refreshed only when the dialog was not cancelled,
							// passing whether its notch option is checked.
							mMdiParent.view.RefreshSolidModel(dlg.chbDesignNotch.Checked);
						}
					}
				}
				// Both branches end by restarting at step one and clearing the highlighted boxes,
				// so the next marking starts from an empty selection.
				SetStepOne();
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				ShowCurrendStatus();
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Relies on the order of the box collection. The first mSelectedCnt1 entries are sources,
		/// and the entry right after them is the target that gets marked. Later entries are copied
		/// but not marked. For example, with 2 sources and 1 target, wIds becomes [line of source
		/// 0, line of source 1, target copy].
		/// </summary>
		private void MarkMiddleEdge()
		{
			try
			{
				List<int> wIds = new List<int>();
				NCTreeStructW buffer = new NCTreeStructW();
				NCTreeStructW tree = mMdiParent.NcTree;
				buffer.SetPlacingTyp(false);
				// This first client of the buffer root holds the auxiliary lines under an identity
				// matrix, which makes it client 0 when the layers are walked further down.
				int actLayerID = buffer.NODE_CreateLogicalClient(0, "h", new Matrix43W());
				buffer.NODE_SelectComponent("AUXILIARY_LINE");
				for (int i = 0; i < mSelectedCnt1; i++)
				{
					buffer.NODE_SetAsCurrent(actLayerID);
					// Each source contributes one line along the axis that FormularCut computes
					// from the model tree.
					EqRay ray = new FormularCut(tree, mMdiParent.D3DModelCache.boxCollection[i].mTreeID).GetAxis();
					wIds.Add(buffer.NODE_PlaceComponent("line", ray.Org.convertW(), ray.NewP2.convertW()));
				}
				buffer.SetPlacingTyp(false);
				for (int i = mSelectedCnt1; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
				{
					MBaseObj obj = mMdiParent.D3DModelCache.boxCollection[i];
					actLayerID = tree.NODE_GetParentID(obj.mTreeID, (int)BeaverDll.Common.eNCTree.BOUGH);
					// Each copied component gets its own layer carrying the matrix of its parent
					// bough in the model tree, so the copy keeps its placement.
					int buffLayerID = buffer.NODE_CreateLogicalClient(0, "h", tree.NODE_GetMatrix(actLayerID));
					wIds.Add(buffer.BOUGH_InsertNode(buffLayerID, false, tree, obj.mTreeID));
				}
				Beaver.Forms.Defaults.CreateFreeMarkerDlg dlg = null;
				// Notch defaults come from the XML file saved for the free-marker dialog; if
				// opening or reading it throws, the catch abandons the whole marking.
				using (System.IO.FileStream dataSaveFile = new System.IO.FileStream(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\CreateFreeMarkerDlg.xml", System.IO.FileMode.Open))
				{
					System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Beaver.Forms.Defaults.CreateFreeMarkerDlg));
					dlg = (Beaver.Forms.Defaults.CreateFreeMarkerDlg)serializer.Deserialize(dataSaveFile);
				}
				// Notch convention: the sign becomes -1, which negates the page type passed to
				// PlaceMarking, and the absolute notch depth is stored as the "Tie" attribute. For
				// example, a nearest page of 3 becomes -3.
				int sign = 1;
				if (dlg.mbDesignNotch)
				{
					sign = -1;
					buffer.NODE_AttribSet("Tie", Math.Abs(dlg.mdDepthNotch).ToString(), false);
				}
				// The reference page is chosen as the one nearest the target's identification
				// point, scaled by 100, with a tolerance of 0.1.
				int typ = sign * Beaver.Common.TreeCNC.GetNearestRefPage(buffer, wIds[mSelectedCnt1], mMdiParent.D3DModelCache.boxCollection[mSelectedCnt1].mIdentPoint.P * 100, 0.1);
				for (int i = 0; i < mSelectedCnt1; i++)
				{
					// Every auxiliary line is marked onto the single target copy.
					Beaver.Common.TreeCNC.PlaceMarking(buffer, wIds[mSelectedCnt1], typ, wIds[i]);
				}
				// The target's buffer IDs are moved using the model tree's last ID before the
				// bough goes back into the model.
				buffer.MoveIDs(wIds[mSelectedCnt1], mMdiParent.NcTree.GetLastID());
				// Walks from the root to client 1, the first target's layer created after the
				// auxiliary-line layer, and then to its client 0, the copied bough that
				// BOUGH_Replace takes.
				buffer.NODE_SetAsCurrent(0);
				int flatID = buffer.NODE_ClientGetID(1);
				buffer.NODE_SetAsCurrent(flatID);
				int layer1 = buffer.NODE_ClientGetID(0);
				// The old bough is copied into its own tree and registered with the undo before
				// BOUGH_Replace overwrites it in the model.
				Beaver.Undo.UndoNcTreeObj undo = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
				undo.text = mTextFunction;
				int wID = mMdiParent.D3DModelCache.boxCollection[mSelectedCnt1].mTreeID;
				NCTreeStructW oldWTree = new NCTreeStructW(false);
				oldWTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, wID);
				undo.AddPartialTree(oldWTree, wID, wID);

				// The old bough's tessellation is dropped before the replace and rebuilt for the
				// same ID afterwards.
				mMdiParent.view.DeleteTesselObj(wID);
				mMdiParent.NcTree.BOUGH_Replace(wID, buffer, layer1);
				mMdiParent.view.CreateBoughObjects87(wID);

				mMdiParent.view.RefreshSolidModel(sign < 0);
				if (!undo.disposed) mMdiParent.AddUndo(undo);
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
		}
		/// <summary>
		/// Each button is added only when at least one of its listed IsSoundAvailable codes is
		/// reported. The mark-with-edge button additionally needs the walls-on-purlin condition.
		/// Returns null when no button qualifies or an error occurs.
		/// </summary>
		private System.Collections.Generic.List<ButtonItem> IntitializeBtn()
		{
			try
			{
				System.Collections.Generic.List<ButtonItem> mBtnList = new System.Collections.Generic.List<ButtonItem>();
				if (mMdiParent.mSounder.IsSoundAvailable((short)7000) || mMdiParent.mSounder.IsSoundAvailable((short)7004) || mMdiParent.mSounder.IsSoundAvailable((short)7020))
				{
					ButtonItem mBtnWallOnPurlin = new ButtonItem();
					mBtnWallOnPurlin.Click += new EventHandler(this.btnAuto_Click);
					// Icons are loaded from resources embedded next to MDIParent and rescaled to
					// the project's button size.
					mBtnWallOnPurlin.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.WallOnPurlin.ico"), Mdi.mProject.defaultValues.ButtonSize);
					mBtnWallOnPurlin.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
					mBtnWallOnPurlin.Size = Mdi.mProject.defaultValues.ButtonSize;
					mBtnWallOnPurlin.Name = "btnWallsOnPurlin";
					mBtnWallOnPurlin.Text = mMdiParent.StrMan.FindStringByKey("WallsOnPurlin");
					mMdiParent.sTooltip.SetSuperTooltip(mBtnWallOnPurlin, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("WallsOnPurlin"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.VistaNoColor));
					mBtnList.Add(mBtnWallOnPurlin);
					if (mMdiParent.mSounder.IsSoundAvailable((short)7000) || mMdiParent.mSounder.IsSoundAvailable((short)7020))
					{
						ButtonItem mBtnMarkWithEdge = new ButtonItem();
						mBtnMarkWithEdge.Click += new EventHandler(this.btnSelEdge_Click);
						mBtnMarkWithEdge.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.MarkWithEdge.ico"), Mdi.mProject.defaultValues.ButtonSize);
						mBtnMarkWithEdge.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
						mBtnMarkWithEdge.Size = Mdi.mProject.defaultValues.ButtonSize;
						mBtnMarkWithEdge.Name = "btnMarkWithEdge";
						mBtnMarkWithEdge.Text = mMdiParent.StrMan.FindStringByKey("MarkEdge");
						mMdiParent.sTooltip.SetSuperTooltip(mBtnMarkWithEdge, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("MarkEdge"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.VistaNoColor));
						mBtnList.Add(mBtnMarkWithEdge);
					}
				}
				if (mMdiParent.mSounder.IsSoundAvailable((short)7000) || mMdiParent.mSounder.IsSoundAvailable((short)7001) || mMdiParent.mSounder.IsSoundAvailable((short)7004) || mMdiParent.mSounder.IsSoundAvailable((short)7020))
				{
					ButtonItem mBtnMarkJoistHanger = new ButtonItem("btnMarkJoistHanger", mMdiParent.StrMan.FindStringByKey("U-Mark-erz"));
					mBtnMarkJoistHanger.Click += new EventHandler(this.btnMarkJoistHanger_Click);
					mBtnMarkJoistHanger.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.TimConSys.ico"), Mdi.mProject.defaultValues.ButtonSize);
					mBtnMarkJoistHanger.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
					mBtnMarkJoistHanger.Size = Mdi.mProject.defaultValues.ButtonSize;
					mMdiParent.sTooltip.SetSuperTooltip(mBtnMarkJoistHanger, new DevComponents.DotNetBar.SuperTooltipInfo(mBtnMarkJoistHanger.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.VistaNoColor));
					mBtnList.Add(mBtnMarkJoistHanger);
				}
				if (mMdiParent.mSounder.IsSoundAvailable((short)7000) || mMdiParent.mSounder.IsSoundAvailable((short)7020) || mMdiParent.mSounder.IsSoundAvailable((short)7019))
				{
					ButtonItem mBtnMarkMiddleEdge = new ButtonItem();
					mBtnMarkMiddleEdge.Click += new EventHandler(this.btnMiddleEdge_Click);
					mBtnMarkMiddleEdge.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.MarkMiddle.ico"), Mdi.mProject.defaultValues.ButtonSize);
					mBtnMarkMiddleEdge.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
					mBtnMarkMiddleEdge.Size = Mdi.mProject.defaultValues.ButtonSize;
					mBtnMarkMiddleEdge.Name = "btnMiddleEdge";
					mBtnMarkMiddleEdge.Text = mMdiParent.StrMan.FindStringByKey("MarkMiddle");
					mMdiParent.sTooltip.SetSuperTooltip(mBtnMarkMiddleEdge, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("MarkMiddle"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.VistaNoColor));
					mBtnList.Add(mBtnMarkMiddleEdge);
				}
				if (mBtnList.Count > 0) return mBtnList;
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
			return null;
		}
		private void btnSelEdge_Click(object sender, EventArgs e)
		{
			// Unchecks the other toolbar buttons, resets this command's step to 0 and replaces it
			// with the edge-based marking command.
			mMdiParent.uncheckHowbar();
			(sender as ButtonItem).Checked = true;
			mStep = 0;
			mMdiParent.OverrideCurrentCommand(new CmdCreateMarkWithEdge(mMdiParent));
		}
		private void btnMiddleEdge_Click(object sender, EventArgs e)
		{
			// Switches to middle-edge mode and uses the button caption as the function text, which
			// MarkMiddleEdge later uses as the undo text.
			mbMiddleEdge = true;
			ButtonItem btn = sender as ButtonItem;
			mTextFunction = btn.Text;
			SetStepOne();
		}
		/// <summary>
		/// Batch-marks pieces of the current storey wherever their plan axis crosses the axis of a
		/// wall under the elements chosen in MarkWallsOnPurlinDlg. It stops early when the storey
		/// has no pieces, the dialog is cancelled or it returns no IDs.
		/// </summary>
		private void btnAuto_Click(object sender, EventArgs e)
		{
			try
			{
				NCTreeStructW tree = mMdiParent.NcTree;
				longArrayW pieceIds = tree.BOUGH_GetTreeIDArray(mMdiParent.project.CurrentStoreyID, (int)BeaverDll.Common.eNCType.NCT_PIECE, (int)BeaverDll.Common.eNCType.NCT_PIECE);
				if (pieceIds == null || pieceIds.Count < 1) return;
				using (Beaver.Forms.Edit.MarkWallsOnPurlinDlg dlg = new Beaver.Forms.Edit.MarkWallsOnPurlinDlg(mMdiParent))
				{
					dlg.ShowDialog();
					if (dlg.canceled) return;
					if (dlg.Ids == null || dlg.Ids.Count == 0) return;
					// The finally block restores the default cursor on every exit, including the
					// early returns.
					mMdiParent.ActiveChild.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					List<int> selectedIds = new List<int>();
					foreach (int id in dlg.Ids)
					{
						longArrayW wallIds = tree.BOUGH_GetTreeIDArray(id, (int)BeaverDll.Common.eNCType.NCT_WALL, (int)BeaverDll.Common.eNCType.NCT_WALL);
						for (int i = 0; i < wallIds.Count; i++)
						{
							selectedIds.Add(wallIds.ItemVal(i));
						}
					}
					List<int> wIds;
					// The buffer holds the wall copies first and then the pieces, so wIds below
					// selectedIds.Count are walls and the rest are pieces in pieceIds order.
					NCTreeStructW buffer = CreateBufferTree(selectedIds, pieceIds, out wIds);
					if (buffer == null) return;
					int typ = (int)BeaverDll.Common.ePageTypes.left_1;
					// A dialog value beyond 0.01 from zero is stored as "Tie" and negates the page
					// type, the same notch convention as in MarkMiddleEdge.
					if (!IsEqual(dlg.Value, 0, 0.01))
					{
						buffer.NODE_AttribSet("Tie", Math.Abs(dlg.Value).ToString(), false);
						typ = -(int)BeaverDll.Common.ePageTypes.left_1;
					}
					List<EqRay> selectedEdges = new List<EqRay>();
					for (int i = 0; i < selectedIds.Count; i++)
					{
						FormularCut fc = new FormularCut(buffer, wIds[i]);
						EqRay axis = fc.GetAxis();
						VecXYZ org = axis.Org;
						// Z of the direction and the origin is zeroed so the intersection is
						// tested in plan.
						axis.Dir.Z = org.Z = 0;
						selectedEdges.Add(axis);
					}
					for (int i = selectedIds.Count; i < wIds.Count; i++)
					{
						FormularCut fc = new FormularCut(buffer, wIds[i]);
						EqRay axis = fc.GetAxis();
						VecXYZ org = axis.Org;
						axis.Dir.Z = org.Z = 0;
						for (int j = 0; j < selectedEdges.Count; j++)
						{
							VecXYZ inter = EqRay.InterSectionTwoRays(axis, selectedEdges[j]);
							if (inter != null)
							{
								// A marking is placed only when the intersection point lies on
								// both axes within 0.01.
								if (selectedEdges[j].IsPointOn(inter, 0.01) && axis.IsPointOn(inter, 0.01))
									buffer.CNC_PlaceMarking(wIds[i], typ, wIds[j]);
							}
						}
					}

					Beaver.Undo.UndoNcTreeObj undo = new Beaver.Undo.UndoNcTreeObj(tree, Beaver.Undo.eUndoTyp.Replace);
					undo.text = mMdiParent.StrMan.FindStringByKey("WallsOnPurlin");

					//Copy to model tree
					for (int i = 0; i < pieceIds.Count; i++)
					{
						// Each piece copy goes into a fresh tree seeded with the model tree's last
						// ID; the offset i + selectedEdges.Count skips the wall copies. The
						// original is saved for undo before it is replaced.
						NCTreeStructW tmp = new NCTreeStructW(tree.GetLastID());
						int id1 = tmp.BOUGH_InsertNode(0, false, buffer, wIds[i + selectedEdges.Count]);
						int id2 = pieceIds.ItemVal(i);
						NCTreeStructW undoBuffer = new NCTreeStructW(false);
						undoBuffer.BOUGH_InsertNode(0, true, tree, id2);
						undo.AddPartialTree(undoBuffer, id2, id2);

						mMdiParent.view.DeleteTesselObj(id2);
						tree.BOUGH_Replace(id2, tmp, id1);
						mMdiParent.view.CreateBoughObjects87(id2);
					}
					
					mMdiParent.view.RefreshSolidModel(typ < 0);
					if (!undo.disposed) mMdiParent.AddUndo(undo);
				}
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
			finally { mMdiParent.ActiveChild.Cursor = System.Windows.Forms.Cursors.Default; }
		}
		/// <summary>
		/// Enters joist-hanger mode. If a click-selection command is already running, its box type
		/// becomes POLYLINE. Otherwise the current command is removed from the command list and
		/// step one restarts, which creates that click-selection.
		/// </summary>
		private void btnMarkJoistHanger_Click(object sender, EventArgs e)
		{
			mbJoistHanger = true;
			if (mMdiParent.currentCommand is CmdHowSelectOnClick)
			{
				((CmdMdiBase)mMdiParent.currentCommand).mSelCompBoxTyp = eBoxTypes.POLYLINE;
			}
			else
			{
				mMdiParent.mCommands.Remove(mMdiParent.currentCommand);
				SetStepOne();
			}
			mMdiParent.howToolbar.Hide();
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
		}
		private bool IsEqual(double a, double b, double dTol)
		{
			// Strictly below the tolerance; for example, 0.005 against 0 with a tolerance of 0.01
			// counts as equal.
			return Math.Abs(a - b) < dTol;
		}
		/// <summary>
		/// Copies each wall and then each piece into a new buffer, each under its own layer with
		/// its model-tree parent matrix; bufferIds keeps that order. On error it returns null, and
		/// bufferIds may hold only part of the copies.
		/// </summary>
		private NCTreeStructW CreateBufferTree(List<int> wIds, longArrayW pIds, out List<int> bufferIds)
		{
			bufferIds = new List<int>();
			try
			{
				
				NCTreeStructW buffer = new NCTreeStructW();
				NCTreeStructW tree = mMdiParent.NcTree;
				for (int i = 0; i < wIds.Count; i++)
				{
					int layerId = tree.NODE_GetParentID(wIds[i], (int)BeaverDll.Common.eNCTree.BOUGH);
					int actLayerID = buffer.NODE_CreateLogicalClient(0, "h", tree.NODE_GetMatrix(layerId));
					bufferIds.Add(buffer.BOUGH_InsertNode(actLayerID, false, tree, wIds[i]));
				}
				for (int i = 0; i < pIds.Count; i++)
				{
					int layerId = tree.NODE_GetParentID(pIds.ItemVal(i), (int)BeaverDll.Common.eNCTree.BOUGH);
					int actLayerID = buffer.NODE_CreateLogicalClient(0, "h", tree.NODE_GetMatrix(layerId));
					bufferIds.Add(buffer.BOUGH_InsertNode(actLayerID, false, tree, pIds.ItemVal(i)));
				}
				return buffer;
			}
			catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
			return null;
		}
	}
}

/*
 * Moves nodes of the NC tree out of the groups and stops behind the currently selected boxes, in
 * one pass that starts and ends inside the constructor. Resolve87 visits each box; for filter
 * number 20001 it moves the node's children to the ancestor chosen by GetParentNode. For the six
 * stop filter numbers it moves children and one linked node to an ancestor found by
 * TreeCNC.FindParent. GoBack then clears the selection and returns to the previous command, so
 * this command never waits for user input.
 */
using System;

using MCppLink;

using BeaverDll.Common;

namespace Beaver.Commands.Generell
{
	/// <summary>
	/// Resolves the semantic groups and the stops in a setup group
	/// </summary>
	public class CmdGroupResolve : CmdMdiBaseWithCancel
	{

		/// <summary>
		/// All work happens here: the tree is changed before the command is even fully installed,
		/// and GoBack hands control back at once.
		/// </summary>
		public CmdGroupResolve(MDIParent parent) : base(parent)
        {
			Resolve87();
			GoBack();
		}

		/// <summary>
		/// Clearing the boxes matters because they still point at tree nodes whose parents have
		/// just changed.
		/// </summary>
		void GoBack() {
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mMdiParent.SetOneCommandBack(mChildView);
		}

		/// <summary>
		/// Walks up from treeID's parent and returns the nearest ancestor that is not itself a
		/// 20001 node and whose ID is above 1. If none is found, it returns the current build
		/// section. Example: node 50 under 40 (a 20001 node) under 30 gives 30. NODE_SetAsCurrent
		/// moves the tree's cursor, so callers must set it again afterwards.
		/// </summary>
		int GetParentNode(int treeID) {

			NCTreeStructW ncTree = mMdiParent.project.NcTree;
			int parentNodeID = -1;
			if (ncTree.NODE_SetAsCurrent(treeID)) {
				// The loop stops at the first match, or when NODE_SetAsCurrent fails because the
				// walk has passed the root.
				for (int parentID = ncTree.NODE_GetParentID(); parentNodeID < 0 && ncTree.NODE_SetAsCurrent(parentID); parentID = ncTree.NODE_GetParentID()) {
					int machnr = ncTree.NODE_GetMachineNumber();
					if (machnr != 20001 && parentID > 1) {
						parentNodeID = parentID;
					}
				}
			}
			if (parentNodeID < 0) parentNodeID = mMdiParent.project.CurrentBuildSectionID;
			return parentNodeID;
		}

		/// <summary>
		/// Returns true if at least one move was made. A failed NODE_SetAsCurrent in the stop
		/// branch returns false at once, and any boxes after it stay unprocessed; any exception is
		/// logged and also gives false.
		/// </summary>
		bool Resolve87() {
			try {
				bool resolvedAny = false;
				NCTreeStructW ncTree = mMdiParent.project.NcTree;
				int boxCount = mMdiParent.countBoxElements;
				for (int i = 0; i < boxCount; i++) {
					BeaverDll.View3D.XModel.MBaseObj boxObj = mMdiParent.view.GetBoxObj(i);
					if (boxObj == null) continue;

					int machNr = ncTree.NODE_GetMachineNumber(boxObj.mTreeID);

					#region Resolve all 'Semantische Gruppe'
					if (boxObj.mFilterNumber == 20001) { // 'Semantische Gruppe'
						if (machNr == 41010) continue; // Kessel soll nicht aufgelöst werden
						// The target is taken before NODE_SetAsCurrent below, because
						// GetParentNode leaves the tree cursor on some ancestor.
						int originalParentNodeID = GetParentNode(boxObj.mTreeID);
						if (ncTree.NODE_SetAsCurrent(boxObj.mTreeID)) {
							// The child IDs are copied out first, so the moves do not interleave
							// with index-based reads of the list they change.
							intCollection childIDs = new intCollection();
							int cntChilds = ncTree.NODE_ClientGetCnt();
							for (int i1 = 0; i1 < cntChilds; i1++) {
								childIDs.Add(ncTree.NODE_ClientGetID(i1));
							}
							foreach (BeaverDll.Common.intObj val in childIDs) {
								if (ncTree.BOUGH_MoveLogical(originalParentNodeID, val.mVal, true))
									resolvedAny = true;
							}
						}
					}
					#endregion
					#region Resolve Anschläge
					// wir haben irgendeinen Anschlag ermittelt
					if ((boxObj.mFilterNumber == 80415) // Anschlag_Oben_Zylinder
						|| (boxObj.mFilterNumber == 80413) // Anschlag_Unten_Zylinder
						|| (boxObj.mFilterNumber == 80412) // Anschlag_Unten_Winkel
						|| (boxObj.mFilterNumber == 80411) // Anschlag_Unten_Platte
						|| (boxObj.mFilterNumber == 80410) // Anschlag_Oben_Platte
						|| (boxObj.mFilterNumber == 80414) // Anschlag_Oben_Winkel
						) {
						//Löse den Anschlag auf
						if (ncTree.NODE_SetAsCurrent(boxObj.mTreeID)) {
							// The stop's parent is the starting point for finding the 80109
							// target. The stop node itself is used to find the node that carries
							// the parts to move.
							int parAnschl = ncTree.NODE_GetParentID();
							//hier drunter steht das Maschinenteil
							int probMachToPostion = Beaver.Common.TreeCNC.FindParent(ncTree, boxObj.mTreeID, 80101, 80102);
							int originalParentNodeID = Beaver.Common.TreeCNC.FindParent(ncTree, parAnschl, 80109); // 80109 Operation

							if (!ncTree.NODE_SetAsCurrent(probMachToPostion)) return false;
							// Only the first client is taken; its children, not the client itself,
							// are what gets moved.
							int clIDVorher = ncTree.NODE_ClientGetID(0);
							if (!ncTree.NODE_SetAsCurrent(clIDVorher)) return false;
							int nextChilds = ncTree.NODE_ClientGetCnt();
							intCollection childIDs = new intCollection();
							for (int i1 = 0; i1 < nextChilds; i1++) {
								childIDs.Add(ncTree.NODE_ClientGetID(i1));
							}
							for (int i1 = 0; i1 < childIDs.Count; i1++) {
								ncTree.BOUGH_MoveLogical(originalParentNodeID, childIDs[i1].mVal, true);
								resolvedAny = true;
							}

							// #left an Anschlag dranhängende Geometriepunkte mitsetzen
							if (!ncTree.NODE_SetAsCurrent(probMachToPostion)) return false;
							// Only the first client in the 80127..80127 range is moved along with
							// the children.
							longArrayW linkLeftIDs = ncTree.NODE_GetClientIDs(probMachToPostion, 80127, 80127);
							if (linkLeftIDs.Count > 0) {
								if (!ncTree.NODE_SetAsCurrent(linkLeftIDs.ItemVal(0))) return false;
								ncTree.BOUGH_MoveLogical(originalParentNodeID, linkLeftIDs.ItemVal(0), true);
								// Links dranhängende Kästen noch rüberholen
								resolvedAny = true;
							}
						}
					}

					#endregion
				}
				return resolvedAny;
			}
			catch (Exception ex)
			{
				// The error is recorded but not rethrown, so GoBack still runs.
				Globals.AddError(ex);
				return false;
			}
		}
	}
}

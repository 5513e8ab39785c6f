/*
 * Runs an interactive command that joins two picked timber walls with a corner, joint or T
 * connection taken from stored connection defaults. Interactively, clicks move mCmdStep from
 * picking wall 1 to picking wall 2, and then InsertCornerDlg opens; in external mode a public
 * method opens the dialog directly for two given wall IDs. Each change of the dialog's connection
 * list or reflect box reruns GenerateWallCorner, which builds the new walls into mTree and shows
 * them as a preview. Closing with OK builds once more and replaces the picked walls in
 * mProjectTree inside one undo step. mPTree holds the trimmed copies of the originals, which stud
 * copying and polygon comparison read back.
 */
#region Using

using System;
using System.Windows.Forms;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HrbWalls;
using VelveRix;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.HrbCommands.Edit;
using System.Collections.Generic;
using SeldeNia.HRBDefaults;
using System.Runtime.Remoting.Messaging;
using System.Xml.Serialization;
using SeldeNia.HrbCommands;
using SeldeNia.CommonHRB;
using SeldeNia.HrbCommands.Create;
using IHrbWall = VelveRix.IHrbWall;
using SeldeNia.HrbWalls;
using SeldeNia.DraviVio;
using BeaverDll;
#endregion

namespace SeldeNia.HrbCommands.Create {
	/// <summary>
	/// Keeps, across the repeated rebuilds the dialog triggers, the picked wall IDs, the walls
	/// built from them, the preview tree mTree and the copy tree mPTree; CommandBase calls the step
	/// and window handlers.
	/// </summary>
	public class CmdCreateCorner : CommandBase {
		#region delegate and events

		/// <summary>
		/// Raised by CreateModelWithDialog with the freshly built preview model; with no
		/// subscriber, RefreshRaltaLiaBoxes is called instead.
		/// </summary>
		public event RefreshCornerHandler RefreshCorner;
		/// <summary>
		/// Raised only in external mode when the dialog closes, carrying true when it closed with
		/// OK.
		/// </summary>
		public event DialogClosedHandler CornerDlgClosed;

		#endregion delegate and events

		#region private vars

		/// <summary>
		/// Created at the first step or when the external dialog opens; every wall, layer and
		/// timber lookup below goes through it, so it must exist before GenerateWallCorner runs.
		/// </summary>
		private TimberFinderFromTree mTimberFinder = null;
		private InsertCornerDlg mDlg = null;
		/// <summary>
		/// Replaced on every GenerateWallCorner call; holds copies of the two trimmed original
		/// walls, from which original studs are copied and against which new layer polygons are
		/// compared.
		/// </summary>
		private NCTreeStructW mPTree = null;
		/// <summary>
		/// Per-layer displacement table with room for 10 layers and 2 walls; ComputeDeltaArray
		/// fills column 0 or 1, and InsertOriginalCornerStuds reads mDelta[layer, 1] when moving
		/// wall-2 studs.
		/// </summary>
		private double[,] mDelta = null;
		/// <summary>
		/// The generated tree of the new walls; set to null when a build fails so the close handler
		/// can tell a failed build from a finished one.
		/// </summary>
		private NCTreeStructW mTree = null;
		protected MBaseObj mBaseObjs = new MBaseObj ();
		/// <summary>
		/// The model the preview boxes go into: Raltalia's ViewModell interactively, a new empty
		/// model in external mode.
		/// </summary>
		protected D3DSolidModel mModel = null;
		private HRBWall mWall1 = null;
		private HRBWall mWall2 = null;
		/// <summary>
		/// IDs of the two wall copies inside mPTree for corner and joint types; for a T connection
		/// they are set to the pick IDs instead.
		/// </summary>
		private int mOrigWID1 = -1;
		private int mOrigWID2 = -1;
		/// <summary>
		/// Tree IDs of the picked walls in mProjectTree; they are swapped together with the walls
		/// and pick points whenever GenerateWallCorner swaps.
		/// </summary>
		private int mPickID1 = -1;
		private int mPickID2 = -1;
		/// <summary>
		/// Model points where each wall was clicked; the second one positions the trimming for a T
		/// connection.
		/// </summary>
		private VecXYZ mPickPt1 = null;
		private VecXYZ mPickPt2 = null;
		/// <summary>
		/// Flipped on every swap; when a T connection is chosen and this is true, the walls swap
		/// back, restoring the pick order a previous corner type had reversed.
		/// </summary>
		private bool mSwapWalls = false;
		/// <summary>
		/// Passed by ref to HighligthTheWall during mouse moves so it can track the last
		/// highlighted component.
		/// </summary>
		private int mOldCompoID = -1;
		protected NCTreeStructW mProjectTree = null;

		#endregion private vars

		#region constructor

		/// <summary>
		/// Interactive constructor: enables the wall display filter, takes the view model and the
		/// project tree from Raltalia and prepares the three step prompts; if mPlugInHRB is null it
		/// stops before setting the prompts, the step and the tree.
		/// </summary>
		public CmdCreateCorner(Plugin parentPlug) : base (parentPlug) {
			parentPlug.Raltalia.SetWallDisplayFilter(true);
			mDelta = new double[10, 2];
			mPTree = new NCTreeStructW(false);
			MakeModelInitialize();
			if (mPlugInHRB == null)
				return;
			mCommandText = parentPlug.GetStringFromResMan("CreateConnection");
			string tmpStr = mPlugInHRB.GetStringFromResMan("ClickExt");
			mStepText1 = parentPlug.GetStringFromResMan("SelectWall1") + " " + tmpStr;
			mStepText2 = parentPlug.GetStringFromResMan("SelectWall2") + " " + tmpStr;
			mStepText3 = parentPlug.GetStringFromResMan("SelectConnectionSystem") + " " + tmpStr;
			mCmdStep = 1;
			mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
		}

		/// <summary>
		/// With the first argument true (external mode) the given tree and wall IDs are used and no
		/// display filter, prompt or Raltalia view model is touched; otherwise the given tree is
		/// used when not null, else Raltalia's tree.
		/// </summary>
		public CmdCreateCorner(bool isCalledFromNemetschek, Plugin parentPlug,
			NCTreeStructW projTree, int WallID1, int WallID2) : base (isCalledFromNemetschek, parentPlug) {
			if (isCalledFromNemetschek) {
				mProjectTree = projTree;
				this.mPickID1 = WallID1;
				this.mPickID2 = WallID2;
				mModel = new D3DSolidModel ();
			} else {
				if (projTree != null)
					mProjectTree = projTree;
				else
					mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
			}
			if (!isCalledFromNemetschek) {
				parentPlug.Raltalia.SetWallDisplayFilter(true);
			}
			mDelta = new double[10, 2];
			mPTree = new NCTreeStructW(false);
			if (mPlugInHRB == null)
				return;
			if (!isCalledFromNemetschek) {
				MakeModelInitialize();
				mCommandText = parentPlug.GetStringFromResMan("CreateConnection");
				string tmpStr = mPlugInHRB.GetStringFromResMan("ClickExt");
				mStepText1 = parentPlug.GetStringFromResMan("SelectWall1") + " " + tmpStr;
				mStepText2 = parentPlug.GetStringFromResMan("SelectWall2") + " " + tmpStr;
				mStepText3 = parentPlug.GetStringFromResMan("SelectConnectionSystem") + " " + tmpStr;
			}
			// Both modes start at step 1; external mode does not use the click steps but the
			// public dialog method below.
			mCmdStep = 1;
		}

		#endregion constructor

		#region public funcs

		/// <summary>
		/// External-mode entry: builds the finder, loads both walls from the tree and shows the
		/// dialog modelessly, returning it to the caller. Returns null after a warning when both
		/// IDs are equal, when either wall cannot be read, or when an exception is logged.
		/// </summary>
		public Form CoordinateEditingForNemetschek() {
			try {
				mTimberFinder = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
				mCmdStep = 2;
				if (mPickID1 == mPickID2) {
					MessageBox.Show(mPlugInHRB.GetStringFromResMan("SelSameWall"),
						mPlugInHRB.GetStringFromResMan("WallSelect"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
				mWall1 = mTimberFinder.GetHRBWallFromTree(mPickID1, mProjectTree, true, true, true);
				mWall2 = mTimberFinder.GetHRBWallFromTree(mPickID2, mProjectTree, true, true, true);
				if (mWall1 == null || mWall2 == null)
					return null;
				mDlg = new InsertCornerDlg(mPlugInHRB, IsCalledFromNemetschek, mWall1.WallName, mWall2.WallName);
				// Both controls rebuild the preview on every change; the final build happens in
				// mDlg_Closed when the result is OK.
				mDlg.connectionList.SelectedIndexChanged += new EventHandler(CallGenerateWallCorner);
				mDlg.chbReflectCorner.CheckedChanged += new EventHandler(CallGenerateWallCorner);
				mDlg.Closed += new EventHandler(mDlg_Closed);
				mDlg.TopMost = true;
				mDlg.KeyPreview = true;
				mDlg.Show();

				return mDlg;
			} catch (Exception exc) {
				Globals.AddError(exc);
				return null;
			}
		}

		#endregion public funcs

		#region protected funcs

		/// <summary>
		/// First click: a missing plugin or project tree steps back by 2; otherwise the finder is
		/// created and the clicked wall becomes the first pick. A click that finds no wall leaves
		/// the step at 1, so the next click retries.
		/// </summary>
		internal override void SetFirstStep() {
			if (mPlugInHRB == null) {
				SetStepsBack(2);
				return;
			}
			if (mProjectTree == null) {
				SetStepsBack(2);
				return;
			}
			mTimberFinder = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
			if (!GetPickIDFromWall(ref mPickID1))
				return;
			mCmdStep = 2;
			ShowCommandAndStatus();
		}

		/// <summary>
		/// Second click: stores the second wall and goes straight on to the dialog step; a miss
		/// keeps step 2.
		/// </summary>
		internal override void SetSecondStep() {
			if (!GetPickIDFromWall(ref mPickID2))
				return;
			mCmdStep = 3;
			SetThirdStep();
		}

		/// <summary>
		/// Opens the dialog for the two picks; picking the same wall twice steps back by 2 instead.
		/// While the dialog is open, window events are detached, Escape is blocked and buttons and
		/// menus are disabled; the finally block of mDlg_Closed turns all three back on.
		/// </summary>
		internal override void SetThirdStep() {
			try {
				ShowCommandAndStatus();
				if (mPickID1 == mPickID2) {
					SetStepsBack(2);
					ShowCommandAndStatus();
					return;
				}
				mWall1 = mTimberFinder.GetHRBWallFromTree(mPickID1, mProjectTree, true, true, true);
				mWall2 = mTimberFinder.GetHRBWallFromTree(mPickID2, mProjectTree, true, true, true);
				mDlg = new InsertCornerDlg(mPlugInHRB, IsCalledFromNemetschek, mWall1.WallName, mWall2.WallName);
				mDlg.connectionList.SelectedIndexChanged += new EventHandler(CallGenerateWallCorner);
				mDlg.chbReflectCorner.CheckedChanged += new EventHandler(CallGenerateWallCorner);
				mDlg.Closed += new EventHandler(mDlg_Closed);
				mDlg.TopMost = true;
				mDlg.Show();
				ResetEvents();
				mPlugInHRB.Raltalia.AllowEscapeKey = false;
				mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues (false);
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Step 1 and 2 clicks pick walls; a click at any other step steps back by 40.
		/// </summary>
		internal override void OnClick_Window(object sender, EventArgs e) {
			switch (mCmdStep) {
			case 1:
				SetFirstStep();
				break;
			case 2:
				SetSecondStep();
				break;
			default:
				SetStepsBack(40);
				break;
			}
		}

		internal override void OnRightClick_Window() {
			base.OnRightClick_Window();
		}

		/// <summary>
		/// At steps 1 and 2 the wall under the cursor is highlighted; at other steps mouse moves do
		/// nothing.
		/// </summary>
		internal override void OnMouseMove_Window(object sender, MouseEventArgs e) {
			try {
				switch (mCmdStep) {
				case 1:
					if (mPlugInHRB.Raltalia.currentPickedObj != null)
						HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
					break;
				case 2:
					if (mPlugInHRB.Raltalia.currentPickedObj != null)
						HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
					break;
				}
			} catch (Exception eew) {
				Globals.AddError(eew);
			}
		}

		/// <summary>
		/// Turns the object under the cursor into a wall ID: reads its tree ID, lets the finder
		/// resolve it to the wall node by ref, and records the click point for the current step.
		/// Returns false on no object, a negative ID, no wall found or an exception; pickID may
		/// already hold the raw ID when false is returned.
		/// </summary>
		internal bool GetPickIDFromWall(ref int pickID) {
			try {
				if (mPlugInHRB.Raltalia.currentPickedObj == null) {
					return false;
				}
				pickID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
				if (pickID < 0) {
					return false;
				}
				if (!mTimberFinder.FindHRBWallFromPickedID(ref pickID)) {
					return false;
				}
				if (mCmdStep == 1)
					mPickPt1 = mPlugInHRB.Raltalia.currentPickedObj.mCurModelPoint;
				else if (mCmdStep == 2)
					mPickPt2 = mPlugInHRB.Raltalia.currentPickedObj.mCurModelPoint;
				return true;
			} catch (Exception exc) {
				Globals.AddError(exc);
				return false;
			}
		}
		#endregion protected funcs

		#region private funcs
		/// <summary>
		/// Decides whether the two walls trade places before building: never for T; for a joint by
		/// comparing both walls' axis points in wall 1's local frame; for other types by the Z sign
		/// of the product of both axis directions. A failed node lookup or an exception gives
		/// false.
		/// </summary>
		private bool MustWallsSwaped(ConnectionType conType) {
			if (conType == ConnectionType.T)
				return false;
			try {
				// calculate the normals of both walls
				if (conType == ConnectionType.joint) {
					if (mProjectTree.NODE_SetAsCurrent (mPickID1)) {
						// Both axis points are mapped by the inverse matrix of wall 1's node, so
						// the comparison is made in wall 1's frame; the walls swap when wall 1's
						// point lies at a larger local X than wall 2's.
						XYZW tmpPt1 = mProjectTree.NODE_GetAxisPoint (-1, false, false, true);
						XYZW tmpPt2 = mProjectTree.NODE_GetAxisPoint (mPickID2, false, false, true);
						Matrix43W tmpParInvMat = mProjectTree.NODE_GetCurrentMatrixInv ();
						tmpPt1 = tmpParInvMat.MultPoint (tmpPt1.GetX (), tmpPt1.GetY (), tmpPt1.GetZ ());
						tmpPt2 = tmpParInvMat.MultPoint (tmpPt2.GetX (), tmpPt2.GetY (), tmpPt2.GetZ ());
						return tmpPt1.GetX () > tmpPt2.GetX ();
					}
				} else {
					XYZW wall1Pt1 = new XYZW ();
					XYZW wall1Pt2 = new XYZW ();
					XYZW wall2Pt1 = new XYZW ();
					XYZW wall2Pt2 = new XYZW ();
					if (mProjectTree.NODE_SetAsCurrent (mPickID1)) {
						mProjectTree.NODE_GetAxisPoints (wall1Pt1, wall1Pt2);
					}
					if (mProjectTree.NODE_SetAsCurrent (mPickID2)) {
						mProjectTree.NODE_GetAxisPoints (wall2Pt1, wall2Pt2);
					}
					// The product of the two axis direction vectors yields a vector whose Z sign
					// decides: an arris swaps on a negative Z, every other non-T, non-joint type
					// on a positive Z, and zero never swaps.
					VecXYZ tmpVec = (VecXYZ.convert(wall1Pt2) - VecXYZ.convert(wall1Pt1)) *
						(VecXYZ.convert(wall2Pt2) - VecXYZ.convert(wall2Pt1));
					if (conType == ConnectionType.arris) {
						if (tmpVec.Z < 0)
							return true;
					} else {
						if (tmpVec.Z > 0)
							return true;
					}
				}
				return false;
			} catch (Exception exc) {
				Globals.AddError(exc);
				return false;
			}
		}

		/// <summary>
		/// Builds the whole result from scratch on each call: loads the chosen connection defaults,
		/// reloads and possibly swaps the walls, copies them with their parent transforms into a
		/// search tree, trims them, copies them into mPTree, fills mDelta, generates the new walls
		/// into mTree, places studs per wall and, unless the dialog ended with OK, draws the
		/// preview.
		/// </summary>
		private void GenerateWallCorner () {
			try {
				// A false flag means this trigger is skipped once; the flag is rearmed so the next
				// trigger builds.
				if (!mDlg.mToCreateCorner) {
					mDlg.mToCreateCorner = true;
					return;
				}
				// A fresh copy tree on every rebuild, so no node from a previous connection choice
				// remains in it.
				mPTree = new NCTreeStructW (false);
				// Layers the chosen connection does not join keep no displacement of the one before.
				mDelta = new double[10, 2];
				// A connection name without stored defaults ends the rebuild and leaves the
				// previous preview in place.
				CornerParamObject tmpCornObj = mPlugInHRB.HRBDefaultVals.LoadCornerFromXml (mDlg.ConnectionName);
				if (tmpCornObj == null)
					return;
				bool isConTypeT = tmpCornObj.mConnectionType == ConnectionType.T;
				// The reflect checkbox is enabled only for non-T connection types.
				mDlg.chbReflectCorner.Enabled = !isConTypeT;
				mWall1 = mTimberFinder.GetHRBWallFromTree (mPickID1, mProjectTree, true, true, true);
				mWall2 = mTimberFinder.GetHRBWallFromTree (mPickID2, mProjectTree, true, true, true);
				// && binds tighter than ||, so the swap runs when a T connection finds mSwapWalls
				// set, or when MustWallsSwaped says so. Pick IDs, copy IDs, walls and pick points
				// are swapped together so every pair stays consistent.
				if (isConTypeT && mSwapWalls || MustWallsSwaped (tmpCornObj.mConnectionType)) {
					int tmpID = mPickID1;
					mPickID1 = mPickID2;
					mPickID2 = tmpID;
					tmpID = mOrigWID1;
					mOrigWID1 = mOrigWID2;
					mOrigWID2 = tmpID;
					HRBWall tmpWall = mWall1;
					mWall1 = mWall2;
					mWall2 = tmpWall;
					VecXYZ tmpPt = mPickPt1;
					mPickPt1 = mPickPt2;
					mPickPt2 = tmpPt;
					mSwapWalls = !mSwapWalls;
				}

				// Type value 0 and joint count as building; for a T connection the value is
				// replaced later from inSide.
				bool tmpIsBuilding = (int)tmpCornObj.mConnectionType == 0 || tmpCornObj.mConnectionType == ConnectionType.joint;
				// Count is the number of layers in the walls
				Int32 tmpWallCnt1 = mWall1.myLayers.Count;
				Int32 tmpWallCnt2 = mWall2.myLayers.Count;
				// Angle passed to ComputeDeltaArray: 90 for a joint, otherwise |180 − |angle2 −
				// angle1||. Example: angles 0 and 90 give 90, 0 and 270 give |180 − 270| = 90, and
				// 30 and 150 give 60.
				double tmpBeta = 90;
				if (tmpCornObj.mConnectionType != ConnectionType.joint) {
					tmpBeta = Math.Abs (180 - Math.Abs (mWall2.WallAngle - mWall1.WallAngle));
					if (tmpBeta > 360)
						tmpBeta -= 360;
				}
				// Indices of the stud layers in each wall; an empty list skips that wall's stud
				// placement further down.
				List<int> tmpStudLayIdx1 = WallFactory.GetStudIndexFromWall (mWall1.myLayers);
				List<int> tmpStudLayIdx2 = WallFactory.GetStudIndexFromWall (mWall2.myLayers);
				bool inSide = false;
				bool endPoint = false;
				double[] dist = null;
				NCTreeStructW searchTree = new NCTreeStructW ();
				Matrix43 tmpMat;
				Matrix43 tmpMat2;
				int origWallLogNode1 = 0;
				int origWallLogNode2 = 0;
				// Interactively, each wall is inserted under its own logical node that carries the
				// matrix of the wall's parent, so the copies keep their placement inside
				// searchTree.
				if (!IsCalledFromNemetschek) {
					tmpMat = new Matrix43 (mProjectTree.NODE_GetMatrix (mProjectTree.NODE_GetParentID (mPickID1, 1)));
					origWallLogNode1 = searchTree.NODE_CreateLogicalClient (0, "hp", tmpMat.ConvertW ());
					tmpMat2 = new Matrix43 (mProjectTree.NODE_GetMatrix (mProjectTree.NODE_GetParentID (mPickID2, 1)));
					origWallLogNode2 = searchTree.NODE_CreateLogicalClient (0, "hp", tmpMat2.ConvertW ());
					// We now have two nodes with transformation matrices equal to the concatenated
					// transformation matrices of the parents of mPickID1 and mPickID2
					searchTree.BOUGH_InsertNode (origWallLogNode1, true, mProjectTree, mPickID1);
					searchTree.BOUGH_InsertNode (origWallLogNode2, true, mProjectTree, mPickID2);
				} else {
					// External mode inserts both walls directly at the root with default matrices,
					// and the logical node IDs stay 0.
					tmpMat = new Matrix43 ();
					tmpMat2 = new Matrix43 ();
					searchTree.BOUGH_InsertNode (0, true, mProjectTree, mPickID1);
					searchTree.BOUGH_InsertNode (0, true, mProjectTree, mPickID2);
				}
				if (!isConTypeT) {
					if (!IsCalledFromNemetschek) {
						// Corner or joint: both walls are trimmed against each other inside
						// searchTree, using wall 1's end and wall 2's start scaled by 0.01, then
						// both walls are reloaded from the trimmed copies.
						CmdCutToCorner tmpCut = new CmdCutToCorner (mPlugInHRB, false);
						tmpCut.CoordinateWallTrimming (mPickID1, mPickID2, searchTree, mWall1.EndCoordinate * 0.01, mWall2.StartCoordinate * 0.01, false);
						string tmpWallName1 = mWall1.WallName;
						string tmpWallName2 = mWall2.WallName;
						mWall1 = mTimberFinder.GetHRBWallFromTree (mPickID1, searchTree, true, true, true);
						mWall2 = mTimberFinder.GetHRBWallFromTree (mPickID2, searchTree, true, true, true);
						// The names read before trimming are restored on the reloaded walls.
						mWall1.WallName = tmpWallName1;
						mWall2.WallName = tmpWallName2;
						// Start and end points of both walls are mapped through the inverse of
						// each wall's parent matrix, undoing the transform the logical nodes
						// added.
						Matrix43 tmpInvMat1 = tmpMat.Invert ();
						Matrix43 tmpInvMat2 = tmpMat2.Invert ();
						mWall1.StartCoordinate = tmpInvMat1.MultPoint (mWall1.StartCoordinate);
						mWall1.EndCoordinate = tmpInvMat1.MultPoint (mWall1.EndCoordinate);
						mWall2.StartCoordinate = tmpInvMat2.MultPoint (mWall2.StartCoordinate);
						mWall2.EndCoordinate = tmpInvMat2.MultPoint (mWall2.EndCoordinate);
					}
					// The copy IDs in mPTree are kept; ComputeDeltaArray then fills column 0 for
					// wall 1 against wall 2 and column 1 for wall 2 against wall 1 (the columns
					// trade places when reflect is checked).
					mOrigWID1 = mPTree.BOUGH_InsertNode (0, false, searchTree, mPickID1);
					mOrigWID2 = mPTree.BOUGH_InsertNode (0, false, searchTree, mPickID2);
					ComputeDeltaArray (tmpCornObj, mDelta, tmpBeta, mPickID1, mPickID2, tmpWallCnt1, 0, tmpIsBuilding);
					ComputeDeltaArray (tmpCornObj, mDelta, tmpBeta, mPickID2, mPickID1, tmpWallCnt2, 1, tmpIsBuilding);
				} else {
					if (!IsCalledFromNemetschek) {
						// T connection: only wall 2 is trimmed against wall 1, at the second pick
						// point; wall 1 is only reloaded in coordinates, not in geometry.
						CmdCutTo_T tmpCut = new CmdCutTo_T (mPlugInHRB, false);
						tmpCut.CoordinateWallTrimming (mPickID2, mPickID1, searchTree, mPickPt2, null, false);
						string tmpWallName2 = mWall2.WallName;
						mWall2 = mTimberFinder.GetHRBWallFromTree (mPickID2, searchTree, true, true, true);
						mWall2.WallName = tmpWallName2;
						Matrix43 tmpInvMat1 = tmpMat.Invert ();
						mWall1.StartCoordinate = tmpInvMat1.MultPoint (mWall1.StartCoordinate);
						mWall1.EndCoordinate = tmpInvMat1.MultPoint (mWall1.EndCoordinate);
						Matrix43 tmpInvMat2 = tmpMat2.Invert ();
						mWall2.StartCoordinate = tmpInvMat2.MultPoint (mWall2.StartCoordinate);
						mWall2.EndCoordinate = tmpInvMat2.MultPoint (mWall2.EndCoordinate);
					}
					// For T the logical parent nodes (the root 0 in external mode) are copied into
					// mPTree, and the copy IDs are simply the pick IDs.
					mPTree.BOUGH_InsertNode (0, true, searchTree, origWallLogNode1);
					mPTree.BOUGH_InsertNode (0, true, searchTree, origWallLogNode2);
					mOrigWID1 = mPickID1;
					mOrigWID2 = mPickID2;
					// Finds where wall 2 meets wall 1 and sets endPoint and inSide. tmpCornObj is
					// reloaded on every rebuild, so the edits below do not accumulate: inside adds
					// wall 1's width to each of wall 2's additions, otherwise wall 2's layer
					// numbering is reversed unless wall 1 is reflected. Example with 3 layers: 1,
					// 2, 3 become 3, 2, 1.
					dist = GetConnectionStudInfos (tmpStudLayIdx1, tmpStudLayIdx2, tmpCornObj.mReflectWall1, ref inSide, ref endPoint);
					if (inSide) {
						tmpIsBuilding = true;
						for (int i = 0; i < tmpWallCnt2; i++)
							tmpCornObj.mAdd[i, 1] = tmpCornObj.mAdd[i, 1] + mWall1.WallWidth;
					} else {
						tmpIsBuilding = false;
						if (!(tmpCornObj.mReflectWall1)) {
							for (int i = 0; i < tmpWallCnt2; i++) {
								tmpCornObj.mNumber[i, 1] = tmpWallCnt2 - tmpCornObj.mNumber[i, 1] + 1;
							}
						}
					}
					// For a T connection only wall 2's displacements are computed.
					ComputeDeltaArray (tmpCornObj, mDelta, tmpBeta, mPickID2, mPickID1, tmpWallCnt2, 1, tmpIsBuilding);
				}
				mTree = new NCTreeStructW ();
				WallCollection tmpColWELVORIOWall = new WallCollection ();
				// After OK the wall numbers are appended to the names and apertures are created; a
				// preview build creates no apertures.
				if (mDlg.DialogResult == DialogResult.OK) {
					mWall1.WallName = mWall1.WallName + " " + mWall1.WallNumber;
					mWall2.WallName = mWall2.WallName + " " + mWall2.WallNumber;
				}
				mWall1.IsChanged = true;
				if (!isConTypeT)
					mWall1.IsChanged = true;
				mWall2.IsChanged = true;
				// For T only wall 2 is regenerated; wall 1 is copied unchanged from mPTree into
				// mTree first, so it still becomes the first client of the root.
				if (!isConTypeT)
					tmpColWELVORIOWall.AddHRBWall (mWall1);
				tmpColWELVORIOWall.AddHRBWall (mWall2);
				if (!(mDlg.DialogResult == DialogResult.OK)) {
					for (int i = 0; i < tmpColWELVORIOWall.Count; i++) {
						tmpColWELVORIOWall[i].ApertureToCreate = false;
					}
				} else {
					for (int i = 0; i < tmpColWELVORIOWall.Count; i++) {
						tmpColWELVORIOWall[i].ApertureToCreate = true;
					}
				}

				if (isConTypeT)
					mTree.BOUGH_InsertNode (0, false, mPTree, mOrigWID1);
				// GenerateHRBWall builds the walls of the collection into mTree with the
				// displacements in mDelta; the first two clients of mTree's root are then taken as
				// the new wall 1 and wall 2.
				WallFactory.GenerateHRBWall (IsCalledFromNemetschek, tmpColWELVORIOWall, 0, searchTree,
					mTree, mPlugInHRB, tmpCornObj, mDelta, mPickID1, mPickID2, endPoint, null);

				mTree.NODE_SetAsCurrent(0);
				int tmpWallID1 = mTree.NODE_ClientGetID(0);
				int tmpWallID2 = mTree.NODE_ClientGetID(1);

				// Only a preview build moves the new walls by the matrices of the original walls'
				// parents; the OK build leaves them unmoved.
				if (!(mDlg.DialogResult == DialogResult.OK)) {
					ComputeWallMovement(mPickID1, tmpWallID1, mTree);
					ComputeWallMovement(mPickID2, tmpWallID2, mTree);
				}
				// True when wall 1's end touches wall 2's start; this selects which stud name set
				// and which stud end each wall uses below.
				bool tmpStartInEdge = GetWallWithStartInEdge(mWall1, mWall2);
				// Corner and joint, wall 1: copies the original corner and extra studs (plus
				// connection studs when not reflected) from its copy, then places new extra and
				// corner studs. For wall 1, first = !tmpStartInEdge and firstWall = !reflect; the
				// start-in-edge case uses the 1-named studs.
				if ( !isConTypeT && tmpStudLayIdx1.Count != 0) {
					List<int> tmpLayers = FindOutStudLayerID(mTree, tmpWallID1, tmpStudLayIdx1);
					if (mDlg.chbReflectCorner.Checked == true) {
						if (tmpStartInEdge) {
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers,
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan ("CornerStud1"), endPoint);
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("ExtraStud1"), false);
							InsertExtraStud (tmpCornObj, mWall1, dist, tmpLayers, tmpStudLayIdx1, false,
								false, tmpIsBuilding, false);
							InsertCornerStud (tmpCornObj, mWall1, tmpLayers, tmpStudLayIdx1, false, false);
						} else {
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers,
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan ("CornerStud2"), endPoint);
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("ExtraStud2"), false);
							InsertExtraStud (tmpCornObj, mWall1, dist, tmpLayers, tmpStudLayIdx1, true,
								false, tmpIsBuilding, false);
							InsertCornerStud (tmpCornObj, mWall1, tmpLayers, tmpStudLayIdx1, true, false); 
						}
					} else {
						if (tmpStartInEdge) {
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("CornerStud1"), endPoint);
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("ExtraStud1"), false);
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("ConnectionStud"), false);
							InsertExtraStud (tmpCornObj, mWall1, dist, tmpLayers, tmpStudLayIdx1, false,
								true, tmpIsBuilding, false);
							InsertCornerStud (tmpCornObj, mWall1, tmpLayers, tmpStudLayIdx1, false, true);
						} else {
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("CornerStud2"), endPoint);
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("ExtraStud2"), false);
							InsertOriginalCornerStuds (tmpCornObj, mOrigWID1, tmpLayers, 
								tmpStudLayIdx1, mPlugInHRB.GetStringFromResMan("ConnectionStud"), false);
							InsertExtraStud (tmpCornObj, mWall1, dist, tmpLayers, tmpStudLayIdx1, true,
								true, tmpIsBuilding, false);
							InsertCornerStud (tmpCornObj, mWall1, tmpLayers, tmpStudLayIdx1, true, true);
						}
					}
				}
				// T with studs in both walls: wall 1 gets a connection stud at the first
				// intersection distance from GetConnectionStudInfos, on the side given by inSide.
				if (isConTypeT && tmpStudLayIdx1.Count != 0 && tmpStudLayIdx2.Count != 0) {
					List<int> tmpLayers = FindOutStudLayerID (mTree, tmpWallID1, tmpStudLayIdx1);
					InsertExtraStud(tmpCornObj, mWall1, dist, tmpLayers, tmpStudLayIdx1, true, true,
						true, inSide);
				}
				// Corner and joint, wall 2: mirrors the wall 1 block with first = tmpStartInEdge
				// and firstWall = reflect, and with the 2-named studs in the start-in-edge case.
				if (tmpStudLayIdx2.Count != 0 && !isConTypeT) {
					List<int> tmpLayers = FindOutStudLayerID(mTree, tmpWallID2, tmpStudLayIdx2);
					if (mDlg.chbReflectCorner.Checked == true) {
						if (tmpStartInEdge) {
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers,
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("CornerStud2"), endPoint);
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers, 
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ExtraStud2"), false);
							InsertExtraStud(tmpCornObj, mWall2, dist, tmpLayers, tmpStudLayIdx2, true, 
								true, tmpIsBuilding, false);
							InsertCornerStud(tmpCornObj, mWall2, tmpLayers, tmpStudLayIdx2, true, true);
						} else {
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers,
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("CornerStud1"), endPoint);
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers, 
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ExtraStud1"), false);
							InsertExtraStud(tmpCornObj, mWall2, dist, tmpLayers, tmpStudLayIdx2,false,
								true, tmpIsBuilding, false);
							InsertCornerStud(tmpCornObj, mWall2, tmpLayers, tmpStudLayIdx2, false, true); 
						}
					} else {
						if (tmpStartInEdge) {
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers,
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("CornerStud2"), endPoint);
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers, 
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ExtraStud2"), false);
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers, 
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ConnectionStud"), false);
							InsertExtraStud(tmpCornObj, mWall2, dist, tmpLayers, tmpStudLayIdx2, true, 
								false, tmpIsBuilding, false);
							InsertCornerStud(tmpCornObj, mWall2, tmpLayers, tmpStudLayIdx2, true, false);
						} else {
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers,
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("CornerStud1"), endPoint);
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers, 
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ExtraStud1"), false);
							InsertOriginalCornerStuds(tmpCornObj, mOrigWID2, tmpLayers, 
								tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ConnectionStud"), false);
							InsertExtraStud(tmpCornObj, mWall2, dist, tmpLayers, tmpStudLayIdx2, false,
								false, tmpIsBuilding, false); 
							InsertCornerStud(tmpCornObj, mWall2, tmpLayers, tmpStudLayIdx2, false, false);
						}
					}
				}
				// T meeting at wall 2's end point: copies the 1-named originals plus connection
				// studs and adds a corner stud at the far end of the timber (first false); the
				// next block handles the other end with the 2-named originals and a stud at X 0.
				if (tmpStudLayIdx2.Count != 0 & isConTypeT & endPoint) {
					List<int> tmpLayers = FindOutStudLayerID(mTree, tmpWallID2, tmpStudLayIdx2);
					InsertOriginalCornerStuds (tmpCornObj, mOrigWID2, tmpLayers, 
						tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("CornerStud1"), endPoint);
					InsertOriginalCornerStuds (tmpCornObj, mOrigWID2, tmpLayers,
						tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ExtraStud1"), true);
					InsertOriginalCornerStuds (tmpCornObj, mOrigWID2, tmpLayers,
						tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ConnectionStud"), false);
					InsertCornerStud (tmpCornObj, mWall2,tmpLayers, tmpStudLayIdx2, false, false);
				}
				if (tmpStudLayIdx2.Count != 0 & isConTypeT && !endPoint) {
					List<int> tmpLayers = FindOutStudLayerID(mTree, tmpWallID2, tmpStudLayIdx2);
					InsertOriginalCornerStuds (tmpCornObj, mOrigWID2, tmpLayers, 
						tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("CornerStud2"), endPoint);
					InsertOriginalCornerStuds (tmpCornObj, mOrigWID2, tmpLayers, 
						tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ExtraStud2"), false);
					InsertOriginalCornerStuds (tmpCornObj, mOrigWID2, tmpLayers,
						tmpStudLayIdx2, mPlugInHRB.GetStringFromResMan("ConnectionStud"), false);
					InsertCornerStud (tmpCornObj, mWall2, tmpLayers, tmpStudLayIdx2, true, false);
				}
				
				// Only a preview build draws; after OK, mDlg_Closed handles the tree.
				if (!(mDlg.DialogResult == DialogResult.OK)) {
					CreateModelWithDialog();
				}
			} catch (Exception exc) {
				// A failed build leaves no tree, so mDlg_Closed inserts neither a half-built one
				// nor the preview before.
				mTree = null;
				Globals.AddError(exc);
			}
		}
		
		/// <summary>
		/// Checks the angle between two walls in the horizontal plane.
		/// </summary>
		/// <param name="angle1">Wall direction in degrees</param>
		/// <param name="angle2">Wall direction in degrees</param>
		/// <returns>Arris, Val or none</returns>
		private string FindOutCornerType(double angle1, double angle2) {
			try {
				double sinAngle1 = Math.Cos((angle1/180)*Math.PI);
				double cosAngle1 = Math.Sin((angle1/180)*Math.PI);
				double sinAngle2 = Math.Cos((angle2/180)*Math.PI);
				double cosAngle2 = Math.Sin((angle2/180)*Math.PI);
				double tmpAddSin = sinAngle1 + sinAngle2;
				double tmpAddCos = cosAngle1 + cosAngle2;
				// The expression reduces to sin(angle1 − angle2): angle1 90 and angle2 0 give 1,
				// hence "val"; angle1 0 and angle2 90 give −1, hence "arris"; only a value of
				// exactly 0.01 returns "none".
				double tmpAngleCalc = cosAngle1 * tmpAddSin - sinAngle1 * tmpAddCos;
				if (tmpAngleCalc < 0.01)
					return "arris";
				else if (tmpAngleCalc > 0.01)
					return "val";
				else
					return "none";
			} catch (Exception exc) {
				Globals.AddError(exc);
				return "";
			}
		}

		/// <summary>
		/// Checks the cross product of the direction vectors
		/// </summary>
		/// <param name="a">First wall direction</param>
		/// <param name="b">Second wall direction</param>
		/// <returns></returns>
		private int GetCornerType(VecXY a, VecXY b) {
			// The dot of a's left normal (−a.Y, a.X) with a + b equals the 2D cross product a × b.
			// Example: a = (1,0), b = (0,1) give 1, so 0; b = (0,−1) gives −1, so 1; parallel
			// vectors give 0, so −1.
			double crossProd = VecXY.Dot(new VecXY(-a.Y, a.X), a + b);
			if (Math.Abs(crossProd) < 1.0E-5)
				return -1;
			else {
				if (crossProd < 0)
					return 1;
				else
					return 0;
			}
		}

		/// <summary>
		/// Maps wall-layer indices to the node IDs of those layers in the given tree, in the same
		/// order as studLayIdx; InsertCornerStud and InsertExtraStud rely on that order through
		/// their shared counter j. Returns null on an exception.
		/// </summary>
		private List<int> FindOutStudLayerID(NCTreeStructW tree, int wallID, List<int> studLayIdx) {
			try {
				List<int> lays = new List<int>();
				longArrayW layers = mTimberFinder.GetWallLayers(wallID, tree);
				foreach (int ll in studLayIdx)
					lays.Add(layers.ItemVal(ll));
				return lays;
			} catch (Exception exc) {
				Globals.AddError(exc);
				return null;
			}
		}

		/// <summary>
		/// Returns the ID of the first child of layer k of the wall whose node name equals name, or
		/// −1. The layer is made current again before each child, because reading a child's name
		/// makes that child current.
		/// </summary>
		private int FindOutCornerStudID(NCTreeStructW tree, int wallID, int k, string name) {
			try {
				tree.NODE_SetAsCurrent(wallID);
				int tmpWallLayerID = tree.NODE_ClientGetID (k);
				tree.NODE_SetAsCurrent (tmpWallLayerID);
				int tmpCount = tree.NODE_ClientGetCnt ();
				for (int l = 0; l < tmpCount; l++) {
					tree.NODE_SetAsCurrent (tmpWallLayerID);
					int tmpStudID = tree.NODE_ClientGetID (l);
					tree.NODE_SetAsCurrent (tmpStudID);
					if (tree.NODE_GetName () == name) {
						return tmpStudID;
					}
				}
				return -1;
			} catch (Exception exc) {
				Globals.AddError(exc);
				return -1;
			}
		}
		#region Corner studs

		/// <summary>
		/// For each stud layer, places one vertical corner stud from the sills height up through
		/// tmpR1, at X 0 (first) or at the layer timber's length minus the stud width, at Z
		/// −thick/2. Widths come from the wall 1 or wall 2 width arrays by firstWall. A missing
		/// width entry, a zero width or a zero thickness ends the whole method, not just that
		/// layer.
		/// </summary>
		private void InsertCornerStud(CornerParamObject cpobj, HRBWall wall, List<int> studLayerID, List<int> i,
			bool first, bool firstWall) {
			try {
				int j = 0;
				foreach (int k in i) {
					SeldeNia.CommonHRB.TimberParams tmpTimber = mTimberFinder.
						GetTimberParams(studLayerID[j], mTree);
					double tmpThick = 0;
					double tmpWidth = 0;
					// tmpLayThickness is the sills height plus AmntSummer times SummerHight, and
					// tmpR1 is what remains of the wall height. Example: wall height 250, layer
					// start 0, layer height 0, sills 10 and two of 12 give 34 and tmpR1 = 216.
					double tmpLayThickness = wall.myLayers[k].GetSillsHeight() +
						wall.myLayers[k].AmntSummer * wall.myLayers[k].SummerHight;
					double tmpR1 = wall.WallHight - wall.myLayers[k].LayerStartZ +
						wall.myLayers[k].LayerHight - tmpLayThickness;
					double tmpMoveX = 0;
					double tmpMoveZ = 0;
					double tmpRadX = wall.myLayers[k].GetSillsHeight();
					double tmpRadZ = tmpRadX + tmpR1;
					bool tmpBool = false;
					// The two blocks are exclusive on firstWall: the first sets the wall 2 sizes,
					// the second the wall 1 sizes, and only the wall 1 end position checks the
					// array length.
					if (first) {
						if (!(firstWall)) {
							tmpThick = cpobj.mCornerStudWidth2[j];
							tmpWidth = wall.myLayers[k].LayerThick;
							tmpMoveX = 0;
							tmpMoveZ = -wall.myLayers[k].LayerThick / 2;
							tmpBool = true;
						}
					} else {
						if (!(firstWall)) {
							tmpThick = cpobj.mCornerStudWidth2[j];
							tmpWidth = wall.myLayers[k].LayerThick;
							tmpMoveX = tmpTimber.length - cpobj.mCornerStudWidth2[j];
							tmpMoveZ = -wall.myLayers[k].LayerThick / 2;
							tmpBool = true;
						}
					}
					if (first) {
						if ((firstWall)) {
							tmpThick = cpobj.mCornerStudWidth1[j];
							tmpWidth = wall.myLayers[k].LayerThick;
							tmpMoveX = 0;
							tmpMoveZ = -wall.myLayers[k].LayerThick / 2;
							tmpBool = true;
						}
					} else {
						if ((firstWall)) {
							if (j < cpobj.mCornerStudWidth1.Length) {
								tmpThick = cpobj.mCornerStudWidth1[j];
								tmpWidth = wall.myLayers[k].LayerThick;
								tmpMoveX = tmpTimber.length - cpobj.mCornerStudWidth1[j];
								tmpMoveZ = -wall.myLayers[k].LayerThick / 2;
								tmpBool = true;
							}
						}
					}
					if (tmpBool == false)
						return;

					mTree.NODE_SetAsCurrent(studLayerID[j]);
					if (tmpWidth < 0.001 || tmpThick < 0.001)
						return;
					XYZW point1 = new XYZW(tmpMoveX, tmpRadX, tmpMoveZ);
					XYZW point2 = new XYZW(tmpMoveX, tmpRadZ, tmpMoveZ);
					string corneName = "";
					if (first) {
						corneName = mPlugInHRB.GetStringFromResMan("CornerStud1");
					} else {
						corneName = mPlugInHRB.GetStringFromResMan("CornerStud2");
					}
					// π/2 is passed as the rotation. The stud layer's layer number is read while
					// that layer is still current, then copied to the new component together with
					// wall layer number k + 1, machine number 10121 and the materials.
					int componentID = mTree.NODE_PlaceComponent(corneName, point1, point2,
						1.5707963267948966, tmpWidth, tmpThick);
					if (componentID > -1) {
						int lay = -1;
						lay = mTree.NODE_GetLayerNumber();
						mTree.NODE_SetAsCurrent(componentID);
						if (!(lay == -1))
							mTree.NODE_SetLayerNumber(lay);
						mTree.NODE_SetWallLayerNumber(k + 1);
						mTree.NODE_SetMachineNumber(10121);
						mTree.NODE_AttribSet("VisuMat", "Standard", true);
						mTree.NODE_AttribSet("Material", wall.myLayers[k].mMatName, true);
					}
					j++;
				}
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// For a T: intersects, in plan, the reference axis of wall 1 (its first stud layer, or
		/// layer 0) with the axis of each stud layer of wall 2 and stores the XY distance from the
		/// reference midpoint to each intersection. The last intersection decides endPoint and
		/// inSide. Returns null when any intersection is missing or on an exception; when wall 2
		/// has no stud layers it also returns null but still sets both flags from layer 0.
		/// </summary>
		private double[] GetConnectionStudInfos(List<int> k1, List<int> k2, bool isReflectWall1,
			ref bool inSide, ref bool endPoint) {
			try {
				VecXYZ tmpPoi1 = null;
				VecXYZ tmpPt1 = null;
				VecXYZ tmpPt2 = null;
				double[] distances = null;
				if (k2.Count != 0) {
					distances = new double[k2.Count];
				}
				mPTree.NODE_SetAsCurrent(0);
				longArrayW layers = mTimberFinder.GetWallLayers(mOrigWID1, mPTree);
				longArrayW layers2 = mTimberFinder.GetWallLayers(mOrigWID2, mPTree);
				int refLayerID;
				if (k1.Count == 0) {
					refLayerID = layers.ItemVal(0);
				} else {
					refLayerID = layers.ItemVal(k1[0]);
				}
				XYZW axisPt1 = new XYZW();
				XYZW axisPt2 = new XYZW();
				mPTree.NODE_SetAsCurrent(refLayerID);
				mPTree.NODE_GetAxisPoints(axisPt1, axisPt2);
				VecXYZ refPt = VecXYZ.convert(axisPt1);
				VecXYZ refEndPt = VecXYZ.convert(axisPt2);
				VecXYZ refStartPt = refPt;
				refEndPt.Z = 0;
				refStartPt.Z = 0;
				// The reference ray starts at the axis midpoint and runs toward the end point, so
				// the stored distances are measured from that midpoint.
				refPt = refPt + (refEndPt - refPt) * 0.5;
				EqRay refRay = new EqRay(refPt, refEndPt);
				if (k2.Count != 0) {
					int idx = 0;
					foreach (int n in k2) {
						mPTree.NODE_SetAsCurrent(layers2.ItemVal(n));
						mPTree.NODE_GetAxisPoints(axisPt1, axisPt2);
						tmpPt1 = VecXYZ.convert(axisPt1);
						tmpPt2 = VecXYZ.convert(axisPt2);
						VecXYZ tmpStartPt = tmpPt1;
						tmpPt2.Z = 0;
						tmpStartPt.Z = 0;
						EqRay otherRay = new EqRay((tmpPt1 + tmpPt2) * 0.5, tmpPt2);
						tmpPoi1 = EqRay.InterSectionTwoRays(refRay, otherRay);
						if (tmpPoi1 == null)
							return null;
						distances[idx] = VecXYZ.GetDistanceXY(refPt, tmpPoi1);
						idx++;
					}
				} else {
					mPTree.NODE_SetAsCurrent(layers2.ItemVal(0));
					mPTree.NODE_GetAxisPoints(axisPt1, axisPt2);
					tmpPt1 = VecXYZ.convert(axisPt1);
					tmpPt2 = VecXYZ.convert(axisPt2);
					VecXYZ tmpStartPt = tmpPt1;
					tmpPt2.Z = 0;
					tmpStartPt.Z = 0;
					EqRay otherRay = new EqRay((tmpPt1 + tmpPt2) * 0.5, tmpPt2);
					tmpPoi1 = EqRay.InterSectionTwoRays(refRay, otherRay);
					if (tmpPoi1 == null)
						return null;
				}
				// endPoint is true when the intersection is at least as close to wall 2's axis end
				// as to its start.
				if (VecXYZ.GetDistanceXY(tmpPoi1, tmpPt1) < VecXYZ.GetDistanceXY(tmpPoi1, tmpPt2)) {
					endPoint = false;
				} else endPoint = true;
				// refPt is reused as the normal (dir.Y, −dir.X) of wall 1's axis; inSide is true
				// when wall 2's end lies on the negative side of that normal relative to the
				// intersection. Example: an axis along +X gives the normal (0, −1), so an end with
				// a larger Y than the intersection counts as inside.
				refRay.Dir.Normalize();
				refPt.X = refRay.Dir.Y;
				refPt.Y = -refRay.Dir.X;
				if (VecXYZ.Dot(refPt, tmpPt2) - VecXYZ.Dot(refPt, tmpPoi1) < 0) {
					inSide = true;
				} else inSide = false;
				
				// distances is used as a check for the following function to decide which way to insert the studs
				return distances;
			} catch (Exception exc) {
				Globals.AddError(exc);
				return null;
			}
		}
		#endregion
		#region Extra studs

		/// <summary>
		/// Works in two modes. Without dist, each stud layer whose flag is set gets one extra stud
		/// beside the corner stud, sized by the wall 1 or wall 2 parameters, with Z set by arris.
		/// With dist (T connections), layers whose mExtraStud1 flag is off are skipped, one stud is
		/// placed at dist[0] on the side given by inSide, and the method ends after the first layer
		/// that reaches placement.
		/// </summary>
		private void InsertExtraStud(CornerParamObject cpobj, HRBWall wall, double[] dist,
			List<int> studLayerID, List<int> i, bool first, bool firstWall, bool arris, bool inSide) {
			try {
				int j = 0;
				// k stays 1, so the inner loop places at most one stud per layer and reads only
				// dist[0].
				int k = 1;
				foreach (int l in i) {
					if ((dist != null) && (!(cpobj.mExtraStud1[i.IndexOf(l)]))) {
						j++;
						continue;
					}
					SeldeNia.CommonHRB.TimberParams tmpTimber = mTimberFinder.GetTimberParams (studLayerID[j], mTree);
					double pivotX = 0;
					double height = wall.myLayers[l].GetSillsHeight () + 
						wall.myLayers[l].AmntSummer * wall.myLayers[l].SummerHight;
					double platformHeight = wall.WallHight - wall.myLayers[l].LayerStartZ + wall.myLayers[l].LayerHight - height;
					double thickness = 0;
					double translationX = 0;
					double translationZ = 0;
					double topOfLayer = wall.myLayers[l].GetSillsHeight();
					double bottomOfLayer = topOfLayer + platformHeight;
					// Example: a layer 16 thick and a stud 6 thick give Z = −8 for arris and 8 − 6
					// = 2 otherwise.
					if (arris) {
						translationZ = - wall.myLayers[l].LayerThick / 2;
					} else {
						if (firstWall) translationZ = wall.myLayers[l].LayerThick / 2 - cpobj.mExtraStudThick1 [j];
						else translationZ = wall.myLayers[l].LayerThick / 2 - cpobj.mExtraStudThick2 [j];
					}
					bool tmpCreateStud = dist != null;
					if (first) {
						if (!firstWall && cpobj.mExtraStud2[j]) {
							pivotX = cpobj.mExtraStudWidth2[j];
							thickness = cpobj.mExtraStudThick2[j];
							translationX = cpobj.mOffsetX2[j] + cpobj.mCornerStudWidth2[j];
						    tmpCreateStud = true;
						}
					} else {
						if (!firstWall && cpobj.mExtraStud2[j]) {
							pivotX = cpobj.mExtraStudWidth2[j];
							thickness = cpobj.mExtraStudThick2[j];
							// Position mirrored from the far end: length 300, offset 5, corner
							// width 6 and extra width 8 give X = 300 − 5 − 6 − 8 = 281.
							translationX = tmpTimber.length - cpobj.mOffsetX2[j] - cpobj.mCornerStudWidth2[j] - cpobj.mExtraStudWidth2[j];
							tmpCreateStud = true;
						}
					}
					if (first) {
						if (dist == null & firstWall && cpobj.mExtraStud1[j]) {
							// If there are studs in the other wall, then no extra stud is needed
							if (!(cpobj.mConnectionType == ConnectionType.T)) {
								pivotX = cpobj.mExtraStudWidth1[j];
								thickness = cpobj.mExtraStudThick1[j];
								translationX = cpobj.mOffsetX1[j] + cpobj.mCornerStudWidth1[j];
							}
							tmpCreateStud = true;
						}
					} else {
						if (firstWall && cpobj.mExtraStud1[j]) {
							pivotX = cpobj.mExtraStudWidth1[j];
							thickness = cpobj.mExtraStudThick1[j];
							translationX = tmpTimber.length - cpobj.mOffsetX1[j] - cpobj.mCornerStudWidth1[j] - cpobj.mExtraStudWidth1[j];
							tmpCreateStud = true;
						}
					}
					// A layer without a stud to create, or for which NODE_SelectComponent with
					// "LAYER_PLATE" returns false, only advances j.
					if (tmpCreateStud == false || !(mTree.NODE_SelectComponent("LAYER_PLATE"))) {
							j++;
							continue;
					}

					for (int m = 0; m != k; m++) {
						int componentID;
						if (!mTree.NODE_SetAsCurrent(studLayerID[j]))
							continue;
						if (dist != null) {
							pivotX = cpobj.mExtraStudWidth1[j];
							thickness = cpobj.mExtraStudThick1[j];
							// Example: dist 120, width 8 and offset 0 give X = 120 − 4 = 116; Z
							// goes to −thick/2 inside and to thick/2 minus the stud thickness
							// outside.
							translationX = dist[m] - (pivotX / 2) + cpobj.mOffsetX1[j];
							if (inSide) {
								translationZ = - wall.myLayers[l].LayerThick / 2;
							} else {
								translationZ = wall.myLayers[l].LayerThick / 2 - thickness;
							}
						}
						// Studs thinner or narrower than 0.1 are not placed.
						if (thickness < 0.1 || pivotX < 0.1)
							continue;
						XYZW point1 = new XYZW(translationX, topOfLayer, translationZ);
						XYZW point2 = new XYZW(translationX, bottomOfLayer, translationZ);
						string componentName = "";
						if (!(cpobj.mConnectionType == ConnectionType.T)) {
							if (first)
								componentName = mPlugInHRB.GetStringFromResMan("ExtraStud1");
							else
								componentName = mPlugInHRB.GetStringFromResMan("ExtraStud2");
						}
						else
							componentName = mPlugInHRB.GetStringFromResMan("ConnectionStud");
						componentID = mTree.NODE_PlaceComponent(componentName, point1, point2,
							1.5707963267948966, thickness, pivotX);
						if (componentID > -1) {
							string tmpComment = "";
							// The layer number and the Bem attribute are read from the stud layer
							// before the new component becomes current, then copied onto it.
							int layerNumber = mTree.NODE_GetLayerNumber();
							if (layerNumber != -1) {
								AttributeW commentAttrib = mTree.NODE_AttribGet("Bem");
								if (commentAttrib != null)
									tmpComment = commentAttrib.cVal;
							}
							mTree.NODE_SetAsCurrent(componentID);
							if (!(layerNumber == -1)) {
								mTree.NODE_SetLayerNumber(layerNumber);
								mTree.NODE_AttribSet("Bem", tmpComment, false);
							}
							mTree.NODE_SetWallLayerNumber(l + 1);
							mTree.NODE_SetMachineNumber(10121);
							mTree.NODE_AttribSet("VisuMat", "Standard", false);
							mTree.NODE_AttribSet("Material", wall.myLayers[l].mMatName, false);
						}
					}
					// Without dist, j advances per layer; with dist, the method ends after the
					// first layer that reached the placement loop.
					if (dist == null)
						j++;
					else
						break;
				}
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// For each stud layer of the original copy, finds the stud called name and copies it under
		/// the matching new stud layer in mTree; a missing stud is skipped. Wall 2 studs get their
		/// movements rebuilt: a rotation of −90, 0, −90, then a translation whose X adds the
		/// layer's X movement and mDelta[l, 1], except for a T at wall 2's end, which keeps the
		/// stud's own X. A failed lookup of the copied node ends the method.
		/// </summary>
		private void InsertOriginalCornerStuds(CornerParamObject cpobj, int origWallID,
			List<int> newStudLayerID, List<int> i, string name, bool endPoint) {
			try {
				List<int> origStudLayerIDs;
				
				origStudLayerIDs = FindOutStudLayerID (mPTree, origWallID, i);
				int tmpCounter = 0;
				foreach (int l in i) {
					int cmp = FindOutCornerStudID (mPTree, origWallID, l, name);

					// Copies the found stud from the old tree to the new one
					if (cmp > -1) {
						int componentID = mTree.BOUGH_InsertNode(newStudLayerID[tmpCounter], false, mPTree, cmp);
						// corrects node movements for wall2
						
						if (origWallID == mOrigWID2) {
							mPTree.NODE_SetAsCurrent(cmp);
							// Movement 1 of the stud supplies X, Y and Z, and movement 1 of its
							// layer supplies the X correction.
							double tmpMoveX = mPTree.NODE_MovementGet(1).dValX;
							double tmpMoveY = mPTree.NODE_MovementGet(1).dValY;
							double tmpMoveZ = mPTree.NODE_MovementGet(1).dValZ;
							mPTree.NODE_SetAsCurrent(origStudLayerIDs[tmpCounter]);
							double tmpCorrectionX = mPTree.NODE_MovementGet(1).dValX;
							double tmpDeltaXMove = 0;
							if (!(cpobj.mConnectionType == ConnectionType.T)) {
								tmpDeltaXMove = tmpMoveX + tmpCorrectionX + mDelta[l, 1];
							} else {
								if (endPoint)
									tmpDeltaXMove = tmpMoveX;
								else
									tmpDeltaXMove = tmpMoveX + tmpCorrectionX + mDelta[l, 1];
							}
							if (!mTree.NODE_SetAsCurrent(componentID))
								return;
							// The movements are cleared and rebuilt in this order, rotation before
							// translation, with the numbers passed as strings.
							mTree.NODE_MovementsClear();
							mTree.NODE_MovementAdd(2, "-90.0", "0.0", "-90.0");
							mTree.NODE_MovementAdd(1, tmpDeltaXMove.ToString(),
								tmpMoveY.ToString(), tmpMoveZ.ToString());
						}
					}
					tmpCounter++;
				}
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}
		#endregion CornerStuds
		#region compute delta array
		/// <summary>
		/// Computes the layer displacements of one wall at the joint.
		/// </summary>
		/// <param name="cnt">Number of layers in the wall</param>
		/// <param name="i">Which wall</param>
		private void ComputeDeltaArray(CornerParamObject cpobj, double[,] delta,
			double gamma, int wallID1, int wallID2, int cnt, int i, bool arris) {
			try {
				double r1;
				double r2;
				double r3;
				double r4;
				// gamma in degrees becomes radians; the offsets below are divided by s1 and t1.
				// Example: gamma 60 gives s1 ≈ 0.866 and t1 ≈ 1.732, gamma 90 gives s1 = 1.
				double r5 = gamma / 180 * Math.PI;
				double s1 = Math.Sin(r5);
				double c1 = Math.Cos(r5);
				double t1 = Math.Tan(r5);
				longArrayW layers1;
				longArrayW layers2;
				// With reflect checked, the two walls' layer lists trade roles and the result goes
				// into the other column.
				if (mDlg.chbReflectCorner.Checked == true) {
					layers1 = mTimberFinder.GetWallLayers(wallID2);
					layers2 = mTimberFinder.GetWallLayers(wallID1);
				}
				else {
					layers1 = mTimberFinder.GetWallLayers(wallID1);
					layers2 = mTimberFinder.GetWallLayers(wallID2);
				}
				
				// Walks this wall's layers in order and stops at the first mNumber entry equal to
				// 0; mNumber is 1-based and names the layer of the other wall this layer is joined
				// to. A joined layer whose ID is 0 is skipped.
				for (int j = 0; j < cnt && cpobj.mNumber[j, i] != 0; ) {
					int k = layers2.ItemVal(cpobj.mNumber[j, i] - 1);
					if (k == 0) {
						j++;
						continue;
					}
					// r1 and r2 are the Y movements of this layer and of the joined layer, reduced
					// by half the plate thickness except for machine number 40007; r3 and r4 are
					// the two thicknesses.
					mProjectTree.NODE_SetCurrent(layers1.ItemVal(j));
					r3 = mProjectTree.PLATE_GetThickness(-1);
					r1 = mProjectTree.NODE_MovementGet(-1, false).GetY();
					if (mProjectTree.NODE_GetMachineNumber() != 40007) {
						r1 -= (0.5 * r3);
					}
					mProjectTree.NODE_SetCurrent(k);
					r4 = mProjectTree.PLATE_GetThickness(-1);
					r2 = mProjectTree.NODE_MovementGet(-1, false).GetY();
					if (mProjectTree.NODE_GetMachineNumber() != 40007) {
						r2 -= (0.5 * r4);
					}
					// At 90° within 0.001, this layer's offset and thickness drop out and t1
					// becomes 1; for a joint the joined layer's values drop out too, so a joint at
					// 90° gives delta = mAdd[j, i].
					if (gamma < 90.001 && gamma > 89.999) {
						r1 = r3 = 0;
						t1 = 1;
						if (cpobj.mConnectionType == ConnectionType.joint)
						r2 = r4 = 0;
					}
					// The own thickness r3 counts only for an arris under 90° or a non-arris over
					// 90°.
					if ((arris && gamma >= 90) || (!(arris) && gamma <= 90))
					r3 = 0;
					int l = i;
					if (mDlg.chbReflectCorner.Checked == true) {
						if (i < 1)
							l = 1;
						else
							l = 0;
					}
					// Example for an arris at 90°: with mConsist set, r2 = 10 and add = 2 give
					// (−10 + 2) / 1 − 0 = −8; without mConsist and with r4 = 4, (−14 + 2) / 1 =
					// −12.
					if (arris) {
						if (cpobj.mConsist[j, i]) {
							delta[j, l] = (-r2 + cpobj.mAdd[j, i]) / s1 - (r1 + r3) / t1;
						}
						else {
							delta[j, l] = (-(r2 + r4) + cpobj.mAdd[j, i]) / s1 - (r1 + r3) / t1;
						}
					}
					else {
						if (cpobj.mConsist[j, i]) {
							delta[j, l] = (r2 + r4 + cpobj.mAdd[j, i]) / s1 + (r1 + r3) / t1;
						}
						else {
							delta[j, l] = (r2 + cpobj.mAdd[j, i]) / s1 + (r1 + r3) / t1;
						}
					}
					j++;
				}
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}
		#endregion compute delta array
		#region replace corner node
		/// <summary>
		/// Deletes replaceID from the project tree and inserts sourceID of sourceTree under destID,
		/// storing the new node ID as the first or second pick.
		/// </summary>
		private void ReplaceNodesInRaltaliaTree(NCTreeStructW sourceTree, int replaceID, int destID,
			int sourceID, bool first) {
			try {
				mProjectTree.BOUGH_Delete(replaceID);
				if (first) {
					mPickID1 = mProjectTree.BOUGH_InsertNode(destID, false, sourceTree, sourceID);
				}
				else {
					mPickID2 = mProjectTree.BOUGH_InsertNode(destID, false, sourceTree, sourceID);
				}
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}
		#endregion
		#region events

		/// <summary>
		/// Shared handler of both dialog controls; every change rebuilds.
		/// </summary>
		private void CallGenerateWallCorner (System.Object sender, EventArgs e) {
			GenerateWallCorner();
		}

		/// <summary>
		/// Turns mTree into a preview: clears the old boxes, builds a solid model from mTree and
		/// picks its objects by filter number. In external mode the picked objects go into the new
		/// model's own box list; interactively they go into mModel as composite boxes, filter
		/// numbers 40001 to 40004, 40006, 40007 and 40008 with material item 0 and 10121 with item
		/// 2.
		/// </summary>
		private void CreateModelWithDialog () {
			try {
				// Clear preview objects
				mModel.ClearBoxes();
				// Clear pick filter
				if (!(IsCalledFromNemetschek)) mModel.mParameter.mUnPickFilter = null;
				// if the user changes the connection type a new model has to be computed
				D3DSolidModel tmpModel = new D3DSolidModel();
				// A tree the model cannot be built from ends the preview with the old boxes
				// already cleared.
				if (!tmpModel.CreateFromNCTreeStruct(mTree, false))
					return;

				foreach (MBaseObj mObj in tmpModel.objCollection) {
					// Assign the views to materials and filters
					if (mObj == null) {}
					else if (IsCalledFromNemetschek) {
						// The negated chain is true for any of the six listed filter numbers 40001
						// to 40004, 40006 and 40007.
						if (!(mObj.filterNumber != 40004 && mObj.filterNumber != 40002 && mObj.filterNumber != 40001 &&
							mObj.filterNumber != 40006 && mObj.filterNumber != 40007 && mObj.filterNumber != 40003) ||
							mObj.filterNumber == 10121) {
							tmpModel.boxCollection.Add(mObj);
						}
					}
					else {
						if (!(mObj.filterNumber != 40004 && mObj.filterNumber != 40002 && mObj.filterNumber != 40001 &&
							mObj.filterNumber != 40006 && mObj.filterNumber != 40007 && mObj.filterNumber != 40003) ||
							mObj.filterNumber == 40008) {
							mObj.mBoxTyp = eBoxTypes.Composite;
							mObj.mMaterialItem = 0;
							mModel.boxCollection.Add(mObj);
						}
						else if (mObj.filterNumber == 10121) {
							mObj.mBoxTyp = eBoxTypes.Composite;
							mObj.mMaterialItem = 2;
							mModel.boxCollection.Add(mObj);
						}
					}
				}
				// The new model goes to RefreshCorner in both modes when someone subscribes.
				if (RefreshCorner != null) RefreshCorner(tmpModel);
				else RefreshRaltaLiaBoxes();
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		#endregion events

		#region misc

		/// <summary>
		/// Sets the pick filter and adopts Raltalia's ViewModell as mModel; an exception is only
		/// logged and leaves mModel null.
		/// </summary>
		private void MakeModelInitialize () {
			try {
				SetHRBPickFilter();
				mModel = mPlugInHRB.Raltalia.ViewModell;
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// True when wall 1's end touches wall 2's start, false when wall 1's start touches wall
		/// 2's end, and otherwise true when the end-to-start gap is the smaller or equal one.
		/// Example: gaps 3 and 5 give true.
		/// </summary>
		private bool GetWallWithStartInEdge(HRBWall w1, HRBWall w2) {
			double dist = w1.EndCoordinate.GetDistanceTo(w2.StartCoordinate);
			if (StaticHelperMethods.IsEqualTwo(dist, 0))
				return true;
			double dist1 = w1.StartCoordinate.GetDistanceTo(w2.EndCoordinate);
			if (StaticHelperMethods.IsEqualTwo(dist1, 0))
				return false;
			if (dist <= dist1)
				return true;
			return false;
		}

		#region ComputeWallMovement
		/// <summary>
		/// Moves a wall of the view tree by the matrix of the original wall's parent in the project
		/// tree, so the preview wall sits where the picked wall sits.
		/// </summary>
		private void ComputeWallMovement (int wallID, int viewWallId, NCTreeStructW viewTree) {
			try {
				viewTree.BOUGH_TranslationCoordinates(viewWallId,
					mProjectTree.NODE_GetMatrix(
					mProjectTree.NODE_GetParentID(wallID, 1)));
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}
		#endregion ComputeWallMovement

		#endregion misc

		#region dlg_closed

		/// <summary>
		/// On OK it builds once more, then replaces each picked wall in the project tree with its
		/// new version inside one undo step. On any close it clears the preview and either returns
		/// to step 1 or reports through CornerDlgClosed; the finally block restores events, Escape
		/// and menus interactively.
		/// </summary>
		private void mDlg_Closed (System.Object sender, EventArgs e) {
			try {				
				try
				{
					// The dialog now reports OK, so this build appends wall numbers, turns
					// apertures on and skips the preview drawing.
					if (mDlg.DialogResult == DialogResult.OK)
						GenerateWallCorner();
					mModel.ClearBoxes();
					if (!(IsCalledFromNemetschek ))
						RefreshRaltaLiaBoxes();
					if (mDlg.DialogResult == DialogResult.OK) {
						// A failed build or an empty generated tree sends the command back to the
						// start without changing anything.
						if ( mTree == null || !mTree.NODE_SetAsCurrent ( 0 ) ) {
							if (!IsCalledFromNemetschek) {
								SetStepsBack (2);
								ShowCommandAndStatus ();
							}
							return;
						}
						int tmpWallID1 = mTree.NODE_ClientGetID (0);
						int tmpWallID2 = mTree.NODE_ClientGetID (1);
						IUndoRedo tmpRedoObj = null;
						// tmpRedoObj will be null in Nemeschek mode
						if (!IsCalledFromNemetschek) {
							// Three undo objects are created before anything changes; each
							// replaced wall is then added as a partial entry, and the entry is
							// named after both walls are done.
							tmpRedoObj = mPlugInHRB.Raltalia.newUndoObj;
							tmpRedoObj.CreateUndoObject (mProjectTree, eInterfaceUndoTyp.IUT_MODIFYED);
							tmpRedoObj.CreateUndoObject (mProjectTree, eInterfaceUndoTyp.IUT_BEFORE_DELETING);
							tmpRedoObj.CreateUndoObject (mProjectTree, eInterfaceUndoTyp.IUT_DELETED);
						}
						// The polygon adjustment runs only when neither wall's axis moved against
						// its copy in mPTree.
						if (!HasWallAxisChanged (tmpWallID1, tmpWallID2))
							WallPolygonesRoofadjustment (tmpWallID1, tmpWallID2);
						for (int j = 0; j < 2; j++) {
							// Each new wall is copied alone into a local tree, and MoveIDs is
							// given the project tree's last ID before the wall is merged in.
							NCTreeStructW tmpLocalTree = new NCTreeStructW (false);
							int tmpWallID = -1;
							if (j < 1)
								tmpWallID = tmpLocalTree.BOUGH_InsertNode (0, true, mTree, tmpWallID1);
							else
								tmpWallID = tmpLocalTree.BOUGH_InsertNode (0, true, mTree, tmpWallID2);
							bool tmpMoveTree = tmpLocalTree.MoveIDs (tmpWallID, mProjectTree.GetLastID ());
							NCTreeStructW tmpSourceTree = new NCTreeStructW (false);
							int tmpDestID = -1;
							if (!IsCalledFromNemetschek) {
								if (j < 1)
									tmpDestID = tmpSourceTree.BOUGH_InsertNode (0, true, mProjectTree, mPickID1);
								else
									tmpDestID = tmpSourceTree.BOUGH_InsertNode (0, true, mProjectTree, mPickID2);
								// The old wall's tessellation is removed and a copy of it is saved
								// for undo before BOUGH_Replace overwrites it; the new wall is
								// tessellated afterwards.
								mPlugInHRB.Raltalia.DeleteTesselObjFromTree (tmpDestID);
								tmpRedoObj.AddUndoPartialObj (tmpSourceTree, eInterfaceUndoTyp.IUT_MODIFYED, tmpDestID, tmpDestID);
							} else {
								if (j < 1)
									tmpDestID = mPickID1;
								else
									tmpDestID = mPickID2;
							}
							// The corner is replaced with the new connection corner
							mProjectTree.BOUGH_Replace (tmpDestID, tmpLocalTree, mProjectTree.GetLastID ());
							if (!IsCalledFromNemetschek)
								mPlugInHRB.Raltalia.CreateTesselObjForTree (tmpDestID);
						}
						if (!IsCalledFromNemetschek) {
							tmpRedoObj.AddUndoToBaseObj (mPlugInHRB.GetStringFromResMan ("CreateCornerSystem"));
						}
					}
					if (!IsCalledFromNemetschek) {
						mCmdStep = 1;
						ShowCommandAndStatus ();
					} else {
						bool tmpResult = false;
						if (mDlg.DialogResult == DialogResult.OK)
							tmpResult = true;
						CornerDlgClosed (tmpResult);
					}
				}
				catch (Exception exc)
				{
					Globals.AddError(exc);
				}
			}
			finally
			{
				if (!IsCalledFromNemetschek) {
					InitEvents();
					mPlugInHRB.Raltalia.AllowEscapeKey = true;
					mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
					mPlugInHRB.CheckButtonLicense();
				}
			}
		}

		/// <summary>
		/// Compares the start and end points of both copies in mPTree with the final walls within
		/// 0.01; any mismatch counts as a moved axis, and an exception counts as unchanged.
		/// </summary>
		private bool HasWallAxisChanged (int newWallID1, int newWallID2) {
			try {
				HRBWall tmpCompWall = mTimberFinder.GetHRBWallFromTree (mOrigWID1, mPTree,
					false, false, false);
				if (!StaticHelperMethods.AreTheSamePoints (tmpCompWall.StartCoordinate, mWall1.StartCoordinate, true, 0.01))
					return true;
				if (!StaticHelperMethods.AreTheSamePoints (tmpCompWall.EndCoordinate, mWall1.EndCoordinate, true, 0.01))
					return true;
				tmpCompWall = mTimberFinder.GetHRBWallFromTree (mOrigWID2, mPTree, false, false, false);
				if (!StaticHelperMethods.AreTheSamePoints (tmpCompWall.StartCoordinate, mWall2.StartCoordinate, true, 0.01))
					return true;
				if (!StaticHelperMethods.AreTheSamePoints (tmpCompWall.EndCoordinate, mWall2.EndCoordinate, true, 0.01))
					return true;
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
			return false;
		}

		/// <summary>
		/// For both walls, pairs the layers of the new wall in mTree with those of the original
		/// copy in mPTree by index and rebuilds each plate outline from old and new polygon points,
		/// then replaces the layer with its timbers refitted. A wall with no layers or with
		/// differing layer counts ends the whole method, skipping wall 2 if it happens for wall 1.
		/// </summary>
		private void WallPolygonesRoofadjustment (int newWallID1, int newWallID2) {
			try {
				int tmpWallID = newWallID1;
				int tmpOldWallID = mOrigWID1;
				HRBWall tmpOldWall = mWall1;
				for (int i = 0; i < 2; i++) {
					if (i == 1) {
						tmpWallID = newWallID2;
						tmpOldWallID = mOrigWID2;
						tmpOldWall = mWall2;
					}
					longArrayW tmpNewLaysCl = mTimberFinder.GetWallLayers (tmpWallID, mTree);
					if (tmpNewLaysCl == null || tmpNewLaysCl.Count < 1)
						return;
					longArrayW tmpOldLaysCl = mTimberFinder.GetWallLayers (tmpOldWallID, mPTree);
					if (tmpOldLaysCl == null || tmpOldLaysCl.Count < 1)
						return;
					int j;
					if (tmpNewLaysCl.Count == tmpOldLaysCl.Count)
						j = tmpNewLaysCl.Count;
					else
						return;
					for (int k = 0; k < j; k++) {
						int tmpID = tmpNewLaysCl.ItemVal (k);
						if (!mTree.NODE_SetAsCurrent (tmpID)) {
							continue;
						}
						// The same movement index, the last one of the new layer, is read from
						// both layers; the X difference between them chooses the branch below.
						int tmpCnt = mTree.NODE_MovementGetCnt () - 1;
						MovementW tmpMove = mTree.NODE_MovementGet (tmpCnt);
						PolygonW tmpPNew = mTree.PLATE_GetPolygon (-1);
						// Both polygons are brought to the same sense of rotation before their
						// points are compared by index.
						if (tmpPNew.IsSenseOfRotationPositiv ())
							tmpPNew.ChangeSenseOfRotation ();
						int matchingPlankID = tmpOldLaysCl.ItemVal (k);
						if (!mPTree.NODE_SetAsCurrent (matchingPlankID)) {
							continue;
						}
						MovementW tmpMoveTest = mPTree.NODE_MovementGet (tmpCnt);
						PolygonW tmpPOld = mPTree.PLATE_GetPolygon (-1);
						int tmpOldLayerID = mPTree.NODE_GetLayerNumber ();
						if (tmpPOld.IsSenseOfRotationPositiv ())
							tmpPOld.ChangeSenseOfRotation ();
						string tmpName = mTree.NODE_GetName ();
						int tmpMachineNb = mTree.NODE_GetMachineNumber ();
						TimberParams tmpTimber = mTimberFinder.GetTimberParams (tmpID, mTree);
						double tmpThickness = tmpTimber.height;
						int tmpWallLayerNr = mTree.NODE_GetWallLayerNumber ();
						double tmpMove0 = 0;
						if (tmpMove != null && tmpMoveTest != null)
							tmpMove0 = tmpMove.dValX - tmpMoveTest.dValX;
						PolygonW tmpResultPoly = new PolygonW ();
						tmpResultPoly.Flag = tmpPOld.Flag;
						// Unmoved layer: the new polygon's second- and third-last points must
						// share X, and the old edge from its third- to fourth-last point must not.
						// If their intersection lies at the new edge's X, the result is old points
						// 0 to Count − 4, the intersection and the new last two points.
						if (Math.Abs (tmpMove0) < 0.01) {
							PolyPointW tmpEp = tmpPNew.Item (tmpPNew.Count - 2);
							PolyPointW tmpEnp = tmpPNew.Item (tmpPNew.Count - 3);
							if (Math.Abs (tmpEp.X - tmpEnp.X) > 0.001)
								continue;
							EqRay tmpNewRay = new EqRay (true, tmpEp.X, tmpEp.Y, tmpEp.Z, tmpEnp.X, tmpEnp.Y, tmpEnp.Z);
							PolyPointW tmpOldEp = tmpPOld.Item (tmpPOld.Count - 3);
							PolyPointW tmpOldEnp = tmpPOld.Item (tmpPOld.Count - 4);
							if (Math.Abs (tmpOldEp.X - tmpOldEnp.X) < 0.1)
								continue;
							EqRay tmpOldRay = new EqRay (true, tmpOldEp.X, tmpOldEp.Y, tmpOldEp.Z, tmpOldEnp.X, tmpOldEnp.Y, tmpOldEnp.Z);
							PolyPointW sp = GetIntersectionPoint (tmpNewRay, tmpOldRay);
							if (sp == null)
								continue;
							if (Math.Abs (sp.X - tmpEp.X) > 0.01)
								continue;

							for (int l = 0; l < tmpPOld.Count - 3; l++)
								tmpResultPoly.Add (tmpPOld.Item (l));
							tmpResultPoly.Add (sp);
							tmpResultPoly.Add (tmpPNew.Item (tmpPNew.Count - 2));
							tmpResultPoly.Add (tmpPNew.Item (tmpPNew.Count - 1));
						} else {
							// Moved layer: the new polygon is shifted by the X difference, its
							// first and last points must share X, and the old first edge must not.
							// The intersection starts the result, followed by old points 1 to
							// Count − 2 and the new last point, and everything is shifted back.
							for (int l = 0; l < tmpPNew.Count; l++) {
								tmpPNew.Item (l).X = tmpPNew.Item (l).X + tmpMove0;
							}
							PolyPointW tmpNSp = tmpPNew.Item (0);
							PolyPointW tmpNep = tmpPNew.Item (tmpPNew.Count - 1);
							if (Math.Abs (tmpNSp.X - tmpNep.X) > 0.001)
								continue;
							EqRay tmpNewRay = new EqRay (true, tmpNSp.X, tmpNSp.Y, tmpNSp.Z, tmpNep.X, tmpNep.Y, tmpNep.Z);
							PolyPointW tmpOldSp = tmpPOld.Item (0);
							PolyPointW tmpOldEp = tmpPOld.Item (1);
							if (Math.Abs (tmpOldSp.X - tmpOldEp.X) < 0.1)
								continue;
							EqRay tmpOldRay = new EqRay (true, tmpOldSp.X, tmpOldSp.Y, tmpOldSp.Z, tmpOldEp.X, tmpOldEp.Y, tmpOldEp.Z);
							PolyPointW sp = GetIntersectionPoint (tmpNewRay, tmpOldRay);
							if (sp == null)
								continue;
							if (Math.Abs (sp.X - tmpNSp.X) > 0.01)
								continue;
							tmpResultPoly.Add (sp);
							for (int l = 1; l < tmpPOld.Count - 1; l++)
								tmpResultPoly.Add (tmpPOld.Item (l));
							tmpResultPoly.Add (tmpPNew.Item (tmpPNew.Count - 1));
							for (int l = 0; l < tmpResultPoly.Count; l++) {
								tmpResultPoly.Item (l).X = tmpResultPoly.Item (l).X - tmpMove0;
							}
						}
						if (tmpResultPoly.Count < 1)
							continue;
						// The plate is recreated in a new tree with the new layer's last movement
						// as placement, the old layer number, the wall layer number and the
						// DachRaehme attribute, then handed on for timber fitting.
						double tmpMoveX = 0, tmpMoveY = 0, tmpMoveZ = 0;
						if (tmpMove != null) {
							tmpMoveX = tmpMove.dValX;
							tmpMoveY = tmpMove.dValY;
							tmpMoveZ = tmpMove.dValZ;
						}
						MovementW tmpLayeringMove = mTree.NODE_MovementGet (0);
						NCTreeStructW tmpNewTree = new NCTreeStructW (true);
						StaticHelperMethods.AnalysePolygonEdges (tmpResultPoly, true, false);
						int tmpNewID = tmpNewTree.PLATE_Create (tmpName, tmpResultPoly, 
							tmpMachineNb, tmpThickness, WallFactory.MakeMatrix (
							tmpMoveX, tmpMoveY, tmpMoveZ, tmpMachineNb));

						if (tmpNewID < 0)
							continue;
						tmpNewTree.NODE_SetAsCurrent (tmpNewID);
						string tmpRafterval = mPTree.NODE_AttribGet ("DachRaehme", matchingPlankID);
						if ( tmpRafterval != null && tmpRafterval.Length >= 0 )
							tmpNewTree.NODE_AttribSet ("DachRaehme", tmpRafterval, false);
						tmpNewTree.NODE_SetWallLayerNumber (tmpWallLayerNr);
						tmpNewTree.NODE_SetLayerNumber (tmpOldLayerID);

						CoordinateTheTimberAdjustment (tmpNewTree, tmpNewID, matchingPlankID,
							tmpID , tmpResultPoly, tmpOldWall, k);
					}
				}
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Adjusts the timbers of a layer to the recalculated layer polygon.
		/// </summary>
		/// <param name="pufTree">The tree holding the new layer.</param>
		/// <param name="pufLayerID">ID of the new layer in pufTree.</param>
		/// <param name="projLayerID">ID of the original layer.</param>
		/// <param name="mTreeLayerID">ID of the layer in the generated tree that gets replaced.</param>
		/// <param name="calcPoly">The recalculated layer polygon.</param>
		/// <param name="wall">The wall the layer belongs to.</param>
		/// <param name="layerIdx">Index of the layer in the wall.</param>
		private void CoordinateTheTimberAdjustment (NCTreeStructW pufTree, int pufLayerID, int projLayerID,
			int mTreeLayerID, PolygonW calcPoly, HRBWall wall, int layerIdx) {
			// Copies the attributes of mPTree's current node to the new plate, then copies each
			// child of mTree's current node into it and fits the copies to calcPoly: vertical
			// partitions skip the listed machine numbers and non-10124 timbers carrying UnderAper;
			// horizontal ones skip timbers carrying UnderAper or AboveAper. Finally the layer in
			// mTree is replaced by the new one.
			try {
				double[] fac = new double[calcPoly.Count];
				double[] summand = new double[calcPoly.Count];
				WallFactory.ComputeSideComponentsOfPolygon (calcPoly, fac, summand);
				int rafterVal = TreeHelper.GetAttLong (mPTree, projLayerID, "DachRaehme");
				int cnt = mPTree.NODE_AttribCnt ();
				for (int m = 0; m < cnt; m++) {
					AttributeW tmpAttrib = mPTree.NODE_AttribGet (m);
					if (tmpAttrib != null)
						pufTree.NODE_AttribSet (tmpAttrib.cName, tmpAttrib.cVal, tmpAttrib.bForCompare);
				}
				LayerParamObject lpobj = wall.myLayers[layerIdx];
				int count = mTree.NODE_ClientGetCnt();
				if (lpobj.PartitionType == IHrbWall.eIPartition.vertical) {
					for (int h = 0; h < count; h++) {
						int machineNumber = 0;
						int timberID = InsertTimberInLayer(mTreeLayerID, h, pufTree, pufLayerID, ref machineNumber);
						if (timberID == -1)
							continue;
						// These machine numbers are copied but not fitted to the polygon.
						if (machineNumber == 10131 | machineNumber == 10130 | machineNumber == 10125 |
							machineNumber == 10123 | machineNumber == 10122)
							continue;
						if (machineNumber != 10124) {
							int unterAusp = TreeHelper.GetAttLong(pufTree, timberID, "UnderAper");
							if (unterAusp != -1)
								continue;
						}
						double radX = 0;
						double radZ = 0;
						TreeHelper.GetPointMovements(ref radX, ref radZ, timberID, pufTree);
						WallFactory.AdjustVerticalTimbersToPolygonSides(pufTree, lpobj,
							calcPoly, fac, summand,
							null, radX, pufLayerID, timberID, rafterVal);
					}
				} else {
					double maxLayerPoint = GetMaxLayerPoint(calcPoly);
					int j = calcPoly.Count;
					for (int k = 0; k < count; k++) {
						int machineNumber = 0;
						int unterID = InsertTimberInLayer(mTreeLayerID, k, pufTree, pufLayerID, ref machineNumber);
						if (unterID == -1)
							continue;
						int unterAus = TreeHelper.GetAttLong(pufTree, unterID, "UnderAper");
						if (unterAus != -1)
							continue;
						int aboveAus = TreeHelper.GetAttLong(pufTree, unterID, "AboveAper");
						if (aboveAus != -1)
							continue;
						double pivotZ = 0;
						double pivotX = 0, pivotZ1 = 0;
						TreeHelper.GetPointMovements(ref pivotX, ref pivotZ1, ref pivotZ, unterID, pufTree);
						WallFactory.AdjustHorizontalTimbersToPolygonSides(pufTree, calcPoly, lpobj.TimberWidth,
							fac, summand, pivotZ1, maxLayerPoint, pufLayerID, unterID, j);
					}
				}
				mTree.BOUGH_Replace (mTreeLayerID, pufTree, pufLayerID);
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Largest Y among the polygon's points; the polygon must have at least one point, since
		/// Item(0) is read first.
		/// </summary>
		private double GetMaxLayerPoint(PolygonW poly) {
			double maxY = poly.Item(0).Y;
			for (int i = 1; i < poly.Count; i++)
				maxY = Math.Max(maxY, poly.Item(i).Y);
			return maxY;	
		}

		/// <summary>
		/// Copies a child of a layer of the generated tree into the given layer of another tree.
		/// </summary>
		/// <param name="layerID">Layer which we are checking.</param>
		/// <param name="childIdx">Index of the child in the layer.</param>
		/// <param name="insertTree">The tree to insert into.</param>
		/// <param name="insertLayerID">The layer to insert into.</param>
		/// <param name="machineNumber">Machine number of the child.</param>
		/// <returns>ID of the inserted node, or -1</returns>
		private int InsertTimberInLayer(int layerID, int childIdx, NCTreeStructW insertTree, int insertLayerID, ref int machineNumber) {
			// Copies one child of a layer of mTree into the target layer and returns the copy's
			// ID. Machine numbers 80215 and 80216 are copied too but reported as −1, so callers
			// keep them without fitting them.
			int tmpId;
			try {
				if (!mTree.NODE_SetAsCurrent(layerID))
					return -1;
				tmpId = mTree.NODE_ClientGetID(childIdx);
				if (!mTree.NODE_SetAsCurrent(tmpId))
					return -1;
				machineNumber = mTree.NODE_GetMachineNumber();
				if (machineNumber == 80215
					|| machineNumber == 80216) {
					insertTree.BOUGH_InsertNode(insertLayerID, true, mTree, tmpId);
					return -1;
				} else
					return insertTree.BOUGH_InsertNode(insertLayerID, true, mTree, tmpId);
			} catch (Exception exc) {
				Globals.AddError(exc);
			}
			return -1;
		}

		/// <summary>
		/// Returns the intersection of the two rays, null when they do not intersect, and a new
		/// point with default coordinates when either direction has zero length.
		/// </summary>
		private PolyPointW GetIntersectionPoint(EqRay rayNew, EqRay rayOld) {
			PolyPointW tmpPointW = new PolyPointW();
			if (rayNew.Dir.Length() > 0 && rayOld.Dir.Length() > 0) {
				VecXYZ v = EqRay.InterSectionTwoRays(rayNew, rayOld);
				if (v == null)
					return null;
				tmpPointW.X = v.X;
				tmpPointW.Y = v.Y;
				tmpPointW.Z = v.Z;
			}
			return tmpPointW;
		}

		#endregion dlg_closed
		#endregion
	}
}

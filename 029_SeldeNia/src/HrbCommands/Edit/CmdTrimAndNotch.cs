/*
 * Runs an interactive trim-and-notch command over the HRB walls of the current storey. The public
 * CoordinateTrimAndNotch shows TrimAndNotchDlg, collects the storey's wall IDs and hands control
 * to FindLayerToTrim. For each wall, FindLayerToTrim copies the wall bough into a working tree and
 * lets the private CoordinateTrimAndNotch overload pick out summer, jamb king posts, jamb queen
 * posts and rafter from every layer whose machine number is 40001. It then swaps the machined copy
 * into mTree and records the untouched copy for undo unless IsCalledFromNemetschek is set.
 * NotchOnTimbers pairs pillar and target timbers geometrically and places a dovetail, a peg and
 * hole, a lap joint or a computed trim, as the dialog options say. The confirmed dialog in mDlg,
 * the finder mTF and the wall array are shared state, so the dialog must be confirmed before the
 * geometry methods run.
 */
using System;
using System.Text;
using System.Threading;
using BeaverDll.Common;
using MCppLink;
using VelveRix;
using SeldeNia.CommonHRB;
using DevComponents.DotNetBar;

namespace SeldeNia.HrbCommands.Edit
{
	/// <summary>
	/// Command object whose state is filled step by step by the public CoordinateTrimAndNotch; the
	/// private methods read that state and never set it up themselves.
	/// </summary>
	internal class CmdTrimAndNotch : CommandBase
	{
		#region declarations of variables
		/// <summary>
		/// Confirmed dialog whose options (lap widths, enlargements, kerf, dovetail and peg
		/// settings) are read by NotchOnTimbers and the Place methods during the whole run; it is
		/// disposed and recreated on each new call.
		/// </summary>
		protected SeldeNia.HRBForms.Edit.TrimAndNotchDlg mDlg;
		#endregion

		#region declarations and inidialisations
		/// <summary>
		/// -1 until CoordinateTrimAndNotch reads the current storey; SetHRBWallArray does nothing
		/// while it is negative.
		/// </summary>
		private int mStoreyID = -1;
		/// <summary>
		/// Model tree that holds the walls; each processed wall bough in it is replaced by its
		/// machined copy.
		/// </summary>
		protected MCppLink.NCTreeStructW mTree = null;
		/// <summary>
		/// Plain copy of the wall IDs returned by the finder for the current storey, in the
		/// finder's order; FindLayerToTrim walks it once, front to back.
		/// </summary>
		protected int[] mWallsArray = null;
		/// <summary>
		/// Finder built on mTree; it supplies the wall IDs, the layers of a wall and the timbers of
		/// a layer by machine ID.
		/// </summary>
		protected TimberFinderFromTree mTF = null;
		#endregion

		#region constructor and destructor
		////////////////////////////////////////////////////////////////////////////
		//  constructor for the currents storey
		////////////////////////////////////////////////////////////////////////////
		internal CmdTrimAndNotch(SeldeNia.Plugin parentplug)
			: base(parentplug)
		{
			////////////////////////////////////////////////////////////////////////////
			//  Check for null objects
			////////////////////////////////////////////////////////////////////////////
			if (mPlugInHRB == null) return;
			
			////////////////////////////////////////////////////////////////////////////
			//  Initializations
			////////////////////////////////////////////////////////////////////////////
			mCommandText = mPlugInHRB.GetStringFromResMan("LapJointSummerSill");
			// Runs only when the plug-in is present; the early return above leaves both the
			// command text and the wall display filter untouched.
			this.mPlugInHRB.Raltalia.SetWallDisplayFilter(true);
		}
		#endregion

		#region public methods
		////////////////////////////////////////////////////////////////////////////
		//  show user dialog for coordination
		////////////////////////////////////////////////////////////////////////////
		internal bool CoordinateTrimAndNotch()
		{
			// Every failure, whether an exception, a missing tree, a cancelled dialog or a storey
			// without walls, ends in false; true means the walls were walked, though single walls
			// may still have logged errors.
			try
			{
				////////////////////////////////////////////////////////////////////////////
				//  Check for null objects
				////////////////////////////////////////////////////////////////////////////
				if (mPlugInHRB == null) return false;

				////////////////////////////////////////////////////////////////////////////
				//  Check for null objects
				////////////////////////////////////////////////////////////////////////////
				if (!IsCalledFromNemetschek)
					mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
				// When called from Nemetschek the tree is not fetched here, so mTree keeps
				// whatever value it already holds and must be non-null by this point.
				if (mTree == null) return false;

				////////////////////////////////////////////////////////////////////////////
				//  show user dialog
				////////////////////////////////////////////////////////////////////////////
				if (mDlg != null) mDlg.Dispose();
				// A new dialog per call, so option values from an earlier run are not reused
				// unless the dialog itself restores them.
				mDlg = new SeldeNia.HRBForms.Edit.TrimAndNotchDlg(mPlugInHRB);
				// Anything but OK stops before any tree, finder or undo state is created, so a
				// cancel leaves the model as it was.
				if (mDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return false;

				////////////////////////////////////////////////////////////////////////////
				//  Initializations
				////////////////////////////////////////////////////////////////////////////
				mTF = new SeldeNia.CommonHRB.TimberFinderFromTree(mTree, mPlugInHRB);
				// The storey ID must be read before SetHRBWallArray, which skips its work while
				// mStoreyID is negative.
				mStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;

				// Needs mTF and mStoreyID from the two lines above; on failure it leaves
				// mWallsArray as it was.
				SetHRBWallArray();
				// A null or empty array leads to the "NoWalls" message and false, so
				// FindLayerToTrim is never reached with zero walls.
				if (mWallsArray == null || mWallsArray.Length < 1)
				{
					MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWalls"));
					return false;
				}

				////////////////////////////////////////////////////////////////////////////
				//  go for the coordination
				////////////////////////////////////////////////////////////////////////////
				FindLayerToTrim();

				////////////////////////////////////////////////////////////////////////////
				//  ready
				////////////////////////////////////////////////////////////////////////////
				return true;

			}
			catch (Exception e)
			{
				// Exceptions are logged through Globals.AddError rather than passed on, and the
				// caller only sees false.
				Globals.AddError(e);
				return false;
			}
		}
		#endregion

		#region private methods

		/// <summary>
		/// Copies the wall IDs the finder returns for mStoreyID into mWallsArray, one int per entry
		/// in the same order.
		/// </summary>
		private void SetHRBWallArray()
		{
			try
			{
				// Needs both the finder and the tree plus a storey ID of 0 or more; otherwise
				// mWallsArray is left as it was.
				if (!(mTF == null || mTree == null) && mStoreyID >= 0)
				{
					////////////////////////////////////////////////////////////////
					//  have to hand over IDs
					////////////////////////////////////////////////////////////////
					MCppLink.longArrayW wArray = mTF.GetHRBWalls(mStoreyID);

					////////////////////////////////////////////////////////////
					//  Check for null object
					////////////////////////////////////////////////////////////
					if (wArray == null) return;

					////////////////////////////////////////////////////////////
					//  Initializations
					////////////////////////////////////////////////////////////
					int count = wArray.Count;
					// The array is sized from the wrapper's Count, so zero walls gives an empty
					// array, which the caller rejects.
					mWallsArray = new int[count];
					////////////////////////////////////////////////////////////
					//  filling the array
					////////////////////////////////////////////////////////////
					for (int i = 0; i < count; i++)
					{
						mWallsArray[i] = wArray.ItemVal(i);
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		////////////////////////////////////////////////////////////////////////////
		//  trims and notches the timbers of all walls of the current storey
		////////////////////////////////////////////////////////////////////////////
		protected void FindLayerToTrim()
		{
			// Created before the try so the finally block can always fill and close it, even after
			// an early return or an exception.
			HRBForms.Generell.WaitWhileComputeDlg waitDlg = new SeldeNia.HRBForms.Generell.WaitWhileComputeDlg(mCommandText);

			try
			{
				////////////////////////////////////////////////////////////
				//  Initializations
				////////////////////////////////////////////////////////////
				waitDlg.Show();
				// The caller has already rejected an empty array, so this guard only matters for
				// other callers; the finally still closes the dialog.
				int max = mWallsArray.Length;
				if (max < 1) return;
				// The increment per wall is derived from the wall count so that the bar advances
				// evenly over all walls.
				int step = waitDlg.ComputeIncrementStep(max);
				VelveRix.IUndoRedo undoObject = null;
				// Only outside Nemetschek is a whole-model undo object opened; each wall's old
				// state is added to it below and it is committed once after the loop.
				if (!IsCalledFromNemetschek)
				{
					undoObject = this.mPlugInHRB.Raltalia.newUndoObj;
					undoObject.CreateUndoObject(mTree, eInterfaceUndoTyp.iUTWholeModel);
				}
				////////////////////////////////////////////////////////////
				//  work through all walls of the storey
				////////////////////////////////////////////////////////////
				for (int i = 0; i < max; i++)
				{
					// Walls that cannot be made current in mTree are skipped without an undo entry
					// or a progress step.
					int iD = mWallsArray[i];
					if (!mTree.NODE_SetAsCurrent(iD))
						continue;

					////////////////////////////////////////////////////////////
					//  Get the wall tree storey from the tenon-tree
					////////////////////////////////////////////////////////////
					MCppLink.NCTreeStructW theWall = new MCppLink.NCTreeStructW();
					// Two copies of the wall bough are taken. theWall is machined and later
					// written back, while oldWall keeps the unchanged state that goes into the
					// undo record.
					int wallRootID = theWall.BOUGH_InsertNode(0, true, mTree, iD);
					MCppLink.NCTreeStructW oldWall = new MCppLink.NCTreeStructW(false);
					int oldWallRootID = oldWall.BOUGH_InsertNode(0, true, mTree, iD);
					// Layers are looked up in the working copy, so every ID used below refers to
					// nodes of theWall and not of mTree.
					MCppLink.longArrayW layerArr = mTF.GetWallLayers(wallRootID, theWall);
					if (layerArr == null) continue;
					for (int w = 0; w < layerArr.Count; w++)
					{
						int layerID = -1;
						layerID = layerArr.ItemVal(w);
						if (!theWall.NODE_SetAsCurrent(layerID))
							continue;
						// Only layers whose machine number is 40001 (the array layer, per the
						// original comment) are trimmed and notched; the others stay as copied.
						int jointTyp = theWall.NODE_GetMachineNumber();
						if (jointTyp == 40001) //array layer
							this.CoordinateTrimAndNotch(layerID, theWall);
					}

					// The old wall copy is added to the undo record before mTree is changed, so
					// the record holds the state from before this command.
					if (!IsCalledFromNemetschek)
					{
						this.mPlugInHRB.Raltalia.DeleteTesselObjFromTree(wallRootID);
						undoObject.AddUndoPartialObj(oldWall, eInterfaceUndoTyp.iUTWholeModel,
							oldWallRootID, oldWallRootID);
					}
					// Writes the machined copy back in place of the bough with ID iD; done in both
					// modes, even though tessellation and undo happen only outside Nemetschek.
					mTree.BOUGH_Replace(iD, theWall, wallRootID);
					if (!IsCalledFromNemetschek)
						this.mPlugInHRB.Raltalia.CreateTesselObjForTree(oldWallRootID);

					////////////////////////////////////////////////////////////
					//  progress bar
					////////////////////////////////////////////////////////////
					waitDlg.DoIncrementProgbar(step);
				}//wall loop
				// Committed once after all walls, under the command text, so the walls can be
				// undone together.
				if (!IsCalledFromNemetschek)
					undoObject.AddUndoToBaseObj(mCommandText);

			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				// Tops the bar up to its maximum whatever the loop reached, holds it for half a
				// second and closes the dialog, also after an exception.
				int end = waitDlg.progBar.Maximum - waitDlg.progBar.Value;
				waitDlg.progBar.Increment(end);
				System.Threading.Thread.Sleep(500);
				waitDlg.Close();
			}
		}

		/// <summary>
		/// Gathers the timber ID arrays of one layer by machine ID and calls NotchOnTimbers for
		/// fixed pairs. In each call the first array holds the pillars and the second the targets
		/// they are cut against.
		/// </summary>
		private void CoordinateTrimAndNotch(int layerID, NCTreeStructW tree)
		{
			try
			{
				////////////////////////////////////////////////////////////////////////////
				//  Get Summer
				////////////////////////////////////////////////////////////////////////////
				MCppLink.longArrayW summer = mTF.GetTimbers(layerID,
					10121, tree); //machineID of summer

				////////////////////////////////////////////////////////////////////////////
				//  Get left and right jamb
				////////////////////////////////////////////////////////////////////////////
				MCppLink.longArrayW leftJambKing = mTF.GetTimbers(layerID,
					10122, tree); //machineID of kingpost
				MCppLink.longArrayW rightJambKing = mTF.GetTimbers(layerID,
					10123, tree); //machineID of kingpost

				////////////////////////////////////////////////////////////////////////////
				//  Get left and right jamb queenpost
				////////////////////////////////////////////////////////////////////////////
				MCppLink.longArrayW idNrs = new MCppLink.longArrayW();
				// Queen posts are fetched straight from the tree with two machine IDs per side:
				// 10124 and 10131 for the left array, 10125 and 10130 for the right.
				idNrs.Add(10124);
				idNrs.Add(10131);
				MCppLink.longArrayW leftJambQueen = tree.BOUGH_GetTreeIDArray(layerID,
					idNrs);

				idNrs = new MCppLink.longArrayW();
				idNrs.Add(10125);
				idNrs.Add(10130);
				MCppLink.longArrayW rightJambQueen = tree.BOUGH_GetTreeIDArray(layerID,
					idNrs);

				////////////////////////////////////////////////////////////////////////////
				//  Get the Apersparren Rafter
				////////////////////////////////////////////////////////////////////////////
				MCppLink.longArrayW theRafter = mTF.GetTimbers(layerID,
					10001, tree); //machineNr 1 rafter

				////////////////////////////////////////////////////////////////////////////
				//  work on jamb kingpost with summer
				////////////////////////////////////////////////////////////////////////////
				double trimDis = 0;
				// The king post pairs use LapWidth as cut distance only when LapSummerSill is set,
				// else 0, together with LapEnlarge. Example: LapSummerSill off and LapWidth 20
				// gives a distance of 0.
				if (mDlg.LapSummerSill)
					trimDis = mDlg.LapWidth;
				this.NotchOnTimbers(tree, summer, leftJambKing,
					trimDis, mDlg.LapEnlarge);
				this.NotchOnTimbers(tree, leftJambQueen, leftJambKing,
					trimDis, mDlg.LapEnlarge);
				////////////////////////////////////////////////////////////////////////////
				//  work on jamb kingpost with tie beam
				////////////////////////////////////////////////////////////////////////////
				this.NotchOnTimbers(tree, summer, rightJambKing,
					trimDis, mDlg.LapEnlarge);
				this.NotchOnTimbers(tree, leftJambQueen, rightJambKing,
					trimDis, mDlg.LapEnlarge);
				////////////////////////////////////////////////////////////////////////////
				//  work on jamb kingposts with the rafter
				////////////////////////////////////////////////////////////////////////////
				this.NotchOnTimbers(tree, theRafter, leftJambKing,
					trimDis, mDlg.LapEnlarge);
				this.NotchOnTimbers(tree, theRafter, rightJambKing,
					trimDis, mDlg.LapEnlarge);
				////////////////////////////////////////////////////////////////////////////
				//  work on raftertrimming
				////////////////////////////////////////////////////////////////////////////
				trimDis = 0;
				// The cut distance is reset and decided again for the queen post pairs:
				// LapAperWidth only when LapApers is set, with LapEnlargeAper as enlargement.
				if (mDlg.LapApers)
					trimDis = mDlg.LapAperWidth;
				this.NotchOnTimbers(tree, summer, rightJambQueen,
					trimDis, mDlg.LapEnlargeAper);
				this.NotchOnTimbers(tree, rightJambQueen, leftJambQueen,
					trimDis, mDlg.LapEnlargeAper);
				this.NotchOnTimbers(tree, theRafter, rightJambQueen,
					trimDis, mDlg.LapEnlargeAper);
				this.NotchOnTimbers(tree, theRafter, leftJambQueen,
					trimDis, mDlg.LapEnlargeAper);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}


		////////////////////////////////////////////////////////////////////////////
		//  notches all given timber-parts in tree upon the target-parts
		////////////////////////////////////////////////////////////////////////////
		private void NotchOnTimbers(NCTreeStructW tree, longArrayW pillars, longArrayW targets,
			double theCutDis, double enlarge)
		{
			// For every target and every pillar, finds where the pillar meets the target's top or
			// front page, builds a trim ray and places one kind of connection. A null target array
			// does nothing and a null pillar array skips the pillar loop for every target.
			try
			{
				if (targets == null) return;

				////////////////////////////////////////////////////////////////////////////
				//  Initializations
				////////////////////////////////////////////////////////////////////////////
				double cuttingDis = theCutDis;
				// Each target is resolved once into a top-page and a front-page FormularCut. Its
				// reference plane comes from GetPlaneXY(0) and its axis from an offset of half
				// sizeY.
				for (int i = 0; i < targets.Count; i++)
				{
					////////////////////////////////////////////////////////////////////////////
					//  Get the target geometry
					////////////////////////////////////////////////////////////////////////////
					int targetID = targets.ItemVal(i);
					FormularCut fcTargetTop = new FormularCut(tree, targetID, ePageTypes.ptTop);
					EqPlane pTargetTop = fcTargetTop.GetPlaneXY(0);
					EqRay raxis = fcTargetTop.GetAxis(fcTargetTop.sizeY * 0.5, 0);
					FormularCut fcTargetFront = new FormularCut(tree, targetID, ePageTypes.ptFront);
					EqPlane pTargetFront = fcTargetFront.GetPlaneXY(0);
					EqRay raxisFront = fcTargetFront.GetAxis(fcTargetFront.sizeY * 0.5, 0);

					////////////////////////////////////////////////////////////////////////////
					//  Initializations
					////////////////////////////////////////////////////////////////////////////
					EqPlane pTarget = null;
					EqRay rTarget = null;
					FormularCut fcTarget = null;

					// Set by one of the page branches below and reset to null at the end of each
					// pillar pass.
					EqRay rTrimDir = null;

					////////////////////////////////////////////////////////////////////////////
					//  Find the pillars, which has to trimmed for me
					////////////////////////////////////////////////////////////////////////////
					if (pillars != null)
						for (int p = 0; p < pillars.Count; p++)
						{
							// Starts true for each pillar and turns false after the first kerf
							// pass, which changes the edge tests and makes the second pass do the
							// real cut.
							bool justSecondEdge = true;
							bool repeatPillar;
							do
							{
								// A continue inside this do-while jumps to the while test. Since
								// the flag is cleared here, every continue ends the pillar, except
								// after the kerf pass below, which sets the flag first.
								repeatPillar = false;
								VecXYZ point = null;
								VecXYZ point2 = null;

								////////////////////////////////////////////////////////////////////////////
								//  Get the pillar
								////////////////////////////////////////////////////////////////////////////
								int pillarID = pillars.ItemVal(p);
								// Two opposite longitudinal edges of the pillar are used:
								// rTrimFront at plus half sizeY and half sizeZ, rTrimTop at minus
								// both halves.
								FormularCut fcPillar = new FormularCut(tree, pillarID, ePageTypes.ptDefault);
								EqRay rTrimFront = fcPillar.GetAxis(fcPillar.sizeY * 0.5, fcPillar.sizeZ * 0.5);
								EqRay rTrimTop = fcPillar.GetAxis(-fcPillar.sizeY * 0.5, -fcPillar.sizeZ * 0.5);

								////////////////////////////////////////////////////////////////////////////
								//  Find intersection point with the top page of the target
								////////////////////////////////////////////////////////////////////////////
								point = rTrimFront.InterSection(pTargetTop); //vertical timber 
								// No intersection of either edge with the top page ends this
								// pillar. In the test that follows, the first pass accepts the top
								// page when either edge meets it, the second pass only when the
								// front edge does.
								if (point == null) continue;
								point2 = rTrimTop.InterSection(pTargetTop);
								if (point2 == null) continue;

								////////////////////////////////////////////////////////////////////////////
								//  Check the position of both intersection points
								////////////////////////////////////////////////////////////////////////////
								if (justSecondEdge ? (rTrimFront.IsPointOn(point, 0.1)
									|| rTrimTop.IsPointOn(point2, 0.1)) : rTrimFront.IsPointOn(point, 0.1)) //left or right joint
								{
									////////////////////////////////////////////////////////////////////////////
									//  Check the position of point - the intersection point of my sounder with the target
									////////////////////////////////////////////////////////////////////////////
									double depth = 0;
									// Both branches follow the same steps with the target's top or
									// front page. The first step checks that the edge point has a
									// sounder point on the target axis within 0.1.
									VecXYZ sounderPoint = null;
									bool ok = false;
									EqRay.GetSounderPoint(raxis, point, 0.1, ref sounderPoint, ref depth, ref ok);
									if (!ok) continue;

									////////////////////////////////////////////////////////////////////////////
									//  Check the position of point2 the intersection point of my sounder with the target
									////////////////////////////////////////////////////////////////////////////
									if (justSecondEdge)
									{
										bool okSecond = false;
										// Only in the first pass must the second edge point also
										// pass the sounder test; in the second pass point2 is not
										// checked here.
										EqRay.GetSounderPoint(raxis, point2, 0.1, ref sounderPoint, ref depth, ref okSecond);
										if (!okSecond) continue;
									}

									////////////////////////////////////////////////////////////////////////////
									//  Now we do the com with sounder
									////////////////////////////////////////////////////////////////////////////
									point.Copy(sounderPoint);
									// Both points are replaced by their sounder points on the
									// target axis, and the ok value from this call is not tested.
									EqRay.GetSounderPoint(raxis, point2, 0.1, ref sounderPoint, ref depth,
										ref ok);
									point2.Copy(sounderPoint);
									// point2 is projected into a plane through point normal to the
									// pillar direction, then onto rTrimTop. test1 and test2 tell
									// whether it lands, within 0.1, on that edge's origin or its
									// NewP2 end.
									EqPlane newPlane = new EqPlane(point, VecXYZ.Normalize(rTrimFront.Dir));
									VecXYZ changed = EqPlane.GetPointProjection(newPlane, point2);
									sounderPoint = VecXYZ.SounderPoint(changed, rTrimTop.Org, rTrimTop.Dir);
									bool test1 = StaticHelperMethods.AreTheSamePoints(rTrimTop.Org, sounderPoint, true, 0.1);
									bool test2 = StaticHelperMethods.AreTheSamePoints(rTrimTop.NewP2, sounderPoint, true, 0.1);
									// The trim ray starts at point when "on an end" matches
									// KerfComplete, else at point2. Example: KerfComplete set and
									// test1 true gives point; KerfComplete set and neither test
									// true gives point2.
									if ((test1 || test2) && mDlg.KerfComplete ||
										(!test1 && !test2 && !mDlg.KerfComplete))
										rTrimDir = new EqRay(false, point, rTrimFront.Dir);
									else
										rTrimDir = new EqRay(false, point2, rTrimFront.Dir);

									// The top page, its axis and its FormularCut become the target
									// used by every placement below.
									pTarget = pTargetTop;
									rTarget = raxis; //z-dir

									fcTarget = fcTargetTop;
								}
								else
								{
									// Fallback to the front page when the top page test fails; the
									// same intersection, tolerance and sounder steps are then run
									// against it.
									point = rTrimFront.InterSection(pTargetFront); //vertical timber 
									if (point == null) continue;
									point2 = rTrimTop.InterSection(pTargetFront);
									if (point2 == null) continue;
									// In the first pass the pillar is dropped only when neither
									// edge meets the front page, in the second pass when the front
									// edge does not.
									if (justSecondEdge ? !rTrimFront.IsPointOn(point, 0.1)
										&& !rTrimTop.IsPointOn(point2, 0.1) : !rTrimFront.IsPointOn(point, 0.1))
										continue;

									////////////////////////////////////////////////////////////////////////////
									//  Check the position of point - the intersection point of my sounder with the target
									////////////////////////////////////////////////////////////////////////////
									double depth = 0;
									VecXYZ sounderPoint = null;
									bool ok = false;
									EqRay.GetSounderPoint(raxisFront, point, 0.1, ref sounderPoint, ref depth,
										ref ok);
									if (!ok) continue;
									////////////////////////////////////////////////////////////////////////////
									//  Check the position of point2 the intersection point of my sounder with the target
									////////////////////////////////////////////////////////////////////////////
									if (justSecondEdge)
									{
										bool okSecond = false;
										EqRay.GetSounderPoint(raxisFront, point2, 0.1, ref sounderPoint, ref depth,
											ref okSecond);
										if (!okSecond) continue;
									}

									////////////////////////////////////////////////////////////////////////////
									//  Now we do the com with sounder
									////////////////////////////////////////////////////////////////////////////
									point.Copy(sounderPoint);
									EqRay.GetSounderPoint(raxisFront, point2, 0.1, ref sounderPoint, ref depth,
										ref ok);
									point2.Copy(sounderPoint);
									EqPlane newPlane = new EqPlane(point, VecXYZ.Normalize(rTrimFront.Dir));
									VecXYZ changed = EqPlane.GetPointProjection(newPlane, point2);
									sounderPoint = VecXYZ.SounderPoint(changed, rTrimTop.Org, rTrimTop.Dir);
									bool test1 = StaticHelperMethods.AreTheSamePoints(rTrimTop.Org, sounderPoint, true, 0.1);
									bool test2 = StaticHelperMethods.AreTheSamePoints(rTrimTop.NewP2, sounderPoint, true, 0.1);
									if ((test1 || test2) && mDlg.KerfComplete ||
										(!test1 && !test2 && !mDlg.KerfComplete))
										rTrimDir = new EqRay(false, point, rTrimFront.Dir);
									else
										rTrimDir = new EqRay(false, point2, rTrimFront.Dir);

									// The front page, its axis and its FormularCut become the
									// target used by every placement below.
									pTarget = pTargetFront;
									rTarget = raxisFront;

									fcTarget = fcTargetFront;
								}

								// Unit length is needed because the dot product below is compared
								// against a fixed threshold.
								rTrimDir.Dir.Normalize();

								// The dovetail option is checked first, so it wins over the peg
								// option; either one replaces the trim for this pillar and ends
								// its pass.
								if (mDlg.SWCreate)
								{
									PlaceSW(tree, pTarget, rTarget, fcTarget, fcPillar, rTrimDir);
									continue;
								}
								if (mDlg.ZCreate)
								{
									PlacePegAndHole(tree, pTarget, rTarget, fcTarget, fcPillar, rTrimDir);
									continue;
								}


								////////////////////////////////////////////////////////////////////////////
								//  Check if the tenon position is better as angular notch or lap joint
								////////////////////////////////////////////////////////////////////////////
								MCppLink.MachineParamW machPara = new MCppLink.MachineParamW();
								// The machining parameters are reset for every pillar pass.
								machPara.Init();
								// The absolute dot product of two unit vectors is |cos| of their
								// angle. 0.9995 or more means the trim direction is within about
								// 1.8 degrees of the target plane normal, which selects form 2.
								double dot = Math.Abs(VecXYZ.Dot(rTrimDir.Dir, pTarget.N));
								if (dot >= 0.9995) //90 degres
								{
									machPara.mForm = 2;
								}
								else
								{
									////////////////////////////////////////////////////////////////////////////
									//  Check if we should cut normal to the rafter direction or if we should
									//		cut a lap upon on vertical timbers
									////////////////////////////////////////////////////////////////////////////
									if (!mDlg.AsKerf)
									{
										// Without AsKerf a slanted meeting becomes one lap joint
										// with the full cut distance, and the pillar is done.
										PlaceLapJointIntoSummer(tree, pTarget, rTarget, fcTarget, fcPillar, rTrimDir,
											theCutDis, false, enlarge);
										continue;
									}
									// With AsKerf the first pass only runs the lap routine with
									// width 0 in check mode. When LapSummerSill is set, the pillar
									// is run again as the second pass, otherwise it is done.
									if (justSecondEdge) /* do first edge with kerf */
									{
										PlaceLapJointIntoSummer(tree, pTarget, rTarget, fcTarget, fcPillar, rTrimDir,
											0, true, enlarge);
										justSecondEdge = false;
										if (!mDlg.LapSummerSill)
											continue;
										repeatPillar = true;
										continue;
									}
									// In the second kerf pass the cut distance is 0 for a complete
									// kerf, else KerfWidth; it is restored to theCutDis after the
									// trim.
									if (mDlg.KerfComplete)
										cuttingDis = 0;
									else
										cuttingDis = mDlg.KerfWidth;
									// The target plane is replaced by one through the trim origin,
									// normal to the trim direction, so the cut runs square to the
									// pillar.
									pTarget = new EqPlane(rTrimDir.Org, rTrimDir.Dir);
									machPara.mForm = 0;
								}
								////////////////////////////////////////////////////////////////////////////
								//  we need an array with the pillar ID
								////////////////////////////////////////////////////////////////////////////
								MCppLink.longArrayW pillarArray = new MCppLink.longArrayW();
								// The target ID goes into pillarArray and the pillar ID into
								// plateArray; the call below receives them in that order.
								pillarArray.Add(targetID);
								MCppLink.longArrayW plateArray = new MCppLink.longArrayW();
								plateArray.Add(pillarID);
								MCppLink.longArrayW createdArray = new MCppLink.longArrayW();
								// Flags fixed for every trim made here; only form 0 also hands
								// over the pillar's sizeZ as the returned lap width.
								machPara.mAusrissFrei = true;
								machPara.mFreiStich = true;
								machPara.mPurlinWidthUnlimited = false;
								machPara.mWithBoring = false;
								if (machPara.mForm == 0)
									machPara.mReturnLapjointWidth = fcPillar.sizeZ;
								// The trim uses the plane, distance, form and direction chosen
								// above plus the enlargement from the caller; if it fails, no node
								// is marked.
								if (tree.CNC_TrimmAndComputePenetrates(pillarArray, plateArray,
									EqPlane.Convert(pTarget), cuttingDis, machPara, true,
									createdArray, EqRay.Convert(rTrimDir), enlarge))
								{
									////////////////////////////////////////////////////////////////////////////
									//  mark them as not notchable for connection areas
									////////////////////////////////////////////////////////////////////////////
									if (machPara.mForm == 0)
									{
										// After a form 0 trim the target's last client node gets
										// "Boh" set to -1, which the original comment calls not
										// notchable for connection areas; a target without clients
										// is left alone.
										tree.NODE_SetAsCurrent(targetID);
										int count = tree.NODE_ClientGetCnt();
										if (count > 0)
										{
											tree.NODE_SetAsCurrent(
												tree.NODE_ClientGetID(count - 1));
											tree.NODE_ParameterSet("Boh", -1);
										}
									}
								}
								// Reset at the end of every pass so a kerf width from a second
								// pass does not carry over to the next pillar.
								cuttingDis = theCutDis;
								rTrimDir = null;
							} while (repeatPillar);
						} //loop pillars
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Saws the pillar fcTim against the target plane and, unless onlyCheck is set, places a
		/// "CNC_Blatt_Quer_geneigt" unit on the target that spans the pillar's footprint, then
		/// joins the units.
		/// </summary>
		private void PlaceLapJointIntoSummer(NCTreeStructW tree, EqPlane pTarget, EqRay rTarget, FormularCut fcTarget,
			FormularCut fcTim, EqRay trimDir, double lapWidth, bool onlyCheck,
			double enlarge)
		{
			try
			{
				// The two opposite edges are widened by the enlargement. Example: sizeZ 100 and
				// enlarge 10 place the edges at plus and minus 55 instead of 50.
				EqRay rTopFront = fcTim.GetAxis(fcTim.sizeY * 0.5, (fcTim.sizeZ + enlarge) * 0.5);
				EqRay rTopBack = fcTim.GetAxis(-fcTim.sizeY * 0.5, -(fcTim.sizeZ + enlarge) * 0.5);
				// newP2 and newP3 are where the edges meet the plane shifted by lapWidth,
				// projected back onto the target plane; newP0 and newP1 lie on the target plane
				// itself.
				EqPlane displacedPlane = new EqPlane(pTarget);
				displacedPlane.InParallelDisplace(lapWidth);
				VecXYZ newP2 = rTopFront.InterSection(displacedPlane);
				VecXYZ newP3 = rTopBack.InterSection(displacedPlane);
				newP2 = EqPlane.GetPointProjection(pTarget, newP2);
				newP3 = EqPlane.GetPointProjection(pTarget, newP3);
				VecXYZ newP0 = rTopFront.InterSection(pTarget);
				VecXYZ newP1 = rTopBack.InterSection(pTarget);
				double tmp = 0;
				bool ok = false;
				// All four points are moved to their sounder points on the target axis, and the ok
				// results are not checked.
				EqRay.GetSounderPoint(rTarget, newP2, 0.1, ref newP2, ref tmp, ref ok);
				EqRay.GetSounderPoint(rTarget, newP3, 0.1, ref newP3, ref tmp, ref ok);
				EqRay.GetSounderPoint(rTarget, newP0, 0.1, ref newP0, ref tmp, ref ok);
				EqRay.GetSounderPoint(rTarget, newP1, 0.1, ref newP1, ref tmp, ref ok);
				/////////////////////////////////////////////////////////////////////////////
				//  Trim and horizintal cover
				/////////////////////////////////////////////////////////////////////////////
				int coverID = -1;
				// The saw cut on the pillar is placed in both modes; onlyCheck only changes the
				// lap part below, and a failed unit selection skips it.
				int trimID = tree.CNC_PlaceSaw(fcTim.id,
					EqRay.Convert(trimDir), EqPlane.Convert(pTarget), new MCppLink.EqPlaneW(), lapWidth, false);

				////////////////////////////////////////////////////////////////////////////
				//  Machining: Laps for potential purlin
				////////////////////////////////////////////////////////////////////////////			
				if (onlyCheck || tree.CNC_SelectMachineUnit("CNC_Blatt_Quer_geneigt"))
				{
					// The four points are taken into the target's local frame, and the lap spans
					// their smallest to largest X. Example: X values 120, 80, 150 and 95 give
					// leftX 80 and a length of 70.
					double coverX = fcTarget.matrixInvers.MultPoint(newP2).X;
					double lapX1 = fcTarget.matrixInvers.MultPoint(newP3).X;
					double lapX2 = fcTarget.matrixInvers.MultPoint(newP0).X;
					double lapX3 = fcTarget.matrixInvers.MultPoint(newP1).X;
					double leftX = coverX;
					double rightX = coverX;
					leftX = Math.Min(leftX, lapX1);
					leftX = Math.Min(leftX, lapX2);
					leftX = Math.Min(leftX, lapX3);
					rightX = Math.Max(rightX, lapX1);
					rightX = Math.Max(rightX, lapX2);
					rightX = Math.Max(rightX, lapX3);
					double lapLength = rightX - leftX;
					if (!onlyCheck)
					{
						tree.CNC_UnitSetParameter("T", lapWidth);
						tree.CNC_UnitSetParameter("L", lapLength);
						tree.CNC_UnitSetParameter("RL", 1);
						// The lap is measured from the same page, top or front, that
						// NotchOnTimbers chose for the target.
						if (fcTarget.page == ePageTypes.ptTop)
							tree.CNC_SetReferencePage((int)ePageTypes.ptTop);
						else
							tree.CNC_SetReferencePage((int)ePageTypes.ptFront);
					}
					if (!onlyCheck)
					{
						// If the target node cannot be made current, the method returns before a
						// joint is created.
						if (!tree.NODE_SetAsCurrent(fcTarget.id)) return;
						// A lap width of zero or less, as in the kerf check pass, places no lap
						// unit, so coverID stays -1.
						if (lapWidth > 0.0001)
						{
							MCppLink.XYZW pos = new MCppLink.XYZW(leftX, 0, 0);
							coverID = tree.CNC_PlaceMachineUnit(pos);
						}
					}

				}

				////////////////////////////////////////////////////////////////////////////
				//  create joint
				////////////////////////////////////////////////////////////////////////////
				tree.JOINT_Create("Ausblattung", 50018);
				// The joint is built from coverID and trimID even when no lap was placed and
				// coverID is still -1.
				tree.JOINT_Add(coverID);
				tree.JOINT_Add(trimID);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		////////////////////////////////////////////////////////////////////////////
		//  places a swallow tail
		////////////////////////////////////////////////////////////////////////////
		private void PlaceSW(NCTreeStructW tree, EqPlane pTarget, EqRay rTarget, FormularCut fcTarget,
			FormularCut fcTim, EqRay trimDir)
		{
			// Places a dovetail pair: a tenon unit on the pillar fcTim and a mortise unit on the
			// target, chosen by the parameters NODE_TrimDovetailJoint returns.
			try
			{
				////////////////////////////////////////////////////////////////////////////
				//  on which side should the swallowtail be placed
				////////////////////////////////////////////////////////////////////////////
				EqRay rTopFront = null;
				// SWOutside puts the dovetail on the plus half-sizeY side of the pillar, otherwise
				// on the minus side; in both cases it lies on the centre line in Z.
				if (mDlg.SWOutside)
					rTopFront = fcTim.GetAxis(fcTim.sizeY * 0.5, 0);
				else
					rTopFront = fcTim.GetAxis(-fcTim.sizeY * 0.5, 0);
				VecXYZ newP0 = rTopFront.InterSection(pTarget);

				////////////////////////////////////////////////////////////////////////////
				//  Fill tenon params and create tenon
				////////////////////////////////////////////////////////////////////////////
				MCppLink.PlaceParamW timberParam = new MCppLink.PlaceParamW();
				MCppLink.PlaceParamW targetParam = new MCppLink.PlaceParamW();
				// The ray starts where that edge meets the target plane and has a zero direction.
				// The plane passes through the same point with the target normal reversed.
				MCppLink.EqRayW RayMitte = new MCppLink.EqRayW(newP0.X, newP0.Y, newP0.Z, 0, 0, 0);
				MCppLink.EqPlaneW pl = new MCppLink.EqPlaneW(newP0.X, newP0.Y, newP0.Z,
					-pTarget.N.X, -pTarget.N.Y, -pTarget.N.Z);

				// If the library call fails, nothing is placed and no joint is created.
				if (!tree.NODE_TrimDovetailJoint(fcTim.id, RayMitte, 0, 1, mDlg.SWOffset,
					-9999, fcTarget.id, pl, timberParam, targetParam))
					return;

				int ZapfenID = -1;
				int ZapflochID = -1;
				tree.NODE_SetAsCurrent(fcTim.id);
				// Old cutting units on the pillar are removed before the tenon is added; lLeft
				// equal to 1 decides which ones.
				tree.NODE_CNC_DeleteCuttingUnits(timberParam.lLeft == 1);
				// An angle within 0.017 of 90 degrees together with a pitch beyond 0.017 selects
				// the transverse tenon. Otherwise lTyp is set to -1 and the slanted longitudinal
				// tenon is used, which also selects the sine-based depth below.
				if (Math.Abs(Math.Abs(timberParam.dAngle) - 90) < 0.017 &&
					Math.Abs(timberParam.dPitch) > 0.017)	//swallow tail parallel to the surface
				{

					if (tree.CNC_SelectMachineUnit("CNC_SW_Zapfen_quer"))
					{
						tree.CNC_UnitSetParameter("RL", timberParam.lLeft);
						tree.CNC_UnitSetParameter("Wi", 90.0 + timberParam.dPitch);
						tree.CNC_UnitSetParameter("Abs", mDlg.SWOffset);
						tree.CNC_UnitSetParameter("B", mDlg.SWWidth);
						tree.CNC_UnitSetParameter("Kon", mDlg.SWKonus);
						tree.CNC_UnitSetParameter("ZL", 0);
						//Parameter für Kraftschluss
						tree.CNC_UnitSetParameter("Tie", mDlg.SWDeepth);
						tree.CNC_UnitSetParameter("RS", 0);
						tree.CNC_SetReferencePage(timberParam.lPage);
						ZapfenID = tree.CNC_PlaceMachineUnit(
							new MCppLink.XYZW(timberParam.dX, timberParam.dY, 0));
					}
				}
				else
				{
					////////////////////////////////////////////////////////////////////////////
					//  Grundplatzierung
					////////////////////////////////////////////////////////////////////////////
					timberParam.lTyp = -1;
					if (tree.CNC_SelectMachineUnit("CNC_SW_Zapfen_laengs_geneigt"))
					{
						tree.CNC_UnitSetParameter("RL", timberParam.lLeft);
						tree.CNC_UnitSetParameter("Wi", timberParam.dAngle);
						tree.CNC_UnitSetParameter("Nei", timberParam.dPitch);
						tree.CNC_UnitSetParameter("Abs", mDlg.SWOffset);
						tree.CNC_UnitSetParameter("B", mDlg.SWWidth);
						tree.CNC_UnitSetParameter("Kon", mDlg.SWKonus);
						tree.CNC_UnitSetParameter("ZL", 0);
						//Parameter für Kraftschluss
						tree.CNC_UnitSetParameter("Tie", mDlg.SWDeepth);
						tree.CNC_UnitSetParameter("RS", 0);
						tree.CNC_SetReferencePage(timberParam.lPage);
						ZapfenID = tree.CNC_PlaceMachineUnit(
							new MCppLink.XYZW(timberParam.dX, timberParam.dY, 0));
					}
				}

				////////////////////////////////////////////////////////////////////////////
				//  check the target part for placement possibility
				////////////////////////////////////////////////////////////////////////////
				tree.NODE_SetAsCurrent(fcTarget.id);
				// Target type 0 gets a "CNC_SW_Zapfenloch_geneigt" mortise; any other type has its
				// old cutting units removed and gets an end-grain unit instead.
				if (targetParam.lTyp == 0) //possible target bottom
				{
					////////////////////////////////////////////////////////////////////////////
					//  Calc Depth
					////////////////////////////////////////////////////////////////////////////
					int Regelart = 0;
					double Tiefe = 0;
					// The depth is 1.5 less than the page height, divided by sin of the angle when
					// lTyp is negative. Example: page height 100 and angle 30 give 100 / 0.5 - 1.5
					// = 198.5.
					if (timberParam.lTyp < 0) //it was a standard cutting not a heel joint cutting
						Tiefe = Math.Abs(timberParam.dPageHeight / Math.Sin(timberParam.dAngle * Math.PI / 180)) - 1.5;
					else //it was a heel joint
						Tiefe = timberParam.dPageHeight - 1.5;
					////////////////////////////////////////////////////////////////////////////
					//  create mortise
					////////////////////////////////////////////////////////////////////////////

					if (tree.CNC_SelectMachineUnit("CNC_SW_Zapfenloch_geneigt"))
					{
						tree.CNC_UnitSetParameter("Lage", targetParam.lLeft);
						tree.CNC_UnitSetParameter("QM", targetParam.dPageWidth);
						tree.CNC_UnitSetParameter("B", mDlg.SWWidth);
						tree.CNC_UnitSetParameter("Kon", mDlg.SWKonus);
						tree.CNC_UnitSetParameter("L", Tiefe);
						tree.CNC_UnitSetParameter("Wi", targetParam.dAngle);
						tree.CNC_UnitSetParameter("Ver", 0);
						tree.CNC_UnitSetParameter("Tie", mDlg.SWDeepth);
						tree.CNC_UnitSetParameter("Art", Regelart);
						tree.CNC_SetReferencePage(targetParam.lPage);
						ZapflochID = tree.CNC_PlaceMachineUnit(
							new MCppLink.XYZW(targetParam.dX, 0, 0));
					}

				}
				else
				{
					// Type 1 selects "CNC_SW_ZL_stirn_laengs"; every other type selects
					// "CNC_SW_ZL_stirn_quer".
					tree.NODE_CNC_DeleteCuttingUnits(targetParam.lLeft == 1);
					if (targetParam.lTyp == 1) //long stirn position
					{

						if (tree.CNC_SelectMachineUnit("CNC_SW_ZL_stirn_laengs"))
						{
							tree.CNC_UnitSetParameter("RL", targetParam.lLeft);
							tree.CNC_UnitSetParameter("Wi", targetParam.dAngle);
							tree.CNC_UnitSetParameter("B", mDlg.SWWidth);
							tree.CNC_UnitSetParameter("Abs", mDlg.SWOffset);
							tree.CNC_UnitSetParameter("Kon", mDlg.SWKonus);
							//Parameter für Kraftschluss
							tree.CNC_UnitSetParameter("Ver", 0);
							tree.CNC_UnitSetParameter("Tie", mDlg.SWDeepth);
							tree.CNC_SetReferencePage(targetParam.lPage);
							ZapflochID = tree.CNC_PlaceMachineUnit(
								new MCppLink.XYZW(targetParam.dX, targetParam.dY, 0));
						}
					}
					else //long faced
					{
						if (tree.CNC_SelectMachineUnit("CNC_SW_ZL_stirn_quer"))
						{
							tree.CNC_UnitSetParameter("RL", targetParam.lLeft);
							tree.CNC_UnitSetParameter("Wi", targetParam.dAngle);
							tree.CNC_UnitSetParameter("B", mDlg.SWWidth);
							tree.CNC_UnitSetParameter("Abs", mDlg.SWOffset);
							tree.CNC_UnitSetParameter("Kon", mDlg.SWKonus);
							//Parameter für Kraftschluss
							tree.CNC_UnitSetParameter("Tie", mDlg.SWDeepth);
							tree.CNC_SetReferencePage(targetParam.lPage);
							ZapflochID = tree.CNC_PlaceMachineUnit(
								new MCppLink.XYZW(targetParam.dX, targetParam.dY, 0));
						}
					}
				}

				////////////////////////////////////////////////////////////////////////////
				//  create joint
				////////////////////////////////////////////////////////////////////////////
				tree.JOINT_Create("Schwalbenschwanz", 50009);
				// Either ID stays -1 when its machine unit could not be selected, and it is still
				// added to the joint.
				tree.JOINT_Add(ZapflochID);
				tree.JOINT_Add(ZapfenID);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		////////////////////////////////////////////////////////////////////////////
		//  places a peg and a hole
		////////////////////////////////////////////////////////////////////////////
		private void PlacePegAndHole(NCTreeStructW tree, EqPlane pTarget, EqRay rTarget, FormularCut fcTarget,
			FormularCut fcTim, EqRay trimDir)
		{
			try
			{
				////////////////////////////////////////////////////////////////////////////
				//  on which side should the peg be placed
				////////////////////////////////////////////////////////////////////////////
				EqRay rCenter = fcTim.GetAxis(fcTim.sizeY * 0.3, fcTim.sizeZ * 0.5);
				// The point lies on the pillar axis taken at 0.3 of sizeY and half of sizeZ, where
				// it meets the target plane; the vertical ray through it is given to the peg
				// library calls.
				VecXYZ point = rCenter.InterSection(pTarget);

				////////////////////////////////////////////////////////////////////////////
				//  Fill params
				////////////////////////////////////////////////////////////////////////////
				MCppLink.EqRayW ray = new MCppLink.EqRayW(point.X, point.Y, point.Z, 0, 0, 1);
				MCppLink.PegAndHoleParamW timberParam = new MCppLink.PegAndHoleParamW();
				MCppLink.PegAndHoleParamW targetParam = new MCppLink.PegAndHoleParamW();
				// A negative result means the point is on neither end of the pillar and nothing is
				// placed; 0 or more also decides which cutting units are removed.
				int placement = tree.NODE_ComponentIsPointOnBegin(fcTim.id, ray);
				if (placement < 0) return;

				////////////////////////////////////////////////////////////////////////////
				//  create peg and hole
				////////////////////////////////////////////////////////////////////////////
				tree.NODE_SetAsCurrent(fcTim.id);
				tree.NODE_CNC_DeleteCuttingUnits(placement == 0);
				// Width and depth come from the dialog and the target plane is reversed as in the
				// dovetail. On failure, cutting units already removed stay removed and no joint is
				// created.
				if (!tree.NODE_TrimPegAndHole(fcTim.id, ray, 4, 0, 0, fcTim.sizeZ, mDlg.ZWidth, mDlg.ZDepth,
					fcTim.sizeY * 0.5, 0, fcTarget.id, new MCppLink.EqPlaneW(point.X, point.Y, point.Z,
					-pTarget.N.X, -pTarget.N.Y, -pTarget.N.Z), timberParam, targetParam)) return;

				int pegID = -1;
				int mortiseID = -1;

				////////////////////////////////////////////////////////////////////////////
				//  check peg
				////////////////////////////////////////////////////////////////////////////
				if (timberParam.lTyp == 0)
				{
					tree.NODE_SetAsCurrent(fcTim.id);
					// A peg square to the face, with angle 90 and no X rotation, picks its unit
					// through CheckTenonParams. Its Wi is either pitch + 90 for the transverse
					// unit or the angle itself for the longitudinal one.
					if (Math.Abs(timberParam.dAngle - 90.0) < 0.0001 &&
						Math.Abs(timberParam.dAngleX) < 0.0001)
					{
						double wi = timberParam.dAngle;

						if (this.mPlugInHRB.Raltalia.CheckTenonParams(timberParam, fcTim.sizeY, fcTim.sizeY * 0.5,
							timberParam.MaxPegLength, mDlg.ZWidth, 0, Math.Abs(timberParam.dPitch) < 0.0001))
						{
							tree.CNC_SelectMachineUnit("CNC_Zapfen_quer");
							tree.CNC_UnitSetParameter("Wi", timberParam.dPitch + 90);
							wi = timberParam.dPitch + 90;
						}
						else
						{
							tree.CNC_SelectMachineUnit("CNC_Zapfen_laengs");
							tree.CNC_UnitSetParameter("Wi", timberParam.dAngle);
						}

						// This sets Wi again to the value chosen in the branch above.
						tree.CNC_UnitSetParameter("Wi", wi);
						// The remaining peg parameters are the same for both units selected above.
						tree.CNC_UnitSetParameter("B", timberParam.PegWidth);
						tree.CNC_UnitSetParameter("T", mDlg.ZDepth);
						tree.CNC_UnitSetParameter("Abs", timberParam.PegDisplacement);
						tree.CNC_UnitSetParameter("Eck", 2);
						tree.CNC_UnitSetParameter("L", timberParam.MaxPegLength);
						tree.CNC_UnitSetParameter("RL", timberParam.lLeft);
						tree.CNC_SetReferencePage(timberParam.lPage);
						pegID = tree.CNC_PlaceMachineUnit(
							new MCppLink.XYZW(timberParam.dX, timberParam.dY, 0));
					}
					else
					{
						////////////////////////////////////////////////////////////////////////////
						//  Prepare params - this is a square peg so I have to check it
						////////////////////////////////////////////////////////////////////////////
						if (tree.CNC_SelectMachineUnit("CNC_Zapfen_laengs"))
						{
							// Any other orientation uses the longitudinal tenon with angle, pitch
							// and X rotation set separately.
							this.mPlugInHRB.Raltalia.CheckTenonParams(timberParam, fcTim.sizeY, fcTim.sizeY * 0.5,
								timberParam.MaxPegLength, mDlg.ZWidth, 0, false);
							tree.CNC_UnitSetParameter("Wi", timberParam.dAngle);
							tree.CNC_UnitSetParameter("Nei", timberParam.dPitch);
							tree.CNC_UnitSetParameter("Dreh", timberParam.dAngleX);
							tree.CNC_UnitSetParameter("B", timberParam.PegWidth);
							tree.CNC_UnitSetParameter("T", mDlg.ZDepth);
							tree.CNC_UnitSetParameter("Abs", timberParam.PegDisplacement);
							tree.CNC_UnitSetParameter("Eck", 2);
							tree.CNC_UnitSetParameter("L", timberParam.MaxPegLength);
							tree.CNC_UnitSetParameter("RL", timberParam.lLeft);
							tree.CNC_SetReferencePage(timberParam.lPage);
							pegID = tree.CNC_PlaceMachineUnit(
								new MCppLink.XYZW(timberParam.dX, timberParam.dY, 0));
						}
					}

				}


				////////////////////////////////////////////////////////////////////////////
				//  check target
				////////////////////////////////////////////////////////////////////////////
				tree.NODE_SetAsCurrent(fcTarget.id);
				// Target type 0 gets a longitudinal mortise and type 2 a transverse one; for any
				// other type mortiseID stays -1.
				if (targetParam.lTyp == 0)
				{

					////////////////////////////////////////////////////////////////////////////
					//  Prepare params
					////////////////////////////////////////////////////////////////////////////
					if (tree.CNC_SelectMachineUnit("CNC_Zapfenloch_laengs"))
					{
						tree.CNC_UnitSetParameter("L", timberParam.MaxPegLength);
						tree.CNC_UnitSetParameter("B", mDlg.ZWidth);
						// The mortise is deeper than the peg by the extra depth. Example: ZDepth
						// 40 and ZAddDepth 5 give T = 45.
						tree.CNC_UnitSetParameter("T", mDlg.ZDepth + mDlg.ZAddDepth);
						tree.CNC_UnitSetParameter("RL", targetParam.lLeft);
						tree.CNC_UnitSetParameter("Eck", 0);
						tree.CNC_SetReferencePage(targetParam.lPage);
						double dis = 0;
						mortiseID = tree.CNC_PlaceMachineUnit(
							new MCppLink.XYZW(targetParam.dX - dis, targetParam.dY, 0));
					}
				}
				else if (targetParam.lTyp == 2)	//angular
				{
					if (tree.CNC_SelectMachineUnit("CNC_Zapfenloch_quer"))
					{
						tree.CNC_UnitSetParameter("Wi", targetParam.dAngle);
						tree.CNC_UnitSetParameter("B", timberParam.PegWidth);
						tree.CNC_UnitSetParameter("L", timberParam.MaxPegLength);
						tree.CNC_UnitSetParameter("T", mDlg.ZDepth + mDlg.ZAddDepth);
						tree.CNC_UnitSetParameter("Eck", 2);
						tree.CNC_SetReferencePage(targetParam.lPage);
						double dis = 0;
						mortiseID = tree.CNC_PlaceMachineUnit(
							new MCppLink.XYZW(targetParam.dX - dis, targetParam.dY, 0));
					}
				}

				////////////////////////////////////////////////////////////////////////////
				//  create joint
				////////////////////////////////////////////////////////////////////////////
				tree.JOINT_Create("Zapfen und Zapfenloch", 50003);
				// The joint always gets both IDs, including -1 for a unit that was not placed.
				tree.JOINT_Add(mortiseID);
				tree.JOINT_Add(pegID);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		#endregion
	}
}

/*
 * Adds cladding boards or other components onto one or more picked plates, clipped to the plates'
 * combined outline and openings. The user picks plates (step 1), a start point (step 2) and an end
 * point (step 3); right-clicking steps back. Once picking is done, SetPolygon merges the picked
 * plates into mSurface, expressed in the first plate's local frame, and records every outline and
 * hole edge in mSurfaceRays. Each CreateBufferTree variant lays parallel axis rays across the
 * surface and clips them with GetClippedTimberAxises. It then either places and trims boards in a
 * buffer tree or, in preview mode, draws preview solids. World coordinates are scaled by 100 for
 * the tree and by 0.01 back for previews.
 */
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Components;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using DoubleEdit;
using MCppLink;
using MCppRoof;
using System;
using System.Collections.Generic;

namespace Beaver.Commands.Components
{
	/// <summary>
	/// Polygon-bounded variant of the cladding command: board layouts come from the base command,
	/// but every axis is cut to the merged plate outline instead of running full length.
	/// </summary>
	public class CmdHowInsertComponentsCladdingWithPolygon : CmdHowInsertComponentsCladding
	{
		/// <summary>
		/// Merged outline of all picked plates, in the local frame of the first picked plate,
		/// together with the holes of every plate; rebuilt by SetPolygon whenever picking finishes.
		/// </summary>
		private RoofSurface mSurface;

		/// <summary>
		/// Edges of mSurface in its local XY plane with Z = 0: first the outer loop including its
		/// closing edge, then each hole's loop. TrimCladding finds trim edges by their index in
		/// this list, so the order is significant.
		/// </summary>
		private List<EqRay> mSurfaceRays;

		/// <summary>
		/// Sets the prompt texts for the three picking steps and starts at step 1 so the command is
		/// immediately ready for plate picks.
		/// </summary>
		internal CmdHowInsertComponentsCladdingWithPolygon(CmdMdiBase parent, string cmdText)
			: base(parent, cmdText)
		{
			mTextFunction = cmdText;
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelPlate");
			mTextStep2 = mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep3 = mMdiParent.StrMan.com.End_Pt_Set;
			mCountMax = -1;
			SetStepOne();
		}

		/// <summary>
		/// Resets the view and configures the picker so only solids whose machine numbers are in
		/// the listed ranges can be picked. Without multi-selection it also discards earlier picks
		/// and the reference plane; with multi-selection on, picks survive a step back.
		/// </summary>
		protected override void SetStepOne()
		{
			if (mMdiParent == null)
			{
				return;
			}
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();
			mMdiParent.view.RefreshBoxes();
			mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
			// The filter holds 40001–40008, 80400–80449, 80460–80464 and the four single numbers
			// below; the loop upper bounds are exclusive.
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
			for (int i = 40001; i < 40009; i++)
			{
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
			}
			for (int i = 80400; i < 80450; i++)
			{
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
			}
			for (int i = 80460; i < 80465; i++)
			{
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
			}
			mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);
			mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83011);
			mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10501);
			mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
			if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection)
			{
				mRefPlane = null;
				mPickedIDs = new List<int>();
			}
			mStep = 1;
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.eptSolid;
			ShowCurrendStatus();
		}

		/// <summary>
		/// Drives the three-step pick sequence. A right click without dragging goes back one step
		/// and re-runs that step's setup; step 0 hands control back to the previous command. A left
		/// click performs the action of the current step.
		/// </summary>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			if (mDlgOpen)
			{
				return;
			}
			try
			{
				mChildView = (ChildViewBase)sender;
				if (mChildView == null)
				{
					return;
				}
				if (!mChildView.IsBeingDragged && mMouseButtonRigth)
				{
					// The decrement happens before the switch, so a right click in step 2
					// re-enters step 1, and one in step 1 leaves the command.
					mStep--;
					switch (mStep)
					{
					case 0:
						Mdi.view.ClearBoxes();
						Mdi.view.ClearRunningObjs();
						Mdi.view.RefreshRunnings();
						Mdi.view.RefreshBoxes();
						Mdi.SetOneCommandBack(mChildView);
						break;
					case 1:
						SetStepOne();
						break;
					case 2:
						SetStepTwo();
						break;
					case 3:
						SetStepThree();
						break;
					}
				}
				else if (!mChildView.IsBeingDragged)
				{
					VecXYZ res = new VecXYZ();
					switch (mStep)
					{
					// Clicking an already picked plate unpicks it. If that empties the list the
					// command stays in step 1. Otherwise, outside multi-selection mode, one
					// remaining or new pick is enough to advance and build the merged polygon.
					case 1:
						if (mCurrentTreeID >= 0 && !mPickedIDs.Contains(mCurrentTreeID))
						{
							mPickedIDs.Add(mCurrentTreeID);
						}
						else if (mPickedIDs.Contains(mCurrentTreeID))
						{
							mPickedIDs.Remove(mCurrentTreeID);
							ClearBoxes();
							if (mPickedIDs.Count == 0)
							{
								break;
							}
						}
						if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mPickedIDs.Count > 0)
						{
							SetStepTwo();
							SetPolygon();
						}
						break;
					case 2:
						// The start point is the cursor position projected onto mRefPlane; the end
						// point in step 3 is taken the same way and then triggers creation.
						mSelPoint1 = new VecXYZ();
						Get_RunningCursorPointsOnPlane(mRefPlane, ref res, ref mSelPoint1);
						SetStepThree();
						break;
					case 3:
						mSelPoint2 = new VecXYZ();
						Get_RunningCursorPointsOnPlane(mRefPlane, ref res, ref mSelPoint2);
						CoordinateTimberCreating();
						break;
					}
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Builds two staggered board layers: bottom boards resting on the surface and top boards
		/// bridging the gaps between them. Axes are clipped to the polygon and each board is
		/// trimmed at the surface edges it meets. Returns null if the tree cannot be created,
		/// clipping fails or an exception occurs.
		/// </summary>
		internal override NCTreeStructW CreateBufferTreeBotTop(InsertComponentsCladdingDef def, int count, double overhang, bool preview, double addStart)
		{
			try
			{
				int rootID;
				NCTreeStructW tree = null;
				if (!preview)
				{
					tree = InitBufferTree(out rootID);
					if (tree == null)
					{
						return null;
					}
				}
				else
				{
					rootID = -1;
				}
				// The bottom layer's centre lies half a bottom thickness above the reference
				// plane; the top layer's centre lies a full bottom thickness plus half a top
				// thickness above it.
				EqPlane bottomPlane = EqPlane.CloneParallel(mRefPlane * 100.0, def.mBottomThick * 0.5);
				EqPlane topPlane = EqPlane.CloneParallel(mRefPlane * 100.0, def.mTopThick * 0.5 + def.mBottomThick);
				// Projects a point 100 units above the start point onto the plane. The projection
				// only lands on the start point itself when the plane is horizontal; in that case
				// upPoint is built from the pick direction with X and Y swapped, and standard
				// cladding is switched off.
				VecXYZ upPoint = EqPlane.GetPointProjection(mRefPlane, new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 100.0));
				bool newCladding = mDefault.mStandardCladding;
				if (upPoint.GetDistanceTo(mSelPoint1) < 0.01)
				{
					VecXYZ selDir = mSelPoint2 - mSelPoint1;
					upPoint = new VecXYZ(mSelPoint1.X + selDir.Y, mSelPoint1.Y + selDir.X, mSelPoint1.Z);
					newCladding = false;
				}
				VecXYZ direction;
				// In standard mode boards run horizontally: the XY direction is the uphill vector
				// turned by a quarter turn, (y, -x, 0). If that is nearly zero, the flattened pick
				// direction is used instead.
				if (newCladding)
				{
					VecXYZ toUp = upPoint - mSelPoint1;
					direction = new VecXYZ(toUp.Y, 0.0 - toUp.X, 0.0);
					if (direction.LengthXY() < 0.001)
					{
						direction = mSelPoint2 - mSelPoint1;
						direction.Z = 0.0;
					}
				}
				else
				{
					direction = mSelPoint2 - mSelPoint1;
				}
				// The vector from the pick line to upPoint, perpendicular to the board direction.
				// Each axis ray spans from minus to plus this vector (times 100), so rays reach
				// across the surface before clipping.
				VecXYZ normal = upPoint - VecXYZ.SounderPoint(upPoint, mSelPoint1, direction);
				double xRotation = GetXRotation(new EqRay(upPoint - normal, upPoint));
				normal *= 100.0;
				VecXYZ dirUnit = VecXYZ.Normalize(direction);
				direction *= 100.0;
				VecXYZ start = mSelPoint1 * 100.0 - dirUnit * addStart;
				double offset = def.mBottomWidth * 0.5;
				// Spacing example: bottom width 100, top width 60 and overhang 10 give step 140.
				// Bottom centres fall at 50, 190, 330, and top centres 70 further along, at 120
				// and 260.
				double step = def.mBottomWidth + def.mTopWidth - overhang * 2.0;
				int loopCount = count - 1;
				List<EqRay> bottomRays = new List<EqRay>();
				List<EqRay> topRays = new List<EqRay>();
				VecXYZ rayDir = normal * 2.0;
				// The loop runs count − 1 times, so for count 3 there are two top boards. Bottom
				// boards are made in the loop except the first, which needs mCreateFirstBot; one
				// more bottom board after the loop needs mCreateLastBot.
				for (int i = 0; i < loopCount; i++)
				{
					VecXYZ p;
					if (i != 0 || mDefault.mCreateFirstBot)
					{
						p = dirUnit * offset + start;
						bottomRays.Add(new EqRay(false, p - normal, rayDir));
					}
					p = dirUnit * offset + start + dirUnit * (def.mBottomWidth * 0.5 + def.mTopWidth * 0.5 - overhang);
					topRays.Add(new EqRay(false, p - normal, rayDir));
					offset += step;
				}
				if (mDefault.mCreateLastBot)
				{
					VecXYZ p = dirUnit * offset + start;
					bottomRays.Add(new EqRay(false, p - normal, rayDir));
				}
				// Clipping replaces each list with its clipped segments, which can change their
				// counts. The loops below therefore index the clipped arrays in step with the
				// replaced lists.
				EqRayArrayW clippedBottom = GetClippedTimberAxises(ref bottomRays);
				EqRayArrayW clippedTop = GetClippedTimberAxises(ref topRays);
				if (clippedBottom == null || clippedTop == null)
				{
					return null;
				}
				Matrix43 surMatrix = new Matrix43(mSurface.matrix43W);
				for (int j = 0; j < bottomRays.Count; j++)
				{
					EqRay ray = bottomRays[j];
					if (!preview)
					{
						tree.NODE_SetAsCurrent(rootID);
						// Board ends are the clipped segment ends projected onto the layer plane.
						// The trim then uses the same segment in surface-local coordinates.
						int cladID = tree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), EqPlane.GetPointProjection(bottomPlane, ray.Org).convertW(), EqPlane.GetPointProjection(bottomPlane, ray.NewP2).convertW(), 0.0 - xRotation, def.mBottomWidth, def.mBottomThick);
						tree.NODE_SetMachineNumber(cladID, 10209);
						TrimCladding(surMatrix, GetRayFromEqRayW(clippedBottom.Item(j)), tree, cladID);
					}
					else
					{
						CreatePreviewObj(EqPlane.GetPointProjection(bottomPlane, ray.Org), EqPlane.GetPointProjection(bottomPlane, ray.NewP2), xRotation, def.mBottomWidth, def.mBottomThick);
					}
				}
				for (int k = 0; k < topRays.Count; k++)
				{
					EqRay ray = topRays[k];
					if (!preview)
					{
						tree.NODE_SetAsCurrent(rootID);
						int cladID = tree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), EqPlane.GetPointProjection(topPlane, ray.Org).convertW(), EqPlane.GetPointProjection(topPlane, ray.NewP2).convertW(), 0.0 - xRotation, def.mTopWidth, def.mTopThick);
						tree.NODE_SetMachineNumber(cladID, 10209);
						TrimCladding(surMatrix, GetRayFromEqRayW(clippedTop.Item(k)), tree, cladID);
					}
					else
					{
						CreatePreviewObj(EqPlane.GetPointProjection(topPlane, ray.Org), EqPlane.GetPointProjection(topPlane, ray.NewP2), xRotation, def.mTopWidth, def.mTopThick);
					}
				}
				return tree;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return null;
		}

		/// <summary>
		/// Lays count sloped boards evenly over the field width plus the start and end extensions.
		/// Each board is tilted so that neighbours overlap by the overhang.
		/// </summary>
		internal override NCTreeStructW CreateBufferTreeSliding(InsertComponentsCladdingDef def, int count, double overhang, bool preview, double addStart, double addEnd)
		{
			try
			{
				int rootID;
				NCTreeStructW tree = null;
				if (!preview)
				{
					tree = InitBufferTree(out rootID);
					if (tree == null)
					{
						return null;
					}
				}
				else
				{
					rootID = -1;
				}
				VecXYZ upPoint = EqPlane.GetPointProjection(mRefPlane, new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 1.0));
				bool newCladding = mDefault.mStandardCladding;
				VecXYZ across;
				if (upPoint.GetDistanceTo(mSelPoint1) < 0.01)
				{
					across = mSelPoint2 - mSelPoint1;
					upPoint = new VecXYZ(mSelPoint1.X + across.Y, mSelPoint1.Y + across.X, mSelPoint1.Z);
					newCladding = false;
				}
				// In standard mode, across is the horizontal offset of the end point from the line
				// through the start point towards upPoint. Otherwise it runs from upPoint to its
				// foot on the pick line. If either result is nearly zero in XY, upPoint is rebuilt
				// from the plane normal turned in XY.
				if (newCladding)
				{
					across = mSelPoint2 - VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, upPoint - mSelPoint1);
					across.Z = 0.0;
				}
				else
				{
					across = VecXYZ.SounderPoint(upPoint, mSelPoint1, mSelPoint2 - mSelPoint1) - upPoint;
				}
				if (across.LengthXY() < 0.001)
				{
					upPoint = EqPlane.GetPointProjection(mRefPlane, new VecXYZ(mSelPoint1.X + mRefPlane.N.Y, mSelPoint1.Y - mRefPlane.N.X, mSelPoint1.Z));
					across = VecXYZ.SounderPoint(upPoint, mSelPoint1, mSelPoint2 - mSelPoint1) - upPoint;
				}
				across *= 10000.0;
				VecXYZ.Normalize(across);
				// along is the part of the pick vector perpendicular to across, normalised; boards
				// are stepped along it.
				VecXYZ along = mSelPoint2 - VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, across);
				along.Normalize();
				double fieldWidthSliding = GetFieldWidthSliding(newCladding, def.mMinOverhangSliding);
				// Example: field width 1000, no extensions, count 5 gives fieldStep 200.
				double fieldStep = (fieldWidthSliding + addStart + addEnd) / (double)count;
				// With board width 120 and overhang 20, the ratio is 100/200, so the tilt is 30°
				// (about 0.5236 rad). A ratio above 1 makes Math.Asin return NaN.
				double tiltAngle = Math.Asin((def.mSlidingWidth - overhang) / fieldStep);
				// Lift raises the plane so the tilted board sits on the surface. In the example:
				// sin(acos 0.5)·60 ≈ 51.96, plus sin 30°·thickness/2 (5 for thickness 20), giving
				// about 56.96.
				double lift = Math.Sin(Math.Acos((def.mSlidingWidth - overhang) / fieldStep)) * def.mSlidingWidth * 0.5;
				lift += Math.Sin(tiltAngle) * def.mSlidingThick * 0.5;
				EqPlane slidingPlane = EqPlane.CloneParallel(mRefPlane * 100.0, lift);
				VecXYZ position = mSelPoint1 * 100.0;
				// The first board centre lies half a step plus the minimum overhang from the start
				// point, less half the tilt's horizontal share of the overhang, and is moved back
				// by addStart.
				position += along * (fieldStep * 0.5 + def.mMinOverhangSliding - Math.Sin(tiltAngle) * overhang * 0.5) - along * addStart;
				double pitch = EqPlane.Pitch(mRefPlane.N);
				VecXYZ rayDir = across * 2.0;
				List<EqRay> rays = new List<EqRay>();
				for (int i = 0; i < count; i++)
				{
					rays.Add(new EqRay(false, position - across, rayDir));
					position += along * fieldStep;
				}
				EqRayArrayW clippedTimberAxises = GetClippedTimberAxises(ref rays);
				if (clippedTimberAxises == null)
				{
					return null;
				}
				Matrix43 surMatrix = new Matrix43(mSurface.matrix43W);
				for (int j = 0; j < rays.Count; j++)
				{
					EqRay ray = rays[j];
					if (!preview)
					{
						tree.NODE_SetAsCurrent(rootID);
						// The tree rotation combines tilt with the plane pitch. The preview call
						// below uses a different sign combination of the same two angles.
						int cladID = tree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), EqPlane.GetPointProjection(slidingPlane, ray.Org).convertW(), EqPlane.GetPointProjection(slidingPlane, ray.NewP2).convertW(), tiltAngle - (Math.PI / 2.0 - pitch), def.mSlidingWidth, def.mSlidingThick);
						tree.NODE_SetMachineNumber(cladID, 10209);
						TrimCladding(surMatrix, GetRayFromEqRayW(clippedTimberAxises.Item(j)), tree, cladID);
					}
					else
					{
						CreatePreviewObj(EqPlane.GetPointProjection(slidingPlane, ray.Org), EqPlane.GetPointProjection(slidingPlane, ray.NewP2), 0.0 - tiltAngle - (Math.PI / 2.0 + pitch), def.mSlidingWidth, def.mSlidingThick);
					}
				}
				return tree;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return null;
		}

		/// <summary>
		/// Places count members at spacing axis, with their axes running along across (derived as
		/// in the sliding layout) and clipped to the polygon. In the tree, types other than 0–3 sit
		/// on the top plane and get an extra half-width shift; the preview always uses the centre
		/// plane without that shift.
		/// </summary>
		internal override NCTreeStructW CreateBufferTreeNormalHorizontal(InsertComponentsCladdingDef def, int count, double axis, bool preview, double addStart, double addEnd, MBaseObj templateObj)
		{
			try
			{
				int rootID;
				NCTreeStructW tree = null;
				if (!preview)
				{
					tree = InitBufferTree(out rootID);
					if (tree == null)
					{
						return null;
					}
				}
				else
				{
					rootID = -1;
				}
				VecXYZ upPoint = EqPlane.GetPointProjection(mRefPlane, new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 1.0));
				bool newCladding = mDefault.mStandardCladding;
				VecXYZ across;
				if (upPoint.GetDistanceTo(mSelPoint1) < 0.01)
				{
					across = mSelPoint2 - mSelPoint1;
					upPoint = new VecXYZ(mSelPoint1.X + across.Y, mSelPoint1.Y + across.X, mSelPoint1.Z);
					newCladding = false;
				}
				if (newCladding)
				{
					across = mSelPoint2 - VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, upPoint - mSelPoint1);
					across.Z = 0.0;
				}
				else
				{
					across = VecXYZ.SounderPoint(upPoint, mSelPoint1, mSelPoint2 - mSelPoint1) - upPoint;
				}
				if (across.LengthXY() < 0.001)
				{
					upPoint = EqPlane.GetPointProjection(mRefPlane, new VecXYZ(mSelPoint1.X + mRefPlane.N.Y, mSelPoint1.Y - mRefPlane.N.X, mSelPoint1.Z));
					across = VecXYZ.SounderPoint(upPoint, mSelPoint1, mSelPoint2 - mSelPoint1) - upPoint;
				}
				across *= 10000.0;
				VecXYZ.Normalize(across);
				VecXYZ along = mSelPoint2 - VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, across);
				along.Normalize();
				double xRotation = GetXRotation(new EqRay(upPoint - across, upPoint));
				// The first centre lies half a member width past the start point, less addStart;
				// the condition below moves it another half width for the other component types.
				VecXYZ position = mSelPoint1 * 100.0 - along * addStart;
				EqPlane centerPlane = EqPlane.CloneParallel(mRefPlane * 100.0, def.mNormalHeight * 0.5);
				EqPlane topPlane = EqPlane.CloneParallel(mRefPlane * 100.0, def.mNormalHeight);
				VecXYZ rayDir = across * 2.0;
				position += along * (def.mNormalWidth * 0.5);
				if (!preview && def.mNormalComponentType != 0 && def.mNormalComponentType != (eComponentDimType)1 && def.mNormalComponentType != (eComponentDimType)2 && def.mNormalComponentType != (eComponentDimType)3)
				{
					position += along * (def.mNormalWidth * 0.5);
				}
				List<EqRay> rays = new List<EqRay>();
				for (int i = 0; i < count; i++)
				{
					rays.Add(new EqRay(false, position - across, rayDir));
					position += along * axis;
				}
				EqRayArrayW clippedTimberAxises = GetClippedTimberAxises(ref rays);
				if (clippedTimberAxises == null)
				{
					return null;
				}
				Matrix43 surMatrix = new Matrix43(mSurface.matrix43W);
				int machineNumber = 10209;
				if (!preview)
				{
					machineNumber = InitComponent(tree, def);
				}
				for (int j = 0; j < rays.Count; j++)
				{
					EqRay ray = rays[j];
					if (!preview)
					{
						// Types 0–3 are centred at half height above the surface; any other type
						// is placed on the plane at full height.
						EqPlane plane = centerPlane;
						if (def.mNormalComponentType != 0 && def.mNormalComponentType != (eComponentDimType)1 && def.mNormalComponentType != (eComponentDimType)2 && def.mNormalComponentType != (eComponentDimType)3)
						{
							plane = topPlane;
						}
						tree.NODE_SetAsCurrent(rootID);
						int cladID = tree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), EqPlane.GetPointProjection(plane, ray.Org).convertW(), EqPlane.GetPointProjection(plane, ray.NewP2).convertW(), xRotation, def.mNormalWidth, def.mNormalHeight);
						tree.NODE_SetMachineNumber(cladID, machineNumber);
						TrimCladding(surMatrix, GetRayFromEqRayW(clippedTimberAxises.Item(j)), tree, cladID);
					}
					else if (templateObj == null)
					{
						CreatePreviewObj(EqPlane.GetPointProjection(centerPlane, ray.Org), EqPlane.GetPointProjection(centerPlane, ray.NewP2), 0.0 - xRotation, def.mNormalWidth, def.mNormalHeight);
					}
					else
					{
						CreatePreviewObj(templateObj, EqPlane.GetPointProjection(centerPlane, ray.Org), EqPlane.GetPointProjection(centerPlane, ray.NewP2), xRotation);
					}
				}
				return tree;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return null;
		}

		/// <summary>
		/// Places count members spaced by axis along the same board direction as the bottom/top
		/// layout, all on the plane at half member height. Previews can use a template object in
		/// place of a plain box.
		/// </summary>
		internal override NCTreeStructW CreateBufferTreeNormal(InsertComponentsCladdingDef def, int count, double axis, bool preview, double addStart, double addEnd, MBaseObj templateObj)
		{
			try
			{
				int rootID;
				NCTreeStructW tree = null;
				if (!preview)
				{
					tree = InitBufferTree(out rootID);
					if (tree == null)
					{
						return null;
					}
				}
				else
				{
					rootID = -1;
				}
				EqPlane centerPlane = EqPlane.CloneParallel(mRefPlane * 100.0, def.mNormalHeight * 0.5);
				VecXYZ upPoint = EqPlane.GetPointProjection(mRefPlane, new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 100.0));
				bool newCladding = mDefault.mStandardCladding;
				VecXYZ selDir;
				if (upPoint.GetDistanceTo(mSelPoint1) < 0.01)
				{
					selDir = mSelPoint2 - mSelPoint1;
					upPoint = new VecXYZ(mSelPoint1.X + selDir.Y, mSelPoint1.Y + selDir.X, mSelPoint1.Z);
					newCladding = false;
				}
				VecXYZ direction;
				if (newCladding)
				{
					VecXYZ toUp = upPoint - mSelPoint1;
					direction = new VecXYZ(toUp.Y, 0.0 - toUp.X, 0.0);
					if (direction.LengthXY() < 0.001)
					{
						direction = mSelPoint2 - mSelPoint1;
						direction.Z = 0.0;
					}
				}
				else
				{
					direction = mSelPoint2 - mSelPoint1;
				}
				// normal spans from the pick line to upPoint; each axis ray reaches from minus to
				// plus this vector, so it crosses the surface before clipping.
				VecXYZ normal = upPoint - VecXYZ.SounderPoint(upPoint, mSelPoint1, direction);
				double xRotation = GetXRotation(new EqRay(upPoint - normal, upPoint));
				normal *= 100.0;
				VecXYZ dirUnit = VecXYZ.Normalize(direction);
				direction *= 100.0;
				VecXYZ p = mSelPoint1 * 100.0 - dirUnit * addStart;
				double offset = def.mNormalWidth * 0.5;
				// Example: width 80 and axis 625 give centres at 40, 665 and 1290 from the start.
				// For types other than 0–3 outside preview, every centre moves 40 further.
				if (!preview && def.mNormalComponentType != 0 && def.mNormalComponentType != (eComponentDimType)1 && def.mNormalComponentType != (eComponentDimType)2 && def.mNormalComponentType != (eComponentDimType)3)
				{
					p += dirUnit * (def.mNormalWidth * 0.5);
				}
				List<EqRay> rays = new List<EqRay>();
				VecXYZ rayDir = normal * 2.0;
				for (int i = 0; i < count; i++)
				{
					VecXYZ p2 = dirUnit * offset + p;
					rays.Add(new EqRay(false, p2 - normal, rayDir));
					offset += axis;
				}
				EqRayArrayW clippedTimberAxises = GetClippedTimberAxises(ref rays);
				if (clippedTimberAxises == null)
				{
					return null;
				}
				Matrix43 surMatrix = new Matrix43(mSurface.matrix43W);
				int machineNumber = 10209;
				if (!preview)
				{
					machineNumber = InitComponent(tree, def);
				}
				for (int j = 0; j < rays.Count; j++)
				{
					EqRay ray = rays[j];
					if (!preview)
					{
						tree.NODE_SetAsCurrent(rootID);
						int cladID = tree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), EqPlane.GetPointProjection(centerPlane, ray.Org).convertW(), EqPlane.GetPointProjection(centerPlane, ray.NewP2).convertW(), 0.0 - xRotation, def.mNormalWidth, def.mNormalHeight);
						tree.NODE_SetMachineNumber(cladID, machineNumber);
						TrimCladding(surMatrix, GetRayFromEqRayW(clippedTimberAxises.Item(j)), tree, cladID);
					}
					else if (templateObj == null)
					{
						CreatePreviewObj(EqPlane.GetPointProjection(centerPlane, ray.Org), EqPlane.GetPointProjection(centerPlane, ray.NewP2), xRotation, def.mNormalWidth, def.mNormalHeight);
					}
					else
					{
						CreatePreviewObj(templateObj, EqPlane.GetPointProjection(centerPlane, ray.Org), EqPlane.GetPointProjection(centerPlane, ray.NewP2), xRotation);
					}
				}
				return tree;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return null;
		}

		/// <summary>
		/// Selects the catalogue item for the member type in the tree and returns the machine
		/// number to stamp on each member. Types 2, 1 and 3 select steel, joist and sheet items.
		/// Any other non-zero type goes through NODE_SelectComponent and may set parameters; every
		/// other path returns 10209.
		/// </summary>
		private int InitComponent(NCTreeStructW tree, InsertComponentsCladdingDef def)
		{
			if (def.mNormalComponentType == (eComponentDimType)2)
			{
				tree.NODE_SelectSteel(mDefault.mNormalComponentTypeName);
				return 10201;
			}
			if (def.mNormalComponentType == (eComponentDimType)1)
			{
				tree.NODE_SelectJoist(mDefault.mNormalComponentTypeName);
				return 10212;
			}
			if (def.mNormalComponentType == (eComponentDimType)3)
			{
				tree.NODE_SelectSheet(mDefault.mNormalComponentTypeName);
				return 10219;
			}
			// The parameter branch checks def's type for zero but mDefault's type for 9, 4 and 8.
			// Parameters are only set when the component selection succeeds.
			if (def.mNormalComponentType != 0 && tree.NODE_SelectComponent(mDefault.mNormalComponentTypeName) && mDefault.mNormalComponentType != (eComponentDimType)9)
			{
				if (mDefault.mNormalComponentType != (eComponentDimType)4)
				{
					if (mDefault.mNormalComponentType != (eComponentDimType)8)
					{
						tree.NODE_ComponentSetParameter("QZ", def.mNormalQuill);
						tree.NODE_ComponentSetParameter("GZ", def.mNormalQuill + 0.1);
						tree.NODE_ComponentSetParameter("FB", def.mNormalChamber);
					}
					else
					{
						tree.NODE_ComponentSetParameter("RS", 3.0);
					}
				}
				else
				{
					tree.NODE_ComponentSetParameter("FB", def.mNormalChamber);
				}
			}
			return 10209;
		}

		/// <summary>
		/// Draws one preview member from a template. The points arrive scaled by 100 and are scaled
		/// back; the solid is rotated about its own X axis by rot, aligned from p1 to p2, and given
		/// the distance between them as length. A null solid is ignored.
		/// </summary>
		private void CreatePreviewObj(MBaseObj template, VecXYZ p1, VecXYZ p2, double rot)
		{
			try
			{
				p1 *= 0.01;
				p2 *= 0.01;
				Matrix43 mtx = Matrix43.RotationX(Math.Cos(rot), Math.Sin(rot)) * Matrix43.FromTwoPoints(p1, p2);
				MBaseObj solidTesselObj = SolidTesselObj.CreateSelectionSolid(mtx, template, p1.GetDistanceTo(p2));
				if (solidTesselObj != null)
				{
					solidTesselObj.mMaterialItem = 0;
					solidTesselObj.mBoxTyp = eBoxTypes.etUpdateAble;
					Model.boxCollection.Add(solidTesselObj);
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Copies the origin and direction components of a wrapper ray into an EqRay.
		/// </summary>
		private EqRay GetRayFromEqRayW(EqRayW r)
		{
			return new EqRay(r.OrgX, r.OrgY, r.OrgZ, r.DirX, r.DirY, r.DirZ);
		}

		/// <summary>
		/// Merges all picked plates into mSurface and rebuilds mSurfaceRays. Returns early, leaving
		/// both unchanged, if the first pick cannot be made current. Later picks that cannot be
		/// made current are skipped.
		/// </summary>
		private void SetPolygon()
		{
			try
			{
				if (!mProjectTree.NODE_SetAsCurrent(mPickedIDs[0]))
				{
					return;
				}
				List<RoofSurface> list = new List<RoofSurface>();
				foreach (int pickedID in mPickedIDs)
				{
					if (!mProjectTree.NODE_SetAsCurrent(pickedID))
					{
						continue;
					}
					int machineNumber = mProjectTree.NODE_GetMachineNumber();
					RoofSurface platePolygon = TreeCNC.GetPlatePolygon87(mProjectTree, pickedID);
					list.Add(platePolygon);
					// Picks with machine numbers 40001–40008 collect openings as holes. For 40007
					// and 40008 these are children of the plate itself with types 4000 and 4005,
					// and the plate takes its matrix from PLATE_GetMatrix. For the other numbers
					// they are types 30002 and 30003 under the plate's parent.
					if (machineNumber > 40000 && machineNumber < 40009)
					{
						longArrayW openingTypes = new longArrayW();
						if (machineNumber == 40007 || machineNumber == 40008)
						{
							platePolygon.SetMatrix(mProjectTree.PLATE_GetMatrix(pickedID));
							openingTypes.Add(4000);
							openingTypes.Add(4005);
						}
						else
						{
							openingTypes.Add(30002);
							openingTypes.Add(30003);
						}
						int parentID = mProjectTree.NODE_GetParentID();
						if (machineNumber == 40007 || machineNumber == 40008)
						{
							parentID = pickedID;
						}
						longArrayW openingIDs = mProjectTree.BOUGH_GetTreeIDArray(parentID, openingTypes);
						if (openingIDs != null)
						{
							for (int i = 0; i < openingIDs.Count; i++)
							{
								RoofSurface hole = TreeCNC.GetPlatePolygon87(mProjectTree, openingIDs.ItemVal(i));
								// Openings found under the parent carry their own matrix, so they
								// are moved to world coordinates and then into the plate's local
								// frame. Every hole is flattened to Z = 0.
								if (machineNumber != 40007 && machineNumber != 40008)
								{
									((PolygonW)hole).Trans(hole.matrix43W);
									((PolygonW)hole).Trans(platePolygon.mMatrixInv.ConvertW());
								}
								for (int j = 0; j < hole.Count(); j++)
								{
									((PolyPointW)hole.Item(j)).Z = 0.0;
								}
								platePolygon.Holes.Add((RoofSurfaceW)hole);
							}
						}
					}
					if (machineNumber == 83011)
					{
						PolyPointW boxMin = new PolyPointW();
						PolyPointW boxMax = new PolyPointW();
						((PolygonW)platePolygon).GetBox(boxMin, boxMax);
						// For 83011 the whole outline is shifted in local X by half its
						// bounding-box width.
						double shift = (boxMax.X - boxMin.X) * 0.5;
						for (int k = 0; k < platePolygon.Count(); k++)
						{
							((PolyPointW)platePolygon.Item(k)).X += shift;
						}
					}
					// These four machine numbers also take their type-4000 children as holes,
					// without any transformation.
					if (machineNumber == 83010 || machineNumber == 83011 || machineNumber == 10501 || machineNumber == 10502)
					{
						longArrayW cutoutIDs = mProjectTree.BOUGH_GetTreeIDArray(pickedID, 4000, 4000);
						if (cutoutIDs == null)
						{
							continue;
						}
						for (int l = 0; l < cutoutIDs.Count; l++)
						{
							RoofSurface cutout = TreeCNC.GetPlatePolygon87(mProjectTree, cutoutIDs.ItemVal(l));
							platePolygon.Holes.Add((RoofSurfaceW)cutout);
						}
					}
				}
				PolygonArrayW polygons = new PolygonArrayW();
				// Every outline is moved into the first plate's local frame (its own matrix, then
				// the first plate's inverse) before the union. Only the first polygon of the union
				// result is kept.
				PolygonW union = list[0].Clone();
				polygons.Add(union);
				Matrix43W inverse = list[0].mMatrixInv.ConvertW();
				for (int m = 1; m < list.Count; m++)
				{
					PolygonW polygon = list[m].Clone();
					polygon.Trans(list[m].matrix43W);
					polygon.Trans(inverse);
					polygons.Add(polygon);
				}
				union = PolygonW.BoolUnion(polygons, 1.0).Item(0);
				// mSurface reuses the first plate's surface object, so it keeps that plate's
				// matrix and holes. Holes from the other plates are moved into the same frame and
				// added.
				mSurface = list[0];
				mSurface.SetPolygon(union);
				for (int n = 1; n < list.Count; n++)
				{
					for (int h = 0; h < list[n].Holes.Count(); h++)
					{
						((PolygonW)list[n].Holes.Item(h)).Trans(list[n].matrix43W);
						((PolygonW)list[n].Holes.Item(h)).Trans(inverse);
						mSurface.AddHole(list[n].Holes.Item(h));
					}
				}
				// Edges are stored as consecutive vertex pairs, with the last-to-first edge added
				// after each loop so every loop is closed. Outline edges come first, then holes in
				// order.
				mSurfaceRays = new List<EqRay>();
				for (int i = 1; i < mSurface.Count(); i++)
				{
					PolyPointW prev = mSurface.Item(i - 1);
					PolyPointW cur = mSurface.Item(i);
					mSurfaceRays.Add(new EqRay(true, prev.X, prev.Y, 0.0, cur.X, cur.Y, 0.0));
				}
				PolyPointW last = mSurface.Item(mSurface.Count() - 1);
				PolyPointW first = mSurface.Item(0);
				mSurfaceRays.Add(new EqRay(true, last.X, last.Y, 0.0, first.X, first.Y, 0.0));
				for (int holeIndex = 0; holeIndex < mSurface.Holes.Count(); holeIndex++)
				{
					RoofSurfaceW hole = mSurface.Holes.Item(holeIndex);
					for (int i = 1; i < hole.Count(); i++)
					{
						PolyPointW prev = hole.Item(i - 1);
						PolyPointW cur = hole.Item(i);
						mSurfaceRays.Add(new EqRay(true, prev.X, prev.Y, 0.0, cur.X, cur.Y, 0.0));
					}
					PolyPointW holeLast = hole.Item(hole.Count() - 1);
					PolyPointW holeFirst = hole.Item(0);
					mSurfaceRays.Add(new EqRay(true, holeLast.X, holeLast.Y, 0.0, holeFirst.X, holeFirst.Y, 0.0));
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		protected override void DoPreview()
		{
			base.DoPreview();
		}

		/// <summary>
		/// Clips world-space axis rays to mSurface and its holes in the surface's local XY plane.
		/// On success it replaces the caller's list with the clipped segments, transformed back to
		/// world coordinates, and returns the local segments in the same order. Returns null if the
		/// input is null, clipping yields null, or an error occurs; the list is then unchanged.
		/// </summary>
		private EqRayArrayW GetClippedTimberAxises(ref List<EqRay> rays)
		{
			try
			{
				if (rays == null)
				{
					return null;
				}
				EqRayArrayW input = new EqRayArrayW();
				foreach (EqRay ray in rays)
				{
					// Both ends go through the inverse surface matrix, and Z is dropped, so
					// clipping is a pure 2D operation in the plate plane.
					VecXYZ org = mSurface.mMatrixInv.MultPoint(ray.Org);
					VecXYZ end = mSurface.mMatrixInv.MultPoint(ray.NewP2);
					input.Add(new EqRayW(org.X, org.Y, 0.0, end.X - org.X, end.Y - org.Y, 0.0));
				}
				PolygonArrayW holes = new PolygonArrayW();
				for (int i = 0; i < mSurface.Holes.Count(); i++)
				{
					PolygonW hole = ((PolygonW)mSurface.Holes.Item(i)).Clone();
					holes.Add(hole);
				}
				EqRayArrayW clipped = PolygonW.ClippLines(input, (PolygonW)mSurface, holes, 1.0);
				if (clipped != null)
				{
					// One input ray can yield several segments or none, so callers must use the
					// replaced list rather than the original count.
					rays = new List<EqRay>();
					Matrix43 matrix = new Matrix43(mSurface.matrix43W);
					for (int j = 0; j < clipped.Count; j++)
					{
						EqRayW clippedRay = clipped.Item(j);
						VecXYZ start = new VecXYZ(clippedRay.OrgX, clippedRay.OrgY, 0.0);
						VecXYZ stop = new VecXYZ(clippedRay.OrgX + clippedRay.DirX, clippedRay.OrgY + clippedRay.DirY, 0.0);
						rays.Add(new EqRay(matrix.MultPoint(start), matrix.MultPoint(stop)));
					}
					return clipped;
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return null;
		}

		/// <summary>
		/// Trims one placed member at both ends against the surface edges its clipped axis touches.
		/// cladRay must be in the same local frame as mSurfaceRays; the resulting planes are moved
		/// to world by surMatrix.
		/// </summary>
		private void TrimCladding(Matrix43 surMatrix, EqRay cladRay, NCTreeStructW tree, int cladID)
		{
			try
			{
				if (surMatrix != null && mSurfaceRays != null && cladRay != null)
				{
					// Each index advances before its test, so a match leaves it on the matching
					// edge. If no edge matches, it stays on the last edge. The end search skips
					// the start edge so both ends cannot resolve to the same edge by a match.
					int startIndex = -1;
					int endIndex = -1;
					foreach (EqRay surfaceRay in mSurfaceRays)
					{
						startIndex++;
						VecXYZ hit = EqRay.InterSectionTwoRays(surfaceRay, cladRay);
						if (hit != null && hit.GetDistanceTo(cladRay.Org) < 0.001)
						{
							break;
						}
					}
					VecXYZ end = cladRay.NewP2;
					foreach (EqRay surfaceRay in mSurfaceRays)
					{
						endIndex++;
						if (endIndex != startIndex)
						{
							VecXYZ hit = EqRay.InterSectionTwoRays(surfaceRay, cladRay);
							if (hit != null && hit.GetDistanceTo(end) < 0.001)
							{
								break;
							}
						}
					}
					TreeCNC treeCNC = new TreeCNC(tree);
					// Each end is described by a plane through the axis end whose normal is the
					// axis direction. The edge plane contains the edge and local Z, with its
					// normal being the edge direction turned a quarter turn in XY.
					EqPlane referencePlane = new EqPlane(cladRay.Org, cladRay.Dir);
					referencePlane.Trans(surMatrix);
					EqRay edge = mSurfaceRays[startIndex];
					EqPlane targetPlane = new EqPlane(edge.Org.X, edge.Org.Y, edge.Org.Z, 0.0 - edge.Dir.Y, edge.Dir.X, 0.0);
					targetPlane.Trans(surMatrix);
					edge = mSurfaceRays[endIndex];
					EqPlane endPlane = new EqPlane(edge.Org.X, edge.Org.Y, edge.Org.Z, 0.0 - edge.Dir.Y, edge.Dir.X, 0.0);
					endPlane.Trans(surMatrix);
					// The start end is trimmed against the start edge's plane first, then the far
					// end against the end edge's plane.
					treeCNC.TrimComponent(cladID, referencePlane, targetPlane, null, true, 0.0, out var _);
					referencePlane = new EqPlane(cladRay.NewP2, cladRay.Dir);
					referencePlane.Trans(surMatrix);
					treeCNC.TrimComponent(cladID, referencePlane, endPlane, null, true, 0.0, out var _);
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}
	}
}

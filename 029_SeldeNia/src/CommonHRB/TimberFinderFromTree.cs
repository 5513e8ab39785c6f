/*
 * Reads wall, layer, timber and aperture data out of an NCTreeStructW node tree and turns it into
 * wall objects, parameter records and geometric rays, and also deletes or inserts parts of that
 * tree. Nearly every query first makes a node current with NODE_SetCurrent or NODE_SetAsCurrent
 * and then reads its machine number, parameters, attributes or movements, so the order of calls on
 * the shared tree matters. Descendants are found with BOUGH_GetTreeIDArray over a machine-number
 * range. Ancestors are found by climbing parents until a given machine number appears.
 * GetHRBWallFromTree chains most of these: it reads layers, apertures, axis and storey offsets
 * into one HRBWall. Most methods log exceptions through Globals.AddError and return null, 0.0,
 * false or leave their ref outputs unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MCppLink;
using BeaverDll.Common;
using BeaverDll;
using VelveRix;

using I = VelveRix;
using BC = BeaverDll.Common;
using System.Windows.Forms;

using SeldeNia.HrbWalls;
using IHrbWall = VelveRix.IHrbWall;
using SeldeNia.DraviVio;

namespace SeldeNia.CommonHRB
{
	/// <summary>
	/// Each overload without a tree argument forwards to its tree overload with the tree given to
	/// the constructor, so one instance can serve both the original tree and buffer trees.
	/// </summary>
	public class TimberFinderFromTree
	{
		/// <summary>
		/// Tree used by the short overloads; it may be null, and several methods then return null
		/// early.
		/// </summary>
		private NCTreeStructW mOrigTree = null;
		/// <summary>
		/// Plugin gives access to resource strings, default wall values and the 3D view model used
		/// for tessel objects.
		/// </summary>
		private Plugin mPlug = null;
		public TimberFinderFromTree(NCTreeStructW tree, Plugin plug)
		{
			mOrigTree = tree;
			mPlug = plug;
		}

		/// <summary>
		/// Returns true when the axis of markTimber crosses the XY plane of timberID's given page
		/// at a point that lies on both axes within a tolerance of 0.1.
		/// </summary>
		public bool WouldBeMarkedOnTimber(NCTreeStructW tree, int timberID, int markTimber, ePageTypes page)
		{
			try
			{
				// The marking timber is read with the default page; only its axis is used.
				FormularCut fcM = new FormularCut(tree, markTimber, default(ePageTypes));
				EqRay rM = fcM.GetAxis();
				FormularCut fcT = new FormularCut(tree, timberID, page);
				EqPlane planeOnT = fcT.GetPlaneXY(0.0);

				// A null intersection means the axis is parallel to the plane, so no mark can fall
				// on the timber.
				VecXYZ vecT = rM.InterSection(planeOnT);
				if (vecT == null) return false;

				// The intersection is checked against the ray itself, so a hit behind its start or
				// past its end is rejected.
				if (!rM.IsPointOn(vecT, 0.1)) return false;

				EqRay rT = fcT.GetAxis();

				bool isOnT = false;
				double distT = 0.0;
				VecXYZ closestVecT = null;

				// Projects the hit point onto the timber's own axis; isOnT reports whether that
				// foot lies on the axis within the same 0.1 tolerance.
				EqRay.GetSounderPoint(rT, vecT, 0.1, ref closestVecT, ref distT, ref isOnT);

				return isOnT;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return false;
			}
		}

		public longArrayW GetRaltaliaWalls(int nodeID)
		{
			return GetRaltaliaWalls(nodeID, mOrigTree);
		}

		/// <summary>
		/// Collects every descendant of nodeID whose machine number is exactly 41000, the same
		/// number FindRaltaliaWallFromPickedID stops at.
		/// </summary>
		public longArrayW GetRaltaliaWalls(int nodeID, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return null;
				int ID = 41000;

				longArrayW timbers = tree.BOUGH_GetTreeIDArray(nodeID, ID, ID);
				return timbers;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		public longArrayW GetHRBWalls(int nodeID)
		{
			return GetHRBWalls(nodeID, mOrigTree);
		}

		/// <summary>
		/// Same lookup as GetRaltaliaWalls, but for machine number 41010, the number
		/// FindHRBWallFromPickedID stops at.
		/// </summary>
		public longArrayW GetHRBWalls(int nodeID, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return null;
				int ID = 41010;

				longArrayW walls = tree.BOUGH_GetTreeIDArray(nodeID, ID, ID);
				if (walls == null) return null;

				return walls;

			}
			catch (Exception ec)
			{

				Globals.AddError(ec);
				return null;
			}
		}


		public longArrayW GetWallLayers(int id)
		{
			return GetWallLayers(id, mOrigTree);
		}

		/// <summary>
		/// Only a node with machine number 41010 is treated as a wall; any other id yields null
		/// rather than an empty array.
		/// </summary>
		public longArrayW GetWallLayers(int id, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return null;
				if (!tree.NODE_SetCurrent(id)) return null;
				if (tree.NODE_GetMachineNumber() != 41010) return null;

				int start = 40000;
				int end = 40009;

				// Layers are every descendant in the machine-number range 40000 to 40009,
				// inclusive on both ends.
				longArrayW layers = tree.BOUGH_GetTreeIDArray(id, start, end);
				return layers;
			}
			catch (Exception ec)
			{

				Globals.AddError(ec);
				return null;
			}
		}

		public longArrayW GetTimbers(int nodeId, int iMachineNumber)
		{
			return GetTimbers(nodeId, iMachineNumber, mOrigTree);
		}

		public longArrayW GetTimbers(int nodeId)
		{
			return GetTimbers(nodeId, mOrigTree);
		}

		/// <summary>
		/// Collects descendants with machine number 10129 only; other timber kinds need the
		/// overload that takes a machine number.
		/// </summary>
		public longArrayW GetTimbers(int nodeId, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return null;
				if (!tree.NODE_SetCurrent(nodeId)) return null;
				int hrbTimber = 10129;
				longArrayW timbers = tree.BOUGH_GetTreeIDArray(nodeId, hrbTimber, hrbTimber);
				if (timbers == null) return null;
				return timbers;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		/// <summary>
		/// Searches a single machine number, except that 10002 widens the range to 10002 through
		/// 10003 so both kinds come back in one array.
		/// </summary>
		public longArrayW GetTimbers(int nodeID, int iMachineNumber, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return null;
				if (!tree.NODE_SetCurrent(nodeID)) return null;
				int tail = iMachineNumber;
				if (iMachineNumber == 10002)
					tail = 10003;

				longArrayW timbers = tree.BOUGH_GetTreeIDArray(nodeID, iMachineNumber, tail);
				if (timbers == null) return null;
				return timbers;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		/// <summary>
		/// Merges the results of one single-number search per entry in machines, in the order of
		/// that collection; a machine number with no match adds nothing, so the result can be an
		/// empty array but not null.
		/// </summary>
		public longArrayW GetTimbers(int nodeID, intCollection machines, NCTreeStructW tree)
		{
			try
			{
				if (tree == null || machines == null) return null;

				if (!tree.NODE_SetCurrent(nodeID)) return null;

				longArrayW allTimbers = new longArrayW();

				for (int i = 0; i < machines.Count; i++)
				{
					longArrayW timbers = tree.BOUGH_GetTreeIDArray(nodeID, machines[i].mVal, machines[i].mVal);
					if (timbers == null || timbers.Count < 1) continue;

					for (int j = 0; j < timbers.Count; j++)
					{
						allTimbers.Add(timbers.ItemVal(j));
					}
				}

				return allTimbers;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		/// <summary>
		/// Returns every descendant of the layer whose machine number lies between 10120 and 10150.
		/// </summary>
		public longArrayW GetAllHrbTimbers(int layerID, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return null;
				if (!tree.NODE_SetCurrent(layerID)) return null;
				longArrayW timbers = tree.BOUGH_GetTreeIDArray(
					layerID,
					10120,
					10150);
				if (timbers == null) return null;
				return timbers;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
				return null;
			}
		}

		internal bool FindHRBWallFromPickedID(ref int pickedID)
		{
			return FindHRBWallFromPickedID(ref pickedID, mOrigTree);
		}

		/// <summary>
		/// Climbs from the picked node towards the root until a node with machine number 41010 is
		/// current; on success pickedID holds that wall's id.
		/// </summary>
		internal static bool FindHRBWallFromPickedID(ref int pickedID, NCTreeStructW tree)
		{
			try
			{
				if (!tree.NODE_SetCurrent(pickedID)) return false;
				// The loop ends when the parent id is zero or negative, which then returns false;
				// pickedID is overwritten on every step, so callers must not rely on the value
				// they passed in.
				while (pickedID > 0)
				{
					int machNumber = tree.NODE_GetMachineNumber();
					if (machNumber != 41010)
						pickedID = tree.NODE_ClientParentAsCurrent();
					else
						return true;
				}
				return false;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
				return false;
			}
		}

		public bool FindRaltaliaWallFromPickedID(ref int pickedID)
		{
			return FindRaltaliaWallFromPickedID(ref pickedID, mOrigTree);


		}

		/// <summary>
		/// Climbs parents until machine number 41000 is found, returning true with pickedID set to
		/// it, or stops with false as soon as a node with 80001 is reached.
		/// </summary>
		public bool FindRaltaliaWallFromPickedID(ref int pickedID, NCTreeStructW tree)
		{
			try
			{
				if (!tree.NODE_SetCurrent(pickedID)) return false;

				bool found = false;
				while (found == false)
				{
					int machNumber = tree.NODE_GetMachineNumber();
					if (machNumber == 41000)
						found = true;
					else if (machNumber == 80001)
					{
						return false;
					}
					else
						pickedID = tree.NODE_ClientParentAsCurrent();
				}

				return true;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return false;
			}
		}


		public TimberParams GetTimberParams(int nodeId)
		{
			return GetTimberParams(nodeId, mOrigTree);
		}

		/// <summary>
		/// Reads the LX, WY and HZ parameters of a node into a TimberParams; for machine number
		/// 40007 the roles of WY and HZ are swapped, so WY becomes thickness and HZ height.
		/// </summary>
		public TimberParams GetTimberParams(int nodeId, NCTreeStructW tree)
		{
			tree.NODE_SetCurrent(nodeId);
			TimberParams tp;

			ParameterW p_width = tree.NODE_ParameterGet("LX");
			ParameterW p_height = null;
			ParameterW p_thickness = null;
			int mach = tree.NODE_GetMachineNumber();

			if (mach == 40007)
			{
				p_height = tree.NODE_ParameterGet("HZ");
				p_thickness = tree.NODE_ParameterGet("WY");
			}
			else
			{
				p_height = tree.NODE_ParameterGet("WY");
				p_thickness = tree.NODE_ParameterGet("HZ");
			}

			if (p_height != null || p_width != null || p_thickness != null)
			{
				tp = new TimberParams(p_width.dVal, p_height.dVal, p_thickness.dVal, 0.0);
				// The QZ parameter is optional and becomes grooveHigh, with 0.0 when the node
				// lacks it.
				ParameterW p_grooveHigh = tree.NODE_ParameterGet("QZ");
				if (p_grooveHigh != null)
					tp.grooveHigh = p_grooveHigh.dVal;
				else
					tp.grooveHigh = 0.0;
				return tp;
			}
			else
			{
				// -999999.0 in all three dimensions marks a node that had none of the three
				// parameters.
				tp = new TimberParams(-999999.0, -999999.0, -999999.0, 0.0);
				return tp;
			}
		}

		public void GetPointMovements(ref double dMoveX, ref double dMoveZ, int nodeID)
		{
			TreeHelper.GetPointMovements(ref dMoveX, ref dMoveZ, nodeID, mOrigTree);
		}

		public void GetPointMovements(ref double dMoveX, ref double dMoveY, ref double dMoveZ, int nodeID)
		{
			TreeHelper.GetPointMovements(ref dMoveX, ref dMoveY, ref dMoveZ, nodeID, mOrigTree);
		}

		/// <summary>
		/// Only the first movement of the node is read, and only a movement of type 2 changes
		/// dAngle; any other type leaves the caller's value untouched.
		/// </summary>
		public void GetAngleMovements(ref double dAngle, int nodeID, NCTreeStructW tree)
		{
			try
			{
				if (tree.NODE_SetAsCurrent(nodeID) == false) return;
				MovementW mw = tree.NODE_MovementGet(0);
				if (mw != null)
				{
					int typ = mw.lTyp;
					switch (typ)
					{
						case 2:
							dAngle = mw.dValZ;
							break;

						default:
							break;
					}
				}
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Unlike the single-angle overload, a first movement of any type other than 2 resets all
		/// three angles to 0.0; a node without movements leaves them unchanged.
		/// </summary>
		public void GetAngleMovements(ref double xAngle, ref double yAngle, ref double zAngle, int nodeID, NCTreeStructW tree)
		{
			try
			{
				if (tree.NODE_SetAsCurrent(nodeID) == false) return;
				MovementW mw = tree.NODE_MovementGet(0);
				if (mw != null)
				{
					int typ = mw.lTyp;
					switch (typ)
					{
						case 2:
							xAngle = mw.dValX;
							yAngle = mw.dValY;
							zAngle = mw.dValZ;
							break;

						default:
							xAngle = yAngle = zAngle = 0.0;
							break;
					}
				}
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		public void GetAttributes(ref double dHrbWidth, ref double dHrbHeight, int nodeID)
		{
			GetAttributes(ref dHrbWidth, ref dHrbHeight, nodeID, mOrigTree);
		}

		/// <summary>
		/// Both attributes must exist and parse; if either is missing or not a number the exception
		/// is logged and the outputs may be left partly written, since width is assigned before
		/// height is parsed.
		/// </summary>
		public void GetAttributes(ref double dHrbWidth, ref double dHrbHeight, int nodeID, NCTreeStructW tree)
		{
			try
			{
				if (tree.NODE_SetCurrent(nodeID) == false) return;

				AttributeW wait_hrbWidth = tree.NODE_AttribGet("HrbWidth");

				AttributeW wait_hrbHeight = tree.NODE_AttribGet("HrbHeight");

				dHrbWidth = Double.Parse(wait_hrbWidth.cVal);
				dHrbHeight = Double.Parse(wait_hrbHeight.cVal);
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		public void GetAttributes(ref int aperCnt, ref double dHrbWidth, ref double dHrbHeight, ref bool bFixPara, int nodeID)
		{
			GetAttributes(ref aperCnt, ref dHrbWidth, ref dHrbHeight, ref bFixPara, nodeID, mOrigTree);
		}

		/// <summary>
		/// Each of the four attributes is optional and only overwrites its output when present, so
		/// callers should preset sensible defaults.
		/// </summary>
		public void GetAttributes(ref int aperCnt, ref double dHrbWidth, ref double dHrbHeight, ref bool bFixPara, int nodeID, NCTreeStructW tree)
		{
			try
			{
				if (tree.NODE_SetCurrent(nodeID) == false) return;

				AttributeW hrbWidth = tree.NODE_AttribGet("HrbWidth");
				AttributeW hrbHeight = tree.NODE_AttribGet("HrbHeight");
				AttributeW hrbFixParabet = tree.NODE_AttribGet("HrbFixParapet");
				AttributeW apertureCount = tree.NODE_AttribGet("AperCount");

				if (hrbWidth != null)
					dHrbWidth = StaticHelperMethods.GetDoubleOfString(hrbWidth.cVal);

				if (hrbHeight != null)
					dHrbHeight = StaticHelperMethods.GetDoubleOfString(hrbHeight.cVal);

				if (hrbFixParabet != null)
					bFixPara = Boolean.Parse(hrbFixParabet.cVal);

				if (apertureCount != null)
					aperCnt = Int32.Parse(apertureCount.cVal);
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Both planes stay null unless the saw mill and tree are given and the aperture node can
		/// be made current.
		/// </summary>
		public void SetApertureHorizontalParams(out EqPlane plane1, out EqPlane plane2, NCTreeStructW tree, int aperID, SawMillCNC sawCnc)
		{
			plane1 = plane2 = null;
			if (!(sawCnc != null && tree != null))return;
			if (!tree.NODE_SetAsCurrent(aperID)) return;
			sawCnc.ComputePlanesFromApertureForLogcabin(aperID, out plane1, out plane2);
		}

		/// <summary>
		/// Computes the aperture's two planes, reads its HrbWidth and HrbHeight into aperWidth and
		/// aperHeight, then moves the planes apart by half the height each.
		/// </summary>
		public void SetApertureVerticalParams(out EqPlane plane1, out EqPlane plane2, ref double aperWidth, ref double aperHeight, NCTreeStructW tree, int aperID, SawMillCNC sawCnc)
		{
			plane1 = plane2 = null;
			if (!(sawCnc != null && tree != null))return;
			if (!tree.NODE_SetAsCurrent(aperID)) return;
			sawCnc.ComputePlanesFromAperture(aperID, out plane1, out plane2);

			GetAttributes(ref aperWidth, ref aperHeight, aperID, tree);

			// With aperHeight 1200, plane1 is displaced by -600 and plane2 by +600, giving a 1200
			// gap centred on the original planes; this relies on GetAttributes having filled
			// aperHeight first.
			plane1.InParallelDisplace(-1.0 * 0.5 * aperHeight);
			plane2.InParallelDisplace(0.5 * aperHeight);
		}

		#region SIPs

		public double GetTrimmerWidth(int aperID, int layerID, ref longArrayW ids, int machineNumber)
		{
			return GetTrimmerWidth(aperID, layerID, mOrigTree, ref ids, machineNumber, false);
		}

		public double GetTrimmerWidth(int aperID, int layerID, NCTreeStructW tree, ref longArrayW ids, int machineNumber, bool getParabetFillers)
		{
			double timberHeightDummy = 0.0;
			return GetTrimmerWidth(aperID, layerID, tree, ref ids, machineNumber, getParabetFillers, ref timberHeightDummy);
		}

		/// <summary>
		/// Sums the height of every timber of the given machine number in the layer whose AperCount
		/// attribute equals the aperture's, and returns the matching ids in ids.
		/// </summary>
		public double GetTrimmerWidth(int aperID, int layerID, NCTreeStructW tree, ref longArrayW ids, int machineNumber, bool getParabetFillers, ref double timberHeight)
		{
			try
			{
				if (!tree.NODE_SetCurrent(aperID)) return 0.0;
				// The aperture's AperCount is the key that links timbers to it; a negative value
				// means no usable link and yields 0.0.
				int aperCnt = TreeHelper.GetAttLong(tree, aperID, "AperCount");
				if (aperCnt < 0) return 0.0;

				if (!tree.NODE_SetCurrent(layerID)) return 0.0;
				longArrayW timbers = GetTimbers(layerID, machineNumber, tree);
				if (timbers == null || timbers.Count < 1) return 0.0;

				double size = 0.0;
				// ids is replaced by a new array only after the layer has timbers; on early
				// returns the caller's array is left as it was.
				ids = new longArrayW();
				int tCnt = timbers.Count;

				TimberParams tp;

				for (int i = 0; i < tCnt; i++)
				{
					int tId = timbers.ItemVal(i);
					if (!tree.NODE_SetCurrent(tId)) continue;

					int aperCnt2 = TreeHelper.GetAttLong(tree, tId, "AperCount");

					if (aperCnt == aperCnt2)
					{
						if (machineNumber == 10131)
						{
							AttributeW pABet = tree.NODE_AttribGet("parabet");
							// && binds tighter than ||, so a timber is skipped when the presence
							// of the parabet attribute disagrees with getParabetFillers: parabet
							// fillers are collected only when requested, and ordinary ones only
							// when not.
							if (getParabetFillers && pABet == null || !getParabetFillers && pABet != null)
								continue;
						}
						else if (machineNumber == 10125)
						{
							AttributeW pLintel = tree.NODE_AttribGet("lintel");
							// Same filter as for 10131, keyed on the lintel attribute for machine
							// number 10125.
							if (getParabetFillers && pLintel == null || !getParabetFillers && pLintel != null)
								continue;
						}

						tp = GetTimberParams(tId, tree);
						size += tp.height;
						ids.Add(tId);
						// timberHeight takes the width of the last matching timber, so with
						// several matches only the final one counts.
						timberHeight = tp.width;
					}
				}
				// Two matching timbers with heights 60 and 80 give a result of 140.
				return size;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return 0.0;
			}

		}
		#endregion

		#region Walls

		public bool IsOutsideOrInsideWall(int wallId, ref string sWallName)
		{
			return IsOutsideOrInsideWall(mOrigTree, wallId, ref sWallName);
		}

		/// <summary>
		/// Returns true when the wall's outside-wall attribute, whose name comes from the resource
		/// manager, holds exactly "true"; the wall name is returned with any trailing wall number
		/// stripped.
		/// </summary>
		public bool IsOutsideOrInsideWall(NCTreeStructW tree, int wallId, ref string sWallName)
		{
			try
			{
				if (!tree.NODE_SetAsCurrent(wallId)) return false;

				string sName = tree.NODE_GetName();
				string outer = "true";
				string outSideWall = mPlug.GetStringFromResMan("OutsideWall");
				AttributeW outSideAtt = tree.NODE_AttribGet(outSideWall);
				// A missing attribute leaves strOuter null, and "true".CompareTo(null) is
				// positive, so such a wall counts as an inside wall.
				string strOuter = outSideAtt != null ? outSideAtt.cVal : null;

				AttributeW wallNumberAtt = tree.NODE_AttribGet("WandNr");
				if (wallNumberAtt != null) // only on new walls
				{
					string sNr = wallNumberAtt.cVal;
					sWallName = RemoveWallNumberFromString(sName, sNr);
				}
				else sWallName = sName;
				return AreTwoStringsTheSame(outer, strOuter);
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				// On an exception the wall is reported as an outside wall.
				return true;
			}
		}

		/// <summary>
		/// Strips the wall number and the single character before it from the end of the name;
		/// names that do not end with the number are returned unchanged.
		/// </summary>
		private string RemoveWallNumberFromString(string wallName, string wallNr)
		{
			try
			{

				if (!wallName.EndsWith(wallNr))
					return wallName;

				int end = wallNr.Length;
				int sCnt = wallName.Length;

				// For "Wall 3" with number "3": length 6, end 1, so Remove(4, 2) drops " 3" and
				// leaves "Wall".
				string retS = wallName.Remove(sCnt - end - 1, end + 1);
				return retS;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}
		

		/// <summary>
		/// Walks up to the enclosing 41010 wall, loads the stored wall definition for its name and
		/// outside flag, then overlays the tree's geometry and apertures onto that definition.
		/// </summary>
		public HRBWall GetXmlWall(int nodeID, NCTreeStructW tree, bool showMessage)
		{
			try
			{
				if (FindHRBWallFromPickedID(ref nodeID, tree))
				{
					string name = null;
					bool outSide = IsOutsideOrInsideWall(tree, nodeID, ref name);
					HRBWall wall = mPlug.HRBDefaultVals.LoadXmlWall(name, outSide);
					// Without a stored definition the user can be shown the NoLayers message and
					// the method returns null.
					if (wall == null)
					{
						if (showMessage)
							DevComponents.DotNetBar.MessageBoxEx.Show(mPlug.GetStringFromResMan("NoLayers"));
						return null;
					}
					return GetHRBWallFromTree(nodeID, tree, true, true, wall);
				}
				return null;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
				return null;
			}
		}

		private HRBWall GetHRBWallFromTree(int wallID, bool withApertures, bool withGlobalHigh)
		{
			return GetHRBWallFromTree(wallID, mOrigTree, withApertures, withGlobalHigh, true);
		}

		/// <summary>
		/// Builds a new HRBWall from the tree's own layers and then fills in geometry and apertures
		/// through the private overload.
		/// </summary>
		public HRBWall GetHRBWallFromTree(int wallID, NCTreeStructW tree, bool withApertures, bool withGlobalHigh, bool withLayers = true)
		{
			try
			{
				if (tree == null) return null;
				if (!tree.NODE_SetCurrent(wallID)) return null;

				int parentID = tree.NODE_GetParentID();
				if (!tree.NODE_SetAsCurrent(wallID)) return null;

				string sName = null;
				bool bOuterSide = IsOutsideOrInsideWall(tree, wallID, ref sName);
				// A wall without a name cannot be matched, so null is returned before any layer is
				// read.
				if (sName == null || sName.Length < 1) return null;

				longArrayW layerIDs = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
				// A wall with no layer in the 40000 to 40009 range is rejected even when
				// withLayers is false.
				if (layerIDs == null || layerIDs.Count < 1) return null;

				HRBWall wall = new HRBWall(sName);

				if (withLayers)
				{
					// Layer numbers start at 1 and only advance for layers that were read, so a
					// skipped layer leaves no gap in the numbering.
					int layerNumber = 1;

					for (int n = 0; n < layerIDs.Count; n++)
					{
						LayerParamObject lObj = GetLayerParams(layerIDs.ItemVal(n), tree, layerNumber);
						if (lObj == null) continue;
						layerNumber++;
						wall.myLayers.Add(lObj);
					}
				}

				return GetHRBWallFromTree(wallID, tree, withApertures, withGlobalHigh, wall);
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}


		/// <summary>
		/// Fills position, size, attributes, wall number and optionally apertures into an existing
		/// wall; shared by the tree-built and the stored-definition paths.
		/// </summary>
		private HRBWall GetHRBWallFromTree(int wallID, NCTreeStructW tree, bool withApertures, bool withGlobalHigh, HRBWall wall)
		{
			try
			{
				if (tree == null || wall == null) return null;
				if (!tree.NODE_SetCurrent(wallID)) return null;

				int parentID = tree.NODE_GetParentID();
				if (!tree.NODE_SetAsCurrent(wallID)) return null;

				int layerNum = tree.NODE_GetLayerNumber();

				double wallWidth = 0.0;
				double wallHeight = 0.0;
				double wallLength = 0.0;

				// The wall's axis and its Y, Z and X sizes come from one FormularCut; a null axis
				// aborts the whole wall.
				EqRay axis = GetWallPointsAndParams(wallID, tree, ref wallWidth, ref wallHeight, ref wallLength);
				if (axis == null) return null;

				string sName = null;
				bool bOuterSide = IsOutsideOrInsideWall(tree, wallID, ref sName);
				if (sName == null || sName.Length < 1) sName = "Wand";

				wall.mbOutSide = bOuterSide;
				wall.mLayerIndex = layerNum;

				if (tree.NODE_SetCurrent(wallID))
				{
					// The attribute array is sized to the node's attribute count, and a null
					// attribute leaves its slot null instead of shifting later entries.
					wall.mAttributs = new AttributeW[tree.NODE_AttribCnt()];
					for (int i = 0; i < tree.NODE_AttribCnt(); i++)
					{
						AttributeW wait_attrW = tree.NODE_AttribGet(i);
						if (wait_attrW == null) continue;
						wall.mAttributs[i] = wait_attrW;
					}
				}

				string wallnumberS = TreeHelper.GetAttString(tree, wallID, "WandNr");
				// The WandNr attribute is required; an empty value returns null, and a non-numeric
				// one throws and is logged.
				if (wallnumberS.Length < 1) return null;
				int iWallNumber = int.Parse(wallnumberS);

				wall.WallNumber = iWallNumber;
				wall.mRaltaLiaWallID = wallID;
				wall.mParentID = parentID;

				if (withApertures)
				{
					wall.mWinCol = InitializeWindowCollectionNEW(wallID, tree);
					wall.mDoorCol = InitializeDoorCollectionNEW(wallID, tree);
					// ApertureToCreate is set only when at least one window or door was found; it
					// is never cleared here.
					if (wall.mWinCol != null && wall.mWinCol.Count > 0 || wall.mDoorCol != null && wall.mDoorCol.Count > 0)
						wall.ApertureToCreate = true;
				}

				wall.WallHight = wallHeight;
				wall.WallWidth = wallWidth;

				double Globalhigh = 0.0;
				// When withGlobalHigh is false, the Z shifts of the parent storey and building
				// section are subtracted so coordinates are relative to the storey; with shifts
				// 2800 and 0, an axis at Z 2800 becomes Z 0.
				if (!withGlobalHigh)
					Globalhigh = GetBuildsectionAndStoreyNiveau(tree, wallID);

				wall.StartCoordinate = axis.NewP1;
				wall.StartCoordinate.Z -= Globalhigh;
				wall.EndCoordinate = axis.NewP2;
				wall.EndCoordinate.Z -= Globalhigh;
				// Length and angle are computed after both end points are final, since they depend
				// on them.
				wall.ComputeWallLenght();
				wall.ComputeWallAngle(wallID, tree);
				return wall;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		#endregion

		#region Layer
		/// <summary>
		/// Turns a layer node into a LayerParamObject, reading its type from the machine number,
		/// its thickness and offset from parameters and movements, and its timber, partition, sill
		/// and nailing settings from attributes.
		/// </summary>
		public LayerParamObject GetLayerParams(int layerID, NCTreeStructW tree, int layerNum)
		{
			try
			{
				if (tree.NODE_SetAsCurrent(layerID) == false) return null;
				int machNr = tree.NODE_GetMachineNumber();


				IHrbWall.eILayerTypes pLayerType = TreeHelper.LayerTypeFromMachineNumber(machNr);
				LayerParamObject lpo = new LayerParamObject(tree.NODE_GetName(), false);

				TimberParams tpLayer = GetTimberParams(layerID, tree);
				lpo.LayerThick = tpLayer.height;

				double dMoveX = 0.0;
				double dMoveZ = 0.0;
				double dMoveY = 0.0;

				// The helper's second output lands in dMoveZ and its third in dMoveY; those are
				// the values used for LayerOffset and LayerStartZ below.
				TreeHelper.GetPointMovements(ref dMoveX, ref dMoveZ, ref dMoveY, layerID, tree);
				if (pLayerType == IHrbWall.eILayerTypes.ElementCreation)
					// Only special for Brettsperrholz, because layer is arbitrarily centered
					lpo.LayerOffset = dMoveZ;
				else
					lpo.LayerOffset = dMoveZ - 0.5 * tpLayer.height;

				lpo.LayerStartZ = dMoveY;
				lpo.LayerTyp = pLayerType;
				lpo.LayerNum = layerNum;

				// BauteilMat takes priority; Material is read only when BauteilMat is empty.
				string string_param = TreeHelper.GetAttString(tree, layerID, "BauteilMat");
				if (string_param.Length > 0) lpo.mMatName = string_param;
				else
				{
					string_param = TreeHelper.GetAttString(tree, layerID, "Material");
					if (string_param.Length > 0) lpo.mMatName = string_param;
				}

				string_param = TreeHelper.GetAttString(tree, layerID, "Breite");
				// Each numeric attribute is parsed only when non-empty; a present but non-numeric
				// value throws and drops the whole layer to null.
				if (string_param.Length > 0) lpo.TimberWidth = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "Hoehe");
				if (string_param.Length > 0) lpo.TimberHeight = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberQuill");
				if (string_param.Length > 0) lpo.TimberQuill = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberChamber");
				if (string_param.Length > 0) lpo.TimberChamber = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberType");
				if (string_param.Length > 0) lpo.TimberType = XMLMan.StringAsComponentDimType(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberTypeName");
				if (string_param.Length > 0) lpo.TimberName = string_param;

				string_param = TreeHelper.GetAttString(tree, layerID, "RhombusType");
				if (string_param.Length > 0) lpo.RhombusType = string_param;

				string_param = TreeHelper.GetAttString(tree, layerID, "SchichtUeOb");
				if (string_param.Length > 0) lpo.LayerHight = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "Teilung");
				if (string_param.Length > 0) lpo.ThePartition = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "ErsteTeilung");
				if (string_param.Length > 0) lpo.PartitionStart = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberQuill");
				if (string_param.Length > 0) lpo.TimberQuill = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberChamber");
				if (string_param.Length > 0) lpo.TimberChamber = Double.Parse(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberType");
				if (string_param.Length > 0) lpo.TimberType = XMLMan.StringAsComponentDimType(string_param);

				string_param = TreeHelper.GetAttString(tree, layerID, "TimberTypeName");
				if (string_param.Length > 0) lpo.TimberName = string_param;

				string_param = TreeHelper.GetAttString(tree, layerID, "RhombusType");
				if (string_param.Length > 0) lpo.RhombusType = string_param;

				// An unknown partition type falls back to vertical inside getPartitionType.
				string partitionType = TreeHelper.GetAttString(tree, layerID, "TeilungsTyp");
				if (partitionType.Length > 0) lpo.PartitionType = getPartitionType(partitionType);

				if (lpo.LayerTyp == IHrbWall.eILayerTypes.LogCabinCreation)
				{
					string_param = TreeHelper.GetAttString(tree, layerID, "AnzahlRaehm");
					if (string_param.Length > 0) lpo.AmntSummer = Double.Parse(string_param);

					string_param = TreeHelper.GetAttString(tree, layerID, "HoeheRaehm");
					if (string_param.Length > 0) lpo.SummerHight = Double.Parse(string_param);

					string_param = TreeHelper.GetAttString(tree, layerID, "SummerWidth");
					if (string_param.Length > 0) lpo.SummerWidth = Double.Parse(string_param);

					string_param = TreeHelper.GetAttString(tree, layerID, "SummerQuill");
					if (string_param.Length > 0) lpo.SummerQuill = Double.Parse(string_param);

					string_param = TreeHelper.GetAttString(tree, layerID, "SummerChamber");
					if (string_param.Length > 0) lpo.SummerChamber = Double.Parse(string_param);

					string_param = TreeHelper.GetAttString(tree, layerID, "SummerType");
					if (string_param.Length > 0) lpo.SummerType = XMLMan.StringAsComponentDimType(string_param);

					string_param = TreeHelper.GetAttString(tree, layerID, "SummerTypeName");
					if (string_param.Length > 0) lpo.SummerName = string_param;

					// A stored Sills string is used as is; otherwise a sills string is assembled
					// from the separate per-sill attributes.
					string_param = TreeHelper.GetAttString(tree, layerID, "Sills");
					if (!string.IsNullOrEmpty(string_param))
					{
						lpo.SetSillsFromString(string_param);
					}
					else
					{
						string sills = "";

						string_param = TreeHelper.GetAttString(tree, layerID, "AnzahlSchwelle");
						// Without AnzahlSchwelle no sill is built and an empty string is passed
						// on.
						if (string_param.Length > 0)
						{
							int aSchw = int.Parse(string_param);

							string_param = TreeHelper.GetAttString(tree, layerID, "HoeheSchwelle");
							double hSchw = 0.0;
							if (string_param.Length > 0) hSchw = double.Parse(string_param);
							string_param = TreeHelper.GetAttString(tree, layerID, "SillWidthY");
							double sillY = 0.0;
							if (string_param.Length > 0) sillY = double.Parse(string_param);
							else sillY = lpo.LayerThick;
							string_param = TreeHelper.GetAttString(tree, layerID, "SillChamber");
							double chamfer = 0.0;
							if (string_param.Length > 0) chamfer = double.Parse(string_param);
							string_param = TreeHelper.GetAttString(tree, layerID, "SillType");
							DoubleEdit.eComponentDimType typeSill = default(DoubleEdit.eComponentDimType);

							if (string_param.Length > 0) typeSill = XMLMan.StringAsComponentDimType(string_param);
							string_param = TreeHelper.GetAttString(tree, layerID, "SillTypeName");
							string nameTyp = "";
							if (string_param.Length > 0) nameTyp = string_param;
							string_param = TreeHelper.GetAttString(tree, layerID, "SillQuill");
							double fein = 0.0;
							if (string_param.Length > 0) fein = double.Parse(string_param);

							// Builds aSchw identical entries joined by ':' with no trailing
							// separator; with aSchw 2 the string has two entries and one ':'.
							for (int i = 0; i < aSchw; i++)
							{
								// Format : Name;Height;Width;Quill;Cham;offset;Type;Mat
								sills += nameTyp + ";" + hSchw + ";" + sillY + ";" + fein + ";" + chamfer + ";0;" + typeSill + ";" + lpo.mMatName;
								if (i < aSchw - 1) sills += ":";
							}
						}
						lpo.SetSillsFromString(sills);
					}
				}
				else if (lpo.LayerTyp == IHrbWall.eILayerTypes.NailingCreation)
				{
					// The first two characters are parsed as the tool id and everything from index
					// 3 on as a number scaled by 0.1, so "07 150" gives tool 7 and nail spacing
					// 15.
					string w_nailParam = tree.NODE_AttribGet("NailContour", -1);
					if (w_nailParam != null)
					{
						lpo.mToolId = System.Int32.Parse(w_nailParam.Substring(0, 2));
						lpo.mNailSpace = System.Double.Parse(w_nailParam.Remove(0, 3)) * 0.1;
					}
				}

				int layerReferenceAttribut = TreeHelper.GetAttLong(tree, layerID, "Ref-Schicht");
				// Only the value 1 marks the layer as reference for the partition; any other
				// value, including a missing attribute, clears it.
				if (layerReferenceAttribut == 1)
				{
					lpo.RefForPartitionLayer = true;
				}
				else
				{
					lpo.RefForPartitionLayer = false;
				}

				// The last argument selects window enlargement with true and door enlargement with
				// false.
				HRBDefaults.ApertureEnlargement.SetMemberFromTreeLayer(tree, layerID, (HRBDefaults.ApertureEnlargement)lpo.GetWindowEnlargement(), true);
				HRBDefaults.ApertureEnlargement.SetMemberFromTreeLayer(tree, layerID, (HRBDefaults.ApertureEnlargement)lpo.GetDoorEnlargement(), false);

				LogcabinApertureParam.SetMemberFromTreeLayer(tree, layerID, lpo.mLogcabinParam);
				lpo.LogType = TreeHelper.GetAttString(tree, layerID, "LogType");
				// QZ and FB are optional and only set QuillHeight and ChamfWidth when non-empty.
				string_param = TreeHelper.GetAttString(tree, layerID, "QZ");
                if (string_param != "")
                {
                    lpo.QuillHeight = double.Parse(string_param);
                }

                string_param = TreeHelper.GetAttString(tree, layerID, "FB");
                if (string_param != "")
                {
                    lpo.ChamfWidth = double.Parse(string_param);
                }
				return lpo;
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
				return null;
			}
		}

		/// <summary>
		/// Maps the stored partition text to the enum; matching is case-sensitive and any other
		/// text becomes vertical.
		/// </summary>
		private IHrbWall.eIPartition getPartitionType(string type)
		{
			switch (type)
			{
				case "vertical":
					return IHrbWall.eIPartition.vertical;
				case "angle":
					return IHrbWall.eIPartition.angle;
				case "horizontal":
					return IHrbWall.eIPartition.horizontal;
				case "nothing":
					return IHrbWall.eIPartition.nothing;
				default:
					return IHrbWall.eIPartition.vertical;
			}
		}
		#endregion

		#region Build section / Storey


		/// <summary>
		/// Returns the sum of the Z movements of the wall's parent storey and parent building
		/// section, which GetHRBWallFromTree subtracts from the wall's end points.
		/// </summary>
		public double GetBuildsectionAndStoreyNiveau(NCTreeStructW tree, int wallID)
		{
			try
			{
				if (tree == null) return 0.0;

				string bsName = null;
				int bsID = TreeHelper.GetParentBuildingSectionID(tree, wallID, out bsName);
				string sName = null;
				int storeyID = TreeHelper.GetParentStoreyID(tree, wallID, out sName);

				double globalZShift = 0.0;

				double shiftXStorey = 0.0;
				double shiftYStorey = 0.0;
				double shiftZStorey = 0.0;

				double shiftXBS = 0.0;
				double shiftYBS = 0.0;
				double shiftZBS = 0.0;


				TreeHelper.GetPointMovements(ref shiftXStorey, ref shiftYStorey, ref shiftZStorey, storeyID, tree);
				TreeHelper.GetPointMovements(ref shiftXBS, ref shiftYBS, ref shiftZBS, bsID, tree);

				globalZShift = shiftZStorey + shiftZBS;
				return globalZShift;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return 0.0;
			}
		}
		#endregion

		/// <summary>
		/// Splices a buffer tree into the original: the buffer's root must be selectable, its ids
		/// are moved using newWallId and the original's last id, and only then is the picked bough
		/// replaced.
		/// </summary>
		public void UpdateTheTree(NCTreeStructW pufTree, NCTreeStructW origTree, int pickedID, int newWallId, bool isToRebuild)
		{
			try
			{
				if (pufTree == null) return;
				if (!pufTree.NODE_SetAsCurrent(0)) return;
				int wait_id = newWallId;
				// The ids are moved before BOUGH_Replace so the replacement works on the
				// renumbered buffer; both calls read origTree.GetLastID at the time they run.
				pufTree.MoveIDs(wait_id, origTree.GetLastID());
				origTree.BOUGH_Replace(pickedID, pufTree, origTree.GetLastID());
				if (isToRebuild)
					mPlug.Raltalia.RebuildAllFromPlugin();
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Asks FormularCut for the axis with the wall's Y size as first argument, whereas
		/// GetWallPoints uses the parameterless axis.
		/// </summary>
		public EqRay GetWallInsidePoints(int wallId, NCTreeStructW tree)
		{
			try
			{
				FormularCut fc = new FormularCut(tree, wallId, default(ePageTypes));
				double sizeY = fc.sizeY;
				EqRay axis = fc.GetAxis(sizeY, 0.0);

				return axis;

			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		/// <summary>
		/// Returns the default axis and reports the wall's Y, Z and X sizes as thickness, height
		/// and length.
		/// </summary>
		internal EqRay GetWallPointsAndParams(int wallId, NCTreeStructW tree, ref double thick, ref double height, ref double length)
		{
			try
			{
				FormularCut fc = new FormularCut(tree, wallId, default(ePageTypes));
				thick = fc.sizeY;
				height = fc.sizeZ;
				length = fc.sizeX;

				EqRay axis = fc.GetAxis();

				return axis;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		public EqRay GetWallPoints(int wallId)
		{
			return GetWallPoints(wallId, mOrigTree);
		}

		public EqRay GetWallPoints(int wallId, NCTreeStructW tree)
		{
			try
			{
				FormularCut fc = new FormularCut(tree, wallId, default(ePageTypes));
				EqRay axis = fc.GetAxis();
				return axis;

			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		// This one creates axis on the outside of the layer !
		public EqRay GetLayerOutsidePoints(int timberID, int wallID)
		{
			return GetLayerOutsidePoints(timberID, wallID, mOrigTree);
		}

		/// <summary>
		/// Uses the wall node's matrix so the returned ray is in global coordinates.
		/// </summary>
		public EqRay GetLayerOutsidePoints(int timberID, int wallID, NCTreeStructW tree)
		{
			try
			{
				Matrix43W wallMatrix = tree.NODE_GetMatrix(wallID);

				EqRay axisLOut = GetLayerOutsideCoordinateGlobal(timberID, new Matrix43(wallMatrix), tree);
				return axisLOut;

			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		/// <summary>
		/// Builds a ray in wall-local coordinates along X, from the timber's X shift over its full
		/// section length, at the timber's Y shift and Z 0, and transforms both ends by the wall
		/// matrix.
		/// </summary>
		public EqRay GetLayerOutsideCoordinateGlobal(int timberId, Matrix43 wallMatrix, NCTreeStructW tree)
		{
			try
			{
				tree.NODE_SetCurrent(timberId);
				// The section length is read from the current node, so NODE_SetCurrent must come
				// first.
				double fullSectionLength = tree.NODE_ParameterGet(-1, 0);
				double xShiftL = 0.0;
				double yShiftL = 0.0;
				double zShiftL = 0.0;

				TreeHelper.GetPointMovements(ref xShiftL, ref yShiftL, ref zShiftL, timberId, tree);

				int machNr = tree.NODE_GetMachineNumber();

				// For every machine number except 40007 the ray is moved by half the plate
				// thickness in -Y; for a 40007 node the Y shift is used unchanged.
				if (machNr != 40007)
					yShiftL -= (tree.PLATE_GetThickness(-1) * 0.5);
				
				VecXYZ xyzNstart = new VecXYZ(xShiftL, yShiftL, 0);
				// With X shift 200 and section length 1000 the local ray runs from X 200 to X
				// 1200.
				VecXYZ xyzNend = new VecXYZ(xShiftL + fullSectionLength, yShiftL, 0);

				VecXYZ start = wallMatrix.MultPoint(xyzNstart);
				VecXYZ end = wallMatrix.MultPoint(xyzNend);

				EqRay axisL = new EqRay(true, start, end);

				return axisL;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		#region Methods

		/// <summary>
		/// Ordinal-by-culture comparison through CompareTo; name1 must not be null, while a null
		/// name2 yields false.
		/// </summary>
		public bool AreTwoStringsTheSame(string name1, string name2)
		{
			if (name1.CompareTo(name2) == 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Deletes the given timber kind in each layer of the wall; returns true once layers exist,
		/// whether or not any layer had such timbers.
		/// </summary>
		public bool DeleteTimbersFromAllLayersOfTheWall(int wallId, int machineNumber, NCTreeStructW tree, bool withTessel)
		{
			try
			{
				longArrayW layerIDs = GetWallLayers(wallId, tree);
				if (layerIDs == null || layerIDs.Count < 1) return false;

				for (int i = 0; i < layerIDs.Count; i++)
				{
					DeleteTimbersFromLayer(layerIDs.ItemVal(i), machineNumber, tree, withTessel);
				}
				return true;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return false;
			}
		}

		/// <summary>
		/// Returns false only when the layer cannot be selected or has no matching timbers; timbers
		/// that cannot be selected are skipped.
		/// </summary>
		public bool DeleteTimbersFromLayer(int layerId, int machineNumber, NCTreeStructW tree, bool withTessel)
		{
			try
			{
				if (!tree.NODE_SetAsCurrent(layerId)) return false;

				longArrayW timbers = GetTimbers(layerId, machineNumber, tree);
				if (timbers == null || timbers.Count < 1) return false;

				int tNr =timbers.Count;

				for (int i = 0; i < timbers.Count; i++)
				{
					int tId = timbers.ItemVal(i);
					if (!tree.NODE_SetAsCurrent(tId)) continue;
					// The tessel object is removed while the node still exists, before the bough
					// itself is deleted.
					if (withTessel)
						mPlug.Raltalia.DeleteTesselObjFromTree(tId);
					tree.BOUGH_Delete(tId);
				}
				return true;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return false;
			}
		}

		/// <summary>
		/// Deletes every aperture node with machine number 30002 or 30003 below the wall, together
		/// with its bough.
		/// </summary>
		public void DeleteAllNEWApersInWall(int wallID, NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return;

				intCollection aperIDs = new intCollection();
				aperIDs.Add(30003);
				aperIDs.Add(30002);
				longArrayW apers = GetTimbers(wallID, aperIDs, tree);
				if (apers == null || apers.Count < 1) return;

				for (int i = 0; i < apers.Count; i++)
				{
					tree.BOUGH_Delete(apers.ItemVal(i));
				}

				return;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// For each aperture below the wall, collects its machine-301 descendants carrying the
		/// aperture's AperCount and deletes them.
		/// </summary>
		public void DeleteAllPlateMachineUnitsNEW(int wallID, NCTreeStructW tree)
		{
			try
			{
				intCollection aperIDs = new intCollection();
				aperIDs.Add(30003);
				aperIDs.Add(30002);
				longArrayW apers = GetTimbers(wallID, aperIDs, tree);
				if (apers == null || apers.Count < 1) return;
				int aperNr = apers.Count;

				// toRemoveIDs is created once outside the loop, so ids gathered for earlier
				// apertures stay in it while later apertures are processed.
				intCollection toRemoveIDs = new intCollection();

				for (int i = 0; i < aperNr; i++)
				{
					int aperID = apers.ItemVal(i);
					if (!tree.NODE_SetCurrent(aperID)) continue;

					int aperCnt = TreeHelper.GetAttLong(tree, aperID, "AperCount");
					longArrayW allTimbers = GetTimbers(aperID, 301, tree);
					if (allTimbers == null || allTimbers.Count < 1) continue;

					int tNr = allTimbers.Count;
					for (int j = 0; j < tNr; j++)
					{
						int tID = allTimbers.ItemVal(j);
						int aperCnt2 = TreeHelper.GetAttLong(tree, tID, "AperCount");
						if (aperCnt == aperCnt2)
							toRemoveIDs.Add(tID);
					}

					if (toRemoveIDs.Count > 0)
					{
						for (int j = 0; j < toRemoveIDs.Count; j++)
						{
							tree.BOUGH_Delete(toRemoveIDs[j].mVal);
						}
					}
				}
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		public void DeleteAllLayersFromWall(int wallID, NCTreeStructW tree)
		{
			try
			{
				longArrayW layerIDs = GetWallLayers(wallID, tree);
				if (layerIDs == null || layerIDs.Count < 1) return;

				int layerNr = layerIDs.Count;

				for (int i = 0; i < layerNr; i++)
				{
					tree.BOUGH_Delete(layerIDs.ItemVal(i));
				}
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Builds a Window for each machine-30002 node that can be selected; the collection is
		/// created lazily, so a wall with no selectable window returns null rather than an empty
		/// collection.
		/// </summary>
		public HrbWalls.WindowCollection InitializeWindowCollectionNEW(int wallId, NCTreeStructW tree)
		{
			try
			{
				HrbWalls.WindowCollection windowCollection = null;

				longArrayW windows = GetTimbers(wallId, 30002, tree);
				if (windows == null) return null;

				for (int i = 0; i < windows.Count; i++)
				{
					int id = windows.ItemVal(i);
					if (tree.NODE_SetAsCurrent(id) == false) continue;
					if (windowCollection == null)
						windowCollection = new HrbWalls.WindowCollection();

					HrbWalls.Window newWindow = new HrbWalls.Window();

					// The window reads its own values from the tree and calls back into this
					// finder for shared lookups.
					newWindow.SetApertureValuesFromTree(tree, id, this, mPlug, true);
					windowCollection.AddAperture(newWindow);
				}
				return windowCollection;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		/// <summary>
		/// Reads an aperture's frame, door slab, frame offset, wing rows, wing shapes and bar
		/// counts from its machine-80014 wing nodes, then its window board and border.
		/// </summary>
		internal void SetApertureVisualisation(NCTreeStructW tree, int aperID, Aperture aper)
		{
			try
			{
				longArrayW wings = tree.BOUGH_GetTreeIDArray(aperID, 80014, 80014);

				AttributeW att = null;
				if (wings.Count > 0)
				{
					tree.NODE_SetCurrent(wings.ItemVal(0));
					// WithFrame becomes true if the first wing has clients; only when it has none
					// are the other wings' client counts added, and only then are machine-30004
					// nodes counted.
					int refCnt = tree.NODE_ClientGetCnt();
					if (refCnt == 0)
					{
						for (int i = 1; i < wings.Count; i++)
						{
							tree.NODE_SetCurrent(wings.ItemVal(i));
							refCnt += tree.NODE_ClientGetCnt();
						}
					}
					if (refCnt == 0)
					{
						longArrayW frameM = tree.BOUGH_GetTreeIDArray(aperID, 30004, 30004);
						refCnt = frameM.Count;
					}

					aper.WithFrame = refCnt > 0;

					if (aper is HrbWalls.Door)
					{
						longArrayW createDoorSlab = tree.BOUGH_GetTreeIDArray(aperID, 30014, 30014);
						((HrbWalls.Door)aper).mCreateDoorSlab = createDoorSlab.Count == 0 ? false : true;
					}

					// Displace is read from whichever node is current after the frame check: the
					// first wing when it had clients, otherwise the last wing.
					att = tree.NODE_AttribGet("Displace");
					// A missing Displace attribute means a centred frame; a present one gives the
					// displacement.
					if (att == null) aper.mFrameCenter = true;
					else
					{
						aper.mFrameCenter = false;
						aper.mFrameDisplacement = double.Parse(att.cVal);
					}


				}
				int row = -1;
				// A non-empty timberParam holds displacement, height and width separated by ';'
				// and overrides the frame displacement read above.
				string sWingRowparam = tree.NODE_AttribGet("timberParam", aperID);
				if (sWingRowparam != null)
				{
					if (sWingRowparam.Length > 0)
					{
						aper.mFrameDisplacement = double.Parse(sWingRowparam.Split(';')[0]);
						aper.mFrameHeight = double.Parse(sWingRowparam.Split(';')[1]);
						aper.mFrameWidth = double.Parse(sWingRowparam.Split(';')[2]);
					}
				}

				ApertureWingRow theWr = null;

				for (int i = 0; i < wings.Count; i++)
				{
					tree.NODE_SetCurrent(wings.ItemVal(i));


					// Wings without a SwingWing attribute contribute nothing to rows, shapes or
					// bars.
					if (tree.NODE_AttribGet("SwingWing") == null) continue;


					ApertureWing aW = new ApertureWing();

					int pos = 0;
					AttributeW wait_att = null;

					// Reads open0, open1, and so on until the first missing index; a gap ends the
					// list, so open0 and open2 without open1 yield one entry.
					do
					{
						wait_att = tree.NODE_AttribGet("open" + pos.ToString());
						if (wait_att != null)
							aW.Opens.Add(new ApertureWingOpen(wait_att.cVal));
						pos++;
					}
					while (wait_att != null);

					wait_att = tree.NODE_AttribGet("Row");
					// The first wing always starts row 0 regardless of its Row attribute; later
					// wings start a new row only when their Row value differs from the current
					// one, so Row values 0, 0, 1 give two rows.
					if (theWr == null)
					{
						theWr = new ApertureWingRow();
						aper.WingRows.Add(theWr);
						row = 0;
					}
					else if (wait_att != null)
					{
						int wwTemp = int.Parse(wait_att.cVal);
						if (row != wwTemp)
						{
							// New wingrow
							theWr = new ApertureWingRow();
							aper.WingRows.Add(theWr);
							row = wwTemp;
						}
					}

					wait_att = tree.NODE_AttribGet("w");
					// A wing without w marks its row as using equal widths; with w it keeps its
					// own width.
					if (wait_att == null)
						theWr.mUseSameWingWidth = true;
					else
					{
						theWr.mUseSameWingWidth = false;
						aW.Width = double.Parse(wait_att.cVal);
					}

					wait_att = tree.NODE_AttribGet("h");
					// A wing without h switches the whole aperture to equal row heights; the flag
					// is set per wing, so the last wing decides.
					if (wait_att == null)
					{
						aper.mUseSameWingRowHeight = true;
					}
					else
					{
						aper.mUseSameWingRowHeight = false;
						theWr.Height = aW.Height = double.Parse(wait_att.cVal);
					}

					aper.AddWing(theWr, aW);

					wait_att = tree.NODE_AttribGet("f");
					// Without f the wing is rectangular and its form size equals its own width and
					// height.
					if (wait_att == null)
					{
						aW.SetForm(HRBDefaults.eApertureForm.rectangle, false);
						aW.mHeightForm = aW.Height;
						aW.mWidthForm = aW.Width;
					}
					else
					{

						// Codes c, a and ab need no extra size, t and any unrecognised code read
						// both hf and wf, traL and traR read only hf, and f reads a free polygon.
						if (wait_att.cVal == "c") aW.SetForm(HRBDefaults.eApertureForm.circle, false);
						else if (wait_att.cVal == "a") aW.SetForm(HRBDefaults.eApertureForm.arc, false);
						else if (wait_att.cVal == "ab") aW.SetForm(HRBDefaults.eApertureForm.arcBottom, false);
						else if (wait_att.cVal == "t")
						{
							aW.SetForm(HRBDefaults.eApertureForm.triangle, false);
							aW.mHeightForm = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "hf");
							aW.mWidthForm = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "wf");
						}
						else if (wait_att.cVal == "f")
						{
							aW.SetForm(HRBDefaults.eApertureForm.free, false);

							// Get Points
							AttributeW att_poly = tree.NODE_AttribGet("polyPnts");
							aW.PolyPnts = new List<VecXYZ>();
							// polyPnts lists points separated by ';', each with X, Y and Z
							// separated by single spaces, such as "0 0 0;1000 0 0".
							string[] poly = att_poly.cVal.Split(';');
							for (int j = 0; j < poly.Length; j++)
							{
								string[] pnts = poly[j].Split(' ');
								aW.PolyPnts.Add(new VecXYZ(double.Parse(pnts[0]), double.Parse(pnts[1]), double.Parse(pnts[2])));
							}
						}
						else if (wait_att.cVal == "traL")
						{
							aW.SetForm(HRBDefaults.eApertureForm.trapezLeft, false);
							aW.mHeightForm = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "hf");
						}
						else if (wait_att.cVal == "traR")
						{
							aW.SetForm(HRBDefaults.eApertureForm.trapezRight, false);
							aW.mHeightForm = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "hf");
						}
						else
						{
							aW.SetForm(HRBDefaults.eApertureForm.rhomb, false);
							aW.mHeightForm = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "hf");
							aW.mWidthForm = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "wf");
						}
					}

					// The individual frame height and width are read only when isIndi is present.
					if (TreeHelper.GetAttString(tree, wings.ItemVal(i), "isIndi") != "")
					{
						// Sets individual frame       
						aW.IsIndividually = bool.Parse(TreeHelper.GetAttString(tree, wings.ItemVal(i), "isIndi"));
						aW.FrameHeight = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "ofh");
						aW.FrameWidth = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "ofw");
					}

					string doorIndi = TreeHelper.GetAttString(tree, wings.ItemVal(i), "createDoorHandleRod");
					if (doorIndi != "")
					{

						aW.CreateDoorHandleRod = bool.Parse(doorIndi);
						aW.ValueDoorHandleRod = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "valueDoorHandleRod");
					}

					aW.ApertureOpenProz = TreeHelper.GetAttDouble(tree, wings.ItemVal(i), "apertureOpenProz");

					int pl = TreeHelper.GetAttLong(tree, wings.ItemVal(i), "Placard");
					aW.mPlacard = HRBDefaults.DefaultHRBValues.GetPlacardTyp(pl);

					if (TreeHelper.GetAttLong(tree, wings.ItemVal(i), "SwingWing") == 1)
						aW.SwingWing = true;
					else aW.SwingWing = false;

					if (TreeHelper.GetAttLong(tree, wings.ItemVal(i), "AsWindow") == 1)
						aW.SetAsWindow = true;
					else aW.SetAsWindow = false;
					// Bars

					if ((aper is HrbWalls.Window || aW.SetAsWindow))
					{
						int start = 30005;
						if (!(aper is HrbWalls.Window))
							start = 30004;

						aW.CountVertBar = aW.CountHoriBar = 0;

						longArrayW barOfWings = tree.BOUGH_GetTreeIDArray(wings.ItemVal(i), start, start);

						if (aper is HrbWalls.Door)
						{
							longArrayW dWings = null;

							// An aperture that is a Door cannot also be a Window here, so the door
							// branch always searches machine 30006 below the wing's ancestor.
							if (aper is HrbWalls.Window)
								dWings = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(wings.ItemVal(i), 1), 30007, 30007);
							else
								dWings = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(wings.ItemVal(i), 1), 30006, 30006);

							// The loop sets j to twice i, so wing 3 takes entry 6 of dWings.
							int j = i;
							if (i != 0)
							{
								int ii = i;
								j = 0;
								while (ii > 0)
								{
									j += 2;
									ii--;
								}
							}

							barOfWings = tree.BOUGH_GetTreeIDArray(dWings.ItemVal(j), start, start);
						}

						if (barOfWings == null) continue;

						bool warned = false;
						for (int j = 0; j < barOfWings.Count; j++)
						{
							tree.NODE_SetAsCurrent(barOfWings.ItemVal(j));
							att = tree.NODE_AttribGet("spr");
							// Bars without spr are skipped; H counts as horizontal and any other
							// value as vertical.
							if (att == null)
							{
								if (warned) continue;
								warned = true;
							}
							else if (att.cVal == "H") aW.CountHoriBar++;
							else aW.CountVertBar++;
						}
					}
				}
				aper.Height = aper.Height;
				aper.Width = aper.Width;

				// Board and border are read after the wings and still run when the aperture has no
				// wings.
				SetApertureWinBoard(tree, aperID, aper);
				SetApertureBorder(tree, aperID, aper);
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Any node in the machine range 30010 to 30011 turns the board on, and its first node
		/// supplies material, thickness and overhang.
		/// </summary>
		internal void SetApertureWinBoard(NCTreeStructW tree, int aperID, Aperture aper)
		{
			try
			{
				longArrayW frames = tree.BOUGH_GetTreeIDArray(aperID,
				30010,
				30011);

				aper.mCreateBoard = frames.Count > 0;
				if (frames.Count == 0) return;

				tree.NODE_SetAsCurrent(frames.ItemVal(0));
				AttributeW att = tree.NODE_AttribGet("Material");
				if (att != null) aper.mMaterialBoard = att.cVal;

				double thick = TreeHelper.GetAttDouble(tree, frames.ItemVal(0), "thick");
				// A thickness of 0.1 or less keeps the aperture's existing board thickness.
				if (thick > 0.1) aper.mBoardThick = thick;

				if (tree.NODE_AttribGet("overhang") != null)
					aper.mBoardOverhang = TreeHelper.GetAttDouble(tree, frames.ItemVal(0), "overhang");
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		internal void SetApertureBorder(NCTreeStructW tree, int aperID, Aperture aper)
		{
			try
			{
				longArrayW frames = tree.BOUGH_GetTreeIDArray(aperID,
				30008,
				30009);

				// A front border is first assumed when more than three border nodes exist, but the
				// createFront attributes further down override this.
				aper.mCreateBorder = frames.Count > 0;
				aper.mCreateBorderFront = frames.Count > 3;

				if (frames.Count > 0)
				{
					int borderParent = tree.NODE_FindParent(frames.ItemVal(0),
						80016,
						80016);

					// set border existing params
					if (TreeHelper.GetAttLong(tree, borderParent, "BorderOut") == 0) aper.mCreateBOut = true;
					// BorderOut and BorderIn only switch their flags on when equal to 0; other
					// values leave the flags as they were.
					if (TreeHelper.GetAttLong(tree, borderParent, "BorderIn") == 0) aper.mCreateBIn = true;

					tree.NODE_SetAsCurrent(frames.ItemVal(0));
					AttributeW att = tree.NODE_AttribGet("Material");
					if (att != null) aper.mMaterialBorder = att.cVal;

					int pID = tree.NODE_GetParentID();

					// Each thickness or width is taken from the border nodes' parent only when
					// above 0.01, so zero or missing values keep the current ones.
					if (TreeHelper.GetAttDouble(tree, pID, "thick") > 0.01)
						aper.mBorderThick = TreeHelper.GetAttDouble(tree, pID, "thick");

					if (TreeHelper.GetAttDouble(tree, pID, "frontThick") > 0.01)
						aper.mBorderFrontThick = TreeHelper.GetAttDouble(tree, pID, "frontThick");

					if (TreeHelper.GetAttDouble(tree, pID, "frontWidth") > 0.01)
						aper.mBorderFrontWidth = TreeHelper.GetAttDouble(tree, pID, "frontWidth");

					if (TreeHelper.GetAttDouble(tree, pID, "frontThickTop") > 0.01)
						aper.mBorderFrontWidthTop = TreeHelper.GetAttDouble(tree, pID, "frontThickTop");

					if (TreeHelper.GetAttLong(tree, pID, "baseOnAttack") == 1)
						aper.BaseOnAttack = true;
					else
						aper.BaseOnAttack = false;

					//Attributes welche die Model regeln
					if (TreeHelper.GetAttLong(tree, pID, "createFront") == 1)
					{
						aper.mCreateBorderFrontOutside = true;
						aper.mCreateBorderFrontInside = true;
						aper.mCreateBorderFront = true;
					}
					else
					{
						aper.mCreateBorderFrontOutside = false;
						aper.mCreateBorderFrontInside = false;
						aper.mCreateBorderFront = false;
					}

					if (TreeHelper.GetAttLong(tree, pID, "createFrontOutside") == 1)
						aper.mCreateBorderFrontOutside = true;
					else
						aper.mCreateBorderFrontOutside = false;

					if (TreeHelper.GetAttLong(tree, pID, "createFrontInside") == 1)
						aper.mCreateBorderFrontInside = true;
					else
						aper.mCreateBorderFrontInside = false;
				}
				else
					aper.mCreateBorderFront = false;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Same lazy construction as for windows, over machine-30003 nodes, returning null when
		/// none can be selected.
		/// </summary>
		public HrbWalls.DoorCollection InitializeDoorCollectionNEW(int wallId, NCTreeStructW tree)
		{
			try
			{
				HrbWalls.DoorCollection doorCollection = null;

				longArrayW doors = GetTimbers(wallId, 30003, tree);
				if (doors == null) return null;

				for (int i = 0; i < doors.Count; i++)
				{
					int id = doors.ItemVal(i);
					if (tree.NODE_SetAsCurrent(id) == false) continue;

					if (doorCollection == null)
						doorCollection = new HrbWalls.DoorCollection();

					HrbWalls.Door newDoor = new HrbWalls.Door();
					newDoor.SetApertureValuesFromTree(tree, id, this, mPlug, true);
					doorCollection.AddAperture(newDoor);
				}
				return doorCollection;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return null;
			}
		}

		internal void FindFillerAndTrimmerMeasure(NCTreeStructW tree, int aperID, Aperture aper)
		{
			FindFillerAndTrimmerMeasure(tree.NODE_FindParent(aperID, 41010), tree, aperID, aper);
		}

		/// <summary>
		/// Measures fillers, side studs, parabet studs, lintels, free lintels and parabets of one
		/// aperture in the first 40001 layer of the wall, each as average width and count.
		/// </summary>
		internal void FindFillerAndTrimmerMeasure(int wallID, NCTreeStructW tree, int aperID, Aperture aper)
		{
			try
			{
				longArrayW accessTimbers = GetTimbers(wallID, 40001, tree);
				if (accessTimbers == null || accessTimbers.Count < 1) return;

				int accessTimberLayer = accessTimbers.ItemVal(0);
				longArrayW measureTimberIDS = null;
				double width = GetTrimmerWidth(aperID, accessTimberLayer, tree, ref measureTimberIDS, 10124, false);
				if (measureTimberIDS != null && measureTimberIDS.Count > 0)
				{
					// Width is the average per timber and the count is halved with integer
					// division: four fillers totalling 240 give width 60 and count 2, three give
					// count 1.
					aper.FillerWidth = width / measureTimberIDS.Count;
					aper.FillerCnt = measureTimberIDS.Count / 2;
				}
				else
					aper.FillerCnt = 0;

				measureTimberIDS = null;
				width = GetTrimmerWidth(aperID, accessTimberLayer, tree, ref measureTimberIDS, 10131, false);
				if (measureTimberIDS != null && measureTimberIDS.Count > 0)
				{
					aper.SideStudWidth = width / measureTimberIDS.Count;
					aper.SideStudCnt = measureTimberIDS.Count / 2;
				}
				else
					aper.SideStudCnt = 0;

				measureTimberIDS = null;
				width = GetTrimmerWidth(aperID, accessTimberLayer, tree, ref measureTimberIDS, 10131, true);
				if (measureTimberIDS != null && measureTimberIDS.Count > 0)
				{
					aper.SideStudParabetWidth = width / measureTimberIDS.Count;
					aper.SideStudParabetCnt = measureTimberIDS.Count / 2;
				}
				else
					aper.SideStudParabetCnt = 0;

				measureTimberIDS = null;
				width = GetTrimmerWidth(aperID, accessTimberLayer, tree, ref measureTimberIDS, 10125, false);
				if (measureTimberIDS != null && measureTimberIDS.Count > 0)
				{
					aper.LintelWidth = width / measureTimberIDS.Count;
					// Lintel and parabet counts are not halved, unlike filler and stud counts.
					aper.LintelCnt = measureTimberIDS.Count;
				}
				else
					aper.LintelCnt = 0;

				measureTimberIDS = null;
				double height = 0.0;
				// Only this call passes a height variable, so FreeLintelHeight is the width of the
				// last matching free lintel.
				width = GetTrimmerWidth(aperID, accessTimberLayer, tree, ref measureTimberIDS, 10125, true, ref height);

				if (measureTimberIDS != null && measureTimberIDS.Count > 0)
				{
					aper.FreeLintelWidth = width / measureTimberIDS.Count;
					aper.FreeLintelCnt = measureTimberIDS.Count;
					aper.FreeLintelHeight = height;

					// The out and above flags are read from the first free lintel only.
					tree.NODE_SetAsCurrent(measureTimberIDS.ItemVal(0));
					AttributeW flAtt = tree.NODE_AttribGet("out");
					if (flAtt != null)
						aper.FreeLintelOutside = true;
					else
						aper.FreeLintelOutside = false;

					flAtt = tree.NODE_AttribGet("above");
					if (flAtt != null)
						aper.FreeLintelAbove = true;
					else
						aper.FreeLintelAbove = false;
				}
				else
					aper.FreeLintelCnt = 0;

				measureTimberIDS = null;
				width = GetTrimmerWidth(aperID, accessTimberLayer, tree, ref measureTimberIDS, 10130, false);
				if (measureTimberIDS != null && measureTimberIDS.Count > 0)
				{
					aper.ParabetWidth = width / measureTimberIDS.Count;
					aper.ParabetCnt = measureTimberIDS.Count;
				}
				else
					aper.ParabetCnt = 0;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Returns true only when AperCount exists and parses to aperCnt; unparsable text is logged
		/// and gives false.
		/// </summary>
		private bool HasTheSameAperCount(int timberID, NCTreeStructW tree, int aperCnt)
		{
			try
			{
				if (!tree.NODE_SetAsCurrent(timberID)) return false;
				AttributeW aperName = tree.NODE_AttribGet("AperCount");
				if (aperName == null) return false;

				int reId = Int32.Parse(aperName.cVal);
				if (reId == aperCnt) return true;
				return false;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);

				return false;
			}
		}

		/// <summary>
		/// Inserts windows and then doors, each insertion working on the tree returned by the one
		/// before, and returns the final tree, or the input tree when there is nothing to insert.
		/// </summary>
		public NCTreeStructW InsertDoorsAndWindowsIntoWallNEW(bool IsCalledFromNemetschek, NCTreeStructW tree, int wallId, HrbWalls.WindowCollection winCol, HrbWalls.DoorCollection doorCol, out bool isApertureInWall)
		{
			isApertureInWall = false;

			try
			{
				if (winCol != null && winCol.Count > 0)
				{
					isApertureInWall = true;
					HrbCommands.Create.CmdCreateWindow cr = null;
					if (!IsCalledFromNemetschek)
						cr = new HrbCommands.Create.CmdCreateWindow(mPlug, false);
					else
						cr = new HrbCommands.Create.CmdCreateWindow(IsCalledFromNemetschek, mPlug, tree);

					cr.mWinCol = winCol;
					cr.mTimberFinder = this;
					int winID = -1;
					// Doors are inserted into the tree that window insertion returned, not the
					// input tree, so both end up in one tree.
					NCTreeStructW doortree = cr.InsertWindowIntoTreeNEW(wallId, 0, tree, true, out winID, true, true);

					if (doorCol != null && doorCol.Count > 0)
					{
						HrbCommands.Create.CmdCreateDoor drCr = null;
						if (!IsCalledFromNemetschek)
							drCr = new HrbCommands.Create.CmdCreateDoor(mPlug, false);
						else
							drCr = new HrbCommands.Create.CmdCreateDoor(IsCalledFromNemetschek, mPlug, tree);

						drCr.mDoorCol = doorCol;
						drCr.mTimberFinder = this;
						int doorID = -1;
						NCTreeStructW doortree2 = drCr.InsertDoorIntoTreeNEW(wallId, 0, doortree, true, out doorID, true, true);
						return doortree2;
					}
					return doortree;
				}
				else if (doorCol != null && doorCol.Count > 0)
				{
					isApertureInWall = true;
					HrbCommands.Create.CmdCreateDoor cr = null;
					if (!IsCalledFromNemetschek)
						cr = new HrbCommands.Create.CmdCreateDoor(mPlug, false);
					else
						cr = new HrbCommands.Create.CmdCreateDoor(IsCalledFromNemetschek, mPlug, tree);

					cr.mDoorCol = doorCol;
					cr.mTimberFinder = this;
					int doortID = -1;
					NCTreeStructW doortree = cr.InsertDoorIntoTreeNEW(wallId, 0, tree, true, out doortID, true, true);
					return doortree;
				}
				else return tree;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				// On failure the original tree is returned, and isApertureInWall may already be
				// true.
				return tree;
			}
		}

		/// <summary>
		/// Maps each 3D polygon into the wall's plane and places it as a polygonal hole on every
		/// 40007 client of the wall.
		/// </summary>
		public void InsertOpeningIntoWall(NCTreeStructW tree, int wallid, List<List<VecXYZ>> polyList)
		{
			try
			{
				if (polyList == null) return;

				FormularCut wallFC = new FormularCut(tree, wallid, default(ePageTypes));
				EqRay groundAxis = wallFC.GetAxis();
				EqPlane toFlat = wallFC.GetPlaneXZ(0.0);
				longArrayW cuts = tree.NODE_GetClientIDs(wallid, 40007, 40007);

				foreach (List<VecXYZ> polys in polyList)
				{
					PolygonW nPoly = new PolygonW();

					if (polys == null) continue;
					foreach (VecXYZ poly in polys)
					{
						// Each point is projected onto the wall's XZ plane, then dropped onto the
						// ground axis; the stored X is the distance from the axis origin to that
						// foot and Y the distance from foot to projected point.
						VecXYZ rp = EqPlane.GetPointProjection(toFlat, poly);
						VecXYZ rpp = EqRay.SounderPoint(groundAxis, rp);

						// Both distances are unsigned, so points before the axis origin or below
						// the axis map to positive values.
						nPoly.Add(new PolyPointW(groundAxis.Org.GetDistanceTo(rpp), rpp.GetDistanceTo(rp), 0.0));
					}

					foreach (int cutID in cuts.mArray)
					{
						// Any failure to select the machine unit or the cut node stops placing
						// this polygon on the remaining cuts.
						if (!tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal"))
							break;

						if (!tree.NODE_SetAsCurrent(cutID))
							break;
						tree.CNC_SetReferencePage(1);
						int workUnit = tree.CNC_PlaceMachineUnit(new XYZW(), nPoly);
						tree.NODE_SetAsCurrent(workUnit);
						tree.NODE_SetName("Öffnung");
						tree.NODE_SetMachineNumber(4005);
					}
				}
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// The tree uses the new aperture layout when it has no machine-30001 node, or when the
		/// first one does not lie below a 41010 wall.
		/// </summary>
		internal static bool IsNewAperAdministration(NCTreeStructW tree)
		{
			try
			{
				if (tree == null) return false;
				longArrayW idsOld = tree.BOUGH_GetTreeIDArray(0, 30001, 30001);
				if (idsOld == null || idsOld.Count < 1) return true;

				int apID = idsOld.ItemVal(0);
				if (!FindHRBWallFromPickedID(ref apID, tree))
					return true;

				return false;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return false;
			}
		}

		/// <summary>
		/// Gives every node of the wall's bough the layer number and stores layerName in its Bem
		/// attribute, keeping the matching tessel object's layer number in step.
		/// </summary>
		public void SetLayernumberForBough(NCTreeStructW tree, short layerIndex, int wallId, string layerName)
		{
			try
			{
				longCollectionW treeIDs = tree.BOUGH_GetTreeIDs(wallId);

				int cnt = treeIDs.GetCount();
				for (int i = 0; i < cnt; i++)
				{
					int id = treeIDs.GetItem(i);
					if (tree.NODE_SetAsCurrent(id) == false) continue;
					tree.NODE_SetLayerNumber(layerIndex);
					tree.NODE_AttribSet("Bem", layerName, true);

					BeaverDll.View3D.XModel.MBaseObj b = mPlug.Raltalia.ViewModell.FindTesselObj(id);
					if (b != null) b.mLayerNumber = layerIndex;
				}
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
			}
		}

		/// <summary>
		/// Transforms the timber's bounding box into the layer's frame, centres it along X, and
		/// returns false only when the maximum corner ends up left of the minimum, meaning the
		/// timber runs in -X.
		/// </summary>
		public bool HasHorizontalTimberPosDir(int timberID, int layerID, NCTreeStructW tree, out VecXYZ logMax, out VecXYZ logMin, bool addLayerZMovement)
		{
			logMax = logMin = null;
			try
			{
				FormularCut crossSecCut = new FormularCut(tree, timberID, ePageTypes.crossSectionPage);
				FormularCut layerCut = new FormularCut(tree, layerID, default(ePageTypes));

				XYZW min = new XYZW();
				XYZW max = new XYZW();

				// An unselectable timber counts as positive direction, as does any exception.
				if (!tree.NODE_SetAsCurrent(timberID)) return true;

				tree.NODE_GetBox(true, min, max);

				VecXYZ cornerMax = VecXYZ.convert(max).TransformCoordinate(crossSecCut.matrix);
				VecXYZ cornerMin = VecXYZ.convert(min).TransformCoordinate(crossSecCut.matrix);

				logMax = layerCut.matrixInvers.MultPoint(cornerMax);
				logMin = layerCut.matrixInvers.MultPoint(cornerMin);

				// Shifting by half the layer length puts X 0 at the layer's middle: with sizeX
				// 6000 a corner at X 4000 becomes 1000.
				logMax.X -= layerCut.sizeX * 0.5;
				logMin.X -= layerCut.sizeX * 0.5;

				if (addLayerZMovement)
				{
					double xs = 0.0;
					double ys = 0.0;
					double zs = 0.0;

					TreeHelper.GetPointMovements(ref xs, ref ys, ref zs, layerID, tree);
					// The layer's Z movement is added to Y, since Y holds the height in the
					// layer's local frame here.
					logMax.Y += zs;
					logMin.Y += zs;
				}

				if (logMax.X < logMin.X) return false;

				return true;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return true;
			}
		}

		/// <summary>
		/// Returns the DachRaehme attribute of the layer as a number, or -1 when it is missing or
		/// not a whole number.
		/// </summary>
		public int GetSummerCountFromLayer(int layerid, NCTreeStructW tree)
		{
			try
			{
				string beamCount = tree.NODE_AttribGet("DachRaehme", layerid);
				if (beamCount != null)
					return int.Parse(beamCount);
				return -1;
			}
			catch (Exception ec)
			{
				Globals.AddError(ec);
				return -1;
			}
		}
		#endregion
	}
}

/*
 * Places CNC machining units on nodes of an NC tree, trims those nodes against planes, reads typed
 * node attributes, builds roof surfaces with their holes and neighbours, and switches display
 * filters. Nearly every tree call acts on the tree's current node, so methods select a node before
 * reading or placing, and they often leave a different node current afterwards. Units are placed
 * in a fixed order: select the unit, set its parameters and reference page, make the target node
 * current, then call CNC_PlaceMachineUnit at a local position. Most methods log exceptions through
 * Globals.AddError and return -1, 0, false, an empty value or null.
 */
using System;
using System.Collections.Generic;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

using MCppLink;

using System.Windows.Forms;
using System.Drawing;
using Beaver.Common.Roof;
using Beaver.Forms;
using Beaver.Intern.Plugin;
using MCppRoof;


namespace Beaver.Common
{
	/// <summary>
	/// Instance members work on mTree. Static members, and a few instance members, take the tree as
	/// an argument, so they can also run on temporary buffer trees such as those built in
	/// CutHalfAngles and CreatePlaningFaces.
	/// </summary>
	public class TreeCNC
	{
		/// <summary>
		/// Tree that every instance method reads and edits. The constructors store it without a
		/// null check, so a null tree fails on first use.
		/// </summary>
		protected MCppLink.NCTreeStructW mTree;
		/// <summary>
		/// Set only by the internal constructor; it stays null when the public constructor is used.
		/// </summary>
		protected PluginManager mPluginMan;

		/// <summary>
		/// Root node ID for getStoreyNames and GetStoryNames. It is 0 until assigned, and those
		/// methods use whatever value it holds when called.
		/// </summary>
		public static int INIT;

		public TreeCNC(MCppLink.NCTreeStructW tree)
		{
			mTree = tree;
		}

		internal TreeCNC(MCppLink.NCTreeStructW tree, PluginManager plugin)
		{
			mTree = tree;
			mPluginMan = plugin;
		}


		// CNC_INDENTER

		#region INDENTER

		public bool DeleteOuterCNCUnits(int nodeID)
		{
			try
			{
				// Removes every direct client of nodeID that does not penetrate the parent's box
				// at tolerance 0.001. IDs are gathered first and deleted after the scan, so the
				// client count and indices read in the loop refer to the unchanged node. If nodeID
				// cannot be made current, nothing is deleted.
				List<int> DelIDs = new List<int>();
				if (mTree.NODE_SetAsCurrent(nodeID))
				{
					int CntClients = mTree.NODE_ClientGetCnt();
					for (int i = 0; i != CntClients; i++)
					{
						if (!mTree.NODE_Client_CNC_IsPenetrateWithParentBox(mTree.NODE_ClientGetID(i), 0.001))
						{
							DelIDs.Add(mTree.NODE_ClientGetID(i));
						}
					}
				}
				foreach (int i in DelIDs)
					mTree.BOUGH_Delete(i);
				// True only when at least one client was deleted. An exception is logged and gives
				// false, even if some deletions already happened.
				return (DelIDs.Count != 0);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		#endregion

		// CNC_WALLS

		#region WALLS

		static internal int GetLastWallNumber(MCppLink.NCTreeStructW tree, int parentBuildSecID)
		{
			try
			{
				if (tree == null)
					return 0;

				// Gives the largest WandNr value among the nodes with machine number 41010 under
				// parentBuildSecID. A node without the attribute, or with a non-integer value,
				// yields -1 from GetAttibuteLong, and Math.Max discards that against the start
				// value 0: values 3, 7 and a missing one give 7. No matching nodes, a null tree or
				// an error give 0.
				MCppLink.longArrayW idArr = tree.BOUGH_GetTreeIDArray(parentBuildSecID, 41010, 41010);

                if (idArr == null || idArr.Count < 1)
                    return 0;
				
                int number = 0;

				for (int i = 0; i< idArr.Count; i++)
				{
					if (tree.NODE_SetCurrent(idArr.ItemVal(i)))
						number = Math.Max(number, GetAttibuteLong(tree, "WandNr"));
				}

				return number;
					
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return 0;
		}

		/// <summary>
		/// Renames a wall so its trailing number becomes wallCnt, and stores wallCnt in the WandNr
		/// attribute. The old number is cut off by its length plus one separator character, so the
		/// name is expected to end with a space and the current WandNr value.
		/// </summary>
		static internal void SetNewWallNameAndNumber(MCppLink.NCTreeStructW tree, int wallid, int wallCnt)
		{
			try
			{
				string newname = "";
				string name;
				string strC;
				string strR;

				strR = strC = name = newname;
				if (tree.NODE_SetCurrent(wallid))
				{
					MCppLink.AttributeW nrAtt = tree.NODE_AttribGet("WandNr");
					if (nrAtt != null)
						strC = nrAtt.cVal;

					name = tree.NODE_GetName();
					// Example: name "Wand 3" with WandNr "3" gives num 1 and len 6, Remove(4, 2)
					// leaves "Wand", and wallCnt 5 makes "Wand 5". Without WandNr, strR stays
					// empty and the name becomes " 5". A name shorter than num + 1 makes Remove
					// throw; the error is logged and the node keeps its old name and number.
					int num = strC.Length;
					int len = name.Length;
					if (num > 0)
						strR = name.Remove(len - num - 1, num + 1);

					name = strR + " " + wallCnt.ToString();
					strC = wallCnt.ToString();
					tree.NODE_SetName(name);
					tree.NODE_AttribSet("WandNr", strC, true);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Strips the number the same way as SetNewWallNameAndNumber but writes nothing: "Wand 12"
		/// with WandNr "12" returns "Wand". It returns an empty string when the wall cannot be
		/// selected, when it has no WandNr, or on error.
		/// </summary>
		static internal string GetWallNameWithoutNumber(MCppLink.NCTreeStructW tree, int wallid)
		{
			try
			{
				string newname = "";
				string name;
				string strC;
				string strR;

				strR = strC = name = newname;
				if (tree.NODE_SetCurrent(wallid))
				{
					MCppLink.AttributeW nrAtt = tree.NODE_AttribGet("WandNr");
					if (nrAtt != null)
						strC = nrAtt.cVal;

					name = tree.NODE_GetName();
					int num = strC.Length;
					int len = name.Length;
					if (num > 0)
						strR = name.Remove(len - num - 1, num + 1);
					return strR;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return "";
		}

		#endregion

		// CNC_MAIN

		#region MAIN

		public static void PlaceAlwaysCutsOnTheEnd(MCppLink.NCTreeStructW tree, int nodeID)
		{
			// Adds an end cut to each end of nodeID that the tree reports as lacking cutting
			// units. The local +X and -X directions are turned into global directions (not
			// normalised). Each is combined with the axis start point P1 or end point P2 to form
			// the trim plane, which is passed both as trim direction and as cutting plane.
			if (tree.NODE_SetAsCurrent(nodeID))
			{
				bool front = tree.NODE_CNC_TestAreCuttingUnitsOnTheEnd(true);
				bool back = tree.NODE_CNC_TestAreCuttingUnitsOnTheEnd(false);
				if (!front || !back)
				{
					Matrix43 mat = new Matrix43(tree.NODE_GetCurrentMatrix());
					VecXYZ front_dir = mat.MultNormalNotNormalize(new VecXYZ(1, 0, 0));
					VecXYZ back_dir = mat.MultNormalNotNormalize(new VecXYZ(-1, 0, 0));

					XYZW xyz1 = new XYZW();
					XYZW xyz2 = new XYZW();
					tree.NODE_GetAxisPoints(xyz1, xyz2);
					int lRefSide = 0;
					VecXYZ P1 = VecXYZ.convert(xyz1);
					VecXYZ P2 = VecXYZ.convert(xyz2);

					// addCut is true, so the generic branch of TrimComponent keeps existing
					// cutting units. lRefSide only receives the unit ID.
					TreeCNC tr = new TreeCNC(tree);
					if (!front)
						tr.TrimComponent(nodeID, new EqPlane(P1, front_dir), new EqPlane(P1, front_dir), null, true, 0.0, out lRefSide);
					if (!back)
						tr.TrimComponent(nodeID, new EqPlane(P2, back_dir), new EqPlane(P2, back_dir), null, true, 0.0, out lRefSide);
				}
			}
		}

		/// <summary>
		/// A negative nodeID skips selection and colours whatever node is current. The material
		/// name encodes the colour and the texture flag, so (200, 10, 0) with iTex 1 becomes
		/// "RGB_200_10_0_1" and equal colours share a name. Returns false only when a non-negative
		/// nodeID cannot be selected.
		/// </summary>
		public static bool SetComponentColor(MCppLink.NCTreeStructW tree, int nodeID, Color col, int iTex)
		{
			if (nodeID < 0 || tree.NODE_SetCurrent(nodeID) == true)
			{
				SolidObjMaterialW MatColor = new SolidObjMaterialW();
				MatColor.MatName = "RGB_" + col.R.ToString() + "_" + col.G.ToString() + "_" + col.B.ToString() + "_" + iTex.ToString();
				MatColor.lIsTextured = iTex;
				MatColor.SetColor(col.R, col.G, col.B);
				tree.NODE_SetMaterial(MatColor);
				return true;
			}
			return false;
		}

		public static Matrix43 GetNodeMatrix(MCppLink.NCTreeStructW tree, int nodeID)
		{
			MCppLink.Matrix43W matW = tree.NODE_GetMatrix(nodeID);
			if (matW != null)
				return new Matrix43(matW);
			return null;
		}

		/// <summary>
		/// Each FindParent overload asks NODE_FindParent for a node from rootID whose machine
		/// number matches the range or filter, makes the result current and returns its ID. The
		/// result is -1 when nothing is found, when the result cannot be selected, or after a
		/// logged exception. The found node is left current for the caller.
		/// </summary>
		public static int FindParent(MCppLink.NCTreeStructW tree, int rootID, int machine)
		{
			try
			{

				int index = tree.NODE_FindParent(rootID, machine, machine);
				if (!tree.NODE_SetAsCurrent(index))
					return -1;
				return index;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		public static int FindParent(MCppLink.NCTreeStructW tree, int rootID, int machineBegin, int machineEnd)
		{
			try
			{
				int resultID = tree.NODE_FindParent(rootID, machineBegin, machineEnd);
				if (!tree.NODE_SetAsCurrent(resultID))
					return -1;

				return resultID;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		public static int FindParent(MCppLink.NCTreeStructW tree, int rootID, intCollection filter)
		{
			try
			{
				MCppLink.longArrayW lFilter = new MCppLink.longArrayW();
				foreach (intObj iObj in filter)
					lFilter.Add(iObj.mVal);

				int index = tree.NODE_FindParent(rootID, lFilter);
				if (!tree.NODE_SetAsCurrent(index))
					return -1;
				return index;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		public static int FindParent(MCppLink.NCTreeStructW tree, int rootID, MCppLink.longArrayW filter)
		{
			try
			{
				int res = tree.NODE_FindParent(rootID, filter);
				if (!tree.NODE_SetAsCurrent(res))
					return -1;
				return res;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}


		/// <summary>
		/// Returns the name of rootID itself when its machine number is 80003 or any of 80410 to
		/// 80415. Otherwise it climbs parent by parent, at most 100 steps, and returns the name of
		/// the first ancestor numbered 80111 to 80114. It returns an empty string when rootID
		/// cannot be selected, when a node has a negative parent ID, or when the step limit is
		/// reached.
		/// </summary>
		public static string FindRoofPartial(MCppLink.NCTreeStructW tree, int rootID)
		{
			if (tree.NODE_SetAsCurrent(rootID))
			{
				int number = tree.NODE_GetMachineNumber();
				if (number == 80003)
					return tree.NODE_GetName();
				else if (number == 80415 ||
						 number == 80413 ||
						 number == 80412 ||
						 number == 80411 ||
						 number == 80410 ||
						 number == 80414)
					return tree.NODE_GetName();
				else for (int i = 0; i < 100; i++)
					{
						int parent = tree.NODE_GetParentID();
						if (parent < 0)
							return "";

						tree.NODE_SetAsCurrent(parent);
						number = tree.NODE_GetMachineNumber();

						if (number == 80113 ||
							number == 80112 ||
							number == 80111 ||
							number == 80114)
						{
							return tree.NODE_GetName();
						}
					}
			}
			return string.Empty;
		}

		#endregion

		// CNC_CONSTRUCTIONS

		#region CONSTRUCTIONS

		public int GetRefPage(int nodeID, EqPlane refPlane, double dTol, ref double theDis)
		{
			// Finds which long side of nodeID's cross-section the point of refPlane touches. The
			// plane is copied, moved into the component's local frame, and its point is projected
			// onto local Y and Z. The first rectangle edge where the point from SounderPoint lies
			// on the segment (tolerance 0.00001) and is closer than dTol gives the 1-based side
			// and writes the distance to theDis. Otherwise the result is -1 and theDis is
			// unchanged.
			int page = -1;
			FormularCut F = new FormularCut(mTree, nodeID, FormularCut.Page(0));
			EqPlane lPlaneK = new EqPlane(refPlane);
			lPlaneK.Trans(F.matrixInvers);
			double y = 0.5 * F.sizeY;
			double z = 0.5 * F.sizeZ;

			VecXY Point = new VecXY(lPlaneK.P.Y, lPlaneK.P.Z);
			// The first corner is repeated so that edge i runs from VC[i-1] to VC[i]: edge 1 is
			// the +Y side, 2 the -Z side, 3 the -Y side and 4 the +Z side. Example: sizeY 10,
			// sizeZ 20 and projected point (5.1, 3) hit edge 1 at distance 0.1, which passes dTol
			// 0.2001 and returns 1.
			VecXY[] VC = new VecXY[] { new VecXY(y, z), new VecXY(y, -z), new VecXY(-y, -z), new VecXY(-y, z), new VecXY(y, z) };
			for (int i = 1; i <= 4; i++)
			{
				VecXY P0 = VecXY.SounderPoint(Point, VC[i - 1], VC[i]);
				if (VecXY.IsPointOnLine(P0, VC[i - 1], VC[i], 0.00001))
				{
					double dis = Point.GetDistanceTo(P0);
					if (dis < dTol)
					{
						theDis = dis;
						return i; // ReferenceSeite wurde gefunden
					}
				}
			}
			return page;
		}

		/// <summary>
		/// Chooses the side through which Plumbline meets the component built from nodeID, using
		/// the component from nodeIDTar as the body for containment tests. The four long-side
		/// planes are tried in the order rear (1), front (3), top (2), bottom (4), and a later
		/// accepted plane overrides an earlier one. If none is accepted, the end faces decide
		/// between 5 and 6.
		/// </summary>
		public int GetRefPage(int nodeID, int nodeIDTar, EqRay Plumbline, double dTol)
		{
			int page = -1;

			FormularCut FTar = new FormularCut(mTree, nodeID, FormularCut.Page(0));
			FormularCut FBody = new FormularCut(mTree, nodeIDTar, FormularCut.Page(0));

			double y = 0.5 * FTar.sizeY;
			double z = 0.5 * FTar.sizeZ;

			EqPlane PBot = new EqPlane(FTar.GetPlaneXY(z));
			EqPlane PTop = new EqPlane(FTar.GetPlaneXY(-z));
			EqPlane PFron = new EqPlane(FTar.GetPlaneXZ(-y));
			EqPlane PRear = new EqPlane(FTar.GetPlaneXZ(y));

			VecXYZ InterP;
			double lPlumbline = Plumbline.Dir.Length();

			double l1;
			double l2;
			double d1 = 100000.0;
			VecXYZ P2 = Plumbline.NewP2;

			// A hit within 0.01 of the ray's origin or end stops the search with -1, even if an
			// earlier plane was already accepted. A hit inside the ray's span is accepted
			// outright. Any other hit counts only if it lies in the body within dTol and is nearer
			// to a ray end than the best such hit so far, which starts at 100000.
			if (Plumbline.InterSection(PRear) != null)
			{
				InterP = Plumbline.InterSection(PRear);
				l1 = InterP.GetDistanceTo(Plumbline.Org);
				l2 = InterP.GetDistanceTo(P2);

				if (l1 < 0.01 || l2 < 0.01)
					return -1;

				// Both distances below the ray length mean the hit lies between origin and end.
				// For length 10, distances 4 and 6 pass; 12 and 2 mean the hit lies past the end.
				if (l1 < lPlumbline && l2 < lPlumbline)
					page = 1;
				else if (IsPointInBody(InterP, FBody, dTol) && Math.Min(l1, l2) < d1)
				{
					page = 1;
					d1 = Math.Min(l1, l2);
				}
			}
			if (Plumbline.InterSection(PFron) != null)
			{
				InterP = Plumbline.InterSection(PFron);
				l1 = InterP.GetDistanceTo(Plumbline.Org);
				l2 = InterP.GetDistanceTo(P2);

				if (l1 < 0.01 || l2 < 0.01)
					return -1;

				if (l1 < lPlumbline && l2 < lPlumbline)
					page = 3;
				else if (IsPointInBody(InterP, FBody, dTol) && Math.Min(l1, l2) < d1)
				{
					page = 3;
					d1 = Math.Min(l1, l2);
				}
			}
			if (Plumbline.InterSection(PTop) != null)
			{
				InterP = Plumbline.InterSection(PTop);
				l1 = InterP.GetDistanceTo(Plumbline.Org);
				l2 = InterP.GetDistanceTo(P2);

				if (l1 < 0.01 || l2 < 0.01)
					return -1;

				if (l1 < lPlumbline && l2 < lPlumbline)
					page = 2;
				else if (IsPointInBody(InterP, FBody, dTol) && Math.Min(l1, l2) < d1)
				{
					page = 2;
					d1 = Math.Min(l1, l2);
				}
			}
			if (Plumbline.InterSection(PBot) != null)
			{
				InterP = Plumbline.InterSection(PBot);
				l1 = InterP.GetDistanceTo(Plumbline.Org);
				l2 = InterP.GetDistanceTo(P2);

				if (l1 < 0.01 || l2 < 0.01)
					return -1;

				if (l1 < lPlumbline && l2 < lPlumbline)
					page = 4;
				else if (IsPointInBody(InterP, FBody, dTol) && Math.Min(l1, l2) < d1)
				{
					page = 4;
					d1 = Math.Min(l1, l2);
				}
			}

			// End-face fallback: whichever axis end is closer to the ray origin is checked against
			// the YZ planes at x = 0 and x = sizeX (tolerance 0.0001). A match with the start
			// plane gives 5 and with the end plane gives 6; with no match, -1 stays.
			if (page < 0)
			{
				double x = 0.5 * FTar.sizeX;
				EqPlane PBeg = new EqPlane(FTar.GetPlaneYZ(0));
				EqPlane PEnd = new EqPlane(FTar.GetPlaneYZ(2 * x));
				EqRay axis = FTar.GetAxis();
				VecXYZ P3 = axis.NewP2;
				double lp = axis.Org.GetDistanceTo(Plumbline.Org);
				double ln = P3.GetDistanceTo(Plumbline.Org);

				if (lp < ln)
				{
					if (PBeg.DistanceToPointAbs(axis.Org) < 0.0001)
						page = 5;
					else if (PEnd.DistanceToPointAbs(axis.Org) < 0.0001)
						page = 6;
				}
				else if (PBeg.DistanceToPointAbs(P3) < 0.0001)
					page = 5;
				else if (PEnd.DistanceToPointAbs(P3) < 0.0001)
					page = 6;
			}
			return page;
		}

		/// <summary>
		/// Reads a named parameter of the current node. A missing parameter and an error both give
		/// 0.0, which cannot be told apart from a stored zero.
		/// </summary>
		public static double GetParameter(MCppLink.NCTreeStructW tree, string paraName)
		{
			try
			{
				ParameterW para = tree.NODE_ParameterGet(paraName);
				if (para != null)
					return para.dVal;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return 0.0;
		}

		/// <summary>
		/// True when the current node has the attribute, whatever its value.
		/// </summary>
		public static bool FindAttibute(MCppLink.NCTreeStructW tree, string attName)
		{
			try
			{
				MCppLink.AttributeW att = tree.NODE_AttribGet(attName);
				if (att != null)
					return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}


		/// <summary>
		/// Selects nodeID first. An unselectable node gives 0, whereas a missing attribute on a
		/// selected node gives -1 from the overload below.
		/// </summary>
		public static int GetAttibuteLong(MCppLink.NCTreeStructW tree, int nodeID, string attName)
		{
			if (tree.NODE_SetAsCurrent(nodeID))
				return GetAttibuteLong(tree, attName);
			return 0;
		}

		/// <summary>
		/// Parses the stored text with Convert.ToInt32: "12" gives 12, while "12.5" or "abc" throws
		/// a FormatException, which is logged and gives -1, the same value as a missing attribute.
		/// </summary>
		public static int GetAttibuteLong(MCppLink.NCTreeStructW tree, string attName)
		{
			try
			{
				MCppLink.AttributeW att = tree.NODE_AttribGet(attName);
				if (att != null)
					return Convert.ToInt32(att.cVal);

				return -1;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		/// <summary>
		/// Null gives -1 without logging; text that cannot be parsed is logged and gives -1.
		/// </summary>
		public static int GetAttibuteLong(string cVal)
		{
			try
			{
				if (cVal != null)
					return Convert.ToInt32(cVal);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return -1;
		}

		public static double GetAttibuteDouble(string cVal)
		{
			try
			{
				return StringW.ConvertToDouble(cVal);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return 0.0;
		}

		/// <summary>
		/// A missing attribute and a conversion failure both give 0.0. The conversion is
		/// StringW.ConvertToDouble, as in the string overload above.
		/// </summary>
		public static double GetAttibuteDouble(MCppLink.NCTreeStructW tree, string attName)
		{
			try
			{
				MCppLink.AttributeW att = tree.NODE_AttribGet(attName);
				if (att != null)
					return StringW.ConvertToDouble(att.cVal);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return 0.0;
		}

		public static double GetAttibuteDouble(MCppLink.NCTreeStructW tree, int nodeID, string attName)
		{
			if (tree.NODE_SetAsCurrent(nodeID))
				return GetAttibuteDouble(tree, attName);
			return 0.0;
		}

		/// <summary>
		/// Convert.ToBoolean accepts only "True" or "False" in any letter case. Text such as "1" or
		/// "yes" throws, is logged and gives false, the same as a missing attribute.
		/// </summary>
		public static bool GetAttributeBool(MCppLink.NCTreeStructW tree, string attName)
		{
			try
			{
				MCppLink.AttributeW att = tree.NODE_AttribGet(attName);
				if (att != null)
					return Convert.ToBoolean(att.cVal);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}
		/// <summary>
		/// Convert.ToBoolean returns false for a null string, so only non-boolean text reaches the
		/// catch.
		/// </summary>
		public static bool GetAttributeBool(string cVal)
		{
			try
			{
				return Convert.ToBoolean(cVal);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// A missing attribute and an error both give string.Empty.
		/// </summary>
		public static string GetAttibuteString(MCppLink.NCTreeStructW tree, string attName)
		{
			try
			{
				MCppLink.AttributeW att = tree.NODE_AttribGet(attName);
				if (att != null)
					return att.cVal;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return string.Empty;
		}

        /// <summary>
        /// Builds a buffer tree holding copies of the nodes in ids and fills compIDs and compoDirs
        /// in the same order. Every id advances the slot index n, so compIDs[n] and indentPoint[n]
        /// stay paired with the nth id. Unselectable ids get -1, and filling stops once compIDs is
        /// full. For the first cntComp ids the chosen node is copied; later ids are copied only
        /// when their machine number is below 40000. Returns null on error.
        /// </summary>
        public static MCppLink.NCTreeStructW CreateNcTreeBufferCutHalfAngle(MCppLink.NCTreeStructW tree, 
            ref int[] compIDs, ref EqPlane[] compoDirs, MCppLink.longArrayW ids, EqPlane[] indentPoint, int cntComp)
		{
			try
			{
				MCppLink.NCTreeStructW buffer = new MCppLink.NCTreeStructW(true);
				int n = 0;

				foreach (int i in ids.mArray)
				{
					if (compIDs.Length <= n)
						break;

					if (!tree.NODE_SetAsCurrent(i))
					{
						compIDs[n] = -1;
						n++;
					}
					else
					{
						int iNumber = tree.NODE_GetMachineNumber();
						if (n < cntComp)
						{
							// For machine numbers 40001 to 40008, the node one level up is copied
							// instead when it has number 41010 and holds exactly one descendant
							// numbered 40000 to 40009. For 40007 the original ID goes into
							// indentPoint[n].Tag; the 41010 branch of TrimComponent reads a
							// plane's Tag as the ID of the node to trim. compoDirs[n] refers to
							// the same plane object as indentPoint[n].
							if (iNumber > 40000 &&
								iNumber < 40009)
							{
								int parentID = tree.NODE_GetParentID(i, 1);
								if (tree.NODE_GetMachineNumber(parentID) == 41010 &&
									tree.BOUGH_GetTreeIDArray(parentID, 40000, 40009).Count == 1)
								{
									compIDs[n] = parentID;
									if (iNumber == 40007)
										indentPoint[n].Tag = i;
								}
								else
									compIDs[n] = i;
							}
							else
								compIDs[n] = i;

							compoDirs[n] = indentPoint[n];
							// The new logical client is created with the matrix of the copied
							// node's client parent, and the chosen node is inserted beneath it.
							tree.NODE_SetAsCurrent(compIDs[n]);
							tree.NODE_ClientParentAsCurrent();
							buffer.BOUGH_InsertNode(buffer.NODE_CreateLogicalClient(0, "", tree.NODE_GetCurrentMatrix()), true, tree, compIDs[n]);
						}
						else if (iNumber < 40000)
						{
							compIDs[n] = i;
							compoDirs[n] = indentPoint[n];
							tree.NODE_SetAsCurrent(i);
							tree.NODE_ClientParentAsCurrent();
							buffer.BOUGH_InsertNode(buffer.NODE_CreateLogicalClient(0, "", tree.NODE_GetCurrentMatrix()), true, tree, i);
						}
						else
							compIDs[n] = -1;

						n++;
					}
				}
				if (tree.GetGenLevel(0) == 0)
					ProjectData.SetBoringGenLevel_Scheme(buffer);

				return buffer;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}
		/// <summary>
		/// Joins two components that meet end to end with a half-angle cut. For each listed ID i
		/// whose first descendant numbered 40000 to 40009 has number 40007, later IDs j are
		/// searched for one whose axis starts where i's axis ends, or ends where it starts (within
		/// 0.001). The plane from ComputeCutHalfAngles is applied in a buffer tree, the trimmed
		/// copies replace the originals, and true is returned after the first such pair. Returns
		/// false when IDs is null, when no pair is found, or when a step fails.
		/// </summary>
		public static bool CutHalfAngles(MCppLink.NCTreeStructW tree, MCppLink.longArrayW IDs, D3DSolidModel solModel)
		{
			try
			{
				if (IDs == null)
					return false;

				for (int i = 0; i < IDs.Count; i++)
				{
					tree.NODE_SetAsCurrent(IDs.ItemVal(i));
					MCppLink.longArrayW lAr;
					// A node counts only when it has exactly one client, or when it has number
					// 41010 and a single descendant numbered 40000 to 40009 with number 40007 or
					// 40008. A 41010 node with several such descendants is skipped, and if it is
					// the last entry the whole method returns false.
					if (tree.NODE_ClientGetCnt() != 1)
					{
						if (tree.NODE_GetMachineNumber() != 41010)
							continue;
						MCppLink.longArrayW Idloop =  tree.BOUGH_GetTreeIDArray(IDs.ItemVal(i), 40000, 40009);
						if (Idloop.Count > 1)
						{
							if (IDs.Count == i + 1)
								return false;
							continue;
						}
						if (tree.NODE_GetMachineNumber(Idloop.ItemVal(0)) != 40007 &&
							tree.NODE_GetMachineNumber(Idloop.ItemVal(0)) != 40008)
							continue;
					}
					lAr = new MCppLink.longArrayW();
					lAr.Add(tree.BOUGH_GetTreeIDArray(IDs.ItemVal(i), 40000, 40009).ItemVal(0));
					lAr.Add(-1);
					if (tree.NODE_GetMachineNumber(lAr.ItemVal(0)) == 40007)
					{
						FormularCut f1 = new FormularCut(tree, IDs.ItemVal(i), FormularCut.Page(0));
						new FormularCut(tree, lAr.mArray[0], FormularCut.Page(0));
						EqRay fix1_Axis = f1.GetAxis();
						EqPlane fix1_Plane = f1.GetPlaneYZ(0.0);
						for (int j = i + 1; j < IDs.Count; j++)
						{
							if (i != j)
							{
								try
								{
									EqRay fix2_Axis;
									EqPlane fix2_Plane;
									FormularCut f3;
									EqPlane eqP3;

									tree.NODE_SetAsCurrent(IDs.ItemVal(j));
									if (tree.NODE_ClientGetCnt() != 1)
									{
										if (tree.NODE_GetMachineNumber() != 41010)
											continue;
										if (tree.BOUGH_GetTreeIDArray(IDs.ItemVal(j), 40000, 40009).Count > 1)
										{
											if (IDs.Count == j + 1)
												return false;
											continue;
										}
									}
									lAr.mArray[1] = tree.BOUGH_GetTreeIDArray(IDs.ItemVal(j), 40000, 40009).ItemVal(0);
									f3 = new FormularCut(tree, IDs.ItemVal(j), FormularCut.Page(0));
									new FormularCut(tree, lAr.mArray[1], FormularCut.Page(0));
									fix2_Axis = f3.GetAxis();
									fix2_Plane = f3.GetPlaneYZ(0.0);
									eqP3 = new EqPlane(fix1_Plane);

									// When i's axis end meets j's start, eqP3 becomes i's end
									// plane moved 2 back along i's local X. j's start plane is
									// moved 2 forward along j's X and its normal is reversed. The
									// else branch mirrors this when i's start meets j's end, and
									// pairs that meet neither way are skipped. Each move happens
									// in the component's local frame before the plane returns to
									// global coordinates.
									if (fix1_Axis.NewP2.GetDistanceTo(fix2_Axis.Org) < 0.001)
									{
										eqP3.P = fix1_Axis.NewP2;
										eqP3.Trans(f1.matrixInvers);
										eqP3.P.X -= 2.0;
										eqP3.Trans(f1.matrix);
										fix2_Plane.Trans(f3.matrixInvers);
										fix2_Plane.P.X += 2.0;
										fix2_Plane.Trans(f3.matrix);
										fix2_Plane.N *= (-1.0);
									}
									else
									{
										if (fix1_Axis.Org.GetDistanceTo(fix2_Axis.NewP2) >= 0.001)
											continue;
										fix2_Plane.P = fix2_Axis.NewP2;
										fix2_Plane.Trans(f3.matrixInvers);
										fix2_Plane.P.X -= 2.0;
										fix2_Plane.Trans(f3.matrix);
										eqP3.Trans(f1.matrixInvers);
										eqP3.P.X += 2.0;
										eqP3.Trans(f1.matrix);
										eqP3.N *= (-1.0);
									}
									// The two end planes are scaled by 0.01 before
									// ComputeCutHalfAngles, which scales the saw points back by
									// 100. The same scaled planes become the buffer trim
									// directions, which TrimComponent receives multiplied by 100.
									// A null plane aborts with false.
									EqPlane fix2_Plane2 = ComputeCutHalfAngles(tree, lAr.ItemVal(0), lAr.ItemVal(1), eqP3 * 0.01, fix2_Plane * 0.01);
									if (fix2_Plane2 == null)
										return false;

									// eqPlane9 passes through the computed point, the point 10
									// above it in Z, and the point one normal length away. It
									// therefore contains both the vertical direction and the
									// returned normal.
									EqPlane eqPlane9 = new EqPlane(fix2_Plane2.P, new VecXYZ(fix2_Plane2.P.X, fix2_Plane2.P.Y, fix2_Plane2.P.Z + 10.0), fix2_Plane2.P + fix2_Plane2.N);
									int[] Bid = new int[2];
									EqPlane[] f = new EqPlane[2];
									// The buffer holds copies of both joint nodes. Each copy
									// Bid[k] is trimmed by eqPlane9 in direction f[k], with addCut
									// false.
									MCppLink.NCTreeStructW lBuffer = CreateNcTreeBufferCutHalfAngle(tree, ref Bid, ref f, lAr, new EqPlane[] { eqP3 * 0.01, fix2_Plane * 0.01 }, 2);

									TreeCNC lTreeCNC = new TreeCNC(lBuffer);
									int ncID = -1;
									for (int k = 0; k != 2; k++)
										lTreeCNC.TrimComponent(Bid[k], f[k] * 100.0, new EqPlane(eqPlane9), null, false, 0.0, out ncID);

									j++;
									int CntElement;
									foreach (int element in Bid)
									{
										// Each trimmed buffer node replaces the node with the same
										// ID in the tree. When solModel is given and the solid
										// computes, the first solid of the rebuilt collection
										// always goes to replaceObjCollection; later solids go
										// there only if objCollection has no object for their tree
										// ID.
										if (element >= 0 && tree.BOUGH_Replace(element, lBuffer, element))
										{
											if (solModel != null)
											{
												if(tree.SOLID_Compute(element))
												{
                                                    CntElement = tree.SOLID_CollectionCreate(element);
                                                    for (int cnt = 0; cnt != CntElement; cnt++)
                                                    {
                                                        if (cnt == 0)
                                                        {
                                                            MBaseObj lMBaseObj = MBaseObj.CreateFromSolid(tree, cnt);
                                                            solModel.replaceObjCollection.Add(lMBaseObj);
                                                        }
                                                        else
                                                        {
                                                            MBaseObj lMBaseObj = solModel.objCollection.FindAboutTreeID(tree.SOLID_GetTreeID(cnt));
                                                            if (lMBaseObj == null)
                                                            {
                                                                lMBaseObj = MBaseObj.CreateFromSolid(tree, cnt);
                                                                solModel.replaceObjCollection.Add(lMBaseObj);
                                                            }
                                                        }
                                                    }
                                                }
											}
										}
									}
									// The method ends after the first processed pair. An exception
									// inside one pair attempt is swallowed without logging, and
									// the search continues with the next j.
									return true;
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Returns the node's local X axis as a ray of length LX. It returns null when id cannot be
		/// selected in the parent's tree, when LX is below 0.09 (a missing LX reads as 0), or on
		/// error.
		/// </summary>
		private static EqRay GetRayFromLine(int id, MDIParent parent)
		{
			try
			{
				if (!parent.NcTree.NODE_SetAsCurrent(id))
					return null;
				Matrix43 matrix = new Matrix43(parent.NcTree.NODE_GetCurrentMatrix());
				double length = TreeCNC.GetParameter(parent.NcTree, "LX");
				if (length < 0.09)
					return null;
				return matrix.GetXAxis(length);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Computes the cut plane between two components Id1 and Id2 that meet at an angle. It
		/// picks a pair of side planes that intersect in a line, offsets each by half its thickness
		/// to get the faces, and returns a plane through one diagonal of the overlap of those
		/// faces, chosen after a trial saw cut in a temporary tree. eqP1 and eqP2 supply only their
		/// points, scaled by 100, as saw positions. Returns null when no intersection line exists
		/// or on error.
		/// </summary>
		public static EqPlane ComputeCutHalfAngles(MCppLink.NCTreeStructW tree, int Id1, int Id2, EqPlane eqP1, EqPlane eqP2)
		{
			try
			{
				FormularCut Fix1 = new FormularCut(tree, Id1, FormularCut.Page(0));
				FormularCut Fix2 = new FormularCut(tree, Id2, FormularCut.Page(0));
				EqPlane Fix1_PLane = Fix1.GetPlaneXZ(0.0);
				EqPlane lPlane2 = Fix2.GetPlaneXZ(0.0);
				EqRay fix2_Axis = Fix1.GetAxis();
				EqRay fix1_Axis = Fix2.GetAxis();
				double thick = Fix1.sizeY;
				double lthick2 = Fix2.sizeY;
				EqRay lInterRay = EqPlane.GetInterRay(Fix1_PLane, lPlane2);
				// Parallel XZ planes give no intersection, so both parts switch to their XY planes
				// and sizeZ thicknesses.
				if (lInterRay == null)
				{
					Fix1_PLane = Fix1.GetPlaneXY(0.0);
					lPlane2 = Fix2.GetPlaneXY(0.0);
					lInterRay = EqPlane.GetInterRay(Fix1_PLane, lPlane2);
					thick = Fix1.sizeZ;
					lthick2 = Fix2.sizeZ;
				}
				else
				{
					lInterRay.Dir.Normalize();
					fix2_Axis.Dir.Normalize();
					// Both directions are unit vectors, so their distance is 0 when they point the
					// same way and 2 when opposite. A distance below 0.001 or above 1.999 means
					// the intersection line runs along Id1's axis (held in fix2_Axis), and Id2's
					// plane is switched to XY. The next branch does the same for Id2's axis and
					// switches Id1's plane.
					if (lInterRay.Dir.GetDistanceTo(fix2_Axis.Dir) < 0.001 ||
						lInterRay.Dir.GetDistanceTo(fix2_Axis.Dir) > 1.999)
					{
						lPlane2 = Fix2.GetPlaneXY(0.0);
						lthick2 = Fix2.sizeZ;
						lInterRay = EqPlane.GetInterRay(Fix1_PLane, lPlane2);
					}
					else
					{
						fix1_Axis.Dir.Normalize();
						if (lInterRay.Dir.GetDistanceTo(fix1_Axis.Dir) < 0.001 ||
							lInterRay.Dir.GetDistanceTo(fix1_Axis.Dir) > 1.999)
						{
							Fix1_PLane = Fix1.GetPlaneXY(0.0);
							thick = Fix1.sizeZ;
							lInterRay = EqPlane.GetInterRay(Fix1_PLane, lPlane2);
						}
					}
				}

				if (lInterRay != null)
				{
					// Face planes lie at plus and minus half the thickness. For parts numbered
					// 40007 or 40008 the two faces are taken at 0 and at minus the full thickness
					// instead.
					EqPlane lTrimPlane1 = EqPlane.CloneParallel(Fix1_PLane, 0.5 * thick);
					EqPlane lTrimPlane2 = EqPlane.CloneParallel(Fix1_PLane, (-0.5) * thick);
					EqPlane lTrimPlane3 = EqPlane.CloneParallel(lPlane2, 0.5 * lthick2);
					EqPlane lTrimPlane4 = EqPlane.CloneParallel(lPlane2, (-0.5) * lthick2);

					if (tree.NODE_GetMachineNumber(Id1) == 40007 || tree.NODE_GetMachineNumber(Id1) == 40008)
					{
						lTrimPlane1 = EqPlane.CloneParallel(Fix1_PLane, 0.0);
						lTrimPlane2 = EqPlane.CloneParallel(Fix1_PLane, (-1.0) * thick);
					}
					if (tree.NODE_GetMachineNumber(Id2) == 40007 || tree.NODE_GetMachineNumber(Id2) == 40008)
					{
						lTrimPlane3 = EqPlane.CloneParallel(lPlane2, 0.0);
						lTrimPlane4 = EqPlane.CloneParallel(lPlane2, (-1.0) * lthick2);
					}

					// The base plane contains the intersection line and the sum of both normals,
					// which is the bisecting direction of the two planes.
					VecXYZ lDir = Fix1_PLane.N + lPlane2.N;
					EqPlane lBasePlane = new EqPlane(lInterRay.Org, lInterRay.NewP2, lInterRay.Org + lDir);

					// As a trial, copies of both parts are sawn against the base plane in a
					// temporary tree. If their solids still collide within 0.1, the base plane is
					// turned about the intersection line to contain its own former normal, which
					// is the other bisector.
					MCppLink.NCTreeStructW lTreeTmp = new MCppLink.NCTreeStructW();
					int lID1Buffer = lTreeTmp.NODE_CreateLogicalClient(0, "hn", tree.NODE_GetMatrix(tree.NODE_GetParentID(Id1, 1)));
					lID1Buffer = lTreeTmp.BOUGH_InsertNode(lID1Buffer, tree, Id1);

					int lID2Buffer = lTreeTmp.NODE_CreateLogicalClient(0, "hn", tree.NODE_GetMatrix(tree.NODE_GetParentID(Id2, 1)));
					lID2Buffer = lTreeTmp.BOUGH_InsertNode(lID2Buffer, tree, Id2);

					lTreeTmp.CNC_PlaceSaw(lID1Buffer, new EqRayW(eqP1.P.X * 100.0, eqP1.P.Y * 100.0, eqP1.P.Z * 100.0, 0, 0, 0),
						EqPlane.Convert(lBasePlane), new EqPlaneW(), 0, false);
					lTreeTmp.CNC_PlaceSaw(lID2Buffer, new EqRayW(eqP2.P.X * 100.0, eqP2.P.Y * 100.0, eqP2.P.Z * 100.0, 0, 0, 0),
						EqPlane.Convert(lBasePlane), new EqPlaneW(), 0, false);


					lTreeTmp.SOLID_Compute(0);

					if (lTreeTmp.NODE_IsCollision(lID1Buffer, lID2Buffer, 0.1))
						lBasePlane = new EqPlane(lInterRay.Org, lInterRay.NewP2, lInterRay.Org + lBasePlane.N);

					// Fix1_PLane is rebuilt through the edges trim3∩trim1 and trim4∩trim2, and
					// lPlane2 through trim4∩trim1 and trim3∩trim2. These are the two diagonal
					// planes of the overlap.
					EqRay Inters1 = EqPlane.GetInterRay(lBasePlane, lTrimPlane1);
					EqRay Inters2 = EqPlane.GetInterRay(lTrimPlane3, lTrimPlane1);
					EqRay Inters3 = EqPlane.GetInterRay(lTrimPlane4, lTrimPlane2);

					Fix1_PLane = new EqPlane(Inters2.Org, Inters3.Org, Inters2.NewP2);
					Inters3 = EqPlane.GetInterRay(lTrimPlane4, lTrimPlane1);
					Inters2 = EqPlane.GetInterRay(lTrimPlane3, lTrimPlane2);
					lPlane2 = new EqPlane(Inters2.Org, Inters3.Org, Inters2.NewP2);

					Inters2 = EqPlane.GetInterRay(Fix1_PLane, lTrimPlane1);
					Inters3 = EqPlane.GetInterRay(lPlane2, lTrimPlane1);
					// The diagonal whose edge on trim1 lies nearer to where the chosen base plane
					// meets trim1 is used. The result plane contains that edge and the diagonal
					// plane's normal.
					if (Inters1.Org.GetDistanceTo(Inters2.Org) < Inters1.Org.GetDistanceTo(Inters3.Org))
					{
						lInterRay = Inters2;
						lBasePlane = Fix1_PLane;
					}
					else
					{
						lInterRay = Inters3;
						lBasePlane = lPlane2;
					}
					return new EqPlane(lInterRay.Org, lInterRay.NewP2, lInterRay.Org + lBasePlane.N);
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Places one boring through two overlapping components F1 and F2, at the centre of their
		/// overlap. All three outputs start at -1 and stay -1 unless bWithBoring is set and both
		/// placement types are 0. Each part is bored only if FindBoring finds no boring at the same
		/// global point on that page or its opposite page, and only F1 also gets a boring body.
		/// </summary>
		public void PlaceBoringsCenter(bool bParallel, BeaverDll.Common.FormularCut F1, BeaverDll.Common.FormularCut F2, PlaceParamW Param1, PlaceParamW Param2, bool bWithBoring, double dDiameter, ref int cncBoreID1, ref int cncBoreID2, ref int bodyID)
		{
			cncBoreID1 = -1;
			cncBoreID2 = -1;
			bodyID = -1;
			try
			{
				if (!bWithBoring)
					return;

				if (Param1.lTyp != 0 || Param2.lTyp != 0)
					return;

				VecXYZ pos;
				// For parallel parts, X lies half the lap joint length in from F1's start when
				// Param1.lLeft is 1, otherwise in from its end, and Y is F1's mid width. Example:
				// sizeX 300 and lap length 40 give X 20 or 280.
				if (bParallel)
				{
					if (Param1.lLeft == 1)
						pos = new VecXYZ((0.5 * Param2.dLapJointLen), F1.sizeY * 0.5, 0.0);
					else
						pos = new VecXYZ((F1.sizeX - (0.5 * Param2.dLapJointLen)), F1.sizeY * 0.5, 0.0);
				}
				else
				{
					EqRay lAxis;
					EqRay top;

					EqPlane lP1;
					EqPlane top1;

					// For crossing parts, two rays along F1's edges and two XZ planes of F2 bound
					// the overlap. A page width below 0.1 means the full width is used; otherwise
					// only a strip of that width is used, on the side of the centre where dY lies.
					if (Param1.dPageWidth < 0.1)
					{
						lAxis = F1.GetAxis(0, 0);
						top = F1.GetAxis(F1.sizeY, 0);

						if (Param2.dPageWidth < 0.1)
						{
							lP1 = F2.GetPlaneXZ(0.0);
							top1 = F2.GetPlaneXZ(F2.sizeY);
						}
						else
						{
							if (Param2.dY < F2.sizeY * 0.5)
							{
								lP1 = F2.GetPlaneXZ(0.0);
								top1 = F2.GetPlaneXZ(Param2.dPageWidth);
							}
							else
							{
								lP1 = F2.GetPlaneXZ(F2.sizeY - Param2.dPageWidth);
								top1 = F2.GetPlaneXZ(F2.sizeY);
							}
						}
					}
					else
					{
						if (Param1.dY < F1.sizeY * 0.5)
						{
							lAxis = F1.GetAxis(0, 0);
							top = F1.GetAxis(Param1.dPageWidth, 0);
						}
						else
						{
							lAxis = F1.GetAxis(F1.sizeY - Param1.dPageWidth, 0);
							top = F1.GetAxis(F1.sizeY, 0);
						}
						lP1 = F2.GetPlaneXZ(0.0);
						top1 = F2.GetPlaneXZ(F2.sizeY);
					}

					lAxis.Trans(F1.matrixInvers);
					top.Trans(F1.matrixInvers);

					lP1.Trans(F1.matrixInvers);
					top1.Trans(F1.matrixInvers);

					// x1 and x2 are corners of the overlap diagonal in F1's local frame, and pos
					// is their midpoint. Example: (100, 0, 0) and (120, 16, 0) give (110, 8, 0).
					VecXYZ x1 = top.InterSection(lP1);
					VecXYZ x2 = lAxis.InterSection(top1);

					double dDist = x1.GetDistanceTo(x2);

					pos = (x1 + x2) * 0.5;
				}
				VecXYZ globalPos = F1.matrix.MultPoint(pos);

				// pos is local to F1 and is used directly there. For F2, the same global point is
				// brought into F2's frame.
				if (FindBoring(F1.id, globalPos, Param1.lPage) < 0)
				{
					cncBoreID1 = PlaceBoring(mTree, F1.id, pos, dDiameter, 0.0, 0, Param1.lPage);
					bodyID = PlaceBoringBody(mTree, F1, pos, dDiameter, 0.0);
				}

				if (FindBoring(F2.id, globalPos, Param2.lPage) < 0)
				{
					VecXYZ pos2 = F2.matrixInvers.MultPoint(globalPos);
					cncBoreID2 = PlaceBoring(mTree, F2.id, pos2, dDiameter, 0.0, 0, Param2.lPage);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Places one boring on each of ID1 and ID2 using the positions and sides in bp. Sides
		/// above 4 are folded by subtracting 4, so 6 becomes 2. Returns true only when both
		/// placements gave IDs above 0. If the "CNC_Bohrung" unit cannot be selected, boreCnC1 and
		/// boreCnC2 keep the values the caller passed in.
		/// </summary>
		public bool PlaceBohringsHingeOrScarf(ref int boreCnC1, ref int boreCnC2, HingedAndScarfBoringParam bp, double dDeepDia, double dDeepDepth, int ID1, int ID2, bool bAutoDeep)
		{
			if (bp.miRefSide1 > 4)
				bp.miRefSide1 -= 4;
			if (bp.miRefSide2 > 4)
				bp.miRefSide2 -= 4;

			// The explicit countersink is used only when not automatic and both its diameter and
			// depth are positive; it uses the inclined boring unit with Boh, SDu and ST. Otherwise
			// the plain boring unit is used: automatic mode bores with dDeepDia, and non-automatic
			// mode sets LT to 0. Each placement goes onto the node made current just before it.
			if (!bAutoDeep && dDeepDia > 0.0 && dDeepDepth > 0.0)
			{
				// init Benutzerdefinierte Schiftbohrung
				mTree.CNC_SelectMachineUnit("CNC_Bohrung_geneigt");

				// Durchmesser der Bohrung übernehmen
				mTree.CNC_UnitSetParameter("Boh", bp.mdBohrDia);
				// Durchmesser der Senkung übernehmen
				mTree.CNC_UnitSetParameter("SDu", dDeepDia);
				// Tiefe der Senkung übernehmen
				mTree.CNC_UnitSetParameter("ST", dDeepDepth);
				// Referenzseite übernehmen
				mTree.CNC_SetReferencePage(bp.miRefSide1);
				// Anschlussbauteil übernehmen
				mTree.NODE_SetAsCurrent(ID1);
				// Bauteil in die Schiftbohrung legen
				boreCnC1 = mTree.CNC_PlaceMachineUnit(new XYZW(bp.mdPosX1, bp.mdCross1, 0));
				// Referenzseite übernehmen
				mTree.CNC_SetReferencePage(bp.miRefSide2);
				// Anschlussbauteil übernehmen
				mTree.NODE_SetAsCurrent(ID2);
				// Bauteil in die Schiftbohrung legen
				boreCnC2 = mTree.CNC_PlaceMachineUnit(new XYZW(bp.mdPosX2, bp.mdCross2, 0));
			}
			else
			{
				if (mTree.CNC_SelectMachineUnit("CNC_Bohrung"))
				{
					// Durchmesser übernehmen, wenn Schiftbohrung
					if (bAutoDeep)
						bp.mdBohrDia = dDeepDia;
					else
						dDeepDepth = 0.0;
					// Durchmesser der Bohrung übernehmen
					mTree.CNC_UnitSetParameter("Boh", bp.mdBohrDia);
					// Tiefe der Senkung übernehmen
					mTree.CNC_UnitSetParameter("LT", dDeepDepth);
					// Referenzseite übernehmen
					mTree.CNC_SetReferencePage(bp.miRefSide1);
					// Anschlussbauteil übernehmen
					mTree.NODE_SetAsCurrent(ID1);
					// Bauteil in die Schiftbohrung legen
					boreCnC1 = mTree.CNC_PlaceMachineUnit(new XYZW(bp.mdPosX1, bp.mdCross1, 0));

					// Durchmesser der Bohrung übernehmen
					mTree.CNC_UnitSetParameter("Boh", bp.mdBohrDia);
					// Tiefe der Senkung übernehmen
					mTree.CNC_UnitSetParameter("LT", dDeepDepth);
					// Referenzseite übernehmen
					mTree.CNC_SetReferencePage(bp.miRefSide2);
					// Anschlussbauteil übernehmen
					mTree.NODE_SetAsCurrent(ID2);
					// Bauteil in die Schiftbohrung legen
					boreCnC2 = mTree.CNC_PlaceMachineUnit(new XYZW(bp.mdPosX2, bp.mdCross2, 0));
				}
			}
			return (boreCnC1 > 0 && boreCnC2 > 0);
		}

		/// <summary>
		/// True only for result 0. Any other result, including the negative values that
		/// PlaceBevelShoulderJoint treats as failure, gives false.
		/// </summary>
		public bool IsPointNearBegin(int nodeID, VecXYZ point)  // CNC_UTIL
		{
			EqRayW ray = new EqRayW(point.X, point.Y, point.Z, 0.0, 0.0, 0.0);
			return mTree.NODE_ComponentIsPointOnBegin(nodeID, ray) == 0;
		}

		public static bool IsPointNearBegin(MCppLink.NCTreeStructW tree, int nodeID, VecXYZ point)  // CNC_UTIL
		{
			EqRayW ray = new EqRayW(point.X, point.Y, point.Z, 0.0, 0.0, 0.0);
			return tree.NODE_ComponentIsPointOnBegin(nodeID, ray) == 0;
		}

		/// <summary>
		/// Tests PTest against FBody's box in FBody's local frame. X bounds come from the node box,
		/// and Y and Z are centred on the axis origin with half of sizeY and sizeZ. Every bound is
		/// widened by dTol and compared strictly. Example: sizeY 10, centre Y 0 and dTol 0.1 accept
		/// Y strictly between -5.1 and 5.1.
		/// </summary>
		public bool IsPointInBody(VecXYZ PTest, FormularCut FBody, double dTol)  // CNC_UTIL
		{

			XYZW lPTest = new XYZW(PTest.X, PTest.Y, PTest.Z);
			mTree.NODE_IsPointInBody(FBody.id, lPTest, dTol);
			XYZW PMin = new XYZW();
			XYZW PMax = new XYZW();
			mTree.NODE_SetAsCurrent(FBody.id);
			mTree.NODE_GetBox(true, PMin, PMax);
			double thick = FBody.sizeY;
			double lthick;

			lthick = FBody.sizeZ;
			Math.Abs(PMax.GetX() - PMin.GetX());

			VecXYZ Mpoint = new VecXYZ();
			Mpoint = FBody.GetAxis().Org.TransformCoordinate(FBody.matrixInvers);
			VecXYZ min = new VecXYZ(PMin.GetX(), Mpoint.Y - (thick * 0.5), Mpoint.Z - (lthick * 0.5));
			VecXYZ max = new VecXYZ(PMax.GetX(), Mpoint.Y + (thick * 0.5), Mpoint.Z + (lthick * 0.5));
			VecXYZ lLocalP = new VecXYZ();
			lLocalP = PTest.TransformCoordinate(FBody.matrixInvers);
			if (lLocalP.X <= (min.X - dTol) || lLocalP.X >= (max.X + dTol))
				return false;
			if (lLocalP.Z <= (min.Z - dTol) || lLocalP.Z >= (max.Z + dTol))
				return false;
			if (lLocalP.Y <= (min.Y - dTol) || lLocalP.Y >= (max.Y + dTol))
				return false;
			return true;
		}

		/// <summary>
		/// Returns the ID of an existing boring on parentNodeID at CenterGlobal, or -1. A client
		/// counts when it has machine number 400, sits on lRefPage or the opposite page, and has a
		/// first movement of type 1 whose X and Y lie within 0.1 of the point in that page's frame.
		/// A client is left current.
		/// </summary>
		public int FindBoring(int parentNodeID, VecXYZ CenterGlobal, int lRefPage)
		{
			if (!mTree.NODE_SetAsCurrent(parentNodeID))
				return -1;

			FormularCut F2 = new FormularCut(mTree, parentNodeID, FormularCut.Page(lRefPage));
			double lDiff = 0.1;

			// The opposite page wraps around four, pairing 1 with 3 and 2 with 4; for example 3 +
			// 2 = 5 becomes 1.
			int lOppositePage = lRefPage + 2;
			if (lOppositePage > 4)
				lOppositePage -= 4;

			int cnt = mTree.NODE_ClientGetCnt();
			for (int i = 0; i < cnt; i++)
			{
				int clientID = mTree.NODE_ClientSetAsCurrent(i);
				if (mTree.NODE_GetMachineNumber() == 400)
				{
					int lRefPage2 = mTree.NODE_CNC_GetReferencePage();
					if (lRefPage2 == lRefPage || lRefPage2 == lOppositePage)
					{
						MCppLink.MovementW mov = mTree.NODE_MovementGet(0);
						if (mov != null)
							if (mov.lTyp == 1)
							{
								VecXYZ lPos = F2.matrixInvers.MultPoint(CenterGlobal);
								if (Math.Abs(lPos.X - mov.dValX) < lDiff && Math.Abs(lPos.Y - mov.dValY) < lDiff)
									return clientID;
							}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// entfernt Keile oder Schneiden von Blattsassen bzw. Madenstössen anhand Id1 und Id2
		/// </summary>
		/// <param name="nodeID1">ID von Bauteil 1 </param>
		/// <param name="nodeID2">ID von Bauteil 2</param>
		/// <returns>true wenn Keile/Schneiden entfernt wurden</returns>
		public bool DeleteKerfAndLapJoint(int nodeID1, int nodeID2)  //CNC_UTIL
		{
			// Finds a client of nodeID1 and a client of nodeID2 that belong to the same joint with
			// joint number 50001 or 50004, deletes the nodeID1 client and returns true. Only the
			// first such pair is handled. Returns false when either node cannot be selected or no
			// pair exists.
			if (!mTree.NODE_SetAsCurrent(nodeID1))
				return false;

			int NodeIndex = -1;
			int cnt = mTree.NODE_ClientGetCnt();
			int lIndex;
			int lMachNumber;


			for (int i = 0; i < cnt; i++)
			{
				// nodeID1 is selected again on each pass because the joint and nodeID2 lookups
				// change the current node, while client index i refers to nodeID1's list.
				if (!mTree.NODE_SetAsCurrent(nodeID1))
					return false;

				lIndex = mTree.NODE_ClientSetAsCurrent(i);
				mTree.NODE_GetParentID();
				NodeIndex = mTree.NODE_GetJointID();

				if (mTree.JOINT_SetAsCurrent(NodeIndex))
				{
					lMachNumber = mTree.JOINT_GetMachineNumber();
					if ((lMachNumber == 50001) ||
						(lMachNumber == 50004))
					{
						if (!mTree.NODE_SetAsCurrent(nodeID2))
							return false;

						int cnt2 = mTree.NODE_ClientGetCnt();
						for (int j = 0; j < cnt2; j++)
						{
							mTree.NODE_ClientSetAsCurrent(j);
							mTree.NODE_GetParentID();
							if (mTree.NODE_GetJointID() == NodeIndex)
							{
								mTree.BOUGH_Delete(lIndex);
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// entfernt Keile oder Schneiden von Blattsassen bzw. Madenstössen anhand Id1 und Id2
		/// </summary>
		/// <param name="nodeID1">ID von Bauteil 1 </param>
		/// <param name="nodeID2">ID von Bauteil 2</param>
		/// <returns>true wenn Keile/Schneiden entfernt wurden</returns>
		public bool DeleteLapJoint(int nodeID1, int nodeID2)  //CNC_UTIL
		{
			// Same search as DeleteKerfAndLapJoint, except both clients must have machine number
			// 301, 400 or 4020 and the joint must have number 50001. Only the nodeID1 client is
			// deleted.
			if (!mTree.NODE_SetAsCurrent(nodeID1))
				return false;

			int NodeIndex = -1;
			int cnt = mTree.NODE_ClientGetCnt();
			int lIndex;


			for (int i = 0; i < cnt; i++)
			{
				if (!mTree.NODE_SetAsCurrent(nodeID1))
					return false;

				lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if ((mTree.NODE_GetMachineNumber() == 301) ||
					(mTree.NODE_GetMachineNumber() == 400) ||
					(mTree.NODE_GetMachineNumber() == 4020))
				{

					mTree.NODE_GetParentID();
					NodeIndex = mTree.NODE_GetJointID();
					if (mTree.JOINT_SetAsCurrent(NodeIndex))
					{
						if (mTree.JOINT_GetMachineNumber() == 50001)
						{
							if (!mTree.NODE_SetAsCurrent(nodeID2))
								return false;

							int cnt2 = mTree.NODE_ClientGetCnt();
							for (int j = 0; j < cnt2; j++)
							{
								mTree.NODE_SetAsCurrent(nodeID2);
								mTree.NODE_ClientSetAsCurrent(j);

								if ((mTree.NODE_GetMachineNumber() == 301) ||
									(mTree.NODE_GetMachineNumber() == 400) ||
									(mTree.NODE_GetMachineNumber() == 4020))
								{

									mTree.NODE_GetParentID();
									if (mTree.NODE_GetJointID() == NodeIndex)
									{
										mTree.BOUGH_Delete(lIndex);
										return true;
									}
								}
							}
						}
					}
				}

			}
			return false;
		}

		/// <summary>
		/// entfernt Keile oder Schneiden von BA und Blattsassen anhand Id1 und Id2
		/// </summary>
		/// <param name="nodeID1">ID von Bauteil 1 </param>
		/// <param name="nodeID2">ID von Bauteil 2</param>
		/// <returns>true wenn Keile/Schneiden entfernt wurden</returns>
		public bool DeleteMachiningUnit(int nodeID1, int nodeID2, int MachineNumber1, int MachineNumber2, int JointNumber)
		{
			// Same pattern with caller-chosen client numbers (301 is always included) and joint
			// number. Only the first matching nodeID1 client is deleted.
			if (!mTree.NODE_SetAsCurrent(nodeID1))
				return false;

			int NodeIndex = -1;
			int cnt = mTree.NODE_ClientGetCnt();
			int lIndex;
			for (int i = 0; i < cnt; i++)
			{
				if (!mTree.NODE_SetAsCurrent(nodeID1))
					return false;

				lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if ((mTree.NODE_GetMachineNumber() == MachineNumber1) ||
					(mTree.NODE_GetMachineNumber() == MachineNumber2) ||
						(mTree.NODE_GetMachineNumber() == 301))
				{
					mTree.NODE_GetParentID();
					NodeIndex = mTree.NODE_GetJointID();
					if (mTree.JOINT_SetAsCurrent(NodeIndex))
					{
						if (mTree.JOINT_GetMachineNumber() == JointNumber)
						{
							if (!mTree.NODE_SetAsCurrent(nodeID2))
								return false;

							int cnt2 = mTree.NODE_ClientGetCnt();
							for (int j = 0; j < cnt2; j++)
							{
								mTree.NODE_ClientSetAsCurrent(j);
								if ((mTree.NODE_GetMachineNumber() == MachineNumber1) ||
									(mTree.NODE_GetMachineNumber() == MachineNumber2) ||
									(mTree.NODE_GetMachineNumber() == 301))
								{
									mTree.NODE_GetParentID();
									if (mTree.NODE_GetJointID() == NodeIndex)
									{
										mTree.BOUGH_Delete(lIndex);
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Like the overload above, but the client numbers come from MachineNumbers and 301 is not
		/// added.
		/// </summary>
		public bool DeleteMachiningUnit(int nodeID1, int nodeID2, intCollection MachineNumbers, int JointNumber)
		{
			if (!mTree.NODE_SetAsCurrent(nodeID1))
				return false;

			int NodeIndex = -1;
			int cnt = mTree.NODE_ClientGetCnt();
			int lIndex;
			for (int i = 0; i < cnt; i++)
			{
				if (!mTree.NODE_SetAsCurrent(nodeID1))
					return false;

				lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if (MachineNumbers.FindVal(mTree.NODE_GetMachineNumber()) >= 0)
				{
					mTree.NODE_GetParentID();
					NodeIndex = mTree.NODE_GetJointID();
					if (mTree.JOINT_SetAsCurrent(NodeIndex))
					{
						if (mTree.JOINT_GetMachineNumber() == JointNumber)
						{
							if (!mTree.NODE_SetAsCurrent(nodeID2))
								return false;

							int cnt2 = mTree.NODE_ClientGetCnt();
							for (int j = 0; j < cnt2; j++)
							{
								mTree.NODE_ClientSetAsCurrent(j);
								if (MachineNumbers.FindVal(mTree.NODE_GetMachineNumber()) >= 0)
								{
									mTree.NODE_GetParentID();
									if (mTree.NODE_GetJointID() == NodeIndex)
									{
										mTree.BOUGH_Delete(lIndex);
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Deletes every client of nodeID with MachineNumber. IDs are collected first and deleted
		/// after the scan. Returns true when at least one was found.
		/// </summary>
		public bool DeleteMachiningUnit(int nodeID, int MachineNumber)
		{
			if (!mTree.NODE_SetAsCurrent(nodeID))
				return false;

			bool bDeleted = false;
			intCollection delMuCol = new intCollection();
			int cnt = mTree.NODE_ClientGetCnt();
			for (int i = 0; i < cnt; i++)
			{
				int lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if (mTree.NODE_GetMachineNumber() == MachineNumber)
				{
					mTree.NODE_GetParentID();
					delMuCol.Add(lIndex);
					bDeleted = true;
				}
			}
			foreach (intObj iObj in delMuCol)
				mTree.BOUGH_Delete(iObj.mVal);

			return bDeleted;
		}

		/// <summary>
		/// Also requires the client's RL parameter, truncated toward zero, to equal iRL, so RL 1.9
		/// counts as 1. A missing RL reads as 0.
		/// </summary>
		public bool DeleteMachiningUnit(int nodeID, int MachineNumber, int iRL)
		{
			if (!mTree.NODE_SetAsCurrent(nodeID))
				return false;

			bool bDeleted = false;
			double lRL = 0;
			intCollection delMuCol = new intCollection();
			int cnt = mTree.NODE_ClientGetCnt();
			for (int i = 0; i < cnt; i++)
			{
				int lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if (mTree.NODE_GetMachineNumber() == MachineNumber)
				{
					lRL = GetParameter(mTree, "RL");
					if (Math.Abs(iRL - (int)lRL) < 0.01)
					{
						delMuCol.Add(lIndex);
						bDeleted = true;
					}
				}
			}
			foreach (intObj iObj in delMuCol)
				mTree.BOUGH_Delete(iObj.mVal);

			return bDeleted;
		}

		// Schiftbohrung
		public bool DeleteMachiningUnit(int nodeID, int MachineNumber, int iRL, int refpage)
		{
			// Adds a reference page filter; a refpage of 0 or below turns the filter off.
			if (!mTree.NODE_SetAsCurrent(nodeID))
				return false;

			bool bDeleted = false;
			double lRL = 0;
			intCollection delMuCol = new intCollection();
			int cnt = mTree.NODE_ClientGetCnt();
			for (int i = 0; i < cnt; i++)
			{
				int lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if (mTree.NODE_GetMachineNumber() == MachineNumber)
				{
					if (refpage <= 0 || mTree.NODE_CNC_GetReferencePage() == refpage)
					{
						lRL = GetParameter(mTree, "RL");
						if (Math.Abs(iRL - (int)lRL) < 0.01)
						{
							delMuCol.Add(lIndex);
							bDeleted = true;
						}
					}
				}
			}
			foreach (intObj iObj in delMuCol)
				mTree.BOUGH_Delete(iObj.mVal);

			return bDeleted;
		}

		/// <summary>
		/// Deletes clients with MachineNumber when bInputDi is set or when their Di parameter is
		/// within 0.001 of 1. Otherwise it deletes only those whose truncated RL equals iRL.
		/// </summary>
		public bool DeletePlaningMachiningUnit(int nodeID, int MachineNumber, int iRL, bool bInputDi)
		{
			if (!mTree.NODE_SetAsCurrent(nodeID))
				return false;

			bool bDeleted = false;
			double lRL = 0;
			intCollection delMuCol = new intCollection();
			int cnt = mTree.NODE_ClientGetCnt();
			for (int i = 0; i < cnt; i++)
			{
				int lIndex = mTree.NODE_ClientSetAsCurrent(i);
				if (mTree.NODE_GetMachineNumber() == MachineNumber)
				{
					lRL = GetParameter(mTree, "RL");
					bool lDi = Math.Abs(GetParameter(mTree, "Di") - 1.0) < 0.001;
					if (bInputDi | lDi)
					{
						delMuCol.Add(lIndex);
						bDeleted = true;
					}
					else if (Math.Abs(iRL - (int)lRL) < 0.01)
					{
						delMuCol.Add(lIndex);
						bDeleted = true;
					}
				}
			}
			foreach (intObj iObj in delMuCol)
				mTree.BOUGH_Delete(iObj.mVal);

			return bDeleted;
		}

		/// <summary>
		/// Attribute version of DeletePlaningMachiningUnit, matching the RL and DI attributes that
		/// CreatePlaningFaces writes. A missing or non-integer attribute reads as -1, so such a
		/// face matches only through bInputDi or an iRL of -1.
		/// </summary>
		public bool DeletePlaningFace(int nodeID, int MachineNumber, int iRL, bool bInputDi)
{
			if (!mTree.NODE_SetAsCurrent(nodeID))
				return false;

			bool bDeleted = false;
			int iRLact = 0;
			int iDi = 0;
			intCollection delMuCol = new intCollection();

			int cnt = mTree.NODE_ClientGetCnt();
			for (int i = 0; i < cnt; i++)
			{
				int iMC = mTree.NODE_ClientSetAsCurrent(i);
				if (mTree.NODE_GetMachineNumber() == MachineNumber)
				{

					iRLact = GetAttibuteLong(mTree, "RL");
					iDi = GetAttibuteLong(mTree, "DI");
					if (bInputDi || (iDi == 1))
					{
						delMuCol.Add(iMC);
						bDeleted = true;
					}
					else if (Math.Abs(iRL - iRLact) < 0.01)
					{
						delMuCol.Add(iMC);
						bDeleted = true;
					}
				}
			}

			foreach (intObj iObj in delMuCol)
				mTree.BOUGH_Delete(iObj.mVal);

				return bDeleted;
		}


		/// <summary>
		/// Returns the first client of NodeID with machine number 506 whose truncated RL parameter
		/// equals iRL. It returns -1 when there is none, when NodeID cannot be selected, or on
		/// error, which is logged with a fixed message.
		/// </summary>
		public int FindRabbetsCncID(int NodeID, int iRL, double dTol)  //CNC_UTIL
		{
			try
			{

				int lIndex = -1;
				if (!mTree.NODE_SetAsCurrent(NodeID))
					return lIndex; //Parent nicht gesetzt

				int cnt = mTree.NODE_ClientGetCnt();
				for (int i = 0; i < cnt; i++)
				{
					lIndex = mTree.NODE_ClientSetAsCurrent(i);
					if (mTree.NODE_GetMachineNumber() == 506)
						if ((int)TreeCNC.GetParameter(mTree, "RL") == iRL)
							return lIndex;
				}
				return -1;
			}
			catch
			{
				Globals.AddError("Fehler in FindRabbets, Biber.Common.TreeCNC");
				return -1;
			}
		}

		/// <summary>
		/// Trims two parallel parts f1 and f2 at a common YZ plane of f1, placed halfway across the
		/// gap or overlap between them, and extends each by half of dLapLength. The ends come from
		/// the reference points, and f2's axis ends are read in f1's frame. Returns true only when
		/// both trims return cut type 0.
		/// </summary>
		public bool TrimParallel87(double dLapLength, FormularCut f1, FormularCut f2, BeaverDll.Common.VecXYZ RefPoint1, BeaverDll.Common.VecXYZ RefPoint2, out int ncID1, out int ncID2)
		{
			ncID1 = -1;
			ncID2 = -1;
			bool ok = false;
			try
			{
				double halfLJ = dLapLength * 0.5;
				bool lBol1 = !IsPointNearBegin(f1.id, RefPoint1);
				bool lBol2 = !IsPointNearBegin(f2.id, RefPoint2);

				EqPlane lTrimPlane1 = null;
				EqPlane trim1 = new EqPlane(RefPoint1, new VecXYZ());
				EqPlane trim2 = new EqPlane(RefPoint2, new VecXYZ());

				EqRay matrix = new EqRay(true, f2.matrix.MultPointX(0.0), f2.matrix.MultPointX(f2.sizeX));
				matrix.Trans(f1.matrixInvers);

				double ld1 = 0.0;
				// Near f1's end, ld1 is sizeX plus half of how far the chosen end of f2's axis
				// lies beyond it: sizeX 400 with that end at 460 gives 430. Near f1's start, ld1
				// is half of that end's X, so -40 gives -20. f2's end is used when RefPoint2 is
				// not near f2's start; otherwise f2's start is used.
				if (lBol1)
				{
					if (!lBol2)
					{
						double lPos1 = matrix.Org.X - f1.sizeX;
						ld1 = f1.sizeX + (0.5 * lPos1);
					}
					else
					{
						double lPos2 = matrix.NewP2.X - f1.sizeX;
						ld1 = f1.sizeX + (0.5 * lPos2);
					}
				}
				else
					if (lBol2)
					ld1 = 0.5 * matrix.NewP2.X;
				else
					ld1 = 0.5 * matrix.Org.X;
				lTrimPlane1 = f1.GetPlaneYZ(ld1);

				if (TrimComponent(f1.id, trim1, lTrimPlane1, new EqPlane(), false, halfLJ, out ncID1) == 0)
					if (TrimComponent(f2.id, trim2, lTrimPlane1, new EqPlane(), false, halfLJ, out ncID2) == 0)
						ok = true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return ok;
		}

		/// <summary>
		/// Places an eaves notch unit on FJoint's side lBez at the local origin, with length L
		/// equal to dEavesNotchLength plus PlaceP.X. Returns true even when the unit could not be
		/// selected.
		/// </summary>
		public bool PlaceEavesNotch(FormularCut FJoint, long lBez, double dEavesNotchDepth, double dEavesNotchLength, VecXYZ PlaceP)
		{
			long lMaschintyp = 1; // rechtes Bauteil

			if (mTree.CNC_SelectMachineUnit("CNC_Traufschalung"))
			{
				// Länge der Kehlung eingeben
				mTree.CNC_UnitSetParameter("L", dEavesNotchLength + PlaceP.X);
				// Tiefe der Kehlung eingeben
				mTree.CNC_UnitSetParameter("T", dEavesNotchDepth);
				mTree.CNC_UnitSetParameter("ARF", 0.0);
				// Maschintyp übernehmen
				mTree.CNC_UnitSetParameter("RL", (double)lMaschintyp);
				// Referenzseite übernehmen
				mTree.CNC_SetReferencePage((int)lBez);
				// Bauteil übernehmen
				mTree.NODE_SetAsCurrent((int)FJoint.id);
				// Traufschalungkehlung erstellen
				mTree.CNC_PlaceMachineUnit(new XYZW(0, 0, 0));
			}
			return true;
		}

		/// <summary>
		/// Adds i to a side number and wraps once past 4: offset 3 with i 2 gives 5, which is
		/// returned as 1. Sums up to 8 stay in the range 1 to 4.
		/// </summary>
		public static int GetPage(int offset, int i)
		{
			int idx = offset + i;
			if (idx > 4)
				idx -= 4;
			return idx;
		}

		/// <summary>
		/// Places a planing unit on FJoint. The side flags are indexed by page number (index 1
		/// holds bLi, 2 bUn, 3 bRe, 4 bOb) and are read relative to the page GetTopPage reports.
		/// The reference page is always 3. Returns the unit ID, or -1 when no top page is found or
		/// the unit cannot be selected.
		/// </summary>
		public int PlacePlaning(FormularCut FJoint, long lRechts, double dL, double dT, bool bDi, bool bLi, bool bOb, bool bRe, bool bUn, VecXYZ interPt = null)
		{
			int placingID = -1;
			long lPage = 3;
			double dSeite = 0.0;
			double lDi = 0.0;

			bool[] spez = new bool[5]
			{
				false,
				bLi,
				bUn,
				bRe,
				bOb
			};

			if (bDi) lDi = 1.0;

			double l = dL;

			mTree.NODE_SetAsCurrent(FJoint.id);

			int refPage = NcCollisionCollectionW.GetTopPage(mTree, FJoint.id);

			if (refPage < 0)
				return placingID;

			// dSeite packs the selected sides into the digits 1, 2, 3 and 4 in that order, and
			// each unselected side after the first divides by 10, dropping a place. All four give
			// 1234. The first and third give 1000, then 100, then 130, then 13. The second and
			// fourth give 200, then 20, then 24. The first alone gives 1.
			if (spez[GetPage(refPage, 1)])	// rechts
				dSeite += 1000;
			if (spez[GetPage(refPage, 2)])	// oben
				dSeite += 200;
			else dSeite /= 10.0;
			if (spez[GetPage(refPage, 3)])	// links
				dSeite += 30;
			else dSeite /= 10.0;
			if (spez[GetPage(refPage, 4)])	// unten
				dSeite += 4;
			else dSeite /= 10.0;

			if (mTree.CNC_SelectMachineUnit("CNC_Hobeln"))
			{
				double dX = 0.0;
				XYZW lMin = new XYZW();
				XYZW lMax = new XYZW();

				// Planing starts at the box's minimum X when lRechts is 1 and at its maximum X
				// otherwise; without a box, dX stays 0.
				if (mTree.NODE_GetBox(true, lMin, lMax))
				{
					if (lRechts == 1)
						dX = lMin.GetX();
					else
						dX = lMax.GetX();
				}

				// With interPt, the length runs from that start X to interPt's local X; for
				// example, start 12 and local X 250 give 238.
				if (interPt != null)
					l = Matrix43.Invert(mTree.NODE_GetCurrentMatrix()).MultPoint(interPt).X - dX;

				// Seite der Hobelung eingeben |Richtung (gemäss Hobelung |Faser)
				mTree.CNC_UnitSetParameter("Sei", dSeite);
				// Länge der Hofläche eingeben
				mTree.CNC_UnitSetParameter("L", l);
				// Dickenhobeln 1/0
				mTree.CNC_UnitSetParameter("Di", lDi);
				// Maschintyp übernehmen
				mTree.CNC_UnitSetParameter("RL", (double)lRechts);
				//Solltiefe eingeben  
				mTree.CNC_UnitSetParameter("T", dT);
				// Referenzseite übernehmen
				mTree.CNC_SetReferencePage((int)lPage);
				// Bauteil übernehmen
				mTree.NODE_SetAsCurrent(FJoint.id);

				placingID = mTree.CNC_PlaceMachineUnit(new XYZW(dX, 0.0, 0.0));

			}
			return placingID;
		}

		/// <summary>
		/// Marks FTar on side lBezT where FJoint crosses it. Up to two distinct cutting rays from
		/// the box penetration are intersected with that side's plane, and the marking angle and
		/// length are taken in the side's frame. It places a marking unit, or one or two rising
		/// kerf units when bMarkingAsKerf is set. Returns the first unit ID; -1 for sides above 4,
		/// degenerate rays or a start below -10; 0 for a collision count outside 0 to 8.
		/// </summary>
		public long PlaceMarkierung(FormularCut FTar, FormularCut FJoint, long lBezT, long lBezJ, ref long lMark2, bool bMarkingAsKerf)
		{
			long lMarkID = -1;

			if (lBezT > 4 || lBezJ > 4)
				return -1;

			FormularCut[] F = new FormularCut[5];
			F[1] = new FormularCut(mTree, FTar.id, ePageTypes.eFront);
			F[2] = new FormularCut(mTree, FTar.id, ePageTypes.eRear);
			F[3] = new FormularCut(mTree, FTar.id, ePageTypes.eBottom);
			F[4] = new FormularCut(mTree, FTar.id, ePageTypes.eTop);
			FormularCut lF = FTar;

			if (lBezT == 1) lF = F[1];
			else if (lBezT == 2) lF = F[2];
			else if (lBezT == 3) lF = F[3];
			else if (lBezT == 4) lF = F[4];

			NcCollisionCollectionW penPlane = new NcCollisionCollectionW();
			EqPlaneW[] planes = { new EqPlaneW(), new EqPlaneW(), new EqPlaneW(), new EqPlaneW(), new EqPlaneW(), new EqPlaneW() };
			EqRayW[] cutting = { new EqRayW(), new EqRayW(), new EqRayW(), new EqRayW() };

			penPlane.GetBoxPenetratesWithCrossRays(mTree, FJoint.id, FTar.id, planes[0], planes[1], planes[2], planes[3], planes[4], planes[5], cutting[0], cutting[1], cutting[2], cutting[3]);
			int lCount = penPlane.GetCount();
			if (lCount < 0 || lCount > 8)
				return 0;
			EqRay ray1 = new EqRay(0, 0, 0, 0, 0, 0);
			EqRay ray2 = new EqRay(0, 0, 0, 0, 0, 0);
			// ray1 starts as a zero ray. A pair's cutting ray, indexed by pair.lNodeID2, is taken
			// when its origin is not on ray1 within 0.005; it fills ray1 first and ray2 second,
			// and later distinct rays are ignored.
			for (int i = 0; i < lCount; i++)
			{
				NcCollisionPairW pair = penPlane.Item(i);
				if (pair != null)
				{
					EqRay lRay = EqRay.Clone(cutting[pair.lNodeID2]);
					if (!ray1.IsPointOn(lRay.Org, 0.005))
					{
						if (ray1.Dir.Length() < 0.005)
							ray1 = lRay;
						else if (ray2.Dir.Length() < 0.005)
							ray2 = lRay;
					}
				}
			}
			EqRay lAxis = FTar.GetAxis(0, 0);
			VecXYZ P1 = lAxis.NewP1;
			VecXYZ P2 = lAxis.NewP2;
			VecXYZ t1 = P1.TransformCoordinate(lF.matrixInvers);
			VecXYZ t2 = P2.TransformCoordinate(lF.matrixInvers);
			VecXYZ R1 = ray1.NewP1;
			VecXYZ R2 = ray1.NewP2;
			VecXYZ R3 = ray2.NewP1;
			VecXYZ R4 = ray2.NewP2;

			EqPlane lBasePlane = new EqPlane();
			lBasePlane = EqPlane.Clone(planes[lBezT - 1]);
			EqPlane lPlane1 = EqPlane.CreatePlane(0, R1, R2);
			EqPlane lPlane2 = EqPlane.CreatePlane(0, R3, R4);
			EqRay Ray1;
			EqRay Ray2;
			try
			{
				// Planes through each ray (CreatePlane with 0) are cut with the side plane. A
				// resulting ray shorter than 0.0001 returns -1.
				Ray1 = EqPlane.GetInterRay(lPlane1, lBasePlane);
				Ray2 = EqPlane.GetInterRay(lPlane2, lBasePlane);
				if (Ray1.Dir.Length() < 0.0001 || Ray2.Dir.Length() < 0.0001)
					return -1;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
			Ray1.Trans(lF.matrixInvers);
			Ray2.Trans(lF.matrixInvers);
			EqPlane lFPlane = EqPlane.CreatePlane(0, t1, t2);
			VecXYZ O1 = Ray1.Org;
			VecXYZ O2 = Ray1.NewP2;
			double ang = 90.0;
			VecXYZ O5 = new VecXYZ(O1.X, O1.Y, 0);
			VecXYZ O6 = new VecXYZ(O2.X, O2.Y, 0) - O5;
			VecXYZ O8 = t2 - t1;
			double O9 = VecXYZ.SchnitwinkelEE(O6, O8);
			// O9 is the angle between the marking line's XY direction and FTar's axis in the
			// side's frame. ang is its complement in degrees, folded into -90 to 90: O9 = π/3
			// (60°) gives ang 30.
			ang = 90.0 - (O9 / Math.PI * 180.0);
			if (ang < -90.0)
				ang += 180.0;
			if (ang > 90.0)
				ang -= 180.0;
			VecXYZ x1 = Ray1.InterSection(lFPlane);
			VecXYZ x2 = Ray2.InterSection(lFPlane);
			VecXYZ _x1 = x1;
			VecXYZ _x2 = x2;
			double x;
			if (_x1.X > _x2.X)
				x = _x2.X;
			else
				x = _x1.X;
			// x is the smaller X of the two lines' hits on the axis plane, and len is their XY
			// distance. lbeett projects len by the angle, so len 10 at 30° gives 8.66.
			double len = VecXYZ.GetDistanceXY(_x1, _x2);
			double lbeett = len * Math.Cos(ang / 180.0 * Math.PI);
			double lPlaneT;
			if (lBezT == 2 || lBezT == 4)
				lPlaneT = FTar.sizeY * 0.5;
			else
				lPlaneT = FTar.sizeZ * 0.5;

			// lbeett drops to 0 when the marking would pass the axis end or start before 0. The
			// fallbacks that follow move a negative x to the other line's origin X.
			if (x + lbeett > t2.X || x < 0)
				lbeett = 0.0;

			if (x < 0 && Math.Abs(x - Ray1.Org.X) < 0.0001)
				x = Ray2.Org.X;
			if (x < 0 && Math.Abs(x - Ray2.Org.X) < 0.0001)
				x = Ray1.Org.X;
			if (x < -10.0)
				return -1;
			double lRL = 1.0;  // rechts

			// A plain marking uses D = lbeett, Wi = ang and RL 1. It is placed at x, with Y at
			// half the side's thickness: half of sizeY for sides 2 and 4, half of sizeZ otherwise.
			if (!bMarkingAsKerf)
			{
				if (mTree.CNC_SelectMachineUnit("CNC_Markierung"))
				{
					// einfaches Kerven
					mTree.CNC_UnitSetParameter("D", lbeett);
					// Winkel übernehmen
					mTree.CNC_UnitSetParameter("Wi", ang);
					// Maschintyp übernehmen
					mTree.CNC_UnitSetParameter("RL", lRL);
					// Referenzseite übernehmen
					mTree.CNC_SetReferencePage((int)lBezT);
					// Bauteil übernehmen
					mTree.NODE_SetAsCurrent(FTar.id);
					// Markierung erstellen
					lMarkID = mTree.CNC_PlaceMachineUnit(new XYZW(x, lPlaneT, 0));
				}
			}
			else
			{
				double dSartWinkel = 90.0;
				double dObs = 0.0;
				long lLinks = 0;
				long lRl = 0;
				if (mTree.CNC_SelectMachineUnit("CNC_Kerve_steigend"))
				{
					double dBeet = 0.2;
					// Kerf at 45°: dObs is the stroke over the part depth less 0.2, so sizeZ 20
					// gives 19.8 / 0.7071 = 28.0, and x moves on by dObs · sin 45° = 19.8.
					dObs = (FTar.sizeZ - dBeet) / Math.Cos(45.0 / 180.0 * Math.PI);
					x = x + dObs * Math.Sin(45.0 / 180.0 * Math.PI);

					double fWinkel = 90.0 - ang;

					// The start angle comes from fWinkel = 90 - ang. A value of 90 stays 90. Below
					// 90 it uses atan(tan f / cos 45°), so ang 30 gives f 60 and 67.8°. Above 90
					// it uses atan(tan(f - 90) · cos 45°) + 90. A result within 1° of 0 or 180
					// returns -1.
					if (Math.Abs(fWinkel - 90.0) < 0.01)
						dSartWinkel = 90;
					else if (fWinkel < 90.0)
						dSartWinkel = Math.Atan(Math.Tan(fWinkel / 180 * Math.PI) / Math.Cos(45.0 / 180.0 * Math.PI)) / Math.PI * 180.0;
					else
						dSartWinkel = Math.Atan(Math.Tan((fWinkel - 90.0) / 180 * Math.PI) * Math.Cos(45.0 / 180.0 * Math.PI)) / Math.PI * 180.0 + 90;

					if (Math.Abs(dSartWinkel) < 1.0)
                        return -1;
					if (Math.Abs(dSartWinkel - 180) < 1.0)
						return -1;

					// Keilneigung
					mTree.CNC_UnitSetParameter("Btn", 45.0);
					// Achsenwinkel
					mTree.CNC_UnitSetParameter("Grw", dSartWinkel);
					// Hub des Keils
					mTree.CNC_UnitSetParameter("ObH", dObs);
					// Vorfahrbewegung
					mTree.CNC_UnitSetParameter("PfB", 0.0);
					// Keil gerade oder schräg
					mTree.CNC_UnitSetParameter("Boh", (double)lLinks);
					// Maschintyp übernehmen
					mTree.CNC_UnitSetParameter("RL", (double)lRl);
					// Referenzseite übernehmen
					mTree.CNC_SetReferencePage((int)lBezT);
					// Bauteil übernehmen
					mTree.NODE_SetAsCurrent(FTar.id);
					// Markierung erstellen
					lMarkID = mTree.CNC_PlaceMachineUnit(new XYZW(x, lPlaneT, 0));
				}

				// Falls verschobene Kante keine Beetlänge hat, wird sie auch nicht gesetzt.
				if (Math.Abs(lbeett) > 0.1)
				{
					if (mTree.CNC_SelectMachineUnit("CNC_Kerve_steigend"))
					{
						// The second kerf sits one len further along and reuses dSartWinkel and
						// dObs; if the first selection failed, these still hold 90 and 0. Its ID
						// goes to lMark2.
						x = x + len;
						// Keilneigung
						mTree.CNC_UnitSetParameter("Btn", 45.0);
						// Achsenwinkel
						mTree.CNC_UnitSetParameter("Grw", dSartWinkel);
						// Hub des Keils
						mTree.CNC_UnitSetParameter("ObH", dObs);
						// Vorfahrbewegung
						mTree.CNC_UnitSetParameter("PfB", 0.0);
						// Keil gerade oder schräg
						mTree.CNC_UnitSetParameter("Boh", (double)lLinks);
						// Maschintyp übernehmen
						mTree.CNC_UnitSetParameter("RL", (double)lRl);
						// Referenzseite übernehmen
						mTree.CNC_SetReferencePage((int)lBezT);
						// Bauteil übernehmen
						mTree.NODE_SetAsCurrent(FTar.id);
						// Markierung erstellen
						lMark2 = mTree.CNC_PlaceMachineUnit(new XYZW(x, lPlaneT, 0));
					}
				}
			}
			return lMarkID;
		}


		/// <summary>
		/// Places a bevel shoulder joint between a face part (nodeIDFace) and a beam (nodeIDBeam).
		/// The face part is first trimmed to BeamPlane at the end near trimDirFace's point. Then
		/// the beam side under it is found, and its angle and side are derived in the beam's frame.
		/// Type 4 places a kerf in the beam and trims the face part to it; other types place paired
		/// units on both parts. Joined units are grouped in a joint numbered 50007, and FFace and
		/// FBeam receive the final formula cuts.
		/// </summary>
		public bool PlaceBevelShoulderJoint(int nodeIDFace, int nodeIDBeam, EqPlane trimDirFace, EqPlane BeamPlane, BevelShoulderParam Param, bool bWithErrorMsg, ref FormularCut FFace, ref FormularCut FBeam, int ARF)
		{
			try
			{
				EqRayW ray = new EqRayW(trimDirFace.P.X, trimDirFace.P.Y, trimDirFace.P.Z, trimDirFace.N.X, trimDirFace.N.Y, trimDirFace.N.Z);
				EqPlaneW eqP1 = new EqPlaneW(BeamPlane.P.X, BeamPlane.P.Y, BeamPlane.P.Z, BeamPlane.N.X, BeamPlane.N.Y, BeamPlane.N.Z);
				EqPlaneW eqP2 = new EqPlaneW();
				WitchCutParamW cutPara = new WitchCutParamW();

				// A negative begin test fails at once; otherwise the cutting units at that end are
				// removed before the new trim.
				int pOBegin = mTree.NODE_ComponentIsPointOnBegin(nodeIDFace, ray);
				if (pOBegin < 0)
					return false;
				bool lPointNearBegin = pOBegin == 0;
				mTree.NODE_SetAsCurrent(nodeIDFace);
				mTree.NODE_CNC_DeleteCuttingUnits(lPointNearBegin);
				if (mTree.NODE_TrimComponent(nodeIDFace, ray, eqP1, eqP2, 0.0, cutPara) == false)
					return false;

				double lDPoTol = 0.2001;
				double distance = 0.0;
				// GetRefPage with tolerance 0.2001 must find a beam side within that distance of
				// BeamPlane's point; otherwise the method returns false.
				int refside = GetRefPage(nodeIDBeam, BeamPlane, lDPoTol, ref distance);
				if (refside < 1)
					return false;

				FBeam = new FormularCut(mTree, nodeIDBeam, FormularCut.Page(refside));
				FFace = new FormularCut(mTree, nodeIDFace, FormularCut.Page(0));

				EqRay fP1 = FFace.GetAxis();
				fP1.Trans(FBeam.matrixInvers);
				int l1 = -1;
				int nP = 0;
				double dWin = 90;

				VecXYZ dp1 = null;
				VecXYZ dp2 = null;

				if (!lPointNearBegin)
					nP = 0;
				else
					nP = 1;
				fP1.Dir.Normalize();

				// After normalising, the face axis in the beam's frame must have |Y| of at most
				// 0.001, so it lies in the beam's XZ plane. It must also have |X| of at least
				// 0.001, so it is not perpendicular to the beam axis.
				if (Math.Abs(fP1.Dir.Y) > 0.001)
					return false;

				if (Math.Abs(fP1.Dir.X) < 0.001)
					return false;

				EqPlane eqPlane2 = FBeam.GetPlaneXY(0.0);
				EqPlane eqPlane3 = FFace.GetPlaneXY(0.0);
				EqPlane eqPlane4 = FFace.GetPlaneXZ(0.0);
				eqPlane3.Trans(FBeam.matrixInvers);
				eqPlane4.Trans(FBeam.matrixInvers);

				double newWin = 0;
				// Uses whichever of the face part's XY and XZ planes has the normal with the
				// smaller |Y| in the beam frame. newWin is that normal's tilt out of the beam's XZ
				// plane in degrees, rounded to 3 places. The side l1 is 4 or 2 in the XY case and
				// 1 or 3 in the XZ case.
				if (Math.Abs(eqPlane3.N.Y) < Math.Abs(eqPlane4.N.Y))
				{
					double lVecN = Math.Sqrt(eqPlane3.N.X * eqPlane3.N.X + eqPlane3.N.Z * eqPlane3.N.Z);
					newWin = Math.Round((Math.Atan2(eqPlane3.N.Y, lVecN) * 180.0) / Math.PI, 3);

					double dLen = FFace.sizeZ * 0.5;
					EqRay fP2 = FFace.GetAxis(0, dLen);
					EqRay eqRay2 = FFace.GetAxis(0, -dLen);
					dp1 = fP2.InterSection(eqPlane2);
					dp2 = eqRay2.InterSection(eqPlane2);
					if (dp1 == null || dp2 == null)
						return false;

					dp1 = dp1.TransformCoordinate(FBeam.matrixInvers);
					dp2 = dp2.TransformCoordinate(FBeam.matrixInvers);

					fP2.Trans(FBeam.matrixInvers);
					dWin = (Math.Atan2(fP2.Dir.Z, fP2.Dir.X) * 180.0) / Math.PI;
					if (dWin < -0.00001)
						dWin = dWin + 360.0;

					// dWin is the offset edge's direction angle in the beam's XZ plane, from 0 to
					// 360. Each quadrant picks l1 from which edge hit lies further along X and
					// folds dWin into 0 to 90: 120 becomes 60, 200 becomes 20 and 300 becomes 60.
					// Exactly 0, 90, 180 or 270 fails.
					if (dWin > 0.0 && dWin < 90.0)
					{
						if (dp1.X < dp2.X)
							l1 = 4;
						else
							l1 = 2;
					}
					else if (dWin > 90.0 && dWin < 180.0)
					{
						if (dp1.X > dp2.X)
							l1 = 4;
						else
							l1 = 2;

						dWin = 180.0 - dWin;
					}
					else if (dWin > 180.0 && dWin < 270.0)
					{
						if (dp1.X > dp2.X)
							l1 = 2;
						else
							l1 = 4;

						dWin = dWin - 180.0;
					}
					else if (dWin > 270.0 && dWin < 360.0)
					{
						if (dp1.X < dp2.X)
							l1 = 2;
						else
							l1 = 4;

						dWin = 360.0 - dWin;
					}
					else
						return false;
				}
				else
				{
					double lVecN = Math.Sqrt(eqPlane4.N.X * eqPlane4.N.X + eqPlane4.N.Z * eqPlane4.N.Z);
					newWin = Math.Round((Math.Atan2(eqPlane4.N.Y, lVecN) * 180.0) / Math.PI, 3);

					double dLen = FFace.sizeY * 0.5;
					EqRay fP2 = FFace.GetAxis(dLen, 0);
					EqRay fP3 = FFace.GetAxis((-1.0) * dLen, 0);
					dp1 = fP2.InterSection(eqPlane2);
					dp2 = fP3.InterSection(eqPlane2);
					if (dp1 == null || dp2 == null)
						return false;

					dp1 = dp1.TransformCoordinate(FBeam.matrixInvers);
					dp2 = dp2.TransformCoordinate(FBeam.matrixInvers);

					fP2.Trans(FBeam.matrixInvers);

					dWin = (Math.Atan2(fP2.Dir.Z, fP2.Dir.X) * 180.0) / Math.PI;
					if (dWin < -0.00001)
						dWin = dWin + 360.0;

					if (dWin > 0.0 && dWin < 90.0)
					{
						if (dp1.X < dp2.X)
							l1 = 1;
						else
							l1 = 3;
					}
					else if (dWin > 90.0 && dWin < 180.0)
					{
						if (dp1.X > dp2.X)
							l1 = 1;
						else
							l1 = 3;

						dWin = 180.0 - dWin;
					}
					else if (dWin > 180.0 && dWin < 270.0)
					{
						if (dp1.X > dp2.X)
							l1 = 3;
						else
							l1 = 1;

						dWin = dWin - 180.0;
					}
					else if (dWin > 270.0 && dWin < 360.0)
					{
						if (dp1.X < dp2.X)
							l1 = 3;
						else
							l1 = 1;

						dWin = 360.0 - dWin;
					}
					else
						return false;
				}

				// Tilt rules: up to 0.01° passes silently. Below 0.5° asks the user for
				// confirmation when bWithErrorMsg is set, and proceeds silently when it is not.
				// 0.5° or more always shows a message and fails.
				if ((dp1 == null) || (dp2 == null) || (Math.Abs(newWin) > 0.01))
				{
					if ((dp1 != null) && (dp2 != null) && (Math.Abs(newWin) < 0.5))
					{
						if (bWithErrorMsg &&
							DevComponents.DotNetBar.MessageBoxEx.Show("Das Strebenbauteil liegt um " + newWin.ToString() + " GRAD verkanted zum Gurtbauteil !\nWollen Sie den Versatz dennoch platzieren ?", "Versatz platzieren", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
							return false;
					}
					else
					{
						DevComponents.DotNetBar.MessageBoxEx.Show("Das Strebenbauteil liegt um " + newWin.ToString() + " GRAD verkanted zum Gurtbauteil !", "Versatz platzieren");
						return false;
					}
				}

				// FFace is rebuilt on side l1. P2 is where the face part's edge at full sizeZ
				// meets the beam's XY plane, expressed in FFace's frame; it is the face unit's
				// position.
				FFace = new FormularCut(mTree, nodeIDFace, FormularCut.Page(l1));
				EqRay ray2 = FFace.GetAxis(0, FFace.sizeZ);
				VecXYZ P1 = ray2.InterSection(eqPlane2);
				VecXYZ P2 = P1.TransformCoordinate(FFace.matrixInvers);

				switch (Param.typ)
				{
					case 4: // einfacher Versatz
						{
							if (Param.depth1 == 0)
								return false;

							eqPlane2 = FBeam.GetPlaneXY(0);
							VecXYZ top1 = FFace.GetAxis(0, FFace.sizeZ).InterSection(eqPlane2);
							top1 = top1.TransformCoordinate(FBeam.matrixInvers);
							VecXYZ top2 = FFace.GetAxis(0, 0).InterSection(eqPlane2);
							top2 = top2.TransformCoordinate(FBeam.matrixInvers);

							// The kerf angle is refined in three rounds, with lenX the X span of
							// the face part's edges on the beam face. Example with depth 2 and
							// lenX 10: angle 11.54° gives depthA 2.0412, angle 11.78° gives depthB
							// 2.0851, and angle 12.04° gives kerfDepth 2.0393 and shiftX 0.4348.
							double lenX = Math.Abs(top1.X - top2.X);
							double depth = Param.depth1;
							double angle = Math.Asin(depth / lenX);
							double depthA = depth / Math.Cos(angle);
							angle = Math.Asin(depthA / lenX);
							double depthB = depthA / Math.Cos(angle);
							angle = Math.Asin(depthB / lenX);
							double kerfDepth = depthB * Math.Cos(angle);
							double shiftX = depthB * Math.Sin(angle);

							int numLeft = 1;
							// RL is 1 unless top2 lies further along X than top1, which sets 0 and
							// reverses the shift. The kerf goes to top1.X - shiftX on the beam's
							// reference side.
							if (top2.X > top1.X)
							{
								numLeft = 0;
								shiftX *= -1.0;
							}

							int kerfID = -1;
							if (mTree.CNC_SelectMachineUnit("CNC_Kerve"))
							{
								mTree.CNC_UnitSetParameter("Nei", angle * 180.0 / Math.PI);
								mTree.CNC_UnitSetParameter("Tie", kerfDepth);
								mTree.CNC_UnitSetParameter("ObH", 0.0);
								mTree.CNC_UnitSetParameter("PfB", 0.0);
								mTree.CNC_UnitSetParameter("ARF", (double)ARF);
								mTree.CNC_UnitSetParameter("RL", (double)numLeft);
								mTree.CNC_SetReferencePage(refside);
								mTree.NODE_SetAsCurrent(nodeIDBeam);
								kerfID = mTree.CNC_PlaceMachineUnit(new XYZW(top1.X - shiftX, 0, 0));
							}

							int cutID1 = -1;
							int cutID2 = -1;
							if (kerfID > 0)
							{
								// The face part is trimmed against planes 0 and 3 of the kerf
								// solid, first with addCut false and then with addCut true.
								EqPlane noPlane = new EqPlane();
								EqPlane cutPlane1 = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(kerfID, 0, 0));
								EqPlane cutPlane2 = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(kerfID, 0, 3));
								TrimComponent(nodeIDFace, trimDirFace, cutPlane1, noPlane, false, 0.0, out cutID1);
								TrimComponent(nodeIDFace, trimDirFace, cutPlane2, noPlane, true, 0.0, out cutID2);
							}

							if (kerfID > 0)
							{
								mTree.JOINT_Create("Versatz", 50007);

								mTree.JOINT_Add(kerfID);
								mTree.JOINT_Add(cutID1);
								mTree.JOINT_Add(cutID2);
							}
						}
						break;
					default:
						{
							// For other types, the face unit is placed on side l1 at P2.X with RL
							// nP, which is 1 when the trim point was near the face part's start.
							// The beam unit is placed on the beam's side at top1.X with RL 1 when
							// top2 lies further along X. The joint is made only when both IDs are
							// positive, and true is returned either way.
							int markingId = -1;
							// Aussenkontur Empfänger übertragen
							if (mTree.CNC_SelectMachineUnit("CNC_Versatz_Strebe"))
							{
								// Abmessungen
								mTree.CNC_UnitSetParameter("RL", (double)nP);
								mTree.CNC_UnitSetParameter("Wi", dWin);
								mTree.CNC_UnitSetParameter("T1", Param.depth1);
								mTree.CNC_UnitSetParameter("T2", Param.depth2);
								mTree.CNC_UnitSetParameter("Zap", (double)Param.withPeg);

								mTree.CNC_UnitSetParameter("Fu", Param.rabbet);
								mTree.CNC_UnitSetParameter("ARF", (double)ARF);

								mTree.NODE_SetAsCurrent(nodeIDFace);
								mTree.CNC_SetReferencePage(l1);

								markingId = mTree.CNC_PlaceMachineUnit(new XYZW(P2.X, 0, 0));
							}

							eqPlane2 = FBeam.GetPlaneXY(0);
							VecXYZ top1 = FFace.GetAxis(0, FFace.sizeZ).InterSection(eqPlane2);
							top1 = top1.TransformCoordinate(FBeam.matrixInvers);
							VecXYZ top2 = FFace.GetAxis(0, 0).InterSection(eqPlane2);
							top2 = top2.TransformCoordinate(FBeam.matrixInvers);
							int inL = 0;
							if (top2.X > top1.X)
								inL = 1;

							int markingId2 = -1;
							// Aussenkontur Empfänger übertragen
							if (mTree.CNC_SelectMachineUnit("CNC_Versatz_Untergurt"))
							{
								// Abmessungen
								mTree.CNC_UnitSetParameter("RL", (double)inL);
								mTree.CNC_UnitSetParameter("Wi", dWin);
								mTree.CNC_UnitSetParameter("T1", Param.depth1);
								mTree.CNC_UnitSetParameter("T2", Param.depth2);
								mTree.CNC_UnitSetParameter("Zap", (double)Param.withPeg);
								mTree.CNC_UnitSetParameter("Hoe", FFace.sizeZ);
								mTree.CNC_UnitSetParameter("ARF", (double)ARF);

								mTree.NODE_SetAsCurrent(nodeIDBeam);
								mTree.CNC_SetReferencePage(refside);

								markingId2 = mTree.CNC_PlaceMachineUnit(new XYZW(top1.X, 0, 0));
							}

							if (markingId > 0 && markingId2 > 0)
							{
								mTree.JOINT_Create("Versatz", 50007);

								mTree.JOINT_Add(markingId);
								mTree.JOINT_Add(markingId2);
							}
						}
						break;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// Cuts along nodeID through NODE_CutAlongComponent and places a unit for the cut type it
		/// reports: 2 uses "CNC_Abgratung", 3 uses "CNC_Auskehlung", and other types place nothing.
		/// A null plane2 passes an empty plane. Returns true also when nothing was cut (ncID stays
		/// -1); returns false only after a logged exception.
		/// </summary>
		public bool CutAlongComponent(int nodeID, EqPlane trimDir, EqPlane plane1, EqPlane plane2, out int ncID)
		{
			ncID = -1;
			try
			{
				WitchCutParamW cutPara = new WitchCutParamW();

				EqRayW ray = new EqRayW(trimDir.P.X, trimDir.P.Y, trimDir.P.Z, trimDir.N.X, trimDir.N.Y, trimDir.N.Z);
				EqPlaneW eqP1 = new EqPlaneW(plane1.P.X, plane1.P.Y, plane1.P.Z, plane1.N.X, plane1.N.Y, plane1.N.Z);
				EqPlaneW eqP2 = new EqPlaneW();
				if (plane2 != null)
					eqP2 = new EqPlaneW(plane2.P.X, plane2.P.Y, plane2.P.Z, plane2.N.X, plane2.N.Y, plane2.N.Z);

				if (mTree.NODE_CutAlongComponent(nodeID, ray, eqP1, eqP2, 0.0, cutPara) == false)
					return true;
				switch (cutPara.lCutTyp)
				{
					// Gerade Fase an der Kantenleiste aus Teil entfernen
					case 2:
						if (mTree.CNC_SelectMachineUnit("CNC_Abgratung"))
						{
							// Höhe
							mTree.CNC_UnitSetParameter("Hoe", cutPara.dZ);
							// Schnittwinkel Anfang
							mTree.CNC_UnitSetParameter("Wi1", cutPara.dAnLeft);
							// Schnittwinkel Ende
							mTree.CNC_UnitSetParameter("Wi2", cutPara.dAnRight);
							//Zero Radius
							mTree.CNC_UnitSetParameter("Ber", 0.0);
							// Referenzseite übernehmen
							mTree.CNC_SetReferencePage(cutPara.lPage);
							// Anschlussbauteil übernehmen
							mTree.NODE_SetAsCurrent(nodeID);
							// For reference pages 2 and 4, parameter Hb or Ht of nodeID is set to
							// 0.1 before the unit is placed.
							switch (cutPara.lPage)
							{
								case 2: mTree.NODE_ParameterSet("Hb", 0.1); break;
								case 4: mTree.NODE_ParameterSet("Ht", 0.1); break;
							}
							ncID = mTree.CNC_PlaceMachineUnit(new XYZW(cutPara.dX, cutPara.dY, 0));
						}
						break;
					case 3:
						// Runde Fase an der Kantenleiste aus Teil entfernen
						if (mTree.CNC_SelectMachineUnit("CNC_Auskehlung"))
						{
							// Höhe
							mTree.CNC_UnitSetParameter("Hoe", cutPara.dZ);
							// Schnittwinkel Anfang
							mTree.CNC_UnitSetParameter("Wi1", cutPara.dAnLeft);
							// Schnittwinkel Ende
							mTree.CNC_UnitSetParameter("Wi2", cutPara.dAnRight);
							//Zero Radius
							mTree.CNC_UnitSetParameter("Ber", 0.0);
							// Referenzseite übernehmen
							mTree.CNC_SetReferencePage(cutPara.lPage);
							// Anschlussbauteil übernehmen
							mTree.NODE_SetAsCurrent(nodeID);
							switch (cutPara.lPage)
							{
								case 2: mTree.NODE_ParameterSet("Hb", 0.1); break;
								case 4: mTree.NODE_ParameterSet("Ht", 0.1); break;
							}
							ncID = mTree.CNC_PlaceMachineUnit(new XYZW(cutPara.dX, cutPara.dY, 0));
						}
						break;
					default: break;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

        /// <summary>
        /// Trims the current node's plate polygon at plane E; layerID is not read. Both planes move
        /// into the node's local frame, and E is displaced by ds, with the sign flipped when its
        /// normal opposes E0's. E0.N.X below 0 cuts the polygon's start, otherwise its end. E and
        /// E0 are changed in place.
        /// </summary>
        public void TrimComponent(int layerID, EqPlane E0, EqPlane E, double ds)
		{
			try
			{
				MCppLink.PolygonW lPoly = mTree.PLATE_GetPolygon(-1);
				lPoly.SetSenseOfRotation(false);
				Matrix43 lMatrix = Matrix43.Invert(mTree.NODE_GetCurrentMatrix());
				E.Trans(lMatrix);
				E0.Trans(lMatrix);
				if (ds != 0)
				{
					if (VecXYZ.Dot(E0.N, E.N) < 0.0)
						E.InParallelDisplace(-ds);
					else
						E.InParallelDisplace(ds);
				}
				VecXYZ lInterSect = null;
				int i = 0;
				int cnt = lPoly.Count;
				// lLast is where E meets the line through the last two points; the closing corner
				// moves there.
				VecXYZ lLast = E.Intersection(new VecXYZ(lPoly.Item(cnt - 1)), new VecXYZ(lPoly.Item(cnt - 2)));
				VecXYZ lNext;
				VecXYZ lAct;
				// The first point is appended temporarily so that edge i runs to i + 1 for the
				// closing edge too. The loop stops at the first edge whose hit lies on the segment
				// within 0.01, and the extra point is removed right after.
				lPoly.Add(lPoly.Item(0));

				for (; i != cnt; i++)
				{
					lAct = new VecXYZ(lPoly.Item(i));
					lNext = new VecXYZ(lPoly.Item(i + 1));
					lInterSect = E.Intersection(lAct, lNext);
					if (lInterSect != null)
					{
						if (VecXYZ.IsPointOnLine(lInterSect, lAct, lNext, 0.01))
							break;
						lInterSect = null;
					}
				}
				lPoly.RemoveAt(cnt--);

				// Start cut: without a hit, the edge from point 0 to point 1 is used. The last
				// point moves to lLast and point i to the hit, points before i are removed, and
				// every point shifts by ds, the X change at the last corner. The node then moves
				// by -ds and each client by +ds.
				if (E0.N.X < 0) // Hinten
				{
					if (lInterSect == null) // Punkt nicht gefunden
					{
						i = 0;
						lInterSect = E.Intersection(new VecXYZ(lPoly.Item(0)), new VecXYZ(lPoly.Item(1)));
					}
					ds = lPoly.Item(cnt).X - lLast.X;
					lPoly.Item(cnt).X = lLast.X;
					lPoly.Item(cnt).Y = lLast.Y;
					lPoly.Item(i).X = lInterSect.X;
					lPoly.Item(i).Y = lInterSect.Y;
					while (i-- > 0)
						lPoly.RemoveAt(0);

					for (i = 0; i != lPoly.Count; i++)
						lPoly.Item(i).X += ds;

					mTree.NODE_MovementSet(-1, false, true, -ds, 0.0, 0.0);
					cnt = mTree.NODE_ClientGetCnt();
					for (i = 0; i != cnt; i++)
						mTree.NODE_MovementSet(mTree.NODE_ClientGetID(i), false, true, ds, 0.0, 0.0);
				}
				else
				{
					// End cut: without a hit, edge cnt - 3 is used. After the decrement, the
					// second-to-last corner takes lLast and point i + 1 takes the hit. Points
					// between them are removed, and ds is how far that corner moved in X.
					if (lInterSect == null)
					{
						i = cnt - 3;
						lInterSect = E.Intersection(new VecXYZ(lPoly.Item(i)), new VecXYZ(lPoly.Item(i + 1)));
					}
					cnt--;
					i++;
					ds = lLast.X - lPoly.Item(cnt).X;
					lPoly.Item(cnt).X = lLast.X;
					lPoly.Item(cnt).Y = lLast.Y;
					lPoly.Item(i).X = lInterSect.X;
					lPoly.Item(i).Y = lInterSect.Y;
					for (int k = cnt - 1; k != i; k--)
						lPoly.RemoveAt(k);
				}
				lPoly.SetSenseOfRotation(true);
				mTree.PLATE_SetPolygon(-1, lPoly);
				// Parameter 0 grows by ds. Area is stored as the polygon area times 0.0001, so
				// 25000 becomes "2.5".
				mTree.NODE_ParameterSet(-1, 0, mTree.NODE_ParameterGet(-1, 0) + ds);
				mTree.NODE_AttribSet("Area", (lPoly.ComputeArea() * 0.0001).ToString(), false);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Trims a solid plate polygon like TrimComponent, but with the plate thickness taken into
		/// account. The plane is intersected with the cut edge lines at the top and bottom face
		/// heights, and the pair further out is used. The polygon is then updated, and the tree's
		/// own NODE_TrimComponent runs on layerID with the saw unit from PlaceSawCutUnit. E and E0
		/// are changed in place, and ncID stays -1 if the trim fails.
		/// </summary>
		public void TrimSolidPlate(int layerID, double dL, EqPlane E0, EqPlane E, WitchCutParamW Params, out int ncID)
		{
			ncID = -1;

			try
			{
				MCppLink.PolygonW lPoly = mTree.PLATE_GetPolygon(-1);
				lPoly.ChangeSenseOfRotation();
				Matrix43 lMatrix = Matrix43.Invert(mTree.PLATE_GetMatrix(-1));
				// The split plane is copied while E is still global, so the final
				// NODE_TrimComponent receives the global plane and not the local one.
				MCppLink.EqPlaneW SplitPlane = new EqPlaneW(E.P.X, E.P.Y, E.P.Z, E.N.X, E.N.Y, E.N.Z);
				E.Trans(lMatrix);
				E0.Trans(lMatrix);
				if (dL != 0)
				{
					if (VecXYZ.Dot(E0.N, E.N) < 0.0)
						E.InParallelDisplace(-dL);
					else
						E.InParallelDisplace(dL);
				}
				VecXYZ interNext = null;
				int i = 0;
				int cnt = lPoly.Count;
				EqRay LLast = new EqRay(new VecXY(lPoly.Item(cnt - 1)), new VecXY(lPoly.Item(cnt - 2)));
				EqRay LNext = null;
				lPoly.Add(lPoly.Item(0));

				VecXYZ lAct;
				VecXYZ lNext;
				for (; i != cnt; i++)
				{
					lAct = new VecXYZ(lPoly.Item(i));
					lNext = new VecXYZ(lPoly.Item(i + 1));
					interNext = E.Intersection(lAct, lNext);
					if (interNext != null)
					{
						if (VecXYZ.IsPointOnLine(interNext, lAct, lNext, 0.01))
							break;
						interNext = null;
					}
				}
				lPoly.RemoveAt(cnt--);

				// A hit too close to the end (i + 3 beyond cnt) is treated like no hit: the start
				// cut falls back to the edge from point 0 to point 1, and the end cut to edge cnt
				// - 3.
				if (interNext == null || i + 3 > cnt)
				{
					if (E0.N.X < 0)	// Hinten
					{
						i = 0;
						LNext = new EqRay(new VecXY(lPoly.Item(0)), new VecXY(lPoly.Item(1)));
					}
					else
					{
						i = cnt - 3;
						LNext = new EqRay(new VecXY(lPoly.Item(i)), new VecXY(lPoly.Item(i + 1)));
					}
				}
				else
					LNext = new EqRay(new VecXY(lPoly.Item(i)), new VecXY(lPoly.Item(i + 1)));

				double lWall = mTree.PLATE_GetThickness(-1);

				// Face heights come from the thickness and the polygon Flag. Flag 0 halves the
				// thickness, so thickness 10 gives top 5 and bottom -5; Flag 1 gives top 0 and
				// bottom -10.
				if (lPoly.Flag == 0)
					lWall = lWall * 0.5;
				LLast.Org.Z = lWall * (1 - lPoly.Flag);
				LNext.Org.Z = lWall * (1 - lPoly.Flag);
				VecXYZ lastTop = LLast.InterSection(E);
				VecXYZ nextTop = LNext.InterSection(E);

				LLast.Org.Z = -lWall;
				LNext.Org.Z = -lWall;
				VecXYZ lastBottom = LLast.InterSection(E);
				VecXYZ nextBottom = LNext.InterSection(E);

				PolyPointW points1 = new PolyPointW();
				PolyPointW points2 = new PolyPointW();

				lPoly.GetBox(points1, points2);
				if (E0.N.X < 0) // Hinten
				{
					if (lastTop == null || lastBottom == null)
						return;
					// Start cut: the top pair is used when its hit lies before the bottom's,
					// otherwise the bottom pair. lWall is the gap between the box minimum and the
					// new corner; the bough moves by -lWall and parameter 0 grows by lWall. The
					// end cut mirrors this with the larger X and the box maximum. A missing top or
					// bottom hit at the closing edge returns without saving the polygon.
					if (lastTop.X < lastBottom.X)
					{
						lWall = points1.X - Math.Min(lastTop.X, nextTop.X);
						lPoly.Item(cnt).X = lastTop.X;
						lPoly.Item(cnt).Y = lastTop.Y;
						lPoly.Item(i).X = nextTop.X;
						lPoly.Item(i).Y = nextTop.Y;
					}
					else
					{
						lWall = points1.X - Math.Min(lastBottom.X, nextBottom.X);
						lPoly.Item(cnt).X = lastBottom.X;
						lPoly.Item(cnt).Y = lastBottom.Y;
						lPoly.Item(i).X = nextBottom.X;
						lPoly.Item(i).Y = nextBottom.Y;
					}

					while (i-- > 0)
						lPoly.RemoveAt(0);
					mTree.NODE_LocalMoveBough(-1, true, -lWall, 0, 0);
					mTree.NODE_ParameterSet(-1, 0, mTree.NODE_ParameterGet(-1, 0) + lWall);
				}
				else
				{
					cnt--;
					i++;
					if (lastTop == null || lastBottom == null)
						return;
					if (lastTop.X > lastBottom.X)
					{
						lWall = points2.X - Math.Max(lastTop.X, nextTop.X);
						lPoly.Item(cnt).X = lastTop.X;
						lPoly.Item(cnt).Y = lastTop.Y;
						lPoly.Item(i).X = nextTop.X;
						lPoly.Item(i).Y = nextTop.Y;
					}
					else
					{
						lWall = points2.X - Math.Max(lastBottom.X, nextBottom.X);
						lPoly.Item(cnt).X = lastBottom.X;
						lPoly.Item(cnt).Y = lastBottom.Y;
						lPoly.Item(i).X = nextBottom.X;
						lPoly.Item(i).Y = nextBottom.Y;
					}

					for (int j = cnt - 1; j != i; j--)
						lPoly.RemoveAt(j);
					mTree.NODE_ParameterSet(-1, 0, mTree.NODE_ParameterGet(-1, 0) - lWall);
				}

				lPoly.SetSenseOfRotation(true);
				mTree.PLATE_SetPolygon(-1, lPoly);
				mTree.NODE_ParameterSet(-1, 2, lPoly.Get_Ymax() - lPoly.Get_Ymin());
				mTree.NODE_AttribSet("Area", (lPoly.ComputeArea() * 0.0001).ToString(), false);
				mTree.NODE_ComputeTheMovementsAndParameter();
				// After the polygon is written, cutting units at the trimmed end are cleared. The
				// tree trim then starts from a point at twice the polygon's minimum or maximum X,
				// taken through the plate's matrix.
				mTree.NODE_CNC_DeleteCuttingUnits(E0.N.X < 0);

				XYZW pos;
				if (E0.N.X < 0) // Hinten
					pos = mTree.PLATE_GetMatrix(layerID).MultPoint(lPoly.Get_Xmin() * 2, 0, 0);
				else
					pos = mTree.PLATE_GetMatrix(layerID).MultPoint(lPoly.Get_Xmax() * 2, 0, 0);

				// Saegeschnitt realisieren
				if (mTree.NODE_TrimComponent(layerID, new EqRayW(pos.GetX(), pos.GetY(), pos.GetZ(), 0, 0, 0), SplitPlane, new EqPlaneW(), dL, Params))
				{
					PlaceSawCutUnit(Params, out ncID);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Moves the current wall node's length to where its axis crosses E. The dot-product sign
		/// is computed on local copies, which gives the same sign as in global coordinates, and the
		/// displacement is applied to the caller's global E. E0 is changed in place. If there is no
		/// crossing, the method returns without change.
		/// </summary>
		public void TrimWallAxis(int wallID, EqPlane E0, EqPlane E, double ds)
		{
			try
			{
				Matrix43 lMatrix = Matrix43.Invert(mTree.NODE_GetCurrentMatrix());
				EqPlane lEqPlane = new EqPlane(E);
				lEqPlane.Trans(lMatrix);
				E0.Trans(lMatrix);
				if (ds != 0)
				{
					if (VecXYZ.Dot(E0.N, lEqPlane.N) < 0.0)
						E.InParallelDisplace(-ds);
					else
						E.InParallelDisplace(ds);
				}
				XYZW Point1 = new XYZW();
				XYZW Point2 = new XYZW();
				mTree.NODE_GetAxisPoints(Point1, Point2);

				VecXYZ interAct = new EqRay(true, Point1.GetX(), Point1.GetY(), Point1.GetZ(), Point2.GetX(), Point2.GetY(), Point2.GetZ()).InterSection(E);
				if (interAct == null)
					return;
				double wallMax = mTree.NODE_ParameterGet(-1, 0);
				// Start cut: ds is minus the hit's local X, so the bough moves by that X and the
				// length drops by it; wallMax 500 with a hit at 30 gives length 470. End cut: ds
				// is the hit's X minus wallMax, so a hit at 520 gives 520. The arrow symbol is
				// trimmed by the same ds.
				if (E0.N.X < 0) // Hinten
				{
					ds = -lMatrix.MultPoint(interAct).X;
					mTree.NODE_LocalMoveBough(-1, true, -ds, 0, 0);
					mTree.NODE_ComputeTheMovementsAndParameter();
				}
				else
					ds = lMatrix.MultPoint(interAct).X - wallMax;
				mTree.NODE_TrimArrowSymbol3D(-1, ds);

				mTree.NODE_ParameterSet(-1, 0, wallMax + ds);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Trims a stair step polygon with E1 on one side and E2 on the other; E2 is E1 again when
		/// E2 is null. The planes can be shifted by dl. The last two entries of the reordered
		/// side-length list pick the two edges, and their corners move to the planes. An extra
		/// corner is added where the shift leaves a step, and the corner where E1 and E2 meet is
		/// inserted when they differ. E0 and E1 are changed in place.
		/// </summary>
		public void TrimStairStep(int stepID, EqPlane E0, EqPlane E1, EqPlane E2, double dl)
		{
			mTree.NODE_SetAsCurrent(stepID);
			MCppLink.PolygonW poly = mTree.PLATE_GetPolygon(-1);
			PolygonW oldPoly = poly.Clone();
			Matrix43 lMatrix = new Matrix43(mTree.NODE_GetCurrentMatrixInv());
			E0.Trans(lMatrix);
			E1.Trans(lMatrix);

			if (E2 != null)
				E2 = EqPlane.Trans(E2, lMatrix);
			else
				E2 = E1;

			// orientation compares E0's X with half of the polygon's X extent and selects which of
			// the two corner-editing branches below runs.
			bool orientation = E0.P.X < 0.5 * (poly.Get_Xmax() - poly.Get_Xmin());

			int i = 0;
			List<VecXY> sLengths = new List<VecXY>();

			VecXYZ interSect1 = null;
			VecXYZ interSect2 = null;

			// Each entry holds the side length in X and the side index in Y. The loop below moves
			// shorter entries forward, and idx1 and idx2 come from the last two entries, swapped
			// so that idx1 < idx2. The second edge runs from idx2 to the next point, wrapping to
			// point 0.
			for (; i != poly.Count; i++)
				sLengths.Add(new VecXY(poly.GetSideLength(i), i));

			i = 1;

			for (; i < sLengths.Count; i++)
			{
				if (sLengths[i].X < sLengths[i - 1].X)
				{
					for (int j = 0; j < i; j++)
					{
						if (sLengths[i].X < sLengths[j].X)
						{
							sLengths.Insert(j, sLengths[i]);
							sLengths.RemoveAt(i + 1);
						}
					}

				}
			}

			int idx1 = (int)sLengths[sLengths.Count - 2].Y;
			int idx2 = (int)sLengths[sLengths.Count - 1].Y;

			if (idx2 < idx1)
			{
				int tmp = idx2;
				idx2 = idx1;
				idx1 = tmp;
			}

			VecXYZ p1 = new VecXYZ(poly.Item(idx1));
			VecXYZ p2 = new VecXYZ(poly.Item(idx1 + 1));
			VecXYZ p3 = new VecXYZ(poly.Item(idx2));
			VecXYZ p4;
			if (idx2 + 1 == poly.Count)
				p4 = new VecXYZ(poly.Item(0));
			else
				p4 = new VecXYZ(poly.Item(idx2 + 1));

			VecXYZ interSect5 = E1.Intersection(p1, p2);
			VecXYZ interSect6 = E2.Intersection(p3, p4);

			// E1 is shifted by dl, with the sign of its normal relative to E0's. If dl is positive
			// and the edge runs against sv1 (E1's normal turned 90° in XY, dot below -0.0017),
			// interSect5 stays on the unshifted plane and interSect1 adds a corner dl further
			// along the normal. Otherwise interSect5 is taken on the shifted plane and no corner
			// is added. E2 follows the same rule, but is shifted only when it is a separate
			// object.
			double signE0E1 = Math.Sign(VecXYZ.Dot(E0.N, E1.N));
			VecXYZ sv1 = new VecXYZ(-signE0E1 * E1.N.Y, signE0E1 * E1.N.X, 0.0);
			E1.InParallelDisplace(signE0E1 * dl);

			if (dl > 0.0 && VecXYZ.Dot(p2 - p1, sv1) < -0.0017)
				interSect1 = new VecXYZ(interSect5.X + signE0E1 * E1.N.X * dl, interSect5.Y + signE0E1 * E1.N.Y * dl, 0.0);
			else
			{
				interSect5 = E1.Intersection(p1, p2);
				interSect1 = null;
			}

			double signE0E2 = Math.Sign(VecXYZ.Dot(E0.N, E2.N));
			VecXYZ sv2 = new VecXYZ(-signE0E2 * E2.N.Y, signE0E2 * E2.N.X, 0.0);

			if (!ReferenceEquals(E1, E2))
				E2.InParallelDisplace(signE0E2 * dl);

			if (dl > 0.0 && VecXYZ.Dot(p4 - p3, sv2) < -0.0017)
				interSect2 = new VecXYZ(interSect6.X + signE0E2 * E2.N.X * dl, interSect6.Y + signE0E2 * E2.N.Y * dl, 0.0);
			else
			{
				interSect6 = E2.Intersection(p3, p4);
				interSect2 = null;
			}

			if (orientation)
			{
				poly.Item(idx1).X = interSect5.X;
				poly.Item(idx1).Y = interSect5.Y;

				if (idx2 + 1 == poly.Count)
				{
					if (interSect2 != null)
					{
						poly.Item(0).X = interSect2.X;
						poly.Item(0).Y = interSect2.Y;
						poly.Add(new PolyPointW(interSect6.X, interSect6.Y, 0.0));
					}
					else
					{
						poly.Item(0).X = interSect6.X;
						poly.Item(0).Y = interSect6.Y;
					}
				}
				else if (interSect2 != null)
				{
					idx2++;
					poly.Item(idx2).X = interSect6.X;
					poly.Item(idx2).Y = interSect6.Y;
					poly.Item(0).X = interSect2.X;
					poly.Item(0).Y = interSect2.Y;
				}
				else
				{
					poly.Item(0).X = interSect6.X;
					poly.Item(0).Y = interSect6.Y;
					poly.RemoveAt(idx2 + 1);
				}
				idx2 = 1;
				while (--idx1 != 0)
					poly.RemoveAt(idx1);

				if (interSect1 != null)
					poly.Insert(idx2, new PolyPointW(interSect1.X, interSect1.Y, 0.0));
			}
			else
			{
				idx1++;
				poly.Item(idx1).X = interSect5.X;
				poly.Item(idx1).Y = interSect5.Y;
				poly.Item(idx2).X = interSect6.X;
				poly.Item(idx2).Y = interSect6.Y;

				while (--idx2 != idx1)
					poly.RemoveAt(idx2);

				if (interSect1 != null)
					poly.Insert(++idx2, new PolyPointW(interSect1.X, interSect1.Y, 0.0));

				if (interSect2 != null)
					poly.Insert(++idx2, new PolyPointW(interSect2.X, interSect2.Y, 0.0));
				else
					idx2 = idx2 + 1;
			}
			// When E1 and E2 are separate, they meet in a line, and its origin becomes an extra
			// corner at idx2 whenever GetInterRay finds one.
			if (!ReferenceEquals(E1, E2))
			{
				p4 = EqPlane.GetInterRay(E1, E2)?.Org;
				if (p4 != null)
					poly.Insert(idx2, new PolyPointW(p4.X, p4.Y, 0.0));
			}

			PolyPointW p11 = new PolyPointW();
			PolyPointW p22 = new PolyPointW();

			oldPoly.GetBox(p11, p22);

			PolyPointW p1_ = new PolyPointW();
			PolyPointW p2_ = new PolyPointW();

			// Parameters 0 and 1 take the new bounding box size. The bough moves by how far the
			// box minimum moved, so a minimum going from (0, 0) to (3, -2) moves it by (3, -2).
			poly.GetBox(p1_, p2_);
			mTree.PLATE_SetPolygon(-1, poly);
			mTree.NODE_ParameterSet(-1, 0, p2_.X - p1_.X);
			mTree.NODE_ParameterSet(-1, 1, p2_.Y - p1_.Y);
			mTree.NODE_LocalMoveBough(-1, true, p1_.X - p11.X, p1_.Y - p11.Y, 0);
		}

		/// <summary>
		/// Places the saw unit matching the cut type that NODE_TrimComponent reported, on the node
		/// that is current. Type 0 places "CNC_Saegeschnitt_0" at (dX, 0) without setting a
		/// reference page; type 1 places "CNC_Hexenschnitt" at (dX, dY) on lPage.
		/// </summary>
		public void PlaceSawCutUnit(MCppLink.WitchCutParamW CutParams, out int ncID)
		{
			ncID = -1;
			switch (CutParams.lCutTyp)
			{
				case 0: // Gerade Sägeschnitt
					if (mTree.CNC_SelectMachineUnit("CNC_Saegeschnitt_0"))
					{
						// Winkel Baustahl 0
						mTree.CNC_UnitSetParameter("Win", CutParams.dAnLeft);
						// Neigung Baustahl 0
						mTree.CNC_UnitSetParameter("Nei", CutParams.dPitchLeft);
						// Quermass Baustahl 1
						mTree.CNC_UnitSetParameter("Qm1", CutParams.dZ);
						// Quermass Baustahl 2
						mTree.CNC_UnitSetParameter("Qm2", CutParams.dY);
						// Maschintyp übernehmen
						mTree.CNC_UnitSetParameter("RL", (double)CutParams.lLeft);

						ncID = mTree.CNC_PlaceMachineUnit(new XYZW(CutParams.dX, 0, 0));
					}
					break;
				case 1: // Gerade Schwalben
					if (mTree.CNC_SelectMachineUnit("CNC_Hexenschnitt"))
					{
						// Verblattungshöhe
						mTree.CNC_UnitSetParameter("Hoe", CutParams.dZ);
						// Winkel rechts
						mTree.CNC_UnitSetParameter("WR", CutParams.dAnRight);
						// Neigung rechts
						mTree.CNC_UnitSetParameter("NR", CutParams.dPitchRight);
						// Winkel links
						mTree.CNC_UnitSetParameter("WL", CutParams.dAnLeft);
						// Neigung links
						mTree.CNC_UnitSetParameter("NL", CutParams.dPitchLeft);
						mTree.CNC_UnitSetParameter("RL", (double)CutParams.lLeft);
						mTree.CNC_SetReferencePage(CutParams.lPage);

						ncID = mTree.CNC_PlaceMachineUnit(new XYZW(CutParams.dX, CutParams.dY, 0));
					}
					break;
				// Other types place nothing and set lCutTyp to -1, which TrimComponent then
				// returns.
				default:
					CutParams.lCutTyp = -1;
					break;
			}
		}

		/// <summary>
		/// Trims nodeID at plane1, with trimDir's point deciding the end, and chooses the routine
		/// by machine number. Returns the reported cut type. Returns -1 when the node cannot be
		/// selected, when trimDir or plane1 is null, when the generic trim fails, and from the
		/// plain plate and untagged wall branches. ncID receives the placed unit ID or -1.
		/// </summary>
		public int TrimComponent(int nodeID, EqPlane trimDir, EqPlane plane1, EqPlane plane2, bool addCut, double extend, out int ncID)
		{
			ncID = -1;
			if (!mTree.NODE_SetAsCurrent(nodeID) || trimDir == null || plane1 == null)
				return -1;

			MCppLink.WitchCutParamW cutPara = new MCppLink.WitchCutParamW();

			MCppLink.EqRayW ray = new MCppLink.EqRayW(trimDir.P.X, trimDir.P.Y, trimDir.P.Z, trimDir.N.X, trimDir.N.Y, trimDir.N.Z);
			MCppLink.EqPlaneW eqP1 = new MCppLink.EqPlaneW(plane1.P.X, plane1.P.Y, plane1.P.Z, plane1.N.X, plane1.N.Y, plane1.N.Z);
			MCppLink.EqPlaneW eqP2 = new MCppLink.EqPlaneW();
			if (plane2 != null)
				eqP2.Set(plane2.P.X, plane2.P.Y, plane2.P.Z, plane2.N.X, plane2.N.Y, plane2.N.Z);

			int lNumber = mTree.NODE_GetMachineNumber();
			if ((lNumber >= 40000) && (lNumber <= 40009))
			{
				if (lNumber == 40007)
				{
					TrimSolidPlate(nodeID, extend, trimDir, plane1, cutPara, out ncID);
				}
				else
				{
					TrimComponent(nodeID, trimDir, plane1, extend);
					return -1;
				}
			}
			else if (lNumber == 41010) // Längenachse der Wand
			{
				// Untagged wall axis: the axis is trimmed, then every descendant numbered 40000 to
				// 40009 is trimmed with fresh plane copies. Those numbered 40007 go through
				// TrimSolidPlate and the others through the polygon trim.
				if (trimDir.Tag == null)
				{
					TrimWallAxis(nodeID, new EqPlane(trimDir), new EqPlane(plane1), extend); // längenach der Wand
					MCppLink.longArrayW Idy = mTree.BOUGH_GetTreeIDArray(nodeID, 40000, 40009);
					for (int i = 0; i != Idy.Count; i++)
					{
						mTree.NODE_SetAsCurrent(Idy.ItemVal(i));
						if (mTree.NODE_GetMachineNumber() == 40007)
							TrimSolidPlate(Idy.ItemVal(i), extend, new EqPlane(trimDir), new EqPlane(plane1), cutPara, out ncID); // Dreiecksplatte an der Wand
						else
							TrimComponent(Idy.ItemVal(i), new EqPlane(trimDir), new EqPlane(plane1), extend); // Teil an der Wand
					}
					return -1;
				}
				else
				{
					// Tagged plane: Tag holds the ID of a plate. With addCut, the tree trims and
					// extends that plate directly and a saw unit is placed. Without addCut, the
					// wall axis and that plate are trimmed.
					if (addCut)
					{
						nodeID = (int)trimDir.Tag;
						mTree.NODE_SetAsCurrent(nodeID);
						mTree.NODE_TrimComponent(nodeID, ray, eqP1, eqP2, extend, cutPara); // Platte verlängern
						PlaceSawCutUnit(cutPara, out ncID);
					}
					else
					{
						TrimWallAxis(nodeID, new EqPlane(trimDir), new EqPlane(plane1), extend); // längenach der Wand
						mTree.NODE_SetAsCurrent((int)trimDir.Tag);
						TrimSolidPlate((int)trimDir.Tag, extend, trimDir, plane1, cutPara, out ncID);
					}
				}
			}
			else if (lNumber == 10512 || lNumber == 10513)
				TrimStairStep(nodeID, trimDir, plane1, plane2, extend);
			else
			{
				// Generic part: unless addCut is set, cutting units at the end nearer trimDir's
				// point are deleted before the new cut.
				if (!addCut)
					mTree.NODE_CNC_DeleteCuttingUnits(mTree.NODE_ComponentIsPointOnBegin(nodeID, ray) == 0); // Sägeschnitte löschen

				if (mTree.NODE_TrimComponent(nodeID, ray, eqP1, eqP2, extend, cutPara) == false)
					return -1;

				PlaceSawCutUnit(cutPara, out ncID);
			}
			return cutPara.lCutTyp;
		}

		public static int GetNearestRefPage(MCppLink.NCTreeStructW tree, int nodeID, VecXYZ point, double dMaxAbst)
		{
			EqPlane newPlane = new EqPlane();
			return GetNearestRefPage(tree, nodeID, point, dMaxAbst, ref newPlane);
		}

		/// <summary>
		/// Side planes are 1 at +sizeY/2 (XZ), 2 at -sizeZ/2 (XY), 3 at -sizeY/2 and 4 at +sizeZ/2,
		/// the same sign and axis pattern GetRefSideVector uses.
		/// </summary>
		public static int GetNearestRefPage(MCppLink.NCTreeStructW tree, int nodeID, VecXYZ point, double dMaxAbst, ref EqPlane nPlane)
		{
			try
			{
				FormularCut lF = new FormularCut(tree, nodeID, FormularCut.Page(0));
				int refSide = -1;
				double geDis = 10000000000000000.0;
				EqPlane lEqPlane = null;
				for (int i = 1; i <= 4; i++)
				{
					if (i == 1) lEqPlane = lF.GetPlaneXZ(0.5 * lF.sizeY);
					if (i == 2) lEqPlane = lF.GetPlaneXY(-0.5 * lF.sizeZ);
					if (i == 3) lEqPlane = lF.GetPlaneXZ(-0.5 * lF.sizeY);
					if (i == 4) lEqPlane = lF.GetPlaneXY(0.5 * lF.sizeZ);

					double abst = lEqPlane.DistanceToPointAbs(point);
					if (abst < dMaxAbst && abst < geDis)
					{
						refSide = i;
						geDis = abst;
						nPlane = EqPlane.Clone(lEqPlane);
					}
				}
				return refSide;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		public static int PlaceMarking(MCppLink.NCTreeStructW tree, int supportingID, int suppPage, int compID)
		{
			return tree.CNC_PlaceMarking(supportingID, suppPage, compID);
		}

		/// <summary>
		/// Places an eaves cladding unit on the rafter's top page, starting at its box start X.
		/// With inter, the length runs to inter's local X, so start 5 and inter at 205 give 200.
		/// Returns the unit ID, or -1 when the unit or box is unavailable or on error.
		/// </summary>
		internal static int PlaceEavesCladdingToRafter(MCppLink.NCTreeStructW tree, int rafterID, double length, double thick, VecXYZ inter)
		{
			try
			{
				tree.NODE_SetAsCurrent(rafterID);
				int refSide = NcCollisionCollectionW.GetTopPage(tree, rafterID);

				if (tree.CNC_SelectMachineUnit("CNC_Traufschalung"))
				{
					tree.CNC_UnitSetParameter("T", thick);
					tree.CNC_UnitSetParameter("ARF", 0.0);
					tree.CNC_UnitSetParameter("RL", 1.0);
					tree.CNC_SetReferencePage(refSide);

					tree.NODE_SetAsCurrent(rafterID);

					XYZW rafterPos = new XYZW();
					XYZW rafterPos2 = new XYZW();

					if (tree.NODE_GetBox(true, rafterPos, rafterPos2))
					{
						double beginPos = rafterPos.GetX();
						if (inter != null)
						{
							Matrix43 mat = Matrix43.Invert(tree.NODE_GetCurrentMatrix());
							length = mat.MultPoint(inter).X - beginPos;
						}

						tree.CNC_UnitSetParameter("L", length);
						return tree.CNC_PlaceMachineUnit(new XYZW(beginPos, 0, 0));
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return -1;
		}

		/// <summary>
		/// Creates one plate per planed side of timberID in buffer, shaped like the timber surface
		/// the planing removes. For each side whose depth parameter is 0.01 or more, a scratch tree
		/// gets a copy of the timber without its 400, 60003 and 70015 nodes. The planing is copied
		/// with the other three sides zeroed, and a boolean operation gives the solid whose faces
		/// in that side's direction become the plate outline.
		/// </summary>
		internal void CreatePlaningFaces(MCppLink.NCTreeStructW buffer, int planingID, int timberID, int rl, bool withOutPlaning, bool dickenHobeln, string matName, string planingName, double dT)
		{
			try
			{
				if (matName == null || matName == string.Empty)
					matName = "NH II";
				if (planingName == null || planingName == string.Empty)
					planingName = "Hobelfläche";

				SolidObjMaterialW faceMat = buffer.StandardMaterialCreateFrom(matName, "Standard");
				FormularCut F0 = new FormularCut(buffer, timberID, FormularCut.Page(0));
				EqPlane xz = F0.GetPlaneXZ(0.0);
				EqPlane xy = F0.GetPlaneXY(0.0);
				Matrix43 lokal = new Matrix43(buffer.NODE_GetMatrix(timberID)).Invert();

				buffer.SetPlacingTyp(true);
				int cntPlanings = 0;
				for (int i = 0; i < 4; i++)
				{
					buffer.NODE_SetAsCurrent(planingID);

					if (buffer.NODE_SolidParameterGet(i, 2).dVal < 0.01)
						continue;

					VecXYZ ebene;
					// Side direction: side 0 uses the XZ normal, 1 its reverse, 2 the XY normal
					// and 3 its reverse.
					if (i == 0)
						ebene = xz.N;
					else if (i == 1)
						ebene = xz.N * -1.0;
					else if (i == 3)
						ebene = xy.N * -1.0;
					else
						ebene = xy.N;

					NCTreeStructW faceBuffer = new NCTreeStructW(false);

					int logicalPlanings = buffer.NODE_GetParentID(planingID, 2);

					int buffCutLog = faceBuffer.NODE_CreateLogicalClient(0, "temp", buffer.NODE_GetMatrix(logicalPlanings));
					int buffTimberID = faceBuffer.BOUGH_InsertNode(buffCutLog, false, buffer, timberID);

					longArrayW NcNodesToDelete = new longArrayW();
					NcNodesToDelete.Add(400);
					NcNodesToDelete.Add(60003);
					NcNodesToDelete.Add(70015);

					longArrayW lArW = faceBuffer.BOUGH_GetTreeIDArray(buffTimberID, NcNodesToDelete);

					for (int j = 0; j < lArW.Count; j++)
						faceBuffer.BOUGH_Delete(lArW.ItemVal(j));

					faceBuffer.NODE_SetAsCurrent(buffTimberID);
					int cntTmp = faceBuffer.NODE_ClientGetCnt();
					// Deletes the timber copy's client at index cntTmp - 1 - cntPlanings, counting
					// back from the last client by the number of faces made so far.
					faceBuffer.BOUGH_Delete(faceBuffer.NODE_ClientGetID(cntTmp - 1 - cntPlanings));
					faceBuffer.SOLID_Compute(0);

					int buffPlanning = faceBuffer.BOUGH_InsertNode(buffTimberID, false, buffer, planingID);

					for (int k = 0; k < 4; k++)
					{
						if (k != i)
						{
							faceBuffer.NODE_SetAsCurrent(buffPlanning);
							faceBuffer.NODE_SolidParameterSet(k, 2, 0.0);
						}
					}

					faceBuffer.SOLID_Compute(buffPlanning);


					// Boolean operation type 2 between the timber and the single-side planing. On
					// success, every surface of the resulting solid whose normal has direction
					// ebene becomes a plate.
					if (faceBuffer.SOLID_DoBooelean(buffTimberID, buffPlanning, 2))
					{
						cntTmp = faceBuffer.SOLID_CollectionCreate(0);
						SolidTesselObj tess = (SolidTesselObj)MBaseObj.CreateFromSolid(faceBuffer, 0);
						if (tess != null)
						{
							for (int j = 0; j < tess.mSurfaces.Count; j++)
							{
								SolidTesselSurface tSurface = tess.mSurfaces[j];
								if (tSurface.mNormalVector.CompareDirection(ebene))
								{
									List<VecXYZ> plan = tSurface.GetSurfacePolygon(false);
									if (plan != null && plan.Count > 2)
									{
										for (int p = 0; p < plan.Count; p++)
										{
											// Points are scaled by 100 and moved into the timber's
											// local frame. The first three points define the plate
											// matrix, and the outline is stored as 2D points in
											// that plate's plane, so at least three points are
											// required.
											VecXYZ pTmp = plan[p] * 100.0;
											pTmp = lokal.MultPoint(pTmp);
											plan[p] = pTmp;
										}
										Matrix43 lMatrix = Matrix43.ComputeMatrix(plan[0], plan[1], plan[2]);
										Matrix43 planningMat = lMatrix.Invert();

										MCppLink.PolygonW poly = new MCppLink.PolygonW();

										foreach (VecXYZ p in plan)
										{
											VecXYZ pTmp = planningMat.MultPoint(p);
											poly.Add(new PolyPointW(pTmp.X, pTmp.Y, 0.0));
										}

										// Flag -1 marks faces made without keeping the planing and
										// 1 faces that stay linked to it. The thickness is at
										// least 0.001. The RL and DI attributes carry rl and the
										// dickenHobeln flag for DeletePlaningFace.
										if (withOutPlaning)
											poly.Flag = -1;
										else
											poly.Flag = 1;

										if (dT < 0.001)
											dT = 0.001;

										buffer.NODE_SetAsCurrent(timberID);

										int hobel = buffer.PLATE_Create(planingName, poly, 83010, dT, lMatrix.ConvertW());
										buffer.NODE_SetAsCurrent(hobel);
										buffer.NODE_SetMaterial(faceMat);
										buffer.NODE_AttribSet("RL", rl.ToString(), false);
										if (dickenHobeln)
											buffer.NODE_AttribSet("DI", "1", false);
										else
											buffer.NODE_AttribSet("DI", "0", false);
										cntPlanings++;
										// When the planing is kept, each face joins the planing's
										// joint. If the planing has none, a joint of type 50004 is
										// created holding the planing and the first face.
										if (!withOutPlaning)
										{
											int jointID = buffer.NODE_GetJointID(planingID);
											if (!buffer.JOINT_SetAsCurrent(jointID))
											{
												jointID = buffer.JOINT_Create(planingName, 50004);
												if (jointID != -1)
												{
													buffer.JOINT_SetAsCurrent(jointID);
													buffer.JOINT_Add(planingID);
													buffer.JOINT_Add(hobel);
												}
											}
											else
												buffer.JOINT_Add(hobel);
										}
									}
								}
							}
						}
					}
				}
				// Without planing, the planing node is removed once all faces exist.
				if (withOutPlaning)
					buffer.BOUGH_Delete(planingID);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Gives the component's axis scaled by 0.01 and the rotations that align a frame with
		/// InterPlane, then moves Axis.Org to the plane's point. After an error, Axis and Rot keep
		/// whatever values the steps had already written, and false is returned.
		/// </summary>
		public static bool GetAxisAndRotations(MCppLink.NCTreeStructW tree, int treeID, EqPlane InterPlane, ref EqRay Axis, ref VecXYZ Rot)
		{
			try
			{
				FormularCut F = new FormularCut(tree, treeID, FormularCut.Page(0));

				Axis = F.GetAxis() * 0.01;

				VecXYZ NP = Axis.NewP2 - InterPlane.N;

				// An axis parallel to the plane normal (cross product below 0.00001) is replaced
				// by the component's local Y direction from its origin. An axis whose cross
				// product with the normal has positive Z is reversed.
				if (VecXYZ.Cross(VecXYZ.Normalize(Axis.Dir), VecXYZ.Normalize(InterPlane.N)).Length() < 0.00001)
				{
					VecXYZ P1 = F.matrix.MultPoint(new VecXYZ(0, 0, 0));
					VecXYZ P2 = F.matrix.MultPoint(new VecXYZ(0, 1, 0));
					Axis = new EqRay(true, P1, P2);
					NP = Axis.NewP2 - InterPlane.N;
				}

				if (VecXYZ.Cross(VecXYZ.Normalize(Axis.Dir), VecXYZ.Normalize(InterPlane.N)).Z > 0.00001)
				{
					VecXYZ P1 = Axis.NewP1;
					VecXYZ P2 = Axis.NewP2;
					Axis = new EqRay(true, P2, P1);
					NP = Axis.NewP2 - InterPlane.N;
				}

				Rot = VecXYZ.CalcRotations(Axis.Org, Axis.NewP2, NP, false);

				// The X rotation is reduced by a quarter turn; GetPlaneMatrix adds a quarter turn
				// instead.
				Rot.X -= (0.5 * Math.PI);

				Axis.Org = new VecXYZ(InterPlane.P);

				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}


		/// <summary>
		/// Uses the same axis choice as GetAxisAndRotations and turns it into a matrix: rotations
		/// about X (plus a quarter turn), Y and Z, then a translation to the plane's point. Returns
		/// null on error.
		/// </summary>
		public static Matrix43 GetPlaneMatrix(MCppLink.NCTreeStructW tree, int treeID, EqPlane InterPlane)
		{
			try
			{
				FormularCut F = new FormularCut(tree, treeID, FormularCut.Page(0));
				EqRay Axis = F.GetAxis() * 0.01;

				// For machine number 10502, the product of the plane normal with the node matrix's
				// third row replaces the axis direction when it is longer than 0.01.
				if (tree.NODE_GetMachineNumber(treeID) == 10502)
				{
					MCppLink.Matrix43W mat = tree.NODE_GetMatrix(treeID);
					VecXYZ V1 = InterPlane.N * new VecXYZ(mat.Get31(), mat.Get32(), mat.Get33());
					if (V1.Length() > 0.01)
						Axis = new EqRay(false, Axis.Org, V1);
				}

				VecXYZ NP = Axis.NewP2 - InterPlane.N;

				if (VecXYZ.Cross(VecXYZ.Normalize(Axis.Dir), VecXYZ.Normalize(InterPlane.N)).Length() < 0.00001)
				{
					VecXYZ P1 = F.matrix.MultPoint(new VecXYZ(0, 0, 0));
					VecXYZ P2 = F.matrix.MultPoint(new VecXYZ(0, 1, 0));
					Axis = new EqRay(true, P1, P2);
					NP = Axis.NewP2 - InterPlane.N;
				}

				if (VecXYZ.Cross(VecXYZ.Normalize(Axis.Dir), VecXYZ.Normalize(InterPlane.N)).Z > 0.00001)
				{
					VecXYZ P1 = Axis.NewP1;
					VecXYZ P2 = Axis.NewP2;
					Axis = new EqRay(true, P2, P1);
					NP = Axis.NewP2 - InterPlane.N;
				}

				VecXYZ rot = VecXYZ.CalcRotations(Axis.Org, Axis.NewP2, NP, false);

				rot.X += (0.5 * Math.PI);

				return Matrix43.RotationX(Math.Cos(rot.X), Math.Sin(rot.X)) *
					   Matrix43.RotationY(Math.Cos(rot.Y), Math.Sin(rot.Y)) *
					   Matrix43.RotationZ(Math.Cos(rot.Z), Math.Sin(rot.Z)) *
					   Matrix43.Translation(InterPlane.P.X, InterPlane.P.Y, InterPlane.P.Z);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Places a plain boring on parentID at local (pos.X, pos.Y) with the given diameter, LT
		/// depth and ARF value on page. Returns -1 when the boring unit is unavailable.
		/// </summary>
		public static int PlaceBoring(MCppLink.NCTreeStructW tree, int parentID, VecXYZ pos, double diameter, double lt, int arf, int page)
		{
			int boreCnC1 = -1;
			if (tree.CNC_SelectMachineUnit("CNC_Bohrung"))
			{
				// Durchmesser der Bohrung übernehmen
				tree.CNC_UnitSetParameter("Boh", diameter);
				tree.CNC_UnitSetParameter("LT", lt);
				tree.CNC_UnitSetParameter("ARF", (double)arf);
				// Referenzseite übernehmen
				tree.CNC_SetReferencePage(page);
				// Anschlussbauteil übernehmen
				tree.NODE_SetAsCurrent(parentID);
				// Bauteil in die Schiftbohrung legen
				boreCnC1 = tree.CNC_PlaceMachineUnit(new XYZW(pos.X, pos.Y, 0));
			}
			return boreCnC1;
		}

		public static int PlaceBoringBody(MCppLink.NCTreeStructW tree, FormularCut FParent, VecXYZ pos, double diameter, double lt)
		{
			return PlaceBoringBody(tree, FParent, pos, diameter, lt, 0.0);
		}

		/// <summary>
		/// Places a boring body as a component running from just before the face to just past the
		/// depth: z from -0.5 - minusstart to depth + 0.5 in FParent's frame, where depth is sizeZ
		/// when lt is below 0.001. With sizeZ 20 and lt 0 it runs from -0.5 to 20.5. The new node
		/// gets machine number 70015, which ShowBorings filters and CreatePlaningFaces removes.
		/// Returns -1 when the parent or the component cannot be selected.
		/// </summary>
		public static int PlaceBoringBody(MCppLink.NCTreeStructW tree, FormularCut FParent, VecXYZ pos, double diameter, double lt, double minusstart)
		{
			try
			{
				int retID = -1;

				if (tree.NODE_SetAsCurrent(FParent.id))
				{
					double dLt = lt;
					if (dLt < 0.001)
						dLt = FParent.sizeZ;

					VecXYZ lPos = new VecXYZ(pos.X, pos.Y, -0.5 - minusstart);
					VecXYZ lPos2 = new VecXYZ(pos.X, pos.Y, dLt + 0.5);

					lPos = FParent.matrix.MultPoint(lPos);
					lPos2 = FParent.matrix.MultPoint(lPos2);

					if (tree.NODE_SelectComponent("BORING"))
					{
						tree.SetPlacingTyp(false);
						retID = tree.NODE_PlaceComponent(SetString.mBoring, lPos.convertW(), lPos2.convertW(), 0, diameter, diameter);
						if (tree.NODE_SetAsCurrent(retID))
							tree.NODE_SetMachineNumber(70015);
					}

				}
				return retID;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		#endregion

		// CNC_ROOFS

		#region ROOFS

		public static RoofSurface GetPlatePolygon87(MCppLink.NCTreeStructW tree, int treeID)
		{
			return GetPlatePolygon87(tree, treeID, false, false);
		}

		/// <summary>
		/// These overloads pass false for bWithCollarHoles and zoomRooflightHole and null for
		/// raftersAxis.
		/// </summary>
		public static void GetExtraHolesFromCrease(MCppRoof.RoofSurfaceW surface, MCppLink.NCTreeStructW tree, bool isSightRafter)
		{
			GetExtraHolesFromCrease(surface, tree, false, isSightRafter);
		}
		public static void GetExtraHolesFromCrease(MCppRoof.RoofSurfaceW surface, MCppLink.NCTreeStructW tree, bool bWithCollarHoles, bool isSightRafter)
		{
			GetExtraHolesFromCrease(surface, tree, bWithCollarHoles, false, null, isSightRafter);
		}


		/// <summary>
		/// Adds holes to surface: hole nodes numbered 80451, 80455, 80452 and 80454 (plus 80457
		/// with collar holes) under the surface, and 80456, 80458 and 83013 under the surface's
		/// 80004 parent. Nothing happens unless that parent's ID is above 0.
		/// </summary>
		public static void GetExtraHolesFromCrease(MCppRoof.RoofSurfaceW surface, MCppLink.NCTreeStructW tree, bool bWithCollarHoles, bool zoomRooflightHole, MCppLink.EqRayArrayW raftersAxis, bool isSightRafter)
		{
			try
			{
				int crID = tree.NODE_FindParent(surface.TreeID, 80004, 80004);
				MCppLink.longArrayW longAr = new MCppLink.longArrayW();

				longAr.Add(80451);
				longAr.Add(80455);
				longAr.Add(80452);
				longAr.Add(80454);
				if (bWithCollarHoles)
					longAr.Add(80457);

				if (crID > 0)
				{
					MCppLink.longArrayW AddHoles = tree.BOUGH_GetTreeIDArray(surface.TreeID, longAr);
					longAr.ClearArrayList();
					longAr.Add(80456);
					longAr.Add(80458);
					longAr.Add(83013);
					MCppLink.longArrayW AddHoles2 = tree.BOUGH_GetTreeIDArray(crID, longAr);
					for (int j = 0; j < AddHoles2.Count; j++)
						AddHoles.Add(AddHoles2.ItemVal(j));
					if (AddHoles.Count > 0)
					{
						for (int i = 0; i < AddHoles.Count; i++)
						{
							if (tree.NODE_SetAsCurrent(AddHoles.ItemVal(i)))
							{
								MCppLink.PolygonW polygon = tree.PLATE_GetPolygon(-1);
								if (polygon != null)
								{
									// Beachte wegen Gaubenauslenkung
									MCppLink.XYZW deviation = tree.NODE_MovementGet(-1, false);
									if (deviation != null)
									{
										// Only the X part of the node's movement is added to every
										// hole point.
										double dx = deviation.GetX();
										for (int j = 0; j != polygon.Count; j++)
											polygon.Item(j).X += dx;
									}

									// Each hole is wrapped as a surface of type 1 in the surface's
									// matrix, optionally snapped to rafter edges, and then added.
									// AddHole returns its edge points.
									MCppRoof.RoofSurfaceW dormherHole = new MCppRoof.RoofSurfaceW(1, 0, surface.matrix43W, polygon, AddHoles.ItemVal(i));
									if (zoomRooflightHole)
										ComputeNewRoofLightHole(tree, surface, raftersAxis, ref dormherHole, isSightRafter);
									MCppRoof.RoofSurfaceW lPoints = surface.AddHole(dormherHole);
									if (lPoints != null)
									{
										// When the hole node has exactly one 80123 client, that
										// client's clients numbered 80299 to 80313 give, in order,
										// the TreeIDs of the hole's edge points.
										MCppLink.longArrayW poltDarWard = tree.NODE_GetClientIDs(AddHoles.ItemVal(i), 80123, 80123);
										if (poltDarWard.Count == 1)
										{
											MCppLink.longArrayW dormerSurface = tree.NODE_GetClientIDs(poltDarWard.ItemVal(0), 80299, 80313);
											for (int j = 0; j < dormerSurface.Count; j++)
											{
												MCppRoof.RoofEdgePointW point = lPoints.Item(j);
												if (point != null)
												{
													int currentID = dormerSurface.ItemVal(j);
													point.TreeID = currentID;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Beschränkt die Dachausbruchsfläche durch die verlängerung der CernterLine.
		/// </summary>
		/// <param name="surface"> Die ursprüngliche RoofSurface</param>
		/// <param name="tree"> BaseRoofTree</param>
		/// <param name="RafterAxis"> Die Achsen der Sparren</param>
		/// <param name="hole"> Die Dachauschnitt RoofSurface</param>
		private static bool ComputeNewRoofLightHole(MCppLink.NCTreeStructW tree, MCppRoof.RoofSurfaceW surface, MCppLink.EqRayArrayW RafterAxis, ref MCppRoof.RoofSurfaceW hole, bool isSightRafter)
		{
			try
			{
				// Snaps a roof light hole's corners to rafter side planes. The hole polygon is
				// moved to global coordinates and then into the frame of the 80121 parent. Every
				// corner is projected onto the start and end YZ planes of every rafter axis under
				// the hole's 80206 parent, and corners are matched greedily to those projections.
				// Returns false when a parent is missing, when the hole has fewer than 4 points,
				// or on error.
				int holeParentID = FindParent(tree, hole.TreeID, 80206);
				if (holeParentID < 0)
					return false;
				int suffParentID = FindParent(tree, surface.TreeID, 80004);
				if (suffParentID < 0)
					return false;

				double sparrenWidth;
				if (isSightRafter)
					sparrenWidth = TreeCNC.GetAttibuteDouble(tree, suffParentID, RoofCreaseW.SSightRafterWidth());
				else
					sparrenWidth = TreeCNC.GetAttibuteDouble(tree, suffParentID, RoofCreaseW.SRafterWidth());

				int ziBalkenID = FindParent(tree, suffParentID, 80121);

				if (ziBalkenID < 0)
					return false;

				Matrix43 M1 = new Matrix43(tree.NODE_GetMatrix(ziBalkenID));
				Matrix43 zibInvers = Matrix43.Invert(M1);

				// WICHTIG: Dachausbruchkoordinaten sind jetzt Globalkoordinaten
				MCppLink.PolygonW HolePoly = ((MCppLink.PolygonW)hole).Clone();
				HolePoly.Trans(hole.matrix43W);

				if (hole.Count() < 4)
					return false;

				// WICHTIG: Dachausbruchkoordinaten sind jetzt in bezug dem Zimmerungsbalken, deshalb muss vorher wieder in globale Koordinaten transfomiert werden

				HolePoly.Trans(zibInvers.ConvertW());

				MCppLink.longArrayW lAx = new MCppLink.longArrayW();

				// Sight rafters use axes numbered 10034; other rafters use 10023 and 10027.
				if (isSightRafter)
					lAx.Add(10034);
				else
				{
					lAx.Add(10023);
					lAx.Add(10027);
				}
				MCppLink.longArrayW Axis = tree.BOUGH_GetTreeIDArray(holeParentID, lAx);

				List<VecXYZ> Points = new List<VecXYZ>();

				// Anpassung der Dachausbruch-Seitenfläche auf Sparren-Randkante
				for (int i = 0; i < HolePoly.Count; i++)
				{
					PolyPointW x = HolePoly.Item(i);
					VecXYZ vecX = new VecXYZ(x.X, x.Y, x.Z);
					for (int j = 0; j < Axis.Count; j++)
					{

						FormularCut lF = new FormularCut(tree, Axis.ItemVal(j), FormularCut.Page(0));
						EqPlane s1 = lF.GetPlaneYZ(0);
						s1.Trans(zibInvers);
						EqPlane s2 = lF.GetPlaneYZ(lF.sizeX);
						s2.Trans(zibInvers);

						s1.DistanceToPoint(vecX);
						s2.DistanceToPoint(vecX);

						VecXYZ NV = EqPlane.GetPointProjection(s1, vecX);

						// A projection closer than 0.01 to one already listed is dropped.
						if (!IsPointInList(Points, NV))
							Points.Add(NV);

						NV = EqPlane.GetPointProjection(s2, vecX);
						if (!IsPointInList(Points, NV))
							Points.Add(NV);
					}
				}
				int[] Index = new int[HolePoly.Count];
				for (int i = 0; i < Index.Length; i++)
					Index[i] = -1;

				// Greedy matching: each hole point takes the nearest projected point not already
				// taken by an earlier hole point.
				for (int i = 0; i < HolePoly.Count; i++)
				{
					// The first candidate not yet taken sets the starting distance. Later
					// candidates replace it only when they are nearer and also not taken.
					double m_Dis = 0;
					bool m_First = true;
					for (int j = 0; j < Points.Count; j++)
					{
						PolyPointW l = HolePoly.Item(i);
						VecXYZ p1 = new VecXYZ(l.X, l.Y, l.Z);

						if (m_First)
						{
							bool m_Skip = false;
							for (int h = 0; h < i; h++)
								if (Index[h] == j)
								{
									m_Skip = true;
									break;
								}
							if (!m_Skip)
							{
								m_Dis = p1.GetDistanceTo(Points[j]);
								Index[i] = j;
								m_First = false;
							}
						}
						else
						{
							double m_Dis2 = p1.GetDistanceTo(Points[j]);
							if (m_Dis2 < m_Dis)
							{
								bool m_Skip = false;
								for (int h = 0; h < i; h++)
									if (Index[h] == j)
									{
										m_Skip = true;
										break;
									}
								if (!m_Skip)
								{
									m_Dis = m_Dis2;
									Index[i] = j;
								}
							}

						}
					}
				}

				// Hole point i takes the projected point at Index[i]. A hole point without a
				// match keeps its position.
				for (int i = 0; i < HolePoly.Count; i++)
					if (Index[i] >= 0)
						HolePoly.Item(i).Copy(new PolyPointW(Points[Index[i]].X, Points[Index[i]].Y, Points[Index[i]].Z));

				// M1 takes the polygon from the parent's frame back to global coordinates, and the
				// inverse hole matrix takes it into the hole's own frame. The new hole keeps the
				// old TreeID, surface type and matrix.
				Matrix43 invers = Matrix43.Invert(new Matrix43(hole.matrix43W));
				HolePoly.Trans(M1.ConvertW());
				HolePoly.Trans(invers.ConvertW());

				int id = hole.TreeID;

				hole = new MCppRoof.RoofSurfaceW(hole.SurfaceType, hole.CARPENTER, hole.matrix43W, HolePoly);
				hole.TreeID = id;

				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// True when p lies within 0.01 of any listed point; a null list or point gives false.
		/// </summary>
		private static bool IsPointInList(List<VecXYZ> pts, VecXYZ p)
		{
			if (pts == null || p == null)
				return false;

			foreach (VecXYZ pt in pts)
			{
				if (pt.GetDistanceTo(p) < 0.01)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Builds a RoofSurface for treeID. With a polygon, the surface carries the polygon, the LX
		/// of its 80121 parent as reference line length, optional edge data from its single 80123
		/// client, and holes. Without a polygon, one edge point per descendant numbered 80299 to
		/// 80313 is placed at the translation part of that node's matrix. Returns null when treeID
		/// cannot be selected, when the face object cannot be read, or on error.
		/// </summary>
		public static RoofSurface GetPlatePolygon87(MCppLink.NCTreeStructW tree, int treeID, bool withRoofEdges, bool withEdgeTypes)
		{
			try
			{
				if (tree.NODE_SetAsCurrent(treeID))
				{
					int iNumber = tree.NODE_GetMachineNumber();
					MCppLink.PolygonW poly = tree.PLATE_GetPolygon(-1);
					Matrix43 matrix = new Matrix43(tree.NODE_GetCurrentMatrix());
					if (poly != null)
					{
						RoofSurface result = new RoofSurface(0, matrix, poly);
						result.TreeID = treeID;
						int refLineID = tree.NODE_FindParent(treeID, 80121, 80121);
						if (refLineID > 0)
							if (tree.NODE_SetAsCurrent(refLineID))
								result.mRefLineLen = TreeCNC.GetParameter(tree, "LX");

						if (withRoofEdges)
						{
							MCppLink.longArrayW cropsIDs = tree.NODE_GetClientIDs(treeID, 80123, 80123);

							if (cropsIDs.Count == 1)
							{
								if (withEdgeTypes)
								{
									if (tree.NODE_SetAsCurrent(cropsIDs.ItemVal(0)))
									{
										int offset = 0;

										int cnt = tree.NODE_ClientGetCnt();
										for (int i = 0; i < cnt; i++)
										{
											// The crops node is selected again on each pass
											// because FindNeighbourRoofEdge changes the current
											// node.
											if (tree.NODE_SetAsCurrent(cropsIDs.ItemVal(0)))
											{
												int cID = tree.NODE_ClientSetAsCurrent(i);
												int iMachNumber = tree.NODE_GetMachineNumber();

												if (iMachNumber == 80312)
												{
													// An 80312 edge whose LX differs by more than 0.01
													// from its polygon side has no side of its own, so
													// offset grows and later edges map one point
													// earlier. Example: clients 80300, 80312 (mismatch)
													// and 80301 map to points 0, none and 1.
													int iIndex = i - offset;

													if (result.Item(iIndex) != null)
													{
														VecXYZ P0 = new VecXYZ((MCppLink.PolyPointW)result.Item(iIndex));
														VecXYZ PNext;
														if (iIndex == result.Count() - 1)
															PNext = new VecXYZ((MCppLink.PolyPointW)result.Item(0));
														else
															PNext = new VecXYZ((MCppLink.PolyPointW)result.Item(iIndex + 1));

														double diff = P0.GetDistanceTo(PNext);
														double len = TreeCNC.GetParameter(tree, "LX");
														if (Math.Abs(diff - len) > 0.01)
														{
															offset++;
															continue;
														}
													}
												}

												RoofEdgePointW rP = result.Item(i - offset);
												if (rP != null)
												{
													rP.TreeID = cID;
													rP.MACHINE = iMachNumber;
													rP.neigborEdge = FindNeighbourRoofEdge(tree, cID);
												}
											}
										}
									}
								}
								else
								{
									// Without edge types, only TreeIDs are set, using the same
									// offset rule.
									MCppLink.longArrayW lArw = tree.NODE_GetClientIDs(cropsIDs.ItemVal(0), 80299, 80313);
									int offset = 0;
									for (int i = 0; i < lArw.Count; i++)
									{
										tree.NODE_SetAsCurrent(lArw.ItemVal(i));
										int iMachNumber = tree.NODE_GetMachineNumber();
										if (iMachNumber == 80312)
										{
											int iIndex = i - offset;

											if (result.Item(iIndex) != null)
											{
												VecXYZ P0 = new VecXYZ((MCppLink.PolyPointW)result.Item(iIndex));
												VecXYZ PNext;
												if (iIndex == result.Count() - 1)
													PNext = new VecXYZ((MCppLink.PolyPointW)result.Item(0));
												else
													PNext = new VecXYZ((MCppLink.PolyPointW)result.Item(iIndex + 1));

												double diff = P0.GetDistanceTo(PNext);
												double len = TreeCNC.GetParameter(tree, "LX");
												if (Math.Abs(diff - len) > 0.01)
												{
													offset++;
													continue;
												}

											}
										}

										RoofEdgePointW rP = result.Item(i - offset);
										if (rP != null)
											rP.TreeID = lArw.ItemVal(i);
									}
								}
							}
						}

						// Collar holes are included when the surface node has number 80469.
						GetExtraHolesFromCrease(result, tree, iNumber == 80469);
						return result;
					}
					else
					{
						List<MCppLink.Face> faceObj = new List<MCppLink.Face>();
						List<MCppLink.XYZW> pointCollC = new List<MCppLink.XYZW>();
						List<MCppLink.XYZW> pointCollN = new List<MCppLink.XYZW>();

						if (!tree.NODE_GetFaceObj(-1, pointCollC, pointCollN, faceObj))
							return null;

						// suchen zugehörige Daten zur Fläche
						MCppLink.longArrayW temp = tree.BOUGH_GetTreeIDArray(treeID, 80299, 80313);

						RoofSurface retTmp = new RoofSurface(0, matrix, (MCppLink.PolygonW)null);
						retTmp.TreeID = treeID;

						for (int i = 0; i < temp.Count; i++)
						{
							tree.NODE_SetAsCurrent(temp.ItemVal(i));
							int iMachNumber = tree.NODE_GetMachineNumber();
							Matrix43 M = new Matrix43(tree.NODE_GetCurrentMatrix());
							RoofEdgePointW rP = new RoofEdgePointW(retTmp);
							rP.MACHINE = iMachNumber;
							rP.TreeID = temp.ItemVal(i);
							rP.X = M.M41;
							rP.Y = M.M42;
							rP.Z = M.M43;
							retTmp.Add(rP);
						}

						return retTmp;
					}
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		public static RoofEdgePointW FindNeighbourRoofEdge(MCppLink.NCTreeStructW tree, int EdgeID)
		{
			return FindNeighbourRoofEdge(tree, EdgeID, null);
		}

		/// <summary>
		/// Finds the edge point on the other side of the joint holding EdgeID. Without surfaces,
		/// each call rebuilds all global surfaces, as dormer surfaces when EdgeID has an 80469
		/// parent. Returns null for edge number 80309, for numbers outside 80299 to 80313, when
		/// there is no joint, or on error.
		/// </summary>
		public static RoofEdgePointW FindNeighbourRoofEdge(MCppLink.NCTreeStructW tree, int EdgeID, RoofSurfaceCollection surfaces)
		{
			try
			{
				if (tree == null || EdgeID < 0)
					return null;
				bool dormer = (TreeCNC.FindParent(tree, EdgeID, 80469, 80469) >= 0);
				if (surfaces == null)
					surfaces = Beaver.Common.Roof.RoofStyleFromTree.GetGlobalSurfaces87(tree, 0, true, false, dormer, null);
				if (tree.NODE_SetCurrent(EdgeID))
				{
					int iNumber = tree.NODE_GetMachineNumber();
					if (iNumber == 80309)
						return null;

					if (iNumber >= 80299 && iNumber <= 80313)
					{
						if (tree.JOINT_SetAsCurrent(tree.NODE_GetJointID(EdgeID)))
						{
							int mate = -1;
							// mate becomes the first joint node other than EdgeID.
							for (int cnt = tree.JOINT_GetCntNodes(), i = 0; i < cnt; i++)
							{
								mate = tree.JOINT_GetNodeID(i);
								if (mate != EdgeID)
									break;
							}
							if (mate < 0)
								return null;
							return surfaces.FindEdgePoint(mate);
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Finds the surface joined to a suspension edge. It goes from EdgeID (or its 80201 parent)
		/// to the roof numbered 80101 or 80102, or that roof's 80103 sub roof, and searches its
		/// global surfaces for the joint mate. Only edge number 80310 qualifies; any other number
		/// gives null.
		/// </summary>
		public static RoofSurface FindNeighbourRoofSurfaceFromSuspensionEdge(MCppLink.NCTreeStructW tree, int EdgeID)
		{
			try
			{
				if (tree == null || EdgeID < 0)
					return null;
				bool dormer = (TreeCNC.FindParent(tree, EdgeID, 80469, 80469) >= 0);
				int aroofID = EdgeID;
				int kroofID = TreeCNC.FindParent(tree, EdgeID, 80201, 80201);
				if (kroofID >= 0)
					aroofID = kroofID;
				int roofID = TreeCNC.FindParent(tree, aroofID, 80101, 80102);
				if (roofID < 0)
					return null;
				int SubRoofID = TreeCNC.FindParent(tree, roofID, 80103, 80103);
				if (SubRoofID > -1)
					roofID = SubRoofID;

				RoofSurfaceCollection surfaces = Beaver.Common.Roof.RoofStyleFromTree.GetGlobalSurfaces87(tree, roofID, true, false, dormer, null);
				if (tree.NODE_SetAsCurrent(EdgeID))
				{
					int iNumber = tree.NODE_GetMachineNumber();
					if (iNumber != 80310)
						return null;

					if (iNumber >= 80299 && iNumber <= 80313)
					{
						if (tree.JOINT_SetAsCurrent(tree.NODE_GetJointID(EdgeID)))
						{
							int mate = -1;
							for (int cnt = tree.JOINT_GetCntNodes(), i = 0; i < cnt && mate < 0; i++)
							{
								int testNode = tree.JOINT_GetNodeID(i);
								if (testNode != EdgeID)
									mate = testNode;
							}

							if (mate < 0)
								return null;
							return surfaces.FindSurface(mate, true);
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Fills in the edge's neighbour data. An 80309 edge with a joint takes the surface of the
		/// joint's 80400 node and returns true. Otherwise the neighbour edge is found when missing,
		/// and the neighbour surface is built from that edge's parent only if it is not yet set.
		/// Returns true only when a surface was assigned in this call.
		/// </summary>
		public static bool SetNeighbourSufaceFromJoints(MCppLink.NCTreeStructW tree, ref MCppRoof.RoofEdgePointW edge)
		{
			try
			{
				if (edge == null)
					return false;
				if (edge.MACHINE == 80309 && tree.JOINT_SetAsCurrent(tree.NODE_GetJointID(edge.TreeID)))
				{
					edge.neigborSurface = (MCppRoof.RoofSurfaceW)GetPlatePolygon87(tree, tree.JOINT_GetNodeIdBy(80400, -1));
					return true;
				}

				if (edge.neigborEdge == null)
				{
					edge.neigborEdge = FindNeighbourRoofEdge(tree, edge.TreeID);
					if (edge.neigborEdge == null)
						return false;
				}
				MCppRoof.RoofSurfaceW p = edge.neigborEdge.parent;
				if (p == null)
					return false;

				if (edge.neigborSurface == null)
				{
					RoofSurface newFromMate = GetPlatePolygon87(tree, p.TreeID);
					edge.neigborSurface = (MCppRoof.RoofSurfaceW)newFromMate;
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return false;
			}
		}

		#endregion ROOFS

		#region APP

		/// <summary>
		/// Collects the names of all nodes numbered 80001 under INIT, at any depth. Returns null
		/// for a null tree or on error.
		/// </summary>
		public static stringCollection getStoreyNames(MCppLink.NCTreeStructW tree)
		{
			try
			{
				stringCollection storeyNames = new stringCollection();
				if (tree == null)
					return null;

				MCppLink.longArrayW ar = tree.BOUGH_GetTreeIDArray(INIT, 80001, 80001);
				for (int i = 0; i < ar.Count; i++)
					if (tree.NODE_SetAsCurrent(ar.ItemVal(i)))
						storeyNames.Add(tree.NODE_GetName());

				return storeyNames;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Collects the names of INIT's direct clients, whatever their numbers. INIT is selected
		/// again before each client because selecting a client changes the current node. An
		/// unselectable INIT or an error gives an empty collection, and a null tree gives null.
		/// </summary>
		public static stringCollection GetStoryNames(MCppLink.NCTreeStructW tree)
		{
			try
			{
				stringCollection storeyNames = new stringCollection();
				if (tree == null)
					return null;

				if (!tree.NODE_SetAsCurrent(INIT))
					return storeyNames;

                int cnt = tree.NODE_ClientGetCnt();
				for (int i = 0; i < cnt; i++)
                    if (tree.NODE_SetAsCurrent(INIT) && tree.NODE_ClientSetAsCurrent(i) >= 0)
                        storeyNames.Add(tree.NODE_GetName());

                return storeyNames;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
                return new stringCollection();
			}
		}

		/// <summary>
		/// Collects the names of StoreyID's direct clients. Returns null when the tree is null,
		/// when StoreyID cannot be selected, or on error.
		/// </summary>
		public static stringCollection GetBuildSecNames(MCppLink.NCTreeStructW tree, int StoreyID)
		{
			try
			{
				stringCollection storeyNames = new stringCollection();
				
				if (tree == null)
					return null;

				if (!tree.NODE_SetAsCurrent(StoreyID))
					return null;

                int cnt = tree.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                    if (tree.NODE_SetAsCurrent(StoreyID) && tree.NODE_ClientSetAsCurrent(i) >= 0)
                        storeyNames.Add(tree.NODE_GetName());

                return storeyNames;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return null;
			}
		}


		/// <summary>
		/// Makes filter group 2 include and show 70001 in the active view. Buttons and solid model
		/// are refreshed only when something changed. Returns true whenever the view has a display
		/// filter, and false without an active view or filter, or on error.
		/// </summary>
		public static bool ShowAuxLines(MDIParent mdi)
		{
			try
			{
				if (mdi.ActiveChildViewBase?.mDisplayFilter != null)
				{
					bool lChanged = false;

					if (!mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 70001))
					{
						mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 70001);
						lChanged = true;
					}

					if (!mdi.ActiveChildViewBase.mDisplayFilter.GetShow(2))
					{
						mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 70001);
						lChanged = true;
					}

					if(lChanged)
					{
						mdi.SetButtons();
						mdi.view.UpdateSolidModel();
						return true;
					}
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Same pattern for 80699 and 80604: only 80699's presence is checked, and both are added
		/// together.
		/// </summary>
		public static bool ShowTimberConnectionSystems(MDIParent mdi)
		{
			try
			{
				if (mdi.ActiveChildViewBase?.mDisplayFilter != null)
				{
					bool found = false;

					if (!mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 80699))
					{
						mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 80699);
						mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 80604);
						found = true;
					}

					if (!mdi.ActiveChildViewBase.mDisplayFilter.GetShow(2))
					{
						mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 80699);
						mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 80604);
						found = true;
					}

					if (found)
					{
						mdi.SetButtons();
						mdi.view.UpdateSolidModel();
						return true;
					}
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Free borings add 60003, 70003 and 70015 when any of them is missing, and the boring axis
		/// adds 70013. If group 2 is hidden, only 70015 and 70013 are shown, as requested.
		/// </summary>
		public static bool ShowBorings(MDIParent mdi, bool showfreeborings, bool showboringaxis)
		{
			try
			{
				if (mdi.ActiveChildViewBase?.mDisplayFilter != null)
				{
					bool lChanged = false;
					if (showfreeborings)
						if (!mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 70015) ||
							!mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 60003) ||
							!mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 70003))
						{
							mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 60003);
							mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 70003);
							mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 70015);
							lChanged = true;
						}
					if (showboringaxis)
						if (!mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 70013))
						{
							mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 70013);
							lChanged = true;
						}

					if (!mdi.ActiveChildViewBase.mDisplayFilter.GetShow(2))
					{
						if (showfreeborings)
							mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 70015);
						if (showboringaxis)
							mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 70013);
						lChanged = true;
					}
					if (lChanged)
					{
						mdi.SetButtons();
						mdi.view.UpdateSolidModel();
						return true;
					}
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Group 3 gets 41000 and 41010 when 41000 is missing, and 41000 is shown.
		/// </summary>
		public static bool ShowWalls(MDIParent mdi)
		{
			try
			{
				if (mdi.ActiveChildViewBase?.mDisplayFilter != null)
				{
					bool lChanged = false;

					if (!mdi.ActiveChildViewBase.mDisplayFilter.Find(3, 41000))
					{
						mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(3, 41000);
						mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(3, 41010);
						lChanged = true;
					}

					if (!mdi.ActiveChildViewBase.mDisplayFilter.GetShow(3))
					{
						mdi.ActiveChildViewBase.mDisplayFilter.SetShow(3, true, 41000);
						lChanged = true;
					}

					if (lChanged)
					{
						mdi.SetButtons();
						mdi.view.UpdateSolidModel();
						return true;
					}
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
				return false;
			}
		}


		/// <summary>
		/// Löscht alle Nummern die zu einem CNC-Bauteil gehören
		/// </summary>
		public static void DeleteCncNumberAttributes(MCppLink.NCTreeStructW tree)
		{
			try
			{
				// Removes CNC_Pos from every node numbered 10000 to 10151 below node 2.
				MCppLink.longArrayW lAr = tree.BOUGH_GetTreeIDArray(2, 10000, 10151);
				for (int i = 0; i < lAr.Count; i++)
					tree.BOUGH_DeleteAttrib(lAr.ItemVal(i), "CNC_Pos");
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Prüft ob bei einem CNC-Bauteil die Nummer schon gesetzt wurde
		/// </summary>
		public static bool FindCncNumberAttribute(MCppLink.NCTreeStructW tree)
		{
			try
			{
				// True as soon as one node in that range has CNC_Pos.
				MCppLink.longArrayW lAr = tree.BOUGH_GetTreeIDArray(2, 10000, 10151);
				for (int i = 0; i < lAr.Count; i++)
					if (tree.NODE_AttribGet("CNC_Pos", lAr.ItemVal(i)) != null)
						return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Ermittelt den Normalvektor der Seite eines Bauteils anhand einer Transfomiertenmatrix.
		/// </summary>
		/// <param name="M">Die transformierte Matrix</param>
		/// <param name="iRS">Die Seite</param>
		/// <returns>Der Vektor</returns>
		public static VecXYZ GetRefSideVector(MCppLink.Matrix43W M, int iRS)
		{
			try
			{
				// Side normal from the matrix: side 1 uses the second row, 2 the negated third
				// row, 3 the negated second row and 4 the third row, matching the side pattern of
				// GetNearestRefPage. Other sides give a zero vector.
				switch (iRS)
				{
					case 1: return new VecXYZ(M.Get21(), M.Get22(), M.Get23());
					case 2: return new VecXYZ(-M.Get31(), -M.Get32(), -M.Get33());
					case 3: return new VecXYZ(-M.Get21(), -M.Get22(), -M.Get23());
					case 4: return new VecXYZ(M.Get31(), M.Get32(), M.Get33());
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return new VecXYZ();
		}


		/// <summary>
		/// Berechnet die Matrix mit der Transfomierung zum Punkt der Seite des übergebenen Bauteil.
		/// (CNC des Anschlussbauteils wird gesetzt und auf das übergebene SolidPart geprüft).
		/// </summary>
		/// <param name="tree">Der zugehörige Baum</param>
		/// <param name="partID">Das ID des Bauteils</param>
		/// <param name="iRS">Die Seite des Bauteils</param>
		/// <returns>Die Matrix</returns>
		public static Matrix43 GetRefSideMatrix(MCppLink.NCTreeStructW tree, int partID, int iRS)
		{
			try
			{
				tree.NODE_SetAsCurrent(partID);
				MCppLink.XYZW movement = tree.SOLID_MovementGet(-1);
				if (movement == null)
					movement = new MCppLink.XYZW();

				double globalDeg;
				double eachDeg;
				double globalT;
				double eachT;

				// The pair (globalDeg, eachDeg) is passed as cosine and sine of an X rotation, the
				// same way GetPlaneMatrix passes them. Side 1 (0, -1) is -90°, 2 (1, 0) is 0°, 3
				// (0, 1) is 90° and 4 (-1, 0) is 180°. The translations are half of parameters 1
				// and 2, corrected by the solid movement with per-side signs; other sides use
				// zeros.
				switch (iRS)
				{
					case 1: // vorne
						globalDeg = 0.0;
						eachDeg = -1.0;
						globalT = -movement.GetZ() + 0.5 * tree.NODE_ParameterGet(-1, 2);
						eachT = -movement.GetY() + 0.5 * tree.NODE_ParameterGet(-1, 1);
						break;

					case 2: // oben
						globalDeg = 1.0;
						eachDeg = 0.0;
						globalT = -movement.GetY() + 0.5 * tree.NODE_ParameterGet(-1, 1);
						eachT = -movement.GetZ() + 0.5 * tree.NODE_ParameterGet(-1, 2);
						break;

					case 3: // hinten
						globalDeg = 0.0;
						eachDeg = 1.0;
						globalT = movement.GetZ() + 0.5 * tree.NODE_ParameterGet(-1, 2);
						eachT = movement.GetY() + 0.5 * tree.NODE_ParameterGet(-1, 1);
						break;

					case 4: // unten
						globalDeg = -1.0;
						eachDeg = 0.0;
						globalT = movement.GetY() + 0.5 * tree.NODE_ParameterGet(-1, 1);
						eachT = movement.GetZ() + 0.5 * tree.NODE_ParameterGet(-1, 2);
						break;

					default:
						globalDeg = 0.0;
						eachDeg = 0.0;
						globalT = 0.0;
						eachT = 0.0;
						break;
				}
				// Takes the inverse of rotation times node matrix, then offsets elements 10 and 11
				// by the two translations.
				Matrix43 m = (Matrix43.RotationX(globalDeg, eachDeg) * new Matrix43(tree.NODE_GetCurrentMatrix())).Invert();
				m[10] += globalT;
				m[11] += eachT;
				return m;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Trims F1 to one of F2's XZ faces, at 0 or sizeY, chosen by where F1's axis crosses them
		/// in F1's frame. Near F1's end the face crossed at the larger X is used, near its start
		/// the one at the smaller X. Returns -1 for an end cut, 1 for a start cut, and 0 when the
		/// axis misses either face.
		/// </summary>
		public int TrimCorner(FormularCut F1, FormularCut F2, VecXYZ P, double dis, out int ncID)
		{
			ncID = -1;
			int Ret = 0;

			EqPlane LTrimPlane;
			EqPlane lTrimPoint = new EqPlane(P, new VecXYZ());
			EqPlane lPlane3 = F2.GetPlaneXZ(0.0);
			EqPlane lPlane4 = F2.GetPlaneXZ(F2.sizeY);
			EqRay lAxis = F1.GetAxis();

			lPlane3.Trans(F1.matrixInvers);
			lPlane4.Trans(F1.matrixInvers);
			lAxis.Trans(F1.matrixInvers);

			VecXYZ d1 = lAxis.InterSection(lPlane3);
			VecXYZ d2 = lAxis.InterSection(lPlane4);

			if (d1 == null || d2 == null)
				return 0;

			if (!IsPointNearBegin(F1.id, P))
			{
				if (d1.X > d2.X)
					LTrimPlane = lPlane3;
				else
					LTrimPlane = lPlane4;
				LTrimPlane.Tag = -1;
			}
			else
			{
				if (d1.X < d2.X)
					LTrimPlane = lPlane3;
				else
					LTrimPlane = lPlane4;
				LTrimPlane.Tag = 1;
			}
			LTrimPlane.Trans(F1.matrix);
			TrimComponent(F1.id, lTrimPoint, LTrimPlane, new EqPlane(), false, dis, out ncID);
			Ret = (int)LTrimPlane.Tag;
			return Ret;
		}

		/// <summary>
		/// Places a square marking on F's side where part f meets plane E. StrutPos and the edge
		/// hits StrutG (offset sizeY) and StrutH (offset sizeZ) are taken in F's frame. Dis1 and
		/// mW_ are scaled by the sine of the angle l1 between V3 and Dir. The unit goes onto the
		/// node that is current, since no node is selected here.
		/// </summary>
		public static int PlaceJoistHangerMarking(MCppLink.NCTreeStructW tree, FormularCut f, FormularCut F, EqPlane E, bool bLim)
		{
			double mW_;

			EqRay lStrutAxis = f.GetAxis();
			VecXYZ StrutPos = lStrutAxis.InterSection(E);

			if (StrutPos == null)
				return -1;

			F.matrixInvers.TransPoint(StrutPos);

			VecXYZ StrutG = f.GetAxis(f.sizeY, 0).InterSection(E).TransformCoordinate(F.matrixInvers);
			VecXYZ StrutH = f.GetAxis(0, f.sizeZ).InterSection(E).TransformCoordinate(F.matrixInvers);

			VecXY Dir = new VecXY(StrutH.X - StrutPos.X, StrutH.Y - StrutPos.Y);

			// When the axis points against E's normal, StrutPos and StrutG are swapped, so the
			// position is taken at the other edge.
			if (VecXYZ.Dot(lStrutAxis.Dir, E.N) < 0.0)
			{
				// Unteren Punkt setzen

				VecXYZ t = new VecXYZ(StrutG);
				StrutG = new VecXYZ(StrutPos);
				StrutPos = t;
			}

			VecXY V3;
			double Dis1;

			mW_ = Dir.Length();
			double ang = VecXY.ComputeLineAngle(new VecXY(StrutPos), new VecXY(StrutG), true, out V3, out Dis1);
			double l1 = Math.Acos(VecXY.Dot(V3, Dir) / (Dis1 * mW_));
			Dis1 = Dis1 * Math.Sin(l1);
			mW_ = mW_ * Math.Sin(l1);
			// 57.2957... is 180/π and turns l1 into degrees.
			l1 = l1 * 57.295779513082323;
			double m_Ang = ang + l1;
			// A total angle between 179 and 361 gives sign -1, and between 181 and 359 it also
			// multiplies mW_ by BoolToInt(bLim). Otherwise the sign is +1 and mW_ is always
			// multiplied. A resulting mW_ of 0 is written as -1, and Q is StrutPos.Y times the
			// sign.
			if (m_Ang > 179.0 && m_Ang < 361.0)
			{
				if (m_Ang > 181.0 && m_Ang < 359.0)
					mW_ = mW_ * DefaultValues.BoolToInt(bLim);
				m_Ang = -1.0;
            }
			else
			{
				mW_ = mW_ * DefaultValues.BoolToInt(bLim);
				m_Ang = 1.0;
			}
			if (mW_ == 0.0)
				mW_ = -1.0;

			tree.CNC_SelectMachineUnit("CNC_Viereck");

			tree.CNC_UnitSetParameter("Q", StrutPos.Y * m_Ang);
			tree.CNC_UnitSetParameter("B", Dis1);
			tree.CNC_UnitSetParameter("H", mW_);
			tree.CNC_UnitSetParameter("W", ang);
			tree.CNC_UnitSetParameter("N", l1);
			tree.CNC_SetReferencePage((int)F.page);

			return tree.CNC_PlaceMachineUnit(new XYZW(StrutPos.X, StrutPos.Y, 0));
		}

		/// <summary>
		/// Places a head profile at the end of timberID nearer pickPoint. Cambered and round arch
		/// types go to TrimComponents_Curve. Other types get an end saw cut, a tilted trim for
		/// schaef, and concave and/or convex profile units on side refSide, counted from the top
		/// page. Nothing happens when the begin test fails.
		/// </summary>
		public void PlaceHeadProfile(int timberID, int refSide, VecXYZ pickPoint, eHeadProfileTyp typ, double d1, double d2, double d3, double d4, double d5, double d6, double d7, double d8, bool b1, bool b2, bool addProfil, double cutAddition = 0)
		{
			if (typ == eHeadProfileTyp.cambered ||
				typ == eHeadProfileTyp.roundArch)
			{
				// Argument mapping: posX is d1, depth1 d3, depthMax d4, depthMin d5, depth2 d6,
				// length d2, mirror b2 and angular b1.
				TrimComponents_Curve(timberID, refSide, pickPoint, typ, d1, d3, d4, d5, d6, d2, addProfil, b2, b1);
				return;
			}
			double posX = 0.0;
			double posX2 = 0.0;
			double t3 = 0.0;
			double t4 = 0.0;

			// konkav_konvex deepens the concave unit by d4 + d2 and moves the convex unit by d5 +
			// 2·d7 + d6. konvex_konkav deepens the convex unit by d8 + d6 + d7 and moves the
			// concave unit by d1 + d3 + d2; for example, 2 + 1 + 3 gives 6.
			switch (typ)
			{
				case eHeadProfileTyp.konkav_konvex:
					{
						t3 = d4 * 1 + d2;
						posX2 = d5 + 2 * d7 + d6;
						break;
					}
				case eHeadProfileTyp.konvex_konkav:
					{
						t4 = d8 * 1 + d6 + d7;
						posX = d1 + d3 + d2;
						break;
					}
			}

			try
			{
				// The side is the top page plus refSide, wrapped past 4; page 4 is assumed when
				// GetTopPage fails. iRL is 1 near the start and 0 near the end.
				int refpage = NcCollisionCollectionW.GetTopPage(mTree, timberID);
				if (refpage < 0)
					refpage = 4;
				int sitePage = refpage + refSide;
				if (sitePage > 4)
					sitePage -= 4;

				MCppLink.EqRayW PickPoint = new MCppLink.EqRayW(pickPoint.X, pickPoint.Y, pickPoint.Z, 0, 0, 0);
				int pOBegin = mTree.NODE_ComponentIsPointOnBegin(timberID, PickPoint);
				if (pOBegin < 0)
					return;

				int iRL = 1 - pOBegin;
				mTree.NODE_SetAsCurrent(timberID);
				mTree.SOLID_Compute(timberID);

				// When adding a profile, cutAddition is ignored and existing profile units are
				// kept. Otherwise profile units and cutting units at that end are deleted first.
				// dXoffset is the box end, pushed outward by cutAddition.
				if (addProfil)
					cutAddition = 0;

				double dXoffset = 0.0;

				XYZW pMin = new XYZW();
				XYZW pMax = new XYZW();

				if (mTree.NODE_GetBox(true, pMin, pMax))
				{
					if (iRL == 1)
						dXoffset = pMin.GetX() - cutAddition;
					else
						dXoffset = pMax.GetX() + cutAddition;
				}

				if (!addProfil)
					DeleteCncProfile(timberID, iRL, true);

				// A square end saw cut (90° and 90°) is always placed at dXoffset.
				if (mTree.CNC_SelectMachineUnit("CNC_Saegeschnitt_0"))
				{
					mTree.CNC_UnitSetParameter("Win", 90.0); // Winkel Baustahl 0
					mTree.CNC_UnitSetParameter("Nei", 90.0); // Neigung Baustahl 0
					mTree.CNC_UnitSetParameter("Qm1", 0.0);  // Quermass Baustahl 1
					mTree.CNC_UnitSetParameter("Qm2", 0.0);  // Quermass Baustahl 2
					mTree.CNC_UnitSetParameter("RL", (double)iRL);
					mTree.NODE_SetAsCurrent(timberID);
					mTree.CNC_PlaceMachineUnit(new XYZW(dXoffset, 0, 0));
				}

				// schaef: the plane lies d1 in from the end with normal (-sin d2, 0, -cos d2),
				// mirrored in X for the other end. It is defined in the side's frame and trimmed
				// with addCut true, so the end cut stays.
				if (typ == eHeadProfileTyp.schaef)
				{
					// Schnitt trimmen
					EqPlane lEqPlaneTrimDir = null;
					EqPlane lEqPlane = null;
					double degBtn = d2 * Math.PI / 180.0;
					if (iRL == 1)
					{
						lEqPlaneTrimDir = new EqPlane(new VecXYZ(dXoffset, 0.0, 0.0), new VecXYZ(-1, 0, 0));
						lEqPlane = new EqPlane(new VecXYZ(dXoffset + d1, 0.0, 0.0), new VecXYZ(-Math.Sin(degBtn), 0, -Math.Cos(degBtn)));
					}
					else
					{
						lEqPlaneTrimDir = new EqPlane(new VecXYZ(dXoffset, 0.0, 0.0), new VecXYZ(1, 0, 0));
						lEqPlane = new EqPlane(new VecXYZ(dXoffset - d1, 0.0, 0.0), new VecXYZ(Math.Sin(degBtn), 0, -Math.Cos(degBtn)));
					}

					FormularCut lF = new FormularCut(mTree, timberID, FormularCut.Page(sitePage));
					lEqPlaneTrimDir.Trans(lF.matrix);
					lEqPlane.Trans(lF.matrix);

					TreeCNC lT = new TreeCNC(mTree);
					int ncd = -1;
					lT.TrimComponent(timberID, lEqPlaneTrimDir, lEqPlane, null, true, 0.0, out ncd);
				}

				if (typ == eHeadProfileTyp.konkav ||
					typ == eHeadProfileTyp.konkav_konvex ||
					typ == eHeadProfileTyp.konvex_konkav)
				{
					// The concave unit sits at posX + d5 in from dXoffset, and the convex unit at
					// posX2 + d1.
					if (mTree.CNC_SelectMachineUnit("CNC_Profil_konkav"))
					{
						mTree.CNC_UnitSetParameter("Tie", t3 + d8);
						mTree.CNC_UnitSetParameter("R", d6);
						mTree.CNC_UnitSetParameter("Abs", d7);
						mTree.CNC_UnitSetParameter("RL", (double)iRL);
						mTree.CNC_SetReferencePage(sitePage);
						mTree.NODE_SetAsCurrent(timberID);
						if (iRL == 1)
							mTree.CNC_PlaceMachineUnit(new XYZW(dXoffset + posX + d5, 0, 0));
						else
							mTree.CNC_PlaceMachineUnit(new XYZW(dXoffset - posX - d5, 0, 0));
					}
				}

				if (typ == eHeadProfileTyp.konvex ||
					typ == eHeadProfileTyp.konvex_konkav ||
					typ == eHeadProfileTyp.konkav_konvex)
				{
					if (mTree.CNC_SelectMachineUnit("CNC_Profil_konvex"))
					{
						mTree.CNC_UnitSetParameter("Tie", t4 + d4);
						mTree.CNC_UnitSetParameter("R", d2);
						mTree.CNC_UnitSetParameter("Abs", d3);
						mTree.CNC_UnitSetParameter("RL", (double)iRL);
						mTree.CNC_SetReferencePage(sitePage);
						mTree.NODE_SetAsCurrent(timberID);
						if (iRL == 1)
							mTree.CNC_PlaceMachineUnit(new XYZW(dXoffset + posX2 + d1, 0.0, 0));
						else
							mTree.CNC_PlaceMachineUnit(new XYZW(dXoffset - posX2 - d1, 0.0, 0));
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Places a cambered or round arch profile unit. posX is an offset from the end nearer
		/// pickPoint and becomes an absolute local X measured from that end's axis point. The
		/// cambered type needs valid arc parameters, and mirror moves the start by length and swaps
		/// RL. Round arches need |depth1| and length of at least 0.1.
		/// </summary>
		private void TrimComponents_Curve(int timberID, int refSide, VecXYZ pickPoint, eHeadProfileTyp typ, double posX, double depth1, double depthMax, double depthMin, double depth2, double length, bool addProfil, bool mirror, bool angular)
		{
			try
			{
				mTree.NODE_SetAsCurrent(timberID);
				int iRL = 1 - mTree.NODE_ComponentIsPointOnBegin(timberID, new MCppLink.EqRayW(pickPoint.X, pickPoint.Y, pickPoint.Z, 0, 0, 0));

				int refpage = NcCollisionCollectionW.GetTopPage(mTree, timberID);
				if (refpage < 0)
					refpage = 4;
				int sitePage = refpage + refSide;

				if (sitePage > 4)
					sitePage -= 4;

				FormularCut lF = new FormularCut(mTree, timberID, (ePageTypes)sitePage);

				VecXYZ lOrgStart = lF.matrix.MultPoint(new VecXYZ(mTree.NODE_GetAxisPoint(-1, iRL == 0, true, true).GetX(), 0.0, 0.0)) * 0.01;
				if (iRL != 0)
					lF.matrix.MultNormal(new VecXYZ(1.0f, 0.0f, 0.0f));
				else
					lF.matrix.MultNormal(new VecXYZ(-1.0f, 0.0f, 0.0f));
				lF.matrix.MultNormal(new VecXYZ(0.0f, 1.0f, 0.0f));
				lF.matrix.MultNormal(new VecXYZ(0.0f, 0.0f, 1.0f));
				double[] m_Radi = null;
				if (typ == eHeadProfileTyp.cambered)
				{
					m_Radi = ComputeParams_Camber(posX, depth1, depthMax, depthMin, depth2, length, angular);
					if (m_Radi == null)
						return;
				}
				else
				{
					if (Math.Abs(depth1) < 0.1 || length < 0.1)
						return;
				}

				if (!mTree.NODE_SetAsCurrent(timberID))
					return;

				if (iRL != 0)
					posX = mTree.NODE_GetAxisPoint(-1, iRL == 0, true, true).GetX() + posX;
				else
					posX = mTree.NODE_GetAxisPoint(-1, iRL == 0, true, true).GetX() - posX;

				if (!addProfil)
					DeleteCncProfile(timberID, iRL, false);

				if (typ == eHeadProfileTyp.cambered)
				{
					if (mirror)
					{
						if (iRL != 0)
							posX += length;
						else
							posX -= length;
						iRL = 1 - iRL;
					}
					if (mTree.CNC_SelectMachineUnit("CNC_Profil_Geschweift"))
					{
						// Profillänge
						mTree.CNC_UnitSetParameter("L", length);
						// Profiltiefe
						mTree.CNC_UnitSetParameter("T1", depth1);
						// max. Profiltiefe
						mTree.CNC_UnitSetParameter("Tmax", depthMax);
						// min. Profiltiefe
						mTree.CNC_UnitSetParameter("Tmin", depthMin);
						// Rücksetzprofiltiefe
						mTree.CNC_UnitSetParameter("T2", depth2);
						// Maschintyp übernehmen
						mTree.CNC_UnitSetParameter("RL", (double)iRL);
						// Radius 1
						mTree.CNC_UnitSetParameter("R1", m_Radi[0]);
						// X 1
						mTree.CNC_UnitSetParameter("X1", m_Radi[1]);
						// Y 1
						mTree.CNC_UnitSetParameter("Y1", m_Radi[2]);
						// Radius 2
						mTree.CNC_UnitSetParameter("R2", m_Radi[3]);
						// X 2
						mTree.CNC_UnitSetParameter("X2", m_Radi[4]);
						// Y 2
						mTree.CNC_UnitSetParameter("Y2", m_Radi[5]);
						// Xi
						mTree.CNC_UnitSetParameter("Xi", m_Radi[6]);
						// Yi
						mTree.CNC_UnitSetParameter("Yi", m_Radi[7]);
						// Winkel
						if (angular)
							mTree.CNC_UnitSetParameter("Wi", m_Radi[8]);
					}
				}
				else
				{
					// A positive depth1 selects the concave round arch unit, otherwise the convex
					// one.
					if (depth1 > 0.0)
						mTree.CNC_SelectMachineUnit("CNC_Rundbogen_Konkav");
					else
						mTree.CNC_SelectMachineUnit("CNC_Rundbogen_Konvex");
					// Profillänge
					mTree.CNC_UnitSetParameter("L", length);
					// Profiltiefe
					mTree.CNC_UnitSetParameter("T", depth1);
				}
				// Node and reference page are set after the parameters, just before placement.
				mTree.NODE_SetAsCurrent(timberID);
				mTree.CNC_SetReferencePage(sitePage);
				mTree.CNC_PlaceMachineUnit(new XYZW(posX, 0.0, 0));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Fits a cubic depth curve through (0, depth1), (x1, depthMax), (x2, depthMin) and
		/// (length, depth2), moving x1 and x2 until they are the cubic's turning points. It then
		/// approximates the curve by two circular arcs meeting at the inflection point. The result
		/// holds R1, X1, Y1, R2, X2, Y2, the inflection X and Y, and with angular the end slope in
		/// degrees. Returns null when the depths are out of order, when the cubic has no two
		/// turning points, or on error.
		/// </summary>
		private double[] ComputeParams_Camber(double posX, double depth1, double depthMax, double depthMin, double depth2, double length, bool angular)
		{
			try
			{
				// Required order: depth1 ≤ depthMax, depthMin < depthMax and depthMin ≤ depth2.
				if (depth1 > depthMax || depthMax <= depthMin || depthMin > depth2)
					return null;
				double startT = depth1;
				double x1 = length * 0.25;
				double x2 = length * 0.75;
				double length1 = length;

				double dBla;
				double dBla2;
				double l3;
				double comp1;
				double comp2;
				double root;
				do
				{
					dBla = x1;
					dBla2 = x2;
					// Newton divided differences give y = startT + l1·x + l2·x(x - x1) + l3·x(x -
					// x1)(x - x2). comp1 and comp2 are the x² and x coefficients of the expanded
					// form l3x³ + comp1x² + comp2x + startT.
					double l1 = (depthMax - startT) / x1;
					double l2 = (depthMin - startT - l1 * x2) / (x2 * (x2 - x1));
					l3 = (depth2 - startT - l1 * length1 - l2 * length1 * (length1 - x1)) / (length1 * (length1 - x1) * (length1 - x2));
					comp1 = l2 - l3 * (x1 + x2);
					comp2 = l1 - l2 * x1 + l3 * x1 * x2;
					// root is the discriminant of y' = 3l3x² + 2comp1x + comp2 = 0, divided by 4;
					// below 0.000001 there are no two turning points. The new x1 and x2 are the
					// roots -comp1/(3l3) ∓ sqrt(root)/|3l3|. The loop starts from guesses at 25%
					// and 75% of length and repeats until neither point moves more than 0.1.
					root = comp1 * comp1 - 3.0 * l3 * comp2;

					if (root < 0.000001)
						return null;

					root = Math.Sqrt(root / (9.0 * l3 * l3));
					x1 = -comp1 / (3.0 * l3) - root;
					x2 = -comp1 / (3.0 * l3) + root;
				}
				while (Math.Abs(x1 - dBla) > 0.1 || Math.Abs(x2 - dBla2) > 0.1);

				dBla = x1;
				dBla2 = x2;

				// -comp1/(3l3) is where y'' = 6l3x + 2comp1 is 0, which is the inflection point,
				// and depthTop is the curve's value there.
				x1 = (-2.0 * comp1) / (3.0 * 2.0 * l3);
				double depthTop = l3 * x1 * x1 * x1 + comp1 * x1 * x1 + comp2 * x1 + startT;

				double[] m_Result = new double[9];

				if (Math.Abs(root) > 0.00001)
				{
					// Each arc is the circle through three points: the start, the first turning
					// point and the inflection point; then the inflection point, the second
					// turning point and the end. root is passed by reference into
					// ComputeCircleCenter and stored as the radius. A skipped arc leaves its three
					// entries at 0.
					VecXY ct = VecXY.ComputeCircleCenter(new VecXY(0.0, startT), new VecXY(dBla, depthMax), new VecXY(x1, depthTop), ref root);
					m_Result[0] = root;
					m_Result[1] = (dBla = ct.X);
					m_Result[2] = ct.Y;
				}

				if (Math.Abs(root) > 0.00001)
				{
					VecXY ct = VecXY.ComputeCircleCenter(new VecXY(x1, depthTop), new VecXY(dBla2, depthMin), new VecXY(length1, depth2), ref root);
					m_Result[3] = root;
					m_Result[4] = (dBla2 = ct.X);
					m_Result[5] = ct.Y;
				}
				m_Result[6] = x1;
				m_Result[7] = depthTop;

				// The end angle is the atan of y' at x = length, in degrees.
				if (angular)
					m_Result[8] = Math.Atan(3.0 * l3 * length1 * length1 + 2.0 * comp1 * length1 + comp2) / Math.PI * 180.0;

				return m_Result;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Removes profile units under partID: 903 always, 902 when its RL equals iRL, and 900 and
		/// 901 only when bDelCuts is false. With bDelCuts, cutting units at the end given by iRL
		/// are first cleared on the current node.
		/// </summary>
		private void DeleteCncProfile(int partID, int iRL, bool bDelCuts)
		{
			try
			{
				if (bDelCuts)
					// Sägeschnitte löschen
					mTree.NODE_CNC_DeleteCuttingUnits(iRL == 1);

				int tmp2;
				MCppLink.longArrayW lAr = mTree.BOUGH_GetTreeIDArray(partID, -1, 0);
				for (int i = 0; i < lAr.Count; i++)
				{
					int tmp = lAr.ItemVal(i);
					mTree.NODE_SetAsCurrent(tmp);
					tmp2 = mTree.NODE_GetMachineNumber();
					if (tmp2 == 902)
					{
						if (mTree.NODE_ParameterGet("RL").dVal == iRL)
							mTree.BOUGH_Delete(tmp, true, false);
					}
					else if (tmp2 == 903)
						mTree.BOUGH_Delete(tmp, true, false);
					if (!bDelCuts)
					{
						if (tmp2 == 900 || tmp2 == 901)
							mTree.BOUGH_Delete(tmp, true, false);
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Gibt gültige Kanten wieder, die nicht als Dachziegelkantenausblick dienen 
		/// </summary>
		/// <param name="tree">Der Baum</param>
		/// <param name="roofID">Die KnotenID des Dachs</param>
		/// <param name="filter">Der Filter</param>
		/// <returns>Die Liste</returns>
		internal static List<EqPlane> GetEdgesWithoutRoofTileEdges(MCppLink.NCTreeStructW tree, int roofID, int filter)
		{
			try
			{
				// Builds planes for all nodes numbered filter under roofID that have no 80461
				// parent; a result of 0 or less counts as none. Each plane passes through the
				// start of the node's X axis, whose length is parameter 0, uses the horizontal
				// normal (Dir.Y, -Dir.X, 0) normalised, and is built with the node ID as third
				// argument. Returns null when no node matches or on error, and an empty list when
				// every node is filtered out.
				MCppLink.longArrayW lAr = tree.BOUGH_GetTreeIDArray(roofID, filter, filter);
				if (lAr == null || lAr.Count == 0)
					return null;

				List<EqPlane> l = new List<EqPlane>();
				for (int i = 0; i < lAr.Count; i++)
				{
					if (tree.NODE_FindParent(lAr.ItemVal(i), 80461) <= 0)
					{
						tree.NODE_SetAsCurrent(lAr.ItemVal(i));
						Matrix43 lMatrix = new Matrix43(tree.NODE_GetCurrentMatrix());

						MCppLink.ParameterW lPara = tree.NODE_ParameterGet(0);

						if (lPara != null)
						{
							EqRay axis = lMatrix.GetXAxis(lPara.dVal);
							VecXYZ newVec = new VecXYZ(axis.Dir.Y, -axis.Dir.X, 0);

							newVec.Normalize();
							l.Add(new EqPlane(axis.Org, newVec, lAr.ItemVal(i)));
						}
					}
				}
				return l;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		#endregion APP  
	}
}

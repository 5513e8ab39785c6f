/*
 * Rebuilds RoofStyleW objects from the nodes that a roof style left in the project tree, and
 * offers static helpers that read surfaces, rafters, reference lines and wall outlines back out of
 * the tree. Both public builders go through CreateRoofStyle, which reads the style's own
 * attributes and walls and calls CreatePartial for every partial roof node. CreatePartial gets the
 * sides from GetRefline, the creases from GetCreaseIDs and ReadCreaseAttributs, and the dormers
 * from CreateDormers, which calls CreateRoofStyle again for each dormer's own style node.
 * Attribute getters without a node ID are always called right after NODE_SetAsCurrent has picked
 * the node, so any step that visits another node selects its own node again. Exceptions go to
 * Globals.AddError, and the method then returns null, an empty result or what it had built so far.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// builds the roof style of a roof node from the project tree
	/// </summary>
	public class RoofStyleFromTree
	{
		private NCTreeStructW mTree;
		/// <summary>
		/// Node of the roof style (80101/80102) to rebuild; stays -1 when only the tree is given.
		/// </summary>
		private int mRoofStyleID = -1;
		private bool mAskSurfaceManuell;

		public RoofStyleFromTree(NCTreeStructW tree)
			: this(tree, -1)
		{
		}

		public RoofStyleFromTree(NCTreeStructW tree, int roofStyleID)
		{
			mTree = tree;
			mRoofStyleID = roofStyleID;
		}

		public RoofStyleFromTree(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID)
			: this(tree, roofStyleID)
		{
			mAskSurfaceManuell = bAskSurfaceManuell;
		}
	
		private NcTreeCollection mDormertimbersNodes;

		public RoofStyleFromTree(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID, NcTreeCollection dormertimbersNodes)
			: this(tree, bAskSurfaceManuell, roofStyleID)
		{
			mDormertimbersNodes = dormertimbersNodes;
		}

		/// <summary>
		/// baut den Dachstuhl des Knotens mRoofStyleID (80101/80102) aus dem Baum neu auf
		/// </summary>
		public RoofStyleW CreateRoofStyleFromTree()
		{
			try
			{
				// Without a tree, or when the style node cannot be selected, nothing is built.
				if (mTree == null || !mTree.NODE_SetAsCurrent(mRoofStyleID))
				{
					return null;
				}
				return CreateRoofStyle(mRoofStyleID);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// die Dachstühle der Dachgruppe (80103) von mRoofStyleID, oder nur dieser, wenn er in
		/// keiner Gruppe steht
		/// </summary>
		public RoofStyleArrayW CreateRoofStyleArrayFromTree()
		{
			try
			{
				if (mTree == null || !mTree.NODE_SetAsCurrent(mRoofStyleID))
				{
					return null;
				}
				longArrayW styleIDs = null;
				// If the style's parent is a roof group 80103, every style 80101..80102 among the
				// group's clients is rebuilt in client order. Otherwise a one-element list holds
				// just mRoofStyleID.
				int groupID = mTree.NODE_GetParentID(mRoofStyleID, 1);
				if (groupID >= 0 && mTree.NODE_GetMachineNumber(groupID) == 80103)
				{
					styleIDs = mTree.NODE_GetClientIDs(groupID, 80101, 80102);
				}
				else
				{
					styleIDs = new longArrayW();
					styleIDs.Add(mRoofStyleID);
				}

				RoofStyleArrayW result = new RoofStyleArrayW();
				for (int i = 0; i < styleIDs.Count; i++)
				{
					// A style that fails to build is left out of the array without stopping the
					// loop.
					RoofStyleW style = CreateRoofStyle(styleIDs.ItemVal(i));
					if (style != null)
					{
						result.Add(style);
					}
				}
				// An empty array is never returned: if no style could be built, the result is
				// null.
				if (result.Count == 0)
				{
					return null;
				}
				return result;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Attribute names that CreateRoofStyle reads into typed fields or into the wall info. The
		/// generic copy loop skips them so they are not stored twice. The wall names are skipped
		/// even when the style has no wall height and SetWallInfo is not called.
		/// </summary>
		private static readonly string[] mStyleAttribs = new string[]
		{
			RoofStyleW.SMaxRafterDistance(), RoofStyleW.SNiveau(), RoofStyleW.SAngleRafterWidth(),
			RoofStyleW.SAngleRafterHeight(), RoofStyleW.SPurlinHeadTyp(), "ConflateTyp",
			RoofStyleW.SWithEavesBreak(), RoofStyleW.SWindowsHeightFix(),
			RoofWallW.SHeight(), RoofWallW.SThickness(), RoofWallW.SWallInfPur(), RoofWallW.SShowWall(), RoofWallW.SCreateWall()
		};

		/// <summary>
		/// Dachstuhl eines Knotens 80101/80102: Attribute, Wandinfo, Teildächer mit Referenzlinien
		/// und Kehlen, Wände
		/// </summary>
		private RoofStyleW CreateRoofStyle(int styleID)
		{
			if (!mTree.NODE_SetAsCurrent(styleID))
			{
				return null;
			}
			RoofStyleW style = new RoofStyleW();
			// These getters read from styleID, which was selected just above. Values stored as int
			// are truncated by the cast, so a stored 2.9 becomes 2.
			style.mMaxRafterDistance = TreeCNC.GetAttibuteDouble(mTree, RoofStyleW.SMaxRafterDistance());
			style.mNiveau = TreeCNC.GetAttibuteDouble(mTree, RoofStyleW.SNiveau());
			style.mAngleRafterWidth = TreeCNC.GetAttibuteDouble(mTree, RoofStyleW.SAngleRafterWidth());
			style.mAngleRafterHeight = TreeCNC.GetAttibuteDouble(mTree, RoofStyleW.SAngleRafterHeight());
			style.mPurlinHeadTyp = (int)TreeCNC.GetAttibuteDouble(mTree, RoofStyleW.SPurlinHeadTyp());
			style.ConflateTyp = (int)TreeCNC.GetAttibuteDouble(mTree, "ConflateTyp");
			style.WithEavesBreak = TreeCNC.GetAttributeBool(mTree, RoofStyleW.SWithEavesBreak());
			style.WindowsHeightFix = TreeCNC.GetAttributeBool(mTree, RoofStyleW.SWindowsHeightFix());

			// The wall info is set only when the wall height attribute exists. Its absence is
			// detected by a null result, not by a zero value.
			if (mTree.NODE_AttribGet(RoofWallW.SHeight()) != null)
			{
				style.SetWallInfo(TreeCNC.GetAttibuteDouble(mTree, RoofWallW.SHeight()),
					TreeCNC.GetAttibuteDouble(mTree, RoofWallW.SThickness()),
					TreeCNC.GetAttributeBool(mTree, RoofWallW.SWallInfPur()),
					TreeCNC.GetAttributeBool(mTree, RoofWallW.SShowWall()),
					TreeCNC.GetAttributeBool(mTree, RoofWallW.SCreateWall()));
			}

			// die übrigen Attribute gehören dem Dachstuhl
			if (mTree.NODE_SetAsCurrent(styleID))
			{
				int cntAttr = mTree.NODE_AttribCnt();
				for (int iAttr = 0; iAttr < cntAttr; iAttr++)
				{
					AttributeW attr = mTree.NODE_AttribGet(iAttr);
					// Array.IndexOf compares names with ordinal string equality, so a name that
					// differs only in case is copied as a free attribute.
					if (attr != null && Array.IndexOf(mStyleAttribs, attr.cName) < 0)
					{
						style.AttribSet(attr.cName, attr.cVal);
					}
				}
			}

			// Referenzlinien in den Koordinaten, in denen der Dachstuhl steht
			Matrix43 matParentInv = Matrix43.Invert(new Matrix43(mTree.NODE_GetMatrix(mTree.NODE_GetParentID(styleID, 1))));

			// Partial roofs live in two levels: collections 80109 under the style, then nodes
			// 80111..80118 in each collection. Each one is handed to CreatePartial in tree order.
			longArrayW partialColls = mTree.NODE_GetClientIDs(styleID, 80109, 80109);
			for (int c = 0; c < partialColls.Count; c++)
			{
				longArrayW partialIDs = mTree.NODE_GetClientIDs(partialColls.ItemVal(c), 80111, 80118);
				for (int p = 0; p < partialIDs.Count; p++)
				{
					CreatePartial(style, styleID, partialIDs.ItemVal(p), matParentInv);
				}
			}

			// Wände
			longArrayW wallColls = mTree.NODE_GetClientIDs(styleID, 80003, 80003);
			for (int c = 0; c < wallColls.Count; c++)
			{
				// Each wall 41010 below a wall collection 80003 becomes a style wall. Its axis
				// comes from the formula cut, and its cross-section from sizeY and sizeZ.
				longArrayW wallIDs = mTree.BOUGH_GetTreeIDArray(wallColls.ItemVal(c), 41010, 41010);
				for (int w = 0; w < wallIDs.Count; w++)
				{
					int wallID = wallIDs.ItemVal(w);
					FormularCut fcut = new FormularCut(mTree, wallID, ePageTypes.axis);
					EqRay axis = fcut.GetAxis();
					// The axis ends are mapped into the coordinates of the style's parent, the
					// same frame used for the reference lines. Z is then cleared on both origin
					// and direction, so an axis from (0,0,300) to (500,0,300) becomes (0,0,0) to
					// (500,0,0) when the parent matrix is the identity.
					EqRay line = new EqRay(matParentInv.MultPoint(axis.Org), matParentInv.MultPoint(axis.NewP2));
					line.Org.Z = 0;
					line.Dir.Z = 0;
					// The wall's attributes are read from the wall node itself. If it cannot be
					// selected, the wall is skipped even though its axis was already computed.
					if (!mTree.NODE_SetAsCurrent(wallID))
					{
						continue;
					}
					bool wallInfPur = TreeCNC.GetAttributeBool(mTree, RoofWallW.SWallInfPur());
					int wallTreeID = (int)TreeCNC.GetAttibuteDouble(mTree, RoofWallW.SWallTreeID());
					// NewWall returns the index of the new wall. A negative index means none was
					// added, so WallTreeID is not set.
					int idx = style.NewWall(fcut.sizeY, fcut.sizeZ, wallInfPur, EqRay.Convert(line));
					RoofWallW roofWall = idx < 0 ? null : style.GetWallPtr(idx);
					if (roofWall != null)
					{
						roofWall.WallTreeID = wallTreeID;
					}
				}
			}
			return style;
		}

		/// <summary>
		/// ein Teildach (80111..80118) mit seinen Seiten (Referenzlinien 80121) und Kehlen (80004)
		/// </summary>
		private void CreatePartial(RoofStyleW style, int styleID, int partialID, Matrix43 matParentInv)
		{
			if (!mTree.NODE_SetAsCurrent(partialID))
			{
				return;
			}
			// The partial's kind comes from its TypName attribute, truncated to int. It picks the
			// branch of the switch below.
			int typ = (int)TreeCNC.GetAttibuteDouble(mTree, RoofPartialBaseW.TypName());
			longArrayW sectionIDs = mTree.NODE_GetClientIDs(partialID, 80121, 80121);
			// A partial without any side node 80121 cannot be given a reference line and is
			// skipped.
			if (sectionIDs.Count < 1)
			{
				return;
			}
			// The first side is taken as the left one and the second as the right one. Any further
			// sides are ignored, because the loop below stops after two.
			EqRayW reflineLeft = GetRefline(sectionIDs.ItemVal(0), matParentInv);
			EqRayW reflineRight = null;
			if (sectionIDs.Count > 1)
			{
				reflineRight = GetRefline(sectionIDs.ItemVal(1), matParentInv);
			}
			longArrayW leftCreases = GetCreaseIDs(sectionIDs.ItemVal(0));
			// The tree node ID stored on the left side; only the verge constructor receives it.
			int lNcTreeNodeID = (int)TreeCNC.GetAttibuteDouble(mTree, sectionIDs.ItemVal(0), RoofSectionW.SlNcTreeNodeID());

			RoofPartialBaseW partial = null;
			bool firstCreaseDone = false;
			// Kinds 0 to 7 each map to one constructor; any other value leaves partial null, and
			// nothing is added. Verge (1), arc dormer (6) and triangle dormer (7) receive their
			// overhang and verge offsets from the first left crease. These values stay 0 when
			// there is no crease or it cannot be selected.
			switch (typ)
			{
				case 0:
					partial = style.NewPartialRoofMain(reflineLeft, reflineRight);
					break;
				case 1:
				case 6:
				case 7:
					{
						double overhang = 0, overhang2 = 0, vergeOffsetRidge = 0, vergeOffsetRight = 0;
						int vergeArt = 0;
						if (leftCreases.Count > 0 && mTree.NODE_SetAsCurrent(leftCreases.ItemVal(0)))
						{
							overhang = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SEavesAbout());
							overhang2 = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SEavesAbout2());
							vergeOffsetRidge = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SVergeOffset_Ridge());
							vergeOffsetRight = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SVergeOffset_Right());
							vergeArt = (int)TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SVergeArt());
						}
						if (typ == 1)
						{
							partial = style.NewPartialRoofVerge(reflineLeft, overhang, overhang2, lNcTreeNodeID, vergeOffsetRidge, vergeOffsetRight, vergeArt);
						}
						else if (typ == 6)
						{
							partial = style.NewPartialRoofArcDormer(reflineLeft, overhang, overhang2, vergeOffsetRidge, vergeOffsetRight, vergeArt);
						}
						else
						{
							partial = style.NewPartialRoofTriangleDormer(reflineLeft, overhang, overhang2, vergeOffsetRidge, vergeOffsetRight, vergeArt);
						}
						// die erste Kehle hat die Erzeugung schon angelegt
						firstCreaseDone = true;
					}
					break;
				case 2:
					partial = style.NewPartialRoofHip(reflineLeft);
					break;
				case 3:
					partial = style.NewPartialRoofEx(reflineLeft, reflineRight);
					break;
				case 4:
					partial = style.NewPartialRoofTrapezDormer(reflineLeft);
					break;
				case 5:
					partial = style.NewPartialRoofBatDormer(reflineLeft);
					break;
			}
			if (partial == null)
			{
				return;
			}
			// These IDs tie the rebuilt partial back to its nodes. RoofPartialTemplate, for
			// example, finds its partial by comparing TreeID.
			partial.TreeID = partialID;
			partial.StyleTreeID = styleID;

			for (int i = 0; i < 2 && i < sectionIDs.Count; i++)
			{
				RoofSectionW sec = i == 0 ? partial.GetRoofSectionLeft() : partial.GetRoofSectionRight();
				if (sec == null)
				{
					continue;
				}
				// Only a positive stored ID replaces the side's node ID, so 0 or a missing value
				// leaves the default in place.
				int nodeID = (int)TreeCNC.GetAttibuteDouble(mTree, sectionIDs.ItemVal(i), RoofSectionW.SlNcTreeNodeID());
				if (nodeID > 0)
				{
					sec.lNcTreeNodeID = nodeID;
				}
				// A verge (typ 1) reads no further creases and no dormers from the tree. Its
				// single crease keeps only the values passed to NewPartialRoofVerge.
				if (typ == 1)
				{
					continue;
				}
				// The left creases were already collected for the verge and dormer values, so that
				// list is reused; the right side is queried here.
				longArrayW creaseIDs = i == 0 ? leftCreases : GetCreaseIDs(sectionIDs.ItemVal(i));
				for (int k = 0; k < creaseIDs.Count; k++)
				{
					RoofCreaseW crease = null;
					// For the kinds whose constructor already made crease 0, the first tree crease
					// fills that one instead of adding a second. All other creases are appended in
					// tree order.
					if (k == 0 && i == 0 && firstCreaseDone)
					{
						crease = sec.GetCrease(0);
					}
					else
					{
						crease = sec.NewCrease();
					}
					if (crease != null)
					{
						ReadCreaseAttributs(crease, creaseIDs.ItemVal(k));
					}
				}
				CreateDormers(sec, sectionIDs.ItemVal(i));
			}
		}

		/// <summary>
		/// die Gauben (80200 / 80201) einer Seite: jede hat ihren eigenen Dachstuhlknoten und ihre
		/// Lage in den Gaubenattributen, gesetzt wie im Gaubendialog
		/// </summary>
		private void CreateDormers(RoofSectionW sec, int sectionID)
		{
			// Dormers sit in two levels: collections 80200 under the side, then nodes 80201. Each
			// dormer needs its own style node 80101..80102 among its clients; the first one found
			// is used.
			longArrayW dormerColls = mTree.NODE_GetClientIDs(sectionID, 80200, 80200);
			for (int c = 0; c < dormerColls.Count; c++)
			{
				longArrayW dormerIDs = mTree.NODE_GetClientIDs(dormerColls.ItemVal(c), 80201, 80201);
				for (int d = 0; d < dormerIDs.Count; d++)
				{
					longArrayW styleIDs = mTree.NODE_GetClientIDs(dormerIDs.ItemVal(d), 80101, 80102);
					if (styleIDs.Count < 1)
					{
						continue;
					}
					int dormerStyleID = styleIDs.ItemVal(0);
					Beaver.Forms.Roof.Defaults.DormersBaseParam param = new Beaver.Forms.Roof.Defaults.DormersBaseParam();
					// A dormer whose dialog parameters cannot be read from its style node is
					// skipped before its style is built.
					if (!param.GetValuesFromTree(mTree, dormerStyleID))
					{
						continue;
					}
					// Recursive call: the dormer's style is rebuilt with its own partials, creases
					// and walls.
					RoofStyleW dormer = CreateRoofStyle(dormerStyleID);
					if (dormer == null)
					{
						continue;
					}
					// 0 = links, 1 = Mitte, 2 = rechts
					double x = param.mdLenghtMeasure;
					// AddDormer takes the left edge, so the length measure is moved by the
					// position point. With measure 2000 and width 1200, middle gives 1400 and
					// right gives 800. Any value above 1 is treated as right.
					if (param.miPositionPoint == 1)
					{
						x -= param.mdWidth * 0.5;
					}
					else if (param.miPositionPoint > 1)
					{
						x -= param.mdWidth;
					}
					sec.AddDormer(x, param.mdGroundMeasure, dormer);
				}
			}
		}

		/// <summary>
		/// Referenzlinie einer Seite (80121): Lage aus der Matrix, Länge aus "LX"
		/// </summary>
		private EqRayW GetRefline(int sectionID, Matrix43 matParentInv)
		{
			// The reference line is the node's local x-axis from 0 to LX. It is placed by the node
			// matrix, mapped into the parent frame of the style and flattened to Z = 0. With LX
			// 5000 it runs 5000 from the node origin along that axis.
			double length = TreeCNC.GetAttibuteDouble(mTree, sectionID, "LX");
			Matrix43 mat = new Matrix43(mTree.NODE_GetMatrix(sectionID));
			EqRay line = new EqRay(matParentInv.MultPoint(mat.MultPoint(new VecXYZ(0, 0, 0))),
				matParentInv.MultPoint(mat.MultPoint(new VecXYZ(length, 0, 0))));
			line.Org.Z = 0;
			line.Dir.Z = 0;
			return EqRay.Convert(line);
		}

		/// <summary>
		/// die Kehlen (80004) unter dem Kehlenknoten (80122) einer Seite
		/// </summary>
		private longArrayW GetCreaseIDs(int sectionID)
		{
			// Creases are gathered from every crease node 80122 of the side, in tree order. The
			// list is empty when there are none.
			longArrayW result = new longArrayW();
			longArrayW creaseColls = mTree.NODE_GetClientIDs(sectionID, 80122, 80122);
			for (int c = 0; c < creaseColls.Count; c++)
			{
				longArrayW ids = mTree.NODE_GetClientIDs(creaseColls.ItemVal(c), 80004, 80004);
				for (int i = 0; i < ids.Count; i++)
				{
					result.Add(ids.ItemVal(i));
				}
			}
			return result;
		}

		/// <summary>
		/// die Attribute einer Kehle, wie sie FromRoofAss schreibt
		/// </summary>
		private void ReadCreaseAttributs(RoofCreaseW crease, int creaseID)
		{
			// If the crease node cannot be selected, the crease keeps whatever values it already
			// has.
			if (!mTree.NODE_SetAsCurrent(creaseID))
			{
				return;
			}
			NCTreeStructW tree = mTree;
			// All getters below read from creaseID, selected above. Fields typed int receive
			// truncated doubles.
			crease.EavesAboutCirca = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAboutCirca());
			crease.EavesNiveauFest = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesNiveauFest());
			crease.EavesNiveau = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesNiveau());
			crease.EavesOverhang = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAbout());
			crease.EavesOverhang2 = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAbout2());
			crease.Pitch = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SPitch());
			crease.Angle = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SAngle());
			crease.RafterHeadTyp = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterHeadTyp());
			crease.RafterWithSecCut = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterWithSecCut());
			crease.RafterSecTyp = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterSecTyp());
			crease.RafterCutAngle = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterCutAngle());
			crease.RafterCutAngle2 = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterCutAngle2());
			crease.RafterCutLen = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterCutLen());
			crease.ProfilWidth = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SProfilWidth());
			crease.ProfilHeight = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SProfilHeight());
			crease.RafterWidth = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterWidth());
			crease.RafterHeight = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterHeight());
			crease.RidgeTyp = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeTyp());
			crease.RidgePlan = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgePlan());
			crease.RidgeBackCut = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeBackCut());
			crease.WithRafter = TreeCNC.GetAttributeBool(tree, RoofCreaseW.SWithRafter());
			crease.ProfilWidthFix = TreeCNC.GetAttributeBool(tree, RoofCreaseW.SProfilWidthFix());
			crease.CreaseItem = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SCreaseItem());
			crease.ReferenceDistance = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SReferenceDistance());
			crease.ReferenceHeight = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SReferenceHeight());
			crease.wRoofIndex = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SwRoofIndex());
			crease.VergeArt = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SVergeArt());
			crease.VergeOffset_Ridge = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SVergeOffset_Ridge());
			crease.VergeOffset_Right = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SVergeOffset_Right());
			crease.RidgeLapDiameter = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeLapDiameter());
			crease.RidgeLapSide = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeLapSide());
			crease.CreateRidgeLapBoring = TreeCNC.GetAttributeBool(tree, RoofCreaseW.SCreateRidgeLapBoring());
			crease.SightRafterWidth = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterWidth());
			crease.SightRafterHeight = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterHeight());
			crease.SightRafterDistance = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterDistance());
			crease.SightRidgeBackCut = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRidgeBackCut());
			crease.SightRidgeTyp = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRidgeTyp());
			crease.SightRafterSecTyp = (int)TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterSecTyp());
			crease.SightRoof = TreeCNC.GetAttributeBool(tree, RoofCreaseW.SSightRoof());
			crease.SightEavesAbout = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightEavesAbout());
			crease.RafterProfile = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SProfilString());
			crease.RafterMaterial = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SRafterMaterial());
			crease.SightRafterMaterial = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SSightRafterMaterial());
			crease.EavesCladding = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SEavesCladdingString());
			crease.RafterOverhang = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterOverhang());
			crease.WithRafterOverhang = TreeCNC.GetAttributeBool(tree, RoofCreaseW.SWithRafterOverhang());
			crease.WithSecondRidgeCut = TreeCNC.GetAttributeBool(tree, RoofCreaseW.SWithSecondRidgeCut());
			crease.SecondRidgeCutLength = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeCutLength());
			crease.SecondRidgeCutAngle = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeSecCutAngle());
			crease.RidgeCutAngle = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRidgeCutAngle());
		}

		/// <summary>
		/// Umriss der Wände: die Wandachsen (41010) unter wallID werden zu einem geschlossenen
		/// Polygon verbunden. Ist wallID selbst eine Wand, gelten die Wände neben ihr, und das
		/// Polygon mit einer Ecke an ihrer Achse wird genommen; sonst das größte.
		/// </summary>
		public PolygonW GetPolygonFromWalls(int wallID, NCTreeStructW tree, bool bOutside)
		{
			try
			{
				if (tree == null)
				{
					return null;
				}
				int rootID = wallID;
				EqRay pickedAxis = null;
				// When a wall itself is passed, its axis is remembered and the search runs over
				// all walls under its parent. Otherwise wallID is the root of the search.
				if (tree.NODE_GetMachineNumber(wallID) == 41010)
				{
					pickedAxis = new FormularCut(tree, wallID, ePageTypes.axis).GetAxis();
					rootID = tree.NODE_GetParentID(wallID, 1);
				}
				longArrayW wallIDs = tree.BOUGH_GetTreeIDArray(rootID, 41010, 41010);
				if (wallIDs == null || wallIDs.Count < 1)
				{
					return null;
				}
				List<EqRay> axises = new List<EqRay>();
				for (int idx = 0; idx < wallIDs.Count; ++idx)
				{
					FormularCut fcut = new FormularCut(tree, wallIDs.ItemVal(idx), ePageTypes.axis);
					axises.Add(fcut.GetAxis());
				}

				// The axes list is used up here and is not read again afterwards.
				PolygonArrayW polys = GetPolygonFromRays(axises);
				if (polys == null || polys.Count == 0)
				{
					return null;
				}

				PolygonW result = null;
				double maxArea = -1;
				for (int i = 0; i < polys.Count; i++)
				{
					PolygonW poly = polys.Item(i);
					// The first polygon with a corner within 0.01 in plan of either end of the
					// picked axis is returned at once, even if it is not the largest. Without a
					// picked wall, or without such a match, the polygon with the largest absolute
					// area wins.
					if (pickedAxis != null)
					{
						for (int j = 0; j < poly.Count; j++)
						{
							VecXYZ pt = new VecXYZ(poly.Item(j));
							if (IsSamePointXY(pickedAxis.Org, pt, 0.01) || IsSamePointXY(pickedAxis.NewP2, pt, 0.01))
							{
								return poly;
							}
						}
					}
					// The absolute value makes the winding direction of the polygon irrelevant.
					// Because maxArea starts at -1, even a polygon of zero area can be chosen.
					double area = Math.Abs(poly.ComputeArea());
					if (area > maxArea)
					{
						maxArea = area;
						result = poly;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Linien mit gemeinsamen Endpunkten zu geschlossenen Polygonen verbinden; mehrere Polygone
		/// werden vereinigt. Die Liste wird dabei geleert.
		/// </summary>
		public PolygonArrayW GetPolygonFromRays(List<EqRay> rays)
		{
			// The polygons are built by a TreeManager over mTree, this object's own tree.
			return new BeaverLists.Starting.TreeManager(mTree).GetPolygonFromRays(rays);
		}

		private static bool IsSamePointXY(VecXYZ p1, VecXYZ p2, double tol)
		{
			// Points count as the same when their plan distance is strictly below tol; Z is not
			// compared.
			return VecXYZ.GetDistanceXY(p1, p2) < tol;
		}

		/// <summary>
		/// die Referenzlinien (80121) unter layerID als Linien in globalen Koordinaten; ihre Länge
		/// steht im Attribut "LX"
		/// </summary>
		public List<EqRay> GetRayListFromReferenceLines(int layerID, NCTreeStructW tree)
		{
			List<EqRay> result = new List<EqRay>();
			try
			{
				if (tree == null)
				{
					return result;
				}
				longArrayW reflineIDs = tree.BOUGH_GetTreeIDArray(layerID, 80121, 80121);
				for (int i = 0; reflineIDs != null && i < reflineIDs.Count; i++)
				{
					int reflineID = reflineIDs.ItemVal(i);
					double length = TreeCNC.GetAttibuteDouble(tree, reflineID, "LX");
					// Lines shorter than 0.001 are skipped.
					if (length < 0.001)
					{
						continue;
					}
					Matrix43 mat = new Matrix43(tree.NODE_GetMatrix(reflineID));
					// Unlike GetRefline, the line keeps the node matrix as it is: there is no
					// parent inverse and no flattening to Z = 0.
					result.Add(new EqRay(mat.MultPoint(new VecXYZ(0, 0, 0)), mat.MultPoint(new VecXYZ(length, 0, 0))));
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return result;
		}

		/// <summary>
		/// Die Dachflächen (80399..80450, Sichtdachstuhl 80469) unter roofID in globalen Koordinaten,
		/// mit ihren Kanten (TreeID und Maschinennummer der Kantenknoten). Ohne bWithHoles fallen die
		/// Öffnungen weg; mit bWithNeighbours werden die Nachbarkanten aus den Kantenverbindungen
		/// gesetzt. Wird surfaces übergeben, kommen die Flächen dazu.
		/// </summary>
		public static RoofSurfaceCollection GetGlobalSurfaces87(NCTreeStructW tree, int roofID, bool bWithHoles, bool bWithNeighbours = false,
			bool bSightRoof = false, RoofSurfaceCollection surfaces = null)
		{
			// When the caller passes a collection, the new surfaces are appended to it; otherwise
			// a new one is returned.
			if (surfaces == null)
			{
				surfaces = new RoofSurfaceCollection();
			}
			try
			{
				longArrayW surfaceIDs;
				if (bSightRoof)
				{
					surfaceIDs = tree.BOUGH_GetTreeIDArray(roofID, 80469, 80469);
				}
				else
				{
					surfaceIDs = tree.BOUGH_GetTreeIDArray(roofID, 80399, 80450);
				}

				// ReadSurfaces gives outlines and holes in the plane of each surface. The holes
				// are moved by the surface matrix before the outline is brought into 3D.
				RoofSurfaceCollection read = ReadSurfaces(tree, surfaceIDs, bWithHoles);
				foreach (RoofSurface sur in read)
				{
					// in 3D bringen
					int cntHoles = sur.Holes.Count();
					for (int i = 0; i < cntHoles; i++)
					{
						sur.Holes.Item(i).Trans(sur.matrix43W);
					}
					sur.TransTo3D();
				}

				if (bWithNeighbours)
				{
					foreach (RoofSurface sur in read)
					{
						int cnt = sur.Count();
						for (int i = 0; i < cnt; i++)
						{
							RoofEdgePointW ep = sur.Item(i);
							// Only edges with a node ID and no neighbour yet are looked up. The
							// search covers just the surfaces read in this call, not the ones
							// already in a passed collection.
							if (ep != null && ep.TreeID > 0 && ep.neigborEdge == null)
							{
								ep.neigborEdge = TreeCNC.FindNeighbourRoofEdge(tree, ep.TreeID, read);
							}
						}
					}
				}
				// Surfaces are added only after all of them are processed. After an exception, the
				// passed collection comes back unchanged.
				surfaces.AddRange(read);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return surfaces;
		}

		/// <summary>
		/// Die Dachflächen einer Kehle (Clients 80399..80450, Sichtdachstuhl 80469) in den
		/// Koordinaten ihrer Ebene, mit Öffnungen.
		/// </summary>
		public static RoofSurfaceCollection GetSurfacesFromCrease(NCTreeStructW tree, int creaseID, bool sightRoof)
		{
			try
			{
				longArrayW surfaceIDs;
				if (sightRoof)
				{
					// Here the surfaces are queried with NODE_GetClientIDs on the crease, whereas
					// GetGlobalSurfaces87 uses BOUGH_GetTreeIDArray on the roof. Holes are always
					// kept.
					surfaceIDs = tree.NODE_GetClientIDs(creaseID, 80469, 80469);
				}
				else
				{
					surfaceIDs = tree.NODE_GetClientIDs(creaseID, 80399, 80450);
				}
				return ReadSurfaces(tree, surfaceIDs, true);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			// On error an empty collection is returned rather than null.
			return new RoofSurfaceCollection();
		}

		/// <summary>
		/// liest die Flächen surfaceIDs in den Koordinaten ihrer Ebene; die Kanten bekommen die
		/// Maschinennummer ihres Kantenknotens
		/// </summary>
		private static RoofSurfaceCollection ReadSurfaces(NCTreeStructW tree, longArrayW surfaceIDs, bool bWithHoles)
		{
			RoofSurfaceCollection result = new RoofSurfaceCollection();
			for (int s = 0; surfaceIDs != null && s < surfaceIDs.Count; s++)
			{
				// A node that yields no plate polygon is skipped without an error.
				RoofSurface sur = TreeCNC.GetPlatePolygon87(tree, surfaceIDs.ItemVal(s), true, false);
				if (sur == null)
				{
					continue;
				}
				int cnt = sur.Count();
				for (int i = 0; i < cnt; i++)
				{
					RoofEdgePointW ep = sur.Item(i);
					if (ep != null && ep.TreeID > 0)
					{
						// Each edge that has a node ID gets that node's machine number, so callers
						// can tell the kinds of edges apart.
						ep.MACHINE = tree.NODE_GetMachineNumber(ep.TreeID);
					}
				}
				if (!bWithHoles)
				{
					// Holes are cleared after the polygon is read, so callers that ask for no
					// holes get an empty Holes list.
					sur.Holes.Clear();
				}
				result.Add(sur);
			}
			return result;
		}

		/// <summary>
		/// hat das Dach manuell bearbeitete Hölzer
		/// </summary>
		public static bool IsRoofStyleManuelle(NCTreeStructW tree, int roofStyleID)
		{
			return TreeCNC_Roof.IsRoofStyleManuell(tree, roofStyleID);
		}

		/// <summary>
		/// Ist das Dach manuell bearbeitet, wird gefragt; weiter geht es nur, wenn die Sperre
		/// aufgehoben wird.
		/// </summary>
		public static bool IsRoofSurfaceUnderRoofStyleManuelle(NCTreeStructW tree, int roofStyleID, StringManager strMan)
		{
			try
			{
				// An unedited roof lets the caller go on at once; only a manually edited one
				// brings up the dialog.
				if (!IsRoofStyleManuelle(tree, roofStyleID))
				{
					return true;
				}
				return SetMessageManuell(strMan, null);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Meldung für manuell bearbeitete Dächer; highlightManualTimbers zeigt die manuellen
		/// Hölzer an. true, wenn die Sperre aufgehoben wird.
		/// </summary>
		public static bool SetMessageManuell(StringManager strMan, EventHandler highlightManualTimbers)
		{
			try
			{
				using (Beaver.Forms.Roof.AskDeleteSurfaceManuell dlg = new Beaver.Forms.Roof.AskDeleteSurfaceManuell(strMan, highlightManualTimbers))
				{
					dlg.ShowDialog();
					// Continuing requires both OK and the dialog's delete choice; closing it any
					// other way returns false. The using block disposes the dialog.
					return dlg.DialogResult == System.Windows.Forms.DialogResult.OK && dlg.mDeleteManuell;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Die Sparren (10006/10007, Sichtsparren 10031/10032) der Kehle der Fläche surfaceID, mit
		/// Achse in den Koordinaten der Flächenebene, Querschnitt, Maschinennummer, Layer und
		/// Attributen.
		/// </summary>
		public static BeamElementArrayW ReadRaftersFromSurface(int surfaceID, NCTreeStructW tree, bool sightRoof)
		{
			try
			{
				// The rafters belong to the nearest crease 80004 above the surface. Without one
				// the result is null.
				int creaseID = tree.NODE_FindParent(surfaceID, 80004, 80004);
				if (creaseID < 0)
				{
					return null;
				}
				BeamElementArrayW result = new BeamElementArrayW();

				longArrayW raftersNodes;
				longArrayW rafterIDs = new longArrayW();
				if (sightRoof)
				{
					// Rafters sit in container nodes: 80211 with rafters 10031..10032 for the
					// sight roof, otherwise 80202 with 10006..10007. All of them are collected
					// first, in tree order.
					raftersNodes = tree.NODE_GetClientIDs(creaseID, 80211, 80211);
				}
				else
				{
					raftersNodes = tree.NODE_GetClientIDs(creaseID, 80202, 80202);
				}
				for (int i = 0; i < raftersNodes.Count; i++)
				{
					longArrayW ids;
					if (sightRoof)
					{
						ids = tree.NODE_GetClientIDs(raftersNodes.ItemVal(i), 10031, 10032);
					}
					else
					{
						ids = tree.NODE_GetClientIDs(raftersNodes.ItemVal(i), 10006, 10007);
					}
					for (int j = 0; j < ids.Count; j++)
					{
						rafterIDs.Add(ids.ItemVal(j));
					}
				}

				// Each rafter axis is mapped by the inverse surface matrix, so its ends are in the
				// surface's plane coordinates.
				Matrix43 matSurInv = Matrix43.Invert(new Matrix43(tree.NODE_GetMatrix(surfaceID)));
				for (int i = 0; i < rafterIDs.Count; i++)
				{
					int rafterID = rafterIDs.ItemVal(i);
					FormularCut fcut = new FormularCut(tree, rafterID, ePageTypes.axis);
					EqRay axis = fcut.GetAxis();
					VecXYZ p1 = matSurInv.MultPoint(axis.Org);
					VecXYZ p2 = matSurInv.MultPoint(axis.NewP2);

					BeamElementW rafter = new BeamElementW(EqRay.Convert(new EqRay(p1, p2)));
					rafter.sizeY = fcut.sizeY;
					rafter.sizeZ = fcut.sizeZ;
					rafter.MACHINE = tree.NODE_GetMachineNumber(rafterID);
					rafter.LAYER = tree.NODE_GetLayerNumber(rafterID);
					// All attributes of the rafter are copied. If the node cannot be selected, the
					// rafter is still added without them.
					if (tree.NODE_SetAsCurrent(rafterID))
					{
						int cntAttr = tree.NODE_AttribCnt();
						for (int iAttr = 0; iAttr < cntAttr; iAttr++)
						{
							AttributeW attr = tree.NODE_AttribGet(iAttr);
							if (attr != null)
							{
								rafter.AttribSet(attr.cName, attr.cVal);
							}
						}
					}
					result.Add(rafter);
				}
				return result;
			}
			catch (Exception ex)
			{
				// After an exception the rafters read so far are dropped and null is returned.
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Sparrenquerschnitt (Breite, Höhe) aus den Attributen des Knotens nodeID (Kehle);
		/// null, wenn keiner gesetzt ist
		/// </summary>
		public static VecXY Template_ReadRafterSize(int nodeID, NCTreeStructW tree, bool sightRoof)
		{
			try
			{
				// The size is read from nodeID's own attributes. An unselectable node gives null.
				if (!tree.NODE_SetAsCurrent(nodeID))
				{
					return null;
				}
				double width;
				double height;
				if (sightRoof)
				{
					width = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterWidth());
					height = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterHeight());
				}
				else
				{
					width = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterWidth());
					height = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterHeight());
				}
				// Both sides must be positive. For example, width 80 with height 0 gives null,
				// which means no size is set.
				if (width <= 0 || height <= 0)
				{
					return null;
				}
				return new VecXY(width, height);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}
}
}

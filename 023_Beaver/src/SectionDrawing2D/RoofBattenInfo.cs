/*
 * Loads the roof batten settings of one crease from the NC tree into public fields. The first
 * constructor only stores a crease ID and loads nothing. The second constructor finds the crease
 * itself: it lists the roof section nodes under the roof partial and keeps those whose deck-half
 * parentage matches the roof's own. It then takes the first section for the left side or the
 * second for the right, and picks the crease by zero-based index. GetBattenInfos then reads the
 * first batten node's attributes and copies the rafter backcut values. RoofBattenInfoCollection is
 * a typed list of these objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelveRix;
using MCppRoof;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Common;

namespace Beaver.SectionDrawing2D
{
	#region roofbatteninfo
	public class RoofBattenInfos
	{
		#region props
		NCTreeStructW mTree;
		ChildRoofSectionDrawing2D mDrawing;

		public double mdRoofDistance;
		public double mdBattenDistance;
		public double mdFirstDistance;
		public double mdLastDistance;
		public double mdRidgeDistance;
		public double mdRoofingTile;
		public List<int> miRoofingTiles;
		public double mRafterBackCut;
		public double mSRafterBackCut;
		public eSide mCreaseSide;
		#endregion
		#region attributes
		int miCreaseID = -1;

		const int GroupRoofSection = 80121;
		const int GroupCrease = 80004;
		const int GroupDeckHalf = 80200;
		const int GroupRoofBatten = 80136;
		#endregion
		#region constr
		public RoofBattenInfos(ChildRoofSectionDrawing2D drawing, int iCreaseID)
		{
			this.mDrawing = drawing;
			this.mTree = mDrawing.NcTree;
			this.miCreaseID = iCreaseID;

		}
		//--from roofsection
		public RoofBattenInfos(ChildRoofSectionDrawing2D drawing, eSide side, int creaseitem)
		{

			this.mDrawing = drawing;
			this.mTree = mDrawing.NcTree;
			// Every early return in this constructor leaves miCreaseID at -1 and all distances at
			// zero.
			bool bRet = mTree.NODE_SetAsCurrent(mDrawing.mRoofMeasure.mRoofPartialID);
			if (!bRet)
			{ return; }
			//
			longArrayW parts = mTree.BOUGH_GetTreeIDArray(mDrawing.mRoofMeasure.mRoofPartialID, GroupRoofSection, GroupRoofSection);
			parts = GetTheRightCreaseIDs(parts);
			if(parts == null || parts.Count <1)
			{ return; }
			int partid = -1;
			if (side == eSide.right)
			{
				if (parts.Count < 2)
				{ return; }
				partid = parts.ItemVal(1);
				// mCreaseSide is assigned only for the right side. A left-side object keeps the
				// enum's default value.
				mCreaseSide = side;
			}
			else
			{  partid = parts.ItemVal(0);	}

			longArrayW creases = mTree.BOUGH_GetTreeIDArray(partid, GroupCrease, GroupCrease);
			// creaseitem is a zero-based index into the crease list, so a crease list of 2 accepts
			// only 0 and 1.
			if (creases.Count <= creaseitem)
			{
				return;
			}
			
			this.miCreaseID = creases.ItemVal(creaseitem);
			this.GetBattenInfos();
		}

		/// <summary>
		/// Filters the section IDs rather than crease IDs. If the roof partial has a deck-half
		/// ancestor, only sections that also have one are kept. Otherwise only sections for which
		/// NODE_FindParent returns a negative value are kept, so a result of 0 is dropped in both
		/// cases. Returns null for empty input.
		/// </summary>
		longArrayW GetTheRightCreaseIDs(longArrayW sections)
		{
			int mRoofID = mDrawing.mRoofMeasure.mRoofPartialID;
			if (sections == null || sections.Count < 1)
			{ return null; }
			int p = this.mTree.NODE_FindParent(mRoofID, GroupDeckHalf);
			bool firstIsGift = false;
			if (p > 0)
			{ firstIsGift = true; }
			longArrayW goodSecs = new longArrayW();
			for (int i = 0; i < sections.Count; i++)
			{
				p = this.mTree.NODE_FindParent(sections.ItemVal(i), GroupDeckHalf);
				if (firstIsGift)
				{
					if (p > 0)
					{ goodSecs.Add(sections.ItemVal(i)); }
				}
				else
				{
					if (p < 0)
					{ goodSecs.Add(sections.ItemVal(i)); }
				}
			}
			return goodSecs;

		}

		#endregion
		#region methods
		void GetBattenInfos()
		{
			try
			{
				if (this.mTree == null || !mTree.NODE_SetAsCurrent(this.miCreaseID))
				{ return; }
				longArrayW bat = mTree.BOUGH_GetTreeIDArray(this.miCreaseID, GroupRoofBatten, GroupRoofBatten);
				if (bat == null || bat.Count < 1)
				{ return; }
				// Only the first batten node under the crease is read.
				int p = bat.ItemVal(0);
				if (p < 1)
				{ return; }
				this.mdRoofDistance = Beaver.Common.TreeCNC.GetAttibuteDouble(mTree, p, RoofBattensW.SRoofDistance());
				this.mdBattenDistance = Beaver.Common.TreeCNC.GetAttibuteDouble(mTree, p, RoofBattensW.SBattensDistance());
				// The batten distance is rounded to two decimals, for example 33.3333 becomes
				// 33.33.
				this.mdBattenDistance = Math.Round(this.mdBattenDistance, 2);
				this.mdFirstDistance = Beaver.Common.TreeCNC.GetAttibuteDouble(mTree, p, RoofBattensW.SFirstDistance());
				this.mdLastDistance = Beaver.Common.TreeCNC.GetAttibuteDouble(mTree, p, RoofBattensW.SLastDistance());
				this.mdRidgeDistance = Beaver.Common.TreeCNC.GetAttibuteDouble(mTree, p, RoofBattensW.SRidgeDistance());
				this.mdRoofingTile = Beaver.Common.TreeCNC.GetAttibuteDouble(mTree, p, RoofBattensW.SRoofingTile());
				// The stored value is the tree attribute plus 2, so an attribute of 10 is stored
				// as 12.
				this.mdRoofingTile += 2;
				//
				this.mDrawing.mRoofMeasure.mCreaseInfosLeft.GetRafterBackcut(this.mTree);
				this.mRafterBackCut = this.mDrawing.mRoofMeasure.mCreaseInfosLeft.mRafterBackCut;
				this.mSRafterBackCut = this.mDrawing.mRoofMeasure.mCreaseInfosLeft.mSRafterBackCut;

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
	}
	#endregion roofbatteninfo
	#region batcol
	public class RoofBattenInfoCollection : System.Collections.CollectionBase
	{
		public RoofBattenInfoCollection()
		{

		}
		/// <summary>
		/// Returns the index at which the batten info was inserted.
		/// </summary>
		public int AddBattens(RoofBattenInfos battens)
		{

			return List.Add(battens);
		}

		public RoofBattenInfos this[int index]
		{
			get
			{
				return (RoofBattenInfos)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}
	#endregion batcol
}

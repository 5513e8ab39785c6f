/*
 * Computes per-section quantity totals from a project tree. StartExport builds the project and
 * fills the timber, roof, wall, window/door and wall-summary tables once. CarpenterFromBSec,
 * RoofDataFromBSec and HrbDataFromBSec then filter those tables by a section id (or a layer number
 * for timbers in layer mode) and sum the matching rows. The sums go into small value structs whose
 * Set methods add to a running total chosen by an enum, and whose Get methods read it back. Timber
 * totals are also split by material group, using the selected material lists in the
 * ProjectInfoParam given to StartExport.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using BeaverLists.Bases;
using BeaverLists.DataSets;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.ListExports
{
	/// <summary>
	/// Running totals of roof edge lengths, roof areas and batten lengths for one section. It is a
	/// struct, so a caller that passes or stores it gets an independent copy, and Set calls on that
	/// copy do not reach the original.
	/// </summary>
	public struct RoofData
	{
		//All Lengths
		private double mdVergeRight;
		private double mdVergeLeft;
		private double mdVergeOblique;
		private double mdEaves;
		private double mdRidge;
		private double mdHip;
		private double mdValley;
		private double mdSuspens;
		private double mdRoofbreak;
		private double mdOpening;
		private double mdNill;


		//All Surfaces
		private double mdAreaTile;
		private double mdAreaSight;
		private double mdAreaInsul;
		private double mdAreaInsulWithoutBeam;
		private double mdAreaRough;
		private double mdAreaApature;
		private double mdAreaSum;
		private double mdAreaSightRoof;


		//Battens
		private double mdBattenLen;
		private double mdConterLen;

		/// <summary>
		/// The argument is not read. Every total starts at zero, the same as default(RoofData).
		/// </summary>
		public RoofData(bool b)
		{
			mdVergeRight = 0;
			mdVergeLeft = 0;
			mdVergeOblique = 0;
			mdEaves = 0;
			mdRidge = 0;
			mdHip = 0;
			mdValley = 0;
			mdSuspens = 0;
			mdRoofbreak = 0;
			mdOpening = 0;
			mdNill = 0;


			mdAreaTile = 0;
			mdAreaInsul = 0;
			mdAreaInsulWithoutBeam = 0;
			mdAreaSight = 0;
			mdAreaRough = 0;
			mdAreaApature = 0;
			mdAreaSum = 0;
			mdAreaSightRoof = 0;

			mdBattenLen = 0;
			mdConterLen = 0;
		}

		/// <summary>
		/// Adds dLen to the total for eTyp rather than replacing it, so repeated calls build a sum.
		/// For example, hip lengths of 3.0 and then 1.5 leave the hip total at 4.5. It returns
		/// false, with nothing changed, for an enum value not listed here.
		/// </summary>
		public bool SetEdgesLen(eRoofEdgesTyp eTyp, double dLen)
		{
			switch (eTyp)
			{
			case eRoofEdgesTyp.hip:
				this.mdHip += dLen;
				break;

			case eRoofEdgesTyp.eaves:
				this.mdEaves += dLen;
				break;

			case eRoofEdgesTyp.suspens:
				this.mdSuspens += dLen;
				break;

			case eRoofEdgesTyp.ridge:
				this.mdRidge += dLen;
				break;

			case eRoofEdgesTyp.roofBreak:
				this.mdRoofbreak += dLen;
				break;

			case eRoofEdgesTyp.valley:
				this.mdValley += dLen;
				break;

			case eRoofEdgesTyp.vergeLeft:
				this.mdVergeLeft += dLen;
				break;

			case eRoofEdgesTyp.vergeOblique:
				this.mdVergeOblique += dLen;
				break;

			case eRoofEdgesTyp.vergeRight:
				this.mdVergeRight += dLen;
				break;
				
			case eRoofEdgesTyp.opening:
				this.mdOpening += dLen;
				break;
				
			case eRoofEdgesTyp.nill:
				this.mdNill += dLen;
				break;

			default:
				return false;
			};

			return true;
		}

		/// <summary>
		/// Returns the accumulated total for eTyp, or 0 for an enum value not listed. An edge type
		/// that was never set also reads as 0.
		/// </summary>
		public double GetEdgesLen(eRoofEdgesTyp eTyp)
		{
			switch (eTyp)
			{
			case eRoofEdgesTyp.hip:
				return this.mdHip;

			case eRoofEdgesTyp.eaves:
				return this.mdEaves;

			case eRoofEdgesTyp.suspens:
				return this.mdSuspens;

			case eRoofEdgesTyp.ridge:
				return this.mdRidge;

			case eRoofEdgesTyp.roofBreak:
				return this.mdRoofbreak;

			case eRoofEdgesTyp.valley:
				return this.mdValley;

			case eRoofEdgesTyp.vergeLeft:
				return this.mdVergeLeft;

			case eRoofEdgesTyp.vergeOblique:
				return this.mdVergeOblique;

			case eRoofEdgesTyp.vergeRight:
				return this.mdVergeRight;
			
			case eRoofEdgesTyp.opening:
				return this.mdOpening;
			
			case eRoofEdgesTyp.nill:
				return this.mdNill;
			};

			return 0;
		}

		/// <summary>
		/// Accumulates like SetEdgesLen but for areas. Each eRoofArea value has its own independent
		/// total; the sum total is not derived from the others and only grows when a caller passes
		/// eRoofArea.sum.
		/// </summary>
		public bool SetArea(eRoofArea eA, double Ar)
		{
			switch (eA)
			{
			case eRoofArea.tile:
				this.mdAreaTile += Ar;
				break;

			case eRoofArea.Insul:
				this.mdAreaInsul += Ar;
				break;
			
			case eRoofArea.InsulWithoutBeam:
				this.mdAreaInsulWithoutBeam += Ar;
				break;

			case eRoofArea.sight:
				this.mdAreaSight += Ar;
				break;

			case eRoofArea.rough:
				this.mdAreaRough += Ar;
				break;

			case eRoofArea.apature:
				this.mdAreaApature += Ar;
				break;

			case eRoofArea.sum:
				this.mdAreaSum += Ar;
				break;

			case eRoofArea.sightRoof:
				this.mdAreaSightRoof += Ar;
				break;

			default:
				return false;
			};
			return true;
		}

		public double GetArea(eRoofArea eA)
		{
			switch (eA)
			{
			case eRoofArea.tile:
				return this.mdAreaTile;

			case eRoofArea.Insul:
				return this.mdAreaInsul;
			
			case eRoofArea.InsulWithoutBeam:
				return this.mdAreaInsulWithoutBeam;

			case eRoofArea.sight:
				return this.mdAreaSight;

			case eRoofArea.rough:
				return this.mdAreaRough;

			case eRoofArea.apature:
				return this.mdAreaApature;

			case eRoofArea.sum:
				return this.mdAreaSum;

			case eRoofArea.sightRoof:
				return this.mdAreaSightRoof;
			}

			return 0;
		}

		/// <summary>
		/// Accumulates batten or counter-batten length. It returns false for any other eRoofBatten
		/// value.
		/// </summary>
		public bool SetBattenLen(eRoofBatten eB, double dB)
		{
			switch (eB)
			{
			case eRoofBatten.batten:
				mdBattenLen += dB;
				break;

			case eRoofBatten.conter:
				mdConterLen += dB;
				break;
			default:
				return false;
			};
			return true;
		}

		public double GetBattenLen(eRoofBatten eB)
		{
			switch (eB)
			{
			case eRoofBatten.batten:
				return mdBattenLen;
			case eRoofBatten.conter:
				return mdConterLen;
			};
			return 0;
		}
	}

	/// <summary>
	/// Running totals of wall areas, opening areas and volumes, and window, door and shifter counts
	/// for one section. The fields are public, so they can also be changed directly without going
	/// through the Set methods.
	/// </summary>
	public struct HRBData
	{
		//OutsideWalls
		public double mdScopeOutWalls;
		public double mdAreaOutWalls;
		public double mdAreaInnerWalls;
		public double mdAreaWindows;
		public double mdAreaDoor;
		public double mdHoleVolOutWall;
		public double mdHoleVolInnerWall;
		public double mdHoleAreaOutWall;
		public double mdHoleAreaInnerWall;
		public long miCountWindows;
		public long miCountDoors;
		public long miShiftersCuts;

		/// <summary>
		/// The argument is not read. All totals and counts start at zero.
		/// </summary>
		public HRBData(bool x)
		{
			mdScopeOutWalls = 0;
			mdAreaOutWalls = 0;
			mdAreaInnerWalls = 0;
			mdAreaWindows = 0;
			mdAreaDoor = 0;
			mdHoleVolOutWall = 0;
			mdHoleVolInnerWall = 0;
			mdHoleAreaOutWall = 0;
			mdHoleAreaInnerWall = 0;
			miCountWindows = 0;
			miCountDoors = 0;
			miShiftersCuts = 0;
		}

		/// <summary>
		/// Adds to the outer-wall totals. Only outer walls carry a scorpe (scope) total, which is
		/// filled from the wall-summary table.
		/// </summary>
		public bool SetOutWallData(eWallData eD, double dWert)
		{
			switch (eD)
			{
			case eWallData.area :
				mdAreaOutWalls += dWert;
				break;              
			case eWallData.holearea :
				this.mdHoleAreaOutWall += dWert;
				break;              
			case eWallData.holeVol :
				this.mdHoleVolOutWall += dWert;
				break;
			case eWallData.scorpe :
				this.mdScopeOutWalls += dWert;
				break;
			default:
				return false;
			};
			return true;
		}

		/// <summary>
		/// Inner walls have no scorpe total, so passing eWallData.scorpe here returns false and
		/// changes nothing.
		/// </summary>
		public bool SetInnerWallData(eWallData eD, double dWert)
		{
			switch (eD)
			{
			case eWallData.area :
				mdAreaInnerWalls += dWert;
				break;              
			case eWallData.holearea :
				mdHoleAreaInnerWall += dWert;
				break;              
			case eWallData.holeVol :
				mdHoleVolInnerWall += dWert;
				break;
			default:
				return false;
			};
			return true;
		}

		public bool SetAreaWindowDoorData(eAreaWindowDoor eD, double dWert)
		{
			switch (eD)
			{
			case eAreaWindowDoor.window :
				this.mdAreaWindows += dWert;
				break;
			case eAreaWindowDoor.door :
				this.mdAreaDoor += dWert;
				break;
			default:
				return false;
			};
			return true;
		}
		/// <summary>
		/// Counts are long and added as given, so the callers below pass 1 per matching row.
		/// </summary>
		public bool SetCountData( eCounts eD, long dWert)
		{
			switch (eD)
			{
			case eCounts.window :
				this.miCountWindows += dWert;
				break;
			case eCounts.door :
				this.miCountDoors += dWert;
				break;
			case eCounts.shiftercuts :
				this.miShiftersCuts += dWert;
				break;
			default:
				return false;
			};
			return true;
		}
		/// <summary>
		/// Returns 0 for an enum value that is not handled, so a result of 0 can mean either
		/// "nothing summed" or "not tracked".
		/// </summary>
		public double GetOutWallData(eWallData eD)
		{
			switch (eD)
			{
				case eWallData.area :
					return mdAreaOutWalls;
				case eWallData.holearea :
					return mdHoleAreaOutWall;
				case eWallData.holeVol :
					return mdHoleVolOutWall;
				case eWallData.scorpe :
					return mdScopeOutWalls;
			};

			return 0;
		}
		/// <summary>
		/// For eWallData.scorpe this returns 0, matching SetInnerWallData, which does not store it.
		/// </summary>
		public double GetInnerWallData(eWallData eD)
		{
			switch (eD)
			{
				case eWallData.area :
					return mdAreaInnerWalls;
				case eWallData.holearea :
					return mdHoleAreaInnerWall;
				case eWallData.holeVol :
					return mdHoleVolInnerWall;
			};

			return 0;
		}
		public double GetAreaWindowDoorData(eAreaWindowDoor eD)
		{
			switch (eD)
			{
				case eAreaWindowDoor.window :
					return this.mdAreaWindows;
				case eAreaWindowDoor.door :
					return mdAreaDoor;
			};

			return 0;
		}

		public long GetCountData( eCounts eD)
		{
			switch (eD)
			{
				case eCounts.window :
					return this.miCountWindows;
				case eCounts.door :
					return this.miCountDoors;
				case eCounts.shiftercuts :
			        return this.miShiftersCuts;
			};
			return 0;
		}
	}

	/// <summary>
	/// Two running area totals: one for areas added with positiv true and one for the rest. The
	/// sign of the area passed in is not checked.
	/// </summary>
	public struct ThreeDAreas
	{
		//All Surfaces
		private double mdAreaPositiv;
		private double mdAreaNegativ;

		public ThreeDAreas(bool b)
		{
			mdAreaPositiv = 0;
			mdAreaNegativ = 0;
		}

		/// <summary>
		/// Which total grows depends only on the flag, so a negative Ar passed with positiv true
		/// lowers the positive total.
		/// </summary>
		public void SetArea(bool positiv, double Ar)
		{
			if (positiv)
				mdAreaPositiv += Ar;
			else
				mdAreaNegativ += Ar;
		}

		public double GetArea(bool positiv)
		{
			if (positiv)
				return mdAreaPositiv;
			else
				return mdAreaNegativ;
		}
	}

	/// <summary>
	/// Exporrt class called from AUF
	/// </summary>
	public class WAuf_Export
	{
		/// <summary>
		/// All of these stay null until StartExport runs FillListsFromTree. After that, the
		/// FromBSec methods read them. mShifter is the exception: it is filled on first use in
		/// HrbDataFromBSec.
		/// </summary>
		ListProjekt mProject;
		ProjectInfoParam mInfoParam;
		TimberDataTable mTimbers;
		RoofPartsDataTable mRoofList;
		WinDoorElemDataTable mWinDoor;
		DoublesDataTable mSummaryWals;
		ApetureDataTable mWall;
		ShiftersDataTable mShifter;
		TableManager mTabMan;


		public WAuf_Export()
		{
		}

		/// <summary>
        /// Start the Export-Methode. From here all needed methods will be called
        /// </summary>
        /// <param name="raltaliaTree">The raltalia project as an TreeView-Object</param>
        /// <param name="infoParam">the project infos</param>
        /// <returns>returns if all methods ran  siccessfully</returns>
		public bool StartExport( NCTreeStructW raltaliaTree, System.Windows.Forms.TreeNodeCollection UserStoreysAndBSecs,
            ProjectInfoParam infoParam, bool isLayer, bool useRoofTileEdges)
		{
			try
			{
				// The ListProjekt is built from the tree first, because ProjInfo and the
				// TableManager created later both take it.
				mProject = new ListProjekt(raltaliaTree, null, null,useRoofTileEdges);
				// Stored because isMatInCollection reads the selected material lists from it on
				// every timber check.
				mInfoParam = infoParam;

				ProjInfo projInfo = new ProjInfo( mProject, eListTypes.all,
                    infoParam.mCurrStryID, infoParam.mCurrBSecID, infoParam.mCurrLayerNum,
                    UserStoreysAndBSecs, null, false);
				
				// Set before SetProjInfo and FillListsFromTree, so that the table fills and
				// CarpenterFromBSec all see the same layer flag.
				projInfo.mbLayer = isLayer;
				mProject.SetProjInfo(projInfo);
				// The tables are filled last, after the project info is attached, because the
				// fills read ProjectInfo.mbLayer.
				FillListsFromTree();

				return true;
			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}
		/// <summary>
        /// Create a struct with the carpenter values
        /// </summary>
        /// <param name="bSecID">the bsec of the data we need</param>
        /// <returns>the filled struct</returns>
		public CarpenterValues CarpenterFromBSec(int bSecID)
		{
			// StartExport must have run, because mTimbers is iterated with no null check and this
			// method has no catch.
			CarpenterValues cV = new CarpenterValues(false);

			foreach(TimberRow timb in mTimbers.Rows)
			{
				// In layer mode the parameter is compared with the timber's layer number instead
				// of its section id. The same argument therefore means different things depending
				// on the flag set in StartExport.
				if(mProject.ProjectInfo.mbLayer)
				{
					if(timb.Layer != bSecID)
						continue;
				}
				else
				{
					if(timb.BSecID != bSecID)
						continue;
				}
                
                //we check all materials list for each material
				//eNothing
				if(isMatInCollection(eMaterial.eNothing, timb.Material))
				{
					// isMatInCollection always returns true for eNothing, so every timber in the
					// section lands in this group. A timber can also be counted again in each
					// material group whose selected list contains its material. For example, a 4 m
					// timber with MachNo 10006 whose material is selected for both NH and KVH adds
					// 4 to the rafter length in mNothing, mNH and mKVH.
					cV.mNothing.mdVol += timb.Vol;
					cV.mNothing.mdLfm += timb.Length;

					// In the eNothing group both 10010 and 10013 count as collar, as in the other
					// groups; the group totals are built by the same rule.
					if(timb.MachNo == 10010 || timb.MachNo == 10013)//ucolllar
						cV.mNothing.mdCollarLen += timb.Length;
                    if (timb.MachNo == 10040)//parapet hintel
						cV.mNothing.mdParapetHintelLen += timb.Length;
					if(timb.MachNo == 10008)//purlin
						cV.mNothing.mdPurlinLen += timb.Length;
					if(timb.MachNo == 10006)//rafter
						cV.mNothing.mdRafterLen += timb.Length;
					if(timb.MachNo == 10011 || timb.MachNo == 10007)//shifterboardcut
						cV.mNothing.mdShiftersLen += timb.Length;
					if( timb.MachNo == 10121 || //cutstud
						timb.MachNo == 10124 || //lintel
						timb.MachNo == 10131)   //studed bak
						cV.mNothing.mdStudLen += timb.Length;
					if(timb.MachNo == 10122 || //summerstillpost
						timb.MachNo == 10123)   //summerstillpostcut
						cV.mNothing.mdSummerStillLen += timb.Length;
					if(timb.MachNo == 10004)//timberwork
						cV.mNothing.mdTimberworkLen += timb.Length;
					// IsTimberInOtherList checks the material group again. Here that only matters
					// for the listed special machine numbers, which add to mdOtherLen in addition
					// to lfm and volume.
					if(IsTimberInOtherList(timb, eMaterial.eNothing))
						cV.mNothing.mdOtherLen += timb.Length;
				}
				//eNH
				if(isMatInCollection(eMaterial.eNH, timb.Material))
				{
					// This block repeats the eNothing block but is gated on the NH selection list.
					// The BSH, KVH and PROFIL blocks below follow the same pattern with their own
					// lists, so a change to one block's machine-number rules has to be copied to
					// all five.
					cV.mNH.mdVol += timb.Vol;
					cV.mNH.mdLfm += timb.Length;

					if(timb.MachNo == 10010 || timb.MachNo == 10013)//ucolllar
						cV.mNH.mdCollarLen += timb.Length;
                    if (timb.MachNo == 10040)//parapet hintel
						cV.mNH.mdParapetHintelLen += timb.Length;
					if(timb.MachNo == 10008)//purlin
						cV.mNH.mdPurlinLen += timb.Length;
					if(timb.MachNo == 10006)//rafter
						cV.mNH.mdRafterLen += timb.Length;
					if(timb.MachNo == 10011 || timb.MachNo == 10007)//shifterboardcut
						cV.mNH.mdShiftersLen += timb.Length;
					if( timb.MachNo == 10121 || //cutstud
						timb.MachNo == 10124 || //lintel
						timb.MachNo == 10131)   //studed bak
						cV.mNH.mdStudLen += timb.Length;
					if(timb.MachNo == 10122 || //summerstillpost
						timb.MachNo == 10123)   //summerstillpostcut
						cV.mNH.mdSummerStillLen += timb.Length;
					if(timb.MachNo == 10004)//timberwork
						cV.mNH.mdTimberworkLen += timb.Length;
					if(IsTimberInOtherList(timb, eMaterial.eNH))
						cV.mNH.mdOtherLen += timb.Length;
				}
				//eBSH
				if(isMatInCollection(eMaterial.eBSH, timb.Material))
				{
					cV.mBSH.mdVol += timb.Vol;
					cV.mBSH.mdLfm += timb.Length;

					if(timb.MachNo == 10010 || timb.MachNo == 10013)//ucolllar
						cV.mBSH.mdCollarLen += timb.Length;
                    if (timb.MachNo == 10040)//parapet hintel
						cV.mBSH.mdParapetHintelLen += timb.Length;
					if(timb.MachNo == 10008)//purlin
						cV.mBSH.mdPurlinLen += timb.Length;
					if(timb.MachNo == 10006)//rafter
						cV.mBSH.mdRafterLen += timb.Length;
					if(timb.MachNo == 10011 || timb.MachNo == 10007)//shifterboardcut
						cV.mBSH.mdShiftersLen += timb.Length;
					if( timb.MachNo == 10121 || //cutstud
						timb.MachNo == 10124 || //lintel
						timb.MachNo == 10131)   //studed bak
						cV.mBSH.mdStudLen += timb.Length;
					if(timb.MachNo == 10122 || //summerstillpost
						timb.MachNo == 10123)   //summerstillpostcut
						cV.mBSH.mdSummerStillLen += timb.Length;
					if(timb.MachNo == 10004)//timberwork
						cV.mBSH.mdTimberworkLen += timb.Length;
					if(IsTimberInOtherList(timb, eMaterial.eBSH))
						cV.mBSH.mdOtherLen += timb.Length;
				}
				//eKVH
				if(isMatInCollection(eMaterial.eKVH, timb.Material))
				{
					cV.mKVH.mdVol += timb.Vol;
					cV.mKVH.mdLfm += timb.Length;

					if(timb.MachNo == 10010 || timb.MachNo == 10013)//ucolllar
						cV.mKVH.mdCollarLen += timb.Length;
                    if (timb.MachNo == 10040)//parapet hintel
						cV.mKVH.mdParapetHintelLen += timb.Length;
					if(timb.MachNo == 10008)//purlin
						cV.mKVH.mdPurlinLen += timb.Length;
					if(timb.MachNo == 10006)//rafter
						cV.mKVH.mdRafterLen += timb.Length;
					if(timb.MachNo == 10011 || timb.MachNo == 10007)//shifterboardcut
						cV.mKVH.mdShiftersLen += timb.Length;
					if( timb.MachNo == 10121 || //cutstud
						timb.MachNo == 10124 || //lintel
						timb.MachNo == 10131)   //studed bak
						cV.mKVH.mdStudLen += timb.Length;
					if(timb.MachNo == 10122 || //summerstillpost
						timb.MachNo == 10123)   //summerstillpostcut
						cV.mKVH.mdSummerStillLen += timb.Length;
					if(timb.MachNo == 10004)//timberwork
						cV.mKVH.mdTimberworkLen += timb.Length;
					if(IsTimberInOtherList(timb, eMaterial.eKVH))
						cV.mKVH.mdOtherLen += timb.Length;
				}
				//ePROFIL
				if(isMatInCollection(eMaterial.ePROFIL, timb.Material))
				{
					cV.mPROFIL.mdVol += timb.Vol;
					cV.mPROFIL.mdLfm += timb.Length;

					if(timb.MachNo == 10010 || timb.MachNo == 10013)//ucolllar
						cV.mPROFIL.mdCollarLen += timb.Length;
                    if (timb.MachNo == 10040)//parapet hintel
						cV.mPROFIL.mdParapetHintelLen += timb.Length;
					if(timb.MachNo == 10008)//purlin
						cV.mPROFIL.mdPurlinLen += timb.Length;
					if(timb.MachNo == 10006)//rafter
						cV.mPROFIL.mdRafterLen += timb.Length;
					if(timb.MachNo == 10011 || timb.MachNo == 10007)//shifterboardcut
						cV.mPROFIL.mdShiftersLen += timb.Length;
					if( timb.MachNo == 10121 || //cutstud
						timb.MachNo == 10124 || //lintel
						timb.MachNo == 10131)   //studed bak
						cV.mPROFIL.mdStudLen += timb.Length;
					if(timb.MachNo == 10122 || //summerstillpost
						timb.MachNo == 10123)   //summerstillpostcut
						cV.mPROFIL.mdSummerStillLen += timb.Length;
					if(timb.MachNo == 10004)//timberwork
						cV.mPROFIL.mdTimberworkLen += timb.Length;
					if(IsTimberInOtherList(timb, eMaterial.ePROFIL))
						cV.mPROFIL.mdOtherLen += timb.Length;
				}
			}

			return cV;
		}
		/// <summary>
        /// Create a tructure for the roof data
        /// </summary>
        /// <param name="bSecID">the id of the BSec of the roof the data belongs to</param>
        /// <returns> struct containing the roof data</returns>
		public RoofData RoofDataFromBSec(int bSecID)
		{
			// Any exception is logged, and an all-zero RoofData is returned instead of partial
			// sums.
			try
			{
				RoofData   rD = new RoofData( false);

				// Before StartExport both the manager and the roof table are null, so the caller
				// gets zeros rather than an exception.
				if (mTabMan == null)
					return rD;

				if( mRoofList == null)
					return rD;
				// Rows are matched on BSecID only. Unlike the timber totals, the layer flag is not
				// consulted here.
				foreach( RoofPartsRow  r in mRoofList.Rows)
				{
					if( r.BSecID != bSecID)
						continue;

					// Several row columns feed one total. For example, Hip 3.0 and VerfHip 1.5
					// give a hip total of 4.5. Ridge is summed the same way from Rigde and
					// PentRidge, and valley from Valley and ValleyPlank.
					rD.SetEdgesLen(eRoofEdgesTyp.hip, r.Hip);
					rD.SetEdgesLen(eRoofEdgesTyp.hip, r.VerfHip);
					rD.SetEdgesLen(eRoofEdgesTyp.eaves, r.Eave);
					rD.SetEdgesLen(eRoofEdgesTyp.suspens, r.Suspens);
					rD.SetEdgesLen(eRoofEdgesTyp.ridge, r.Rigde);
                    rD.SetEdgesLen(eRoofEdgesTyp.ridge, r.PentRidge);
					rD.SetEdgesLen(eRoofEdgesTyp.roofBreak, r.Bruch);
                    rD.SetEdgesLen(eRoofEdgesTyp.valley, r.Valley);
                    rD.SetEdgesLen(eRoofEdgesTyp.valley, r.ValleyPlank);
                    rD.SetEdgesLen(eRoofEdgesTyp.vergeLeft, r.VergeL);
					rD.SetEdgesLen(eRoofEdgesTyp.vergeRight, r.VergeR);
					// Only zero is added for these two edge types, so their totals read back as 0
					// from this method.
					rD.SetEdgesLen(eRoofEdgesTyp.vergeOblique, 0);
					rD.SetEdgesLen(eRoofEdgesTyp.nill, 0);
					rD.SetEdgesLen(eRoofEdgesTyp.opening, r.HoleEdge);

					// Each area column maps to exactly one area total. The row's Sum value is
					// taken as given and not recomputed from the other areas.
					rD.SetArea(eRoofArea.tile, r.Tile);
					rD.SetArea(eRoofArea.Insul, r.Insul);
					rD.SetArea(eRoofArea.InsulWithoutBeam, r.InsulWithoutBeam);
					rD.SetArea(eRoofArea.sight, r.Sight);
					rD.SetArea(eRoofArea.apature, r.Aperture);
					rD.SetArea(eRoofArea.rough, r.Rough);
					rD.SetArea(eRoofArea.sightRoof, r.sightRoof);
					rD.SetArea(eRoofArea.sum, r.Sum);
                    rD.SetBattenLen(eRoofBatten.batten, r.Batten);
                    rD.SetBattenLen(eRoofBatten.conter, r.CounterBat);
				}

				return rD;
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
				return new RoofData( false);
			}

		}

		/// <summary>
        /// Create a stuct for the building data
        /// </summary>
        /// <param name="bSecID">the id of the BSec</param>
        /// <returns>the filled struct</returns>
		public HRBData HrbDataFromBSec(int bSecID)
		{
			// Any exception is logged, and an all-zero HRBData is returned, discarding sums
			// gathered before the failure.
			try
			{
				HRBData hRB = new HRBData(false);

				if (mTabMan == null)
					return hRB;

				// Each wall-summary row for the section adds its Extra value to the outer-wall
				// scope total. A section with no such rows keeps a scope of 0.
				if (mSummaryWals!= null) 
				{
					foreach (DoublesRow d in mSummaryWals.Rows)
					{
						if (d.BSecID != bSecID)
							continue;
						hRB.SetOutWallData( eWallData.scorpe, d.Extra);
					}
				}
				if (mWall != null)
				{
					foreach (ApetureRow a in mWall.Rows)
					{
						if (a.BSecID != bSecID)
							continue;
						// Door and window areas are summed for every aperture row of the section,
						// whether the wall is outside or inside.
						hRB.SetAreaWindowDoorData(eAreaWindowDoor.door, (a.DoorArea));
						hRB.SetAreaWindowDoorData(eAreaWindowDoor.window, (a.WinArea));

						// The Outside flag decides whether the wall area, opening volume and
						// opening area go to the outer-wall or the inner-wall totals.
						if( a.Outside)
						{
							hRB.SetOutWallData(eWallData.area, a.AreaWall);
							hRB.SetOutWallData(eWallData.holeVol, a.InsVolWall);
							hRB.SetOutWallData(eWallData.holearea, a.InsSqmWall);
						}else{
							hRB.SetInnerWallData(eWallData.area, a.AreaWall);
							hRB.SetInnerWallData(eWallData.holeVol, a.InsVolWall);
							hRB.SetInnerWallData(eWallData.holearea, a.InsSqmWall);
						}
					}
				}
				if (mWinDoor != null)
				{
					// Each element row counts as one. For example, three rows with isWin true and
					// two with isWin false give 3 windows and 2 doors.
					foreach (WinDoorElemRow dw in mWinDoor.Rows)
					{
						if (dw.BSecID != bSecID)
							continue;
						if (!dw.isWin)
							hRB.SetCountData(eCounts.door, 1);
						else
							hRB.SetCountData(eCounts.window, 1);
					}
				}
				// The shifter table is only built on the first call and then reused by later
				// calls. FillListsFromTree resets it to null, so a new StartExport rebuilds it
				// from the new project.
				if (mShifter == null)
				{
					mShifter = mTabMan.FillShifters87();
				}
				if (mShifter != null)
					foreach (ShiftersRow theRow in mShifter.Rows)
					{
						if (theRow.BSecID != bSecID)
							continue;
						// Each shifter row in the section counts as one shifter cut, regardless of
						// its other values.
						hRB.SetCountData(eCounts.shiftercuts, 1);
					}

				return hRB;
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
				return new HRBData(false);
			}
		}
		/// <summary>
        /// Handles destruction of the timbers. Checks if the timber
        /// is used in special workmanships
        /// </summary>
        /// <param name="tr">row to access properties</param>
        /// <param name="eMat">material to check</param>
        /// <returns>if the timber is used in special workmanships</returns>
		private bool IsTimberInOtherList(TimberRow tr, eMaterial eMat)
		{
			// Any exception is passed to ListError.AddErrorToList, and its return value becomes
			// the result.
			try
			{
                //look for the list type
                intCollection types = new intCollection();
                // The collection is rebuilt on every call. A timber is only counted in the "other"
                // length if its machine number is one of the codes below.
                types.Add(10009);//cleat
                types.Add(10002);//box
                types.Add(10003);//double box
                types.Add(10001);//sill
                types.Add(10022);//dormer trimmer
                types.Add(10023);//dormer ceiling beam
                types.Add(10024);//dormer collar
                types.Add(10025);//dormer hip
                types.Add(10026);//dormer purlin
                types.Add(10027);//dormer rafter
                types.Add(10030);//double door frame
                types.Add(10118);//roof element cover
				types.Add(10125); //glulamhintels
				types.Add(10127);//roof element cover layer
                types.Add(10130); //GlulamLintel with sealings
				types.Add(10198);//ceiling pfette


				// On the first matching code, the answer depends only on whether the timber's
				// material belongs to the requested group. With no match, the result is false
				// whatever the material.
				foreach( intObj o in types)
				{
					if(tr.MachNo == o.mVal)
						return isMatInCollection(eMat, tr.Material);
				}
			
				return false;
			}
			catch (Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

        /// <summary>
        /// function that checks if the material is in the selected materials
        /// </summary>
        /// <param name="etyp">material enum</param>
        /// <param name="mat">material string</param>
        /// <returns>true if the material is accepted</returns>
		private bool isMatInCollection(eMaterial etyp, string mat)
		{
			try
			{
				// A group whose selected list is null accepts no material, because the loop is
				// skipped and false is returned.
				stringCollection coll = null;
				switch (etyp)
				{
					// The eNothing group, and any enum value not listed, accept every material
					// without consulting a list.
					case eMaterial.eNothing:
						return true;
					case eMaterial.eNH:
						coll = mInfoParam.mSelectedMatsNH;
						break;
					case eMaterial.eBSH:
						coll = mInfoParam.mSelectedMatsBSH;
						break;
					case eMaterial.eKVH:
						coll = mInfoParam.mSelectedMatsKVH;
						break;
					case eMaterial.ePROFIL:
						coll = mInfoParam.mSelectedMatsPROFIL;
						break;
					default:
					return true;
				}

				if (coll != null)
					foreach (string s in coll)
					{
						// Strings are compared with ==, which is an exact, case-sensitive ordinal
						// match. For example, "KVH" does not match "kvh".
						if (mat == s) return true;
					}
				return false;
			}
			catch (Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

        /// <summary>
        /// Method to fill all the tables needed in this method from the viskontree
        /// </summary>
		private void FillListsFromTree()
		{
			// The ref count filled by the timber fill is kept only in this local variable.
			long l = 0;
			// A new manager is created for each StartExport, so tables from an earlier project are
			// replaced, not merged.
			mTabMan = new TableManager(mProject);
			// The layer flag is passed to the timber and roof fills, so these tables are built to
			// match the filtering later used in CarpenterFromBSec.
			mTimbers = mTabMan.FillTimberSawList87New(ref l, mProject.ProjectInfo.mbLayer, false, 0, 0);
			mRoofList = mTabMan.FillRoofPartsNew87(mProject.ProjectInfo.mbLayer);
			mWall = mTabMan.FillWallsTable87();
			mSummaryWals = mTabMan.FillSumTableWallAreaAndLength87();
			mWinDoor = mTabMan.FillElementsTable87();
			// Cleared so that HrbDataFromBSec builds the shifter table from this project on its
			// next call, instead of reusing a table from an earlier export.
			mShifter = null;
		}
	}
}

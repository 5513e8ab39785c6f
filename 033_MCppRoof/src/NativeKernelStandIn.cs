// Stand-in for the native roof kernel (roof generation and the native roof records: creases,
// sections, walls, purlins, battens, collar beams, ridge straps, eaves, grid tiles, projecting
// edges, partial roofs). The kernel is not part of this source; these entry points only let the
// wrappers run: constructors give an empty, zeroed record, getters answer 0, false or no text,
// and setters, destructors and TransData have nothing to pass the values on to.
using System;
using System.Runtime.InteropServices;
using MCppLink;

internal partial class Module1
{
	/// <summary>
	/// Writes zero into each of the size bytes starting at b, one byte at a time, and returns b
	/// unchanged, so every Construct method can zero its record and hand back the cast pointer in a
	/// single expression. b must point to at least size writable bytes. With size 0 or below the
	/// loop does not run and the memory is left as it was.
	/// </summary>
	internal unsafe static void* ZeroBlock(void* b, int size)
	{
		// The count is in bytes, not in fields: sizeof(CNetRoofCrease) is 16, so a crease record
		// gets 16 single-byte writes, i running from 0 to 15.
		for (int i = 0; i < size; i++)
		{
			((byte*)b)[i] = 0;
		}
		// Returning the same address means the Construct methods need no local variable and no
		// second statement.
		return b;
	}

	/// <summary>
	/// Every RoofCrease getter ignores p and returns a fixed value: 0.0 for doubles, 0 for ints,
	/// false for bools and null for char* text. Because p is never dereferenced, the result is the
	/// same for a fresh record, a filled one or a null pointer, and a value written elsewhere into
	/// the record never shows up here.
	/// </summary>
	internal unsafe static double RoofCrease_GetPitch(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetAngle(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetEavesAbout(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetEavesAbout2(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetEavesAboutCirca(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetEavesNiveau(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetEavesNiveauFest(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetProfilWidth(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetProfilHeight(CNetRoofCrease* p) => 0.0;
	internal unsafe static bool RoofCrease_GetProfilWidthFix(CNetRoofCrease* p) => false;
	internal unsafe static double RoofCrease_GetRafterCutAngle(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetRafterCutAngle2(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetRafterCutLen(CNetRoofCrease* p) => 0.0;
	/// <summary>
	/// The 0 returned here, cast to RoofCreaseW.eRafterHeadTyp, gives perp, its first member.
	/// </summary>
	internal unsafe static int RoofCrease_GetRafterHeadTyp(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetRafterHeight(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetRafterSecTyp(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetRafterWidth(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetRafterWithSecCut(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetRidgeBackCut(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetRidgePlan(CNetRoofCrease* p) => 0;
	/// <summary>
	/// The 0 returned here, cast to RoofCreaseW.eRidgeTyp, gives ertCross.
	/// </summary>
	internal unsafe static int RoofCrease_GetRidgeTyp(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetReferenceDistance(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetReferenceHeight(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetCreaseItem(CNetRoofCrease* p) => 0;
	internal unsafe static bool RoofCrease_GetWithRafter(CNetRoofCrease* p) => false;
	internal unsafe static int RoofCrease_GetWRoofIndex(CNetRoofCrease* p) => 0;
	internal unsafe static int RoofCrease_GetVergeArt(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetVergeOffset_Ridge(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetVergeOffset_Right(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetRidgeLapDiameter(CNetRoofCrease* p) => 0.0;
	/// <summary>
	/// The 0 returned here, cast to RoofCreaseW.eRidgeLapSide, gives erlsLeft.
	/// </summary>
	internal unsafe static int RoofCrease_GetRidgeLapSide(CNetRoofCrease* p) => 0;
	internal unsafe static bool RoofCrease_GetCreateRidgeLapBoring(CNetRoofCrease* p) => false;
	internal unsafe static double RoofCrease_GetSightRafterWidth(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetSightRafterHeight(CNetRoofCrease* p) => 0.0;
	internal unsafe static int RoofCrease_GetSightRafterSecTyp(CNetRoofCrease* p) => 0;
	internal unsafe static int RoofCrease_GetSightRidgeTyp(CNetRoofCrease* p) => 0;
	internal unsafe static double RoofCrease_GetSightRidgeBackCut(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetSightRafterDistance(CNetRoofCrease* p) => 0.0;
	internal unsafe static bool RoofCrease_GetSightRoof(CNetRoofCrease* p) => false;
	internal unsafe static double RoofCrease_GetSightEavesAbout(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetRafterOverhang(CNetRoofCrease* p) => 0.0;
	internal unsafe static bool RoofCrease_GetWithRafterOverhang(CNetRoofCrease* p) => false;
	/// <summary>
	/// The text getters return a null pointer, not a pointer to an empty string, so a caller must
	/// test for null before reading characters; Marshal.PtrToStringUni on IntPtr.Zero gives a null
	/// string.
	/// </summary>
	internal unsafe static char* RoofCrease_GetRafterProfile(CNetRoofCrease* p) => null;
	internal unsafe static char* RoofCrease_GetRafterMaterial(CNetRoofCrease* p) => null;
	internal unsafe static char* RoofCrease_GetSightRafterMaterial(CNetRoofCrease* p) => null;
	internal unsafe static char* RoofCrease_GetEavesCladding(CNetRoofCrease* p) => null;
	internal unsafe static bool RoofCrease_GetWithSecondRidgeCut(CNetRoofCrease* p) => false;
	internal unsafe static double RoofCrease_GetRidgeCutAngle(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetRidgeCutLength(CNetRoofCrease* p) => 0.0;
	internal unsafe static double RoofCrease_GetRidgeCutAngle1(CNetRoofCrease* p) => 0.0;
	/// <summary>
	/// Allocates size bytes with Marshal.AllocHGlobal, which throws OutOfMemoryException when it
	/// fails. The memory is not zeroed and is not tracked by the garbage collector, so a Construct
	/// call must come before any read and a matching delete must release it.
	/// </summary>
	internal unsafe static void* @new(ulong size) => Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
	internal unsafe static CNetRoofCrease* RoofCrease_Construct(CNetRoofCrease* p) => (CNetRoofCrease*)Module1.ZeroBlock(p, sizeof(CNetRoofCrease));
	/// <summary>
	/// size is ignored, because FreeHGlobal needs only the address. p must come from one of the
	/// AllocHGlobal-based allocators in this document and may be freed only once; FreeHGlobal does
	/// nothing for IntPtr.Zero.
	/// </summary>
	internal unsafe static void delete(void* p, ulong size)
	{
		Marshal.FreeHGlobal(new IntPtr(p));
	}

	/// <summary>
	/// Section getters return 0 whatever the record holds, so the overhangs read 0.0 and both IDs
	/// read 0.
	/// </summary>
	internal unsafe static double RoofSection_GetOverhangLeft(CNetRoofSection* p) => 0.0;
	internal unsafe static double RoofSection_GetOverhangRight(CNetRoofSection* p) => 0.0;
	internal unsafe static int RoofSection_GetRefID(CNetRoofSection* p) => 0;
	internal unsafe static int RoofSection_GetNcTreeNodeID(CNetRoofSection* p) => 0;
	/// <summary>
	/// Clears the 16 bytes of a CNetRoofSection and returns p.
	/// </summary>
	internal unsafe static CNetRoofSection* RoofSection_Construct(CNetRoofSection* p) => (CNetRoofSection*)Module1.ZeroBlock(p, sizeof(CNetRoofSection));
	/// <summary>
	/// Does nothing and frees nothing. The block still has to go through delete after this call.
	/// </summary>
	internal unsafe static void RoofSection_Destruct(CNetRoofSection* p)
	{
	}

	/// <summary>
	/// Leaves the 8-byte beam record and its memory untouched; freeing stays with delete.
	/// </summary>
	internal unsafe static void BeamElement_Destruct(CNetBeamElement* p)
	{
	}

	/// <summary>
	/// Each BeamElement setter discards its argument and each getter returns a constant. For
	/// example, after BeamElement_SetSizeY(p, 120.0) a call to BeamElement_GetSizeY(p) still gives
	/// 0.0, so a value cannot be round-tripped through these calls.
	/// </summary>
	internal unsafe static double BeamElement_GetSizeY(CNetBeamElement* p) => 0.0;
	internal unsafe static void BeamElement_SetSizeY(CNetBeamElement* p, double a1)
	{
	}

	internal unsafe static double BeamElement_GetSizeZ(CNetBeamElement* p) => 0.0;
	internal unsafe static void BeamElement_SetSizeZ(CNetBeamElement* p, double a1)
	{
	}

	/// <summary>
	/// Machine and layer read as 0 even after SetMachine or SetLayer with any other value.
	/// </summary>
	internal unsafe static int BeamElement_GetMachine(CNetBeamElement* p) => 0;
	internal unsafe static void BeamElement_SetMachine(CNetBeamElement* p, int a1)
	{
	}

	internal unsafe static int BeamElement_GetLayer(CNetBeamElement* p) => 0;
	internal unsafe static void BeamElement_SetLayer(CNetBeamElement* p, int a1)
	{
	}

	/// <summary>
	/// CNetBeamElement has Size 8, so only 8 bytes are zeroed here, against 16 for most other
	/// records.
	/// </summary>
	internal unsafe static CNetBeamElement* BeamElement_Construct(CNetBeamElement* p) => (CNetBeamElement*)Module1.ZeroBlock(p, sizeof(CNetBeamElement));
	/// <summary>
	/// Wall getters ignore p. Thickness and height read 0.0, every ID and index reads 0, and the
	/// show and create flags read false.
	/// </summary>
	internal unsafe static double Wall_GetThickness(CNetWall* p) => 0.0;
	internal unsafe static double Wall_GetHeight(CNetWall* p) => 0.0;
	internal unsafe static bool Wall_GetWallInfPur(CNetWall* p) => false;
	internal unsafe static int Wall_GetRoofStyleID(CNetWall* p) => 0;
	internal unsafe static int Wall_GetWallTreeID(CNetWall* p) => 0;
	internal unsafe static int Wall_GetSectionIndex(CNetWall* p) => 0;
	internal unsafe static bool Wall_GetShowWall(CNetWall* p) => false;
	internal unsafe static bool Wall_GetCreateWall(CNetWall* p) => false;
	/// <summary>
	/// Clears the 16 bytes of a CNetWall and returns p.
	/// </summary>
	internal unsafe static CNetWall* Wall_Construct(CNetWall* p) => (CNetWall*)Module1.ZeroBlock(p, sizeof(CNetWall));
}

internal static class NativeMethods
{
	/// <summary>
	/// Batten getters return 0.0, 0 or false whatever p is, so every distance, thickness and offset
	/// reads 0.0 and the create flag reads false.
	/// </summary>
	internal unsafe static double Battens_GetBattensDistanceFast(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetBattensDistance(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetRoofDistance(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetRidgeDistance(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetLastDistance(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetFirstDistance(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetBattenWidth(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetBattenHeight(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetPawning(CNetBattens* p) => 0.0;
	internal unsafe static int Battens_GetEavesTyp(CNetBattens* p) => 0;
	internal unsafe static int Battens_GetRoofingTile(CNetBattens* p) => 0;
	internal unsafe static int Battens_GetFirstBattenPosition(CNetBattens* p) => 0;
	internal unsafe static bool Battens_GetIsBattensCreate(CNetBattens* p) => false;
	internal unsafe static bool Battens_GetIsEavesCirca(CNetBattens* p) => false;
	/// <summary>
	/// The layer, tile, index and material names come back as null pointers, so callers must test
	/// for null before converting them to strings.
	/// </summary>
	internal unsafe static char* Battens_GetRoofLayerName(CNetBattens* p) => null;
	internal unsafe static double Battens_GetThickVis(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetThickInvis(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetThickInsul(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetThickSubBat(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetThickRoof(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetCladdingWidth(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetOffsetVis(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetOffsetInvis(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetOffsetInsul(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetOffsetSubBat(CNetBattens* p) => 0.0;
	internal unsafe static char* Battens_GetRoofTileName(CNetBattens* p) => null;
	internal unsafe static char* Battens_GetAbsIdx(CNetBattens* p) => null;
	internal unsafe static char* Battens_GetRoofTileMatName(CNetBattens* p) => null;
	internal unsafe static double Battens_GetTileWidth(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetVergeLeft(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetVergeRight(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetSubBattenWidth(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetSightRoofCladdingWidth(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetSightRoofCladdingThick(CNetBattens* p) => 0.0;
	internal unsafe static char* Battens_GetRidgeTileType(CNetBattens* p) => null;
	internal unsafe static double Battens_GetRidgeTileHeight(CNetBattens* p) => 0.0;
	internal unsafe static double Battens_GetRidgeTileWidth(CNetBattens* p) => 0.0;
	/// <summary>
	/// Allocates with AllocHGlobal exactly as Module1.@new does. A block from either allocator can
	/// be released by either delete, because both end in FreeHGlobal.
	/// </summary>
	internal unsafe static void* @new(ulong size) => Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
	/// <summary>
	/// Zeroes the 16 bytes of a CNetBattens in place and returns the same pointer.
	/// </summary>
	internal unsafe static CNetBattens* Battens_Construct(CNetBattens* p) => (CNetBattens*)Module1.ZeroBlock(p, sizeof(CNetBattens));
	/// <summary>
	/// size is not used. p must come from AllocHGlobal and be freed only once.
	/// </summary>
	internal unsafe static void delete(void* p, ulong size)
	{
		Marshal.FreeHGlobal(new IntPtr(p));
	}

	/// <summary>
	/// Purlin getters ignore p. The name, material, profile and planning strings come back as null
	/// pointers, numbers as 0 or 0.0 and flags as false.
	/// </summary>
	internal unsafe static char* Purlin_GetName(CNetPurlin* p) => null;
	internal unsafe static double Purlin_GetAngle(CNetPurlin* p) => 0.0;
	internal unsafe static int Purlin_GetArt(CNetPurlin* p) => 0;
	internal unsafe static int Purlin_GetAlongCut(CNetPurlin* p) => 0;
	internal unsafe static double Purlin_GetHeight(CNetPurlin* p) => 0.0;
	internal unsafe static double Purlin_GetBasicSize(CNetPurlin* p) => 0.0;
	internal unsafe static bool Purlin_GetIsMansard(CNetPurlin* p) => false;
	internal unsafe static double Purlin_GetPositionHeight(CNetPurlin* p) => 0.0;
	internal unsafe static bool Purlin_GetPurlinCreate(CNetPurlin* p) => false;
	internal unsafe static bool Purlin_GetKerfBorder(CNetPurlin* p) => false;
	internal unsafe static double Purlin_GetUpWood(CNetPurlin* p) => 0.0;
	internal unsafe static double Purlin_GetWidth(CNetPurlin* p) => 0.0;
	internal unsafe static int Purlin_GetUpWoodIndex(CNetPurlin* p) => 0;
	internal unsafe static int Purlin_GetCNC(CNetPurlin* p) => 0;
	internal unsafe static int Purlin_GetFix(CNetPurlin* p) => 0;
	internal unsafe static bool Purlin_GetKerfForSightRafter(CNetPurlin* p) => false;
	internal unsafe static char* Purlin_GetMaterial(CNetPurlin* p) => null;
	internal unsafe static char* Purlin_GetProfilString(CNetPurlin* p) => null;
	internal unsafe static char* Purlin_GetPlanningString(CNetPurlin* p) => null;
	internal unsafe static bool Purlin_GetAufdopplerUnderPurlin(CNetPurlin* p) => false;
	/// <summary>
	/// The count is 0, so a loop from 0 to Purlin_GetAufdopplerCount calls Purlin_GetAufdoppler
	/// zero times.
	/// </summary>
	internal unsafe static int Purlin_GetAufdopplerCount(CNetPurlin* p) => 0;
	/// <summary>
	/// Returns 0 for any a1, whether negative, zero or large; no bounds check is made because
	/// nothing is read.
	/// </summary>
	internal unsafe static int Purlin_GetAufdoppler(CNetPurlin* p, int a1) => 0;
	/// <summary>
	/// Clears the 16 bytes of a CNetPurlin and returns p.
	/// </summary>
	internal unsafe static CNetPurlin* Purlin_Construct(CNetPurlin* p) => (CNetPurlin*)Module1.ZeroBlock(p, sizeof(CNetPurlin));
	/// <summary>
	/// Does nothing; the memory is released only by delete.
	/// </summary>
	internal unsafe static void Purlin_Destruct(CNetPurlin* p)
	{
	}
}

internal static class RoofNative
{
	/// <summary>
	/// Ridge strap getters ignore p. Type, art and position read 0, sizes and diameters read 0.0,
	/// and every check and create flag reads false.
	/// </summary>
	internal unsafe static int GetRidgeStrapsTyp(CNetRidgeStraps* p) => 0;
	internal unsafe static int GetRidgeStrapsArt(CNetRidgeStraps* p) => 0;
	internal unsafe static int GetRidgeStrapsPosition(CNetRidgeStraps* p) => 0;
	internal unsafe static double GetRidgeStrapsHeight(CNetRidgeStraps* p) => 0.0;
	internal unsafe static double GetRidgeStrapsWidth(CNetRidgeStraps* p) => 0.0;
	internal unsafe static double GetRidgeStrapsGroove(CNetRidgeStraps* p) => 0.0;
	internal unsafe static double GetRidgeStrapsUpHeight(CNetRidgeStraps* p) => 0.0;
	internal unsafe static double GetRidgeStrapsBackCut(CNetRidgeStraps* p) => 0.0;
	internal unsafe static double GetRidgeStrapsRidgeBack(CNetRidgeStraps* p) => 0.0;
	internal unsafe static bool GetRidgeStrapsIsCreate(CNetRidgeStraps* p) => false;
	internal unsafe static bool GetRidgeStrapsCheckRafter(CNetRidgeStraps* p) => false;
	internal unsafe static bool GetRidgeStrapsCheckPurlin(CNetRidgeStraps* p) => false;
	internal unsafe static double GetRidgeStrapsDiameterRafter(CNetRidgeStraps* p) => 0.0;
	internal unsafe static double GetRidgeStrapsDiameterPurlin(CNetRidgeStraps* p) => 0.0;
	internal unsafe static bool GetRidgeStrapsCheckWithoutPurlin(CNetRidgeStraps* p) => false;
	/// <summary>
	/// Same AllocHGlobal allocation under a capitalised name. The memory is uninitialised until the
	/// matching Construct call clears it.
	/// </summary>
	internal unsafe static void* New(ulong size) => Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
	/// <summary>
	/// Clears the 16 bytes of a CNetRidgeStraps and returns p.
	/// </summary>
	internal unsafe static CNetRidgeStraps* ConstructRidgeStraps(CNetRidgeStraps* p) => (CNetRidgeStraps*)Module1.ZeroBlock(p, sizeof(CNetRidgeStraps));
	internal unsafe static void Delete(void* p, ulong size)
	{
		Marshal.FreeHGlobal(new IntPtr(p));
	}

	/// <summary>
	/// Eaves board sizes read 0.0 and its create flag reads false.
	/// </summary>
	internal unsafe static double GetEavesBoardWidth(CNetEavesBoard* p) => 0.0;
	internal unsafe static double GetEavesBoardHeight(CNetEavesBoard* p) => 0.0;
	internal unsafe static double GetEavesBoardTopMeasure(CNetEavesBoard* p) => 0.0;
	internal unsafe static double GetEavesBoardRoofDistance(CNetEavesBoard* p) => 0.0;
	internal unsafe static bool GetEavesBoardIsCreate(CNetEavesBoard* p) => false;
	/// <summary>
	/// Clears the 16 bytes of a CNetEavesBoard and returns p.
	/// </summary>
	internal unsafe static CNetEavesBoard* ConstructEavesBoard(CNetEavesBoard* p) => (CNetEavesBoard*)Module1.ZeroBlock(p, sizeof(CNetEavesBoard));
	/// <summary>
	/// Eaves point getters return 0.0 for positions and distances, 0 for the type and tile count,
	/// and false for every flag.
	/// </summary>
	internal unsafe static double GetEavesPointX(CNetEavesPoint* p) => 0.0;
	internal unsafe static double GetEavesPointOverHang(CNetEavesPoint* p) => 0.0;
	internal unsafe static double GetEavesPointOverHangCirca(CNetEavesPoint* p) => 0.0;
	internal unsafe static int GetEavesPointOverHangTyp(CNetEavesPoint* p) => 0;
	internal unsafe static int GetEavesPointCountTile(CNetEavesPoint* p) => 0;
	internal unsafe static bool GetEavesPointComputeAboutTileCount(CNetEavesPoint* p) => false;
	internal unsafe static bool GetEavesPointCreateBattens(CNetEavesPoint* p) => false;
	internal unsafe static bool GetEavesPointTakeOverSpaceing(CNetEavesPoint* p) => false;
	internal unsafe static bool GetEavesPointDisXWithoutVergeLeft(CNetEavesPoint* p) => false;
	internal unsafe static bool GetEavesPointDisXWithVergeRight(CNetEavesPoint* p) => false;
	internal unsafe static double GetEavesPointVergeTileLeft(CNetEavesPoint* p) => 0.0;
	internal unsafe static double GetEavesPointVergeTileRight(CNetEavesPoint* p) => 0.0;
	internal unsafe static double GetEavesPointFirstBatDis(CNetEavesPoint* p) => 0.0;
	internal unsafe static double GetEavesPointBatDis(CNetEavesPoint* p) => 0.0;
	internal unsafe static double GetEavesPointDisplacement(CNetEavesPoint* p) => 0.0;
	/// <summary>
	/// Clears the 16 bytes of a CNetEavesPoint and returns p.
	/// </summary>
	internal unsafe static CNetEavesPoint* ConstructEavesPoint(CNetEavesPoint* p) => (CNetEavesPoint*)Module1.ZeroBlock(p, sizeof(CNetEavesPoint));
	/// <summary>
	/// Projecting-edge bolt and depth measures read 0.0 and IsCreate reads false.
	/// </summary>
	internal unsafe static double GetProjectingEdgeBoltDiameter(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeBoltHead(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeBoltMother(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeBoltMotherHeadDiameter(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeDepthBottom(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeDepthTop(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeHeight(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeLength(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeLengthBottom(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeLengthTop(CNetProjectingEdge* p) => 0.0;
	internal unsafe static double GetProjectingEdgeWidth(CNetProjectingEdge* p) => 0.0;
	internal unsafe static bool GetProjectingEdgeIsCreate(CNetProjectingEdge* p) => false;
	/// <summary>
	/// Clears the 16 bytes of a CNetProjectingEdge and returns p.
	/// </summary>
	internal unsafe static CNetProjectingEdge* ConstructProjectingEdge(CNetProjectingEdge* p) => (CNetProjectingEdge*)Module1.ZeroBlock(p, sizeof(CNetProjectingEdge));
	/// <summary>
	/// Grid tile getters read 0.0 for distances and 0 for the count. The 0 from
	/// GetGridTileHalfTileSide, cast to RoofGridTileW.eHalfTileSide, gives side_left.
	/// </summary>
	internal unsafe static double GetGridTileEdgeDistanceLeft(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileEdgeDistanceRight(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileTileDistanceMin(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileTileDistanceMax(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileTileDistance(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileDisRefPointLeft(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileDisRefPointRight(CNetGridTile* p) => 0.0;
	internal unsafe static double GetGridTileHalfTileDistance(CNetGridTile* p) => 0.0;
	internal unsafe static int GetGridTileCountTile(CNetGridTile* p) => 0;
	internal unsafe static int GetGridTileHalfTileSide(CNetGridTile* p) => 0;
	internal unsafe static bool GetGridTileCreateHalfTile(CNetGridTile* p) => false;
	internal unsafe static bool GetGridTileTile(CNetGridTile* p) => false;
	internal unsafe static bool GetGridTileIsCreate(CNetGridTile* p) => false;
	/// <summary>
	/// Clears the 16 bytes of a CNetGridTile and returns p.
	/// </summary>
	internal unsafe static CNetGridTile* ConstructGridTile(CNetGridTile* p) => (CNetGridTile*)Module1.ZeroBlock(p, sizeof(CNetGridTile));
}

public partial struct CNetCollarBeam
{
	public unsafe CNetCollarBeam* Construct()
	{
		fixed (CNetCollarBeam* p = &this)
		{
			return (CNetCollarBeam*)Module1.ZeroBlock(p, sizeof(CNetCollarBeam));
		}
	}

	/// <summary>
	/// Collar beam getters do not read _data. They return 0, 0.0 or false whether or not Construct
	/// has run.
	/// </summary>
	public int GetTyp() => 0;
	public int GetArt() => 0;
	public int GetPosition() => 0;
	public int GetPurlinNumber() => 0;
	public double GetHeight() => 0.0;
	public double GetWidth() => 0.0;
	public double GetGroove() => 0.0;
	public double GetUpHeight() => 0.0;
	public double GetBackCut() => 0.0;
	public double GetBackCutOpposide() => 0.0;
	public double GetRidgeBack() => 0.0;
	public bool GetIsCreate() => false;
	public bool GetCheckCollar_Pur() => false;
	public bool GetCheckCollar_Rafter() => false;
	public double GetDiameter_C_Pur() => 0.0;
	public double GetDiameter_C_Raf() => 0.0;
	public bool GetCheckCollar_Without_Pur() => false;
	public bool GetCreateInsul() => false;
	public bool GetBorderInsul() => false;
}

public partial struct CNetRoofPartialBase
{
	/// <summary>
	/// pRoof is not used; the call only zeroes this record's 16 bytes and returns its pinned
	/// address.
	/// </summary>
	public unsafe CNetRoofPartialBase* Construct(void* pRoof)
	{
		fixed (CNetRoofPartialBase* p = &this)
		{
			return (CNetRoofPartialBase*)Module1.ZeroBlock(p, sizeof(CNetRoofPartialBase));
		}
	}

	/// <summary>
	/// Returns a null pointer, not empty text.
	/// </summary>
	public unsafe char* GetPlanningString() => null;
}

public partial struct CNetRoof
{
	/// <summary>
	/// Zeroes the 16-byte roof record in place and returns its address. The rule about the pointer
	/// outliving fixed is the same as for CNetCollarBeam.Construct.
	/// </summary>
	public unsafe CNetRoof* Construct()
	{
		fixed (CNetRoof* p = &this)
		{
			return (CNetRoof*)Module1.ZeroBlock(p, sizeof(CNetRoof));
		}
	}

	/// <summary>
	/// Neither Destroy nor SetSurfacesForSightRoof changes the record or frees memory.
	/// </summary>
	public void Destroy()
	{
	}

	public void SetSurfacesForSightRoof()
	{
	}

	/// <summary>
	/// Roof-level getters ignore _data and return 0.0, 0 or false.
	/// </summary>
	public double GetAngleRafterHeight() => 0.0;
	public double GetAngleRafterWidth() => 0.0;
	public double GetMaxRafterDistance() => 0.0;
	public double GetNiveau() => 0.0;
	public int GetPurlinHeadTyp() => 0;
	public bool GetWithEavesBreak() => false;
	public bool GetWindowsHeightFix() => false;
	public double GetWallDistance() => 0.0;
	public bool GetFixToWall() => false;
}

namespace MCppRoof
{
	public partial class RoofCreaseW { private void TransData() { } }
	public partial class RoofSectionW
	{
		/// <summary>
		/// Has an empty body, so values held by the section wrapper reach no record.
		/// </summary>
		private void TransData() { }

		/// <summary>
		/// A new crease; the native section that would hold it is not here.
		/// </summary>
		public RoofCreaseW NewCrease() => new RoofCreaseW();
	}
	public partial class RoofBattensW { private void TransData() { } }
	public partial class RoofPurlinW { private void TransData() { } }
	public partial class RoofCollarBeamW { private void TransData() { } }
	public partial class RoofRidgeStrapsW { private void TransData() { } }
	public partial class RoofEavesPointW { private void TransData() { } }
	public partial class RoofGridTileW { private void TransData() { } }
	public partial class RoofProjectingEdgeW { private void TransData() { } }
	public partial class RoofEavesBoardW { private void TransData() { } }
	public partial class RoofWallW
	{
		/// <summary>
		/// Both wall methods have empty bodies.
		/// </summary>
		private void TransData() { }
		private void SetWallTreeID() { }
	}
	public partial class RoofPartialBaseW
	{
		/// <summary>
		/// Has an empty body, like the other wrappers' TransData.
		/// </summary>
		private void TransData() { }

		/// <summary>
		/// Without the kernel a partial roof has empty sections: no creases, an empty reference
		/// line.
		/// </summary>
		public RoofSectionW GetRoofSectionLeft() => new RoofSectionW();
	}
	public partial class RoofStyleW
	{
		/// <summary>
		/// Has an empty body, so the style's values are not copied anywhere.
		/// </summary>
		private void TransData() { }

		/// <summary>
		/// A partial roof over this style; the kernel that would lay it along the reference lines
		/// is not here.
		/// </summary>
		public RoofPartialBaseW NewPartialRoofStyle(int typ, EqRayW reflineLeft, EqRayW reflineRight) => new RoofPartialBaseW(this.GetStyleDataPtr());

		/// <summary>
		/// No wall is created without the kernel: the index is -1.
		/// </summary>
		public int NewWall(double thickness, double height, bool wallInfPur, EqRayW ray) => -1;
		/// <summary>
		/// The coordinate overload also returns -1 and ignores all its arguments, so a caller that
		/// tests the index for being 0 or more treats the wall as not created.
		/// </summary>
		public int NewWall(double thickness, double height, bool wallInfPur, double x1, double y1, double x2, double y2) => -1;
		/// <summary>
		/// Ignores all five values and returns false. A later WallInfo() still returns a new, empty
		/// RoofWallW.
		/// </summary>
		public bool SetWallInfo(double dHeight, double dThickness, bool bWallInfPur, bool bShowWall, bool bCreateWall) => false;
	}
}

namespace MCppRoof
{
	// Further entry points of the roof kernel that 023 and 029 call. Without the kernel a roof
	// has no partial roofs, sections, creases, walls or surfaces: counts are 0, lookups give
	// null, lists come back empty, the wall settings are an empty wall, computations and dialogs
	// do nothing and answer false.
	public partial class RoofStyleW
	{
		/// <summary>
		/// With CntPartials at 0, a loop from 0 to CntPartials() never calls GetPartialRoof. A
		/// direct call with any i returns null.
		/// </summary>
		public int CntPartials() => 0;
		public RoofPartialBaseW GetPartialRoof(int i) => null;
		/// <summary>
		/// CntWalls gives 0, and both GetWallPtr overloads return null for any index, with or
		/// without dormers.
		/// </summary>
		public int CntWalls() => 0;
		public RoofWallW GetWallPtr(int i) => null;
		public RoofWallW GetWallPtr(int i, bool bWithDormer) => null;
		/// <summary>
		/// Returns a new RoofWallW on every call, so changes made to one result are not seen by the
		/// next call.
		/// </summary>
		public RoofWallW WallInfo() => new RoofWallW();
		public void DeleteWalls() { }
		public int CntSurfaces() => 0;
		/// <summary>
		/// Returns a new, empty array for any i rather than null, so callers can iterate the result
		/// without a null check.
		/// </summary>
		public RoofSurfaceArrayW GetSurfaces(int i) => new RoofSurfaceArrayW();
		/// <summary>
		/// Both FindRoofSection overloads return null for any ID or line, so callers must test the
		/// result.
		/// </summary>
		public RoofSectionW FindRoofSection(int lSectionID) => null;
		public RoofSectionW FindRoofSection(EqRayW line) => null;
		/// <summary>
		/// Returns null, while RoofSectionW.GetRefline returns a new EqRayW, so the two ray getters
		/// need different handling.
		/// </summary>
		public EqRayW GetRefLineAB(int i) => null;
		public double GetPitch(int i) => 0.0;
		public bool IsDormer => false;
		/// <summary>
		/// Returns false for every roof. The three computation methods after it change nothing.
		/// </summary>
		public bool Compute() => false;
		public void ComputeSurfaces() { }
		public void ComputeRafterAutomatic() { }
		public void CreateFromIni() { }
		/// <summary>
		/// Returns null for any input, including an empty array.
		/// </summary>
		public static RoofStyleW Conflate(RoofStyleArrayW roofs) => null;
		/// <summary>
		/// Returns a new Matrix43W and leaves the roof where it is; typ, x, y and angle are
		/// ignored.
		/// </summary>
		public Matrix43W Move(int typ, double x, double y, double angle) => new Matrix43W();
		/// <summary>
		/// Returns false for any path and name, so nothing is read.
		/// </summary>
		public bool ReadIniFromFile(string path, string name) => false;
		public void ReadFromXmlString(string xml, int version) { }
		/// <summary>
		/// Returns an empty string, not null. Feeding it back through ReadFromXmlString changes
		/// nothing, since that method ignores its input.
		/// </summary>
		public string GetXMLString() => "";
		public void ReadAdjustmentAndTransferToRoof(string path) { }
		public void SetRoofTypName(string name) { }
		public void SetRoofTypFileName(string fileName) { }
		public void SetWallTypeName(string name) { }
		/// <summary>
		/// Returns an empty string even right after SetWallTypeName with any name.
		/// </summary>
		public string GetWallTypeName() => "";
		/// <summary>
		/// IniFileCreate answers false, IniFileAdd and IniFileClear keep nothing, and
		/// IniFileReadLine returns null for both values of bFirst, so a read loop that stops at
		/// null ends on its first call.
		/// </summary>
		public bool IniFileCreate(bool bRead) => false;
		public void IniFileAdd(string line) { }
		public void IniFileClear() { }
		public string IniFileReadLine(bool bFirst) => null;

		/// <summary>
		/// A new style with the attributes of src; the native roof values are not copied.
		/// </summary>
		public static RoofStyleW Clone(RoofStyleW src)
		{
			// The copy is a new wrapper, not src itself, so setting attributes on roof cannot
			// change the object the loop is reading from. A null src throws NullReferenceException
			// at src.AttribsCnt().
			RoofStyleW roof = new RoofStyleW();
			// AttribsCnt is called again on each pass: for a src with 3 attributes it runs 4
			// times, and indices 0, 1 and 2 are copied.
			for (int i = 0; i < src.AttribsCnt(); i++)
			{
				// Name and value are taken at the same index, so pairs stay matched in src's
				// order.
				roof.AttribSet(src.AttribGetName(i), src.AttribGetVal(i));
			}
			return roof;
		}
	}
	public partial class RoofSectionW
	{
		/// <summary>
		/// CntCreases gives 0 and GetCrease returns null for any index.
		/// </summary>
		public int CntCreases() => 0;
		public RoofCreaseW GetCrease(int i) => null;
		/// <summary>
		/// Returns false and copies nothing, for bAll true or false.
		/// </summary>
		public bool CopyCrease(RoofSectionW src, bool bAll) => false;
		/// <summary>
		/// Each call returns a new EqRayW. SetRefline ignores its argument, so GetRefline after
		/// SetRefline(r) does not return r.
		/// </summary>
		public EqRayW GetRefline() => new EqRayW();
		public void SetRefline(EqRayW refline) { }
		/// <summary>
		/// Returns a new, empty array of dormers. AddDormer returns null and adds nothing, so the
		/// next GetDormers is still empty.
		/// </summary>
		public RoofStyleArrayW GetDormers() => new RoofStyleArrayW();
		public RoofStyleW AddDormer(double x, double width, RoofStyleW dormer) => null;
	}
	public partial class RoofCreaseW
	{
		/// <summary>
		/// Members take the values 0 to 3 in order: perp 0, plumb 1, stand 2, vert 3.
		/// </summary>
		public enum eRafterHeadTyp { perp, plumb, stand, vert }
		/// <summary>
		/// ertCross is 0 and ertParallel is 1.
		/// </summary>
		public enum eRidgeTyp { ertCross, ertParallel }
		/// <summary>
		/// erlsLeft is 0 and erlsRight is 1.
		/// </summary>
		public enum eRidgeLapSide { erlsLeft, erlsRight }

		/// <summary>
		/// No parent is reported, so code that walks from a crease to its partial roof gets null.
		/// </summary>
		public RoofPartialBaseW ParentPartial => null;
		/// <summary>
		/// The eaves point, purlin and collar counts are all 0. The Get and New methods for these
		/// parts return null.
		/// </summary>
		public int CntEavesPoint() => 0;
		public RoofEavesPointW GetEavesPoint(int i) => null;
		public RoofEavesPointW NewEavesPoint() => null;
		public int CntPurlin() => 0;
		public RoofPurlinW GetPurlin(int i) => null;
		public RoofPurlinW NewPurlin() => null;
		public RoofPurlinW GetRidgePurlin() => null;
		public RoofPurlinW GetInfPurlin() => null;
		/// <summary>
		/// Returns 0 and fills neither purlin nor tree, whatever typ, art, height, pos and width
		/// are.
		/// </summary>
		public int CreateTemplatePurlin(int typ, int art, double height, int pos, RoofPurlinW purlin, NCTreeStructW tree, double width) => 0;
		public int CntCollar() => 0;
		public RoofCollarBeamW GetCollarBeam(int i) => null;
		public RoofCollarBeamW NewCollarBeam() => null;
		/// <summary>
		/// Battens, ridge straps, eaves board and grid tile all come back null and must be tested
		/// before use.
		/// </summary>
		public RoofBattensW GetBattens() => null;
		public bool ShowBattensDialog(bool bModal) => false;
		public RoofRidgeStrapsW GetRidgeStraps() => null;
		public RoofEavesBoardW GetEavesBoard() => null;
		public RoofGridTileW GetGridTile() => null;
		/// <summary>
		/// Both surface getters return a new, empty array. AddExternSurface ignores sur, so
		/// GetExternSurfaces right after it is still empty.
		/// </summary>
		public RoofSurfaceArrayW GetSurfaces() => new RoofSurfaceArrayW();
		public RoofSurfaceArrayW GetExternSurfaces() => new RoofSurfaceArrayW();
		public void AddExternSurface(RoofSurfaceW sur) { }
		public void ClearExternSurfaces() { }
		public EqRayW GetRefLineAB() => null;
		/// <summary>
		/// The rafter and grid line arrays are new and empty on every call. AddRafterAxis2D does
		/// not store beam.
		/// </summary>
		public EqRayArrayW GetRafterLines() => new EqRayArrayW();
		public BeamElementArrayW GetRafterAxisArray2D() => new BeamElementArrayW();
		public void AddRafterAxis2D(BeamElementW beam) { }
		public BeamElementArrayW GetGridRacingLinies2D() => new BeamElementArrayW();
		/// <summary>
		/// The rafter-automatic flag reads false and both angle sizes read 0.0.
		/// </summary>
		public bool GetWithRafterAutomatic() => false;
		public double GetAngleRafterWidth() => 0.0;
		public double GetAngleRafterHeight() => 0.0;
	}
	public partial class RoofPartialBaseW
	{
		/// <summary>
		/// Like the left side, this returns a new, empty section on every call, so two calls never
		/// give the same object.
		/// </summary>
		public RoofSectionW GetRoofSectionRight() => new RoofSectionW();
		public int GetStyleTyp() => 0;
		public bool IsDormer => false;
		public int ConflateTyp => 0;
		/// <summary>
		/// Both setters discard the value: after TreeID = 5, TreeID still reads 0, and StyleTreeID
		/// behaves the same way.
		/// </summary>
		public int TreeID { get => 0; set { } }
		public int StyleTreeID { get => 0; set { } }
		/// <summary>
		/// All three wing parameter properties return null, so callers must test them before
		/// reading widths or pitches.
		/// </summary>
		public WingParamW WingParam => null;
		public WingArcParamW WingArcParam => null;
		public WingParamBaseW WingParamBase => null;
		/// <summary>
		/// Shows nothing and returns false for any position and size. CreateTemplateComponents
		/// likewise returns false and leaves tree unchanged.
		/// </summary>
		public bool ShowDialog(int x, int y, int width, int height) => false;
		public bool CreateTemplateComponents(NCTreeStructW tree, bool bCreate, bool bAll) => false;
	}
	public partial class RoofStructureW
	{
		/// <summary>
		/// The cut and clear methods have empty bodies and do the same nothing for any roof ID and
		/// tolerance.
		/// </summary>
		public void CutRafter(int lRoofID) { }
		public void CutAngleRafter(int lRoofID) { }
		public void CutSightRafter(int lRoofID) { }
		public void CutPurlins(int lRoofID, double tol) { }
		public void CutCollarBeams(int lRoofID, bool bAll) { }
		public void ClearEdgeJoints(int lRoofID) { }
		/// <summary>
		/// The array and list results are new and empty for any roof and crease ID, never null.
		/// </summary>
		public BeamElementArrayW CreateCollarBeamArray(int lRoofID, int lCreaseID) => new BeamElementArrayW();
		public longArrayW CreateCollars(int lRoofID, int lCreaseID) => new longArrayW();
		public longArrayW GetCollarFldNodes(int lRoofID, int lCreaseID) => new longArrayW();
	}
	public partial class RoofWallW
	{
		/// <summary>
		/// The wall line is null and its length reads 0.0.
		/// </summary>
		public EqRayW GetStr() => null;
		public double GetWallLenght() => 0.0;
	}
	public partial class RoofCollarBeamW
	{
		/// <summary>
		/// AddAxis3D does not store beam, and each GetAxisArray3D call returns a new, empty array.
		/// </summary>
		public BeamElementArrayW GetAxisArray3D() => new BeamElementArrayW();
		public void AddAxis3D(BeamElementW beam) { }
	}
	public partial class RoofRidgeStrapsW
	{
		/// <summary>
		/// Behaves the same as the collar beam pair: nothing added here is returned later.
		/// </summary>
		public BeamElementArrayW GetAxisArray3D() => new BeamElementArrayW();
		public void AddAxis3D(BeamElementW beam) { }
	}
	public partial class RoofPurlinW
	{
		/// <summary>
		/// Returns null, so a purlin never reports a projecting edge.
		/// </summary>
		public RoofProjectingEdgeW GetProjectingEdge() => null;
	}
	public partial class RoofGridTileW
	{
		/// <summary>
		/// side_left is 0 and side_right is 1.
		/// </summary>
		public enum eHalfTileSide { side_left, side_right }
	}
	public partial class RoofSurfaceArrayW
	{
		/// <summary>
		/// Returns false for any tolerance and leaves the surfaces as they are.
		/// </summary>
		public bool AnalyseTheEdges(double tol) => false;
	}
	public partial class RoofSurfaceW
	{
		/// <summary>
		/// Returns null and does not add hole.
		/// </summary>
		public RoofSurfaceW AddHole(RoofSurfaceW hole) => null;
	}
	public partial class BeamElementArrayW
	{
		/// <summary>
		/// Leaves every coordinate as it is, whatever M holds.
		/// </summary>
		public void TransKoords(Matrix43W M) { }
	}
	public partial class WingParamBaseW
	{
		/// <summary>
		/// Both roof indexes read 0. GetBeamArray returns a new, empty array for any side.
		/// </summary>
		public int wRoofIndex_Left => 0;
		public int wRoofIndex_Right => 0;
		public BeamElementArrayW GetBeamArray(int side) => new BeamElementArrayW();
	}
	public partial class WingParamW
	{
		/// <summary>
		/// Every setter drops its value: after WidthLeft = 2.5, WidthLeft still reads 0.0, and the
		/// flags read false.
		/// </summary>
		public double WidthLeft { get => 0.0; set { } }
		public double WidthRight { get => 0.0; set { } }
		public double SectionWidthTop { get => 0.0; set { } }
		public bool WingLeftIsSupporting { get => false; set { } }
		public bool WingRightIsSupporting { get => false; set { } }
		public bool IsWidthTop { get => false; set { } }
		public double PitchLeft { get => 0.0; set { } }
		public double PitchRight { get => 0.0; set { } }
		public int WingSegment { get => 0; set { } }
	}
	public partial class WingArcParamW
	{
		/// <summary>
		/// The arc parameters read 0.0, and values set on them are discarded.
		/// </summary>
		public double Prick { get => 0.0; set { } }
		public double EavesHeight { get => 0.0; set { } }
		public double EavesOverhang { get => 0.0; set { } }
	}
	public partial class RoofAssW
	{
		/// <summary>
		/// Ignores path; no standard path is stored.
		/// </summary>
		public static void SetStandardPath(string path) { }
	}
}

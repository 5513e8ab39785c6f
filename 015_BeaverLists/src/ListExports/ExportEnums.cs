/*
 * Enumerations of value kinds used by list exports. Several add upper-case members, and some of
 * these alias earlier ones, such as BATTEN equal to batten.
 */
namespace BeaverLists.ListExports
{
	public enum eAreaWindowDoor { window = 0, door, T_WINDOW = 2, T_DOOR = 3 };

	public enum eCounts { window = 0, door, shiftercuts, T_WINDOW = 3, T_DOOR = 4, CNT_RAFTERS = 5 };

	public enum eMaterial
	{
		eNothing = 0,
		eNH,
		eBSH,
		eKVH,
		ePROFIL
	};

	public enum eRoofArea
	{
		tile = 0,
		Insul,
		InsulWithoutBeam,
		sight,
		rough,
		sum,
		apature,
		sightRoof,
		AREA_SURFACE = 8,
		AREA_VISUAL_SIDE = 9,
		AREA_ROOF = 10,
		AREA_INSULATION = 11,
		AREA_TILE = 12,
		AREA_OPENING = 13
	};

	public enum eRoofBatten { batten = 0, conter, CNTR_BATTEN = 2, BATTEN = batten };

	/// <summary>
	/// Numbering starts at 1, so roofBreak and its alias ROOF_BREAK are 9 and nill is 11, just
	/// before the explicit block from 12 to 19.
	/// </summary>
	public enum eRoofEdgesTyp
	{
		eaves = 1,
		vergeLeft,
		vergeRight,
		vergeOblique,
		ridge,
		hip,
		valley,
		suspens,
		roofBreak,
		opening,
		nill,
		ROOF_END_RIGHT = 12,
		ROOF_END_LEFT = 13,
		ROOF_END_OBLIQUE = 14,
		ROOF_EAVES = 15,
		ROOF_RIDGE = 16,
		ROOF_HIP = 17,
		ROOF_VALLEY = 18,
		ROOF_PERSON_DOOR_OUT = 19,
		ROOF_BREAK = roofBreak
	};

	public enum eWallData { scorpe = 0, area, holeVol, holearea, PERIMETER = 4, SURFACE_AREA = 5, VOIDS_LEN = 6, VOIDS_AREA = 7 };
}

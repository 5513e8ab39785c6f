namespace BeaverLists.ListExports
{
	public enum eAreaWindowDoor { window = 0, door };

	public enum eCounts { window = 0, door, shiftercuts };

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
		sightRoof
	};

	public enum eRoofBatten { batten = 0, conter };

	public enum eRoofEdgesTyp
	{
		/// <summary>
		/// Numbering starts at 1, not 0.
		/// </summary>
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
		nill
	};

	/// <summary>
	/// The spellings scorpe and holeVol are used as they stand; callers depend on these names.
	/// </summary>
	public enum eWallData { scorpe = 0, area, holeVol, holearea };
}

namespace MCppLink
{
	/// <summary>
	/// Tree structure codes and licence features that the views' array creation names. Their
	/// numbers are not part of this code base, so they are numbered below zero: no node of a real
	/// project matches them, and the licence grants none of the features.
	/// </summary>
	public static class MNC
	{
		public enum eStructType
		{
			Projekt = -1,
			Standort = -2,
			WWall = -3,
			W7RoofView = -4,
			W711CuttedRoofView = -5,
			W7RoofViewEx = -6,
			ProdUnit = -7,
			ProdCncFile = -8,
			S1RafterView = -9,
			S1TrufulBrd = -10,
		}

		public enum eSoundValue
		{
			CoverArray = -1,
			ADVWallViewArray = -2,
			SCWallViewArray = -3,
			ADVRoofViewArray = -4,
			SCScRoofViewArray = -5,
			AsAngleRafter = -6,
		}
	}
}

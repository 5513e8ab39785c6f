namespace MCppLink
{
	/// <summary>
	/// Object types of the view objects (filter numbers). Their numbers are not part of this code
	/// base, so they are numbered below zero: no object of a real project matches them.
	/// </summary>
	public enum OBJECT_TYPE
	{
		WWallView = -1,
		AS_GutterView = -2,
		AS_GutterBoardView = -3,
	}
}

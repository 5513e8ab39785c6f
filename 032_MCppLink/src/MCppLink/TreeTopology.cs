namespace MCppLink
{
	/// <summary>
	/// Steps up the tree from a part to the node that holds it, for NODE_GetParentID: a part lies
	/// directly in its construction plane.
	/// </summary>
	public static class TreeTopology
	{
		public const int Plane = 1;
	}
}

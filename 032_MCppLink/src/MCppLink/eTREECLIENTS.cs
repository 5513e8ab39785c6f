namespace MCppLink
{
	/// <summary>
	/// Client index of a group below the tree root (node 0). The project creates Building,
	/// Views and Layers there in this order, so the layer group is client 2.
	/// </summary>
	public enum eTREECLIENTS
	{
		TC_Layers = 2
	}
}

namespace ModuleLoading
{
	/// <summary>
	/// Marker type; its module is the one whose method tokens Module1 resolves.
	/// </summary>
	internal class ThisModule
	{
	}
}

namespace ArconInterface
{
	/// <summary>
	/// Summary description for IniSection.
	/// </summary>
	public class IniSection
	{
		public IniEntryCollection mEntrys = new IniEntryCollection();
		public string mName = "";
	}
}

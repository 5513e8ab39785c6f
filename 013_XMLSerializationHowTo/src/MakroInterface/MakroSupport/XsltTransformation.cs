namespace MakroInterface.MakroSupport
{
	/// <summary>
	/// One step of the Transformator: an XSLT file that turns a macro document of FromVersion into
	/// one of ToVersion.
	/// </summary>
	public class XsltTransformation
	{
		public int FromVersion;
		public int ToVersion;
		public string XsltPath;
	}
}

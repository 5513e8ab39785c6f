using System.Drawing;

namespace MakroInterface.Properties
{
	/// <summary>
	/// The icons of the macro tree. The art is not in the repository: both are blank placeholders.
	/// </summary>
	internal class Resources
	{
		private static Icon mFolder;
		private static Icon mDoc;

		internal static Icon folder
		{
			get { return mFolder ?? (mFolder = blank()); }
		}

		internal static Icon doc
		{
			get { return mDoc ?? (mDoc = blank()); }
		}

		private static Icon blank()
		{
			using (Bitmap bmp = new Bitmap(16, 16))
				return Icon.FromHandle(bmp.GetHicon());
		}
	}
}

namespace MakroInterface.MakroSupport
{
	/// <summary>
	/// One macro type: the shown name and the machine number that the macro tree gets.
	/// </summary>
	public class mType
	{
		public string Name;
		public int mMaschineNumber;

		public mType(string name, int maschineNumber)
		{
			Name = name;
			mMaschineNumber = maschineNumber;
		}
	}
}

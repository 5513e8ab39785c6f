using System.Collections.Generic;
using BeaverRes;

namespace MakroInterface.MakroSupport
{
	/// <summary>
	/// The macro types offered in the dialogs: the machine numbers that the import gives a macro
	/// (80260 macro, 44000 placed macro group, 30002 window, 30003 door).
	/// </summary>
	public class MakroTypes
	{
		public List<mType> MakroTypeList = new List<mType>();

		public MakroTypes(StringManager strMan)
		{
			add(strMan, "Makro", 80260);
			add(strMan, "MakroGruppe", 44000);
			add(strMan, "Fenster", 30002);
			add(strMan, "Tuer", 30003);
		}

		/// <summary>
		/// A key without text in the string table is shown as the key itself.
		/// </summary>
		private void add(StringManager strMan, string key, int maschineNumber)
		{
			string name = strMan != null ? strMan.GetString(key) : null;
			if (string.IsNullOrEmpty(name))
				name = key;
			MakroTypeList.Add(new mType(name, maschineNumber));
		}

		/// <summary>
		/// Index of the type with this machine number, -1 if there is none.
		/// </summary>
		public int findName(int maschineNumber)
		{
			return MakroTypeList.FindIndex(t => t.mMaschineNumber == maschineNumber);
		}

		/// <summary>
		/// Machine number of the type with this name, 0 if there is none.
		/// </summary>
		public int findMNr(string name)
		{
			mType t = MakroTypeList.Find(x => x.Name == name);
			return t != null ? t.mMaschineNumber : 0;
		}
	}
}

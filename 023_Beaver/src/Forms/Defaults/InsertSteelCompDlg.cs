/*
 * Defaults for inserting a steel component: cross-section size, profile and size names, material
 * name, machine number and material group.
 */
using BeaverDll.Common;
using DoubleEdit;

namespace Beaver.Forms.Defaults
{
	public class InsertSteelCompDlg
	{
		public double mdWidth = 20.0;

        public double mdHeight = 20.0;

        public string msSteelName = "HEA";

        public string msSteelTypeName = "HEA";

        public string msSteelSizeName = "200";

        public string msMaterialName = "St37";

        public int miMashineNumber = 10201;

        public int miMatGroup = 2;
	}
}

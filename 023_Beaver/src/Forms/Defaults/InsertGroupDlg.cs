/*
 * Holds a path for inserting groups; the constructor replaces the startup-path initializer with
 * Globals.mProgramPath.
 */
using BeaverDll.Common;
using System.Windows.Forms;

namespace Beaver.Forms.Defaults
{
	public class InsertGroupDlg
	{
		public string mElePath = Application.StartupPath;

		public InsertGroupDlg()
		{
			this.mElePath = Globals.mProgramPath;
		}
	}
}

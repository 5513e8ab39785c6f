using System.Diagnostics;
using System.IO;
using BeaverDll.Common;
using BeaverRes;

namespace Beaver.Intern
{
	/// <summary>
	/// Startet das Fernwartungsprogramm (TeamViewer QuickSupport), das im Programmordner liegt.
	/// Das Programm selbst gehört nicht zu diesem Quelltext; fehlt es, wird das gemeldet.
	/// </summary>
	public class LoadAndStartTeamViewer
	{
		private StringManager mStrMan;
		private const string mFileName = "TeamViewerQS.exe";

		public LoadAndStartTeamViewer(StringManager strMan)
		{
			mStrMan = strMan;
		}

		public void Start()
		{
			string path = Globals.mProgramPath + mFileName;
			if (File.Exists(path))
				Process.Start(path);
			else
				DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("FileNotFound") + ": " + path);
		}
	}
}

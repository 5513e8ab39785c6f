using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverRes;
using Beaver.Common.FTP;

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// open or save dialog for project files on this computer (Windows), an FTP server or DropBox
	/// </summary>
	public class RaltaLiaDataViewDlg : Office2007Form
	{
		public enum OpenType
		{
			Open,
			Save
		}

		public enum ViewTypes
		{
			Windows,
			FTP,
			DropBox
		}

		/// <summary>
		/// access data of the DropBox store
		/// </summary>
		public static class DBConfig
		{
			public static string DropBoxClientAPIToken = "";
		}

		public ViewTypes ViewType = ViewTypes.Windows;
		public FtpConfiguration FTPConfig = new FtpConfiguration();
		public string InitialDirectory = "";
		/// <summary>
		/// chosen file; on FTP and DropBox FileName is the name in Folder
		/// </summary>
		public string FileName = "";
		public string FullName = "";
		public string Folder = "";

		private OpenType mOpenType;
		private StringManager mStrMan;
		private string mFilter = "";

		public RaltaLiaDataViewDlg(OpenType openType, StringManager strMan)
		{
			mOpenType = openType;
			mStrMan = strMan;
		}

		/// <summary>
		/// filter "name|.ext1;.ext2"
		/// </summary>
		public void AddFilter(string filter)
		{
			int idx = filter.IndexOf('|');
			string exts = idx < 0 ? filter : filter.Substring(idx + 1);
			string name = idx < 0 ? filter : filter.Substring(0, idx);
			string[] parts = exts.Split(';');
			for (int i = 0; i < parts.Length; i++)
				parts[i] = "*" + parts[i].Trim();
			if (mFilter.Length > 0)
				mFilter += "|";
			mFilter += name + "|" + string.Join(";", parts);
		}

		public new DialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			if (ViewType != ViewTypes.Windows)
				return DialogResult.Cancel;
			using (FileDialog dlg = mOpenType == OpenType.Open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
			{
				dlg.Filter = mFilter;
				dlg.InitialDirectory = InitialDirectory;
				DialogResult result = dlg.ShowDialog(owner);
				if (result == DialogResult.OK)
				{
					FullName = dlg.FileName;
					FileName = dlg.FileName;
					Folder = Path.GetDirectoryName(dlg.FileName);
				}
				return result;
			}
		}
	}
}

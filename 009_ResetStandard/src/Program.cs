using System;
using System.Windows.Forms;

namespace ResetStandard
{
	/// <summary>
	/// Summary description for Program.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.EnableVisualStyles();
			// This must run before any window is created, or it throws.
			Application.SetCompatibleTextRenderingDefault(false);
			
           Application.Run(new Form1());
        }
	}
}

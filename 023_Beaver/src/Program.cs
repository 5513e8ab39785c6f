using System;
using System.Windows.Forms;

namespace Beaver
{
    /// <summary>
    /// Starts the program with its main window. A project file named on the command line is handed
    /// to MDIParent; without one it gets null and keeps the default project name.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MDIParent(args.Length > 0 ? args[0] : null));
        }
    }
}

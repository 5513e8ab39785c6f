/*
 * Builds a small info form with one label giving the assembly name with ".dll" added and its
 * version, and hides the cancel and standard buttons.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Shows the plug-in's DLL and its version number
    /// </summary>
    public class InfoDlg : HrbBaseForm
    {
        public InfoDlg(Plugin plugin)
            : base(plugin)
        {
            if (plugin == null) return;
            // The name comes from the assembly that declares Plugin, whichever code opens the
            // form.
            AssemblyName name = typeof(Plugin).Assembly.GetName();
            Label lbl = new Label();
            lbl.Text = name.Name + ".dll" + Environment.NewLine + "Version " + name.Version;
            lbl.SetBounds(12, 12, 260, 40);
            Controls.Add(lbl);
            buttonCancelVisible = false;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            ClientSize = new Size(280, 100);
        }
    }
}

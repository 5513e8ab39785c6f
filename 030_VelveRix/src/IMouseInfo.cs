/*
 * Delegate types with the WinForms key and mouse handler signatures.
 */
using System.Windows.Forms;

namespace VelveRix
{
    public delegate void IKeyHandler(object sender, KeyEventArgs e);
    public delegate void IMouseHandler(object sender, MouseEventArgs e);
}

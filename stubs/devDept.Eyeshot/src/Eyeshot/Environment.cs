// Stand-in for Eyeshot's Environment (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Windows.Forms;

namespace devDept.Eyeshot
{
    public class Environment : UserControl
    {
    }
}

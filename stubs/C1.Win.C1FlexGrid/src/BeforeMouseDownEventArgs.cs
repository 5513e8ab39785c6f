// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);

    /// <summary>A mouse press the grid has not handled yet.</summary>
    public class BeforeMouseDownEventArgs : MouseEventArgs
    {
        public BeforeMouseDownEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }

        public bool Cancel { get; set; }
    }
}

// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
namespace C1.Win.C1FlexGrid
{
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    /// <summary>The cell an edit or a cell button event is about.</summary>
    public class RowColEventArgs : System.EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }

        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
}

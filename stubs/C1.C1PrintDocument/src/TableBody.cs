// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>The rows of a table.</summary>
    public class TableBody
    {
        readonly RenderTable mTable;

        internal TableBody(RenderTable table) { mTable = table; Rows = new TableRowCollection(table); }

        public TableRowCollection Rows { get; }

        public TableCell Cell(int row, int col) { return Rows[row].Cell(col); }

        /// <summary>The height the rows take when drawn at the document's body width.</summary>
        public double Height { get { return mTable.MeasuredHeight(); } }
    }
}

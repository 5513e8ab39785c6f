// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>A band of table rows (the body).</summary>
    public class TableBand
    {
        internal TableBand(RenderTable table) { Rows = new TableRowCollection(table); }

        public TableRowCollection Rows { get; }

        public TableCell Cell(int row, int col) { return Rows[row].Cell(col); }
    }
}

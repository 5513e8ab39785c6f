// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Collections.Generic;

namespace C1.C1PrintDocument
{
    /// <summary>A table row; its cells are made when first asked for.</summary>
    public class TableRow
    {
        readonly RenderTable mTable;
        internal readonly List<TableCell> mCells = new List<TableCell>();

        internal TableRow(RenderTable table) { mTable = table; }

        public C1DocStyle Style { get; } = new C1DocStyle();
        public C1DocStyle StyleTableCell { get { return Style; } }
        public C1DocStyle StyleDisplay { get { return Style; } }

        /// <summary>A fixed height, or 0 for the height of the cells' content.</summary>
        public double Height { get; set; }

        public TableCell Cell(int col)
        {
            while (mCells.Count <= col) mCells.Add(new TableCell(mTable.Document));
            return mCells[col];
        }
    }
}

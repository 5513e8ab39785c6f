// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>The rows of a table.</summary>
    public class TableBody : TableBand
    {
        readonly RenderTable mTable;

        internal TableBody(RenderTable table) : base(table) { mTable = table; }

        /// <summary>The width of the table body, in document units.</summary>
        public double Width { get { return mTable.Width; } set { mTable.Width = value; } }

        /// <summary>The height the rows take when drawn at the document's body width.</summary>
        public double Height { get { return mTable.MeasuredHeight(); } }
    }
}

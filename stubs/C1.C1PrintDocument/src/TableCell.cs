// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>One table cell: a text or another block, with its own look.</summary>
    public class TableCell : DocumentElementWithRO
    {
        internal TableCell(C1PrintDocument doc) : base(doc) { }

        public C1DocStyle StyleTableCell { get { return Style; } }
    }
}

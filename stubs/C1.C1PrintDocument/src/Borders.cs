// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>The four border lines of a cell or block; null draws none.</summary>
    public class Borders
    {
        public LineDef Left { get; set; }
        public LineDef Top { get; set; }
        public LineDef Right { get; set; }
        public LineDef Bottom { get; set; }

        public LineDef AllEmpty { set { Left = Top = Right = Bottom = value; } }

        internal bool IsEmpty { get { return Left == null && Top == null && Right == null && Bottom == null; } }
    }
}

// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>A table column; its width is absolute (Width) or a share of the table ("25%").</summary>
    public class TableColumn
    {
        public double Width { get; set; }
        public string WidthStr { get; set; }
        public C1DocStyle Style { get; } = new C1DocStyle();
    }
}

// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>The page header or footer: one block drawn on every page at a fixed height.</summary>
    public class PageBand
    {
        public RenderObject RenderObject { get; set; }
        public double Height { get; set; }
        public C1DocStyle Style { get; } = new C1DocStyle();
    }
}

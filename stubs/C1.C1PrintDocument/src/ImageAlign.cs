// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>How an image fits into its cell.</summary>
    public class ImageAlign
    {
        public bool KeepAspectRatio { get; set; } = true;
        public bool BestFit { get; set; }
        public bool StretchHorz { get; set; }
        public bool StretchVert { get; set; }
    }
}

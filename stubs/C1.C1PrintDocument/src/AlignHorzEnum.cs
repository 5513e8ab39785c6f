// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    public enum AlignHorzEnum { Left, Center, Right, Justify }
}

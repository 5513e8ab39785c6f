/*
 * IXYZ is a settable point with an int Typ; IXYZCollection holds such points by index and adds
 * pitch, wall height and a reference line, whose two 2D endpoints NewRefline takes as four
 * doubles.
 */
namespace VelveRix
{
    public interface IXYZ
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        int Typ { get; set; }
    }
    public interface IXYZCollection
    {
        int GetCount();
        IXYZ GetItem(int index);
        int AddPoint(IXYZ p);
        IXYZ NewIXYZ(double x, double y, double z);
        bool NewRefline(double x1, double y1, double x2, double y2);
        double Pitch { get; set; }
        double WallHigh { get; set; }
        IRay Refline { get; }
    }
}

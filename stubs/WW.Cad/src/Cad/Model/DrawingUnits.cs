// Stand-in for WW.Cad's DrawingUnits: the $INSUNITS codes of the DXF header.
namespace WW.Cad.Model
{
    public enum DrawingUnits
    {
        Unitless = 0,
        Inches = 1,
        Feet = 2,
        Miles = 3,
        Millimeters = 4,
        Centimeters = 5,
        Meters = 6,
        Kilometers = 7,
        Yards = 10,
        Decimeters = 14
    }
}

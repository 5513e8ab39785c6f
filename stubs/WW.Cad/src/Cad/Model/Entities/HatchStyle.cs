// Stand-in for WW.Cad's HatchStyle: the HATCH entity's group code 75.
namespace WW.Cad.Model.Entities
{
    public enum HatchStyle
    {
        Normal = 0,
        Outer = 1,
        Ignore = 2
    }
}

// Stand-in for WW.Cad's TextVerticalAlignment: the TEXT entity's group code 73.
namespace WW.Cad.Model.Entities
{
    public enum TextVerticalAlignment
    {
        Baseline = 0,
        Bottom = 1,
        Middle = 2,
        Top = 3
    }
}

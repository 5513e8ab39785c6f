// Stand-in for WW.Cad's TextHorizontalAlignment: the TEXT entity's group code 72.
namespace WW.Cad.Model.Entities
{
    public enum TextHorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Aligned = 3,
        Middle = 4,
        Fit = 5
    }
}

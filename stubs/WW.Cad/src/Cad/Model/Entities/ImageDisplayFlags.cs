// Stand-in for WW.Cad's ImageDisplayFlags: the IMAGE entity's group code 70.
namespace WW.Cad.Model.Entities
{
    [System.Flags]
    public enum ImageDisplayFlags
    {
        None = 0,
        ShowImage = 1,
        ShowImageWhenNotAlignedWithScreen = 2,
        UseClippingBoundary = 4,
        TransparencyIsOn = 8
    }
}

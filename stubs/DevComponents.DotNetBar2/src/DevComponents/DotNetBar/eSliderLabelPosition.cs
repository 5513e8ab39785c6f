// Stand-in for DevComponents DotNetBar's eSliderLabelPosition enumeration: where a slider's label stands.
namespace DevComponents.DotNetBar
{
    public enum eSliderLabelPosition
    {
        Left,
        Top
    }
}

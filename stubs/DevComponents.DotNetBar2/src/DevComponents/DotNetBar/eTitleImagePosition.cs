// Stand-in for DevComponents DotNetBar's eTitleImagePosition enumeration: where a group panel's title image stands.
namespace DevComponents.DotNetBar
{
    public enum eTitleImagePosition
    {
        Left,
        Right
    }
}

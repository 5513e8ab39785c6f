// Stand-in for DevComponents DotNetBar's eColorSchemePart enumeration: the colour scheme entry a style colour is taken from.
namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart
    {
        None,
        PanelText,
        PanelBorder,
        PanelBackground,
        PanelBackground2,
        ItemText,
        ItemBackground,
        ItemBackground2,
        ItemBorder,
        BarBackground,
        BarBackground2,
        BarCaptionText,
        BarDockedBackground,
        BarDockedBorder,
        DotNetBarBackground,
        DotNetBarBackground2,
        ItemCheckedBackground,
        ItemPressedBackground,
        ItemPressedBackground2,
        ItemPressedBorder,
        ItemPressedText,
        ItemSeparator,
        TabItemBackground,
        TabItemBackground2,
        TabItemBorder
    }
}

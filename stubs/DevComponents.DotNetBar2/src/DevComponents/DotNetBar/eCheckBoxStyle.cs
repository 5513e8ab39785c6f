// Stand-in for DevComponents DotNetBar's eCheckBoxStyle enumeration: a CheckBoxX is a check box or
// one of a group of radio buttons.
namespace DevComponents.DotNetBar
{
    public enum eCheckBoxStyle
    {
        CheckBox,
        RadioButton
    }
}

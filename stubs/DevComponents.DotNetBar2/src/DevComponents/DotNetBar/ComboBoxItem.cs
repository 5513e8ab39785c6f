// Stand-in for DevComponents DotNetBar's ComboBoxItem: a named item with text and tag for a
// combo box.
namespace DevComponents.DotNetBar
{
    public class ComboBoxItem : BaseItem
    {
        public ComboBoxItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public ComboBoxItem Clone()
        {
            return new ComboBoxItem(Name, Text) { Tag = Tag };
        }
    }
}

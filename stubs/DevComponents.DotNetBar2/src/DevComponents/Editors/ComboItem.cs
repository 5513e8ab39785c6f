// Stand-in for DevComponents Editors' ComboItem: an item of a combo box, shown by its Text.
namespace DevComponents.Editors
{
    public class ComboItem
    {
        public ComboItem()
        {
        }

        public ComboItem(string text)
        {
            Text = text ?? "";
        }

        public string Text { get; set; } = "";
        public object Tag { get; set; }
        public System.Drawing.Color ForeColor { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

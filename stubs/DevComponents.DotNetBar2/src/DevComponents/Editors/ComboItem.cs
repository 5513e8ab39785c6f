// Stand-in for DevComponents Editors' ComboItem: an item of a combo box, shown by its Text.
namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; } = "";

        public override string ToString()
        {
            return Text;
        }
    }
}

// Stand-in for DevComponents DotNetBar's ListViewEx: the Windows Forms ListView with a border
// style that is kept, not drawn.
namespace DevComponents.DotNetBar.Controls
{
    public class ListViewEx : System.Windows.Forms.ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public System.Drawing.Color DisabledForeColor { get; set; }

        /// <summary>The font the column headers are drawn with: the list's own.</summary>
        public System.Drawing.Font ColumnHeaderFont
        {
            get { return Font; }
            set { Font = value; }
        }

    }
}

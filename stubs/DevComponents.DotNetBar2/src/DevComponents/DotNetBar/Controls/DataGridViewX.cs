// Stand-in for DevComponents DotNetBar's DataGridViewX: the Windows Forms DataGridView.
namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : System.Windows.Forms.DataGridView
    {
    }
}

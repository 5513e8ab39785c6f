// Stand-in for DevComponents DotNetBar's Office2007Form: a plain Windows Forms Form.
namespace DevComponents.DotNetBar
{
    public class Office2007Form : System.Windows.Forms.Form
    {
    }
}

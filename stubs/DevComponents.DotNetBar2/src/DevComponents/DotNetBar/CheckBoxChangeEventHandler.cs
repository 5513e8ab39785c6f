// Stand-in for DevComponents DotNetBar's CheckBoxChangeEventHandler.
namespace DevComponents.DotNetBar
{
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);
}

// Stand-in for DevComponents DotNetBar's CheckBoxXChangeEventHandler.
namespace DevComponents.DotNetBar.Controls
{
    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);
}

// Stand-in for DevComponents DotNetBar's WizardCancelPageChangeEventHandler.
namespace DevComponents.DotNetBar
{
    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);
}

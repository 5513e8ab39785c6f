// Stand-in for DevComponents DotNetBar's WizardPageChangeEventHandler.
namespace DevComponents.DotNetBar
{
    public delegate void WizardPageChangeEventHandler(object sender, WizardPageChangeEventArgs e);
}

// Stand-in for DevComponents DotNetBar's eWizardButtonState enumeration: whether a page enables a wizard button itself or leaves it to the wizard.
namespace DevComponents.DotNetBar
{
    public enum eWizardButtonState
    {
        Auto,
        True,
        False
    }
}

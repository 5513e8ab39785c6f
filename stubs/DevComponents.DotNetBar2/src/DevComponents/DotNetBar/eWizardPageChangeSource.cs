// Stand-in for DevComponents DotNetBar's eWizardPageChangeSource enumeration: what moved a wizard to another page.
namespace DevComponents.DotNetBar
{
    public enum eWizardPageChangeSource
    {
        Code,
        NextButton,
        BackButton
    }
}

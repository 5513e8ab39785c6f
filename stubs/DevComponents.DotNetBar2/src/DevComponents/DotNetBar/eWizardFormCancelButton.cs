// Stand-in for DevComponents DotNetBar's eWizardFormCancelButton enumeration: which wizard button the form's Escape key clicks.
namespace DevComponents.DotNetBar
{
    public enum eWizardFormCancelButton
    {
        None,
        Cancel
    }
}

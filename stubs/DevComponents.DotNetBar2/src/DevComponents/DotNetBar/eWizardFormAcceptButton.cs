// Stand-in for DevComponents DotNetBar's eWizardFormAcceptButton enumeration: which wizard button the form's Enter key clicks.
namespace DevComponents.DotNetBar
{
    public enum eWizardFormAcceptButton
    {
        None,
        Finish,
        FinishAndNext
    }
}

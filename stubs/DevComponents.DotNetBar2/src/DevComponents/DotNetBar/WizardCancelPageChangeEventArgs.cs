// Stand-in for DevComponents DotNetBar's WizardCancelPageChangeEventArgs: a page change that the
// handler may cancel or send to another page.
namespace DevComponents.DotNetBar
{
    public class WizardCancelPageChangeEventArgs : WizardPageChangeEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage newPage, WizardPage oldPage, eWizardPageChangeSource pageChangeSource)
            : base(newPage, oldPage, pageChangeSource)
        {
        }

        public bool Cancel { get; set; }
    }
}

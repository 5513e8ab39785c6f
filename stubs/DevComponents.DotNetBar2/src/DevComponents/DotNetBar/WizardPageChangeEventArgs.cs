// Stand-in for DevComponents DotNetBar's WizardPageChangeEventArgs: the page left, the page shown
// and what caused the change.
using System;

namespace DevComponents.DotNetBar
{
    public class WizardPageChangeEventArgs : EventArgs
    {
        public WizardPageChangeEventArgs(WizardPage newPage, WizardPage oldPage, eWizardPageChangeSource pageChangeSource)
        {
            NewPage = newPage;
            OldPage = oldPage;
            PageChangeSource = pageChangeSource;
        }

        public WizardPage NewPage { get; set; }
        public WizardPage OldPage { get; }
        public eWizardPageChangeSource PageChangeSource { get; }
    }
}

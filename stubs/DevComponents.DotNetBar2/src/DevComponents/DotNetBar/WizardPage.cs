// Stand-in for DevComponents DotNetBar's WizardPage: one page of a Wizard, a panel with a title
// and description that the wizard shows in its header. It raises its own events when the wizard
// shows it or its buttons are clicked while it is shown.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class WizardPage : Panel
    {
        /// <summary>Whether the wizard shows this page.</summary>
        public bool IsSelected
        {
            get
            {
                Wizard wizard = Parent != null ? Parent.Parent as Wizard : null;
                return wizard != null && wizard.SelectedPage == this;
            }
        }

        public string PageTitle { get; set; } = "";
        public string PageDescription { get; set; } = "";
        public bool AntiAlias { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        /// <summary>True or False enables or disables the wizard's Finish button on this page.</summary>
        public eWizardButtonState FinishButtonEnabled { get; set; }

        public event WizardCancelPageChangeEventHandler BeforePageDisplayed;
        public event WizardPageChangeEventHandler AfterPageDisplayed;
        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler BackButtonClick;

        internal void OnBeforePageDisplayed(WizardCancelPageChangeEventArgs e)
        {
            BeforePageDisplayed?.Invoke(this, e);
        }

        internal void OnAfterPageDisplayed(WizardPageChangeEventArgs e)
        {
            AfterPageDisplayed?.Invoke(this, e);
        }

        internal void OnNextButtonClick(CancelEventArgs e)
        {
            NextButtonClick?.Invoke(this, e);
        }

        internal void OnBackButtonClick(CancelEventArgs e)
        {
            BackButtonClick?.Invoke(this, e);
        }
    }
}

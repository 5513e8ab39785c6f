// Stand-in for DevComponents DotNetBar's Wizard: a control that shows one of its pages at a time
// under a header with the page's title and description, above Back, Next, Finish, Cancel and Help
// buttons. Back and Next move through the pages; each change can be cancelled by the page to be
// shown, and the wizard and the page are told after it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Wizard : UserControl
    {
        private readonly Panel mHeader = new Panel();
        private readonly Label mCaption = new Label();
        private readonly Label mDescription = new Label();
        private readonly Panel mPageArea = new Panel();
        private readonly FlowLayoutPanel mFooter = new FlowLayoutPanel();
        private readonly Button mBack = new Button();
        private readonly Button mNext = new Button();
        private readonly Button mFinish = new Button();
        private readonly Button mCancel = new Button();
        /// <summary>
        /// This button gets no click handler in this stub, so clicking Help does nothing, unlike
        /// DotNetBar, which raises an event for it.
        /// </summary>
        private readonly Button mHelp = new Button();
        private WizardPage mSelectedPage;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);
            mCaption.Dock = DockStyle.Top;
            mCaption.Font = new Font(Font, FontStyle.Bold);
            mCaption.Height = 20;
            mDescription.Dock = DockStyle.Fill;
            mHeader.Dock = DockStyle.Top;
            mHeader.Height = 60;
            mHeader.Controls.Add(mDescription);
            mHeader.Controls.Add(mCaption);
            mPageArea.Dock = DockStyle.Fill;
            mFooter.Dock = DockStyle.Bottom;
            mFooter.Height = 36;
            mFooter.FlowDirection = FlowDirection.RightToLeft;
            mBack.Text = "< Back";
            mNext.Text = "Next >";
            mFinish.Text = "Finish";
            mCancel.Text = "Cancel";
            mHelp.Text = "Help";
            mFooter.Controls.AddRange(new Control[] { mHelp, mCancel, mFinish, mNext, mBack });
            Controls.Add(mPageArea);
            Controls.Add(mHeader);
            Controls.Add(mFooter);
            mBack.Click += (s, e) => ButtonClick(BackButtonClick, p => p.OnBackButtonClick, NavigateBack);
            mNext.Click += (s, e) => ButtonClick(NextButtonClick, p => p.OnNextButtonClick, NavigateNext);
            mFinish.Click += (s, e) => ButtonClick(FinishButtonClick, null, null);
            mCancel.Click += (s, e) => ButtonClick(CancelButtonClick, null, null);
        }

        public WizardPageCollection WizardPages { get; }
        public string LicenseKey { get; set; }
        /// <summary>
        /// Stored only: text is drawn the Windows Forms way whatever this is, unlike DotNetBar,
        /// which anti-aliases the wizard's text when it is true.
        /// </summary>
        public bool AntiAlias { get; set; }
        /// <summary>
        /// Neither style is ever applied in this stub, so the header and footer keep plain panel
        /// looks, unlike DotNetBar, which paints them from these styles.
        /// </summary>
        public ElementStyle HeaderStyle { get; } = new ElementStyle();
        public ElementStyle FooterStyle { get; } = new ElementStyle();
        /// <summary>
        /// Stored only: the header has no image to show in this stub, unlike DotNetBar, whose
        /// header can show one beside the title.
        /// </summary>
        public bool HeaderImageVisible { get; set; } = true;
        public int HeaderDescriptionIndent { get; set; }
        /// <summary>
        /// Stored only: Next moves on without validating the page's controls in this stub, unlike
        /// DotNetBar, which validates first when this is true.
        /// </summary>
        public bool NextButtonCausesValidation { get; set; }
        public eWizardFormAcceptButton FormAcceptButton { get; set; }
        public eWizardFormCancelButton FormCancelButton { get; set; }

        public Font HeaderCaptionFont
        {
            get { return mCaption.Font; }
            set { mCaption.Font = value; }
        }

        public Font HeaderDescriptionFont
        {
            get { return mDescription.Font; }
            set { mDescription.Font = value; }
        }

        public bool HelpButtonVisible
        {
            get { return mHelp.Visible; }
            set { mHelp.Visible = value; }
        }

        public string BackButtonText { get { return mBack.Text; } set { mBack.Text = value; } }
        public string NextButtonText { get { return mNext.Text; } set { mNext.Text = value; } }
        public string FinishButtonText { get { return mFinish.Text; } set { mFinish.Text = value; } }
        public string CancelButtonText { get { return mCancel.Text; } set { mCancel.Text = value; } }
        public bool BackButtonTabStop { get { return mBack.TabStop; } set { mBack.TabStop = value; } }
        public bool NextButtonTabStop { get { return mNext.TabStop; } set { mNext.TabStop = value; } }
        public bool FinishButtonTabStop { get { return mFinish.TabStop; } set { mFinish.TabStop = value; } }
        public bool CancelButtonTabStop { get { return mCancel.TabStop; } set { mCancel.TabStop = value; } }
        public int FinishButtonTabIndex { get { return mFinish.TabIndex; } set { mFinish.TabIndex = value; } }

        public event CancelEventHandler BackButtonClick;
        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler FinishButtonClick;
        public event CancelEventHandler CancelButtonClick;
        public event WizardPageChangeEventHandler WizardPageChanged;

        /// <summary>The page shown; setting it shows that page.</summary>
        public WizardPage SelectedPage
        {
            get { return mSelectedPage; }
            set { ShowPage(value, eWizardPageChangeSource.Code); }
        }

        public int SelectedPageIndex
        {
            get { return mSelectedPage != null ? WizardPages.IndexOf(mSelectedPage) : -1; }
            set { SelectedPage = value >= 0 && value < WizardPages.Count ? WizardPages[value] : null; }
        }

        /// <summary>Shows the next page; false when there is none or the change was cancelled.</summary>
        public bool NavigateNext()
        {
            int i = SelectedPageIndex + 1;
            return i < WizardPages.Count && ShowPage(WizardPages[i], eWizardPageChangeSource.NextButton);
        }

        /// <summary>Shows the previous page; false when there is none or the change was cancelled.</summary>
        public bool NavigateBack()
        {
            int i = SelectedPageIndex - 1;
            return i >= 0 && ShowPage(WizardPages[i], eWizardPageChangeSource.BackButton);
        }

        // The wizard's handler, then the shown page's, may cancel the click; else the wizard moves.
        private void ButtonClick(CancelEventHandler handler, Func<WizardPage, Action<CancelEventArgs>> pageHandler, Func<bool> move)
        {
            CancelEventArgs e = new CancelEventArgs();
            handler?.Invoke(this, e);
            if (!e.Cancel && pageHandler != null && mSelectedPage != null)
                pageHandler(mSelectedPage)(e);
            if (!e.Cancel && move != null)
                move();
        }

        private bool ShowPage(WizardPage page, eWizardPageChangeSource source)
        {
            if (page == mSelectedPage)
                return false;
            WizardPage old = mSelectedPage;
            if (page != null)
            {
                WizardCancelPageChangeEventArgs before = new WizardCancelPageChangeEventArgs(page, old, source);
                page.OnBeforePageDisplayed(before);
                if (before.Cancel)
                    return false;
                page = before.NewPage;
            }
            mSelectedPage = page;
            foreach (WizardPage p in WizardPages)
                p.Visible = p == page;
            UpdateHeaderAndButtons();
            WizardPageChangeEventArgs after = new WizardPageChangeEventArgs(page, old, source);
            if (page != null)
                page.OnAfterPageDisplayed(after);
            WizardPageChanged?.Invoke(this, after);
            return true;
        }

        private void UpdateHeaderAndButtons()
        {
            int i = SelectedPageIndex;
            mCaption.Text = mSelectedPage != null ? mSelectedPage.PageTitle : "";
            mDescription.Text = mSelectedPage != null ? mSelectedPage.PageDescription : "";
            mDescription.Padding = new Padding(HeaderDescriptionIndent, 0, 0, 0);
            mBack.Enabled = i > 0;
            mNext.Enabled = i >= 0 && i < WizardPages.Count - 1;
            eWizardButtonState finish = mSelectedPage != null ? mSelectedPage.FinishButtonEnabled : eWizardButtonState.Auto;
            mFinish.Enabled = finish == eWizardButtonState.Auto ? i == WizardPages.Count - 1 : finish == eWizardButtonState.True;
            Form form = FindForm();
            if (form == null)
                return;
            if (FormAcceptButton == eWizardFormAcceptButton.Finish || (FormAcceptButton == eWizardFormAcceptButton.FinishAndNext && !mNext.Enabled))
                form.AcceptButton = mFinish;
            else if (FormAcceptButton != eWizardFormAcceptButton.None)
                form.AcceptButton = mNext;
            if (FormCancelButton == eWizardFormCancelButton.Cancel)
                form.CancelButton = mCancel;
        }

        internal void PageAdded(WizardPage page)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            mPageArea.Controls.Add(page);
            if (mSelectedPage == null)
                ShowPage(page, eWizardPageChangeSource.Code);
            else
                UpdateHeaderAndButtons();
        }

        internal void PageRemoved(WizardPage page)
        {
            mPageArea.Controls.Remove(page);
            if (page == mSelectedPage)
            {
                mSelectedPage = null;
                if (WizardPages.Count > 0)
                    ShowPage(WizardPages[0], eWizardPageChangeSource.Code);
            }
            UpdateHeaderAndButtons();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateHeaderAndButtons();
        }
    }
}

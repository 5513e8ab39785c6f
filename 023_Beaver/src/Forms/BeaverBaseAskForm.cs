/*
 * Extends BeaverBaseForm into a question box: its OK button becomes Yes, a No button is added
 * beside it, and the standard buttons are hidden. After closing, isYes and isNo give the answer;
 * if the dialog ends any other way, both stay false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
    /// <summary>
    /// base dialog with a question and the buttons yes, no and cancel
    /// </summary>
    public class BeaverBaseAskForm : BeaverBaseForm
    {
        private Label labelQuestion;
        private ButtonX buttonNo;

        /// <summary>
        /// answered with yes
        /// </summary>
        public bool isYes = false;
        /// <summary>
        /// answered with no
        /// </summary>
        public bool isNo = false;

        public BeaverBaseAskForm()
        {
            InitializeComponent();
        }

        public BeaverBaseAskForm(MDIParent parent)
            : base(parent)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The No button copies its size, anchor and position from OKButton, which the base
        /// constructor has already built, and sits 6 pixels to the left of Yes.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.buttonNo = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.BackColor = System.Drawing.Color.Transparent;
            this.labelQuestion.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelQuestion.Size = new System.Drawing.Size(400, 40);
            this.labelQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelQuestion.Name = "labelQuestion";
            // 
            // buttonNo
            // 
            this.buttonNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonNo.Size = this.OKButton.Size;
            // No sits left of Yes, where the standard buttons are not used.
            this.buttonNo.Location = new System.Drawing.Point(this.OKButton.Location.X - this.OKButton.Width - 6, this.OKButton.Location.Y);
            this.buttonNo.Anchor = this.OKButton.Anchor;
            this.buttonNo.Text = "Nein";
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.TabStop = false;
            this.buttonNo.Click += new System.EventHandler(this.Click_No);
            // 
            // BeaverBaseAskForm
            // 
            this.ButtonPanel.Controls.Add(this.buttonNo);
            this.Controls.Add(this.labelQuestion);
            this.SetOKButtonText = "Ja";
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.Name = "BeaverBaseAskForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// shows the question of the dialog
        /// </summary>
        public void SetQuestion(string question)
        {
            this.labelQuestion.Text = question;
        }

        public bool YesButtonEnable
        {
            set { this.buttonAcceptEnable = value; }
            get { return this.buttonAcceptEnable; }
        }

        public bool NoButtonEnable
        {
            set { this.buttonNo.Enabled = value; }
            get { return this.buttonNo.Enabled; }
        }

        public string NoButtonText
        {
            set { this.buttonNo.Text = value; }
            get { return this.buttonNo.Text; }
        }

        /// <summary>
        /// yes is the OK button of the base form
        /// </summary>
        protected override bool EndOK()
        {
            this.isYes = true;
            this.isNo = false;
            return base.EndOK();
        }

        private void Click_No(object sender, EventArgs e)
        {
            this.buttonNo.Select();
            this.isYes = false;
            this.isNo = true;
            // Closing with DialogResult.No lets a caller of ShowDialog see that No was chosen.
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}

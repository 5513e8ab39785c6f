// Stand-in for the C1 print preview's find-text dialog (C1.Win.C1PrintPreview): written from the calls the parts make.
using System.Windows.Forms;

namespace C1.Win.C1PrintPreview
{
    /// <summary>The find dialog of the print preview: what to find, case, whole word and direction.</summary>
    public class C1FindTextForm : Form
    {
        protected Label m_lblFind = new Label();
        protected ComboBox m_cmbFindWhat = new ComboBox();
        protected CheckBox m_chkWholeWord = new CheckBox();
        protected CheckBox m_chkMatchCase = new CheckBox();
        protected GroupBox m_grpDirection = new GroupBox();
        protected RadioButton m_rbtnSearchUp = new RadioButton();
        protected RadioButton m_rbtnSearchDown = new RadioButton();
        protected Button m_btnFindNext = new Button();
        protected Button m_btnCancel = new Button();

        public C1FindTextForm()
        {
            m_rbtnSearchDown.Checked = true;
            // the places of the controls a derived form's resources do not set
            m_lblFind.SetBounds(8, 12, 84, 20);
            m_chkWholeWord.SetBounds(8, 44, 200, 20);
            m_chkMatchCase.SetBounds(8, 68, 200, 20);
            m_rbtnSearchUp.Location = new System.Drawing.Point(8, 20);
            m_grpDirection.Controls.AddRange(new Control[] { m_rbtnSearchUp, m_rbtnSearchDown });
            m_btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { m_lblFind, m_cmbFindWhat, m_chkWholeWord, m_chkMatchCase, m_grpDirection, m_btnFindNext, m_btnCancel });
            CancelButton = m_btnCancel;
            AcceptButton = m_btnFindNext;
        }

        /// <summary>The text to find.</summary>
        public string FindWhat { get { return m_cmbFindWhat.Text; } }
        public bool MatchCase { get { return m_chkMatchCase.Checked; } }
        public bool WholeWord { get { return m_chkWholeWord.Checked; } }
        public bool SearchUp { get { return m_rbtnSearchUp.Checked; } }
    }
}

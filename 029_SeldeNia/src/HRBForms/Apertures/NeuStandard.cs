/*
 * Small dialog that asks for a name. The second constructor fills in a starting name. StandardName
 * only takes the text box's value when the dialog ends through OK, so cancelling keeps the name it
 * had before.
 */
using System;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class NeuStandard : HrbBaseForm
    {
        public NeuStandard()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the designer code sets these two buttons
            // visible.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
        }
        public NeuStandard(string name)
        {
            InitializeComponent();
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
            mName = name;
            tbName.Text = mName;
        }

        private string mName = "";
        public string StandardName { get { return mName; } }

        #region Dispose und Co.
        protected override bool EndOK()
        {
            try
            {
                // Copies the text before setting DialogResult, so callers reading StandardName
                // after OK get the edited value.
                mName = tbName.Text;
                DialogResult = DialogResult.OK;
                return true;
            }
            catch (Exception e)
            {
                string text = e.Message;
            }
            return false;
        }

        protected override bool EndCancel()
        {
            DialogResult = DialogResult.Cancel;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }
        #endregion


    }
}

/*
 * Lets the user edit the extra text of one or more position marks. A caller passes the marks to
 * Init before showing the dialog. On load, the controls are filled only when exactly one mark was
 * given. EndOK writes the dialog state back to every mark and records in NeedRepaint whether
 * anything changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using BeaverDll.View2D;

namespace Beaver.Forms
{
    public partial class PosMarkPropertyDlg : BeaverBaseForm
    {
        public PosMarkPropertyDlg()
        {
            InitializeComponent();
            // The designer sets both buttons visible, so these assignments must follow
            // InitializeComponent or they would be overwritten.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
        }
        private Obj2DList mObjs;
        private bool mInitialized = false;
        private bool mNeedRepaint = false;

        /// <summary>
        /// Rejects null, empty or mixed lists. On false nothing is stored, so Load leaves the
        /// controls disabled and EndOK changes nothing.
        /// </summary>
        public bool Init(Obj2DList Objs)
        {
            if (Objs == null) { return false; }
            if (Objs.Count < 1) { return false; }
            if (!Objs.ContainsOnly(BeaverDll.eObj2DTypes.POS_MARK)) { return false; }

            mObjs = Objs;
            mInitialized = true;
            return true;
        }

        public bool NeedRepaint
        {
            get{return mNeedRepaint;}
        }

        private void cbShowExtratext_Click(object sender, EventArgs e)
        {
            this.txtExtratext.Enabled = this.cbShowExtratext.Checked;
        }

        private void PosMarkPropertyDlg_Load(object sender, EventArgs e)
        {
            this.cbShowExtratext.Checked = false;
            this.cbShowExtratext.Enabled = false;
            this.txtExtratext.Enabled = false;

            // With several marks the check box stays unchecked and disabled. EndOK then applies
            // that unchecked state to all of them and sets their extra text to null.
            if (mInitialized && mObjs.Count == 1)
            {
                Obj2DPosMark item = mObjs[0] as Obj2DPosMark;
                if (item == null) { return; }

                this.cbShowExtratext.Enabled = true;
                this.cbShowExtratext.Checked = item.showExtraText;
                this.txtExtratext.Enabled = item.showExtraText;                
                this.txtExtratext.Text = item.extraText;
            }
        }

        protected override bool EndOK()
        {
            if (mInitialized)
            {
                // The cast in the loop relies on Init having accepted only POS_MARK objects.
                foreach (Obj2DPosMark item in mObjs)
                {
                    // The comparison runs before the assignment below, so it sees the mark's old
                    // values.
                    if (item.showExtraText != this.cbShowExtratext.Checked ||
                        item.extraText != this.txtExtratext.Text)
                    {
                        mNeedRepaint = true;
                    }

                    // The flag has no setter: the mark shows its extra text whenever one is set,
                    // so an unchecked box clears the text.
                    item.extraText = this.cbShowExtratext.Checked ? this.txtExtratext.Text : null;
                }
            }
            return true;
        }
    }
}

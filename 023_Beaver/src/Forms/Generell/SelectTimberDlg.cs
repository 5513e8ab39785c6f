/*
 * Marks in the 3D view every visible element in a filter-number band whose X extent is longer, or
 * shorter, than a length the user types, starting at 250. Loading the form, switching the radio
 * buttons and editing the length each rerun hightElements. That method clears all boxes and then
 * sets a warning box on each matching element. Clearing the boxes again when the form closes
 * removes the marks.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using MCppLink;

namespace Beaver.Forms.Generell
{
    public partial class SelectTimberDlg : BeaverBaseForm
    {
        public SelectTimberDlg(MDIParent par)
            : base(par)
        {
            InitializeComponent();
            dbLength.dValue = 250;
            AsStandardButton.Visible = false;
            buttonFromStandardVisible = false;
        }
        private void SelectTimberDlg_Load(object sender, EventArgs e)
        {
            hightElements();
        }
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            hightElements();
        }

        private void dbLength_TextChanged(object sender, EventArgs e)
        {
            // Empty or unparsable text removes all marks instead of keeping the ones from the last
            // valid length.
            if (dbLength.Text.Length == 0 || !dbLength.bValueOK)
            {
                mMdiParent.D3DModelCache.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                return;
            }

            hightElements();
        }
        private void hightElements()
        {
            mMdiParent.D3DModelCache.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            XYZW min = new XYZW();
            XYZW max = new XYZW();
            double length = dbLength.dValue;
            foreach (var i in mMdiParent.D3DModelCache.objCollection)
            {
                if (i.mIsActiveToView && i.filterNumber > 10000 && i.mFilterNumber < 10151)
                {
                    // NODE_GetBox takes no node id, so the element's tree node is made current
                    // first; min and max are reused for every element.
                    mMdiParent.NcTree.NODE_SetAsCurrent(i.mTreeID);
                    mMdiParent.NcTree.NODE_GetBox(true, min, max);
                    // Only the X extent is compared and both tests are strict: with length 250 and
                    // Longer checked, an extent of 300 is marked, while exactly 250 is marked
                    // under neither option.
                    double current = max.GetX() - min.GetX();

                    if (cbLonger.Checked)
                    {
                        if (current > length)
                        {
                            mMdiParent.D3DModelCache.SetBoxElement(eBoxTypes.Warning, null, i.mTreeID, mMdiParent.mProject.defaultValues.mBorderThickness);
                        }
                    }
                    else
                    {
                        if (cbShorter.Checked)
                        {
                            if (current < length)
                            {
                                mMdiParent.D3DModelCache.SetBoxElement(eBoxTypes.Warning, null, i.mTreeID, mMdiParent.mProject.defaultValues.mBorderThickness);
                            }
                        }
                    }

                }
            }
            mMdiParent.view.RefreshBoxes();
        }
        protected override void FormIsClosing()
        {
            mMdiParent.D3DModelCache.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
        }

    }
}

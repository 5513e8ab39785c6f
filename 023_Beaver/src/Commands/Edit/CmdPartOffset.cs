/*
 * Offsets selected parts. The constructor sets the pick type to all and limits picking to codes
 * 10001 through 10150. Boxes are then picked as running points, and SetStepTwo opens a
 * PartOffsetDlg. No model refresh follows the dialog; the boxes are cleared and selection restarts
 * whatever the outcome.
 */
using WW.Cad.Model;
using BeaverDll;
using BeaverDll.View3D;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms.Edit;


namespace Beaver.Commands.Edit
{
    public class CmdPartOffset : CmdEditComponentBase
    {

        public CmdPartOffset(MDIParent parent):base(parent)
        {
            // The function title is taken from the menu item's text.
            mTextFunction = mMdiParent.menuItemPartOffset.Text;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            // The loop exits at 10151, giving the 150 codes 10001 to 10150.
            for (int i = 10001; i != 10151; i++)
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
            SetStepOne();
        }

        /// <summary>
        /// The pick filter is set only in the constructor, so restarts through this method keep it.
        /// </summary>
        public void SetStepOne()
        {
            mStep = 1;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_running_point);
        }

        public override bool SetStepTwo()
        {
            mStep = 9;
            mTextStepExt = null;
            ShowCurrendStatus();
            using (PartOffsetDlg dlg = new PartOffsetDlg(mMdiParent, mChildView))
            {
                dlg.ShowDialog();
            }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            SetStepOne();
            // Returns true on every path.
            return true;
        }
    }
}

using WW.Cad.Model;
using WW.Math.Geometry3D;
using BeaverDll;
using BeaverDll.View3D;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms.Edit;


namespace Beaver.Commands.Edit
{
    /// <summary>
    /// Picks part origins only; the constructor sets the pick filter to IDs 10001 to 10150, since
    /// the loop stops before 10151.
    /// </summary>
    public class CmdPartOffset : CmdEditComponentBase
    {

        public CmdPartOffset(MDIParent parent):base(parent)
        {
            mTextFunction = Global.menuItemPartOffset.Text;
            mTextStep1 = Global.StrMan.sel.BauT_Ausw;
            Global.D3DModelCache.mParameter.mPickTyp = ePickTypes.Origins;
            Global.D3DModelCache.mParameter.mPickFilter = new intCollection();
            for (int i = 10001; i != 10151; i++)
                Global.D3DModelCache.mParameter.mPickFilter.Add(i);
            SetStepOne();
        }

        /// <summary>
        /// Declared without override, so a call made through the base type does not reach this
        /// method.
        /// </summary>
        public void SetStepOne()
        {
            mStep = 1;
            Global.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Origin);
        }

        public override bool SetStepTwo()
        {
            mStep = 9;
            mTextStepExt = null;
            ShowCurrendStatus();
            // The dialog result is not checked, so the model is not refreshed here after the
            // dialog closes.
            using (PartOffsetDlg dlg = new PartOffsetDlg(Global, mChildView))
            {
                dlg.ShowDialog();
            }
            view.ClearBoxes();
            view.RefreshBoxes();
            SetStepOne();
            return true;
        }
    }
}

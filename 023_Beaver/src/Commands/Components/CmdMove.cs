/*
 * Moves selected components. Step 1 lets the user select components, with dormer surfaces and one
 * extra type excluded from picking. When the command is started past step 1, it instead takes the
 * existing selection into mSelObjs and jumps to step 2. Step 2 builds the 2D buffer, installs the
 * move how-buttons and filters the selection through ViewManager.
 */
using Beaver.Buttons;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    public class CmdMove : CmdMeasureMovingBase
    {
        #region Constructors
        public CmdMove(MDIParent parent)
            : base(parent)
        {

            if (mMdiParent == null) return;
            // Toolbars are reset unless the copy what-bar content is current. The constructor that
            // takes a start step does not reset them.
            if (!(mMdiParent.currentWhatbar is CopyWhatBarContent))
            {
                mMdiParent.resetToolbars();
            }
            mTextFunction = mMdiParent.StrMan.com.Fun_Ver_BauT;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            SetStep1();
        }

        public CmdMove(MDIParent parent, int iStartStep)
            : base(parent)
        {
            if (mMdiParent == null) return;

            mTextFunction = mMdiParent.StrMan.com.Fun_Ver_BauT;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mStartStep = iStartStep;
            SetStep1();
        }
        #endregion

        #region Set Step
        protected override void SetStep1()
        {
            mSelObjs.Clear();

            // mStartStep is used once: it is reset to 0 here, so any later SetStep1 call (for
            // example after stepping back) shows normal selection.
            if (mStartStep > 1)
            {
                CmdCopyComponents.CreateSelObjBuffer(mMdiParent, ref mSelObjs, false);
                SetStep2();
                mStartStep = 0;
            }
            else
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                if (mMdiParent == null) return;

                mStep = 1;
                ShowCurrendStatus();
                mMdiParent.currentHowBtns = new HowSelect(this, 0, eSelectDialogTypes.multyChange, BeaverDll.eBoxTypes.EavesPointMaterial);

                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnpickFilter());
            }

        }

        private intCollection UnpickFilter()
        {
            // The collection initializer adds 70002 to the project's dormer surface IDs.
            return new intCollection(mMdiParent.mProject.SurfacesDormerCol()) { 70002 };
        }

        protected override void SetStep2()
        {
            if (mMdiParent == null) return;

            mStep = 2;

            CreateObj2DBufferAndCheckTheObjs();

            mMdiParent.currentHowBtns = new HowMoveComponents(this);
            // The selection is replaced by the list that ViewManager.ControlObjCol returns.
            mSelObjs = ViewManager.ControlObjCol(mSelObjs, true, mMdiParent);
        }

        #endregion

    }
}

using Beaver.Buttons;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Moves selected components: step 1 selects them, and step 2 hands over to the move buttons.
    /// </summary>
    public class CmdMove : CmdMeasureMovingBase
    {
        #region Constructors
        public CmdMove(MDIParent parent)
            : base(parent)
        {

            if (eg == null) return;
            if (!(eg.currentWhatbar is CopyWhatBarContent))
            {
                eg.resetToolbars();
            }
            mTextFunction = eg.StrMan.com.Fun_Ver_BauT;
            mTextStep1 = eg.StrMan.sel.BauT_Ausw;
            SetStep1();
        }

        public CmdMove(MDIParent parent, int iStartStep)
            : base(parent)
        {
            if (eg == null) return;

            mTextFunction = eg.StrMan.com.Fun_Ver_BauT;
            mTextStep1 = eg.StrMan.sel.BauT_Ausw;
            mStartStep = iStartStep;
            SetStep1();
        }
        #endregion

        #region Set Step
        protected override void SetStep1()
        {
            mSelObjs.Clear();

            // A start step above 1 takes the current selection and skips picking; it is then reset
            // so that a later return to step 1 selects normally.
            if (mStartStep > 1)
            {
                CmdCopyComponents.CreateSelObjBuffer(eg, ref mSelObjs, false);
                SetStep2();
                mStartStep = 0;
            }
            else
            {
                eg.view.ClearBoxes();
                eg.view.RefreshBoxes();

                if (eg == null) return;

                mStep = 1;
                ShowCurrendStatus();
                eg.currentHowBtns = new HowSelect(this, 0, eSelectDialogTypes.multyChange, BeaverDll.eBoxTypes.EavesPointMaterial);

                eg.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnpickFilter());
            }

        }

        private intCollection UnpickFilter()
        {
            // Dormer surfaces and type 70002 cannot be picked for moving.
            return new intCollection(eg.mProject.SurfacesDormerCol()) { 70002 };
        }

        protected override void SetStep2()
        {
            if (eg == null) return;

            mStep = 2;

            CreateObj2DBufferAndCheckTheObjs();

            eg.currentHowBtns = new HowMoveComponents(this);
            // The selection is replaced by the result of ControlObjCol after the 2D buffer has
            // been built.
            mSelObjs = ViewManager.ControlObjCol(mSelObjs, true, eg);
        }

        #endregion

    }
}

/*
 * Opens perspective clip views of picked components, cut along picked planes. Step one picks
 * components, with four values in the un-pick filter. Step two switches to plane picking if the
 * base step succeeds. Step three builds one view per picked plane and opens them together, ending
 * the command on success and restarting step one otherwise.
 */
namespace Beaver.Commands
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D.XModel;
    using Beaver.Buttons;
    using Beaver.Commands.Edit;
    using Beaver.Intern.Views;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CmdUserdefinedView : CmdEditComponentBase
    {
        public CmdUserdefinedView(MDIParent parent) : base(parent)
        {
            mTextFunction = mMdiParent.btnUserdefinedView.Text;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mTextStep2 = mMdiParent.StrMan.sel.Ebene_Sel;
            SetStepOne();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(60003);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70003);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70013);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70002);
        }

        public override void SetStepOne()
        {
            mStep = 1;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick,
                eBoxTypes.Component, true);
        }

        public override bool SetStepTwo()
        {
            // Plane picking starts only if the base class step succeeds; the method itself always
            // returns true.
            if (base.SetStepTwo())
            {
                mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelectPlane(this, eSelectDialogTypes.multy,
                    eBoxTypes.Element, 4);
            }
            return true;
        }

        public override void SetStepThree()
        {
            List<ViewPartialProps> mViews = new List<ViewPartialProps>();
            // Entries before mSelectedCnt1 are the components and later ones the planes. Example:
            // with mSelectedCnt1 at 2 and five boxes, entries 2 to 4 each give a view holding the
            // tree IDs of entries 0 and 1. A plane whose mIdentPoint.N is null gives no view.
            for (int i = mSelectedCnt1; i != mMdiParent.D3DModelCache.boxCollection.Count; i++)
            {
                VecXYZ mCutOrg = mMdiParent.D3DModelCache.boxCollection[i].mIdentPoint.N;
                if (mCutOrg != null)
                {
                    ViewPartialProps mVP = new ViewPartialProps();
                    mVP.mCompoIDs = new List<int>(mSelectedCnt1);
                    mVP.mViewType = (int)eViewTypes.PerspectiveClip;
                    mVP.mComFilter = mMdiParent.mProject.mFilter.Clone();
                    mVP.mCutOrg = mCutOrg;
                    for (int j = 0; j != mSelectedCnt1; j++)
                    {
                        mVP.mCompoIDs.Add(
                            mMdiParent.D3DModelCache.boxCollection[j].mTreeID);
                    }
                     mViews.Add(mVP);
                }
            }
            if (mMdiParent.view.Open2DMultiView(mViews))
            {
                mMdiParent.CommandsClear(true);
            }
            else
            {
                SetStepOne();
            }
            // Boxes are cleared and redrawn whatever the result.
            mMdiParent.view.ClearBoxes(); mMdiParent.view.RefreshBoxes();
        }
    }
}

/*
 * Places free borings one after another. The user selects parts, picks a line on one of them and
 * then a point, and a dialog places the boring along the resulting axis. SetStepFour reorders the
 * box collection so the picked line object sits at index 0, runs the dialog and then restarts at
 * SetStepOne for the next boring. The constructor flag chooses the fixed or variable title and is
 * passed on to the dialog.
 */
using System;
using BeaverDll;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms;
using Beaver.Common;
using Beaver.Buttons;

namespace Beaver
{
    namespace Commands
    {
        public class CmdHowRangeBoring : Beaver.Commands.Edit.CmdEditComponentBase
        {
            /// <summary>
            /// Created once from the standard values and passed to every dialog this command opens.
            /// </summary>
            FreeBoringsParam mParams;
            bool mbFixMeasure;

            public CmdHowRangeBoring(MDIParent parent, bool bFixMeasure)
                : base(parent)
            {
                mParams = Beaver.Common.TreeCNCFreeBorings.FromStandard();

                mbFixMeasure = bFixMeasure;
                if (mbFixMeasure == true)
                {
                    mTextFunction = mMdiParent.StrMan.FindStringByKey("Drill-Range-Fix");
                }
                else
                {
                    mTextFunction = mMdiParent.StrMan.FindStringByKey("Drill-Range-Var");
                }

                mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
                mTextStep2 = mMdiParent.StrMan.com.Bohr_Fr_Schr1;

                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                SetStepOne();
                SetUnPickFilter();
            }

            public override void SetStepOne()
            {
                mStep = 1;
                mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.selectPart);
            }

            public override bool SetStepTwo()
            {
                // The line pick starts only when the base step two returns true; this method
                // returns true either way.
                if (base.SetStepTwo() == true)
                {
                    HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.selectLine, 1);
                }
                return true;
            }

            public override void SetStepThree()
            {
                mStep = 3;
                mMdiParent.howToolbar.Hide();
                HowCommandStart = new CmdHowSelectPoint(this, true, false);
            }

            public override void SetStepFour()
            {
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();

                // The box at index mSelectedCnt1 is the line picked after the parts; it is taken
                // out so the search below covers only the selected parts.
                MBaseObj obj = mMdiParent.D3DModelCache.boxCollection[mSelectedCnt1];
                mMdiParent.D3DModelCache.boxCollection.RemoveAt(mSelectedCnt1);
                bool bFound = false;
                foreach (MBaseObj subObj in mMdiParent.D3DModelCache.boxCollection)
                {
                    // A part with the same tree ID is removed and the line object goes to index 0;
                    // for example, boxes [A, B, L] where L matches B become [L, A].
                    if (subObj.mTreeID == obj.mTreeID)
                    {
                        mMdiParent.D3DModelCache.boxCollection.Remove(subObj);
                        mMdiParent.D3DModelCache.boxCollection.Insert(0, obj);
                        bFound = true;
                        break;
                    }
                }

                // The dialog runs only when the line belonged to one of the selected parts.
                if (bFound)
                {
                    // The axis starts at the first picked point and uses the N vector of the line
                    // object's mIdentPoint; the inner ray is built from both picked points
                    // multiplied by 100.
                    EqRay axe = new EqRay(false, mSelPoint1, mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint.N,
                        new EqRay(true, mSelPoint1 * 100, mSelPoint2 * 100));

                    using (FreeBoringsDlg fDlg = new FreeBoringsDlg(mMdiParent, mChildView, axe, mParams, mbFixMeasure))
                    {
                        fDlg.ShowDialog();
                        if (fDlg.canceled == false)
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                    }
                }
                // Boxes are cleared and step one restarts whether or not the dialog ran.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                SetStepOne();
            }
        }
    }
}

/*
 * Extends the vertical free-boring command with a part-selection mode, which F4 toggles on step
 * one before any parts are counted. While the mode is off, every override defers to the base
 * command. While it is on, the user first picks several parts, and SetStepTwo stores their count
 * in mSelectedCnt1. It then keeps those parts aside in mParts and removes them from the box
 * collection, so the base steps see only their own selection. SetStepOne and showTheCollisions put
 * the parts back into the collection when they are needed again.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms;
using Beaver.Buttons;
using Beaver.Common;

namespace Beaver
{
    namespace Commands
    {
        public class CmdDrillingVertical : Beaver.Commands.Borings.CmdHowFreeBoringVertical

        {
            /// <summary>
            /// Parts chosen in part-selection mode, held outside the box collection while the base
            /// steps run.
            /// </summary>
            MObjCollection mParts;
            /// <summary>
            /// False by default; only OnContainerKeyUp changes it.
            /// </summary>
            bool mbPartSelection;

            public CmdDrillingVertical(MDIParent parent)
                : base(parent)
            {
            }

            public override void SetStepOne()
            {
                if (mbPartSelection == false)
                {
                    base.SetStepOne();
                    return;
                }
                // The part selection restarts from scratch when the step is 0 or 2 or no parts are
                // counted yet.
                if ((mStep == 0) || (mStep == 2) || (mSelectedCnt1 == 0))
                {
                    mStep = 1;
                    mParts = null;
                    mSelectedCnt1 = 0;
                    mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
                    SetUnPickFilter();

                    mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.selectPart);
                    return;
                }
                // On a return to step one with parts already chosen, the parts go back into the
                // collection with mMaterialItem 0 before the base step one runs.
                mMdiParent.D3DModelCache.boxCollection.AddRange(mParts);
                foreach (MBaseObj obj in mParts)
                {
                    obj.mMaterialItem = 0;
                }
                base.SetStepOne();
            }

            public override bool SetStepTwo()
            {
                if (mbPartSelection == false)
                {
                    base.SetStepTwo();
                    return true;
                }

                // The first call after part selection records the number of parts (3 boxes give
                // mSelectedCnt1 = 3) and hands over to the base step one; with nothing picked,
                // part selection restarts.
                if (mSelectedCnt1 == 0)
                {
                    if (mMdiParent.D3DModelCache.boxCollection.Count != 0)
                    {
                        mSelectedCnt1 = mMdiParent.D3DModelCache.boxCollection.Count;
                        mTextStep1 = mMdiParent.StrMan.com.Bohr_Fr_Schr1;
                        base.SetStepOne();
                    }
                    else
                    {
                        SetStepOne();
                    }
                }
                else
                {
                    // mParts is filled only once, with every box except the last. With 3 parts
                    // plus 1 box picked in the base step, mParts gets the 3 parts, and
                    // RemoveRange(0, 3) leaves only that box for the base step two.
                    if (mParts == null)
                    {
                        mParts = new MObjCollection();
                        mParts.AddRange(mMdiParent.D3DModelCache.boxCollection);
                        mParts.RemoveAt(mParts.Count - 1);
                    }
                    mMdiParent.D3DModelCache.boxCollection.RemoveRange(0, mSelectedCnt1);

                    base.SetStepTwo();
                }

                return true;
            }

            public override void showTheCollisions()
            {
                if (mbPartSelection == false)
                {
                    base.showTheCollisions();
                    return;
                }

                // An empty collection means the parts are shown again, marked with mMaterialItem
                // 1; otherwise only the running preview is redrawn.
                if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                {
                    mMdiParent.D3DModelCache.boxCollection.AddRange(mParts);
                    foreach (MBaseObj obj in mParts)
                    {
                        obj.mMaterialItem = 1;
                    }
                    mMdiParent.view.RefreshBoxes();
                }
                else
                {
                    mMdiParent.view.RefreshRunnings();
                }
            }

            public override void OnContainerKeyUp(Object sender, KeyEventArgs e)
            {
                // The toggle is accepted only on step one with no parts counted, so it cannot
                // switch modes once parts are counted.
                if ((e.KeyCode == Keys.F4) && (mStep == 1) && (mSelectedCnt1 == 0))
                {
                    mbPartSelection = !mbPartSelection;
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    // The entry at index 1 of mCommands is removed before step one restarts in the
                    // newly chosen mode.
                    mMdiParent.mCommands.RemoveAt(1);
                    if (mbPartSelection == true)
                    {
                        SetStepOne();
                    }
                    else
                    {
                        base.SetStepOne();
                    }
                }
            }

            public override void ShowCurrendStatus()
            {
                if (mbPartSelection == true)
                {
                    // The function text gets a suffix that tells whether part selection is on or
                    // off.
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-Sel-on"));
                }
                else
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-Sel-off"));
                }

                // A non-empty extended step text appears in parentheses after the step text.
                if (mTextStepExt.Length != 0)
                {
                    mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
                }
                else
                {
                    mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
                }
            }

            /// <summary>
            /// Container clicks have no effect in this command.
            /// </summary>
            public override void OnContainerClick(Object sender, EventArgs e)
            {
            }

        }
    }
}

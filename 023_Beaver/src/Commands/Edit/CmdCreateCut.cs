/*
 * Trims components against a target chosen in a second step. Step one lets the user pick several
 * components and adjusts the unpick filter. Step two resets that filter and, at step 2, installs a
 * plane selector. Step three looks at the filter numbers in the box collection to choose a dialog.
 * If none of the picked components has 0x27d9 but the entry right after them does, the
 * steel-component trim dialog opens on that entry's tree node. Otherwise the ordinary trim dialog
 * opens with the pick count. Every path ends by clearing the boxes and restarting step one.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using Beaver.Common;
    using Beaver.Forms;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D.XModel;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CmdCreateCut : CmdEditComponentBase
    {
        public CmdCreateCut(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Anpass;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.Ziel_Eben_Sel;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // The result of IntitializeBtnCut is passed to the selection helper as an extra
                // argument.
                this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.Cut, base.IntitializeBtnCut());
                base.SetUnPickFilter();
                // The base call sets the unpick filter first, then 0xa032 is removed from it.
                // Reversing the order would let the base call put the value back.
                this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Remove(0xa032);
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        public override bool SetStepTwo()
        {
            try
            {
                if (base.SetStepTwo())
                {
                    base.ResetUnPickFilter();
                    // The base step may leave mStep at another value. The plane selector is
                    // installed only when mStep is 2.
                    if (this.mStep == 2)
                    {
                        this.mMdiParent.currentHowBtns = new HowSelectPlane(this, 2);
                    }
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        public override void SetStepThree()
        {
            try
            {
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                MObjCollection boxCollection = this.mMdiParent.project.D3DModelCache.boxCollection;
                bool flag = false;
                ComponentPreviewBaseDlg dlg;
                // Scans only the first mSelectedCnt1 entries, which are the components picked in
                // step one. With a count of 0 the loop body never runs.
                for (int i = 0; i != this.mSelectedCnt1; i++)
                {
                    if (boxCollection[i].mFilterNumber == 0x27d9)
                    {
                        flag = true;
                        break;
                    }
                }
                // The entry at index mSelectedCnt1 decides the case. For example, with three
                // picked parts, none of entries 0 to 2 matching and entry 3 matching,
                // TrimToSteelCompDlg opens. If any of entries 0 to 2 matched, TrimComponentDlg
                // opens instead.
                if (!flag && (boxCollection[this.mSelectedCnt1].mFilterNumber == 0x27d9))
                {
                    // The node must be made current first because the dialog receives the name
                    // that NODE_GetName reads from the current node.
                    this.mMdiParent.NcTree.NODE_SetAsCurrent(boxCollection[this.mSelectedCnt1].mTreeID);
                    dlg = new TrimToSteelCompDlg(this.mMdiParent, this.mChildView, this.mMdiParent.NcTree.NODE_GetName());
                }
                else
                {
                    dlg = new TrimComponentDlg(this.mMdiParent, this.mChildView, this.mSelectedCnt1);
                }
                // A single using block disposes whichever dialog was created above.
                using (dlg)
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel(false);
                    }
                }
                // The boxes are cleared whether the dialog was confirmed or canceled.
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                this.SetStepOne();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}

/*
 * Runs an eaves notch command. The user first picks several cut components, then picks a single
 * edge with one click. For the edge step the pick filter is replaced so that it holds only
 * 0x11171. OnCmdComeBack routes each view callback: a right click steps back, a left click at step
 * 1 moves to step two, and at step 2 a line-selection result repeats step two while any other
 * result opens EavesNotchDlg. After the dialog the boxes are cleared and step one restarts.
 * Stepping back below the first step leaves the command only when the box collection is empty.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using Beaver.Common;
    using Beaver.Forms;
    using BeaverDll;
    using BeaverDll.Common;
    using System;
    using System.Windows.Forms;

    public class CmdCreateEavesNotch : CmdEditComponentBase
    {
        public CmdCreateEavesNotch(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Trau_Scha;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.Kante_Sel;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Cut);
                base.SetUnPickFilter();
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
                    // The edge is picked with a click helper for the Line box type, passing 0 as
                    // its count.
                    this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Line, 0);
                    // A new collection replaces the old pick filter, so it holds only the single
                    // value added on the next line.
                    this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                    this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(0x11171);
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
                using (Beaver.Forms.EavesNotchDlg dlg = new Beaver.Forms.EavesNotchDlg(this.mMdiParent, this.mChildView, this.mTextFunction))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        // The model is refreshed only on confirmation, while the box cleanup below
                        // runs in both cases.
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                this.SetStepOne();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Receives each command callback from a view and chooses the next step from the mouse
        /// button and the current step.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Callbacks that arrive while the view is being dragged are ignored, and
                // mChildView is not updated for them.
                if (!sender.IsBeingDragged)
                {
                    this.mChildView = sender;
                    // A right click always steps back, whatever the current step.
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        this.StepBack(sender);
                    }
                    else
                    {
                        switch (this.mStep)
                        {
                            case 1:
                                this.SetStepTwo();
                                break;

                            case 2:
                                // A CmdHowSelectOnLine result re-runs step two and keeps the
                                // command there. Any other left-click result at step 2 goes on to
                                // the dialog.
                                if (!(cmdArgs is CmdHowSelectOnLine))
                                {
                                    this.SetStepThree();
                                    break;
                                }
                                this.SetStepTwo();
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        protected override void StepBack(ChildViewBase ChildView)
        {
            try
            {
                // The step is decremented first. From step 1 this gives 0, so an empty box
                // collection leaves the command, while a non-empty one is cleared and step one
                // restarts. From step 2 this gives 1, which returns to step one.
                this.mStep--;
                switch (this.mStep)
                {
                    case 0:
                        if (this.mMdiParent.D3DModelCache.boxCollection.Count == 0)
                        {
                            this.mMdiParent.SetOneCommandBack(this.mChildView);
                        }
                        else
                        {
                            this.mMdiParent.view.ClearBoxes();
                            this.mMdiParent.view.RefreshBoxes();
                            this.SetStepOne();
                        }
                        break;

                    case 1:
                        // This path restarts step one without clearing the boxes.
                        this.SetStepOne();
                        break;
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}

/*
 * Selects a whole group of elements, either walls with their layers or an element group, through a
 * how-button command chosen by mTyp. The constructor loads the texts and calls SetStepOne, which
 * clears the selection and creates the how-buttons. A container click moves to step two, which
 * removes the IDs remembered in mSelectedIdBevor from the selection and recreates the how-buttons.
 * When the how-button command comes back, a left button ends in step three and a right button
 * clears the selection and returns to the previous command. While the repeat key is active, the
 * remembered IDs are not cleared when a new how-button is created.
 */
using System;
using System.Windows.Forms;  
using Beaver.Buttons;
using Beaver.Buttons.Wall;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Select
{
    /// <summary>
    /// Selektion eines Träger in einem Bereich mit Parteienausrichtung
    /// </summary>
    public class CmdSelectGroup : CmdMdiBase
    {
        /// <summary>
        /// The typ
        /// </summary>
        private eSelGroupTyp mTyp;
        /// <summary>
        /// The selectedid bevor
        /// </summary>
        private intCollection mSelectedIdBevor = new intCollection();


        public CmdSelectGroup(MDIParent parent, eSelGroupTyp typ) : base(parent)
        {
            mTyp = typ;
            if (mMdiParent == null)
                return;

            // Any selection left from an earlier command is cleared before the texts are set.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            ShowCurrendStatus();
            // Both types share the step texts and differ only in the function text. Any type other
            // than wall is treated as an element group.
            switch (mTyp)
            {
                case eSelGroupTyp.wall:
                    mTextFunction = mMdiParent.StrMan.FindStringByKey("Wand-or-Schicht-Sel");
                    mTextStep1 = mMdiParent.StrMan.sel.BauT_Sel;
                    mTextStep2 = mMdiParent.StrMan.genRL.Bauteil;
                    mTextStep3 = mMdiParent.StrMan.genRL.CLICK_R_Maus;
                break;

                case eSelGroupTyp.elementGroup:
                default:
                    mTextFunction = mMdiParent.StrMan.sel.Grupp_Sel;
                    mTextStep1 = mMdiParent.StrMan.sel.BauT_Sel;
                    mTextStep2 = mMdiParent.StrMan.genRL.Bauteil;
                    mTextStep3 = mMdiParent.StrMan.genRL.CLICK_R_Maus;
                break;
            }

            SetStepOne();
        }
        /// <summary>
        /// Sets the how buttons.
        /// </summary>
        private void SetHowButtons()
        {
            switch (mTyp)
            {
                case eSelGroupTyp.wall: 
                    // For walls the how-button uses the multi dialog type, and the pick filter
                    // admits only the wall and wall-core nodes and the listed layer material
                    // items, so other elements cannot be picked.
                    Mdi.currentHowBtns = new HowSelectWall(this, eSelectDialogTypes.multy, eBoxTypes.Sel_Selected);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Node_matWWall);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Node_matWWallCore);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Mat_Form_Platten);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Matl_matExp);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Matl_matGks);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Matl_matRigit);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Matl_matSte);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Matl_matStep);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)ePickFilters.pickItem_Matl_matSw);
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                break;

                case eSelGroupTyp.elementGroup: 
                default:
                    // For groups a null pick filter lets every element be picked, and picked
                    // elements are marked as a group selection.
                    Mdi.currentHowBtns = new HowSelectGroupSingle(this, eSelectDialogTypes.multy, eBoxTypes.Sel_SelectedGroup);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                break;
            }
        }
        /// <summary>
        /// Sets the step one.
        /// </summary>
        public void SetStepOne()
        {
            // The view is used here before mMdiParent is tested, so the check below does not guard these
            // lines.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            if (mMdiParent == null)
                return;
            mStep = 1;
            ShowCurrendStatus();
            SetHowButtons();
        }
        /// <summary>
        /// Sets the step two.
        /// </summary>
        public void SetStepTwo()
        {
            // IDs remembered from a previous pass are removed from the selection and the list is
            // emptied. The how-buttons are then recreated for the next pick.
            CmdHowBase.ClearSelectedBoxes(Mdi, mSelectedIdBevor);
            mSelectedIdBevor.Clear();
            if (mMdiParent == null)
                return;
            mStep = 2;
            ShowCurrendStatus();
            SetHowButtons();
        }
        /// <summary>
        /// Sets the step three.
        /// </summary>
        public void SetStepThree()
        {
            // Step three only updates the status; the selection is left in place.
            mStep = 3;
            ShowCurrendStatus();
        }
        /// <summary>
        /// 2. für "Alten Befehl" vor "neuem Befehl" notification
        /// </summary>
        /// <param name="sender">The sender.</param>
        public override void OnCmdCreateHowBotton(CmdHowBase sender)
        {
            // While the repeat key is held the previous selection is kept. Otherwise it is cleared
            // before the new how-button command starts.
            if (Mdi.cursorStyle.keyTyp != CursorStyles.eKeyTyp.ktRepeatKey)
            {
                CmdHowBase.ClearSelectedBoxes(Mdi, mSelectedIdBevor);
                mSelectedIdBevor.Clear();
            }
        }
        /// <summary>
        /// 1. OnCmdComeBack(alter Command ist das Ergebniss bereit)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cmdArgs"></param>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Results from a view that is being dragged are ignored.
                if (!sender.IsBeingDragged)
                {
                    // The context menu is enabled again before the result is handled.
                    MDIParent.WithContextMenu = true;
                    // A left-button result counts as finished and ends in step three with the
                    // returning view. A right-button result clears the selection and returns to
                    // the previous command.
                    if (!cmdArgs.isMouseButtonRigth) //==fertig
                    {
                        mChildView = sender;
                        SetStepThree();
                    }
                    else if (cmdArgs.isMouseButtonRigth) //==zurück
                    {
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                    }
                    else 
                    {
                        if (cmdArgs.currentTreeID >= 0)
                        {
                            foreach (MBaseObj obj in Mdi.D3DModelCache.boxCollection)
                            {
                                if (obj.mTreeID > 0)
                                    mSelectedIdBevor.Add(new intObj(obj.mTreeID));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Containers the Control click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                // Any click in the container restarts picking at step two.
                mChildView = (ChildViewBase)sender;
                SetStepTwo();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}

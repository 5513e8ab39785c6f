using System;
using Beaver;
using BeaverDll;
using BeaverDll.Common ;
using BeaverDll.View3D ;
using BeaverDll.View3D.XModel ;
using DevComponents.DotNetBar;
using Beaver.Forms;
using System.Windows.Forms;
using System.Collections.Generic;


namespace Beaver.Commands.Edit
{
    /// <summary>
    /// Shared base for the edit commands: tracks the step, how many boxes the first step picked,
    /// the pick filters, stepping back and the how-toolbar buttons.
    /// </summary>
    public class CmdEditComponentBase : CmdMdiBase
    {

        /// <summary>
        /// Number of boxes that belong to the first step; boxes after this index were added by
        /// later steps and are removed when stepping back.
        /// </summary>
        protected int mSelectedCnt1 = 0;
        protected bool mIsCalledFromNemetschek = false;


        public CmdEditComponentBase(MDIParent parent)
            : base(parent)
        {
            this.mTextStep9 = parent.StrMan.genRL.Dialog;
        }

        /// <summary>
        /// clearBoxes wipes running objects and selection boxes before the command starts.
        /// </summary>
        public CmdEditComponentBase(MDIParent parent, bool clearBoxes)
            : base(parent)
        {
            if (clearBoxes)
            {
                this.eg.view.ClearRunningObjs();
                this.eg.view.ClearBoxes();
                this.eg.view.RefreshBoxes();
            }
            this.mTextStep9 = parent.StrMan.genRL.Dialog ;


        }

        public CmdEditComponentBase()
        {

        }

        #region set step

        public virtual void SetStepOne()
        {

        }

        /// <summary>
        /// Records the step-one selection count only when leaving step 1, so a later call from step
        /// 2 keeps the original count. Returns whether step 2 was reached.
        /// </summary>
        public virtual bool SetStepTwo()
        {

            if (this.mStep == 1)
            {
                this.mSelectedCnt1 = this.eg.D3DModelCache.boxCollection.Count;
            }
            if (this.mSelectedCnt1 != 0)
            {
                this.mStep = 2;

            }
            else
            {
                // Nothing was picked, so the command stays in step one.
                this.SetStepOne();
            }

            return this.mStep == 2;

        }

        public virtual void SetStepThree()
        {

        }

        public virtual void SetStepFour()
        {

        }

        /// <summary>
        /// Makes helper and layer box types un-pickable and drops any positive pick filter, so only
        /// components and their faces can be hit.
        /// </summary>
        protected virtual void SetUnPickFilter()
        {
            try
            {
                intCollection c = new intCollection();
                c.Add((int)eBoxTypes.abzuege_sparrenstreifen);
                c.Add((int)eBoxTypes.abzuege_befundlen_hoch);
                c.Add((int)eBoxTypes.abzug_sparrenbefestigung_vordach);
                c.Add((int)eBoxTypes.pasted_architrave);
                c.Add((int)eBoxTypes.deadLevelVib);
                c.Add((int)eBoxTypes.ortSchnur);
                c.Add((int)eBoxTypes.slat_waterstriper);
                c.Add((int)eBoxTypes.trimPlane);
                c.Add((int)eBoxTypes.horizontPlane);
                c.Add((int)eBoxTypes.BackPackModel);
                c.Add((int)eBoxTypes.XModelDXFMesh);
                c.Add((int)eBoxTypes.XModelDXFWireFrame);
                // Each range loop stops before its end value, so the end type itself stays
                // pickable; e.g. DormerReferenceSurface and layer_Dachfensterdeckung_13 are not
                // added. The loops rely on the enum values being contiguous and the end lying
                // above the start, otherwise i never meets the end.
                for (int i = (int)eBoxTypes.layerKeskupola_1_1; i != (int)eBoxTypes.DormerReferenceSurface; i++)
                {
                    c.Add(i);
                }
                for (int i = (int)eBoxTypes.layer_Tangenetenebene_D1_1; i != (int)eBoxTypes.layer_Tangenetenebene_D1_6; i++)
                {
                    c.Add(i);
                }
                for (int i = (int)eBoxTypes.layer_Dachfensterdeckung_1; i != (int)eBoxTypes.layer_Dachfensterdeckung_13; i++)
                {
                    c.Add(i);
                }
                for (int i = (int)eBoxTypes.layerUp_First; i != (int)eBoxTypes.layer_Last; i++)
                {
                    c.Add(i);
                }
                this.eg.D3DModelCache.mParameter.mUnPickFilter = c;
                this.eg.D3DModelCache.mParameter.mPickFilter = null;
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Looser filter than SetUnPickFilter: hides only a few helper types and the layerUp range,
        /// and keeps both sealing layers pickable by removing them again after the range is added.
        /// </summary>
        protected virtual void ResetUnPickFilter()
        {
            try
            {
                eg.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
                eg.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.abzuege_sonstige);
                eg.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.deadLevelVib);
                eg.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.ortSchnur);
                eg.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.slat_waterstriper);

                for (int i = (int)eBoxTypes.layerUp_First; i != (int)eBoxTypes.layer_Last; i++)
                {
                    eg.D3DModelCache.mParameter.mUnPickFilter.Add(i);
                }
                eg.D3DModelCache.mParameter.mUnPickFilter.Remove((int)eBoxTypes.layer_Abdichtung);
                eg.D3DModelCache.mParameter.mUnPickFilter.Remove((int)eBoxTypes.layerUp_Abdichtung);
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        /// <summary>
        /// schritt zurückgehen
        /// </summary>
        protected virtual void StepBack(ChildViewBase ChildView)
        {
            try
            {
                this.mStep--;

                if (this.mStep == 0)
                {

                    if (this.mSelectedCnt1 != 0 && this.eg.D3DModelCache.boxCollection.Count != 0)
                    {
                        this.eg.view.ClearBoxes();
                        this.eg.view.RefreshBoxes();
                        this.SetStepOne();
                    }
                    else
                    {
                        this.eg.ResetRaltaliaSurface();
                    }
                    return;
                }
                if (this.mSelectedCnt1 < this.eg.D3DModelCache.boxCollection.Count)
                {

                    // Deletes from the end down to mSelectedCnt1, so the step-one boxes stay and
                    // indices below the one being deleted keep their place.
                    for (int i = this.eg.D3DModelCache.boxCollection.Count; i != this.mSelectedCnt1; i--)
                    {
                        this.eg.D3DModelCache.DeleteBoxElementAboutItem(i - 1);
                    }
                    this.eg.view.RefreshBoxes();
                }

                // Re-enters the now current step; any step above 1 is treated as step two.
                if (this.mStep == 1)
                {
                    this.SetStepOne();
                }
                else
                {
                    this.SetStepTwo();
                }
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        protected virtual void SelectPoint_Click(object sender, EventArgs e)
        {
            try
            {
                this.eg.howToolbar.Hide();
                this.HowCommandStart = new CmdHowSelectPoint(this, true, true);
                // ObjectRadius changes sign here; the code does not show what the sign means.
                this.eg.D3DModelCache.ObjectRadius *= -1;
                this.ChangeBoxType2(eBoxTypes.selected);
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        protected virtual void SelectComponent_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region override funktions

        /// <summary>
        /// A right click steps back; a left click advances from the current step. Steps outside 1
        /// to 3, such as the dialog step 9, do nothing.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // A null sender keeps the previously stored view.
                if (sender != null)
                {
                    this.mChildView = sender;
                }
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
                            this.SetStepThree();
                            break;
                        case 3:
                            this.SetStepFour();
                            break;


                    }
                }
              

            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        #region change Box type

        /// <summary>
        /// Records the original box type of each step-one component in replaceObjCollection and
        /// makes the component visible again. The boxType argument is not used.
        /// </summary>
        public override void ChangeBoxType1(eBoxTypes boxType)
        {
            MBaseObj removeObj;
            int i = 0;
            foreach (MBaseObj obj in this.eg.D3DModelCache.boxCollection)
            {
                if (i == this.mSelectedCnt1)
                {
                    break;
                }
                removeObj = this.eg.D3DModelCache.FindTesselObj(obj.mTreeID);
                this.eg.D3DModelCache.replaceObjCollection.Add(new MBaseObj(
                    obj.mTreeID,
                    removeObj.mBoxTyp));
                removeObj.mIsActiveToView = true;
                i++;

            }



            this.eg.view.RefreshSolidModel(true);
            this.eg.view.RefreshBoxes();

        }

        /// <summary>
        /// Replaces each step-one box with a copy typed as selected and material 0, hides the
        /// original model object and queues it to be restored as norm. Requires boxCollection to
        /// hold at least mSelectedCnt1 items.
        /// </summary>
        public void ChangeBoxType2(eBoxTypes boxType)
        {

            MBaseObj mView;
            for (int i = 0; i != this.mSelectedCnt1; i++)
            {
                mView = this.eg.D3DModelCache.FindTesselObj(this.eg.D3DModelCache.boxCollection[i].mTreeID);
                this.eg.D3DModelCache.replaceObjCollection.Add(new MBaseObj(
                    mView.mTreeID,
                    eBoxTypes.norm));

                this.eg.D3DModelCache.boxCollection[i] = new SolidTesselObj((SolidTesselObj)mView, null, true);
                this.eg.D3DModelCache.boxCollection[i].mBoxTyp = eBoxTypes.selected;
				this.eg.D3DModelCache.boxCollection[i].mMaterialItem = 0 ;
                mView.mIsActiveToView = false;
            }

            this.eg.view.RefreshSolidModel(true);
            this.eg.view.RefreshBoxes();

        }

        #endregion

        /// <summary>
        /// Adds the section button to the how-toolbar; clicking it switches to point picking.
        /// Returns null if creation fails.
        /// </summary>
        protected virtual DevComponents.DotNetBar.ButtonItem AddToolBarButton()
        {
            try
            {
                DevComponents.DotNetBar.ButtonItem selectBtn = new DevComponents.DotNetBar.ButtonItem();

                selectBtn.Text = eg.StrMan.FindStringByKey("DefSection");
                selectBtn.Name = eg.StrMan.FindStringByKey("DefSection");
                // The icon is an embedded resource next to MDIParent, scaled to the project button
                // size.
                selectBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.LapJoinFree.ico"), eg.mProject.defaultValues.ButtonSize);
                selectBtn.ImageFixedSize = eg.mProject.defaultValues.ButtonSize;
                selectBtn.Size = eg.mProject.defaultValues.ButtonSize;
                selectBtn.Click += new EventHandler(SelectPoint_Click);
                eg.sTooltip.SetSuperTooltip(selectBtn, new SuperTooltipInfo(
                    eg.StrMan.FindStringByKey("DefSection"),
                    "",
                    "",
                    null,
                    null,
                    DevComponents.DotNetBar.eTooltipColor.Yellow));
                this.eg.addToHowBar(selectBtn, false, true);
                this.eg.Focus();
                return selectBtn;
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }

        }
        /// <summary>
        /// Like the parameterless overload, but the caller supplies text and icon, and the click
        /// goes to SelectComponent_Click, which does nothing unless overridden.
        /// </summary>
        protected void AddToolBarButton(string text, string imgPath)
        {
            try
            {
                DevComponents.DotNetBar.ButtonItem selectBtn = new DevComponents.DotNetBar.ButtonItem();

                selectBtn.Text = text;
                selectBtn.Name = text;
                selectBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), imgPath), Mdi.mProject.defaultValues.ButtonSize);
                selectBtn.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
                selectBtn.Size = Mdi.mProject.defaultValues.ButtonSize;
                selectBtn.Click += new EventHandler(SelectComponent_Click);
                eg.sTooltip.SetSuperTooltip(selectBtn, new SuperTooltipInfo(
                    text,
                    "",
                    "",
                    null,
                    null,
                    DevComponents.DotNetBar.eTooltipColor.Yellow));
                this.eg.addToHowBar(selectBtn, false, true);
                this.eg.Focus();
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Builds the two bisection cut buttons without adding them to a toolbar. Returns null if
        /// creation fails.
        /// </summary>
        protected System.Collections.Generic.List<ButtonItem> IntitializeBtnCut()
        {
            try
            {
                System.Collections.Generic.List<ButtonItem> enable = new System.Collections.Generic.List<ButtonItem>();


                ButtonItem buttonItemHalf = new ButtonItem();
                buttonItemHalf.Click += new System.EventHandler(btnHalf_Click);
                buttonItemHalf.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TrimHalfAngle.ico"), Mdi.mProject.defaultValues.ButtonSize);
                buttonItemHalf.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
                buttonItemHalf.Size = Mdi.mProject.defaultValues.ButtonSize;
                buttonItemHalf.Name = "btnHalf";

                buttonItemHalf.Text = eg.StrMan.FindStringByKey("cutBisection");

                eg.sTooltip.SetSuperTooltip(buttonItemHalf, new SuperTooltipInfo(
                    buttonItemHalf.Text,
                    "",
                    "",
                    null,
                    null,
                    DevComponents.DotNetBar.eTooltipColor.Yellow));
                enable.Add(buttonItemHalf);

                ButtonItem buttonItemHalfPlane = new ButtonItem();
                buttonItemHalfPlane.Click += new System.EventHandler(btnHalfPlane_Click);
                buttonItemHalfPlane.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TrimHalfAnglePlane.ico"), Mdi.mProject.defaultValues.ButtonSize);
                buttonItemHalfPlane.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
                buttonItemHalfPlane.Size = Mdi.mProject.defaultValues.ButtonSize;
                buttonItemHalfPlane.Name = "btnHalfPlane";

                buttonItemHalfPlane.Text = eg.StrMan.FindStringByKey("bisectionBlendLayers");

                eg.sTooltip.SetSuperTooltip(buttonItemHalfPlane, new SuperTooltipInfo(
                    buttonItemHalfPlane.Text,
                    "",
                    "",
                    null,
                    null,
                    DevComponents.DotNetBar.eTooltipColor.Yellow));
                enable.Add(buttonItemHalfPlane);


                return enable;
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }

        }

        /// <summary>
        /// Switches to the half-angle cut. With no command running, a new one is prepared and
        /// added; otherwise it replaces the current command. mStep 0 ends this command's steps.
        /// </summary>
        void btnHalf_Click(object sender, EventArgs e)
        {
            this.eg.uncheckHowbar();
            (sender as ButtonItem).Checked = true;
            this.mStep = 0;
            if (this.eg.commandList.Count == 0)
            {
                this.eg.PrepareNewCommand(null, null);
                this.eg.commandList.Add(new CmdCreateCutHalfAngle(this.eg));
            }
            else
            {
                this.eg.OverrideCurrentCommand(new CmdCreateCutHalfAngle(this.eg));
            }

        }

        /// <summary>
        /// Same as btnHalf_Click, but for the bisection cut through blended layers.
        /// </summary>
        void btnHalfPlane_Click(object sender, EventArgs e)
        {
            this.eg.uncheckHowbar();
            (sender as ButtonItem).Checked = true;
            this.mStep = 0;
            if (this.eg.commandList.Count == 0)
            {
                this.eg.PrepareNewCommand(null, null);
                this.eg.commandList.Add(new CmdCreateCutHalfAnglePlanes(this.eg));
            }
            else
            {
                this.eg.OverrideCurrentCommand(new CmdCreateCutHalfAnglePlanes(this.eg));
            }

        }
        #endregion
    }
}

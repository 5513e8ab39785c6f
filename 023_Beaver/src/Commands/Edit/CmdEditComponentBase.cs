/*
 * Base class for edit commands driven by the step counter mStep. OnCmdComeBack sends a right click
 * to StepBack and a left click to the SetStepOne through SetStepFour overrides, which subclasses
 * fill in. SetStepTwo records how many entries of D3DModelCache.boxCollection belong to the first
 * selection (mSelectedCnt1). That count later limits how far StepBack deletes and which entries
 * ChangeBoxType1 and ChangeBoxType2 swap between visible and selected. The class also sets the
 * model's pick and unpick filters and builds how-bar buttons, two of which replace the running
 * command with a half-angle cut command.
 */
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
    public class CmdEditComponentBase : CmdMdiBase
    {

        /// <summary>
        /// Number of leading boxCollection entries that make up the first selection. It is set in
        /// SetStepTwo at step 1, and some subclasses set it directly. Later boxes are only those
        /// picked after that.
        /// </summary>
        protected int mSelectedCnt1 = 0;
        protected bool mIsCalledFromNemetschek = false;


        public CmdEditComponentBase(MDIParent parent)
            : base(parent)
        {
            this.mTextStep9 = parent.StrMan.genRL.Dialog;
        }

        /// <summary>
        /// With clearBoxes set, running objects and selection boxes left from an earlier command
        /// are removed and redrawn before this command starts.
        /// </summary>
        public CmdEditComponentBase(MDIParent parent, bool clearBoxes)
            : base(parent)
        {
            if (clearBoxes)
            {
                this.mMdiParent.view.ClearRunningObjs();
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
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
        /// Called when step 1 is confirmed. At step 1 it snapshots the box count. If that count is
        /// non-zero it moves to step 2; otherwise it restarts step one. Example: three components
        /// picked gives mSelectedCnt1 = 3, mStep = 2, return true. An empty pick gives SetStepOne
        /// and false. At later steps the earlier count is kept.
        /// </summary>
        public virtual bool SetStepTwo()
        {

            if (this.mStep == 1)
            {
                this.mSelectedCnt1 = this.mMdiParent.D3DModelCache.boxCollection.Count;
            }
            if (this.mSelectedCnt1 != 0)
            {
                this.mStep = 2;

            }
            else
            {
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
        /// Builds the set of box types that clicks must not pick and stores it as the model's
        /// unpick filter. It clears the pick filter so no positive filter is active. Exceptions are
        /// logged instead of rethrown.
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
                // Each loop adds every enum value from the first member up to but not including
                // the second, so the end member itself stays pickable.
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
                // The new collection replaces any filter set earlier, and the pick filter is reset
                // so the two filters are not combined.
                this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = c;
                this.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Replaces the unpick filter with a smaller set: four single types plus the layerUp_First
        /// to layer_Last range.
        /// </summary>
        protected virtual void ResetUnPickFilter()
        {
            try
            {
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.abzuege_sonstige);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.deadLevelVib);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.ortSchnur);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eBoxTypes.slat_waterstriper);

                for (int i = (int)eBoxTypes.layerUp_First; i != (int)eBoxTypes.layer_Last; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(i);
                }
                // These two layer types are taken out after the range was added, so they stay
                // pickable.
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Remove((int)eBoxTypes.layer_Abdichtung);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Remove((int)eBoxTypes.layerUp_Abdichtung);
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
                // Right click moves one step back. On reaching 0 it either clears the selection
                // and restarts, or, when nothing was selected or no boxes are left, resets the
                // surface through ResetRaltaliaSurface.
                this.mStep--;

                if (this.mStep == 0)
                {

                    if (this.mSelectedCnt1 != 0 && this.mMdiParent.D3DModelCache.boxCollection.Count != 0)
                    {
                        this.mMdiParent.view.ClearBoxes();
                        this.mMdiParent.view.RefreshBoxes();
                        this.SetStepOne();
                    }
                    else
                    {
                        this.mMdiParent.ResetRaltaliaSurface();
                    }
                    return;
                }
                // Boxes picked after the first selection are deleted from the end down to index
                // mSelectedCnt1. Example: Count 5 and mSelectedCnt1 3 delete index 4, then index
                // 3, leaving the first selection intact.
                if (this.mSelectedCnt1 < this.mMdiParent.D3DModelCache.boxCollection.Count)
                {

                    for (int i = this.mMdiParent.D3DModelCache.boxCollection.Count; i != this.mSelectedCnt1; i--)
                    {
                        this.mMdiParent.D3DModelCache.DeleteBoxElementAboutItem(i - 1);
                    }
                    this.mMdiParent.view.RefreshBoxes();
                }

                // Step 1 re-enters the first selection. Any other step goes back through
                // SetStepTwo, which keeps the recorded count.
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

        /// <summary>
        /// Hides the how toolbar and switches to point selection. It marks the first selection as
        /// selected. ObjectRadius changes sign on every call, so two calls restore its original
        /// value.
        /// </summary>
        protected virtual void SelectPoint_Click(object sender, EventArgs e)
        {
            try
            {
                this.mMdiParent.howToolbar.Hide();
                this.HowCommandStart = new CmdHowSelectPoint(this, true, true);
                this.mMdiParent.D3DModelCache.ObjectRadius *= -1;
                this.ChangeBoxType2(eBoxTypes.selected);
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Empty here; it is the click target of AddToolBarButton(text, imgPath), so subclasses
        /// override it to react to that button.
        /// </summary>
        protected virtual void SelectComponent_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region override funktions

        /// <summary>
        /// A non-null sender becomes the child view that later dialogs open on. Left clicks advance
        /// only from steps 1, 2 and 3. Any other value, such as 9 while a dialog runs or 0 after a
        /// cut button, does nothing.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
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
        /// For each of the first mSelectedCnt1 boxes, it queues a replacement of the model object
        /// with its current box type. It also makes the object visible again, reversing the hiding
        /// done by ChangeBoxType2. The solid model and boxes are then redrawn.
        /// </summary>
        public override void ChangeBoxType1(eBoxTypes boxType)
        {
            MBaseObj removeObj;
            int i = 0;
            foreach (MBaseObj obj in this.mMdiParent.D3DModelCache.boxCollection)
            {
                if (i == this.mSelectedCnt1)
                {
                    break;
                }
                removeObj = this.mMdiParent.D3DModelCache.FindTesselObj(obj.mTreeID);
                this.mMdiParent.D3DModelCache.replaceObjCollection.Add(new MBaseObj(
                    obj.mTreeID,
                    removeObj.mBoxTyp));
                removeObj.mIsActiveToView = true;
                i++;

            }



            this.mMdiParent.view.RefreshSolidModel(true);
            this.mMdiParent.view.RefreshBoxes();

        }

        /// <summary>
        /// For each of the first mSelectedCnt1 boxes, it queues the model object for replacement as
        /// a norm type. The box entry is replaced by a copy of the tessellated object marked
        /// selected with material item 0, and the original is hidden. As a result only the
        /// highlighted copy is drawn.
        /// </summary>
        public void ChangeBoxType2(eBoxTypes boxType)
        {

            MBaseObj mView;
            for (int i = 0; i != this.mSelectedCnt1; i++)
            {
                mView = this.mMdiParent.D3DModelCache.FindTesselObj(this.mMdiParent.D3DModelCache.boxCollection[i].mTreeID);
                this.mMdiParent.D3DModelCache.replaceObjCollection.Add(new MBaseObj(
                    mView.mTreeID,
                    eBoxTypes.norm));

                this.mMdiParent.D3DModelCache.boxCollection[i] = new SolidTesselObj((SolidTesselObj)mView, null, true);
                this.mMdiParent.D3DModelCache.boxCollection[i].mBoxTyp = eBoxTypes.selected;
				this.mMdiParent.D3DModelCache.boxCollection[i].mMaterialItem = 0 ;
                mView.mIsActiveToView = false;
            }

            this.mMdiParent.view.RefreshSolidModel(true);
            this.mMdiParent.view.RefreshBoxes();

        }

        #endregion

        /// <summary>
        /// Adds a "DefSection" button to the how bar, with its icon scaled to the project's button
        /// size, and wires it to SelectPoint_Click. It returns the button, or null after logging if
        /// building it failed.
        /// </summary>
        protected virtual DevComponents.DotNetBar.ButtonItem AddToolBarButton()
        {
            try
            {
                DevComponents.DotNetBar.ButtonItem selectBtn = new DevComponents.DotNetBar.ButtonItem();

                selectBtn.Text = mMdiParent.StrMan.FindStringByKey("DefSection");
                selectBtn.Name = mMdiParent.StrMan.FindStringByKey("DefSection");
                selectBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.LapJoinFree.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                selectBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                selectBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                selectBtn.Click += new EventHandler(SelectPoint_Click);
                mMdiParent.sTooltip.SetSuperTooltip(selectBtn, new SuperTooltipInfo(
                    mMdiParent.StrMan.FindStringByKey("DefSection"),
                    "",
                    "",
                    null,
                    null,
                    DevComponents.DotNetBar.eTooltipColor.Yellow));
                this.mMdiParent.addToHowBar(selectBtn, false, true);
                this.mMdiParent.Focus();
                return selectBtn;
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }

        }
        /// <summary>
        /// Adds a button like the one above, using the given label and embedded image path, and
        /// wires it to SelectComponent_Click.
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
                mMdiParent.sTooltip.SetSuperTooltip(selectBtn, new SuperTooltipInfo(
                    text,
                    "",
                    "",
                    null,
                    null,
                    DevComponents.DotNetBar.eTooltipColor.Yellow));
                this.mMdiParent.addToHowBar(selectBtn, false, true);
                this.mMdiParent.Focus();
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Builds the two half-angle cut buttons without adding them to any bar. The caller places
        /// them. It returns null after logging if building them failed.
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

                buttonItemHalf.Text = mMdiParent.StrMan.FindStringByKey("cutBisection");

                mMdiParent.sTooltip.SetSuperTooltip(buttonItemHalf, new SuperTooltipInfo(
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

                buttonItemHalfPlane.Text = mMdiParent.StrMan.FindStringByKey("bisectionBlendLayers");

                mMdiParent.sTooltip.SetSuperTooltip(buttonItemHalfPlane, new SuperTooltipInfo(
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
        /// Checks only this button on the how bar. Setting mStep to 0 makes later left clicks on
        /// this command do nothing. With no command in the list a new one is prepared and the
        /// half-angle cut is added; otherwise it replaces the current command.
        /// </summary>
        void btnHalf_Click(object sender, EventArgs e)
        {
            this.mMdiParent.uncheckHowbar();
            (sender as ButtonItem).Checked = true;
            this.mStep = 0;
            if (this.mMdiParent.commandList.Count == 0)
            {
                this.mMdiParent.PrepareNewCommand(null, null);
                this.mMdiParent.commandList.Add(new CmdCreateCutHalfAngle(this.mMdiParent));
            }
            else
            {
                this.mMdiParent.OverrideCurrentCommand(new CmdCreateCutHalfAngle(this.mMdiParent));
            }

        }

        /// <summary>
        /// Same switch as btnHalf_Click, but it starts the half-angle cut that works on planes.
        /// </summary>
        void btnHalfPlane_Click(object sender, EventArgs e)
        {
            this.mMdiParent.uncheckHowbar();
            (sender as ButtonItem).Checked = true;
            this.mStep = 0;
            if (this.mMdiParent.commandList.Count == 0)
            {
                this.mMdiParent.PrepareNewCommand(null, null);
                this.mMdiParent.commandList.Add(new CmdCreateCutHalfAnglePlanes(this.mMdiParent));
            }
            else
            {
                this.mMdiParent.OverrideCurrentCommand(new CmdCreateCutHalfAnglePlanes(this.mMdiParent));
            }

        }
        #endregion
    }
}

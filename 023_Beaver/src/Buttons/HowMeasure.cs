/*
 * Builds the measuring tool rows of the how-toolbar and starts the measuring command that the user
 * picks. HowMeasure creates nine buttons. Each gets an embedded icon sized to the project's
 * default button size and a localized label and tooltip. The constructor adds a subset of them to
 * the bar, chosen by whether the active child is a perspective drawing and by a sound-availability
 * check, and makes free measuring the start command. Each click handler unchecks all buttons,
 * clears MDI.commandList, replaces the current command with a freshly built measure command, then
 * checks the clicked button and mirrors it to a menu. HowMeasure2 does the same for two
 * chain-measure buttons; HowMeasureMove and HowMeasureMoving add no buttons and only set a start
 * command.
 */
using System;
using System.Drawing;
using Beaver.Commands;
using Beaver.Commands.Measure;
using DevComponents.DotNetBar;
using BeaverDll;
using BeaverDll.Common;
using System.Windows.Forms;

namespace Beaver.Buttons
{
    //***************************************************** Einzelnfunktions-Ueberarbeitung 7.1
    public class HowMeasure : HowBase
    {
        /// <summary>
        /// All nine buttons are created in InitializeBtns whatever the view, but only some of them
        /// are added to the bar; the rest stay configured and wired without being shown.
        /// </summary>
        private ButtonItem FreeMeasBtn; //new
        private ButtonItem HorizMeasBtn; //new
        private ButtonItem VertMeasBtn; //new
        private ButtonItem AngleMeasBtn; //new
        private ButtonItem HeightLevelRawBtn; //ehemals HeightLevelBtn
        private ButtonItem HeightLevelComBtn; //new
        private ButtonItem RadiusMeasBtn; //new
        //******* 3. Februar 2015 ***************
        private ButtonItem ParallelMeasBtn;
        private ButtonItem OrthoMeasBtn;

        /// <summary>
        /// The layout is chosen once, from the child that is active when this object is built;
        /// later switching between perspective and plan children does not rearrange this instance's
        /// buttons.
        /// </summary>
        public HowMeasure(CmdMdiBase parentCmd)
            : base(parentCmd)
        {

            InitializeBtns(mMdiParent.ActiveChild is ChildPerspectiveDrawing);
        }

        private void InitializeBtns(bool bPerspective)
        {
            // Any exception thrown while building is handed to Globals.AddError and swallowed. A
            // failure partway, such as a missing icon resource, leaves the later steps undone:
            // later buttons keep their defaults, may not be added, and no start command is set.
            try
            {
                // Every button is created before any property is set, because the tooltip and text
                // sections below refer back to earlier buttons' values.
                FreeMeasBtn = new ButtonItem();
                HorizMeasBtn = new ButtonItem();
                VertMeasBtn = new ButtonItem();
                AngleMeasBtn = new ButtonItem();
                HeightLevelRawBtn = new ButtonItem();
                HeightLevelComBtn = new ButtonItem();
                RadiusMeasBtn = new ButtonItem();
                ParallelMeasBtn = new ButtonItem();
                OrthoMeasBtn = new ButtonItem();

                //Images zuweisen...
                FreeMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.FreeMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                // Each icon is loaded from an embedded resource resolved against MDIParent's type.
                // The outer Bitmap constructor redraws it at ButtonSize, so every image has the
                // project's button size whatever the icon's native size.
                HorizMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.HorizMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                VertMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.VertMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                AngleMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.AngleMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                HeightLevelRawBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.HeightLevelRaw.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                HeightLevelComBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.HeightLevel.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                RadiusMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.RadiusMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                //******* 3. Februar 2015 ***************
                ParallelMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.ParallelMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                OrthoMeasBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.OrthoMeasure.ico"), mMdiParent.mProject.defaultValues.ButtonSize);


                //Größen setzen...
                FreeMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                // ImageFixedSize and Size get the same ButtonSize as the scaled image, so image,
                // image slot and button all match.
                HorizMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                VertMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                AngleMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                HeightLevelRawBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                HeightLevelComBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                RadiusMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                //******* 3. Februar 2015 ***************
                ParallelMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                OrthoMeasBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;


                FreeMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                HorizMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                VertMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                AngleMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                HeightLevelRawBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                HeightLevelComBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                RadiusMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                //******* 3. Februar 2015 ***************
                ParallelMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                OrthoMeasBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;

                // Radius, Parallel and Ortho get their text here, ahead of the tooltip block,
                // because their tooltips are built from .Text; moving these lines below the
                // tooltips would give those buttons tooltips built from their default text.
                RadiusMeasBtn.Text = mMdiParent.StrMan.FindStringByKey("RadiusMeasure"); //"Radius"
                // Name copies the localized text, so these button names change with the UI
                // language rather than being fixed identifiers.
                RadiusMeasBtn.Name = RadiusMeasBtn.Text;

                //******* 3. Februar 2015 ***************
                ParallelMeasBtn.Text = mMdiParent.StrMan.FindStringByKey("ParallelMeasure"); //"Parallel"
                ParallelMeasBtn.Name = ParallelMeasBtn.Text;

                OrthoMeasBtn.Text = mMdiParent.StrMan.FindStringByKey("OrthoMeasure"); //"Ortho"
                OrthoMeasBtn.Name = OrthoMeasBtn.Text;


                //Tooltip...
                mMdiParent.sTooltip.SetSuperTooltip(FreeMeasBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Vermass_Frei, "", "", null, null, eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(HorizMeasBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Vermass_Hor, "", "", null, null, eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(VertMeasBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Vermass_Vert, "", "", null, null, eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(AngleMeasBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Vermass_Wi, "", "", null, null, eTooltipColor.Yellow));

                // The trailing space separates the shared height-level prefix from the
                // construction suffix appended to it in both tooltips and both button texts below.
                string strHeightLevel = mMdiParent.StrMan.FindStringByKey("HoehenQuote") + " ";
                mMdiParent.sTooltip.SetSuperTooltip(HeightLevelRawBtn, new SuperTooltipInfo(strHeightLevel + mMdiParent.StrMan.FindStringByKey("Rohkonst"), "", "", null, null, eTooltipColor.Yellow)); //"Höhenquote Rohkonstruktion"
                mMdiParent.sTooltip.SetSuperTooltip(HeightLevelComBtn, new SuperTooltipInfo(strHeightLevel + mMdiParent.StrMan.FindStringByKey("Fertigkonst"), "", "", null, null, eTooltipColor.Yellow)); //"Höhenquote Fertigkonstruktion"
                // These three tooltips read the Text values set above; the other buttons take
                // their tooltip straight from the string manager.
                mMdiParent.sTooltip.SetSuperTooltip(RadiusMeasBtn, new SuperTooltipInfo(RadiusMeasBtn.Text, "", "", null, null, eTooltipColor.Yellow));
                //******* 3. Februar 2015 ***************
                mMdiParent.sTooltip.SetSuperTooltip(ParallelMeasBtn, new SuperTooltipInfo(ParallelMeasBtn.Text, "", "", null, null, eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(OrthoMeasBtn, new SuperTooltipInfo(OrthoMeasBtn.Text, "", "", null, null, eTooltipColor.Yellow));
                
                
                //Texte setzen...
                FreeMeasBtn.Text = mMdiParent.StrMan.tTip.Vermass_Frei;
                // For the free, horizontal, vertical and angle buttons, one tTip string serves as
                // tooltip, Text and Name.
                FreeMeasBtn.Name = mMdiParent.StrMan.tTip.Vermass_Frei;
                HorizMeasBtn.Text = mMdiParent.StrMan.tTip.Vermass_Hor;
                HorizMeasBtn.Name = mMdiParent.StrMan.tTip.Vermass_Hor;
                VertMeasBtn.Text = mMdiParent.StrMan.tTip.Vermass_Vert;
                VertMeasBtn.Name = mMdiParent.StrMan.tTip.Vermass_Vert;
                AngleMeasBtn.Text = mMdiParent.StrMan.tTip.Vermass_Wi;
                AngleMeasBtn.Name = mMdiParent.StrMan.tTip.Vermass_Wi;
                // The height-level texts are rebuilt from the same prefix and keys used for their
                // tooltips, so text and tooltip stay identical.
                HeightLevelRawBtn.Text = strHeightLevel + mMdiParent.StrMan.FindStringByKey("Rohkonst"); //"Höhenquote Rohkonstruktion"
                HeightLevelRawBtn.Name = HeightLevelRawBtn.Text;
                HeightLevelComBtn.Text = strHeightLevel + mMdiParent.StrMan.FindStringByKey("Fertigkonst"); //"Höhenquote Fertigkonstruktion"
                HeightLevelComBtn.Name = HeightLevelComBtn.Text;

                //Click-Ereignisse zuordnen...
                FreeMeasBtn.Click += new EventHandler(Click_FreeMeasure);
                // Handlers are attached to all nine buttons, including those the layout below
                // leaves off the bar.
                HorizMeasBtn.Click += new EventHandler(Click_HorizMeasBtn);
                VertMeasBtn.Click += new EventHandler(Click_VertMeasBtn);
                AngleMeasBtn.Click += new EventHandler(Click_AngleMeasBtn);
                HeightLevelRawBtn.Click += new EventHandler(Click_HeightLevelRawBtn);
                HeightLevelComBtn.Click += new EventHandler(Click_HeightLevelComBtn);
                RadiusMeasBtn.Click += new EventHandler(RadiusMeasBtn_Click);
                //******* 3. Februar 2015 ***************
                ParallelMeasBtn.Click += new EventHandler(ParallelMeasBtn_Click);
                OrthoMeasBtn.Click += new EventHandler(OrthoMeasBtn_Click);

                // Free measuring is added first in every layout. Across all addToHowBar calls, the
                // second argument is true only for this first button, and the third is true only
                // for the last button added in each layout.
                mMdiParent.addToHowBar(FreeMeasBtn, true, false);

                // Perspective layout: free measuring plus the two height-level buttons (finished,
                // then raw), three buttons in all; horizontal, vertical, angle, radius, parallel
                // and ortho are not added.
                if (bPerspective)
                {
                    mMdiParent.addToHowBar(HeightLevelComBtn, false, false);
                    mMdiParent.addToHowBar(HeightLevelRawBtn, false, true);
                }
                else //im Plan
                {
                    // Plan layout. When the sound check is true, the order is Free, Horiz, Vert,
                    // Parallel, Ortho, Angle, HeightCom, HeightRaw, Radius (nine buttons). When it
                    // is false, the order is Free, Horiz, Vert, Angle, HeightCom, HeightRaw (six
                    // buttons).
                    mMdiParent.addToHowBar(HorizMeasBtn, false, false);
                    mMdiParent.addToHowBar(VertMeasBtn, false, false);

                    // The same check is made again below; the parallel, ortho and radius buttons
                    // are added only when it returns true.
                    if (mMdiParent.mSounder.IsSoundAvailable((short)ComBaseData.eConstructionTypes.eType_testparaPP))
                    {                        
                        mMdiParent.addToHowBar(ParallelMeasBtn, false, false);
                        mMdiParent.addToHowBar(OrthoMeasBtn, false, false);
                    }
                    
                    mMdiParent.addToHowBar(AngleMeasBtn, false, false);
                    mMdiParent.addToHowBar(HeightLevelComBtn, false, false);

                    // The end-of-layout flag has to sit on whichever button is added last: Radius
                    // when this check passes, otherwise HeightRaw in the else branch.
                    if (mMdiParent.mSounder.IsSoundAvailable((short)ComBaseData.eConstructionTypes.eType_testparaPP))
                    {
                        //******* 3. Februar 2015 *************** RadiusMeasBtn von der Line-Befehlsgruppe nach hier verschoben
                        mMdiParent.addToHowBar(HeightLevelRawBtn, false, false);
                        mMdiParent.addToHowBar(RadiusMeasBtn, false, true);
                    }
                    else
                        mMdiParent.addToHowBar(HeightLevelRawBtn, false, true);
                }

                //Start-Befehl
                SetStartCommand(new CmdHowMeasurePP(mCmdParent, eMeasureTypes.eMeasFree) as CmdHowBase);

                // The start command is free point-to-point measuring, so the free button starts
                // checked to match it.
                FreeMeasBtn.Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// uncheckAll runs before the view test, so a click in a 3D view leaves no button checked,
        /// including the one clicked.
        /// </summary>
        private void Click_FreeMeasure(object sender, EventArgs e)
        {
            uncheckAll();  //alle automatisch unchecken
            
            // In a ChildView3D the click only unchecks: the current command and MDI.commandList
            // are left as they are.
            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                // The command list is emptied before the current command is overridden, so the new
                // measure command starts without leftover entries.
                MDI.commandList.Clear();
                OverrideCurrentCommand(new CmdHowMeasurePP(mCmdParent, eMeasureTypes.eMeasFree)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                // The clicked button itself, not a fixed field, is passed on, so the same call
                // serves every handler; it runs after the button is checked.
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }
        //***********************************************************************************************
        private void Click_HorizMeasBtn(object sender, EventArgs e)
        {
            uncheckAll();  //alle automatisch unchecken

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                MDI.commandList.Clear();
                // Horizontal measuring reuses CmdHowMeasurePP, the class used for free measuring;
                // only the eMeasureTypes value differs, as it also does for vertical, parallel and
                // ortho.
                OverrideCurrentCommand(new CmdHowMeasurePP(mCmdParent, eMeasureTypes.eMeasHorizontal)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }
        //***********************************************************************************************
        private void Click_VertMeasBtn(object sender, EventArgs e)
        {
            uncheckAll();  //alle automatisch unchecken

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                MDI.commandList.Clear();
                // Same flow as the horizontal handler, with eMeasVertical as the only difference.
                OverrideCurrentCommand(new CmdHowMeasurePP(mCmdParent, eMeasureTypes.eMeasVertical)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }
        //***********************************************************************************************
        private void Click_AngleMeasBtn(object sender, EventArgs e)
        {
            uncheckAll();  //alle automatisch unchecken

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                MDI.commandList.Clear();
                // Angle measuring uses its own command class, CmdHowMeasureAngle, which takes only
                // the parent command and no measure type.
                OverrideCurrentCommand(new CmdHowMeasureAngle(mCmdParent)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }
        //***********************************************************************************************
        private void Click_HeightLevelRawBtn(object sender, EventArgs e)
        {
            uncheckAll();  //alle automatisch unchecken

            // Height levels are refused in the 3D, dormer 2D and ceiling 2D children. Unlike the
            // other handlers, which just return, this branch also clears the command list and
            // hides the how-toolbar.
            if (mMdiParent.ActiveChild is ChildView3D || mMdiParent.ActiveChild is ChildDormerView2D || mMdiParent.ActiveChild is ChildCeilingView2D)
            {
                MDI.commandList.Clear();
                MDI.howToolbar.Visible = false;
            }
            else
            {
                MDI.commandList.Clear();
                // The raw handler passes true and the finished handler below passes false; that
                // flag is the only difference between the two height-level commands built here.
                OverrideCurrentCommand(new CmdHowMeasureHeightLevel(mCmdParent, true)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }
        private void Click_HeightLevelComBtn(object sender, EventArgs e)
        {
            uncheckAll();  //alle automatisch unchecken

            // Same three refused child types and the same hiding of the how-toolbar as the raw
            // height-level handler.
            if (mMdiParent.ActiveChild is ChildView3D || mMdiParent.ActiveChild is ChildDormerView2D || mMdiParent.ActiveChild is ChildCeilingView2D)
            {
                MDI.commandList.Clear();
                MDI.howToolbar.Visible = false;
            }
            else
            {
                MDI.commandList.Clear();
                // false is passed here where the raw handler passes true.
                OverrideCurrentCommand(new CmdHowMeasureHeightLevel(mCmdParent, false)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }
        //***********************************************************************************************
        private void Click_MoveMeasureBtn(object sender, EventArgs e)
        {
            // Builds CmdHowMeasureMove, the same command HowMeasureMove sets as its start command.
            // The flow is otherwise the same as the other handlers: refused in a 3D view,
            // otherwise the command list is cleared before the override.
            uncheckAll();  //alle automatisch unchecken

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                MDI.commandList.Clear();
                OverrideCurrentCommand(new CmdHowMeasureMove(mCmdParent)); //******* 15. Januar 2014 ***************

                (sender as ButtonItem).Checked = true;
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
                return;
            }
        }

        /// <summary>
        /// Same steps as the other handlers, except that the button is checked before the command
        /// list is cleared; the end state is the same.
        /// </summary>
        private void RadiusMeasBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                (sender as ButtonItem).Checked = true;
                MDI.commandList.Clear();

                // Unlike the other measure commands in this file, the radius command is built from
                // mMdiParent, not from mCmdParent.
                OverrideCurrentCommand(new CmdHowMeasureRadius(mMdiParent));
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            }
        }

        private void ParallelMeasBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                (sender as ButtonItem).Checked = true;
                MDI.commandList.Clear();

                // Parallel measuring goes through CmdHowMeasurePP with eMeasParall; its button is
                // on the bar only when the sound check in InitializeBtns passed.
                OverrideCurrentCommand(new CmdHowMeasurePP(mCmdParent, eMeasureTypes.eMeasParall));
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            }
        }

        private void OrthoMeasBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();

            if (mMdiParent.ActiveChild is ChildView3D)
                return;
            else
            {
                (sender as ButtonItem).Checked = true;
                MDI.commandList.Clear();

                // Ortho measuring is CmdHowMeasurePP with eMeasOrtho, shown under the same
                // condition as the parallel button.
                OverrideCurrentCommand(new CmdHowMeasurePP(mCmdParent, eMeasureTypes.eMeasOrtho));
                mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            }
        }

    }
    //**********************************************************************************************************************************
    public class HowMeasure2 : HowBase //für Kettenmass normal bzw. an geparalleter Linie (ohne EPP-Darstellung) und einpassen auf EPP-Werte
    {
        /// <summary>
        /// Both chain buttons are always added to the bar; the plain one is checked at start to
        /// match the start command.
        /// </summary>
        private ButtonItem ChainBtn;
        private ButtonItem ChainBtnEPP;

        public HowMeasure2(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            InitializeBtns();             
        }

        /// <summary>
        /// Same build sequence as in HowMeasure: icon, fixed size, size, tooltip, text and name,
        /// handler, bar placement. An exception anywhere is logged and stops the remaining steps.
        /// </summary>
        private void InitializeBtns()
        {
            try
            {
                ChainBtn = new ButtonItem();
                ChainBtnEPP = new ButtonItem();

                //Images zuweisen...
                ChainBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.ChainMeasure.ico"), MDI.mProject.defaultValues.ButtonSize);
                ChainBtnEPP.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.ChainMeasureEPP.ico"), MDI.mProject.defaultValues.ButtonSize);
                
                //Größen setzen...
                ChainBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                ChainBtnEPP.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                ChainBtn.Size = MDI.mProject.defaultValues.ButtonSize;
                ChainBtnEPP.Size = MDI.mProject.defaultValues.ButtonSize;

                //Tooltip...
                mMdiParent.sTooltip.SetSuperTooltip(ChainBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Vermass_Ket, "", "", null, null, eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(ChainBtnEPP, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Vermass_Ket_Para, "", "", null, null, eTooltipColor.Yellow));

                // As with the simple measure buttons, one tTip string serves as tooltip, Text and
                // Name.
                ChainBtn.Text = mMdiParent.StrMan.tTip.Vermass_Ket;
                ChainBtn.Name = mMdiParent.StrMan.tTip.Vermass_Ket;
                ChainBtnEPP.Text = mMdiParent.StrMan.tTip.Vermass_Ket_Para;
                ChainBtnEPP.Name = mMdiParent.StrMan.tTip.Vermass_Ket_Para;

                //Click-Ereignisse zuordnen...
                ChainBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(Click_ChainBtn);
                // These handlers listen to MouseUp instead of Click, and each one returns at once
                // when its button is disabled.
                ChainBtnEPP.MouseUp += new System.Windows.Forms.MouseEventHandler(Click_ChainBtnEPP);

                // The first button gets true as the second argument and the last gets true as the
                // third, the same pattern HowMeasure uses.
                mMdiParent.addToHowBar(ChainBtn, true, false);
                mMdiParent.addToHowBar(ChainBtnEPP, false, true);

                //Start-Befehl
                SetStartCommand(new CmdHowMeasureChainPP(mCmdParent) as CmdHowBase);
                // CmdHowMeasureChainPP is the start command, so the plain chain button starts
                // checked.
                ChainBtn.Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// No child-view check here. The order is uncheck, mirror to the menu, clear the command
        /// list, override the command, and check the sender last.
        /// </summary>
        private void Click_ChainBtn(object sender, MouseEventArgs e)
        {
            if (!(sender as ButtonItem).Enabled) return;

            uncheckAll();
            mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            MDI.commandList.Clear();

            // Rebuilds the same command type that was set as the start command, so clicking the
            // plain chain button restarts plain chain measuring.
            OverrideCurrentCommand(new CmdHowMeasureChainPP(mCmdParent));
            (sender as ButtonItem).Checked = true;
        }

        private void Click_ChainBtnEPP(object sender, MouseEventArgs e)
        {
            if (!(sender as ButtonItem).Enabled) return;

            uncheckAll();
            mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            MDI.commandList.Clear();

            // The only difference from the plain chain handler is the command class,
            // CmdHowMeasureChainEPP.
            OverrideCurrentCommand(new CmdHowMeasureChainEPP(mCmdParent));
            (sender as ButtonItem).Checked = true;
        }
    }
    //**********************************************************************************************************************************
    public class HowMeasureMove : HowBase //für Vermassung linear verschieben
    {        
        /// <summary>
        /// Adds no buttons; constructing it only sets CmdHowMeasureMove as the start command.
        /// </summary>
        public HowMeasureMove(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            InitializeBtns();
        }

        private void InitializeBtns()
        {
            try
            {
                // A failure while building the command is logged and swallowed, leaving this
                // object without a start command.
                SetStartCommand(new CmdHowMeasureMove(mCmdParent) as CmdHowBase);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
    //**********************************************************************************************************************************
    public class HowMeasureMoving : HowBase //für Vermassung KS-bezogen verschieben
    {
        /// <summary>
        /// Set once in the constructor and read only when the start command is built.
        /// </summary>
        private eMeasureMoveType mMoveType;

        public HowMeasureMoving(eMeasureMoveType moveType, CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            // Must be assigned before InitializeBtns runs, because the start command is built from
            // this value.
            mMoveType = moveType;

            InitializeBtns();
        }

        private void InitializeBtns()
        {
            try
            {
                // The stored move type is passed straight to CmdHowMeasureMovingBase; this class
                // does no checking of it.
                SetStartCommand(new CmdHowMeasureMovingBase(mMoveType, mCmdParent) as CmdHowBase);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}

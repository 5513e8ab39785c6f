/*
 * Builds the bar of auxiliary-line construction buttons for one line type and switches the active
 * command when a button is clicked. The constructor stores the line type, and then InitializeBtn
 * creates eight buttons. It labels them from the string manager according to that type, gives them
 * icons scaled to the project button size, wires each one to its own click handler and adds them
 * to the bar in a fixed order. The command behind AuxilLineParaBtn is started first and that
 * button is checked. Every click handler follows the same pattern: uncheck all buttons, check the
 * sender, clear the MDI command list, then replace the current command with a new one that
 * receives the same line type.
 */
using System;
using DevComponents.DotNetBar;
using Beaver.Commands;
using Beaver.Commands.Auxiliary;

namespace Beaver.Buttons
{
    /// <summary>
    /// Buttons to create an auxiliary line.
    /// This little bar dialog does not need any Construction orFavorite Buttons.
    /// </summary>
    public class HowAuxiliaryLine : HowBase
    {
        /// <summary>
        /// The eight buttons are created anew in InitializeBtn, and each is wired to exactly one
        /// Click_ handler below.
        /// </summary>
        private ButtonItem VertGuideBtn;
        private ButtonItem HorizGuideBtn;
        private ButtonItem AuxilLineParaBtn;
        private ButtonItem AuxilLine2Points;
        private ButtonItem AuxilLinePlumb;
        private ButtonItem AuxilLineAngle;
        private ButtonItem AuxilLineGlobal;
        private ButtonItem AuxilLineSurfaces;
        /// <summary>
        /// The StraightLine default is overwritten in the constructor before InitializeBtn runs.
        /// InitializeBtn reads this value to pick the label set, and every command created here
        /// receives it.
        /// </summary>
        private eAuxLineTypes mTyp = eAuxLineTypes.StraightLine;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent command instance</param>
        /// <param name="eTyp">Line type</param>
        public HowAuxiliaryLine(CmdMdiBase parent, eAuxLineTypes eTyp)
            : base(parent)
        {
            // This must be assigned before InitializeBtn is called, because the labels and the
            // start command both depend on mTyp.
            mTyp = eTyp;
            InitializeBtn();
        }

        /// <summary>
        /// Initial the buttons.
        /// </summary>
        private void InitializeBtn()
        {
            // All buttons are constructed before the label branches, so the image, size, handler
            // and bar steps below work for any mTyp. If mTyp is neither StraightLine nor
            // LineTwoPoints, the buttons get no Text, Name or tooltip but are still given images
            // and added to the bar.
            AuxilLineParaBtn = new ButtonItem();
            VertGuideBtn = new ButtonItem();
            HorizGuideBtn = new ButtonItem();
            AuxilLine2Points = new ButtonItem();
            AuxilLinePlumb = new ButtonItem();
            AuxilLineAngle = new ButtonItem();
            AuxilLineGlobal = new ButtonItem();
            AuxilLineSurfaces = new ButtonItem();

            // For straight lines, each button's tooltip, Text and Name all come from the same
            // Hilfs_ string, so the Name follows the active language rather than being a fixed
            // identifier.
            if (mTyp==eAuxLineTypes.StraightLine)
            {
                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineParaBtn,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Para, "", "", null, null, eTooltipColor.Yellow));
                AuxilLineParaBtn.Text = mMdiParent.StrMan.tTip.Hilfs_Para;
                AuxilLineParaBtn.Name = mMdiParent.StrMan.tTip.Hilfs_Para;

                mMdiParent.sTooltip.SetSuperTooltip(VertGuideBtn,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Vert, "", "", null, null, eTooltipColor.Yellow));
                VertGuideBtn.Text = mMdiParent.StrMan.tTip.Hilfs_Vert;
                VertGuideBtn.Name = mMdiParent.StrMan.tTip.Hilfs_Vert;

                mMdiParent.sTooltip.SetSuperTooltip(HorizGuideBtn,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Hor, "", "", null, null, eTooltipColor.Yellow));
                HorizGuideBtn.Text = mMdiParent.StrMan.tTip.Hilfs_Hor;
                HorizGuideBtn.Name = mMdiParent.StrMan.tTip.Hilfs_Hor;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLine2Points,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Bel, "", "", null, null, eTooltipColor.Yellow));
                AuxilLine2Points.Text = mMdiParent.StrMan.tTip.Hilfs_Bel;
                AuxilLine2Points.Name = mMdiParent.StrMan.tTip.Hilfs_Bel;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLinePlumb,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Lot, "", "", null, null, eTooltipColor.Yellow));
                AuxilLinePlumb.Text = mMdiParent.StrMan.tTip.Hilfs_Lot;
                AuxilLinePlumb.Name = mMdiParent.StrMan.tTip.Hilfs_Lot;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineAngle,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Win, "", "", null, null, eTooltipColor.Yellow));
                AuxilLineAngle.Text = mMdiParent.StrMan.tTip.Hilfs_Win;
                AuxilLineAngle.Name = mMdiParent.StrMan.tTip.Hilfs_Win;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineGlobal,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.Hilfs_Glob_Ei, "", "", null, null, eTooltipColor.Yellow));
                AuxilLineGlobal.Text = mMdiParent.StrMan.tTip.Hilfs_Glob_Ei;
                AuxilLineGlobal.Name = mMdiParent.StrMan.tTip.Hilfs_Glob_Ei;

                // The surfaces button is labelled by key lookup instead of a tTip property, and
                // the same key is used in both branches.
                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineSurfaces,
                    new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("SchnittL2F"), "", "", null, null, eTooltipColor.Yellow));
                AuxilLineSurfaces.Text = mMdiParent.StrMan.FindStringByKey("SchnittL2F");
                AuxilLineSurfaces.Name = mMdiParent.StrMan.FindStringByKey("SchnittL2F");
            }
            // This is a separate if rather than an else-if, but a single enum value can match only
            // one branch. This branch uses the HilStr_ strings for the same buttons.
            if (mTyp == eAuxLineTypes.LineTwoPoints)
            {
                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineParaBtn,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Para, "", "", null, null, eTooltipColor.Yellow));
                AuxilLineParaBtn.Text = mMdiParent.StrMan.tTip.HilStr_Para;
                AuxilLineParaBtn.Name = mMdiParent.StrMan.tTip.HilStr_Para;

                mMdiParent.sTooltip.SetSuperTooltip(VertGuideBtn,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Vert, "", "", null, null, eTooltipColor.Yellow));
                VertGuideBtn.Text = mMdiParent.StrMan.tTip.HilStr_Vert;
                VertGuideBtn.Name = mMdiParent.StrMan.tTip.HilStr_Vert;

                mMdiParent.sTooltip.SetSuperTooltip(HorizGuideBtn,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Hor, "", "", null, null, eTooltipColor.Yellow));
                HorizGuideBtn.Text = mMdiParent.StrMan.tTip.HilStr_Hor;
                HorizGuideBtn.Name = mMdiParent.StrMan.tTip.HilStr_Hor;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLine2Points,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Bel, "", "", null, null, eTooltipColor.Yellow));
                AuxilLine2Points.Text = mMdiParent.StrMan.tTip.HilStr_Bel;
                AuxilLine2Points.Name = mMdiParent.StrMan.tTip.HilStr_Bel;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLinePlumb,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Lot, "", "", null, null, eTooltipColor.Yellow));
                AuxilLinePlumb.Text = mMdiParent.StrMan.tTip.HilStr_Lot;
                AuxilLinePlumb.Name = mMdiParent.StrMan.tTip.HilStr_Lot;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineAngle,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Win, "", "", null, null, eTooltipColor.Yellow));
                AuxilLineAngle.Text = mMdiParent.StrMan.tTip.HilStr_Win;
                AuxilLineAngle.Name = mMdiParent.StrMan.tTip.HilStr_Win;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineGlobal,
                    new SuperTooltipInfo(mMdiParent.StrMan.tTip.HilStr_Glob_Ei, "", "", null, null, eTooltipColor.Yellow));
                AuxilLineGlobal.Text = mMdiParent.StrMan.tTip.HilStr_Glob_Ei;
                AuxilLineGlobal.Name = mMdiParent.StrMan.tTip.HilStr_Glob_Ei;

                mMdiParent.sTooltip.SetSuperTooltip(AuxilLineSurfaces,
                    new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("SchnittL2F"), "", "", null, null, eTooltipColor.Yellow));
                AuxilLineSurfaces.Text = mMdiParent.StrMan.FindStringByKey("SchnittL2F");
                AuxilLineSurfaces.Name = mMdiParent.StrMan.FindStringByKey("SchnittL2F");
            }
            // Bitmap(Type, string) loads the icon as an embedded resource named relative to
            // MDIParent's namespace. The outer Bitmap then redraws it at ButtonSize, so every icon
            // matches the configured button size whatever its stored size is.
            AuxilLineParaBtn.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.ParaGuide.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            VertGuideBtn.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.VertGuide.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            HorizGuideBtn.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.HorizGuide.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            AuxilLine2Points.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.AuxLine2P.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            AuxilLinePlumb.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.AuxLinePlumb.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            AuxilLineAngle.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.AuxLineAngle.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            // The global button uses the AuxLine3P icon rather than an icon named after the
            // button.
            AuxilLineGlobal.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.AuxLine3P.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);
            AuxilLineSurfaces.Image = (System.Drawing.Image)new System.Drawing.Bitmap(
                (System.Drawing.Image)new System.Drawing.Bitmap(typeof(MDIParent), "Images.AuxlineSurfaces.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);

            // ImageFixedSize and Size are both set to ButtonSize, so the image area and the button
            // itself share the same dimensions.
            AuxilLineParaBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            VertGuideBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            HorizGuideBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLine2Points.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLinePlumb.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLineAngle.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLineGlobal.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLineSurfaces.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            
            AuxilLineParaBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            VertGuideBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            HorizGuideBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLine2Points.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLinePlumb.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLineAngle.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLineGlobal.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            AuxilLineSurfaces.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            // Each button is bound to its own handler. Every handler creates a fresh command
            // instance on each click rather than reusing one.
            AuxilLineParaBtn.Click += new System.EventHandler(Click_AuxLinePara);
            VertGuideBtn.Click += new System.EventHandler(Click_AuxLineVert);
            HorizGuideBtn.Click += new System.EventHandler(Click_AuxLineHoriz);
            AuxilLine2Points.Click += new System.EventHandler(Click_AuxLine2Points);
            AuxilLinePlumb.Click += new System.EventHandler(Click_AuxLinePlumb);
            AuxilLineAngle.Click += new System.EventHandler(Click_AuxLineAngle);
            AuxilLineGlobal.Click += new System.EventHandler(Click_AuxLineGlobal);
            AuxilLineSurfaces.Click += new System.EventHandler(Click_AuxilLineSurfaces);

            // The start command matches the AuxilLineParaBtn handler, and that button is checked
            // here so the bar opens showing the method that is already active.
            SetStartCommand(new CmdHowAuxLinePara(mCmdParent, mTyp));
            AuxilLineParaBtn.Checked = true;

            // The call order sets the button order on the bar. The second argument is true only
            // for the first button and the third argument only for the last one.
            mMdiParent.addToHowBar(AuxilLineParaBtn, true, false);
            mMdiParent.addToHowBar(VertGuideBtn, false, false);
            mMdiParent.addToHowBar(HorizGuideBtn, false, false);
            mMdiParent.addToHowBar(AuxilLine2Points, false, false);
            mMdiParent.addToHowBar(AuxilLinePlumb, false, false);
            mMdiParent.addToHowBar(AuxilLineAngle, false, false);
            mMdiParent.addToHowBar(AuxilLineGlobal, false, false);
            mMdiParent.addToHowBar(AuxilLineSurfaces, false, true);

            // In a 2D child view the global and surfaces buttons are hidden after being added.
            // They stay created and wired but cannot be clicked there. This check runs only once,
            // at construction.
            if (mMdiParent.ActiveChild is ChildViewBase2D)
            {
                AuxilLineGlobal.Visible = AuxilLineSurfaces.Visible = false;
            }
        }
        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLinePara(object sender, EventArgs e)
        {
            // Clearing the checks first and then checking the sender keeps the highlighted button
            // in step with the command started below. The cast assumes the handler is raised by a
            // ButtonItem, which holds for the wiring above.
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // The shared MDI command list is emptied before the current command is overridden, in
            // every handler. This is unlike the constructor path, which uses SetStartCommand
            // without clearing the list.
            MDI.commandList.Clear();
            // Same command type as the start command in InitializeBtn, so clicking this button
            // restarts that method with a new instance.
            OverrideCurrentCommand(new CmdHowAuxLinePara(mCmdParent,mTyp));
        }

        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLineVert(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // The vertical and horizontal buttons share CmdHowAuxLineOrtho. Only the eAuxLineDir
            // argument differs, vertical here.
            OverrideCurrentCommand(new CmdHowAuxLineOrtho(mCmdParent,mTyp, eAuxLineDir.vertical));
        }

        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLineHoriz(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // Same command class as the vertical handler, with eAuxLineDir.horizontal.
            OverrideCurrentCommand(new CmdHowAuxLineOrtho(mCmdParent,mTyp, eAuxLineDir.horizontal));
        }


        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLine2Points(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // Switches to the two-point method, passing the line type chosen at construction.
            OverrideCurrentCommand(new CmdHowAuxLine2Points(mCmdParent, mTyp));
        }

        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLinePlumb(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // Switches to CmdHowAuxLinePlumb with the same line type.
            OverrideCurrentCommand(new CmdHowAuxLinePlumb(mCmdParent, mTyp));
        }

        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLineAngle(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // Switches to CmdHowAuxLineAngle with the same line type.
            OverrideCurrentCommand(new CmdHowAuxLineAngle(mCmdParent,mTyp));
        }

        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxLineGlobal(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // This handler is reachable only outside a 2D child view, because the button is hidden
            // there.
            OverrideCurrentCommand(new CmdHowAuxLineGlobal(mCmdParent,mTyp));
        }

        /// <summary>
        /// One of the buttons is clicked.
        /// </summary>
        /// <param name="sender">the button instance</param>
        /// <param name="e"></param>
        private void Click_AuxilLineSurfaces(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            MDI.commandList.Clear();
            // Also unreachable in a 2D child view. CmdHowAuxlineSurface receives the same line
            // type as the other commands.
            OverrideCurrentCommand(new CmdHowAuxlineSurface(mCmdParent, mTyp));
        }
    
    }

}

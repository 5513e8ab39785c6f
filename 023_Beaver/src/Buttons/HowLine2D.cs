/*
 * Builds a group of line-drawing buttons on the main window's How bar and keeps the main window's
 * pending drawing command in step with whichever button is checked. The constructor records
 * whether lines are finite and then builds and registers the buttons in a fixed order. Each
 * button's click handler clears the group's check marks, and does nothing more while a ChildView3D
 * is the active child. Otherwise it checks the clicked button and writes a new command object into
 * slot 0 of commandList, creating that slot if the list is empty. The finite flag is passed to
 * most commands, decides the label and command of the vertical/ortho button, and decides whether a
 * horizontal button exists at all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using DevComponents.DotNetBar;
using Beaver.Commands;
using Beaver.Commands.Auxiliary;

namespace Beaver.Buttons
{
    public class HowLine2D : HowBase
    {
        /// <summary>
        /// Set once in the constructor before InitializeButton runs, so every button built there
        /// and every command created later sees the same value.
        /// </summary>
        private bool mbFinite = false;
        public HowLine2D(MDIParent parent, bool bFinite):base(parent)
        {
            mbFinite = bFinite;
            InitializeButton();
        }
        /// <summary>
        /// The group always starts with Parallel checked and a matching CmdCreateRepLine, so a tool
        /// is active before any click.
        /// </summary>
        private void InitializeButton()
        {
            // An exception skips all remaining steps; it is passed to Globals.AddError and not
            // rethrown, so construction still completes.
            try
            {
                BeaverRes.StringManager strMan = mMdiParent.StrMan;
                ButtonItem itemLinePara = new ButtonItem();
                ButtonItem itemLineVert = new ButtonItem();
                ButtonItem itemLine2Pt = new ButtonItem();
                ButtonItem itemLinePlum = new ButtonItem();
                ButtonItem itemLineAngle = new ButtonItem();
                // The inner Bitmap loads the icon from a resource in MDIParent's assembly, and the
                // outer Bitmap makes a copy scaled to the project's button size.
                itemLinePara.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.ParaGuide.ico"), MDI.mProject.defaultValues.ButtonSize);
                itemLineVert.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.VertGuide.ico"), MDI.mProject.defaultValues.ButtonSize);
                itemLine2Pt.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.AuxLine2P.ico"), MDI.mProject.defaultValues.ButtonSize);
                itemLinePlum.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.AuxLinePlumb.ico"), MDI.mProject.defaultValues.ButtonSize);
                itemLineAngle.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.AuxLineAngle.ico"), MDI.mProject.defaultValues.ButtonSize);
                
                // Image size, fixed image size and item size all use the same ButtonSize, so every
                // button in the group has identical dimensions.
                itemLinePara.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; 
                itemLineVert.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                itemLine2Pt.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                itemLinePlum.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; 
                itemLineAngle.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; 

                itemLinePara.Size = MDI.mProject.defaultValues.ButtonSize; 
                itemLineVert.Size = MDI.mProject.defaultValues.ButtonSize;
                itemLine2Pt.Size = MDI.mProject.defaultValues.ButtonSize;
                itemLinePlum.Size = MDI.mProject.defaultValues.ButtonSize;
                itemLineAngle.Size = MDI.mProject.defaultValues.ButtonSize;

                // The vertical button gets its tooltip further down, because its text depends on
                // mbFinite.
                mMdiParent.sTooltip.SetSuperTooltip(itemLinePara, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_Para"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                mMdiParent.sTooltip.SetSuperTooltip(itemLine2Pt, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_2Pt"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                mMdiParent.sTooltip.SetSuperTooltip(itemLinePlum, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_Plumb"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                mMdiParent.sTooltip.SetSuperTooltip(itemLineAngle, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_Angle"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                
                itemLinePara.Click += new System.EventHandler(this.Parallel_Click);
                itemLine2Pt.Click += new System.EventHandler(this.TwoPoint_Click);
                itemLineVert.Click += new System.EventHandler(this.Ortho_Click);
                itemLinePlum.Click += new System.EventHandler(this.Plumb_Click);
                itemLineAngle.Click += new System.EventHandler(this.Angle_Click);
                // The Parallel button passes true in the second argument and the Angle button,
                // added last, passes true in the third; the buttons in between pass false for
                // both.
                mMdiParent.addToHowBar(itemLinePara, true, false);
                mMdiParent.addToHowBar(itemLineVert, false, false);
                mMdiParent.addToHowBar(itemLine2Pt, false, false);
                mMdiParent.addToHowBar(itemLinePlum, false, false);
                // Finite mode reuses the vertical button as an ortho two-point tool and adds no
                // horizontal button. Non-finite mode adds a horizontal button instead.
                if (mbFinite)
                {
                    mMdiParent.sTooltip.SetSuperTooltip(itemLineVert, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_Ortho"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                }
                else
                {
                    mMdiParent.sTooltip.SetSuperTooltip(itemLineVert, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_Vert"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                    ButtonItem itemLineHori = new ButtonItem();
                    itemLineHori.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.HorizGuide.ico"), MDI.mProject.defaultValues.ButtonSize);
                    itemLineHori.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    itemLineHori.Size = MDI.mProject.defaultValues.ButtonSize;
                    itemLineHori.Click += new System.EventHandler(this.Horizontal_Click);
                    mMdiParent.sTooltip.SetSuperTooltip(itemLineHori, new SuperTooltipInfo(strMan.FindStringByKey("Draw_Line_Hori"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                    // This overload takes an int where the other calls pass a bool.
                    mMdiParent.addToHowBar(itemLineHori, 2, false);
                }
                mMdiParent.addToHowBar(itemLineAngle, false, true);
                // Matches the command added on the next line, so the checked button and the active
                // command agree from the start.
                itemLinePara.Checked = true;
                // Appends rather than writing slot 0, unlike the click handlers, so it relies on
                // commandList holding no command from this group before construction.
                mMdiParent.commandList.Add(new CmdCreateRepLine(mMdiParent, true, mbFinite));
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clicking any button in this group follows the same pattern: clear all check marks, leave
        /// the command untouched in a 3D view, then check the clicked button and put its command in
        /// commandList[0].
        /// </summary>
        private void TwoPoint_Click(System.Object sender, System.EventArgs e)
        {
            uncheckAll();
            // uncheckAll has already run, so in a 3D view every button in the group ends up
            // unchecked and the previous command stays in place.
            if (mMdiParent.ActiveChild is ChildView3D)
            {
                return;
            }

            ((ButtonItem)sender).Checked = true;
      
            // An empty list has no slot 0 to assign, so the command is appended instead; either
            // way it ends up at index 0.
            if (mMdiParent.commandList.Count == 0)
            {
                    // The false second argument separates this from the finite ortho tool, which
                    // builds the same command class with true.
                    mMdiParent.commandList.Add(new CmdCreate2PointLine(mMdiParent, false, mbFinite));
                return;
            }
            mMdiParent.commandList[0] = new CmdCreate2PointLine(mMdiParent, false, mbFinite);
        }
        /// <summary>
        /// Uses the same command class as the non-finite vertical tool, differing only in passing
        /// true instead of false. This handler is wired only when mbFinite is false.
        /// </summary>
        private void Horizontal_Click(System.Object sender, System.EventArgs e)
        {
            uncheckAll();
            if (mMdiParent.ActiveChild is ChildView3D)
            {
                return;
            }
            ((ButtonItem)sender).Checked = true;
         
            if (mMdiParent.commandList.Count == 0)
            {
                mMdiParent.commandList.Add(new CmdCreateVerticalLine(mMdiParent, true));
                return;
            }
            mMdiParent.commandList[0] = new CmdCreateVerticalLine(mMdiParent, true);
        }
        /// <summary>
        /// In finite mode this button builds a two-point line with both flags true. In non-finite
        /// mode it builds a vertical line command with false.
        /// </summary>
        private void Ortho_Click(System.Object sender, System.EventArgs e)
        {
            uncheckAll();
            if (mMdiParent.ActiveChild is ChildView3D)
            {
                return;
            }
            ((ButtonItem)sender).Checked = true;
            if (mbFinite)
            {
                if (mMdiParent.commandList.Count == 0)
                {
                    mMdiParent.commandList.Add(new CmdCreate2PointLine(mMdiParent, true, true));
                    return;
                }
                mMdiParent.commandList[0] = new CmdCreate2PointLine(mMdiParent, true, true);
                return;
            }
            if (mMdiParent.commandList.Count == 0)
            {
                mMdiParent.commandList.Add(new CmdCreateVerticalLine(mMdiParent, false));
                return;
            }
            mMdiParent.commandList[0] = new CmdCreateVerticalLine(mMdiParent, false);
        }
        /// <summary>
        /// Rebuilds the same command that InitializeButton installs, so re-selecting Parallel
        /// restores the starting state.
        /// </summary>
        private void Parallel_Click(System.Object sender, System.EventArgs e)
        {
            uncheckAll();
            if (mMdiParent.ActiveChild is ChildView3D)
            {
                return;
            }
            ((ButtonItem)sender).Checked = true;
            if (mMdiParent.commandList.Count == 0)
            {
                mMdiParent.commandList.Add(new CmdCreateRepLine(mMdiParent, true, mbFinite));
                return;
            }
            mMdiParent.commandList[0] = new CmdCreateRepLine(mMdiParent, true, mbFinite);
        }
        /// <summary>
        /// Same command class as Parallel, with false instead of true as the second argument.
        /// </summary>
        private void Plumb_Click(System.Object sender, System.EventArgs e)
        {
            uncheckAll();
            if (mMdiParent.ActiveChild is ChildView3D)
            {
                return;
            }
            ((ButtonItem)sender).Checked = true;
            if (mMdiParent.commandList.Count == 0)
            {
                mMdiParent.commandList.Add(new CmdCreateRepLine(mMdiParent, false, mbFinite));
                return;
            }
            mMdiParent.commandList[0] = new CmdCreateRepLine(mMdiParent, false, mbFinite);
        }
        /// <summary>
        /// CmdCreateAngleLine takes only the window and the finite flag, with no extra mode
        /// argument.
        /// </summary>
        private void Angle_Click(System.Object sender, System.EventArgs e)
        {
            uncheckAll();
            if (mMdiParent.ActiveChild is ChildView3D)
            {
                return;
            }
            ((ButtonItem)sender).Checked = true;
            if (mMdiParent.commandList.Count == 0)
            {
                mMdiParent.commandList.Add(new CmdCreateAngleLine(mMdiParent, mbFinite));
                return;
            }
            mMdiParent.commandList[0] = new CmdCreateAngleLine(mMdiParent, mbFinite);
        }
    }
}

/*
 * Builds a bar of eight mode buttons for moving and rotating components, and keeps the chosen mode
 * in a static index. The constructor creates the buttons and gives each a localized text, a
 * tooltip and a scaled icon. It then adds them to the parent's How bar, starts the command for the
 * stored index and checks that index's button. Each click handler unchecks the buttons, checks its
 * own button, stores its index and replaces the running command. Because the index is static, a
 * later instance reopens in the last chosen mode.
 */
using Beaver.Commands.Components;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;

namespace Beaver.Buttons
{
    public class HowMoveComponents : HowBase
    {
        private ButtonItem global;
        private ButtonItem plane;
        private ButtonItem planeHori;
        private ButtonItem planeVerti;
        private ButtonItem rotGlobal;
        private ButtonItem rotInPlane;
        private ButtonItem rotVertInPlane;
        private ButtonItem rotAxis;

        /// <summary>
        /// This field is static, so all instances share it and it outlives each one. It holds 0 to
        /// 7, in the order of the switch below, and only the click handlers write to it. It starts
        /// at 0, so the first instance opens with the global button.
        /// </summary>
        private static int mCurrBtnItem = 0;


        public HowMoveComponents(Commands.CmdMdiBase parent)
            : base(parent)
        {
            // Everything is built in the constructor, so the buttons are on the bar and a start
            // command is set as soon as the object exists.
            InitializeBtn();
        }


        private void InitializeBtn()
        {
            global = new ButtonItem();
            plane = new ButtonItem();
            planeHori = new ButtonItem();
            planeVerti = new ButtonItem();
            rotGlobal = new ButtonItem();
            rotInPlane = new ButtonItem();
            rotVertInPlane = new ButtonItem();
            rotAxis = new ButtonItem();



            // Each tooltip shows only its header string, and the other text and image slots are
            // left empty. The rotVertInPlane text is looked up by key through FindStringByKey,
            // while the others come from properties of StrMan.com.
            mMdiParent.sTooltip.SetSuperTooltip(global, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Ver_Glob, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(plane, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Ver_Eben, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(planeHori, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Ver_EbenHor, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(planeVerti, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Ver_EbenVert, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(rotGlobal, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Dreh_Glob, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(rotInPlane, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Dre_Eben, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(rotVertInPlane, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("RotVertInPlane"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(rotAxis, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Dreh_Ax, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));

            global.Text = mMdiParent.StrMan.com.Fun_Ver_Glob;
            plane.Text = mMdiParent.StrMan.com.Fun_Ver_Eben;
            planeHori.Text = mMdiParent.StrMan.com.Fun_Ver_EbenHor;
            planeVerti.Text = mMdiParent.StrMan.com.Fun_Ver_EbenVert;
            rotGlobal.Text = mMdiParent.StrMan.com.Fun_Dreh_Glob;
            rotInPlane.Text = mMdiParent.StrMan.com.Fun_Dre_Eben;
            rotVertInPlane.Text = mMdiParent.StrMan.FindStringByKey("RotVertInPlane");
            rotAxis.Text = mMdiParent.StrMan.com.Fun_Dreh_Ax;

            // Name reuses the localized display string, so its value depends on the current
            // language strings.
            global.Name = mMdiParent.StrMan.com.Fun_Ver_Glob;
            plane.Name = mMdiParent.StrMan.com.Fun_Ver_Eben;
            planeHori.Name = mMdiParent.StrMan.com.Fun_Ver_EbenHor;
            planeVerti.Name = mMdiParent.StrMan.com.Fun_Ver_EbenVert;
            rotGlobal.Name = mMdiParent.StrMan.com.Fun_Dreh_Glob;
            rotVertInPlane.Name = mMdiParent.StrMan.FindStringByKey("RotVertInPlane");
            rotAxis.Name = mMdiParent.StrMan.com.Fun_Dreh_Ax;



            // The inner Bitmap loads an icon embedded in the assembly of MDIParent, with the
            // resource name resolved relative to that type's namespace. The outer Bitmap copies it
            // scaled to ButtonSize. A resource name that is not found makes the inner constructor
            // throw, which aborts the constructor here.
            global.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.moveGlob.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            plane.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.movePlane.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            planeHori.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.movePl-Hor.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            planeVerti.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.movePl-Vert.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            rotGlobal.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.spinGlob.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            rotInPlane.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.spinPlane.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            rotVertInPlane.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.spinVertPlane.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            rotAxis.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.spinAxis.ico"), mMdiParent.mProject.defaultValues.ButtonSize);

            // The image slot and the button both use the same ButtonSize the icon was scaled to.
            global.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            plane.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            planeHori.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            planeVerti.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            rotGlobal.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            rotInPlane.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            rotVertInPlane.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            rotAxis.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

            global.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            plane.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            planeHori.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            planeVerti.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            rotGlobal.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            rotInPlane.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            rotVertInPlane.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            rotAxis.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            // Each button has its own handler, so each handler knows which index it stands for and
            // can cast sender to ButtonItem.
            global.Click += new EventHandler(Click_global);
            plane.Click += new EventHandler(Click_plane);
            planeHori.Click += new EventHandler(Click_planeHori);
            planeVerti.Click += new EventHandler(Click_planeVerti);
            rotGlobal.Click += new EventHandler(Click_rotGlobal);
            rotInPlane.Click += new EventHandler(Click_rotInPlane);
            rotVertInPlane.Click += new EventHandler(rotVertInPlane_Click);
            rotAxis.Click += new EventHandler(Click_rotAxis);

            // Buttons are added in the order of the indices 0 to 7. Only the first call passes
            // true as the first flag, and only the last call passes true as the second.
            mMdiParent.addToHowBar(global, true, false);
            mMdiParent.addToHowBar(plane, false, false);
            mMdiParent.addToHowBar(planeHori, false, false);
            mMdiParent.addToHowBar(planeVerti, false, false);
            mMdiParent.addToHowBar(rotGlobal, false, false);
            mMdiParent.addToHowBar(rotInPlane, false, false);
            mMdiParent.addToHowBar(rotVertInPlane, false, false);
            mMdiParent.addToHowBar(rotAxis, false, true);

            // Restores the stored mode with SetStartCommand rather than OverrideCurrentCommand.
            // For example, if planeVerti was clicked last, mCurrBtnItem is 3, so a new instance
            // starts CmdHowMoveInPlaneOrtho with vertical and checks planeVerti. A value outside 0
            // to 7 would match no case, leaving no start command and no checked button.
            switch (mCurrBtnItem)
            {
                case 0: SetStartCommand(new CmdHowMoveGlobal(mCmdParent)); global.Checked = true; break; // global
                case 1: SetStartCommand(new CmdHowMoveInPlane(mCmdParent)); plane.Checked = true; break; // plane
                // Indices 2 and 3 use the same command class and differ only in the direction
                // argument.
                case 2: SetStartCommand(new CmdHowMoveInPlaneOrtho(mCmdParent, eMoveDirTyp.horizontal)); planeHori.Checked = true; break; // planeHori
                case 3: SetStartCommand(new CmdHowMoveInPlaneOrtho(mCmdParent, eMoveDirTyp.vertical)); planeVerti.Checked = true; break; // planeVerti
                case 4: SetStartCommand(new CmdHowRotateGlobal(mCmdParent)); rotGlobal.Checked = true; break; // rotGlobal
                // Indices 5 and 6 share CmdHowRotateInPlane, and the bool argument is false for
                // rotInPlane and true for rotVertInPlane.
                case 5: SetStartCommand(new CmdHowRotateInPlane(mCmdParent, false)); rotInPlane.Checked = true; break; // rotInPlane
                case 6: SetStartCommand(new CmdHowRotateInPlane(mCmdParent, true)); rotVertInPlane.Checked = true; break; // rotVertInPlane
                case 7: SetStartCommand(new CmdHowRotateAxis(mCmdParent)); rotAxis.Checked = true; break; // rotAxis
            }
        }


        /// <summary>
        /// All eight handlers follow the same steps. They clear the checks, check the clicked
        /// button, store the index for the next instance, and replace the current command with a
        /// new one for that mode.
        /// </summary>
        private void Click_global(object sender, EventArgs e)
        {
            // Clearing runs before the sender is checked, so the new check is not undone by it.
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // The index is stored before the command is created, so it already names this mode
            // even if creating or overriding the command throws.
            mCurrBtnItem = 0;
            OverrideCurrentCommand(new CmdHowMoveGlobal(mCmdParent));
        }

        private void Click_plane(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 1;
            OverrideCurrentCommand(new CmdHowMoveInPlane(mCmdParent));
        }

        private void Click_planeHori(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 2;
            OverrideCurrentCommand(new CmdHowMoveInPlaneOrtho(mCmdParent, eMoveDirTyp.horizontal));
        }

        private void Click_planeVerti(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 3;
            OverrideCurrentCommand(new CmdHowMoveInPlaneOrtho(mCmdParent, eMoveDirTyp.vertical));
        }

        private void Click_rotGlobal(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 4;
            OverrideCurrentCommand(new CmdHowRotateGlobal(mCmdParent));
        }

        private void Click_rotInPlane(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 5;
            OverrideCurrentCommand(new CmdHowRotateInPlane(mCmdParent, false));
        }

        /// <summary>
        /// This handler takes the same steps as the others, with index 6 and true passed to
        /// CmdHowRotateInPlane.
        /// </summary>
        private void rotVertInPlane_Click(object sender, EventArgs e) {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 6;
            OverrideCurrentCommand(new CmdHowRotateInPlane(mCmdParent, true));
        }

        private void Click_rotAxis(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 7;
            OverrideCurrentCommand(new CmdHowRotateAxis(mCmdParent));
        }
    }
}

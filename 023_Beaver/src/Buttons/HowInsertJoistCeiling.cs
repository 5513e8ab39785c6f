/*
 * Builds four buttons on the parent's toolbar that choose how field components are inserted, and
 * starts the command for the first of them. Each button gets a localized text and tooltip and an
 * embedded icon scaled to the project's button size. A left-click leaves one button checked and
 * replaces the current command with a CmdHowInsertCompFields built from a separation type (circa
 * or fix) and the number 2 or 1. After the buttons are built, the constructor hides some of them
 * based on numbered availability checks.
 */
using System;
using System.Drawing;
using WW.Cad.Model;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace Beaver.Buttons
{
	public class HowInsertJoistCeiling : HowBase
	{
        /// <summary>
        /// The four buttons act as one group: uncheckAll clears all of them, so each field must be
        /// assigned before any click handler runs.
        /// </summary>
        private ButtonItem betweenCirca, betweenFix, inPlaneCirca, inPlaneFix;

		public			HowInsertJoistCeiling(Beaver.Commands.CmdMdiBase parent)
						: base(parent)
        {
            // Order matters here: CheckBarVisibility finds buttons on the toolbar by their
            // localized names, and those items exist only after InitializeBtn has added them.
            this.InitializeBtn();
            this.CheckBarVisibility();
		}

        private void InitializeBtn()
        {
            // Every button is added between this call and the matching endPrepareWhatbar call at
            // the end of the method.
            mMdiParent.beginPrepareWhatbar();

            //betweenCirca
            this.betweenCirca			= new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(this.betweenCirca,
                new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Balken-Var-Ax"), "", "", null, null, eTooltipColor.Office2003));
            this.betweenCirca.Text		= mMdiParent.StrMan.FindStringByKey("Balken-Var-Ax");
			// Name is set to the same localized string as Text because CheckBarVisibility looks
			// items up by this name, so changing the key on one side alone breaks that lookup.
			this.betweenCirca.Name		= mMdiParent.StrMan.FindStringByKey("Balken-Var-Ax");
            // The inner Bitmap loads the icon embedded as a resource scoped by the MDIParent type,
            // and the outer Bitmap rescales it to ButtonSize.
            this.betweenCirca.Image     = new Bitmap(
                                new Bitmap(
                                    typeof(MDIParent), "Images.Roof.RafterBetweenCirca.ico"), 
                                MDI.mProject.defaultValues.ButtonSize);
            this.betweenCirca.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            this.betweenCirca.Size		= MDI.mProject.defaultValues.ButtonSize;
			// MouseUp is used instead of Click so that the handler can see which mouse button was
			// pressed.
			this.betweenCirca.MouseUp	+=new MouseEventHandler(MouseUp_betweenCirca);
            mMdiParent.whatToolbar.Items.Add(this.betweenCirca);
            mMdiParent.setToolTipToButton(this.betweenCirca, mMdiParent.whatToolbar.Name);


            //betweenFix
            this.betweenFix = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(this.betweenFix,
                new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Balken-Fest-Ax"), "", "", null, null, eTooltipColor.Office2003));
            this.betweenFix.Text = mMdiParent.StrMan.FindStringByKey("Balken-Fest-Ax");
            this.betweenFix.Name = mMdiParent.StrMan.FindStringByKey("Balken-Fest-Ax");
            this.betweenFix.Image = new Bitmap(
                                new Bitmap(
                                    typeof(MDIParent), "Images.Roof.RafterBetweenFix.ico"), 
                                MDI.mProject.defaultValues.ButtonSize);
            this.betweenFix.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            this.betweenFix.Size = MDI.mProject.defaultValues.ButtonSize;
            this.betweenFix.MouseUp += new MouseEventHandler(MouseUp_betweenFix);
            mMdiParent.whatToolbar.Items.Add(this.betweenFix);
            mMdiParent.setToolTipToButton(this.betweenFix, mMdiParent.whatToolbar.Name);


            //inPlaneCirca
            this.inPlaneCirca = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(this.inPlaneCirca,
                new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Plane-Var-Ax"), "", "", null, null, eTooltipColor.Office2003));
            this.inPlaneCirca.Text = mMdiParent.StrMan.FindStringByKey("Plane-Var-Ax");
            this.inPlaneCirca.Name = mMdiParent.StrMan.FindStringByKey("Plane-Var-Ax");
            this.inPlaneCirca.Image = new Bitmap(
                                new Bitmap(
                                    typeof(MDIParent), "Images.Components.PlaneBetweenCirca.ico"), 
                                MDI.mProject.defaultValues.ButtonSize);
            this.inPlaneCirca.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            this.inPlaneCirca.Size = MDI.mProject.defaultValues.ButtonSize;
            this.inPlaneCirca.MouseUp += new MouseEventHandler(MouseUp_inPlaneCirca);
            mMdiParent.whatToolbar.Items.Add(this.inPlaneCirca);
            mMdiParent.setToolTipToButton(this.inPlaneCirca, mMdiParent.whatToolbar.Name);


            //inPlaneFix
            this.inPlaneFix = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(this.inPlaneFix,
                new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Plane-Fest-Ax"), "", "", null, null, eTooltipColor.Office2003));
            this.inPlaneFix.Text = mMdiParent.StrMan.FindStringByKey("Plane-Fest-Ax");
            this.inPlaneFix.Name = mMdiParent.StrMan.FindStringByKey("Plane-Fest-Ax");
            this.inPlaneFix.Image = new Bitmap(
                                new Bitmap(
                                    typeof(MDIParent), "Images.Components.PlaneBetweenFix.ico"), 
                                MDI.mProject.defaultValues.ButtonSize);
            this.inPlaneFix.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            this.inPlaneFix.Size = MDI.mProject.defaultValues.ButtonSize;
            this.inPlaneFix.MouseUp += new MouseEventHandler(MouseUp_inPlaneFix);
            mMdiParent.whatToolbar.Items.Add(this.inPlaneFix);
            mMdiParent.setToolTipToButton(this.inPlaneFix, mMdiParent.whatToolbar.Name);

			mMdiParent.endPrepareWhatbar(this.mMdiParent.gBarBtnBalkenlage);
            // start command -> insert rafter between variable axis
            this.SetStartCommand(new Commands.Components.CmdHowInsertCompFields(
								 this.mCmdParent, Common.eFieldSeperateTyp.circa, 2));
            if (this.betweenCirca != null)
            {
                this.betweenCirca.Checked = true;
            }
		}

        /// <summary>
        /// The four handlers follow one pattern and differ only in their arguments: betweenCirca
        /// passes circa and 2, betweenFix passes fix and 2, inPlaneCirca passes circa and 1, and
        /// inPlaneFix passes fix and 1.
        /// </summary>
        private void MouseUp_betweenCirca(object sender, MouseEventArgs e)
        {
            // The cast holds because this handler is attached only to ButtonItem instances, and a
            // click on a disabled button changes nothing.
            if (!((ButtonItem)sender).Enabled) return;
            if (e.Button == MouseButtons.Right)
            {
                // A right-click returns after ShowSettings, so the checked button and the current
                // command stay as they were.
                this.ShowSettings();
                return;
            }
            // Clearing every button before checking the sender leaves exactly one of the four
            // checked.
            this.uncheckAll();
            ((ButtonItem)sender).Checked = true;
            this.OverrideCurrentCommand(new Commands.Components.CmdHowInsertCompFields(
								 this.mCmdParent, Common.eFieldSeperateTyp.circa, 2));
		}

        private void MouseUp_betweenFix(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled) return;
            if (e.Button == MouseButtons.Right)
            {
                this.ShowSettings();
                return;
            }
            this.uncheckAll();
            ((ButtonItem)sender).Checked = true;
            this.OverrideCurrentCommand(new Commands.Components.CmdHowInsertCompFields(
								 this.mCmdParent, Common.eFieldSeperateTyp.fix, 2));
        }

        private void MouseUp_inPlaneCirca(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled) return;
            if (e.Button == MouseButtons.Right)
            {
                this.ShowSettings();
                return;
            }
            this.uncheckAll();
            ((ButtonItem)sender).Checked = true;
            this.OverrideCurrentCommand(new Commands.Components.CmdHowInsertCompFields(
								 this.mCmdParent, Common.eFieldSeperateTyp.circa, 1));
        }

        private void MouseUp_inPlaneFix(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled) return;
            if (e.Button == MouseButtons.Right)
            {
                this.ShowSettings();
                return;
            }
            this.uncheckAll();
            ((ButtonItem)sender).Checked = true;
            this.OverrideCurrentCommand(new Commands.Components.CmdHowInsertCompFields(
								 this.mCmdParent, Common.eFieldSeperateTyp.fix, 1));
        }

        private void ShowSettings()
        {
        }
        /// <summary>
        /// Hides entries with use of permission file
        /// </summary>
        private void CheckBarVisibility()
        {
            try
            {
                string buttonname = "";
                // The first check hides both between buttons if either 7002 or 7021 is available.
                // The second hides both plane buttons if any of 7002, 7003 or 7004 is available
                // and 7013 is not. The hidden buttons stay on the toolbar and in their fields, so
                // uncheckAll still reaches them.
                if (this.mMdiParent.mSounder.IsSoundAvailable(7002) ||
                    this.mMdiParent.mSounder.IsSoundAvailable(7021))
                {
                    buttonname = this.mMdiParent.StrMan.FindStringByKey("Balken-Var-Ax");
                    // The chained assignment sets CanCustomize to false first and then gives
                    // Visible the same value, so the item is hidden and cannot be turned back on
                    // through toolbar customization.
                    this.mMdiParent.whatToolbar.Items[buttonname].Visible = this.mMdiParent.whatToolbar.Items[buttonname].CanCustomize = false;
                    buttonname = this.mMdiParent.StrMan.FindStringByKey("Balken-Fest-Ax");
                    this.mMdiParent.whatToolbar.Items[buttonname].Visible = this.mMdiParent.whatToolbar.Items[buttonname].CanCustomize = false;
                }
                if (this.mMdiParent.mSounder.IsSoundAvailable(7002) ||
                    this.mMdiParent.mSounder.IsSoundAvailable(7003) ||
                    this.mMdiParent.mSounder.IsSoundAvailable(7004))
                {
                    //PROVISORY No Axfield in Plane
                    if (!this.mMdiParent.mSounder.IsSoundAvailable(7013))
                    {
                        buttonname = this.mMdiParent.StrMan.FindStringByKey("Plane-Fest-Ax");
                        this.mMdiParent.whatToolbar.Items[buttonname].Visible = this.mMdiParent.whatToolbar.Items[buttonname].CanCustomize = false;
                        buttonname = this.mMdiParent.StrMan.FindStringByKey("Plane-Var-Ax");
                        this.mMdiParent.whatToolbar.Items[buttonname].Visible = this.mMdiParent.whatToolbar.Items[buttonname].CanCustomize = false;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here, such as an item lookup that finds nothing, is logged and
                // swallowed. The constructor still finishes, and any buttons not yet handled stay
                // visible.
                BeaverDll.Common.Globals.AddError(e);
            }
		}
        /// <summary>
        /// Each click handler calls this before it checks its own button, and it clears all four
        /// fields.
        /// </summary>
        protected override void	uncheckAll()
        {
            this.betweenCirca.Checked = false;
            this.betweenFix.Checked = false;
            this.inPlaneCirca.Checked = false;
            this.inPlaneFix.Checked = false;
        }
	}
}

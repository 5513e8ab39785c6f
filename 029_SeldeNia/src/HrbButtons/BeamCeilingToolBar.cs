/*
 * Builds four toolbar buttons for creating and editing ceilings and apertures, places them on a
 * host toolbar behind a disabled spacer, and turns each click into a new active command on the
 * plugin. CreateButtonItems fills the shared mBeamCeilingButtons list, which AddButtons,
 * GetButtons, the check-state helper and CheckLicense all read. Each click handler first clears
 * the host's check marks, then checks the clicked button and the general button, and then replaces
 * ActiveHrbCommand. CheckLicense hides all four buttons when two license types are both missing,
 * then marks one menu entry chosen by a fixed priority order.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using System.Drawing;
using VelveRix;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HrbWalls;
using SeldeNia.HrbCommands;
using SeldeNia.HrbCommands.Create;
using SeldeNia.HrbCommands.Edit;
using BeaverDll.Common;

namespace SeldeNia.HrbButtons
{
	public class BeamCeilingToolBar
	{
		private Plugin mPlugInHRB;
		/// <summary>
		/// The button supplied by the caller is passed to every toolbar insert call and is checked
		/// whenever one of these buttons is clicked.
		/// </summary>
		private ButtonItem mGenButton;
		/// <summary>
		/// Buttons are added in creation order (create ceiling, edit ceiling, create aperture, edit
		/// aperture), and AddButtons turns that order into toolbar positions.
		/// </summary>
		private List<ButtonItem> mBeamCeilingButtons = new List<ButtonItem>();

		/// <summary>
		/// The buttons are built here so GetButtons has content before AddButtons runs. AddButtons
		/// then rebuilds them.
		/// </summary>
		public BeamCeilingToolBar(Plugin plug, ButtonItem genBtn)
		{
			mGenButton = genBtn;
			this.mPlugInHRB = plug;
			CreateButtonItems();
		}

		public void AddButtons()
		{
			try
			{
				// Clearing the list before rebuilding stops a second set of buttons from being
				// appended each time AddButtons runs.
				mBeamCeilingButtons.Clear();
				CreateButtonItems();

				int i = mBeamCeilingButtons.Count - 1;
				// A disabled 16x16 item at position 14 separates the group, and the real buttons
				// follow from position 15.
				ButtonItem splitBtn = new ButtonItem();
				splitBtn.Enabled = false;
				splitBtn.FixedSize = new System.Drawing.Size(16, 16);
				mPlugInHRB.Raltalia.AddButtonToToolbar((VelveRix.eToolbars)2, 14, splitBtn, mGenButton, false, false);
				// BeginGroup on the first real button starts a visual group after the spacer.
				mBeamCeilingButtons[0].BeginGroup = true;

				for (int x = 0; x != mBeamCeilingButtons.Count; x++)
				{
					// With four buttons, x = 0..3 land at positions 15..18, and only x = 3 (the
					// last index, i) passes true as the final flag.
					mPlugInHRB.Raltalia.AddButtonToToolbar((VelveRix.eToolbars)2, x + 15, mBeamCeilingButtons[x], mGenButton, false, (x == i));
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public List<ButtonItem> GetButtons()
		{
			return mBeamCeilingButtons;
		}
		
		/// <summary>
		/// Every handler follows the same pattern: clear the host check state, mark the sender,
		/// then install a fresh command object. The sender must be a ButtonItem, or the cast
		/// throws.
		/// </summary>
		public void New_Click(object sender, EventArgs e)
		{
			mPlugInHRB.Raltalia.UncheckWhatbar();
			BeamCeilingWhatBtnCheck((ButtonItem)sender);
			mPlugInHRB.ActiveHrbCommand = new CmdCreateBeamCeiling(mPlugInHRB);
		}
		public void Edit_Click(object sender, EventArgs e)
		{
			mPlugInHRB.Raltalia.UncheckWhatbar();
			BeamCeilingWhatBtnCheck((ButtonItem)sender);
			mPlugInHRB.ActiveHrbCommand = new HrbCommands.Edit.CmdEditBeamCeiling(mPlugInHRB);
		}
		public void CreateAperture_Click(object sender, EventArgs e)
		{
			mPlugInHRB.Raltalia.UncheckWhatbar();
			BeamCeilingWhatBtnCheck((ButtonItem)sender);
			mPlugInHRB.ActiveHrbCommand = new HrbCommands.Create.CmdCreateAperture(mPlugInHRB);
		}
		public void EditAperture_Click(object sender, EventArgs e)
		{
			mPlugInHRB.Raltalia.UncheckWhatbar();
			BeamCeilingWhatBtnCheck((ButtonItem)sender);
			mPlugInHRB.ActiveHrbCommand = new HrbCommands.Edit.CmdEditAperture(mPlugInHRB);
		}

		private void CreateButtonItems()
		{
			try
			{
				// Each button gets a localized caption, a fixed name used later for check matching
				// and license hiding, and an icon loaded as an embedded resource relative to the
				// Plugin type.
				ButtonItem newCeilingBtn =
					CreateButtonItem(mPlugInHRB.GetStringFromResMan("CreateCeiling"),
						"btnCreateCeiling",
						new Bitmap(typeof(Plugin), @"HrbImages.BtnImages.LayerDef_C.ico"));
				newCeilingBtn.Click += new EventHandler(New_Click);
				mBeamCeilingButtons.Add(newCeilingBtn);

				ButtonItem editCeilingBtn =
					CreateButtonItem(mPlugInHRB.GetStringFromResMan("EditCeiling"),
						"btnEditCeiling",
						new Bitmap(typeof(Plugin), @"HrbImages.BtnImages.LayerDefEdit_C.ico"));
				editCeilingBtn.Click += new EventHandler(Edit_Click);
				mBeamCeilingButtons.Add(editCeilingBtn);

				ButtonItem createApertureBtn =
					CreateButtonItem(mPlugInHRB.GetStringFromResMan("CreateAperture"),
						"btnCreateAperture",
						new Bitmap(typeof(Plugin), @"HrbImages.BtnImages.PolyAdd.ico"));
				createApertureBtn.Click += new EventHandler(CreateAperture_Click);
				mBeamCeilingButtons.Add(createApertureBtn);

				ButtonItem editApertureBtn =
					CreateButtonItem(mPlugInHRB.GetStringFromResMan("EditAperture"),
						"btnEditAperture",
						new Bitmap(typeof(Plugin), @"HrbImages.BtnImages.Polyedit.ico"));
				editApertureBtn.Click += new EventHandler(EditAperture_Click);
				mBeamCeilingButtons.Add(editApertureBtn);
			}
			catch (Exception ex)
			{
				// A failure here is only logged, so the list can end up with fewer than four
				// buttons.
				Globals.AddError(ex);
			}
		}

		private ButtonItem CreateButtonItem(string text, string name, Bitmap icon)
		{
			try
			{
				ButtonItem temp = new ButtonItem();
				((DevComponents.DotNetBar.BaseItem)(temp)).Text = text;
				((DevComponents.DotNetBar.BaseItem)(temp)).Tag = new Bitmap(icon);
				temp.Image = new Bitmap(icon, new Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize));
				temp.ImageFixedSize = new Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize);
				((DevComponents.DotNetBar.BaseItem)(temp)).Size = new System.Drawing.Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize);
				((DevComponents.DotNetBar.BaseItem)(temp)).Name = name;
				return temp;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				// Returns null after logging if any step above throws.
				return null;
			}
		}


		private void BeamCeilingWhatBtnCheck(ButtonItem b)
		{
			try
			{
				// Buttons are matched by Name, so the one named like the clicked button is checked
				// and every other one is unchecked.
				for (int i = 0; i != mBeamCeilingButtons.Count; i++)
				{
					if (mBeamCeilingButtons[i].Name == b.Name)
					{
						mBeamCeilingButtons[i].Checked = true;
					}
					else
						mBeamCeilingButtons[i].Checked = false;
				}
				// The general button is checked too, marking this group as active.
				mGenButton.Checked = true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		internal void CheckLicense()
		{
			// Nothing changes unless both HRB_DL and HRB_BFC are unavailable.
			if (!mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_DL)) && !mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_BFC)))
			{
				foreach (ButtonItem presBtn in mBeamCeilingButtons)
				{
					if (presBtn.Name == "btnCreateCeiling"
						||
						presBtn.Name == "btnEditCeiling"
						||
						presBtn.Name == "btnCreateAperture"
						||
						presBtn.Name == "btnEditAperture")
						presBtn.Visible = presBtn.CanCustomize = false;
				}

				// The chain passes the first available license in a fixed order to CheckMenu. A
				// pair (MEN_W_P with HRB_DL, or HRB_DZ with HRB_SW) marks both entries, and that
				// pair check comes before the single checks of the same types.
				if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.MEN_W_P)) &&
				mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_DL)))
				{
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.MEN_W_P);
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_DL);
				}
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.MEN_W_P)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.MEN_W_P);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_DL)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_DL);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_DF)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_DF);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_SK)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_SK);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_WWK)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_WWK);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_DZ)) &&
					mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_SW)))
				{
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_DZ);
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_SW);
				}
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_DZ)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_DZ);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_SW)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_SW);
				else if (mPlugInHRB.mSounder.IsSoundAvailable((short)(Globals.LicenseTyp.HRB_BFC)))
					mPlugInHRB.mMenuMan.CheckMenu((int)Globals.LicenseTyp.HRB_BFC);
			}
		}
	}
}

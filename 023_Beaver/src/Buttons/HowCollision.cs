/*
 * Puts four buttons on the How bar for collision work. All of them route to one click handler,
 * which sets a CmdHowCollisionDetect with a matching eTyp as the current command. Both
 * constructors call InitializeBtns, which loads and scales each icon, sets Text, Name and tooltip
 * from localized strings, and adds the buttons in order. Click_MyBtn identifies the clicked button
 * by comparing its Text with the fields' Text. Any button that matches none of them falls through
 * to showCurrent.
 */
namespace Beaver.Buttons
{
	using System;
	using System.Drawing;

    using DevComponents.DotNetBar;

	using BeaverDll.Common;
	using Beaver.Commands;


	public class HowCollision : HowBase
	{
		/// <summary>
		/// Kept as fields because Click_MyBtn compares the clicked button's Text against them. The
		/// visualisation button needs no field because it is the fallback case.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem CollisionDetectBtn, DeleteCollDetectBtn, DisplayCollBtn;


		public HowCollision(CmdMdiBase parentCmd) : base (parentCmd)
		{
			InitializeBtns();
		}


		public HowCollision(MDIParent parent, string tipText) : base (parent, tipText)
		{
			InitializeBtns();
		}


		/// <summary>
		/// There is no try/catch here, so a failure while loading an icon or looking up a string
		/// propagates out of the constructor.
		/// </summary>
		private void InitializeBtns()
		{
			this.CollisionDetectBtn = new DevComponents.DotNetBar.ButtonItem();
			this.DeleteCollDetectBtn = new DevComponents.DotNetBar.ButtonItem(); 
 
			// create "coll.detection"
			this.CollisionDetectBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.CollisionTest.ico"), MDI.mProject.defaultValues.ButtonSize);
			this.DeleteCollDetectBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.DeleteCollision.ico"), MDI.mProject.defaultValues.ButtonSize);

			this.CollisionDetectBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			this.DeleteCollDetectBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

			this.CollisionDetectBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			this.DeleteCollDetectBtn.Size = MDI.mProject.defaultValues.ButtonSize;

			mMdiParent.sTooltip.SetSuperTooltip(this.CollisionDetectBtn, new SuperTooltipInfo(MDI.StrMan.genRL.Ber_Anz, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
			mMdiParent.sTooltip.SetSuperTooltip(this.DeleteCollDetectBtn, new SuperTooltipInfo(MDI.StrMan.genRL.Delete, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));	

			// Name mirrors Text for every button in this method.
			this.CollisionDetectBtn.Text = MDI.StrMan.genRL.Ber_Anz;
			this.CollisionDetectBtn.Name = MDI.StrMan.genRL.Ber_Anz;
			this.DeleteCollDetectBtn.Text = MDI.StrMan.genRL.Delete;
			this.DeleteCollDetectBtn.Name = MDI.StrMan.genRL.Delete;

			this.CollisionDetectBtn.Click += new System.EventHandler(this.Click_MyBtn);
			this.DeleteCollDetectBtn.Click += new System.EventHandler(this.Click_MyBtn);

			// add visualisation properties of component
			DevComponents.DotNetBar.ButtonItem VisPropBtn = new DevComponents.DotNetBar.ButtonItem();	
			VisPropBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Generell.sichtEigenschaft.ico"), MDI.mProject.defaultValues.ButtonSize);
			VisPropBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			VisPropBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			VisPropBtn.Text = mMdiParent.StrMan.FindStringByKey("visCheck");
			VisPropBtn.Name = VisPropBtn.Text;
			VisPropBtn.Click += new System.EventHandler(this.Click_MyBtn);
			mMdiParent.sTooltip.SetSuperTooltip(VisPropBtn, new SuperTooltipInfo(VisPropBtn.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));

			// add display only collision btn
			DisplayCollBtn = new DevComponents.DotNetBar.ButtonItem();
			DisplayCollBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.OnlyDisplayColl.ico"), MDI.mProject.defaultValues.ButtonSize);
			DisplayCollBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			DisplayCollBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			DisplayCollBtn.Text = mMdiParent.StrMan.FindStringByKey("Koll.-Bauteile-zeigen");
			DisplayCollBtn.Name = DisplayCollBtn.Text;
			DisplayCollBtn.Click += new System.EventHandler(this.Click_MyBtn);
			mMdiParent.sTooltip.SetSuperTooltip(DisplayCollBtn, new SuperTooltipInfo(DisplayCollBtn.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));

			// The first button passes true as the second argument and the last passes true as the
			// third, with the visualisation button placed between the delete and display buttons.
			mMdiParent.addToHowBar(this.CollisionDetectBtn, true, false);
			mMdiParent.addToHowBar(this.DeleteCollDetectBtn, false, false);
			mMdiParent.addToHowBar(VisPropBtn, false, false);
			mMdiParent.addToHowBar(DisplayCollBtn, false, true);
		}


		private void Click_MyBtn(object sender, System.EventArgs e)
		{
            try
			{
				uncheckAll();
				// The cast is explicit. A null sender yields null and is skipped by the check
				// below, while a sender that is not a ButtonItem throws and lands in the catch.
				DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;

				if (button != null)
				{
					button.Checked = true;

					// Matching is by Text, so if two lookups returned the same string the earliest
					// branch wins. For example, if the visCheck text equalled Ber_Anz, clicking
					// the visualisation button would start the create command.
					if (button.Text == this.CollisionDetectBtn.Text)
						this.OverrideCurrentCommand(new CmdHowCollisionDetect(mCmdParent, CmdHowCollisionDetect.eTyp.create));
					else if (button.Text == this.DeleteCollDetectBtn.Text)
						this.OverrideCurrentCommand(new CmdHowCollisionDetect(mCmdParent, CmdHowCollisionDetect.eTyp.delete));
                    else if (button.Text == this.DisplayCollBtn.Text)
                        this.OverrideCurrentCommand(new CmdHowCollisionDetect(mCmdParent, CmdHowCollisionDetect.eTyp.displayOnlyCollision));
					else	// Click auf visualisation properties
						this.OverrideCurrentCommand(new CmdHowCollisionDetect(mCmdParent, CmdHowCollisionDetect.eTyp.showCurrent));
				}
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}
	}
}

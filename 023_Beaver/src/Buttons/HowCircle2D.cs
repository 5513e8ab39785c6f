/*
 * Builds the How-bar buttons for drawing circles and arcs and turns each click into a creation
 * command stored in the parent's commandList. The constructor flag picks one of two modes. In 2D
 * mode, two circle buttons and three arc buttons are shown, and the arc buttons create 2D arcs.
 * Otherwise, only the three arc buttons are shown, and they create wall segments through
 * CmdCreateWallSegments. Every handler calls uncheckAll, checks the clicked button and writes its
 * command into commandList[0]. InitializeButton then calls one handler directly so a default tool
 * is active from the start.
 */
namespace Beaver.Buttons
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using DevComponents.DotNetBar;

	using BeaverDll.Common;
	using Beaver.Commands;
	using Beaver.Commands.Wall;


	public class HowCircle2D : HowBase
	{
		// a 2D object to create
		private bool mCreateObj2D;
		

		public HowCircle2D(MDIParent parent, bool createObj2D) : base (parent)
		{
			// Must be stored before InitializeButton runs, because that method reads it to decide
			// names, handlers, bar entries and the initial selection.
			mCreateObj2D = createObj2D;
			InitializeButton();

		}


		private void InitializeButton()
		{
			try 
			{
            	// The two circle buttons are built and styled in both modes, but only the 2D
            	// branches below attach their click handlers and add them to the bar.
            	ButtonItem circlecp = new ButtonItem(), circle3p = new ButtonItem(), arccpr = new ButtonItem(),
            		arcppc = new ButtonItem(), arcppp = new ButtonItem();

				if (mCreateObj2D == true)
				{
					// In 2D mode each Name gets a "2D" suffix while Text stays the plain localized
					// string. For example, a lookup returning X gives Name "X2D" and Text "X". The
					// tooltips below use Name, so their header carries the suffix too.
					circlecp.Name = mMdiParent.StrMan.FindStringByKey("DrawCircle_CP") + "2D";
					circle3p.Name = mMdiParent.StrMan.FindStringByKey("DrawCircle_3P") + "2D";
					arccpr.Name = mMdiParent.StrMan.FindStringByKey("DrawArc_CPA") + "2D";
					arcppc.Name = mMdiParent.StrMan.FindStringByKey("DrawArc_PPC") + "2D";
					arcppp.Name = mMdiParent.StrMan.FindStringByKey("DrawArc_PPP") + "2D";
				}
				else
				{
					circlecp.Name = mMdiParent.StrMan.FindStringByKey("DrawCircle_CP");
					circle3p.Name = mMdiParent.StrMan.FindStringByKey("DrawCircle_3P");
					arccpr.Name = mMdiParent.StrMan.FindStringByKey("DrawArc_CPA");
					arcppc.Name = mMdiParent.StrMan.FindStringByKey("DrawArc_PPC");
					arcppp.Name = mMdiParent.StrMan.FindStringByKey("DrawArc_PPP");
				}
				circlecp.Text = mMdiParent.StrMan.FindStringByKey("DrawCircle_CP");
				circle3p.Text = mMdiParent.StrMan.FindStringByKey("DrawCircle_3P");
				arccpr.Text = mMdiParent.StrMan.FindStringByKey("DrawArc_CPA");
				arcppc.Text = mMdiParent.StrMan.FindStringByKey("DrawArc_PPC");
				arcppp.Text = mMdiParent.StrMan.FindStringByKey("DrawArc_PPP");

				// Each icon is loaded from the embedded resources beside MDIParent and redrawn at
				// the project's ButtonSize through the Bitmap(Image, Size) constructor, so the
				// displayed image is the scaled copy.
				circlecp.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Circle_CP.ico"), MDI.mProject.defaultValues.ButtonSize);
				circle3p.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Circle_3P.ico"), MDI.mProject.defaultValues.ButtonSize);
				arccpr.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Arc_CPA.ico"), MDI.mProject.defaultValues.ButtonSize);
				arcppc.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Arc_PPC.ico"), MDI.mProject.defaultValues.ButtonSize);
				arcppp.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Arc_PPP.ico"), MDI.mProject.defaultValues.ButtonSize);

				// Tag keeps a second, unscaled copy of the same icon, loaded separately from the
				// displayed image.
				circlecp.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Circle_CP.ico");
				circle3p.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Circle_3P.ico");
				arccpr.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Arc_CPA.ico");
				arcppc.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Arc_PPC.ico");
				arcppp.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Arc_PPP.ico");

				circlecp.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
				circle3p.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
				arccpr.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
				arcppc.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
				arcppp.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

				circlecp.Size = MDI.mProject.defaultValues.ButtonSize;
				circle3p.Size = MDI.mProject.defaultValues.ButtonSize;
				arccpr.Size = MDI.mProject.defaultValues.ButtonSize;
				arcppc.Size = MDI.mProject.defaultValues.ButtonSize;
				arcppp.Size = MDI.mProject.defaultValues.ButtonSize;

				// The tooltip header is the button's Name, not its Text, so in 2D mode it includes
				// the "2D" suffix.
				mMdiParent.sTooltip.SetSuperTooltip(circlecp, new SuperTooltipInfo(circlecp.Name, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
				mMdiParent.sTooltip.SetSuperTooltip(circle3p, new SuperTooltipInfo(circle3p.Name, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
				mMdiParent.sTooltip.SetSuperTooltip(arccpr, new SuperTooltipInfo(arccpr.Name, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
				mMdiParent.sTooltip.SetSuperTooltip(arcppc, new SuperTooltipInfo(arcppc.Name, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
				mMdiParent.sTooltip.SetSuperTooltip(arcppp, new SuperTooltipInfo(arcppp.Name, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));

				// The arc handlers are wired in both modes because each of them branches on
				// mCreateObj2D itself.
				if (mCreateObj2D == true)
				{
					circlecp.Click += new System.EventHandler(this.Circle_CPR_Click);
					circle3p.Click += new System.EventHandler(this.Circle_PPP_Click);
				}
				arccpr.Click += new System.EventHandler(this.Arc_CPA_Click);
				arcppc.Click += new System.EventHandler(this.Arc_PPC_Click);
				arcppp.Click += new System.EventHandler(this.Arc_PPP_Click);

				// In each mode the first button added passes true as the second argument, and the
				// last passes true as the third. In 2D mode circlecp is first; otherwise arccpr
				// is, which is why its flag is !mCreateObj2D.
				if (mCreateObj2D == true)
				{
					mMdiParent.addToHowBar(circlecp, true, false);
					mMdiParent.addToHowBar(circle3p, false, false);
				}
				mMdiParent.addToHowBar(arccpr, !mCreateObj2D, false);
				mMdiParent.addToHowBar(arcppc, false, false);
				mMdiParent.addToHowBar(arcppp, false, true);

				// Calling a handler directly selects a default tool at start-up. Sender is the
				// button, so the handler's cast works, and e is null because no handler reads it.
				if (mCreateObj2D == true)
					Circle_CPR_Click(circlecp, null);
				else
					Arc_CPA_Click(arccpr, null);
			}
			catch(Exception ex) 
			{
				// A failure is passed to Globals.AddError instead of being thrown, so buttons
				// added before the failure stay on the bar and the constructor still returns.
				Globals.AddError(ex);
			}
		}


		private void Circle_CPR_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// uncheckAll runs before the view test, so when the active child is not a
				// ChildViewBase2D the method returns with the clicked button unchecked and
				// commandList untouched.
				uncheckAll();

				// circles are only inserted in 2D views
				if((MDI.ActiveChild is ChildViewBase2D) == false)
					return;

				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;

				// Slot 0 of commandList holds the current command. An existing first entry is
				// replaced and later entries are kept; an empty list gets the command appended, so
				// it still lands at index 0.
				if (mMdiParent.commandList.Count > 0)
					mMdiParent.commandList[0] = new CmdCreateCircle_CP(mMdiParent);
				else
					mMdiParent.commandList.Add(new CmdCreateCircle_CP(mMdiParent));
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}


		private void Circle_PPP_Click(object sender, System.EventArgs e)
		{
			try 
			{
				uncheckAll();

				// circles are only inserted in 2D views
				if((MDI.ActiveChild is ChildViewBase2D) == false)
					return;

				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;

				// Same slot-0 write as Circle_CPR_Click, here with a CmdCreateCircle_3P built with
				// false.
				if (mMdiParent.commandList.Count > 0)
					mMdiParent.commandList[0] = new CmdCreateCircle_3P(mMdiParent, false);
				else
					mMdiParent.commandList.Add(new CmdCreateCircle_3P(mMdiParent, false));
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}


		private void Arc_PPP_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The view test applies only in 2D mode; in wall mode the handler continues
				// whatever the active child is.
				uncheckAll();

                // 2D arcs are only inserted in 2D views
                if ((MDI.ActiveChild is ChildViewBase2D) == false && mCreateObj2D == true)
                    return;

				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;

				// Both branches write the new command to commandList[0] the same way; only the
				// command built differs.
				if (mCreateObj2D == true)
				{
					if (mMdiParent.commandList.Count > 0)
						mMdiParent.commandList[0] = new CmdCreateArc_PPP(mMdiParent, false);
					else
						mMdiParent.commandList.Add(new CmdCreateArc_PPP(mMdiParent, false));
				}
				else
				{
					// Wall mode passes the eOperationSymbolWall value as an int.
					// CmdCreateWallSegments receives pointPointPointArc here, pointPointCenterArc
					// in Arc_PPC_Click and centerPointAngleArc in Arc_CPA_Click.
					if (mMdiParent.commandList.Count > 0)
						mMdiParent.commandList[0] = new CmdCreateWallSegments(mMdiParent, (int) eOperationSymbolWall.pointPointPointArc);
					else
						mMdiParent.commandList.Add(new CmdCreateWallSegments(mMdiParent, (int) eOperationSymbolWall.pointPointPointArc));
				}
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}


		private void Arc_PPC_Click(object sender, System.EventArgs e)
		{
			try 
			{
				uncheckAll();

                // 2D arcs are only inserted in 2D views
                if ((MDI.ActiveChild is ChildViewBase2D) == false && mCreateObj2D == true)
                    return;

				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;

				if (mCreateObj2D == true)
				{
					// Uses the same CmdCreateArc_PPP class as Arc_PPP_Click. The true argument
					// here versus false there is the only difference between the two 2D commands.
					if (mMdiParent.commandList.Count > 0)
						mMdiParent.commandList[0] = new CmdCreateArc_PPP(mMdiParent, true);
					else
						mMdiParent.commandList.Add(new CmdCreateArc_PPP(mMdiParent, true));
				}
				else
				{
					if (mMdiParent.commandList.Count > 0)
						mMdiParent.commandList[0] = new CmdCreateWallSegments(mMdiParent, (int) eOperationSymbolWall.pointPointCenterArc);
					else
						mMdiParent.commandList.Add(new CmdCreateWallSegments(mMdiParent, (int) eOperationSymbolWall.pointPointCenterArc));
				}
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}


		private void Arc_CPA_Click(object sender, System.EventArgs e)
		{
			try 
			{
				uncheckAll();

                // 2D arcs are only inserted in 2D views
                if ((MDI.ActiveChild is ChildViewBase2D) == false && mCreateObj2D == true)
                    return;

				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;

				if (mCreateObj2D == true)
				{
					if (mMdiParent.commandList.Count > 0)
						mMdiParent.commandList[0] = new CmdCreateArc_CPA(mMdiParent);
					else
						mMdiParent.commandList.Add(new CmdCreateArc_CPA(mMdiParent));
				}
				else
				{
					// This handler is the start-up selection when mCreateObj2D is false. A
					// CmdCreateWallSegments with centerPointAngleArc is therefore the first
					// command placed in slot 0 in wall mode.
					if (mMdiParent.commandList.Count > 0)
						mMdiParent.commandList[0] = new CmdCreateWallSegments(mMdiParent, (int) eOperationSymbolWall.centerPointAngleArc);
					else
						mMdiParent.commandList.Add(new CmdCreateWallSegments(mMdiParent, (int) eOperationSymbolWall.centerPointAngleArc));
				}
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}
	}
}

/*
 * Fills a wall what-bar with two buttons, a straight wall and a round wall, and sends their clicks
 * to the parent form's matching menu handlers. The constructor fills the tooltip and image lists
 * in the same order, and the base addButtons pairs them by index, so position 0 and 1 in both
 * lists must match the cases in whatbar_Click. Each tooltip's body text, a localized string,
 * becomes the button Name, which CheckBarVisibility later uses to find the button it hides after
 * addButtons has run.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
namespace Beaver
{
	namespace Whatbars
	{
		/// <summary>
		/// Beschreibung für WallWhatbarContent.
		/// </summary>
		internal class WallWhatbarContent : WhatbarBase
		{
			/* ************************************ */

			#region public Methods
			
			public WallWhatbarContent(MDIParent parent, Bar bar, SuperTooltip stip) : base(parent, bar, stip)
			{
				// Both lists are filled here, before addButtons can be called; addButtons stops at
				// the shorter list, so a missing entry drops that button from the bar.
				setTooltips ();
				setImages ();
			}
						
			#endregion
						
			#region protected WhatbarBase overrides
			
			protected override void setTooltips ()
			{
				try
				{
					// Whatbar Wall
					mTooltips.Add (new SuperTooltipInfo (mParent.StrMan.FindStringByKey ("StraightWall"), "", mParent.StrMan.FindStringByKey ("StraightWall"), null, null, eTooltipColor.Yellow, true, false, new Size (0, 0)));
					mTooltips.Add (new SuperTooltipInfo (mParent.StrMan.FindStringByKey ("RoundWall"), "", mParent.StrMan.FindStringByKey ("RoundWall"), null, null, eTooltipColor.Yellow, true, false, new Size (0, 0)));
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			internal override void addButtons ()
			{
				base.addButtons ();
				// Hiding runs after the buttons exist, since CheckBarVisibility looks them up by
				// Name on the bar.
				CheckBarVisibility (mParent.mSounder);
			}

			protected override void setImages ()
			{
				try
				{
					//Whatbar Wall
					mImages.Add (new Bitmap (typeof(MDIParent), "Images.Wall.Wall.ico"));
					mImages.Add (new Bitmap (typeof(MDIParent), "Images.Wall.RoundWall.ico"));
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			protected override void whatbar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				try
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Right && !mParent.favOnOffMItem.Checked)
					{
						if(((ButtonItem)sender).Enabled == false) return;

						// Only index 0, the straight wall, opens the properties dialog, but the
						// call still selects the clicked button and clears pending commands for
						// either button.
						if (base.beginWhatbarClick(sender) == 0)
						{
							Forms.Wall.WallPropertiesDlg wallDlg = new Forms.Wall.WallPropertiesDlg(mParent, false);
							wallDlg.ShowDialog();
						}
					}
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			protected override void whatbar_Click(object sender, EventArgs e)
			{
				try
				{
					int curWhatbarIdx = base.beginWhatbarClick(sender);
					switch (curWhatbarIdx)
					{
						case 0:
							mParent.menuItemWall_Click (null, null);
							break;

						case 1:
							mParent.menuItemRoundWall_Click (null, null);
							break;
					}
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}



			internal override void CheckBarVisibility(BeaverDll.Sounds.SoundControl sc)
			{
				try
				{
					string btnName="";

					/*7020 is a full licence sound only*/
					if(sc.IsSoundAvailable(7020)) return;

					//else do it complicated
					if( 	!sc.IsSoundAvailable(7000) &&
						!sc.IsSoundAvailable(7001) &&
						!sc.IsSoundAvailable(7022) &&
						!sc.IsSoundAvailable(7002) &&
						!sc.IsSoundAvailable(7003) &&
						!sc.IsSoundAvailable(7004) &&
						!sc.IsSoundAvailable(7005) &&
						!sc.IsSoundAvailable(7006) &&
						!sc.IsSoundAvailable(7021) &&
						!sc.IsSoundAvailable(7500)
					  )
						{
							btnName=mStrMan.FindStringByKey ("StraightWall");
							mWhatBar.Items[btnName].Visible = mWhatBar.Items[btnName].CanCustomize = false;
						}

					// This test is separate from the first one, so both buttons can end up hidden,
					// and each hidden button is also barred from customization.
					if( 	!sc.IsSoundAvailable(7000) &&
						!sc.IsSoundAvailable(7001) &&
						!sc.IsSoundAvailable(7005) &&
						!sc.IsSoundAvailable(7006) 
					  )
						{
							btnName=mStrMan.FindStringByKey ("RoundWall");
							mWhatBar.Items[btnName].Visible = mWhatBar.Items[btnName].CanCustomize = false;
						}
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}
						
			#endregion
		}
	} // end of namespace Whatbars
} // end of namespace Beaver

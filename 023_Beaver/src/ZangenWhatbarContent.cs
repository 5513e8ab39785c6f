/*
 * Fills a what-bar with two buttons, one built from the parent's menuItemCollarBeams entry and one
 * from the localized Zange-Einf-Face string, and sends their clicks by index to the parent form's
 * placing handlers. The order in which tooltips and images are added fixes which index each button
 * gets.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
namespace Beaver
{
	namespace Whatbars
	{
		/// <summary>
		/// Beschreibung für ZangenWhatbarContent.
		/// </summary>
		internal class ZangenWhatbarContent : WhatbarBase
		{
			/* ************************************ */

			#region public methods
			
			internal ZangenWhatbarContent(MDIParent parent, Bar bar, SuperTooltip stip) : base(parent, bar, stip)
			{
				setTooltips ();
				setImages ();
			}

							
			#endregion

			#region WhatbarBase overrides
			
			protected override void setTooltips ()
			{
				try
				{
					// The first button's Name comes from the menu item's Name and its header from
					// the menu item's Text; the second uses the same localized string for both,
					// which CheckBarVisibility relies on to find it.
					mTooltips.Add (new SuperTooltipInfo(mParent.menuItemCollarBeams.Text, "", mParent.menuItemCollarBeams.Name, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));

					mTooltips.Add (new SuperTooltipInfo (mStrMan.FindStringByKey ("Zange-Einf-Face"), "", mStrMan.FindStringByKey ("Zange-Einf-Face"), null, null, eTooltipColor.Yellow, true, false, new Size (0, 0)));
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			protected override void setImages ()
			{
				try
				{
					mImages.Add (new Bitmap (typeof(MDIParent), "Images.Roof.InsertCollars.ico"));
					mImages.Add (new Bitmap (typeof(MDIParent), "Images.Roof.InsertCollarsFace.ico"));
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
							mParent.menuItemPlaceCollarBeams_Click (null, null);
							break;

						case 1:
							mParent.menuItemPlaceCollarBeamsFaces_Click (null, null);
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
				// There is no try block here, so a failed lookup of the button reaches the caller
				// instead of being logged; when sound 7500 is not available, both buttons stay as
				// they are.
				if(sc.IsSoundAvailable(7500)==true)	//Ohne Volumen
				{
					string btnName = mStrMan.FindStringByKey ("Zange-Einf-Face");
					mWhatBar.Items[btnName].Visible = mWhatBar.Items[btnName].CanCustomize = false;
				}
			}
									
			#endregion
		}
	} // end of namespace Whatbars
} // end of namespace Beaver

/*
 * Base for a toolbar of command buttons; subclasses supply parallel lists of tooltips and images
 * and a click handler. addButtons turns each tooltip and image pair into a button on the shared
 * bar and in mButtons in the same order, so an index means the same button in both. A click goes
 * through beginWhatbarClick, which clears pending commands, updates check marks and records the
 * chosen index in mSelIdx for the subclass to switch on. mListButtonItem is a lazily built cache
 * of cloned buttons read by the two lookup methods at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
namespace Beaver
{
	namespace Whatbars
	{
		/// <summary>
		/// Basisklasse für den Whatbar.
		/// </summary>
		internal class WhatbarBase
		{
			/* ************************************ */

			#region Attributes
			
			//required
			protected Bar mWhatBar;
			protected MDIParent mParent;
			protected SuperTooltip mSuperTip;
			protected BeaverRes.StringManager	mStrMan;
			/// <summary>
			/// -1 means no button is selected; otherwise it is an index into mButtons.
			/// </summary>
			internal short mSelIdx = -1;
			protected List<SuperTooltipInfo> mTooltips = new List<SuperTooltipInfo>();
			internal List<Image> mImages = new List<Image>();
			protected List<ButtonItem> mButtons = new List<ButtonItem>();

			/// <summary>
			/// Null until the first lookup; GetItemIndexHowbar and FindItemInHowbar both fill and
			/// read it, so whichever runs first decides its content.
			/// </summary>
			internal List<ButtonItem> mListButtonItem;
						
			#endregion

			#region public methods
			
			internal WhatbarBase(MDIParent parent, Bar bar, SuperTooltip sTip)
			{
				// Bar mit übrch. Informationen daten ergänzen (abspeichern)
				mParent = parent;
				mSuperTip = sTip;
				mWhatBar = bar;
				mStrMan = parent.StrMan;
			}

			~WhatbarBase ()
			{
				try
				{
					// Runs on the finalizer thread; every step is inside the try so an exception
					// here is logged instead of ending the process.
					// The bar is owned by the form and shared; only the reference is released.
					if(mWhatBar!=null)
						mWhatBar = null;
					mTooltips.Clear ();
					mTooltips = null;
					foreach (Image img in mImages)
					{
						img.Dispose ();
					}
					mImages.Clear ();
					mImages = null;

					foreach (ButtonItem btn in mButtons)
						btn.Dispose ();
					mButtons.Clear ();

					if(mSuperTip!=null)
						mSuperTip = null;
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			internal Bar getWhatToolbar ()
			{
				return (mWhatBar);
			}

			internal void Whatbar_Click ()
			{
				if (mSelIdx != -1)
				{
					// Replays the click of the last selected button by indexing the bar's items,
					// which addButtons keeps in the same order as mButtons.
					whatbar_Click (mWhatBar.Items[mSelIdx], null);
				}
			}

			internal int GetCheckedIndex (ButtonItem btn)
			{
				// Matches by Name, so a different ButtonItem with the same Name counts as found.
				for (short i = 0;i != mButtons.Count;++i)
					if (mButtons[i].Name == btn.Name)
						return i;
				return -1;
			}

			internal  int GetCheckedIndex ()
			{
				foreach (ButtonItem btn in mButtons)
					if (btn.Checked)
						return mButtons.IndexOf(btn);
				return -1;
			}

			internal virtual void addButtons ()
			{
				try
				{
					// Clearing both the bar and mButtons first lets this run again without
					// duplicating buttons.
					if (mWhatBar.Items.Count > 0)
						mWhatBar.Items.Clear ();
					mButtons.Clear ();

					ButtonItem bi;
					for (int i = 0;i != mImages.Count;i++)
					{
						// Stops at the shorter of the two lists; for example, three images and two
						// tooltips give two buttons.
						if (mTooltips.Count == i) break;
						// BodyText becomes the button Name and HeaderText its text; the stored
						// tooltip keeps its BodyText so this can run again.
						bi = new ButtonItem(mTooltips[i].BodyText, mTooltips[i].HeaderText);
						// The image is redrawn at the project's button size so every button has
						// the same fixed size.
						bi.Image = new Bitmap(mImages[i], mParent.mProject.defaultValues.ButtonSize);
						bi.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
						bi.Size = mParent.mProject.defaultValues.ButtonSize;
						bi.Click += new System.EventHandler(this.whatbar_Click);
						bi.MouseUp += new System.Windows.Forms.MouseEventHandler(this.whatbar_MouseUp);
						// The tooltip is shown with an empty body so only its header appears.
						SuperTooltipInfo shown = new SuperTooltipInfo(mTooltips[i].HeaderText, mTooltips[i].FooterText, "", mTooltips[i].BodyImage, mTooltips[i].FooterImage, mTooltips[i].Color, mTooltips[i].HeaderVisible, mTooltips[i].FooterVisible, mTooltips[i].CustomSize);
						mSuperTip.SetSuperTooltip (bi, shown);
						mParent.setToolTipToButton (bi, mWhatBar.Name);
						mWhatBar.Items.Add(bi);
						mButtons.Add(bi);
					}
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			protected virtual void whatbar_MouseUp(object sender, MouseEventArgs e)
			{
			}
						
			#endregion

			#region protected methods
			
			protected virtual void setTooltips ()
			{
			}

			protected virtual void setImages ()
			{
			}

			protected virtual void whatbar_Click(object sender, EventArgs e)
			{
			}

							
			#endregion

			#region protected helper methods
			
			/// <summary>
			/// Builds one standalone button with a header-only yellow tooltip; it is added neither
			/// to the bar nor to mButtons, and null is returned if building fails.
			/// </summary>
			protected ButtonItem makeButton (string text, Image icon, System.EventHandler e)
			{
				try
				{
					ButtonItem btn = new ButtonItem();
					btn.Name = text;
					btn.Text = text;
					btn.Image = new Bitmap(icon, mParent.mProject.defaultValues.ButtonSize);
					btn.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
					btn.Size = mParent.mProject.defaultValues.ButtonSize;
					btn.Click += e;
					mSuperTip.SetSuperTooltip(btn, new SuperTooltipInfo(text, "", "", (Image)null, (Image)null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
					mParent.setToolTipToButton (btn, mWhatBar.Name);
					return btn;
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
					return null;
				}
			}

			protected void uncheckAllWhatBtn()
			{
				try
				{
					for (int i = 0;i < mWhatBar.Items.Count; i++)
					{
						ButtonItem btn = mWhatBar.Items[i] as ButtonItem;
						if (btn != null)
							btn.Checked = false;
					}
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
				}
			}

			protected int beginWhatbarClick (object sender)
			{
				return (beginWhatbarClick (sender, true));
			}

			protected int beginWhatbarClick (object sender, bool clearCommandlist)
			{
				try
				{
					ButtonItem btn = (ButtonItem)sender;

					// first clear old command
					if (clearCommandlist == true)
					{
						// With clearCommandlist, pending commands go first, and the view's running
						// objects and boxes are cleared only when the model cache still holds
						// some.
						mParent.CommandsClear ();
						if (mParent.D3DModelCache.boxCollection.Count != 0 || mParent.D3DModelCache.runningCollection.Count != 0)
						{
							mParent.view.ClearRunningObjs ();
							mParent.view.ClearBoxes ();
							mParent.view.RefreshBoxes ();
						}
					}
					
					// An unchecked button becomes the only checked one and the how toolbar is
					// hidden; clicking an already checked button leaves the check marks as they
					// are.
					if (btn.Checked == false)
					{
						mParent.howToolbar.Visible = false;
						uncheckAllWhatBtn ();
						btn.Checked = true;
					}
					else
					{
						if (mParent.currentWhatbar != null && mParent.currentWhatbar.mButtons.Count > mSelIdx)
						{
							// Clicking the button that is already current returns early and skips
							// the index lookup below.
							if (mParent.currentWhatbar.mButtons[mSelIdx].Name == btn.Name)
								return (mSelIdx);
							mParent.currentWhatbar.mButtons[mSelIdx].Checked = false;
						}
					}
					
					// For example, clicking the second, unchecked button checks it, finds it at
					// index 1 and returns 1; a button not in mButtons returns -1.
					mSelIdx = -1;
					for (short i = 0;i != mButtons.Count;++i)
						if (mButtons[i].Name == btn.Name)
						{
							mSelIdx = i;
							break;
						}

					return mSelIdx;
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
					return -1;
				}
			}
						
			#endregion

			#region internal virtual methods
			
			internal virtual void CheckBarVisibility(BeaverDll.Sounds.SoundControl sc)
			{
			}

			internal virtual int GetItemIndexHowbar (string name)
			{
				try
				{
					if(mListButtonItem==null)
					{
						// The cache holds clones of enabled buttons only, so the returned index
						// counts enabled buttons; with buttons A, disabled B and C, asking for C
						// gives 1.
						mListButtonItem = new List<ButtonItem>();
						foreach (ButtonItem btn in mButtons)
						{
							try
							{
								if (btn.Enabled)
								{
									mListButtonItem.Add ((ButtonItem)btn.Clone());
								}
							}
							catch(Exception)
							{
								continue;
							}
						}
					}

					for (int i = 0; i < mListButtonItem.Count; i++)
					{
						if (mListButtonItem[i].Name == name)
							return i;
					}
					// A miss drops the cache so the next call rebuilds it, and returns 0, the same
					// value as a match on the first entry.
					mListButtonItem = null;
					return 0;
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
					return 0;
				}
			}

			internal virtual ButtonItem FindItemInHowbar (ButtonItem but)
			{
				try
				{
					if (but == null)
						return null;
					if(mListButtonItem==null)
					{
						mListButtonItem = new List<ButtonItem>();
						List<ButtonItem> buttonItems = new List<ButtonItem>();
						foreach (ButtonItem btn in mButtons)
						{
							try
							{
								if (btn.Enabled)
									buttonItems.Add ((ButtonItem)btn.Clone());
							}
							catch(Exception)
							{
								continue;
							}
						}
						// For each enabled clone, the how toolbar is cleared, the clone's click is
						// raised and the how toolbar's items are copied; after a new command is
						// prepared and a text command added, they are copied again, so the cache
						// collects items from both states.
						foreach (ButtonItem btn in buttonItems)
						{
							mParent.ClearHowToolbar (true);
							btn.RaiseClick ();
							for (int j = 0; j < mParent.howToolbar.Items.Count; j++)
							{
								mListButtonItem.Add ((ButtonItem)mParent.howToolbar.Items[j].Clone ());
							}
							mParent.PrepareNewCommand (null, btn);
							mParent.mCommands.Add (new Beaver.Commands.Text.CmdText(mParent));
							for (int j = 0; j < mParent.howToolbar.Items.Count; j++)
							{
								mListButtonItem.Add ((ButtonItem)mParent.howToolbar.Items[j].Clone ());
							}
						}
					}

					foreach (ButtonItem btn in mListButtonItem)
					{
						// A match needs both Name and Text, and a fresh clone is returned so
						// callers never get the cached instance.
						if ((btn.Name == but.Name) && (btn.Text == but.Text))
							return ((ButtonItem)btn.Clone());
					}
					return null;
				}
				catch(Exception ex)
				{
					BeaverDll.Common.Globals.AddError (ex);
					return null;
				}
			}
						
			#endregion
		}
	} // end of namespace Whatbars
} // end of namespace Beaver

/*
 * Four toolbar contents derive from WhatbarBase and fill a DotNetBar bar with command buttons:
 * selection, steel and connectors, measurement and text, and roof trimmers. Each constructor fills
 * mTooltips and then mImages in the same order, and the case numbers in each click handler follow
 * that order, so position in these lists is the button's identity. A left click runs the matching
 * command on the MDIParent. A right click, ignored while favOnOffMItem is checked, opens a
 * settings or preset dialog. CheckBarVisibility hides or disables buttons from availability checks
 * on a SoundControl, looking buttons up by the same strings used as tooltip headers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using DevComponents.DotNetBar;

using Beaver.Commands.Measure;
using Beaver.Forms;
using Beaver.Forms.Edit;
using Beaver.Forms.Generell;
using Beaver.Forms.Elements2D;
using Beaver.Forms.Roof;
using Beaver.Intern.Settings;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.Sounds;

namespace Beaver.Whatbars
{   
	#region SelectWhatbarContent ------------------------------------------------
	
	/// <summary>
	/// Selection bar with four buttons; only the last one, region select in 2D, is enabled or
	/// disabled by the kind of view that is active.
	/// </summary>
	internal class SelectWhatbarContent: WhatbarBase
	{
		#region Ctor ----------------------------------------------------------------
		
      /// <summary>
      /// Tooltips and images are added in matching order: select, group select, wall select, region
      /// select 2D, which are indices 0 to 3 in whatbar_Click.
      /// </summary>
      public SelectWhatbarContent(
				MDIParent parent, DevComponents.DotNetBar.Bar bar, SuperTooltip stip):
			base(parent, bar, stip)
		{
			setTooltips();	
			setImages();
		}
	
		#endregion

		#region Initialize
	
		protected override void setTooltips()
		{
			try
			{
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.sel.Selekt,"",mStrMan.sel.Selekt,null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.sel.Grupp_Sel,"",mStrMan.sel.Grupp_Sel,null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.sel.Wan_Sel,"",mStrMan.sel.Wan_Sel,null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

				// whatbar_MouseUp compares the button text against this same "SelObj2D" string to
				// recognise the region button on a right click.
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("SelObj2D"),"","",null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

			}
			catch(Exception ex){ Globals.AddError(ex); }
		}

		/// <summary>
		/// Lets the base build the buttons and then adjusts only the last one, which stands for the
		/// region-select entry because it is added last.
		/// </summary>
		internal override void addButtons()
		{
			try
			{
				// The code after this call relies on mButtons being filled here, with the
				// region-select button as its final element.
				base.addButtons();
				
				// Select 2D Objects
				if (!(mParent.ActiveChild is ChildViewBase2D))
				{
					((ButtonItem)mButtons[mButtons.Count-1]).Enabled = false;
				} 
				else
				{
					((ButtonItem)mButtons[mButtons.Count-1]).Enabled = true;
				}
				((ButtonItem)mButtons[mButtons.Count-1]).Tag = true;
			
			} 
			catch(Exception ex){ Globals.AddError(ex); }
			
		}

		protected override void setImages()
		{
			try
			{
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Select.ico"));	
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.mSelect.ico"));	
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.InsertGroupOnPlane.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.RegionSelect2D.ico"));
			}
			catch(Exception ex){ Globals.AddError(ex); }
		}
		
		#endregion

		#region Events
		
		/// <summary>
		/// Index 0 passes the clicked button on to Call_BtnSelect. Indices 1 to 3 start their
		/// command and then clear currentHowBtns on the parent. Any other index does nothing.
		/// </summary>
		protected override void whatbar_Click(object sender, EventArgs e)
		{
			try
			{				
				switch(beginWhatbarClick( sender))
				{
					/* selection */
					case 0:
						mParent.Call_BtnSelect( sender);
						break;
					/* group selection */
					case 1:
						mParent.Call_BtnGroupSelect();
						if (mParent.currentHowBtns != null)
							mParent.currentHowBtns = null;
						break;
					/* wall selection */
					case 2:
						mParent.Call_BtnWallSelect();
						if (mParent.currentHowBtns != null) 
							mParent.currentHowBtns = null;
						break;
					/* region selection */
					case 3:
						mParent.Call_BtnSelectRegion2D();
						if (mParent.currentHowBtns != null) 
							mParent.currentHowBtns = null;
						break;
				}
			}catch(Exception ex){ Globals.AddError(ex); }
		}

 /// <summary>
 /// Two right-click shortcuts, both skipped while favOnOffMItem is checked. The region button opens
 /// the 2D filter dialog, but only when at least one of the two availability checks passes. The
 /// plain select button sends F3. Unlike the other handlers here, this one has no try/catch, so
 /// exceptions are not passed to Globals.AddError.
 /// </summary>
 protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
 {
	 if (e.Button == MouseButtons.Right && ((ButtonItem)sender).Text == mStrMan.FindStringByKey("SelObj2D")
        && !mParent.favOnOffMItem.Checked)  
	 {
     if (mParent.mSounder.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt) || mParent.mSounder.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie))
     {
	  		// The using block disposes the modal dialog once ShowDialog returns.
	  		using (SelectObjs2dFilterDlg sof2DLg = new SelectObjs2dFilterDlg(mParent))
			{
				sof2DLg.ShowDialog();
			}
     }
	 }
	else if (e.Button == MouseButtons.Right && ((ButtonItem)sender).Text == mStrMan.sel.Selekt 
  && !mParent.favOnOffMItem.Checked)
 {
	// SendKeys queues the key for whichever window is active, so the effect depends on how the
	// focused form handles F3.
	System.Windows.Forms.SendKeys.Send("{F3}");
 }
 }
		
		#endregion

	}
	
	#endregion
	
	#region SteelWhatbarContent -------------------------------------------------

  /// <summary>
  /// Steel bar with three buttons: steel component (0), timber connector system (1) and strong-tie
  /// connector (2).
  /// </summary>
  internal class SteelWhatbarContent : WhatbarBase
  {
    #region Ctor

    public SteelWhatbarContent(
      MDIParent parent, DevComponents.DotNetBar.Bar bar, SuperTooltip stip) :
      base(parent, bar, stip)
    {
      setTooltips();
      setImages();
    }

    #endregion

    #region Initialize

    protected override void setTooltips()
    {
      try
      {
        mTooltips.Add(new SuperTooltipInfo(
          mStrMan.com.Stahl_Einf, "", mStrMan.com.Stahl_Einf, null, null,
          DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

        mTooltips.Add(new SuperTooltipInfo(
          mStrMan.FindStringByKey("InsertTimConSys"), "",
          mStrMan.FindStringByKey("InsertTimConSys"), null, null,
          DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
        // Index 2 takes its header from the key "InsertBalkV", and CheckBarVisibility hides the
        // strong-tie button by that same key.
        mTooltips.Add(new SuperTooltipInfo(
          mStrMan.FindStringByKey("InsertBalkV"), "", mStrMan.FindStringByKey("InsertBalkV"), null, null,
          DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
      }
      catch (Exception ex) { Globals.AddError(ex); }
    }

    protected override void setImages()
    {
      try
      {
        mImages.Add(new Bitmap(typeof(MDIParent), "Images.InsertSteel.ico"));
        mImages.Add(new Bitmap(typeof(MDIParent), "Images.TimConSys.ico"));
        mImages.Add(new Bitmap(typeof(MDIParent), "Images.Btn_StrongTieCon.ico"));
      }
      catch (Exception ex) { Globals.AddError(ex); }
    }

    #endregion

    #region Events

    /// <summary>
    /// Right clicks on disabled buttons are ignored; only index 0 has a right-click action, which
    /// opens InsertSteelCompDlg modally with the parent as owner.
    /// </summary>
    protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
    {
      try
      {
        if (e.Button == MouseButtons.Right && !mParent.favOnOffMItem.Checked)
        {
          if (!((ButtonItem)sender).Enabled)
          {
            return;
          }
          int tmpA = beginWhatbarClick(sender);
          switch (tmpA)
          {
            case 0: // Stahl einfügen
							{
								InsertSteelCompDlg insertSchl = new InsertSteelCompDlg(null, mParent);
								insertSchl.ShowDialog(mParent);
								break;
							}
          }
        }
      }
      catch (Exception ex) { Globals.AddError(ex); }
    }

    /// <summary>
    /// Each index forwards to the parent's menu handler, passing null sender and args.
    /// </summary>
    protected override void whatbar_Click(object sender, EventArgs e)
    {
      try
      {				
				switch(beginWhatbarClick( sender)){
				case 0: 
					// 0  // Stahl einfügen
					mParent.menuItemInsertSteelComp_Click(null,null);
					break;
				case 1: 
					// 1  TimberConnector
					mParent.menuItemTimConSys_Click(null,null);
					break;
          case 2:
            // 2  StrongTieConnector
            mParent.menuItemStrongTieConnection_Click(null, null);
            break;
				}
			
      }
      catch (Exception ex) { Globals.AddError(ex); }
    }
    #endregion

    /// <summary>
    /// Leaves every button as it is when Komp_LIB_KHOLZ is available. Otherwise it hides buttons 1
    /// and 2 when neither Infostr_im_Punkt nor Infostr_auf_Linie is available, and hides button 0
    /// when Infostr_auf_Flaeche is available. Example: with only Infostr_auf_Flaeche available, all
    /// three buttons end hidden.
    /// </summary>
    internal override void CheckBarVisibility(SoundControl sc)
    {
      try
      {
        string tmpStr = "";

        if (sc.IsSoundAvailable((short)EnumSounds.Komp_LIB_KHOLZ))
        {
          return;
        }

        if (!sc.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt) && 
            !sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie))
        {
          tmpStr = mStrMan.FindStringByKey("InsertBalkV");			

          // Chained assignment: CanCustomize is set to false, and that value is then assigned to
          // Visible, so both end false.
          mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;			
        }

        if (sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Flaeche))
        {
          tmpStr = mStrMan.com.Stahl_Einf;

          mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
        }
        if (!sc.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt) &&
            !sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie))
        {
          tmpStr = mStrMan.FindStringByKey("InsertTimConSys");

          mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
        }
      }
      catch(Exception ex){ Globals.AddError(ex); }
    }
  }
	#endregion
	
	#region TextWhatbarContent --------------------------------------------------
	
	/// <summary>
	/// Measurement and text bar with eight buttons. It builds its buttons itself instead of calling
	/// base.addButtons, so that it can enable each one by its index and the view type.
	/// </summary>
	internal class TextWhatbarContent: WhatbarBase
	{
		#region Ctor ----------------------------------------------------------------
		
      internal TextWhatbarContent(
				MDIParent parent, DevComponents.DotNetBar.Bar bar, SuperTooltip stip):
			base(parent, bar, stip)
		{
			setTooltips();	
			setImages();
		}

		#endregion

		#region Initialize
		
		protected override void setTooltips()
		{
			try
			{
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.sel.Einz_Mass,"","",null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.sel.Mehrf_Mass,"","",null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				
				// The headers at indices 2, 4 and 5 come from the parent's menu item texts, and
				// CheckBarVisibility looks those buttons up by the same texts.
				mTooltips.Add(new SuperTooltipInfo(
					mParent.menuItemAutoMeasure.Text,"","",null,null,
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new System.Drawing.Size(0, 0)));//Automatische Vermassung

				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("MoveVermassung"), "", "", null, null,
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(
					mParent.menuItemText.Text, "", "", null, null,
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(
					mParent.menuItemPosNums.Text, "", "", null, null,
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				


				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("Txt-Versch"),"","",null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
				
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("PosMarkMove"),"","",null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

			}
			catch(Exception ex){ Globals.AddError(ex); }
		}

		protected override void setImages()
		{
			try
			{
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.FreeMeasure.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.CreateMeasure2.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.AutoText.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.MoveObj2D.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Text.Text.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Text.TextSets.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Text.MoveTextFree.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Text.MoveText.ico"));
			}
			catch(Exception ex){ Globals.AddError(ex); }
		}
		
		/// <summary>
		/// Rebuilds the bar from the two lists and enables each button from the active view.
		/// Examples: in a perspective view, buttons 1 and 2 are disabled. In a horizontal view with
		/// rotX 45, only button 2 is disabled. In a longitudinal view, all are enabled.
		/// </summary>
		internal override void addButtons()
		{
			try
			{	
				// The as cast gives null when the active child is not a 2D view; the loop handles
				// that case separately.
				ChildViewBase2D ch = (mParent.ActiveChild as ChildViewBase2D);

				bool isPers = (ch is ChildPerspectiveDrawing);
				
				// Requires a non-null view. A horizontal view counts only at an exact rotX of plus
				// or minus 90.
				bool is2dVertLooking = ch != null
					&& (ch.mVisualAngles.viewTyp == eViewTypes.viewLongitudinal
					|| (ch.mVisualAngles.viewTyp == eViewTypes.viewHorizontal
					&& Math.Abs(ch.mVisualAngles.rotX)==90));

				// Clearing first keeps repeated calls from adding a second set of items to the
				// bar.
				if (mWhatBar.Items.Count > 0)
					mWhatBar.Items.Clear();

				// The loop runs over mImages and indexes mTooltips with the same x, so the tooltip
				// list needs at least as many entries as the image list (eight each here).
				for (int x=0; x<mImages.Count;x++)
				{
					ButtonItem btn = makeButton(mTooltips[x].HeaderText, mImages[x], null);
					mSuperTip.SetSuperTooltip(btn, mTooltips[x]);

					mParent.setToolTipToButton(btn, "whatToolbar");
					btn.Click += new EventHandler(whatbar_Click);
					btn.MouseUp += new MouseEventHandler(whatbar_MouseUp);
					mWhatBar.Items.Add(btn);

					// With no 2D child, as for the favourites bar, the button gets Tag true while
					// mFavBarLoaded is false, and is disabled once it is true.
					if (ch == null) 
					{						
						// for favbar
						if (!mParent.mFavBarLoaded)
							btn.Tag = true;
						else
							btn.Enabled = false;
					}
					else
					{
						// Button 1 is off in perspective views. Button 2 is off in perspective
						// views and whenever is2dVertLooking is false.
						btn.Enabled = (!isPers || (x != 1 && x != 2))
							&& (is2dVertLooking || (x != 2));
					}
					
					mButtons.Add(btn);
				}
			} 
			catch(Exception ex){ Globals.AddError(ex); }
		}
		
		#endregion

		#region Events
		
		/// <summary>
		/// Every click first clears running objects and refreshes the boxes on the view, even for
		/// an index with no case.
		/// </summary>
		protected override void whatbar_Click(object sender, EventArgs e)
		{	
			try
			{
				mParent.view.ClearRunningObjs();
				mParent.view.RefreshBoxes();
				switch(beginWhatbarClick( sender))
				{
					case 0: // Einzelvermassung
						mParent.menuItemMeasureSingle_Click(null, null);
						break;
					case 1: // Vermassung entlang Linie/Klick für Klick
						mParent.menuItemMeasureMulti_Click(null, null);
						break;
					case 2: // Automatische Vermassung
            mParent.menuItemAutoMeasure_Click(null, null);
            break;
					case 3: // Vermassung verschieben
						// Moving dimensions starts only while the parent form is visible.
						if(mParent.Visible)
							mParent.menuItemMoveMeasure_Click(null, null);
						break;
					case 4: // Text hinzufügen
						mParent.menuItemText_Click(null, null);
						break;
					case 5: // Autotext					
						// The automatic text dialog opens only for a ChildView2D, not for other 2D
						// view types.
						if (mParent.ActiveChild is ChildView2D)
						{
							using (AutomaticTextDlg atDlg = new AutomaticTextDlg(mParent))
							{
								atDlg.ShowDialog();
							}
						}
						break;
					case 6: // Texte/Anmerkungen verschieben
						mParent.menuItemMoveText_Click(null, null);
						break;
					case 7: // Positionszahlen verschieben
						mParent.menuItemMovePosMark_Click(null, null);
						break;
				}
			}catch(Exception ex){ Globals.AddError(ex); }
		}
		
		/// <summary>
		/// Right click on an enabled button opens a settings dialog for indices 0, 1, 2, 4 and 5;
		/// indices 3, 6 and 7 have no right-click action.
		/// </summary>
		protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right && !mParent.favOnOffMItem.Checked) 
				{
					if (!((ButtonItem)sender).Enabled)
					{
						return;
					}
					int tmpA = beginWhatbarClick(sender, false);
					switch(tmpA)
					{					
						case 0: case 1: // Einzelvermassung oder VerM. entlang Linie/Klick für Klick
						{
							// tmpA, either 0 or 1, tells the dialog whether single or multiple
							// measurement is being configured.
							using(FreeMeasureSettingsDlg freeMeasureDlg = new FreeMeasureSettingsDlg(mParent, tmpA))
							{
								freeMeasureDlg.ShowDialog();
							}
							break;
						}
						case 2: // automatische Vermassung						
						{
							AutoMeasureConfigurationDlg statMeasDlg = null;

							// If an auto-measure command is running, its command object is handed
							// to the dialog; otherwise the dialog gets null.
							CmdAutoMeasureBase cmdStatV = mParent.currentCommand as CmdAutoMeasureBase;
              if (cmdStatV != null)
              {
                statMeasDlg = new AutoMeasureConfigurationDlg(cmdStatV);
              }
              else
              {
                statMeasDlg = new AutoMeasureConfigurationDlg(null);
              }
              statMeasDlg.ShowDialog();
              // The dialog is created outside a using block, so it is disposed here after the
              // modal call returns.
              statMeasDlg.Dispose();
							statMeasDlg = null;
							break;
						}					
						case 4: // Text hinzufügen ==> Schrifteinstellungen
							// The cast throws for an active child that is not a ChildViewBase2D;
							// the catch then reports it through Globals.AddError.
							using(D2DFontDlg d2dFDlg = new D2DFontDlg(mParent, (ChildViewBase2D)mParent.ActiveChild))
							{
								d2dFDlg.ShowDialog();
							}
							break;
						case 5: // Autotext						
							using(CaptionSettingsDlg cSetDlg = new CaptionSettingsDlg(mParent, (ChildViewBase2D)mParent.ActiveChild))
							{
								cSetDlg.ShowDialog();
							}							
							break;
					}
				}
			}catch(Exception ex){ Globals.AddError(ex); }
		}

		#endregion

		/// <summary>
		/// Hides the auto-measure and position-number buttons, whose items are found by the
		/// parent's menu item texts.
		/// </summary>
		private void CheckBarVisibilityLiberta(SoundControl sc)
		{
			try
			{
				string tmpStr = "";

				tmpStr = mParent.menuItemAutoMeasure.Text;
				mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;

				tmpStr = mParent.menuItemPosNums.Text;
				mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
			}
			catch(Exception ex){ Globals.AddError(ex); }
		}


		/// <summary>
		/// When Liberta_anzeigen is available, only the Liberta rules apply. Otherwise each block
		/// below hides a group of buttons when none of its listed checks passes. Example: with only
		/// Infostr_pos_zahl3 available, auto-measure is hidden, while position numbers, multiple
		/// measurement and the text group stay visible.
		/// </summary>
		internal override void CheckBarVisibility(SoundControl sc)
		{
			try
			{
				if (sc.IsSoundAvailable((short)EnumSounds.Liberta_anzeigen))
				{
					CheckBarVisibilityLiberta(sc);
					return;
				}

				string tmpStr = "";

				//check buttons
				if (sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Flaeche) && !sc.IsSoundAvailable((short)EnumSounds.Infostr_keine_Kreise))
				{
					tmpStr = mStrMan.sel.Einz_Mass;

					if (!sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Flaeche))
						mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
				}

				// Auto-measure stays visible if any of these four checks passes.
				if (!sc.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt) &&
						!sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie) &&
						!sc.IsSoundAvailable((short)EnumSounds.Baugruppe_ansehen_Verm) &&
						!sc.IsSoundAvailable((short)EnumSounds.aufBaugruppe_ansehen_Vermassen))
				{
					tmpStr = mParent.menuItemAutoMeasure.Text;
						mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
				}

				// Position numbers and multiple measurement stay visible if any of these five
				// checks passes.
				if (!sc.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt) &&
						!sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie) &&
						!sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Flaeche) &&
						!sc.IsSoundAvailable((short)EnumSounds.Infostr_pos_zahl3) &&
						!sc.IsSoundAvailable((short)EnumSounds.P_zstark_nicht_vorh))
				{
					tmpStr = mParent.menuItemPosNums.Text;
					mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;

					tmpStr = mStrMan.sel.Mehrf_Mass;           // Multiple Measurement
					mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
				}
				// The move and text buttons stay visible if any of these nine checks passes.
				if (!sc.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt) &&
			    !sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie) &&
			    !sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Flaeche) &&
			    !sc.IsSoundAvailable((short)EnumSounds.zstark_ueber_Sollw_f_Text) &&
			    !sc.IsSoundAvailable((short)EnumSounds.Infostr_pos_zahl3) &&
			    !sc.IsSoundAvailable((short)EnumSounds.P_zstark_nicht_vorh) &&
			    !sc.IsSoundAvailable((short)EnumSounds.Baugruppe_ansehen_Verm) && 
          !sc.IsSoundAvailable((short)EnumSounds.aufBaugruppe_ansehen_Vermassen) &&
			    !sc.IsSoundAvailable((short)EnumSounds.zstark_unter_Sollw_f_Text))
				{
					tmpStr = mStrMan.FindStringByKey("PosMarkMove");
					mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;

					tmpStr = mStrMan.FindStringByKey("Txt-Versch");
					mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;

					tmpStr = mStrMan.FindStringByKey("MoveVermassung");
					mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
					
					tmpStr = mParent.menuItemText.Text;
					mWhatBar.Items[tmpStr].Visible = mWhatBar.Items[tmpStr].CanCustomize = false;
				}

			}catch(Exception ex){ Globals.AddError(ex); }
		}


		
	}
	#endregion
	
	#region TrimmerWhatbarContent -----------------------------------------------
	
	/// <summary>
	/// Roof trimmer bar with four buttons: insert roof window (0), edit roof window (1), insert
	/// chimney (2) and edit chimney (3).
	/// </summary>
	internal class TrimmerWhatbarContent: WhatbarBase
	{
		internal TrimmerWhatbarContent(
			MDIParent parent, DevComponents.DotNetBar.Bar bar, SuperTooltip stip):
			base(parent, bar, stip)
		{
			setTooltips();	
			setImages();
		}

		protected override void setTooltips()
		{
			try
			{
				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("Dachfen-Einf"),"",
					mStrMan.FindStringByKey("Dachfen-Einf"),null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("Dachfen-Aen"),"",
					mStrMan.FindStringByKey("Dachfen-Aen"),null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("Scho-Einf"),"",
					mStrMan.FindStringByKey("Scho-Einf"),null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));

				mTooltips.Add(new SuperTooltipInfo(
					mStrMan.FindStringByKey("Scho-Aen"),"",
					mStrMan.FindStringByKey("Scho-Aen"),null,null, 
					DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
			}
			catch(Exception ex){ Globals.AddError(ex); }
		}

		protected override void setImages()
		{
			try
			{
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Trimmer.TrimmerDorm.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Trimmer.TrimmerDormEdit.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Trimmer.TrimmerChimney.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Trimmer.TrimmerChimneyEdit.ico"));
			}
			catch(Exception ex){ Globals.AddError(ex); }
		}

		/// <summary>
		/// Disables every item, keeping them visible, when Infostr_auf_Linie passes without
		/// Infostr_im_Punkt, or when aufBaugruppe_ansehen_Vermassen passes without
		/// Baugruppe_ansehen_Verm. Nothing is re-enabled otherwise, and there is no try/catch.
		/// </summary>
		internal override void CheckBarVisibility(SoundControl sc)
		{
			if ((sc.IsSoundAvailable((short)EnumSounds.Infostr_auf_Linie) 
				&& !sc.IsSoundAvailable((short)EnumSounds.Infostr_im_Punkt))
				|| (sc.IsSoundAvailable((short)EnumSounds.aufBaugruppe_ansehen_Vermassen)
				&& !sc.IsSoundAvailable((short)EnumSounds.Baugruppe_ansehen_Verm)))
			{
				for (int x=0; x<mWhatBar.Items.Count; x++)
				{
					mWhatBar.Items[x].Enabled = false;
				}
			}
		}

		/// <summary>
		/// Right click on an enabled insert button opens its preset dialog with a preset title: the
		/// roof window dialog for 0 and the chimney dialog for 2. The edit buttons 1 and 3 have no
		/// right-click action.
		/// </summary>
		protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right && !mParent.favOnOffMItem.Checked)
				{
					if (!((ButtonItem)sender).Enabled)
					{
						return;
					}
					int tmpA = beginWhatbarClick(sender);
					string tmpStr = mStrMan.FindStringByKey("Voreinstellung") + " ";			
					switch(tmpA)
					{
						case 0:
							RoofLightDlg roofLDlg = new RoofLightDlg(mParent);
							roofLDlg.Text = mStrMan.FindStringByKey("DachFensVor");
							roofLDlg.ShowDialog(mParent);
							break;
						case 2:
							ChimneyDlg chimneyDlg = new ChimneyDlg(mParent, true);
							chimneyDlg.Text = mStrMan.FindStringByKey("SchornstVor");
							chimneyDlg.ShowDialog(mParent);
							break;
					}
				}
			}
			catch(Exception ex){ Globals.AddError(ex); }

		}

		/// <summary>
		/// Each index forwards to the parent's roof window or chimney menu handler, passing null
		/// sender and args.
		/// </summary>
		protected override void whatbar_Click(object sender, EventArgs e)
		{
			try
			{
				switch(beginWhatbarClick( sender))
				{
					case 0:					
						mParent.menuItemReplaceWindow_Click(null,null);
						break;
					case 1:					
						mParent.menuItemEditWindow_Click(null,null);
						break;
					case 2:
						mParent.menuItemChimney_Click(null,null);
						break;
					case 3:
						mParent.menuItemEditChimney_Click(null,null);
						break;
				}
			}catch(Exception ex){ Globals.AddError(ex); }
		}		
	}
	#endregion

}

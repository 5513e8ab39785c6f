/*
 * Toolbar and menu handlers that switch categories of the display filter on and off for the active
 * child view, and that manage the standard toolbar layout and the dynamically filled how-toolbar.
 * Each on/off click handler first syncs the toolbar button's Checked state with its menu item,
 * then either toggles the filter of mActiveView (when the child was activated within the last 100
 * ms) or applies the button state to ActiveChildViewBase, and finally calls
 * view.UpdateSolidModel(false) to redraw. Right-click MouseDown handlers open selection dialogs
 * for the same categories unless favOnOffMItem is checked. The layout methods save and reload XML
 * layouts under Globals.standardPath, so the order of SaveLayout, item changes and LoadLayout
 * matters. Exceptions are logged through Globals.AddError rather than passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using BeaverDll;
using BeaverDll.Common;

using BeaverDll.View2D;

using Beaver.Forms;
using Beaver.Forms.Generell;
using Beaver.Intern.Settings;

namespace Beaver
{
	public partial class MDIParent : Office2007Form
	{
		/// <summary>
		/// Toolbar shortcut for the transparent display mode; it reuses the menu handler with null
		/// arguments, so that handler must not depend on sender or e.
		/// </summary>
		private void btnDlmTrans_Click(object sender, EventArgs e)
		{
			try
			{
				menuItemDisplayModeTransparent_Click(null, null);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Toolbar shortcut for the material-colour display mode, forwarding to the menu handler
		/// like btnDlmTrans_Click.
		/// </summary>
		private void btnDlmMC_Click(object sender, EventArgs e)
		{
			menuItemDisplayModeMaterialColor_Click(null, null);
		}


		/// <summary>
		/// Shows or hides display filter category 2 (auxiliary lines) and, in 2D views, sets the
		/// visibility flag of every partial 2D object to match.
		/// </summary>
		private void tBarBtnAuxLineOnOff_Click(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.ButtonItem bi = sender as DevComponents.DotNetBar.ButtonItem;
			// When the click came from the menu item instead of the toolbar button, the toolbar
			// button takes the inverse of the sender's Checked, so the toolbar button is the
			// single source of state and the menu item is copied from it.
			if(bi.Name != "tBarBtnAuxLineOnOff")
				tBarBtnAuxLineOnOff.Checked = !bi.Checked;
			menuItemAuxLineOnOff.Checked = tBarBtnAuxLineOnOff.Checked;

			// Multi-view 2D windows only get the synced check marks; no filter is changed there.
			if(ActiveChild is MultiView2D)
				return;

			try
			{
				// DateTime ticks are 100 ns, so 1,000,000 ticks is 0.1 s: a click arriving within
				// 100 ms of a child activation toggles the stored show state of mActiveView
				// instead of applying the button state.
				if((DateTime.Now.Ticks - mTimeAcitvateChild.Ticks) < 1000000)
				{
					// Makrofenster ist aktiviert
					bool show = ((ChildViewBase)mActiveView).mDisplayFilter.GetShow(2);

					// A standard filter for the category is added only when switching it on and
					// the category holds no filter yet, so existing user filters are never
					// replaced.
					if(!show && ((ChildViewBase)mActiveView).mDisplayFilter.IsEmpty(2))
						((ChildViewBase)mActiveView).mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(2, !show));
					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(2, !show);

					// Returns keyboard focus to the view that was toggled.
					mActiveView.Focus();
				}
				else
				{
					// Normal path: the category follows the toolbar button state, adding the
					// standard filter on first switch-on just like the fast path.
					if(tBarBtnAuxLineOnOff.Checked && ActiveChildViewBase.mDisplayFilter.IsEmpty(2))
						ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(2, tBarBtnAuxLineOnOff.Checked));
					ActiveChildViewBase.mDisplayFilter.SetShow(2, tBarBtnAuxLineOnOff.Checked);
				}

				ChildViewBase2D chVB2D = ActiveChild as ChildViewBase2D;
				if(chVB2D != null)
				{
					// be is true only when auxiliary lines are on and 2D objects are shown at all;
					// if false, every object below is hidden regardless of its type.
					bool be = tBarBtnAuxLineOnOff.Checked;
					if(be) be = ActiveChildViewBase.mDisplayFilter.mShowObjs2D;

					foreach(LayerObjects lobjs in chVB2D.graphics2D.thePartialObjs)
						foreach(Obj2D o2D in lobjs)
						{
							bool w = be;
							if(be)
							{
								bool w1 = ActiveChildViewBase.mDisplayFilter.mShowMeasure;
								bool w2 = ActiveChildViewBase.mDisplayFilter.mShowText;
								bool w3 = ActiveChildViewBase.mDisplayFilter.mShowObjs2D;

								// Whether the auxiliary polygon entry exists in category 2 decides
								// the visibility of objects carrying that filter number.
								bool w4 = ActiveChildViewBase.mDisplayFilter.Find(2, (int)eDisplayFilter.AuxPolygon);

								// The filter number is checked before the type, so an auxiliary
								// polygon object follows w4 even if its type is measure or text;
								// e.g. with be true, mShowMeasure false and w4 true, an AuxPolygon
								// measure object stays visible.
								if(o2D.mFilterNumber == (int)eDisplayFilter.AuxPolygon)
									w = w4;
								else if(o2D.typ == eObj2DTypes.measure)
									w = w1;
								else if(o2D.typ == eObj2DTypes.text)
									w = w2;
								else
									w = w3;
							}
							o2D.mbShow = w;
						}
				}

				// Redraw with the changed filter; the false argument is passed by every toggle in
				// this file.
				view.UpdateSolidModel(false);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Same toggle pattern as the auxiliary-line handler, applied to display filter category 0
		/// without the 2D object pass.
		/// </summary>
		private void tBarBtnRoofConstOnOff_Click(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.ButtonItem bi = sender as DevComponents.DotNetBar.ButtonItem;
			if(bi.Name != "tBarBtnRoofConstOnOff")
				tBarBtnRoofConstOnOff.Checked = !bi.Checked;
			menuItemRoofConstOnOff.Checked = tBarBtnRoofConstOnOff.Checked;

			if(ActiveChild is MultiView2D)
				return;

			try
			{
				if((DateTime.Now.Ticks - mTimeAcitvateChild.Ticks) < 1000000)
				{

					// Makrofenster ist aktiviert
					bool show = ((ChildViewBase)mActiveView).mDisplayFilter.GetShow(0);
					if(!show && ((ChildViewBase)mActiveView).mDisplayFilter.IsEmpty(0))
						((ChildViewBase)mActiveView).mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(0, !show));
					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(0, !show);

					mActiveView.Focus();
				}
				else
				{
					if(tBarBtnRoofConstOnOff.Checked && ActiveChildViewBase.mDisplayFilter.IsEmpty(0))
						ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(0, tBarBtnRoofConstOnOff.Checked));
					ActiveChildViewBase.mDisplayFilter.SetShow(0, tBarBtnRoofConstOnOff.Checked);
				}

				view.UpdateSolidModel(false);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Same toggle pattern applied to display filter category 1.
		/// </summary>
		private void tBarBtnRoofAreaOnOff_Click(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.ButtonItem bi = sender as DevComponents.DotNetBar.ButtonItem;
			if(bi.Name != "tBarBtnRoofAreaOnOff")
				tBarBtnRoofAreaOnOff.Checked = !bi.Checked;
			menuItemRoofAreaOnOff.Checked = tBarBtnRoofAreaOnOff.Checked;

			if(ActiveChild is MultiView2D)
				return;

			try
			{
				if((DateTime.Now.Ticks - mTimeAcitvateChild.Ticks) < 1000000)
				{
					// Makrofenster ist aktiviert
					bool show = ((ChildViewBase)mActiveView).mDisplayFilter.GetShow(1);
					if(!show && ((ChildViewBase)mActiveView).mDisplayFilter.IsEmpty(1))
						((ChildViewBase)mActiveView).mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(1, !show));
					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(1, !show);

					mActiveView.Focus();
				}
				else
				{
					if(tBarBtnRoofAreaOnOff.Checked && ActiveChildViewBase.mDisplayFilter.IsEmpty(1))
						ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(1, tBarBtnRoofAreaOnOff.Checked));
					ActiveChildViewBase.mDisplayFilter.SetShow(1, tBarBtnRoofAreaOnOff.Checked);
				}

				view.UpdateSolidModel(false);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Same toggle pattern, but category 3 and category 5 are always switched together.
		/// </summary>
		private void tBarBtnWallOnOff_Click(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.ButtonItem bi = sender as DevComponents.DotNetBar.ButtonItem;
			if(bi.Name != "tBarBtnWallOnOff")
				tBarBtnWallOnOff.Checked = !bi.Checked;
			menuItemWallOnOff.Checked = tBarBtnWallOnOff.Checked;

			if(ActiveChild is MultiView2D)
				return;

			try
			{
				if((DateTime.Now.Ticks - mTimeAcitvateChild.Ticks) < 1000000)
				{
					// Makrofenster ist aktiviert
					bool show = ((ChildViewBase)mActiveView).mDisplayFilter.GetShow(3);
					// The two standard filters are added only when both categories are empty; if
					// either already holds a filter, neither is added and only the show flags
					// change.
					if(!show && ((ChildViewBase)mActiveView).mDisplayFilter.IsEmpty(3) && ((ChildViewBase)mActiveView).mDisplayFilter.IsEmpty(5))
					{
						((ChildViewBase)mActiveView).mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(3, !show));
						((ChildViewBase)mActiveView).mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(5, !show));
					}

					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(3, !show);
					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(5, !show);

					mActiveView.Focus();
				}
				else
				{
					if(tBarBtnWallOnOff.Checked && ActiveChildViewBase.mDisplayFilter.IsEmpty(3) &&
						ActiveChildViewBase.mDisplayFilter.IsEmpty(5))
					{
						ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(3, tBarBtnWallOnOff.Checked));
						ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.GetStandardFilter(5, tBarBtnWallOnOff.Checked));
					}

					ActiveChildViewBase.mDisplayFilter.SetShow(3, tBarBtnWallOnOff.Checked);
					ActiveChildViewBase.mDisplayFilter.SetShow(5, tBarBtnWallOnOff.Checked);
				}

				view.UpdateSolidModel(false);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Switches categories 4 and 6 together; unlike the other toggles it never adds standard
		/// filters and uses the button state in both branches instead of inverting the stored
		/// state.
		/// </summary>
		private void tBarBtnCeilingOnOff_Click(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.ButtonItem bi = sender as DevComponents.DotNetBar.ButtonItem;
			if(bi.Name != "tBarBtnCeilingOnOff")
				tBarBtnCeilingOnOff.Checked = !bi.Checked;
            menuItemCeilingOnOff.Checked = tBarBtnCeilingOnOff.Checked;

			if(ActiveChild is MultiView2D)
				return;

			try
			{
				if((DateTime.Now.Ticks - mTimeAcitvateChild.Ticks) < 1000000)
				{
					// Makrofenster ist aktiviert
					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(4, tBarBtnCeilingOnOff.Checked);
					((ChildViewBase)mActiveView).mDisplayFilter.SetShow(6, tBarBtnCeilingOnOff.Checked);

					mActiveView.Focus();
				}
				else
				{
					ActiveChildViewBase.mDisplayFilter.SetShow(4, tBarBtnCeilingOnOff.Checked);
					ActiveChildViewBase.mDisplayFilter.SetShow(6, tBarBtnCeilingOnOff.Checked);
				}

				view.UpdateSolidModel(false);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
			
		/// <summary>
		/// Right-click opens the layer selection dialog with false as its flag; the wall handler
		/// below opens the same dialog with true.
		/// </summary>
		private void tBarBtnCeilingOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
				{
					WallLayerSelectDlg frm = new WallLayerSelectDlg(this, false);
					// The dialog may dispose itself in its constructor, in which case nothing is
					// shown.
					if(frm.IsDisposed) return;
					frm.ShowDialog(this);
					if(frm.isOK)
					{
						view.UpdateSolidModel(false);
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

			
		/// <summary>
		/// Right-click opens the joint display dialog; any other button rebuilds the NC tree level
		/// filter and the solid model according to the button's current Checked state.
		/// </summary>
		private void tBarBtnJointsOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					if(!favOnOffMItem.Checked)
					{
						if(ActiveChild is MultiView2D)
							return;

						DisplayJointsDlg frm = new DisplayJointsDlg(this, ((ButtonItem)sender).Checked);
						frm.ShowDialog(this);
						
					}
				}
				else
				{
					if(ActiveChild is MultiView2D)
					{
						// For multi-view 2D windows only the toolbar check state is flipped.
						tBarBtnJointsOnOff.Checked = !tBarBtnJointsOnOff.Checked;
					}
					else
					{
						// Filtereinstellung auslesen
						NcTree.ClearGenLevels();
						// When the button is unchecked every generation level of the project is
						// enabled; when checked, only the project's first level plus a fixed list
						// of levels is enabled.
						if(!((ButtonItem)sender).Checked)
						{
							foreach(int key in mProject.mGenLevels)
								NcTree.AddGenLevel(key);
						}
						else
						{
							// Reads index 0, so an empty mGenLevels list throws here and is logged
							// by the catch block.
							NcTree.AddGenLevel(mProject.mGenLevels[0]);
							NcTree.AddGenLevel(400);
							NcTree.AddGenLevel(401);
							NcTree.AddGenLevel(402);
							NcTree.AddGenLevel(1600);
							NcTree.AddGenLevel(1699);
							NcTree.AddGenLevel(5000);
							NcTree.AddGenLevel(1702);
							NcTree.AddGenLevel(1703);
							NcTree.AddGenLevel(1704);
							NcTree.AddGenLevel(1705);
							NcTree.AddGenLevel(300);
							NcTree.AddGenLevel(301);
							NcTree.AddGenLevel(306);
							NcTree.AddGenLevel(305);
							NcTree.AddGenLevel(1200);
							NcTree.AddGenLevel(1300);
						}

						// MulitCobes ausshalten
						ChildView3D vwc = null;
						bool multisState = false;
						// Multi-cube display is only touched when cached multi-cube objects exist
						// and the active 3D view currently shows them.
						if(D3DModelCache.mMultiCubeObjs.Count != 0)
						{
							vwc = ActiveChildViewBase as ChildView3D;
							if((vwc != null) && (vwc.SolidDevice.DisplayMultiCubes))
							{
								// While rebuilding, multi cubes are shown only if the button is
								// unchecked.
								vwc.SolidDevice.DisplayMultiCubes = !((ButtonItem)sender).Checked;
								multisState = true;
							}
						}

						// Unlike the other toggles this rebuilds the model, because the generation
						// levels of the tree changed rather than just show flags.
						view.RebuildSolidModel();

						// Restores the display flag afterwards: true if it was on before,
						// otherwise false, which matches its earlier state.
						if(vwc != null)
							vwc.SolidDevice.DisplayMultiCubes = multisState;

					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Category 7 (manual objects): right-click offers a Reset context menu, any other button
		/// toggles the category.
		/// </summary>
		private void tBarBtnManualOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					if(ActiveChild is MultiView2D || favOnOffMItem.Checked) return;
					// A new context menu is created on every right-click and assigned to the form;
					// ResetManualDisplayFilter_Click clears it again.
					this.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
					this.ContextMenuStrip.Items.Add(StrMan.FindStringByKey("Reset"));
					ContextMenuStrip.Items[0].Click += new System.EventHandler(ResetManualDisplayFilter_Click);
					// Converting the mouse position to client and back gives the same screen
					// point, so the menu opens at the cursor.
					ContextMenuStrip.Show(PointToScreen(PointToClient(Control.MousePosition)));
					ContextMenuStrip.Refresh();
				}
				else
				{
					if(ActiveChild is MultiView2D)
					{
						tBarBtnManualOnOff.Checked = !tBarBtnManualOnOff.Checked;
					}
					else
					{
						// Uses the inverse of Checked, so the show flag is set from the state the
						// button has before its own toggle is applied.
						ActiveChildViewBase.mDisplayFilter.SetShow(7, !tBarBtnManualOnOff.Checked);
						view.UpdateSolidModel(false);
                    }
				}				

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	
		/// <summary>
		/// Resets category 7: removes its filter, shows it again, asks NcTree to delete the
		/// attribute keyed by the text of the category number, redraws and re-checks the button.
		/// </summary>
		private void ResetManualDisplayFilter_Click(object sender, System.EventArgs e)
		{
			if(ActiveChild is MultiView2D) return;
			try
			{
				ActiveChildViewBase.mDisplayFilter.Remove(7);
				ActiveChildViewBase.mDisplayFilter.SetShow(7, true);
				bool b = NcTree.BOUGH_DeleteAttrib(0, 7.ToString());

				view.UpdateSolidModel(false);

				tBarBtnManualOnOff.Checked = true;
				// Detaches the temporary Reset menu so a plain right-click on the form does not
				// reopen it.
				this.ContextMenuStrip = null;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Right-click opens the auxiliary line dialog; on OK the 2D objects of the active view are
		/// re-flagged from the dialog's filter.
		/// </summary>
		private void MouseDown_MultiBtnAuxLineOnOff(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					if(!favOnOffMItem.Checked)
					{
						AuxLineSelectDlg frmAuxLineSelectDlg = new AuxLineSelectDlg(this);
						if(frmAuxLineSelectDlg.IsDisposed) return;
						frmAuxLineSelectDlg.ShowDialog();
						if(frmAuxLineSelectDlg.isOK)
						{
							ChildViewBase2D chVB2D = ActiveChild as ChildViewBase2D;
							if(chVB2D != null)
							{
								// Each dialog setting is combined with the toolbar button, so with
								// the button off everything is hidden whatever the dialog chose.
								bool showMeasure   = frmAuxLineSelectDlg.mFilter.mShowMeasure    && tBarBtnAuxLineOnOff.Checked;
								bool showText      = frmAuxLineSelectDlg.mFilter.mShowText        && tBarBtnAuxLineOnOff.Checked;
								bool showObjects2D = frmAuxLineSelectDlg.mFilter.mShowObjs2D      && tBarBtnAuxLineOnOff.Checked;
								bool showAuxPol    = frmAuxLineSelectDlg.mFilter.Find(2, (int)eDisplayFilter.AuxPolygon) && tBarBtnAuxLineOnOff.Checked;

								foreach(LayerObjects lobjs in chVB2D.graphics2D.thePartialObjs)
									foreach(Obj2D o2D in lobjs)
									{
										// Same precedence as in tBarBtnAuxLineOnOff_Click: the
										// auxiliary polygon filter number wins over the object
										// type.
										if(o2D.mFilterNumber == (int)eDisplayFilter.AuxPolygon)
											o2D.mbShow = showAuxPol;
										else if(o2D.typ == eObj2DTypes.measure)
											o2D.mbShow = showMeasure;
										else if(o2D.typ == eObj2DTypes.text)
											o2D.mbShow = showText;
										else
											o2D.mbShow = showObjects2D;
									}
							}
							view.UpdateSolidModel(false);
						}
						// Disposed after both OK and cancel.
						frmAuxLineSelectDlg.Dispose();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Right-click opens the timber construction dialog and redraws only when it was confirmed.
		/// </summary>
		private void MouseDown_MultiBtnRoofConstOnOff(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					if(!favOnOffMItem.Checked)
					{
						TimberConstOnOffDlg frmTimberConstOnOffDlg = new TimberConstOnOffDlg(this);
						if(frmTimberConstOnOffDlg.IsDisposed) return;
						frmTimberConstOnOffDlg.ShowDialog();
						if(frmTimberConstOnOffDlg.isOK)
						{
							view.UpdateSolidModel(false);
						}
						frmTimberConstOnOffDlg.Dispose();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Right-click opens the roof area selection dialog and redraws only when it was confirmed.
		/// </summary>
		private void MouseDown_MultiBtnRoofAreaOnOff(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					if(!favOnOffMItem.Checked)
					{
						RoofAreaSelectDlg  frmRoofAreaSelectDlg = new RoofAreaSelectDlg(this);						
						if(frmRoofAreaSelectDlg.IsDisposed) return;
						frmRoofAreaSelectDlg.ShowDialog();
						if(frmRoofAreaSelectDlg.isOK)
						{
							view.UpdateSolidModel(false);
						}
						frmRoofAreaSelectDlg.Dispose();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Right-click opens the layer selection dialog with true as its flag, then syncs the
		/// contour menu item.
		/// </summary>
		private void MouseDown_MultiBtnWallOnOff(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					if(!favOnOffMItem.Checked)
					{
						WallLayerSelectDlg frm = new WallLayerSelectDlg(this, true);
						if(frm.IsDisposed) return;
						frm.ShowDialog();
						if(frm.isOK)
						{
							view.UpdateSolidModel(false);
						}

						frm.Dispose();

						// The contour menu check is read from category 5 after every dialog close,
						// confirmed or not.
						menuItemLayerContursOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetDisplayFilterItem(5).mShowContour;
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Opens the layout settings dialog; on OK the how and what toolbars are emptied and hidden
		/// before the style is applied again.
		/// </summary>
		private void setLayout_Click(object sender, System.EventArgs e)
		{
			LayoutSettingsDlg frm = new LayoutSettingsDlg(this);
			if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
                howToolbar.Visible = false;                			
                howToolbar.Items.Clear();
				whatToolbar.Visible = false;				
                whatToolbar.Items.Clear();
				updateStyle();
				// The dialog is disposed only on the OK path.
				frm.Dispose();
			}
		}

		/// <summary>
		/// Restores the standard toolbar layout: hides the bars, shows every customizable button,
		/// loads the standard XML layout and sizes the dock sites from the configured button size.
		/// </summary>
		private void menuItemStandard_Click(object sender, System.EventArgs e)
		{
			try
			{
				CommandsClear();
				genToolbar.Visible= false;
				whatToolbar.Visible = false;
				rightToolbar.Visible = false;
				settingsToolbar.Visible = false;
				sightPropertyBar.Visible = false;
				howToolbar.Visible = false;
				// Leaves toolbar edit mode first by invoking its handler.
				if(changeMItem.Checked)
					checkBoxItem1_Click(null,null);
				
				isStandard = true;
				
				makeAllVisible(genToolbar);
				makeAllVisible(toolBarFile);
				makeAllVisible(toolBarView);
				makeAllVisible(toolBarSets);
				makeAllVisible(toolBarDly);
				makeAllVisible(sightPropertyBar);
				makeAllVisible(rightToolbar);
				makeAllVisible(settingsToolbar);

				// The standard layout replaces the current one, and the saved user layout lay.xml
				// is deleted so it cannot be reloaded over it.
				barManager.LoadLayout(Globals.standardPath + "\\XmlFiles\\standardLay.xml");

				if(File.Exists(Globals.standardPath + "\\XmlFiles\\lay.xml"))
					File.Delete(Globals.standardPath + "\\XmlFiles\\lay.xml");

                                
				dockSiteRight.MinimumSize = new System.Drawing.Size(28,dockSiteRight.MinimumSize.Height);
				// Left dock width is the button width times a factor that shrinks as buttons grow;
				// e.g. a 20-pixel small button gives (int)(20*3.8) = 76. Any other enum value
				// keeps 65.
				int width = 65;
				switch(mProject.defaultValues.mButtonSize) 
				{
					case eButtonSize.small: 
						width = (int)(mProject.defaultValues.ButtonSize.Width * 3.8);
						break;
					case eButtonSize.middle: 
						width = (int)(mProject.defaultValues.ButtonSize.Width * 3.5);
						break;
					case eButtonSize.big: 
						width = (int)(mProject.defaultValues.ButtonSize.Width * 3.2);
						break;
					case eButtonSize.user: 
						width = (int)(mProject.defaultValues.ButtonSize.Width * 2.8);
						break;
				}
				dockSiteLeft.MinimumSize = new System.Drawing.Size(width,dockSiteLeft.MinimumSize.Height);
				dockSiteLeft.Size = dockSiteLeft.MinimumSize;
				MDIParent_new_Move(this, null);
				genToolbar.Visible= true;
				whatToolbar.Visible = false;
				rightToolbar.Visible = true;
				settingsToolbar.Visible = true;
				// The sight property bar is shown only when none of these seven sounds is
				// available.
				if( !mSounder.IsSoundAvailable(7000) && !mSounder.IsSoundAvailable(7001) &&
					!mSounder.IsSoundAvailable(7020) && !mSounder.IsSoundAvailable(7022) &&
					!mSounder.IsSoundAvailable(7003) && !mSounder.IsSoundAvailable(7004) &&
					!mSounder.IsSoundAvailable(7013))
					sightPropertyBar.Visible = true;
				howToolbar.Visible = false;
				uncheckGenbar();
				// Colours and favourite bars are reset only for real clicks; internal calls pass a
				// null sender.
				if( sender != null )
				{			
			
					highlightColor = Color.Orange;
					blinkColor = Color.Red;
				}
				statusBar.Visible = true;
				if( sender != null )
				{
					// Each favourite bar is hidden, reinitialised and re-added to dockSite10, then
					// every favourite menu entry is unchecked and the favourite layouts are saved.
					for (int i = 0; i < favBars.Count; i++)
					{
						favBars[i].Visible = false;
						initFavToolbar(favBars[i]);
						this.dockSite10.Controls.Add(favBars[i]);	
					}

					for (int i = 0; i < favToolbars.SubItems.Count; i++)
						((ButtonItem) favToolbars.SubItems[i]).Checked = false; 					
				

					saveFavBarLayouts();
				}
				LicenseViewToolbar();
				// damit vorgenommene Änderungen rückgängig gemacht werden können
				barManager.SaveLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");

				// Deleting user.config and resetting dialog positions drops stored per-user window
				// placements.
				if(File.Exists(Globals.standardPath + "user.config"))
					File.Delete(Globals.standardPath + "user.config");

				// Reset user-defined positions for dialogs
				Beaver.Forms.BeaverBaseForm.ResetDialogPositions();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Shows every hidden, customizable ButtonItem of the bar, recalculating the layout after
		/// each change.
		/// </summary>
		private void makeAllVisible(DevComponents.DotNetBar.Bar tBar)
		{
			try
			{
				for (int i = 0; i < ((Bar) tBar).Items.Count; i++)
				{
					if (((BaseItem) tBar.Items[i]) is ButtonItem
						&& !tBar.Items[i].Visible
						&& tBar.Items[i].CanCustomize)
					{
						tBar.Items[i].Visible = true;
						tBar.RecalcLayout();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Adds a button to the how-toolbar; callers add several buttons in a row and pass isLast
		/// on the final one, which triggers layout restoration, sizing, showing and highlighting.
		/// </summary>
		public void addToHowBar(DevComponents.DotNetBar.ButtonItem butit, bool clear, bool isLast)
		{
			try
			{
				if(clear)
				{
					ClearHowToolbar(true);
				}

				// Layout saving is paused while items are added, and the current layout is stored
				// in lay.xml so it can be reloaded after the bar changes; not done for the
				// standard layout or while loading.
				howToolbar.SaveLayoutChanges = false;
				if(!isStandard && !mIsLoad)
					barManager.SaveLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");
				howToolbar.Visible = false;
				howToolbar.Items.Add(butit);
				setToolTipToButton(butit, howToolbar.Name);
				// Nothing is shown until the last button arrives and the form is visible.
				if(isLast && this.Visible)
				{
					if(!howToolbar.Docked)
						howToolbar.RecalcLayout();
					if(changeMItem.Checked)
						editToolbar(howToolbar, false, true);
					if(!isStandard)
					{
						// Reloading the saved layout restores bar positions disturbed by the item
						// changes, followed by the favourite bar layouts.
						barManager.LoadLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");
						loadFavBarLayouts();
					}
					howToolbar.SaveLayoutChanges = true;
					// Bar size depends on the button size: big 300, user 400, middle 250,
					// otherwise 200, all 50 high.
					if (mProject.defaultValues.mButtonSize == eButtonSize.big) 
					{
						howToolbar.Size = new System.Drawing.Size(300, 50);
					}
					else if (mProject.defaultValues.mButtonSize == eButtonSize.user) 
					{			
						howToolbar.Size = new System.Drawing.Size(400, 50);
					}
					else if (mProject.defaultValues.mButtonSize == eButtonSize.middle) 
					{			
						howToolbar.Size = new System.Drawing.Size(250, 50);
					}
					else
						howToolbar.Size = new System.Drawing.Size(200, 50);

					howToolbar.RecalcLayout();
					howToolbar.Visible = true;
					// With blinking enabled a separate thread runs the blink on the how-toolbar;
					// in both cases the highlight moves from the what-toolbar to the how-toolbar.
					if(blinkMBarItem.Checked)
					{
						Thread toolbarBlinkThread = new Thread(new ToolbarLayout(howToolbar, blinkColor).toolbarBlink);
						ToolbarLayout.highlightColor = highlightColor;
						ToolbarLayout.resetHighlightToolbar(whatToolbar);
						ToolbarLayout.highlightToolbar(howToolbar);
						toolbarBlinkThread.Start();
					}
					else
					{
						ToolbarLayout.highlightColor = highlightColor;
						ToolbarLayout.resetHighlightToolbar(whatToolbar);
						ToolbarLayout.highlightToolbar(howToolbar);
					}
					((Office2007Form) this).Focus();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Inserts a button at a given position and hides the how-toolbar; unlike the other
		/// overload it never shows the bar, and an out-of-range index throws into the catch block.
		/// </summary>
		public void addToHowBar(DevComponents.DotNetBar.ButtonItem butit, int index, bool clear)
		{
			try
			{
				if(clear)
				{
					ClearHowToolbar(true);
				}
				// sets visibility of Movetoolbar to false if whatToolbar is empty
				if(whatToolbar.Items.Count == 0)
				{
					whatToolbar.Visible = false;
				}
				else
				{
					whatToolbar.Visible = true;
				}

				howToolbar.SaveLayoutChanges = false;
				if(!isStandard)
					barManager.SaveLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");
				howToolbar.Visible = false;
				// The bar stays hidden after the insert; a later call must show it.
				howToolbar.Items.Insert(index, butit);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}



		/// <summary>
		/// When the last control leaves the right dock site its minimum width drops to 0 so it
		/// takes no space.
		/// </summary>
		private void dockSiteRight_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			try
			{
				if(dockSiteRight.Controls.Count == 0)
					dockSiteRight.MinimumSize = new System.Drawing.Size(0,dockSiteRight.MinimumSize.Height);				
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The first control added to the right dock site restores its 28-pixel minimum width.
		/// </summary>
		private void dockSiteRight_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			try
			{
				if(dockSiteRight.Controls.Count == 1)
					dockSiteRight.MinimumSize = new System.Drawing.Size(28,dockSiteRight.MinimumSize.Height);				
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The first control added to the left dock site sets a 65-pixel minimum width, the same as
		/// the default in menuItemStandard_Click.
		/// </summary>
		private void dockSiteLeft_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			try
			{
				if(dockSiteLeft.Controls.Count == 1)
					dockSiteLeft.MinimumSize = new System.Drawing.Size(65,dockSiteLeft.MinimumSize.Height);				
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}		

		/// <summary>
		/// When the left dock site becomes empty its minimum width drops to 0.
		/// </summary>
		private void dockSiteLeft_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			try
			{
				if(dockSiteLeft.Controls.Count == 0)
					dockSiteLeft.MinimumSize = new System.Drawing.Size(0,dockSiteLeft.MinimumSize.Height);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}

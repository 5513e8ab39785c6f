/*
 * Switches the list grid between editing and non-editing states by attaching or detaching context
 * menus, menu item click handlers and grid edit handlers, and by enabling or disabling toolbar
 * buttons. CreateContextMenu enables editing tools and picks a menu from the edit button's tooltip
 * text, and RemoveContextMenu undoes that. SetGridEditEvents separately hooks or unhooks the
 * grid's BeforeEdit and AfterEdit handlers. Exceptions in the two menu methods are passed to
 * ListError.AddErrorToList instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Win.C1FlexGrid;

using ListForms = BeaverLists.ListForms;

namespace BeaverLists.ListForms
{
	public partial class TheList : BaseList
	{

		#region << Context Menu >>
		private void CreateContextMenu(bool tolAndOffCutVisible)
		{
			try
			{
				SetTolAndOffCutVisible( tolAndOffCutVisible );

				SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4, 5, 6 }, true);

				// The tooltip text serves as the mode flag: if it reads "Edit", the free-edit menu
				// is attached and the tooltip becomes "stopEdit"; otherwise the limited menu is
				// attached and the tooltip goes back to "Edit". Each call therefore toggles the
				// mode.
				if (tbBtnDisCon.ToolTipText == mStrMan.FindStringByKey("Edit"))
				{
					tbBtnDisCon.Enabled = true;
					tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("stopEdit");
					mC1FlexGrid.ContextMenu = contextMenuFreeEdit;
				}
				else
				{
					tbBtnDisCon.Enabled = true;
					tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("Edit");
					mC1FlexGrid.ContextMenu = contextMenuLimited;
				}
				
				// Each handler is removed before it is added, so repeated calls leave it
				// subscribed once. menuItemAddLine is wired to the insert-line handler.
				menuItemAddLine.Click -= new System.EventHandler(this.menuItemInsertLine_Click);
				menuItemDelLine.Click -= new System.EventHandler(this.menuItemDelLine_Click);
				menuItemInsertLine.Click -= new System.EventHandler(this.menuItemInsertLine_Click);
				menuItemFreeEditProfSel.Click -= new System.EventHandler(this.menuItemFreeEditProfSel_Click);

				menuItemAddLine.Click += new System.EventHandler(this.menuItemInsertLine_Click);
				menuItemDelLine.Click += new System.EventHandler(this.menuItemDelLine_Click);
				menuItemInsertLine.Click += new System.EventHandler(this.menuItemInsertLine_Click);
				menuItemFreeEditProfSel.Click += new System.EventHandler(this.menuItemFreeEditProfSel_Click);

				if (mListType != BeaverLists.CommonList.eListTypes.customized)
					menuItemFreeEditProfSel.Visible = false;
				else
					menuItemFreeEditProfSel.Visible = true;

				// These list types get no ascending or descending sort buttons.
				if (this.mListType == BeaverLists.CommonList.eListTypes.shifters ||
					this.mListType == BeaverLists.CommonList.eListTypes.wallComp ||
					this.mListType == BeaverLists.CommonList.eListTypes.roofTiles ||
					this.mListType == BeaverLists.CommonList.eListTypes.fittings ||
					this.mListType == BeaverLists.CommonList.eListTypes.wallList ||
					this.mListType == BeaverLists.CommonList.eListTypes.coverList ||
					this.mListType == BeaverLists.CommonList.eListTypes.areaList) 
				{
					tbBtnAscend.Enabled = false;
					tbBtnSortDescend.Enabled = false;
				}

				if (mListType == BeaverLists.CommonList.eListTypes.areaList)
				{
					tbBtnMoveDown.Enabled = false;
					tbBtnMoveUp.Enabled = false;
				}

				// Wrap & Profile List.
				if (mListType != BeaverLists.CommonList.eListTypes.customized)
					contextMenuLimited.MenuItems[0].Visible = false;
			}
			catch (Exception exc)
			{
				CommonList.ListError.AddErrorToList(exc);
			}
		}

		private void RemoveContextMenu()
		{
			try
			{
				// For these three list types, only buttons 0 to 4 are disabled, so buttons 5 and 6
				// keep their state. The edit button stays visible only when the list was not
				// opened from a file.
				if ((mListType == BeaverLists.CommonList.eListTypes.customized) ||
					(mListType == BeaverLists.CommonList.eListTypes.steels) ||
					(mListType == BeaverLists.CommonList.eListTypes.threeDArea))
				{
					SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4 }, false);
					tbBtnDisCon.Visible = ! mParentListMdi.IsOpenedByFile;
					SetTolAndOffCutVisible( true );
				}
				else
				{
					SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4, 5, 6 }, false);
				}

				// The grid menu is cleared here, and at the end customized lists get the limited
				// menu back.
				mC1FlexGrid.ContextMenu = null;

				menuItemDelLine.Click -= new System.EventHandler(this.menuItemDelLine_Click);
				menuItemInsertLine.Click -= new System.EventHandler(this.menuItemInsertLine_Click);
				menuItemFreeEditProfSel.Click -= new System.EventHandler(this.menuItemFreeEditProfSel_Click);
				menuItemAddLine.Click -= new System.EventHandler(this.menuItemInsertLine_Click);

				if (mListType == BeaverLists.CommonList.eListTypes.customized)
					mC1FlexGrid.ContextMenu = contextMenuLimited;
			}
			catch (Exception exc)
			{
				CommonList.ListError.AddErrorToList(exc);
			}
		}


		private void SetGridEditEvents(bool startEvents)
		{
			// Adding handlers does not check for existing subscriptions, so two true calls without
			// a false call in between make each edit handler run twice.
			if (startEvents)
			{
				mC1FlexGrid.AfterEdit += mC1FlexGrid_AfterEdit;
				mC1FlexGrid.BeforeEdit += mC1FlexGrid_BeforeEdit;
			}
			else
			{
				mC1FlexGrid.AfterEdit -= mC1FlexGrid_AfterEdit;
				mC1FlexGrid.BeforeEdit -= mC1FlexGrid_BeforeEdit;
			}
		}

		#endregion << Context Menu >>
	}
}

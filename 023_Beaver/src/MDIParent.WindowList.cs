/*
 * Runs the "Fenster" window menu of the MDI main form and a set of helpers for the main shell.
 * Each menu entry's text starts with a number. ActivateMenuItem finds a window by that text among
 * exported views, MDI children and closed views, in that order. DeleteMenuItem removes an entry,
 * renumbers the entries above it together with the matching form and closed-view titles, and
 * decrements mCntmItemList. The other members fill the ten recent-file slots, place tooltips,
 * rotate numbered error files, and keep the command stack in mCommands, whose last entry is the
 * current command. They also copy view state into new children and cap the undo list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Commands;
using Beaver.Intern.Plugin;
using Beaver.Undo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using MCppLink;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using SharpDX.Multimedia;
using SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection;

namespace Beaver
{
    /// <summary>
    /// This form is the MDI parent container for the main drawing area.
    /// </summary>
    public partial class MDIParent : Office2007Form
    {
        #region Member properties

        /// <summary>
        /// Execute a command of "Fenster"-List.
        /// </summary>
        /// <param name="sender">Menu item to activate.</param>
        /// <param name="e">no data.</param>
        internal void ActivateMenuItem(object sender, EventArgs e)
        {
            // Windows are matched to the clicked entry only by their text, and the first match
            // ends the method. A found form whose tree node no longer resolves is disposed and its
            // menu entry removed, instead of being shown.
            try
            {
                // The sender must be a ButtonItem; any other sender throws here, and the catch
                // below logs it.
                ButtonItem buttonItem = (ButtonItem)sender;

                // open a closed exported view
                bool bFound = false;
                foreach (System.Windows.Forms.Form childForm in ExportedViews)
                {
                    if (buttonItem.Text == childForm.Text)
                    {
                        // bFound becomes true only when node 0 can be made current but the view's
                        // own tree id then cannot. A ChildView2D with mValidID -1 skips this
                        // check. Exported views test three view types here; the MDI-child loop
                        // below also tests ceiling and dormer views.
                        if (childForm is ChildSingleCompDrawing2D && NcTree.NODE_SetAsCurrent(0))
                            bFound = !NcTree.NODE_SetAsCurrent(((ChildSingleCompDrawing2D)childForm).mTreeID);
                        else if (childForm is ChildWallView2D && NcTree.NODE_SetAsCurrent(0))
                            bFound = !NcTree.NODE_SetAsCurrent(((ChildWallView2D)childForm).mWallID);
                        else if (childForm is ChildView2D)
                        {
                            ChildView2D childView = (ChildView2D)childForm;
                            if (childView.mValidID != -1 &&
                                NcTree.NODE_SetAsCurrent(0))
                                bFound = !NcTree.NODE_SetAsCurrent(childView.mValidID);
                        }

                        // A view whose node failed is disposed and its menu entry deleted. The
                        // loop is left at once through break and return, so the enumeration does
                        // not go on after the change.
                        if (bFound == true)
                        {
                            foreach (System.Windows.Forms.Form existingForm in ExportedViews)
                            {
                                if (existingForm.Text == buttonItem.Text)
                                {
                                    existingForm.Dispose();
                                    break;
                                }
                            }

                            DeleteMenuItem(buttonItem.Text);
                            return;
                        }

                        // Rendering is stopped before the active child changes. A minimized form
                        // is restored so that the activated window can be seen.
                        ChildViewBase.mStopRender = true;
                        ActiveChild = childForm;
                        childForm.Activate();
                        if (childForm.WindowState == FormWindowState.Minimized)
                            childForm.WindowState = FormWindowState.Normal;
                        return;
                    }
                }

                // open an existing child form
                foreach (System.Windows.Forms.Form childForm in MdiChildren)
                {
                    if (buttonItem.Text == childForm.Text)
                    {
                        // bereits aktiv
                        if (childForm == ActiveMdiChild) return;

                        // This is the same node test as for exported views, extended to
                        // ChildCeilingView2D through mWallID and ChildDormerView2D through
                        // mDormerID.
                        if (childForm is ChildSingleCompDrawing2D && NcTree.NODE_SetAsCurrent(0))
                            bFound = !NcTree.NODE_SetAsCurrent(((ChildSingleCompDrawing2D)childForm).mTreeID);
                        else if (childForm is ChildWallView2D && NcTree.NODE_SetAsCurrent(0))
                            bFound = !NcTree.NODE_SetAsCurrent(((ChildWallView2D)childForm).mWallID);
                        else if (childForm is ChildCeilingView2D && NcTree.NODE_SetAsCurrent(0))
                            bFound = !NcTree.NODE_SetAsCurrent(((ChildCeilingView2D)childForm).mWallID);
                        else if (childForm is ChildDormerView2D && NcTree.NODE_SetAsCurrent(0))
                            bFound = !NcTree.NODE_SetAsCurrent(((ChildDormerView2D)childForm).mDormerID);
                        else if (childForm is ChildView2D)
                        {
                            ChildView2D childView = (ChildView2D)childForm;
                            if (childView.mValidID != -1 &&
                                NcTree.NODE_SetAsCurrent(0))
                                bFound = !NcTree.NODE_SetAsCurrent(childView.mValidID);
                        }

                        // As above, the first MDI child with the entry's text is disposed, and its
                        // menu entry is deleted.
                        if (bFound == true)
                        {
                            foreach (System.Windows.Forms.Form existingForm in MdiChildren)
                            {
                                if (existingForm.Text == buttonItem.Text)
                                {
                                    existingForm.Dispose();
                                    break;
                                }
                            }

                            DeleteMenuItem(buttonItem.Text);
                            return;
                        }

                        ChildViewBase.mStopRender = true;

                        ActiveChild = childForm;
                        childForm.Activate();
                        if (childForm.WindowState == FormWindowState.Minimized)
                            childForm.WindowState = FormWindowState.Normal;
                        return;
                    }
                }

                // open a closed non-exported view
                bFound = true;
                int projektID;
                // bFound was set to true just before, so an entry whose text is not in
                // mClosedViewList (Find giving 0 or less) is only dropped from the menu, with no
                // change to the tree.
                projektID = comData.mClosedViewList.Find(buttonItem.Text);
                // A known closed view is created again under its project id. Its closed-list entry
                // is removed whether CreateView succeeds or not. Only a failed creation leaves
                // bFound true, which deletes the menu entry and the tree branch of that id below.
                if (projektID > 0)
                {
                    ActiveChild = null;
                    bFound = !(view.CreateView(projektID, buttonItem.Text));
                    comData.mClosedViewList.Remove(projektID);
                }

                if (bFound == true)
                {
                    // remove from menu
                    DeleteMenuItem(buttonItem.Text);

                    // remove tree branch
                    if (projektID > 0)
                        NcTree.BOUGH_Delete(projektID);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded with Globals.AddError and are not rethrown.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Schliesst ein geoeffnetes Fenster aus der Menueliste "Fenster".
        /// </summary>
        /// <param name="ItemName">Der Name des zu loeschenden Fensters.</param>
        public void DeleteMenuItem(string ItemName)
        {
            // Entries are numbered downward from the top: the item at index i carries the number
            // mCntmItemList - i as a text prefix. Removing one entry renumbers only the entries
            // above it, each dropping by one. The MDI child, exported view and closed view that
            // carried the old prefix are renamed too, so titles and menu texts stay equal.
            try
            {
                int nItemCount = -1;
                // Only the first entry whose text equals ItemName is removed. If none matches,
                // nItemCount stays -1 and nothing else changes.
                foreach (ButtonItem item in windowItem.SubItems)
                {
                    if (item.Text == ItemName)
                    {
                        nItemCount = windowItem.SubItems.IndexOf(item);
                        windowItem.SubItems.RemoveAt(nItemCount);
                        break;
                    }
                }

                // Removing the entry at index 0 needs no renumbering, since no entry sits above
                // the top one.
                if (nItemCount > 0)
                {
                    string tempString;
                    int cn;
                    int changeChild = -1;
                    int changeExported = -1;
                    int changeClosed = -1;
                    // Worked example: mCntmItemList is 5 and the entry at index 2 is removed. For
                    // count 0, cn is 5, so the leading "5" is cut and "4" is put in its place,
                    // with the rest of the text unchanged. Count 1 turns a leading "4" into "3".
                    // Cutting cn.ToString().Length characters handles prefixes of several digits,
                    // as in "10" to "9".
                    for (int count = 0; count != nItemCount; count++)
                    {
                        ButtonItem menuItem = (ButtonItem)windowItem.SubItems[count];
                        cn = mCntmItemList - count;
                        tempString = menuItem.Text.Remove(0, cn.ToString().Length);
                        // cn is lowered to build the new prefix, then raised again so that the
                        // searches below look for the old prefix.
                        cn--;
                        tempString = tempString.Insert(0, cn.ToString());
                        menuItem.Text = tempString;
                        cn++;
                        // Each of these loops renames at most one form. changeChild holds the form
                        // renamed in the previous pass. That form's title now starts with the
                        // prefix this pass looks for, so without the skip it would be renamed a
                        // second time.
                        for (int child = 0; child != MdiChildren.Length; child++)
                        {
                            if (child != changeChild &&
                                MdiChildren[child].Text.StartsWith(cn.ToString()))
                            {
                                MdiChildren[child].Text = tempString;
                                changeChild = child;
                                break;
                            }
                        }

                        // Exported views are renamed in the same way, with changeExported in the
                        // role of changeChild.
                        for (int exported = 0; exported != ExportedViews.Count; exported++)
                        {
                            if (exported != changeExported &&
                                ExportedViews[exported].Text.StartsWith(cn.ToString()))
                            {
                                ExportedViews[exported].Text = tempString;
                                changeExported = exported;
                                break;
                            }
                        }

                        // Closed views keep their title in mText and are renamed the same way, so
                        // that a later lookup by menu text in ActivateMenuItem still finds them.
                        for (int closed = 0; closed != comData.mClosedViewList.theViews.Count; closed++)
                        {
                            if (closed != changeClosed &&
                                comData.mClosedViewList.theViews[closed].mText.StartsWith(cn.ToString()))
                            {
                                comData.mClosedViewList.theViews[closed].mText = tempString;
                                changeClosed = closed;
                                break;
                            }
                        }
                    }
                }

                // This runs for any removed entry, index 0 included. The counter drops by one, and
                // each renumbered entry gets its Name set to its new Text.
                if (nItemCount != -1)
                {
                    mCntmItemList--;
                    for (int count = 0; count != nItemCount; count++)
                        windowItem.SubItems[count].Name = windowItem.SubItems[count].Text;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Ein/Ausblenden der MenueItems "Close Project" u.s.w.
        /// </summary>
        /// <param name="Visible">Anzuzeigen?</param>
        internal void MenuItmVis(bool Visible)
        {
            // These three items follow the argument directly. The save items and btnCopyWindow
            // below may be hidden even when Visible is true.
            closeProject.Visible = Visible;
            menuItemCloseAllChilds.Visible = Visible;
            menuItemSendAbbund.Enabled = Visible;

            // include/exclude for demo
            if (!mSounder.IsSoundAvailable(7000) &&
                !mSounder.IsSoundAvailable(7001) &&
                !mSounder.IsSoundAvailable(7020) &&
                !mSounder.IsSoundAvailable(7002) &&
                !mSounder.IsSoundAvailable(7003) &&
                !mSounder.IsSoundAvailable(7004) &&
                !mSounder.IsSoundAvailable(7005) &&
                !mSounder.IsSoundAvailable(7006) &&
                !mSounder.IsSoundAvailable(7022) &&
                !mSounder.IsSoundAvailable(7021) &&
                !mSounder.IsSoundAvailable(7500))
            {
                // Visible is overwritten here. When none of the listed mSounder ids is available,
                // the save items are hidden whatever the argument was.
                Visible = false;
            }

            menuItemSaveProject.Visible = Visible;
            menuItemSaveProjectAs.Visible = Visible;

            // btnCopyWindow also needs id 7000 or 7001 to be available. Once Visible has become
            // false above, it stays false.
            if (!mSounder.IsSoundAvailable(7000) &&
                !mSounder.IsSoundAvailable(7001))
            {
                Visible = false;
            }
            btnCopyWindow.Visible = Visible;
        }

        /// <summary>
        /// Neuen Dateinamen in Menu eintragen.
        /// </summary>
        /// <param name="Insert">Der neue Pfad.</param>
        /// <param name="Number">Welchen Haken soll der neue Dateipfad bekommen?</param>
        public void LOF2Menu(string Insert, int Number)
        {
            try
            {
                // Number picks one of ten slots: 0 is P01 and 9 is P10. Any other value changes
                // nothing, not even menuItemLOF. Each valid call enables the recent-file menu and
                // shows its slot with the given path.
                switch (Number)
                {
                    case 0:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P01.Visible = true;
                        menuItemLastOpenFile_P01.Text = Insert;
                        break;
                    case 1:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P02.Visible = true;
                        menuItemLastOpenFile_P02.Text = Insert;
                        break;
                    case 2:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P03.Visible = true;
                        menuItemLastOpenFile_P03.Text = Insert;
                        break;
                    case 3:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P04.Visible = true;
                        menuItemLastOpenFile_P04.Text = Insert;
                        break;
                    case 4:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P05.Visible = true;
                        menuItemLastOpenFile_P05.Text = Insert;
                        break;
                    case 5:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P06.Visible = true;
                        menuItemLastOpenFile_P06.Text = Insert;
                        break;
                    case 6:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P07.Visible = true;
                        menuItemLastOpenFile_P07.Text = Insert;
                        break;
                    case 7:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P08.Visible = true;
                        menuItemLastOpenFile_P08.Text = Insert;
                        break;
                    case 8:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P09.Visible = true;
                        menuItemLastOpenFile_P09.Text = Insert;
                        break;
                    case 9:
                        menuItemLOF.Enabled = true;
                        menuItemLastOpenFile_P10.Visible = true;
                        menuItemLastOpenFile_P10.Text = Insert;
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Erstellt eine Fehlerliste.
        /// </summary>
        public static void Write_ErrorList()
        {
            // Keeps at most ten numbered error files, named after the executable plus ".err" and a
            // number. The new list goes to the next free number, or the oldest file is rotated
            // out.
            try
            {
                // generate filename
                string appName = Application.ExecutablePath.Replace(Application.StartupPath + "\\", "");

                // appName is the executable's file name with its startup directory removed, cut at
                // the last dot. A name with no dot, or only a leading one, ends the method without
                // writing.
                int nIndex = appName.LastIndexOf('.');
                if (nIndex < 1) return;
                appName = appName.Remove(nIndex, appName.Length - nIndex);
                // An empty mProgramPath is filled with the startup path. This stays set in Globals
                // for later callers.
                if (Globals.mProgramPath == "")
                    Globals.mProgramPath = Application.StartupPath;

                string fileName = Globals.mProgramPath + appName + ".err";
                nIndex = fileName.LastIndexOf('.');
                if (nIndex < 1) return;
                // The wildcard matches every numbered file of this application, and their count
                // decides the next number.
                string[] files = System.IO.Directory.GetFiles(Globals.mProgramPath, appName + ".err*");

                int lastFile = 0;
                if (files != null)
                {
                    // Worked example with ten files, .err0 to .err9: .err0 is deleted, .err1 to
                    // .err9 each move down one number, and the new list goes to .err9. With three
                    // files, .err0 to .err2, the else branch writes .err3. The moves expect the
                    // existing numbers to run from 0 without gaps.
                    if (files.Length > 9)
                    {
                        if (System.IO.File.Exists(fileName + "0") == true)
                            System.IO.File.Delete(fileName + "0");

                        for (int count = 0; count < files.Length - 1; count++)
                        {
                            System.IO.File.Move(fileName + (count + 1), fileName + count);
                        }
                        lastFile = files.Length - 1;
                    }
                    else
                    {
                        lastFile = files.Length;
                    }
                }

                if (fileName.Length > 0)
                    Globals.WriteErrorList(fileName + lastFile.ToString());
            }
            catch (Exception ex)
            {
                // Failures here are shown in a message box rather than passed to Globals.AddError.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Liste der zuletzt geoeffneten Dateien die Menus anpassen.
        /// </summary>
        public void SetLOFBtns()
        {
            // All ten slots are hidden first, so entries from an earlier, longer list do not stay
            // visible.
            menuItemLastOpenFile_P01.Visible = false;
            menuItemLastOpenFile_P02.Visible = false;
            menuItemLastOpenFile_P03.Visible = false;
            menuItemLastOpenFile_P04.Visible = false;
            menuItemLastOpenFile_P05.Visible = false;
            menuItemLastOpenFile_P06.Visible = false;
            menuItemLastOpenFile_P07.Visible = false;
            menuItemLastOpenFile_P08.Visible = false;
            menuItemLastOpenFile_P09.Visible = false;
            menuItemLastOpenFile_P10.Visible = false;

            if (comData.mLOFList.Count > 0)
            {
                menuItemLOF.Enabled = true;
                // LOF2Menu ignores indexes above 9, so only the first ten entries of mLOFList
                // appear.
                for (int i = 0; i < comData.mLOFList.Count; i++)
                    LOF2Menu(comData.mLOFList[i], i);
            }
            else
            {
                menuItemLOF.Enabled = false;
            }
        }

        /// <summary>
        /// Ergibt das ButtonItem mit der Überschrift ChildName.
        /// </summary>
        /// <param name="ChildName">Text des ButtonItems.</param>
        /// <returns>ButtonItem mit identischem Text.</returns>
        public ButtonItem GetMenuItemFromChild(string ChildName)
        {
            try
            {
                // Returns the first entry whose text equals ChildName exactly. It returns null
                // when none does or when an exception was logged.
                foreach (ButtonItem item in windowItem.SubItems)
                {
                    if (item.Text == ChildName)
                        return item;
                }
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads mProject on every access. CommandsClear and countBoxElements go through the cache
        /// the same way.
        /// </summary>
        public D3DSolidModel D3DModelCache
        {
            get
            {
                return mProject.D3DModelCache;
            }
        }

        /// <summary>
        /// Permits to get a pointer on the current CursorStyles object.
        /// </summary>
        public CursorStyles cursorStyle
        {
            get
            {
                return mCursorStyles;
            }
        }

        /// <summary>
        /// Gibt das aktuelle CmdMdiBase zurück.
        /// </summary>
        public CmdMdiBase currentCommand
        {
            get
            {
                // mCommands works as a stack: the last entry is the current command, and an empty
                // list yields null.
                int nCount = mCommands.Count - 1;
                if (nCount >= 0)
                    return mCommands[nCount];
                return null;
            }
        }

        /// <summary>
        /// Gibt einen Pointer auf die BaseCommandCollection die die aktiven Befehle enthaelt. 
        /// </summary>
        public CmdMdiBaseCollection commandList
        {
            get
            {
                return mCommands;
            }
            set
            {
                mCommands = value;
            }
        }

        /// <summary>
        /// Gibt einen Pointer auf das Autosave-Objekt zurück.
        /// </summary>
        internal BeaverMDI_Autosave AutoSaver
        {
            get
            {
                return mAutoSave;
            }
        }

        /// <summary>
        /// Besitzt Zugriffsrecht auf den Plugin-Manager.
        /// </summary>
        public PluginManager PlugInMan
        {
            get
            {
                return mPlugins;
            }
        }

        /// <summary>
        /// Ergibt den Pointer des MenuItems für die geöffneten Fenster.
        /// </summary>
        internal ButtonItem WindowMenu
        {
            get
            {
                return windowItem;
            }
        }

        /// <summary>
        /// Schreibt einen Text in die StatusBar-Function.
        /// </summary>
        /// <param name="Text">Der zuschreibende Text.</param>
        internal void SetStatusBarText_Function(string Text)
        {
            statusBarPanelFunction.Text = Text;
        }

        /// <summary>
        /// Schreibt einen Text in die StatusBar-ToDo.
        /// </summary>
        /// <param name="Text">Der zuschreibende Text.</param>
        internal void SetStatusBarText_ToDo(string Text)
        {
            // The mouse tooltip appears only when its menu option is checked and the form is
            // visible. Otherwise only the status bar text changes.
            if (menuItemMouseTooltip.Checked && this.Visible)
                SetStatusBarText_ToDo(Text, true);
            else
                SetStatusBarText_ToDo(Text, false);

        }

        internal void SetStatusBarText_ToDo(string Text, bool showMouseTooltip)
        {
            statusBarPanelToDo.Text = Text;
            if (showMouseTooltip)
            {
                // An existing tooltip info is reused if there is one, so its other settings are
                // kept. Only body, footer and size are overwritten.
                SuperTooltipInfo suptInfo = mouseTooltip.GetSuperTooltip(this);
                if (suptInfo == null)
                    suptInfo = new SuperTooltipInfo();
                suptInfo.BodyText = Text;
                suptInfo.FooterVisible = true;
                String footerText = StrMan.FindStringByKey("Ausblenden");
                suptInfo.FooterText = "<a>-" + footerText + "-</a>";

                // Change tooltip size
                if (mMouseToolTipPosition == 5)
                    suptInfo.CustomSize = new Size(200, 100);
                else
                    suptInfo.CustomSize = new Size(0, 0);
                // Position 5 gets a fixed size of 200 by 100. This matches the offsets of 205 and
                // 100 that GetTooltipPoint uses for that position. All other positions set a
                // CustomSize of zero.
                mouseTooltip.SetSuperTooltip(this, suptInfo);

                // Position tooltip relative to mouse cursor
                Point mousePos = GetTooltipPoint(false, Regex.Matches(suptInfo.BodyText, Regex.Escape("\n")).Count);
                // The count of newline characters in the body is passed as addedLines.
                // Lower-corner positions therefore move up 13 pixels per line break.
                mouseTooltip.ShowTooltip(this, mousePos);
            }
        }

        /// <summary>
        /// Returns screen position (upper, lower left corner) for specified tool-tip.
        /// </summary>
        /// <param name="componentTooltip">Whether the tooltip is a component-tooltip.</param>
        /// <param name="addedLines">Number of additionally added text-lines to the tooltip.</param>
        /// <returns>Tooltip screen position as <see cref="Point"/>.</returns>
        internal Point GetTooltipPoint(Boolean componentTooltip, int addedLines)
        {
            try
            {
                // Component tooltips use mCompTooltipPosition and all others use
                // mMouseToolTipPosition. Both use the numbering of the cases below.
                int position = mMouseToolTipPosition;
                if (componentTooltip)
                    position = mCompTooltipPosition;

                // Position tooltip relative to mouse cursor
                Point winPos = Point.Empty;
                int width = -1;

                // Add the width of the component-tooltip if it is shown.
                SuperTooltipInfo suptCompInfo = compTooltip.GetSuperTooltip(beaverProjectExplorer1);
                // When the explorer shows a component tooltip, its width is estimated at 5 pixels
                // per character of its longest header, body or footer line, plus 50. The estimate
                // is written back as that tooltip's CustomSize. Example: a longest line of 20
                // characters gives -1 + 100 + 50 = 149. Without a component tooltip, width stays
                // -1.
                if (suptCompInfo != null)
                {
                    int maxLength = -1;

                    if (suptCompInfo.HeaderText != null)
                    {
                        foreach (string line in suptCompInfo.HeaderText.Split('\n'))
                        {
                            if (maxLength < line.Length)
                                maxLength = line.Length;
                        }
                    }

                    if (suptCompInfo.BodyText != null)
                    {
                        foreach (string line in suptCompInfo.BodyText.Split('\n'))
                        {
                            if (maxLength < line.Length)
                                maxLength = line.Length;
                        }
                    }

                    if (suptCompInfo.FooterVisible || suptCompInfo.FooterText != null)
                    {
                        foreach (string line in suptCompInfo.FooterText.Split('\n'))
                        {
                            if (maxLength < line.Length)
                                maxLength = line.Length;
                        }
                    }

                    // Properly calc current map buttons tooltip width
                    width += maxLength * 5;
                    width += 50;
                    suptCompInfo.CustomSize = new Size(width, 0);
                }

                // Cases 3 and 4 subtract width from X, which places the mouse tooltip left of the
                // estimated component tooltip. With width at -1 this moves it one pixel to the
                // right.
                switch (position)
                {
                    case 0: // MouseToolTipPosition::AtMouse:
                        winPos = Control.MousePosition;
                        winPos.X += 30;
                        mouseTooltip.MinimumTooltipSize = new Size(150, 24);
                        break;
                    // Cases 1 and 5 leave MinimumTooltipSize as the last call set it.
                    case 1: // MouseToolTipPosition::UpperLeftCorner:
                        winPos = dockSite10.PointToScreen(dockSiteLeft.Location);
                        winPos.X += dockSiteLeft.Size.Width;
                        break;
                    case 2: // MouseToolTipPosition::LowerLeftCorner:
                        winPos = dockSite10.PointToScreen(dockSiteLeft.Location);
                        winPos.X += dockSiteLeft.Size.Width;
                        // Lower positions sit 80 pixels above the bottom of dockSiteLeft plus 13
                        // per added line. Three added lines, for example, place the point 80 + 39
                        // = 119 pixels above that bottom.
                        if (addedLines > 0)
                            winPos.Y += (dockSiteLeft.Size.Height - 80 - (addedLines * 13));
                        else
                            winPos.Y += (dockSiteLeft.Size.Height - 80);
                        mouseTooltip.MinimumTooltipSize = new Size(150, 80);
                        break;
                    case 3: // MouseToolTipPosition::UpperRightCorner:
                        winPos = dockSite10.PointToScreen(dockSite10.Location);
                        winPos.Y += dockSite10.Size.Height;
                        winPos.X += dockSite10.Size.Width - dockSiteRight.Width - width;
                        mouseTooltip.MinimumTooltipSize = new Size(150, 24);
                        break;
                    case 4: // MouseToolTipPosition::LowerRightCorner:
                        winPos = dockSite10.PointToScreen(dockSite10.Location);
                        winPos.X += dockSite10.Size.Width - dockSiteRight.Width - width;
                        if (addedLines > 0)
                            winPos.Y += (dockSiteLeft.Size.Height - 80 - (addedLines * 13));
                        else
                            winPos.Y += (dockSiteLeft.Size.Height - 80);
                        mouseTooltip.MinimumTooltipSize = new Size(150, 80);
                        break;
                    // Position 5 is fixed to the primary screen's working area, 205 pixels from
                    // its right edge and 100 from its bottom, whatever the mouse does.
                    case 5: // MouseToolTipPosition::StrToDoWindow:
                        winPos.X = Screen.PrimaryScreen.WorkingArea.Width - 205;
                        winPos.Y = Screen.PrimaryScreen.WorkingArea.Height - 100;
                        break;
                }

                // A position outside 0 to 5 returns Point.Empty, the top-left screen corner. The
                // fallback after an exception returns the same.
                return winPos;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return new Point();
        }

        public String raltaliaVersionText
        {
            get
            {
                return mVersion;
            }
        }

        /// <summary>
        /// Setzt den Maus-Cursor.
        /// </summary>
        /// <param name="typ">Cursor-Zustand.</param>
        internal void SetMouseCursorTyp(CursorStyles.eMouseTyp typ)
        {
            // The previous mouse type is saved in oldTyp before it is overwritten. Two calls in a
            // row therefore keep only the type from one call back.
            mCursorStyles.oldTyp = mCursorStyles.typ;
            mCursorStyles.typ = typ;
        }

        /// <summary>
        /// Setzt den Tastatur-Cursor.
        /// </summary>
        /// <param name="typ">Cursor-Zustand.</param>
        internal void SetKeyCursorTyp(CursorStyles.eKeyTyp typ)
        {
            mCursorStyles.keyTyp = typ;
        }

        /// <summary>
        /// Aktualisiert die Combobox der Stockwerke.
        /// </summary>
        internal void RefreshStoreyComboBox()
        {
            // ActiveChild must be a ChildViewBase, or null, for this cast to succeed. ShowMenus
            // runs after the combo boxes have been filled.
            mProject.SetComboBoxes((ChildViewBase)ActiveChild, comboBoxStoreys, comboBoxBuildingSection);
            ShowMenus();
        }

        private void SetVisible(ArrayList list, bool visble)
        {
            foreach (object o in list)
            {
                // List entries may be WinForms controls or DotNetBar ButtonItems. Any other object
                // in the list is skipped.
                System.Windows.Forms.Control ctrl = o as System.Windows.Forms.Control;
                if (ctrl != null)
                    ctrl.Visible = visble;
                else
                {
                    ButtonItem btn = o as ButtonItem;
                    if (btn != null)
                        btn.Visible = visble;
                }
            }
        }

        /// <summary>
        /// Adds a child to the mdi-container.
        /// </summary>
        /// <param name="child">The ChildForm2D child to attach to the mdi container.</param>
        /// <param name="bActivate">Act as activated child?</param>
        internal void AddChild(ChildViewBase child, bool bActivate)
        {
            try
            {
                // With an active child, the new view takes over its storey, layer and
                // building-section state. The storey and layer collections are built anew from the
                // active child's, while the other fields are assigned directly. With no active
                // child, the new view keeps its own settings.
                if (ActiveChild != null)
                {
                    ChildViewBase aChild = (ChildViewBase)ActiveChild;
                    // copy the lists from aChild to the new one
                    child.mStoreyColl = new StorCollection(aChild.mStoreyColl, true);
                    child.mLayerColl = new LayerCollection(aChild.mLayerColl);
                    child.mLayerVis = aChild.mLayerVis;
                    child.mlastStoreyIdx = aChild.mlastStoreyIdx;
                    child.mlastLayerIdx = aChild.mlastLayerIdx;
                    child.mlastBuildSecIdx = aChild.mlastBuildSecIdx;
                    // A missing or empty visible-layer list becomes null on the new child, not an
                    // empty list.
                    if (aChild.mVisibleLayers != null && aChild.mVisibleLayers.Count > 0)
                        child.mVisibleLayers = new intCollection(aChild.mVisibleLayers);
                    else
                        child.mVisibleLayers = null;
                    child.mProjectVis = aChild.mProjectVis;
                    child.TransStoreyAndBuildSec = aChild.TransStoreyAndBuildSec;
                    child.allStoreys = aChild.allStoreys;
                    child.allBuildSec = aChild.allBuildSec;
                    child.allLayer = aChild.allLayer;
                }

                // for DisplayFilter
                ChildViewBase.mStopRender = true;
                // A view without its own display filter gets a clone of the project filter. The
                // project filter is loaded first if it is not there yet.
                if (child.mDisplayFilter == null)
                {
                    // local if project not available - else if from project
                    if (project.mFilter == null) project.LoadDisplayFilter();
                    child.mDisplayFilter = project.mFilter.Clone();
                }

                // SetParent of the child
                child.SetParent(this);
                // The child is attached to this container before it becomes ActiveChild and is
                // shown. mCntChilds is counted only when every step succeeded, because an
                // exception skips the increment.
                ActiveChild = child;
                child.ShowChild();
                mCntChilds++;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Hides all commands besides the quit command.
        /// also used to disable the buttons for the child.
        /// </summary>
        internal void SetCommandsEnable(bool enable)
        {
            // The same flag goes to all commands and then to the what-bar, with true as the second
            // argument.
            EnableAllCommands(enable);
            SetWhatBarEnable(enable, true);
        }

        /// <summary>
        /// Gibt die Anzahl der geladenen 3D-Objekte zurück.
        /// </summary>
        public int countBoxElements
        {
            get
            {
                return mProject.D3DModelCache.boxCollection.Count;
            }
        }

        /// <summary>
        /// Layers-Combo Box
        /// </summary>
        internal System.Windows.Forms.ComboBox ComboBoxLayers
        {
            get
            {
                return comboBoxLayer;
            }
        }
        #endregion

        #region Member functions public

        /// <summary>
        /// Liefert den Umrechnungsfaktor für die Längeneinheit.
        /// </summary>
        public double GetLengthFactor(DoubleEdit.eLengthUnit unit)
        {
            try
            {
                // Each factor turns a length in centimetres into the chosen unit by
                // multiplication. For example, 250 cm times 0.01 gives 2.5 m. The inch, foot and
                // yard factors are 1/2.54, 1/30.48 and 1/91.44.
                switch (unit)
                {
                    case DoubleEdit.eLengthUnit.E_m:
                        return 0.01;
                    case DoubleEdit.eLengthUnit.E_dm:
                        return 0.1;
                    case DoubleEdit.eLengthUnit.E_cm:
                        return 1;
                    case DoubleEdit.eLengthUnit.E_mm:
                        return 10;
                    case DoubleEdit.eLengthUnit.E_inch:
                        return 0.39370078740157477;
                    case DoubleEdit.eLengthUnit.E_ft:
                        return 0.03280839895013123;
                    case DoubleEdit.eLengthUnit.E_yrd:
                        return 0.010936132983377079;
                    // Unknown units fall back to a factor of 1, the centimetre case.
                    default:
                        return 1;
                }
            }
            catch (Exception ex)
            {
                // An exception also yields the centimetre factor of 1.
                Globals.AddError(ex);
                return 1;
            }
        }
        #endregion

        #region Member functions private

        /// <summary>
        /// Setzt die Statusbar auf Ausgangszustand.
        /// </summary>
        internal void ResetStatusBar()
        {
            // Both panels get their resting texts from StrMan.
            statusBarPanelFunction.Text = StrMan.com.Fun_Warte;
            statusBarPanelToDo.Text = StrMan.genRL.Hinweis;
        }

        /// <summary>
        /// Entfernt die CNC-Positions-Nummern.
        /// </summary>
        /// <param name="allChilds">Nicht nur dieses sondern alle Fenster bearbeiten?</param>
        internal void DiscardCncNumbers(bool allChilds)
        {
            // Position marks with number 81005 are removed from the views first, and the matching
            // tree entries after that.
            view.DiscardPosMarks(allChilds, 81005);
            menuItemCncPosNum.Checked = false;

            // Node 0 is made current before the ids are listed. They come from
            // BOUGH_GetTreeIDArray for NODE_ClientGetID(1).
            NcTree.NODE_SetAsCurrent(0);
            longArrayW CncTreeChilds;
            longArrayW tree = NcTree.BOUGH_GetTreeIDArray(NcTree.NODE_ClientGetID(1), -1, 0);
            int MachNum;
            for (int count = 0; count != tree.Count; count++)
            {
                // Nodes that cannot be made current are skipped. Nodes with machine number 82003,
                // 82006, 82009 or 82010 are left alone. For every other node, the ids listed for
                // NODE_ClientGetID(0) are checked, and each with machine number 81005 is deleted.
                if (NcTree.NODE_SetAsCurrent(tree.ItemVal(count)))
                {
                    MachNum = NcTree.NODE_GetMachineNumber();
                    switch (MachNum)
                    {
                        case 82003:
                        case 82006:
                        case 82009:
                        case 82010:
                            break;
                        default:
                            CncTreeChilds = NcTree.BOUGH_GetTreeIDArray(NcTree.NODE_ClientGetID(0), -1, 0);
                            for (int proCount = 0; proCount != CncTreeChilds.Count; proCount++)
                            {
                                if (NcTree.NODE_GetMachineNumber(CncTreeChilds.ItemVal(proCount)) == 81005)
                                {
                                    NcTree.BOUGH_Delete(CncTreeChilds.ItemVal(proCount), true, false);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Entfernt die SliceAndRun-Positions-Nummern.
        /// </summary>
        /// <param name="allChilds">Nicht nur dieses sondern alle Fenster bearbeiten?</param>
        internal void DiscardSliNumbers(bool allChilds)
        {
            // Marks 81006 are removed from the views even when NcTree is null. Only the tree
            // attribute "SLI_POS" on node 0 depends on the tree, and it is deleted only if node 0
            // can be made current.
            view.DiscardPosMarks(allChilds, 81006);
            menuItemSliPosNum.Checked = false;
            if (NcTree == null) return;
            if (NcTree.NODE_SetAsCurrent(0))
                NcTree.NODE_AttribDelete("SLI_POS");
        }

        /// <summary>
        /// Sets back the last but on commamnd.
        /// </summary>
        /// <param name="sender">The class where the command is send from.</param>
        internal void SetOneCommandBack(ChildViewBase sender)
        {
            // The context menu is dropped first, whatever follows.
            this.ContextMenu = null;

            // The current command is popped from the top of mCommands. Whether it was a CmdHowBase
            // is noted before removal, because that decides how the next command is told.
            CmdMdiBase actComm = currentCommand;
            bool bHowBase = false;
            if (actComm != null)
            {
                if (actComm is CmdHowBase)
                    bHowBase = true;
                mCommands.Remove(actComm);
            }

            // If no command remains, including when the stack was already empty, the toolbars are
            // reset and the command state is cleared.
            if (currentCommand == null)
            {
                resetToolbars();
                CommandsClear();
            }

            // Otherwise the new top command takes over. After a CmdHowBase it gets OnCmdComeBack
            // with the sender and the removed command; otherwise it gets OnSendRemoveCommand with
            // the removed command.
            if (currentCommand != null)
            {
                CmdMdiBase nextCommand = currentCommand;
                if (bHowBase)
                    nextCommand.OnCmdComeBack(sender, actComm);
                else
                    nextCommand.OnSendRemoveCommand(actComm);
            }
        }

        /// <summary>
        /// Loescht alle CmdMdiBase-Befehle aus der CommandList.
        /// </summary>
        internal void CommandsClear(bool killHowPanel)
        {
            // The model cache's pick parameters and WithContextMenu are reset only when the list
            // was already empty. A non-empty list is just cleared, and those settings stay as they
            // are.
            if (mCommands.Count != 0)
                mCommands.Clear();
            else
            {
                D3DModelCache.mParameter.mbMultyAllowed = false;
                D3DModelCache.mParameter.mPickFilter = null;
                D3DModelCache.mParameter.mUnPickFilter = null;
                D3DModelCache.mParameter.mPickTyp = ePickTypes.E_PART;
                WithContextMenu = true;
            }

            // An active plugin command is ended as well.
            if (PlugInMan != null && PlugInMan.mHrbCommandActive)
                PlugInMan.KillCommand();

            // Toolbars are reset only on request. The status bar and the picking flag are restored
            // in every case.
            if (killHowPanel)
                resetToolbars();

            ResetStatusBar();

            Globals.mPickEnable = true;
        }

        /// <summary>
        /// Loescht alle 3D-Objekte und ContextMenus.
        /// </summary>
        public void ResetRaltaliaSurface()
        {
            // CommandsClear resets the toolbars only when a what-bar is current, while howToolbar
            // is hidden in any case. Then running objects and boxes are cleared and refreshed
            // before the context menu is removed.
            try
            {
                // BeaverCommand zurücksetzen
                CommandsClear(currentWhatbar != null);
                howToolbar.Hide();

                // 3D-Objekte löschen
                view.ClearRunningObjs();
                view.ClearBoxes();
                view.RefreshBoxes(); // gibt keine Images mehr nachhinein.

                this.ContextMenu = null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Inserts new undo object.
        /// </summary>
        /// <param name="undoObj">What is the new undo object?</param>
        public void AddUndo(UndoPartialBaseObj undoObj)
        {
            // A null object is ignored and does not refresh the undo display.
            if (undoObj == null) return;

            // The list is capped at mMaxUndo. When it is full, the oldest entry at index 0 is
            // disposed and removed before the new one is added. Example: with mMaxUndo 20 and 20
            // entries, entry 0 goes, the new one becomes entry 19, and the count stays 20. At most
            // one entry is removed per call.
            if (mProject.UndoList.Count >= mMaxUndo)
            {
                UndoBaseObj tmpObj = mProject.UndoList[0];
                tmpObj.Dispose();
                mProject.UndoList.Remove(tmpObj);
            }
            mProject.UndoList.Add(undoObj);

            // The undo and redo display is refreshed after each accepted entry.
            UndoRedoShow();
        }
        #endregion
    }
}

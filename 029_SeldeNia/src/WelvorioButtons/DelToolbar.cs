/*
 * Builds three delete buttons, puts them after a disabled divider on a toolbar owned by the
 * plugin, and starts the matching delete action when one is clicked. Both the constructor and
 * addButtons rebuild the button list, and each rebuild is followed by CheckLicense. CheckLicense
 * hides buttons and checks menu entries based on which numbered IsSoundAvailable queries return
 * true. Click handlers call UncheckWhatbar, mark genButton and the clicked button as checked, then
 * hand control to a How* object or to ActiveHrbCommand.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using SeldeNia.HrbButtons.Howbuttons;
using SeldeNia.HrbCommands.Edit;

namespace SeldeNia.HrbButtons
{
    public class DelToolbar
    {
        private readonly Plugin mPlugInHRB;
        /// <summary>
        /// Replaced rather than cleared on each createButtonItems call, so a list taken earlier
        /// through getButtons still holds the old buttons.
        /// </summary>
        private List<ButtonItem> delButtons;
        /// <summary>
        /// Group button passed to every AddButtonToToolbar call and checked whenever a delete
        /// button is selected.
        /// </summary>
        private ButtonItem genButton;
        /// <summary>
        /// The buttons are built and filtered here, but only addButtons puts them on a toolbar.
        /// </summary>
        public DelToolbar(Plugin plug, ButtonItem genB)
        {
            genButton = genB;
            mPlugInHRB = plug;
            createButtonItems();
            CheckLicense();
        }
        public void addButtons()
        {
            try
            {
                // Rebuilding creates new ButtonItem objects with new Click subscriptions, so the
                // visibility set by the constructor's CheckLicense does not carry over and
                // CheckLicense must run again.
                createButtonItems();
                CheckLicense();
                // A disabled 16x16 item at slot 10 stands ahead of the delete buttons.
                ButtonItem divider = new ButtonItem();
                divider.FixedSize = new System.Drawing.Size(16, 16);
                divider.Enabled = false;
                mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.whatToolbar, 10, divider, this.genButton, false, false);

                // The buttons take slots 12, 13 and 14, and only the call for the last one passes
                // true as the final argument.
                for (int i = 0; i < delButtons.Count; i++)
                {
                    if (i == delButtons.Count - 1)
                    {
                        mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.whatToolbar, 12 + i, delButtons[i], this.genButton, false, true);
                    }
                    else
                        mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.whatToolbar, 12 + i, delButtons[i], this.genButton, false, false);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure part-way leaves whatever was
                // already added on the toolbar.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Does the same lookup as delWhatBtn_Click but does not call UncheckWhatbar, so it only
        /// adds checks. Buttons are matched by Name, and a button that is not in the list still
        /// gets genButton checked.
        /// </summary>
        public void delWhatBtnCheck(ButtonItem b)
        {
            try
            {
                int nIntegerTag = -1;
                for (int i = 0; i < delButtons.Count; i++)
                {
                    if (delButtons[i].Name == b.Name)
                    {
                        nIntegerTag = i;
                        break;
                    }
                }
                genButton.Checked = true;
                if (nIntegerTag != -1)
                    delButtons[nIntegerTag].Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public List<ButtonItem> getButtons()
        {
            return delButtons;
        }

        /// <summary>
        /// Tag keeps a full-size copy of the icon, while Image is scaled to the square size from
        /// GetButtonSize. On an exception this logs and returns null. The caller's Click
        /// subscription then throws into createButtonItems' catch, so delButtons keeps only the
        /// buttons built before the failure.
        /// </summary>
        private ButtonItem createButtonItem(string text, string name, System.Drawing.Bitmap icon)
        {
            try
            {
                System.Drawing.Size buttonSize = new System.Drawing.Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize);
                ButtonItem b = new ButtonItem();
                b.Text = text;
                b.Tag = new System.Drawing.Bitmap(icon);
                b.Image = new System.Drawing.Bitmap(icon, buttonSize);
                b.ImageFixedSize = buttonSize;
                b.Size = buttonSize;
                b.Name = name;
                return b;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        private void createButtonItems()
        {
            try
            {
                delButtons = new List<ButtonItem>();
                // Icons come from resources embedded beside the Plugin type. The Name strings
                // given here are what the click lookup and CheckLicense match on.
                ButtonItem delWindow = createButtonItem(mPlugInHRB.GetStringFromResMan("DeleteAperture"), "btnDeleteAperture", new System.Drawing.Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.WindowDel2.ico"));
                delWindow.Click += new EventHandler(this.windowDel_Click);
                delButtons.Add(delWindow);

                ButtonItem delPart = createButtonItem(mPlugInHRB.GetStringFromResMan("DeletePartition"), "btnDeletePartition", new System.Drawing.Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PartDel.ico"));
                delPart.Click += new EventHandler(this.partDel_Click);
                delButtons.Add(delPart);

                ButtonItem delCeilAperture = createButtonItem(mPlugInHRB.GetStringFromResMan("DelCeilAperture"), "btnDelCeilAperture", new System.Drawing.Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyDel.ico"));
                delCeilAperture.Click += new EventHandler(DeleteCeilingAperture_Click);
                delButtons.Add(delCeilAperture);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears the other bar first, then checks genButton and the matching button. When nothing
        /// matches, only genButton ends up checked.
        /// </summary>
        private void delWhatBtn_Click(ButtonItem b)
        {
            try
            {
                mPlugInHRB.Raltalia.UncheckWhatbar();
                int nIntegerTag = -1;
                for (int i = 0; i < delButtons.Count; i++)
                {
                    if (delButtons[i].Name == b.Name)
                    {
                        nIntegerTag = i;
                        break;
                    }
                }
                genButton.Checked = true;
                if (nIntegerTag != -1)
                    delButtons[nIntegerTag].Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void windowDel_Click(object sender, EventArgs e)
        {
            try
            {

                mPlugInHRB.Raltalia.UncheckWhatbar();
                // The cast holds because these private handlers are attached only in
                // createButtonItems, always to ButtonItem objects.
                delWhatBtn_Click((ButtonItem)sender);

                new HowDelWindow(mPlugInHRB);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void partDel_Click(object sender, EventArgs e)
        {
            try
            {

                mPlugInHRB.Raltalia.UncheckWhatbar();
                delWhatBtn_Click((ButtonItem)sender);

                new HowDelPartition(mPlugInHRB);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one has no try/catch, so exceptions propagate to the
        /// caller. It also starts the action by setting ActiveHrbCommand instead of
        /// constructing a How* object.
        /// </summary>
        private void DeleteCeilingAperture_Click(object sender, EventArgs e)
        {
            delWhatBtn_Click((ButtonItem)sender);
            // The checked states are set before this assignment, so if the command's constructor
            // throws, the buttons stay checked.
            mPlugInHRB.ActiveHrbCommand = new CmdDeleteCeilingAperture(mPlugInHRB);
        }

        /// <summary>
        /// Sets only Visible and CanCustomize to false and never back to true. A hidden button
        /// therefore reappears only when createButtonItems builds a new one.
        /// </summary>
        internal void CheckLicense()
        {
            //checking license start
            foreach (ButtonItem b in delButtons)
            {
                // Each condition is queried again for every button. A button is hidden by the rule
                // that names it, and continue skips the remaining rules. Example: with only 7002
                // available, this rule hides the partition button. The aperture button stays
                // because 7002 is in the second list, and the third rule hides the ceiling
                // aperture button.
                if (mPlugInHRB.mSounder.IsSoundAvailable(7000) || mPlugInHRB.mSounder.IsSoundAvailable(7001) || mPlugInHRB.mSounder.IsSoundAvailable(7006) || mPlugInHRB.mSounder.IsSoundAvailable(7020))
                {
                }
                else
                {
                    if (b.Name == "btnDeletePartition")
                    {
                        b.CanCustomize = b.Visible = false;
                        continue;
                    }
                }
                if (mPlugInHRB.mSounder.IsSoundAvailable(7000) || mPlugInHRB.mSounder.IsSoundAvailable(7001) || mPlugInHRB.mSounder.IsSoundAvailable(7020) || mPlugInHRB.mSounder.IsSoundAvailable(7002) || mPlugInHRB.mSounder.IsSoundAvailable(7003) || mPlugInHRB.mSounder.IsSoundAvailable(7004) || mPlugInHRB.mSounder.IsSoundAvailable(7006))
                {
                }
                else
                {
                    if (b.Name == "btnDeleteAperture")
                    {
                        b.CanCustomize = b.Visible = false;
                        continue;
                    }
                }
                if (mPlugInHRB.mSounder.IsSoundAvailable(7001) || mPlugInHRB.mSounder.IsSoundAvailable(7020))
                {
                }
                else
                {
                    if (b.Name == "btnDelCeilAperture")
                    {
                        b.CanCustomize = b.Visible = false;
                    }
                }
            }
            // When both 7000 and 7001 are available, both menus are checked. Otherwise the first
            // available code wins, in the order 7000, 7001, 7002, 7003, 7004, then 7005 with 7006,
            // 7005, 7006, 7020. If none is available, no menu is checked. Code 7005 matters only
            // here, not for button visibility. With only 7002 available, CheckMenu(7002) is the
            // single call.
            if (mPlugInHRB.mSounder.IsSoundAvailable(7000) && mPlugInHRB.mSounder.IsSoundAvailable(7001))
            {
                mPlugInHRB.mMenuMan.CheckMenu(7000);
                mPlugInHRB.mMenuMan.CheckMenu(7001);
            }
            else
            {
                if (mPlugInHRB.mSounder.IsSoundAvailable(7000))
                    mPlugInHRB.mMenuMan.CheckMenu(7000); 
                else
                {
                    if (mPlugInHRB.mSounder.IsSoundAvailable(7001))
                        mPlugInHRB.mMenuMan.CheckMenu(7001);
                    else
                    {
                        if (mPlugInHRB.mSounder.IsSoundAvailable(7002))
                            mPlugInHRB.mMenuMan.CheckMenu(7002);
                        else
                        {
                            if (mPlugInHRB.mSounder.IsSoundAvailable(7003))
                                mPlugInHRB.mMenuMan.CheckMenu(7003);
                            else
                            {
                                if (mPlugInHRB.mSounder.IsSoundAvailable(7004))
                                    mPlugInHRB.mMenuMan.CheckMenu(7004);
                                else
                                {
                                    if (mPlugInHRB.mSounder.IsSoundAvailable(7005) && mPlugInHRB.mSounder.IsSoundAvailable(7006))
                                    {
                                        mPlugInHRB.mMenuMan.CheckMenu(7005);
                                        mPlugInHRB.mMenuMan.CheckMenu(7006);
                                    }
                                    else
                                    {
                                        if (mPlugInHRB.mSounder.IsSoundAvailable(7005))
                                            mPlugInHRB.mMenuMan.CheckMenu(7005);
                                        else
                                        {
                                            if (mPlugInHRB.mSounder.IsSoundAvailable(7006))
                                                mPlugInHRB.mMenuMan.CheckMenu(7006);
                                            else
                                            {
                                                if (mPlugInHRB.mSounder.IsSoundAvailable(7020))
                                                    mPlugInHRB.mMenuMan.CheckMenu(7020);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //checking license end
        }
    }
}

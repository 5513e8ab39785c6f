using System;
using System.Collections.Generic;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using SeldeNia.HrbButtons.Howbuttons;

namespace SeldeNia.HrbButtons
{
    /// <summary>
    /// What-bar of the walls (new walls, adjust to roof, swap, wall types, layer settings, corners,
    /// solid walls, saving a definition), shown under the wall button of the general toolbar. A
    /// button sets the tool's indexes and opens its how-bar, as the wall menus do.
    /// </summary>
    public class WallToolbar
    {
        private readonly Plugin mPlugInHRB;
        private List<ButtonItem> wallButtons;
        private ButtonItem genButton;

        public WallToolbar(Plugin plug, ButtonItem genB)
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
                createButtonItems();
                CheckLicense();
                for (int i = 0; i < wallButtons.Count; i++)
                    mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.whatToolbar, 12 + i, wallButtons[i], this.genButton, false, i == wallButtons.Count - 1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Checks the general button and the what-bar button with the name of b (menus pass their own
        /// item, which carries the same name)
        /// </summary>
        public void wallWhatBtnCheck(BaseItem b)
        {
            try
            {
                genButton.Checked = true;
                foreach (ButtonItem w in wallButtons)
                    w.Checked = (b != null && w.Name == b.Name);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public List<ButtonItem> getButtons()
        {
            return wallButtons;
        }

        /// <summary>
        /// The button of a wall tool: its text from the resources, its name as the menu's, its
        /// indexes as the wall menus set them
        /// </summary>
        private void AddButton(string resKey, string name, byte btnIndex, byte imgIndex)
        {
            ButtonItem b = new ButtonItem(name, mPlugInHRB.GetStringFromResMan(resKey));
            b.Tooltip = b.Text;
            b.Click += (sender, e) =>
            {
                try
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    wallWhatBtnCheck(b);
                    mPlugInHRB.butMan.SetIndexes(btnIndex, imgIndex);
                    mPlugInHRB.butMan.mHowbutton = new HowBase(mPlugInHRB);
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            };
            wallButtons.Add(b);
        }

        private void createButtonItems()
        {
            wallButtons = new List<ButtonItem>();
            AddButton("NewWalls", "btnNewWalls", 0, 0);
            AddButton("WallToRoof", "btnWallToRoof", 0, 1);
            AddButton("SwapWall", "btnSwapWall", 0, 2);
            AddButton("EditSingleWallType", "btnEditSingleWallType", 0, 3);
            AddButton("NewLayerSettings", "btnNewLayerSettings", 0, 4);
            AddButton("EditLayerSettings", "btnEditLayerSettings", 0, 5);
            AddButton("DefineCornerSystem", "btnDefineCornerSystem", 0, 6);
            AddButton("EditLayerImpExp", "btnEditLayerImpExp", 0, 7);
            AddButton("CordnerImpExp", "btnCornerImExp", 0, 8);
            AddButton("WallToSolidWall", "btnWallToSolidWall", 0, 9);
            AddButton("SaveWallDef", "btnSaveExistWallDefinition", 0, 10);
            AddButton("CreateConnection", "btnCreateConnection", 1, 4);
        }

        /// <summary>
        /// Disables the buttons whose licence modules are missing, as the wall menus do
        /// </summary>
        internal void CheckLicense()
        {
            BeaverDll.Sounds.SoundControl s = mPlugInHRB.mSounder;
            bool wallLicence = s.IsSoundAvailable(7000) || s.IsSoundAvailable(7001) || s.IsSoundAvailable(7006) || s.IsSoundAvailable(7020);
            bool cornerLicence = s.IsSoundAvailable(7001) || s.IsSoundAvailable(7020) || s.IsSoundAvailable(7006);
            foreach (ButtonItem b in wallButtons)
            {
                if (!wallLicence) b.Enabled = false;
                if (!cornerLicence && (b.Name == "btnDefineCornerSystem" || b.Name == "btnCreateConnection" || b.Name == "btnNewLayerSettings")) b.Enabled = false;
                if (!s.IsSoundAvailable(7001) && b.Name == "btnCornerImExp") b.Enabled = false;
                if (!s.IsSoundAvailable(7001) && !s.IsSoundAvailable(7000) && !s.IsSoundAvailable(7006) && !s.IsSoundAvailable(7005) && b.Name == "btnWallToSolidWall") b.Enabled = false;
            }
        }
    }
}

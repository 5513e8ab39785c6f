using System;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using SeldeNia.HrbButtons.Howbuttons;

namespace SeldeNia.HrbButtons
{
    /// <summary>
    /// Keeps the toolbars of the plugin and the indexes of the chosen tool, which the how buttons read
    /// </summary>
    public class ButtonManager
    {
        private Plugin mPlugInHRB = null;

        /// <summary>
        /// Active how button (tool bar of the chosen tool)
        /// </summary>
        internal HowBase mHowbutton = null;
        internal WindowToolbar windowTB = null;
        internal BeamCeilingToolBar mBeamCeilingTB = null;
        internal WallToolbar wallTB = null;
        internal DelToolbar delTB = null;

        private byte mBtnIndex = 0;
        private byte mImgIndex = 0;

        public ButtonManager(Plugin plug)
        {
            mPlugInHRB = plug;
        }

        /// <summary>
        /// Index of the chosen tool group
        /// </summary>
        internal byte BtnIndex
        {
            get { return mBtnIndex; }
        }

        /// <summary>
        /// Index of the chosen tool inside its group
        /// </summary>
        internal byte ImgIndex
        {
            get { return mImgIndex; }
        }

        internal void SetIndexes(byte btnIndex, byte imgIndex)
        {
            mBtnIndex = btnIndex;
            mImgIndex = imgIndex;
        }

        /// <summary>
        /// General button of the windows and doors, with its tool bar
        /// </summary>
        internal ButtonItem createWindowButton()
        {
            ButtonItem genBtn = new ButtonItem("gBarBtnWindow");
            try
            {
                windowTB = new WindowToolbar(mPlugInHRB, genBtn);
                genBtn.Click += new EventHandler(WindowGenBtn_Click);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return genBtn;
        }

        /// <summary>
        /// General button of the beam ceiling, with its tool bar
        /// </summary>
        internal ButtonItem CreateBeamCeilingButton()
        {
            ButtonItem genBtn = new ButtonItem("gBarBtnBeamCeiling");
            try
            {
                mBeamCeilingTB = new BeamCeilingToolBar(mPlugInHRB, genBtn);
                genBtn.Click += new EventHandler(BeamCeilingGenBtn_Click);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return genBtn;
        }
    
        /// <summary>
        /// Shows the tool bar of the windows and doors
        /// </summary>
        private void WindowGenBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (windowTB != null) windowTB.addButtons();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the tool bar of the beam ceiling
        /// </summary>
        internal void BeamCeilingGenBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (mBeamCeilingTB != null) mBeamCeilingTB.AddButtons();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the tool bar of the walls (general button of the walls)
        /// </summary>
        internal void genToolbarWall_Click(object sender, EventArgs e)
        {
            try
            {
                if (wallTB != null) wallTB.addButtons();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the tool bar of deleting (general button of deleting)
        /// </summary>
        internal void genToolbarDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (delTB != null) delTB.addButtons();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opens the how bar of the polygon editing, as the polygon menus do
        /// </summary>
        internal void genToolbarEditPoly_Click(object sender, EventArgs e)
        {
            try
            {
                if (mHowbutton is HowEditPoly) return;
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                SetIndexes(2, 0);
                mHowbutton = new HowEditPoly(mPlugInHRB);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Hands the buttons of the plugin's tool bars to the host, which keeps those that are
        /// favourites of the user
        /// </summary>
        internal void FindHrbFavButtons()
        {
            try
            {
                System.Collections.Generic.List<ButtonItem> buttons = new System.Collections.Generic.List<ButtonItem>();
                if (wallTB != null) buttons.AddRange(wallTB.getButtons());
                if (windowTB != null) buttons.AddRange(windowTB.getButtons());
                if (delTB != null) buttons.AddRange(delTB.getButtons());
                foreach (ButtonItem b in buttons)
                    if (b != null) mPlugInHRB.Raltalia.ItemToFavBar(b);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}

/*
 * Builds a toolbar group of polygon-editing buttons and keeps at most one of them marked as
 * checked. InitTheButtons creates each ButtonItem with a localized caption, a resized icon and a
 * click handler, then adds it to the toolbar. Three buttons are created only when either of two
 * sounds is available, so their fields may stay null. Each click handler sets a fresh command
 * object as the plugin's active command, then calls CheckHowBt to move the check mark. ClickHowBt
 * lets other code choose a tool by a string key.
 */
using System;
using System.Drawing;
using BeaverDll.Common;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using SeldeNia.HrbCommands.Edit;
using SeldeNia.HrbButtons.Howbuttons;

namespace SeldeNia.HrbButtons.Howbuttons
{
    class HowEditPoly:HowBase
    {
        /// <summary>
        /// These fields stay null until InitTheButtons runs, and UncheckBt, CheckHowBt and
        /// ClickHowBt dereference several of them without a null test, so those methods need
        /// InitTheButtons to have run first.
        /// </summary>
        public ButtonItem mMovePoly;
        public ButtonItem mAddPoly;
        public ButtonItem mRemovePoly;
        public ButtonItem mMovePolyEdge;
        /// <summary>
        /// This field, mPolyEdgeWithPlane and mPolyEdgeCrease are assigned only inside the
        /// sound-availability block below, so each of the three can remain null for the object's
        /// lifetime.
        /// </summary>
        public ButtonItem mMovePolyEdgePart;
        public ButtonItem mEditPolyEdgeType;
        public ButtonItem mPolyEdgeWithPlane;
        public ButtonItem mPolyEdgeCrease;

        public HowEditPoly(Plugin parentplug) : base(parentplug) { }
        /// <summary>
        /// Every button is added at index 0. Only the first call passes true as the fifth argument,
        /// and only the last passes true as the sixth; every other call passes false for both. When
        /// reordering or adding buttons, check whether these flags should move with the buttons at
        /// either end.
        /// </summary>
        protected override void InitTheButtons()
        {
            // Width and height both come from GetButtonSize, so icons are square; if it returned
            // 24, every icon would be scaled to 24 by 24.
            Size imagesize = new Size(mHrbPlugin.Raltalia.GetButtonSize, mHrbPlugin.Raltalia.GetButtonSize);
            
            #region MovePoly
            mMovePoly = new ButtonItem {Text = mHrbPlugin.GetStringFromResMan("MovePoly"), Tooltip = mHrbPlugin.GetStringFromResMan("MovePoly")};
            mMovePoly.Name = "btnMovePoly";
            // The inner Bitmap loads the icon from an embedded resource located relative to the
            // Plugin type. The outer constructor makes a copy scaled to imagesize, while Tag gets
            // a second, unscaled load of the same resource.
            mMovePoly.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyMove.ico"), imagesize);
            mMovePoly.Tag = new Bitmap(typeof(Plugin),
                                       "WelvorioImages.BtnImages.PolyMove.ico");
            mMovePoly.ImageFixedSize = imagesize;
            mMovePoly.Size = imagesize;
            // The handler is wired before the button is added, so a click can never reach a button
            // with no command behind it.
            mMovePoly.Click += Click_MovePoly;
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mMovePoly, null, true, false);

            #endregion

            #region AddPoly
            mAddPoly = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("AddPoly"), Tooltip = mHrbPlugin.GetStringFromResMan("AddPoly") };
            mAddPoly.Name = "btnAddPoly";
            mAddPoly.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyAdd.ico"), imagesize);
            mAddPoly.Tag = new Bitmap(typeof(Plugin),
                                       "WelvorioImages.BtnImages.PolyAdd.ico");
            mAddPoly.ImageFixedSize = imagesize;
            mAddPoly.Size = imagesize;
            mAddPoly.Click += Click_AddPoly;
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mAddPoly, null, false, false);
            #endregion

            #region RemovePoly
            mRemovePoly = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("RemovePoly"), Tooltip = mHrbPlugin.GetStringFromResMan("RemovePoly")};
            mRemovePoly.Name = "btnRemovePoly";
            mRemovePoly.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyDel.ico"), imagesize);
            mRemovePoly.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyDel.ico");
            mRemovePoly.ImageFixedSize = imagesize;
            mRemovePoly.Size = imagesize;
            mRemovePoly.Click += Click_RemovePoly;
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mRemovePoly, null, false, false);

            #endregion

            #region MovePolyEdge
            mMovePolyEdge = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("MovePolyEdge"), Tooltip = mHrbPlugin.GetStringFromResMan("MovePolyEdge") };
            mMovePolyEdge.Name = "btnMovePolyEdge";
            mMovePolyEdge.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.MovePolyEdge.ico"), imagesize);
            mMovePolyEdge.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.MovePolyEdge.ico");
            mMovePolyEdge.ImageFixedSize = imagesize;
            mMovePolyEdge.Size = imagesize;
            mMovePolyEdge.Click += Click_MovePolyEdge;
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mMovePolyEdge, null, false, false);
            #endregion

            #region MovePolyEdgePart
            // The next three buttons exist only if either sound check passes. When both fail,
            // their fields stay null and no toolbar entry is made, which is why the check, uncheck
            // and click-by-key methods test them for null.
            if (mHrbPlugin.mSounder.IsSoundAvailable(WelvorioData_Ses.Sound.WelvorioCamtemplate) || mHrbPlugin.mSounder.IsSoundAvailable(WelvorioData_Ses.Sound.WelvorioPoly))
            {
                mMovePolyEdgePart = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("MovePolyEdgePart"), Tooltip = mHrbPlugin.GetStringFromResMan("MovePolyEdgePart") };
                mMovePolyEdgePart.Name = "btnMovePolyEdgePart";
                mMovePolyEdgePart.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.MovePolyEdge2.ico"), imagesize);
                mMovePolyEdgePart.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.MovePolyEdge2.ico");
                mMovePolyEdgePart.ImageFixedSize = imagesize;
                mMovePolyEdgePart.Size = imagesize;
                mMovePolyEdgePart.Click += Click_MovePolyEdgePart;
                mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mMovePolyEdgePart, null, false, false);

                mPolyEdgeWithPlane = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("PolyEdgePlane"), Tooltip = mHrbPlugin.GetStringFromResMan("PolyEdgePlane") };
                mPolyEdgeWithPlane.Name = "btnPolyEdgeWithPlane";
                mPolyEdgeWithPlane.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyEdgePlane.ico"), imagesize);
                mPolyEdgeWithPlane.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyEdgePlane.ico");
                mPolyEdgeWithPlane.ImageFixedSize = imagesize;
                mPolyEdgeWithPlane.Size = imagesize;
                mPolyEdgeWithPlane.Click += Click_PolyEdgeWithPlane;
                mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mPolyEdgeWithPlane, null, false, false);

                mPolyEdgeCrease = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("PolyEdgeCrease"), Tooltip = mHrbPlugin.GetStringFromResMan("PolyEdgeCrease") };
                mPolyEdgeCrease.Name = "btnPolyEdgeCrease";
                mPolyEdgeCrease.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyEdgeCrease.ico"), imagesize);
                mPolyEdgeCrease.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyEdgeCrease.ico");
                mPolyEdgeCrease.ImageFixedSize = imagesize;
                mPolyEdgeCrease.Size = imagesize;
                mPolyEdgeCrease.Click += Click_PolyEdgeCrease;
                mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mPolyEdgeCrease, null, false, false);
            }
            #endregion

            #region EditPolyEdgeType
            // This block sits after the conditional one, so this button is always the last one
            // added and carries the true sixth argument whether or not the three optional buttons
            // exist.
            mEditPolyEdgeType = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan("editPolyEdgeType"), Tooltip = mHrbPlugin.GetStringFromResMan("editPolyEdgeType") };
            mEditPolyEdgeType.Name = "btnEditPolyEdgeType";
            mEditPolyEdgeType.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyEditEdgeType.ico"), imagesize);
            mEditPolyEdgeType.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PolyEditEdgeType.ico");
            mEditPolyEdgeType.ImageFixedSize = imagesize;
            mEditPolyEdgeType.Size = imagesize;
            mEditPolyEdgeType.Click += Click_EditPolyEdgeType;
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mEditPolyEdgeType, null, false, true);
            #endregion

            // This calls the handler directly with null sender and arguments, which it ignores, so
            // the move tool becomes the active command at startup. If the button is disabled, no
            // tool is activated and nothing is checked.
            if (mMovePoly.Enabled) Click_MovePoly(null, null);
        }
        /// <summary>
        /// Each handler follows one pattern: it returns quietly when the plugin is null, replaces
        /// the active command with a new instance, and sends any exception to Globals.AddError so
        /// the failure is logged instead of leaving the click handler.
        /// </summary>
        private void Click_MovePoly(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAjustManuelLayerPoint(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                // The check mark moves only after the command is created and assigned; if either
                // step throws, control jumps to the catch and the previously checked button stays
                // checked.
                CheckHowBt("MovePoly");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// Same pattern as Click_MovePoly, activating a new CmdAddNewPolyPointToLayer and checking
        /// the AddPoly button.
        /// </summary>
        private void Click_AddPoly(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAddNewPolyPointToLayer(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("AddPoly");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// Same pattern, activating a new CmdDeletePolygonFromLayer; each click builds a fresh
        /// instance rather than reusing the previous one.
        /// </summary>
        private void Click_RemovePoly(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdDeletePolygonFromLayer(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("RemovePoly");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// Same pattern, activating a new CmdAdjustLayerEdge under the key MovePolyEdge.
        /// </summary>
        private void Click_MovePolyEdge(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAdjustLayerEdge(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("MovePolyEdge");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// This handler is only wired when mMovePolyEdgePart was created, so it runs only in the
        /// sound-available case.
        /// </summary>
        private void Click_MovePolyEdgePart(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAdjustLayerEdgePart(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("MovePolyEdgePart");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// The key passed here is EditPolyEdgeType with a capital E. The resource key used for the
        /// caption starts with a lowercase e, and the switch in CheckHowBt is case-sensitive, so
        /// the two spellings are not interchangeable.
        /// </summary>
        private void Click_EditPolyEdgeType(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAdjustLayerEdgeType(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("EditPolyEdgeType");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// Clears every button, then checks the one matching the key. An unknown key, or the key of
        /// an optional button that was never created, leaves all buttons unchecked. The keys must
        /// match the literals used by the handlers and by ClickHowBt exactly.
        /// </summary>
        public override void CheckHowBt(string tip)
        {
            UncheckBt();
            switch (tip)
            {
                case "MovePoly": mMovePoly.Checked = true; break;
                case "AddPoly": mAddPoly.Checked = true; break;
                case "RemovePoly": mRemovePoly.Checked = true; break;
                case "MovePolyEdge": mMovePolyEdge.Checked = true; break;
                // The null test covers the case where the sound check failed and this button was
                // never created.
                case "MovePolyEdgePart": if ((mMovePolyEdgePart != null)) mMovePolyEdgePart.Checked = true; break;
                case "EditPolyEdgeType": mEditPolyEdgeType.Checked = true; break;
                case "PolyEdgeWithPlane": if ((mPolyEdgeWithPlane != null)) mPolyEdgeWithPlane.Checked = true; break;
                case "PolyEdgeCrease": if ((mPolyEdgeCrease != null)) mPolyEdgeCrease.Checked = true; break;

            }
        }
        /// <summary>
        /// Optional buttons are tested for null. The other five are dereferenced directly and need
        /// InitTheButtons to have run first.
        /// </summary>
        public override void UncheckBt()
        {
            mMovePoly.Checked = false;
            mAddPoly.Checked = false;
            mRemovePoly.Checked = false;
            mMovePolyEdge.Checked = false;
            if ((mMovePolyEdgePart != null)) mMovePolyEdgePart.Checked = false;
            mEditPolyEdgeType.Checked = false;
            if ((mPolyEdgeWithPlane != null)) mPolyEdgeWithPlane.Checked = false;
            if ((mPolyEdgeCrease != null)) mPolyEdgeCrease.Checked = false;
        }
        /// <summary>
        /// Checks the matching button, then raises its Click, which reaches the handler wired in
        /// InitTheButtons; that handler calls CheckHowBt again after setting the command. For
        /// example, with key MovePolyEdgePart and the button absent, every button ends unchecked
        /// and the active command is unchanged. An unknown key matches no case, so nothing changes
        /// at all.
        /// </summary>
        public override void ClickHowBt(string tip)
        {
            switch (tip)
            {
                case "MovePoly": CheckHowBt("MovePoly"); mMovePoly.RaiseClick(); break;
                case "AddPoly": CheckHowBt("AddPoly"); mAddPoly.RaiseClick(); break;
                case "RemovePoly": CheckHowBt("RemovePoly"); mRemovePoly.RaiseClick(); break;
                case "MovePolyEdge": CheckHowBt("MovePolyEdge"); mMovePolyEdge.RaiseClick(); break;
                case "MovePolyEdgePart": CheckHowBt("MovePolyEdgePart"); if (mMovePolyEdgePart != null) mMovePolyEdgePart.RaiseClick(); break;
                case "EditPolyEdgeType": CheckHowBt("EditPolyEdgeType"); mEditPolyEdgeType.RaiseClick(); break;
                case "PolyEdgeWithPlane": CheckHowBt("PolyEdgeWithPlane"); if (mPolyEdgeWithPlane != null) mPolyEdgeWithPlane.RaiseClick(); break;
                case "PolyEdgeCrease": CheckHowBt("PolyEdgeCrease"); if (mPolyEdgeCrease != null) mPolyEdgeCrease.RaiseClick(); break;
            }
        }

        #region PolyEdgeWithPlane
        /// <summary>
        /// Reached only through the optional button created in the sound-available block; it
        /// activates a new CmdAdjustLayerEdgeWithPlane and checks that button under the key
        /// PolyEdgeWithPlane.
        /// </summary>
        private void Click_PolyEdgeWithPlane(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAdjustLayerEdgeWithPlane(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("PolyEdgeWithPlane");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        #endregion

        #region PolyEdgeCrease
        /// <summary>
        /// Like the handler above, this belongs to an optional button; it activates a new
        /// CmdAdjustLayerEdgeCrease and checks the button under the key PolyEdgeCrease, logging any
        /// exception through Globals.AddError.
        /// </summary>
        private void Click_PolyEdgeCrease(object sender, EventArgs e)
        {
            try
            {
                if (mHrbPlugin == null) return;
                var cmd = new CmdAdjustLayerEdgeCrease(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;

                CheckHowBt("PolyEdgeCrease");
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        #endregion
    }


}

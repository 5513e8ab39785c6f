/*
 * Builds a bar of working tools, one button per action name, and starts the matching command when
 * a button is clicked. InitTheButtons creates the buttons in a fixed order, stores them by action
 * in mButtons and then runs CheckLicense, which disables buttons whose licence modules are
 * missing. A click runs StartCommand, which builds the command through CreateCommand, makes it the
 * plugin's active command and checks only that button. ClickHowBt lets other code trigger a button
 * by action name and ignores unknown or disabled ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using SeldeNia.HrbCommands;
using SeldeNia.HrbCommands.Edit;
using SeldeNia.HrbCommands.Create;

namespace SeldeNia.HrbButtons.Howbuttons
{
    /// <summary>
    /// How-bar of the working tools (marking, notch, separate, cut corner, union, cut, purlin studs,
    /// sockets, insulation, blow holes): one button per tool, named by its action; a click starts the
    /// tool's command and checks its button. The menus start a tool through ClickHowBt(action).
    /// </summary>
    class HowWorking : HowBase
    {
        /// <summary>
        /// Buttons of the tools by action name, in the order of the bar
        /// </summary>
        private Dictionary<string, ButtonItem> mButtons;

        public HowWorking(Plugin parentplug) : base(parentplug) { }

        /// <summary>
        /// The command of an action; null for an action without a command
        /// </summary>
        private CommandBase CreateCommand(string action)
        {
            // The localized caption of the action is passed as the title to the commands whose
            // constructors take one.
            string text = mHrbPlugin.GetStringFromResMan(action);
            switch (action)
            {
                case "SetMarking": return new CmdMarkAllWallsFromStorey(mHrbPlugin);
                case "DeleteMarking": return new CmdDeleteMarksFromAllWallsFromStorey(mHrbPlugin);
                case "TrimAndNotch": return new CmdTrimAndNotch(mHrbPlugin);
                case "TrimAndNotchSingle": return new CmdTrimAndNotchSingle(mHrbPlugin, text);
                case "StudPurlin": return new CmdCreatePurlinStuds(mHrbPlugin, text);
                case "SeparateAlong": return new CmdSeparateTimberAlong(mHrbPlugin, text);
                case "SeparateWall": return new CmdSeparateWall(mHrbPlugin, text);
                case "SeparateWallMiddle": return new CmdSeparateWallMiddle(mHrbPlugin, text);
                case "SeparateWallHori": return new CmdSeparateWallHorizontal(mHrbPlugin, text);
                case "SeparateWallHoriWithHigh": return new CmdSeparateWallHoriWithHigh(mHrbPlugin, text);
                case "CutCorner": return new CmdCutToCorner(mHrbPlugin, text);
                case "Cut_T": return new CmdCutTo_T(mHrbPlugin, text);
                case "WallNum": return new CmdSetWallNumberation(mHrbPlugin, text);
                case "WallCut": return new CmdCutSolidWalls(mHrbPlugin);
                case "Union_Wall": return new CmdUnionWalls(mHrbPlugin, text);
                case "SetBalancePt": return new CmdSetBalancePoint(mHrbPlugin);
                case "LapJoinPlateRafter": return new CmdCreateLapJointPlateRafter(mHrbPlugin, text);
                case "LapJoinPlateRafterSel": return new CmdCreateLapJointPlateRafterSelected(mHrbPlugin, text);
                case "PlacePlugSockets": return new CmdPlacePlugSocket(mHrbPlugin, text);
                case "EditPlugSockets": return new CmdEditPlugSocket(mHrbPlugin, text);
                case "CreateInsulBuildSec":
                // Both insulation actions start the same command, each with its own caption.
                case "CreateInsulSingle": return new CmdCreateInsulation(mHrbPlugin, text);
                case "CreateInsulFreePoly": return new CmdCreateInsulationWithPoly(mHrbPlugin, text);
                case "PlaceBlowHole": return new CmdCreateBlowHole(mHrbPlugin, text);
            }
            // Reached by an action with no case; StartCommand then does nothing.
            return null;
        }

        protected override void InitTheButtons()
        {
            // The buttons are square, sized by the host's button size.
            Size imagesize = new Size(mHrbPlugin.Raltalia.GetButtonSize, mHrbPlugin.Raltalia.GetButtonSize);
            string[] actions = { "SetMarking", "DeleteMarking", "TrimAndNotch", "TrimAndNotchSingle", "StudPurlin", "SeparateAlong",
                                 "SeparateWall", "SeparateWallMiddle", "SeparateWallHori", "SeparateWallHoriWithHigh", "CutCorner", "Cut_T",
                                 "WallNum", "WallCut", "Union_Wall", "SetBalancePt", "LapJoinPlateRafter", "LapJoinPlateRafterSel",
                                 "PlacePlugSockets", "EditPlugSockets", "CreateInsulBuildSec", "CreateInsulSingle", "CreateInsulFreePoly", "PlaceBlowHole" };
            // Rebuilt on every call. Add would throw on a repeated action name, and the list above
            // has none.
            mButtons = new Dictionary<string, ButtonItem>();
            for (int i = 0; i < actions.Length; i++)
            {
                string action = actions[i];
                ButtonItem btn = new ButtonItem { Text = mHrbPlugin.GetStringFromResMan(action), Tooltip = mHrbPlugin.GetStringFromResMan(action) };
                btn.Name = "btn" + action;
                btn.ImageFixedSize = imagesize;
                btn.Size = imagesize;
                // The action variable is declared inside the loop, so each handler keeps its own
                // action name rather than the last one.
                btn.Click += (sender, e) => StartCommand(action);
                // The first button opens the group on the bar and the last one closes it.
                mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, btn, null, i == 0, i == actions.Length - 1);
                mButtons.Add(action, btn);
            }
            // Runs after all buttons exist, because CheckLicense looks them up by name.
            CheckLicense();
        }

        /// <summary>
        /// Whether one of the licence modules is available
        /// </summary>
        private bool AnySound(params int[] sounds)
        {
            // Returns true on the first available module; an empty list gives false.
            foreach (int sound in sounds)
                if (mHrbPlugin.mSounder.IsSoundAvailable(sound)) return true;
            return false;
        }

        /// <summary>
        /// Disables the tools whose licence modules are missing, as the working menus hide them
        /// </summary>
        public override void CheckLicense()
        {
            // Before the buttons are built there is nothing to disable.
            if (mButtons == null) return;
            string[] working = { "SetMarking", "DeleteMarking", "TrimAndNotch", "TrimAndNotchSingle", "SeparateWallMiddle", "SeparateWallHoriWithHigh",
                                 "CutCorner", "Cut_T", "Union_Wall", "WallNum", "LapJoinPlateRafter", "SetBalancePt", "StudPurlin", "SeparateAlong",
                                 "LapJoinPlateRafterSel", "PlaceBlowHole" };
            // This method only disables buttons and never enables one.
            if (!AnySound(7001, 7020))
                foreach (string action in working) mButtons[action].Enabled = false;
            // The free-polygon insulation is disabled only when this check and the next one both
            // fail. For example, with only module 7000 available, the other two insulation buttons
            // are disabled but the free-polygon one stays enabled.
            if (!AnySound(7001, 7006))
            {
                mButtons["CreateInsulBuildSec"].Enabled = false;
                mButtons["CreateInsulSingle"].Enabled = false;
                if (!AnySound(7000, 7005)) mButtons["CreateInsulFreePoly"].Enabled = false;
            }
            // With only module 7000 available, this check passes, so both separating buttons stay
            // enabled while the sixteen tools above are off.
            if (!AnySound(7001, 7020, 7002, 7000, 7003, 7004, 7006, 7005))
            {
                mButtons["SeparateWall"].Enabled = false;
                mButtons["SeparateWallHori"].Enabled = false;
            }
            if (!AnySound(7020, 7001))
            {
                mButtons["PlacePlugSockets"].Enabled = false;
                mButtons["EditPlugSockets"].Enabled = false;
            }
            // Module 7000 alone keeps the wall cut enabled, though not the sockets above.
            if (!AnySound(7020, 7001, 7000)) mButtons["WallCut"].Enabled = false;
        }

        private void StartCommand(string action)
        {
            try
            {
                if (mHrbPlugin == null) return;
                CommandBase cmd = CreateCommand(action);
                if (cmd == null) return;
                // The command becomes active before its button is checked, so an exception while
                // creating or activating it leaves the previous check state as it was.
                mHrbPlugin.ActiveHrbCommand = cmd;
                CheckHowBt(action);
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        public override void CheckHowBt(string tip)
        {
            // Every button is cleared first so that at most one tool shows as checked; an unknown
            // name leaves all buttons unchecked.
            UncheckBt();
            ButtonItem btn;
            if (mButtons != null && mButtons.TryGetValue(tip, out btn)) btn.Checked = true;
        }

        public override void UncheckBt()
        {
            if (mButtons == null) return;
            foreach (ButtonItem btn in mButtons.Values) btn.Checked = false;
        }

        public override void ClickHowBt(string tip)
        {
            ButtonItem btn;
            // Unknown and disabled tools are ignored, so a menu cannot start a tool that the
            // licence check switched off.
            if (mButtons == null || !mButtons.TryGetValue(tip, out btn) || !btn.Enabled) return;
            CheckHowBt(tip);
            // Raising the click runs the same handler as a mouse click, which starts the command
            // and checks the button again.
            btn.RaiseClick();
        }
    }
}

/*
 * Connects framing features to the host through the VelveRix.RaltaliaInterface base. The
 * constructors load the string resources and, depending on their arguments, the sound control and
 * the managers. Initialize then hooks the host callbacks and builds menus and toolbar buttons when
 * sounds exist. The aperture delete, edit and change callbacks walk up the host tree by machine
 * number and hand the resulting node to window or door edit commands. Running commands live in
 * mActiveCommand, a stack whose last entry is current: ActiveHrbCommand replaces the stack,
 * AddActiveHRBCommand pushes onto it, and KillCurrentHrbCommand pops one level or ends the last
 * command.
 */
using System;
using System.Collections.Generic;

namespace SeldeNia
{
    public class Plugin : VelveRix.RaltaliaInterface
    {
        /// <summary>
        /// Answers which sound numbers are available, and Initialize and CreateHrbButtons use it to
        /// decide which callbacks and buttons to install. It stays null only after the int
        /// constructor.
        /// </summary>
        internal BeaverDll.Sounds.SoundControl mSounder;
        /// <summary>
        /// Created in InitManagers and handed to the host as HRB in Initialize.
        /// </summary>
        private InterfaceCreateManager mCreater = null;
        private System.Resources.ResourceManager mResMan = null;
        private SeldeNia.HrbButtons.ButtonManager mbtnMan = null;
        internal SeldeNia.Menues.MenuManager mMenuMan = null;
        /// <summary>
        /// Stack of running commands whose last entry is the current one. Null or empty means no
        /// command is running, and KillCurrentHrbCommand sets it back to null when it ends the last
        /// remaining entry.
        /// </summary>
        private List<SeldeNia.HrbCommands.CommandBase> mActiveCommand = null;
        private SeldeNia.HRBDefaults.DefaultHRBValues mDefaults = null;

        /// <summary>
        /// These are default captions that Initialize overwrites from the resources. StringFree has
        /// no resource lookup and keeps its value. A key missing from the resources leaves its
        /// field null, because GetString returns null in that case.
        /// </summary>
        public static string StringRectangle = "Rechteck";
        public static string StringRhomb = "Raute/Dreieck";
        public static string StringTriangle = "Dreieck";
        public static string StringCircle = "Kreis";
        public static string StringArc = "Kreisbogen";
        public static string StringTrapez = "StringTrapez";
        public static string StringFree = "Free";

        /// <summary>
        /// The flag is inverted before it reaches SoundControl. When the flag is true, InitManagers
        /// is skipped, so mCreater, mbtnMan and mMenuMan stay null.
        /// </summary>
        public Plugin(bool isCalledFromNemetschek)
        {
            mSounder = new BeaverDll.Sounds.SoundControl(!isCalledFromNemetschek);
            mSounder.InitSoundsWithProduct();
            mResMan = new System.Resources.ResourceManager("SeldeNia.HrbStrings", GetType().Assembly);
            if (!isCalledFromNemetschek) InitManagers();
            mDefaults = new SeldeNia.HRBDefaults.DefaultHRBValues(this);
            mActiveCommand = null;
        }

        /// <summary>
        /// Behaves like the flag constructor called with false: the sound control gets true and the
        /// managers are created.
        /// </summary>
        public Plugin()
        {
            mSounder = new BeaverDll.Sounds.SoundControl(true);
            mSounder.InitSoundsWithProduct();
            mResMan = new System.Resources.ResourceManager("SeldeNia.HrbStrings", GetType().Assembly);
            InitManagers();
            mDefaults = new SeldeNia.HRBDefaults.DefaultHRBValues(this);
            mActiveCommand = null;
        }

        /// <summary>
        /// Loads only the resource manager, so the sound control, managers and defaults all stay
        /// null. Initialize would still attach the host callbacks and then return false, because
        /// mSounder is null.
        /// </summary>
        internal Plugin(int ddd)
        {
            mResMan = new System.Resources.ResourceManager("SeldeNia.HrbStrings", GetType().Assembly);
        }

        /// <summary>
        /// Each manager receives this plugin. Both public constructors call this before building
        /// DefaultHRBValues.
        /// </summary>
        private void InitManagers()
        {
            mCreater = new InterfaceCreateManager(this);
            mbtnMan = new SeldeNia.HrbButtons.ButtonManager(this);
            mMenuMan = new SeldeNia.Menues.MenuManager(this);
        }

        /// <summary>
        /// Returns false when no host is attached, when no sounds exist, or when an exception
        /// occurs (which is logged through Globals.AddError). The callbacks are attached before the
        /// sound check, so they stay in place even when false is returned.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                if (Raltalia == null) return false;
                StringRectangle = mResMan.GetString("Rectangle");
                StringRhomb = mResMan.GetString("Rhomb1");
                StringCircle = mResMan.GetString("Circle1");
                StringArc = mResMan.GetString("Arc1");
                StringTrapez = mResMan.GetString("Trapez");
                StringTriangle = mResMan.GetString("sTriangle");
                // The events use += while the aperture hooks are plain assignments. A repeated
                // Initialize therefore replaces the hooks but adds a second subscription to each
                // event.
                Raltalia.IResetDialogPosition += SeldeNia.HRBForms.HrbBaseForm.ResetDialogPositions;
                Raltalia.DeleteAperture = Raltalia_IDeleteAperture;
                Raltalia.EditAperture = Raltalia_IEditAperture;
                Raltalia.ChangeAperture = Raltalia_IChangeAperture;
                Raltalia.ICheckSounds += CheckButtonLicense;
                Raltalia.ComputeApertureInWallLayers = Raltalia_IComputeApertureInWallLayers;
                if (mSounder != null && mSounder.ExistsSounds())
                {
                    CreateHRBMenu();
                    CreateHrbButtons();
                    HRB = mCreater;
                    // Aperture enlargement is installed only when none of 7001, 7020 and 7006 is
                    // available. The log cabin hooks are installed only when 7001 or 7020 is
                    // available. For example, with only 7001 present, enlargement is skipped and
                    // both log cabin hooks are set.
                    if (!mSounder.IsSoundAvailable(7001) && !mSounder.IsSoundAvailable(7020) && !mSounder.IsSoundAvailable(7006))
                    {
                        Raltalia.ApertureEnlargement = SeldeNia.HRBDefaults.ApertureEnlargement.GetApertureEnlargement;
                    }
                    if (mSounder.IsSoundAvailable(7001) || mSounder.IsSoundAvailable(7020))
                    {
                        Raltalia.LogcabinApertureParam = SeldeNia.HrbWalls.LogcabinApertureParam.GetLogcabinParamFromString;
                        Raltalia.LogcabinApertureParamString = SeldeNia.HrbWalls.LogcabinApertureParam.GetLogcabinApertureParamString;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns null for a null or empty list and on an exception. Otherwise it returns whatever
        /// CoordinateTheDeleting gives back.
        /// </summary>
        private List<int> Raltalia_IDeleteAperture(List<int> ids)
        {
            try
            {
                if (ids == null || ids.Count < 1) return null;
                SeldeNia.HrbCommands.Edit.CmdDeleteAperture cmd = new SeldeNia.HrbCommands.Edit.CmdDeleteAperture(this, false);
                return cmd.CoordinateTheDeleting(ids);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }
        }

        private void Raltalia_IComputeApertureInWallLayers(MCppLink.NCTreeStructW tree, int wallID)
        {
            try
            {
                // Each id returned for the wall gets a hole through InsertApertureHoleInWallLayer.
                // An exception ends the loop after logging, so ids after the failing one get no
                // hole.
                MCppLink.longArrayW apertureIds = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                for (int i = 0; i < apertureIds.Count; i++)
                    SeldeNia.CommonHRB.SawMillCNC.InsertApertureHoleInWallLayer(tree, apertureIds.ItemVal(i));
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opens an editor for the first id only and returns null in every case, including on
        /// error.
        /// </summary>
        private List<int> Raltalia_IEditAperture(List<int> ids)
        {
            try
            {
                if (ids == null || ids.Count < 1) return null;
                // The id is moved to the node that decides which editor opens. Machine numbers
                // 30007 and 30006 first step to NODE_GetParentID(id, 1). A result of 70031, 30004,
                // 30014, 30013 or 30012 then moves to NODE_GetParentID(id, 2). Example: a node
                // with 30007 whose parent has 30013 ends on that parent's NODE_GetParentID(…, 2).
                int id = ids[0];
                int machineNumber = Raltalia.getNCTreeStruct.NODE_GetMachineNumber(id);
                if (machineNumber == 30007 || machineNumber == 30006)
                {
                    id = Raltalia.getNCTreeStruct.NODE_GetParentID(id, 1);
                    machineNumber = Raltalia.getNCTreeStruct.NODE_GetMachineNumber(id);
                }
                bool goUpTwo;
                switch (machineNumber)
                {
                    case 70031:
                    case 30004:
                    case 30014:
                    case 30013:
                        goUpTwo = true;
                        break;
                    default:
                        goUpTwo = machineNumber == 30012;
                        break;
                }
                if (goUpTwo)
                {
                    id = Raltalia.getNCTreeStruct.NODE_GetParentID(id, 2);
                    machineNumber = Raltalia.getNCTreeStruct.NODE_GetMachineNumber(id);
                }
                // Only a final machine number of 30002 opens the window editor; any other value,
                // including unlisted ones, opens the door editor. The command objects are created
                // here and not stored.
                if (machineNumber == 30002)
                {
                    new SeldeNia.HrbCommands.Edit.CmdEditWindow(this, id, true);
                }
                else
                {
                    new SeldeNia.HrbCommands.Edit.CmdEditDoor(this, id, true);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return null;
        }

        private void Raltalia_IChangeAperture(int srcID, List<int> destIDs, bool changeName, bool changeWings, bool changeBoard, bool changeBorderFront, bool changeSlab, bool changeDimensionHeight, bool changeDimensionWidth, bool changePosition, int posVariant, bool changeParabet, bool changeLintel, bool changeFreeLintel, bool changeFiller, bool changeSideStud, bool changeSideStudParabet, bool changeEnlarge, bool changeMaterial)
        {
            // Unlike the other aperture callbacks this one has no try/catch, so an exception from
            // the tree lookups or the commands goes back to the caller. A null or empty
            // destination list does nothing.
            if (destIDs == null || destIDs.Count < 1) return;
            int id = destIDs[0];
            int machineNumber = Raltalia.getNCTreeStruct.NODE_GetMachineNumber(id);
            // Same node resolution as in Raltalia_IEditAperture, using only the first destination to
            // choose between the window and door editor.
            if (machineNumber == 30007 || machineNumber == 30006)
            {
                id = Raltalia.getNCTreeStruct.NODE_GetParentID(id, 1);
                machineNumber = Raltalia.getNCTreeStruct.NODE_GetMachineNumber(id);
            }
            bool goUpTwo;
            switch (machineNumber)
            {
                case 70031:
                case 30004:
                case 30014:
                case 30013:
                    goUpTwo = true;
                    break;
                default:
                    goUpTwo = machineNumber == 30012;
                    break;
            }
            if (goUpTwo)
            {
                id = Raltalia.getNCTreeStruct.NODE_GetParentID(id, 2);
                machineNumber = Raltalia.getNCTreeStruct.NODE_GetMachineNumber(id);
            }
            if (machineNumber == 30002)
            {
                // The command receives srcID and the whole destination list together with the
                // flags. Only the choice of command type depends on destIDs[0].
                new SeldeNia.HrbCommands.Edit.CmdEditWindow(this, srcID, destIDs, changeWings, changeBoard, changeBorderFront, changeSlab, changeDimensionHeight, changeDimensionWidth, changePosition, posVariant, changeParabet, changeLintel, changeFreeLintel, changeFiller, changeSideStud, changeSideStudParabet, changeEnlarge, changeMaterial);
            }
            else
            {
                new SeldeNia.HrbCommands.Edit.CmdEditDoor(this, srcID, destIDs, changeWings, changeBoard, changeBorderFront, changeSlab, changeDimensionHeight, changeDimensionWidth, changePosition, posVariant, changeParabet, changeLintel, changeFreeLintel, changeFiller, changeSideStud, changeSideStudParabet, changeEnlarge, changeMaterial);
            }
        }

        internal SeldeNia.HrbButtons.ButtonManager butMan
        {
            get { return mbtnMan; }
        }

        /// <summary>
        /// Attached to the host's ICheckSounds event. It rechecks licenses on each toolbar that
        /// exists and then on the menus. If the managers were never created, the resulting
        /// exception is caught and logged.
        /// </summary>
        internal void CheckButtonLicense()
        {
            try
            {
                if (mbtnMan.windowTB != null) mbtnMan.windowTB.CheckLicense();
                if (mbtnMan.wallTB != null) mbtnMan.wallTB.CheckLicense();
                if (mbtnMan.mBeamCeilingTB != null) mbtnMan.mBeamCeilingTB.CheckLicense();
                if (mbtnMan.delTB != null) mbtnMan.delTB.CheckLicense();
                mMenuMan.LicenseTheMenue();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        public SeldeNia.HRBDefaults.DefaultHRBValues HRBDefaultVals
        {
            get { return mDefaults; }
        }

        /// <summary>
        /// The getter returns the top of the stack, or null when there is none.
        /// </summary>
        internal SeldeNia.HrbCommands.CommandBase ActiveHrbCommand
        {
            get
            {
                try
                {
                    if (mActiveCommand == null) return null;
                    if (mActiveCommand.Count > 0)
                    {
                        return mActiveCommand[mActiveCommand.Count - 1];
                    }
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                }
                return null;
            }
            set
            {
                try
                {
                    // Removes and disposes every entry above the bottom one. KillCurrentHrbCommand
                    // then resets the bottom entry and nulls the stack, and clears the pick
                    // filters only when value is null. Example: with three entries, two are
                    // disposed, the bottom one is reset but not disposed, and value becomes the
                    // only entry.
                    while (mActiveCommand != null && mActiveCommand.Count > 1)
                    {
                        mActiveCommand[mActiveCommand.Count - 1].ResetEvents();
                        mActiveCommand[mActiveCommand.Count - 1].DoDispose();
                        mActiveCommand.RemoveAt(mActiveCommand.Count - 1);
                    }
                    KillCurrentHrbCommand(false, false, value == null);
                    Raltalia.OnNewCommand(false, true);
                    if (value == null) return;
                    value.InitPickFilter();
                    if (mActiveCommand == null) mActiveCommand = new List<SeldeNia.HrbCommands.CommandBase>();
                    // Setting a command replaces the bottom entry instead of pushing a new one.
                    // The stack holds only this entry afterwards.
                    if (mActiveCommand.Count == 0) mActiveCommand.Add(value); else mActiveCommand[0] = value;
                    if (mActiveCommand[0] != null) mActiveCommand[0].ShowCommandAndStatus();
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                }
            }
        }

        /// <summary>
        /// Pops the top command after resetting its events, without disposing it and without
        /// calling CmdComeBack on the new top. The bottom entry is never removed here.
        /// </summary>
        internal void DelLastActiveHRBCommand()
        {
            if (mActiveCommand.Count > 1)
            {
                mActiveCommand[mActiveCommand.Count - 1].ResetEvents();
                mActiveCommand.RemoveAt(mActiveCommand.Count - 1);
            }
        }

        internal int GetCountActiveHRBCommand()
        {
            if (mActiveCommand != null) return mActiveCommand.Count; else return 0;
        }

        /// <summary>
        /// Pushes cmd on top of the stack. With killCommandBefore, the current command is ended
        /// first. A single-entry stack becomes null, so cmd is then the only entry. A deeper stack
        /// loses only its top, so cmd sits above the command that got CmdComeBack.
        /// </summary>
        internal void AddActiveHRBCommand(SeldeNia.HrbCommands.CommandBase cmd, bool killCommandBefore)
        {
            try
            {
                if (killCommandBefore)
                {
                    KillCurrentHrbCommand(false, false, true);
                    Raltalia.OnNewCommand(false, true);
                }
                if (mActiveCommand == null) mActiveCommand = new List<SeldeNia.HrbCommands.CommandBase>();
                mActiveCommand.Add(cmd);
                if (mActiveCommand[mActiveCommand.Count - 1] != null) mActiveCommand[mActiveCommand.Count - 1].ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// When the tree does not pass IsNewAperAdministration, this shows the message, ends the
        /// current command and then throws. The throw makes callers stop instead of continuing with
        /// the project.
        /// </summary>
        public void CheckAperAdministration()
        {
            if (!SeldeNia.CommonHRB.TimberFinderFromTree.IsNewAperAdministration(Raltalia.getNCTreeStruct))
            {
                string message = "Holzrahmenbauprojekte von der Version 2 oder 3 sind nicht mehr kompatibel mit dieser Version! \n";
                message += "Bitte verwenden Sie für die weitere Bearbeitung des Projektes ein Raltalia Version 3.";
                DevComponents.DotNetBar.MessageBoxEx.Show(message);
                KillCurrentHrbCommand(false, false, true);
                throw new Exception("Alte Fensterverwaltung");
            }
        }

        /// <summary>
        /// Host-facing end of a command. It clears the pick filters through m_PluginHost and then
        /// ends the current command. With no stack it reports success without doing anything.
        /// </summary>
        public override bool KillCurrentCommand()
        {
            try
            {
                if (mActiveCommand != null)
                {
                    m_PluginHost.ViewModell.mParameter.mPickFilter = null;
                    m_PluginHost.ViewModell.mParameter.mUnPickFilter = null;
                    return KillCurrentHrbCommand(false, false, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Boxes are cleared and refreshed before the empty check, so this happens even when no
        /// command runs, and an empty stack returns false. With one entry, that command's events
        /// are reset and the stack becomes null. With more entries, the top is reset, disposed and
        /// removed, the new top gets CmdComeBack, and the method returns early, skipping
        /// KillCommand and the pick-filter reset. A null bottom entry leaves the stack unchanged.
        /// </summary>
        internal bool KillCurrentHrbCommand(bool sendMessageToBiber, bool killHowPanelButtons, bool resetPickfilter = true)
        {
            try
            {
                Raltalia.ClearBoxesFromPlugin();
                Raltalia.RefreshBoxesFromPlugin();
                if (mActiveCommand == null || mActiveCommand.Count == 0) return false;
                if (mActiveCommand[0] != null)
                {
                    if (mActiveCommand.Count == 1)
                    {
                        mActiveCommand[0].ResetEvents();
                        if (killHowPanelButtons)
                        {
                            Raltalia.EnableWhatButtonsAndMenues(true);
                            butMan.mHowbutton = null;
                            Raltalia.DeleteHowButtons();
                        }
                        mActiveCommand = null;
                    }
                    else
                    {
                        mActiveCommand[mActiveCommand.Count - 1].ResetEvents();
                        mActiveCommand[mActiveCommand.Count - 1].DoDispose();
                        if (mActiveCommand.Count != 1)
                        {
                            mActiveCommand.RemoveAt(mActiveCommand.Count - 1);
                            mActiveCommand[mActiveCommand.Count - 1].CmdComeBack();
                            return true;
                        }
                    }
                }
                if (sendMessageToBiber) Raltalia.KillCommand();
                if (resetPickfilter)
                {
                    Raltalia.ViewModell.mParameter.mUnPickFilter = null;
                    Raltalia.ViewModell.mParameter.mPickFilter = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Falls back to the key itself when the resources have no entry for it, so callers never
        /// receive null.
        /// </summary>
        public string GetStringFromResMan(string key)
        {
            string text = mResMan.GetString(key);
            if (text == null)
            {
                return key;
            }
            else return text;
        }

        public string ToBaby(string Text)
        {
            return Text;
        }

        /// <summary>
        /// Any exception is swallowed without logging and reported as false. Initialize ignores
        /// this result.
        /// </summary>
        private bool CreateHRBMenu()
        {
            try
            {
                Raltalia.CreateCompleteNewMenu(mMenuMan.CreateHRBMainMenue());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The window button is added when any listed sound is available, and the beam ceiling
        /// button only for 7001 or 7020. The wall, delete and edit-poly buttons are looked up by
        /// name. If a lookup returns null, attaching the handler throws, which is logged, and the
        /// remaining steps, including FindHrbFavButtons, are skipped.
        /// </summary>
        private bool CreateHrbButtons()
        {
            try
            {
                if (mSounder.IsSoundAvailable(7000) || mSounder.IsSoundAvailable(7001) || mSounder.IsSoundAvailable(7020)
                    || mSounder.IsSoundAvailable(7002) || mSounder.IsSoundAvailable(7003) || mSounder.IsSoundAvailable(7004)
                    || mSounder.IsSoundAvailable(7006) || mSounder.IsSoundAvailable(7022) || mSounder.IsSoundAvailable(7021)
                    || mSounder.IsSoundAvailable(7005) || mSounder.IsSoundAvailable(7515))
                {
                    Raltalia.AddButtonToToolbar(VelveRix.eToolbars.General, 4, mbtnMan.createWindowButton(), null, false, false);
                }
                if (mSounder.IsSoundAvailable(7001) || mSounder.IsSoundAvailable(7020))
                {
                    Raltalia.AddButtonToToolbar(VelveRix.eToolbars.General, 13, mbtnMan.CreateBeamCeilingButton(), null, false, false);
                }
                DevComponents.DotNetBar.ButtonItem wallButton = Raltalia.GetButtonItem(VelveRix.eToolbars.General, "gBarBtnWall");
                wallButton.Click += mbtnMan.genToolbarWall_Click;
                DevComponents.DotNetBar.ButtonItem delButton = Raltalia.GetButtonItem(VelveRix.eToolbars.General, "gBarBtnDel");
                delButton.Click += mbtnMan.genToolbarDel_Click;
                DevComponents.DotNetBar.ButtonItem editPolyButton = Raltalia.GetButtonItem(VelveRix.eToolbars.General, "gBarBtnEditPoly");
                editPolyButton.Click += mbtnMan.genToolbarEditPoly_Click;
                mbtnMan.wallTB = new SeldeNia.HrbButtons.WallToolbar(this, wallButton);
                mbtnMan.delTB = new SeldeNia.HrbButtons.DelToolbar(this, delButton);
                mbtnMan.FindHrbFavButtons();
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }
    }
}

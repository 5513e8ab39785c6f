/*
 * Edits an existing door in an HRB wall, either by picking it and changing it in the door dialog,
 * or as a batch that copies chosen groups of settings from one source door onto several target
 * doors. Interactive use runs in steps. SetFirstStep resolves the picked aperture and its wall,
 * InitializeDoorCollectionNEW reads the door from mProjectTree into mDoorCol, and SetSecondStep
 * shows the dialog. mDlg_Closed then rebuilds the wall with InsertDoorIntoTreeNEW. The interactive
 * path records the change through MakeUndoReplaceObject, while the external-call path replaces the
 * wall in mProjectTree directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdEditDoor : SeldeNia.HrbCommands.Create.CmdCreateDoor
    {
        /// <summary>
        /// Aperture count filled by InitializeDoorCollectionNEW through GetAttributes; it is passed
        /// to RealiceNewExchange and InsertDoorIntoTreeNEW together with the wall ID, and
        /// HasTheSameAperCount compares against it.
        /// </summary>
        private int mAperCnt = 0;

        #region Neu bei Tür Bauteile
        /// <summary>
        /// When false, SetSecondStep shows no dialog and calls mDlg_Closed with a null sender,
        /// which runs the batch transfer to every ID in mDestID.
        /// </summary>
        private bool mOpenDlg = true;
        /// <summary>
        /// Copy of the wall subtree taken before the door is rebuilt; it goes to
        /// MakeUndoReplaceObject as the old state of the wall.
        /// </summary>
        private NCTreeStructW mOriPartTree = null;
        /// <summary>
        /// Door read from the source ID in the batch constructor; the mChange flags decide which of
        /// its values are copied onto each target door.
        /// </summary>
        private SeldeNia.HrbWalls.Door sourceDoor = null;
        /// <summary>
        /// Aperture IDs of the target doors; with an empty list the batch transfer changes nothing
        /// and records no undo.
        /// </summary>
        private List<int> mDestID = new List<int>();
        private bool mChangeWings = false;
        private bool mChangeFrame = false;
        private bool mChangeBoard = false;
        private bool mChangeBorderFront = false;
        private bool mChangeDoorSlab = false;
        private bool mChangeDimensionHeight = false;
        private bool mChangeDimensionWidth = false;
        private bool mChangePosition = false;
        /// <summary>
        /// Chooses how the parapet is copied when mChangePosition is set: 0 copies it unchanged, 1
        /// copies the source parapet minus the target height, and any other value, such as the
        /// default -1, leaves the target parapet as it was.
        /// </summary>
        private int mPosVariant = -1;
        private bool mChangeParabet = false;
        private bool mChangeLintel = false;
        private bool mChangeFreeLintel = false;
        private bool mChangeFiller = false;
        private bool mChangeSideStud = false;
        private bool mChangeSideStudParabet = false;
        private bool mChangeEnlarge = false;
        private bool mChangeMaterial = false;
        #endregion

        #region Neue Anforderungen Tür ändern nach den Standard

        /// <summary>
        /// Clone of the door before editing; IsNewExchangeToCreate compares the edited door with it
        /// to decide whether RealiceNewExchange runs.
        /// </summary>
        private SeldeNia.HrbWalls.Door mOrgDoor = null;

        /// <summary>
        /// Interactive constructor: starts at step 1 with the wall display filter on and the pick
        /// filter set, waiting for the user to pick a door.
        /// </summary>
        public CmdEditDoor(Plugin parentPlug)
            : base(parentPlug)
        {
            if (mPlugInHRB == null) return;
            mCommandText = mPlugInHRB.GetStringFromResMan("EditDoor");
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectDoor") + clickExt;
            mCmdStep = 1;
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();
        }

        /// <summary>
        /// With aperID -1 this falls back to picking at step 1. Otherwise it resolves the wall and
        /// its length, loads the door and goes straight to step 2. With openDlg false, that step
        /// calls mDlg_Closed at once instead of showing the dialog.
        /// </summary>
        internal CmdEditDoor(Plugin parentPlug, int aperID, bool openDlg = true)
            : base(parentPlug, false)
        {
            try
            {
                if (mPlugInHRB == null) return;
                mOpenDlg = openDlg;
                mCommandText = mPlugInHRB.GetStringFromResMan("EditDoor");
                string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
                mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWindow") + clickExt;
                if (aperID == -1)
                {
                    mCmdStep = 1;
                    parentPlug.Raltalia.SetWallDisplayFilter(true);
                    SetHRBPickFilter();
                }
                else
                {
                    mModel = mPlugInHRB.Raltalia.ViewModell;
                    // mOrigPickedID starts as the aperture ID and is replaced by the wall ID
                    // through the ref argument below, while mAperID keeps the aperture.
                    mAperID = mOrigPickedID = aperID;
                    mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                    mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID);
                    SeldeNia.CommonHRB.TimberParams timberParams = mTimberFinder.GetTimberParams(mOrigPickedID);
                    mWallLength = timberParams.length;
                    InitializeDoorCollectionNEW();
                    mCmdStep = 2;
                    SetSecondStep();
                }

            }
            catch (Exception exp)
            {
                // Errors are logged and swallowed, so a failed construction still returns a
                // command whose step may not have advanced.
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// Batch constructor: loads the source door, stores the target IDs and flags, then calls
        /// SetSecondStep. Because mOpenDlg is false, the transfer to all targets runs before the
        /// constructor returns.
        /// </summary>
        internal CmdEditDoor(Plugin parentPlug, int sourceID, List<int> destID, bool changeWings, bool changeBoard, 
            bool changeBorderFront, bool changeDoorSlab, bool changeDimensionHeight, bool changeDimensionWidth,
            bool changePosition, int posVariant, bool changeParabet, bool changeLintel, 
            bool changeFreeLintel, bool changeFiller, bool changeSideStud, bool changeSideStudParabet,
            bool changeEnlarge, bool changeMaterial)
            : base(parentPlug, false)
        {
            try
            {
                if (mPlugInHRB == null) return;
                mOpenDlg = false;
                mCommandText = mPlugInHRB.GetStringFromResMan("EditDoor");
                string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
                mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWindow") + clickExt;

                mAperID = mOrigPickedID = sourceID;
                mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID);
                SeldeNia.CommonHRB.TimberParams timberParams = mTimberFinder.GetTimberParams(mOrigPickedID);
                mWallLength = timberParams.length;
                InitializeDoorCollectionNEW();
                // At this point mDoorCol holds only the source door; mDlg_Closed reloads it for
                // each target.
                sourceDoor = mDoorCol.GetItem(0) as SeldeNia.HrbWalls.Door;
                mDestID = destID;
                mChangeWings = changeWings;
                mChangeBoard = changeBoard;
                mChangeBorderFront = changeBorderFront;
                mChangeDoorSlab = changeDoorSlab;
                mChangeDimensionHeight = changeDimensionHeight;
                mChangeDimensionWidth = changeDimensionWidth;
                mChangePosition = changePosition;
                mPosVariant = posVariant;
                mChangeParabet = changeParabet;
                mChangeLintel = changeLintel;
                mChangeFreeLintel = changeFreeLintel;
                mChangeFiller = changeFiller;
                mChangeSideStud = changeSideStud;
                mChangeSideStudParabet = changeSideStudParabet;
                mChangeEnlarge = changeEnlarge;
                mChangeMaterial = changeMaterial;
                mCmdStep = 2;
                SetSecondStep();

            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        #endregion

        #region Nemetschek Erweiterung zum ändern der Tür

        /// <summary>
        /// With the first flag false this acts like the interactive constructor; otherwise it only
        /// stores DoorID, which SetFirstStep then uses in place of the mouse pick.
        /// </summary>
        public CmdEditDoor(bool isCalledFromNemetschek, Plugin parentPlug, NCTreeStructW NemeTree, int DoorID) : base(isCalledFromNemetschek, parentPlug, NemeTree)
        {
            if (mPlugInHRB == null) return;
            if (!isCalledFromNemetschek)
            {
                mCommandText = mPlugInHRB.GetStringFromResMan("EditDoor");
                string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
                mStepText1 = mPlugInHRB.GetStringFromResMan("SelectDoor") + clickExt;
                mCmdStep = 1;
                parentPlug.Raltalia.SetWallDisplayFilter(true);
                SetHRBPickFilter();
            }
            else
            {
                mNemePickedID = DoorID;
            }
        }

        /// <summary>
        /// Loads the stored door through SetFirstStep and, only if that reached step 2, shows the
        /// dialog modally, prefilled with the given position and size. Values are rounded to four
        /// decimals and placed in X and Z with Y zero, so 1.234567 becomes 1.2346. A negative width
        /// or height returns false without showing a dialog. mDlg_Closed is subscribed before
        /// ShowDialog, so it writes the door back when the dialog closes.
        /// </summary>
        public bool CoordinateEditingForNemetschek(double PosX, double PosZ, double Width, double Height)
        {
            SetFirstStep();
            if (mCmdStep != 2) return false;
            if (Width < 0 || Height < 0) return false;
            VecXYZ Position = new VecXYZ(Math.Round(PosX, 4), 0, Math.Round(PosZ, 4));
            VecXYZ DimDoor = new VecXYZ(Math.Round(Width, 4), 0, Math.Round(Height, 4));
            if (mDlg != null) mDlg.Dispose();
            mDlg = new SeldeNia.HRBForms.Apertures.CreateDoorDlg(true, mPlugInHRB,mProjectTree, mOrigPickedID, Position, DimDoor);
            InitDialogEvents();
            mDlg.Aperture = mDoorCol[0];
            // The clone is taken before the user edits, so it keeps the original values for the
            // later comparison.
            mOrgDoor = mDlg.Aperture.Clone();
            mDlg.Closed += new EventHandler(mDlg_Closed);
            mDlg.ShowDialog();
            if(mDlg.DialogResult != DialogResult.OK) return false;
            return true;
        }

        #endregion //Nemetschek Erweiterung zum ändern der Tür

        /// <summary>
        /// Resolves the current pick, or on the external-call path the stored door ID, to an
        /// aperture and its wall, then loads the door. A missing plugin or project tree calls
        /// SetStepsBack(2). A missing pick, a negative ID or an ID with no HRB wall returns quietly
        /// without reaching step 2.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // State from a previous door is cleared first, so every early return below leaves
                // no stale dialog or IDs.
                mOrigPickedID = -1;
                mViewWallId = -1;
                mDlg = null;
                mViewTree = null;
                if (mPlugInHRB == null) { SetStepsBack(2); return; }
                if (!IsCalledFromNemetschek)
                {
                    if (mProjectTree == null) { SetStepsBack(2); return; }
                    if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                }
                mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(mProjectTree, mPlugInHRB);
                if (!IsCalledFromNemetschek)
                    mOrigPickedID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                else
                    mOrigPickedID = mNemePickedID;
                if (mOrigPickedID < 0) return;
                // The aperture ID must be read from the original pick before
                // FindHRBWallFromPickedID replaces mOrigPickedID with the wall ID.
                mAperID = GetApertureIDFromPickedID(mOrigPickedID);
                if (!mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID)) return;
                SeldeNia.CommonHRB.TimberParams timberParams = mTimberFinder.GetTimberParams(mOrigPickedID);
                mWallLength = timberParams.length;
                InitializeDoorCollectionNEW();
                // Interactive use shows the dialog right away. The external path only sets step 2
                // and leaves showing the dialog to the caller.
                if (!IsCalledFromNemetschek)
                    SetSecondStep();
                else
                    mCmdStep = 2;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// With mOpenDlg false, this applies the batch transfer immediately. Otherwise it creates
        /// the modeless door dialog, keeps a clone of the loaded door in mOrgDoor and, on the
        /// interactive path, disables buttons and menus. The finally block of mDlg_Closed enables
        /// them again.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                if (!mOpenDlg)
                {
                    mDlg_Closed(null, null);
                    return;
                }
                // A dialog that already exists is reused, so calling this again does not create a
                // second dialog or subscribe the Closed handler twice.
                if (mDlg == null)
                {
                    mDlg = new SeldeNia.HRBForms.Apertures.CreateDoorDlg(mPlugInHRB, mOrigPickedID, true);
                    InitDialogEvents();
                    mDlg.Aperture = mDoorCol[0];
                    mOrgDoor = mDlg.Aperture.Clone();
                    ResetEvents();
                    mDlg.Closed += new EventHandler(mDlg_Closed);
                    mDlg.Show();
                }
                if (!IsCalledFromNemetschek)
                {
                    mPlugInHRB.Raltalia.AllowEscapeKey = true;
                    mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// A click in step 1 picks the door; a click in any later step calls SetStepsBack(40).
        /// </summary>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1: SetFirstStep(); return;
                default: break;
            }
            SetStepsBack(40);
        }
        /// <summary>
        /// Right-click only removes the highlight boxes; the step stays as it is.
        /// </summary>
        internal override void OnRightClick_Window()
        {
            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
        }
        /// <summary>
        /// While waiting for a pick, the component under the cursor is highlighted on each mouse
        /// move.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        PickParameter currPickObj = mPlugInHRB.Raltalia.currentPickedObj;
                        if (currPickObj != null) HighligthTheWall(currPickObj);
                        break;
                    default: break;
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        /// <summary>
        /// Picking admits only machine numbers 30001, 30003 and 30006. It excludes 10501, 10502,
        /// 41010 and the ranges 10000 to 10150, 80298 to 80598 and 40000 to 40008. The loop upper
        /// bounds are exclusive, so for example 10151 is not excluded.
        /// </summary>
        internal override void SetHRBPickFilter()
        {
            try
            {
                mModel = mPlugInHRB.Raltalia.ViewModell;
                mModel.mParameter.mPickTyp = BeaverDll.ePickTypes.AllObjects;
                mModel.mParameter.mPickFilter = new intCollection();
                mModel.mParameter.mUnPickFilter = new intCollection();
                mModel.mParameter.mUnPickFilter.Add(10501);
                mModel.mParameter.mUnPickFilter.Add(10502);
                for (int i = 10000; i < 10151; i++)
                {
                    mModel.mParameter.mUnPickFilter.Add(i);
                }
                for (int i = 80298; i < 80599; i++)
                {
                    mModel.mParameter.mUnPickFilter.Add(i);
                }

                mModel.mParameter.mUnPickFilter.Add(41010);
                for (int i = 40000; i < 40009; i++)
                    mModel.mParameter.mUnPickFilter.Add(i);

                mModel.mParameter.mPickFilter.Add(30001);
                mModel.mParameter.mPickFilter.Add(30003);
                mModel.mParameter.mPickFilter.Add(30006);
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// When the pick has no tree ID or model point, this only refreshes the boxes and returns
        /// false. Otherwise it highlights the component at the pick point, refreshes the boxes,
        /// deletes the boxes for that ID and returns true.
        /// </summary>
        private bool HighligthTheWall(BeaverDll.Common.PickParameter CurrPickObj)
        {
            try
            {
                if (CurrPickObj != null)
                {
                    int id = CurrPickObj.mCurrentTreeID;
                    VecXYZ pickPos = CurrPickObj.mCurModelPoint;
                    if (id < 0 || pickPos == null)
                    {
                        RefreshRaltaLiaBoxes();
                        return false;
                    }
                    HighlightComponent(BeaverDll.eBoxTypes.TransparetBoxMitKantenOhneBodenHell, pickPos, id);
                    RefreshRaltaLiaBoxes();
                    DeleteRaltaLiaBoxes(id);
                    return true;
                }
                return false;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return false;
            }
        }
        /// <summary>
        /// A null sender or a missing dialog selects the batch branch. For every ID in mDestID it
        /// repeats the load, copy and rebuild, then records all walls as one undo step. Otherwise
        /// the single door from the dialog is rebuilt into its wall.
        /// </summary>
        private void mDlg_Closed(object sender, EventArgs e)
        {
            try
            {
                #region Nemetschek Erweiterung
                if (mDlg == null || sender == null)
                {
                    // Each entry holds the rebuilt wall tree, the new wall ID, the original wall
                    // ID, the copy of the old wall and the timber finder, in the order
                    // MakeUndoReplaceObject receives them.
                    List<List<object>> allNeme = new List<List<object>>();
                    NCTreeStructW projectTree = mProjectTree;
                    for (int i = 0; i < mDestID.Count; i++)
                    {
                        // Each target overwrites mAperID, mOrigPickedID, mWallLength and mDoorCol,
                        // so after the loop they describe the last target.
                        mAperID = mOrigPickedID = mDestID[i];
                        mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                        mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID);
                        SeldeNia.CommonHRB.TimberParams timberParams = mTimberFinder.GetTimberParams(mOrigPickedID);
                        mWallLength = timberParams.length;
                        InitializeDoorCollectionNEW();
                        SeldeNia.HrbWalls.Door _door = mDoorCol.GetItem(0) as SeldeNia.HrbWalls.Door;
                        // Cloned before any value is copied, so IsNewExchangeToCreate below
                        // compares against the target's own original door.
                        mOrgDoor = _door.Clone();
                        #region unterscheiden welche Parameter Ziel ändern möchte
                        if (mChangeWings)
                        {
                            //die Elemente hinzufügen
                            _door.WingRows = sourceDoor.WingRows;
                            // If height or width is not copied, a single wing row is fitted to the
                            // door. The row takes the source height and each wing the target
                            // height. With equal row heights, each wing also gets an equal share
                            // of the width, so a width of 1800 with 2 wings gives 900 each. With
                            // several rows, both dimension flags are switched on so the source
                            // height and width are copied below, and they remain on for later
                            // targets.
                            if (!mChangeDimensionHeight || !mChangeDimensionWidth)
                            {
                                //die Höhe der Elemente auf die Höhe der Tür setzen
                                if (_door.WingRows.Count == 1)
                                {
                                    _door.WingRows[0].Height = sourceDoor.Height;
                                    for (int j = 0; j < _door.WingRows[0].Wings.Count; j++)
                                    {
                                        _door.WingRows[0].Wings[j].Height = _door.Height;
                                        if (_door.mUseSameWingRowHeight == true)
                                            _door.WingRows[0].Wings[j].Width = _door.Width / _door.WingRows[0].Wings.Count;
                                    }
                                }
                                else
                                {
                                    mChangeDimensionHeight = true;
                                    mChangeDimensionWidth = true;
                                }
                            }
                            _door.mUseSameWingRowHeight = sourceDoor.mUseSameWingRowHeight;
                            _door.CreatePlacardHorizontal = sourceDoor.CreatePlacardHorizontal;
                            _door.CreatePlacardVertical = sourceDoor.CreatePlacardVertical;
                        }
                        if (mChangeFrame)
                        {
                            //die Blendrahmen
                            _door.WithFrame = sourceDoor.WithFrame;
                            _door.mFrameCenter = sourceDoor.mFrameCenter;
                            _door.mFrameDisplacement = sourceDoor.mFrameDisplacement;
                            _door.mFrameHeight = sourceDoor.mFrameHeight;
                            _door.mFrameWidth = sourceDoor.mFrameWidth;
                        }
                        if (mChangeBorderFront)
                        {
                            //die Randverblendung
                            _door.mCreateBorder = sourceDoor.mCreateBorder;
                            _door.mCreateBIn = sourceDoor.mCreateBIn;
                            _door.mCreateBOut = sourceDoor.mCreateBOut;
                            _door.mBorderThick = sourceDoor.mBorderThick;
                            //die Vorsatzschale
                            _door.mCreateBorderFront = sourceDoor.mCreateBorderFront;
                            _door.mCreateBorderFrontOutside = sourceDoor.mCreateBorderFrontOutside;
                            _door.mCreateBorderFrontInside = sourceDoor.mCreateBorderFrontInside;
                            _door.mBorderFrontWidth = sourceDoor.mBorderFrontWidth;
                            _door.mBorderFrontWidthTop = sourceDoor.mBorderFrontWidthTop;
                            _door.mBorderFrontThick = sourceDoor.mBorderFrontThick;
                            _door.mBaseOnAttack = sourceDoor.mBaseOnAttack;
                        }
                        if (mChangeDoorSlab)
                        {
                            //die Türplatte
                            _door.mCreateDoorSlab = sourceDoor.mCreateDoorSlab;
                        }
                        if (mChangeBoard)
                        {
                            //die Setzbreite
                            _door.mCreateBoard = sourceDoor.mCreateBoard;
                            _door.mBoardThick = sourceDoor.mBoardThick;
                            _door.mBoardOverhang = sourceDoor.mBoardOverhang;
                        }
                        // Dimensions are copied before the position block, so variant 1 below
                        // subtracts the already updated height.
                        if (mChangeDimensionHeight) _door.Height = sourceDoor.Height;
                        if (mChangeDimensionWidth) _door.Width = sourceDoor.Width;
                        //Position
                        if (mChangePosition)
                        {
                            _door.FixParapetHeight = sourceDoor.FixParapetHeight;
                            // Example for variant 1: a source parapet of 2100 and a target height
                            // of 2000 give a target parapet of 100.
                            if (mPosVariant == 0) _door.Parapet = sourceDoor.Parapet;
                            else if (mPosVariant == 1) _door.Parapet = sourceDoor.Parapet - _door.Height;
                        }
                        if (mChangeParabet)
                        {
                            _door.ParabetWidth = sourceDoor.ParabetWidth;
                            _door.ParabetCnt = sourceDoor.ParabetCnt;
                        }
                        if (mChangeFreeLintel)
                        {
                            _door.FreeLintelAbove = sourceDoor.FreeLintelAbove;
                            _door.FreeLintelOutside = sourceDoor.FreeLintelOutside;
                            _door.FreeLintelCnt = sourceDoor.FreeLintelCnt;
                            _door.FreeLintelHeight = sourceDoor.FreeLintelHeight;
                            _door.FreeLintelWidth = sourceDoor.FreeLintelWidth;
                            _door.mLintelFromWall = sourceDoor.mLintelFromWall;
                        }
                        if (mChangeLintel)
                        {
                            _door.LintelWidth = sourceDoor.LintelWidth;
                            _door.LintelCnt = sourceDoor.LintelCnt;
                        }
                        if (mChangeFiller)
                        {
                            _door.FillerWidth = sourceDoor.FillerWidth;
                            _door.FillerCnt = sourceDoor.FillerCnt;
                        }
                        if (mChangeSideStud)
                        {
                            _door.SideStudWidth = sourceDoor.SideStudWidth;
                            _door.SideStudCnt = sourceDoor.SideStudCnt;
                        }
                        if (mChangeSideStudParabet)
                        {
                            _door.SideStudParabetWidth = sourceDoor.SideStudParabetWidth;
                            _door.SideStudParabetCnt = sourceDoor.SideStudParabetCnt;
                        }
                        if (mChangeEnlarge)
                        {
                            _door.mEnlargements = sourceDoor.mEnlargements;
                        }
                        if (mChangeMaterial)
                        {
                            _door.mMaterialBoard = sourceDoor.mMaterialBoard;
                            _door.mMaterialBorder = sourceDoor.mMaterialBorder;
                            _door.mMaterialFrame = sourceDoor.mMaterialFrame;
                        }
                        #endregion
                        // The collection is rebuilt to hold only the modified target door, which
                        // InsertDoorIntoTreeNEW reads.
                        mDoorCol = new SeldeNia.HrbWalls.DoorCollection();
                        mDoorCol.Add(_door);
                        if (!IsCalledFromNemetschek)
                        {
                            mPlugInHRB.Raltalia.ViewModell.ClearBoxes();
                            // The old wall subtree is copied before anything changes, so the undo
                            // can restore it.
                            mOriPartTree = new NCTreeStructW(false);
                            mOriPartTree.BOUGH_InsertNode(0, true, mProjectTree, mOrigPickedID, true);
                        }
                        bool isNew = true;
                        // Without mOrgDoor every target counts as a new exchange; on this path the
                        // third argument is always false.
                        if (mOrgDoor != null) isNew = _door.IsNewExchangeToCreate(mOrgDoor, mPlugInHRB, false);
                        int allNeme_hasIt = -1;
                        // If two consecutive targets resolve to the same wall, the new door is
                        // inserted into the wall tree already collected, and that entry is
                        // updated. This keeps the undo from holding two separate replacements of
                        // the same wall. mProjectTree holds that wall tree only until the
                        // exchange below is realised in it, then the project tree again.
                        if (allNeme.Count > 0)
                        {
                            // The second field of the last entry is the original wall ID, stored
                            // as an object, hence the parse.
                            int changeID = int.Parse(allNeme[allNeme.Count - 1][1].ToString());
                            if (changeID == mOrigPickedID)
                            {
                                mProjectTree = allNeme[allNeme.Count - 1][0] as NCTreeStructW;
                                mProjectTree = InsertDoorIntoTreeNEW(mOrigPickedID, mAperCnt, mProjectTree, false, false, isNew);
                                allNeme[allNeme.Count - 1][0] = mProjectTree;
                                allNeme_hasIt = changeID;
                            }
                        }
                        // The exchange is realised in the tree mProjectTree currently points to,
                        // before the wall is rebuilt from it.
                        if (isNew) RealiceNewExchange(mProjectTree, mOrigPickedID, mAperCnt, null);
                        mProjectTree = projectTree;
                        if (!IsCalledFromNemetschek)
                        {
                            // A wall that was already updated in the last entry is not added
                            // again; otherwise the rebuilt wall is collected for the shared undo.
                            if (allNeme_hasIt == -1)
                                allNeme.Add(new List<object>() {
                                    InsertDoorIntoTreeNEW(mOrigPickedID, mAperCnt, mProjectTree, false, false, isNew),
                                        mNewWallID, mOrigPickedID, mOriPartTree, mTimberFinder });
                        }
                        else
                            mProjectTree.BOUGH_Replace(mOrigPickedID,
                                InsertDoorIntoTreeNEW(mOrigPickedID, mAperCnt, mProjectTree, false, false, isNew), mNewWallID);
                    }
                    // All collected walls become a single undo step labelled with the EditDoor
                    // text.
                    if (allNeme.Count > 0)
                        MakeUndoReplaceObject(allNeme,
                            mPlugInHRB.GetStringFromResMan("EditDoor"), false, false);
                    return;
                }
                #endregion
                // Cancel or a missing aperture discards the edit. The interactive path clears the
                // highlights and returns to step 1 for the next pick.
                if (mDlg.Aperture == null || mDlg.DialogResult == DialogResult.Cancel)
                {
                    if (!IsCalledFromNemetschek)
                    {
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        mCmdStep = 1;
                        ShowCommandAndStatus();
                    }
                    return;
                }
                bool new_Exchange = true;
                // The flag passed to IsNewExchangeToCreate is false only when the parent of
                // machine number 41010 has exactly one client in the range 40000 to 40009 and that
                // client has machine number 40007; in every other case it is true. Without
                // mOrgDoor, new_Exchange stays true.
                if (mOrgDoor != null)
                {
                    int _parent = mProjectTree.NODE_FindParent(mAperID, 41010);
                    longArrayW portalID = mProjectTree.NODE_GetClientIDs(_parent, 40000, 40009);
                    if (portalID.Count == 1)
                    {
                        if (mProjectTree.NODE_GetMachineNumber(portalID.ItemVal(0)) == 40007)
                            new_Exchange = mDlg.Aperture.IsNewExchangeToCreate(mOrgDoor, mPlugInHRB, false);
                        else
                            new_Exchange = mDlg.Aperture.IsNewExchangeToCreate(mOrgDoor, mPlugInHRB, true);
                    }
                    else new_Exchange = mDlg.Aperture.IsNewExchangeToCreate(mOrgDoor, mPlugInHRB, true);
                }
                // The dialog's door replaces the collection, so InsertDoorIntoTreeNEW builds the
                // wall from the edited values.
                mDoorCol = new SeldeNia.HrbWalls.DoorCollection();
                mDoorCol.Add(mDlg.Aperture);
                ResetDialogEvents();
                if (!IsCalledFromNemetschek)
                {
                    mPlugInHRB.Raltalia.ViewModell.ClearBoxes();
                    mOriPartTree = new NCTreeStructW(false);
                    mOriPartTree.BOUGH_InsertNode(0, true, mProjectTree, mOrigPickedID);
                }
                if (new_Exchange) RealiceNewExchange(mProjectTree, mOrigPickedID, mAperCnt, null);
                NCTreeStructW newParts = InsertDoorIntoTreeNEW(mOrigPickedID, mAperCnt, mProjectTree, false, true, new_Exchange);
                // A null result leaves the tree and the step unchanged, but the finally block
                // still restores the interface.
                if (newParts == null) return;
                if (!IsCalledFromNemetschek)
                {
                    int lastID = mOriPartTree.GetLastID();
                    // The interactive path records the replacement as an undo step and returns to
                    // step 1, ready for another door.
                    MakeUndoReplaceObject(newParts, mNewWallID, mOrigPickedID, mOriPartTree, mPlugInHRB.GetStringFromResMan("EditDoor"), mTimberFinder, false, false);
                    mCmdStep = 1;
                    ShowCommandAndStatus();
                }
                else
                    mProjectTree.BOUGH_Replace(mOrigPickedID, newParts, mNewWallID);

            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, but only on the
                // interactive path with a dialog. Removing the handler with a new delegate works
                // because delegates to the same method on the same object compare equal.
                if (!IsCalledFromNemetschek && mDlg != null)
                {
                    mDlg.Closed -= new EventHandler(mDlg_Closed);
                    InitEvents();
                    mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                    mPlugInHRB.Raltalia.AllowEscapeKey = true;
                    mPlugInHRB.CheckButtonLicense();
                    mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                    mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                }
            }
        }

        /// <summary>
        /// Loads the door at mAperID from mProjectTree into a new one-item mDoorCol. If the node
        /// cannot be made current or its machine number is not 30003, it returns early and mDoorCol
        /// keeps its previous contents. mAperCnt is filled through GetAttributes as a side effect.
        /// </summary>
        private void InitializeDoorCollectionNEW()
        {
            try
            {
                NCTreeStructW projTree = mProjectTree;
                if (!projTree.NODE_SetAsCurrent(mAperID)) return;
                int machineNumber = projTree.NODE_GetMachineNumber();
                if (machineNumber != 30003) return;
                int hrbWallPartID = projTree.NODE_GetParentID();
                double logicalApertureMoveX = GetLogicalApertureMoveXInWall(hrbWallPartID, projTree);
                double logicalApertureXPos = 0d;
                double wallYDim = 0d;
                bool viewInTheMM = false;
                mTimberFinder.GetAttributes(ref mAperCnt, ref logicalApertureXPos, ref wallYDim, ref viewInTheMM, mAperID);
                double moveX_InMM = 0d, moveY_InMM = 0d;
                mTimberFinder.GetPointMovements(ref moveX_InMM, ref moveY_InMM, mAperID);
                projTree.NODE_SetAsCurrent(mAperID);
                mDoorCol = new HrbWalls.DoorCollection();
                HrbWalls.Door tmpDoor = new HrbWalls.Door();
                tmpDoor.SetApertureValuesFromTree(mProjectTree, mAperID, mTimberFinder, mPlugInHRB, true);
                mDoorCol.AddAperture(tmpDoor);

            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// Returns true only when the node's AperCount attribute parses to mAperCnt. A missing node
        /// or attribute gives false, and a non-numeric value throws, is logged and also gives
        /// false.
        /// </summary>
        private bool HasTheSameAperCount(int timberID)
        {
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(timberID)) return false;
                AttributeW aperC = mProjectTree.NODE_AttribGet("AperCount");
                if (aperC == null) return false;
                int val = int.Parse(aperC.cVal);
                if (val == mAperCnt) return true;
                return false;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return false;
            }
        }
    }
}

/*
 * Edits an existing window opening in a wall held in an NCTreeStructW, either through the window
 * dialog or, in batch mode, by copying chosen property groups from one source window onto a list
 * of target openings. A constructor sets the step texts and either waits for a pick in step 1 or
 * loads the given opening at once. SetFirstStep turns the picked tree ID into an aperture ID and a
 * wall ID, and InitializeWindowCollectionNEW reads that opening into a single Window in mWinCol.
 * SetSecondStep then opens CreateWindowDlg, or calls mDlg_Closed directly when no dialog is
 * wanted. mDlg_Closed writes the edited window back into the tree and records undo. The methods
 * share mAperID, mOrigPickedID, mAperCnt, mWinCol, mOrgWin and mProjectTree, so each step depends
 * on the fields the step before it filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll;
using BeaverDll.Common;
using SeldeNia.HrbCommands.Create;
using SeldeNia.HrbWalls;
using SeldeNia.CommonHRB;
using MCppLink;
using SeldeNia.HRBForms.Apertures;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Uses the dialog, dialog events and tree insertion calls of CmdCreateWindow (CreateWindowDlg,
    /// InsertWindowIntoTreeNEW, RealiceNewExchange). Its step methods load an opening that already
    /// exists instead of placing a new one, and the result replaces the old wall subtree.
    /// </summary>
    public class CmdEditWindow:CmdCreateWindow  // Klasse zum Öffnen und editieren (bearbeiten) eines Fensters
    {
        /// <summary>
        /// Opening count read from the tree by GetAttributes in InitializeWindowCollectionNEW. It
        /// is passed to InsertWindowIntoTreeNEW and RealiceNewExchange, and compared in
        /// FindFillerAndTrimmerMeasureOLD and HasTheSameAperCount, so it must be loaded before any
        /// of these run.
        /// </summary>
        private int mAperCnt = 0;
        /// <summary>
        /// When false, SetSecondStep shows no dialog and calls mDlg_Closed(null, null), which takes
        /// the batch branch over mDestID.
        /// </summary>
        private bool mOpenDlg = true;
        /// <summary>
        /// Copy of the wall subtree taken before the change. It is handed to the undo object so
        /// that the old elements can be restored.
        /// </summary>
        private NCTreeStructW mOriPartTree = null;
        /// <summary>
        /// Window read from sourceID by the batch constructor. mDlg_Closed copies the selected
        /// property groups from it onto every target.
        /// </summary>
        private Window mSourceWin = null;
        /// <summary>
        /// Target opening IDs for the batch branch. It starts empty, so a command built with
        /// openDlg = false through the second constructor runs the batch loop zero times and
        /// records no undo.
        /// </summary>
        private List<int> mDestID = new List<int>();
        /// <summary>
        /// Each mChange... flag turns on one group of properties that mDlg_Closed copies from
        /// mSourceWin to each target. All of them start false, and only the batch constructor sets
        /// them.
        /// </summary>
        private bool mChangeWings = false;
        private bool mChangeBoard = false;
        private bool mChangeBorderFront = false;
        private bool mChangeSlab = false;
        private bool mChangeDimensionHeight = false;
        private bool mChangeDimensionWidth = false;
        private bool mChangePosition = false;
        /// <summary>
        /// Read only when mChangePosition is set. A value of 0 copies the parapet, 1 keeps the tops
        /// of the windows level, and any other value copies only FixParapetHeight.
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
        /// <summary>
        /// Clone of the window as it was before editing. IsNewExchangeToCreate compares the edited
        /// window with it to decide whether RealiceNewExchange runs. When it is null, an exchange
        /// is always made.
        /// </summary>
        private Window mOrgWin = null;

        #region Constructors
        // ------------------------------------------------------
        // ----------------  KONSTRUKTOREN ----------------------
        // ------------------------------------------------------
        // Standard-Kontruktor, wird von der NemRibbonBar aufgerufen

        public CmdEditWindow(Plugin parentPlug)
            : base(parentPlug)
        {
            // Without the plugin no step text or pick filter is set, and the command stays
            // uninitialised.
            if (this.mPlugInHRB == null)
                return;

            this.mCommandText = this.mPlugInHRB.GetStringFromResMan("EditWindow");
            string clickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWindow") + clickExt;
            // Step 1 waits for a click. The wall display filter and the pick filter limit what the
            // user can pick to the types listed in SetHRBPickFilter.
            this.mCmdStep = 1;
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            this.SetHRBPickFilter();
        }

        /// <summary>
        /// Konstruktor zum editieren (bearbeiten) eines vorhandenen Fensters
        /// </summary>
        /// <param name="parentPlug">Hostfenster für Parameterübergabe</param>
        /// <param name="aperID">ID (Nr) des zu editierenden Fensters</param>
        internal CmdEditWindow(Plugin parentPlug, int aperID, bool openDlg = true)
            : base(parentPlug, false)
        {
            try
            {
                // Returns with mOpenDlg still true and no step set.
                if (this.mPlugInHRB == null)
                    return;
                // With false, SetSecondStep below skips the dialog. With the empty mDestID, the
                // batch branch then changes nothing.
                this.mOpenDlg = openDlg;

                this.mCommandText = this.mPlugInHRB.GetStringFromResMan("EditWindow");
                string clickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
                this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWindow") + clickExt;
                this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("AssertSelektion") + clickExt;
                // An ID of -1 means no opening is given yet, so the command starts in pick mode
                // like the standard constructor.
                if (aperID == -1)
                {
                    this.mCmdStep = 1;
                    parentPlug.Raltalia.SetWallDisplayFilter(true);
                    this.SetHRBPickFilter();
                }
                else
                {
                    // The order matters here. mAperID keeps the opening ID, while
                    // FindHRBWallFromPickedID rewrites mOrigPickedID to the wall ID, whose timber
                    // length becomes mWallLength. InitializeWindowCollectionNEW needs mAperID and
                    // mTimberFinder set first.
                    this.mModel = this.mPlugInHRB.Raltalia.ViewModell;
                    this.mAperID = this.mOrigPickedID = aperID;
                    this.mTimberFinder = new TimberFinderFromTree(this.mPlugInHRB.Raltalia.getNCTreeStruct, this.mPlugInHRB);
                    this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID);
                    TimberParams mainTimberParms = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                    this.mWallLength = mainTimberParms.length;
                    this.InitializeWindowCollectionNEW();
                    // Step 2 is set before SetSecondStep, so the dialog opens (or the batch runs)
                    // directly, with no pick in between.
                    this.mCmdStep = 2;
                    // Dialog gleich öffnen
                    this.SetSecondStep();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The command can therefore exist with only
                // part of its fields set.
                Globals.AddError(ex);
            }
        }
        
        /// <summary>
        /// Konstruktor zum editieren (bearbeiten) eines vorhandenen Fensters ohne GUI
        /// </summary>
        /// <param name="parentPlug">Hostfenster für Parameterübergabe</param>
        /// <param name="sourceID">ID (Nr) des zu bearbeitenden Fensters</param>
        internal CmdEditWindow(Plugin parentPlug, int sourceID, List<int> destID, bool changeWings, bool changeBoard, bool changeBorderFront, bool changeSlab,
            bool changeDimensionHeight, bool changeDimensionWidth, bool changePosition, int posVariant, bool changeParabet, bool changeLintel,
            bool changeFreeLintel, bool changeFiller, bool changeSideStud, bool changeSideStudParabet, bool changeEnlarge, bool changeMaterial)
            : base(parentPlug, false)
        {
            try
            {
                if (this.mPlugInHRB == null) return;
                // Forcing false makes SetSecondStep below run the batch branch of mDlg_Closed
                // instead of showing a dialog.
                this.mOpenDlg = false;

                this.mCommandText = this.mPlugInHRB.GetStringFromResMan("EditWindow");
                string clickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
                this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWindow") + clickExt;
                // The source opening is loaded the same way as in the single-edit constructor: the
                // opening ID is kept and mOrigPickedID becomes the wall ID.
                this.mAperID = this.mOrigPickedID = sourceID;

                // Daten aus dem NCTree holen
                this.mTimberFinder = new TimberFinderFromTree(this.mPlugInHRB.Raltalia.getNCTreeStruct, this.mPlugInHRB);
                this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID);
                TimberParams mainTimberParms = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                this.mWallLength = mainTimberParms.length;
                this.InitializeWindowCollectionNEW();

                // Takes the loaded source window. mDlg_Closed rebuilds mWinCol for every target,
                // so the source must be kept in its own field now.
                this.mSourceWin = this.mWinCol.GetItem(0) as Window;
                // The caller's list is stored as given, and the loop in mDlg_Closed reads it by
                // index.
                this.mDestID = destID;
                this.mChangeWings = changeWings;
                this.mChangeSlab = changeSlab;
                this.mChangeBoard = changeBoard;
                this.mChangeBorderFront = changeBorderFront;
                this.mChangeDimensionHeight = changeDimensionHeight;
                this.mChangeDimensionWidth = changeDimensionWidth;
                this.mChangePosition = changePosition;
                this.mPosVariant = posVariant;
                this.mChangeParabet = changeParabet;
                this.mChangeLintel = changeLintel;
                this.mChangeFiller = changeFiller;
                this.mChangeFreeLintel = changeFreeLintel;
                this.mChangeSideStud = changeSideStud;
                this.mChangeSideStudParabet = changeSideStudParabet;
                this.mChangeEnlarge = changeEnlarge;
                this.mChangeMaterial = changeMaterial;
                // The whole batch runs inside this constructor: SetSecondStep calls mDlg_Closed,
                // which edits every ID in mDestID and records undo before the constructor returns.
                this.mCmdStep = 2;
                // Dialog gleich öffnen
                this.SetSecondStep();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Konstruktor für den Aufruf innerhalb von Nemetschek
        /// </summary>
        /// <param name="isCalledFromNemetschek">Angabe ob der Aufruf aus Nemetschek kommt</param>
        /// <param name="parentPlug">Hostfenster für Parameterübergabe</param>
        /// <param name="NemeTree">Der von Nemetschek mitgebrachte NCTree als Voraussetzung für die   
        ///                        Bestimmung aller anderen "Nicht-Positions-Parameter" des Fensters</param>
        /// <param name="WinID">Id des auszuwertenden Fensters im übergebenen NCTree</param>
        public CmdEditWindow(bool isCalledFromNemetschek, Plugin parentPlug, NCTreeStructW NemeTree, int WinID)
            : base(isCalledFromNemetschek, parentPlug, NemeTree)
        {
            if (this.mPlugInHRB == null)
                return;

            // Without the external-call flag, this behaves like the standard constructor and waits
            // for a pick.
            if (!isCalledFromNemetschek)
            {
                this.mCommandText = this.mPlugInHRB.GetStringFromResMan("EditWindow");
                string clickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
                this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWindow") + clickExt;
                this.mCmdStep = 1;
                parentPlug.Raltalia.SetWallDisplayFilter(true);
                this.SetHRBPickFilter();
            }
            else
            {
                // Stored so that SetFirstStep uses this ID instead of the current pick.
                this.mNemePickedID = WinID;
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Wird aufgerufen, wenn aus nemetschek ein Fenster editiert werden soll
        /// </summary>
        /// <param name="PosX">Fensterversatz in X-Richtung</param>
        /// <param name="PosZ">Fensterversatz in Z-Richtung</param>
        /// <param name="Width">Breite des Fensters</param>
        /// <param name="Height">Höhe des Fensters</param>
        /// <returns>danach muss WinColl abgefragt werden</returns>
        public bool CoordinateEditingForNemetschek(double PosX, double PosZ, double Width, double Height)
        {
            // SetFirstStep loads the opening from mNemePickedID. mCmdStep becomes 2 only if the
            // opening and its wall were found, so a failed load returns false here.
            this.SetFirstStep();
            if (this.mCmdStep != 2)
                return false;
            // Negative sizes are rejected. A width or height of 0 passes.
            if (Width < 0 || Height < 0)
                return false;

            // Positions and sizes are rounded to four decimals, and Y is set to 0. Example: PosX
            // 1.234567 becomes 1.2346.
            VecXYZ pos = new VecXYZ(System.Math.Round(PosX, 4), 0.0, System.Math.Round(PosZ, 4));
            VecXYZ size = new VecXYZ(System.Math.Round(Width, 4), 0.0, System.Math.Round(Height, 4));

            if (this.mDlg != null)
                this.mDlg.Dispose();

            // This dialog overload receives the project tree, the wall ID and the given position
            // and size, unlike the one in SetSecondStep.
            this.mDlg = new CreateWindowDlg(true, this.mPlugInHRB, this.mProjectTree, mOrigPickedID, pos, size);
            this.InitDialogEvents();
            this.mDlg.Aperture = this.mWinCol[0];
            // The clone is taken before the user edits, so mDlg_Closed can detect whether the edit
            // needs a new exchange.
            this.mOrgWin = this.mDlg.Aperture.Clone();
            this.mDlg.Closed += new EventHandler(mDlg_Closed);
            // ShowDialog is modal. The Closed handler, mDlg_Closed, writes the result into
            // mProjectTree before this method goes on.
            this.mDlg.ShowDialog();
            // A true result means the dialog was confirmed and mWinCol holds the edited window.
            if (this.mDlg.DialogResult == DialogResult.Cancel)
                return false;

            return true;
        }
        #endregion

        #region Gemeinsame Methoden CmdCreateWindow und CmdEditWindow
        /// <summary>
        /// Legt die Daten des ersten Schrittes fest 
        /// (Pickfilter, MousePointer, CommandText, 1.StepText)
        /// 
        /// </summary>
        /// <remarks>Siehe auch <see cref="CmdCreateWindow.SetFirstStep"/></remarks>
        internal override void SetFirstStep()
        {
            try
            {
                // IDs are reset first, so any early return below leaves them at -1 instead of
                // keeping the previous pick.
                this.mOrigPickedID = -1;
                this.mViewWallId = -1;

                // Variablen löschen (liste, etc.)
                this.mDlg = null;
                this.mViewTree = null;

                // Without the plugin, or (in interactive mode) without a project tree, the command
                // steps back instead of loading.
                if (this.mPlugInHRB == null)
                {
                    this.SetStepsBack(2);
                    return;
                }


                if (!this.IsCalledFromNemetschek)
                {
                    if (this.mProjectTree == null)
                    {
                        this.SetStepsBack(2);
                        return;
                    }

                    // No pick yet, so the command stays in step 1 and nothing changes.
                    if (this.mPlugInHRB.Raltalia.currentPickedObj == null)
                        return;  // noch alles unverändert...
                }
                // A new finder is built on each call, over the project tree as it is now.
                this.mTimberFinder = new TimberFinderFromTree(this.mProjectTree, this.mPlugInHRB);

                // The interactive mode takes the picked tree node. The external mode takes the ID
                // stored by its constructor.
                if (!this.IsCalledFromNemetschek)
                    this.mOrigPickedID = this.mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                else
                    this.mOrigPickedID = this.mNemePickedID;
                
                // A negative ID means nothing usable was picked.
                if (this.mOrigPickedID < 0)
                    return;
                
                // The aperture ID must be derived before the next call, because
                // FindHRBWallFromPickedID replaces mOrigPickedID with the wall ID.
                this.mAperID = this.GetApertureIDFromPickedID(this.mOrigPickedID);

                // If no wall is found above the pick, the method returns and the step stays
                // unchanged.
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID))
                    return;

                // .. einen Pfosten gefunden und ID nachkorrigiert...
                TimberParams mainTimberParms = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                this.mWallLength = mainTimberParms.length;
                // Needs mAperID, mTimberFinder and mAperCnt's source node from the lines above.
                this.InitializeWindowCollectionNEW();

                // Interactive use opens the dialog now. External use only marks step 2, and
                // CoordinateEditingForNemetschek then builds its own modal dialog.
                if (!this.IsCalledFromNemetschek)
                    this.SetSecondStep();
                else
                    this.mCmdStep = 2;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Legt die Daten des zweiten Schrittes fest (Dialog öffnen, Pickfilter, MousePointer, 
        /// CommandText, 1.StepText, 2.StepText)
        /// </summary>
        /// <remarks>Siehe auch <see cref="CmdCreateWindow.SetSecondStep"/></remarks>
        internal override void SetSecondStep()
        {
            try
            {
                // Batch or no-dialog mode: a null sender routes mDlg_Closed into the branch that
                // processes mDestID.
                if (!this.mOpenDlg)
                {
                    this.mDlg_Closed(null, null);
                    return;
                }

                // The dialog is created only once. A repeated call with mDlg set only re-disables
                // the host UI.
                if (this.mDlg == null)
                {
                    this.mDlg = new CreateWindowDlg(this.mPlugInHRB, this.mOrigPickedID, true);
                    this.InitDialogEvents();
                    this.mDlg.Aperture = this.mWinCol[0];
                    // Snapshot taken before the user can edit, for the exchange check in
                    // mDlg_Closed.
                    this.mOrgWin = this.mDlg.Aperture.Clone();
                    this.mDlg.Closed += new EventHandler(mDlg_Closed);
                    ResetEvents();
                    // Show is non-modal and returns at once. The edit is finished later in
                    // mDlg_Closed when the dialog closes.
                    this.mDlg.Show();
                }
                if (!this.IsCalledFromNemetschek)
                {
                    // Host buttons stay disabled while the dialog is open. The finally block of
                    // mDlg_Closed enables them again.
                    this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
                    // Damit "ESC" auch im Dialog sofort zum Start-Menu zurück kommt
                    this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region 1. Schritt  Event-Handler (alle in einer Methode)
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // A click in step 1 loads the picked opening. A click in any other step steps the
            // command back.
            switch (this.mCmdStep)
            {
                case 1:
                    this.SetFirstStep();
                    break;
                default:
                    this.SetStepsBack(40);
                    break;
            }
        }

        internal override void OnRightClick_Window()
        {
            // Removes the highlight boxes drawn by HighligthTheWall.
            this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                // Highlighting runs only while the user is picking, in step 1.
                switch (this.mCmdStep)
                {
                    case 1:
                        PickParameter currPickObj = this.mPlugInHRB.Raltalia.currentPickedObj; // dann IDs
                        if (currPickObj != null)
                            this.HighligthTheWall(currPickObj);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Initialisiert die für das erzeugen notwendigen Daten (alle), NEUE Variante
        /// </summary>
        private void InitializeWindowCollectionNEW()
        {
            try
            {
                // Reads from mProjectTree, so the tree must be set and must contain mAperID.
                NCTreeStructW tree = this.mProjectTree;

                // If the node cannot be made current, or its machine number is not 30002, the
                // method returns and mWinCol keeps its previous value.
                if (!tree.NODE_SetAsCurrent(this.mAperID))
                    return;
                int machNumber = tree.NODE_GetMachineNumber();
                if (machNumber != 30002)
                    return;

                // Attribute holen
                double tempWidth = 0.0;
                double tempHeight = 0.0;
                bool tempParapet = false;
                // Fills the field mAperCnt as well as the attribute width and height, which are
                // used as fallbacks below.
                this.mTimberFinder.GetAttributes(ref this.mAperCnt, ref tempWidth, ref tempHeight, ref tempParapet, this.mAperID);

                // Lage
                double xMove = 0.0;
                double yMove = 0.0;
                this.mTimberFinder.GetPointMovements(ref xMove, ref yMove, this.mAperID);

                // konzeptionelle Lage
                int partItemID = tree.NODE_GetParentID();
                double concReferenceX = this.GetLogicalApertureMoveXInWall(partItemID, tree);

                // The opening is made current again before the Window reads its values from the
                // tree.
                tree.NODE_SetAsCurrent(this.mAperID);

                // The collection always holds exactly one window, and callers read it as item 0.
                this.mWinCol = new WindowCollection();
                Window win = new Window();
                win.SetApertureValuesFromTree(this.mProjectTree, this.mAperID, this.mTimberFinder, this.mPlugInHRB, true);
                // A width read from the tree below 0.1 is replaced by the attribute width.
                // Example: a tree value of 0 and an attribute of 1.01 give 1.01.
                if (win.Width < 0.1)
                {
                    win.Width = tempWidth;
                }
                this.mWinCol.AddAperture(win);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Initialisiert die für das Erzeugen notwendigen Daten, alte Variante
        /// </summary>
        private void InitializeWindowCollectionOLD()
        {
            try
            {
                // Counterpart of InitializeWindowCollectionNEW for openings with machine number
                // 30001. It builds the position from the wall offset and the opening offset.
                if (!this.mProjectTree.NODE_SetAsCurrent(this.mAperID))
                    return;
                int machNumber = this.mProjectTree.NODE_GetMachineNumber();
                if (machNumber != 30001)
                    return;

                // Lage der Wand
                int wallID = this.mProjectTree.NODE_FindParent(this.mAperID, 40000, 40009);
                double wallMoveX = 0.0;
                double wallMoveY = 0.0;
                double wallMoveZ = 0.0;
                this.mTimberFinder.GetPointMovements(ref wallMoveX, ref wallMoveY, ref wallMoveZ, wallID);

                // Attribute holen
                double tempWidth = 0.0;
                double tempHeight = 0.0;
                bool tempParapet = true;
                this.mTimberFinder.GetAttributes(ref this.mAperCnt, ref tempWidth, ref tempHeight, ref tempParapet, this.mAperID);

                // Lage der Öffnung
                double aperMoveX = 0.0;
                double aperMoveY = 0.0;
                double aperMoveZ = 0.0;
                this.mTimberFinder.GetPointMovements(ref aperMoveX, ref aperMoveY, ref aperMoveZ, this.mAperID);

                this.mWinCol = new WindowCollection();
                Window win = new Window();
                this.mWinCol.AddAperture(win);
                this.mWinCol[0].Height = tempHeight;
                this.mWinCol[0].Width = tempWidth;
                // Positions are added up. Example: wall X 2.0 and opening X 0.5 give
                // PositionInWall 2.5. The parapet uses the opening's Y with the wall's Z.
                this.mWinCol[0].PositionInWall = aperMoveX + wallMoveX;
                this.mWinCol[0].Parapet = aperMoveY + wallMoveZ;
                // Needs mWinCol[0] and mAperCnt, both set just above.
                this.FindFillerAndTrimmerMeasureOLD();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Findet die Sturzdaten eines zu editierenden Fensters, ehemals Fenster
        /// </summary>
        private void FindFillerAndTrimmerMeasureOLD()
        {
            try
            {
                // Vorhandene Pfosten finden
                longArrayW foundTimbers = this.mTimberFinder.GetTimbers(this.mOrigPickedID, 40001);
                if (foundTimbers == null)
                    return;

                if (foundTimbers.Count < 1)
                    return;

                int aperWingsGroupID = foundTimbers.ItemVal(0);
                longArrayW tempFoundTimbers = this.mTimberFinder.GetTimbers(aperWingsGroupID, 30001);
                if (tempFoundTimbers == null)
                    return;

                if (tempFoundTimbers.Count < 1)
                    return;

                // Each part whose opening count equals mAperCnt supplies values. If several match,
                // the last one overwrites the earlier ones.
                for (int aktPartsCnt = 0; aktPartsCnt < tempFoundTimbers.Count; aktPartsCnt++)
                {
                    int aktAperPartsID = tempFoundTimbers.ItemVal(aktPartsCnt);
                    int aperCnt = -1;
                    double width = 0;
                    double height = 0;
                    bool parapet = true;
                    this.mTimberFinder.GetAttributes(ref aperCnt, ref height, ref width, ref parapet, aktAperPartsID);
                    if (aperCnt == this.mAperCnt)
                    {
                        NCTreeStructW tempTree = this.mProjectTree;

                        // The height of the first 10124 timber under the matching part becomes
                        // FillerWidth.
                        longArrayW foundTempTimbers = this.mTimberFinder.GetTimbers(aktAperPartsID, 10124);
                        if (foundTempTimbers != null && foundTempTimbers.Count > 0)
                        {
                            TimberParams mainTimberParms = this.mTimberFinder.GetTimberParams(foundTempTimbers.ItemVal(0));
                            this.mWinCol[0].FillerWidth = mainTimberParms.height;
                        }
                        // Sonderausstattung Parabetwidth
                        foundTempTimbers = this.mTimberFinder.GetTimbers(aktAperPartsID, 10125);
                        if (foundTempTimbers != null && foundTempTimbers.Count > 0)
                        {
                            TimberParams mainTimberParms = this.mTimberFinder.GetTimberParams(foundTempTimbers.ItemVal(0));
                            this.mWinCol[0].ParabetWidth = mainTimberParms.height;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Benutzung der Objektfilter für diesen Befehl, ehemals Fenster
        /// </summary>
        internal override void SetHRBPickFilter()
        {
            try
            {
                // Fresh collections replace any filter left by a previous command.
                this.mModel = this.mPlugInHRB.Raltalia.ViewModell;
                this.mModel.mParameter.mPickTyp = ePickTypes.eloppelolfwallhardpolybord;
                this.mModel.mParameter.mPickFilter = new intCollection();
                this.mModel.mParameter.mUnPickFilter = new intCollection();
                this.mModel.mParameter.mUnPickFilter.Add(10501);
                this.mModel.mParameter.mUnPickFilter.Add(10502);
                // Excludes 10000 to 10150 (151 numbers). The loop bound is exclusive.
                for (int i = 10000; i < 10151; i++)
                {
                    this.mModel.mParameter.mUnPickFilter.Add(i);
                }
                // Excludes 80298 to 80598 (301 numbers).
                for (int i = 80298; i < 80599; i++)
                {
                    this.mModel.mParameter.mUnPickFilter.Add(i);
                }
                // Abkanten ausschließen
                this.mModel.mParameter.mUnPickFilter.Add(41010);
                // Excludes 40000 to 40008, since 40009 is not added.
                for (int i = 40000; i < 40009; i++)
                {
                    this.mModel.mParameter.mUnPickFilter.Add(i);
                }
                // Only nodes with machine numbers 30001, 30002 and 30007 can be picked.
                this.mModel.mParameter.mPickFilter.Add(30001);
                this.mModel.mParameter.mPickFilter.Add(30002);
                this.mModel.mParameter.mPickFilter.Add(30007);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Hebt den aktuell aktiven HRB-Wand hervor, ehemals Fenster
        /// </summary>
        /// <param name="CurrPickObj">aktuelles Visikon PickObjekt</param>
        /// <returns><c>true</c> wenn eine HRB-Wand gefunden wurde, sonst <c>false</c></returns>
        private bool HighligthTheWall(PickParameter CurrPickObj)
        {
            try
            {
                if (CurrPickObj != null)
                {
                    int timberID = CurrPickObj.mCurrentTreeID;
                    VecXYZ currTransPoint = CurrPickObj.mCurModelPoint;
                    // A negative tree ID or a missing model point refreshes the boxes and reports
                    // that no wall was found.
                    if (timberID < 0 || currTransPoint == null)
                    {
                        this.RefreshRaltaLiaBoxes();
                        return false;
                    }

                    // The component is highlighted at the picked point first, then the boxes are
                    // refreshed, and then DeleteRaltaLiaBoxes is called with the same ID.
                    this.HighlightComponent(eBoxTypes.ebtBoxPlugin, currTransPoint, timberID);
                    this.RefreshRaltaLiaBoxes();
                    this.DeleteRaltaLiaBoxes(timberID);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Schließer Handler für den Dialog
        /// Sendet alle Infos an die Visikongeometrie und baut den Dialog ab.
        /// </summary>
        /// <param name="sender">Absender des Events</param>
        /// <param name="e">EventArgs</param>
        private void mDlg_Closed(object sender, EventArgs e)
        {
            // The outer try/finally restores the host UI after every exit path of the inner block,
            // including its early returns and logged errors.
            try
            {
                try
                {
                    // A null sender or null dialog comes from SetSecondStep in no-dialog mode and
                    // runs the batch over mDestID. Otherwise the dialog has closed.
                    if (this.mDlg == null || sender == null)
                    {
                        // Each entry holds, in order: the result tree, mNewWallID, the wall ID,
                        // the original part tree and the finder. Index 0 and index 1 are read
                        // again below.
                        List<List<object>> undoList = new List<List<object>>(); // Liste von allen erzeugten Pfosten (insgesamt für den Undobefehl)
                        // The project tree is kept here so that it can be restored after each
                        // target, since the merge below points mProjectTree at an undo tree for a
                        // while.
                        NCTreeStructW projectTree = this.mProjectTree;
                        for (int i = 0; i < this.mDestID.Count; i++)
                        {
                            // Each target is loaded like the source in the constructor: the
                            // opening ID is kept in mAperID, and mOrigPickedID becomes the
                            // target's wall ID.
                            this.mAperID = this.mOrigPickedID = this.mDestID[i];
                            this.mTimberFinder = new TimberFinderFromTree(this.mPlugInHRB.Raltalia.getNCTreeStruct, this.mPlugInHRB);
                            this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID);
                            TimberParams mainTimberParms = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                            this.mWallLength = mainTimberParms.length;
                            this.InitializeWindowCollectionNEW();
                            Window win = this.mWinCol.GetItem(0) as Window;
                            // Snapshot of the target before any copy, for IsNewExchangeToCreate
                            // below.
                            this.mOrgWin = win.Clone();
                            if (this.mChangeWings)
                            {
                                // Ratios of the target size to the source size, taken before any
                                // dimension is copied. Example: target width 1.0 and source width
                                // 1.25 give 0.8, so a 0.5 source wing becomes 0.4.
                                double widthRatio = win.Width / this.mSourceWin.Width;
                                double heightRatio = win.Height / this.mSourceWin.Height;
                                // The wing rows of a clone of the source are assigned here, so the
                                // scaling below does not write to the source wings.
                                win.WingRows = this.mSourceWin.Clone().WingRows; // Flügelartenverteilung
                                // When widths are copied from the source as well, the wings keep
                                // the source widths unscaled.
                                if (!this.mChangeDimensionWidth) // Breite der Flügel von der Zielöffnung übernehmen
                                {
                                    // jetzt von der Breite
                                    for (int rows = 0; rows < win.WingRows.Count; rows++)
                                    {
                                        foreach (ApertureWing aw in win.WingRows[rows].Wings)
                                        {
                                            aw.Width *= widthRatio;
                                            aw.mWidthForm *= widthRatio;
                                        }
                                    }
                                }
                                if (!this.mChangeDimensionHeight) // Höhe der Flügel von der Zielöffnung übernehmen
                                {
                                    // oben die Flügelhöhen
                                    for (int rows = 0; rows < win.WingRows.Count; rows++)
                                    {
                                        foreach (ApertureWing aw in win.WingRows[rows].Wings)
                                        {
                                            aw.Height *= heightRatio;
                                            aw.mHeightForm *= heightRatio;
                                        }
                                        // Row heights are scaled together with the wing heights,
                                        // so each row stays as tall as its wings.
                                        win.WingRows[rows].Height *= heightRatio;
                                    }
                                }
                                win.mUseSameWingRowHeight = this.mSourceWin.mUseSameWingRowHeight;
                                win.CreatePlacardHorizontal = this.mSourceWin.CreatePlacardHorizontal;
                                win.CreatePlacardVertical = this.mSourceWin.CreatePlacardVertical;
                            }
                            if (this.mChangeBoard)
                            {
                                win.WithFrame = this.mSourceWin.WithFrame;
                                win.mFrameCenter = this.mSourceWin.mFrameCenter;
                                win.mFrameDisplacement = this.mSourceWin.mFrameDisplacement;
                                win.mFrameHeight = this.mSourceWin.mFrameHeight;
                                win.mFrameWidth = this.mSourceWin.mFrameWidth;
                            }
                            if (this.mChangeBorderFront)
                            {
                                win.mCreateBoard = this.mSourceWin.mCreateBoard;
                                // This flag is set to false and not copied from the source.
                                win.mBaseOnAttack = false;
                                win.mBoardThick = this.mSourceWin.mBoardThick;
                                win.mBoardOverhang = this.mSourceWin.mBoardOverhang;
                            }
                            if (this.mChangeSlab)
                            {
                                win.mCreateBorder = this.mSourceWin.mCreateBorder;
                                win.mCreateBIn = this.mSourceWin.mCreateBIn;
                                win.mCreateBOut = this.mSourceWin.mCreateBOut;
                                win.mBorderThick = this.mSourceWin.mBorderThick;
                                win.mCreateBorderFront = this.mSourceWin.mCreateBorderFront;
                                win.mCreateBorderFrontOutside = this.mSourceWin.mCreateBorderFrontOutside;
                                win.mCreateBorderFrontInside = this.mSourceWin.mCreateBorderFrontInside;
                                win.mBorderFrontWidth = this.mSourceWin.mBorderFrontWidth;
                                win.mBorderFrontWidthTop = this.mSourceWin.mBorderFrontWidthTop;
                                win.mBorderFrontThick = this.mSourceWin.mBorderFrontThick;
                            }
                            // Dimensions are copied after the wing scaling, which used the
                            // target's original size.
                            if (this.mChangeDimensionHeight)
                                win.Height = this.mSourceWin.Height;
                            if (this.mChangeDimensionWidth)
                                win.Width = this.mSourceWin.Width;
                            if (this.mChangePosition)
                            {
                                win.FixParapetHeight = this.mSourceWin.FixParapetHeight;
                                // Variant 1 keeps the tops at the same height. Example: source
                                // parapet 0.9 and height 1.2 with a target height of 1.0 give a
                                // parapet of 0.9 + 1.2 - 1.0 = 1.1.
                                if (this.mPosVariant == 0)
                                    win.Parapet = this.mSourceWin.Parapet;
                                else if (this.mPosVariant == 1)
                                    win.Parapet = this.mSourceWin.Parapet + this.mSourceWin.Height - win.Height;
                            }
                            if (this.mChangeParabet)
                            {
                                win.ParabetWidth = this.mSourceWin.ParabetWidth;
                                win.ParabetCnt = this.mSourceWin.ParabetCnt;
                            }
                            if (this.mChangeLintel)
                            {
                                win.LintelWidth = this.mSourceWin.LintelWidth;
                                win.LintelCnt = this.mSourceWin.LintelCnt;
                            }
                            if (this.mChangeFreeLintel)
                            {
                                win.FreeLintelAbove = this.mSourceWin.FreeLintelAbove;
                                win.FreeLintelOutside = this.mSourceWin.FreeLintelOutside;
                                win.FreeLintelCnt = this.mSourceWin.FreeLintelCnt;
                                win.FreeLintelHeight = this.mSourceWin.FreeLintelHeight;
                                win.FreeLintelWidth = this.mSourceWin.FreeLintelWidth;
                                win.mLintelFromWall = this.mSourceWin.mLintelFromWall;
                            }
                            if (this.mChangeFiller)
                            {
                                win.FillerWidth = this.mSourceWin.FillerWidth;
                                win.FillerCnt = this.mSourceWin.FillerCnt;
                            }
                            if (this.mChangeSideStud)
                            {
                                win.SideStudWidth = this.mSourceWin.SideStudWidth;
                                win.SideStudCnt = this.mSourceWin.SideStudCnt;
                            }
                            if (this.mChangeSideStudParabet)
                            {
                                win.SideStudParabetWidth = this.mSourceWin.SideStudParabetWidth;
                                win.SideStudParabetCnt = this.mSourceWin.SideStudParabetCnt;
                            }
                            if (this.mChangeEnlarge)
                            {
                                win.mEnlargements = this.mSourceWin.mEnlargements;
                            }
                            if (this.mChangeMaterial)
                            {
                                win.mMaterialBoard = this.mSourceWin.mMaterialBoard;
                                win.mMaterialBorder = this.mSourceWin.mMaterialBorder;
                                win.mMaterialFrame = this.mSourceWin.mMaterialFrame;
                            }
                            // The modified target becomes the only item, because
                            // InsertWindowIntoTreeNEW reads the window from mWinCol.
                            this.mWinCol = new WindowCollection();
                            this.mWinCol.Add(win);
                            // In interactive mode, the boxes are cleared and the target's wall
                            // subtree is copied for undo before the tree is changed.
                            if (!this.IsCalledFromNemetschek)
                            {
                                // OriPartTree erzeugen zur Stilllegung der alten Elemente
                                this.mPlugInHRB.Raltalia.ViewModell.ClearBoxes();
                                this.mOriPartTree = new NCTreeStructW(false);
                                this.mOriPartTree.BOUGH_InsertNode(0, true, this.mProjectTree, this.mOrigPickedID, true);
                            }
                            // Without a snapshot, an exchange is always made. The batch always
                            // passes false as the last argument of the check.
                            bool newExchange = true;
                            if (this.mOrgWin != null)
                                newExchange = win.IsNewExchangeToCreate(this.mOrgWin, this.mPlugInHRB, false);
                            int foundExchangeID = -1;
                            // If the last undo entry belongs to the same wall, this target is
                            // inserted into that entry's tree. Two windows in one wall then form a
                            // single entry, and the second does not overwrite the first.
                            // mProjectTree holds that tree only until the exchange below is
                            // realised in it, then the project tree again.
                            if (undoList.Count > 0)
                            {
                                // Element 1 of the last entry, stored from mNewWallID when that
                                // entry was added, is compared with this target's wall ID.
                                int undoIDIndex = int.Parse(undoList[undoList.Count - 1][1].ToString());
                                if (undoIDIndex == this.mOrigPickedID)
                                {
                                    // The tree of that entry becomes mProjectTree. The target is
                                    // inserted into it, and the result is stored back into the
                                    // same entry.
                                    this.mProjectTree = undoList[undoList.Count - 1][0] as NCTreeStructW;
                                    this.mProjectTree = this.InsertWindowIntoTreeNEW(this.mOrigPickedID, this.mAperCnt, this.mProjectTree, false, false, newExchange);
                                    undoList[undoList.Count - 1][0] = this.mProjectTree;
                                    foundExchangeID = undoIDIndex;
                                }
                            }
                            // Runs on the undo entry's tree when this target was merged, and on
                            // the project tree otherwise.
                            if (newExchange) RealiceNewExchange(this.mProjectTree, this.mOrigPickedID, this.mAperCnt, null);
                            // From here on, mProjectTree is the project tree again.
                            this.mProjectTree = projectTree;
                            // Interactive mode adds an undo entry only for a wall not merged
                            // above. External mode records no undo and replaces the wall subtree
                            // in the project tree directly.
                            if (!this.IsCalledFromNemetschek)
                            {
                                if (foundExchangeID == -1)
                                    undoList.Add(new List<object>(new object[] { this.InsertWindowIntoTreeNEW(this.mOrigPickedID, this.mAperCnt, this.mProjectTree, false, false, newExchange), this.mNewWallID, this.mOrigPickedID, this.mOriPartTree, this.mTimberFinder }));
                            }
                            else
                                this.mProjectTree.BOUGH_Replace(this.mOrigPickedID, this.InsertWindowIntoTreeNEW(this.mOrigPickedID, this.mAperCnt, this.mProjectTree, false, false, newExchange), this.mNewWallID);
                        }
                        // All targets form a single undo step, and it is made only if at least one
                        // entry exists.
                        if (undoList.Count > 0)
                            this.MakeUndoReplaceObject(undoList, this.mPlugInHRB.GetStringFromResMan("EditWindow"), false, false);
                        // In batch mode mDlg is null, so the finally block does nothing.
                        return;
                    }
                    else
                    {
                        // On cancel, or when the dialog has no aperture, the tree is left as it
                        // was. Interactive mode goes back to picking.
                        if (this.mDlg.Aperture == null || this.mDlg.DialogResult == DialogResult.Cancel)
                        {
                            if (!this.IsCalledFromNemetschek)
                            {
                                this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                                this.mCmdStep = 1;
                                this.ShowCommandAndStatus();
                            }
                            return;
                        }

                        bool newExchange = true;
                        if (this.mOrgWin != null)
                        {
                            // The check depends on the wall. When the 41010 parent of the opening
                            // has exactly one child in 40000 to 40009 and that child is 40007, the
                            // last argument is false. In every other case it is true.
                            int parentID = this.mProjectTree.NODE_FindParent(this.mAperID, 41010);
                            longArrayW parentChildren = this.mProjectTree.NODE_GetClientIDs(parentID, 40000, 40009);
                            if (parentChildren.Count == 1)
                            {
                                if (this.mProjectTree.NODE_GetMachineNumber(parentChildren.ItemVal(0)) == 40007)
                                    newExchange = this.mDlg.Aperture.IsNewExchangeToCreate(this.mOrgWin, this.mPlugInHRB, false);
                                else
                                    newExchange = this.mDlg.Aperture.IsNewExchangeToCreate(this.mOrgWin, this.mPlugInHRB, true);
                            }
                            else
                                newExchange = this.mDlg.Aperture.IsNewExchangeToCreate(this.mOrgWin, this.mPlugInHRB, true);
                        }
                        // The dialog's aperture becomes the only window that
                        // InsertWindowIntoTreeNEW reads.
                        this.mWinCol = new WindowCollection();
                        this.mWinCol.Add(this.mDlg.Aperture); // alle verantwortlichen Variablen sind richtig gesetzt...
                        this.ResetDialogEvents();
                        if (!this.IsCalledFromNemetschek)
                        {
                            // OriPartTree erzeugen zur Stilllegung der alten Elemente
                            this.mPlugInHRB.Raltalia.ViewModell.ClearBoxes();
                            this.mOriPartTree = new NCTreeStructW(false);
                            this.mOriPartTree.BOUGH_InsertNode(0, true, this.mProjectTree, this.mOrigPickedID, true);
                        }
                        // The exchange is realised in the project tree before the window is
                        // inserted.
                        if (newExchange) RealiceNewExchange(this.mProjectTree, this.mOrigPickedID, this.mAperCnt, null);
                        NCTreeStructW resultTree = this.InsertWindowIntoTreeNEW(this.mOrigPickedID, this.mAperCnt, this.mProjectTree, false, true, newExchange);
                        // A null result leaves the tree unchanged and records no undo. The finally
                        // block still restores the UI.
                        if (resultTree == null)
                            return;
                        if (!this.IsCalledFromNemetschek)
                        {
                            int mOriPartLastNode = this.mOriPartTree.GetLastID();
                            // The undo replaces the old wall (mOrigPickedID, with the subtree
                            // copied into mOriPartTree) by the result tree under mNewWallID.
                            this.MakeUndoReplaceObject(resultTree, this.mNewWallID, this.mOrigPickedID, this.mOriPartTree, this.mPlugInHRB.GetStringFromResMan("EditWindow"), this.mTimberFinder, false, false);
                            // Back to step 1, so the next click edits another opening.
                            this.mCmdStep = 1;
                            this.ShowCommandAndStatus();
                        }
                        else
                            this.mProjectTree.BOUGH_Replace(this.mOrigPickedID, resultTree, this.mNewWallID);
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
            finally
            {
                // Only an interactive dialog disabled the host UI, so only that case restores it.
                if (!this.IsCalledFromNemetschek && this.mDlg != null)
                {
                    this.InitEvents();
                    // Unhooks this handler from the dialog it came from.
                    this.mDlg.Closed -= new EventHandler(mDlg_Closed);
                    // MenuItem eintragen...
                    this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                    this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                    this.mPlugInHRB.CheckButtonLicense();
                    this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                    this.mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                }
            }
        }

        /// <summary>
        /// Prüft die Windchen ob es den gleichen Öffnungszählpunkt besitzen
        /// </summary>
        /// <param name="timberID">der zu untersuchende Windchenpfosten</param>
        /// <returns><c>true</c> wenn sie den gleichen Öffnungszählpunkt haben, 
        ///          else <c>false</c></returns>
        private bool HasTheSameAperCount(int timberID)
        {
            try
            {
                // Reads the AperCount attribute as text and parses it. Example: "3" with mAperCnt
                // 3 gives true. Text that is not a number throws, and the catch returns false.
                if (!this.mProjectTree.NODE_SetAsCurrent(timberID))
                    return false;
                AttributeW aperCountAttribute = this.mProjectTree.NODE_AttribGet("AperCount");
                if (aperCountAttribute == null)
                    return false;
                int tempID = int.Parse((aperCountAttribute.cVal));
                if (tempID == this.mAperCnt)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        #endregion
    }
}

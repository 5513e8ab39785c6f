/*
 * Builds windows as apertures in a timber wall tree and drives the live preview of the window
 * dialog. InsertWindowIntoTreeNEW copies the chosen wall bough into a new working tree and can
 * first remove an existing aperture. For each entry of the shared mWinCol collection it then
 * creates a window plate, writes the window's parameters onto it as attributes, and adds glass
 * wings, frames, border frame, board, opener, placards, an optional makro and cutters in every
 * wall layer. CreateViewTreeWithDialog builds a lighter preview tree from the first window only.
 * Each dialog event handler reads the dialog back into a new one-window mWinCol and, unless the
 * external-call flag is set, rebuilds the model, so mWinCol is the state that the dialog, the
 * preview and the insertion all share.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Apertures;
using DevComponents.DotNetBar;
using DoubleEdit;
using System.Windows.Forms;
using SeldeNia.HRBDefaults;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// Command to create window
    /// </summary>
    public class CmdCreateWindow : CmdApertureBase
    {
        //set form
        protected int mAperID = -1;
        /// <summary>
        /// Dialog whose controls InitDialogEvents subscribes to. Every handler below dereferences
        /// it without a null check, so it must be assigned before InitDialogEvents is called or any
        /// event fires.
        /// </summary>
        protected HRBForms.Apertures.CreateWindowDlg mDlg = null;
        /// <summary>
        /// List of windows
        /// </summary>
        public WindowCollection mWinCol = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CmdCreateWindow(Plugin parentPlug)
			: base(parentPlug)
        {
            // Setup errors are logged through Globals.AddError and not rethrown, so construction
            // always completes, but the object may be only partly set up.
            try
            {
                // Without a plugin there are no resource strings and no view model, so setup stops
                // here and mWinCol stays null until InsertWindowIntoTreeNEW creates a default
                // window.
                if (mPlugInHRB == null)
                    return;
                // Prompt texts and step 1 are set first. MakeModelInitialize then puts one window
                // into mWinCol, replacing the default with the stored last window when one exists.
                SetStrings();
                MakeModelInitialize();
                //Visibility controlling:
                parentPlug.Raltalia.SetWallDisplayFilter(true);
            }

            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Constructor for NEMETSCHEK
        /// </summary>
        /// <param name="isCalledFromNemetschek">true when it runs in NEMETSCHEK</param>
        public CmdCreateWindow(bool isCalledFromNemetschek, Plugin parentPlug, NCTreeStructW NemeTree)
            : base(isCalledFromNemetschek, parentPlug, NemeTree)
		{
            try
            {              
                // As in the other constructors, a missing plugin leaves mWinCol null.
                if (mPlugInHRB == null)
                    return;
                // The model is seeded in both modes, so InsertWindowIntoTreeNEW has a window to
                // build even when no dialog is used.
                MakeModelInitialize();

                // When the flag is set, only the model is seeded: no prompt strings and no wall
                // display filter. MakeModelInitialize also skips the pick filter and the view
                // model in that case.
                if (!isCalledFromNemetschek)
                {
                    SetStrings();
                    parentPlug.Raltalia.SetWallDisplayFilter(true);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public CmdCreateWindow(Plugin parentPlug, bool isClickCommand)
            : base(parentPlug, isClickCommand)
        {
            try
            {
                // A non-click construction skips everything after the base constructor, including
                // mWinCol, so InsertWindowIntoTreeNEW falls back to one default Window for it.
                if (mPlugInHRB == null || !isClickCommand) return;
                SetStrings();
                MakeModelInitialize();

                //Visibility controlling:
                parentPlug.Raltalia.SetWallDisplayFilter(true);
            }

            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a window into tree; NEW
        /// wallID will set as current
        /// </summary>
        /// <param name="wallID">Wall in thas the window will build</param>
        /// <param name="aperCnt">HrbHP number</param>
        /// <param name="tree">Timber tree</param>
        /// <param name="toDeleteMachineUnit">when true the CNC machining units will deleted</param>
        /// <returns>The updated tree</returns>
        public NCTreeStructW InsertWindowIntoTreeNEW(int wallID, int aperCnt, NCTreeStructW tree,
            bool toDeleteMachineUnit, bool showError = true, bool visuChanged = true)
        {
            // Drops the new window ID. Callers that need it use the overload with the out
            // parameter, to which all work is delegated.
            int newWinID;
            return InsertWindowIntoTreeNEW(wallID, aperCnt, tree,
                toDeleteMachineUnit, out newWinID, showError, visuChanged);
        }
        /// <summary>
        /// Builds a window into tree; NEW
        /// wallID will set as current
        /// </summary>
        /// <param name="wallID">Wall in thas the window will build</param>
        /// <param name="aperCnt">HrbHP number</param>
        /// <param name="tree">Timber tree</param>
        /// <param name="toDeleteMachineUnit">when true the CNC machining units will deleted</param>
        /// <param name="newWinID">ID of new created window in wall</param>
        /// <returns>The updated tree</returns>
        public NCTreeStructW InsertWindowIntoTreeNEW(int wallID, int aperCnt, NCTreeStructW tree,
            bool toDeleteMachineUnit, out int newWinID, bool showError = true, bool visuChanged = true)
        {
            // Callers see -1 whenever no window plate was made current: on an early return, when
            // every entry is skipped, or on an exception before the first window finishes.
            newWinID = -1;
            try
            {
                // The deletion runs on the caller's tree before the wall is copied, so whatever
                // mTimberFinder removes there is also absent from the working copy.
                if (toDeleteMachineUnit)
                    mTimberFinder.DeleteAllPlateMachineUnitsNEW(wallID, tree);

                // All later changes go into this new working tree, which is what the method
                // returns. The caller's tree receives only the optional deletion above.
                NCTreeStructW pufferTree = new NCTreeStructW();
                // mNewWallID holds the wall's ID inside the working tree. All later lookups use
                // it, not the caller's wallID.
                mNewWallID = pufferTree.BOUGH_InsertNode(0, true, tree, wallID, true);
                // An existing aperture with this count is removed first only when a count is given
                // and the visual is being rebuilt. When visuChanged is false, the existing window
                // plate mAperID is reused further down instead.
                if (aperCnt > 0 && visuChanged)
                    DeleteEditedAperture(mNewWallID, aperCnt, pufferTree, 30002);
                // The wall's layer number and its "Bem" attribute are copied later onto each new
                // window. The defaults mean that layer 0 is set and Bem is skipped when the wall
                // node cannot be made current.
                int layerNumber = 0;
                string sawBem = null;
                if (pufferTree.NODE_SetAsCurrent(mNewWallID))
                {
                    layerNumber = pufferTree.NODE_GetLayerNumber();
                    AttributeW attr = pufferTree.NODE_AttribGet("Bem");
                    if (attr != null)
                        sawBem = attr.cVal;
                }
                // A wall that cannot be read as an HRBWall aborts the whole insertion with null,
                // after a message when showError is true.
                HRBWall hrbWall = mTimberFinder.GetHRBWallFromTree(mNewWallID, pufferTree, true, false, true);
                if (hrbWall == null)
                {
                    if (showError)
                        MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"));
                    return null;
                }
                // Without layer IDs there is nothing to cut, so null is returned without a
                // message.
                longArrayW layerIds = mTimberFinder.GetWallLayers(mNewWallID, pufferTree);
                if (layerIds == null || layerIds.Count < 1)
                    return null;
                // cnt is the number of layers visited by the cutter loop.
                int cnt = layerIds.Count;              

                // Windows are placed relative to the wall's logical aperture node, so its X offset
                // is subtracted from each window's position in the wall below.
                int logicalNodeId = GetWallLogicalApertureNode(pufferTree, mNewWallID);
                double xLogicalApertureMoveInWall = GetLogicalApertureMoveXInWall(logicalNodeId, pufferTree);

                // The window plate is 2.0 thicker than the wall's layer width, and yPos centres it
                // on the layers starting at the first layer's offset. Example: layer width 20 and
                // offset 5 give a plate of 22 and yPos = 11 + 5 - 1 = 15.
                double wallApertureWidth = hrbWall.GetWallLayerWidth();                
                double posWallWidth = hrbWall.myLayers[0].LayerOffset;
                //Type of component:
                double aperPlatteWidth = wallApertureWidth + 2.0;
                double yPos = aperPlatteWidth * 0.5 + posWallWidth - 1.0;
                // One SawMillCNC bound to the working tree serves every window of this call for
                // the log-cabin slideway step at the end of the loop.
                this.mSawCnc = new SeldeNia.CommonHRB.SawMillCNC(pufferTree);
                int i = 0;
                // A do/while loop, so the body runs at least once; this matters because mWinCol
                // may still be null here and is created inside. A continue in a do loop jumps to
                // the condition, so ++i still moves on to the next entry.
                do
                {
                    // A count below 1 is replaced by a new value from GetNewAperCountValue. Once
                    // it is 1 or more, it is not fetched again.
                    if (aperCnt < 1)
                    {
                        aperCnt = GetNewAperCountValue(pufferTree, mNewWallID);
                    }
                    // With several windows, each one after the first takes the next count, so a
                    // start count of 4 and three windows give 4, 5 and 6. Entries skipped further
                    // down still use up a count, because the increment comes first.
                    if (mWinCol != null && mWinCol.Count > 1 && i > 0)
                        aperCnt++;
                    // The logical aperture node is made current for the placement calls that
                    // follow. If it cannot be found, this entry is skipped.
                    if (!pufferTree.NODE_SetAsCurrent(logicalNodeId))
                        continue;
                    pufferTree.SetPlacingTyp(true);
                    
                    // Fallback for a command built without MakeModelInitialize: one default Window
                    // is used.
                    if (mWinCol == null)
                    {
                        mWinCol = new WindowCollection();
                        Window win = new Window();
                        mWinCol.AddAperture(win);
                    }
                    double parapet = mWinCol[i].Parapet;
                    double height = mWinCol[i].Height;
                    double width = mWinCol[i].Width;
                    // Windows narrower than 0.1 are skipped, and nothing is created for them.
                    if (width < 0.1)
                        continue;

                    double xPos = 0.0;
                    // A position measured from the B end is converted to the A end once, and the
                    // entry is flagged so that a second call does not convert it back. Example:
                    // wall length 500 and a B position of 120 give 380.
                    if (!mWinCol[i].GetStartA())
                    {
                        mWinCol[i].PositionInWall = mWallLength - mWinCol[i].PositionInWall;
                        mWinCol[i].SetStartA(true);
                    }

                    // Left edge of the window relative to the logical aperture node.
                    xPos = mWinCol[i].PositionInWall - xLogicalApertureMoveInWall;
                    double xposPlusWidth = xPos + width;
                    //Component backlink:
                    if (pufferTree.NODE_SelectComponent("PLATE"))
                    {                        
                        // Every window node built in this class uses the localised "Window" name.
                        string platteName = mPlugInHRB.GetStringFromResMan("Window");
                        // Outline of the whole window. It is also passed to the layer cutters
                        // below.
                        PolygonW poly = MakePolygon(mWinCol[i]);
                        int newWindowID = -1;
                        // When only parameters changed, the existing plate mAperID is reused. A
                        // new plate is created when the visual changed or when no plate is known
                        // (mAperID starts at -1).
                        if (!visuChanged)
                        {
                            newWindowID = mAperID;
                        }
                        if (visuChanged || newWindowID < 0)
                        {
                            // The plate is 0.5 thinner than aperPlatteWidth and is placed at
                            // (xPos, yPos) with the parapet as its Z coordinate.
                            newWindowID = pufferTree.PLATE_Create(platteName, poly, 30001, aperPlatteWidth - 0.5, 
                                WallFactory.MakeMatrix(xPos, yPos, parapet, -1));
                        }
                        // If the plate cannot be made current, the remaining steps for this entry
                        // are skipped and newWinID keeps its earlier value.
                        if (!pufferTree.NODE_SetAsCurrent(newWindowID))
                            continue;
                        // Machine number 30002 is the same number passed to DeleteEditedAperture
                        // at the start.
                        pufferTree.NODE_SetMachineNumber(30002);
                        if (layerNumber >= 0)
                            pufferTree.NODE_SetLayerNumber(layerNumber);
                        if (sawBem != null)
                            pufferTree.NODE_AttribSet("Bem", sawBem, true);
                        // Window parameters are stored as string attributes on the plate node.
                        // Numbers are formatted with the current culture's ToString.
                        pufferTree.NODE_AttribSet("Name", mWinCol[i].Name, false);
                        // TypName is stored only when it is non-empty, differs from Name and is
                        // not the localised "last" text.
                        if (mWinCol[i].TypName != null && !mWinCol[i].Name.Equals(mWinCol[i].TypName) && 
                            mWinCol[i].TypName != mPlugInHRB.GetStringFromResMan("last") && mWinCol[i].TypName.Length > 0)
                            pufferTree.NODE_AttribSet("TypName", mWinCol[i].TypName, false);
                        pufferTree.NODE_AttribSet("HrbWidth", mWinCol[i].Width.ToString(), false);
                        pufferTree.NODE_AttribSet("HrbHeight", mWinCol[i].Height.ToString(), true);
                        pufferTree.NODE_AttribSet("HrbFixParapet", mWinCol[i].FixParapetHeight.ToString(), true);
                        pufferTree.NODE_AttribSet("vPlacard", mWinCol[i].CreatePlacardVertical.ToString(), true);
                        pufferTree.NODE_AttribSet("hPlacard", mWinCol[i].CreatePlacardHorizontal.ToString(), true);
                        // Three frame values are packed and separated by ";": displacement 4,
                        // height 6 and width 8 give "4;6;8".
                        pufferTree.NODE_AttribSet("timberParam", mWinCol[i].mFrameDisplacement.ToString() + ";" +
                            mWinCol[i].mFrameHeight.ToString() + ";" + mWinCol[i].mFrameWidth.ToString(), true);
                        pufferTree.NODE_AttribSet("AperCount", aperCnt.ToString(), false);
                        // Log-cabin parameters are written through WriteParamIntoTree when
                        // present, and again as the LogParam text attribute below.
                        if (mWinCol[i].mLogParams != null)
                            LogcabinApertureParam.WriteParamIntoTree(pufferTree, newWindowID, mWinCol[i].mLogParams);
                        pufferTree.NODE_AttribSet("Enlarge",
                            ApertureEnlargement.InitTreeEnlargementText(mWinCol[i].mEnlargements), false);
                        pufferTree.NODE_AttribSet("LogParam",
                            LogcabinApertureParam.InitTreeEnlargementText(mWinCol[i].mLogParams), false);
                        pufferTree.NODE_AttribSet("FrameMat", mWinCol[i].mMaterialFrame, false);
                        // The plate is made current again, because CreateWindowFrame and the
                        // helpers after it build under the current node and take it as the window.
                        pufferTree.NODE_SetAsCurrent(newWindowID);
                        if (!visuChanged)
                        {
                            // Only in the parameter-only path: old clients numbered 30007 (the
                            // number CreateWindowFrame passes when it creates glass plates) and
                            // old frame clients are removed before the frame is rebuilt.
                            longArrayW ids = pufferTree.NODE_GetClientIDs(newWindowID, 30007, 30007);
                            for (int l = 0; l < ids.Count; l++)
                                pufferTree.BOUGH_Delete(ids.ItemVal(l));
                            // DeleteWindowFrame works on the current node, which is still the
                            // plate here. The plate is made current again afterwards for
                            // CreateWindowFrame.
                            DeleteWindowFrame(pufferTree);
                            pufferTree.NODE_SetAsCurrent(newWindowID);
                        }
                        // Builds glass, wing frames, bars and, if needed, the outer frame under
                        // the current node, which must be the window plate at this point.
                        CreateWindowFrame(pufferTree, mWinCol[i], aperPlatteWidth, layerNumber);
                        // A makro is inserted only when a path is set, and it is lifted by the
                        // window height.
                        if (mWinCol[i].MakroPath != "")
                            CreateMakro(pufferTree, mWinCol[i].MakroPath, newWindowID, height);
                        if (!visuChanged)
                        {
                            pufferTree.NODE_SetAsCurrent(newWindowID);
                            // Old border frames are removed, and the client found by the name "wb"
                            // is also deleted before a new border frame is created.
                            DeleteAperturBorderFrame(pufferTree);
                            //delete first execed border frame
                            int borderFrameID = pufferTree.NODE_ClientFind("wb");
                            pufferTree.BOUGH_Delete(borderFrameID);
                        }
                        // Border frame, board and opener are created in both paths. In the
                        // parameter-only path, only the old items listed here are removed first.
                        CreateAperturBorderFrame(pufferTree, newWindowID, mWinCol[i], aperPlatteWidth, layerNumber);
                        CreateWindowBoard(pufferTree, newWindowID, mWinCol[i], aperPlatteWidth, layerNumber);
                        if (!visuChanged)
                        {
                            // Deletes only the first client of the window numbered 80015.
                            longArrayW ids = pufferTree.NODE_GetClientIDs(newWindowID, 80015, 80015);
                            pufferTree.BOUGH_Delete(ids.ItemVal(0));
                        }
                        CreateAperturOpener(pufferTree, newWindowID, mWinCol[i], aperPlatteWidth, layerNumber);
                        if (!visuChanged)
                        {
                            pufferTree.NODE_SetAsCurrent(newWindowID);
                            // Placards (subtree nodes numbered 20001) are cleared before
                            // MakeAperturePlacard writes new ones.
                            DeleteAperturePlacard(pufferTree);
                        }
                        // false marks this as the real model. The dialog preview passes true.
                        MakeAperturePlacard(mWinCol[i], pufferTree, newWindowID, aperPlatteWidth, false);
                        // Cutter for window/door will created in the layer elements and in wallmainchild
                        if (visuChanged)
                        {
                            // Layer cutters are created only when the visual changed; in the
                            // parameter-only path the existing cuts stay. Each layer is passed
                            // with its 1-based index, machine number and height, plus the window
                            // outline and the wall data.
                            for (int cnti = 0; cnti < cnt; cnti++)
                            {
                                int layerElementID = layerIds.ItemVal(cnti);
                                if (!pufferTree.NODE_SetAsCurrent(layerElementID))
                                    continue;
                                int machID = pufferTree.NODE_GetMachineNumber();
                                TimberParams layerParam = mTimberFinder.GetTimberParams(layerElementID, pufferTree);
                                // A false result just moves on to the next layer.
                                if (!FindLayerTypForAperture(layerElementID, newWindowID, machID,
                                    layerParam.height, cnti + 1, pufferTree, mWinCol[i], poly, layerNumber, sawBem, hrbWall, aperCnt))
                                    continue;
                            }
                        }
                        // Runs for every window created, in both paths, with that window's
                        // log-cabin parameters and the layer list.
                        this.mSawCnc.ComputeSlidewayInLogcabin(layerIds, newWindowID, mWinCol[i].mLogParams, this.IsCalledFromNemetschek);
                        // With several windows, newWinID ends up as the last one created.
                        newWinID = newWindowID;
                    }

                } while (mWinCol.Count > ++i);
                // The working tree is returned even if every entry was skipped.
                return pufferTree;
            }
            catch (System.Exception ex)
            {
                // An exception discards the working tree. newWinID keeps whatever value it had
                // before the failure.
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Loads a makro tree from an XML file and attaches its top node under node id, with fixed
        /// movements and a lift by the window height.
        /// </summary>
        private void CreateMakro(NCTreeStructW pufferTree, string makroPath, int id, double windowHeight)
        {
            try
            {
                mPlugInHRB.Raltalia.SetDisplayFilter(2, 11002, true);

                NCTreeStructW makroTree = new NCTreeStructW();
                //Open the Makro
                makroTree.LoadFromXML(makroPath);
                //Search  the back link of makro
                int macrtoMotherID = 0;
                // The first node from ID 0 upward whose parent ID is 0 is taken as the makro's top
                // node. The break also ends the scan when that node is ID 0, which the while
                // condition alone would not.
                int i = 0;
                while (macrtoMotherID == 0)
                {
                    makroTree.NODE_SetAsCurrent(i);
                    int parentID = makroTree.NODE_GetParentID();
                    if (parentID == 0)
                    {
                        macrtoMotherID = i;
                        break;
                    }
                    i++;
                }
                //Read from the makro and build the makro node
                int newMakroID = pufferTree.BOUGH_InsertNode(id, false, makroTree, macrtoMotherID);
                //Insert the position from the drawing, default is from the house:
                pufferTree.NODE_SetAsCurrent(newMakroID);
                // Two movements are added to the new makro node: first with the values 90, 180,
                // 180, then with the window height as the second value. Both are passed as
                // strings, and the height is formatted with the current culture.
                pufferTree.NODE_MovementAdd(2, "90.0", "180.0", "180.0");
                pufferTree.NODE_MovementAdd(1, "0.0", windowHeight.ToString(), "0.0");
                pufferTree.NODE_SetAsCurrent(id);
                // The window node is made current again so the makro path is stored on it and not
                // on the makro.
                pufferTree.NODE_AttribSet("MakroPath", makroPath, true);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void DeleteAperturePlacard(NCTreeStructW pufferTree)
        {
            try
            {
                // Acts on the current node, so callers must make the window plate current first.
                // Every node in its subtree numbered 20001 is deleted.
                int id = pufferTree.NODE_GetCurrentID();
                pufferTree.NODE_SetAsCurrent(id);
                longArrayW array = pufferTree.BOUGH_GetTreeIDArray(id, 20001, 20001);
                foreach (int aperID in array.mArray)
                {
                    pufferTree.BOUGH_Delete(aperID);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void DeleteAperturBorderFrame(NCTreeStructW pufferTree)
        {
            try
            {
                // Same pattern as DeleteAperturePlacard, for subtree nodes numbered 80016.
                // InsertWindowIntoTreeNEW additionally deletes the "wb" client itself.
                int id = pufferTree.NODE_GetCurrentID();
                pufferTree.NODE_SetAsCurrent(id);
                longArrayW array = pufferTree.BOUGH_GetTreeIDArray(id, 80016, 80016);
                foreach (int aperID in array.mArray)
                {
                    pufferTree.BOUGH_Delete(aperID);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void DeleteWindowFrame(NCTreeStructW pufferTree)
        {
            try
            {
                // Same pattern for nodes numbered 80014, the machine number CreateWindowFrame
                // gives each logical frame client.
                int id = pufferTree.NODE_GetCurrentID();
                pufferTree.NODE_SetAsCurrent(id);
                longArrayW array = pufferTree.BOUGH_GetTreeIDArray(id, 80014, 80014);
                foreach (int aperID in array.mArray)
                {
                    pufferTree.BOUGH_Delete(aperID);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the wings row by row under the current node. Each wing gets a glass plate, a
        /// logical frame client with its description and, when the window has a frame, frame beams
        /// and bars; at most one outer frame follows.
        /// </summary>
        private void CreateWindowFrame(NCTreeStructW pufferTree, Window win, double aperWidth, int layerNumber)
        {
            try
            {
                // Depth offset of the frame when it is not centred: half the plate depth without
                // the 2.0 margin, minus the displacement and half the frame width. Example:
                // aperWidth 22, displacement 3 and frame width 6 give 10 - 6 = 4.
                double xPosFromMiddleFrame = 0.0;
                if (!win.mFrameCenter)
                    xPosFromMiddleFrame = (aperWidth - 2.0) * 0.5 - 
                        (win.mFrameDisplacement + win.mFrameWidth * 0.5);
                // The current node on entry is taken as the window plate, and every wing is
                // created under it.
                int aperID = pufferTree.NODE_GetCurrentID();
                string platteName = mPlugInHRB.GetStringFromResMan("Window");

                // Without wing rows nothing is built, not even the outer frame.
                if (win.WingRows == null)
                    return;
                int materialID = 30007;

                int rowCnt = 1;
                int logicalFrameNodeId = pufferTree.NODE_GetCurrentID();
                // rowsHeight adds up the row heights so that each row's wings start above the rows
                // before it.
                double rowsHeight = 0.0;
                foreach (ApertureWingRow row in win.WingRows)
                {
                    double rowWidth = 0.0;
                    int wingCnt = 1;
                    // xFrameWingPos adds up the wing widths, so the wings of one row sit side by
                    // side starting at X 0.
                    double xFrameWingPos = 0.0;
                    foreach (ApertureWing wing in row.Wings)
                    {
                        pufferTree.NODE_SetAsCurrent(aperID);

                        //glass movement
                        Matrix43W moveMat = new Matrix43W();
                        // Glass sits at the frame's depth offset when the frame is not centred and
                        // a frame exists, otherwise at depth 0. Y is the row start plus the wing
                        // height.
                        if (!win.mFrameCenter && win.WithFrame)
                            moveMat.SetOrigin(xFrameWingPos, rowsHeight + wing.Height, (aperWidth - 2.0) * 0.5 -
                                (win.mFrameDisplacement + win.mFrameWidth * 0.5));
                        else
                            moveMat.SetOrigin(xFrameWingPos, rowsHeight + wing.Height, 0.0);

                        PolygonW wingPoly = MakePolygon(wing, 0, 0);
                        if (wingPoly != null)
                        {
                            // The polygon flag carries the placard as an int, plus 100 for a swing
                            // wing, and is -1 for every non-rectangular form. Example: placard
                            // value 3 with a swing wing gives 103.
                            wingPoly.Flag = (int)wing.mPlacard;
                            if (wing.SwingWing)
                                wingPoly.Flag += 100;
                            if (wing.Form != eApertureForm.rectangle)
                                wingPoly.Flag = -1;
                        }
                        // Free-form outlines are shifted down by the wing height to match the
                        // origin set above.
                        if (wing.Form == eApertureForm.free)
                        {
                            wingPoly.Translate(0, -wing.Height);
                        }
                        else if (wing.Form == eApertureForm.rhomb || wing.Form == eApertureForm.triangle ||
                            wing.Form == eApertureForm.trapezLeft || wing.Form == eApertureForm.trapezRight)
                        {
                            // For sloped forms with these four placards, points are mirrored about
                            // the middle of the wing: x becomes W - x, so with width 80 a point at
                            // 10 moves to 70. Mirroring reverses the winding, so the sense of
                            // rotation is changed back.
                            if (wing.mPlacard == eAperPlacard.left_inside || wing.mPlacard == eAperPlacard.right_outside ||
                                wing.mPlacard == eAperPlacard.left_inside_shot || wing.mPlacard == eAperPlacard.right_outside_shot)
                            {
                                double middleOfWidth = (wing.Width) * 0.5;
                                for (int j = 0; j < wingPoly.Count; j++)
                                {
                                    double diffX = middleOfWidth - wingPoly.Item(j).X;
                                    wingPoly.Item(j).X = (middleOfWidth + diffX);
                                }
                                wingPoly.ChangeSenseOfRotation();
                            }
                        }
                        // Advanced before the glass is created. moveMat already holds this wing's
                        // X, so the next wing starts at this one's right edge.
                        xFrameWingPos += wing.Width;
                        // Glass plate with thickness 0 and number 30007, placed by moveMat.
                        int glassID = pufferTree.PLATE_Create(mPlugInHRB.GetStringFromResMan("Window"), wingPoly,
                            materialID, 0, moveMat);
                        pufferTree.NODE_SetAsCurrent(glassID);
                        pufferTree.NODE_AttribSet("VisuMat", "Glas", false);

                        // RowIdx and WingIdx are 1-based, while the Row attribute on the logical
                        // frame is 0-based.
                        pufferTree.NODE_AttribSet("RowIdx", rowCnt.ToString(), false);
                        pufferTree.NODE_AttribSet("WingIdx", wingCnt.ToString(), false);
                        if (layerNumber != -1)
                            pufferTree.NODE_SetLayerNumber(layerNumber);

                        // For the two inside_shot placards the glass is moved instead of rotated.
                        // Every other placard takes the rotation branch.
                        if (wing.mPlacard == eAperPlacard.left_inside_shot || wing.mPlacard == eAperPlacard.right_inside_shot)
                        {
                            double xPos = 0;
                            // At 0 % opening the depth offset stays 0. Otherwise the glass is
                            // pushed towards the plate side, and further by the front border
                            // thickness when a front border is made.
                            if (wing.ApertureOpenProz != 0)
                            {
                                if (!win.mFrameCenter)
                                    xPos = -(aperWidth - win.mFrameDisplacement) + 1.0;
                                else
                                    xPos = -aperWidth * 0.5 - win.mFrameWidth * 0.5;
                                if (win.mCreateBorderFront)
                                    xPos -= win.mBorderFrontThick;
                            }
                            // Right: the glass is shifted left by the opened share of its width,
                            // so width 80 at 50 % moves by -40. Left: it is rotated 180 about Y,
                            // then shifted right by the width plus that share, 80 + 40 = 120.
                            if (wing.mPlacard == eAperPlacard.right_inside_shot)
                            {
                                pufferTree.NODE_MovementSet(glassID, false, true, 
                                    -wing.Width * wing.ApertureOpenProz / 100.0, 0.0, xPos);
                            }
                            else if (wing.mPlacard == eAperPlacard.left_inside_shot)
                            {
                                pufferTree.NODE_MovementSet(glassID, true, true, 0.0, -180.0, 0.0);
                                pufferTree.NODE_MovementSet(glassID, false, true,
                                    wing.Width + wing.Width * wing.ApertureOpenProz / 100.0, 0.0, xPos);
                            }
                        }
                        else
                        {
                            // Hinged wings rotate about Y by up to 90 at 100 % opening, so 50 %
                            // gives 45. left_outside uses +45, right_inside -45, left_inside -135
                            // and right_outside 135; the last two first move the glass by its
                            // width. Other placards get no rotation.
                            double rotX = 90.0 * wing.ApertureOpenProz / 100;
                            double rotY = 0.0;
                            if (wing.mPlacard == eAperPlacard.left_outside)
                                rotY = rotX;
                            else if (wing.mPlacard == eAperPlacard.right_inside)
                                rotY = -rotX;
                            else if (wing.mPlacard == eAperPlacard.right_outside || wing.mPlacard == eAperPlacard.left_inside)
                            {
                                pufferTree.NODE_MovementSet(glassID, false, true, wing.Width, 0.0, 0.0);
                                if (wing.mPlacard == eAperPlacard.left_inside)
                                    rotY = -180 + rotX;
                                else
                                    rotY = 180 - rotX;
                            }
                            pufferTree.NODE_MovementSet(glassID, true, true, 0.0, rotY, 0.0);
                        }
                        //glass frame
                        int logicalFrameID = pufferTree.NODE_CreateLogicalClient("Fensterrahmen");
                        pufferTree.NODE_SetMachineNumber(logicalFrameID, 80014);
                        PolygonW logicalPoly = null;
                        if (pufferTree.NODE_SetAsCurrent(logicalFrameID))
                        {
                            // The wing description is stored on the frame client: placard as an
                            // int, swing flag as 1 or 0, and width or height only when they are
                            // not shared across the row or the window.
                            pufferTree.NODE_AttribSet("Row", (rowCnt - 1).ToString(), false);
                            if (!win.mFrameCenter)
                                pufferTree.NODE_AttribSet("Displace", win.mFrameDisplacement.ToString(), false);
                            int placard = (int)wing.mPlacard;
                            pufferTree.NODE_AttribSet("Placard", placard.ToString(), true);
                            if (wing.SwingWing)
                                pufferTree.NODE_AttribSet("SwingWing", "1", false);
                            else
                                pufferTree.NODE_AttribSet("SwingWing", "0", false);
                            if (!row.mUseSameWingWidth)
                                pufferTree.NODE_AttribSet("w", wing.Width.ToString(), false);
                            if (!win.mUseSameWingRowHeight)
                                pufferTree.NODE_AttribSet("h", row.Height.ToString(), false);

                            // The form is written as a short code, and rectangles write no "f".
                            // Rhomb, triangle and free also store the form width and height; the
                            // trapezoids store only the height.
                            if (wing.Form == eApertureForm.circle)
                                pufferTree.NODE_AttribSet("f", "c", false);
                            else if (wing.Form == eApertureForm.arc)
                                pufferTree.NODE_AttribSet("f", "a", false);
                            else if (wing.Form == eApertureForm.arcBottom)
                                pufferTree.NODE_AttribSet("f", "ab", false);
                            else if (wing.Form == eApertureForm.rhomb)
                            {
                                pufferTree.NODE_AttribSet("f", "r", false);
                                pufferTree.NODE_AttribSet("wf", wing.mWidthForm.ToString(), false);
                                pufferTree.NODE_AttribSet("hf", wing.mHeightForm.ToString(), false);
                            }
                            else if (wing.Form == eApertureForm.triangle)
                            {
                                pufferTree.NODE_AttribSet("f", "t", false);
                                pufferTree.NODE_AttribSet("wf", wing.mWidthForm.ToString(), false);
                                pufferTree.NODE_AttribSet("hf", wing.mHeightForm.ToString(), false);
                            }
                            else if (wing.Form == eApertureForm.free)
                            {
                                pufferTree.NODE_AttribSet("f", "f", false);
                                pufferTree.NODE_AttribSet("wf", wing.mWidthForm.ToString(), false);
                                pufferTree.NODE_AttribSet("hf", wing.mHeightForm.ToString(), false);
                                // Free-form points are written as "x y z" triples joined by ";",
                                // for example "0 0 0;80 0 0;40 60 0", with numbers in the current
                                // culture.
                                string polyPnts = "";
                                for (int i = 0; i < wing.PolyPnts.Count; i++)
                                {
                                    polyPnts += wing.PolyPnts[i].X.ToString() + " " + wing.PolyPnts[i].Y.ToString()
                                        + " " + wing.PolyPnts[i].Z.ToString();
                                    if (i + 1 < wing.PolyPnts.Count)
                                        polyPnts += ";";
                                }
                                pufferTree.NODE_AttribSet("polyPnts", polyPnts, false);
                            }
                            else if (wing.Form == eApertureForm.trapezLeft)
                            {
                                pufferTree.NODE_AttribSet("f", "traL", false);
                                pufferTree.NODE_AttribSet("hf", wing.mHeightForm.ToString(), false);
                            }
                            else if (wing.Form == eApertureForm.trapezRight)
                            {
                                pufferTree.NODE_AttribSet("f", "traR", false);
                                pufferTree.NODE_AttribSet("hf", wing.mHeightForm.ToString(), false);
                            }
                            pufferTree.NODE_AttribSet("isIndi", wing.IsIndividually.ToString(), false);
                            pufferTree.NODE_AttribSet("ofh", wing.FrameHeight.ToString(), false);
                            pufferTree.NODE_AttribSet("ofw", wing.FrameWidth.ToString(), false);
                            pufferTree.NODE_AttribSet("createDoorHandleRod", wing.CreateDoorHandleRod.ToString(), false);
                            pufferTree.NODE_AttribSet("valueDoorHandleRod", wing.ValueDoorHandleRod.ToString(), false);
                            pufferTree.NODE_AttribSet("apertureOpenProz", wing.ApertureOpenProz.ToString(), false);

                            //frame
                            pufferTree.NODE_SetAsCurrent(logicalFrameID);
                            // Without a frame the wing is finished after its attributes, and no
                            // beams or bars are placed. The counter is advanced here because
                            // continue skips the increment at the end of the loop.
                            if (!win.WithFrame)
                            {
                                wingCnt++;
                                continue;
                            }

                            double frameWidth = win.mFrameWidth;
                            double frameHeight = win.mFrameHeight;
                            // Wings marked as individual use their own frame size instead of the
                            // window's.
                            if (wing.IsIndividually)
                            {
                                frameWidth = wing.FrameWidth;
                                frameHeight = wing.FrameHeight;
                            }
                            // One beam is placed per edge of the outline that ReducePolygon
                            // returns for half the frame height. The last edge closes back to the
                            // first point, and the logical frame is made current again before each
                            // beam.
                            logicalPoly = ReducePolygon(wingPoly, frameHeight * 0.5);
                            for (int i = 0; i < logicalPoly.Count; i++)
                            {
                                PolyPointW firstPnt = logicalPoly.Item(i);
                                PolyPointW secondPnt;
                                if (i == logicalPoly.Count - 1)     //last
                                    secondPnt = logicalPoly.Item(0);
                                else
                                    secondPnt = logicalPoly.Item(i + 1);

                                //new double xyz of translation the beam in the wall.
                                XYZW xyzStart = new XYZW(firstPnt.X, firstPnt.Y, 0.0);
                                XYZW xyzEnd = new XYZW(secondPnt.X, secondPnt.Y, 0.0);
                                int newBeamID = pufferTree.NODE_PlaceComponent(platteName, xyzStart,
                                    xyzEnd, 0.0, frameHeight, frameWidth);
                                if (pufferTree.NODE_SetAsCurrent(newBeamID))
                                    SetAttibsToFrame(pufferTree, win.mMaterialFrame, layerNumber, 30005);
                                pufferTree.NODE_SetAsCurrent(logicalFrameID);
                            }
                            // The corners of the frame beams are then cut by CutFrameHalfAngled on
                            // the logical frame node.
                            CutFrameHalfAngled(pufferTree, logicalFrameID, true);
                            // Horizontal bars split the wing height into CountHoriBar + 1 equal
                            // parts, and vertical bars split the width the same way. Example:
                            // height 120 with 2 bars gives Y rowsHeight - 40 and rowsHeight - 80,
                            // and width 90 with 2 bars gives X 30 and 60.
                            EqRayArrayW lines = new EqRayArrayW();
                            //create Bars
                            if (wing.CountHoriBar > 0)
                            {
                                double maxHeight = wing.Height;
                                double sectionHeight = maxHeight /
                                    (wing.CountHoriBar + 1);
                                for (int i = 0; i < wing.CountHoriBar; i++)
                                {
                                    lines.Add(new EqRayW(0d, rowsHeight - sectionHeight * (i + 1), wing.Width, 0d));
                                }
                            }
                            if (wing.CountVertBar > 0)
                            {
                                double maxWidth = wing.Width;
                                double sectionWidth = maxWidth / (wing.CountVertBar + 1);
                                for (int i = 0; i < wing.CountVertBar; i++)
                                {
                                    lines.Add(new EqRayW(sectionWidth * (i + 1), 0d, 0, -wing.Height));
                                }
                            }
                            if (lines.Count > 0)
                            {
                                // Bars are clipped to the frame outline before they are placed. A
                                // null result places no bars.
                                lines = PolygonW.ClippLines(lines, logicalPoly, new PolygonArrayW(), 1.0);
                                if (lines != null)
                                {
                                    for (int i = 0; i < lines.Count; i++)
                                    {
                                        pufferTree.NODE_SetAsCurrent(logicalFrameID);
                                        EqRayW line = lines.Item(i);
                                        XYZW xyzStart = new XYZW(line.OrgX, line.OrgY, 0.0);
                                        XYZW xyzEnd = new XYZW(line.OrgX + line.DirX, line.OrgY + line.DirY, 0.0);
                                        // Each bar is a 3.0 by 3.0 beam with the frame material.
                                        int newBarID = pufferTree.NODE_PlaceComponent(platteName, xyzStart,
                                            xyzEnd, 0.0, 3.0,
                                                3.0);
                                        if (pufferTree.NODE_SetAsCurrent(newBarID))
                                            SetAttibsToFrame(pufferTree, win.mMaterialFrame, layerNumber, 30005);
                                        // The first CountHoriBar clipped lines are tagged "H" and
                                        // the rest "V", following the order in which they were
                                        // added.
                                        if (i < wing.CountHoriBar)
                                            pufferTree.NODE_AttribSet("spr", "H", false);
                                        else
                                            pufferTree.NODE_AttribSet("spr", "V", false);
                                    }
                                }
                            }
                        }
                        // The logical frame is left current and moveMat's origin is cleared before
                        // the next wing.
                        pufferTree.NODE_SetAsCurrent(logicalFrameID);
                        moveMat.SetOrigin(0, 0, 0);
                        wingCnt++;
                    }
                    // The row offset grows only after all wings of the row are done.
                    rowsHeight += row.Height;
                    rowCnt++;
                }

                //outside Frame
                if (win.WithFrame)
                {
                    // An outer frame is built for the first row that has a wing with an opening
                    // above 0 and a placard other than none. The break allows at most one outer
                    // frame per window. Frame sizes come from the last wing of that row.
                    bool createExternalFrame = false;
                    // rowsHeight is 0 here and this loop does not add to it, so the outer frame's
                    // Y offset is 0 for whichever row triggers it.
                    rowsHeight = 0;
                    foreach (ApertureWingRow row in win.WingRows)
                    {
                        double rowWidth = 0.0;
                        double frameWidth = 0.0;
                        double frameHeight = 0.0;
                        createExternalFrame = false;
                        foreach (ApertureWing wing in row.Wings)
                        {
                            if (wing.ApertureOpenProz > 0 && wing.mPlacard != eAperPlacard.none)
                                createExternalFrame = true;

                            frameHeight = win.mFrameHeight;
                            frameWidth = win.mFrameWidth;
                            if (wing.IsIndividually)
                            {
                                frameHeight = wing.FrameHeight;
                                frameWidth = wing.FrameWidth;
                            }
                            rowWidth += wing.Width;
                        }
                        if (createExternalFrame)
                        {
                            PolygonW aperPoly = this.MakePolygon(win);
                            pufferTree.NODE_SetAsCurrent(aperID);
                            int logicalFrameID = pufferTree.NODE_CreateLogicalClient("Fensterrahmen");
                            pufferTree.NODE_SetMachineNumber(logicalFrameID, 80014);
                            //for place the parameter:
                            pufferTree.NODE_SetAsCurrent(logicalFrameID);
                            // Scales the window outline by W / (W + 2) and H / (H + 2). A width of
                            // 100 gives the factor 100/102.
                            Matrix43 aperPolyMatrix = BeaverDll.Common.Matrix43.Scal(win.Width /
                                (win.Width + 2.0), win.Height /
                                (win.Height + 2.0), 1);
                            Matrix43W mat = aperPolyMatrix.ConvertW();
                            aperPoly = aperPoly.Transform(mat);
                            for (int i = 0; i < aperPoly.Count; i++)
                            {
                                PolyPointW firstPnt = aperPoly.Item(i);
                                PolyPointW secondPnt;
                                if (i == aperPoly.Count - 1)     //last
                                    secondPnt = aperPoly.Item(0);
                                else
                                    secondPnt = aperPoly.Item(i + 1);
                                //new double xyz of translation the beam in the wall.
                                XYZW xyzStart = new XYZW(firstPnt.X, firstPnt.Y + rowsHeight, xPosFromMiddleFrame);
                                XYZW xyzEnd = new XYZW(secondPnt.X, secondPnt.Y + rowsHeight, xPosFromMiddleFrame);
                                int newBeamID = pufferTree.NODE_PlaceComponent(platteName, xyzStart,
                                    xyzEnd, 0.0, 2.0,
                                        frameHeight - 0.5);
                                if (pufferTree.NODE_SetAsCurrent(newBeamID))
                                    SetAttibsToFrame(pufferTree, win.mMaterialFrame, layerNumber, 30005);
                                pufferTree.NODE_SetAsCurrent(logicalFrameID);
                            }
                            // The whole outer frame is then moved by 1 in X and Y, and its corners
                            // are cut.
                            pufferTree.NODE_MovementSet(logicalFrameID, false, true, 1, 1, 0);
                            CutFrameHalfAngled(pufferTree, logicalFrameID, true);
                            break;
                        }
                        else
                            pufferTree.NODE_SetAsCurrent(aperID);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Step 1 asks the user to pick a wall (with the click suffix) and step 2 to place the
        /// window. The command starts at step 1.
        /// </summary>
        private void SetStrings()
        {
            mCommandText = mPlugInHRB.GetStringFromResMan("WindowWithDialog");
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickExt;
            mStepText2 = mPlugInHRB.GetStringFromResMan("PlaceParam");
            mCmdStep = 1;
        }

        /// <summary>
        /// Seeds mWinCol with exactly one window. The default window is replaced by the stored
        /// LastWindow when StandardWindows finds one.
        /// </summary>
        protected void MakeModelInitialize()
        {
            try
            {
                Window win = new Window();
                mWinCol = new WindowCollection();
                mWinCol.AddAperture(win);
                StandardWindows standardWindows = new StandardWindows();
                // open() returns the loaded instance. A null result keeps the default window.
                standardWindows = standardWindows.open();
                if (standardWindows != null && standardWindows.LastWindow != null)
                    mWinCol[0] = standardWindows.LastWindow;
                // The pick filter and the view model are set up only when not called externally.
                if (!IsCalledFromNemetschek)
                {
                    base.SetHRBPickFilter();
                    mModel = mPlugInHRB.Raltalia.ViewModell;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a preview tree for the first window only: a help node with the picked wall's
        /// matrix, one window plate at the preview width and position, and its placards.
        /// </summary>
        protected override NCTreeStructW CreateViewTreeWithDialog(int wallID)
        {
            try
            {
                NCTreeStructW viewTree = new NCTreeStructW();
                // wallID is passed by ref and may be replaced by the wall found for the picked ID
                // before its matrix is read.
                mTimberFinder.FindHRBWallFromPickedID(ref wallID);
                mViewWallId = viewTree.NODE_CreateLogicalClient(0, "Helpnode", mProjectTree.NODE_GetMatrix(wallID));
                double previewWidth, previewPos;
                GetPreviewWidthAndPosForAper(mProjectTree, wallID, out previewWidth, out previewPos);
                viewTree.SetPlacingTyp(true);
                double xPos = 0.0;
                // Unlike InsertWindowIntoTreeNEW, the B-to-A conversion is done locally here and
                // the window entry is left unchanged.
                if (mWinCol[0].GetStartA())
                    xPos = mWinCol[0].PositionInWall;
                else
                    xPos = mWallLength - mWinCol[0].PositionInWall;
                double parapet = mWinCol[0].Parapet;
                string platteName = mPlugInHRB.GetStringFromResMan("Window");
                if (!viewTree.NODE_SelectComponent("PLATE"))
                    return null;
                viewTree.NODE_SetAsCurrent(mViewWallId);
                // The preview plate gets machine number 30001, not the 30002 used for inserted
                // windows.
                int windowID = viewTree.PLATE_Create(platteName, MakePolygon(mWinCol[0]), 30001, previewWidth,
                    WallFactory.MakeMatrix(xPos, previewPos, parapet, -1));
                if (!viewTree.NODE_SetAsCurrent(windowID))
                    return null;
                viewTree.NODE_SetMachineNumber(30001);
                // true marks the placards as preview.
                MakeAperturePlacard(mWinCol[0], viewTree, windowID, previewWidth, true);
                return viewTree;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        private MCppLink.Matrix43W MakeMatrix()
        {

            // Twelve values with ones in the first, fifth and ninth place and zeros elsewhere,
            // converted to the wrapper type.
            Matrix43 matrix = new Matrix43(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0);
            return matrix.ConvertW();
        }

        private void SwapPolygonCoordinate_ZtoY(PolygonW poly)
        {
            try
            {
                // Swaps Y and Z of every point in place. Applying it twice restores the polygon.
                for (int polyPntIdx = 0; polyPntIdx < poly.Count; polyPntIdx++)
                {
                    double coord = poly.Item(polyPntIdx).Z;
                    poly.Item(polyPntIdx).Z = poly.Item(polyPntIdx).Y;
                    poly.Item(polyPntIdx).Y = coord;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        ///////////////////////////////
        ////////EVENT////////////
        //////////////////////////

        /// <summary>
        /// Registers the dialog events
        /// </summary>
        protected void InitDialogEvents()
        {
            // Distance, parapet, height and width react on Leave, not on every keystroke. The
            // lintel box shares the parapet handler.
            mDlg.dblDistance.Leave += new EventHandler(dblDistance_TextChanged);
            mDlg.dblParapet.Leave += new EventHandler(dblParapet_TextChanged);
            mDlg.dblHeight.Leave += new EventHandler(dblHeight_TextChanged);
            mDlg.dblWidth.Leave += new EventHandler(dblWidth_TextChanged);
            mDlg.dblLintel.Leave += new EventHandler(dblParapet_TextChanged);
            mDlg.rdbBack.CheckedChanged += new EventHandler(rdbBack_CheckedChanged);
            mDlg.rdbFront.CheckedChanged += new EventHandler(rdbFront_CheckedChanged);
            mDlg.rdbMiddle.CheckedChanged += new EventHandler(rdbMiddle_CheckedChanged);
            mDlg.rdbA.CheckedChanged += new EventHandler(rdbA_CheckedChanged);
            mDlg.rdbB.CheckedChanged += new EventHandler(rdbB_CheckedChanged);
            // The placard radio buttons and the placard check boxes share one handler that reads
            // the whole dialog again.
            mDlg.rdbL_inside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_outside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_inside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_outside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdb_Fix.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbSwingWing.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbCreatePlacardHorizontal.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbCreatePlacardVertical.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            // DoRefresh lets the dialog request the same rebuild itself.
            mDlg.DoRefresh += new Action(mDlg_DoRefresh);
        }

        protected void ResetDialogEvents()
        {
            // Must mirror InitDialogEvents. Removal works because delegates to the same method on
            // the same instance compare equal.
            mDlg.dblDistance.Leave -= new EventHandler(dblDistance_TextChanged);
            mDlg.dblParapet.Leave -= new EventHandler(dblParapet_TextChanged);
            mDlg.dblHeight.Leave -= new EventHandler(dblHeight_TextChanged);
            mDlg.dblWidth.Leave -= new EventHandler(dblWidth_TextChanged);
            mDlg.dblLintel.Leave -= new EventHandler(dblParapet_TextChanged);
            mDlg.rdbBack.CheckedChanged -= new EventHandler(rdbBack_CheckedChanged);
            mDlg.rdbFront.CheckedChanged -= new EventHandler(rdbFront_CheckedChanged);
            mDlg.rdbMiddle.CheckedChanged -= new EventHandler(rdbMiddle_CheckedChanged);
            mDlg.rdbA.CheckedChanged -= new EventHandler(rdbA_CheckedChanged);
            mDlg.rdbB.CheckedChanged -= new EventHandler(rdbB_CheckedChanged);
            mDlg.rdbL_inside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_outside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_inside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_outside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdb_Fix.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbSwingWing.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbCreatePlacardHorizontal.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbCreatePlacardVertical.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.DoRefresh -= new Action(mDlg_DoRefresh);
        }

        internal override void CmdComeBack()
        {
            // Returning to the command rebuilds the model from the dialog, as after any edit.
            this.mDlg_DoRefresh();
        }

        void mDlg_DoRefresh()
        {
			// Shared update used by most handlers: it is ignored while the dialog loads; otherwise
			// mWinCol is replaced by a one-window collection holding the dialog's Aperture, and
			// the model is rebuilt unless called externally.
			if (mDlg.mIsOnLoad)
				return;
            // SetWindowData is called before Aperture is read and added.
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }


        protected void dblDistance_TextChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }

        protected void dblParapet_TextChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }

        protected void dblHeight_TextChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            // The entry is rejected and the last height restored when the new value equals the
            // current height or 0 (compared by IsEqualTwo) or is negative. So with height 120,
            // entering 0 shows 120 again and nothing is rebuilt.
            if (sender != null)
            {
                DoubleBox dblBox = sender as DoubleBox;
                if (dblBox != null)
                    if (!(!StaticHelperMethods.IsEqualTwo(mWinCol[0].Height, dblBox.dValue) &&
                        !StaticHelperMethods.IsEqualTwo(0, dblBox.dValue)) || dblBox.dValue < 0)
                    {
                        dblBox.dValue = mWinCol[0].Height;
                        return;
                    }
            }
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }
        protected void dblWidth_TextChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            // Same check as for the height: an unchanged, zero or negative width is reset to the
            // last width without a rebuild.
            if (sender != null)
            {
                DoubleBox dblBox = sender as DoubleBox;
                if (dblBox != null)
                    if (!(!StaticHelperMethods.IsEqualTwo(mWinCol[0].Width, dblBox.dValue) &&
                        !StaticHelperMethods.IsEqualTwo(0, dblBox.dValue)) || dblBox.dValue < 0)
                    {
                        dblBox.dValue = mWinCol[0].Width;
                        return;
                    }
            }
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }

        private void rdbFront_CheckedChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            // Front sets mFront, Middle sets mMiddle, and Back clears both. Only the newly checked
            // button acts; the one being unchecked returns without doing anything.
            if (mDlg.rdbFront.Checked)
            {
                mDlg.mFront = true;
                mDlg.mMiddle = false;
                mDlg.SetWindowData();
                mWinCol = new WindowCollection();
                mWinCol.Add(mDlg.Aperture);
                if (!IsCalledFromNemetschek)
                    CreateModelWithDialog();
            }
        }

        private void rdbMiddle_CheckedChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            // Middle alignment: mFront is cleared, mMiddle set, and the model rebuilt.
            if (mDlg.rdbMiddle.Checked)
            {
                mDlg.mFront = false;
                mDlg.mMiddle = true;
                mDlg.SetWindowData();
                mWinCol = new WindowCollection();
                mWinCol.Add(mDlg.Aperture);
                if (!IsCalledFromNemetschek)
                    CreateModelWithDialog();
            }
        }

        private void rdbBack_CheckedChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            // Back alignment clears both flags before the dialog is read.
            if (mDlg.rdbBack.Checked)
            {
                mDlg.mFront = false;
                mDlg.mMiddle = false;
                mDlg.SetWindowData();
                mWinCol = new WindowCollection();
                mWinCol.Add(mDlg.Aperture);
                if (!IsCalledFromNemetschek)
                    CreateModelWithDialog();
            }
        }

        private void rdbA_CheckedChanged(object sender, EventArgs e)
        {
            // Returns at once when A is already active, so the distance is converted only on a
            // real switch from B.
            if (mDlg.mIsOnLoad || mDlg.mStartA)
                return;
            if (mDlg.rdbA.Checked)
            {
                mDlg.rdbB.Checked = false;
                mDlg.mStartA = true;
                // Switching to A measures from the other wall end and moves the reference point
                // with the alignment: front keeps L - p, back adds the width, middle adds half of
                // it. Example: L 500, p 120 and width 100 give 380, 480 and 430.
                if (mDlg.rdbFront.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall;
                else if (mDlg.rdbBack.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall + mDlg.Aperture.Width;
                else
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall + mDlg.Aperture.Width * 0.5;
                mDlg.SetWindowData();
                mWinCol = new WindowCollection();
                mWinCol.Add(mDlg.Aperture);
                if (!IsCalledFromNemetschek)
                    CreateModelWithDialog();
            }
        }

        private void rdbB_CheckedChanged(object sender, EventArgs e)
        {
            if (mDlg.mIsOnLoad)
                return;
            if (mDlg.rdbB.Checked)
            {
                mDlg.rdbA.Checked = false;
                // Acts only when A was active. If B is already active, the handler returns after
                // unchecking A.
                if (!mDlg.mStartA)
                    return;
                mDlg.mStartA = false;
                // Mirror of the switch to A: back subtracts the width and middle half of it, so L
                // 500, p 120 and width 100 give 380, 280 and 330.
                if (mDlg.rdbFront.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall;
                else if (mDlg.rdbBack.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall - mDlg.Aperture.Width;
                else
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall - mDlg.Aperture.Width * 0.5;
                mDlg.SetWindowData();
                mWinCol = new WindowCollection();
                mWinCol.Add(mDlg.Aperture);
                if (!IsCalledFromNemetschek)
                    CreateModelWithDialog();
            }
        }

        private void rdb_Placard_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the placard radio buttons and the swing-wing and placard check boxes.
            if (mDlg.mIsOnLoad)
                return;
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }

        private void chbCreatePlacard_CheckedChanged(object sender, EventArgs e)
        {
            // Same update as the placard handler: ignored during load, otherwise the dialog is
            // read again and the model rebuilt.
            if (mDlg.mIsOnLoad)
                return;
            mDlg.SetWindowData();
            mWinCol = new WindowCollection();
            mWinCol.Add(mDlg.Aperture);
            if (!IsCalledFromNemetschek)
                CreateModelWithDialog();
        }
    }
}

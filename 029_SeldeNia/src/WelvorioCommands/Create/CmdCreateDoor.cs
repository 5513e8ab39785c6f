/*
 * Builds and edits door openings in timber walls held as NCTreeStructW node trees, driven by a
 * dialog and by wall picks. The constructors fill mDoorCol with a default or last-used door. Each
 * dialog event handler then rebuilds mDoorCol from the dialog's Aperture and calls
 * CreateModelWithDialog for a new preview. The preview is a single plate in a helper node, made by
 * the CreateViewTreeWithDialog override. InsertDoorIntoTreeNEW copies the wall into a buffer tree
 * and, for each door in mDoorCol, creates the door plate and writes its parameters as attributes.
 * It then adds frames and wings (CreateDoorFrame), macro, border, boards, opener and placards, and
 * cuts the wall layers. When editing (visuChanged false), the Delete helpers remove the old parts
 * under the current door node before they are rebuilt.
 */
using BeaverDll.Common;
using MCppLink;
using System;
using System.Linq;
using System.Windows.Forms;
using SeldeNia.HrbWalls;
using SeldeNia.HRBDefaults;
using SeldeNia.HRBForms.Apertures;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms;
using DevComponents.DotNetBar;
using DoubleEdit;
using SeldeNia.HrbWalls;
using SeldeNia.HrbCommands;


namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// Door variant of the aperture command: shares mDoorCol, mDlg and mAperID between the dialog
    /// handlers, the preview builder and the tree insertion.
    /// </summary>
    public class CmdCreateDoor : CmdApertureBase
    {
        #region Construktors
        /// <summary>
        /// Interactive constructor: sets the step texts, turns on the wall display filter and loads
        /// the initial door.
        /// </summary>
        public CmdCreateDoor(Plugin parentPlug)
            : base(parentPlug)
        {
            // Without a plugin instance nothing is set up, so mDoorCol stays null and every later
            // method that indexes it would fail.
            if (mPlugInHRB == null) { return; }

            SetStrings();
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            // Must run last, after the strings and filter, because it reads the plugin's view
            // model and pick filter settings.
            MakeModelInitialize();
        }

        /// <summary>
        /// Constructor that can also run from Nemetschek with a given project tree; in that case
        /// only the door data is prepared, with no strings or display filter.
        /// </summary>
        public CmdCreateDoor(bool isCalledFromNemetschek, Plugin parentPlug, NCTreeStructW projTree)
            : base(isCalledFromNemetschek, parentPlug, projTree)
        {
            if (mPlugInHRB == null) { return; }

            // When called from Nemetschek there is no interactive pick step, so the step texts and
            // wall display filter are skipped.
            if (!isCalledFromNemetschek)
            {
                SetStrings();
                parentPlug.Raltalia.SetWallDisplayFilter(true);
            }

            // Still loads the door in both cases; MakeModelInitialize itself returns early before
            // the pick filter when IsCalledFromNemetschek is set.
            MakeModelInitialize();
        }

        /// <summary>
        /// Click-command constructor: everything after the base call happens only when
        /// isClickCommand is true.
        /// </summary>
        public CmdCreateDoor(Plugin parentPlug, bool isClickCommand)
            : base(parentPlug, isClickCommand)
        {
            // A non-click construction leaves mDoorCol null; the caller must then fill it before
            // InsertDoorIntoTreeNEW is used.
            if (mPlugInHRB == null || !isClickCommand) { return; }
            
            SetStrings();
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            MakeModelInitialize();
        }
        #endregion Construktors

        #region protected methods
        /// <summary>
        /// Loads the command title and the two prompt texts from the resource manager and resets
        /// the command to its first step.
        /// </summary>
        private void SetStrings()
        {
            mCommandText = mPlugInHRB.GetStringFromResMan("DoorWithDialog");

            // The suffix is appended only to the first prompt (wall selection), not to the
            // parameter prompt.
            string addString = mPlugInHRB.GetStringFromResMan("ClickExt");

            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + addString;
            mStepText2 = mPlugInHRB.GetStringFromResMan("PlaceParam");
            // Step 1 is the wall pick; mStepText2 belongs to the following placement step.
            mCmdStep = 1;
        }
        
        /// <summary>
        /// Liefert eine Fensteröffnung der aktuellen Wand
        /// </summary>
        protected int mAperID = -1; //die aktuelle Fensteröffnung

        /// <summary>
        /// Dialog whose controls are wired in InitDialogEvents; every handler reads mDlg.mIsOnLoad
        /// and mDlg.Aperture, so it must be assigned before those events fire.
        /// </summary>
        protected CreateDoorDlg mDlg = null;//der Dialog

        /// <summary>
        /// Doors to insert; index 0 is the door used by the preview and by the height/width checks,
        /// and each dialog change replaces the whole collection with a single door.
        /// </summary>
        public DoorCollection mDoorCol = null; //die Tueren

        /// <summary>
        /// Erzeugung der Tuer und deren Klassen
        /// </summary>
        protected void MakeModelInitialize()
        {
            // Builds a one-door collection, then tries to replace that door with the last door
            // stored by StandardDoor; any exception is logged and leaves mDoorCol as far as it
            // got.
            try
            {
                // A fresh default Door is the fallback when no stored last door exists.
                Door door = new Door();
                mDoorCol = new DoorCollection();      
                mDoorCol.AddAperture(door);

                // open() returns a StandardDoor (possibly null); only its LastDoor, when present,
                // overrides the default at index 0.
                StandardDoor dlg = new StandardDoor();

                dlg = dlg.open();

                if (dlg != null && dlg.LastDoor != null)
                {
                    mDoorCol[0] = dlg.LastDoor;
                }

                // Nemetschek calls need no pick filter or view model, so setup ends here with only
                // mDoorCol filled.
                if (IsCalledFromNemetschek) { return; }

                this.SetHRBPickFilter();
                this.mModel = mPlugInHRB.Raltalia.ViewModell;
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return;
            }
        }

        /// <summary>
        /// Returns an identity rotation with zero origin (ones on the diagonal, translation 0,0,0),
        /// converted to the wrapper matrix type.
        /// </summary>
        private MCppLink.Matrix43W MakeMatrix()
        {
            Matrix43 doppelm = new Matrix43(1, 0, 0,
                                            0, 1, 0,
                                            0, 0, 1,
                                            0, 0, 0);

            return doppelm.ConvertW();
        }                

        /// <summary>
        /// erstellt eine Toeroeffnung per Dialog in einem Wanddummy, welches in den Viewbaum eingehaengt wird
        /// </summary>
        protected override NCTreeStructW CreateViewTreeWithDialog(int wallID)
        {
            // Builds a throwaway preview tree holding one plate the size of mDoorCol[0] inside a
            // helper node with the wall's matrix; returns null on any failure so the caller shows
            // nothing.
            try
            {
                NCTreeStructW pufferTree = new NCTreeStructW();

                // wallID is passed by ref and may be replaced here; every later read, including
                // the matrix lookup, uses the updated ID.
                mTimberFinder.FindHRBWallFromPickedID(ref wallID);

                // The helper node is created at the top level of the buffer tree with the wall's
                // matrix from the project tree, so the plate below can be placed in wall-local
                // coordinates.
                mViewWallId = pufferTree.NODE_CreateLogicalClient(0, "Helpnode", mProjectTree.NODE_GetMatrix(wallID));

                double sumWidth = 0;
                double posX = 0;//Startpunkt in der Wand
                // sumWidth becomes the plate thickness and posX the second coordinate of its
                // placement.
                GetPreviewWidthAndPosForAper(mProjectTree, wallID, out sumWidth, out posX);
                                            
                pufferTree.SetPlacingTyp(true);

                double posXRel = 0;//Startpunkt in der Fensteroeffnung
                // Positions measured from end B are turned into a distance from end A: with
                // mWallLength 500 and PositionInWall 120 the plate starts at 380.
                if (mDoorCol[0].GetStartA())
                    posXRel = mDoorCol[0].PositionInWall;
                else
                    posXRel = mWallLength - mDoorCol[0].PositionInWall;

                // The parapet supplies the vertical placement of the plate.
                double height = mDoorCol[0].Parapet;                

                string doorName = mPlugInHRB.GetStringFromResMan("Door");

                //Plate erstellen
                //++++++++++++++++++

                if (!pufferTree.NODE_SelectComponent("PLATE"))
                {
                    // Without the PLATE component no plate can be created, so the preview is
                    // abandoned.
                    return null;
                }

                pufferTree.NODE_SetAsCurrent(mViewWallId);//die Wand setzen

                // Preview plates use machine number 30001, unlike the 30003 used for real door
                // plates in InsertDoorIntoTreeNEW, so the two kinds can be told apart.
                int doorID = pufferTree.PLATE_Create(doorName, this.MakePolygon(mDoorCol[0].Width, mDoorCol[0].Height),
                    30001, sumWidth,
                    WallFactory.MakeMatrix(posXRel, posX, height, -1));

                if (!pufferTree.NODE_SetAsCurrent(doorID))//ein Layer einspielen
                { return null; }

                // Placard is built from the same thickness as the plate; the final flag is true
                // here, while InsertDoorIntoTreeNEW passes false.
                pufferTree.NODE_SetMachineNumber(30001);

                MakeAperturePlacard(mDoorCol[0], pufferTree, doorID, sumWidth, true);
                
                return pufferTree;
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// fügt die Toer in eine Baumstruktur ein und erstellt ein Logischen Client mit der Toergröße
        /// </summary>
        /// <param name="wallID">NODE_ID der abhängigen Wand</param>
        /// <param name="aperCnt">Fensternummer in der Wand</param>
        /// <param name="tree">der Baum in den die Toer eingefügt wird</param>
        /// <param name="toDeleteMachineUnit">erzeug ich einen neue Toer oder bearbeite eine vorhandene Toer</param>
        /// <returns>die insertierte Baumstruktur</returns>
        public NCTreeStructW InsertDoorIntoTreeNEW(
            int wallID, 
            int aperCnt, 
            NCTreeStructW tree, 
            bool toDeleteMachineUnit,
            bool showError = true,
            bool visuChanged = true)
        {
            // Convenience overload that discards the ID of the created door plate.
            int doorID = -1;

            return InsertDoorIntoTreeNEW(wallID, aperCnt, tree, toDeleteMachineUnit, out doorID, showError, visuChanged);
        }

        /// <summary>
        /// Copies the wall into a new buffer tree and adds one fully built door per entry in
        /// mDoorCol; returns that buffer tree, or null when the wall, its layers or anything else
        /// fails. newDoorID gets the plate ID of the last door finished.
        /// </summary>
        public NCTreeStructW InsertDoorIntoTreeNEW(
            int wallID,
            int aperCnt,
            NCTreeStructW tree,
            bool toDeleteMachineUnit,
            out int newDoorID,
            bool showError = true,
            bool visuChanged = true)
        {
            newDoorID = -1;
            // When toDeleteMachineUnit is set, the old plate machine units are removed from the
            // passed tree before it is copied, so the copy carries none of them.
            try
            {
                //Damit die Toeraenderung beim Fuellen nicht konstanten ProzessEvent:Rebuildpart ausloest
                //wird Part aufgerufen
                //Danach werden die alten AperMachineUnit geloescht

                if (toDeleteMachineUnit)
                    mTimberFinder.DeleteAllPlateMachineUnitsNEW(wallID, tree);


                //Tor in den Baum einfuegen
                //++++++++

                NCTreeStructW pufferTree = new NCTreeStructW();

                // From here on every ID refers to the buffer tree; mNewWallID is the wall's ID
                // inside it, not in the passed tree.
                mNewWallID = pufferTree.BOUGH_InsertNode(0, true, tree, wallID);//als 1. Unterelement (Platten) anhaengen

                // An existing aperture (counter above 0) is removed from the copy before being
                // rebuilt, but only when the visual layout changes; the single & evaluates both
                // operands.
                if (aperCnt > 0 & visuChanged)
                    DeleteEditedAperture(mNewWallID, aperCnt, pufferTree, 30003);

                // Layer number and "Bem" note of the wall are read once and later copied onto the
                // door plate and all its frame parts.
                int newLayerID = 0;
                string attribString = null;

                if (pufferTree.NODE_SetAsCurrent(mNewWallID))
                {
                    newLayerID = pufferTree.NODE_GetLayerNumber();
                    AttributeW attrib = pufferTree.NODE_AttribGet("Bem");
                    if (attrib != null)
                        attribString = attrib.cVal;
                }

                //Viewwand finden
                HRBWall pufferWall = mTimberFinder.GetHRBWallFromTree(mNewWallID, pufferTree, true, false, true);

                // No HRB wall means no layer data to cut; the message is shown only when showError
                // is true, and null is returned either way.
                if (pufferWall == null)
                {
                    if(showError)
                        MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"));

                    return null;
                }

                // At least one wall layer is needed, because the loop below cuts each layer and
                // the layer offset is read from the first one.
                longArrayW allLayer = mTimberFinder.GetWallLayers(mNewWallID, pufferTree);

                if(allLayer == null || allLayer.Count < 1)
                    return null;

                int cntLayer = allLayer.Count;

                // The logical aperture client of the wall can be shifted along X; moveClient is
                // that shift and is subtracted from wall positions to get client-local X.
                int logWallApertureClientID = GetWallLogicalApertureNode(pufferTree, mNewWallID);
                double moveClient = GetLogicalApertureMoveXInWall(logWallApertureClientID, pufferTree);
                                
                // Total width of all wall layers; the door plate is made 2 wider so it reaches
                // past both faces.
                double currentWallWidth = pufferWall.GetWallLayerWidth();

                // Offset of the first layer, used to put the door plate's centre on the layers'
                // midline.
                double startWallLayerOffset = pufferWall.myLayers[0].LayerOffset;

                //die max Layerbreite für die komplette Wand
                double maxWallLayerCut = currentWallWidth + 2;
                // Works out to half the layer width plus the first offset: width 20 and offset 0
                // give maxWallLayerCut 22 and posY 11 + 0 - 1 = 10.
                double posY = maxWallLayerCut * 0.5 + startWallLayerOffset - 1; //plus 1 wegen der Tüllendiskrepanz 2.Layer z.B. für 10er Fußboden

                // One saw/CNC helper for the buffer tree, used after each door to compute log
                // cabin slideways.
                mSawCnc = new SawMillCNC(pufferTree);

                //Schleife falls mehrere Türen vorhanden sein sollen
                int actDoorCount = 0;
                // Runs at least once, so mDoorCol must hold one door; a door that cannot be placed
                // is skipped by incrementing actDoorCount before continue, and the while check
                // still applies.
                do
                {
                    //Falls der Aperturcounter fuer neue Toeroeffnungen noch unbesetzt ist,
                    //Counter nachtraeglich bestimmen
                    if (aperCnt < 1)
                    {
                        // A counter is derived from the wall only when none was given; later doors
                        // in the collection count up from it.
                        aperCnt = GetNewAperCountValue(pufferTree, mNewWallID);
                    }

                    //wenn aperCnt kleiner 0 ist, d.h. es wird eine neue Tuer erzeugt
                    //wenn mehr als eine Tuer vorhanden ist, muessen die Toernumerierungen
                    //hochgezaehlt werden
                    if (mDoorCol.Count > 1 && actDoorCount > 0)
                        aperCnt++;

                    // From the second door of a multi-door collection on, the counter has been
                    // raised by one (e.g. 3, 4, 5), so each door gets its own AperCount.
                    if (!pufferTree.NODE_SetAsCurrent(logWallApertureClientID))
                    {
                        actDoorCount++;
                        continue;
                    }

                    // Same placing mode as the preview plate.
                    pufferTree.SetPlacingTyp(true);

                    double positionHeight = mDoorCol[actDoorCount].Parapet;

                    double height = mDoorCol[actDoorCount].Height;

                    double width = mDoorCol[actDoorCount].Width;

                    // Doors narrower than 0.1 are skipped entirely: no plate, no attributes, and
                    // newDoorID is not updated for them.
                    if (width < 0.1)
                    {
                        actDoorCount++;
                        continue;
                    }

                    double posX = 0;
                    // Normalises the door to end A in place: with mWallLength 500 a B-based
                    // position of 120 becomes 380, and StartA is set so a second pass over the
                    // same door does not convert again.
                    if (!mDoorCol[actDoorCount].GetStartA())
                    {
                        mDoorCol[actDoorCount].PositionInWall = mWallLength - mDoorCol[actDoorCount].PositionInWall;
                        mDoorCol[actDoorCount].SetStartA(true);
                    }

                    // Converts to client-local X: position 120 with a client shift of 20 gives
                    // 100.
                    posX = mDoorCol[actDoorCount].PositionInWall - moveClient;//Startpunkt in der Fensteroeffnung

                    double maxPosX = posX + width;

                    //Plate erstellen
                    //++++++++++++++++++
                    pufferTree.NODE_SelectComponent("PLATE");

                    string doorName = mPlugInHRB.GetStringFromResMan("Door");

                    PolygonW pol = MakePolygon(mDoorCol[actDoorCount].Width, mDoorCol[actDoorCount].Height);

                    // In edit mode (visuChanged false) the existing door plate in mAperID is
                    // reused; a negative mAperID still forces a new plate.
                    int doorID = -1;
                    if (!visuChanged) {
                        doorID = mAperID;
                    }

                    if (visuChanged || doorID < 0)
                    {
                        // New door plates get machine number 30003 (the number
                        // DeleteEditedAperture removes) and a thickness of maxWallLayerCut, so
                        // they reach through every layer.
                        doorID = pufferTree.PLATE_Create(doorName, pol, 30003,
                        maxWallLayerCut, WallFactory.MakeMatrix(posX, posY, positionHeight, -1));
                    }

                    if (!pufferTree.NODE_SetAsCurrent(doorID))
                    {
                        actDoorCount++;
                        continue;
                    }

                    // Reapplies 30003 so a reused plate carries the same number as a new one.
                    pufferTree.NODE_SetMachineNumber(30003);

                    // Door plate takes the wall's layer number and "Bem" note so it sorts with the
                    // wall.
                    if (newLayerID >= 0)
                    {
                        pufferTree.NODE_SetLayerNumber(newLayerID);
                        if (attribString != null)
                            pufferTree.NODE_AttribSet("Bem", attribString, true);
                    }

                    //Attribute einpflegen (Variante1)
                    pufferTree.NODE_AttribSet("Name", mDoorCol[actDoorCount].Name, false);
                    // TypName is stored only when it differs from Name and is not the resource
                    // text for "last".
                    if (mDoorCol[actDoorCount].TypName != null)
                    {
                        if (!mDoorCol[actDoorCount].Name.Equals(mDoorCol[actDoorCount].TypName)
                        && mDoorCol[actDoorCount].TypName != mPlugInHRB.GetStringFromResMan("last"))
                            pufferTree.NODE_AttribSet("TypName", mDoorCol[actDoorCount].TypName, false);
                    }
                    // Width, height, fixed parapet and placard flags are stored as text so the
                    // door can be rebuilt from the tree.
                    pufferTree.NODE_AttribSet("WelvorioWidth", mDoorCol[actDoorCount].Width.ToString(), true);

                    pufferTree.NODE_AttribSet("WelvorioHeight", mDoorCol[actDoorCount].Height.ToString(), true);

                    pufferTree.NODE_AttribSet("WelvorioFixParapet", mDoorCol[actDoorCount].FixParapetHeight.ToString(), true);

                    pufferTree.NODE_AttribSet("vPlacard", mDoorCol[actDoorCount].CreatePlacardVertical.ToString(), true);

                    pufferTree.NODE_AttribSet("hPlacard", mDoorCol[actDoorCount].CreatePlacardHorizontal.ToString(), true);

                    // Frame parameters go into one text in the order displacement;height;width,
                    // e.g. "4;8;6".
                    pufferTree.NODE_AttribSet("timberParam", 
                        mDoorCol[actDoorCount].mFrameDisplacement.ToString() + ";" + 
                        mDoorCol[actDoorCount].mFrameHeight.ToString() + ";" + 
                        mDoorCol[actDoorCount].mFrameWidth.ToString(),
                        true);
                    					
                    // The counter used for this door (possibly raised above for later doors) links
                    // it to its wall opening.
                    pufferTree.NODE_AttribSet("AperCount", aperCnt.ToString(), true);
                    
                    //Logcabinparams
                    if (mDoorCol[actDoorCount].mLogParams != null)
                        LogcabinApertureParam.WriteParamIntoTree(pufferTree, doorID, mDoorCol[actDoorCount].mLogParams);

                    //Attribute einpflegen (Variante2)
                    pufferTree.NODE_AttribSet("Enlarge", ApertureEnlargement.InitTreeEnlargementText(mDoorCol[actDoorCount].mEnlargements), false);

                    // LogParam is written even when no log cabin parameters exist, unlike the
                    // guarded tree write above.
                    pufferTree.NODE_AttribSet("LogParam", LogcabinApertureParam.InitTreeEnlargementText(mDoorCol[actDoorCount].mLogParams), false);

                    pufferTree.NODE_AttribSet("FrameMat", mDoorCol[actDoorCount].mMaterialFrame, false);

                    // Makes the door node current again so the following helpers start from the
                    // door.
                    pufferTree.NODE_SetAsCurrent(doorID);
                    //+++++++++
                    if (!visuChanged)
                    {
                        // When editing, the old frame, wing and slab nodes under the door are
                        // removed first, and the door is made current again because the deletion
                        // works from the current node.
                        DeleteDoorFrame(pufferTree);

                        pufferTree.NODE_SetAsCurrent(doorID);
                    }

                    //Frame einpflegen (Rote Balken)
                    //++++++++++
                    CreateDoorFrame(pufferTree, mDoorCol[actDoorCount], maxWallLayerCut, newLayerID);

                    //Einen vorhandenen Makro per XML einfuegen
                    //++++++++++
                    if (mDoorCol[actDoorCount].MakroPath != "")
                        CreateMakro(pufferTree, mDoorCol[actDoorCount].MakroPath, doorID, width);

                    // Edit mode also drops the old border frame and the "wb" client before they
                    // are recreated below.
                    if (!visuChanged)
                    {
                        pufferTree.NODE_SetAsCurrent(doorID);
                        DeleteAperturBorderFrame(pufferTree);
                        int logWB = pufferTree.NODE_ClientFind("wb");
                        pufferTree.BOUGH_Delete(logWB);
                    }
                    //Rahmen und Borde einzeichnen
                    //+++++++++
                    CreateAperturBorderFrame(pufferTree, doorID, mDoorCol[actDoorCount], maxWallLayerCut, newLayerID);

                    //Fensterbretter erstellen
                    //+++++++++
                    CreateWindowBoard(pufferTree, doorID, mDoorCol[actDoorCount], maxWallLayerCut, newLayerID);

                    if (!visuChanged)
                    {
                        //Nicht vergessen das TorumrumClient loeschen
                        longArrayW torClients = pufferTree.NODE_GetClientIDs(doorID, 80015, 80015);
                        // Only the first client with machine number 80015 under the door is
                        // removed in edit mode.
                        pufferTree.BOUGH_Delete(torClients.ItemVal(0));
                    }
                    //ToerOeffnungsmechanismus erstellen
                    //++++++++++
                    CreateAperturOpener(pufferTree, doorID, mDoorCol[actDoorCount], maxWallLayerCut, newLayerID);

                    //Placards der Toer erstellen
                    //++++++++++

                    //erst die alten Placards loeschen
                    if (!visuChanged)
                    {
                        // DeleteAperturePlacard works from the current node, so the door has to be
                        // current first.
                        pufferTree.NODE_SetAsCurrent(doorID);
                        DeleteAperturePlacard(pufferTree);
                    }

                    //Placard der Toer erstellen
                    MakeAperturePlacard(mDoorCol[actDoorCount], pufferTree, doorID, maxWallLayerCut, false);
                    
                    // Wall layers are cut only when the visual layout changes; edit mode keeps the
                    // existing cuts.
                    if (visuChanged)
                    {
                        //Itertation ueber die vorhandene Layeranzahl
                        for (int layerCount = 0; layerCount < cntLayer; layerCount++)
                        {
                            // Each layer is handled by its own ID; layers that cannot be made
                            // current are skipped.
                            int wallLayerID = allLayer.ItemVal(layerCount);
                            if (!pufferTree.NODE_SetAsCurrent(wallLayerID))
                            {
                                continue;
                            }

                            int aktLayerPlacement = pufferTree.NODE_GetMachineNumber();
                            TimberParams tParam = mTimberFinder.GetTimberParams(wallLayerID, pufferTree);

                            // The layer index is passed 1-based (first layer is 1) together with
                            // its machine number and timber height.
                            FindLayerTypForAperture(wallLayerID, doorID, aktLayerPlacement, tParam.height,
                                layerCount + 1, pufferTree, mDoorCol[actDoorCount], pol, newLayerID, attribString,
                                pufferWall, aperCnt);
                        }
                    }

                    // Slideways are computed for each placed door, in both new and edit mode.
                    mSawCnc.ComputeSlidewayInLogcabin(allLayer, doorID, mDoorCol[actDoorCount].mLogParams, IsCalledFromNemetschek);

                    // Overwritten on each pass, so after the loop it holds the last placed door.
                    newDoorID = doorID;

                    actDoorCount++;
                }
                while (actDoorCount < mDoorCol.Count);

                // The passed tree is not changed beyond the optional deletion at the start; the
                // caller receives the buffer tree with the copied wall and the doors.
                return pufferTree;
            }
            catch (Exception error)
            {
                // Any exception is logged and turns into a null result, even if some doors were
                // already built.
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Loescht die alten Placards der Toergroup aus dem Baum
        /// Ist nach einer neuen Auswahl der Placards wichtig
        /// </summary>
        /// <param name="pufferTree">Der Tooreigenschaftstree der gerade bearbeitet wird</param>
        private void DeleteAperturePlacard(NCTreeStructW pufferTree)
        {
            // Removes every placard client (machine number 20001) in the subtree of the current
            // node; the caller must make the door current first.
            try
            {
                int id = pufferTree.NODE_GetCurrentID();
                pufferTree.NODE_SetAsCurrent(id);
                // Collects IDs from the current node's subtree whose machine numbers lie in the
                // range 20001 to 20001.
                longArrayW idList = pufferTree.BOUGH_GetTreeIDArray(id, 20001, 
                    20001);

                // Each ID from the list is deleted in turn.
                foreach (int logClient in idList.mArray)
                {
                    //Das letzte 1.id steht dabei als letztes im Array
                    pufferTree.BOUGH_Delete(logClient);
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
            }
        }

        /// <summary>
        /// Loescht die alten Rahmen und Borde der Toergroup aus dem Baum
        /// </summary>
        /// <param name="pufferTree">Der Tooreigenschaftstree der gerade bearbeitet wird</param>
        private void DeleteAperturBorderFrame(NCTreeStructW pufferTree)
        {
            // Same pattern as DeleteAperturePlacard, for border frame clients with machine number
            // 80016.
            try
            {
                int id = pufferTree.NODE_GetCurrentID();
                pufferTree.NODE_SetAsCurrent(id);
                longArrayW idList = pufferTree.BOUGH_GetTreeIDArray(id, 80016,
                    80016);

                // Each collected border ID is deleted in turn.
                foreach (int logClient in idList.mArray)
                {
                    //Das letzte 1.id steht dabei als letztes im Array
                    pufferTree.BOUGH_Delete(logClient);
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
            }
        }

        /// <summary>
        /// Removes the parts CreateDoorFrame builds under the current door: door frame clients
        /// (80014), wing plates (30006) and door slabs (30014).
        /// </summary>
        private void DeleteDoorFrame(NCTreeStructW pufferTree)
        {
            try
            {
                int current = pufferTree.NODE_GetCurrentID();
                
                longArrayW intArray = new longArrayW();
                //Toerrahmen (TorFenster)
                intArray.Add(80014);
                //Fluegel
                intArray.Add(30006);
                //Tuertafel
                intArray.Add(30014);

                //hole alle Toerspezifischen Frameclients um ihre Kinder zu loeschen

                pufferTree.NODE_SetAsCurrent(current);
                // Uses the list overload, so all three machine numbers are collected in one pass.
                longArrayW idList = pufferTree.BOUGH_GetTreeIDArray(current, intArray);
                
                foreach (int logClient in idList.mArray)
                {
                    //Das letzte 1.id steht dabei als letztes im Array
                    pufferTree.BOUGH_Delete(logClient);
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
            }
        }

        /// <summary>
        /// Loads a macro tree from an XML file and hangs its root under the door node, turned by 90
        /// and centred on the door width.
        /// </summary>
        private void CreateMakro(NCTreeStructW pufferTree, string makroPath, int id, double doorWidth)
        {            
            // Display filter 2 with 11002 is switched on before the macro is added.
            mPlugInHRB.Raltalia.SetDisplayFilter(2, 
                                               11002, true);

            NCTreeStructW pufferTree2 = new NCTreeStructW();
            pufferTree2.LoadFromXML(makroPath);

            int logID = 0;

            //ID des LogClients holen
            //Es wird die Baumstruktur durchwandert, wenn es der RootNode ist (ParentID=0)
            //wird die Walkschleife verlassen.
            int id2 = 0;
            int rootID = 0;

            // The root is the first ID, counting up from 0, whose parent ID is 0.
            while (rootID == 0)
            {
                pufferTree2.NODE_SetAsCurrent(id2);

                if (pufferTree2.NODE_GetParentID() == 0)
                {
                    rootID = id2;
                    break;
                }

                id2++;
            }

            // Inserted under the door node id; the new node's ID is used for the movements below.
            logID = pufferTree.BOUGH_InsertNode(id, false, pufferTree2, rootID);
            pufferTree.NODE_SetAsCurrent(logID);

            //gedreht muss immer das Makro, wenn es erstellt wird. --> Orientierung immer X
            pufferTree.NODE_MovementAdd((int)makroOrientation.Rotation, "90.0", "0.0", "0.0");

            // Centres the macro along the door: a width of 100 gives "50", with a fixed offset of
            // 20 on the third axis.
            pufferTree.NODE_MovementAdd((int)makroOrientation.Position, (doorWidth / 2d).ToString(), "0.0", "20.0");

            //Tor neu setzen, das moeglich gewordene neuSetzen des Makros verschiebt den Cutlayer
            pufferTree.NODE_SetAsCurrent(id);
            // The door node stores the macro path so it can be inserted again later.
            pufferTree.NODE_AttribSet("MakroPath", makroPath, true);
        }

        /// <summary>
        /// Builds all wing plates of the current door node row by row, each with its opening
        /// movement, a door frame client holding its settings and frame bars, and, when enabled, a
        /// door slab with CNC cutouts. aperWidth is the full cut thickness (wall width plus 2).
        /// </summary>
        private void CreateDoorFrame(NCTreeStructW pufferTree, Door door, 
            double aperWidth, int layerNumber)
        {            
            try
            {
                // Distance from the wall midline to the frame centre line: aperWidth 22,
                // displacement 4 and frame width 6 give 10 - 7 = 3; it stays 0 for a centred
                // frame.
                double middleToFrame = 0;

                //Abstand Mitte Vorderkante bzw. Unterkante
                if (!door.mFrameCenter)
                    middleToFrame =
                        (aperWidth - 2) * 0.5 - 
                        (door.mFrameDisplacement + door.mFrameWidth * 0.5);

                int currentID = pufferTree.NODE_GetCurrentID();

                double nodeY = 0;
                // nodeY is the WY parameter of the nearest parent with machine number 41010; it
                // moves the wings toward the attack side further down.
                int yParentID = pufferTree.NODE_FindParent(currentID, 41010);

                //da DoorDlg von FensterDlg aus gestartet wird ist da die Kulisse, also WY, nicht aber bei Wand
                nodeY = pufferTree.NODE_ParameterGet(yParentID, "WY");

                string doorName = mPlugInHRB.GetStringFromResMan("Door");

                double levelFrameLength = 0;
                // Without wing rows nothing is created.
                if(door.WingRows == null)
                    return;
                int InnerFrameID = 30006;

                int currentNode = pufferTree.NODE_GetCurrentID();

                // The placard of the first wing that is not a window decides on which side the
                // whole door frame is placed; it stays nothing when all wings are windows.
                eAperPlacard packardPlacard = eAperPlacard.nothing;

                foreach (var item in door.WingRows)
                {
                    bool break1 = false;
                    foreach (var item2 in item.Wings)
                    {
                        if (!item2.SetAsWindow)
                        {
                            packardPlacard = item2.mPlacard;
                            break1 = true;
                            break;
                        }
                    }
                    if (break1)
                        break;
                }

                // rowCounter and wCounter are 1-based and are written as RowIdx and WingIdx on
                // each wing.
                int rowCounter = 1;
                // Rows are stacked from the top: the first row starts at the door height and each
                // following row starts lower by the height of the row before it.
                double maxRowSize = door.Height;

                foreach (ApertureWingRow TRow in door.WingRows)
                {
                    int wCounter = 1;
                    // posX restarts at 0 for each row, so wings are placed left to right inside
                    // their row.
                    double posX = 0;
                    foreach (ApertureWing WItem in TRow.Wings)
                    {
                        //Damit sind alle weiteren Anglegungspunkte immer wieder korrekt
                        pufferTree.NODE_SetAsCurrent(currentID);

                        // Wing origin: X from posX, Y at the row's top edge, and Z on the frame
                        // plane when the door has an off-centre frame.
                        Matrix43W innerClipMat = new Matrix43W();
                        if (!door.mFrameCenter && door.WithFrame)
                            innerClipMat.SetOrigin(
                                posX, maxRowSize,
                                (aperWidth - 2) * 0.5 - (door.mFrameDisplacement + door.mFrameWidth * 0.5));
                        else
                            innerClipMat.SetOrigin(posX, maxRowSize, 0);

                        PolygonW wingPolygon = MakePolygon(WItem, 0d, 0d);

                        //es muss immer der gesamte Innenrahmen benutzt werden, sonst kann der Fertigungsbereich, der das Fenster schneidet,
                        //nicht subtrahiert werden
                        if (wingPolygon != null)
                        {
                            // The flag is the placard's numeric value, plus 100 for a swing wing,
                            // or -1 for any non-rectangular wing.
                            wingPolygon.Flag = (int)WItem.mPlacard;
                            if (WItem.SwingWing)
                                wingPolygon.Flag +=100;
                            if(eApertureForm.rectangle != WItem.Form)
                                wingPolygon.Flag = -1;
                        }

                        //der posX muss hier nachgftellt werden, damit der naechste Fluegel an der Vorderkante
                        //des letzen ausgerichtet ist
                        posX += WItem.Width;
                        // Wing plates use machine number 30006 and zero thickness; posX was
                        // advanced beforehand, so with widths 80 and 40 the origins are 0 and 80.
                        int wingId = pufferTree.PLATE_Create(mPlugInHRB.GetStringFromResMan("Door"), wingPolygon,
                            InnerFrameID,
                            0, innerClipMat);

                        pufferTree.NODE_SetAsCurrent(wingId);
                        pufferTree.NODE_AttribSet("VisuMat", "Glas", false);
                        pufferTree.NODE_AttribSet("RowIdx", rowCounter.ToString(), false);
                        pufferTree.NODE_AttribSet("WingIdx", wCounter.ToString(), false);

                        // -1 means no layer number is applied.
                        if (layerNumber != -1)
                            pufferTree.NODE_SetLayerNumber(layerNumber);

                        //Oeffnungsmechanismus des Fluegels einpflegen
                        if (WItem.mPlacard == eAperPlacard.left_inside_shot
                        || WItem.mPlacard == eAperPlacard.left_outside_shot
                        || WItem.mPlacard == eAperPlacard.right_inside_shot
                        || WItem.mPlacard == eAperPlacard.right_outside_shot)
                        {
                            // Shot (sliding) placards move the wing sideways by the open
                            // percentage: width 80 at 50% moves it 40. moveY puts it on the right
                            // plane in front of or behind the frame.
                            double moveY = 0d;
                            // Window wings with an inside shot placard: off-centre frame gives
                            // -(aperWidth - displacement) + 1, e.g. -(22 - 4) + 1 = -17; centred
                            // gives -11 - 3 = -14 for frame width 6.
                            if (WItem.SetAsWindow &&
                                (WItem.mPlacard == eAperPlacard.right_inside_shot
                                || WItem.mPlacard == eAperPlacard.left_inside_shot))
                            {
                                if (WItem.ApertureOpenProz != 0.0)
                                {
                                    if (!door.mFrameCenter)
                                        moveY = -(aperWidth - door.mFrameDisplacement) + 1;
                                    else
                                        moveY = -aperWidth * 0.5 - door.mFrameWidth * 0.5;

                                    // A front border makes the wing move further by the border
                                    // thickness.
                                    if (door.mCreateBorderFront)
                                        moveY -= door.mBorderFrontThick;
                                }

                                if (WItem.mPlacard == eAperPlacard.right_inside_shot)
                                    //von unten
                                    pufferTree.NODE_MovementSet(wingId, false, true,
                                        -WItem.Width * WItem.ApertureOpenProz / 100.0, 0.0, moveY);
                                else if (WItem.mPlacard == eAperPlacard.left_inside_shot)
                                {
                                    // Left inside shot: turned by -180 first, then moved by width
                                    // plus the open share (80 + 40 = 120).
                                    pufferTree.NODE_MovementSet(wingId, true, true, 0, -180, 0);
                                    pufferTree.NODE_MovementSet(wingId, false, true,
                                        WItem.Width + WItem.Width * WItem.ApertureOpenProz / 100.0, 0.0, moveY);
                                }
                            }
                            else if (WItem.mPlacard == eAperPlacard.left_outside_shot
                            || WItem.mPlacard == eAperPlacard.right_inside_shot)
                            {
                                // Reached for left outside shot and for door wings with right
                                // inside shot, since window wings with right inside shot were
                                // handled above.
                                if (WItem.mPlacard == eAperPlacard.left_outside_shot)
                                {
                                    if (WItem.ApertureOpenProz != 0.0)
                                    {
                                        if (!door.mFrameCenter)
                                        {
                                            // Off-centre: displacement 4 plus 6 for a window (10),
                                            // or plus half frame width and 2.5 for a door (9.5
                                            // with frame width 6); centred: half aperWidth plus
                                            // 1.5 (12.5).
                                            moveY = door.mFrameDisplacement;
                                            if (WItem.SetAsWindow)
                                                moveY += 6d;
                                            else
                                                moveY += door.mFrameWidth * 0.5 + 2.5;
                                        }
                                        else
                                            moveY = aperWidth * 0.5 + 1.5;
                                        if (door.mCreateBorderFront && door.CreateBorder)
                                            moveY += door.mBorderFrontThick;
                                        // Without a frame the wing moves 3 back toward the wall.
                                        if(!door.WithFrame)
                                            moveY -= 3;
                                        // Window wings are shifted by half the frame width and
                                        // then corrected by half of (10 - frame width), or by 1.5
                                        // when the frame is centred.
                                        if (WItem.SetAsWindow)
                                        {
                                            moveY += door.mFrameWidth * 0.5;
                                            if (!door.mFrameCenter)
                                                moveY -= (10 - door.mFrameWidth) * 0.5;
                                            else
                                                moveY -= 1.5;
                                        }
                                    }
                                    pufferTree.NODE_MovementSet(wingId, false, true,
                                        -WItem.Width * WItem.ApertureOpenProz / 100.0, 0.0, moveY);
                                }
                                else if (WItem.mPlacard == eAperPlacard.right_inside_shot)
                                {
                                    // Right inside shot on a door: off-centre gives -(aperWidth -
                                    // displacement) plus either 2.5 or half frame width - 1;
                                    // centred gives -(aperWidth/2) - 2.
                                    if (WItem.ApertureOpenProz != 0.0)
                                    {
                                        if (!door.mFrameCenter)
                                        {
                                            moveY = -(aperWidth - door.mFrameDisplacement);
                                            if (WItem.SetAsWindow)
                                                moveY += 2.5;
                                            else
                                                moveY += door.mFrameWidth * 0.5 - 1;
                                        }
                                        else
                                            moveY = -aperWidth * 0.5 - 2;
                                        //moveY = step 1 zum Rand + 2 für Abstand Fenster um Tür  
                                        //+ Borderdicke wenn Fensterrahmenbereite angegeben 
                                        //+ Rahmenbreite, da Offset in der Mitte der Rahmenbreite ist

                                        if (door.mCreateBorderFront && door.CreateBorder)
                                            moveY -= door.mBorderFrontThick;
                                        if (!door.WithFrame)
                                            moveY -= 2;
                                        if (WItem.SetAsWindow)
                                        {
                                            if(!door.mFrameCenter)
                                                moveY += door.mFrameWidth * 0.5;
                                        }
                                        //wegen Fenster
                                        moveY += 0.5;
                                    }
                                    // Only X (the open share) and the plane offset moveY change;
                                    // there is no rotation for these two placards.
                                    pufferTree.NODE_MovementSet(wingId, false, true,
                                        -WItem.Width * WItem.ApertureOpenProz / 100.0, 0.0, moveY);
                                }
                            }
                            else if (WItem.mPlacard == eAperPlacard.right_outside_shot
                            || WItem.mPlacard == eAperPlacard.left_inside_shot)
                            {
                                // Right outside shot and door wings with left inside shot are
                                // rotated by 180 or -180 first; the comment below requires
                                // rotation before translation.
                                double angle = 0;

                                if (WItem.mPlacard == eAperPlacard.left_inside_shot)
                                {
                                    // Left inside shot door wings: same plane offset rules as
                                    // right inside shot, with angle -180.
                                    angle = -180;
                                    if (WItem.ApertureOpenProz != 0)
                                    {
                                        if (!door.mFrameCenter)
                                        {
                                            moveY = -(aperWidth - door.mFrameDisplacement);
                                            if (WItem.SetAsWindow)
                                                moveY += 2.5;
                                            else
                                                moveY += door.mFrameWidth * 0.5 - 1;
                                        }
                                        else
                                            moveY = -aperWidth * 0.5 - 2;
                                        //moveY = step 1 zum Rand + 2 für Abstand Fenster um Tür  
                                        //+ Borderdicke wenn Fensterrahmenbereite angegeben 
                                        //+ Rahmenbreite, da Offset in der Mitte der Rahmenbreite ist

                                        if (door.mCreateBorderFront && door.CreateBorder)
                                            moveY -= door.mBorderFrontThick;
                                        if (!door.WithFrame)
                                            moveY -= 2;
                                        if (WItem.SetAsWindow)
                                        {
                                            if (!door.mFrameCenter)
                                                moveY += door.mFrameWidth * 0.5;
                                        }
                                        //wegen Fenster
                                        moveY += 0.5;
                                    }
                                }
                                else
                                {
                                    // Right outside shot: same plane offset rules as left outside
                                    // shot, with angle 180 and -2 instead of -1.5 for a centred
                                    // window frame.
                                    angle = 180;
                                    if (WItem.ApertureOpenProz != 0.0)
                                    {
                                        if (!door.mFrameCenter)
                                        {
                                            moveY = door.mFrameDisplacement;
                                            if(WItem.SetAsWindow)
                                                moveY += 6d;
                                            else
                                                moveY += door.mFrameWidth * 0.5 + 2.5;
                                        }
                                        else
                                            moveY = aperWidth * 0.5 + 1.5;
                                        if (door.mCreateBorderFront && door.CreateBorder)
                                            moveY += door.mBorderFrontThick;
                                        if(!door.WithFrame)
                                            moveY -= 3;
                                        if (WItem.SetAsWindow)
                                        {
                                            moveY += door.mFrameWidth * 0.5;
                                            if (!door.mFrameCenter)
                                                moveY -= (10 - door.mFrameWidth) * 0.5;
                                            else
                                                moveY -= 2;
                                        }
                                    }
                                }
                                //muss immer zuerst gedreht werden, und dann erst verschoben!
                                pufferTree.NODE_MovementSet(wingId, true, true, 0, angle, 0);

                                // After the turn the wing is moved by its width plus the open
                                // share, so it ends on the correct side.
                                if (WItem.SetAsWindow)
                                    pufferTree.NODE_MovementSet(wingId, false, true,
                                        WItem.Width + WItem.Width * WItem.ApertureOpenProz / 100.0, 0.0, moveY);
                                else
                                {
                                    pufferTree.NODE_MovementSet(wingId, false, true,
                                        WItem.Width + WItem.Width * WItem.ApertureOpenProz / 100.0, 0.0, moveY);
                                }
                            }
                        }
                        else
                        {
                            // Hinged wings: here moveY is an angle, 90 degrees times the open
                            // percentage, e.g. 50% gives 45.
                            double moveY = 90 * WItem.ApertureOpenProz / 100;

                            double angle = 0;

                            //Einfacher Öffner
                            if (WItem.mPlacard == eAperPlacard.left_outside)
                                angle = moveY;
                            else if (WItem.mPlacard == eAperPlacard.right_inside)
                                angle = -moveY;
                            else if (WItem.mPlacard == eAperPlacard.right_outside
                            || WItem.mPlacard == eAperPlacard.left_inside)
                            {
                                //einmal vorverlegen
                                //Ausrichtungem
                                pufferTree.NODE_MovementSet(wingId, false, true, WItem.Width, 0, 0);

                                // Wings hinged on the far edge are first moved by their width; 50%
                                // open then gives -135 for left inside and 135 for right outside.
                                if (WItem.mPlacard == eAperPlacard.left_inside)
                                    angle = -180 + moveY;
                                else
                                    angle = 180 - moveY;
                            }
                            //Rotieren tut man immer von der Wandachse
                            //Ausrichtungem
                            pufferTree.NODE_MovementSet(wingId, true, true, 0, angle, 0);
                        }

                        //Je nach dem welches Placard ausgesucht wurde wird der Fensterrahmen der Toer auf die entsprechendne Seite gelegt
                        switch (packardPlacard)
                        {
                            // With BaseOnAttack, outside placards move the wing by -middleToFrame
                            // + nodeY/2 + 2 in Z; inside placards use -middleToFrame - nodeY/2 -
                            // 2.
                            case eAperPlacard.left_outside:
                            case eAperPlacard.right_outside:
                            case eAperPlacard.left_outside_shot:
                            case eAperPlacard.right_outside_shot:
                                if (door.BaseOnAttack)
                                    pufferTree.NODE_MovementSet(wingId, false, true, 
                                        0, 0, -middleToFrame + nodeY * 0.5+2);
                                break;
                            case eAperPlacard.left_inside:
                            case eAperPlacard.right_inside:
                            case eAperPlacard.left_inside_shot:
                            case eAperPlacard.right_inside_shot:
                                if (door.BaseOnAttack)
                                    pufferTree.NODE_MovementSet(wingId, false, true, 
                                        0, 0, -middleToFrame - nodeY * 0.5-2);
                                break;
                            default:
                                break;
                        }

                        // Steps up from the current node to its parent, so the door frame client
                        // is created beside the wing rather than inside it.
                        pufferTree.NODE_SetAsCurrent(pufferTree.NODE_GetParentID());

                        //ToerFenster
                        int torWindowID = pufferTree.NODE_CreateLogicalClient("Tuerrahmen");
                        // Door frame clients carry machine number 80014, which DeleteDoorFrame
                        // uses to find them.
                        pufferTree.NODE_SetMachineNumber(torWindowID, 80014);
                        if (pufferTree.NODE_SetAsCurrent(torWindowID))
                        {
                            // The displacement is stored only for off-centre frames; the placard
                            // is stored as its numeric enum value.
                            if(!door.mFrameCenter)
                                pufferTree.NODE_AttribSet("Displace",
                                    door.mFrameDisplacement.ToString(), false);

                            int placardInt = (int)WItem.mPlacard;
                            pufferTree.NODE_AttribSet("Placard", placardInt.ToString(), true);
                            
                            if (WItem.SwingWing)
                                pufferTree.NODE_AttribSet("SwingWing", "1", false);
                            else
                                pufferTree.NODE_AttribSet("SwingWing", "0", false);

                            // SwingWing and AsWindow are stored as "1" or "0".
                            if (WItem.SetAsWindow)
                                pufferTree.NODE_AttribSet("AsWindow", "1", false);
                            else
                                pufferTree.NODE_AttribSet("AsWindow", "0", false);

                            //Aenderung fuer den Fall das hier BreitenTabelle verwendet wird
                            //Breite fuer BreiteTabelle
                            if (!TRow.mUseSameWingWidth)
                                pufferTree.NODE_AttribSet("w", WItem.Width.ToString(), false);
                            //Individualrahmen
                            pufferTree.NODE_AttribSet("isIndi",WItem.IsIndividually.ToString(), false);
                            // Per-wing width is stored only when the row does not use one width
                            // for all wings; individual frame sizes and handle rod settings are
                            // always stored.
                            pufferTree.NODE_AttribSet("ofh", WItem.FrameHeight.ToString(), false);
                            pufferTree.NODE_AttribSet("ofw", WItem.FrameWidth.ToString(), false);

                            pufferTree.NODE_AttribSet("createDoorHandleRod", WItem.CreateDoorHandleRod.ToString(), false);
                            pufferTree.NODE_AttribSet("valueDoorHandleRod", WItem.ValueDoorHandleRod.ToString(), false);
                            pufferTree.NODE_AttribSet("apertureOpenProz", WItem.ApertureOpenProz.ToString(), false);

                            pufferTree.NODE_SetAsCurrent(torWindowID);

                            // Frame bars are built only for doors with a frame; window wings start
                            // their verticals one frame height lower.
                            if (door.WithFrame)
                            {
                                //Geschlossener Rahmen
                                double moveFrame = 0.0;
                                if (WItem.SetAsWindow)
                                    moveFrame = -door.mFrameHeight;

                                double repWallwidth = door.mFrameHeight;
                                if (door.mCreateBorder)
                                    repWallwidth = door.mBorderThick;

                                //Ausser der Frame- und Breitenbreite wird sich nichts geändert
                                double repMaxWallChildwidth = door.mFrameWidth;
                                repWallwidth = door.mFrameHeight;

                                // Wings with their own frame sizes override the door's bar
                                // thickness and width.
                                if(WItem.IsIndividually)
                                {
                                    repMaxWallChildwidth = WItem.FrameWidth;
                                    repWallwidth = WItem.FrameHeight;
                                }
                                //wenn Borderallein ist der InnerFrame obsolet
                                if (!door.mCreateBorder ||
                                    WItem.SetAsWindow)
                                {
                                    // Without a border the inner frame is built for every wing;
                                    // with a border only window wings get one. moveX starts at the
                                    // summed widths of earlier wings, which is not reset per row.
                                    double moveX = levelFrameLength;
                                    int parentforFram = torWindowID;
                                    pufferTree.NODE_SetAsCurrent(parentforFram);

                                    //die Plattenlaenge ist der Umfang des tors also nicht die gesamte Plattenlaenge
                                    double placeYLow = 0;

                                    //bei Fenster Frameobjekt auf die Foerderebene legen
                                    bool cutOptimizeMitre = true;

                                    //die Posotion des Balkens wird absolut gesetzt.
                                    //Die Ebene kann aber für zu verschiedenen Layern gleich sein (verschiedene
                                    //Wänden).Die richtige Lage ergibt sich aus den Zeichnungsbezügen.

                                    double innerFrameZ = middleToFrame;

                                    // Window wings hang their bars under the wing itself, at X 0
                                    // and Z 0, shifted down by the door height because the wing
                                    // origin sits at the row top.
                                    if (WItem.SetAsWindow)
                                    {
                                        moveX = 0;

                                        parentforFram = wingId;
                                        //Wenn das Fenster die Toeroeffnung verdeckt ist der Z-Offset zu vernachlaessigen
                                        //das liegt so weit im hintergrund, dass sägen am Toer gemeint sein müssen
                                        innerFrameZ = 0;
                                        pufferTree.NODE_SetAsCurrent(parentforFram);
                                        placeYLow = door.Height;

                                        //Horizontaler oberer innerBalken des Fensters an der Frameoberkante
                                        XYZW innerFrameStartPoint1 = new XYZW(moveX, repWallwidth * 0.5 - door.Height, 0);
                                        // The top inner bar of a window runs across the full wing
                                        // width at half the bar thickness below the frame top.
                                        XYZW innerFrameEndPoint2 = new XYZW(WItem.Width + moveX, repWallwidth * 0.5 - door.Height, 0);

                                        int wingFrameID = pufferTree.NODE_PlaceComponent(doorName,
                                            innerFrameStartPoint1, innerFrameEndPoint2, 0,
                                            repWallwidth, repMaxWallChildwidth);

                                        // Frame bars use machine number 30004 and the door's frame
                                        // material and layer.
                                        if (pufferTree.NODE_SetAsCurrent(wingFrameID))
                                            SetAttibsToFrame(pufferTree, door.mMaterialFrame, 
                                                layerNumber, 30004);

                                        //wenn WindowFrame unten kommt hier nicht repositionieren
                                        //wegen Hochgezogenem aber den HAlfenwinkel
                                        cutOptimizeMitre = false;
                                    }

                                    pufferTree.NODE_SetAsCurrent(parentforFram);

                                    //vertikaler linker Aussenbalken durchgehend
                                    XYZW startPoint1 = new XYZW(repWallwidth * 0.5 + moveX, moveFrame - placeYLow, innerFrameZ);
                                    XYZW endPoint2 = new XYZW(repWallwidth * 0.5 + moveX, door.Height - repWallwidth - placeYLow, innerFrameZ);

                                    // Left vertical bar; for door wings it runs from the frame
                                    // bottom up to one bar thickness below the top.
                                    int wingFrameID2 = pufferTree.NODE_PlaceComponent(doorName,
                                        endPoint2, startPoint1, 0,
                                        repWallwidth, repMaxWallChildwidth);

                                    if (pufferTree.NODE_SetAsCurrent(wingFrameID2))
                                        SetAttibsToFrame(pufferTree, door.mMaterialFrame, 
                                            layerNumber, 30004);

                                    // Mitre cuts at the bar ends are placed only for door wings;
                                    // window wings keep their ends uncut here.
                                    if (cutOptimizeMitre)
                                        SawMillCNC.PlaceAlwaysCutsOnTheEnd(pufferTree, wingFrameID2, 0, true, true);

                                    pufferTree.NODE_SetAsCurrent(parentforFram);

                                    //horizontaler oberer Aussenbalken
                                    XYZW startPoint3 = new XYZW(moveX, door.Height - repWallwidth * 0.5 - placeYLow, innerFrameZ);
                                    // Top outer bar across the full wing width, centred half a bar
                                    // thickness below the door height.
                                    XYZW endPoint4 = new XYZW(WItem.Width + moveX, door.Height - repWallwidth * 0.5 - placeYLow, innerFrameZ);

                                    int wingFrameID3 = pufferTree.NODE_PlaceComponent(doorName,
                                        endPoint4, startPoint3, 0,
                                        repWallwidth, repMaxWallChildwidth);

                                    if (pufferTree.NODE_SetAsCurrent(wingFrameID3))
                                        SetAttibsToFrame(pufferTree, door.mMaterialFrame, 
                                            layerNumber, 30004);

                                    pufferTree.NODE_SetAsCurrent(parentforFram);

                                    //vertikaler rechter Aussenbalken
                                    XYZW startPoint5 = new XYZW(WItem.Width - repWallwidth * 0.5 + moveX, moveFrame - placeYLow, innerFrameZ);
                                    // Right vertical bar, mirrored from the left one at half a bar
                                    // thickness inside the wing width.
                                    XYZW endPoint6 = new XYZW(WItem.Width - repWallwidth * 0.5 + moveX, door.Height - repWallwidth - placeYLow, innerFrameZ);

                                    int wingFrameID4 = pufferTree.NODE_PlaceComponent(doorName,
                                        startPoint5, endPoint6, 0,
                                        repWallwidth, repMaxWallChildwidth);

                                    if (pufferTree.NODE_SetAsCurrent(wingFrameID4))
                                        SetAttibsToFrame(pufferTree, door.mMaterialFrame, 
                                            layerNumber, 30004);

                                    if (cutOptimizeMitre)
                                        SawMillCNC.PlaceAlwaysCutsOnTheEnd(pufferTree, wingFrameID4, 0, true, true);

                                    // Half-angled corner cuts are applied to all bars under the
                                    // frame parent at the end.
                                    CutFrameHalfAngled(pufferTree, parentforFram, true);

                                    if (WItem.CountHoriBar > 0 && WItem.SetAsWindow)
                                    {
                                        // Horizontal glazing bars split the height evenly: height
                                        // 200 with 3 bars gives spacing 50 and Y values -150, -100
                                        // and -50.
                                        double repLis = placeYLow / (WItem.CountHoriBar + 1);

                                        for (int k = 0; k < WItem.CountHoriBar; k++)
                                        {
                                            pufferTree.NODE_SetAsCurrent(parentforFram);

                                            //horizontaler Balken 2

                                            XYZW startPoint7 = new XYZW(repWallwidth + moveX,
                                                repLis * (k + 1) - placeYLow, innerFrameZ);
                                            XYZW endPoint8 = new XYZW(WItem.Width - repWallwidth + moveX,
                                                repLis * (k + 1) - placeYLow, innerFrameZ);

                                            // Glazing bars have a fixed section of 3 by 3 and span
                                            // between the inner faces of the vertical bars.
                                            int frameID5 = pufferTree.NODE_PlaceComponent(doorName,
                                                startPoint7, endPoint8, 0,
                                                3, 3);

                                            if (pufferTree.NODE_SetAsCurrent(frameID5))
                                                SetAttibsToFrame(pufferTree, door.mMaterialFrame,
                                                    layerNumber, 30004);

                                            // Marks the bar as horizontal ("H"); vertical bars get
                                            // "V".
                                            pufferTree.NODE_AttribSet("spr", "H", false);
                                        }
                                    }
                                    if (WItem.CountVertBar > 0 && WItem.SetAsWindow)
                                    {
                                        // Vertical glazing bars split the wing width evenly: width
                                        // 80 with 1 bar puts it at 40.
                                        double repLis = WItem.Width / (WItem.CountVertBar + 1);

                                        for (int i = 0; i < WItem.CountVertBar; i++)
                                        {
                                            pufferTree.NODE_SetAsCurrent(parentforFram);

                                            //vertikaler Balken 1

                                            XYZW startPoint9 = new XYZW(repLis * (i + 1) + moveX,
                                                0 - placeYLow, innerFrameZ);
                                            XYZW endPoint10 = new XYZW(repLis * (i + 1) + moveX,
                                                placeYLow - repWallwidth - placeYLow, innerFrameZ);

                                            int frameID6 = pufferTree.NODE_PlaceComponent(doorName,
                                                startPoint9, endPoint10, 0, 3, 3);

                                            if (pufferTree.NODE_SetAsCurrent(frameID6))
                                                SetAttibsToFrame(pufferTree, door.mMaterialFrame,
                                                    layerNumber, 30004);

                                            pufferTree.NODE_AttribSet("spr", "V", false);
                                        }
                                    }
                                }
                            }

                            #region Clipping Türtafel
                            //++++++++++++

                            //freischneiden einer Tuertafel fuer die ToerOeffnung
                            //++++++++++++
                            if (!WItem.SetAsWindow && door.mCreateDoorSlab)
                            {
                                // Door slabs are made only for door wings with mCreateDoorSlab;
                                // the slab is a 3-thick plate of wing width, machine number 30014,
                                // hanging down from the wing's top centre.
                                pufferTree.NODE_SetCurrent(wingId);

                                XYZW startPointTuer = new XYZW(WItem.Width / 2, 0, 0);
                                XYZW endPointTuer = new XYZW(WItem.Width / 2, -door.Height, 0);

                                int tuerID = pufferTree.NODE_PlaceComponent(doorName,
                                    startPointTuer, endPointTuer, 0,
                                    WItem.Width, 3);

                                if (pufferTree.NODE_SetCurrent(tuerID))
                                    SetAttibsToFrame(pufferTree, door.mMaterialFrame, 
                                        layerNumber, 30014);

                                Matrix43W withMatrix = null;

                                // Cutout polygons are turned by -90 degrees about Z to match the
                                // slab's installed position; the four placards below also mirror
                                // them with 180 degrees about X.
                                Matrix43 rotationZ = Matrix43.RotationZ(-Math.PI / 2);

                                if (WItem.mPlacard == eAperPlacard.left_outside
                                || WItem.mPlacard == eAperPlacard.right_inside
                                || WItem.mPlacard == eAperPlacard.left_outside_shot
                                || WItem.mPlacard == eAperPlacard.right_inside_shot)
                                {
                                    Matrix43 rotationX = Matrix43.RotationX(-Math.PI);

                                    withMatrix = Matrix43.Multiply(rotationZ.ConvertW(), rotationX.ConvertW());
                                }
                                else
                                {
                                    withMatrix = rotationZ.ConvertW();
                                }

                                // Each glazing opening becomes a polygonal CNC hole on reference
                                // page left_1, and its settings are stored on the door frame
                                // client as open0, open1 and so on.
                                pufferTree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");

                                pufferTree.CNC_SetReferencePage((int)ePageTypes.left_1);

                                int counter = 0;

                                foreach (ApertureWingOpen cItem in WItem.Opens)
                                {
                                    pufferTree.NODE_AttribSet("open" + counter.ToString(),
                                        cItem.GetStringForTree(), torWindowID, false);

                                    PolygonW pol = MakePolygon(cItem, 0d, 0d);

                                    //Polygontransformation in Einbaulage der Platte
                                    pol.Transform2D(withMatrix);

                                    double openPosX, openPosY;

                                    // Arc and triangle openings are flipped once more about Y and
                                    // moved back by their height so their pivot matches the
                                    // rectangle case.
                                    if (cItem.Form == eApertureOpenForm.arcTop
                                    || cItem.Form == eApertureOpenForm.arcBottom
                                    || cItem.Form == eApertureOpenForm.triangleBottom
                                    || cItem.Form == eApertureOpenForm.triangleTop)
                                    {
                                        //Tafelverschiebung wegen Pivot
                                        Matrix43 rotationY = Matrix43.RotationY(Math.PI);
                                        rotationY.SetOrigin(-cItem.Height, 0, 0);
                                        pol.Transform2D(rotationY.ConvertW());
                                    }

                                    // Wings without a placard get their own mirror about X,
                                    // shifted by the opening's height and width.
                                    if (WItem.mPlacard == eAperPlacard.nothing)
                                    {
                                        Matrix43 rotationX = Matrix43.RotationX(Math.PI);
                                        rotationX.SetOrigin(cItem.Height, -cItem.Width, 0);
                                        pol.Transform2D(rotationX.ConvertW());
                                    }

                                    openPosY = cItem.PosTop;
                                    openPosX = 0;
                                    // Mirrored placards place the opening lower by its height:
                                    // PosTop 30 and height 40 give 70, with PosLeft as the other
                                    // coordinate.
                                    if (WItem.mPlacard == eAperPlacard.left_outside
                                    || WItem.mPlacard == eAperPlacard.right_inside
                                    || WItem.mPlacard == eAperPlacard.left_outside_shot
                                    || WItem.mPlacard == eAperPlacard.right_inside_shot)
                                    {
                                        //wegen des gespiegelten Polygons muss nach oben hoeher gegossen werden
                                        openPosY += cItem.Height;
                                        openPosX = cItem.PosLeft;
                                    }
                                    else if (WItem.mPlacard == eAperPlacard.nothing)
                                    {
                                        // Without a placard the other coordinate is measured from
                                        // the opening's far edge: PosLeft 10 and width 20 give 30.
                                        openPosX = cItem.PosLeft + cItem.Width;
                                    }
                                    else
                                    {
                                        //wegen des gespiegelten Polygons muss nach oben hoeher gegossen werden
                                        openPosY += cItem.Height;
                                        // Remaining placards measure from the wing's right edge:
                                        // wing width 80 and PosLeft 10 give 70.
                                        openPosX = WItem.Width - cItem.PosLeft;
                                    }

                                    //unabhängig von der Bohrraterstellung, werden Tuermaschinen
                                    //immer gegen den Uhrzeigersinn modelliert
                                    pol.SetDirection(false, false);

                                    // Coordinates are placed swapped (Y first) to match the
                                    // 90-degree turn of the polygon.
                                    XYZW placePoint = new XYZW(openPosY, openPosX, 0);
                                    pufferTree.CNC_PlaceMachineUnit(placePoint, pol);

                                    counter++;
                                }
                            }
                            #endregion
                            //++++++++++++

                            levelFrameLength += WItem.Width;

                            //kommt der ToerRahmen auf den Logcabin
                            pufferTree.NODE_SetAsCurrent(currentNode);
                        }
                        // Counts every wing, so WingIdx numbering stays in step with the wing
                        // order even when a frame client could not be made current.
                        wCounter++;
                    }
                    rowCounter++;
                    // The next row starts lower by this row's height: door height 210 and a first
                    // row of 150 put the second row at 60.
                    maxRowSize -= TRow.Height;
                }
            }
            catch (Exception error)
            {
                // An exception is logged and stops the whole method, so wings already created stay
                // in the tree.
                Globals.AddError(error);
                return;
            }
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Nachtraegliche Initialisierung der Dialog-Controls nach dem Raltalia-Activate
        /// und aller dazugehöriger Ereignisse der Dialog-Controls (im Dialog-Code !).
        /// </summary>
        protected void InitDialogEvents( )
        {
            //Hoehe DoorType1
            mDlg.dblHeight.Leave += new EventHandler(dblDoorHeight_TextChanged);
            ////Hbreite DoorType1
            mDlg.dblWidth.Leave += new EventHandler(dblDoorWidth_TextChanged);
            //Verstiefung der Door
            mDlg.dblParapet.Leave += new EventHandler(dblDoorParapet_TextChanged);
            //Abstand vom Anfang der Kulisse   
            mDlg.dblDistance.Leave += new EventHandler(dblPlacePoint_TextChanged);
            //Sturzhoehe
            mDlg.dblLintel.Leave += new EventHandler(dblDoorParapet_TextChanged);
            //Back
            mDlg.rdbBack.CheckedChanged += new EventHandler(rdbBack_CheckedChanged);
            //Front
            mDlg.rdbFront.CheckedChanged += new EventHandler(rdbFront_CheckedChanged);
            //Middle
            mDlg.rdbMiddle.CheckedChanged += new EventHandler(rdbMiddle_CheckedChanged);
            //Abstand vom Anfang 
            mDlg.rdbA.CheckedChanged += new EventHandler(rdbA_CheckedChanged);
            // A and B radio buttons switch which wall end the distance field counts from.
            mDlg.rdbB.CheckedChanged += new EventHandler(rdbB_CheckedChanged);
            //Placardabsetzungen

            mDlg.rdbL_inside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            // Every placard option, both placard checkboxes and the swing wing checkbox share one
            // handler that simply rebuilds the door.
            mDlg.rdbL_outside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_inside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_outside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot_inside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot_outside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_Shot_inside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_Shot_outside.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);

            mDlg.chbCreatePlacardHorizontal.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbCreatePlacardVertical.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);

            mDlg.chbSwingWing.CheckedChanged += new EventHandler(rdb_Placard_CheckedChanged);

            // DoRefresh lets the dialog itself request a rebuild through mDlg_DoRefresh.
            mDlg.DoRefresh += new System.Action(mDlg_DoRefresh);
        }

        /// <summary>
        /// Called when the command resumes; redraws the preview from the current dialog values.
        /// </summary>
        internal override void CmdComeBack()
        {
            mDlg_DoRefresh();
        }

        /// <summary>
        /// Ignored while the dialog loads; otherwise replaces mDoorCol with the dialog's single
        /// door and, unless called from Nemetschek, rebuilds the preview.
        /// </summary>
        void mDlg_DoRefresh()
        {
            if (mDlg.mIsOnLoad)
                return;
            
            mDlg.SetDoorData();
            mDoorCol = new DoorCollection();
            mDoorCol.Add(mDlg.Aperture);

            if(!IsCalledFromNemetschek)
                this.CreateModelWithDialog();
        }

        /// <summary>
        /// Zuruecksetzen der Ereignisse
        /// </summary>
        protected void ResetDialogEvents( )
        {
            //Hoehe DoorType1
            mDlg.dblHeight.Leave -= new EventHandler(dblDoorHeight_TextChanged);
            ////Hbreite DoorType1
            mDlg.dblWidth.Leave -= new EventHandler(dblDoorWidth_TextChanged);
            //Verstiefung der Door
            mDlg.dblParapet.Leave -= new EventHandler(dblDoorParapet_TextChanged);
            //Abstand vom Anfang der Kulisse   
            mDlg.dblDistance.Leave -= new EventHandler(dblPlacePoint_TextChanged);
            //Sturzhoehe
            mDlg.dblLintel.Leave -= new EventHandler(dblDoorParapet_TextChanged);
            //Back
            mDlg.rdbBack.CheckedChanged -= new EventHandler(rdbBack_CheckedChanged);
            //Front
            mDlg.rdbFront.CheckedChanged -= new EventHandler(rdbFront_CheckedChanged);
            //Middle
            mDlg.rdbMiddle.CheckedChanged -= new EventHandler(rdbMiddle_CheckedChanged);
            //Abstand vom Anfang 
            mDlg.rdbA.CheckedChanged -= new EventHandler(rdbA_CheckedChanged);
            // Detaches the same handlers InitDialogEvents attached, so a dialog reused later does
            // not call this command again.
            mDlg.rdbB.CheckedChanged -= new EventHandler(rdbB_CheckedChanged);
            //Placardabsetzungen

            mDlg.rdbL_inside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_outside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_inside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_outside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot_inside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbL_Shot_outside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_Shot_inside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.rdbR_Shot_outside.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);

            mDlg.chbCreatePlacardHorizontal.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);
            mDlg.chbCreatePlacardVertical.CheckedChanged -= new EventHandler(rdb_Placard_CheckedChanged);

            // Removes the refresh callback along with the control handlers.
            mDlg.DoRefresh -= new System.Action(mDlg_DoRefresh);

        }

        /// <summary>
        /// Hoehe der Door im Dialogtextfield veraendert
        /// </summary>
        protected void dblDoorHeight_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on Leave, not on each keystroke, so the preview rebuilds once per edit.
            if (mDlg.mIsOnLoad) { return; }

            if (sender != null)
            {
                DoubleBox txtB = sender as DoubleBox;

                if (txtB != null)
                {
                    // If IsEqualTwo reports the entry equal to the current height or to zero, or
                    // the entry is negative, the box is reset to the current height and nothing is
                    // rebuilt.
                    if (StaticHelperMethods.IsEqualTwo(mDoorCol[0].Height, txtB.dValue)
                        || StaticHelperMethods.IsEqualTwo(0, txtB.dValue) || txtB.dValue < 0)
                    {
                        txtB.dValue = mDoorCol[0].Height;
                        return;
                    }
                }
            }

            // An accepted value is read back through SetDoorData and the collection is replaced by
            // that one door.
            mDlg.SetDoorData();
            mDoorCol = new DoorCollection();
            mDoorCol.Add(mDlg.Aperture);

            if (!IsCalledFromNemetschek)
                this.CreateModelWithDialog();
        }
        /// <summary>
        /// Breite der Door im Dialogtextfield veraendert
        /// </summary>
        protected void dblDoorWidth_TextChanged(object sender, System.EventArgs e)
        {
            // Same check as the height handler, applied to the width.
            if (mDlg.mIsOnLoad) { return; }

            if (sender != null)
            {
                DoubleBox txtB = sender as DoubleBox;

                if (txtB != null)
                {
                    // Unchanged, zero or negative widths restore the old width and return without
                    // rebuilding.
                    if (StaticHelperMethods.IsEqualTwo(mDoorCol[0].Width, txtB.dValue)
                        || StaticHelperMethods.IsEqualTwo(0, txtB.dValue) || txtB.dValue < 0)
                    {
                        txtB.dValue = mDoorCol[0].Width;
                        return;
                    }
                }
            }

            mDlg.SetDoorData();
            mDoorCol = new DoorCollection();
            mDoorCol.Add(mDlg.Aperture);

            if (!IsCalledFromNemetschek)
                this.CreateModelWithDialog();
        }
        /// <summary>
        /// Verstiefung der Door im Dialogtextfield veraendert
        /// </summary>
        protected void dblDoorParapet_TextChanged(object sender, System.EventArgs e)
        {
            // Also handles the lintel box; no value check, every change rebuilds the door.
            if (mDlg.mIsOnLoad) { return; }

            mDlg.SetDoorData();
            mDoorCol = new DoorCollection();
            mDoorCol.Add(mDlg.Aperture);

            if (!IsCalledFromNemetschek)
                this.CreateModelWithDialog();
        }
        /// <summary>
        /// Abstand Momentaner Einfügepunkt der Platte von der Startkante im Dialogtextfield veraendert
        /// </summary>
        protected void dblPlacePoint_TextChanged(object sender, System.EventArgs e)
        {
            // Distance from the start edge; no value check, every change rebuilds the door.
            if (mDlg.mIsOnLoad) { return; }

            mDlg.SetDoorData();
            mDoorCol = new DoorCollection();
            mDoorCol.Add(mDlg.Aperture);

            if (!IsCalledFromNemetschek)
                this.CreateModelWithDialog();
        }
        /// <summary>
        /// Front and middle flags together select the reference edge: front is (true, false),
        /// middle is (false, true), back is (false, false).
        /// </summary>
        private void rdbFront_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mDlg.mIsOnLoad) { return; }

            // Only the newly checked button acts; the unchecking event of the other button falls
            // through.
            if (mDlg.rdbFront.Checked)
            {
                mDlg.mFront = true;
                mDlg.mMiddle = false;

                mDlg.SetDoorData();
                mDoorCol = new DoorCollection();
                mDoorCol.Add(mDlg.Aperture);

                if (!IsCalledFromNemetschek)
                    this.CreateModelWithDialog();
            }
        }

        /// <summary>
        /// Middle reference: the distance refers to the door's centre.
        /// </summary>
        private void rdbMiddle_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mDlg.mIsOnLoad) { return; }

            if (mDlg.rdbMiddle.Checked)
            {
                mDlg.mFront =false;
                mDlg.mMiddle = true;

                mDlg.SetDoorData();
                mDoorCol = new DoorCollection();
                mDoorCol.Add(mDlg.Aperture);

                if (!IsCalledFromNemetschek)
                    this.CreateModelWithDialog();
            }
        }

        /// <summary>
        /// Back reference: both flags cleared.
        /// </summary>
        private void rdbBack_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mDlg.mIsOnLoad) { return; }

            if (mDlg.rdbBack.Checked)
            {
                mDlg.mFront=false;
                mDlg.mMiddle = false;

                mDlg.SetDoorData();
                mDoorCol = new DoorCollection();
                mDoorCol.Add(mDlg.Aperture);

                if (!IsCalledFromNemetschek)
                    this.CreateModelWithDialog();
            }
        }

        /// <summary>
        /// The mStartA guard makes the conversion run only on a switch from B to A, and it also
        /// stops re-entry when rdbB unchecks this button.
        /// </summary>
        private void rdbA_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mDlg.mIsOnLoad || mDlg.mStartA) { return; }

            if (mDlg.rdbA.Checked)
            {
                // Unchecking B first fires rdbB_CheckedChanged, which does nothing because rdbB is
                // no longer checked.
                mDlg.rdbB.Checked = false;
                mDlg.mStartA = true;
                // With wall length 500, position 120 and width 100 the shown distance becomes 380
                // (front), 480 (back) or 430 (middle).
                if (mDlg.rdbFront.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall;
                else if (mDlg.rdbBack.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall + mDlg.Aperture.Width;
                else
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall + mDlg.Aperture.Width * 0.5;
                mDlg.SetDoorData();
                mDoorCol = new DoorCollection();
                mDoorCol.Add(mDlg.Aperture);

                if (!IsCalledFromNemetschek)
                    this.CreateModelWithDialog();
            }
        }

        /// <summary>
        /// Switch back to end B; the conversion is skipped unless the distance currently counts
        /// from A.
        /// </summary>
        private void rdbB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mDlg.mIsOnLoad) { return; }

            if (mDlg.rdbB.Checked)
            {
                // Unchecking A here fires rdbA_CheckedChanged while mStartA is still true, so it
                // returns at once.
                mDlg.rdbA.Checked = false;
                if (!mDlg.mStartA)
                    return;
                mDlg.mStartA = false;
                // Same numbers as for A give 380 (front), 280 (back) or 330 (middle).
                if (mDlg.rdbFront.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall;
                else if (mDlg.rdbBack.Checked)
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall - mDlg.Aperture.Width;
                else
                    mDlg.dblDistance.dValue = mWallLength - mDlg.Aperture.PositionInWall - mDlg.Aperture.Width * 0.5;
                mDlg.SetDoorData();
                mDoorCol = new DoorCollection();
                mDoorCol.Add(mDlg.Aperture);

                if (!IsCalledFromNemetschek)
                    this.CreateModelWithDialog();
            }
        }

        /// <summary>
        /// Placardneu gewaehlt im Dialog
        /// </summary>
        private void rdb_Placard_CheckedChanged(object sender, System.EventArgs e)
        {
            // Any placard, placard-direction or swing wing change rebuilds the single door from
            // the dialog.
            if (mDlg.mIsOnLoad) { return; }

            mDlg.SetDoorData();
            mDoorCol = new DoorCollection();
            mDoorCol.Add(mDlg.Aperture);

            if (!IsCalledFromNemetschek)
                this.CreateModelWithDialog();
        }

        #endregion
    }
}

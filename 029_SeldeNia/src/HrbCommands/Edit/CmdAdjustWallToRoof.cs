/*
 * Rebuilds the wall layers of the current storey so their top outline follows roof surface plates,
 * or a set height above the building section level, then re-inserts timbers and apertures. A
 * modeless dialog gathers the settings. Its Closed handler copies them into the members and runs
 * CoordinateTheLayersAdjustment, which collects surface polygons. Then, per wall and layer, it
 * intersects rays along the layer with the surfaces, filters the points, builds a 2D outline and
 * places a new plate. SetDialogToMember overwrites the members before each layer, and helper
 * methods read them from there. Every point list has a parallel TwoObjsCollection that must change
 * in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using MCppLink;
using SeldeNia.HRBForms.Generell;
using VelveRix;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms;
using SeldeNia.CommonHRB;
using BeaverDll.Common;
using IRoof = VelveRix.IRoof;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms.Generell;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{

#region CmdAdjustWallToRoof

    /// <summary>
    ///     command to adjust walls to a surface
    /// </summary>
    public class CmdAdjustWallToRoof : CommandBase
    {
        
        // ****************************   vars   ***************************************   

        #region members

        // ----------------------   constants   -----------------------------------

        private const short POINT_TO_REMOVE = 120;
        /// <summary>
        /// Same value as the iFlag that GetIntersectionPointRayToSurface gives to points where the
        /// layer line at border height meets a surface plane; MakeVertRayColFromPoints also accepts
        /// that flag.
        /// </summary>
        private const short POINT_WITH_ABOVEBORDER = 110;

        // ----------------------   protected   -----------------------------------

        #region protected members

        protected NCTreeStructW mOrigTree = null;
        protected int mPufferStoreyID = -1;

        /// <summary>
        /// Built from mOrigTree; several methods create it on demand when it is null, so it must
        /// exist before GetWallLayers or GetHRBWallFromTree is called.
        /// </summary>
        protected TimberFinderFromTree mTimberFinder = null;
        protected IRoof.IStyle mStyle = null;
        /// <summary>
        /// Count handed to WallFactory when sills are placed and written into the "DachRaehme"
        /// attribute of adjusted layers with machine number 40001; stays -1 until a dialog row or
        /// InitializeMembers sets it.
        /// </summary>
        protected int mCntRaehm = -1;
        /// <summary>
        /// With mToRoof false the cap height is mBorderAbove + building section level +
        /// mdBorderAboveFromLayer; for example 250 + 300 + 0 caps points at Z 550.
        /// </summary>
        protected double mBorderAbove = 0.0;
        /// <summary>
        /// Per-layer addition to the cap height, reset to 0.0 before each adjusted layer and read
        /// from the layer's "SchichtUeOb" attribute only when mToRoof is false and
        /// mBorderAboveFromLayer is true.
        /// </summary>
        protected double mdBorderAboveFromLayer = 0.0;
        /// <summary>
        /// When IsEqualTwo does not treat it as 0.0, the surfaces are shifted by
        /// GetDisplacedSurPolys before intersecting, once for every adjusted layer.
        /// </summary>
        protected double mRoofDisplace = 0.0;
        /// <summary>
        /// True: layer outlines end at the surfaces. False: intersection points are lowered to or
        /// removed above the cap height, and extra points at cap height are added.
        /// </summary>
        protected bool mToRoof = true;
        /// <summary>
        /// True skips all surface work; no intersection points arise, so MakeLayerSolidPolygon
        /// builds the quadrilateral up to border height from its first branch.
        /// </summary>
        protected bool mWithoutRoof = false;
        /// <summary>
        /// True moves the layer line parallel by minus the plate thickness in
        /// GetHorizontalRayArrayFromLayer before any intersection is made.
        /// </summary>
        protected bool mLayerInside = false;
        /// <summary>
        /// Selects reading mdBorderAboveFromLayer from the layer attribute; it has an effect only
        /// while mToRoof is false.
        /// </summary>
        protected bool mBorderAboveFromLayer = false;
        /// <summary>
        /// Null until FindWallsFromStorey runs; once set, InitializeMembersFromDialog skips the
        /// storey lookup and the same wall list is reused for later runs.
        /// </summary>
        protected longArrayW mWall_IDs = null;
        /// <summary>
        /// Loaded in ReplaceComponents and used as the undo label after all walls of a run are
        /// processed.
        /// </summary>
        protected string mUndoText = null;

        #endregion
        // ----------------------   private   ---------------------------------

        #region private members

        /// <summary>
        ///     bool member for save set start point from layer
        /// </summary>
        private bool mNewStartPoint = false;

        /// <summary>
        ///     bool member for save set end point from layer
        /// </summary>
        private bool mNewEndPoint = false;

        /// <summary>
        /// The standard settings
        /// </summary>
        private LayerSettings mStandardSettings = new LayerSettings();

        /// <summary>
        /// List for layer settings
        /// </summary>
        private List<LayerSettings> mListLayerSettings = null;

        #endregion
        #endregion

        // ***********************************   ctors     *********************************

        #region ctors

        /// <summary>
        ///     standard ctor
        /// </summary>
        /// <param name="parentplug"> Plugin Beaver</param>
        public CmdAdjustWallToRoof(Plugin parentplug)
            : base(parentplug)
        {
            // Sets the wall display filter and refreshes the boxes before the first step opens the
            // dialog.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdAdjustWallToRoof" /> class.
        /// </summary>
        /// <param name="parentplug">The parentplug.</param>
        /// <param name="fromExtern">if set to <c>true</c> [from extern].</param>
        public CmdAdjustWallToRoof(Plugin parentplug, bool fromExtern)
            : base(parentplug, !fromExtern)
        {
            // With fromExtern true the base receives false and Init is skipped; settings then come
            // from InitializeMembers, and the internal CoordinateTheLayersAdjustment overload
            // falls back to mStandardSettings while mListLayerSettings is null.
            if (!fromExtern) Init();
        }
        #endregion
        //*************************************************************************************

        #region Init
        
        /// <summary>
        ///     Method for Initial
        /// </summary>
        private void Init()
        {
            mPlugInHRB.Raltalia.SetWallDisplayFilter(true);
            RefreshRaltaLiaBoxes();
        }

        #endregion
        // ********************************   methods mus override   ***************************************

        #region SetFirstStep

        /// <summary>
        ///     set the first step of the Command
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Exceptions from opening the dialog are logged through Globals.AddError and not
                // rethrown, so a failed first step leaves the command without a dialog.
                InitializeMembersFromDialog();
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        #endregion

        // *****************************   end methods               *******************************************

        // ****************************   methods   ***************************************

        #region methods

        #region private open dialog

        /// <summary>
        /// Dialog show.
        /// </summary>
        protected void InitializeMembersFromDialog()
        {
            try
            {
                // The wall list and the tree reference are captured once; later calls reuse them
                // even when the current storey has changed since.
                if (mWall_IDs == null)
                {
                    // mOrigTree is the tree the rebuilt walls are written back into, and the undo
                    // object is later created on it.
                    mOrigTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                    mTimberFinder = new TimberFinderFromTree(mOrigTree,mPlugInHRB);
                    FindWallsFromStorey();
                }

                // max becomes the largest count of nodes numbered 40000 to 40009 under any wall;
                // walls with 3 and 5 such nodes give 5, which the dialog receives. If
                // FindWallsFromStorey left mWall_IDs null, Count throws here and the catch logs it
                // without showing a dialog.
                int max = 0;
                longArrayW layerIDs;
                for (int i = 0; i < mWall_IDs.Count; i++)
                {
                    layerIDs = this.mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(mWall_IDs.ItemVal(i), 40000, 40009);
                    if (max < layerIDs.Count) max = layerIDs.Count;
                }
                // The current member values pre-fill the dialog, so values from a previous run or
                // from InitializeMembers reappear in it.
                AdjustWallToRoofDlg dlg = new AdjustWallToRoofDlg(this.mPlugInHRB, this.mCntRaehm, 
                        this.mBorderAbove, this.mRoofDisplace, this.mToRoof, this.mWithoutRoof, 
                        this.mLayerInside, max, this.mBorderAboveFromLayer);

                // Command events are detached while the modeless dialog is open; dlg_Closed
                // restores them and re-enables the buttons and menus disabled below.
                this.ResetEvents();
                dlg.Closed += dlg_Closed;
                dlg.Show();
                this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Sets the dialog to member.
        /// </summary>
        /// <param name="dlg">The DLG.</param>
        private void SetDialogToMember(AdjustWallToRoofDlg dlg)
        {
            // Only row 0 is copied here; the per-layer rows are applied later inside the layer
            // loops. ListSettings must hold at least one row or the indexer throws.
            this.mCntRaehm = dlg.ListSettings[0].LintelCount;
            this.mBorderAbove = dlg.ListSettings[0].BorderAbove;
            this.mRoofDisplace = dlg.ListSettings[0].RoofDisplacement;
            this.mToRoof = dlg.ListSettings[0].BorderOrRoof;
            this.mWithoutRoof = dlg.ListSettings[0].WithOutRoof;
            this.mLayerInside = dlg.ListSettings[0].UseInside;
            this.mBorderAboveFromLayer = dlg.ListSettings[0].BorderAboveFromLayer;
        }

        /// <summary>
        /// Sets the dialog to member.
        /// </summary>
        /// <param name="settings">The layer settings.</param>
        private void SetDialogToMember(LayerSettings settings)
        {
            // Called before each layer, so the helper methods that read the members see that
            // layer's settings; after the loop the members keep the values of the last layer
            // handled.
            this.mCntRaehm = settings.LintelCount;
            this.mBorderAbove = settings.BorderAbove;
            this.mRoofDisplace = settings.RoofDisplacement;
            this.mToRoof = settings.BorderOrRoof;
            this.mWithoutRoof = settings.WithOutRoof;
            this.mLayerInside = settings.UseInside;
            this.mBorderAboveFromLayer = settings.BorderAboveFromLayer;
        }

        /// <summary>
        /// Handles the Closed event of the dlg control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void dlg_Closed(object sender, EventArgs e)
        {
            try
            {
                // On Cancel only the virtual SetMembersBack runs, which does nothing in this
                // class; the finally block still restores events and the interface.
                AdjustWallToRoofDlg dlg = sender as AdjustWallToRoofDlg;
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.SetMembersBack();
                    return;
                }
                // The whole list is kept because the layer loop picks row j for layer j and falls
                // back to row 0 when there are fewer rows than layers.
                mListLayerSettings = dlg.ListSettings;
                SetDialogToMember(dlg);
                ReplaceComponents();
            }
            catch (Exception ex)
            {
                 BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                // Runs after OK, Cancel and errors alike, undoing the event reset and the button
                // lock made in InitializeMembersFromDialog and then reloading the plug-in boxes.
                this.InitEvents();
                this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                this.mPlugInHRB.CheckButtonLicense();
                this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                this.mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            }
        }

        #region protected open dialog

        /// <summary>
        /// Dialog close.
        /// </summary>
        protected virtual void SetMembersBack()
        {
        }

        #endregion

        #region private open dialog
   
        /// <summary>
        /// Replaces the components.
        /// </summary>
        protected virtual void ReplaceComponents()
        {
            try
            {
                
                // The undo label must be set before CoordinateTheLayersAdjustment adds the undo
                // entry; the surface outputs of the call are not used afterwards.
                this.mUndoText = this.mPlugInHRB.GetStringFromResMan("WallToRoof");
                PolygonArrayW groundPolys;
                List<KeyValue<PolygonW, List<PolygonW>>> surPolys;
                this.CoordinateTheLayersAdjustment(out groundPolys,out surPolys);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }


        #endregion

        #endregion

        #region Internal

        /// <summary>
        /// Initializes the members.
        /// </summary>
        /// <param name="cntRaehm">The CNT raehm.</param>
        /// <param name="borderAbove">The border above.</param>
        /// <param name="roofDisplace">The roof displace.</param>
        /// <param name="toRoof">if set to <c>true</c> [to roof].</param>
        /// <param name="withoutRoof">if set to <c>true</c> [without roof].</param>
        /// <param name="borderAboveFromLayer">if set to <c>true</c> [border above from layer].</param>
        /// <returns></returns>
        internal bool InitializeMembers(int cntRaehm, double borderAbove, double roofDisplace, bool toRoof,
            bool withoutRoof,bool borderAboveFromLayer)
        {
            try
            {
                // mStandardSettings keeps the passed values as one LayerSettings, which the
                // internal overload applies to every layer when no dialog list exists. The method
                // returns false only when an exception is thrown.
                mStandardSettings = new LayerSettings(false,toRoof,withoutRoof,borderAbove,roofDisplace,cntRaehm,borderAboveFromLayer);
                mCntRaehm = cntRaehm;
                mBorderAbove = borderAbove;
                mRoofDisplace = roofDisplace;
                mToRoof = toRoof;
                mWithoutRoof = withoutRoof;
                mBorderAboveFromLayer = borderAboveFromLayer;
                return true;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }

        #endregion

        #region protected

        /// <summary>
        /// Finds the walls from storey.
        /// </summary>
        private void FindWallsFromStorey()
        {
            try
            {
                // On an exception mWall_IDs keeps whatever it held before; the error is only
                // logged.
                if (mTimberFinder == null) mTimberFinder = new TimberFinderFromTree(mOrigTree, mPlugInHRB);
                mWall_IDs = mTimberFinder.GetHRBWalls(mPlugInHRB.Raltalia.getCurrentStorey.StoreyID);
                return;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Gets the HRB walls.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <returns></returns>
        private int[,] GetHRBWalls(NCTreeStructW tree)
        {
            try
            {
                // Returns one row per wall: column 0 the wall ID, column 1 the parsed "WandNr"
                // attribute, column 2 the node's layer number. A wall whose node cannot be made
                // current keeps 0 in columns 1 and 2. A "WandNr" that int.Parse rejects throws,
                // and the method returns null for all walls.
                if (mWall_IDs == null || mWall_IDs.Count < 1) return null;
                
                // Walls with corresponding layer calc number
                int cntWalls = mWall_IDs.Count;
                int[,] idList = new int[cntWalls, 3];

                for (int i = 0; i < cntWalls; i++)
                {
                    idList[i, 0] = mWall_IDs.ItemVal(i);

                    if (!tree.NODE_SetAsCurrent(idList[i, 0])) continue;

                    string wandNr = tree.NODE_AttribGet("WandNr").cVal;

                    idList[i, 1] = int.Parse(wandNr);
                    idList[i, 2] = tree.NODE_GetLayerNumber();
                }

                return idList;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        #region public virtual 

        /// <summary>
        /// Coordinates the layers adjustment.
        /// </summary>
        /// <param name="groundPolys">The ground polys.</param>
        /// <param name="surPolys">The sur polys.</param>
        protected void CoordinateTheLayersAdjustment(out PolygonArrayW groundPolys, out List<KeyValue<PolygonW, List<PolygonW>>> surPolys)
        {
            
            // One wait dialog covers both the surface collection and the computation; the called
            // overload closes it in its finally block.
            WaitWhileComputeDlg dlg = new WaitWhileComputeDlg(mPlugInHRB.GetStringFromResMan("GetSurfaces"));
            try
            {
                dlg.Show();
                groundPolys = new PolygonArrayW();
                surPolys = null;
                // groundPolys is filled alongside: for each surface polygon a copy with Z set to
                // 0, so index k of groundPolys belongs to surface k as long as no surface is
                // skipped after being listed.
                surPolys = this.GetSurfaceAndHoleList(ref groundPolys);
                // With no surfaces and mToRoof true there is nothing to follow, so the bar is
                // filled and the dialog closed without changes. With mToRoof false the run goes on
                // with null surPolys, and each layer is cut at border height only.
                if (surPolys == null || surPolys.Count < 1)
                {
                    if (this.mToRoof)
                    {
                        // The bar jumps to its maximum and the thread sleeps 500 ms before the
                        // dialog closes.
                        int dif = dlg.progBar.Maximum - dlg.progBar.Value;
                        dlg.progBar.Increment(dif);
                        Thread.Sleep(500);
                        dlg.Close();
                        return;
                    }
                }
                // One step stands for surface gathering; the rest of the bar is shared among the
                // walls in the computation overload.
                dlg.progBar.PerformStep();
                dlg.SetStepText(mPlugInHRB.GetStringFromResMan("ComputeIsRunning"));
                this.CoordinateTheLayersAdjustment(dlg,groundPolys, surPolys);
            }
            catch (Exception e)
            {
                // Errors here come from surface gathering or the dialog, since the computation
                // overload catches its own; both outputs are nulled and the dialog is closed.
                BeaverDll.Common.Globals.AddError(e);
                surPolys = null;
                groundPolys = null;
                int dif = dlg.progBar.Maximum - dlg.progBar.Value;
                dlg.progBar.Increment(dif);
                Thread.Sleep(500);
                dlg.Close();
            }
        }

        /// <summary>
        /// Coordinates the layers adjustment.
        /// </summary>
        /// <param name="dlg">The DLG.</param>
        /// <param name="groundPolys"></param>
        /// <param name="surPolys">The sur polys.</param>
        protected void CoordinateTheLayersAdjustment(WaitWhileComputeDlg dlg, PolygonArrayW groundPolys, List<KeyValue<PolygonW, List<PolygonW>>> surPolys)
        {
            try
            {
                // Callers may pass null; then the method creates and shows its own wait dialog,
                // which the finally block closes as well.
                if (dlg == null)
                {
                    dlg = new WaitWhileComputeDlg(mPlugInHRB.GetStringFromResMan("ComputeIsRunning"));
                    dlg.Show();
                }

                // One undo object spans all walls: each replaced wall adds a partial entry with
                // its rollback copy, and the entry is completed with mUndoText after the loop. If
                // the method returns early or throws, AddUndoToBaseObj is not reached.
                IUndoRedo undo = this.mPlugInHRB.Raltalia.newUndoObj;
                undo.CreateUndoObject(mOrigTree, eInterfaceUndoTyp.UndoTyp_CHANGE);
        
                List<KeyValue<PolygonW, List<PolygonW>>> changedPolys;
                changedPolys = null;

                #region get walls and layers , and count the progbar

                int[,] ids = null;

                int cntWalls = this.mWall_IDs.Count;
                // Each wall advances the bar by intNew. Example: Maximum 100, Step 10 and 4 walls
                // give (100 - 5 - 10) / 4 = 21.25, truncated to 21; the finally block fills the
                // remainder.
                int progVal = dlg.progBar.Maximum - 5 - dlg.progBar.Step;
                double progNew = (double)progVal / cntWalls;
                int intNew = (int)progNew;
                // currentStoreyId caches the last building section ID, so the section level is
                // read again only when a wall lies in a different section than the one before.
                int currentStoreyId = -1;
                int currentBuildSecID = -1;
                double currentBuildSecNiv = 0.0;
                #endregion

                for (int i = 0; i < cntWalls; i++)
                {
                    #region init wall tree etc...

                    // The ID table is built on the first pass only; a null table ends the whole
                    // method, and the finally block still closes the dialog.
                    if (i < 1) ids = GetHRBWalls(mOrigTree);
                    if (ids == null) return;

                    // newTree receives the wall that is rebuilt and finally replaces the original;
                    // helpTree gets a second insertion under a logical node for reading layers and
                    // timbers; rollbackTree keeps the state before the change for undo.
                    NCTreeStructW newTree = new NCTreeStructW();
                    NCTreeStructW helpTree = new NCTreeStructW(false);

                    NCTreeStructW rollbackTree = new NCTreeStructW(false);

                    int rollbackID = rollbackTree.BOUGH_InsertNode(0, true, mOrigTree, ids[i, 0]);
                    int outWallID = newTree.BOUGH_InsertNode(0, false, mOrigTree, ids[i, 0]);

                    // delete all layers, that the plate surface is displayed correctly
                    if (mTimberFinder == null) mTimberFinder = new TimberFinderFromTree(mOrigTree, mPlugInHRB);
                    // Layers of the copy in newTree are removed so only rebuilt or re-inserted
                    // layers remain in it. A null list ends the method for all remaining walls.
                    longArrayW layers = this.mTimberFinder.GetWallLayers(outWallID, newTree);
                    if (layers == null) return;

                    DeleteAllLayersFromWall(newTree, layers);


                    NCTreeStructW apertureTree = null;
                    int logAperID = -1;
                    // Only the first node numbered 80230 below the wall is moved to apertureTree
                    // and deleted from newTree; after all layers exist it is put back through
                    // InsertApertureInWall, which also cuts it into the layers.
                    longArrayW aperIDs = newTree.BOUGH_GetTreeIDArray(outWallID, 80230, 80230);
                    if (aperIDs != null && aperIDs.Count > 0)
                    {
                        apertureTree = new NCTreeStructW();
                        logAperID = apertureTree.BOUGH_InsertNode(0, false, newTree, aperIDs.ItemVal(0));
                        newTree.BOUGH_Delete(aperIDs.ItemVal(0));
                    }

                    // A wall node that cannot be made current is skipped without replacing it in
                    // mOrigTree or advancing the bar.
                    if (!mOrigTree.NODE_SetAsCurrent(ids[i, 0])) continue;
                  
                    // get the storey id from the wall
                    int storeyIDFromWall = mOrigTree.NODE_GetParentID();

                    // get the buildSec
                    string buildSecSigle;
                    // The building section is found from the wall's parents; its matrix's Get43
                    // value becomes currentBuildSecNiv, the base for the cap height.
                    currentBuildSecID = TreeHelper.GetParentBuildingSectionID(mOrigTree, ids[i, 0], out buildSecSigle);
                    int wallNummer = ids[i, 2];
                    string layerBem = null;
                    AttributeW attBem = mOrigTree.NODE_AttribGet("Bem");
                    if (attBem != null) layerBem = attBem.cVal;

                    if (currentBuildSecID != currentStoreyId)
                    {
                        currentStoreyId = currentBuildSecID;
                        Matrix43W currBulSec = mOrigTree.NODE_GetMatrix(currentBuildSecID);
                        currentBuildSecNiv = currBulSec.Get43();
                    }
                    // make a new temp timberTree for all edges from this storey
                    int logStoreyID = helpTree.NODE_CreateLogicalClient(0, "HelpNode", mOrigTree.NODE_GetMatrix(storeyIDFromWall));
                    int logWallID = helpTree.BOUGH_InsertNode(logStoreyID, false, mOrigTree, ids[i, 0]);
                    // The wall object supplies StartCoordinate.Z, which turns points into
                    // wall-relative heights, and myLayers, indexed by wall layer number minus one.
                    HRBWall wall = mTimberFinder.GetHRBWallFromTree(ids[i, 0], mOrigTree, true, true, true);

                    // get the layerIds
                    longArrayW layerIDs = mTimberFinder.GetWallLayers(logWallID, helpTree);

                  

                    // A null layer list skips the wall; its newTree, already stripped of layers,
                    // is discarded.
                    if (layerIDs == null) continue;

                    #endregion
                    
                    // Number of layers processed: 1 by default, 2 when mSounder reports 7000
                    // available, 10 when 7001, 7020 or 7006 is available, and never more than the
                    // layers found. Example: 4 layers and only 7000 give 2, so layerIDs 0 and 1
                    // are visited.
                    int maxLayer = 1;
                    if (mPlugInHRB.mSounder.IsSoundAvailable(7000)) maxLayer = 2;
                    if (mPlugInHRB.mSounder.IsSoundAvailable(7001) || mPlugInHRB.mSounder.IsSoundAvailable(7020) ||
                        mPlugInHRB.mSounder.IsSoundAvailable(7006)) maxLayer = 10;
                    if (maxLayer > layerIDs.Count) maxLayer = layerIDs.Count;

                    for (int j = 0; j < maxLayer; j++)
                    {
                        
                        int logLayerID = layerIDs.ItemVal(j);
                        LayerSettings settings;
                        // Row j of the dialog list serves layer j; with fewer rows, row 0 serves.
                        // Example: 2 rows and layer index 3 use row 0.
                        if (mListLayerSettings.Count <= j)
                            settings = mListLayerSettings[0];
                        else
                            settings = mListLayerSettings[j];      
                        SetDialogToMember(settings);
                        // A layer not marked for adjustment is copied unchanged from helpTree into
                        // the rebuilt wall.
                        if (!settings.LayerAdjust)
                        {
                            newTree.BOUGH_InsertNode(outWallID, true, helpTree, logLayerID);
                            continue;
                        }

                        // Reset so a value read from the previous layer's attribute does not raise
                        // this layer's cap.
                        mdBorderAboveFromLayer = 0.0;
                        
                        if (!this.mWithoutRoof)
                        {
                            // The displaced copies are rebuilt for every adjusted layer because
                            // mRoofDisplace can differ between layer rows; with no displacement
                            // the original surfaces are used directly.
                            changedPolys = null;
                            if (surPolys != null && !StaticHelperMethods.IsEqualTwo(mRoofDisplace, 0.0))
                                changedPolys = GetDisplacedSurPolys(surPolys, mRoofDisplace);
                            if (changedPolys == null) changedPolys = surPolys;
                        }

                        if (!this.mToRoof && this.mBorderAboveFromLayer)
                        {
                            mdBorderAboveFromLayer = TreeHelper.GetAttDouble(helpTree, logLayerID, "SchichtUeOb");
                        }

                        // ints runs parallel to points: entry m holds (surface index k, -1) for
                        // point m, and the -1 later takes a second surface index when two
                        // coinciding points merge. topInts does the same for topPoints.
                        TwoObjsCollection ints = new TwoObjsCollection();
                        TwoObjsCollection topInts = new TwoObjsCollection();

                        VecXYZCollection points = new VecXYZCollection();
                        VecXYZCollection topPoints = new VecXYZCollection();

                        VecXYZ start = null;
                        VecXYZ end = null;

                        // Offsets of the layer from its matrix: layMoveZ shifts the low-point
                        // thresholds and is later subtracted from point heights, while layMoveX
                        // and layMoveY place the new plate.
                        double layMoveX = 0.0;
                        double layMoveY = 0.0;
                        double layMoveZ = 0.0;
                        TreeHelper.GetPointMovements(ref layMoveX, ref layMoveY, ref layMoveZ, logLayerID, helpTree);

                        // Surfaces are handled one by one; with more than one surface, vertical
                        // rays are added only at layer ends whose plan position lies in ground
                        // polygon k, and outside points are dropped.
                        if (!this.mWithoutRoof && changedPolys != null)
                        {
                            for (int k = 0; k < changedPolys.Count; k++)
                            {
                                // rays[0] is the horizontal layer line, which depends only on the
                                // layer, so start and end come out the same whichever surface sets
                                // them.
                                EqRayCollection rays = this.GetVerticalRayArrayFromLayer(groundPolys.Item(k), logWallID, logLayerID, helpTree,(changedPolys.Count > 1));
                                // A surface whose ground polygon is missing or empty gives no rays
                                // and adds nothing for this layer.
                                if (rays == null || rays.Count < 1) continue;
                                start = rays[0].NewP1;
                                end = rays[0].NewP2;

                                // Points where the layer line crosses the vertical planes through
                                // the surface's edges; they are lifted onto the surface plane in
                                // the next call.
                                VecXYZCollection innerPoints = GetIntersectionWithSurfaceEdge(rays, changedPolys[k].mKey);

                                if (changedPolys[k].mValue != null)
                                {
                                    // Crossings with hole edges are appended to innerPoints so
                                    // they also get plane heights.
                                    foreach (PolygonW hole in changedPolys[k].mValue)
                                    {
                                        VecXYZCollection interSecHole = GetIntersectionWithSurfaceEdge(rays, hole);
                                        if (interSecHole == null) continue;
                                        if (innerPoints == null) innerPoints = new VecXYZCollection();
                                        foreach (VecXYZ p in interSecHole) innerPoints.Add(p);
                                    }
                                }
                                


                                // Adds surface-plane heights above the layer ends and above the
                                // edge crossings, plus points at cap height when mToRoof is false.
                                this.GetIntersectionPointRayToSurface(rays, changedPolys[k], innerPoints, points, currentBuildSecNiv,(changedPolys.Count > 1));

                                // topPoints collects where the layer line itself meets surface k
                                // inside its outline; they stay apart from points until heights
                                // are made wall-relative.
                                this.GetIntersectionRayToSurface(rays[0], changedPolys[k], topPoints);
                                if (!mToRoof)
                                    this.GetIntersectionRayToSurface_Z_Border(rays[0], changedPolys[k], topPoints, currentBuildSecNiv);


                                // New entries are tagged with surface k; the points added in this
                                // pass run from ints.Count to points.Count.
                                for (int m = ints.Count; m < points.Count; m++)
                                {
                                    KeyValuePair_ test = new KeyValuePair_(k, -1);
                                    ints.Add(test);
                                }

                                for (int m = topInts.Count; m < topPoints.Count; m++)
                                {
                                    KeyValuePair_ test = new KeyValuePair_(k, -1);
                                    topInts.Add(test);
                                }

                            }

                        }
                        else
                        {
                            EqRayCollection rays = this.GetHorizontalRayArrayFromLayer(logWallID, logLayerID, helpTree);
                            if (rays == null || rays.Count < 1) continue;
                            start = rays[0].NewP1;
                            end = rays[0].NewP2;
                        }

                        // Filtering order: cap removal, edge points without a partner, duplicates
                        // with equal flags, points above others, then points below both layer
                        // ends.
                        if (!mToRoof) RemoveHigherLikeBorderAbovePoints(points, currentBuildSecNiv, ints);

                        RemoveLonelyEdgePoints(points, ints);

                        RemoveSamePointsFromCollection(points, ints, true);

                        RemovePointOverAnotherPoint(points, ints);

                        RemoveUnderStartAndEndpointPoints(points, start, end, ints, layMoveZ);

                        // Vertical rays are made from points flagged 1, 11, 6, 7, 12, 110, 3 or 4;
                        // each ray keeps the flag as Tag for the second pass.
                        EqRayCollection raysUnderLayerpoint = MakeVertRayColFromPoints(points);

                        if (raysUnderLayerpoint != null && raysUnderLayerpoint.Count > 0)
                        {
                            // Second pass: rays from the kept points are tested against every
                            // surface; hits above a point add new points, and points covered by
                            // another surface are flagged 120 and removed below.
                            if (!this.mWithoutRoof)
                            {
                                for (int k = 0; k < changedPolys.Count; k++)
                                {
                                    this.GetIntersectionEdgerayToSurface(raysUnderLayerpoint, changedPolys[k], points, currentBuildSecNiv);
                                    for (int m = ints.Count; m < points.Count; m++)
                                    {
                                        KeyValuePair_ test = new KeyValuePair_(k, -1);
                                        ints.Add(test);
                                    }
                                }
                            }

                            if (!mToRoof) RemoveHigherLikeBorderAbovePoints(points, currentBuildSecNiv, ints);

                            RemoveMarkedPoints(points, ints);

                            RemoveSamePointsFromCollection(points, ints, false);

                            RemoveUnderStartAndEndpointPoints(points, start, end, ints, layMoveZ);

                        }
                   

                        // From here heights are relative to the wall start; start and end must
                        // have been set by one of the ray branches, otherwise the access throws
                        // and the outer catch ends the run.
                        foreach (VecXYZ p in points)
                            p.Z -= wall.StartCoordinate.Z;

                        start.Z -= wall.StartCoordinate.Z;
                        end.Z -= wall.StartCoordinate.Z;
                  

                        // Top points are merged without a flag check, shifted like the others and
                        // appended with their tags.
                        if (topPoints != null && topPoints.Count > 0)
                        {
                            RemoveSamePointsFromCollection(topPoints, topInts, false);
                            for (int k = 0; k < topPoints.Count; k++)
                            {
                                
                                topPoints[k].Z -= wall.StartCoordinate.Z;
                                points.Add(topPoints[k]);
                                ints.Add(topInts[k]);
                            }
                        }

                        // Points on or over the layer ends are removed, as MakeLayerSolidPolygon
                        // adds the corners at the layer ends itself.
                        RemovePointOverAnotherPoint(points, ints);
                        RemovePointOverAnotherPoint(points, ints, start);
                        RemovePointOverAnotherPoint(points, ints, end);
                        // The start call also subtracts layMoveZ from the Z of the points it
                        // visits; the end call passes 0.0 so that shift is not applied twice.
                        RemoveSamePointsFromCollection(points, ints, start, layMoveZ);
                        RemoveSamePointsFromCollection(points, ints, end, 0.0);
                        // With mToRoof true and no point left, the original layer is kept
                        // unchanged, inserted the same way as unadjusted layers.
                        if (points.Count < 1 && mToRoof)
                        {
                            newTree.BOUGH_InsertNode(outWallID, true, helpTree, logLayerID);
                            continue;
                        }

                        double newMoveX;
                        // Outline coordinates: X is the horizontal distance from start, Y the
                        // wall-relative height. newMoveX is nonzero when the outline begins past
                        // the layer start and is added to the plate's X placement.
                        PolygonW outPoly = this.MakeLayerSolidPolygon(points, start, end,
                            layMoveZ, ints, out newMoveX);
                        // A degenerate outline keeps the original layer, inserted with false as
                        // second argument, unlike the true used for unadjusted layers.
                        if (outPoly == null)
                        {
                            newTree.BOUGH_InsertNode(outWallID, false, helpTree, logLayerID);
                            continue;
                        }
                        
                        
                        
                       
                        //----------------------   place the layer into the wall  ----------------------

                        int placedLayerID = this.PlaceLayerPolyIntoWall(outPoly, logLayerID, outWallID, newTree,
                            layMoveY, layMoveX + newMoveX, layMoveZ, helpTree, wallNummer, layerBem, wall);

                        if (newTree.NODE_SetAsCurrent(placedLayerID))
                        {
                            // The "Area" attribute is the polygon area divided by 10000; a 400 by
                            // 250 outline gives 100000 / 10000 = 10.
                            double layArea = outPoly.ComputeArea() / 10000.0;
                            newTree.NODE_AttribSet("Area", layArea.ToString(), true);

                            int layerNum = newTree.NODE_GetWallLayerNumber();
                            int machNum = newTree.NODE_GetMachineNumber();
                            // For machine number 40001 any old "DachRaehme" is deleted and
                            // rewritten with this layer's mCntRaehm.
                            if (machNum == 40001)
                            {
                                AttributeW cntRaehm = newTree.NODE_AttribGet("DachRaehme");
                                if (cntRaehm != null)
                                    newTree.NODE_AttribDelete("DachRaehme");
                                newTree.NODE_AttribSet("DachRaehme", this.mCntRaehm.ToString(), true);
                            }
                            // Timbers and other children of the old layer in helpTree are copied
                            // below the new plate and cut to its edges; plug-socket units follow.
                            this.FindAndInsertTimbers(newTree, helpTree, placedLayerID, logLayerID, layerNum, wallNummer, machNum, layerBem, wall);
                            SawMillCNC.CopyPlugSocketUnits(newTree, placedLayerID, helpTree, logLayerID);
                                
                        }
                    }

                    
                    // The aperture goes back only after all layers exist, so its hole can be cut
                    // into the rebuilt layers.
                    if (apertureTree != null && logAperID > 0)
                        this.InsertApertureInWall(newTree, outWallID, apertureTree, logAperID);
                    // The IDs of newTree are moved relative to mOrigTree.GetLastID() before its
                    // branch replaces the node rollbackID in mOrigTree.
                    newTree.NODE_SetAsCurrent(0);
                    int idTemp = newTree.NODE_ClientGetID(0);
                    bool moved = newTree.MoveIDs(idTemp, mOrigTree.GetLastID());
                   
                    // The display object is removed before the replacement and recreated after it;
                    // undo receives rollbackTree for this node before the tree changes.
                    mPlugInHRB.Raltalia.DeleteTesselObjFromTree(rollbackID);
                    undo.AddUndoPartialObj(rollbackTree, eInterfaceUndoTyp.UndoTyp_CHANGE, rollbackID, rollbackID);
                    mOrigTree.BOUGH_Replace(rollbackID, newTree, mOrigTree.GetLastID());
                    mPlugInHRB.Raltalia.CreateTesselObjForTree(rollbackID);
                    dlg.DoIncrementProgbar(intNew);
                }
                //----------------------   end the loop  ----------------------

                
                undo.AddUndoToBaseObj(this.mUndoText);
                base.RefreshRaltaLiaBoxes();
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            finally
            {
                // Runs after a normal end, early returns and errors alike, filling the bar and
                // closing the dialog.
                int dif = dlg.progBar.Maximum - dlg.progBar.Value;
                dlg.progBar.Increment(dif);
                Thread.Sleep(500);
                dlg.Close();
            }
        }

        /// <summary>
        /// Coordinates the layers adjustment.
        /// </summary>
        /// <param name="groundPolys">The ground polys.</param>
        /// <param name="surPolys">The sur polys.</param>
        /// <param name="wallID">The wall ID.</param>
        /// <param name="tree">The tree.</param>
        internal void CoordinateTheLayersAdjustment(PolygonArrayW groundPolys,List<KeyValue<PolygonW, List<PolygonW>>> surPolys,
            int wallID, NCTreeStructW tree)
        {
            try
            {
                // Same per-layer steps as the dialog run but for one wall of the given tree,
                // without undo, progress or box refresh; settings come from mStandardSettings when
                // no dialog list was stored.
                if (mTimberFinder == null) mTimberFinder = new TimberFinderFromTree(tree, mPlugInHRB);

                int currentStoreyId = -1;
                int currentBuildSecID = -1;
                double currentBuildSecNiv = 0.0;
                
                List<KeyValue<PolygonW, List<PolygonW>>> changedPolys = null;

                NCTreeStructW newTree = new NCTreeStructW();
                NCTreeStructW helpTree = new NCTreeStructW(false);

                // The wall is inserted into a fresh newTree and its layers deleted there, but the
                // result replaces wallID directly in the passed tree.
                int outWallID = newTree.BOUGH_InsertNode(0, false, tree, wallID);
                DeleteAllLayersFromWall(newTree, mTimberFinder.GetWallLayers(outWallID, newTree));

                NCTreeStructW apertureTree = null;
                int logAperID = -1;
                longArrayW aperIDs = newTree.BOUGH_GetTreeIDArray(outWallID, 80230, 80230);
                if (aperIDs != null && aperIDs.Count > 0)
                {
                    apertureTree = new NCTreeStructW();
                    logAperID = apertureTree.BOUGH_InsertNode(0, false, newTree, aperIDs.ItemVal(0));
                    newTree.BOUGH_Delete(aperIDs.ItemVal(0));
                }

                if (!tree.NODE_SetAsCurrent(wallID)) return;

                // get the storey id from the wall
                int storeyIDFromWall = tree.NODE_GetParentID();

                string buildSecSigle;
                // When no building section is found above the wall (-1), the plug-in's current
                // building section is used.
                currentBuildSecID = TreeHelper.GetParentBuildingSectionID(tree, wallID, out buildSecSigle);
                if (currentBuildSecID == -1)
                {
                    currentBuildSecID = this.mPlugInHRB.Raltalia.getCurrentBulidSection.Id;
                }
                // The layer number is read from the wall node itself, the same call GetHRBWalls
                // uses for column 2 in the dialog run.
                int wallNummer = tree.NODE_GetLayerNumber();
                string layerBem = null;
                AttributeW attBem = tree.NODE_AttribGet("Bem");
                if (attBem != null) layerBem = attBem.cVal;

                if (currentBuildSecID != currentStoreyId)
                {
                    currentStoreyId = currentBuildSecID;
                    // The section matrix is read from the plug-in's main tree, not from the passed
                    // tree, so the section ID must exist there.
                    Matrix43W currBulSec = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(currentBuildSecID);
                    currentBuildSecNiv = currBulSec.Get43();
                }
                // make a new temp timberTree for all edges from this storey
                int logStoreyID = helpTree.NODE_CreateLogicalClient(0, "HelpNode", tree.NODE_GetMatrix(storeyIDFromWall));
                int logWallID = helpTree.BOUGH_InsertNode(logStoreyID, false, tree, wallID);
                HRBWall wall = mTimberFinder.GetHRBWallFromTree(wallID, tree, true, true, true);

                // get the layerIds
                longArrayW layerIDs = mTimberFinder.GetWallLayers(logWallID,helpTree);

                // Without layers the wall is left as it is in tree, and newTree is discarded.
                if (layerIDs == null) return;

                int maxLayer = 1;
                if (mPlugInHRB.mSounder.IsSoundAvailable(7000)) maxLayer = 2;
                if (mPlugInHRB.mSounder.IsSoundAvailable(7001) || mPlugInHRB.mSounder.IsSoundAvailable(7020) ||
                    mPlugInHRB.mSounder.IsSoundAvailable(7006)) maxLayer = 10;
                if (maxLayer > layerIDs.Count) maxLayer = layerIDs.Count;

                for (int i = 0; i < maxLayer; i++)
                {

                    int logLayerID = layerIDs.ItemVal(i);

                    LayerSettings settings;
                    // With no stored dialog list, mStandardSettings from InitializeMembers applies
                    // to every layer; otherwise the row for index i, or row 0 once the rows run
                    // out.
                    if (mListLayerSettings == null)
                    {
                        settings = mStandardSettings;
                    }
                    else
                    {
                        if (mListLayerSettings.Count <= i)
                            settings = mListLayerSettings[0];
                        else
                            settings = mListLayerSettings[i];
                    }
               
                    SetDialogToMember(settings);
                    if (!settings.LayerAdjust)
                    {
                        newTree.BOUGH_InsertNode(outWallID, true, helpTree, logLayerID);
                        continue;
                    }

                    mdBorderAboveFromLayer = 0.0;
                    if (!this.mToRoof && this.mBorderAboveFromLayer)
                        mdBorderAboveFromLayer = TreeHelper.GetAttDouble(helpTree, logLayerID, "SchichtUeOb");

                    if (!this.mWithoutRoof)
                    {
                        changedPolys = null;
                        if (surPolys != null && !StaticHelperMethods.IsEqualTwo(mRoofDisplace, 0.0))
                            changedPolys = GetDisplacedSurPolys(surPolys, mRoofDisplace);
                        if (changedPolys == null) changedPolys = surPolys;
                    }


                    TwoObjsCollection ints = new TwoObjsCollection();
                    TwoObjsCollection topInts = new TwoObjsCollection();

                    VecXYZCollection points = new VecXYZCollection();
                    VecXYZCollection topPoints = new VecXYZCollection();

                    VecXYZ start = null;
                    VecXYZ end = null;

                    double layMoveX = 0.0;
                    double layMoveY = 0.0;
                    double layMoveZ = 0.0;
                    TreeHelper.GetPointMovements(ref layMoveX, ref layMoveY, ref layMoveZ, logLayerID, helpTree);

                    if (!this.mWithoutRoof && changedPolys != null)
                    {
                        for (int k = 0; k < changedPolys.Count; k++)
                        {
                            EqRayCollection rays = this.GetVerticalRayArrayFromLayer(groundPolys.Item(k), logWallID, logLayerID, helpTree, (changedPolys.Count > 1));
                            if (rays == null || rays.Count < 1) continue;
                            start = rays[0].NewP1;
                            end = rays[0].NewP2;

                            VecXYZCollection innerPoints = GetIntersectionWithSurfaceEdge(rays, changedPolys[k].mKey);

                            if (changedPolys[k].mValue != null)
                            {
                                foreach (PolygonW hole in changedPolys[k].mValue)
                                {
                                    VecXYZCollection interSecHole = GetIntersectionWithSurfaceEdge(rays, hole);
                                    if (interSecHole == null) continue;
                                    if (innerPoints == null) innerPoints = new VecXYZCollection();
                                    foreach (VecXYZ p in interSecHole) innerPoints.Add(p);
                                }
                            }


                            this.GetIntersectionPointRayToSurface(rays, changedPolys[k], innerPoints, points, currentBuildSecNiv, (changedPolys.Count > 1));

                            this.GetIntersectionRayToSurface(rays[0], changedPolys[k], topPoints);
                            if (!mToRoof) this.GetIntersectionRayToSurface_Z_Border(rays[0], changedPolys[k], topPoints, currentBuildSecNiv);

                            for (int m = ints.Count; m < points.Count; m++)
                            {
                                KeyValuePair_ test = new KeyValuePair_(k, -1);
                                ints.Add(test);
                            }

                            for (int m = topInts.Count; m < topPoints.Count; m++)
                            {
                                KeyValuePair_ test = new KeyValuePair_(k, -1);
                                topInts.Add(test);
                            }

                        }

                    }
                    else
                    {
                        EqRayCollection rays = this.GetHorizontalRayArrayFromLayer(logWallID, logLayerID, helpTree);
                        if (rays == null || rays.Count < 1) continue;
                        start = rays[0].NewP1;
                        end = rays[0].NewP2;
                    }

                    if (!mToRoof) RemoveHigherLikeBorderAbovePoints(points, currentBuildSecNiv, ints);

                    RemoveLonelyEdgePoints(points, ints);

                    RemoveSamePointsFromCollection(points, ints, true);

                    RemovePointOverAnotherPoint(points, ints);

                    RemoveUnderStartAndEndpointPoints(points, start, end, ints, layMoveZ);

                    EqRayCollection raysUnderLayerpoint = MakeVertRayColFromPoints(points);

                    // Hits above the kept points are added per surface before the marked and
                    // duplicate points are removed, as in the dialog run.
                    if (raysUnderLayerpoint != null && raysUnderLayerpoint.Count > 0)
                    {
                        for (int k = 0; k < changedPolys.Count; k++)
                        {
                            this.GetIntersectionEdgerayToSurface(raysUnderLayerpoint, changedPolys[k], points, currentBuildSecNiv);
                            for (int m = ints.Count; m < points.Count; m++)
                            {
                                KeyValuePair_ test = new KeyValuePair_(k, -1);
                                ints.Add(test);
                            }
                        }
                        
                        if (!mToRoof) RemoveHigherLikeBorderAbovePoints(points, currentBuildSecNiv, ints);

                        RemoveMarkedPoints(points, ints);

                        RemoveSamePointsFromCollection(points, ints, false);

                        RemoveUnderStartAndEndpointPoints(points, start, end, ints, layMoveZ);

                    }


                    foreach (VecXYZ p in points)
                        p.Z -= wall.StartCoordinate.Z;

                    start.Z -= wall.StartCoordinate.Z;
                    end.Z -= wall.StartCoordinate.Z;


                    if (topPoints != null && topPoints.Count > 0)
                    {
                        RemoveSamePointsFromCollection(topPoints, topInts, false);
                        for (int k = 0; k < topPoints.Count; k++)
                        {

                            topPoints[k].Z -= wall.StartCoordinate.Z;
                            points.Add(topPoints[k]);
                            ints.Add(topInts[k]);
                        }
                    }

                    RemovePointOverAnotherPoint(points, ints);
                    RemovePointOverAnotherPoint(points, ints, start);
                    RemovePointOverAnotherPoint(points, ints, end);
                    RemoveSamePointsFromCollection(points, ints, start, layMoveZ);
                    RemoveSamePointsFromCollection(points, ints, end, 0.0);
                    if (points.Count < 1 && mToRoof)
                    {
                        newTree.BOUGH_InsertNode(outWallID, true, helpTree, logLayerID);
                        continue;
                    }

                    double newMoveX;
                    PolygonW outPoly = this.MakeLayerSolidPolygon(points, start, end,
                        layMoveZ, ints, out newMoveX);
                    if (outPoly == null)
                    {
                        newTree.BOUGH_InsertNode(outWallID, false, helpTree, logLayerID);
                        continue;
                    }



                    //----------------------   place the layer into the wall  ----------------------

                    int placedLayerID = this.PlaceLayerPolyIntoWall(outPoly, logLayerID, outWallID,
                        newTree, layMoveY, layMoveX + newMoveX, layMoveZ, helpTree,
                        wallNummer, layerBem, wall);

                    if (newTree.NODE_SetAsCurrent(placedLayerID))
                    {
                        double layArea = outPoly.ComputeArea() / 10000.0;
                        newTree.NODE_AttribSet("Area", layArea.ToString(), true);
                        
                        int layerNum = newTree.NODE_GetWallLayerNumber();
                        int machNum = newTree.NODE_GetMachineNumber();
                        if (machNum == 40001)
                        {
                            AttributeW cntRaehm = newTree.NODE_AttribGet("DachRaehme");
                            if (cntRaehm != null)
                                newTree.NODE_AttribDelete("DachRaehme");
                            newTree.NODE_AttribSet("DachRaehme", this.mCntRaehm.ToString(), true);
                        }
                        this.FindAndInsertTimbers(newTree, helpTree, placedLayerID, logLayerID, layerNum, wallNummer, machNum, layerBem, wall);
                        SawMillCNC.CopyPlugSocketUnits(newTree, placedLayerID, helpTree, logLayerID);
                    }
                }


                if (apertureTree != null && logAperID > 0)
                    this.InsertApertureInWall(newTree, outWallID, apertureTree, logAperID);
                // Only the wall branch's IDs are moved, starting at outWallID, before the node
                // wallID of the passed tree is replaced.
                newTree.MoveIDs(outWallID,tree.GetLastID());
                tree.BOUGH_Replace(wallID, newTree, tree.GetLastID());

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Inserts the aperture in wall.
        /// </summary>
        /// <param name="wallTree">The wall tree.</param>
        /// <param name="wallID">The wall ID.</param>
        /// <param name="aperTree">The aper tree.</param>
        /// <param name="logAperID">The log aper ID.</param>
        private void InsertApertureInWall(NCTreeStructW wallTree, int wallID, NCTreeStructW aperTree, int logAperID)
        {
            try
            {
                // logAperID now names the inserted node in wallTree, which
                // InsertApertureHoleInWallLayers then cuts into the wall's layers.
                logAperID = wallTree.BOUGH_InsertNode(wallID, false, aperTree, logAperID);
                SawMillCNC.InsertApertureHoleInWallLayers(wallTree, wallID, logAperID);
                return;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Gets the surface and hole list.
        /// </summary>
        /// <returns></returns>
        private List<KeyValue<PolygonW,List<PolygonW>>> GetSurfaceAndHoleList(ref PolygonArrayW groundPolys)
        {
            try
            {

                NCTreeStructW tree = this.mPlugInHRB.Raltalia.getNCTreeStruct;
                int storeyID = this.mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                // Surfaces are storey nodes numbered 80399 to 80450; with none, nodes numbered
                // 80221 are used through GetDummySurfaces.
                longArrayW SurIDs = tree.BOUGH_GetTreeIDArray(storeyID,80399,80450);
                if (SurIDs == null || SurIDs.Count < 1)
                {
                    return this.GetDummySurfaces(groundPolys);
                }
                return this.GetSurfaceAndHoleList(tree, SurIDs, ref groundPolys);
            }
            catch (Exception e) 
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// Gets the surface and hole list.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="surIds">The sur ids.</param>
        /// <returns></returns>
        protected List<KeyValue<PolygonW, List<PolygonW>>> GetSurfaceAndHoleList(NCTreeStructW tree, longArrayW surIds, ref PolygonArrayW groundPolys)
        {
            try
            {
                if (groundPolys == null) groundPolys = new PolygonArrayW();

                List<KeyValue<PolygonW, List<PolygonW>>> list =
                    new List<KeyValue<PolygonW, List<PolygonW>>>(surIds.Count);
                for (int i = 0; i < surIds.Count; i++)
                {
                    int surId = surIds.ItemVal(i);
                    if (!tree.NODE_SetAsCurrent(surId)) continue;

                    // Each surface polygon is transformed by its node matrix before edge types are
                    // matched, since InitPolygonWithEdgeTyps compares points with client matrix
                    // origins.
                    PolygonW surface = tree.PLATE_GetPolygon(-1);
                    if (surface == null) continue;
                    Matrix43W temp = tree.NODE_GetCurrentMatrix();
                    surface.Trans(temp);
                    InitPolygonWithEdgeTyps(surface, tree, surId);
                    list.Add(new KeyValue<PolygonW, List<PolygonW>>(surface, new List<PolygonW>()));

                    // Children numbered 80451 are the holes of this surface, transformed the same
                    // way and added to its list.
                    longArrayW inPunchIds = tree.BOUGH_GetTreeIDArray(surId, 80451, 80451);

                    if (inPunchIds != null && inPunchIds.Count > 0)
                    {
                        for (int j = 0; j < inPunchIds.Count; j++)
                        {
                            int punchId = inPunchIds.ItemVal(j);
                            if (!tree.NODE_SetAsCurrent(punchId)) continue;
                            PolygonW innerPunch = tree.PLATE_GetPolygon(-1);
                            temp = tree.NODE_GetCurrentMatrix();
                            innerPunch.Trans(temp);
                            InitPolygonWithEdgeTyps(innerPunch, tree, punchId);
                            
                            // Holes attach to the last added entry, which is this surface because
                            // its outline is added before its holes.
                            list[list.Count - 1].mValue.Add(innerPunch);
                        }
                    }

                    // A copy at Z 0 is appended to groundPolys; GetVerticalRayArrayFromLayer tests
                    // layer end points against it in plan.
                    PolygonW nullSur = this.MakeNullHighPolygonFromSurface(surface);
                    if (nullSur == null) continue;
                    groundPolys.Add(nullSur);
                }
                return list;
            }
            catch (Exception e) 
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// Marks polygon points with types taken from the clients of the surface's outline node
        /// and, for some types, a joint Tag that GetDisplacedSurPolys uses to join displaced
        /// neighbouring surfaces.
        /// </summary>
        private void InitPolygonWithEdgeTyps(PolygonW poly, NCTreeStructW tree, int surfaceID)
        {
            if (!tree.NODE_SetAsCurrent(surfaceID)) return;

            // The outline is the first node numbered 80123 whose direct parent is the surface;
            // without one the polygon keeps its types.
            longArrayW polyIDs = tree.BOUGH_GetTreeIDArray(surfaceID, 80123, 80123);
            if (polyIDs == null || polyIDs.Count < 1) return;

            int outlineID = -1;
            for (int i = 0; i < polyIDs.Count; i++)
            {
                int id = polyIDs.ItemVal(i);
                if (!tree.NODE_SetAsCurrent(id)) continue;
                int parentID = tree.NODE_GetParentID();
                if (parentID == surfaceID)
                {
                    outlineID = id;
                    break;
                }
            }
            if (outlineID == -1) return;
            tree.NODE_SetAsCurrent(outlineID);
            int cntClients = tree.NODE_ClientGetCnt();

            // A client matches the polygon point equal to its matrix origin by IsEqualFour; for
            // example client 80304 at that point gives Typ 4. Each client marks at most one point.
            for (int i = 0; i < cntClients; i++)
            {
                int clientID = tree.NODE_ClientSetAsCurrent(i);
                int machNum = tree.NODE_GetMachineNumber();
                Matrix43W mat = tree.NODE_GetMatrix(clientID);
                VecXYZ vec = new VecXYZ(mat.Get41(), mat.Get42(), mat.Get43());
                for (int j = 0; j < poly.Count; j++)
                {
                    PolyPointW point = poly.Item(j);
                    if (StaticHelperMethods.IsEqualFour(point.X, vec.X) &&
                        StaticHelperMethods.IsEqualFour(point.Y, vec.Y) &&
                        StaticHelperMethods.IsEqualFour(point.Z, vec.Z))
                    {
                        poly.Item(j).Typ = machNum - 80300;
                        // For 80304, 80306 and 80308 the joint ID is stored as Tag only when the
                        // client's X axis points along the edge to the next point, wrapping to
                        // point 0; unit vectors closer than 0.01 count.
                        if (machNum == 80304 || machNum == 80306
                            || machNum == 80308)
                        {
                            VecXYZ axis = new Matrix43(mat).GetXAxis(1.0).Dir;
                            PolyPointW p2;
                            if (j == poly.Count - 1) p2 = poly.Item(0);
                            else p2 = poly.Item(j + 1);
                            VecXYZ line = new VecXYZ(p2.X - point.X,p2.Y - point.Y,p2.Z - point.Z);
                            line.Normalize();

                            if (axis.GetDistanceTo(line) < 0.01)
                                poly.Item(j).Tag = tree.NODE_GetJointID();
                        }
                        break;
                    }
                }
            }

        }


        /// <summary>
        /// Gets the dummy surfaces.
        /// </summary>
        /// <returns></returns>
        private List<KeyValue<PolygonW, List<PolygonW>>> GetDummySurfaces(PolygonArrayW groundPolys)
        {
            try
            {
                // Fallback surfaces are nodes numbered 80221 under the current storey, with a null
                // hole list and no edge types.
                int actStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                NCTreeStructW newTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                longArrayW SurIDs = newTree.BOUGH_GetTreeIDArray(actStoreyID, 80221, 80221);
                
                if (SurIDs == null || SurIDs.Count < 1) return null;

                if (groundPolys == null) groundPolys = new PolygonArrayW();

                int cntSur = SurIDs.Count;
             
                List<KeyValue<PolygonW, List<PolygonW>>> list = new List<KeyValue<PolygonW, List<PolygonW>>>();

                for (int i = 0; i < cntSur; i++)
                {
                    int SurID = SurIDs.ItemVal(i);
                    if (!newTree.NODE_SetAsCurrent(SurID)) continue;

                    PolygonW surface = newTree.PLATE_GetPolygon(-1);
                    Matrix43W ma = newTree.NODE_GetCurrentMatrix();
                    // A missing matrix skips the node; a null polygon throws and the method
                    // returns null.
                    if (ma == null) continue;
                    surface.Trans(ma);
                    list.Add(new KeyValue<PolygonW, List<PolygonW>>(surface,null));
                    PolygonW nullSur = this.MakeNullHighPolygonFromSurface(surface);
                    if (nullSur == null) continue;
                    groundPolys.Add(nullSur);


                }
                if (list.Count < 1)
                    return null;

                return list;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Gets the displaced sur polys.
        /// </summary>
        /// <param name="surPolys">The sur polys.</param>
        /// <param name="displace">The displace.</param>
        /// <returns></returns>
        private List<KeyValue<PolygonW, List<PolygonW>>> GetDisplacedSurPolys(
            List<KeyValue<PolygonW, List<PolygonW>>> surPolys,
            double displace)
        {
            try
            {
                // Returns the input list itself when displace is 0 by IsEqualTwo; on error the
                // input is returned as well.
                if (StaticHelperMethods.IsEqualTwo(displace, 0.0)) return surPolys;
                List<KeyValue<PolygonW, List<PolygonW>>> dispSurPolys = new List<KeyValue<PolygonW, List<PolygonW>>>();
                foreach (KeyValue<PolygonW, List<PolygonW>> surList in surPolys)
                {
                    PolyPointW pt0 = surList.mKey.Item(0);
                    PolyPointW pt1 = surList.mKey.Item(1);
                    
                    // create the normal vector
                    PolyPointW pt2 = surList.mKey.Item(2);
                    // The normal from the first three outline points is turned to point downward
                    // and scaled by displace, so a positive displace moves the surface down.
                    VecXYZ norm = VecXYZ.Cross
                        (new VecXYZ(pt1.X - pt0.X, pt1.Y - pt0.Y, pt1.Z - pt0.Z),
                        new VecXYZ(pt2.X - pt0.X, pt2.Y - pt0.Y, pt2.Z - pt0.Z));

                    norm.Normalize();
                    if (norm.Z > 0.0) norm *= -1.0;
                    norm *= displace;
                    // create the equation of the plane
                    EqPlane plane = new EqPlane(new VecXYZ(pt0.X + norm.X, pt0.Y + norm.Y, pt0.Z + norm.Z), norm);
                    // The vertical line through pt0 meets the offset plane at dispPoint, giving
                    // the vertical shift that equals a perpendicular offset of displace. Example:
                    // a 45 degree slope and displace 10 shift every point down by about 14.14; a
                    // flat surface shifts by exactly 10.
                    VecXYZ dispPoint = plane.Intersection(new VecXYZ(pt0),
                         new VecXYZ(pt0.X, pt0.Y, pt0.Z + 1));

                    PolygonW disPoly = new PolygonW();
                    for (int i = 0; i < surList.mKey.Count; i++)
                    {
                        PolyPointW pt = surList.mKey.Item(i);
                        // Every outline point drops by the same amount, and Typ and Tag are kept
                        // for the joint pass below.
                        PolyPointW newPt = new PolyPointW(pt.X,pt.Y,pt.Z - (pt0.Z - dispPoint.Z),pt.Typ);
                        newPt.Tag = pt.Tag;
                        disPoly.Add(newPt);
                    }

                    KeyValue<PolygonW, List<PolygonW>> list = new KeyValue<PolygonW, List<PolygonW>>(disPoly, new List<PolygonW>());

                    if (surList.mValue != null)
                    {
                        foreach (PolygonW innerPolys in surList.mValue)
                        {
                            PolygonW innPoly = new PolygonW();

                            for (int i = 0; i < innerPolys.Count; i++)
                            {
                                PolyPointW pt = innerPolys.Item(i);
                                // Hole points are shifted by norm.Z and get no Tag, so the joint
                                // pass leaves them alone.
                                innPoly.Add(new PolyPointW(pt.X,pt.Y,pt.Z - norm.Z,pt.Typ));
                            }
                            list.mValue.Add(innPoly);
                        }
                    }


                    dispSurPolys.Add(list);

                }

                // Collects each distinct joint Tag found on the displaced outlines, first without
                // a plane.
                List<KeyValue<int,EqPlane>> dockPlane = new List<KeyValue<int, EqPlane>>();
                for (int i = 0; i < dispSurPolys.Count; i++)
                {
                    PolygonW poly = dispSurPolys[i].mKey;
                    for (int j = 0; j < poly.Count; j++)
                    {
                        if (poly.Item(j).Tag == null) continue;

                        int keyIndex = GetKeyIndexInList(dockPlane,(int)poly.Item(j).Tag);
                        if (keyIndex == -1)
                            dockPlane.Add(new KeyValue<int, EqPlane>((int)poly.Item(j).Tag, null));

                    }
                }

                // For each tag, the first pair of surfaces carrying it has its planes intersected;
                // the dock plane is the vertical plane through that line, with normal (-dy, dx, 0)
                // normalized from the line direction. A line along X gives normal (0, 1, 0).
                for (int i = 0; i < dockPlane.Count; i++)
                {
                    for (int j = 0; j < dispSurPolys.Count; j++)
                    {
                        // Once a tag has a plane, further surfaces are not tried for it.
                        if (dockPlane[i].mValue != null) break;
                        PolygonW poly = dispSurPolys[j].mKey;
                        if (!IsKeyInPolygon(poly, dockPlane[i].mKey)) continue;
                        EqPlane currentPlane = new EqPlane(new VecXYZ(poly.Item(0)),
                            new VecXYZ(poly.Item(1)),new VecXYZ(poly.Item(2)));
                        for (int k = 0; k < dispSurPolys.Count; k++)
                        {
                            if (j == k) continue;
                            PolygonW poly2 = dispSurPolys[k].mKey;
                            if (!IsKeyInPolygon(poly2, dockPlane[i].mKey)) continue;
                            EqPlane checkPlane = new EqPlane(new VecXYZ(poly2.Item(0)),
                                new VecXYZ(poly2.Item(1)), new VecXYZ(poly2.Item(2)));
                            EqRay interSec = EqPlane.GetInterRay(currentPlane, checkPlane);
                            if (interSec != null)
                            {
                                dockPlane[i].mValue = new EqPlane(interSec.Org,
                                    VecXYZ.Normalize(new VecXYZ(- interSec.Dir.Y, interSec.Dir.X, 0.0)));
                                break;
                            }
                        }
                    }
                }


                for (int i = 0; i < dispSurPolys.Count; i++)
                {
                    PolygonW poly = dispSurPolys[i].mKey;
                    PolygonW newPoly = new PolygonW();

                    for (int j = 0; j < poly.Count; j++)
                    {
                        PolyPointW point = poly.Item(j);
                        // The copy takes Tag, so the tag test below finds the joint points.
                        PolyPointW copyPt = new PolyPointW(point.X,point.Y,point.Z,point.Typ);
                        copyPt.Tag = point.Tag;
                        newPoly.Add(copyPt);
                    }
                    // For each tagged point j, the point is moved along the line to its
                    // predecessor onto the dock plane, and point j+1 along the line to j+2; the
                    // lines come from the unchanged poly. Both ends of the tagged edge thus reach
                    // the plane where neighbouring displaced surfaces meet.
                    for (int j = 0; j < newPoly.Count; j++)
                    {
                        PolyPointW point = newPoly.Item(j);
                        if (point.Tag == null) continue;
                        int keyIndex = GetKeyIndexInList(dockPlane, (int)point.Tag); 
                        EqPlane plane = dockPlane[keyIndex].mValue;
                        PolyPointW p1;
                        if (j == 0) p1 = poly.Item(poly.Count - 1);
                        else p1 = poly.Item(j - 1);  

                        EqRay ray = new EqRay(true,point,p1,null);
                        VecXYZ intPoint = ray.InterSection(plane);
                        newPoly.Item(j).X = intPoint.X;
                        newPoly.Item(j).Y = intPoint.Y;
                        newPoly.Item(j).Z = intPoint.Z;

                        int p2;
                        if (j == poly.Count - 1) p2 = 0;
                        else p2 = j + 1;
                        int p3;
                        if (p2 == poly.Count - 1) p3 = 0;
                        else p3 = p2 + 1;

                        ray = new EqRay(true, poly.Item(p2), poly.Item(p3), null);
                        intPoint = ray.InterSection(plane);
                        newPoly.Item(p2).X = intPoint.X;
                        newPoly.Item(p2).Y = intPoint.Y;
                        newPoly.Item(p2).Z = intPoint.Z;


                    }
                    dispSurPolys[i].mKey = newPoly;
                }


                return dispSurPolys;

            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return surPolys;
            }
        }


        /// <summary>
        /// Determines whether [is key in polygon] [the specified poly].
        /// </summary>
        /// <param name="poly">The poly.</param>
        /// <param name="key">The key.</param>
        /// <returns>
        /// 	<c>true</c> if [is key in polygon] [the specified poly]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsKeyInPolygon(PolygonW poly,int key)
        {
            try
            {
                // True when any point's Tag equals key; untagged points are skipped.
                for (int i = 0; i < poly.Count; i++)
                {
                    if (poly.Item(i).Tag == null) continue;
                    
                    if ((int)poly.Item(i).Tag == key) return true;

                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Gets the index of the key in list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="test">The test.</param>
        /// <returns></returns>
        private int GetKeyIndexInList(List<KeyValue<int, EqPlane>> list, int test)
        {
            try
            {
                // Index of the first entry with that key, or -1 when none or the list is null.
                if (list == null) return -1;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].mKey == test) return i;
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            return -1;
        }

        /// <summary>
        /// Makes the null high polygon.
        /// </summary>
        /// <param name="sur">The sur.</param>
        /// <returns></returns>
        private PolygonW MakeNullHighPolygonFromSurface(PolygonW sur)
        {
            try
            {
                // The plan copy keeps X, Y and Typ, sets Z to 0 and does not copy Tag.
                if (sur == null) return null;
                PolygonW poly = new PolygonW();
                int cntPoint = sur.Count;
                for (int i = 0; i < cntPoint; i++)
                {
                    PolyPointW pt = new PolyPointW();
                    pt.X = sur.Item(i).X;
                    pt.Y = sur.Item(i).Y;
                    pt.Z = 0.0;
                    pt.Typ = sur.Item(i).Typ;
                    poly.Add(pt);
                }
                return poly;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Makes the layer solid polygon.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="layerStart">The layer start.</param>
        /// <param name="layerEnd">The layer end.</param>
        /// <param name="moveZ">The move Z.</param>
        /// <param name="ints">The ints.</param>
        /// <param name="newMoveX">New move X.</param>
        /// <returns></returns>
        private PolygonW MakeLayerSolidPolygon(VecXYZCollection points,
            VecXYZ layerStart, VecXYZ layerEnd, double moveZ, TwoObjsCollection ints, out double newMoveX)
        {
            try
            {
                newMoveX = 0.0;
                PolygonW outPoly = new PolygonW();

                // Points become (distance from start, Z) pairs sorted by distance; the two flags
                // then record whether the outline must begin or end away from the layer corners.
                VecXYZCollection sortPoints = SwapPolygonPoints(points, layerStart, layerEnd, ints);
                SetStartEndPointBoolMember(sortPoints, layerStart, layerEnd);
                // No point: a quadrilateral from the layer base up to border height. Example:
                // length 400, start and end Z 0, mBorderAbove 250, moveZ 0 give (0,250),
                // (400,250), (400,0), (0,0).
                if (sortPoints.Count < 1 || (!this.mToRoof && sortPoints.Count < 1))
                {
                    PolyPointW pt0 = new PolyPointW();
                    pt0.X = 0.0;
                    pt0.Y = this.mBorderAbove - moveZ + mdBorderAboveFromLayer;
                    pt0.Z = 0.0;
                    outPoly.Add(pt0);

                    double distance = VecXYZ.GetDistanceXY(layerStart, layerEnd);

                    PolyPointW pt1 = new PolyPointW();
                    pt1.X = distance;
                    pt1.Y = this.mBorderAbove - moveZ + mdBorderAboveFromLayer;
                    pt1.Z = 0.0;
                    outPoly.Add(pt1);

                    PolyPointW pt2 = new PolyPointW();
                    pt2.X = distance;
                    pt2.Y = layerEnd.Z;
                    pt2.Z = 0.0;
                    outPoly.Add(pt2);

                    PolyPointW pt3 = new PolyPointW();
                    pt3.X = 0.0;
                    pt3.Y = layerStart.Z;
                    pt3.Z = 0.0;
                    outPoly.Add(pt3);

                    return outPoly;
                }
                else if (sortPoints.Count > 0 && !this.mNewEndPoint && !this.mNewStartPoint)
                {
                    // Points at (0, start.Z) or (length, end.Z) duplicate a corner and are
                    // dropped; the rest follow by distance and the corners close the outline from
                    // end back to start. Example: length 400, points (0,300), (200,400),
                    // (400,300), base 0 give (0,300), (200,400), (400,300), (400,0), (0,0).
                    double distance = VecXYZ.GetDistanceXY(layerStart, layerEnd);
                    if (StaticHelperMethods.IsEqualTwo(0.0, sortPoints[0].X) && 
                        StaticHelperMethods.IsEqualTwo(layerStart.Z, sortPoints[0].Z))
                        sortPoints.RemoveAt(0);

                    if (StaticHelperMethods.IsEqualTwo(distance, sortPoints[sortPoints.Count - 1].X) && 
                        StaticHelperMethods.IsEqualTwo(layerEnd.Z, sortPoints[sortPoints.Count - 1].Z))
                        sortPoints.RemoveAt(sortPoints.Count - 1);

                    for (int i = 0; i < sortPoints.Count; i++)
                    {
                        // Points whose X rounds below 0 or lies beyond the layer length are left
                        // out.
                        if (Math.Round(sortPoints[i].X, 2) >= 0 && IsSmallerThanEndpointInLayer(distance,sortPoints[i].X))
                        {
                            PolyPointW pt = new PolyPointW();
                            pt.X = sortPoints[i].X;
                            pt.Y = sortPoints[i].Z;
                            pt.Z = 0.0;
                            outPoly.Add(pt);
                        }
                        if (1 + i == sortPoints.Count)
                        {
                            PolyPointW pt1 = new PolyPointW();
                            pt1.X = 0.0;
                            pt1.Y = layerStart.Z;
                            pt1.Z = 0.0;

                            PolyPointW pt2 = new PolyPointW();
                            pt2.X = distance;
                            pt2.Y = layerEnd.Z;
                            pt2.Z = 0.0;

                            outPoly.Add(pt2);
                            outPoly.Add(pt1);
                        }
                    }
                }
                else
                {
                    // Here one or both ends begin at a point at base height away from the corner;
                    // the base runs at Y 0 and X values shift so the outline starts at the new
                    // start. Example: length 400, first point (30, start height) give newMoveX 30,
                    // X values minus 30, end corner at 370.
                    PolyPointW pt3 = new PolyPointW();
                    pt3.X = 0.0;
                    pt3.Y = 0.0;
                    pt3.Z = 0.0;

                    double distance = VecXYZ.GetDistanceXY(layerStart, layerEnd);

                    PolyPointW pt4 = new PolyPointW();
                    pt4.X = distance;
                    pt4.Y = 0.0;
                    pt4.Z = 0.0;

              

                    for (int i = 0; i < sortPoints.Count; i++)
                    {
                        if (i == 0 && this.mNewStartPoint)
                        {
                            // The first point only sets the shift and is not added; the closing
                            // corner (0,0) takes its place.
                            newMoveX = sortPoints[0].X;
                        }
                        else if (i + 1 == sortPoints.Count && this.mNewEndPoint)
                        {
                        }
                        else
                        {
                            if (Math.Round(sortPoints[i].X, 2) >= 0 && IsSmallerThanEndpointInLayer(distance, sortPoints[i].X))
                            {
                                PolyPointW pt = new PolyPointW();
                                pt.X = sortPoints[i].X - newMoveX;
                                pt.Y = sortPoints[i].Z;
                                pt.Z = 0.0;
                                outPoly.Add(pt);
                            }
                        }
                        if (1 + i == sortPoints.Count)
                        {
                            // With mNewEndPoint the last point is skipped above, and the outline
                            // turns down at its X to Y 0.
                            if (this.mNewEndPoint)
                            {
                                PolyPointW pt0 = new PolyPointW();
                                pt0.X = sortPoints[sortPoints.Count - 1].X - newMoveX;
                                pt0.Y = 0.0;
                                pt0.Z = 0.0;
                                outPoly.Add(pt0);
                            }
                            else
                            {
                                pt4.X -= newMoveX;
                                outPoly.Add(pt4);
                            }
                            outPoly.Add(pt3);

                        }

                    }
                }

                // Outlines with area under 0.01 give null, which makes the caller keep the
                // original layer.
                if (outPoly.ComputeArea() < 0.01) return null;
                outPoly.CheckPointAligning();
                StaticHelperMethods.AnalysePolygonEdges(outPoly, true, false);
                return outPoly;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                newMoveX = 0.0;
                return null;
            }
        }

        /// <summary>
        /// Determines whether [is smaller than endpoint in layer] [the specified length].
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="dX">The d X.</param>
        /// <returns>
        /// 	<c>true</c> if [is smaller than endpoint in layer] [the specified length]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsSmallerThanEndpointInLayer(double length, double dX)
        {
            // True for dX up to length; a dX slightly beyond counts when IsEqualTwo treats the
            // difference as 0. With length 400, dX 399 is true and dX 410 false.
            double dif = length - dX;
            if (dif > 0) return true;
            return StaticHelperMethods.IsEqualTwo(0.0, Math.Abs(dif));
        }


        /// <summary>
        /// Swaps the polygon points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="ints">The ints.</param>
        /// <returns></returns>
        private VecXYZCollection SwapPolygonPoints(VecXYZCollection points,
            VecXYZ start, VecXYZ end, TwoObjsCollection ints)
        {
            try
            {
                VecXYZCollection outPoints = new VecXYZCollection();
                // Each point becomes (plan distance from start, same Z) with its iFlag; the bubble
                // sort by distance swaps the ints entries in step so tags stay with their points.
                // The entries must hold boxed ints because of the casts.
                if (points != null && points.Count > 1)
                {
                    #region sort points

                    for (int i = 0; i < points.Count; i++)
                    {
                        VecXYZ pt = new VecXYZ();
                        pt.X = VecXYZ.GetDistanceXY(start,points[i]);
                        pt.iFlag = points[i].iFlag;
                        pt.Z = points[i].Z;
                        outPoints.Add(pt);
                    }

                    
                    int cnt = outPoints.Count;
                    VecXYZ temp = new VecXYZ();
                    int tempK = -1;
                    int tempL = -1;
                    for (int j = 0; j < cnt; j++)
                    {
                        for (int i = 0; i < cnt - 1 - j; i++)
                        {
                            if (outPoints[i].X > outPoints[i + 1].X)
                            {
                                temp = outPoints[i];
                                outPoints[i] = outPoints[i + 1];
                                outPoints[i + 1] = temp;

                                tempK = (int)ints[i].mKeyObj;
                                tempL = (int)ints[i].mValueObj;
                                ints[i].mKeyObj = (int)ints[i + 1].mKeyObj;
                                ints[i].mValueObj = (int)ints[i + 1].mValueObj;
                                ints[i + 1].mKeyObj = tempK;
                                ints[i + 1].mValueObj = tempL;
                            }
                        }
                    }
                    #endregion
                }
                else if (points != null && points.Count == 1)
                {
                    // A single point is returned without the ordering checks below.
                    VecXYZ pt = new VecXYZ();
                    pt.X = VecXYZ.GetDistanceXY(start, points[0]);
                    pt.Z = points[0].Z;
                    pt.iFlag = points[0].iFlag;
                    outPoints.Add(pt);
                    return outPoints;
                }
                // For an empty input the checks return at once and an empty collection comes back.
                CheckPointSort(outPoints, ints);
                CheckPointSortRidge(outPoints,ints);
                return outPoints;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Checks the point sort.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="ints">The ints.</param>
        private void CheckPointSort(VecXYZCollection points, TwoObjsCollection ints)
        {
            try
            {
                // Among points flagged 1, 11 or 12, one whose surface tags match neither neighbour
                // is swapped toward a point two places away on the same surface, keeping one
                // surface's points together. Example: keys 0, 1, 0 with the first flagged 1 become
                // 1, 0, 0.
                if (points == null || points.Count < 2 || ints == null) return;
                int cnt = ints.Count;
                for (int i = 0; i < cnt; i++)
                {
                    // The loop stops one before the end because each step compares an entry with
                    // the next.
                    if (i >= cnt - 1) return;
                    if (points[i].iFlag != 1 &&
                        points[i].iFlag != 11 && points[i].iFlag != 12) continue;
                        
                    if ((int)ints[i].mKeyObj != (int)ints[i + 1].mKeyObj
                        && ((int)ints[i].mKeyObj != (int)ints[i + 1].mValueObj
                        || (int)ints[i + 1].mValueObj == -1))
                    {
                        if (i > 0 && ((int)ints[i].mKeyObj == (int)ints[i - 1].mKeyObj
                        || ((int)ints[i].mKeyObj == (int)ints[i - 1].mValueObj
                        && (int)ints[i - 1].mValueObj != -1))) continue;
                        if (i + 2 >= cnt) return;
                        if ((int)ints[i].mKeyObj == (int)ints[i + 2].mKeyObj
                            || ((int)ints[i].mKeyObj == (int)ints[i + 2].mValueObj) && (int)ints[i + 2].mValueObj != -1)
                        {
                            int tempk;
                            int templ;
                            tempk = (int)ints[i].mKeyObj;
                            templ = (int)ints[i].mValueObj;
                            ints[i].mKeyObj = (int)ints[i + 1].mKeyObj;
                            ints[i].mValueObj = (int)ints[i + 1].mValueObj;
                            ints[i + 1].mKeyObj = tempk;
                            ints[i + 1].mValueObj = templ;

                            VecXYZ p = points[i];
                            points[i] = points[i + 1];
                            points[i + 1] = p;
                        }
                        else if ( i - 2 >= 0 && ((int)ints[i].mKeyObj == (int)ints[i - 2].mKeyObj
                        || ((int)ints[i].mKeyObj == (int)ints[i - 2].mValueObj) && (int)ints[i - 2].mValueObj != -1))
                        {
                            int tempk;
                            int templ;
                            tempk = (int)ints[i].mKeyObj;
                            templ = (int)ints[i].mValueObj;
                            ints[i].mKeyObj = (int)ints[i - 1].mKeyObj;
                            ints[i].mValueObj = (int)ints[i - 1].mValueObj;
                            ints[i - 1].mKeyObj = tempk;
                            ints[i - 1].mValueObj = templ;

                            VecXYZ p = points[i];
                            points[i] = points[i - 1];
                            points[i - 1] = p;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Keeps flag-3 points in pairs: when two flag-3 points have one point between them, that
        /// middle point is removed with its tag. Example: flags 3, 5, 3 become 3, 3, and scanning
        /// skips past the pair.
        /// </summary>
        private void CheckPointSortRidge(VecXYZCollection points, TwoObjsCollection ints)
        {
            try
            {
                if (points == null || points.Count < 3 || ints == null) return;
                int cnt = points.Count - 2; 
                for (int i = 0; i < cnt; i++)
                {
                    if (points[i].iFlag != 3) continue;
                    // An adjacent flag-3 pair is stepped over as a whole.
                    if (points[i + 1].iFlag == 3)
                        i += 1;
                    else if (points[i + 2].iFlag == 3)
                    {
                        int tempk;
                        int templ;
                        tempk = (int)ints[i].mKeyObj;
                        templ = (int)ints[i].mValueObj;
                        ints[i].mKeyObj = (int)ints[i + 1].mKeyObj;
                        ints[i].mValueObj = (int)ints[i + 1].mValueObj;
                        ints[i + 1].mKeyObj = tempk;
                        ints[i + 1].mValueObj = templ;

                        VecXYZ p = points[i];
                        points[i] = points[i + 1];
                        points[i + 1] = p;
                        points.RemoveAt(i);
                        ints.RemoveAt(i);
                        cnt--;
                        i++;
                    }
                    i++;
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

        }


        /// <summary>
        /// Places the layer poly into wall.
        /// </summary>
        /// <param name="poly">The poly.</param>
        /// <param name="layerID">The layer ID.</param>
        /// <param name="newWallID">The new wall ID.</param>
        /// <param name="wallTree">The wall tree.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="moveX">The move X.</param>
        /// <param name="moveZ">The move Z.</param>
        /// <param name="wallPufferTree">The wall puffer tree.</param>
        /// <param name="layernumber">The layernumber.</param>
        /// <param name="layerName">Name of the layer.</param>
        /// <param name="wall">The wall.</param>
        /// <returns></returns>
        private int PlaceLayerPolyIntoWall(PolygonW poly, int layerID, int newWallID, NCTreeStructW wallTree,
            double offset, double moveX, double moveZ, NCTreeStructW wallPufferTree, int layernumber, 
            string layerName, HRBWall wall)
        {
            try
            {
                // Layer properties come from the old layer in wallPufferTree; the new plate is
                // created under newWallID in wallTree at (moveX, offset, moveZ) through
                // WallFactory.MakeMatrix. Returns -1 when a node or the component cannot be
                // selected, and the caller then skips attributes and timbers.
                if (!wallPufferTree.NODE_SetAsCurrent(layerID)) return -1;

                int wallLayerNumber = wallPufferTree.NODE_GetWallLayerNumber();
                int machineNumber = wallPufferTree.NODE_GetMachineNumber();
                string plateName = wallPufferTree.NODE_GetName();
                double plateThickness = wallPufferTree.PLATE_GetThickness(-1);
                wallTree.SetPlacingTyp(true);
                if (wallTree.NODE_SelectComponent("LAYER_PLATE"))
                {
                    if (!wallTree.NODE_SetAsCurrent(newWallID)) return -1;
                    // For machine number 40007 the polygon's Flag is set to 1 before the plate is
                    // created.
                    if (machineNumber == 40007) poly.Flag = 1;
                    int LayerPlateId = wallTree.PLATE_Create(plateName, poly, machineNumber, plateThickness,
                               WallFactory.MakeMatrix(moveX, offset, moveZ, machineNumber));

                    if (wallTree.NODE_SetAsCurrent(LayerPlateId))
                    {
                        if (layernumber >= 0) wallTree.NODE_SetLayerNumber(layernumber);
                        if (layerName != null) 
                            wallTree.NODE_AttribSet("Bem", layerName, true);
                        wallTree.NODE_SetWallLayerNumber(wallLayerNumber);
                        wallTree.NODE_SetMachineNumber(machineNumber);

                        // wall.myLayers is indexed by wall layer number minus one, so that number
                        // must be at least 1. Material layers get "Material" and "VisuMat"; others
                        // get an edge colour from their layer type.
                        if (wall.myLayers[wallLayerNumber - 1].LayerTyp == VelveRix.IHrbWall.eILayerTypes.HRBWALLLAYTYP_MATERIAL)
                        {
                            wallTree.NODE_AttribSet("Material", wall.myLayers[wallLayerNumber - 1].mMatName, true);
                            wallTree.NODE_AttribSet("VisuMat", "Standard", false);
                        }
                        else
                        {
                            WallFactory.SetSolidEdgeColor(wallTree, null, wall.myLayers[wallLayerNumber - 1].LayerTyp);
                        }
                        WallFactory.SetLayerAttrib(wall.myLayers[wallLayerNumber - 1],LayerPlateId, wallTree);

                        return LayerPlateId;
                    }
                }
                return -1;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return -1;
            }
        }

        /// <summary>
        /// Gets the ray list from layer.
        /// </summary>
        /// <param name="poly">The poly.</param>
        /// <param name="wallID">The wall ID.</param>
        /// <param name="layerID">The layer ID.</param>
        /// <param name="tree">The tree.</param>
        /// <param name="checkPointInsidePolygon">if set to <c>true</c> [check point inside polygon].</param>
        /// <returns></returns>
        private EqRayCollection GetVerticalRayArrayFromLayer(PolygonW poly, int wallID, int layerID, NCTreeStructW tree,
            bool checkPointInsidePolygon)
        {
            try
            {
                // Result: index 0 the horizontal layer line, then vertical rays at its start and
                // end, each only when that point lies in poly in plan with tolerance 0.01 or the
                // check is off. With the check off both are added.
                if (poly == null || poly.Count < 1) return null;

                EqRayCollection rays = new EqRayCollection();
                rays = this.GetHorizontalRayArrayFromLayer(wallID, layerID, tree);
                if (rays == null || rays.Count < 1) return null;

                // Example with the check on and only the end inside: the list holds the line and
                // one vertical ray at the end, at index 1.
                if (poly.IsPointInsideWB(rays[0].Org.X, rays[0].Org.Y, 0.01,true) || !checkPointInsidePolygon)
                {
                    rays.Add(MakeVerticalRayFromPoint(rays[0].Org));
                }
                
                VecXYZ pt2 = rays[0].NewP2;

                if (poly.IsPointInsideWB(pt2.X, pt2.Y, 0.01,true) || !checkPointInsidePolygon)
                {
                    rays.Add(MakeVerticalRayFromPoint(pt2));
                }
                return rays;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Gets the ray list from layer.
        /// </summary>
        /// <param name="wallID">The wall ID.</param>
        /// <param name="layerID">The layer ID.</param>
        /// <param name="tree">The tree.</param>
        /// <returns></returns>
        private EqRayCollection GetHorizontalRayArrayFromLayer(int wallID, int layerID, NCTreeStructW tree)
        {
            try
            {
                EqRayCollection rays = new EqRayCollection();
                // The line runs between the layer's outside points; mLayerInside moves it parallel
                // by minus the layer's plate thickness.
                EqRay ray = this.mTimberFinder.GetLayerOutsidePoints(layerID,wallID, tree);
                
                if (mLayerInside)
                {
                    EqRay moveRay = EqRay.MoveParallelXY(ray.Org, ray.Dir, -tree.PLATE_GetThickness(layerID));
                    ray = moveRay;
                }
                rays.Add(ray);
                return rays;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Makes the vertical ray from point.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns></returns>
        private EqRay MakeVerticalRayFromPoint(VecXYZ p)
        {
            try
            {
                if (p == null) return null;
                // Vertical because the X and Y components are zero.
                EqRay ray = new EqRay(p.X, p.Y, p.Z, 0.0, 0.0, p.Z + 10000.0);
                return ray;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Makes the vert ray col from points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns></returns>
        private EqRayCollection MakeVertRayColFromPoints(VecXYZCollection points)
        {
            try
            {
                if (points == null || points.Count < 1) return null;

                EqRayCollection rayCol = new EqRayCollection();
                int cnt = points.Count;
                for (int i = 0; i < cnt; i++)
                {
                    // Only flags 1, 11, 6, 7, 12, 110, 3 and 4 produce rays; others are not tested
                    // for covering surfaces. Each ray points up with direction (0,0,1000).
                    if (points[i].iFlag != 1 && points[i].iFlag != 11
                        && points[i].iFlag != 6 && points[i].iFlag != 7 && 
                        points[i].iFlag != 12 && points[i].iFlag != 110 &&
                        points[i].iFlag != 3 && points[i].iFlag != 4) continue;

                    EqRay ray = new EqRay(false, points[i], new VecXYZ(0.0,0.0,1000.0));
                    ray.Tag = points[i].iFlag;
                    rayCol.Add(ray);
                }
                return rayCol;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }


        /// <summary>
        /// Gets the intersection.
        /// </summary>
        /// <param name="rays">The plane points.</param>
        /// <param name="surface">The layer list.</param>
        /// <param name="groundpointsInLayer">The ground points in the layer.</param>
        /// <param name="points">The points.</param>
        /// <param name="buildSecNiv">The building section level.</param>
        /// <param name="checkPointInsideSurface">if set to <c>true</c> [check point inside surface].</param>
        private void GetIntersectionPointRayToSurface(EqRayCollection rays,
            KeyValue<PolygonW,List<PolygonW>> surface, VecXYZCollection groundpointsInLayer,
            VecXYZCollection points, double buildSecNiv, bool checkPointInsideSurface)
        {
            try
            {
                if (surface == null) return;
                PolygonW poly = surface.mKey;
                // The surface plane comes from the first three outline points, so the outline is
                // treated as planar.
                if (poly == null || poly.Count < 3) return;
                VecXYZCollection inter = new VecXYZCollection();

                VecXYZ x1 = new VecXYZ();
                VecXYZ x2 = new VecXYZ();
                VecXYZ x3 = new VecXYZ();

                for (int i = 0; i < 3; i++)
                {
                    if (i == 0) { x1.X = poly.Item(i).X; x1.Y = poly.Item(i).Y; x1.Z = poly.Item(i).Z; }
                    if (i == 1) { x2.X = poly.Item(i).X; x2.Y = poly.Item(i).Y; x2.Z = poly.Item(i).Z; }
                    if (i == 2) { x3.X = poly.Item(i).X; x3.Y = poly.Item(i).Y; x3.Z = poly.Item(i).Z; }
                }
                if (rays != null)
                {
                    // Starts at index 1 to skip the horizontal line; a vertical ray whose hit lies
                    // within 0.1 of its own origin adds nothing.
                    for (int i = 1; i < rays.Count; i++)
                    {
                        VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3, rays[i],true);
                        if (interSec == null) continue;
                        if (StaticHelperMethods.AreTheSamePoints(rays[i].Org, interSec,true,0.1)) continue;
                        SetPointBorderAboveHeight(interSec, buildSecNiv);
                        inter.Add(interSec);
                    }
                }

                // When capping, the layer line is lifted to cap height; where it meets the plane
                // within its own segment a point flagged 110 is added, likewise for a ray starting
                // at NewP2 with the same direction. The temporary Z swap tests at the line's exact
                // height; the stored point keeps the plane's Z.
                if (!this.mToRoof) 
                {
                    EqRay ray = new EqRay(rays[0].Org.X, rays[0].Org.Y, buildSecNiv + this.mBorderAbove + this.mdBorderAboveFromLayer,
                        rays[0].Dir.X, rays[0].Dir.Y, rays[0].Dir.Z);
                    VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3, ray,true);
                    if (interSec != null)
                    {
                        double tmp = interSec.Z;
                        interSec.Z = ray.Org.Z;
                        if (ray.IsPointOn(interSec, 0.001))
                        {
                            interSec.iFlag = 110;
                            inter.Add(interSec);
                        }
                        interSec.Z = tmp;
                    }
                    
                    VecXYZ p2 = ray.NewP2;
                    EqRay revRay = new EqRay(false, p2, ray.Dir);
                    VecXYZ interSec2 = this.ComputeIntersectionPoint(x1, x2, x3, revRay,true);
                    if (interSec2 != null)
                    {
                        double tmp = interSec2.Z;
                        interSec2.Z = ray.Org.Z;
                        if (ray.IsPointOn(interSec2, 0.001))
                        {
                            interSec2.iFlag = 110;
                            inter.Add(interSec2);
                        }
                        interSec2.Z = tmp;
                    }   
                }

                // Edge-crossing points get the plane height above them and keep their edge flag.
                if (groundpointsInLayer != null)
                {
                    for (int i = 0; i < groundpointsInLayer.Count; i++)
                    {
                        VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3,
                            new EqRay(groundpointsInLayer[i].X, groundpointsInLayer[i].Y, groundpointsInLayer[i].Z, 0.0,
                            0.0, 1000), true);
                        if (interSec == null) continue;
                        interSec.iFlag = groundpointsInLayer[i].iFlag;
                        SetPointBorderAboveHeight(interSec, buildSecNiv);
                        inter.Add(interSec);
                    }
                }

                // With several surfaces, points outside the outline or inside a hole are dropped,
                // except flags 1 to 12.
                if (checkPointInsideSurface)
                {
                    RemoveOuterFromSurfacePoints(inter, poly);
                    if (surface.mValue != null)
                    {
                        foreach (PolygonW innerPoly in surface.mValue)
                            RemoveInnerFromHolePoints(inter, innerPoly);
                    }
                }

                for (int i = 0; i < inter.Count; i++)
                {
                    points.Add(inter[i]);
                }

            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Sets the point border above height.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="buildSecNiveau"></param>
        private void SetPointBorderAboveHeight(VecXYZ p, double buildSecNiveau)
        {
            // Acts only when mToRoof is false; points above the cap are lowered to it. With cap
            // 550, Z 600 becomes 550 and Z 500 stays.
            if (p == null || this.mToRoof) return;
            if (p.Z > this.mBorderAbove + buildSecNiveau + this.mdBorderAboveFromLayer)
            {
                p.Z = this.mBorderAbove + buildSecNiveau + this.mdBorderAboveFromLayer;
            }
          
        }


        /// <summary>
        /// Gets the intersection edgeray to surface.
        /// </summary>
        /// <param name="rays">The rays.</param>
        /// <param name="surface">The surface.</param>
        /// <param name="points">The points.</param>
        /// <param name="buildSecNiv">The building section level.</param>
        private void GetIntersectionEdgerayToSurface(EqRayCollection rays, KeyValue<PolygonW, List<PolygonW>> surface,
            VecXYZCollection points, double buildSecNiv)
        {
            try
            {

               
                if (surface == null) return;
                PolygonW poly = surface.mKey;
                // Each vertical ray from a kept point is tested against this surface: a hit at the
                // point copies the ray's flag onto it; a hit above a point flagged 6, 7 or 110
                // inside the outline marks that point 120; other hits are capped and added.
                if (poly != null && poly.Count >= 3 && rays != null && rays.Count >= 1)
                {
                    VecXYZCollection inter = new VecXYZCollection();

                    VecXYZ x1 = new VecXYZ(poly.Item(0));
                    VecXYZ x2 = new VecXYZ(poly.Item(1));
                    VecXYZ x3 = new VecXYZ(poly.Item(2));

                    for (int i = 0; i < rays.Count; i++)
                    {
                        VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3, rays[i],true);
                        if (interSec == null) continue;

                        if (StaticHelperMethods.AreTheSamePoints(rays[i].Org, interSec,true,0.1))
                        {

                            foreach (VecXYZ p in points)
                            {
                                if (StaticHelperMethods.AreTheSamePoints(interSec, p, true, 0.1))
                                {
                                    p.iFlag = (int)rays[i].Tag;
                                    break;
                                }
                            }

                            continue;
                        }
                        if ((int)rays[i].Tag == 6 || (int)rays[i].Tag == 7 || (int)rays[i].Tag == 110)
                        {

                            if (!poly.IsPointInside(interSec.X, interSec.Y, 0.01, true)) continue;

                            // NewP1 is the ray's origin point, matched against points within 0.1.
                            VecXYZ p = rays[i].NewP1;
                            for (int j = 0; j < points.Count; j++)
                            {
                                if (StaticHelperMethods.AreTheSamePoints(p, points[j], true, 0.1))
                                {
                                    points[j].iFlag = 120; break;
                                }
                            }

                            continue;
                        }

                        if (!this.mToRoof)
                        {
                            if (interSec.Z > this.mBorderAbove + buildSecNiv + this.mdBorderAboveFromLayer)
                            {
                                interSec.Z = this.mBorderAbove + buildSecNiv + this.mdBorderAboveFromLayer;
                            }
                        }

                        inter.Add(interSec);


                    }

                    // New hits outside the outline or inside holes are discarded before they join
                    // points.
                    RemoveOuterFromSurfacePoints(inter, poly);
                    if (surface.mValue != null)
                    {
                        foreach (PolygonW innerPoly in surface.mValue)
                            RemoveInnerFromHolePoints(inter, innerPoly);
                    }

                    for (int i = 0; i < inter.Count; i++)
                    {
                        points.Add(inter[i]);
                    }
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Gets the intersection ray to surface.
        /// </summary>
        /// <param name="ray">The rays.</param>
        /// <param name="surface">The surface.</param>
        /// <param name="points">The points.</param>
        private void GetIntersectionRayToSurface(EqRay ray, 
            KeyValue<PolygonW,List<PolygonW>> surface, VecXYZCollection points)
        {
            try
            {
                // Adds at most one point: the layer line's hit on the surface plane, only when it
                // lies on the line within 0.01, inside the outline and not in a hole.
                if (surface == null) return;
                PolygonW poly = surface.mKey;
                if (poly != null && poly.Count >= 3 && ray != null)
                {
                    VecXYZCollection inter = new VecXYZCollection();

                    VecXYZ x1 = new VecXYZ(poly.Item(0));
                    VecXYZ x2 = new VecXYZ(poly.Item(1));
                    VecXYZ x3 = new VecXYZ(poly.Item(2));

                    VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3, ray, false);
                    if (interSec == null) return;
                    if (!ray.IsPointOn(interSec, 0.01)) return;

                    inter.Add(interSec);

                    RemoveOuterFromSurfacePoints(inter, poly);
                    if (surface.mValue != null)
                    {
                        foreach (PolygonW innerPoly in surface.mValue)
                            RemoveInnerFromHolePoints(inter, innerPoly);
                    }

                    if (inter.Count < 1) return;

                    points.Add(inter[0]);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Gets the intersection ray to surface_ Z_ border.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="surface">The surface.</param>
        /// <param name="points">The points.</param>
        /// <param name="buildSecNiveau"></param>
        private void GetIntersectionRayToSurface_Z_Border(EqRay ray, KeyValue<PolygonW, List<PolygonW>> surface,
            VecXYZCollection points,double buildSecNiveau)
        {
            try
            {
                if (surface == null) return;
                PolygonW poly = surface.mKey;
                if (poly != null && poly.Count >= 3 && ray != null)
                {
                    VecXYZCollection inter = new VecXYZCollection();

                    VecXYZ x1 = new VecXYZ(poly.Item(0));
                    VecXYZ x2 = new VecXYZ(poly.Item(1));
                    VecXYZ x3 = new VecXYZ(poly.Item(2));
                    // Same test with the line lifted to cap height, so a surface crossing that
                    // height along the layer yields a top point.
                    EqRay ray2 = new EqRay(false,new VecXYZ(ray.Org.X,ray.Org.Y,
                        buildSecNiveau + this.mBorderAbove + this.mdBorderAboveFromLayer), ray.Dir);

                    VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3, ray2, false);
                    if (interSec == null) return;
                    if (!ray2.IsPointOn(interSec, 0.01)) return;

                    inter.Add(interSec);

                    RemoveOuterFromSurfacePoints(inter, poly);
                    if (surface.mValue != null)
                    {
                        foreach (PolygonW innerPoly in surface.mValue)
                            RemoveInnerFromHolePoints(inter, innerPoly);
                    }

                    if (inter.Count < 1) return;

                    points.Add(inter[0]);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Gets the intersection with surface edge.
        /// </summary>
        /// <param name="rays">The rays.</param>
        /// <param name="poly">The poly.</param>
        /// <returns></returns>
        private VecXYZCollection GetIntersectionWithSurfaceEdge(EqRayCollection rays, PolygonW poly)
        {
            try
            {
                if (poly == null || poly.Count < 3) return null;
                VecXYZCollection inter = new VecXYZCollection();

                VecXYZ x1 = new VecXYZ();
                VecXYZ x2 = new VecXYZ();
                VecXYZ x3 = new VecXYZ();

                VecXYZ test = rays[0].NewP2;

                // Edge i runs from point i to point i+1, the last wrapping to point 0; a vertical
                // plane is built from the start, the start 100 lower, and the end. A hit counts
                // within both edge and layer line in plan: edge (0,0)-(100,0) and line
                // (50,-20)-(50,20) give (50,0).
                for (int i = 0; i < poly.Count; i++)
                {

                    for (int j = 0; j < 2; j++)
                    {
                        if (j == 0)
                        {
                            PolyPointW pExt = poly.Item(j + i);
                            x3.X = pExt.X;
                            x3.Y = pExt.Y;
                            x3.Z = pExt.Z;
                            x3.iFlag = pExt.iTyp;
                            x2.X = pExt.X;
                            x2.Y = pExt.Y;
                            x2.Z = pExt.Z - 100;
                        }
                        else
                        {
                            if (j == 1 && i < poly.Count - 1)
                            {
                                PolyPointW pExt = poly.Item(j + i);
                                x1.X = pExt.X;
                                x1.Y = pExt.Y;
                                x1.Z = pExt.Z;
                            }
                            else
                            {
                                PolyPointW pExt = poly.Item(0);
                                x1.X = pExt.X;
                                x1.Y = pExt.Y;
                                x1.Z = pExt.Z;
                            }
                        }
                    }
                    // Edges whose start type is 2 are skipped, as are type 1 edges of a polygon
                    // whose Flag is 1; a hit takes the edge start's type as iFlag.
                    if (x3.iFlag == 2) continue;
                    if (x3.iFlag == 1 && poly.Flag == 1) continue;

                    VecXYZ interSec = this.ComputeIntersectionPoint(x1, x2, x3, rays[0], false);
                    if (interSec == null) continue;
                    if (this.IsPointBetweenRayPoints(x3, x1, interSec) && 
                        this.IsPointBetweenRayPoints(rays[0].Org, test, interSec))
                    {
                        interSec.iFlag = x3.iFlag;
                        inter.Add(interSec);
                    }
                }

                RemoveOuterFromSurfacePoints(inter,poly);
                return inter;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Determines whether [is point between ray points] [the specified start point].
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="interPoint">The inter point.</param>
        /// <returns>
        /// 	<c>true</c> if [is point between ray points] [the specified start point]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsPointBetweenRayPoints(VecXYZ startPoint, VecXYZ endPoint, VecXYZ interPoint)
        {
            // Coinciding with either end within 0.0001 counts; otherwise the test runs in plan at
            // Z 0 with the same tolerance.
            try
            {
                if (StaticHelperMethods.AreTheSamePoints(interPoint,startPoint,false,0.0001)
                    || StaticHelperMethods.AreTheSamePoints(interPoint,endPoint,false,0.0001))
                    return true;
                EqRay ray = new EqRay(true,startPoint.X,startPoint.Y,0.0,endPoint.X,endPoint.Y,0.0);

                return ray.IsPointOn(new VecXYZ(interPoint.X,interPoint.Y,0.0), 0.0001);
   
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }

       /// <summary>
       /// Sets the start end point bool member.
       /// </summary>
       /// <param name="pts">The PTS.</param>
       /// <param name="start">The start.</param>
       /// <param name="end">The end.</param>
        private void SetStartEndPointBoolMember(VecXYZCollection pts, VecXYZ start, VecXYZ end)
        {
            try
            {
                // Both flags are cleared first, so fewer than two points or null ends leave both
                // false. mNewStartPoint: first point not at distance 0 by IsEqualOne but at start
                // height; mNewEndPoint likewise for the last point against the layer length. First
                // point (30, start Z) sets mNewStartPoint.
                mNewStartPoint = mNewEndPoint = false;
                if (pts == null || pts.Count < 2 || start == null || end == null) return;
                if (!StaticHelperMethods.IsEqualOne(0.0, pts[0].X)
                    && StaticHelperMethods.IsEqualOne(start.Z, pts[0].Z))
                {
                    mNewStartPoint = true;
                }

                if (!StaticHelperMethods.IsEqualOne(start.GetDistanceTo(end), pts[pts.Count - 1].X)
                    && StaticHelperMethods.IsEqualOne(end.Z, pts[pts.Count - 1].Z))
                {
                    mNewEndPoint = true;
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        /// <summary>
        /// Determines whether [is vector parallel] [the specified v1].
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <returns>
        /// 	<c>true</c> if [is vector parallel] [the specified v1]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsVectorParallel(VecXYZ v1, VecXYZ v2)
        {
            try
            {
                // Compares plan directions only: a cross product of the normalized XY parts under
                // 0.001 means parallel, and a null input counts as parallel. (1,0,5) and (-2,0,0)
                // are parallel.
                if (v1 == null || v2 == null) return true;
                VecXYZ vn1 = new VecXYZ(v1.X, v1.Y, 0.0);
                VecXYZ vn2 = new VecXYZ(v2.X, v2.Y, 0.0);
                vn1.Normalize();
                vn2.Normalize();
                VecXYZ vn3 = VecXYZ.Cross(vn1, vn2);
                return vn3.Length() < 0.001;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }
        
        /// <summary>
        /// Removes the same points from collection.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="ints">The ints.</param>
        private void RemoveSamePointsFromCollection(VecXYZCollection points, TwoObjsCollection ints, bool checkFlag)
        {
            try
            {
                if (points == null || ints == null) return;
                // Pairs within 0.1 merge: a flagged point wins over one flagged -1, otherwise
                // index i wins; the survivor's second tag records the removed point's surface
                // index, read later by CheckPointSort. With checkFlag only equal flags merge.
                // Points from surfaces 0 and 1 at one spot leave one tagged (0, 1).
                for (int i = 0; i < points.Count; i++)
                {
                    for (int j = 0; j < points.Count; j++)
                    {
                        if (i == j) continue;
                        if (checkFlag)
                        {
                            if (points[j].iFlag != points[i].iFlag) continue;
                        }
                        if (StaticHelperMethods.AreTheSamePoints(points[i], points[j], true, 0.1))
                        {
                            if (points[j].iFlag != -1 && points[i].iFlag == -1)
                            {
                                ints[j].mValueObj = (int)ints[i].mKeyObj;
                                points.RemoveAt(i);
                                ints.RemoveAt(i);
                                if (i > 0) i--; 
                                j--;
                            }
                            else
                            {
                                ints[i].mValueObj = (int)ints[j].mKeyObj;
                                points.RemoveAt(j);
                                ints.RemoveAt(j);
                                if (i > 0) i--;
                                j--;

                            }
                        }
                    }
                }
                    
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Removes the lonely edge points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="ints">The ints.</param>
        private void RemoveLonelyEdgePoints(VecXYZCollection points, TwoObjsCollection ints)
        {
            try
            {
                // Points flagged 8 or 9 need another point within 0.1; without one they are
                // removed together with their tag.
                if (points == null || ints == null) return;
                for (int i = 0; i < points.Count; i++)
                {
                    bool noSame = true;
                    if (points[i].iFlag == 8 || points[i].iFlag == 9)
                    {
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (i == j) continue;
                            if (StaticHelperMethods.AreTheSamePoints(points[i], points[j], false, 0.1))
                            {
                                noSame = false;
                                break;
                            }
                        }
                        if (noSame)
                        {
                            points.RemoveAt(i);
                            ints.RemoveAt(i);
                            i--;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }


        #region remove points except the outline

            /// <summary>
            /// Removes the outer from surface points.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="poly">The poly.</param>
            private void RemoveOuterFromSurfacePoints(VecXYZCollection points, PolygonW poly)
            {
                try
                {
                    // Flags 1 to 12 are exempt; other points outside the outline with tolerance
                    // 0.01 are removed. It touches only points, and every call passes a temporary
                    // collection before tags exist.
                    if (points == null || poly == null) return;
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (points[i].iFlag > 0 && points[i].iFlag <= 12) continue;
                        if (!poly.IsPointInside(points[i].X, points[i].Y, 0.01,true))
                        {
                            points.RemoveAt(i);
                            i--;
                        }
                    }
                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }

        }

            /// <summary>
            /// Removes the inner from hole points.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="hole">The hole.</param>
            private void RemoveInnerFromHolePoints(VecXYZCollection points, PolygonW hole)
            {
                try
                {
                    // Same rule for holes, using IsPointInsideWB with tolerance 0.0001.
                    if (points == null || hole == null) return;
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (points[i].iFlag > 0 && points[i].iFlag <= 12) continue;

                        if (hole.IsPointInsideWB(points[i].X, points[i].Y, 0.0001,true))
                        {
                            points.RemoveAt(i);
                            i--;
                        }
                    }
                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }

            }
        #endregion

            /// <summary>
            /// Removes the higher like border above points.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="ints">The ints.</param>
            private void RemoveHigherLikeBorderAbovePoints(VecXYZCollection points, double buildNiv, TwoObjsCollection ints)
            {
                try
                {
                    // Points equal to the cap by IsEqualTwo stay; higher ones go with their tags.
                    // With cap 550, Z 550.00 and 420 stay and 551 goes.
                    double height = this.mBorderAbove + buildNiv + this.mdBorderAboveFromLayer;

                    if (points == null || ints == null) return;
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (StaticHelperMethods.IsEqualTwo(points[i].Z, height)) continue;
                        if (points[i].Z > height)
                        {
                            points.RemoveAt(i);
                            ints.RemoveAt(i);
                            i--;
                        }
                    }

                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }
            }

            /// <summary>
            /// Removes the under start and endpoint points.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="start">The start.</param>
            /// <param name="end">The end.</param>
            /// <param name="ints">The ints.</param>
            /// <param name="layerMoveZ">The layer move Z.</param>
            private void RemoveUnderStartAndEndpointPoints(VecXYZCollection points, VecXYZ start, VecXYZ end,
                TwoObjsCollection ints, double layerMoveZ)
            {
                if (points == null || start == null || end == null || ints == null) return;

                // A point goes only when it lies below both thresholds; start Z 0, end Z 20 and
                // layerMoveZ 5 give 5 and 25, so Z 4 goes and Z 10 stays.
                double startZ = start.Z + layerMoveZ;
                double endZ = end.Z + layerMoveZ;

                for (int i = 0; i < points.Count; i++)
                {
                    if (points[i].Z < startZ && points[i].Z < endZ)
                    {
                        points.RemoveAt(i);
                        ints.RemoveAt(i);
                        i--;
                    }
                }
            }


            /// <summary>
            /// Removes the point over another point.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="ints">The ints.</param>
            private void RemovePointOverAnotherPoint(VecXYZCollection points, TwoObjsCollection ints)
            {
                try
                {
                    if (points == null || ints == null) return;
                    // For a coinciding pair the higher point is removed unless the lower one is
                    // flagged 1, 11, 12 or 3, in which case both stay; a removed flag-3 point
                    // passes flag 3 to the kept one. After each removal i is set to 0, so scanning
                    // resumes at index 1.
                    for (int i = 0; i < points.Count; i++)
                    {
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (i == j) continue;
                            if (StaticHelperMethods.AreTheSamePoints(points[i], points[j], false, 0.1))
                            {
                                if (points[i].Z > points[j].Z)
                                {
                                    if (points[j].iFlag == 1 || points[j].iFlag == 11 ||
                                        points[j].iFlag == 12 || points[j].iFlag == 3) continue;
                                    if (points[i].iFlag == 3) points[j].iFlag = 3;
                                    points.RemoveAt(i);
                                    ints.RemoveAt(i);

                                }
                                else
                                {
                                    if (points[i].iFlag == 1 || points[i].iFlag == 11 ||
                                        points[i].iFlag == 12 || points[i].iFlag == 3) continue;
                                    if (points[j].iFlag == 3) points[i].iFlag = 3;
                                    points.RemoveAt(j);
                                    ints.RemoveAt(j);
                                }
                                i = 0;
                                break;
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }
            }

            /// <summary>
            /// Removes the point over another point.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="ints">The ints.</param>
            private void RemovePointOverAnotherPoint(VecXYZCollection points, TwoObjsCollection ints, VecXYZ p)
            {
                try
                {
                    if (points == null || ints == null) return;
                    // Among points coinciding with p, one point of each coinciding pair is
                    // removed: one flagged 1 or 11 gives way, or 12 when it is the earlier one and
                    // not higher; otherwise the higher goes. Earlier at Z 300 and later at Z 200
                    // flagged 1 remove the later.
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (!StaticHelperMethods.AreTheSamePoints(p, points[i], false, 0.1)) continue;

                        for (int j = i + 1; j < points.Count; j++)
                        {
                            if (!StaticHelperMethods.AreTheSamePoints(points[i], points[j], false, 0.1)) continue;


                            bool first = points[i].Z > points[j].Z;

                            if (first && (points[j].iFlag == 1 || points[j].iFlag == 11))
                            {
                                points.RemoveAt(j);
                                ints.RemoveAt(j);
                            }
                            else if (!first && (points[i].iFlag == 1 || points[i].iFlag == 11 ||
                                points[i].iFlag == 12))
                            {
                                points.RemoveAt(i);
                                ints.RemoveAt(i);

                            }
                            else if (first)
                            {
                                points.RemoveAt(i);
                                ints.RemoveAt(i);
                            }
                            else
                            {
                                points.RemoveAt(j);
                                ints.RemoveAt(j);
                            }
                            i = 0;
                            break;

                        }
                    }

                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }
            }

            /// <summary>
            /// Removes the same points from collection.
            /// </summary>
            /// <param name="points">The points.</param>
            /// <param name="ints">The ints.</param>
            /// <param name="point">The point.</param>
            /// <param name="layMoveZ">The lay move Z.</param>
            private void RemoveSamePointsFromCollection(VecXYZCollection points, TwoObjsCollection ints,
                VecXYZ point, double layMoveZ)
            {
                try
                {
                    if (points == null || ints == null) return;
                    for (int i = 0; i < points.Count; i++)
                    {
                        // Each visited point is shifted by layMoveZ before the comparison, so this
                        // call also applies the layer's Z offset.
                        points[i].Z -= layMoveZ;
                        if (StaticHelperMethods.AreTheSamePoints(points[i], point, true, 0.1))
                        {
                            points.RemoveAt(i);
                            ints.RemoveAt(i);
                            if (i > 0) i--;
                        }
                    }
                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }
            }
        
            private void RemoveMarkedPoints(VecXYZCollection points, TwoObjsCollection ints)
            {
                try
                {
                    if (points == null || ints == null) return;

                    for (int i = 0; i < points.Count; i++)
                    {
                        // Removes points that GetIntersectionEdgerayToSurface flagged 120,
                        // together with their tags.
                        if (points[i].iFlag != 120) continue;
                        points.RemoveAt(i);
                        ints.RemoveAt(i);
                        if (i > 0) i--;
                        
                    }
                }
                catch (Exception e)
                {
                    BeaverDll.Common.Globals.AddError(e);
                }
            }
             

        /// <summary>
        /// Gets the spat produkt.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <param name="c">The c.</param>
        /// <returns></returns>
        private double GetSpatProdukt(VecXYZ a, VecXYZ b, VecXYZ c)
        {
            try
            {
                if (a == null || b == null || c == null) return 0.0;
                // Scalar triple product (a × b) · c; unit X, Y and Z give 1, and coplanar vectors
                // give 0.
                double sp = (a.Y * b.Z -  a.Z * b.Y) * c.X + (a.Z * b.X -  a.X * b.Z) * c.Y +
                     (a.X * b.Y - a.Y * b.X) * c.Z;

                return sp;
            }
            catch (Exception e)
            {

                BeaverDll.Common.Globals.AddError(e);
                return 0.0;
            }
        }

        /// <summary>
        /// Computes the intersection point.
        /// </summary>
        /// <param name="xyz1">The XYZ1.</param>
        /// <param name="xyz2">The XYZ2.</param>
        /// <param name="xyz3">The XYZ3.</param>
        /// <param name="ray">The ray.</param>
        /// <returns></returns>
        private VecXYZ ComputeIntersectionPoint(VecXYZ xyz1, VecXYZ xyz2, VecXYZ xyz3,
            EqRay ray, bool isVerticalRay)
        {
            try
            {
                if (xyz1 == null || xyz2 == null || xyz3 == null || ray == null) return null;
                // Plane through the three points; null when an input is null or the ray gives no
                // intersection with the plane.
                EqPlane plane = new EqPlane(xyz1, xyz2, xyz3);

                VecXYZ returnPoint = ray.InterSection(plane);
                if (returnPoint == null) return null;

                return returnPoint;

            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Deletes all layers from wall.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="layers">The layers.</param>
        private void DeleteAllLayersFromWall(NCTreeStructW tree, longArrayW layers)
        {
            try
            {
                // Deletes each listed ID in the given tree; a null list does nothing.
                if (layers == null) return;
                for (int i = 0; i < layers.Count; i++)
                {
                    tree.BOUGH_Delete(layers.ItemVal(i));
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Finds the and insert timbers.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="oldTree">The old tree.</param>
        /// <param name="layerid">The layerid.</param>
        /// <param name="oldLayerId">The old layer id.</param>
        /// <param name="layercnt">The layercnt.</param>
        /// <param name="layerNumber">The layer number.</param>
        /// <param name="machine">The machine.</param>
        /// <param name="layerName">Name of the layer.</param>
        /// <param name="wall">The wall.</param>
        private void FindAndInsertTimbers(NCTreeStructW tree, NCTreeStructW oldTree, int layerid, int oldLayerId,
            int layercnt, int layerNumber, int machine, string layerName, HRBWall wall)
        {
            try
            {
                // Copies children of the old layer below the new plate. Clients numbered 80230 are
                // skipped; 80215 and 80216 become logical groups "Auto" and "Manu", whose children
                // are copied and cut one by one. Other clients are handled only when the layer's
                // machine number is 40001.
                if (wall == null) return;

                oldTree.NODE_SetAsCurrent(oldLayerId);
                int count = oldTree.NODE_ClientGetCnt();
                if (count < 1) return;

                if (!tree.NODE_SetAsCurrent(layerid)) return;

                bool noTimbers = false;
                // For machine 40008 the count of nodes numbered 10506 decides: none ends the
                // method, exactly one replaces the timbers with a wood plate through WallFactory.
                if (machine == 40008)
                {

                    longArrayW layerIDs = oldTree.BOUGH_GetTreeIDArray(oldLayerId, 10506, 10506);
                    if (layerIDs.Count < 1) return;

                    if (layerIDs.Count == 1) noTimbers = true;
                }
                PolygonW layPoly = null;
                layPoly = tree.PLATE_GetPolygon(-1);
                // The plate polygon's orientation is reversed before WallFactory uses it;
                // layerEdge and layerPlane describe the new plate's edges for cutting timbers.
                layPoly.ChangeSenseOfRotation();
                List<EqRay> layerEdge = StaticHelperMethods.MakeRayListFromPolygon(tree, layerid);
                List<EqPlane> layerPlane = StaticHelperMethods.GetPlaneListAboutEqrays(layerEdge);
                
                for (int i = 0; i < count; i++)
                {
                    oldTree.NODE_SetAsCurrent(oldLayerId);
                    int clientID = oldTree.NODE_ClientGetID(i);

                    oldTree.NODE_SetAsCurrent(clientID);
                    int machNum = oldTree.NODE_GetMachineNumber();
                    if (machNum == 80230) continue;
                    int logID = -1;

                    bool isTimber = false;
                    if (machNum == 80215)
                    {
                        tree.NODE_SetAsCurrent(layerid);
                        logID = tree.NODE_CreateLogicalClient("Auto");
                        tree.NODE_SetMachineNumber(logID, machNum);
                        isTimber = true;
                    }
                    else if (machNum == 80216)
                    {
                        tree.NODE_SetAsCurrent(layerid);
                        logID = tree.NODE_CreateLogicalClient("Manu");
                        tree.NODE_SetMachineNumber(logID, machNum);
                        isTimber = true;
                    }
                    if (machine == 40001)
                    {
                        if (isTimber)
                        {
                            // In a 40001 layer, timbers numbered 10122 and 10123 are deleted from
                            // the old group, and when either existed new sills are placed using
                            // mCntRaehm.
                            bool del1 = this.mTimberFinder.DeleteTimbersFromLayer(clientID, 10122, oldTree, false);
                            bool del2 = this.mTimberFinder.DeleteTimbersFromLayer(clientID, 10123, oldTree, false);
                            if (del2 || del1)
                            {
                                WallFactory.PlaceSillsAndSummerInStudLayer(tree, wall.myLayers[layercnt - 1],
                                    layPoly, null, logID, layercnt, this.mCntRaehm, layerNumber, layerName,this.mPlugInHRB);
                            }
                        }
                        else if (machNum == 10125 || machNum == 10130 || machNum == 10133)
                        {
                            // Clients 10125, 10130 and 10133 are copied as they are, without cuts.
                            tree.BOUGH_InsertNode(layerid, false, oldTree, clientID);
                            continue;

                        }
                        else
                        {
                            this.FindAndInsertTimbers(tree, oldTree, layerid, clientID, layercnt, layerNumber, wall,
                                layerEdge,layerPlane);
                        }
                    }
                    if (isTimber)
                    {
                        oldTree.NODE_SetAsCurrent(clientID);
                        int cnt = oldTree.NODE_ClientGetCnt();
                        for (int j = 0; j < cnt; j++)
                        {
                            // With noTimbers a wood plate is placed into the group on the first
                            // child and the method returns, so later clients are not handled.
                            if (noTimbers)
                            {
                                WallFactory.PlaceWoodPlateInWallLayer(tree, wall.myLayers[layercnt - 1], layPoly, logID,
                                    layercnt, layerNumber, layerName, this.mPlugInHRB, true);
                                return;
                            }
                            oldTree.NODE_SetAsCurrent(clientID);
                            this.FindAndInsertTimbers(tree, oldTree,logID, oldTree.NODE_ClientGetID(j), layercnt, layerNumber, 
                                wall, layerEdge, layerPlane);
                        }
                    }
                }
         
            }
            catch (Exception e)
            {

               BeaverDll.Common.Globals.AddError(e);
            }
           
        }

        /// <summary>
        /// Finds the and insert timbers.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="oldTree">The old tree.</param>
        /// <param name="parentID">The parent ID. between the layer plate and layer</param>
        /// <param name="oldTimId">The old tim id.</param>
        /// <param name="layercnt">The layercnt.</param>
        /// <param name="layerNumber">The layer number.</param>
        /// <param name="wall">The wall.</param>
        private void FindAndInsertTimbers(NCTreeStructW tree, NCTreeStructW oldTree,
            int parentID, int oldTimId, int layercnt, int layerNumber, HRBWall wall, 
            List<EqRay> edges, List<EqPlane> planes)
        {
            try
            {
                // Copies one timber under parentID and cuts it to the layer edges. A timber
                // counted as under an aperture is copied without cuts; otherwise, when
                // GetTimbers(oldTimId, 100, ...) returns more than one ID, those nodes are deleted
                // from oldTree first so the copy lacks them.
                if (!oldTree.NODE_SetAsCurrent(oldTimId)) return;

                bool isStudUnderApertur = false;
                // Stud layers use IsStudUnderAperture; other layers check "AboveAper", then
                // "UnderAper", and a value above 0 counts.
                if (wall.myLayers[layercnt - 1].PartitionType == VelveRix.IHrbWall.eIPartition.WALLTYPE_STUD)
                {
                    isStudUnderApertur = this.IsStudUnderAperture(oldTree,oldTimId);
                }
                else
                {
                    int underValue = TreeHelper.GetAttLong(oldTree, oldTimId, "AboveAper");
                    if (underValue < 1) underValue = TreeHelper.GetAttLong(oldTree, oldTimId, "UnderAper");
                    if (underValue > 0) isStudUnderApertur = true;
                }

                if (!isStudUnderApertur)
                {
                    longArrayW tims = this.mTimberFinder.GetTimbers(oldTimId, 100, oldTree);

                    if (tims != null && tims.Count > 1)
                    {
                        for (int k = 0; k < tims.Count; k++)
                        {
                            oldTree.BOUGH_Delete(tims.ItemVal(k));
                        }
                        
                    }
                }

                int newTimID = tree.BOUGH_InsertNode(parentID, false, oldTree, oldTimId);
                if (newTimID < 0) return;
                if (isStudUnderApertur) return;
                // Nodes numbered 10506 are copied without being cut to the layer.
                if (oldTree.NODE_GetMachineNumber() == 10506) return;
                this.AdjustTimberToLayer(tree, parentID, newTimID, layercnt, wall, null,edges, planes);

                
            }
            catch (Exception e)
            {
               BeaverDll.Common.Globals.AddError(e);
            }
           
        }

        /// <summary>
        /// Adjusts the timber to layer.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="layerID">The layer ID.</param>
        /// <param name="timberID">The timber ID.</param>
        /// <param name="layerCnt">The layer count.</param>
        /// <param name="wall">The wall.</param>
        /// <param name="ids">The ids.</param>
        /// <param name="edges">The layer edges.</param>
        /// <param name="planes">The layer planes.</param>
        private void AdjustTimberToLayer(NCTreeStructW tree, int layerID, int timberID, int layerCnt, 
            HRBWall wall, int[] ids, List<EqRay> edges, List<EqPlane> planes)
        {
            try
            {
                if (wall == null) return;
            
                double x, y, z;
                x = y = z = 0.0;
                // Stud partitions get end cuts first, then PlaceCutsOnTimber with argument 2 and a
                // flat cut when the timber type is STUDTYP_FLAT; other partitions use argument 0
                // without flat cut. layerCnt is a one-based index into myLayers.
                TreeHelper.GetPointMovements(ref x,ref y,ref z ,timberID, tree);

                if (wall.myLayers[layerCnt - 1].PartitionType ==
                    VelveRix.IHrbWall.eIPartition.WALLTYPE_STUD)
                {
                    bool flatCut = false;
                    if (wall.myLayers[layerCnt - 1].TimberType ==
                        DoubleEdit.eComponentDimType.STUDTYP_FLAT) flatCut = true;

                    SawMillCNC.PlaceAlwaysCutsOnTheEnd(tree, timberID, 0.0,true,false);
              
                    WallFactory.PlaceCutsOnTimber(tree, timberID, edges, 
                        planes, wall.myLayers[layerCnt - 1], this.mCntRaehm, 2, flatCut);
                }
                else
                {
                    WallFactory.PlaceCutsOnTimber(tree, timberID, edges,
                        planes, wall.myLayers[layerCnt - 1], this.mCntRaehm, 0, false);
                }

            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Gets the machine number of timber.
        /// </summary>
        /// <param name="layMachNum">The lay mach num.</param>
        /// <returns></returns>
        private int GetTimberMachineNumber(int layMachNum)
        {
            try
            {
                // Unlisted layer numbers, for example 40005, give -1.
                switch (layMachNum)
                {

                    case 40001:
                        return 10121;
                    case 40002:
                        return 10129;
                    case 40003:
                        return 10002;

                    case 40006:
                        return 10126;
                    case 40004:
                        return 10127;
                    default:
                        return -1;
                }

            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return -1;

            }
           
        }

        /// <summary>
        /// Determines whether the specified tree is stud under aperture.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="timberID">The timber ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified tree is stud under aperture; otherwise, <c>false</c>.
        /// </returns>
        private bool IsStudUnderAperture(NCTreeStructW tree, int timberID)
        {
            try
            {
                if (tree == null) return false;

                // True for machine number 10131 or an "UnderAper" value of 0 or more; only a
                // negative value gives false.
                if (tree.NODE_GetMachineNumber(timberID) == 10131) return true;
                int underValue = TreeHelper.GetAttLong(tree,timberID,"UnderAper");
                if (underValue < 0) return false;

                return true;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }
        #endregion

        #endregion

        #endregion
    }

#endregion
}
